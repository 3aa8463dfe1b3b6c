using System;
using System.Collections;

#if TFS
using C1.D2H.Multiuser.VersionControl.TFS;
#else
#endif

using System.Windows.Forms;

namespace C1.D2H.Multiuser
{
	internal class DocumentSynchronizer : FileSynchronizer
	{
		private ProjectSynchronizer _parent;

		internal DocumentSynchronizer(string relativeFileName, ProjectSynchronizer parent) : base(relativeFileName, parent.TransportSettings, parent.Tracer)
		{
			_parent = parent;
		}
        internal DocumentSynchronizer(FileTransport ft, ProjectSynchronizer parent) : base(ft)
        {
			_parent = parent;
		}

		internal override Versions GetVersions(bool fromServer, bool forceRefresh, bool lockServerFile)
		{
			return _parent.GetVersions(fromServer, forceRefresh, lockServerFile);
		}
		internal override VersionInfo LocalVersion
		{
			get
			{
				Versions versions = this.GetVersions(false, false, false);

                return versions.GetDocumentVersion(this.FileName);
			}
			set
			{ 
				Versions versions = this.GetVersions(false, false, false);

			    versions.AddDocumentVersion(this.FileName, value);
			}
		}
		
        internal override VersionInfo RemoteVersion
		{
			get
			{
				Versions versions = this.GetVersions(true, false, false);

				return versions.GetDocumentVersion(this.FileName);
			}

			set
			{ 
				Versions versions = this.GetVersions(true, false, false);

				versions.AddDocumentVersion(this.FileName, value);
			}
		}

		internal override string GetVersionFileName(bool fullPath, bool serverFileCache)
		{
			return _parent.GetVersionFileName(fullPath, serverFileCache);
		}

