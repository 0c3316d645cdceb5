/*
 * Checks sign-in, modify rights and system role changes, logging in as admin before each test.
 * Where a test needs another role, a new user is logged in. The role test counts SystemRoleChanged
 * events while it adds and deletes a role row for that user.
 */
using System;
using MyGeneration.dOOdads;
using TelreRo.TrainingManager.BLL;
using Xunit;

namespace TrainingManager.Tests
{
	public class AuthorizationTests
	{
		public AuthorizationTests()
		{
			TestDatabase.LogInAdmin();
		}

		[Fact]
		public void UsersSignInWithTheirRoles()
		{
			TrainingManagerUser admin = new TrainingManagerUser("admin");
			Assert.Equal(1, admin.RowCount);
			Assert.True(admin.IsSystemAdministrator);
			Assert.False(admin.IsTrainingRecordsAdministrator);
			Assert.Throws<InvalidLoginNameException>(() => new TrainingManagerUser(""));
		}

		[Fact]
		public void OnlyAdministratorsMayModifyTrainingRecords()
		{
			Authorization.CheckModifyPriviliges();
			Assert.True(TestDatabase.LogInNewUser(SystemRole.ID.TrainingRecordsAdministrator).IsTrainingRecordsAdministrator);
			Authorization.CheckModifyPriviliges();
			TestDatabase.LogInNewUser(0);
			// A user created with role 0 is expected to lack modify rights, unlike the records
			// administrator above.
			Assert.Throws<TrainingRecordAccessDeniedException>(() => Authorization.CheckModifyPriviliges());
		}

		[Fact]
		public void SystemRoleChangesReachEveryUser()
		{
			TrainingManagerUser user = TestDatabase.LogInNewUser(0);
			TestDatabase.LogInAdmin();
			int changes = 0;
			EventHandler counter = (sender, e) => changes++;
			PersonnelSystemRoles.SystemRoleChanged += counter;
			try
			{
				PersonnelSystemRoles role = new PersonnelSystemRoles();
				role.AddNew();
				role.Personnel_ID = user.PersonnelID;
				role.SystemRole_ID = SystemRole.ID.TrainingRecordsAdministrator;
				role.Save();
				// The same user object is asked after the save, so its role check is expected to
				// see the new row.
				Assert.True(user.IsTrainingRecordsAdministrator);
				Assert.Equal(1, AuditTrailTests.EntriesOf(role.TransactionID, "admin"));

				role = new PersonnelSystemRoles();
				role.Where.Personnel_ID.Value = user.PersonnelID;
				role.Query.Load();
				role.MarkAsDeleted();
				role.Save();
				Assert.False(user.IsTrainingRecordsAdministrator);
				// Two events: the add and the delete each raise SystemRoleChanged once.
				Assert.Equal(2, changes);
				AuditTrailTests.ReplaceInOneSave(new PersonnelSystemRoles(), "Personnel_ID", user.PersonnelID, "SystemRole_ID", SystemRole.ID.TrainingRecordsAdministrator);
			}
			finally
			{
				// The event is static, so the counter is removed to keep it out of later tests.
				PersonnelSystemRoles.SystemRoleChanged -= counter;
			}
		}
	}
}
