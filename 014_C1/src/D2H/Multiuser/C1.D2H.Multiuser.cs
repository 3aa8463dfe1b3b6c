/*
 * Implements a file transport whose remote side is a folder reached through ordinary file-system
 * calls, together with a container of project and document versions that round-trips through XML.
 * SharingFileTransport maps a relative name onto the settings' remote folder and performs
 * download, upload, copy, move, delete, listing and folder creation with System.IO. Most
 * operations report failures through PushError and a false or null result instead of throwing, and
 * thread aborts are rethrown. Exclusive access is modelled by a sibling '.ldh' file holding a GUID
 * token: Lock creates it, Unlock compares and deletes it, and listings skip it. Versions keeps the
 * project VersionInfo plus per-document entries keyed by normalised path and indexed by folder,
 * and writes and reads them as a 'project' XML document.
 */
#region using references

using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using C1.D2H;
using Microsoft.TeamFoundation.VersionControl.Client;

#endregion

namespace  C1.D2H.Multiuser
{
	/// <summary>
	/// Every remote operation here is a file-system call on a path built from
	/// TransportSettings.RemoteFolder; one FileOperation is created per instance and reused by
	/// every progress copy.
	/// </summary>
	internal class SharingFileTransport : FileTransport
	{
		/// <summary>
		/// Holds the progress callback handed to CopyFileEx and the value it returns: 0 lets the
		/// copy continue and 1 asks it to cancel.
		/// </summary>
		private class FileOperation
		{
			internal int Result;

			private Const.Win32.ProgressRoutineHandler _progressHandler;
			private IErrorTracer _tracer;
			internal FileOperation(IErrorTracer tracer)
			{
				_progressHandler = null;
				Result = 0;
				_tracer = tracer;
			}
			internal Const.Win32.ProgressRoutineHandler ProgressRoutine
			{
				// The delegate is created once and kept in a field, so the same instance is passed
				// on every copy and stays referenced by this object while native code may call it.
				get
				{
					if (_progressHandler == null)
						_progressHandler = new Const.Win32.ProgressRoutineHandler(this.Progress);

					return _progressHandler;
				}
			}
			internal void Abort()
			{
				// Read only by the next progress callback; CopyWithProgress resets Result to 0
				// before each copy.
				Result = 1;
			}
			private int Progress(
				long totalFileSize,
				long totalBytesTransferred,
				long streamSize,
				long streamBytesTransferred,
				int dwStreamNumber,
				int dwCallbackReason,
				int hSourceFile,
				int hDestinationFile,
				int /*LPVOID*/ lpData)
			{
				// An empty file would divide by zero, so the bar jumps straight to its Maximum.
				if (totalFileSize == 0)
				{
					_tracer.FileProgress.Position = _tracer.FileProgress.Maximum;
				}
				else
				{
					// Percentage for a bar whose Maximum CopyWithProgress sets to 100; the
					// division is done in floating point and the int cast truncates, so 512 of
					// 2048 bytes gives 25 and 2047 of 2048 gives 99.
					_tracer.FileProgress.Position = (int)((float)totalBytesTransferred * 100 / totalFileSize);
				}

				// Returning Result is what lets Abort cancel the copy from the next callback on.
				return Result;
			}
		}

		FileOperation _fileOperation;

		// Summary:
		//     Constructor the file transport client.
		//
		// Parameters:
		//   fileName:
		//     Full path of the file to be accessed.
		//
		// Remarks:
		//     The external file will be accessible with the methods inside the file transport.
		internal SharingFileTransport(string relativeFileName, TransportSettings settings, IErrorTracer tracer) : base(relativeFileName, settings, tracer)
		{
			_fileOperation = new FileOperation(tracer);
		}
		/// <summary>
		/// The child path is a plain string concatenation of the parent's FileName and the relative
		/// name, so the parent name must already end with a separator where one is needed; settings
		/// and tracer are taken from the parent.
		/// </summary>
		internal SharingFileTransport(string relativeFileName, FileTransport parentDir) 
			: this(parentDir.FileName + relativeFileName, parentDir.TransportSettings, parentDir.Tracer)
		{
		}
		// Summary:
		//     Full path of the file inside the file transport for remote host.
		//
		// Remarks:
		//     Full path of the file inside the file transport for remote host.
		internal override string FullRemoteFileName
		{
			get
			{
				// An empty relative name yields the remote folder itself; otherwise, with folder R
				// and relative name 'docs\a.htm', the result is 'R\docs\a.htm'.
				string result = _settings.RemoteFolder;
				if (_relativeFileName.Length > 0)
				{
					result = System.IO.Path.Combine(result, _relativeFileName);
				}

				return result;
			}
		}

