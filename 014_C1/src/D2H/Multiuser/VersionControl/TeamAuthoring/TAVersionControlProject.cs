/*
 * Tracks team-authoring status for a project in a case-insensitive keyed collection of
 * FileStatusInfo entries keyed by full path, plus a separate status record for the project file
 * that is not stored in the collection. Load reads the team settings file next to the project,
 * creates the D2HMultiAuthor engine and calls Refresh, which reloads project and document
 * versions, rebuilds file entries through a callback, may check out writable files, and saves
 * versions. Most actions follow one pattern: check state, raise a cancellable "before" event
 * through the provider, run a logged engine call, reload status, save versions and raise a
 * "changed" event. Nested operation objects wrap these actions with an enabled flag for callers
 * that obtain them from GetProjectOperation or GetFileOperation and run them through Execute. The
 * offline flag is cached in memory and persisted to the settings XML.
 */
namespace C1.D2H.Multiuser.VersionControl.TeamAuthoring
{
	using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
    using System.Xml;

	using C1.D2H;
	using C1.D2H.Multiuser;
	using C1.D2H.Multiuser.Log;
	using C1.D2H.Multiuser.GUI;
	using C1.Util.IO;

	/// <summary>
	/// TeamAuthoringVCProject is a Team Authoring implementation of IVersionControlProject.
	/// This is an internal class. Use factory to create an instance of it.
	/// </summary>
	internal class TAVersionControlProject : KeyedCollection<string, FileStatusInfo>, IVersionControlProject
	{
		#region Operations

		/// <summary>
		/// Common base for the nested operations: it holds the enabled flag and the target path. A
		/// null path makes the file-level subclasses act on the whole project. Execute receives the
		/// owning project, and the empty Dispose lets callers wrap operations in using blocks.
		/// </summary>
		private abstract class Operation : IVersionControlOperation
		{
			private bool m_isEnabled = true;
			private string m_filePath;

			public Operation(bool isEnabled, string filePath)
			{
				m_filePath = filePath;
				m_isEnabled = isEnabled;
			}

			public string FilePath
			{
				get { return m_filePath; }
			}

			public abstract bool Execute(TAVersionControlProject project, Form parentForm);
			public virtual void Dispose() { }

			#region IVersionControlOperation Members

			public bool Enabled
			{
				get { return m_isEnabled; }
			}

			/// <summary>
			/// Progress is always requested; the setter discards any value assigned to it.
			/// </summary>
			public bool NeedProgress
			{
				get { return true; }
				set { }
			}

			/// <summary>
			/// Cancellation is off by default and the setter ignores assignments; subclasses may
			/// override the getter.
			/// </summary>
			public virtual bool AllowCancel
			{
				get { return false; }
				set { }
			}

			public virtual OperationDirection Direction
			{
				get { return OperationDirection.Update; }
			}
			#endregion
		}

		/// <summary>
		/// GetFileOperation passes a null path when the target is the project file or an empty
		/// name, so Execute dispatches to the project-wide overload in that case.
		/// </summary>
		private class OpGetLatestVersion : Operation, IGetLatestVersion
		{
			public OpGetLatestVersion(bool isEnabled, string filePath) :
				base(isEnabled, filePath) { }
			public override bool Execute(TAVersionControlProject project, Form parentForm)
			{
				if (FilePath == null)
					return project.GetLatestVersion();
				else
					return project.GetLatestVersion(FilePath);
			}
		}

		private class OpCheckOut : Operation, ICheckOut
		{
			public OpCheckOut(bool isEnabled, string filePath) :
				base(isEnabled, filePath) { }
			public override bool Execute(TAVersionControlProject project, Form parentForm)
			{
				if (FilePath == null)
					return project.CheckOut();
				else
					return project.CheckOut(FilePath);
			}
			#region ICheckOut Members

			/// <summary>
			/// This operation never asks for an automatic checkout.
			/// </summary>
			public bool IsAutoCheckoutNeeded
			{
				get { return false; }
			}

			#endregion
		}
		private class OpUndoCheckOut : Operation, IUndoCheckOut
		{
			public OpUndoCheckOut(bool isEnabled, string filePath) :
				base(isEnabled, filePath) { }
			public override bool Execute(TAVersionControlProject project, Form parentForm)
			{
				if (FilePath == null)
					return project.UndoCheckOut();
				else
					return project.UndoCheckOut(FilePath);
			}
		}
		private class OpCheckIn : Operation, ICheckIn
		{
			public OpCheckIn(bool isEnabled, string filePath) :
				base(isEnabled, filePath) { }
			public override bool Execute(TAVersionControlProject project, Form parentForm)
			{
				if (FilePath == null)
					return project.CheckIn();
				else
					return project.CheckIn(FilePath);
			}
		}
		/// <summary>
		/// Execute stores the key from GetImageKey and always reports success, even when the key is
		/// null because the file is untracked or carries none of the checked flags.
		/// </summary>
		private class OpGetImageKey : Operation, IGetImageKey
		{
			private string m_Result;

			public OpGetImageKey(bool isEnabled, string filePath) :
				base(isEnabled, filePath) { }
			public string Result
			{
				get { return m_Result; }
			}
			public override bool Execute(TAVersionControlProject project, Form parentForm)
			{
				m_Result = project.GetImageKey(FilePath);
				return true;
			}
		}
		/// <summary>
		/// Operation GoOffline.
		/// </summary>
		private class OpGoOffline : Operation, IGoOffline
		{
			public OpGoOffline(bool isEnabled) :
				base(isEnabled, null) { }
			public override bool Execute(TAVersionControlProject project, Form parentForm)
			{
				// The dialog decides the offline mode. Restricted mode only sets and persists the
				// offline flag. The other choice calls RemoveVersionControl without a confirmation
				// prompt. Either way a local-only Refresh follows. Cancelling the dialog returns
				// false and changes nothing.
				using (frmSelectOffineMode dlg = new frmSelectOffineMode())
				{
					dlg.SetUnrestrictedModeText(Const.UnrestrictedTAMode);
					if (dlg.ShowDialog(parentForm) == DialogResult.OK)
					{
						if (dlg.IsRestrictedModeSelected)
						{
							project.IsOffline = true;
						}
						else
						{
							project.RemoveVersionControl(false, true);
						}
						project.Refresh(false);
						return true;
					}
				}
				return false;
			}

		}
		/// <summary>
		/// Operation GoOnline.
		/// </summary>
		private class OpGoOnline : Operation, IGoOnline
		{
			public OpGoOnline(bool isEnabled) :
				base(isEnabled, null) { }
			public override bool Execute(TAVersionControlProject project, Form parentForm)
			{
				// CheckRepository queries the server and shows a warning on failure. Its negated
				// result is stored through the IsOffline setter, so it is persisted to the
				// settings file, and only a reachable repository triggers a full server refresh.
				project.IsOffline = !project.CheckRepository();
				if (project.IsOffline)
					return false;
				project.Refresh(true);
				return true;
			}
		}
		/// <summary>
		/// Operation Configure.
		/// </summary>
		private class OpConfigure : Operation, IConfigure
		{
			public OpConfigure(bool isEnabled) :
				base(isEnabled, null) { }
			public override bool Execute(TAVersionControlProject project, Form parentForm)
			{
				// Configure itself re-checks that the project is loaded and uses a WebDAV server
				// before it changes anything.
				return project.Configure();
			}
		}
		/// <summary>
		/// Operation MultiCheckOut.
		/// </summary>
		private class OpMultiCheckOut : Operation, IMultiCheckOut
		{
			/// <summary>
			/// String array containaing file names. 
			/// </summary>
			private List<string> m_FileNames = new List<string>();
			/// <summary>
			/// When true, the project file is checked out together with the listed documents;
			/// GetProjectOperation computes it from the project status.
			/// </summary>
			private bool m_IncludeProject;

