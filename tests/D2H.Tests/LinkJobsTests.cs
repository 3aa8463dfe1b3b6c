extern alias main;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using D2HMainForm = main::DocToHelpUI.D2HMainForm;
using D2HTopic = main::DocToHelpUI.D2HTopic;

namespace D2H.Tests
{
	/// <summary>
	/// The main window's link jobs (see MainWindow): glossary, link tags, related topics and the index filter, each
	/// through the window's own handlers on a project made through the new-project wizard (topics "Linked" and, made
	/// by Home > New XHTML document, "Setup"), checked in the project database. One test class per job below.
	/// </summary>
	public abstract class LinkJobs : IDisposable
	{
		protected readonly MainWindow _w;
		protected readonly string _project;

		protected LinkJobs()
		{
			_w = MainWindow.Start();
			try
			{
				_project = MainWindowTests.NewProject(_w, "Linked");
				_w.Click("NewXHtmlDoc");
				Form dialog = _w.WaitForm("DialogForm");
				_w.Run(m => MainWindow.Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.Combine(Path.GetDirectoryName(_project), "Documents", "Setup"));
				_w.Accept("DialogForm");
				_w.Accept("D2HCreateDocumentForm");
				Until(m => m.Project.Topics.Count == 2);
			}
			catch
			{
				_w.Dispose(); // its dialogs closed: the test process ends
				throw;
			}
		}

		public void Dispose()
		{
			_w.Dispose();
		}

		// the rows the query selects as x, joined with ";", once they are what is expected (the window saves them)
		protected void AssertRows(string expected, string sql)
		{
			string rows = null;
			for (int i = 0; i < 50 && (rows = Rows(sql)) != expected; i++)
				Thread.Sleep(100);
			Assert.Equal(expected, rows);
		}

