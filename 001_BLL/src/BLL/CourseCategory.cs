/*
 * Course category entity bound to the shared database connection, with an audit source label that
 * defaults to "Data Entry" until a caller sets it.
 */
using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// A category of the course catalog.
	/// </summary>
	public class CourseCategory : _CourseCategory
	{
		private string auditSource = "Data Entry";

		public CourseCategory()
		{
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}

		public string AuditSource
		{
			get { return auditSource; }
			set { auditSource = value; }
		}
	}
}
