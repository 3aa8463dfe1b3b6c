// Stand-in for the build engine's documents and topics (015 DocToHelp.Documents, Document, Topics, Topic): rows of
// [files] and [topics] of the project database.
using System;
using System.Collections;
using System.Data;
using System.IO;

namespace DocToHelp.Engine
{
	public partial class Documents : MarshalByRefObject, IEnumerable
	{
		readonly Project _project;

		internal Documents(Project project)
		{
			_project = project;
		}

		public int Count
		{
			get { return Project.Int(_project.Scalar("SELECT count(*) FROM [files]")); }
		}

		/// <summary>
		/// The document of that name or full path, null when there is none.
		/// </summary>
		public Document Item(string name)
		{
			foreach (Document document in this)
				if (string.Compare(document.Name, name, true) == 0 || string.Compare(document.Path, Path.GetFullPath(Path.Combine(_project.Path, name)), true) == 0)
					return document;
			return null;
		}

		public Document Index(int id)
		{
			DataRow row = _project.Row("files", id);
			return row == null ? null : new Document(_project, row);
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			foreach (DataRow row in _project.Query("SELECT * FROM [files] ORDER BY [order], [id]").Rows)
				list.Add(new Document(_project, row));
			return list.GetEnumerator();
		}
	}

	public partial class Document : MarshalByRefObject
	{
		// the main program's DocumentType
		internal const int Doc = 0, Dot = 1, Rtf = 2, Html = 3, Css = 4, Xml = 5, DitaMap = 6, DocX = 7, DocM = 8, Pluggable = 9, XHtml = 10, Media = 11;

		readonly Project _project;
		readonly DataRow _row;

		internal Document(Project project, DataRow row)
		{
			_project = project;
			_row = row;
		}

		public int ID
		{
			get { return Project.Int(_row["id"]); }
		}

		/// <summary>
		/// The name the project keeps (relative to the project's folder, or a full path).
		/// </summary>
		public string Name
		{
			get { return Project.Text(_row["name"]); }
		}

		/// <summary>
		/// The document's full path.
		/// </summary>
		public string Path
		{
			get { return System.IO.Path.GetFullPath(System.IO.Path.Combine(_project.Path, Name.Replace('\\', System.IO.Path.DirectorySeparatorChar))); }
		}

		public int Type
		{
			get { return Project.Int(_row["type"]); }
		}

		public int Order
		{
			get { return Project.Int(_row["order"]); }
		}

		public bool SingleTopic
		{
			get { return Project.Bool(_row["singletopic"]); }
		}

		public string Title
		{
			get { return Project.Text(_row["title"]); }
		}

		public Topics Topics
		{
			get { return new Topics(_project, "SELECT * FROM [topics] WHERE [file]=? ORDER BY [order], [id]", ID); }
		}
	}

	public partial class Topics : MarshalByRefObject, IEnumerable
	{
		readonly Project _project;
		readonly string _query;
		readonly object[] _args;

		internal Topics(Project project, string query, params object[] args)
		{
			_project = project;
			_query = query;
			_args = args;
		}

		public int Count
		{
			get { return _project.Query(_query, _args).Rows.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			foreach (DataRow row in _project.Query(_query, _args).Rows)
				list.Add(new Topic(_project, row));
			return list.GetEnumerator();
		}
	}

	public partial class Topic : MarshalByRefObject
	{
		readonly Project _project;
		readonly DataRow _row;

		internal Topic(Project project, DataRow row)
		{
			_project = project;
			_row = row;
		}

		public int ID
		{
			get { return Project.Int(_row["id"]); }
		}

		public string Title
		{
			get { return Project.Text(_row["title"]); }
		}

		public string URL
		{
			get { return Project.Text(_row["url"]); }
		}

		public string XmlId
		{
			get { return Project.Text(_row["xmlid"]); }
		}

		public int Order
		{
			get { return Project.Int(_row["order"]); }
		}

		public bool ContentsOnly
		{
			get { return Project.Bool(_row["contentsonly"]); }
		}

		public Document Document
		{
			get { return _project.Documents.Index(Project.Int(_row["file"])); }
		}

		public Style TopicType
		{
			get { return _project.Styles.Index(Project.Int(_row["style"])); }
		}
	}
}
