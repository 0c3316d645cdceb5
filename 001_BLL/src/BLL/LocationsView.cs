using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;


namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for LocationsView.
	/// </summary>
	public class LocationsView : _LOCATIONSVIEW
	{
		public LocationsView()
		{
			// Every instance reads from the shared application database before any load.
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
