/*
 * Connects a local D2H project to a TFS version control server, building the server, its version
 * control service and a workspace on first use, each getter calling the one before it and caching
 * the result in a field. The local project file ending in .d2h is kept on the server as .d2hx, and
 * several helpers translate paths between the two forms. Handlers attached when the version
 * control service is first obtained collect touched local files into a shared list and keep the
 * last non-fatal error message until GetLastError reads and clears it. Dispose detaches those
 * handlers; the nested ProgressLogger likewise forwards server events to a progress form while
 * attached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.VersionControl.Common;
using C1.D2H.Multiuser.GUI;
using C1.D2H.Multiuser.VersionControl.TFS;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>Establish connection with TFS server.</summary>
	internal class TFSConnection : IDisposable
	{
		/// <summary>
		/// Handed to the credentials provider when the server is first authenticated.
		/// </summary>
		protected Control _parentForm;
		/// <summary>
		/// Null until set; the SourceFolders getter replaces null with an empty array so callers
		/// can enumerate without a check.
		/// </summary>
		private string[] _sourceFolders;
		private TeamFoundationServer m_server;
		private VersionControlServer m_vcServer;
		protected Workspace m_workspace;

		#region ** public properties

		/// <summary>
		/// ServerRoot and ServerPath are derived from this value, so it must be set, by the
		/// constructor's settings file or by a caller, before they are read.
		/// </summary>
		public Uri ServerUri
		{
			get;
			set;
		}

		/// <summary>Return the root folder of TFS server.</summary>
		public Uri ServerRoot
		{
			get { return new Uri(ServerUri, "/"); }
		}

		public string ServerPath
		{
			// Prefixes the URI's path with "$", e.g. local path /Proj/Help.d2h gives
			// $/Proj/Help.d2h.
			get { return "$" + ServerUri.LocalPath; }
		}

		/// <summary>Local project path.</summary>
		public string ProjectPath
		{
			get;
			set;
		}

		/// <summary>Local project folder.</summary>
		public string ProjectFolder
		{
			get { return Path.GetDirectoryName(ProjectPath); }
		}

		/// <summary>Project path on TFS server.</summary>
		public string ProjectVCPath
		{
			// Null or empty passes through unchanged; a path ending in .d2h (any case) gets .d2hx,
			// e.g. C:\Docs\Help.D2H gives C:\Docs\Help.d2hx; any other extension throws
			// ArgumentException.
			get
			{
				if (string.IsNullOrEmpty(ProjectPath))
					return ProjectPath;

				if (ProjectPath.EndsWith(".d2h", StringComparison.CurrentCultureIgnoreCase))
					return ProjectPath.Substring(0, ProjectPath.Length - ".d2h".Length) + ".d2hx";

				throw new ArgumentException();
			}
			// Inverse of the getter: Help.d2hx is stored as Help.d2h in ProjectPath, null or empty
			// is stored as is, and any other extension throws.
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					ProjectPath = value;
					return;
				}

				if (!value.EndsWith(".d2hx", StringComparison.CurrentCultureIgnoreCase))
					throw new ArgumentException();

				ProjectPath = value.Substring(0, value.Length - ".d2hx".Length) + ".d2h";
			}
		}

		public virtual string[] SourceFolders
		{
			get
			{
				if (_sourceFolders == null)
					_sourceFolders = new string[0];
				return _sourceFolders;
			}
			set
			{
				_sourceFolders = value;
			}
		}

		#endregion

		#region ** public utilities

		/// <summary>Project structure.</summary>
		/// <param name="includeFiles">True if need files list.</param>
		public string[] GetProjectContent(bool includeFiles)
		{
			// The server form of the project file comes first, followed by the existing source
			// folders and, on request, their files.
			List<string> files = new List<string>();
			files.Add(ProjectVCPath);
			files.AddRange(GetProjectContent(includeFiles, SourceFolders));
			return files.ToArray();
		}

		/// <summary>
		/// Folders that don't exist are skipped entirely. With includeFiles, every file below each
		/// folder is added except .backup files (case-insensitive), hidden files and files already
		/// in the list; folders themselves are not checked for duplicates.
		/// </summary>
		public static string[] GetProjectContent(bool includeFiles, string[] sourceFolders)
		{
			List<string> files = new List<string>();
			foreach (string folder in sourceFolders)
			{
				if (Directory.Exists(folder))
				{
					files.Add(folder);
					if (includeFiles)
					{
						string[] subFiles = Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories);
						foreach (string file in subFiles)
						{
							if (string.Compare(Path.GetExtension(file), ".backup", true) != 0 &&
								(File.GetAttributes(file) & FileAttributes.Hidden) != FileAttributes.Hidden &&
								files.IndexOf(file) < 0) 
								files.Add(file);
						}
					}
				}
			}
			return files.ToArray();
		}

		/// <summary>Return relative folder path to project.</summary>
		public string GetRelativeFolderName(string folder)
		{
			// Case-insensitive match: the project folder itself yields an empty string.
			if (string.Compare(ProjectFolder, folder, true) == 0)
				return string.Empty;

			return C1.Util.IO.IO.GetRelativePath(folder, ProjectFolder);
		}

		/// <summary>Change filename for project to filename that used for TFS server.</summary>
		public string ConvertLocalFilenameToTFS(string file)
		{
			// Exact, case-sensitive match against ProjectPath; any other file is returned
			// unchanged.
			if (!string.IsNullOrEmpty(file) && 0 == string.Compare(file, ProjectPath, false))
					file = ProjectVCPath;
			return file;
		}
		
		/// <summary>Change filename on TFS for project to filename that used locally.</summary>
		public string ConvertTFSFilenameToLocal(string file)
		{
			// Exact, case-sensitive match against ProjectVCPath; any other file is returned
			// unchanged.
			if (!string.IsNullOrEmpty(file) && 0 == string.Compare(file, ProjectVCPath, false))
				file = ProjectPath;
			return file;
		}

		/// <summary>Return display value for TFS path.</summary>
		internal string GetDisplayServerItemForLocalItem(string file)
		{
			// The conversion changes the string only when it equals ProjectVCPath, so this flags
			// the project file; its server item is then shown with the .d2h extension.
			bool isProject = (ConvertTFSFilenameToLocal(file) != file);
			string centralPath = GetWorkspace().GetServerItemForLocalItem(file);
			if (isProject) centralPath = Path.ChangeExtension(centralPath, ".d2h");
			return centralPath;
		}

		public TeamFoundationServer GetServer()
		{
			// m_server is assigned only after Authenticate returns, so a failed authentication
			// leaves it null and the next call tries again.
			while (m_server == null)
			{
				TeamFoundationServer server = TeamFoundationServerFactory.GetServer(RegisteredServers.GetServerForUri(ServerRoot), new CredentialsProvider(_parentForm));
				server.Authenticate();
				m_server = server;
			}
			return m_server;
		}

		/// <summary>Return the filename having version information.</summary>
		/// <param name="fullPath">True if need a full path.</param>
		/// <param name="serverFileCache">True if file must be in local folder on TFS path.</param>
		public string GetVersionFileName(bool fullPath, bool serverFileCache)
		{
			// Example: ProjectPath C:\Docs\Help.d2h gives Help.dhv; with fullPath it is placed in
			// the directory of ProjectPath, or of ServerPath when serverFileCache is true.
			string filename = Path.ChangeExtension(Path.GetFileNameWithoutExtension(ProjectPath), "dhv");
			if (fullPath)
				filename = Path.Combine(Path.GetDirectoryName(serverFileCache ? ServerPath : ProjectPath), filename);
			return filename;
		}

		/// <summary>
		/// Reads /project/version from the file; returns -1 when the element is missing or its text
		/// is not an integer.
		/// </summary>
		public int GetVersionNumber(string filename)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.XmlResolver = null;
			doc.Load(filename);
			System.Xml.XmlNode node = doc.SelectSingleNode(string.Format("/{0}/{1}", "project", "version"));
			int version;
			return (node != null && int.TryParse(node.InnerText, out version)) ? version : -1;
		}

		/// <summary>
		/// Creates the version element under the document root when absent, then rewrites the whole
		/// file.
		/// </summary>
		public void SetVersionNumber(string filename, int version)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.XmlResolver = null;
			doc.Load(filename);
			System.Xml.XmlNode node = doc.SelectSingleNode(string.Format("/{0}/{1}", "project", "version"));
			if (node == null)
			{
				node = doc.CreateNode(System.Xml.XmlNodeType.Element, "version", doc.NamespaceURI);
				doc.DocumentElement.AppendChild(node);
			}
			node.InnerText = version.ToString();
			doc.Save(filename);
		}
		
		public VersionControlServer GetVersionControlServer()
		{
			if (m_vcServer == null)
			{
				// Created once; later calls return the cached service with its handlers already
				// attached.
				m_vcServer = (VersionControlServer)GetServer().GetService(typeof(VersionControlServer));
				m_vcServer.NonFatalError += new ExceptionEventHandler(TeamFoundationServer_NonFatalError);
				m_vcServer.Getting += new GettingEventHandler(m_vcServer_Getting);
				m_vcServer.BeforeCheckinPendingChange += new ProcessingChangeEventHandler(m_vcServer_BeforeCheckinPendingChange);
				m_vcServer.NewPendingChange += new PendingChangeEventHandler(m_vcServer_NewPendingChange);
				// Undone changes use the same handler as new ones, so their local items also land
				// in the updated-files list; Dispose removes exactly this set.
				m_vcServer.UndonePendingChange += new PendingChangeEventHandler(m_vcServer_NewPendingChange);

				// Runs once, after the handlers are attached, giving subclasses a point to act on
				// the freshly obtained service.
				OnGotServer();
			}
			return m_vcServer;
		}

		protected virtual void OnGotServer()
		{
		}

		/// <summary>
		/// Resolution order: the workspace that maps the project folder, then the workspace named
		/// after this machine for the authenticated user, with any exception from that lookup
		/// ignored, and finally a newly created workspace of that name.
		/// </summary>
		public Workspace GetWorkspace()
		{
			if (m_workspace == null)
			{
				VersionControlServer vc = GetVersionControlServer();
				m_workspace = vc.TryGetWorkspace(ProjectFolder);
				if (m_workspace == null)
				{
					try
					{
						m_workspace = vc.GetWorkspace(Environment.MachineName, UserNameUtil.AuthenticatedUser);
					}
					catch // VersionControlException
					{
					}

					if (m_workspace == null)
						m_workspace = vc.CreateWorkspace(Environment.MachineName, UserNameUtil.AuthenticatedUser);
				}
			}

			return m_workspace;
		}

		#endregion

		#region ** static utilities

		/// <summary>
		/// Any exception, including from a malformed URI, is reported as not registered.
		/// </summary>
		internal static bool IsServerRegistered(Uri serverUri)
		{
			try
			{
				return !string.IsNullOrEmpty(RegisteredServers.GetServerForUri(new Uri(serverUri, "/")));
			}
			catch
			{
				return false;
			}
		}
		
		internal static string GetServerUri(Uri uri)
		{
			return string.Format("{0}://{1}/", uri.Scheme, uri.Authority);
		}
		
		/// <summary>
		/// Example: local path /Proj/Help.D2H gives $/Proj/Help.d2hx; other extensions are kept and
		/// only get the $ prefix.
		/// </summary>
		internal static string GetPathInServer(Uri uri)
		{
			string path = uri.LocalPath;
			string ext = Path.GetExtension(path);
			if (0 == string.Compare(ext, ".d2h", true))
				path = Path.ChangeExtension(path, ".d2hx");

			return '$' + path;
		}

		/// <summary>
		/// Example: $/Proj/Sub/ is trimmed to $/Proj/Sub, the last segment blanked to $/Proj/, and
		/// the trailing slash trimmed to $/Proj; a single segment such as $ gives an empty string.
		/// </summary>
		internal static string GetParentPathInServer(string path)
		{
			string path2 = path.TrimEnd('/');
			string[] nodes = path2.Split('/');
			nodes[nodes.Length - 1] = string.Empty;
			return string.Join("/", nodes).TrimEnd('/');
		}
		#endregion

		#region client side customators

		/// <summary>
		/// Filled by the version control handlers below; protected so derived classes can read what
		/// a server operation touched.
		/// </summary>
		protected List<string> _updatedFiles = new List<string>();
		private string _lastError = string.Empty;

		/// <summary>Constructor</summary>
		/// <param name="projectPath">File path to D2H file.</param>
		public TFSConnection (string projectPath)
		{
			// ProjectPath is set first because ProjectVCPath and ProjectFolder derive from it.
			ProjectPath = projectPath;
			if (!string.IsNullOrEmpty(projectPath))
			{
				// This is the settings file written by TFSUploadManager.UploadProject; its
				// /ts/remote element must be present for ServerUri to be read.
				string connectionSettingsFile = Path.Combine(Path.GetDirectoryName(projectPath), "D2HTeamInfo\\TeamSettings");
				if (File.Exists(connectionSettingsFile))
				{
					System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
					settings.XmlResolver = null;
					// DTDs are ignored and no resolver is set, so the settings file pulls in no
					// external content.
					settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
					using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(connectionSettingsFile, settings))
					{
						System.Xml.XPath.XPathDocument docNav = new System.Xml.XPath.XPathDocument(reader);
						System.Xml.XPath.XPathNavigator navigator = docNav.CreateNavigator();
						ServerUri = new Uri(navigator.SelectSingleNode("/ts/remote").Value);
					}
				}
			}
		}

		/// <summary>The last error.</summary>
		public string GetLastError()
		{
			// Read-and-clear: a second call returns an empty string until another non-fatal error
			// arrives.
			string result = _lastError;
			_lastError = string.Empty;
			return result;
		}

		private void AddToUpdatedFiles(string file)
		{
			// Null or empty paths and repeats (case-sensitive) are skipped, so each file appears
			// once.
			if (!string.IsNullOrEmpty(file) && !_updatedFiles.Contains((file)))
				_updatedFiles.Add(file);
		}

		private void TeamFoundationServer_NonFatalError(object sender, ExceptionEventArgs e)
		{
			// The failure's message is preferred; otherwise the exception's message is kept,
			// replacing any earlier error.
			_lastError = ((e.Failure != null) ? e.Failure.Message : e.Exception.Message);
		}

		private void m_vcServer_Getting(object sender, GettingEventArgs e)
		{
			AddToUpdatedFiles(e.SourceLocalItem);
		}

		private void m_vcServer_BeforeCheckinPendingChange(object sender, ProcessingChangeEventArgs e)
		{
			AddToUpdatedFiles(e.PendingChange.LocalItem);
		}

		private void m_vcServer_NewPendingChange(object sender, PendingChangeEventArgs e)
		{
			AddToUpdatedFiles(e.PendingChange.LocalItem);
		}
		
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Removing freshly created delegates works because delegates compare equal by target and
		/// method. The cached server, service and workspace fields are not cleared.
		/// </summary>
		public virtual void Dispose()
		{
			if (m_vcServer != null)
			{
				m_vcServer.NonFatalError -= new ExceptionEventHandler(TeamFoundationServer_NonFatalError);
				m_vcServer.Getting -= new GettingEventHandler(m_vcServer_Getting);
				m_vcServer.BeforeCheckinPendingChange -= new ProcessingChangeEventHandler(m_vcServer_BeforeCheckinPendingChange);
				m_vcServer.NewPendingChange -= new PendingChangeEventHandler(m_vcServer_NewPendingChange);
				m_vcServer.UndonePendingChange -= new PendingChangeEventHandler(m_vcServer_NewPendingChange);
			}
		}

		#endregion

		#region Tools

		/// <summary>
		/// Attaches to a version control service in the constructor and detaches in Dispose; while
		/// attached it writes each reported file to the progress form, with the .d2hx extension
		/// shown as .d2h and paths relative to the given root.
		/// </summary>
		protected class ProgressLogger : IDisposable
		{
			private VersionControlServer _server;
			private frmProgressSimple m_progress;
			private string m_pathRoot;
			/// <summary>
			/// When false, errors and exceptions are logged at Info level instead of Error or
			/// Exclamation.
			/// </summary>
			internal bool ShowErrorMessages = true;

			public ProgressLogger(frmProgressSimple progress, VersionControlServer server, string pathRoot)
			{
				// Only the progress form is checked; a null server fails at the first subscription
				// below.
				if (progress == null)
					throw new ArgumentNullException();

				m_progress = progress;
				m_pathRoot = pathRoot;
				_server = server;

				server.NonFatalError += new ExceptionEventHandler(server_NonFatalError);
				server.Getting += new GettingEventHandler(server_Getting);
				server.BeforeCheckinPendingChange += new ProcessingChangeEventHandler(server_BeforeCheckinPendingChange);
				server.CommitCheckin += new CommitCheckinEventHandler(server_CommitCheckin);
				server.AfterWorkItemsUpdated += new AfterWorkItemsUpdatedEventHandler(AfterWorkItemsUpdated);
				server.BeforeWorkItemsUpdate += new BeforeWorkItemsUpdateEventHandler(BeforeWorkItemsUpdate);
				server.Conflict += new ConflictEventHandler(Conflict);
				server.Merging += new MergeEventHandler(Merging);
				server.NewPendingChange += new PendingChangeEventHandler(NewPendingChange);
				server.ResolvedConflict += new ResolvedConflictEventHandler(ResolvedConflict);
				server.UndonePendingChange += new PendingChangeEventHandler(UndonePendingChange);
				server.WorkItemUpdated += new WorkItemUpdatedEventHandler(WorkItemUpdated);
			}

			private void server_CommitCheckin(object sender, CommitCheckinEventArgs e)
			{
			}

			private void AfterWorkItemsUpdated(object sender, WorkItemsUpdateEventArgs e)
			{
			}

			private void BeforeDeleteWorkspace(object sender, WorkspaceCancelEventArgs e)
			{
			}

			private void BeforeShelvePendingChange(object sender, ProcessingChangeEventArgs e)
			{
			}

			private void BeforeWorkItemsUpdate(object sender, WorkItemsUpdateEventArgs e)
			{
			}

			private void CommitShelveset(object sender, CommitShelvesetEventArgs e)
			{
			}

			private void Conflict(object sender, ConflictEventArgs e)
			{
			}

			private void Merging(object sender, MergeEventArgs e)
			{
			}

			private void NewPendingChange(object sender, PendingChangeEventArgs e)
			{
				// Shows the item as the current file and logs the change type with its local or
				// server path.
				m_progress.SetFile(RelPath(e.PendingChange.LocalItem));
				m_progress.WriteLine(string.Format(Const.Messages.NewPendingChange, e.PendingChange.ChangeTypeName, RelPath(e.PendingChange.LocalOrServerItem)), LogLevel.Info);
			}

			private void ResolvedConflict(object sender, ResolvedConflictEventArgs e)
			{
			}

			private void UndonePendingChange(object sender, PendingChangeEventArgs e)
			{
				m_progress.SetFile(RelPath(e.PendingChange.LocalItem));
				m_progress.WriteLine(string.Format(Const.Messages.UndonePendingChange, e.PendingChange.ChangeTypeName, RelPath(e.PendingChange.LocalOrServerItem)), LogLevel.Info);
			}

			private void WorkItemUpdated(object sender, WorkItemUpdatedEventArgs e)
			{
			}

			private void server_BeforeCheckinPendingChange(object sender, ProcessingChangeEventArgs e)
			{
				m_progress.SetFile(RelPath(e.PendingChange.LocalItem));
				m_progress.WriteLine(string.Format(Const.Messages.ApplyPendingChange, RelPath(e.PendingChange.LocalItem)), LogLevel.Info);
			}

			private void server_NonFatalError(object sender, ExceptionEventArgs e)
			{
				// Failures are logged as errors only when their severity is Error and
				// ShowErrorMessages is set; bare exceptions are logged as exclamations under the
				// same flag.
				if (e.Failure != null)
					m_progress.WriteLine(e.Failure.Message, e.Failure.Severity == SeverityType.Error && ShowErrorMessages ? LogLevel.Error : LogLevel.Info);
				else if (e.Exception != null)
					m_progress.WriteLine(e.Exception.Message, ShowErrorMessages ? LogLevel.Exclamation : LogLevel.Info);
			}

			private void server_Getting(object sender, GettingEventArgs e)
			{
				// Uses the first non-null of source local item, target local item and server item.
				string path = ConvertD2hxToD2h(e.SourceLocalItem ?? e.TargetLocalItem ?? e.ServerItem);
				m_progress.SetFile(path);
				m_progress.WriteLine(string.Format(Const.Messages.DownloadFile, string.Empty, path), LogLevel.Info);
			}

			/// <summary>
			/// The suffix test is case-sensitive, so a name ending in .D2HX is returned unchanged.
			/// </summary>
			private string ConvertD2hxToD2h(string path)
			{
				// turn the .d2hx extension back into .d2h
				if (path.EndsWith(".d2hx")) path = path.Remove(path.Length - 1, 1);
					
				return path;
			}

			private string RelPath(string path)
			{
				path = ConvertD2hxToD2h(path);
				// Example: root C:\Docs and path C:\Docs\img\a.png give \img\a.png; the leading
				// separator stays. Paths outside the root, or an empty root, come back in full.
				return (!string.IsNullOrEmpty(m_pathRoot) && path.StartsWith(m_pathRoot)) ? path.Substring(m_pathRoot.Length) : path;
			}

			/// <summary>
			/// Handlers read this field at event time, so a replaced form receives all later
			/// messages.
			/// </summary>
			public frmProgressSimple Progress
			{
				get { return m_progress; }
				set { m_progress = value; }
			}

			/// <summary>
			/// Must be called to detach from the service passed to the constructor; otherwise the
			/// service keeps calling into this logger.
			/// </summary>
			public void Dispose()
			{
				_server.NonFatalError -= new ExceptionEventHandler(server_NonFatalError);
				_server.Getting -= new GettingEventHandler(server_Getting);
				_server.BeforeCheckinPendingChange -= new ProcessingChangeEventHandler(server_BeforeCheckinPendingChange);
				_server.CommitCheckin -= new CommitCheckinEventHandler(server_CommitCheckin);
				_server.AfterWorkItemsUpdated -= new AfterWorkItemsUpdatedEventHandler(AfterWorkItemsUpdated);
				_server.BeforeWorkItemsUpdate -= new BeforeWorkItemsUpdateEventHandler(BeforeWorkItemsUpdate);
				_server.Conflict -= new ConflictEventHandler(Conflict);
				_server.Merging -= new MergeEventHandler(Merging);
				_server.NewPendingChange -= new PendingChangeEventHandler(NewPendingChange);
				_server.ResolvedConflict -= new ResolvedConflictEventHandler(ResolvedConflict);
				_server.UndonePendingChange -= new PendingChangeEventHandler(UndonePendingChange);
				_server.WorkItemUpdated -= new WorkItemUpdatedEventHandler(WorkItemUpdated);
			}

		}

		#endregion
	}
}
