// A small stand-in for the maker's TelreRo.Common library, written from its callers in Training Manager's BLL.
using System;
using System.Data;
using System.IO;

namespace TelreRo.Common
{
	/// <summary>
	/// Assorted string and data helpers.
	/// </summary>
	public class Utilities
	{
		/// <summary>
		/// Doubles single quotes so the text can go inside an SQL string literal.
		/// </summary>
		public static string EscapeApostrophes(string text)
		{
			return text == null ? null : text.Replace("'", "''");
		}

		/// <summary>
		/// Replaces each character that is invalid in a path with the replacement.
		/// </summary>
		public static string SanitizeFilename(string filename, string replacement)
		{
			if (filename == null)
			{
				return null;
			}
			foreach (char c in Path.GetInvalidPathChars())
			{
				filename = filename.Replace(c.ToString(), replacement ?? string.Empty);
			}
			return filename;
		}

		/// <summary>
		/// Replaces each DateTime column by a string column of the same name and position
		/// holding the value as text; DBNull stays DBNull.
		/// </summary>
		public static void ConvertDateTimeColumnsToTextFormat(ref DataTable table)
		{
			DataTable newTable = new DataTable(table.TableName);
			foreach (DataColumn column in table.Columns)
			{
				Type type = column.DataType == typeof(DateTime) ? typeof(string) : column.DataType;
				newTable.Columns.Add(column.ColumnName, type);
			}
			foreach (DataRow row in table.Rows)
			{
				object[] values = row.ItemArray;
				for (int i = 0; i < values.Length; i++)
				{
					if (values[i] is DateTime)
					{
						values[i] = ((DateTime)values[i]).ToString();
					}
				}
				newTable.Rows.Add(values);
			}
			table = newTable;
		}
	}
}
