/*
 * Maps the COURSEDOCUMENTVERSIONS source as a dOOdads entity. LoadAll reads every row, and the
 * properties give typed access to the course ID, course version, effective and expiration dates
 * and document version of the current row. It has no where clause, so callers load everything and
 * then filter or move through the rows themselves.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _COURSEDOCUMENTVERSIONS : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _COURSEDOCUMENTVERSIONS()
		{
			this.QuerySource = "COURSEDOCUMENTVERSIONS";
			this.MappingName = "COURSEDOCUMENTVERSIONS";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		public virtual int COURSE_ID
		{
			get{return this.Getint("COURSE_ID");}
			set{this.Setint("COURSE_ID", value);}
		}
		
		public virtual int COURSEVERSION
		{
			get{return this.Getint("COURSEVERSION");}
			set{this.Setint("COURSEVERSION", value);}
		}
		
		public virtual System.DateTime EFFECTIVEDATE
		{
			get{return this.GetDateTime("EFFECTIVEDATE");}
			set{this.SetDateTime("EFFECTIVEDATE", value);}
		}
		
		public virtual System.DateTime EXPIRATIONDATE
		{
			get{return this.GetDateTime("EXPIRATIONDATE");}
			set{this.SetDateTime("EXPIRATIONDATE", value);}
		}
		
		public virtual string COURSEDOCVERSION
		{
			get{return this.Getstring("COURSEDOCVERSION");}
			set{this.Setstring("COURSEDOCVERSION", value);}
		}
		
		#endregion

		/// <summary>
		/// Null insert, update and delete commands mean the entity builds no statement to change
		/// this source.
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
