/*
 * A modal dialog that lets the user pick a team project, either as a project file in a shared
 * folder or as a URL on a web repository with optional credentials. The constructor fills the two
 * combo boxes from the recent-projects list and then loads the passed settings into the controls.
 * Clicking OK checks the active mode and, only when the input is valid, writes the choices back
 * into that same settings object, which the caller then reads through Settings. The radio buttons
 * swap the visible panel, and choosing the last shared-project entry opens a file picker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;


namespace C1.D2H.Multiuser.AdminUtil
{
    /// <summary>
    /// Summary description for frmLoadRemoteProject.
    /// </summary>
    internal class frmLoadRemoteProject : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button bCancel;
        private System.Windows.Forms.Button bOk;
        private System.Windows.Forms.FolderBrowserDialog fbdialogLocalFolder;
        private System.Windows.Forms.CheckBox cUseWindowsAuthentication;
        private System.Windows.Forms.TextBox eDomain;
        private System.Windows.Forms.TextBox eUser;
        private System.Windows.Forms.TextBox ePassword;
        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbProjectUrl;
		private System.Windows.Forms.Label lDomain;
		private System.Windows.Forms.Label lUser;
		private System.Windows.Forms.Label lPassword;
		private System.Windows.Forms.Panel pnlWebDav;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rdtnRepositorySharedFolder;
		private System.Windows.Forms.RadioButton rbtnRepositoryWebDav;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cbSharedProject;
		private System.Windows.Forms.Panel panel2;
		private Panel pnlShared;
        
	    /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The caller's settings object, which FillSettings changes in place, so Settings returns
		/// the caller's own instance.
		/// </summary>
		private TransportSettingsWithProjectName _Settings;


        /// <summary>
        /// Builds and localizes the controls only; no recent projects or settings are loaded.
        /// </summary>
        public frmLoadRemoteProject()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Font = C1.Util.UIUtils.GetDefaultFont();
            C1.Util.Localization.C1Localizer.LocalizeInheritedForm(this, components);

        }

		/// <summary>
		/// SetupRepository runs before SetupSettings, so the stored settings override the first
		/// recent URL and shared entry that SetupRepository preselects.
		/// </summary>
		public frmLoadRemoteProject(TransportSettingsWithProjectName settings, RecentProjectsRepository repository,
            bool recent)
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();

            this.Font = C1.Util.UIUtils.GetDefaultFont();
            C1.Util.Localization.C1Localizer.LocalizeInheritedForm(this, components);
            _Settings = settings;
            SetupRepository(repository);
            SetupSettings(_Settings);
            // When recent is false and remote entries exist, the credentials of the currently
            // selected recent URL, if any, overwrite those copied from the settings.
            if (!recent && cbProjectUrl.Items.Count > 0)
            {
                OnSelectedRecentItem();
            }
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
				private void InitializeComponent()
        {
            bCancel = new System.Windows.Forms.Button();
            bOk = new System.Windows.Forms.Button();
            fbdialogLocalFolder = new System.Windows.Forms.FolderBrowserDialog();
            cUseWindowsAuthentication = new System.Windows.Forms.CheckBox();
            eDomain = new System.Windows.Forms.TextBox();
            lDomain = new System.Windows.Forms.Label();
            eUser = new System.Windows.Forms.TextBox();
            lUser = new System.Windows.Forms.Label();
            lPassword = new System.Windows.Forms.Label();
            ePassword = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            cbProjectUrl = new System.Windows.Forms.ComboBox();
            pnlWebDav = new System.Windows.Forms.Panel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            rbtnRepositoryWebDav = new System.Windows.Forms.RadioButton();
            rdtnRepositorySharedFolder = new System.Windows.Forms.RadioButton();
            pnlShared = new Panel();
            cbSharedProject = new System.Windows.Forms.ComboBox();
            label6 = new System.Windows.Forms.Label();
            panel2 = new System.Windows.Forms.Panel();
            pnlWebDav.SuspendLayout();
            groupBox1.SuspendLayout();
            pnlShared.SuspendLayout();
            panel2.SuspendLayout();
            SuspendLayout();
            //
            // bCancel
            //
            bCancel.Anchor = (AnchorStyles) (AnchorStyles.Bottom | AnchorStyles.Right);
            bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            bCancel.FlatStyle = FlatStyle.System;
            bCancel.Location = new System.Drawing.Point(295, 264);
            bCancel.Name = "bCancel";
            bCancel.Size = new System.Drawing.Size(75, 23);
            bCancel.TabIndex = 210;
            bCancel.Text = "Cancel";
            //
            // bOk
            //
            bOk.Anchor = (AnchorStyles) (AnchorStyles.Bottom | AnchorStyles.Right);
            bOk.FlatStyle = FlatStyle.System;
            bOk.Location = new System.Drawing.Point(207, 264);
            bOk.Name = "bOk";
            bOk.Size = new System.Drawing.Size(75, 23);
            bOk.TabIndex = 200;
            bOk.Text = "OK";
            bOk.Click += new System.EventHandler(bOk_Click);
            //
            // cUseWindowsAuthentication
            //
            cUseWindowsAuthentication.FlatStyle = FlatStyle.System;
            cUseWindowsAuthentication.Location = new System.Drawing.Point(104, 56);
            cUseWindowsAuthentication.Name = "cUseWindowsAuthentication";
            cUseWindowsAuthentication.Size = new System.Drawing.Size(248, 24);
            cUseWindowsAuthentication.TabIndex = 30;
            cUseWindowsAuthentication.Text = "Use Windows Authentication";
            cUseWindowsAuthentication.CheckedChanged += new System.EventHandler(cUseWindowsAuthentication_CheckedChanged);
            //
            // eDomain
            //
            eDomain.Location = new System.Drawing.Point(104, 88);
            eDomain.Name = "eDomain";
            eDomain.Size = new System.Drawing.Size(248, 20);
            eDomain.TabIndex = 40;
            //
            // lDomain
            //
            lDomain.FlatStyle = FlatStyle.System;
            lDomain.Location = new System.Drawing.Point(40, 88);
            lDomain.Name = "lDomain";
            lDomain.Size = new System.Drawing.Size(56, 23);
            lDomain.TabIndex = 63;
            lDomain.Text = "Domain:";
            lDomain.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // eUser
            //
            eUser.Location = new System.Drawing.Point(104, 128);
            eUser.Name = "eUser";
            eUser.Size = new System.Drawing.Size(248, 20);
            eUser.TabIndex = 50;
            //
            // lUser
            //
            lUser.FlatStyle = FlatStyle.System;
            lUser.Location = new System.Drawing.Point(40, 128);
            lUser.Name = "lUser";
            lUser.Size = new System.Drawing.Size(56, 23);
            lUser.TabIndex = 62;
            lUser.Text = "User:";
            lUser.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // lPassword
            //
            lPassword.FlatStyle = FlatStyle.System;
            lPassword.Location = new System.Drawing.Point(32, 168);
            lPassword.Name = "lPassword";
            lPassword.Size = new System.Drawing.Size(64, 23);
            lPassword.TabIndex = 61;
            lPassword.Text = "Password:";
            lPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // ePassword
            //
            ePassword.Location = new System.Drawing.Point(104, 168);
            ePassword.Name = "ePassword";
            ePassword.PasswordChar = '*';
            ePassword.Size = new System.Drawing.Size(248, 20);
            ePassword.TabIndex = 60;
            //
            // label1
            //
            label1.FlatStyle = FlatStyle.System;
            label1.Location = new System.Drawing.Point(8, 16);
            label1.Name = "label1";
            label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            label1.Size = new System.Drawing.Size(88, 23);
            label1.TabIndex = 60;
            label1.Text = "Team Project:";
            label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // cbProjectUrl
            //
            cbProjectUrl.Location = new System.Drawing.Point(104, 16);
            cbProjectUrl.Name = "cbProjectUrl";
            cbProjectUrl.Size = new System.Drawing.Size(248, 21);
            cbProjectUrl.TabIndex = 10;
            cbProjectUrl.SelectedIndexChanged += new System.EventHandler(cbProjectUrl_SelectedIndexChanged);
            //
            // pnlWebDav
            //
            pnlWebDav.Controls.Add(cUseWindowsAuthentication);
            pnlWebDav.Controls.Add(eDomain);
            pnlWebDav.Controls.Add(lDomain);
            pnlWebDav.Controls.Add(eUser);
            pnlWebDav.Controls.Add(lUser);
            pnlWebDav.Controls.Add(lPassword);
            pnlWebDav.Controls.Add(ePassword);
            pnlWebDav.Controls.Add(label1);
            pnlWebDav.Controls.Add(cbProjectUrl);
            pnlWebDav.Dock = System.Windows.Forms.DockStyle.Left;
            pnlWebDav.Location = new System.Drawing.Point(0, 0);
            pnlWebDav.Name = "pnlWebDav";
            pnlWebDav.Size = new System.Drawing.Size(168, 206);
            pnlWebDav.TabIndex = 211;
            pnlWebDav.Visible = false;
            //
            // groupBox1
            //
            groupBox1.Controls.Add(rbtnRepositoryWebDav);
            groupBox1.Controls.Add(rdtnRepositorySharedFolder);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            groupBox1.FlatStyle = FlatStyle.System;
            groupBox1.Location = new System.Drawing.Point(2, 2);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(372, 48);
            groupBox1.TabIndex = 213;
            groupBox1.TabStop = false;
            groupBox1.Text = "Repository Type";
            //
            // rbtnRepositoryWebDav
            //
            rbtnRepositoryWebDav.FlatStyle = FlatStyle.System;
            rbtnRepositoryWebDav.Location = new System.Drawing.Point(224, 19);
            rbtnRepositoryWebDav.Name = "rbtnRepositoryWebDav";
            rbtnRepositoryWebDav.Size = new System.Drawing.Size(104, 24);
            rbtnRepositoryWebDav.TabIndex = 1;
            rbtnRepositoryWebDav.Text = "&Web Repository";
            //
            // rdtnRepositorySharedFolder
            //
            rdtnRepositorySharedFolder.Checked = true;
            rdtnRepositorySharedFolder.FlatStyle = FlatStyle.System;
            rdtnRepositorySharedFolder.Location = new System.Drawing.Point(40, 19);
            rdtnRepositorySharedFolder.Name = "rdtnRepositorySharedFolder";
            rdtnRepositorySharedFolder.Size = new System.Drawing.Size(144, 24);
            rdtnRepositorySharedFolder.TabIndex = 0;
            rdtnRepositorySharedFolder.TabStop = true;
            rdtnRepositorySharedFolder.Text = "&File System Repository";
            rdtnRepositorySharedFolder.CheckedChanged += new System.EventHandler(rdtnRepositorySharedFolder_CheckedChanged);
            //
            // pnlShared
            //
            pnlShared.Controls.Add(cbSharedProject);
            pnlShared.Controls.Add(label6);
            pnlShared.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlShared.Location = new System.Drawing.Point(168, 0);
            pnlShared.Name = "pnlShared";
            pnlShared.Size = new System.Drawing.Size(204, 206);
            pnlShared.TabIndex = 214;
            //
            // cbSharedProject
            //
            cbSharedProject.DropDownWidth = 120;
            cbSharedProject.Location = new System.Drawing.Point(32, 48);
            cbSharedProject.Name = "cbSharedProject";
            cbSharedProject.Size = new System.Drawing.Size(320, 21);
            cbSharedProject.TabIndex = 4;
            cbSharedProject.SelectedIndexChanged += new System.EventHandler(cbSharedProject_SelectedIndexChanged);
            //
            // label6
            //
            label6.FlatStyle = FlatStyle.System;
            label6.Location = new System.Drawing.Point(16, 16);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(176, 23);
            label6.TabIndex = 3;
            label6.Text = "Team Project:";
            //
            // panel2
            //
            panel2.Controls.Add(pnlShared);
            panel2.Controls.Add(pnlWebDav);
            panel2.Dock = System.Windows.Forms.DockStyle.Top;
            panel2.Location = new System.Drawing.Point(2, 50);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(372, 206);
            panel2.TabIndex = 215;
            //
            // frmLoadRemoteProject
            //
            AcceptButton = bOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = bCancel;
            ClientSize = new System.Drawing.Size(376, 295);
            Controls.Add(panel2);
            Controls.Add(bCancel);
            Controls.Add(bOk);
            Controls.Add(groupBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmLoadRemoteProject";
            Padding = new System.Windows.Forms.Padding(2);
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Load Remote Project";
            pnlWebDav.ResumeLayout(false);
            pnlWebDav.PerformLayout();
            groupBox1.ResumeLayout(false);
            pnlShared.ResumeLayout(false);
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }
		#endregion

		public TransportSettingsWithProjectName Settings
		{
			get
			{
				return _Settings; 
			}
		}

        internal static void SplitUrl(string url, out string folder, out string file)
        {
            string strippedUrl = url.TrimEnd('/');
            int pos = strippedUrl.LastIndexOf('/');
            if (pos >= 0)
            {
                pos++;
                folder = strippedUrl.Substring(0, pos);
                file = strippedUrl.Substring(pos);
            }
            else
            {
                folder = url;
                file = string.Empty;
            }
        }


		/// <summary>
		/// In shared mode, "C:\team\p.d2h" gives ProjectName "p.d2h" and RemoteFolder "C:\team\".
		/// In web mode the URL defaults to the http scheme and GetLeftPart drops any query or
		/// fragment before the split. Credentials are written only when Windows authentication is
		/// off; otherwise the previous values stay in the settings.
		/// </summary>
		private void FillSettings(TransportSettingsWithProjectName settings)
		{
			if (rdtnRepositorySharedFolder.Checked)
			{
				settings.MainSettings.ServerLocation = ServerLocation.SharedFolder;
				string projectPath = cbSharedProject.Text.Trim();
				settings.ProjectName = Path.GetFileName(projectPath);
				string folder = Path.GetDirectoryName(Path.GetFullPath(projectPath));
				// A drive root such as "C:\" already ends with the separator; any other folder
				// gets one appended, so RemoteFolder always ends with it and can be joined
				// directly to ProjectName.
				if (folder[folder.Length-1] != Path.DirectorySeparatorChar)
					folder += Path.DirectorySeparatorChar;
				settings.MainSettings.RemoteFolder = folder;
			}
			else
			{
				settings.MainSettings.ServerLocation = ServerLocation.WebDavFolder;
                string strippedUrl = Util.Convert2Uri(cbProjectUrl.Text, "http").GetLeftPart(UriPartial.Path);
				string folder;
				string file;
                SplitUrl(strippedUrl, out folder, out file);
				settings.ProjectName = file;
				settings.MainSettings.RemoteFolder = folder; 
				settings.MainSettings.WindowsIntegratedAuthentication = cUseWindowsAuthentication.Checked;
				if (!settings.MainSettings.WindowsIntegratedAuthentication)
				{
					settings.MainSettings.User = eUser.Text;
					settings.MainSettings.Password = ePassword.Text;
					settings.MainSettings.Domain = eDomain.Text;
				}
			}
		}
		
		/// <summary>
		/// The reverse of FillSettings: RemoteFolder + ProjectName rebuilds the URL that SplitUrl
		/// took apart. Checking a radio button fires rdtnRepositorySharedFolder_CheckedChanged,
		/// which shows the matching panel.
		/// </summary>
		private void SetupSettings(TransportSettingsWithProjectName settings)
		{
            if (Settings.MainSettings.ServerLocation == ServerLocation.WebDavFolder)
            {
				cbProjectUrl.Text = settings.MainSettings.RemoteFolder + settings.ProjectName;
				cUseWindowsAuthentication.Checked = settings.MainSettings.WindowsIntegratedAuthentication;
				if (!settings.MainSettings.WindowsIntegratedAuthentication)
				{
					eUser.Text = settings.MainSettings.User;
					ePassword.Text = settings.MainSettings.Password; 
					eDomain.Text = settings.MainSettings.Domain;
				}
				rbtnRepositoryWebDav.Checked = true;
            }
			else
			{
				// a new connection (no project named) keeps the recent project selected above
				if (!string.IsNullOrEmpty(settings.ProjectName))
					cbSharedProject.Text = Path.Combine(settings.MainSettings.RemoteFolder, settings.ProjectName);
				rdtnRepositorySharedFolder.Checked = true;
			}            
		}

		/// <summary>
		/// Only disables the credential fields; their text is kept and is ignored by FillSettings
		/// while the box is checked.
		/// </summary>
		private void cUseWindowsAuthentication_CheckedChanged(object sender, System.EventArgs e)
		{
			eUser.Enabled = 
				ePassword.Enabled = 
				eDomain.Enabled = 
				lUser.Enabled = 
				lPassword.Enabled = 
				lDomain.Enabled = !cUseWindowsAuthentication.Checked;
		}

		/// <summary>
		/// bOk has no DialogResult of its own, so the dialog stays open until every check passes
		/// and DialogResult is set below.
		/// </summary>
		private void bOk_Click(object sender, System.EventArgs e)
		{
			bool bValid = true;
			if (rdtnRepositorySharedFolder.Checked)
			{
				string projectPath = cbSharedProject.Text.Trim();
				if (projectPath.Length == 0 || !File.Exists(projectPath))
				{
					MessageBox.Show(Const.ProjectFileRequiredTrayAgain, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);								
					bValid = false;
				}			
			}
			else
			{
				if (cbProjectUrl.Text == "")
				{
					MessageBox.Show(Const.UrlRequired,Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);				
					bValid = false;
				}
				else
				{
					Uri url = Util.Convert2Uri(cbProjectUrl.Text, "http");
					if (url == null)
					{
						MessageBox.Show(Const.CheckUrl, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);				    
						bValid = false;
					}
					else
					{
						int slashPos = url.AbsolutePath.LastIndexOf('/');
						if (slashPos <0 || slashPos >= url.AbsolutePath.Length-1)
						{
							MessageBox.Show(Const.ProjectFileRequiredTrayAgain, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
							bValid = false;
						}
					}
				}

				if (!cUseWindowsAuthentication.Checked && eUser.Text == "")
				{
					// Shows the missing-user message only when no earlier message was shown, so
					// the user sees one box per click.
					if (bValid)
						MessageBox.Show(Const.UserRequired, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);				
					bValid = false;
				}
			
			}
			if (bValid)
			{
				FillSettings(Settings);
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Remote entries go to the URL list and all others to the shared list, and the first
		/// remote entry becomes the URL text.
		/// </summary>
		private void SetupRepository(RecentProjectsRepository repository)
		{
			cbProjectUrl.Items.Clear();					
			if (repository == null)
				return;
			foreach(RecentProjectItem item in repository.Items)
				if (item.Type == RecentProjectType.Remote)
					cbProjectUrl.Items.Add(item);
				else
					cbSharedProject.Items.Add(item);

			if (cbProjectUrl.Items.Count > 0)
				cbProjectUrl.Text = cbProjectUrl.Items[0].ToString();

			// This entry must stay last, because cbSharedProject_SelectedIndexChanged treats the
			// last index as "browse for a file"; it is added before a recent entry is selected.
			cbSharedProject.Items.Add(AdminConst.SelectSharedProject);
			// A count above 1 means at least one recent shared entry exists besides the browse
			// entry; selecting index 0 fires the change handler, which stores its text in Tag.
			if (cbSharedProject.Items.Count > 1)
				cbSharedProject.SelectedIndex = 0;
			return;
		}

		private void cbProjectUrl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OnSelectedRecentItem();
		}

		/// <summary>
		/// A null password becomes empty. With Windows authentication the credential boxes are
		/// cleared instead.
		/// </summary>
		private void OnSelectedRecentItem()
		{
			if (cbProjectUrl.SelectedItem != null)
			{
				RecentProjectItem rpItem = (RecentProjectItem)cbProjectUrl.SelectedItem;
				cUseWindowsAuthentication.Checked = rpItem.IsWindowsAuthentication;
				if (!rpItem.IsWindowsAuthentication)
				{
					eUser.Text = rpItem.User;
					ePassword.Text = rpItem.Password != null ? rpItem.Password : string.Empty;
					eDomain.Text = rpItem.Domain;
				}
				else
				{
					eUser.Text = string.Empty;
					ePassword.Text = string.Empty;
					eDomain.Text = string.Empty;
				}
			}
		}

		/// <summary>
		/// Tag holds the last real selection. On OK in the file picker, the chosen path replaces
		/// item 0 when Tag is set and is otherwise inserted at 0, so the browse entry stays last.
		/// On cancel, the previous text is restored, or the selection is cleared, which re-enters
		/// this handler and returns at the -1 check.
		/// </summary>
		private void cbSharedProject_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cbSharedProject.SelectedIndex == -1)
				return;

			if (cbSharedProject.SelectedIndex == cbSharedProject.Items.Count - 1)
			{
				OpenFileDialog fDlg = new OpenFileDialog();                
				string lfPath = cbSharedProject.Text.Trim();
				// Starts the picker in the typed folder when it exists, otherwise at a fixed shell
				// location.
				if (lfPath.Length > 0 && Directory.Exists(lfPath))
					fDlg.InitialDirectory = lfPath;
				else
					fDlg.InitialDirectory = "::{208D2C60-3AEA-1069-A2D7-08002B30309D}";
				fDlg.Filter = Const.D2HProjectFilter;
				fDlg.FilterIndex = 1;
				fDlg.Title = Const.SelectSharedProjectTitle;
				if (fDlg.ShowDialog(this) == DialogResult.OK)
				{
					string str = fDlg.FileName;
					if (cbSharedProject.Tag != null)
						cbSharedProject.Items[0] = str;
					else
						cbSharedProject.Items.Insert(0, str);
					cbSharedProject.Text = str;
				}
				else
				{
					if (cbSharedProject.Tag != null)
						cbSharedProject.Text = (string)cbSharedProject.Tag;
					else
						cbSharedProject.SelectedIndex = -1;
				}
			}
			else
				cbSharedProject.Tag = cbSharedProject.Text;
		}

		/// <summary>
		/// Gives the web panel the shared panel's Fill dock, replacing its designer Left dock, and
		/// shows exactly one of the two panels.
		/// </summary>
		private void rdtnRepositorySharedFolder_CheckedChanged(object sender, System.EventArgs e)
		{
			pnlWebDav.Dock = pnlShared.Dock;
			pnlWebDav.Visible = !(pnlShared.Visible = rdtnRepositorySharedFolder.Checked);
		}


	}
}
