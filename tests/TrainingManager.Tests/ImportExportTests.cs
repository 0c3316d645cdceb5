/*
 * Tests three import and export paths against the shared test database, each run after an admin
 * login. The first saves import field mappings. The second imports courses from a CSV file through
 * CourseImporter, whose static SourceColumns, DestinationColumns, CsvFile and ImportErrorLog must
 * all be set before CheckSourceFile and BeginImporting. The import runs twice over the same
 * temporary file, and the second run is expected to update existing courses rather than add new
 * ones. The third exports each record type through ExportDataSource. A unique tag in every title
 * and category keeps rows from other runs out of the filtered counts.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using TelreRo.Common.Csv;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.BLL;
using Xunit;

namespace TrainingManager.Tests
{
	public class ImportExportTests
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so the admin login runs before each test in
		/// the class.
		/// </summary>
		public ImportExportTests()
		{
			TestDatabase.LogInAdmin();
		}

		/// <summary>
		/// Sets only name, column, type and maximum length. Lookup fields must set their source
		/// table and fields after this call.
		/// </summary>
		private static DestinationFieldInfo field(string name, string column, string type, int length)
		{
			DestinationFieldInfo fi = new DestinationFieldInfo();
			fi.FieldName = name;
			fi.ColumnName = column;
			fi.FieldType = type;
			fi.MaxFieldLength = length;
			return fi;
		}

		[Fact]
		public void FieldMappingsAreReplaced()
		{
			// Next excludes its upper bound, so the ID falls in 1000 to 99999 and keeps this
			// mapping apart from other templates.
			int template = new Random().Next(1000, 100000);
			ImportTemplateItems.SaveFieldMapping(new ArrayList { "A", "B" },
				new ArrayList { field("Course Number", "", "Text", 50), field("Course Title", "", "Text", 50) }, template);
			// The second save for the same template is expected to leave a single row, so a save
			// replaces the template's earlier items instead of appending to them.
			ImportTemplateItems.SaveFieldMapping(new ArrayList { "Title" }, new ArrayList { field("Course Title", "", "Text", 50) }, template);
			ImportTemplateItems items = new ImportTemplateItems();
			items.Where.ImportTemplate_ID.Value = template;
			items.Query.Load();
			Assert.Equal(1, items.RowCount);
			Assert.Equal("Title", items.ImportFieldName);
			Assert.Equal("Course Title", items.SystemFieldName);
			// One import name with no destination fields must fail. Assert.Throws matches
			// System.Exception exactly, not a subclass.
			Assert.Throws<Exception>(() => ImportTemplateItems.SaveFieldMapping(new ArrayList { "A" }, new ArrayList(), template));
		}

		[Fact]
		public void CoursesAreImportedFromCsvAndUpdatedOnASecondRun()
		{
			string tag = TestDatabase.Unique("");
			string trainer = TestDatabase.Unique("Trainer");
			int trainerID = TestDatabase.AddPerson(trainer);
			string csv = Path.GetTempFileName();
			// Row 1 quotes "trainer, Pat" so the embedded comma stays in one field. Row 2 has no
			// number and an unknown trainer. Row 3's title is 150 x's with no tag. Row 4 has an
			// unparsable date.
			File.WriteAllText(csv, "Number,Title,Trainer,Version,Effective,Document,Category\n"
				+ "N1" + tag + ",Lockout " + tag + ",\"" + trainer + ", Pat\",2,2026-01-15,LOTO Manual,Safety" + tag + "\n"
				+ ",Hand Tools " + tag + ",Nobody Known,1,2026-02-01,Tool Guide,Safety" + tag + "\n"
				+ "N3" + tag + "," + new string('x', 150) + ",,1,2026-02-01,,Heights" + tag + "\n"
				+ "N4" + tag + ",Ladders " + tag + ",,1,not a date,Ladder Doc,Heights" + tag + "\n");
			string[] names = { "Course Number", "Course Title", "Default Trainer", "Course Version", "Effective Date", "Document Title", "CourseCategoryName" };
			CourseImporter.SourceColumns = new ArrayList();
			CourseImporter.DestinationColumns = new ArrayList();
			// FieldNumber i ties CSV column i to DestinationColumns[i], so names must follow the
			// header order. Only Number and Title get target columns, and Title alone allows 255
			// characters.
			for (int i = 0; i < names.Length; i++)
			{
				SourceFieldInfo source = new SourceFieldInfo();
				source.FieldNumber = i;
				CourseImporter.SourceColumns.Add(source);
				CourseImporter.DestinationColumns.Add(field(names[i], i == 0 ? "CourseNumber" : i == 1 ? "CourseTitle" : "", "Text", i == 1 ? 255 : 50));
			}
			// Replaces index 6 with a Lookup that resolves category names in CourseCategory to
			// CourseCategoryID and stores the result in CourseCategory_ID.
			DestinationFieldInfo category = field("CourseCategoryName", "CourseCategory_ID", "Lookup", 50);
			category.SourceTable = "CourseCategory";
			category.SourceDisplayField = "CourseCategoryName";
			category.SourceValueField = "CourseCategoryID";
			CourseImporter.DestinationColumns[6] = category;
			CourseImporter.CsvFile = new CachedCsvReader(csv, true);
			CourseImporter.ImportErrorLog = csv + ".log";

			string events = string.Empty;
			CourseImporter importer = new CourseImporter(false);
			importer.ImportStarted += (s, e) => events += "S";
			importer.RecordImported += (s, e) => events += "I";
			importer.RecordSkipped += (s, e) => events += "R";
			importer.FieldSkipped += (s, e) => events += "F";
			importer.ImportCompleted += (s, e) => events += "C";
			// CourseSaved is static, so the handler is detached straight after the import to keep
			// later saves out of this test's string.
			EventHandler onSaved = (s, e) => events += "saved";
			Courses.CourseSaved += onSaved;
			Assert.True(importer.CheckSourceFile());
			importer.BeginImporting();
			Courses.CourseSaved -= onSaved;
			// The exact string fixes the count and order of events: one start, three imported
			// records, one skipped field, one skipped record, one completion, and then a single
			// CourseSaved.
			Assert.Equal("SIFIRICsaved", events);
			Assert.Contains("Nobody Known", File.ReadAllText(CourseImporter.ImportErrorLog));

			Courses courses = new Courses();
			courses.LoadAll();
			courses.Filter = "CourseTitle LIKE '%" + tag + "'";
			// Row 3's title carries no tag, so only Lockout, Hand Tools and Ladders match, which
			// gives 3.
			Assert.Equal(3, courses.RowCount);
			courses.Filter = "CourseTitle = 'Hand Tools " + tag + "'";
			// A course imported without a number takes its own CourseID as its number.
			Assert.Equal(courses.CourseID.ToString(), courses.CourseNumber);
			courses.Filter = "CourseTitle = 'Lockout " + tag + "'";
			Assert.Equal(trainerID, courses.DefaultTrainer_ID);
			// The tagged category is new to this run, so finding it here with a lowercase name
			// also shows that the import added it.
			Assert.Equal(SchemaVersion.CaseInsensitiveLookupValue("CourseCategory", "CourseCategoryName", "safety" + tag, "CourseCategoryID"),
				Convert.ToInt32(courses.DataRow["CourseCategory_ID"]));
			Assert.Equal("Yes", new PersonnelDataView(trainerID).DataRow["ISTRAINER"]);
			// Version, effective date and document go to CourseVersionHistory, not to Courses.
			Assert.True(SchemaVersion.SqlCommandReturnsResults("SELECT * FROM \"CourseVersionHistory\" WHERE \"Course_ID\" = "
				+ courses.CourseID + " AND \"CourseVersion\" = 2 AND \"EffectiveDate\" = '2026-01-15' AND \"DocumentTitle\" = 'LOTO Manual'"));

			File.WriteAllText(csv, "Number,Title,Trainer,Version,Effective,Document,Category\n"
				+ "N1" + tag + ",Lockout Tagout " + tag + ",,2,2026-03-01,LOTO Manual B,Safety" + tag + "\n"
				+ "N9" + tag + ",Hand Tools " + tag + ",,1,2026-03-01,Tool Guide,Safety" + tag + "\n");
			// The file has been rewritten, so a new reader is built before the second import.
			CourseImporter.CsvFile = new CachedCsvReader(csv, true);
			new CourseImporter(true).BeginImporting();
			courses.LoadAll();
			courses.Filter = "CourseNumber = 'N1" + tag + "'";
			// Still one row for N1 with the new title, so the existing course was updated rather
			// than duplicated.
			Assert.Equal(1, courses.RowCount);
			Assert.Equal("Lockout Tagout " + tag, courses.CourseTitle);
			// RunSqlCommand returns the first value, so this counts version-2 history rows that
			// carry the new document title.
			Assert.Equal(1, SchemaVersion.RunSqlCommand("SELECT COUNT(*) FROM \"CourseVersionHistory\" WHERE \"Course_ID\" = "
				+ courses.CourseID + " AND \"CourseVersion\" = 2 AND \"DocumentTitle\" = 'LOTO Manual B'"));
			courses.Filter = "CourseTitle = 'Hand Tools " + tag + "'";
			Assert.Equal(1, courses.RowCount);
			// The Hand Tools course, which first had its ID as its number, now carries N9 and is
			// still a single row.
			Assert.Equal("N9" + tag, courses.CourseNumber);
			File.Delete(csv);
			File.Delete(CourseImporter.ImportErrorLog);
		}

		[Fact]
		public void EachRecordTypeIsExportedWithDatesAsText()
		{
			int course = TestDatabase.AddCourse(TestDatabase.Unique("Exported"));
			SchemaVersion.RunSqlCommand("UPDATE \"Courses\" SET \"NOTES\" = 'Bring gloves' WHERE \"CourseID\" = " + course);
			// The two arrays pair by index: each record type name selects the table named at the
			// same position.
			string[] types = { "Courses", "Personnel", "Class Sessions", "Transcripts", "Assignments", "Required Training", "Audit Trail" };
			string[] tables = { "Courses", "Personnel", "ClassSessions", "Transcripts", "Assignments", "RequiredTraining", "AuditTrail" };
			for (int i = 0; i < types.Length; i++)
			{
				ExportDataSource export = new ExportDataSource(TelreRoDatabase.ConnectionString);
				export.SelectedRecordType = types[i];
				export.GetData();
				Assert.Equal(tables[i], export.DataSource.TableName);
				foreach (DataColumn column in export.DataSource.Columns)
				{
					// No exported column may be typed DateTime, so dates leave the export as text.
					Assert.NotEqual(typeof(DateTime), column.DataType);
				}
			}
			ExportDataSource courses = new ExportDataSource(TelreRoDatabase.ConnectionString);
			courses.SelectedRecordType = "Courses";
			courses.GetData();
			// NOTES is not exported under its own name; the value set above appears as
			// COURSENOTES.
			Assert.False(courses.DataSource.Columns.Contains("NOTES"));
			Assert.Equal("Bring gloves", courses.DataSource.Select("COURSEID = " + course)[0]["COURSENOTES"]);
		}
	}
}
