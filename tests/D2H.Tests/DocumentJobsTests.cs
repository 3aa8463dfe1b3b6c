/*
 * Each test drives a fresh main window against a project it makes itself, then checks the outcome
 * in the project's SQLite file. The constructor's order matters: the folder and database are
 * created, opened and closed by the program's own classes before the window opens the finished
 * file. Every later job then goes through the window. Run hands work to the window and returns its
 * result, while Post is used where a click opens a modal form that the test must then find with
 * WaitForm. Waits poll with bounded counts, so a stuck window fails the test rather than hanging
 * it.
 */
extern alias main;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using CSSType = main::DocToHelpUI.CSSType;
using D2HEngine = main::DocToHelpUI.D2HEngine;
using D2HProject = main::DocToHelpUI.D2HProject;
using DocumentType = main::DocToHelpUI.DocumentType;
using Resources = main::DocToHelpUI.Properties.Resources;

namespace D2H.Tests
{
	/// <summary>
	/// The main window's source document, topic, contents, index and group jobs (see MainWindow), each through the
	/// window's own handlers on a project the program's classes make, checked in the project database. Each job is a
	/// test class of its own below, so that each window has a test process of its own (test.sh).
	/// </summary>
	public abstract class DocumentJobs : IDisposable
	{
		/// <summary>
		/// A folder under MainWindow.Home named from the first eight hex digits of a new GUID, so
		/// every test gets its own project files.
		/// </summary>
		readonly string _dir = Path.Combine(MainWindow.Home, Guid.NewGuid().ToString("N").Substring(0, 8));
		readonly string _project;
		readonly MainWindow _w;

		protected DocumentJobs()
		{
			_project = Path.Combine(_dir, "Guide.d2h");
			Directory.CreateDirectory(_dir);
			_w = MainWindow.Start();
			// The form named GettingStartedWizForm is closed before the project is opened in the
			// window.
			_w.Close("GettingStartedWizForm");
			// The project is built outside the window: a database with CSSType.Max, opened, given
			// its source folder for DocumentType.Doc, then closed so the window can open the file.
			using (D2HProject p = new D2HProject())
			{
				p.CreateProjectDatabase(_project, CSSType.Max);
				p.Open(_project);
				new D2HEngine(null).CreateSourceFolder(p, DocumentType.Doc);
				p.Close();
			}
			// OpenProject must report true, or the constructor throws and the job never runs.
			Assert.True(_w.Run(m => m.OpenProject(_project)));
		}

		public void Dispose()
		{
			_w.Dispose();
		}