		//	Download a file from external storage to the local computer.
		//	true if operation succeed.
		internal override bool Download(string to)
		{
			// Plain copy without progress; the destination folder is created first because
			// File.Copy does not create missing directories, and an existing target is
			// overwritten.
			bool result = true;

			try
			{
				string path = System.IO.Path.GetDirectoryName(to);
				if (!System.IO.Directory.Exists(path))
				{
					System.IO.Directory.CreateDirectory(path);
				}
				System.IO.File.Copy(FullRemoteFileName, to, true);
			}
			catch (ThreadAbortException)
			{
				// Thread aborts pass through so the thread can end; every other error becomes a
				// PushError and a false result.
				throw;
			}
			catch (Exception e)
			{
				PushError(e);
				result = false;
			}

			// Waiting on the target is skipped when the copy failed.
			if (result)
			{
				Util.WaitWhileFileIsBusy(to);
			}
			return result;
		}

		/// <summary>
		/// Returns false after pushing an error when the source is missing or CopyFileEx reports
		/// failure; any other exception sets the abort flag and propagates to the caller, which
		/// turns it into a PushError.
		/// </summary>
		private bool CopyWithProgress(string from, string to)
		{
			try
			{
				if (!System.IO.File.Exists(from))
				{
					PushError(new System.IO.FileNotFoundException());
					return false;
				}

				string path = System.IO.Path.GetDirectoryName(to);
				if (!System.IO.Directory.Exists(path))
				{
					System.IO.Directory.CreateDirectory(path);
				}

				Tracer.FileProgress.Maximum = 100;
				Tracer.FileProgress.Position = 0;
				_fileOperation.Result = 0;

				// A read-only or hidden target is reset to Normal so it can be overwritten; the
				// old attributes are restored only after a successful copy, and a failed copy
				// leaves the target at Normal.
				System.IO.FileAttributes attribOld = System.IO.FileAttributes.Normal;
				if (System.IO.File.Exists(to))
				{
					attribOld = System.IO.File.GetAttributes(to);
					System.IO.File.SetAttributes(to, System.IO.FileAttributes.Normal);
				}
				int ret;
				try
				{
					// The trailing zeros pass no callback data, no cancel flag and no copy flags,
					// so cancellation depends only on the callback's return value.
					ret = Const.Win32.CopyFileEx(from, to, _fileOperation.ProgressRoutine, 0, 0, 0);
				}
				catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
				{
					// Without kernel32 (Mono on Linux) the file is copied in one step and the bar
					// shows it done.
					System.IO.File.Copy(from, to, true);
					Tracer.FileProgress.Position = Tracer.FileProgress.Maximum;
					ret = 1;
				}
				// CopyFileEx returns nonzero on success; zero is failure and the last Win32 error
				// is wrapped in a Win32Exception.
				if (ret != 0)
				{
					if (attribOld != System.IO.FileAttributes.Normal)
					{
						System.IO.File.SetAttributes(to, attribOld);
					}
				}
				else
				{
					PushError(new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error()));
					return false;
				}
			}
			catch
			{
				// Marks the shared operation as cancelled before rethrowing; the next copy resets
				// it.
				_fileOperation.Abort();
				throw;
			}

			return true;
		}

		/// <summary>
		/// Runs on the calling thread: logs the caption, copies with progress and waits on the
		/// local file only when the copy succeeded.
		/// </summary>
		internal override bool DownloadAsynchronous(string to, string caption)
		{
			bool result = false;

			try
			{
				_tracer.WriteLine(caption, LogLevel.Info);
				result = CopyWithProgress(FullRemoteFileName, to);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				PushError(e);
			}

			if (result)
			{
				Util.WaitWhileFileIsBusy(to);
			}
			return result;
		}

		//	Upload a FileTransport from the local folder or the temporary folder.
		//	True if succeeded.
		internal override bool Upload(bool fromTempFolder)
		{
			// The destination is always FullRemoteFileName; only the source changes between the
			// temp copy and the working copy.
			string from = fromTempFolder ? FullTempFileName : FullLocalFileName;

			return Upload(from);
		}

		//	Upload file from local computer to a remote host.
		protected internal override bool Upload(string from)
		{
			return Upload(from, FullRemoteFileName);
		}

		protected internal bool Upload(string from, string to)
		{
			// Overwrites the destination; a missing source is pushed as FileNotFoundException
			// instead of throwing. Unlike Download, the destination folder is not created.
			bool result = true;

			try
			{
				if (!File.Exists(from))
				{
					PushError(new System.IO.FileNotFoundException());
					return false;
				}

				System.IO.File.Copy(from, to, true);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				PushError(e);
				result = false;
			}
			return result;
		}

		internal override bool UploadAsynchronous(bool fromTempFolder, string caption)
		{
			// Mirrors DownloadAsynchronous with the roles swapped, but does not wait on the remote
			// file afterwards.
			string from = fromTempFolder ? FullTempFileName : FullLocalFileName;

			try
			{
				_tracer.WriteLine(caption, LogLevel.Info);
				return CopyWithProgress(from, FullRemoteFileName);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				PushError(e);
				return false;
			}
		}

