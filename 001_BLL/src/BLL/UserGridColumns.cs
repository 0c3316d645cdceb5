using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Contains the grid column layouts that a user has saved for various grids
	/// in the Training Manager application.
	/// </summary>
	public class UserGridColumns : _UserGridColumns
	{
		/// <summary>
		/// Instantiate a new object of type UserGridColumns
		/// </summary>
		public UserGridColumns()
		{

			// Every instance reads from the shared application database before any load.
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
