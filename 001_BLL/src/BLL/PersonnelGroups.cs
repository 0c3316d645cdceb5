using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using TelreRo.Common.Forms;
using MyGeneration.dOOdads;
using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;


namespace TelreRo.TrainingManager.BLL
{
	public class PersonnelGroups : _PersonnelGroups
	{
        /// <summary>
        /// Recorded with the audit log entries after Save unless AuditSource is set.
        /// </summary>
        private string auditSource = "Data Entry";
        
        /// <summary>
		/// Occurs when the user has successfully created or modified a personnel group.
		/// </summary>
		public static event EventHandler PersonnelGroupSaved;

		/// <summary>
		/// Occurs when the user has deleted a personnel group.
		/// </summary>
		public static event EventHandler PersonnelGroupDeleted;
	
		public PersonnelGroups()
		{
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }	
        /// <summary>
        /// Name of group. Truncates the group name to maximum length allowed
        /// in database (50) if too long.
        /// </summary>
        public override string PersonnelGroupName
        {
            get
            {
                return base.PersonnelGroupName;
            }
            set
            {
                // A null value throws here. A 60-character name is stored as its first 50
                // characters.
                if (value.Length > 50)
                {
                    base.PersonnelGroupName = value.Substring(0, 50);
                }
                else
                {
                    base.PersonnelGroupName = value;
                }
            }
        }

        /// <summary>
        /// The number of members (personnel) in a specific group.
        /// </summary>
        public int GroupMemberCount
        {
            get
            {
                // Counts only personnel assigned directly to this group, not members of child
                // groups. Each read runs a query.
                Personnel p = new Personnel();
                p.Where.PersonnelGroup_ID.Value = this.PersonnelGroupID;
                p.Where.PersonnelGroup_ID.Operator = WhereParameter.Operand.Equal;
                p.Query.Load();
                return p.RowCount;
            }
        }
        
        /// <summary>
		/// Returns the total number of records in the PersonnelGroups table.
		/// </summary>
		public static int TotalRecordCount
		{
			get
			{
				PersonnelGroups pg = new PersonnelGroups();
				// Quoted identifiers make the column and table names match exactly as written. The
				// query returns one row with one value.
				string rawSQLText
					= "SELECT COUNT(\"" + PersonnelGroups.ColumnNames.PersonnelGroupID + "\") FROM \""
					+ "PersonnelGroups" + "\"";
				pg.LoadFromRawSql(rawSQLText, new object[] {});
		
				return Convert.ToInt32(pg.DefaultView.Table.Rows[0][0]);
			}
		}

        /// <summary>
        /// Like Save(), except does not check for at least System Administrator
        /// privileges.
        /// </summary>
        public void SaveAsAdministrator()
        {
            // Skips only the privilege check. The top-level, last-administrator, current-user and
            // recursion checks still run.
            Save(false);
        }

        /// <summary>
        /// Saves changes to personnel group records in the database.
        /// </summary>
        /// <exception cref="Authorization"><c>AuthorizationException</c> if user making
        /// changes does not have System Administrator or Training Records Administration, or
        /// the appropriate personnel group rights
        /// </exception>
        public override void Save()
        {
            Save(true);
        }

