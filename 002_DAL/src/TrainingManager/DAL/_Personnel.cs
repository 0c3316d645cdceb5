/*
 * Maps the Personnel table to a Firebird entity holding a person's id, login name, first and last
 * names, barcode, group id and a JOBROLEIDSUMMARY string. LoadByPrimaryKey resets the where
 * clause, sets a PersonnelID condition and loads. Where can also filter on LOGINNAME and
 * PersonnelGroup_ID. Each condition is cached once per clause until WhereClauseReset or FlushData.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _Personnel : FirebirdSqlEntity
	{
		private _Personnel.WhereClause _whereClause = null;

		#region Convenience Methods
		public _Personnel()
		{
			this.QuerySource = "Personnel";
			this.MappingName = "Personnel";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}

		/// <summary>
		/// The reset has to come first, or conditions left from an earlier Where use would also
		/// apply. Reading Where.PersonnelID adds a fresh condition, and setting Value to 42 makes
		/// the load select PersonnelID 42. The result is Query.Load's bool.
		/// </summary>
		public virtual bool LoadByPrimaryKey(int PersonnelID)
		{
			this.Where.WhereClauseReset();
			this.Where.PersonnelID.Value = PersonnelID;
			return this.Query.Load();
		}

		public override void FlushData()
		{
			// Cleared before the base flush so the next Where read builds a new clause with an
			// empty cache.
			this._whereClause = null;
			base.FlushData();
		}
		#endregion
		#region Public Properties
		
		public virtual int PersonnelID
		{
			get{return this.Getint("PersonnelID");}
			set{this.Setint("PersonnelID", value);}
		}
		
		public virtual string LOGINNAME
		{
			get{return this.Getstring("LOGINNAME");}
			set{this.Setstring("LOGINNAME", value);}
		}
		
		public virtual string FirstName
		{
			get{return this.Getstring("FirstName");}
			set{this.Setstring("FirstName", value);}
		}
		
		public virtual string LastName
		{
			get{return this.Getstring("LastName");}
			set{this.Setstring("LastName", value);}
		}
		
		public virtual string PersonnelBarcode
		{
			get{return this.Getstring("PersonnelBarcode");}
			set{this.Setstring("PersonnelBarcode", value);}
		}
		
		public virtual int PersonnelGroup_ID
		{
			get{return this.Getint("PersonnelGroup_ID");}
			set{this.Setint("PersonnelGroup_ID", value);}
		}
		
		public virtual string JOBROLEIDSUMMARY
		{
			get{return this.Getstring("JOBROLEIDSUMMARY");}
			set{this.Setstring("JOBROLEIDSUMMARY", value);}
		}
		
		#endregion
		#region WhereParameter TearOff's
		public _Personnel.WhereClause Where
		{
			get
			{
				if(this._whereClause == null)
				{
					// The clause keeps a reference to this entity so it can reach its Query.
					this._whereClause = new _Personnel.WhereClause(this);
				}
				
				return this._whereClause;
			}
		}
		#endregion

	#region Parameters
	
	protected class Parameters 
	{
		
		public static FbParameter PersonnelID
		{
			get
			{
				return new FbParameter("@PersonnelID", FbDbType.Integer, 0);
			}
		}
		
		public static FbParameter LOGINNAME
		{
			get
			{
				// Login names are bound as a VarChar of size 255, and a new parameter is built on
				// every read.
				return new FbParameter("@LOGINNAME", FbDbType.VarChar, 255);
			}
		}
		
		public static FbParameter PersonnelGroup_ID
		{
			get
			{
				return new FbParameter("@PersonnelGroup_ID", FbDbType.Integer, 0);
			}
		}
		 
	}
	#endregion		
	
	#region ColumnNames
	public class ColumnNames
	{ 
		public const string PersonnelID = "PersonnelID";
		public const string LOGINNAME = "LOGINNAME";
		public const string PersonnelGroup_ID = "PersonnelGroup_ID";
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
		
	
			public WhereParameter PersonnelID
			{
				get
				{
					// Each read registers another PersonnelID condition on the query.
					// LoadByPrimaryKey goes through the cached property instead, so it adds only
					// one.
					WhereParameter where = new WhereParameter(ColumnNames.PersonnelID, Parameters.PersonnelID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
	
			public WhereParameter LOGINNAME
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.LOGINNAME, Parameters.LOGINNAME);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
	
			public WhereParameter PersonnelGroup_ID
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.PersonnelGroup_ID, Parameters.PersonnelGroup_ID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}

			private WhereClause _clause;
		}
		#endregion

		public WhereParameter PersonnelID
		{
			get
			{ 
				if(_PersonnelID_W == null)
				{
					_PersonnelID_W = TearOff.PersonnelID;
				}
				
				return _PersonnelID_W;
			}
		}

		public WhereParameter LOGINNAME
		{
			get
			{ 
				// Because of caching, Where.LOGINNAME.Value = "a" followed by Value = "b" leaves a
				// single LOGINNAME condition holding "b".
				if(_LOGINNAME_W == null)
				{
					_LOGINNAME_W = TearOff.LOGINNAME;
				}
				
				return _LOGINNAME_W;
			}
		}

		public WhereParameter PersonnelGroup_ID
		{
			get
			{ 
				if(_PersonnelGroup_ID_W == null)
				{
					_PersonnelGroup_ID_W = TearOff.PersonnelGroup_ID;
				}
				
				return _PersonnelGroup_ID_W;
			}
		}

		public void WhereClauseReset()
		{
			// All three cached fields are nulled before the query's where parameters are flushed,
			// so the next property read creates and registers a new condition.
			this._PersonnelID_W = null;
			this._LOGINNAME_W = null;
			this._PersonnelGroup_ID_W = null;
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _PersonnelID_W = null;
		private WhereParameter _LOGINNAME_W = null;
		private WhereParameter _PersonnelGroup_ID_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion
}
}
