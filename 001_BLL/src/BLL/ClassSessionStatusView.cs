using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;


namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Read-only view of the statuses of class sessions.
	/// </summary>
	public class ClassSessionStatusView : _CLASSSESSIONSTATUS
	{
		public ClassSessionStatusView()
		{
			// Every instance reads from the shared application database before any load.
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
