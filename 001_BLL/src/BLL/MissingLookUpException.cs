using System;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Thrown when a lookup value (U01, U02, U03, etc...) is expected and is missing in 
	///   the Application Settings table.
	/// </summary>
	public class MissingLookUpException : ApplicationException
	{
		public MissingLookUpException():base()
		{
		}
		public MissingLookUpException(string s):base(s)
		{
		}
		/// <summary>
		/// The caught exception becomes InnerException, so the original cause stays visible.
		/// </summary>
		public MissingLookUpException(string s, Exception ex):base(s,ex)
		{
		}
	}
}
