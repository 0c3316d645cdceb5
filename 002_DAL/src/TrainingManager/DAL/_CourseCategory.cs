/*
 * Maps the CourseCategory source to a dOOdads entity with typed access to the category's ID, name,
 * parent category ID, and creation and update dates. LoadAll reads every row. There is no where
 * clause or primary-key load here, and the base insert, update and delete commands are left in
 * place, so saves go through the base entity.
 */
using System;
using System.Data;
using MyGeneration.dOOdads;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.DAL
{
	public abstract class _CourseCategory : FirebirdSqlEntity
	{
		#region Convenience Methods
		public _CourseCategory()
		{
			this.QuerySource = "CourseCategory";
			this.MappingName = "CourseCategory";
			this.Dialect = 3;
		}

		public bool LoadAll()
		{
			return this.Query.Load();
		}
		#endregion
		#region Public Properties
		
		public virtual int CourseCategoryID
		{
			get{return this.Getint("CourseCategoryID");}
			set{this.Setint("CourseCategoryID", value);}
		}
		
		public virtual string CourseCategoryName
		{
			get{return this.Getstring("CourseCategoryName");}
			set{this.Setstring("CourseCategoryName", value);}
		}
		
		public virtual int ParentCourseCategory_ID
		{
			get{return this.Getint("ParentCourseCategory_ID");}
			set{this.Setint("ParentCourseCategory_ID", value);}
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
		
		#endregion
}
}
