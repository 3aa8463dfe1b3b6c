/*
 * Shows a modal options dialog for external tool paths, web server settings, HTML editors, author
 * highlight colors and the update-check preference. Registry-backed settings are read from a
 * subkey of HKEY_LOCAL_MACHINE in OnLoad and written back only by SaveData when OK is clicked.
 * HTML editors work differently: they are COM objects from the manager passed to the constructor,
 * and each add, edit, removal or default change goes to that manager at once, so Cancel does not
 * undo them. A list box on the File Locations tab drives an inner tab control whose headers are
 * hidden, and TextChanged handlers show or hide error icons next to paths. Dispose does not call
 * the public ReleaseCurrentEditors, so the form's owner must call it to release the editor
 * wrappers.
 */
using System;
using System.IO;
using System.Web;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using C1.Util.Localization;
using Microsoft.Win32;

namespace C1.D2H.Gui.Dialogs {
	using DocToHelp = global::DocToHelp; // the engine interop, not the namespace C1.DocToHelp
	#region class OptionsFrm
	/// <summary>
	/// Form for selection options.
	/// </summary>
	public class OptionsFrm : System.Windows.Forms.Form {
		#region class TabPageWrapper
		/// <summary>
		/// Wrapper for TabPage
		/// </summary>
		private class TabPageWrapper {
			/// <summary>
			/// The tab page this entry stands for; the constructor also stores the wrapper in the
			/// page's Tag, so code can map a page back to its list box entry.
			/// </summary>
			internal TabPage _page;

			public TabPageWrapper(TabPage page) {
				_page = page;
				// The back-link lets tcFileLocationsPanels_SelectedIndexChanged and
				// RemoveFileLocationTabs find this wrapper in lbTargets from the page alone.
				_page.Tag = this;
			}

			public override string ToString() {
				// The list box shows entries through ToString, so the navigator displays each
				// page's caption.
				return _page.Text;
			}

			public static implicit operator TabPage(TabPageWrapper wrapper) {
				// Lets "SelectedItem as TabPageWrapper" be assigned straight to a TabPage
				// variable; a failed cast gives null, and null maps to null instead of throwing.
				return wrapper == null ? null : wrapper._page;
			}
		}
		#endregion

		#region Option file's keys
		/// <summary>
		/// Registry subkey under HKEY_LOCAL_MACHINE that holds every value named by the constants
		/// below; LoadData opens it read-only and SaveData creates it if needed.
		/// </summary>
		protected internal const string D2HToolsRegistryNode	= "SOFTWARE\\VelteNor\\Doc-To-Help\\Utilities";
		protected internal const string OHJPath					= "OHJ";
		protected internal const string HxCompPath				= "HxComp";
		protected internal const string HxRegPath				= "HxReg";
		protected internal const string HxViewPath				= "HxView";
		protected internal const string WebServStartup			= "WebServerStartupCommand";
		protected internal const string WebServShutdown			= "WebServerShutdownCommand";
		protected internal const string WebServDeployDir		= "WebServerDeployDir";
		protected internal const string HxCompExe				= "HxComp.exe";
		protected internal const string HxRegExe				= "HxReg.exe";
		protected internal const string DExploreExe				= "DExplore.exe";
        /// <summary>
        /// IpAddress, URIPort and WebServer are stored as strings; LoadData parses the port and the
        /// combo index with int.Parse.
        /// </summary>
        protected internal const string IpAddress               = "IpAddress";
        protected internal const string DefaultIPAddress        = "localhost";
        protected internal const string URIPort                 = "URIPort";
        protected internal const string DefaultPort             = "8888";
        protected internal const string WebServer               = "WebServer";
        protected internal const string DefaultWebServer        = "0";
        /// <summary>
        /// Any non-empty string in this value means "don't check"; SaveData writes "Yes" or an
        /// empty string.
        /// </summary>
        protected internal const string DontCheckForUpdates     = "DontCheckForUpdates";

        /// <summary>
        /// Both color values are stored as the decimal string of an OLE color integer (see
        /// LoadAuthorColor).
        /// </summary>
        protected internal const string AuthorTextColor         = "AuthorTextColor";
        protected internal const string AuthorHighlightTextColor= "AuthorHighlightTextColor";
        #endregion

        #region Resource strings
        /// <summary>
        /// Resolved through C1Localizer once, when the class is initialized, so a later change of
        /// UI language does not update these strings.
        /// </summary>
        protected internal static readonly string Yes							= C1Localizer.GetString("Yes");
		protected internal static readonly string SelectWebSrvDeployFolder		= C1Localizer.GetString("Select Web Server auto-deployment directory");
		protected internal static readonly string SelectOHJFolder				= C1Localizer.GetString("Select base directory of Oracle Help for Java");		
		protected internal static readonly string DeleteHtmlEditor				= C1Localizer.GetString("Are you sure you want to remove this HTML Editor from the list?");
		protected internal static readonly string AddHTMLEditorCaption			= C1Localizer.GetString("Add HTML Editor");
		protected internal static readonly string EditHTMLEditorCaption			= C1Localizer.GetString("Modify HTML Editor");
		protected internal static readonly string AllSysEditorsInList			= C1Localizer.GetString("All editors are already in the list.");
		protected internal static readonly string HxCompSelectionFilter			= C1Localizer.GetString("HxComp.exe|HxComp.exe|All Files(*.*)|*.*");
		protected internal static readonly string HxRegSelectionFilter			= C1Localizer.GetString("HxReg.exe|HxReg.exe|All files(*.*)|*.*");
		protected internal static readonly string DExploreSelectionFilter		= C1Localizer.GetString("DExplore.exe|DExplore.exe|All files(*.*)|*.*");
		protected internal static readonly string CommandFilter					= C1Localizer.GetString("Executable Files (*.exe;*.com;*.bat)|*.exe;*.com;*.bat|All Files(*.*)|*.*");
		protected internal static readonly string SelectDitaFolder				= C1Localizer.GetString("Select DITA Open Toolkit directory");
		#endregion

        #region Private fields
        /// <summary>
        /// COM-side list of HTML editors; the form reads and changes it directly and never replaces
        /// it.
        /// </summary>
        private DocToHelp.HtmlEditorsManager _editorManager;
		/// <summary>
		/// Holds the ListViewItems in the order the manager returned their editors, while the
		/// sorted view may order them differently; RemoveSelectedHtmlEditor uses a position here as
		/// the manager index.
		/// </summary>
		private ArrayList _arrEditors;
		internal System.Windows.Forms.TabControl tcOptions;
		private System.Windows.Forms.TabPage tabFileLocations;
		private System.Windows.Forms.TabPage tabHtmlEditors;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbOHJ;
		private PropControls.ButtonWithImage btnOHJFolder;
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.Label label3;
		private PropControls.ButtonWithImage btnHxComp;
		private System.Windows.Forms.TextBox tbHxReg;
		private System.Windows.Forms.Label label4;
		private PropControls.ButtonWithImage btnHxReg;
		private System.Windows.Forms.TextBox tbHxComp;
		private System.Windows.Forms.Label label5;
		private PropControls.ButtonWithImage btnDExplore;
		private System.Windows.Forms.TextBox tbHxView;
		private System.Windows.Forms.ListBox lbTargets;
		private System.Windows.Forms.TabPage tabMsHelp2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TabControl tcFileLocationsPanels;
		private System.Windows.Forms.Label lblErrStateHxComp;
		private System.Windows.Forms.Label lblErrStateHxReg;
		private System.Windows.Forms.Label lblErrStateHxViewer;
		private System.Windows.Forms.TabPage tabOHJ;
		private System.Windows.Forms.Label lblErrStateOHJPath;
		private System.Windows.Forms.TabPage tpOHW;
		private PropControls.ButtonWithImage btnWebShutdown;
		private System.Windows.Forms.TextBox tbWebShutdown;
		private System.Windows.Forms.Label label16;
		private PropControls.ButtonWithImage btnWebStartup;
		private System.Windows.Forms.TextBox tbWebStartup;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private PropControls.ButtonWithImage btnWebAutoDeployDirFolder;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbWebAutoDeployDir;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lblErrStateWebShutdown;
		private System.Windows.Forms.Label lblErrStateWebStartup;
        private System.Windows.Forms.Label lblErrStateWebDeployDir;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox tbIpAddress;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.NumericUpDown nudURIPort;
		private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cbWebServer;
		private System.Windows.Forms.ListView lvHtmlEditor;
		private System.Windows.Forms.ColumnHeader colhName;
		private System.Windows.Forms.ColumnHeader colhCommand;
		private System.Windows.Forms.ColumnHeader colhDefaultEditor;
		private System.Windows.Forms.Button btnEditorAdd;
		private System.Windows.Forms.Button btnEditorDelete;
		private System.Windows.Forms.CheckBox chbUseDefaultEditorForAll;
		private System.Windows.Forms.Button btnGetSystemEditors;
		private System.Windows.Forms.Button btnSetDefaultEditor;
		private System.Windows.Forms.Button btnEditorEdit;
		private System.Windows.Forms.TabPage tabLiveUpdate;
		private System.Windows.Forms.Label labelCheckUpdates1;
		private System.Windows.Forms.Label labelCheckUpdates2;
		private System.Windows.Forms.RadioButton radioButtonDontCheckUpdates;
		private System.Windows.Forms.RadioButton radioButtonCheckUpdates;
		private System.Windows.Forms.TabPage tabXmlResolver;
		private System.Windows.Forms.Button btnResolverEdit;
		private System.Windows.Forms.Button btnResolverDelete;
		private System.Windows.Forms.Button btnResolverAdd;
		private System.Windows.Forms.ListView lvXmlResolver;
		private System.Windows.Forms.ColumnHeader colhResolverKey;
		private System.Windows.Forms.ColumnHeader colhResolverUri;
		private System.Windows.Forms.TabPage tabDita;
		private System.Windows.Forms.Label lblErrStateDita;
		private System.Windows.Forms.Label lblDitaDelimeter;
		private System.Windows.Forms.Label labelDita;
		private System.Windows.Forms.Label lblDitaFolder;
		private PropControls.ButtonWithImage btnDitaFolder;
		private System.Windows.Forms.CheckBox chbUseD2HDita;
		private System.Windows.Forms.TextBox tbDitaFolder;
		private System.Windows.Forms.Label lblCatalog;
		private System.Windows.Forms.TextBox tbCatalog;
		private System.Windows.Forms.Label lblErrStateCatalog;
		private System.Windows.Forms.TabPage tabMultiAuthor;
		private System.Windows.Forms.Label lblAuthorTextColor;
		private PropControls.ColorButton bcAuthorTextColor;
		private System.Windows.Forms.Label lblAuthorHighlightTextColor;
		private PropControls.ColorButton bcAuthorHighlightTextColor;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label lblAuthorColors;
        private System.ComponentModel.IContainer components;
		#endregion

		#region ctor()
		public OptionsFrm(DocToHelp.HtmlEditorsManager editorManager)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent so the designer captions exist before they are
			// replaced with localized text.
			C1Localizer.LocalizeInheritedForm(this, this.components);

			// Catalog not used in current version
			tcOptions.TabPages.Remove(tabXmlResolver);
			// Ditaopen tools not used in current version
			tcFileLocationsPanels.TabPages.Remove(tabDita);

