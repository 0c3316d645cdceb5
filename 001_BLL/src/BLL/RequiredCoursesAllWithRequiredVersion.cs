/*
 * Computes a training status for each loaded required-course row and offers extra display columns.
 * UpdateForStatusReport first builds hashtables from other views, keyed "course|person" for latest
 * training and enrollment or "course-version" for version data. It then adds its computed columns
 * once and fills them row by row before handing the values to TrainingStatus.GetStatus. Exemption
 * and completed-training sets are loaded on first use and reused, with their Filter replaced per
 * lookup, while exemptDate and exemptVersion hold state for the current row only. The Add...Column
 * methods and UpdateEmptySupervisorNames each walk the rows on their own.
 */
#region using

using System;
using System.Collections;
using System.Data;
using TelreRo.Common.Forms;

#endregion

namespace TelreRo.TrainingManager.BLL
{
    public class RequiredCoursesAllWithRequiredVersion : DAL._REQUIREDCOURSES_VERANDPERSINF
    {
        /// <summary>
        /// Raised once per processed row with the boxed running row count (1, 2, 3 ...) as sender
        /// and null arguments, so callers can show progress.
        /// </summary>
        public event EventHandler StatusValueUpdated;
        /// <summary>
        /// Course|person key to a packed "version|completion date" string, e.g. key "12|7" to "3|"
        /// followed by the date text.
        /// </summary>
        private Hashtable maxTrainingHashTable;
        /// <summary>
        /// These three share the course-version key, e.g. "12-3" for course 12 version 3; a missing
        /// expiration date is stored as DateTime.MinValue.
        /// </summary>
        private Hashtable versionExpirationHashTable;
        private Hashtable courseDocumentVersionHashTable;
        private Hashtable courseVersionEffectiveDateHashTable;
        /// <summary>
        /// Course|person key to the latest enrollment start time for that pair.
        /// </summary>
        private Hashtable enrolledTrainingHashTable;
        private Hashtable coursesHashTable;
        private Hashtable personnelHashTable;
        private Hashtable courseCategoryHashTable;
        /// <summary>
        /// Keeps UpdateForStatusReport from adding the status columns a second time when it runs
        /// again on the same object.
        /// </summary>
        private bool customColumnsAdded;
        private ExemptTraining courseExemptions;
        /// <summary>
        /// Loaded in full on first use and then reused; each lookup replaces its Filter and, where
        /// needed, its Sort.
        /// </summary>
        private CompletedTraining completedTraining;
        private ExemptTraining exemptTraining;
        /// <summary>
        /// Per-row values set by setExemptFieldValues: latest exemption date and highest exempt
        /// version, or MinValue and -1 when there is none.
        /// </summary>
        private DateTime exemptDate;
        private int exemptVersion;

        public RequiredCoursesAllWithRequiredVersion()
        {
            this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }

        /// <summary>
        /// Loads at once only the rows for one person whose STATUS_ID equals the active course
        /// status, both conditions joined with And.
        /// </summary>
        public RequiredCoursesAllWithRequiredVersion(int personnelID)
        {
            this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
            this.Where.PERSONNELID.Value = personnelID;
            this.Where.PERSONNELID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
            this.Where.PERSONNELID.Conjuction = MyGeneration.dOOdads.WhereParameter.Conj.And;
            this.Where.STATUS_ID.Value = Courses.Status.Active;
            this.Where.STATUS_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
            this.Query.Load();
        }

