using System;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Exception thrown when an attempt is made to modify training records but
	/// the currently logged in user does not have System Administrator or
	/// Training Records Administrator permissions.
	/// </summary>
	public class TrainingRecordAccessDeniedException : ApplicationException
	{
		/// <summary>
		/// Default constructor that initializes a new instance
		/// of the TrainingRecordAccessDeniedException class.
		/// </summary>
		public TrainingRecordAccessDeniedException() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the TrainingRecordAccessDeniedException  class
		/// with a specified error message.
		/// </summary>
		/// <param name="s"></param>
		public TrainingRecordAccessDeniedException(string s) : base(s)
		{
		}

		/// <summary>
		/// Initializes a new instance of the TrainingRecordAccessDeniedException  class
		/// with a specified error message and a reference to the inner exception that is 
		/// the cause of this exception. 
		/// </summary>
		/// <param name="s">Short description of the error</param>
		/// <param name="ex">Inner exception</param>
		public TrainingRecordAccessDeniedException(string s, Exception ex) : base(s, ex)
		{
		}
	}
}
