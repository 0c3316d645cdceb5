/*
 * Maps the EmailTemplates table to a Firebird entity that has no column properties and can filter
 * only by TemplateName. Where builds one WhereClause per entity on first use. Its TemplateName
 * property adds a single cached condition to the entity's query, while the TearOff variant adds a
 * new condition on every read. WhereClauseReset drops the cache and the query's conditions, and
 * FlushData discards the clause so the next Where read starts fresh.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _EmailTemplates : FirebirdSqlEntity
	{
		private _EmailTemplates.WhereClause _whereClause = null;

		#region Convenience Methods
		public _EmailTemplates()
		{
			this.QuerySource = "EmailTemplates";
			this.MappingName = "EmailTemplates";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}

		public override void FlushData()
		{
			// The clause is dropped before the base flush so cached parameters from before the
			// flush are not reused afterwards.
			this._whereClause = null;
			base.FlushData();
		}
		#endregion
		#region Public Properties
		
		#endregion
		#region WhereParameter TearOff's
		public _EmailTemplates.WhereClause Where
		{
			get
			{
				if(this._whereClause == null)
				{
					this._whereClause = new _EmailTemplates.WhereClause(this);
				}
				
				return this._whereClause;
			}
		}
		#endregion

	#region Parameters
	
	protected class Parameters 
	{
		
		public static FbParameter TemplateName
		{
			get
			{
				// A new VarChar parameter of size 255 is built on each call, so no parameter
				// object is shared between conditions.
				return new FbParameter("@TemplateName", FbDbType.VarChar, 255);
			}
		}
		 
	}
	#endregion		
	
	#region ColumnNames
	public class ColumnNames
	{ 
		public const string TemplateName = "TemplateName";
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
		
	
			public WhereParameter TemplateName
			{
				get
				{
					// Each read adds another condition to the query, so reading it twice filters
					// on TemplateName twice.
					WhereParameter where = new WhereParameter(ColumnNames.TemplateName, Parameters.TemplateName);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}

			private WhereClause _clause;
		}
		#endregion

		public WhereParameter TemplateName
		{
			get
			{ 
				if(_TemplateName_W == null)
				{
					_TemplateName_W = TearOff.TemplateName;
				}
				
				return _TemplateName_W;
			}
		}

		public void WhereClauseReset()
		{
			this._TemplateName_W = null;
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _TemplateName_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion
}
}
