/*
 * Loads the course category tree from the GETCOURSECATEGORYHIERARCHY stored procedure and adds a
 * HIERARCHY column to each row. Load must run first. addHierarchyColumn then copies the loaded
 * rows into a private DataView and walks every row. Rows with a parent are indented and get their
 * full ancestor path from the recursive getParentCategoryNames, which uses that view as a lookup
 * by child ID. Rows without a parent get "All Categories".
 */
using System;
using System.Collections.Specialized;
using System.Data;
using MyGeneration;

using DAL = TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL.SelectionFields 
{
	public class CourseCategorySelectionValues: MyGeneration.dOOdads.FirebirdSqlEntity
	{
		private DataView dataView;
		/// <summary>
		/// Prepended to child names for indentation and also passed to the procedure;
		/// getParentCategoryNames trims leading spaces so the indent never appears inside a path.
		/// </summary>
		private string Spacer = "     ";

		public CourseCategorySelectionValues () 
		{	
			this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;				
		}
		
		public void Load()
		{
			int parentID = -1;
			int includeParent = 1;

			ListDictionary parameters = new ListDictionary();
			parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("PARENCATEGORYID", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0), parentID);
			parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("INCLUDEPARENTROW", FirebirdSql.Data.FirebirdClient.FbDbType.Integer, 0), includeParent);
			parameters.Add(new FirebirdSql.Data.FirebirdClient.FbParameter("SPACER", FirebirdSql.Data.FirebirdClient.FbDbType.VarChar, 999), Spacer);

			string sqlCommand = "GETCOURSECATEGORYHIERARCHY";
			this.LoadFromSql(sqlCommand, parameters);
			this.addHierarchyColumn();
		}
		
		#region Private Utility Methods

		private void addHierarchyColumn()
		{
			// The copy is taken before any name is indented, so ancestor names looked up later are
			// the unmodified originals.
			this.dataView = new DataView(this.DefaultView.Table.Copy());

			this.addColumn("HIERARCHY");			
			this.Rewind();
			if(this.RowCount == 0) {
				return;
			}
			
			do
			{	
				// Null names become empty so the (string) cast below cannot fail on DBNull.
				if(this.DataRow["CATEGORYNAME"] == DBNull.Value) {
					this.DataRow["CATEGORYNAME"] = string.Empty;
				}

				if(this.DataRow["PARENTCOURSECATEGORYID"] != DBNull.Value) 
				{ 
					this.DataRow["HIERARCHY"] = getParentCategoryNames((int) this.DataRow["PARENTCOURSECATEGORYID"], (string) this.DataRow["CATEGORYNAME"]);
					
					// allow categories under EVERYTHING to
					// be indented
					if(this.DataRow["CATEGORYNAME"].ToString() != "All Categories") {
						this.DataRow["CATEGORYNAME"] = Spacer + this.DataRow["CATEGORYNAME"];
					}
				}
				else 
				{
					this.DataRow["HIERARCHY"] = "All Categories";						
				}
			} 
			while(this.MoveNext());
		}

		private string getParentCategoryNames(int ParentCategoryID, string CategoryName) 
		{
			string rowValue = string.Empty;			
			
			// Walks up one level per call. For example, child "Safety" with parent 5 named
			// "Plant", whose own parent is null, gives "Plant >> Safety". If no row matches the
			// parent ID, the result is empty, dropping CategoryName.
			this.dataView.RowFilter = "CHILDCATEGORYID = " + ParentCategoryID;

			if(this.dataView.Count > 0)
			{
				rowValue = this.dataView[0]["CATEGORYNAME"].ToString() + " >> " + CategoryName.TrimStart();
				
				if(this.dataView[0]["PARENTCOURSECATEGORYID"] != DBNull.Value)
				{
					rowValue = getParentCategoryNames((int) this.dataView[0]["PARENTCOURSECATEGORYID"], rowValue);
				}
			}

			return rowValue;
		}

		private void addColumn(string ColumnName) 
		{
			// The column is added only if absent, so a repeated call does not fail on a duplicate
			// name.
			if(!this.DefaultView.Table.Columns.Contains(ColumnName))
			{						
				DataColumn column = new DataColumn();
				column.ColumnName = ColumnName;
				this.DefaultView.Table.Columns.Add(column);
			}		
		}

		#endregion

		#region Private Classes
		public class ColumnNames
		{
			public const string CategoryID = "CHILDCATEGORYID";
			public const string CategoryName = "CATEGORYNAME";			
			public const string ParentCategoryID = "PARENTCOURSECATEGORYID";
			public const string SortOrder = "SORTORDER";
			public const string Hierarchy = "HIERARCHY";
		}
		#endregion
										
	}
}
