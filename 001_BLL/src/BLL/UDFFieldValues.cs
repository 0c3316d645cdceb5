using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// This is a UDFFieldValues User Defined Field values business entity.
	/// </summary>	
	public class UDFFieldValues: TelreRo.TrainingManager.DAL._UDFFieldValues
	{
		/// <summary>
		/// This entity uses the shared TelreRo database connection string.
		/// </summary>
		public UDFFieldValues() {
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }
	}
}
