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

namespace D2H.Tests
{
	/// <summary>
	/// Building the active target from the main window (Build: D2HEngine starts the engine stand-in): the output
	/// target's output is written, the errors pane shows the broken link of a topic to a missing file.
	/// </summary>
	public class BuildJobsTests
	{
		[Fact]
		public void BuildLogsAndReportsTheBrokenLink()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string file = MainWindowTests.NewProject(w, "Built");
				string doc = Path.Combine(Path.GetDirectoryName(file), "Documents", "Built.xml");
				File.WriteAllText(doc, File.ReadAllText(doc).Replace("</body>", "<p><a href=\"missing.htm\">Missing</a></p></body>"));
				w.Click("Build");
				// the query to view the target once built: No (with no browser here, viewing it ends in the
				// Win32Exception that D2HEngine.ViewTarget rethrows)
				w.Close("InfoBox");
				for (int i = 0; i < 50 && w.Run(m => m.IsBuilding); i++)
					Thread.Sleep(100);
				Assert.False(w.Run(m => m.IsBuilding));
				Assert.True(File.Exists(w.Run(m => m.Project.ActiveTarget.FileName)));
				ErrorsAndUnresolvedLinksPage errors = w.Run(m => (ErrorsAndUnresolvedLinksPage)TeamJobsTests.Field(m.OutputPage, "_errors"));
				Assert.Equal(1, w.Run(m => errors.GetCount(ErrorType.BrokenLink)));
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
