namespace C1.D2H.Updater
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Fetches the manifest from the server while showing progress: OK once it is there, Retry when
	/// the server cannot be reached or the download fails, Abort when the user cancels.
	/// </summary>
	internal class frmProgress : Form
	{
		private Updater _updater;
		private Timer _timer = new Timer();

		public frmProgress(Updater updater)
		{
			_updater = updater;
			Text = Const.UpdateDownloadTitle;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(466, 80);
			ProgressBar progressBar = new ProgressBar();
			progressBar.SetBounds(8, 16, 450, 16);
			progressBar.Style = ProgressBarStyle.Marquee;
			Button buttonCancel = new Button();
			buttonCancel.SetBounds(364, 48, 94, 23);
			buttonCancel.Text = "Cancel";
			buttonCancel.Click += delegate { _updater.CancelManifest(); Finish(DialogResult.Abort); };
			Controls.AddRange(new Control[] {progressBar, buttonCancel});
			_timer.Interval = 500;
			_timer.Tick += delegate { Poll(); };
			Load += delegate { _updater.RefreshManifest(); _timer.Enabled = true; };
		}

		private void Poll()
		{
			int percentage;
			if (!_updater.Connected)
			{
				Finish(DialogResult.Retry);
				return;
			}
			switch (_updater.GetState(out percentage, true, JobPriority.Foreground))
			{
				case JobState.Completed:
					Finish(DialogResult.OK);
					break;
				case JobState.Aborted:
				case JobState.NotStarted:
					Finish(DialogResult.Retry);
					break;
			}
		}

		private void Finish(DialogResult result)
		{
			_timer.Enabled = false;
			DialogResult = result;
		}
	}
}