			public OpMultiCheckOut(bool isEnabled, bool includeProject) :
				base(isEnabled, null)
			{
				m_IncludeProject = includeProject;
			}
			public override bool Execute(TAVersionControlProject project, Form parentForm)
			{
				return project.CheckOut(Files, m_IncludeProject);
			}

			#region IMultiReportOperation Members

			/// <summary>
			/// The getter returns a fresh array copy, so changing that array does not affect the
			/// list. The setter replaces the whole list, and a null value makes AddRange throw.
			/// </summary>
			public string[] Files
			{
				get { return m_FileNames.ToArray(); }
				set
				{
					m_FileNames.Clear();
					m_FileNames.AddRange(value);
				}
			}

			public void AddFile(string filePath)
			{
				m_FileNames.Add(filePath);
			}

			#endregion
		}
		#endregion

		/// <summary>
		/// Window handle passed to the engine constructor in Load.
		/// </summary>
		private IntPtr _owner;
		/// <summary>
		/// Host project, assigned in Load; it stays set even when no engine is created.
		/// </summary>
		private ID2HProject _project;
		/// <summary>
		/// A non-null engine is what makes Enabled true. It is created in Load and released in
		/// Dispose(bool).
		/// </summary>
		private D2HMultiAuthor _multiAuthor;

		/// <summary>
		/// Status of the project file itself. ProjectFullPath, ProjectFolder and IsOffline all read
		/// through it, so they need it to be set.
		/// </summary>
		private FileStatusInfo _projectInfo;
		private VersionControlProvider _provider;

        /// <summary>
        /// Null means the offline flag has not been read from the settings file yet; Dispose resets
        /// it so the next read reloads from disk.
        /// </summary>
        private bool? m_IsOffline = null;

		/// <summary>
		/// Keys compare case-insensitively, so paths that differ only in letter case map to the
		/// same entry.
		/// </summary>
		public TAVersionControlProject(IntPtr owner, VersionControlProvider provider)
			: base(StringComparer.InvariantCultureIgnoreCase)
		{
			_owner = owner;
			_provider = provider;
		}

		#region IVersionControlProject Members

		public bool CustomLog { get { return false; } }

		public bool SupportMultiFileOperations { get { return false; } }

		/// <summary>
		/// Untracked files count as up to date. A tracked file is out of date only when its
		/// ServerModified flag is set, so the method never returns null.
		/// </summary>
		public bool? IsLatestVersion(string file)
		{
			if (!Contains(file))
				return true;

			return !((this[file].Status & FileStatus.ServerModified) == FileStatus.ServerModified);
		}

		/// <summary>
		/// Returns an empty string for untracked files instead of null.
		/// </summary>
		public string GetUsers(string file)
		{
			if (!Contains(file))
				return "";

			return this[file].User;
		}

		public bool Enabled
		{
			get
			{
				return _multiAuthor != null;
			}
		}
		/// <summary>
		/// Returns None when there is no project info, when its status is Unknown, or when the
		/// Disabled flag is set. Otherwise it returns Exclusive if the current user has the project
		/// checked out, and Shared if not. VersionControl and IsShared are both derived from this
		/// value.
		/// </summary>
		public TeamStatus Status
		{
			get
			{
				if (_projectInfo == null || _projectInfo.Status == FileStatus.Unknown
					|| (_projectInfo.Status & FileStatus.Disabled) == FileStatus.Disabled)
					return TeamStatus.None;

				if ((_projectInfo.Status & FileStatus.CheckOutedByCurrentUser) == FileStatus.CheckOutedByCurrentUser)
					return TeamStatus.Exclusive;

				return TeamStatus.Shared;
			}
		}

		public bool VersionControl
		{
			get { return Status != TeamStatus.None; }
		}

		/// <summary>
		/// Builds the path from the project folder and the project file name: with Folder "C:\Work"
		/// and FileName "C:\Work\Guide.x" the result is "C:\Work\Backup\Guide.x". Returns null when
		/// there is no project or it has no file name.
		/// </summary>
		public string BackupPath
		{
			get
			{
				if (_project == null || string.IsNullOrEmpty(_project.FileName))
					return null;
				string folder = Path.Combine(_project.Folder, "Backup");
				return Path.Combine(folder, Path.GetFileName(_project.FileName));
			}
		}


		/// <summary>
		/// Presence of the marker file under the team info folder decides this, and only while an
		/// engine exists.
		/// </summary>
		public bool IsServer
		{
			get
			{
				return
					Enabled &&
					System.IO.File.Exists(Path.Combine(_project.Folder, @"D2HTeamInfo\srvmarker.ldh"));
			}
		}
		public bool IsWebServer
		{
			get
			{
				return Enabled && _multiAuthor.TransportSettings.ServerLocation == ServerLocation.WebDavFolder;
			}
		}
		public bool IsExclusiveDocuments
		{
			get
			{
				return Enabled && _multiAuthor.DocumentsMode == DocumentsMode.Exclusive;
			}
		}

		/// <summary>
		/// Dispose runs first, so switching projects saves and releases the previous engine and
		/// clears all entries. A project that is not multi-author returns true with no engine,
		/// which leaves Enabled false. When the settings file is missing or fails to load, a
		/// server-side project throws. Otherwise the user is asked whether to proceed, and a Yes
		/// leads to PermanentlyRemoveVersionControl, which asks once more.
		/// </summary>
		public bool Load(ID2HProject project, bool IsEnterprise)
		{
			this.Dispose();

			this._project = project;
			if (!_project.IsMultiAuthor)
				return true;

			TransportSettings caps = new TransportSettings();
			string path = GetSettingsPath(_project.FileName);

			#region If we have no settings file
			if (!File.Exists(path) || !caps.Load(path))
			{
				if (File.Exists(Path.Combine(_project.Folder, @"D2HTeamInfo\srvmarker.ldh")))
					throw new Exception(Workaround.sServerProject);

				if (MessageBox.Show(Workaround.sTeamBroken,
						Workaround.sApplicationName, MessageBoxButtons.YesNo) == DialogResult.No)
				{
					return false;
				}
				// Remove version control info automatically.
				return PermanentlyRemoveVersionControl();
			}
			#endregion

			// The logger path is set before the engine is constructed.
			D2HMultiAuthor.Logger.ProjectPath = caps.LocalFolder;
			_multiAuthor = new D2HMultiAuthor(_owner, caps, Workaround.ApplicationVersion, IsEnterprise);

			_multiAuthor.ProjectName = Path.GetFileName(project.FileName);
			_multiAuthor.GetVersions(false, false, false, false);
			// The project info must exist before Refresh loads into it and before IsOffline is
			// read, because IsOffline finds the settings file through ProjectFolder, which reads
			// the project info's File.
			_projectInfo = new FileStatusInfo(_project.FileName);
			_projectInfo.IsProjectFile = true;

			// Reading IsOffline here loads the cached flag from the settings file for the first
			// time; when it says offline, the refresh stays local.
			Refresh(!IsOffline);

			// A project that is not under version control after the refresh is marked offline, and
			// the setter persists this.
			if (!VersionControl)
				IsOffline = true;

			// The project's auto TOC is deleted unless the status is Shared, which includes the
			// Exclusive and None cases.
			if (!IsShared)
				_project.DeleteAutoTOC();

			return true;
		}

