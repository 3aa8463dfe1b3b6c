/*
 * Keeps a project file and its documents in step with a shared repository reached through
 * FileTransport, covering first upload, full download, get-latest, check-out and undo, and
 * check-in. GetLatestVersion, CheckOut and CheckIn share one frame: load the local versions, lock
 * the server versions file, reload the server versions, check the application version, do the
 * work, then in finally write errors, unlock the versions file and fill the progress bar on
 * success. Two cached Versions lists hold the state every step shares: _localVersions for the
 * working copy and _remoteVersions for the server copy. LocalVersion and RemoteVersion are the
 * ProjectVersion entries of those lists. ProjectMerge combines project file contents, and
 * ProjectDb supplies the source folder list that drives folder scanning and folder creation.
 */
using System;
using C1.D2H.Multiuser.VersionControl;
using C1.D2H.Multiuser.GUI;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Text;
using System.Net;


namespace C1.D2H.Multiuser
{
	internal class ProjectSynchronizer : FileSynchronizer
	{
		#region Fields
		/// <summary>
		/// Version list of the working copy, loaded from the versions file beside the local
		/// project. It stays null until GetVersions, GetVersionsFromCache, Download or Upload fills
		/// it, and a forced refresh replaces it.
		/// </summary>
		private Versions _localVersions;
		/// <summary>
		/// Version list of the server copy, read from the server versions file or from its local
		/// cache file. It is null until read, and a read that yields nothing or XML with no project
		/// entry also leaves it null.
		/// </summary>
		private Versions _remoteVersions;
		/// <summary>
		/// Created once by GetVersionsFileTransport and reused, so every read, write and lock of
		/// the server versions file goes through the same transport object.
		/// </summary>
		private FileTransport _versionsTransport;
		#endregion

		#region Construction
		/// <summary>
		/// Builds a synchronizer with an empty project name.
		/// </summary>
		public ProjectSynchronizer(TransportSettings settings, IErrorTracer tracer) : this(string.Empty, settings, tracer)
		{}
		public ProjectSynchronizer(string prjName, TransportSettings settings, IErrorTracer tracer) : base(prjName, settings, tracer)
		{
			// Both caches start empty, so the first GetVersions call loads each list from disk or
			// from the server.
			_localVersions = null;
			_remoteVersions = null;
		}
		#endregion

		#region Project

