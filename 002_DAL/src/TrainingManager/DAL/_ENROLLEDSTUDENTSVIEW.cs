/*
 * Maps the ENROLLEDSTUDENTSVIEW source to a Firebird entity that can load its rows and read or set
 * the STATUSDISPLAY column of the current row. It supplies no insert, update or delete command.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _ENROLLEDSTUDENTSVIEW : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _ENROLLEDSTUDENTSVIEW()
		{
			this.QuerySource = "ENROLLEDSTUDENTSVIEW";
			this.MappingName = "ENROLLEDSTUDENTSVIEW";
			// Selects Firebird SQL dialect 3 for the generated queries.
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		public virtual string STATUSDISPLAY
		{
			get{return this.Getstring("STATUSDISPLAY");}
			set{this.Setstring("STATUSDISPLAY", value);}
		}
		
		#endregion

		/// <summary>
		/// Returning null leaves this entity without an insert command of its own.
		/// </summary>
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
}
}
