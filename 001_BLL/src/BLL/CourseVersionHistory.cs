/*
 * Business object for course version history rows. Its property overrides supply defaults for null
 * columns, and SetDefaultValues prepares a new row from the versions the course already has. Save
 * checks privileges and rejects a course/version pair that already exists. It then stamps dates
 * and a transaction ID and saves. Two audit log entries follow, and every version of the course
 * then gets its expiration date recomputed. That recomputation saves through SaveAsAdministrator,
 * so it skips the checks and auditing in Save. DeleteRelatedRecords removes a version's class
 * sessions and reports their IDs through a static event.
 */
using System;
using System.Data;
using System.Collections;
using TelreRo.Common.DAL;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL
{
	public class CourseVersionHistory : DAL._CourseVersionHistory
	{
		/// <summary>
		/// Passed to the audit log after each Save; callers can replace the default through
		/// AuditSource.
		/// </summary>
		private string auditSource = "Data Entry";
 		
		public CourseVersionHistory() 
		{	
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}

        public string AuditSource
        {
            get
            {
                return this.auditSource;
            }
            set
            {
                this.auditSource = value;
            }
        }

        #region Properties

        public override DateTime EffectiveDate
        {
            get
            {
                // A row with no effective date reads as today rather than throwing on the null
                // column.
                if (this.IsColumnNull("EffectiveDate"))
                    return DateTime.Today;
                return base.EffectiveDate;
            }
            set
            {
                base.EffectiveDate = value;
            }
        }

        public override int CourseVersion
        {
            get
            {
                // A null version reads as 1, the same number SetDefaultValues gives a course with
                // no history.
                if(this.IsColumnNull("CourseVersion"))
                    return 1;
                return base.CourseVersion;
            }
            set
            {
                base.CourseVersion = value;
            }
        }

        public bool RetrainingRequired
        {
            get
            {
                // An empty string form of the column counts as required, so unset rows default to
                // true; otherwise only a stored 1 means true.
                if (string.IsNullOrEmpty(s_RetrainingRequired))
                    return true;
                return base.RetrainingRequired == 1;
            }
            set
            {
                if (value)
                {
                    base.RetrainingRequired = 1;
                }
                else
                {
                    base.RetrainingRequired = 0;
                }

            }
        }

		public System.Data.DataRowState RowState
		{
			get
			{
				return this.DataRow.RowState;
			}
		}

		public System.Data.DataRow DataRow
		{
			get
			{
				return base.DataRow;
			}
		}

        #endregion

        #region Public Methods

        /// <summary>
        /// Example: a course with versions 1, 2 and 3 gets version 4 with the document fields
        /// copied from the top version; a course with no history gets version 1 and retraining
        /// required.
        /// </summary>
        public void SetDefaultValues(int courseID)
        {
            CourseVersionHistory cvh = new CourseVersionHistory();
            cvh.Where.Course_ID.Value = courseID;
            cvh.Where.Course_ID.Operator = WhereParameter.Operand.Equal;
            cvh.Query.Load();

            // If there is existing version history found
            if(cvh.RowCount > 0)
            {
                // After the descending sort the fields below are read as the highest existing
                // version's values.
                cvh.Sort = "CourseVersion DESC";
                this.DocumentNumber = cvh.DocumentNumber;
                this.DocumentTitle = cvh.DocumentTitle;
                this.DocumentVersion = cvh.DocumentVersion;
                this.CourseVersion = cvh.CourseVersion + 1;
            }
            else
            {
                this.CourseVersion = 1;
                this.RetrainingRequired = true;
            }

            this.EffectiveDate = DateTime.Today;
        }

        public void SaveAsAdministrator()
        {
            base.Save();
        }

		/// <summary>
		/// DuplicateVersionException from the duplicate check is not caught here and reaches the
		/// caller; only an access-denied failure is turned into a message and a silent return.
		/// </summary>
		public override void Save()
		{
            int courseID = -1;
            int transactionID = AuditTrailLog.UniqueID;

            try
            {
                Authorization.CheckModifyPriviliges();
                checkForDuplicateVersion();
            }
            catch (TrainingRecordAccessDeniedException)
            {
                Authorization.DisplayAccessDeniedMessage();
                return;
            }
            switch (this.DataRow.RowState)
            {
                case DataRowState.Added:
                    this.DateCreated = System.DateTime.UtcNow;
                    this.DateUpdated = System.DateTime.UtcNow;
                    this.TransactionID = transactionID;
                    break;
                case DataRowState.Modified:
                    this.DateUpdated = System.DateTime.UtcNow;
                    this.TransactionID = transactionID;
                    break;
                case DataRowState.Deleted:
                    // A deleted row's current values can't be read, so the course ID and the row's
                    // earlier TransactionID come from the Original version; the audit entry then
                    // refers to the transaction that last wrote the row.
                    courseID = Convert.ToInt32(this.DataRow["Course_ID", DataRowVersion.Original]);
                    transactionID = Convert.ToInt32(this.DataRow["TransactionID", DataRowVersion.Original]);
                    break;
                case DataRowState.Unchanged:
                    break;
                // Detached | Unchanged is the combined flag value, not either state alone; it does
                // nothing, like Unchanged.
                case DataRowState.Detached | DataRowState.Unchanged:
                    break;
            }
            if (this.DataRow.RowState != DataRowState.Deleted)
            {
                courseID = this.Course_ID;
            }
            base.Save();
            AuditTrailLog.UpdateLogEntryWithUserDetails(transactionID, "Course", courseID, AuditSource);
            AuditTrailLog.UpdateLogEntryWithUserDetails(transactionID, this.AuditSource);
            // Runs after the save so the recomputation sees the added, changed or removed version.
            UpdateExpirationDates(courseID);
		}

        /// <summary>
        /// Walks versions from highest to lowest. The highest gets no expiration date. Each lower
        /// version expires the day before the nearest higher version that requires retraining.
        /// Example: version 3 effective day D with retraining, version 2 without: version 3 has
        /// none, and versions 2 and 1 both expire on D minus one.
        /// </summary>
        public static void UpdateExpirationDates(int courseID)
        {
            DateTime expireDate = DateTime.MinValue;
            CourseVersionHistory cvh = new CourseVersionHistory();
            cvh.Where.Course_ID.Value = courseID;
            cvh.Where.Course_ID.Operator = WhereParameter.Operand.Equal;
            cvh.Query.Load();
            cvh.Sort = "CourseVersion DESC";
            if (cvh.RowCount > 0)
            {
                do
                {
                    if (expireDate != DateTime.MinValue)
                    {
                        cvh.ExpirationDate = expireDate;
                    }
                    else
                    {
                        cvh.SetColumnNull("ExpirationDate");
                    }
                    if (cvh.RetrainingRequired)
                    {
                        // Only a version that requires retraining moves the cutoff; versions below
                        // it inherit this date until another retraining version is passed.
                        expireDate = cvh.EffectiveDate.AddDays(-1);
                    }
                } while (cvh.MoveNext());
                // Saves every row touched in one call, bypassing the privilege check, audit and
                // this recomputation, which Save would otherwise run again.
                cvh.SaveAsAdministrator();
            }
        }

        public static event EventHandler CourseVersionsDeleted;

        /// <summary>
        /// Deletes the class session records for this course / course version
        /// and raises CourseVersionsDeleted with the deleted class session IDs.
        /// </summary>
        public void DeleteRelatedRecords()
        {
            // The object must hold a loaded row, since Course_ID and CourseVersion of the current
            // row pick the sessions.
            if (this.RowCount == 0)
                return;
            Hashtable deletedclasssessions = new Hashtable();
            ClassSessions cs = new ClassSessions();
            // get the class sessions for this course
            cs.Where.Course_ID.Value = this.Course_ID;
            cs.Where.Course_ID.Operator = WhereParameter.Operand.Equal;
            cs.Where.Course_ID.Conjuction = WhereParameter.Conj.And;
            cs.Where.CourseVersion.Value = this.CourseVersion; 
            cs.Where.CourseVersion.Operator = WhereParameter.Operand.Equal;
            cs.Where.CourseVersion.Conjuction = WhereParameter.Conj.And;
            if (cs.Query.Load())
            {
                do
                {
                    if (cs.Course_ID == this.Course_ID && cs.CourseVersion == this.CourseVersion)
                    {
                        // Hashtable keys hold the session IDs; the values are unused nulls.
                        deletedclasssessions.Add(cs.ClassSessionID, null);
                        cs.MarkAsDeleted();
                    }
                } while (cs.MoveNext());
                // All marked sessions are deleted in one save.
                cs.Save();
            }
            if (CourseVersionsDeleted != null)
            {
                // Raised whenever there is a current row, even if no sessions matched; the sender
                // is the Hashtable of IDs and the event args are null.
                CourseVersionsDeleted(deletedclasssessions, null);
            }
        }
		#endregion
		#region Private Methods
		private void checkForDuplicateVersion()
		{
			if (this.DataRow.RowState == System.Data.DataRowState.Added)
			{
				if (CourseIDVersionExists(Course_ID, CourseVersion) == true)
				{
					throw new DuplicateVersionException("The course id / course version combination already exists");
				}
			}
			if (this.DataRow.RowState == System.Data.DataRowState.Modified)
			{
				// Versions are compared as strings; the lookup runs only when the version number
				// itself changed, so editing other fields of an existing version never trips the
				// check.
				string newVersion = this.DataRow["CourseVersion",  System.Data.DataRowVersion.Current].ToString();
				string originalVersion = this.DataRow["CourseVersion",  System.Data.DataRowVersion.Original].ToString();
				if (newVersion != originalVersion)
				{
					if (CourseIDVersionExists(Course_ID, Convert.ToInt32(newVersion)) == true)
					{
						throw new DuplicateVersionException("The course id / course version combination already exists");
					}
				}
			}
		}

		/// <summary>
		/// True when any row already has this course ID and version.
		/// </summary>
		private bool CourseIDVersionExists(int courseID, int courseVersion)
		{
			CourseVersionHistory cvh = new CourseVersionHistory();
			cvh.Where.Course_ID.Value = courseID;
			cvh.Where.Course_ID.Operator = WhereParameter.Operand.Equal;
			cvh.Where.Course_ID.Conjuction = WhereParameter.Conj.And;
			
			cvh.Where.CourseVersion.Value = courseVersion;
			cvh.Where.CourseVersion.Operator = WhereParameter.Operand.Equal;
			cvh.Where.CourseVersion.Conjuction = WhereParameter.Conj.And;
			
			 cvh.Query.Load();

			if(cvh.RowCount > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		#endregion
	}
}
