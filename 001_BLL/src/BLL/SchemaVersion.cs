using System;
using System.Data;
using TelreRo.Common;
using TelreRo.Common.DAL;
using System.Collections.Specialized;
using System.Data.Odbc;
using System.Globalization;

namespace TelreRo.TrainingManager.BLL
{
	#region SchemaVersion Class

	/// <summary>
	/// This is a SchemaVersion records business entity.
	/// </summary>	
	public class SchemaVersion : TelreRo.TrainingManager.DAL._SchemaVersion
	{
		public SchemaVersion() {
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }
        #region database version
        /// <summary>
        /// Return the current data version
        /// </summary>
        public static int DatabaseVersion
        {
            get
            {
                SchemaVersion s = new SchemaVersion();
                s.LoadAll();
                // Sorting descending makes the highest version the row that is read. An empty
                // table reports 0.
                s.Sort = "SchemaVersion DESC";
                if (s.RowCount == 0)
                    return 0;
                else
                    return s.SchemaVersion;
            }
        }

        #endregion

        #region CaseInsensitiveLookupValue
        /// <summary>
        /// Provide a case-insensitive lookup for a database value
        /// </summary>
        /// <param name="tableName">Name of the table where the name/value pair is stored.</param>
        /// <param name="fieldName">Name of the field whose value you wish to lookup</param>
        /// <param name="fieldValue">Value of the field that you wish to lookup</param>
        /// <param name="returnField">Name of the field that will hold the return value.</param>
        /// <returns></returns>
        public static int CaseInsensitiveLookupValue(string tableName,
            string fieldName,
            string fieldValue,
            string returnField)
        {

            
            // Both sides are lowercased so the match ignores case. Identifiers are double-quoted,
            // so the table and field names must be passed in their stored case. A null fieldValue
            // throws before any query runs.
            string source = "SELECT \"" + returnField + "\" FROM \"" + tableName + "\" WHERE LOWER(\"" + fieldName + "\") = '" + Utilities.EscapeApostrophes(fieldValue.ToLower()) + "'";
            
            SchemaVersion s = new SchemaVersion();

            try
            {
                s.LoadFromRawSql(source);
            }
            catch (Exception err)
            {
                // Only the message of the underlying error is carried over. The original exception
                // is not attached.
                throw new Exception("Direct database lookup failed for LookUpValue. " + err.Message);
            }

            if (s.RowCount == 0)
            {
                throw new MissingLookUpException();
            }
            // The first column of the first matching row must convert to int. Any further matching
            // rows are ignored.
            return Convert.ToInt32(s.DefaultView.Table.Rows[0][0]);
        }

        #endregion

        #region run a SQL comand
        public static int RunSqlCommand(string SqlCommand)
        {
            SchemaVersion s = new SchemaVersion();

            try
            {
                s.LoadFromRawSql(SqlCommand);
            }
            catch (Exception err)
            {
                throw new Exception("Direct SQL command could not be run. " + err.Message);
            }
            // -1 stands for no rows, so a first value that really is -1 looks the same.
            if (s.RowCount > 0)
            { return Convert.ToInt32(s.DefaultView.Table.Rows[0][0]); }
            else
            { return -1; }
        }

        public static bool SqlCommandReturnsResults(string SqlCommand)
        {
            SchemaVersion s = new SchemaVersion();

            try
            {
                s.LoadFromRawSql(SqlCommand);
            }
            catch (Exception err)
            {
                throw new Exception("Direct SQL command could not be run. " + err.Message);
            }
            return s.RowCount > 0;
        }
        #endregion

        #region run a stored proc
        public static int ExecuteStoredProc(string StoredProcName, ListDictionary Parms)
        {
          SchemaVersion s = new SchemaVersion();

          try
          {
            // Convert.ToInt32 turns a null scalar into 0.
            return Convert.ToInt32(s.LoadFromSqlScalar(StoredProcName, Parms));
          }
          catch (Exception err)
          {
            throw new Exception("Stored procedure failed. " + err.Message);
          }
        }
        #endregion
        #region set index statistics
        public static int SetIndexStatistics()
        {
            SchemaVersion s = new SchemaVersion();
            try
            {
                return Convert.ToInt32(s.LoadFromSqlScalar("SET_INDEX_STATISTICS"));
            }
            catch
            {
                // Every failure, whatever its cause, is reported as -1.
                return -1;
            }
        }
        #endregion

        #region get database server time
        public static DateTime GetDatabaseServerTime()
        {
            SchemaVersion s = new SchemaVersion();
            // The cast throws if the procedure returns anything other than a DateTime, including
            // null.
            return (DateTime)s.LoadFromSqlScalar("PL_CURRENTTIMESTAMP");
        }
        #endregion
        #region set db utc offset
        public static void SetDbUTCOffSet()
        {
            try
            {
                // Converts hours to days, e.g. 5 hours becomes about 0.2083. The invariant culture
                // keeps '.' as the decimal separator inside the SQL literal.
                double UTCInDays = GetDbUTCOffSetHours()/24;
                string SqlCommand = "Execute Procedure SETCONTEXTVALUE('GLOBAL', 'DB_UTC_OFFSET', '" + UTCInDays.ToString(CultureInfo.InvariantCulture) + "')";
                RunSqlCommand(SqlCommand);
            }
            catch
            {
                //the SQL script should trap and abort unless Firebird 2.1
            }
        }

