/*
 * Drives the team admin form and the Load Remote Project dialog against projects made in temporary
 * folders by the MultiuserTests fixture. Each admin test builds a shared repository or a plain
 * folder and opens it through Open. It then sets check boxes in the lvDocFiles list and compares
 * the list's status column with the versions file's lock tokens and the lock files on disk. Two
 * collections gather diagnostics while a test runs: the provider's Log event fills _log, and the
 * timer records the titles of the dialogs it cancels in _messageBoxes. Both are joined into the
 * assertions' failure messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using C1.D2H.Multiuser;
using C1.D2H.Multiuser.AdminUtil;
using C1.D2H.Multiuser.GUI;
using C1.D2H.Multiuser.VersionControl;
using Xunit;

namespace D2H.Tests
{
	/// <summary>
	/// The team admin utility (010) on projects in a file-system folder, opened as its Load Remote
	/// Project command opens them.
	/// </summary>
	public class TeamAdminTests : IDisposable
	{
		readonly MultiuserTests _team = new MultiuserTests();
		readonly List<string> _log = new List<string>();
		readonly List<string> _messageBoxes = new List<string>();
		/// <summary>
		/// This resolves to the Windows Forms timer, because no other Timer namespace is imported,
		/// so Tick fires on the test thread's message loop.
		/// </summary>
		readonly Timer _closer = new Timer();

		public TeamAdminTests()
		{
			VersionControlProvider.Log += OnLog;
			// Message boxes and the lock retry dialog are answered Cancel as they come up, and a
			// progress dialog left open after an error is closed (the timer runs in their modal loop).
			_closer.Interval = 100;
			_closer.Tick += delegate
			{
				// The open forms are copied first because closing a form removes it from
				// Application.OpenForms, and changing that collection while it is enumerated would
				// throw.
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
					if (form.GetType().Name == "MessageBoxForm" || form is frmTryLockAgain)
					{
						_messageBoxes.Add(form.Text);
						// Setting the result before Close makes the caller of ShowDialog see
						// Cancel rather than the default.
						form.DialogResult = DialogResult.Cancel;
						form.Close();
					}
					else if (form is frmProgressSimple && ((frmProgressSimple)form).btnCancel.Text == Const.Close && ((frmProgressSimple)form).btnCancel.Enabled)
						((frmProgressSimple)form).btnCancel.PerformClick();
			};
			_closer.Start();
		}

		/// <summary>
		/// Disposing the timer stops it, unhooking removes this instance from the static Log event,
		/// and the fixture is disposed last.
		/// </summary>
		public void Dispose()
		{
			_closer.Dispose();
			VersionControlProvider.Log -= OnLog;
			_team.Dispose();
		}

		void OnLog(object sender, TeamLogEventArgs e)
		{
			_log.Add(e.Message);
		}

		/// <summary>
		/// Builds the shared-folder settings that the utility's Load Remote Project command would
		/// produce and returns whether Init succeeded.
		/// </summary>
		bool Open(frmMultiuserAdmin admin, string folder)
		{
			TransportSettingsWithProjectName settings = new TransportSettingsWithProjectName();
			settings.MainSettings.ServerLocation = ServerLocation.SharedFolder;
			// The trailing separator matches the form that the Load Remote dialog stores;
			// ProjectNamedInTheWorkingFolderIsChosen asserts that form.
			settings.MainSettings.RemoteFolder = folder + "\\";
			settings.ProjectName = "Guide.d2h";
			return admin.Init(new ProjectSynchronizer(settings.ProjectName, settings.MainSettings, new frmProgress(admin)), true);
		}

		static string LockToken(string versionsFile, string item)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(versionsFile);
			// An empty tokenuri means the item is unlocked. An item name that is not in the file
			// makes SelectSingleNode return null, and InnerText then throws a
			// NullReferenceException.
			return doc.SelectSingleNode(string.Format("//item[name='{0}']/lockinfo/tokenuri", item)).InnerText;
		}

		[Fact]
		public void LockToggledInTheListChangesTheRepository()
		{
			string remote = Path.Combine(_team.Dir, "repository"), a = Path.Combine(_team.Dir, "a");
			Directory.CreateDirectory(remote);
			MultiuserTests.CreateProject(a, Path.Combine("Documents", "Topic.htm"), "x");
			ProjectSynchronizer shared = new ProjectSynchronizer("Guide.d2h", MultiuserTests.Settings(ServerLocation.SharedFolder, remote, a), new TeamTracer());
			Assert.True(shared.Upload(DocumentsMode.Exclusive, new RepositorySettings()));
			// the document is checked out before the utility opens the project
			Assert.True(shared.GetDocument(Path.Combine("Documents", "Topic.htm")).CheckOut(true));
			// The versions file sits under D2HTeamInfo in the repository, and a document's lock is
			// a .ldh file next to it.
			string versions = Path.Combine(remote, "D2HTeamInfo", "Guide.dhv"), lockFile = Path.Combine(remote, "Documents", "Topic.htm.ldh");
			string locked = "Locked by \"" + Environment.UserName + "\"";

			using (frmMultiuserAdmin admin = new frmMultiuserAdmin())
			{
				admin.Show();
				Assert.True(Open(admin, remote), string.Join("\n", _log.Concat(_messageBoxes)));
				ListViewItem project = ((ListView)admin.Controls.Find("lvDocFiles", true)[0]).Items.Cast<ListViewItem>().Single(i => i.Text == "Guide.d2h");
				Assert.False(project.Checked);
				Assert.Equal(string.Empty, LockToken(versions, "Guide.d2h"));

				// Setting Checked raises the list's check events, and the admin form turns them
				// into a lock written to the versions file.
				project.Checked = true;
				Assert.True(project.Checked, string.Join("\n", _log.Concat(_messageBoxes)));
				Assert.NotEqual(string.Empty, LockToken(versions, "Guide.d2h"));
				Assert.StartsWith(locked, project.SubItems[1].Text);

				project.Checked = false;
				Assert.False(project.Checked, string.Join("\n", _log.Concat(_messageBoxes)));
				Assert.Equal(string.Empty, LockToken(versions, "Guide.d2h"));
				Assert.Equal(string.Empty, project.SubItems[1].Text);

				// the checked-out document's box follows its lock: unchecked, it is unlocked
				TreeView tree = (TreeView)admin.Controls.Find("treeDirs", true)[0];
				// Selecting the Documents node under the root refills lvDocFiles with that
				// folder's files.
				tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == AdminConst.RootDirName).Nodes.Cast<TreeNode>().Single(n => n.Text == "Documents");
				ListViewItem topic = ((ListView)admin.Controls.Find("lvDocFiles", true)[0]).Items.Cast<ListViewItem>().Single(i => i.Text == "Topic.htm");
				// The box starts checked because of the CheckOut made before the form opened.
				Assert.True(topic.Checked);
				Assert.StartsWith(locked, topic.SubItems[1].Text);
				Assert.True(File.Exists(lockFile));
				Assert.NotEqual(string.Empty, LockToken(versions, "Documents/Topic.htm"));
				topic.Checked = false;
				Assert.False(topic.Checked, string.Join("\n", _log.Concat(_messageBoxes)));
				Assert.False(File.Exists(lockFile));
				Assert.Equal(string.Empty, LockToken(versions, "Documents/Topic.htm"));
				Assert.Equal(string.Empty, topic.SubItems[1].Text);
			}
		}

		[Fact]
		public void LockInFolderWithoutSharedProjectIsRefused()
		{
			string folder = Path.Combine(_team.Dir, "plain");
			MultiuserTests.CreateProject(folder, Path.Combine("Documents", "Topic.htm"), "x");

			using (frmMultiuserAdmin admin = new frmMultiuserAdmin())
			{
				admin.Show();
				Assert.True(Open(admin, folder));
				ListViewItem project = ((ListView)admin.Controls.Find("lvDocFiles", true)[0]).Items.Cast<ListViewItem>().Single(i => i.Text == "Guide.d2h");
				// The lock cannot be taken here, so exactly one busy message box is expected; the
				// timer cancels it.
				project.Checked = true;
				// The versions file can't be locked; the lock status stays empty.
				Assert.Equal(new[] { Const.Messages.RepositoryIsBusyCaption }, _messageBoxes);
				Assert.Equal(string.Empty, project.SubItems[1].Text);
				// A refused lock leaves no team folder behind in the plain project folder.
				Assert.False(Directory.Exists(Path.Combine(folder, "D2HTeamInfo")));
			}
		}

		[Fact]
		public void ProjectNamedInTheWorkingFolderIsChosen()
		{
			string folder = Path.Combine(_team.Dir, "plain"), cwd = Environment.CurrentDirectory;
			MultiuserTests.CreateProject(folder, Path.Combine("Documents", "Topic.htm"), "x");
			TransportSettingsWithProjectName settings = new TransportSettingsWithProjectName();
			// The dialog resolves the project name against the working folder. That folder is
			// process-wide, so it is restored in finally whatever the outcome.
			Environment.CurrentDirectory = folder;
			try
			{
				using (frmLoadRemoteProject dialog = new frmLoadRemoteProject(settings, null, false))
				{
					dialog.Show();
					dialog.Controls.Find("cbSharedProject", true)[0].Text = "Guide.d2h";
					((Button)dialog.Controls.Find("bOk", true)[0]).PerformClick();
					Assert.Equal(DialogResult.OK, dialog.DialogResult);
				}
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
			}
			Assert.Equal("Guide.d2h", settings.ProjectName);
			Assert.Equal(folder + Path.DirectorySeparatorChar, settings.MainSettings.RemoteFolder);
		}

		[Fact]
		public void UpgradeReadsTheEngineVersionAndLeavesNewerServerProject()
		{
			string remote = Path.Combine(_team.Dir, "repository"), a = Path.Combine(_team.Dir, "a");
			Directory.CreateDirectory(remote);
			MultiuserTests.CreateProject(a, Path.Combine("Documents", "Topic.htm"), "x");
			Assert.True(new ProjectSynchronizer("Guide.d2h", MultiuserTests.Settings(ServerLocation.SharedFolder, remote, a), new TeamTracer()).Upload(DocumentsMode.Exclusive, new RepositorySettings()));
			// the repository's project is marked for a newer program than the installed engine
			string versions = Path.Combine(remote, "D2HTeamInfo", "Guide.dhv");
			XmlDocument doc = new XmlDocument();
			doc.Load(versions);
			doc.DocumentElement.SetAttribute("d2hversion", "100000");
			doc.Save(versions);

			using (frmMultiuserAdmin admin = new frmMultiuserAdmin())
			{
				admin.Show();
				Assert.True(Open(admin, remote));
				// The menu handler is private, so it is invoked by reflection with a null sender.
				typeof(frmMultiuserAdmin).GetMethod("mnuiD2HVersion_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(admin, new object[] { null, EventArgs.Empty });
			}
			// The expected log line is formatted with the revision number of the engine assembly's
			// version.
			Assert.Contains(string.Format(AdminConst.CurrentD2HAppVersion, typeof(DocToHelp.Engine.Application).Assembly.GetName().Version.Revision), _log);
			// Exactly one message box comes up, and the timer cancels it.
			Assert.Single(_messageBoxes);
			doc.Load(versions);
			// The server project's mark is left as it was, because it is newer than the engine.
			Assert.Equal("100000", doc.DocumentElement.GetAttribute("d2hversion"));
		}
	}
}
