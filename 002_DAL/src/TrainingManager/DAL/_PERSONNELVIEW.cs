/*
 * Maps the PERSONNELVIEW source to a Firebird entity that loads rows and exposes personnel ids,
 * group and supervisor ids, display names, and creation and update dates. It supplies no insert,
 * update or delete command. The group and supervisor ids also have string wrappers that turn a
 * database null into an empty string and back. Filtering goes through Where, which can constrain
 * PERSONNELID, PERSONNELSTATUSID, ISSUPERVISOR and ISTRAINER. The last three have column names and
 * parameters but no row property here, so they act only as filters.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _PERSONNELVIEW : FirebirdSqlEntity
	{
		/// <summary>
		/// Built lazily by Where and set back to null by FlushData.
		/// </summary>
		private _PERSONNELVIEW.WhereClause _whereClause = null;

		#region Convenience Methods
		public _PERSONNELVIEW()
		{
			this.QuerySource = "PERSONNELVIEW";
			this.MappingName = "PERSONNELVIEW";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}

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
		
		public virtual int PERSONNELGROUPID
		{
			get{return this.Getint("PERSONNELGROUPID");}
			set{this.Setint("PERSONNELGROUPID", value);}
		}
		
		public virtual int SUPERVISOR_ID
		{
			get{return this.Getint("SUPERVISOR_ID");}
			set{this.Setint("SUPERVISOR_ID", value);}
		}
		
		public virtual string DISPLAYNAME
		{
			get{return this.Getstring("DISPLAYNAME");}
			set{this.Setstring("DISPLAYNAME", value);}
		}
		
		public virtual string DISPLAYNAMEANDNUMBER
		{
			get{return this.Getstring("DISPLAYNAMEANDNUMBER");}
			set{this.Setstring("DISPLAYNAMEANDNUMBER", value);}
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
		
		public virtual string s_PERSONNELGROUPID
		{
			// The null check runs first, so a null PERSONNELGROUPID reads as an empty string.
			// Otherwise the stored int comes back as text, e.g. 12 as "12".
			get{return (this.IsColumnNull("PERSONNELGROUPID")) ? string.Empty : this.GetintAsString("PERSONNELGROUPID");}
			// An empty string stores a database null. Any other text is converted by
			// SetintAsString and assigned through the virtual PERSONNELGROUPID property, so "7"
			// sets the column to 7.
			set{if(string.Empty == value) this.SetColumnNull("PERSONNELGROUPID"); else this.PERSONNELGROUPID = this.SetintAsString("PERSONNELGROUPID", value);}
		}
		
		public virtual string s_SUPERVISOR_ID
		{
			// Applies the same null-to-empty rule as s_PERSONNELGROUPID to SUPERVISOR_ID.
			get{return (this.IsColumnNull("SUPERVISOR_ID")) ? string.Empty : this.GetintAsString("SUPERVISOR_ID");}
			// Empty text nulls SUPERVISOR_ID. Other text goes through SetintAsString and the
			// SUPERVISOR_ID property, so "3" stores 3.
			set{if(string.Empty == value) this.SetColumnNull("SUPERVISOR_ID"); else this.SUPERVISOR_ID = this.SetintAsString("SUPERVISOR_ID", value);}
		}
		
		#endregion
		#region WhereParameter TearOff's
		public _PERSONNELVIEW.WhereClause Where
		{
			get
			{
				if(this._whereClause == null)
				{
					this._whereClause = new _PERSONNELVIEW.WhereClause(this);
				}
				
				return this._whereClause;
			}
		}
		#endregion

		/// <summary>
		/// Returning null means this entity builds no insert statement for its source.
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

	#region Parameters
	
	protected class Parameters 
	{
		
		public static FbParameter PERSONNELID
		{
			get
			{
				return new FbParameter("@PERSONNELID", FbDbType.Integer, 0);
			}
		}
		
		public static FbParameter PERSONNELSTATUSID
		{
			get
			{
				return new FbParameter("@PERSONNELSTATUSID", FbDbType.Integer, 0);
			}
		}
		
		public static FbParameter ISSUPERVISOR
		{
			get
			{
				// ISSUPERVISOR is bound as a VarChar of size 255, not as an Integer like the id
				// parameters.
				return new FbParameter("@ISSUPERVISOR", FbDbType.VarChar, 255);
			}
		}
		
		public static FbParameter ISTRAINER
		{
			get
			{
				return new FbParameter("@ISTRAINER", FbDbType.VarChar, 255);
			}
		}
		 
	}
	#endregion		
	
	#region ColumnNames
	public class ColumnNames
	{ 
		public const string PERSONNELID = "PERSONNELID";
		public const string PERSONNELGROUPID = "PERSONNELGROUPID";
		public const string SUPERVISOR_ID = "SUPERVISOR_ID";
		public const string DISPLAYNAME = "DISPLAYNAME";
		public const string DISPLAYNAMEANDNUMBER = "DISPLAYNAMEANDNUMBER";
		public const string PERSONNELSTATUSID = "PERSONNELSTATUSID";
		public const string ISSUPERVISOR = "ISSUPERVISOR";
		public const string ISTRAINER = "ISTRAINER";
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
					// Every read appends a new PERSONNELID condition to the entity's query. The
					// cached WhereClause.PERSONNELID below avoids that.
					WhereParameter where = new WhereParameter(ColumnNames.PERSONNELID, Parameters.PERSONNELID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
	
			public WhereParameter PERSONNELSTATUSID
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.PERSONNELSTATUSID, Parameters.PERSONNELSTATUSID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
	
			public WhereParameter ISSUPERVISOR
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.ISSUPERVISOR, Parameters.ISSUPERVISOR);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
	
			public WhereParameter ISTRAINER
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.ISTRAINER, Parameters.ISTRAINER);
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
				// The first read creates and registers the condition through TearOff, and later
				// reads reuse it. The query therefore holds at most one condition from this
				// property until a reset.
				if(_PERSONNELID_W == null)
				{
					_PERSONNELID_W = TearOff.PERSONNELID;
				}
				
				return _PERSONNELID_W;
			}
		}

		public WhereParameter PERSONNELSTATUSID
		{
			get
			{ 
				if(_PERSONNELSTATUSID_W == null)
				{
					_PERSONNELSTATUSID_W = TearOff.PERSONNELSTATUSID;
				}
				
				return _PERSONNELSTATUSID_W;
			}
		}

		public WhereParameter ISSUPERVISOR
		{
			get
			{ 
				if(_ISSUPERVISOR_W == null)
				{
					_ISSUPERVISOR_W = TearOff.ISSUPERVISOR;
				}
				
				return _ISSUPERVISOR_W;
			}
		}

		public WhereParameter ISTRAINER
		{
			get
			{ 
				if(_ISTRAINER_W == null)
				{
					_ISTRAINER_W = TearOff.ISTRAINER;
				}
				
				return _ISTRAINER_W;
			}
		}

		/// <summary>
		/// Example: after Where.ISTRAINER.Value has been set, calling this nulls all four cached
		/// fields and flushes the query. A following Where.PERSONNELID.Value = 10 then leaves
		/// PERSONNELID = 10 as the only condition.
		/// </summary>
		public void WhereClauseReset()
		{
			this._PERSONNELID_W = null;
			this._PERSONNELSTATUSID_W = null;
			this._ISSUPERVISOR_W = null;
			this._ISTRAINER_W = null;
			// Flushing after the cache is nulled keeps the two in step, so no cached parameter
			// points at a condition the query no longer has.
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _PERSONNELID_W = null;
		private WhereParameter _PERSONNELSTATUSID_W = null;
		private WhereParameter _ISSUPERVISOR_W = null;
		private WhereParameter _ISTRAINER_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion
}
}