        /// <summary>
        /// The max training, version and enrollment lookups are refilled on every call. Columns are
        /// added before the empty check, so even an empty table leaves with them.
        /// </summary>
        public void UpdateForStatusReport()
        {
            loadMaxTrainingHashTable();
            loadVersionHistoryHashTable();
            loadEnrolledTraining();
            int count = 0;

            this.addNewColumnsForStatusTracking();
            if (this.RowCount == 0)
            {
                return;
            }

            // Rows are read from the underlying table, not the filtered or sorted view, and are
            // edited in place.
            foreach (DataRow row in this.DefaultView.Table.Rows)
            {
                //get required fields
                int reqCourseVersion = this.getIntFromObject(row["REQCOURSEVERSION"]);
                // getIntFromObject turns a null column into -1, so -1 stands for "not set" in all
                // six values.
                int reqType = this.getIntFromObject(row["RECERTIFICATIONREQUIREMENT_ID"]);
                int reqUnit = this.getIntFromObject(row["RECERTIFICATIONUNIT_ID"]);
                int reqValue = this.getIntFromObject(row["RECERTIFICATIONVALUE"]);
                int courseID = this.getIntFromObject(row["COURSEID"]);
                int personnelID = this.getIntFromObject(row["PERSONNELID"]);

                //get trained fields
                int maxTrainedCourseVersion = this.getMaxTrainingVersion(courseID, personnelID);
                // -1 means the pair has no training entry; MAXCOMPLETEDVERSION then stays empty.
                if (maxTrainedCourseVersion != -1)
                {
                    row["MAXCOMPLETEDVERSION"] = maxTrainedCourseVersion;

                }
                DateTime maxTrainedCompletionDate = this.getMaxTrainingCompletionDate(courseID, personnelID);
                if (maxTrainedCompletionDate != DateTime.MinValue)
                {
                    row["MAXCOMPLETIONDATE"] = maxTrainedCompletionDate;
                }

                // The key uses the trained version, so with no training it reads e.g. "12--1".
                row["COURSEDOCVERSION"] = this.courseDocumentVersionHashTable
                    [courseID.ToString() + "-" + maxTrainedCourseVersion.ToString()];

                // An enrollment start date is shown only when it is later than the last
                // completion, otherwise "N/A".
                row["ENROLLEDDISPLAYVALUE"] = this.enrolledDate(
                    Convert.ToInt32(row["PERSONNELID"]),
                    Convert.ToInt32(row["COURSEID"]),
                    maxTrainedCompletionDate);

                // Must run before the status logic below, which reads the exemptDate and
                // exemptVersion fields it sets for this row.
                this.setExemptFieldValues(courseID, Convert.ToInt32(row["PERSONNELID"]));

                if (this.courseExemptionExists(
                    Convert.ToInt32(row["PERSONNELID"]),
                    courseID))
                {
                    // Exempt rows skip the due date, expiration and GetStatus steps entirely.
                    row["STATUS"] = "Exempt";
                    row["EXPIRATIONDISPLAYVALUE"] = "N/A";
                }
                else
                {
                    //update the INITIALDUEDATE field based on INITIALTYPE
                    DateTime hireDate = DateTime.Today;
                    Int32 gracePeriodFromHireDate = 0;

                    // An INITIALTYPE other than these three keeps the INITIALDUEDATE loaded from
                    // the database.
                    switch (row["INITIALTYPE"].ToString())
                    {
                        case "Immediately":
                            // Yesterday, so the initial requirement is already past due.
                            row["INITIALDUEDATE"] = DateTime.Today.AddDays(-1);
                            break;
                        case "By Specific Date":
                            // A missing hire date counts as today and a missing grace period as
                            // zero days.
                            if (row["HIREDATE"] != DBNull.Value)
                                hireDate = Convert.ToDateTime(row["HIREDATE"]);
                            if (row["GRACEPERIODFROMHIREDATE"] != DBNull.Value)
                                gracePeriodFromHireDate = Convert.ToInt32(row["GRACEPERIODFROMHIREDATE"]);

                            // The later of the stored date (time dropped) and hire date plus grace
                            // wins, e.g. hire plus 30 days replaces a stored date of hire plus 10.
                            if (hireDate.AddDays(gracePeriodFromHireDate) > Convert.ToDateTime(row["INITIALDUEDATE"]).Date)
                            {
                                row["INITIALDUEDATE"] = hireDate.AddDays(gracePeriodFromHireDate);
                            }
                            break;
                        case "By Hire Date":
                            if (row["HIREDATE"] != DBNull.Value)
                                hireDate = Convert.ToDateTime(row["HIREDATE"]);
                            if (row["GRACEPERIODFROMHIREDATE"] != DBNull.Value)
                                gracePeriodFromHireDate = Convert.ToInt32(row["GRACEPERIODFROMHIREDATE"]);

                            // Here the stored date is always replaced by hire date plus grace.
                            row["INITIALDUEDATE"] = hireDate.AddDays(gracePeriodFromHireDate);
                            break;
                    }

                    // && binds tighter than ||, so the row counts as untrained when both dates are
                    // MinValue or both versions are negative; its expiration is then the initial
                    // due date.
                    if (maxTrainedCompletionDate == DateTime.MinValue && exemptDate == DateTime.MinValue || maxTrainedCourseVersion < 0 && exemptVersion < 0)
                    {
                        row["EXPIRATIONDATE"] = row["INITIALDUEDATE"];
                        row["EXPIRATIONDISPLAYVALUE"] = "N/A";
                    }
                    else
                    {
                        DateTime expirationDate = DateTime.MinValue;
                        switch (reqType)
                        {
                            // Interval expiry counts from the later of exemption and last
                            // completion, e.g. a completion six months after an exemption with a
                            // one-year interval expires a year after that completion.
                            case TrainingStatus.RequirementType.RecertificationInterval:
                                if (exemptDate > maxTrainedCompletionDate)
                                {
                                    expirationDate = this.expirationDateBasedOnLastTrainedDate(exemptDate, reqUnit, reqValue);
                                }
                                else
                                {
                                    expirationDate = this.expirationDateBasedOnLastTrainedDate(maxTrainedCompletionDate, reqUnit, reqValue);
                                }
                                if (exemptDate != DateTime.MinValue || maxTrainedCompletionDate != DateTime.MinValue)
                                {
                                    row["EXPIRATIONDATE"] = expirationDate;
                                    row["EXPIRATIONDISPLAYVALUE"] = expirationDate.ToShortDateString();
                                }
                                else
                                {
                                    row["EXPIRATIONDATE"] = DateTime.MinValue;
                                    row["EXPIRATIONDISPLAYVALUE"] = "N/A";
                                }
                                break;
                            // Uses the expiration of the higher of exempt and trained version;
                            // MinValue, stored for no expiration and also returned by
                            // Convert.ToDateTime for a missing key, becomes MaxValue shown as
                            // "N/A".
                            case TrainingStatus.RequirementType.RecertificationVersion:
                                if (exemptVersion > maxTrainedCourseVersion)
                                {
                                    expirationDate = Convert.ToDateTime(versionExpirationHashTable[courseID.ToString() + "-" + exemptVersion]);
                                }
                                else
                                {
                                    expirationDate = Convert.ToDateTime(versionExpirationHashTable[courseID.ToString() + "-" + maxTrainedCourseVersion]);
                                }
                                if (expirationDate != DateTime.MinValue)
                                {
                                    row["EXPIRATIONDATE"] = expirationDate;
                                    row["EXPIRATIONDISPLAYVALUE"] = expirationDate.ToShortDateString();
                                }
                                else
                                {
                                    row["EXPIRATIONDATE"] = DateTime.MaxValue;
                                    row["EXPIRATIONDISPLAYVALUE"] = "N/A";
                                }
                                // When neither version equals the required one, any version above
                                // it is stepped down to the newest one already in effect (or -1).
                                // These adjusted values, not the ones used for expiry above, go to
                                // GetStatus.
                                if (maxTrainedCourseVersion != reqCourseVersion && exemptVersion != reqCourseVersion)
                                {
                                    if (maxTrainedCourseVersion > reqCourseVersion)
                                    {
                                        maxTrainedCourseVersion = this.getEffectiveTrainedVersion(personnelID,
                                            courseID, maxTrainedCourseVersion);
                                    }
                                    if (exemptVersion > reqCourseVersion)
                                    {
                                        exemptVersion = this.getEffectiveExemptVersion(personnelID,
                                            courseID, exemptVersion);
                                    }
                                }
                                break;
                            // One-time requirements never expire once done: MaxValue marks done
                            // and MinValue not done.
                            case TrainingStatus.RequirementType.OneTime:
                                if (maxTrainedCompletionDate != DateTime.MinValue || exemptDate != DateTime.MinValue)
                                {
                                    row["EXPIRATIONDATE"] = DateTime.MaxValue;
                                    row["EXPIRATIONDISPLAYVALUE"] = "N/A";
                                }
                                else
                                {
                                    row["EXPIRATIONDATE"] = DateTime.MinValue;
                                    row["EXPIRATIONDISPLAYVALUE"] = "N/A";
                                }
                                break;
                        }//end switch
                    }

                    //get status based on above fields
                    row["STATUS"] = TrainingStatus.GetStatus(
                        reqType, reqUnit, reqValue, reqCourseVersion,
                        maxTrainedCourseVersion, maxTrainedCompletionDate,
                        Convert.ToDateTime(row["EXPIRATIONDATE"]),
                        Convert.ToDateTime(row["INITIALDUEDATE"]),
                        this.exemptDate, this.exemptVersion);
                }

                // Only "Overdue" scores 0, so summing UPTODATECOUNTER counts rows that are not
                // overdue, exempt rows included.
                if (row["STATUS"].ToString() == "Overdue")
                {
                    row["UPTODATECOUNTER"] = 0;
                }
                else
                {
                    row["UPTODATECOUNTER"] = 1;
                }

                count++;

                if (this.StatusValueUpdated != null)
                    this.StatusValueUpdated(count, null);
            }
            // Marks all computed values as unchanged so the filled columns are not treated as
            // pending edits.
            this.AcceptChanges();
        }

