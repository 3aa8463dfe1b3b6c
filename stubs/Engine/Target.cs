// Stand-in for the build engine's help targets (015 DocToHelp.HelpTarget, HelpTargets): rows of [targets], their
// settings being extender values ([extender] rows of table 'targets'), named as the main program's D2HTarget names them.
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;

namespace DocToHelp.Engine
{
	public partial class HelpTargets : MarshalByRefObject, IEnumerable
	{
		readonly Project _project;

		internal HelpTargets(Project project)
		{
			_project = project;
		}

		public int Count
		{
			get { return Project.Int(_project.Scalar("SELECT count(*) FROM [targets]")); }
		}

		/// <summary>
		/// The target of that name (any case), null when there is none.
		/// </summary>
		public HelpTarget Item(string name)
		{
			foreach (HelpTarget target in this)
				if (string.Compare(target.Name, name, true) == 0)
					return target;
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			foreach (DataRow row in _project.Query("SELECT * FROM [targets] ORDER BY [id]").Rows)
				list.Add(new HelpTarget(_project, row));
			return list.GetEnumerator();
		}
	}

	public partial class HelpTarget : MarshalByRefObject
	{
		// the main program's TargetType
		internal const int WinHelp = 0, NetHelp = 1, HtmlHelp = 2, Manual = 3, Help20 = 4, JavaHelp = 5, OracleHelp = 6, Help3 = 7, Word2Doc = 8;

		readonly Project _project;
		readonly DataRow _row;

		internal HelpTarget(Project project, DataRow row)
		{
			_project = project;
			_row = row;
		}

		public Project Project
		{
			get { return _project; }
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
		/// The kind of target (the main program's TargetType; PlatformConstants for the web, HTML Help and JavaHelp).
		/// </summary>
		public int Platform
		{
			get { return Project.Int(_row["type"]); }
		}

		public bool Dirty
		{
			get { return Project.Bool(_row["dirty"]); }
			set
			{
				_project.Execute("UPDATE [targets] SET [dirty]=? WHERE [id]=?", value, ID);
				_row["dirty"] = value;
			}
		}

		/// <summary>
		/// The output folder: the target's folder under the project's.
		/// </summary>
		public string OutputDir
		{
			get { return Path.Combine(_project.Path, Project.Text(_row["dir"])); }
		}

		/// <summary>
		/// The output file's name without extension; when not set, the target's name as the main program makes it.
		/// </summary>
		public string BaseName
		{
			get
			{
				string name = Text("BaseName");
				return name.Length > 0 ? name : Regex.Replace(Name, "[" + Regex.Escape(new string(Path.GetInvalidFileNameChars())) + @"\s]", "_");
			}
		}

		/// <summary>
		/// The main file the build makes: BaseName in the output folder with the extension of the kind of target.
		/// </summary>
		public string FileName
		{
			get { return Path.Combine(OutputDir, BaseName + Extension); }
		}

		string Extension
		{
			get
			{
				switch (Platform)
				{
					case WinHelp: return ".hlp";
					case HtmlHelp: return ".chm";
					case Manual: return Project.Int(Properties("WordDocFormat", 3)) == 1 ? ".docx" : ".doc";
					case Help20: return ".HxS";
					case JavaHelp:
					case OracleHelp: return ".jar";
					case Help3: return ".msha";
					default: return ".htm";
				}
			}
		}

		/// <summary>
		/// A setting of the target (an extender value): its number for numeric types, else its text; null when not set.
		/// </summary>
		public object Properties(string name, short varType)
		{
			DataTable rows = _project.Query("SELECT [value], [number] FROM [extender] WHERE [table]='targets' AND [id]=? AND [name]=? AND [target]=0", ID, name);
			if (rows.Rows.Count == 0)
				return null;
			DataRow row = rows.Rows[0];
			// VT_BSTR is 8
			return varType == 8 ? (object)Project.Text(row["value"]) : row["number"] is DBNull ? row["value"] : row["number"];
		}

		string Text(string name)
		{
			return Project.Text(Properties(name, 8));
		}
	}
}
