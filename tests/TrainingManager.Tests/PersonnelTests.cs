/*
 * Tests person-level types. For PersonnelDataView it covers the nullable supervisor and group
 * properties, the supervisor display name and the load methods. It also covers the selection
 * values for each PersonnelScope, and PersonnelJobFunctions with its audit entries, its job-role
 * column helper and its refusal to save for a deleted person. People are added through
 * TestDatabase.AddPerson with extra column and value pairs. The assertions expect each added
 * person's first name to be "Pat".
 */
using System;
using System.Data;
using TelreRo.TrainingManager.BLL;
using TelreRo.TrainingManager.BLL.SelectionFields;
using Xunit;

namespace TrainingManager.Tests
{
	public class PersonnelTests
	{
		public PersonnelTests()
		{
			TestDatabase.LogInAdmin();
		}

		[Fact]
		public void PersonnelDataViewShowsAPersonAndItsSupervisor()
		{
			string bossName = TestDatabase.Unique("Boss");
			int boss = TestDatabase.AddPerson(bossName, "IsSupervisor", 1);
			int person = TestDatabase.AddPerson(TestDatabase.Unique("Staff"), "SUPERVISOR_ID", boss);
			PersonnelDataView view = new PersonnelDataView(person);
			// IDs come back as strings. A person with no group shows "-1".
			Assert.Equal(boss.ToString(), view.NullableSupervisorID);
			Assert.Equal("-1", view.NullablePersonnelGroupID);
			Assert.Equal(bossName + ", Pat", view.SupervisorDisplayName);
			// Setting either property to null or to an empty string reads back as null, and the
			// supervisor name then falls back to "N/A".
			view.NullableSupervisorID = null;
			view.NullablePersonnelGroupID = "";
			Assert.Null(view.NullableSupervisorID);
			Assert.Null(view.NullablePersonnelGroupID);
			Assert.Equal("N/A", view.SupervisorDisplayName);
			// The setter also accepts an int and writes it through to SUPERVISOR_ID.
			view.NullableSupervisorID = boss;
			Assert.Equal(boss, view.SUPERVISOR_ID);

			DateTime created = view.DATECREATED;
			view.ConvertUTCToLocalTime();
			Assert.Equal(created.ToLocalTime(), view.DATECREATED);
			view.LoadPersonnelByID(boss);
			// LoadPersonnelByID replaces the table with two columns, one of them DISPLAYNAME.
			Assert.Equal(2, view.DefaultView.Table.Columns.Count);
			Assert.Equal(bossName + ", Pat", view.DISPLAYNAME);
		}

		[Fact]
		public void ActiveSupervisorsAndTrainersIncludeTheCurrentOne()
		{
			int active = TestDatabase.AddPerson(TestDatabase.Unique("Lead"), "IsSupervisor", 1, "IsTrainer", 1);
			int inactive = TestDatabase.AddPerson(TestDatabase.Unique("Gone"), "IsSupervisor", 1, "IsTrainer", 1, "Status_ID", 6);
			PersonnelDataView view = new PersonnelDataView();
			// Both loaders take a person ID to include even when that person is not active.
			// Passing the inactive person's ID makes both people appear.
			foreach (Func<int, bool> load in new Func<int, bool>[] { view.LoadActiveSupervisors, view.LoadActiveTrainers })
			{
				load(inactive);
				view.Filter = "PERSONNELID IN (" + active + ", " + inactive + ")";
				Assert.Equal(2, view.RowCount);
			}
			// Without an ID to include, only the active supervisor is listed.
			view.LoadActiveSupervisors();
			view.Filter = "PERSONNELID IN (" + active + ", " + inactive + ")";
			Assert.Equal(1, view.RowCount);
			view.LoadActiveTrainers();
			view.Filter = "PERSONNELID = " + inactive;
			Assert.Equal(0, view.RowCount);
		}

