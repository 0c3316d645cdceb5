/*
 * Maps the PersonnelGroups table to a Firebird entity with a group id, a parent group id, a name,
 * creation and update dates, and a transaction id. LoadByPrimaryKey fetches one group by
 * PersonnelGroupID after clearing earlier conditions. Where can also select groups by
 * ParentPersonnelGroup_ID. Conditions are cached in the WhereClause, which FlushData discards and
 * WhereClauseReset empties.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _PersonnelGroups : FirebirdSqlEntity
	{
		private _PersonnelGroups.WhereClause _whereClause = null;

		#region Convenience Methods
		public _PersonnelGroups()
		{
			this.QuerySource = "PersonnelGroups";
			this.MappingName = "PersonnelGroups";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}

		/// <summary>
		/// Example: LoadByPrimaryKey(3) nulls both cached conditions and flushes the query's
		/// conditions. It then registers a new PersonnelGroupID condition with Value 3 and returns
		/// what Query.Load reports.
		/// </summary>
		public virtual bool LoadByPrimaryKey(int PersonnelGroupID)
		{
			this.Where.WhereClauseReset();
			this.Where.PersonnelGroupID.Value = PersonnelGroupID;
			return this.Query.Load();
		}

		public override void FlushData()
		{
			// Set before base.FlushData so no clause from before the flush survives it.
			this._whereClause = null;
			base.FlushData();
		}
		#endregion
		#region Public Properties
		
		public virtual int PersonnelGroupID
		{
			get{return this.Getint("PersonnelGroupID");}
			set{this.Setint("PersonnelGroupID", value);}
		}
		
		public virtual int ParentPersonnelGroup_ID
		{
			get{return this.Getint("ParentPersonnelGroup_ID");}
			set{this.Setint("ParentPersonnelGroup_ID", value);}
		}
		
		public virtual string PersonnelGroupName
		{
			get{return this.Getstring("PersonnelGroupName");}
			set{this.Setstring("PersonnelGroupName", value);}
		}
		
		public virtual System.DateTime DateCreated
		{
			get{return this.GetDateTime("DateCreated");}
			set{this.SetDateTime("DateCreated", value);}
		}
		
		public virtual System.DateTime DateUpdated
		{
			get{return this.GetDateTime("DateUpdated");}
			set{this.SetDateTime("DateUpdated", value);}
		}
		
		public virtual int TransactionID
		{
			get{return this.Getint("TransactionID");}
			set{this.Setint("TransactionID", value);}
		}
		
		#endregion
		#region WhereParameter TearOff's
		public _PersonnelGroups.WhereClause Where
		{
			get
			{
				if(this._whereClause == null)
				{
					this._whereClause = new _PersonnelGroups.WhereClause(this);
				}
				
				return this._whereClause;
			}
		}
		#endregion

	#region Parameters
	
	protected class Parameters 
	{
		
		public static FbParameter PersonnelGroupID
		{
			get
			{
				return new FbParameter("@PersonnelGroupID", FbDbType.Integer, 0);
			}
		}
		
		public static FbParameter ParentPersonnelGroup_ID
		{
			get
			{
				// Parent ids use the same Integer type and size 0 as PersonnelGroupID.
				return new FbParameter("@ParentPersonnelGroup_ID", FbDbType.Integer, 0);
			}
		}
		 
	}
	#endregion		
	
	#region ColumnNames
	public class ColumnNames
	{ 
		public const string PersonnelGroupID = "PersonnelGroupID";
		public const string ParentPersonnelGroup_ID = "ParentPersonnelGroup_ID";
	}
	#endregion
		
	#region WhereClause
	public class WhereClause
	{
		public WhereClause(BusinessEntity entity)
		{
			// Stored so the tear-off properties can reach the entity's Query.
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
		
	
			public WhereParameter PersonnelGroupID
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.PersonnelGroupID, Parameters.PersonnelGroupID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
	
			public WhereParameter ParentPersonnelGroup_ID
			{
				get
				{
					// Repeated reads each append a ParentPersonnelGroup_ID condition, while the
					// cached property below adds it only once.
					WhereParameter where = new WhereParameter(ColumnNames.ParentPersonnelGroup_ID, Parameters.ParentPersonnelGroup_ID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}

			private WhereClause _clause;
		}
		#endregion

		public WhereParameter PersonnelGroupID
		{
			get
			{ 
				if(_PersonnelGroupID_W == null)
				{
					_PersonnelGroupID_W = TearOff.PersonnelGroupID;
				}
				
				return _PersonnelGroupID_W;
			}
		}

		public WhereParameter ParentPersonnelGroup_ID
		{
			get
			{ 
				if(_ParentPersonnelGroup_ID_W == null)
				{
					// Only the first read registers the condition with the query. Value can then
					// be set or changed on the cached object, e.g. Value = 1 filters on
					// ParentPersonnelGroup_ID 1.
					_ParentPersonnelGroup_ID_W = TearOff.ParentPersonnelGroup_ID;
				}
				
				return _ParentPersonnelGroup_ID_W;
			}
		}

		public void WhereClauseReset()
		{
			// Both caches are nulled so that, after the flush below, each property registers a
			// fresh condition rather than returning one the query has dropped.
			this._PersonnelGroupID_W = null;
			this._ParentPersonnelGroup_ID_W = null;
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _PersonnelGroupID_W = null;
		private WhereParameter _ParentPersonnelGroup_ID_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion
}
}
