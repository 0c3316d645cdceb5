using System;
using System.Data;
using TelreRo.TrainingManager.DAL;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL.SelectionFields
{
	/// <summary>
	/// Used in the mult-select drop down for selecting users and course roles.
	/// </summary>
	public class CourseSelectionValues : _COURSEPICKLIST
	{
		public CourseSelectionValues()
		{
			this.ConnectionString = TelreRoDatabase.ConnectionString;
		}

		/// <summary>
		/// Load only the active requiredcourse IDs and names.
		/// </summary>
		/// <returns>True if data was found, false otherwise.</returns>
		public bool LoadActive()
		{
			// The Where clause is not reset, so this status filter adds to any earlier conditions
			// on this object.
			this.Where.STATUS_ID.Value = Courses.Status.Active;
			this.Where.STATUS_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;

			return this.Query.Load();
		}

		/// <summary>
		/// Add the columns to the DefaultView.Table to sort the view (so inactive
		/// records appear at the bottom of the list), and to prefix the names of the
		/// courses with their status
		/// </summary>
		public void AddStatusAndSortColumns()
		{
			// Each column is added only if missing, so repeat calls add nothing.
			if (this.DefaultView.Table.Columns.Contains(CustomColumnNames.CourseTitleWithStatus) == false)
			{

				// The DataTable computes this column from Status_ID. Inactive courses get an
				// "[Inactive] " prefix and a null title becomes empty. Example: an inactive "Fire
				// Safety" shows as "[Inactive] Fire Safety".
				DataColumn titleColumn = new DataColumn();
				titleColumn.ColumnName = CustomColumnNames.CourseTitleWithStatus;
				string titleColumnExpression
					= string.Format("{0}", "IsNull(CourseTitle, '')");

				string inactiveTitleColumnExpression
					= string.Format("'[Inactive] '+{0}", "IsNull(CourseTitle, '')");

				// status 16 is inactive
				titleColumn.Expression = "iif(Status_ID = " + Courses.Status.Inactive
					+ "," + inactiveTitleColumnExpression
					+ "," + titleColumnExpression
					+ ")";

				this.DefaultView.Table.Columns.Add(titleColumn);
			}

			if (this.DefaultView.Table.Columns.Contains(CustomColumnNames.CourseTitleAndNumberWithStatus) == false)
			{

				DataColumn titleColumn = new DataColumn();
				titleColumn.ColumnName = CustomColumnNames.CourseTitleAndNumberWithStatus;
				string titleColumnExpression
					= string.Format("{0}", "IsNull(CourseTitleAndNumber, '')");

				string inactiveTitleColumnExpression
					= string.Format("'[Inactive] '+{0}", "IsNull(CourseTitleAndNumber, '')");

				// status 16 is inactive
				titleColumn.Expression = "iif(Status_ID = " + Courses.Status.Inactive
					+ "," + inactiveTitleColumnExpression
					+ "," + titleColumnExpression
					+ ")";

				this.DefaultView.Table.Columns.Add(titleColumn);
			}


			if (this.DefaultView.Table.Columns.Contains(CustomColumnNames.SortColumn) == false)
			{
				// Rows with a null or negative CourseID get 0, active courses get 2 and all others
				// get 3. An ascending sort therefore puts those rows first and inactive courses
				// last.
				DataColumn sortColumn = new DataColumn();
				sortColumn.ColumnName = CustomColumnNames.SortColumn;
				// status 15 is active
				sortColumn.Expression = "iif(IsNull([CourseID],-1) < 0,"
					+ "0, iif(Status_ID = " + Courses.Status.Active + ", 2, 3))";
				this.DefaultView.Table.Columns.Add(sortColumn);
			}
		}

		/// <summary>
		/// These names are the added DataTable column names. Bindings that use them must change
		/// along with them.
		/// </summary>
		public class CustomColumnNames
		{
			public const string CourseTitleWithStatus = "CourseTitleWithStatus";
			public const string CourseTitleAndNumberWithStatus = "CourseTitleAndNumberWithStatus";
			public const string SortColumn = "SortColumn";
		}
	}
}
