// A small stand-in for the maker's TelreRo.Common library, written from its callers in Training Manager's BLL.
using System;
using System.IO;

namespace TelreRo.Common
{
	/// <summary>
	/// Writes messages to a plain text log file.
	/// </summary>
	public class ExceptionLogger
	{
		/// <summary>
		/// Appends one line "timestamp&lt;TAB&gt;message" to the log file, creating it if needed.
		/// Does nothing when no log file is given.
		/// </summary>
		public static void Log(string message, string logFile)
		{
			if (string.IsNullOrEmpty(logFile))
			{
				return;
			}
			File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + message + System.Environment.NewLine);
		}
	}
}
