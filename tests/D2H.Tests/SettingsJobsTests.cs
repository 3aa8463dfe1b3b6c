extern alias main;

using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Resources = main::DocToHelpUI.Properties.Resources;

namespace D2H.Tests
{
	/// <summary>
	/// The application menu's Export settings and Import settings (D2HExportImportForm, ExportImport): a
	/// project's settings written to an XML file come back when imported after a change.
	/// </summary>
	public class SettingsJobsTests
	{
		static void Wizard(MainWindow w, string button, string file)
		{
			w.Click(button);
			Form f = w.WaitForm("D2HExportImportForm");
			w.Run(m =>
			{
				((RadioButton)f.Controls.Find("rbXML", true)[0]).Checked = true;
				f.Controls.Find("txtSelectFile", true)[0].Text = file;
			});
			for (int i = 0; i < 10 && w.Run(m => f.Visible); i++)
			{
				w.Post(m => ((Button)f.Controls.Find("buttonNext", true)[0]).PerformClick());
				Thread.Sleep(500);
				w.Run(m => { foreach (Form o in Application.OpenForms.Cast<Form>().ToList()) if (o.GetType().Name == "MessageBoxForm" || o.GetType().Name == "DialogForm") o.Close(); });
			}
			Assert.False(w.Run(m => f.Visible));
		}

		[Fact]
		public void SettingsExportedAndImportedRoundTrip()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string file = MainWindowTests.NewProject(w, "Settled");
				string xml = Path.Combine(Path.GetDirectoryName(file), "settings.xml");
				w.Run(m => { m.Project.Properties.OnPage = "see page"; m.Project.SaveChanges(); });
				Wizard(w, Resources.sExportSettings, xml);
				Assert.Contains("onPage=\"see page\"", File.ReadAllText(xml));

				w.Run(m => { m.Project.Properties.OnPage = "p."; m.Project.SaveChanges(); });
				Wizard(w, Resources.sImportSettings, xml);
				Assert.Equal("see page", w.Run(m => m.Project.Properties.OnPage));
			}
		}
	}
}
