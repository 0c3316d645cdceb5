using System;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Thrown when a user is loaded with an empty login name.
	/// </summary>
	public class InvalidLoginNameException : ApplicationException
	{
		public InvalidLoginNameException() : base()
		{
		}

		public InvalidLoginNameException(string s) : base(s)
		{
		}

		public InvalidLoginNameException(string s, Exception ex) : base(s, ex)
		{
		}
	}
}
