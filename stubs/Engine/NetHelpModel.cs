// Stand-in for the build engine's objects the NetHelp builder (006 C1.D2H.RunTime.NetHelp) reads (015 DocToHelp.Keywords,
// Keyword, Groups, Group, AKLinks, Link, MapNumbers, TocNode, Theme, and members of Project, HelpTarget and Topic), over the project
// database: keywords and their topics ([keywords], [index]), groups ([groups], [assoc]), the contents ([toc]; where nobody
// edited them, the main program's automatic contents), the keyword and group links of the topics ([links]), the topics'
// context ids ([map]) and the target's theme (<installation>/Themes/NetHelp/<theme>).
extern alias main;

using System;
using System.Collections;
using System.Data;
using System.IO;

namespace DocToHelp.Engine
{
	public partial class Project
	{
		// BehaviorConstants of the keyword and group link styles
		internal const int GroupLinkBehavior = 4, KeywordLinkBehavior = 5;

		public Keywords Keywords
		{
			get { return new Keywords(this, 0, false); }
		}

		public Groups Groups
		{
			get { return new Groups(this); }
		}

		/// <summary>
		/// The target's default topic (its DefaultTopic setting), 0 when none.
		/// </summary>
		public int DefaultTopic
		{
			get { return Target == null ? 0 : Int(Target.Properties("DefaultTopic", 3)); }
		}

		/// <summary>
		/// The topic the glossary terms go into: none here.
		/// </summary>
		public int GlossaryTermsTopic
		{
			get { return -1; }
		}

		/// <summary>
		/// The ids of the keyword and group links in the topics.
		/// </summary>
		public AKLinks AKLinks
		{
			get { return new AKLinks(this); }
		}

		public Link GetLink(int linkID)
		{
			DataRow row = Row("links", linkID);
			return row == null ? null : new Link(this, row);
		}

		DataTable _automaticToc;

		/// <summary>
		/// The contents entry under parent (0: the top) that follows previous (0: the first), null after the last;
		/// the target's own contents when it has them, else the project's; where nobody edited these (their
		/// TOCEdited setting, as the main window reads it), the automatic contents.
		/// </summary>
		public TocNode GetTocNode(int parent, int previous)
		{
			int target = Target != null && Int(Scalar("SELECT count(*) FROM [toc] WHERE [target]=?", Target.ID)) > 0 ? Target.ID : 0;
			if (Int(Scalar("SELECT [number] FROM [extender] WHERE [table]='targets' AND [name]='TOCEdited' AND [id]=? AND [target]=0", target)) == 0)
			{
				DataRow[] found = AutomaticToc().Select(string.Format("[parent]={0} AND [previous]={1}", parent, previous));
				return found.Length == 0 ? null : new TocNode(this, found[0]);
			}
			DataTable rows = Query("SELECT * FROM [toc] WHERE [parent]=? AND [previous]=? AND [target]=?", parent, previous, target);
			return rows.Rows.Count == 0 ? null : new TocNode(this, rows.Rows[0]);
		}

		/// <summary>
		/// The contents the main window shows where nobody edited them, made as it makes them (013
		/// D2HTocView.LoadTocEntries over the documents' structure) from the topics as the build left them; not stored.
		/// </summary>
		DataTable AutomaticToc()
		{
			if (_automaticToc == null)
				using (main::DocToHelpUI.D2HProject project = new main::DocToHelpUI.D2HProject())
				{
					project.Open(_fileName);
					project.Toc.Clear();
					main::DocToHelpUI.D2HTocView.LoadTocEntries(project.Toc, project.Documents.Structure.GetRootTopics(), null);
					_automaticToc = project.Toc.DataTable.GetChanges(DataRowState.Added) ?? project.Toc.DataTable.Clone();
					project.Close();
				}
			return _automaticToc;
		}
	}

	public partial class HelpTarget
	{
		/// <summary>
		/// The value of a setting the target doesn't hold: the main program's default for the settings the
		/// NetHelp builder reads, else none.
		/// </summary>
		static object DefaultValue(string name)
		{
			switch (name)
			{
				case "Frameset":
				case "IndexTab": return -1;
				case "GenerateXHTML": return 0;
				case "DefaultFile": return "default.htm";
				default: return null;
			}
		}

		/// <summary>
		/// A setting's value as the variant type asked for: VT_I2 (2) and VT_BOOL (11, -1 true) a short, VT_I4 (3) an int.
		/// </summary>
		static object AsVariant(object value, short varType)
		{
			if (value == null || value is DBNull || value is string && varType != 8 && ((string)value).Length == 0)
				return null;
			switch (varType)
			{
				case 2: return Convert.ToInt16(value);
				case 3: return Convert.ToInt32(value);
				case 11: return (short)(Convert.ToInt32(value) != 0 ? -1 : 0);
				default: return value;
			}
		}

		public int CodePage
		{
			get
			{
				int codePage = Project.Int(Properties("CodePage", 3));
				return codePage > 0 ? codePage : 1252;
			}
		}
	}

	public partial class Topic
	{
		/// <summary>
		/// The window the topic opens in: its style's, empty for the main window.
		/// </summary>
		public string TargetWindow
		{
			get { return Project.Text(_project.Scalar("SELECT w.[name] FROM [styles] s INNER JOIN [windows] w ON s.[window]=w.[id] WHERE s.[id]=?", Project.Int(_row["style"]))); }
		}

		public bool SearchEnabled
		{
			get { return true; }
		}

		public MapNumbers MapNumbers
		{
			get { return new MapNumbers(_project, ID); }
		}
	}

	/// <summary>
	/// A topic's context ids ([map] values).
	/// </summary>
	public partial class MapNumbers : MarshalByRefObject, IEnumerable
	{
		readonly Project _project;
		readonly int _topic;

