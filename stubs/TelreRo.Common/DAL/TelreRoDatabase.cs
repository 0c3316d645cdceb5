// A small stand-in for the maker's TelreRo.Common library, written from its callers in Training Manager's BLL.
namespace TelreRo.Common.DAL
{
	/// <summary>
	/// Holds the database connection string shared by the data access layer.
	/// </summary>
	public class TelreRoDatabase
	{
		/// <summary>
		/// The connection string, set by the caller.
		/// </summary>
		public static string ConnectionString { get; set; }
	}
}
