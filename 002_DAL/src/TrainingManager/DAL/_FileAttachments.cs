/*
 * Maps the FileAttachments table to a Firebird entity holding a file name, raw file bytes, an
 * integer picture flag and a transaction id for the current row. Callers can filter by
 * FileAttachmentID. The Where clause is built on first use and caches one FileAttachmentID
 * condition, which is attached to the entity's query the first time it is read. WhereClauseReset
 * clears both the cache and the query's conditions, and FlushData drops the clause entirely.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _FileAttachments : FirebirdSqlEntity
	{
		private _FileAttachments.WhereClause _whereClause = null;

		#region Convenience Methods
		public _FileAttachments()
		{
			this.QuerySource = "FileAttachments";
			this.MappingName = "FileAttachments";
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
		
		public virtual string FileName
		{
			get{return this.Getstring("FileName");}
			set{this.Setstring("FileName", value);}
		}
		
		public virtual byte[] FileData
		{
			get{return this.GetbyteArray("FileData");}
			set{this.SetbyteArray("FileData", value);}
		}
		
		public virtual int IsPicture
		{
			get{return this.Getint("IsPicture");}
			set{this.Setint("IsPicture", value);}
		}
		
		public virtual int TransactionID
		{
			get{return this.Getint("TransactionID");}
			set{this.Setint("TransactionID", value);}
		}
		
		#endregion
		#region WhereParameter TearOff's
		public _FileAttachments.WhereClause Where
		{
			get
			{
				if(this._whereClause == null)
				{
					this._whereClause = new _FileAttachments.WhereClause(this);
				}
				
				return this._whereClause;
			}
		}
		#endregion

	#region Parameters
	
	protected class Parameters 
	{
		
		public static FbParameter FileAttachmentID
		{
			get
			{
				// Size is 0 for this Integer parameter, and a fresh parameter object is returned
				// on every read.
				return new FbParameter("@FileAttachmentID", FbDbType.Integer, 0);
			}
		}
		 
	}
	#endregion		
	
	#region ColumnNames
	public class ColumnNames
	{ 
		public const string FileAttachmentID = "FileAttachmentID";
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
		
	
			public WhereParameter FileAttachmentID
			{
				get
				{
					// Reading this adds a new condition every time. Use it instead of
					// WhereClause.FileAttachmentID when the same column needs more than one
					// condition.
					WhereParameter where = new WhereParameter(ColumnNames.FileAttachmentID, Parameters.FileAttachmentID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}

			private WhereClause _clause;
		}
		#endregion

		public WhereParameter FileAttachmentID
		{
			get
			{ 
				// The first read creates the condition through TearOff, which also adds it to the
				// query. Later reads return the same object, so setting Value again changes that
				// one condition rather than adding more.
				if(_FileAttachmentID_W == null)
				{
					_FileAttachmentID_W = TearOff.FileAttachmentID;
				}
				
				return _FileAttachmentID_W;
			}
		}

		public void WhereClauseReset()
		{
			// The cache must be cleared because the query's conditions are flushed next. Otherwise
			// a cached parameter that is no longer in the query would be handed back.
			this._FileAttachmentID_W = null;
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _FileAttachmentID_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion
}
}
