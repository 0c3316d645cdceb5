using System;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Thrown when the user attempts to save a tree of personnel groups that
	/// results in an infinite loop.
	/// </summary>
	public class RecursivePersonnelGroupException : ApplicationException
	{
		/// <summary>
		/// Default constructor that initializes a new instance
		/// of the RecursivePersonnelGroupException class.
		/// </summary>
		public RecursivePersonnelGroupException() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the RecursivePersonnelGroupException class
		/// with a specified error message.
		/// </summary>
		/// <param name="s">Short description of the error</param>
		public RecursivePersonnelGroupException(string s) : base(s)
		{
		}

		/// <summary>
		/// Initializes a new instance of the RecursivePersonnelGroupException class
		/// with a specified error message and a reference to the inner exception that is 
		/// the cause of this exception. 
		/// </summary>
		/// <param name="s">Short description of the error</param>
		/// <param name="ex">Inner exception</param>
		public RecursivePersonnelGroupException(string s, Exception ex) : base(s, ex)
		{
		}
	}
}
