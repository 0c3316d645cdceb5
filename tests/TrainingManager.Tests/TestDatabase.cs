using System;
using MyGeneration.dOOdads;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.BLL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TrainingManager.Tests
{
	/// <summary>
	/// Points the library at the database that test.sh creates, and makes the rows tests need.
	/// </summary>
	public static class TestDatabase
	{
		/// <summary>
		/// Runs before the first use of TestDatabase. The connection string comes from the
		/// TRAININGMANAGER_DB environment variable.
		/// </summary>
		static TestDatabase()
		{
			TelreRoDatabase.ConnectionString = Environment.GetEnvironmentVariable("TRAININGMANAGER_DB");
		}

		/// <summary>
		/// Logs the seeded administrator in.
		/// </summary>
		public static void LogInAdmin()
		{
			// The administrator user is built once and reused by every test.
			if (admin == null)
			{
				admin = new TrainingManagerUser("admin");
			}
			Personnel.CurrentUser = admin;
		}

		private static TrainingManagerUser admin;

		/// <summary>
		/// Adds a person in the group with the system role (none when 0) and logs it in.
		/// </summary>
		public static TrainingManagerUser LogInNewUser(int systemRoleID, int groupID = -1)
		{
			string name = Unique("User");
			int id = AddPerson(name, "PersonnelGroup_ID", groupID);
			if (systemRoleID != 0)
			{
				Add(new PersonnelSystemRoles(), "Personnel_ID", id, "SystemRole_ID", systemRoleID);
			}
			// The login is the lower-cased last name, matching the LOGINNAME that AddPerson
			// stores.
			Personnel.CurrentUser = new TrainingManagerUser(name.ToLower());
			return Personnel.CurrentUser;
		}

		/// <summary>
		/// Adds a row through the entity's own Save, column name and value pairs given; returns the key
		/// of the entity's first row (the added one when it holds no other).
		/// </summary>
		public static int Add(BusinessEntity entity, params object[] columnsAndValues)
		{
			entity.AddNew();
			// Arguments come in name, value pairs. An odd count throws when the last value is
			// read. Null is stored as DBNull.
			for (int i = 0; i < columnsAndValues.Length; i += 2)
			{
				entity.DataRow[(string)columnsAndValues[i]] = columnsAndValues[i + 1] ?? DBNull.Value;
			}
			entity.Save();
			// The key is read as the first column of the first row.
			entity.Rewind();
			return Convert.ToInt32(entity.DataRow[0]);
		}

		/// <summary>
		/// Adds an active person with a unique name, number and login; returns its ID.
		/// </summary>
		public static int AddPerson(string lastName, params object[] columnsAndValues)
		{
			// The barcode and login come from the last name, so they are unique whenever the name
			// is.
			int id = Add(new Personnel(), "FirstName", "Pat", "LastName", lastName,
				"PersonnelBarcode", lastName.ToUpper(), "LOGINNAME", lastName.ToLower());
			for (int i = 0; i < columnsAndValues.Length; i += 2)
			{
				// Each extra value is written as a quoted string. Dates must be pre-formatted, as
				// with HireDate.
				SchemaVersion.RunSqlCommand("UPDATE \"Personnel\" SET \"" + columnsAndValues[i] + "\" = '"
					+ columnsAndValues[i + 1] + "' WHERE \"PersonnelID\" = " + id);
			}
			return id;
		}

		/// <summary>
		/// Adds an active course with version 1 effective a year ago; returns its ID.
		/// </summary>
		public static int AddCourse(string title)
		{
			int id = Add(new Courses(), "CourseTitle", title, "CourseNumber", title.ToUpper());
			AddVersion(id, 1, DateTime.Today.AddYears(-1), true);
			return id;
		}

		public static void AddVersion(int courseID, int version, DateTime effectiveDate, bool retrainingRequired)
		{
			CourseVersionHistory v = new CourseVersionHistory();
			v.AddNew();
			v.Course_ID = courseID;
			v.CourseVersion = version;
			v.EffectiveDate = effectiveDate;
			v.RetrainingRequired = retrainingRequired;
			v.DocumentVersion = "Rev " + version;
			v.Save();
		}

		/// <summary>
		/// Adds a class session of the course version ending on the day, and one training record
		/// of the person with the status; returns the session's ID.
		/// </summary>
		public static int AddTraining(int courseID, int version, int personnelID, int status, DateTime day)
		{
			int session = Add(new ClassSessions(), "Course_ID", courseID, "CourseVersion", version,
				"StartDateTime", day.AddHours(9), "EndDateTime", day.AddHours(17));
			Add(new Transcript(), "ClassSession_ID", session, "Personnel_ID", personnelID, "Status_ID", status,
				"CompletionDate", status == 1 ? (object)null : day);
			return session;
		}

		/// <summary>
		/// Gives the person the job role through PersonnelJobFunctions.
		/// </summary>
		public static void AddJobRole(int personnelID, int jobRoleID)
		{
			Add(new PersonnelJobFunctions(), "Personnel_ID", personnelID, "JobRole_ID", jobRoleID);
		}

		public static string Unique(string prefix)
		{
			// The prefix is followed by 8 hex characters of a new GUID.
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
		}
	}
}
