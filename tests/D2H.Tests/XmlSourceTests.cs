extern alias main;

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using C1.D2H.Scripts;
using C1.D2H.XmlSource;
using C1.D2H.XmlSource.Import.Xml;
using Mono.Data.Sqlite;
using Xunit;
using CSSType = main::DocToHelpUI.CSSType;
using D2HProject = main::DocToHelpUI.D2HProject;
using D2HTarget = main::DocToHelpUI.D2HTarget;
using ScriptType = main::DocToHelpUI.ScriptType;
using StyleType = main::DocToHelpUI.StyleType;
using TargetType = main::DocToHelpUI.TargetType;

namespace D2H.Tests
{
	/// <summary>
	/// The XML source plug-in (007): a plug-in document compiled and imported into the project database and the import
	/// file's validation; in the build engine's build, a plug-in document built into its topics' pages, a script run on
	/// the links of its style and the target's theme (006's runtime target) on the pages.
	/// </summary>
	public class XmlSourceTests
	{
		/// <summary>
		/// A plug-in document whose compiled import document is its .xml file; building it copies the topics' content
		/// files beside it into its folder of the output.
		/// </summary>
		public class TestDocument : PluggableDocument
		{
			protected override bool OnOpen() { return true; }
			protected override bool IsValid() { return true; }
			public override bool IsModifiedByTarget { get { return false; } }
			public override void Properties() { }
			public override void Generate() { }
			public override bool Build(bool rebuild, TopicModifyArg[] modifyArgs)
			{
				foreach (string file in Directory.GetFiles(Path.GetDirectoryName(XmlFilePath), "*.htm"))
					File.Copy(file, Path.Combine(WorkerDirectory, Path.GetFileName(file)), true);
				return true;
			}
			public override string[] GetStyleNames() { return new string[0]; }
			public override ScriptInfo[] GetScripts() { return new ScriptInfo[0]; }

			public override bool Compile(out XmlDocument importDoc, out HotspotInfo[] hotspots)
			{
				importDoc = new XmlDocument();
				importDoc.Load(XmlFilePath);
				hotspots = null;
				return true;
			}
		}

		/// <summary>
		/// A script that marks the active link with its own name and sends it to the topic tagged "usage".
		/// </summary>
		public class LinkScript : BaseScript
		{
			protected override void OnOpen() { }
			public override string[] GetStyleNames() { return new string[] { "ApiLink" }; }
			public override void Properties() { }

			public override void ProcessActiveLink()
			{
				DocToHelp.Link link = Project.ActiveLink;
				link.Text = "[" + Name + "] " + link.Text;
				link.Tag = "usage";
			}
		}

