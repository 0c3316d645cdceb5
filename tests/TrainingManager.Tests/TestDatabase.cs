using System;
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
		static TestDatabase()
		{
			TelreRoDatabase.ConnectionString = Environment.GetEnvironmentVariable("TRAININGMANAGER_DB");
		}

		/// <summary>
		/// Logs the seeded administrator in.
		/// </summary>
		public static void LogInAdmin()
		{
			Personnel.CurrentUser = new TrainingManagerUser("admin");
		}

		/// <summary>
		/// Adds an active person with a unique name and login; returns its ID.
		/// </summary>
		public static int AddPerson(string lastName, int groupID = -1)
		{
			Personnel p = new Personnel();
			p.AddNew();
			p.FirstName = "Pat";
			p.LastName = lastName;
			p.PersonnelBarcode = lastName.ToUpper();
			p.LOGINNAME = lastName.ToLower();
			p.PersonnelGroup_ID = groupID;
			p.Save();
			return p.PersonnelID;
		}

		public static string Unique(string prefix)
		{
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
		}
	}
}