		/// <summary>
		/// The parent control and progress arguments are ignored; only the server flag is
		/// forwarded.
		/// </summary>
		public void Refresh(Control parentForm, bool server, bool needProgress)
		{
			Refresh(server);
		}

		/// <summary>
		/// Returns at once when there is no engine or no saved project file.
		/// </summary>
		public void Refresh(bool server)
		{
			if (!Enabled || _project == null || string.IsNullOrEmpty(_project.FileName))
				return;

			// Refresh server versions.
			if (server && !IsOffline)
			{
				_multiAuthor.GetVersions(true, true, false, false);

				// When the engine's tracer reports errors, the last error is shown and server is
				// cleared. Because this branch runs only while online, the ServerRefreshed event
				// at the end is then skipped.
				if (_multiAuthor.Tracer != null&& _multiAuthor.Tracer.HasErrors())
				{
					Exception ex = ((IError)_multiAuthor.Tracer).GetLastError(true);
					string msg = string.Format(
						Const.CannotRefreshDocumentsTree, ex.Message);
					MessageBox.Show(msg, Workaround.sApplicationName,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					server = false;
				}
			}

			// Refresh project status.
			VersionInfo projectVersion = _multiAuthor.GetDocumentVersion(_multiAuthor.ProjectName);
			// The project file's status is loaded from its local entry and the server's project
			// version.
			_projectInfo.Load(projectVersion, GetServerProjectVersion(projectVersion));

			// Refresh locsl versions.
			string localPath = Path.GetDirectoryName(_multiAuthor.GetProjectPath());
			// Each source folder is passed relative to the engine's local project directory. The
			// engine reports each file through the Refresh(FileInfo, VersionInfo) callback, which
			// adds or updates entries but never removes them.
			foreach (string path in _project.GetSourceFolders())
			{
				_multiAuthor.RefreshLocalVersions(
					IO.GetRelativePath(path, localPath), true,
					new RefreshHandler(Refresh));
			}

			// Check out all files in project.
			if (!IsOffline)
			{
                // Collects files to check out: each one exists on disk, is not the project file,
                // is not read-only, is not already checked out by the current user, and is not
                // flagged Added. CheckOut(string[], bool) then returns false without action unless
                // documents use exclusive mode.
                List<string> filesToCheckOut = new List<string>();
                foreach (FileStatusInfo statusInfo in Items)
                {
                    string fileName = statusInfo.File;
                    if (File.Exists(fileName)
                        && string.Compare(fileName, ProjectFullPath, true) != 0
                        && ((File.GetAttributes(fileName) & FileAttributes.ReadOnly) != FileAttributes.ReadOnly)
                        && ((statusInfo.Status & FileStatus.CheckOutedByCurrentUser) != FileStatus.CheckOutedByCurrentUser)
                        && ((statusInfo.Status & FileStatus.Added) != FileStatus.Added))
                    {
                        filesToCheckOut.Add(fileName);
                    }
                }
                if (filesToCheckOut.Count > 0)
                    CheckOut(filesToCheckOut.ToArray(), false);
			}

			//Save repository information
			_multiAuthor.SaveVersions2File();

			// ServerRefreshed fires after a successful server refresh or whenever the project is
			// offline.
			if (server || IsOffline)
				OnServerRefreshed(EventArgs.Empty);
		}


		/// <summary>
		/// Only WebDAV projects can be configured. On success the transport settings are written
		/// back to the same path that Load read them from.
		/// </summary>
		public bool Configure()
		{
			if (_project == null || !_project.IsLoaded)
				return false;

			if (!IsWebServer)
				return false;

			if (_multiAuthor.ConfigureProject())
			{
				_multiAuthor.TransportSettings.Save(GetSettingsPath(_project.FileName));
				return true;
			}

			return false;
		}

		/// <summary>
		/// Without an engine, the method only clears the project's multi-author flag (when the
		/// project has a file name) and disposes. With an engine, listeners can cancel first; then
		/// the local project is detached and everything is released without saving versions.
		/// </summary>
		public void Disable()
		{
			if (!Enabled)
			{
				if (_project != null && !string.IsNullOrEmpty(_project.FileName))
				{
					_project.IsMultiAuthor = false;
					Dispose();
				}
				return;
			}
			TeamEventArgs args = RaiseBeforeChangeProjectStatus(false);

			if (args.Cancel)
				return;

			_multiAuthor.DetachLocalProject(false);
			Dispose(false);

			RaiseProjectStatusChanged(false, false, true);
		}

		/// <summary>
		/// Requires an engine, a project not yet under version control, and a reachable repository;
		/// CheckRepository shows its own warning on failure. When listeners ask for a reload, the
		/// user must agree to restore the project from the repository, and a forced project
		/// download must succeed. Only then are the flag set and the project put online. Refresh
		/// and the changed event run on both success and failure.
		/// </summary>
		public bool SetVersionControl(bool confirm, bool backup)
		{
			if (!Enabled || VersionControl || !CheckRepository())
				return false;

			if (confirm && MessageBox.Show(Workaround.sEnableVersionControl, Workaround.sApplicationName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				return false;
			}

			bool ok = true;

			TeamEventArgs args = RaiseBeforeChangeProjectStatus(true);

			if (args.Cancel)
				ok = false;
			else if (args.NeedReload)
			{
				if (MessageBox.Show(Workaround.sRestoreProjectFromRepository,
						Workaround.sApplicationName, MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning) == DialogResult.No)
				{
					ok = false;
				}
                else
				{
					// The flag is set only for the duration of the forced project download, then
					// cleared. It becomes permanent below, and only if the whole sequence
					// succeeded.
					_projectInfo.Version.VersionControl = true;
					ok = GetLatestVersion(true);
					_projectInfo.Version.VersionControl = false;
				}
			}

			if (ok)
			{
				_projectInfo.Version.VersionControl = true;
				IsOffline = false;
			}

			Refresh(!IsOffline);
			RaiseProjectStatusChanged(!ok, true, args.NeedReload);

			return ok;
		}

		/// <summary>
		/// Loads server versions through the engine and warns when none come back. It needs an
		/// engine, because _multiAuthor is used without a null check.
		/// </summary>
		public bool CheckRepository()
		{
			bool loaded = _multiAuthor.GetVersions(true, true, false, false) != null;

			if (!loaded)
			{
				MessageBox.Show(Const.RepositoryIsNotFound, Workaround.sApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			return loaded;
		}

		/// <summary>
		/// Returns true unless the user answers No; the message includes the remote folder path.
		/// </summary>
		public bool ConfirmRemoveVersionControl()
		{
			string remotePath = _multiAuthor.TransportSettings.RemoteFolder;
			string message = string.Format(Workaround.sProjectAlreadyShared, remotePath);
			return MessageBox.Show(message, Workaround.sApplicationName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No;
		}

		/// <summary>
		/// Refuses while the current user has the project checked out. The project is backed up to
		/// BackupPath before any flag changes, so a failed backup leaves version control untouched.
		/// On success the project is marked as not versioned and offline, and a changed event
		/// reports no changes and no reload.
		/// </summary>
		public bool RemoveVersionControl(bool confirm, bool backup)
		{
			if (!Enabled || !VersionControl)
				return false;

			if (Status == TeamStatus.Exclusive)
			{
				MessageBox.Show(Workaround.sTeamCannotDisable,
					Workaround.sApplicationName, MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return false;
			}

			if (confirm && MessageBox.Show(Workaround.sTeamDisable,
						Workaround.sApplicationName, MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning) == DialogResult.No)
			{
				return false;
			}

			TeamEventArgs args = RaiseBeforeChangeProjectStatus(false);

			if (args.Cancel)
				return false;

			if (!VersionControlProvider.BackupProject(_project.FileName, BackupPath))
				return false;

			_projectInfo.Version.VersionControl = false;
			IsOffline = true;
			RaiseProjectStatusChanged(false, false, false);

			return true;
		}

		/// <summary>
		/// The confirmation defaults to No. Removal works on the project's directory through the
		/// provider, and only success fires a DeleteTeamAuthoring status change.
		/// </summary>
		public bool PermanentlyRemoveVersionControl()
		{
			if (Status == TeamStatus.Exclusive)
			{
				MessageBox.Show(Workaround.sTeamCannotDisable,
					Workaround.sApplicationName, MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return false;
			}

			if (MessageBox.Show(Const.CautionPermanentlyRemoveVC,
				Workaround.sApplicationName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
					== DialogResult.No)
			{
				return false;
			}
			bool ret = VersionControlProvider.PermanentlyRemoveVersionControl(Path.GetDirectoryName(_project.FileName));
			if (ret)
				VersionControlProvider.FireProjectStatusChanged(this, new TeamEventArgs(_project.FileName, TeamCommand.DeleteTeamAuthoring));
			return ret;
		}


		/// <summary>
		/// The "before" event carries the Get command. The changed event reports changes and a
		/// reload on success, and neither on failure, because RaiseProjectStatusChanged clears both
		/// when cancel is true.
		/// </summary>
		public bool GetLatestVersion()
		{
			if (!VersionControl)
				return false;

			TeamEventArgs args = RaiseBeforeChangeProjectStatus(false, TeamCommand.Get);

			if (args.Cancel)
				return false;

			bool ret = GetLatestVersion(false);

			RaiseProjectStatusChanged(!ret, true, true, TeamCommand.Get);

			return ret;
		}

		/// <summary>
		/// The file must be tracked and its entry must allow getting the latest version. The
		/// changed event reports changes on success, and RaiseFileStatusChanged requests a reload
		/// for Get either way.
		/// </summary>
		public bool GetLatestVersion(string fileName)
		{
			if (!Enabled || !Contains(fileName))
				return false;

			FileStatusInfo info = this[fileName];

			if (!info.CanGetLatest)
				return false;

			TeamEventArgs args = RaiseBeforeChangeFileStatus(info, TeamCommand.Get);

			if (args.Cancel)
				return false;

			LogManager Logger = D2HMultiAuthor.Logger;

			Logger.BeginWrite("D2H::GetLatestVersionDocument");
			Logger.WriteString(info.Version.Name);
			bool ret = _multiAuthor.GetLatestVersionDocument(info.Version.Name);
			Logger.EndWrite();
			Logger.CheckDepth(0);

			RaiseFileStatusChanged(info, !ret, true, TeamCommand.Get);

			return ret;
		}

		/// <summary>
		/// Downloads the whole project; enforceProject is true only during the restore step in
		/// SetVersionControl. BeginWrite and EndWrite bracket the engine call in the log.
		/// </summary>
		private bool GetLatestVersion(bool enforceProject)
		{
			LogManager Logger = D2HMultiAuthor.Logger;

			Logger.BeginWrite("D2H::GetLatestVersionProject");
			bool ret = _multiAuthor.GetLatestVersionProject(enforceProject);
			Logger.EndWrite();
			Logger.CheckDepth(0);

			return ret;
		}

		/// <summary>
		/// Project checkout needs version control but not an online check. The changed event on
		/// success reports a reload but no content changes.
		/// </summary>
		public bool CheckOut()
		{
			if (!VersionControl)
				return false;

			TeamEventArgs args = RaiseBeforeChangeProjectStatus(false, TeamCommand.CheckOut);

			if (args.Cancel)
				return false;

			LogManager Logger = D2HMultiAuthor.Logger;

			Logger.BeginWrite("D2H::ProjectCheckOut");
			bool ret = _multiAuthor.CheckOutProject();
			Logger.EndWrite();
			Logger.CheckDepth(0);

			RaiseProjectStatusChanged(!ret, false, true, TeamCommand.CheckOut);

			return ret;
		}

		/// <summary>
		/// File checkout works only when documents use exclusive mode and the entry reports that it
		/// can be checked out.
		/// </summary>
		public bool CheckOut(string fileName)
		{
			if (!IsExclusiveDocuments || !Contains(fileName))
				return false;

			FileStatusInfo info = this[fileName];

			if (!info.CanCheckOut)
				return false;

			TeamEventArgs args = RaiseBeforeChangeFileStatus(info, TeamCommand.CheckOut);

			if (args.Cancel)
				return false;

			LogManager Logger = D2HMultiAuthor.Logger;

			Logger.BeginWrite("D2H::DocumentCheckOut");
			Logger.WriteString(info.Version.Name);
			bool ret = _multiAuthor.CheckOutDocument(info.Version.Name);
			Logger.EndWrite();

			RaiseFileStatusChanged(info, !ret, false, TeamCommand.CheckOut);

			return ret;
		}

		/// <summary>
		/// fileNames must not be null. Untracked files, files that cannot be checked out, and files
		/// whose "before" event is cancelled are skipped silently. For example, three names with
		/// one untracked and one cancelled leave one name. With no names left the call fails unless
		/// includeProject is true, in which case the engine runs with an empty list. Each kept
		/// entry then gets a changed event with the same overall result.
		/// </summary>
		public bool CheckOut(string[] fileNames, bool includeProject)
		{
			if (!IsExclusiveDocuments)
				return false;

			List<FileStatusInfo> infos = new List<FileStatusInfo>(fileNames.Length);

			for (int i = 0; i < fileNames.Length; i++)
			{
				if (!Contains(fileNames[i]))
					continue;
				FileStatusInfo info = this[fileNames[i]];
				if (!info.CanCheckOut)
					continue;
				TeamEventArgs args = RaiseBeforeChangeFileStatus(info, TeamCommand.CheckOut);
				if (args.Cancel)
					continue;

				infos.Add(info);
			}

			if (infos.Count == 0 && !includeProject)
				return false;

			string[] names = new string[infos.Count];

			for (int i = 0; i < names.Length; i++)
				names[i] = infos[i].Version.Name;

			LogManager Logger = D2HMultiAuthor.Logger;
			Logger.BeginWrite("D2H::DocumentCheckOut");
			for (int i = 0; i < infos.Count; i++)
				Logger.WriteString(infos[i].Version.Name);
			bool ret = _multiAuthor.CheckOutDocuments(names, includeProject);
			Logger.EndWrite();

			for (int i = 0; i < infos.Count; i++)
				RaiseFileStatusChanged(infos[i], !ret, false, TeamCommand.CheckOut);

			return ret;
		}

		/// <summary>
		/// The engine's confirmation prompt comes before the "before" event, so declining it raises
		/// no events at all.
		/// </summary>
		public bool UndoCheckOut()
		{
			if (!VersionControl)
				return false;

			if (!_multiAuthor.ConfirmUndoCheckOut(_multiAuthor.ProjectName))
				return false;

			TeamEventArgs args = RaiseBeforeChangeProjectStatus(false, TeamCommand.UndoCheckOut);

			if (args.Cancel)
				return false;

			LogManager Logger = D2HMultiAuthor.Logger;

			Logger.BeginWrite("D2H::ProjectUndoCheckOut");
			bool ret = _multiAuthor.CheckOutProject();
			Logger.EndWrite();
			Logger.CheckDepth(0);

			RaiseProjectStatusChanged(!ret, true, true, TeamCommand.UndoCheckOut);

			return ret;
		}

		/// <summary>
		/// Requires exclusive documents, an entry that allows undo, and the engine's confirmation
		/// for that document name.
		/// </summary>
		public bool UndoCheckOut(string fileName)
		{
			if (!IsExclusiveDocuments || !Contains(fileName))
				return false;

			FileStatusInfo info = this[fileName];

			if (!info.CanUndoCheckOut)
				return false;

			if (!_multiAuthor.ConfirmUndoCheckOut(info.Version.Name))
				return false;

			TeamEventArgs args = RaiseBeforeChangeFileStatus(info, TeamCommand.UndoCheckOut);

			if (args.Cancel)
				return false;

			LogManager Logger = D2HMultiAuthor.Logger;

			Logger.BeginWrite("D2H::DocumentUndoCheckOut");
			Logger.WriteString(info.Version.Name);
			bool ret = _multiAuthor.CheckOutDocument(info.Version.Name);
			Logger.EndWrite();

			RaiseFileStatusChanged(info, !ret, true, TeamCommand.UndoCheckOut);

			return ret;
		}

		/// <summary>
		/// The "before" event is forced to request a reload for CheckIn. A successful check-in is
		/// followed by a local refresh, and the changed event reports changes when the project is
		/// no longer held exclusively after that refresh.
		/// </summary>
		public bool CheckIn()
		{
			if (!VersionControl)
				return false;

			TeamEventArgs args = RaiseBeforeChangeProjectStatus(false, TeamCommand.CheckIn);

			if (args.Cancel)
				return false;

			LogManager Logger = D2HMultiAuthor.Logger;

			Logger.BeginWrite("D2H::ProjectCheckIn");
			bool ret = _multiAuthor.CheckInProject();
			Logger.EndWrite();
			Logger.CheckDepth(0);

			if (ret)
				Refresh(false);

			RaiseProjectStatusChanged(!ret, Status != TeamStatus.Exclusive, true, TeamCommand.CheckIn);

			return ret;
		}

		/// <summary>
		/// The engine chooses the check-in action. ProjectAndDocuments closes the log entry and
		/// hands off to the project-wide CheckIn, so no per-file event is raised. Document checks
		/// in just this file. Any other action leaves the result false and raises a failed file
		/// event.
		/// </summary>
		public bool CheckIn(string fileName)
		{
			if (!Enabled || !Contains(fileName))
				return false;

			FileStatusInfo info = this[fileName];

			if (!info.CanCheckIn)
				return false;

			TeamEventArgs args = RaiseBeforeChangeFileStatus(info, TeamCommand.CheckIn);

			if (args.Cancel)
				return false;

			LogManager Logger = D2HMultiAuthor.Logger;
			Logger.BeginWrite("D2H::DocumentCheckIn");
			Logger.WriteString(info.Version.Name);

			CheckInAction action = _multiAuthor.GetCheckInDocumentAction(info.Version.Name);
			Logger.WriteString(action.ToString());
			if (action == CheckInAction.ProjectAndDocuments)
			{
				Logger.EndWrite();
				return CheckIn();
			}

			bool ret = false;

			if (action == CheckInAction.Document)
				ret = _multiAuthor.CheckInDocument(info.Version.Name);
			Logger.EndWrite();

			RaiseFileStatusChanged(info, !ret, false, TeamCommand.CheckIn);

			return ret;
		}

		/// <summary>
		/// Adds an entry when the file is untracked. It then tells the engine about the document by
		/// its path relative to the project folder, reloads the entry from the engine's version
		/// data, and succeeds when version info exists. Rename calls it twice: the old name with
		/// isNew false and the new name with isNew true.
		/// </summary>
		public bool ChangeVersion(string fileName, bool isNew)
		{
			if (!Enabled || string.IsNullOrEmpty(fileName))
				return false;
			if (!Contains(fileName))
				Add(new FileStatusInfo(fileName));

			FileStatusInfo info = this[fileName];

			TeamEventArgs args = RaiseBeforeChangeFileStatus(info, TeamCommand.None);

			if (args.Cancel)
				return false;

			string docName = IO.GetRelativePath(fileName, _project.Folder);

			_multiAuthor.ChangeVersionFileState4SourceDoc(docName, isNew);

			VersionInfo version = _multiAuthor.GetDocumentVersion(docName);
			info.Load(version, GetServerVersion(version));
			bool ret = info.Version != null;

			RaiseFileStatusChanged(info, !ret, false, TeamCommand.None);

			return ret;
		}

		/// <summary>
		/// Files are always openable when there is no engine or the file is untracked. Offline, a
		/// read-only file prompts: Yes clears the read-only attribute, No opens it unchanged, and
		/// Cancel or a failure to clear the attribute blocks opening. Online, a file with no
		/// version info opens freely; otherwise listeners and then the engine decide.
		/// </summary>
		public bool CanOpen(string fileName)
		{
			if (!Enabled || !Contains(fileName))
				return true;

			#region Offline mode.
			if (IsOffline)
			{
				FileAttributes attributes = File.GetAttributes(fileName);
				if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
				{
					DialogResult result =
						MessageBox.Show(Const.OpenReadOnlyFile, Workaround.sApplicationName,
										MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);
					if (result == DialogResult.Yes)
					{
						try
						{
							File.SetAttributes(fileName, attributes & ~FileAttributes.ReadOnly);
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message,
								Workaround.sApplicationName,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
					}
					else if (result == DialogResult.Cancel)
					{
						return false;
					}
				}
				return true;
			}
			#endregion

			FileStatusInfo info = this[fileName];

			if (info.Version == null)
				return true;

			TeamEventArgs args = RaiseBeforeChangeFileStatus(info, TeamCommand.None);

			if (args.Cancel)
				return false;

			bool ret = _multiAuthor.CanOpenDocument(info.Version.Name);

			RaiseFileStatusChanged(info, !ret, true, TeamCommand.None);

			return ret;
		}

		/// <summary>
		/// The parameterless form saves versions to file before releasing the engine.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Entries, project info and the offline cache are cleared even when there is no engine.
		/// </summary>
		public void Dispose(bool saveVersions2File)
		{
			Clear();

			_projectInfo = null;
			m_IsOffline = null;

			if (_multiAuthor == null)
				return;

			if (saveVersions2File)
				_multiAuthor.SaveVersions2File();

			_multiAuthor.Dispose();
			_multiAuthor = null;
		}
		#endregion
		#region Synchronization events

		/// <summary>
		/// These virtual hooks forward to the provider's static events, with this project as the
		/// sender.
		/// </summary>
		protected virtual void OnServerRefreshed(EventArgs e)
		{
			VersionControlProvider.FireServerRefreshed(this, e);
		}

		protected virtual void OnBeforeChangeProjectStatus(TeamEventArgs e)
		{
			VersionControlProvider.FireBeforeChangeProjectStatus(this, e);
		}

		protected virtual void OnProjectStatusChanged(TeamEventArgs e)
		{
			VersionControlProvider.FireProjectStatusChanged(this, e);
		}

		protected virtual void OnBeforeChangeFileStatus(TeamEventArgs e)
		{
			VersionControlProvider.FireBeforeChangeFileStatus(this, e);
		}

		protected virtual void OnFileStatusChanged(TeamEventArgs e)
		{
			VersionControlProvider.FireFileStatusChanged(this, e);
		}
		#endregion

		/// <summary>
		/// Entries are keyed by their File path, which the constructor's comparer matches
		/// case-insensitively.
		/// </summary>
		protected override string GetKeyForItem(FileStatusInfo item)
		{
			return item.File;
		}

		/// <summary>
		/// Callback for RefreshLocalVersions: it creates the entry on first sight, keyed by the
		/// file's full path, then loads the local version and its server counterpart.
		/// </summary>
		private void Refresh(FileInfo file, VersionInfo localInfo)
		{
			if (!Contains(file.FullName))
				Add(new FileStatusInfo(file.FullName));

			this[file.FullName].Load(localInfo, GetServerVersion(localInfo));
		}

		/// <summary>
		/// Looks up the server version by the local document name. Returns null when there is no
		/// local version or the engine returns no server versions.
		/// </summary>
		private VersionInfo GetServerVersion(VersionInfo local)
		{
			if (local == null)
				return null;

			Versions versions = _multiAuthor.GetVersions(true, false, false, true);

			if (versions == null)
				return null;

			return versions.GetDocumentVersion(local.Name);
		}

		/// <summary>
		/// The local version only serves as a null check; the server's project version is returned
		/// regardless of its content.
		/// </summary>
		private VersionInfo GetServerProjectVersion(VersionInfo local)
		{
			if (local == null)
				return null;

			Versions versions = _multiAuthor.GetVersions(true, false, false, true);

			if (versions == null)
				return null;

			return versions.ProjectVersion;
		}

		/// <summary>
		/// For "C:\Work\Guide.x" this yields "C:\Work\D2HTeamInfo\TeamSettings"; IsOffline builds
		/// the same path from ProjectFolder.
		/// </summary>
		private string GetSettingsPath(string projectPath)
		{
			string dir = Path.GetDirectoryName(projectPath);
			return Path.Combine(dir, @"D2HTeamInfo\TeamSettings");
		}

		/// <summary>
		/// NeedReload is forced true for CheckIn and ShareProject, whatever the caller passes.
		/// Listeners can set Cancel on the returned args, and every caller checks it.
		/// </summary>
		private TeamEventArgs RaiseBeforeChangeProjectStatus(bool needReload, TeamCommand command)
		{
			TeamEventArgs args = new TeamEventArgs(_projectInfo.File, command);
            args.NeedReload = needReload || command == TeamCommand.CheckIn ||
                              command == TeamCommand.ShareProject;
			VersionControlProvider.FireBeforeChangeProjectStatus(this, args);
			return args;
		}

		private TeamEventArgs RaiseBeforeChangeProjectStatus(bool needReload)
		{
			return RaiseBeforeChangeProjectStatus(needReload, TeamCommand.None);
		}

		/// <summary>
		/// The project info is reloaded against the server and the versions are saved before
		/// listeners hear of the change. A failed action clears both HasChanges and NeedReload: a
		/// failed checkout, for example, reports Cancel true and both false.
		/// </summary>
		private void RaiseProjectStatusChanged(bool cancel, bool hasChanges, bool needReload, TeamCommand command)
		{
			if (_projectInfo != null)
			{
				VersionInfo version = _projectInfo.Version;
				_projectInfo.Load(version, GetServerProjectVersion(version));
				_multiAuthor.SaveVersions2File();
			}

			TeamEventArgs args = new TeamEventArgs(_projectInfo.File, command);

			args.Cancel = cancel;
			args.HasChanges = cancel ? false : hasChanges;
			args.NeedReload = cancel ? false : needReload;

			OnProjectStatusChanged(args);
		}

		private void RaiseProjectStatusChanged(bool cancel, bool hasChanges, bool needReload)
		{
			RaiseProjectStatusChanged(cancel, hasChanges, needReload, TeamCommand.None);
		}

		/// <summary>
		/// Unlike the project-level version, this one goes through the overridable hook and sets no
		/// reload flag.
		/// </summary>
		private TeamEventArgs RaiseBeforeChangeFileStatus(FileStatusInfo info, TeamCommand command)
		{
			TeamEventArgs args = new TeamEventArgs(info.File, command);
			OnBeforeChangeFileStatus(args);
			return args;
		}

		/// <summary>
		/// NeedReload is true when there are changes, and always for UndoCheckOut and Get. A failed
		/// Get therefore reports Cancel true, HasChanges false and NeedReload true.
		/// </summary>
		private void RaiseFileStatusChanged(FileStatusInfo info, bool cancel, bool hasChanges, TeamCommand command)
		{
			info.Load(info.Version, GetServerVersion(info.Version));
			_multiAuthor.SaveVersions2File();

			TeamEventArgs args = new TeamEventArgs(info.File, command);

			args.Cancel = cancel;
			args.HasChanges = cancel ? false : hasChanges;
			args.NeedReload = (args.HasChanges) || command == TeamCommand.UndoCheckOut || command == TeamCommand.Get;

			OnFileStatusChanged(args);
		}

		#region IVersionControlProject Members

		/// <summary>
		/// Multi-file operations are not supported, as SupportMultiFileOperations also reports.
		/// </summary>
		public T GetFileOperation<T>(string[] paths, bool throwError)
			where T : class, IMultiVersionControlOperation
		{
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// GoOffline is enabled only while online and GoOnline only while offline. Configure is
		/// offered only for WebDAV projects, so its enabled flag is true whenever it is returned.
		/// MultiCheckOut is enabled whenever an engine exists, and it includes the project file
		/// when the project is not held exclusively, is versioned and is online.
		/// </summary>
		public T GetProjectOperation<T>(bool throwError)
			where T : class, IVersionControlOperation
		{
			//IGoOffline
			if (typeof(T) == typeof(IGoOffline))
				return new OpGoOffline(!IsOffline) as T;
			//IGoOnline
			if (typeof(T) == typeof(IGoOnline))
				return new OpGoOnline(IsOffline) as T;
			//IConfigure
			if (typeof(T) == typeof(IConfigure) && IsWebServer)
				return new OpConfigure(_multiAuthor.TransportSettings.ServerLocation == ServerLocation.WebDavFolder) as T;
			//IMultiCheckOut
			if (typeof(T) == typeof(IMultiCheckOut))
				return new OpMultiCheckOut(Enabled, Status != TeamStatus.Exclusive && VersionControl && !IsOffline) as T;

			// Any other type, including IConfigure on a non-WebDAV project, falls through with an
			// empty path, which GetFileOperation treats as the project.
			return GetFileOperation<T>("", throwError);
		}

		/// <summary>
		/// A name equal to the project path (ignoring case) or an empty name targets the project:
		/// it counts as contained, and the path is nulled so the operations act project-wide.
		/// </summary>
		public T GetFileOperation<T>(string fileName, bool throwError)
			where T : class, IVersionControlOperation
		{
			bool isProject = (String.Compare(ProjectFullPath, fileName, true) == 0) || String.IsNullOrEmpty(fileName);
			bool contains = isProject || (!String.IsNullOrEmpty(fileName) && Contains(fileName));
			if (isProject)
				fileName = null;

			//IGetLatestVersion
			if (typeof(T) == typeof(IGetLatestVersion))
			{
				return new OpGetLatestVersion(
						contains && VersionControl && !IsOffline, fileName) as T;
			}
			//ICheckOut
			if (typeof(T) == typeof(ICheckOut))
			{
				// The project can be checked out only when the current user does not already hold
				// it; a file additionally requires exclusive documents mode.
				if (String.IsNullOrEmpty(fileName))
					return new OpCheckOut(
						contains && Status != TeamStatus.Exclusive && VersionControl && !IsOffline, fileName) as T;
				else
					return new OpCheckOut(contains && IsExclusiveDocuments && VersionControl && !IsOffline, fileName) as T;
			}
			//IUndoCheckOut
			if (typeof(T) == typeof(IUndoCheckOut))
			{
				// Undo for the project needs an exclusive hold; for a file, the current user must
				// have it checked out.
				if (String.IsNullOrEmpty(fileName))
					return new OpUndoCheckOut(contains && Status == TeamStatus.Exclusive && VersionControl && !IsOffline, fileName) as T;
				else
					return new OpUndoCheckOut(contains && IsCheckedOutByCurrentUser(fileName) && VersionControl && !IsOffline, fileName) as T;
			}
			//ICheckIn
			if (typeof(T) == typeof(ICheckIn))
				return new OpCheckIn(contains && VersionControl && !IsOffline, fileName) as T;

			//No casts.
			if (throwError)
				throw new InvalidOperationException();

			return null;
		}
		/// <summary>
		/// Each element is cast to the nested Operation type, so operations from another
		/// implementation throw InvalidCastException. The loop stops at the first failure, and
		/// later operations do not run.
		/// </summary>
		public bool Execute(Form parentForm, IVersionControlOperation[] operations)
		{
			foreach (Operation operation in operations)
				if (!operation.Execute(this, parentForm))
					return false;
			return true;
		}
		/// <summary>
		/// The operation is disposed once it has run.
		/// </summary>
		public bool ExecuteProjectOperation<T>(Form parentForm, bool throwError)
			where T : class, IVersionControlOperation
		{
			using (IVersionControlOperation operation = GetProjectOperation<T>(throwError))
				return Execute(parentForm, new IVersionControlOperation[] { operation });
		}
		public bool ExecuteFileOperation<T>(Form parentForm, string filePath, bool throwError)
			where T : class, IVersionControlOperation
		{
			using (IVersionControlOperation operation = GetFileOperation<T>(filePath, throwError))
				return Execute(parentForm, new IVersionControlOperation[] { operation });
		}
		public bool ExecuteMultiFileOperation<T>(Form parentForm, string[] paths, bool throwError)
			where T : class, IMultiVersionControlOperation
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Untracked files may always be modified. A tracked file may be modified only when it is
		/// Added or checked out by the current user; a file with only ServerModified set, for
		/// example, returns false.
		/// </summary>
		public bool CanModify(string filename)
		{
			FileStatusInfo info
				= this.Contains(filename)
						? this[filename]
						: null;

			if (info != null)
			{
				FileStatus mask
					= FileStatus.Added
						| FileStatus.CheckOutedByCurrentUser;
				if ((info.Status & mask) == 0)
					return false;
			}
			return true;
		}

		public void AddDocument(string fileName, bool isNew)
		{
			ChangeVersion(fileName, isNew);
		}

		/// <summary>
		/// No checks are made; adding is always allowed and no exception is reported.
		/// </summary>
		public bool CanAddDocument(string fileName, bool isNew, out Exception ex)
		{
			ex = null;
			return true;
		}

		/// <summary>
		/// Removal is refused while another user holds the file, and the message names that user.
		/// For a file that is not flagged Added, success means the engine now marks it Removed. For
		/// an Added file, success means its version info is gone.
		/// </summary>
		public bool RemoveDocument(string fileName)
		{
			if (IsCheckedOutByAnotherUser(fileName))
			{
				MessageBox.Show(String.Format(Const.CannotRemoveFile, this[fileName].User), Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			bool buildNeeded = IsAdded(fileName);
			bool ret = ChangeVersion(fileName, false);

			// If item was added we remove its info in ChangeVersion
			if (!buildNeeded)
				return ret && this[fileName].Version.FileState == FileState.Removed;

			return this[fileName].Version == null;
		}


		#endregion

		/// <summary>
		/// The order of the checks sets precedence: Added beats checked out by another user, which
		/// beats checked out by the current user. Flags Added and CheckOutedByCurrentUser together
		/// yield "New".
		/// </summary>
		internal string GetImageKey(string filePath)
		{
			if (!this.Contains(filePath))
				return null;

			FileStatusInfo info = this[filePath];

			FileStatus s = info.Status;

			if ((s & FileStatus.Added) == FileStatus.Added)
				return "New";
			if ((s & FileStatus.CheckOutedByAnotherUser) == FileStatus.CheckOutedByAnotherUser)
				return "CheckOutAnother";
			if ((s & FileStatus.CheckOutedByCurrentUser) == FileStatus.CheckOutedByCurrentUser)
				return "CheckOut";

			return null;
		}

        #region IVersionControlProject Members


        /// <summary>
        /// The project file reports its own status record; an untracked file yields null.
        /// </summary>
        public string GetStatusString(string filePath)
        {
			bool isProject = string.Compare(ProjectFullPath, filePath, true) == 0;
			if (isProject)
                return _projectInfo.ToString();

			if (!this.Contains(filePath))
				return null;

			return this[filePath].ToString();
        }

        public string GetLockStatusString(string filePath)
        {
            return string.Empty;
        }

        public string GetStatusDescription(string filePath)
        {
            return this.GetStatusString(filePath);
        }

        /// <summary>
        /// Only the major version number is returned: a version of 3.2 gives "3".
        /// </summary>
        public string GetVersionString(string filePath)
        {
			if (!this.Contains(filePath))
				return null;

			return this[filePath].Version == null ? null : this[filePath].Version.Version.Major.ToString();
        }

        /// <summary>
        /// Stored modification times are converted to local time for display.
        /// </summary>
        public DateTime? GetLastCheckinDate(string filePath)
        {
			if (String.Compare(ProjectFullPath, filePath, true) == 0)
                return _projectInfo.Version.Modification.ToLocalTime();
			if (!this.Contains(filePath))
				return null;

			return this[filePath].Version == null ? (DateTime?)null : this[filePath].Version.Modification.ToLocalTime();
        }

        /// <summary>
        /// The User column gets -1, the Status column a fixed 200, and every other column its
        /// default.
        /// </summary>
        public int GridColumnWidth(string colName, int defaultWidth)
        {
            switch (colName)
            {
                case "User":
                    return -1;
                case "Status":
                    return 200; 
                default:
                    return defaultWidth;
            }
        }

        /// <summary>
        /// For files, Added wins only when it is the sole flag, unlike GetImageKey. Added together
        /// with CheckOutedByCurrentUser shows CheckedOut here but gives "New" there.
        /// </summary>
        public Image GetStateImage(string filePath)
        {
			bool isProject = String.Compare(ProjectFullPath, filePath, true) == 0;
			if (isProject)
			{
				if (Status == TeamStatus.Exclusive)
				{
					return StateImages.CheckedOut; //"CheckOut";
				}
				return StateImages.CheckedIn; // "CheckIn";
			}
			
			if (!this.Contains(filePath))
				return StateImages.None;

			FileStatusInfo info = this[filePath];

			FileStatus status = info.Status;

			if (status == FileStatus.Added)
				return StateImages.Added; // "New";
			if ((status & FileStatus.CheckOutedByCurrentUser) == FileStatus.CheckOutedByCurrentUser)
				return StateImages.CheckedOut; // "CheckOut";
			if ((status & FileStatus.CheckOutedByAnotherUser) == FileStatus.CheckOutedByAnotherUser)
				return StateImages.CheckedOutAnother; //"CheckOutAnother";

			return StateImages.CheckedIn; // "CheckIn";
        }

        public bool IsCheckedOutByAnotherUser(string filePath)
        {
            if (!Contains(filePath))
                return false;
            return (this[filePath].Status & FileStatus.CheckOutedByAnotherUser) == FileStatus.CheckOutedByAnotherUser;
        }

        /// <summary>
        /// Both ChangeVersion calls always run, because &amp;= does not short-circuit; the result
        /// is true only if both succeed.
        /// </summary>
        public bool RenameDocument(string oldFileName, string newFileName)
        {
			if (IsCheckedOutByAnotherUser(oldFileName))
			{
				MessageBox.Show(String.Format(Const.CannotRenameFile, this[oldFileName].User), Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			bool ret = ChangeVersion(oldFileName, false);
			ret &= ChangeVersion(newFileName, true);

			return ret;
        }

        public bool GetVersionControl()
        {
            return VersionControl;
        }

        public bool IsCheckedOutByCurrentUser(string filePath)
        {
            if (!Contains(filePath))
                return false;
            return (this[filePath].Status & FileStatus.CheckOutedByCurrentUser) == FileStatus.CheckOutedByCurrentUser;
        }

        /// <summary>
        /// The project has pending changes while the current user holds it exclusively; a file,
        /// while it is checked out by the current user.
        /// </summary>
        public bool HasPendingChanges(string file)
        {
			if (String.Compare(ProjectFullPath, file, true) == 0)
                return Status == TeamStatus.Exclusive;
			
			return IsCheckedOutByCurrentUser(file);
        }

        public bool IsAdded(string filePath)
        {
            if (!Contains(filePath))
                return false;
            return (this[filePath].Status & FileStatus.Added) == FileStatus.Added;
        }

        public bool IsShared
        {
            get { return Status == TeamStatus.Shared; }
        }

        /// <summary>
        /// An untracked left file returns -1 before the right one is checked, so two untracked
        /// files also give -1.
        /// </summary>
        public int CompareVersion(string leftFilePath, string rightFilePath)
        {
            if (!Contains(leftFilePath))
               return -1;
            if (!Contains(rightFilePath))
               return 1;
			return this[leftFilePath].Version.Version.CompareTo(
				this[rightFilePath].Version.Version);
        }

        public string ProjectFullPath
        {
            get { return this._projectInfo.File; }
        }

        public string ProjectFolder
        {
            get { return Path.GetDirectoryName(this.ProjectFullPath); }
        }

        /// <summary>
        /// Always null, and assignments are discarded; Refresh takes folders from the host project
        /// instead.
        /// </summary>
        public string[] SourceFolders
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void Enable()
        {
        }

        public string RemotePath
        {
            get { return this._multiAuthor.TransportSettings.RemoteFolder; }
        }

        /// <summary>
        /// These edit hooks are not supported and always throw.
        /// </summary>
        public bool AtSaving(string filePath)
        {
            throw new NotSupportedException();
        }

        public bool AtEdit(string filePath)
        {
            throw new NotSupportedException();
        }

        public bool AtOpen(string filePath)
        {
            throw new NotSupportedException();
        }

		#endregion

		#region Offline

		/// <summary>
		/// Returns 'true' if project is offline; otherwise 'false'.
		/// </summary>
		public bool IsOffline
		{
			// Reads the settings XML on first access and caches the result. An "offline" element
			// containing "1" means offline; a missing element or any other text means online.
			// XmlDocument.Load throws if the settings file is absent, and the null resolver stops
			// it from fetching external resources.
			get
			{
				if (m_IsOffline == null)
				{
					string settings = Path.Combine(ProjectFolder, @"D2HTeamInfo\TeamSettings");
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.Load(settings);
					XmlNode node = doc.SelectSingleNode("/ts/offline");
					if (node == null)
						m_IsOffline = false;
					else
						m_IsOffline = node.InnerText == "1";
				}
				return m_IsOffline.Value;
			}
			// Every assignment rewrites the settings file, even when the value does not change.
			set
			{
				SetIsOffline(value);
			}
		}
		/// <summary>
		/// Sets offline status to the TeamSettings file.
		/// </summary>
		/// <param name="isOffline">Indicates whether the project is offline.</param>
		private void SetIsOffline(bool isOffline)
		{
			// The cache is set first. The IsOffline getter then returns the new value without
			// reading the file again.
			m_IsOffline = isOffline;
			string settings = Path.Combine(ProjectFolder, @"D2HTeamInfo\TeamSettings");
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(settings);
			XmlNode node = doc.SelectSingleNode("/ts/offline");
			if (node == null)
			{
				// The element is created under the document's root element when the file lacks it.
				node = doc.CreateElement("offline");
				doc.DocumentElement.AppendChild(node);
			}
			// IsOffline now returns the cached value just assigned, so "1" or "0" reflects the
			// argument.
			node.InnerXml = IsOffline ? "1" : "0";
			doc.Save(settings);
		}

		#endregion // Offline

        /// <summary>
        /// See <see cref="IVersionControlProject.GetVersionControlProvider"/>.
        /// </summary>
        public VersionControlProvider GetVersionControlProvider()
        {
            return this._provider;
        }

		#region IVersionControlProject Members


		/// <summary>
		/// Explicit interface form that forwards to the keyed-collection lookup, so matching
		/// ignores case.
		/// </summary>
		bool IVersionControlProject.Contains(string d)
		{
			return Contains(d);
		}

		#endregion
	}
}
