/*
 * Tests PersonnelGroups: creating, renaming, moving and deleting groups, with their events and
 * audit entries; walking the parent and child tree; and the exceptions Save raises for changes it
 * refuses. NewGroup takes -1 as the parent of a top-level group, and -1 is also the ID of the root
 * group. The static event handlers and the SQL that moves the admin user are undone in finally
 * blocks, because the database and the events are shared with later tests.
 */
using System;
using System.Collections;
using System.Data;
using TelreRo.TrainingManager.BLL;
using TelreRo.TrainingManager.BLL.SelectionFields;
using Xunit;

namespace TrainingManager.Tests
{
	public class PersonnelGroupsTests
	{
		public PersonnelGroupsTests()
		{
			TestDatabase.LogInAdmin();
		}

		/// <summary>
		/// Internal so that other test classes can build groups. It adds one row and saves it at
		/// once.
		/// </summary>
		internal static PersonnelGroups NewGroup(string name, int parentID)
		{
			PersonnelGroups group = new PersonnelGroups();
			group.AddNew();
			group.PersonnelGroupName = name;
			group.ParentPersonnelGroup_ID = parentID;
			group.Save();
			return group;
		}

		private static PersonnelGroups load(int groupID)
		{
			// An unknown ID leaves RowCount at 0, as the check after the delete relies on.
			PersonnelGroups group = new PersonnelGroups();
			group.LoadByPrimaryKey(groupID);
			return group;
		}

		[Fact]
		public void GroupsAreCreatedRenamedMovedAndDeletedWithTheirAuditTrail()
		{
			object saved = null, deleted = null;
			// Each handler keeps the event's sender. For a save the sender is the group object
			// itself; for a delete it is a Hashtable keyed by group ID.
			EventHandler onSaved = (sender, e) => saved = sender, onDeleted = (sender, e) => deleted = sender;
			PersonnelGroups.PersonnelGroupSaved += onSaved;
			PersonnelGroups.PersonnelGroupDeleted += onDeleted;
			try
			{
				PersonnelGroups parent = NewGroup(TestDatabase.Unique("Plant"), -1);
				PersonnelGroups group = NewGroup(new string('x', 60), -1);
				Assert.Same(group, saved);
				// A 60-character name comes back cut to 50 characters.
				Assert.Equal(50, load(group.PersonnelGroupID).PersonnelGroupName.Length);
				// Creating the group writes exactly one audit entry for admin under the group's
				// TransactionID.
				Assert.Equal(1, AuditTrailTests.EntriesOf(group.TransactionID, "admin"));
				// DateCreated is compared with UtcNow, so it is stored in UTC.
				Assert.True(group.DateCreated > DateTime.UtcNow.AddMinutes(-5));

				group.PersonnelGroupName = "Renamed";
				group.ParentPersonnelGroup_ID = parent.PersonnelGroupID;
				group.Save();
				Assert.Equal("Renamed", PersonnelGroups.GetPersonnelGroupNameByID(group.PersonnelGroupID));
				Assert.Contains(group.PersonnelGroupID, PersonnelGroups.GetChildGroups(parent.PersonnelGroupID).ToArray());

				int groupID = group.PersonnelGroupID;
				// The group is reloaded before deletion, and its TransactionID is read before the
				// delete so the two audit entries can be counted under it afterwards.
				group = load(groupID);
				int transactionID = group.TransactionID;
				group.MarkAsDeleted();
				group.Save();
				Assert.True(((Hashtable)deleted).ContainsKey(groupID));
				Assert.Equal(0, load(groupID).RowCount);
				Assert.Equal(2, AuditTrailTests.EntriesOf(transactionID, "admin"));
				AuditTrailTests.ReplaceInOneSave(new PersonnelGroups(), "PersonnelGroupName", TestDatabase.Unique("Shift"), "ParentPersonnelGroup_ID", -1);
			}
			finally
			{
				PersonnelGroups.PersonnelGroupSaved -= onSaved;
				PersonnelGroups.PersonnelGroupDeleted -= onDeleted;
			}
		}
	
