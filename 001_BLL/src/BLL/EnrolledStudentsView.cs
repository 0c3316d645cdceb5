using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	#region EnrolledStudentsView Class

	/// <summary>
	/// This is a EnrolledStudentsView records business entity.
	/// </summary>	
	public class EnrolledStudentsView : TelreRo.TrainingManager.DAL._ENROLLEDSTUDENTSVIEW
	{
		public EnrolledStudentsView() {
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }
        public void UpdateCompletionDateBasedOnStatus()
        {
            //if no records, exit
            if (this.RowCount == 0) { return; }
            // The do-while reads the current row before moving, so the cursor must start at the
            // first row; the empty check above keeps it off an empty set.
            this.Rewind();
            do
            {
                //if we're exempt, should be null
                if (this.STATUSDISPLAY == "Exempt")
                {
                    // Only Exempt rows are changed; every other row keeps its completion date.
                    this.SetColumnNull("COMPLETIONDATE");
                }
            } while (this.MoveNext());
            // Callers get the cursor back at the first row.
            this.Rewind();

        }
    }
	#endregion
}
