using System;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Thrown when the data of a file attachment is set to null.
	/// </summary>
	public class NullFileDataException : ApplicationException
	{
		public NullFileDataException() : base()
		{
		}

		public NullFileDataException(string s) : base(s)
		{
		}

		public NullFileDataException(string s, Exception ex) : base(s, ex)
		{
		}
	}
}
