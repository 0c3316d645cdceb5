using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;


namespace TelreRo.TrainingManager.BLL
{
	public class RequiredCoursesAllDistinct : _REQUIREDCOURSESALLDISTINCT
	{
		public RequiredCoursesAllDistinct()
		{
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}

		/// <summary>
		/// Returns the total number of records in the RequiredCourses table.
		/// </summary>
		public static int TotalRecordCount
		{
			get
			{
				RequiredCoursesAllDistinct rc = new RequiredCoursesAllDistinct();
				// Counts by loading every row into memory, so the cost grows with the table.
				rc.LoadAll();

				return rc.RowCount;
			}
		}

		/// <summary>
		/// Converts each column in the dataview to the local time zone.
		/// </summary>
		public void ConvertUTCToLocalTime()
		{
			if (this.RowCount == 0)
			{
				// no data
				return;
			}

			// The cursor may be on any row, so rewind first. Each call shifts the times again, and
			// the changed rows become modified.
			this.Rewind();

			do
			{
				this.DATECREATED = this.DATECREATED.ToLocalTime();
				this.DATEUPDATED = this.DATEUPDATED.ToLocalTime();
			}
			while (MoveNext());
		}
	}
}
