using System;
using System.Data;
using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// A course of the course catalog.
	/// </summary>
	public class Courses : _Courses
	{
		/// <summary>
		/// Imports set "Import" so audit entries show where the change came from.
		/// </summary>
		private string auditSource = "Data Entry";

		/// <summary>
		/// Occurs when courses have been saved (once after a batch update).
		/// </summary>
		public static event EventHandler CourseSaved;

		/// <summary>
		/// True while many courses are saved at once (an import); CourseSaved waits until it ends.
		/// </summary>
		public static bool BatchUpdateInProgress = false;

		public Courses()
		{
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}

		/// <summary>
		/// Course status pick-list values.
		/// </summary>
		public class Status
		{
			public const int Active = 15;
			public const int Inactive = 16;
		}

		/// <summary>
		/// When true and the course has no number, the database numbers it with its ID.
		/// </summary>
		public bool AutoBarcode
		{
			get
			{
				// Stored as an int. Only 1 reads as true.
				return base.AutoBarcode == 1;
			}
			set
			{
				base.AutoBarcode = value ? 1 : 0;
			}
		}

		public string AuditSource
		{
			get { return auditSource; }
			set { auditSource = value; }
		}

		/// <summary>
		/// Raises the CourseSaved event.
		/// </summary>
		public static void RaiseCourseSavedEvent()
		{
			if (CourseSaved != null)
			{
				CourseSaved(null, null);
			}
		}

		/// <summary>
		/// Saves the courses with their dates and audit trail entry.
		/// </summary>
		public override void Save()
		{
			Authorization.CheckModifyPriviliges();
			// One ID covers every added or modified row in this save, so a single audit update
			// tags them all.
			int transactionID = AuditTrailLog.UniqueID;
			int deletedTransactionID = transactionID;
			if (this.DataRow.RowState != DataRowState.Deleted)
			{
				this.Rewind();
			}
			do
			{
				switch (this.DataRow.RowState)
				{
					case DataRowState.Added:
						this.DateCreated = DateTime.UtcNow;
						this.DateUpdated = DateTime.UtcNow;
						this.TransactionID = transactionID;
						break;
					case DataRowState.Modified:
						this.DateUpdated = DateTime.UtcNow;
						this.TransactionID = transactionID;
						break;
					case DataRowState.Deleted:
						// A deleted row has only its original version; reading the current one
						// throws. Its earlier transaction ID is logged separately below.
						deletedTransactionID = Convert.ToInt32(this.DataRow["TransactionID", DataRowVersion.Original]);
						break;
				}
			}
			while (this.MoveNext());
			base.Save();
			// The audit update looks entries up by transaction ID and runs only after base.Save
			// has written the rows.
			AuditTrailLog.UpdateLogEntryWithUserDetails(transactionID, this.AuditSource);
			if (deletedTransactionID != transactionID)
			{
				AuditTrailLog.UpdateLogEntryWithUserDetails(deletedTransactionID, this.AuditSource);
			}
			// During an import the event is held back, and BeginImporting raises it once at the
			// end.
			if (!BatchUpdateInProgress)
			{
				RaiseCourseSavedEvent();
			}
		}
	}
}
