using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using C1.D2H.Multiuser;
using C1.D2H.Multiuser.GUI;
using C1.D2H.Multiuser.VersionControl;
using C1.D2H.Multiuser.VersionControl.TFS;
using Microsoft.TeamFoundation.VersionControl.Client;
using Mono.Data.Sqlite;
using Xunit;

namespace D2H.Tests
{
	/// <summary>
	/// An operation's trace without windows: errors queue up, message boxes and child dialogs get
	/// the answer set beforehand and are recorded.
	/// </summary>
	class TeamTracer : IErrorTracer, IOperationProgress
	{
		readonly Queue<Exception> _errors = new Queue<Exception>();
		public readonly List<string> Messages = new List<string>();
		public DialogResult Answer = DialogResult.Cancel;

		public IOperationProgress CommonProgress { get { return this; } }
		public IOperationProgress FileProgress { get { return this; } }
		public int Maximum { get; set; }
		public int Position { get; set; }
		public void PerformStep() { Position++; }
		public void Write(string str, LogLevel level) { Messages.Add(str); }
		public void WriteLine(string str, LogLevel level) { Messages.Add(str); }
		public DialogResult MsgBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton d)
		{
			Messages.Add(text);
			return Answer;
		}
		public readonly List<Form> Dialogs = new List<Form>();
		public DialogResult ShowChildDialog(Form form)
		{
			Dialogs.Add(form);
			Messages.Add(form.Text);
			return Answer;
		}
		public AsyncOperationProxy GetAsyncProxy(object transport, string caption) { return new AsyncOperationProxy(this); }
		public void BlockRollBackUI(bool block) { }
		public bool HasErrors() { return _errors.Count > 0; }
		public Exception GetLastError() { return GetLastError(false); }
		public Exception GetLastError(bool remove) { return _errors.Count == 0 ? null : remove ? _errors.Dequeue() : _errors.Peek(); }
		public Exception PopError() { return GetLastError(true); }
		public void PushError(Exception e) { _errors.Enqueue(e); }
		public Exception WriteLastError()
		{
			Exception e = PopError();
			if (e != null)
				Messages.Add(e.Message);
			return e;
		}
		public void WriteErrors() { while (WriteLastError() != null) { } }
	}

	/// <summary>
	/// The main program's project as the team server provider sees it: a file and its source folders.
	/// </summary>
	class TeamProject : ID2HProject
	{
		public TeamProject(string fileName) { FileName = fileName; }
		public string FileName { get; private set; }
		public string Folder { get { return Path.GetDirectoryName(FileName); } }
		public IEnumerable<string> GetSourceFolders() { return new[] { Path.Combine(Folder, "Documents") }; }
		public IVersionControlProject Team { get { return null; } }
		public bool IsMultiAuthor { get; set; }
		public bool IsLoaded { get { return true; } }
		public void SaveChanges(bool p) { }
		public void DeleteAutoTOC() { }
	}

	/// <summary>
	/// Team authoring (014): a project shared to a repository, a document checked out, changed and
	/// checked in by one author and got by another, through the file-system folder, the WebDAV
	/// server (tests/webdav/start.sh) and the team server stand-in.
	/// </summary>
	public class MultiuserTests : IDisposable
	{
		internal readonly string Dir = Path.Combine(Path.GetTempPath(), "d2h-team-" + Guid.NewGuid().ToString("N"));

		public MultiuserTests()
		{
			Directory.CreateDirectory(Dir);
		}

		public void Dispose()
		{
			foreach (string f in Directory.GetFiles(Dir, "*", SearchOption.AllDirectories))
				File.SetAttributes(f, FileAttributes.Normal);
			Directory.Delete(Dir, true);
		}

		static string RepoRoot([CallerFilePath] string source = "")
		{
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", ".."));
		}

		/// <summary>
		/// A project folder: the project database (created from the shipped schema) listing one
		/// document, and the document (in the default source folder, Documents).
		/// </summary>
		internal static string CreateProject(string folder, string document, string text)
		{
			Directory.CreateDirectory(folder);
			string file = Path.Combine(folder, "Guide.d2h");
			string schema = Path.Combine(Path.GetDirectoryName(typeof(MultiuserTests).Assembly.Location), "Schema", "D2HProject.sql");
			using (SqliteConnection db = new SqliteConnection("Data Source=" + file))
			{
				db.Open();
				foreach (string statement in File.ReadAllText(schema).Split(';'))
				{
					string sql = string.Join("\n", Array.FindAll(statement.Split('\n'), l => !l.TrimStart().StartsWith("--")));
					if (sql.Trim().Length == 0)
						continue;
					using (SqliteCommand cmd = new SqliteCommand(sql, db))
						cmd.ExecuteNonQuery();
				}
				using (SqliteCommand cmd = new SqliteCommand("INSERT INTO [files] ([name], [type]) VALUES (@name, 1)", db))
				{
					cmd.Parameters.AddWithValue("@name", document);
					cmd.ExecuteNonQuery();
				}
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, document)));
			File.WriteAllText(Path.Combine(folder, document), text);
			return file;
		}

		internal static void Execute(string database, string sql)
		{
			using (SqliteConnection db = new SqliteConnection("Data Source=" + database))
			{
				db.Open();
				using (SqliteCommand cmd = new SqliteCommand(sql, db))
					cmd.ExecuteNonQuery();
			}
		}

		internal static long Count(string database, string sql)
		{
			using (SqliteConnection db = new SqliteConnection("Data Source=" + database))
			{
				db.Open();
				using (SqliteCommand cmd = new SqliteCommand(sql, db))
					return (long)cmd.ExecuteScalar();
			}
		}

		internal static TransportSettings Settings(ServerLocation location, string remote, string local)
		{
			TransportSettings settings = new TransportSettings();
			settings.ServerLocation = location;
			settings.WindowsIntegratedAuthentication = true;
			// The upload wizard ends the folder with the separator of its kind.
			char separator = location == ServerLocation.SharedFolder ? '\\' : '/';
			settings.RemoteFolder = remote.TrimEnd(separator) + separator;
			settings.LocalFolder = local;
			settings.TempFolder = Path.Combine(local, "D2HTeamTemp");
			return settings;
		}

		/// <summary>
		/// Author A shares the project, author B loads it into a second folder; A checks the
		/// document out, changes and checks it in; B gets the latest version.
		/// </summary>
		static readonly string Topic = Path.Combine("Documents", "Topic.htm");

		void ShareCheckOutCheckInGetLatest(ServerLocation location, string remote)
		{
			string a = Path.Combine(Dir, "a"), b = Path.Combine(Dir, "b");
			CreateProject(a, Topic, "<p>first</p>");
			TeamTracer tracer = new TeamTracer();
			ProjectSynchronizer prjA = new ProjectSynchronizer("Guide.d2h", Settings(location, remote, a), tracer);
			// The wizard's repository test creates a missing project folder.
			Assert.True(prjA.Transport.CreateFolder(string.Empty), string.Join("\n", tracer.Messages));
			Assert.True(prjA.Upload(DocumentsMode.Exclusive, new RepositorySettings()), string.Join("\n", tracer.Messages));

			Directory.CreateDirectory(b);
			ProjectSynchronizer prjB = new ProjectSynchronizer("Guide.d2h", Settings(location, remote, b), tracer);
			Assert.True(prjB.Download(), string.Join("\n", tracer.Messages));
			Assert.Equal("<p>first</p>", File.ReadAllText(Path.Combine(b, Topic)));

			DocumentSynchronizer docA = prjA.GetDocument(Topic);
			Assert.True(docA.CheckOut(true), string.Join("\n", tracer.Messages));
			File.WriteAllText(Path.Combine(a, Topic), "<p>second</p>");
			Assert.True(docA.CheckIn(), string.Join("\n", tracer.Messages));

			Assert.True(prjB.GetDocument(Topic).GetLatestVersion(), string.Join("\n", tracer.Messages));
			Assert.Equal("<p>second</p>", File.ReadAllText(Path.Combine(b, Topic)));
		}

		/// <summary>
		/// The WebDAV server the tests use: $D2H_WEBDAV_URL, else one started on 127.0.0.1:18088
		/// by tests/webdav/start.sh (.ci/run starts it before the tests).
		/// </summary>
		internal static string WebDavServer()
		{
			string url = Environment.GetEnvironmentVariable("D2H_WEBDAV_URL");
			if (string.IsNullOrEmpty(url))
				url = "http://127.0.0.1:18088/";
			Uri uri = new Uri(url);
			try
			{
				using (TcpClient client = new TcpClient(uri.Host, uri.Port)) { }
			}
			catch (SocketException)
			{
				System.Diagnostics.Process start = System.Diagnostics.Process.Start("bash", string.Format("\"{0}\" \"{1}\" {2}",
					Path.Combine(RepoRoot(), "tests", "webdav", "start.sh"), Path.Combine(Path.GetTempPath(), "d2h-webdav"), uri.Port));
				start.WaitForExit();
				Assert.Equal(0, start.ExitCode);
			}
			return url;
		}

		[Fact]
		public void WebDavServerSharesChangesBetweenAuthors()
		{
			ShareCheckOutCheckInGetLatest(ServerLocation.WebDavFolder, WebDavServer() + "team-" + Guid.NewGuid().ToString("N") + "/");
		}

		[Fact]
		public void FileSystemFolderSharesChangesBetweenAuthors()
		{
			string remote = Path.Combine(Dir, "repository");
			Directory.CreateDirectory(remote);
			ShareCheckOutCheckInGetLatest(ServerLocation.SharedFolder, remote);
		}

		[Fact]
		public void DocumentCheckedOutByAnotherAuthorCannotBeCheckedOut()
		{
			string remote = Path.Combine(Dir, "repository"), a = Path.Combine(Dir, "a"), b = Path.Combine(Dir, "b");
			Directory.CreateDirectory(remote);
			Directory.CreateDirectory(b);
			CreateProject(a, Topic, "<p>first</p>");
			TeamTracer tracer = new TeamTracer();
			ProjectSynchronizer prjA = new ProjectSynchronizer("Guide.d2h", Settings(ServerLocation.SharedFolder, remote, a), tracer);
			Assert.True(prjA.Upload(DocumentsMode.Exclusive, new RepositorySettings()));
			ProjectSynchronizer prjB = new ProjectSynchronizer("Guide.d2h", Settings(ServerLocation.SharedFolder, remote, b), tracer);
			Assert.True(prjB.Download());
			Assert.True(prjA.GetDocument(Topic).CheckOut(true));

			// B's check-out finds A's lock; the retry dialog is answered Cancel.
			tracer.Answer = DialogResult.Cancel;
			Assert.False(prjB.GetDocument(Topic).CheckOut(true));
			Assert.Contains(tracer.Dialogs, f => f.Text == Const.Messages.FileCheckedOutByAnotherUserCaption);
			Assert.Equal(FileAttributes.ReadOnly, File.GetAttributes(Path.Combine(b, Topic)) & FileAttributes.ReadOnly);
		}

		[Fact]
		public void TwoCopiesGivingOneTopicTheSameContextIdConflictOnMerge()
		{
			string server = CreateProject(Path.Combine(Dir, "server"), Topic, "x");
			Execute(server, "INSERT INTO [topics] ([id], [title], [file]) VALUES (1, 'Setup', 1)");
			string local = Path.Combine(Dir, "local.d2h");
			File.Copy(server, local);
			// The server copy holds A's checked-in change (timestamps cleared), the local copy B's new one.
			Execute(server, "INSERT INTO [map] ([value], [topic], [timestamp]) VALUES (100, 1, 0)");
			Execute(local, "INSERT INTO [map] ([value], [topic], [timestamp]) VALUES (100, 1, 1)");

			TeamTracer tracer = new TeamTracer();
			using (ProjectMerge merge = new ProjectMerge(server, local, false))
				Assert.False(merge.Merge(new ShowDialog(tracer.ShowChildDialog)));

			Assert.Single(tracer.Dialogs);
			Assert.IsType<frmConflicts>(tracer.Dialogs[0]);
			Assert.Equal(1L, Count(server, "SELECT COUNT(*) FROM [map] WHERE [value] = 100"));
		}

		/// <summary>
		/// B's new attribute shares its value with another attribute on the server, and B's two new
		/// contents entries lie under a book and in a target's own contents: all reach the server as
		/// they are.
		/// </summary>
		[Fact]
		public void NewAttributesAndContentsEntriesMergeUnchanged()
		{
			string server = CreateProject(Path.Combine(Dir, "server"), Topic, "x");
			Execute(server, "INSERT INTO [targets] ([id], [name], [timestamp]) VALUES (1, 'Manual', 0)");
			Execute(server, "INSERT INTO [attributes] ([id], [name], [value], [timestamp]) VALUES (1, 'Level', 'Expert', 0)");
			Execute(server, "INSERT INTO [toc] ([id], [alias], [book], [timestamp]) VALUES (1, 'Book', 1, 0)");
			string local = Path.Combine(Dir, "local.d2h");
			File.Copy(server, local);
			Execute(local, "INSERT INTO [attributes] ([id], [name], [value], [timestamp]) VALUES (2, 'Audience', 'Expert', 1)");
			Execute(local, "INSERT INTO [toc] ([id], [alias], [parent], [timestamp]) VALUES (2, 'In book', 1, 1)");
			Execute(local, "INSERT INTO [toc] ([id], [alias], [target], [timestamp]) VALUES (3, 'In target', 1, 1)");

			TeamTracer tracer = new TeamTracer();
			using (ProjectMerge merge = new ProjectMerge(server, local, false))
				Assert.True(merge.Merge(new ShowDialog(tracer.ShowChildDialog)));

			Assert.Equal(1L, Count(server, "SELECT COUNT(*) FROM [attributes] WHERE [name] = 'Audience' AND [value] = 'Expert'"));
			Assert.Equal(1L, Count(server, "SELECT COUNT(*) FROM [toc] WHERE [alias] = 'In book' AND [parent] = 1"));
			Assert.Equal(1L, Count(server, "SELECT COUNT(*) FROM [toc] WHERE [alias] = 'In target' AND [target] = 1"));
		}

		/// <summary>
		/// The server's contents run A, B, C, stored with ids out of that order: B's entry added after
		/// C reaches the server after C, not after A.
		/// </summary>
		[Fact]
		public void NewContentsEntryMergesAfterTheLastSibling()
		{
			string server = CreateProject(Path.Combine(Dir, "server"), Topic, "x");
			Execute(server, "INSERT INTO [toc] ([id], [alias], [previous], [timestamp]) VALUES (1, 'C', 3, 0), (2, 'A', 0, 0), (3, 'B', 2, 0)");
			string local = Path.Combine(Dir, "local.d2h");
			File.Copy(server, local);
			Execute(local, "INSERT INTO [toc] ([id], [alias], [previous], [timestamp]) VALUES (4, 'D', 1, 1)");

			TeamTracer tracer = new TeamTracer();
			using (ProjectMerge merge = new ProjectMerge(server, local, false))
				Assert.True(merge.Merge(new ShowDialog(tracer.ShowChildDialog)));

			Assert.Equal(1L, Count(server, "SELECT COUNT(*) FROM [toc] WHERE [alias] = 'D' AND [previous] = 1"));
		}

		/// <summary>
		/// Settings saved with a user and password, whose credentials key has since gone, switched to
		/// integrated authentication: saved and loaded again, they keep integrated authentication.
		/// </summary>
		[Fact]
		public void IntegratedAuthenticationStaysWhenTheCredentialsKeyIsGone()
		{
			string file = Path.Combine(Dir, "team.xml");
			TransportSettings settings = Settings(ServerLocation.WebDavFolder, "http://127.0.0.1:18088/team/", Dir);
			settings.WindowsIntegratedAuthentication = false;
			settings.User = "author";
			settings.Password = "secret";
			settings.Save(file);
			System.Xml.XmlDocument saved = new System.Xml.XmlDocument();
			saved.Load(file);
			using (Microsoft.Win32.RegistryKey credentials = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Const.TeamProjectCredentials, true))
				credentials.DeleteSubKey(saved.SelectSingleNode("/ts/credentials").InnerText);

			settings.WindowsIntegratedAuthentication = true;
			settings.Save(file);
			TransportSettings loaded = new TransportSettings();
			Assert.True(loaded.Load(file));
			Assert.True(loaded.WindowsIntegratedAuthentication, File.ReadAllText(file));
			Assert.DoesNotContain("<credentials>", File.ReadAllText(file));
		}

		/// <summary>
		/// The team server provider with the stand-in server (a folder): author1 shares the
		/// project, author2 gets it into a second folder; author1 checks the document out,
		/// changes and checks it in as a changeset; author2 gets the latest version.
		/// </summary>
		[Fact]
		public void TeamServerSharesChangesBetweenAuthors()
		{
			string a = Path.Combine(Dir, "a"), b = Path.Combine(Dir, "b");
			CreateProject(a, Topic, "<p>first</p>");
			Environment.SetEnvironmentVariable("TFS_STANDIN_ROOT", Path.Combine(Dir, "server"));
			// The main program hands in its project converters (Program.cs); here the project copies as it is.
			Workaround.ConvertProjectToXml = (from, to) => { File.Copy(from, to, true); return null; };
			Workaround.ConvertXmlToProject = (from, to) => { File.Copy(from, to, true); File.SetAttributes(to, FileAttributes.Normal); return null; };
			Workaround.GetWaitCursor = message => null;
			Uri uri = new Uri("http://127.0.0.1:8080/tfs/Guide");
			try
			{
				using (Form form = new Form())
				using (frmProgressSimple progress = new frmProgressSimple())
				{
					Environment.SetEnvironmentVariable("TFS_STANDIN_USER", "author1");
					new TFSUploadManager(progress, Path.Combine(a, "Guide.d2h"), new[] { Path.Combine(a, "Documents") }, uri).UploadProject();
					Environment.SetEnvironmentVariable("TFS_STANDIN_USER", "author2");
					new TFSDownloadManager(progress, Path.Combine(b, "Guide.d2h"), uri).DownloadProject();
					Assert.Equal("<p>first</p>", File.ReadAllText(Path.Combine(b, Topic)));

					bool isOpen;
					Environment.SetEnvironmentVariable("TFS_STANDIN_USER", "author1");
					string[] fileA = { Path.Combine(a, Topic) };
					TFSVersionControlProject prjA = new TFSVersionControlProject(form, new TeamProject(Path.Combine(a, "Guide.d2h")), new TFSVersionControlProvider(), out isOpen);
					Assert.True(prjA.CheckOut(form, null, fileA, LockLevel.Checkout));
					File.WriteAllText(fileA[0], "<p>second</p>");
					Assert.True(prjA.CheckIn(form, null, fileA, "Second text"));
					Assert.Equal(FileAttributes.ReadOnly, File.GetAttributes(fileA[0]) & FileAttributes.ReadOnly);

					Environment.SetEnvironmentVariable("TFS_STANDIN_USER", "author2");
					string[] fileB = { Path.Combine(b, Topic) };
					TFSVersionControlProject prjB = new TFSVersionControlProject(form, new TeamProject(Path.Combine(b, "Guide.d2h")), new TFSVersionControlProvider(), out isOpen);
					Assert.True(prjB.GetLatestVersion(form, null, fileB));
					Assert.Equal("<p>second</p>", File.ReadAllText(fileB[0]));
					Changeset last = (Changeset)prjB.GetVersionControlServer().QueryHistory(fileB[0], VersionSpec.Latest, 0, RecursionType.None, null, null, null, 1, false, false).Cast<object>().First();
					Assert.Equal("Second text", last.Comment);
					Assert.Equal("author1", last.Owner);
				}
			}
			finally
			{
				Environment.SetEnvironmentVariable("TFS_STANDIN_USER", null);
				Environment.SetEnvironmentVariable("TFS_STANDIN_ROOT", null);
			}
		}
	}
}
