/*
 * Drives building a help target by running an external compiler executable in a child process and
 * turning its tagged output lines into messages, progress and errors on an output page. Build runs
 * its checks first: paths, compiler version, validation, theme upgrade, style sheet merge, shared
 * project and running Word. It then starts ExecuteProcess on a background thread and pumps UI
 * events in WaitWhileBuildComplete until that thread ends. ExecuteProcess feeds lines to
 * LogOutput, which sets the shared _failed flag and tracks the Word process id and pending error
 * and link fields, while CancelBuild sets _cancel and either posts close messages to the
 * compiler's windows or kills the processes. ViewTarget opens a built target, rebuilding it first
 * when it is missing or out of date.
 */
using System;
using System.IO;
using System.Data;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Microsoft.Win32;

using CSSEditor.CSSModel;
using C1.Win.C1Report;
using C1.Util.Win7;
using C1.D2H.Gui.Themes;

#pragma warning disable 1591

namespace DocToHelpUI
{
	/// <summary>
	/// Provides the processing for building. 
	/// </summary>
	public class D2HEngine
	{
		/// <summary>
		/// Seconds WaitWhileBuildComplete waits after _cancel or _failed is first seen before it
		/// calls CancelBuild(true) to kill the processes.
		/// </summary>
		private const int cancelByKillDelaySec = 10;
		private const uint WM_CLOSE = 0x10;

		/// <summary>
		/// Callback shape for EnumThreadWindows; EnumFunc matches it, and a false return from it
		/// stops the enumeration.
		/// </summary>
		private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);
		[DllImport("user32.dll")]
        static extern bool PostThreadMessage(int idThread, int Msg, int vParam, int lParam);
        
		/// <summary>
		/// Used by CancelBuild to visit the windows owned by each thread of the compiler process.
		/// </summary>
		[DllImport("user32.dll")]
		static extern bool EnumThreadWindows(int idThread, EnumWindowsProc enumFunc, IntPtr lParam);

