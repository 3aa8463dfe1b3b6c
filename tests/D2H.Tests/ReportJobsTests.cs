extern alias main;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using C1.Win.C1Ribbon;
using D2HMainForm = main::DocToHelpUI.D2HMainForm;
using Resources = main::DocToHelpUI.Properties.Resources;

namespace D2H.Tests
{
	/// <summary>
	/// Main window jobs: the project reports (application menu, Reports), printing, the theme preview. Each job
	/// a class of its own (one window per test process), on a project made through the new-project wizard.
	/// </summary>
	public class ReportJobTests
	{
		internal static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		[Fact]
		public void EachReportShowsTheProjectAndExportsToAFile()
		{
			PrintJobTests.Printer();
			using (MainWindow w = MainWindow.Start())
			{
				MainWindowTests.NewProject(w, "Reports");
				// a keyword and a link of the topic
				w.Run(m =>
				{
					main::DocToHelpUI.D2HTopic topic = m.Project.Topics[0];
					topic.Keywords.Add(m.Project.Keywords.Add("installing"), main::DocToHelpUI.AssociationType.See);
					main::DocToHelpUI.D2HLink link = new main::DocToHelpUI.D2HLinkCollection(m.Project).AddBrokenLink("More", topic.Document, topic, topic.Style);
					link.GoTo = topic.ID;
					m.Project.SaveChanges();
				});
				w.Click(Resources.sSaveAll);
				// the build makes the glossary's topics
				w.Click("Build");
				w.Close("InfoBox");
				RibbonMenu reports = w.Run(m => Field<RibbonMenu>(Field<object>(m, "_ribbonHandlerAppMenu"), "_menuReports"));
				string[] names = w.Run(m => reports.Items.OfType<RibbonButton>().Select(b => b.Text).ToArray());
				Assert.Equal(new[] { "Table of Contents", "Index", "Topic Details", "Topics by Document" }, names);
				string[] expected = { "Reports", "installing\t1", "Link: More\tReports", "Documents/Reports.xml" };
				for (int i = 0; i < names.Length; i++)
				{
					w.Post(m => MainWindow.PerformClick(reports.Items.OfType<RibbonButton>().ElementAt(i)));
					if (names[i] == "Topic Details")
					{
						// the topics the report details: all
						Form topics = w.WaitForm("ReportTopicDetailForm");
						w.Run(m => topics.Controls.OfType<Button>().First(b => b.Text == "Select all").PerformClick());
						w.Accept("ReportTopicDetailForm");
					}
					Form form = w.WaitForm("ReportsForm");
					// the preview lays out its pages when it is shown
					for (int j = 0; j < 50 && w.Run(m => Field<main::DocToHelpUI.CoolPreview>(form, "coolPreview1").PageCount) == 0; j++)
						Thread.Sleep(200);
					Assert.True(w.Run(m => Field<main::DocToHelpUI.CoolPreview>(form, "coolPreview1").PageCount) > 0);
					// Export, as an HTML file
					string file = Path.Combine(MainWindow.Home, "report" + i + ".htm");
					w.Post(m => typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<ToolStrip>(form, "toolStrip1"), new object[] { new ToolStripItemClickedEventArgs(Field<ToolStripItem>(form, "btnExport")) }));
					Form dialog = w.WaitForm("DialogForm");
					w.Run(m => MainWindow.Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file);
					w.Accept("DialogForm");
					for (int j = 0; j < 50 && !File.Exists(file); j++)
						Thread.Sleep(200);
					string html = System.Net.WebUtility.HtmlDecode(File.ReadAllText(file)).Replace("</td><td>", "\t");
					Assert.Contains("Reports.d2h", html);
					Assert.Contains(expected[i], html);
					w.Run(m => form.Close());
				}
			}
		}
	}

	public class PrintJobTests
	{
		/// <summary>
		/// The folder the printer writes its PDF files to: tests/print/start.sh makes a PDF printer the default
		/// where none is installed (Mono needs one even to preview), which writes to ~/PDF of the user's account.
		/// </summary>
		internal static string Printer([System.Runtime.CompilerServices.CallerFilePath] string source = "")
		{
			System.Diagnostics.Process start = System.Diagnostics.Process.Start("bash", "\"" + Path.Combine(Path.GetDirectoryName(source), "..", "print", "start.sh") + "\"");
			start.WaitForExit();
			Assert.Equal(0, start.ExitCode);
			return Path.Combine(File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).First(f => f[0] == Environment.UserName)[5], "PDF");
		}

		[Fact]
		public void TopicsListAndTopicArePrintedAndPreviewed()
		{
			string pdf = Printer();
			int printed = Directory.Exists(pdf) ? Directory.GetFiles(pdf).Length : 0;
			using (MainWindow w = MainWindow.Start())
			{
				MainWindowTests.NewProject(w, "Printing");
				int pages = 0;
				w.Run(m => m.TopicsPage.Grid.PrintParameters.PrintDocument.PrintPage += delegate { pages++; });
				RibbonMenu print = w.Run(m => (RibbonMenu)MainWindow.Ribbon(m).Tabs["Topics"].Groups["TopicsView"].Items["PrintTopics"]);
				// the topics list: Print Preview, then Print through the page setup to the printer
				w.Post(m => MainWindow.PerformClick(print.Items["PrintPreviewTopics"]));
				w.WaitForm("PrintPreviewDialog");
				for (int i = 0; i < 50 && pages < 1; i++)
					Thread.Sleep(200);
				w.Close("PrintPreviewDialog");
				Assert.Equal(1, pages);
				w.Post(m => MainWindow.PerformClick(print.Items["PrintTopics"]));
				w.Accept("DialogForm");
				for (int i = 0; i < 50 && pages < 2; i++)
					Thread.Sleep(200);
				Assert.Equal(2, pages);
				// the topic open in the editor: Quick Print and Print Preview
				w.Run(m => m.OpenTopic(m.Project.Topics[0]));
				w.Post(m => MainWindow.PerformClick(MainWindow.Ribbon(m).Qat.Items["QuickPrint"]));
				w.Post(m => MainWindow.PerformClick(MainWindow.Ribbon(m).Qat.Items["PrintPreview"]));
				w.Close("PrintPreviewDialog");
			}
			// the printer wrote the two printed ones
			for (int i = 0; i < 150 && Directory.GetFiles(pdf).Length < printed + 2; i++)
				Thread.Sleep(200);
			Assert.Equal(printed + 2, Directory.GetFiles(pdf).Length);
		}
	}

	public class ThemeJobTests
	{
		[Fact]
		public void TargetThemeIsPreviewedAndEditedThroughTheWindow()
		{
			using (MainWindow w = MainWindow.Start())
			{
				MainWindowTests.NewProject(w, "Themed");
				// the NetHelp target made the active one, with the shipped theme
				w.Run(m =>
				{
					RibbonSplitButton button = (RibbonSplitButton)MainWindow.Ribbon(m).Tabs["Home"].Groups["Targets"].Items["ViewTarget"];
					typeof(RibbonSplitButton).GetMethod("OnDropDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
					MainWindow.PerformClick(button.Items.First(i => i.Text == m.Project.Targets.Cast<main::DocToHelpUI.D2HTarget>().First(t => t.Type == main::DocToHelpUI.TargetType.NetHelp).Name));
					m.Project.ActiveTarget.Theme.Value = "Default";
				});
				string theme = w.Run(m => m.Project.ActiveTarget.Theme.GetFullThemePath("Default"));
				string saved = Path.Combine(MainWindow.Home, "Default");
				C1.D2H.Gui.Themes.Theme.Copy(saved, theme);
				try
				{
					w.Click("Theme");
					Form dialog = w.WaitForm("D2HThemePreview");
					Func<string> page = () => w.Run(m => { object preview = ReportJobTests.Field<object>(dialog, "_themePreviewEngine"); return (string)preview.GetType().GetMethod("GetMainPage").Invoke(preview, null); });
					// the preview: the theme's contents pane beside a sample topic
					for (int i = 0; i < 50 && !File.Exists(page()); i++)
						Thread.Sleep(200);
					Assert.Contains("previewtoc.htm", File.ReadAllText(page()));
					Assert.Contains("sample topic", File.ReadAllText(Path.Combine(Path.GetDirectoryName(page()), "preview.htm")));
					// Edit: the contents' background made red in the theme editor and saved
					w.Post(m => ReportJobTests.Field<ToolStripButton>(dialog, "toolStripThemeOpenButton").PerformClick());
					Form editor = w.WaitForm("EditDialog");
					w.Run(m => { ThemesTests.Click(editor, "Table of Contents", "Background"); ThemesTests.Type(editor, "backColor", "#FF0000"); });
					w.Run(m => { ((Button)editor.AcceptButton).Focus(); ((Button)editor.AcceptButton).PerformClick(); });
					for (int i = 0; i < 50 && w.Run(m => editor.Visible); i++)
						Thread.Sleep(200);
					Assert.Contains("background-color: Red", File.ReadAllText(Path.Combine(theme, "Theme", "toc.css")));
					// and the preview shows it
					Assert.Contains("background-color: Red", File.ReadAllText(Path.Combine(Path.GetDirectoryName(page()), "Theme", "toc.css")));
				}
				finally
				{
					// the installed theme as it was
					Directory.Delete(theme, true);
					C1.D2H.Gui.Themes.Theme.Copy(theme, saved);
				}
			}
		}
	}
}
