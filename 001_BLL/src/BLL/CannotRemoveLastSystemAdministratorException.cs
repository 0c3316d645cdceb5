using System;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Thrown when the user attempts to remove the last system administrators.
	/// </summary>
	public class CannotRemoveLastSystemAdministratorException : ApplicationException
	{
		public CannotRemoveLastSystemAdministratorException() : base()
		{
		}

		public CannotRemoveLastSystemAdministratorException(string s) : base(s)
		{
		}

		public CannotRemoveLastSystemAdministratorException(string s, Exception ex) : base(s, ex)
		{
		}
	}
}
