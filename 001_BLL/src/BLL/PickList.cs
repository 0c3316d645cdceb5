/*
 * Wraps _PickList with the shared connection string and names the kinds of pick-list values.
 */
using MyGeneration.dOOdads;
using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

using ColumnNames = TelreRo.TrainingManager.DAL._PickList.ColumnNames;

namespace TelreRo.TrainingManager.BLL
{
	public class PickList : _PickList
	{
        /// <summary>
        /// Members carry explicit integers, from TrainingStatus 0 to SystemRole 6.
        /// </summary>
        public enum PickListTypeOfValues {TrainingStatus=0, PersonnelStatus=1, PersonnelClassification=2,  JobRole=3, CourseStatus=4, TrainingLocation=5, SystemRole=6}
        
        public PickList()
		{
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }	
  	}
}