        /// <summary>
        /// The other columns are untyped text; only the two date columns are typed DateTime so they
        /// hold MinValue/MaxValue and compare as dates.
        /// </summary>
        private void addNewColumnsForStatusTracking()
        {
            if (!this.customColumnsAdded)
            {
                this.DefaultView.Table.Columns.Add("STATUS");
                this.DefaultView.Table.Columns.Add("UPTODATECOUNTER");
                this.DefaultView.Table.Columns.Add("EXPIRATIONDATE", typeof(DateTime));
                this.DefaultView.Table.Columns.Add("EXPIRATIONDISPLAYVALUE");
                this.DefaultView.Table.Columns.Add("ENROLLEDDISPLAYVALUE");
                this.DefaultView.Table.Columns.Add("COURSEDOCVERSION");
                this.DefaultView.Table.Columns.Add("MAXCOMPLETEDVERSION");
                this.DefaultView.Table.Columns.Add("MAXCOMPLETIONDATE", typeof(DateTime));
                this.customColumnsAdded = true;
            }
        }

        /// <summary>
        /// Weeks become days times 7; months and years go through AddMonths/AddYears, which clamp
        /// to the month's last day (Jan 31 plus one month gives Feb 28 or 29). A MinValue date or
        /// unknown unit yields MinValue.
        /// </summary>
        private DateTime expirationDateBasedOnLastTrainedDate(DateTime LastCompleted,
            int RequirementUnit, int RequirementValue)
        {
            if (LastCompleted == DateTime.MinValue)
                return DateTime.MinValue;
            switch (RequirementUnit)
            {
                case TrainingStatus.RequirementUnit.Day: //day
                    return LastCompleted.AddDays(RequirementValue);
                case TrainingStatus.RequirementUnit.Week: //week
                    return LastCompleted.AddDays(RequirementValue*7);
                case TrainingStatus.RequirementUnit.Month: //month
                    return LastCompleted.AddMonths(RequirementValue);
                case TrainingStatus.RequirementUnit.Year: //year
                    return LastCompleted.AddYears(RequirementValue);
            }
            return DateTime.MinValue;
        }

