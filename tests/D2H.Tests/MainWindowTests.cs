extern alias main;

using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using D2HProjectPanel = main::DocToHelpUI.D2HProjectPanel;
using D2HStartPage = main::DocToHelpUI.D2HStartPage;
using DragTabControl = main::DocToHelpUI.DragTabControl;
using PinnableFile = main::DocToHelpUI.PinnableFile;
using Resources = main::DocToHelpUI.Properties.Resources;
using Settings = main::DocToHelpUI.Properties.Settings;

namespace D2H.Tests
{
	/// <summary>
	/// The main window behind the licence check (see MainWindow): it opens, and new, open, save, close and reopen
	/// through its own handlers (ribbon, application menu, wizards).
	/// </summary>
	public class MainWindowTests
	{
		[Fact]
		public void OpensWithStartPageRibbonAndStartupWizard()
		{
			using (MainWindow w = MainWindow.Start())
			{
				w.WaitForm("GettingStartedWizForm");
				Assert.True(w.Run(m => ((DragTabControl)m.Controls.Find("tabControl", true)[0]).TabPages.OfType<D2HStartPage>().Any()));
				string[] tabs = w.Run(m => MainWindow.Ribbon(m).Tabs.Where(t => t.Visible).Select(t => t.ID).ToArray());
				Assert.Equal(new[] { "Home" }, tabs);
				Assert.True(w.Run(m => MainWindow.Ribbon(m).ApplicationMenu.LeftPaneItems.Count > 0));
				// the start page taken out of its tab control and put back
				w.Run(m =>
				{
					DragTabControl tabs = (DragTabControl)m.Controls.Find("tabControl", true)[0];
					D2HStartPage page = tabs.TabPages.OfType<D2HStartPage>().First();
					tabs.TabPages.Remove(page);
					tabs.TabPages.Add(page);
					// it listens to the project once, and a page disposed with its container no more
					Assert.Single(ConvertJobs.Field<System.EventHandler>(m.Project, "FileNameChanged").GetInvocationList(), h => h.Target == page);
					Panel panel = new Panel();
					m.Controls.Add(panel);
					panel.Controls.Add(page = new D2HStartPage());
					panel.Dispose();
					m.Project.RaiseFileNameChanged();
					Assert.DoesNotContain(ConvertJobs.Field<System.EventHandler>(m.Project, "FileNameChanged").GetInvocationList(), h => h.Target == page);
				});
				// a documents panel's menu opened before the panel has a project
				w.Run(m =>
				{
					using (D2HProjectPanel panel = new D2HProjectPanel())
					{
						panel.TreeView.ContextMenuStrip.Show(m, 0, 0);
						panel.TreeView.ContextMenuStrip.Close();
					}
				});
			}
		}

		/// <summary>File > New project (or the quick access toolbar's), the wizard's steps with their defaults, the first
		/// document's dialogs (the window's first project after its start-up wizard, or another beside an open one); with
		/// the name of the wizard's radio button of another initial document, that one.</summary>
		internal static string NewProject(MainWindow w, string name, bool toolbar = false, string initialDocument = null)
		{
			string folder = Path.Combine(MainWindow.Home, "Projects", name);
			if (!w.Run(m => m.Project.IsLoaded))
				w.Close("GettingStartedWizForm");
			if (toolbar)
				w.Post(m => MainWindow.PerformClick(MainWindow.Ribbon(m).Qat.Items["NewProject"]));
			else
				w.Click(Resources.sNewProject);
			Form wizard = w.WaitForm("D2HNewProjectForm");
			w.Run(m =>
			{
				wizard.Controls.Find("textBoxStep1ProjectName", true)[0].Text = name;
				wizard.Controls.Find("textBoxStep1Browse", true)[0].Text = folder;
			});
			if (initialDocument != null)
				w.Run(m => ((RadioButton)wizard.Controls.Find(initialDocument, true)[0]).Checked = true);
			while (w.Run(m => wizard.Visible))
			{
				w.Post(m => ((Button)wizard.Controls.Find("buttonNext", true)[0]).PerformClick());
				Thread.Sleep(500);
			}
			w.Accept("DialogForm");
			if (initialDocument == null)
				w.Accept("D2HCreateDocumentForm");
			string file = Path.Combine(folder, name + ".d2h");
			for (int i = 0; i < 100 && !w.Run(m => m.Project.IsLoaded && m.Project.Documents.Count == 2 && m.Project.FileName == file); i++)
				Thread.Sleep(200);
			return file;
		}

