using System;
using System.Collections;
using System.Data;
using System.IO;
using MyGeneration.dOOdads;
using TelreRo.Common;
using TelreRo.Common.Csv;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Copies the records of a CSV file into a business entity, field by field,
	/// as the source columns are mapped to the destination fields.
	/// </summary>
	public class BusinessEntityImporterBase
	{
		/// <summary>
		/// Occurs when a field value cannot be set and is skipped.
		/// </summary>
		public static event EventHandler FieldSkipped;

		public static CachedCsvReader CsvFile;
		public static ArrayList SourceColumns = new ArrayList();
		public static ArrayList DestinationColumns = new ArrayList();
		public static string ImportErrorLog;

		protected BusinessEntity BusinessEntity;

		/// <summary>
		/// Returns the number of the source column mapped to the field, -1 when unmapped.
		/// </summary>
		protected int getSourceColumnNumber(string fieldName)
		{
			for (int i = 0; i < DestinationColumns.Count; i++)
			{
				if (((DestinationFieldInfo)DestinationColumns[i]).FieldName == fieldName)
				{
					return ((SourceFieldInfo)SourceColumns[i]).FieldNumber;
				}
			}
			return -1;
		}

		/// <summary>
		/// Copies the current CSV record into the entity's current row.
		/// </summary>
		protected void CopyCsvRowToBusinessEntity(BusinessEntity entity)
		{
			for (int i = 0; i < DestinationColumns.Count; i++)
			{
				DestinationFieldInfo fi = (DestinationFieldInfo)DestinationColumns[i];
				if (string.IsNullOrEmpty(fi.ColumnName))
				{
					continue;
				}
				string value = CsvFile[((SourceFieldInfo)SourceColumns[i]).FieldNumber].Trim();
				try
				{
					if (value.Length == 0)
					{
						entity.SetColumnNull(fi.ColumnName);
					}
					else if (fi.FieldType == "Lookup" || fi.FieldType == "PickList")
					{
						entity.DataRow[fi.ColumnName] = SchemaVersion.CaseInsensitiveLookupValue(
							fi.SourceTable, fi.SourceDisplayField, cut(value, fi), fi.SourceValueField);
					}
					else
					{
						Type type = entity.DataTable.Columns[fi.ColumnName].DataType;
						entity.DataRow[fi.ColumnName] = type == typeof(string) ? cut(value, fi) : Convert.ChangeType(value, type);
					}
				}
				catch (Exception ex)
				{
					ExceptionLogger.Log("Field " + fi.FieldName + " skipped (" + value + "): " + ex.Message, ImportErrorLog);
					if (FieldSkipped != null)
					{
						FieldSkipped(null, null);
					}
				}
			}
		}

		private static string cut(string value, DestinationFieldInfo fi)
		{
			return (fi.MaxFieldLength > 0 && value.Length > fi.MaxFieldLength) ? value.Remove(fi.MaxFieldLength) : value;
		}

		/// <summary>
		/// Adds the values of the pick-list fields that the PickList table lacks.
		/// </summary>
		protected void AddMissingPickListValues(CachedCsvReader csv)
		{
			for (int i = 0; i < DestinationColumns.Count; i++)
			{
				DestinationFieldInfo fi = (DestinationFieldInfo)DestinationColumns[i];
				if (fi.FieldType != "PickList")
				{
					continue;
				}
				foreach (object val in csv.GetDistinctValues(((SourceFieldInfo)SourceColumns[i]).FieldNumber))
				{
					string value = cut(val.ToString().Trim(), fi);
					try
					{
						SchemaVersion.CaseInsensitiveLookupValue(fi.SourceTable, fi.SourceDisplayField, value, fi.SourceValueField);
					}
					catch (MissingLookUpException)
					{
						if (value.Length > 0)
						{
							PickList pickList = new PickList();
							pickList.AddNew();
							pickList.PickListType_ID = (int)fi.PickListType;
							pickList.PickListValue = value;
							pickList.Save();
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the ID of the person whose number or "Last, First" name is given.
		/// </summary>
		protected int getPersonnelID(string text)
		{
			Personnel people = new Personnel();
			people.LoadAll();
			string value = Utilities.EscapeApostrophes(text.Trim());
			people.Filter = "PersonnelBarcode = '" + value + "' OR LastName + ', ' + FirstName = '" + value + "'";
			if (people.RowCount == 0)
			{
				throw new MissingPersonException("No person has the number or name '" + text + "'.");
			}
			return people.PersonnelID;
		}

		/// <summary>
		/// Starts a new import error log.
		/// </summary>
		protected void ClearImportErrorLog()
		{
			if (File.Exists(ImportErrorLog))
			{
				File.Delete(ImportErrorLog);
			}
		}
	}
}