		internal MapNumbers(Project project, int topic)
		{
			_project = project;
			_topic = topic;
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList ids = new ArrayList();
			foreach (DataRow row in _project.Query("SELECT [value] FROM [map] WHERE [topic]=? ORDER BY [value]", _topic).Rows)
				ids.Add(Project.Int(row[0]));
			return ids.GetEnumerator();
		}
	}

	/// <summary>
	/// The keywords under a parent keyword (0: the top), or all of them.
	/// </summary>
	public partial class Keywords : MarshalByRefObject, IEnumerable
	{
		readonly Project _project;
		readonly int _parent;
		readonly bool _children;

		internal Keywords(Project project, int parent, bool children)
		{
			_project = project;
			_parent = parent;
			_children = children;
		}

		DataTable Rows()
		{
			return _children ? _project.Query("SELECT * FROM [keywords] WHERE [parent]=? ORDER BY [name]", _parent)
				: _project.Query("SELECT * FROM [keywords] ORDER BY [name]");
		}

		/// <summary>
		/// The keyword of that name (any case), under the parent keyword of that name or any.
		/// </summary>
		public Keyword Item(string name, object parent)
		{
			foreach (Keyword keyword in this)
				if (string.Compare(keyword.Name, name, true) == 0 && (parent == null || keyword.Parent != null &&
					string.Compare(keyword.Parent.Name, Convert.ToString(parent), true) == 0))
					return keyword;
			return null;
		}

		public bool Contains(string name, object parent)
		{
			return Item(name, parent) != null;
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			foreach (DataRow row in Rows().Rows)
				list.Add(new Keyword(_project, row));
			return list.GetEnumerator();
		}
	}

	public partial class Keyword : MarshalByRefObject
	{
		readonly Project _project;
		readonly DataRow _row;

		internal Keyword(Project project, DataRow row)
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

		public Keyword Parent
		{
			get
			{
				DataRow row = _project.Row("keywords", Project.Int(_row["parent"]));
				return row == null ? null : new Keyword(_project, row);
			}
		}

		public Keywords Children
		{
			get { return new Keywords(_project, ID, true); }
		}

		public Topics Topics
		{
			get { return new Topics(_project, "SELECT t.* FROM [topics] t INNER JOIN [index] i ON i.[topic]=t.[id] WHERE i.[keyword]=? ORDER BY t.[title]", ID); }
		}
	}

	public partial class Groups : MarshalByRefObject, IEnumerable
	{
		readonly Project _project;

		internal Groups(Project project)
		{
			_project = project;
		}

		public Group Item(string name)
		{
			foreach (Group group in this)
				if (string.Compare(group.Name, name, true) == 0)
					return group;
			return null;
		}

		public bool Contains(string name)
		{
			return Item(name) != null;
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			foreach (DataRow row in _project.Query("SELECT * FROM [groups] ORDER BY [name]").Rows)
				list.Add(new Group(_project, row));
			return list.GetEnumerator();
		}
	}

	public partial class Group : MarshalByRefObject
	{
		readonly Project _project;
		readonly DataRow _row;

		internal Group(Project project, DataRow row)
		{
			_project = project;
			_row = row;
		}

		public string Name
		{
			get { return Project.Text(_row["name"]); }
		}

		public Topics Topics
		{
			get { return new Topics(_project, "SELECT t.* FROM [topics] t INNER JOIN [assoc] a ON a.[topic]=t.[id] WHERE a.[group]=? ORDER BY t.[title]", Project.Int(_row["id"])); }
		}
	}

	public partial class AKLinks : MarshalByRefObject, IEnumerable
	{
		readonly Project _project;

		internal AKLinks(Project project)
		{
			_project = project;
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList ids = new ArrayList();
			foreach (DataRow row in _project.Query("SELECT l.[id] FROM [links] l INNER JOIN [styles] s ON l.[style]=s.[id] WHERE s.[behavior]=? OR s.[behavior]=? ORDER BY l.[id]",
				Project.GroupLinkBehavior, Project.KeywordLinkBehavior).Rows)
				ids.Add(Project.Int(row[0]));
			return ids.GetEnumerator();
		}
	}

	/// <summary>
	/// A link in a topic: its text, its tag (a keyword link's keywords, a group link's groups, ';'-separated) and style.
	/// </summary>
	public partial class Link
	{
		internal Link(Project project, DataRow row)
			: this(Project.Text(row["text"]), Project.Text(row["tag"]), project.Styles.Index(Project.Int(row["style"])))
		{
		}
	}

	/// <summary>
	/// An entry of the contents: a book or a page, with the topic it opens (if any).
	/// </summary>
	public partial class TocNode : MarshalByRefObject
	{
		readonly Project _project;
		readonly DataRow _row;
		readonly DataRow _topic;

		internal TocNode(Project project, DataRow row)
		{
			_project = project;
			_row = row;
			_topic = project.Row("topics", Project.Int(row["topic"]));
		}

		public int ID
		{
			get { return Project.Int(_row["id"]); }
		}

		public string Title
		{
			get
			{
				string alias = Project.Text(_row["alias"]);
				return alias.Length > 0 || _topic == null ? alias : Project.Text(_topic["title"]);
			}
		}

		public string URL
		{
			get { return _topic == null ? string.Empty : Project.Text(_topic["url"]); }
		}

		public bool IsBook
		{
			get { return Project.Bool(_row["book"]); }
		}

		public int Topic
		{
			get { return _topic == null ? 0 : Project.Int(_topic["id"]); }
		}

		public string TargetWindow
		{
			get { return _topic == null ? string.Empty : new Topic(_project, _topic).TargetWindow; }
		}
	}
}
