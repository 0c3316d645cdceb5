/*
 * Maps the SchemaVersion table, exposing its SchemaVersion column as an int, and LoadAll reads its
 * rows.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _SchemaVersion : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _SchemaVersion()
		{
			this.QuerySource = "SchemaVersion";
			this.MappingName = "SchemaVersion";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		public virtual int SchemaVersion
		{
			get{return this.Getint("SchemaVersion");}
			set{this.Setint("SchemaVersion", value);}
		}
		
		#endregion
}
}
