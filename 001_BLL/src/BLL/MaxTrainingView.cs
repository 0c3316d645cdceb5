/*
 * Wraps _MaxTrainingView, setting the shared database connection string on construction.
 */
using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;


namespace TelreRo.TrainingManager.BLL
{
	public class MaxTrainingView : _MaxTrainingView
	{
		public MaxTrainingView()
		{
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
