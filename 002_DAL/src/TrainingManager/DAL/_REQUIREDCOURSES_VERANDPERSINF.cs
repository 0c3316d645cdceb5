/*
 * Read-only entity over REQUIREDCOURSES_VERANDPERSINF with a filter builder. Where lazily creates
 * one WhereClause per entity. Its PERSONNELID and STATUS_ID properties each add a condition to the
 * entity's Query on first access and cache it, while TearOff adds a new condition on every access.
 * LoadAll runs the Query with whatever conditions were added. The three write overrides return
 * null.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _REQUIREDCOURSES_VERANDPERSINF : FirebirdSqlEntity
	{
		private _REQUIREDCOURSES_VERANDPERSINF.WhereClause _whereClause = null;

		#region Convenience Methods
		public _REQUIREDCOURSES_VERANDPERSINF()
		{
			this.QuerySource = "REQUIREDCOURSES_VERANDPERSINF";
			this.MappingName = "REQUIREDCOURSES_VERANDPERSINF";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			// Does not clear conditions, so any added through Where still filter the result; call
			// Where.WhereClauseReset first to read every row.
			return this.Query.Load();
		}

		public override void FlushData()
		{
			// Dropping the cached clause before the base flush makes the next Where access build a
			// new WhereClause, so parameters cached before the flush are not handed out again.
			this._whereClause = null;
			base.FlushData();
		}
		#endregion
		#region Public Properties
		
		public virtual int COURSEID
		{
			get{return this.Getint("COURSEID");}
			set{this.Setint("COURSEID", value);}
		}
		
		public virtual int COURSECATEGORY_ID
		{
			get{return this.Getint("COURSECATEGORY_ID");}
			set{this.Setint("COURSECATEGORY_ID", value);}
		}
		
		public virtual string PERSONNELSUPERVISOR
		{
			get{return this.Getstring("PERSONNELSUPERVISOR");}
			set{this.Setstring("PERSONNELSUPERVISOR", value);}
		}
		
		#endregion
		#region WhereParameter TearOff's
		public _REQUIREDCOURSES_VERANDPERSINF.WhereClause Where
		{
			get
			{
				if(this._whereClause == null)
				{
					this._whereClause = new _REQUIREDCOURSES_VERANDPERSINF.WhereClause(this);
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
		
		public static FbParameter PERSONNELID
		{
			get
			{
				// A new parameter per access, so two conditions on one column never share an
				// instance.
				return new FbParameter("@PERSONNELID", FbDbType.Integer, 0);
			}
		}
		
		public static FbParameter STATUS_ID
		{
			get
			{
				return new FbParameter("@STATUS_ID", FbDbType.Integer, 0);
			}
		}
		 
	}
	#endregion		
	
	#region ColumnNames
	public class ColumnNames
	{ 
		public const string PERSONNELID = "PERSONNELID";
		public const string STATUS_ID = "STATUS_ID";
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
		
	
			public WhereParameter PERSONNELID
			{
				get
				{
					// Adds a new condition each time it is read. Reading TearOff.PERSONNELID twice
					// puts two PERSONNELID conditions in the Query.
					WhereParameter where = new WhereParameter(ColumnNames.PERSONNELID, Parameters.PERSONNELID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
	
			public WhereParameter STATUS_ID
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.STATUS_ID, Parameters.STATUS_ID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}

			private WhereClause _clause;
		}
		#endregion

		public WhereParameter PERSONNELID
		{
			get
			{ 
				// Only the first access tears off and caches a condition; later ones return that
				// same object. Setting Value to 2 and then 5 therefore leaves one condition with
				// value 5.
				if(_PERSONNELID_W == null)
				{
					_PERSONNELID_W = TearOff.PERSONNELID;
				}
				
				return _PERSONNELID_W;
			}
		}

		public WhereParameter STATUS_ID
		{
			get
			{ 
				if(_STATUS_ID_W == null)
				{
					_STATUS_ID_W = TearOff.STATUS_ID;
				}
				
				return _STATUS_ID_W;
			}
		}

		public void WhereClauseReset()
		{
			// Nulling the caches matters: otherwise the next access would return a parameter that
			// is no longer in the Query, and setting its Value would filter nothing.
			this._PERSONNELID_W = null;
			this._STATUS_ID_W = null;
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _PERSONNELID_W = null;
		private WhereParameter _STATUS_ID_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion
}
}