        /// <summary>
        /// Saves changes to personnel group records in the database.
        /// </summary>
        /// <param name="CheckAuthorization"></param> 
        /// <exception cref="Authorization"><c>AuthorizationException</c> if user making
        /// changes does not have System Administrator or Training Records Administration, or
        /// the appropriate personnel group rights
        /// </exception>
        public void Save(bool CheckAuthorization)
		{
            if (CheckAuthorization)
            {
                // Runs before any row is touched, so a denied user changes nothing.
                Authorization.CheckModifyPriviliges();
            }
            
            // All added and modified rows in this save share one transaction ID. deletedLogID
            // starts equal to it, so the separate log update below happens only when a deleted row
            // carried a different ID.
            int logID = AuditTrailLog.UniqueID;
            int deletedLogID = logID;
			
			// keep track of any deleted personnel groups so
			// that any open personnel views can update
			Hashtable groupsToDelete = new Hashtable();

			// If row marked as deleted, we must rewind through original version
			// of data to get its primary key for audit logging
			if (this.DataRow.RowState != DataRowState.Deleted)
			{
				this.Rewind();
			}

			do
			{
				switch (this.DataRow.RowState)
				{
					case DataRowState.Added:
						// Times are stored in UTC. The view classes turn them back with
						// ConvertUTCToLocalTime.
						this.DateCreated = DateTime.Now.ToUniversalTime();
						this.DateUpdated = DateTime.Now.ToUniversalTime();
						this.TransactionID = logID;
						break;
					case DataRowState.Modified:
						this.DateUpdated = DateTime.Now.ToUniversalTime();
						this.TransactionID = logID;
						break;
					case DataRowState.Deleted:
						// Get original txid of the row, not
						// the current txid
						deletedLogID = Convert.ToInt32(
							this.DataRow["TransactionID", DataRowVersion.Original]);

						// A deleted row's current values cannot be read, so the original version
						// supplies its key.
						int personnelGroupID = Convert.ToInt32(
							this.DataRow["PersonnelGroupID", DataRowVersion.Original]);

						// add the personnel group to the list of deleted groups
						groupsToDelete.Add(Convert.ToInt32(
							this.DataRow["PersonnelGroupID", DataRowVersion.Original]), null);


						// don't allow the deletion of the top-level group (-1) since it is
						// required
						if (personnelGroupID == -1)
						{
							throw new ApplicationException("Cannot delete the top level group");
						}

						// don't allow the deletion of a group that contains the last
						// system administrators
						if (groupContainsLastSystemAdministrators(personnelGroupID))
						{
							throw new CannotRemoveLastSystemAdministratorException();
						}

						// don't allow a person to remove themselves from the administrators 
						// group, or from the last administrators group
						if (groupContainsCurrentUser(personnelGroupID))
						{
							throw new AttemptToRemoveLoggedInUserException();
						}
						break;
				}

				// Don't compare a record to its own primary key!
				// Check for infinite recursion of group parents
				if (this.DataRow.RowState != DataRowState.Unchanged
					&& this.DataRow.RowState != DataRowState.Deleted)
				{
					// Rows whose key is still null are not checked for recursion.
					if (this.IsColumnNull(ColumnNames.PersonnelGroupID) == false)
					{
						checkForRecursion(this.PersonnelGroupID,
							this.ParentPersonnelGroup_ID);
					}
				}
			}
			while (this.MoveNext());
			
			// Reached only after every visited row passes its checks. Any exception above leaves
			// the database unchanged.
			base.Save();
			// Completes the audit entry written under logID with the user details.
			AuditTrailLog.UpdateLogEntryWithUserDetails(logID, this.AuditSource);
			// Deleted rows were logged under their original transaction ID, so that entry is
			// updated separately.
			if (deletedLogID != logID)
			{
				AuditTrailLog.UpdateLogEntryWithUserDetails(deletedLogID, this.AuditSource);
			}

			// If we saved any personnel groups, notify other listening forms
			if (PersonnelGroupSaved != null)
			{
				// Fires after every successful save, including one with only deletions. The event
				// args are null.
				PersonnelGroupSaved(this, null);
			}

			// If we have deleted any personnel groups, then notify any open views
			// of the change, in case a personnel view was filtered by one of those groups
			if (groupsToDelete.Count > 0 && PersonnelGroupDeleted != null)
			{
				// The sender is the Hashtable of deleted group IDs (all values null), not this
				// object. Handlers must cast it to that type.
				PersonnelGroupDeleted(groupsToDelete, null);
			}
		}

        /// <summary>
		/// Determines if the group about to be deleted is a group that contains the
		/// last system administrators for the system.
		/// </summary>
		/// <param name="groupID">PersonnelGroupID to be deleted.</param>
		/// <returns>False if at least one system administrator is not part of the
		/// group or its child groups, true otherwise.</returns>
		public bool groupContainsLastSystemAdministrators(int groupID)
		{
			// if top level group (-1), then return as false
			if (groupID == -1)
				return false;

			// Loads every personnel holding the System Administrator role.
			PersonnelSystemRoles psr = new PersonnelSystemRoles();
			psr.Where.SystemRole_ID.Value = SystemRole.ID.SystemAdministrator;
			psr.Where.SystemRole_ID.Operator = WhereParameter.Operand.Equal;
			psr.Query.Load();
				
			// Returns false as soon as one administrator lies outside groupID's subtree. Returns
			// true only when every administrator lies inside it.
			do
			{
				// Are any system administrators outside of the deleteGroup?
				Personnel p = new Personnel();
				p.LoadByPrimaryKey(psr.Personnel_ID);

				if (p.IsColumnNull(Personnel.ColumnNames.PersonnelGroup_ID))
				{
					// A system administrator is outside of all groups so it's okay
					// to delete the group. This condition should theoretically
					// never happen since we force system administrators to be in a personnel
					// group at the moment.
					return false;
				}

				
				// If we find a system administrator that isn't in any personnel group that
				// is being deleted, then it is okay to delete. Otherwise, continue
				// looping; it is better to loop one more time than to load all of
				// the personnel group data during the entire loop.

		
				// does this system administrator belong to a group that is about to be deleted?
				if (this.ContainsGroup(groupID, p.PersonnelGroup_ID))
				{
					// system administrator found that is in a personnel group to be deleted,
					// so continue the outer while loop checking all system administrators

				}
				else
				{
					// system administrator found that will not be deleted, so no need to continue,
					// it is okay to delete the group
					return false;
				}

			} while (psr.MoveNext());
			
			// all system administrators belong to personnel groups that are being deleted
			return true;
		}

