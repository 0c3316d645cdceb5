/*
 * Tests the status report rows that RequiredCoursesAllWithRequiredVersion builds for one person:
 * status, expiration, due date and enrolment values for each kind of requirement, plus the extra
 * report columns. Each test instance creates a new PickList role of type 3 and a person hired 100
 * days ago who holds that role. report and Require attach a fresh course to the role through a raw
 * TrainingTemplateItems insert, may add training, and then load the course's row after
 * UpdateForStatusReport. Each test uses a new person and new courses, so the COURSEID filter sees
 * only that test's row.
 */
using System;
using System.Data;
using TelreRo.TrainingManager.BLL;
using TelreRo.TrainingManager.BLL.SelectionFields;
using Xunit;

namespace TrainingManager.Tests
{
	public class StatusReportTests
	{
		/// <summary>
		/// Set per instance, and xUnit creates an instance for every test, so tests share no role
		/// or person.
		/// </summary>
		private readonly int jobRole, person;

		public StatusReportTests()
		{
			TestDatabase.LogInAdmin();
			jobRole = TestDatabase.Add(new PickList(), "PickListType_ID", 3, "PickListValue", TestDatabase.Unique("Role"));
			// The hire date 100 days back is the base for the "By Hire Date" due dates below.
			person = TestDatabase.AddPerson(TestDatabase.Unique("Trainee"), "HireDate", DateTime.Today.AddDays(-100).ToString("yyyy-MM-dd"));
			TestDatabase.AddJobRole(person, jobRole);
		}

		/// <summary>
		/// Makes the course required of the job role.
		/// </summary>
		internal static void Require(int jobRole, int course, int type, int unit, int value, string initialType, DateTime? dueDate, int grace = 0)
		{
			// A null due date is written as SQL NULL; any other date is quoted as yyyy-MM-dd.
			SchemaVersion.RunSqlCommand("INSERT INTO \"TrainingTemplateItems\" (\"JobRole_ID\", \"Course_ID\", \"RecertificationRequirement_ID\","
				+ " \"RecertificationUnit_ID\", \"RecertificationValue\", \"InitialType\", \"InitialDueDate\", \"GracePeriodFromHireDate\") VALUES ("
				+ jobRole + ", " + course + ", " + type + ", " + unit + ", " + value + ", '" + initialType + "', "
				+ (dueDate.HasValue ? "'" + dueDate.Value.ToString("yyyy-MM-dd") + "'" : "NULL") + ", " + grace + ")");
		}

		/// <summary>
		/// Requires a new course, trains the person on it (status, days ago) when asked, and returns its report row.
		/// </summary>
		private DataRow report(int type, int unit, int value, string initialType, DateTime? dueDate, int trainingStatus, int daysAgo, int grace = 0)
		{
			int course = TestDatabase.AddCourse(TestDatabase.Unique("Course"));
			Require(jobRole, course, type, unit, value, initialType, dueDate, grace);
			// A training status of 0 adds no training row, which leaves the course untrained.
			if (trainingStatus != 0)
			{
				TestDatabase.AddTraining(course, 1, person, trainingStatus, DateTime.Today.AddDays(-daysAgo));
			}
			return load(course);
		}

		private DataRow load(int course)
		{
			RequiredCoursesAllWithRequiredVersion rows = new RequiredCoursesAllWithRequiredVersion(person);
			// The row is read only after UpdateForStatusReport has run on the loaded rows.
			rows.UpdateForStatusReport();
			rows.Filter = "COURSEID = " + course;
			return rows.DataRow;
		}

