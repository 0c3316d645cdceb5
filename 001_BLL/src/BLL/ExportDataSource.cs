/*
 * Fills the export data source with one whole table chosen by the selected record type. Each case
 * creates the matching business object and loads every row. It then adjusts the rows: UTC stamps
 * become local time, or, for required training, the status report pass runs. Finally it names the
 * table, turns its DateTime columns into text through Utilities and hands the table to DataSource.
 * A record type that matches no case leaves DataSource as it was.
 */
using System.Data;
using TelreRo.Common.DAL;
using TelreRo.Common;

namespace TelreRo.TrainingManager.BLL
{
    public class ExportDataSource : ExportDataSourceBase
    {
        /// <summary>
        /// The business objects created below use their own parameterless constructors and do not
        /// receive this connection string.
        /// </summary>
        public ExportDataSource(string ConnectionString) : base(ConnectionString) 
        { }

        public override void GetData()
        {
            // Matching is exact and case-sensitive on display text, so each label must equal
            // SelectedRecordType character for character, e.g. "Class Sessions" with its space.
            switch (this.SelectedRecordType)
            {
                case "Courses":
                    CourseCatalogWithNotes tempCoursesBLL = new CourseCatalogWithNotes();
                    tempCoursesBLL.LoadAll();
                    tempCoursesBLL.ConvertUTCToLocalTime();
                    // The blob-to-string conversion runs while the NOTES column still exists; the
                    // raw column is removed only afterwards, from the exported table.
                    tempCoursesBLL.ConvertNotesFromBlobsToStrings();
                    tempCoursesBLL.DefaultView.Table.TableName = "Courses";
                    tempCoursesBLL.DefaultView.Table.Columns.Remove("NOTES");
                    // The table goes by ref into the date-to-text conversion, so DataSource
                    // receives whatever table reference that call leaves in the variable.
                    DataTable tempCoursesTable = tempCoursesBLL.DefaultView.Table;
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref tempCoursesTable);
                    this.DataSource = tempCoursesTable;
                    break;
                case "Personnel":
                    PersonnelDataViewWithSupv personnelBLL = new PersonnelDataViewWithSupv();
                    personnelBLL.LoadAll();
                    personnelBLL.ConvertUTCToLocalTime();
                    personnelBLL.DefaultView.Table.TableName = "Personnel";
                    DataTable tempPersonnelTable = personnelBLL.DefaultView.Table;
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref tempPersonnelTable);
                    this.DataSource = tempPersonnelTable;
                    break;
                case "Class Sessions":
                    ClassSessionsDataView classSessionsBLL = new ClassSessionsDataView();
                    classSessionsBLL.LoadAll();
                    classSessionsBLL.ConvertUTCToLocalTime();
                    // Table names carry no spaces, unlike the record type labels that select them.
                    classSessionsBLL.DefaultView.Table.TableName = "ClassSessions";
                    DataTable tempClassSessionsTable = classSessionsBLL.DefaultView.Table;
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref tempClassSessionsTable);
                    this.DataSource = tempClassSessionsTable;
                    break;
                case "Transcripts":
                    TranscriptView transcriptsBLL = new TranscriptView();
                    transcriptsBLL.LoadAll();
                    transcriptsBLL.ConvertUTCToLocalTime();
                    transcriptsBLL.DefaultView.Table.TableName = "Transcripts";
                    DataTable tempTranscriptsTable = transcriptsBLL.DefaultView.Table;
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref tempTranscriptsTable);
                    this.DataSource = tempTranscriptsTable;
                    break;
                case "Assignments":
                    RequiredCoursesAllDistinct assignmentBLL = new RequiredCoursesAllDistinct();                    
                    assignmentBLL.LoadAll();
                    assignmentBLL.ConvertUTCToLocalTime();
                    assignmentBLL.DefaultView.Table.TableName = "Assignments";
                    DataTable tempAssignmentTable = assignmentBLL.DefaultView.Table;
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref tempAssignmentTable);
                    this.DataSource = tempAssignmentTable;
                    break;                    
                case "Required Training":
                    RequiredCoursesAllWithRequiredVersion requiredTrainingBLL = new RequiredCoursesAllWithRequiredVersion();
                    requiredTrainingBLL.LoadAll();
                    // Required training runs the full status pass instead of
                    // ConvertUTCToLocalTime, so its export carries STATUS, expiration and
                    // enrollment columns.
                    requiredTrainingBLL.UpdateForStatusReport();
                    requiredTrainingBLL.DefaultView.Table.TableName = "RequiredTraining";
                    DataTable tempRequiredTrainingTable = requiredTrainingBLL.DefaultView.Table;
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref tempRequiredTrainingTable);
                    this.DataSource = tempRequiredTrainingTable;
                    break;
                case "Audit Trail":
                    AuditTrailLog AuditTrailBLL = new AuditTrailLog();
                    AuditTrailBLL.LoadAll();
                    AuditTrailBLL.ConvertUTCToLocalTime();
                    AuditTrailBLL.DefaultView.Table.TableName = "AuditTrail";
                    DataTable tempAuditTable = AuditTrailBLL.DefaultView.Table;
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref tempAuditTable);
                    this.DataSource = tempAuditTable;
                    break;
            }
        }
    }
}
