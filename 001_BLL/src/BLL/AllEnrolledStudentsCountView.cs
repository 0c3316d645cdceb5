/*
 * Points the generated _ALLENROLLEDSTUDENTSCOUNT data class at the shared TelreRoDatabase
 * connection string on construction, adding nothing else.
 */
namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for AllEnrolledStudentsCountView.
	/// </summary>
	public class AllEnrolledStudentsCountView : TelreRo.TrainingManager.DAL._ALLENROLLEDSTUDENTSCOUNT
	{
		public AllEnrolledStudentsCountView()
		{
			this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}
	}
}
