// A small stand-in for the maker's TelreRo.Common library, written from its callers in Training Manager's BLL.
using System.Data;

namespace TelreRo.Common
{
	/// <summary>
	/// Base class for the sources of data that can be exported.
	/// </summary>
	public abstract class ExportDataSourceBase
	{
		/// <summary>
		/// Creates the data source for the given database.
		/// </summary>
		protected ExportDataSourceBase(string connectionString)
		{
			ConnectionString = connectionString;
		}

		/// <summary>
		/// The connection string of the database to read from.
		/// </summary>
		public string ConnectionString { get; set; }

		/// <summary>
		/// The type of record chosen for export.
		/// </summary>
		public string SelectedRecordType { get; set; }

		/// <summary>
		/// The data filled in by <see cref="GetData"/>.
		/// </summary>
		public DataTable DataSource { get; set; }

		/// <summary>
		/// Fills <see cref="DataSource"/>.
		/// </summary>
		public abstract void GetData();
	}
}
