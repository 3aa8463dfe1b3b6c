extern alias main;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using C1.D2H.Multiuser;
using C1.D2H.Multiuser.AdminUtil;
using C1.D2H.Multiuser.GUI;
using C1.D2H.Multiuser.VersionControl.TFS;
using Xunit;
using Resources = main::DocToHelpUI.Properties.Resources;

namespace D2H.Tests
{
	/// <summary>
	/// Team authoring from the main window: the application menu's Share wizard, then the Team tab's
	/// operations (RibbonHandlerTeam) on a document; the team admin utility lists the shared files.
	/// </summary>
	public class TeamJobsTests
	{
		internal static object Field(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null)
					return f.GetValue(o);
			}
			throw new ArgumentException(name);
		}

		/// <summary>
		/// Lets what a click started run to its end: finished progress dialogs are closed, message boxes
		/// answered OK, other dialogs accepted (or closed); returns the type names of the dialogs met.
		/// </summary>
		internal static string Settle(MainWindow w)
		{
			string met = "";
			for (int quiet = 0; quiet < 4; Thread.Sleep(500))
			{
				string seen = w.Run(m =>
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					{
						if (f == m || !f.Visible || !f.Modal || f is frmUploadPrj || f is frmLoadRemotePrj)
							continue;
						frmProgressSimple progress = f as frmProgressSimple;
						if (progress != null && progress.btnCancel.Text != Const.Close)
							continue;
						if (f.AcceptButton is Button && progress == null)
							((Button)f.AcceptButton).PerformClick();
						else
							f.Close();
						return f.GetType().Name + " ";
					}
					return null;
				});
				met += seen;
				quiet = seen == null ? quiet + 1 : 0;
			}
			return met;
		}

		static void Next(MainWindow w, Form wizard)
		{
			w.Post(m => ((Button)Field(wizard, "btnNext")).PerformClick());
			Thread.Sleep(300);
			Settle(w);
		}

		/// <summary>Selects the file's row on the team page (null: the project's row).</summary>
		internal static void Select(MainWindow w, string file)
		{
			// the page fills its grid when it hears of the project's team state
			for (int i = 0; i < 50 && !w.Run(m =>
			{
				m.SelectedPage = m.TeamPage;
				main::DocToHelpUI.D2HTeamGrid grid = (main::DocToHelpUI.D2HTeamGrid)Field(m.TeamPage.Panel, "_teamGrid");
				for (int r = grid.Rows.Fixed; r < grid.Rows.Count; r++)
					if (file == null ? grid.Rows[r].IsNode && grid.Rows[r].Node.Level == 0 : file.Equals(grid.Rows[r].UserData))
						return (grid.Row = r) >= 0;
				return false;
			}); i++)
				Thread.Sleep(200);
		}

		internal static void Share(MainWindow w, ServerLocation location, string remote)
		{
			Share(w, location == ServerLocation.SharedFolder ? "FileSystem" : "WebDAV", remote);
		}

		/// <summary>Chooses the wizard's provider whose type name starts with kind.</summary>
		static void Provider(MainWindow w, Form wizard, string kind)
		{
			w.Run(m =>
			{
				object select = Field(wizard, "ucSelectVersionControlProvider1");
				object[] providers = (object[])Field(select, "_providers");
				((RadioButton[])Field(select, "_buttons"))[Array.FindIndex(providers, p => p.GetType().Name.StartsWith(kind))].Checked = true;
			});
		}

		/// <summary>Shares the open project through the provider whose type name starts with kind.</summary>
		static void Share(MainWindow w, string kind, string remote)
		{
			w.Click(Resources.sShare);
			Form wizard = w.WaitForm("frmUploadPrj");
			Next(w, wizard);
			Provider(w, wizard, kind);
			Next(w, wizard);
			w.Run(m =>
			{
				if (kind == "TFS")
					((ucSelectProject)Field(wizard, "ucSelectProject1")).ProjectLocation = remote;
				else
					((Control)Field(wizard, kind == "FileSystem" ? "cbSharedFolder" : "cbWebDavFolder")).Text = remote;
			});
			for (int i = kind == "TFS" ? 1 : 0; i < 3; i++)
				Next(w, wizard);
			Assert.Equal("tpSuccessful", w.Run(m => ((TabControl)Field(wizard, "tabWizard")).SelectedTab.Name));
			w.Post(m => ((Button)Field(wizard, "btnCancel")).PerformClick());
			Settle(w);
		}

		[Fact]
		public void FolderShareCheckOutCheckInGetLatestOfflineHistory()
		{
			ShareCheckOutCheckInGetLatestOfflineHistory(ServerLocation.SharedFolder);
		}

		/// <summary>
		/// The team server route, in the folder test's window: the stand-in server is a folder whose team project
		/// "tfs" its administrator made; author1 shares a new project, author2 connects into a folder of his own
		/// (the project with its documents and topics), checks a document out from the Team tab and checks it in,
		/// then locks two selected rows from the Team page's context menu.
		/// </summary>
		static void TeamServerShareConnectCheckOutCheckIn(MainWindow w)
		{
			string server = Path.Combine(MainWindow.Home, "TeamServer", "tfs.local_8080");
			Directory.CreateDirectory(server);
			File.WriteAllText(Path.Combine(server, "state.xml"), "<server><Items><ItemRecord Path=\"$/tfs\" IsFolder=\"true\" /></Items></server>");
			Environment.SetEnvironmentVariable("TFS_STANDIN_ROOT", Path.GetDirectoryName(server));
			Environment.SetEnvironmentVariable("TFS_STANDIN_USER", "author1");
			MainWindowTests.NewProject(w, "Garden");
			int topics = w.Run(m => m.Project.Topics.Count);
			Share(w, "TFS", "http://tfs.local:8080/tfs/Garden");

			Environment.SetEnvironmentVariable("TFS_STANDIN_USER", "author2");
			string folder = Path.Combine(MainWindow.Home, "Author2", "Garden");
			Directory.CreateDirectory(folder);
			w.Click(Resources.sConnect);
			Form wizard = w.WaitForm("frmLoadRemotePrj");
			Provider(w, wizard, "TFS");
			Next(w, wizard);
			w.Run(m => ((ucOpenProject)Field(wizard, "ucOpenProject1")).ProjectLocation = "http://tfs.local:8080/tfs/Garden/Garden/Garden.d2h");
			Next(w, wizard);
			w.Run(m => ((Control)Field(wizard, "eLocalFolder")).Text = folder);
			Next(w, wizard);
			Next(w, wizard);
			Assert.Equal("tpSuccessful", w.Run(m => ((TabControl)Field(wizard, "tabWizard")).SelectedTab.Name));
			w.Post(m => ((Button)Field(wizard, "btnCancel")).PerformClick());
			string file = Path.Combine(folder, "Garden.d2h");
			for (int i = 0; i < 100 && !w.Run(m => m.Project.IsLoaded && m.Project.FileName == file); i++)
				Thread.Sleep(200);
			Assert.Equal(new[] { 2, topics }, w.Run(m => new[] { m.Project.Documents.Count, m.Project.Topics.Count }));

			string doc = Path.Combine(folder, "Documents", "Garden.xml");
			w.Run(m => m.TeamPage.Panel.ShowPendingChangesOnly = false); // the folder route left the filter on
			Select(w, doc);
			w.Click("TeamCheckOut");
			Settle(w);
			Assert.True(w.Run(m => m.Project.Team.IsCheckedOutByCurrentUser(doc)));
			File.AppendAllText(doc, "<!-- author2 -->");
			w.Click("TeamCheckIn");
			Settle(w);
			Assert.False(w.Run(m => m.Project.Team.IsCheckedOutByCurrentUser(doc)));
			Assert.True((File.GetAttributes(doc) & FileAttributes.ReadOnly) != 0);
			Assert.Contains("author2", File.ReadAllText(Directory.GetFiles(Path.Combine(server, "content"), "Garden.xml", SearchOption.AllDirectories).Max()));

			// undoing the document's check-out leaves the project file's pending edit (a save checks it out)
			Select(w, doc);
			w.Click("TeamCheckOut");
			Settle(w);
			w.Run(m => m.Project.SaveChanges(false));
			Assert.True(w.Run(m => m.Project.Team.HasPendingChanges(doc) && m.Project.Team.HasPendingChanges(file)));
			Select(w, doc);
			w.Click("TeamUndoCheckOut");
			Assert.Contains("TFSUndoPendingChangesForm", Settle(w));
			Assert.False(w.Run(m => m.Project.Team.HasPendingChanges(doc)));
			Assert.True(w.Run(m => m.Project.Team.HasPendingChanges(file)));

			// a right click on the second of two selected rows, then Lock… from its menu: both rows show the lock at once
			Select(w, doc);
			string[] rows = { doc, w.Run(m => m.Project.Documents.Cast<main::DocToHelpUI.D2HDocument>().Select(d => d.FileName).Single(f => f != doc)) };
			w.Post(m =>
			{
				main::DocToHelpUI.D2HTeamGrid grid = (main::DocToHelpUI.D2HTeamGrid)Field(m.TeamPage.Panel, "_teamGrid");
				int r = Enumerable.Range(0, grid.Rows.Count).Single(i => rows[1].Equals(grid.Rows[i].UserData));
				grid.Rows[r].Selected = true;
				System.Drawing.Rectangle rc = grid.GetCellRect(r, grid.Cols.Fixed, true);
				MouseEventArgs e = new MouseEventArgs(MouseButtons.Right, 1, rc.X + 2, rc.Y + 2, 0);
				foreach (string on in new[] { "OnMouseMove", "OnMouseDown" })
					typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { e });
				grid.ContextMenuStrip.Show(grid, rc.Location);
				typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid.ContextMenuStrip, new object[] { new ToolStripItemClickedEventArgs((ToolStripItem)Field(m.TeamPage.Panel, "_itemLockToolStripMenuItem")) });
			});
			Assert.Contains("TFSLockForm", Settle(w));
			Assert.Equal(rows.Select(f => "lock author2"), w.Run(m =>
			{
				main::DocToHelpUI.D2HTeamGrid grid = (main::DocToHelpUI.D2HTeamGrid)Field(m.TeamPage.Panel, "_teamGrid");
				return rows.Select(f => grid.Rows.Cast<C1.Win.C1FlexGrid.Row>().Single(x => f.Equals(x.UserData))).Select(x => x["Status"] + " " + x["User"]).ToArray();
			}));
		}

		/// <summary>The same on the WebDAV server (a class of its own: one main window a process).</summary>
		internal static void ShareCheckOutCheckInGetLatestOfflineHistory(ServerLocation location)
		{
			string name = "Team" + location;
			string remote = location == ServerLocation.SharedFolder ? Path.Combine(MainWindow.Home, "Repository" + name)
				: MultiuserTests.WebDavServer() + "team-" + Guid.NewGuid().ToString("N") + "/";
			if (location == ServerLocation.SharedFolder)
				Directory.CreateDirectory(remote);
			using (MainWindow w = MainWindow.Start())
			{
				string file = MainWindowTests.NewProject(w, name);
				string doc = Path.Combine(Path.GetDirectoryName(file), "Documents", name + ".xml");
				Share(w, location, remote);
				Assert.True(w.Run(m => m.Project.Team.Enabled && MainWindow.Ribbon(m).Tabs["Team"].Visible));
				Assert.False(w.Run(m => m.Project.Team.IsCheckedOutByCurrentUser(doc)));

				Select(w, doc);
				w.Click("TeamCheckOut");
				Settle(w);
				Assert.True(w.Run(m => m.Project.Team.IsCheckedOutByCurrentUser(doc)));
				Assert.Equal(0, (int)(File.GetAttributes(doc) & FileAttributes.ReadOnly));
				w.Click("TeamUndoCheckOut");
				Settle(w);
				Assert.False(w.Run(m => m.Project.Team.IsCheckedOutByCurrentUser(doc)));

				w.Click("TeamCheckOut");
				Settle(w);
				File.AppendAllText(doc, "<!-- changed -->");
				w.Click("TeamPendingChanges");
				Assert.True(w.Run(m => m.TeamPage.Panel.ShowPendingChangesOnly && m.Project.Team.HasPendingChanges(doc)));
				w.Click("TeamCheckIn");
				Settle(w);
				Assert.False(w.Run(m => m.Project.Team.IsCheckedOutByCurrentUser(doc)));
				Assert.True((File.GetAttributes(doc) & FileAttributes.ReadOnly) != 0);
				w.Click("TeamGetLatest");
				Settle(w);
				Assert.True(w.Run(m => m.Project.Team.IsLatestVersion(doc) != false));

				Select(w, null);
				w.Click("TeamGoOffline");
				Settle(w);
				Assert.True(w.Run(m => m.Project.Team.IsOffline));
				w.Click("TeamGoOnline");
				Settle(w);
				Assert.False(w.Run(m => m.Project.Team.IsOffline));
				Select(w, doc);
				w.Click("TeamHistory");
				Settle(w);

				if (location == ServerLocation.SharedFolder)
					w.Run(m =>
					{
						// the team admin utility lists the shared files
						using (frmMultiuserAdmin admin = new frmMultiuserAdmin())
						{
							admin.Show();
							TransportSettingsWithProjectName settings = new TransportSettingsWithProjectName();
							settings.MainSettings.ServerLocation = location;
							settings.MainSettings.RemoteFolder = remote + "\\";
							settings.ProjectName = Path.GetFileName(file);
							Assert.True(admin.Init(new ProjectSynchronizer(settings.ProjectName, settings.MainSettings, new frmProgress(admin)), true));
							Assert.Contains(((ListView)admin.Controls.Find("lvDocFiles", true)[0]).Items.Cast<ListViewItem>(), i => i.Text == Path.GetFileName(file) && !i.Checked);
						}
					});
				if (location == ServerLocation.SharedFolder)
					TeamServerShareConnectCheckOutCheckIn(w);
			}
		}
	}

	public class WebDavTeamJobsTests
	{
		[Fact]
		public void WebDavShareCheckOutCheckInGetLatestOfflineHistory()
		{
			TeamJobsTests.ShareCheckOutCheckInGetLatestOfflineHistory(ServerLocation.WebDavFolder);
		}
	}

	/// <summary>
	/// A document checked out in the window, changed (pending changes) and still locked after going offline and
	/// online again: the team admin utility lists its lock, and no lock once the check-out is undone.
	/// </summary>
	public class TeamLocksJobsTests
	{
		static string AdminLock(MainWindow w, string remote, string project, string document)
		{
			return w.Run(m =>
			{
				using (frmMultiuserAdmin admin = new frmMultiuserAdmin())
				{
					admin.Show();
					TransportSettingsWithProjectName settings = new TransportSettingsWithProjectName();
					settings.MainSettings.ServerLocation = ServerLocation.SharedFolder;
					settings.MainSettings.RemoteFolder = remote + "\\";
					settings.ProjectName = Path.GetFileName(project);
					Assert.True(admin.Init(new ProjectSynchronizer(settings.ProjectName, settings.MainSettings, new frmProgress(admin)), true));
					TreeView tree = (TreeView)admin.Controls.Find("treeDirs", true)[0];
					tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == AdminConst.RootDirName);
					tree.SelectedNode = tree.SelectedNode.Nodes.Cast<TreeNode>().Single(n => n.Text == "Documents");
					return ((ListView)admin.Controls.Find("lvDocFiles", true)[0]).Items.Cast<ListViewItem>().Single(i => i.Text == document).SubItems[1].Text;
				}
			});
		}

		[Fact]
		public void AdminListsTheLocks()
		{
			string remote = Path.Combine(MainWindow.Home, "RepositoryLocks");
			Directory.CreateDirectory(remote);
			using (MainWindow w = MainWindow.Start())
			{
				string file = MainWindowTests.NewProject(w, "Locks");
				string doc = Path.Combine(Path.GetDirectoryName(file), "Documents", "Locks.xml");
				TeamJobsTests.Share(w, ServerLocation.SharedFolder, remote);
				TeamJobsTests.Select(w, doc);
				w.Click("TeamCheckOut");
				TeamJobsTests.Settle(w);
				File.AppendAllText(doc, "<!-- changed -->");
				w.Click("TeamPendingChanges");
				Assert.True(w.Run(m => m.TeamPage.Panel.ShowPendingChangesOnly && m.Project.Team.HasPendingChanges(doc)));
				TeamJobsTests.Select(w, null);
				w.Click("TeamGoOffline");
				TeamJobsTests.Settle(w);
				w.Click("TeamGoOnline");
				TeamJobsTests.Settle(w);
				Assert.True(w.Run(m => !m.Project.Team.IsOffline && m.Project.Team.IsCheckedOutByCurrentUser(doc)));
				Assert.StartsWith("Locked by \"" + Environment.UserName + "\"", AdminLock(w, remote, file, "Locks.xml"));

				TeamJobsTests.Select(w, doc);
				w.Click("TeamUndoCheckOut");
				TeamJobsTests.Settle(w);
				Assert.Equal(string.Empty, AdminLock(w, remote, file, "Locks.xml"));
			}
		}
	}
}
