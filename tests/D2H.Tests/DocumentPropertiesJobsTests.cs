extern alias main;

using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using D2HMainForm = main::DocToHelpUI.D2HMainForm;
using Resources = main::DocToHelpUI.Properties.Resources;
using RibbonConditionComboBox = main::DocToHelpUI.RibbonConditionComboBox;

namespace D2H.Tests
{
	/// <summary>
	/// The main window's jobs on a document's properties and condition, topic types, the topics page's views and
	/// deleted topics, and the contents tree (see MainWindow), each through the window's own handlers on a project
	/// made through the wizard, checked in the project database. One test class per job (one window per process).
	/// </summary>
	public abstract class DocumentPropertiesJobs : IDisposable
	{
		protected readonly string _file, _name;
		protected readonly MainWindow _w;

		protected DocumentPropertiesJobs()
		{
			_w = MainWindow.Start();
			_name = "D" + Guid.NewGuid().ToString("N").Substring(0, 4);
			_file = MainWindowTests.NewProject(_w, _name);
		}

		public void Dispose()
		{
			_w.Dispose();
		}

		// The rows the query selects as x, joined with ";".
		protected string Query(string sql)
		{
			using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + _file))
			{
				connection.Open();
				using (var command = connection.CreateCommand())
				{
					command.CommandText = "SELECT group_concat(x, ';') FROM (" + sql + ")";
					return Convert.ToString(command.ExecuteScalar());
				}
			}
		}

		protected static object Get(object o, string name) { return ProjectDesignJobs.Get(o, name); }

		protected static object Call(object o, string name, params object[] args) { return ProjectDesignJobs.Call(o, name, args); }

		// Waits until the window shows what is asked (its panels fill themselves while they show).
		protected bool Until(Func<D2HMainForm, bool> shown)
		{
			for (int i = 0; i < 50 && !_w.Run(shown); i++)
				Thread.Sleep(100);
			return _w.Run(shown);
		}

		// The wizard's document, selected in the project panel.
		protected void SelectDocument(D2HMainForm m)
		{
			m.ProjectPanel.SelectedDocument = m.Project.Documents.Find(Path.Combine(Path.GetDirectoryName(_file), "Documents", _name + ".xml"));
		}

		// The wizard's document's properties dialog, from the project panel's context menu: edited, then OK.
		protected void DocumentProperties(Action<Form> edit)
		{
			_w.Post(m =>
			{
				SelectDocument(m);
				ContextMenuStrip menu = m.ProjectPanel.TreeView.ContextMenuStrip;
				Call(menu, "OnItemClicked", new ToolStripItemClickedEventArgs((ToolStripItem)Get(menu, "_btnProperties")));
			});
			Form dlg = _w.WaitForm("D2HDocumentForm");
			_w.Run(m => { edit(dlg); ((Button)Get(dlg, "_btnOK")).PerformClick(); });
			_w.Run(m => 0);
		}

		// The value of a ribbon condition combo whose caption ends so is chosen: its check is toggled.
		protected static void Choose(RibbonConditionComboBox combo, string caption)
		{
			Call(combo, "OnDropDown", EventArgs.Empty);
			combo.Text = combo.Items.Cast<C1.Win.C1Ribbon.RibbonItem>().Select(i => i.Text).First(t => t.EndsWith(caption));
			Call(combo, "OnChangeCommitted", EventArgs.Empty);
		}

		// The wizard's document gets this body and the active target is built (a heading gives a topic where the
		// document is no longer a single topic).
		protected void Build(string body)
		{
			string doc = Path.Combine(Path.GetDirectoryName(_file), "Documents", _name + ".xml");
			File.WriteAllText(doc, Regex.Replace(File.ReadAllText(doc), "<body>.*</body>", "<body>" + body + "</body>", RegexOptions.Singleline));
			_w.Click("Build");
			_w.Close("InfoBox");
			Until(m => !m.IsBuilding);
		}
	}

	public class DocumentConditionJobTests : DocumentPropertiesJobs
	{
		[Fact]
		public void DocumentIsLeftOutOfTargetsAndPlatformsAndGivenAnAttribute()
		{
			// the Home tab's condition of the document selected in the project panel
			_w.Run(m =>
			{
				m.Project.Attributes.Add("Audience", "Expert");
				SelectDocument(m);
				C1.Win.C1Ribbon.RibbonGroup group = MainWindow.Ribbon(m).Tabs["Home"].Groups["Documents"];
				Choose((RibbonConditionComboBox)group.Items["DocumentTargets"], "NetHelp");
				Choose((RibbonConditionComboBox)group.Items["DocumentPlatforms"], "HTML Help 1.x");
			});
			string condition = "SELECT substr(f.[name], 11) || ':' || e.[value] AS x FROM [extender] e JOIN [files] f ON f.[id]=e.[id] WHERE e.[table]='files' AND e.[name]='Condition'";
			Assert.Equal(_name + ".xml:platform=htmlhelp;target=NetHelp", Query(condition));

			// the document's properties: an attribute value, no longer a single topic
			DocumentProperties(dlg =>
			{
				((TreeView)Get(Get(dlg, "_attributesCondition"), "_tree")).Nodes[0].Nodes[0].Checked = true;
				((CheckBox)Get(dlg, "_docSingleTopic")).Checked = false;
				Assert.EndsWith(" bytes", ((TextBox)Get(dlg, "_fileSize")).Text);
			});
			Assert.Equal(_name + ".xml:platform=htmlhelp;target=NetHelp;attribute=Audience:Expert", Query(condition));
			Assert.Equal("0", Query("SELECT [singletopic] AS x FROM [files] WHERE [name]='Documents/" + _name + ".xml'"));
		}
	}

	public class TopicTypeJobTests : DocumentPropertiesJobs
	{
		[Fact]
		public void TopicTypeIsAddedAndSetOnATopic()
		{
			_w.Post(m => MainWindow.PerformClick(MainWindow.Ribbon(m).Tabs["Project"].Groups["Project"].Items["TopicTypes"]));
			Form dlg = _w.WaitForm("D2HStylesForm");
			_w.Run(m => { Call(dlg, "AddStyle"); ((Button)Get(dlg, "_btnOK")).PerformClick(); });
			_w.Run(m => 0);
			Assert.Equal(Resources.sNewTopicType, Query("SELECT [name] AS x FROM [styles] WHERE [level]=99 ORDER BY [id] DESC LIMIT 1"));

			// the topic's properties, from the Topics tab
			_w.Run(m => { m.SelectedPage = m.TopicsPage; m.TopicsPage.Grid.Select(m.TopicsPage.Grid.Rows.Fixed, 1); });
			_w.Post(m => MainWindow.PerformClick(MainWindow.Ribbon(m).Tabs["Topics"].Groups["TopicProperties"].Items["TopicProperties"]));
			dlg = _w.WaitForm("D2HTopicForm");
			_w.Run(m =>
			{
				ComboBox types = (ComboBox)Get(Get(dlg, "PropertiesPage"), "_cmbTopicType");
				types.SelectedItem = types.Items.Cast<object>().Last(t => t.ToString() == Resources.sNewTopicType);
				((Button)Get(dlg, "_btnOK")).PerformClick();
			});
			_w.Run(m => 0);
			Assert.Equal(Resources.sNewTopicType, Query("SELECT s.[name] AS x FROM [topics] t JOIN [styles] s ON s.[id]=t.[style] WHERE t.[title]='" + _name + "'"));
		}
	}

	public class TopicViewsJobTests : DocumentPropertiesJobs
	{
		int Shown()
		{
			return _w.Run(m => Enumerable.Range(m.TopicsPage.Grid.Rows.Fixed, m.TopicsPage.Grid.Rows.Count - m.TopicsPage.Grid.Rows.Fixed).Count(r => m.TopicsPage.Grid.Rows[r].Visible));
		}

		[Fact]
		public void ViewsFollowTheTopicAndDeletedTopicsAreShownOrNot()
		{
			DocumentProperties(dlg => ((CheckBox)Get(dlg, "_docSingleTopic")).Checked = false);
			Build("<h1>" + _name + "</h1><p>a</p><h2>Use</h2><p>b</p>");
			Assert.Equal(_name + ":0;Use:1", Query("SELECT [title] || ':' || [order] AS x FROM [topics] WHERE [file]=(SELECT [id] FROM [files] WHERE [name]='Documents/" + _name + ".xml') ORDER BY [order]"));

			// each view of the Topics tab shows its panel on the topic selected in the topics page
			_w.Run(m =>
			{
				m.SelectedPage = m.TopicsPage;
				for (int row = m.TopicsPage.Grid.Rows.Fixed; m.TopicsPage.Grid.CurrentSelection.CurrentTopic?.Title != "Use"; row++)
					m.TopicsPage.Grid.Select(row, 1);
			});
			_w.Click("SyncTOC");
			Assert.True(Until(m => m.TocPanel.SelectedTopic?.Title == "Use" && m.SelectedPanel == m.TocPanel));
			_w.Click("FilterIndex");
			Assert.True(Until(m => m.IndexPanel.Topic?.Title == "Use" && m.SelectedPanel == m.IndexPanel));
			_w.Click("TopicRelations");
			Assert.True(Until(m => m.RelationsPanel.SelectedTopic?.Title == "Use" && m.SelectedPanel == m.RelationsPanel));

			// the heading is gone: its topic is deleted, shown until the filter hides it
			Build("<h1>" + _name + "</h1><p>a</p>");
			Assert.Equal(_name + ":0;Use:-1", Query("SELECT [title] || ':' || [order] AS x FROM [topics] WHERE [file]=(SELECT [id] FROM [files] WHERE [name]='Documents/" + _name + ".xml') ORDER BY [title]"));
			int all = Shown();
			C1.Win.C1Ribbon.RibbonMenu filter = _w.Run(m => (C1.Win.C1Ribbon.RibbonMenu)MainWindow.Ribbon(m).Tabs["Topics"].Groups["TopicsView"].Items["FilterTopics"]);
			for (int shown = all - 1; shown <= all; shown++)
			{
				_w.Run(m => Call(filter, "OnDropDown", EventArgs.Empty));
				_w.Run(m => MainWindow.PerformClick((C1.Win.C1Ribbon.RibbonItem)Get(Get(m, "_ribbonHandlerTopics"), "_btnShowDeletedTopics")));
				Assert.Equal(shown, Shown());
			}
		}
	}

	public class ContentsTreeJobTests : DocumentPropertiesJobs
	{
		// A button of the contents panel's tool strip, which raises its click.
		void Tool(string button)
		{
			Until(m => ((ToolStripItem)Get(m.TocPanel, button)).Enabled);
			_w.Post(m => Call(((ToolStripItem)Get(m.TocPanel, button)).Owner, "OnItemClicked", new ToolStripItemClickedEventArgs((ToolStripItem)Get(m.TocPanel, button))));
		}

		// The contents of the wizard's document (the glossary's follow).
		static string Tree(D2HMainForm m)
		{
			return string.Join(";", Nodes(m.TocPanel.TocView.Nodes).Take(2));
		}

		static System.Collections.Generic.IEnumerable<string> Nodes(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
				yield return node.Text + (node.Nodes.Count > 0 ? "(" + string.Join(",", Nodes(node.Nodes)) + ")" : "");
		}

		[Fact]
		public void ContentsAreBuiltFromTheTopicsAndTheirBooksMovedRenamedAndRebuilt()
		{
			DocumentProperties(dlg => ((CheckBox)Get(dlg, "_docSingleTopic")).Checked = false);
			Build("<h1>" + _name + "</h1><p>a</p><h2>Install</h2><p>b</p><h1>Use</h1><p>c</p>");
			_w.Run(m =>
			{
				m.SelectedPage = m.TopicsPage;
				for (int row = m.TopicsPage.Grid.Rows.Fixed; m.TopicsPage.Grid.CurrentSelection.CurrentTopic?.Title != "Install"; row++)
					m.TopicsPage.Grid.Select(row, 1);
			});
			_w.Click("SyncTOC");
			Assert.True(Until(m => m.TocPanel.TocView.SelectedNode?.Text == "Install"));
			Assert.Equal(_name + "(Install);Use", _w.Run(Tree));

			for (int round = 0; round < 2; round++)
			{
				// a book before Install, renamed
				_w.Run(m => m.TocPanel.TocView.SelectedNode = m.TocPanel.TocView.Nodes[0].Nodes[0]);
				Tool("_btnAddBook");
				Tool("_btnRename");
				Until(m => m.TocPanel.TocView.Controls.OfType<TextBox>().Any());
				_w.Run(m => { m.TocPanel.TocView.Controls.OfType<TextBox>().First().Text = "Basics"; m.TocPanel.TocView.SelectedNode.EndEdit(false); });
				// the renamed book, selected again, goes down
				_w.Run(m => m.TocPanel.TocView.SelectedNode = m.TocPanel.TocView.Nodes[0].Nodes[0]);
				Tool("_btnDown");
				Until(m => Tree(m) == _name + "(Install,Basics);Use");
				Assert.Equal(_name + "(Install,Basics);Use", _w.Run(Tree));
				Assert.Equal("Basics:Install", Query("SELECT b.[alias] || ':' || t.[title] AS x FROM [toc] b JOIN [toc] p ON p.[id]=b.[previous] JOIN [topics] t ON t.[id]=p.[topic] WHERE b.[book] AND b.[topic]=0"));

				// rebuilt from the topics, once the author agrees
				Tool("_btnRebuildToc");
				Form box = _w.WaitForm("MessageBoxForm");
				Assert.Equal(Resources.sRebuildTocPrompt, Get(box, "msgbox_text"));
				_w.Post(m => box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick());
				Until(m => Tree(m) == _name + "(Install);Use");
				Assert.Equal(_name + "(Install);Use", _w.Run(Tree));
				Assert.Empty(Query("SELECT [id] AS x FROM [toc]"));
			}
		}
	}
}
