/*
 * Runs a wizard that shares a local project into a team repository: a shared network folder, a
 * WebDAV folder, or a Team Foundation server. OnLoad first offers to move loose root documents of
 * a companion .d2hdotnet project into a source folder, then shows the welcome page. The Next and
 * Back handlers route between tab pages according to the current page and the provider picked in
 * ucSelectVersionControlProvider1, and InitTab reconfigures the buttons after every page change.
 * Leaving the welcome page runs CheckConditions, which copies the project file into D2HTeamTemp
 * and opens it as _project. The summary page then runs the upload in a progress dialog. If the
 * wizard closes anywhere other than the success page, OnFormClosed moves that backup copy back
 * over the project file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using C1.D2H.Multiuser.AdminUtil;
using C1.D2H.Multiuser.VersionControl.TeamAuthoring;
using C1.D2H.Multiuser.VersionControl.TFS;
using C1.Util;
using C1.Util.IO;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.GUI
{
	/// <summary>
	/// Summary description for frmUploadPrj.
	/// </summary>
	public class frmUploadPrj : Form
	{
		/// <summary>
		/// Each member name must equal the Name of a tab page, because GetCurrentPage parses
		/// SelectedTab.Name into this enum and JumpPage looks pages up by the member name. The
		/// numeric order matters only to JumpNextPage and JumpPreviousPage.
		/// </summary>
		private enum WizardPages
		{
			tpWelcome=0,
			tpRepositoryType,
			tpEnterWebDav, 
			tpEnterShared,
			tpRepositorySettings,
			tpSummary,
			tpSuccessful,
			tpFailed,
            tpTFSSelectFolder
		}
		
		/// <summary>
		/// Backup-retention options, separate from the backupSettings control that has the same
		/// short type name. PrepareWizard copies them into the control, and FillSettings copies the
		/// control's values back. The summary list and the upload operation both read this object.
		/// </summary>
		private C1.D2H.Multiuser.BackupSettings _backupOptions=new C1.D2H.Multiuser.BackupSettings();

		#region Upload Settings class
		/// <summary>
		/// Collects the values entered on the location pages. Callers build a fresh instance and
		/// fill it with FillSettings each time it is needed, so no copy of it outlives a single
		/// handler.
		/// </summary>
		private class UploadSettings
		{
			internal TransportSettings Transport=new TransportSettings();
			internal string ProjectName=String.Empty;
			internal DocumentsMode DocMode=DocumentsMode.Exclusive;
			internal bool ChangeMAState=true; // true - change on FALSE, false - change on TRUE
		}
		
		#endregion

		// UI controls
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.FolderBrowserDialog fbdialogLocalFolder;
		/// <summary>
		/// Designer component container, disposed in Dispose.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		private System.Windows.Forms.Label lFailedConditions;
		private System.Windows.Forms.Button	bBrowseRemote;

		/// <summary>
		/// Recent-projects list loaded in the constructor. It seeds both folder combo boxes and
		/// gets a new entry after each successful non-TFS upload.
		/// </summary>
		private RecentProjectsRepository _recentRepository;
		/// <summary>
		/// Progress dialog supplied by the caller and shared by several steps. Transports report
		/// failures through it (HasErrors, GetLastError), and it is shown modally both for
		/// repository tests and for the upload.
		/// </summary>
		private frmProgress _progress;

		#region UI TabControl
		private System.Windows.Forms.Panel panel1;
		#endregion

		// other
		private ProjectDb			_project;

		#region UI TabControl
		private System.Windows.Forms.TabPage tpWelcome;
		private System.Windows.Forms.Label lblClickNextToContinue;
		private System.Windows.Forms.Label lblWelcomeDescription;
		private System.Windows.Forms.Label lblWelcomeTitle;
		private System.Windows.Forms.TabPage tpEnterWebDav;
		private System.Windows.Forms.Button bBrowseWebDav;
		private System.Windows.Forms.ComboBox cbWebDavFolder;
		private System.Windows.Forms.CheckBox cUseWindowsAuthentication;
		private System.Windows.Forms.TextBox eDomain;
		private System.Windows.Forms.TextBox eUser;
		private System.Windows.Forms.TextBox ePassword;
		private System.Windows.Forms.Label lDomain;
		private System.Windows.Forms.Label lUser;
		private System.Windows.Forms.Label lPassword;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TabPage tpFailed;
		private System.Windows.Forms.Label lCauseOfError;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TabPage tpSuccessful;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TabPage tpSummary;
		private System.Windows.Forms.ListView lvSummary;
		private System.Windows.Forms.ColumnHeader chProperty;
		private System.Windows.Forms.ColumnHeader chValue;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TabPage tpEnterShared;
		private System.Windows.Forms.ComboBox cbSharedFolder;
		private System.Windows.Forms.Button bLocalFolderBrowse;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TabControl tabWizard;
		private System.Windows.Forms.TabPage tpRepositoryType;
		#endregion

		// path to saved project if uploading canceled
		private string _projectBackupedPath;

		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnWebDavTestConnection;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btnSharedTestConnection;
		private System.Windows.Forms.TabPage tpRepositorySettings;
		private System.Windows.Forms.Label label16;

		// repositorySettings
		private BackupSettings backupSettings;
		/// <summary>
		/// Its SelectedProvider decides the routing in Next and Back, which summary is built, and
		/// whether FillSettings reads the WebDAV page or the shared-folder page.
		/// </summary>
		private C1.D2H.Multiuser.VersionControl.ucSelectVersionControlProvider ucSelectVersionControlProvider1;

		/// <summary>
		/// Full path of the project file being shared. Its directory becomes the local folder, the
		/// parent of D2HTeamTemp and D2HTeamInfo, and the folder checked for an existing TFS
		/// workspace mapping.
		/// </summary>
		private string _fullProjectFileName;
        private TabPage tpTFSSelectFolder;
        private C1.D2H.Multiuser.VersionControl.TFS.ucSelectProject ucSelectProject1;
        /// <summary>
        /// True once GetValidProjectLoaction has accepted the current TFS location, so leaving that
        /// page again skips the server round trips. Any change to the location resets it.
        /// </summary>
        private bool _locationChecked;
        /// <summary>
        /// Full TFS URL accepted by GetValidProjectLoaction; the TFS summary and the TFS upload
        /// both read it.
        /// </summary>
        private string _projectLocation = string.Empty;
        /// <summary>
        /// Source folders passed in by the caller. They are used to collect the project content
        /// checked before a TFS upload, and they are handed to the TFS upload manager.
        /// </summary>
        private string[] _sourceFolders;

        /// <summary>
        /// Stores the inputs, wires the TFS location-change event, and fills the recent-folder
        /// combo boxes. No page is shown until OnLoad runs.
        /// </summary>
        public frmUploadPrj(string fullProjectFileName,string[] sourceFolders, frmProgress progress)
		{
			Font=UIUtils.GetDefaultFont();
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_fullProjectFileName = fullProjectFileName;
            _sourceFolders = sourceFolders;
			_progress = progress;

			// The designer leaves this box unchecked, so setting it here raises CheckedChanged,
			// which disables the domain, user and password fields and their labels.
			cUseWindowsAuthentication.Checked = true;
            ucSelectProject1.ProjectLoactionChanged+=new EventHandler(ucSelectProject1_ProjectLoactionChanged);

			// create recent repository
			_recentRepository=new RecentProjectsRepository(Const.RecentRegistryKeyName,AdminConst.RecentListCount);

			// setup the repository
			SetupRepository(_recentRepository);
		}
		/// <summary>
		///    Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUploadPrj));
			this.lFailedConditions = new System.Windows.Forms.Label();
			this.bBrowseRemote = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.fbdialogLocalFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.cbSharedFolder = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabWizard = new System.Windows.Forms.TabControl();
			this.tpWelcome = new System.Windows.Forms.TabPage();
			this.label6 = new System.Windows.Forms.Label();
			this.lblClickNextToContinue = new System.Windows.Forms.Label();
			this.lblWelcomeDescription = new System.Windows.Forms.Label();
			this.lblWelcomeTitle = new System.Windows.Forms.Label();
			this.tpRepositorySettings = new System.Windows.Forms.TabPage();
			this.label16 = new System.Windows.Forms.Label();
			this.backupSettings = new C1.D2H.Multiuser.GUI.BackupSettings();
			this.tpSummary = new System.Windows.Forms.TabPage();
			this.label19 = new System.Windows.Forms.Label();
			this.lvSummary = new System.Windows.Forms.ListView();
			this.chProperty = new System.Windows.Forms.ColumnHeader();
			this.chValue = new System.Windows.Forms.ColumnHeader();
			this.label18 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tpFailed = new System.Windows.Forms.TabPage();
			this.lCauseOfError = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.tpEnterWebDav = new System.Windows.Forms.TabPage();
			this.label11 = new System.Windows.Forms.Label();
			this.btnWebDavTestConnection = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.bBrowseWebDav = new System.Windows.Forms.Button();
			this.cbWebDavFolder = new System.Windows.Forms.ComboBox();
			this.cUseWindowsAuthentication = new System.Windows.Forms.CheckBox();
			this.eDomain = new System.Windows.Forms.TextBox();
			this.eUser = new System.Windows.Forms.TextBox();
			this.ePassword = new System.Windows.Forms.TextBox();
			this.lDomain = new System.Windows.Forms.Label();
			this.lUser = new System.Windows.Forms.Label();
			this.lPassword = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.tpRepositoryType = new System.Windows.Forms.TabPage();
			this.ucSelectVersionControlProvider1 = new C1.D2H.Multiuser.VersionControl.ucSelectVersionControlProvider();
			this.label9 = new System.Windows.Forms.Label();
			this.tpSuccessful = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.tpEnterShared = new System.Windows.Forms.TabPage();
			this.label12 = new System.Windows.Forms.Label();
			this.btnSharedTestConnection = new System.Windows.Forms.Button();
			this.label17 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.bLocalFolderBrowse = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
            this.tpTFSSelectFolder = new System.Windows.Forms.TabPage();
            this.ucSelectProject1 = new C1.D2H.Multiuser.VersionControl.TFS.ucSelectProject();
			this.panel1.SuspendLayout();
			this.tabWizard.SuspendLayout();
			this.tpWelcome.SuspendLayout();
			this.tpRepositorySettings.SuspendLayout();
			this.tpSummary.SuspendLayout();
			this.tpFailed.SuspendLayout();
			this.tpEnterWebDav.SuspendLayout();
			this.tpRepositoryType.SuspendLayout();
			this.tpSuccessful.SuspendLayout();
			this.tpEnterShared.SuspendLayout();
            this.tpTFSSelectFolder.SuspendLayout();
			this.SuspendLayout();
			// 
			// lFailedConditions
			// 
			this.lFailedConditions.Location = new System.Drawing.Point(0, 0);
			this.lFailedConditions.Name = "lFailedConditions";
			this.lFailedConditions.Size = new System.Drawing.Size(100, 23);
			this.lFailedConditions.TabIndex = 0;
			// 
			// bBrowseRemote
			// 
			this.bBrowseRemote.Location = new System.Drawing.Point(0, 0);
			this.bBrowseRemote.Name = "bBrowseRemote";
			this.bBrowseRemote.Size = new System.Drawing.Size(75, 23);
			this.bBrowseRemote.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(412, 406);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(91, 25);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// btnBack
			// 
			this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnBack.Location = new System.Drawing.Point(218, 406);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(91, 25);
			this.btnBack.TabIndex = 3;
			this.btnBack.Text = "< &Back";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnNext.Location = new System.Drawing.Point(315, 406);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(91, 25);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "&Next >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// cbSharedFolder
			// 
			this.cbSharedFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbSharedFolder.Location = new System.Drawing.Point(11, 46);
			this.cbSharedFolder.Name = "cbSharedFolder";
			this.cbSharedFolder.Size = new System.Drawing.Size(455, 21);
			this.cbSharedFolder.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tabWizard);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(515, 400);
			this.panel1.TabIndex = 26;
			// 
			// tabWizard
			// 
			this.tabWizard.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabWizard.Controls.Add(this.tpWelcome);
			this.tabWizard.Controls.Add(this.tpRepositorySettings);
			this.tabWizard.Controls.Add(this.tpSummary);
			this.tabWizard.Controls.Add(this.tpFailed);
			this.tabWizard.Controls.Add(this.tpEnterWebDav);
			this.tabWizard.Controls.Add(this.tpRepositoryType);
			this.tabWizard.Controls.Add(this.tpSuccessful);
			this.tabWizard.Controls.Add(this.tpEnterShared);
			this.tabWizard.Controls.Add(this.tpTFSSelectFolder);
			this.tabWizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabWizard.ItemSize = new System.Drawing.Size(96, 21);
			this.tabWizard.Location = new System.Drawing.Point(0, 0);
			this.tabWizard.Name = "tabWizard";
			this.tabWizard.Padding = new System.Drawing.Point(0, 0);
			this.tabWizard.SelectedIndex = 0;
			this.tabWizard.Size = new System.Drawing.Size(515, 400);
			this.tabWizard.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabWizard.TabIndex = 0;
			this.tabWizard.TabStop = false;
			this.tabWizard.SelectedIndexChanged += new System.EventHandler(this.tabWizard_SelectedIndexChanged);
			// 
			// tpWelcome
			// 
			this.tpWelcome.Controls.Add(this.label6);
			this.tpWelcome.Controls.Add(this.lblClickNextToContinue);
			this.tpWelcome.Controls.Add(this.lblWelcomeDescription);
			this.tpWelcome.Controls.Add(this.lblWelcomeTitle);
			this.tpWelcome.Location = new System.Drawing.Point(4, 25);
			this.tpWelcome.Name = "tpWelcome";
			this.tpWelcome.Size = new System.Drawing.Size(507, 371);
			this.tpWelcome.TabIndex = 12;
			this.tpWelcome.Text = "Welcome";
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label6.Location = new System.Drawing.Point(8, 118);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(491, 72);
			this.label6.TabIndex = 2;
			this.label6.Text = resources.GetString("label6.Text");
			// 
			// lblClickNextToContinue
			// 
			this.lblClickNextToContinue.Location = new System.Drawing.Point(8, 214);
			this.lblClickNextToContinue.Name = "lblClickNextToContinue";
			this.lblClickNextToContinue.Size = new System.Drawing.Size(491, 23);
			this.lblClickNextToContinue.TabIndex = 3;
			this.lblClickNextToContinue.Text = "To continue, press Next.";
			// 
			// lblWelcomeDescription
			// 
			this.lblWelcomeDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblWelcomeDescription.Location = new System.Drawing.Point(8, 62);
			this.lblWelcomeDescription.Name = "lblWelcomeDescription";
			this.lblWelcomeDescription.Size = new System.Drawing.Size(491, 32);
			this.lblWelcomeDescription.TabIndex = 1;
			this.lblWelcomeDescription.Text = "This wizard will guide you through the process of sharing this project with other" +
				" users for team authoring.";
			// 
			// lblWelcomeTitle
			// 
			this.lblWelcomeTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblWelcomeTitle.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblWelcomeTitle.Location = new System.Drawing.Point(6, 6);
			this.lblWelcomeTitle.Name = "lblWelcomeTitle";
			this.lblWelcomeTitle.Size = new System.Drawing.Size(493, 40);
			this.lblWelcomeTitle.TabIndex = 0;
			this.lblWelcomeTitle.Text = "Share Project for Team Authoring";
			// 
			// tpRepositorySettings
			// 
			this.tpRepositorySettings.Controls.Add(this.label16);
			this.tpRepositorySettings.Controls.Add(this.backupSettings);
			this.tpRepositorySettings.Location = new System.Drawing.Point(4, 25);
			this.tpRepositorySettings.Name = "tpRepositorySettings";
			this.tpRepositorySettings.Size = new System.Drawing.Size(507, 371);
			this.tpRepositorySettings.TabIndex = 13;
			this.tpRepositorySettings.Text = "Repository Settings";
			// 
			// label16
			// 
			this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label16.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label16.Location = new System.Drawing.Point(6, 6);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(493, 32);
			this.label16.TabIndex = 0;
			this.label16.Text = "Repository Options";
			// 
			// backupSettings
			// 
			this.backupSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.backupSettings.Limit = 5;
			this.backupSettings.Location = new System.Drawing.Point(8, 62);
			this.backupSettings.Name = "backupSettings";
			this.backupSettings.RemoveSurplusCopies = false;
			this.backupSettings.Size = new System.Drawing.Size(491, 128);
			this.backupSettings.TabIndex = 1;
			this.backupSettings.UseConfirmationToRemove = false;
			this.backupSettings.UseLimitation = false;
			// 
			// tpSummary
			// 
			this.tpSummary.Controls.Add(this.label19);
			this.tpSummary.Controls.Add(this.lvSummary);
			this.tpSummary.Controls.Add(this.label18);
			this.tpSummary.Controls.Add(this.label4);
			this.tpSummary.Location = new System.Drawing.Point(4, 25);
			this.tpSummary.Name = "tpSummary";
			this.tpSummary.Size = new System.Drawing.Size(507, 371);
			this.tpSummary.TabIndex = 3;
			this.tpSummary.Text = "Summary";
			// 
			// label19
			// 
			this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label19.Location = new System.Drawing.Point(8, 72);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(491, 24);
			this.label19.TabIndex = 1;
			this.label19.Text = "Check the information that will be used to create the team project:";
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
			this.lvSummary.Location = new System.Drawing.Point(11, 99);
			this.lvSummary.Name = "lvSummary";
			this.lvSummary.ShowItemToolTips = true;
			this.lvSummary.Size = new System.Drawing.Size(488, 213);
			this.lvSummary.TabIndex = 2;
			this.lvSummary.TabStop = false;
			this.lvSummary.UseCompatibleStateImageBehavior = false;
			this.lvSummary.View = System.Windows.Forms.View.Details;
			// 
			// chProperty
			// 
			this.chProperty.Text = "";
			this.chProperty.Width = 150;
			// 
			// chValue
			// 
			this.chValue.Text = "";
			this.chValue.Width = 400;
			// 
			// label18
			// 
			this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label18.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label18.Location = new System.Drawing.Point(6, 6);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(407, 32);
			this.label18.TabIndex = 0;
			this.label18.Text = "Ready to Create Team Project";
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label4.Location = new System.Drawing.Point(8, 327);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(491, 24);
			this.label4.TabIndex = 0;
			this.label4.Text = "Press Next to create the team project.";
			// 
			// tpFailed
			// 
			this.tpFailed.Controls.Add(this.lCauseOfError);
			this.tpFailed.Controls.Add(this.label3);
			this.tpFailed.Location = new System.Drawing.Point(4, 25);
			this.tpFailed.Name = "tpFailed";
			this.tpFailed.Size = new System.Drawing.Size(507, 371);
			this.tpFailed.TabIndex = 5;
			this.tpFailed.Text = "Failure";
			// 
			// lCauseOfError
			// 
			this.lCauseOfError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lCauseOfError.Location = new System.Drawing.Point(8, 61);
			this.lCauseOfError.Name = "lCauseOfError";
			this.lCauseOfError.Size = new System.Drawing.Size(491, 270);
			this.lCauseOfError.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label3.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label3.Location = new System.Drawing.Point(6, 5);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(493, 32);
			this.label3.TabIndex = 0;
			this.label3.Text = "Failed to Create the Team Project";
			// 
			// tpEnterWebDav
			// 
			this.tpEnterWebDav.Controls.Add(this.label11);
			this.tpEnterWebDav.Controls.Add(this.btnWebDavTestConnection);
			this.tpEnterWebDav.Controls.Add(this.label10);
			this.tpEnterWebDav.Controls.Add(this.label7);
			this.tpEnterWebDav.Controls.Add(this.label15);
			this.tpEnterWebDav.Controls.Add(this.label1);
			this.tpEnterWebDav.Controls.Add(this.bBrowseWebDav);
			this.tpEnterWebDav.Controls.Add(this.cbWebDavFolder);
			this.tpEnterWebDav.Controls.Add(this.cUseWindowsAuthentication);
			this.tpEnterWebDav.Controls.Add(this.eDomain);
			this.tpEnterWebDav.Controls.Add(this.eUser);
			this.tpEnterWebDav.Controls.Add(this.ePassword);
			this.tpEnterWebDav.Controls.Add(this.lDomain);
			this.tpEnterWebDav.Controls.Add(this.lUser);
			this.tpEnterWebDav.Controls.Add(this.lPassword);
			this.tpEnterWebDav.Controls.Add(this.label5);
			this.tpEnterWebDav.Location = new System.Drawing.Point(4, 25);
			this.tpEnterWebDav.Name = "tpEnterWebDav";
			this.tpEnterWebDav.Size = new System.Drawing.Size(507, 371);
			this.tpEnterWebDav.TabIndex = 6;
			this.tpEnterWebDav.Text = "EnterRemoteDAV";
			// 
			// label11
			// 
			this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label11.Location = new System.Drawing.Point(12, 314);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(487, 2);
			this.label11.TabIndex = 14;
			// 
			// btnWebDavTestConnection
			// 
			this.btnWebDavTestConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnWebDavTestConnection.Location = new System.Drawing.Point(379, 324);
			this.btnWebDavTestConnection.Name = "btnWebDavTestConnection";
			this.btnWebDavTestConnection.Size = new System.Drawing.Size(120, 23);
			this.btnWebDavTestConnection.TabIndex = 15;
			this.btnWebDavTestConnection.Text = "&Repository Test ...";
			this.btnWebDavTestConnection.Click += new System.EventHandler(this.btnRepositoryTest_Click);
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label10.Location = new System.Drawing.Point(8, 157);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(491, 23);
			this.label10.TabIndex = 6;
			this.label10.Text = "Authentication information for communication with your web server:";
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label7.Location = new System.Drawing.Point(11, 142);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(487, 2);
			this.label7.TabIndex = 5;
			// 
			// label15
			// 
			this.label15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label15.Location = new System.Drawing.Point(8, 107);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(491, 24);
			this.label15.TabIndex = 4;
			this.label15.Text = "Example: http://www.yourcompany.com/Projects/YourProject/";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(8, 75);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(491, 32);
			this.label1.TabIndex = 3;
			this.label1.Text = "Specify the web address (URL) of the folder on your web server where you want to " +
				"put the team project.";
			// 
			// bBrowseWebDav
			// 
			this.bBrowseWebDav.Location = new System.Drawing.Point(472, 46);
			this.bBrowseWebDav.Name = "bBrowseWebDav";
			this.bBrowseWebDav.Size = new System.Drawing.Size(27, 21);
			this.bBrowseWebDav.TabIndex = 2;
			this.bBrowseWebDav.Text = "...";
			this.bBrowseWebDav.Click += new System.EventHandler(this.bBrowseWebDav_Click);
			// 
			// cbWebDavFolder
			// 
			this.cbWebDavFolder.Location = new System.Drawing.Point(11, 46);
			this.cbWebDavFolder.Name = "cbWebDavFolder";
			this.cbWebDavFolder.Size = new System.Drawing.Size(455, 21);
			this.cbWebDavFolder.TabIndex = 1;
			this.cbWebDavFolder.SelectedIndexChanged += new System.EventHandler(this.cbWebDavFolder_SelectedIndexChanged);
			// 
			// cUseWindowsAuthentication
			// 
			this.cUseWindowsAuthentication.AutoSize = true;
			this.cUseWindowsAuthentication.Location = new System.Drawing.Point(64, 183);
			this.cUseWindowsAuthentication.Name = "cUseWindowsAuthentication";
			this.cUseWindowsAuthentication.Size = new System.Drawing.Size(163, 17);
			this.cUseWindowsAuthentication.TabIndex = 7;
			this.cUseWindowsAuthentication.Text = "Use &Windows Authentication";
			this.cUseWindowsAuthentication.CheckedChanged += new System.EventHandler(this.cUseWindowsAuthentication_CheckedChanged);
			// 
			// eDomain
			// 
			this.eDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.eDomain.Location = new System.Drawing.Point(78, 213);
			this.eDomain.Name = "eDomain";
			this.eDomain.Size = new System.Drawing.Size(202, 20);
			this.eDomain.TabIndex = 9;
			// 
			// eUser
			// 
			this.eUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.eUser.Location = new System.Drawing.Point(78, 244);
			this.eUser.Name = "eUser";
			this.eUser.Size = new System.Drawing.Size(202, 20);
			this.eUser.TabIndex = 11;
			// 
			// ePassword
			// 
			this.ePassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ePassword.Location = new System.Drawing.Point(78, 276);
			this.ePassword.Name = "ePassword";
			this.ePassword.PasswordChar = '*';
			this.ePassword.Size = new System.Drawing.Size(202, 20);
			this.ePassword.TabIndex = 13;
			// 
			// lDomain
			// 
			this.lDomain.Location = new System.Drawing.Point(8, 216);
			this.lDomain.Name = "lDomain";
			this.lDomain.Size = new System.Drawing.Size(56, 23);
			this.lDomain.TabIndex = 8;
			this.lDomain.Text = "&Domain:";
			// 
			// lUser
			// 
			this.lUser.Location = new System.Drawing.Point(8, 247);
			this.lUser.Name = "lUser";
			this.lUser.Size = new System.Drawing.Size(56, 23);
			this.lUser.TabIndex = 10;
			this.lUser.Text = "&User:";
			// 
			// lPassword
			// 
			this.lPassword.Location = new System.Drawing.Point(8, 279);
			this.lPassword.Name = "lPassword";
			this.lPassword.Size = new System.Drawing.Size(64, 23);
			this.lPassword.TabIndex = 12;
			this.lPassword.Text = "&Password:";
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label5.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label5.Location = new System.Drawing.Point(6, 6);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(407, 32);
			this.label5.TabIndex = 0;
			this.label5.Text = "Team Project Location";
			// 
			// tpRepositoryType
			// 
			this.tpRepositoryType.Controls.Add(this.ucSelectVersionControlProvider1);
			this.tpRepositoryType.Controls.Add(this.label9);
			this.tpRepositoryType.Location = new System.Drawing.Point(4, 25);
			this.tpRepositoryType.Name = "tpRepositoryType";
			this.tpRepositoryType.Size = new System.Drawing.Size(507, 371);
			this.tpRepositoryType.TabIndex = 8;
			this.tpRepositoryType.Text = "RepositoryType";
			// 
			// ucSelectVersionControlProvider1
			// 
			this.ucSelectVersionControlProvider1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ucSelectVersionControlProvider1.AutoScroll = true;
			this.ucSelectVersionControlProvider1.Location = new System.Drawing.Point(11, 60);
			this.ucSelectVersionControlProvider1.Name = "ucSelectVersionControlProvider1";
			this.ucSelectVersionControlProvider1.ShareProject = true;
			this.ucSelectVersionControlProvider1.Size = new System.Drawing.Size(488, 308);
			this.ucSelectVersionControlProvider1.TabIndex = 1;
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label9.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label9.Location = new System.Drawing.Point(6, 6);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(493, 32);
			this.label9.TabIndex = 0;
			this.label9.Text = "Select Repository Type";
			// 
			// tpSuccessful
			// 
			this.tpSuccessful.Controls.Add(this.label2);
			this.tpSuccessful.Controls.Add(this.label26);
			this.tpSuccessful.Location = new System.Drawing.Point(4, 25);
			this.tpSuccessful.Name = "tpSuccessful";
			this.tpSuccessful.Size = new System.Drawing.Size(507, 371);
			this.tpSuccessful.TabIndex = 4;
			this.tpSuccessful.Text = "Successful";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Location = new System.Drawing.Point(8, 62);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(491, 32);
			this.label2.TabIndex = 1;
			this.label2.Text = "Your current project has become a working copy of that team project.";
			// 
			// label26
			// 
			this.label26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label26.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label26.Location = new System.Drawing.Point(6, 6);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(493, 48);
			this.label26.TabIndex = 0;
			this.label26.Text = "Team Project Has Been Successfully Created";
			// 
			// tpEnterShared
			// 
			this.tpEnterShared.Controls.Add(this.label12);
			this.tpEnterShared.Controls.Add(this.btnSharedTestConnection);
			this.tpEnterShared.Controls.Add(this.label17);
			this.tpEnterShared.Controls.Add(this.label20);
			this.tpEnterShared.Controls.Add(this.cbSharedFolder);
			this.tpEnterShared.Controls.Add(this.bLocalFolderBrowse);
			this.tpEnterShared.Controls.Add(this.label8);
			this.tpEnterShared.Location = new System.Drawing.Point(4, 25);
			this.tpEnterShared.Name = "tpEnterShared";
			this.tpEnterShared.Size = new System.Drawing.Size(507, 371);
			this.tpEnterShared.TabIndex = 1;
			this.tpEnterShared.Text = "EnterSharedProject";
			// 
			// label12
			// 
			this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label12.Location = new System.Drawing.Point(11, 142);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(487, 2);
			this.label12.TabIndex = 5;
			// 
			// btnSharedTestConnection
			// 
			this.btnSharedTestConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSharedTestConnection.Location = new System.Drawing.Point(379, 155);
			this.btnSharedTestConnection.Name = "btnSharedTestConnection";
			this.btnSharedTestConnection.Size = new System.Drawing.Size(120, 23);
			this.btnSharedTestConnection.TabIndex = 6;
			this.btnSharedTestConnection.Text = "&Repository Test ...";
			this.btnSharedTestConnection.Click += new System.EventHandler(this.btnRepositoryTest_Click);
			// 
			// label17
			// 
			this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label17.Location = new System.Drawing.Point(8, 107);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(491, 23);
			this.label17.TabIndex = 4;
			this.label17.Text = "Example: \\\\mycompanyserver\\Doc-To-Help-Projects\\OurProject\\";
			// 
			// label20
			// 
			this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label20.Location = new System.Drawing.Point(8, 75);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(491, 32);
			this.label20.TabIndex = 3;
			this.label20.Text = "Specify the network location of the folder where you want to put your team projec" +
				"t.";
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
			// label8
			// 
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label8.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label8.Location = new System.Drawing.Point(6, 6);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(493, 32);
			this.label8.TabIndex = 0;
			this.label8.Text = "Team Project Location";
			// 
            // tpTFSSelectFolder
            // 
            this.tpTFSSelectFolder.Controls.Add(this.ucSelectProject1);
            this.tpTFSSelectFolder.Location = new System.Drawing.Point(4, 25);
            this.tpTFSSelectFolder.Name = "tpTFSSelectFolder";
            this.tpTFSSelectFolder.Padding = new System.Windows.Forms.Padding(3);
            this.tpTFSSelectFolder.Size = new System.Drawing.Size(507, 371);
            this.tpTFSSelectFolder.TabIndex = 14;
            this.tpTFSSelectFolder.Text = "TFSselectFolder";
            this.tpTFSSelectFolder.UseVisualStyleBackColor = true;
            // 
            // ucSelectProject1
            // 
            this.ucSelectProject1.CreateDirectoryForProject = true;
            this.ucSelectProject1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSelectProject1.Location = new System.Drawing.Point(3, 3);
            this.ucSelectProject1.Margin = new System.Windows.Forms.Padding(0);
            this.ucSelectProject1.Name = "ucSelectProject1";
            this.ucSelectProject1.ProjectLocation = "";
            this.ucSelectProject1.Size = new System.Drawing.Size(501, 365);
            this.ucSelectProject1.TabIndex = 0;
            // 
            // frmUploadPrj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 443);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUploadPrj";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Share Project";
            this.Load += new System.EventHandler(this.frmUploadPrj_Load);
            this.panel1.ResumeLayout(false);
            this.tabWizard.ResumeLayout(false);
            this.tpWelcome.ResumeLayout(false);
            this.tpRepositorySettings.ResumeLayout(false);
            this.tpSummary.ResumeLayout(false);
            this.tpFailed.ResumeLayout(false);
            this.tpEnterWebDav.ResumeLayout(false);
            this.tpEnterWebDav.PerformLayout();
            this.tpRepositoryType.ResumeLayout(false);
            this.tpSuccessful.ResumeLayout(false);
            this.tpEnterShared.ResumeLayout(false);
            this.tpTFSSelectFolder.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The order matters: the companion project is updated first, so that CheckConditions, run
		/// later from the welcome page, opens the project with its documents already relocated.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			UpdateDocumenterProject(_fullProjectFileName);

			PrepareWizard();

			ShowStartPage();

			// make buttons with same width
			UIUtils.AdjustBrowseButtons(new Button[] { bBrowseWebDav, bLocalFolderBrowse }, new Control[] {cbWebDavFolder, cbSharedFolder} );
		}

		/// <summary>
		/// Swallows Ctrl+Tab and Ctrl+Shift+Tab so that the keyboard cannot switch the TabControl
		/// to another page and bypass the Next/Back validation.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if(keyData == (Keys.Control | Keys.Tab) || keyData == (Keys.Shift | Keys.Control | Keys.Tab))
				return true;

			return base.ProcessCmdKey (ref msg, keyData);
		}

		/// <summary>
		/// Hides the tab headers so the wizard buttons are the only way to change pages. It also
		/// loads the stored backup options into the settings control.
		/// </summary>
		private void PrepareWizard()
		{
			// hide tabStrip
			tabWizard.ItemSize = new Size(0,1);
			// Together with the zero-width ItemSize and the fixed SizeMode set in the designer,
			// this keeps the tab strip from being visible.
			tabWizard.DrawMode = TabDrawMode.OwnerDrawFixed;

			// repositorySettings
			backupSettings.Limit = _backupOptions.Limit;
			backupSettings.UseLimitation = _backupOptions.UseLimitation;
			backupSettings.RemoveSurplusCopies = _backupOptions.RemoveSurplusCopies;
			backupSettings.UseConfirmationToRemove = _backupOptions.UseConfirmationToRemove;
		}

		/// <summary>
		/// The welcome page already has SelectedIndex 0, so selecting it raises no
		/// SelectedIndexChanged event; InitTab is therefore called directly to set up the buttons.
		/// </summary>
		private void ShowStartPage()
		{
			JumpPage(WizardPages.tpWelcome);

			InitTab();
		}

		/// <summary>
		/// Copies the page controls into the given settings: the WebDAV page when the WebDAV
		/// provider is selected, otherwise the shared-folder page. As a side effect it also writes
		/// the backupSettings control back into _backupOptions, so every caller (summary,
		/// validation, browse, test) refreshes those options.
		/// </summary>
		private void FillSettings(UploadSettings _uploadSettings)
		{
            if (ucSelectVersionControlProvider1.SelectedProvider is WebDAVVersionControlProvider)
            {
                _uploadSettings.Transport.ServerLocation = ServerLocation.WebDavFolder;
                // The typed text is turned into a Uri, with http as the default scheme, and its
                // AbsoluteUri is stored as the remote folder.
                Uri uri = Util.Convert2Uri(this.cbWebDavFolder.Text, Uri.UriSchemeHttp);
                _uploadSettings.Transport.RemoteFolder = uri.AbsoluteUri;

                // Ensures the remote URL names a folder, for example ".../Projects/Manual" becomes
                // ".../Projects/Manual/".
                if (_uploadSettings.Transport.RemoteFolder[_uploadSettings.Transport.RemoteFolder.Length - 1] != '/')
                {
                    _uploadSettings.Transport.RemoteFolder += '/';
                }

                _uploadSettings.Transport.WindowsIntegratedAuthentication = cUseWindowsAuthentication.Checked;
                
                // Credentials are copied only when integrated authentication is off; otherwise the
                // transport keeps its default user, password and domain.
                if (!_uploadSettings.Transport.WindowsIntegratedAuthentication)
                {
                    _uploadSettings.Transport.User = eUser.Text;
                    _uploadSettings.Transport.Password = ePassword.Text;
                    _uploadSettings.Transport.Domain = eDomain.Text;
                }
            }
            else
            {
                _uploadSettings.Transport.ServerLocation = ServerLocation.SharedFolder;
                _uploadSettings.Transport.RemoteFolder = cbSharedFolder.Text;
                // Ensures the shared path ends in a separator, for example "\\srv\share\Manual"
                // becomes "\\srv\share\Manual\".
                if (_uploadSettings.Transport.RemoteFolder[_uploadSettings.Transport.RemoteFolder.Length - 1] != '\\')
                {
                    _uploadSettings.Transport.RemoteFolder += '\\';
                }
            }
			
			// Every non-TFS upload uses exclusive document mode; no control on these pages changes
			// it.
			_uploadSettings.DocMode = DocumentsMode.Exclusive;

			// repositorySettings
			_backupOptions.Limit = backupSettings.Limit;
			_backupOptions.UseLimitation = backupSettings.UseLimitation;
			_backupOptions.RemoveSurplusCopies = backupSettings.RemoveSurplusCopies;
			_backupOptions.UseConfirmationToRemove = backupSettings.UseConfirmationToRemove;
		}

		/// <summary>
		/// Rebuilds the two-column summary for shared-folder and WebDAV uploads from the given
		/// settings and _backupOptions. User and domain are listed only for user/password
		/// authentication, and the confirmation row appears only when surplus copies may be
		/// removed.
		/// </summary>
		private void FillSummaryList(UploadSettings _uploadSettings)
		{
			lvSummary.Items.Clear();

			if(_uploadSettings.Transport.ServerLocation == ServerLocation.WebDavFolder)
			{
				lvSummary.Items.Add(new ListViewItem(new string[] {Const.RepositoryType, Const.RepositoryTypeWebDav}));
				lvSummary.Items.Add(new ListViewItem(new string[] {Const.RemoteFolder, _uploadSettings.Transport.RemoteFolder}));
				lvSummary.Items.Add(new ListViewItem(new string[] {Const.AuthenticationMode, _uploadSettings.Transport.WindowsIntegratedAuthentication ? Const.WindowsIntegrated : Const.UserPassword}));
				if(!_uploadSettings.Transport.WindowsIntegratedAuthentication)
				{
					lvSummary.Items.Add(new ListViewItem(new string[] {Const.User, _uploadSettings.Transport.User}));
					lvSummary.Items.Add(new ListViewItem(new string[] {Const.Domain, _uploadSettings.Transport.Domain}));
				}
			}
			else
			{
				lvSummary.Items.Add(new ListViewItem(new string[] {Const.RepositoryType, Const.RepositoryTypeSharedFolder}));
				lvSummary.Items.Add(new ListViewItem(new string[] {Const.RemoteFolder, _uploadSettings.Transport.RemoteFolder}));
			}

			// repositorySettings
			if (_backupOptions.UseLimitation)
			{
				lvSummary.Items.Add(new ListViewItem(new string[] {Const.LimitBackupFileCopiesCount, _backupOptions.Limit.ToString()}));
				lvSummary.Items.Add(new ListViewItem(new string[] {Const.AllowUsersRemoveSurplusBackupItems, _backupOptions.RemoveSurplusCopies ? Const.Yes : Const.No}));
				if(_backupOptions.RemoveSurplusCopies)
				{
					lvSummary.Items.Add(new ListViewItem(new string[] {Const.AskUserConfirmation2DeleteBackups, _backupOptions.UseConfirmationToRemove ? Const.Yes : Const.No}));
				}
			}
			else
			{
				// When there is no limit, a single one-column row replaces the three backup-limit
				// rows.
				lvSummary.Items.Add(new ListViewItem(Const.BackupFileCopiesIsUnlimited));
			}

			// set a column width, auto fit
			int w = 0;
			Size size = new Size();

			// Measures only item.Text, which is the first column, and sizes that column to the
			// widest label plus 4 pixels. The second column gets the rest of the client width; for
			// example, a widest label of 140 in a 484-pixel client area gives columns of 144 and
			// 340.
			foreach(ListViewItem item in lvSummary.Items)
			{
				size = TextRenderer.MeasureText(item.Text, lvSummary.Font);
				if(size.Width > w)
					w = size.Width;
			}
			lvSummary.Columns[0].Width = w + 4;
			lvSummary.Columns[1].Width = lvSummary.ClientSize.Width - lvSummary.Columns[0].Width;
		}

		/// <summary>
		/// Maps the selected tab back to the enum by its Name. Enum.Parse throws if a page is added
		/// without a matching enum member.
		/// </summary>
		private WizardPages GetCurrentPage()
		{
			object o;
			o = Enum.Parse(typeof(WizardPages), this.tabWizard.SelectedTab.Name);
			Trace.Assert(o != null);

			return (WizardPages)o;
		}

		/// <summary>
		/// Called on every page change. It first resets all three buttons to visible, enabled and
		/// Cancel, then applies the page-specific changes, so no state from the previous page
		/// survives.
		/// </summary>
		private void InitTab()
		{
			this.btnCancel.Visible = this.btnNext.Visible = this.btnBack.Visible = true;
			this.btnCancel.Enabled = this.btnNext.Enabled = this.btnBack.Enabled = true;
			// This must be reset here because the success page turns Cancel into a Finish button
			// that returns OK.
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Text = Const.bCancel;
			this.CancelButton = this.btnCancel;
			this.AcceptButton = null;
			switch(GetCurrentPage())
			{
				case WizardPages.tpWelcome:
					this.btnBack.Visible = false;
					break;

				// The summary is rebuilt each time the page is entered, so it reflects the latest
				// values on the earlier pages.
				case WizardPages.tpSummary:
                    if (ucSelectVersionControlProvider1.SelectedProvider is TFSVersionControlProvider)
                    {
                        FillTFSSummaryList();
                    }
                    else
                    {
                        UploadSettings uploadSettings = new UploadSettings();
					    this.FillSettings(uploadSettings);
					    this.FillSummaryList(uploadSettings);
                    }
					break;

				// After a successful upload only Finish is usable; it closes the dialog with OK
				// and also acts as the Enter key button.
				case WizardPages.tpSuccessful:
					this.btnBack.Enabled = false;
					this.btnNext.Enabled = false;
					this.btnCancel.Text = Const.bFinish;
					this.btnCancel.DialogResult = DialogResult.OK;
					this.AcceptButton = btnCancel;
					break;

				// On the failure page only Back (which leads to the summary for a retry) and
				// Cancel stay usable.
				case WizardPages.tpFailed:
					this.btnNext.Enabled = false;
					break;
			}
		}

        /// <summary>
        /// TFS summary: the provider's display name and the location resolved by
        /// GetValidProjectLoaction, with the same column auto-fit as FillSummaryList.
        /// </summary>
        private void FillTFSSummaryList()
        {
            lvSummary.Items.Clear();

            lvSummary.Items.Add(new ListViewItem(new string[] { Const.RepositoryType, ucSelectVersionControlProvider1.SelectedProvider.DisplayName }));
            lvSummary.Items.Add(new ListViewItem(new string[] { Const.RemoteFolder, _projectLocation }));

            // set a column width, auto fit
            int w = 0;
            Size size = new Size();

            foreach (ListViewItem item in lvSummary.Items)
            {
                size = TextRenderer.MeasureText(item.Text, lvSummary.Font);
                if (size.Width > w)
                    w = size.Width;
            }
            lvSummary.Columns[0].Width = w + 4;
            lvSummary.Columns[1].Width = lvSummary.ClientSize.Width - lvSummary.Columns[0].Width;
        }

		/// <summary>
		/// Linear search by control Name; it returns null when no page matches, which JumpPage
		/// asserts against.
		/// </summary>
		private static TabPage FindPageByName(TabControl tab, string name)
		{
			foreach(TabPage page in tab.TabPages)
			{
				if(page.Name==name)
				{
					return page;
				}
			}

			return null;
		}

		/// <summary>
		/// Steps by enum value, for example from tpRepositoryType (1) to tpEnterWebDav (2); it
		/// relies on the enum order, not on the routing rules in the click handlers.
		/// </summary>
		private void JumpNextPage()
		{
			int i = 1;
			JumpPage((WizardPages)((int)GetCurrentPage() + i));
		}

		/// <summary>
		/// Steps back by enum value, for example from tpRepositoryType (1) to tpWelcome (0).
		/// </summary>
		private void JumpPreviousPage()
		{
			int i = 1;
			JumpPage((WizardPages)((int)GetCurrentPage() - i));
		}

		/// <summary>
		/// Setting SelectedTab raises SelectedIndexChanged when the page actually changes, which
		/// runs InitTab for the new page.
		/// </summary>
		private void JumpPage(WizardPages pageInd)
		{
			string pageName = ((WizardPages)pageInd).ToString();
			TabPage page = FindPageByName(tabWizard, pageName);
			Trace.Assert(page != null);
			tabWizard.SelectedTab = page;
		}

		/// <summary>
		/// Mirrors the forward routing, so Back returns to the page that led here for the selected
		/// provider rather than to the previous enum value.
		/// </summary>
		private void btnBack_Click(object sender, EventArgs e)
		{
			switch(GetCurrentPage())	
			{
				// A failed upload returns to the summary, so the user can retry or go further back
				// to change the settings.
				case WizardPages.tpFailed:
					JumpPage(WizardPages.tpSummary);
					break;
				
				// every other page
				case WizardPages.tpEnterWebDav:
				case WizardPages.tpEnterShared:
                case WizardPages.tpTFSSelectFolder:
					JumpPage(WizardPages.tpRepositoryType);
					break;

                // The repository settings page is reached from a different location page for each
                // provider.
                case WizardPages.tpRepositorySettings:
                    if (ucSelectVersionControlProvider1.SelectedProvider is TFSVersionControlProvider)
                    {
                        JumpPage(WizardPages.tpTFSSelectFolder);
                    }
                    else if (ucSelectVersionControlProvider1.SelectedProvider is FileSystemVersionControlProvider)
                    {
                        JumpPage(WizardPages.tpEnterShared);
                    }
                    else
                    {
                        JumpPage(WizardPages.tpEnterWebDav);
                    }
                    break;

				// TFS skips the repository settings page on the way forward, so Back from the
				// summary also skips it.
				case WizardPages.tpSummary:
                    if (ucSelectVersionControlProvider1.SelectedProvider is TFSVersionControlProvider)
                    {
                        JumpPage(WizardPages.tpTFSSelectFolder);
                    }
                    else
                    {
                        JumpPage(WizardPages.tpRepositorySettings);
                    }
                    break;

				// Of the pages not listed, only tpRepositoryType has Back visible and enabled, so
				// this branch takes it to the welcome page.
				default:
					JumpPreviousPage();
					break;
			}
		}

		/// <summary>
		/// Validates the WebDAV page against the server. After the offline checks it asks the
		/// transport whether the folder exists. A missing folder is either a network error, which
		/// is reported, or an absent folder, which the user may create. An existing folder is
		/// listed, and if it is not empty the user must confirm before continuing.
		/// </summary>
		private bool IsWebDavFolderPageValid()
		{
			bool bValid = IsWebDavFolderPageSimpleValid(false);

			if(!bValid)
				return false;

			// check file existence
			UploadSettings uploadSettings = new UploadSettings();
			FillSettings(uploadSettings);
			// The transport is built from the current page values. Its calls report failures
			// through _progress rather than throwing, so each result is followed by a HasErrors
			// check.
			FileTransport transport = FileTransport.Create(String.Empty, uploadSettings.Transport, _progress);
		 
			bool exists = false;
			try
			{
				// The wait cursor is restored in finally, so it resets even if the remote call
				// throws.
				Cursor = Cursors.WaitCursor;

				// check file existence
				exists = transport.RemoteFileExists();
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		 
			// A false result with no recorded errors means the folder is absent; a false result
			// with errors means the server could not be reached.
			if(!exists)
			{
				// does not exist
				if(_progress.HasErrors())
				{
					bValid = false;
					// network error encountered
                    Exception exception = _progress.GetLastError(true);
                    // An unresolvable host gets its own message, and focus returns to the URL box
                    // so the address can be corrected.
                    if (exception is System.Net.WebException && ((System.Net.WebException)exception).Status == System.Net.WebExceptionStatus.NameResolutionFailure)
                    {
                        ShowMessageBox(string.Format(Const.Messages.ProjectLocationHostNotFound, transport.FullRemoteFileName));
                        cbWebDavFolder.Focus();
                    }
                    else
                        ShowMessageBox(exception.Message);
				}
				else
				{
					// Declining to create the folder, or a failed creation, keeps the user on this
					// page.
					if( DialogResult.Yes == MessageBox.Show(string.Format(Const.CreateDirQuestion, transport.FullRemoteFileName),
						Const.MsgBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						bool ret = false;
						try
						{
							Cursor = Cursors.WaitCursor;
							ret = transport.CreateFolder(String.Empty);
						}
						finally
						{
							Cursor = Cursors.Default;
						}
						if(!ret)
						{
							bValid = false;

							// if user has enough rights to create a folder Progress should always be empty
							if(_progress.HasErrors())
							{
								ShowMessageBox(_progress.GetLastError(true).Message);
							}
							else
							{
								// do not know a reason
								ShowMessageBox(Const.ErrorCreatingFolder);
							}
						}
					}
					else
					{
						bValid = false;
					}
				}
			}
			else
			{
				// check for empty
				ResourceProperties[] children = null;
				try
				{
					Cursor = Cursors.WaitCursor;
					children = transport.GetChildResources(false);
				}
				finally
				{
					Cursor = Cursors.Default;
				}
				// A null child list with no recorded errors is accepted as valid; only a recorded
				// network error rejects the page.
				if(children == null)
				{
					if(_progress.HasErrors())
					{
						// network error encountered
						bValid = false;
						ShowMessageBox(_progress.GetLastError(true).Message);
					}
				}
				else
				{
					// An empty folder passes silently; a folder that already has contents needs a
					// Yes to continue.
					if(children.Length>0 && DialogResult.Yes != MessageBox.Show(string.Format(Const.NotEmptyDirQuestion, transport.FullRemoteFileName),
						Const.MsgBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						bValid = false;
					}
				}
			}

			return bValid;
		}

        /// <summary>
        /// Validates the TFS location page. The empty-text and URL-format checks run every time;
        /// the server checks run only until a location has been accepted. The method returns true
        /// only when _projectLocation has been set.
        /// </summary>
        private bool IsTFSFolderPageValid()
        {
            string url = ucSelectProject1.ProjectLocation.Trim();
            if (string.IsNullOrEmpty(url))
            {
                ShowMessageBox(Const.UrlRequired);
                return false;
            }
            try
            {
                Uri uri = Util.Convert2Uri(url, Uri.UriSchemeHttp);

                if (uri == null)
                {
                    ShowMessageBox(Const.CheckUrl);
                    return false;
                }

                // The cached result skips registration, authentication and the folder checks when
                // the location has not changed since it was last accepted.
                if (_locationChecked) return true;

                // test server
                while (!TFSConnection.IsServerRegistered(uri))
                {
                    if (MessageBox.Show(this, string.Format(Const.QueryToRegisterTFSServer, uri), Const.MsgBoxCaption,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.Yes)
                    {
                        return false;
                    }
                    
                    using (TFSAddServerForm form = new TFSAddServerForm(uri))
                    {
                        if (form.ShowDialog(this) != DialogResult.OK)
                            return false;
                        uri = new Uri(form.Server.Uri, uri.AbsolutePath);
                        ucSelectProject1.ProjectLocation = uri.ToString();
                    }
                }

                _projectLocation = GetValidProjectLoaction(uri);
                // The cache is set only when a non-empty location came back, so a rejected
                // location is checked again on the next attempt.
                return _locationChecked = !string.IsNullOrEmpty(_projectLocation);
            }
            catch (Exception ex)
            {
                ShowMessageBox(ex.Message);
                return false;
            }
        }

        private string GetValidProjectLoaction(Uri uri)
        {
            // check on server used from URL
            Cursor cursor = Cursor;
            // A URL with only the root segment names no server node.
            if (uri.Segments.Length <= 1)
            {
                MessageBox.Show(this, Const.Messages.SeverNotSpecified, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }

            try
            {
                Cursor = Cursors.WaitCursor;

                // find server from URL
                string serverNode = uri.Segments[1];

                string serverUri = TFSConnection.GetServerUri(uri);
                Uri serverRootUri = new Uri(serverUri + serverNode);

                string server = RegisteredServers.GetServerForUri(serverUri);

                // check the path to the server
                string serverPath = TFSConnection.GetPathInServer(serverRootUri).TrimEnd('/');
                string projectPath = TFSConnection.GetPathInServer(uri).TrimEnd('/');

                // check authentication
                TeamFoundationServer tfServer = TeamFoundationServerFactory.GetServer(server, new CredentialsProvider(this));
                tfServer.EnsureAuthenticated();
                VersionControlServer vc = (VersionControlServer)tfServer.GetService(typeof(VersionControlServer));

                // check how project is mapped now
                string projectFolder = Path.GetDirectoryName(_fullProjectFileName);
                // If the local project folder is already mapped in a workspace owned by a
                // different user than the authenticated one, sharing is refused.
                Workspace workspace = vc.TryGetWorkspace(projectFolder);
                if (workspace != null && string.Compare(workspace.OwnerName, vc.AuthenticatedUser) != 0)
                {
                    string owner = UserNameUtil.MakePartial(workspace.OwnerName, vc.AuthenticatedUser);
                    MessageBox.Show(this, string.Format(Const.Messages.ProjectAlreadyMapped, owner),
                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return string.Empty;
                }

                // check our server path
                try
                {
                    // GetItem throws when the path does not exist, so any exception here means the
                    // server node is unavailable.
                    vc.GetItem(serverPath);
                }
                catch
                {
                    MessageBox.Show(this, string.Format(Const.Messages.SeverNotAvailable, serverNode),
                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return string.Empty;
                }

                // check all outer folders for project-file (*.d2hx)
                string path;
                // Walks from the project path up toward the server node and rejects the location
                // if any level already holds a *.d2hx file. The loop stops only when a parent path
                // equals serverPath, and serverPath itself is not checked.
                for (path = projectPath; path != serverPath; path = TFSConnection.GetParentPathInServer(path))
                {
                    if (vc.GetItems(path + "/*.d2hx").Items.Length != 0)
                    {
                        MessageBox.Show(this, Const.Messages.ServerFolderContainsD2HProject,
                                        Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return string.Empty;
                    }
                }

                // When no new directory is to be created, the URL itself must be the project
                // folder. It must lie below the server node (more than two segments) and must not
                // exist yet.
                if (!ucSelectProject1.CreateDirectoryForProject)
                {
                    // using only URL root or server-node
                    if (uri.Segments.Length <= 2)
                    {
                        MessageBox.Show(this, Const.Messages.ServerProjectIsSelected,
                                        Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return string.Empty;
                    }

                    // check update projectPath on server
                    try
                    {
                        // Success means the folder exists and is rejected; the empty catch treats
                        // the expected exception as "folder is free".
                        vc.GetItem(projectPath);
                        MessageBox.Show(this, Const.Messages.ExsistingFolderIsSelected,
                                        Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return string.Empty;
                    }
                    catch { }

                    return uri.ToString();
                }

                // creating a project, find a free name
                string folderName = Path.GetFileName(Path.GetDirectoryName(_fullProjectFileName));
                string newName = folderName;
                for (int i = 1; ; i++)
                {
                    try
                    {
                        vc.GetItem(projectPath + "/" + newName);
                        newName = string.Format("{0} ({1})", folderName, i);
                    }
                    catch
                    {
                        break;
                    }
                }

                // Joins the chosen name onto the URL with exactly one slash between them.
                return uri.ToString().TrimEnd('/') + '/' + newName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }
            finally
            {
                // Restores the cursor saved on entry; the finally block also covers the early
                // returns inside the try.
                Cursor = cursor;
            }
        }

		/// <summary>
		/// Offline checks for the WebDAV or shared-folder page, chosen by the selected provider.
		/// The shared folder needs only non-empty text. WebDAV also needs a parseable URL and,
		/// without integrated authentication, a user name. forRoot switches the wording used when
		/// browsing.
		/// </summary>
		private bool IsWebDavFolderPageSimpleValid(bool forRoot)
		{
			bool bValid = true;
            bool webDavUsed = ucSelectVersionControlProvider1.SelectedProvider is WebDAVVersionControlProvider;

			string url = webDavUsed ? this.cbWebDavFolder.Text : this.cbSharedFolder.Text;
			url = url.Trim();
			if(url.Length == 0)
			{
				// nothing is specified
				string errMessage = forRoot ? Const.RootUrlRequired : Const.UrlRequired;
				ShowMessageBox(errMessage);
				bValid = false;
			}
            else if (webDavUsed)
            {
				Uri remote = Util.Convert2Uri(url, Uri.UriSchemeHttp);
				if(remote == null)
				{
					// bad url
					string errMessage = forRoot ? Const.InvalidRootUrl : Const.CheckUrl;
					ShowMessageBox(errMessage);
					bValid = false;
				}
				
				if(!cUseWindowsAuthentication.Checked && eUser.Text=="")
				{
					// Only the first error is shown per call; the user-name message is suppressed
					// when the URL already failed.
					if(bValid)
					{
						ShowMessageBox(Const.UserRequired);
					}
					bValid = false;
				}
			}

			return bValid;
		}

		private void ShowMessageBox(string text)
		{
			MessageBox.Show(this, text, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Puts one message per line on the failure page; null or empty input clears the label.
		/// </summary>
		private void FormatErrors(Exception[] errors)
		{
			string text = string.Empty;

			if (errors != null)
			{
				foreach(Exception err in errors)
				{
					text += err.Message + "\r\n";
				}
			}

			lCauseOfError.Text = text;
		}

		/// <summary>
		/// Runs the current page's validation, then moves to the next page for the selected
		/// provider. On the summary page it performs the upload itself and ends on the success or
		/// failure page.
		/// </summary>
		private void btnNext_Click(object sender, EventArgs e)
		{
			bool bValid = true;
			switch(GetCurrentPage())
			{
				case WizardPages.tpWelcome:
					// Once CheckConditions has opened _project, later visits skip the checks and
					// the backup. On failure Next is hidden, so the wizard can only be cancelled,
					// and closing restores the backup.
					if(null != _project || CheckConditions())
						JumpPage(WizardPages.tpRepositoryType);
					else 
						btnNext.Visible = false;
					break;

                case WizardPages.tpRepositoryType:
                    if (ucSelectVersionControlProvider1.SelectedProvider is TFSVersionControlProvider)
                    {
                        // The TFS path needs Team Explorer installed; without it the user stays on
                        // this page.
                        if (!TFSConfiguration.TeamExplorerInstalled)
                        {
                            ShowMessageBox(Const.TeamExplorerIsNotInstalled);
                            break;
                        }

                        // Every content path, plus the project file itself, is checked with
                        // CheckPath. All failures are collected into one warning box, and any
                        // failure keeps the user on this page.
                        List<string> paths = new List<string>(TFSConnection.GetProjectContent(true, _sourceFolders));
                        paths.Add(_fullProjectFileName);
                        StringBuilder builder = new StringBuilder();
                        foreach (string path in paths)
                        {
                            Exception ex;
                            if (!TFSVersionControlProject.CheckPath(path, out ex))
                                builder.AppendLine(ex.Message);
                        }
                        if (builder.Length > 0)
                        {
                            using (InfoBox info = new InfoBox())
                            {
                                info.DetailsText = builder.ToString();
                                info.StartPosition = FormStartPosition.CenterScreen;
                                info.Caption = Const.MsgBoxCaption;
                                info.Show(this, Const.IllegalCharsInProject, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            break;
                        }

                        JumpPage(WizardPages.tpTFSSelectFolder);
                    }
                    else if (ucSelectVersionControlProvider1.SelectedProvider is FileSystemVersionControlProvider)
                    {
                        JumpPage(WizardPages.tpEnterShared);
                    }
                    else
                    {
                        JumpPage(WizardPages.tpEnterWebDav);
                    }
                    break;

				case WizardPages.tpEnterWebDav:
					bValid = IsWebDavFolderPageValid();
					if(!bValid)
					{
						break;
					}

					JumpPage(WizardPages.tpRepositorySettings);
					break;

				// Checks the shared folder in order: it must be non-empty, a well-formed path, and
				// pass the access check. A missing folder may be created after confirmation, and
				// an existing non-empty folder needs confirmation before use.
				case WizardPages.tpEnterShared:
					if(cbSharedFolder.Text == "")
					{
						ShowMessageBox(Const.FolderRequired);
						bValid = false;
					}
                    else
                    {
                        string path; Exception ex;
                        if (!IO.IsWellFormedPath(cbSharedFolder.Text, false, out path, out ex))
                        {
                            MessageBox.Show(ex.Message, Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            bValid = false;
                        }
                        else if (FilePermissions.CheckDirectoryAccess(cbSharedFolder.Text))
                        {
                            DirectoryInfo directory = new DirectoryInfo(cbSharedFolder.Text);
                            if (!directory.Exists)
                            {
                                if (MessageBox.Show(String.Format(Const.CreateDirQuestion, directory.FullName),
                                    Const.MsgBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    directory.Create();
                                }
                                else
                                {
                                    bValid =  false;
                                }
                            }
                            else
                            {
                                if (directory.GetFileSystemInfos().Length > 0 && MessageBox.Show(String.Format(Const.NotEmptyDirQuestion, directory.FullName),
                                    Const.MsgBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                                {
                                    bValid = false;
                                }
                            }
                        }
                        else
                        {
                            bValid = false;
                        }
                    }
					if(!bValid)
					{
						break;
					}

					JumpPage(WizardPages.tpRepositorySettings);
					break;

				case WizardPages.tpRepositorySettings:
					JumpPage(WizardPages.tpSummary);
					break;

				case WizardPages.tpSummary:
					try
					{
						bool operationResult = false;
						// The progress text is set before the provider check, so it also applies
						// on the TFS path even though that path uses its own dialog.
						_progress.Text = Const.UploadingProject;
                        if (ucSelectVersionControlProvider1.SelectedProvider is TFSVersionControlProvider)
                        {
                            // TFS uploads run in a separate simple progress dialog. Its Tag, read
                            // after the dialog closes, carries the final AsyncOperationStatus.
                            using (frmProgressSimple form = new frmProgressSimple(this))
                            {
                                form.Text = Const.UploadingProject;

                                Uri projectLocation = new Uri(_projectLocation);
                                form.Direction = VersionControl.OperationDirection.ToServer;
                                TFSUploadManager manager = new TFSUploadManager(form, _fullProjectFileName, _sourceFolders, projectLocation);
                                form.SetOperation(manager.UploadProject);
                                form.SetFinished(manager.Finished);
                                form.ShowDialog(this);
                                FormatErrors(manager.Errors);
                                operationResult = (AsyncOperationStatus)form.Tag == AsyncOperationStatus.Successfully;
                            }
                        }
                        else
                        {
                            UploadSettings uploadSettings = new UploadSettings();
                            FillSettings(uploadSettings);

                            string projectDir = Path.GetDirectoryName(_fullProjectFileName);

                            // Local and temporary folders are both derived from the project
                            // directory; the temp folder is the one CheckConditions created.
                            uploadSettings.Transport.LocalFolder = projectDir;
                            uploadSettings.Transport.TempFolder = Path.Combine(projectDir, "D2HTeamTemp");

                            uploadSettings.ProjectName = Path.GetFileName(_fullProjectFileName);
                            // Marks the opened project as multiuser, clears its timestamp field
                            // and releases it before the upload starts. Setting the field to null
                            // also keeps OnFormClosed from disposing it again.
                            if (_project != null)
                            {
                                _project.RegisterAsMultiuser();
                                _project.ClearTimeStampField();
                                _project.Dispose();
                                _project = null;
                            }

                            // start operation
                            D2HMultiAuthor.UploadProjectOperation operation =
                                new D2HMultiAuthor.UploadProjectOperation(
                                new RemoteManager(_progress, uploadSettings.Transport)
                                { ProjectName = uploadSettings.ProjectName },
                                uploadSettings.DocMode, _progress, _backupOptions);
                            // The shared progress dialog runs operation.Action modally and calls
                            // operation.Finished at the end. Success requires both the operation's
                            // own result and a Successfully status in the dialog's Tag.
                            _progress.SetOperation(operation.Action);
                            _progress.SetFinished(operation.Finished);
                            _progress.ShowDialog(this);
                            operationResult = operation.Result && (AsyncOperationStatus)_progress.Tag == AsyncOperationStatus.Successfully;

                            if (operationResult)
                            {
                                // Only after a successful upload are the recent list updated and
                                // the transport settings saved under D2HTeamInfo in the project
                                // folder.
                                _recentRepository.AddProject(new RecentProjectItem(uploadSettings.Transport, uploadSettings.ProjectName));
                                _recentRepository.Save();

                                // stuff the settings away
                                uploadSettings.Transport.Save(Path.Combine(Path.GetDirectoryName(_fullProjectFileName), "D2HTeamInfo\\TeamSettings"));
                            }
                        }

                        // error during transfer
                        if (operationResult)
                        {
                            JumpPage(WizardPages.tpSuccessful);
                        }
                        else
                        {
							JumpPage(WizardPages.tpFailed);
						}
					}
					catch(Exception ex)
					{
						// An exception from either path is shown on the failure page instead of
						// escaping the click handler.
						lCauseOfError.Text = ex.Message;
						JumpPage(WizardPages.tpFailed);
					}
					break;

                // TFS goes straight from location to summary; the repository settings page is not
                // part of this route.
                case WizardPages.tpTFSSelectFolder:
                    if (IsTFSFolderPageValid())
                    {
                        JumpPage(WizardPages.tpSummary);
                    }
                    break;

				case WizardPages.tpSuccessful:
					break;
				
				case WizardPages.tpFailed:
					break;
			}
		}

		/// <summary>
		/// Every page switch, whether by Next, Back or JumpPage, reconfigures the buttons and
		/// refreshes the summary.
		/// </summary>
		private void tabWizard_SelectedIndexChanged(object sender, EventArgs e)
		{
			InitTab();
		}

		private void cUseWindowsAuthentication_CheckedChanged(object sender, EventArgs e)
		{
			bool v = !cUseWindowsAuthentication.Checked;
			eDomain.Enabled=v;
			eUser.Enabled=v;
			ePassword.Enabled=v;
			lDomain.Enabled=v;
			lUser.Enabled=v;
			lPassword.Enabled=v;
		}

        /// <summary>
        /// Any edit to the TFS location forces the next Next click to validate it again.
        /// </summary>
        private void ucSelectProject1_ProjectLoactionChanged(object sender, EventArgs e)
        {
            _locationChecked = false;
        }

		/// <summary>
		/// A folder chosen in the dialog replaces whatever was typed or picked from the recent
		/// list.
		/// </summary>
		private void bLocalFolderBrowse_Click(object sender, EventArgs e)
		{
			if(this.fbdialogLocalFolder.ShowDialog(this) == DialogResult.OK)
			{
				cbSharedFolder.Text = fbdialogLocalFolder.SelectedPath;
			}
		}

		/// <summary>
		/// Runs once from the welcome page. It backs up the project file into D2HTeamTemp, opens it
		/// as _project, and rejects the share when a source folder is empty or when any document
		/// lies outside the project folder tree. Failures show a message and return false; _project
		/// stays assigned even then.
		/// </summary>
		private bool CheckConditions()
		{
			bool res = true;
			try
			{
				Cursor = Cursors.WaitCursor;
				string projectDir = Path.GetDirectoryName(_fullProjectFileName);
				string tempDir = Path.Combine(projectDir, "D2HTeamTemp");
				if(!Directory.Exists(tempDir))
				{
					Directory.CreateDirectory(tempDir);
				}
				string projectBackup = Path.Combine(tempDir, Path.GetFileName(_fullProjectFileName));
				// Only the first call copies the file, so the backup always holds the project as
				// it was before the wizard started, even across repeated calls.
				if(String.IsNullOrEmpty(_projectBackupedPath))
				{
					File.Copy(_fullProjectFileName, projectBackup, true);
					_projectBackupedPath = projectBackup;
				}

				_project = new ProjectDb(_fullProjectFileName, null, true);
                // check source folders, they shouldn't be ""
                ArrayList[] sourceDirs = _project.GetSourceDirs(DocumentType.Auto);
                // A source-folder list holding exactly one empty string means a source folder was
                // never set, which cancels the share.
                for (int i = 0; i < sourceDirs.Length; i++)
                {
                    if (sourceDirs[i] != null && sourceDirs[i].Count == 1 && ((string)sourceDirs[i][0]).Length == 0)
                    {
                        ShowMessageBox(Const.Messages.UploadCanceledSourceFoldersCannotBeEmpty);
                        return false;
                    }
                }

                // follow the rule - “relative path only”
			    FilesTable filesTable = (FilesTable)_project.GetTable(TableName.Files);
				int count = filesTable.RowCount;
                // The list of offending files starts with two blank lines, which separate it from
                // the message text it is inserted into.
                string lostSource = new string('\n', 2);
			    int lostFileCount = 0;
				for(int i=0; i<count; i++)
				{
					Row row = filesTable[i];

					if(filesTable.IsDocument(row))
					{
                        string file = row.GetString("name");
                        string fileDir = Path.GetDirectoryName(file);
					    // A document counts as outside the project tree if its name has no folder
					    // part ("a.docx"), has a rooted folder ("C:\Other\a.docx", where
					    // Path.Combine returns that folder unchanged), or starts with ".."
					    // ("..\a.docx"). "Documents\a.docx" passes.
					    if (fileDir.Length == 0 || string.Compare(Path.Combine(Path.GetDirectoryName(_fullProjectFileName), fileDir), fileDir, true) == 0 ||
                            (fileDir.Length > 1 && fileDir.Substring(0, 2) == ".."))
					    {
                            // At most five names are listed. With seven offending files, the first
                            // five are appended, the sixth appends "..." and the loop stops with
                            // the count at 5.
                            if(lostFileCount < 5)
                            {
                                lostSource += file + '\n';
                            }
                            else
                            {
                                lostSource += "..." + '\n';
                                break;
                            }
                            lostFileCount++;
					    }
					}
				}
			    if(lostFileCount > 0)
			    {
					btnNext.Visible = false;
                    ShowMessageBox(String.Format(Const.Messages.UploadCanceledSomeDocumentsNotInSourceFolders, lostSource + '\n'));
                    return false;
			    }
			}
			catch(Exception ex)
			{
				// Any exception, such as a failed copy or a failure to open the project, is shown
				// in full and rejects the page.
				ShowMessageBox(ex.ToString());
				res = false;
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			return res;
		}

		/// <summary>
		/// Runs before the wizard starts. It acts only if a .d2hdotnet file sits next to the
		/// project and its PROJECT/OUT node holds a bare file name, and the user agrees. Root
		/// Word/HTML documents are moved into the document source folder, the log is moved, OUT is
		/// rewritten, and both files are saved. All errors are swallowed, and the database is
		/// disposed in finally.
		/// </summary>
		private void UpdateDocumenterProject(string projectPath)
		{
			ProjectDb documenterProjectDb = null;
			try
			{
				documenterProjectDb = new ProjectDb(projectPath, null, true);
				// For example, "C:\Proj\Manual.d2h" maps to "C:\Proj\Manual.d2hdotnet".
				string documenterProjectPath = Path.ChangeExtension(projectPath, ".d2hdotnet");
				if(!File.Exists(documenterProjectPath))
					return;

				// load project
			XmlDocument documenterProject = new XmlDocument();
			documenterProject.Load(documenterProjectPath);
			XmlNode outputNode = documenterProject.SelectSingleNode("PROJECT/OUT");
			if(null==outputNode)
				return;

			// check whether output file set
			string outputFile = outputNode.InnerText.Trim();
			if(String.Empty==outputFile)
				return;
			// Only an output set as a bare name, such as "Manual.doc", is migrated;
			// "Docs\Manual.doc" is left alone.
			if( Path.GetFileName(outputFile) != outputFile)
				return;

			if(DialogResult.No==MessageBox.Show(Const.Messages.PrepareDocumenterProject, 
					Const.MsgBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				return;

			string projectDir = Path.GetDirectoryName(projectPath);
				string wordSourceDir = GetWordSourceDirectory(projectDir, documenterProjectDb);

				// move root word files
				MoveRootWordSourceFiles(projectDir, wordSourceDir, documenterProjectDb, ref outputFile);

				// move root documenter log
				MoveRootDocumenterLog(projectDir, outputFile, documenterProject);

				// update out file
				outputNode.InnerText = outputFile;
			
				// save project
				documenterProject.Save(documenterProjectPath);

                // The database changes are saved only after the XML has been saved, so an
                // exception at any earlier step leaves the database unsaved.
                documenterProjectDb.SaveChanges(documenterProjectDb);
			}
			catch{}
			finally
			{
				if(null!=documenterProjectDb)
			{
				documenterProjectDb.Dispose();
			}
			}
		}

		/// <summary>
		/// Reads the Extender row where table is "project" and name is "DocumentSourceFolder". The
		/// first listed folder is created under the project if missing and is returned as the
		/// target. The cleaned list is written back, or a new row is added. For example, value
		/// "Src; ;Extra" is rewritten as "Src;Extra" and the method returns "Src".
		/// </summary>
		private string GetWordSourceDirectory(string projectDir, ProjectDb projectDb)
		{
			string wordSourceKey = "DocumentSourceFolder";
			Table extenderTable = projectDb.GetTable(TableName.Extender);
			// table "project" name "DocumentSourceFolder"
			string[] keys = new string[]{"table","name"};
			object[] values = new object[]{"project","DocumentSourceFolder"};

			Row row = extenderTable.GetRowByFieldValue(keys, values);
			string[] wordSourceFolders = this.GetWordSourceFolders(row);
			string wordSourceDir = wordSourceFolders[0];
			if(!Directory.Exists(Path.Combine(projectDir, wordSourceDir)))
			{
				Directory.CreateDirectory(Path.Combine(projectDir, wordSourceDir));
			}

			string wordSourceValue = string.Join(";", wordSourceFolders);
			if(null!=row)
			{
				row.SetValue("value", wordSourceValue);
			}
			else
			{
				// The values follow the Extender table's column order; the key and value sit in
				// the third to fifth positions, as in the lookup above.
				extenderTable.AddRow(
					new object[]{extenderTable.GetNewId(), -1, "project", wordSourceKey, wordSourceValue, DBNull.Value, 0, false});
			}

			return wordSourceDir;
		}

		/// <summary>
		/// Splits the stored value on ';' and drops entries that are blank after trimming, while
		/// keeping non-blank entries untrimmed. A missing row or an all-blank value yields the
		/// single default "Documents".
		/// </summary>
		private string[] GetWordSourceFolders(Row row)
		{
			string[] res = new string[]{"Documents"};

			if(null == row)
				return res;

			// get folders set
			ArrayList folders = new ArrayList();
			string folders2parse = row.GetString("value");
			foreach(string folder in folders2parse.Split(new char[]{';'}))
			{
				if(folder.Trim() != String.Empty)
					folders.Add(folder);
			}

			if(0==folders.Count)
				return res;

			res = new string[folders.Count];
			folders.CopyTo(res);
			return res;
		}

		/// <summary>
		/// Moves Word and HTML documents whose stored names are bare file names into wordSourceDir.
		/// Each file is copied, its row rewritten, then the original deleted. A row is rewritten
		/// even when its file is missing. Each row has its own try, so one failure does not stop
		/// the rest.
		/// </summary>
		private void MoveRootWordSourceFiles(string projectDir, string wordSourceDir, ProjectDb projectDb, ref string outFileName)
		{
			bool isOutFileRecognized = false;

			Table documentsTable = projectDb.GetTable(TableName.Files);

			for(int i=0; i<documentsTable.RowCount; i++)
			{
				try
				{
					Row row = documentsTable[i];

					int type = row.GetShort("type");
					switch(type)
					{
						case (int)DocumentType.Word:
						case (int)DocumentType.Html:
							// move
							string docOldRef = row.GetString("name").Trim();
							if(String.Empty==docOldRef)
								continue;
							if(Path.GetFileName(docOldRef) != docOldRef)
								continue;
							string docNewRef = Path.Combine(wordSourceDir, docOldRef);
							string fromPath = Path.Combine(projectDir, docOldRef);
							bool exists = File.Exists(fromPath);
							if(exists)
							{
								// File.Copy without overwrite throws if the target already exists;
								// the catch then skips this row, leaving its name and the original
								// file unchanged.
								File.Copy(fromPath, Path.Combine(projectDir, docNewRef));
							}
							row.SetValue("name", docNewRef);
							if(exists)
							{
								// outFileName
								if(!isOutFileRecognized && docOldRef.ToLower().Equals(outFileName.ToLower()))
									outFileName = docNewRef;
								File.Delete(fromPath);
							}
							break;
					}
				}
				catch{}
			}
		}

		/// <summary>
		/// Renames the log after the output file, for example output "Documents\Manual.doc" gives
		/// "Documents\Manual.log". The XML node is updated before the existence check, so it points
		/// at the new path even when no old log exists. Any error is swallowed.
		/// </summary>
		private void MoveRootDocumenterLog(string projectDir, string outFileName, XmlDocument documenterProject)
		{
			try
			{
            XmlNode logFileNode = documenterProject.SelectSingleNode("PROJECT/LOGFILE");
            if(null == logFileNode)
                return;

            // check whether output file set
            string logFile = logFileNode.InnerText.Trim();
            if(String.Empty==logFile)
                return;

            string log2Create = Path.ChangeExtension(outFileName, ".log");

            string fromPath = Path.Combine(projectDir, logFile);

            // update log path
            logFileNode.InnerText = log2Create;

            // check existence
            if(!File.Exists(fromPath))
                return;

            File.Copy(fromPath, Path.Combine(projectDir, log2Create));
            File.Delete(fromPath);
			}
			catch{}
		}

		private void cbWebDavFolder_SelectedIndexChanged(object sender, EventArgs e)
		{
			OnSelectedWebDavRecentItem();
		}

		/// <summary>
		/// Picking a recent WebDAV item restores its authentication choice. Credentials are filled
		/// only for user/password items, with a null password shown as empty; otherwise the fields
		/// are cleared.
		/// </summary>
		private void OnSelectedWebDavRecentItem()
		{
			if(null != cbWebDavFolder.SelectedItem)
			{
				RecentProjectItem info = (RecentProjectItem)cbWebDavFolder.SelectedItem;
				cUseWindowsAuthentication.Checked = info.IsWindowsAuthentication;
				if(!info.IsWindowsAuthentication)
				{
					eUser.Text = info.User;
					ePassword.Text = info.Password!=null ? info.Password : String.Empty;
					eDomain.Text = info.Domain;
				}
				else
				{
					eUser.Text = String.Empty;
					ePassword.Text = String.Empty;
					eDomain.Text = String.Empty;
				}
			}
		}

		#region Browse & Test & SetupRepository
		/// <summary>
		/// Browsing needs a valid root URL and credentials first; the folder picked in the browser
		/// replaces the URL text.
		/// </summary>
		private void bBrowseWebDav_Click(object sender, System.EventArgs e)
		{
			bool bValid = IsWebDavFolderPageSimpleValid(true);
			if(!bValid)
				return;

			UploadSettings uploadSettings = new UploadSettings();
			this.FillSettings(uploadSettings);

            frmBrowseWebDavFolder browse = new frmBrowseWebDavFolder();
			try
			{
				Cursor = Cursors.WaitCursor;

				// browse
				if(DialogResult.OK == browse.Browse(uploadSettings.Transport, false))
					cbWebDavFolder.Text = browse.SelectedDirectory;
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Items are cloned, so rewriting the path to its folder does not alter the stored
		/// repository entries. Remote items go to the WebDAV box and local items to the
		/// shared-folder box; items whose folder cannot be derived are skipped. Each box then shows
		/// its first item.
		/// </summary>
		private void SetupRepository(RecentProjectsRepository repository)
		{
			cbWebDavFolder.Items.Clear();
			if(repository == null)
				return;

			foreach(RecentProjectItem origItem in repository.Items)
			{
				RecentProjectItem item = (RecentProjectItem)origItem.Clone();

				if(item.Type == RecentProjectType.Remote)
				{
					string newPath = Util.GetUrlDirectoryName(item.Path);
					if(newPath != null)
					{
						item.Path = newPath;
						cbWebDavFolder.Items.Add(item);
					}
				}
				else if(item.Type == RecentProjectType.Local)
				{
					string newPath = Path.GetDirectoryName(item.Path);
					if(newPath != null)
					{
						item.Path = newPath;
						cbSharedFolder.Items.Add(item);
					}
				}
			}

			if(cbWebDavFolder.Items.Count>0)
				cbWebDavFolder.Text = cbWebDavFolder.Items[0].ToString();

			if(cbSharedFolder.Items.Count>0)
				cbSharedFolder.Text = cbSharedFolder.Items[0].ToString();
		}

		/// <summary>
		/// Leaves the progress dialog open with a Close button and a note, so the user can read the
		/// test output before continuing.
		/// </summary>
		private void TestFinished(object sender, CancelEventArgs e)
		{
			_progress.SetButtonClose();
			_progress.WriteLine(Const.Messages.Close4Continue, LogLevel.Info);
		}

		/// <summary>
		/// Shared by both Repository Test buttons. It runs the offline checks, probes the remote
		/// location once under a wait cursor, then runs the full repository test in the progress
		/// dialog. The probe's result is not used.
		/// </summary>
		private void RepositoryTest()
		{
			bool bValid = IsWebDavFolderPageSimpleValid(false);
			if(!bValid)
				return;

			UploadSettings uploadSettings = new UploadSettings();
			this.FillSettings(uploadSettings);
			FileTransport transport = FileTransport.Create(String.Empty, uploadSettings.Transport, _progress);

			try
			{
				Cursor = Cursors.WaitCursor;

				// check file existence
				transport.RemoteFileExists();
			}
			finally
			{
				Cursor = Cursors.Default;
			}

			// start operation
			this.FillSettings(uploadSettings);
			_progress.Text = Const.RepositoryTests;
			RepositoryTestHelper operation = new RepositoryTestHelper(uploadSettings, _progress);
			_progress.SetOperation(operation.Test);
			_progress.SetFinished(TestFinished);
			_progress.ShowDialog(this);
		}
		#endregion

		#region RepositoryTestHelper
		/// <summary>
		/// Holds the settings and the progress dialog so the repository test can run as a
		/// parameterless operation delegate.
		/// </summary>
		private class RepositoryTestHelper
		{
			private UploadSettings _uploadSettings;
			private frmProgress _progress;

            public RepositoryTestHelper(UploadSettings uploadSettings, frmProgress progress)
			{
				_uploadSettings = uploadSettings;
				_progress = progress;
			}

			public void Test()
			{
				FileTransport transport = FileTransport.Create(String.Empty, _uploadSettings.Transport, _progress);
				transport.RepositoryTest();
			}
		}

		#endregion

		private void btnRepositoryTest_Click(object sender, System.EventArgs e)
		{
			RepositoryTest();
		}

		private void frmUploadPrj_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Releases any still-open project. On the success page the dialog result is set to OK. On
		/// any other page the backup made by CheckConditions replaces the project file, undoing
		/// changes made since the wizard started. Errors are swallowed, and base.OnFormClosed
		/// always runs.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			try
			{
				if(null != _project)
				{
					_project.Dispose();
					_project = null;
				}

				if(GetCurrentPage() == WizardPages.tpSuccessful)
				{
					this.DialogResult = DialogResult.OK;
				}
				else
				{
					if(!String.IsNullOrEmpty(_projectBackupedPath))
					{
						if(File.Exists(_fullProjectFileName))
						{
							File.Delete(_fullProjectFileName);
						}
						File.Move(_projectBackupedPath, _fullProjectFileName);
						_projectBackupedPath = null;
					}
				}
			}
			catch{}
			finally
			{
				base.OnFormClosed (e);
			}
		}
	}
}
