/*
 * Business object for stored file attachments. New rows get a temporary integer ID in an in-memory
 * tempID column, so callers can tell unsaved rows apart. Save drops that column before writing and
 * stamps a transaction ID on added and changed rows. It then updates the audit log. FileName
 * exposes only the name part of the stored path, and FileData refuses null.
 */
using System;
using System.Data;
using TelreRo.Common;
using System.Collections.Specialized;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class FileAttachments : DAL._FileAttachments
	{
		 /// <summary>
		 /// Next temporary ID to hand out; reset to 0 whenever the tempID column is created.
		 /// </summary>
		 private int tempid;
 		
		public FileAttachments() 
		{	
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}

        public bool IsPicture
        {
            get
            {
                return base.IsPicture == 1;
            }
            set
            {
                if (value)
                {
                    base.IsPicture = 1;
                }
                else
                {
                    base.IsPicture = 0;
                }
            }
        }
		
		public override System.String FileName
		{
			get
			{
                try
                {
                    // FileInfo.Name drops any directory part, e.g. a stored path ending in
                    // report.pdf reads back as report.pdf.
                    System.IO.FileInfo fi = new System.IO.FileInfo(base.FileName);
                    return fi.Name;
                }
                catch (System.IO.PathTooLongException)
                {
                    return base.FileName;
                }
                catch (ArgumentException)
                {
                    try
                    {
                        string filename = Utilities.SanitizeFilename(base.FileName, string.Empty);
                        System.IO.FileInfo fi = new System.IO.FileInfo(filename);
                        return fi.Name;
                    }
                    catch (Exception)
                    {
                        return base.FileName;
                    }
                }
			}
			set
			{
				base.FileName = value;
			}
		}

        public int TemporaryID
        {
            get
            {
                AddTempColumnIfMissing();
                try
                {
                    // A row without a temporary ID, or one no longer in the table, reads as -1.
                    if (this.DataRow["tempID"] == System.DBNull.Value)
                    {
                        return -1;
                    }
                }
                catch (System.Data.RowNotInTableException)
                {
                    return -1;
                }
                return Convert.ToInt32(this.DataRow["tempID"]);
            }
        }

        /// <summary>
        /// Ensure that FileData is not set to a null value.
        /// </summary>
        public override byte[] FileData
        {
            get
            {
                return base.FileData;
            }
            set
            {
                if(value == null)
                {
                    throw new NullFileDataException("FileData cannot be set to a null value.");
                }
                base.FileData = value;
            }
        }

        #region AddNew Method
        /// <summary>
        /// Example on a fresh object: the first AddNew creates tempID, gives the row 0 and moves
        /// the counter to 1; the second row gets 1.
        /// </summary>
        public override void AddNew()
        {
            base.AddNew();
            AddTempColumnIfMissing();
            this.DataRow["tempID"] = this.tempid;
            this.tempid++;
        }
        #endregion
        #region Save methods

        public override void Save()
        {
            // Any exception from the privilege check propagates; nothing has changed yet at that
            // point.
            Authorization.CheckModifyPriviliges();
            int transactionID = AuditTrailLog.UniqueID;
            if (this.DataTable.Columns.Contains("tempID"))
            {
                // The column is removed before saving so it is not sent to the database. The next
                // AddNew recreates it and restarts numbering at 0.
                this.DataTable.Columns.Remove(this.DataTable.Columns["tempID"]);
            }
            // Only the current row's state picks the branch. A deleted current row reuses its
            // earlier TransactionID for the audit entry and skips the stamping loop.
            if (this.DataRow.RowState == DataRowState.Deleted)
            {
                transactionID = Convert.ToInt32(this.DataRow["TransactionID", DataRowVersion.Original]);
            }
            else
            {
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
                            //Do Nothing
                            break;
                        default:
                            break;
                    }
                } while (this.MoveNext());
            }
            base.Save();
            AuditTrailLog.UpdateLogEntryWithUserDetails(transactionID, "Data Entry");
        }
        #endregion
        #region DeleteFile Method
        /// <summary>
        /// Removes the specified FileAttachmentID and all associated records from
        /// the training database
        /// </summary>
        /// <param name="FileAttachmentID">The id of the attachment to remove</param>
        /// <returns>The number of records that were affected by the delete</returns>
        public static int DeleteFile(int FileAttachmentID)
        {
            Authorization.CheckModifyPriviliges();
            int rows = -1;
            int transactionID = -1;
            // Get the transaction ID of the file to be deleted
            FileAttachments fa = new FileAttachments();

            fa.Where.FileAttachmentID.Value = FileAttachmentID;
            fa.Query.AddResultColumn("TransactionID");

            if (fa.Query.Load())
            {
                transactionID = fa.TransactionID;
            }

            ListDictionary parmsList = new ListDictionary();
            parmsList.Add(FileAttachments.Parameters.FileAttachmentID, FileAttachmentID);
            FileAttachments fileattachments = new FileAttachments();
            // Runs the PD_FILEATTACHMENTS stored procedure without loading results and returns its
            // affected-row count.
            rows = fileattachments.LoadFromSqlNoExec("PD_FILEATTACHMENTS", parmsList);
            
            AuditTrailLog.UpdateLogEntryWithUserDetails(transactionID, "Data Entry");
            return rows;
        }
        #endregion
        
		#region Private Methods
        private void AddTempColumnIfMissing()
        {
            if (!this.DataTable.Columns.Contains("tempID"))
            {
                this.DataTable.Columns.Add("tempID", Type.GetType("System.Int32"));
                tempid = 0;
            }
        }
        #endregion
	}
}