		[Fact]
		public void NewProjectWizardCreatesTheProject()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string file = NewProject(w, "Guide", true);
				string folder = Path.GetDirectoryName(file);
				Assert.True(File.Exists(file));
				Assert.True(Directory.Exists(Path.Combine(folder, "Media")));
				Assert.True(File.Exists(Path.Combine(folder, "DefaultCSSFiles", "C1H_Source_full.css")));
				Assert.True(File.Exists(Path.Combine(folder, "Documents", "Guide.xml")));
				Assert.Equal(file, w.Run(m => m.Project.FileName));
				Assert.Equal(new[] { "Glossary.xml", "Guide.xml" }, w.Run(m => m.Project.Documents.Cast<main::DocToHelpUI.D2HDocument>().Select(d => Path.GetFileName(d.FileName)).OrderBy(n => n).ToArray()));
				Assert.True(w.Run(m => MainWindow.Ribbon(m).Tabs["Topics"].Visible));
				// the first document is one topic under the schema's first heading, open in the editor
				Assert.Equal(1, w.Run(m => m.Project.Topics.Count));
				Assert.True(w.Run(m => m.Project.Documents.Cast<main::DocToHelpUI.D2HDocument>().All(d => d.StyleIsValid())));
				// another start of the program finds this window by its project (IPC)
				Assert.NotNull(w.Run(m => m.AppWrapper.IpcConnectToIpcObject(file)));