        /// <summary>
        /// DBNull becomes -1; any other value must convert to Int32.
        /// </summary>
        private int getIntFromObject(object textInt)
        {
            if (textInt == DBNull.Value)
            {
                return -1;
            }
            return Convert.ToInt32(textInt);
        }

        /// <summary>
        /// Each course and person pair may appear only once in the view, because Hashtable.Add
        /// throws on a repeated key. Version and date are packed into one string that the two
        /// getters split again.
        /// </summary>
        private void loadMaxTrainingHashTable()
        {
            this.maxTrainingHashTable = new Hashtable();
            MaxTrainingView maxTrainingView = new MaxTrainingView();
            if (maxTrainingView.LoadAll())
            {
                do
                {
                    string maxTrainingTableKey = maxTrainingView.Course_ID.ToString()
                        + "|" + maxTrainingView.Personnel_ID;

                    // The date goes out through ToString and comes back through
                    // Convert.ToDateTime, both using the current culture.
                    string maxTrainingTableValue = maxTrainingView.MaxTrainedCourseVersion.ToString()
                        + "|" + maxTrainingView.MaxTrainedCompletionDate.ToString();

                    this.maxTrainingHashTable.Add(maxTrainingTableKey, maxTrainingTableValue);
                } while (maxTrainingView.MoveNext());
            }
        }

