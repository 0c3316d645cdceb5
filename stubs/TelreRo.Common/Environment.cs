// A small stand-in for the maker's TelreRo.Common library, written from its callers in Training Manager's BLL.
namespace TelreRo.Common
{
	/// <summary>
	/// Exposes details of the current machine and user.
	/// </summary>
	public class Environment
	{
		/// <summary>
		/// The NetBIOS name of this computer.
		/// </summary>
		public static string MachineName
		{
			get { return System.Environment.MachineName; }
		}

		/// <summary>
		/// The name of the user running the process.
		/// </summary>
		public static string UserName
		{
			get { return System.Environment.UserName; }
		}
	}
}
