using System;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Authorization-specific properties about a personnel member of this
	/// application. Do not use this instead of the Personnel object, use it
	/// instead in cases where system roles are displayed to the user.
	/// </summary>
	public class TrainingManagerUser : _Personnel
	{
		// personnel system role membership cache
		private bool isSystemAdministrator;
		/// <summary>
		/// Cached flags read by Authorization. They change only through RefreshSystemRoleMembership
		/// or the setters, so they can lag behind the database.
		/// </summary>
		private bool isTrainingRecordsAdministrator;

		/// <summary>
		/// Loads the user with the given login name and refreshes the
		/// user's system roles whenever Personnel system roles change.
		/// </summary>
		/// <param name="loginName"></param>
		public TrainingManagerUser(string loginName)
		{
			// A null or empty login is rejected before any query.
			if (loginName == null || loginName.Length == 0)
			{ 
				throw new InvalidLoginNameException();
			}

			this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
			this.Where.LOGINNAME.Value = loginName;
			this.Where.LOGINNAME.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
			// An unknown login leaves RowCount at 0, and both flags stay false.
			this.Query.Load();

			RefreshSystemRoleMembership();
			// Subscribing to the static event keeps this instance reachable as long as the event
			// is. Every instance re-queries its roles on each change.
			PersonnelSystemRoles.SystemRoleChanged += new EventHandler(PersonnelSystemRoles_SystemRoleChanged);
		}

		/// <summary>
		/// When Personnel system roles change, refresh the current
		/// user's system roles.
		/// </summary>
		public TrainingManagerUser()
		{
			this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
			// Loads nothing. Refreshes do nothing until rows are loaded.
			PersonnelSystemRoles.SystemRoleChanged += new EventHandler(PersonnelSystemRoles_SystemRoleChanged);
		}

		private void PersonnelSystemRoles_SystemRoleChanged(object sender, EventArgs e)
		{
			RefreshSystemRoleMembership();
		}
		
		/// <summary>
		/// Examines available system roles to determine which system roles the current user
		/// has membership in.
		/// </summary>
		public void RefreshSystemRoleMembership()
		{
			// With no row loaded, the flags keep their previous values.
			if (this.RowCount == 0)
			{
				return;
			}

			IsSystemAdministrator = isInRole(SystemRole.ID.SystemAdministrator);
			IsTrainingRecordsAdministrator = isInRole(SystemRole.ID.TrainingRecordsAdministrator);
		}

		/// <summary>
		/// If the current user is in the System Administration system role, returns
		/// true, otherwise returns false.
		/// </summary>
		public bool IsSystemAdministrator
		{
			get
			{
				return isSystemAdministrator;
			}
			set
			{
				isSystemAdministrator = value;
			}
		}

		/// <summary>
		/// If the current user is in the Training Record Administration system role, returns
		/// true, otherwise returns false.
		/// </summary>
		public bool IsTrainingRecordsAdministrator
		{
			get
			{
				return isTrainingRecordsAdministrator;
			}
			set
			{
				isTrainingRecordsAdministrator = value;
			}
		}	
		
		/// <summary>
		/// Determines if the current user is a member of a given system role.
		/// </summary>
		/// <param name="roleID">System Role ID to check if the current user is in it.</param>
		/// <returns>True if user is in the given role, false otherwise.</returns>
		private bool isInRole(int roleID)
		{
			PersonnelSystemRoles psr = new PersonnelSystemRoles();
			psr.Where.Personnel_ID.Value = this.PersonnelID;
			psr.Where.Personnel_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
			psr.Where.SystemRole_ID.Value = roleID;
			psr.Where.SystemRole_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
			// And joins the personnel and role conditions, so both must match.
			psr.Where.SystemRole_ID.Conjuction = MyGeneration.dOOdads.WhereParameter.Conj.And;

			psr.Query.Load();

			return psr.RowCount > 0;
		}
	}
}
