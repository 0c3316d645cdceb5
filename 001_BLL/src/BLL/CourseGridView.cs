/*
 * Loads course grid rows from the shared application database and converts each row's created and
 * updated stamps from UTC to local time in place.
 */
namespace TelreRo.TrainingManager.BLL
{
    public class CourseGridView : DAL._COURSEGRIDVIEW
    {
        public CourseGridView()
        {
            this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }

        public void ConvertUTCToLocalTime()
        {
            // Empty sets return before the do-while reads a row that is not there.
            if (base.RowCount == 0)
            {
                return;
            }
            this.Rewind();
            do
            {
                DATECREATED = DATECREATED.ToLocalTime();
                DATEUPDATED = DATEUPDATED.ToLocalTime();
            } while (this.MoveNext());
        }
    }
}
