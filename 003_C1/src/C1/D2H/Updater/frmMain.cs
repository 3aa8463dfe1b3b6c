/*
 * Runs a hidden process that shows a tray icon for an update download driven by Updater. Main
 * parses the command line and starts an invisible form. On load the form starts the job, builds
 * the tray menu and polls the job state every second to refresh the tooltip, and on completion or
 * failure it shows a balloon and schedules an exit. Two named system mutexes coordinate with other
 * processes and with the status dialog, so polling and opening the dialog are skipped while
 * someone else holds them. ExitApp either arms exitTimer with a delay in seconds or hides the icon
 * and closes the form at once.
 */
namespace C1.D2H.Updater
{
	using System;
	using System.Drawing;
	using System.Threading;
	using System.Windows.Forms;
	using System.Security.Principal;
	using System.Runtime.InteropServices;
	using Utils;

	/// <summary>
	/// Main form
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		#region Shell interface

		[DllImport("shell32.dll", CharSet=CharSet.Auto)]
		private static extern int ShellExecute(IntPtr hwnd, string lpOperation, 
			string lpFile, string lpParameters, string lpDirectory, int nShowCmd);		

		#endregion

		/// <summary>
		/// A single Updater instance that the status dialog also receives, so both poll the same
		/// job.
		/// </summary>
		private Updater _updater = new Updater();
		private NotifyIcon notifyIcon;
		private System.ComponentModel.IContainer components;
		private string _manifestPrefix;
		private int _buildNo;
		private bool _foreground;
		private System.Windows.Forms.Timer statusPollTimer;
		private string _currentVersion;
		private System.Windows.Forms.Timer exitTimer;
		/// <summary>
		/// Makes both balloon methods one-shot, so later polls after completion or failure do not
		/// show a balloon again.
		/// </summary>
		private bool _balloonShown;
		/// <summary>
		/// Set only while the status dialog is open; UpdateTooltip and ShowStatus both check it.
		/// </summary>
		private Form _statusForm;
		private ContextMenu _ctxtMenu;

		// entry point
		public frmMain()
		{
			InitializeComponent();
		}

