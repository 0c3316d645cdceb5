using System;
using System.Data;
using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// A training record: a person enrolled in, completing or exempt from a class session.
	/// </summary>
	public class Transcript : _Transcript
	{
		public Transcript()
		{
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}

		/// <summary>
		/// Whether saving should update the count of enrolled students (the database's
		/// ALLENROLLEDSTUDENTSCOUNT view counts them).
		/// </summary>
		public bool UpdateEnrolledStudentsCountWhenSaving { get; set; }

		/// <summary>
		/// Saves the training records once the user's privileges are checked.
		/// </summary>
		public override void Save()
		{
			// Checked before any row is stamped or written, so if the check throws, the entity is
			// left unchanged.
			Authorization.CheckModifyPriviliges();
			SaveWithoutAuthorizationCheck();
		}

		/// <summary>
		/// Saves the training records with their dates and audit trail entry.
		/// </summary>
		public void SaveWithoutAuthorizationCheck()
		{
			// Every added or modified row in this save gets the same transaction ID, so they share
			// one audit entry.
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
						// A deleted row keeps only its original values, so its own transaction ID
						// is read from that version.
						deletedTransactionID = Convert.ToInt32(this.DataRow["TransactionID", DataRowVersion.Original]);
						break;
				}
			}
			while (this.MoveNext());
			// The audit entries are updated only after base.Save returns, so a save that throws
			// leaves them as they were.
			base.Save();
			AuditTrailLog.UpdateLogEntryWithUserDetails(transactionID, "Data Entry");
			// The deleted rows' entry is updated separately only when its ID differs, so no entry
			// is updated twice.
			if (deletedTransactionID != transactionID)
			{
				AuditTrailLog.UpdateLogEntryWithUserDetails(deletedTransactionID, "Data Entry");
			}
		}
	}
}
