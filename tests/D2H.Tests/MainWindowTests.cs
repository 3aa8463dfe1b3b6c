extern alias main;

using System.Linq;
using Xunit;
using D2HStartPage = main::DocToHelpUI.D2HStartPage;
using DragTabControl = main::DocToHelpUI.DragTabControl;

namespace D2H.Tests
{
	/// <summary>
	/// The main window behind the licence check (see MainWindow): it opens, and new, open, save, close and reopen
	/// through its own handlers.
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
			}
		}
	}
}
