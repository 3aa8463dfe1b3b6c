/*
 * Runs the engine executable on a project the main program's classes build. Each test instance
 * creates a fresh project database in its own temporary folder, writes two XHTML documents and
 * adds them to the project, then saves. Before launching the engine, each test reads the target's
 * name and output path and closes the project's connection. Results are checked through the
 * engine's "D2H:" lines on standard output, the files it writes, direct SQLite queries on the
 * project file, and by reloading the project.
 */
extern alias main;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;
using CSSType = main::DocToHelpUI.CSSType;
using D2HProject = main::DocToHelpUI.D2HProject;
using D2HError = main::DocToHelpUI.D2HError;
using D2HErrorCollection = main::DocToHelpUI.D2HErrorCollection;
using D2HTarget = main::DocToHelpUI.D2HTarget;
using ErrorType = main::DocToHelpUI.ErrorType;
using TargetType = main::DocToHelpUI.TargetType;

namespace D2H.Tests
{
	/// <summary>
	/// The build engine (C1D2HE.exe) on a project the main program's classes make: two XHTML topics, one linking to
	/// the other and to a topic that is not there.
	/// </summary>
	public class EngineTests : IDisposable
	{
		readonly string _dir = Path.Combine(Path.GetTempPath(), "d2h-engine-" + Guid.NewGuid().ToString("N"));
		readonly D2HProject _project = new D2HProject();
		readonly string _fileName;

		public EngineTests()
		{
			Directory.CreateDirectory(Path.Combine(_dir, "Documents"));
			_fileName = Path.Combine(_dir, "Guide.d2h");
			// CreateProjectDatabase returns 1 when the database was created, and the project is
			// opened on that file before anything is added.
			Assert.Equal(1, _project.CreateProjectDatabase(_fileName, CSSType.Max));
			_project.Open(_fileName);
			// The intro topic links to setup.xml, a document in the project, and to missing.htm,
			// which does not exist, so every build has exactly one broken link.
			AddTopic("intro", "<h1>Introduction</h1><p>See <a href=\"setup.xml\">Setup</a> and <a href=\"missing.htm\">Missing</a>.</p>");
			AddTopic("setup", "<h1>Setup</h1><p>Run it.</p>");
			// The additions must be saved to the database before the engine process reads it.
			_project.SaveChanges(false);
		}

		void AddTopic(string name, string body)
		{
			string file = Path.Combine(_dir, "Documents", name + ".xml");
			File.WriteAllText(file, "<html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title>" + name + "</title></head><body>" + body + "</body></html>");
			Assert.NotNull(_project.Documents.Add(file, true, 1, null, null));
		}

		public void Dispose()
		{
			// Close runs before Dispose, and both run before the folder that holds the database is
			// deleted.
			_project.Close();
			_project.Dispose();
			Directory.Delete(_dir, true);
		}

		internal static string RunEngine(out int exitCode, params string[] args)
		{
			// The engine executable is expected in the same folder as the test assembly.
			string exe = Path.Combine(Path.GetDirectoryName(typeof(EngineTests).Assembly.Location), "C1D2HE.exe");
			// Each argument is wrapped in quotes, so a path or a target name with spaces, such as
			// "No such target", reaches the engine as one argument.
			ProcessStartInfo psi = new ProcessStartInfo(exe, string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")));
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			using (Process p = Process.Start(psi))
			{
				// Output is read to the end before WaitForExit, so the engine can't block on a
				// full output pipe while the test waits for it to exit.
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				exitCode = p.ExitCode;
				return output;
			}
		}

		/// <summary>
		/// Each call opens its own connection and returns one string per row, made of the row's
		/// columns joined with '|'.
		/// </summary>
		List<string> Query(string sql)
		{
			List<string> rows = new List<string>();
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + _fileName))
			{
				connection.Open();
				using (SqliteCommand command = new SqliteCommand(sql, connection))
				using (SqliteDataReader reader = command.ExecuteReader())
					while (reader.Read())
					{
						object[] values = new object[reader.FieldCount];
						reader.GetValues(values);
						rows.Add(string.Join("|", values));
					}
			}
			return rows;
		}

