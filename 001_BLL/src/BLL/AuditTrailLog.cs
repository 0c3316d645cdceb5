using System;
using System.Globalization;
using System.Collections.Specialized;
using TelreRo.Common.DAL;
using Environment = TelreRo.Common.Environment;

namespace TelreRo.TrainingManager.BLL
{
	#region AuditTrailLog Class

	/// <summary>
	/// This is a CertificationsAuditTrailLog records business entity.
	/// </summary>	
	public class AuditTrailLog : TelreRo.TrainingManager.DAL._AUDITTRAILLOG
	{
		/// <summary>
		/// Every instance uses the shared database connection string; the static helpers below each
		/// create their own instance and rely on this.
		/// </summary>
		public AuditTrailLog() {
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }

        /// <summary>
        /// Retrieve user information and push into the transaction to update the user information about that record transaction
        /// </summary>
        /// <param name="TransactionID">Transaction ID from which to seek the information record</param>
        /// <param name="RecordType">Type of record whose change is recorded here; e.g. user login changes are user login changes</param>
        /// <param name="RecordID">ID of the record type being logged</param>
        /// <param name="Source">Source of the data - these include, Data Entry, Scheduler, Training Calendar, User Login, Backup / Restore</param>
        /// <returns>0 on Success, - 1 on Failure</returns>
        public static int UpdateLogEntryWithUserDetails(int TransactionID, string RecordType, int RecordID, string Source)
        {
            // Fills in the user and machine details for the audit entries of one transaction.
            // Returns whatever the stored procedure returns, converted to int, or -1 if anything
            // throws.
            AuditTrailLog s = new AuditTrailLog();
            ListDictionary l = new ListDictionary();
            
            l.Clear();
            l.Add("@I$SOURCE" , Source);
            l.Add("@I$RECORDTYPE", RecordType);
            l.Add("@I$RECORDSYSTEMID", RecordID);
            // The user values fall back to -1 and "N/A" when no user row is loaded (see the
            // private properties below), so this also works before anyone logs in.
            l.Add("@I$APPUSERSYSTEMID", personnelid);
            l.Add("@I$APPUSERLOGIN", login);
            l.Add("@I$APPUSERDISPLAYNAMEANDNUMBER", displaynameandnumber);
            l.Add("@I$COMPUTERNAME", Environment.MachineName);
            l.Add("@I$OSACCOUNT", Environment.UserName);
            l.Add("@I$TRANSACTIONID", TransactionID);
            // Sent in UTC, like every other timestamp this class writes.
            l.Add("@I$CLIENTTIMESTAMP", DateTime.UtcNow);
            try
            {
                // Any exception from the procedure or from the conversion is swallowed and becomes
                // -1. Courses.Save and FileAttachments.Save ignore this result, so their save
                // stands either way.
                return Convert.ToInt32(s.LoadFromSqlScalar("PU_AUDITTRAILLOG_BY_TID", l));
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Overloaded method in the case where a record ID does not apply in the audit but the user
        /// wishes to record the transaction
        /// </summary>
        /// <param name="TransactionID"></param>
        /// <param name="Source"></param>
        /// <returns>0 on success, -1 on failure</returns>
        public static int UpdateLogEntryWithUserDetails(int TransactionID, string Source)
        {
            AuditTrailLog s = new AuditTrailLog();
            ListDictionary l = new ListDictionary();

            l.Clear();
            l.Add("@I$SOURCE", Source);
            // There is no record to point at, so the record type and ID are sent as null.
            l.Add("@I$RECORDTYPE", null);
            l.Add("@I$RECORDSYSTEMID", null);
            l.Add("@I$APPUSERSYSTEMID", personnelid);
            l.Add("@I$APPUSERLOGIN", login);
            l.Add("@I$APPUSERDISPLAYNAMEANDNUMBER", displaynameandnumber);
            l.Add("@I$COMPUTERNAME", Environment.MachineName);
            l.Add("@I$OSACCOUNT", Environment.UserName);
            l.Add("@I$TRANSACTIONID", TransactionID);
            l.Add("@I$CLIENTTIMESTAMP", DateTime.UtcNow);
            
            try
            {
                return Convert.ToInt32(s.LoadFromSqlScalar("PU_AUDITTRAILLOG_BY_TID", l));
            }
            catch
            {
                return -1;
            }
        }

        public void ConvertUTCToLocalTime()
        {
            //if no records, exit
            if (this.RowCount == 0) { return; }
            // The empty check comes first because the do-while body always runs once. Rewind
            // starts the loop at the first row whatever the cursor position. Each call shifts the
            // times again, so call it only once per load.
            this.Rewind();
            do
            {
                //update time stamp to current machine time zone
                this.AUDITTIMESTAMP = this.AUDITTIMESTAMP.ToLocalTime();
            } while (this.MoveNext());
        }

        public static int UniqueID
        {
            get
            {
                //create an instance of the Random object, by specifying an integer seed value
                Random r = new Random(int.Parse(Guid.NewGuid().ToString().Substring(0, 8), NumberStyles.HexNumber));
                //call the Next method to obtain the next 'random' number
                return r.Next(0, int.MaxValue);
            }
        }

        /// <summary>
        /// Return auditing status (ON or OFF)
        /// </summary>
        public static string CurrentStatus
        {
            get
            {
                AuditTrailLog s = new AuditTrailLog();
                ListDictionary l = new ListDictionary();
                l.Clear();
                l.Add("@I$CONTEXTSCOPE", "GLOBAL");
                l.Add("@I$VARIABLENAME", "AUDIT_TRAIL");
                string stat = s.LoadFromSqlScalar("GETCONTEXTVALUE", l).ToString();
                // Only the exact value "OFF" reports OFF. Any other stored text reads as ON.
                return (stat == "OFF") ? stat : "ON";
            }
        }
        public static void TurnON()
        {
            setStatus("ON");
        }
        public static void TurnOff()
        {
            setStatus("OFF");

        }

        public static void DeleteRecords(DateTime BeginDateTime, DateTime EndDateTime)
        {
            AuditTrailLog s = new AuditTrailLog();
            ListDictionary l = new ListDictionary();
            l.Clear();
            l.Add("@BEGINDATETIME", BeginDateTime);
            l.Add("@ENDDATETIME", EndDateTime);
            l.Add("@APPUSER", Personnel.CurrentUser.LOGINNAME);
            l.Add("@MACHINENAME", Environment.MachineName);
            l.Add("@MACHINEUSER", Environment.UserName);
            // The two log entries are written after the delete, so the record of the deletion is
            // never removed by it, even when the range reaches the present.
            s.LoadFromSqlNoExec("DELETEAUDITTRAIL", l);
            addAuditTrailEntry("Audit Trail Change", "Audit Trail records deleted from: " + BeginDateTime.ToString() + " to: " + EndDateTime.ToString());
            addSystemLogEntry("Audit Trail Change", "Audit Trail records deleted from: " + BeginDateTime.ToString() + " to: " + EndDateTime.ToString());
        }
        /// <summary>
        /// Returns the total record count within the Audit Trail Log table.
        /// </summary>
        /// <returns></returns>
        public static int GetTotalRecordCount()
        {
            string SQL = "select count(audittraillogid) from audittraillog";
            return SchemaVersion.RunSqlCommand(SQL);
		}
		public static int GetRecordCount(DateTime BeginDate, DateTime EndDate)
		{
			// Stored timestamps are UTC, so both bounds are converted first. Invariant culture
			// keeps the date text the same on any regional setting. BETWEEN includes both ends.
			string SQL="select count(audittraillogid) from audittraillog  where ((audittraillog.audittimestamp between '"
			+BeginDate.ToUniversalTime().ToString(CultureInfo.InvariantCulture)+"' and '"+EndDate.ToUniversalTime().ToString(CultureInfo.InvariantCulture)+"'))";
			return SchemaVersion.RunSqlCommand(SQL);
        }

        #region private

        /// <summary>
        /// -1 when no user is loaded.
        /// </summary>
        private static int personnelid
        {
            get
            {
                if (Personnel.CurrentUser.RowCount == 0)
                {
                    return -1;
                }
                else
                {
                    return Personnel.CurrentUser.PersonnelID;
                }
            }
        }
        private static string login
        {
            get
            {
                if (Personnel.CurrentUser.RowCount == 0)
                {
                    return "N/A";
                }
                else
                {
                    return Personnel.CurrentUser.LOGINNAME;
                }

            }
        }
        /// <summary>
        /// Formatted as "LastName, FirstName (Barcode)", or "N/A" when no user is loaded.
        /// </summary>
        private static string displaynameandnumber
        {
            get
            {
                if (Personnel.CurrentUser.RowCount == 0)
                {
                    return "N/A";
                }
                else
                {
                    return Personnel.CurrentUser.LastName + ", " + Personnel.CurrentUser.FirstName + " (" + Personnel.CurrentUser.PersonnelBarcode + ")";
                }

            }
        }
        private static void setStatus(string LogStatus)
        {
            //make sure current user has administrative privileges
            if (!Personnel.CurrentUser.IsSystemAdministrator)
            {
                throw new TrainingRecordAccessDeniedException();
            }
            AuditTrailLog s = new AuditTrailLog();
            ListDictionary l = new ListDictionary();
            l.Clear();
            l.Add("@I$CONTEXTSCOPE", "GLOBAL");
            l.Add("@I$VARIABLENAME", "AUDIT_TRAIL");
            l.Add("@I$VARIABLEVALUE", LogStatus);
            // This is the same GLOBAL / AUDIT_TRAIL key that CurrentStatus reads.
            s.LoadFromSqlNoExec("SETCONTEXTVALUE", l);
            //add an audit trail entry
            addAuditTrailEntry("Turn " + LogStatus, "Audit Trail turned " + LogStatus);
            //add a system log entry
            addSystemLogEntry("Audit Trail Changed", "Audit Trail turned " + LogStatus);
        }
        private static void addAuditTrailEntry(string Action, string ChangeDetails)
        {
            // This entry is saved directly rather than through UpdateLogEntryWithUserDetails, with
            // a fixed record ID of 0 and source "Data Entry".
            AuditTrailLog s = new AuditTrailLog();
            s.AddNew();
            s.ACTION = Action;

            s.RECORDTYPE = "Audit Trail";
            s.RECORDSYSTEMID = 0;
            s.RECORDDESCRIPTION = "Audit Trail";
            s.CHANGEDETAILS = ChangeDetails;
            s.AUDITTIMESTAMP = DateTime.UtcNow;
            s.APPUSERDISPLAYNAMEANDNUMBER = displaynameandnumber;
            s.APPUSERLOGIN = login;
            s.COMPUTERNAME = Environment.MachineName;
            s.OSACCOUNT = Environment.UserName;
            s.APPUSERSYSTEMID = personnelid;
            s.SOURCE = "Data Entry";
            s.Save();
        }
        private static void addSystemLogEntry(string LogType, string LogValue)
        {
            SystemLog l = new SystemLog();
            l.AddNew();
            l.AppUser = login;
            l.LogType = LogType;
            l.LogValue = LogValue;
            l.MachineName = Environment.MachineName;
            l.MachineUser = Environment.UserName;
            l.Save();
        }

        #endregion

    }
	#endregion
}
