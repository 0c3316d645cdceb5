using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Read-only view of personnel with their supervisors' names.
	/// </summary>
	public class PersonnelDataViewWithSupv : _PERSONNELVIEWWITHSUPV
	{
		public PersonnelDataViewWithSupv()
		{
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}

		/// <summary>
		/// Converts each column in the dataview to the local time zone.
		/// </summary>
		public void ConvertUTCToLocalTime()
		{
			if (this.RowCount == 0)
			{
				// no data
				return;
			}

			this.Rewind();

			do
			{
				this.DATECREATED = this.DATECREATED.ToLocalTime();
				this.DATEUPDATED = this.DATEUPDATED.ToLocalTime();
			}
			while (MoveNext());
		}
	}
}
