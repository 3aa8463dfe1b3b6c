/*
 * Hosts the administration window for a team project kept in a remote repository. The window shows
 * a tree of the repository's folders on the left and a file list on the right, where locks on the
 * project file, the versions file and each document can be seen and released. Opening a project
 * builds a ProjectSynchronizer, and Init runs InitOperation inside the shared frmProgress dialog,
 * which fills _prj_info, _vers_info and the top folder nodes. Most actions follow one pattern: an
 * ...ActionExecute method hands an ...Operation method to the progress dialog, or calls it
 * directly when the dialog is already showing; the operation records an OpResult in _lastOpResult,
 * and UpdateActionsState then re-enables toolbar and menu items. Lock changes on the server are
 * made while the lock on the versions file is held. Nested helper classes run the longer tools
 * (project upgrade, backup cleanup, repository settings) as progress-dialog operations with their
 * own Finished handlers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Net;
using C1.D2H.Multiuser.GUI;
using C1.Util.Localization;
using DocToHelp;
using Application = System.Windows.Forms.Application;
using C1.D2H;
using C1.Util;
using Microsoft.Win32;
using DocToHelpUI.D2HmlDialogsSupport;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Security.AccessControl;

namespace C1.D2H.Multiuser.AdminUtil
{
	internal class frmMultiuserAdmin : System.Windows.Forms.Form
	{
		private TreeView treeDirs;
		private System.Windows.Forms.ImageList imageListDirTree;
		private System.Windows.Forms.ImageList imageListToolbar;
		/// <summary>
		/// Positions of the refresh images in imageListToolbar.
		/// </summary>
		private enum ToolbarIcon
		{
			Refresh = 0,
			RefreshHover = 1,
			RefreshDown = 2,
		}
		/// <summary>
		/// Positions in imageListDirTree: repository top folders use SourceDir, subfolders use Dir
		/// with OpenDir when selected, and the two fixed nodes use Project and Versions.
		/// </summary>
		private enum DirTreeIcon
		{
			SourceDir = 0,
			Dir = 1,
			OpenDir = 2,
			Project = 3,
			Versions = 4,
		}
		/// <summary>
		/// What a node's DirTreeItemTag points at: a repository folder, or one of the two fixed
		/// nodes for the project file and the versions file.
		/// </summary>
		private enum DirTreeItemType
		{
			DirPtr = 0,
			Project = 1,
			Versions = 2,
		}
		private Panel panRight;
		private System.Windows.Forms.ImageList imageListFileList;
		private ListView lvDocFiles;
		private System.Windows.Forms.Splitter splitterV;
		private System.Windows.Forms.Panel panUp;
		private System.Windows.Forms.Panel panFiles;
		private System.Windows.Forms.Splitter splitterFilesGrid;
		private ListView lvAuxFiles;
		private System.Windows.Forms.Label lAuxGroup;
		private System.Windows.Forms.Label lDocGroup;
		private System.Windows.Forms.Panel panAuxHeader;
		private System.Windows.Forms.Panel panDocHeader;
		private System.Windows.Forms.ContextMenu contextFiles;
		private System.Windows.Forms.ColumnHeader chAuxName;
		private System.Windows.Forms.ColumnHeader chAuxMUControl;
		private System.Windows.Forms.ColumnHeader chAuxSize;
		private System.Windows.Forms.ColumnHeader chAuxModified;
		private System.Windows.Forms.ColumnHeader chAuxVersion;
		private System.Windows.Forms.ColumnHeader chAuxLastRetrieve;
		private System.Windows.Forms.ColumnHeader chDocName;
		private System.Windows.Forms.ColumnHeader chDocMUControl;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ToolBarButton tbSep1;
		private System.Windows.Forms.ToolBarButton tbRefresh;
		private System.Windows.Forms.ToolBarButton tbSep2;
		private System.Windows.Forms.Panel panToolbarSep;
		private System.Windows.Forms.MenuItem miLock;
		private System.Windows.Forms.ToolBarButton tbUnlockAll;
		private System.Windows.Forms.ToolBarButton tbLoadProject;
		private System.Windows.Forms.ToolBarButton tbLoadRemoteProject;
		private System.Windows.Forms.ToolBarButton tbSep3;
		private System.Windows.Forms.OpenFileDialog ofOpenProject;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem miOpenProject;
		private System.Windows.Forms.MenuItem miOpenRemoteProject;
		private System.Windows.Forms.MenuItem miCloseProject;
		private System.Windows.Forms.MenuItem miExit;
		private System.Windows.Forms.MenuItem miRecentSep;
		private System.Windows.Forms.StatusBar statusBar;
		private ToolBarButton tbUnlock;
		private ToolBarButton tbLock;
		private MenuItem mnuiD2HVersion;
		private MenuItem mnuiClearBackup;
		private MenuItem menuItem3;
		private MenuItem mnuiDetachLocalProject;
		private MenuItem menuItem4;
		private System.ComponentModel.IContainer components;
		private MenuItem mnuiRepositorySettings;

		/// <summary>
		/// Keys are tree-style paths of files the project lists as documents; CreateFileList checks
		/// membership to set isDocument.
		/// </summary>
		private Hashtable _Documents = new Hashtable();
		/// <summary>
		/// Holds the project and versions entries built by InitOperation; it is cleared at the
		/// start of each open.
		/// </summary>
		private ArrayList _commonFiles = new System.Collections.ArrayList();
		/// <summary>
		/// Maps each top repository folder's FullName to its DirItem, so UpdateTopDirs can tell
		/// known folders from new ones and drop ones no longer listed.
		/// </summary>
		private Hashtable _TopDirs = new Hashtable();
		internal ProjectSynchronizer _project;
		private Versions _versions;
		private TransportSettings _transportSettings;
		/// <summary>
		/// Entries for the project file and the versions file. Both the fixed tree nodes and folder
		/// listings use these same objects, so a lock change made through either view shows in
		/// both.
		/// </summary>
		private FullFileInfo _prj_info = null;
		private FullFileInfo _vers_info = null;
		/// <summary>
		/// Progress dialog taken from the project's Tracer in Init; long operations run inside it
		/// and write their log to it.
		/// </summary>
		private frmProgress _tracer;
		/// <summary>
		/// Set by Init from its second argument.
		/// </summary>
		private bool _isRemoteProject;
		/// <summary>
		/// The live list is updated by AddProject and saved on close; _startRecentRepository is a
		/// copy made at startup, so the indexes of the recent-project menu items, built from that
		/// copy, keep matching after the live list changes.
		/// </summary>
		private RecentProjectsRepository _recentRepository;
		/// <summary>
		/// Position of the first recent-project item in the File menu, or -1 when none was
		/// inserted.
		/// </summary>
		private int _recentMenuIndex = -1;
		private RecentProjectsRepository _startRecentRepository;
		/// <summary>
		/// Outcome of the latest operation; Init and OperationFinished read it after the operation
		/// ends.
		/// </summary>
		private OpResult _lastOpResult;
		/// <summary>
		/// True between BeforeCollapse and AfterCollapse, so a selection raised by the collapse
		/// does not expand the node again.
		/// </summary>
		private bool _isCollapseProcessed = false;
		private FileItemComparer _docFileItemComparer = new FileItemComparer();
		private FileItemComparer _auxFileItemComparer = new FileItemComparer();
		/// <summary>
		/// While true, ItemCheck events come from code setting Checked and are ignored instead of
		/// toggling locks on the server.
		/// </summary>
		private bool _isManualPropertyChanging = false;
		/// <summary>
		/// List that last raised SelectedIndexChanged; the toggle-lock operation acts on its
		/// selection.
		/// </summary>
		private ListView _lastSelectedListView;

		public frmMultiuserAdmin()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Font = UIUtils.GetDefaultFont();
			C1Localizer.LocalizeInheritedForm(this, components, null);
			// FullPath then joins node names with the local directory separator, which is the form
			// CreateFileList uses for version and document lookups.
			treeDirs.PathSeparator = System.IO.Path.DirectorySeparatorChar.ToString();
			// The two fixed nodes sit beside the folder nodes and are tagged by type only, with no
			// Dir.
			TreeNode node = treeDirs.Nodes.Add(AdminConst.strProjectFile);
			node.ImageIndex = (int)DirTreeIcon.Project;
			node.SelectedImageIndex = (int)DirTreeIcon.Project;
			node.Tag = new DirTreeItemTag(DirTreeItemType.Project);
			node = treeDirs.Nodes.Add(AdminConst.strVersionsFile);
			node.ImageIndex = (int)DirTreeIcon.Versions;
			node.SelectedImageIndex = (int)DirTreeIcon.Versions;
			node.Tag = new DirTreeItemTag(DirTreeItemType.Versions);
			// Each list gets its own comparer, and the comparer needs its list to read the column
			// headers.
			lvDocFiles.ListViewItemSorter = _docFileItemComparer;
			_docFileItemComparer.Parent = lvDocFiles;
			lvAuxFiles.ListViewItemSorter = _auxFileItemComparer;
			_auxFileItemComparer.Parent = lvAuxFiles;
			// With no project loaded yet, this hides the tree and the right panel and disables
			// project actions.
			UpdateControls();
			UpdateActionsState();
			SetupRecentProjects();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMultiuserAdmin));
			this.treeDirs = new System.Windows.Forms.TreeView();
			this.imageListDirTree = new System.Windows.Forms.ImageList(this.components);
			this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
			this.splitterV = new System.Windows.Forms.Splitter();
			this.panRight = new System.Windows.Forms.Panel();
			this.panFiles = new System.Windows.Forms.Panel();
			this.lvAuxFiles = new System.Windows.Forms.ListView();
			this.chAuxName = new System.Windows.Forms.ColumnHeader();
			this.chAuxMUControl = new System.Windows.Forms.ColumnHeader();
			this.chAuxSize = new System.Windows.Forms.ColumnHeader();
			this.chAuxModified = new System.Windows.Forms.ColumnHeader();
			this.chAuxVersion = new System.Windows.Forms.ColumnHeader();
			this.chAuxLastRetrieve = new System.Windows.Forms.ColumnHeader();
			this.contextFiles = new System.Windows.Forms.ContextMenu();
			this.miLock = new System.Windows.Forms.MenuItem();
			this.imageListFileList = new System.Windows.Forms.ImageList(this.components);
			this.panAuxHeader = new System.Windows.Forms.Panel();
			this.lAuxGroup = new System.Windows.Forms.Label();
			this.splitterFilesGrid = new System.Windows.Forms.Splitter();
			this.lvDocFiles = new System.Windows.Forms.ListView();
			this.chDocName = new System.Windows.Forms.ColumnHeader();
			this.chDocMUControl = new System.Windows.Forms.ColumnHeader();
			this.panDocHeader = new System.Windows.Forms.Panel();
			this.lDocGroup = new System.Windows.Forms.Label();
			this.panUp = new System.Windows.Forms.Panel();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.tbSep1 = new System.Windows.Forms.ToolBarButton();
			this.tbLoadProject = new System.Windows.Forms.ToolBarButton();
			this.tbLoadRemoteProject = new System.Windows.Forms.ToolBarButton();
			this.tbSep2 = new System.Windows.Forms.ToolBarButton();
			this.tbRefresh = new System.Windows.Forms.ToolBarButton();
			this.tbUnlockAll = new System.Windows.Forms.ToolBarButton();
			this.tbSep3 = new System.Windows.Forms.ToolBarButton();
			this.tbUnlock = new System.Windows.Forms.ToolBarButton();
			this.tbLock = new System.Windows.Forms.ToolBarButton();
			this.panToolbarSep = new System.Windows.Forms.Panel();
			this.ofOpenProject = new System.Windows.Forms.OpenFileDialog();
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.miOpenProject = new System.Windows.Forms.MenuItem();
			this.miOpenRemoteProject = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.miCloseProject = new System.Windows.Forms.MenuItem();
			this.miRecentSep = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuiD2HVersion = new System.Windows.Forms.MenuItem();
			this.mnuiClearBackup = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuiDetachLocalProject = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuiRepositorySettings = new System.Windows.Forms.MenuItem();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.panRight.SuspendLayout();
			this.panFiles.SuspendLayout();
			this.panAuxHeader.SuspendLayout();
			this.panDocHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeDirs
			// 
			this.treeDirs.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeDirs.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeDirs.ImageIndex = 0;
			this.treeDirs.ImageList = this.imageListDirTree;
			this.treeDirs.Location = new System.Drawing.Point(0, 26);
			this.treeDirs.Name = "treeDirs";
			this.treeDirs.SelectedImageIndex = 0;
			this.treeDirs.Size = new System.Drawing.Size(192, 384);
			this.treeDirs.Sorted = true;
			this.treeDirs.TabIndex = 0;
			this.treeDirs.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeDirs_AfterCollapse);
			this.treeDirs.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeFiles_BeforeExpand);
			this.treeDirs.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeDirs_BeforeCollapse);
			this.treeDirs.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeFiles_AfterSelect);
			// 
			// imageListDirTree
			// 
			this.imageListDirTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDirTree.ImageStream")));
			this.imageListDirTree.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListDirTree.Images.SetKeyName(0, "");
			this.imageListDirTree.Images.SetKeyName(1, "");
			this.imageListDirTree.Images.SetKeyName(2, "");
			this.imageListDirTree.Images.SetKeyName(3, "");
			this.imageListDirTree.Images.SetKeyName(4, "");
			// 
			// imageListToolbar
			// 
			this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
			this.imageListToolbar.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListToolbar.Images.SetKeyName(0, "");
			this.imageListToolbar.Images.SetKeyName(1, "");
			this.imageListToolbar.Images.SetKeyName(2, "");
			this.imageListToolbar.Images.SetKeyName(3, "");
			this.imageListToolbar.Images.SetKeyName(4, "");
			this.imageListToolbar.Images.SetKeyName(5, "");
			this.imageListToolbar.Images.SetKeyName(6, "");
			this.imageListToolbar.Images.SetKeyName(7, "");
			this.imageListToolbar.Images.SetKeyName(8, "");
			// 
			// splitterV
			// 
			this.splitterV.Location = new System.Drawing.Point(192, 26);
			this.splitterV.Name = "splitterV";
			this.splitterV.Size = new System.Drawing.Size(3, 384);
			this.splitterV.TabIndex = 4;
			this.splitterV.TabStop = false;
			// 
			// panRight
			// 
			this.panRight.Controls.Add(this.panFiles);
			this.panRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panRight.Location = new System.Drawing.Point(195, 26);
			this.panRight.Name = "panRight";
			this.panRight.Size = new System.Drawing.Size(645, 384);
			this.panRight.TabIndex = 12;
			// 
			// panFiles
			// 
			this.panFiles.Controls.Add(this.lvAuxFiles);
			this.panFiles.Controls.Add(this.panAuxHeader);
			this.panFiles.Controls.Add(this.splitterFilesGrid);
			this.panFiles.Controls.Add(this.lvDocFiles);
			this.panFiles.Controls.Add(this.panDocHeader);
			this.panFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panFiles.Location = new System.Drawing.Point(0, 0);
			this.panFiles.Name = "panFiles";
			this.panFiles.Size = new System.Drawing.Size(645, 384);
			this.panFiles.TabIndex = 19;
			this.panFiles.Resize += new System.EventHandler(this.panFiles_Resize);
			// 
			// lvAuxFiles
			// 
			this.lvAuxFiles.CheckBoxes = true;
			this.lvAuxFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.chAuxName,
																						 this.chAuxMUControl,
																						 this.chAuxSize,
																						 this.chAuxModified,
																						 this.chAuxVersion,
																						 this.chAuxLastRetrieve});
			this.lvAuxFiles.ContextMenu = this.contextFiles;
			this.lvAuxFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvAuxFiles.FullRowSelect = true;
			this.lvAuxFiles.Location = new System.Drawing.Point(0, 47);
			this.lvAuxFiles.Name = "lvAuxFiles";
			this.lvAuxFiles.Size = new System.Drawing.Size(645, 337);
			this.lvAuxFiles.SmallImageList = this.imageListFileList;
			this.lvAuxFiles.TabIndex = 10;
			this.lvAuxFiles.UseCompatibleStateImageBehavior = false;
			this.lvAuxFiles.View = System.Windows.Forms.View.Details;
			this.lvAuxFiles.Visible = false;
			this.lvAuxFiles.Enter += new System.EventHandler(this.lvAuxFiles_Enter);
			this.lvAuxFiles.SelectedIndexChanged += new System.EventHandler(this.SelectedFileItems_Changed);
			this.lvAuxFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvAuxFiles_ItemCheck);
			this.lvAuxFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvFiles_ColumnClick);
			this.lvAuxFiles.Leave += new System.EventHandler(this.lvAuxFiles_Leave);
			// 
			// chAuxName
			// 
			this.chAuxName.Text = "Name";
			this.chAuxName.Width = 161;
			// 
			// chAuxMUControl
			// 
			this.chAuxMUControl.Text = "Status";
			this.chAuxMUControl.Width = 329;
			// 
			// chAuxSize
			// 
			this.chAuxSize.Text = "Size";
			this.chAuxSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// chAuxModified
			// 
			this.chAuxModified.Text = "Modified";
			this.chAuxModified.Width = 121;
			// 
			// chAuxVersion
			// 
			this.chAuxVersion.Text = "Version";
			this.chAuxVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chAuxVersion.Width = 48;
			// 
			// chAuxLastRetrieve
			// 
			this.chAuxLastRetrieve.Text = "Retrieved from repository";
			this.chAuxLastRetrieve.Width = 136;
			// 
			// contextFiles
			// 
			this.contextFiles.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.miLock});
			// 
			// miLock
			// 
			this.miLock.Index = 0;
			this.miLock.Text = "Unlock";
			this.miLock.Click += new System.EventHandler(this.miLock_Click);
			// 
			// imageListFileList
			// 
			this.imageListFileList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListFileList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListFileList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panAuxHeader
			// 
			this.panAuxHeader.BackColor = System.Drawing.SystemColors.Window;
			this.panAuxHeader.Controls.Add(this.lAuxGroup);
			this.panAuxHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panAuxHeader.Location = new System.Drawing.Point(0, 25);
			this.panAuxHeader.Name = "panAuxHeader";
			this.panAuxHeader.Size = new System.Drawing.Size(645, 22);
			this.panAuxHeader.TabIndex = 12;
			this.panAuxHeader.Visible = false;
			// 
			// lAuxGroup
			// 
			this.lAuxGroup.BackColor = System.Drawing.SystemColors.Window;
			this.lAuxGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lAuxGroup.Location = new System.Drawing.Point(0, 0);
			this.lAuxGroup.Name = "lAuxGroup";
			this.lAuxGroup.Size = new System.Drawing.Size(100, 20);
			this.lAuxGroup.TabIndex = 7;
			this.lAuxGroup.Text = "Auxiliary files";
			this.lAuxGroup.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// splitterFilesGrid
			// 
			this.splitterFilesGrid.BackColor = System.Drawing.SystemColors.Control;
			this.splitterFilesGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterFilesGrid.Location = new System.Drawing.Point(0, 22);
			this.splitterFilesGrid.Name = "splitterFilesGrid";
			this.splitterFilesGrid.Size = new System.Drawing.Size(645, 3);
			this.splitterFilesGrid.TabIndex = 11;
			this.splitterFilesGrid.TabStop = false;
			this.splitterFilesGrid.Visible = false;
			this.splitterFilesGrid.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterFilesGrid_SplitterMoved);
			// 
			// lvDocFiles
			// 
			this.lvDocFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.chDocName,
																						 this.chDocMUControl});
			this.lvDocFiles.ContextMenu = this.contextFiles;
			this.lvDocFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvDocFiles.FullRowSelect = true;
			this.lvDocFiles.Location = new System.Drawing.Point(0, 22);
			this.lvDocFiles.Name = "lvDocFiles";
			this.lvDocFiles.Size = new System.Drawing.Size(645, 362);
			this.lvDocFiles.SmallImageList = this.imageListFileList;
			this.lvDocFiles.TabIndex = 10;
			this.lvDocFiles.UseCompatibleStateImageBehavior = false;
			this.lvDocFiles.View = System.Windows.Forms.View.Details;
			this.lvDocFiles.Enter += new System.EventHandler(this.lvDocFiles_Enter);
			this.lvDocFiles.SelectedIndexChanged += new System.EventHandler(this.SelectedFileItems_Changed);
			this.lvDocFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvDocFiles_ItemCheck);
			this.lvDocFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvFiles_ColumnClick);
			this.lvDocFiles.Leave += new System.EventHandler(this.lvDocFiles_Leave);
			// 
			// chDocName
			// 
			this.chDocName.Text = "Name";
			this.chDocName.Width = 180;
			// 
			// chDocMUControl
			// 
			this.chDocMUControl.Text = "Lock Status";
			this.chDocMUControl.Width = 301;
			// 
			// panDocHeader
			// 
			this.panDocHeader.BackColor = System.Drawing.SystemColors.Window;
			this.panDocHeader.Controls.Add(this.lDocGroup);
			this.panDocHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panDocHeader.Location = new System.Drawing.Point(0, 0);
			this.panDocHeader.Name = "panDocHeader";
			this.panDocHeader.Size = new System.Drawing.Size(645, 22);
			this.panDocHeader.TabIndex = 13;
			this.panDocHeader.Visible = false;
			// 
			// lDocGroup
			// 
			this.lDocGroup.BackColor = System.Drawing.SystemColors.Window;
			this.lDocGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.lDocGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lDocGroup.Location = new System.Drawing.Point(0, 0);
			this.lDocGroup.Name = "lDocGroup";
			this.lDocGroup.Size = new System.Drawing.Size(645, 20);
			this.lDocGroup.TabIndex = 9;
			this.lDocGroup.Text = "Document files";
			this.lDocGroup.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// panUp
			// 
			this.panUp.AutoScroll = true;
			this.panUp.BackColor = System.Drawing.SystemColors.Window;
			this.panUp.Location = new System.Drawing.Point(0, 0);
			this.panUp.Name = "panUp";
			this.panUp.Size = new System.Drawing.Size(653, 150);
			this.panUp.TabIndex = 16;
			this.panUp.Resize += new System.EventHandler(this.panFiles_Resize);
			// 
			// toolBar
			// 
			this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar.AutoSize = false;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.tbSep1,
																					   this.tbLoadProject,
																					   this.tbLoadRemoteProject,
																					   this.tbSep2,
																					   this.tbRefresh,
																					   this.tbUnlockAll,
																					   this.tbSep3,
																					   this.tbUnlock,
																					   this.tbLock});
			this.toolBar.ButtonSize = new System.Drawing.Size(23, 22);
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.imageListToolbar;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(840, 25);
			this.toolBar.TabIndex = 13;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// tbSep1
			// 
			this.tbSep1.Name = "tbSep1";
			this.tbSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbLoadProject
			// 
			this.tbLoadProject.ImageIndex = 6;
			this.tbLoadProject.Name = "tbLoadProject";
			this.tbLoadProject.Tag = "Load Project";
			this.tbLoadProject.ToolTipText = "Open Local Working Project";
			this.tbLoadProject.Visible = false;
			// 
			// tbLoadRemoteProject
			// 
			this.tbLoadRemoteProject.ImageIndex = 7;
			this.tbLoadRemoteProject.Name = "tbLoadRemoteProject";
			this.tbLoadRemoteProject.Tag = "Load Remote Project";
			this.tbLoadRemoteProject.ToolTipText = "Open Team Project";
			// 
			// tbSep2
			// 
			this.tbSep2.Name = "tbSep2";
			this.tbSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbRefresh
			// 
			this.tbRefresh.ImageIndex = 0;
			this.tbRefresh.Name = "tbRefresh";
			this.tbRefresh.Tag = "Refresh";
			this.tbRefresh.ToolTipText = "Refresh";
			// 
			// tbUnlockAll
			// 
			this.tbUnlockAll.ImageIndex = 8;
			this.tbUnlockAll.Name = "tbUnlockAll";
			this.tbUnlockAll.Tag = "Unlock All";
			this.tbUnlockAll.ToolTipText = "Unlock All";
			// 
			// tbSep3
			// 
			this.tbSep3.Name = "tbSep3";
			this.tbSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbUnlock
			// 
			this.tbUnlock.ImageIndex = 4;
			this.tbUnlock.Name = "tbUnlock";
			this.tbUnlock.Tag = "Unlock";
			this.tbUnlock.ToolTipText = "Unlock";
			// 
			// tbLock
			// 
			this.tbLock.ImageIndex = 3;
			this.tbLock.Name = "tbLock";
			this.tbLock.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.tbLock.Tag = "ToggleLock";
			this.tbLock.ToolTipText = "Locked";
			this.tbLock.Visible = false;
			// 
			// panToolbarSep
			// 
			this.panToolbarSep.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.panToolbarSep.Dock = System.Windows.Forms.DockStyle.Top;
			this.panToolbarSep.Location = new System.Drawing.Point(0, 25);
			this.panToolbarSep.Name = "panToolbarSep";
			this.panToolbarSep.Size = new System.Drawing.Size(840, 1);
			this.panToolbarSep.TabIndex = 15;
			// 
			// ofOpenProject
			// 
			this.ofOpenProject.DefaultExt = "d2h";
			this.ofOpenProject.Filter = "D2H Project Files|*.d2h";
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItem1,
																					 this.menuItem2});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.miOpenProject,
																					  this.miOpenRemoteProject,
																					  this.menuItem5,
																					  this.miCloseProject,
																					  this.miRecentSep,
																					  this.miExit});
			this.menuItem1.Text = "&File";
			// 
			// miOpenProject
			// 
			this.miOpenProject.Index = 0;
			this.miOpenProject.Text = "Open &Local Working Project...";
			this.miOpenProject.Visible = false;
			this.miOpenProject.Click += new System.EventHandler(this.miOpenProject_Click);
			// 
			// miOpenRemoteProject
			// 
			this.miOpenRemoteProject.Index = 1;
			this.miOpenRemoteProject.Text = "&Open Team Project...";
			this.miOpenRemoteProject.Click += new System.EventHandler(this.miOpenRemoteProject_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// miCloseProject
			// 
			this.miCloseProject.Index = 3;
			this.miCloseProject.Text = "&Close Project";
			this.miCloseProject.Click += new System.EventHandler(this.miCloseProject_Click);
			// 
			// miRecentSep
			// 
			this.miRecentSep.Index = 4;
			this.miRecentSep.Text = "-";
			// 
			// miExit
			// 
			this.miExit.Index = 5;
			this.miExit.Text = "&Exit";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuiD2HVersion,
																					  this.mnuiClearBackup,
																					  this.menuItem3,
																					  this.mnuiDetachLocalProject,
																					  this.menuItem4,
																					  this.mnuiRepositorySettings});
			this.menuItem2.Text = "&Tools";
			// 
			// mnuiD2HVersion
			// 
			this.mnuiD2HVersion.Enabled = false;
			this.mnuiD2HVersion.Index = 0;
			this.mnuiD2HVersion.Text = "&Upgrade Team Project to the Current Doc-To-Help Version...";
			this.mnuiD2HVersion.Click += new System.EventHandler(this.mnuiD2HVersion_Click);
			// 
			// mnuiClearBackup
			// 
			this.mnuiClearBackup.Enabled = false;
			this.mnuiClearBackup.Index = 1;
			this.mnuiClearBackup.Text = "Clear Repository &Backup...";
			this.mnuiClearBackup.Click += new System.EventHandler(this.mnuiClearBackup_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "-";
			// 
			// mnuiDetachLocalProject
			// 
			this.mnuiDetachLocalProject.Index = 3;
			this.mnuiDetachLocalProject.Text = "&Detach local project from repository (remove team authoring support)...";
			this.mnuiDetachLocalProject.Click += new System.EventHandler(this.mnuiDetachLocalProject_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 4;
			this.menuItem4.Text = "-";
			// 
			// mnuiRepositorySettings
			// 
			this.mnuiRepositorySettings.Enabled = false;
			this.mnuiRepositorySettings.Index = 5;
			this.mnuiRepositorySettings.Text = "&Repository Settings...";
			this.mnuiRepositorySettings.Click += new System.EventHandler(this.mnuiRepositorySettings_Click);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 410);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(840, 22);
			this.statusBar.TabIndex = 16;
			// 
			// frmMultiuserAdmin
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(840, 432);
			this.Controls.Add(this.panRight);
			this.Controls.Add(this.splitterV);
			this.Controls.Add(this.treeDirs);
			this.Controls.Add(this.panToolbarSep);
			this.Controls.Add(this.toolBar);
			this.Controls.Add(this.statusBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "frmMultiuserAdmin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Closed += new System.EventHandler(this.frmMultiuserAdmin_Closed);
			this.panRight.ResumeLayout(false);
			this.panFiles.ResumeLayout(false);
			this.panAuxHeader.ResumeLayout(false);
			this.panDocHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Tree routines
		/// <summary>
		/// Rebuilds the top-level folder nodes from a list of folder strings. Each string is split
		/// on the given characters and trimmed, empty pieces are skipped, and a folder is kept only
		/// if the server reports that it exists. For example, with split ';' the string "a; ;b"
		/// gives the pieces a and b. Folder nodes not found this way are removed, while the fixed
		/// project and versions nodes are never touched. Afterwards the selection is restored or
		/// set to the first node, and the whole tree is refreshed.
		/// </summary>
		public void UpdateTopDirs(string[] top_dirs, char[] split, TransportSettings _settings)
		{
			Hashtable dirsFound = new Hashtable();
			ArrayList newDirs = new ArrayList();
			foreach (string s in top_dirs)
			{
				string[] sub_s = s.Split(split);
				foreach(string dir in sub_s)
				{
					string dir_path = dir.Trim();
					if(dir_path.Length <= 0) continue;
					WebDavDirInfo dirInfo = new WebDavDirInfo(dir_path, _settings, _tracer);
					if(dirInfo.Exists)
					{
						DirItem di = (DirItem)_TopDirs[dirInfo.FullName];
						if(di == null)	newDirs.Add(dirInfo);
						else {
							// A folder listed twice maps to one node, so it enters the found set
							// once.
							if(!dirsFound.Contains(di.Node))	dirsFound.Add(di.Node, di);	
						}
					}
				}
			}
			// -- remove if no longer present -- //
			ArrayList toRemove = new ArrayList();
			foreach(TreeNode tn in treeDirs.Nodes)
			{
				// Only folder nodes are candidates for removal.
				if(GetNodeTag(tn).Type != DirTreeItemType.DirPtr)	continue;
				if(dirsFound.Contains(tn)) continue;
				_TopDirs.Remove(GetNodeTag(tn).Dir.FullName);
				toRemove.Add(tn);
			}
			// Removal happens after the loop because a collection cannot change while foreach
			// enumerates it.
			foreach(TreeNode tn in toRemove)
			{
				tn.Remove();
			}
			// --  add if new -- //
			foreach(WebDavDirInfo info in newDirs)
			{
				// Guards against a new folder appearing twice in the input.
				if(_TopDirs.Contains(info.FullName))	continue;
				// An empty Name is shown as AdminConst.RootDirName.
				TreeNode dir = treeDirs.Nodes.Add(info.Name != null && info.Name.Length > 0 ? info.Name : AdminConst.RootDirName);
				dir.Tag = new DirTreeItemTag(info);
				dir.ImageIndex = (int)DirTreeIcon.SourceDir;
				_TopDirs.Add(info.FullName, new DirItem(info, dir));		
			}
			// Setting SelectedNode fires AfterSelect, which lists the node; a node that was
			// already selected raises no event, so it is listed again directly.
			if(treeDirs.SelectedNode == null)
			{
				if(treeDirs.Nodes.Count > 0)	treeDirs.SelectedNode = treeDirs.Nodes[0];
			}else TreeItemSelect(treeDirs.SelectedNode);
			RefreshTree();
		}
		/// <summary>
		/// Passes no server listing for the top level, so top nodes are neither added nor removed,
		/// and passes is_open true so every top folder is re-read.
		/// </summary>
		public void RefreshTree()
		{
			RefreshNodes(treeDirs.Nodes, null, true);
		}
		delegate void RefreshNodesDelegate(TreeNodeCollection nodes, WebDavDirInfo[] dirs, bool is_open);
		/// <summary>
		/// Brings a node collection in line with a server listing. When dirs is null, the method
		/// only recurses; otherwise nodes whose folder names are missing from dirs are removed, and
		/// names in dirs without a node are added. Existing folder nodes are re-read from the
		/// server only when expanded or when is_open is true, and their children are reconciled
		/// with is_open set to the node's own expanded state. New nodes get one level of children
		/// when is_open is true, with is_open false below, so the plus sign appears without reading
		/// deeper.
		/// </summary>
		internal void RefreshNodes(TreeNodeCollection nodes, WebDavDirInfo[] dirs, bool is_open)
		{
			Hashtable dirsOnServer = null;

			if(dirs != null)
			{
				dirsOnServer = new Hashtable();
				foreach (WebDavDirInfo di in dirs)	dirsOnServer.Add(di.Name, di);
			}
			// --remove nodes for the suppressed dirs-- // 
			ArrayList found = new ArrayList();
			foreach(TreeNode nd in nodes)
			{
				if((GetNodeTag(nd).Type) != DirTreeItemType.DirPtr)	continue;
				WebDavDirInfo nd_dir = GetNodeTag(nd).Dir;

				if(dirsOnServer != null)
				{
					if(!dirsOnServer.Contains(nd_dir.Name))
					{
						found.Add(nd);
						continue;
					}
					// Names still left in dirsOnServer after this loop have no node yet and are
					// added below.
					dirsOnServer.Remove(nd_dir.Name);
				}
				if(!nd.IsExpanded && !is_open)	continue;
				if(_tracer != null)
				{
					_tracer.WriteLine(string.Format(Const.msgGetDirsList, nd_dir.FullName), LogLevel.Info);
				}
				WebDavDirInfo[] nd_dirs = nd_dir.GetDirectories();
				RefreshNodes(nd.Nodes, nd_dirs, nd.IsExpanded);
			}
			// Deleted after the loop, since removing inside foreach would change the collection
			// being enumerated.
			foreach(TreeNode nd in found)	nd.Remove();
			// -- add nodes for new dirs -- //
			if(dirsOnServer != null)
			{
				foreach(WebDavDirInfo di in dirsOnServer.Values) 
				{
					TreeNode nne = nodes.Add(di.Name);
					nne.ImageIndex = (int)DirTreeIcon.Dir;
					nne.SelectedImageIndex = (int)DirTreeIcon.OpenDir;
					nne.Tag = new DirTreeItemTag(di);
					if(!is_open)	continue;
					if(_tracer != null)
					{
						_tracer.WriteLine(string.Format(Const.msgGetDirsList, di.FullName), LogLevel.Info);
					}
					WebDavDirInfo[] new_sub_dirs = di.GetDirectories();
					RefreshNodes(nne.Nodes, new_sub_dirs, false);
				}
			}
		}
		/// <summary>
		/// A false result from the expand operation cancels the expansion, so a folder that cannot
		/// be read stays closed.
		/// </summary>
		private void treeFiles_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if(!OnExpandDirActionExecute(e.Node))
				e.Cancel = true;
		}
		/// <summary>
		/// Selecting a node also expands it, unless the selection comes from a collapse. If the
		/// progress dialog is already showing, the listing runs as part of the current operation;
		/// otherwise it runs directly under a wait cursor.
		/// </summary>
		private void treeFiles_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (!_isCollapseProcessed) 
				e.Node.Expand();
			if (_tracer.Visible)
				OnSelectedDirOperation();
			else
				OnSelectedDirActionExecute();
		}	
		/// <summary>
		/// Chooses the right-hand listing from the node's tag: folder contents for a folder node,
		/// or the single project or versions entry for a fixed node.
		/// </summary>
		private void TreeItemSelect(TreeNode node)
		{
			DirTreeItemTag tag = GetNodeTag(node);
			switch(tag.Type)
			{
				case DirTreeItemType.DirPtr:
					CreateFileList(tag.Dir);
					break;
				case DirTreeItemType.Project:
					CreateProjectList();
					break;
				case DirTreeItemType.Versions:
					CreateVersionsList();
					break;
			}
		}
		#endregion

		#region Files routines
		/// <summary>
		/// Shows one entry, the project file or the versions file, after re-reading its properties
		/// from the server. Both lists and the shared icon list are cleared first, so icon indexes
		/// start again from zero; a null info leaves both lists empty. A failure is written to the
		/// trace and the progress log, and the list stays empty instead of the exception
		/// propagating.
		/// </summary>
		private void CreateOneFileList(FullFileInfo info)
		{
			lvDocFiles.Items.Clear();
			lvAuxFiles.Items.Clear();
			imageListFileList.Images.Clear();
			if(info == null)	return;
			// Adding a checked item raises ItemCheck; the flag keeps that from starting a lock
			// toggle.
			_isManualPropertyChanging = true;
			try			
			{				
				if(_tracer != null)
				{
					_tracer.WriteLine(string.Format(AdminConst.msgGetProperties, info.fileInfo.FullName), LogLevel.Info);
				}					
				info.fileInfo.GetProperties();
				ListViewItem lvi = lvDocFiles.Items.Add(CreateFileItem(info, _versions != null));
				lvi.Tag = info;
			}
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
				if (_tracer != null)
				{
					_tracer.WriteLine(ex.Message, LogLevel.Error);
					_tracer.WriteLine(string.Format(AdminConst.errCantGetProperties, info.fileInfo.FullName), LogLevel.Error);
				}
			}
			finally
			{
				_isManualPropertyChanging = false;
			}
			// Invalidate followed by Update forces an immediate repaint of the panel.
			panFiles.Invalidate();
			panFiles.Update();
		}
		private void  CreateProjectList()
		{
			CreateOneFileList(_prj_info);
		}
		private void CreateVersionsList()
		{
			CreateOneFileList(_vers_info);
		}
		/// <summary>
		/// Lists the files of one repository folder. Each file's path is the selected node's
		/// FullPath plus the file name; for example, on Windows, node path root\docs and file a.txt
		/// give root\docs\a.txt. That path is used to look up the version record (only when
		/// _versions is set) and the document status. Files whose names match the project or
		/// versions file reuse the shared entries, so their lock state stays in step with the fixed
		/// nodes; every other file gets a new FullFileInfo.
		/// </summary>
		private void CreateFileList(WebDavDirInfo nodeDir)
		{
			lvDocFiles.Items.Clear();
			lvAuxFiles.Items.Clear();
			imageListFileList.Images.Clear();

			_isManualPropertyChanging = true;
			try
			{
				if(_tracer != null)
				{
					_tracer.WriteLine(string.Format(AdminConst.msgGetFilesList, nodeDir.FullName), LogLevel.Info);
				}				
				foreach(WebDavFileInfo info in nodeDir.GetFiles())
				{
					string path = treeDirs.SelectedNode.FullPath + Path.DirectorySeparatorChar + info.Name;
					VersionInfo ver = null;
					if(_versions != null)
					{
						ver = _versions.GetDocumentVersion(path);

					}
					FullFileInfo item;
					// File names are compared case-insensitively.
					if (String.Compare(info.FileName, this._vers_info.fileInfo.FileName, true) == 0)
					{
						item = this._vers_info;
					}
					else if (String.Compare(info.FileName, this._prj_info.fileInfo.FileName, true) == 0)
					{
						item = this._prj_info;
					}
					else
					{
						item = new FullFileInfo(info, ver, true);
					}
					if (this._Documents.Contains(path))
					{
						item.isDocument = true;
						ListViewItem lvi = lvDocFiles.Items.Add(CreateFileItem(item, _versions != null));
						lvi.Tag = item;
					}
					else
					{
						item.isDocument = false;
						ListViewItem lvi = lvDocFiles.Items.Add(CreateFileItem(item, _versions != null));
						lvi.Tag = item;
					}
				}	
			}
			finally
			{
				_isManualPropertyChanging = false;
			}
			panFiles.Invalidate();
			panFiles.Update();
		}
		/// <summary>
		/// Empties both lists; callers use it after a failed re-listing so stale lock states are
		/// not shown.
		/// </summary>
		private void ClearFileList()
		{
			lvDocFiles.Items.Clear();
			lvAuxFiles.Items.Clear();
		}
		#endregion

		#region Misc. Project Item routines
		/// <summary>
		/// Marks the span in which a collapse is in progress; see treeFiles_AfterSelect.
		/// </summary>
		private void treeDirs_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			_isCollapseProcessed = true;
		}

		private void treeDirs_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			_isCollapseProcessed = false;
		}

		/// <summary>
		/// Every node made in this form gets a DirTreeItemTag when it is created, so the cast holds
		/// for those nodes.
		/// </summary>
		private DirTreeItemTag GetNodeTag(TreeNode node)
		{
			return (DirTreeItemTag)node.Tag;
		}

		/// <summary>
		/// Pairs a top repository folder with its tree node; instances are stored in _TopDirs.
		/// </summary>
		private class DirItem
		{
			public WebDavDirInfo Dir;
			public TreeNode Node;
			public DirItem(WebDavDirInfo dir, TreeNode node)
			{
				this.Dir = dir;
				this.Node = node;
			}
		}

		/// <summary>
		/// Tag for each tree node; Dir is set only for folder nodes and stays null for the fixed
		/// project and versions nodes.
		/// </summary>
		private class DirTreeItemTag
		{
			public WebDavDirInfo Dir;
			public DirTreeItemType Type;
			public DirTreeItemTag(WebDavDirInfo dir)
			{
				this.Dir = dir;
				this.Type = DirTreeItemType.DirPtr;
			}
			public DirTreeItemTag(DirTreeItemType type)
			{
				this.Type = type;
			}
		}
		#endregion

		#region Operations

		/// <summary>
		/// Adopts prj as the open project and runs InitOperation inside the project's progress
		/// dialog, whose Owner becomes this form. The call blocks until the dialog closes, then
		/// records whether the project is remote and refreshes the action state. It returns true
		/// only when InitOperation ended with OpResult.Done; both abort and error give false, which
		/// makes LoadRemoteProject show its connection dialog again.
		/// </summary>
		internal bool Init(ProjectSynchronizer prj, bool loadRemotPrj)
		{
			this._project = prj;
			this._tracer = (frmProgress)this._project.Tracer;
			this._tracer.Owner = this;
			if (this._tracer != null)
			{
				this._tracer.Text = AdminConst.taskOpenProject;
				this._tracer.SetOperation(new C1.D2H.Multiuser.OperationHandler(InitOperation));
				this._tracer.SetFinished(new CancelEventHandler(OperationFinished));
				this._tracer.ShowDialog();
			}
			else
			{
				this.InitOperation();
			}
			this._isRemoteProject = loadRemotPrj;
			this.UpdateActionsState();
			return this._lastOpResult == OpResult.Done;
		}

		/// <summary>
		/// Finish handler shared by the single-step operations. On success or abort the dialog
		/// hides; on error it stays open with a Close button so the log can be read.
		/// </summary>
		public void OperationFinished(object sender, CancelEventArgs e)
		{
			if (this._lastOpResult != OpResult.Error)
				this._tracer.HideDialog();
			else
				this._tracer.SetButtonClose();
		}

		/// <summary>
		/// Signature used to marshal UpdateTopDirs to the form's thread through Invoke.
		/// </summary>
		delegate void UpdateTopDirsDelegate(string[] top_dirs, char[] split, TransportSettings _settings);

		/// <summary>
		/// Outcome of an operation: Abort when a ThreadAbortException was caught, Error for other
		/// failures.
		/// </summary>
		enum OpResult
		{
			Done,
			Abort,
			Error
		}
		
		/// <summary>
		/// Checks that the remote project folder can be read, then builds the entries for the
		/// project file and the versions file and shows the folder tree. A 401 or 404 from the
		/// folder probe ends the operation with a message and OpResult.Error. Other protocol
		/// errors, and any later failure, close the project and are reported by the outer handlers.
		/// Tree and caption updates go through Invoke so they run on the form's thread.
		/// </summary>
		private void InitOperation()
		{
			try
			{
				try
				{
					if(this._tracer != null)
					{
						this._tracer.WriteLine(Const.msgCheckExistingProjectFolder, LogLevel.Info);
					}
					
					string rem_folder = this._project.TransportSettings.RemoteFolder;
					_transportSettings = this._project.TransportSettings;
					WebDavDirInfo di = new WebDavDirInfo(rem_folder, _transportSettings, _tracer);
					// Reading the folder's properties is the existence and access probe; only its
					// exceptions matter here.
					di.GetProperties();
				}
				catch(WebException err)
				{
					Trace.WriteLine(err.ToString());
					if(err.Status == WebExceptionStatus.ProtocolError)
					{
						if(((HttpWebResponse)err.Response).StatusCode == HttpStatusCode.Unauthorized)
						{
							if(this._tracer != null)	this._tracer.WriteLine(Const.errNotAuthorized, LogLevel.Info);
							ShowMessageBox(Const.errNotAuthorized);
							_lastOpResult = OpResult.Error;
							return;
						}
						if(((HttpWebResponse)err.Response).StatusCode == HttpStatusCode.NotFound)
						{
							if(this._tracer != null)	this._tracer.WriteLine(AdminConst.errProjectFolderNotExist, LogLevel.Info);
							ShowMessageBox(AdminConst.errProjectFolderNotExist);
							_lastOpResult = OpResult.Error;
							return;
						}
						// A WebException with a status other than ProtocolError is not rethrown,
						// and opening continues with the steps below.
						throw;
					}
				}
				_commonFiles.Clear();
				FileTransport trans = this._project.Transport;
				WebDavFileInfo wdIF = new WebDavFileInfo(trans.FullRemoteFileName, _transportSettings, _tracer);
				this._prj_info = new FullFileInfo(wdIF, null, false);
				this._commonFiles.Add(this._prj_info);
				WebDavFileInfo wdIF2 = new WebDavFileInfo ( this._project.GetVersionsFileTransport ());
				this._vers_info = new FullFileInfo(wdIF2, null, false);
				this._commonFiles.Add(this._vers_info);

				// Only the project's single remote folder is passed, so the tree gets exactly one
				// top folder node; ';' is the split character.
				this.Invoke(new UpdateTopDirsDelegate(UpdateTopDirs), new object[]{new string[] { this._project.TransportSettings.RemoteFolder }, new char[] { ';' }, _transportSettings});
				this.Invoke(new OperationHandler(UpdateControls));
				this._lastOpResult = OpResult.Done;
			}
			catch (System.Threading.ThreadAbortException ex)
			{
				Trace.WriteLine(ex.ToString());
				// A failed or aborted open leaves no project loaded.
				this.Invoke(new OperationHandler(CloseProjectActionExecute));
				if (_tracer != null)
				{
					_tracer.WriteLine(Const.msgActionAbort, LogLevel.Info);
				}
				this._lastOpResult = OpResult.Abort;
            }
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
				this.Invoke(new OperationHandler(CloseProjectActionExecute));
				string s = string.Format(AdminConst.errInitOp, ex.Message);
				if (_tracer != null)
				{
					_tracer.WriteLine(s, LogLevel.Error);
				}
				ShowMessageBox(s);
				_lastOpResult = OpResult.Error;
            }
		}

		/// <summary>
		/// Releases every lock in the repository. It first refreshes the versions data and, if the
		/// versions file itself is locked, unlocks it. It then takes the versions-file lock for
		/// itself, force-unlocks the project file, and walks every top folder, force-unlocking each
		/// locked resource other than the versions file through a DocumentSynchronizer. If the
		/// versions file cannot be locked, the method returns early without changing _lastOpResult.
		/// The lock it took is released on the normal path and, if still held, in finally.
		/// </summary>
		private void UnlockAllOperation()
		{
			FileTransport[] trans_arr = null;
			bool lock_version_file = false;
			try
			{
				_project.GetVersions(true, true, false);
				if (_vers_info != null && _vers_info.fileInfo.IsLocked)
				{
					if (_tracer != null)
						_tracer.WriteLine(AdminConst.msgUnlockVersions, LogLevel.Info);
					_vers_info.fileInfo.Unlock();
				}
				// TryLockVersionsFile returns null when the lock cannot be taken; nothing else is
				// unlocked in that case.
				if (_project.TryLockVersionsFile() == null)
					return;
				
				lock_version_file = true;
				if (_prj_info != null && _prj_info.fileInfo.IsLocked)
				{
					if (_tracer != null)
					{
						_tracer.WriteLine(AdminConst.msgUnlockProject, LogLevel.Info);
					}
					if (_project.Unlock(true))
						_prj_info.fileInfo.IsLocked = false;
					else 
						_prj_info.fileInfo.HandleErrors();
				}
				foreach(DirItem di in _TopDirs.Values)
				{
					DirTreeItemTag tag = GetNodeTag(di.Node);
					if (_tracer != null)
					{
						_tracer.WriteLine(string.Format(AdminConst.msgGetRecursiveList, tag.Dir.FullName), LogLevel.Info);
					}
					trans_arr = tag.Dir.GetResources(true);
					foreach (FileTransport tr in trans_arr)
					{
						WebDavResInfo resInfo = new WebDavResInfo(tr);
						// The versions file is skipped by name, case-insensitively, because this
						// operation holds its lock.
						if (String.Compare(resInfo.Name, this._vers_info.fileInfo.Name, true) != 0 && resInfo.IsLocked)
						{
							if (_tracer != null)
								_tracer.WriteLine(String.Format(AdminConst.msgUnlockResource, resInfo.FullName), LogLevel.Info);
							DocumentSynchronizer ds = new DocumentSynchronizer(tr, this._project);
							if (ds.Unlock(true))
								resInfo.IsLocked = false;
							else
								resInfo.HandleErrors();
						}
					}
				}
				if (lock_version_file)
				{
					this._project.UnlockVersionsFile();
					// Cleared so that finally does not release the lock a second time.
					lock_version_file = false;
				}
				this.Invoke(new OperationHandler(OnSelectedDirOperation));
				_lastOpResult = frmMultiuserAdmin.OpResult.Done;
			}
			catch(System.Threading.ThreadAbortException ex)
			{
				Trace.WriteLine(ex.ToString());
				if (_tracer != null)
				{
					_tracer.WriteLine(Const.msgActionAbort, LogLevel.Info);
				}
				this.OnSelectedDirOperation();
				// OnSelectedDirOperation sets _lastOpResult; when that re-listing did not succeed,
				// the lists are cleared instead of being left stale.
				if (_lastOpResult != OpResult.Done)
				{
					this.ClearFileList();
				}
				_lastOpResult = OpResult.Abort;
            }
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
				string s = string.Format(AdminConst.errUnlockAllOp, ex.Message);
				if (_tracer != null)
				{
					_tracer.WriteLine(s, LogLevel.Error);
				}
				ShowMessageBox(s);
				this.OnSelectedDirOperation();
				if (_lastOpResult != OpResult.Done)
				{
					this.ClearFileList();
				}
				_lastOpResult = OpResult.Error;
			}
			finally
			{
				if (lock_version_file) this._project.UnlockVersionsFile();
			}
		}
		
		/// <summary>
		/// Reloads the versions data from the server, re-reads the tree on the form's thread
		/// through Invoke, then re-lists the selected node.
		/// </summary>
		private void RefreshOperation()
		{
			try
			{
				this._project.GetVersions(true, true, false);
				this.Invoke(new OperationHandler(RefreshTree));
				if (this.treeDirs.SelectedNode != null)
				{
					this.TreeItemSelect(this.treeDirs.SelectedNode);
				}
				this._lastOpResult = OpResult.Done;
            }
			catch (System.Threading.ThreadAbortException ex)
			{
				Trace.WriteLine(ex.ToString());
				if (_tracer != null)
				{
					_tracer.WriteLine(Const.msgActionAbort, LogLevel.Info);
				}
				this._lastOpResult = OpResult.Abort;
            }
			catch (Exception ex)
			{
				Trace.WriteLine(ex.ToString());
				string s = string.Format(Const.errOpenFolder, ex.Message);
				if (_tracer != null)
				{
					_tracer.WriteLine(s, LogLevel.Error);
				}
				this.ShowMessageBox(s);
				this._lastOpResult = OpResult.Error;
            }
		}

		/// <summary>
		/// Reads the subfolders of the node being expanded and reconciles its children with is_open
		/// true, so each child also has its own subfolders read. Returns true on success and false
		/// on abort or error; the caller cancels the expansion on false.
		/// </summary>
		private bool OnExpandDirOperation(TreeNode node)
		{
			try
			{
				DirTreeItemTag tag = GetNodeTag(node);
				WebDavDirInfo di = tag.Dir;
				if(_tracer != null)
				{
					_tracer.WriteLine(string.Format(Const.msgGetDirsList, di.FullName), LogLevel.Info);
				}					
				this.Invoke(new RefreshNodesDelegate(RefreshNodes), new object[]{node.Nodes, di.GetDirectories(), true});
				this._lastOpResult = OpResult.Done;
				return true;
            }
			catch (System.Threading.ThreadAbortException ex)
			{
				Trace.WriteLine(ex.ToString());
				if (_tracer != null)
				{
					_tracer.WriteLine(Const.msgActionAbort, LogLevel.Info);
				}
				this._lastOpResult = OpResult.Abort;
            }
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
				string s = string.Format(Const.errOpenFolder, ex.Message);
				if (_tracer != null)
				{
					_tracer.WriteLine(s, LogLevel.Error);
				}
				ShowMessageBox(s);
				this._lastOpResult = OpResult.Error; 
            }
			return false;
		}
		
		/// <summary>
		/// Re-lists the selected node and turns exceptions into a message and an OpResult, so it
		/// can run inside the progress dialog or directly.
		/// </summary>
		private void OnSelectedDirOperation()
		{
			try
			{
				if (treeDirs.SelectedNode != null)
					TreeItemSelect(treeDirs.SelectedNode);
				_lastOpResult = OpResult.Done;
            }
			catch(System.Threading.ThreadAbortException ex)
			{
				Trace.WriteLine(ex.ToString());
				if (_tracer != null)
				{
					_tracer.WriteLine(Const.msgActionAbort, LogLevel.Info);
				}
				_lastOpResult = OpResult.Abort;
            }
			catch(Exception ex)
			{
				Trace.WriteLine(ex.ToString());
				string s = string.Format(Const.errOpenFolder, ex.Message);
				if (_tracer != null)
				{
					_tracer.WriteLine(s, LogLevel.Error);
				}
				ShowMessageBox(s);
				_lastOpResult = OpResult.Error;
            }
		}
		
		/// <summary>
		/// Re-reads one file's properties from the server and redraws its row; used to resync a row
		/// after a failed or aborted lock change.
		/// </summary>
		private void RefreshFileOperation(ListViewItem item)
		{
			try
			{
				FullFileInfo info = item.Tag as FullFileInfo;
				if (_tracer != null)
				{
					_tracer.Write(String.Format(AdminConst.msgGetProperties, item.Text), LogLevel.Info);
				}
				info.fileInfo.GetProperties();
				this.RefreshFileItem(item, _versions != null);
				_lastOpResult = OpResult.Done;
			}
			catch(System.Threading.ThreadAbortException ex)
			{
				Trace.WriteLine(ex.ToString());
				if (_tracer != null)
				{
					_tracer.WriteLine(Const.msgActionAbort, LogLevel.Info);
				}
				_lastOpResult = OpResult.Abort;
			}
			catch(System.Exception ex)
			{
				Trace.WriteLine(ex.ToString());
				string s = string.Format(AdminConst.errRefreshFile, ex.Message);
				if (_tracer != null)
					_tracer.WriteLine(s, LogLevel.Error);
				this.ShowMessageBox(s);
				_lastOpResult = OpResult.Error;
			}
		}
		
		/// <summary>
		/// Flips the lock of every item selected in the list that last changed selection. A failed
		/// item marks the result as Error, but the loop goes on. An exception stops the loop, and
		/// the item being processed is then re-read from the server so its row shows the real
		/// state.
		/// </summary>
		private void ToggleLockOperation()
		{
			ListViewItem item = null;
			try
			{
				// Set first so that any failure below can overwrite it.
				this._lastOpResult = OpResult.Done;
				System.Windows.Forms.ListView.SelectedListViewItemCollection sel = this.GetLastSelectedFileItems();
				foreach (ListViewItem item2 in sel)
				{
					item = item2;
					if(!this.ToggleLock(item2))
					{
						this._lastOpResult = OpResult.Error; 
						continue;
					}
					this.RefreshFileItem(item2, this._versions != null);
				}
			}
			catch(System.Threading.ThreadAbortException ex)
			{
				Trace.WriteLine(ex.ToString());
				if (_tracer != null)
				{
					_tracer.WriteLine(Const.msgActionAbort, LogLevel.Info);
				}
				if (item != null)
				{
					this.RefreshFileOperation(item);
				}
				this._lastOpResult = OpResult.Abort;
            }
			catch(Exception ex)
			{	
				Trace.WriteLine(ex.ToString());
				if (item != null)
				{
					this.RefreshFileOperation(item);
				}
				string s = string.Format(AdminConst.errToggleLockOp, ex.Message);
				if (_tracer != null)
				{
					_tracer.WriteLine(s, LogLevel.Error);
				}
				ShowMessageBox(s);
				this._lastOpResult = OpResult.Error; 
            }
		}
		#endregion

		#region Interface related routines
		/// <summary>
		/// Parameterless callback used for Invoke calls to the form's thread.
		/// </summary>
		delegate void OperationHandler();
		/// <summary>
		/// Shows the tree and file panels only while a project is open, with the remote folder in
		/// the caption.
		/// </summary>
		private void UpdateControls()
		{
			if (this._project != null)
			{
				panRight.Visible = true;
				splitterV.Visible = true;
				treeDirs.Visible = true;
				Text = String.Format(AdminConst.OpenPrjProgramCaption, this._project.TransportSettings.RemoteFolder);
			}
			else
			{
				treeDirs.Visible = false;
				splitterV.Visible = false;
				panRight.Visible = false;
				Text = AdminConst.EmptyPrjProgramCaption;
			}
		}

		/// <summary>
		/// Adds the name of each Files row marked as a document to table, with an empty value; a
		/// name already present makes Hashtable.Add throw.
		/// </summary>
		private void FillDocumentsTable(ProjectDb pdb, Hashtable table)
		{
			FilesTable filesTable = (FilesTable)pdb.GetTable(TableName.Files);
			for (int i = 0; i < filesTable.RowCount; i++)
			{
				Row row = filesTable[i];
				if (filesTable.IsDocument(row))
				{
					string filename = row.GetString("name");
					table.Add(filename, String.Empty);
				}
			}
		}

		/// <summary>
		/// The tag is set before RefreshFileItem because that method reads everything from it.
		/// </summary>
		private ListViewItem CreateFileItem(FullFileInfo info, bool isMultiuser)
		{
			ListViewItem item = new ListViewItem();
			item.Tag = info;
			RefreshFileItem(item, isMultiuser);
			return item;
		}

		/// <summary>
		/// Rebuilds a row from its FullFileInfo: the name, a status column naming who holds the
		/// lock, the shell icon and the check box. The lock owner comes from the project's remote
		/// version record for the project file and from the document's synchronizer for other
		/// files. The versions file has no such lookup, so it always shows the unknown user and
		/// computer placeholders, as does any lookup that finds nothing.
		/// </summary>
		private void RefreshFileItem(ListViewItem item, bool isMultiuser)
		{
			FullFileInfo info = item.Tag as FullFileInfo;
			item.SubItems.Clear();
			item.Text = info.fileInfo.Name;
			if (info.fileInfo.IsLocked)
			{
				string userName = String.Empty;
				string computerName = String.Empty;
				if (info != this._vers_info)
				{
					if (info == this._prj_info)
					{
						if (this._project.RemoteVersion != null)
						{
							userName = this._project.RemoteVersion.LockInfo.UserName;
							computerName = this._project.RemoteVersion.LockInfo.ComputerName;
						}
					}
					else
					{
						DocumentSynchronizer ds = this._project.GetDocument(info.fileInfo.FileName);
						if (ds.RemoteVersion != null)
						{
							userName = ds.RemoteVersion.LockInfo.UserName;
							computerName = ds.RemoteVersion.LockInfo.ComputerName;
						}
					}
				}
				if (userName.Length == 0)
					userName = AdminConst.UnknownUserName;
				if (computerName.Length == 0)
					computerName = AdminConst.UnknownComputerName;
				item.SubItems.Add(String.Format(AdminConst.LockedStatus, userName, computerName));
			}
			else
			{
				item.SubItems.Add(String.Empty);
			}
			// An icon is added only for an item without one, so redrawing a row does not grow
			// imageListFileList; that list is cleared whenever the file lists are rebuilt.
			if (item.ImageIndex == -1)
			{
				imageListFileList.Images.Add(ShellIcon.GetFileIcon(info.fileInfo.Name, ShellIcon.IconSize.Small, false));
				item.ImageIndex = imageListFileList.Images.Count - 1;
			}
			// The check follows the lock; the ItemCheck it raises is ignored, and the flag is left as it was.
			bool changing = _isManualPropertyChanging;
			_isManualPropertyChanging = true;
			item.Checked = info.fileInfo.IsLocked;
			_isManualPropertyChanging = changing;
		}

		private void panFiles_Resize(object sender, System.EventArgs e)
		{
		}

		private void splitterFilesGrid_SplitterMoved(object sender, SplitterEventArgs e)
		{
		}

		/// <summary>
		/// Carries the node into the parameterless operation delegate and brings the success flag
		/// back out after the dialog closes.
		/// </summary>
		private class OnExpandDirOperationClass
		{
			public bool IsSuccess;
			private TreeNode Node;
			private frmMultiuserAdmin Parent;
			public OnExpandDirOperationClass(frmMultiuserAdmin parent, TreeNode node)
			{
				this.Parent = parent;
				this.Node = node;
			}
			public void Action()
			{
				this.IsSuccess = this.Parent.OnExpandDirOperation(this.Node);
			}
		}

		/// <summary>
		/// Runs the expand operation inside the progress dialog when the dialog is idle, or
		/// directly when it is already showing, so a second ShowDialog is never nested. Returns
		/// whether the folder could be read.
		/// </summary>
		private bool OnExpandDirActionExecute(TreeNode node)
		{
			this.statusBar.Text = Const.taskExpandFolder;
			bool success = false;
			if (this._tracer != null && !this._tracer.Visible)
			{
				OnExpandDirOperationClass o = new OnExpandDirOperationClass(this, node);
				this._tracer.Text = Const.taskExpandFolder;
				this._tracer.SetOperation(new C1.D2H.Multiuser.OperationHandler(o.Action));
				this._tracer.SetFinished(new CancelEventHandler(OperationFinished));
				this._tracer.ShowDialog();
				success = o.IsSuccess;
			}
			else
			{
				success = this.OnExpandDirOperation(node);
			}
			this.statusBar.Text = String.Empty;
			this.UpdateActionsState();
			return success;
		}

		/// <summary>
		/// Lists the selected node under a wait cursor; the cursor is restored even if listing
		/// throws.
		/// </summary>
		private void OnSelectedDirActionExecute()
		{
			this.statusBar.Text = AdminConst.taskReadFolder;
			Cursor c = this.Cursor;
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				OnSelectedDirOperation();
			}
			finally
			{
				this.Cursor = c;
			}	
			this.statusBar.Text = String.Empty;
		}
		
		private void LoadProjectActionExecute()
		{
			if (ofOpenProject.ShowDialog() == DialogResult.OK)
			{
				// The current project is closed only after a file is picked, so cancelling keeps
				// it open.
				this.CloseProjectActionExecute();
				this.LoadLocalProject(ofOpenProject.FileName, false);
			}
		}
		
		private void LoadRemoteProjectActionExecute()
		{
			// Starts from empty settings, so the connection dialog asks for everything.
			TransportSettingsWithProjectName settings = new TransportSettingsWithProjectName();
			this.LoadRemoteProject(settings, false);
		}
		
		private void RecentItemClick(int index)
		{
			// The index counts from the first recent-project menu item and is read from the
			// startup copy, which is the list the menu was built from.
			RecentProjectItem item = (RecentProjectItem)this._startRecentRepository.Items[index];
			TransportSettingsWithProjectName settings = new TransportSettingsWithProjectName(item);
			this.LoadRemoteProject(settings, true);
		}

		/// <summary>
		/// Opens a project from a local project file. Connection settings are read from a file
		/// named settings beside it. If that load fails, the connection dialog is shown with the
		/// file name filled in, and the path becomes the chosen remote folder combined with the
		/// project name. The project is added to the recent list only when Init succeeds.
		/// </summary>
		private void LoadLocalProject(string path, bool recent)
		{
			this.statusBar.Text = AdminConst.taskOpenProject;
			TransportSettingsWithProjectName settings = new TransportSettingsWithProjectName();
			settings.MainSettings.WindowsIntegratedAuthentication = true;
			settings.MainSettings.LocalFolder = Path.GetDirectoryName(path);
			if (!settings.MainSettings.Load(Path.Combine(Path.GetDirectoryName(path), "settings")))
			{
				settings.ProjectName = Path.GetFileName(path);
				frmLoadRemoteProject frm = new frmLoadRemoteProject(settings, this._recentRepository, recent);
				if (frm.ShowDialog() != DialogResult.OK)
					return;
				path= Path.Combine(settings.MainSettings.RemoteFolder, settings.ProjectName);
			}
			frmProgress t2 = new frmProgress(this);
			ProjectSynchronizer prj = new ProjectSynchronizer (Path.GetFileName(path), settings.MainSettings, t2);
			if (this.Init(prj, false))
			{
				this._recentRepository.AddProject(new RecentProjectItem(settings.MainSettings));
			}
			this.statusBar.Text = String.Empty;
		}
		
		/// <summary>
		/// Keeps showing the connection dialog until a project opens or the user cancels. Each OK
		/// closes the current project, builds a new ProjectSynchronizer with its own progress
		/// dialog and calls Init; a failed Init loops back to the dialog with the same settings
		/// object. On success the project goes on the recent list and the repository tools are
		/// enabled. Integrated authentication is turned on only for a fresh open, so settings built
		/// from a recent entry are left as given.
		/// </summary>
		private void LoadRemoteProject(TransportSettingsWithProjectName settings, bool recent)
		{
			if (!recent)
				settings.MainSettings.WindowsIntegratedAuthentication = true;
			this.statusBar.Text = AdminConst.taskOpenProject;
			do
			{
				frmLoadRemoteProject frm = new frmLoadRemoteProject(settings, this._recentRepository, recent);
				if (frm.ShowDialog() != DialogResult.OK)
					break;

				// Closed only after the dialog is accepted, so cancelling keeps the current
				// project.
				this.CloseProjectActionExecute();

				frmProgress t2 = new frmProgress(this);
				ProjectSynchronizer prj = new ProjectSynchronizer(settings.ProjectName, settings.MainSettings, t2);

				if (this.Init(prj, true))
				{
					this._recentRepository.AddProject(new RecentProjectItem(settings.MainSettings, settings.ProjectName));
					this.mnuiD2HVersion.Enabled = true;
					this.mnuiClearBackup.Enabled = true;
					mnuiRepositorySettings.Enabled = true;
					break;
				}
				else
					continue;
			} while (true);
			this.statusBar.Text = String.Empty;
		}

		/// <summary>
		/// Drops the project reference and disables project-only menus; UpdateControls hides the
		/// tree and lists.
		/// </summary>
		private void CloseProjectActionExecute()
		{
			this._project = null;
			mnuiD2HVersion.Enabled = false;
			mnuiClearBackup.Enabled = false;
			mnuiRepositorySettings.Enabled = false;
			UpdateControls();
			this.UpdateActionsState();
		}
		
		/// <summary>
		/// Uses the usual dispatch: the operation runs inside the progress dialog when the dialog
		/// is idle, and directly otherwise.
		/// </summary>
		private void RefreshActionExecute()
		{
			this.statusBar.Text = Const.taskRefresh;
			if(this._tracer != null && !this._tracer.Visible)
			{
				this._tracer.Text = Const.taskRefresh;
				this._tracer.SetOperation(new C1.D2H.Multiuser.OperationHandler(RefreshOperation));
				this._tracer.SetFinished(new CancelEventHandler(OperationFinished));
				this._tracer.ShowDialog();
			} 
			else
			{
				this.RefreshOperation();
			}
			this.UpdateActionsState();
			this.statusBar.Text = String.Empty;
		}
		
		/// <summary>
		/// Asks for confirmation first; the question box is owned by the progress dialog when that
		/// is showing, so it appears above it.
		/// </summary>
		private void UnlockAllActionExecute()
		{
			IWin32Window iww;
			if ((this._tracer == null) || (!this._tracer.Visible))
				iww = this;
			else
				iww = this._tracer;
			
			if (MessageBox.Show(iww, 
				AdminConst.confirmUnlockAll,
				Const.MsgBoxCaption,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			this.statusBar.Text = AdminConst.taskUnlockAll;
			if(this._tracer != null && !this._tracer.Visible)
			{
				this._tracer.Text = AdminConst.taskUnlockAll;
				this._tracer.SetOperation(new C1.D2H.Multiuser.OperationHandler(UnlockAllOperation));
				this._tracer.SetFinished(new CancelEventHandler(OperationFinished));
				this._tracer.ShowDialog();
			} 
			else
			{
				this.UnlockAllOperation();
			}
			this.UpdateActionsState();
			this.statusBar.Text = String.Empty;
		}
		
		private void ToggleLockActionExecute()
		{
			this.statusBar.Text = AdminConst.taskToggleLock;
			if(this._tracer != null && !this._tracer.Visible)
			{
				this._tracer.Text = AdminConst.taskToggleLock;
				this._tracer.SetOperation(new C1.D2H.Multiuser.OperationHandler(ToggleLockOperation));
				this._tracer.SetFinished(new CancelEventHandler(OperationFinished));
				this._tracer.ShowDialog();
			} 
			else
			{
				this.ToggleLockOperation();
			}
			this.UpdateActionsState();
			this.statusBar.Text = String.Empty;
		}
		
		/// <summary>
		/// Single-item lock toggle used by the check boxes; wraps the item and the result for the
		/// parameterless operation delegate.
		/// </summary>
		private class OneToggleLockOperationClass
		{
			public bool isSuccess;
			private ListViewItem item;
			private frmMultiuserAdmin frm;
			public OneToggleLockOperationClass(frmMultiuserAdmin frm, ListViewItem item)
			{
				this.item = item;
				this.frm = frm;
			}

			public void Action()
			{
				try
				{
					this.frm._lastOpResult = OpResult.Done;
					if(this.frm.ToggleLock(this.item))
					{
						this.isSuccess = true;
					}
					else
					{
						// Error is recorded only when a progress dialog exists; isSuccess stays
						// false either way, which tells the ItemCheck handler to undo the check.
						if(this.frm._tracer != null)	this.frm._lastOpResult = OpResult.Error; 
					}
				}
				catch(System.Threading.ThreadAbortException ex)
				{
					Trace.WriteLine(ex.ToString());
					if(this.frm._tracer != null)
					{
						this.frm._tracer.WriteLine(Const.msgActionAbort, LogLevel.Info);
					}
					this.frm.RefreshFileOperation(item);
					// RefreshFileOperation sets _lastOpResult; if that re-read also failed, the
					// lists are cleared instead of showing uncertain state.
					if(this.frm._lastOpResult != OpResult.Done)	this.frm.ClearFileList();
					this.frm._lastOpResult = OpResult.Abort;
				}
				catch(System.Exception ex)
				{
					Trace.WriteLine(ex.ToString());
					string s = string.Format(AdminConst.errToggleLockOp, ex.Message);
					if(this.frm._tracer != null)
					{
						this.frm._tracer.WriteLine(s, LogLevel.Error);
					}
					MessageBox.Show(this.frm, s, AdminConst.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					this.frm.RefreshFileOperation(item);
					if(this.frm._lastOpResult != OpResult.Done)	this.frm.ClearFileList();
					this.frm._lastOpResult = OpResult.Error; 
				}
			}
		}

		/// <summary>
		/// A user click on a check box locks or unlocks that file on the server. ItemCheck is
		/// raised before the change, so item.Checked still holds the old value; on failure NewValue
		/// is set back to it and the box does not change. Checks set by code are ignored through
		/// _isManualPropertyChanging.
		/// </summary>
		private void lvDocFiles_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if(_isManualPropertyChanging)	return;
			ListViewItem item = this.lvDocFiles.Items[e.Index];
			OneToggleLockOperationClass operClass = new OneToggleLockOperationClass(this, item);

			if(_tracer != null)
			{
				_tracer.Text = AdminConst.taskToggleLock;
				_tracer.SetOperation(new C1.D2H.Multiuser.OperationHandler(operClass.Action));
				_tracer.SetFinished(new CancelEventHandler(OperationFinished));
				_tracer.ShowDialog();
			}
			else operClass.Action();
			if(!operClass.isSuccess)
				e.NewValue = item.Checked ? CheckState.Checked : CheckState.Unchecked;
			RefreshFileItem(item, _versions != null);
			UpdateActionsState();
		}

		/// <summary>
		/// Same flow as lvDocFiles_ItemCheck, for the auxiliary list.
		/// </summary>
		private void lvAuxFiles_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if(_isManualPropertyChanging)	return;
			ListViewItem item = this.lvAuxFiles.Items[e.Index];
			OneToggleLockOperationClass operClass = new OneToggleLockOperationClass(this, item);
			if(_tracer != null)
			{
				_tracer.Text = AdminConst.taskToggleLock;
				_tracer.SetOperation(new C1.D2H.Multiuser.OperationHandler(operClass.Action));
				_tracer.SetFinished(new CancelEventHandler(OperationFinished));
				_tracer.ShowDialog();
			}
			else operClass.Action();
			if(!operClass.isSuccess)
				e.NewValue = item.Checked ? CheckState.Checked : CheckState.Unchecked;
			RefreshFileItem(item, _versions != null);
			UpdateActionsState();
		}
		private void miLock_Click(object sender, System.EventArgs e)
		{
			ToggleLockActionExecute();
		}

		/// <summary>
		/// Row payload: the server-side file info, its version record if any, and whether the
		/// project lists the file as a document.
		/// </summary>
		private class FullFileInfo
		{
			public WebDavFileInfo fileInfo;
			public VersionInfo versionInfo;
			public bool isDocument;
			public FullFileInfo(WebDavFileInfo fileInfo, VersionInfo versionInfo, bool isDocument)
			{
				this.fileInfo = fileInfo;
				this.versionInfo = versionInfo;
				this.isDocument = isDocument;
			}
		}
		/// <summary>
		/// Requests the opposite of the cached lock flag: a locked file is unlocked and an unlocked
		/// one is locked.
		/// </summary>
		private bool ToggleLock(ListViewItem item)
		{
			FullFileInfo info = item.Tag as FullFileInfo;
			bool vc = !info.fileInfo.IsLocked;
			if(_tracer != null)
			{
				_tracer.WriteLine(vc ? string.Format(AdminConst.msgSetLockOp, item.Text) : string.Format(AdminConst.msgUnlockOp, item.Text), LogLevel.Info);
			}
			return SetLock(info, vc);
		}
		/// <summary>
		/// Sets the lock on one file to vc. The versions file is locked or unlocked directly. Any
		/// other file is changed through its synchronizer while this call holds the versions-file
		/// lock; after a successful change, the versions data is saved back to the server and the
		/// cached IsLocked flag is updated. Errors are shown and give false. A thread abort is
		/// rethrown after finally has released the versions file.
		/// </summary>
		private bool SetLock(FullFileInfo info, bool vc, bool forceRefreshServerVF)
		{
			bool res = false;
			bool lock_version_file = false;
			try
			{
				if (info == this._vers_info)
				{
					if (vc) info.fileInfo.Lock(); else info.fileInfo.Unlock();
					res = true;
				}
				else
				{
					// The lock is taken and later released only when the user does not already
					// hold it, so a caller that holds it, such as UpgradeProject.Run, keeps it
					// after this call.
					lock_version_file = !this._project.GetVersionsFileTransport().IsUserAlreadyLock ();
					if (lock_version_file && this._project.TryLockVersionsFile() == null)
					{
						res = false;
						return false;
					}

					// The second argument is passed through from forceRefreshServerVF;
					// UpgradeProject passes false, and the two-argument overload passes true.
					this._project.GetVersions(true, forceRefreshServerVF, false);
					FileSynchronizer fs;
					if (info == this._prj_info)
						fs = this._project;
					else
						fs = this._project.GetDocument(info.fileInfo.FileName);
					bool res2 = vc ? fs.Lock() : fs.Unlock(true);
					res = res2;
					if (res2)
					{
						fs.Save2Server(fs.GetVersions(true, false, false));
						info.fileInfo.IsLocked = vc;
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				throw;
			}
			catch(Exception ex)
			{
				res = false;
				Trace.WriteLine(ex.ToString());
				string s = string.Format(vc ? AdminConst.errSetLockOp : AdminConst.errUnlockOp, ex.Message);
				if (_tracer != null)
				{
					_tracer.WriteLine(s, LogLevel.Error);
				}
				ShowMessageBox(s);
				_lastOpResult = OpResult.Error; 
			}
			finally 
			{
				if (lock_version_file)
					this._project.UnlockVersionsFile();
			}
			return res;
		}
		private bool SetLock(FullFileInfo info, bool vc)
		{
			return SetLock(info, vc, true);
		}
		/// <summary>
		/// Empty when the file has no version record.
		/// </summary>
		private static string GetFileStatus(FullFileInfo info)
		{
			if(info.versionInfo == null)	return string.Empty;
			return info.versionInfo.FileState.ToString();
		}

		/// <summary>
		/// Dispatches on the button Tag strings set in InitializeComponent; the Unlock and
		/// ToggleLock buttons both toggle the selected items.
		/// </summary>
		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			switch((string)e.Button.Tag)
			{
				case "Load Project":
					LoadProjectActionExecute();
					break;
				case "Load Remote Project":
					LoadRemoteProjectActionExecute();
					break;
				case "Refresh":
					RefreshActionExecute();
					break;
				case "Unlock All":
					UnlockAllActionExecute();
					break;
				case "Unlock":
					ToggleLockActionExecute();
					break;
				case "ToggleLock":
					ToggleLockActionExecute();
					break;
			}
		}
		#endregion

		private class ActionState
		{
			public MultiBool Lock;
		}
		
		/// <summary>
		/// Summary of a selection's lock states: Indeterminate when nothing is selected, True or
		/// False when all items agree, Various when they differ.
		/// </summary>
		private enum MultiBool
		{
			Indeterminate,
			True,
			False,
			Various
		}

		/// <summary>
		/// Enables the project actions when a project is open, then works out the lock summary of
		/// the focused list's selection. For example, locked, locked, unlocked gives True, then
		/// True, then Various, and the scan stops at Various.
		/// </summary>
		private void UpdateActionsState()
		{
			if (this._project == null)
			{
				this.miCloseProject.Enabled = false;
				this.miLock.Checked = false;
				this.miLock.Enabled = false;
				this.tbUnlock.Enabled = false;
				this.tbRefresh.Enabled = false;
				this.tbUnlockAll.Enabled = false;
				return;
			}
			this.miCloseProject.Enabled = true;
			this.tbRefresh.Enabled = true;
			this.tbUnlockAll.Enabled = true;

			System.Windows.Forms.ListView.SelectedListViewItemCollection sel = this.GetSelectedFileItems();
			ActionState s = new ActionState();
			if (sel != null && sel.Count > 0)
			{
				FullFileInfo info;
				bool l;
				foreach (ListViewItem item in sel)
				{
					info = (FullFileInfo)item.Tag;
					l = info.fileInfo.IsLocked;
					switch (s.Lock)
					{
						case MultiBool.Indeterminate:
							s.Lock = l ? MultiBool.True : MultiBool.False;
							break;
						case MultiBool.True:
							if (!l)
								s.Lock = MultiBool.Various;
							break;
						case MultiBool.False:
							if (l)
								s.Lock = MultiBool.Various;
							break;
					}
					if (s.Lock == MultiBool.Various)
						break;
				}
			}
			UpdateActionsState(s);
		}

		/// <summary>
		/// Unlock is enabled only when every selected file is locked; no selection, unlocked files
		/// or a mix all disable it.
		/// </summary>
		private void UpdateActionsState(ActionState state)
		{
			switch (state.Lock)
			{
				case MultiBool.Indeterminate:
				case MultiBool.Various:
					miLock.Enabled = false;
					tbUnlock.Enabled = false;
					break;
				case MultiBool.True:
					miLock.Enabled = true;
					tbUnlock.Enabled = true;
					break;
				case MultiBool.False:
					miLock.Enabled = false;
					tbUnlock.Enabled = false;
					break;
			}
		}
		/// <summary>
		/// Remembers which list changed selection, since toggling acts on that list.
		/// </summary>
		private void SelectedFileItems_Changed(object sender, EventArgs e)
		{
			this._lastSelectedListView = sender as ListView;
			this.UpdateActionsState();
		}

		/// <summary>
		/// Returns null when the remembered list has no selection.
		/// </summary>
		private System.Windows.Forms.ListView.SelectedListViewItemCollection GetLastSelectedFileItems()
		{
			if (this._lastSelectedListView != null && this._lastSelectedListView.SelectedItems.Count > 0)
				return this._lastSelectedListView.SelectedItems;
			return null;
		}

		/// <summary>
		/// Returns a selection only from a list that both has focus and has selected items,
		/// otherwise null.
		/// </summary>
		private System.Windows.Forms.ListView.SelectedListViewItemCollection GetSelectedFileItems()
		{
			if(lvDocFiles.Focused && lvDocFiles.SelectedItems.Count > 0)
				return lvDocFiles.SelectedItems;
			else if(lvAuxFiles.Focused && lvAuxFiles.SelectedItems.Count > 0)
				return lvAuxFiles.SelectedItems;
			else return null;
		}

		/// <summary>
		/// Sorts a list by the column last clicked. Setting ColumnIndex to the current column flips
		/// the direction; a different column resets it to ascending. Since columnIndex starts at 0,
		/// the first click on the name column sorts it descending.
		/// </summary>
		private class FileItemComparer : IComparer
		{
			private int columnIndex;
			private bool sortAscending = true;
			public ListView Parent;
			public int ColumnIndex
			{
				set
				{
					if (columnIndex == value)
					{
						sortAscending = !sortAscending;
						return;
					}
					columnIndex = value;
					sortAscending = true;
				}
			}

			public int Compare(object x, object y)
			{
				ColumnHeader header = Parent.Columns[columnIndex];
				FullFileInfo info1 = (FullFileInfo)((ListViewItem)x).Tag;
				FullFileInfo info2 = (FullFileInfo)((ListViewItem)y).Tag;
				int res;
				// Chooses the comparison by header text: Name, Size and Modified compare file
				// properties, Version compares version records, and any other header compares the
				// column's displayed text.
				switch (header.Text)
				{
					case "Name":
						res = string.Compare(info1.fileInfo.Name, info2.fileInfo.Name);
						break;
					case "Size":
						res = info1.fileInfo.Length.CompareTo(info2.fileInfo.Length);
						break;
					case "Modified":
						{
							DateTime dt1 = info1.fileInfo.LastWriteTime;
							res = dt1.CompareTo(info2.fileInfo.LastWriteTime);
							break;
						}
					case "Version":
						res = info1.versionInfo.Version.CompareTo(info2.versionInfo.Version);
						break;
					case "Retrieved from Server":
						res = info1.versionInfo.Modification.CompareTo(info2.versionInfo.Modification);
						break;
					case "Multi-Author Control":
					default:
						string s1 = ((ListViewItem)x).SubItems[columnIndex].Text;
						string s2 = ((ListViewItem)y).SubItems[columnIndex].Text;
						res = string.Compare(s1, s2);
						break;
				}
				// Descending order negates the result.
				return res * (sortAscending ? 1 : (-1));
			}
		}

		/// <summary>
		/// Each click re-sorts by the clicked column; see FileItemComparer.ColumnIndex.
		/// </summary>
		private void lvFiles_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			FileItemComparer comparer = (FileItemComparer)(((ListView)sender).ListViewItemSorter);
			comparer.ColumnIndex = e.Column;
			((ListView)sender).Sort();
		}

		/// <summary>
		/// Checks for full control over subKey and the keys below it. If the check fails, an info
		/// box names the key path the check reports, and false is returned.
		/// </summary>
		private static bool CheckForRegistryKeyFullAccess(RegistryKey key, string subKey)
		{
			string fullSubKeyPath;
			if (RegistryPermissions.CheckRegistryKeyDeepInto(key, subKey, RegistryRights.FullControl, out fullSubKeyPath))
				return true;
			using (InfoBox infoBox = new InfoBox())
			{
				infoBox.DetailsText = String.Format(D2HConst.NotEnoughRegistryRights, fullSubKeyPath);
				infoBox.Caption = AdminConst.MsgBoxCaption;
				infoBox.StartPosition = FormStartPosition.CenterScreen;
				infoBox.Show(AdminConst.NotEnoughRights);
			}
			return false;
		}

		/// <summary>
		/// The tool runs only for a user in the administrator role with full control of its
		/// settings key under HKEY_LOCAL_MACHINE; either failure ends the process before any window
		/// is created.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			if (!Permissions.CheckForAdminRole(true))
			{
				MessageBox.Show(AdminConst.AdminRole, AdminConst.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (!CheckForRegistryKeyFullAccess(Registry.LocalMachine, "SOFTWARE\\VelteNor\\Doc-To-Help"))
				return;

			Application.EnableVisualStyles();
			Application.DoEvents();
			Application.Run(new frmMultiuserAdmin());
		}
		
		private void miOpenProject_Click(object sender, System.EventArgs e)
		{
			this.LoadProjectActionExecute();
		}
		
		private void miOpenRemoteProject_Click(object sender, System.EventArgs e)
		{
			this.LoadRemoteProjectActionExecute();
		}
		
		private void miCloseProject_Click(object sender, System.EventArgs e)
		{
			this.CloseProjectActionExecute();
		}
		
		private void miExit_Click(object sender, System.EventArgs e)
		{
			// Closes the project before the window.
			this.CloseProjectActionExecute();
			this.Close();
		}

		private void lvDocFiles_Enter(object sender, System.EventArgs e)
		{
			this.UpdateActionsState();
		}
		
		private void lvDocFiles_Leave(object sender, System.EventArgs e)
		{
			this.UpdateActionsState();
		}
		
		private void lvAuxFiles_Enter(object sender, System.EventArgs e)
		{
			this.UpdateActionsState();
		}
		
		private void lvAuxFiles_Leave(object sender, System.EventArgs e)
		{
			this.UpdateActionsState();
		}
		
		private void frmMultiuserAdmin_Closed(object sender, System.EventArgs e)
		{
			// Saves the recent-projects list when the window closes.
			_recentRepository.Save();
			CloseProjectActionExecute();
		}
		
		/// <summary>
		/// Inserts the recent projects into the File menu after its second separator, followed by a
		/// new separator. With the designer's menu the separators are at positions 2 and 4, so the
		/// first recent item goes to position 5, just before Exit. Items come from
		/// _recentRepository at startup, and _startRecentRepository keeps a copy in that order for
		/// RecentMenuItem_Click.
		/// </summary>
		private void SetupRecentProjects()
		{
			this._recentRepository = new RecentProjectsRepository(Const.RecentRegistryKeyName, AdminConst.RecentListCount);
			this._startRecentRepository = (RecentProjectsRepository)this._recentRepository.Clone();
			if (this._recentRepository.Items.Count > 0)
			{
				MenuItem item;
				int currMenItem = 0;
				int pos = -1;
				int i = 0;
				foreach(MenuItem mi in this.mainMenu.MenuItems[0].MenuItems)
				{
					if (mi.Text == "-")
					{
						currMenItem++;
						if (currMenItem == 2)
						{
							pos = i;
							break;
						}
					}
					i++;
				}
				if(pos >= 0)
				{
					this._recentMenuIndex = pos + 1;
					int c = 0;
					foreach (RecentProjectItem rpi in this._recentRepository.Items)
					{
						item = new MenuItem(rpi.Path);
						item.Click += new EventHandler(this.RecentMenuItem_Click);
						this.mainMenu.MenuItems[0].MenuItems.Add(_recentMenuIndex + c, item);
						c++;
					}
					this.mainMenu.MenuItems[0].MenuItems.Add(_recentMenuIndex + c, new MenuItem("-"));
				}
			}
		}

		private void RecentMenuItem_Click(object sender, System.EventArgs e)
		{
			MenuItem item = sender as MenuItem;
			// Converts a menu position back to a list index; for example, with _recentMenuIndex 5,
			// the item at position 7 opens the third recent project.
			int i = item.Index - this._recentMenuIndex;
			RecentItemClick(i);
		}

		/// <summary>
		/// Progress-dialog operation that upgrades the server copy of the project to the version of
		/// the locally installed application. _showMsg chooses the closing message box: 0 for none,
		/// 1 for information, 2 for error. _closeProgressDlg tells Finished whether to close the
		/// dialog or leave it open for the log.
		/// </summary>
		private class UpgradeProject
		{
			private frmMultiuserAdmin _admin;
			private int _showMsg = 0;
			private bool _closeProgressDlg = true;
			internal UpgradeProject(frmMultiuserAdmin admin)
			{
				this._admin = admin;
			}

			/// <summary>
			/// Holds the versions-file lock for the whole upgrade. It reads the versions data,
			/// starts the application through COM and compares its version with the one recorded on
			/// the server, stopping if the server's is newer, then asks for confirmation. It
			/// downloads the project, starts the application's executable with /h, downloads the
			/// CSS files and converts the downloaded project file through D2HMLDialogsProxy.
			/// Finally it uploads the project and CSS files, records the new version and unlocks
			/// the project.
			/// </summary>
			internal void Run()
			{
				ProjectSynchronizer project = this._admin._project;
				frmProgress tracer = this._admin._tracer;
				global::DocToHelp.Application app = null;
				IOperationProgress overallProgress = project.Tracer.CommonProgress;
				bool success = false;
				this._closeProgressDlg = true;
				this._showMsg = 0;
				string tempFolder = project.TransportSettings.TempFolder;
				// Restored in finally, whatever the outcome.
				project.TransportSettings.TempFolder = System.IO.Path.GetTempPath();
				FileTransport lockVersionsFile = null;
				string lastMsg = String.Empty;
				try
				{
					// Nine steps are planned; on success, finally sets Position to Maximum.
					overallProgress.Maximum = 9;
					project.WriteMessage(AdminConst.UpgradeServerProject);
					overallProgress.PerformStep();
					lockVersionsFile = project.TryLockVersionsFile();
					if (lockVersionsFile == null)
					{
						lastMsg = AdminConst.UpgradeCancelled;
						this._showMsg = 1;
						return;
					}
					overallProgress.PerformStep();
					project.WriteMessage(AdminConst.GetProjectVersionOnServer);
					Versions versions = project.GetVersions(true, true, false);
					overallProgress.PerformStep();
					if (versions == null)
					{
						if (project.Tracer.HasErrors())
							project.Tracer.WriteErrors();
						project.WriteError(Const.Messages.VersionFileNotAvailable);
						project.MsgBox(Const.Messages.VersionFileNotAvailable, null, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						return;
					}
					project.WriteMessage(AdminConst.PrepareD2HApplication);
					app = (global::DocToHelp.Application)ComActivation.CreateInstance(typeof(ApplicationClass));
					overallProgress.PerformStep();
					project.WriteMessage(String.Format(AdminConst.SupportedVersionD2HOnServer, versions.ApplicationVersion));
					project.WriteMessage(String.Format(AdminConst.CurrentD2HAppVersion, app.Version));
					// A server project made by a newer version than the installed one is not
					// upgraded here.
					if (versions.ApplicationVersion > app.Version)
					{
						project.MsgBox(String.Format(AdminConst.ProjectVersionOnServerMoreNewest, versions.ApplicationVersion), null, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						return;
					}

					if (project.MsgBox(String.Format(AdminConst.UpgradeServerProjectConfirmation, versions.ApplicationVersion, app.Version), null,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
					{
						lastMsg = AdminConst.UpgradeCancelled;
						return;
					}

					if (project.Download(true))
					{
						Process proc = new Process();
						proc.StartInfo.FileName = D2HGlobals.Installation.DocToHelpEXE;
						proc.StartInfo.Arguments = "/h";
						proc.Start();
						// If the process has not exited after 200 ms, five conversion attempts are
						// allowed below instead of one.
						int dlgWaitingRetryCount = 1;
						if (!proc.WaitForExit(200))
						{
							dlgWaitingRetryCount = 5;
						}
						List<string> cssFilesList = GetCSSFiles(project);
						for (int i = 0; i < cssFilesList.Count; i++)
						{
							DocumentSynchronizer ds = project.GetDocument(cssFilesList[i]);
							ds.Download(true);
						}
						project.WriteMessage (String.Format(AdminConst.UpgradeProjectFile, project.FileName));
						overallProgress.PerformStep();
						D2HMLDialogsProxy dialogProxy = new D2HMLDialogsProxy();
						bool res = false;
						Exception exc = null;
						// Each attempt first waits up to 3 seconds for the process, then calls the
						// converter. The first success ends the loop, and after the last failure
						// its exception is rethrown, so with five attempts the waits total at most
						// 15 seconds.
						for (int i = 0; i < dlgWaitingRetryCount; i++)
						{
							try
							{
								proc.WaitForExit(3000);
								res = dialogProxy.UpgradeProject(project.Transport.FullTempFileName);
								exc = null;
								break;
							}
							catch (Exception ex)
							{
								exc = ex;
							}
						}
						// A process still running after the attempts is killed.
						if (!proc.HasExited)
							proc.Kill();
						if (exc != null)
							throw exc;
						if (!res)
							throw new Exception(AdminConst.CannotUpgradeProject);
						project.WriteMessage(Const.Done);
						overallProgress.PerformStep();

						if (project.Upload(true))
						{
							for (int i = 0; i < cssFilesList.Count; i++)
							{
								DocumentSynchronizer ds = project.GetDocument(cssFilesList[i]);
								ds.Upload(true);
							}
							overallProgress.PerformStep();

							versions.ApplicationVersion = app.Version;
							// Unlocks the project file, passing false for forceRefreshServerVF.
							this._admin.SetLock(this._admin._prj_info, false, false);
							overallProgress.PerformStep();
							success = true;
						}
					}
				}
				catch (System.Threading.ThreadAbortException)
				{
					// On abort the dialog stays open and the exception continues; finally still
					// runs.
					this._closeProgressDlg = false;
					success = false;
					lastMsg = Const.Aborted;
					throw;
				}
				catch (System.Exception ex)
				{
					// Other errors are queued on the tracer and reported in finally.
					project.Tracer.PushError(ex);
				}
				finally
				{
					// Runs on every exit path: it reports errors, quits and releases the COM
					// application, releases the versions file if this user holds it, tries to
					// delete the temp project file, restores the temp folder and shows the closing
					// message.
					tracer.BlockRollBackUI(true);
					if (!success && tracer.HasErrors())
					{
						Exception ex = tracer.GetLastError(false);
						tracer.MsgBox(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						tracer.WriteErrors();
						this._showMsg = 2;
						this._closeProgressDlg = false;
					}
					// free
					if (app != null)
					{
						app.Quit();
						Com.ReleaseApplication(ref app);
					}
					if (lockVersionsFile != null && lockVersionsFile.IsUserAlreadyLock())
						project.UnlockVersionsFile();
					// attempt to delete temp file
					try
					{
						if (File.Exists(project.Transport.FullTempFileName))
							File.Delete(project.Transport.FullTempFileName);
					}
					catch (Exception) { }
					project.TransportSettings.TempFolder = tempFolder;
					if (success)
					{
						overallProgress.Position = overallProgress.Maximum;
						lastMsg = AdminConst.UpgradeServerProjectCompleteSuccessfully;
						this._showMsg = 1;
					}
					else if (lastMsg.Length == 0)
					{
						lastMsg = AdminConst.UpgradeServerProjectFailed;
					}
					tracer.WriteLine(String.Empty, LogLevel.Info);
					if (lastMsg.Length > 0)
					{
						tracer.WriteLine(lastMsg, LogLevel.Info);
						if (this._showMsg != 0)
						{
							tracer.MsgBox(lastMsg, null, MessageBoxButtons.OK, this._showMsg == 1 ? MessageBoxIcon.Information : MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						}
					}
				}
			}

			/// <summary>
			/// Shows a Close button. Setting DialogResult closes the modal dialog; otherwise the
			/// rollback controls are unblocked and the dialog stays open.
			/// </summary>
			public void Finished(object sender, CancelEventArgs e)
			{
				this._admin._tracer.SetButtonClose();
				this._admin._tracer.WriteLine(Const.Messages.Close4Continue, LogLevel.Info);
				if (this._closeProgressDlg)
					this._admin._tracer.DialogResult = DialogResult.OK;
				else
					this._admin._tracer.BlockRollBackUI(false);
			}

			/// <summary>
			/// Collects file names from the top-level subfolders of the remote folder whose names
			/// match the two CSS folder names, case-insensitively; deeper folders are not searched.
			/// </summary>
			private static List<string> GetCSSFiles(ProjectSynchronizer project)
			{
				WebDavDirInfo webDavDir = new WebDavDirInfo(project.TransportSettings.RemoteFolder, project.TransportSettings, project.Tracer);
				List<string> files = new List<string>();
				foreach (WebDavDirInfo dir in webDavDir.GetDirectories())
				{
					if (String.Compare(dir.Name, D2HGlobals.Folders.CSSFiles, true) == 0 ||
						String.Compare(dir.Name, D2HGlobals.Folders.DefaultCSSFiles, true) == 0)
					{
						WebDavFileInfo[] subFiles = dir.GetFiles();
						for (int i = 0; i < subFiles.Length; i++)
						{
							files.Add(subFiles[i].FileName);
						}
					}
				}

				return files;
			}
		}

		/// <summary>
		/// Runs the upgrade in the progress dialog, then re-lists the selected node so new lock
		/// states show.
		/// </summary>
		private void mnuiD2HVersion_Click(object sender, EventArgs e)
		{
			this._tracer.Text = AdminConst.UpgradeServerProjectCaption;
			UpgradeProject uP = new UpgradeProject(this);
			this._tracer.SetOperation(new C1.D2H.Multiuser.OperationHandler(uP.Run));
			this._tracer.SetFinished(new CancelEventHandler(uP.Finished));
			this._tracer.ShowDialog();
			this.UpdateResourceList();
		}

		/// <summary>
		/// The error box is owned by the progress dialog when one exists, so it is not hidden
		/// behind it.
		/// </summary>
		private void ShowMessageBox(string text)
		{
			IWin32Window iww;
			if (this._tracer == null)
				iww = this;
			else
				iww = this._tracer;
			MessageBox.Show(iww, text, AdminConst.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Re-lists the selected node, if there is one.
		/// </summary>
		private void UpdateResourceList()
		{
			if (this.treeDirs.SelectedNode != null)
			{
				TreeItemSelect(this.treeDirs.SelectedNode);
			}
		}

		/// <summary>
		/// Orders backup folder names in descending order. A name is read as an integer, else as a
		/// Version whose Major part is used, else as its hash code made non-positive, so such names
		/// sort after non-negative numbers. For example, "10", "9" and "2.1" sort as 10, 9, 2.
		/// </summary>
		private class BackupFolderComparer : IComparer
		{
			#region IComparer Members

			public int Compare(Object x, Object y)
			{
				int lv = Int32.MinValue;
				int rv = Int32.MinValue;

				try
				{
					lv = Int32.Parse((string)x);
				}
				catch
				{
					try
					{
						lv = (new Version((string)x)).Major;
					}
					catch
					{
						lv = x.GetHashCode();
						if (lv > 0)
							lv *= -1;
					}
				}

				try
				{
					rv = Int32.Parse((string)y);
				}
				catch
				{
					try
					{
						rv = (new Version((string)y)).Major;
					}
					catch
					{
						rv = y.GetHashCode();
						if (rv > 0)
							rv *= -1;
					}
				}
				return -1 * lv.CompareTo(rv);
			}

			#endregion
		}
		
		/// <summary>
		/// Reads the backup limit from the repository settings, using 5 when none is stored. The
		/// user then picks either the surplus-copies mode or a cutoff time, and
		/// CleanBackupOperation runs in the progress dialog.
		/// </summary>
		private void mnuiClearBackup_Click(object sender, System.EventArgs e)
		{
			Versions vers = this._project.GetVersions (true, false, false);
			if (this._project.HasErrors())
			{
				this._project.WriteErrors();
			}
			
			int limit = 5;
			if (vers != null && vers.RepositorySettings.Backup != null)
				limit = vers.RepositorySettings.Backup.Limit;

			frmClearBackup frm = new frmClearBackup(limit);
			if (frm.ShowDialog() != DialogResult.OK)
				return;
			this._tracer.Text = AdminConst.DeleteBackupedFilesInRepositoryCaption;
			DateTime zeroTime = frm.GetBarrierTime();
			CleanBackupOperation cb = new CleanBackupOperation(frm.UseLimit, this, zeroTime, frm.Limit);
			this._tracer.SetOperation(new C1.D2H.Multiuser.OperationHandler(cb.Run));
			this._tracer.SetFinished(new CancelEventHandler(cb.Finished));
			this._tracer.ShowDialog();
			this.UpdateResourceList();
		}

		/// <summary>
		/// Deletes copies from the repository's Backup folder, either those beyond a per-file count
		/// (_removeByLimit) or those modified before _zeroTime, while holding the versions-file
		/// lock.
		/// </summary>
		private class CleanBackupOperation
		{
			private ProjectSynchronizer _project;
			private int _showMsg = 0;
			private DateTime _zeroTime;
			private bool _removeByLimit;
			private int _limit;
			private bool _closeProgressDlg = true;
			internal CleanBackupOperation(bool removeByLimit, frmMultiuserAdmin admin, DateTime zeroTime, int limit)
			{
				this._removeByLimit = removeByLimit;
				this._zeroTime = zeroTime;
				this._project = admin._project;
				this._limit = limit;
			}
			/// <summary>
			/// Five progress steps. The versions-file lock is taken first, and if it is not
			/// available the operation ends with a cancel message. Reporting, unlocking and the
			/// closing message run in finally, as in UpgradeProject.Run.
			/// </summary>
			internal void Run()
			{
				bool success = false;
				frmProgress tracer = (frmProgress) this._project.Tracer;
				FileTransport lockVersionsFile = null;
				string lastMsg = String.Empty;
				try
				{
					this._project.Tracer.CommonProgress.Maximum = 5;
					if (this._removeByLimit)
						this._project.WriteMessage(AdminConst.ClearAllSurplusBackupCopies);
					else
						this._project.WriteMessage(String.Format(AdminConst.ClearAllBackupFilesOlderThat, TimeZone.CurrentTimeZone.ToLocalTime(this._zeroTime).ToString()));
					this._project.Tracer.CommonProgress.PerformStep();
					lockVersionsFile = this._project.TryLockVersionsFile();
					if (lockVersionsFile == null)
					{
						lastMsg = Const.Messages.OperationCanceled;
						this._showMsg = 1;
						return;
					}
					this._project.Tracer.CommonProgress.PerformStep();
					if (this._removeByLimit)
					{
						success = this.RemoveAllSurplusFiles(ref lastMsg);
					}
					else
					{
						success = this.DeleteBackupedFiles(ref lastMsg);
					}
				}
				catch (System.Threading.ThreadAbortException) 
				{ 
					this._closeProgressDlg = false;
					success = false;
					lastMsg = Const.Aborted;
					throw;
				}
				catch (System.Exception ex)
				{
					this._project.Tracer.PushError(ex);
				}
				finally
				{
					tracer.BlockRollBackUI(true);
					if (!success && tracer.HasErrors())
					{
						System.Exception ex = tracer.GetLastError(false);
						tracer.MsgBox(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						tracer.WriteErrors();
						this._showMsg = 2;
						this._closeProgressDlg = false;
					}
					if (lockVersionsFile != null)
					{
						if (lockVersionsFile.IsUserAlreadyLock())
							this._project.UnlockVersionsFile();
					}
				
					if (success)
					{
						this._project.Tracer.CommonProgress.Position = this._project.Tracer.CommonProgress.Maximum;
						if(lastMsg.Length == 0)	lastMsg = AdminConst.OperationCompleteSuccessfully;
						this._showMsg = 1;
					}
					else if (lastMsg.Length == 0)
					{
						lastMsg = AdminConst.OperationFailed;
					}
					tracer.WriteLine(String.Empty, LogLevel.Info);
					if (lastMsg.Length > 0)
					{
						tracer.WriteLine(lastMsg, LogLevel.Info);
						if (this._showMsg != 0)
						{
							tracer.MsgBox(lastMsg, null, MessageBoxButtons.OK, this._showMsg == 1 ? MessageBoxIcon.Information : MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						}
					}
				}
			}
			/// <summary>
			/// Transport for the folder named Backup under the project's repository settings.
			/// </summary>
			private FileTransport GetBackupFolder()
			{
				return FileTransport.Create("Backup", this._project.TransportSettings, this._project.Tracer);
			}
			
			/// <summary>
			/// Deletes every non-directory entry from GetChildTransports(true) whose last
			/// modification is before _zeroTime. A missing Backup folder, or no matching file,
			/// counts as success with an informational message. The first delete that fails stops
			/// the loop and returns false, leaving later files in place.
			/// </summary>
			private bool DeleteBackupedFiles(ref string lastMessage)
			{
				FileTransport backup = this.GetBackupFolder();
				if (!backup.RemoteFileExists())
				{
					lastMessage = String.Format(AdminConst.FilesOlderThenItNotFound, TimeZone.CurrentTimeZone.ToLocalTime(this._zeroTime).ToString());
					this._showMsg = 1;
					return true;
				}
				this._project.Tracer.CommonProgress.PerformStep();
				FileTransport[] children = backup.GetChildTransports(true);
				if (children == null || this._project.Tracer.HasErrors())
				{
					return false;
				}
				this._project.Tracer.CommonProgress.PerformStep();

				int deleted = 0;
				foreach (FileTransport ft in children)
				{
					if (!ft.Properties.IsDirectory && ft.Properties.LastModified < this._zeroTime)
					{
						ft.Tracer.WriteLine(String.Format(AdminConst.RemovingFile, ft.FileName), LogLevel.Info);
						if (ft.Delete())
						{
							deleted++;
							ft.Tracer.WriteLine(Const.Done, LogLevel.Info);
						}
						else
						{
							return false;
						}
					}
				}
				if (deleted == 0)
				{
					lastMessage = String.Format(AdminConst.FilesOlderThenItNotFound, TimeZone.CurrentTimeZone.ToLocalTime(this._zeroTime).ToString());
					this._showMsg = 1;
				}
				this._project.Tracer.CommonProgress.PerformStep();
				return true;
			}

			public void Finished(object sender, CancelEventArgs e)
			{
				frmProgress tracer = (frmProgress)this._project.Tracer;
				tracer.SetButtonClose();
				tracer.WriteLine(Const.Messages.Close4Continue, LogLevel.Info);
				if (this._closeProgressDlg)
					tracer.DialogResult = DialogResult.OK;
				else
					tracer.BlockRollBackUI(false);
			}

			/// <summary>
			/// Keeps the first _limit copies of each backed-up file in BackupFolderComparer order
			/// and deletes the rest once the user confirms the list; FileProgress advances once per
			/// file name. Empty backup folders are removed afterwards. Cancelling the confirmation
			/// returns false with a cancel message.
			/// </summary>
			internal bool RemoveAllSurplusFiles(ref string lastMessage)
			{
				FileTransport backup = this.GetBackupFolder();
				if (!backup.RemoteFileExists())
				{
					lastMessage = Const.Messages.SurplusBackupFilesNotExist;
					this._showMsg = 1;
					return true;
				}
				this._project.Tracer.CommonProgress.PerformStep();
				this._project.WriteMessage(Const.Messages.CheckSurplusBackups);
				this._project.GetVersions(true, false, false);
				string msg;
				ArrayList folders;
				Hashtable toDel = this.CheckSurplusBackups(backup, this._limit, out folders, out msg);
				this._project.Tracer.CommonProgress.PerformStep();
				if (toDel.Count == 0)
				{
					lastMessage = msg;
					return true;
				}
				else
				{
					if (this._project.MsgBox(msg, null, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
					{
						lastMessage = Const.Messages.OperationCanceled;
						return false;
					}
					this._project.Tracer.FileProgress.Position = 0;
					this._project.Tracer.FileProgress.Maximum = toDel.Count;
					IDictionaryEnumerator enmrtr = toDel.GetEnumerator();
					while (enmrtr.MoveNext())
					{
						SortedList sortedList = (SortedList)enmrtr.Value;
						for (int i = 0; i < sortedList.Count; i++)
						{
							FileTransport ft = (FileTransport)sortedList.GetByIndex(i);
							ft.Delete();
						}
						this._project.Tracer.FileProgress.PerformStep();
					}
					this.RemoveEmptyBackupItems(folders);
				}
				this._project.Tracer.CommonProgress.PerformStep();
				return true;
			}

			/// <summary>
			/// Groups backup files by file name; each group is a SortedList from version folder to
			/// transport, highest number first. In each group the first limit entries are dropped
			/// from the list, so what remains is to be deleted, and groups left empty leave the
			/// result. With limit 2 and copies of a.txt in folders 1, 2 and 3, folders 3 and 2 are
			/// kept and folder 1 stays in the result; with limit 0 every copy stays in it. Folders
			/// found are returned separately for later cleanup.
			/// </summary>
			private Hashtable CheckSurplusBackups(FileTransport backupFolder, int limit, out ArrayList folders, out string msg)
			{
				FileTransport[] transports = backupFolder.GetChildTransports(true);
				// The separator matches the storage kind: '/' for a WebDAV folder and a backslash
				// otherwise.
				char separator = backupFolder.TransportSettings.ServerLocation == ServerLocation.WebDavFolder ? '/' : '\\';
				Hashtable filesPerVersionFolder = new Hashtable();
				folders = new ArrayList();
				foreach (FileTransport ft in transports)
				{
					if (ft.Properties.IsDirectory)
						folders.Add(ft);
					else
					{
						string folderName;
						string fileName;
						if (this.SplitFileName(separator, ft, out folderName, out fileName))
						{
							SortedList sortedList = filesPerVersionFolder[fileName] as SortedList;
							if (sortedList == null)
							{
								sortedList = new SortedList(new BackupFolderComparer());
								filesPerVersionFolder.Add(fileName, sortedList);
							}
							// Indexer assignment means a second copy under the same folder name
							// replaces the first instead of throwing.
							sortedList[folderName] = ft;
						}
					}
				}
				StringCollection delKeys = new StringCollection ();
				IDictionaryEnumerator enmrtr = filesPerVersionFolder.GetEnumerator();
				string s = String.Empty;
				int deletedFilesCount = 0;
				while (enmrtr.MoveNext())
				{
					SortedList sortedList = (SortedList)enmrtr.Value;
					if (sortedList.Count <= limit)
					{
						sortedList.Clear();
					}
					else
					{
						int del = limit;
						while (del-- > 0)
						{
							sortedList.RemoveAt(0);
						}
						deletedFilesCount++;
						// The message names the first nine files; the tenth adds "..." and later
						// ones add nothing.
						if (deletedFilesCount < 10)
							s += (string) enmrtr.Key + "\r\n";
						else if (deletedFilesCount == 10)
							s += "...\r\n";
					}
					if (sortedList.Count == 0)
						delKeys.Add((string)enmrtr.Key);
				}
				for (int i = 0; i < delKeys.Count; i++)
				{
					filesPerVersionFolder.Remove(delKeys[i]);
				}
				if (deletedFilesCount == 0)
					msg = Const.Messages.SurplusBackupFilesNotExist;
				else
					msg = String.Format(Const.Messages.RemoveSurplusBackupsFiles, s);
				return filesPerVersionFolder;
			}

			/// <summary>
			/// Splits a backup file name, after its first separator, into version folder and the
			/// rest. For "Backup/3/docs/a.txt" with '/', versionFolder is 3 and fileName is
			/// docs/a.txt. Names with fewer than two separators, or ending right after the version
			/// folder, return false and are skipped.
			/// </summary>
			private bool SplitFileName(char pathSeparator, FileTransport ft, out string versionFolder, out string fileName)
			{
				fileName = versionFolder = null;
				string s = ft.FileName;
				int pos = s.IndexOf(pathSeparator);
				if (pos == -1)
					return false;
				s = s.Substring(pos + 1);
				pos = s.IndexOf(pathSeparator);
				if (pos == -1 || pos == s.Length - 1)
					return false;
				versionFolder = s.Substring(0, pos);
				fileName = s.Substring(pos + 1);
				return true;
			}

			/// <summary>
			/// Deletes each listed folder that has no file under it. Any error other than abort
			/// stops the loop with a message and is not rethrown.
			/// </summary>
			private void RemoveEmptyBackupItems(ArrayList folders)
			{
				if (folders.Count > 0)
				{
					this._project.WriteMessage(Const.Messages.RemovingEmptyBackupItems);
					try
					{
						this._project.Tracer.FileProgress.Position = 0;
						this._project.Tracer.FileProgress.Maximum = folders.Count;
						foreach (FileTransport ft in folders)
						{
							if (!this.HasFiles(ft))
								ft.Delete();
							this._project.Tracer.FileProgress.PerformStep();
						}
					}
					catch (System.Threading.ThreadAbortException)
					{
						this._project.WriteMessage(Const.Messages.RemovingEmptyBackupItemsCanceled);
						throw ;
					}
					catch (System.Exception)
					{
						this._project.WriteMessage(Const.Messages.RemovingEmptyBackupItemsCanceled);
					}
				}
			}

			/// <summary>
			/// True as soon as any non-directory resource appears in the listing.
			/// </summary>
			private bool HasFiles(FileTransport ft)
			{
				ResourceProperties[] children = ft.GetChildResources(true);
				foreach (ResourceProperties props in children)
				{
					if (!props.IsDirectory)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Edits repository settings in two progress-dialog runs around the options form. The first
		/// run takes the versions-file lock, reads the versions data, and keeps the lock when it
		/// succeeds; the second stores the settings if the form was accepted and then releases the
		/// lock in every case.
		/// </summary>
		private class RepositorySettingsHelper
		{
			private frmProgress _tracer;
			private ProjectSynchronizer _project;
			bool _result;
			private bool _closeProgressDlg;
			private bool _storeToRepository = false;
			private BackupSettings _prevSettings = null;
			internal RepositorySettingsHelper(frmProgress tracer, ProjectSynchronizer project) 
			{
				this._tracer = tracer;
				this._project = project;
			}

			internal bool ChangeRepositorySettings()
			{
				this._prevSettings = null;
				this._tracer.Text = AdminConst.RepositoryOptionsCaption;
				this._tracer.SetOperation(new C1.D2H.Multiuser.OperationHandler(GetSettingsFromRepository));
				this._tracer.SetFinished(new CancelEventHandler(this.Finished));
				this._tracer.ShowDialog();
				if (!_result)
					return false;

				Versions vers = this._project.GetVersions(true, false, false);
				if (vers == null)
					return false;
				// With no stored backup settings, a default object is created to edit; otherwise a
				// clone is kept so the earlier settings can be put back if storing fails.
				if (vers.RepositorySettings.Backup == null)
					vers.RepositorySettings.Backup = new BackupSettings();
				else
					this._prevSettings = (BackupSettings)vers.RepositorySettings.Backup.Clone();
				frmOptions frm = new frmOptions(vers.RepositorySettings.Backup);
				_storeToRepository = frm.ShowDialog() == DialogResult.OK;

				this._tracer.SetOperation(new C1.D2H.Multiuser.OperationHandler(AfterSettingsChanging));
				this._tracer.SetFinished(new CancelEventHandler(this.Finished));
				this._tracer.ShowDialog();
				return _result;
			}

			private void GetSettingsFromRepository()
			{
				// Sets _result to true only when the versions data was read. On failure the lock
				// is released here; on success it is left for AfterSettingsChanging.
				_result = false;
				this._closeProgressDlg = true;
				string lastMsg = String.Empty;
				FileTransport lockVersionsFile = null;
				this._project.Tracer.CommonProgress.Maximum = 3;
				try
				{
					this._project.Tracer.CommonProgress.PerformStep();
					lockVersionsFile = this._project.TryLockVersionsFile();
					if (lockVersionsFile == null)
					{
						lastMsg = Const.Messages.OperationCanceled;
						return;
					}
					this._project.Tracer.CommonProgress.PerformStep();
					this._project.WriteMessage(AdminConst.GetRepositoryOptions);
					Versions vers = this._project.GetVersions(true, true, false);
					_result = vers != null;
				}
				catch (System.Threading.ThreadAbortException) 
				{
					lastMsg = Const.Aborted;
					throw ;
				}
				catch (System.Exception ex)
				{
					this._project.Tracer.PushError(ex);
				}
				finally
				{
					this._tracer.BlockRollBackUI(true);
					if (!_result && this._tracer.HasErrors())
					{
						Exception ex = this._tracer.GetLastError(false);
						this._tracer.MsgBox(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						this._tracer.WriteErrors();
						this._closeProgressDlg = false;
					}
					if (lockVersionsFile != null &&	!_result && lockVersionsFile.IsUserAlreadyLock())
						this._project.UnlockVersionsFile();

					if (_result)
						this._project.Tracer.CommonProgress.Position = this._project.Tracer.CommonProgress.Maximum;
					this._tracer.WriteLine (String.Empty, LogLevel.Info);
					if (lastMsg != null && lastMsg.Length > 0)
					{
						this._tracer.WriteLine(lastMsg, LogLevel.Info);
						this._tracer.MsgBox(lastMsg, null, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					}
				}
			}

			private void Finished(object sender, CancelEventArgs e)
			{
				this._tracer.SetButtonClose();
				this._tracer.WriteLine(Const.Messages.Close4Continue, LogLevel.Info);
				if (this._closeProgressDlg)
					this._tracer.DialogResult = DialogResult.OK;
				else
					this._tracer.BlockRollBackUI(false);
			}

			/// <summary>
			/// Writes the versions data back only when the form was accepted; a cancelled form
			/// counts as success. The versions-file lock is released if this user holds it. On
			/// failure, Backup is reset to the saved clone, which is null when no settings existed
			/// before.
			/// </summary>
			private void AfterSettingsChanging()
			{
				_result = false;
				this._closeProgressDlg = true;
				string lastMsg = String.Empty;
				this._project.Tracer.CommonProgress.Maximum = 2;
				Versions vers = this._project.GetVersions(true, false, false);
				try
				{
					this._project.Tracer.CommonProgress.PerformStep();
					if (this._storeToRepository)
					{
						this._project.WriteMessage(AdminConst.StoreRepositoryOptions);
						_result = this._project.SetVersionsToServer(vers, true);
					}
					else
					{
						_result = true;
					}
				}
				catch (System.Threading.ThreadAbortException) 
				{
					lastMsg = Const.Aborted;
					throw ;
				}
				catch (System.Exception ex)
				{
					this._project.Tracer.PushError(ex);
				}
				finally
				{
					this._tracer.BlockRollBackUI(true);
					if (!_result && this._tracer.HasErrors())
					{
						Exception ex = this._tracer.GetLastError(false);
						this._tracer.MsgBox(ex.Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
						this._tracer.WriteErrors();
						this._closeProgressDlg = false;
					}
					FileTransport lockVersionsFile = this._project.GetVersionsFileTransport();
					if (lockVersionsFile != null && lockVersionsFile.IsUserAlreadyLock())
						this._project.UnlockVersionsFile();

					if (_result)
						this._project.Tracer.CommonProgress.Position = this._project.Tracer.CommonProgress.Maximum;
					else
						vers.RepositorySettings.Backup = this._prevSettings;
					this._tracer.WriteLine (String.Empty, LogLevel.Info);
					if (lastMsg != null && lastMsg.Length > 0)
					{
						this._tracer.WriteLine(lastMsg, LogLevel.Info);
						this._tracer.MsgBox(lastMsg, null, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
					}
				}
			}
		}
		
		/// <summary>
		/// Detaches a local project chosen by the user. Its team settings must exist in
		/// D2HTeamInfo\TeamSettings beside the project file and must load, otherwise an error is
		/// shown; the synchronizer is built without a tracer.
		/// </summary>
		private void mnuiDetachLocalProject_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = Const.D2HProjectFilter;
			openFileDialog.FilterIndex = 1;
			openFileDialog.Title = Const.ProjectDetachCaption;
			if (!(openFileDialog.ShowDialog(this) == DialogResult.OK))
				return;
			String projectPath = openFileDialog.FileName;
			// Looking for settings
			String projectDir = Path.GetDirectoryName(projectPath);
			String settingsPath = Path.Combine(projectDir, "D2HTeamInfo\\TeamSettings");
			String projectName = Path.GetFileName(projectPath);
			TransportSettings ts = new TransportSettings ();
			if (!File.Exists (settingsPath) || !ts.Load(settingsPath))
			{
				MessageBox.Show(this, String.Format(Const.ThisIsNotTeamAuthorProject, projectName), Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			ProjectSynchronizer prjSync = new ProjectSynchronizer (projectName, ts, null);
			prjSync.DetachLocalProject(true);
		}

		/// <summary>
		/// Runs the two-step settings edit for the open project.
		/// </summary>
		private void mnuiRepositorySettings_Click(object sender, EventArgs e)
		{
			RepositorySettingsHelper rh = new RepositorySettingsHelper(this._tracer, this._project);
			rh.ChangeRepositorySettings();
		}
	}
}
