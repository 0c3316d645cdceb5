/*
 * Points the _COURSEVERSWITHREQAGGREGATES data class at the shared TelreRoDatabase connection
 * string, so callers need not set one.
 */
#region Using directives

using System.Data.SqlClient;

using MyGeneration.dOOdads;

using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

#endregion

namespace TelreRo.TrainingManager.BLL
{
    public class CourseVersionsWithRequiredAggregates : _COURSEVERSWITHREQAGGREGATES
    {
        /// <summary>
        /// Assigned in the constructor, before any load call can use it.
        /// </summary>
        public CourseVersionsWithRequiredAggregates()
        {
            // Connect to the TrainingManager database.
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }
    }
}
