using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// A class session: one course version taught at a time and place.
	/// </summary>
	public class ClassSessions : _ClassSessions
	{
		public ClassSessions()
		{
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
