using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// A personnel record, and the user who is logged in.
	/// </summary>
	public class Personnel : _Personnel
	{
		/// <summary>
		/// The user who is logged in; empty (RowCount 0) until the caller logs one in.
		/// </summary>
		public static TrainingManagerUser CurrentUser = new TrainingManagerUser();

		public Personnel()
		{
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}

		/// <summary>
		/// Personnel status pick-list values.
		/// </summary>
		public enum Status
		{
			Active = 5,
			Inactive = 6
		}

		/// <summary>
		/// Text values that the personnel views show.
		/// </summary>
		public class Text
		{
			public const string Yes = "Yes";
		}
	}
}
