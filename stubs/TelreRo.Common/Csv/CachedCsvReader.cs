// A small stand-in for the maker's TelreRo.Common library, written from its callers in Training Manager's BLL.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TelreRo.Common.Csv
{
	/// <summary>
	/// Reads a whole CSV file into memory and steps through its records.
	/// </summary>
	public class CachedCsvReader
	{
		private readonly List<string[]> records = new List<string[]>();
		private int current = -1;

		/// <summary>
		/// Reads and caches every record of the file.
		/// </summary>
		public CachedCsvReader(string path, bool hasHeaders)
		{
			Parse(File.ReadAllText(path), records);
			if (hasHeaders && records.Count > 0)
			{
				records.RemoveAt(0);
			}
		}

		/// <summary>
		/// Splits CSV text into records: comma-delimited, fields in double quotes may hold
		/// commas, doubled quotes and line breaks, blank lines are skipped and fields trimmed.
		/// </summary>
		private static void Parse(string text, List<string[]> into)
		{
			List<string> fields = new List<string>();
			StringBuilder field = new StringBuilder();
			bool inQuotes = false;
			bool hasQuotes = false;
			for (int i = 0; i <= text.Length; i++)
			{
				char c = i < text.Length ? text[i] : '\n';
				if (inQuotes && i < text.Length)
				{
					if (c != '"')
					{
						field.Append(c);
					}
					else if (i + 1 < text.Length && text[i + 1] == '"')
					{
						field.Append('"');
						i++;
					}
					else
					{
						inQuotes = false;
					}
				}
				else if (c == '"' && field.ToString().Trim().Length == 0)
				{
					field.Length = 0;
					inQuotes = true;
					hasQuotes = true;
				}
				else if (c == ',')
				{
					fields.Add(field.ToString().Trim());
					field.Length = 0;
				}
				else if (c == '\r' || c == '\n')
				{
					if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
					{
						i++;
					}
					fields.Add(field.ToString().Trim());
					field.Length = 0;
					if (hasQuotes || fields.Count > 1 || fields[0].Length > 0)
					{
						into.Add(fields.ToArray());
					}
					fields.Clear();
					hasQuotes = false;
				}
				else
				{
					field.Append(c);
				}
			}
		}

		/// <summary>
		/// Positions the reader before the first data record.
		/// </summary>
		public void MoveToStart()
		{
			current = -1;
		}

		/// <summary>
		/// Advances to the next record; false once past the end.
		/// </summary>
		public bool ReadNextRecord()
		{
			if (current < records.Count)
			{
				current++;
			}
			return current < records.Count;
		}

		/// <summary>
		/// A field of the current record, or an empty string when the record is shorter.
		/// </summary>
		public string this[int field]
		{
			get
			{
				return current < 0 || current >= records.Count ? string.Empty : fieldOf(records[current], field);
			}
		}

		/// <summary>
		/// The distinct values of a column over all data records, in first-seen order.
		/// </summary>
		public ArrayList GetDistinctValues(int field)
		{
			ArrayList values = new ArrayList();
			foreach (string[] record in records)
			{
				string value = fieldOf(record, field);
				if (!values.Contains(value))
				{
					values.Add(value);
				}
			}
			return values;
		}

		private static string fieldOf(string[] record, int field)
		{
			return field >= 0 && field < record.Length ? record[field] : string.Empty;
		}
	}
}
