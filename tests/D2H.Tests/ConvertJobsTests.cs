/*
 * Drives the running main program end to end through its windows. Each test starts the main
 * window, opens a conversion command or the import wizard, and fills the dialog's private controls
 * by reflection. It then presses the dialog's buttons and checks the message shown, the project
 * the window loads and the files written under MainWindow.Home. ConvertJobs holds the shared
 * helpers. Work on controls goes through w.Run or w.Post, and every wait is a bounded polling loop
 * with Thread.Sleep, so a step that never completes ends in a failing assertion.
 */
extern alias main;

using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using D2HDocument = main::DocToHelpUI.D2HDocument;
using DocumentType = main::DocToHelpUI.DocumentType;
using Resources = main::DocToHelpUI.Properties.Resources;

namespace D2H.Tests
{
	/// <summary>
	/// The application menu's Convert commands (002 and 008 loaded by Tools.ConvertToD2H with the main window's
	/// D2HMLDialogsProxy; 008 runs in the word processor's stand-in) and the import wizard's conversion of
	/// documents to XHTML (D2HImportForm, XHTMLConverterSupport), each job a class of its own (one window per
	/// process).
	/// </summary>
	public static class ConvertJobs
	{
		/// <summary>
		/// Creates the folder when it is missing, overwrites any existing file and returns the
		/// combined path, which the tests hand to the dialogs as the source file.
		/// </summary>
		internal static string Write(string folder, string name, string text)
		{
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, name), text);
			return Path.Combine(folder, name);
		}

		/// <summary>
		/// Reads a non-public instance field by name through reflection, looking only on the
		/// object's runtime type, so a private field of a base class is not found. A wrong name
		/// makes GetField return null and the call throws NullReferenceException; a field of
		/// another type throws InvalidCastException.
		/// </summary>
		internal static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		/// <summary>
		/// Takes the first button anywhere under the form whose Name or Text equals the string, and
		/// throws InvalidOperationException when none does. The click is posted, so the test can go
		/// on to wait for what it brings up.
		/// </summary>
		internal static void Press(MainWindow w, Form f, string button)
		{
			w.Post(m => MainWindow.Descendants(f).OfType<Button>().First(b => b.Name == button || b.Text == button).PerformClick());
		}
	}

	public class ConvertHtmlHelpJobTests
	{
		[Fact]
		public void HtmlHelpProjectIsConvertedAndOpensInTheWindow()
		{
			// A two-topic HTML Help project: the .hhp names the contents file and both pages, the
			// .hhc lists them as sibling entries, and a.htm links to b.htm.
			string src = Path.Combine(MainWindow.Home, "hh");
			string hhp = ConvertJobs.Write(src, "h.hhp", "[OPTIONS]\r\nContents file=h.hhc\r\nTitle=Tiny\r\n\r\n[FILES]\r\na.htm\r\nb.htm\r\n");
			ConvertJobs.Write(src, "h.hhc", "<HTML><BODY>\r\n<UL>\r\n<LI> <OBJECT type=\"text/sitemap\">\r\n<param name=\"Name\" value=\"Alpha\">\r\n<param name=\"Local\" value=\"a.htm\">\r\n</OBJECT>\r\n" +
				"<LI> <OBJECT type=\"text/sitemap\">\r\n<param name=\"Name\" value=\"Beta\">\r\n<param name=\"Local\" value=\"b.htm\">\r\n</OBJECT>\r\n</UL>\r\n</BODY></HTML>");
			ConvertJobs.Write(src, "a.htm", "<html><head><title>Alpha</title></head><body><h1>Alpha</h1><p>See <a href=\"b.htm\">Beta</a>.</p></body></html>");
			ConvertJobs.Write(src, "b.htm", "<html><head><title>Beta</title></head><body><h1>Beta</h1><p>Text.</p></body></html>");
			using (MainWindow w = MainWindow.Start())
			{
				w.Close("GettingStartedWizForm");
				w.Click(Resources.sConvertHtml);
				Form f = w.WaitForm("ConverterForm");
				w.Run(m =>
				{
					ConvertJobs.Field<TextBox>(f, "_txtProject").Text = hhp;
					ConvertJobs.Field<TextBox>(f, "_txtLocation").Text = MainWindow.Home;
					ConvertJobs.Field<TextBox>(f, "_txtName").Text = "Tiny";
				});
				w.Post(m => ConvertJobs.Field<Button>(f, "_btnConvert").PerformClick());
				Assert.Contains("converted", w.Message());
				w.Run(m => f.Close());
				string file = Path.Combine(MainWindow.Home, "Tiny", "Tiny.d2h");
				// Polls up to 100 times at 200 ms, about 20 seconds, for the converted project to
				// load. It is named after _txtName under _txtLocation, hence Tiny/Tiny.d2h.
				for (int i = 0; i < 100 && !w.Run(m => m.Project.IsLoaded); i++)
					Thread.Sleep(200);
				Assert.Equal(file, w.Run(m => m.Project.FileName));
				Assert.Equal(new[] { "Alpha", "Beta" }, w.Run(m => m.Project.Topics.Cast<main::DocToHelpUI.D2HTopic>().Select(t => t.Title).OrderBy(t => t).ToArray()));
			}
		}
	}

	public class ConvertWinHelpJobTests
	{
		/// <summary>
		/// Builds one WinHelp topic in RTF. The # footnote carries the topic id, $ the title and K
		/// the keywords, separated by semicolons; then come the bold title as its own paragraph and
		/// the body.
		/// </summary>
		static string Topic(string id, string title, string keywords, string body)
		{
			return @"{\super #{\footnote # " + id + @"}}{\super ${\footnote $ " + title + @"}}{\super K{\footnote K " + keywords + @"}}" +
				@"{\b " + title + @"}\par " + body + @"\par ";
		}

		[Fact]
		public void WinHelpProjectIsConvertedAndOpensInTheWindow()
		{
			// a jump link (double underline, then the hidden target) and a popup link (single underline); [FILES] names a
			// file that isn't there
			string src = Path.Combine(MainWindow.Home, "wh");
			// [MAP] separates id and number once with a space and once with an equals sign, and
			// the second number is hex: 0x3 is expected back as 3 in the map table below.
			string hpj = ConvertJobs.Write(src, "w.hpj", "[OPTIONS]\r\nTITLE=Tiny\r\n\r\n[FILES]\r\na.rtf\r\nmissing.rtf\r\nb.rtf\r\n\r\n" +
				"[MAP]\r\nIDH_A 1\r\nIDH_C=0x3\r\n\r\n[WINDOWS]\r\nmain=\"Tiny\",(10,10,500,600),,,(255,255,255)\r\n");
			// One level-1 heading, Letters, with two level-2 entries naming topic ids; Beta is
			// left out of the contents.
			ConvertJobs.Write(src, "w.cnt", ":Base w.hlp\r\n1 Letters\r\n2 Alpha=IDH_A\r\n2 Gamma=IDH_C\r\n");
			ConvertJobs.Write(src, "a.rtf", @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}" + Topic("IDH_A", "Alpha", "first;letters",
				@"See \uldb Beta\uldb0{\v IDH_B} and \ul Gamma\ul0{\v IDH_C}.") + @"\page " + Topic("IDH_B", "Beta", "letters", "Second.") + "}");
			ConvertJobs.Write(src, "b.rtf", @"{\rtf1\ansi " + Topic("IDH_C", "Gamma", "third", "Third.") + "}");
			using (MainWindow w = MainWindow.Start())
			{
				w.Close("GettingStartedWizForm");
				w.Click(Resources.sConvertWinHelp);
				Form f = w.WaitForm("WizardDialog");
				w.Run(m => ConvertJobs.Field<TextBox>(f, "txtSelectFile").Text = hpj);
				ConvertJobs.Press(w, f, "btnNext");
				// The next page fills the project name from the .hpj file name, w for w.hpj; this
				// waits up to 5 seconds for it.
				for (int i = 0; i < 50 && w.Run(m => ConvertJobs.Field<TextBox>(f, "tbProjectName").Text) != "w"; i++)
					Thread.Sleep(100);
				w.Run(m => ConvertJobs.Field<TextBox>(f, "tbLocation").Text = MainWindow.Home);
				ConvertJobs.Press(w, f, "btnNext");
				ConvertJobs.Press(w, f, "btnNext");
				// the default: the content stays in the word processor's documents
				Assert.Contains("converted with 1 warnings", w.Message());
				string log = w.Run(m => ConvertJobs.Field<TextBox>(f, "txtLog").Text);
				Assert.Contains("missing.rtf", log);
				Assert.EndsWith("Conversion Complete", log.TrimEnd());
				w.Run(m => f.Close());
				string d2h = Path.Combine(MainWindow.Home, "w", "w.d2h");
				for (int i = 0; i < 100 && !w.Run(m => m.Project.IsLoaded); i++)
					Thread.Sleep(200);
				Assert.Equal(d2h, w.Run(m => m.Project.FileName));
				using (Mono.Data.Sqlite.SqliteConnection connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + d2h))
				{
					connection.Open();
					// Each expected string is one row with its columns joined by |. Topics follow
					// the [FILES] order and then their place in the file. a.rtf's two topics,
					// split by \page, both land in Documents/a.doc.
					Assert.Equal(new[] { "Alpha|Documents/a.doc", "Beta|Documents/a.doc", "Gamma|Documents/b.doc" }, XmlSourceTests.Query(connection,
						"SELECT t.[title], f.[name] FROM [topics] t INNER JOIN [files] f ON t.[file]=f.[id] ORDER BY f.[order], t.[order]"));
					// The K footnote "first;letters" gives Alpha two keywords, and letters is
					// shared with Beta.
					Assert.Equal(new[] { "first|Alpha", "letters|Alpha", "letters|Beta", "third|Gamma" }, XmlSourceTests.Query(connection,
						"SELECT k.[name], t.[title] FROM [index] i INNER JOIN [keywords] k ON i.[keyword]=k.[id] INNER JOIN [topics] t ON i.[topic]=t.[id] ORDER BY k.[name], t.[title]"));
					// The heading row has an alias but neither topic nor parent. Both entries have
					// a topic and the heading as parent, in .cnt order.
					Assert.Equal(new[] { "Letters||", "|Alpha|Letters", "|Gamma|Letters" }, XmlSourceTests.Query(connection,
						"SELECT c.[alias], t.[title], p.[alias] FROM [toc] c LEFT JOIN [topics] t ON c.[topic]=t.[id] LEFT JOIN [toc] p ON c.[parent]=p.[id] ORDER BY c.[id]"));
					Assert.Equal(new[] { "1|Alpha", "3|Gamma" }, XmlSourceTests.Query(connection,
						"SELECT m.[value], t.[title] FROM [map] m INNER JOIN [topics] t ON m.[topic]=t.[id] ORDER BY m.[value]"));
					Assert.Equal(new[] { "main" }, XmlSourceTests.Query(connection, "SELECT [name] FROM [windows]"));
				}
				// the documents hold the topics' text, the links turned into links to their topics' tags
				string a = File.ReadAllText(Path.Combine(MainWindow.Home, "w", "Documents", "a.doc"));
				Assert.Contains("Second.", a);
				// Both the double-underlined jump and the single-underlined popup become tags
				// naming their hidden target ids.
				Assert.Contains("|tag=IDH_B", a);
				Assert.Contains("|tag=IDH_C", a);
				Assert.Contains("Third.", File.ReadAllText(Path.Combine(MainWindow.Home, "w", "Documents", "b.doc")));
			}
		}
	}

	public class ImportDocumentsJobTests
	{
		// Home > Add, the import wizard: the kind of document converted to XHTML, the files added, Import; the results page.
		static System.Data.DataTable Import(MainWindow w, string kind, string convert, params string[] files)
		{
			w.Click("AddExistingDoc");
			Form wizard = w.WaitForm("D2HImportForm");
			w.Run(m => { ConvertJobs.Field<RadioButton>(wizard, kind).Checked = true; ConvertJobs.Field<Button>(wizard, "buttonNext").PerformClick(); });
			w.Run(m => { ConvertJobs.Field<RadioButton>(wizard, convert).Checked = true; ConvertJobs.Field<Button>(wizard, "buttonNext").PerformClick(); });
			// the default style map, which the program ships
			Assert.True(File.Exists(w.Run(m => ConvertJobs.Field<TextBox>(wizard, "txtStyleMapFile").Text)));
			foreach (string file in files)
			{
				w.Post(m => ConvertJobs.Field<Button>(wizard, "btnAddFiles").PerformClick());
				Form dialog = w.WaitForm("DialogForm");
				// The DropDown-style combo box is the one given the file name. After Accept, the
				// loop waits up to 5 seconds for the dialog to close before the next file is
				// added.
				w.Run(m => MainWindow.Descendants(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file);
				w.Accept("DialogForm");
				for (int i = 0; i < 50 && w.Run(m => dialog.Visible); i++)
					Thread.Sleep(100);
			}
			for (int i = 0; i < 100 && !w.Run(m => ConvertJobs.Field<Button>(wizard, "buttonNext").Enabled); i++)
				Thread.Sleep(200);
			w.Run(m => ConvertJobs.Field<Button>(wizard, "buttonNext").PerformClick());
			// The first Next runs the import. The error table is read before the second Next moves
			// to the results page, and the caller gets that same table object.
			System.Data.DataTable errors = w.Run(m => ConvertJobs.Field<System.Data.DataTable>(wizard, "_tblErrors"));
			w.Run(m => ConvertJobs.Field<Button>(wizard, "buttonNext").PerformClick());
			return errors;
		}

		[Fact]
		public void HtmlAndWordDocumentsBecomeXhtml()
		{
			using (MainWindow w = MainWindow.Start())
			{
				MainWindowTests.NewProject(w, "Imp");
				string src = Path.Combine(MainWindow.Home, "in");
				string a = ConvertJobs.Write(src, "one.htm", "<html><head><title>One</title></head><body><h1>One</h1><p>First<br>line</p></body></html>");
				string b = ConvertJobs.Write(src, "two.html", "<HTML><BODY><H1>Two</H1><P>See <A HREF=\"one.htm\">one</A></BODY></HTML>");
				Assert.Empty(Import(w, "rbHTML", "rbConvertHTML", a, b).Rows);
				// Sorted by full path. The checks below expect one.xml and two.xml third and
				// fourth, after Glossary.xml and Imp.xml, which are not among the imported files.
				string[] added = w.Run(m => m.Project.Documents.Cast<D2HDocument>().Where(d => d.Type == DocumentType.XHtml).Select(d => d.FileName).OrderBy(n => n).ToArray());
				Assert.Equal(new[] { "Glossary.xml", "Imp.xml", "one.xml", "two.xml" }, added.Select(Path.GetFileName).ToArray());
				Assert.Contains("<title>One</title>", File.ReadAllText(added[2]));
				// The HTML <br> comes back as a self-closed <br />, and the link to one.htm is
				// rewritten to one.xml.
				Assert.Contains("<p>First<br />line</p>", File.ReadAllText(added[2]));
				Assert.Contains("<p>See <a href=\"one.xml\">one</a></p>", File.ReadAllText(added[3]));

				// Word documents through the word processor's stand-in: topics, bold text and a jump (its hidden link tag)
				string doc = ConvertJobs.Write(src, "Manual.doc", @"{\rtf1\ansi{\stylesheet{\s0 Normal;}{\s1 heading 1;}{\*\cs20 C1H Jump;}}
\pard\s1 Install\par\pard\s0 Run {\b setup}, then see {\cs20 Use}{\cs20\v |tag=use}.\par\pard\s1 Use\par\pard\s0 Start it.\par}");
				string bad = ConvertJobs.Write(src, "three.docx", "not read");
				System.Data.DataTable errors = Import(w, "rbWord", "rbConvertWord", doc, bad);
				// three.docx holds plain text, so exactly one error row is expected (Single throws
				// otherwise), with the cannot-convert message in its second column.
				Assert.Contains(Resources.sXHTMLCannotConvertFromWord, (string)errors.Rows.Cast<System.Data.DataRow>().Single()[1]);
				XmlDocument manual = new XmlDocument();
				manual.Load(w.Run(m => m.Project.Documents.Cast<D2HDocument>().Single(d => Path.GetFileName(d.FileName) == "Manual.xml").FileName));
				XmlNamespaceManager ns = new XmlNamespaceManager(manual.NameTable);
				ns.AddNamespace("x", "http://www.w3.org/1999/xhtml");
				Assert.Equal(new[] { "Install", "Use" }, manual.SelectNodes("//x:h1", ns).Cast<XmlNode>().Select(h => h.InnerText).ToArray());
				Assert.Equal("setup", manual.SelectSingleNode("//x:p/x:b", ns).InnerText);
				// The jump's visible text and its hidden tag end up together in one c1hjump
				// element.
				Assert.Equal("Use|tag=use", manual.SelectSingleNode("//x:c1hjump", ns).InnerText);
			}
		}
	}
}
