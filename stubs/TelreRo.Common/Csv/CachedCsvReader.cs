// A small stand-in for the maker's TelreRo.Common library, written from its callers in Training Manager's BLL.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using CsvHelper;
using CsvHelper.Configuration;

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
			using (StreamReader reader = new StreamReader(path))
			using (CsvParser parser = new CsvParser(reader, new CsvConfiguration(CultureInfo.InvariantCulture) { TrimOptions = TrimOptions.Trim }))
			{
				while (parser.Read())
				{
					records.Add(parser.Record);
				}
			}
			if (hasHeaders && records.Count > 0)
			{
				records.RemoveAt(0);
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
