/*
 * Downloads a project from Team Foundation Server into a local folder through a workspace mapping.
 * It then converts the fetched XML files into the project file and writes a TeamSettings file that
 * records the server. DownloadProject reports to a simple progress dialog and the shared logger.
 * Finished runs when that dialog finishes: it turns errors or a cancel into the Errors array and a
 * status tag, then closes the dialog.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Xml;
using Microsoft.TeamFoundation.VersionControl.Client;

using C1.D2H.Multiuser.GUI;
using C1.D2H.Multiuser.Log;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	internal class TFSDownloadManager : TFSConnection
	{
		private frmProgressSimple Tracer;
		public TFSDownloadManager(frmProgressSimple tracer, string projectPath, Uri targetPath)

			: base(projectPath)
		{
			this.Tracer = tracer;
			ServerUri = targetPath;
		}

		private Exception[] _errors;
		public Exception[] Errors
		{
			get
			{
				return _errors;
			}
		}

		public void DownloadProject()
		{
			LogManager logger = D2HMultiAuthor.Logger;
			int originalLoggerDepth = logger.Depth;
			ProgressLogger progressLogger = null;
			try
			{
				logger.BeginWrite(this, "Download");
				logger.WriteString(ProjectPath);
				logger.WriteString(ServerUri.ToString());

				Tracer.WriteLine(Const.Messages.PreparingProject, LogLevel.Info);
				if (!Directory.Exists(ProjectFolder))
					Directory.CreateDirectory(ProjectFolder);

				VersionControlServer vcServer = GetVersionControlServer();
				progressLogger = new TFSConnection.ProgressLogger(Tracer, vcServer, ProjectFolder);

				// get project files
				m_workspace = GetWorkspace();
				m_workspace.CreateMapping(new WorkingFolder(ServerPath, ProjectFolder));
				GetRequest gr = new GetRequest( ProjectFolder, RecursionType.Full, VersionSpec.Latest );
				// Fetches the latest version with full recursion, overwriting files already in the
				// folder.
				m_workspace.Get(gr, GetOptions.GetAll | GetOptions.Overwrite);

				// convert *.xml files to *.c1d2h
				Exception ex = Workaround.ConvertXmlToProject(ProjectVCPath, ProjectPath);
				if(ex != null)
					throw ex;

				// save server path to "D2HTeamInfo\TeamSettings" file
				string teamInfoPath = Path.Combine(ProjectFolder, "D2HTeamInfo\\TeamSettings");
				Directory.CreateDirectory(Path.GetDirectoryName(teamInfoPath));
				using(XmlWriter xw = XmlWriter.Create(teamInfoPath))
				{
					xw.WriteStartElement("ts");
					xw.WriteElementString("repositorytype", "@TFS");
					xw.WriteElementString("remote", ServerUri.ToString());
					xw.WriteElementString("versioncontrol", "1");
					xw.WriteEndElement();
				}

				Tracer.WriteLine(Const.Messages.Close4Continue, LogLevel.Info);
			}
			catch (ThreadAbortException)
			{
				logger.EndWrite(originalLoggerDepth + 1);
				throw;
			}
			catch (Exception ex)
			{
				Tracer.PushError(ex);
				logger.EndWrite(originalLoggerDepth + 1);
				throw;
			}
			finally
			{
				Tracer.BlockRollBackUI(true);
				Tracer.BlockRollBackUI(false);
				logger.EndWrite();
				if (progressLogger != null)
				{
					progressLogger.Dispose();
				}
			}
		}

		/// <summary>
		/// Unlike the document operations, there is no Result check: only tracer errors or a cancel
		/// already set on e make this fail. A cancel without errors still leaves one Canceled
		/// exception, so Errors is non-null after every failed finish.
		/// </summary>
		internal void Finished(object sender, CancelEventArgs e)
		{
			if (Tracer.HasErrors())
			{
				e.Cancel = true;
				_errors = Tracer.WriteErrors();
			}
			AsyncOperationStatus status;
			if (e.Cancel)
			{
				status = Tracer.HasErrors() ? AsyncOperationStatus.HasErrors : AsyncOperationStatus.Aborted;
				if (_errors == null)
				{
					_errors = new Exception[] { new Exception(Const.Messages.Canceled) };
				}
				Tracer.WriteLine(Const.Aborted, LogLevel.Info);
			}
			else
			{
				status = AsyncOperationStatus.Successfully;
				Tracer.WriteLine(Const.Done, LogLevel.Info);
			}
			
			Tracer.BlockRollBackUI(false);
			Tracer.SetButtonClose();
			Tracer.SetTag(status);
			Tracer.CloseDialog();
		}
	}
}
