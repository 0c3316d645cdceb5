/*
 * Exception thrown when a course ID and course version combination already exists in the version
 * history.
 */
using System;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for DuplicateVersionException.
	/// </summary>
	public class DuplicateVersionException : ApplicationException
	{
		public DuplicateVersionException()
		{
		}

		public DuplicateVersionException(string msg)
			: base(msg)
		{
		}

		public DuplicateVersionException(string msg, Exception ex)
			: base(msg, ex)
		{
		}
	}
}