		/// <summary>
		/// Determines if a personnel group about to be deleted is a group that contains
		/// the currently logged in user, including child groups of that group.
		/// </summary>
		/// <param name="groupID">PersonnelGroupID to be deleted.</param>
		/// <returns>True if group member is currently logged in user, false otherwise.</returns>
		public bool groupContainsCurrentUser(int groupID)
		{
			// get the currently logged in user
			Personnel p = new Personnel();
			// Reads the user's group from the database rather than from the cached CurrentUser.
			p.LoadByPrimaryKey(Personnel.CurrentUser.PersonnelID);

			// if they are not in the deleted group or any of its child groups, okay
			if (ContainsGroup(groupID, p.PersonnelGroup_ID) == false)
			{
				return false;
			}

			// return true since they are in the group or one of its child groups
			return true;
		}
		
		/// <summary>
		/// Given the id of a personnel group, determines if another personnel group
		/// is in it, or one of its child personnel groups.
		/// </summary>
		/// <param name="deleteGroupID">PersonnelGroupID being checked if it contains
		/// another personnel group or child personnel group.</param>
		/// <param name="childGroupID">PersonnelGroupID that is a child group of
		/// deleteGroupID.</param>
		/// <returns>True if given group ID (first argument) contains group (second argument) member or
		/// one of its child groups, false otherwise.</returns>
		public bool ContainsGroup(int deleteGroupID, int childGroupID)
		{
			// check base condition if the child group is the same as it
			// would be deleted by itself
			if (childGroupID == deleteGroupID)
			{
				return true;
			}

			// procedure is to loop from well down in the personnel group tree
			// up through the higher levels (up to the top-level group, -1), checking
			// each personnel's group id and finding its parent id, checking to see
			// if that parent id is the same as the ID of the personnel group going to be deleted.
			int currentChildGroupID = childGroupID;
			// Walks up the parent links until the top-level group (-1), using two queries per
			// step. Example: with group 7 under 4 under -1, ContainsGroup(4, 7) loads 7, finds
			// parent 4 and returns true. The walk ends only if the chain reaches -1, which
			// checkForRecursion keeps true on save.
			while (currentChildGroupID != -1)
			{
				PersonnelGroups currentChildGroup = new PersonnelGroups();
				currentChildGroup.LoadByPrimaryKey(currentChildGroupID);

				PersonnelGroups currentChildParentGroup = new PersonnelGroups();
				currentChildParentGroup.LoadByPrimaryKey(
					currentChildGroup.ParentPersonnelGroup_ID);

				// if the current child has the same group ID as the one we're trying
				// to remove, then we have found a problem and the admin is in the
				// group we want to remove a very high level parent of!
				if (currentChildParentGroup.PersonnelGroupID == deleteGroupID)
				{
					return true;
				}

				// since we're closer to the top-level personnel group, point the
				// child group id at the current parent
				currentChildGroupID = currentChildParentGroup.PersonnelGroupID;
			}

			// return false which means other current grouping to be deleted does
			// not contain our group
			return false;
		}

        // Recursive method to make sure user hasn't created a recursive tree

		/// <summary>
		/// Makes sure that the tree of personnel groups is not recursive.
		/// </summary>
		/// <param name="itemID">ID of a personnel group to be placed into the tree of personnel groups.</param>
		/// <param name="proposedParentID">ID of a personnel group that will be the parent of
		/// the personnel group that is being placed into the tree.</param>
		private void checkForRecursion(int itemID, int proposedParentID)
		{
			// A group cannot be its own parent.
			if (itemID == proposedParentID)
			{
				throw new RecursivePersonnelGroupException();
			}

			// Loads the direct children of itemID. The recursion then searches the whole subtree
			// of itemID for proposedParentID, one query per group. Example: putting group 3 under
			// 9 throws when 9 is a grandchild of 3.
			PersonnelGroups p = new PersonnelGroups();
			p.Where.ParentPersonnelGroup_ID.Value = itemID;
			p.Where.ParentPersonnelGroup_ID.Operator = WhereParameter.Operand.Equal;
			p.Query.Load();

			if (p.RowCount == 0)
			{ return; }

			do
			{
				if (proposedParentID == p.PersonnelGroupID)
				{
					throw new RecursivePersonnelGroupException("A personnel group cannot " +
						"be set to a subgroup of itself.");
				}

				// recurse
				checkForRecursion(p.PersonnelGroupID, proposedParentID);

			}
			while (p.MoveNext());
		}

