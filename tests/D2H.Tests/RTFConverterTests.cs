/*
 * Writes a small WinHelp source project into a temporary folder and converts it into a new project
 * database. The tests check the result with SQL, through the written document, and through the
 * converter's parsed project model. Other tests check that a topic the database refuses leaves
 * none of its keywords behind, that the automation server adds styles and rebuilds contents from
 * their levels, and that an unreadable .hpj is refused before any output is made. Each test
 * creates its own database before the converter opens it.
 */
extern alias main;

using System;
using System.Collections;
using System.IO;
using D2HServer = C1.DocToHelp.CHMConverter.D2HServer;
using Mono.Data.Sqlite;
using C1.DocToHelp.RTFConverter;
using Xunit;
using D2HProject = main::DocToHelpUI.D2HProject;

namespace D2H.Tests
{
	/// <summary>
	/// The WinHelp project converter (008): a small project (.hpj with [FILES], [MAP] and [WINDOWS],
	/// one .rtf with three topics using #, $ and K footnotes and a jump link) converted in the word
	/// processor's stand-in.
	/// </summary>
	public class RTFConverterTests : IDisposable
	{
		/// <summary>
		/// A fresh folder per test instance keeps the source and output files of different tests
		/// apart.
		/// </summary>
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "rtfconv_" + Guid.NewGuid().ToString("N"));

