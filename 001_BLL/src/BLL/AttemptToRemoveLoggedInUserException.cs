using System;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Thrown when the user attempts to remove the group of the user who is logged in.
	/// </summary>
	public class AttemptToRemoveLoggedInUserException : ApplicationException
	{
		public AttemptToRemoveLoggedInUserException() : base()
		{
		}

		public AttemptToRemoveLoggedInUserException(string s) : base(s)
		{
		}

		public AttemptToRemoveLoggedInUserException(string s, Exception ex) : base(s, ex)
		{
		}
	}
}
