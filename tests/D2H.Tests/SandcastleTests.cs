extern alias main;

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using C1.D2H.Sandcastle;
using C1.D2H.Sandcastle.Generation;
using C1.D2H.Sandcastle.Xml.Transforms;
using Microsoft.CSharp;
using Mono.Data.Sqlite;
using Xunit;
using CSSType = main::DocToHelpUI.CSSType;
using D2HProject = main::DocToHelpUI.D2HProject;
using D2HTarget = main::DocToHelpUI.D2HTarget;
using TargetType = main::DocToHelpUI.TargetType;

namespace D2H.Tests
{
	/// <summary>
	/// The API-reference plug-in (009) on an assembly the test builds, in the build engine's build of a project the
	/// main program's classes make: the plug-in installed with the program generates the reflection data, filters it by
	/// visibility, imports its table of contents as topics into the project database and writes their pages. The
	/// documentation tools are the stand-ins of stubs/Sandcastle, found under DXROOT; the plug-in's command scripts run
	/// through the command interpreter stand-in (stubs/Cmd).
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
			string presentation = Path.Combine(dxroot, "Presentation", "vs2005");
			Directory.CreateDirectory(presentation);
			File.Copy(Path.Combine(bin, "Sandcastle", "Presentation", "vs2005", "copyOutput.bat"), Path.Combine(presentation, "copyOutput.bat"));
			// the presentation's shared content, whose footer and comments items take the feedback line
			Directory.CreateDirectory(Path.Combine(presentation, "content"));
			File.WriteAllText(Path.Combine(presentation, "content", "shared_content.xml"),
				"<content><item id=\"footer\"><div id=\"footer\">Footer</div></item><item id=\"comments\">Comments</item></content>");
			Environment.SetEnvironmentVariable("DXROOT", dxroot);

		}

		public void Dispose()
		{
			Directory.Delete(_dir, true);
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
		/// The project Project.d2h, made by the main program's classes, with the API-reference document api on the
		/// given assembly (types of the given visibility), built by the engine into its NetHelp target: the engine's
		/// output. The target's output folder and the engine's exit code.
		/// </summary>
		private string Build(string assembly, VisibilityFlags types, out string output, out int exitCode)
		{
			SandcastleProperties properties = new SandcastleProperties();
			AssemblyEntry entry = AssemblyEntry.GetFromFile(assembly);
			entry.CommentFile = Path.ChangeExtension(assembly, ".xml");
			properties.Assemblies = new[] { entry };
			properties.VisibilityTypes = types;
			// feedback to a company whose name holds a markup character
			properties.CompanyInfo = new CompanyInfo { Name = "Smith & Sons", EMail = "docs@example.com" };
			properties.SendingFeedback = new SendingFeedbackInfo { Enabled = true };
			// the outside components it can add to the tools' build (code blocks, post-transform) are not here
			ExternalComponentsConfig components = properties.ExternalComponentsConfig;
			components.Enabled = false;
			properties.ExternalComponentsConfig = components;
			properties.Save(Path.Combine(_dir, "api.xmlprop"), _dir);

			string fileName = Path.Combine(_dir, "Project.d2h");
			D2HProject project = new D2HProject();
			Assert.Equal(1, project.CreateProjectDatabase(fileName, CSSType.Max));
			project.Open(fileName);
			project.Documents.Add(Path.Combine(_dir, "api.xmlprop"), false, 1, null, null).Plugin = "sandcastle";
			// topic styles for the namespace, type and member levels, in the browse sequence
			for (int level = 1; level <= 3; level++)
				project.Styles.Add("Heading " + level, level).AutoNavigate = true;
			D2HTarget target = project.Targets.FindTargetByType(TargetType.NetHelp);
			project.SaveChanges(false);
			string name = target.Name;
			output = Path.GetDirectoryName(target.FileName);
			project.Close();
			project.Dispose();
			return EngineTests.RunEngine(out exitCode, "-build", fileName, name, "-p");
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
		public void SiblingFolderIsNotInsideFolder()
		{
			Assert.True(C1.Util.IO.IO.IsFolderInside(_tools, Path.Combine(_tools, "x")));
			Assert.False(C1.Util.IO.IO.IsFolderInside(_tools, _tools + "Old"));
		}

		[Fact]
		public void ApiReferenceDocumentBuildsTopicsOfTypesAndMembers()
		{
			string output;
			int exitCode;
			// Protected internal types asked for: the reflection holds internal types too, and the filter takes out
			// those the settings don't show.
			string log = Build(BuildAssembly(), VisibilityFlags.Public | VisibilityFlags.Protected | VisibilityFlags.ProtectedInternal,
				out output, out exitCode);
			Assert.True(exitCode == 0, log);
			string project = Path.Combine(_dir, "Project.d2h");
			Assert.Equal(new[] { "M:Shapes.Widget.Resize(System.Int32)", "N:Shapes", "P:Shapes.Widget.Size", "T:Shapes.Widget" },
				Query(project, "SELECT [xmlid] FROM [topics] WHERE [xmlid] NOT LIKE 'M:%#ctor' ORDER BY [xmlid]"));
			// a topic's page holds the reference page the plug-in made: the api's summary from the comments
			string url = Query(project, "SELECT [url] FROM [topics] WHERE [xmlid] = 'M:Shapes.Widget.Resize(System.Int32)'")[0];
			Assert.Contains("Resizes the widget.", File.ReadAllText(Path.Combine(output, url)));
		}

		[Fact]
		public void MissingAssemblyGivesNoTopics()
		{
			string output;
			int exitCode;
			string log = Build(Path.Combine(_dir, "Missing.dll"), VisibilityFlags.Public, out output, out exitCode);
			// the generate step finds no assembly and makes no XML file: the document is not built
			Assert.Equal(1, exitCode);
			Assert.Contains("D2H:log error document:api.xmlprop", log);
			Assert.Empty(Query(Path.Combine(_dir, "Project.d2h"), "SELECT [id] FROM [topics]"));
		}
	}
}
