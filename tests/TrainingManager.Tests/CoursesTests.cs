/*
 * Checks courses, their version history, pick lists and required-course views against the
 * database, logging in as admin before each test. Rows are added through TestDatabase helpers or
 * the entities directly, then read back. The versions helper reloads a course's versions sorted by
 * number, so tests read them lowest first and step up with MoveNext.
 */
using System;
using System.Collections;
using TelreRo.TrainingManager.BLL;
using TelreRo.TrainingManager.BLL.SelectionFields;
using Xunit;

namespace TrainingManager.Tests
{
	public class CoursesTests
	{
		public CoursesTests()
		{
			TestDatabase.LogInAdmin();
		}

		/// <summary>
		/// Loads all version rows of the course sorted by CourseVersion, so the current row starts
		/// at the lowest version and MoveNext steps upward.
		/// </summary>
		private static CourseVersionHistory versions(int courseID)
		{
			CourseVersionHistory history = new CourseVersionHistory();
			history.Where.Course_ID.Value = courseID;
			history.Query.Load();
			history.Sort = "CourseVersion";
			return history;
		}

		[Fact]
		public void CourseVersionsAreAddedWithDefaultsAndExpireBeforeTheNextRetraining()
		{
			AuditTrailTests.ReplaceInOneSave(new Courses(), "CourseTitle", TestDatabase.Unique("Boilers"));
			int course = TestDatabase.Add(new Courses(), "CourseTitle", TestDatabase.Unique("Welding"));
			CourseVersionHistory version = new CourseVersionHistory();
			version.AddNew();
			version.SetDefaultValues(course);
			// With no versions yet, the defaults start the course at version 1.
			Assert.Equal(1, version.CourseVersion);
			version.Course_ID = course;
			version.DocumentTitle = "Welding manual";
			version.DocumentVersion = "A";
			version.EffectiveDate = DateTime.Today.AddDays(-100);
			version.Save();
			Assert.Equal(1, AuditTrailTests.EntriesOf(version.TransactionID, "admin"));
			Assert.True(version.DateCreated > DateTime.UtcNow.AddMinutes(-5));

			foreach (int days in new[] { -50, -10 })
			{
				version = new CourseVersionHistory();
				version.AddNew();
				version.SetDefaultValues(course);
				version.Course_ID = course;
				version.EffectiveDate = DateTime.Today.AddDays(days);
				version.RetrainingRequired = days == -10;
				version.Save();
			}
			// The third version still has the document title entered for the first, so the
			// defaults are expected to carry it forward.
			Assert.Equal(3, version.CourseVersion);
			Assert.Equal("Welding manual", version.DocumentTitle);

			// The versions sit at day -100, -50 and -10, and only the -10 one needs retraining. So
			// versions 1 and 2 both expire the day before it, Today-11, while version 3 has no
			// expiration.
			CourseVersionHistory history = versions(course);
			Assert.Equal(DateTime.Today.AddDays(-11), history.ExpirationDate);
			history.MoveNext();
			Assert.Equal(DateTime.Today.AddDays(-11), history.ExpirationDate);
			history.MoveNext();
			Assert.True(history.IsColumnNull("ExpirationDate"));

			// The current row is still version 3; renumbered to 7, it stays last in the sorted
			// reload.
			history.CourseVersion = 7;
			history.Save();
			history = versions(course);
			history.MoveNext();
			history.MoveNext();
			Assert.Equal(7, history.CourseVersion);
			history.MarkAsDeleted();
			history.Save();
			history = versions(course);
			Assert.Equal(2, history.RowCount);
			history.MoveNext();
			// With the retraining version deleted, version 2 is now last and is expected to have
			// no expiration date.
			Assert.True(history.IsColumnNull("ExpirationDate"));
		}

		[Fact]
		public void DuplicateVersionsAreRefused()
		{
			int course = TestDatabase.AddCourse(TestDatabase.Unique("Cranes"));
			CourseVersionHistory version = new CourseVersionHistory();
			version.AddNew();
			version.Course_ID = course;
			version.CourseVersion = 1;
			// AddCourse is expected to have created version 1 already, so a new row with that
			// number is refused.
			Assert.Throws<DuplicateVersionException>(() => version.Save());
			version.CourseVersion = 2;
			version.Save();
			// The saved row, set back to 1, shows that the check also holds on update.
			version.CourseVersion = 1;
			Assert.Throws<DuplicateVersionException>(() => version.Save());
		}

		[Fact]
		public void DeletingRelatedRecordsRemovesTheVersionsClassSessions()
		{
			int course = TestDatabase.AddCourse(TestDatabase.Unique("Ladders"));
			int person = TestDatabase.AddPerson(TestDatabase.Unique("Climber"));
			int session = TestDatabase.AddTraining(course, 1, person, 2, DateTime.Today);
			TestDatabase.AddVersion(course, 2, DateTime.Today, true);
			int kept = TestDatabase.AddTraining(course, 2, person, 2, DateTime.Today);
			Hashtable deleted = null;
			EventHandler onDeleted = (sender, e) => deleted = (Hashtable)sender;
			CourseVersionHistory.CourseVersionsDeleted += onDeleted;
			try
			{
				CourseVersionHistory history = versions(course);
				// The current row is version 1, the lowest. So only the session added for version
				// 1 is expected to be removed and reported, and the version 2 session stays.
				history.DeleteRelatedRecords();
			}
			finally
			{
				CourseVersionHistory.CourseVersionsDeleted -= onDeleted;
			}
			// The event's sender is a Hashtable keyed by the removed class session IDs.
			Assert.Equal(new object[] { session }, new ArrayList(deleted.Keys).ToArray());
			ClassSessions sessions = new ClassSessions();
			sessions.Where.Course_ID.Value = course;
			sessions.Query.Load();
			Assert.Equal(1, sessions.RowCount);
			Assert.Equal(kept, sessions.ClassSessionID);
		}

