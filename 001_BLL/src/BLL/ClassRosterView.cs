/*
 * Loads class roster rows for a certificate report and adds values to them in memory.
 * PrepareForCertificateReport builds the session and status filter and loads the rows. It then
 * runs the name helper, then the certificate-date helper, and sorts by name. Both helpers move the
 * shared row cursor and write into columns that exist only in the loaded DataTable.
 */
using System;
using System.Data;
using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL
{
    public class ClassRosterView : DAL._CLASSROSTERVIEW
    {
        /// <summary>
        /// Set after FirstNameLastName is added, so a later call does not add a second column with
        /// the same name, which DataColumnCollection.Add rejects.
        /// </summary>
        private bool customColumnsAdded = false;

        public ClassRosterView()
        {
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }

        private void addFirstNameLastNameColumn()
        {
            // With no rows the column is never created, which is why PrepareForCertificateReport
            // checks for it before sorting.
            if (this.RowCount == 0)
                return;
            if (!this.customColumnsAdded)
            {
                this.DefaultView.Table.Columns.Add("FirstNameLastName");
                this.customColumnsAdded = true;
            }
            BLL.Personnel people = new Personnel();
            if (people.LoadAll())
            {
                do
                {
                    // Narrows the full personnel list to this roster row's person; the name is
                    // read from the row the filter leaves current.
                    people.Filter = "PersonnelID=" + this.PERSONNELID;

                    this.DataRow["FirstNameLastName"] = people.FirstName + " " + people.LastName;

                } while (this.MoveNext());
            }
        }

        public void PrepareForCertificateReport(int ClassSessionID)
        {
            this.Where.CLASSSESSIONID.Value = ClassSessionID;
            this.Where.CLASSSESSIONID.Operator = WhereParameter.Operand.Equal;
            // Builds CLASSSESSIONID = id AND ( ... ); the parentheses keep the three Or-joined
            // TRAININGSTATUS tear-offs (Enrolled, Completed, Exempt) together under the session
            // condition.
            this.Query.AddConjunction(WhereParameter.Conj.And);
            this.Query.OpenParenthesis();
            WhereParameter wp = this.Where.TearOff.TRAININGSTATUS;
            wp.Value = "Enrolled";
            wp.Operator = WhereParameter.Operand.Equal;
            wp.Conjuction = WhereParameter.Conj.Or;
            wp = this.Where.TearOff.TRAININGSTATUS;
            wp.Value = "Completed";
            wp.Operator = WhereParameter.Operand.Equal;
            wp.Conjuction = WhereParameter.Conj.Or;
            wp = this.Where.TearOff.TRAININGSTATUS;
            wp.Value = "Exempt";
            wp.Operator = WhereParameter.Operand.Equal;
            wp.Conjuction = WhereParameter.Conj.Or;
            this.Query.CloseParenthesis();
            this.Query.Load();
            this.addFirstNameLastNameColumn();
            this.addCertificateDateColumn();
            if (this.DefaultView.Table.Columns.Contains("FirstNameLastName"))
                this.Sort = "FirstNameLastName";
        }

        private void addCertificateDateColumn()
        {
            string columnName = "CERTIFICATEDATE";
            string completionDate = "COMPLETIONDATE";
            if (!this.DefaultView.Table.Columns.Contains(columnName))
                this.DefaultView.Table.Columns.Add(columnName, Type.GetType("System.DateTime"));
            if (this.RowCount > 0)
            {
                this.Rewind();
                do
                {
                    // DBNull becomes an empty string here, so a row with no completion date gets
                    // the session's ENDDATETIME as its certificate date.
                    if (!String.IsNullOrEmpty(this.DataRow[completionDate].ToString()))
                    {
                        this.DataRow[columnName] = this.DataRow[completionDate];
                    }
                    else
                    {
                        this.DataRow[columnName] = this.ENDDATETIME;
                    }

                } while (this.MoveNext());
            }
        }

    }
}
