extern alias main;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using BuildLogPage = main::DocToHelpUI.BuildLogPage;
using ErrorType = main::DocToHelpUI.ErrorType;
using ErrorsAndUnresolvedLinksPage = main::DocToHelpUI.ErrorsAndUnresolvedLinksPage;
using Resources = main::DocToHelpUI.Properties.Resources;
using TargetType = main::DocToHelpUI.TargetType;

namespace D2H.Tests
{
	/// <summary>
	/// Building the active target from the main window (Build: D2HEngine starts the engine stand-in): the NetHelp
	/// target's output is written, its contents page lists the topics of the Contents panel, the errors pane shows
	/// the broken link of a topic to a missing file; a Word document's topics are built, its jump a link.
	/// </summary>
	public class BuildJobsTests
	{
		[Fact]
		public void BuildLogsAndReportsTheBrokenLink()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string file = MainWindowTests.NewProject(w, "Built");
				// the NetHelp target made the active one (Home tab, View's list of targets)
				w.Run(m =>
				{
					C1.Win.C1Ribbon.RibbonSplitButton button = (C1.Win.C1Ribbon.RibbonSplitButton)MainWindow.Ribbon(m).Tabs["Home"].Groups["Targets"].Items["ViewTarget"];
					typeof(C1.Win.C1Ribbon.RibbonSplitButton).GetMethod("OnDropDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
					MainWindow.PerformClick(button.Items.First(i => i.Text == m.Project.Targets.FindTargetByType(TargetType.NetHelp).Name));
				});
				string doc = Path.Combine(Path.GetDirectoryName(file), "Documents", "Built.xml");
				File.WriteAllText(doc, File.ReadAllText(doc).Replace("</body>", "<p><a href=\"missing.htm\">Missing</a></p></body>"));
				// a Word document (RTF) of two topics, the first's jump to the second's link tag
				string word = Path.Combine(Path.GetDirectoryName(file), "Documents", "Steps.doc");
				File.WriteAllText(word, "{\\rtf1\\ansi{\\stylesheet{\\s0 Normal;}{\\s1 Heading 1;}{\\*\\cs10\\additive C1H Jump;}}\r\n" +
					"\\pard\\plain\\s1 Start\\par\r\n\\pard\\plain\\s0 Go {\\cs10 on}{\\cs10\\v |tag=Next}.\\par\r\n\\pard\\plain\\s1 Next\\par\r\n\\pard\\plain\\s0 Done.\\par\r\n}");
				w.Run(m =>
				{
					m.Project.Documents.Add(word);
					m.Project.SaveChanges();
				});
				w.Click("Build");
				// the query to view the target once built: No (with no browser here, viewing it ends in the
				// Win32Exception that D2HEngine.ViewTarget rethrows)
				w.Close("InfoBox");
				for (int i = 0; i < 50 && w.Run(m => m.IsBuilding); i++)
					Thread.Sleep(100);
				Assert.False(w.Run(m => m.IsBuilding));
				string output = w.Run(m => m.Project.ActiveTarget.FileName);
				Assert.True(File.Exists(output));
				ErrorsAndUnresolvedLinksPage errors = w.Run(m => (ErrorsAndUnresolvedLinksPage)TeamJobsTests.Field(m.OutputPage, "_errors"));
				Assert.Equal(1, w.Run(m => errors.GetCount(ErrorType.BrokenLink)));
				Assert.Contains("<p class=\"MsoNormal\">Go <a class=\"C1HJump\" href=\"Next.htm\">on</a>.</p>", File.ReadAllText(Path.Combine(Path.GetDirectoryName(output), "Start.htm")));
				// the NetHelp contents page lists the topics the Contents panel shows (contents nobody edited)
				string toc = File.ReadAllText(Path.Combine(Path.GetDirectoryName(output), Path.GetFileNameWithoutExtension(output) + "-toc.htm"));
				w.Run(m => m.SelectedPanel = m.TocPanel);
				string[] shown = w.Run(m => m.TocPanel.TocView.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
				Assert.Equal(4, shown.Length);
				foreach (string title in shown)
					Assert.Contains(">" + title + "</a>", toc);
			}
		}
	}
}

namespace D2H.Tests
{
	/// <summary>
	/// Rebuild, ShowTarget, ViewBuildLog and CancelBuild from the Home tab: the build log keeps the engine's log and
	/// progress after the project reloads, the errors pane its broken link; viewing the target where no browser opens
	/// it leaves the window free to build again; a cancelled build is logged as such.
	/// </summary>
	public class RebuildJobsTests
	{
		static string[] Log(MainWindow w)
		{
			return w.Run(m =>
			{
				C1.Win.C1FlexGrid.C1FlexGrid grid = ((BuildLogPage)TeamJobsTests.Field(m.OutputPage, "_buildLog")).Grid;
				return Enumerable.Range(grid.Rows.Fixed, grid.Rows.Count - grid.Rows.Fixed).Select(r => grid[r, 0] + "|" + grid[r, 1]).ToArray();
			});
		}

		static void WaitBuilt(MainWindow w)
		{
			for (int i = 0; i < 100 && w.Run(m => m.IsBuilding); i++)
				Thread.Sleep(100);
			Assert.False(w.Run(m => m.IsBuilding));
		}

		[Fact]
		public void RebuildLogsViewsAndCancels()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string file = MainWindowTests.NewProject(w, "Rebuilt");
				string doc = Path.Combine(Path.GetDirectoryName(file), "Documents", "Rebuilt.xml");
				File.WriteAllText(doc, File.ReadAllText(doc).Replace("</body>", "<p><a href=\"missing.htm\">Missing</a></p></body>"));
				w.Click("Rebuild");
				w.Close("InfoBox");
				WaitBuilt(w);
				string target = w.Run(m => m.Project.ActiveTarget.Name);
				Assert.Equal(new[] { "Building " + target + " of Rebuilt|" + Resources.sDone, Resources.sBuildSucceeded + "|",
					string.Format(Resources.sErrors, 0) + "|", string.Format(Resources.sWarnings, 0) + "|", string.Format(Resources.sBrokenLinks, 1) + "|" }, Log(w));
				ErrorsAndUnresolvedLinksPage errors = w.Run(m => (ErrorsAndUnresolvedLinksPage)TeamJobsTests.Field(m.OutputPage, "_errors"));
				Assert.Equal(1, w.Run(m => errors.GetCount(ErrorType.BrokenLink)));

				try
				{
					w.Run(m => MainWindow.PerformClick(MainWindow.Find(MainWindow.Ribbon(m).Tabs["Home"], "ShowTarget")));
				}
				catch (TargetInvocationException)
				{
					// no browser here: ViewTarget rethrows Process.Start's Win32Exception
				}
				Assert.False(w.Run(m => m.IsBuilding));
				w.Click("Variables");
				w.Click("ViewBuildLog");
				Assert.Same(w.Run(m => m.OutputPage), w.Run(m => m.SelectedPage));

				w.Click("Rebuild");
				for (int i = 0; i < 100 && Log(w).Length != 1; i++)
					Thread.Sleep(50);
				w.Run(m => MainWindow.PerformClick(MainWindow.Find(MainWindow.Ribbon(m).Tabs["Home"], "CancelBuild")));
				WaitBuilt(w);
				Assert.Contains(Resources.sBuildCanceled + "|", Log(w));
				Assert.False(w.Run(m => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "InfoBox")));
			}
		}
	}
}
