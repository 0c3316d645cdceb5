/*
 * Wraps _CLASSIFICATIONVIEW, setting the shared database connection string whenever an instance is
 * constructed.
 */
using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class ClassificationView : _CLASSIFICATIONVIEW
	{
        public ClassificationView()
		{
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }
	}
}
