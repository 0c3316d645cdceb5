using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Read-only view of course versions with their document versions and dates.
	/// </summary>
	public class CourseDocumentVersions : _COURSEDOCUMENTVERSIONS
	{
		public CourseDocumentVersions()
		{
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
