/*
 * A wizard dialog that creates a local working copy of a team project from one of three repository
 * kinds: a project file on a shared folder, a WebDAV URL, or a Team Foundation version control
 * server. Each step is a tab page of a tab control whose tab strip is hidden. Next and Back map
 * the selected tab's Name to the WizardPages enum and select the target page by name, and every
 * page change calls InitTab to reset the buttons. Next checks the current page's input, and Next
 * on the summary page runs the download in a progress dialog before moving to the success or
 * failure page. Several pieces of state pass between pages: _createDir goes from the local-folder
 * check to the download, _vcServer and _locationChecked come from the TFS check, and
 * ResultLocalProjectPath is read by the caller after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;

using System.IO;
using System.Net;

using C1.Util;
using IO = C1.Util.IO.IO;

namespace C1.D2H.Multiuser.GUI
{
	/// <summary>
	/// Closing the form while the success page is shown reports DialogResult.OK, and the caller can
	/// then read ResultLocalProjectPath to find the created project file.
	/// </summary>
	public class frmLoadRemotePrj : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.FolderBrowserDialog fbdialogLocalFolder;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Progress form used for shared-folder and WebDAV downloads. The second constructor
		/// supplies it; otherwise it is created the first time a download starts and reused on any
		/// retry.
		/// </summary>
		private frmProgress _progress;

		/// <summary>
		/// Set to true on the local-folder page when the user agrees to create a missing folder.
		/// The download step reads it and creates the directory before fetching files.
		/// </summary>
		bool _createDir = false;
		private System.Windows.Forms.Panel pnlBody;
		private System.Windows.Forms.TabControl tabWizard;
		private System.Windows.Forms.TabPage tpSelectRepositoryType;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TabPage tpEnterRemote;
		private System.Windows.Forms.CheckBox chbUseWindowsAuthentication;
		private System.Windows.Forms.TextBox tbDomain;
		private System.Windows.Forms.TextBox tbUserName;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.Label lblDomain;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Label lblPwd;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Button bBrowseWebDav;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.ComboBox cbProjectUrl;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TabPage tpSuccessful;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TabPage tpEnterProxy;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox eProxyUrl;
		private System.Windows.Forms.TabPage tpEnterLocal;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Button bLocalFolderBrowse;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox eLocalFolder;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TabPage tpSummary;
		private System.Windows.Forms.ListView lvSummary;
		private System.Windows.Forms.ColumnHeader chProperty;
		private System.Windows.Forms.ColumnHeader chValue;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TabPage tpEnterSharedProject;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox cbSharedFolderProjectName;
		private System.Windows.Forms.Button btnSharedProjectBrowse;
		private System.Windows.Forms.TabPage tpFailed;
		private System.Windows.Forms.Label lCauseOfError;
		private System.Windows.Forms.Label label3;


		/// <summary>
		/// Member names must match the tab pages' Name properties exactly, because GetCurrentPage
		/// parses SelectedTab.Name and JumpPage looks pages up by ToString(). Declaration order
		/// also matters: the default branches of JumpNextPage and JumpPreviousPage step to the next
		/// or previous value, so tpEnterLocal (4) goes forward to tpSummary (5) and back again.
		/// </summary>
		enum WizardPages
		{
			tpSelectRepositoryType,
			tpEnterSharedProject,
			tpEnterRemote,
			tpEnterProxy,
			tpEnterLocal,
			tpSummary,
			tpSuccessful,
			tpFailed,
			tpTFSOpenProject
		}

		/// <summary>
		/// Pairs the transport settings with the project file name that FillSettings splits off the
		/// entered location. BuildSummary and the download both read the pair.
		/// </summary>
		class TransportSettingsWithProjectName
		{
			public TransportSettings MainSettings;
			public string ProjectName;

			public TransportSettingsWithProjectName(TransportSettings settings)
			{
				// Passing null gives a fresh TransportSettings, so MainSettings is never null
				// after construction; every caller in this form passes null.
				if (settings == null) MainSettings = new TransportSettings();
				else MainSettings = settings;
			}
		}

		WebProxy _proxy = new WebProxy();
		private C1.D2H.Multiuser.VersionControl.ucSelectVersionControlProvider ucSelectVersionControlProvider1;
		private TabPage tpTFSOpenProject;
		private C1.D2H.Multiuser.VersionControl.TFS.ucOpenProject ucOpenProject1;

		/// <summary>
		/// List of recently used projects, built from the registry key name and list size
		/// constants. It fills both location combo boxes, and a new entry is added after each
		/// successful shared-folder or WebDAV download.
		/// </summary>
		private AdminUtil.RecentProjectsRepository _recentRepository;

		/// <summary>
		/// Leaves _progress null, so the non-TFS download creates its own progress form.
		/// </summary>
		public frmLoadRemotePrj()
		{
			InitializeComponent();
			Font = UIUtils.GetDefaultFont();
			// The designer leaves the box unchecked, so this change raises CheckedChanged and
			// disables the user, password and domain fields from the start.
			chbUseWindowsAuthentication.Checked = true;
			// Any edit of the TFS project location must clear the cached result of the server
			// check in GetTFSProjectURI.
			ucOpenProject1.ProjectLoactionChanged += new EventHandler(ucOpenProject1_ProjectLoactionChanged);

			// Built and loaded before the form is shown, so the combo boxes already hold recent
			// entries when the first page appears.
			_recentRepository = new AdminUtil.RecentProjectsRepository(C1.D2H.Multiuser.Const.RecentRegistryKeyName, AdminUtil.AdminConst.RecentListCount);
			SetupRepository(_recentRepository);
		}

		/// <summary>
		/// Same setup as the parameterless constructor, but it reuses the caller's progress form
		/// for shared-folder and WebDAV downloads.
		/// </summary>
		public frmLoadRemotePrj(frmProgress progress)
		{
			InitializeComponent();
			_progress = progress;
			Font = UIUtils.GetDefaultFont();
			chbUseWindowsAuthentication.Checked = true;
			ucOpenProject1.ProjectLoactionChanged += new EventHandler(ucOpenProject1_ProjectLoactionChanged);
			_recentRepository = new AdminUtil.RecentProjectsRepository(C1.D2H.Multiuser.Const.RecentRegistryKeyName, AdminUtil.AdminConst.RecentListCount);
			SetupRepository(_recentRepository);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The order in which pages are added to tabWizard does not affect navigation, because
		/// pages are always found by Name.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.fbdialogLocalFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.pnlBody = new System.Windows.Forms.Panel();
			this.tabWizard = new System.Windows.Forms.TabControl();
			this.tpSelectRepositoryType = new System.Windows.Forms.TabPage();
			this.ucSelectVersionControlProvider1 = new C1.D2H.Multiuser.VersionControl.ucSelectVersionControlProvider();
			this.label10 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.tpEnterRemote = new System.Windows.Forms.TabPage();
			this.chbUseWindowsAuthentication = new System.Windows.Forms.CheckBox();
			this.tbDomain = new System.Windows.Forms.TextBox();
			this.tbUserName = new System.Windows.Forms.TextBox();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.lblDomain = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblPwd = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.bBrowseWebDav = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.cbProjectUrl = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.tpSuccessful = new System.Windows.Forms.TabPage();
			this.label21 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.tpEnterProxy = new System.Windows.Forms.TabPage();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.eProxyUrl = new System.Windows.Forms.TextBox();
			this.tpEnterLocal = new System.Windows.Forms.TabPage();
			this.label16 = new System.Windows.Forms.Label();
			this.bLocalFolderBrowse = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.eLocalFolder = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.tpSummary = new System.Windows.Forms.TabPage();
			this.lvSummary = new System.Windows.Forms.ListView();
			this.chProperty = new System.Windows.Forms.ColumnHeader();
			this.chValue = new System.Windows.Forms.ColumnHeader();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tpEnterSharedProject = new System.Windows.Forms.TabPage();
			this.label17 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.cbSharedFolderProjectName = new System.Windows.Forms.ComboBox();
			this.btnSharedProjectBrowse = new System.Windows.Forms.Button();
			this.tpFailed = new System.Windows.Forms.TabPage();
			this.lCauseOfError = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.tpTFSOpenProject = new System.Windows.Forms.TabPage();
			this.ucOpenProject1 = new C1.D2H.Multiuser.VersionControl.TFS.ucOpenProject();
			this.pnlBody.SuspendLayout();
			this.tabWizard.SuspendLayout();
			this.tpSelectRepositoryType.SuspendLayout();
			this.tpEnterRemote.SuspendLayout();
			this.tpSuccessful.SuspendLayout();
			this.tpEnterProxy.SuspendLayout();
			this.tpEnterLocal.SuspendLayout();
			this.tpSummary.SuspendLayout();
			this.tpEnterSharedProject.SuspendLayout();
			this.tpFailed.SuspendLayout();
			this.tpTFSOpenProject.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(412, 387);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(91, 25);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// btnBack
			// 
			this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBack.Location = new System.Drawing.Point(218, 387);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(91, 25);
			this.btnBack.TabIndex = 3;
			this.btnBack.Text = "< &Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.Location = new System.Drawing.Point(315, 387);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(91, 25);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "&Next >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// pnlBody
			// 
			this.pnlBody.Controls.Add(this.tabWizard);
			this.pnlBody.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlBody.Location = new System.Drawing.Point(0, 0);
			this.pnlBody.Name = "pnlBody";
			this.pnlBody.Size = new System.Drawing.Size(515, 380);
			this.pnlBody.TabIndex = 26;
			// 
			// tabWizard
			// 
			this.tabWizard.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabWizard.Controls.Add(this.tpSelectRepositoryType);
			this.tabWizard.Controls.Add(this.tpEnterRemote);
			this.tabWizard.Controls.Add(this.tpSuccessful);
			this.tabWizard.Controls.Add(this.tpEnterProxy);
			this.tabWizard.Controls.Add(this.tpEnterLocal);
			this.tabWizard.Controls.Add(this.tpSummary);
			this.tabWizard.Controls.Add(this.tpEnterSharedProject);
			this.tabWizard.Controls.Add(this.tpFailed);
			this.tabWizard.Controls.Add(this.tpTFSOpenProject);
			this.tabWizard.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabWizard.Location = new System.Drawing.Point(0, 0);
			this.tabWizard.Name = "tabWizard";
			this.tabWizard.Padding = new System.Drawing.Point(0, 0);
			this.tabWizard.SelectedIndex = 0;
			this.tabWizard.Size = new System.Drawing.Size(515, 380);
			this.tabWizard.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabWizard.TabIndex = 0;
			this.tabWizard.TabStop = false;
			this.tabWizard.SelectedIndexChanged += new System.EventHandler(this.tabWizard_SelectedIndexChanged);
			// 
			// tpSelectRepositoryType
			// 
			this.tpSelectRepositoryType.Controls.Add(this.ucSelectVersionControlProvider1);
			this.tpSelectRepositoryType.Controls.Add(this.label10);
			this.tpSelectRepositoryType.Controls.Add(this.label6);
			this.tpSelectRepositoryType.Location = new System.Drawing.Point(4, 25);
			this.tpSelectRepositoryType.Name = "tpSelectRepositoryType";
			this.tpSelectRepositoryType.Size = new System.Drawing.Size(507, 351);
			this.tpSelectRepositoryType.TabIndex = 7;
			this.tpSelectRepositoryType.Text = "RepositoryType";
			// 
			// ucSelectVersionControlProvider1
			// 
			this.ucSelectVersionControlProvider1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ucSelectVersionControlProvider1.AutoScroll = true;
			this.ucSelectVersionControlProvider1.Location = new System.Drawing.Point(11, 107);
			this.ucSelectVersionControlProvider1.Name = "ucSelectVersionControlProvider1";
			this.ucSelectVersionControlProvider1.Size = new System.Drawing.Size(488, 241);
			this.ucSelectVersionControlProvider1.TabIndex = 2;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 6);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(491, 40);
			this.label10.TabIndex = 0;
			this.label10.Text = "This wizard will connect you to a team project by creating a working copy of it o" +
				"n your computer.";
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label6.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label6.Location = new System.Drawing.Point(6, 60);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(493, 32);
			this.label6.TabIndex = 1;
			this.label6.Text = "Select Repository Type";
			// 
			// tpEnterRemote
			// 
			this.tpEnterRemote.Controls.Add(this.chbUseWindowsAuthentication);
			this.tpEnterRemote.Controls.Add(this.tbDomain);
			this.tpEnterRemote.Controls.Add(this.tbUserName);
			this.tpEnterRemote.Controls.Add(this.tbPassword);
			this.tpEnterRemote.Controls.Add(this.lblDomain);
			this.tpEnterRemote.Controls.Add(this.lblUser);
			this.tpEnterRemote.Controls.Add(this.lblPwd);
			this.tpEnterRemote.Controls.Add(this.label23);
			this.tpEnterRemote.Controls.Add(this.label24);
			this.tpEnterRemote.Controls.Add(this.label22);
			this.tpEnterRemote.Controls.Add(this.bBrowseWebDav);
			this.tpEnterRemote.Controls.Add(this.label15);
			this.tpEnterRemote.Controls.Add(this.cbProjectUrl);
			this.tpEnterRemote.Controls.Add(this.label1);
			this.tpEnterRemote.Controls.Add(this.label7);
			this.tpEnterRemote.Location = new System.Drawing.Point(4, 25);
			this.tpEnterRemote.Name = "tpEnterRemote";
			this.tpEnterRemote.Size = new System.Drawing.Size(507, 351);
			this.tpEnterRemote.TabIndex = 0;
			this.tpEnterRemote.Text = "EnterRemoteDAV";
			// 
			// chbUseWindowsAuthentication
			// 
			this.chbUseWindowsAuthentication.AutoSize = true;
			this.chbUseWindowsAuthentication.Location = new System.Drawing.Point(46, 204);
			this.chbUseWindowsAuthentication.Name = "chbUseWindowsAuthentication";
			this.chbUseWindowsAuthentication.Size = new System.Drawing.Size(214, 17);
			this.chbUseWindowsAuthentication.TabIndex = 8;
			this.chbUseWindowsAuthentication.Text = "Use &Windows Integrated Authentication";
			this.chbUseWindowsAuthentication.CheckedChanged += new System.EventHandler(this.chbUseWindowsAuthentication_CheckedChanged);
			// 
			// tbDomain
			// 
			this.tbDomain.Location = new System.Drawing.Point(73, 295);
			this.tbDomain.Name = "tbDomain";
			this.tbDomain.Size = new System.Drawing.Size(248, 20);
			this.tbDomain.TabIndex = 14;
			// 
			// tbUserName
			// 
			this.tbUserName.Location = new System.Drawing.Point(73, 231);
			this.tbUserName.Name = "tbUserName";
			this.tbUserName.Size = new System.Drawing.Size(248, 20);
			this.tbUserName.TabIndex = 10;
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(73, 263);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.Size = new System.Drawing.Size(248, 20);
			this.tbPassword.TabIndex = 12;
			// 
			// lblDomain
			// 
			this.lblDomain.Location = new System.Drawing.Point(9, 295);
			this.lblDomain.Name = "lblDomain";
			this.lblDomain.Size = new System.Drawing.Size(56, 23);
			this.lblDomain.TabIndex = 13;
			this.lblDomain.Text = "&Domain:";
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(9, 231);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(56, 23);
			this.lblUser.TabIndex = 9;
			this.lblUser.Text = "&User:";
			// 
			// lblPwd
			// 
			this.lblPwd.Location = new System.Drawing.Point(9, 263);
			this.lblPwd.Name = "lblPwd";
			this.lblPwd.Size = new System.Drawing.Size(56, 23);
			this.lblPwd.TabIndex = 11;
			this.lblPwd.Text = "&Password:";
			// 
			// label23
			// 
			this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label23.Location = new System.Drawing.Point(9, 182);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(490, 16);
			this.label23.TabIndex = 7;
			this.label23.Text = "Authentication information for communication with your web server:";
			// 
			// label24
			// 
			this.label24.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label24.Location = new System.Drawing.Point(12, 174);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(487, 2);
			this.label24.TabIndex = 6;
			// 
			// label22
			// 
			this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label22.Location = new System.Drawing.Point(8, 134);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(491, 40);
			this.label22.TabIndex = 5;
			this.label22.Text = "If you don\'t know the exact project URL, enter the URL of a directory on your ser" +
				"ver and press the ellipsis button to browse its subdirectories.";
			// 
			// bBrowseWebDav
			// 
			this.bBrowseWebDav.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bBrowseWebDav.Location = new System.Drawing.Point(472, 46);
			this.bBrowseWebDav.Name = "bBrowseWebDav";
			this.bBrowseWebDav.Size = new System.Drawing.Size(27, 21);
			this.bBrowseWebDav.TabIndex = 2;
			this.bBrowseWebDav.Text = "...";
			this.bBrowseWebDav.Click += new System.EventHandler(this.bBrowseWebDav_Click);
			// 
			// label15
			// 
			this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label15.Location = new System.Drawing.Point(8, 107);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(491, 24);
			this.label15.TabIndex = 4;
			this.label15.Text = "Example: http://www.yourcompany.com/Projects/YourProject/Help.d2h";
			// 
			// cbProjectUrl
			// 
			this.cbProjectUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbProjectUrl.Location = new System.Drawing.Point(11, 46);
			this.cbProjectUrl.Name = "cbProjectUrl";
			this.cbProjectUrl.Size = new System.Drawing.Size(455, 21);
			this.cbProjectUrl.TabIndex = 1;
			this.cbProjectUrl.SelectedIndexChanged += new System.EventHandler(this.cbProjectUrl_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(8, 75);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(491, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Enter the web address (URL) of the team project you are connecting to.";
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label7.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label7.Location = new System.Drawing.Point(6, 6);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(404, 32);
			this.label7.TabIndex = 0;
			this.label7.Text = "Enter Team Project URL";
			// 
			// tpSuccessful
			// 
			this.tpSuccessful.Controls.Add(this.label21);
			this.tpSuccessful.Controls.Add(this.label26);
			this.tpSuccessful.Location = new System.Drawing.Point(4, 25);
			this.tpSuccessful.Name = "tpSuccessful";
			this.tpSuccessful.Size = new System.Drawing.Size(507, 351);
			this.tpSuccessful.TabIndex = 4;
			this.tpSuccessful.Text = "Successful";
			// 
			// label21
			// 
			this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label21.Location = new System.Drawing.Point(8, 94);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(491, 32);
			this.label21.TabIndex = 1;
			this.label21.Text = "The working project will now open.";
			// 
			// label26
			// 
			this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label26.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label26.Location = new System.Drawing.Point(6, 6);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(493, 56);
			this.label26.TabIndex = 0;
			this.label26.Text = "Working Copy of the Team Project Has Been Succesfully Created";
			// 
			// tpEnterProxy
			// 
			this.tpEnterProxy.Controls.Add(this.label12);
			this.tpEnterProxy.Controls.Add(this.label11);
			this.tpEnterProxy.Controls.Add(this.eProxyUrl);
			this.tpEnterProxy.Location = new System.Drawing.Point(4, 25);
			this.tpEnterProxy.Name = "tpEnterProxy";
			this.tpEnterProxy.Size = new System.Drawing.Size(507, 351);
			this.tpEnterProxy.TabIndex = 2;
			this.tpEnterProxy.Text = "Proxy. Delete it";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 91);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(491, 33);
			this.label12.TabIndex = 2;
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label11.Location = new System.Drawing.Point(6, 6);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(493, 32);
			this.label11.TabIndex = 0;
			// 
			// eProxyUrl
			// 
			this.eProxyUrl.Location = new System.Drawing.Point(11, 46);
			this.eProxyUrl.Name = "eProxyUrl";
			this.eProxyUrl.Size = new System.Drawing.Size(488, 20);
			this.eProxyUrl.TabIndex = 1;
			// 
			// tpEnterLocal
			// 
			this.tpEnterLocal.Controls.Add(this.label16);
			this.tpEnterLocal.Controls.Add(this.bLocalFolderBrowse);
			this.tpEnterLocal.Controls.Add(this.label2);
			this.tpEnterLocal.Controls.Add(this.eLocalFolder);
			this.tpEnterLocal.Controls.Add(this.label8);
			this.tpEnterLocal.Location = new System.Drawing.Point(4, 25);
			this.tpEnterLocal.Name = "tpEnterLocal";
			this.tpEnterLocal.Size = new System.Drawing.Size(507, 351);
			this.tpEnterLocal.TabIndex = 1;
			this.tpEnterLocal.Text = "EnterLocal";
			// 
			// label16
			// 
			this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label16.Location = new System.Drawing.Point(8, 107);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(491, 23);
			this.label16.TabIndex = 4;
			this.label16.Text = "Example: c:\\My Doc-To-Help-Projects\\MyProject\\";
			// 
			// bLocalFolderBrowse
			// 
			this.bLocalFolderBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bLocalFolderBrowse.Location = new System.Drawing.Point(472, 46);
			this.bLocalFolderBrowse.Name = "bLocalFolderBrowse";
			this.bLocalFolderBrowse.Size = new System.Drawing.Size(27, 21);
			this.bLocalFolderBrowse.TabIndex = 2;
			this.bLocalFolderBrowse.Text = "...";
			this.bLocalFolderBrowse.Click += new System.EventHandler(this.bLocalFolderBrowse_Click);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Location = new System.Drawing.Point(8, 75);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(491, 32);
			this.label2.TabIndex = 3;
			this.label2.Text = "Specify a location on your computer where to create your local working copy of th" +
				"e team project.";
			// 
			// eLocalFolder
			// 
			this.eLocalFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.eLocalFolder.Location = new System.Drawing.Point(9, 46);
			this.eLocalFolder.Name = "eLocalFolder";
			this.eLocalFolder.Size = new System.Drawing.Size(457, 20);
			this.eLocalFolder.TabIndex = 1;
			// 
			// label8
			// 
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label8.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label8.Location = new System.Drawing.Point(6, 6);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(411, 32);
			this.label8.TabIndex = 0;
			this.label8.Text = "Select Working Project Folder";
			// 
			// tpSummary
			// 
			this.tpSummary.Controls.Add(this.lvSummary);
			this.tpSummary.Controls.Add(this.label19);
			this.tpSummary.Controls.Add(this.label18);
			this.tpSummary.Controls.Add(this.label4);
			this.tpSummary.Location = new System.Drawing.Point(4, 25);
			this.tpSummary.Name = "tpSummary";
			this.tpSummary.Size = new System.Drawing.Size(507, 351);
			this.tpSummary.TabIndex = 3;
			this.tpSummary.Text = "Summary";
			// 
			// lvSummary
			// 
			this.lvSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lvSummary.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.chProperty,
																						this.chValue});
			this.lvSummary.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvSummary.Location = new System.Drawing.Point(8, 79);
			this.lvSummary.Name = "lvSummary";
			this.lvSummary.ShowItemToolTips = true;
			this.lvSummary.Size = new System.Drawing.Size(491, 208);
			this.lvSummary.TabIndex = 2;
			this.lvSummary.TabStop = false;
			this.lvSummary.UseCompatibleStateImageBehavior = false;
			this.lvSummary.View = System.Windows.Forms.View.Details;
			// 
			// chProperty
			// 
			this.chProperty.Text = "";
			this.chProperty.Width = 130;
			// 
			// chValue
			// 
			this.chValue.Text = "";
			this.chValue.Width = 298;
			// 
			// label19
			// 
			this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label19.Location = new System.Drawing.Point(8, 53);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(491, 24);
			this.label19.TabIndex = 1;
			this.label19.Text = "Check the information that will be used to create the working copy of the team pr" +
				"oject:";
			// 
			// label18
			// 
			this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label18.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label18.Location = new System.Drawing.Point(6, 6);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(493, 32);
			this.label18.TabIndex = 0;
			this.label18.Text = "Ready to Create Working Copy";
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label4.Location = new System.Drawing.Point(8, 308);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(491, 23);
			this.label4.TabIndex = 3;
			this.label4.Text = "Press Next to create the working copy";
			// 
			// tpEnterSharedProject
			// 
			this.tpEnterSharedProject.Controls.Add(this.label17);
			this.tpEnterSharedProject.Controls.Add(this.label20);
			this.tpEnterSharedProject.Controls.Add(this.label9);
			this.tpEnterSharedProject.Controls.Add(this.cbSharedFolderProjectName);
			this.tpEnterSharedProject.Controls.Add(this.btnSharedProjectBrowse);
			this.tpEnterSharedProject.Location = new System.Drawing.Point(4, 25);
			this.tpEnterSharedProject.Name = "tpEnterSharedProject";
			this.tpEnterSharedProject.Size = new System.Drawing.Size(507, 351);
			this.tpEnterSharedProject.TabIndex = 8;
			this.tpEnterSharedProject.Text = "EnterSharedProject";
			// 
			// label17
			// 
			this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label17.Location = new System.Drawing.Point(8, 107);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(491, 23);
			this.label17.TabIndex = 4;
			this.label17.Text = "Example: \\\\mycompanyserver\\Doc-To-Help-Projects\\OurProject\\OurProject.d2h";
			// 
			// label20
			// 
			this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label20.Location = new System.Drawing.Point(8, 75);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(491, 24);
			this.label20.TabIndex = 3;
			this.label20.Text = "Specify the network location of the team project file.";
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label9.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label9.Location = new System.Drawing.Point(6, 6);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(404, 32);
			this.label9.TabIndex = 0;
			this.label9.Text = "Select Team Project";
			// 
			// cbSharedFolderProjectName
			// 
			this.cbSharedFolderProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbSharedFolderProjectName.Location = new System.Drawing.Point(9, 46);
			this.cbSharedFolderProjectName.Name = "cbSharedFolderProjectName";
			this.cbSharedFolderProjectName.Size = new System.Drawing.Size(457, 21);
			this.cbSharedFolderProjectName.TabIndex = 1;
			// 
			// btnSharedProjectBrowse
			// 
			this.btnSharedProjectBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSharedProjectBrowse.Location = new System.Drawing.Point(472, 46);
			this.btnSharedProjectBrowse.Name = "btnSharedProjectBrowse";
			this.btnSharedProjectBrowse.Size = new System.Drawing.Size(27, 21);
			this.btnSharedProjectBrowse.TabIndex = 2;
			this.btnSharedProjectBrowse.Text = "...";
			this.btnSharedProjectBrowse.Click += new System.EventHandler(this.btnSharedProjectBrowse_Click);
			// 
			// tpFailed
			// 
			this.tpFailed.Controls.Add(this.lCauseOfError);
			this.tpFailed.Controls.Add(this.label3);
			this.tpFailed.Location = new System.Drawing.Point(4, 25);
			this.tpFailed.Name = "tpFailed";
			this.tpFailed.Size = new System.Drawing.Size(507, 351);
			this.tpFailed.TabIndex = 5;
			this.tpFailed.Text = "Failure";
			// 
			// lCauseOfError
			// 
			this.lCauseOfError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lCauseOfError.Location = new System.Drawing.Point(8, 70);
			this.lCauseOfError.Name = "lCauseOfError";
			this.lCauseOfError.Size = new System.Drawing.Size(491, 265);
			this.lCauseOfError.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label3.Location = new System.Drawing.Point(6, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(493, 56);
			this.label3.TabIndex = 0;
			this.label3.Text = "Connection to Team Project Failed";
			// 
			// tpTFSOpenProject
			// 
			this.tpTFSOpenProject.Controls.Add(this.ucOpenProject1);
			this.tpTFSOpenProject.Location = new System.Drawing.Point(4, 25);
			this.tpTFSOpenProject.Name = "tpTFSOpenProject";
			this.tpTFSOpenProject.Padding = new System.Windows.Forms.Padding(3);
			this.tpTFSOpenProject.Size = new System.Drawing.Size(507, 351);
			this.tpTFSOpenProject.TabIndex = 9;
			this.tpTFSOpenProject.Text = "TFSOpenProject";
			this.tpTFSOpenProject.UseVisualStyleBackColor = true;
			// 
			// ucOpenProject1
			// 
			this.ucOpenProject1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ucOpenProject1.Location = new System.Drawing.Point(6, 6);
			this.ucOpenProject1.Name = "ucOpenProject1";
			this.ucOpenProject1.ProjectLocation = "";
			this.ucOpenProject1.Size = new System.Drawing.Size(502, 150);
			this.ucOpenProject1.TabIndex = 0;
			// 
			// frmLoadRemotePrj
			// 
			this.AcceptButton = this.btnNext;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(515, 424);
			this.Controls.Add(this.pnlBody);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnNext);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLoadRemotePrj";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Connect to Team Project";
			this.pnlBody.ResumeLayout(false);
			this.tabWizard.ResumeLayout(false);
			this.tpSelectRepositoryType.ResumeLayout(false);
			this.tpEnterRemote.ResumeLayout(false);
			this.tpEnterRemote.PerformLayout();
			this.tpSuccessful.ResumeLayout(false);
			this.tpEnterProxy.ResumeLayout(false);
			this.tpEnterProxy.PerformLayout();
			this.tpEnterLocal.ResumeLayout(false);
			this.tpEnterLocal.PerformLayout();
			this.tpSummary.ResumeLayout(false);
			this.tpEnterSharedProject.ResumeLayout(false);
			this.tpFailed.ResumeLayout(false);
			this.tpTFSOpenProject.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// The tab strip is hidden before InitTab sets the buttons for the first page,
		/// tpSelectRepositoryType, which is SelectedIndex 0.
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			PrepareWizard();
			
			InitTab();

            // The two arrays are paired by index: each browse button is lined up with the edit
            // control at the same position.
            UIUtils.AdjustBrowseButtons(new Button[] { bBrowseWebDav, bLocalFolderBrowse, btnSharedProjectBrowse }, new Control[] { cbProjectUrl, eLocalFolder, cbSharedFolderProjectName });
		}

        /// <summary>
        /// Ctrl+Tab and Ctrl+Shift+Tab would switch TabControl pages directly and skip the input
        /// checks in btnNext_Click. Returning true swallows both keys, so the buttons are the only
        /// way to move between pages.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.Tab) ||
                keyData == (Keys.Control | Keys.Shift | Keys.Tab))
            {
                return true; // yep ignore it
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }


        #region Wizard Pages
        private void PrepareWizard()
        {
			// A one-pixel, fixed-size, owner-drawn tab strip makes the tabs practically invisible,
			// so the pages look like wizard steps rather than tabs.
			tabWizard.ItemSize = new Size( 0, 1 );
			tabWizard.DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Turns the entered location into transport settings. For a shared folder, a path such as
        /// \\server\share\Proj\Proj.d2h becomes RemoteFolder \\server\share\Proj\ and ProjectName
        /// Proj.d2h. For WebDAV, the URL is split the same way, and the credentials are copied only
        /// when integrated authentication is off.
        /// </summary>
        private void FillSettings( TransportSettingsWithProjectName settings )
		{
			if (this.ucSelectVersionControlProvider1.SelectedProvider is VersionControl.TeamAuthoring.FileSystemVersionControlProvider)
			{
				settings.MainSettings.ServerLocation = ServerLocation.SharedFolder;

				string sharedName = cbSharedFolderProjectName.Text.Trim();
				// GetDirectoryName returns the folder without a trailing separator, so one is
				// appended to keep RemoteFolder in the same trailing-separator form as the WebDAV
				// branch.
				string projectName = Path.GetDirectoryName(sharedName);
				if (projectName[projectName.Length-1]!=Path.DirectorySeparatorChar)
				{
					projectName += Path.DirectorySeparatorChar;
				}

				settings.MainSettings.RemoteFolder = projectName;
				settings.ProjectName = Path.GetFileName(sharedName);
			}
			else
			{
				settings.MainSettings.ServerLocation = ServerLocation.WebDavFolder;

				// GetLeftPart(UriPartial.Path) drops any query and fragment. Trimming trailing
				// slashes makes the ".d2h" test below see the last path segment.
				string url = Util.Convert2Uri(cbProjectUrl.Text, "http").GetLeftPart( UriPartial.Path );
				url = url.TrimEnd('/');

				string remoteFolder;
				string proj;
				if (url.EndsWith(".d2h"))
				{
					int idx = url.LastIndexOf('/');
					Trace.Assert(idx >= 0);

					idx++;

					remoteFolder = url.Substring(0, idx);
					proj = url.Substring(idx);
				}
				else
				{
					remoteFolder = url;
					if (!remoteFolder.EndsWith("/")) remoteFolder += '/';
					proj = string.Empty;
				}

				settings.MainSettings.RemoteFolder = remoteFolder;
				settings.ProjectName = proj;

				// With integrated authentication on, User, Password and Domain keep the defaults
				// of the new TransportSettings.
				settings.MainSettings.WindowsIntegratedAuthentication = chbUseWindowsAuthentication.Checked;
				if (!settings.MainSettings.WindowsIntegratedAuthentication)
				{
                    settings.MainSettings.User = tbUserName.Text;
                    settings.MainSettings.Password = tbPassword.Text;
                    settings.MainSettings.Domain = tbDomain.Text;
				}
			}

            // The local folder is expanded to a full path, and the temporary folder is placed
            // inside it as D2HTeamTemp. A path that DirectoryInfo rejects is ignored here and
            // leaves LocalFolder unset; the local-folder page rejects malformed paths before the
            // summary is reached.
            if (eLocalFolder.Text.Length != 0)
            {
                try
                {
                    settings.MainSettings.LocalFolder = new DirectoryInfo(eLocalFolder.Text).FullName;
                    settings.MainSettings.TempFolder = Path.Combine(settings.MainSettings.LocalFolder, "D2HTeamTemp");
                }
                catch
                {
                }
            }
		}

		/// <summary>
		/// Builds the TFS summary from the selected location: the directory part is shown as the
		/// remote folder and the file name as the project. The local folder is shown as typed,
		/// without expanding it to a full path.
		/// </summary>
		private void BuildTFSSummary( ListView list )
        {
			list.Items.Clear();

			string localRegisteredProject = Path.GetFileName( this.ucOpenProject1.ProjectLocation );
			string remoteRegisteredProject = Path.GetDirectoryName( this.ucOpenProject1.ProjectLocation );

			list.Items.Add(new ListViewItem( new string[] { Const.RepositoryType, this.ucSelectVersionControlProvider1.SelectedProvider.DisplayName } ));
			list.Items.Add(new ListViewItem( new string[] { Const.RemoteFolder, remoteRegisteredProject } ));
			list.Items.Add(new ListViewItem( new string[] { Const.ProjectName, localRegisteredProject } ));
			list.Items.Add(new ListViewItem( new string[] { Const.LocalFolder, eLocalFolder.Text } ));

			int maxWidth = 0;
			foreach( ListViewItem item in list.Items )
			{
				// item.Text is the first subitem, the property label, so the first column is sized
				// to the widest label plus 4 pixels. The second column takes the rest of the
				// client width.
				Size s = TextRenderer.MeasureText( item.Text, list.Font );
				if (s.Width>maxWidth) maxWidth = s.Width;
			}
	
			list.Columns[0].Width = maxWidth+4;
			list.Columns[1].Width = list.ClientSize.Width - list.Columns[0].Width;
        }

        /// <summary>
        /// Builds the summary rows from filled settings. A shared folder shows the repository type,
        /// remote folder, project name and local folder. WebDAV also shows the authentication mode,
        /// the user and domain when integrated authentication is off, and the proxy when the
        /// settings carry a proxy with an address. The password is never listed.
        /// </summary>
        private static void BuildSummary( ListView list, TransportSettingsWithProjectName settings )
        {
			list.Items.Clear();

			bool isSharedFolder = settings.MainSettings.ServerLocation == ServerLocation.SharedFolder;
			if (isSharedFolder)
			{	//shared folder
				list.Items.Add(new ListViewItem( new string[] { Const.RepositoryType, Const.RepositoryTypeSharedFolder } ));
			}
			else
			{	//web dav
				list.Items.Add(new ListViewItem( new string[] { Const.RepositoryType, Const.RepositoryTypeWebDav } ));
			}

			list.Items.Add(new ListViewItem( new string[] { Const.RemoteFolder, settings.MainSettings.RemoteFolder } ));
			list.Items.Add(new ListViewItem( new string[] { Const.ProjectName, settings.ProjectName } ));

			if (!isSharedFolder)
			{
				list.Items.Add(new ListViewItem( new string[] { Const.AuthenticationMode, settings.MainSettings.WindowsIntegratedAuthentication ? Const.WindowsIntegrated : Const.UserPassword } ));
				if (!settings.MainSettings.WindowsIntegratedAuthentication)
				{
						list.Items.Add(new ListViewItem( new string[] { Const.User, settings.MainSettings.User } ));
						list.Items.Add(new ListViewItem( new string[] { Const.Domain, settings.MainSettings.Domain } ));
				}

            	if (settings.MainSettings.WebProxy != null && 
            		settings.MainSettings.WebProxy.Address != null)
				{
						list.Items.Add(new ListViewItem( new string[] { Const.Proxy, settings.MainSettings.WebProxy.Address.ToString() } ));
				}
			}			

			list.Items.Add(new ListViewItem( new string[] { Const.LocalFolder, settings.MainSettings.LocalFolder } ));

			int maxWidth = 0;
			foreach( ListViewItem item in list.Items )
			{
				Size s = TextRenderer.MeasureText( item.Text, list.Font );
				if (s.Width>maxWidth) maxWidth = s.Width;
			}
	
			list.Columns[0].Width = maxWidth+4;
			list.Columns[1].Width = list.ClientSize.Width - list.Columns[0].Width;
		}

		/// <summary>
		/// Maps the selected tab to its enum value by name. A tab whose Name is not an enum member
		/// makes Enum.Parse throw rather than return null.
		/// </summary>
		private WizardPages GetCurrentPage()
		{
			object obj = Enum.Parse( typeof( WizardPages ), tabWizard.SelectedTab.Name );

			Trace.Assert( obj != null );
			return (WizardPages)obj;
		}

		/// <summary>
		/// Runs on load and after every page change. It first restores all three buttons, Cancel's
		/// text and result, and the form's Cancel and Accept buttons, because the success page
		/// turns Cancel into a Finish button with an OK result. Then it applies the adjustments for
		/// the current page.
		/// </summary>
		private void InitTab()
		{
			btnCancel.Visible = btnNext.Visible = btnBack.Visible = true;
			btnCancel.Enabled = btnNext.Enabled = btnBack.Enabled = true;
			btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Text = C1.D2H.Multiuser.Const.bCancel;
			CancelButton = btnCancel;
			// Clearing AcceptButton keeps the Enter key in an edit field from pressing Next. Only
			// the success page sets an accept button again.
			AcceptButton = null;


			switch( GetCurrentPage() )
			{
				case WizardPages.tpSelectRepositoryType: btnBack.Visible = false;
					break;

				case WizardPages.tpEnterLocal:
					if (eLocalFolder.Text.Length == 0)
					{
                        string proj;
					    if (ucSelectVersionControlProvider1.SelectedProvider is VersionControl.TFS.TFSVersionControlProvider)
						    proj = Path.GetFileNameWithoutExtension( this.ucOpenProject1.ProjectLocation );
					    else if (this.ucSelectVersionControlProvider1.SelectedProvider is VersionControl.TeamAuthoring.FileSystemVersionControlProvider)
					    {
						    proj = Path.GetFileNameWithoutExtension( cbSharedFolderProjectName.Text );
					    }
					    else
					    {
						    proj = Path.GetFileNameWithoutExtension( cbProjectUrl.Text );
					    }
					    
					    string uniqueName = IO.GetUniqueProjectFolderName( proj, VersionControl.Workaround.Folders.MyDocToHelpProjects );
						eLocalFolder.Text = Path.Combine( VersionControl.Workaround.Folders.MyDocToHelpProjects, uniqueName );
					}
					break;

				// The summary is rebuilt from the current inputs each time the page is shown, so
				// it reflects any edits made after going back.
				case WizardPages.tpSummary:
					if (this.ucSelectVersionControlProvider1.SelectedProvider is VersionControl.TFS.TFSVersionControlProvider)
					{
						BuildTFSSummary( lvSummary );
					}
					else
					{
						TransportSettingsWithProjectName settings = new TransportSettingsWithProjectName( null );
					
						FillSettings( settings );
						BuildSummary( lvSummary, settings );
					}
					break;

				// The download has already happened at this point. Back and Next are disabled, and
				// Cancel becomes Finish, which returns OK and also answers the Enter key.
				case WizardPages.tpSuccessful:
					btnBack.Enabled = false;
					btnNext.Enabled = false;

					btnCancel.Text = Const.bFinish;
					btnCancel.DialogResult = DialogResult.OK;
					AcceptButton = btnCancel;
					break;

				// Next stays disabled on the failure page. Back on this page returns to the
				// summary so the user can retry, as handled in btnBack_Click.
				case WizardPages.tpFailed:
					btnNext.Enabled = false;
					break;
			}
		}

		/// <summary>
		/// Linear search of the pages by Name; returns null when no page matches.
		/// </summary>
		private static TabPage FindPageByName(TabControl tab, string name)
		{
			foreach (TabPage page in tab.TabPages)
			{
				if (page.Name == name) return page;
			}
			return null;
		}

		/// <summary>
		/// Provider types are tested in order (TFS, then file system), and any other provider is
		/// treated as WebDAV. The TFS path is allowed only when Team Explorer is installed;
		/// otherwise a message is shown and the wizard stays on the first page. Both the
		/// shared-folder and WebDAV pages go straight to the local-folder page, so tpEnterProxy is
		/// never reached.
		/// </summary>
		private void JumpNextPage()
		{
			switch( GetCurrentPage() )
			{
				case WizardPages.tpSelectRepositoryType:
					if (ucSelectVersionControlProvider1.SelectedProvider is VersionControl.TFS.TFSVersionControlProvider)
					{
						if (VersionControl.TFS.TFSConfiguration.TeamExplorerInstalled)
						{
							JumpPage(WizardPages.tpTFSOpenProject);
						}
						else
						{
							ShowMessageBox(Const.TeamExplorerIsNotInstalled);
						}
					}
					else if (this.ucSelectVersionControlProvider1.SelectedProvider is VersionControl.TeamAuthoring.FileSystemVersionControlProvider)
					{
						JumpPage(WizardPages.tpEnterSharedProject);
					}
					else
					{
						JumpPage(WizardPages.tpEnterRemote);
					}
					break;
				case WizardPages.tpEnterSharedProject:
				case WizardPages.tpEnterRemote:
					JumpPage(WizardPages.tpEnterLocal);				
					break;

				default:
					// btnNext_Click reaches this default branch only from tpEnterLocal, which
					// moves on to tpSummary.
					JumpPage( GetCurrentPage()+1 );
					break;
			}
		}

		/// <summary>
		/// Mirrors JumpNextPage. The local-folder page goes back to the input page of the selected
		/// provider, and the provider input pages go back to the first page.
		/// </summary>
		private void JumpPreviousPage()
		{
			WizardPages currentPage = GetCurrentPage();
			switch( currentPage )
			{
				case WizardPages.tpEnterRemote:
				case WizardPages.tpEnterSharedProject:

                    JumpPage(WizardPages.tpSelectRepositoryType);
                    break;
				case WizardPages.tpEnterLocal:
					if (ucSelectVersionControlProvider1.SelectedProvider is VersionControl.TFS.TFSVersionControlProvider)
						JumpPage( WizardPages.tpTFSOpenProject );
					else if (this.ucSelectVersionControlProvider1.SelectedProvider is VersionControl.TeamAuthoring.FileSystemVersionControlProvider)
						JumpPage(WizardPages.tpEnterSharedProject);
					else
						JumpPage( WizardPages.tpEnterRemote );
					break;

				case WizardPages.tpTFSOpenProject:
					JumpPage( WizardPages.tpSelectRepositoryType );
					break;

				default:
                    // Reached from tpSummary, which steps back to tpEnterLocal. The first page
                    // hides Back, and the success page disables it.
                    JumpPage( GetCurrentPage()-1 );
					break;
			}
		}

        /// <summary>
        /// Selecting the tab raises SelectedIndexChanged, which is how InitTab runs for the new
        /// page.
        /// </summary>
        private void JumpPage(WizardPages pageInd)
        {
            string str = pageInd.ToString();

            TabPage page = FindPageByName(this.tabWizard, str);

            Trace.Assert(page != null);
            tabWizard.SelectedTab = page;
        }

        /// <summary>
        /// The failure page returns to the summary rather than the previous enum value, so the user
        /// can retry the download with the same inputs.
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)
		{
			if( GetCurrentPage() == WizardPages.tpFailed )
			{
                JumpPage(WizardPages.tpSummary );
				return;
			}

			JumpPreviousPage();
		}
        #endregion

        /// <summary>
        /// Puts the user back on a rejected value: a TextBox gets all of its text selected, other
        /// controls such as the combo boxes are selected when they can be, and the control then
        /// gets the focus.
        /// </summary>
        private void SelectEditControl(Control edit)
        {
            if (edit is TextBox)
            {
                TextBox tb = edit as TextBox;
                tb.SelectAll();
            }
            else if (edit.CanSelect)
            {
                edit.Select();
            }
            edit.Focus();
        }

    	/// <summary>
    	/// Validates the current page and moves on only when ok stays true. Each failure shows a
    	/// message and focuses the field at fault, leaving the page unchanged.
    	/// </summary>
    	private void btnNext_Click(object sender, EventArgs e)
		{
			bool ok = true;


            switch (GetCurrentPage())
            {


                case WizardPages.tpSelectRepositoryType:
                    JumpNextPage();
                    break;
                case WizardPages.tpEnterSharedProject:
                    {
                        // The shared project must be an existing file whose extension is .d2h,
                        // compared ignoring case because the third argument to string.Compare is
                        // true.
                        string fileName = cbSharedFolderProjectName.Text.Trim();

                        if (!File.Exists(fileName))
                        {
                            SelectEditControl(cbSharedFolderProjectName);
                            ShowMessageBox(Const.RemoteProjectNotExist);
                            ok = false;
                        }
                        else
                        {
                            if (string.Compare(Path.GetExtension(fileName), ".d2h", true) != 0)
                            {
                                SelectEditControl(cbSharedFolderProjectName);
                                ShowMessageBox(Const.ProjectFileRequired);
                                ok = false;
                            }
                        }

                        if (ok)
                        {
                            JumpNextPage();
                        }
                    }
                    break;

                case WizardPages.tpEnterRemote:
                    {
                        // The WebDAV URL must be non-empty and convertible to a Uri, and its path
                        // must end in a non-empty segment. For example, /P/ has its last '/' at
                        // Length-1 and is rejected, while /P/Help.d2h passes; the extension itself
                        // is not checked here. A user name is required when integrated
                        // authentication is off.
                        if (cbProjectUrl.Text == "")
                        {
                            SelectEditControl(cbProjectUrl);
                            ShowMessageBox(Const.UrlRequired);
                            ok = false;
                        }
                        else
                        {
                            //check the URL
                            Uri uri = Util.Convert2Uri(cbProjectUrl.Text, "http");
                            if (uri == null)
                            {
                                SelectEditControl(cbProjectUrl);
                                ShowMessageBox(Const.CheckUrl);
                                ok = false;
                            }
                            else
                            {
                                // URL should reference project file
                                int idx = uri.AbsolutePath.LastIndexOf('/');
                                if (idx < 0 || idx >= uri.AbsolutePath.Length - 1)
                                {
                                    SelectEditControl(cbProjectUrl);
                                    ShowMessageBox(Const.ProjectFileRequired);
                                    ok = false;
                                }
                            }

                            //Check the user
                            if (ok && !chbUseWindowsAuthentication.Checked && tbUserName.Text.Length == 0)
                            {
                                SelectEditControl(tbUserName);
                                ShowMessageBox(Const.UserRequired);
                                ok = false;
                            }
                        }

                        if (ok)
                        {
                            JumpNextPage();
                        }
                    }
                    break;

                case WizardPages.tpEnterLocal:
                    {
                        string folder = eLocalFolder.Text.Trim();
                        if (folder.Length == 0)
                        {
                            SelectEditControl(eLocalFolder);
                            ShowMessageBox(Const.FolderRequired);
                            ok = false;
                        }
                        else
                        {
                            // Shows an error message if the folder name is invalid and cannot be fixed
                            string extStrErrorMsg = string.Empty;
                            // Reset before every check so that an earlier "yes" does not carry
                            // over to a folder that now exists or is rejected.
                            _createDir = false;
                            try
                            {
                                string strErrorMsg;
                                Exception exception;
                                // The out exception is thrown so that every path error reaches the
                                // shared catch below, which shows its message.
                                if (!IO.IsWellFormedPath(folder, true, out strErrorMsg, out exception))
                                {
                                    throw exception;
                                }

                                // TFS workspaces must not be nested
                                if (ucSelectVersionControlProvider1.SelectedProvider is VersionControl.TFS.TFSVersionControlProvider)
                                {
                                    // The check uses _vcServer, which GetTFSProjectURI sets before
                                    // the TFS page can move on to this one. A local folder that is
                                    // already inside a workspace is reported with the workspace
                                    // owner's name.
                                    string nameUsingNestedWorkspace = GetWorkspaceOwnerName(folder);
                                    if (!string.IsNullOrEmpty(nameUsingNestedWorkspace))
                                    {
                                        throw new Exception(string.Format(Const.Messages.FolderAlreadyMapped, nameUsingNestedWorkspace));
                                    }
                                }

                                DirectoryInfo dir = new DirectoryInfo(folder);

                                // A missing folder is not created yet: the user's consent is only
                                // recorded in _createDir. An existing folder must be empty. Both
                                // cases show their own message box, so extStrErrorMsg stays empty
                                // and only the focus moves.
                                if (!dir.Exists)
                                {
                                    if (MessageBox.Show(string.Format(Const.CreateDirQuestion, dir.FullName), Const.MsgBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        _createDir = true;
                                    }
                                    else
                                    {
                                        ok = false;
                                    }
                                }
                                else if (IO.DirectoryHasContent(folder))
                                {
                                    MessageBox.Show(string.Format(Const.SelectEmptyFolder, dir.FullName), Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    ok = false;
                                }
                            }
                            catch (Exception x)
                            {
                                extStrErrorMsg = x.Message;
                                ok = false;
                            }

                            // A second message box appears only for errors caught as exceptions.
                            if (!ok)
                            {
                                SelectEditControl(eLocalFolder);

                                if (extStrErrorMsg.Length > 0)
                                {
                                    ShowMessageBox(extStrErrorMsg);
                                }
                            }
                        }

                        if (ok)
                        {
                            JumpNextPage();
                        }
                    }
                    break;

                case WizardPages.tpSummary:
                    // The TFS result path is the local folder plus the file name of the TFS
                    // location; for example, C:\Work\P and .../Help.d2h give C:\Work\P\Help.d2h.
                    // The progress form runs manager.DownloadProject modally, and success is read
                    // from the status the form leaves in its Tag.
                    if (this.ucSelectVersionControlProvider1.SelectedProvider is VersionControl.TFS.TFSVersionControlProvider)
                    {
                        try
                        {
                            this.ResultLocalProjectPath = eLocalFolder.Text;
                            if (!this.ResultLocalProjectPath.EndsWith("\\"))
                                this.ResultLocalProjectPath += "\\";
                            this.ResultLocalProjectPath = Path.Combine(this.ResultLocalProjectPath, Path.GetFileName(ucOpenProject1.ProjectLocation));

                            frmProgressSimple progress = new frmProgressSimple(this);
                            VersionControl.TFS.TFSDownloadManager  manager = new VersionControl.TFS.TFSDownloadManager(progress, this.ResultLocalProjectPath, new Uri(GetTFSProjectURI()));
                            progress.Text = Const.Messages.LoadingRemoteProject;
                            progress.Direction = VersionControl.OperationDirection.FromServer;
                            progress.SetOperation(new OperationHandler(manager.DownloadProject));
                            progress.SetFinished(new CancelEventHandler(manager.Finished));
                            this.ResultLocalProjectPath = manager.ProjectPath;

                            progress.ShowDialog(this);

                            // The failure label is filled before the status check, so the failure
                            // page shows every error the manager collected, one per line.
                            this.FormatErrors(manager.Errors);

                            // On success, ResultLocalProjectPath is taken again from the manager
                            // after the download has finished.
                            bool success = (AsyncOperationStatus)progress.Tag == AsyncOperationStatus.Successfully;
                            if (success)
                            {
                                this.ResultLocalProjectPath = manager.ProjectPath;
                                JumpPage(WizardPages.tpSuccessful);
                                return;
                            }
                            JumpPage(WizardPages.tpFailed);
                        }
                        catch (Exception ex)
                        {
                            this.lCauseOfError.Text = ex.Message;
                            JumpPage(WizardPages.tpFailed);
                        }
                    }
                    else
                    {
                        // Shared-folder and WebDAV download. The settings are rebuilt from the
                        // inputs, the folder is created only if the user agreed on the local page,
                        // and the logger is pointed at the local folder before the operation runs
                        // in the progress form.
                        TransportSettingsWithProjectName settings = new TransportSettingsWithProjectName(null);

                        FillSettings(settings);

                        try
                        {
                            if (_progress == null) _progress = new frmProgress(this);

                            if (_createDir) Directory.CreateDirectory(settings.MainSettings.LocalFolder);

                            RemoteManager manager = new RemoteManager(_progress, settings.MainSettings);
                            manager.ProjectName = settings.ProjectName;

                            D2HMultiAuthor.Logger.ProjectPath = settings.MainSettings.LocalFolder;

                            _progress.Text = Const.Messages.LoadingRemoteProject;
                            D2HMultiAuthor.DownloadProjectOperation op = new D2HMultiAuthor.DownloadProjectOperation(manager);
                            _progress.SetOperation(new OperationHandler(op.Action));
                            _progress.SetFinished(new CancelEventHandler(_progress.OperationFinished));

                            _progress.ShowDialog(this);

                            // Success requires both the operation's own result and a successful
                            // status in the progress form's Tag.
                            bool success = op.Result && ((AsyncOperationStatus)_progress.Tag == AsyncOperationStatus.Successfully);

                            // The success page is selected first, and then the recent list is
                            // saved, the result path is set, and the transport settings are
                            // written to D2HTeamInfo\TeamSettings beside the project file. If any
                            // of these later steps throws, the catch switches to the failure page
                            // and shows the message.
                            if (success)
                            {
                                JumpPage(WizardPages.tpSuccessful);

                                _recentRepository.AddProject(new AdminUtil.RecentProjectItem(settings.MainSettings, settings.ProjectName));
                                _recentRepository.Save();

                                this.ResultLocalProjectPath = manager.GetProjectPath();
                                manager.TransportSettings.Save(Path.Combine(Path.GetDirectoryName(this.ResultLocalProjectPath),@"D2HTeamInfo\TeamSettings"));
                            }
                            else
                            {
                                JumpPage(WizardPages.tpFailed);
                                manager = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            this.lCauseOfError.Text = ex.Message;
                            JumpPage(WizardPages.tpFailed);
                        }
                    }
                    break;

                // The TFS page moves on only when GetTFSProjectURI returns a URI; that method
                // shows its own error messages.
                case WizardPages.tpTFSOpenProject:
                    ok = ValidateTFSProjectPage();
                    if (ok)
                    {
                        JumpPage(WizardPages.tpEnterLocal);
                    }
                    break;
            }

		}

        /// <summary>
        /// Returns the owner of the workspace that maps the given local path, shortened by
        /// MakePartial relative to the authenticated user, or null when no workspace maps it. It
        /// needs _vcServer from an earlier successful GetTFSProjectURI.
        /// </summary>
        private string GetWorkspaceOwnerName(string path)
        {
            Workspace ws = _vcServer.TryGetWorkspace(path);
            if (ws == null)
                return null;

            return VersionControl.TFS.UserNameUtil.MakePartial(ws.OwnerName, _vcServer.AuthenticatedUser);
        }

        /// <summary>
        /// Joins the messages with CRLF into the failure label. A null array clears the label.
        /// </summary>
        private void FormatErrors(Exception[] errors)
        {
            string text = string.Empty;

            if (errors != null)
            {
                foreach (Exception e in errors)
                {
                    text += e.Message + "\r\n";
                }
            }

            this.lCauseOfError.Text = text;
        }

		/// <summary>
		/// Empty or null means the location was rejected, and GetTFSProjectURI has already shown
		/// the reason.
		/// </summary>
		private bool ValidateTFSProjectPage()
        {
			
			bool ok = !string.IsNullOrEmpty(this.GetTFSProjectURI());
                        
            return ok;

        }




		/// <summary>
		/// Checks the TFS project location and connects to its server. The URI is built from the
		/// directory part of the location, defaulting to the http scheme. Once a check has
		/// succeeded, later calls return at once until the location changes, so Next on the summary
		/// page does not repeat the server queries.
		/// </summary>
		private string GetTFSProjectURI()
		{
			if (string.IsNullOrEmpty(this.ucOpenProject1.ProjectLocation))
			{
                ShowMessageBox(Const.UrlRequired);
                return null;
            }

            //check the URL
            Uri uri = Util.Convert2Uri(Util.GetUrlDirectoryName(this.ucOpenProject1.ProjectLocation), Uri.UriSchemeHttp);
            if (uri == null)
            {
                ShowMessageBox(Const.CheckUrl);
                return null;
            }

            if (_locationChecked)
                return uri.ToString();

            while (!VersionControl.TFS.TFSConnection.IsServerRegistered(uri))
            {
                if (MessageBox.Show(this, string.Format(Const.QueryToRegisterTFSServer, uri), Const.MsgBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes)
                    return null;

                using (VersionControl.TFS.TFSAddServerForm addServerForm = new VersionControl.TFS.TFSAddServerForm(uri))
                {
                    if (addServerForm.ShowDialog(this) != DialogResult.OK)
                        return null;

                    uri = new Uri(addServerForm.Server.Uri, uri.AbsolutePath);
                    this.ucOpenProject1.ProjectLocation = uri.ToString();
                }
            }

            // A wait cursor is shown during the server calls and restored in finally, even when an
            // error ends the check.
            Cursor oldCursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                string serverUri = VersionControl.TFS.TFSConnection.GetServerUri(uri);
                string serverName = RegisteredServers.GetServerForUri(serverUri);
                // The server is looked up by its registered name, with a credentials provider that
                // can prompt using this form. EnsureAuthenticated forces the sign-in now, so a bad
                // login shows up here rather than during the download.
                TeamFoundationServer server = TeamFoundationServerFactory.GetServer(serverName, new VersionControl.TFS.CredentialsProvider(this));
                server.EnsureAuthenticated();

                // Kept for GetWorkspaceOwnerName, which the local-folder page calls to reject
                // nested workspaces.
                _vcServer = (VersionControlServer)server.GetService(typeof(VersionControlServer));
                Item item = _vcServer.GetItem(VersionControl.TFS.TFSConnection.GetPathInServer(uri));

                // the server project must not be mapped already
                foreach (Workspace workspace in _vcServer.QueryWorkspaces(null, VersionControl.TFS.UserNameUtil.AuthenticatedUser, Environment.MachineName))
                {
                    WorkingFolder workingFolder = workspace.TryGetWorkingFolderForServerItem(item.ServerItem);
                    if (workingFolder != null)
                    {
                        throw new Exception(string.Format(Const.Messages.ServerProjectAlreadyMapped,
                            workingFolder.LocalItem,
                            VersionControl.TFS.UserNameUtil.MakePartial(workspace.OwnerName, VersionControl.TFS.UserNameUtil.AuthenticatedUser),
                            workspace.Computer));
                    }
                }

                // Set only after every check has passed; ucOpenProject1_ProjectLoactionChanged
                // clears it.
                _locationChecked = true;
                return uri.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                this.Cursor = oldCursor;
            }
        }

        /// <summary>
        /// Connection from the most recent successful TFS check. It is null until GetTFSProjectURI
        /// gets that far.
        /// </summary>
        private VersionControlServer _vcServer;
        private bool _locationChecked = false;
        /// <summary>
        /// Full path of the project file created by a successful download. It is set while the
        /// summary page's Next runs and read by the caller after the dialog closes with OK.
        /// </summary>
        public string ResultLocalProjectPath;

        /// <summary>
        /// A changed location invalidates the cached server check, so the next call to
        /// GetTFSProjectURI contacts the server again.
        /// </summary>
        void ucOpenProject1_ProjectLoactionChanged(object sender, EventArgs e)
        {
            _locationChecked = false;
        }

        private void tabWizard_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitTab();
        }

        /// <summary>
        /// The user, password and domain fields and their labels are enabled only while integrated
        /// authentication is off.
        /// </summary>
        private void chbUseWindowsAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = !chbUseWindowsAuthentication.Checked;

            tbDomain.Enabled = enable;
            tbUserName.Enabled = enable;
            tbPassword.Enabled = enable;

            lblDomain.Enabled = enable;
            lblUser.Enabled = enable;
            lblPwd.Enabled = enable;
        }

		/// <summary>
		/// The folder dialog starts at the nearest existing folder above the typed path. For TFS,
		/// picking the projects root folder itself (compared ignoring case and a trailing
		/// backslash) is replaced with a unique subfolder named after the project; for example,
		/// choosing "&lt;root&gt;\" gives &lt;root&gt;\&lt;unique name&gt;. Any other choice is
		/// used as picked.
		/// </summary>
		private void bLocalFolderBrowse_Click(object sender, EventArgs e)
		{
			this.fbdialogLocalFolder.SelectedPath = IO.GetExistingFolder( this.eLocalFolder.Text );

			if (this.fbdialogLocalFolder.ShowDialog() == DialogResult.OK)
			{
                bool isTFSProvider = this.ucSelectVersionControlProvider1.SelectedProvider is VersionControl.TFS.TFSVersionControlProvider;
                string path = fbdialogLocalFolder.SelectedPath;

				if (isTFSProvider)
					if (string.Compare(VersionControl.Workaround.Folders.MyDocToHelpProjects, (path.EndsWith("\\") ? path.Substring(0, path.Length - 1) : path), true) == 0)
					{
                        string projName = Path.GetFileNameWithoutExtension(this.ucOpenProject1.ProjectLocation);
						string uniqueName = IO.GetUniqueProjectFolderName( projName, VersionControl.Workaround.Folders.MyDocToHelpProjects );

						this.eLocalFolder.Text = Path.Combine( VersionControl.Workaround.Folders.MyDocToHelpProjects, uniqueName );
						return;
					}

				eLocalFolder.Text = path;
			}
		}

		/// <summary>
		/// Shows an error message box owned by this form, with the shared caption.
		/// </summary>
		private void ShowMessageBox(string text)
		{
			MessageBox.Show( this, text, C1.D2H.Multiuser.Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error );
		}

        private void btnSharedProjectBrowse_Click(object sender, EventArgs e)
        {
            // The chosen file is only copied into the combo box; it is checked when Next is
            // pressed.
            OpenFileDialog fd = new OpenFileDialog();
            fd.InitialDirectory = "::{208D2C60-3AEA-1069-A2D7-08002B30309D}"; // My Network Places
            fd.Filter = C1.D2H.Multiuser.Const.D2HProjectFilter;
            fd.FilterIndex = 1;
            fd.Title = C1.D2H.Multiuser.Const.SelectSharedProjectTitle;
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                cbSharedFolderProjectName.Text = fd.FileName;
            }
        }

        /// <summary>
        /// Fills the URL combo with Remote items and the shared-folder combo with Local items,
        /// skipping any other type. Each item is cloned before it is added. The first item of each
        /// list is placed in its combo's text through its ToString.
        /// </summary>
        private void SetupRepository(AdminUtil.RecentProjectsRepository repository)
        {
            cbProjectUrl.Items.Clear();
            

            if (repository == null)
                return;

  

            foreach (AdminUtil.RecentProjectItem item in repository.Items)
            {
                AdminUtil.RecentProjectItem recentItem = (AdminUtil.RecentProjectItem)item.Clone();

                if (recentItem.Type == AdminUtil.RecentProjectType.Remote)
                {
                    cbProjectUrl.Items.Add(recentItem);
                }
                else if (recentItem.Type == AdminUtil.RecentProjectType.Local)
                {
                    cbSharedFolderProjectName.Items.Add(recentItem);
                }
            }

            if (cbProjectUrl.Items.Count > 0)
            {
                cbProjectUrl.Text = cbProjectUrl.Items[0].ToString();
            }

            if (cbSharedFolderProjectName.Items.Count > 0)
            {
                cbSharedFolderProjectName.Text = cbSharedFolderProjectName.Items[0].ToString();
            }
        }

        private void cbProjectUrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnSelectedWebDavRecentItem();

           
        }

        /// <summary>
        /// Copies the authentication mode of the chosen recent entry. Setting Checked also enables
        /// or disables the credential fields. A null password is shown as empty, and picking an
        /// integrated entry clears all three fields.
        /// </summary>
        private void OnSelectedWebDavRecentItem()
        {
            if (cbProjectUrl.SelectedItem != null)
            {
                AdminUtil.RecentProjectItem recentItem = (AdminUtil.RecentProjectItem)this.cbProjectUrl.SelectedItem;
                this.chbUseWindowsAuthentication.Checked = recentItem.IsWindowsAuthentication;
                if (!recentItem.IsWindowsAuthentication)
                {
                    this.tbUserName.Text = recentItem.User;
                    this.tbPassword.Text = recentItem.Password != null ? recentItem.Password : string.Empty;
                    this.tbDomain.Text = recentItem.Domain;
                }
                else
                {
                    this.tbUserName.Text = string.Empty;
                    this.tbPassword.Text = string.Empty;
                    this.tbDomain.Text = string.Empty;
                } 
            }
        }

        /// <summary>
        /// Browses the WebDAV server from the typed URL. FillSettings turns a directory URL into
        /// RemoteFolder with a trailing '/'. If the browse form returns OK, the chosen folder and
        /// project are written back to the URL combo; a result that does not form a valid URI
        /// leaves the text unchanged.
        /// </summary>
        private void bBrowseWebDav_Click(object sender, EventArgs e)
        {
            if (this.IsWebDavFolderValid())
            {
                TransportSettingsWithProjectName settings = new TransportSettingsWithProjectName(null);
                this.FillSettings(settings);


                try
                {
                    this.Cursor = Cursors.WaitCursor;                 
                    frmBrowseWebDavFolder frmBrowse = new frmBrowseWebDavFolder();
                    if (frmBrowse.Browse(settings.MainSettings, true) == DialogResult.OK)
                    {


                        try
                        {
                            this.cbProjectUrl.Text = (new Uri(new Uri(frmBrowse.SelectedDirectory, true), frmBrowse.SelectedProjectName, true)).AbsoluteUri;
                        }
                        catch
                        {                           
                        }
                    }
                }
                finally
                {
                    // The cursor returns to the default even if browsing throws.
                    this.Cursor = Cursors.Default;                    
                }
            }
        }

        /// <summary>
        /// Looser than the check in btnNext_Click: a root URL only needs to be non-empty and
        /// convertible to a Uri, with no project file at the end.
        /// </summary>
        private bool IsWebDavFolderValid()
        {
            bool ok = true;
            if (cbProjectUrl.Text == "")
            {
                this.ShowMessageBox(Const.RootUrlRequired);
                ok = false;
            }
            else
            {
                //check the URL
                Uri uri = Util.Convert2Uri(this.cbProjectUrl.Text, "http");
                if (uri == null)
                {
                    this.ShowMessageBox(Const.InvalidRootUrl);
                    ok = false;
                }
            }
            return ok;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Closing from the success page by any means, including the title bar, reports OK,
            // because the working copy already exists. Any other page keeps the result set by the
            // button that closed the form.
            if (this.GetCurrentPage() == WizardPages.tpSuccessful)
            {
                this.DialogResult = DialogResult.OK;
            }

            base.OnFormClosed(e);
        }
    }
}