		/// <summary>
		/// Recursively builds a Hashtable of child groups for a given parent personnel group.
		/// </summary>
		/// <param name="ParentGroupID">Personnel ID of group to build all child groups for.</param>
		/// <param name="ClearList">Clear list of old values.</param>
		/// <returns>Hashtable of names of all child personnel groups, keyed by ids of personnel groupings
		/// that are children of the ParentGroupID personnel group.</returns>
		public static Hashtable GetChildGroups(int ParentGroupID, bool ClearList)
		{
			// childGroups is one static table shared by all callers. Outside callers must pass
			// true, and the recursive calls pass false to accumulate. The returned table is that
			// shared instance, so a later call changes it. A group reached twice would make
			// Hashtable.Add throw.
			if (ClearList) childGroups.Clear();

			PersonnelGroups pg = new PersonnelGroups();
			pg.Where.ParentPersonnelGroup_ID.Value = ParentGroupID;
			pg.Where.ParentPersonnelGroup_ID.Operator = WhereParameter.Operand.Equal;
			if (pg.Query.Load())
			{
				if (pg.RowCount > 0)
				{
					do
					{
						childGroups.Add(pg.PersonnelGroupID, pg.PersonnelGroupName);
						GetChildGroups(pg.PersonnelGroupID, false);
					}
					while (pg.MoveNext());
				}
			}

			return childGroups;
		}

		/// <summary>
		/// Gets all child groups of a given personnel group.
		/// </summary>
		/// <param name="PersonnelGroupID">Given personnel group id to determine children groups for.</param>
		/// <returns>ArrayList containing all child personnel group ids for
		/// a given personnel group</returns>
		public static ArrayList GetChildGroups(int PersonnelGroupID)
		{
			PersonnelGroups pg = new PersonnelGroups();
			// Loads all groups once and filters in memory instead of querying each level.
			pg.LoadAll();
			
			return GetChildGroups(PersonnelGroupID, pg);
		}

		/// <summary>
		/// Recursivley get all the child groups of a given personnel group.
		/// </summary>
		/// <param name="PersonnelGroupID">Personnel group id to determine child groups for.</param>
		/// <param name="allGroups">A PersonnelGroups object containing only PersonnelGroupID
		/// and ParentPersonnelGroup_ID columns.</param>
		/// <returns>ArrayList containing the child groups for a given personnel group.</returns>
		public static ArrayList GetChildGroups(int PersonnelGroupID, PersonnelGroups allGroups)
		{
			PersonnelGroups personnelGroups = (PersonnelGroups)allGroups.MemberwiseClone();
			ArrayList childGroups = new ArrayList();

			// Selects the direct children of PersonnelGroupID. Each child is listed before its own
			// descendants, in row order. Example: 1 has children 2 and 5, and 2 has child 3, so
			// the result is [2, 3, 5].
			personnelGroups.Filter = (PersonnelGroups.ColumnNames.ParentPersonnelGroup_ID
				+ " = " + PersonnelGroupID);

			if (personnelGroups.RowCount > 0)
			{
				do
				{
					childGroups.Add(personnelGroups.PersonnelGroupID);
					childGroups.AddRange(GetChildGroups(
						personnelGroups.PersonnelGroupID, allGroups));
				}
				while (personnelGroups.MoveNext());
			}

			return childGroups;
		}

        /// <summary>
        /// Get the name associated with the personnelGroupID. Empty string if not found.
        /// </summary>
        /// <param name="PersonnelGroupID">ID of the personnel group to find.</param>
        /// <returns>Personnel group's name or empty string.</returns>
        public static string GetPersonnelGroupNameByID(int PersonnelGroupID)
        {
            string personnelGroupName = string.Empty;

            // The top-level group returns an empty string without a query, the same as for a
            // missing group.
            if (PersonnelGroupID == -1)
            {
                return personnelGroupName;
            }

            PersonnelGroups pg = new PersonnelGroups();
            pg.LoadByPrimaryKey(PersonnelGroupID);

            if (pg.RowCount > 0)
            {
                personnelGroupName = pg.PersonnelGroupName;
            }

            return personnelGroupName;
        }
        
        public string AuditSource
        {
            get { return auditSource; }
            set { auditSource = value; }
        }
     
		#region "Private Variables"

			/// <summary>
			/// Shared by every call of GetChildGroups(int, bool) and cleared only when that method
			/// is called with ClearList true.
			/// </summary>
			private static Hashtable childGroups = new Hashtable();
		#endregion    
	}
}
