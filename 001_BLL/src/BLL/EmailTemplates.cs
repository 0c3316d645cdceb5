/*
 * Loads email template rows from the application database and exposes a set of double-bracketed
 * marker strings as public static fields. The constructor sets the connection, and LoadByName
 * filters the inherited query on an exact template-name match.
 */
using System.Windows.Forms;
using TelreRo.Common.DAL;
using MyGeneration.dOOdads;
using System.Resources;
using Microsoft.Win32;

namespace TelreRo.TrainingManager.BLL
{
	#region EmailTemplates Class

	/// <summary>
	/// This is a EmailTemplates records business entity.
	/// </summary>	
	public class EmailTemplates : TelreRo.TrainingManager.DAL._EmailTemplates
    {


        #region email constants

        /// <summary>
        /// Each marker is a field rather than a const, so its value is read at run time and can be
        /// reassigned.
        /// </summary>
        public static string AttendeesEmail = "[[AttendeesEmail]]";
        public static string SupervisorsEmail = "[[SupervisorsEmail]]";
        public static string TrainerEmail = "[[TrainerEmail]]";
        public static string CurrentUserEmail = "[[CurrentUserEmail]]";
        public static string CourseTitle = "[[CourseTitle]]";
        public static string StartDateTime = "[[StartDateTime]]";
        public static string EndDateTime = "[[EndDateTime]]";
        public static string Location = "[[Location]]";
        public static string Trainer = "[[Trainer]]";
        public static string AttendeesList = "[[AttendeesList]]";
        public static string Notes = "[[Notes]]";

        #endregion

        public EmailTemplates() {
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }
		/// <summary>
		/// Loading by name is most common for email templates.
		/// </summary>
		/// <param name="EmailTemplateName"></param>
		public void LoadByName(string EmailTemplateName)
		{
			// The equality filter stays on this instance's Where clause, and Load fills the entity
			// with every matching row, which may be none.
			Where.TemplateName.Value = EmailTemplateName;
			Where.TemplateName.Operator = WhereParameter.Operand.Equal;
			this.Query.Load();

		}
    }
	#endregion
}
