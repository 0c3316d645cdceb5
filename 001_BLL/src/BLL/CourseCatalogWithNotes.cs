using System;
using System.Data;
using System.Text;
using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Read-only view of the course catalog with its notes.
	/// </summary>
	public class CourseCatalogWithNotes : _COURSECATALOGWITHNOTES
	{
		public CourseCatalogWithNotes()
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

		/// <summary>
		/// Adds the COURSENOTES column: the NOTES blob of each course as text.
		/// </summary>
		public void ConvertNotesFromBlobsToStrings()
		{
			if (!this.DefaultView.Table.Columns.Contains("COURSENOTES"))
			{
				this.DefaultView.Table.Columns.Add("COURSENOTES");
			}

			foreach (DataRow row in this.DefaultView.Table.Rows)
			{
				if (row["NOTES"] != DBNull.Value)
				{
					row["COURSENOTES"] = Encoding.UTF8.GetString((byte[])row["NOTES"]);
				}
			}
		}
	}
}
