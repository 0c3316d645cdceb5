/*
 * Maps the CLASSROSTERVIEW source as a read-only dOOdads entity that loads rows, exposes two
 * columns of the current row, and lets callers filter by class session or training status. Filters
 * go through the Where property to a WhereClause bound to this entity. Its properties add
 * WhereParameter objects to the entity's Query before Load runs. The insert, update and delete
 * overrides return null, so no command to change rows is built.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _CLASSROSTERVIEW : FirebirdSqlEntity
	{
		/// <summary>
		/// Created on first use of Where and set back to null by FlushData.
		/// </summary>
		private _CLASSROSTERVIEW.WhereClause _whereClause = null;

		#region Convenience Methods
		public _CLASSROSTERVIEW()
		{
			this.QuerySource = "CLASSROSTERVIEW";
			this.MappingName = "CLASSROSTERVIEW";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}

		/// <summary>
		/// Nulls the cached clause before the base flush, so the next use of Where builds a new
		/// clause bound to this entity.
		/// </summary>
		public override void FlushData()
		{
			this._whereClause = null;
			base.FlushData();
		}
		#endregion
		#region Public Properties
		
		public virtual int PERSONNELID
		{
			get{return this.Getint("PERSONNELID");}
			set{this.Setint("PERSONNELID", value);}
		}
		
		public virtual System.DateTime ENDDATETIME
		{
			get{return this.GetDateTime("ENDDATETIME");}
			set{this.SetDateTime("ENDDATETIME", value);}
		}
		
		#endregion
		#region WhereParameter TearOff's
		public _CLASSROSTERVIEW.WhereClause Where
		{
			get
			{
				if(this._whereClause == null)
				{
					this._whereClause = new _CLASSROSTERVIEW.WhereClause(this);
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
	
	/// <summary>
	/// Each getter builds a new FbParameter with its name, type and size, so no two where
	/// parameters share one object. The size is 0 for integers and 255 for text.
	/// </summary>
	protected class Parameters 
	{
		
		public static FbParameter CLASSSESSIONID
		{
			get
			{
				return new FbParameter("@CLASSSESSIONID", FbDbType.Integer, 0);
			}
		}
		
		public static FbParameter TRAININGSTATUS
		{
			get
			{
				return new FbParameter("@TRAININGSTATUS", FbDbType.VarChar, 255);
			}
		}
		 
	}
	#endregion		
	
	#region ColumnNames
	public class ColumnNames
	{ 
		public const string CLASSSESSIONID = "CLASSSESSIONID";
		public const string TRAININGSTATUS = "TRAININGSTATUS";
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
		
	
			/// <summary>
			/// Adds a new parameter to the query on every access, which is how one column gets more
			/// than one condition.
			/// </summary>
			public WhereParameter CLASSSESSIONID
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.CLASSSESSIONID, Parameters.CLASSSESSIONID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
	
			public WhereParameter TRAININGSTATUS
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.TRAININGSTATUS, Parameters.TRAININGSTATUS);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}

			private WhereClause _clause;
		}
		#endregion

		/// <summary>
		/// Caches the first torn-off parameter, so repeated access sets the same condition instead
		/// of adding another one.
		/// </summary>
		public WhereParameter CLASSSESSIONID
		{
			get
			{ 
				if(_CLASSSESSIONID_W == null)
				{
					_CLASSSESSIONID_W = TearOff.CLASSSESSIONID;
				}
				
				return _CLASSSESSIONID_W;
			}
		}

		public WhereParameter TRAININGSTATUS
		{
			get
			{ 
				if(_TRAININGSTATUS_W == null)
				{
					_TRAININGSTATUS_W = TearOff.TRAININGSTATUS;
				}
				
				return _TRAININGSTATUS_W;
			}
		}

		/// <summary>
		/// Forgets the cached parameters and flushes the query's where list, so the next access
		/// adds a new condition.
		/// </summary>
		public void WhereClauseReset()
		{
			this._CLASSSESSIONID_W = null;
			this._TRAININGSTATUS_W = null;
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _CLASSSESSIONID_W = null;
		private WhereParameter _TRAININGSTATUS_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion
}
}
