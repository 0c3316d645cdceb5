/*
 * Maps the COURSEPICKLIST source as a read-only dOOdads entity whose only filter is STATUS_ID. It
 * declares no column properties, so callers read loaded values through the base entity. Where
 * returns a WhereClause tied to this entity. The clause's STATUS_ID property adds a parameter to
 * the entity's Query once and then reuses it, while TearOff adds a new parameter each time.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _COURSEPICKLIST : FirebirdSqlEntity
	{
		private _COURSEPICKLIST.WhereClause _whereClause = null;

		#region Convenience Methods
		public _COURSEPICKLIST()
		{
			this.QuerySource = "COURSEPICKLIST";
			this.MappingName = "COURSEPICKLIST";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}

		/// <summary>
		/// Drops the cached clause along with the data, so Where builds a new clause afterwards.
		/// </summary>
		public override void FlushData()
		{
			this._whereClause = null;
			base.FlushData();
		}
		#endregion
		#region Public Properties
		
		#endregion
		#region WhereParameter TearOff's
		public _COURSEPICKLIST.WhereClause Where
		{
			get
			{
				if(this._whereClause == null)
				{
					this._whereClause = new _COURSEPICKLIST.WhereClause(this);
				}
				
				return this._whereClause;
			}
		}
		#endregion

		/// <summary>
		/// No insert, update or delete command is built for this source.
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
		
	
			/// <summary>
			/// Each access appends another STATUS_ID condition to the query.
			/// </summary>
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

		/// <summary>
		/// Call this before a new filter. It forgets the cached parameter and clears the where
		/// parameters held by the query.
		/// </summary>
		public void WhereClauseReset()
		{
			this._STATUS_ID_W = null;
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _STATUS_ID_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion
}
}