				// the project closed, the wizard again with its folder chosen by Browse: replacing it is asked first
				w.Click(Resources.sSaveAll);
				w.Click(Resources.sCloseProject);
				for (int i = 0; i < 50 && w.Run(m => m.Project.IsLoaded); i++)
					Thread.Sleep(200);
				w.Click(Resources.sNewProject);
				Form wizard = w.WaitForm("D2HNewProjectForm");
				w.Run(m =>
				{
					wizard.Controls.Find("textBoxStep1ProjectName", true)[0].Text = "Guide";
					wizard.Controls.Find("textBoxStep1Browse", true)[0].Text = folder + Path.DirectorySeparatorChar;
				});
				w.Post(m => ((Button)wizard.Controls.Find("buttonStep1Browse", true)[0]).PerformClick());
				w.Accept("DialogForm");
				for (int i = 0; i < 50 && w.Run(m => wizard.Controls.Find("textBoxStep1Browse", true)[0].Text) != folder; i++)
					Thread.Sleep(200);
				w.Post(m => ((Button)wizard.Controls.Find("buttonNext", true)[0]).PerformClick());
				Assert.Equal(string.Format(Resources.sReplaceFile, file), w.Message());
				w.Run(m => wizard.Close());
			}
		}

		// The wizard's Word initial document, made in the word processor's stand-in (registered by MainWindow).
		[Fact]
		public void NewProjectWizardCreatesAWordDocument()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string file = NewProject(w, "Word", initialDocument: "radioButtonStep6MSWord");
				Assert.Equal(new[] { "Glossary.doc", "Word.doc" }, w.Run(m => m.Project.Documents.Cast<main::DocToHelpUI.D2HDocument>().Select(d => Path.GetFileName(d.FileName)).OrderBy(n => n).ToArray()));
				// the document holds the project and its role in its variables
				string rtf = File.ReadAllText(Path.Combine(Path.GetDirectoryName(file), "Documents", "Word.doc"));
				Assert.Contains(@"{\*\docvar {D2HProject}{" + file + "}}", rtf);
				Assert.Contains(@"{\*\docvar {D2HRole}{Generic}}", rtf);
				// Home > Source Template > Edit Template... opens the wizard's template (a bare name) in the word processor
				w.Post(m => MainWindow.PerformClick(((C1.Win.C1Ribbon.RibbonMenu)MainWindowEditorTests.Item(m, "Home", "Documents", "SourceTemplate")).Items["EditCSSorTemplate"]));
				string template = Path.Combine(MainWindow.Home, ".config", "Microsoft", "Templates", "C1H_NOMARGIN.dot"), opened = null;
				for (int i = 0; i < 50 && opened != template; i++, Thread.Sleep(200))
					opened = w.Run(m => ProjectDesignJobs.Get(m.WordEditor, "_document") is object d ? (string)ProjectDesignJobs.Get(d, "FullName") : null);
				Assert.Equal(template, opened);
			}
		}

		[Fact]
		public void SaveCloseAndReopenFromTheRecentList()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string file = NewProject(w, "Manual");
				w.Click(Resources.sSaveAll);
				w.Click(Resources.sCloseProject);
				for (int i = 0; i < 50 && w.Run(m => m.Project.IsLoaded); i++)
					Thread.Sleep(200);
				Assert.False(w.Run(m => m.Project.IsLoaded));

				w.Post(m => MainWindow.PerformClick(MainWindow.Ribbon(m).ApplicationMenu.RightPaneItems.First(i => i.Tag is PinnableFile && ((PinnableFile)i.Tag).FileName == file)));
				for (int i = 0; i < 50 && !w.Run(m => m.Project.IsLoaded); i++)
					Thread.Sleep(200);
				Assert.Equal(file, w.Run(m => m.Project.FileName));
				Assert.Equal(2, w.Run(m => m.Project.Documents.Count));
				// the open project opened again from the list after a build: on the Topics page the row of a WinHelp target's
				// entry in a book (the glossary's term), Topics > Contents following it, then Topics > Index and Topics > Related Topics
				w.Click("Build");
				w.Close("InfoBox");
				for (int i = 0; i < 50 && w.Run(m => m.IsBuilding); i++)
					Thread.Sleep(200);
				w.Run(m => m.Project.ActiveTarget = m.Project.Targets.FindTargetByType(main::DocToHelpUI.TargetType.WinHelp));
				w.Run(m => m.SelectedPage = m.TopicsPage);
				w.Click("SyncTOC");
				// Mono shows a panel, and so fills its trees, on a message of its own
				for (int i = 0; i < 50 && w.Run(m => m.TocPanel.TocView.NeedPopulate); i++)
					Thread.Sleep(200);
				w.Run(m =>
				{
					for (int row = m.TopicsPage.Grid.Rows.Fixed; m.TopicsPage.Grid.CurrentSelection.CurrentTopic?.Title != "Term"; row++)
						m.TopicsPage.Grid.Select(row, 1);
				});
				Assert.Equal("Glossary", w.Run(m => m.TocPanel.TocView.SelectedNode.Parent.Text));
				w.Click("FilterIndex");
				Assert.True(w.Run(m => m.SelectedPanel == m.IndexPanel));
				for (int i = 0; i < 50 && w.Run(m => MainWindow.Descendants(m.IndexPanel).OfType<main::DocToHelpUI.BaseTreeView>().Any(t => t.Visible && t.NeedPopulate)); i++)
					Thread.Sleep(200);
				w.Click("TopicRelations");
				for (int i = 0; i < 50 && w.Run(m => m.RelationsPanel.SelectedTopic?.Title != "Term"); i++)
					Thread.Sleep(200);
				Assert.Equal("Term", w.Run(m => m.RelationsPanel.SelectedTopic?.Title));
				w.Run(m => MainWindow.PerformClick(MainWindow.Ribbon(m).ApplicationMenu.RightPaneItems.First(i => i.Tag is PinnableFile && ((PinnableFile)i.Tag).FileName == file)));
				Assert.True(w.Run(m => m.Project.IsLoaded && MainWindow.Ribbon(m).Tabs["Topics"].Visible && MainWindow.Find(MainWindow.Ribbon(m).ApplicationMenu, Resources.sCloseProject).Enabled));
				// and File > Exit ends it
				w.Click(Resources.sExit);
				for (int i = 0; i < 50 && !w.Closed; i++)
					Thread.Sleep(200);
				Assert.True(w.Closed);
			}
			string again = Path.Combine(MainWindow.Home, "Projects", "Manual", "Manual.d2h");
			// a new start of the program reads the recent list from the user's settings
			Settings.Default.Reload();
			Assert.Contains(again, Settings.Default.RecentFiles);
			// and "DocToHelp.exe <project>" opens it again
			using (MainWindow w = MainWindow.Start(again))
			{
				for (int i = 0; i < 50 && !w.Run(m => m.Project.IsLoaded); i++)
					Thread.Sleep(200);
				Assert.Equal(2, w.Run(m => m.Project.Documents.Count));
			}
		}

		[Fact]
		public void OpeningAFileThatIsNoProjectShowsTheError()
		{
			string file = Path.Combine(MainWindow.Home, "notes.d2h");
			File.WriteAllText(file, "not a project");
			using (MainWindow w = MainWindow.Start())
			{
				w.Close("GettingStartedWizForm");
				w.Click(Resources.sOpenProjectMenu);
				Form dialog = w.WaitForm("DialogForm");
				w.Run(m => MainWindow.Descendants(dialog).OfType<ComboBox>().First(c => c.Text == "*.d2h").Text = file);
				w.Accept("DialogForm");
				Assert.StartsWith(Resources.sInvalidProjectFile, w.Message());
				Assert.False(w.Run(m => m.Project.IsLoaded));
			}
		}

		[Fact]
		public void WizardRefusesAnEmptyProjectName()
		{
			using (MainWindow w = MainWindow.Start())
			{
				w.Close("GettingStartedWizForm");
				w.Click(Resources.sNewProject);
				Form wizard = w.WaitForm("D2HNewProjectForm");
				w.Run(m => wizard.Controls.Find("textBoxStep1ProjectName", true)[0].Text = "");
				w.Post(m => ((Button)wizard.Controls.Find("buttonNext", true)[0]).PerformClick());
				Assert.NotEmpty(w.Message());
				Assert.Equal(0, w.Run(m => ((TabControl)wizard.Controls.Find("tabWizard", true)[0]).SelectedIndex));
			}
		}
	}
}
