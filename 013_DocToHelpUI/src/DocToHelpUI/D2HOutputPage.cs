/*
 * Hosts a build log page and an errors-and-unresolved-links page in a bottom-tabbed inner tab
 * control, and passes build start, end, cancel, messages, progress and errors on to them. Each
 * public relay method that is called off the UI thread re-posts itself with BeginInvoke and
 * returns at once, so a build thread never blocks on the UI. After Load it follows the main form's
 * project events. Both pages are cleared only when a refresh is pending, the page is visible and a
 * project is loaded, and the file name is then recorded so a reload of the same file keeps the
 * log.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Security.Permissions;
using Microsoft.Win32;


using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	[ToolboxItem(false)]
	public class D2HOutputPage : DragTabPage, IOutput, IBuildProcess, IBuildLog, IErrorLog, IPersistMoniker
	{
		/// <summary>
		/// The inner tab control is this page's Parent, which SelectTab relies on to change the
		/// selected tab.
		/// </summary>
		BuildLogPage _buildLog;
		ErrorsAndUnresolvedLinksPage _errors;
		
		/// <summary>
		/// Starts true so that the first time the page is visible with a loaded project, ClearLog
		/// empties both child pages.
		/// </summary>
		bool _needRefresh = true;
		/// <summary>
		/// Project file name recorded at the last clear, compared when the project's file name
		/// changes.
		/// </summary>
		string _logFile;
		
		#region Init
		
		public D2HOutputPage()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			Padding = new Padding(2, 2, 2, 4);
			
			C1.Util.Logger.WriteLog("Create DragTabControl");
			
			DragTabControl tabControl = new DragTabControl();			
			tabControl.ShowCloseButton = false;
			tabControl.ShowTabSelectionButton = false;
			tabControl.ShowImagesOnTabs = true;
			tabControl.TabPosition = TabPosition.Bottom;
			tabControl.Padding = Padding.Empty;
			tabControl.Dock = DockStyle.Fill;
			
			Controls.Add(tabControl);
			
			C1.Util.Logger.WriteLog("Create BuildLogPage");
			
			_buildLog = new BuildLogPage();
			
			C1.Util.Logger.WriteLog("Create ErrorsAndUnresolvedLinksPage");
			
			_errors = new ErrorsAndUnresolvedLinksPage();
						
			tabControl.TabPages.Add(_buildLog);
			tabControl.TabPages.Add(_errors);

			Text = Properties.Resources.sOutputPage;
			Image = Properties.Resources.OutputPageIcon;
			
			BackColor = Color.Transparent;
			
			TabVisible = false;
			

			Name = "D2HOutputPage";
		}

		public void BeginBuild()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new BeginBuildHandler(BeginBuild));
				return;
			}
			
			_buildLog.BeginBuild();
			_errors.BeginBuild();
		}
		public void EndBuild()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EndBuildHandler(EndBuild));
				return;
			}
			
			_buildLog.EndBuild();
			_errors.EndBuild();
		}
		public void CancelBuildSignaled(bool byKill)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(delegate(){CancelBuildSignaled(byKill);}));
				return;
			}
			
			// The build log is told of every cancel, but the errors page only when the cancel was
			// by kill.
			_buildLog.CancelBuildSignaled();
			if (byKill) _errors.CancelBuildSignaled();
		}

		public void ShowMessage(string str, uint type)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ShowMessageHandler(ShowMessage), new object[] { str, type });
				return;
			}
			
			// The numeric type is cast straight to MessageBoxIcon, so a caller passes that enum's
			// value, e.g. 16 for Error.
			MessageBox.Show(this, str, Properties.Resources.sApplicationName, MessageBoxButtons.OK,
			                (MessageBoxIcon)type);
		}
		public void WriteMessage(string str)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new WriteMessageHandler(WriteMessage), new object[] { str });
				return;
			}
			
			_buildLog.WriteMessage(str);
		}
		public void Progress(int delta)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ProgressHandler(Progress), new object[] { delta });
				return;
			}
			
			_buildLog.Progress(delta);
		}
		public void WriteError(ErrorType type, string error, string document, string topic, string style)
		{
			// Errors reported without a code are stored with code 0.
			WriteError(type, error, document, topic, style, 0);
		}
		public void WriteError(ErrorType type, string error, string document, string topic, string style, int code)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new WriteErrorHandler(WriteError), new object[] { type, error, document, topic, style, code});
				return;
			}
			
			_errors.WriteError(type, error, document, topic, style, code);
		}
		
		/// <summary>
		/// Pages were added build log first, so index 0 selects the log and 1 the errors page;
		/// OnGotFocus then focuses the selected one.
		/// </summary>
		public void SelectTab(int index)
		{
			((DragTabControl)_buildLog.Parent).SelectedIndex = index;
			OnGotFocus(EventArgs.Empty);
		}
		
		void IPersistMoniker.Load()
		{
			D2HProject project = D2HMainForm.FindMainForm().Project;
			project.FileNameChanged += new EventHandler(Project_FileNameChanged);
			project.ActiveTargetChanged += new EventHandler(Project_ActiveTargetChanged);

			((IPersistMoniker)_buildLog).Load();
			((IPersistMoniker)_errors).Load();
		}
		void IPersistMoniker.Save()
		{
			((IPersistMoniker)_buildLog).Save();
			((IPersistMoniker)_errors).Save();
		}
		
		#endregion

		#region Events
		
		protected override void OnGotFocus(EventArgs e)
		{
			if (_buildLog.IsSelected) 
				_buildLog.Focus();
			else 
				_errors.Focus();
			
			base.OnGotFocus (e);
		}
		/// <summary>
		/// Every show or hide tries a clear, but ClearLog does nothing while hidden, so a pending
		/// refresh waits until the page is shown.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			ClearLog();

			base.OnVisibleChanged(e);
		}
		
		void Project_FileNameChanged(object sender, EventArgs e)
		{
			// With no project loaded, the clear is deferred by marking it pending.
			if (!D2HMainForm.FindMainForm().Project.IsLoaded) {
				_needRefresh = true;
				return;
			}
			
			// the same project reloaded (after a build) keeps its log
			if (D2HMainForm.FindMainForm().Project.FileName == _logFile)
				_needRefresh = false;
			// A different file name leaves _needRefresh as it was, so this clears only if a
			// refresh was already pending.
			ClearLog();
		}
		void Project_ActiveTargetChanged(object sender, EventArgs e)
		{
			// A target change always forces a clear, even for the same file.
			_needRefresh = true;
			ClearLog();
		}

		void ClearLog()
		{
			// If any condition fails, nothing is cleared and _needRefresh stays set for a later
			// visibility or project event.
			if (_needRefresh && Visible && D2HMainForm.FindMainForm().Project.IsLoaded) {
				_buildLog.ClearLog();
				_errors.ForceRefresh = true;
				_errors.RefreshData();
				_needRefresh = false;
				// Recorded so Project_FileNameChanged can tell a reload of this same file.
				_logFile = D2HMainForm.FindMainForm().Project.FileName;
            }
		}
		
		#endregion
	}
}
