using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Read-only view of completed training records.
	/// </summary>
	public class CompletedTraining : _COMPLETEDTRAINING
	{
		public CompletedTraining()
		{
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
