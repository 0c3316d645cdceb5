/*
 * Saves personnel system role rows, ties each change to audit trail entries, and then tells
 * listeners that roles changed. Added and modified rows are stamped with one new transaction ID
 * before the base save. Afterwards the audit entry for that ID, and for a deleted row's original
 * ID, gets user details.
 */
#region using

using TelreRo.Common;
using System;
using System.Data;

#endregion

namespace TelreRo.TrainingManager.BLL
{
    public class PersonnelSystemRoles : DAL._PersonnelSystemRoles
    {
        public static event EventHandler SystemRoleChanged;

        public PersonnelSystemRoles()
        {
            this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }

        public override void Save()
        {
            int auditTrailTransactionID = AuditTrailLog.UniqueID;
            int deletedTransactionID = auditTrailTransactionID;
            if (this.DataRow.RowState != DataRowState.Deleted)
            {
                this.Rewind();
            }

            do
            {
                switch (this.DataRow.RowState)
                {
                    case DataRowState.Added:
                        this.TransactionID = auditTrailTransactionID;
                        break;
                    case DataRowState.Modified:
                        this.TransactionID = auditTrailTransactionID;
                        break;
                    case DataRowState.Deleted:
                        // Deleted rows keep only their Original version, so the ID is read from
                        // there; with several deletions the last one visited is kept.
                        deletedTransactionID = Convert.ToInt32(DataRow["TransactionID",
                            DataRowVersion.Original]);
                        break;
                }
            }
            while (this.MoveNext());
            base.Save();
            AuditTrailLog.UpdateLogEntryWithUserDetails(auditTrailTransactionID, "Data Entry");
            if (deletedTransactionID != auditTrailTransactionID)
                AuditTrailLog.UpdateLogEntryWithUserDetails(deletedTransactionID, "Data Entry");

            // The event is static, so subscribers hear about saves from any instance; sender is
            // this object and the arguments are null.
            if (SystemRoleChanged != null)
                SystemRoleChanged(this, null);

        }



    }
}
