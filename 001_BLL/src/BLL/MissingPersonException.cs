using System;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Thrown when an imported value names no known person.
	/// </summary>
	public class MissingPersonException : ApplicationException
	{
		public MissingPersonException() : base()
		{
		}

		public MissingPersonException(string s) : base(s)
		{
		}

		public MissingPersonException(string s, Exception ex) : base(s, ex)
		{
		}
	}
}
