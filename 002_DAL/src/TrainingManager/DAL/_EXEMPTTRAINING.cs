/*
 * Maps the EXEMPTTRAINING source to a Firebird entity whose rows can be loaded all at once.
 * COMPLETIONDATE and COURSEVERSION are read and written as typed values on the current row, and no
 * insert, update or delete command is supplied.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _EXEMPTTRAINING : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _EXEMPTTRAINING()
		{
			this.QuerySource = "EXEMPTTRAINING";
			this.MappingName = "EXEMPTTRAINING";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		public virtual System.DateTime COMPLETIONDATE
		{
			get{return this.GetDateTime("COMPLETIONDATE");}
			set{this.SetDateTime("COMPLETIONDATE", value);}
		}
		
		public virtual int COURSEVERSION
		{
			get{return this.Getint("COURSEVERSION");}
			set{this.Setint("COURSEVERSION", value);}
		}
		
		#endregion

		/// <summary>
		/// Returning null gives this entity no insert statement for its source.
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