		[DllImport("User32.dll", EntryPoint = "PostMessage")]
		internal static extern bool PostMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam);

		/// <summary>
		/// Main form that supplies the project, message boxes, the status bar and the output page.
		/// </summary>
		D2HMainForm _owner;
		D2HOutputPage _output;
        /// <summary>
        /// _cancel is set by CancelBuild, and _failed by ExecuteProcess or LogOutput on a fatal
        /// error or failed result. Both are reset at the start of Build, are read across threads
        /// and together decide Build's return value.
        /// </summary>
        bool _cancel, _failed;
		/// <summary>
		/// Process id of the Word instance reported by a "D2H:Word opened:" line; 0 means none is
		/// known, and CancelBuild(true) kills it only when it is positive.
		/// </summary>
		int	_wordProcess;
		/// <summary>
		/// Pending parts of the current error or unresolved link record; LogOutput fills them line
		/// by line and clears them once the closing line of the record has been written out.
		/// </summary>
		string _errDocument, _errTopic, _linkText, _linkStyle, _linkTopic;
		/// <summary>
		/// Background thread running ExecuteProcess; it is null outside a build, and then
		/// CancelBuild and WaitWhileBuildComplete do nothing.
		/// </summary>
		Thread _builder;
		/// <summary>
		/// The running compiler process; ExecuteProcess sets it after starting the process and
		/// clears it when it finishes.
		/// </summary>
		Process _buildProcess;

		public D2HEngine(D2HMainForm owner)
		{
			_owner = owner;
			_buildProcess = null;
		}

		/// <summary>
		/// Returns true only when the compiler run ends with neither the cancel flag nor the
		/// failure flag set; the caller is blocked, with messages still pumped, until the build
		/// thread ends.
		/// </summary>
		public bool Build(D2HTarget target, bool rebuildAll)
		{
			// Reset here because the same engine is reused across builds and the other methods
			// only ever set these values.
			_wordProcess = 0;
			_cancel = false;
			_failed = false;
			if(!CheckPaths(target))
				return false;

			// An empty path means neither the registry install folder nor the application folder
			// holds the compiler.
			string execPath = GetD2HExecutablePath();
			if(execPath.Length == 0)
			{
				_owner.ShowException(Properties.Resources.sD2HNotFound, null);
				return false;
			}

			// Version resource of the compiler; with the rule below, a product version of
			// 2006.x.x.269 is refused, while 2006.x.x.270 or any 2007 version passes.
			FileVersionInfo info = FileVersionInfo.GetVersionInfo(execPath);
			// The product major part must be at least 2006. For major part 2006 the private part
			// must also be at least 270.
			if(info.ProductMajorPart < 2006 || (info.ProductMajorPart == 2006 && info.ProductPrivatePart < 270))
			{
				_owner.ShowException(Properties.Resources.sD2HOldVersion, null);
				return false;
			}

			ValidationException[] errors;
			// Only errors of type Stop end the build; the first one found is shown, and other
			// validation errors let the build go on.
			if(!target.Validate(out errors))
			{
				foreach(ValidationException err in errors)
				{
					if(err.Type == ValidationErrorType.Stop)
					{
						_owner.ShowException(err);
						return false;
					}
				}
			}
						
			// Among HTML-based targets only Help3 merges base style sheets, and every HTML-based
			// target then has its theme upgraded, where a false result from UpgradeTheme stops the
			// build.
			if(target.IsHTMLBased())
			{
				// for help 3 build we will take base styles from the theme
				if (target.Type == TargetType.Help3)
				{
					MergeBaseStyleSheets(target);
				}

				try
				{
					string theme = target.Theme.GetFullThemePath(target.Theme.Value);
					ThemeEditor editor = new ThemeEditor();
					editor.SetCanCreateData(false);
					editor.SetParentWindow(D2HMainForm.FindMainForm().Handle);
					if (!editor.UpgradeTheme(theme, target.Theme.Value, Properties.Resources.sApplicationName))
						return false;
				}
				catch
				{
					// theme might not exist (as in case of backuped project), still can build
				}
			}
			else
			{
				MergeBaseStyleSheets(target);
			}

			// CheckTeamControl removes version control from a shared project, so this flag tells
			// the later steps to restore it, including when the Word check aborts the build.
			bool rebuildTeamList = false;
			if (target.Project.IsShared)
				rebuildTeamList = true;
			if(!CheckTeamControl(target.Project))
				return false;

			if(!CheckRunningWord(target))
			{
				if(rebuildTeamList)
					target.Project.Team.SetVersionControl(false, true);
				return false;
			}
			
			// For example, a full rebuild of target "Web" in project "a.d2h" gives: -build "a.d2h"
			// "Web" -p; an incremental build uses -make instead.
			string cmdArgs = string.Format("{0} \"{1}\" \"{2}\" -p"
				, rebuildAll ? "-build" : "-make"
				, _owner.Project.FileName
				, target.Name);

			_output = _owner.ShowOutputPage();
			_output.SelectTab(0);
			target.Project.RaiseTargetBuild(target);
			// Closed because the compiler opens the project in its own connection.
			target.Project.CloseConnection();
			_output.BeginBuild();

			// Console output and error are sent to string writers for the length of the build and
			// put back after it.
			StringWriter strWriter = new StringWriter();
			TextWriter tempWriter = Console.Out;
			Console.SetOut(strWriter);

			StringWriter errWriter = new StringWriter();
			TextWriter tempErr = Console.Error;
			Console.SetError(errWriter);

			// Output and error are redirected so ExecuteProcess can read the compiler's tagged
			// lines; redirection requires UseShellExecute to be false.
			ProcessStartInfo pinfo = new ProcessStartInfo(execPath);
			pinfo.Arguments = cmdArgs;
			pinfo.UseShellExecute = false;
			pinfo.RedirectStandardOutput = true;
			pinfo.RedirectStandardError = true;			
			pinfo.CreateNoWindow = true;

			string status = string.Format(Properties.Resources.sBuildingProject, target.Name);
			_owner.ShowStatus(status);

			// Taskbar progress is shown only where TaskBar reports Windows 7 support; otherwise tb
			// stays null, so each later use checks it.
			TaskBar tb=null;
			if (TaskBar.RunningOnWin7)
			{
				tb = new TaskBar();
				tb.SetProgressState(TaskbarProgressBarState.Indeterminate, _owner.Handle);
			}
			
			try
			{
				// The compiler runs on a background thread while this thread stays in
				// WaitWhileBuildComplete pumping messages, so the UI can still request a cancel.
				_builder = new Thread(new ParameterizedThreadStart(ExecuteProcess));
				_builder.IsBackground = true;
				_builder.Start(pinfo);
				
				WaitWhileBuildComplete();
			}
			catch(Exception exc)
			{
				if (tb!=null)
					tb.SetProgressState(TaskbarProgressBarState.Error, _owner.Handle);
				_owner.MsgBox(exc.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// Handles UI messages still queued from the build thread before the output page is
			// closed off.
			Application.DoEvents();
			_builder = null;

			bool succeeded = !_cancel && !_failed;
			if (succeeded)
			{
				target.Dirty = false;
				// After a successful Help3 build, installing it into the help library is offered
				// only when the Help 3 system is registered.
				if (target.Type == TargetType.Help3 && Help3SystemInstalled())
					InstallHelp3(target);
			}

			_output.EndBuild();
			_owner.ShowStatus(null);
			Console.SetOut(tempWriter);
			strWriter.Close();
			
			Console.SetError(tempErr);
			errWriter.Close();
			if (tb != null)
				tb.SetProgressState(TaskbarProgressBarState.NoProgress, _owner.Handle);

			// reload project from file because helpbuilder changes
			// project in separate connection, so we will get
			// concurrency errors on attempt to save unchanged project.
			D2HProject project = target.Project;
			string targetName = target.Name;
			// The old target reference is not used after the reload; the target is looked up again
			// by its saved name.
			project.LoadChanges();

			if(rebuildTeamList)
			{
				// Restores version control using the build's outcome; on success the target found
				// in the reloaded project is marked not dirty.
				project.Team.SetVersionControl(succeeded, true);
				if (succeeded)
				{
					D2HTarget rebuild = project.Targets.FindByName(targetName);
					if (rebuild != null)
						rebuild.Dirty = false;
				}
			}

			return succeeded;
		}

		/// <summary>
		/// Regenerates _d2hDefault.css in the target's temp folder from the target's style sheet
		/// and its chain of base sheets, but only when that file is missing or older than a sheet
		/// in the chain. It does nothing when the target has no style sheet or the style sheet file
		/// is missing.
		/// </summary>
		private void MergeBaseStyleSheets(D2HTarget target)
		{
			if ((target.StyleSheet == null) || !File.Exists(target.StyleSheet.FileName))
				return;

			string tempPath = Path.Combine(target.Project.TempPath, target.TempFolder);
			if (!Directory.Exists(tempPath))
				Directory.CreateDirectory(tempPath);
			string baseCss = Path.Combine(tempPath, "_d2hDefault.css");

			bool needsUpdate = false;
			if (!File.Exists(baseCss))
				needsUpdate = true;
			else
			{
				DateTime time = File.GetLastWriteTime(baseCss);
				// Walks from the target's sheet up through each base sheet until the name is empty
				// or a file is missing; for example, a base sheet saved after _d2hDefault.css
				// makes the merge run again.
				for (string file = target.StyleSheet.FileName; !string.IsNullOrEmpty(file); file = CSSEditor.CSSModel.CssStyleFactory.GetBaseCssFileName(file))
				{
					if (!File.Exists(file))
						break;
					if (File.GetLastWriteTime(file) > time)
					{
						needsUpdate = true;
						break;
					}
				}
			}

			if (needsUpdate)
			{
				List<string> tocFormats = new List<string>();
				// Help3 targets pass the "html" TOC format to the merge, and other targets pass an
				// empty list.
				if (target.Type == TargetType.Help3) 
					tocFormats.Add("html");
				CSSEditor.CSSModel.CssStyleFactory.MergeBaseStyleSheets(target.StyleSheet.FileName, baseCss, tocFormats.ToArray());
			}
		}

		/// <summary>
		/// Acts only with Word version 12 or later and for Manual or HtmlHelp targets or projects
		/// holding Word documents. It returns false on Cancel and the close result on Yes, and it
		/// returns true, leaving Word open, on No or when no Word instance is bound.
		/// </summary>
		private bool CheckRunningWord(D2HTarget target)
		{
			if(MSWordUtils.Version >= 12)
			{
				if(target.Type == TargetType.Manual
					|| target.Type == TargetType.HtmlHelp
					|| target.Project.Documents.HasDocumentsByType(ProjectDocumentType.Word))
				{
					// If Word is running, application can't delete temp files, so
					// ask user to close it.
					MSWordUtils word = MSWordUtils.Bind();
					if(word != null)
					{
						DialogResult dr = _owner.MsgBox(Properties.Resources.sWordIsRunning
							, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

						if(dr == DialogResult.Cancel)
							return false;

						if(dr == DialogResult.Yes)
							return CloseWord(word);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Keeps trying to quit Word until it succeeds or the user picks Cancel in the retry
		/// prompt; the wait cursor stays for the whole loop.
		/// </summary>
		private bool CloseWord(MSWordUtils word)
		{
			using(new WaitCursor(_owner, Properties.Resources.sWaitingWord))
			{
				while(!word.Quit(true))
				{
					DialogResult dr = _owner.MsgBox(Properties.Resources.sWordStillRinning
						, MessageBoxButtons.RetryCancel, MessageBoxIcon.Information);

					if(dr == DialogResult.Cancel)
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Posts WM_CLOSE to the window; because the post result is returned, enumeration stops at
		/// the first window whose post fails.
		/// </summary>
		private static bool EnumFunc(IntPtr hWnd, IntPtr lParam)
		{
			return PostMessage(hWnd, WM_CLOSE, (uint)0, (uint)0);
		}

		public void CancelBuild()
		{
			CancelBuild(false);
		}

		/// <summary>
		/// Sets _cancel in every case but acts only while the build thread is alive. With kill set,
		/// it kills the reported Word process and the compiler at once; without it, it posts
		/// WM_CLOSE to the compiler's thread windows and leaves WaitWhileBuildComplete to force a
		/// kill after the delay.
		/// </summary>
		public void CancelBuild(bool kill)
		{
			this._cancel = true;
			if (_builder != null && _builder.IsAlive)
			{
				if (kill)
				{
					_output.CancelBuildSignaled(true);
					if (_wordProcess > 0)
					{
						Process p = null;
						try
						{
							// Any error, such as the reported process having already exited, is
							// ignored, and the id is cleared either way.
							p = Process.GetProcessById(_wordProcess);
							if (p != null)
								p.Kill();
						}
						catch (Exception)
						{
						}
						_wordProcess = 0;
					}

					if(_buildProcess != null && !_buildProcess.HasExited)
						_buildProcess.Kill();
				}
				else
				{
					if (_buildProcess != null && !_buildProcess.HasExited)
					{
						_output.CancelBuildSignaled(false);

						foreach (ProcessThread thread in _buildProcess.Threads)
							// Mono on Linux lists the threads as nulls: no windows to close, the wait kills the compiler after the delay
							if (thread != null)
								EnumThreadWindows(thread.Id, new EnumWindowsProc(EnumFunc), IntPtr.Zero);
					}
				}
			}
		}

		/// <summary>
		/// Follows the registry from the help viewer's current-version entry to its CLSID and then
		/// to its LocalServer32 command, returning that path without quotes. A missing key or an
		/// empty value at any step falls back to the bare name "dexplore.exe".
		/// </summary>
		public string GetCurrentMsHelpPath()
		{
			string result = "dexplore.exe";
			RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"DExplore.AppObj\CurVer", false);
			if(key != null)
			{
				string cver = (string)key.GetValue(string.Empty);
				key.Close();

				key = Registry.ClassesRoot.OpenSubKey(cver + @"\CLSID", false);
				if(key != null)
				{
					string guid = (string)key.GetValue(string.Empty);
					key.Close();

					key = Registry.ClassesRoot.OpenSubKey(@"CLSID\" + guid + @"\LocalServer32", false);
					if(key != null)
					{
						string path = (string)key.GetValue(string.Empty);
						key.Close();

						if(string.IsNullOrEmpty(path))
							return result;
						else
							return path.Trim('"');
					}
					else
						return result;
				}
				else
					return result;
			}
			else
				return result;
		}

		/// <summary>
		/// Asks whether to install unless a saved answer exists; the setting holds None until the
		/// user ticks "don't show again". On Yes, it runs the help library manager with elevation
		/// and waits for it to exit.
		/// </summary>
		private void InstallHelp3(D2HTarget target)
		{
			DialogResult yesNo = Properties.Settings.Default.PromptInstallingHelp3;
			if (yesNo == DialogResult.None)
			{
				using (C1.Util.InfoBox box = new C1.Util.InfoBox())
				{
					box.NotShowAgainEnabled = true;
					box.Caption = Properties.Resources.sApplicationName;
					yesNo = box.Show(_owner, Properties.Resources.sPromptInstallTarget, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (box.NotShowAgain)
						Properties.Settings.Default.PromptInstallingHelp3 = yesNo;
				}
			}

			if (yesNo == DialogResult.No)
				return;

			_output.WriteMessage(Properties.Resources.sInstalling);
			using (WaitCursor wc = new WaitCursor(_owner, Properties.Resources.sInstalling))
			{
				Application.DoEvents();

				// Defaults to the bare executable name; when the ms-xhelp command is registered,
				// the manager is taken from the same folder as that command.
				string helpLibManager = "HelpLibManager.exe";
				RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"MS-XHelp\shell\open\command", false);
				if (key != null)
				{
					string pathHlm = (string)key.GetValue(string.Empty);
					key.Close();
					if (!string.IsNullOrEmpty(pathHlm))
					{
						pathHlm = pathHlm.Trim('"').Trim();
						pathHlm = Path.GetDirectoryName(pathHlm);
						helpLibManager = Path.Combine(pathHlm, helpLibManager);
					}
				}

				// The target's locale id becomes a culture name for the /locale argument; for
				// example, 1033 becomes "en-US".
				string locale = CultureInfo.GetCultureInfo(target.Locale).Name;
				string args = string.Format(@"/product VS /version 100 /locale {0} /install /source ""{1}""", locale, target.FileName);

				ProcessStartInfo pinfo = new ProcessStartInfo(helpLibManager, args);
				//if win vista, make asking privileges
				if (Environment.OSVersion.Version.Major >= 6)
					pinfo.Verb = "runas";
				pinfo.UseShellExecute = true;

				Process p = null;
				try
				{
					p = Process.Start(pinfo);
					// Blocks the UI thread until the installer exits; a failed start, such as a
					// declined elevation prompt, only shows a message box.
					p.WaitForExit();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				// Sends the same -1 value that LogOutput uses for a progress line without a count.
				_output.Progress(-1);
			}
		}

		public void ViewTarget(D2HTarget target)
		{
			ViewTarget(target, false);
		}

		/// <summary>
		/// For a Manual target with pdf set, the PDF next to the output is opened instead, and only
		/// if PDF generation is enabled. A missing file or an out-of-date target prompts for a
		/// rebuild, and the viewer is chosen from the type read before any rebuild.
		/// </summary>
		public void ViewTarget(D2HTarget target, bool pdf)
		{
			bool rebuild = false;
			string fileName = target.FileName;

			if (pdf && target.Type == TargetType.Manual)
			{
				if (!target.GeneratePDF)
				{
					MessageBox.Show(Properties.Resources.sMustGeneratePDF, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				fileName = Path.ChangeExtension(fileName, Const.Extensions.PDF);
			}

			if(!File.Exists(fileName))
			{
				rebuild = true;
				DialogResult dr = _owner.MsgBox(Properties.Resources.sTargetDoesntExist
					, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(dr != DialogResult.Yes)
					return;
			}

			// A missing target skips the up-to-date prompt, since it is rebuilt anyway.
			if(!rebuild && !TargetIsUptodate(target))
			{
				DialogResult dr = _owner.MsgBox(Properties.Resources.sRebuildTargetPrompt
					, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(dr == DialogResult.Yes)
					rebuild = true;
			}
			
			TargetType type = target.Type;
			if(rebuild)
			{
				// Build works with project using separate connection,
				// so we will closed all document's connections in order
				// to prevent concurrency errors.
				if(!_owner.CloseAllDocuments())
					return;

				D2HProject project = target.Project;
                string targetName = target.Name;
				// The result of Build is ignored; the file check below decides whether anything is
				// opened.
				Build(target, false);
				// Looked up again by name because Build reloads the project.
				target = project.Targets.FindByName(targetName);
			}

			if(File.Exists(fileName))
			{
				if(type == TargetType.Help20)
				{
					string progpath = GetCurrentMsHelpPath();
					string colName = target.Namespace;
					if(string.IsNullOrEmpty(colName))
						colName = target.BaseName;
					if(string.IsNullOrEmpty(colName))
						colName = target.Project.Title;
					colName = D2HTarget.FormatNamespace(colName);
					string cmdArgs = string.Format("/helpcol ms-help://{0}", colName);
					ProcessStartInfo pinfo = new ProcessStartInfo(progpath, cmdArgs);
					pinfo.WorkingDirectory = Path.GetDirectoryName(fileName);
					try
					{
						Process.Start(pinfo);
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else if(type == TargetType.JavaHelp)
				{
					string cmdArgs = string.Format(@"-helpset ""{0}""", fileName);					
					Process.Start(new ProcessStartInfo(Const.Paths.JavaViewer, cmdArgs)
						{ WindowStyle = ProcessWindowStyle.Hidden });
				}
				else if (type == TargetType.Help3)
				{
					if (!Help3SystemInstalled())
						MessageBox.Show(_owner, Properties.Resources.sHelp3SystemNotInstalled, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					else
					{
						string guid = string.Empty;
						// Opens the default topic, or the first root topic when none is set; with
						// no topics the id stays empty.
						if (target.DefaultTopic != null)
							guid = target.DefaultTopic.Guid;
						else
						{
							//get the first topic
							List<D2HTopicStructureEntry> rootTopics = target.Project.Documents.Structure.GetRootTopics();
							if (rootTopics.Count > 0)
								guid = rootTopics[0].Topic.Guid;
						}
						string cmdArgs = string.Format("ms-xhelp:///?method=page&id={0}&product=VS&productVersion=100&locale=en-US", guid);
						ProcessStartInfo pinfo = new ProcessStartInfo(cmdArgs);
						pinfo.UseShellExecute = true;
						try
						{
							Process.Start(pinfo);
						}
						catch(Exception ex)
						{
							MessageBox.Show(ex.Message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
				else
				{
					// Other target types are opened by the shell's default handler for the file.
					ProcessStartInfo psi = new ProcessStartInfo(fileName);
					psi.ErrorDialog = true;
					psi.ErrorDialogParentHandle = D2HMainForm.FindMainForm().Handle;
					try
					{
						Process.Start(psi);
					}
					catch(System.ComponentModel.Win32Exception ex)
					{
						// This one native error code is ignored, and any other start error is
						// rethrown to the caller.
						if (ex.NativeErrorCode != 1223)
							throw;
					}
				}
				_owner.ShowStatus();
			}
		}

		/// <summary>
		/// False when the target is dirty, its output file is missing, or a document, template or
		/// style sheet file was written after the output; for example, a document saved at 10:05
		/// against output written at 10:00 makes it stale.
		/// </summary>
		public bool TargetIsUptodate(D2HTarget target)
		{
			if (target.Dirty)
				return false;

			string filename = target.FileName;
			if(!File.Exists(filename))
				return false;

			DateTime targetTime = new FileInfo(filename).LastWriteTime;
			if(!DocumentsIsUptodate(_owner.Project.Documents, targetTime))
				return false;

			if(!DocumentsIsUptodate(_owner.Project.Templates, targetTime))
				return false;

			if(!DocumentsIsUptodate(_owner.Project.StyleSheets, targetTime))
				return false;

			return true;
		}

		/// <summary>
		/// A missing document file never makes the target stale, since FileInfo reports a fixed
		/// early time for it.
		/// </summary>
		private bool DocumentsIsUptodate(D2HDocumentCollection docs, DateTime time)
		{
			foreach(D2HDocument doc in docs)
			{
				FileInfo fi = new FileInfo(doc.FileName);
				if(fi.LastWriteTime > time)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Looks first in the install folder named by the registry key's default value, then in the
		/// application's startup folder, and returns an empty string when neither holds the
		/// compiler.
		/// </summary>
		public static string GetD2HExecutablePath()
		{
			const string defRegValue = @"software\veltenor\doc-to-help\installation";
			const string execName = "c1d2he.exe";
			
			string result = string.Empty;
			using(RegistryKey key = Registry.LocalMachine.OpenSubKey(defRegValue, false))
			{
				if(key != null)
				{
					result = (string)key.GetValue(string.Empty, string.Empty);
					if(result.Length > 0)
					{
						result = Path.Combine(result, execName);
						if(File.Exists(result))
							return result;
					}
				}
            }        
			result = Path.Combine(Application.StartupPath, execName);
			if(File.Exists(result))
				return result;

			return string.Empty;
		}

		/// <summary>
		/// Creates each missing source folder for the document type; creation errors are swallowed
		/// so the build can go on.
		/// </summary>
		public void CreateSourceFolder(D2HProject project, DocumentType type)
		{
			string[] folders = project.Properties.GetSourceFolders(type, false);
			foreach(string folder in folders)
			{
				if(!Directory.Exists(folder))
				{
					try
					{
						Directory.CreateDirectory(folder);
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// Runs on the build thread: it starts the compiler, groups its output lines into messages
		/// for LogOutput, then waits for the error reader and shows any error text. An exception
		/// marks the build failed, kills the compiler if it is still running and writes a fatal
		/// error.
		/// </summary>
		private void ExecuteProcess(object info)
		{
			Process proc = Process.Start(info as ProcessStartInfo);
			// The error output is read while the compiler runs, so it never blocks on a full pipe.
			string errorsinfo = string.Empty;
			Thread errorReader = new Thread(delegate() { errorsinfo = proc.StandardError.ReadToEnd(); });
			errorReader.IsBackground = true;
			errorReader.Start();
			// Stored only after the reader has started; until then CancelBuild finds no process to
			// act on.
			_buildProcess = proc;
			try
			{				
				string lines = proc.StandardOutput.ReadLine();
				string lastlines = string.Empty;

				// Loops until the process has exited and its output is fully read.
				while(!proc.HasExited || !proc.StandardOutput.EndOfStream)
				{
					//Read lines while string starts with specified tag => D2H:Word:

					while(lines != null && lines.StartsWith("D2H:Word"))
					{
						LogOutput(lines);
						lines = proc.StandardOutput.ReadLine();
					}
					
					//String must be concatenated until it contains D2H
					lastlines = proc.StandardOutput.ReadLine();
					while(lastlines != null && !lastlines.Contains("D2H:"))
					{
						lines += lastlines + "\r\n";
						lastlines = proc.StandardOutput.ReadLine();
					}

					// An empty pending message means the end of the stream and leaves the loop;
					// the last message is logged after it.
					if (!string.IsNullOrEmpty(lines))
					{
						LogOutput(lines);
						lines = lastlines;
					}
					else
						break;
				}

				if (!string.IsNullOrEmpty(lines))
					LogOutput(lines);

				//Show errors
				errorReader.Join();
				if(errorsinfo.Length > 0)
				{
					_owner.MsgBox("errors found:\r\n" + errorsinfo);
				}
			}
			catch(Exception exc)
			{
				_failed = true;
				_output.WriteMessage(Properties.Resources.sBuildFailed);
				if(proc != null && !proc.HasExited)
					proc.Kill();

				_output.WriteError(ErrorType.Fatal, exc.Message, string.Empty, string.Empty, string.Empty);
			}

			// The cancel message is written only when no failure message was written.
			if(_cancel && !this._failed)
				_output.WriteMessage(Properties.Resources.sBuildCanceled);
			this._buildProcess = null;
		}

		/// <summary>
		/// Handles one output record by its prefix and drops text without "D2H:". Error and
		/// unresolved-link records come as several lines, whose parts are held in fields until the
		/// closing line arrives.
		/// </summary>
		private void LogOutput(string line)
		{
			if(string.IsNullOrEmpty(line))
				return;

			// Is not log info
			if (!line.StartsWith("D2H:"))
				return;

			if(line.StartsWith("D2H:log:"))
			{
				_output.WriteMessage(line.Substring(8));
				return;
			}

			// For example, "D2H:progress:3/12" reports 25 percent (3*100/12); a max of zero
			// reports 0, and a value without "/" reports -1.
			if(line.StartsWith("D2H:progress:"))
			{
				line = line.Substring(13);
				int index = line.IndexOf("/");
				if(index > -1)
				{
					int current = int.Parse(line.Substring(0, index));
					int max = int.Parse(line.Substring(index + 1));

					if(max == 0)
						_output.Progress(0);
					else
						_output.Progress((current * 100) / max);
				}
				else
				{
					_output.Progress(-1);
				}
				return;
			}

			// For example, "D2H:fatal error:5:Bad file" writes "Bad file" with code 5; without a
			// number before a colon, the code stays 0.
			if(line.StartsWith("D2H:fatal error:"))
			{
				line = line.Substring(16);
				int sepIndex = line.IndexOf(':');
				int code = 0;
				if (sepIndex > 0)
				{
					code = int.Parse(line.Substring(0, sepIndex));
					line = line.Substring(sepIndex + 1).Trim();
				}

				_failed = true;
				_output.WriteMessage(string.Format(Properties.Resources.sBuildFatalError, line));
				_output.WriteError(ErrorType.Fatal, line, string.Empty, string.Empty, string.Empty, code);
				return;
			}

			// Show messages
			if (line.StartsWith("D2H:show message:"))
			{
				line = line.Substring(17);
				int sepIndex = line.IndexOf(':');
				uint icon = 0;
				if (sepIndex > 0)
				{
					icon = uint.Parse(line.Substring(0, sepIndex));
					line = line.Substring(sepIndex + 1).Trim();
				}

				_output.ShowMessage(line, icon);
				return;
			}

			// Set statusbar text
			if (line.StartsWith("D2H:set status:"))
			{
				// Status updates go through BeginInvoke because this method runs on the build
				// thread.
				if (_owner.InvokeRequired)
				{
					_owner.BeginInvoke(new MethodInvoker(delegate() { _owner.ShowStatus(line.Substring(15)); }));
				}
				else
				{
					_owner.ShowStatus(line.Substring(15));
				}
				return;
			}

			if(line.StartsWith("D2H:log error"))
			{
				if(line.StartsWith("D2H:log error document:"))
				{
					_errDocument = line.Substring(23);
					return;
				}

				if(line.StartsWith("D2H:log error topic:"))
				{
					_errTopic = line.Substring(20);
					return;
				}

				// For example, "D2H:log error message:warning:Missing image" writes a Warning
				// "Missing image" with the stored document and topic; any type other than error or
				// warning becomes Note.
				if(line.StartsWith("D2H:log error message:"))
				{
					line = line.Substring(22);
					int sepIndex = line.IndexOf(':');
					
					string strType = line.Substring(0, sepIndex);
					string message = line.Substring(sepIndex + 1);

					ErrorType type = strType == "error" ? ErrorType.Error
						: strType == "warning" ? ErrorType.Warning : ErrorType.Note;

					_output.WriteError(type, message, _errDocument, _errTopic, string.Empty);
					_errDocument = _errTopic = string.Empty;
					return;
				}
			}

			if(line.StartsWith("D2H:unresolved link"))
			{
				if(line.StartsWith("D2H:unresolved link text"))
				{
					_linkText = line.Substring(25);
					return;
				}

				if(line.StartsWith("D2H:unresolved link style"))
				{
					_linkStyle = line.Substring(26);
					return;
				}

				if(line.StartsWith("D2H:unresolved link topic"))
				{
					_linkTopic = line.Substring(26);
					return;
				}

				// The document line closes a broken-link record, which is then written with the
				// text, topic and style gathered earlier.
				if(line.StartsWith("D2H:unresolved link document"))
				{
					string document = line.Substring(29);
					_output.WriteError(ErrorType.BrokenLink, _linkText, document, _linkTopic, _linkStyle);
					_linkText = _linkStyle = _linkTopic = string.Empty;
					return;
				}
			}
			
			if(line.StartsWith("D2H:succeeded"))
			{
				_output.WriteMessage(Properties.Resources.sBuildSucceeded);
				return;
			}

			// Marks the build failed; the message says canceled when a cancel was requested.
			if(line.StartsWith("D2H:failed"))
			{
				_failed = true;

				if(_cancel)
					_output.WriteMessage(Properties.Resources.sBuildCanceled);
				else
					_output.WriteMessage(Properties.Resources.sBuildFailed);

				return;
			}

			if(line.StartsWith("D2H:exit"))
			{
				return;
			}

			// The reported Word process id is kept so a forced cancel can kill it, and "Word
			// closed" clears it.
			if(line.StartsWith("D2H:Word opened:"))
			{
				_wordProcess = int.Parse(line.Substring(16));
				return;
			}

			if(line.StartsWith("D2H:Word closed:"))
			{
				_wordProcess = 0;
				return;
			}
		}

		/// <summary>
		/// For HtmlHelp targets, refuses a project folder path in which any part starts with a
		/// period. It then creates missing source folders and checks style sheets when the project
		/// has HTML sources or the target is neither HtmlHelp nor Manual, and returns true once
		/// past the period check.
		/// </summary>
		private bool CheckPaths(D2HTarget target)
		{
			if(target.Type == TargetType.HtmlHelp)
			{
				string projPath = Path.GetDirectoryName(_owner.Project.FileName);
				string[] pathParts = projPath.Split(Path.DirectorySeparatorChar);
				foreach(string part in pathParts)
				{
					if(part.StartsWith("."))
					{
						_owner.MsgBox(Properties.Resources.sHtmlDoesntSupportPeriods
							, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return false;
					}
				}
			}

			D2HPropertyCollection setting = _owner.Project.Properties;
			CreateSourceFolder(_owner.Project, DocumentType.Doc);
			CreateSourceFolder(_owner.Project, DocumentType.Media);

			bool hasHtmSource = _owner.Project.Documents.HasDocumentsByType(ProjectDocumentType.Html);
            bool checkCSS = hasHtmSource || !(target.Type == TargetType.HtmlHelp || target.Type == TargetType.Manual);
			if (checkCSS)
			{
				if (target.StyleSheet != null)
					_owner.CheckCSS(target.StyleSheet.FileName);
				
				_owner.CheckInternalCSS();
			}

			return true;
		}

		/// <summary>
		/// For a shared project, asks for confirmation and on Yes removes version control before
		/// the build; Build restores it afterward.
		/// </summary>
		private bool CheckTeamControl(D2HProject project)
		{
			if(!project.IsShared)
				return true;

			DialogResult dr = _owner.MsgBox(Properties.Resources.sBuildSharedProject
				, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

			if(dr == DialogResult.No)
				return false;

			project.Team.RemoveVersionControl(false, true);
			return true;
		}

		/// <summary>
		/// Pumps messages while the build thread runs. Once a cancel or failure is seen, the first
		/// pass records the time, and after cancelByKillDelaySec seconds CancelBuild(true) is
		/// called once to kill Word and the compiler.
		/// </summary>
		private void WaitWhileBuildComplete()
		{
			if(_builder == null)
				return;

			_owner.Focus();
            long time = 0;
			bool canceled = false;
			while(_builder.IsAlive)
			{
                // If build error occurred or just cancel build untill 10 seconds, kill Word application
				if (_cancel || _failed)
				{
					long span;
					if (time == 0)
                    {
						time = DateTime.Now.Ticks;
                    }
                    else if (!canceled)
                    {
						span = DateTime.Now.Ticks - time;
                        if (_wordProcess != -1 && span >= TimeSpan.TicksPerSecond * cancelByKillDelaySec)
                        {
                            this.CancelBuild(true);
							canceled = true;
                        }
                    }
                }
                Application.DoEvents();
                Thread.Sleep(cancelByKillDelaySec);
            }

			_builder.Join();
		}

		/// <summary>
		/// True only when the help v1.0 key has a non-empty LocalStore value; a registry error
		/// counts as not installed.
		/// </summary>
		private bool Help3SystemInstalled()
		{
			bool isInstalled = false;
			RegistryKey key = null;
			try
			{
				key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Help\v1.0");
				if (key != null)
				{
					isInstalled = !string.IsNullOrEmpty(key.GetValue("LocalStore", string.Empty).ToString());
				}
			}
			catch
			{
			}
			finally
			{
				if (key != null)
					key.Close();
			}

			return isInstalled;
		}
	}
}
