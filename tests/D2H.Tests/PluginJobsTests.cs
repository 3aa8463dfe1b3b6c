using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace D2H.Tests
{
	/// <summary>
	/// Project > Plug-ins > New plug-in document (D2HPlugins): the file dialog, the plug-in type (the API-reference
	/// plug-in the program ships in Plugins/), and the document is stored in the project.
	/// </summary>
	public class PluginJobsTests
	{
		[Fact]
		public void NewPluginDocumentIsStoredInTheProject()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string file = MainWindowTests.NewProject(w, "Plugged");
				w.Click("NewPluginDoc");
				Form save = w.WaitForm("DialogForm");
				w.Post(m =>
				{
					MainWindow.Descendants(save).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = "Api.xmlprop";
					MainWindow.Descendants(save).OfType<Button>().First(b => b.Text == "Save").PerformClick();
				});
				Form type = w.WaitForm("AddPluginDocForm");
				w.Post(m =>
				{
					ListBox types = MainWindow.Descendants(type).OfType<ListBox>().Single();
					Assert.Equal("API reference", types.GetItemText(types.Items[0]));
					types.SelectedIndex = 0;
					MainWindow.Descendants(type).OfType<Button>().First(b => b.Text == "OK").PerformClick();
				});
				// the plug-in asks for its documentation tools, which aren't installed here
				w.Message();
				string doc = Path.Combine(Path.GetDirectoryName(file), "XMLDocuments", "Api.xmlprop");
				for (int i = 0; i < 50 && !File.Exists(doc); i++)
					System.Threading.Thread.Sleep(100);
				Assert.True(File.Exists(doc));
				w.Run(m => m.Project.SaveChanges());
				Assert.Equal(1L, MultiuserTests.Count(file, "SELECT COUNT(*) FROM [files] WHERE [name] LIKE '%Api.xmlprop' AND [plugin] = 'sandcastle'"));
			}
		}
	}
}