		[Fact]
		public void PersonnelSelectionValuesCoverEachScope()
		{
			string bossName = TestDatabase.Unique("Chief");
			int boss = TestDatabase.AddPerson(bossName, "IsSupervisor", 1);
			int trainer = TestDatabase.AddPerson(TestDatabase.Unique("Coach"), "IsTrainer", 1, "Status_ID", 6, "SUPERVISOR_ID", boss);
			PersonnelSelectionValues values = new PersonnelSelectionValues();
			// The expected counts are indexed by (int)scope. Enum.GetValues returns values in
			// ascending order, so PersonnelScope must have exactly the values 0 to 5.
			int[] counts = { 2, 1, 1, 1, 1, 0 };
			foreach (PersonnelScope scope in Enum.GetValues(typeof(PersonnelScope)))
			{
				values.Load(scope);
				values.Filter = "PersonnelID IN (" + boss + ", " + trainer + ")";
				Assert.Equal(counts[(int)scope], values.RowCount);
			}
			values.LoadActiveTrainers(trainer);
			values.Filter = "PersonnelID = " + trainer;
			// A person included despite being inactive gets "[Inactive] " before both name
			// columns.
			Assert.StartsWith("[Inactive] ", values.DataRow["PersonnelName"].ToString());
			Assert.StartsWith("[Inactive] ", values.DataRow["PERSONNELNAMEANDNUMBERWITHSTATUS"].ToString());
			Assert.Equal(bossName + ", Pat", values.DataRow["SUPERVISORNAME"]);
			// SortColumn is 3 for the included trainer here, and 2 for the boss in the supervisor
			// load below.
			Assert.Equal(3, Convert.ToInt32(values.DataRow["SortColumn"]));
			values.LoadActiveSupervisors(trainer);
			values.Filter = "PersonnelID = " + boss;
			Assert.Equal(2, Convert.ToInt32(values.DataRow["SortColumn"]));
			Assert.Equal("Pat " + bossName, values.DataRow["FIRSTANDLAST"]);
		}

		[Fact]
		public void JobFunctionsAreSavedWithTheirAuditTrail()
		{
			int person = TestDatabase.AddPerson(TestDatabase.Unique("Worker"));
			PersonnelJobFunctions jobs = new PersonnelJobFunctions();
			jobs.AddNew();
			jobs.Personnel_ID = person;
			jobs.JobRole_ID = 9;
			jobs.AddNew();
			jobs.Personnel_ID = person;
			jobs.JobRole_ID = 10;
			// Two new rows in one Save are expected to write two audit entries under the same
			// TransactionID.
			jobs.Save();
			Assert.Equal(2, AuditTrailTests.EntriesOf(jobs.TransactionID, "admin"));

			DataTable people = new DataTable();
			people.Columns.Add("PERSONNELID", typeof(int));
			people.Rows.Add(person);
			// AddJobRolesColumn adds a column listing each person's role IDs joined by ", ", which
			// gives "9, 10" here.
			PersonnelJobFunctions.AddJobRolesColumn(people.DefaultView, "PERSONNELID", "JOBROLEIDS");
			Assert.Equal("9, 10", people.Rows[0]["JOBROLEIDS"]);

			jobs.MarkAsDeleted();
			jobs.Save();
			// The column is removed first so the helper can add it again.
			people.Columns.Remove("JOBROLEIDS");
			PersonnelJobFunctions.AddJobRolesColumn(people.DefaultView, "PERSONNELID", "JOBROLEIDS");
			// MarkAsDeleted acted only on the current row, the last one added with role 10, so
			// role 9 remains.
			Assert.Equal("9", people.Rows[0]["JOBROLEIDS"]);
			AuditTrailTests.ReplaceInOneSave(new PersonnelJobFunctions(), "Personnel_ID", person, "JobRole_ID", 11);

			jobs.AddNew();
			jobs.Personnel_ID = person;
			jobs.JobRole_ID = 10;
			// The person is deleted by SQL between AddNew and Save. Save then throws
			// ApplicationException with the message "PersonnelDeletedBeforeSave".
			SchemaVersion.RunSqlCommand("DELETE FROM \"Personnel\" WHERE \"PersonnelID\" = " + person);
			ApplicationException ex = Assert.Throws<ApplicationException>(() => jobs.Save());
			Assert.Equal("PersonnelDeletedBeforeSave", ex.Message);
		}
	}
}
