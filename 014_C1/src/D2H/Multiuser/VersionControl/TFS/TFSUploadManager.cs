/*
 * Shares a local D2H project to a TFS location. UploadProject maps the server path to the project
 * folder, writes the .d2hx form of the project and a version file, pends adds for those, the
 * source folders and their contents, and checks them in. It then writes the team settings file
 * that TFSConnection's constructor reads to find the server again. Finished handles closing of the
 * progress form, turning its error state into a result tag and the Errors list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Threading;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.VersionControl.Common;
using C1.D2H.Multiuser.GUI;
using C1.D2H.Multiuser.VersionControl.TFS;
using C1.D2H.Multiuser;
using static C1.D2H.Multiuser.D2HMultiAuthor;
using System.ComponentModel;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>It is assistant for uploading to TFS server.</summary>
	internal class TFSUploadManager : TFSConnection
	{
		frmProgressSimple Tracer;
		/// <summary>
		/// Stays null until Finished runs and finds errors or a cancellation.
		/// </summary>
		Exception[] _errors;

		public TFSUploadManager(frmProgressSimple progressForm, string projectPath, string[] sourceFolders, Uri targetPath)
			: base(projectPath)
		{
			Tracer = progressForm;
			// Overrides any server URI the base constructor read from an existing settings file.
			ServerUri = targetPath;
			SourceFolders = sourceFolders;
		}

		public Exception[] Errors
		{
			get { return _errors; }
		}


		/// <summary>Uploading updated project to server.</summary>
		public void UploadProject()
		{
			// Depth is captured before BeginWrite so the error paths can call EndWrite with depth
			// + 1; the finally block then calls EndWrite again.
			int depth = Logger.Depth;
			ProgressLogger progress = null;
			try
			{
				Logger.BeginWrite(this, "Upload");
				Logger.WriteString(ProjectPath);
				Logger.WriteString(ServerUri.ToString());

				Tracer.WriteLine(Const.Messages.PreparingProject, LogLevel.Info);

				
				Workspace workspace = GetWorkspace();
				progress = new ProgressLogger(Tracer, GetVersionControlServer(), ProjectFolder);
				
				// prepare project
				{
					// The mapping is made before the .d2hx file is written so that file and the
					// version file lie inside the mapped folder when adds are pended.
					workspace.Map(ServerPath, ProjectFolder);
					Workaround.ConvertProjectToXml(ProjectPath, ProjectVCPath);
				}

				Tracer.WriteLine(Const.Messages.DetectProjectDocuments, LogLevel.Info);


				// Only the project file and existing folder paths are listed; the recursive
				// PendAdd below picks up the folders' contents.
				List<string> docs = new List<string>(GetProjectContent(false));

				// Additional file for internal purposes adding
				string versionFile = GetVersionFileName(true, false);
				// Written as <project><version>…</version></project>, the shape GetVersionNumber
				// and SetVersionNumber look for.
				using (XmlWriter writer = XmlWriter.Create(versionFile))
				{
					writer.WriteStartElement("project");
					writer.WriteElementString("version", Workaround.ProjectVersion.ToString());
					writer.WriteEndElement();
				}
				docs.Add(versionFile);

				workspace.PendAdd(docs.ToArray(), true);
				PendingChange[] changes = workspace.GetPendingChanges(docs.ToArray(), RecursionType.Full);

				Tracer.WriteLine(Const.Messages.UploadingFilesToServer, LogLevel.Info);
				// Nothing is checked in when the add produced no pending changes.
				if (changes.Length > 0)
					workspace.CheckIn(changes, Const.ShareProject);

				// Uses the <ts><remote> layout the TFSConnection constructor reads back.
				string file = Path.Combine(ProjectFolder, "D2HTeamInfo\\TeamSettings");
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				using (XmlWriter writer = XmlWriter.Create(file))
				{
					writer.WriteStartElement("ts");
					writer.WriteElementString("repositorytype", "@TFS");
					writer.WriteElementString("remote", ServerUri.ToString());
					writer.WriteEndElement();
				}

				Tracer.WriteLine(Const.Messages.Close4Continue, LogLevel.Info);

			}
			catch (ThreadAbortException)
			{
				// Thread aborts are rethrown without being pushed to the progress form as errors.
				Logger.EndWrite(depth + 1);
				throw;
			}
			catch (Exception e)
			{
				Tracer.PushError(e);
				Logger.EndWrite(depth + 1);
				throw;
			}
			finally
			{
				Tracer.BlockRollBackUI(true);	// roll back close/cancel available
				Tracer.BlockRollBackUI(false);	// roll back close/cancel available

				Logger.EndWrite();
				if (progress != null)
					progress.Dispose();
			}
		}

        /// <summary>
        /// If the form holds errors, closing is cancelled and they are copied to Errors with result
        /// HasErrors. A cancel without errors gives Aborted and a single Canceled exception;
        /// otherwise the result is Successfully.
        /// </summary>
        internal void Finished(object sender, CancelEventArgs e)
        {
            if (Tracer.HasErrors())
            {
                e.Cancel = true;
                _errors = Tracer.WriteErrors();
            }

            AsyncOperationStatus result;
            if (e.Cancel)
            {
                result = Tracer.HasErrors() ? AsyncOperationStatus.HasErrors : AsyncOperationStatus.Aborted;
                if (_errors == null)
                    _errors = new Exception[] { new Exception(Const.Messages.Canceled) };

                Tracer.WriteLine(Const.Aborted, LogLevel.Info);
            }
            else
            {
                result = AsyncOperationStatus.Successfully;
                Tracer.WriteLine(Const.Done, LogLevel.Info);
            }

            Tracer.BlockRollBackUI(false);  // roll back close/cancel available
            Tracer.SetButtonClose();
            Tracer.SetTag(result);
            Tracer.CloseDialog();
        }
    }
}
