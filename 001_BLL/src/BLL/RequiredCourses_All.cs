/*
 * Business object over required course rows. TotalRecordCount counts them with raw SQL.
 * LoadByPersonnelID loads one person's rows through a stored procedure and can limit the view to
 * courses with active status.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL
{
	public class RequiredCourses_All : DAL._REQUIREDCOURSES_ALL
	{
		public RequiredCourses_All() 
		{	
			this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}

        #region Public Properties

        public static int TotalRecordCount
        {
            get
            {
                RequiredCourses_All ra = new RequiredCourses_All();

                string tableName = "REQUIREDCOURSES_ALL";
                string column = "TRAININGTEMPLATEITEMID";
                // Quoted identifiers keep the upper-case table and column names exactly as
                // written; the count arrives in the first cell of the first row.
                string cmd = @"SELECT COUNT(""{0}"") FROM ""{1}""";
                cmd = String.Format(cmd, column, tableName);

                ra.LoadFromRawSql(cmd);
                return Convert.ToInt32(ra.DefaultView.Table.Rows[0][0]);
            }
        }

        #endregion

        #region Public Methods

        public void LoadByPersonnelID(int PersonnelID, bool ActiveCoursesOnly)
		{
            // Reapplies the shared connection string before the stored procedure call.
            this.ConnectionString = Common.DAL.TelreRoDatabase.ConnectionString;
        
			System.Collections.Specialized.ListDictionary parmsList = new System.Collections.Specialized.ListDictionary(); 
			parmsList.Add(DAL._REQUIREDCOURSES_ALL.Parameters.PERSONNELID, PersonnelID);
			this.LoadFromSql("REQCOURSESALL", parmsList);
			
			if(ActiveCoursesOnly)
			{
				// Filters the loaded view only; rows for other statuses stay in the table.
				this.Filter = "Status_ID = " + Courses.Status.Active;
			}
		}

        #endregion
	}

    /// <summary>
    /// ApplicationException subtype carrying only a message and an optional inner exception.
    /// </summary>
    public class NullRequiredCourses_AllException : ApplicationException
    {
        public NullRequiredCourses_AllException()
        {
        }

        public NullRequiredCourses_AllException(string msg)
            : base(msg)
        {
        }

        public NullRequiredCourses_AllException(string msg, Exception ex)
            : base(msg, ex)
        {
        }
    }
}
