/*
 * Maps the PersonnelSystemRoles table to a Firebird entity linking a Personnel_ID to a
 * SystemRole_ID with a transaction id. Where adds conditions on Personnel_ID, SystemRole_ID or
 * both to the entity's query. The WhereClause caches one condition per column and registers it
 * with the query on its first read. WhereClauseReset clears that state, and FlushData discards the
 * clause.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _PersonnelSystemRoles : FirebirdSqlEntity
	{
		/// <summary>
		/// Null until Where is first read; FlushData sets it back to null.
		/// </summary>
		private _PersonnelSystemRoles.WhereClause _whereClause = null;

		#region Convenience Methods
		public _PersonnelSystemRoles()
		{
			this.QuerySource = "PersonnelSystemRoles";
			this.MappingName = "PersonnelSystemRoles";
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
		
		public virtual int Personnel_ID
		{
			get{return this.Getint("Personnel_ID");}
			set{this.Setint("Personnel_ID", value);}
		}
		
		public virtual int SystemRole_ID
		{
			get{return this.Getint("SystemRole_ID");}
			set{this.Setint("SystemRole_ID", value);}
		}
		
		public virtual int TransactionID
		{
			get{return this.Getint("TransactionID");}
			set{this.Setint("TransactionID", value);}
		}
		
		#endregion
		#region WhereParameter TearOff's
		public _PersonnelSystemRoles.WhereClause Where
		{
			get
			{
				if(this._whereClause == null)
				{
					this._whereClause = new _PersonnelSystemRoles.WhereClause(this);
				}
				
				return this._whereClause;
			}
		}
		#endregion

	#region Parameters
	
	protected class Parameters 
	{
		
		public static FbParameter Personnel_ID
		{
			get
			{
				return new FbParameter("@Personnel_ID", FbDbType.Integer, 0);
			}
		}
		
		public static FbParameter SystemRole_ID
		{
			get
			{
				// Built anew on each read with Integer type and size 0.
				return new FbParameter("@SystemRole_ID", FbDbType.Integer, 0);
			}
		}
		 
	}
	#endregion		
	
	#region ColumnNames
	public class ColumnNames
	{ 
		public const string Personnel_ID = "Personnel_ID";
		public const string SystemRole_ID = "SystemRole_ID";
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
		
	
			public WhereParameter Personnel_ID
			{
				get
				{
					// Each read appends a further Personnel_ID condition to the query. Use the
					// cached WhereClause.Personnel_ID to get a single condition.
					WhereParameter where = new WhereParameter(ColumnNames.Personnel_ID, Parameters.Personnel_ID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
	
			public WhereParameter SystemRole_ID
			{
				get
				{
					// Like Personnel_ID above, each read adds one more SystemRole_ID condition.
					WhereParameter where = new WhereParameter(ColumnNames.SystemRole_ID, Parameters.SystemRole_ID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}

			private WhereClause _clause;
		}
		#endregion

		public WhereParameter Personnel_ID
		{
			get
			{ 
				if(_Personnel_ID_W == null)
				{
					// Example: Where.Personnel_ID.Value = 4 and Where.SystemRole_ID.Value = 2
					// register two conditions, one per column. A further read of either returns
					// the cached object without adding another.
					_Personnel_ID_W = TearOff.Personnel_ID;
				}
				
				return _Personnel_ID_W;
			}
		}

		public WhereParameter SystemRole_ID
		{
			get
			{ 
				if(_SystemRole_ID_W == null)
				{
					_SystemRole_ID_W = TearOff.SystemRole_ID;
				}
				
				return _SystemRole_ID_W;
			}
		}

		public void WhereClauseReset()
		{
			// Nulling both caches before the flush keeps them consistent with the emptied query.
			this._Personnel_ID_W = null;
			this._SystemRole_ID_W = null;
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _Personnel_ID_W = null;
		private WhereParameter _SystemRole_ID_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion
}
}
