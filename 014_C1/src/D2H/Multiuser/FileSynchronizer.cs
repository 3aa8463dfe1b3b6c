using System;
using System.Collections;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using C1.D2H.Multiuser.GUI;
using C1.D2H.Multiuser.Log;

namespace C1.D2H.Multiuser
{
	/// <summary>
	/// An abstract base class for <see cref="ProjectSynchronizer"/> and <see cref="DocumentSynchronizer"/>.
	/// Establishes basic properties for file synchronization.
	/// </summary>
	internal abstract class FileSynchronizer
	{
		// Object for transport using to download/upload file
		protected FileTransport _transport;

		internal FileSynchronizer()
		{
		}

		internal FileSynchronizer(FileTransport ft)
			: this()
		{
			_transport = ft;
		}

		internal FileSynchronizer(string relativeFileName, TransportSettings settings, IErrorTracer tracer)
			: this()
		{
			_transport = FileTransport.Create(relativeFileName, settings, tracer);
		}


		#region Protected properties

		internal string FileName
		{
			get { return _transport.FileName; }
			set { _transport.FileName = value; }
		}

		internal TransportSettings TransportSettings
		{
			get { return _transport.TransportSettings; }
		}

		internal IErrorTracer Tracer
		{
			get { return _transport.Tracer; }
		}

		/// <summary>
		/// Determines object for transport using to downloading/uploading file
		/// </summary>
		internal FileTransport Transport
		{
			get { return _transport; }
		}

		/// <summary>
		/// Determines that file is under an author control for multiple authoring
		/// </summary>
		internal bool VersionControl
		{
			get
			{
				// A missing local version means the file is not under version control. The setter
				// then has no effect.
				return LocalVersion != null && LocalVersion.VersionControl;
			}
			set
			{
				if (LocalVersion != null)
				{
					LocalVersion.VersionControl = value;
				}
			}
		}

		/// <summary>
		/// Locks the file for multiple checkout on shared repository.
		/// Client can be access to shared repository have to lock the file 
		/// that he is going to modify.
		/// Used only if <see cref="TransportSettings.ServerLocation"/> = <b>SharedFolder</b>
		/// </summary>
		/// <returns><see langword="true"/> if locking has been succeeded, otherwise - <see langword="false"/></returns>
		internal bool Lock()
		{
			Logger.BeginWrite(this, "Lock");
			Logger.WriteString(FileName);

			bool res = _transport.Lock();
			// The new lock token is mirrored into the remote version info so that it is saved with
			// the versions.
			if (res && RemoteVersion != null)
			{
				RemoteVersion.LockInfo.Token = _transport.LockToken;
			}

			Logger.WriteString("Result: {0}", res);
			Logger.EndWrite();

			return res;
		}

		/// <summary>
		/// Unlocks the file for multiple checkout on shared repository.
		/// Used only if <see cref="TransportSettings.ServerLocation"/> = <b>SharedFolder</b>
		/// </summary>
		/// <returns><see langword="true"/> if unlocking has been succeeded, otherwise - <see langword="false"/></returns>
		/// <remarks>By default <b>Unlock</b> method unlocks only those files that has been locked by this client.</remarks>
		internal bool Unlock()
		{
			return Unlock(false);
		}

		/// <summary>
		/// Unlocks the file for multiple checkout on shared repository.
		/// Used only if <see cref="TransportSettings.ServerLocation"/> = <b>SharedFolder</b>
		/// </summary>
		/// <returns><see langword="true"/> if unlocking has been succeeded, otherwise - <see langword="false"/></returns>
		internal bool Unlock(bool force)
		{
			bool res = _transport.Unlock(force);
			if (res && RemoteVersion != null)
			{
				RemoteVersion.LockInfo.Token = string.Empty;
			}
			return res;
		}

		/// <summary>
		/// Determines that is exists error occured
		/// </summary>
		internal bool HasErrors()
		{
			return _transport.Tracer.HasErrors();
		}

		/// <summary>
		/// Writes the last error to trace, if it exists.
		/// </summary>
		internal void WriteError()
		{
			WriteError(false);
		}

