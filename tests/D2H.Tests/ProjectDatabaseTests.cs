extern alias main;

using System;
using System.Data;
using System.IO;
using C1.D2H.Multiuser;
using Xunit;
using D2HProject = main::DocToHelpUI.D2HProject;

namespace D2H.Tests
{
	/// <summary>
	/// The project database (.d2h): created from the schema shipped with the main program, loaded and saved by the
	/// main program's data set (SmartDataSet, as its project holds it), read and written by the team-authoring merge.
	/// </summary>
	public class ProjectDatabaseTests : IDisposable
	{
		readonly string _dir = Path.Combine(Path.GetTempPath(), "d2h-db-" + Guid.NewGuid().ToString("N"));
		readonly string _file;

		public ProjectDatabaseTests()
		{
			Directory.CreateDirectory(_dir);
			_file = Path.Combine(_dir, "Project.d2h");
			main::C1.D2H.Tools.CreateDatabase(_file);
		}

		public void Dispose()
		{
			Directory.Delete(_dir, true);
		}

		// Opens the project file, runs the job on it and closes it, as the main program's project does.
		void WithProject(Action<D2HProject> job)
		{
			D2HProject data = new D2HProject();
			try
			{
				data.Open(_file);
				job(data);
			}
			finally
			{
				data.Close();
				data.Dispose();
			}
		}

		// A document with one topic, saved: returns the ids the database gave them.
		int[] AddDocumentWithTopic(string name, string title)
		{
			int[] ids = null;
			WithProject(delegate(D2HProject data)
			{
				DataRow file = data.Tables["files"].NewRow();
				file["name"] = name;
				data.Tables["files"].Rows.Add(file);
				DataRow topic = data.Tables["topics"].NewRow();
				topic["title"] = title;
				topic["file"] = file["id"];
				data.Tables["topics"].Rows.Add(topic);
				data.SaveChanges();
				ids = new int[] { (int)file["id"], (int)topic["id"] };
			});
			return ids;
		}

		[Fact]
		public void SmartDataSet_SavesRelatedRowsAndReadsThemBack()
		{
			int[] ids = AddDocumentWithTopic("Guide.docx", "Welcome");
			// new rows get database ids, and the topic follows its document's new id
			Assert.True(ids[0] > 0 && ids[1] > 0);

			WithProject(delegate(D2HProject data)
			{
				DataRow topic = data.Tables["topics"].Rows.Find(ids[1]);
				Assert.Equal(ids[0], (int)topic["file"]);
				Assert.Equal("Welcome", topic["title"]);
				// schema defaults reach new rows: Yes/No columns as bool, numbers with their type
				Assert.Equal(true, topic["autojump"]);
				Assert.Equal((short)0, data.Tables["files"].Rows.Find(ids[0])["type"]);

				// the topic moves to a new document and the old one goes
				topic["title"] = "Welcome back";
				DataRow file = data.Tables["files"].NewRow();
				file["name"] = "Other.docx";
				data.Tables["files"].Rows.Add(file);
				topic["file"] = file["id"];
				data.DeleteRow(data.Tables["files"].Rows.Find(ids[0]), true);
				data.SaveChanges();
			});

			WithProject(delegate(D2HProject data)
			{
				Assert.Equal(1, data.Tables["files"].Rows.Count);
				DataRow file = data.Tables["files"].Rows[0];
				Assert.Equal("Other.docx", file["name"]);
				DataRow topic = data.Tables["topics"].Rows.Find(ids[1]);
				Assert.Equal("Welcome back", topic["title"]);
				Assert.Equal(file["id"], topic["file"]);
			});
		}

		[Fact]
		public void ProjectDb_ReadsAndWritesTheProjectFile()
		{
			int[] ids = AddDocumentWithTopic("Guide.docx", "Welcome");

			ProjectDb db = new ProjectDb(_file, null);
			try
			{
				Row topic = db.GetTable(TableName.Topics).GetRowById(ids[1]);
				Assert.Equal("Welcome", topic.GetString("title"));
				Assert.Equal(ids[0], topic.GetInteger("file"));
				topic.SetValue("title", "Merged");
				Table files = db.GetTable(TableName.Files);
				files.AddRowClone(files.GetRowById(ids[0]));
				db.SaveChanges(db);
				db.RegisterAsMultiuser();
			}
			finally
			{
				((IDisposable)db).Dispose();
			}

			WithProject(delegate(D2HProject data)
			{
				Assert.Equal("Merged", data.Tables["topics"].Rows.Find(ids[1])["title"]);
				Assert.Equal(2, data.Tables["files"].Select("[name]='Guide.docx'").Length);
				Assert.Equal("*", data.Tables["properties"].Rows.Find("MultiAuthor")["value"]);
				Assert.True(data.IsMultiAuthor);
			});
		}

		[Fact]
		public void ProjectDb_FileThatIsNotADatabase_Fails()
		{
			string text = Path.Combine(_dir, "Notes.d2h");
			File.WriteAllText(text, "These are notes, not a project database.");

			Exception e = Assert.ThrowsAny<Exception>(() => new ProjectDb(text, null));
			Assert.StartsWith(string.Format(C1.D2H.D2HConst.ErrorReadingD2HFile, string.Empty), e.Message);
		}
	}
}
