/*
 * Read-only entity over REQUIREDCOURSES_ALL. The constructor points queries at that source and
 * LoadAll reads its rows. The three command overrides return null, so this class supplies no
 * insert, update or delete command.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _REQUIREDCOURSES_ALL : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _REQUIREDCOURSES_ALL()
		{
			this.QuerySource = "REQUIREDCOURSES_ALL";
			this.MappingName = "REQUIREDCOURSES_ALL";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		#endregion

		protected override IDbCommand GetInsertCommand()
		{
			return null;
		}

		protected override IDbCommand GetUpdateCommand()
		{
			return null;
		}

		protected override IDbCommand GetDeleteCommand()
		{
			return null;
		}

	#region Parameters
	
	protected class Parameters 
	{
		
		public static FbParameter PERSONNELID
		{
			get
			{
				// Builds a new integer parameter on every access, so no two callers share one
				// instance.
				return new FbParameter("@PERSONNELID", FbDbType.Integer, 0);
			}
		}
		 
	}
	#endregion		
}
}
