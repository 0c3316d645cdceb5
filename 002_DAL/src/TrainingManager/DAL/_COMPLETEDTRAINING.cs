/*
 * Maps the COMPLETEDTRAINING source as a dOOdads entity with one typed column, COURSEVERSION, and
 * LoadAll loads every row. Its insert, update and delete overrides return null, so no command to
 * change rows is built.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _COMPLETEDTRAINING : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _COMPLETEDTRAINING()
		{
			this.QuerySource = "COMPLETEDTRAINING";
			this.MappingName = "COMPLETEDTRAINING";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		public virtual int COURSEVERSION
		{
			get{return this.Getint("COURSEVERSION");}
			set{this.Setint("COURSEVERSION", value);}
		}
		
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
}
}