		/// <summary>
		/// Writes the last error to trace, if it exists.
		/// </summary>
		internal void WriteError(bool showMsgBox)
		{
			if (HasErrors())
			{
				Exception err = _transport.Tracer.WriteLastError();
				if (showMsgBox)
				{
					MsgBox(err.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
			}
		}

		/// <summary>
		/// Writes errors to trace, if they exist.
		/// </summary>
		internal void WriteErrors()
		{
			WriteErrors(false);
		}

		/// <summary>
		/// Write error to Tracer, if it set.
		/// </summary>
		internal void WriteErrors(bool showMsgBox)
		{
			if (HasErrors())
			{
				// The last error is read without removing it, before WriteErrors writes and clears
				// the whole list.
				Exception err = ((IError)_transport.Tracer).GetLastError(false);
				_transport.Tracer.WriteErrors();
				if (showMsgBox)
				{
					MsgBox(err.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
			}
		}


		/// <summary>
		/// Write message to trace.
		/// </summary>
		/// <param name="message">Message to write.</param>
		/// <param name="showMsgBox">If not zero set value of MessageBoxIcon type that shows message box or message window</param>
		internal void WriteMessage(bool writeToLog, string message, bool useLF, int showMsgBox)
		{
			if (useLF)
			{
				_transport.Tracer.WriteLine(message, LogLevel.Info);
			}
			else
			{
				_transport.Tracer.Write(message, LogLevel.Info);
			}
			if (showMsgBox > 0)
			{
				MsgBox(message, null, MessageBoxButtons.OK, (MessageBoxIcon)(showMsgBox == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Error),
					MessageBoxDefaultButton.Button1);
			}
			if (writeToLog)
			{
				Logger.WriteString(message);
			}
		}

		/// <summary>
		/// Write message to trace.
		/// </summary>
		/// <param name="message">Message to write.</param>
		internal void WriteMessage(string message, int showMsgBox)
		{
			WriteMessage(false, message, true, showMsgBox);
		}

		/// <summary>
		/// Write message to trace.
		/// </summary>
		/// <param name="message">Message to write.</param>
		internal void WriteMessage(string message, bool useLF)
		{
			WriteMessage(false, message, useLF, 0);
		}

		/// <summary>
		/// Write message to trace.
		/// </summary>
		/// <param name="message">Message to write.</param>
		internal void WriteMessage(bool writeToLog, string message)
		{
			WriteMessage(writeToLog, message, true, 0);
		}

		/// <summary>
		/// Write message to trace.
		/// </summary>
		/// <param name="message">Message to write.</param>
		internal void WriteMessage(string message)
		{
			WriteMessage(message, true);
		}

		/// <summary>
		/// Write error message to trace.
		/// </summary>
		/// <param name="message">Message to write.</param>
		internal void WriteError(string message)
		{
			_transport.Tracer.WriteLine(message, LogLevel.Error);
		}

		/// <summary>
		/// Show dialog
		/// </summary>
		/// <param name="text">Message text to display.</param>
		/// <param name="caption">The text to display in the title bar of the message box.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values that specifies which buttons
		/// to display in the message box.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values that specifies which icon
		/// to display in the message box.</param>
		/// <param name="d">One of the <see cref="MessageBoxDefaultButton"/> values that specifies the default
		/// button for the message box.</param>
		/// <returns>One of the <see cref="DialogResult"/> values.</returns>
		internal DialogResult MsgBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton d)
		{
			return _transport.Tracer.MsgBox(text, caption, buttons, icon, d);
		}

		internal DialogResult ShowDialog(Form form)
		{
			return _transport.Tracer.ShowChildDialog(form);
		}

		#endregion //Protected properties

		#region Protected methods

		/// <summary>
		/// Moves source file to specified location.
		/// </summary>
		/// <param name="from">Source file name that need to be moved.</param>
		/// <param name="to">Destination file name.</param>
		/// <returns><see langword="true"/> if moving has been succeeded, otherwise - <see langword="false"/></returns>
		protected bool Move(string from, string to, string startMessage, string errorMessage)
		{
			Logger.BeginWrite(this, "Move");
			Logger.WriteString("from '{0}'", from);
			Logger.WriteString("to '{0}'", to);

			bool fl = true;
			bool readOnly = false;
			if (startMessage.Length > 0)
			{
				WriteMessage(startMessage, false);
			}
			if (!File.Exists(from))
			{
				fl = false;
			}
			else
			{
				try
				{
					// Create new directory for moved file
					string dir = Path.GetDirectoryName(to);
					if (Directory.Exists(dir))
					{
						if (File.Exists(to))
						{
							FileAttributes fa = File.GetAttributes(to);
							// The read-only flag of the target is cleared so that the delete
							// succeeds. It is noted here so that the moved file gets the flag back
							// afterwards.
							readOnly = (fa & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
							if (readOnly)
							{
								fa &= ~FileAttributes.ReadOnly;
								File.SetAttributes(to, fa);
							}
							File.Delete(to);
						}
					}
					else
					{
						Directory.CreateDirectory(dir);
					}

					// Move file from temporary folder to local folder
					File.Move(from, to);
				}
				catch (ThreadAbortException)
				{
					throw;
				}
				catch (Exception err)
				{
					// The error is pushed and popped right away, which makes the tracer write it
					// out without keeping it as pending.
					Tracer.PushError(err);
					Tracer.PopError();
					fl = false;
				}
			}
			// The read-only attribute of the replaced file is carried over to the new file.
			if (readOnly && File.Exists(to))
			{
				File.SetAttributes(to, File.GetAttributes(to) | FileAttributes.ReadOnly);
			}
			if (!fl)
			{
				if (startMessage.Length > 0)
				{
					WriteMessage(string.Empty);
				}
				if (errorMessage.Length > 0)
				{
					WriteMessage(errorMessage);
				}
			}
			if (startMessage.Length > 0)
			{
				WriteMessage(Const.Messages.ProcessComplete);
			}
			Logger.WriteString("Result: {0}", fl);
			Logger.EndWrite();
			return fl;
		}

		protected bool Move(string from, string to)
		{
			string startMessage = string.Format(Const.Messages.MovingFile, FileName);
			string fromFolder = Path.GetFileName(from);
			string inFolder = Path.GetDirectoryName(from);
			string toFolder = Path.GetDirectoryName(to);
			string errorMessage =
				string.Format(Const.Messages.CannotMoveFile, fromFolder, inFolder, toFolder);

			return Move(from, to, startMessage, errorMessage);
		}

		private bool Move(bool fromTemp2Local)
		{
			string fromFolder = fromTemp2Local ? _transport.FullTempFileName : _transport.FullLocalFileName;
			string toFolder = fromTemp2Local ? _transport.FullLocalFileName : _transport.FullTempFileName;

			return Move(fromFolder, toFolder);
		}

		internal bool MoveFromTempToLocal()
		{
			bool fl = Move(true);
			// The local modification time is synced to the moved file so that IsModified does not
			// report it as locally changed.
			if (fl && LocalVersion != null)
			{
				LocalVersion.Modification = File.GetLastWriteTimeUtc(_transport.FullLocalFileName);
			}

			return fl;
		}


		/// <summary>
		/// Copies source file to specified location.
		/// </summary>
		/// <param name="from">Source file name that need to be copied.</param>
		/// <param name="to">Destination file name.</param>
		/// <returns><see langword="true"/> if copying has been succeeded, otherwise - <see langword="false"/></returns>
		protected bool Copy(string from, string to)
		{
			bool fl = true;
			string file = Path.GetFileName(from);
			WriteMessage(string.Format(Const.Messages.CopyingFile, file));
			if (!File.Exists(from))
			{
				fl = false;
			}
			else
			{
				try
				{
					// Create new directory for copied file
					string dir = Path.GetDirectoryName(to);
					if (!Directory.Exists(dir))
					{
						Directory.CreateDirectory(dir);
					}

					// Copy file to destination
					File.Copy(from, to, true);
				}
				catch (ThreadAbortException)
				{
					throw;
				}
				catch
				{
					fl = false;
				}
			}
			if (!fl)
			{
				WriteMessage(string.Empty);
				string fromFolder = Path.GetDirectoryName(from);
				string toFolder = Path.GetDirectoryName(to);
				WriteMessage(string.Format(Const.Messages.CannotCopyFile, file, fromFolder, toFolder));
			}
			WriteMessage(Const.Messages.ProcessComplete);

			return fl;
		}

		/// <summary>
		/// Increase version indexes
		/// </summary>
		/// <param name="ver">Index for version information</param>
		protected void IncreaseVersion(VersionInfo ver)
		{
			if (ver != null)
			{
				// increase version index (minor not using - cannot save 0 index (bug in DocFactory))
				Version v = ver.Version;
				// Only the major number changes. Worked example: 3.0 becomes 4.0.
				ver.Version = new Version(v.Major + 1, v.Minor, v.Build, v.Revision);
			}
		}

		/// <summary>
		/// Decrease version indexes
		/// </summary>
		/// <param name="ver">Index for version information</param>
		protected void DecreaseVersion(VersionInfo ver)
		{
			if (ver != null)
			{
				// decrease version index (minor not using - cannot save 0 index (bug in DocFactory))
				Version v = ver.Version;
				ver.Version = new Version(v.Major - 1, v.Minor, v.Build, v.Revision);
			}
		}

		/// <summary>
		/// Downloads the file from the server to temporary folder or to local (depending by <paramref name="toTempFolder"/>
		/// parameter.
		/// </summary>
		/// <returns><see langword="true"/> if downloading has succeeded, otherwise - <see langword="false"/></returns>
		internal virtual bool Download(bool toTempFolder)
		{
			Logger.BeginWrite(this, "Download");
			Logger.WriteString("Download '{0}' file to Temp={1}", FileName, toTempFolder);

			string startMessage = string.Format(Const.Messages.DownloadFile, "", FileName);

			bool fl = _transport.DownloadAsynchronous(toTempFolder, startMessage);

			Logger.WriteString("Result: {0}", fl);
			Logger.EndWrite();

			return fl;
		}


		/// <summary>
		/// Upload the file from the temporary folder or to local to server.
		/// </summary>
		/// <returns><see langword="true"/> if uploading has succeeded, otherwise - <see langword="false"/></returns>
		internal virtual bool Upload(bool fromTempFolder)
		{
			Logger.BeginWrite(this, "Upload");
			Logger.WriteString("Upload '{0}' file from Temp={1}", FileName, fromTempFolder);

			string startMessage = string.Format(Const.Messages.UploadFile, "", FileName);

			bool fl = _transport.UploadAsynchronous(fromTempFolder, startMessage);

			Logger.WriteString("Result: {0}", fl);
			Logger.EndWrite();

			return fl;
		}

		/// <summary>
		/// Determines whether the file was modified locally and/or remotely.
		/// </summary>
		internal virtual Modified IsModified(VersionInfo latestVersion, VersionInfo serverVersion)
		{
			return IsModified(_transport.FullLocalFileName, latestVersion, serverVersion);
		}

		internal static Modified IsModified(string filename, VersionInfo latestVersion, VersionInfo serverVersion)
		{
			Modified modified = Modified.None;

			// With no version info on either side the file counts as unchanged. A missing side
			// counts as a change from the other side.
			if (latestVersion == null && serverVersion == null)
			{
				return modified;
			}

			if (latestVersion == null)
			{
				return Modified.Remote;
			}

			if (serverVersion == null)
			{
				return Modified.Local;
			}

			// Only a newer server version marks a remote change. A newer local version does not.
			if (latestVersion.Version < serverVersion.Version)
			{
				modified = Modified.Remote;
			}

			DateTime modif = File.GetLastWriteTimeUtc(filename);
			// There is a one-second tolerance between the file time and the recorded modification
			// time. For example, a gap of 0.8 s is not a local change, while a gap of 1.5 s is.
			if ((modif - latestVersion.Modification).TotalSeconds > 1)
			{
				// Flags are combined, so a file changed on both sides becomes Remote | Local.
				modified = (modified == Modified.None) ? Modified.Local : modified | Modified.Local;
			}
			return modified;
		}

		/// <summary>
		/// Synchronizes locally file with it's copy on the remote server.
		/// </summary>
		/// <param name="needcopytoLocal">Indicates does method need to move latest version from temporary folder to local folder.</param>
		/// <returns><see langword="true"/> if file has been synchronized, otherwise - <see langword="false"/></returns>
		internal bool GetLatestVersion(out int needcopytoLocal)
		{
			Logger.BeginWrite(this, "GetLatestVersion");

			string startMessage = string.Format(Const.Messages.CheckFile, FileName);
			WriteMessage(startMessage);

			// 0 means nothing to copy. 1 means only a remote change, and the temp copy should
			// replace the local file. 2 means both sides changed, and the downloaded copy stays in
			// the temp folder for a manual merge.
			needcopytoLocal = 0;

			VersionInfo remoteVersion = RemoteVersion;

			bool ret = false;
			Logger.BeginWrite(startMessage);

			// If the file is under multi author control
			if (VersionControl)
			{
				Modified modif = IsModified(LocalVersion, remoteVersion);

				if (HasErrors())
				{
					WriteError(true);
				}
				// If the file is not modified
				else if (modif == Modified.None)
				{
					WriteMessage(true, string.Format(Const.Messages.FileSynchronizedWithServer, FileName));
					ret = true;
				}
				// If the file is modified locally
				else if (modif == Modified.Local)
				{
					WriteMessage(true, string.Format(Const.Messages.FileLocallyModified, FileName));
					ret = true;
				}
				// If modified remotely
				else
				{
					string startMessageDonwload = string.Format(Const.Messages.DownloadFile, "\t", string.Empty);
					if (_transport.DownloadAsynchronous(true, startMessageDonwload))
					{
						if (LocalVersion == null)
						{
							LocalVersion = new VersionInfo(remoteVersion);
						}
						else
						{
							// Only the version number is taken from the server. The local
							// Modification stays as it is, and MoveFromTempToLocal refreshes it
							// when the file is actually replaced.
							LocalVersion.Version = (Version)remoteVersion.Version.Clone();
						}
						if (modif == Modified.Remote)
						{
							WriteMessage(true, string.Format(Const.Messages.FileRemotelyModified, FileName));
							needcopytoLocal = 1;
						}
						else
						{
							string lFileName = Path.GetFileName(_transport.FullLocalFileName);
							string tempFolder = Path.GetDirectoryName(_transport.FullTempFileName);
							WriteMessage(true, string.Format(Const.Messages.FileChangedInBothMergeItself, lFileName, tempFolder));
							needcopytoLocal = 2;
						}
						ret = true;
					}
					else
					{
						WriteError(true);
					}
				}
			}
			else
			{
				WriteMessage(true, string.Format(Const.Messages.DocumentHaveNotMultiAuthorControl, FileName), true, 1);
			}
			Logger.EndWrite();
			Logger.WriteString("Result: {0}", ret);
			Logger.EndWrite();
			return ret;
		}

		/// <summary>
		/// Downloads latest version (from repository) to local copy of file.
		/// </summary>
		/// <returns><see langword="true"/> if latest version has been succesfully copied to local folder,
		/// otherwise - <see langword="false"/></returns>
		internal virtual bool GetLatestVersion()
		{
			int needcopytoLocal;
			bool ret = GetLatestVersion(out needcopytoLocal);

			// Nothing is moved for code 2, because that would overwrite local edits.
			if (ret && needcopytoLocal == 1) ret = MoveFromTempToLocal();

			return ret;
		}

		/// <summary>
		/// Checkouts/uncheckouts file from server
		/// </summary>
		/// <param name="state">If true - checkout file; otherwise, if false - uncheckout file</param>
		/// <returns><see langword="true"/> on success, otherwise - <see langword="false"/></returns>
		internal virtual bool CheckOut(bool state)
		{
			bool fl = true;
			if (state)
			{
				WriteMessage(string.Format(Const.Messages.CheckOut, FileName));
				// lock, because update remote version
				if (!TryLock())
				{
					WriteMessage(string.Format(Const.Messages.AnotherUserAlreadyCheckout, FileName));
					fl = false;
				}
				// The token is copied even when locking fails, in which case it holds whatever the
				// transport has.
				LocalVersion.LockInfo.Token = _transport.LockToken;
			}
			else
			{
				// store current modification date of the local file
				// if something wrong restore modification date for localy file
				DateTime dateToRestoreIfError = DateTime.MinValue;
				DateTime modifLocalFile = DateTime.MinValue;
				string backupLocalFile = string.Empty;
				try
				{
					if (IsModified(LocalVersion, RemoteVersion) != Modified.None)
					{
						WriteMessage(Const.Messages.RestoreDocumentState);
						string startMessage = string.Format(Const.Messages.DownloadFile, "\t\t", FileName);
						if (_transport.DownloadAsynchronous(true, startMessage))
						{
							modifLocalFile = LocalVersion.Modification;
							string localName = Transport.FullLocalFileName;
							dateToRestoreIfError = File.GetLastWriteTimeUtc(localName);
							backupLocalFile = Path.GetTempFileName();
							// If the local file cannot be moved aside, there is no backup to
							// restore. The empty name turns off the restore and delete steps
							// below.
							if (!Move(localName, backupLocalFile, string.Empty, string.Empty))
							{
								backupLocalFile = string.Empty;
							}
							fl = MoveFromTempToLocal();
						}
						else
						{
							fl = false;
						}
					}
					if (!fl)
					{
						return false;
					}

					_transport.LockToken = LocalVersion.LockInfo.Token;
					fl = Unlock();
					if (HasErrors())
					{
						// A lock that is already released does not count as a failure. The user is
						// told, the error is dropped and the undo goes on as success.
						LockAlreadyReleaseException err = ((IError)Tracer).GetLastError() as LockAlreadyReleaseException;
						if (err != null)
						{
							WriteMessage(err.Message, 1);
							Tracer.PopError();
							fl = true;
						}
					}
					if (fl)
					{
						LocalVersion.LockInfo.Token = _transport.LockToken;
					}
				}
				catch (ThreadAbortException)
				{
					fl = false;
					throw;
				}
				catch (Exception ex)
				{
					fl = false;
					Tracer.PushError(ex);
				}
				finally
				{
					Tracer.BlockRollBackUI(true);
					WriteErrors(true);
					if (fl)
					{
						if (backupLocalFile.Length > 0 && File.Exists(backupLocalFile))
						{
							DeleteFile(backupLocalFile);
						}
					}
					else
					{
						WriteMessage(Const.Messages.RollBackOperation);
						// On failure the file is locked again, if no token is held, so the
						// checkout state the user had before stays in place.
						if (LocalVersion.LockInfo.Token.Length == 0 && _transport.LockToken.Length == 0)
						{
							Lock();
						}
						if (_transport.LockToken.Length > 0)
						{
							LocalVersion.LockInfo.Token = _transport.LockToken;
						}
						if (backupLocalFile.Length > 0 && File.Exists(backupLocalFile))
						{
							Move(backupLocalFile, Transport.FullLocalFileName,
								string.Format(Const.Messages.RestoreFile, Transport.FileName), string.Format(Const.Messages.CannotRestoreFile, Transport.FileName));

							LocalVersion.Modification = modifLocalFile;
							// Restoring the old write time keeps IsModified consistent with the
							// restored Modification value.
							File.SetLastWriteTimeUtc(Transport.FullLocalFileName, dateToRestoreIfError);
						}
					}
					WriteErrors();
				}
			}
			return fl;
		}

		/// <summary>
		/// Checkins modified locally version
		/// </summary>
		/// <returns><see langword="true"/> on success, otherwise - <see langword="false"/></returns>
		internal virtual bool CheckIn()
		{
			int fileLevel = Logger.Depth;
			Logger.BeginWrite(this, "CheckIn");

			FileTransport backup = null;
			VersionInfo oldLocal = new VersionInfo(LocalVersion);
			VersionInfo oldRemote = null;
			// The rollback uses this as a step counter, so each increment must follow its step.
			// Any change to the order must also be made in RollBackCheckIn.
			int state = 0;
			bool ret = false;

			FileTransport versionsFile = GetVersionsFileTransport();

			try
			{
				Logger.WriteString(FileName);
				Logger.WriteString("LocalVersion: {0}", LocalVersion.ToString());
				// Verify locking
				if (LocalVersion.FileState != FileState.Added)
				{
					Logger.BeginWrite("VerifyLock");

					string lockToken = _transport.GetLockProperty();

					bool res = true;
					// A null token means the lock property could not be read, so the check-in
					// stops. An empty token means nobody holds a lock, and the check-in goes on.
					if (lockToken == null)
					{
						res = false;
					}
					// FIXED_BUG_14  Missing check for locking status of file to be checked in
					else if (lockToken.Length > 0 && string.Compare(lockToken, LocalVersion.LockInfo.Token, true) != 0)
					{
						string message = string.Format(Const.Messages.AnotherUserAlreadyCheckout, FileName);
						Logger.WriteString(message);
						WriteMessage(message, 2);
						WriteMessage(true, Const.Messages.OperationCanceled);

						res = false;
					}
					Logger.WriteString("Result: {0}", res);
					Logger.EndWrite();

					if (!res)
					{
						return false;
					}
				}
				//Check if the file already uploaded for this version
				if (LocalVersion.FileState == FileState.Added || (backup = CreateBackupCopy()) != null) // if the file is added there is no need to backup but need to upload it	
				{
					state++;
					_transport.LockToken = LocalVersion.LockInfo.Token;
					// upload changed version
					if (LocalVersion.FileState == FileState.Removed || Upload(false))
					{
						state++;
						if (LocalVersion.FileState == FileState.Existing)
						{
							// The remote version from before the change is kept so that rollback
							// can restore it.
							oldRemote = new VersionInfo(RemoteVersion);
							// increase version on the server
							IncreaseVersion(RemoteVersion);
							// refresh local version
							LocalVersion.Version = (Version)RemoteVersion.Version.Clone();
							WriteMessage(string.Format(Const.Messages.IncreaseVersion,
								LocalVersion.Version.ToString(1)));

							// refresh file modification
							LocalVersion.Modification = File.GetLastWriteTimeUtc(_transport.FullLocalFileName);
						}
						else if (LocalVersion.FileState == FileState.Removed)
						{
							oldRemote = new VersionInfo(RemoteVersion);
							string name = LocalVersion.Name;
							GetVersions(false, false, false).RemoveDocumentVersion(name);
							GetVersions(true, false, false).RemoveDocumentVersion(name);

							DeleteFile(_transport.FullLocalFileName);
						}
						else
						{
							// refresh file modification
							LocalVersion.Modification = File.GetLastWriteTimeUtc(_transport.FullLocalFileName);
							LocalVersion.FileState = FileState.Existing;
							RemoteVersion = new VersionInfo(LocalVersion);
						}
						state++;
						// save modified versions info locally
						WriteMessage(Const.Messages.SaveVersionsInfo, false);
						// FIXED_BUG_8  Reset locked token.
						if (LocalVersion != null) LocalVersion.LockInfo.Token = string.Empty;
						if (RemoteVersion != null) RemoteVersion.LockInfo.Token = string.Empty;

						if (SaveVersions2File())
						{
							state++;
							// save modified versions info at the server
							if (Save2Server(GetVersions(true, false, false)))
							{
								state++;
								ret = true;
								// The file is unlocked only if it was checked out when the
								// check-in began.
								if (oldLocal.LockInfo.Token.Length > 0)
								{
									Unlock();
									_transport.LockToken = string.Empty;
								}
							}
						}
					}
				}
				else
				{
					WriteMessage(string.Format(Const.Messages.CannotCreateBackupCopy, FileName), true);
				}
			}
			catch (ThreadAbortException)
			{
				ret = false;
				// This closes the log sections that were opened inside the try, back to the level
				// of this method. Without it, the nesting after a failure would not line up with
				// the normal path.
				Logger.EndWrite(fileLevel + 1);
				throw;
			}
			catch (Exception ex)
			{
				ret = false;
				Tracer.PushError(ex);
				Logger.EndWrite(fileLevel + 1);
			}
			finally
			{
				WriteErrors(true);
				Logger.WriteString("Result: {0}", ret);
				// Rollback runs only when at least the backup step finished. A failure during the
				// lock check leaves nothing to undo.
				if (!ret && state > 0)
				{
					WriteMessage(Const.Messages.RollBackOperation);
					RollBackCheckIn(state, versionsFile, backup, oldLocal, oldRemote);
				}
				WriteErrors();
				Logger.EndWrite();
			}
			return ret;
		}

		private bool TryLock(FileTransport ft, string cantLockCaption)
		{
			bool ret = false;
			Logger.BeginWrite(this, "TryLock");

			try
			{
				// The lock is retried for as long as the user confirms the retry dialog. Any other
				// answer gives up with false.
				while (!ret)
				{
					// Locking through Lock() for the own transport also stores the token in
					// RemoteVersion. Other transports are locked directly.
					ret = ((object)ft == (object)_transport) ? Lock() : ft.Lock();
					if (!ret)
					{
						frmTryLockAgain f = new frmTryLockAgain(((object)ft == (object)GetVersionsFileTransport()) ? Const.Messages.RepositoryIsBusyCaption :
							Const.Messages.FileCheckedOutByAnotherUserCaption, cantLockCaption, ft.Tracer.PopError());

						if (ShowDialog(f) != DialogResult.OK)
						{
							break;
						}
					}
				}
			}
			finally
			{
				Logger.WriteString("Result: {0}", ret);
				Logger.EndWrite();
			}
			return ret;
		}

		protected bool TryLock()
		{
			return TryLock(_transport, string.Format(Const.Messages.CannotLockFileTryAgainAfter1Minute, FileName));
		}

		public FileTransport TryLockVersionsFile()
		{
			Logger.BeginWrite(this, "Try Lock Version Info File");
			FileTransport fl = GetVersionsFileTransport();

			WriteMessage(Const.Messages.LockVersions, true);
			bool ret = false;
			if (TryLock(fl, Const.Messages.CannotLockVersionsFileTryAgainAfter1Minute))
			{
				ret = true;
				WriteMessage(Const.Messages.LockSuccessful, true);
			}
			else fl = null;

			Logger.WriteString("Result: {0}", ret);
			Logger.EndWrite();

			return fl;
		}

		public void UnlockVersionsFile()
		{
			Logger.BeginWrite(this, "Unlock Version Info File");
			bool ret = GetVersionsFileTransport().Unlock();
			Logger.WriteString("Result: {0}", ret);
			Logger.EndWrite();
		}

		// Creates backup copy on remote repository.
		// Returns Transport object for backup copy file.
		private FileTransport CreateBackupCopy()
		{
			Logger.BeginWrite(this, Const.Messages.CreateBackupCopy);
			WriteMessage(Const.Messages.CreateBackupCopy);
			//
			// Creates the folder in repository for storage backup copy of file.
			// Sample folder name: {remoteFolder}\{version}\{path}\
			//

			string inFolder = string.Format(Const.GetRemoteBackupFolder(TransportSettings.ServerLocation != ServerLocation.WebDavFolder),
				LocalVersion.Version.ToString(1), Path.GetDirectoryName(FileName));
			_transport.CreateFolder(inFolder);
			//
			// Creates the backup copy with name = document_name.
			// This file we later can use for restoring previous version of document.
			// Sample name: {remoteFolder}\{version}\{path}\{document_name}
			//
			string dest =
				string.Format(Const.GetRemoteBackup(TransportSettings.ServerLocation != ServerLocation.WebDavFolder),
				_transport.TransportSettings.RemoteFolder, LocalVersion.Version.ToString(1), FileName);
			FileTransport backupCopy = _transport.Copy(dest);
			Logger.WriteString("Result: {0}", !(backupCopy == null));
			Logger.EndWrite();

			return backupCopy;
		}

		public bool Save2Server(Versions vers)
		{
			ProjectSynchronizer prj;
			// This works only for ProjectSynchronizer and DocumentSynchronizer. Any other subclass
			// fails the cast.
			if (this is ProjectSynchronizer)
			{
				prj = (ProjectSynchronizer)this;
			}
			else
			{
				prj = ((DocumentSynchronizer)this).Project;
			}
			return prj.SetVersionsToServer(vers, true);
		}

		// Rolls back all checkin operations from security point
		private bool RollBackCheckIn(int state, FileTransport versionsfile, FileTransport backupcopy, VersionInfo oldLocal, VersionInfo oldRemote)
		{
			Logger.BeginWrite(this, "RollBackCheckIn");
			Logger.WriteString("Status: {0}", state);
			try
			{
				do
				{
					// The state counts the check-in steps that finished: 1 after the backup copy,
					// 2 after the upload, 3 after the in-memory version update, 4 after the local
					// save and 5 after the server save. The cases undo steps in reverse order.
					// Worked example: state 5 undoes the server and local saves, subtracts 2 and
					// then the loop subtracts 1, so it lands on 2. State 2 has no case, so the
					// next pass reaches 1 and moves the backup back.
					switch (state)
					{
						case 1:
							// remove copy that present undo modification
							if (backupcopy != null)
							{
								WriteMessage(Const.Messages.UndoBackupCopy);
								// Moving the backup copy back over the remote file puts the
								// content from before the check-in back in place.
								backupcopy.Move(_transport.FullRemoteFileName);
							}
							break;
						case 3:
							RestoreVersion(oldLocal, oldRemote);
							break;
						case 4:
							WriteMessage(Const.Messages.UndoVersionIncrease);
							RestoreVersion(oldLocal, oldRemote);
							SaveVersions2File();
							// This skips state 3, whose only work, RestoreVersion, has just been
							// done.
							state--;
							break;
						case 5:
							WriteMessage(Const.Messages.UndoVersionIncrease, false);
							RestoreVersion(oldLocal, oldRemote);
							SaveVersions2File();
							Save2Server(GetVersions(true, false, false));
							// Together with the loop's decrement this skips states 4 and 3,
							// because this case already restored the versions and saved them
							// locally.
							state -= 2;
							break;
					}
					state--;
				} while (state != 0);

			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				Tracer.PushError(ex);
				Logger.WriteString("Status: {0}", state);
				return false;
			}
			finally
			{
				Logger.EndWrite();
			}
			return true;
		}

		private void RestoreVersion(VersionInfo oldLocal, VersionInfo oldRemote)
		{
			LocalVersion = oldLocal;
			if (oldRemote == null)
			{
				// Without an old remote entry the document was new to the server, so its entry is
				// removed instead of restored.
				GetVersions(true, false, false).RemoveDocumentVersion(LocalVersion.Name);
			}
			else
			{
				RemoteVersion = oldRemote;
			}
		}

		protected void ChangeDocumentsMode(bool forceChangeFileState, bool changeCurrent)
		{
			DocumentsMode last = GetVersions(true, false, false).DocumentsMode;
			DocumentsMode curr = GetVersions(false, false, false).DocumentsMode;
			// The server's documents mode wins. A different local mode is replaced and the user is
			// told.
			if (last != curr)
			{
				string message = last == DocumentsMode.Exclusive ? Const.Messages.DocumentsModeWasChanged2Exclusive :
					Const.Messages.DocumentsModeWasChanged2Shared;
				MsgBox(message, null, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
				WriteMessage(message);
				GetVersions(false, false, false).DocumentsMode = last;
			}
			// A mode change or a forced full refresh updates the attributes of every document.
			// Otherwise only this file is updated when forced.
			if (last != curr || (forceChangeFileState && !changeCurrent))
			{
				SetDocsFileState(last);
			}
			else
			{
				if (forceChangeFileState)
				{
					SetDocFileState(Transport.FullLocalFileName, last, LocalVersion);
				}
			}
		}

		protected void SetDocsFileState(DocumentsMode mode)
		{
			ProjectSynchronizer prj;
			if (this is ProjectSynchronizer)
			{
				prj = (ProjectSynchronizer)this;
			}
			else
			{
				prj = ((DocumentSynchronizer)this).Project;
			}
			Versions vers = GetVersions(false, false, false);
			DocumentSynchronizer doc;
			VersionInfo info;
			foreach (DictionaryEntry de in vers)
			{
				info = (VersionInfo)de.Value;
				doc = prj.GetDocument(info.Name);
				// Added documents are skipped because they are not on the server yet.
				if (doc != null && info.FileState != FileState.Added)
				{
					SetDocFileState(doc.Transport.FullLocalFileName, mode, doc.LocalVersion);
				}
			}
		}

		internal void SetDocFileState(string filename, DocumentsMode mode, VersionInfo docVersion)
		{
			if (File.Exists(filename))
			{
				FileAttributes fa = File.GetAttributes(filename);
				// Available modify in local mode in exclusive mode only (inctrument disable buttons Save).
				if (mode == DocumentsMode.Exclusive && docVersion.LockInfo.Token.Length == 0 &&
					docVersion.VersionControl && docVersion.FileState == FileState.Existing)
				{
					fa |= FileAttributes.ReadOnly;
				}
				else
				{
					fa &= ~FileAttributes.ReadOnly;
				}

				File.SetAttributes(filename, fa);
			}
		}

		internal bool IsCheckOut()
		{
			Logger.BeginWrite(this, "IsCheckedOut");
			VersionInfo lVersion = LocalVersion;
			bool ret = lVersion != null && lVersion.IsCheckOut();
			Logger.WriteString("Result: {0}", ret);
			Logger.EndWrite();
			return ret;
		}

		protected Log.LogManager Logger
		{
			get { return D2HMultiAuthor.Logger; }
		}

		#endregion //Protected methods

		#region File Synchronizer Abstract methods and properties
		/// <summary>
		/// Gets/Sets object, containing local version info.
		/// </summary>
		internal abstract VersionInfo LocalVersion { get; set; }

		/// <summary>
		/// Gets/Sets object, containing version info at the remote location.
		/// </summary>
		internal abstract VersionInfo RemoteVersion { get; set; }

		/// <summary>
		/// Returns <see cref="Versions"/> collection.
		/// </summary>
		/// <param name="fromServer">Indicates do not return locally version (<see langword="false"/>) or remote version (<see langword="true"/>).</param>
		/// <returns><see cref="Versions"/> object</returns>
		internal abstract Versions GetVersions(bool fromServer, bool forceRefresh, bool lockServerFile);

		/// <summary>
		/// Returns version file name with path or without ( if <paramref name="fullPath"/> is false ).
		/// </summary>
		/// <param name="fullPath">Determines do name contain with paths to versions file.</param>
		/// <returns>Version file name</returns>
		internal abstract string GetVersionFileName(bool fullPath, bool serverFileCache);

		/// <summary>
		/// Create new transport on document and returns it.
		/// </summary>
		internal abstract FileTransport GetVersionsFileTransport();

		/// <summary>
		/// Save versions information on file.
		/// </summary>
		/// <returns><see langword="true"/> if saving has been succeeded, otherwise - <see langword="false"/></returns>
		internal abstract bool SaveVersions2File();

		/// <summary>
		/// Save version information on server/repository.
		/// </summary>
		/// <returns><see langword="true"/> if saving has been succeeded, otherwise - <see langword="false"/></returns>
		internal abstract bool SaveVersions2Server();

		#endregion File Synchronizer Abstract methods and properties

		#region File Utils
		protected bool DeleteFile(string fileName)
		{
			bool ret = false;
			try
			{
				// A missing file returns false without an error. Read-only files are unlocked
				// first so that the delete succeeds.
				if (File.Exists(fileName))
				{
					FileAttributes fa = File.GetAttributes(fileName);
					if ((fa & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						fa &= ~FileAttributes.ReadOnly;
						File.SetAttributes(fileName, fa);
					}
					File.Delete(fileName);
					ret = true;
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception err)
			{
				Logger.WriteString(err.ToString());
			}
			return ret;
		}
		#endregion File Utils

		#region Restrict Backups
		protected bool RestrictBackups(out Hashtable surplusBackups, ProjectSynchronizer prj, params DocumentSynchronizer[] docs)
		{
			RepositorySettings repSetting = GetVersions(true, false, false).RepositorySettings;
			if (repSetting.Backup == null)
			{
				// Settings without a backup section get defaults, so the properties below are
				// never read from null.
				repSetting.Backup = new BackupSettings();
			}

			surplusBackups = new Hashtable(10);

			if (!repSetting.Backup.UseLimitation) return true;

			WriteMessage(Const.Messages.CheckSurplusBackups);

			if (prj != null && prj.HasSurplusBackups())
			{
				// Keys are file names. Two synchronizers with the same FileName would make
				// Hashtable.Add throw.
				surplusBackups.Add(prj.FileName, prj);
			}
			foreach (DocumentSynchronizer doc in docs)
			{
				if (doc.HasSurplusBackups())
				{
					surplusBackups.Add(doc.FileName, doc);
				}
			}

			if (surplusBackups.Count == 0)
			{
				WriteMessage(Const.Messages.SurplusBackupFilesNotExist);
			}
			else
			{
				string files = string.Empty;
				int i = 0;
				foreach (string file in surplusBackups.Keys)
				{
					i++;
					// At most nine names are listed, and "..." marks any more so that the dialog
					// stays small.
					if (i < 10)
					{
						files += file + "\r\n";
					}
					else
					{
						files += "...\r\n";
						break;
					}
				}

				MessageBoxButtons buttons = MessageBoxButtons.OK;
				MessageBoxIcon icon = MessageBoxIcon.Information;
				string message = string.Empty;
				if (repSetting.Backup.RemoveSurplusCopies)
				{
					// если нужно спрашивать разрешение на удаление избыточных копий
					if (repSetting.Backup.UseConfirmationToRemove)
					{
						message = string.Format(Const.Messages.RemoveSurplusBackupsFiles, files);
						buttons = MessageBoxButtons.YesNoCancel;
						icon = MessageBoxIcon.Question;
					}
				}
				else
				{
					message = string.Format(Const.Messages.BackupsContainsSurplusFiles, files);
					buttons = MessageBoxButtons.OKCancel;
					icon = MessageBoxIcon.Information;
				}

				// Yes is the default when no question is asked, so surplus copies are removed
				// silently when removal is on and confirmation is off.
				DialogResult res = DialogResult.Yes;
				if (message.Length > 0)
				{
					res = MsgBox(message, null, buttons, icon, MessageBoxDefaultButton.Button1);
				}
				// Cancel stops the whole operation with false.
				if (res == DialogResult.Cancel)
				{
					return false;
				}
				// OK (only notify) or No (do not remove) keeps the operation going but empties the
				// set, so no backups are deleted.
				if (res == DialogResult.OK || res == DialogResult.No)
				{
					surplusBackups.Clear();
				}
			}

			return true;
		}


		protected bool HasSurplusBackups()
		{
			if (RemoteVersion == null) return false;

			int limit = GetVersions(true, false, false).RepositorySettings.Backup.Limit;
			if (limit == 0) return true;

			// Backup numbers follow major version numbers. Worked example: Major 7 with Limit 5
			// gives 2, and a backup 2 counts as surplus.
			int br = RemoteVersion.Version.Major - GetVersions(true, false, false).RepositorySettings.Backup.Limit;
			// Versions at or below the limit cannot have surplus backups.
			if (br < 1)
			{
				return false;
			}
			FileTransport backup = _transport.GetBackupCopy(br);
			return backup.RemoteFileExists();
		}

		protected void RemoveSurplusBackups()
		{
			// Deletion starts one below the checked number and goes down to 1. Worked example:
			// Major 8 with Limit 5 deletes backups 2 and 1.
			for (int br = RemoteVersion.Version.Major - GetVersions(true, false,
				false).RepositorySettings.Backup.Limit - 1; br > 0; br--)
			{
				FileTransport backup = _transport.GetBackupCopy(br);
				if (!backup.Delete(true))
				{
					// The first failed delete stops the loop, and older backups are left in place.
					br = 0;
				}
			}
		}
		#endregion Restrict Backups
	}
}
