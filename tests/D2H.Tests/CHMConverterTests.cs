extern alias main;

using System;
using System.IO;
using C1.DocToHelp.CHMConverter;
using Xunit;
using D2HProject = main::DocToHelpUI.D2HProject;

namespace D2H.Tests
{
	/// <summary>
	/// The HTML Help project converter (002) as the main program loads it: a small project with
	/// three topics, a contents file with a nested entry and an index with two keywords.
	/// </summary>
	public class CHMConverterTests : IDisposable
	{
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "chmconv_" + Guid.NewGuid().ToString("N"));

		public CHMConverterTests()
		{
			string src = Path.Combine(_dir, "src");
			Directory.CreateDirectory(src);
			File.WriteAllText(Path.Combine(src, "help.hhp"),
				"[OPTIONS]\r\nCompiled file=help.chm\r\nContents file=help.hhc\r\nIndex file=help.hhk\r\n" +
				"Default topic=intro.htm\r\nTitle=Sample Help\r\n\r\n[FILES]\r\nintro.htm\r\nsetup.htm\r\nusage.htm\r\n");
			File.WriteAllText(Path.Combine(src, "help.hhc"),
				"<HTML><BODY>\r\n<UL>\r\n" + Entry("Introduction", "intro.htm") + "\r\n<UL>\r\n" + Entry("Setup", "setup.htm") +
				"\r\n</UL>\r\n" + Entry("Usage", "usage.htm") + "\r\n</UL>\r\n</BODY></HTML>");
			File.WriteAllText(Path.Combine(src, "help.hhk"),
				"<HTML><BODY>\r\n<UL>\r\n" + Entry("installing", "setup.htm") + "\r\n" + Entry("starting", "usage.htm") + "\r\n</UL>\r\n</BODY></HTML>");
			foreach (string name in new string[] { "intro", "setup", "usage" })
			{
				File.WriteAllText(Path.Combine(src, name + ".htm"), "<html><head><title>" + name + "</title></head><body><h1>" + name + "</h1><p>Text.</p></body></html>");
			}
		}

		private static string Entry(string name, string local)
		{
			return "<LI> <OBJECT type=\"text/sitemap\">\r\n<param name=\"Name\" value=\"" + name + "\">\r\n<param name=\"Local\" value=\"" + local + "\">\r\n</OBJECT>";
		}

		public void Dispose()
		{
			try { Directory.Delete(_dir, true); } catch { }
		}

		private CHMConverter Converter(string projectFile, bool isRoboHelp)
		{
			CHMConverter converter = new CHMConverter();
			converter.IsRoboHelp = isRoboHelp;
			converter.ProjectFile = projectFile;
			converter.Location = Path.Combine(_dir, "out");
			converter.ProjectName = "Converted";
			return converter;
		}

		/// <summary>
		/// What the main program hands the converter as its "d2h" object: it creates the new project's database.
		/// </summary>
		public class ProjectCreator
		{
			public bool CreateProject(string fileName)
			{
				return new D2HProject().CreateProjectDatabase(fileName, main::DocToHelpUI.CSSType.Max) == 1;
			}
		}

		[Fact]
		public void ConvertsProjectIntoNewProject()
		{
			CHMConverter converter = Converter(Path.Combine(_dir, "src", "help.hhp"), false);
			Assert.Equal(string.Empty, converter.Validate());

			// the new project is created, opened by the engine's automation server and filled with the topics
			// (the contents as their parents) and the keywords
			string d2h = converter.Convert(new ProjectCreator(), null);
			using (Mono.Data.Sqlite.SqliteConnection connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + d2h))
			{
				connection.Open();
				Assert.Equal(new[] { "Introduction|0", "Setup|1", "Usage|0" }, XmlSourceTests.Query(connection, "SELECT [title], [parent] FROM [topics] ORDER BY [id]"));
				Assert.Equal(new[] { "installing|2", "starting|3" }, XmlSourceTests.Query(connection,
					"SELECT k.[name], i.[topic] FROM [keywords] k INNER JOIN [index] i ON i.[keyword]=k.[id] ORDER BY k.[name]"));
			}
			// the main program opens it
			D2HProject opened = new D2HProject();
			opened.Open(d2h);
			Assert.Equal(3, opened.Topics.Count);
			opened.Close();

			CHMProject project = new CHMProject(Path.Combine(_dir, "src", "help.hhp"), string.Empty, true, false, string.Empty, delegate { });
			Assert.Throws<Exception>(() => project.Convert(Path.Combine(_dir, "out2"), "p", null, false, false));
			TOCItem root = project.TOC;
			Assert.Equal(2, root.ChildCount);
			TOCItem[] top = new TOCItem[2];
			int i = 0;
			foreach (TOCItem item in root)
				top[i++] = item;
			Assert.Equal("Introduction", top[0].Title);
			Assert.Equal("intro.htm", top[0].Path);
			Assert.Equal(1, top[0].ChildCount);
			Assert.Equal("Usage", top[1].Title);
			foreach (TOCItem child in top[0])
			{
				Assert.Equal("Setup", child.Title);
				Assert.Equal("setup.htm", child.Path);
				Assert.Equal(2, child.Level);
			}
			Assert.Equal(2, project.TOCDepth);
		}

		[Fact]
		public void RefusesMissingProjectFiles()
		{
			string missing = Path.Combine(_dir, "src", "none.hhp");
			Assert.Equal(string.Format(Const.CHMFileNotFound, missing), Converter(missing, false).Validate());

			// A RoboHelp project needs the HTML Help project built beside it.
			string rh = Path.Combine(_dir, "rh");
			Directory.CreateDirectory(rh);
			File.WriteAllText(Path.Combine(rh, "help.xpj"), "<xpj/>");
			Assert.Equal(Const.CHMFileNotFoundForRoboHelp, Converter(Path.Combine(rh, "help.xpj"), true).Validate());

			// The converter itself does nothing for a project file that is not there.
			CHMProject project = new CHMProject(missing, string.Empty, true, false, string.Empty, delegate { });
			project.Convert(Path.Combine(_dir, "out"), "p", null, false, false);
			Assert.False(Directory.Exists(Path.Combine(_dir, "out")));
		}
	}
}