		public RTFConverterTests()
		{
			Directory.CreateDirectory(Path.Combine(_dir, "src"));
			// The [MAP] section writes one id in decimal with a space and one in hex with '=', so
			// both forms are parsed: 0x14 must come back as 20.
			File.WriteAllText(Hpj, "[OPTIONS]\r\nTITLE=Sample Help\r\n\r\n[FILES]\r\ntopics.rtf\r\n\r\n[MAP]\r\nIDH_INTRO 10\r\nIDH_SETUP=0x14\r\n\r\n" +
				"[WINDOWS]\r\nmain=\"Sample Help\",(10,10,500,600),,,(255,255,255)\r\n");
			// The contents file has one level-1 book with two level-2 entries, each pointing at a
			// map context id. USAGE appears in neither the map nor the contents.
			File.WriteAllText(Path.Combine(_dir, "src", "help.cnt"), ":Base help.hlp\r\n1 Getting started\r\n2 Introduction=IDH_INTRO\r\n2 Setup=IDH_SETUP\r\n");
			// Three topics are separated by page breaks; the first one's jump link targets
			// IDH_SETUP through hidden text.
			File.WriteAllText(Path.Combine(_dir, "src", "topics.rtf"),
				@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}" +
				Topic("IDH_INTRO", "Introduction", "start;overview", @"See \uldb Setup\ul0{\v IDH_SETUP}.") + @"\page " +
				Topic("IDH_SETUP", "Setup", "installing", "Run the installer.") + @"\page " +
				Topic("IDH_USAGE", "Usage", "starting", "Use it.") + "}");
		}

		private static string Topic(string id, string title, string keywords, string body)
		{
			// Builds the footnotes: # holds the context id, $ the title and K the keywords.
			// "start;overview" splits into two keywords, so the index check expects four entries.
			return @"{\super #{\footnote # " + id + @"}}{\super ${\footnote $ " + title + @"}}{\super K{\footnote K " + keywords + @"}}" +
				@"{\b " + title + @"}\par " + body + @"\par ";
		}

		// The converter writes Windows paths; MONO_IOMAP maps them here.
		private static string Local(string path)
		{
			// Turns backslashes into the local separator, so converter paths can be compared with
			// Path.Combine results.
			return path.Replace('\\', Path.DirectorySeparatorChar);
		}

		private string Hpj
		{
			get { return Path.Combine(_dir, "src", "help.hpj"); }
		}

		public void Dispose()
		{
			// Errors are swallowed, so a leftover file cannot fail a test at disposal.
			try { Directory.Delete(_dir, true); } catch { }
		}

		private static WinHelpConverterData Data(string hpj, string d2h)
		{
			WinHelpConverterData data = new WinHelpConverterData();
			data.IsRoboHelp = false;
			data.HPJPath = hpj;
			data.D2HPath = d2h;
			return data;
		}

		[Fact]
		public void ConvertsProjectIntoNewProject()
		{
			string d2h = Path.Combine(_dir, "out", "Converted.d2h");

			// The wizard has created the project (as the main program does) before the converter opens it through the
			// engine's automation server; the converter runs in the word processor, which turns the RTF topics into
			// documents.
			Directory.CreateDirectory(Path.Combine(_dir, "out"));
			// The database must exist before the run; CreateProjectDatabase returns 1 when it is
			// created.
			Assert.Equal(1, new D2HProject().CreateProjectDatabase(d2h, main::DocToHelpUI.CSSType.Max));
			WinHelpConverterData data = Data(Hpj, d2h);
			data.Word = new Microsoft.Office.Interop.Word.ApplicationClass();
			// Run returns 0 for a successful conversion.
			Assert.Equal(0, new WinHelpConverterStarter().Run(data));
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + d2h))
			{
				connection.Open();
				Assert.Equal(new[] { "main" }, XmlSourceTests.Query(connection, "SELECT [name] FROM [windows]"));
				Assert.Equal(new[] { "Sample Help" }, XmlSourceTests.Query(connection,
					"SELECT e.[value] FROM [extender] e INNER JOIN [targets] t ON e.[id]=t.[id] WHERE e.[table]='targets' AND e.[name]='Title' AND t.[type]=0"));
				// Every topic goes into one document, Documents/topics.doc, ordered by the topics'
				// order column.
				Assert.Equal(new[] { "Introduction|Documents/topics.doc", "Setup|Documents/topics.doc", "Usage|Documents/topics.doc" }, XmlSourceTests.Query(connection,
					"SELECT t.[title], f.[name] FROM [topics] t INNER JOIN [files] f ON t.[file]=f.[id] ORDER BY t.[order]"));
				Assert.Equal(new[] { "installing|Setup", "overview|Introduction", "start|Introduction", "starting|Usage" }, XmlSourceTests.Query(connection,
					"SELECT k.[name], t.[title] FROM [index] i INNER JOIN [keywords] k ON i.[keyword]=k.[id] INNER JOIN [topics] t ON i.[topic]=t.[id] ORDER BY k.[name]"));
				Assert.Equal(new[] { "10|Introduction", "20|Setup" }, XmlSourceTests.Query(connection,
					"SELECT m.[value], t.[title] FROM [map] m INNER JOIN [topics] t ON m.[topic]=t.[id] ORDER BY m.[value]"));
				// The book row has an alias, no topic and book set to True; each child row has a
				// topic and the book's alias as its parent.
				Assert.Equal(new[] { "Getting started||True|", "|Introduction|False|Getting started", "|Setup|False|Getting started" }, XmlSourceTests.Query(connection,
					"SELECT c.[alias], t.[title], c.[book], p.[alias] FROM [toc] c LEFT JOIN [topics] t ON c.[topic]=t.[id] LEFT JOIN [toc] p ON c.[parent]=p.[id] ORDER BY c.[id]"));
			}
			// the document holds the topics' text, the jump link turned into a link to its topic's tag
			string doc = File.ReadAllText(Path.Combine(_dir, "out", "Documents", "topics.doc"));
			Assert.Contains("Run the installer.", doc);
			Assert.Contains("|tag=IDH_SETUP", doc);
			// the main program opens it
			D2HProject opened = new D2HProject();
			opened.Open(d2h);
			Assert.Equal(7, opened.Targets.Count);
			opened.Close();

			// The .hpj is parsed again, with a callback that does nothing, to check the model the
			// converter built.
			HPJProject project = new HPJProject(Hpj, d2h, false, delegate { });
			Assert.Empty(project.Warnings);
			Assert.Equal("Sample Help", project.Options["title"]);
			RTFFile file = null;
			foreach (RTFFile f in project.Files)
				file = f;
			Assert.Equal(1, project.Files.Count);
			Assert.Equal(Path.Combine(_dir, "src", "topics.rtf"), Local(file.Source));
			Assert.Equal(Path.Combine(_dir, "out", "Documents", "topics.doc"), Local(file.Destination));
			// The map is inverted into name to number, so it can be looked up by context id.
			Hashtable map = new Hashtable();
			foreach (DictionaryEntry entry in project.Map)
				map[entry.Value] = entry.Key;
			Assert.Equal(10, map["IDH_INTRO"]);
			Assert.Equal(20, map["IDH_SETUP"]);
			TOCItem book = (TOCItem)Assert.Single(project.Contents.Items);
			Assert.True(book.IsBook);
			Assert.Equal("Getting started", book.Title);
			Assert.Equal(2, book.Children.Count);
			Assert.Equal("IDH_INTRO", ((TOCItem)book.Children[0]).Tag);
			Assert.Equal("IDH_SETUP", ((TOCItem)book.Children[1]).Tag);
		}

		[Fact]
		public void TopicTheDatabaseRefusesGetsNoKeywords()
		{
			string d2h = Path.Combine(_dir, "out", "Refused.d2h");
			Directory.CreateDirectory(Path.Combine(_dir, "out"));
			Assert.Equal(1, new D2HProject().CreateProjectDatabase(d2h, main::DocToHelpUI.CSSType.Max));
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + d2h))
			{
				connection.Open();
				// The trigger aborts any insert of the Introduction topic. The LEFT JOINs below
				// would show an orphaned keyword with an empty title, so start and overview must
				// be absent entirely.
				using (SqliteCommand command = new SqliteCommand("CREATE TRIGGER [refuse] BEFORE INSERT ON [topics] WHEN NEW.[title]='Introduction' " +
					"BEGIN SELECT RAISE(ABORT, 'refused'); END", connection))
					command.ExecuteNonQuery();
			}
			WinHelpConverterData data = Data(Hpj, d2h);
			data.Word = new Microsoft.Office.Interop.Word.ApplicationClass();
			new WinHelpConverterStarter().Run(data);
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + d2h))
			{
				connection.Open();
				// the refused topic's keywords are not left in the index without a topic
				Assert.Equal(new[] { "installing|Setup", "starting|Usage" }, XmlSourceTests.Query(connection,
					"SELECT k.[name], t.[title] FROM [keywords] k LEFT JOIN [index] i ON i.[keyword]=k.[id] LEFT JOIN [topics] t ON i.[topic]=t.[id] ORDER BY k.[name]"));
			}
		}

		[Fact]
		public void EngineAddsStylesAndMakesContentsFromTopicLevels()
		{
			// the converter's styles and its automatic contents, through the engine's automation server
			string d2h = Path.Combine(_dir, "Styles.d2h");
			Assert.Equal(1, new D2HProject().CreateProjectDatabase(d2h, main::DocToHelpUI.CSSType.Max));
			D2HServer server = new D2HServer();
			server.OpenProject(d2h);
			// Styles get increasing ids: the level-1 Chapter first, then the level-2 Section.
			int chapter = server.AddStyle("Chapter", 1), section = server.AddStyle("Section", 2);
			Assert.True(chapter > 0 && section > chapter);
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + d2h))
			{
				connection.Open();
				// One file and three topics are inserted in order A (Chapter), A1 (Section) and B
				// (Chapter); A's file id is reused through a subquery.
				using (SqliteCommand command = new SqliteCommand("INSERT INTO [files] ([name], [type], [order]) VALUES ('Documents/a.htm', 3, 1);" +
					"INSERT INTO [topics] ([title], [file], [style], [order]) VALUES ('A', last_insert_rowid(), " + chapter + ", 0);" +
					"INSERT INTO [topics] ([title], [file], [style], [order]) SELECT 'A1', [file], " + section + ", 1 FROM [topics] WHERE [title]='A';" +
					"INSERT INTO [topics] ([title], [file], [style], [order]) SELECT 'B', [file], " + chapter + ", 2 FROM [topics] WHERE [title]='A';", connection))
					command.ExecuteNonQuery();
				Assert.True(server.RebuildTOC());
				// A is a root, A1 sits under A, and B is a root whose previous sibling is A.
				Assert.Equal(new[] { "A||", "A1|A|", "B||A" }, XmlSourceTests.Query(connection, "SELECT t.[title], p.[title], v.[title] FROM [toc] c " +
					"INNER JOIN [topics] t ON c.[topic]=t.[id] LEFT JOIN [toc] pc ON c.[parent]=pc.[id] LEFT JOIN [topics] p ON pc.[topic]=p.[id] " +
					"LEFT JOIN [toc] vc ON c.[previous]=vc.[id] LEFT JOIN [topics] v ON vc.[topic]=v.[id] ORDER BY c.[id]"));
			}
			((IDisposable)server).Dispose();
		}

		[Fact]
		public void RefusesUnreadableProjectFile()
		{
			string hpj = Path.Combine(_dir, "src", "broken.hpj");
			// A directory with the .hpj name cannot be read as a file, so the run must throw.
			Directory.CreateDirectory(hpj);
			Exception e = Assert.Throws<Exception>(() => new WinHelpConverterStarter().Run(Data(hpj, Path.Combine(_dir, "out", "x.d2h"))));
			Assert.StartsWith("Error reading project file " + hpj, e.Message);
			// The failure happens before anything is written, so no output folder exists.
			Assert.False(Directory.Exists(Path.Combine(_dir, "out")));
		}
	}
}
