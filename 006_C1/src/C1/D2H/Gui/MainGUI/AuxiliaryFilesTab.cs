/*
 * Shows the project's source folders as a tree and, for the selected folder, splits the files that
 * version control contains into two lists: files matching a project document and all others. Init
 * must run first; RefreshView then rereads the source folder properties into _sourceFolders, maps
 * document names to icon bases in _d2hDocuments, rebuilds the tree and reselects a node, whose
 * AfterSelect refills both lists. Whichever list last got focus is marked by HideSelection being
 * false, and its selection drives UpdateCommandState, which enables the toolbar buttons and menu
 * items. The commands act on that selection through _multiAuthor and then redraw each row with
 * RefreshFileItem.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;

using DocToHelp;

using C1.Util.Localization;
using C1.D2H.Multiuser.VersionControl;

namespace C1.D2H.Gui.MainGUI
{
	using DocToHelp = global::DocToHelp; // the engine interop, not the namespace C1.DocToHelp
	public class AuxiliaryFilesTab : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Toolbar message (WM_USER + 30) that the constructor sends to give the toolbar
		/// imageListToolbarDisabled for drawing disabled buttons.
		/// </summary>
		private const int TB_SETDISABLEDIMAGELIST = 0x0400 + 30;

		private System.Windows.Forms.TreeView treeDirs;
		private System.Windows.Forms.ImageList imageListDirTree;
		private System.Windows.Forms.ImageList imageListToolbar;
		private System.Windows.Forms.Panel panRight;
		private System.Windows.Forms.ImageList imageListFileList;
		private FilesGrid lvDocFiles;
		private System.Windows.Forms.Splitter splitterV;
		private System.Windows.Forms.Panel panUp;
		private System.Windows.Forms.Panel panFiles;
		private System.Windows.Forms.Splitter splitterFilesGrid;
		private FilesGrid lvAuxFiles;
		private System.Windows.Forms.Label lAuxGroup;
		private System.Windows.Forms.Label lDocGroup;
		private System.Windows.Forms.Panel panAuxHeader;
		private System.Windows.Forms.Panel panDocHeader;
		private System.Windows.Forms.ContextMenu contextFiles;
		private System.Windows.Forms.MenuItem miMAGetLatest;
		private System.Windows.Forms.MenuItem miMACheckOut;
		private System.Windows.Forms.MenuItem miMAUndoCheckOut;
		private System.Windows.Forms.MenuItem miMACheckIn;
		private System.Windows.Forms.ColumnHeader chAuxName;
		private System.Windows.Forms.ColumnHeader chAuxMUControl;
		private System.Windows.Forms.ColumnHeader chAuxSize;
		private System.Windows.Forms.ColumnHeader chAuxModified;
		private System.Windows.Forms.ColumnHeader chAuxVersion;
		private System.Windows.Forms.ColumnHeader chAuxLastRetrieve;
		private System.Windows.Forms.ColumnHeader chDocName;
		private System.Windows.Forms.ColumnHeader chDocMUControl;
		private System.Windows.Forms.ColumnHeader chDocSize;
		private System.Windows.Forms.ColumnHeader chDocModified;
		private System.Windows.Forms.ColumnHeader chDocVersion;
		private System.Windows.Forms.ColumnHeader chDocLastRetrieve;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ToolBarButton tbSep1;
		private System.Windows.Forms.ToolBarButton tbRefresh;
		private System.Windows.Forms.ToolBarButton tbSep2;
		private System.Windows.Forms.ToolBarButton tbMAGetLatest;
		private System.Windows.Forms.ToolBarButton tbMACheckOut;
		private System.Windows.Forms.ToolBarButton tbMAUndoCheckOut;
		private System.Windows.Forms.ToolBarButton tbMACheckIn;
		private System.Windows.Forms.Panel panToolbarSep;
		private System.Windows.Forms.ToolBarButton tbMAGetLatestProject;
		private System.Windows.Forms.ToolBarButton tbMACheckInProject;
		private System.ComponentModel.IContainer components;

		#region class FilesListItem - helper

		/// <summary>
		/// Summary of the current selection, filled by the parameterless UpdateCommandState and
		/// read by its overload; a new instance starts with IsNewDocument false and both MultiBool
		/// fields Indeterminate, the enum's zero value.
		/// </summary>
		private class CommandState
		{
			/// <summary>
			/// If currently selected files contain at least one untitled document, all 
            /// multi-user commands are disabled.
			/// </summary>
			public bool IsNewDocument;
			/// <summary>
			/// Indeterminate if zero files are selected.
			/// Various if 1+ file selected and:
			/// - at least one is added
			/// - at least one isn't added
			/// </summary>
			public MultiBool VersionControl;
			/// <summary>
			/// Indeterminate if zero files are added.
			/// Various if 1+ file selected and:
			/// - at least one is checked out
			/// - at least one is checked in
			/// </summary>
			public MultiBool CheckOutStatus;
		}

		/// <summary>
		/// Stored in each list item's Tag; InitialImageIndex is the first of a group of four icons,
		/// and GetImageIndex adds 0 to 3 to it for the version control state.
		/// </summary>
		private class FullFileInfo
		{
			internal FileInfo fileInfo;
			internal bool isDocument;
			internal int InitialImageIndex;

			internal FullFileInfo(FileInfo fileInfo, bool isDocument, int initialImageIndex)
			{
				this.fileInfo = fileInfo;
				this.isDocument = isDocument;
				this.InitialImageIndex = initialImageIndex;
			}
		}

		/// <summary>
		/// One instance per list, set as its ListViewItemSorter in the constructor;
		/// lvFiles_ColumnClick sets ColumnIndex and then calls Sort, which calls Compare.
		/// </summary>
		private class FileItemComparer : IComparer
		{
			private int columnIndex;
			private bool sortAscending = true; // revert at every second change
			private AuxiliaryFilesTab _owner;

			public FileItemComparer(AuxiliaryFilesTab owner)
			{
				_owner = owner;
			}

			/// <summary>
			/// Clicking the same column again flips the direction, and a new column starts
			/// ascending. Because columnIndex starts at 0 with ascending true, the first click on
			/// the Name column sorts it descending.
			/// </summary>
			public int ColumnIndex
			{
				set
				{
					if (this.columnIndex == value)
					{
						sortAscending = !sortAscending;
					}
					else
					{
						this.columnIndex = value;
						this.sortAscending = true;
					}
				}
			}

			/// <summary>
			/// Name, size and date columns compare the FileInfo values rather than the displayed
			/// text, so sizes sort numerically (900 before 1000) and not as strings.
			/// </summary>
			public int Compare(object x, object y)
			{
				FullFileInfo x_info = (FullFileInfo)((ListViewItem)x).Tag;
				FullFileInfo y_info = (FullFileInfo)((ListViewItem)y).Tag;
				int result = 0;
				switch (columnIndex)
				{
					case 0 :
						result = String.Compare(x_info.fileInfo.Name, y_info.fileInfo.Name);
						break;
					case 2 :
						result = x_info.fileInfo.Length.CompareTo(y_info.fileInfo.Length);
						break;
					case 3 :
						DateTime x_time = x_info.fileInfo.LastWriteTime;
						result = x_time.CompareTo(y_info.fileInfo.LastWriteTime);
						break;
					case 4 :
						// Version order is decided entirely by the version control project.
						result = _owner._multiAuthor.CompareVersion(x_info.fileInfo.FullName, y_info.fileInfo.FullName);
						break;
					case 5 :
						// When x has no check-in date it sorts first without looking at y; when
						// only y lacks one, y sorts first.
						DateTime? x_lastCheckin = _owner._multiAuthor.GetLastCheckinDate(x_info.fileInfo.FullName);
						if (x_lastCheckin == null)
						{
							result = -1;
						}
						else
						{
							DateTime? y_lastCheckin = _owner._multiAuthor.GetLastCheckinDate(y_info.fileInfo.FullName);
							if (y_lastCheckin == null)
								result = 1;
							else
								result = x_lastCheckin.Value.CompareTo(y_lastCheckin.Value);
						}
						break;
					// Only the Status column reaches this case. It always exists, while the
					// version and date subitems are missing for added files never checked in.
					default :
						string x_text = ((ListViewItem)x).SubItems[columnIndex].Text;
						string y_text = ((ListViewItem)y).SubItems[columnIndex].Text;
						result = String.Compare(x_text, y_text);
						break;
				}
				// Applied after every case, so descending simply negates the ascending result.
				result *= sortAscending ? 1 : -1;
				return result;
			}
		}

		/// <summary>
		/// List view that shows a tooltip with the full Status column text when that text is wider
		/// than the column, and resets the tooltip whenever a header column is resized.
		/// </summary>
		private class FilesGrid : System.Windows.Forms.ListView
		{
			#region Win messages

			internal const int WM_NOTIFY = 0x004E;

			#endregion Win messages

			private const int _toolTipColumn = 1;
			/// <summary>
			/// Header notification code for a changed column, set in the constructor to its ANSI or
			/// Unicode form depending on the system character size.
			/// </summary>
			internal readonly int HDN_ITEMCHANGED;

			private ToolTip _tip;
			private ListViewItem _lastHoverItem;
			/// <summary>
			/// Measured text widths keyed by the text itself, so each distinct status string is
			/// measured only once; entries are added but never removed here.
			/// </summary>
			private Hashtable _textColumnSizes;

			#region ctor

			internal FilesGrid()
			{
				_textColumnSizes = new Hashtable();
				// ANSI OS or UNICODE:
				if (Marshal.SystemDefaultCharSize == 1)
					HDN_ITEMCHANGED = -301;
				else
					HDN_ITEMCHANGED = -321;

				_tip = new ToolTip();
				_tip.InitialDelay = 200;
				_tip.SetToolTip(this, string.Empty);
				// Needed for OnNotifyMessage to be called at all.
				this.SetStyle(ControlStyles.EnableNotifyMessage, true);
			}

			#endregion ctor

			/// <summary>
			/// The header sends its WM_NOTIFY messages to the list view, so header resizes arrive
			/// here; a resize clears the hover state so the hovered item is measured again against
			/// the new width.
			/// </summary>
			protected override void OnNotifyMessage(Message m)
			{
				base.OnNotifyMessage (m);

				if (m.HWnd == this.Handle)
				{
					int msg = m.Msg;
					if (msg == WM_NOTIFY)
					{
						// The lParam points to a Win32 NMHDR, whose fields this struct mirrors in
						// order; only the notification code is read.
						NMHDR nmhdr = (NMHDR)m.GetLParam(typeof(NMHDR));
						if (nmhdr.code == HDN_ITEMCHANGED)
							OnColumnSizeChanged();
					}
				}
			}

			internal struct NMHDR
			{
				public IntPtr hwndFrom;
				public int idFrom;
				public int code;
			}

			/// <summary>
			/// Work happens only when the mouse moves onto a different item (or off all items). The
			/// tip appears when the text is wider than the column width minus 4 pixels: with a
			/// 141-pixel Status column the limit is 137, so text measuring 150 shows a tip and text
			/// measuring 120 does not.
			/// </summary>
			protected override void OnMouseMove(MouseEventArgs e)
			{
				base.OnMouseMove (e);
				ListViewItem item = GetItemAt(e.X, e.Y);
				if (item != _lastHoverItem)
				{
					_tip.SetToolTip(this, string.Empty);
					if (item != null)
					{
						string itemText = item.SubItems[_toolTipColumn].Text;
						object o = _textColumnSizes[itemText];
						float itemWidth;
						if (o == null)
						{
							// calculate
							using (Graphics g = Graphics.FromHwnd(this.Handle))
							{
								itemWidth = g.MeasureString(itemText, this.Font).Width;
							}
							_textColumnSizes[itemText] = itemWidth;
						}
						else
						{
							itemWidth = (float)o;
						}
						int columnWidth = this.Columns[_toolTipColumn].Width - 4;
						if (itemWidth > (float)columnWidth)
						{
							_tip.SetToolTip(this, item.SubItems[_toolTipColumn].Text);
							_tip.Active = true;
						}
					}
					_lastHoverItem = item;
				}
			}

			/// <summary>
			/// Forgetting the last item makes the tip appear again when the mouse comes back onto
			/// the same item.
			/// </summary>
			protected override void OnMouseLeave(EventArgs e)
			{
				InitToolTip();
				base.OnMouseLeave (e);
			}

			private void InitToolTip()
			{
				_tip.SetToolTip(this, string.Empty);
				_lastHoverItem = null;
			}

			private void OnColumnSizeChanged()
			{
				InitToolTip();
			}
		}

		/// <summary>
		/// Indeterminate means no item seen yet, True or False means every item seen so far agreed,
		/// and Various means they differ.
		/// </summary>
		private enum MultiBool
		{
			Indeterminate = 0,
			True = 1,
			False = 2,
			Various = 3,
		}

		#endregion class FilesListItem - helper

		/// <summary>
		/// Set by Init; while it is null, RefreshView and the project routines return early.
		/// </summary>
		private DocToHelp.Application _d2h;
		/// <summary>
		/// Supplies every file's status, version, filter and command; set by Init from its second
		/// argument.
		/// </summary>
		private IVersionControlProject _multiAuthor;
		/// <summary>
		/// Folder entries from the project's source folder properties, combined with the project
		/// file's directory to build the tree.
		/// </summary>
		private StringCollection _sourceFolders;
		private System.Windows.Forms.MenuItem mnuiOpenDocuments;
		private System.Windows.Forms.MenuItem menuItem2;
		private ImageList imageListToolbarDisabled;
		/// <summary>
		/// Maps lowercased document names to icon bases. AddItem2FileList looks up lowercased full
		/// file paths here, so a file goes to the document list only when its full path equals a
		/// document name, ignoring case.
		/// </summary>
		private Hashtable _d2hDocuments;
		/// <summary>
		/// Both stay -1 until the first resize, which splits the panel evenly; afterwards they hold
		/// the heights whose ratio later resizes keep.
		/// </summary>
		private int _oldDocHeight = -1;
		private int _oldAuxHeight = -1;

		/// <summary>
		/// Designer controls must exist before the sorters, tree separator and toolbar image list
		/// are set. Reading toolBar.Handle here creates the toolbar window if it does not exist
		/// yet.
		/// </summary>
		public AuxiliaryFilesTab()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			_sourceFolders = new StringCollection();

			// localize all inherited controls, as well
			C1Localizer.LocalizeInheritedControl(this, components, null);
			// Makes TreeNode.FullPath a relative path, such as Source\Sub, that FillFileList
			// combines with the project directory and RefreshFoldersTree compares with.
			this.treeDirs.PathSeparator = Path.DirectorySeparatorChar.ToString();
			lvDocFiles.ListViewItemSorter = new FileItemComparer(this);
			lvAuxFiles.ListViewItemSorter = new FileItemComparer(this);
			Utils.parentWindow.SendMessage(
				toolBar.Handle, TB_SETDISABLEDIMAGELIST, IntPtr.Zero,
				imageListToolbarDisabled.Handle);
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AuxiliaryFilesTab));
			this.treeDirs = new System.Windows.Forms.TreeView();
			this.imageListDirTree = new System.Windows.Forms.ImageList(this.components);
			this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
			this.splitterV = new System.Windows.Forms.Splitter();
			this.panRight = new System.Windows.Forms.Panel();
			this.panFiles = new System.Windows.Forms.Panel();
			this.lvAuxFiles = new C1.D2H.Gui.MainGUI.AuxiliaryFilesTab.FilesGrid();
			this.chAuxName = new System.Windows.Forms.ColumnHeader();
			this.chAuxMUControl = new System.Windows.Forms.ColumnHeader();
			this.chAuxSize = new System.Windows.Forms.ColumnHeader();
			this.chAuxModified = new System.Windows.Forms.ColumnHeader();
			this.chAuxVersion = new System.Windows.Forms.ColumnHeader();
			this.chAuxLastRetrieve = new System.Windows.Forms.ColumnHeader();
			this.contextFiles = new System.Windows.Forms.ContextMenu();
			this.mnuiOpenDocuments = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.miMAGetLatest = new System.Windows.Forms.MenuItem();
			this.miMACheckOut = new System.Windows.Forms.MenuItem();
			this.miMAUndoCheckOut = new System.Windows.Forms.MenuItem();
			this.miMACheckIn = new System.Windows.Forms.MenuItem();
			this.imageListFileList = new System.Windows.Forms.ImageList(this.components);
			this.panAuxHeader = new System.Windows.Forms.Panel();
			this.lAuxGroup = new System.Windows.Forms.Label();
			this.splitterFilesGrid = new System.Windows.Forms.Splitter();
			this.lvDocFiles = new C1.D2H.Gui.MainGUI.AuxiliaryFilesTab.FilesGrid();
			this.chDocName = new System.Windows.Forms.ColumnHeader();
			this.chDocMUControl = new System.Windows.Forms.ColumnHeader();
			this.chDocSize = new System.Windows.Forms.ColumnHeader();
			this.chDocModified = new System.Windows.Forms.ColumnHeader();
			this.chDocVersion = new System.Windows.Forms.ColumnHeader();
			this.chDocLastRetrieve = new System.Windows.Forms.ColumnHeader();
			this.panDocHeader = new System.Windows.Forms.Panel();
			this.lDocGroup = new System.Windows.Forms.Label();
			this.panUp = new System.Windows.Forms.Panel();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.tbSep1 = new System.Windows.Forms.ToolBarButton();
			this.tbRefresh = new System.Windows.Forms.ToolBarButton();
			this.tbMAGetLatestProject = new System.Windows.Forms.ToolBarButton();
			this.tbMACheckInProject = new System.Windows.Forms.ToolBarButton();
			this.tbSep2 = new System.Windows.Forms.ToolBarButton();
			this.tbMAGetLatest = new System.Windows.Forms.ToolBarButton();
			this.tbMACheckOut = new System.Windows.Forms.ToolBarButton();
			this.tbMAUndoCheckOut = new System.Windows.Forms.ToolBarButton();
			this.tbMACheckIn = new System.Windows.Forms.ToolBarButton();
			this.panToolbarSep = new System.Windows.Forms.Panel();
			this.imageListToolbarDisabled = new System.Windows.Forms.ImageList(this.components);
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
			this.treeDirs.HideSelection = false;
			this.treeDirs.ImageList = this.imageListDirTree;
			this.treeDirs.Location = new System.Drawing.Point(0, 26);
			this.treeDirs.Name = "treeDirs";
			this.treeDirs.SelectedImageIndex = 1;
			this.treeDirs.Size = new System.Drawing.Size(136, 342);
			this.treeDirs.Sorted = true;
			this.treeDirs.TabIndex = 0;
			this.treeDirs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeDirs_KeyDown);
			this.treeDirs.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeFiles_AfterSelect);
			// 
			// imageListDirTree
			// 
			this.imageListDirTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListDirTree.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListDirTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDirTree.ImageStream")));
			this.imageListDirTree.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListToolbar
			// 
			this.imageListToolbar.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListToolbar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
			this.imageListToolbar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitterV
			// 
			this.splitterV.Location = new System.Drawing.Point(136, 26);
			this.splitterV.Name = "splitterV";
			this.splitterV.Size = new System.Drawing.Size(3, 342);
			this.splitterV.TabIndex = 4;
			this.splitterV.TabStop = false;
			// 
			// panRight
			// 
			this.panRight.Controls.Add(this.panFiles);
			this.panRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panRight.Location = new System.Drawing.Point(139, 26);
			this.panRight.Name = "panRight";
			this.panRight.Size = new System.Drawing.Size(709, 342);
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
			this.panFiles.Size = new System.Drawing.Size(709, 342);
			this.panFiles.TabIndex = 19;
			this.panFiles.Resize += new System.EventHandler(this.panFiles_Resize);
			// 
			// lvAuxFiles
			// 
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
			this.lvAuxFiles.Location = new System.Drawing.Point(0, 207);
			this.lvAuxFiles.MultiSelect = false;
			this.lvAuxFiles.Name = "lvAuxFiles";
			this.lvAuxFiles.Size = new System.Drawing.Size(709, 135);
			this.lvAuxFiles.SmallImageList = this.imageListFileList;
			this.lvAuxFiles.TabIndex = 10;
			this.lvAuxFiles.View = System.Windows.Forms.View.Details;
			this.lvAuxFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvAuxFiles_KeyDown);
			this.lvAuxFiles.DoubleClick += new System.EventHandler(OpenDocuments);
			this.lvAuxFiles.SelectedIndexChanged += new System.EventHandler(this.SelectedFileItems_Changed);
			this.lvAuxFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvFiles_ColumnClick);
			this.lvAuxFiles.Enter += new System.EventHandler(this.lvAuxFiles_Enter);
			// 
			// chAuxName
			// 
			this.chAuxName.Text = "Name";
			this.chAuxName.Width = 141;
			// 
			// chAuxMUControl
			// 
			this.chAuxMUControl.Text = "Status";
			this.chAuxMUControl.Width = 141;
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
			this.chAuxVersion.Width = 50;
			// 
			// chAuxLastRetrieve
			// 
			this.chAuxLastRetrieve.Text = "Retrieved from repository";
			this.chAuxLastRetrieve.Width = 136;
			// 
			// contextFiles
			// 
			this.contextFiles.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                          this.mnuiOpenDocuments,
                                                                                          this.menuItem2,
                                                                                          this.miMAGetLatest,
                                                                                          this.miMACheckOut,
                                                                                          this.miMAUndoCheckOut,
                                                                                          this.miMACheckIn});
			this.contextFiles.Popup += new System.EventHandler(this.contextFiles_Popup);
			// 
			// mnuiOpenDocuments
			// 
			this.mnuiOpenDocuments.Index = 0;
			this.mnuiOpenDocuments.Text = "&Open";
			this.mnuiOpenDocuments.Click += new System.EventHandler(OpenDocuments);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "-";
			// 
			// miMAGetLatest
			// 
			this.miMAGetLatest.Index = 2;
			this.miMAGetLatest.Text = "Get Latest &Version";
			this.miMAGetLatest.Click += new System.EventHandler(this.miMUGetLatest_Click);
			// 
			// miMACheckOut
			// 
			this.miMACheckOut.Index = 3;
			this.miMACheckOut.Text = "C&heck Out";
			this.miMACheckOut.Click += new System.EventHandler(this.miMUCheckOut_Click);
			// 
			// miMAUndoCheckOut
			// 
			this.miMAUndoCheckOut.Index = 4;
			this.miMAUndoCheckOut.Text = "Undo Chec&k Out";
			this.miMAUndoCheckOut.Click += new System.EventHandler(this.miMUUndoCheckOut_Click);
			// 
			// miMACheckIn
			// 
			this.miMACheckIn.Index = 5;
			this.miMACheckIn.Text = "Check &In";
			this.miMACheckIn.Click += new System.EventHandler(this.miCheckIn_Click);
			// 
			// imageListFileList
			// 
			this.imageListFileList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListFileList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListFileList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFileList.ImageStream")));
			this.imageListFileList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panAuxHeader
			// 
			this.panAuxHeader.BackColor = System.Drawing.SystemColors.Window;
			this.panAuxHeader.Controls.Add(this.lAuxGroup);
			this.panAuxHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panAuxHeader.Location = new System.Drawing.Point(0, 185);
			this.panAuxHeader.Name = "panAuxHeader";
			this.panAuxHeader.Size = new System.Drawing.Size(709, 22);
			this.panAuxHeader.TabIndex = 12;
			// 
			// lAuxGroup
			// 
			this.lAuxGroup.BackColor = System.Drawing.SystemColors.Window;
			this.lAuxGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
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
			this.splitterFilesGrid.Location = new System.Drawing.Point(0, 182);
			this.splitterFilesGrid.Name = "splitterFilesGrid";
			this.splitterFilesGrid.Size = new System.Drawing.Size(709, 3);
			this.splitterFilesGrid.TabIndex = 11;
			this.splitterFilesGrid.TabStop = false;
			this.splitterFilesGrid.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitterFilesGrid_SplitterMoved);
			// 
			// lvDocFiles
			// 
			this.lvDocFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                     this.chDocName,
                                                     this.chDocMUControl,
                                                     this.chDocSize,
                                                     this.chDocModified,
                                                     this.chDocVersion,
                                                     this.chDocLastRetrieve});
			this.lvDocFiles.ContextMenu = this.contextFiles;
			this.lvDocFiles.Dock = System.Windows.Forms.DockStyle.Top;
			this.lvDocFiles.FullRowSelect = true;
			this.lvDocFiles.Location = new System.Drawing.Point(0, 22);
			this.lvDocFiles.MultiSelect = false;
			this.lvDocFiles.Name = "lvDocFiles";
			this.lvDocFiles.Size = new System.Drawing.Size(709, 160);
			this.lvDocFiles.SmallImageList = this.imageListFileList;
			this.lvDocFiles.TabIndex = 10;
			this.lvDocFiles.View = System.Windows.Forms.View.Details;
			this.lvDocFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvDocFiles_KeyDown);
			this.lvDocFiles.DoubleClick += new System.EventHandler(OpenDocuments); 
			this.lvDocFiles.SelectedIndexChanged += new System.EventHandler(this.SelectedFileItems_Changed);
			this.lvDocFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvFiles_ColumnClick);
			this.lvDocFiles.Enter += new System.EventHandler(this.lvDocFiles_Enter);
			// 
			// chDocName
			// 
			this.chDocName.Text = "Name";
			this.chDocName.Width = 141;
			// 
			// chDocMUControl
			// 
			this.chDocMUControl.Text = "Status";
			this.chDocMUControl.Width = 141;
			// 
			// chDocSize
			// 
			this.chDocSize.Text = "Size";
			this.chDocSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// chDocModified
			// 
			this.chDocModified.Text = "Modified";
			this.chDocModified.Width = 121;
			// 
			// chDocVersion
			// 
			this.chDocVersion.Text = "Version";
			this.chDocVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.chDocVersion.Width = 50;
			// 
			// chDocLastRetrieve
			// 
			this.chDocLastRetrieve.Text = "Retrieved from repository";
			this.chDocLastRetrieve.Width = 136;
			// 
			// panDocHeader
			// 
			this.panDocHeader.BackColor = System.Drawing.SystemColors.Window;
			this.panDocHeader.Controls.Add(this.lDocGroup);
			this.panDocHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panDocHeader.Location = new System.Drawing.Point(0, 0);
			this.panDocHeader.Name = "panDocHeader";
			this.panDocHeader.Size = new System.Drawing.Size(709, 22);
			this.panDocHeader.TabIndex = 13;
			// 
			// lDocGroup
			// 
			this.lDocGroup.BackColor = System.Drawing.SystemColors.Window;
			this.lDocGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.lDocGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lDocGroup.Location = new System.Drawing.Point(0, 0);
			this.lDocGroup.Name = "lDocGroup";
			this.lDocGroup.Size = new System.Drawing.Size(709, 20);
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
                                                                                        this.tbRefresh,
                                                                                        this.tbMAGetLatestProject,
                                                                                        this.tbMACheckInProject,
                                                                                        this.tbSep2,
                                                                                        this.tbMAGetLatest,
                                                                                        this.tbMACheckOut,
                                                                                        this.tbMAUndoCheckOut,
                                                                                        this.tbMACheckIn});
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.imageListToolbar;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(848, 25);
			this.toolBar.TabIndex = 13;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// tbSep1
			// 
			this.tbSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbRefresh
			// 
			this.tbRefresh.ImageIndex = 0;
			this.tbRefresh.Tag = "Refresh";
			this.tbRefresh.ToolTipText = "Refresh View";
			// 
			// tbMAGetLatestProject
			// 
			this.tbMAGetLatestProject.ImageIndex = 1;
			this.tbMAGetLatestProject.Tag = "GetLatestProject";
			this.tbMAGetLatestProject.ToolTipText = "Get Latest Version of the Project and Documents";
			// 
			// tbMACheckInProject
			// 
			this.tbMACheckInProject.ImageIndex = 2;
			this.tbMACheckInProject.Tag = "CheckInProject";
			this.tbMACheckInProject.ToolTipText = "Check Project and Documents In";
			// 
			// tbSep2
			// 
			this.tbSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbMAGetLatest
			// 
			this.tbMAGetLatest.ImageIndex = 3;
			this.tbMAGetLatest.Tag = "Get Latest";
			this.tbMAGetLatest.ToolTipText = "Get Latest Version of the Document from Repository";
			// 
			// tbMACheckOut
			// 
			this.tbMACheckOut.ImageIndex = 4;
			this.tbMACheckOut.Tag = "Checkout";
			this.tbMACheckOut.ToolTipText = "Check Document Out";
			// 
			// tbMAUndoCheckOut
			// 
			this.tbMAUndoCheckOut.ImageIndex = 5;
			this.tbMAUndoCheckOut.Tag = "Undo Checkout";
			this.tbMAUndoCheckOut.ToolTipText = "Undo Document Check Out";
			// 
			// tbMACheckIn
			// 
			this.tbMACheckIn.ImageIndex = 6;
			this.tbMACheckIn.Tag = "Checkin";
			this.tbMACheckIn.ToolTipText = "Check Document In";
			// 
			// panToolbarSep
			// 
			this.panToolbarSep.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.panToolbarSep.Dock = System.Windows.Forms.DockStyle.Top;
			this.panToolbarSep.Location = new System.Drawing.Point(0, 25);
			this.panToolbarSep.Name = "panToolbarSep";
			this.panToolbarSep.Size = new System.Drawing.Size(848, 1);
			this.panToolbarSep.TabIndex = 15;
			// 
			// imageListToolbarDisabled
			// 
			this.imageListToolbarDisabled.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageListToolbarDisabled.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolbarDisabled.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbarDisabled.ImageStream")));
			this.imageListToolbarDisabled.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// AuxiliaryFilesTab
			// 
			this.Controls.Add(this.panRight);
			this.Controls.Add(this.splitterV);
			this.Controls.Add(this.treeDirs);
			this.Controls.Add(this.panToolbarSep);
			this.Controls.Add(this.toolBar);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "AuxiliaryFilesTab";
			this.Size = new System.Drawing.Size(848, 368);
			this.panRight.ResumeLayout(false);
			this.panFiles.ResumeLayout(false);
			this.panAuxHeader.ResumeLayout(false);
			this.panDocHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Always rebuilds the folder tree.
		/// </summary>
		public void RefreshView(bool updateServerVersions, bool refreshSourceFolders)
		{
			RefreshView(updateServerVersions, refreshSourceFolders, true);
		}

		/// <summary>
		/// The order matters: project buttons first, then the server refresh, then the folder list,
		/// then the tree, so that statuses and folders are current before the file lists are
		/// rebuilt by the reselection.
		/// </summary>
		public void RefreshView(bool updateServerVersions, bool refreshSourceFolders, bool refreshFoldersTree)
		{
			if (_d2h == null)
				return;

			try
			{
				this.Cursor = Cursors.WaitCursor;

				if (_multiAuthor != null)
				{
					// The project buttons are enabled only when the operation exists and reports
					// itself as enabled.
					IGetLatestVersion getLatestProjectVersion = _multiAuthor.GetProjectOperation<IGetLatestVersion>(false);
					tbMAGetLatestProject.Enabled = (getLatestProjectVersion != null) && getLatestProjectVersion.Enabled;

					ICheckIn checkInProject = _multiAuthor.GetProjectOperation<ICheckIn>(false);
					tbMACheckInProject.Enabled = (checkInProject != null) && checkInProject.Enabled;
				}

				if (updateServerVersions && _multiAuthor != null)
				{
					_multiAuthor.Refresh(this.FindForm(), true, false);
				}

				// Also runs when the list is still empty, for example on the first refresh after
				// Init.
				if (refreshSourceFolders || _sourceFolders.Count == 0)
				{
					ReCreateSourceFoldersLists();
				}

				// Without a tree rebuild the current node is simply reselected so its files are
				// read again.
				TreeNode node = treeDirs.SelectedNode;
				if (refreshFoldersTree)
				{
					CreateD2HDocumentsList();
					node = RefreshFoldersTree();
				}
				{
					if (node == null)
						node = treeDirs.TopNode;
					// Setting SelectedNode to the node it already holds raises no AfterSelect, so
					// clearing it first forces treeFiles_AfterSelect to refill the file lists.
					treeDirs.SelectedNode = null;
					treeDirs.Select();
					treeDirs.SelectedNode = node;
				}
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		#region handlers

		/// <summary>
		/// Expand and collapse actions do not change the listed folder and are ignored. A null node
		/// leaves both lists empty.
		/// </summary>
		private void treeFiles_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (e.Action == TreeViewAction.Expand || e.Action == TreeViewAction.Collapse)
				return;

			if (e.Node != null && !e.Node.IsExpanded)
				e.Node.Expand();
			
			FillFileList(e.Node != null ? e.Node.FullPath : null);
			UpdateCommandState();
		}
 
		#endregion handlers

		/// <summary>
		/// Clears the tree and lists first so nothing from a previous project stays visible. If d2h
		/// is not the engine's Application, _d2h becomes null and _multiAuthor keeps its old value;
		/// RefreshView must be called afterwards to fill the view.
		/// </summary>
		public void Init(object d2h, object multiAuthor)
		{
            Clear();

            _d2h = d2h as DocToHelp.Application;
			if (_d2h == null)
				return;

			_multiAuthor = multiAuthor as IVersionControlProject;
		}

		/// <summary>
		/// Heights available for the lists exclude the splitter and both headers. With a 342-pixel
		/// panel, a 3-pixel splitter and two 22-pixel headers, 295 pixels remain and the first
		/// resize gives the document list 147. If the saved heights are 147 and 148 and the panel
		/// grows to 442, the document list gets 395 * 147 / 295 = 196, and the fill-docked aux list
		/// takes the rest.
		/// </summary>
		private void panFiles_Resize(object sender, System.EventArgs e)
		{
			if(panFiles.Height <= 0)
				return;
			if(panFiles.Height > 0 && _oldDocHeight == -1 && _oldAuxHeight == -1)
				lvDocFiles.Height = (panFiles.Height - splitterFilesGrid.Height - panDocHeader.Height - panAuxHeader.Height) / 2;
			else if(_oldDocHeight > 0 && _oldAuxHeight > 0)
				lvDocFiles.Height = (panFiles.Height - splitterFilesGrid.Height - panDocHeader.Height - panAuxHeader.Height) * _oldDocHeight / (_oldDocHeight + _oldAuxHeight);

			_oldDocHeight = lvDocFiles.Height;
			_oldAuxHeight = lvAuxFiles.Height;

			this.Update();
		}

		/// <summary>
		/// Stores the heights the user chose so later resizes keep that ratio.
		/// </summary>
		private void splitterFilesGrid_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			if(panFiles.Height <= 0)
				return;

			_oldDocHeight = lvDocFiles.Height;
			_oldAuxHeight = lvAuxFiles.Height;
		}

		#region public Commands

		private void miMUGetLatest_Click(object sender, System.EventArgs e)
		{
			MAGetLatestActionExecute();
		}

		private void miMUCheckOut_Click(object sender, System.EventArgs e)
		{
			MACheckOutActionExecute();
		}

		private void miMUUndoCheckOut_Click(object sender, System.EventArgs e)
		{
			MAUndoCheckOutActionExecute();
		}

		private void miCheckIn_Click(object sender, System.EventArgs e)
		{
			MACheckInActionExecute();
		}

		/// <summary>
		/// These properties report the toolbar state last set by UpdateCommandState.
		/// </summary>
		public bool CanDocumentsGetLatestVesion { get { return tbMAGetLatest.Enabled; } }
		/// <summary>
		/// Both lists have MultiSelect off, so the loop handles at most one item. The row and the
		/// command state are refreshed after the operation because the file's status may have
		/// changed.
		/// </summary>
		public void MAGetLatestActionExecute()
		{
			ListView.SelectedListViewItemCollection items = GetSelectedFileItems();
			if (items == null)
				return;
			foreach (ListViewItem item in items)
			{
				FullFileInfo info = item.Tag as FullFileInfo;
				_multiAuthor.ExecuteFileOperation<IGetLatestVersion>(this.ParentForm, info.fileInfo.FullName, true);

				RefreshFileItem(item);
				UpdateCommandState();
			}
		}

		public bool CanDocumentsCheckOut { get { return tbMACheckOut.Enabled; } }
		public void MACheckOutActionExecute()
		{
			ListView.SelectedListViewItemCollection items = GetSelectedFileItems();
			if (items == null)
				return;
			foreach (ListViewItem item in items)
			{
				FullFileInfo info = item.Tag as FullFileInfo;
				_multiAuthor.ExecuteFileOperation<ICheckOut>(this.ParentForm, info.fileInfo.FullName, true);
				RefreshFileItem(item);
				UpdateCommandState();
			}
		}

		public bool CanDocumentsUndoCheckOut { get { return tbMAUndoCheckOut.Enabled; } }
		public void MAUndoCheckOutActionExecute()
		{
			ListView.SelectedListViewItemCollection items = GetSelectedFileItems();
			if (items == null)
				return;
			foreach (ListViewItem item in items)
			{
				FullFileInfo info = item.Tag as FullFileInfo;
				// Unlike the other commands, the row is redrawn only when the operation reports
				// success.
				bool execResult = _multiAuthor.ExecuteFileOperation<IUndoCheckOut>(this.ParentForm, info.fileInfo.FullName, true);
				if (execResult)
				{
					RefreshFileItem(item);
					UpdateCommandState();
				}
			}
		}


		public bool CanDocumentsCheckIn { get { return tbMACheckIn.Enabled; } }
		/// <summary>
		/// An item from the document list checks in the whole project with its documents instead of
		/// the single file; an item from the aux list is checked in on its own.
		/// </summary>
		public void MACheckInActionExecute()
		{
			ListView.SelectedListViewItemCollection items = GetSelectedFileItems();
			if (items == null)
				return;
			foreach (ListViewItem item in items)
			{
				FullFileInfo info = item.Tag as FullFileInfo;
				if (item.ListView == lvDocFiles)
				{
					CheckInProject();
					// CheckInProject checks in all project and document files - no action for
					// other selected items is necessary
					break;
				}
				else
				{
					_multiAuthor.ExecuteFileOperation<ICheckIn>(this.ParentForm, info.fileInfo.FullName, true);
					RefreshFileItem(item);
					UpdateCommandState();
				}
			}
		}
		#endregion public Commands

		#region toolbar handlers

		/// <summary>
		/// Buttons are matched by reference. Refresh asks the server for new state but does not
		/// reread the source folder properties.
		/// </summary>
		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button == tbRefresh)
			{
				RefreshView(true, false);
			}
			else if (e.Button == tbMAGetLatestProject)
			{
				GetLatestProjectVersion();
			}
			else if (e.Button == tbMACheckInProject)
			{
				CheckInProject();
			}
			else if (e.Button == tbMAGetLatest)
			{
				MAGetLatestActionExecute();
			}
			else if (e.Button == tbMACheckOut)
			{
				MACheckOutActionExecute();
			}
			else if (e.Button == tbMAUndoCheckOut)
			{
				MAUndoCheckOutActionExecute();
			}
			else if (e.Button == tbMACheckIn)
			{
				MACheckInActionExecute();
			}
		}

		#endregion toolbar handlers

		#region multi-user routines

		/// <summary>
		/// Errors are shown in a message box and reported as false; the project COM reference is
		/// released in finally whether or not the call succeeded.
		/// </summary>
		private bool GetLatestProjectVersion()
		{
			if (_d2h == null)
				return false;
			
			Project project = null;
			try
			{
				project = _d2h.ActiveProject;
				return project.GetLatestVersion();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, D2HConst.D2HProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				C1.Util.Com.ReleaseProject(ref project);
			}
		}

		/// <summary>
		/// Checks in the project with its documents. Errors and the COM release are handled the
		/// same way as in GetLatestProjectVersion.
		/// </summary>
		private bool CheckInProject()
		{
			if (_d2h == null)
				return false;
			
			Project project = null;
			try
			{
				project = _d2h.ActiveProject;
				return project.CheckIn();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, D2HConst.D2HProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			finally
			{
				C1.Util.Com.ReleaseProject(ref project);
			}
		}

		/// <summary>
		/// Folds the selection into a CommandState. For example, if the first item is under version
		/// control, VersionControl becomes True; if the next one is not, it becomes Various and the
		/// loop stops, since no command applies to a mixed selection. With no selection, every
		/// field keeps its default and all file commands end up disabled.
		/// </summary>
		private void UpdateCommandState()
		{
			ListView.SelectedListViewItemCollection selectedItems = GetSelectedFileItems();

			CommandState state = new CommandState();
			if(selectedItems != null && selectedItems.Count > 0)
			{
				foreach (ListViewItem item in selectedItems)
				{
					FullFileInfo info = (FullFileInfo)item.Tag;
					
					// Any item that version control reports as added marks the whole selection as
					// new.
					if (state.IsNewDocument == false &&
						_multiAuthor.IsAdded(info.fileInfo.FullName))
						state.IsNewDocument = true;
					
					bool contains = _multiAuthor.Contains(info.fileInfo.FullName);
					switch (state.VersionControl)
					{
						case MultiBool.Indeterminate:
							state.VersionControl = contains ? MultiBool.True : MultiBool.False;
							break;
						case MultiBool.True:if (!contains) state.VersionControl = MultiBool.Various; break;
						case MultiBool.False:if (contains) state.VersionControl = MultiBool.Various; break;
					}
					if (state.VersionControl == MultiBool.Various) break;

					bool checkedOut = _multiAuthor.IsCheckedOutByAnotherUser(info.fileInfo.FullName)
						|| _multiAuthor.IsCheckedOutByCurrentUser(info.fileInfo.FullName);
					switch (state.CheckOutStatus)
					{
						case MultiBool.Indeterminate:
							state.CheckOutStatus = checkedOut ? MultiBool.True : MultiBool.False;
							break;
						case MultiBool.True:if (!checkedOut) state.CheckOutStatus = MultiBool.Various; break;
						case MultiBool.False:if (checkedOut) state.CheckOutStatus = MultiBool.Various; break;
					}
				}
			}
			UpdateCommandState(state);
		}

		/// <summary>
		/// For a new (added) selection only Check In can be enabled, and only when every item is
		/// under version control. Otherwise the four file commands are all enabled when
		/// VersionControl is True and all disabled for Indeterminate, False or Various.
		/// </summary>
		private void UpdateCommandState(CommandState state)
		{
			if (state.IsNewDocument)
			{
				tbMACheckOut.Enabled = tbMAUndoCheckOut.Enabled = tbMAGetLatest.Enabled = miMAGetLatest.Enabled
					= miMAUndoCheckOut.Enabled = miMACheckOut.Enabled = false;
				miMACheckIn.Enabled = false;
				tbMACheckIn.Enabled = miMACheckIn.Enabled = state.VersionControl == MultiBool.True;
				return;
			}
			switch (state.VersionControl)
			{
				case MultiBool.Indeterminate:
				case MultiBool.False:
				case MultiBool.Various:
					miMAGetLatest.Enabled = false;
					miMAUndoCheckOut.Enabled = false;
					miMACheckOut.Enabled = false;
					miMACheckIn.Enabled = false;
					tbMAGetLatest.Enabled = false;
					tbMAUndoCheckOut.Enabled = false;
					tbMACheckOut.Enabled = false;
					tbMACheckIn.Enabled = false;
					break;
				case MultiBool.True:
					miMAGetLatest.Enabled = true;
					tbMAUndoCheckOut.Enabled = miMAUndoCheckOut.Enabled = true;
					tbMACheckOut.Enabled = miMACheckOut.Enabled = true;
					miMACheckIn.Enabled = true;
					tbMAGetLatest.Enabled = true;
					tbMACheckIn.Enabled = true;
					break;
			}
		}

		#endregion multi-user routines

		#region extended list handlers

		private void SelectedFileItems_Changed(object sender, System.EventArgs e)
		{
			UpdateCommandState();
		}

		/// <summary>
		/// HideSelection is false only on the list that last got focus (see the Enter handlers);
		/// the document list is checked first. Returns null when that list has nothing selected, or
		/// when neither list has been focused yet, since a ListView starts with HideSelection true.
		/// </summary>
		private ListView.SelectedListViewItemCollection GetSelectedFileItems()
		{
			if (!lvDocFiles.HideSelection)
			{
				if (lvDocFiles.SelectedItems.Count > 0)
					return lvDocFiles.SelectedItems;
			}
			else if (!lvAuxFiles.HideSelection)
			{
				if (lvAuxFiles.SelectedItems.Count > 0)
					return lvAuxFiles.SelectedItems;
			}
			return null;
		}

		/// <summary>
		/// Set ColumnIndex before sorting so that a repeated click on the same column reverses the
		/// order.
		/// </summary>
		private void lvFiles_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			((FileItemComparer)((ListView)sender).ListViewItemSorter).ColumnIndex = e.Column;
			((ListView)sender).Sort();
		}

		/// <summary>
		/// Marks this list as active for GetSelectedFileItems and hides the other list's selection.
		/// </summary>
		private void lvDocFiles_Enter(object sender, System.EventArgs e)
		{
			lvDocFiles.HideSelection = false;
			lvAuxFiles.HideSelection = true;
			UpdateCommandState();
		}

		private void lvAuxFiles_Enter(object sender, System.EventArgs e)
		{
			lvAuxFiles.HideSelection = false;
			lvDocFiles.HideSelection = true;
			UpdateCommandState();
		}

		/// <summary>
		/// Tab moves from the tree to the document list and Shift+Tab moves to the aux list; the
		/// first item is selected if none is, so the commands have a target.
		/// </summary>
		private void treeDirs_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Tab)
				return;

			if (e.Modifiers == 0)
			{
				if (lvDocFiles.SelectedItems.Count == 0 && lvDocFiles.Items.Count > 0)
					lvDocFiles.Items[0].Selected = true;
				lvDocFiles.Select();
				return;
			}
			if (e.Modifiers == Keys.Shift)
			{
				if (lvAuxFiles.SelectedItems.Count == 0 && lvAuxFiles.Items.Count > 0)
					lvAuxFiles.Items[0].Selected = true;
				lvAuxFiles.Select();
			}
		}

		/// <summary>
		/// Tab continues to the aux list and Shift+Tab returns to the tree.
		/// </summary>
		private void lvDocFiles_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Tab)
				return;

			if (e.Modifiers == 0)
			{
				if (lvAuxFiles.SelectedItems.Count == 0 && lvAuxFiles.Items.Count > 0)
					lvAuxFiles.Items[0].Selected = true;
				lvAuxFiles.Select();
				return;
			}
			if (e.Modifiers == Keys.Shift)
			{
				treeDirs.Select();
			}
		}

		/// <summary>
		/// Tab wraps to the tree and Shift+Tab goes back to the document list.
		/// </summary>
		private void lvAuxFiles_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Tab)
				return;

			if (e.Modifiers == 0)
			{
				treeDirs.Select();
				return;
			}
			if (e.Modifiers == Keys.Shift)
			{
				if (lvDocFiles.SelectedItems.Count == 0 && lvDocFiles.Items.Count > 0)
					lvDocFiles.Items[0].Selected = true;
				lvDocFiles.Select();
			}
		}

		#endregion extended list handlers

		#region document list handlers

		public void Clear()
		{
			treeDirs.Nodes.Clear();
			lvDocFiles.Items.Clear();
			lvAuxFiles.Items.Clear();
		}

		/// <summary>
		/// Each property holds a semicolon-separated list; spaces and semicolons are trimmed from
		/// the ends before splitting, so " a;b; " yields a and b. An empty inner entry, as in
		/// "a;;b", is kept as an empty string, and combining it with the project directory gives
		/// that directory itself.
		/// </summary>
		public void ReCreateSourceFoldersLists()
		{
			if (_d2h == null)
				return;

			Project project = _d2h.ActiveProject;
			_sourceFolders.Clear();
			
			string[] sourceKeys = new string[] {
												   "HTMLSourceFolder",
                                                   "WordSourceFolder",
                                                   "XmlSourceFolder"};
			foreach (string sourceKey in sourceKeys)
			{
				string folders = (string)project.Properties(sourceKey, (short)8);
				if (folders.Length > 0)
				{
                    folders = folders.Trim(new char[] {' ', ';'});
					_sourceFolders.AddRange(folders.Split(';'));
				}
			}

			C1.Util.Com.ReleaseProject(ref project);
		}

		/// <summary>
		/// Icon bases are spaced four apart (0, 4, 8, 12, 16, with 20 for aux files) because
		/// GetImageIndex adds 0 to 3. Hashtable.Add throws if two documents share a name ignoring
		/// case.
		/// </summary>
		private void CreateD2HDocumentsList()
		{
			if (_d2hDocuments == null)
				_d2hDocuments = new Hashtable();
			else
				_d2hDocuments.Clear();

			Project project = _d2h.ActiveProject;
			if (project != null)
			{
				Documents documents = project.Documents;
				int imageIndex;
				foreach (Document document in documents)
				{
					imageIndex = 0;
					switch (document.Type)
					{
                        case (SourceTypes) SourceMapType.HTML:
                        case (SourceTypes) SourceMapType.MSWord:
							imageIndex = 0;
							break;
                        case (SourceTypes) SourceMapType.XML:
							imageIndex = document.SingleTopic ? 4 : 8;
							break;
                        case (SourceTypes) SourceMapType.Document:
							imageIndex = 12;
							break;
                        case (SourceTypes) SourceMapType.IndexDocument:
							imageIndex = 16;
							break;
					}
					_d2hDocuments.Add(document.Name.ToLower(), imageIndex);
				}

				C1.Util.Com.ReleaseDocuments(ref documents);
				C1.Util.Com.ReleaseProject(ref project);
			}
		}

		/// <summary>
		/// Remembers the selected path as text, because the rebuild discards all nodes. It returns
		/// the new node with the same path (the last match across folders wins), otherwise TopNode,
		/// or null when the tree is empty.
		/// </summary>
		private TreeNode RefreshFoldersTree()
		{
            string nodePath = string.Empty;
			if (treeDirs.SelectedNode != null)
				nodePath = treeDirs.SelectedNode.FullPath;

			Project project = _d2h.ActiveProject;
			if (project == null)
				return null;
			// Source folders are resolved against the directory containing the project file.
			FileInfo fi = new FileInfo(project.Path);
			C1.Util.Com.ReleaseProject(ref project);

			treeDirs.BeginUpdate();
			
			treeDirs.Nodes.Clear();
			TreeNode expandedNode = null, selectedNode;
			foreach(string folder in _sourceFolders)
			{
				selectedNode = RefreshFoldersTree(null, fi.DirectoryName, folder, nodePath);
				if (selectedNode != null)
					expandedNode = selectedNode;
			}

			treeDirs.EndUpdate();

			if (expandedNode == null && treeDirs.Nodes.Count > 0)
				expandedNode = treeDirs.TopNode;

			return expandedNode;
		}

		/// <summary>
		/// Builds one folder and its subfolders depth-first. The root node's text is the source
		/// folder entry itself, so a subfolder's FullPath looks like Source\Sub, relative to the
		/// project directory. Folders that do not exist are skipped. Any exception, such as a
		/// directory that cannot be listed, ends this branch silently and keeps any nodes already
		/// added. A matching descendant takes precedence over the node itself.
		/// </summary>
		private TreeNode RefreshFoldersTree(TreeNode parent, string parentDirectoryFullPath, string folder, string selectedNodePath)
		{
			TreeNode expandNode = null;
			
			try
			{
				string fullPath = Path.Combine(parentDirectoryFullPath, folder);

				DirectoryInfo di = new DirectoryInfo(fullPath);
				if (!di.Exists)
					return null;

				DirectoryInfo[] dis = di.GetDirectories();

				TreeNode node = new TreeNode(folder, 0, 1);
				if (parent == null)
					treeDirs.Nodes.Add(node);
				else
					parent.Nodes.Add(node);
				
				TreeNode childNode;
				foreach(DirectoryInfo directoryInfo in dis)
				{
					childNode = RefreshFoldersTree(node, fullPath, directoryInfo.Name, selectedNodePath);
					if (childNode != null)
						expandNode = childNode;
				}
				if (expandNode == null && String.Compare(node.FullPath, selectedNodePath, true) == 0)
					expandNode = node;
			}
			catch
			{
			}
			return expandNode;
		}

		#endregion document list handers

		#region files list handlers

		/// <summary>
		/// Lists only the top-level files of the folder, not its subfolders, and leaves both lists
		/// empty for a null path. BeginUpdate and EndUpdate bracket the rebuild, and EndUpdate and
		/// the cursor reset run in finally even if reading the directory throws.
		/// </summary>
		private void FillFileList(string folderPath)
		{
			this.Cursor = Cursors.WaitCursor;

			lvDocFiles.BeginUpdate();
			lvAuxFiles.BeginUpdate();

			lvDocFiles.Items.Clear();
			lvAuxFiles.Items.Clear();
			try
			{
				if (folderPath != null)
				{
					// Files come from the selected tree folder only, resolved against the project
					// file's directory in the same way the tree was built.
					Project project = _d2h.ActiveProject;
					string projectDir = new FileInfo(project.Path).DirectoryName;
					C1.Util.Com.ReleaseProject(ref project);
					string[] allFiles = Directory.GetFiles(Path.Combine(projectDir, folderPath));
					foreach (string path in allFiles)
					{
						FileInfo file = new FileInfo(path);
						AddItem2FileList(file);
					}

					// The list that was active keeps priority when it has items; otherwise the
					// other list is used. When neither list has been focused yet, the document
					// list is preferred. Select gives focus, which runs that list's Enter handler
					// and so marks it active.
					ListView listToSelect = lvAuxFiles;
					// select first item in appropriated list
					if (!lvDocFiles.HideSelection) // last selected - attached document files
					{                                  
						if (lvDocFiles.Items.Count > 0)
						{
							listToSelect = lvDocFiles;
							lvDocFiles.Items[0].Selected = true;
						}
						else if (lvAuxFiles.Items.Count > 0)
							lvAuxFiles.Items[0].Selected = true;
					}
					else if (!lvAuxFiles.HideSelection) // auxiliary files
					{
						if (lvAuxFiles.Items.Count > 0)
							lvAuxFiles.Items[0].Selected = true;
						else if (lvDocFiles.Items.Count > 0)
						{
							listToSelect = lvDocFiles;
							lvDocFiles.Items[0].Selected = true;
						}
					}
					else if (lvDocFiles.Items.Count > 0) // last selected - attached document files
					{                                  
						listToSelect = lvDocFiles;
						lvDocFiles.Items[0].Selected = true;
					}
					else if (lvAuxFiles.Items.Count > 0)
						lvAuxFiles.Items[0].Selected = true;

					listToSelect.Select();
				}
			}
			finally
			{
				lvDocFiles.EndUpdate();
				lvAuxFiles.EndUpdate();
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Files that version control does not contain are not shown at all. A document entry whose
		/// stored value is not an int falls back to icon base 0.
		/// </summary>
		private void AddItem2FileList(FileInfo file)
		{
			if (!_multiAuthor.Contains(file.FullName))
				return;

			bool isAuxilaryFile = true;
			int initialImageIndex = 20;
			string fullName = file.FullName.ToLower();
			if (_d2hDocuments.ContainsKey(fullName))
			{
				isAuxilaryFile = false;
				object o = _d2hDocuments[fullName];
				if (o == null || !(o is Int32))
					initialImageIndex = 0;
				else
					initialImageIndex = (Int32)o;
			}

			ListViewItem item = CreateListItem(file, isAuxilaryFile, initialImageIndex);
			if (isAuxilaryFile)
				lvAuxFiles.Items.Add(item);
			else
				lvDocFiles.Items.Add(item);
		}

		private ListViewItem CreateListItem(FileInfo file, bool isAuxilaryFile, int initialImageIndex)
		{
			ListViewItem item = new ListViewItem();
			// The flag is inverted here, because FullFileInfo records whether the file is a
			// document.
			item.Tag = new FullFileInfo(file, !isAuxilaryFile, initialImageIndex);
			RefreshFileItem(item);
			return item;
		}

		/// <summary>
		/// Rebuilds all columns in header order: Status, Size, Modified, then Version and
		/// Retrieved. Size and time come from the stored FileInfo, which caches them once read.
		/// </summary>
		private void RefreshFileItem(ListViewItem item)
		{
			FullFileInfo info = (FullFileInfo)(item.Tag);

			item.SubItems.Clear();
			item.Text		= info.fileInfo.Name;
			item.ImageIndex	= GetImageIndex(info.InitialImageIndex, info.fileInfo.FullName);
			item.SubItems.Add(_multiAuthor.GetStatusString(info.fileInfo.FullName));
				item.SubItems.Add(info.fileInfo.Length.ToString()); // size
				item.SubItems.Add(info.fileInfo.LastWriteTime.ToString());//Modified
				// Files reported as added are not yet checked in and get no version and retrieval
				// columns, so their items have four subitems and all others have six.
				if (!_multiAuthor.IsAdded(info.fileInfo.FullName))
				{
					item.SubItems.Add(_multiAuthor.GetVersionString(info.fileInfo.FullName));//version
					item.SubItems.Add(Convert.ToString(_multiAuthor.GetLastCheckinDate(info.fileInfo.FullName)));//Last Retrieve
				}
		}

		/// <summary>
		/// Adds 1 for added, 2 for checked out by the current user and 3 for checked out by another
		/// user, in that priority. For example, a single-topic XML document (base 4) checked out by
		/// the current user shows icon 6.
		/// </summary>
		private int GetImageIndex(int initialImageIndex, string fullPath)
		{
			int muModification = 0;
			if (_multiAuthor.IsAdded(fullPath))
				muModification = 1;
			else if (_multiAuthor.IsCheckedOutByCurrentUser(fullPath))
				muModification = 2;
			else if (_multiAuthor.IsCheckedOutByAnotherUser(fullPath))
				muModification = 3;
			return initialImageIndex + muModification;
		}

		/// <summary>
		/// Files that version control does not allow to be opened are skipped. Documents open in
		/// the engine, and other files open through the shell with the program associated with
		/// them. The row is redrawn afterwards because opening may change its status.
		/// </summary>
		private void OpenDocuments(ListView.SelectedListViewItemCollection items)
		{
			foreach(ListViewItem item in items)
			{
				FullFileInfo info = item.Tag as FullFileInfo;
				if (info != null && _multiAuthor.CanOpen(info.fileInfo.FullName))
				{
					if (info.isDocument)
						_d2h.OpenDocument(info.fileInfo.FullName);
					else
						Process.Start(info.fileInfo.FullName);
					RefreshFileItem(item);
				}
			}
			UpdateCommandState();
		}

		/// <summary>
		/// Shared by double-click on either list and the Open menu item.
		/// </summary>
		private void OpenDocuments(object sender, System.EventArgs e)
		{
			ListView.SelectedListViewItemCollection selectedItems = GetSelectedFileItems();
			if (selectedItems == null)
				return;

			OpenDocuments(selectedItems);
		}

		/// <summary>
		/// Only Open is set here; the version control items are kept current by UpdateCommandState.
		/// </summary>
		private void contextFiles_Popup(object sender, System.EventArgs e)
		{
			ListView.SelectedListViewItemCollection selectedItems = GetSelectedFileItems();
			mnuiOpenDocuments.Enabled = (selectedItems != null);
		}

		#endregion files list handers
	}
}