		internal override bool RemoteFileExists(string address)
		{
			// A folder counts as existing too, so either kind of path can be tested with one call.
			return (System.IO.File.Exists(address) || System.IO.Directory.Exists(address));
		}

		/// <summary>
		/// Takes the lock by creating FullRemoteFileName plus '.ldh' with a fresh GUID token, which
		/// is also kept in LockToken so Unlock can tell its own lock from another one.
		/// </summary>
		internal override bool Lock()
		{
			bool result = false;

			string lockfile = FullRemoteFileName + ".ldh";

			// An existing lock file fails at once with LockException, whoever owns it.
			if (RemoteFileExists(lockfile))
			{
				PushError(new LockException());
				return false;
			}

			System.IO.StreamWriter writer = null;
			try
			{
				// FileMode.CreateNew fails if another client created the file after the existence
				// check, so the second of two racing clients gets an exception instead of
				// overwriting the first token; FileShare.None keeps others out while the token is
				// written.
				writer = new System.IO.StreamWriter(new System.IO.FileStream(lockfile, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write, System.IO.FileShare.None));
				string token = Guid.NewGuid().ToString();

				writer.WriteLine(token);
				LockToken = token;

				// The lock file is made read-only and hidden, which is why Unlock resets it to
				// Normal before deleting it.
				System.IO.File.SetAttributes(lockfile, System.IO.FileAttributes.ReadOnly | System.IO.FileAttributes.Hidden | System.IO.FileAttributes.NotContentIndexed);

				result = true;
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				PushError(new LockException(e));
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}

				// On failure the token is cleared, and the lock file is removed only when this
				// call opened it (writer not null), so a file created by another client is left
				// alone.
				if (!result)
				{
					LockToken = string.Empty;
					if (writer != null && System.IO.File.Exists(lockfile))
					{
						System.IO.File.Delete(lockfile);
					}
				}
			}
			return result;
		}
		internal override bool Unlock(bool force)
		{
			// With force the lock file is deleted whatever its token and success is reported even
			// when no file existed. Otherwise nothing happens and false is returned unless
			// IsUserAlreadyLock holds.
			bool result = false;

			string lockfile = FullRemoteFileName + ".ldh";

			try
			{
				if (force)
				{
					if (System.IO.File.Exists(lockfile))
					{
						System.IO.File.SetAttributes(lockfile, System.IO.FileAttributes.Normal);
						System.IO.File.Delete(lockfile);
						_lockToken = string.Empty;
					}
					result = true;
				}
				else if (IsUserAlreadyLock())
				{	
					System.IO.StreamReader reader = null;

					_tracer.WriteLine(IsVersionFile ? Const.Messages.UnlockVersionFile : string.Format(Const.Messages.UnlockFile, FileName), LogLevel.Info);

					bool goAheadAndFreeLock = false;
					try
					{
						if (System.IO.File.Exists(lockfile))
						{
							// FileShare.None makes this open fail while another client has the
							// file open; the exception is rethrown and wrapped in an
							// UnlockException.
							reader = new System.IO.StreamReader(new System.IO.FileStream(lockfile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None));
						
							string token = reader.ReadLine();

							// A different token or a missing file means the lock is no longer this
							// one's, so it is reported as LockAlreadyReleaseException and the
							// local token is cleared without touching the file.
							if(token != _lockToken)
							{
								PushError(new LockAlreadyReleaseException());
								_lockToken = string.Empty;
							}
							else
							{
								goAheadAndFreeLock = true;
							}
						}
						else
						{
							PushError(new LockAlreadyReleaseException());
							_lockToken = string.Empty;
						}
					}
					catch
					{
						throw;
					}
					finally
					{
						if (reader != null)
						{
							reader.Close();
						}

						// Deletion waits until finally, after the reader is closed, because the
						// open FileShare.None handle would block it; attributes are reset first
						// since Lock made the file read-only.
						if (goAheadAndFreeLock)
						{
							System.IO.File.SetAttributes(lockfile, System.IO.FileAttributes.Normal);
							System.IO.File.Delete(lockfile);
							_lockToken = string.Empty;

							result = true;
						}
					}
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				PushError(new UnlockException(e));
			}

			return result;
		}
		internal override bool Delete(bool verify)
		{
			// With verify a missing target returns false without an error; without it a missing
			// target fails in GetAttributes and is pushed. Folders are removed recursively, and a
			// read-only file has only that flag cleared before deletion.
			try
			{
				string pszPath = FullRemoteFileName;
				if (Const.Win32.Shell32.PathIsDirectory(pszPath))
				{
					if (!verify || System.IO.Directory.Exists(pszPath))
					{
						System.IO.Directory.Delete(pszPath, true);
					}
					else
					{
						return false;
					}
				}
				else
				{
					if (!verify || System.IO.File.Exists(pszPath))
					{
						System.IO.FileAttributes attrib = System.IO.File.GetAttributes(pszPath);
						if ((attrib & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
						{
							attrib &= ~System.IO.FileAttributes.ReadOnly;
							System.IO.File.SetAttributes(pszPath, attrib);
						}
						System.IO.File.Delete(pszPath);
					}
					else
					{
						return false;
					}
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				PushError(e);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Returns the first line of the '.ldh' file next to filePath: the token when locked, an
		/// empty string when there is no lock file, and null when the file cannot be read or is
		/// empty.
		/// </summary>
		private string GetLockProperty(string filePath)
		{
			System.IO.StreamReader reader = null;
			string lockfile = filePath + ".ldh";
			try
			{
				if (System.IO.File.Exists(lockfile))
				{
					reader = new System.IO.StreamReader(
										new System.IO.FileStream(lockfile, 
																				System.IO.FileMode.Open, 
																				System.IO.FileAccess.Read, 
																				System.IO.FileShare.None));
					return reader.ReadLine();
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch
			{
				return null;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}

			// Reached only when no lock file exists.
			return string.Empty;
		}
		internal override string GetLockProperty()
		{
			return GetLockProperty(FullRemoteFileName);
		}

		internal override FileTransport Move(string newfilename)
		{
			// Any file already at the new path is deleted first because File.Move does not
			// overwrite; on success a new transport for newfilename with the same settings is
			// returned, and null means failure.
			try
			{
				if (System.IO.File.Exists(newfilename))
				{
					System.IO.File.Delete(newfilename);
				}
				System.IO.File.Move(FullRemoteFileName, newfilename);

				return FileTransport.Create(newfilename, _settings, _tracer);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch(Exception e)
			{
				PushError(e);
			}
			return null;
		}

		internal override FileTransport Copy(string newfilename)
		{
			try
			{
				// Like Move but the source stays in place and an existing target is overwritten.
				System.IO.File.Copy(FullRemoteFileName, newfilename, true);

				return FileTransport.Create(newfilename, _settings, _tracer);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch(Exception e)
			{
				PushError(e);
			}
			return null;
		}

		internal override bool CreateFolder(string relativeDir)
		{
			try
			{
				// An empty relativeDir addresses the remote folder itself; an existing folder
				// counts as success.
				string dir = System.IO.Path.Combine(this.TransportSettings.RemoteFolder, relativeDir);
				if (System.IO.Directory.Exists(dir))
				{
					return true;
				}

				System.IO.Directory.CreateDirectory(dir);
				return true;
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				PushError(e);
			}

			return false;
		}

		internal override System.Text.StringBuilder GetFileSource()
		{
			// Reads the whole remote file as UTF-8; a missing file returns null without an error,
			// and a read failure returns null after PushError.
			System.IO.StreamReader reader = null;

			string destfile = FullRemoteFileName;
			System.Text.StringBuilder builder = null;
			try
			{
				if (!System.IO.File.Exists(destfile))
					return null;

				System.IO.File.GetLastWriteTimeUtc(destfile);

				reader = new System.IO.StreamReader(destfile, new System.Text.UTF8Encoding());
				builder = new System.Text.StringBuilder(reader.ReadToEnd());
			}
			catch(ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				PushError(e);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}

			return builder;
		}

		internal override bool PutData(System.IO.Stream reader, bool overrideIfExist)
		{
			// Copies the stream into the remote file in 1 KB chunks after creating the folder part
			// of FileName under the remote folder. With overrideIfExist false an existing file
			// returns false without an error; otherwise FileMode.Create truncates the old content.
			// The source stream is read to its end but not closed here.
			bool result = false;
			System.IO.FileStream wr = null;

			string relativeDir = System.IO.Path.GetDirectoryName(this.FileName);
			if ((relativeDir != null) && (relativeDir.Length > 0))
			{
				if (!CreateFolder(relativeDir))
				{
					return false;
				}
			}

			try
			{
				string destfile = FullRemoteFileName;

				if (!overrideIfExist)
				{
					if (System.IO.File.Exists(destfile))
					{
						return false;
					}
				}

				wr = new System.IO.FileStream(destfile, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);
				byte[] buffer = new byte[1024];
				int cbRead;
				while ((cbRead = reader.Read(buffer, 0, buffer.Length)) > 0)
				{
					wr.Write(buffer, 0, cbRead);
				}
				// Closing inside the try lets a flush error reach the catch; nulling wr keeps
				// finally from closing it a second time.
				wr.Close();
				wr = null;

				result = true;
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				PushError(e);	
				return false;
			}
			finally
			{
				if (wr != null)
				{
					wr.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// Depth-first listing: each subfolder is added before its own contents are walked, then
		/// the files of root follow. A missing root adds nothing, and an entry whose properties
		/// cannot be read is left out after its error is pushed.
		/// </summary>
		private void GetChildResources(string root, bool recursive, ArrayList arr)
		{
			if (!System.IO.Directory.Exists(root))
			{
				return;
			}

			string[] subDirs = System.IO.Directory.GetDirectories(root);
			foreach (string subDir in subDirs)
			{
				ResourceProperties prop = new ResourceProperties();
				if(GetProperties(subDir, prop))
				{
					arr.Add(prop);
				}

				if (recursive)
				{
					GetChildResources(subDir, recursive, arr);
				}
			}

			string[] files = System.IO.Directory.GetFiles(root);
			foreach (string file in files)
			{
				// string.Compare here is case-sensitive, so only a lowercase '.ldh' extension is
				// skipped.
				if (string.Compare(System.IO.Path.GetExtension(file), ".ldh") == 0)
				{
					continue;
				}

				ResourceProperties prop = new ResourceProperties();
				if (GetProperties(file, prop))
				{
					arr.Add(prop);
				}
			}
		}
		/// <summary>
		/// Address is always set; an existing path also gets its folder flag, lock flag, UTC
		/// last-write time and, for files only, Length. A missing path is a success with
		/// ResourceState.NotExist, and false comes only from a read error.
		/// </summary>
		private bool GetProperties(string path, ResourceProperties destProp)
		{
			try
			{
				destProp.Address = path;
				if(RemoteFileExists(path))
				{
					destProp.ResourceState = ResourceState.Exist;

					destProp.IsDirectory = System.IO.Directory.Exists(path);

					string owner = GetLockProperty(path);
					// Both null and empty count as unlocked, so a lock file that another client
					// holds open shows as not locked.
					destProp.IsLocked = (owner != null && owner.Length > 0);
					if (destProp.IsDirectory)
					{
						destProp.LastModified = System.IO.Directory.GetLastWriteTimeUtc(path);
					}
					else
					{
						System.IO.FileInfo info = new System.IO.FileInfo(path);
						destProp.LastModified = info.LastWriteTimeUtc;
						destProp.Length = info.Length;
					}
				}
				else
				{
					destProp.ResourceState = ResourceState.NotExist;
				}
				
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				PushError(e);
				return false;
			}
			return true;
		}

		internal override ResourceProperties[] GetChildResources(bool recursive)
		{
			// The result is empty when the remote folder does not exist.
			ArrayList files = new ArrayList();
			GetChildResources(FullRemoteFileName, recursive, files);
			return (ResourceProperties[])files.ToArray(typeof(ResourceProperties));
		}

		internal override FileTransport[] GetChildTransports(bool recursive)
		{
			// Each listed absolute path is turned back into a path relative to the remote folder,
			// and a transport is created for it with the properties just read.
			ResourceProperties[] arrProp = GetChildResources(recursive);
			if(arrProp == null)
			{
				return null;
			}

			FileTransport[] arrFTs = new FileTransport[arrProp.Length];
			for(int i = 0; i < arrProp.Length; i++)
			{
				ResourceProperties prop = arrProp[i];
				string path = Const.Win32.Shell32.MakeRelativePath(TransportSettings.RemoteFolder, prop.Address);
				arrFTs[i] = FileTransport.Create(path, TransportSettings, Tracer, prop);
			}

			return arrFTs;
		}

		internal override bool RefreshProperties()
		{
			// Updates this transport's cached _properties in place.
			return GetProperties(FullRemoteFileName, _properties);
		}

		internal override string GetRelativePath(string from, string to)
		{
			return Const.Win32.Shell32.MakeRelativePath(from, to);
		}

		internal override System.Net.HttpStatusCode GetFileStatus()
		{
			// This transport has no HTTP status, so callers must not use this method here.
			throw new NotSupportedException();
		}
 
		internal override bool TestTransport()
		{
			try
			{
				// When the remote location is missing the user is asked through the tracer whether
				// to create it; Yes creates the remote folder, No leaves the result false.
				bool result = RemoteFileExists();
				if (result)
				{
					return true;
				}
				else
				{
					if (_tracer.MsgBox(string.Format(Const.CreateDirQuestion, FullRemoteFileName), 
						null, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					{
						result = CreateFolder(string.Empty);
					}
				}
				return result;
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				PushError(e);
			}
			return false;
		}
	}
}



namespace C1.D2H.Multiuser
{
	// Summary:
	//     Version container for project and documents.
	//
	// Remarks:
	//     This class wraps version information structure of a project or project documents
	//     and implements standard enumeration and clone interface. This also provides Xml
	//     serialization and deserialization functionality.
	internal class Versions : IEnumerable, ICloneable
	{
		/// <summary>
		/// Taken from the 'item' element that closes at depth 1 when loading.
		/// </summary>
		private VersionInfo _projectVer;
		/// <summary>
		/// Keys are lowercased paths with backslashes, so lookups ignore case and slash style.
		/// </summary>
		private HybridDictionary _documentVers;
		private DocumentsMode _documentsMode;
		/// <summary>
		/// Stays -1 until set or read from the 'd2hversion' attribute.
		/// </summary>
		private int _d2hVersion;
		private RepositorySettings _settings;

		/// <summary>
		/// Secondary index from the folder part of each key to a Hashtable of the documents
		/// directly in that folder; AddDocumentVersion and RemoveDocumentVersion keep it in step
		/// with _documentVers.
		/// </summary>
		private Hashtable _documentsByFolderHelper = new Hashtable();

		public Versions()
		{
			_projectVer = null;
			_documentVers = new HybridDictionary(1);
			_d2hVersion = -1;
			_settings = new RepositorySettings();
		}
		public VersionInfo ProjectVersion
		{
			get{return _projectVer;}
			set{_projectVer = value;}
		}
		public DocumentsMode DocumentsMode
		{
			get{return _documentsMode;}
			set{_documentsMode = value;}
		}
		public int ApplicationVersion
		{
			get{return _d2hVersion;}
			set{_d2hVersion = value;}
		}
		public RepositorySettings RepositorySettings
		{get{return _settings;}
		}
		public VersionInfo GetDocumentVersion(string key)
		{
			// 'Docs/Intro.htm' becomes 'docs\intro.htm'; an unknown key returns null.
			key = key.Replace('/', '\\').ToLower();

			return (VersionInfo)_documentVers[key];
		}
		public Hashtable GetDocuments(string observedFolder)
		{
			// Top-level documents sit under the empty folder name because
			// GetDirectoryName('intro.htm') is empty. A copy of the table is returned so callers
			// can change it without affecting the index; null means nothing lives directly in that
			// folder.
			observedFolder = observedFolder.Replace('/', '\\').ToLower();
			Hashtable table = (Hashtable)_documentsByFolderHelper[observedFolder];
			if (table == null)
				return null;

			return (Hashtable)table.Clone();
		}
		public ArrayList GetDocumentsFolders()
		{
			return new ArrayList(_documentsByFolderHelper.Keys);
		}
		public void AddDocumentVersion(string key, VersionInfo docVer)
		{
			// Adding an existing key again replaces its entry in both maps.
			key = key.Replace('/', '\\').ToLower();
			_documentVers[key] = docVer;

			string observedFolder = Path.GetDirectoryName(key);
			Hashtable table = (Hashtable)_documentsByFolderHelper[observedFolder];
			if (table == null)
			{
				table = new Hashtable();
				_documentsByFolderHelper.Add(observedFolder, table);
			}
			table[key] = docVer;
		}
		public VersionInfo RemoveDocumentVersion(string key)
		{
			// Returns the removed entry or null; an emptied folder table stays in the index, so
			// GetDocumentsFolders may still list that folder.
			key = key.Replace('/', '\\').ToLower();
			VersionInfo info = (VersionInfo)_documentVers[key];
			if (info != null)
			{
				_documentVers.Remove(key);

				string observedFolder = Path.GetDirectoryName(key);
				Hashtable table = (Hashtable)_documentsByFolderHelper[observedFolder];
				if (table != null && table.ContainsKey(key))
					table.Remove(key);
			}

			return info;
		}

		public StringBuilder GetXml(bool saveRepositorySettings)
		{
			// Writes project with a d2hversion attribute, optional settings, the project
			// VersionInfo, then documents with a mode attribute and one element per document in
			// dictionary order. ProjectVersion must be set, since it is used without a check.
			StringBuilder builder = new StringBuilder();
			StringWriter _stringWriter = null;
			XmlTextWriter _writer = null;

			try
			{
				// UTF8StringWriter makes the declaration name UTF-8 rather than UTF-16, matching
				// Save, which writes the text with StreamWriter's default UTF-8.
				_stringWriter = new UTF8StringWriter(builder);
				_writer = new XmlTextWriter(_stringWriter);
				_writer.Formatting = Formatting.Indented;
				_writer.Indentation = 4;

				_writer.WriteStartDocument(true);

				_writer.WriteStartElement("project");

				_writer.WriteAttributeString("d2hversion", ApplicationVersion.ToString());

				if (saveRepositorySettings)
				{
					_settings.Save(_writer);
				}

				this.ProjectVersion.GetXml(_writer);

				_writer.WriteStartElement("documents");
				_writer.WriteAttributeString("mode", Enum.GetName(typeof(DocumentsMode), DocumentsMode));
				foreach (DictionaryEntry doc in _documentVers)
				{
					((VersionInfo)doc.Value).GetXml(_writer);
				}
				_writer.WriteEndElement(); // </documents>

				_writer.WriteEndElement(); // </project>

				_writer.WriteEndDocument();
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			finally
			{
				_writer.Close();
				_stringWriter.Close();
			}

            return builder;
        
		}

		public string ToString(bool saveRepositorySettings)
		{
			return GetXml(saveRepositorySettings).ToString();
		}
		
		/// <summary>
		/// Loads from string using xml file format.
		/// </summary>
		/// <param name="info">xml formated string created with Versions.ToString()</param>
		public void LoadFromXml(string info)
		{
			StringReader _stringReader = null;
			XmlTextReader _reader = null;

			try
			{
				_stringReader = new StringReader(info);
				_reader = new XmlTextReader(_stringReader);
				// With no resolver the reader does not fetch external DTDs or entities.
				_reader.XmlResolver = null;

				VersionInfo docVer = null;
				// The date format uses English day and month names, so a fixed en-US culture keeps
				// parsing independent of the current culture.
				DateTimeFormatInfo dtf = new System.Globalization.CultureInfo("en-US").DateTimeFormat;

				// field records which value element is open, 0 to 7 or -1 for none; its text is
				// held in content and applied when that element ends.
				int field = -1;
				string content = null;

 
				// Inside lockinfo a 'name' element is the lock path (field 6) rather than the item
				// name (field 0).
				bool lockInfoRead = false;

				string projectNode = string.Empty;
				string lockPath = string.Empty;
				string lockToken = string.Empty;

				while (_reader.Read())
				{
					switch (_reader.NodeType)
					{
						case XmlNodeType.Element:
							field = -1;
							if (_reader.LocalName.CompareTo("item") == 0)
							{
								// Text is captured only once an item exists, so values before the
								// first item are ignored.
								docVer = new VersionInfo();
							}
							else if (_reader.LocalName.CompareTo("name") == 0)
							{
								field = lockInfoRead ? 6 : 0;
							}
							else if (_reader.LocalName.CompareTo("versioncontrol") == 0)
							{
								field = 1;
							}
							else if (_reader.LocalName.CompareTo("version") == 0)
							{
								field = 2;
							}
							else if (_reader.LocalName.CompareTo("date") == 0)
							{
								field = 3;
							}
							else if (_reader.LocalName.CompareTo("tokenuri") == 0)
							{
								field = 4;
							}
							else if (_reader.LocalName.CompareTo("state") == 0)
							{
								field = 5;
							}
							else if (_reader.LocalName.CompareTo("documents") == 0 && _reader.HasAttributes)
							{
								string documentsMode = _reader["mode"];
								if (documentsMode != null && documentsMode.Length > 0)
								{
									// Parsed ignoring case; an unknown mode name throws.
									_documentsMode = (DocumentsMode)Enum.Parse(typeof(DocumentsMode), documentsMode, true);
								}
							}
							else if (_reader.LocalName.CompareTo("project") == 0 && _reader.HasAttributes)
							{
								string d2hVersion = _reader["d2hversion"];
								if (d2hVersion != null && d2hVersion.Length > 0)
								{
									_d2hVersion = int.Parse(d2hVersion);
								}
							}
							else if (_reader.LocalName.CompareTo("computer") == 0)
							{
								field = 7;
							}
							else if (_reader.LocalName.CompareTo("lockinfo") == 0)
							{
								lockInfoRead = true;
								projectNode = string.Empty;
								lockPath = string.Empty;
								lockToken = string.Empty;
							}
							else if (_reader.LocalName.CompareTo("settings") == 0)
							{
								_settings.Load(_reader);
							}
							break;

						case XmlNodeType.Text:
							if (docVer != null && field != -1)
							{
								content = _reader.Value;
							}
							break;

						case XmlNodeType.EndElement:
							if (_reader.LocalName.CompareTo("item") == 0)
							{
								// The project's own item is a child of the root (depth 1); deeper
								// items are documents added by Name, so their name must be read
								// before the item closes.
								if (_reader.Depth == 1)
								{
									this._projectVer = docVer;
								}
								else
								{
									AddDocumentVersion(docVer.Name, docVer);
								}
							}
							else if (_reader.LocalName.CompareTo("lockinfo") == 0)
							{
								lockInfoRead = false;

								// Values gathered inside lockinfo are applied together when it
								// closes, to the current item's LockInfo.
								docVer.LockInfo.SetLockToken(lockToken, lockPath, projectNode);
							}
							else if (field == 0)//name
							{
								docVer.Name = content;
							}
							else if (field == 1)//versioncontrol
							{
								// Only the exact text '1' means true.
								docVer.VersionControl = content.CompareTo("1") == 0;
							}
							else if (field == 2)//version
							{
								docVer.Version = new Version(content);
							}
							else if (field == 3)//date
							{
								docVer.Modification = DateTime.ParseExact(content, "dddd, dd-MMM-yy HH:mm:ss \\G\\M\\T", dtf);
							}
							else if (field == 4)//tokenuri
							{
								lockToken = content;
							}
							else if (field == 5)//state
							{
								docVer.FileState = (FileState)System.Int32.Parse(content);
							}
							else if (field == 6)//lock path
							{
								lockPath = content;
							}
							else if (field == 7)//lock info - computer that owns the lock 
							{
								projectNode = content;
							}
							// Reset after every end tag so a later end tag without its own value
							// field changes nothing.
							field = -1;
							content = string.Empty;
							break;
					}
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			finally
			{
				_reader.Close();
				_stringReader.Close();
			}
		}
		public bool LoadFromFile(string fileName, IError tracer)
		{
			// A missing file returns false without pushing an error; read and parse errors are
			// pushed when a tracer is given. Loaded entries are added to this instance without
			// clearing it first.
			bool bRet = true;
			try
			{
				if (!File.Exists(fileName))
				{
					return false;
				}
				StreamReader reader = new StreamReader(fileName);
				try
				{
					LoadFromXml(reader.ReadToEnd());
				}
				finally
				{
					if (reader != null)
						((IDisposable)reader).Dispose();
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				bRet = false;
				if (tracer != null)
				{
					tracer.PushError(e);
				}
			}
			return bRet;
		}

		public static Versions Load(string fileName, IError tracer)
		{
			// Returns null instead of a partly filled instance when loading fails.
			Versions v = new Versions();
			if (!v.LoadFromFile(fileName, tracer))
			{
				return null;
			}

			return v;
		}

		//	Save versions to file.
		public bool Save(string fileName, IError tracer, bool saveRepositorySettings)
		{
			// Creates the target folder if needed, then overwrites the file with the XML text;
			// errors go to tracer when given and yield false.
			bool bRet = true;
			try
			{
				string path = System.IO.Path.GetDirectoryName(fileName);
				if (!System.IO.Directory.Exists(path))
				{
					System.IO.Directory.CreateDirectory(path);
				}

				using (StreamWriter writer = new StreamWriter(fileName, false))
				{
					writer.Write(this.ToString(saveRepositorySettings));
				}
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception e)
			{
				bRet = false;
				if (tracer != null)
				{
					tracer.PushError(e);
				}
			}
			return bRet;
		}

		// Summary:
		//     Get enumerator that supports iteration over the collection
		//     containing document version information.
		//
		// Remarks:
		//     This methods override common enumerator interface for easy
		//     iteration over the collection. Use as follows:<code>
		//     Versions v = new Versions();
		//
		//     foreach (DictionaryEntry st in v)
		//     {
		//        VersionInfo info = (VersionInfo)st.Value;
		//     }
		//     </code>
		public IEnumerator GetEnumerator()
		{
			// Yields DictionaryEntry pairs of normalised key and VersionInfo; the project entry is
			// not included.
			return _documentVers.GetEnumerator();
		}
		// Summary:
		//     Get the count of document version information structure in the collection.
		public int DocumentsCount
		{
			get{return _documentVers.Count;}
		}
		// Summary:
		//     Creates a new object that is a copy of the current instance.
		public Versions Clone(bool clearLockInfo)
		{
			// Each VersionInfo is copied through its copy constructor and documents are re-added
			// by Name, so keys are rebuilt from names; clearLockInfo empties the lock token on
			// every copy, the project's included.
			Versions dolly = new Versions();
			if (_projectVer != null)
			{
				dolly._projectVer = new VersionInfo(this._projectVer);

				if (clearLockInfo)
				{
					dolly._projectVer.LockInfo.Token = string.Empty;
				}
			}
			dolly._settings = (RepositorySettings)_settings.Clone();
			dolly._documentsMode = this._documentsMode;
			dolly.ApplicationVersion = _d2hVersion;
			foreach (DictionaryEntry item in this)
			{
				VersionInfo docVer = new VersionInfo((VersionInfo)item.Value);

				if (clearLockInfo)
				{
					docVer.LockInfo.Token = string.Empty;
				}

				dolly.AddDocumentVersion(docVer.Name, docVer);
			}

            return dolly;
		}
		public object Clone()
		{
			// Keeps the lock information.
			return Clone(false);
		}
	}

	#region Internal UTF8 String Writer
	/// <summary>
	/// For use with XmlTextWriter since StringWriter inherits Encoding from special <see cref="System.Text.UnicodeEncoding">UnicodeEncoding</see>.
	/// </summary>
	internal class UTF8StringWriter : StringWriter 
	{
		internal UTF8StringWriter(StringBuilder sb) : base(sb)
		{}

		/// <summary>
		/// Only the reported Encoding changes, which is what XmlTextWriter writes into the
		/// declaration.
		/// </summary>
		public override System.Text.Encoding Encoding
		{
			get
			{
				return System.Text.Encoding.UTF8;
			}
		}
	}
	#endregion
}
