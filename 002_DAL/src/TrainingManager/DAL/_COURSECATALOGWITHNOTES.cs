/*
 * Maps the COURSECATALOGWITHNOTES source as a dOOdads entity that LoadAll fills with every row. It
 * exposes the creation and update dates of the current row as DateTime values, which the BLL
 * subclass converts to local time in place. Null insert, update and delete commands mean the
 * entity builds no writes.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _COURSECATALOGWITHNOTES : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _COURSECATALOGWITHNOTES()
		{
			this.QuerySource = "COURSECATALOGWITHNOTES";
			this.MappingName = "COURSECATALOGWITHNOTES";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		public virtual System.DateTime DATECREATED
		{
			get{return this.GetDateTime("DATECREATED");}
			set{this.SetDateTime("DATECREATED", value);}
		}
		
		public virtual System.DateTime DATEUPDATED
		{
			get{return this.GetDateTime("DATEUPDATED");}
			set{this.SetDateTime("DATEUPDATED", value);}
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