		internal override FileTransport GetVersionsFileTransport()
		{
			return _parent.GetVersionsFileTransport();
		}
		internal override bool SaveVersions2File()
		{
			return _parent.SaveVersions2File();
		}
		internal override bool SaveVersions2Server()
		{
			return _parent.SaveVersions2Server();
		}
		internal override bool GetLatestVersion()
		{
			bool result = false;
			int dp = Logger.Depth;

			try
			{
				Logger.BeginWrite(this, "GetLatestVersion");
				Logger.WriteString(this.FileName);
				
				WriteMessage(Const.Messages.GetLatestVersion);
				
                this.Tracer.CommonProgress.Maximum = 5;

				if (GetVersions(false, false, false) == null || TryLockVersionsFile() == null)
				{
					// error!!!
					WriteMessage(true, Const.Messages.OperationCanceled);

					return false;
				}

				this.Tracer.CommonProgress.PerformStep();
				
				// refresh remote versions
				GetVersions(true, true, false);

				// validation
				if (!ValidateApplicationVersion()) { return false; }

                this.Tracer.CommonProgress.PerformStep();

				// get latest version
				if (result = base.GetLatestVersion())
                    Tracer.CommonProgress.PerformStep();

				if (result)
				{
					// change file modes
					ChangeDocumentsMode(false, false);

                    this.Tracer.CommonProgress.PerformStep();
				}

			}
			catch (System.Threading.ThreadAbortException)
			{
				Logger.EndWrite(dp + 1);
				throw;
			}
			catch (Exception e)
			{
				Tracer.PushError(e);
				Logger.EndWrite(dp + 1);
			}
			finally
			{
				// restore on UI
				Tracer.BlockRollBackUI(true);

				WriteErrors(true);

				UnlockVersionsFile();

				WriteErrors();

				// fix progress
                if (result) { Tracer.CommonProgress.Position = Tracer.CommonProgress.Maximum; }

				// restore on UI
				Tracer.BlockRollBackUI(false);

				Logger.WriteString("Result: {0}", result);

				Logger.EndWrite();
			}

			return result;
		}
		internal override bool CheckIn()
		{
			FileTransport ft = null;
			bool result = false;

			int dp = Logger.Depth;

			try
			{
				Logger.BeginWrite(this, "CheckIn");
				Logger.WriteString(this.FileName);

                this.Tracer.CommonProgress.Maximum = 6;

				if (GetVersions(false, false, false) == null || (ft = TryLockVersionsFile()) == null)
				{
					// error!!!
					WriteMessage(true, Const.Messages.OperationCanceled);

					return false;
				}

				this.Tracer.CommonProgress.PerformStep();
				
				// refresh remote versions
				GetVersions(true, true, false);

				// validation
				if (!ValidateApplicationVersion()) { return false; }
                
                this.Tracer.CommonProgress.PerformStep();

				// test for modification
				Modified modified = IsModified(LocalVersion, RemoteVersion);

                this.Tracer.CommonProgress.PerformStep();

				// preform check in operation
				if ((modified & Modified.Remote) == Modified.Remote)
				{
					WriteMessage(Const.Messages.FileModifiedOnServerDoGLVAndTryAgin, 1);

					WriteMessage(true, Const.Messages.OperationCanceled);

                    this.Tracer.CommonProgress.Position = 0;
				}
				else
				{
                    Hashtable backups;
                    if (RestrictBackups(out backups, null, new DocumentSynchronizer[] { this }))
                    {
                        result = CheckInInternal(backups.Count > 0);
                    }
                    else
                    {
                        WriteMessage(true, Const.Messages.OperationCanceled);

                        this.Tracer.CommonProgress.Position = 0;
                    }
				}

				if (result)
				{
                    this.Tracer.CommonProgress.PerformStep();

					// change document modes
					ChangeDocumentsMode(true, true);

                    this.Tracer.CommonProgress.PerformStep();
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				Logger.EndWrite(dp + 1);
				throw;
			}
			catch (Exception e)
			{
				Tracer.PushError(e);

				Logger.EndWrite(dp + 1);
			}
			finally
			{
				// restore on UI
				Tracer.BlockRollBackUI(true);

				WriteErrors(true);

				if (ft != null)
					ft.Unlock();

				WriteErrors();

                if (result) { Tracer.CommonProgress.Position = Tracer.CommonProgress.Maximum; }

				// restore on UI
				Tracer.BlockRollBackUI(false);

				Logger.WriteString("Result: {0}", result);

				Logger.EndWrite();
			}

			return result;
		}
		internal bool CheckInInternal(bool removeSurplusBackups)
		{
			Logger.BeginWrite(this, "CheckInInternal");

            bool result = base.CheckIn();

			if (result && removeSurplusBackups)
			{
				// remove surplus backups from the server
				RemoveSurplusBackups();
			}

			Logger.WriteString("Result: {0}", result);

			Logger.EndWrite();

			return result;
		}
		internal override bool CheckOut(bool state)
		{
			bool result = false;
			
			int dp = Logger.Depth;

			try
			{
				Logger.BeginWrite(this, "CheckOut");
				Logger.WriteString(this.FileName);
				Logger.WriteString("Status: {0}", state);

                this.Tracer.CommonProgress.Maximum = 6;

				// get versions from server
				if (GetVersions(false, false, false) == null || TryLockVersionsFile() == null)
				{
					// error!!!
					WriteMessage(true, Const.Messages.OperationCanceled);

					return false;
				}

				this.Tracer.CommonProgress.PerformStep();
				
				// refresh remote versions
				GetVersions(true, true, false);

				// validation
				if (!ValidateApplicationVersion()) { return false; }
                
                this.Tracer.CommonProgress.PerformStep();

				Modified modified = this.IsModified(LocalVersion, RemoteVersion);

                this.Tracer.CommonProgress.PerformStep();

				// perform check out operation
				if ((modified & Modified.Remote) == Modified.Remote)
				{
					WriteMessage(Const.Messages.FileModifiedOnServerDoGLVAndTryAgin, 1);

					WriteMessage(true, Const.Messages.OperationCanceled);

                    this.Tracer.CommonProgress.Position = 0;
				}
				else
				{
					result = base.CheckOut(state);
				}

				if (result)
				{
                    this.Tracer.CommonProgress.PerformStep();

					// change documents mode
					ChangeDocumentsMode(true, true);

                    this.Tracer.CommonProgress.PerformStep();
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				Logger.EndWrite(dp + 1);
				throw;
			}
			catch (Exception e)
			{
				Tracer.PushError(e);

				Logger.EndWrite(dp + 1);
			}
			finally
			{
				// restore on UI
				Tracer.BlockRollBackUI(true);

				WriteErrors(true);

				if (result)
					// save the new versions on the server
					Save2Server(GetVersions(true, false, false));

				// unlock versionsFile
				UnlockVersionsFile();

				WriteErrors();

				// restore on UI
				Tracer.BlockRollBackUI(false);

                if (result) { Tracer.CommonProgress.Position = Tracer.CommonProgress.Maximum; }
                else { Tracer.CommonProgress.Position = 0;}

				Logger.WriteString("Result: {0}", result);

				Logger.EndWrite();
			}

			return result;
		}

		internal ProjectSynchronizer Project
		{
			get
			{
				return _parent;
			}
		}
		
		internal bool ValidateApplicationVersion()
		{
			return _parent.ValidateApplicationVersion();
		}

	}
}
