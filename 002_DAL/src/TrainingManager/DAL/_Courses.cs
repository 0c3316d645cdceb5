/*
 * Maps the Courses source to a writable dOOdads entity. Rows are found by LoadAll, or by
 * LoadByPrimaryKey, which resets the where clause, sets a CourseID condition and loads. The Where
 * clause can also filter by course number or title. Properties read and write columns of the
 * current row, and s_CourseNumber gives the number as text, with an empty string standing for a
 * null column. FlushData drops the where clause so later filters start over.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _Courses : FirebirdSqlEntity
	{
		private _Courses.WhereClause _whereClause = null;

		#region Convenience Methods
		public _Courses()
		{
			this.QuerySource = "Courses";
			this.MappingName = "Courses";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}

		/// <summary>
		/// The reset comes first so that conditions from an earlier filter do not stay on the query
		/// and narrow this load. After the reset the cached CourseID parameter is null, so
		/// Where.CourseID adds a new one before its value is set. Loading ID 12 therefore runs with
		/// that one condition only.
		/// </summary>
		public virtual bool LoadByPrimaryKey(int CourseID)
		{
			this.Where.WhereClauseReset();
			this.Where.CourseID.Value = CourseID;
			return this.Query.Load();
		}

		public override void FlushData()
		{
			this._whereClause = null;
			base.FlushData();
		}
		#endregion
		#region Public Properties
		
		public virtual int CourseID
		{
			get{return this.Getint("CourseID");}
			set{this.Setint("CourseID", value);}
		}
		
		public virtual string CourseNumber
		{
			get{return this.Getstring("CourseNumber");}
			set{this.Setstring("CourseNumber", value);}
		}
		
		public virtual string CourseTitle
		{
			get{return this.Getstring("CourseTitle");}
			set{this.Setstring("CourseTitle", value);}
		}
		
		public virtual int Status_ID
		{
			get{return this.Getint("Status_ID");}
			set{this.Setint("Status_ID", value);}
		}
		
		public virtual int DefaultTrainer_ID
		{
			get{return this.Getint("DefaultTrainer_ID");}
			set{this.Setint("DefaultTrainer_ID", value);}
		}
		
		public virtual int AutoBarcode
		{
			get{return this.Getint("AutoBarcode");}
			set{this.Setint("AutoBarcode", value);}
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
		
		/// <summary>
		/// Reading gives string.Empty for a null column and otherwise the value as text. Writing an
		/// empty string sets the column null, and any other text is converted by SetstringAsString
		/// and assigned through CourseNumber. So writing "" and reading back gives "", while the
		/// stored value is null.
		/// </summary>
		public virtual string s_CourseNumber
		{
			get{return (this.IsColumnNull("CourseNumber")) ? string.Empty : this.GetstringAsString("CourseNumber");}
			set{if(string.Empty == value) this.SetColumnNull("CourseNumber"); else this.CourseNumber = this.SetstringAsString("CourseNumber", value);}
		}
		
		#endregion
		#region WhereParameter TearOff's
		public _Courses.WhereClause Where
		{
			get
			{
				if(this._whereClause == null)
				{
					this._whereClause = new _Courses.WhereClause(this);
				}
				
				return this._whereClause;
			}
		}
		#endregion

	#region Parameters
	
	/// <summary>
	/// Each getter builds a new FbParameter. CourseID is an integer of size 0, while number and
	/// title are text of size 255.
	/// </summary>
	protected class Parameters 
	{
		
		public static FbParameter CourseID
		{
			get
			{
				return new FbParameter("@CourseID", FbDbType.Integer, 0);
			}
		}
		
		public static FbParameter CourseNumber
		{
			get
			{
				return new FbParameter("@CourseNumber", FbDbType.VarChar, 255);
			}
		}
		
		public static FbParameter CourseTitle
		{
			get
			{
				return new FbParameter("@CourseTitle", FbDbType.VarChar, 255);
			}
		}
		 
	}
	#endregion		
	
	#region ColumnNames
	public class ColumnNames
	{ 
		public const string CourseID = "CourseID";
		public const string CourseNumber = "CourseNumber";
		public const string CourseTitle = "CourseTitle";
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
			/// These tear-off properties add a new condition to the query on every access, so one
			/// column can carry several conditions.
			/// </summary>
			public WhereParameter CourseID
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.CourseID, Parameters.CourseID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
	
			public WhereParameter CourseNumber
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.CourseNumber, Parameters.CourseNumber);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
	
			public WhereParameter CourseTitle
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.CourseTitle, Parameters.CourseTitle);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}

			private WhereClause _clause;
		}
		#endregion

		/// <summary>
		/// Caches the first torn-off parameter, so setting CourseID again changes that condition
		/// instead of adding another.
		/// </summary>
		public WhereParameter CourseID
		{
			get
			{ 
				if(_CourseID_W == null)
				{
					_CourseID_W = TearOff.CourseID;
				}
				
				return _CourseID_W;
			}
		}

		public WhereParameter CourseNumber
		{
			get
			{ 
				if(_CourseNumber_W == null)
				{
					_CourseNumber_W = TearOff.CourseNumber;
				}
				
				return _CourseNumber_W;
			}
		}

		public WhereParameter CourseTitle
		{
			get
			{ 
				if(_CourseTitle_W == null)
				{
					_CourseTitle_W = TearOff.CourseTitle;
				}
				
				return _CourseTitle_W;
			}
		}

		/// <summary>
		/// Forgets all three cached parameters and flushes the query's where list. LoadByPrimaryKey
		/// relies on this to start from no conditions.
		/// </summary>
		public void WhereClauseReset()
		{
			this._CourseID_W = null;
			this._CourseNumber_W = null;
			this._CourseTitle_W = null;
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _CourseID_W = null;
		private WhereParameter _CourseNumber_W = null;
		private WhereParameter _CourseTitle_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion
}
}
