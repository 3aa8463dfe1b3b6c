using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using C1.D2H.Sandcastle;
using C1.D2H.Sandcastle.Generation;
using C1.D2H.Sandcastle.Xml.Transforms;
using C1.D2H.XmlSource;
using Microsoft.CSharp;
using Mono.Data.Sqlite;
using Xunit;

namespace D2H.Tests
{
	/// <summary>
	/// The API-reference plug-in (009) on an assembly the test builds: loaded as the program loads plug-in documents,
	/// its reflection data filtered by visibility and its table of contents imported as topics into the project
	/// database. The documentation tools are the stand-ins of stubs/Sandcastle, found under DXROOT; the steps of the
	/// plug-in's command scripts (.bat, which this host can't start) are run here with the same tools and arguments.
	/// </summary>
	public class SandcastleTests : IDisposable
	{
		private const string Source =
			"namespace Shapes {\n" +
			"  /// <summary>A widget.</summary>\n" +
			"  public class Widget {\n" +
			"    private int _size;\n" +
			"    /// <summary>Resizes the widget.</summary>\n" +
			"    /// <param name=\"factor\">The factor.</param>\n" +
			"    public void Resize(int factor) { _size *= factor; }\n" +
			"    /// <summary>The size.</summary>\n" +
			"    public int Size { get { return _size; } set { _size = value; } }\n" +
			"  }\n" +
			"  internal class Helper { public void Help() { } }\n" +
			"}\n";

		private readonly string _dir = Path.Combine(Path.GetTempPath(), "d2h-sandcastle-" + Guid.NewGuid().ToString("N"));
		private readonly string _tools;
		private readonly string _transforms;
		private readonly string _pluginFolder = Path.Combine(C1.D2HGlobals.Installation.Path, "Plugins", "SandcastleTest");

		public SandcastleTests()
		{
			// The documentation tools' folder: stand-in tools of the version the plug-in requires.
			string bin = Path.GetDirectoryName(typeof(SandcastleTests).Assembly.Location);
			string dxroot = Path.Combine(_dir, "dxroot");
			_tools = Path.Combine(dxroot, "ProductionTools");
			_transforms = Path.Combine(dxroot, "ProductionTransforms");
			Directory.CreateDirectory(_tools);
			foreach (string file in new[] { "MRefBuilder.exe", "BuildAssembler.exe", "XslTransform.exe", "Microsoft.Ddue.Tools.dll" })
				File.Copy(Path.Combine(bin, file), Path.Combine(_tools, file));
			Directory.CreateDirectory(_transforms);
			foreach (string file in Directory.GetFiles(Path.Combine(bin, "Sandcastle", "ProductionTransforms")))
				File.Copy(file, Path.Combine(_transforms, Path.GetFileName(file)));
			Environment.SetEnvironmentVariable("DXROOT", dxroot);

			Directory.CreateDirectory(_pluginFolder);
			File.WriteAllText(Path.Combine(_pluginFolder, "manifest.info"),
				"<plugin><description>API reference</description><descriptor><assembly>" + typeof(SandcastlePlugin).Assembly.Location +
				"</assembly><type>" + typeof(SandcastlePlugin).FullName + "</type></descriptor></plugin>");
		}

		public void Dispose()
		{
			Directory.Delete(_pluginFolder, true);
			Directory.Delete(_dir, true);
		}

		private static void Execute(SqliteConnection connection, string sql)
		{
			using (SqliteCommand command = new SqliteCommand(sql, connection))
				command.ExecuteNonQuery();
		}