        /// <summary>
        /// Returns the text before the first '|', or -1 when the pair has no entry; e.g. "3|" plus
        /// a date gives 3.
        /// </summary>
        private Int32 getMaxTrainingVersion(int CourseID, int PersonnelID)
        {
            string MaxTrainingKey = CourseID.ToString() + "|" + PersonnelID.ToString();
            string MaxTrainingValue = "-1";
            if (this.maxTrainingHashTable.Contains(MaxTrainingKey))
            {
                MaxTrainingValue = this.maxTrainingHashTable[MaxTrainingKey].ToString();
                MaxTrainingValue = MaxTrainingValue.Substring(0, MaxTrainingValue.IndexOf("|"));
            }
            return Convert.ToInt32(MaxTrainingValue);
        }

        /// <summary>
        /// Parses the text after the first '|' back into a DateTime; a pair with no entry gives
        /// MinValue.
        /// </summary>
        private DateTime getMaxTrainingCompletionDate(int CourseID, int PersonnelID)
        {
            string MaxTrainingKey = CourseID.ToString() + "|" + PersonnelID.ToString();
            string MaxTrainingValue = string.Empty;
            DateTime MaxTrainingCompletionDate = DateTime.MinValue;
            if (this.maxTrainingHashTable.Contains(MaxTrainingKey))
            {
                MaxTrainingValue = this.maxTrainingHashTable[MaxTrainingKey].ToString();
                MaxTrainingValue = MaxTrainingValue.Substring(MaxTrainingValue.IndexOf("|") + 1);
                MaxTrainingCompletionDate = Convert.ToDateTime(MaxTrainingValue);
            }
            return MaxTrainingCompletionDate;
        }

        /// <summary>
        /// Fills three course-version lookups in one pass. A repeated key makes the first Add
        /// throw, so none of the three tables changes for that row and the earlier row's values
        /// stay. The course ID is remembered, and after the loop only the last such course is
        /// reported.
        /// </summary>
        private void loadVersionHistoryHashTable()
        {
            string tempKey;
            int duplicateVersions = -1;
            this.versionExpirationHashTable = new Hashtable();
            this.courseDocumentVersionHashTable = new Hashtable();
            this.courseVersionEffectiveDateHashTable = new Hashtable();
            CourseDocumentVersions courseDocumentVersions = new CourseDocumentVersions();
            courseDocumentVersions.LoadAll();
            if (courseDocumentVersions.RowCount > 0)
            {
                do
                {
                    try
                    {
                        tempKey = courseDocumentVersions.COURSE_ID.ToString()
                            + "-" + courseDocumentVersions.COURSEVERSION.ToString();

                        courseVersionEffectiveDateHashTable.Add
                            (tempKey, courseDocumentVersions.EFFECTIVEDATE);

                        courseDocumentVersionHashTable.Add
                            (tempKey, courseDocumentVersions.COURSEDOCVERSION);

                        // A null expiration is stored as MinValue, which the version case reads as
                        // no expiration.
                        if (!courseDocumentVersions.IsColumnNull("EXPIRATIONDATE"))
                        {
                            versionExpirationHashTable.Add
                                (tempKey, courseDocumentVersions.EXPIRATIONDATE);
                        }
                        else
                        {
                            versionExpirationHashTable.Add
                                (courseDocumentVersions.COURSE_ID.ToString()
                                + "-" + courseDocumentVersions.COURSEVERSION.ToString(), DateTime.MinValue);
                        }
                    }
                    catch (System.ArgumentException)
                    {
                        duplicateVersions = courseDocumentVersions.COURSE_ID;
                    }
                } while (courseDocumentVersions.MoveNext());
            }
            if (duplicateVersions != -1)
            {
                notifyDuplicateVersion(duplicateVersions);
            }
        }

