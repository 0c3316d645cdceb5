using System;
using System.Windows.Forms;
using TelreRo.Common.Forms;
using TelreRo.TrainingManager.DAL;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Object that checks application privileges for the currently
	/// logged-in user.
	/// </summary>
	public class Authorization
	{
		/// <summary>
		/// Instantiate a new Authorization object.
		/// </summary>
		public Authorization()
		{

		}
		/// <summary>
		/// Determines if the currently logged in user has permission
		/// to do things like enter training results, enter dispositions,
		/// and generally modify training records. Only personnel that are
		/// in either the Systems Administrator or Training Records Administrator
		/// system role can perform such operations.
		/// <example>
		/// Below is an example of how to check for proper security permission
		/// before deleting a required course completed event:
		/// <code>
		/// // check to see if the user has the proper authorization
		/// Authorization.CheckModifyPriviliges();			
		/// 
		/// // continue deleting required course
		/// </code>
		///
		///
		/// </example>
		/// </summary> 
		public static void CheckModifyPriviliges()
		{
			// Either role alone is enough. The flags are the cached role memberships on
			// CurrentUser, so a role change is seen here only after that user's membership is
			// refreshed. Throwing stops the caller even if it ignores the check.
			if (Personnel.CurrentUser.IsTrainingRecordsAdministrator == false
				&& Personnel.CurrentUser.IsSystemAdministrator == false)
			{
				throw new TrainingRecordAccessDeniedException();
			}
		}


		/// <summary>
		/// Displays a message that the user does not have permission to do 
		/// the requested operation.
		/// </summary>
		public static void DisplayAccessDeniedMessage()
		{
			string title = "Access Denied";
			string body = "This operation requires System Administrator " +
				"or Training Records Administrator permission. Please contact " +
				"your administrator to request permission to update training " +
				"records.";
				
			MessageBoxInformation.Show(body, title);
		}

		/// <summary>
		/// Displays a message that the user does not have permission to do 
		/// the requested operation.
		/// </summary>
		public static void DisplayAccessDeniedSystemAdministratorMessage()
		{
			// Unlike DisplayAccessDeniedMessage, this text names only the System Administrator
			// role. The Training Records Administrator role does not satisfy it.
			string title = "Access Denied";
			string body = "This operation requires System Administrator " +
				"permission. Please contact " +
				"your system administrator to make the change or to request " +
				"System Administrator permission.";
				
			MessageBoxInformation.Show(body, title);
		}
	}
}
