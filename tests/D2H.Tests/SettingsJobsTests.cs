extern alias main;

using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using CSSType = main::DocToHelpUI.CSSType;
using D2HImporter = main::DocToHelpUI.D2HImporter;
using D2HProject = main::DocToHelpUI.D2HProject;
using ExportImportCollections = main::DocToHelpUI.ExportImportCollections;
using ExportOrImport = main::DocToHelpUI.ExportOrImport;
using D2HVariable = main::DocToHelpUI.D2HVariable;
using D2HVariableGrid = main::DocToHelpUI.D2HVariableGrid;
using Resources = main::DocToHelpUI.Properties.Resources;

namespace D2H.Tests
{
	/// <summary>
	/// The application menu's Export settings and Import settings (D2HExportImportForm, ExportImport): a
	/// project's settings written to an XML file come back when imported after a change.
	/// </summary>
	public class SettingsJobsTests
	{
		internal static void Wizard(MainWindow w, string button, string file, bool overwrite = false)
		{
			w.Click(button);
			Form f = w.WaitForm("D2HExportImportForm");
			w.Run(m =>
			{
				((RadioButton)f.Controls.Find("rbXML", true)[0]).Checked = true;
				f.Controls.Find("txtSelectFile", true)[0].Text = file;
				((CheckBox)f.Controls.Find("chkOverwrite", true)[0]).Checked = overwrite;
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

				// a new project that copies all of this one (the new project wizard's copy) keeps a topic's context string
				string copy = Path.Combine(Path.GetDirectoryName(file), "Copied.d2h");
				w.Run(m => { m.Project.Topics[0].ContextString = "(Root).Start"; m.Project.SaveChanges(); });
				Assert.Equal("(Root).Start", w.Run(m =>
				{
					using (D2HProject p = new D2HProject())
					{
						p.CreateProjectDatabase(copy, CSSType.Max);
						p.Open(copy);
						string[] errors = null;
						Assert.True(D2HImporter.CopyProject(p, file, ExportImportCollections.All, ExportOrImport.Import, ref errors), errors?.FirstOrDefault());
						return p.Topics[0].ContextString;
					}
				}));
			}
		}

		[Fact]
		public void SettingsFileTheSchemaRefusesIsNotImported()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string file = MainWindowTests.NewProject(w, "Refused");
				string xml = Path.Combine(Path.GetDirectoryName(file), "other.xml");
				// the root is not the D2HProject element the schema declares
				File.WriteAllText(xml, "<Settings xmlns=\"http://www.doctohelp.com/c1d2h.xsd\"><properties onPage=\"other page\" /></Settings>");
				w.Run(m => { m.Project.Properties.OnPage = "p."; m.Project.SaveChanges(); });
				string[] errors = null;
				Assert.False(w.Run(m => D2HImporter.SettingsFromXml(m.Project, xml, ExportImportCollections.ProjectProperties, string.Empty, ref errors)));
				Assert.Contains(errors, e => e.Contains("Settings"));
				Assert.Equal("p.", w.Run(m => m.Project.Properties.OnPage));
			}
		}
	}

	/// <summary>
	/// A text variable made on the variables page is exported with its text, and importing the file over a changed
	/// value (overwriting what the project has) brings the value back; a new project made next loads.
	/// </summary>
	public class VariableSettingsJobsTests
	{
		static void SetText(MainWindow w, string text)
		{
			w.Run(m =>
			{
				D2HVariableGrid g = m.VariablesPage.D2hVariableView.Grid;
				g.StartEditing(g.Rows.Fixed, 2);
				g.Editor.Text = text;
				g.FinishEditing(false);
			});
		}

		[Fact]
		public void VariableValueRoundTrips()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string file = MainWindowTests.NewProject(w, "Varied");
				string xml = Path.Combine(Path.GetDirectoryName(file), "variables.xml");
				w.Click("Variables");
				w.Run(m => m.VariablesPage.D2hVariableView.Grid.Add());
				SetText(w, "Widget Pro");
				SettingsJobsTests.Wizard(w, Resources.sExportSettings, xml);
				Assert.Equal("Widget Pro", XDocument.Load(xml).Descendants().Single(e => e.Name.LocalName == "variable").Value);

				SetText(w, "Widget Max");
				SettingsJobsTests.Wizard(w, Resources.sImportSettings, xml, true);
				Assert.Equal("Widget Pro", w.Run(m => m.Project.Variables.Cast<D2HVariable>().Single().Text));

				// a new project after the export, the variables page closed with the first one
				string next = MainWindowTests.NewProject(w, "Next");
				Assert.Equal(next, w.Run(m => m.Project.FileName));
				Assert.Equal(2, w.Run(m => m.ProjectPanel.TreeView.Nodes.Count));
			}
		}
	}
}
