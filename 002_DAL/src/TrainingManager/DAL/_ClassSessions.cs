/*
 * Maps the ClassSessions source to a dOOdads entity. Unlike the read-only entities, it keeps the
 * base insert, update and delete commands. Callers filter through Where by Course_ID and
 * CourseVersion, whose cached parameters are added to the entity's Query for the next Load.
 * ClassSessionID and EndDateTime are exposed as columns of the current row but have no filter
 * here.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _ClassSessions : FirebirdSqlEntity
	{
		private _ClassSessions.WhereClause _whereClause = null;

		#region Convenience Methods
		public _ClassSessions()
		{
			this.QuerySource = "ClassSessions";
			this.MappingName = "ClassSessions";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}

		/// <summary>
		/// Nulls the cached clause before the base flush, so later filters are built on a new
		/// clause bound to this entity.
		/// </summary>
		public override void FlushData()
		{
			this._whereClause = null;
			base.FlushData();
		}
		#endregion
		#region Public Properties
		
		public virtual int ClassSessionID
		{
			get{return this.Getint("ClassSessionID");}
			set{this.Setint("ClassSessionID", value);}
		}
		
		public virtual int Course_ID
		{
			get{return this.Getint("Course_ID");}
			set{this.Setint("Course_ID", value);}
		}
		
		public virtual int CourseVersion
		{
			get{return this.Getint("CourseVersion");}
			set{this.Setint("CourseVersion", value);}
		}
		
		public virtual System.DateTime EndDateTime
		{
			get{return this.GetDateTime("EndDateTime");}
			set{this.SetDateTime("EndDateTime", value);}
		}
		
		#endregion
		#region WhereParameter TearOff's
		public _ClassSessions.WhereClause Where
		{
			get
			{
				if(this._whereClause == null)
				{
					this._whereClause = new _ClassSessions.WhereClause(this);
				}
				
				return this._whereClause;
			}
		}
		#endregion

	#region Parameters
	
	protected class Parameters 
	{
		
		/// <summary>
		/// Each getter returns a new integer FbParameter of size 0, so every where parameter gets
		/// its own object.
		/// </summary>
		public static FbParameter Course_ID
		{
			get
			{
				return new FbParameter("@Course_ID", FbDbType.Integer, 0);
			}
		}
		
		public static FbParameter CourseVersion
		{
			get
			{
				return new FbParameter("@CourseVersion", FbDbType.Integer, 0);
			}
		}
		 
	}
	#endregion		
	
	#region ColumnNames
	public class ColumnNames
	{ 
		public const string Course_ID = "Course_ID";
		public const string CourseVersion = "CourseVersion";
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
			/// Adds a new Course_ID condition to the query on every access, for filters that need
			/// the column more than once.
			/// </summary>
			public WhereParameter Course_ID
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.Course_ID, Parameters.Course_ID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
	
			public WhereParameter CourseVersion
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.CourseVersion, Parameters.CourseVersion);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}

			private WhereClause _clause;
		}
		#endregion

		/// <summary>
		/// Caches the first parameter. For example, setting Where.Course_ID.Value to 7 and then
		/// Where.CourseVersion.Value to 2 adds two parameters, and setting Course_ID again changes
		/// the first rather than adding a third.
		/// </summary>
		public WhereParameter Course_ID
		{
			get
			{ 
				if(_Course_ID_W == null)
				{
					_Course_ID_W = TearOff.Course_ID;
				}
				
				return _Course_ID_W;
			}
		}

		public WhereParameter CourseVersion
		{
			get
			{ 
				if(_CourseVersion_W == null)
				{
					_CourseVersion_W = TearOff.CourseVersion;
				}
				
				return _CourseVersion_W;
			}
		}

		/// <summary>
		/// Clears both cached parameters and the query's where list, so the next filter starts with
		/// no conditions.
		/// </summary>
		public void WhereClauseReset()
		{
			this._Course_ID_W = null;
			this._CourseVersion_W = null;
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _Course_ID_W = null;
		private WhereParameter _CourseVersion_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion
}
}