		string Rows(string sql)
		{
			using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + _project))
			{
				connection.Open();
				using (var command = connection.CreateCommand())
				{
					command.CommandText = "SELECT group_concat(x, ';') FROM (" + sql + ")";
					return Convert.ToString(command.ExecuteScalar());
				}
			}
		}

		protected static T Field<T>(object o, string name)
		{
			return (T)TeamJobsTests.Field(o, name);
		}

		protected void Until(Func<D2HMainForm, bool> done)
		{
			for (int i = 0; i < 50 && !_w.Run(done); i++)
				Thread.Sleep(100);
		}

		protected static D2HTopic Topic(D2HMainForm m, string title)
		{
			return m.Project.Topics.Cast<D2HTopic>().First(t => t.Title == title);
		}

		// the topic's row selected in the topics page (Topics tab)
		protected void SelectTopic(string title)
		{
			_w.Run(m => MainWindow.Ribbon(m).SelectedTab = MainWindow.Ribbon(m).Tabs["Topics"]);
			_w.Run(m =>
			{
				var grid = m.TopicsPage.Grid;
				for (int row = grid.Rows.Fixed; grid.CurrentSelection.CurrentTopic == null || grid.CurrentSelection.CurrentTopic.Title != title; row++)
					grid.Select(row, grid.Cols.Fixed);
			});
		}

		protected void GlossaryTermShowsInTheGlossaryList()
		{
			// the new glossary's term and definition typed over in the editor, saved, and the project built
			_w.Run(m =>
			{
				m.OpenDocument(m.Project.Properties.Glossary);
				MainWindowEditorTests.Select(m.GetActiveEditor(), "Term");
				m.GetActiveEditor().Editor.Design.SelectedText = "Search";
				MainWindowEditorTests.Select(m.GetActiveEditor(), "Definition");
				m.GetActiveEditor().Editor.Design.SelectedText = "Finding the topics that hold a word.";
				MainWindow.PerformClick(MainWindow.Ribbon(m).Qat.Items["SaveAll"]);
			});
			_w.Click("Build");
			_w.Close("InfoBox");
			Until(m => !m.IsBuilding);
			AssertRows("Search", "SELECT t.[title] AS x FROM [topics] t INNER JOIN [styles] s ON t.[style]=s.[id] INNER JOIN [scripts] c ON s.[script]=c.[id] WHERE c.[name]='D2HGlossaryTerm'");
			// Insert > Link on the term: the glossary terms page
			_w.Run(m =>
			{
				m.OpenDocument(m.Project.Properties.Glossary);
				MainWindowEditorTests.Select(m.GetActiveEditor(), "Search");
			});
			_w.Click("LinkInProject");
			Form link = _w.WaitForm("D2HmlLinkForm");
			_w.Run(m => Field<ToolStripMenuItem>(link, "glossaryTermToolStripMenuItem").PerformClick());
			Assert.Equal("Search (Glossary.xml)", _w.Run(m => string.Join(";", Field<TreeView>(link, "_glossaryView").Nodes.Cast<TreeNode>().Select(n => n.Text))));
		}

		protected void TopicRelationsAndAutoRelations()
		{
			// both topics indexed by a keyword, whose automatic relation the related topics read
			_w.Run(m =>
			{
				main::DocToHelpUI.D2HKeyword keyword = m.Project.Keywords.Add("setup");
				foreach (string title in new[] { "Linked", "Setup" })
					Topic(m, title).Keywords.Add(keyword, main::DocToHelpUI.AssociationType.See);
				m.Project.SaveChanges();
			});
			SelectTopic("Linked");
			_w.Click("TopicRelations");
			// the click pumps messages (the panels' DoEvents): wait for it to end
			Until(m => m.RelationsPanel.SelectedTopic != null);
			Assert.Equal("Linked", _w.Run(m => m.SelectedPanel == m.RelationsPanel ? m.RelationsPanel.SelectedTopic.Title : null));
			// Setup dropped on the related topics of Linked
			_w.Run(m => Field<main::DocToHelpUI.D2HRelatedView>(m.RelationsPanel, "_relatedView").Relate(Topic(m, "Setup")));
			AssertRows("Linked:Setup", "SELECT t.[title] || ':' || j.[title] AS x FROM [related] r INNER JOIN [topics] t ON r.[topic]=t.[id] INNER JOIN [topics] j ON r.[jump]=j.[id]");
			Assert.Equal(1, _w.Run(m => Field<TreeView>(m.RelationsPanel, "_relatedView").Nodes.Count));

			// Related Topics > no automatic relations for Linked
			_w.Click("AutoRelations");
			AssertRows("Linked", "SELECT t.[title] AS x FROM [extender] e INNER JOIN [topics] t ON e.[id]=t.[id] WHERE e.[table]='topics' AND e.[name]='RelatedJumps'");

			// the keyword's automatic relation checked, and built: each page lists the other, Setup related by hand,
			// Linked through the keyword
			_w.Run(m =>
			{
				m.Project.Keywords.FindByName("setup").AutoRelation = true;
				m.Project.SaveChanges();
			});
			_w.Click("Build");
			_w.Close("InfoBox");
			Until(m => !m.IsBuilding);
			foreach (string[] pair in new[] { new[] { "Linked", "Setup" }, new[] { "Setup", "Linked" } })
			{
				string page = File.ReadAllText(_w.Run(m => Path.Combine(Path.GetDirectoryName(m.Project.ActiveTarget.FileName), Topic(m, pair[0]).Url)));
				Assert.Contains(_w.Run(m => "<li><a href=\"" + Topic(m, pair[1]).Url + "\">" + pair[1] + "</a></li>"), page);
			}
		}

		protected void FilteredIndexShowsTheTopicsKeywordsAndGroups()
		{
			_w.Run(m =>
			{
				foreach (string title in new[] { "Linked", "Setup" })
				{
					Topic(m, title).Keywords.Add(m.Project.Keywords.Add(title.ToLower() + " keyword"), main::DocToHelpUI.AssociationType.See);
					Topic(m, title).Groups.Add(m.Project.Groups.Add(title + "Group"), main::DocToHelpUI.AssociationType.See);
				}
				m.Project.SaveChanges();
			});
			AssertRows("linked keyword:Linked;setup keyword:Setup", "SELECT k.[name] || ':' || t.[title] AS x FROM [index] i INNER JOIN [keywords] k ON i.[keyword]=k.[id] INNER JOIN [topics] t ON i.[topic]=t.[id] ORDER BY k.[name]");
			SelectTopic("Setup");
			_w.Click("FilterIndex");
			Until(m => m.IndexPanel.Topic != null);
			Func<D2HMainForm, string> shown = m => string.Join(";", Field<TreeView>(m.IndexPanel, m.IndexPanel.Mode == main::DocToHelpUI.IndexMode.Keywords ? "_treeView" : "_groupView").Nodes.Cast<TreeNode>().Select(n => n.Text));
			Assert.True(_w.Run(m => m.SelectedPanel == m.IndexPanel));
			Assert.Equal("setup keyword", _w.Run(shown));
			_w.Run(m => m.IndexPanel.Mode = main::DocToHelpUI.IndexMode.Groups);
			Assert.Equal("SetupGroup", _w.Run(shown));
		}

		protected void LinkTagAddedInTheTopicsList()
		{
			SelectTopic("Setup");
			// the Link Tags cell's drop-down: Add, the new tag's name, Enter
			_w.Post(m =>
			{
				var grid = m.TopicsPage.Grid;
				grid.StartEditing(grid.Row, grid.Cols["LinkTags"].Index);
				typeof(main::DocToHelpUI.UITypeEditorControl).GetMethod("EditValue", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid.Editor, null);
			});
			Form dropDown = _w.WaitForm("Form");
			_w.Run(m =>
			{
				var editor = dropDown.Controls.OfType<main::DocToHelpUI.D2HLinkTagEditor>().First();
				Field<ToolStripButton>(editor, "_addButton").PerformClick();
				editor.View.Controls.OfType<TextBox>().First().Text = "first steps";
				editor.View.SelectedNode.EndEdit(false);
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor.View, new object[] { new KeyEventArgs(Keys.Enter) });
			});
			// the cell's editor takes the value once the drop-down's loop has ended
			Until(m => !dropDown.Visible && !Field<bool>(m.TopicsPage.Grid.Editor, "_editing"));
			_w.Run(m => m.TopicsPage.Grid.FinishEditing(false));
			AssertRows("first_steps:Setup", "SELECT j.[name] || ':' || t.[title] AS x FROM [jumps] j INNER JOIN [topics] t ON j.[topic]=t.[id] WHERE NOT j.[auto]");
		}
	}

	public class GlossaryJobTests : LinkJobs
	{
		[Fact]
		public void Job() { GlossaryTermShowsInTheGlossaryList(); }
	}

	public class RelationsJobTests : LinkJobs
	{
		[Fact]
		public void Job() { TopicRelationsAndAutoRelations(); }
	}

	public class FilterIndexJobTests : LinkJobs
	{
		[Fact]
		public void Job() { FilteredIndexShowsTheTopicsKeywordsAndGroups(); }
	}

	public class LinkTagJobTests : LinkJobs
	{
		[Fact]
		public void Job() { LinkTagAddedInTheTopicsList(); }
	}
}
