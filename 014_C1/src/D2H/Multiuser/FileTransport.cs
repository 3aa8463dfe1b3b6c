/*
 * Moves one repository file or folder between a local project folder, a temp folder and a remote
 * store, and checks that the store works. Subclasses do the actual transfer, locking, deleting and
 * listing. The Create factories choose the WebDAV or shared-folder subclass from the settings'
 * ServerLocation. Every instance keeps its relative name, settings, tracer, lock token and
 * ResourceProperties. The base class adds path helpers, lock wrappers that record the lock state
 * in Properties, and RepositoryTest, which runs the abstract operations in a fixed order against a
 * throwaway folder and file.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using C1.D2H.Multiuser;


namespace C1.D2H.Multiuser
{
	internal abstract class FileTransport
	{
		/// <summary>
		/// Set only by the five-argument Create; every other path leaves it false, including the
		/// parent-folder Create.
		/// </summary>
		protected bool _isVersionFile = false;

		protected TransportSettings _settings;
		protected IErrorTracer _tracer;

		protected string _relativeFileName;
		/// <summary>
		/// An empty or null token means this user holds no lock; IsUserAlreadyLock tests exactly
		/// that.
		/// </summary>
		protected string _lockToken = String.Empty;

		protected ResourceProperties _properties;

		/// <summary>
		/// Read by the constructor, by RemoteFileExists() and by RepositoryTest, which uses it as
		/// the root when listing child resources.
		/// </summary>
		internal abstract string FullRemoteFileName { get; }

		internal abstract bool Download(string to);
		internal abstract bool DownloadAsynchronous(string to, string caption);
		internal abstract bool Upload(bool fromTempFolder);
		internal abstract bool UploadAsynchronous(bool fromTempFolder, string caption);
		internal abstract bool RemoteFileExists(string address);
		internal abstract bool Lock();
		/// <summary>
		/// AbsoluteUnlock and RepositoryTest pass force as true; the parameterless Unlock passes
		/// false.
		/// </summary>
		internal abstract bool Unlock(bool force);
		internal abstract bool Delete(bool verify);
		internal abstract string GetLockProperty();
		internal abstract FileTransport Move(string newfilename);
		internal abstract FileTransport Copy(string newfilename);
		internal abstract bool CreateFolder(string relativeDir);
		internal abstract StringBuilder GetFileSource();
		internal abstract bool PutData(System.IO.Stream reader, bool overrideIfExist);

		internal abstract ResourceProperties[] GetChildResources(bool recursive);
		internal abstract FileTransport[] GetChildTransports(bool recursive);

		internal abstract bool RefreshProperties();

		internal abstract string GetRelativePath(string from, string to);

		internal abstract HttpStatusCode GetFileStatus();

		internal abstract bool TestTransport();

		/// <summary>
		/// Takes an explicit local source path; RepositoryTest uses it to upload a temp file that
		/// lies outside the project folders.
		/// </summary>
		protected internal abstract bool Upload(string from);

		/// <summary>
		/// settings and settings.RemoteFolder must be non-null. When RemoteFolder is empty, the
		/// initial properties get an empty address instead of the remote name.
		/// </summary>
		protected FileTransport(string relativeFileName, TransportSettings settings, IErrorTracer tracer)
		{
			_relativeFileName = relativeFileName;
			_settings = settings;
			_tracer = tracer;
			// FullRemoteFileName is an override, and here it runs before the derived constructor
			// body, so it can only use the fields assigned just above.
			_properties = new ResourceProperties(settings.RemoteFolder.Length > 0 ? FullRemoteFileName : string.Empty);
		}

		/// <summary>
		/// Any ServerLocation other than WebDavFolder gets the shared-folder transport. Properties
		/// that are not null replace the ones the constructor built; null keeps those.
		/// </summary>
		internal static FileTransport Create(string relativeFileName, TransportSettings settings, IErrorTracer tracer, ResourceProperties properties, bool isVersionFile)
		{
			FileTransport res;			
			if (settings.ServerLocation == ServerLocation.WebDavFolder)
			{
				res = new WebDavFileTransport(relativeFileName, settings, tracer);
			}
			else
			{
				res = new SharingFileTransport(relativeFileName, settings, tracer);
			}

			if (properties != null)
			{
				res._properties = properties;
			}
			res._isVersionFile = isVersionFile;

			return res;
		}

		internal static FileTransport Create(string relativeFileName, TransportSettings settings, IErrorTracer tracer, ResourceProperties properties)
		{
			return Create(relativeFileName, settings, tracer, properties, false);
		}

		internal static FileTransport Create(string relativeFileName, TransportSettings settings, IErrorTracer tracer)
		{
			return Create(relativeFileName, settings, tracer, null);
		}

		/// <summary>
		/// The subclass follows the parent's settings. The properties and the version flag stay as
		/// the subclass constructor leaves them.
		/// </summary>
		internal static FileTransport Create(string relativeFileName, FileTransport parentDir)
		{
			FileTransport res;
			if (parentDir.TransportSettings.ServerLocation == ServerLocation.WebDavFolder)
			{
				res = new WebDavFileTransport(relativeFileName, parentDir);
			}
			else
			{
				res = new SharingFileTransport(relativeFileName, parentDir);
			}

			return res;
		}

		internal IErrorTracer Tracer
		{
			get 
			{ 
				return _tracer; 
			}
		}

		internal TransportSettings TransportSettings
		{
			get
			{
				return _settings;
			}
		}

		internal virtual string FileName 
		{ 
			get 
			{
				return _relativeFileName;
			}
			set
			{
				_relativeFileName = value;
			}
		}

		internal string FullLocalFileName
		{
			get
			{
				// Path.Combine joins the folder and the relative name, e.g. "C:\proj" and
				// "a\b.htm" give "C:\proj\a\b.htm"; a rooted relative name is returned unchanged.
				return Path.Combine(_settings.LocalFolder, _relativeFileName);
			}
		}

		internal string FullTempFileName
		{
			get
			{
				return Path.Combine(_settings.TempFolder, _relativeFileName);
			}
		}

		/// <summary>
		/// With no tracer, the exception is dropped without a trace.
		/// </summary>
		protected void PushError(System.Exception e)
		{
			if (_tracer != null)
			{
				_tracer.PushError(e);
			}
		}

		internal bool Download(bool toTempFolder)
		{
			// toTempFolder true downloads into TempFolder plus the relative name; false downloads
			// into LocalFolder plus the relative name.
			string ffn = toTempFolder ? FullTempFileName : FullLocalFileName;
			return Download(ffn);
		}

		internal bool DownloadAsynchronous(bool toTempFolder, string caption)
		{
			string ffn = toTempFolder ? FullTempFileName : FullLocalFileName;
			return DownloadAsynchronous(ffn, caption);
		}

		internal bool LocalFileExists()
		{
			return File.Exists(FullLocalFileName);
		}

		internal bool RemoteFileExists()
		{
			return RemoteFileExists(FullRemoteFileName);
		}

		internal string LockToken
		{
			get { return _lockToken; }
			set { _lockToken = value; }
		}

		internal ResourceProperties Properties
		{
			get { return _properties; }
		}

		internal bool IsUserAlreadyLock()
		{
			return _lockToken != null && _lockToken.Length > 0;
		}

		internal bool Unlock()
		{
			return Unlock(false);
		}

		/// <summary>
		/// IsLocked becomes true only when Lock returns true; a false return leaves the flag as it
		/// was. Exceptions go to the tracer and are not thrown, except a thread abort, which is
		/// rethrown so it is not logged as an ordinary error.
		/// </summary>
		internal virtual void AbsoluteLock()
		{
			try
			{
				if (Lock())
				{
					_properties.IsLocked = true;
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				throw;
			}
			catch (System.Exception e)
			{
				PushError(e);
			}
		}

		/// <summary>
		/// Same pattern as AbsoluteLock, but it force-unlocks and clears IsLocked on success.
		/// </summary>
		internal virtual void AbsoluteUnlock()
		{
			try
			{
				if (Unlock(true))
				{
					_properties.IsLocked = false;
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				throw;
			}
			catch (System.Exception e)
			{
				PushError(e);
			}
		}

		internal bool IsVersionFile
		{
			get { return _isVersionFile; }
		}

		internal bool Delete()
		{
			return Delete(false);
		}

		/// <summary>
		/// Needs a non-null tracer, since _tracer is used directly. Each stage that passes calls
		/// PerformStep once: eight steps in all, matching Maximum, when every stage succeeds.
		/// </summary>
		internal bool RepositoryTest()
		{
			this._tracer.CommonProgress.Maximum = 8;

			this._tracer.WriteLine(String.Format(Const.Messages.MakeAttemptConnect2Folder, FullRemoteFileName), LogLevel.Info);
			bool success = false;
			// These locals record what has been created, so the finally block can remove whatever
			// a failed stage left behind.
			FileTransport testFolder = null;
			FileTransport testFile = null;
			bool testFileCreated = false;
			string message = String.Empty;
			string temp = String.Empty;
			try
			{
				if (this.TestTransport())
				{
					this._tracer.WriteLine(Const.Messages.ConnectionSuccessful, LogLevel.Info);
					this._tracer.CommonProgress.PerformStep();
                    this._tracer.WriteLine(Const.Messages.TryCreateChildFolder, LogLevel.Info);
					if (this.CreateFolder(Const.GetTestFolder(this)))
					{
						testFolder = Create(Const.GetTestFolder(this), this);
						this._tracer.WriteLine(Const.Messages.ChildFolderCreated, LogLevel.Info);
						this._tracer.CommonProgress.PerformStep();
						this._tracer.WriteLine(Const.Messages.TryCreateTestFile, LogLevel.Info);
						// Path.GetTempFileName creates an empty local file; it is uploaded under
						// the same file name into the test folder.
						temp = Path.GetTempFileName();
						testFile = Create(Path.GetFileName(temp), testFolder);
						testFileCreated = testFile.Upload(temp);										
						if (testFileCreated)
						{
							this._tracer.WriteLine(Const.Messages.TestFileCreated, LogLevel.Info);
							this._tracer.CommonProgress.PerformStep();
							this._tracer.WriteLine(Const.Messages.TryLockTestFile, LogLevel.Info);
							if (testFile.Lock())
							{
								this._tracer.WriteLine(Const.Messages.TestFileLocked, LogLevel.Info);
								this._tracer.CommonProgress.PerformStep();
								this._tracer.WriteLine(Const.Messages.TryUnlockTestFile, LogLevel.Info);
								if (testFile.Unlock(true))
								{
									this._tracer.WriteLine(Const.Messages.TestFileUnlocked, LogLevel.Info);
									this._tracer.CommonProgress.PerformStep();
									this._tracer.WriteLine(Const.Messages.GetListChildResource, LogLevel.Info);
									// The listing is of this folder, not of the test folder, and
									// is not recursive; a null or empty result counts as failure.
									ResourceProperties[] array = GetChildResources(false);
									if (array != null && array.Length > 0)
									{
										this._tracer.WriteLine(Const.Messages.ListSeparator, LogLevel.Info);
										string folder = FullRemoteFileName;
										string rel;
										foreach (ResourceProperties prop in array)
										{
											// Each entry is shown relative to this folder's remote
											// address; files also show their length.
											rel = GetRelativePath(folder, prop.Address);
											if (prop.IsDirectory)
												this._tracer.WriteLine(String.Format(Const.Messages.Directory, rel), LogLevel.Info);
											else
												this._tracer.WriteLine(String.Format(Const.Messages.Resource, rel, prop.Length), LogLevel.Info);
										}
										this._tracer.WriteLine(Const.Messages.ListSeparator, LogLevel.Info);
										this._tracer.WriteLine(Const.Messages.ListingCompleteSuccessfully, LogLevel.Info);
										this._tracer.CommonProgress.PerformStep();
										this._tracer.WriteLine(Const.Messages.RemoveTestFile, LogLevel.Info);
										if (testFile.Delete())
										{
											// Cleared so the finally block does not try a second
											// delete.
											testFile = null;

											this._tracer.WriteLine(Const.Messages.TestFileRemoved, LogLevel.Info);
											this._tracer.CommonProgress.PerformStep();
											this._tracer.WriteLine(Const.Messages.RemoveChildFolder, LogLevel.Info);
											if (testFolder.Delete())
											{
												this._tracer.WriteLine(Const.Messages.ChildFolderRemoved, LogLevel.Info);
												this._tracer.CommonProgress.PerformStep();
												this._tracer.WriteLine(string.Empty, LogLevel.Info);
												this._tracer.WriteLine(Const.Messages.TestCompleteSuccessfully, LogLevel.Info);
												this._tracer.WriteLine(string.Empty, LogLevel.Info);
												success = true;
											}
											else
											{
												message = Const.Messages.CannotRemoveTestFolder;
											}
											// Cleared whether or not the delete succeeded, so a
											// failed folder removal is not retried in finally.
											testFolder = null;
										}
										else
										{
											// The file is not retried, but testFolder is still
											// set, so finally still tries to delete the folder.
											testFile = null;
											message = Const.Messages.CannotRemoveTestFile;
										}
									}
									else
									{
										message = Const.Messages.CannotListChildResource;
									}
								}
								else
								{
									message = Const.Messages.CannotUnlockTestFile;
								}
							}
							else
							{
								message = Const.Messages.CannotLockTestFile;
							}
						}
						else
						{
							message = Const.Messages.CannotUloadTestFile;
						}								
					}
					else
					{
						message = Const.Messages.CannotCreateChildFolder;
					}
				}
				else
				{
					message = Const.Messages.CannotConnect2RepositoryFolder;
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				throw;
			}
			catch (System.Exception e)
			{
				this.PushError(e);
			}
			finally
			{
				// BlockRollBackUI(true) and BlockRollBackUI(false) enclose all the cleanup and
				// summary output.
				this._tracer.BlockRollBackUI(true);
				if (this._tracer.HasErrors())
				{
					this._tracer.WriteErrors();
				}

				// Reached when a stage between upload and file removal failed or threw.
				if (testFileCreated && testFile != null)
				{
					testFile.Delete();
				}
				if (testFolder != null)
				{
					testFolder.Delete();
				}

				// Removes the local file made by GetTempFileName, if one was created.
				if (temp.Length > 0 && File.Exists(temp))
				{
					File.Delete(temp);
				}

				if (!success)
				{
					if (message.Length > 0)
					{
						this._tracer.WriteLine(message, LogLevel.Info);
					}
					this._tracer.WriteLine(string.Empty, LogLevel.Info);
					this._tracer.WriteLine(Const.Messages.RepositoryTestFailed, LogLevel.Info);
					this._tracer.WriteLine(string.Empty, LogLevel.Info);
				}
				this._tracer.BlockRollBackUI(false);
			}

			return success;
		}

		/// <summary>
		/// Fills the format string from Const, chosen by whether the store is not WebDAV, with the
		/// version number and this file name. The result is a new transport with the same settings
		/// and tracer and default properties.
		/// </summary>
		internal FileTransport GetBackupCopy(int version)
		{
			string remotePath = String.Format(Const.GetRemoteBackupFolder(this.TransportSettings.ServerLocation != ServerLocation.WebDavFolder),
				version.ToString(), this.FileName);
			return FileTransport.Create(remotePath, this.TransportSettings, this.Tracer);
		}
	}
}
