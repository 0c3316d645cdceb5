/*
 * Checks the audit trail and system log against the database, logging in as admin before each
 * test. EntriesOf counts a transaction's admin log rows. ReplaceInOneSave, also used by other test
 * classes, adds a row, deletes it and adds another, then compares transactions and counts. The
 * facts cover user details, switching the trail off, counting and deleting by date, and log
 * defaults.
 */
using System;
using MyGeneration.dOOdads;
using TelreRo.TrainingManager.BLL;
using Xunit;

namespace TrainingManager.Tests
{
	public class AuditTrailTests
	{
		public AuditTrailTests()
		{
			TestDatabase.LogInAdmin();
		}

		/// <summary>
		/// Counts the audit trail entries of the transaction that carry the user's login.
		/// </summary>
		internal static int EntriesOf(int transactionID, string login)
		{
			return SchemaVersion.RunSqlCommand("SELECT COUNT(*) FROM AUDITTRAILLOG WHERE TRANSACTIONID = "
				+ transactionID + " AND APPUSERLOGIN = '" + login + "' AND SOURCE IS NOT NULL");
		}

		/// <summary>
		/// Adds a row, then deletes it and adds another in one Save: the added row gets a transaction
		/// of its own, and the entries of both transactions get the user's details.
		/// </summary>
		internal static void ReplaceInOneSave(BusinessEntity entity, params object[] columnsAndValues)
		{
			TestDatabase.Add(entity, columnsAndValues);
			// Read before MarkAsDeleted, since a deleted DataRow throws when its current values
			// are read.
			int deleted = Convert.ToInt32(entity.DataRow["TransactionID"]);
			entity.MarkAsDeleted();
			TestDatabase.Add(entity, columnsAndValues);
			int added = Convert.ToInt32(entity.DataRow["TransactionID"]);
			Assert.NotEqual(deleted, added);
			Assert.Equal(1, EntriesOf(added, "admin"));
			// The first transaction is expected to hold two admin entries, one for its insert and
			// one for its delete, while the replacement's transaction holds one.
			Assert.Equal(2, EntriesOf(deleted, "admin"));
		}

		[Fact]
		public void EntriesAreCompletedWithTheUsersDetails()
		{
			int transactionID = AuditTrailLog.UniqueID;
			SchemaVersion.RunSqlCommand("EXECUTE PROCEDURE ADDAUDITTRAILENTRY('Insert', 'Course', 1, " + transactionID + ")");
			// The call is expected to return 0 and to write record ID 42, source Import and the
			// admin's display name into the entry.
			Assert.Equal(0, AuditTrailLog.UpdateLogEntryWithUserDetails(transactionID, "Course", 42, "Import"));
			Assert.Equal(1, SchemaVersion.RunSqlCommand("SELECT COUNT(*) FROM AUDITTRAILLOG WHERE TRANSACTIONID = "
				+ transactionID + " AND RECORDSYSTEMID = 42 AND SOURCE = 'Import' AND APPUSERDISPLAYNAMEANDNUMBER = 'Administrator, System (ADMIN)'"));
			// Called again with only a source, it is expected to replace the source and keep
			// RECORDSYSTEMID at 42.
			Assert.Equal(0, AuditTrailLog.UpdateLogEntryWithUserDetails(transactionID, "Scheduler"));
			Assert.Equal(1, SchemaVersion.RunSqlCommand("SELECT COUNT(*) FROM AUDITTRAILLOG WHERE TRANSACTIONID = "
				+ transactionID + " AND RECORDSYSTEMID = 42 AND SOURCE = 'Scheduler'"));
		}

		[Fact]
		public void OnlySystemAdministratorsTurnTheTrailOffAndNothingIsWrittenWhileOff()
		{
			TestDatabase.LogInNewUser(SystemRole.ID.TrainingRecordsAdministrator);
			Assert.Throws<TrainingRecordAccessDeniedException>(() => AuditTrailLog.TurnOff());
			TestDatabase.LogInAdmin();
			AuditTrailLog.TurnOff();
			// The finally turns the trail back ON even when an assertion fails, so later tests
			// still get entries to count.
			try
			{
				Assert.Equal("OFF", AuditTrailLog.CurrentStatus);
				PersonnelGroups group = PersonnelGroupsTests.NewGroup(TestDatabase.Unique("Quiet"), -1);
				Assert.Equal(0, EntriesOf(group.TransactionID, "admin"));
			}
			finally
			{
				AuditTrailLog.TurnON();
			}
			Assert.Equal("ON", AuditTrailLog.CurrentStatus);
			Assert.True(SchemaVersion.SqlCommandReturnsResults("SELECT * FROM \"SystemLog\" WHERE \"LogValue\" = 'Audit Trail turned ON'"));
		}

		[Fact]
		public void RecordsAreCountedAndDeletedByDate()
		{
			PersonnelGroupsTests.NewGroup(TestDatabase.Unique("Counted"), -1);
			DateTime begin = DateTime.Now.AddMinutes(-10), end = DateTime.Now.AddMinutes(10);
			int total = AuditTrailLog.GetTotalRecordCount();
			Assert.True(total > 0);
			Assert.InRange(AuditTrailLog.GetRecordCount(begin, end), 1, total);
			Assert.Equal(0, AuditTrailLog.GetRecordCount(begin.AddYears(-20), end.AddYears(-20)));

			// DeleteRecords takes UTC bounds while GetRecordCount takes local ones. After the
			// delete, exactly one record is expected in the window widened by ten minutes.
			AuditTrailLog.DeleteRecords(begin.ToUniversalTime(), end.ToUniversalTime());
			Assert.Equal(1, AuditTrailLog.GetRecordCount(begin, end.AddMinutes(10)));
			AuditTrailLog log = new AuditTrailLog();
			log.LoadAll();
			log.Filter = "ACTION = 'Audit Trail Change'";
			DateTime stamp = log.AUDITTIMESTAMP;
			log.ConvertUTCToLocalTime();
			// Rewind returns to the first filtered row, whose raw stamp was read before the
			// conversion.
			log.Rewind();
			Assert.Equal(stamp.ToLocalTime(), log.AUDITTIMESTAMP);
		}

		[Fact]
		public void SystemLogEntriesGetTheirDefaults()
		{
			SystemLog entry = new SystemLog();
			entry.AddNew();
			entry.LogType = "Test";
			entry.LogValue = TestDatabase.Unique("Entry");
			entry.Save();
			SystemLog saved = new SystemLog();
			saved.LoadAll();
			saved.Filter = "LogValue = '" + entry.LogValue + "'";
			// Only LogType and LogValue were set, so the machine, the user and the creation time
			// must come from defaults filled in on save.
			Assert.Equal(Environment.MachineName, saved.MachineName);
			Assert.Equal(Environment.UserName, saved.MachineUser);
			Assert.True(saved.CreatedDateTime > DateTime.Now.AddMinutes(-5));
		}
	}
}
