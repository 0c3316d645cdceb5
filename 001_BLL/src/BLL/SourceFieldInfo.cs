namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Information about an import source field. An import source
	/// field comes from either an Acess DB or an Excel spreadsheet.
	/// </summary>
	public class SourceFieldInfo
	{
		#region "Private Vars"

		private string fieldName;
		/// <summary>
		/// Not validated. Its meaning depends on the source the field came from.
		/// </summary>
		private int fieldNumber;

		#endregion

		#region "Public Properties"
		/// <summary>
		/// Name of the source field being imported from, such as
		/// an Access database column name or an Excel spreadsheet
		/// column name.
		/// </summary>
		public string FieldName
		{
			get
			{
				return fieldName;
			}
			set
			{
				fieldName = value;
			}
		}

		/// <summary>
		/// Number of the field (column) in the source. Depending
		/// on the source, may be the column number in an Access
		/// database or the column number in an Excel spreadsheet.
		/// </summary>
		public int FieldNumber
		{
			get
			{
				return fieldNumber;
			}
			set
			{
				fieldNumber = value;
			}
		}

		#endregion

		#region "Private / Protected Methods"

		#endregion

		#region "Constructors"

		/// <summary>
		/// Default constructor of the SourceFieldInfo class.
		/// </summary>
		public SourceFieldInfo()
		{

		}

		#endregion
		
		#region "Public Methods"

        /// <summary>
        /// Returns field name.
        /// </summary>
        /// <returns></returns>
		public override string ToString()
		{
			// Lets list controls show the field name. Returns null if FieldName was never set.
			return FieldName;
		}

		#endregion
	}
}
