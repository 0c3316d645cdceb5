/*
 * Points a Firebird dOOdads entity at the UserGridColumns table; LoadAll reads its rows.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _UserGridColumns : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _UserGridColumns()
		{
			this.QuerySource = "UserGridColumns";
			this.MappingName = "UserGridColumns";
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
