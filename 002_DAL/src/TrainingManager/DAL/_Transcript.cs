/*
 * Maps the Transcript table as a Firebird dOOdads entity with typed properties for its columns and
 * a filter builder on Status_ID and CompletionDate. Where lazily creates one WhereClause per
 * entity. Its properties add a condition to the Query on first access and cache it, TearOff adds a
 * new condition on every read, and LoadAll runs the Query with those conditions. Unlike the view
 * entities, this class does not override the write commands.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _Transcript : FirebirdSqlEntity
	{
		private _Transcript.WhereClause _whereClause = null;

		#region Convenience Methods
		public _Transcript()
		{
			this.QuerySource = "Transcript";
			this.MappingName = "Transcript";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			// Conditions added through Where are not cleared here, so they still restrict the
			// rows; reset the clause first to read all of them.
			return this.Query.Load();
		}

		public override void FlushData()
		{
			// The clause is forgotten before the base flush so the next Where access builds a
			// fresh one without stale cached parameters.
			this._whereClause = null;
			base.FlushData();
		}
		#endregion
		#region Public Properties
		
		public virtual System.DateTime CompletionDate
		{
			get{return this.GetDateTime("CompletionDate");}
			set{this.SetDateTime("CompletionDate", value);}
		}
		
		public virtual int ClassSession_ID
		{
			get{return this.Getint("ClassSession_ID");}
			set{this.Setint("ClassSession_ID", value);}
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
		public _Transcript.WhereClause Where
		{
			get
			{
				if(this._whereClause == null)
				{
					this._whereClause = new _Transcript.WhereClause(this);
				}
				
				return this._whereClause;
			}
		}
		#endregion

	#region Parameters
	
	protected class Parameters 
	{
		
		public static FbParameter Status_ID
		{
			get
			{
				// A new integer parameter per access, so each condition gets its own.
				return new FbParameter("@Status_ID", FbDbType.Integer, 0);
			}
		}
		
		public static FbParameter CompletionDate
		{
			get
			{
				// Typed as a Firebird TimeStamp to match the DateTime CompletionDate column.
				return new FbParameter("@CompletionDate", FbDbType.TimeStamp, 0);
			}
		}
		 
	}
	#endregion		
	
	#region ColumnNames
	public class ColumnNames
	{ 
		public const string Status_ID = "Status_ID";
		public const string CompletionDate = "CompletionDate";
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
		
	
			public WhereParameter Status_ID
			{
				get
				{
					// Each read adds one more Status_ID condition to the Query; use it when a
					// column needs more than one condition.
					WhereParameter where = new WhereParameter(ColumnNames.Status_ID, Parameters.Status_ID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
	
			public WhereParameter CompletionDate
			{
				get
				{
					// Likewise adds a separate CompletionDate condition on every read. Two reads
					// give two conditions.
					WhereParameter where = new WhereParameter(ColumnNames.CompletionDate, Parameters.CompletionDate);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}

			private WhereClause _clause;
		}
		#endregion

		public WhereParameter Status_ID
		{
			get
			{ 
				// Only the first read tears off and caches a condition. Setting Value to 3 and
				// then 7 leaves one Status_ID condition with value 7.
				if(_Status_ID_W == null)
				{
					_Status_ID_W = TearOff.Status_ID;
				}
				
				return _Status_ID_W;
			}
		}

		public WhereParameter CompletionDate
		{
			get
			{ 
				if(_CompletionDate_W == null)
				{
					_CompletionDate_W = TearOff.CompletionDate;
				}
				
				return _CompletionDate_W;
			}
		}

		public void WhereClauseReset()
		{
			// Both caches are cleared along with the Query's conditions. Otherwise Status_ID or
			// CompletionDate would keep returning parameters the Query no longer holds.
			this._Status_ID_W = null;
			this._CompletionDate_W = null;
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _Status_ID_W = null;
		private WhereParameter _CompletionDate_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion
}
}
