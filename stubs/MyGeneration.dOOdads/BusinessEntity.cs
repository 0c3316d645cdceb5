// A small working stand-in for the MyGeneration dOOdads framework, written from its
// callers in Training Manager's DAL and BLL: an entity over one DataTable and its view.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace MyGeneration.dOOdads
{
	/// <summary>
	/// Business entity: the rows of one table, view or procedure, walked row by row.
	/// </summary>
	public abstract class BusinessEntity
	{
		private const DataViewRowState ViewRows = DataViewRowState.CurrentRows | DataViewRowState.Deleted;
		private DataTable _dataTable;
		private DataView _view;
		private int _position;
		private DynamicQuery _query;
		private DataRow _savingRow;
		private static readonly Dictionary<string, TableInfo> _tables = new Dictionary<string, TableInfo>();

		public string ConnectionString { get; set; }
		public string QuerySource { get; set; }
		public string MappingName { get; set; }

		public DynamicQuery Query
		{
			get
			{
				if (_query == null)
				{
					_query = new DynamicQuery(this);
				}
				return _query;
			}
		}

		public DataTable DataTable
		{
			get { return _dataTable; }
		}

		public DataView DefaultView
		{
			get { return _view; }
		}

		/// <summary>
		/// The current row, null when there is none.
		/// </summary>
		public DataRow DataRow
		{
			get { return (_view == null || _position >= _view.Count) ? null : _view[_position].Row; }
		}

		public int RowCount
		{
			get { return _view == null ? 0 : _view.Count; }
		}

		public string Filter
		{
			get { return _view == null ? string.Empty : _view.RowFilter; }
			set { setView(value, Sort); }
		}

		public string Sort
		{
			get { return _view == null ? string.Empty : _view.Sort; }
			set { setView(Filter, value); }
		}

		private void setView(string filter, string sort)
		{
			// a new view each time, so that a MemberwiseClone keeps its own
			_view = new DataView(_dataTable, filter, sort, ViewRows);
			_position = 0;
		}

		private void SetDataTable(DataTable table)
		{
			_dataTable = table;
			setView(string.Empty, string.Empty);
		}

		public void Rewind()
		{
			_position = 0;
		}

		public bool MoveNext()
		{
			if (_position + 1 >= RowCount)
			{
				return false;
			}
			_position++;
			return true;
		}

		public virtual void FlushData()
		{
			_dataTable = null;
			_view = null;
			_position = 0;
			_query = null;
		}

		public virtual void AddNew()
		{
			if (_dataTable == null)
			{
				LoadFromRawSql("SELECT * FROM \"" + QuerySource + "\" WHERE 1 = 0");
			}
			DataRow row = _dataTable.NewRow();
			_dataTable.Rows.Add(row);
			for (_position = 0; _position < _view.Count && _view[_position].Row != row; _position++)
			{
			}
		}

		public void MarkAsDeleted()
		{
			DataRow.Delete();
		}

		public void AcceptChanges()
		{
			_dataTable.AcceptChanges();
		}

		public void RejectChanges()
		{
			if (_dataTable != null)
			{
				_dataTable.RejectChanges();
				_position = 0;
			}
		}

		public bool IsColumnNull(string columnName)
		{
			return DataRow == null || DataRow.IsNull(columnName);
		}

		public void SetColumnNull(string columnName)
		{
			DataRow[columnName] = DBNull.Value;
		}

		#region Typed accessors
		protected int Getint(string columnName) { return Convert.ToInt32(DataRow[columnName]); }
		protected void Setint(string columnName, int value) { DataRow[columnName] = value; }
		protected string GetintAsString(string columnName) { return Getint(columnName).ToString(); }
		protected int SetintAsString(string columnName, string value) { return Convert.ToInt32(value); }
		protected DateTime GetDateTime(string columnName) { return (DateTime)DataRow[columnName]; }
		protected void SetDateTime(string columnName, DateTime value) { DataRow[columnName] = value; }
		protected string GetDateTimeAsString(string columnName) { return GetDateTime(columnName).ToString(); }
		protected DateTime SetDateTimeAsString(string columnName, string value) { return Convert.ToDateTime(value); }
		protected string Getstring(string columnName) { return Convert.ToString(DataRow[columnName]); }
		protected void Setstring(string columnName, string value) { DataRow[columnName] = (object)value ?? DBNull.Value; }
		protected string GetstringAsString(string columnName) { return Getstring(columnName); }
		protected string SetstringAsString(string columnName, string value) { return value; }
		protected byte[] GetbyteArray(string columnName) { return (byte[])DataRow[columnName]; }
		protected void SetbyteArray(string columnName, byte[] value) { DataRow[columnName] = value; }
		#endregion

		#region Loading
		internal FbConnection OpenConnection()
		{
			FbConnection connection = new FbConnection(ConnectionString);
			connection.Open();
			return connection;
		}

		internal bool Fill(string sql, IList values)
		{
			DataTable table = new DataTable(MappingName);
			using (FbConnection connection = OpenConnection())
			using (FbCommand command = createCommand(sql, values, connection, null))
			{
				if (sql.TrimStart().StartsWith("SELECT", StringComparison.OrdinalIgnoreCase))
				{
					new FbDataAdapter(command).Fill(table);
				}
				else
				{
					command.ExecuteNonQuery();
				}
			}
			SetDataTable(table);
			return RowCount > 0;
		}

		private static FbCommand createCommand(string sql, IList values, FbConnection connection, FbTransaction transaction)
		{
			FbCommand command = new FbCommand(sql.Trim().TrimEnd(';'), connection, transaction);
			for (int i = 0; values != null && i < values.Count; i++)
			{
				command.Parameters.Add(new FbParameter("@p" + i, values[i] ?? DBNull.Value));
			}
			return command;
		}

		private static string procedureCall(string procedure, ListDictionary parameters, out ArrayList values)
		{
			values = new ArrayList();
			string list = string.Empty;
			if (parameters != null)
			{
				foreach (DictionaryEntry entry in parameters)
				{
					list += (values.Count == 0 ? "" : ", ") + "@p" + values.Count;
					values.Add(entry.Value);
				}
			}
			return procedure + (values.Count == 0 ? "" : "(" + list + ")");
		}

		/// <summary>
		/// Runs the SQL text, {0}... replaced by the arguments; a SELECT fills the entity.
		/// </summary>
		public bool LoadFromRawSql(string rawSql, params object[] parameters)
		{
			return Fill(parameters.Length == 0 ? rawSql : string.Format(rawSql, parameters), null);
		}

		/// <summary>
		/// Fills the entity from a selectable stored procedure.
		/// </summary>
		public bool LoadFromSql(string storedProcedure, ListDictionary parameters)
		{
			ArrayList values;
			return Fill("SELECT * FROM " + procedureCall(storedProcedure, parameters, out values), values);
		}

		/// <summary>
		/// Executes a stored procedure and returns its first output value.
		/// </summary>
		public object LoadFromSqlScalar(string storedProcedure, ListDictionary parameters = null)
		{
			ArrayList values;
			using (FbConnection connection = OpenConnection())
			using (FbCommand command = createCommand("EXECUTE PROCEDURE " + procedureCall(storedProcedure, parameters, out values), values, connection, null))
			{
				return command.ExecuteScalar();
			}
		}

		/// <summary>
		/// Executes a stored procedure and returns the number of rows it affected.
		/// </summary>
		public int LoadFromSqlNoExec(string storedProcedure, ListDictionary parameters)
		{
			ArrayList values;
			using (FbConnection connection = OpenConnection())
			using (FbCommand command = createCommand("EXECUTE PROCEDURE " + procedureCall(storedProcedure, parameters, out values), values, connection, null))
			{
				return command.ExecuteNonQuery();
			}
		}
		#endregion

		#region Saving
		/// <summary>
		/// Writes the added, changed and deleted rows in one transaction, then accepts them.
		/// </summary>
		public virtual void Save()
		{
			if (_dataTable == null)
			{
				return;
			}
			TableInfo info = tableInfo();
			using (FbConnection connection = OpenConnection())
			using (FbTransaction transaction = connection.BeginTransaction())
			{
				foreach (DataRow row in _dataTable.Rows)
				{
					if (row.RowState == DataRowState.Unchanged)
					{
						continue;
					}
					_savingRow = row;
					FbCommand command = (FbCommand)(row.RowState == DataRowState.Added ? GetInsertCommand()
						: row.RowState == DataRowState.Deleted ? GetDeleteCommand() : GetUpdateCommand());
					if (command == null)
					{
						throw new InvalidOperationException(QuerySource + " cannot be saved.");
					}
					command.Connection = connection;
					command.Transaction = transaction;
					object key = command.ExecuteScalar();
					if (row.RowState == DataRowState.Added && key != null && key != DBNull.Value)
					{
						row[info.Key] = key;
					}
				}
				transaction.Commit();
			}
			_savingRow = null;
			_dataTable.AcceptChanges();
		}

		private class TableInfo
		{
			public string Key;
			public List<string> Columns = new List<string>();
		}

		private TableInfo tableInfo()
		{
			lock (_tables)
			{
				TableInfo info;
				if (_tables.TryGetValue(QuerySource, out info))
				{
					return info;
				}
				info = new TableInfo();
				string sql = "SELECT TRIM(rf.RDB$FIELD_NAME), (SELECT FIRST 1 TRIM(s.RDB$FIELD_NAME) FROM RDB$RELATION_CONSTRAINTS c"
					+ " JOIN RDB$INDEX_SEGMENTS s ON s.RDB$INDEX_NAME = c.RDB$INDEX_NAME WHERE c.RDB$RELATION_NAME = rf.RDB$RELATION_NAME"
					+ " AND c.RDB$CONSTRAINT_TYPE = 'PRIMARY KEY') FROM RDB$RELATION_FIELDS rf JOIN RDB$FIELDS f ON f.RDB$FIELD_NAME = rf.RDB$FIELD_SOURCE"
					+ " WHERE rf.RDB$RELATION_NAME = @p0 AND f.RDB$COMPUTED_BLR IS NULL ORDER BY rf.RDB$FIELD_POSITION";
				using (FbConnection connection = OpenConnection())
				using (FbCommand command = createCommand(sql, new object[] { QuerySource }, connection, null))
				using (FbDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						info.Columns.Add(reader.GetString(0));
						info.Key = reader.IsDBNull(1) ? null : reader.GetString(1);
					}
				}
				_tables[QuerySource] = info;
				return info;
			}
		}

		protected virtual IDbCommand GetInsertCommand()
		{
			TableInfo info = tableInfo();
			ArrayList values = new ArrayList();
			string columns = string.Empty, parameters = string.Empty;
			foreach (string column in info.Columns)
			{
				if (_dataTable.Columns.Contains(column) && !_savingRow.IsNull(column))
				{
					columns += (values.Count == 0 ? "\"" : ", \"") + column + "\"";
					parameters += (values.Count == 0 ? "@p" : ", @p") + values.Count;
					values.Add(_savingRow[column]);
				}
			}
			return createCommand("INSERT INTO \"" + QuerySource + "\" (" + columns + ") VALUES (" + parameters
				+ ") RETURNING \"" + info.Key + "\"", values, null, null);
		}

		protected virtual IDbCommand GetUpdateCommand()
		{
			TableInfo info = tableInfo();
			ArrayList values = new ArrayList();
			string set = string.Empty;
			foreach (string column in info.Columns)
			{
				if (_dataTable.Columns.Contains(column)
					&& !_savingRow[column, DataRowVersion.Original].Equals(_savingRow[column, DataRowVersion.Current]))
				{
					set += (values.Count == 0 ? "\"" : ", \"") + column + "\" = @p" + values.Count;
					values.Add(_savingRow[column]);
				}
			}
			if (values.Count == 0)
			{
				// nothing changed: a statement that writes nothing
				return createCommand("SELECT NULL FROM RDB$DATABASE", values, null, null);
			}
			values.Add(_savingRow[info.Key, DataRowVersion.Original]);
			return createCommand("UPDATE \"" + QuerySource + "\" SET " + set + " WHERE \"" + info.Key + "\" = @p" + (values.Count - 1), values, null, null);
		}

		protected virtual IDbCommand GetDeleteCommand()
		{
			TableInfo info = tableInfo();
			return createCommand("DELETE FROM \"" + QuerySource + "\" WHERE \"" + info.Key + "\" = @p0",
				new object[] { _savingRow[info.Key, DataRowVersion.Original] }, null, null);
		}
		#endregion
	}
}
