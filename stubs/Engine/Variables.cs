// Stand-in for the build engine's variables (015 DocToHelp.Variables, Variable, RichTextVariables) and the members
// that the engine-hosted dialogs of 006 (VariablesTab, D2HAddOrModifyVariable, AuxiliaryFilesTab) call: rows of
// [variables], documents of [files] flagged [variable], the project's source folders.
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;

namespace DocToHelp.Engine
{
	public partial class Project
	{
		public Variables Variables
		{
			get { return new Variables(this); }
		}

		public RichTextVariables RichTextVariables
		{
			get { return new RichTextVariables(this); }
		}

		/// <summary>
		/// The source folders the engine is asked for by kind; the main program keeps them as extender values of
		/// the project (table 'project', id -1), HTML and word-processor documents under one name. Null for any
		/// other name.
		/// </summary>
		internal string SourceFolders(string name)
		{
			string setting = string.Compare(name, "XmlSourceFolder", true) == 0 ? "xmlsourcefolder"
				: string.Compare(name, "HTMLSourceFolder", true) == 0 || string.Compare(name, "WordSourceFolder", true) == 0 ? "documentsourcefolder" : null;
			if (setting == null)
				return null;
			DataTable rows = Query("SELECT [value] FROM [extender] WHERE [table]='project' AND [id]=-1 AND [name]=? AND [target]=0", setting);
			return rows.Rows.Count > 0 ? Text(rows.Rows[0][0]) : setting == "xmlsourcefolder" ? "XMLDocuments" : "Documents";
		}
	}

	public partial class Application
	{
		/// <summary>
		/// Commands show the engine's own dialogs, which this stand-in doesn't have: it answers as a dialog closed
		/// without a choice (null).
		/// </summary>
		public object RunCommand(int command, IntPtr hwnd, object parameters)
		{
			return null;
		}

		/// <summary>
		/// Opens a document in the program the system opens its type with.
		/// </summary>
		public void OpenDocument(string fileName)
		{
			Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
		}
	}

	public partial class Variables : MarshalByRefObject, IEnumerable
	{
		readonly Project _project;

		internal Variables(Project project)
		{
			_project = project;
		}

		/// <summary>
		/// A text variable is known by its name and condition together.
		/// </summary>
		public Variable Add(string name, string text, string condition)
		{
			if (Item(name, condition) != null)
				throw new ArgumentException("The variable " + name + " already exists with this condition.");
			_project.Execute("INSERT INTO [variables] ([name], [text], [condition]) VALUES (?, ?, ?)", name, text, condition ?? string.Empty);
			return Item(name, condition);
		}

		public void Remove(string name, string condition)
		{
			Variable variable = Item(name, condition);
			if (variable != null)
				_project.Execute("DELETE FROM [variables] WHERE [id]=?", variable.ID);
		}

		/// <summary>
		/// The variable of that name (any case) and condition (none and empty alike), null when there is none.
		/// </summary>
		public Variable Item(string name, string condition)
		{
			foreach (Variable variable in this)
				if (string.Compare(variable.Name, name, true) == 0 && variable.Condition == (condition ?? string.Empty))
					return variable;
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			foreach (DataRow row in _project.Query("SELECT * FROM [variables] ORDER BY [name], [id]").Rows)
				list.Add(new Variable(_project, row));
			return list.GetEnumerator();
		}
	}

	public partial class Variable : MarshalByRefObject
	{
		readonly Project _project;
		readonly DataRow _row;

		internal Variable(Project project, DataRow row)
		{
			_project = project;
			_row = row;
		}

		internal int ID
		{
			get { return Project.Int(_row["id"]); }
		}

		public string Name
		{
			get { return Project.Text(_row["name"]); }
		}

		public string Text
		{
			get { return Project.Text(_row["text"]); }
		}

		public string Condition
		{
			get { return Project.Text(_row["condition"]); }
		}

		public void Update(string name, string condition, string text)
		{
			_project.Execute("UPDATE [variables] SET [name]=?, [condition]=?, [text]=? WHERE [id]=?", name, condition ?? string.Empty, text, ID);
		}
	}

	/// <summary>
	/// The rich-content variables: the project's documents flagged as variable documents.
	/// </summary>
	public partial class RichTextVariables : MarshalByRefObject
	{
		readonly Project _project;

		internal RichTextVariables(Project project)
		{
			_project = project;
		}

		public Documents Documents
		{
			get { return _project.Documents; }
		}
	}

	public partial class Documents
	{
		/// <summary>
		/// A new variable document is a word-processor document, made by the word processor, which is not here:
		/// nothing is created.
		/// </summary>
		public bool CreateNew(short type)
		{
			return false;
		}

		/// <summary>
		/// Takes the document out of the project (its file stays), with its topics.
		/// </summary>
		public void Remove(string name)
		{
			Document document = Item(name);
			if (document == null)
				return;
			_project.Execute("DELETE FROM [topics] WHERE [file]=?", document.ID);
			_project.Execute("DELETE FROM [files] WHERE [id]=?", document.ID);
		}
	}

	public partial class Document
	{
		public bool Variable
		{
			get { return Project.Bool(_row["variable"]); }
		}

		public void Open()
		{
			_project.Application.OpenDocument(Path);
		}
	}
}
