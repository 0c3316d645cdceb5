/*
 * Maps the ImportTemplateItems table to a Firebird entity that pairs an import field name with a
 * system field name under an ImportTemplate_ID, and lets callers filter rows by ImportTemplate_ID.
 * Where builds its clause once per entity and caches the condition it adds to the query. Repeated
 * reads of Where.ImportTemplate_ID therefore keep a single condition until WhereClauseReset or
 * FlushData clears it.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _ImportTemplateItems : FirebirdSqlEntity
	{
		private _ImportTemplateItems.WhereClause _whereClause = null;

		#region Convenience Methods
		public _ImportTemplateItems()
		{
			this.QuerySource = "ImportTemplateItems";
			this.MappingName = "ImportTemplateItems";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}

		/// <summary>
		/// FlushData is overridden so the cached where clause is discarded along with the data
		/// before the base flush runs.
		/// </summary>
		public override void FlushData()
		{
			this._whereClause = null;
			base.FlushData();
		}
		#endregion
		#region Public Properties
		
		public virtual int ImportTemplate_ID
		{
			get{return this.Getint("ImportTemplate_ID");}
			set{this.Setint("ImportTemplate_ID", value);}
		}
		
		public virtual string ImportFieldName
		{
			get{return this.Getstring("ImportFieldName");}
			set{this.Setstring("ImportFieldName", value);}
		}
		
		public virtual string SystemFieldName
		{
			get{return this.Getstring("SystemFieldName");}
			set{this.Setstring("SystemFieldName", value);}
		}
		
		#endregion
		#region WhereParameter TearOff's
		public _ImportTemplateItems.WhereClause Where
		{
			get
			{
				if(this._whereClause == null)
				{
					this._whereClause = new _ImportTemplateItems.WhereClause(this);
				}
				
				return this._whereClause;
			}
		}
		#endregion

	#region Parameters
	
	protected class Parameters 
	{
		
		public static FbParameter ImportTemplate_ID
		{
			get
			{
				// Each read builds a new Integer parameter named after the column with an @
				// prefix.
				return new FbParameter("@ImportTemplate_ID", FbDbType.Integer, 0);
			}
		}
		 
	}
	#endregion		
	
	#region ColumnNames
	public class ColumnNames
	{ 
		public const string ImportTemplate_ID = "ImportTemplate_ID";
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
		
	
			public WhereParameter ImportTemplate_ID
			{
				get
				{
					// Unlike the cached property below, this adds a further ImportTemplate_ID
					// condition every time it is read.
					WhereParameter where = new WhereParameter(ColumnNames.ImportTemplate_ID, Parameters.ImportTemplate_ID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}

			private WhereClause _clause;
		}
		#endregion

		public WhereParameter ImportTemplate_ID
		{
			get
			{ 
				if(_ImportTemplate_ID_W == null)
				{
					// Example: setting Where.ImportTemplate_ID.Value = 5 and then 9 leaves one
					// condition holding 9, since the second read returns the cached parameter.
					_ImportTemplate_ID_W = TearOff.ImportTemplate_ID;
				}
				
				return _ImportTemplate_ID_W;
			}
		}

		public void WhereClauseReset()
		{
			// Only the cache field and the query's where list are reset. The WhereClause and
			// TearOff objects are kept.
			this._ImportTemplate_ID_W = null;
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _ImportTemplate_ID_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion
}
}