		[Fact]
		public void TreesAreWalkedThroughTheirSubgroups()
		{
			PersonnelGroups top = NewGroup(TestDatabase.Unique("Top"), -1);
			PersonnelGroups middle = NewGroup(TestDatabase.Unique("Middle"), top.PersonnelGroupID);
			PersonnelGroups bottom = NewGroup(TestDatabase.Unique("Bottom"), middle.PersonnelGroupID);
			TestDatabase.AddPerson(TestDatabase.Unique("Member"), "PersonnelGroup_ID", bottom.PersonnelGroupID);

			// GetChildGroups returns every descendant, not only direct children: for top it
			// returns middle and then bottom.
			Assert.Equal(new ArrayList { middle.PersonnelGroupID, bottom.PersonnelGroupID },
				PersonnelGroups.GetChildGroups(top.PersonnelGroupID));
			// With true, it returns a Hashtable that maps each descendant's ID to its name.
			Hashtable named = PersonnelGroups.GetChildGroups(top.PersonnelGroupID, true);
			Assert.Equal(2, named.Count);
			Assert.Equal(bottom.PersonnelGroupName, named[bottom.PersonnelGroupID]);
			PersonnelGroups all = new PersonnelGroups();
			all.LoadAll();
			Assert.Equal(2, PersonnelGroups.GetChildGroups(top.PersonnelGroupID, all).Count);
			Assert.Equal(all.RowCount, PersonnelGroups.TotalRecordCount);

			// ContainsGroup is directional: top contains bottom through middle, but bottom does
			// not contain top.
			Assert.True(top.ContainsGroup(top.PersonnelGroupID, bottom.PersonnelGroupID));
			Assert.False(top.ContainsGroup(bottom.PersonnelGroupID, top.PersonnelGroupID));
			Assert.Equal(1, load(bottom.PersonnelGroupID).GroupMemberCount);
			// GroupMemberCount counts only direct members, so top has 0 even though bottom's
			// member sits under it.
			Assert.Equal(0, top.GroupMemberCount);

			PersonnelGroupsSelectionValues values = new PersonnelGroupsSelectionValues();
			values.Load();
			values.Filter = "CHILDGROUPID = " + bottom.PersonnelGroupID;
			// HIERARCHY spells the path from "All Groups" joined by " >> ". At depth three the
			// name carries 15 leading spaces.
			Assert.Equal("All Groups >> " + top.PersonnelGroupName + " >> " + middle.PersonnelGroupName + " >> "
				+ bottom.PersonnelGroupName, values.DataRow["HIERARCHY"]);
			Assert.Equal(new string(' ', 15) + bottom.PersonnelGroupName, values.DataRow["PERSONNELGROUPNAME"]);
		}

		[Fact]
		public void UnsafeGroupChangesAreRefused()
		{
			PersonnelGroups top = NewGroup(TestDatabase.Unique("Top"), -1);
			PersonnelGroups sub = NewGroup(TestDatabase.Unique("Sub"), top.PersonnelGroupID);
			// A group cannot be its own parent, and it cannot take one of its own subgroups as
			// parent.
			top.ParentPersonnelGroup_ID = top.PersonnelGroupID;
			Assert.Throws<RecursivePersonnelGroupException>(() => top.Save());
			// RejectChanges restores the loaded parent so that the second attempt tests only the
			// new parent.
			top.RejectChanges();
			top.ParentPersonnelGroup_ID = sub.PersonnelGroupID;
			Assert.Throws<RecursivePersonnelGroupException>(() => top.Save());

			PersonnelGroups root = load(-1);
			root.MarkAsDeleted();
			// The root group -1 cannot be deleted; Assert.Throws expects exactly
			// ApplicationException.
			Assert.Throws<ApplicationException>(() => root.Save());

			PersonnelGroups adminsGroup = NewGroup(TestDatabase.Unique("Admins"), -1);
			// Moves admin into the new group so that deleting the group would remove the last
			// system administrator. The finally block moves admin back to -1.
			SchemaVersion.RunSqlCommand("UPDATE \"Personnel\" SET \"PersonnelGroup_ID\" = " + adminsGroup.PersonnelGroupID + " WHERE LOGINNAME = 'admin'");
			try
			{
				adminsGroup.MarkAsDeleted();
				Assert.Throws<CannotRemoveLastSystemAdministratorException>(() => adminsGroup.Save());
			}
			finally
			{
				SchemaVersion.RunSqlCommand("UPDATE \"Personnel\" SET \"PersonnelGroup_ID\" = -1 WHERE LOGINNAME = 'admin'");
			}

			// The new user belongs to sub, so deleting top, which contains sub, would remove the
			// logged-in user.
			TestDatabase.LogInNewUser(SystemRole.ID.TrainingRecordsAdministrator, sub.PersonnelGroupID);
			top = load(top.PersonnelGroupID);
			top.MarkAsDeleted();
			Assert.Throws<AttemptToRemoveLoggedInUserException>(() => top.Save());

			TestDatabase.LogInNewUser(0);
			// The user created with role 0 is refused a plain Save, while SaveAsAdministrator
			// stores the same kind of group.
			Assert.Throws<TrainingRecordAccessDeniedException>(() => NewGroup("Refused", -1));
			PersonnelGroups allowed = new PersonnelGroups();
			allowed.AddNew();
			allowed.PersonnelGroupName = TestDatabase.Unique("Allowed");
			allowed.ParentPersonnelGroup_ID = -1;
			allowed.SaveAsAdministrator();
			Assert.Equal(allowed.PersonnelGroupName, PersonnelGroups.GetPersonnelGroupNameByID(allowed.PersonnelGroupID));
		}
	}
}
