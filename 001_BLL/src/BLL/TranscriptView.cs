#region Using directives

using System.Data;
using System.Data.SqlClient;

using MyGeneration.dOOdads;

using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

#endregion

namespace TelreRo.TrainingManager.BLL
{
    public class TranscriptView : _TRANSCRIPTVIEW
    {
        public TranscriptView()
        {
            // Connect to the TrainingManager database.
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }

        public void UpdateCompletionDateBasedOnStatus()
        {
            // The do/while body always runs once, so an empty set must stop here before any column
            // is read.
            if (this.RowCount == 0)
            {
                return;
            }

            this.Rewind();
            do
            {
                // Exact, case-sensitive match on the display text; every other status keeps its
                // completion date.
                if (this.STATUSDISPLAY == "Exempt")
                {
                    this.SetColumnNull("COMPLETIONDATE");
                }
            }
            while (this.MoveNext());
            // Leaves the cursor back on the first row for the caller.
            this.Rewind();
        }

        public void ConvertUTCToLocalTime()
        {
            if (this.RowCount == 0)
            {
                return;
            }

            this.Rewind();
            do
            {
                // Treats both stored values as UTC and overwrites them in place.
                DATECREATED = DATECREATED.ToLocalTime();
                DATEUPDATED = DATEUPDATED.ToLocalTime();
            }
            while (this.MoveNext());
        }

        /// <summary>
        /// Removes all rows that do not contain a specific JobRoleID.
        /// </summary>
        /// <param name="JobRoleID">
        /// ID of the JobRole to be filtered by.
        /// </param>
        public void FilterByJobRoleID(int JobRoleID)
        {
            // If no filtering is required, just return.
            if (JobRoleID == -1 || this.RowCount == 0)
            {
                return;
            }

            // Add a column to the default view to contain a comma separated
            // list of JobRoleIDs. Just using the DataView object to do the
            // aggregate makes the rows start to repeat in weird ways.
            PersonnelJobFunctions.AddJobRolesColumn(
                this.DefaultView, "PERSONNELID", "JOBROLEIDS");

            // The first condition is a straight exact match.
            this.Filter = "JOBROLEIDS = '" + JobRoleID.ToString() + "'";
            // The remaining conditions involve a matched JobRoleID with other
            // stuff on either side.
            this.Filter += " OR JOBROLEIDS LIKE '" +
                JobRoleID.ToString() + ", %'";
            // Together the four terms match the ID only as a whole list item. For 5: "5", "5, 12",
            // "3, 5, 12" and "3, 5" match, but "15" and "3, 51" do not.
            this.Filter += " OR JOBROLEIDS LIKE '%, " +
                JobRoleID.ToString() + ", %'";
            this.Filter += " OR JOBROLEIDS LIKE '%, " +
                JobRoleID.ToString() + "'";
        }
    }
}
