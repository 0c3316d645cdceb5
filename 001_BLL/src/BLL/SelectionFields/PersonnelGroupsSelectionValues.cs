/*
 * Loads the personnel-group tree from a database procedure and prepares each row for display. It
 * adds a HIERARCHY path from the top group down and indents every child group name. Load fills the
 * rows, then addHierarchyColumn resolves each row's parents through a snapshot copy of the table.
 */
using System;
using System.Data;
using System.Collections.Specialized;
using System.Windows.Forms;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.BLL;
using FirebirdSql.Data.FirebirdClient;

namespace TelreRo.TrainingManager.BLL.SelectionFields
{
	#region Personnnel Groups Class

	/// <summary>
	/// Selection Fields for Personnel Groups records
	/// </summary>
    public class PersonnelGroupsSelectionValues : MyGeneration.dOOdads.FirebirdSqlEntity
    {

        #region data view stuff

        /// <summary>
        /// Copy of the loaded rows, taken before any name is indented, so parent lookups see plain
        /// names and don't move the entity's own row cursor.
        /// </summary>
        private DataView dataView;
        /// <summary>
        /// Sent to the procedure as its SPACER argument and also prefixed to child group names
        /// after loading.
        /// </summary>
        private string Spacer = "     ";
        #endregion

        #region class variables & constructors

        public class ColumnNames
		{
            /// <summary>
            /// A group's own ID arrives in CHILDGROUPID, which getParentGroupNames filters on.
            /// </summary>
            public const string PersonnelGroupID = "CHILDGROUPID";
            public const string PersonnelGroupName = "PERSONNELGROUPNAME";
            public const string SortOrder = "SORTORDER";
            public const string ParentID = "PARENTID";
            public const string Hierarchy = "HIERARCHY";
		}

        /// <summary>
        /// Constructor
        /// </summary>
        public PersonnelGroupsSelectionValues() {
            this.ConnectionString = TelreRoDatabase.ConnectionString;
        }
		#endregion
		#region overrides
        public void Load()
        {
            int parentID = -1;
            int includeparent = 1;
            ListDictionary parms = new ListDictionary();
            parms.Add(new FbParameter("PARENTGROUPID", FbDbType.Integer, 0), parentID);
            parms.Add(new FbParameter("INCLUDEPARENTROW", FbDbType.Integer, 0), includeparent);
            parms.Add(new FbParameter("SPACER", FbDbType.VarChar, 999), Spacer);
            string StoredProcName = "GETPERSONNELGROUPSHIERARCHY";
            this.LoadFromSql(StoredProcName, parms);
            addHierarchyColumn();
        }
        #endregion

        #region private methods

        private void addHierarchyColumn()
        {
            dataView = new DataView(this.DefaultView.Table.Copy());
            addColumn(ColumnNames.Hierarchy);
            this.Rewind();
            do
            {
                if (this.DataRow[ColumnNames.PersonnelGroupName] == DBNull.Value)
                {
                    this.DataRow[ColumnNames.PersonnelGroupName] = string.Empty;
                }
                // A row with no parent gets the literal path 'All Groups'. Only rows with a parent
                // are indented, and a child named exactly 'All Groups' is not.
                if (this.DataRow[ColumnNames.ParentID] != DBNull.Value)
                {
                    this.DataRow[ColumnNames.Hierarchy]
                    = getParentGroupNames((int)this.DataRow[ColumnNames.ParentID], (string)this.DataRow[ColumnNames.PersonnelGroupName]);

                    if (this.DataRow["PERSONNELGROUPNAME"].ToString() != "All Groups")
                    {
                        this.DataRow["PERSONNELGROUPNAME"] = this.Spacer + this.DataRow["PERSONNELGROUPNAME"];
                    }
                }
                else
                {
                    this.DataRow[ColumnNames.Hierarchy] = "All Groups";
                }
            } while (this.MoveNext());

        }

        /// <summary>
        /// Climbs one level per call, adding each parent in front. Example: 'Nurses' with parent 5
        /// 'Clinical', whose parent 1 'Corporate' has none, gives 'Clinical &gt;&gt; Nurses', then
        /// 'Corporate &gt;&gt; Clinical &gt;&gt; Nurses'. If any parent ID isn't found, the empty
        /// string returned at that level replaces the whole path.
        /// </summary>
        private string getParentGroupNames(int ParentGroupID, string GroupName)
        {
            string hierarchy = String.Empty;

            // The filter on the shared snapshot is reset by the deeper call, so the parent's
            // values are read before recursing.
            dataView.RowFilter = ColumnNames.PersonnelGroupID + " = " + ParentGroupID;
            if (dataView.Count > 0)
            {
                hierarchy = dataView[0]["PERSONNELGROUPNAME"] + " >> " + GroupName.TrimStart();

                if (dataView[0][ColumnNames.ParentID] != DBNull.Value)
                {
                    hierarchy = getParentGroupNames((int)dataView[0][ColumnNames.ParentID], hierarchy);
                }

            }
            return hierarchy;
        }

        private void addColumn(string ColumnName)
        {

            if (!this.DefaultView.Table.Columns.Contains(ColumnName))
            {
                DataColumn c = new DataColumn();
                c.ColumnName = ColumnName;
                this.DefaultView.Table.Columns.Add(c);
            }
        }

        #endregion
    }
    #endregion
}
