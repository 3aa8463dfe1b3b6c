extern alias main;

using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using ErrorType = main::DocToHelpUI.ErrorType;
using ErrorsAndUnresolvedLinksPage = main::DocToHelpUI.ErrorsAndUnresolvedLinksPage;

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
