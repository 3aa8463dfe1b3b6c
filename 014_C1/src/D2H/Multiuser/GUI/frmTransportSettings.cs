/*
 * Dialog for editing the team project folder and the credentials held in a transport settings
 * object. The settings constructor copies the values into the controls. OK checks that the folder
 * is filled in, writes the controls back into the same object and closes with OK. Checking Windows
 * authentication disables the domain, user and password fields and their labels.
 */
namespace C1.D2H.Multiuser.GUI
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO.IsolatedStorage;
	using System.Security.Cryptography;

	internal class frmTransportSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button bCancel;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.CheckBox cUseWindowsAuthentication;
		private System.Windows.Forms.TextBox eDomain;
		private System.Windows.Forms.TextBox eUser;
		private System.Windows.Forms.TextBox ePassword;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox eRemoteFolder;
		private System.Windows.Forms.Label labelDomain;
		private System.Windows.Forms.Label labelUser;
		private System.Windows.Forms.Label labelPassword;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Edited in place when OK is accepted. Only the settings constructor assigns it.
		/// </summary>
		private TransportSettings _Settings;

		public frmTransportSettings()
		{
			InitializeComponent();
			Font = C1.Util.UIUtils.GetDefaultFont();
		}

		public frmTransportSettings(TransportSettings settings)
		{
			_Settings = settings;
			InitializeComponent();
			Font = C1.Util.UIUtils.GetDefaultFont();
			SetupSettings(_Settings);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			bCancel = new System.Windows.Forms.Button();
			bOk = new System.Windows.Forms.Button();
			cUseWindowsAuthentication = new System.Windows.Forms.CheckBox();
			eDomain = new System.Windows.Forms.TextBox();
			labelDomain = new System.Windows.Forms.Label();
			eUser = new System.Windows.Forms.TextBox();
			labelUser = new System.Windows.Forms.Label();
			labelPassword = new System.Windows.Forms.Label();
			ePassword = new System.Windows.Forms.TextBox();
			label1 = new System.Windows.Forms.Label();
			eRemoteFolder = new System.Windows.Forms.TextBox();
			SuspendLayout();
			// 
			// bCancel
			// 
			bCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			bCancel.DialogResult = DialogResult.Cancel;
			bCancel.Location = new System.Drawing.Point(306, 208);
			bCancel.Name = "bCancel";
			bCancel.Size = new System.Drawing.Size(75, 23);
			bCancel.TabIndex = 6;
			bCancel.Text = "Cancel";
			// 
			// bOk
			// 
			bOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			bOk.Location = new System.Drawing.Point(218, 208);
			bOk.Name = "bOk";
			bOk.Size = new System.Drawing.Size(75, 23);
			bOk.TabIndex = 5;
			bOk.Text = "OK";
			bOk.Click += new System.EventHandler(bOk_Click);
			// 
			// cUseWindowsAuthentication
			// 
			cUseWindowsAuthentication.Location = new System.Drawing.Point(136, 48);
			cUseWindowsAuthentication.Name = "cUseWindowsAuthentication";
			cUseWindowsAuthentication.Size = new System.Drawing.Size(248, 24);
			cUseWindowsAuthentication.TabIndex = 1;
			cUseWindowsAuthentication.Text = "Use Windows Authentication";
			cUseWindowsAuthentication.CheckedChanged += new System.EventHandler(cUseWindowsAuthentication_CheckedChanged);
			// 
			// eDomain
			// 
			eDomain.Location = new System.Drawing.Point(136, 88);
			eDomain.Name = "eDomain";
			eDomain.Size = new System.Drawing.Size(248, 20);
			eDomain.TabIndex = 2;
			// 
			// labelDomain
			// 
			labelDomain.Location = new System.Drawing.Point(64, 88);
			labelDomain.Name = "labelDomain";
			labelDomain.Size = new System.Drawing.Size(56, 23);
			labelDomain.TabIndex = 54;
			labelDomain.Text = "Domain:";
			labelDomain.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// eUser
			// 
			eUser.Location = new System.Drawing.Point(136, 128);
			eUser.Name = "eUser";
			eUser.Size = new System.Drawing.Size(248, 20);
			eUser.TabIndex = 3;
			// 
			// labelUser
			// 
			labelUser.Location = new System.Drawing.Point(64, 128);
			labelUser.Name = "labelUser";
			labelUser.Size = new System.Drawing.Size(56, 23);
			labelUser.TabIndex = 53;
			labelUser.Text = "User:";
			labelUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelPassword
			// 
			labelPassword.Location = new System.Drawing.Point(48, 168);
			labelPassword.Name = "labelPassword";
			labelPassword.Size = new System.Drawing.Size(72, 23);
			labelPassword.TabIndex = 52;
			labelPassword.Text = "Password:";
			labelPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ePassword
			// 
			ePassword.Location = new System.Drawing.Point(136, 168);
			ePassword.Name = "ePassword";
			ePassword.PasswordChar = '*';
			ePassword.Size = new System.Drawing.Size(248, 20);
			ePassword.TabIndex = 4;
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(16, 16);
			label1.Name = "label1";
			label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			label1.Size = new System.Drawing.Size(104, 23);
			label1.TabIndex = 1;
			label1.Text = "Team Project Folder:";
			label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// eRemoteFolder
			// 
			eRemoteFolder.Location = new System.Drawing.Point(136, 16);
			eRemoteFolder.Name = "eRemoteFolder";
			eRemoteFolder.Size = new System.Drawing.Size(248, 20);
			eRemoteFolder.TabIndex = 0;
			// 
			// frmTransportSettings
			// 
			AcceptButton = bOk;
			AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = bCancel;
			ClientSize = new System.Drawing.Size(402, 248);
			Controls.Add(bCancel);
			Controls.Add(bOk);
			Controls.Add(eDomain);
			Controls.Add(labelDomain);
			Controls.Add(eUser);
			Controls.Add(labelUser);
			Controls.Add(labelPassword);
			Controls.Add(ePassword);
			Controls.Add(label1);
			Controls.Add(eRemoteFolder);
			Controls.Add(cUseWindowsAuthentication);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmTransportSettings";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Web Repository Settings";
			ResumeLayout(false);
			PerformLayout();

		}
		#endregion
		/// <summary>
		/// Domain is always written, but user and password only when Windows authentication is off.
		/// With it on, the object keeps its earlier user and password.
		/// </summary>
		private void FillSettings(TransportSettings settings)
		{
			settings.RemoteFolder = eRemoteFolder.Text;
			settings.Domain = eDomain.Text;
			settings.WindowsIntegratedAuthentication = cUseWindowsAuthentication.Checked;
			if (!settings.WindowsIntegratedAuthentication)
			{
				settings.User = eUser.Text;
				settings.Password = ePassword.Text;
			}
		}

		/// <summary>
		/// When the flag is true, changing Checked fires CheckedChanged, which disables the
		/// credential fields. When it is false, no event fires and the fields keep their default
		/// enabled state.
		/// </summary>
		private void SetupSettings(TransportSettings settings)
		{
			eRemoteFolder.Text = settings.RemoteFolder;
			eDomain.Text = settings.Domain;
			cUseWindowsAuthentication.Checked = settings.WindowsIntegratedAuthentication;
			if (!settings.WindowsIntegratedAuthentication)
			{
				eUser.Text = settings.User;
				ePassword.Text = settings.Password;
			}
		}

		private void cUseWindowsAuthentication_CheckedChanged(object sender, System.EventArgs e)
		{
			bool useWinAuth = cUseWindowsAuthentication.Checked;
			eDomain.Enabled = !useWinAuth;
			eUser.Enabled = !useWinAuth;
			ePassword.Enabled = !useWinAuth;
			labelDomain.Enabled = !useWinAuth;
			labelUser.Enabled = !useWinAuth;
			labelPassword.Enabled = !useWinAuth;
		}

		private void bOk_Click(object sender, System.EventArgs e)
		{
			bool isCorrect = true;
			// An empty folder gets focus and a message. DialogResult is left unset, so the dialog
			// stays open.
			if (eRemoteFolder.Text == "")
			{
				eRemoteFolder.Focus();
				MessageBox.Show(Const.RemoteFolderRequired, Const.MsgBoxCaption);
				isCorrect = false;
			}
			if (isCorrect)
			{
				FillSettings(_Settings);
				// bOk has no DialogResult of its own, so the dialog closes only here, after
				// validation passes.
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