		private static List<string> Query(string project, string sql)
		{
			List<string> rows = new List<string>();
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + project))
			{
				connection.Open();
				using (SqliteCommand command = new SqliteCommand(sql, connection))
				using (SqliteDataReader reader = command.ExecuteReader())
					while (reader.Read())
						rows.Add(Convert.ToString(reader.GetValue(0)));
			}
			return rows;
		}

		/// <summary>
		/// A new project database (the schema script shipped with the program) with one plug-in document, "api".
		/// </summary>
		private string CreateProject(out int fileId)
		{
			string file = Path.Combine(_dir, "Project.d2h");
			string schema = Path.Combine(Path.GetDirectoryName(typeof(SandcastleTests).Assembly.Location), "Schema", "D2HProject.sql");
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
				Execute(connection, "INSERT INTO [files] ([name], [type], [plugin]) VALUES ('api', 9, 'sandcastletest')");
			}
			fileId = Convert.ToInt32(Query(file, "SELECT [id] FROM [files]")[0]);
			return file;
		}

		/// <summary>
		/// The plug-in document "api" of a new project, made by the program's plug-in manager from the manifest, with
		/// the given assembly and type visibility in its properties.
		/// </summary>
		private SandcastlePlugin OpenDocument(PluggableDocuments documents, string assembly, VisibilityFlags types, out string project, out int fileId)
		{
			project = CreateProject(out fileId);
			SandcastleProperties properties = new SandcastleProperties();
			AssemblyEntry entry = AssemblyEntry.GetFromFile(assembly);
			entry.CommentFile = Path.ChangeExtension(assembly, ".xml");
			properties.Assemblies = new[] { entry };
			properties.VisibilityTypes = types;
			properties.Save(Path.Combine(_dir, "api.xmlprop"), _dir);

			documents.LoadPlugins();
			documents.OnProjectChanged(project, string.Empty, Path.Combine(_dir, "Output"), Path.Combine(_dir, "Temp"));
			documents.AddDocument("api", fileId, "sandcastletest");
			return (SandcastlePlugin)documents.GetDocumentById(fileId);
		}

		private static PluggableDocuments CreatePluggableDocuments()
		{
			C1.D2H.XmlSource.TrueHelpInterfaces interfaces = new C1.D2H.XmlSource.TrueHelpInterfaces();
			interfaces.AddScriptMethod = delegate { };
			interfaces.GetScriptsMethod = delegate { return new ScriptInfo[0]; };
			interfaces.CreateStylesMethod = delegate { };
			return new PluggableDocuments(interfaces);
		}

		/// <summary>
		/// Runs a documentation tool the way the plug-in's scripts do, in the given folder.
		/// </summary>
		private void RunTool(string folder, string tool, string arguments)
		{
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(_tools, tool) + "\" " + arguments);
			start.WorkingDirectory = folder;
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			using (Process process = Process.Start(start))
			{
				process.StandardOutput.ReadToEnd();
				process.WaitForExit();
			}
		}

		private string BuildAssembly()
		{
			string assembly = Path.Combine(_dir, "Shapes.dll");
			CompilerParameters parameters = new CompilerParameters();
			parameters.OutputAssembly = assembly;
			parameters.CompilerOptions = "/doc:\"" + Path.ChangeExtension(assembly, ".xml") + "\"";
			CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, Source);
			Assert.Empty(results.Errors);
			return assembly;
		}

		[Fact]
		public void PublicApiOfAssemblyBecomesTopics()
		{
			string assembly = BuildAssembly();
			PluggableDocuments documents = CreatePluggableDocuments();
			string project;
			int fileId;
			// Protected internal types asked for: the reflection holds internal types too, and the filter takes out
			// those the settings don't show.
			SandcastlePlugin plugin = OpenDocument(documents, assembly,
				VisibilityFlags.Public | VisibilityFlags.Protected | VisibilityFlags.ProtectedInternal, out project, out fileId);
			SandcastleProperties properties = plugin.PropertiesInstance;
			Assert.Equal(assembly, properties.Assemblies[0].AssemblyFile);

			// The generate script's step: the reflection data of the assemblies, internal ones included when the
			// visibility settings ask for them, becomes the document's XML file.
			Assert.True(VisibilityFilterManager.IncludeInternalUsing(properties.VisibilityTypes, properties.VisibilityMembers));
			RunTool(_dir, "MRefBuilder.exe", "\"" + assembly + "\" /out:\"" + plugin.XmlFilePath + "\" /internal+");

			// Compile's filter step, then the pre-build script's transforms, in the plug-in's work folder.
			string work = plugin.TempWorkDirectory;
			Directory.CreateDirectory(work);
			XmlDocument reflection = new XmlDocument();
			reflection.Load(plugin.XmlFilePath);
			Assert.NotNull(reflection.SelectSingleNode("//api[@id='T:Shapes.Helper']"));
			VisibilityFilterManager.CreateFilter(properties.VisibilityTypes, properties.VisibilityMembers).Apply(reflection);
			reflection.Save(Path.Combine(work, "reflection.org"));
			RunTool(work, "XslTransform.exe", "/xsl:\"" + Path.Combine(_transforms, "ApplyVSDocModel.xsl") + "\" reflection.org /xsl:\"" +
				Path.Combine(_transforms, "AddFriendlyFilenames.xsl") + "\" /out:reflection.xml");
			RunTool(work, "XslTransform.exe", "/xsl:\"" + Path.Combine(_transforms, "ReflectionToManifest.xsl") + "\" reflection.xml /out:manifest.xml");
			RunTool(work, "XslTransform.exe", "/xsl:\"" + Path.Combine(_transforms, "createvstoc.xsl") + "\" reflection.xml /out:toc.xml");
			// Its import file marks the tools' output as done, so Compile imports it without running the scripts.
			File.WriteAllText(Path.Combine(work, "D2hImportFile.xml"), string.Empty);

			Assert.True(documents.Compile(plugin));
			Assert.Equal(new[] { "M:Shapes.Widget.Resize(System.Int32)", "N:Shapes", "P:Shapes.Widget.Size", "T:Shapes.Widget" },
				Query(project, "SELECT [xmlid] FROM [topics] WHERE [xmlid] NOT LIKE 'M:%#ctor' ORDER BY [xmlid]"));
			// A topic's content is the page the build makes under the document's output folder.
			Assert.EndsWith(Path.Combine("html", "T_Shapes_Widget.htm"),
				Query(project, "SELECT [contentfile] FROM [topics] WHERE [xmlid] = 'T:Shapes.Widget'")[0]);
		}

		[Fact]
		public void MissingAssemblyGivesNoTopics()
		{
			PluggableDocuments documents = CreatePluggableDocuments();
			string project;
			int fileId;
			string assembly = Path.Combine(_dir, "Missing.dll");
			SandcastlePlugin plugin = OpenDocument(documents, assembly, VisibilityFlags.Public | VisibilityFlags.Protected, out project, out fileId);

			// The generate script's step finds no assembly and makes no XML file, so Compile stops.
			RunTool(_dir, "MRefBuilder.exe", "\"" + assembly + "\" /out:\"" + plugin.XmlFilePath + "\"");
			Assert.False(documents.Compile(plugin));
			Assert.Empty(Query(project, "SELECT [id] FROM [topics]"));
		}
	}
}
