/*
 * Tests SchemaVersion's static helpers against the seeded database: the schema version,
 * case-insensitive lookups, ad hoc SQL, stored procedures, index statistics and server time. The
 * expected numbers are those of the seeded test database.
 */
using System;
using System.Collections.Specialized;
using TelreRo.TrainingManager.BLL;
using Xunit;

namespace TrainingManager.Tests
{
	public class SchemaVersionTests
	{
		public SchemaVersionTests()
		{
			TestDatabase.LogInAdmin();
		}

		[Fact]
		public void DatabaseVersionIsTheSeededVersion()
		{
			Assert.Equal(7, SchemaVersion.DatabaseVersion);
		}

		[Fact]
		public void CaseInsensitiveLookupFindsAValueAndThrowsForAMissingOne()
		{
			// The lookup matches despite the different letter case.
			Assert.Equal(17, SchemaVersion.CaseInsensitiveLookupValue("PickList", "PickListValue", "TRAINING room", "PickListID"));
			Assert.Throws<MissingLookUpException>(() =>
				SchemaVersion.CaseInsensitiveLookupValue("PickList", "PickListValue", "O'Nowhere", "PickListID"));
		}

		[Fact]
		public void SqlCommandsReturnTheirFirstValueOrMinusOne()
		{
			// RunSqlCommand returns the first value of the result, or -1 when there is none, as
			// with an UPDATE that matches no rows.
			Assert.Equal(2, SchemaVersion.RunSqlCommand("SELECT COUNT(*) FROM \"PickList\" WHERE \"PickListType_ID\" = 4"));
			Assert.Equal(-1, SchemaVersion.RunSqlCommand("UPDATE \"SystemGrids\" SET \"GridName\" = 'x' WHERE 1 = 0"));
			Assert.True(SchemaVersion.SqlCommandReturnsResults("SELECT * FROM \"PickList\""));
			Assert.False(SchemaVersion.SqlCommandReturnsResults("SELECT * FROM \"PickList\" WHERE 1 = 0"));
			// A query on a missing table raises exactly System.Exception.
			Assert.Throws<Exception>(() => SchemaVersion.RunSqlCommand("SELECT * FROM NOSUCHTABLE"));
		}

		[Fact]
		public void StoredProceduresRun()
		{
			ListDictionary parms = new ListDictionary();
			parms.Add("@I$SOURCE", "Test");
			// Null values are passed as parameters; the procedure is expected to return 0.
			parms.Add("@I$RECORDTYPE", null);
			parms.Add("@I$RECORDSYSTEMID", null);
			parms.Add("@I$APPUSERSYSTEMID", 1);
			parms.Add("@I$APPUSERLOGIN", "admin");
			parms.Add("@I$APPUSERDISPLAYNAMEANDNUMBER", "x");
			parms.Add("@I$COMPUTERNAME", "x");
			parms.Add("@I$OSACCOUNT", "x");
			parms.Add("@I$TRANSACTIONID", -5);
			parms.Add("@I$CLIENTTIMESTAMP", DateTime.UtcNow);
			Assert.Equal(0, SchemaVersion.ExecuteStoredProc("PU_AUDITTRAILLOG_BY_TID", parms));
			Assert.True(SchemaVersion.SetIndexStatistics() > 0);
		}

		[Fact]
		public void ServerTimesAgreeWithTheClock()
		{
			Assert.True(Math.Abs((SchemaVersion.GetDatabaseServerTime() - DateTime.Now).TotalHours) < 24);
			Assert.True(Math.Abs(SchemaVersion.ClientToDatabaseOffSetTime.TotalHours) < 24);
			// The offset must equal the rounded hours between UTC and local time on the test
			// machine, so the database server and the tests need the same time zone.
			Assert.Equal(0, SchemaVersion.GetDbUTCOffSetHours() - Math.Round((DateTime.UtcNow - DateTime.Now).TotalHours));
			SchemaVersion.SetDbUTCOffSet();
			// SetDbUTCOffSet is expected to leave a DB_UTC_OFFSET row in CONTEXTVALUES.
			Assert.True(SchemaVersion.SqlCommandReturnsResults("SELECT * FROM CONTEXTVALUES WHERE VARIABLENAME = 'DB_UTC_OFFSET'"));
			Assert.True(Math.Abs((SchemaVersion.CurrentDatabaseServerTime - DateTime.Now).TotalHours) < 24);
			Assert.True(Math.Abs((SchemaVersion.CurrentUTCTime - DateTime.UtcNow).TotalMinutes) < 11);
		}

		[Fact]
		public void GetTableCountsListsTheTables()
		{
			Assert.NotEqual("Nothing", SchemaVersion.GetTableCounts());
		}
	}
}