		[Fact]
		public void OneTimeCoursesAreCurrentOnceTrainedAndDueByTheirInitialType()
		{
			DataRow trained = report(1, 0, 0, "Immediately", null, 2, 10);
			Assert.Equal("Current", trained["STATUS"]);
			// Trained ten days ago on this requirement, the course never expires:
			// DateTime.MaxValue.
			Assert.Equal(DateTime.MaxValue, trained["EXPIRATIONDATE"]);
			Assert.Equal("1", trained["MAXCOMPLETEDVERSION"]);
			Assert.Equal("Rev 1", trained["COURSEDOCVERSION"]);
			Assert.Equal(DateTime.Today.AddDays(-10), trained["MAXCOMPLETIONDATE"]);
			Assert.Equal("1", trained["UPTODATECOUNTER"]);

			DataRow immediately = report(1, 0, 0, "Immediately", null, 0, 0);
			Assert.Equal("Overdue", immediately["STATUS"]);
			Assert.Equal("0", immediately["UPTODATECOUNTER"]);
			Assert.Equal("N/A", immediately["EXPIRATIONDISPLAYVALUE"]);
			Assert.Equal("Not Trained", report(1, 0, 0, "By Specific Date", DateTime.Today.AddDays(30), 0, 0)["STATUS"]);
			// A due date 30 days ago with a grace of 200 still counts as Not Trained, not Overdue.
			Assert.Equal("Not Trained", report(1, 0, 0, "By Specific Date", DateTime.Today.AddDays(-30), 0, 0, 200)["STATUS"]);
			// Hired 100 days ago with a grace of 10, the course was due 90 days ago and is
			// Overdue. A grace of 110 moves the due date 10 days ahead, which gives Not Trained.
			DataRow byHireDate = report(1, 0, 0, "By Hire Date", null, 0, 0, 10);
			Assert.Equal("Overdue", byHireDate["STATUS"]);
			Assert.Equal(DateTime.Today.AddDays(-90), byHireDate["INITIALDUEDATE"]);
			Assert.Equal("Not Trained", report(1, 0, 0, "By Hire Date", null, 0, 0, 110)["STATUS"]);
		}

		[Fact]
		public void IntervalsExpireByTheirUnit()
		{
			// Each case is {unit, value, days since training}. For example, Week 2 with training
			// 21 days ago expires 7 days ago and is Overdue.
			int[][] cases =
			{
				new[] { TrainingStatus.RequirementUnit.Day, 30, 10 }, new[] { TrainingStatus.RequirementUnit.Day, 30, 40 },
				new[] { TrainingStatus.RequirementUnit.Week, 2, 7 }, new[] { TrainingStatus.RequirementUnit.Week, 2, 21 },
				new[] { TrainingStatus.RequirementUnit.Month, 3, 60 }, new[] { TrainingStatus.RequirementUnit.Month, 1, 60 },
				new[] { TrainingStatus.RequirementUnit.Year, 1, 300 }, new[] { TrainingStatus.RequirementUnit.Year, 1, 400 },
			};
			foreach (int[] c in cases)
			{
				DataRow row = report(2, c[0], c[1], "Immediately", null, 2, c[2]);
				DateTime trained = DateTime.Today.AddDays(-c[2]);
				// Compares c[0] with 1, 2 and 3 as day, week and month, so Day, Week and Month
				// must have exactly those values. Any other unit is treated as years.
				DateTime expires = c[0] == 1 ? trained.AddDays(c[1]) : c[0] == 2 ? trained.AddDays(7 * c[1])
					: c[0] == 3 ? trained.AddMonths(c[1]) : trained.AddYears(c[1]);
				Assert.Equal(expires, row["EXPIRATIONDATE"]);
				Assert.Equal(expires < DateTime.Today ? "Overdue" : "Current", row["STATUS"]);
			}
		}

		[Fact]
		public void VersionRequirementsExpireWithTheNextRetrainingVersion()
		{
			int course = TestDatabase.AddCourse(TestDatabase.Unique("Versioned"));
			// Version 2 takes effect 10 days ago. Training on version 1 expires the day before
			// that, 11 days ago, so the course is Overdue.
			TestDatabase.AddVersion(course, 2, DateTime.Today.AddDays(-10), true);
			Require(jobRole, course, 3, 0, 0, "Immediately", null);
			TestDatabase.AddTraining(course, 1, person, 2, DateTime.Today.AddDays(-200));
			DataRow row = load(course);
			Assert.Equal("Overdue", row["STATUS"]);
			Assert.Equal(DateTime.Today.AddDays(-11), row["EXPIRATIONDATE"]);

			// Training on version 2 makes the course Current with no expiration and "Rev 2".
			TestDatabase.AddTraining(course, 2, person, 2, DateTime.Today.AddDays(-5));
			row = load(course);
			Assert.Equal("Current", row["STATUS"]);
			Assert.Equal(DateTime.MaxValue, row["EXPIRATIONDATE"]);
			Assert.Equal("Rev 2", row["COURSEDOCVERSION"]);

			int early = TestDatabase.AddCourse(TestDatabase.Unique("Early"));
			TestDatabase.AddVersion(early, 2, DateTime.Today.AddDays(-10), true);
			TestDatabase.AddVersion(early, 3, DateTime.Today.AddDays(30), true);
			Require(jobRole, early, 3, 0, 0, "Immediately", null);
			TestDatabase.AddTraining(early, 1, person, 2, DateTime.Today.AddDays(-200));
			// Training on version 3, which takes effect in 30 days, does not cover version 2,
			// which is already in effect.
			TestDatabase.AddTraining(early, 3, person, 2, DateTime.Today.AddDays(-1));
			Assert.Equal("Overdue", load(early)["STATUS"]);

			int minor = TestDatabase.AddCourse(TestDatabase.Unique("Minor"));
			// A version added with false does not expire the training on version 1.
			TestDatabase.AddVersion(minor, 2, DateTime.Today.AddDays(-10), false);
			Require(jobRole, minor, 3, 0, 0, "Immediately", null);
			TestDatabase.AddTraining(minor, 1, person, 2, DateTime.Today.AddDays(-200));
			Assert.Equal("Current", load(minor)["STATUS"]);
		}