		[Fact]
		public void BuildsTargetFromCommandLine()
		{
			D2HTarget target = _project.Targets.FindTargetByType(TargetType.NetHelp);
			string name = target.Name, output = target.FileName;
			_project.CloseConnection();
			int exitCode;
			string log = RunEngine(out exitCode, "-build", _fileName, name, "-p");
			Assert.Equal(0, exitCode);
			Assert.Contains("D2H:succeeded", log);
			Assert.Contains("D2H:unresolved link text:Missing", log);
			Assert.True(File.Exists(output));
			// one page per topic, named by the topic's URL; the link to the other document goes to its topic's page
			List<string> urls = Query("SELECT [url] FROM [topics] ORDER BY [title]");
			string intro = File.ReadAllText(Path.Combine(Path.GetDirectoryName(output), urls[0]));
			Assert.Contains("href=\"" + urls[1] + "\"", intro);

			// as the main program reloads the project after a build: the target is built, its errors pane holds the
			// broken link
			_project.LoadChanges();
			D2HTarget built = _project.Targets.FindByName(name);
			Assert.False(built.Dirty);
			// Assert.Single fails unless the target has exactly one error.
			D2HError error = Assert.Single(new D2HErrorCollection(built));
			Assert.Equal(ErrorType.BrokenLink, error.Type);
			Assert.Equal("Missing", error.Message);
			Assert.Equal("intro", error.Topic.Title);
		}

		[Fact]
		public void MakeBuildsOnlyWhatIsOutOfDateAndUnknownTargetIsFatal()
		{
			D2HTarget target = _project.Targets.FindTargetByType(TargetType.HtmlHelp);
			string name = target.Name, output = target.FileName;
			_project.CloseConnection();
			int exitCode;
			Assert.Contains("D2H:log:Building", RunEngine(out exitCode, "-make", _fileName, name));
			Assert.True(File.Exists(output));
			// A second -make with nothing changed builds nothing and only reports that the target
			// is up to date.
			Assert.Contains("is up to date", RunEngine(out exitCode, "-make", _fileName, name));

			// a document written after the output makes the target out of date again
			File.SetLastWriteTime(Path.Combine(_dir, "Documents", "setup.xml"), File.GetLastWriteTime(output).AddMinutes(1));
			Assert.Contains("D2H:log:Building", RunEngine(out exitCode, "-make", _fileName, name));
			Assert.Equal(0, exitCode);

			// An unknown target gives exit code 1; the log starts with the fatal error line and
			// ends with the failure line and a bare '\n'.
			string log = RunEngine(out exitCode, "-build", _fileName, "No such target");
			Assert.Equal(1, exitCode);
			Assert.StartsWith("D2H:fatal error:", log);
			Assert.EndsWith("D2H:failed\n", log);
		}

		[Fact]
		public void BatchRunnerReturnsTheInstalledEngineExitCode()
		{
			string name = _project.Targets.FindTargetByType(TargetType.NetHelp).Name;
			_project.CloseConnection();
			string installation = Path.GetDirectoryName(typeof(EngineTests).Assembly.Location);
			int exitCode;
			// The exit codes 0 and 1 come back through BatchRunnerTests.Run the same way they do
			// from the engine itself.
			Assert.Contains("D2H:succeeded", BatchRunnerTests.Run(installation, out exitCode, _fileName, name));
			Assert.Equal(0, exitCode);
			Assert.Contains("D2H:failed", BatchRunnerTests.Run(installation, out exitCode, "-make", _fileName, "No such target"));
			Assert.Equal(1, exitCode);
		}

		[Fact]
		public void UnreadableWordDocumentIsReportedAndFailsTheBuild()
		{
			// a package the word processor can't open
			string doc = Path.Combine(_dir, "Documents", "Manual.docx");
			// The content is not a readable document, so the word processor can't open it.
			File.WriteAllText(doc, "PK\u0003\u0004 plain bytes");
			_project.Documents.Add(doc);
			_project.SaveChanges(false);
			D2HTarget target = _project.Targets.FindTargetByType(TargetType.NetHelp);
			string name = target.Name;
			_project.CloseConnection();
			int exitCode;
			string log = RunEngine(out exitCode, "-build", _fileName, name, "-p");
			Assert.Equal(1, exitCode);
			Assert.Contains("D2H:log error document:Documents/Manual.docx\nD2H:log error message:error:", log);
			Assert.EndsWith("D2H:failed\n", log);
			_project.LoadChanges();
			D2HTarget built = _project.Targets.FindByName(name);
			// The predicate skips the intro topic's broken link, which is still reported, and
			// requires exactly one other error.
			D2HError error = Assert.Single(new D2HErrorCollection(built), e => e.Type != ErrorType.BrokenLink);
			Assert.Equal(ErrorType.Error, error.Type);
			Assert.Equal("Manual.docx", Path.GetFileName(error.Document.FileName));
			// the target stays to be built
			Assert.True(built.Dirty);
		}
	}
}
