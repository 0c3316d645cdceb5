using System;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Thrown when an Application Settings picklist is missing 
	/// and an application is expecting to find it.
	/// </summary>
	public class MissingPickListException : ApplicationException
	{
		public MissingPickListException():base()
		{
		}
		public MissingPickListException(string s):base(s)
		{
		}
		/// <summary>
		/// The caught exception becomes InnerException, so the original cause is kept.
		/// </summary>
		public MissingPickListException(string s, Exception ex):base(s,ex)
		{
		}
	}
}
