// Stand-in for the Jet OLE DB provider's connection (System.Data.OleDb.OleDbConnection and the types around it:
// transaction, connection-string builder, schema GUIDs). The database file named by "Data Source" is an SQLite file,
// opened through Mono.Data.Sqlite; GetOleDbSchemaTable answers from SQLite's own catalogue.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal sealed class OleDbConnection : DbConnection
	{
		string _connectionString = string.Empty;
		internal SqliteConnection Inner;
		internal OleDbTransaction Transaction;

		public OleDbConnection() { }

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public override string ConnectionString
		{
			get { return _connectionString; }
			// The string is stored unchecked, and only its Data Source is ever read, so Provider
			// is ignored. OleDbConnection parses the string when it is set and throws
			// ArgumentException when no Provider is named.
			set { _connectionString = value ?? string.Empty; }
		}

		public override string DataSource
		{
			get
			{
				DbConnectionStringBuilder b = new DbConnectionStringBuilder();
				b.ConnectionString = _connectionString;
				object o;
				return b.TryGetValue("Data Source", out o) ? Convert.ToString(o) : string.Empty;
			}
		}

		public override string Database { get { return string.Empty; } }
		public override string ServerVersion { get { return Inner == null ? string.Empty : Inner.ServerVersion; } }

		public override ConnectionState State
		{
			get { return Inner == null ? ConnectionState.Closed : Inner.State; }
		}

		/// <summary>
		/// Opens the database file; as with Jet, the file must exist and be a database.
		/// </summary>
		public override void Open()
		{
			if (State == ConnectionState.Open)
				throw new InvalidOperationException("The connection is already open.");
			string file = DataSource;
			// A missing file raises FileNotFoundException here, whereas OleDbConnection reports it
			// as an OleDbException from the provider.
			if (!System.IO.File.Exists(file))
				throw new System.IO.FileNotFoundException(string.Format("Could not find file '{0}'.", file), file);
			SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
			b.DataSource = file;
			b.FailIfMissing = true;
			b.BinaryGUID = false;
			Inner = new SqliteConnection(b.ConnectionString);
			Inner.Open();
			try
			{
				// SQLite reads the file lazily: touch the catalogue so a file that is no database fails here.
				using (SqliteCommand cmd = new SqliteCommand("SELECT count(*) FROM sqlite_master", Inner))
					cmd.ExecuteScalar();
			}
			catch
			{
				Close();
				throw;
			}
		}

		public override void Close()
		{
			if (Inner != null)
			{
				Inner.Dispose();
				Inner = null;
			}
			Transaction = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException();
		}

		public new OleDbTransaction BeginTransaction()
		{
			return (OleDbTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			if (State != ConnectionState.Open)
				throw new InvalidOperationException("The connection is not open.");
			// The isolation level asked for is not passed on; SQLite's own default applies
			// whatever level is requested.
			Transaction = new OleDbTransaction(this, Inner.BeginTransaction());
			return Transaction;
		}

		public new OleDbCommand CreateCommand()
		{
			return new OleDbCommand(string.Empty, this);
		}

		protected override DbCommand CreateDbCommand()
		{
			return CreateCommand();
		}

		/// <summary>
		/// Tables, columns, primary keys, indexes and foreign keys of the database, with the OLE DB schema rowset
		/// column names. Restrictions are not supported: pass null.
		/// </summary>
		public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
		{
			if (State != ConnectionState.Open)
				throw new InvalidOperationException("The connection is not open.");
			if (restrictions != null && Array.Exists(restrictions, delegate(object r) { return r != null; }))
				throw new NotSupportedException("Schema restrictions are not supported.");

			DataTable result = new DataTable(schema.ToString());
			DataTable tables = Query("SELECT [name], [type] FROM sqlite_master WHERE [type] IN ('table','view') ORDER BY [name]");
			if (schema == OleDbSchemaGuid.Tables)
			{
				AddColumns(result, "TABLE_NAME", typeof(string), "TABLE_TYPE", typeof(string));
				foreach (DataRow t in tables.Rows)
				{
					string name = (string)t[0];
					result.Rows.Add(name, name.StartsWith("sqlite_") ? "SYSTEM TABLE" : ((string)t[1]).ToUpperInvariant());
				}
				return result;
			}

			// Only the columns listed are produced. The OLE DB rowsets also carry TABLE_CATALOG
			// and TABLE_SCHEMA, and they give a column's type as the numeric DATA_TYPE, which this
			// rowset replaces with SQLite's declared type text in DATA_TYPE_NAME.
			if (schema == OleDbSchemaGuid.Columns)
				AddColumns(result, "TABLE_NAME", typeof(string), "COLUMN_NAME", typeof(string), "ORDINAL_POSITION", typeof(long),
					"COLUMN_HASDEFAULT", typeof(bool), "COLUMN_DEFAULT", typeof(string), "IS_NULLABLE", typeof(bool), "DATA_TYPE_NAME", typeof(string));
			else if (schema == OleDbSchemaGuid.Primary_Keys)
				AddColumns(result, "TABLE_NAME", typeof(string), "COLUMN_NAME", typeof(string), "ORDINAL", typeof(long), "PK_NAME", typeof(string));
			else if (schema == OleDbSchemaGuid.Indexes)
				AddColumns(result, "TABLE_NAME", typeof(string), "INDEX_NAME", typeof(string), "PRIMARY_KEY", typeof(bool),
					"UNIQUE", typeof(bool), "ORDINAL_POSITION", typeof(long), "COLUMN_NAME", typeof(string));
			else if (schema == OleDbSchemaGuid.Foreign_Keys)
				AddColumns(result, "PK_TABLE_NAME", typeof(string), "PK_COLUMN_NAME", typeof(string),
					"FK_TABLE_NAME", typeof(string), "FK_COLUMN_NAME", typeof(string), "ORDINAL", typeof(long), "FK_NAME", typeof(string));
			else
				throw new NotSupportedException("Schema " + schema + " is not supported.");

			foreach (DataRow t in tables.Rows)
			{
				string table = (string)t[0];
				if (table.StartsWith("sqlite_") || (string)t[1] != "table")
					continue;
				// cid, name, type, notnull, dflt_value, pk
				DataTable columns = Query("PRAGMA table_info(" + Quote(table) + ")");
				if (schema == OleDbSchemaGuid.Columns)
				{
					foreach (DataRow c in columns.Rows)
					{
						object dflt = c[4];
						result.Rows.Add(table, c[1], Convert.ToInt64(c[0]) + 1, dflt != DBNull.Value, Literal(dflt),
							Convert.ToInt64(c[3]) == 0 && Convert.ToInt64(c[5]) == 0, c[2]);
					}
				}
				else if (schema == OleDbSchemaGuid.Primary_Keys || schema == OleDbSchemaGuid.Indexes)
				{
					DataRow[] keys = columns.Select("pk > 0", "pk");
					foreach (DataRow c in keys)
					{
						if (schema == OleDbSchemaGuid.Primary_Keys)
							result.Rows.Add(table, c[1], c[5], "PrimaryKey");
						else
							result.Rows.Add(table, "PrimaryKey", true, true, c[5], c[1]);
					}
					if (schema == OleDbSchemaGuid.Primary_Keys)
						continue;
					// seq, name, unique, origin, partial: the key's own index (origin 'pk') is listed above already.
					foreach (DataRow i in Query("PRAGMA index_list(" + Quote(table) + ")").Rows)
					{
						if ((string)i[3] == "pk")
							continue;
						foreach (DataRow ic in Query("PRAGMA index_info(" + Quote((string)i[1]) + ")").Rows)
							result.Rows.Add(table, i[1], false, Convert.ToInt64(i[2]) != 0, Convert.ToInt64(ic[0]) + 1, ic[2]);
					}
				}
				else
				{
					// id, seq, table, from, to: a missing "to" names the parent's primary key.
					foreach (DataRow f in Query("PRAGMA foreign_key_list(" + Quote(table) + ")").Rows)
					{
						object to = f[4];
						if (to == DBNull.Value)
						{
							DataRow[] pk = Query("PRAGMA table_info(" + Quote((string)f[2]) + ")").Select("pk > 0", "pk");
							to = pk[Convert.ToInt32(f[1])][1];
						}
						result.Rows.Add(f[2], to, table, f[3], Convert.ToInt64(f[1]) + 1, table + "_" + f[0]);
					}
				}
			}
			return result;
		}

		static void AddColumns(DataTable table, params object[] namesAndTypes)
		{
			for (int i = 0; i < namesAndTypes.Length; i += 2)
				table.Columns.Add((string)namesAndTypes[i], (Type)namesAndTypes[i + 1]);
		}

		static string Quote(string name)
		{
			return "[" + name + "]";
		}

		// A column default as its value's text: SQLite keeps the SQL of the expression, so a quoted string loses its quotes.
		static object Literal(object sql)
		{
			string s = sql as string;
			if (s != null && s.Length >= 2 && s[0] == '\'' && s[s.Length - 1] == '\'')
				return s.Substring(1, s.Length - 2).Replace("''", "'");
			return sql;
		}

		DataTable Query(string sql)
		{
			DataTable table = new DataTable();
			using (SqliteCommand cmd = new SqliteCommand(sql, Inner))
			using (SqliteDataReader reader = cmd.ExecuteReader())
				table.Load(reader);
			return table;
		}
	}

	internal sealed class OleDbTransaction : DbTransaction
	{
		OleDbConnection _connection;
		internal SqliteTransaction Inner;

		internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner)
		{
			_connection = connection;
			Inner = inner;
		}

		public new OleDbConnection Connection { get { return _connection; } }
		protected override DbConnection DbConnection { get { return _connection; } }
		public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }

		public override void Commit()
		{
			Inner.Commit();
			Done();
		}

		public override void Rollback()
		{
			Inner.Rollback();
			Done();
		}

		void Done()
		{
			if (_connection != null && _connection.Transaction == this)
				_connection.Transaction = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Inner.Dispose();
				Done();
			}
			base.Dispose(disposing);
		}
	}

	internal sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder
	{
		public string Provider
		{
			get { return Get("Provider"); }
			set { this["Provider"] = value; }
		}

		public string DataSource
		{
			get { return Get("Data Source"); }
			set { this["Data Source"] = value; }
		}

		string Get(string key)
		{
			object o;
			return TryGetValue(key, out o) ? Convert.ToString(o) : string.Empty;
		}
	}

	/// <summary>
	/// The schema rowsets GetOleDbSchemaTable answers.
	/// </summary>
	public static class OleDbSchemaGuid
	{
		/// <summary>
		/// These GUIDs are this stub's own and not OLE DB's values, so they match only schemas
		/// requested through this class.
		/// </summary>
		public static readonly Guid Tables = new Guid("6f4a7c1e-0d2b-4c61-9a35-0b7e2f1d5a01");
		public static readonly Guid Columns = new Guid("6f4a7c1e-0d2b-4c61-9a35-0b7e2f1d5a02");
		public static readonly Guid Primary_Keys = new Guid("6f4a7c1e-0d2b-4c61-9a35-0b7e2f1d5a03");
		public static readonly Guid Indexes = new Guid("6f4a7c1e-0d2b-4c61-9a35-0b7e2f1d5a04");
		public static readonly Guid Foreign_Keys = new Guid("6f4a7c1e-0d2b-4c61-9a35-0b7e2f1d5a05");
	}
}
