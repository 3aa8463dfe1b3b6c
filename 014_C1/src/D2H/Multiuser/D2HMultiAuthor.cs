/*
 * Gives callers multi-author commands on a project, such as get latest, check out, undo check out
 * and check in, along with version queries and confirmation prompts, by wrapping a RemoteManager
 * and one progress dialog. Each long-running command builds a DocOperation subclass and registers
 * its Action and a finish handler on the shared frmProgress. It then calls ShowDialog and reads
 * the outcome from the operation's Result and the dialog's Tag. The finish handlers turn errors or
 * a false Result into a cancelled close and hand an AsyncOperationStatus to SetTag. Simple queries
 * and edits go straight to the RemoteManager or its project object.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using C1.D2H.Multiuser.GUI;
using C1.D2H.Multiuser.Log;

namespace C1.D2H.Multiuser
{
	/// <summary>
	/// One instance owns a single frmProgress parented to the owner handle and reuses it for every
	/// command, so each command overwrites its caption, handlers and Tag.
	/// </summary>
	internal class D2HMultiAuthor : IDisposable
	{
        /// <summary>
        /// Shared by every instance and overwritten by each constructor, so the instance built last
        /// decides its value.
        /// </summary>
        internal static bool IsEnterprise = true;
		private static LogManager _logger = null;

        private RemoteManager _manager;
		private frmProgress _tracer;

        /// <summary>
        /// The tracer is built first because the RemoteManager receives it.
        /// </summary>
        public D2HMultiAuthor(IntPtr owner, TransportSettings settings, int d2hVersion, bool isEnterprise)
        {
            _tracer = new frmProgress(new Utils.parentWindow(owner));
            _manager = new RemoteManager(_tracer, settings);
            IsEnterprise = isEnterprise;
        }

        public TransportSettings TransportSettings
        {
			get
			{
				return _manager.TransportSettings;
			}
		}

        public string GetProjectPath()
        {
			return _manager.GetProjectPath();
		}

        public string ProjectName
        {
            get { return _manager.ProjectName; }
            set { _manager.ProjectName = value; }
        }

        /// <summary>
        /// The dialog is given the TransportSettings object the manager returns and is shown modal
        /// to the tracer's owner window; the result is true only when it closes with OK.
        /// </summary>
        public bool ConfigureProject()
        {
			using (frmTransportSettings fm = new frmTransportSettings(this.TransportSettings))
			{
				return (fm.ShowDialog(_tracer.OwnerWindow) == DialogResult.OK);
			}
		}

        /// <summary>
        /// Passing ProjectName makes the private overload take the project path.
        /// </summary>
        public bool GetLatestVersionProject(bool enforceGLV4Project)
        {
			return GetLatestVersionDocument(ProjectName, enforceGLV4Project);
		}

        public bool GetLatestVersionDocument(string fileName)
        {
			return GetLatestVersionDocument(fileName, false);
		}

        /// <summary>
        /// isProject uses C# string equality, which is ordinal and case-sensitive, so a name that
        /// differs from ProjectName only in case takes the document path. Unlike the other
        /// commands, the finish handler here is the tracer's own OperationFinished. The method
        /// returns true only when the operation set Result and the dialog's Tag holds Successfully.
        /// </summary>
        private bool GetLatestVersionDocument(string fileName, bool enforceGLV4Project)
		{
			_tracer.Text = Const.Messages.GetLatestVersionCaption;
			bool isProject = (fileName == ProjectName);
			GLVDocOperation glv = new GLVDocOperation(isProject, fileName, _manager, enforceGLV4Project);
			_tracer.SetOperation(new OperationHandler(glv.Action));
			_tracer.SetFinished(new CancelEventHandler(_tracer.OperationFinished));
			_tracer.ShowDialog();
			// The unboxing cast expects Tag to hold an AsyncOperationStatus by the time ShowDialog
			// returns.
			return glv.Result && ((AsyncOperationStatus) _tracer.Tag == AsyncOperationStatus.Successfully);
		}

		/// <summary>
		/// Base for work run inside the progress dialog: Action makes the remote call and stores
		/// the outcome in Result, which the caller reads after the dialog closes. Result starts
		/// false, so an Action that throws before assigning it leaves the command failed.
		/// </summary>
		internal abstract class DocOperation
		{
			protected string _fileName;
			protected RemoteManager _manager;
			internal bool Result;

			internal abstract void Action();

			protected DocOperation(string fileName, RemoteManager manager)
			{
				_fileName = fileName;
				_manager = manager;
			}
		}

		private class GLVDocOperation : DocOperation
		{
			private bool _isProject;
			private bool _enforceGLV4Project;

			internal GLVDocOperation(bool isProject, string fileName, RemoteManager manager, bool enforceGLV4Project)
				: base(fileName, manager)
			{
				_isProject = isProject;
				_enforceGLV4Project = enforceGLV4Project;
			}

			/// <summary>
			/// Project and document gets call different manager methods, and only the project get
			/// uses the enforce flag.
			/// </summary>
			internal override void Action()
			{
				if (_isProject)
				{
					Result = _manager.GetLatestVersionProject(_enforceGLV4Project);
				}
				else
				{
					Result = _manager.GetLatestVersionDocument(_fileName);
				}
			}
		}

        public VersionInfo GetDocumentVersion(string filename)
        {
			return _manager.GetDocumentVersion(filename);
		}

        /// <summary>
        /// Reads the version from the manager anew on every call.
        /// </summary>
        public bool GetCheckOutStatus(string filename)
        {
			VersionInfo docVersion = GetDocumentVersion(filename);
			return docVersion.IsCheckOut();
        }

        public bool CheckOutProject()
        {
			return CheckOutDocument(ProjectName);
		}

        /// <summary>
        /// Each read asks the manager for versions with all three flags false, so every caller,
        /// CanOpenDocument included, pays that lookup again.
        /// </summary>
        public DocumentsMode DocumentsMode
        {
            get
            {
				Versions versions = _manager.GetVersions(false, false, false);
                return versions.DocumentsMode;
            }
        }

        /// <summary>
        /// Checks out the project, if asked, and a list of documents in one progress-dialog run.
        /// </summary>
        public bool CheckOutDocuments(string[] fileNames, bool includeProject)
        {
			_tracer.Text = Const.Messages.CheckOutCaption;
			BatchCheckOutOperation bco = new BatchCheckOutOperation(includeProject, fileNames, _manager, _tracer);
			_tracer.SetOperation(new OperationHandler(bco.Action));
			_tracer.SetFinished(new CancelEventHandler(bco.Finished));
			_tracer.ShowDialog();

			return bco.Result && ((AsyncOperationStatus) _tracer.Tag == AsyncOperationStatus.Successfully);
		}

		private class BatchCheckOutOperation : DocOperation
		{
			private frmProgress _tracer;
			private bool _includeProject;
			private string[] _fileNames;

			internal BatchCheckOutOperation(bool includeProject, string[] fileNames, RemoteManager manager, frmProgress tracer)
				: base(null, manager)
			{
				_includeProject = includeProject;
				_fileNames = fileNames;
				_tracer = tracer;
			}

			/// <summary>
			/// The project is handled first, then the documents in array order, and items already
			/// checked out are skipped. Results are combined with AND, so one failure makes Result
			/// false while the loop still tries the rest. With an empty array and includeProject
			/// false, nothing is called and Result stays true.
			/// </summary>
			internal override void Action()
			{
				bool res = true;

				if (_includeProject && !GetCheckOutStatus(_manager.ProjectName))
				{
					res &= _manager.CheckOutProject(true);
				}

				for (int i = 0; i < _fileNames.Length; i++)
				{
					if (!GetCheckOutStatus(_fileNames[i]))
					{
						res &= _manager.CheckOutDocument(_fileNames[i], true);
					}
				}
				Result = res;
			}

			/// <summary>
			/// Errors come first: they cancel the close, are written out and give HasErrors. A
			/// false Result without errors gives Aborted. In every case the handler unblocks the
			/// UI, sets the close button and hands the status to SetTag, which the calling method
			/// then reads back from Tag.
			/// </summary>
			internal void Finished(object sender, CancelEventArgs e)
			{
				if (_tracer.HasErrors())
				{
					e.Cancel = true;
					_tracer.WriteErrors();
				}
				else if (!Result)
				{
					e.Cancel = true;
				}
				AsyncOperationStatus status;
				if (e.Cancel)
				{
					status = _tracer.HasErrors() ? AsyncOperationStatus.HasErrors : AsyncOperationStatus.Aborted;
					_tracer.WriteLine(Const.Aborted, LogLevel.Info);
				}
				else
				{
					status = AsyncOperationStatus.Successfully;
					_tracer.WriteLine(Const.Done, LogLevel.Info);
				}
				_tracer.BlockRollBackUI(false);
				_tracer.SetButtonClose();
				_tracer.SetTag(status);
			}

			private bool GetCheckOutStatus(string fileName)
			{
				VersionInfo docVersion = _manager.GetDocumentVersion(fileName);
				return docVersion.IsCheckOut();
			}
		}

        /// <summary>
        /// Works as a toggle: an item already checked out gets its check-out undone, and any other
        /// item is checked out. The caption is chosen the same way before the dialog opens.
        /// </summary>
        public bool CheckOutDocument(string fileName)
        {
			if (GetCheckOutStatus(fileName))
			{
				_tracer.Text = Const.Messages.UndoCheckOutCaption;
			}
			else
			{
				_tracer.Text = Const.Messages.CheckOutCaption;
			}
			bool isProject = (fileName == ProjectName);
			CheckOutOperation co = new CheckOutOperation(isProject, fileName, _manager, _tracer);
			_tracer.SetOperation(new OperationHandler(co.Action));
			_tracer.SetFinished(new CancelEventHandler(co.Finished));
			_tracer.ShowDialog();
			return co.Result && ((AsyncOperationStatus) _tracer.Tag == AsyncOperationStatus.Successfully);
		}

		private class CheckOutOperation : DocOperation
		{
			private frmProgress _tracer;
			private bool _isProject;

			internal CheckOutOperation(bool isProject, string fileName, RemoteManager manager, frmProgress tracer)
				: base(fileName, manager)
			{
				_isProject = isProject;
				_tracer = tracer;
			}

			/// <summary>
			/// The second argument is the inverse of the current state, read again inside Action,
			/// so the same call undoes a check-out when the item is already out.
			/// </summary>
			internal override void Action()
			{
				if (_isProject)
				{
					Result = _manager.CheckOutProject(!GetCheckOutStatus());
				}
				else
				{
					Result = _manager.CheckOutDocument(_fileName, !GetCheckOutStatus());
				}
			}

			/// <summary>
			/// Same close logic as BatchCheckOutOperation.Finished: errors give HasErrors, a false
			/// Result gives Aborted, otherwise Successfully.
			/// </summary>
			internal void Finished(object sender, CancelEventArgs e)
			{
				if (_tracer.HasErrors())
				{
					e.Cancel = true;
					_tracer.WriteErrors();
				}
				else if (!Result)
				{
					e.Cancel = true;
				}
				AsyncOperationStatus status;
				if (e.Cancel)
				{
					status = _tracer.HasErrors() ? AsyncOperationStatus.HasErrors : AsyncOperationStatus.Aborted;
					_tracer.WriteLine(Const.Aborted, LogLevel.Info);
				}
				else
				{
					status = AsyncOperationStatus.Successfully;
					_tracer.WriteLine(Const.Done, LogLevel.Info);
				}
				_tracer.BlockRollBackUI(false);
				_tracer.SetButtonClose();
				_tracer.SetTag(status);
			}

			private bool GetCheckOutStatus()
			{ 
				VersionInfo docVersion = _manager.GetDocumentVersion(_fileName);
				return docVersion.IsCheckOut();
			}
		}

        public bool CheckInProject()
        {
			return CheckInDocument(ProjectName);
		}

        /// <summary>
        /// Project or document is decided by the same exact name match used for get latest.
        /// </summary>
        public bool CheckInDocument(string fileName)
        {
			_tracer.Text = Const.Messages.CheckInCaption;
            bool isProject = (fileName == ProjectName);
            CheckInOperation ci = new CheckInOperation(isProject, fileName, _manager, _tracer);
			_tracer.SetOperation(new OperationHandler(ci.Action));
			_tracer.SetFinished(new CancelEventHandler(ci.Finished));
			_tracer.ShowDialog();
			return ci.Result && ((AsyncOperationStatus) _tracer.Tag == AsyncOperationStatus.Successfully);
		}

		private class CheckInOperation : DocOperation
		{
			private bool _isProject;
			private frmProgress _tracer;

			internal CheckInOperation(bool isProject, string fileName, RemoteManager manager, frmProgress tracer)
				: base(fileName, manager)
			{
                _isProject = isProject;
				_tracer = tracer;
			}

			internal override void Action()
			{
			    if (_isProject)
			    {
					Result = _manager.CheckInProject();
				}
				else
				{
					Result = _manager.CheckInDocument(_fileName);
				}
			}

			/// <summary>
			/// Same close logic as the check-out handlers.
			/// </summary>
			internal void Finished(object sender, CancelEventArgs e)
			{
				if (_tracer.HasErrors())
				{
					e.Cancel = true;
					_tracer.WriteErrors();
				}
				else if (!Result)
				{
					e.Cancel = true;
				}
				AsyncOperationStatus status;
				if (e.Cancel)
				{
					status = _tracer.HasErrors() ? AsyncOperationStatus.HasErrors : AsyncOperationStatus.Aborted;
					_tracer.WriteLine(Const.Aborted, LogLevel.Info);
				}
				else
				{
					status = AsyncOperationStatus.Successfully;
					_tracer.WriteLine(Const.Done, LogLevel.Info);
				}
				_tracer.BlockRollBackUI(false);
				_tracer.SetButtonClose();
				_tracer.SetTag(status);
			}
		}

		/// <summary>
		/// Downloads the whole project. It passes an empty file name because it is not tied to one
		/// document, and it defines no finish handler of its own.
		/// </summary>
		internal class DownloadProjectOperation : DocOperation
		{
			internal DownloadProjectOperation(RemoteManager manager)
				: base(String.Empty, manager)
			{
			}

			internal override void Action()
			{
				Result = _manager.DownloadProject();
			}
		}

        /// <summary>
        /// Writes the project's versions file first, then the cache file of remote versions.
        /// </summary>
        public void SaveVersions2File()
        {
			_manager.GetProject().SaveVersions2File();
            _manager.GetProject().SaveRemoteVersionsToCacheFile();
        }

        public void ChangeVersionFileState4SourceDoc(string docName, bool isAddState)
        {
			_manager.ChangeVersionFileState4SourceDoc(docName, isAddState);
        }

        public VersionInfo AddDocument(string docName, bool isVersionControl)
        {
			return _manager.AddDocument(docName, isVersionControl);
		}

        public void RemoveDocument(string docName)
        {
			_manager.RemoveDocument(docName);
		}

        public void RefreshLocalVersions()
        {
            _manager.RefreshLocalVersions();
        }

        /// <summary>
        /// Unlike the parameterless overload, this goes to the project object with a folder to
        /// scan, a depth flag and a callback.
        /// </summary>
        public void RefreshLocalVersions(string observedFolder, bool lookInDepth, RefreshHandler refresh)
        {
            _manager.GetProject().RefreshLocalVersions(observedFolder, lookInDepth, refresh);
        }

        public void SetMultiAuthorControl(string filename, bool value)
        {
			_manager.SetMultiAuthorControl(filename, value);
		}

        public void SetDocFileState(string filename)
        {
			_manager.SetDocFileState(filename);
		}

        /// <summary>
        /// Created on first access and then shared by every instance.
        /// </summary>
        public static LogManager Logger
        {
			get
			{
				if(_logger == null)
				{
					_logger = new LogManager();
				}
				return _logger;
			}
		}

        /// <summary>
        /// When server versions are asked for from the cache, the cache is read and forceRefresh
        /// and lockServerFile have no effect. Every other combination goes to the manager, which
        /// ignores serverVersionsFromCacheFile when fromServer is false.
        /// </summary>
        public Versions GetVersions(bool fromServer, bool forceRefresh, bool lockServerFile, bool serverVersionsFromCacheFile)
        {
			if (fromServer && serverVersionsFromCacheFile)
			{
				return _manager.GetProject().GetVersionsFromCache(fromServer);
			}

			return _manager.GetVersions(fromServer, forceRefresh, lockServerFile);
		}

		public IErrorTracer Tracer
		{
			get { return _tracer; }
		}

		public static Modified IsModified(string filename, VersionInfo latestVersion, VersionInfo serverVersion)
		{
			return FileSynchronizer.IsModified(filename, latestVersion, serverVersion);
		}

		public static Modified IsProjectModified(string filename, VersionInfo latestVersion, VersionInfo serverVersion)
		{
			return ProjectSynchronizer.IsModified(filename, latestVersion, serverVersion, latestVersion);
		}

        /// <summary>
        /// Only a document in the Added state triggers the Yes/No/Cancel prompt: Yes gives
        /// ProjectAndDocuments and Cancel gives Cancel. No, a null version and any other state all
        /// give Document.
        /// </summary>
        public CheckInAction GetCheckInDocumentAction(string docName)
        {
			VersionInfo docVersion = this.GetDocumentVersion(docName);
			if (docVersion != null && docVersion.FileState == FileState.Added)
			{
				DialogResult res = MessageBox.Show(_tracer.OwnerWindow, 
					String.Format(Const.Messages.DocumentAddedToProject, docName), 
					Const.MsgBoxCaption, 
					MessageBoxButtons.YesNoCancel, 
					MessageBoxIcon.Question);

				if (res == DialogResult.Cancel)
					return CheckInAction.Cancel;
					
				if (res == DialogResult.Yes)
					return CheckInAction.ProjectAndDocuments;
			}
			return CheckInAction.Document;
		}

        /// <summary>
        /// The project gets a fixed message, and a document gets its name formatted into the
        /// message. Returns true only on Yes.
        /// </summary>
        public bool ConfirmUndoCheckOut(string fileName)
        {
			bool isProject = (fileName == ProjectName);

			string confirm;
			if (isProject)
			{
				confirm = Const.Messages.ConfirmProjectUndoCheckOut;
			}
			else
			{
				confirm = String.Format(Const.Messages.ConfirmDocumentUndoCheckOut, fileName);
			}
			return MessageBox.Show(_tracer.OwnerWindow, confirm, Const.MsgBoxCaption,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}
		
		/// <summary>
		/// Opening is restricted only in Exclusive mode, and only for a version-controlled document
		/// that is neither newly added nor checked out. In the frmOpenDocument dialog, Cancel
		/// refuses and Retry tries a check-out; if that fails, the user is asked whether to open
		/// the file as is. Any other dialog result, and every unrestricted case, allows opening.
		/// </summary>
		public bool CanOpenDocument(string fileName)
		{
			if (this.DocumentsMode == C1.D2H.Multiuser.DocumentsMode.Exclusive)
			{
				VersionInfo info = GetDocumentVersion(fileName);
				if (info != null && info.VersionControl && info.FileState != FileState.Added && !info.IsCheckOut())
				{
					frmOpenDocument dlg = new frmOpenDocument(fileName);
					DialogResult res = dlg.ShowDialog();
					if (res == DialogResult.Cancel)
						return false;

					if (res == DialogResult.Retry)
						return (CheckOutDocument(fileName) || MessageBox.Show(_tracer.OwnerWindow, 
								String.Format(Const.Messages.CannotCheckoutDocumentOpenItAsIs, fileName), 
								Const.MsgBoxCaption, 
								MessageBoxButtons.YesNo, 
								MessageBoxIcon.Question) == DialogResult.Yes);
				}
			}
			return true;
		}
		
		public void DetachLocalProject(bool showMessages)
		{
			_manager.GetProject().DetachLocalProject(showMessages);
		}

		/// <summary>
		/// Returns the version of the assembly that defines System.Windows.Forms.Form.
		/// </summary>
		public static Version GetFrameworkVersion()
		{
			Assembly assembly = Assembly.GetAssembly(typeof(System.Windows.Forms.Form));
			return assembly.GetName().Version;
		}

		#region IDisposable Interface
		public void Dispose()
		{
		}
		#endregion

        /// <summary>
        /// Uploads the project with a documents mode and backup settings; its file name is the
        /// project name read when the operation is built.
        /// </summary>
        internal class UploadProjectOperation : D2HMultiAuthor.DocOperation
        {
            private frmProgress _tracer;
            private DocumentsMode _documentsMode;
            private BackupSettings _backupOptions;

            internal UploadProjectOperation(RemoteManager manager, DocumentsMode docsMode, frmProgress tracer, BackupSettings backupOptions)
                : base(manager.ProjectName, manager)
            {
                _documentsMode = docsMode;
                _tracer = tracer;
                _backupOptions = backupOptions;
            }

            internal override void Action()
            {
                Result = _manager.UploadProject(_documentsMode, _backupOptions);
            }

            /// <summary>
            /// Same close logic as the other finish handlers.
            /// </summary>
            internal void Finished(object sender, CancelEventArgs e)
            {
                if (_tracer.HasErrors())
                {
                    e.Cancel = true;
                    _tracer.WriteErrors();
                }
                else if (!Result)
                {
                    e.Cancel = true;
                }
                AsyncOperationStatus status;
                if (e.Cancel)
                {
                    status = _tracer.HasErrors() ? AsyncOperationStatus.HasErrors : AsyncOperationStatus.Aborted;
                    _tracer.WriteLine(Const.Aborted, LogLevel.Info);
                }
                else
                {
                    status = AsyncOperationStatus.Successfully;
                    _tracer.WriteLine(Const.Done, LogLevel.Info);
                }
                _tracer.BlockRollBackUI(false);
                _tracer.SetButtonClose();
                _tracer.SetTag(status);
            }
        }
	}
}
