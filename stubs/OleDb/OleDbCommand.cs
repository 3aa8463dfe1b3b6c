// Stand-in for the Jet OLE DB provider's command, parameters and data reader (System.Data.OleDb.OleDbCommand,
// OleDbParameter, OleDbParameterCollection, OleDbType, OleDbDataReader) over Mono.Data.Sqlite. The Jet SQL the
// program sends is turned into SQLite's: parameter markers ("?" or "@name") bind by position as in OLE DB,
// @@IDENTITY is last_insert_rowid(), "SELECT TOP n" is a LIMIT. Jet has no 64-bit integers, so SQLite's integers
// come back as Int32.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal enum OleDbType
	{
		Empty = 0,
		SmallInt = 2,
		Integer = 3,
		Single = 4,
		Double = 5,
		Date = 7,
		Boolean = 11,
		UnsignedTinyInt = 17,
		BigInt = 20,
		Guid = 72,
		Binary = 128,
		VarChar = 200,
	}

	internal sealed class OleDbCommand : DbCommand
	{
		string _commandText;
		OleDbConnection _connection;
		OleDbTransaction _transaction;
		OleDbParameterCollection _parameters = new OleDbParameterCollection();

		public OleDbCommand() : this(string.Empty, null) { }

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			_commandText = commandText;
			_connection = connection;
			UpdatedRowSource = UpdateRowSource.Both;
			CommandType = CommandType.Text;
		}

		public override string CommandText
		{
			get { return _commandText; }
			set { _commandText = value; }
		}

		/// <summary>
		/// CommandTimeout is stored but never used, and it starts at 0 here, whereas OleDbCommand's
		/// default is 30 seconds.
		/// </summary>
		public override int CommandTimeout { get; set; }
		public override CommandType CommandType { get; set; }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }

		public new OleDbConnection Connection
		{
			get { return _connection; }
			set { _connection = value; }
		}

		protected override DbConnection DbConnection
		{
			get { return _connection; }
			set { _connection = (OleDbConnection)value; }
		}

		public new OleDbTransaction Transaction
		{
			get { return _transaction; }
			set { _transaction = value; }
		}

		protected override DbTransaction DbTransaction
		{
			get { return _transaction; }
			set { _transaction = (OleDbTransaction)value; }
		}

		public new OleDbParameterCollection Parameters { get { return _parameters; } }
		protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }

		public new OleDbParameter CreateParameter()
		{
			return new OleDbParameter();
		}

		protected override DbParameter CreateDbParameter()
		{
			return CreateParameter();
		}

		/// <summary>
		/// Cancel and Prepare do nothing here. OleDbCommand's Prepare builds a prepared form on the
		/// data source and throws InvalidOperationException when the connection isn't open.
		/// </summary>
		public override void Cancel() { }
		public override void Prepare() { }

		public override int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = Translate())
				return cmd.ExecuteNonQuery();
		}

		public override object ExecuteScalar()
		{
			using (OleDbDataReader reader = ExecuteReader())
				return reader.Read() && reader.FieldCount > 0 ? reader.GetValue(0) : null;
		}

		public new OleDbDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			SqliteCommand cmd = Translate();
			return new OleDbDataReader(cmd, cmd.ExecuteReader(behavior));
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return ExecuteReader(behavior);
		}

		// The SQLite command for the Jet text, with the parameters' values bound in marker order.
		SqliteCommand Translate()
		{
			if (_connection == null || _connection.State != ConnectionState.Open)
				throw new InvalidOperationException("ExecuteReader requires an open connection.");
			StringBuilder sql = new StringBuilder();
			string text = _commandText ?? string.Empty;
			string limit = null;
			int markers = 0;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (c == '\'' || c == '[' || c == '"')
				{
					// literals and bracketed names are copied as they stand
					char end = c == '[' ? ']' : c;
					int j = text.IndexOf(end, i + 1);
					if (j < 0)
						j = text.Length - 1;
					sql.Append(text, i, j - i + 1);
					i = j;
				}
				else if (c == '@' && string.Compare(text, i, "@@IDENTITY", 0, 10, StringComparison.OrdinalIgnoreCase) == 0)
				{
					sql.Append("last_insert_rowid()");
					i += 9;
				}
				else if (c == '?' || (c == '@' && i + 1 < text.Length && IsNameChar(text[i + 1])))
				{
					while (c == '@' && i + 1 < text.Length && IsNameChar(text[i + 1]))
						i++;
					sql.Append('?');
					markers++;
				}
				else if (IsWordAt(text, i, "TOP") && sql.ToString().TrimEnd().EndsWith("SELECT", StringComparison.OrdinalIgnoreCase))
				{
					int j = i + 3;
					while (j < text.Length && char.IsWhiteSpace(text[j]))
						j++;
					int k = j;
					while (k < text.Length && char.IsDigit(text[k]))
						k++;
					limit = text.Substring(j, k - j);
					i = k - 1;
				}
				else
					sql.Append(c);
			}
			if (limit != null)
				sql.Append(" LIMIT ").Append(limit);
			if (markers > _parameters.Count)
				throw new InvalidOperationException("No value given for one or more required parameters.");

			SqliteCommand cmd = new SqliteCommand(sql.ToString(), _connection.Inner);
			// Whatever transaction the connection has open is always used, and the command's own
			// Transaction property is ignored. OleDbCommand instead throws
			// InvalidOperationException when the connection has a pending local transaction that
			// the command's Transaction does not name.
			if (_connection.Transaction != null)
				cmd.Transaction = _connection.Transaction.Inner;
			for (int i = 0; i < markers; i++)
			{
				// A null Value is sent as DBNull here. OleDbCommand treats a null Value as no
				// value given, and the provider then reports the parameter as having no default
				// value.
				object value = _parameters[i].Value;
				if (value == null)
					value = DBNull.Value;
				else if (value is Enum)
					value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
				cmd.Parameters.Add(new SqliteParameter { Value = value });
			}
			return cmd;
		}

		static bool IsNameChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_';
		}

		static bool IsWordAt(string text, int i, string word)
		{
			return string.Compare(text, i, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) == 0
				&& (i == 0 || !IsNameChar(text[i - 1]))
				&& (i + word.Length >= text.Length || !IsNameChar(text[i + word.Length]));
		}
	}

	internal sealed class OleDbParameter : DbParameter
	{
		public OleDbParameter() { }

		public OleDbParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}

		public OleDbParameter(string name, OleDbType dataType, int size, string sourceColumn)
		{
			ParameterName = name;
			OleDbType = dataType;
			Size = size;
			SourceColumn = sourceColumn;
		}

		/// <summary>
		/// OleDbType, DbType, Size and Precision are only stored. Translate binds Value as it
		/// stands, whereas OleDbParameter uses them to convert the value it sends.
		/// </summary>
		public OleDbType OleDbType { get; set; }
		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
		public override object Value { get; set; }
		public new byte Precision { get; set; }

		public override void ResetDbType()
		{
			DbType = DbType.Object;
		}
	}

	internal sealed class OleDbParameterCollection : DbParameterCollection
	{
		List<OleDbParameter> _items = new List<OleDbParameter>();

		public new OleDbParameter this[int index]
		{
			get { return _items[index]; }
			set { _items[index] = value; }
		}

		public new OleDbParameter this[string name]
		{
			get
			{
				int i = IndexOf(name);
				if (i < 0)
					throw new IndexOutOfRangeException("No parameter named " + name + ".");
				return _items[i];
			}
			set { _items[IndexOf(name)] = value; }
		}

		/// <summary>
		/// Add and the Add(object) overload below append anything, null included.
		/// OleDbParameterCollection throws ArgumentNullException for null and ArgumentException for
		/// a parameter already held by another collection.
		/// </summary>
		public OleDbParameter Add(OleDbParameter value)
		{
			_items.Add(value);
			return value;
		}

		public OleDbParameter Add(string name, OleDbType dataType, int size, string sourceColumn)
		{
			return Add(new OleDbParameter(name, dataType, size, sourceColumn));
		}

		public OleDbParameter AddWithValue(string name, object value)
		{
			return Add(new OleDbParameter(name, value));
		}

		public override int Add(object value)
		{
			_items.Add((OleDbParameter)value);
			return _items.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (object o in values)
				Add(o);
		}

		public override int Count { get { return _items.Count; } }
		public override object SyncRoot { get { return ((ICollection)_items).SyncRoot; } }
		public override void Clear() { _items.Clear(); }
		public override bool Contains(object value) { return _items.Contains(value as OleDbParameter); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
		public override IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
		public override int IndexOf(object value) { return _items.IndexOf(value as OleDbParameter); }
		public override void Insert(int index, object value) { _items.Insert(index, (OleDbParameter)value); }
		public override void Remove(object value) { _items.Remove(value as OleDbParameter); }
		public override void RemoveAt(int index) { _items.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { _items.RemoveAt(IndexOf(parameterName)); }

		public override int IndexOf(string parameterName)
		{
			return _items.FindIndex(delegate(OleDbParameter p) { return string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase); });
		}

		protected override DbParameter GetParameter(int index) { return _items[index]; }
		protected override DbParameter GetParameter(string parameterName) { return this[parameterName]; }
		protected override void SetParameter(int index, DbParameter value) { _items[index] = (OleDbParameter)value; }
		protected override void SetParameter(string parameterName, DbParameter value) { this[parameterName] = (OleDbParameter)value; }
	}

	internal sealed class OleDbDataReader : DbDataReader
	{
		SqliteCommand _command;
		SqliteDataReader _reader;

		internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
		{
			_command = command;
			_reader = reader;
		}

		public override int Depth { get { return 0; } }
		public override int FieldCount { get { return _reader.FieldCount; } }
		public override bool HasRows { get { return _reader.HasRows; } }
		public override bool IsClosed { get { return _reader.IsClosed; } }
		public override int RecordsAffected { get { return _reader.RecordsAffected; } }
		public override object this[int ordinal] { get { return GetValue(ordinal); } }
		public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

		public override bool Read() { return _reader.Read(); }
		public override bool NextResult() { return _reader.NextResult(); }

		public override void Close()
		{
			_reader.Close();
			_command.Dispose();
		}

		public override string GetName(int ordinal) { return _reader.GetName(ordinal); }
		public override int GetOrdinal(string name) { return _reader.GetOrdinal(name); }
		public override string GetDataTypeName(int ordinal) { return _reader.GetDataTypeName(ordinal); }

		public override Type GetFieldType(int ordinal)
		{
			Type t = _reader.GetFieldType(ordinal);
			return t == typeof(long) ? typeof(int) : t;
		}

		public override object GetValue(int ordinal)
		{
			object value = _reader.GetValue(ordinal);
			// A value outside Int32's range wraps: 4294967297 (2^32 + 1) reads as 1.
			return value is long ? (object)unchecked((int)(long)value) : value;
		}

		public override int GetValues(object[] values)
		{
			int n = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < n; i++)
				values[i] = GetValue(i);
			return n;
		}

		public override bool IsDBNull(int ordinal) { return _reader.IsDBNull(ordinal); }
		/// <summary>
		/// The typed getters convert through Convert, so GetInt32 on a text column holding "12"
		/// gives 12. OleDbDataReader does no conversion and throws InvalidCastException when the
		/// column's type differs.
		/// </summary>
		public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
		public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
		public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
		public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
		public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
		public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
		public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
		public override Guid GetGuid(int ordinal) { return _reader.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
		public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
		public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
		public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return _reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

		public override DataTable GetSchemaTable()
		{
			DataTable schema = _reader.GetSchemaTable();
			DataColumn type = schema.Columns["DataType"];
			type.ReadOnly = false;
			foreach (DataRow row in schema.Rows)
				if ((Type)row[type] == typeof(long))
					row[type] = typeof(int);
			return schema;
		}
	}
}
