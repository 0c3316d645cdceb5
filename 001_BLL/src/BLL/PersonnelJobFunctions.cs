/*
 * Business object for personnel job function rows. Save stamps added and modified rows with one
 * new transaction ID. It also keeps the last deleted row's earlier transaction ID, saves, and
 * writes an audit entry for each distinct ID. A database foreign-key failure on
 * FK_PERSONNELJOBFUNCTIONS_1 is turned into an ApplicationException with a fixed message.
 * AddJobRolesColumn appends each person's job role summary to a caller's DataView.
 */
using System;
using System.Data;
using TelreRo.TrainingManager.DAL;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.BLL
{
	public class PersonnelJobFunctions : DAL._PersonnelJobFunctions
	{
        private string auditSource = "Data Entry";
 		
		public PersonnelJobFunctions() 
		{	
			this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;			
		}

        public override void Save()
        {
            // No current row means nothing is loaded to save.
            if (this.DataRow == null)
                return;
            int transactionID = AuditTrailLog.UniqueID;
            int deletedTransactionID = transactionID;

            // Rewind is skipped when the current row is deleted, so the loop then starts from that
            // row.
            if (this.DataRow.RowState != DataRowState.Deleted)
                this.Rewind();
            do
            {
                switch (this.DataRow.RowState)
                {
                    case DataRowState.Added:
                        this.TransactionID = transactionID;
                        break;
                    case DataRowState.Modified:
                        this.TransactionID = transactionID;
                        break;
                    case DataRowState.Deleted:
                        // Only the last deleted row visited keeps its transaction ID here.
                        deletedTransactionID = Convert.ToInt32(this.DataRow["TransactionID", DataRowVersion.Original]);
                        break;
                }
            } while (this.MoveNext());

            try
            {
                base.Save();
            }
            catch (FbException SqlEx)
            {
                if (SqlEx.Message.Contains("violation of FOREIGN KEY constraint \"FK_PERSONNELJOBFUNCTIONS_1\""))
                {
                    // Callers see the fixed message PersonnelDeletedBeforeSave in place of the
                    // database error text; other Firebird errors are rethrown with their stack
                    // intact.
                    throw new System.ApplicationException("PersonnelDeletedBeforeSave");
                }                
                else
                {
                    throw;
                }
            }
            AuditTrailLog.UpdateLogEntryWithUserDetails(transactionID, this.AuditSource);
            // The second entry is written only when a deleted row carried a different transaction
            // ID from the one just stamped.
            if (deletedTransactionID != transactionID)
                AuditTrailLog.UpdateLogEntryWithUserDetails(deletedTransactionID, this.AuditSource);
        }

        /// <summary>
        /// Adds the jobrole IDs to the DataView
        /// </summary>
        public static void AddJobRolesColumn(DataView DbView, string PersonnelIDColumnName, string JobRoleIDColumnName)
        {
            // With no rows the view is left as is, without the column.
            if (DbView.Table.Rows.Count == 0)
                return;

            if (!DbView.Table.Columns.Contains(JobRoleIDColumnName))
                DbView.Table.Columns.Add(JobRoleIDColumnName);

            // Get the JOBROLEIDSUMMARY
            Personnel people = new Personnel();
            people.Query.AddResultColumn("PersonnelID");
            people.Query.AddResultColumn("JOBROLEIDSUMMARY");
            people.Query.Load();
            foreach (DataRowView dr in DbView)
            {
                people.Filter = "PersonnelID = " + Convert.ToInt32(dr[PersonnelIDColumnName]);
                if (people.RowCount > 0)
                    dr[JobRoleIDColumnName] = dr[JobRoleIDColumnName] + people.JOBROLEIDSUMMARY;
            }
        }

        public string AuditSource
        {
            get
            {
                return this.auditSource;
            }
            set
            {
                this.auditSource = value;
            }
        }
	}
}
