using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL.DataUpdates
{
	/// <summary>
	/// Summary description for DataUpdate2.
	/// </summary>
	internal class DataUpdate2
	{
		public DataUpdate2()
		{
		}
		
		public static void Execute() 
		{
			try 
			{
				// _15.0.17 - fix NULL values
				updateNullValues();

				// _15.0.14 fix CourseVersionHistory EffectiveDate
				updateExpirationDates();
			}
			catch(Exception ex) 
			{
				throw new System.ApplicationException("DataUpdate2 failed.  " + ex.Message);
			}
		}

		private static void updateNullValues() 
		{
			CourseVersionHistory courseVers = new CourseVersionHistory();
			courseVers.LoadAll();

			// An empty table skips both the loop and the save.
			if(courseVers.RowCount > 0)
			{
				// update all rows
				do 
				{
					// Only NULL values are set to true; an explicit false is kept.
					if(courseVers.IsColumnNull("RetrainingRequired")) 
					{
						courseVers.RetrainingRequired = true;
					}
				}
				while(courseVers.MoveNext());

				// One save after the loop writes every changed row together.
				courseVers.SaveAsAdministrator();
			}
		}
		private static void updateExpirationDates()
		{
			// retrieve all courses
			Courses courses = new Courses();
			courses.LoadAll();

			if(courses.RowCount > 0)
			{
				// calculate expiration date for each course
				do 
				{
					// Expiration dates are recalculated once per course.
					CourseVersionHistory.UpdateExpirationDates(courses.CourseID);
				}
				while(courses.MoveNext());
			}
		}		
	}
}
