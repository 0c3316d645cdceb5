/*
 * Points the _COURSESTATUSVIEW data class at the database named by
 * TelreRoDatabase.ConnectionString.
 */
#region Using directives

using System.Data.SqlClient;

using MyGeneration.dOOdads;

using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

#endregion

namespace TelreRo.TrainingManager.BLL
{
	public class CourseStatusView : _COURSESTATUSVIEW
    {
        /// <summary>
        /// Set here so every instance is connected before its first load.
        /// </summary>
        public CourseStatusView()
		{
            // Connect to the TrainingManager database.
            this.ConnectionString = TelreRoDatabase.ConnectionString;
		}
    }
}
