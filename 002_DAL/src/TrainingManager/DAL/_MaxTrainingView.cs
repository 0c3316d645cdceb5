/*
 * A read-only data entity over the Firebird view MAXTRAININGVIEW. Its typed and string properties
 * read and write columns of the current row. The Where and Aggregate properties each create a
 * clause object once and keep it. Reading a column property on a clause builds a parameter and
 * adds it to this entity's Query, which LoadAll then runs. Insert, update and delete supply no
 * command, and FlushData discards both clause objects so the next access starts with new ones.
 */
using System;
using System.Collections;
using System.Data;
using TelreRo.TrainingManager.DAL;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _MaxTrainingView : FirebirdSqlEntity
	{		
		private _MaxTrainingView.WhereClause _whereClause = null;
		private _MaxTrainingView.AggregateClause _aggregateClause = null;

		
		#region Convenience Methods
		public _MaxTrainingView()
		{
			// The view name serves both as the source queried and as the mapping name.
			this.QuerySource = "MAXTRAININGVIEW";
			this.MappingName = "MAXTRAININGVIEW";
			// Sets Firebird SQL dialect 3 for the SQL built against the view.
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			// Runs on the same Query object that Where and Aggregate add parameters to, so any
			// conditions added through them before this call share that state.
			return this.Query.Load();
		}
		public override void FlushData()
		{
			// The clauses cache parameters that were added to the old query state. Nulling them
			// makes the next Where or Aggregate access build fresh clause objects instead of
			// returning stale cached parameters. The base flush runs after that.
			this._whereClause = null;
			this._aggregateClause = null;
			base.FlushData();
		}
		#endregion
		#region Public Properties
		
		public virtual int Personnel_ID
		{
			// Reads the named column of the current row as an int; the s_Personnel_ID property is
			// the form that copes with a null column.
			get{return this.Getint("Personnel_ID");}
			set{this.Setint("Personnel_ID", value);}
		}
		
		public virtual int Status_ID
		{
			get{return this.Getint("Status_ID");}
			set{this.Setint("Status_ID", value);}
		}
		
		public virtual int Course_ID
		{
			get{return this.Getint("Course_ID");}
			set{this.Setint("Course_ID", value);}
		}
		
		public virtual int MaxTrainedCourseVersion
		{
			get{return this.Getint("MaxTrainedCourseVersion");}
			set{this.Setint("MaxTrainedCourseVersion", value);}
		}
		
		public virtual System.DateTime MaxTrainedCompletionDate
		{
			get{return this.GetDateTime("MaxTrainedCompletionDate");}
			set{this.SetDateTime("MaxTrainedCompletionDate", value);}
		}
		
		public virtual string s_Personnel_ID
		{
			// A null column comes back as an empty string. Any other value comes back as the int
			// rendered as text.
			get{return (this.IsColumnNull("Personnel_ID")) ? string.Empty : this.GetintAsString("Personnel_ID");}
			// An empty string stores a column null. Any other text is parsed by SetintAsString and
			// assigned through the typed property, so "42" stores 42. A C# null does not equal
			// string.Empty, so it takes the parse branch rather than the null branch.
			set{if(string.Empty == value) this.SetColumnNull("Personnel_ID"); else this.Personnel_ID = this.SetintAsString("Personnel_ID", value);}
		}
		
		public virtual string s_Status_ID
		{
			get{return (this.IsColumnNull("Status_ID")) ? string.Empty : this.GetintAsString("Status_ID");}
			set{if(string.Empty == value) this.SetColumnNull("Status_ID"); else this.Status_ID = this.SetintAsString("Status_ID", value);}
		}
		
		public virtual string s_Course_ID
		{
			get{return (this.IsColumnNull("Course_ID")) ? string.Empty : this.GetintAsString("Course_ID");}
			set{if(string.Empty == value) this.SetColumnNull("Course_ID"); else this.Course_ID = this.SetintAsString("Course_ID", value);}
		}
		
		public virtual string s_MaxTrainedCourseVersion
		{
			get{return (this.IsColumnNull("MaxTrainedCourseVersion")) ? string.Empty : this.GetintAsString("MaxTrainedCourseVersion");}
			set{if(string.Empty == value) this.SetColumnNull("MaxTrainedCourseVersion"); else this.MaxTrainedCourseVersion = this.SetintAsString("MaxTrainedCourseVersion", value);}
		}
		
		public virtual string s_MaxTrainedCompletionDate
		{
			// Same empty-means-null rule as the int columns, with the date parsed and formatted as
			// text.
			get{return (this.IsColumnNull("MaxTrainedCompletionDate")) ? string.Empty : this.GetDateTimeAsString("MaxTrainedCompletionDate");}
			set{if(string.Empty == value) this.SetColumnNull("MaxTrainedCompletionDate"); else this.MaxTrainedCompletionDate = this.SetDateTimeAsString("MaxTrainedCompletionDate", value);}
		}
		
		#endregion
		#region WhereParameter TearOff's
		public _MaxTrainingView.WhereClause Where
		{
			get
			{
				// Created on first access and reused until FlushData clears it, so conditions
				// cached on it persist across reads of Where.
				if(this._whereClause == null)
				{
					this._whereClause = new _MaxTrainingView.WhereClause(this);
				}
				
				return this._whereClause;
			}
		}
		#endregion

		#region Aggregate Clause
		public _MaxTrainingView.AggregateClause Aggregate
		{
			get
			{
				// Created lazily on first access and reused until FlushData, like the where
				// clause.
				if(this._aggregateClause == null)
				{
					this._aggregateClause = new _MaxTrainingView.AggregateClause(this);
				}
				
				return this._aggregateClause;
			}
		}
		#endregion

		/// <summary>
		/// Returns null, so no insert command exists for this view; the update and delete overrides
		/// below do the same.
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
	
	/// <summary>
	/// Every getter returns a newly built FbParameter on each call, so two conditions on the same
	/// column never share one parameter object. The size argument is 0 for every parameter.
	/// </summary>
	protected class Parameters 
	{
		
		public static FbParameter Personnel_ID
		{
			get
			{
				return new FbParameter("@Personnel_ID", FbDbType.Integer, 0);
			}
		}
		 
		public static FbParameter Status_ID
		{
			get
			{
				return new FbParameter("@Status_ID", FbDbType.Integer, 0);
			}
		}
		 
		public static FbParameter Course_ID
		{
			get
			{
				return new FbParameter("@Course_ID", FbDbType.Integer, 0);
			}
		}
		 
		public static FbParameter MaxTrainedCourseVersion
		{
			get
			{
				return new FbParameter("@MaxTrainedCourseVersion", FbDbType.Integer, 0);
			}
		}
		 
		public static FbParameter MaxTrainedCompletionDate
		{
			get
			{
				// The completion date is typed as a Firebird date, unlike the four integer
				// columns.
				return new FbParameter("@MaxTrainedCompletionDate", FbDbType.Date, 0);
			}
		}
		 
	}
	#endregion		
	
	#region ColumnNames
	public class ColumnNames
	{ 		
		public const string Personnel_ID = "Personnel_ID";
		public const string Status_ID = "Status_ID";
		public const string Course_ID = "Course_ID";
		public const string MaxTrainedCourseVersion = "MaxTrainedCourseVersion";
		public const string MaxTrainedCompletionDate = "MaxTrainedCompletionDate";

		/// <summary>
		/// Fills the lookup table on first call only. A name not in the table yields null, because
		/// the Hashtable indexer returns null for a missing key. Here every column name equals its
		/// property name, so "Course_ID" maps to "Course_ID".
		/// </summary>
		static public string ToPropertyName(string columnName)
		{
			if(ht == null)
			{
				ht = new Hashtable();
				
				ht[Personnel_ID] = _MaxTrainingView.PropertyNames.Personnel_ID;
				ht[Status_ID] = _MaxTrainingView.PropertyNames.Status_ID;
				ht[Course_ID] = _MaxTrainingView.PropertyNames.Course_ID;
				ht[MaxTrainedCourseVersion] = _MaxTrainingView.PropertyNames.MaxTrainedCourseVersion;
				ht[MaxTrainedCompletionDate] = _MaxTrainingView.PropertyNames.MaxTrainedCompletionDate;

			}

			return (string)ht[columnName];
		}
		
		/// <summary>
		/// Static, so one table serves every instance of the entity.
		/// </summary>
		private static Hashtable ht = null; 
	}
	#endregion
	
	#region PropertyNames
	public class PropertyNames
	{ 		
		public const string Personnel_ID = "Personnel_ID";
		public const string Status_ID = "Status_ID";
		public const string Course_ID = "Course_ID";
		public const string MaxTrainedCourseVersion = "MaxTrainedCourseVersion";
		public const string MaxTrainedCompletionDate = "MaxTrainedCompletionDate";

		/// <summary>
		/// Reverse of ColumnNames.ToPropertyName, with the same lazy fill and the same null result
		/// for an unknown name.
		/// </summary>
		static public string ToColumnName(string propertyName)
		{
			if(ht == null)
			{
				ht = new Hashtable();
				
				ht[Personnel_ID] = _MaxTrainingView.ColumnNames.Personnel_ID;
				ht[Status_ID] = _MaxTrainingView.ColumnNames.Status_ID;
				ht[Course_ID] = _MaxTrainingView.ColumnNames.Course_ID;
				ht[MaxTrainedCourseVersion] = _MaxTrainingView.ColumnNames.MaxTrainedCourseVersion;
				ht[MaxTrainedCompletionDate] = _MaxTrainingView.ColumnNames.MaxTrainedCompletionDate;

			}

			return (string)ht[propertyName];
		}

		private static Hashtable ht = null; 
	}
	#endregion	

	#region StringPropertyNames
	/// <summary>
	/// Names of the s_ string properties, for code that addresses properties by name rather than by
	/// column.
	/// </summary>
	public class StringPropertyNames
	{ 		
		public const string Personnel_ID = "s_Personnel_ID";
		public const string Status_ID = "s_Status_ID";
		public const string Course_ID = "s_Course_ID";
		public const string MaxTrainedCourseVersion = "s_MaxTrainedCourseVersion";
		public const string MaxTrainedCompletionDate = "s_MaxTrainedCompletionDate";
	}
	#endregion		
		
	#region WhereClause
	/// <summary>
	/// Holds the entity so that each condition it creates can be added to that entity's Query.
	/// </summary>
	public class WhereClause
	{
		public WhereClause(BusinessEntity entity)
		{
			this._entity = entity;
		}
		
		/// <summary>
		/// Created once per clause; the tear-off keeps only a reference back to this clause.
		/// </summary>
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
			/// Each read creates a new condition and adds it to the query. Reading this twice
			/// therefore adds two conditions on Personnel_ID, for example a lower and an upper
			/// bound.
			/// </summary>
			public WhereParameter Personnel_ID
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.Personnel_ID, Parameters.Personnel_ID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
		
			public WhereParameter Status_ID
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.Status_ID, Parameters.Status_ID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
		
			public WhereParameter Course_ID
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.Course_ID, Parameters.Course_ID);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}
		
			public WhereParameter MaxTrainedCourseVersion
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.MaxTrainedCourseVersion, Parameters.MaxTrainedCourseVersion);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}		
			
			public WhereParameter MaxTrainedCompletionDate
			{
				get
				{
					WhereParameter where = new WhereParameter(ColumnNames.MaxTrainedCompletionDate, Parameters.MaxTrainedCompletionDate);
					this._clause._entity.Query.AddWhereParameter(where);
					return where;
				}
			}

			private WhereClause _clause;
		}
		#endregion

		/// <summary>
		/// The first read tears off a condition and adds it to the query. Later reads return that
		/// same object, so this route yields at most one condition per column until
		/// WhereClauseReset.
		/// </summary>
		public WhereParameter Personnel_ID
		{
			get
			{ 
				if(_Personnel_ID_W == null)
				{
					_Personnel_ID_W = TearOff.Personnel_ID;
				}
				
				return _Personnel_ID_W;
			}
		}

		public WhereParameter Status_ID
		{
			get
			{ 
				if(_Status_ID_W == null)
				{
					_Status_ID_W = TearOff.Status_ID;
				}
				
				return _Status_ID_W;
			}
		}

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

		public WhereParameter MaxTrainedCourseVersion
		{
			get
			{ 
				if(_MaxTrainedCourseVersion_W == null)
				{
					_MaxTrainedCourseVersion_W = TearOff.MaxTrainedCourseVersion;
				}
				
				return _MaxTrainedCourseVersion_W;
			}
		}		
		
		public WhereParameter MaxTrainedCompletionDate
		{
			get
			{ 
				if(_MaxTrainedCompletionDate_W == null)
				{
					_MaxTrainedCompletionDate_W = TearOff.MaxTrainedCompletionDate;
				}
				
				return _MaxTrainedCompletionDate_W;
			}
		}
		
		/// <summary>
		/// Clears the cached conditions and also removes every where parameter from the query,
		/// including those added through TearOff. The TearOff object itself is kept, since it
		/// caches no parameters.
		/// </summary>
		public void WhereClauseReset()
		{
			this._Personnel_ID_W = null;
			this._Status_ID_W = null;
			this._Course_ID_W = null;
			this._MaxTrainedCourseVersion_W = null;
			this._MaxTrainedCompletionDate_W = null;
			this._entity.Query.FlushWhereParameters();
			
		}
		
		private BusinessEntity _entity;
		private WhereParameter _Personnel_ID_W = null;
		private WhereParameter _Status_ID_W = null;
		private WhereParameter _Course_ID_W = null;
		private WhereParameter _MaxTrainedCourseVersion_W = null;
		private WhereParameter _MaxTrainedCompletionDate_W = null;
		private TearOffWhereParameter _tearOff;

	}
	#endregion

	#region AggregateClause
	/// <summary>
	/// Mirrors WhereClause, but the parameters it builds are added as aggregate parameters of the
	/// entity's Query.
	/// </summary>
	public class AggregateClause
	{
		public AggregateClause(BusinessEntity entity)
		{
			this._entity = entity;
		}

		public TearOffAggregateParameter TearOff
		{
			get
			{
				if(_tearOff == null)
				{
					_tearOff = new TearOffAggregateParameter(this);
				}

				return _tearOff;
			}
		}

		#region AggregateParameter TearOff's
		public class TearOffAggregateParameter
		{
			public TearOffAggregateParameter(AggregateClause clause)
			{
				this._clause = clause;
			}
		
			/// <summary>
			/// As with where tear-offs, each read adds another aggregate parameter to the query.
			/// </summary>
			public AggregateParameter Personnel_ID
			{
				get
				{
					// Reuses the same FbParameter definitions that the where conditions use, built
					// fresh on each call.
					AggregateParameter aggregate = new AggregateParameter(ColumnNames.Personnel_ID, Parameters.Personnel_ID);
					this._clause._entity.Query.AddAggregateParameter(aggregate);
					return aggregate;
				}
			}
		
			public AggregateParameter Status_ID
			{
				get
				{
					AggregateParameter aggregate = new AggregateParameter(ColumnNames.Status_ID, Parameters.Status_ID);
					this._clause._entity.Query.AddAggregateParameter(aggregate);
					return aggregate;
				}
			}
		
			public AggregateParameter Course_ID
			{
				get
				{
					AggregateParameter aggregate = new AggregateParameter(ColumnNames.Course_ID, Parameters.Course_ID);
					this._clause._entity.Query.AddAggregateParameter(aggregate);
					return aggregate;
				}
			}
		
			public AggregateParameter MaxTrainedCourseVersion
			{
				get
				{
					AggregateParameter aggregate = new AggregateParameter(ColumnNames.MaxTrainedCourseVersion, Parameters.MaxTrainedCourseVersion);
					this._clause._entity.Query.AddAggregateParameter(aggregate);
					return aggregate;
				}
			}		
			
			public AggregateParameter MaxTrainedCompletionDate
			{
				get
				{
					AggregateParameter aggregate = new AggregateParameter(ColumnNames.MaxTrainedCompletionDate, Parameters.MaxTrainedCompletionDate);
					this._clause._entity.Query.AddAggregateParameter(aggregate);
					return aggregate;
				}
			}

			private AggregateClause _clause;
		}
		#endregion
	
		/// <summary>
		/// Cached after the first read, so repeated access adds only one aggregate for the column
		/// until AggregateClauseReset.
		/// </summary>
		public AggregateParameter Personnel_ID
		{
			get
			{
				if(_Personnel_ID_W == null)
				{
					_Personnel_ID_W = TearOff.Personnel_ID;
				}
			
				return _Personnel_ID_W;
			}
		}

		public AggregateParameter Status_ID
		{
			get
			{
				if(_Status_ID_W == null)
				{
					_Status_ID_W = TearOff.Status_ID;
				}
			
				return _Status_ID_W;
			}
		}

		public AggregateParameter Course_ID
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

		public AggregateParameter MaxTrainedCourseVersion
		{
			get
			{
				if(_MaxTrainedCourseVersion_W == null)
				{
					_MaxTrainedCourseVersion_W = TearOff.MaxTrainedCourseVersion;
				}
			
				return _MaxTrainedCourseVersion_W;
			}
		}		
		
		public AggregateParameter MaxTrainedCompletionDate
		{
			get
			{
				if(_MaxTrainedCompletionDate_W == null)
				{
					_MaxTrainedCompletionDate_W = TearOff.MaxTrainedCompletionDate;
				}
			
				return _MaxTrainedCompletionDate_W;
			}
		}

		/// <summary>
		/// Drops the cached aggregates and flushes all aggregate parameters from the query,
		/// including those added through TearOff. Where conditions are left untouched.
		/// </summary>
		public void AggregateClauseReset()
		{
			this._Personnel_ID_W = null;
			this._Status_ID_W = null;
			this._Course_ID_W = null;
			this._MaxTrainedCourseVersion_W = null;
			this._MaxTrainedCompletionDate_W = null;

			this._entity.Query.FlushAggregateParameters();
		}
		
		private BusinessEntity _entity;
		private AggregateParameter _Personnel_ID_W = null;
		private AggregateParameter _Status_ID_W = null;
		private AggregateParameter _Course_ID_W = null;
		private AggregateParameter _MaxTrainedCourseVersion_W = null;
		private AggregateParameter _MaxTrainedCompletionDate_W = null;
		
		private TearOffAggregateParameter _tearOff;
		
	}
	#endregion
	
		
}
}