        private void loadCourseExemptions()
        {
            this.courseExemptions = new ExemptTraining();
            this.courseExemptions.LoadAll();
        }

        private bool courseExemptionExists(int PersonnelID, int CourseID)
        {
            return false;
        }

        /// <summary>
        /// Finds the latest enrollment start for each course and person. Sorting by course then
        /// person makes each pair's rows adjacent, so a change of pair closes the previous group.
        /// E.g. rows (5,7,earlier), (5,7,later), (5,8,x) give "5|7" the later time and "5|8" x.
        /// </summary>
        private void loadEnrolledTraining()
        {
            int CourseID = -1;
            int PersonnelID = -1;
            DateTime EnrolledDateTime = DateTime.MinValue;
            this.enrolledTrainingHashTable = new Hashtable();
            TranscriptView enrolled = new TranscriptView();
            // Only enrolled transcript rows are fetched, with just the four columns used below.
            enrolled.Where.STATUSVALUE.Value = (int)TranscriptStatusProperties.Status.Enrolled;
            enrolled.Where.STATUSVALUE.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
            enrolled.Query.AddResultColumn("STATUSVALUE");
            enrolled.Query.AddResultColumn("COURSEID");
            enrolled.Query.AddResultColumn("PERSONNELID");
            enrolled.Query.AddResultColumn("STARTDATETIME");
            if (enrolled.Query.Load())
            {
                enrolled.Sort = "COURSEID, PERSONNELID";
                EnrolledDateTime = enrolled.STARTDATETIME;
                CourseID = enrolled.COURSEID;
                PersonnelID = enrolled.PERSONNELID;
                do
                {
                    // A new pair stores the finished group before starting the next one.
                    if (enrolled.COURSEID != CourseID || enrolled.PERSONNELID != PersonnelID)
                    {
                        this.enrolledTrainingHashTable.Add(CourseID.ToString() + "|" + PersonnelID.ToString(), EnrolledDateTime);
                        CourseID = enrolled.COURSEID;
                        PersonnelID = enrolled.PERSONNELID;
                        EnrolledDateTime = enrolled.STARTDATETIME;
                    }
                    else
                    {
                        if (enrolled.STARTDATETIME > EnrolledDateTime)
                        {
                            EnrolledDateTime = enrolled.STARTDATETIME;
                        }
                    }

                } while (enrolled.MoveNext());
                //add last set of enrolled data
                this.enrolledTrainingHashTable.Add(CourseID.ToString() + "|" + PersonnelID.ToString(), EnrolledDateTime);
            }
        }

        /// <summary>
        /// With no completion (MinValue) any enrollment is shown; otherwise only one starting after
        /// the completion.
        /// </summary>
        private string enrolledDate(int PersonnelID, int CourseID, DateTime LastTrainedDate)
        {
            DateTime EnrolledDateTime = DateTime.MinValue;
            string EnrolledTrainingKey = CourseID.ToString() + "|" + PersonnelID.ToString();
            if (this.enrolledTrainingHashTable.Contains(EnrolledTrainingKey))
            {
                DateTime tempEnrolledDateTime = (DateTime)this.enrolledTrainingHashTable[EnrolledTrainingKey];
                if (tempEnrolledDateTime > LastTrainedDate)
                {
                    EnrolledDateTime = tempEnrolledDateTime;
                }
            }
            if (EnrolledDateTime == DateTime.MinValue)
                return "N/A";
            return EnrolledDateTime.ToShortDateString();
        }

        /// <summary>
        /// Shows an informational message naming the course; if the course ID does not load,
        /// nothing is shown.
        /// </summary>
        private void notifyDuplicateVersion(int courseID)
        {
            string messageText = string.Empty;
            Courses course = new Courses();
            course.LoadByPrimaryKey(courseID);
            if (course.RowCount > 0)
            {
                messageText = "Training Manager has detected duplicate course versions for the course listed below:"
                    + Environment.NewLine + Environment.NewLine;
                messageText += "Course Name: " + course.CourseTitle + Environment.NewLine;
                messageText += "Course Number: " + course.CourseNumber + Environment.NewLine + Environment.NewLine;
                messageText += "Update the course versions to eliminate the duplicate values.";
                MessageBoxInformation.Show(messageText, "Duplicate course versions detected");
            }
        }

