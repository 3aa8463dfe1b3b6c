extern alias main;

using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Resources = main::DocToHelpUI.Properties.Resources;

namespace D2H.Tests
{
	/// <summary>Options (application menu): an HTML editor added and made the default stays after a restart of the window.</summary>
	public class OptionsJobsTests
	{
		static Form Options(MainWindow w)
		{
			w.Close("GettingStartedWizForm");
			w.Click(Resources.sOptionsD2H);
			Form options = w.WaitForm("OptionsFrm");
			w.Run(m => ((TabControl)options.Controls.Find("tcOptions", true)[0]).SelectedTab = (TabPage)options.Controls.Find("tabHtmlEditors", true)[0]);
			return options;
		}

		static ListView Editors(MainWindow w, Form options)
		{
			return w.Run(m => (ListView)options.Controls.Find("lvHtmlEditor", true)[0]);
		}

		[Fact]
		public void HtmlEditorMadeDefaultStaysAfterARestart()
		{
			using (MainWindow w = MainWindow.Start())
			{
				Form options = Options(w);
				w.Post(m => ((Button)options.Controls.Find("btnEditorAdd", true)[0]).PerformClick());
				Form choose = w.WaitForm("frmChooseProgram");
				w.Run(m =>
				{
					choose.Controls.Find("tbName", true)[0].Text = "Plain Editor";
					choose.Controls.Find("tbProgramFile", true)[0].Text = "/usr/bin/plaineditor";
				});
				w.Accept("frmChooseProgram");
				for (int i = 0; i < 50 && w.Run(m => choose.Visible); i++)
					System.Threading.Thread.Sleep(100);
				w.Run(m =>
				{
					Editors(w, options).Items.Cast<ListViewItem>().First(i => i.Text == "Plain Editor").Selected = true;
					((Button)options.Controls.Find("btnSetDefaultEditor", true)[0]).PerformClick();
				});
				w.Accept("OptionsFrm");
				// the window reloads its options once the dialog has closed
				for (int i = 0; i < 50 && w.Run(m => options.Visible); i++)
					System.Threading.Thread.Sleep(100);
				w.Run(m => { });
			}
			using (MainWindow w = MainWindow.Start())
			{
				Form options = Options(w);
				// the default editor's row: its command and the default column's mark
				ListViewItem row = w.Run(m => Editors(w, options).Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text.Length > 0));
				Assert.Equal(new[] { "Plain Editor", "/usr/bin/plaineditor" }, w.Run(m => new[] { row.Text, row.SubItems[1].Text }));
			}
		}
	}

	/// <summary>The dynamic help pane (the toggle beside the application menu): it opens and follows the ribbon command under the pointer.</summary>
	public class DynamicHelpJobsTests
	{
		[Fact]
		public void HelpPaneFollowsTheRibbonCommandUnderThePointer()
		{
			using (MainWindow w = MainWindow.Start())
			{
				MainWindowTests.NewProject(w, "Helping");
				// the toggle beside the application menu: the pane (shown at start) closes, then opens
				Func<bool> toggle = () => w.Run(m =>
				{
					MainWindow.PerformClick(MainWindow.Ribbon(m).ConfigToolBar.Items.Cast<C1.Win.C1Ribbon.RibbonItem>().First(i => i.Name == "RightDynamicHelp"));
					return m.HelpPanel.HelpIsVisible;
				});
				SplitContainer split = w.Run(m => (SplitContainer)m.HelpPanel.Parent.Parent);
				int open = w.Run(m => split.SplitterDistance);
				Assert.False(toggle());
				Assert.False(w.Run(m => m.HelpPanel.Visible)); // and stays closed
				System.Threading.Thread.Sleep(1000); // a user's pause: the display has taken the collapse
				Assert.True(toggle());
				Assert.Equal(open, w.Run(m => split.SplitterDistance)); // at its width again
				// the pointer put on the command's button, as the mouse does (again while the pane has not followed:
				// X may deliver the last move's events late)
				Func<string, string, string> hover = (group, id) =>
				{
					string url = null;
					for (int i = 0; i < 50 && !(url = w.Run(m =>
					{
						MainWindow.Ribbon(m).SelectedTab = MainWindow.Ribbon(m).Tabs["Editor"];
						var item = MainWindowEditorTests.Item(m, "Editor", group, id);
						var view = ((System.Collections.Generic.List<ToolStripItem>)typeof(C1.Win.C1Ribbon.RibbonItem).GetField("_views", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item)).Last(v => v.Visible);
						Cursor.Position = view.Owner.PointToScreen(new Point(view.Bounds.X + view.Bounds.Width / 2, view.Bounds.Y + view.Bounds.Height / 2));
						return m.HelpPanel.c1DynamicHelp1.Browser.Text;
					})).Contains(group); i++)
						System.Threading.Thread.Sleep(100);
					return url;
				};
				Assert.Equal("Editor_Formatting.htm", hover("Formatting", "Bold"));
				Assert.Equal("Editor_Editing.htm", hover("Editing", "Find"));
			}
		}
	}
}
