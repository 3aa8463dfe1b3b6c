namespace C1.D2H.Multiuser
{
	using System;
	using System.IO;
	using System.Threading;
	using System.Windows.Forms;
	using System.Xml.Serialization;

	public class Util
	{
		public static char delimiterUrlFolder = '/';

		/// <summary>
		/// Converts to URI.
		/// </summary>
		/// <param name="url">The URL.</param>
		/// <param name="scheme">The scheme.</param>
		/// <returns></returns>
		public static Uri Convert2Uri(string url, string scheme)
		{
			try
			{
				if (url.IndexOf("//") == -1)
				{
					return new Uri(scheme + "://" + url);
				}

				return new Uri(url);
			}
			catch
			{ }
			return null;
		}

		/// <summary>
		/// Parses the address.
		/// </summary>
		/// <param name="address">The address.</param>
		/// <param name="folder">The folder.</param>
		/// <param name="name">The name.</param>
		public static void ParseWebDavAddress(string address, out string folder, out string name)
		{
			// Unlike Convert2Uri, an address that cannot be parsed throws here.
			Uri url = new Uri(address, true);
			string path = url.AbsolutePath;
            folder = url.Scheme + "://" + url.Host + (url.Port != 80 ? ":" + url.Port : string.Empty) + Util.delimiterUrlFolder;
			name = string.Empty;

			int index;
			if ( (path.Length > 0) && (path[path.Length - 1] == Util.delimiterUrlFolder) )
			{
				index = path.Substring(0, path.Length - 1).LastIndexOf( Util.delimiterUrlFolder );
			}
			else
			{
				index = path.LastIndexOf( Util.delimiterUrlFolder );
			}

			// Index 0 means the item sits at the server root, so the folder stays scheme, host and
			// port. path.Substring(1, index) takes the segments after the leading slash, up to and
			// including the last separator.
			if ( index > 0 )
			{
				folder = folder + path.Substring(1, index);
			}
			if ( (path.Length > 0) && (path[path.Length - 1] == Util.delimiterUrlFolder) )
			{
				name = path.Substring(index + 1, path.Length - 1 - (index + 1));
			}
			else
			{
				name = path.Substring(index + 1);				
			}
		}

		/// <summary>
		/// Gets the name of the URL directory.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <returns></returns>
		public static string GetUrlDirectoryName(string path)
		{
			Uri url = Convert2Uri(path, "http");
			if (url != null)
			{
				int lastIndex = url.AbsoluteUri.LastIndexOf(Util.delimiterUrlFolder);
				if (lastIndex >= 0 && lastIndex < url.AbsoluteUri.Length - 1)
				{
					return url.AbsoluteUri.Substring(0, lastIndex + 1);
				}
			}

			return null;
		}

		/// <summary>
		/// Wait while file is busy.
		/// </summary>
		/// <param name="file">The @file.</param>
		/// <returns></returns>
		public static bool WaitWhileFileIsBusy(string file)
		{
			// A missing file counts as failure at once, without waiting.
			if (!File.Exists(file))
			{
				return false;
			}

			bool isSuccess = false;
			// The loop runs with count from 20 down to 0. That gives up to 21 open attempts, with
			// a one-second pause after each but the last two, so the calling thread can block for
			// about 19 seconds.
			int count = 20;
			do
			{
				try
				{
					// Opening for read and write while sharing read and write succeeds unless
					// another handle denies that access. Success ends the loop at once.
					FileStream fs = File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
					if (fs != null)
					{
						fs.Close();
						isSuccess = true;
						count = 0;
					}
				}
				catch (Exception)
				{
				}

				if (count > 1)
				{
					Thread.Sleep(1000);
				}

			} while (count-- > 0);

			return isSuccess;
		}

		/// <summary>
		/// Determines whether [is word source] [the specified file name].
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="extension">The extension.</param>
		/// <returns></returns>
		internal static bool IsWordSource(string fileName, out string extension)
		{
			// Compared lower-cased and with the dot, so "Guide.DOCX" matches and a name without an
			// extension does not.
			extension = Path.GetExtension(fileName).ToLower();
			bool isWordSource = (extension == ".doc" || extension == ".docx" || extension == ".rtf");
			
			return isWordSource;
		}
	}

	///////////////////// LOCK EXCEPTION //////////////////////////
	internal class LockException : Exception
	{
		internal LockException() : this(Const.Messages.CannotLockFileAlreadyLocked)
		{}
		internal LockException(string subMsg) : base(subMsg)
		{}
		internal LockException(Exception sub) : base(sub.Message, sub)
		{ }
	}

	internal class UnlockException : Exception
	{
		/// <summary>
		/// The inner failure is kept only as an indented second line of the message.
		/// </summary>
		internal UnlockException(Exception sub) : base(Const.Messages.CannotUnlockFile + "\n\t" + sub.Message)
		{}
	}

	internal class LockAlreadyReleaseException : Exception
	{
		internal LockAlreadyReleaseException() : base(Const.Messages.LockAlreadyRelease)
		{ }
	}

	///////////////////// LOCK EXCEPTION //////////////////////////

	#region RemoteManager
	internal class RemoteManager
	{
		#region fields

		private ProjectSynchronizer _project;
		private IErrorTracer _tracer;
		private TransportSettings _settings;

		#endregion fields

		#region static methodes

		public RemoteManager(IErrorTracer tracer, TransportSettings settings)
		{
			_tracer = tracer;
			_settings = settings;
			// Goes through the TransportSettings property, not the field, so a null settings
			// argument is replaced by a default instance before the synchronizer is built.
			// _settings is never null afterwards.
			_project = new ProjectSynchronizer(TransportSettings, _tracer);
		}

		/// <summary>
		/// Uses default transport settings.
		/// </summary>
		public RemoteManager(IErrorTracer tracer, int D2HVersion) : this(tracer, (TransportSettings)null)
		{ }

		#endregion static methodes

		#region properties

		public string ProjectName
		{
			get { return _project.FileName; }
			set { _project.FileName = value; }
		}

		public string GetProjectPath()
		{ 
			return _project.Transport.FullLocalFileName; 
		}

		public TransportSettings TransportSettings
		{
			get 
			{
				if ( _settings == null ) 
				{
					_settings = new TransportSettings();
				}
				
				return _settings;
			}
		}
		#endregion properties
		#region Internal functions

		/// <summary>
		/// Gets the project.
		/// </summary>
		/// <returns></returns>
		internal ProjectSynchronizer GetProject()
		{
			return _project;
		}

		/// <summary>
		/// Gets the document.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <returns></returns>
		internal DocumentSynchronizer GetDocument(string filename)
		{
			return _project.GetDocument(filename);
		}

		///////////////// LOW LEVEL FUNCTIONS ////////////////////////

		/// <summary>
		/// Downloads the project.
		/// </summary>
		/// <returns></returns>
		public bool DownloadProject()
		{
			return _project.Download();
		}

		/// <summary>
		/// Uploads the project.
		/// </summary>
		/// <param name="docsMode">The docs mode.</param>
		/// <param name="backupOptions">The backup options.</param>
		/// <returns></returns>
		internal bool UploadProject(DocumentsMode docsMode, BackupSettings backupOptions)
		{ 
            return _project.Upload(docsMode, new RepositorySettings(backupOptions));
		}

		/// <summary>
		/// Gets the latest version project.
		/// </summary>
		/// <param name="enforceGLV4Project">if set to <c>true</c> [enforce GLV4 project].</param>
		/// <returns></returns>
		public bool GetLatestVersionProject(bool enforceGLV4Project)
		{
			// The versions file is written only if getting the latest version succeeded; the
			// result is true only when both steps succeed.
			return _project.GetLatestVersion(enforceGLV4Project) && _project.SaveVersions2File();
		}

		/// <summary>
		/// Gets the latest version document.
		/// </summary>
		/// <param name="docFilename">The doc filename.</param>
		/// <returns></returns>
		public bool GetLatestVersionDocument(string docFilename)
		{
			DocumentSynchronizer doc = _project.GetDocument(docFilename);
			if (doc == null)
			{
				// An unknown document name throws here, while SetMultiAuthorControl and
				// SetDocFileState silently ignore one.
				throw new Exception(String.Format(Const.Messages.CannotFindDocument, docFilename));
			}

			return doc.GetLatestVersion();
		}

		/// <summary>
		/// Checks the out project.
		/// </summary>
		/// <param name="state">if set to <c>true</c> [state].</param>
		/// <returns></returns>
        public bool CheckOutProject(bool state)
        {
            return _project.CheckOut(state);
        }

		/// <summary>
		/// Checks the out document.
		/// </summary>
		/// <param name="docFilename">The doc filename.</param>
		/// <param name="state">if set to <c>true</c> [state].</param>
		/// <returns></returns>
        public bool CheckOutDocument(string docFilename, bool state)
        {
            DocumentSynchronizer doc = _project.GetDocument(docFilename);
			if (doc == null)
            {
                throw new Exception(String.Format(Const.Messages.CannotFindDocument, docFilename));
            }

			return doc.CheckOut(state);
        }

		/// <summary>
		/// Checks the in project.
		/// </summary>
		/// <returns></returns>
		public bool CheckInProject()
		{ 
			return _project.CheckIn(); 
		}

		/// <summary>
		/// Checks the in document.
		/// </summary>
		/// <param name="docFilename">The doc filename.</param>
		/// <returns></returns>
		public bool CheckInDocument(string docFilename)
		{
			DocumentSynchronizer doc = _project.GetDocument(docFilename);
			if (doc == null)
			{
				throw new Exception(String.Format(Const.Messages.CannotFindDocument, docFilename));
			}

			return doc.CheckIn();
		}

		/// <summary>
		/// Gets the versions.
		/// </summary>
		/// <param name="fromServer">if set to <c>true</c> [from server].</param>
		/// <param name="forceRefresh">if set to <c>true</c> [force refresh].</param>
		/// <param name="lockServerFile">if set to <c>true</c> [lock server file].</param>
		/// <returns></returns>
		public Versions GetVersions(bool fromServer, bool forceRefresh, bool lockServerFile)
		{ 
			return _project.GetVersions(fromServer, forceRefresh, lockServerFile); 
		}
		
		/// <summary>
		/// Gets the document version.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <returns></returns>
		public VersionInfo GetDocumentVersion(string filename)
		{
			Versions versions = GetVersions(false, false, false);
			// Reads only the locally held versions. The project file itself, matched
			// case-insensitively, maps to the project version rather than to a document entry.
			if (string.Compare(filename, ProjectName, true) == 0)
			{
				return versions.ProjectVersion;
			}

			return versions.GetDocumentVersion(filename);
		}

		#endregion Internal functions

		#region Public functions

		/// <summary>
		/// Changes the state of the version file state4 source doc.
		/// </summary>
		/// <param name="docName">Name of the doc.</param>
		/// <param name="isAddState">if set to <c>true</c> [is add state].</param>
		public void ChangeVersionFileState4SourceDoc(string docName, bool isAddState)
		{
			// Adding an unknown document creates an Added entry. Adding one that exists but is not
			// Added asks the server and marks it Added or Modified. Removing an Added document
			// deletes its local file and drops the entry. Removing any other document marks it
			// Removed, and removing an unknown document does nothing.
			Versions versions = GetVersions(false, false, false);
			VersionInfo ver = versions.GetDocumentVersion(docName);

			if (ver == null)
			{
				if (isAddState) 
				{
					// File does not exist locally or on server
					ver = new VersionInfo(docName);
					versions.AddDocumentVersion(docName, ver);
					
					ver.FileState = FileState.Added;
					ver.VersionControl = true;
				}
			}

			if (ver != null)
			{
				if (isAddState)
				{
					// An entry already marked Added is left as is.
					if (ver.FileState != FileState.Added)
					{
						// File exists on server but does not locally
						Versions versionsOnServer = GetVersions(true, false, false);
						// The server versions decide the state: absent there means Added, present
						// means Modified.
						ver.FileState = (versionsOnServer.GetDocumentVersion(ver.Name) == null) ? FileState.Added : FileState.Existing;
						ver.VersionControl = true;
					}
				}
				else
				{
					if (ver.FileState == FileState.Added)
					{
						DocumentSynchronizer doc = GetDocument(ver.Name);
						string fullLocalFileName = doc.Transport.FullLocalFileName;
						try 
						{
							if (File.Exists(fullLocalFileName))
							{
								File.Delete(fullLocalFileName);
							}
						}
						catch (ThreadAbortException) 
						{ 
							throw; 
						}
						catch 
						{ }

						// Added entries are dropped outright instead of being marked Removed.
						versions.RemoveDocumentVersion(ver.Name);
					}
					else
					{
						ver.FileState = FileState.Removed;
						ver.VersionControl = true;
					}
				}
			}
		}

		/// <summary>
		/// Adds the document.
		/// </summary>
		/// <param name="docName">Name of the doc.</param>
		/// <param name="isVersionControl">if set to <c>true</c> [is version control].</param>
		/// <returns></returns>
		public VersionInfo AddDocument(string docName, bool isVersionControl)
		{
			// The new entry is always marked Added, whatever isVersionControl is.
			VersionInfo version = new VersionInfo(docName);
			version.VersionControl = isVersionControl;
			version.FileState = FileState.Added;
			_project.GetVersions(false, false, false).AddDocumentVersion(docName, version);

			return version;
			
		}

		/// <summary>
		/// Removes the document.
		/// </summary>
		/// <param name="docName">Name of the doc.</param>
		public void RemoveDocument(string docName)
		{
			_project.GetVersions(false, false, false).RemoveDocumentVersion(docName);
		}

		/// <summary>
		/// Refreshes the local versions.
		/// </summary>
		public void RefreshLocalVersions()
		{
			_project.RefreshLocalVersions();
		}

		/// <summary>
		/// Sets the multi author control.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <param name="value">if set to <c>true</c> [value].</param>
		public void SetMultiAuthorControl(string filename, bool value)
		{
			DocumentSynchronizer doc = _project.GetDocument(filename);
			if (doc != null)
			{
				doc.VersionControl = value;
			}
		}

		/// <summary>
		/// Sets the doc file state.
		/// </summary>
		/// <param name="filename">The filename.</param>
		public void SetDocFileState(string filename)
		{
			DocumentSynchronizer doc = _project.GetDocument(filename);
			if (doc != null)
			{
				doc.SetDocFileState(doc.Transport.FullLocalFileName, doc.GetVersions(false, false, false).DocumentsMode, doc.LocalVersion);
			}
		}

		#endregion Public functions
	}

	#endregion RemoteManager
}