        /// <summary>
        /// Keeps the latest exemption date and the highest exempt version separately, so they may
        /// come from different exemption rows.
        /// </summary>
        private void setExemptFieldValues(int CourseID, int PersonnelID)
        {
            // Reset first so values from the previous row never carry over.
            exemptDate = DateTime.MinValue;
            exemptVersion = -1;
            if (exemptTraining == null)
            {
                this.exemptTraining = new ExemptTraining();
                this.exemptTraining.LoadAll();
            }
            this.exemptTraining.Filter = "COURSEID = " + CourseID
                + "AND PERSONNELID = " + PersonnelID;
            if (this.exemptTraining.RowCount > 0)
            {
                do
                {
                    if (this.exemptTraining.COMPLETIONDATE > exemptDate)
                    {
                        exemptDate = this.exemptTraining.COMPLETIONDATE;
                    }
                    if (this.exemptTraining.COURSEVERSION > exemptVersion)
                    {
                        exemptVersion = this.exemptTraining.COURSEVERSION;
                    }
                } while (this.exemptTraining.MoveNext());
            }
        }

        /// <summary>
        /// Walks this person's completed versions at or below the trained one, newest first, and
        /// returns the first whose effective date is today or earlier. E.g. trained versions 4 and
        /// 3, where 4 takes effect next month, give 3. A version with no effective date entry reads
        /// as MinValue and so counts as in effect; no match gives -1.
        /// </summary>
        private int getEffectiveTrainedVersion(int PersonnelID, int CourseID, int TrainedVersion)
        {
            if (completedTraining == null)
            {
                this.completedTraining = new CompletedTraining();
                this.completedTraining.LoadAll();
            }
            this.completedTraining.Filter = "COURSEID = " + CourseID
                + "AND PERSONNELID = " + PersonnelID
                + "AND COURSEVERSION <= " + TrainedVersion;
            if (this.completedTraining.RowCount > 0)
            {
                this.completedTraining.Sort = "COURSEVERSION DESC";
                do
                {
                    DateTime effectiveDateTime = Convert.ToDateTime
                      (courseVersionEffectiveDateHashTable[CourseID.ToString() + "-"
                      + this.completedTraining.COURSEVERSION]);
                    if (effectiveDateTime <= DateTime.Today)
                    {
                        return this.completedTraining.COURSEVERSION;
                    }
                } while (this.completedTraining.MoveNext());
            }
            return -1;
        }

        /// <summary>
        /// Same search over exemptions. It reuses exemptTraining, so its Filter and Sort are
        /// replaced; setExemptFieldValues sets a fresh filter for the next row.
        /// </summary>
        private int getEffectiveExemptVersion(int PersonnelID, int CourseID, int ExemptVersion)
        {
            if (this.exemptTraining == null)
            {
                this.exemptTraining = new ExemptTraining();
                this.exemptTraining.LoadAll();
            }
            this.exemptTraining.Filter = "COURSEID = " + CourseID
                + "AND PERSONNELID = " + PersonnelID
                + "AND COURSEVERSION <= " + ExemptVersion;
            if (this.exemptTraining.RowCount > 0)
            {
                this.exemptTraining.Sort = "COURSEVERSION DESC";
                do
                {
                    if (Convert.ToDateTime
                      (courseVersionEffectiveDateHashTable[CourseID.ToString() + "-"
                      + this.exemptTraining.COURSEVERSION]) <= DateTime.Today)
                    {
                        return this.exemptTraining.COURSEVERSION;
                    }
                } while (this.exemptTraining.MoveNext());
            }
            return -1;
        }

