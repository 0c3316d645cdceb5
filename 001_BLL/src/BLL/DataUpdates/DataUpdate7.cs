using System;
using System.Globalization;
using TelreRo.Common.DAL;
using TelreRo.Common;

namespace TelreRo.TrainingManager.BLL.DataUpdates
{
    internal class DataUpdate7
    {
        public DataUpdate7()
        {
        }
        /// <summary>
        /// Update date-time fields to UTC time
        /// </summary>
        public static void Execute()
        {
            // Any failure is rethrown as an ApplicationException that carries only the original
            // message.
            try
            {
                //a local function
                updateAuditTrailStartDateTime();
                //the rest handled generically for any table

                updateDateTime("\"Courses\"");
                updateDateTime("\"ClassSessions\"");
                updateDateTime("\"Personnel\"");
                updateDateTime("\"TrainingTemplateItems\"");
                }
            catch(Exception e)
            {
                throw new ApplicationException("DataUpdate7 failed.  " + e.Message);
            }
        }
        /// <summary>
        /// A hack for updating those date-time fields from a local computer
        /// to utc.  The reason this needs to be a hack is that firebird will not return millisecond
        /// information so we add it here after the other adjustment.
        /// Caution - this will not detect Daylight savings time in the correct way unless it is run
        /// after daylight savings time.
        /// </summary>
        private static void updateDateTime(string TableName)
        {
            //ignore problems with the table - in case it does not exist...
            try{
                // Only the whole hours of the current offset are used, divided by 24 to give days
                // for the date arithmetic. At UTC-5, -5/24 gives -0.2083333, so subtracting it
                // adds about five hours.
                float wholehours = System.TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).Hours;
                string sql = "UPDATE " + TableName + " SET \"DateCreated\" = \"DateCreated\" - " +
                 (wholehours / 24).ToString(CultureInfo.InvariantCulture) + ", \"DateUpdated\" = \"DateUpdated\" - " +
                 (wholehours / 24).ToString(CultureInfo.InvariantCulture);
            
                // Every row in the table is shifted, so running this a second time shifts the
                // dates again.
                SchemaVersion.RunSqlCommand(sql);
            }
            catch (ApplicationException)
            {
            }
        }
        
        private static void updateAuditTrailStartDateTime()
        {
            //ignore problems with the table - in case it does not exist...
            try
            {
            float wholehours = System.TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).Hours;
            string sql = "UPDATE AUDITTRAILLOG SET AUDITTIMESTAMP = AUDITTIMESTAMP - "
                + (wholehours / 24).ToString(CultureInfo.InvariantCulture) + " WHERE \"ACTION\" = 'Turn ON'";
            SchemaVersion.RunSqlCommand(sql);
            }
            catch (ApplicationException)
            {
            }
        }
    }
}
