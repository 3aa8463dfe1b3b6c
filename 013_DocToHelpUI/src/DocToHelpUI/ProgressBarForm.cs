using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The progress dialog ProgressForm shows on its own thread: a message, a bar and (when
	/// allowed) a Cancel button. It closes only when AllowClose is set. While the bar waits for
	/// the next step it creeps towards NextPosition, one percent per StepTime milliseconds.
	/// </summary>
	public class ProgressBarForm : Form
	{
		private const int GWL_HWNDPARENT = -8;

		[DllImport("user32.dll")]
		private static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

		private Label _lblStatus;
		private ProgressBar _progressBar;
		private Button _btnCancel;
		private Timer _timer;
		private bool _cancelled;
		private bool _allowClose;
		private bool _lockActivation;
		private int _nextPosition;

		public ProgressBarForm()
		{
			_lblStatus = new Label();
			_progressBar = new ProgressBar();
			_btnCancel = new Button();
			_timer = new Timer();
			SuspendLayout();
			_lblStatus.AutoEllipsis = true;
			_lblStatus.Location = new Point(12, 12);
			_lblStatus.Size = new Size(360, 20);
			_progressBar.Location = new Point(12, 38);
			_progressBar.Size = new Size(360, 18);
			_progressBar.Maximum = ProgressForm.MaxProgressValue;
			_btnCancel.Location = new Point(297, 66);
			_btnCancel.Size = new Size(75, 23);
			_btnCancel.Text = "Cancel";
			_btnCancel.Visible = false;
			_btnCancel.Click += delegate { _cancelled = true; _btnCancel.Enabled = false; };
			_timer.Interval = 200;
			_timer.Tick += new EventHandler(_timer_Tick);
			ClientSize = new Size(384, 100);
			Controls.Add(_lblStatus);
			Controls.Add(_progressBar);
			Controls.Add(_btnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = Properties.Resources.sApplicationName;
			ResumeLayout(false);
		}

		#region properties

		public bool AllowCancel
		{
			get { return _btnCancel.Visible; }
			set { _btnCancel.Visible = value; }
		}

		public bool Cancelled
		{
			get { return _cancelled; }
		}

		/// <summary>
		/// Set just before Close: the dialog refuses any other closing.
		/// </summary>
		public bool AllowClose
		{
			get { return _allowClose; }
			set { _allowClose = value; }
		}

		/// <summary>
		/// While set, the dialog's own activation handling is skipped (its parent brings it up).
		/// </summary>
		public bool LockActivation
		{
			get { return _lockActivation; }
			set { _lockActivation = value; }
		}

		/// <summary>
		/// The position the bar moves towards until the next ShowStatus.
		/// </summary>
		public int NextPosition
		{
			get { return _nextPosition; }
			set { _nextPosition = Math.Max(0, Math.Min(ProgressForm.MaxProgressValue, value)); }
		}

		/// <summary>
		/// Milliseconds per percent while the bar creeps towards NextPosition (0: it doesn't).
		/// </summary>
		public int StepTime
		{
			get { return _timer.Enabled ? _timer.Interval : 0; }
			set
			{
				_timer.Enabled = value > 0;
				if (value > 0)
					_timer.Interval = value;
			}
		}

		/// <summary>
		/// Makes the dialog owned by the window (it stays above it).
		/// </summary>
		public IntPtr OwnerHandle
		{
			set
			{
				try
				{
					SetWindowLong(Handle, GWL_HWNDPARENT, value);
				}
				catch (EntryPointNotFoundException)
				{
					// no user32 (Mono on Linux): the dialog stays unowned, as where the call fails
				}
			}
		}

		#endregion

		public void ShowStatus(string info)
		{
			_lblStatus.Text = info;
		}

		public void ShowStatus(int position)
		{
			_progressBar.Value = Math.Max(0, Math.Min(ProgressForm.MaxProgressValue, position));
		}

		protected override void OnActivated(EventArgs e)
		{
			if (!_lockActivation)
				base.OnActivated(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (!_allowClose)
				e.Cancel = true;
			base.OnFormClosing(e);
		}

		private void _timer_Tick(object sender, EventArgs e)
		{
			if (_progressBar.Value < _nextPosition)
				_progressBar.Value++;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
