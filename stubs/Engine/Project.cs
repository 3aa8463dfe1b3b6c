// Stand-in for the build engine's Project object (015 DocToHelp.Project): one open project database (a .d2h file,
// SQLite through the OleDb stand-in), with the SQL helpers the other engine objects work through.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace DocToHelp.Engine
{
	public partial class Project : MarshalByRefObject
	{
		readonly Application _application;
		readonly string _fileName;
		OleDbConnection _connection;

		public Project(Application application, string fileName)
		{
			_application = application;
			_fileName = System.IO.Path.GetFullPath(fileName);
			if (!File.Exists(_fileName))
				throw new FileNotFoundException("Project file not found: " + _fileName, _fileName);
			_connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _fileName);
			_connection.Open();
		}

		public Application Application
		{
			get { return _application; }
		}

		public string FileName
		{
			get { return _fileName; }
		}

		/// <summary>
		/// The project's folder.
		/// </summary>
		public string Path
		{
			get { return System.IO.Path.GetDirectoryName(_fileName); }
		}

		public string Name
		{
			get { return System.IO.Path.GetFileNameWithoutExtension(_fileName); }
		}

		/// <summary>
		/// The target being built (set by the build).
		/// </summary>
		public HelpTarget Target { get; internal set; }

		public HelpTargets Targets
		{
			get { return new HelpTargets(this); }
		}

		public Documents Documents
		{
			get { return new Documents(this); }
		}

		public Topics Topics
		{
			get { return new Topics(this, "SELECT * FROM [topics] ORDER BY [file], [order], [id]"); }
		}

		public Styles Styles
		{
			get { return new Styles(this); }
		}

		/// <summary>
		/// A project setting of the [properties] table (its text; null when not set).
		/// </summary>
		public object Properties(string name, short varType)
		{
			object value = Scalar("SELECT [value] FROM [properties] WHERE [name]=?", name);
			return value is DBNull ? null : value;
		}

		/// <summary>
		/// Makes the project's automatic contents: the topics in the order of their documents, each under the
		/// last topic before it whose style has a lower level. 0 when done, else 1.
		/// </summary>
		public int RebuildTOCNoException()
		{
			try
			{
				RebuildTOC();
				return 0;
			}
			catch
			{
				return 1;
			}
		}

		public void RebuildTOC()
		{
			Execute("DELETE FROM [toc] WHERE [target]=0");
			DataTable topics = Query("SELECT t.[id], s.[level] FROM ([topics] t INNER JOIN [files] f ON t.[file]=f.[id]) LEFT JOIN [styles] s ON t.[style]=s.[id] " +
				"ORDER BY f.[order], f.[id], t.[order], t.[id]");
			// open books: level, toc id, last child's toc id
			List<int[]> open = new List<int[]>();
			int previousTop = 0;
			foreach (DataRow row in topics.Rows)
			{
				int level = Math.Max(1, Int(row[1]));
				while (open.Count > 0 && open[open.Count - 1][0] >= level)
					open.RemoveAt(open.Count - 1);
				int[] parent = open.Count > 0 ? open[open.Count - 1] : null;
				int previous = parent == null ? previousTop : parent[2];
				Execute("INSERT INTO [toc] ([topic], [parent], [previous], [book], [target]) VALUES (?, ?, ?, ?, 0)",
					Int(row[0]), parent == null ? 0 : parent[1], previous, false);
				int id = Int(Scalar("SELECT @@IDENTITY"));
				if (parent == null)
					previousTop = id;
				else
				{
					parent[2] = id;
					Execute("UPDATE [toc] SET [book]=? WHERE [id]=?", true, parent[1]);
				}
				open.Add(new int[] { level, id, 0 });
			}
		}

		internal void Close()
		{
			if (_connection != null)
				_connection.Close();
			_connection = null;
		}

		#region SQL

		OleDbCommand Command(string sql, object[] args)
		{
			OleDbCommand command = new OleDbCommand(sql, _connection);
			foreach (object arg in args)
				command.Parameters.AddWithValue("?", arg ?? DBNull.Value);
			return command;
		}

		internal DataTable Query(string sql, params object[] args)
		{
			using (OleDbCommand command = Command(sql, args))
			using (IDataReader reader = command.ExecuteReader())
			{
				DataTable table = new DataTable();
				table.Load(reader);
				return table;
			}
		}

		internal object Scalar(string sql, params object[] args)
		{
			using (OleDbCommand command = Command(sql, args))
				return command.ExecuteScalar();
		}

		internal int Execute(string sql, params object[] args)
		{
			using (OleDbCommand command = Command(sql, args))
				return command.ExecuteNonQuery();
		}

		internal DataRow Row(string table, int id)
		{
			DataTable rows = Query("SELECT * FROM [" + table + "] WHERE [id]=?", id);
			return rows.Rows.Count == 0 ? null : rows.Rows[0];
		}

		internal static int Int(object value)
		{
			return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
		}

		internal static bool Bool(object value)
		{
			return !(value == null || value is DBNull) && Convert.ToBoolean(value);
		}

		internal static string Text(object value)
		{
			return value == null || value is DBNull ? string.Empty : Convert.ToString(value);
		}

		#endregion
	}
}
