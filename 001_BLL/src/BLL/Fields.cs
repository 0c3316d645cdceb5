/*
 * Wraps the generated _Fields data class, pointing it at the shared database connection string.
 */
using TelreRo.Common.DAL;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL
{
	public class Fields : DAL._Fields
	{
		public Fields() 
		{	
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
