using TelreRo.Common.DAL;
using System.Windows.Forms;

namespace TelreRo.TrainingManager.BLL
{
	#region UserGridsColumnsView Class

	/// <summary>
	/// This is a UserGridsColumnsView View (query on two objects) business entity.
	/// </summary>	
	public class UserGridColumnFieldsView : TelreRo.TrainingManager.DAL._USERGRIDCOLUMNFIELDSVIEW
	{
		/// <summary>
		/// This view reads through the same shared TelreRo connection string as the other entities.
		/// </summary>
		public UserGridColumnFieldsView() {
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }

    }
	#endregion
}
