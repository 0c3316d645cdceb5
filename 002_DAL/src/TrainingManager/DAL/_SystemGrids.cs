/*
 * Points a Firebird dOOdads entity at the SystemGrids table; LoadAll reads its rows.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _SystemGrids : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _SystemGrids()
		{
			this.QuerySource = "SystemGrids";
			this.MappingName = "SystemGrids";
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
