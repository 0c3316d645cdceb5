/*
 * Read-only entity over REQUIREDCOURSES_BYJOBROLE. It exposes the DATECREATED and DATEUPDATED
 * columns as DateTime values, and LoadAll reads the rows.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _REQUIREDCOURSES_BYJOBROLE : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _REQUIREDCOURSES_BYJOBROLE()
		{
			this.QuerySource = "REQUIREDCOURSES_BYJOBROLE";
			this.MappingName = "REQUIREDCOURSES_BYJOBROLE";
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

		/// <summary>
		/// This override and the two after it return null, so no write command comes from this
		/// class.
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