			// Must come after the DITA page is removed, so the navigator gets one entry for each
			// remaining page and nothing for the hidden one.
			InitFilesLocationNavigator();
			// Make control tab headers invisible
			tcFileLocationsPanels.ItemSize = new Size(0, 1);
			// With fixed sizing, a 0x1 item size and owner draw, the inner tab strip is
			// effectively invisible, so lbTargets is the only way to switch panels.
			tcFileLocationsPanels.DrawMode = TabDrawMode.OwnerDrawFixed;

			_editorManager = editorManager;
			_arrEditors = new ArrayList();

			// Needs _editorManager and _arrEditors set first, because loading calls add2View,
			// which uses both.
			InitHtmlEditors();
		}
		private void InitFilesLocationNavigator() {
			// Wraps each page in order, so list box index i matches tab index i until
			// RemoveFileLocationTabs removes one from both.
			int nCount = tcFileLocationsPanels.TabPages.Count;
			for (int i = 0; i < nCount; i++) {
				lbTargets.Items.Add(new TabPageWrapper(tcFileLocationsPanels.TabPages[i]));
			}
		}
		#endregion

		#region Dispose()
		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Releasing COM resources
		/// <summary>
		/// Clears the manager-order list and the default marker, then calls
		/// Marshal.ReleaseComObject on each item's editor and clears its Tag. The items stay in the
		/// view with null tags, so ReloadEditors (as in btnGetSystemEditors_Click) or closing the
		/// form has to follow.
		/// </summary>
		public void ReleaseCurrentEditors() {
			_arrEditors.Clear();
			lvHtmlEditor.Tag = null;
			for (int i = 0; i < lvHtmlEditor.Items.Count; i++) {
				Marshal.ReleaseComObject(lvHtmlEditor.Items[i].Tag);
				lvHtmlEditor.Items[i].Tag = null;
			}
		}
		#endregion

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OptionsFrm));
            this.tcOptions = new System.Windows.Forms.TabControl();
            this.tabFileLocations = new System.Windows.Forms.TabPage();
            this.tcFileLocationsPanels = new System.Windows.Forms.TabControl();
            this.tabMsHelp2 = new System.Windows.Forms.TabPage();
            this.lblErrStateHxViewer = new System.Windows.Forms.Label();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.lblErrStateHxReg = new System.Windows.Forms.Label();
            this.lblErrStateHxComp = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbHxView = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbHxComp = new System.Windows.Forms.TextBox();
            this.tbHxReg = new System.Windows.Forms.TextBox();
            this.btnHxComp = new PropControls.ButtonWithImage();
            this.btnHxReg = new PropControls.ButtonWithImage();
            this.btnDExplore = new PropControls.ButtonWithImage();
            this.tabOHJ = new System.Windows.Forms.TabPage();
            this.lblErrStateOHJPath = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.tbOHJ = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOHJFolder = new PropControls.ButtonWithImage();
            this.tpOHW = new System.Windows.Forms.TabPage();
            this.cbWebServer = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.nudURIPort = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.tbIpAddress = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lblErrStateWebDeployDir = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.btnWebShutdown = new PropControls.ButtonWithImage();
            this.lblErrStateWebShutdown = new System.Windows.Forms.Label();
            this.tbWebShutdown = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.btnWebStartup = new PropControls.ButtonWithImage();
            this.lblErrStateWebStartup = new System.Windows.Forms.Label();
            this.tbWebStartup = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnWebAutoDeployDirFolder = new PropControls.ButtonWithImage();
            this.label2 = new System.Windows.Forms.Label();
            this.tbWebAutoDeployDir = new System.Windows.Forms.TextBox();
            this.tabDita = new System.Windows.Forms.TabPage();
            this.chbUseD2HDita = new System.Windows.Forms.CheckBox();
            this.lblErrStateDita = new System.Windows.Forms.Label();
            this.lblDitaDelimeter = new System.Windows.Forms.Label();
            this.labelDita = new System.Windows.Forms.Label();
            this.tbDitaFolder = new System.Windows.Forms.TextBox();
            this.lblDitaFolder = new System.Windows.Forms.Label();
            this.btnDitaFolder = new PropControls.ButtonWithImage();
            this.lbTargets = new System.Windows.Forms.ListBox();
            this.tabHtmlEditors = new System.Windows.Forms.TabPage();
            this.btnEditorEdit = new System.Windows.Forms.Button();
            this.btnGetSystemEditors = new System.Windows.Forms.Button();
            this.chbUseDefaultEditorForAll = new System.Windows.Forms.CheckBox();
            this.btnSetDefaultEditor = new System.Windows.Forms.Button();
            this.btnEditorDelete = new System.Windows.Forms.Button();
            this.btnEditorAdd = new System.Windows.Forms.Button();
            this.lvHtmlEditor = new System.Windows.Forms.ListView();
            this.colhName = new System.Windows.Forms.ColumnHeader();
            this.colhCommand = new System.Windows.Forms.ColumnHeader();
            this.colhDefaultEditor = new System.Windows.Forms.ColumnHeader();
            this.tabXmlResolver = new System.Windows.Forms.TabPage();
            this.lblCatalog = new System.Windows.Forms.Label();
            this.lblErrStateCatalog = new System.Windows.Forms.Label();
            this.tbCatalog = new System.Windows.Forms.TextBox();
            this.btnResolverEdit = new System.Windows.Forms.Button();
            this.btnResolverDelete = new System.Windows.Forms.Button();
            this.btnResolverAdd = new System.Windows.Forms.Button();
            this.lvXmlResolver = new System.Windows.Forms.ListView();
            this.colhResolverKey = new System.Windows.Forms.ColumnHeader();
            this.colhResolverUri = new System.Windows.Forms.ColumnHeader();
            this.tabMultiAuthor = new System.Windows.Forms.TabPage();
            this.label20 = new System.Windows.Forms.Label();
            this.lblAuthorColors = new System.Windows.Forms.Label();
            this.lblAuthorHighlightTextColor = new System.Windows.Forms.Label();
            this.bcAuthorHighlightTextColor = new PropControls.ColorButton();
            this.lblAuthorTextColor = new System.Windows.Forms.Label();
            this.bcAuthorTextColor = new PropControls.ColorButton();
            this.tabLiveUpdate = new System.Windows.Forms.TabPage();
            this.labelCheckUpdates2 = new System.Windows.Forms.Label();
            this.radioButtonDontCheckUpdates = new System.Windows.Forms.RadioButton();
            this.radioButtonCheckUpdates = new System.Windows.Forms.RadioButton();
            this.labelCheckUpdates1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.tcOptions.SuspendLayout();
            this.tabFileLocations.SuspendLayout();
            this.tcFileLocationsPanels.SuspendLayout();
            this.tabMsHelp2.SuspendLayout();
            this.tabOHJ.SuspendLayout();
            this.tpOHW.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudURIPort)).BeginInit();
            this.tabDita.SuspendLayout();
            this.tabHtmlEditors.SuspendLayout();
            this.tabXmlResolver.SuspendLayout();
            this.tabMultiAuthor.SuspendLayout();
            this.tabLiveUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcOptions
            // 
            this.tcOptions.Controls.Add(this.tabFileLocations);
            this.tcOptions.Controls.Add(this.tabHtmlEditors);
            this.tcOptions.Controls.Add(this.tabXmlResolver);
            this.tcOptions.Controls.Add(this.tabMultiAuthor);
            this.tcOptions.Controls.Add(this.tabLiveUpdate);
            this.tcOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.tcOptions.Location = new System.Drawing.Point(0, 0);
            this.tcOptions.Name = "tcOptions";
            this.tcOptions.SelectedIndex = 0;
            this.tcOptions.Size = new System.Drawing.Size(506, 324);
            this.tcOptions.TabIndex = 0;
            // 
            // tabFileLocations
            // 
            this.tabFileLocations.Controls.Add(this.tcFileLocationsPanels);
            this.tabFileLocations.Controls.Add(this.lbTargets);
            this.tabFileLocations.DockPadding.Bottom = 4;
            this.tabFileLocations.DockPadding.Left = 4;
            this.tabFileLocations.DockPadding.Right = 4;
            this.tabFileLocations.DockPadding.Top = 4;
            this.tabFileLocations.Location = new System.Drawing.Point(4, 22);
            this.tabFileLocations.Name = "tabFileLocations";
            this.tabFileLocations.Size = new System.Drawing.Size(498, 298);
            this.tabFileLocations.TabIndex = 0;
            this.tabFileLocations.Text = "File Locations";
            // 
            // tcFileLocationsPanels
            // 
            this.tcFileLocationsPanels.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tcFileLocationsPanels.Controls.Add(this.tabMsHelp2);
            this.tcFileLocationsPanels.Controls.Add(this.tabOHJ);
            this.tcFileLocationsPanels.Controls.Add(this.tpOHW);
            this.tcFileLocationsPanels.Controls.Add(this.tabDita);
            this.tcFileLocationsPanels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcFileLocationsPanels.ItemSize = new System.Drawing.Size(100, 20);
            this.tcFileLocationsPanels.Location = new System.Drawing.Point(136, 4);
            this.tcFileLocationsPanels.Name = "tcFileLocationsPanels";
            this.tcFileLocationsPanels.Padding = new System.Drawing.Point(0, 0);
            this.tcFileLocationsPanels.SelectedIndex = 0;
            this.tcFileLocationsPanels.Size = new System.Drawing.Size(358, 290);
            this.tcFileLocationsPanels.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tcFileLocationsPanels.TabIndex = 1;
            this.tcFileLocationsPanels.TabStop = false;
            this.tcFileLocationsPanels.SelectedIndexChanged += new System.EventHandler(this.tcFileLocationsPanels_SelectedIndexChanged);
            // 
            // tabMsHelp2
            // 
            this.tabMsHelp2.Controls.Add(this.lblErrStateHxViewer);
            this.tabMsHelp2.Controls.Add(this.lblErrStateHxReg);
            this.tabMsHelp2.Controls.Add(this.lblErrStateHxComp);
            this.tabMsHelp2.Controls.Add(this.label7);
            this.tabMsHelp2.Controls.Add(this.label6);
            this.tabMsHelp2.Controls.Add(this.label4);
            this.tabMsHelp2.Controls.Add(this.label5);
            this.tabMsHelp2.Controls.Add(this.tbHxView);
            this.tabMsHelp2.Controls.Add(this.label3);
            this.tabMsHelp2.Controls.Add(this.tbHxComp);
            this.tabMsHelp2.Controls.Add(this.tbHxReg);
            this.tabMsHelp2.Controls.Add(this.btnHxComp);
            this.tabMsHelp2.Controls.Add(this.btnHxReg);
            this.tabMsHelp2.Controls.Add(this.btnDExplore);
            this.tabMsHelp2.DockPadding.All = -4;
            this.tabMsHelp2.Location = new System.Drawing.Point(4, 24);
            this.tabMsHelp2.Name = "tabMsHelp2";
            this.tabMsHelp2.Size = new System.Drawing.Size(350, 262);
            this.tabMsHelp2.TabIndex = 0;
            this.tabMsHelp2.Text = "Microsoft Help 2.0";
            // 
            // lblErrStateHxViewer
            // 
            this.lblErrStateHxViewer.ImageIndex = 2;
            this.lblErrStateHxViewer.ImageList = this.imgList;
            this.lblErrStateHxViewer.Location = new System.Drawing.Point(13, 216);
            this.lblErrStateHxViewer.Name = "lblErrStateHxViewer";
            this.lblErrStateHxViewer.Size = new System.Drawing.Size(20, 20);
            this.lblErrStateHxViewer.TabIndex = 17;
            this.lblErrStateHxViewer.Visible = false;
            // 
            // imgList
            // 
            this.imgList.ImageSize = new System.Drawing.Size(16, 16);
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblErrStateHxReg
            // 
            this.lblErrStateHxReg.ImageIndex = 2;
            this.lblErrStateHxReg.ImageList = this.imgList;
            this.lblErrStateHxReg.Location = new System.Drawing.Point(13, 147);
            this.lblErrStateHxReg.Name = "lblErrStateHxReg";
            this.lblErrStateHxReg.Size = new System.Drawing.Size(20, 20);
            this.lblErrStateHxReg.TabIndex = 16;
            this.lblErrStateHxReg.Visible = false;
            // 
            // lblErrStateHxComp
            // 
            this.lblErrStateHxComp.ImageIndex = 2;
            this.lblErrStateHxComp.ImageList = this.imgList;
            this.lblErrStateHxComp.Location = new System.Drawing.Point(13, 72);
            this.lblErrStateHxComp.Name = "lblErrStateHxComp";
            this.lblErrStateHxComp.Size = new System.Drawing.Size(20, 20);
            this.lblErrStateHxComp.TabIndex = 15;
            this.lblErrStateHxComp.Visible = false;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Location = new System.Drawing.Point(8, 24);
            this.label7.Name = "label7";
            this.label7.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label7.Size = new System.Drawing.Size(346, 2);
            this.label7.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label6.Location = new System.Drawing.Point(8, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 16);
            this.label6.TabIndex = 13;
            this.label6.Text = "Microsoft Help 2.0";
            this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Location = new System.Drawing.Point(8, 121);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(332, 17);
            this.label4.TabIndex = 9;
            this.label4.Text = "Utility for registering Help 2.0 namespaces (HxReg.exe)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label5
            // 
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Location = new System.Drawing.Point(8, 192);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(332, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "Help 2.0 viewer (Dexplore.exe)";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbHxView
            // 
            this.tbHxView.Location = new System.Drawing.Point(40, 216);
            this.tbHxView.Name = "tbHxView";
            this.tbHxView.Size = new System.Drawing.Size(264, 21);
            this.tbHxView.TabIndex = 5;
            this.tbHxView.Text = "";
            this.tbHxView.TextChanged += new System.EventHandler(this.tbHxView_TextChanged);
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Location = new System.Drawing.Point(8, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(332, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Utility that builds .HxS files for Microsoft Help 2.0 (HxComp.exe):";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbHxComp
            // 
            this.tbHxComp.Location = new System.Drawing.Point(40, 72);
            this.tbHxComp.Name = "tbHxComp";
            this.tbHxComp.Size = new System.Drawing.Size(264, 21);
            this.tbHxComp.TabIndex = 1;
            this.tbHxComp.Text = "";
            this.tbHxComp.TextChanged += new System.EventHandler(this.tbHxComp_TextChanged);
            // 
            // tbHxReg
            // 
            this.tbHxReg.Location = new System.Drawing.Point(40, 147);
            this.tbHxReg.Name = "tbHxReg";
            this.tbHxReg.Size = new System.Drawing.Size(264, 21);
            this.tbHxReg.TabIndex = 3;
            this.tbHxReg.Text = "";
            this.tbHxReg.TextChanged += new System.EventHandler(this.tbHxReg_TextChanged);
            // 
            // btnHxComp
            // 
            this.btnHxComp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnHxComp.ImageIndex = 0;
            this.btnHxComp.ImageList = this.imgList;
            this.btnHxComp.Location = new System.Drawing.Point(312, 72);
            this.btnHxComp.Name = "btnHxComp";
            this.btnHxComp.Size = new System.Drawing.Size(32, 22);
            this.btnHxComp.TabIndex = 2;
            this.btnHxComp.Click += new System.EventHandler(this.btnHxComp_Click);
            // 
            // btnHxReg
            // 
            this.btnHxReg.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnHxReg.ImageIndex = 0;
            this.btnHxReg.ImageList = this.imgList;
            this.btnHxReg.Location = new System.Drawing.Point(312, 145);
            this.btnHxReg.Name = "btnHxReg";
            this.btnHxReg.Size = new System.Drawing.Size(32, 22);
            this.btnHxReg.TabIndex = 4;
            this.btnHxReg.Click += new System.EventHandler(this.btnHxReg_Click);
            // 
            // btnDExplore
            // 
            this.btnDExplore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDExplore.ImageIndex = 0;
            this.btnDExplore.ImageList = this.imgList;
            this.btnDExplore.Location = new System.Drawing.Point(312, 214);
            this.btnDExplore.Name = "btnDExplore";
            this.btnDExplore.Size = new System.Drawing.Size(32, 22);
            this.btnDExplore.TabIndex = 6;
            this.btnDExplore.Click += new System.EventHandler(this.btnDExplore_Click);
            // 
            // tabOHJ
            // 
            this.tabOHJ.Controls.Add(this.lblErrStateOHJPath);
            this.tabOHJ.Controls.Add(this.label8);
            this.tabOHJ.Controls.Add(this.label9);
            this.tabOHJ.Controls.Add(this.tbOHJ);
            this.tabOHJ.Controls.Add(this.label1);
            this.tabOHJ.Controls.Add(this.btnOHJFolder);
            this.tabOHJ.Location = new System.Drawing.Point(4, 24);
            this.tabOHJ.Name = "tabOHJ";
            this.tabOHJ.Size = new System.Drawing.Size(350, 262);
            this.tabOHJ.TabIndex = 1;
            this.tabOHJ.Text = "Oracle Help for Java";
            // 
            // lblErrStateOHJPath
            // 
            this.lblErrStateOHJPath.ImageIndex = 2;
            this.lblErrStateOHJPath.ImageList = this.imgList;
            this.lblErrStateOHJPath.Location = new System.Drawing.Point(13, 80);
            this.lblErrStateOHJPath.Name = "lblErrStateOHJPath";
            this.lblErrStateOHJPath.Size = new System.Drawing.Size(20, 20);
            this.lblErrStateOHJPath.TabIndex = 17;
            this.lblErrStateOHJPath.Visible = false;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label8.Location = new System.Drawing.Point(8, 24);
            this.label8.Name = "label8";
            this.label8.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label8.Size = new System.Drawing.Size(346, 2);
            this.label8.TabIndex = 16;
            // 
            // label9
            // 
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label9.Location = new System.Drawing.Point(8, 4);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(288, 16);
            this.label9.TabIndex = 15;
            this.label9.Text = "Oracle Help for Java";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbOHJ
            // 
            this.tbOHJ.Location = new System.Drawing.Point(40, 80);
            this.tbOHJ.Name = "tbOHJ";
            this.tbOHJ.Size = new System.Drawing.Size(264, 21);
            this.tbOHJ.TabIndex = 1;
            this.tbOHJ.Text = "";
            this.tbOHJ.TextChanged += new System.EventHandler(this.tbOHJ_TextChanged);
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Location = new System.Drawing.Point(8, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(272, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Oracle Help for Java base directory:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btnOHJFolder
            // 
            this.btnOHJFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOHJFolder.ImageIndex = 0;
            this.btnOHJFolder.ImageList = this.imgList;
            this.btnOHJFolder.Location = new System.Drawing.Point(312, 80);
            this.btnOHJFolder.Name = "btnOHJFolder";
            this.btnOHJFolder.Size = new System.Drawing.Size(32, 22);
            this.btnOHJFolder.TabIndex = 2;
            this.btnOHJFolder.Click += new System.EventHandler(this.btnOHJFolder_Click);
            // 
            // tpOHW
            // 
            this.tpOHW.Controls.Add(this.cbWebServer);
            this.tpOHW.Controls.Add(this.label15);
            this.tpOHW.Controls.Add(this.nudURIPort);
            this.tpOHW.Controls.Add(this.label14);
            this.tpOHW.Controls.Add(this.tbIpAddress);
            this.tpOHW.Controls.Add(this.label11);
            this.tpOHW.Controls.Add(this.lblErrStateWebDeployDir);
            this.tpOHW.Controls.Add(this.label18);
            this.tpOHW.Controls.Add(this.label17);
            this.tpOHW.Controls.Add(this.btnWebShutdown);
            this.tpOHW.Controls.Add(this.lblErrStateWebShutdown);
            this.tpOHW.Controls.Add(this.tbWebShutdown);
            this.tpOHW.Controls.Add(this.label16);
            this.tpOHW.Controls.Add(this.btnWebStartup);
            this.tpOHW.Controls.Add(this.lblErrStateWebStartup);
            this.tpOHW.Controls.Add(this.tbWebStartup);
            this.tpOHW.Controls.Add(this.label13);
            this.tpOHW.Controls.Add(this.label10);
            this.tpOHW.Controls.Add(this.label12);
            this.tpOHW.Controls.Add(this.btnWebAutoDeployDirFolder);
            this.tpOHW.Controls.Add(this.label2);
            this.tpOHW.Controls.Add(this.tbWebAutoDeployDir);
            this.tpOHW.Location = new System.Drawing.Point(4, 24);
            this.tpOHW.Name = "tpOHW";
            this.tpOHW.Size = new System.Drawing.Size(350, 262);
            this.tpOHW.TabIndex = 2;
            this.tpOHW.Text = "Oracle Help for the Web";
            // 
            // cbWebServer
            // 
            this.cbWebServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWebServer.Items.AddRange(new object[] {
															 "Oracle9iAS Containers For J2EE (OC4J)",
															 "Apache Tomcat",
															 "Apache JServ",
															 "Other"});
            this.cbWebServer.Location = new System.Drawing.Point(96, 34);
            this.cbWebServer.Name = "cbWebServer";
            this.cbWebServer.Size = new System.Drawing.Size(248, 21);
            this.cbWebServer.TabIndex = 0;
            // 
            // label15
            // 
            this.label15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label15.Location = new System.Drawing.Point(8, 37);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(80, 14);
            this.label15.TabIndex = 49;
            this.label15.Text = "Web Server:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // nudURIPort
            // 
            this.nudURIPort.Location = new System.Drawing.Point(282, 66);
            this.nudURIPort.Maximum = new System.Decimal(new int[] {
																	   65536,
																	   0,
																	   0,
																	   0});
            this.nudURIPort.Minimum = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   0});
            this.nudURIPort.Name = "nudURIPort";
            this.nudURIPort.Size = new System.Drawing.Size(62, 21);
            this.nudURIPort.TabIndex = 2;
            this.nudURIPort.Value = new System.Decimal(new int[] {
																	 8888,
																	 0,
																	 0,
																	 0});
            this.nudURIPort.Validated += new System.EventHandler(this.nudURIPort_Validated);
            // 
            // label14
            // 
            this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label14.Location = new System.Drawing.Point(244, 69);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(32, 14);
            this.label14.TabIndex = 48;
            this.label14.Text = "port:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbIpAddress
            // 
            this.tbIpAddress.Location = new System.Drawing.Point(96, 66);
            this.tbIpAddress.Name = "tbIpAddress";
            this.tbIpAddress.Size = new System.Drawing.Size(136, 21);
            this.tbIpAddress.TabIndex = 1;
            this.tbIpAddress.Text = OptionsFrm.DefaultIPAddress;
            this.tbIpAddress.Validated += new System.EventHandler(this.tbIpAddress_Validated);
            // 
            // label11
            // 
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label11.Location = new System.Drawing.Point(48, 68);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(48, 16);
            this.label11.TabIndex = 46;
            this.label11.Text = "Host:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblErrStateWebDeployDir
            // 
            this.lblErrStateWebDeployDir.ImageIndex = 2;
            this.lblErrStateWebDeployDir.ImageList = this.imgList;
            this.lblErrStateWebDeployDir.Location = new System.Drawing.Point(32, 239);
            this.lblErrStateWebDeployDir.Name = "lblErrStateWebDeployDir";
            this.lblErrStateWebDeployDir.Size = new System.Drawing.Size(20, 20);
            this.lblErrStateWebDeployDir.TabIndex = 45;
            this.lblErrStateWebDeployDir.Visible = false;
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label18.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label18.Location = new System.Drawing.Point(126, 103);
            this.label18.Name = "label18";
            this.label18.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label18.Size = new System.Drawing.Size(220, 2);
            this.label18.TabIndex = 44;
            // 
            // label17
            // 
            this.label17.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label17.Location = new System.Drawing.Point(16, 95);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(112, 16);
            this.label17.TabIndex = 43;
            this.label17.Text = "Web Server Settings:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btnWebShutdown
            // 
            this.btnWebShutdown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWebShutdown.ImageIndex = 0;
            this.btnWebShutdown.ImageList = this.imgList;
            this.btnWebShutdown.Location = new System.Drawing.Point(312, 183);
            this.btnWebShutdown.Name = "btnWebShutdown";
            this.btnWebShutdown.Size = new System.Drawing.Size(32, 22);
            this.btnWebShutdown.TabIndex = 6;
            this.btnWebShutdown.Click += new System.EventHandler(this.btnWebShutdown_Click);
            // 
            // lblErrStateWebShutdown
            // 
            this.lblErrStateWebShutdown.ImageIndex = 2;
            this.lblErrStateWebShutdown.ImageList = this.imgList;
            this.lblErrStateWebShutdown.Location = new System.Drawing.Point(32, 183);
            this.lblErrStateWebShutdown.Name = "lblErrStateWebShutdown";
            this.lblErrStateWebShutdown.Size = new System.Drawing.Size(20, 20);
            this.lblErrStateWebShutdown.TabIndex = 41;
            this.lblErrStateWebShutdown.Visible = false;
            // 
            // tbWebShutdown
            // 
            this.tbWebShutdown.Location = new System.Drawing.Point(56, 183);
            this.tbWebShutdown.Name = "tbWebShutdown";
            this.tbWebShutdown.Size = new System.Drawing.Size(248, 21);
            this.tbWebShutdown.TabIndex = 5;
            this.tbWebShutdown.Text = "";
            this.tbWebShutdown.TextChanged += new System.EventHandler(this.tbWebShutdown_TextChanged);
            // 
            // label16
            // 
            this.label16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label16.Location = new System.Drawing.Point(32, 160);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(160, 17);
            this.label16.TabIndex = 39;
            this.label16.Text = "Shutdown command:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btnWebStartup
            // 
            this.btnWebStartup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWebStartup.ImageIndex = 0;
            this.btnWebStartup.ImageList = this.imgList;
            this.btnWebStartup.Location = new System.Drawing.Point(312, 135);
            this.btnWebStartup.Name = "btnWebStartup";
            this.btnWebStartup.Size = new System.Drawing.Size(32, 22);
            this.btnWebStartup.TabIndex = 4;
            this.btnWebStartup.Click += new System.EventHandler(this.btnWebStartup_Click);
            // 
            // lblErrStateWebStartup
            // 
            this.lblErrStateWebStartup.ImageIndex = 2;
            this.lblErrStateWebStartup.ImageList = this.imgList;
            this.lblErrStateWebStartup.Location = new System.Drawing.Point(32, 135);
            this.lblErrStateWebStartup.Name = "lblErrStateWebStartup";
            this.lblErrStateWebStartup.Size = new System.Drawing.Size(20, 20);
            this.lblErrStateWebStartup.TabIndex = 37;
            this.lblErrStateWebStartup.Visible = false;
            // 
            // tbWebStartup
            // 
            this.tbWebStartup.Location = new System.Drawing.Point(56, 135);
            this.tbWebStartup.Name = "tbWebStartup";
            this.tbWebStartup.Size = new System.Drawing.Size(248, 21);
            this.tbWebStartup.TabIndex = 3;
            this.tbWebStartup.Text = "";
            this.tbWebStartup.TextChanged += new System.EventHandler(this.tbWebStartup_TextChanged);
            // 
            // label13
            // 
            this.label13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label13.Location = new System.Drawing.Point(32, 114);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(168, 17);
            this.label13.TabIndex = 35;
            this.label13.Text = "Startup command:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label10.Location = new System.Drawing.Point(8, 24);
            this.label10.Name = "label10";
            this.label10.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label10.Size = new System.Drawing.Size(346, 2);
            this.label10.TabIndex = 34;
            // 
            // label12
            // 
            this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label12.Location = new System.Drawing.Point(8, 4);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(200, 16);
            this.label12.TabIndex = 33;
            this.label12.Text = "Oracle Help for the Web";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btnWebAutoDeployDirFolder
            // 
            this.btnWebAutoDeployDirFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnWebAutoDeployDirFolder.ImageIndex = 0;
            this.btnWebAutoDeployDirFolder.ImageList = this.imgList;
            this.btnWebAutoDeployDirFolder.Location = new System.Drawing.Point(312, 239);
            this.btnWebAutoDeployDirFolder.Name = "btnWebAutoDeployDirFolder";
            this.btnWebAutoDeployDirFolder.Size = new System.Drawing.Size(32, 22);
            this.btnWebAutoDeployDirFolder.TabIndex = 8;
            this.btnWebAutoDeployDirFolder.Click += new System.EventHandler(this.btnWebAutoDeployDirFolder_Click);
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Location = new System.Drawing.Point(32, 212);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(248, 17);
            this.label2.TabIndex = 29;
            this.label2.Text = "Application auto-deployment directory";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbWebAutoDeployDir
            // 
            this.tbWebAutoDeployDir.Location = new System.Drawing.Point(56, 239);
            this.tbWebAutoDeployDir.Name = "tbWebAutoDeployDir";
            this.tbWebAutoDeployDir.Size = new System.Drawing.Size(248, 21);
            this.tbWebAutoDeployDir.TabIndex = 7;
            this.tbWebAutoDeployDir.Text = "";
            this.tbWebAutoDeployDir.TextChanged += new System.EventHandler(this.tbWebAutoDeployDir_TextChanged);
            // 
            // tabDita
            // 
            this.tabDita.Controls.Add(this.chbUseD2HDita);
            this.tabDita.Controls.Add(this.lblErrStateDita);
            this.tabDita.Controls.Add(this.lblDitaDelimeter);
            this.tabDita.Controls.Add(this.labelDita);
            this.tabDita.Controls.Add(this.tbDitaFolder);
            this.tabDita.Controls.Add(this.lblDitaFolder);
            this.tabDita.Controls.Add(this.btnDitaFolder);
            this.tabDita.Location = new System.Drawing.Point(4, 24);
            this.tabDita.Name = "tabDita";
            this.tabDita.Size = new System.Drawing.Size(350, 262);
            this.tabDita.TabIndex = 3;
            this.tabDita.Text = "DITA";
            // 
            // chbUseD2HDita
            // 
            this.chbUseD2HDita.Checked = true;
            this.chbUseD2HDita.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbUseD2HDita.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chbUseD2HDita.Location = new System.Drawing.Point(64, 109);
            this.chbUseD2HDita.Name = "chbUseD2HDita";
            this.chbUseD2HDita.Size = new System.Drawing.Size(280, 24);
            this.chbUseD2HDita.TabIndex = 6;
            this.chbUseD2HDita.Text = "&Use Doc-To-Help internal DITA Open Toolkit";
            // 
            // lblErrStateDita
            // 
            this.lblErrStateDita.ImageIndex = 2;
            this.lblErrStateDita.ImageList = this.imgList;
            this.lblErrStateDita.Location = new System.Drawing.Point(13, 80);
            this.lblErrStateDita.Name = "lblErrStateDita";
            this.lblErrStateDita.Size = new System.Drawing.Size(20, 20);
            this.lblErrStateDita.TabIndex = 3;
            this.lblErrStateDita.Visible = false;
            // 
            // lblDitaDelimeter
            // 
            this.lblDitaDelimeter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.lblDitaDelimeter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDitaDelimeter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDitaDelimeter.Location = new System.Drawing.Point(8, 24);
            this.lblDitaDelimeter.Name = "lblDitaDelimeter";
            this.lblDitaDelimeter.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDitaDelimeter.Size = new System.Drawing.Size(346, 2);
            this.lblDitaDelimeter.TabIndex = 1;
            // 
            // labelDita
            // 
            this.labelDita.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDita.Location = new System.Drawing.Point(8, 4);
            this.labelDita.Name = "labelDita";
            this.labelDita.Size = new System.Drawing.Size(288, 16);
            this.labelDita.TabIndex = 0;
            this.labelDita.Text = "DITA";
            this.labelDita.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // tbDitaFolder
            // 
            this.tbDitaFolder.Enabled = false;
            this.tbDitaFolder.Location = new System.Drawing.Point(40, 80);
            this.tbDitaFolder.Name = "tbDitaFolder";
            this.tbDitaFolder.Size = new System.Drawing.Size(264, 21);
            this.tbDitaFolder.TabIndex = 4;
            this.tbDitaFolder.Text = "";
            // 
            // lblDitaFolder
            // 
            this.lblDitaFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDitaFolder.Location = new System.Drawing.Point(8, 55);
            this.lblDitaFolder.Name = "lblDitaFolder";
            this.lblDitaFolder.Size = new System.Drawing.Size(272, 16);
            this.lblDitaFolder.TabIndex = 2;
            this.lblDitaFolder.Text = "&DITA Open Toolkit directory:";
            this.lblDitaFolder.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // btnDitaFolder
            // 
            this.btnDitaFolder.Enabled = false;
            this.btnDitaFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDitaFolder.ImageIndex = 0;
            this.btnDitaFolder.ImageList = this.imgList;
            this.btnDitaFolder.Location = new System.Drawing.Point(312, 80);
            this.btnDitaFolder.Name = "btnDitaFolder";
            this.btnDitaFolder.Size = new System.Drawing.Size(32, 22);
            this.btnDitaFolder.TabIndex = 5;
            // 
            // lbTargets
            // 
            this.lbTargets.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbTargets.IntegralHeight = false;
            this.lbTargets.Location = new System.Drawing.Point(4, 4);
            this.lbTargets.Name = "lbTargets";
            this.lbTargets.Size = new System.Drawing.Size(132, 290);
            this.lbTargets.TabIndex = 0;
            this.lbTargets.UseTabStops = false;
            this.lbTargets.SelectedIndexChanged += new System.EventHandler(this.lbTargets_SelectedIndexChanged);
            // 
            // tabHtmlEditors
            // 
            this.tabHtmlEditors.Controls.Add(this.btnEditorEdit);
            this.tabHtmlEditors.Controls.Add(this.btnGetSystemEditors);
            this.tabHtmlEditors.Controls.Add(this.chbUseDefaultEditorForAll);
            this.tabHtmlEditors.Controls.Add(this.btnSetDefaultEditor);
            this.tabHtmlEditors.Controls.Add(this.btnEditorDelete);
            this.tabHtmlEditors.Controls.Add(this.btnEditorAdd);
            this.tabHtmlEditors.Controls.Add(this.lvHtmlEditor);
            this.tabHtmlEditors.Location = new System.Drawing.Point(4, 22);
            this.tabHtmlEditors.Name = "tabHtmlEditors";
            this.tabHtmlEditors.Size = new System.Drawing.Size(498, 298);
            this.tabHtmlEditors.TabIndex = 1;
            this.tabHtmlEditors.Text = "HTML Editors";
            // 
            // btnEditorEdit
            // 
            this.btnEditorEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditorEdit.Location = new System.Drawing.Point(395, 40);
            this.btnEditorEdit.Name = "btnEditorEdit";
            this.btnEditorEdit.Size = new System.Drawing.Size(101, 23);
            this.btnEditorEdit.TabIndex = 2;
            this.btnEditorEdit.Text = "&Modify";
            this.btnEditorEdit.Click += new System.EventHandler(this.btnEditorEdit_Click);
            // 
            // btnGetSystemEditors
            // 
            this.btnGetSystemEditors.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnGetSystemEditors.Location = new System.Drawing.Point(8, 267);
            this.btnGetSystemEditors.Name = "btnGetSystemEditors";
            this.btnGetSystemEditors.Size = new System.Drawing.Size(144, 23);
            this.btnGetSystemEditors.TabIndex = 5;
            this.btnGetSystemEditors.Text = "Get &System Editors";
            this.btnGetSystemEditors.Click += new System.EventHandler(this.btnGetSystemEditors_Click);
            // 
            // chbUseDefaultEditorForAll
            // 
            this.chbUseDefaultEditorForAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chbUseDefaultEditorForAll.Location = new System.Drawing.Point(168, 267);
            this.chbUseDefaultEditorForAll.Name = "chbUseDefaultEditorForAll";
            this.chbUseDefaultEditorForAll.Size = new System.Drawing.Size(320, 24);
            this.chbUseDefaultEditorForAll.TabIndex = 6;
            this.chbUseDefaultEditorForAll.Text = "&Use one Default Editor for all documents";
            this.chbUseDefaultEditorForAll.CheckedChanged += new System.EventHandler(this.chbUseDefaultEditorForAll_CheckedChanged);
            // 
            // btnSetDefaultEditor
            // 
            this.btnSetDefaultEditor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSetDefaultEditor.Location = new System.Drawing.Point(395, 120);
            this.btnSetDefaultEditor.Name = "btnSetDefaultEditor";
            this.btnSetDefaultEditor.Size = new System.Drawing.Size(101, 23);
            this.btnSetDefaultEditor.TabIndex = 4;
            this.btnSetDefaultEditor.Text = "Set &Default";
            this.btnSetDefaultEditor.Click += new System.EventHandler(this.btnSetDefaultEditor_Click);
            // 
            // btnEditorDelete
            // 
            this.btnEditorDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditorDelete.Location = new System.Drawing.Point(395, 72);
            this.btnEditorDelete.Name = "btnEditorDelete";
            this.btnEditorDelete.Size = new System.Drawing.Size(101, 23);
            this.btnEditorDelete.TabIndex = 3;
            this.btnEditorDelete.Text = "&Remove";
            this.btnEditorDelete.Click += new System.EventHandler(this.btnEditorDelete_Click);
            // 
            // btnEditorAdd
            // 
            this.btnEditorAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEditorAdd.Location = new System.Drawing.Point(395, 8);
            this.btnEditorAdd.Name = "btnEditorAdd";
            this.btnEditorAdd.Size = new System.Drawing.Size(101, 23);
            this.btnEditorAdd.TabIndex = 1;
            this.btnEditorAdd.Text = "&Add";
            this.btnEditorAdd.Click += new System.EventHandler(this.btnEditorAdd_Click);
            // 
            // lvHtmlEditor
            // 
            this.lvHtmlEditor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.colhName,
																							this.colhCommand,
																							this.colhDefaultEditor});
            this.lvHtmlEditor.FullRowSelect = true;
            this.lvHtmlEditor.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvHtmlEditor.HideSelection = false;
            this.lvHtmlEditor.Location = new System.Drawing.Point(8, 0);
            this.lvHtmlEditor.MultiSelect = false;
            this.lvHtmlEditor.Name = "lvHtmlEditor";
            this.lvHtmlEditor.Size = new System.Drawing.Size(384, 256);
            this.lvHtmlEditor.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvHtmlEditor.TabIndex = 0;
            this.lvHtmlEditor.View = System.Windows.Forms.View.Details;
            this.lvHtmlEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvHtmlEditor_KeyDown);
            this.lvHtmlEditor.DoubleClick += new System.EventHandler(this.lvHtmlEditor_DoubleClick);
            // 
            // colhName
            // 
            this.colhName.Text = "Name";
            this.colhName.Width = 180;
            // 
            // colhCommand
            // 
            this.colhCommand.Text = "Path";
            this.colhCommand.Width = 120;
            // 
            // colhDefaultEditor
            // 
            this.colhDefaultEditor.Text = "Default";
            // 
            // tabXmlResolver
            // 
            this.tabXmlResolver.Controls.Add(this.lblCatalog);
            this.tabXmlResolver.Controls.Add(this.lblErrStateCatalog);
            this.tabXmlResolver.Controls.Add(this.tbCatalog);
            this.tabXmlResolver.Controls.Add(this.btnResolverEdit);
            this.tabXmlResolver.Controls.Add(this.btnResolverDelete);
            this.tabXmlResolver.Controls.Add(this.btnResolverAdd);
            this.tabXmlResolver.Controls.Add(this.lvXmlResolver);
            this.tabXmlResolver.Location = new System.Drawing.Point(4, 22);
            this.tabXmlResolver.Name = "tabXmlResolver";
            this.tabXmlResolver.Size = new System.Drawing.Size(498, 298);
            this.tabXmlResolver.TabIndex = 3;
            this.tabXmlResolver.Text = "XML Catalog";
            // 
            // lblCatalog
            // 
            this.lblCatalog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCatalog.Location = new System.Drawing.Point(10, 249);
            this.lblCatalog.Name = "lblCatalog";
            this.lblCatalog.Size = new System.Drawing.Size(144, 16);
            this.lblCatalog.TabIndex = 4;
            this.lblCatalog.Text = "XML Catalog file:";
            this.lblCatalog.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblErrStateCatalog
            // 
            this.lblErrStateCatalog.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lblErrStateCatalog.ImageIndex = 2;
            this.lblErrStateCatalog.ImageList = this.imgList;
            this.lblErrStateCatalog.Location = new System.Drawing.Point(10, 246);
            this.lblErrStateCatalog.Name = "lblErrStateCatalog";
            this.lblErrStateCatalog.Size = new System.Drawing.Size(24, 22);
            this.lblErrStateCatalog.TabIndex = 9;
            // 
            // tbCatalog
            // 
            this.tbCatalog.Location = new System.Drawing.Point(8, 269);
            this.tbCatalog.Name = "tbCatalog";
            this.tbCatalog.ReadOnly = true;
            this.tbCatalog.Size = new System.Drawing.Size(484, 21);
            this.tbCatalog.TabIndex = 6;
            this.tbCatalog.TabStop = false;
            this.tbCatalog.Text = "";
            // 
            // btnResolverEdit
            // 
            this.btnResolverEdit.Enabled = false;
            this.btnResolverEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnResolverEdit.Location = new System.Drawing.Point(395, 40);
            this.btnResolverEdit.Name = "btnResolverEdit";
            this.btnResolverEdit.Size = new System.Drawing.Size(101, 23);
            this.btnResolverEdit.TabIndex = 2;
            this.btnResolverEdit.Text = "&Modify";
            // 
            // btnResolverDelete
            // 
            this.btnResolverDelete.Enabled = false;
            this.btnResolverDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnResolverDelete.Location = new System.Drawing.Point(395, 72);
            this.btnResolverDelete.Name = "btnResolverDelete";
            this.btnResolverDelete.Size = new System.Drawing.Size(101, 23);
            this.btnResolverDelete.TabIndex = 3;
            this.btnResolverDelete.Text = "&Remove";
            // 
            // btnResolverAdd
            // 
            this.btnResolverAdd.Enabled = false;
            this.btnResolverAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnResolverAdd.Location = new System.Drawing.Point(395, 8);
            this.btnResolverAdd.Name = "btnResolverAdd";
            this.btnResolverAdd.Size = new System.Drawing.Size(101, 23);
            this.btnResolverAdd.TabIndex = 1;
            this.btnResolverAdd.Text = "&Add";
            // 
            // lvXmlResolver
            // 
            this.lvXmlResolver.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.colhResolverKey,
																							 this.colhResolverUri});
            this.lvXmlResolver.FullRowSelect = true;
            this.lvXmlResolver.HideSelection = false;
            this.lvXmlResolver.Location = new System.Drawing.Point(8, 0);
            this.lvXmlResolver.MultiSelect = false;
            this.lvXmlResolver.Name = "lvXmlResolver";
            this.lvXmlResolver.Size = new System.Drawing.Size(384, 244);
            this.lvXmlResolver.SmallImageList = this.imgList;
            this.lvXmlResolver.TabIndex = 0;
            this.lvXmlResolver.View = System.Windows.Forms.View.Details;
            // 
            // colhResolverKey
            // 
            this.colhResolverKey.Text = "Identifier";
            this.colhResolverKey.Width = 190;
            // 
            // colhResolverUri
            // 
            this.colhResolverUri.Text = "URI";
            this.colhResolverUri.Width = 170;
            // 
            // tabMultiAuthor
            // 
            this.tabMultiAuthor.Controls.Add(this.label20);
            this.tabMultiAuthor.Controls.Add(this.lblAuthorColors);
            this.tabMultiAuthor.Controls.Add(this.lblAuthorHighlightTextColor);
            this.tabMultiAuthor.Controls.Add(this.bcAuthorHighlightTextColor);
            this.tabMultiAuthor.Controls.Add(this.lblAuthorTextColor);
            this.tabMultiAuthor.Controls.Add(this.bcAuthorTextColor);
            this.tabMultiAuthor.Location = new System.Drawing.Point(4, 22);
            this.tabMultiAuthor.Name = "tabMultiAuthor";
            this.tabMultiAuthor.Size = new System.Drawing.Size(498, 298);
            this.tabMultiAuthor.TabIndex = 4;
            this.tabMultiAuthor.Text = "Team Authoring Control";
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.label20.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label20.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label20.Location = new System.Drawing.Point(156, 19);
            this.label20.Name = "label20";
            this.label20.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label20.Size = new System.Drawing.Size(332, 2);
            this.label20.TabIndex = 1;
            // 
            // lblAuthorColors
            // 
            this.lblAuthorColors.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAuthorColors.Location = new System.Drawing.Point(8, 12);
            this.lblAuthorColors.Name = "lblAuthorColors";
            this.lblAuthorColors.Size = new System.Drawing.Size(144, 16);
            this.lblAuthorColors.TabIndex = 0;
            this.lblAuthorColors.Text = "Highlighting new project items";
            // 
            // lblAuthorHighlightTextColor
            // 
            this.lblAuthorHighlightTextColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAuthorHighlightTextColor.Location = new System.Drawing.Point(33, 85);
            this.lblAuthorHighlightTextColor.Name = "lblAuthorHighlightTextColor";
            this.lblAuthorHighlightTextColor.Size = new System.Drawing.Size(119, 18);
            this.lblAuthorHighlightTextColor.TabIndex = 4;
            this.lblAuthorHighlightTextColor.Text = "&Highlighted text color:";
            // 
            // bcAuthorHighlightTextColor
            // 
            this.bcAuthorHighlightTextColor.AddTransparent2List = false;
            this.bcAuthorHighlightTextColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bcAuthorHighlightTextColor.Location = new System.Drawing.Point(155, 81);
            this.bcAuthorHighlightTextColor.Name = "bcAuthorHighlightTextColor";
            this.bcAuthorHighlightTextColor.Size = new System.Drawing.Size(176, 24);
            this.bcAuthorHighlightTextColor.TabIndex = 5;
            this.bcAuthorHighlightTextColor.Text = "Red";
            this.bcAuthorHighlightTextColor.Value = System.Drawing.Color.Red;
            // 
            // lblAuthorTextColor
            // 
            this.lblAuthorTextColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAuthorTextColor.Location = new System.Drawing.Point(33, 45);
            this.lblAuthorTextColor.Name = "lblAuthorTextColor";
            this.lblAuthorTextColor.Size = new System.Drawing.Size(119, 18);
            this.lblAuthorTextColor.TabIndex = 2;
            this.lblAuthorTextColor.Text = "&Text color:";
            // 
            // bcAuthorTextColor
            // 
            this.bcAuthorTextColor.AddTransparent2List = false;
            this.bcAuthorTextColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bcAuthorTextColor.Location = new System.Drawing.Point(155, 41);
            this.bcAuthorTextColor.Name = "bcAuthorTextColor";
            this.bcAuthorTextColor.Size = new System.Drawing.Size(176, 24);
            this.bcAuthorTextColor.TabIndex = 3;
            this.bcAuthorTextColor.Text = "#4040FF";
            this.bcAuthorTextColor.Value = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(255)));
            // 
            // tabLiveUpdate
            // 
            this.tabLiveUpdate.Controls.Add(this.labelCheckUpdates2);
            this.tabLiveUpdate.Controls.Add(this.radioButtonDontCheckUpdates);
            this.tabLiveUpdate.Controls.Add(this.radioButtonCheckUpdates);
            this.tabLiveUpdate.Controls.Add(this.labelCheckUpdates1);
            this.tabLiveUpdate.Location = new System.Drawing.Point(4, 22);
            this.tabLiveUpdate.Name = "tabLiveUpdate";
            this.tabLiveUpdate.Size = new System.Drawing.Size(498, 298);
            this.tabLiveUpdate.TabIndex = 2;
            this.tabLiveUpdate.Text = "Live Update";
            // 
            // labelCheckUpdates2
            // 
            this.labelCheckUpdates2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelCheckUpdates2.Location = new System.Drawing.Point(49, 160);
            this.labelCheckUpdates2.Name = "labelCheckUpdates2";
            this.labelCheckUpdates2.Size = new System.Drawing.Size(400, 56);
            this.labelCheckUpdates2.TabIndex = 7;
            this.labelCheckUpdates2.Text = "If you disable automatic check for updates, you can preform it manually using Che" +
				"ck for Updates.";
            // 
            // radioButtonDontCheckUpdates
            // 
            this.radioButtonDontCheckUpdates.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonDontCheckUpdates.Location = new System.Drawing.Point(72, 104);
            this.radioButtonDontCheckUpdates.Name = "radioButtonDontCheckUpdates";
            this.radioButtonDontCheckUpdates.Size = new System.Drawing.Size(400, 24);
            this.radioButtonDontCheckUpdates.TabIndex = 6;
            this.radioButtonDontCheckUpdates.Text = "Do &not check for updates automatically";
            // 
            // radioButtonCheckUpdates
            // 
            this.radioButtonCheckUpdates.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.radioButtonCheckUpdates.Location = new System.Drawing.Point(72, 72);
            this.radioButtonCheckUpdates.Name = "radioButtonCheckUpdates";
            this.radioButtonCheckUpdates.Size = new System.Drawing.Size(400, 24);
            this.radioButtonCheckUpdates.TabIndex = 5;
            this.radioButtonCheckUpdates.Text = "&Check for available updates when Doc-To-Help is opened";
            // 
            // labelCheckUpdates1
            // 
            this.labelCheckUpdates1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelCheckUpdates1.Location = new System.Drawing.Point(49, 16);
            this.labelCheckUpdates1.Name = "labelCheckUpdates1";
            this.labelCheckUpdates1.Size = new System.Drawing.Size(435, 40);
            this.labelCheckUpdates1.TabIndex = 3;
            this.labelCheckUpdates1.Text = "Checking for the latest updated Doc-To-Help version on the VelteNor web site" +
				"";
            this.labelCheckUpdates1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(416, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(328, 330);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // OptionsFrm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(506, 359);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tcOptions);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.tcOptions.ResumeLayout(false);
            this.tabFileLocations.ResumeLayout(false);
            this.tcFileLocationsPanels.ResumeLayout(false);
            this.tabMsHelp2.ResumeLayout(false);
            this.tabOHJ.ResumeLayout(false);
            this.tpOHW.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudURIPort)).EndInit();
            this.tabDita.ResumeLayout(false);
            this.tabHtmlEditors.ResumeLayout(false);
            this.tabXmlResolver.ResumeLayout(false);
            this.tabMultiAuthor.ResumeLayout(false);
            this.tabLiveUpdate.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region LoadData()
		void LoadData() {
			// Opened read-only; if the subkey is missing, every control keeps its designer
			// default, such as localhost, port 8888 and the two designer colors.
			RegistryKey key = Registry.LocalMachine.OpenSubKey(D2HToolsRegistryNode);

			if (key != null) {
				// Each GetValue falls back to its second argument when the value is missing, so an
				// empty path box means "not configured".
				tbHxComp.Text			= (string)key.GetValue(HxCompPath, "");
				tbHxReg.Text			= (string)key.GetValue(HxRegPath,  "");
				tbHxView.Text			= (string)key.GetValue(HxViewPath, "");
				tbOHJ.Text				= (string)key.GetValue(OHJPath,    "");

				tbWebStartup.Text		= (string)key.GetValue(WebServStartup,   "");
				tbWebShutdown.Text		= (string)key.GetValue(WebServShutdown,  "");
				tbWebAutoDeployDir.Text	= (string)key.GetValue(WebServDeployDir, "");
                tbIpAddress.Text = (string)key.GetValue(WebServDeployDir, OptionsFrm.DefaultIPAddress);
                tbIpAddress.Text        = (string)key.GetValue(IpAddress, OptionsFrm.DefaultIPAddress);
                nudURIPort.Value        = int.Parse((string)key.GetValue(URIPort,    OptionsFrm.DefaultPort));
                // A stored index outside the combo's four entries, such as "7" or the "-1" saved
                // when nothing was selected, is ignored and leaves the selection unchanged.
                int nSelWebServer       = int.Parse((string)key.GetValue(WebServer, OptionsFrm.DefaultWebServer));
                if (nSelWebServer > -1 && nSelWebServer < cbWebServer.Items.Count) {
                    cbWebServer.SelectedIndex = nSelWebServer;
                }
                string strDontCheckUpdates = (string)key.GetValue(DontCheckForUpdates, "");
                bool bDontCheckUpdates     = strDontCheckUpdates.Length != 0;
                // Both radio buttons are set explicitly instead of relying on their grouping, so
                // the pair is consistent even before the form is shown.
                radioButtonCheckUpdates.Checked     = !bDontCheckUpdates;//for proper work
                radioButtonDontCheckUpdates.Checked = bDontCheckUpdates;

                // The button's current designer color is used as the fallback, so a missing value
                // keeps that default.
                LoadAuthorColor(key, AuthorTextColor, bcAuthorTextColor);
                LoadAuthorColor(key, AuthorHighlightTextColor, bcAuthorHighlightTextColor);

				key.Close();
			}
		}
        #endregion

        /// <summary>
        /// Turns the button's current color into its OLE integer string to use as the default,
        /// reads the stored string, parses it and converts it back. For example, Color.Red becomes
        /// "255", and the designer text color (64,64,255) becomes 64 + 64*256 + 255*65536 =
        /// "16728128". A value that does not parse, or is not a string, throws inside the try, so
        /// the color stays unchanged.
        /// </summary>
        private void LoadAuthorColor(RegistryKey key, string name, PropControls.ColorButton colorButton) {
            try {
                string Crimson = System.Drawing.ColorTranslator.ToOle(colorButton.Value).ToString();
                int res = int.Parse((string)key.GetValue(name, Crimson));
                colorButton.Value = System.Drawing.ColorTranslator.FromOle(res);
            }
            catch { }
        }

		#region overrides
		protected override void OnLoad(System.EventArgs e) {
			base.OnLoad (e);

			// file locations 
			if (lbTargets.SelectedIndex < 0 && lbTargets.Items.Count > 0) {
				// Selecting the first entry fires lbTargets_SelectedIndexChanged, which shows the
				// matching panel.
				lbTargets.SelectedIndex = 0;
			}

			// Loading happens here, not in the constructor, so callers can remove file location
			// tabs or pick a control between construction and display.
			LoadData();

            // Gives the Command column whatever width is left in the list. For example, with a
            // 380-pixel client area, a 17-pixel scroll bar and a 60-pixel Default column, Command
            // gets 380 - 17 - 180 - 60 = 123.
            int nColomnWidth = lvHtmlEditor.ClientRectangle.Width - 
                    SystemInformation.VerticalScrollBarWidth;
            colhCommand.Width = nColomnWidth - colhName.Width - colhDefaultEditor.Width;
		}
		protected override bool ProcessDialogKey(Keys keyData) {
			if (keyData == Keys.Escape) {
				// Setting DialogResult on a modal form closes it, and because btnOk_Click does not
				// run, nothing is saved.
				DialogResult = DialogResult.Cancel;
			}
			return base.ProcessDialogKey (keyData);
		}
		#endregion

		#region SaveOptionsToReg()
		private void SaveData() {
			RegistryKey key = null;
			try {
				// Creating or opening a subkey of HKEY_LOCAL_MACHINE for writing can fail without
				// the needed rights; the error is swallowed and key stays null, so nothing is
				// saved.
				key = Registry.LocalMachine.CreateSubKey(D2HToolsRegistryNode);
			} catch {
				// ignore error
			}

			if(key != null) {
				key.SetValue(OHJPath, tbOHJ.Text.Trim());

				key.SetValue(HxCompPath, tbHxComp.Text.Trim());
				key.SetValue(HxRegPath,  tbHxReg.Text.Trim());
				key.SetValue(HxViewPath, tbHxView.Text.Trim());

				key.SetValue(WebServStartup,  tbWebStartup.Text.Trim());
				key.SetValue(WebServShutdown, tbWebShutdown.Text.Trim());
				// The deploy directory loses leading and trailing spaces and slashes. For example,
				// "C:\deploy\ " is saved as "C:\deploy".
				key.SetValue(WebServDeployDir, tbWebAutoDeployDir.Text.Trim(new char[]{' ', '\\', '/'}));

                key.SetValue(IpAddress,   tbIpAddress.Text.Trim());
                // The decimal value is truncated to int and stored as a string, matching the
                // int.Parse in LoadData.
                key.SetValue(URIPort,    ((int)nudURIPort.Value).ToString());
                // An empty selection is saved as "-1", which LoadData's range check later skips.
                key.SetValue(WebServer, cbWebServer.SelectedIndex.ToString());

                // Uses the literal "Yes", not the localized Yes string, so the stored value does
                // not depend on the UI language.
                key.SetValue(DontCheckForUpdates, radioButtonDontCheckUpdates.Checked ? "Yes" : "");
                key.SetValue(AuthorTextColor, System.Drawing.ColorTranslator.ToOle(bcAuthorTextColor.Value).ToString());
                key.SetValue(AuthorHighlightTextColor, System.Drawing.ColorTranslator.ToOle(bcAuthorHighlightTextColor.Value).ToString());
                key.Close();
			}
		}
		#endregion

		#region events: buttons /*OK Cancel*/
		private void btnOk_Click(object sender, System.EventArgs e) {
			// btnOk has DialogResult OK, so the form closes after this handler returns, and the
			// save has already finished by then.
			SaveData();
		}
		#endregion
		#region events: buttons /*folder selection*/
		/// <summary>
		/// Returns true only when the folder dialog ends with OK; otherwise dir stays empty and the
		/// caller leaves its text box unchanged.
		/// </summary>
		bool OpenFolder(string strTitle, out string dir) {
			dir = string.Empty;

			FolderDlg dlg = new FolderDlg(strTitle);
			bool bRes = (DialogResult.OK == dlg.ShowDialog(this));
			if (bRes) {
				dir = dlg.Path;
			}
			return bRes;
		}

		private void btnOHJFolder_Click(object sender, System.EventArgs e) {
			string dir;
			if (OpenFolder(OptionsFrm.SelectOHJFolder, out dir)) {
				// Setting Text fires tbOHJ_TextChanged, which checks the new folder for the
				// expected jar files.
				tbOHJ.Text = dir;
			}
		}
		#endregion

		#region select control
		void SelectTab(int nTab) {
			if (nTab > -1 && nTab < tcOptions.TabPages.Count) {
				tcOptions.SelectedIndex = nTab;
			}
		}

		/// <summary>
		/// Quietly does nothing when no outer tab is selected or the name is empty.
		/// </summary>
		void SetFocusToControl(string strControlName) {
			if (tcOptions.SelectedTab == null || strControlName.Equals(string.Empty)) {
				return;
			}

			SetFocusToControl(strControlName, tcOptions.SelectedTab);
		}

		/// <summary>
		/// Depth-first search by control Name below baseCtrl that stops at the first match. The
		/// match is selected and focused, and a TextBox also gets all its text selected. On the way
		/// back up, each enclosing TabPage becomes the selected tab of its parent TabControl, so a
		/// control on a hidden file-location panel is brought into view.
		/// </summary>
		private bool SetFocusToControl(string strName, Control baseCtrl) {
			if (baseCtrl.Name.Equals(strName)) {
				baseCtrl.Select();
				baseCtrl.Focus();
				if (baseCtrl is TextBox) {
					((TextBox)baseCtrl).SelectAll();
				}
				return true;
			}
			for (int i = 0; i < baseCtrl.Controls.Count; i++) {
				if (SetFocusToControl(strName, baseCtrl.Controls[i])) {
					if (baseCtrl is TabPage) {
						((TabControl)baseCtrl.Parent).SelectedTab = (TabPage)baseCtrl;
					}
					return true;
				}
			}
			return false;
		}
		#endregion

		#region public methods

		/// <summary>
		/// The index is a position among the pages still present, so removing page 0 turns the old
		/// page 1 into page 0. The page's Tag is its wrapper, so the matching navigator entry is
		/// removed too.
		/// </summary>
		public void RemoveFileLocationTabs(int nTab) {
			if(nTab > -1 && nTab < tcFileLocationsPanels.TabPages.Count) {
				TabPage page = tcFileLocationsPanels.TabPages[nTab];
				tcFileLocationsPanels.TabPages.Remove(page);
				lbTargets.Items.Remove(page.Tag);
			}
		}

		/// <summary>
		/// Out-of-range tab indices are ignored entirely, including the focus request.
		/// </summary>
		public void SelectControl(int nTab, string strName) {
			if (nTab > -1 && nTab < tcOptions.TabPages.Count) {
				SelectTab(nTab);
				SetFocusToControl(strName);
			}
		}
		#endregion public methods

		#region Select file name
		/// <summary>
		/// The optional FileOk handler is attached only for this one dialog and detached before
		/// Dispose. On cancel, file is an empty string and the method returns false.
		/// </summary>
		private bool SelectFileName(string filter, CancelEventHandler handlerOK, out string file) {
			file = "";
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = filter;
			dlg.FilterIndex = 1;
			if (handlerOK != null) {
				dlg.FileOk += handlerOK;
			}
			bool bRes = (DialogResult.OK == dlg.ShowDialog(this));
			if (bRes) {
				file = dlg.FileName;
			}
			if (handlerOK != null) {
				dlg.FileOk -= handlerOK;
			}
			dlg.Dispose();
			return bRes;
		}
		#endregion

		#region file selection buttons events
		private void btnHxComp_Click(object sender, System.EventArgs e) {
			string file;
			if (SelectFileName(OptionsFrm.HxCompSelectionFilter, null, out file)) {
				// Assigning Text fires tbHxComp_TextChanged, which updates the error icon for the
				// chosen file.
				tbHxComp.Text = file;
			}
		}
		private void btnHxReg_Click(object sender, System.EventArgs e) {
			string file;
			if (SelectFileName(OptionsFrm.HxRegSelectionFilter, null, out file)) {
				tbHxReg.Text = file;
			}
		}
		private void btnDExplore_Click(object sender, System.EventArgs e) {
			string file;
			if (SelectFileName(OptionsFrm.DExploreSelectionFilter, null, out file)) {
				tbHxView.Text = file;
			}
		}
		#endregion

		#region file locations navigator
		private void lbTargets_SelectedIndexChanged(object sender, System.EventArgs e) {
			// The implicit TabPageWrapper-to-TabPage conversion turns a missing selection into
			// null.
			TabPage page = lbTargets.SelectedItem as TabPageWrapper;
			if (page != null) {
				// Switching the panel can move focus away from the list box, so focus is put back
				// when the user was navigating the list.
				bool bFocused = lbTargets.Focused;
				tcFileLocationsPanels.SelectedTab = page;
				if (bFocused) {
					lbTargets.Focus();
				}
			}
		}

		private void tcFileLocationsPanels_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Keeps the navigator in step when the selected panel changes in code; the equality
			// check stops the two handlers from setting each other in a loop.
			if (lbTargets.SelectedItem == null || !lbTargets.SelectedItem.Equals(tcFileLocationsPanels.SelectedTab.Tag)) {
				lbTargets.SelectedItem =tcFileLocationsPanels.SelectedTab.Tag;
			}
		}
		#endregion

		#region text boxes text changed
		private void tbHxComp_TextChanged(object sender, System.EventArgs e) {
			// The icon shows unless the trimmed path names an existing file whose name is
			// HxComp.exe, in any case. For example, an existing "C:\tools\hxcomp.EXE" hides it,
			// and an existing "C:\tools\other.exe" shows it.
			lblErrStateHxComp.Visible = 
				!File.Exists(tbHxComp.Text.Trim()) || 
				string.Compare(Path.GetFileName(tbHxComp.Text.Trim()), OptionsFrm.HxCompExe, true) != 0;
		}

		private void tbHxReg_TextChanged(object sender, System.EventArgs e) {
			lblErrStateHxReg.Visible = 
				!File.Exists(tbHxReg.Text.Trim()) || 
				string.Compare(Path.GetFileName(tbHxReg.Text.Trim()), OptionsFrm.HxRegExe, true) != 0;
		}

		private void tbHxView_TextChanged(object sender, System.EventArgs e) {
			lblErrStateHxViewer.Visible = 
				!File.Exists(tbHxView.Text.Trim()) || 
				string.Compare(Path.GetFileName(tbHxView.Text.Trim()), OptionsFrm.DExploreExe, true) != 0;
		}

		private void tbOHJ_TextChanged(object sender, System.EventArgs e) {
			// Removes spaces and slashes at both ends, so "C:\ohj\" becomes "C:\ohj" before each
			// "\name.jar" is appended.
			string strFile = tbOHJ.Text.Trim(new char[]{' ', '\\', '/'});

			// The icon shows if any one of the five jar files is missing from that folder.
			lblErrStateOHJPath.Visible = 
				!File.Exists(strFile + @"\help4-viewer.jar") ||
				!File.Exists(strFile + @"\help4.jar")        ||
				!File.Exists(strFile + @"\ohj-jewt.jar")     ||
				!File.Exists(strFile + @"\oracle_ice5.jar")  ||
				!File.Exists(strFile + @"\help4-indexer.jar");
		}

		private void tbWebSrvActivationCommand_TextChanged(object sender, System.EventArgs e) {
			((TextBox)sender).Text.Trim(new char[]{' ', '\\', '/'});
		}

		private void btnWebStartup_Click(object sender, System.EventArgs e) {
			string file;
			if (SelectFileName(OptionsFrm.CommandFilter, null, out file)) {
				tbWebStartup.Text = file;
			}
		}

		private void btnWebShutdown_Click(object sender, System.EventArgs e) {
			string file;
			if (SelectFileName(OptionsFrm.CommandFilter, null, out file)) {
				tbWebShutdown.Text = file;
			}
		}
		private void tbWebStartup_TextChanged(object sender, System.EventArgs e) {
			// Only emptiness is checked, since commands may carry arguments; whether the file
			// exists is not tested.
			lblErrStateWebStartup.Visible = 
				tbWebStartup.Text.Trim(new char[]{' ', '\\', '/'}) == string.Empty;
		}

		private void tbWebShutdown_TextChanged(object sender, System.EventArgs e) {
			lblErrStateWebShutdown.Visible =
				tbWebShutdown.Text.Trim(new char[]{' ', '\\', '/'}) == string.Empty;

		}

		private void btnWebAutoDeployDirFolder_Click(object sender, System.EventArgs e) {
			string dir;
			if (OpenFolder(OptionsFrm.SelectWebSrvDeployFolder, out dir)) {
				tbWebAutoDeployDir.Text = dir;
			}
		}

		private void tbWebAutoDeployDir_TextChanged(object sender, System.EventArgs e) {
			// The icon shows when the trimmed folder does not exist, including when the box is
			// empty.
			lblErrStateWebDeployDir.Visible = 
				!Directory.Exists(tbWebAutoDeployDir.Text.Trim(new char[]{' ', '\\', '/'}));
		}

        /// <summary>
        /// Clamps the port into the control's Minimum..Maximum range after validation.
        /// </summary>
        private void nudURIPort_Validated(object sender, System.EventArgs e) {
            if (nudURIPort.Value < nudURIPort.Minimum) {
                nudURIPort.Value = nudURIPort.Minimum;
                return;
            }
            if (nudURIPort.Value > nudURIPort.Maximum) {
                nudURIPort.Value = nudURIPort.Maximum;
            }
        }

        private void tbIpAddress_Validated(object sender, System.EventArgs e) {
            // A blank host is replaced with the default localhost, so SaveData never stores an
            // empty host.
            if (tbIpAddress.Text.Trim() == string.Empty) {
                tbIpAddress.Text = OptionsFrm.DefaultIPAddress;
            }
        }
		#endregion

		#region HTML Editors tab
		/// <summary>
		/// Builds a row of Name, Command and a Default marker, and stores the COM editor in the
		/// item's Tag. If the manager reports this editor as default, the item is remembered in
		/// lvHtmlEditor.Tag, which SetDefaultEditor and RemoveSelectedHtmlEditor later read. The
		/// item is appended to _arrEditors, keeping manager order even though the view sorts rows
		/// by name.
		/// </summary>
		ListViewItem add2View(DocToHelp.HtmlEditor editor) {
			ListViewItem item = new ListViewItem(editor.Name);
			item.SubItems.Add(editor.Command);
			if (_editorManager.IsDefault(editor)) {
				item.SubItems.Add(OptionsFrm.Yes);
				lvHtmlEditor.Tag = item;
			} else {
				item.SubItems.Add(string.Empty);
			}
			item.Tag = editor;
			lvHtmlEditor.Items.Add(item);

			// keep COM interface in this array
			_arrEditors.Add(item);

			return item;
		}

		/// <summary>
		/// Modify, Remove and Set Default all act on a selected row, so they are enabled only while
		/// the list has rows.
		/// </summary>
		private void EnableEditControls(bool bEnable) {
			btnEditorDelete.Enabled = 
			btnEditorEdit.Enabled = 
			btnSetDefaultEditor.Enabled = bEnable;
		}

		private void InitEditorEnv() {
			if (lvHtmlEditor.Items.Count > 0) {
				// Selects the default editor's row when one exists, otherwise the first row.
				if (lvHtmlEditor.Tag != null) {
					((ListViewItem)lvHtmlEditor.Tag).Selected = true;
				} else {
					lvHtmlEditor.Items[0].Selected = true;
				}
			}
			// Setting Checked fires the CheckedChanged handler, but the values already match, so
			// nothing is written back to the manager.
			chbUseDefaultEditorForAll.Checked = _editorManager.UseDefaultEditorForAllDocs;
		}

		private void LoadEditors() {
			int nCount = _editorManager.Count();
			lvHtmlEditor.BeginUpdate();
			for (int i = 0; i < nCount; i++) {
				// Index i here is the manager's index; add2View keeps _arrEditors in this same
				// order.
				DocToHelp.HtmlEditor editor = _editorManager.Item(i);
				// Adds the extra reference that DispAddRef describes, paired with the later
				// Marshal.ReleaseComObject on the item's Tag.
				OptionsFrm.DispAddRef(editor);
				add2View(editor);
			}
			lvHtmlEditor.EndUpdate();
			EnableEditControls(lvHtmlEditor.Items.Count > 0);
		}

		private void InitHtmlEditors() {
			LoadEditors();
			InitEditorEnv();
		}

		private void ReloadEditors() {
			lvHtmlEditor.BeginUpdate();
			// The selected row index is restored after reloading; with no selection, row 0 is
			// chosen.
			int nCurSel = 0;
			if (lvHtmlEditor.SelectedIndices.Count > 0) {
				nCurSel = lvHtmlEditor.SelectedIndices[0];
			}
			_arrEditors.Clear();
			lvHtmlEditor.Items.Clear();
			LoadEditors();
			if (lvHtmlEditor.Items.Count > 0) {
				lvHtmlEditor.Items[nCurSel].Selected = true;
			}
			lvHtmlEditor.EndUpdate();
		}

		private void btnGetSystemEditors_Click(object sender, System.EventArgs e) {
			// Existing wrappers are released before the manager changes, and ReloadEditors then
			// clears the emptied rows and fetches every editor again.
			ReleaseCurrentEditors();
			int nCount = _editorManager.LoadSystemEditors();
			ReloadEditors();
			// A count of 0 from LoadSystemEditors is reported as "all editors are already in the
			// list".
			if (nCount == 0) {
				MessageBox.Show(this, OptionsFrm.AllSysEditorsInList, this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void SetDefaultEditor(ListViewItem newDefault) {
			// The manager is updated first, and then the Default column is moved from the old
			// marked row to the new one.
			DocToHelp.HtmlEditor editor = (DocToHelp.HtmlEditor)newDefault.Tag;
			_editorManager.Default = editor;

			ListViewItem oldDefault = (ListViewItem)lvHtmlEditor.Tag;
			if (oldDefault != null) {
				oldDefault.SubItems[2].Text = string.Empty;
			}
			newDefault.SubItems[2].Text = OptionsFrm.Yes;
			lvHtmlEditor.Tag = newDefault;
		}

		private void btnSetDefaultEditor_Click(object sender, System.EventArgs e) {
			if (lvHtmlEditor.SelectedItems.Count > 0) {
				SetDefaultEditor(lvHtmlEditor.SelectedItems[0]);
			}
		}

		/// <summary>
		/// strName and strPath prefill the dialog and are overwritten only on OK; on cancel they
		/// keep the caller's values.
		/// </summary>
		private bool ChooseProgram(string strCaption,  ref string strName, ref string strPath) {
			// Disposed here: Mono's finalizer would lay out the closed owner again.
			using (frmChooseProgram fm = new frmChooseProgram(_editorManager)) {
			fm.Text = strCaption;
			fm.ProgramName = strName;
			fm.ProgramFile = strPath;
			if (fm.ShowDialog(this) == DialogResult.OK) {
				strName = fm.ProgramName;
				strPath = fm.ProgramFile;
				return true;
			}
			}
			return false;
		}

		static private void DispAddRef(object pDisp) {
			// The AddRef is only required for methods which return Automation
			//  objects. 
			// Default C# wrapper for Marshal.GetIDispatchForObject does not AddRef
			// it so we make it manualy. Thus C# IntPtr need no release.
			Marshal.GetIDispatchForObject(pDisp);
		}

		private void btnEditorAdd_Click(object sender, System.EventArgs e) {
			string strName = string.Empty;
			string strPath = string.Empty;

			if (ChooseProgram(OptionsFrm.AddHTMLEditorCaption, ref strName, ref strPath)) {

				// The third argument to Add is true only when the list was empty, so the first
				// editor added is passed true.
				int nCount = _editorManager.Count();
				DocToHelp.HtmlEditor editor = _editorManager.Add(strName, strPath, nCount == 0);

				DispAddRef(editor);
				ListViewItem item = add2View(editor);
				EnableEditControls(true);
				// An existing selection is kept; a new item is selected only when nothing was
				// selected.
				if (lvHtmlEditor.SelectedItems.Count == 0) {
					item.Selected = true;
				}
			}
		}

		private void ChangeEditor() {
			if (lvHtmlEditor.SelectedItems.Count == 0) {
				return;
			}
			ListViewItem item = lvHtmlEditor.SelectedItems[0];
			string name = item.SubItems[0].Text;
			string file = item.SubItems[1].Text;
			if (ChooseProgram(OptionsFrm.EditHTMLEditorCaption, ref name, ref file)) {
				DocToHelp.HtmlEditor editor = item.Tag as DocToHelp.HtmlEditor;
				// A row whose editor was already released has a null Tag and is left unchanged.
				if (editor == null) {
					return;
				}
				lvHtmlEditor.BeginUpdate();
				// base radactor
				editor.Name = name;
				editor.Command = file;
				// view
				item.SubItems[0].Text = name;
				item.SubItems[1].Text = file;

				// The name is the sort key, so renaming can move the row; _arrEditors keeps its
				// manager order.
				lvHtmlEditor.Sort();
				lvHtmlEditor.EndUpdate();
			}
		}

		private void btnEditorEdit_Click(object sender, System.EventArgs e) {
			ChangeEditor();
		}

		private void lvHtmlEditor_DoubleClick(object sender, System.EventArgs e) {
			ChangeEditor();
		}

		private void RemoveSelectedHtmlEditor() {
			// Requires at least one selected row; RemoveHtmlEditor checks this before calling.
			int idx = lvHtmlEditor.SelectedIndices[0];
			ListViewItem item = lvHtmlEditor.Items[idx];
			bool bDefault = (item == lvHtmlEditor.Tag);

			// The view is sorted by name, so the row's view index can differ from its manager
			// index; the position in _arrEditors gives the manager index. For example, editors
			// loaded as "Zed", "Alpha" show as Alpha, Zed, and removing Zed (view row 1) calls
			// _editorManager.Remove(0).
			int i = _arrEditors.IndexOf(item);
			if (i > -1) {
				_arrEditors.RemoveAt(i);
				Marshal.ReleaseComObject(item.Tag);
				item.Tag = null;
				lvHtmlEditor.Items.Remove(item);

				_editorManager.Remove(i);
				EnableEditControls(lvHtmlEditor.Items.Count > 0);
				if (lvHtmlEditor.Items.Count > 0) {
					// When the last row was removed, the selection moves to the new last row. For
					// example, removing row 2 of 3 leaves 2 rows and selects row 1.
					if (idx == lvHtmlEditor.Items.Count) {
						idx = lvHtmlEditor.Items.Count - 1;
					}
					item = lvHtmlEditor.Items[idx];
					item.Selected = true;
					// units new default
					if (bDefault) {
						// Removing the default editor makes the newly selected row the default, so
						// a default exists while rows remain.
						SetDefaultEditor(item);
					}
				}
			}
		}

		private void RemoveHtmlEditor() {
			// Short-circuit evaluation asks for confirmation only when a row is selected.
			if (lvHtmlEditor.SelectedIndices.Count > 0 && MessageBox.Show(this,
				OptionsFrm.DeleteHtmlEditor, this.Text,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				RemoveSelectedHtmlEditor();
			}
		}

		private void btnEditorDelete_Click(object sender, System.EventArgs e) {
			RemoveHtmlEditor();
		}

		private void lvHtmlEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Delete in the list goes through the same confirmation as the Remove button.
			if (e.KeyCode == Keys.Delete) {
				RemoveHtmlEditor();
			}
		}

		private void chbUseDefaultEditorForAll_CheckedChanged(object sender, System.EventArgs e) {
			// Writes to the COM manager only on a real difference, so syncing the checkbox from
			// the manager in InitEditorEnv causes no write.
			if (chbUseDefaultEditorForAll.Checked != _editorManager.UseDefaultEditorForAllDocs) {
				_editorManager.UseDefaultEditorForAllDocs = chbUseDefaultEditorForAll.Checked;
			}
		}
		#endregion
	}
	#endregion
}
