namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for SystemGrids.
	/// </summary>
	public class SystemGrids : TelreRo.TrainingManager.DAL._SystemGrids
	{
		/// <summary>
		/// Points the generated grid class at the shared TelreRo database connection.
		/// </summary>
		public SystemGrids()
		{
			this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}
	}
}
