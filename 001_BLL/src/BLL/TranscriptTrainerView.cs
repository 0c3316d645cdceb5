/*
 * Wraps the generated _TRANSCRIPTTRAINERVIEW data class so each new instance uses the shared
 * TelreRoDatabase connection string.
 */
namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for TranscriptTrainerView.
	/// </summary>
	public class TranscriptTrainerView : TelreRo.TrainingManager.DAL._TRANSCRIPTTRAINERVIEW
	{
		public TranscriptTrainerView()
		{
			this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}
	}
}