		private static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "d2h-xmlsource-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>
		/// Writes a manifest.info of a plug-in or script type into the installation's folder for it.
		/// </summary>
		private static void WriteManifest(string folder, string root, string typeName)
		{
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "manifest.info"),
				"<" + root + "><description>Test</description><descriptor><assembly>" + typeof(XmlSourceTests).Assembly.Location +
				"</assembly><type>" + typeName + "</type></descriptor></" + root + ">");
		}

		private static void Execute(SqliteConnection connection, string sql)
		{
			using (SqliteCommand command = new SqliteCommand(sql, connection))
				command.ExecuteNonQuery();
		}

		internal static List<string> Query(SqliteConnection connection, string sql)
		{
			List<string> rows = new List<string>();
			using (SqliteCommand command = new SqliteCommand(sql, connection))
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					string[] values = new string[reader.FieldCount];
					for (int i = 0; i < values.Length; i++)
						values[i] = Convert.ToString(reader.GetValue(i));
					rows.Add(string.Join("|", values));
				}
			}
			return rows;
		}

		/// <summary>
		/// A new project database, made by the schema script shipped with the program, holding one plug-in document
		/// and the two heading styles of a new project.
		/// </summary>
		private static string CreateProject(string dir, out int fileId)
		{
			string file = Path.Combine(dir, "Project.d2h");
			string schema = Path.Combine(Path.GetDirectoryName(typeof(XmlSourceTests).Assembly.Location), "Schema", "D2HProject.sql");
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
			{
				connection.Open();
				foreach (string statement in File.ReadAllText(schema).Split(';'))
				{
					string sql = string.Join("\n", Array.FindAll(statement.Split('\n'), l => !l.TrimStart().StartsWith("--")));
					if (sql.Trim().Length > 0)
						Execute(connection, sql);
				}
				Execute(connection, "INSERT INTO [styles] ([name], [level]) VALUES ('Heading 1', 1)");
				Execute(connection, "INSERT INTO [styles] ([name], [level]) VALUES ('Heading 2', 2)");
				Execute(connection, "INSERT INTO [files] ([name], [type], [plugin]) VALUES ('guide', 9, 'xmltest')");
				fileId = Convert.ToInt32(Query(connection, "SELECT [id] FROM [files]")[0]);
			}
			return file;
		}

		private static PluggableDocuments CreatePluggableDocuments()
		{
			C1.D2H.XmlSource.TrueHelpInterfaces interfaces = new C1.D2H.XmlSource.TrueHelpInterfaces();
			interfaces.AddScriptMethod = delegate { };
			interfaces.GetScriptsMethod = delegate { return new ScriptInfo[0]; };
			interfaces.CreateStylesMethod = delegate { };
			return new PluggableDocuments(interfaces);
		}

		[Fact]
		public void CompiledDocumentIsImportedIntoProjectDatabase()
		{
			string dir = NewFolder();
			int fileId;
			string project = CreateProject(dir, out fileId);
			File.WriteAllText(Path.Combine(dir, "guide.xmlprop"), "<properties/>");
			File.WriteAllText(Path.Combine(dir, "guide.xml"),
				"<doc><topics><topic xmlid='intro' title='Introduction'><topic xmlid='usage' title='Usage'/></topic></topics>" +
				"<keywords><keyword name='setup' assoc='usage'/></keywords></doc>");
			string pluginFolder = Path.Combine(C1.D2HGlobals.Installation.Path, "Plugins", "XmlTest");
			WriteManifest(pluginFolder, "plugin", typeof(TestDocument).FullName);

			PluggableDocuments documents = CreatePluggableDocuments();
			documents.LoadPlugins();
			Directory.Delete(pluginFolder, true);
			documents.OnProjectChanged(project, string.Empty, Path.Combine(dir, "Output"), Path.Combine(dir, "Temp"));
			documents.AddDocument("guide", fileId, "xmltest");
			Assert.True(documents.Compile(documents.GetDocumentById(fileId)));

			using (SqliteConnection connection = new SqliteConnection("Data Source=" + project))
			{
				connection.Open();
				Assert.Equal(new[] { "Introduction|intro|0|" + fileId + "|Heading 1", "Usage|usage|Introduction|" + fileId + "|Heading 2" },
					Query(connection, "SELECT t.[title], t.[xmlid], COALESCE(p.[title], t.[parent]), t.[file], s.[name] FROM [topics] t " +
						"LEFT JOIN [topics] p ON p.[id] = t.[parent] LEFT JOIN [styles] s ON s.[id] = t.[style] ORDER BY t.[order]"));
				Assert.Equal(new[] { "setup|Usage" }, Query(connection,
					"SELECT k.[name], t.[title] FROM [index] i JOIN [keywords] k ON k.[id] = i.[keyword] JOIN [topics] t ON t.[id] = i.[topic]"));
				// Link tags from the xmlid and, the heading styles being auto-link, from the title; names are unique
				// regardless of case.
				Assert.Equal(new[] { "Introduction|Introduction", "Usage0|Usage", "intro|Introduction", "usage|Usage" }, Query(connection,
					"SELECT j.[name], t.[title] FROM [jumps] j JOIN [topics] t ON t.[id] = j.[topic] ORDER BY j.[name]"));
			}

			// Compiling again updates the topics this document imported (found by xmlid) instead of adding them anew,
			// and drops the keyword its file no longer has.
			File.WriteAllText(Path.Combine(dir, "guide.xml"),
				"<doc><topics><topic xmlid='intro' title='Introduction'><topic xmlid='usage' title='Using it'/></topic></topics></doc>");
			Assert.True(documents.Compile(documents.GetDocumentById(fileId)));
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + project))
			{
				connection.Open();
				Assert.Equal(new[] { "Introduction|intro", "Using it|usage" },
					Query(connection, "SELECT [title], [xmlid] FROM [topics] ORDER BY [order]"));
				Assert.Empty(Query(connection, "SELECT [name] FROM [keywords]"));
			}

			// A topic deeper than the project's heading styles is stored without a style, and is read back on the next
			// compile.
			File.WriteAllText(Path.Combine(dir, "guide.xml"), "<doc><topics><topic xmlid='intro' title='Introduction'>" +
				"<topic xmlid='l2' title='2'><topic xmlid='l3' title='3'><topic xmlid='l4' title='4'><topic xmlid='l5' title='5'/>" +
				"</topic></topic></topic></topic></topics></doc>");
			Assert.True(documents.Compile(documents.GetDocumentById(fileId)));
			Assert.True(documents.Compile(documents.GetDocumentById(fileId)));

			// A nested keyword the project already holds without this document's mark (the author's) is the one the
			// document's keyword indexes.
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + project))
			{
				connection.Open();
				Execute(connection, "INSERT INTO [keywords] ([name], [parent], [imported]) VALUES ('setup', 0, 0)");
				Execute(connection, "INSERT INTO [keywords] ([name], [parent], [imported]) VALUES ('options', last_insert_rowid(), 0)");
			}
			File.WriteAllText(Path.Combine(dir, "guide.xml"), "<doc><topics><topic xmlid='intro' title='Introduction'/></topics>" +
				"<keywords><keyword name='setup'><keyword name='options' assoc='intro'/></keyword></keywords></doc>");
			Assert.True(documents.Compile(documents.GetDocumentById(fileId)));
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + project))
			{
				connection.Open();
				Assert.Equal(new[] { "options|setup|Introduction" }, Query(connection, "SELECT k.[name], p.[name], t.[title] FROM [index] i " +
					"JOIN [keywords] k ON k.[id] = i.[keyword] JOIN [keywords] p ON p.[id] = k.[parent] JOIN [topics] t ON t.[id] = i.[topic]"));
				Assert.Equal(new[] { "2" }, Query(connection, "SELECT COUNT(*) FROM [keywords]"));
			}
			Directory.Delete(dir, true);
		}

		[Fact]
		public void KeywordMovedToTopLevelIsFoundByName()
		{
			// A child keyword enters the project with its parent, and is later moved to the top level.
			C1.D2H.XmlSource.Import.DOM.D2HProject project = new C1.D2H.XmlSource.Import.DOM.D2HProject();
			C1.D2H.XmlSource.Import.DOM.D2HKeyword setup = new C1.D2H.XmlSource.Import.DOM.D2HKeyword("setup") { Project = project };
			C1.D2H.XmlSource.Import.DOM.D2HKeyword options = new C1.D2H.XmlSource.Import.DOM.D2HKeyword("options") { Parent = setup };
			Assert.Same(options, project.FindKeyword("setup", "options"));
			options.Parent = null;
			Assert.Same(options, project.FindKeyword("options"));
		}

		[Fact]
		public void MalformedImportDocumentIsRejected()
		{
			ImportFileValidator validator = new ImportFileValidator();
			List<string> errors = new List<string>();
			validator.ErrorFinded += delegate(object sender, EventArgs e) { errors.Add(((ValidationErrorArgs)e).Level + ": " + ((ValidationErrorArgs)e).Message); };
			XmlDocument doc = new XmlDocument();

			doc.LoadXml("<doc><topics><topic title='No id'/></topics></doc>");
			Assert.False(validator.Validate(doc));
			Assert.Single(errors);
			Assert.StartsWith("Error: ", errors[0]);
			Assert.Contains("xmlid", errors[0]);

			// Without repair a duplicate id stops the import; with it the second topic gets a new id.
			errors.Clear();
			doc.LoadXml("<doc><topics><topic xmlid='a' title='One'/><topic xmlid='a' title='Two'/></topics></doc>");
			Assert.False(validator.Validate(doc));
			Assert.Equal(new[] { "Error: Duplicate XmlID, assigned to more than one topic: 'a'" }, errors);
			validator.RepairIfErrors = true;
			Assert.True(validator.Validate(doc));
			Assert.NotEqual("a", ((XmlElement)doc.SelectNodes("//topic")[1]).GetAttribute("xmlid"));
		}

		[Fact]
		public void MainProgramOpensProjectsPluginDocument()
		{
			string dir = NewFolder();
			string pluginFolder = Path.Combine(C1.D2HGlobals.Installation.Path, "Plugins", "XmlTest");
			WriteManifest(pluginFolder, "plugin", typeof(TestDocument).FullName);
			Directory.CreateDirectory(Path.Combine(dir, "XMLDocuments"));
			File.WriteAllText(Path.Combine(dir, "XMLDocuments", "guide.xmlprop"), "<properties/>");
			D2HProject project = new D2HProject();
			project.CreateProjectDatabase(Path.Combine(dir, "Guide.d2h"), CSSType.Max);
			project.Open(Path.Combine(dir, "Guide.d2h"));
			main::DocToHelpUI.D2HDocument document = project.Documents.Add(Path.Combine(dir, "XMLDocuments", "guide.xmlprop"), false, 1, null, null);
			document.Plugin = "xmltest";
			project.SaveChanges(false);

			// the project's plug-in documents are handed to the plug-in by their names without extension
			main::DocToHelpUI.D2HPlugins plugins = new main::DocToHelpUI.D2HPlugins(IntPtr.Zero);
			plugins.Project = project;
			Assert.True(plugins.IsValidDocument(document));
			project.Close();
			Directory.Delete(pluginFolder, true);
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// A project the main program's classes make, holding the plug-in document guide of the test plug-in (installed
		/// beside the engine): two topics and their content files, the first one's body given; built by the engine
		/// into its NetHelp target. The target's output folder.
		/// </summary>
		private static string BuildGuide(string dir, string introBody, Action<D2HProject, D2HTarget> setup)
		{
			string bin = Path.GetDirectoryName(typeof(XmlSourceTests).Assembly.Location);
			WriteManifest(Path.Combine(bin, "Plugins", "XmlTest"), "plugin", typeof(TestDocument).FullName);
			WriteManifest(Path.Combine(bin, "Scripts", "TestLinks"), "script", typeof(LinkScript).FullName);
			string docs = Path.Combine(dir, "XMLDocuments");
			Directory.CreateDirectory(docs);
			File.WriteAllText(Path.Combine(docs, "guide.xmlprop"), "<properties/>");
			File.WriteAllText(Path.Combine(docs, "guide.xml"), "<doc><topics><topic xmlid='intro' title='Introduction' contentfile='intro.htm'>" +
				"<topic xmlid='usage' title='Usage' contentfile='usage.htm'/></topic></topics></doc>");
			File.WriteAllText(Path.Combine(docs, "intro.htm"), "<html><body>" + introBody + "</body></html>");
			File.WriteAllText(Path.Combine(docs, "usage.htm"), "<html><body><p>Run it.</p></body></html>");

			string fileName = Path.Combine(dir, "Guide.d2h");
			D2HProject project = new D2HProject();
			Assert.Equal(1, project.CreateProjectDatabase(fileName, CSSType.Max));
			project.Open(fileName);
			project.Documents.Add(Path.Combine(docs, "guide.xmlprop"), false, 1, null, null).Plugin = "xmltest";
			D2HTarget target = project.Targets.FindTargetByType(TargetType.NetHelp);
			setup(project, target);
			project.SaveChanges(false);
			string name = target.Name, output = Path.GetDirectoryName(target.FileName);
			project.Close();
			project.Dispose();
			int exitCode;
			string log = EngineTests.RunEngine(out exitCode, "-build", fileName, name, "-p");
			Directory.Delete(Path.Combine(bin, "Plugins", "XmlTest"), true);
			Directory.Delete(Path.Combine(bin, "Scripts", "TestLinks"), true);
			Assert.True(exitCode == 0, log);
			return output;
		}

		private static string Intro(string output)
		{
			return File.ReadAllText(Path.Combine(output, "intro.htm"));
		}

		[Fact]
		public void PluginDocumentBuildsIntoItsTopics()
		{
			string dir = NewFolder();
			string output = BuildGuide(dir, "<p>Welcome. See <a href=\"usage.htm\">usage</a>.</p>", delegate { });
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(dir, "Guide.d2h")))
			{
				connection.Open();
				Assert.Equal(new[] { "Introduction|intro|intro.htm", "Usage|usage|usage.htm" },
					Query(connection, "SELECT [title], [xmlid], [url] FROM [topics] ORDER BY [order]"));
			}
			// each page, named as its topic's content file, holds that file's content
			Assert.Contains("Welcome. See <a href=\"usage.htm\">usage</a>.", Intro(output));
			Assert.Contains("Run it.", File.ReadAllText(Path.Combine(output, "usage.htm")));
			Directory.Delete(dir, true);
		}

		[Fact]
		public void ScriptChangesLinksOfItsStyleInBuiltTopic()
		{
			string dir = NewFolder();
			string page = Intro(BuildGuide(dir, "<p><span class=\"ApiLink\">String.Format</span> <span class=\"Other\">Keep</span></p>",
				delegate(D2HProject project, D2HTarget target)
				{
					main::DocToHelpUI.D2HScript script = project.Scripts.Add("Links");
					script.Type = ScriptType.Assembly;
					script.Folder = "testlinks";
					project.Styles.Add("ApiLink", StyleType.Character).Script = script;
				}));
			Assert.Contains("<a href=\"usage.htm\">[Links] String.Format</a>", page);
			// a link of a style no script owns is left alone
			Assert.Contains("<span class=\"Other\">Keep</span>", page);
			Directory.Delete(dir, true);
		}

		[Fact]
		public void BuiltPagesCarryTargetThemeProperties()
		{
			string dir = NewFolder();
			string page = Intro(BuildGuide(dir, "<p>See <a href=\"usage.htm\">usage</a>.</p>",
				delegate(D2HProject project, D2HTarget target) { target.Theme.Value = "Default"; }));
			// the shipped NetHelp theme's title of jump links
			Assert.Contains("<a href=\"usage.htm\" title=\"Jump\">usage</a>", page);
			Directory.Delete(dir, true);
		}
	}
}