		public frmMain(string manifestPrefix, int buildNo, string currentVersion, bool foreground)
		{
			_manifestPrefix = manifestPrefix;
			_buildNo = buildNo;
			_currentVersion = currentVersion;
			_foreground = foreground;

			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.statusPollTimer = new System.Windows.Forms.Timer(this.components);
			this.exitTimer = new System.Windows.Forms.Timer(this.components);
			// 
			// notifyIcon
			// 
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Text = "";
			this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
			// 
			// statusPollTimer
			// 
			this.statusPollTimer.Interval = 1000;
			this.statusPollTimer.Tick += new System.EventHandler(this.statusPollTimer_Tick);
			// 
			// exitTimer
			// 
			this.exitTimer.Tick += new System.EventHandler(this.exitTimer_Tick);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1, 1);
			this.ControlBox = false;
			this.Enabled = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMain";
			this.Opacity = 0;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmMain_Load);
		}
		#endregion

		#region Hook to caller

		[STAThread]
		static void Main(string[] args)
		{
			try
			{
				// 0 - prefix
				// 1 - build no
				// 2 - current version
				// 3 - fore|back
				if (args.Length < 4)
				{
					// With fewer than four arguments the process ends silently and shows no form.
					return;
				}

				string sPrefix = args[0];
				// A non-numeric build number throws here and is swallowed by the catch below, so
				// the process exits without any UI.
				int iBuildNo = Int32.Parse(args[1]);
				string sversion = args[2];
				// Any fourth argument other than "fore", compared case-insensitively, selects
				// background mode.
				bool bForeground = (String.Compare(args[3], "fore", true) == 0);

				Application.Run(new frmMain(sPrefix, iBuildNo, sversion, bForeground));
			}
			catch
			{
			}
		}

		#endregion

		#region form eventhandlers

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			exitTimer.Enabled = false;
			statusPollTimer.Enabled = false;

			this.Hide();

			// Starts or resumes the update before the icon appears; the returned state decides
			// below whether an error balloon is shown right away.
			JobState state = _updater.ExecuteInTaskbar(_manifestPrefix, _buildNo, _currentVersion, _foreground);

			notifyIcon.Text = Const.UpdateDownloadTooltip;
			
			// Order matters: ctxtMenu_Popup enables entries by index, 0 for status and 2 for
			// cancel.
			MenuItem[] items = new MenuItem[] {
					new MenuItem(Const.CtxtMenuShowStatus, new System.EventHandler(this.mnuShowStatus_Click)),
					new MenuItem(Const.CtxtMenuHideIcon, new System.EventHandler(this.mnuHideIcon_Click)),
					new MenuItem(Const.CtxtMenuCancelDownload, new System.EventHandler(this.mnuCancelDownload_Click))
				};
			items[0].DefaultItem = true;
			_ctxtMenu = new ContextMenu(items);
			_ctxtMenu.Popup+=new EventHandler(ctxtMenu_Popup);
			this.notifyIcon.ContextMenu = _ctxtMenu;
			notifyIcon.Visible = true;


			switch (state)
			{
				case JobState.Aborted:
					ShowBalloonError();
					break;
				case JobState.Unknown:
					ShowBalloonError();
					break;
			}
		
			UpdateTooltip();
			statusPollTimer.Enabled = true;
		}

		private void statusPollTimer_Tick(object sender, System.EventArgs e)
		{
			UpdateTooltip();
		}

		#endregion

		#region private methods

		/// <summary>
		/// Polls the download state and updates the tray icon.
		/// </summary>
		private void UpdateTooltip()
		{
			int percentage = -1;
			JobState state = JobState.Unknown;

			// This null check is needed because a Windows mutex is re-entrant on its owning
			// thread: while ShowStatus holds the mutex on this thread, the wait below would still
			// succeed.
			if (_statusForm==null)
			{
				// A named mutex shared across processes; the zero-timeout wait only tests whether
				// someone else holds it and is released at once.
				Mutex mutex = new Mutex(false, "{0197c328-0f01-421d-9def-f06d017357b1}");

				// only ask state if main form is not visible
				if (mutex.WaitOne(0, false))
				{
					mutex.ReleaseMutex();

					state = _updater.GetState(out percentage, false, JobPriority.Unchanged);

					switch (state)
					{
						case JobState.Transferring:
						case JobState.Queued:
						case JobState.Connecting:
						case JobState.NotCreated:
						case JobState.Suspended:
						case JobState.TransientError:
							break;
						case JobState.Completed:
							break;
						case JobState.Aborted:
							ShowBalloonError();
							break;
						case JobState.Unknown:
							// With Unknown the tooltip keeps its current text instead of being
							// reset.
							return;
						case JobState.NotStarted:
							HideIcon();
							// With NotStarted there is nothing to track, so the process exits at
							// once.
							return;
					}
				}
			}

			// When polling was skipped, percentage stays -1 and the tooltip falls back to the
			// plain download text.
			SetPercentage(percentage);
			if (percentage == 100 && state == JobState.Completed)
				ShowBalloonComplete();
		}

		private void SetPercentage(int percentage)
		{
			// -1 is the sentinel for no known progress; 42 yields PercentageCompleted filled with
			// "42".
			notifyIcon.Text = (percentage == -1
				? Const.UpdateDownloadTooltip
				: String.Format(Const.PercentageCompleted, percentage.ToString("d")));
		}

		/// <summary>
		/// Show ballon saying the process completed
		/// </summary>
		private void ShowBalloonComplete()
		{
			if (!_balloonShown)
			{
				_balloonShown = true;
				statusPollTimer.Enabled = false;
				NotifyIconBalloon.ShowBalloon(notifyIcon, Const.UpdateDownloadTitle, Const.UpdateDownloadComplete, NotifyIconBalloon.BalloonMessageTypes.Info);
				// ExitApp takes seconds: if Timeout were 5, the app would close after 10 seconds,
				// leaving time to read the Info balloon.
				ExitApp(2*NotifyIconBalloon.Timeout);
			}
		}

		/// <summary>
		/// Show baloon saying the process failed
		/// </summary>
		private void ShowBalloonError()
		{
			if (!_balloonShown)
			{
				_balloonShown = true;
				NotifyIconBalloon.ShowBalloon(notifyIcon, Const.UpdateDownloadTitle, Const.UpdateDownloadFailed, NotifyIconBalloon.BalloonMessageTypes.Error);
			}
			// Runs even when a balloon was already shown, so each call re-arms the exit timer with
			// the full timeout and stops polling.
			ExitApp(NotifyIconBalloon.Timeout);
		}
		
		/// <summary>
		/// Shows the progress form
		/// </summary>
		private void ShowStatus()
		{
			Mutex asyncMutex = new Mutex(false, "{0197c328-0f01-421d-9def-f06d017357b1}");

			// Does nothing while another holder owns the mutex.
			if (!asyncMutex.WaitOne(0, false))
			{
				return;
			}

			try
			{
				if (_statusForm!=null)
				{
					// window is opened, activate it
					_statusForm.Activate();
					return;
				}

				Mutex showMutex = new Mutex(false, "{9496d866-e481-40ac-9e00-5c0e63252323}");

				// if this mutex is not acquired, another instance is show no need to continue
				if (!showMutex.WaitOne(0, false))
				{
					return;
				}

				try
				{
					// stop the poll timer ..
					bool enableExit = exitTimer.Enabled;
					exitTimer.Enabled = false;
					statusPollTimer.Enabled=false;
					SetPercentage(-1);
					DialogResult res;
					frmStatus statusForm = new frmStatus(_updater, false, false);
					_statusForm = statusForm;
					// Blocks until the dialog closes; meanwhile _statusForm makes UpdateTooltip
					// skip polling.
					res = statusForm.ShowDialog();
					statusForm.Dispose();
					_statusForm = null;
					switch (res)
					{
						case DialogResult.Retry: // cancel or read me
							// Checked after the dialog closes, so a download that finished in the
							// meantime opens the readme instead of being cancelled.
							if (_updater.Completed)
								ViewReadme();
							else
								CancelDownload();
							break;
						case DialogResult.Abort: // hide
							HideIcon();
							break;
						default:
							break;
					}

					// and enable it back
					exitTimer.Enabled = enableExit;
					// Polling resumes only when no delayed exit is pending, because a scheduled
					// exit expects the poll timer to stay off.
					if (!enableExit)
					{
						statusPollTimer.Enabled=true;
					}
				}
				catch
				{
				}
				finally
				{
					// The two mutexes are released in reverse order of acquisition, even if the
					// dialog throws.
					showMutex.ReleaseMutex();
				}
			}
			finally
			{
				asyncMutex.ReleaseMutex();
			}
		}

		private void ViewReadme()
		{
			try
			{
				// Show command 1 opens the readme in a normal window; any exception is swallowed.
				ShellExecute(IntPtr.Zero, "open", _updater.ReadmePath, null, null, 1);
			}
			catch
			{
			}
		}

		private void CancelDownload()
		{
			// Polling stops before the cancel so no tick reads the job while it is being
			// cancelled; the process then exits with no delay.
			statusPollTimer.Enabled = false;
			_updater.CancelDownload();
			ExitApp(0);
		}

		private void HideIcon()
		{
			statusPollTimer.Enabled = false;
			// otherwise the timer would explode and hide it
			ExitApp(0);
		}
		#endregion

		#region Form's controls eventhandlerst

		private void notifyIcon_DoubleClick(object sender, System.EventArgs e)
		{
			ShowStatus();
		}

		private void mnuShowStatus_Click(object sender, System.EventArgs e)
		{
			ShowStatus();
		}

		private void mnuHideIcon_Click(object sender, System.EventArgs e)
		{
			HideIcon();
		}
		
		private void mnuCancelDownload_Click(object sender, System.EventArgs e)
		{
			CancelDownload();
		}
		#endregion

		#region exit
		private void ExitApp(int timeout)
		{
			// balloon took longer to disappear and it timed out right after showing
			// however the Info balloon would not go away at all
			if (timeout > 0)
			{
				// The timeout is in seconds, so 3 becomes an Interval of 3000 ms.
				exitTimer.Interval = timeout*1000;
				exitTimer.Enabled = true;
				statusPollTimer.Enabled = false;
			}
			else
			{
				exitTimer.Enabled = false;
				statusPollTimer.Enabled = false;
				notifyIcon.Visible = false;
				// Mono ignores Close on a disabled form
				Enabled = true;
				Close();
			}
		}

		private void exitTimer_Tick(object sender, System.EventArgs e)
		{
			// Runs once the delay elapses; passing 0 takes the immediate-close branch.
			ExitApp(0);
		}

		#endregion

		private void ctxtMenu_Popup(object sender, System.EventArgs e)
		{
			Mutex showMutex = new Mutex(false, "{0197c328-0f01-421d-9def-f06d017357b1}");
			// Despite its name, acquired is true when the wait fails, meaning another holder owns
			// the mutex; then Show status and Cancel are disabled.
			bool acquired = !showMutex.WaitOne(0, false);
			
			try
			{
				_ctxtMenu.MenuItems[0].Enabled = !acquired;     // status
				_ctxtMenu.MenuItems[2].Enabled = !_updater.Completed && !acquired; // cancel
			}
			finally
			{
				// Released only when this call obtained the mutex, since releasing an unowned
				// mutex throws.
				if (!acquired)
					showMutex.ReleaseMutex();
			}
		}

	}
}
