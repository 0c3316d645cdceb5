/*
 * Read-only entity over TRANSCRIPTVIEW that can be filtered by STATUSVALUE. Where lazily creates
 * one WhereClause per entity. Its STATUSVALUE property adds a condition to the entity's Query on
 * first access and caches it, while TearOff.STATUSVALUE adds a new one each time. LoadAll runs the
 * Query with whatever conditions are present. The three write overrides return null.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _TRANSCRIPTVIEW : FirebirdSqlEntity
	{
		private _TRANSCRIPTVIEW.WhereClause _whereClause = null;

		#region Convenience Methods
		public _TRANSCRIPTVIEW()
		{
			this.QuerySource = "TRANSCRIPTVIEW";
			this.MappingName = "TRANSCRIPTVIEW";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			// Leaves earlier conditions in place, so a STATUSVALUE filter set through Where still
			// applies; call Where.WhereClauseReset first to read every row.
			return this.Query.Load();
		}

		public override void FlushData()
		{
			// Forgetting the clause before the base flush means the next Where access starts with
			// no cached STATUSVALUE parameter.
			this._whereClause = null;
			base.FlushData();
		}
		#endregion
		#region Public Properties
		
		public virtual string STATUSDISPLAY
		{
			get{return this.Getstring("STATUSDISPLAY");}
			set{this.Setstring("STATUSDISPLAY", value);}
		}
		
		public virtual int COURSEID
		{
			get{return this.Getint("COURSEID");}
			set{this.Setint("COURSEID", value);}
		}
		
		public virtual int PERSONNELID
		{
			get{return this.Getint("PERSONNELID");}
			set{this.Setint("PERSONNELID", value);}
		}
		
		public virtual System.DateTime STARTDATETIME
		{
			get{return this.GetDateTime("STARTDATETIME");}
			set{this.SetDateTime("STARTDATETIME", value);}
		}
		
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
		#region WhereParameter TearOff's
		public _TRANSCRIPTVIEW.WhereClause Where
		{
			get
			{
				if(this._whereClause == null)
				{
					this._whereClause = new _TRANSCRIPTVIEW.WhereClause(this);
				}
				
				return this._whereClause;
			}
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

	#region Parameters
	
	protected class Parameters 
	{
		
		public static FbParameter STATUSVALUE
		{
			get
			{
				// Builds a new integer parameter on each access, so torn-off conditions never
				// share one.
				return new FbParameter("@STATUSVALUE", FbDbType.Integer, 0);
			}
		}
		 
	}
	#endregion		
	
	#region ColumnNames
	public class ColumnNames
	{ 
		public const string STATUSVALUE = "STATUSVALUE";
	}
	#endregion
		
	#region WhereClause
	public class WhereClause
	{
		public WhereClause(BusinessEntity entity)
		{
			this._entity = entity;
		}
		
		public TearOffWhereParameter TearOff
		{
			get
			{
				if(_tearOff == null)
				{
					_tearOff = new TearOffWhereParameter(this);
				}

				return _tearOff;
			}
		}

		#region WhereParameter TearOff's
		public class TearOffWhereParameter
		{
			public TearOffWhereParameter(WhereClause clause)
			{
				this._clause = clause;
			}
		
	
			public WhereParameter STATUSVALUE
			{
				get
				{
					// Adds another condition on every read, so two reads filter STATUSVALUE twice.
					WhereParameter where = new WhereParameter(ColumnNames.STATUSVALUE, Parameters.STATUSVALUE);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}

			private WhereClause _clause;
		}
		#endregion

		public WhereParameter STATUSVALUE
		{
			get
			{ 
				// Caches the first torn-off condition; assigning Value again, say 1 then 4,
				// changes that single condition instead of adding one.
				if(_STATUSVALUE_W == null)
				{
					_STATUSVALUE_W = TearOff.STATUSVALUE;
				}
				
				return _STATUSVALUE_W;
			}
		}

		public void WhereClauseReset()
		{
			// Clearing the cache as well as the Query's conditions keeps STATUSVALUE from
			// returning a parameter the Query no longer holds.
			this._STATUSVALUE_W = null;
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _STATUSVALUE_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion
}
}
