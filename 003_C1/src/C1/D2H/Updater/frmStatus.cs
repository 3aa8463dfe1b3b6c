/*
 * Shows a modal dialog that polls the shared Updater every second and displays the download's
 * version, file path, size and percentage. Each button maps to a dialog result that the caller
 * acts on. Background returns OK and Hide returns Abort. Cancel returns Retry while downloading
 * but opens the readme directly once the download is complete. A poll reporting Aborted shows an
 * error box and closes the dialog.
 */
namespace C1.D2H.Updater
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Utils;

	/// <summary>
	/// Download status dialog.
	/// </summary>
	public class frmStatus : System.Windows.Forms.Form
	{
		#region ctor

		public frmStatus()
		{
			InitializeComponent();
		}

		/// <summary>
		/// foreground turns the Hide button into Upgrade, which stays disabled until the download
		/// completes; firstTime decides whether Background is shown.
		/// </summary>
		public frmStatus(Updater updater, bool foreground, bool firstTime)
		{
			_updater = updater;
			_foreground = foreground;
			_firstTime = firstTime;
			InitializeComponent();
		}

		#endregion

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStatus));
			this.label1 = new System.Windows.Forms.Label();
			this.buttonBackground = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonHide = new System.Windows.Forms.Button();
			this.statusPolltimer = new System.Windows.Forms.Timer(this.components);
			this.label2 = new System.Windows.Forms.Label();
			this.lblSize = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(448, 24);
			this.label1.TabIndex = 0;
			// 
			// buttonBackground
			// 
			this.buttonBackground.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonBackground.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonBackground.Location = new System.Drawing.Point(104, 224);
			this.buttonBackground.Name = "buttonBackground";
			this.buttonBackground.Size = new System.Drawing.Size(110, 23);
			this.buttonBackground.TabIndex = 2;
			this.buttonBackground.Text = "Background";
			// 
			// buttonCancel
			// 
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(224, 224);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(110, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonHide
			// 
			this.buttonHide.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.buttonHide.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonHide.Location = new System.Drawing.Point(344, 224);
			this.buttonHide.Name = "buttonHide";
			this.buttonHide.Size = new System.Drawing.Size(110, 23);
			this.buttonHide.TabIndex = 4;
			// 
			// statusPolltimer
			// 
			this.statusPolltimer.Interval = 1000;
			this.statusPolltimer.Tick += new System.EventHandler(this.statusPolltimer_Tick);
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(8, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "File:";
			// 
			// lblSize
			// 
			this.lblSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSize.Location = new System.Drawing.Point(8, 160);
			this.lblSize.Name = "lblSize";
			this.lblSize.Size = new System.Drawing.Size(216, 16);
			this.lblSize.TabIndex = 6;
			this.lblSize.Text = "Size:";
			// 
			// lblVersion
			// 
			this.lblVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblVersion.Location = new System.Drawing.Point(8, 56);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(216, 16);
			this.lblVersion.TabIndex = 7;
			this.lblVersion.Text = "Version:";
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(8, 192);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(448, 16);
			this.progressBar.TabIndex = 8;
			// 
			// txtPath
			// 
			this.txtPath.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtPath.Location = new System.Drawing.Point(8, 104);
			this.txtPath.Multiline = true;
			this.txtPath.Name = "txtPath";
			this.txtPath.ReadOnly = true;
			this.txtPath.Size = new System.Drawing.Size(448, 40);
			this.txtPath.TabIndex = 9;
			// 
			// frmStatus
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(466, 256);
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblSize);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonHide);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonBackground);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmStatus";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "VelteNor Doc-To-Help Live Update";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmStatus_Closing);
			this.Load += new System.EventHandler(this.frmStatus_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonBackground;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonHide;
		private System.Windows.Forms.Timer statusPolltimer;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblSize;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.ProgressBar progressBar;
		private Updater _updater;
		private bool _foreground;
		private System.Windows.Forms.TextBox txtPath;
		private bool _firstTime;

		private void frmStatus_Load(object sender, System.EventArgs e)
		{
			// NB: label layout is designed for english, so before localizing it to other language it might be wise
			// to adapt the design
			Text = Const.UpdateDownloadTitle;
			label1.Text = String.Format(Const.PercentageCompleted, "0");
			buttonCancel.Text = Const.CtxtMenuCancelDownload;
			buttonHide.Text = (_foreground ? Const.CtxtMenuUpgrade : Const.CtxtMenuHideIcon);
			buttonBackground.Visible =_firstTime;

			UpdateProgress();
			statusPolltimer.Enabled = true;
		}

		private void UpdateProgress()
		{
			// Any exception during a poll is swallowed, and the previous texts stay until the next
			// tick.
			try
			{
				int percentage;
				JobState state = _updater.GetState(out percentage, false, JobPriority.Unchanged);

				if (state == JobState.Aborted)
				{
					MessageBox.Show(this, Const.UpdateDownloadFailed, Const.UpdateDownloadTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
					statusPolltimer.Enabled = false;
					// Closing a modal dialog this way sets DialogResult to Cancel, which the
					// caller treats as no action.
					Close();
					return;
				}
				if (_updater.Completed)
					label1.Text = Const.PercentageCompletedDone;
				else
					label1.Text = String.Format(Const.PercentageCompleted, percentage.ToString("d"));

				lblVersion.Text = String.Format(Const.StatusVersion, _updater.Version);
				txtPath.Text = _updater.FilePath;
				lblSize.Text = String.Format(Const.StatusSize, _updater.Size.ToString());
				// The bar only moves forward: after 40, a poll reporting 35 leaves it at 40.
				if (percentage > progressBar.Value)
					progressBar.Value = percentage;

				if (!_updater.Completed)
				{
					buttonCancel.Text = Const.CtxtMenuCancelDownload;
					if (_foreground)
						buttonHide.Enabled = false;
				}
				else
				{
					buttonCancel.Text = Const.ViewReadme;
					// if readme exists enable this button, otherwise disable it
					bool fhasReadme = false;
					try
					{
						// The empty path is tested before File.Exists, and any error leaves the
						// button disabled.
						fhasReadme = (_updater.ReadmePath.Length != 0) && System.IO.File.Exists(_updater.ReadmePath);
					}
					catch{}
					buttonCancel.Enabled = fhasReadme;
					// In foreground mode Upgrade is enabled once the download has completed.
					if (_foreground)
						buttonHide.Enabled = true;
					// After completion Background is hidden, even on a first run.
					buttonBackground.Visible = false;
				}
			}
			catch{}
		}

		private void statusPolltimer_Tick(object sender, System.EventArgs e)
		{
			UpdateProgress();
		}

		private void frmStatus_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Stops polling so no tick runs UpdateProgress against a closing form.
			statusPolltimer.Enabled = false;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			if (_updater.Completed)
			{
				// Once the download is complete the readme opens and the dialog stays open.
				_updater.ViewReadme();
			}
			else
			{
				DialogResult = DialogResult.Retry;
				Close();
			}
		}
	}
}
