using TelreRo.Common.DAL;
using System.Windows.Forms;

namespace TelreRo.TrainingManager.BLL
{
	#region UserGrids Class

	/// <summary>
	/// This is a UserGrids records business entity.
	/// </summary>	
	public class UserGrids : TelreRo.TrainingManager.DAL._UserGrids
	{
		/// <summary>
		/// This entity uses the shared TelreRo database connection string.
		/// </summary>
		public UserGrids() {
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }

    }
	#endregion
}
