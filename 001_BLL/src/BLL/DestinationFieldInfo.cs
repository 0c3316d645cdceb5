namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Information about an import destination field: a field of the
	/// business entity that the import fills.
	/// </summary>
	public class DestinationFieldInfo
	{
		#region "Public Properties"
		/// <summary>
		/// Name of the import field, such as "Course Title".
		/// </summary>
		public string FieldName { get; set; }

		/// <summary>
		/// Column of the business entity that the field fills; empty when
		/// the importer reads the field itself.
		/// </summary>
		public string ColumnName { get; set; }

		/// <summary>
		/// "Text", "Date", "Lookup" or "PickList".
		/// </summary>
		public string FieldType { get; set; }

		/// <summary>
		/// Longest value the column holds.
		/// </summary>
		public int MaxFieldLength { get; set; }

		/// <summary>
		/// For lookups: table, display field and value field where the value is looked up.
		/// </summary>
		public string SourceTable { get; set; }
		public string SourceDisplayField { get; set; }
		public string SourceValueField { get; set; }

		/// <summary>
		/// For pick lists: the type of the pick-list values that missing values are added as.
		/// </summary>
		public PickList.PickListTypeOfValues PickListType { get; set; }

		#endregion

		#region "Public Methods"

		/// <summary>
		/// Returns field name.
		/// </summary>
		public override string ToString()
		{
			return FieldName;
		}

		#endregion
	}
}
