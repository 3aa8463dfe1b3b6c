extern alias main;

using System.Linq;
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
}
