/*
 * Connects a project to a Team Foundation Server workspace and answers the host's version-control
 * queries and commands for it. A per-path cache of VersionInfo records, with case-insensitive
 * keys, is rebuilt by Refresh and patched by RefreshFile from server pending sets and workspace
 * extended items. The status, image, lock and predicate methods read only that cache. Commands are
 * built as operation objects by GetProjectOperation and GetFileOperation and run through Execute;
 * methods such as CheckOut, CheckIn, GetSpecificVersion and UndoCheckOut fire provider events
 * before and after their workspace call. The offline and version-control flags are cached in
 * nullable fields and stored in the TeamSettings XML file under the project folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using Microsoft.TeamFoundation;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Common;
using System.Xml;
using StringCollection = System.Collections.Specialized.StringCollection;
using System.Windows.Forms;
using C1.D2H.Multiuser.GUI;
using System.Drawing;
using System.Collections.Specialized;
using C1.D2H.Multiuser.VersionControl.TFS.Operations;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>
	/// Implements IVersionControlProject on top of a TFSConnection opened for the project's file
	/// name. Dispose releases the private progress logger and then the base connection.
	/// </summary>
	internal class TFSVersionControlProject : TFSConnection, IVersionControlProject, IDisposable
	{
		/// <summary>
		/// Created by the first progress-enabled Execute and reused afterwards. Each later run only
		/// swaps in its new dialog through Progress. SetVersionControl turns its error messages off
		/// and on around the initial lock attempt.
		/// </summary>
		private TFSConnection.ProgressLogger _privateLogger;

		VersionControlProvider _provider;// not null
		ID2HProject _project; // not null

		/// <summary>
		/// Null means "not read yet". IsOffline loads the value from TeamSettings on first use, and
		/// SetIsOffline writes both this field and the file. The failure paths in GoOnline set only
		/// this field.
		/// </summary>
		private bool? m_IsOffline = null;
		/// <summary>
		/// Null means "not read yet". GetVersionControl loads it from /ts/versioncontrol.
		/// SetVersionControl and RemoveVersionControl assign it before calling
		/// SaveVersionControlFlag, because that method writes back whatever GetVersionControl
		/// returns.
		/// </summary>
		private bool? _versionControl = null;

		/// <summary>
		/// Cache of version state keyed by path, ignoring case. Refresh clears and rebuilds it, and
		/// RefreshFile updates one entry. Queries for a path that is not a key fall back to
		/// defaults: an empty string, null, StateImages.None, or true in IsCheckedOutByCurrentUser.
		/// </summary>
		private Dictionary<string, VersionInfo> m_VersionInfo = new Dictionary<string, VersionInfo>(StringComparer.InvariantCultureIgnoreCase);
		/// <summary>
		/// Snapshot of the cache taken just before Refresh clears it. Refresh uses it to list
		/// changed paths and to carry CheckinDate forward when an item's latest version has not
		/// moved, which saves a server GetItem call.
		/// </summary>
		private Dictionary<string, VersionInfo> m_OldVersionInfo = new Dictionary<string, VersionInfo>(StringComparer.InvariantCultureIgnoreCase);

		/// <summary>
		/// isOpen stays true unless going online fails and the go-offline operation then reports
		/// failure. Server contact happens only when version control is enabled and the stored flag
		/// is online. A successful connect is followed by the automatic upgrade operation. _project
		/// and _parentForm are assigned first because the SourceFolders getter reads _project and
		/// every message box is owned by _parentForm.
		/// </summary>
		public TFSVersionControlProject(Control parentForm, ID2HProject project, VersionControlProvider provider, out bool isOpen)
			: base(project.FileName)
		{
			_project = project;
			_provider = provider;
			isOpen = true;
			_parentForm = parentForm;
			// Reads the project's folders through the overridden getter and passes them to the
			// base setter, which seeds the base connection with the project's list.
			SourceFolders = SourceFolders;
			if (GetVersionControl() && !IsOffline)
			{
				// The offline-changes dialog is suppressed here (last argument false), so opening
				// a project does not ask the user about files edited while offline.
				if (!GoOnline((Form)_parentForm, null, ProjectVCPath,false))
				{
					isOpen = ExecuteProjectOperation<IGoOffline>((Form)_parentForm, true);
				}
				else
				{
					ExecuteProjectOperation<IUpgradeProjectAuto>((Form)_parentForm, true);
				}
			}
		}

		#region IVersionControlProject Members

		/// <summary>
		/// The getter builds a new array from _project on every call. The setter forwards only to
		/// the base property, so reading back returns the project's folders, not the assigned
		/// value.
		/// </summary>
		public override string[] SourceFolders
		{
			get
			{
				return new List<string>(_project.GetSourceFolders()).ToArray();
			}
			set
			{
				base.SourceFolders = value;
			}
		}

		public bool CustomLog
		{
			get { return true; }
		}

		public Dictionary<string, VersionInfo> VersionInfos
		{
			get { return m_VersionInfo; }
		}

		public bool SupportMultiFileOperations
		{
			get { return true; }
		}

		public bool Enabled
		{
			get
			{
				return true;
			}
		}

		public bool IsShared
		{
			get
			{
				// Evaluated against the project file, because null maps to ProjectVCPath in both
				// helpers. The result is false only when version control is off, or when the
				// current user both locks and has checked out the project. When offline, both
				// helpers return false, so the result equals GetVersionControl().
				return GetVersionControl() && (!IsLockedByCurrentUser(null) || !IsCheckedOutByCurrentUser(null));
			}
		}

		public string BackupPath
		{
			get
			{
				string backupLocalPath = Path.Combine(ProjectFolder, "Backup");
				return Path.Combine(backupLocalPath, Path.GetFileName(Path.GetFileName(ProjectPath)));
			}
		}


		public string RemotePath
		{
			get
			{
				return ServerUri.ToString();
			}
		}

		public bool IsOffline
		{
			get
			{
				// Loads TeamSettings once. The XmlResolver is cleared so the document cannot fetch
				// external resources. A missing <offline> node means online, and any text other
				// than "1" also means online. XmlDocument.Load throws if the settings file does
				// not exist.
				if (m_IsOffline == null)
				{
					string projectSettingsPath = Path.Combine(ProjectFolder, "D2HTeamInfo\\TeamSettings");
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.Load(projectSettingsPath);
					XmlNode offlineNode = doc.SelectSingleNode("/ts/offline");
					if (offlineNode == null)
						m_IsOffline = false;
					else
						m_IsOffline = offlineNode.InnerText == "1";
				}
				return (bool)m_IsOffline;
			}
		}
		public string ProjectFullPath
		{
			get { return ProjectPath; }
		}

		/// <summary>
		/// The cache lookup happens before the offline test. Offline, the answer is null (unknown).
		/// Online, a path missing from the cache counts as latest.
		/// </summary>
		public bool? IsLatestVersion(string file)
		{
			VersionInfo versionInfo = GetVersion(ConvertLocalFilenameToTFS(file));
			if (IsOffline)
				return null;
			return versionInfo == null || versionInfo.IsLatest;
		}

		public string GetDisplayName(string userName)
		{
			return UserNameUtil.MakePartial(userName, GetServer().AuthenticatedUserName);
		}


		/// <summary>
		/// Builds a short "who has it" label for a file; an empty name means the project file. The
		/// current user's own pending change puts their name first. Then the first qualifying other
		/// entry supplies the name if none is set yet. A second qualifying entry appends the
		/// culture list separator plus Const.More and stops. For example, my edit plus another
		/// user's edit gives "&lt;me&gt;, &lt;More&gt;". A cached file with no changes gives an
		/// empty string.
		/// </summary>
		public string GetUsers(string file)
		{
			string strResult = string.Empty;
			file = ConvertLocalFilenameToTFS(file);
			file = string.IsNullOrEmpty(file) ? ProjectVCPath : file;
			if (!m_VersionInfo.ContainsKey(file))
				return strResult;
			VersionInfo info = m_VersionInfo[file];
			string user = GetServer().AuthenticatedUserName;
			string workspace = GetWorkspace().Name;
			ChangeType type = info.GetChangesInfo(user, workspace)._ChangeType;
			if (type != ChangeType.None)
			{
				strResult = UserNameUtil.MakePartial(user, user);
			}
			foreach (VersionInfo.ChangesInfo item in info.GetChangesInfo())
			{
				// && binds tighter than ||, so an entry from a different workspace qualifies even
				// when its change type is None. A change by another user in the same workspace
				// also qualifies.
				if ((item._ChangeType != ChangeType.None && string.Compare(item._User, user, true) != 0) || string.Compare(item._Workspace, workspace, true) != 0)
				{
					if (string.IsNullOrEmpty(strResult))
					{
						strResult = UserNameUtil.MakePartial(item._User, user);
					}
					else
					{
						string listSeparator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
						strResult = String.Format("{0}{1} {2}", strResult, listSeparator, Const.More);
						break;
					}
				}
			}

			return strResult;
		}

		/// <summary>
		/// Maps the requested operation interface to a concrete class. The boolean given to each
		/// constructor comes from the offline state: go-online receives IsOffline and the others
		/// receive !IsOffline. Any other type is passed to GetFileOperation with an empty file
		/// name, which can yield a project-wide file operation or null.
		/// </summary>
		public T GetProjectOperation<T>(bool throwError) where T : class,IVersionControlOperation
		{
			if (typeof(T) == typeof(IGoOffline))
				return new OpGoOffline(this, !IsOffline) as T;
			if (typeof(T) == typeof(IGoOnline))
				return new OpGoOnline(this, IsOffline) as T;
			if (typeof(T) == typeof(IUpgradeProject))
				return new OpUpgradeProject(this, !IsOffline) as T;
			if (typeof(T) == typeof(IUpgradeProjectAuto))
				return new OpUpgradeProjectAuto(this, !IsOffline) as T;
			return GetFileOperation<T>("", throwError);
		}

		/// <summary>
		/// The tests are independent ifs, so the last matching type wins. An unmatched type returns
		/// null without assigning Files. Check-out uses the configured default lock level, while
		/// lock uses LockLevel.Checkout.
		/// </summary>
		public T GetFileOperation<T>(string[] paths, bool throwError) where T : class,IMultiVersionControlOperation
		{
			T operation = null;
			if (typeof(T) == typeof(IMultiGetLatestVersion))
				operation = new OpGetLatestVersion(this, true, null) as T;

			if (typeof(T) == typeof(IMultiGetSpecificVersion))
				operation = new OpGetSpecificVersion(this, true, null) as T;

			if (typeof(T) == typeof(IMultiCheckOut))
				operation = new OpCheckOut(this, !IsOffline, null, GetDefaultLockLevel()) as T;

			if (typeof(T) == typeof(IMultiCheckIn))
				operation = new OpCheckIn(this, true, null) as T;

			if (typeof(T) == typeof(IMultiLock))
				operation = new OpLock(this, !IsOffline, null, LockLevel.Checkout) as T;

			if (typeof(T) == typeof(IMultiUndoCheckOut))
				operation = new OpUndoCheckOut(this, !IsOffline, null) as T;

			if (typeof(T) == typeof(IMultiUnlock))
				operation = new OpUnlock(this, !IsOffline, null) as T;
			if (operation != null)
				operation.Files = paths;

			return operation;
		}

		/// <summary>
		/// The name is converted to its TFS form before any test. Each operation's boolean is
		/// computed from offline state, folder status, pending changes or add status at the time of
		/// the call. An unmatched type returns default(T), which is null for these reference types.
		/// </summary>
		public T GetFileOperation<T>(string fileName, bool throwError) where T : class,IVersionControlOperation
		{
			fileName = ConvertLocalFilenameToTFS(fileName);
			if (typeof(T) == typeof(IGetLatestVersion))
				return new OpGetLatestVersion(this, true, fileName) as T;

			if (typeof(T) == typeof(IGetSpecificVersion))
				return new OpGetSpecificVersion(this, true, fileName) as T;

			if (typeof(T) == typeof(ICompare))
				return new OpCompare(this, (!string.IsNullOrEmpty(fileName)) && !IsOffline, fileName) as T;

			// Online check-out is offered for folders or for items without pending changes. The
			// project file is requested with LockLevel.Unchanged, and every other item uses the
			// configured default lock level.
			if (typeof(T) == typeof(ICheckOut))
				return new OpCheckOut(this, !IsOffline && (IsFolder(fileName) || !HasPendingChanges(fileName)),
					fileName, HaveProject(new string[] { fileName }) ? LockLevel.Unchanged : GetDefaultLockLevel()) as T;

			// Unlike most entries, the check-in flag does not consult IsOffline; it depends only
			// on folder status or pending changes.
			if (typeof(T) == typeof(ICheckIn))
				return new OpCheckIn(this, IsFolder(fileName) || HasPendingChanges(fileName), fileName) as T;

			if (typeof(T) == typeof(ILock))
				return new OpLock(this, !IsOffline, fileName, LockLevel.Checkout) as T;

			if (typeof(T) == typeof(IUndoCheckOut))
				return new OpUndoCheckOut(this, !IsOffline && (IsFolder(fileName) || HasPendingChanges(fileName)), fileName) as T;

			if (typeof(T) == typeof(IViewPendingChanges))
				return new OpViewPendingChanges(this, !IsOffline, fileName) as T;

			if (typeof(T) == typeof(IUnlock))
				return new OpUnlock(this, !IsOffline, fileName) as T;

			// History is offered for the whole project (empty name) or for items that are not
			// pending adds, and only when online.
			if (typeof(T) == typeof(IViewHistory))
				return new OpViewHistory(this, ((string.IsNullOrEmpty(fileName) || !IsAdded(fileName)) && !IsOffline), fileName) as T;

			if (typeof(T) == typeof(IProperties))
				return new OpProperties(this, !string.IsNullOrEmpty(fileName) && !IsFolder(fileName) && !IsOffline, fileName) as T;

			return default(T);
		}

		/// <summary>
		/// Every operation must be a TFSOperation; the cast throws otherwise. One operation needing
		/// progress puts the whole batch in the progress dialog.
		/// </summary>
		public bool Execute(Form parentForm, IVersionControlOperation[] _operations)
		{
			bool result = true;
			bool needProgress = false;
			// Updated files are collected during the run and refreshed in the finally block. The
			// refresh result is combined with the operation's result whenever any file was updated.
			_updatedFiles.Clear();
			// convert Operations
			TFSOperation[] operations = new TFSOperation[_operations.Length];
			for (int i = 0; i < _operations.Length; i++)
			{
				TFSOperation EAoperation = (TFSOperation)_operations[i];
				if (EAoperation.NeedProgress)
					needProgress = true;
				operations[i] = EAoperation;
			}
			try
			{
				result = Execute(parentForm, operations, needProgress);
			}
			finally
			{
				// Runs even when Execute throws. Offline, the collected files are not refreshed,
				// and a failed refresh turns a successful result into false.
				if (!IsOffline && _updatedFiles.Count > 0)
					result &= RefreshFile(_updatedFiles.ToArray());
			}
			return result;
		}

		/// <summary>
		/// All operations are checked by CanPerfomOperation first, and one refusal returns false
		/// before anything runs. Configure must succeed before DoIt is called. In both branches the
		/// outcome is read from the action's Result after DoIt.
		/// </summary>
		private bool Execute(Form parentForm, TFSOperation[] operations, bool needProgress)
		{
			bool result = false;
			for (int i = 0; i < operations.Length; i++)
			{
				if (!CanPerfomOperation(operations[i]))
					return false;
			}
			if (needProgress)
			{
				// The dialog's caption comes from the first operation, and DoIt runs through the
				// dialog's SetOperation while ShowDialog blocks. Result is read only after the
				// dialog closes.
				frmProgressSimple progress = new frmProgressSimple();
				progress.Text = operations[0].Caption;
				if (_privateLogger == null)
				{
					_privateLogger = new ProgressLogger(progress, GetVersionControlServer(), ProjectFolder);
				}
				_privateLogger.Progress = progress;
				ExecuteOperations executeAllAction = new ExecuteOperations(parentForm, operations, progress);
				result = executeAllAction.Configure();
				if (result)
				{
					progress.SetOperation(new OperationHandler(executeAllAction.DoIt));
					progress.ShowDialog(parentForm);
					result = executeAllAction.Result;
				}
			}
			else
			{
				ExecuteOperations action = new ExecuteOperations(parentForm, operations, null);
				result = action.Configure();
				if (result)
				{
					// Without a dialog, DoIt runs on the calling thread. A ThreadAbortException is
					// rethrown, and any other exception becomes a false result.
					try
					{
						action.DoIt();
						result = action.Result;
					}
					catch (ThreadAbortException)
					{
						throw;
					}
					catch
					{
						result = false;
					}
				}
			}

			return result;
		}


		/// <summary>
		/// The using block disposes the operation after it runs. When the factory returns null,
		/// using skips disposal and the method returns false without calling Execute. The two
		/// methods below follow the same pattern for multi-file and single-file operations.
		/// </summary>
		public bool ExecuteProjectOperation<T>(Form parentForm, bool throwError) where T : class,IVersionControlOperation
		{
			using (T operation = GetProjectOperation<T>(throwError))
			{
				if (operation == null)
					return false;
				return Execute(parentForm, new IVersionControlOperation[] { operation });
			}
		}

		public bool ExecuteMultiFileOperation<T>(Form parentForm, string[] paths, bool throwError) where T : class,IMultiVersionControlOperation
		{
			using (T operation = GetFileOperation<T>(paths, throwError))
			{
				if (operation == null)
					return false;
				return Execute(parentForm, new IVersionControlOperation[] { operation });
			}
		}

		public bool ExecuteFileOperation<T>(Form parentForm, string filePath, bool throwError) where T : class,IVersionControlOperation
		{
			using (T operation = GetFileOperation<T>(filePath, throwError))
			{
				if (operation == null)
					return false;
				return Execute(parentForm, new IVersionControlOperation[] { operation });
			}
		}

		/// <summary>
		/// Follows IsCheckedOutByCurrentUser: false when offline, and true for a path that is not
		/// in the cache.
		/// </summary>
		public bool CanModify(string filename)
		{
			return IsCheckedOutByCurrentUser(filename);
		}

		/// <summary>
		/// Does nothing offline. Online, it pends a non-recursive add and then refreshes that path,
		/// so the cache and the provider event show the new state.
		/// </summary>
		public void AddDocument(string fileName, bool isNew)
		{
			if (IsOffline)
				return;
			GetWorkspace().PendAdd(fileName, false);
			RefreshFile(fileName);
		}

		public bool CanAddDocument(string fileName, bool isNew, out System.Exception ex)
		{
			return CheckPath(fileName, out ex);
		}

		/// <summary>
		/// Rejects any path containing ';' with a message built from Const.IllegalChars. It then
		/// runs the TFS dollar-sign check. Any exception is returned through ex instead of being
		/// thrown, and the result is true only when both checks pass.
		/// </summary>
		public static bool CheckPath(string fileName, out System.Exception ex)
		{
			ex = null;
			if (fileName.Contains(";"))
			{
				ex = new Exception(string.Format(Const.IllegalChars, fileName));
				return false;
			}
			try
			{
				VersionControlPath.CheckForIllegalDollarInPath(fileName);
			}
			catch (Exception e)
			{
				ex = e;
				return false;
			}
			return true;
		}

		public bool RemoveDocument(string fileName)
		{
			if (IsOffline)
			{
				// Offline removal bypasses TFS entirely: the read-only flag is cleared so
				// File.Delete can remove the file, and the result is true.
				FileAttributes attributes = File.GetAttributes(fileName);
				attributes &= ~FileAttributes.ReadOnly;
				File.SetAttributes(fileName, attributes);
				File.Delete(fileName);
				return true;
			}
			// A pending add is undone instead of pended as a delete. Otherwise a delete is pended,
			// and the result is true when at least one change was pended.
			if (IsAdded(fileName))
			{
				return UndoCheckOut(null, null, fileName);
			}
			else
			{
				bool result = GetWorkspace().PendDelete(fileName) > 0;
				RefreshFile(fileName);
				return result;
			}
		}

		public bool RenameDocument(string oldFileName, string newFileName)
		{
			// Returns false offline without touching the disk.
			if (IsOffline)
				return false;
			bool result;
			if (IsAdded(oldFileName))
			{
				// A pending add cannot be renamed here, so it is undone and re-added under the new
				// name; both calls must report exactly one change. Existing items use PendRename,
				// which must also report one change.
				result = GetWorkspace().Undo(oldFileName) == 1;
				result &= GetWorkspace().PendAdd(newFileName) == 1;
			}
			else
				result = GetWorkspace().PendRename(oldFileName, newFileName) == 1;
			// The old key is dropped so the cache does not keep an entry for a name that no longer
			// exists. Only the new name is refreshed.
			if (m_VersionInfo.ContainsKey(oldFileName))
				m_VersionInfo.Remove(oldFileName);
			RefreshFile(newFileName);
			return result;
		}

		/// <summary>
		/// Returns true at once when version control is already on. With backup set, it turns the
		/// flag on between the before and after status events and does not contact the server.
		/// Otherwise it asks to go online, then tries to lock the project file. If that is declined
		/// or fails, it offers to get the latest version. If nothing succeeds, it reverts to
		/// offline and returns false.
		/// </summary>
		public bool SetVersionControl(bool confirm, bool backup)
		{
			if (!GetVersionControl())
			{
				if (backup)
				{
					TeamEventArgs e = new TeamEventArgs(ProjectFullPath, TeamCommand.ShareProject);
					e.NeedReload = true;
					VersionControlProvider.FireBeforeChangeStatus(this, e, true);
					// Set before SaveVersionControlFlag because that method writes the value of
					// GetVersionControl(), which reads this field.
					_versionControl = true;
					SaveVersionControlFlag();
					VersionControlProvider.FireStatusChanged(this, e, true);
				}
				else
				{
					bool result = false;
					bool getLatest = false;
					if (MsgBox(_parentForm, Const.PromptBeforeGoOnline, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// The flag is turned on for the connect attempt and reset to false if
						// GoOnline fails.
						_versionControl = true;
						if (!GoOnline((Form)_parentForm,null,ProjectVCPath))
						{
							_versionControl = false;
							return false;
						}
						if (_privateLogger != null)
							_privateLogger.ShowErrorMessages = false;
						// An existing check-out is strengthened with a check-in lock; otherwise
						// the project file is checked out with a check-out lock. Logger error
						// dialogs are suppressed meanwhile, and GetLastError supplies the failure
						// text afterwards.
						if (IsCheckedOutByCurrentUser(ProjectVCPath))
							result = Lock((Form)_parentForm,null, new string[] { ProjectVCPath }, LockLevel.CheckIn);
						else
							result = CheckOut((Form)_parentForm,null, new string[] { ProjectVCPath }, LockLevel.Checkout);

						if (_privateLogger != null)
							_privateLogger.ShowErrorMessages = true;

						// The get-latest offer defaults to No (Button2). It is also asked when the
						// user declines to go online.
						if (!result)
							getLatest = MsgBox(_parentForm, string.Format(Const.UnsuccessfulLock, GetLastError()), MessageBoxButtons.YesNo,
								MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
					}
					else
						getLatest = MsgBox(_parentForm, Const.PromptGetLatestVersion, MessageBoxButtons.YesNo,
							MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;

					// result is true only when the lock or check-out succeeded. In that case the
					// get-latest and revert steps are skipped, and the method refreshes the
					// project file and saves the flag.
					if (!result)
					{
						if (getLatest)
						{
							if (IsOffline)
							{
								_versionControl = true;
								if (!GoOnline((Form)_parentForm, null, ProjectVCPath))
								{
									_versionControl = false;
									return false;
								}
							}
							// Forces a full get of the project file with GetAll and Overwrite,
							// replacing the local copy even if the workspace thinks it is current.
							result = GetSpecificVersion((Form)_parentForm, null, new string[] { ProjectVCPath }, VersionSpec.Latest, GetOptions.GetAll | GetOptions.Overwrite);
						}
						if (!result)
						{
							// When still online after a failure, the flag is cleared, the project
							// goes offline, and any last error is shown as a warning.
							if (!IsOffline)
							{
								_versionControl = false;
								GoOffline((Form)_parentForm, null, ProjectVCPath);
								string error = GetLastError();
								if (!string.IsNullOrEmpty(error))
									MsgBox(_parentForm, error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
							return false;
						}
					}
					RefreshFile(ProjectVCPath);
					SaveVersionControlFlag();
				}

			}
			return true;
		}

		/// <summary>
		/// Does nothing and returns true when version control is already off. The confirmation
		/// defaults to No. The flag is saved as off and the project is copied to BackupPath.
		/// Without backup, the project is also forced offline and refreshed locally.
		/// </summary>
		public bool RemoveVersionControl(bool confirm, bool backup)
		{
			if (GetVersionControl())
			{
				if (confirm && MsgBox(_parentForm, Const.CautionBeforeUnrestrictedEditing, MessageBoxButtons.YesNo,
					MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
					return false;
				_versionControl = false;
				SaveVersionControlFlag();
				VersionControlProvider.BackupProject(ProjectFullPath, BackupPath);

				if (!backup)
				{
					SetIsOffline(true);
					Refresh(_parentForm, true, false);
				}
			}
			return true;
		}

		/// <summary>
		/// Asks for confirmation, defaulting to No. Online, it releases the current user's locks,
		/// deletes the workspace mapping for the project folder, and then lets the provider remove
		/// the version-control data. A failed unlock stops the removal, while a mapping error is
		/// only shown. DeleteTeamAuthoring fires only when the provider reports success.
		/// </summary>
		public bool PermanentlyRemoveVersionControl()
		{
			if (MsgBox(_parentForm, Const.CautionPermanentlyRemoveVC, MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
				return false;
			if (!IsOffline)
			{
				bool flag = false;
				Workspace workspace = GetWorkspace();
				List<string> filesToUndoLock = new List<string>();
				foreach (KeyValuePair<string, VersionInfo> item in m_VersionInfo)
				{
					VersionInfo info = item.Value;
					if ((info.MyChange & ChangeType.Lock) == ChangeType.Lock)
					{
						// The prompt can appear only at the first locked entry, because flag
						// becomes true after a Yes. Declining there leaves the list empty, so no
						// unlock runs but the mapping is still removed.
						if (!flag && MsgBox(_parentForm, Const.ProjectHaveLocks, MessageBoxButtons.YesNo,
							MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
							break;
						flag = true;
						filesToUndoLock.Add(item.Key);
					}
				}

				if (filesToUndoLock.Count > 0)
				{
					OpUnlock action = new OpUnlock(this,true, null);
					action.Files = filesToUndoLock.ToArray();
					if (!Execute((Form)_parentForm, new IVersionControlOperation[] { action }))
						return false;
				}

				try
				{
					// Only the working folder that contains ProjectFolder is deleted.
					if (workspace.IsLocalPathMapped(ProjectFolder))
					{
						WorkingFolder folder = workspace.TryGetWorkingFolderForLocalItem(ProjectFolder);
						if (folder != null)
							workspace.DeleteMapping(folder);
					}
				}
				catch (ThreadAbortException)
				{
					throw;
				}
				catch (Exception e)
				{
					MsgBox(_parentForm, e.Message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			bool result = VersionControlProvider.PermanentlyRemoveVersionControl(ProjectFolder);
			if (result)
				VersionControlProvider.FireStatusChanged(this, new TeamEventArgs(ProjectPath, TeamCommand.DeleteTeamAuthoring), true);
			return result;
		}

		/// <summary>
		/// Reads /ts/versioncontrol once. A missing node means enabled, and that default is written
		/// back at once. SaveVersionControlFlag calls this method again, but the field is already
		/// set, so the calls do not recurse.
		/// </summary>
		public bool GetVersionControl()
		{
			if (_versionControl == null)
			{
				string projectSettingsPath = Path.Combine(ProjectFolder, "D2HTeamInfo\\TeamSettings");
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(projectSettingsPath);
				XmlNode versionControlNode = doc.SelectSingleNode("/ts/versioncontrol");
				if (versionControlNode == null)
				{
					_versionControl = true;
					SaveVersionControlFlag();
				}
				else
				{
					_versionControl = versionControlNode.InnerText == "1";
				}
			}

			return _versionControl.Value;
		}

		/// <summary>
		/// Follows the same scan as GetUsers but returns localized change-type names instead of
		/// user names. The current user's change comes first, then at most one other entry, then
		/// the list separator and Const.More.
		/// </summary>
		public string GetStatusString(string filePath)
		{
			string result = string.Empty;
			filePath = ConvertLocalFilenameToTFS(filePath);
			filePath = string.IsNullOrEmpty(filePath) ? ProjectVCPath : filePath;
			if (!m_VersionInfo.ContainsKey(filePath))
				return result;
			VersionInfo info = m_VersionInfo[filePath];
			string user = GetServer().AuthenticatedUserName;
			string workspace = GetWorkspace().Name;
			ChangeType type = info.GetChangesInfo(user, workspace)._ChangeType;
			if (type != ChangeType.None)
			{
				result = PendingChange.GetLocalizedStringForChangeType(type, true);
			}
			foreach (VersionInfo.ChangesInfo item in info.GetChangesInfo())
			{
				if ((item._ChangeType != ChangeType.None && string.Compare(item._User, user, true) != 0) || string.Compare(item._Workspace, workspace, true) != 0)
				{
					if (string.IsNullOrEmpty(result))
					{
						result = PendingChange.GetLocalizedStringForChangeType(item._ChangeType, true);
					}
					else
					{
						string listSeparator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
						result = String.Format("{0}{1} {2}", result, listSeparator, Const.More);
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Defaults to the LockStatus1 text for "no lock". If the item has no lock, the loop walks
		/// up through parent directories while each one is mapped in the workspace and takes the
		/// first lock it finds. For example, an unlocked C:\P\a\b.htm under a locked C:\P\a reports
		/// the lock and owner of C:\P\a.
		/// </summary>
		public string GetLockStatusString(string filePath)
		{
			string result = string.Format(Const.LockStatus1, PendingChange.GetLocalizedStringForLockLevel(LockLevel.None));
			filePath = ConvertLocalFilenameToTFS(filePath);
			filePath = string.IsNullOrEmpty(filePath) ? ProjectVCPath : filePath;
			VersionInfo info;
			if (!m_VersionInfo.TryGetValue(filePath, out info))
				return result;
			string user;
			LockLevel lockLevel;
			info.GetLock(out lockLevel, out user);

			string path = Path.GetDirectoryName(filePath);
			// The loop stops at the first ancestor that is not mapped, so locks above the
			// workspace mapping are never reported.
			while (lockLevel == LockLevel.None && GetWorkspace().IsLocalPathMapped(path))
			{
				if (m_VersionInfo.TryGetValue(path, out info))
				{
					info.GetLock(out lockLevel, out user);
				}
				path = Path.GetDirectoryName(path);
			}

			if (lockLevel != LockLevel.None)
				result = string.Format(Const.LockStatus2, PendingChange.GetLocalizedStringForLockLevel(lockLevel), GetDisplayName(user));

			return result;
		}

		/// <summary>
		/// Checks in priority order: my add, then my lock, then any other change of mine. After
		/// those, info.ChangeType, which covers all users, gives locked-by-another or
		/// checked-out-by-another. Otherwise the item is checked in. An uncached path gives an
		/// empty string.
		/// </summary>
		public string GetStatusDescription(string filePath)
		{
			filePath = ConvertLocalFilenameToTFS(filePath);
			filePath = string.IsNullOrEmpty(filePath) ? ProjectVCPath : filePath;
			if (!m_VersionInfo.ContainsKey(filePath))
				return string.Empty;

			VersionInfo info = m_VersionInfo[filePath];
			string user = GetServer().AuthenticatedUserName;
			string workspace = GetWorkspace().Name;
			VersionInfo.ChangesInfo userChange = ((VersionInfo)info).GetChangesInfo(user, workspace);
			// An add that also carries a lock still reports Added, because this test runs first.
			if ((userChange._ChangeType & ChangeType.Add) == ChangeType.Add)
				return Const.StatusDescription.Added;
			if ((userChange._ChangeType & ChangeType.Lock) == ChangeType.Lock)
				return Const.StatusDescription.LockedByMe;
			if ((userChange._ChangeType & ChangeType.Rename) == ChangeType.Rename
				|| (userChange._ChangeType & ChangeType.Branch) == ChangeType.Branch
				|| (userChange._ChangeType & ChangeType.Delete) == ChangeType.Delete
				|| (userChange._ChangeType & ChangeType.Edit) == ChangeType.Edit
				|| (userChange._ChangeType & ChangeType.Encoding) == ChangeType.Encoding
				|| (userChange._ChangeType & ChangeType.Undelete) == ChangeType.Undelete
				|| (userChange._ChangeType & ChangeType.Merge) == ChangeType.Merge)
				return Const.StatusDescription.CheckedOutByMe;
			// Reached only when none of the listed flags are in the current user's own change.
			if (info.ChangeType > ChangeType.None)
			{
				if ((info.ChangeType & ChangeType.Lock) == ChangeType.Lock)
					return Const.StatusDescription.LockedByAnother;
				return Const.StatusDescription.CheckedOutByAnother;
			}
			return Const.StatusDescription.CheckedIn;
		}


		/// <summary>
		/// Returns the local changeset number as text, or null for an uncached path; an empty name
		/// means the project file.
		/// </summary>
		public String GetVersionString(string filePath)
		{
			filePath = ConvertLocalFilenameToTFS(filePath);
			string tmp = string.IsNullOrEmpty(filePath) ? ProjectVCPath : filePath;
			VersionInfo info;
			if (m_VersionInfo.TryGetValue(tmp, out info))
			{
				return info.VersionLocal.ToString();
			}
			return null;
		}

		public DateTime? GetLastCheckinDate(string filePath)
		{
			filePath = ConvertLocalFilenameToTFS(filePath);
			string tmp = string.IsNullOrEmpty(filePath) ? ProjectVCPath : filePath;
			VersionInfo info;
			if (m_VersionInfo.TryGetValue(tmp, out info))
			{
				return info.CheckinDate;
			}
			return null;
		}

		public int GridColumnWidth(string colName, int defaultWidth)
		{
			return defaultWidth;
		}

		/// <summary>
		/// Returns null offline and StateImages.None for uncached paths. The switch matches only
		/// single change types, plus Branch with Encoding. Combined flags fall to the default
		/// branch, where Merge wins over Add. For example, Edit|Rename matches no case and ends as
		/// CheckedOut.
		/// </summary>
		public Image GetStateImage(string filePath)
		{
			if (IsOffline)
				return null;

			filePath = ConvertLocalFilenameToTFS(filePath);
			filePath = string.IsNullOrEmpty(filePath) ? ProjectVCPath : filePath;
			if (!m_VersionInfo.ContainsKey(filePath))
				return StateImages.None;
			VersionInfo info = m_VersionInfo[filePath];
			string user = GetServer().AuthenticatedUserName;
			string workspace = GetWorkspace().Name;
			VersionInfo.ChangesInfo userChange = ((VersionInfo)info).GetChangesInfo(user, workspace);
			ChangeType type = userChange._ChangeType;

			switch (type)
			{
				default:
					if ((type & ChangeType.Merge) == ChangeType.Merge)
						return StateImages.Merged;
					if ((type & ChangeType.Add) == ChangeType.Add)
						return StateImages.Added;
					break;
				case ChangeType.Rename:
					return StateImages.Renamed;
				case ChangeType.Delete:
					return StateImages.Deleted;
				case ChangeType.Undelete:
					return StateImages.Undeleted;
				case ChangeType.Branch:
				case ChangeType.Branch | ChangeType.Encoding:
					return StateImages.Branched;
			}

			// Any remaining own change means checked out. Next, a change by anyone else means
			// checked out by another. A known check-in date means checked in. An item that has
			// never been checked in gets None.
			if (type != ChangeType.None)
				return StateImages.CheckedOut;

			if (info.ChangeType != ChangeType.None)
				return StateImages.CheckedOutAnother;

			if (info.CheckinDate != DateTime.MinValue)
				return StateImages.CheckedIn;
			return StateImages.None;
		}

		/// <summary>
		/// An empty name is never a folder. Offline or uncached paths fall back to Directory.Exists
		/// on the converted path, and online cached paths use the stored IsFolder.
		/// </summary>
		public bool IsFolder(string path)
		{
			path = ConvertLocalFilenameToTFS(path);
			if (string.IsNullOrEmpty(path)) return false;
			VersionInfo info;
			if (IsOffline || !m_VersionInfo.TryGetValue(path, out info))
				return Directory.Exists(path);
			return info.IsFolder;
		}

		/// <summary>
		/// True as soon as one path is a folder; null or empty input gives false.
		/// </summary>
		public bool HasFolder(string[] paths)
		{
			if (paths == null || paths.Length == 0)
				return false;
			bool result = false;
			for (int i = 0; i < paths.Length && !result; i++)
			{
				if (IsFolder(paths[i]))
					result |= true;
			}
			return result;
		}

		/// <summary>
		/// Counts only the current user's Add, Delete, Edit, Merge, Rename or Undelete. A lock-only
		/// or branch-only change gives false. Unlike the array overloads, this overload does not
		/// test IsOffline.
		/// </summary>
		public bool HasPendingChanges(string file)
		{
			file = ConvertLocalFilenameToTFS(file);
			if (string.IsNullOrEmpty(file))
				return false;
			VersionInfo versionInfo;

			if (m_VersionInfo.TryGetValue(file, out versionInfo) &&
				(versionInfo.GetChangesInfo(GetServer().AuthenticatedUserName, GetWorkspace().Name)._ChangeType
					& (ChangeType.Add | ChangeType.Delete | ChangeType.Edit | ChangeType.Merge |
						ChangeType.Rename | ChangeType.Undelete)) > 0)
				return true;
			return false;
		}

		/// <summary>
		/// True only when every path has pending changes. It stops at the first path without any,
		/// and gives false offline or for null or empty input.
		/// </summary>
		public bool HasPendingChanges(string[] paths)
		{
			if (IsOffline || paths == null || paths.Length == 0)
				return false;
			bool result = true;
			for (int i = 0; i < paths.Length && result != false; i++)
			{
				if (!HasPendingChanges(paths[i]))
					result = false;
			}
			return result;
		}

		/// <summary>
		/// True when at least one path has pending changes; false offline or for null or empty
		/// input.
		/// </summary>
		public bool HasAtLeastOnePendingChanges(string[] paths)
		{
			if (IsOffline || paths == null || paths.Length == 0)
				return false;
			bool result = false;
			for (int i = 0; i < paths.Length && !result; i++)
			{
				if (HasPendingChanges(paths[i]))
					result = true;
			}
			return result;
		}

		/// <summary>
		/// Treats a writable file on disk as edited offline. It works regardless of the offline
		/// flag, and File.GetAttributes throws for a path that does not exist.
		/// </summary>
		public bool HasAtLeastOneOfflineChanges(string[] paths)
		{
			if (paths == null || paths.Length == 0)
				return false;
			foreach (string path in paths)
			{
				if ((File.GetAttributes(path) & FileAttributes.ReadOnly) != FileAttributes.ReadOnly)
					return true;
			}
			return false;
		}
		/// <summary>
		/// True when the current user holds a lock on at least one path; false offline or for null
		/// or empty input.
		/// </summary>
		public bool HasLockFile(string[] paths)
		{
			if (IsOffline || paths == null || paths.Length == 0)
				return false;
			bool result = false;
			for (int i = 0; i < paths.Length && !result; i++)
			{
				if (IsLockedByCurrentUser(paths[i]))
					result = true;
			}
			return result;
		}

		/// <summary>
		/// Returns false for every path.
		/// </summary>
		public bool IsCheckedOutByAnotherUser(string filePath)
		{
			return false;
		}

		/// <summary>
		/// Uses the path as a cache key without converting it; an empty path means the project
		/// file. Offline gives false, and an uncached path gives true, so CanModify allows files
		/// the cache does not know.
		/// </summary>
		public bool IsCheckedOutByCurrentUser(string filePath)
		{
			if (IsOffline)
				return false;
			string tmp = string.IsNullOrEmpty(filePath) ? ProjectVCPath : filePath;
			VersionInfo info;
			if (!m_VersionInfo.TryGetValue(tmp, out info))
				return true;
			if (info.IsCheckedOutBy(GetServer().AuthenticatedUserName, GetWorkspace().Name))
				return true;
			return false;
		}

		/// <summary>
		/// Requires a cached entry locked by the current user in this workspace; offline or
		/// uncached paths give false.
		/// </summary>
		public bool IsLockedByCurrentUser(string filePath)
		{
			if (IsOffline)
				return false;
			string tmp = string.IsNullOrEmpty(filePath) ? ProjectVCPath : filePath;
			VersionInfo info;
			if (m_VersionInfo.TryGetValue(tmp, out info) && info.IsLocked(GetServer().AuthenticatedUserName, GetWorkspace().Name))
				return true;
			return false;
		}

		/// <summary>
		/// Tests info.ChangeType, not MyChange, so any pending add recorded for the item counts.
		/// Uncached paths give false.
		/// </summary>
		public bool IsAdded(string filePath)
		{
			VersionInfo info = GetVersion(filePath);
			if (info != null && (info.ChangeType & ChangeType.Add) == ChangeType.Add)
				return true;
			return false;
		}

		public bool Contains(string filePath)
		{
			string tmp = string.IsNullOrEmpty(filePath) ? ProjectVCPath : filePath;

			return m_VersionInfo.ContainsKey(tmp);
		}

		/// <summary>
		/// Offline, a read-only file asks Yes/No/Cancel. Yes clears the read-only flag, No opens
		/// the file as is, and Cancel refuses. Online, files outside the cache open freely. Files
		/// not checked out by me show the check-out prompt, where OK allows opening and a chosen
		/// check-out also checks the file out with the selected lock level. Any error is shown and
		/// refuses the open.
		/// </summary>
		public bool CanOpen(string filePath)
		{
			if (IsOffline)
			{
				FileAttributes attributes = File.GetAttributes(filePath);
				if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
				{
					DialogResult result = MsgBox(_parentForm, Const.OpenReadOnlyFile, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
					if (result == DialogResult.Yes)
					{
						try
						{
							File.SetAttributes(filePath, attributes & ~FileAttributes.ReadOnly);
						}
						catch (ThreadAbortException)
						{
							throw;
						}
						catch (Exception e)
						{
							MsgBox(_parentForm, e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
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

			if (!Enabled || !Contains(filePath))
				return true;
			bool retval = false;
			try
			{
				retval = true;
				if (!IsCheckedOutByCurrentUser(filePath))
				{
					TFSPromptCheckOutForm frm = new TFSPromptCheckOutForm(filePath);
					frm.LockLevel = GetDefaultLockLevel();
					if (frm.ShowDialog() == DialogResult.OK)
					{
						if (frm.CheckOut)
						{
							// Runs the same version-file check as the menu commands, through a
							// throwaway check-out operation on the empty name, before any
							// check-out is sent to the server.
							retval = CanPerfomOperation(new OpCheckOut(this,true, "", LockLevel.Checkout));
							if (retval)
							{
								CheckOut(null, null, new string[] { filePath }, frm.LockLevel);
								RefreshFile(filePath);
							}
						}
					}
					else
					{
						retval = false;
					}
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				retval = false;
				MsgBox(_parentForm, e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return retval;
		}

		/// <summary>
		/// Returns a copy of the input. When the project file is included, the version file is
		/// refreshed and appended if it is not the latest or the current user has an edit on it.
		/// This way getting or checking in the project carries the version file with it. A failed
		/// refresh leaves the list unchanged.
		/// </summary>
		public string[] AddDhvFileIfNecessary(string[] files)
		{
			List<string> result = new List<string>(files);
			if (HaveProject(files))
			{
				string dhvPath = GetVersionFileName(true, false);
				if (RefreshFile(dhvPath))
				{
					VersionInfo info = GetVersion(dhvPath);
					if (info != null)
					{
						if (!info.IsLatest || (info.MyChange & ChangeType.Edit) == ChangeType.Edit)
						{
							result.Add(dhvPath);
						}
					}
				}
			}
			return result.ToArray();
		}

		/// <summary>
		/// Offline, every operation is allowed. Check-in, check-out and undo in both single and
		/// multi forms require the local version file to be cached and latest after a refresh.
		/// Otherwise the operation is refused with one of two warnings. Other operations are
		/// allowed.
		/// </summary>
		private bool CanPerfomOperation(TFSOperation operation)
		{
			if (IsOffline)
				return true;
			if (operation is IMultiCheckIn || operation is IMultiCheckOut || operation is IMultiUndoCheckOut ||
				operation is ICheckIn || operation is ICheckOut || operation is IUndoCheckOut)
			{
				string dhvPath = GetVersionFileName(true, false);
				if (!RefreshFile(dhvPath)) return false;
				VersionInfo info = GetVersion(dhvPath);
				if (info != null && info.IsLatest) return true;
				string fileName = GetVersionFileName(true, true);
				// Uses the server form of the version file name. If it exists at the latest
				// version, the project was upgraded on the server; if not, the file is reported
				// missing. Both cases refuse the operation.
				if (GetVersionControlServer().ServerItemExists(fileName, VersionSpec.Latest, DeletedState.NonDeleted, ItemType.File))
					MsgBox(_parentForm, Const.CannotPerfomOperationAsProjectWasUpgraded, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				else
					MsgBox(_parentForm, string.Format(Const.DhvFileIsMissing, fileName), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		public void Disable()
		{
		}

		/// <summary>
		/// True unless the user answers No. The message is formatted with the project folder.
		/// </summary>
		public bool ConfirmRemoveVersionControl()
		{
			string path = ProjectFolder;
			string message = string.Format(Workaround.sProjectAlreadyShared, path);
			return !(MsgBox(_parentForm, message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No);
		}

		public bool GoOnline(Form parentForm, frmProgressSimple progress, string filePath)
		{
			return GoOnline(parentForm, progress, filePath, true);
		}

		/// <summary>
		/// The wait cursor is disposed in finally on every exit. A null workspace stores the
		/// offline state and returns false, while an exception sets only the field and shows the
		/// error. A failed refresh also marks the project offline. When asked, it lists offline
		/// edits in GoOnlineForm: OK pends the checked ones, and cancelling goes offline again. The
		/// return value is !IsOffline.
		/// </summary>
		public bool GoOnline(Form parentForm, frmProgressSimple progress, string filePath, bool showGoOnlineDialog)
		{
			IDisposable wc = Workaround.GetWaitCursor(Const.TryGoOnline);
			try
			{
				Workspace workspace = null;
				try
				{
					workspace = GetWorkspace();
					SetIsOffline(workspace == null);
					if (IsOffline)
						return false;
				}
				catch (ThreadAbortException)
				{
					throw;
				}
				catch (Exception e)
				{
					m_IsOffline = true;
					MsgBox(parentForm, e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				//--- refresh
				string[] resolvableConflicts;
				// The refresh runs with scanChanges off, so edits made offline are not pended
				// here. They are collected next and offered in the dialog, or left unpended when
				// the dialog is suppressed.
				if (!Refresh(parentForm, false, true, false, out resolvableConflicts))
				{
					m_IsOffline = true;
					return false;
				}

				//---
				if (showGoOnlineDialog)
				{
					Dictionary<string, ChangeType> changes = GetOfflineChanges();
					if (changes.Count > 0)
					{
						GoOnlineForm dlg = new GoOnlineForm();
						dlg.Project = this;
						foreach (var change in changes)
							dlg.AddFile(change.Key, change.Value);
						if (dlg.ShowDialog(parentForm) == DialogResult.OK)
						{
							MakeOfflineChanges(dlg.CheckedItems);
						}
						else
						{
							GoOffline(parentForm, progress, ProjectVCPath);
							return !IsOffline;
						}
					}
				}
				VersionControlProvider.FireServerRefreshed(this, EventArgs.Empty);
				return !IsOffline;
			}
			finally
			{
				if (wc != null)
					wc.Dispose();
			}
		}

		/// <summary>
		/// Stores the offline state before clearing the cached workspace and refreshing. Because
		/// Refresh then sees IsOffline, it empties the cache without contacting the server and
		/// fires the server-refreshed event. Returns true.
		/// </summary>
		public bool GoOffline(Form parentForm, frmProgressSimple progress, string filePath)
		{
			SetIsOffline(true);
			m_workspace = null;
			Refresh(parentForm, true, false);
			return true;
		}

		/// <summary>
		/// The before-event uses local names. Cancelling it returns false before the workspace is
		/// touched. The status-changed event fires in finally, even when PendEdit throws, and the
		/// result is true when at least one edit was pended.
		/// </summary>
		public bool CheckOut(Form parentForm, frmProgressSimple progress, string[] files, LockLevel lockLevel)
		{
			bool projIncluded = HaveProject(files);
			Workspace workspace = GetWorkspace();
			TeamEventArgs e = new TeamEventArgs(ConvertTFSFilenamesToLocal(files), TeamCommand.CheckOut);
			VersionControlProvider.FireBeforeChangeStatus(this, e, projIncluded);
			if (e.Cancel)
				return false;
			bool result = true;
			try
			{
				result = workspace.PendEdit(files, RecursionType.None, null, lockLevel) > 0;
			}
			finally
			{
				VersionControlProvider.FireStatusChanged(this, e, projIncluded);
			}
			return result;
		}

		/// <summary>
		/// A lock level of None removes the lock, and Lock then reports the event as Unlock.
		/// </summary>
		public bool Unlock(Form parentForm, frmProgressSimple progress, string[] files)
		{
			return Lock(parentForm, progress, files, LockLevel.None);
		}

		/// <summary>
		/// The event's command is Lock or Unlock depending on the lock level. A cancelled
		/// before-event returns false, and the status-changed event fires in finally. The result is
		/// true when SetLock changed at least one item.
		/// </summary>
		public bool Lock(Form parentForm, frmProgressSimple progress, string[] files, LockLevel lockLevel)
		{
			Workspace workspace = GetWorkspace();
			bool projIncluded = HaveProject(files);
			TeamEventArgs e = new TeamEventArgs(ConvertTFSFilenamesToLocal(files), lockLevel == LockLevel.None ? TeamCommand.Unlock : TeamCommand.Lock);
			VersionControlProvider.FireBeforeChangeStatus(this, e, projIncluded);
			if (e.Cancel)
				return false;
			try
			{
				return workspace.SetLock(files, lockLevel) > 0;
			}
			finally
			{
				VersionControlProvider.FireStatusChanged(this, e, projIncluded);
			}
		}

		public bool ViewHistory(Form parentForm, frmProgressSimple progress, string filePath)
		{
			return true;
		}

		/// <summary>
		/// Handles only Word sources, and returns false otherwise so Compare falls back to the
		/// visual diff. With no source version, the local file is the source. Otherwise both
		/// versions are downloaded to the temp folder under names built by VersionSpec.Format with
		/// colons removed, which Windows file names cannot contain. The target name gets an extra
		/// "T" so it differs from the source name even when both versions format alike.
		/// </summary>
		internal bool CompareWordDocs(string sourcePath, VersionSpec sourceVersion, string serverPath, VersionSpec targetVersion)
		{
			string ext;
			if (Util.IsWordSource(sourcePath, out ext))
			{
				string sourceFile = (sourceVersion == null) ? sourcePath :
					Path.Combine(Path.GetTempPath(),
						sourceVersion.Format(Path.GetFileNameWithoutExtension(sourcePath)).Replace(":", "") + ext);
				string targetFile = Path.Combine(Path.GetTempPath(), 
					targetVersion.Format(Path.GetFileNameWithoutExtension(sourcePath))
						.Replace(":", "") + "T" + ext);
				if (sourceVersion != null)
					GetVersionControlServer().DownloadFile(serverPath, 0, sourceVersion, sourceFile);
				GetVersionControlServer().DownloadFile(serverPath, 0, targetVersion, targetFile);
				Workaround.WordDocsCompare(targetFile, sourceFile, null);
				return true;
			}
			return false;
		}

		/// <summary>
		/// An empty path compares the project file. With no target version, the cached local
		/// changeset is used, so the path must be in the cache. Comparing the project first
		/// re-exports it to XML so the file on disk matches the open project. With no source
		/// version, the local file is diffed against the server version.
		/// </summary>
		internal bool Compare(Form parentForm, string filePath, VersionSpec sourceVersion, VersionSpec targetVersion)
		{
			string tmp = string.IsNullOrEmpty(filePath) ? ProjectVCPath : filePath;
			if (targetVersion == null)
				targetVersion = new ChangesetVersionSpec(m_VersionInfo[tmp].VersionLocal);
			if (string.IsNullOrEmpty(filePath) && !ProjectExchange(parentForm, true, false))
				return false;
			string fileserverPath = GetWorkspace().GetServerItemForLocalItem(tmp);
			if (!CompareWordDocs(tmp, sourceVersion, fileserverPath, targetVersion))
				Difference.VisualDiffFiles(GetVersionControlServer(), sourceVersion == null ? tmp
					: fileserverPath, sourceVersion, fileserverPath, targetVersion);
			return true;
		}

		/// <summary>
		/// Logs to the progress dialog when one is given, then gets the latest version with no
		/// extra options.
		/// </summary>
		public bool GetLatestVersion(Form parentForm, frmProgressSimple progress, string[] files)
		{
			if (progress != null) progress.WriteLine(Const.Messages.GetLatestVersion, LogLevel.Info);
			return GetSpecificVersion(parentForm, progress, files, VersionSpec.Latest, GetOptions.None);
		}

		internal bool GetSpecificVersion(Form parentForm, frmProgressSimple progress, string[] files, VersionSpec versionSpec, GetOptions options)
		{
			// Adds the version file when the project file is among the requested files.
			files = AddDhvFileIfNecessary(files);
			bool projectChanged = false;
			Workspace workspace = GetWorkspace();
			//--- Get changed list
			System.Collections.Generic.List<String> changedListList = new System.Collections.Generic.List<String>();
			// Directories are expanded into their files only for the event's file list. The get
			// request itself still uses the original paths with full recursion. For example, a
			// folder holding a.htm and sub\b.htm adds both files to the event.
			foreach (string p in files)
			{
				// Skip files
				if (!System.IO.Directory.Exists(p))
				{
					changedListList.Add(p);
					continue;
				}
				// Recursively descend folders
				foreach (string f in System.IO.Directory.GetFiles(p, "*", System.IO.SearchOption.AllDirectories))
					changedListList.Add(f);
			}

			//--- notify provider
			TeamEventArgs e = new TeamEventArgs(ConvertTFSFilenamesToLocal(changedListList.ToArray()), TeamCommand.Get);
			// Removes the project file from files, matching without case, and reports whether it
			// was present, so it can be fetched on its own first.
			bool fileProj = HaveProject(files, out files);
			VersionControlProvider.FireBeforeChangeStatus(this, e, fileProj);
			if (e.Cancel)
				return false;
			try
			{
				//--- make request
				GetStatus status;
				// The project file is fetched alone and without recursion. If anything changed,
				// its conflicts are merged into the open project, and a failed merge returns false
				// after the finally block runs.
				if (fileProj)
				{
					projectChanged = !workspace.Get(new GetRequest(ProjectVCPath, RecursionType.None, versionSpec), options).NoActionNeeded;
					if (projectChanged)
						if (!ResolveProjectVCFileConflicts(progress ?? parentForm)) return false;
				}
				if (files.Length > 0)
				{
					// When the project did not change and the get needed no action, the method
					// returns early. The finally block still refreshes and fires events.
					status = workspace.Get(GetRequest.FromStrings(files, RecursionType.Full, versionSpec), options);
					ShowGetStatus(progress ?? parentForm, status, projectChanged, files);
					if (!projectChanged && status.NoActionNeeded)
						return true;
				}
				else if (!projectChanged)
					MsgBox(progress ?? parentForm, Const.FilesUpToDate , MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			finally
			{
				//--- notify provider
				Refresh(parentForm, !projectChanged, false, false, out files);
				// files now holds the paths whose cache entries changed during the refresh, not
				// the requested paths. The server-refreshed event fires only when the project did
				// not change, and a reload is requested when it did.
				e = new TeamEventArgs(files, TeamCommand.Get);
				e.HasChanges = true;
				e.NeedReload = projectChanged;
				VersionControlProvider.FireStatusChanged(this, e, fileProj);
			}
			return true;
		}

		/// <summary>
		/// Adds the version file when needed. A project check-in first exports the open project to
		/// XML so the committed file has the current content. After it succeeds, the timestamp
		/// field in ProjectDb is cleared and a reload is requested. Checking in nothing gives a
		/// warning but still returns true.
		/// </summary>
		public bool CheckIn(Form parentForm, frmProgressSimple progress, string[] files, string comment)
		{
			files = AddDhvFileIfNecessary(files);
			bool projectChanged = HaveProject(files);
			TeamEventArgs e = new TeamEventArgs(ConvertTFSFilenamesToLocal(files), TeamCommand.CheckIn);
			VersionControlProvider.FireBeforeChangeStatus(this, e, projectChanged);
			if (e.Cancel)
				return false;
			try
			{
				if (projectChanged && !ProjectExchange(parentForm, true, false))
					return false;
				int changes = GetWorkspace().CheckIn(GetWorkspace().GetPendingChanges(files), comment);
				if (changes == 0)
					MsgBox(progress ?? parentForm, Const.NoChangesToCheckIn, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if (projectChanged)
				{
					ProjectDb projDb = new ProjectDb(ProjectFullPath, null);
					using (projDb)
						projDb.ClearTimeStampField();
					e.NeedReload = true;
				}
				return true;
			}
			catch (CheckinException ce)
			{
				// Conflict items are mapped to local paths and queried again. If conflicts remain,
				// the project file is merged first and any other files go to the conflict dialog;
				// either way the user is told to resolve conflicts. Otherwise the exception is
				// rethrown, and the status event still fires in finally.
				if (ce.Conflicts.Length > 0)
				{
					Workspace workspace = GetWorkspace();
					string[] conflictedFiles = new string[ce.Conflicts.Length];
					for (int f = 0; f < ce.Conflicts.Length; f++)
					{
						conflictedFiles[f] = workspace.GetLocalItemForServerItem(ce.Conflicts[f].ServerItem);
					}
					if (GetWorkspace().QueryConflicts(conflictedFiles, false).Length > 0)
					{
						if (HaveProject(conflictedFiles, out conflictedFiles))
						{
							if (!ResolveProjectVCFileConflicts(parentForm ?? progress))
							{
								MsgBox(progress ?? parentForm, Const.CheckInResolveConflicts, MessageBoxButtons.OK, MessageBoxIcon.Warning);
								return false;
							}
							e.NeedReload = true;
						}
						bool result = true;
						if (conflictedFiles.Length > 0)
							result = ResolveConflicts(parentForm ?? progress, conflictedFiles);
						MsgBox(progress ?? parentForm, Const.CheckInResolveConflicts, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return result;
					}
					throw ce;
				}
				throw ce;
			}
			finally
			{
				VersionControlProvider.FireStatusChanged(this, e, projectChanged);
			}
		}

		/// <summary>
		/// UpgradeActionRequired.None returns true at once. Every path first needs an up-to-date
		/// cache or a successful get-latest. UpgradeServer checks out the files with a check-out
		/// lock, writes the new version number into the version file and checks it in. Other
		/// actions only write the number locally after making sure the version file is checked out.
		/// Each failing stage sets its own warning.
		/// </summary>
		public bool UpgradeProject(Form parentForm, frmProgressSimple progress, string[] files,UpgradeActionRequired action)
		{
			if(action== UpgradeActionRequired.None)
				return true;
			bool result = true;
			try
			{
				string msg = "";
				result = IsUpToDate() ||  GetLatestVersion(parentForm, progress, files);

				string dhvPath = GetVersionFileName(true, false);
				if (!result)
					msg = Const.GetLatestVersionBeforeUpgrade;
				if (action == UpgradeActionRequired.UpgradeServer && result)
				{
					// The check-out is skipped only when the project file and the version file are
					// both checked out and locked by the current user.
					bool skip = IsCheckedOutByCurrentUser(ProjectVCPath) && IsCheckedOutByCurrentUser(dhvPath)
						&& IsLockedByCurrentUser(ProjectVCPath) && IsLockedByCurrentUser(dhvPath);
					result = skip || CheckOut(parentForm, progress, files, LockLevel.Checkout);
					if (!result)
						msg = Const.LockProjectBeforeUpgrade;
					else
					{
						// increment version in DHV file
						SetVersionNumber(dhvPath, Workaround.ProjectVersion);
						result = CheckIn(parentForm, progress, files, Const.UpgradeProjectComment);
						if (!result)
							msg = Const.CannotCheckinProjectBeforeUpgrade;
					}
				}
				else if (result)
				{
					if (!IsCheckedOutByCurrentUser(dhvPath))
						CheckOut(parentForm, progress, new string[] { dhvPath }, LockLevel.Checkout);
					// increment version in DHV file
					SetVersionNumber(dhvPath, Workaround.ProjectVersion);
				}
				if (!string.IsNullOrEmpty(msg))
					MsgBox(progress ?? parentForm, msg, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				result = false;
				MsgBox(progress ?? parentForm, e.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// The outcome is written to TeamSettings. Failure stores the numeric action in
			// /ts/upgradeproject, creating the node if needed, and success removes the node.
			// Errors here are ignored except thread aborts.
			try
			{
				string projectSettingsPath = Path.Combine(ProjectFolder, "D2HTeamInfo\\TeamSettings");
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(projectSettingsPath);
				XmlNode versionControlNode = doc.SelectSingleNode(string.Format("/{0}/{1}", "ts", "upgradeproject"));
				if (!result)
				{
					if (versionControlNode == null)
					{
						versionControlNode = doc.CreateElement("upgradeproject");
						doc.DocumentElement.AppendChild(versionControlNode);
					}
					versionControlNode.InnerXml = ((int)action).ToString();
				}
				else
				{
					if (versionControlNode != null)
					{
						doc.DocumentElement.RemoveChild(versionControlNode);
					}
				}
				doc.Save(projectSettingsPath);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch
			{
			}
			return result;
		}

		//--- d2hx - XML
		//---------------------------------------------------------------------
		internal bool ProjectExchange(Form parentForm, bool toXml, bool withMerge)
		{
			return ProjectExchange(parentForm, toXml, withMerge, null, null);
		}

		/// <summary>
		/// Converts the project in one of three ways. With toXml, the project is written to
		/// ProjectVCPath, with the read-only flag cleared for the write and the original attributes
		/// restored before any error is thrown. With withMerge, an XML file is merged into the open
		/// project. Otherwise the project is rebuilt from ProjectVCPath without merging. A progress
		/// window owner gets a log line first.
		/// </summary>
		internal bool ProjectExchange(Form parentForm, bool toXml, bool withMerge, string sourceD2HX, string targetD2HX)
		{
			if (parentForm is frmProgress)
				((frmProgress)parentForm).WriteLine("Prepare Project", LogLevel.Info);
			if (toXml)
			{
				FileAttributes attributes = File.GetAttributes(ProjectVCPath);
				File.SetAttributes(ProjectVCPath, attributes & ~FileAttributes.ReadOnly);
				Exception e = Workaround.ConvertProjectToXml(ProjectPath, ProjectVCPath);
				File.SetAttributes(ProjectVCPath, attributes);
				if (e != null)
					throw e;
				return true;
			}
			else if (withMerge)
			{
				//--- save backup copy
				string backupFile = Path.Combine(
					Path.GetDirectoryName(ProjectFullPath),
					Path.GetFileName(ProjectFullPath) + ".bak");
				// A .bak copy sits next to the project, for example C:\P\help.d2h.bak, and any
				// older .bak is replaced. It lets the catch block put the project back after a
				// failed merge.
				if (File.Exists(backupFile))
					File.Delete(backupFile);
				File.Copy(ProjectPath, backupFile);

				//--- merge projects
				try
				{
					Exception e = null;
					// The XML is converted into ProjectPath + ".tmp" and merged there. The real
					// project is replaced only after the merge succeeds. If the merge returns
					// false, the method returns false and the project is left unchanged.
					string tmpProject = ProjectPath + ".tmp";
					e = Workaround.ConvertXmlToProject(string.IsNullOrEmpty(sourceD2HX) ? ProjectVCPath : sourceD2HX, tmpProject);
					if (e != null)
						throw e;
					using (ProjectMerge merge = new ProjectMerge(tmpProject, ProjectPath, IsShared))
					{
						// Merge dialogs go through ShowDialogHelper so they open on the owner's UI
						// thread even when the merge runs from a worker.
						if (!merge.Merge(new ShowDialog(new ShowDialogHelper(parentForm).ShowDialog)))
							return false;
					}
					if (File.Exists(ProjectPath))
						File.Delete(ProjectPath);
					File.Move(tmpProject, ProjectPath);
					File.Delete(backupFile);
					//-- save target d2hx file
					if (!string.IsNullOrEmpty(targetD2HX))
					{
						e = Workaround.ConvertProjectToXml(ProjectPath, targetD2HX);
						if (e != null)
							throw e;
					}
					return true;
				}
				catch
				{
					// Restores the backup over the project, ignoring errors while restoring, and
					// then rethrows the original exception.
					try
					{
						if (File.Exists(ProjectPath))
							File.Delete(ProjectPath);
						File.Move(backupFile, ProjectPath);
					}
					catch{}
					throw;
				}
			}
			else
			{
				Exception e = Workaround.ConvertXmlToProject(ProjectVCPath, ProjectPath);
				if (e != null)
					throw e;
				return true;
			}
		}

		/// <summary>
		/// Shows dialogs owned by a fixed form. When called off that form's thread, it marshals
		/// ShowDialog through Invoke and returns the boxed DialogResult.
		/// </summary>
		private class ShowDialogHelper
		{
			private Form m_owner;

			public ShowDialogHelper(Form owner)
			{
				m_owner = owner;
			}

			private delegate DialogResult ShowDialogHandler(Form form);

			public DialogResult ShowDialog(Form form)
			{
				if (m_owner.InvokeRequired)
				{
					return (DialogResult)m_owner.Invoke(new ShowDialogHandler(form.ShowDialog), new object[] { m_owner });
				}
				return form.ShowDialog(m_owner);
			}
		}
		//---------------------------------------------------------------------

		public bool RefreshFile(string path)
		{
			bool result = true;
			using (Workaround.GetWaitCursor(string.Format(Const.RefreshingFor, path)))
			{
				VersionInfo info = null;
				VersionInfo oldInfo = null;
				try
				{
					if (!m_VersionInfo.TryGetValue(path, out info))
					{
						info = new VersionInfo();
						m_VersionInfo.Add(path, info);
					}
					else
					{
						oldInfo = new VersionInfo();
						info.CopyTo(oldInfo);
						info.Clear();
					}

					// getting changes
					string srvPath = GetWorkspace().TryGetServerItemForLocalItem(path);
					// Pending changes are read only when the path maps to a server item, and they
					// are recursive, so a folder gathers the changes of everything beneath it.
					if (!string.IsNullOrEmpty(srvPath))
					{
						PendingSet[] changes = GetVersionControlServer().GetPendingSets(new string[] { srvPath },
																						RecursionType.Full);
						if (changes != null && changes.Length > 0)
						{
							for (int c = 0; c < changes.Length; c++)
							{
								foreach (PendingChange ch in changes[c].PendingChanges)
								{
									info.IsFolder = ch.ItemType == ItemType.Folder;
									info.AddChange(changes[c].Name, changes[c].OwnerName, ch);
								}
							}
						}
					}

					// getting version
					foreach (ExtendedItem[] items in GetWorkspace().GetExtendedItems(ItemSpec.FromStrings(new string[] { path }, RecursionType.None),
																			DeletedState.Any, ItemType.Any))
					{
						foreach (ExtendedItem item in items)
						{
							info.IsLatest = item.IsLatest;
							info.IsFolder = item.ItemType == ItemType.Folder;
							info.VersionLocal = item.VersionLocal;
							info.VersionLatest = item.VersionLatest;
							info.IsInMyWorkspace = item.IsInWorkspace;
							info.MyChange = item.ChangeType;
							info.MyLock = item.LockStatus;
							// The check-in date is reused while the latest version is unchanged.
							// Otherwise it is fetched from the server, except for pending adds,
							// branches and deleted items, which have no committed item to ask
							// about.
							if (oldInfo != null && oldInfo.VersionLatest == info.VersionLatest)
							{
								info.CheckinDate = oldInfo.CheckinDate;
							}
							else if ((item.ChangeType & ChangeType.Add) != ChangeType.Add
									&& (item.ChangeType & ChangeType.Branch) != ChangeType.Branch
									&& item.DeletionId == 0)
							{
								info.CheckinDate = GetVersionControlServer().GetItem(item.SourceServerItem).CheckinDate;
							}
						}
					}

				}
				catch (ThreadAbortException)
				{
					throw;
				}
				catch (Exception ex)
				{
					MsgBox(_parentForm, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
					result = false;
				}
				if (oldInfo == null || !oldInfo.CompareTo(info))
					VersionControlProvider.FireStatusChanged(this, new TeamEventArgs(ConvertTFSFilenameToLocal(path), TeamCommand.None), false);
			}
			return result;
		}

		/// <summary>
		/// Refreshes paths in order and stops at the first failure, leaving the rest untouched.
		/// </summary>
		public bool RefreshFile(string[] paths)
		{
			foreach (string path in paths)
			{
				if (!RefreshFile(path))
					return false;
			}
			return true;
		}

		/// <summary>
		/// A full refresh that also pends changes made offline.
		/// </summary>
		public void Refresh(Control parentForm, bool server, bool needProgress)
		{
			string[] tmp;
			Refresh(parentForm, server, needProgress, true, out tmp);
		}

		/// <summary>
		/// Snapshots and clears the cache. Offline, the cache stays empty and only the server event
		/// fires when asked. Online, it gets the workspace, retrying on authorization errors, and a
		/// Cancel goes offline. OpRefresh runs through Execute, optionally with progress.
		/// changedFiles lists new, removed and differing paths.
		/// </summary>
		private bool Refresh(Control parentForm, bool server, bool needProgress, bool scanChanges, out string[] changedFiles)
		{
			changedFiles = null;
			using (Workaround.GetWaitCursor(Const.Refreshing))
			{
				m_OldVersionInfo = new Dictionary<string, VersionInfo>(m_VersionInfo, StringComparer.InvariantCultureIgnoreCase);
				m_VersionInfo.Clear();

				//-- refresh only project
				if (IsOffline)
				{
					if (server)
						VersionControlProvider.FireServerRefreshed(this, EventArgs.Empty);
					return true;
				}
				//---
				Workspace workspace = null;
				while (workspace == null)
				{
					// A null workspace leaves the loop at once, while an authorization failure
					// repeats the attempt until the user presses Cancel.
					try { workspace = GetWorkspace(); if (workspace == null) break; }
					catch (TeamFoundationServerUnauthorizedException ex)
					{
						if (MsgBox(parentForm, string.Format(Const.TFSAuthError, ex.Message), MessageBoxButtons.RetryCancel, MessageBoxIcon.Error)
							== DialogResult.Cancel)
						{
							SetIsOffline(true);
							break;
						}
					}
				}
				if (workspace == null)
					return false;
				OpRefresh action = new OpRefresh(this, server, scanChanges, workspace);
				bool result = Execute(parentForm as Form, new TFSOperation[] { action }, needProgress);
				//---
				List<string> _changedFiles = new List<string>();
				// Two passes compare the caches. The first adds keys that are new or differ, and
				// the second adds keys that vanished or differ and are not listed yet. For
				// example, old {a,b} and new {b',c} give [b, c, a].
				foreach (KeyValuePair<string, VersionInfo> item in m_VersionInfo)
				{
					VersionInfo old;
					if (!m_OldVersionInfo.TryGetValue(item.Key, out old) || !old.CompareTo(item.Value))
						_changedFiles.Add(item.Key);
				}
				foreach (KeyValuePair<string, VersionInfo> item in m_OldVersionInfo)
				{
					VersionInfo old;
					if (!m_VersionInfo.TryGetValue(item.Key, out old) || (!old.CompareTo(item.Value) && !_changedFiles.Contains(item.Key)))
						_changedFiles.Add(item.Key);
				}
				changedFiles = _changedFiles.ToArray();
				return result;
			}
		}

		/// <summary>
		/// Rebuilds the cache for the whole project. Pending sets under the project folder are read
		/// recursively and keyed by local path. Extended items for the project content are then
		/// merged in, and with scanChanges set, offline edits are pended. Errors are shown and give
		/// false without the server event.
		/// </summary>
		internal bool Refresh(Control parentForm, bool server, bool scanChanges, Workspace workspace)
		{
			//--- getting changes
			try
			{
				PendingSet[] changes = workspace.VersionControlServer.GetPendingSets(new string[] { workspace.GetServerItemForLocalItem(ProjectFolder) }, RecursionType.Full);
				if (changes != null && changes.Length > 0)
				{
					for (int c = 0; c < changes.Length; c++)
					{
						foreach (PendingChange ch in changes[c].PendingChanges)
						{
							string path = workspace.GetLocalItemForServerItem(ch.ServerItem);
							VersionInfo info;
							if (!m_VersionInfo.TryGetValue(path, out info))
							{
								info = new VersionInfo();
								info.IsFolder = ch.ItemType == ItemType.Folder;
								m_VersionInfo.Add(path, info);
							}
							info.AddChange(changes[c].Name, changes[c].OwnerName, ch);
						}
					}
				}

				//--- getting version
				foreach (ExtendedItem[] items in workspace.GetExtendedItems(ItemSpec.FromStrings(this.GetProjectContent(false), RecursionType.Full), 
					DeletedState.Any, ItemType.Any))
				{
					// Items without a local path are keyed by their mapped server item, and items
					// that cannot be mapped are skipped.
					foreach (ExtendedItem item in items)
					{
						string key = item.LocalItem;
						if (string.IsNullOrEmpty(key))
						{
							key = workspace.TryGetLocalItemForServerItem(item.SourceServerItem);
							if (string.IsNullOrEmpty(key))
								continue;
						}
						VersionInfo info;
						if (!m_VersionInfo.TryGetValue(key, out info))
						{
							info = new VersionInfo();
							m_VersionInfo.Add(key, info);
						}
						info.IsLatest = item.IsLatest;
						info.IsFolder = item.ItemType == ItemType.Folder;
						info.VersionLocal = item.VersionLocal;
						info.VersionLatest = item.VersionLatest;
						info.IsInMyWorkspace = item.IsInWorkspace;
						info.MyChange = item.ChangeType;
						info.MyLock = item.LockStatus;
						VersionInfo old = null;
						if (m_OldVersionInfo != null)
							m_OldVersionInfo.TryGetValue(key, out old);
						// The date comes from the snapshot taken in the private Refresh when the
						// latest version has not moved. Otherwise it is fetched from the server,
						// except for adds, branches and deleted items.
						if (old != null && old.VersionLatest == info.VersionLatest)
						{
							info.CheckinDate = old.CheckinDate;
						}
						else if (((item.ChangeType & ChangeType.Add) != ChangeType.Add) &&
								((item.ChangeType & ChangeType.Branch) != ChangeType.Branch) &&
								item.DeletionId == 0)
						{
							info.CheckinDate = workspace.VersionControlServer.GetItem(item.SourceServerItem).CheckinDate;
						}
					}
				}

				// getting offline changes
				if (scanChanges)
					MakeOfflineChanges(GetOfflineChanges());
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				MsgBox(parentForm, ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			if (server)
				VersionControlProvider.FireServerRefreshed(this, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// Compares disk against the cache. Project content that is not cached and passes CheckPath
		/// becomes Add. Cached folders or files missing on disk, in my workspace and not already
		/// pending delete become Delete. Cached existing files other than the project that are
		/// writable and not already pending edit become Edit. The first loop adds only uncached
		/// keys and the second only cached ones, so no key is added twice.
		/// </summary>
		public Dictionary<string, ChangeType> GetOfflineChanges()
		{
			Exception ex;
			Dictionary<string, ChangeType> result = new Dictionary<string, ChangeType>(StringComparer.InvariantCultureIgnoreCase);
			foreach (string path in this.GetProjectContent(true))
			{
				if (!m_VersionInfo.ContainsKey(path) && CanAddDocument(path, true, out ex))
					result.Add(path, ChangeType.Add);
			}
			VersionInfo info;
			foreach (string file in m_VersionInfo.Keys)
			{
				info = m_VersionInfo[file];
				if (info.IsFolder)
				{
					if (!Directory.Exists(file))
					{
						if (info.IsInMyWorkspace && (info.MyChange & ChangeType.Delete) != ChangeType.Delete)
							result.Add(file, ChangeType.Delete);
					}
				}
				else if (File.Exists(file))
				{
					if (string.Compare(file, ProjectFullPath, true) != 0 && (File.GetAttributes(file) & FileAttributes.ReadOnly) != FileAttributes.ReadOnly
						&& (info.MyChange & ChangeType.Edit) != ChangeType.Edit)
						result.Add(file, ChangeType.Edit);
				}
				else
				{
					if (info.IsInMyWorkspace && (info.MyChange & ChangeType.Delete) != ChangeType.Delete)
						result.Add(file, ChangeType.Delete);
				}
			}
			return result;
		}

		/// <summary>
		/// Pends each listed change and refreshes its path so the cache follows. A Delete needs the
		/// path in the cache. A pending add or edit on that path is undone before the delete is
		/// pended.
		/// </summary>
		public void MakeOfflineChanges(IEnumerable<KeyValuePair<string, ChangeType>> changes)
		{
			Workspace workspace = GetWorkspace();
			foreach (KeyValuePair<string, ChangeType> change in changes)
			{
				if (change.Value == ChangeType.Add)
					workspace.PendAdd(change.Key);
				else if (change.Value == ChangeType.Delete)
				{
					if ((m_VersionInfo[change.Key].MyChange & ChangeType.Add) == ChangeType.Add
						|| (m_VersionInfo[change.Key].MyChange & ChangeType.Edit) == ChangeType.Edit)
						workspace.Undo(change.Key);
					workspace.PendDelete(change.Key);
				}
				else if (change.Value == ChangeType.Edit)
					workspace.PendEdit(change.Key);
				RefreshFile(change.Key);
			}
		}


		#endregion

		#region IRevisionControlProject Members

		public bool AtSaving(string filePath)
		{
			// does nothing
			return true;
		}

		public bool AtEdit(string filePath)
		{
			return true;
		}

		public bool AtOpen(string filePath)
		{
			return true;
		}

		/// <summary>
		/// A cancelled before-event returns false. After the undo, an included project file is
		/// rebuilt from its XML and a reload is requested, and the status event fires in finally.
		/// </summary>
		public bool UndoCheckOut(Form parentForm, frmProgressSimple progress, string[] files)
		{
			bool projIncluded = HaveProject(files);

			TeamEventArgs e = new TeamEventArgs(ConvertTFSFilenamesToLocal(files), TeamCommand.UndoCheckOut);
			VersionControlProvider.FireBeforeChangeStatus(this, e, projIncluded);
			if (e.Cancel)
				return false;
			try
			{
				GetWorkspace().Undo(files);
				if (projIncluded)
				{
					ProjectExchange(parentForm, false, false);
					e.NeedReload = true;
				}
			}
			finally
			{
				VersionControlProvider.FireStatusChanged(this, e, projIncluded);
			}
			return true;
		}

		/// <summary>
		/// An empty path undoes every pending change in the project content, with full recursion.
		/// Otherwise only the given item is undone. A reload is requested in both cases, and the
		/// status event reports whether the path is the project file.
		/// </summary>
		public bool UndoCheckOut(Form parentForm, frmProgressSimple progress, string filePath)
		{
			TeamEventArgs e = new TeamEventArgs(ConvertTFSFilenameToLocal(filePath), TeamCommand.UndoCheckOut);
			e.NeedReload = true;

			VersionControlProvider.FireBeforeChangeStatus(this, e, false);

			try
			{
				if (string.IsNullOrEmpty(filePath))
				{
					GetWorkspace().Undo(this.GetProjectContent(false), RecursionType.Full);
				}
				else
				{

					GetWorkspace().Undo(filePath, RecursionType.None);
				}
			}
			finally
			{
				VersionControlProvider.FireStatusChanged(this, e, HaveProject(new string[] { filePath }));
			}
			return true;
		}

		/// <summary>
		/// Returns null for a path that is not a cache key; the path is not converted.
		/// </summary>
		public VersionInfo GetVersion(string file)
		{
			VersionInfo info;
			m_VersionInfo.TryGetValue(file, out info);
			return info;
		}

		/// <summary>
		/// A missing left path gives -1 even when the right path is also missing. A missing right
		/// path gives 1. Otherwise local changesets are compared, so 15 against 20 is negative.
		/// </summary>
		public int CompareVersion(string leftFilePath, string rightFilePath)
		{
			VersionInfo left;
			if (!m_VersionInfo.TryGetValue(leftFilePath, out left))
				return -1;
			VersionInfo right;
			if (!m_VersionInfo.TryGetValue(rightFilePath, out right))
				return 1;
			return left.VersionLocal.CompareTo(right.VersionLocal);
		}

		public void Enable()
		{
		}

		#endregion

		public VersionControlProvider GetVersionControlProvider()
		{
			return _provider;
		}

		#region IDisposable Members

		public override void Dispose()
		{
			if (_privateLogger != null)
				_privateLogger.Dispose();
			base.Dispose();
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Writes "1" or "0" into /ts/versioncontrol, creating the node under the root if needed.
		/// The settings file must already exist with a root element.
		/// </summary>
		private void SaveVersionControlFlag()
		{
			string projectSettingsPath = Path.Combine(ProjectFolder, "D2HTeamInfo\\TeamSettings");
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(projectSettingsPath);
			XmlNode versionControlNode = doc.SelectSingleNode("/ts/versioncontrol");
			if (versionControlNode == null)
			{
				versionControlNode = doc.CreateElement("versioncontrol");
				doc.DocumentElement.AppendChild(versionControlNode);
			}
			versionControlNode.InnerXml = GetVersionControl() ? "1" : "0";
			doc.Save(projectSettingsPath);
		}

		private void SetIsOffline(bool isOffline)
		{
			// The field is set first because the value written below is read back through
			// IsOffline.
			m_IsOffline = isOffline;
			string projectSettingsPath = Path.Combine(ProjectFolder, "D2HTeamInfo\\TeamSettings");
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(projectSettingsPath);
			XmlNode offlineNode = doc.SelectSingleNode("/ts/offline");
			if (offlineNode == null)
			{
				offlineNode = doc.CreateElement("offline");
				doc.DocumentElement.AppendChild(offlineNode);
			}
			offlineNode.InnerXml = IsOffline ? "1" : "0";
			doc.Save(projectSettingsPath);
		}

		/// <summary>
		/// Only the first conflict on the project file is handled. Theirs is downloaded to the temp
		/// folder, for example help;C7.d2hx for conflict 7, and merged into the open project. The
		/// merged XML is written to help;M7.d2hx, which becomes the resolution. With no conflict,
		/// the project is rebuilt from its XML, merging when IsShared.
		/// </summary>
		private bool ResolveProjectVCFileConflicts(Form parentForm)
		{
			Workspace workspace = GetWorkspace();
			Conflict[] conflicts = workspace.QueryConflicts(new[] { ProjectVCPath }, false);
			if (conflicts.Length > 0)
			{
				Conflict conflict = conflicts[0];
				conflict.Resolution = Resolution.AcceptMerge;
				string theirsFileName = Path.Combine(Path.GetTempPath(), string.Format("{0};C{1}{2}",
					Path.GetFileNameWithoutExtension(conflict.SourceLocalItem), conflict.ConflictId.ToString(), ".d2hx"));
				string mergedFileName = Path.Combine(Path.GetTempPath(), string.Format("{0};M{1}{2}",
					Path.GetFileNameWithoutExtension(conflict.SourceLocalItem), conflict.ConflictId.ToString(), ".d2hx"));
				conflict.DownloadTheirFile(theirsFileName);
				if (ProjectExchange(parentForm, false, true, theirsFileName, mergedFileName))
				{
					conflict.MergedFileName = mergedFileName;
					workspace.ResolveConflict(conflict);
					return true;
				}
				return false;
			}
			return ProjectExchange(parentForm, false, IsShared);
		}

		private delegate bool ResolveConflictsDelegate(Form parentForm, string[] files);
		/// <summary>
		/// Null or empty input returns true. Calls from another thread are re-run on the form's
		/// thread. TopMost is cleared on the form and each of its parents before the conflict
		/// dialog opens, and the result is true only when the dialog ends with OK.
		/// </summary>
		private bool ResolveConflicts(Form parentForm, string[] files)
		{
			if(files == null || files.Length == 0)
				return true;
			if (parentForm.InvokeRequired)
				return (bool)parentForm.Invoke(new ResolveConflictsDelegate(ResolveConflicts), new object[] { parentForm, files });
			for (Form pform = parentForm; pform != null; pform = pform.ParentForm)
				pform.TopMost = false;
			if (files.Length > 0)
			{
				TFSConflictForm frmConflicts = new TFSConflictForm();
				frmConflicts.Project = this;
				frmConflicts.PathRoot = ProjectFolder;
				frmConflicts.Files = files;
				return frmConflicts.ShowDialog(parentForm) == DialogResult.OK;
			}
			return true;
		}

		/// <summary>
		/// Reports "up to date" when nothing happened. Otherwise the conflict dialog opens if the
		/// get reported conflicts or the workspace still has conflicts for the files. The result is
		/// false only when that dialog is not confirmed.
		/// </summary>
		private bool ShowGetStatus(Form parentForm, GetStatus getStatus, bool projectChanged, string[] files)
		{
			if (!projectChanged && getStatus.NoActionNeeded)
				MsgBox(parentForm, Const.FilesUpToDate, MessageBoxButtons.OK, MessageBoxIcon.Information);
			else if (getStatus.NumConflicts > 0 || GetWorkspace().QueryConflicts(files, true).Length > 0)
				return ResolveConflicts(parentForm, files);
			return true;
		}

		/// <summary>
		/// Compares raw paths without case and removes only the first match, so ["a",
		/// ProjectVCPath, "b"] gives true and ["a", "b"]. The output is a new array.
		/// </summary>
		private bool HaveProject(string[] files, out string[] filesWithoutProject)
		{
			bool result = false;
			List<string> _res = new List<string>(files);
			for (int i = 0; i < files.Length; i++)
			{
				if (string.Compare(files[i], ProjectVCPath, true) == 0)
				{
					_res.RemoveAt(i);
					result = true;
					break;
				}
			}
			filesWithoutProject = _res.ToArray();
			return result;
		}

		/// <summary>
		/// Converts each path to its TFS form before comparing. Unlike the private overload, the
		/// comparison is case-sensitive and the input is not filtered.
		/// </summary>
		public bool HaveProject(string[] files)
		{
			foreach (string file in files)
			{
				if (string.Compare(ConvertLocalFilenameToTFS(file), ProjectVCPath, false) == 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Null or empty input is returned as is. Otherwise each path is converted into a new
		/// array.
		/// </summary>
		private string[] ConvertTFSFilenamesToLocal(string[] files)
		{
			if (files == null || files.Length == 0)
				return files;
			string[] result = new string[files.Length];
			for (int i = 0; i < files.Length; i++)
			{
				result[i] = ConvertTFSFilenameToLocal(files[i]);
			}
			return result;
		}

		/// <summary>
		/// Maps the D2H lock setting to a TFS lock level, treating any unlisted value as no lock.
		/// </summary>
		LockLevel GetDefaultLockLevel()
		{
			if (Workaround.DefaultLockLevel == D2HLockLevel.Unchanged)
				return LockLevel.Unchanged;
			if (Workaround.DefaultLockLevel == D2HLockLevel.CheckOut)
				return LockLevel.Checkout;
			if (Workaround.DefaultLockLevel == D2HLockLevel.CheckIn)
				return LockLevel.CheckIn;
			return LockLevel.None;
		}

		/// <summary>
		/// True when every cached entry is latest, which includes an empty cache; UpgradeProject
		/// then skips the get-latest step.
		/// </summary>
		private bool IsUpToDate()
		{
			bool result = true;
			foreach (VersionInfo info in VersionInfos.Values)
				if (!info.IsLatest)
				{
					result = false;
					break;
				}
			return result;
		}

		private delegate DialogResult MessageBoxDelegate(System.Windows.Forms.IWin32Window owner, string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon);
		/// <summary>
		/// The caption is the application name. A call from a non-UI thread is marshalled through
		/// the owner's Invoke, so owner must not be null.
		/// </summary>
		private DialogResult MsgBox(Control owner, string msg, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			if (owner.InvokeRequired)
				return (DialogResult)owner.Invoke(new MessageBoxDelegate(System.Windows.Forms.MessageBox.Show),
					new object[] { owner, msg, Workaround.sApplicationName, buttons, icon });
			else
				return System.Windows.Forms.MessageBox.Show(owner, msg, Workaround.sApplicationName, buttons, icon);
		}

		private delegate DialogResult MessageBoxDelegateDefButton(System.Windows.Forms.IWin32Window owner, string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
		/// <summary>
		/// Same as the other overload, but also sets the default button.
		/// </summary>
		private DialogResult MsgBox(Control owner, string msg, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			if (owner.InvokeRequired)
				return (DialogResult)owner.Invoke(new MessageBoxDelegateDefButton(System.Windows.Forms.MessageBox.Show),
					new object[] { owner, msg, Workaround.sApplicationName, buttons, icon, defaultButton });
			else
				return System.Windows.Forms.MessageBox.Show(owner, msg, Workaround.sApplicationName, buttons, icon, defaultButton);
		}
		#endregion

		#region VersionControlOperationDelegate

		/// <summary>
		/// Matches the (Form, frmProgressSimple, string[]) signature used by GetLatestVersion and
		/// UndoCheckOut.
		/// </summary>
		internal delegate bool VersionControlOperationDelegate(Form parentForm, frmProgressSimple progress, string[] files);
		#endregion
	}
}
