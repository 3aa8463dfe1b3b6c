// Stand-in for the build engine's styles (015 DocToHelp.Styles, Style): rows of [styles]; a style's type
// (StyleTypeConstants: heading levels 1-9, body/heading text 10/11, topic types 99, character styles below 0) is its
// [level].
using System;
using System.Collections;
using System.Data;

namespace DocToHelp.Engine
{
	public partial class Styles : MarshalByRefObject, IEnumerable
	{
		readonly Project _project;

		internal Styles(Project project)
		{
			_project = project;
		}

		public int Count
		{
			get { return Project.Int(_project.Scalar("SELECT count(*) FROM [styles]")); }
		}

		/// <summary>
		/// The style of that name (any case), null when there is none.
		/// </summary>
		public Style Item(string name)
		{
			DataTable rows = _project.Query("SELECT * FROM [styles] WHERE [name]=?", name);
			foreach (DataRow row in rows.Rows)
				return new Style(_project, row);
			foreach (Style style in this)
				if (string.Compare(style.Name, name, true) == 0)
					return style;
			return null;
		}

		public Style Index(int id)
		{
			DataRow row = _project.Row("styles", id);
			return row == null ? null : new Style(_project, row);
		}

		/// <summary>
		/// Adds a style of that name and type (the one already there when the name is taken).
		/// </summary>
		public Style Add(string name, int type)
		{
			Style style = Item(name);
			if (style != null)
				return style;
			_project.Execute("INSERT INTO [styles] ([name], [level]) VALUES (?, ?)", name, type);
			return Index(Project.Int(_project.Scalar("SELECT @@IDENTITY")));
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			foreach (DataRow row in _project.Query("SELECT * FROM [styles] ORDER BY [id]").Rows)
				list.Add(new Style(_project, row));
			return list.GetEnumerator();
		}
	}

	public partial class Style : MarshalByRefObject
	{
		readonly Project _project;
		readonly DataRow _row;

		internal Style(Project project, DataRow row)
		{
			_project = project;
			_row = row;
		}

		public int ID
		{
			get { return Project.Int(_row["id"]); }
		}

		public string Name
		{
			get { return Project.Text(_row["name"]); }
		}

		/// <summary>
		/// The style's type (StyleTypeConstants), its level.
		/// </summary>
		public int Type
		{
			get { return Project.Int(_row["level"]); }
		}

		public bool IsCharacter
		{
			get { return Type < 0; }
		}

		public bool AutoIndex
		{
			get { return Project.Bool(_row["autoindex"]); }
		}

		public bool ContentsOnly
		{
			get { return Project.Bool(_row["contentsonly"]); }
		}

		public bool MidTopic
		{
			get { return Project.Bool(_row["midtopic"]); }
		}

		public int Behavior
		{
			get { return Project.Int(_row["behavior"]); }
		}
	}
}