		/// <summary>
		/// A new connection per query, so each read sees whatever the window has written by then;
		/// COUNT(*) comes back as a long, hence the 1L and 0L expectations.
		/// </summary>
		object Scalar(string sql)
		{
			using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + _project))
			{
				connection.Open();
				using (var command = connection.CreateCommand())
				{
					command.CommandText = sql;
					return command.ExecuteScalar();
				}
			}
		}

		/// <summary>
		/// GetField on the runtime type does not return private fields declared in a base class, so
		/// the loop climbs BaseType until the type that declares the field is reached.
		/// </summary>
		static T Field<T>(object o, string name)
		{
			Type type = o.GetType();
			while (type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) == null)
				type = type.BaseType;
			return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		// The rows the query selects as x, joined with ";".
		string Rows(string sql)
		{
			// For example, rows "Advanced,0" and "Basics,1" become "Advanced,0;Basics,1"; with no
			// rows group_concat yields NULL, which Convert.ToString turns into an empty string.
			return Convert.ToString(Scalar("SELECT group_concat(x, ';') FROM (" + sql + ")"));
		}

		// The rows the topics page shows (the filter hides the others).
		int ShownTopics()
		{
			// Rows before Rows.Fixed are headers; with one fixed row and three topics, Count is 4
			// and rows 1 to 3 are checked for Visible.
			return _w.Run(m => Enumerable.Range(m.TopicsPage.Grid.Rows.Fixed, m.TopicsPage.Grid.Rows.Count - m.TopicsPage.Grid.Rows.Fixed).Count(r => m.TopicsPage.Grid.Rows[r].Visible));
		}

		// Mono's file dialog: the path as the file name, then its accept button.
		void FileDialog(string path)
		{
			Form dialog = _w.WaitForm("DialogForm");
			// The combo box with DropDown style is taken as the file name box, and the path is
			// typed there.
			_w.Run(m => MainWindow.Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path);
			_w.Accept("DialogForm");
		}

		// A panel's tool strip button: its tool strip raises the click (Mono's PerformClick only clicks the item).
		void ToolClick(Func<main::DocToHelpUI.D2HMainForm, object> panel, string button)
		{
			// the panel enables its buttons when it hears of the last change
			for (int i = 0; i < 150 && !_w.Run(m => Field<ToolStripItem>(panel(m), button).Enabled); i++)
				Thread.Sleep(100);
			_w.Run(m =>
			{
				ToolStripItem item = Field<ToolStripItem>(panel(m), button);
				// After up to 15 seconds (150 waits of 100 ms), a button still disabled fails here
				// with its field name as the message.
				Assert.True(item.Enabled, button);
				typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item.Owner, new object[] { new ToolStripItemClickedEventArgs(item) });
			});
		}

		// The view's context menu opened on its selected node, then one of its items clicked.
		void MenuClick(Func<main::DocToHelpUI.D2HMainForm, Control> view, string item)
		{
			_w.Run(m =>
			{
				ContextMenuStrip menu = view(m).ContextMenuStrip;
				// The menu is shown at the view's top-left first; only then is the item's Enabled
				// state checked and the click raised through the menu's own OnItemClicked.
				menu.Show(view(m), 0, 0);
				ToolStripItem clicked = Field<ToolStripItem>(menu, item);
				Assert.True(clicked.Enabled, item);
				typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(clicked) });
			});
		}

		// The label typed into the tree's label editor, which then ends.
		void Label(Func<main::DocToHelpUI.D2HMainForm, TreeView> view, string text)
		{
			_w.Run(m =>
			{
				// The label editor is taken as the first TextBox among the tree's child controls;
				// EndEdit(false) ends the edit without cancelling it, so the typed text is kept.
				view(m).Controls.OfType<TextBox>().First().Text = text;
				view(m).SelectedNode.EndEdit(false);
			});
		}

		// The message box shown is answered with that button.
		void Answer(string button)
		{
			Form box = _w.WaitForm("MessageBoxForm");
			// Button texts are compared with the ampersand removed, so "&Yes" matches "Yes"; the
			// click is posted because it ends the modal box.
			_w.Post(m => MainWindow.Descendants(box).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick());
		}

		// Home > Add, the import wizard: HTML kept as HTML, the file added, Import, Close.
		void AddExisting(string file)
		{
			_w.Click("AddExistingDoc");
			Form wizard = _w.WaitForm("D2HImportForm");
			_w.Run(m => { Field<RadioButton>(wizard, "rbHTML").Checked = true; Field<Button>(wizard, "buttonNext").PerformClick(); });
			_w.Run(m => { Field<RadioButton>(wizard, "rbKeepHTML").Checked = true; Field<Button>(wizard, "buttonNext").PerformClick(); });
			// Posted, since the click opens the file dialog that FileDialog then waits for.
			_w.Post(m => Field<Button>(wizard, "btnAddFiles").PerformClick());
			FileDialog(file);
			// Up to three more Next clicks while the wizard stays visible, each after waiting up
			// to 20 seconds (100 waits of 200 ms) for Next to become enabled again.
			for (int i = 0; i < 3 && _w.Run(m => wizard.Visible); i++)
			{
				for (int j = 0; j < 100 && !_w.Run(m => Field<Button>(wizard, "buttonNext").Enabled); j++)
					Thread.Sleep(200);
				_w.Run(m => Field<Button>(wizard, "buttonNext").PerformClick());
			}
		}

		/// <summary>
		/// The file is written to MainWindow.Home, outside the project folder, with the name minus
		/// extension as its title, so "Intro.html" gets the title Intro.
		/// </summary>
		string Html(string name, string body)
		{
			string file = Path.Combine(MainWindow.Home, name);
			File.WriteAllText(file, "<html><head><title>" + Path.GetFileNameWithoutExtension(name) + "</title></head><body>" + body + "</body></html>");
			return file;
		}

		protected void AddedHtmlDocumentIsInTheProjectWithTheStyleSheet()
		{
			AddExisting(Html("Intro.html", "<h1>Intro</h1><p>Text</p>"));
			// The import stores the file by its path inside the project, Documents/Intro.html,
			// with its singletopic flag set.
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM [files] WHERE [name]='Documents/Intro.html' AND [singletopic]"));
			Assert.Equal("Intro", Scalar("SELECT [title] FROM [topics]"));
			// The copy inside the project's Documents folder, not the file in MainWindow.Home, is
			// checked for the link to the default stylesheet.
			Assert.Contains("href=\"../DefaultCSSFiles/C1H_Source_full.css\"", File.ReadAllText(Path.Combine(_dir, "Documents", "Intro.html")));
		}

		protected void NewXHtmlDocumentNeedsATitle()
		{
			_w.Click("NewXHtmlDoc");
			FileDialog(Path.Combine(_dir, "Documents", "Chapter"));
			Form dialog = _w.WaitForm("D2HCreateDocumentForm");
			// A title of a single space is refused with the empty-title message; the files count
			// stays at the one row the project already had.
			_w.Run(m => Field<TextBox>(dialog, "_txtTitle").Text = " ");
			_w.Post(m => Field<Button>(dialog, "_btnOK").PerformClick());
			Assert.Equal(Resources.sEmptyDocumentTitle, _w.Message());
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM [files]"));

			_w.Run(m => Field<TextBox>(dialog, "_txtTitle").Text = "Chapter One");
			_w.Post(m => Field<Button>(dialog, "_btnOK").PerformClick());
			// Up to 10 seconds (50 waits of 200 ms) for the dialog to close before the database is
			// read.
			for (int i = 0; i < 50 && _w.Run(m => dialog.Visible); i++)
				Thread.Sleep(200);
			Assert.Equal("Chapter One", Scalar("SELECT [topics].[title] FROM [topics] INNER JOIN [files] ON [topics].[file]=[files].[id] WHERE [files].[name]='Documents/Chapter.xml'"));
		}

		protected void RemovedDocumentLeavesTheProject()
		{
			AddExisting(Html("Gone.html", "<h1>Gone</h1>"));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM [topics]"));
			// The document is selected in the project tree so that RemoveDoc acts on it.
			_w.Run(m => m.ProjectPanel.TreeView.SelectedDocument = m.Project.Documents.Find(Path.Combine(_dir, "Documents", "Gone.html")));
			_w.Click("RemoveDoc");
			Answer("Yes");
			// A fixed one-second pause for the removal to reach the database before it is queried.
			Thread.Sleep(1000);
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM [files] WHERE [name] LIKE '%Gone%'"));
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM [topics]"));
		}

		protected void BuiltDocumentGivesATopicPerHeadingInTheTopicsList()
		{
			AddExisting(Html("Manual.html", "<h1>Manual</h1><p>a</p><h1>Install</h1><p>b</p><h1>Use</h1><p>c</p>"));
			// Adding the document alone makes no topic rows.
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM [topics]"));
			// the build engine processes the documents into topics
			_w.Click("Build");
			// The InfoBox shown after the build is the sign that the build has finished; the wait
			// allows 60.
			_w.WaitForm("InfoBox", 60);
			// Ordered by [order], the titles follow the headings' order in the document.
			Assert.Equal("Manual;Install;Use", Scalar("SELECT group_concat([title], ';') FROM (SELECT [title] FROM [topics] ORDER BY [order])"));
			_w.Run(m => MainWindow.Ribbon(m).SelectedTab = MainWindow.Ribbon(m).Tabs["Topics"]);
			Assert.Equal(3, _w.Run(m => m.TopicsPage.Grid.Rows.Count - m.TopicsPage.Grid.Rows.Fixed));
		}


		protected void ContentsBooksAddedRenamedAndMoved()
		{
			// the navigation pane's Contents item: Sync TOC would make the contents follow the topics page's current topic (none)
			_w.Run(m => m.SelectedPanel = m.TocPanel);
			ToolClick(m => m.TocPanel, "_btnAddBook");
			ToolClick(m => m.TocPanel, "_btnRename");
			Label(m => m.TocPanel.TocView, "Basics");
			ToolClick(m => m.TocPanel, "_btnAddBook");
			ToolClick(m => m.TocPanel, "_btnRename");
			Label(m => m.TocPanel.TocView, "Advanced");
			// a new book goes first: Advanced, Basics; moved down, Advanced goes last
			Assert.Equal("Advanced,0;Basics,1", Rows("SELECT [alias] || ',' || ([previous] > 0) AS x FROM [toc] WHERE [book] ORDER BY [alias]"));
			_w.Run(m => m.TocPanel.TocView.SelectedNode = m.TocPanel.TocView.Nodes[0]);
			// Advanced, the first node, moves down: it now has a previous entry and Basics none.
			ToolClick(m => m.TocPanel, "_btnDown");
			Assert.Equal("Advanced,1;Basics,0", Rows("SELECT [alias] || ',' || ([previous] > 0) AS x FROM [toc] WHERE [book] ORDER BY [alias]"));
			// the context menu (opened with an empty clipboard): Advanced cut and pasted before Basics
			_w.Run(m => m.TocPanel.TocView.SelectedNode = m.TocPanel.TocView.Nodes[1]);
			MenuClick(m => m.TocPanel.TocView, "_btnCut");
			_w.Run(m => m.TocPanel.TocView.SelectedNode = m.TocPanel.TocView.Nodes[0]);
			// Pasting onto Basics, now Nodes[0], puts Advanced first again, as both the database
			// and the tree show.
			MenuClick(m => m.TocPanel.TocView, "_btnPaste");
			Assert.Equal("Advanced,0;Basics,1", Rows("SELECT [alias] || ',' || ([previous] > 0) AS x FROM [toc] WHERE [book] ORDER BY [alias]"));
			Assert.Equal("Advanced", _w.Run(m => m.TocPanel.TocView.Nodes[0].Text));
		}

		protected void KeywordAndGroupIndexATopicInTheIndexPanel()
		{
			AddExisting(Html("Setup.html", "<h1>Setup</h1>"));
			// FilterIndex both filters and brings the index panel forward, which the next line
			// checks.
			_w.Click("FilterIndex");
			Assert.True(_w.Run(m => m.SelectedPanel == m.IndexPanel));
			ToolClick(m => m.IndexPanel, "_btnAddNew");
			Label(m => Field<TreeView>(m.IndexPanel, "_treeView"), "installing");
			// a topic dropped or pasted on the keyword
			_w.Run(m => Field<main::DocToHelpUI.D2HIndexView>(m.IndexPanel, "_indexView").Index(m.Project.Topics.FindAll(m.Project.Documents.Find(Path.Combine(_dir, "Documents", "Setup.html")))));
			Assert.Equal("installing:Setup", Rows("SELECT [keywords].[name] || ':' || [topics].[title] AS x FROM [index] INNER JOIN [keywords] ON [index].[keyword]=[keywords].[id] INNER JOIN [topics] ON [index].[topic]=[topics].[id]"));
			Assert.Equal(1, _w.Run(m => Field<TreeView>(m.IndexPanel, "_indexView").Nodes.Count));

			// _btnGroups switches the panel to groups; the new group is named by the program, so
			// the expectation reads that name from Groups[0].
			ToolClick(m => m.IndexPanel, "_btnGroups");
			ToolClick(m => m.IndexPanel, "_btnAddNew");
			_w.Run(m => Field<main::DocToHelpUI.D2HIndexView>(m.IndexPanel, "_indexView").Index(m.Project.Topics.FindAll(m.Project.Documents.Find(Path.Combine(_dir, "Documents", "Setup.html")))));
			Assert.Equal(_w.Run(m => m.Project.Groups[0].Name) + ":Setup", Rows("SELECT [groups].[name] || ':' || [topics].[title] AS x FROM [assoc] INNER JOIN [groups] ON [assoc].[group]=[groups].[id] INNER JOIN [topics] ON [assoc].[topic]=[topics].[id]"));
		}

		protected void TopicPropertiesAndTheTopicsFilter()
		{
			AddExisting(Html("Intro.html", "<h1>Intro</h1>"));
			AddExisting(Html("Setup.html", "<h1>Setup</h1>"));
			_w.Run(m => MainWindow.Ribbon(m).SelectedTab = MainWindow.Ribbon(m).Tabs["Topics"]);
			_w.Run(m =>
			{
				var grid = m.TopicsPage.Grid;
				// Rows are selected one by one from the first non-fixed row until the grid's
				// current topic is Setup.
				for (int row = grid.Rows.Fixed; grid.CurrentSelection.CurrentTopic == null || grid.CurrentSelection.CurrentTopic.Title != "Setup"; row++)
					grid.Select(row, grid.Cols.Fixed);
			});
			// Posted, because the properties button opens the modal topic dialog.
			_w.Post(m => MainWindow.PerformClick(Field<C1.Win.C1Ribbon.RibbonButton>(Field<object>(m, "_ribbonHandlerTopics"), "_btnProperties")));
			Form dialog = _w.WaitForm("D2HTopicForm");
			// The URL box belongs to the dialog's _page object, not to the dialog itself.
			_w.Run(m => Field<TextBox>(Field<object>(dialog, "_page"), "_tbURL").Text = "first-steps.htm");
			_w.Post(m => Field<Button>(dialog, "_btnOK").PerformClick());
			for (int i = 0; i < 50 && _w.Run(m => dialog.Visible); i++)
				Thread.Sleep(200);
			Assert.Equal("first-steps.htm", Scalar("SELECT [url] FROM [topics] WHERE [title]='Setup'"));
			// the build gave the topic its automatic ASCII name, as the main program makes one from the title
			Assert.Equal("setup", Scalar("SELECT [asciiname] FROM [topics] WHERE [title]='Setup'"));

			// Topics with keywords: only Setup has one
			_w.Run(m =>
			{
				var setup = m.Project.Topics.Find("Setup", m.Project.Documents.Find(Path.Combine(_dir, "Documents", "Setup.html")));
				setup.Keywords.Add(m.Project.Keywords.Add("setup"), main::DocToHelpUI.AssociationType.See);
				// Raising the change event lets the topics page hear of the new keyword before the
				// filter is applied.
				m.Project.RaiseTopicPropertiesChanged(new[] { setup });
			});
			_w.Run(m => MainWindow.PerformClick(Field<C1.Win.C1Ribbon.RibbonMenu>(Field<object>(m, "_ribbonHandlerTopics"), "_menuFilter").Items["Keywords"]));
			// The Keywords filter leaves only Setup visible; clearing it shows both topics again.
			Assert.Equal(1, ShownTopics());
			_w.Click("ClearFilter");
			Assert.Equal(2, ShownTopics());
		}
	}
	/// <summary>
	/// Each subclass has one Fact calling one job, and xUnit builds a new instance per test, so the
	/// base constructor gives every job its own project and window.
	/// </summary>
	public class AddDocumentJobTests : DocumentJobs
	{
		[Fact]
		public void Job() { AddedHtmlDocumentIsInTheProjectWithTheStyleSheet(); }
	}

	public class NewDocumentJobTests : DocumentJobs
	{
		[Fact]
		public void Job() { NewXHtmlDocumentNeedsATitle(); }
	}

	public class RemoveDocumentJobTests : DocumentJobs
	{
		[Fact]
		public void Job() { RemovedDocumentLeavesTheProject(); }
	}

	public class TopicsListJobTests : DocumentJobs
	{
		[Fact]
		public void Job() { BuiltDocumentGivesATopicPerHeadingInTheTopicsList(); }
	}

	public class ContentsJobTests : DocumentJobs
	{
		[Fact]
		public void Job() { ContentsBooksAddedRenamedAndMoved(); }
	}

	public class IndexJobTests : DocumentJobs
	{
		[Fact]
		public void Job() { KeywordAndGroupIndexATopicInTheIndexPanel(); }
	}

	public class TopicPropertiesJobTests : DocumentJobs
	{
		[Fact]
		public void Job() { TopicPropertiesAndTheTopicsFilter(); }
	}
}