        #endregion
        #region client to database time
        static TimeSpan clientToDatabaseOffSet = new TimeSpan();
        /// <summary>
        /// Return the difference in time between the database server and this machine.
        /// This is the number of hours that you must add to a local timestamp in order to
        /// make it equal the value on the database server.
        /// </summary>
        public static TimeSpan ClientToDatabaseOffSetTime
        {
            get
            {
                // The offset is cached in a static. A truncated value of zero milliseconds means
                // it has not been measured yet, so an offset under 1 ms is measured again on every
                // call. The stored value also includes the query's round-trip delay.
                if ((int)(clientToDatabaseOffSet.TotalMilliseconds) == 0)
                {
                    DateTime dbTime = GetDatabaseServerTime();
                    DateTime now = DateTime.Now;
                    clientToDatabaseOffSet = dbTime - now;
                    return clientToDatabaseOffSet;
                }
                else
                { return clientToDatabaseOffSet; }
            }
        }
        #endregion
        #region get database utc offset

        /// <summary>
        /// The result is positive when the server clock is behind UTC: a server showing 07:00 at
        /// 12:00 UTC gives 5. Rounding to whole hours turns 5.5 into 6, and the default Math.Round
        /// turns 4.5 into 4.
        /// </summary>
        public static double GetDbUTCOffSetHours()
        {
            //get a timestamp from the database
            DateTime dbTime = GetDatabaseServerTime();
            //get UTC time
            DateTime now = DateTime.UtcNow;
            //how much time do they differ by...
            TimeSpan difference = now - dbTime;
            //convert to hours and round to the nearest whole number.
            return Math.Round(difference.TotalDays * 24 );
        }

        #endregion

        #region current datbase server time
        /// <summary>
        /// Computes the current time on the database server based
        /// on the sync between the database and client local times.
        /// </summary>
        public static DateTime CurrentDatabaseServerTime
        {
            get
            {
                // This uses the cached offset, so no query is made after the first call.
                return DateTime.Now.Add(ClientToDatabaseOffSetTime);
            }
        }

        #endregion
        #region current UTC time

        public static DateTime CurrentUTCTime
        {
            get
            {
                // Subtracting the whole hours of the client-to-server offset leaves only the
                // sub-hour drift. For example, an offset of 2 h 0 min 3 s gives dbOffSet 2, so the
                // result is local time plus 3 s, converted to UTC.
                int MinuteThreshold = 10;
                //ensure that the time returned is correct to
                //the minute whether we return UTC or DateTime.Now.ToUniversalTime()
                //we do this as coming up this as a way of compensating
                //for the fact that we've had reports of DateTime.UtcNow
                //giving back what appears to be the wrong UTC time.
                //even though the computer's clock is correct.
                //we do this by computing what the UTC time is based
                //on what the database server thinks the UTC time is
                //and compare it to DateTime.UtcNow.
                double dbOffSet = Math.Round(ClientToDatabaseOffSetTime.TotalDays * 24);
                //get uniuversal time from .net
                DateTime currentUTCTimeFromDotNet = DateTime.UtcNow;

                //get what we think the UTC time should be.
                DateTime currentUTCTimeFromOurCalcs = (CurrentDatabaseServerTime.AddHours(-1 * dbOffSet)).ToUniversalTime();
                
                // Only the minute fields are compared. Across an hour boundary 59 and 0 differ by
                // 59, so the .NET value is returned.
                int ourCalcs = currentUTCTimeFromOurCalcs.Minute;

                //compare the minutes difference.  The difference
                //between what's been reported as coming back from UTC
                //and what's coming back from our calcs between the system
                //and the database server time.
                int minutedifference = Math.Abs(ourCalcs - DateTime.UtcNow.Minute);

                //Should be within the threshold...
                if (minutedifference < MinuteThreshold)
                {
                    return currentUTCTimeFromOurCalcs;
                }
                else
                { 
                    //but if it isn't return what .net thinks it is.
                    return currentUTCTimeFromDotNet; 
                }
            }
        }

        #endregion
        #region table count
        public static string GetTableCounts()
        {
          SchemaVersion s = new SchemaVersion();
          string source;

          try {
            // Views (those with a non-null view BLR) and system tables are left out.
            source = "select rdb$relation_name from rdb$relations where rdb$view_blr"
            + " is null and (rdb$system_flag is null or rdb$system_flag = 0);";
            s.LoadFromRawSql(source);

            Console.WriteLine("Table".PadRight(32) + "Count".PadRight(9) + "Execution Time".PadRight(9));
            do
            {
              // Relation names come back padded to a fixed width, hence the trim.
              string tableName = s.DataRow[0].ToString().Trim();
               //time how long it takes
              DateTime start = DateTime.Now;
              int count = RunSqlCommand("SELECT COUNT(*) FROM \"" + tableName + "\"");
              DateTime end = DateTime.Now;
              TimeSpan span = end - start;
              // The duration includes the round trip, not just the count itself.
              int duration = (Int32)span.TotalMilliseconds;
              Console.WriteLine(tableName.PadRight(32) + count.ToString().PadRight(9) + duration.ToString() + " ms");

            } while (s.MoveNext());
          }
          catch (Exception err)
          {
            throw new Exception("Direct SQL command could not be run. " + err.Message);
          }
          // Counts only go to the console. The return value is the first table name listed, or
          // "Nothing" when there are no rows.
          if (s.RowCount > 0)
          { return s.DefaultView.Table.Rows[0][0].ToString(); }
          else
          { return "Nothing"; }
        }
        #endregion



    }
	#endregion
}
