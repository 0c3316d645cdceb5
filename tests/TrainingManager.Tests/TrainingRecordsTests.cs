/*
 * Runs training-record scenarios against the test database, each starting logged in as the seeded
 * administrator, building its own uniquely named rows through TestDatabase and then checking the
 * views and entities. Rows from other tests share the database, so checks narrow by the IDs made
 * here.
 */
using System;
using TelreRo.TrainingManager.BLL;
using Xunit;

namespace TrainingManager.Tests
{
	public class TrainingRecordsTests
	{
		/// <summary>
		/// xUnit builds a new instance per test, so each test starts as the administrator even if
		/// an earlier one logged in someone else.
		/// </summary>
		public TrainingRecordsTests()
		{
			TestDatabase.LogInAdmin();
		}

		[Fact]
		public void TranscriptsShowStatusesAndFilterByJobRole()
		{
			int course = TestDatabase.AddCourse(TestDatabase.Unique("Safety"));
			int operatorID = TestDatabase.AddPerson(TestDatabase.Unique("Op"));
			int other = TestDatabase.AddPerson(TestDatabase.Unique("Other"));
			TestDatabase.AddJobRole(operatorID, 9);
			TestDatabase.AddJobRole(operatorID, 10);
			TestDatabase.AddTraining(course, 1, operatorID, 3, DateTime.Today);
			int session = TestDatabase.AddTraining(course, 1, other, 2, DateTime.Today);
			AuditTrailTests.ReplaceInOneSave(new Transcript(), "ClassSession_ID", session, "Personnel_ID", other, "Status_ID", 1);
			Transcript edited = new Transcript();
			TestDatabase.Add(edited, "ClassSession_ID", session, "Personnel_ID", other, "Status_ID", 1);
			// The timestamp from the first save must grow when the same row is saved again.
			DateTime updated = edited.DateUpdated;
			edited.DataRow["Status_ID"] = 2;
			edited.CompletionDate = DateTime.Today;
			edited.Save();
			Assert.True(edited.DateUpdated > updated);

			TranscriptView transcripts = new TranscriptView();
			transcripts.Where.STATUSVALUE.Value = 3;
			transcripts.Query.Load();
			Assert.False(transcripts.IsColumnNull("COMPLETIONDATE"));
			transcripts.UpdateCompletionDateBasedOnStatus();
			Assert.True(transcripts.IsColumnNull("COMPLETIONDATE"));

			transcripts = new TranscriptView();
			transcripts.LoadAll();
			DateTime created = transcripts.DATECREATED;
			transcripts.ConvertUTCToLocalTime();
			// Returns to the first row so DATECREATED is compared on the same row read before
			// conversion.
			transcripts.Rewind();
			Assert.Equal(created.ToLocalTime(), transcripts.DATECREATED);
			int all = transcripts.RowCount;
			// -1 is expected to leave every row in place.
			transcripts.FilterByJobRoleID(-1);
			Assert.Equal(all, transcripts.RowCount);
			transcripts.FilterByJobRoleID(10);
			// The operator holds roles 9 and 10 yet exactly one row is expected, so the role
			// filter must not repeat a record per role.
			transcripts.Filter = "(" + transcripts.Filter + ") AND COURSEID = " + course;
			Assert.Equal(1, transcripts.RowCount);
			Assert.Equal(operatorID, transcripts.PERSONNELID);

			EnrolledStudentsView students = new EnrolledStudentsView();
			students.LoadAll();
			students.Filter = "PERSONNELID = " + operatorID;
			students.UpdateCompletionDateBasedOnStatus();
			Assert.Equal("Exempt", students.STATUSDISPLAY);
			Assert.True(students.IsColumnNull("COMPLETIONDATE"));
		}

		[Fact]
		public void CertificateReportListsTheSessionsTrainedStudents()
		{
			int course = TestDatabase.AddCourse(TestDatabase.Unique("Forklift"));
			int zed = TestDatabase.AddPerson("Zed" + TestDatabase.Unique(""));
			int amy = TestDatabase.AddPerson("Amy" + TestDatabase.Unique(""));
			int bob = TestDatabase.AddPerson("Bob" + TestDatabase.Unique(""));
			// AddTraining sets the session to run from 9:00 to 17:00 three days ago; Zed's status
			// 2 gives CompletionDate of that day.
			int session = TestDatabase.AddTraining(course, 1, zed, 2, DateTime.Today.AddDays(-3));
			TestDatabase.Add(new Transcript(), "ClassSession_ID", session, "Personnel_ID", amy, "Status_ID", 1);
			// Status 99 is expected to keep Bob off the report, and his other session must not
			// leak in either.
			TestDatabase.Add(new Transcript(), "ClassSession_ID", session, "Personnel_ID", bob, "Status_ID", 99);
			TestDatabase.AddTraining(course, 1, bob, 2, DateTime.Today);

			ClassRosterView roster = new ClassRosterView();
			roster.PrepareForCertificateReport(session);
			Assert.Equal(2, roster.RowCount);
			Assert.Equal(amy, roster.PERSONNELID);
			// Amy has status 1, so her CompletionDate is null and the expected date is the
			// session's end, three days ago at 17:00.
			Assert.Equal(DateTime.Today.AddDays(-3).AddHours(17), roster.DataRow["CERTIFICATEDATE"]);
			roster.MoveNext();
			// Zed was added first but is expected second.
			Assert.Equal(zed, roster.PERSONNELID);
			Assert.Equal(DateTime.Today.AddDays(-3), roster.DataRow["CERTIFICATEDATE"]);
		}

		[Fact]
		public void FileAttachmentsAreSavedAndDeleted()
		{
			FileAttachments files = new FileAttachments();
			files.AddNew();
			Assert.Equal(0, files.TemporaryID);
			// Only the last path segment is expected to survive the save.
			files.FileName = "/home/user/docs/photo.png";
			files.FileData = new byte[] { 1, 2, 3 };
			files.IsPicture = true;
			files.AddNew();
			Assert.Equal(1, files.TemporaryID);
			files.FileName = "notes.txt";
			// A null array throws while an empty one is accepted below.
			Assert.Throws<NullFileDataException>(() => files.FileData = null);
			files.FileData = new byte[0];
			files.Save();
			files.Rewind();
			Assert.Equal("photo.png", files.FileName);
			Assert.True(files.IsPicture);
			Assert.Equal(2, AuditTrailTests.EntriesOf(files.TransactionID, "admin"));

			int id = Convert.ToInt32(files.DataRow["FileAttachmentID"]);
			Assert.Equal(new byte[] { 1, 2, 3 }, files.FileData);
			FileAttachments.DeleteFile(id);
			Assert.False(SchemaVersion.SqlCommandReturnsResults("SELECT * FROM \"FileAttachments\" WHERE \"FileAttachmentID\" = " + id));
			Assert.Equal(3, AuditTrailTests.EntriesOf(files.TransactionID, "admin"));

			files.MoveNext();
			int kept = Convert.ToInt32(files.DataRow["FileAttachmentID"]);
			// Passing 0 adds a person with no system role; both deleting and saving are then
			// expected to be refused.
			TestDatabase.LogInNewUser(0);
			Assert.Throws<TrainingRecordAccessDeniedException>(() => FileAttachments.DeleteFile(kept));
			Assert.True(SchemaVersion.SqlCommandReturnsResults("SELECT * FROM \"FileAttachments\" WHERE \"FileAttachmentID\" = " + kept));
			files.AddNew();
			files.FileData = new byte[] { 4 };
			Assert.Throws<TrainingRecordAccessDeniedException>(() => files.Save());
		}
	}
}