		[Fact]
		public void ExemptionsCountAsTrainingAndLaterEnrolmentsAreShown()
		{
			// Training status 3 counts like completed training: it expires one year after its
			// date.
			DataRow exempt = report(2, TrainingStatus.RequirementUnit.Year, 1, "Immediately", null, 3, 20);
			Assert.Equal("Current", exempt["STATUS"]);
			Assert.Equal(DateTime.Today.AddDays(-20).AddYears(1), exempt["EXPIRATIONDATE"]);

			int course = TestDatabase.AddCourse(TestDatabase.Unique("Refresher"));
			Require(jobRole, course, 1, 0, 0, "Immediately", null);
			TestDatabase.AddTraining(course, 1, person, 2, DateTime.Today.AddDays(-30));
			// With no later enrolment the value is "N/A". A status 1 row dated three days ahead
			// shows that date.
			Assert.Equal("N/A", load(course)["ENROLLEDDISPLAYVALUE"]);
			TestDatabase.AddTraining(course, 1, person, 1, DateTime.Today.AddDays(3));
			Assert.Equal(DateTime.Today.AddDays(3).AddHours(9).ToShortDateString(), load(course)["ENROLLEDDISPLAYVALUE"]);
		}

		[Fact]
		public void ReportColumnsAreAdded()
		{
			int trainer = TestDatabase.AddPerson(TestDatabase.Unique("Teacher"));
			int course = TestDatabase.AddCourse(TestDatabase.Unique("Columns"));
			SchemaVersion.RunSqlCommand("UPDATE \"Courses\" SET \"DefaultTrainer_ID\" = " + trainer + " WHERE \"CourseID\" = " + course);
			Require(jobRole, course, 1, 0, 0, "Immediately", null);
			Require(jobRole, TestDatabase.AddCourse(TestDatabase.Unique("Second")), 1, 0, 0, "Immediately", null);
			int events = 0;
			RequiredCoursesAllWithRequiredVersion rows = new RequiredCoursesAllWithRequiredVersion(person);
			rows.StatusValueUpdated += (sender, e) => events++;
			rows.UpdateForStatusReport();
			// StatusValueUpdated is raised once per row.
			Assert.Equal(rows.RowCount, events);
			rows.AddCourseNameAndNumberColumn();
			rows.AddCourseCategoryColumn();
			rows.AddDefaultTrainerColumn();
			rows.UpdateEmptySupervisorNames();
			// After AddDefaultTrainerColumn no row is null, even the second course, which has no
			// trainer.
			Assert.Empty(rows.DefaultView.Table.Select("DefaultTrainer IS NULL"));
			rows.Filter = "COURSEID = " + course;
			// A course with no category shows "All Categories", the name of category -1.
			Assert.Equal("All Categories", rows.DataRow["CourseCategory"]);
			Assert.EndsWith(" (" + rows.DataRow["COURSENUMBER"] + ")", rows.DataRow["CourseNameAndNumber"].ToString());
			Assert.StartsWith("Teacher", rows.DataRow["DefaultTrainer"].ToString());
			// The person has no supervisor, so UpdateEmptySupervisorNames fills in "[None]".
			Assert.Equal("[None]", rows.PERSONNELSUPERVISOR);

			SchemaVersion.RunSqlCommand("DELETE FROM \"CourseCategory\"");
			try
			{
				CourseCategorySelectionValues categories = new CourseCategorySelectionValues();
				categories.Load();
				Assert.Equal(0, categories.RowCount);
				// With no categories left, the column falls back to "[None]".
				rows.AddCourseCategoryColumn();
				Assert.Equal("[None]", rows.DataRow["CourseCategory"]);
			}
			finally
			{
				// Only the -1 "All Categories" row is put back; other deleted categories stay
				// gone.
				SchemaVersion.RunSqlCommand("INSERT INTO \"CourseCategory\" (\"CourseCategoryID\", \"CourseCategoryName\") VALUES (-1, 'All Categories')");
			}
		}
	}
}