		[Fact]
		public void CoursePickListsShowStatusesAndCategories()
		{
			string title = TestDatabase.Unique("Retired");
			TestDatabase.Add(new Courses(), "CourseTitle", title, "CourseNumber", "R1", "Status_ID", Courses.Status.Inactive);
			CourseSelectionValues courses = new CourseSelectionValues();
			courses.LoadActive();
			courses.Filter = "STATUS_ID <> 15";
			Assert.Equal(0, courses.RowCount);
			courses = new CourseSelectionValues();
			courses.LoadAll();
			courses.AddStatusAndSortColumns();
			courses.Filter = "COURSETITLE = '" + title + "'";
			// The added columns prefix the title with its status in brackets and append the course
			// number in parentheses. They also give this inactive course sort value 3.
			Assert.Equal("[Inactive] " + title, courses.DataRow["CourseTitleWithStatus"]);
			Assert.Equal("[Inactive] " + title + " (R1)", courses.DataRow["CourseTitleAndNumberWithStatus"]);
			Assert.Equal(3, Convert.ToInt32(courses.DataRow["SortColumn"]));

			CourseCategory category = new CourseCategory();
			category.AddNew();
			category.CourseCategoryName = TestDatabase.Unique("Safety");
			category.ParentCourseCategory_ID = -1;
			category.Save();
			string parent = category.CourseCategoryName;
			int parentID = category.CourseCategoryID;
			// The same entity gets a second row for the child, pointing at the category just
			// saved.
			category.AddNew();
			category.CourseCategoryName = "Electrical";
			category.ParentCourseCategory_ID = parentID;
			category.Save();
			CourseCategorySelectionValues categories = new CourseCategorySelectionValues();
			categories.Load();
			categories.Filter = "CHILDCATEGORYID = " + category.CourseCategoryID;
			// The child sits two levels below the root, which is shown as All Categories, and its
			// name is expected to be indented by ten spaces.
			Assert.Equal("All Categories >> " + parent + " >> Electrical", categories.DataRow["HIERARCHY"]);
			Assert.Equal(new string(' ', 10) + "Electrical", categories.DataRow["CATEGORYNAME"]);
		}

		[Fact]
		public void RequiredCoursesAreListedPerPersonAndJobRole()
		{
			int jobRole = TestDatabase.Add(new PickList(), "PickListType_ID", 3, "PickListValue", TestDatabase.Unique("Role"));
			int active = TestDatabase.AddCourse(TestDatabase.Unique("Active"));
			int inactive = TestDatabase.AddCourse(TestDatabase.Unique("Inactive"));
			SchemaVersion.RunSqlCommand("UPDATE \"Courses\" SET \"Status_ID\" = 16 WHERE \"CourseID\" = " + inactive);
			int person = TestDatabase.AddPerson(TestDatabase.Unique("Learner"));
			TestDatabase.AddJobRole(person, jobRole);
			StatusReportTests.Require(jobRole, active, 1, 0, 0, "Immediately", null);
			StatusReportTests.Require(jobRole, inactive, 1, 0, 0, "Immediately", null);

			RequiredCourses_All required = new RequiredCourses_All();
			required.LoadByPersonnelID(person, false);
			Assert.Equal(2, required.RowCount);
			required.LoadByPersonnelID(person, true);
			// With the flag set, one of the two rows drops out; the test expects it to be the
			// course moved to status 16.
			Assert.Equal(1, required.RowCount);
			Assert.Equal(SchemaVersion.RunSqlCommand("SELECT COUNT(*) FROM REQUIREDCOURSES_ALL"), RequiredCourses_All.TotalRecordCount);

			RequiredCoursesAllDistinct distinct = new RequiredCoursesAllDistinct();
			distinct.LoadAll();
			Assert.Equal(distinct.RowCount, RequiredCoursesAllDistinct.TotalRecordCount);
			DateTime created = distinct.DATECREATED;
			distinct.ConvertUTCToLocalTime();
			// Rewind returns to the first row, whose raw DATECREATED was read before the
			// conversion.
			distinct.Rewind();
			Assert.Equal(created.ToLocalTime(), distinct.DATECREATED);

			RequiredCoursesJobs jobs = new RequiredCoursesJobs();
			jobs.LoadAll();
			jobs.Filter = "JOBROLE_ID = " + jobRole;
			// Both requirements of the new job role are expected in the jobs view.
			Assert.Equal(2, jobs.RowCount);
			created = jobs.DATEUPDATED;
			jobs.ConvertUTCToLocalTime();
			jobs.Rewind();
			Assert.Equal(created.ToLocalTime(), jobs.DATEUPDATED);
		}
	}
}