		#region Download Project
		/// <summary>
		/// Fetches the whole project into the working folder and returns false on any failure. It
		/// reads the server versions with a lock, downloads the project file, then downloads every
		/// listed document. Files move from temp into the working folder only after every download
		/// has succeeded. It then saves the local versions file, creates the source folders, sets
		/// document modes and writes the server cache file. The progress bar has eight steps.
		/// </summary>
		public bool Download()
		{
			bool result = false;
			// Logger nesting depth on entry. The catch blocks close any scopes left open back to
			// this depth plus one, and finally closes the last one.
			int count = Logger.Depth;
			try
			{
				Logger.BeginWrite(this, "Download");
				Logger.WriteString(Transport.FullLocalFileName);
				Logger.WriteString(Transport.FullRemoteFileName);
				if (TransportSettings.ServerLocation == ServerLocation.WebDavFolder)
					Logger.WriteString(string.Format("Credentials = {{ WIA: \"{0}\", DN: \"{1}\", UN: \"{2}\" }}", TransportSettings.WindowsIntegratedAuthentication, TransportSettings.Domain, TransportSettings.User));

				Tracer.CommonProgress.Maximum = 8;
				WriteMessage(Const.Messages.DownloadProject);
				// This is a forced refresh that also locks the server file. If the file exists but
				// cannot be locked, GetVersions aborts the thread, and the ThreadAbortException
				// handler below rethrows after closing log scopes. A missing or empty file gives
				// null.
				Versions temp = GetVersions(true, true, true);
				if (null == temp)
				{
					if(Tracer.HasErrors()) Tracer.WriteErrors();
					WriteError(Const.Messages.VersionFileNotAvailable);
					WriteMessage(true, Const.Messages.OperationCanceled);
					MsgBox(Const.Messages.VersionFileNotAvailable, null, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return false;
				}
				// The working copy's list starts as a clone of the server list, and its repository
				// backup setting is cleared because SetRepositorySettings receives null.
				_localVersions = temp.Clone(true);
				SetRepositorySettings(_localVersions, null);

				// A DocumentSynchronizer built on the project's own transport downloads the
				// project file itself. The source folders are then read from the temp copy
				// (GetProjectDB(true)), so that copy must exist at this point.
				DocumentSynchronizer ds = new DocumentSynchronizer(_transport, null);
				Tracer.CommonProgress.PerformStep();
				if (ds.Download(true))
				{
					Logger.BeginWrite(Const.Messages.DetectProjectDocuments);
					Tracer.CommonProgress.PerformStep();
					WriteMessage(Const.Messages.DetectProjectDocuments);
					ArrayList folders = null;
					using(ProjectDb projectDB = GetProjectDB(true))
					{
						// GetSourceDirs returns an array of lists, and some entries may be null.
						// They are flattened into one folder list here, and CreateSourceFolders
						// uses it after the move.
						ArrayList[] fl = projectDB.GetSourceDirs(DocumentType.Auto);
						folders = new ArrayList();
						for (int i = 0; i < fl.Length; i++)
							if(fl[i] != null)
								folders.AddRange(fl[i]);
					}
					Tracer.CommonProgress.PerformStep();
					WriteMessage(string.Format(Const.Messages.DocumentsCount, _localVersions.DocumentsCount));
					Logger.EndWrite();

					ArrayList updatedDocsFromRemote = new ArrayList();
					// This synchronizer goes first in the list, so the project file is moved from
					// temp along with the documents. MoveDocumentsToWorkingDirectory treats every
					// entry as a FileSynchronizer.
					updatedDocsFromRemote.Add(this);
					if (DownloadDocuments(updatedDocsFromRemote))
					{
						Tracer.CommonProgress.PerformStep();
						WriteMessage(Const.Messages.MovingProject2WorkingDir);
						MoveDocumentsToWorkingDirectory(updatedDocsFromRemote);
						Tracer.CommonProgress.PerformStep();

						// Folders, document modes and the server cache file are written only if
						// the local versions file saved successfully.
						result = SaveVersions2File();
						Tracer.CommonProgress.PerformStep();

						if (result)
						{
							CreateSourceFolders(folders);
							ChangeDocumentsMode (true, false);

							SaveRemoteVersionsToCacheFile();
						}
						Tracer.CommonProgress.PerformStep();
					}
				}
			}//end try
			catch(ThreadAbortException)
			{
				result = false;
				Logger.EndWrite(count + 1);
				throw;
			}
			catch(Exception err)
			{
				result = false;
				Tracer.PushError(err);
				Logger.EndWrite(count + 1);
			}
			finally
			{
				WriteErrors(true);
				// Releases the server versions file lock taken by GetVersions, on success, failure
				// and abort alike.
				UnlockVersionsFile();

				if (result)
					Tracer.CommonProgress.Position = Tracer.CommonProgress.Maximum;
				Logger.WriteString("Result: {0}", result);
				Logger.EndWrite();
			}
			return result;		
		}
		/// <summary>
		/// Reads the whole server versions file into a buffer and parses it with the overload
		/// below.
		/// </summary>
		internal Versions GetVersionsFromServer(FileTransport ft)
		{
			StringBuilder buffer = ft.GetFileSource();
			return GetVersions(buffer);
		}
		/// <summary>
		/// An empty or null buffer means the read failed or the file is missing. If the tracer's
		/// last error is a WebException with HTTP 404, it is popped, so a missing file gives null
		/// without a reported error, while other errors stay queued. Parsed XML with no project
		/// entry also gives null.
		/// </summary>
		internal  Versions GetVersions(StringBuilder sb)
		{
			if(null == sb || sb.Length == 0)
			{
				WebException we = Tracer.GetLastError() as WebException;
				HttpWebResponse response = null != we ? we.Response as HttpWebResponse : null;
				if( null != response && HttpStatusCode.NotFound == response.StatusCode)
					Tracer.PopError();
				return null;
			}
			Versions vis = new Versions();
			vis.LoadFromXml(sb.ToString());
			if (null == vis.ProjectVersion)
				return null;
			return vis;
		}
		/// <summary>
		/// Serializes the list to XML, encodes it as UTF-8 bytes and sends it through PutData from
		/// a memory stream. overrideIsExist is passed through, and its result is returned after the
		/// stream is closed.
		/// </summary>
		private bool SetVersionsToServer(FileTransport ft, Versions vers, bool overrideIsExist)
		{
			UTF8Encoding utf = new UTF8Encoding();
			StringBuilder buffer = vers.GetXml(true);
			byte[] bs = utf.GetBytes(buffer.ToString());
			MemoryStream ms = new MemoryStream(bs);
			bool success = ft.PutData(ms, overrideIsExist);
			ms.Close();
			return success;
		}
		internal bool SetVersionsToServer(Versions vers, bool overrideIsExist)
		{
			return SetVersionsToServer(GetVersionsFileTransport(), vers, overrideIsExist);
		}
		/// <summary>
		/// Lists the resources under a remote folder and adds a document version for each entry
		/// that is not a directory. Each key is the path relative to the repository's remote
		/// folder. A null or empty folder does nothing. A missing folder or a failed listing writes
		/// the transport's last error and adds nothing.
		/// </summary>
		private void AddFiles2AuthorControl(Versions vers, string dir)
		{
			if(dir == null || dir.Length == 0 ) return;
			FileTransport d = FileTransport.Create(dir, TransportSettings, Tracer);
			if(!d.RemoteFileExists())
			{
				if(d.Tracer.HasErrors())
					d.Tracer.WriteLastError();
				return;
			}
			ResourceProperties[] dd = d.GetChildResources(true);
			if(dd == null)
			{
				if(d.Tracer.HasErrors())
					d.Tracer.WriteLastError();
				return;
			}
			string ar = this.Transport.TransportSettings.RemoteFolder;
			foreach (ResourceProperties rp in dd)
			{
				if(!rp.IsDirectory)
				{
					string relativePath = Transport.GetRelativePath(ar, rp.Address);
					vers.AddDocumentVersion(relativePath,new VersionInfo(relativePath));
				}
			}
		}

		/// <summary>
		/// Opens the project database from the temp copy (true) or the working copy (false). The
		/// caller owns the returned object and must dispose it.
		/// </summary>
		private ProjectDb GetProjectDB(bool projectInTemp)
		{
			string prjFileName = projectInTemp ? _transport.FullTempFileName : _transport.FullLocalFileName;
			return new ProjectDb(prjFileName, null);
		}

		/// <summary>
		/// Walks the local versions list, which Download has just cloned from the server, and
		/// downloads each document through a DocumentSynchronizer whose parent is this project. It
		/// stops at the first failure and writes that document's errors. Each document that
		/// succeeds is appended to the caller's list for the later move.
		/// </summary>
		private bool DownloadDocuments(ArrayList updatedDocsFromRemote)
		{
			Logger.BeginWrite(this, "Download Documents");
			DocumentSynchronizer ds;
			bool result = true;
			Versions vers = GetVersions(false, false, false);
			foreach (DictionaryEntry d in vers)
			{
				ds = new DocumentSynchronizer(((VersionInfo)d.Value).Name, this);
				if(!ds.Download(true))
				{
					result = false;
					ds.WriteErrors(true);
					break;
				}
				updatedDocsFromRemote.Add(ds);
			}
			Logger.WriteString("Result: {0}", result);
			Logger.EndWrite();
			return result;
		}

		private void MoveDocumentsToWorkingDirectory(ArrayList updatedDocsFromRemote)
		{
			Logger.BeginWrite(this, "Move Documents To Working Directory");
			// Every entry, including the project at index 0, moves its downloaded temp file into
			// the working folder.
			foreach (FileSynchronizer fs in updatedDocsFromRemote)
			{
				fs.MoveFromTempToLocal();
			}
			Logger.EndWrite();
		}
		#endregion

		#region Version File Name
		/// <summary>
		/// Builds the versions file name from the project file name. For example, "Sales.d2h"
		/// becomes "D2HTeamInfo\Sales.dhv". With fullPath, the name is placed under the directory
		/// of the temp file (server cache) or of the working project file.
		/// </summary>
		internal override string GetVersionFileName(bool fullPath, bool serverFileCache)
		{
			string v = Path.ChangeExtension(Path.Combine("D2HTeamInfo", FileName), "dhv");
			if (fullPath)
				v = Path.Combine(Path.GetDirectoryName(serverFileCache ? _transport.FullTempFileName : _transport.FullLocalFileName), v);
			return v;
		}
		/// <summary>
		/// The relative name from GetVersionFileName(false, false) is handed to the transport, so
		/// the server file uses the same D2HTeamInfo layout as the local one.
		/// </summary>
		internal override FileTransport GetVersionsFileTransport()
		{	
			if(null == _versionsTransport)
				_versionsTransport = FileTransport.Create(GetVersionFileName(false, false), TransportSettings, Tracer, null, true);
			return _versionsTransport;
		}
		#endregion

		#region GetLatestVersion
		internal override bool GetLatestVersion()
		{
			return GetLatestVersion(false);
		}
		/// <summary>
		/// Runs the get-latest flow; enforceGLV4Project is passed on to the selection dialog. The
		/// project step runs first, then each chosen document is processed. The returned result
		/// reflects only the project step, because GLV4Document reports nothing back. The progress
		/// bar has ten steps.
		/// </summary>
		internal bool GetLatestVersion(bool enforceGLV4Project)
		{
			bool result = false;
			int count = Logger.Depth;
			try
			{
				Logger.BeginWrite(this, "GetLatestVersion");
				Logger.WriteString("EnforceGLV4Project: \"{0}\"", enforceGLV4Project);

				Tracer.CommonProgress.Maximum = 10;
				WriteMessage(Const.Messages.GetLatestVersion);

				// Short-circuit order: the versions file is locked only if the local versions
				// loaded. A null from either cancels, and finally still runs the unlock.
				if (GetVersions(false, false, false) == null || TryLockVersionsFile() == null)
				{
					WriteMessage(true, Const.Messages.OperationCanceled);
					return false;	
				}

				Tracer.CommonProgress.PerformStep();	// one
				// Forces a reload of the server list. No lock is requested because the lock is
				// already held.
				GetVersions(true, true, false);

				if (!ValidateApplicationVersion())			
					return false;

				Tracer.CommonProgress.PerformStep();	// two
				Logger.BeginWrite(this, "Prepare Project");
				ArrayList docsArray;
				bool getlatestForProject;
				bool doFurtherProcessing = true;
				if (GetDocumentsForGLV(enforceGLV4Project, out docsArray, out getlatestForProject))
				{
					Tracer.CommonProgress.PerformStep();	//three
					if(getlatestForProject)
					{
						result = GLV4Project();
					}
					else
						result = true;
					// Chosen documents are processed even when the project merge failed.
					for (int i = 0; i < docsArray.Count; i++)
					{
						GLV4Document((global::C1.D2H.Multiuser.GUI.frmGetLatestVersion.ItemBag)docsArray[i]);
					}
					Tracer.CommonProgress.PerformStep();	// three
				}
				else
				{
					WriteMessage(true, Const.Messages.OperationCanceled);
					Tracer.CommonProgress.Position = 0;
					doFurtherProcessing = false;
				}
				Logger.EndWrite();
				// A cancelled dialog returns false only after the log scope opened for "Prepare
				// Project" has been closed.
				if(!doFurtherProcessing)
					return false;
				if(result)
				{
					ChangeDocumentsMode(true, false);
					Tracer.CommonProgress.PerformStep();	// four
				}
			}
			catch(ThreadAbortException)
			{
				Logger.EndWrite(count + 1);
				throw;
			}
			catch(Exception err)
			{
				Tracer.PushError(err);
				Logger.EndWrite(count + 1);
			}
			finally
			{
				// Error output and the versions file unlock run between BlockRollBackUI(true) and
				// BlockRollBackUI(false).
				Tracer.BlockRollBackUI(true);
				WriteErrors(true);
				UnlockVersionsFile();
				WriteErrors();
				Tracer.BlockRollBackUI(false);

				if (result)
					Tracer.CommonProgress.Position = Tracer.CommonProgress.Maximum;
				Logger.WriteString("Result: {0}", result);
				Logger.EndWrite();
			}
			return result;
		}

		/// <summary>
		/// Shows the get-latest dialog. OK returns the chosen items and whether the project itself
		/// should be fetched. Cancel sets the list to null, the flag to false, and returns false.
		/// </summary>
		private bool GetDocumentsForGLV(bool enforceGLV4Project, out ArrayList arr, out bool getlatestForProject)
		{
			Logger.BeginWrite(this, "GetDocumentsForGLV");
			bool result = false;
			
			frmGetLatestVersion form = new frmGetLatestVersion(enforceGLV4Project, this);
			if (ShowDialog(form) == DialogResult.OK)
			{
				arr = form.GetDocuments();
				getlatestForProject = form.LoadProjectFromServer;
				result = true;
			}
			else
			{
				arr = null;
				getlatestForProject = false;
			}
			Logger.WriteString("Result: {0}", result);
			Logger.EndWrite();
			return result;
		}

		/// <summary>
		/// Applies one item from the get-latest dialog. Delete removes the document from both
		/// version lists and deletes the working file. Otherwise the document is downloaded, and on
		/// success its local entry takes the server version number, the file's write time and the
		/// Existing state.
		/// </summary>
		private void GLV4Document(global::C1.D2H.Multiuser.GUI.frmGetLatestVersion.ItemBag docItem)
		{
			
			Logger.BeginWrite(this, "GLV4Document");
			Logger.WriteString("ItemBag: {0}", docItem.ToString());
			DocumentSynchronizer ds = GetDocument(docItem.FileName);
			if(docItem.MergeAction == MergeAction.Delete)
			{
				GetVersions(false, false, false).RemoveDocumentVersion(docItem.FileName);
				GetVersions(true, false, false).RemoveDocumentVersion(docItem.FileName);
				DeleteFile(ds.Transport.FullLocalFileName);
				WriteMessage(string.Format(Const.Messages.RemovedDocFromAuthorControl, docItem.FileName));
			}
			else
			{
				bool readOnly = false;
				string fullName = ds.Transport.FullLocalFileName;
				// For Save, a read-only working file has that attribute cleared so the download
				// can overwrite it. The attribute is set again afterwards whether or not the
				// download succeeded.
				if(docItem.MergeAction == MergeAction.Save && File.Exists(fullName))
				{
					FileAttributes attr = File.GetAttributes(fullName);
					readOnly = (attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
					if(readOnly)
					{
						attr &= ~FileAttributes.ReadOnly; 
						File.SetAttributes(fullName, attr);
					}
				}
				if(ds.Download(docItem.MergeAction == MergeAction.CopyToTempFolder))
				{
					// A document with no local entry gets a new entry copied from the server
					// entry. An existing entry only takes a clone of the server version number.
					if(ds.LocalVersion == null)
						ds.LocalVersion = new VersionInfo(ds.RemoteVersion);
					else
						ds.LocalVersion.Version = (Version)ds.RemoteVersion.Version.Clone();
					ds.LocalVersion.Modification = File.GetLastWriteTimeUtc(ds.Transport.FullLocalFileName);
					ds.LocalVersion.FileState = FileState.Existing;
				}
				if(readOnly && File.Exists(fullName))
				{
					File.SetAttributes(fullName, File.GetAttributes(fullName) | FileAttributes.ReadOnly); 
				}
			}
			Logger.EndWrite();
		}

		/// <summary>
		/// Fetches the project file only when version control is on. It downloads the server copy
		/// to temp and merges it against the working file without clearing timestamps. It then
		/// replaces the working file from temp and records the new write time and the server
		/// version number. If version control is off, it shows an information message and returns
		/// true.
		/// </summary>
		private bool GLV4Project()
		{
			Logger.BeginWrite(this, "GLV4Project");
			bool result = false;
			if(VersionControl)
			{
				string info = string.Format(Const.Messages.DownloadFile, "\t\t", this.FileName);
				if(_transport.DownloadAsynchronous(true, info))
				{
					WriteMessage(string.Format(Const.Messages.FileLocallyRemotelyModified, this.FileName));
					result = MergeNonConflictData(false);
					if(result)
					{
						result = MoveFromTempToLocal();
						if(result)
						{
							LocalVersion.Modification = File.GetLastWriteTimeUtc(_transport.FullLocalFileName);
							LocalVersion.Version = (Version)RemoteVersion.Version.Clone();
						}
					}
				}
				else
					WriteError(true);
			}
			else
			{
				WriteMessage(true, Const.Messages.ProjectHaveNotMultiAuthorControl, true, DisplayOptions.Information);
				result = true;
			}
			Logger.WriteString("Result: {0}", result);
			Logger.EndWrite();
			return result;
		}

		#endregion

		#region IsModified
		internal override Modified IsModified(VersionInfo latestVersion, VersionInfo serverVersion)
		{
			return IsModified(_transport.FullLocalFileName, latestVersion, serverVersion, LocalVersion);
		}
		/// <summary>
		/// Compares the project with the repository. Remote is set when there is no local entry or
		/// the server version number is higher. Local is added when the file was written more than
		/// one second after the recorded modification while a lock token is held; otherwise it is
		/// added when the project database reports new rows. Both entries null means the project is
		/// not under version control, so the result is None.
		/// </summary>
		internal static Modified IsModified(string fullLocalFileName, VersionInfo latestVersion, VersionInfo serverVersion, VersionInfo localVersion)
		{
			Modified result = Modified.None;
			if(null == latestVersion && null == serverVersion)
				// project not under version control
				return result;
			if(null == latestVersion)
				// the project in the repository on the document does not exist
				return Modified.Remote;
			if ( latestVersion.Version < serverVersion.Version)
				result = Modified.Remote;

			DateTime dt = System.IO.File.GetLastWriteTimeUtc(fullLocalFileName);
			// The one-second margin ignores write-time differences of up to one second. For
			// example, recorded 10:00:00 and file 10:00:02 gives 2 > 1, so Local is set if the
			// token is non-empty.
			if ((dt - latestVersion.Modification).TotalSeconds > 1 && localVersion.LockInfo.Token.Length > 0)
				result = (result == Modified.None) ? Modified.Local : (result |Modified.Local);
			else
			{
				// The database is opened only for this check and disposed right away.
				ProjectDb prjDB = new ProjectDb(fullLocalFileName, null);
				if(prjDB.HasNewRows())
					result = (result == Modified.None) ? Modified.Local : (result |Modified.Local);
				prjDB.Dispose();
				prjDB = null;
			}
			return result;
		}
		#endregion

		#region CheckOut

		/// <summary>
		/// state true checks out: it refuses when the server has a newer project, otherwise locks
		/// the project on the server, stores the token and copies the working file to the read-only
		/// backup. state false undoes a check-out: it merges the backup with the server copy, puts
		/// the result in the working path, unlocks and stores the transport's token. finally either
		/// persists the server list or rolls back whatever was done.
		/// </summary>
		internal override bool CheckOut(bool state)
		{
			bool result = false;
			int count = Logger.Depth;
			// filenametemp will hold the working project moved aside, and filenametemp2 a copy of
			// the backup. Empty means there is nothing to restore during rollback.
			string filenametemp = string.Empty;
			string filenametemp2 = string.Empty;
			// The working file's write time and recorded modification, saved so the undo rollback
			// can restore both.
			DateTime localdt = DateTime.MinValue;
			DateTime localverdt = DateTime.MinValue;
			try
			{
				string info;
				if(state)
					info = string.Format(Const.Messages.CheckOut, FileName);
				else
					info = string.Format(Const.Messages.UndoCheckOut, FileName);
				Logger.BeginWrite(info);
				WriteMessage(info);
				Tracer.CommonProgress.Maximum = 8;

				if (GetVersions(false, false, false) == null || TryLockVersionsFile() == null)
				{
					WriteMessage(true, Const.Messages.OperationCanceled);
					return false;	
				}
				Tracer.CommonProgress.PerformStep();	// one
				GetVersions(true, true, false);

				if (!ValidateApplicationVersion())			
					return false;

				Tracer.CommonProgress.PerformStep();	// two
				if(state)
				{
					// Check-out uses a five-step bar, while undo keeps the eight steps set above.
					Tracer.CommonProgress.Maximum = 5;
					if((IsModified(LocalVersion, RemoteVersion) & Modified.Remote) == Modified.Remote)
					{
						MsgBox(Const.Messages.ProjectModifiedOnServerDoGLVAndTryAgin, null, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
						WriteMessage(Const.Messages.ProjectModifiedOnServerDoGLVAndTryAgin);
						WriteMessage(true, Const.Messages.OperationCanceled);
					}
					else if(!TryLock())
						WriteMessage(true, string.Format(Const.Messages.AnotherUserAlreadyCheckout, FileName));
					else
					{
						Tracer.CommonProgress.PerformStep();	// three
						// The token stored here is what the rollback in finally checks before
						// unlocking.
						LocalVersion.LockInfo.Token = _transport.LockToken;
						result = CopyToBackupFolder();
						Tracer.CommonProgress.PerformStep();	// four
					}
				}
				else
				{
					WriteMessage(true, Const.Messages.RestoreProjectState);
					string str = string.Format(Const.Messages.DownloadFile, "\t\t", this.FileName);
					if(_transport.DownloadAsynchronous(true, str))
					{
						Tracer.CommonProgress.PerformStep();	// three
						// With no backup file, the merge and file moves are skipped and the method
						// goes straight to unlocking.
						string bfName = FullBackupFileName;
						if(File.Exists(bfName))
						{
							File.SetAttributes(bfName, FileAttributes.Normal);
							// The temp name stays empty until the project file is moved aside,
							// so the rollback restores nothing before that point.
							filenametemp = string.Empty;
							filenametemp2 = Path.GetTempFileName();
							if(!Copy(bfName, filenametemp2))
								filenametemp2 = string.Empty;

							Tracer.CommonProgress.PerformStep();	// four
							// The backup is passed as the remote side and the downloaded server
							// copy in temp as the local side.
							result = MergeNonConflictData(bfName, Transport.FullTempFileName, false);

							if(result)
							{
								Tracer.CommonProgress.PerformStep();	// five
								filenametemp = Path.GetTempFileName(); 
								string projFile = Transport.FullLocalFileName;
								localverdt = LocalVersion.Modification;
								localdt = File.GetLastWriteTimeUtc(projFile);
								// If moving the working file aside fails, the name is cleared so
								// rollback does not move an unrelated temp file over the project.
								if(!Move(projFile, filenametemp, string.Empty, string.Empty))
									filenametemp = string.Empty;
								Tracer.CommonProgress.PerformStep();//six
								result = Move(bfName, projFile);
								if(result)
								{
									Tracer.CommonProgress.PerformStep();//seven
								}
							}
							// Returning here still runs finally, which performs the undo rollback
							// because result is false.
							if(!result)
								return false;
						}
						// The transport is given the stored token so Unlock releases this user's
						// lock.
						_transport.LockToken = LocalVersion.LockInfo.Token;
						result = Unlock();
						if(HasErrors())
						{
							// A lock that is already released counts as success: its message is
							// shown and the error is popped.
							LockAlreadyReleaseException laerr = Tracer.GetLastError() as LockAlreadyReleaseException;
							if(null != laerr)
							{
								WriteMessage(true, laerr.Message);
								Tracer.PopError();
								result = true;
							}
						}
						if(result)
						{
							// LocalVersion takes whatever token the transport holds after
							// unlocking.
							LocalVersion.LockInfo.Token = _transport.LockToken;
							Tracer.CommonProgress.PerformStep();	// eight
						}
					}
					if(result)
					{
						ChangeDocumentsMode(true, false);
						Tracer.CommonProgress.PerformStep();	// nine
					}
				}
			}
			catch(ThreadAbortException)
			{
				result = false;
				Logger.EndWrite(count + 1);
				throw;

			}
			catch(Exception err)
			{
				result = false;
				Tracer.PushError(err);
				Logger.EndWrite(count + 1);
			}
			finally
			{
				Tracer.BlockRollBackUI(true);
				WriteErrors(true);
				Logger.WriteString("Result: {0}", result);
				if(state)
				{
					if (!result)
					{//checkout
						Logger.BeginWrite("RollBackOperation");
						WriteMessage(Const.Messages.RollBackOperation);

						// Failed check-out: unlock only if a token was stored, then clear it and
						// reset the bar.
						if (LocalVersion.LockInfo.Token.Length > 0 && Unlock())
						{
							LocalVersion.LockInfo.Token = string.Empty;
							Tracer.CommonProgress.Position = 0;
						}
						Logger.WriteString("LocalVersion: {0}", LocalVersion);
						Logger.EndWrite();
					}
					else
						Save2Server(GetVersions(true, false, false));
				}
				else
				{
					if(result)
					{//restore
						// Successful undo: the temp copies are no longer needed and are deleted.
						if(filenametemp.Length > 0 && File.Exists(filenametemp))
							DeleteFile(filenametemp);
						if(filenametemp2.Length > 0 && File.Exists(filenametemp2))
							DeleteFile(filenametemp2);
						Save2Server(GetVersions(true, false, false));
					}
					else
					{//error
						Logger.BeginWrite("RollBackOperation");
						WriteMessage(Const.Messages.RollBackOperation);
						int prgVal = Tracer.CommonProgress.Position;
						Logger.WriteString("LocalVersion: {0}", LocalVersion);
						if(LocalVersion.LockInfo.Token.Length == 0 && _transport.LockToken.Length == 0)
							Lock();	// вдруг успели заблокировать на сервере?
						// Shows roughly half of the progress reached; for example, 6 becomes 3.
						Tracer.CommonProgress.Position = prgVal/2;
						if(_transport.LockToken.Length > 0)
							LocalVersion.LockInfo.Token = _transport.LockToken;
						// Puts the moved-aside project back and restores both its write time and
						// the recorded modification, so IsModified sees the same state as before.
						if(filenametemp.Length > 0)
						{
							Move(filenametemp, Transport.FullLocalFileName, string.Format(Const.Messages.RestoreFile, Transport.FileName), string.Format(Const.Messages.CannotRestoreFile, Transport.FileName));
							LocalVersion.Modification = localverdt;
							File.SetLastWriteTimeUtc(Transport.FullLocalFileName, localdt);
						}
						if(filenametemp2.Length > 0)
						{
							// Recreates the backup from its copy.
							Move(filenametemp2, FullBackupFileName, string.Empty, string.Empty);
						}
						Tracer.CommonProgress.Position = 0;
						Logger.WriteString("LocalVersion: {0}", LocalVersion);
						Logger.EndWrite();
					}
				}
				WriteErrors();
				UnlockVersionsFile();
				Tracer.BlockRollBackUI(false);
				if (result)
					Tracer.CommonProgress.Position = Tracer.CommonProgress.Maximum;
				Logger.EndWrite();
			}
			return result;
		}

		/// <summary>
		/// Copies the working project to FullBackupFileName and marks the copy read-only. A
		/// read-only old backup is reset to Normal first so Copy can overwrite it. Setting ReadOnly
		/// replaces all other attributes of the copy.
		/// </summary>
		private bool CopyToBackupFolder()
		{
			Logger.BeginWrite(this, "CopyToBackupFolder");
			
			string backupFolder = FullBackupFileName;

			if(File.Exists(backupFolder))
				File.SetAttributes(backupFolder, FileAttributes.Normal);
			bool result = Copy(_transport.FullLocalFileName, backupFolder);
			if (result)
				File.SetAttributes(backupFolder, FileAttributes.ReadOnly);
			Logger.WriteString("Result: {0}", result);
			Logger.EndWrite();
			return result;
		}
		#endregion

		#region CheckIn
		/// <summary>
		/// Runs the check-in flow under the shared frame. It rescans local files, confirms the
		/// server lock is absent or owned by this user, and lets the user pick documents and the
		/// project. It prunes backups as RestrictBackups decides, checks in documents first and the
		/// project last. Only the project step sets the result. The progress bar has five steps.
		/// </summary>
		internal override bool CheckIn()
		{
			int count = Logger.Depth;
			bool result = false;
			try
			{
				Logger.BeginWrite(this, Const.Messages.CheckInProject);
				WriteMessage(Const.Messages.CheckInProject);
				Tracer.CommonProgress.Maximum = 5;

				if (GetVersions(false, false, false) == null || TryLockVersionsFile() == null)
				{
					WriteMessage(true, Const.Messages.OperationCanceled);
					return false;	
				}
				Tracer.CommonProgress.PerformStep();	// one
				GetVersions(true, true, false);

				if (!ValidateApplicationVersion())			
					return false;

				Tracer.CommonProgress.PerformStep();	// two
				RefreshLocalVersions();
				Tracer.CommonProgress.PerformStep();	// three
				Logger.BeginWrite("VerifyLock");
				// A null lock property means it could not be read and cancels the check-in. An
				// empty value means no lock and proceeds. A non-empty value must match the stored
				// token, compared without regard to case.
				string lockToken = _transport.GetLockProperty();
				bool lockSuccess = true;
				if(lockToken == null)
					lockSuccess = false;
				else if(lockToken.Length > 0 && string.Compare(lockToken, LocalVersion.LockInfo.Token, true) != 0)
				{
					string info = string.Format(Const.Messages.AnotherUserAlreadyCheckout, FileName);
					Logger.WriteString(info);
					WriteMessage(info, DisplayOptions.Information);
					WriteMessage(true, Const.Messages.OperationCanceled);
					lockSuccess = false;
				}
				Logger.WriteString("Result: {0}", lockSuccess);
				Logger.EndWrite();
				if(!lockSuccess)
					return false;

				Logger.BeginWrite("Prepare Project");
				DocumentSynchronizer[] docs;
                bool checkinProject;
                if (GetDocumentsForCheckIn(out docs, out checkinProject))
				{
					Hashtable hash;
					// RestrictBackups fills hash with file names whose surplus backups should be
					// removed. A non-null hash entry turns on removal for that file.
					if (RestrictBackups(out hash, checkinProject ? this : null, docs))
					{
						// The count covers the project when it is checked in; for example, three
						// documents plus the project gives 4.
						int itemcount = docs.Length + (checkinProject ? 1 : 0);
						string info = string.Format(Const.Messages.ChekiningNfiles, itemcount);
						WriteMessage(info);
						Logger.WriteString(info);
						for (int i = 0; i < docs.Length; i++)
							docs[i].CheckInInternal(hash[docs[i].FileName] != null);

						if (checkinProject)
							result = CheckInProject(hash[FileName] != null);
						else
							result = true;
						if(result)
							Tracer.CommonProgress.PerformStep();
					}
					else
					{
						WriteMessage(true, Const.Messages.OperationCanceled);
						Tracer.CommonProgress.Position = 0;
						result = false;
					}
				}
				else
				{
					WriteMessage(true, Const.Messages.OperationCanceled);
					Tracer.CommonProgress.Position = 0;
					result = false;
				}
				Logger.EndWrite();
				if(result)
				{
					ChangeDocumentsMode(true, false);
					Tracer.CommonProgress.PerformStep();
				}
			}
			catch(ThreadAbortException)
			{
				result = false;
				Logger.EndWrite(count + 1);
				throw;

			}
			catch(Exception err)
			{
				result = false;
				Tracer.PushError(err);
				Logger.EndWrite(count + 1);
			}
			finally
			{
				Tracer.BlockRollBackUI(true);
				WriteErrors(true);
				UnlockVersionsFile();
				WriteErrors();

				if (result)
					Tracer.CommonProgress.Position = Tracer.CommonProgress.Maximum;
				Tracer.BlockRollBackUI(false);
				Logger.WriteString("Result: {0}", result);
				Logger.EndWrite();
			}
			return result;
		}

		/// <summary>
		/// Refuses, with a message, when the server has a newer project. Otherwise it shows the
		/// check-in dialog. Cancel or refusal gives null documents and false.
		/// </summary>
		private bool GetDocumentsForCheckIn(out DocumentSynchronizer[] docs, out bool checkinProject)
		{
			Logger.BeginWrite(this, "GetDocumentsForCheckIn");
			bool result = false;

			if((IsModified(LocalVersion, RemoteVersion) & Modified.Remote) == Modified.Remote)
			{
				MsgBox(Const.Messages.ProjectModifiedOnServerDoGLVAndTryAgin, null, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				WriteMessage(Const.Messages.ProjectModifiedOnServerDoGLVAndTryAgin);
				checkinProject = false;
				docs = null;
			}
			else
			{
				frmSelectDocsForCheckIn form = new frmSelectDocsForCheckIn(this);
				if (ShowDialog(form) == DialogResult.OK)
				{
					checkinProject = form.CheckInProject();
					docs = form.GetDocuments();
					result = true;
				}
				else
				{
					checkinProject = false;
					docs = null;
				}
			}
			Logger.WriteString("Result: {0}", result);
			Logger.EndWrite();
			return result;
		}

		/// <summary>
		/// Checks in the project file. When it is checked out, the working file is copied to temp,
		/// the database timestamp field is cleared and the base CheckIn runs. When it is not, the
		/// server copy is merged in with timestamps cleared and swapped into the working path
		/// before checking in. Each path restores the previous working file from temp if CheckIn
		/// fails. Surplus backups are removed only on success when requested.
		/// </summary>
		private bool CheckInProject(bool removeSurplusBackups)
		{
			Logger.BeginWrite(this, "CheckInProject");
			bool result = false;
			string prjTempFileName = Transport.FullTempFileName;
			string prjLocalFileName = Transport.FullLocalFileName;
			if(IsCheckOut())
			{
				if(Copy(prjLocalFileName, prjTempFileName))
				{
					using(ProjectDb prjDB = new ProjectDb(prjLocalFileName, null))
					{
						prjDB.ClearTimeStampField();
					}
					result = base.CheckIn();
					if (!result)
					{
						// LocalVersion is set to null while the temp copy is moved back, then
						// restored.
						VersionInfo bupvinfo = LocalVersion;
						LocalVersion = null;
						MoveFromTempToLocal();
						LocalVersion = bupvinfo;
					}
					else
					{
						if(File.Exists(prjTempFileName))
							DeleteFile(prjTempFileName);
					}
				}
			}
			else
			{
				string info = string.Format(Const.Messages.DownloadFile, "\t\t", this.FileName);
				if(_transport.DownloadAsynchronous(true, info))
				{
					result = MergeNonConflictData(true);
					if(result)
					{
						// After the swap, the merged file sits in the working path and the
						// previous working file sits in temp, ready to be restored if CheckIn
						// fails.
						result = FileExchange(prjTempFileName, prjLocalFileName);
						if(result)
						{
							Logger.WriteString("LocalVersion: {0}", LocalVersion.ToString());
							DateTime oldVal = LocalVersion.Modification;
							// The old modification and version are kept so they can be restored if
							// CheckIn fails and the temp file is moved back.
							Version oldVer = (Version)LocalVersion.Version.Clone();
							LocalVersion.Modification = File.GetLastWriteTimeUtc(_transport.FullLocalFileName);
							LocalVersion.Version = (Version)RemoteVersion.Version.Clone();
							result = base.CheckIn();
							if(!result && MoveFromTempToLocal())
							{
								LocalVersion.Modification = oldVal;
								LocalVersion.Version = oldVer;
							}
							Logger.WriteString("LocalVersion: {0}", LocalVersion.ToString());
						}
					}
				}
			}
			if(result)
			{
				if(removeSurplusBackups)
					RemoveSurplusBackups();
			}
			Logger.WriteString("Result: {0}", result);
			Logger.EndWrite();
			return result;
		}

		/// <summary>
		/// Swaps two files through a temp file. With A at path1 and B at path2: B goes to temp, A
		/// goes to path2, then temp goes to path1. If the first move fails, nothing changes and
		/// false is returned.
		/// </summary>
		internal bool FileExchange(string path1, string path2)
		{
			string tmpPath = Path.GetTempFileName();
			bool result = false;
			if(Move(path2, tmpPath, string.Empty, string.Empty))
			{
				result = Move(path1, path2, string.Empty, string.Empty);
				result = result && Move(tmpPath, path1, string.Empty, string.Empty);
			}
			return result;
		}
		#endregion


		#region SaveVersions2File
		/// <summary>
		/// Writes the server list (true) to the cache path in the temp directory, or the local list
		/// (false) beside the working project. A null list counts as success and writes nothing.
		/// </summary>
		private bool SaveVersions2File(bool serverVersions)
		{
			Logger.BeginWrite(this, "Save Version Info To File");
			Logger.WriteString("Status: {0}", serverVersions);

			WriteMessage(Const.Messages.SaveVersionInformation2Local);
			Versions v = GetVersions(serverVersions, false, false);
			bool b = null == v || v.Save(GetVersionFileName(true, serverVersions), Tracer, serverVersions);
			
			if(b)
				WriteMessage(Const.Done);
			Logger.WriteString("Result: {0}", b);
			Logger.EndWrite();
			return b;
		}
		internal override bool SaveVersions2File()
		{
			return SaveVersions2File(false);
		}

		internal bool SaveRemoteVersionsToCacheFile()
		{
			return SaveVersions2File(true);
		}

		#endregion

		#region SaveVersions2Server
		/// <summary>
		/// Writes the server list to the repository and overwrites the existing file.
		/// </summary>
		internal override bool SaveVersions2Server()
		{
			Logger.BeginWrite(this, "Save Version Info To Repository");
			bool bOk = SetVersionsToServer(GetVersions(true, false, false), true);
			Logger.WriteString("Result: {0}", bOk);
			Logger.EndWrite();
			return bOk;
		}

		#endregion
		#endregion


		#region Merge
		/// <summary>
		/// Merges the two project files through ProjectMerge, which is disposed afterwards. Any
		/// dialogs it needs are routed through Tracer.ShowChildDialog.
		/// </summary>
		private bool MergeNonConflictData(string remotePath, string localPath, bool clearTimeStampMarks)
		{
			Logger.BeginWrite(this, "MergeNonConflictingData");
			Logger.WriteString("RemotePath: \"{0}\"", remotePath);
			Logger.WriteString("LocalPath: \"{0}\"", localPath);
			Logger.WriteString("ClearTimestamps = \"{0}\"", clearTimeStampMarks);

			WriteMessage(Const.Messages.MergeNonConflictData);
			WriteMessage(Const.Messages.StartMerge);
			bool result = false;
			using(ProjectMerge merge = new ProjectMerge(remotePath, localPath, clearTimeStampMarks))
			{
				result = merge.Merge(new ShowDialog(Tracer.ShowChildDialog));
			}
			WriteMessage(Const.Messages.MergeFinished);
			Logger.WriteString("Result: {0}", result);
			Logger.EndWrite();
			return result;
		}
		private bool MergeNonConflictData(bool clearTimeStampMarks)
		{
			return MergeNonConflictData(_transport.FullTempFileName, _transport.FullLocalFileName, clearTimeStampMarks);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Reads and writes the project entry of the local versions list. The getter gives null
		/// when the list is not loaded.
		/// </summary>
		internal override VersionInfo LocalVersion
		{
			get 
			{
				Versions v = GetVersions(false, false, false);
				if (null == v)
					return null;
				return v.ProjectVersion;
			}
			set 
			{
				GetVersions(false, false, false).ProjectVersion = value;
			}
		}
		/// <summary>
		/// Reads and writes the project entry of the server versions list, using the cached list
		/// without a refresh.
		/// </summary>
		internal override VersionInfo RemoteVersion
		{
			get 
			{
				Versions v = GetVersions(true, false, false);
				if (null == v)
					return null;
				return v.ProjectVersion;
			}
			set
			{
				GetVersions(true, false, false).ProjectVersion = value;
			}
		}
		/// <summary>
		/// Backup copy path: the transport's TempFolder, then "Backup", then the project file name.
		/// </summary>
		protected string FullBackupFileName
		{
			get
			{
				return Path.Combine(Path.Combine(TransportSettings.TempFolder, "Backup"), _transport.FileName); 
			}
		}

		#endregion

		#region General
		/// <summary>
		/// Server lists are cached and reloaded only when missing or forceRefresh is set. With
		/// lockServerFile, a missing server file returns the cache unchanged, and a failed lock
		/// aborts the current thread; callers catch ThreadAbortException and rethrow it. The local
		/// list is loaded from the versions file beside the working project on the same caching
		/// rule.
		/// </summary>
		internal override Versions GetVersions(bool fromServer, bool forceRefresh, bool lockServerFile)
		{
			if (fromServer)
			{
				FileTransport ft = GetVersionsFileTransport();
				if(lockServerFile)
				{
					if(!ft.RemoteFileExists())
						return _remoteVersions;	// чтобы не лочить файл и не генерировать исключение
					if (null == TryLockVersionsFile())
						Thread.CurrentThread.Abort();
				}
				if (null == _remoteVersions || forceRefresh)
					_remoteVersions = GetVersionsFromServer(ft);
				return _remoteVersions;
			}
			if (null == _localVersions || forceRefresh)
				_localVersions = Versions.Load(GetVersionFileName(true, false), Tracer);
			return _localVersions;
		}

		/// <summary>
		/// Like GetVersions but never refreshes and never contacts the server. The server list
		/// comes from the cache file in the temp directory.
		/// </summary>
		internal Versions GetVersionsFromCache(bool fromServer)
		{
			if (fromServer)
			{
				if (null == _remoteVersions)
					_remoteVersions = Versions.Load(GetVersionFileName(true, true), Tracer);
				return _remoteVersions;
			}
			if (null == _localVersions)
				_localVersions = Versions.Load(GetVersionFileName(true, false), Tracer);
			return _localVersions;
		}

		public DocumentSynchronizer GetDocument(string filename)
		{
			return new DocumentSynchronizer(filename, this);
		}

		/// <summary>
		/// Folders are relative to the project file's directory, and only missing ones are created.
		/// </summary>
		private void CreateSourceFolders(ArrayList folders)
		{
			string baseFolder = Path.GetDirectoryName(_transport.FullLocalFileName);
			string fullPath;
			foreach (string folder in folders)
			{
				fullPath = Path.Combine(baseFolder, folder);
				if(!Directory.Exists(fullPath))
					Directory.CreateDirectory(fullPath);
			}
		}
		#endregion

		#region Upload
		/// <summary>
		/// Puts a project into the repository for the first time. It builds a fresh local list with
		/// the given document mode, the running application version and a project entry stamped
		/// with the file's write time. It then scans source folders and uploads the project file
		/// and each document. It clones the list as the server list with the given backup setting,
		/// saves the local file, uploads the versions, creates the server marker and sets document
		/// modes. The progress bar has six steps.
		/// </summary>
		public bool Upload(DocumentsMode docsMode, RepositorySettings settings)
		{
			bool result = false;
			int count = Logger.Depth;
			try
			{
				Logger.BeginWrite(this, "Upload");
				Logger.WriteString("Document Mode = {0}", docsMode);
				Logger.WriteString(Transport.FullLocalFileName);
				Logger.WriteString(Transport.FullRemoteFileName);
				if (TransportSettings.ServerLocation == ServerLocation.WebDavFolder)
					Logger.WriteString(string.Format("Credentials = {{ WIA: \"{0}\", DN: \"{1}\", UN: \"{2}\" }}", TransportSettings.WindowsIntegratedAuthentication, TransportSettings.Domain, TransportSettings.User));

				Tracer.CommonProgress.Maximum = 6;

				_localVersions = new Versions();
				_localVersions.DocumentsMode = docsMode;
				_localVersions.ApplicationVersion = Workaround.ApplicationVersion;
				_localVersions.ProjectVersion = new VersionInfo(Transport.FileName);
				_localVersions.ProjectVersion.Modification = new FileInfo(Transport.FullLocalFileName).LastWriteTimeUtc;

				Tracer.CommonProgress.PerformStep();
				// The scan adds every visible file in the source folders as an Added entry, and
				// the loop below uploads each of them.
				RefreshLocalVersions();
				Tracer.CommonProgress.PerformStep();
				result = Upload(false);
				Tracer.CommonProgress.PerformStep();
				if (!result)
					return false;
				
				StringDictionary hash = new StringDictionary();
				Logger.BeginWrite("Upload Documents");
				Logger.WriteString("Upload document count: {0}", _localVersions.DocumentsCount);
				string dir;
				VersionInfo vi;
				DocumentSynchronizer ds;
				foreach (DictionaryEntry de in _localVersions)
				{
					vi = (VersionInfo) de.Value;
					dir = Path.GetDirectoryName(vi.Name);
					// Root-level documents have an empty directory. Each remote folder is created
					// once, because the StringDictionary serves as a set of folders already made.
					if (dir.Length > 0 && !hash.ContainsKey(dir))
					{
						Transport.CreateFolder(dir);
						hash.Add(dir, string.Empty);
					}
					ds = GetDocument(vi.Name);
					if(!ds.Upload(false))
					{
						result = false;
						break;
					}
					vi.VersionControl = true;
					vi.FileState = FileState.Existing;
					vi.Modification = File.GetLastWriteTimeUtc(ds.Transport.FullLocalFileName);
				}
				Logger.EndWrite();
				if(!result)
					return result;
				
				Tracer.CommonProgress.PerformStep();

				// The server list is a clone taken only after every document was uploaded and
				// marked Existing with version control on.
				_remoteVersions = (Versions) _localVersions.Clone();
				SetRepositorySettings(_remoteVersions, settings);
				result = SaveVersions2File();

				if (result)
				{
					Tracer.CommonProgress.PerformStep();
					result = SaveVersions2Server();
					CreateServerMarker();
					ChangeDocumentsMode (true, false);
				}
			}//end try
			catch(ThreadAbortException)
			{
				result = false;
				Logger.EndWrite(count + 1);
				throw;
			}
			catch(Exception err)
			{
				result = false;
				Tracer.PushError(err);
				Logger.EndWrite(count + 1);
			}
			finally
			{
				Tracer.BlockRollBackUI(true);
				WriteErrors(true);
				if (result)
					Tracer.CommonProgress.Position = Tracer.CommonProgress.Maximum;
				Tracer.BlockRollBackUI(false);
				Logger.EndWrite();
			}
			return result;		
		}
		#endregion

		#region Additional

		/// <summary>
		/// Compares the ApplicationVersion in the server list with the running application's
		/// number. A mismatch shows both numbers and cancels. The server list must already be
		/// loaded.
		/// </summary>
		internal bool ValidateApplicationVersion()
		{
			bool result = false;
			Logger.BeginWrite(this, "Validate Application Version");
			int iCurrRevision = GetVersions(true, false, false).ApplicationVersion;
			if(Workaround.ApplicationVersion == iCurrRevision)
				result = true;
			else
			{
				string message = string.Format(Const.Messages.D2HVersionInvalid, Workaround.ApplicationVersion, iCurrRevision);
				WriteMessage(message);
				WriteMessage(true, Const.Messages.OperationCanceled);
				MsgBox(message, null, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
			Logger.WriteString("Result: {0}", result);
			Logger.EndWrite();
			return result;
		}

		/// <summary>
		/// Reads the source folders from the working project database and rescans each one
		/// recursively without a callback.
		/// </summary>
		internal void RefreshLocalVersions()
		{
			ArrayList folders = null;
			using(ProjectDb projectDB = GetProjectDB(false))
			{
				ArrayList[] fl = projectDB.GetSourceDirs(DocumentType.Auto);
				folders = new ArrayList();
				for (int i = 0; i < fl.Length; i++)
					if(fl[i] != null)
						folders.AddRange(fl[i]);
			}
			string[] observedFolders = (string[])folders.ToArray(typeof(string));
			RefreshLocalVersions(observedFolders, true, null);
		}

		internal void RefreshLocalVersions(string[] observedFolders, bool lookInDepth, RefreshHandler refresh)
		{
			foreach (string dir in observedFolders)
				RefreshLocalVersions(dir, lookInDepth, refresh);
		}

		/// <summary>
		/// Reconciles one folder, relative to LocalFolder, with the local versions list. A file
		/// matching an entry keeps it. An unknown file that is not hidden and not ".backup" is
		/// added with the Added state. Entries left without a file become Removed, and ones still
		/// in the Added state are also dropped from the list. The callback runs per file, with a
		/// null entry for skipped files. A missing folder returns without changes.
		/// </summary>
		internal void RefreshLocalVersions(string observedFolder, bool lookInDepth, RefreshHandler refresh)
		{
			try
			{
				Logger.BeginWrite(this, "RefreshLocalVersions");
				Logger.WriteString(observedFolder);
				Logger.WriteString(lookInDepth.ToString());

				string baseFolder = TransportSettings.LocalFolder;
				Hashtable dv = _localVersions.GetDocuments(observedFolder);
				string dir = Path.Combine(baseFolder, observedFolder);
				DirectoryInfo di = new DirectoryInfo(dir);
				if( !di.Exists)
				{
					Logger.WriteString("Item does not exist: {0}", dir);
					return;
				}
				FileInfo[] fis = di.GetFiles();
				string relativePath;
				string nameKey;
				VersionInfo vi;
				foreach (FileInfo fi in fis)
				{
					// For example, folder "Docs" and file "Intro.HTM" give the key
					// "docs\intro.htm".
					relativePath = Path.Combine(observedFolder, fi.Name);
					// Version keys are lower-case relative paths with backslashes. Files that match
					// a key are removed from dv, so after the loop dv holds only entries whose files
					// are gone.
					nameKey = relativePath.Replace('/', '\\').ToLower();
					vi = dv != null ? (VersionInfo) dv[nameKey] : null;
					if (vi != null)
						dv.Remove(nameKey);
					else if((fi.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden && Path.GetExtension(relativePath) != ".backup")
					{
						vi = new VersionInfo(relativePath);
						vi.FileState = FileState.Added;
						vi.Modification = fi.LastWriteTimeUtc;
						_localVersions.AddDocumentVersion(relativePath, vi);
					}
					if (refresh != null)
						refresh(fi, vi);
				}
				if (dv != null)
				{
					foreach (DictionaryEntry d in dv)
					{
						vi = (VersionInfo)d.Value;
						nameKey =(string) d.Key;
						if (vi.FileState == FileState.Added)
							_localVersions.RemoveDocumentVersion(nameKey);
						vi.FileState = FileState.Removed;
						if (refresh != null)
							refresh(new FileInfo(Path.Combine(dir, nameKey)), vi);
					}
				}
				// Recursion passes each subfolder as a relative path, so every level is keyed the
				// same way.
				if (lookInDepth)
				{// просмотр всех субдиректориев
					DirectoryInfo[] dis = di.GetDirectories();
					foreach (DirectoryInfo d in dis)
						RefreshLocalVersions(Path.Combine(observedFolder, d.Name), lookInDepth, refresh);
				}
			}
			finally
			{
				Logger.EndWrite();
			}
		}
		/// <summary>
		/// Uploads a newly created empty temp file as "srvmarker.ldh" into the server folder that
		/// holds the versions file.
		/// </summary>
		private bool CreateServerMarker()
		{
			string localfilepath = Path.GetTempFileName();
			
			string _pvf = GetVersionsFileTransport().FileName ;
			_pvf = Path.Combine(Path.GetDirectoryName(_pvf), "srvmarker.ldh");
			FileTransport ft = FileTransport.Create(_pvf, TransportSettings, Tracer);
			return ft.Upload(localfilepath);
		}
		#endregion

		/// <summary>
		/// Treats the project as open when its ".ldb" file beside the working project exists and
		/// cannot be deleted. A deletable ".ldb" file is removed as a side effect.
		/// </summary>
		private bool IsOpened()
		{
			bool projIsOpened = false;
			try
			{
				string fn = Path.ChangeExtension(Transport.FullLocalFileName, ".ldb");
				if(File.Exists(fn))
					File.Delete(fn);
			}
			catch
			{
				projIsOpened = true;
			}
			return projIsOpened;
		}

		/// <summary>
		/// Turns the working project back into a standalone one. It sets documents to Shared,
		/// detaches the project database, then deletes the TeamSettings file and the D2HTeamTemp
		/// and D2HTeamInfo folders, ignoring failures there. The open-project check runs only when
		/// showMessages is true. A detach error stops before any deletion.
		/// </summary>
		internal void DetachLocalProject(bool showMessages)
		{
			if(showMessages && IsOpened())
			{
				MessageBox.Show(string.Format(Const.ProjectOpenedByAnotherUser, FileName), Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return ;
			}
			SetDocsFileState(DocumentsMode.Shared);
			string fileName = Transport.FullLocalFileName;
			try
			{
				ProjectDb.DetachFromRepository(fileName);
			}
			catch(Exception err)
			{
				if(showMessages)
					MessageBox.Show(err.Message, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			string baseFolder = Path.GetDirectoryName(fileName);
			string folder = Path.Combine(baseFolder, "D2HTeamInfo\\TeamSettings");
			try
			{
				if(File.Exists(folder))
					File.Delete(folder);
			}
			catch{}

			folder = Path.Combine(baseFolder, "D2HTeamTemp");
			try
			{
				if(Directory.Exists(folder))
					Directory.Delete(folder, true);
			}
			catch{}
			folder = Path.Combine(baseFolder, "D2HTeamInfo");
			try
			{
				if(Directory.Exists(folder))
					Directory.Delete(folder, true);
			}
			catch{}

			if(showMessages)
				MessageBox.Show(Const.ProjectDetached, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Copies only the backup setting; a null settings object clears it.
		/// </summary>
		private void SetRepositorySettings(Versions vers, RepositorySettings settings)
		{
			vers.RepositorySettings.Backup = (settings == null) ? null : settings.Backup;
		}
	}
}
