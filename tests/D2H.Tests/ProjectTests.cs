extern alias main;

using System;
using System.IO;
using Xunit;
using CSSType = main::DocToHelpUI.CSSType;
using D2HEngine = main::DocToHelpUI.D2HEngine;
using D2HProject = main::DocToHelpUI.D2HProject;
using D2HTarget = main::DocToHelpUI.D2HTarget;
using DocumentType = main::DocToHelpUI.DocumentType;
using RecentFilesManager = main::DocToHelpUI.RecentFilesManager;
using Resources = main::DocToHelpUI.Properties.Resources;
using TargetType = main::DocToHelpUI.TargetType;

namespace D2H.Tests
{
	/// <summary>
	/// The main program's project jobs, through the classes behind its main window (which its licence check keeps
	/// closed here): a new project as the new-project wizard makes it, opened, closed and opened again from the
	/// recent-files list, and a file that isn't a project.
	/// </summary>
	public class ProjectTests : IDisposable
	{
		readonly string _dir = Path.Combine(Path.GetTempPath(), "d2h-project-" + Guid.NewGuid().ToString("N"));
		readonly D2HProject _project = new D2HProject();

		public ProjectTests()
		{
			Directory.CreateDirectory(_dir);
		}

		public void Dispose()
		{
			_project.Close();
			_project.Dispose();
			Directory.Delete(_dir, true);
		}

		// File > New as the main window runs it: the database from the schema, opened, its source folders made.
		string CreateProject(string name)
		{
			string fileName = Path.Combine(_dir, name);
			Assert.Equal(1, _project.CreateProjectDatabase(fileName, CSSType.Max));
			_project.Open(fileName);
			D2HEngine engine = new D2HEngine(null);
			engine.CreateSourceFolder(_project, DocumentType.Doc);
			engine.CreateSourceFolder(_project, DocumentType.Media);
			return fileName;
		}

		[Fact]
		public void NewProjectOpensWithItsTargetsStyleSheetAndSourceFolders()
		{
			string fileName = CreateProject("Guide.d2h");

			Assert.True(_project.IsLoaded);
			Assert.Equal(fileName, _project.FileName);
			Assert.Equal(7, _project.Targets.Count);
			Assert.Equal(TargetType.NetHelp, _project.ActiveTarget.Type);
			Assert.NotNull(_project.Targets.FindTargetByType(TargetType.Manual));
			Assert.NotNull(_project.Properties.DefaultStyleSheet);
			Assert.Same(_project.Properties.DefaultStyleSheet, _project.StyleSheets[0]);
			Assert.Equal(Guid.Parse(_project.Properties.ProjectID).ToString("B").ToUpper(), _project.Properties.ProjectID);
			Assert.NotEmpty(_project.Properties.GetSourceFolders(DocumentType.Doc));
			Assert.NotEmpty(_project.Properties.GetSourceFolders(DocumentType.Media));
		}

		[Fact]
		public void NewProjectWhereNoDatabaseCanBeMadeFails()
		{
			string fileName = Path.Combine(_dir, "Missing", "Guide.d2h");
			// the main window shows its error for -1
			Assert.Equal(-1, _project.CreateProjectDatabase(fileName, CSSType.Max));
			Assert.False(File.Exists(fileName));
		}

		[Fact]
		public void ClosedProjectReopensFromTheRecentFilesWithItsChanges()
		{
			string fileName = CreateProject("Guide.d2h");
			RecentFilesManager recent = new RecentFilesManager(4);
			recent.AddFile(fileName);
			string id = _project.Properties.ProjectID;
			D2HTarget manual = _project.Targets.FindTargetByType(TargetType.Manual);
			int manualId = manual.ID;
			_project.ActiveTarget = manual;

			// closing saves first, then unloads; the list is kept in the settings as a string
			int fileNameChanges = 0;
			_project.FileNameChanged += delegate { fileNameChanges++; };
			_project.SaveChanges(false);
			_project.Close();
			Assert.False(_project.IsLoaded);
			Assert.Equal(1, fileNameChanges);

			RecentFilesManager restarted = new RecentFilesManager(4);
			restarted.LoadFromString(recent.SaveToString(), false);
			_project.Open(restarted[0].FileName);

			Assert.Equal(id, _project.Properties.ProjectID);
			Assert.Equal(7, _project.Targets.Count);
			Assert.Equal(manualId, _project.ActiveTarget.ID);
			Assert.Equal(TargetType.Manual, _project.ActiveTarget.Type);
		}

		[Fact]
		public void FileThatIsNotAProjectFailsToOpen()
		{
			string notes = Path.Combine(_dir, "Notes.d2h");
			File.WriteAllText(notes, "These are notes, not a project.");
			Assert.ThrowsAny<Exception>(() => _project.Open(notes));
			Assert.False(_project.IsLoaded);

			// a database, but without the project's tables: the program's own message
			string empty = Path.Combine(_dir, "Empty.d2h");
			main::C1.D2H.Tools.CreateDatabase(empty);
			using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + empty))
			{
				connection.Open();
				using (var command = connection.CreateCommand())
				{
					command.CommandText = "DROP TABLE [keywords]";
					command.ExecuteNonQuery();
				}
			}
			InvalidDataException e = Assert.Throws<InvalidDataException>(() => _project.Open(empty));
			Assert.StartsWith(Resources.sInvalidProjectFile, e.Message);
			Assert.False(_project.IsLoaded);
			Assert.Equal(string.Empty, _project.FileName);
		}
	}
}
