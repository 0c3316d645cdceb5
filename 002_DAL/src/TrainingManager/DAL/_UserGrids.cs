/*
 * Points a Firebird dOOdads entity at the UserGrids table; LoadAll reads its rows.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _UserGrids : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _UserGrids()
		{
			this.QuerySource = "UserGrids";
			this.MappingName = "UserGrids";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		#endregion
}
}
