// A small stand-in for the maker's TelreRo.Common library, written from its callers in Training Manager's BLL.
using System.Windows.Forms;

namespace TelreRo.Common.Forms
{
	/// <summary>
	/// Shows an information message box.
	/// </summary>
	public class MessageBoxInformation
	{
		/// <summary>
		/// Shows a message box with an OK button and the Information icon.
		/// </summary>
		public static void Show(string body, string title)
		{
			MessageBox.Show(body, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
