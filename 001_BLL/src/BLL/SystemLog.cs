using System;
using TelreRo.TrainingManager;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for SystemLog.
	/// </summary>
	public class SystemLog : TelreRo.TrainingManager.DAL._SystemLog
	{
		public SystemLog()
		{
			this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}

		/// <summary>
		/// Override the AddNew method to set default values
		/// </summary>
		public override void AddNew()
		{
			base.AddNew();
			// Defaults are applied after base.AddNew so they land on the new row; callers may
			// still overwrite them.
			this.setDefaultValues();
		}

		
		/// <summary>
		/// Save default values so they don't need to be set in
		/// the calling function.
		/// </summary>
		private void setDefaultValues()
		{
			// Local time, not UTC.
			base.CreatedDateTime = DateTime.Now;			

			try 
			{
				// Environment lookups can throw; "Unknown" lets the log entry still be saved.
				base.MachineName = System.Environment.MachineName;
			}
			catch 
			{
				base.MachineName = "Unknown";
			}

			try 
			{
				base.MachineUser = System.Environment.UserName;
			}
			catch 
			{
				base.MachineUser = "Unknown";
			}
		}
	}
}
