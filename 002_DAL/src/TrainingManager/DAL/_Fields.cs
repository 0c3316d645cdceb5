/*
 * Maps the Fields source for loading all its rows; unlike the view classes, it overrides no
 * insert, update or delete command and declares no column properties.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _Fields : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _Fields()
		{
			this.QuerySource = "Fields";
			this.MappingName = "Fields";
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
