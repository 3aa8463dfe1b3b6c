/*
 * Static entry points for team authoring. It lists the known providers and finds the one a project
 * uses from D2HTeamInfo\TeamSettings. It also opens, connects and uploads projects through
 * dialogs, backs up a project, removes version-control files and relays team events through static
 * events. Each concrete provider supplies only its identity strings and LoadProject.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using C1.D2H.Multiuser;
using C1.D2H.Multiuser.GUI;
using C1.D2H.Multiuser.VersionControl.TFS;
using C1.D2H.Multiuser.VersionControl.TeamAuthoring;
using C1.D2H.Multiuser.Log;

namespace C1.D2H.Multiuser.VersionControl
{
	///<exclude/>
	public abstract class VersionControlProvider
	{
		#region fields
		public const string ColName = "Name";
		public const string ColStatus = "Status";
		public const string ColUser = "User";
		public const string ColLatest = "Latest";
		public const string ColRetrieved = "Retrieved";
		#endregion

		#region Public Properties
		///<exclude/>
		public abstract string Id { get; }
		///<exclude/>
		public abstract string DisplayName { get; }
		///<exclude/>
		public abstract string ConnectToProjectDescription { get; }
		///<exclude/>
		public abstract string ShareProjectDescription { get; }

		///<exclude/>
		public static VersionControlProvider[] AllProviders
		{
			get
			{
				// Builds new provider instances on every access, in the order TFS, shared folder,
				// WebDAV, so callers never share a provider object.
				return new List<VersionControlProvider>(new VersionControlProvider[]
				{
					new TFSVersionControlProvider(),
					new FileSystemVersionControlProvider(),
					new WebDAVVersionControlProvider()
				}).ToArray();
			}
		}

		#endregion

		#region Public Methods

		///<exclude/>
		public static VersionControlProvider GetById(string providerId)
		{
			// Compares with ordinal, case-sensitive ==, returns the first match in AllProviders
			// order, or null when none matches.
			foreach (VersionControlProvider item in VersionControlProvider.AllProviders)
				if (item.Id == providerId)
					return item;

			return null;
		}

		///<exclude/>
		public static IVersionControlProject OpenProject(ID2HProject project, Control parentForm, bool IsEnterprise, out bool isOpen)
		{
			// isOpen stays true when null is returned early, i.e. for a project that is not
			// multi-author or whose provider cannot be resolved.
			isOpen = true;
			if (!project.IsMultiAuthor)
				return null;

			VersionControlProvider prv = GetProvider(project.FileName);
			if (prv == null)
				return null;

			return prv.LoadProject(project, parentForm, IsEnterprise, out isOpen);
		}
		private static VersionControlProvider GetProvider(string filename)
		{
			// Returns null when the settings file is missing, when /ts/repositorytype has no text
			// or empty text, or when the text matches no provider Id. For example, "SharedFolder"
			// resolves to the file-system provider.
			string projectFolder = Path.GetDirectoryName(filename);
			string teamSettings = Path.Combine(projectFolder, @"D2HTeamInfo\TeamSettings");
			if (!File.Exists(teamSettings))
				return null;

			XmlReaderSettings readerSettings = new XmlReaderSettings();
			// DTDs are refused and no resolver is set, so the parse never reads external DTDs or
			// entities.
			readerSettings.DtdProcessing = DtdProcessing.Prohibit;
			readerSettings.XmlResolver = null;
			XPathDocument xDoc;
			using (XmlReader reader = XmlReader.Create(teamSettings, readerSettings))
			{
				xDoc = new XPathDocument(reader);
			}
			XPathNavigator navigator = xDoc.CreateNavigator();
			XPathNavigator connectionTypeNavigator = navigator.SelectSingleNode("/ts/repositorytype/text()");
			if (connectionTypeNavigator == null || String.IsNullOrEmpty(connectionTypeNavigator.Value))
				return null;
			VersionControlProvider prv = GetById(connectionTypeNavigator.Value);

			return prv;
		}

		///<exclude/>
		public static bool CheckProjectVersion(string projectPath, out string errorMessage)
		{
			// Only TFS projects are checked; all other cases, including an unresolved provider,
			// return true with an empty message.
			VersionControlProvider prv = GetProvider(projectPath);
			if (prv != null && prv is TFSVersionControlProvider)
			{
				TFSProjectVersionChecker versionChecker = new TFSProjectVersionChecker(projectPath);
				errorMessage = versionChecker.CanUpgradeProjectOnServer();
				return String.IsNullOrEmpty(errorMessage);
			}
			errorMessage = "";
			return true;
		}

		///<exclude/>
		public static string Connect(Control parentForm, bool IsEnterprise)
		{
			// Returns null without opening the dialog when HKLM full access is missing or the
			// edition is not Enterprise.
			if (!RegistryPermissions.CheckForHKLMFullAccess())
				return null;

			if (!IsEnterprise)
			{
				MessageBox.Show(Workaround.sFeatureInProOnly, Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			LogManager logger = D2HMultiAuthor.Logger;
			string currentProjectPath = logger.ProjectPath;
			logger.ReCreateLogger();
			logger.BeginWrite("D2H::LoadRemoteProject");
			string resultPrj = null;
			using (frmLoadRemotePrj frm = new frmLoadRemotePrj())
			{
				if (frm.ShowDialog(parentForm) == DialogResult.OK)
					resultPrj = frm.ResultLocalProjectPath;
			}
			// On cancel, the logger's previous project path is restored; on success, the block
			// opened by BeginWrite is closed and the nesting depth is checked to be zero.
			if (String.IsNullOrEmpty(resultPrj))
				logger.ProjectPath = currentProjectPath;
			else
			{
				logger.EndWrite();
				logger.CheckDepth(0);
			}
			return resultPrj;
		}

		///<exclude/>
		public static bool Upload(ID2HProject project, Control parentForm, bool IsEnterprise)
		{
			// Guards run in order: registry access, loaded project, edition, then removing any
			// existing version control. Any failure returns false before events or logging start.
			if (!RegistryPermissions.CheckForHKLMFullAccess())
				return false;

			if (project == null || !project.IsLoaded)
				return false;

			if (!IsEnterprise)
			{
				MessageBox.Show(Workaround.sFeatureInProOnly, Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (project.Team != null && !project.Team.RemoveVersionControl(true, false))
				return false;

			TeamEventArgs e = new TeamEventArgs(project.FileName, TeamCommand.ShareProject);
			FireBeforeChangeProjectStatus(null, e);
			// A BeforeChangeProjectStatus handler can cancel sharing by setting Cancel.
			if (e.Cancel)
				return false;
			LogManager logger = D2HMultiAuthor.Logger;
			// Two nested BeginWrite blocks are opened here; the two EndWrite calls below close
			// them before CheckDepth(0).
			logger.BeginWrite("D2H::UploadProject");
			string prjPath = project.FileName;
			logger.WriteString(prjPath);
			logger.ProjectPath = Path.GetDirectoryName(prjPath);
			logger.BeginWrite("Show Upload Dialog");
			bool result = false;
			frmProgress frmprogress = new frmProgress(parentForm);
			string[] folders = new List<string>(project.GetSourceFolders()).ToArray();
			using (frmUploadPrj frm = new frmUploadPrj(prjPath, folders, frmprogress))
			{
				result = frm.ShowDialog(parentForm) == DialogResult.OK;
			}
			logger.WriteString("Result: {0}", result);
			logger.EndWrite();
			logger.EndWrite();
			logger.CheckDepth(0);
			{
				// ProjectStatusChanged fires whether or not the dialog returned OK; NeedReload
				// carries the dialog result.
				TeamEventArgs projectArgs = new TeamEventArgs(prjPath, TeamCommand.ShareProject);
				projectArgs.NeedReload = result;
				FireProjectStatusChanged(null, projectArgs);
				return result;
			}
		}

		///<exclude/>
		public static bool BackupProject(string projectPath, string backupPath)
		{
			try
			{
				FileInfo fi = new FileInfo(projectPath);
				// XOR runs only when ReadOnly is set, so it clears that flag; an existing backup
				// is reset to Normal so CopyTo with overwrite can replace it. Any exception makes
				// the method return false.
				if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					fi.Attributes = fi.Attributes ^ FileAttributes.ReadOnly;
				string folder = Path.GetDirectoryName(backupPath);
				if (!Directory.Exists(folder))
					Directory.CreateDirectory(folder);
				if (File.Exists(backupPath))
				{
					File.SetAttributes(backupPath, FileAttributes.Normal);
				}
				fi.CopyTo(backupPath, true);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region Public Static Methods
		///<exclude/>
		public static bool PermanentlyRemoveVersionControl(string projectFolder)
		{
			// Returns true at once when there is no D2HTeamInfo folder. Only the *.d2hx and *.dhv
			// files at the top level of the project folder are deleted. A failure is shown in a
			// message box and returns false, possibly after part of the data is already gone.
			string teamfolder = Path.Combine(projectFolder, "D2HTeamInfo");
			if (!Directory.Exists(teamfolder))
				return true;

			string tempFolder = Path.Combine(projectFolder, "D2HTeamTemp");

			// remove read-only attribute
			RemoveReadonlyAttribute(projectFolder);
			try
			{
				Directory.Delete(teamfolder, true);

				if (Directory.Exists(tempFolder))
					Directory.Delete(tempFolder, true);

				foreach (string file in Directory.GetFiles(projectFolder, "*.d2hx"))
				{
					File.Delete(file);
				}
				foreach (string file in Directory.GetFiles(projectFolder, "*.dhv"))
				{
					File.Delete(file);
				}
				return true;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}
		#endregion

		#region public event handlers

		///<exclude/>
		public static event EventHandler ServerRefreshed;
		///<exclude/>
		public static void FireServerRefreshed(object sender, EventArgs args)
		{
			// Handlers run synchronously on the caller's thread; with no subscribers, nothing
			// happens.
			if (ServerRefreshed != null)
				ServerRefreshed(sender, args);
		}
		///<exclude/>
		public static event TeamEventHandler BeforeChangeProjectStatus;
		internal static void FireBeforeChangeStatus(object sender, TeamEventArgs args, bool forProject)
		{
			// The project event fires first, then the file event when there is more than one file
			// or the change is not project-wide. For example, forProject true with one file raises
			// only the project event. args.Files must be non-null.
			if (forProject)
				FireBeforeChangeProjectStatus(sender, args);
			if (args.Files.Length > 1 || !forProject)
				FireBeforeChangeFileStatus(sender, args);
		}
		internal static void FireStatusChanged(object sender, TeamEventArgs args, bool forProject)
		{
			// After a change, the order is reversed: the file event comes first, then the project
			// event.
			if (args.Files.Length > 1 || !forProject)
				FireFileStatusChanged(sender, args);
			if (forProject)
				FireProjectStatusChanged(sender, args);
		}
		internal static void FireBeforeChangeProjectStatus(object sender, TeamEventArgs args)
		{
			if (BeforeChangeProjectStatus != null)
				BeforeChangeProjectStatus(sender, args);
		}

		///<exclude/>
		public static event TeamEventHandler ProjectStatusChanged;
		internal static void FireProjectStatusChanged(object sender, TeamEventArgs args)
		{
			if (ProjectStatusChanged != null)
				ProjectStatusChanged(sender, args);
		}

		///<exclude/>
		public static event TeamEventHandler BeforeChangeFileStatus;
		internal static void FireBeforeChangeFileStatus(object sender, TeamEventArgs args)
		{
			if (BeforeChangeFileStatus != null)
				BeforeChangeFileStatus(sender, args);
		}

		///<exclude/>
		public static event TeamEventHandler FileStatusChanged;
		internal static void FireFileStatusChanged(object sender, TeamEventArgs args)
		{
			if (FileStatusChanged != null)
				FileStatusChanged(sender, args);
		}

		///<exclude/>
		public static event TeamLogEventHandler Log;
		internal static void FireLogEvent(object sender, TeamLogEventArgs args)
		{
			if (Log != null)
				Log(sender, args);
		}
		#endregion

		#region Private Methods
		// remove read-only attribute for projects on cd etc.
		private static void RemoveReadonlyAttribute(string folderPath)
		{
			// Recurses into every subfolder. Each level catches its own exceptions, so an error
			// stops the rest of that folder's items without stopping the caller's other folders.
			try
			{
				foreach (string file in Directory.GetFiles(folderPath))
				{
					FileAttributes fAttributes = File.GetAttributes(file);
					if ((fAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
						File.SetAttributes(file, fAttributes & ~FileAttributes.ReadOnly);
				}
				foreach (string folder in Directory.GetDirectories(folderPath))
				{
					RemoveReadonlyAttribute(folder);
				}
			}
			catch { }
		}
		#endregion

		/// <summary>
		/// Perform providers specific load procedure
		/// </summary>
		/// <param name="project"></param>
		/// <param name="parentForm"></param>
		/// <param name="IsEnterprise"></param>
		/// <param name="isOpen"></param>
		/// <returns></returns>
		protected abstract IVersionControlProject LoadProject(ID2HProject project, Control parentForm, bool IsEnterprise, out bool isOpen);
	}
}