        /// <summary>
        /// Writes each row's category name, or "[None]" when the ID is unknown. The hashtable is
        /// keyed by boxed int, so lookups must also use int keys.
        /// </summary>
        public void AddCourseCategoryColumn()
        {
            if (this.RowCount == 0)
            {
                return;
            }
            if (!this.DefaultView.Table.Columns.Contains("CourseCategory"))
            {
                this.DefaultView.Table.Columns.Add("CourseCategory");
            }

            CourseCategory category = new CourseCategory();
            courseCategoryHashTable = new Hashtable();
            if (category.LoadAll())
            {
                do
                {
                    this.courseCategoryHashTable.Add(category.CourseCategoryID, category.CourseCategoryName);
                }
                while (category.MoveNext());
            }

            this.Rewind();
            do
            {
                this.DataRow["CourseCategory"] = "[None]";
                int categoryID = this.COURSECATEGORY_ID;
                if (this.courseCategoryHashTable.Contains(categoryID))
                {
                    this.DataRow["CourseCategory"] = courseCategoryHashTable[categoryID].ToString();
                }
            }
            while (this.MoveNext());
        }

        /// <summary>
        /// Uses a DataTable expression column, so the text is computed from each row's CourseTitle
        /// and CourseNumber rather than stored, e.g. "Safety (S-1)"; a CourseID of -1 shows "*All
        /// Courses*".
        /// </summary>
        public void AddCourseNameAndNumberColumn()
        {
            if (this.RowCount == 0)
            {
                return;
            }
            if (!this.DefaultView.Table.Columns.Contains("CourseNameAndNumber"))
            {
                this.DefaultView.Table.Columns.Add("CourseNameAndNumber");
            }

            string CourseNumberAndName = string.Format("{0}+' ('+{1}+')'", "CourseTitle", "CourseNumber");
            this.DefaultView.Table.Columns["CourseNameAndNumber"].Expression =
                "iif(CourseID <> -1, " + CourseNumberAndName + ", '*All Courses*')";
        }

        /// <summary>
        /// Resolves course to default trainer ID, then trainer ID to display name; a course with no
        /// trainer, or a trainer missing from the personnel list, shows "[None]".
        /// </summary>
        public void AddDefaultTrainerColumn()
        {
            if (this.RowCount == 0)
            {
                return;
            }
            if (!this.DefaultView.Table.Columns.Contains("DefaultTrainer"))
            {
                this.DefaultView.Table.Columns.Add("DefaultTrainer");
            }

            PersonnelDataView personnel = new PersonnelDataView();
            personnel.Query.AddResultColumn("PERSONNELID");
            personnel.Query.AddResultColumn("DISPLAYNAMEANDNUMBER");
            if (personnel.Query.Load())
            {
                personnelHashTable = new Hashtable();
                do
                {
                    this.personnelHashTable.Add(personnel.PERSONNELID, personnel.DISPLAYNAMEANDNUMBER);
                }
                while (personnel.MoveNext());
            }

            Courses tempCourses = new Courses();
            tempCourses.Query.AddResultColumn("CourseID");
            tempCourses.Query.AddResultColumn("DefaultTrainer_ID");
            tempCourses.Query.Load();

            if (tempCourses.RowCount > 0)
            {
                coursesHashTable = new Hashtable();
                do
                {
                    // Courses with a null trainer are left out, which sends their rows to
                    // "[None]".
                    if (!tempCourses.IsColumnNull("DefaultTrainer_ID"))
                    {
                        this.coursesHashTable.Add(tempCourses.CourseID, tempCourses.DefaultTrainer_ID);
                    }
                }
                while (tempCourses.MoveNext());
            }
            this.Rewind();
            do
            {
                this.DataRow["DefaultTrainer"] = "[None]";
                int courseID = this.COURSEID;
                if (this.coursesHashTable.Contains(courseID))
                {
                    int tempDefaultTrainerID = (int)this.coursesHashTable[courseID];
                    if (this.personnelHashTable.Contains(tempDefaultTrainerID))
                        this.DataRow["DefaultTrainer"] = this.personnelHashTable[tempDefaultTrainerID].ToString();
                }
            }
            while (this.MoveNext());
        }

        /// <summary>
        /// updates the PERSONNELSUPERVISOR column with [None] if empty
        /// </summary>
        public void UpdateEmptySupervisorNames()
        {
            // Null and empty names are both replaced; an empty set returns before the do-while
            // reads a row.
            if (base.RowCount == 0)
            {
                return;
            }

            this.Rewind();
            do
            {
                if (string.IsNullOrEmpty(this.PERSONNELSUPERVISOR))
                {
                    this.PERSONNELSUPERVISOR = "[None]";
                }
            }
            while (this.MoveNext());
        }
    }
}
