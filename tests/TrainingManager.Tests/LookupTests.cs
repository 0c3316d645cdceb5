/*
 * Smoke tests that lookup, settings, e-mail template and training views load rows. Each test first
 * seeds the rows it needs, through raw SQL or TestDatabase helpers, so that LoadAll has something
 * to return. A final check confirms that CourseGridView shifts DATECREATED from UTC to local time.
 */
using TelreRo.TrainingManager.BLL;
using Xunit;

namespace TrainingManager.Tests
{
	public class LookupTests
	{
		public LookupTests()
		{
			TestDatabase.LogInAdmin();
		}

		[Fact]
		public void PickListViewsLoadTheirRows()
		{
			Assert.True(new ClassificationView().LoadAll());
			Assert.True(new LocationsView().LoadAll());
			Assert.True(new CourseStatusView().LoadAll());
			PickList pickList = new PickList();
			Assert.True(pickList.LoadAll());
			// The seeded database is expected to hold at least 14 pick-list rows.
			Assert.True(pickList.RowCount >= 14);
		}

		[Fact]
		public void SettingsTablesLoadTheirRows()
		{
			string name = TestDatabase.Unique("Grid");
			SchemaVersion.RunSqlCommand("INSERT INTO \"SystemGrids\" (\"GridName\") VALUES ('" + name + "')");
			SchemaVersion.RunSqlCommand("INSERT INTO \"UserGrids\" (\"Personnel_ID\", \"GridName\") VALUES (1, '" + name + "')");
			SchemaVersion.RunSqlCommand("INSERT INTO \"Fields\" (\"FieldName\", \"TableName\") VALUES ('" + name + "', 'Courses')");
			// MAX over the cross join takes the highest UserGridID and the highest FieldID. This
			// links the grid and field inserted just above only while they hold those highest IDs.
			SchemaVersion.RunSqlCommand("INSERT INTO \"UserGridColumns\" (\"UserGrid_ID\", \"Field_ID\") SELECT MAX(\"UserGridID\"), MAX(\"FieldID\") FROM \"UserGrids\", \"Fields\"");
			// Assumes that a Fields row with ID 1 already exists.
			SchemaVersion.RunSqlCommand("INSERT INTO \"UDFFieldValues\" (\"Field_ID\", \"FieldValue\") VALUES (1, '" + name + "')");
			Assert.True(new SystemGrids().LoadAll());
			Assert.True(new UserGrids().LoadAll());
			Assert.True(new Fields().LoadAll());
			Assert.True(new UserGridColumns().LoadAll());
			Assert.True(new UserGridColumnFieldsView().LoadAll());
			Assert.True(new UDFFieldValues().LoadAll());
		}

		[Fact]
		public void EmailTemplatesAreFoundByName()
		{
			string name = TestDatabase.Unique("Reminder");
			SchemaVersion.RunSqlCommand("INSERT INTO \"EmailTemplates\" (\"TemplateName\", \"Subject\") VALUES ('" + name + "', 'Class')");
			EmailTemplates templates = new EmailTemplates();
			templates.LoadByName(name);
			Assert.Equal(1, templates.RowCount);
			templates = new EmailTemplates();
			// An unknown name leaves RowCount at 0 instead of throwing.
			templates.LoadByName("No such template");
			Assert.Equal(0, templates.RowCount);
		}

		[Fact]
		public void TrainingViewsLoadTheirRows()
		{
			int person = TestDatabase.AddPerson(TestDatabase.Unique("Viewer"));
			int course = TestDatabase.AddCourse(TestDatabase.Unique("View"));
			// Two training rows for the same person and course version, with different status
			// values, give the aggregating views data to count.
			TestDatabase.AddTraining(course, 1, person, 1, System.DateTime.Today);
			TestDatabase.AddTraining(course, 1, person, 2, System.DateTime.Today);
			Assert.True(new ClassSessionStatusView().LoadAll());
			Assert.True(new CourseVersionsWithRequiredAggregates().LoadAll());
			Assert.True(new AllEnrolledStudentsCountView().LoadAll());
			Assert.True(new TranscriptTrainerView().LoadAll());
			Assert.True(new MaxTrainingView().LoadAll());
			CourseGridView grid = new CourseGridView();
			Assert.True(grid.LoadAll());
			// The value is read before conversion so it can be compared with its local-time form
			// afterwards.
			System.DateTime created = grid.DATECREATED;
			grid.ConvertUTCToLocalTime();
			// Rewind returns to the first row, so the comparison reads the same row whose value
			// was saved.
			grid.Rewind();
			Assert.Equal(created.ToLocalTime(), grid.DATECREATED);
		}
	}
}
