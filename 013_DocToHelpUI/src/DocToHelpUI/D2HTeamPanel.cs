/*
 * Shows a project's version-controlled files in a tree grid with a log pane below it, and runs
 * team operations on them from a context menu. The host sets Project, which the panel hands to the
 * grid while subscribing to project and provider events that either refresh everything through
 * RefreshData or update single files. CanRefresh can hold a refresh back until it is allowed.
 * Opening the menu asks the team for each operation on the current selection to decide which items
 * show and which are enabled, and a click runs that operation on the whole project, on the
 * selected paths or on one file. Column and filter settings load on first layout or after the
 * project file name changes, and are saved when the project saves its changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using C1.D2H;
using C1.D2H.Multiuser;
using C1.D2H.Multiuser.VersionControl;
using C1.Win.C1SpellChecker;
using C1.Win.C1FlexGrid;
using C1.Util;

namespace DocToHelpUI
{
	/// <summary>
	/// Keeps the panel out of the designer toolbox; it is built in code and placed by the host.
	/// </summary>
	[ToolboxItem(false)]
	public class D2HTeamPanel : BorderedUserControl
	{
		#region Designer part
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private ContextMenuStrip _contextMenu;
		private ToolStripMenuItem _itemOpen;
		private ToolStripSeparator _itemTeam;
		private ToolStripMenuItem _itemGetLatest;
		private ToolStripMenuItem _itemCheckOut;
		private ToolStripMenuItem _itemUndoCheckOut;
		private ToolStripMenuItem _itemCheckIn;
		private ToolStripSeparator _itemView;
		private ToolStripMenuItem _itemRefresh;
		private ToolStripMenuItem _itemColumns;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem _itemDocuments;
		private ToolStripMenuItem _itemAuxiliary;
		private ToolStripSeparator _sepCols;
		#endregion

		/// <summary>
		/// Menu items get no individual Click handlers here; the constructor routes every click
		/// through _contextMenu_ItemClicked, and the Opening handler sets visibility and enabled
		/// state each time the menu opens.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this._itemOpen = new System.Windows.Forms.ToolStripMenuItem();
			this._itemTeam = new System.Windows.Forms.ToolStripSeparator();
			this._itemGetLatest = new System.Windows.Forms.ToolStripMenuItem();
			this._itemGetSpecificVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tssCheckOut = new System.Windows.Forms.ToolStripSeparator();
			this._itemCheckOut = new System.Windows.Forms.ToolStripMenuItem();
			this._itemLockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._itemUnlockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._itemUndoCheckOut = new System.Windows.Forms.ToolStripMenuItem();
			this._itemCheckIn = new System.Windows.Forms.ToolStripMenuItem();
			this.tssTools = new System.Windows.Forms.ToolStripSeparator();
			this._itemViewPendingChangesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._itemCompareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._itemViewHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._itemPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._itemView = new System.Windows.Forms.ToolStripSeparator();
			this._itemRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this._itemDocuments = new System.Windows.Forms.ToolStripMenuItem();
			this._itemAuxiliary = new System.Windows.Forms.ToolStripMenuItem();
			this._sepCols = new System.Windows.Forms.ToolStripSeparator();
			this._itemColumns = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this._itemOnlyPendingChanges = new System.Windows.Forms.ToolStripMenuItem();
			this._contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// _contextMenu
			// 
			this._contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._itemOpen,
            this._itemTeam,
            this._itemGetLatest,
            this._itemGetSpecificVersionToolStripMenuItem,
            this.tssCheckOut,
            this._itemCheckOut,
            this._itemLockToolStripMenuItem,
            this._itemUnlockToolStripMenuItem,
            this._itemUndoCheckOut,
            this._itemCheckIn,
            this.tssTools,
            this._itemViewPendingChangesToolStripMenuItem,
            this._itemCompareToolStripMenuItem,
            this._itemViewHistoryToolStripMenuItem,
            this._itemPropertiesToolStripMenuItem,
            this._itemView,
            this._itemRefresh,
            this._itemDocuments,
            this._itemAuxiliary,
            this._itemOnlyPendingChanges,
            this._sepCols,
            this._itemColumns});
			this._contextMenu.Name = "_contextMenu";
			this._contextMenu.Size = new System.Drawing.Size(226, 430);
			// 
			// _itemOpen
			// 
			this._itemOpen.Image = global::DocToHelpUI.Properties.Resources.OpenDoc;
			this._itemOpen.Name = "_itemOpen";
			this._itemOpen.Size = new System.Drawing.Size(225, 22);
			this._itemOpen.Text = "Open";
			// 
			// _itemTeam
			// 
			this._itemTeam.Name = "_itemTeam";
			this._itemTeam.Size = new System.Drawing.Size(222, 6);
			// 
			// _itemGetLatest
			// 
			this._itemGetLatest.Image = global::DocToHelpUI.Properties.Resources.getlatestversion_16x16;
			this._itemGetLatest.Name = "_itemGetLatest";
			this._itemGetLatest.Size = new System.Drawing.Size(225, 22);
			this._itemGetLatest.Text = "Get Latest Version";
			// 
			// _itemGetSpecificVersionToolStripMenuItem
			// 
			this._itemGetSpecificVersionToolStripMenuItem.Image = global::DocToHelpUI.Properties.Resources.getspecificversion_16x16;
			this._itemGetSpecificVersionToolStripMenuItem.Name = "_itemGetSpecificVersionToolStripMenuItem";
			this._itemGetSpecificVersionToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this._itemGetSpecificVersionToolStripMenuItem.Text = "Get Specific Version...";
			// 
			// tssCheckOut
			// 
			this.tssCheckOut.Name = "tssCheckOut";
			this.tssCheckOut.Size = new System.Drawing.Size(222, 6);
			// 
			// _itemCheckOut
			// 
			this._itemCheckOut.Image = global::DocToHelpUI.Properties.Resources.checkout_16x16;
			this._itemCheckOut.Name = "_itemCheckOut";
			this._itemCheckOut.Size = new System.Drawing.Size(225, 22);
			this._itemCheckOut.Text = "Check Out for Edit...";
			// 
			// _itemLockToolStripMenuItem
			// 
			this._itemLockToolStripMenuItem.Image = global::DocToHelpUI.Properties.Resources.locked_16x16;
			this._itemLockToolStripMenuItem.Name = "_itemLockToolStripMenuItem";
			this._itemLockToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this._itemLockToolStripMenuItem.Text = "Lock...";
			// 
			// _itemUnlockToolStripMenuItem
			// 
			this._itemUnlockToolStripMenuItem.Image = global::DocToHelpUI.Properties.Resources.unlocked_16x16;
			this._itemUnlockToolStripMenuItem.Name = "_itemUnlockToolStripMenuItem";
			this._itemUnlockToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this._itemUnlockToolStripMenuItem.Text = "Unlock";
			// 
			// _itemUndoCheckOut
			// 
			this._itemUndoCheckOut.Enabled = false;
			this._itemUndoCheckOut.Image = global::DocToHelpUI.Properties.Resources.Undo;
			this._itemUndoCheckOut.Name = "_itemUndoCheckOut";
			this._itemUndoCheckOut.Size = new System.Drawing.Size(225, 22);
			this._itemUndoCheckOut.Text = "Undo Pending Changes...";
			// 
			// _itemCheckIn
			// 
			this._itemCheckIn.Image = global::DocToHelpUI.Properties.Resources.checkin_16x16;
			this._itemCheckIn.Name = "_itemCheckIn";
			this._itemCheckIn.Size = new System.Drawing.Size(225, 22);
			this._itemCheckIn.Text = "Check In Pending Changes...";
			// 
			// tssTools
			// 
			this.tssTools.Name = "tssTools";
			this.tssTools.Size = new System.Drawing.Size(222, 6);
			// 
			// _itemViewPendingChangesToolStripMenuItem
			// 
			this._itemViewPendingChangesToolStripMenuItem.Image = global::DocToHelpUI.Properties.Resources.viewpendingchanges_16x16;
			this._itemViewPendingChangesToolStripMenuItem.Name = "_itemViewPendingChangesToolStripMenuItem";
			this._itemViewPendingChangesToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this._itemViewPendingChangesToolStripMenuItem.Text = "View Pending Changes...";
			this._itemViewPendingChangesToolStripMenuItem.Visible = false;
			// 
			// _itemCompareToolStripMenuItem
			// 
			this._itemCompareToolStripMenuItem.Image = global::DocToHelpUI.Properties.Resources.compare_16x16;
			this._itemCompareToolStripMenuItem.Name = "_itemCompareToolStripMenuItem";
			this._itemCompareToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this._itemCompareToolStripMenuItem.Text = "Compare...";
			// 
			// _itemViewHistoryToolStripMenuItem
			// 
			this._itemViewHistoryToolStripMenuItem.Image = global::DocToHelpUI.Properties.Resources.history_16x16;
			this._itemViewHistoryToolStripMenuItem.Name = "_itemViewHistoryToolStripMenuItem";
			this._itemViewHistoryToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this._itemViewHistoryToolStripMenuItem.Text = "View History...";
			// 
			// _itemPropertiesToolStripMenuItem
			// 
			this._itemPropertiesToolStripMenuItem.Image = global::DocToHelpUI.Properties.Resources.Properties;
			this._itemPropertiesToolStripMenuItem.Name = "_itemPropertiesToolStripMenuItem";
			this._itemPropertiesToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
			this._itemPropertiesToolStripMenuItem.Text = "Properties...";
			// 
			// _itemView
			// 
			this._itemView.Name = "_itemView";
			this._itemView.Size = new System.Drawing.Size(222, 6);
			// 
			// _itemRefresh
			// 
			this._itemRefresh.Image = global::DocToHelpUI.Properties.Resources.refresh_16x16;
			this._itemRefresh.Name = "_itemRefresh";
			this._itemRefresh.Size = new System.Drawing.Size(225, 22);
			this._itemRefresh.Text = "Refresh View";
			// 
			// _itemDocuments
			// 
			this._itemDocuments.Name = "_itemDocuments";
			this._itemDocuments.Size = new System.Drawing.Size(225, 22);
			this._itemDocuments.Text = "Show Documents";
			// 
			// _itemAuxiliary
			// 
			this._itemAuxiliary.Name = "_itemAuxiliary";
			this._itemAuxiliary.Size = new System.Drawing.Size(225, 22);
			this._itemAuxiliary.Text = "Show Auxiliary Files";
			// 
			// _sepCols
			// 
			this._sepCols.Name = "_sepCols";
			this._sepCols.Size = new System.Drawing.Size(222, 6);
			// 
			// _itemColumns
			// 
			this._itemColumns.Name = "_itemColumns";
			this._itemColumns.Size = new System.Drawing.Size(225, 22);
			this._itemColumns.Text = "Columns";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 6);
			// 
			// _itemOnlyPendingChanges
			// 
			this._itemOnlyPendingChanges.Name = "_itemOnlyPendingChanges";
			this._itemOnlyPendingChanges.Size = new System.Drawing.Size(225, 22);
			this._itemOnlyPendingChanges.Text = "Only Pending Changes";
			// 
			// D2HTeamPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Name = "D2HTeamPanel";
			this.Padding = new System.Windows.Forms.Padding(0);
			this.Size = new System.Drawing.Size(614, 308);
			this._contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Builds the layout in code: the grid fills the top split panel and the log panel fills
		/// the bottom one. Because Panel2 is fixed, resizing the control changes only the grid's
		/// height, and the log never goes below 100 pixels.
		/// </summary>
		public D2HTeamPanel()
		{
			InitializeComponent();
			_teamGrid = new D2HTeamGrid();
			_teamGrid.Dock = DockStyle.Fill;
			_teamGrid.ContextMenuStrip = _contextMenu;

			_splitContainer = new CollapsibleSplitContainer();
			_splitContainer.Size = new System.Drawing.Size(200, 200);
			_splitContainer.Dock = DockStyle.Fill;
			_splitContainer.Orientation = Orientation.Horizontal;
			_splitContainer.FixedPanel = FixedPanel.Panel2;
			_splitContainer.Panel2MinSize = 100;
			_splitContainer.Panel1.Controls.Add(_teamGrid);
			// Index 0 puts the grid first in z-order, and WinForms docks that control last, so
			// Fill takes the space left by any other docked controls.
			_splitContainer.Panel1.Controls.SetChildIndex(_teamGrid, 0);
			_logPanel = new D2HTeamLogPanel();
			_logPanel.Dock = DockStyle.Fill;
			_splitContainer.Panel2.Controls.Add(_logPanel);
			_logPanel.ClickCloseButton += new EventHandler(_logPanel_ClickCloseButton);
			_logPanel.LogChanged += new EventHandler(_logPanel_LogChanged);

			Controls.Add(_splitContainer);
			Controls.SetChildIndex(_splitContainer, 0);

			// events
			_teamGrid.AfterSelChange += new RangeEventHandler(_teamGrid_AfterSelChange);
			// A collapse also raises SelectedFileChanged, because the rows on screen, and possibly
			// the current one, change.
			_teamGrid.AfterCollapse += new RowColEventHandler(_teamGrid_AfterSelChange);
			_teamGrid.MouseDown += new MouseEventHandler(_teamGrid_MouseDown);
			_teamGrid.KeyDown += new KeyEventHandler(_teamGrid_KeyDown);
			_contextMenu.Opening += new System.ComponentModel.CancelEventHandler(_contextMenu_Opening);
			_contextMenu.ItemClicked += new ToolStripItemClickedEventHandler(_contextMenu_ItemClicked);

			// Every provider log message reaches the log panel and, for levels other than Silent
			// and Info, a message box.
			VersionControlProvider.Log += new TeamLogEventHandler(VersionControlProvider_Log);
		}

		/// <summary>
		/// Occurs when current file changed.
		/// </summary>
		public event EventHandler SelectedFileChanged;

		/// <summary>
		/// Gets or sets the project.
		/// </summary>
		public D2HProject Project
		{
			get
			{
				return _teamGrid.Project;
			}
			// Handlers are detached from the old project before the grid takes the new one, so an
			// old project can't refresh this panel. Project reads back from the grid, so after the
			// assignment it names the new value. FileNameChanged is subscribed to
			// Project_FileNameChanged before ProjectChanged, and delegates run in that order: a
			// rename first clears _settingsLoaded, then the refresh reloads settings.
			set
			{
				if (Project != null)
				{
					Project.ChangesSaved -= Project_ChangesSaved;
					Project.FileNameChanged -= Project_FileNameChanged;
					Project.FileNameChanged -= ProjectChanged;
					Project.PropertiesChanged -= ProjectChanged;
					Project.DocumentsChanged -= ProjectChanged;
					Project.VariableDocsChanged -= ProjectChanged;
					VersionControlProvider.ServerRefreshed -= ProjectChanged;
					VersionControlProvider.FileStatusChanged -= FileStatusChanged;
				}
				_teamGrid.Project = value;
				if (Project != null)
				{
					Project.ChangesSaved += Project_ChangesSaved;
					Project.FileNameChanged += Project_FileNameChanged;
					Project.FileNameChanged += ProjectChanged;
					Project.PropertiesChanged += ProjectChanged;
					Project.DocumentsChanged += ProjectChanged;
					Project.VariableDocsChanged += ProjectChanged;
					VersionControlProvider.ServerRefreshed += ProjectChanged;
					VersionControlProvider.FileStatusChanged += FileStatusChanged;
				}
			}
		}

		public bool ShowDocuments
		{
			get
			{
				return _teamGrid.ShowDocuments;
			}
			// The event fires only on a real change, since the filter can hide or reveal rows and
			// alter which file is current.
			set
			{
				if (_teamGrid.ShowDocuments != value)
				{
					_teamGrid.ShowDocuments = value;
					OnSelectedFileChanged(EventArgs.Empty);
				}
			}
		}

		public bool ShowAuxiliary
		{
			get
			{
				return _teamGrid.ShowAuxiliary;
			}
			set
			{
				if (_teamGrid.ShowAuxiliary != value)
				{
					_teamGrid.ShowAuxiliary = value;
					OnSelectedFileChanged(EventArgs.Empty);
				}
			}
		}

		public bool ShowPendingChangesOnly
		{
			get
			{
				return _teamGrid.ShowPendingChangesOnly;
			}
			set
			{
				if (_teamGrid.ShowPendingChangesOnly != value)
				{
					_teamGrid.ShowPendingChangesOnly = value;
					OnSelectedFileChanged(EventArgs.Empty);
				}
			}
		}

		public bool CanRefresh
		{
			get
			{
				return _canRefresh;
			}
			// Turning refresh back on replays a refresh that was held back. Setting it to false
			// while one is pending calls RefreshData, which then just marks it pending again.
			set
			{
				if (_canRefresh != value)
				{
					_canRefresh = value;
					if (_needRefresh)
					{
						RefreshData();
					}
				}
			}
		}

		/// <summary>
		/// Needs a non-null Project, because Project.Team is read without a check. When refresh is
		/// not allowed it only records that one is owed.
		/// </summary>
		public void RefreshData()
		{
			if (_canRefresh)
			{
				D2HMainForm form = D2HMainForm.FindMainForm();
				WaitCursor wc = null;
				try
				{
					if (form != null)
					{
						wc = new WaitCursor(form, Properties.Resources.sPopulateTeam);
					}

					// With a custom log the log pane keeps a fixed height. Without one, the pane
					// is unfixed and collapsed so the grid takes the whole area.
					if (Project.Team.CustomLog && _splitContainer.FixedPanel != FixedPanel.Panel2)
					{
						_splitContainer.FixedPanel = FixedPanel.Panel2;
					}
					else if (!Project.Team.CustomLog && _splitContainer.FixedPanel == FixedPanel.Panel2)
					{
						_splitContainer.FixedPanel = FixedPanel.None;
						_splitContainer.Panel2Collapsed = true;
					}
					// A team that acts on several files at once takes the selected rows.
					_teamGrid.AllowMultiselection = Project.Team.SupportMultiFileOperations;
					_teamGrid.RefreshData();
					// Settings reload here only after a first layout has already loaded them and a
					// file name change has cleared _settingsLoaded.
					if (_layoutChanged && !_settingsLoaded)
					{
						LoadSettings();
					}
					// Cleared only after the grid refreshes without throwing. The finally block
					// still removes the wait cursor if it fails.
					_needRefresh = false;
				}
				finally
				{
					if (wc != null)
					{
						wc.Dispose();
					}
				}
			}
			else
			{
				_needRefresh = true;
			}

		}

		/// <summary>
		/// Opens specified file.
		/// </summary>
		/// <param name="fileName"></param>
		public void OpenFile(string fileName)
		{
			// A null, empty or missing path, or no main form, returns quietly with no message.
			if (string.IsNullOrEmpty(fileName))
			{
				return;
			}
			if (!File.Exists(fileName))
			{
				return;
			}

			D2HMainForm form = D2HMainForm.FindMainForm();
			if (form == null)
			{
				return;
			}
			// Files listed as project documents open as documents, and any other existing file
			// opens as an auxiliary file.
			if (Project != null && Project.IsLoaded && Project.Documents.Contains(fileName))
			{
				form.OpenDocument(Project.Documents.Find(fileName));
			}
			else
			{
				form.OpenAuxiliaryFile(fileName);
			}
		}

		/// <summary>
		/// Loads panel settings.
		/// </summary>
		public void LoadSettings()
		{
			// Needs a non-null Project. The grid settings are keyed by the team's string form, so
			// each team keeps its own column layout.
			Properties.Settings settings = Properties.Settings.Default;

			_teamGrid.ShowDocuments = settings.ShowTeamDocuments;
			_teamGrid.ShowAuxiliary = settings.ShowTeamAuxiliary;

			_gridSettings = new D2HTeamGridSettings(_teamGrid, Project.Team.ToString());
			_gridSettings.Load();

			_itemColumns.DropDownItems.Clear();
			// Column 0 gets no menu item. Each item's Tag stores the column name, which later
			// handlers use to find the column again.
			for (int i = 1; i < _teamGrid.Cols.Count; i++)
			{
				Column col = _teamGrid.Cols[i];
				ToolStripMenuItem item = new ToolStripMenuItem(col.Caption);
				item.Click += new EventHandler(_columnItem_Click);
				item.Checked = col.Visible;
				item.CheckOnClick = true;
				item.Tag = col.Name;
				_itemColumns.DropDownItems.Add(item);
			}
			// A stored distance of -1 leaves the splitter where it is.
			if (settings.TeamLogSplitterDistance != -1)
			{
				_splitContainer.SplitterDistance = settings.TeamLogSplitterDistance;
			}

			_settingsLoaded = true;
		}

		/// <summary>
		/// Saves panel settings.
		/// </summary>
		public void SaveSettings()
		{
			Properties.Settings settings = Properties.Settings.Default;
			settings.ShowTeamDocuments = _teamGrid.ShowDocuments;
			settings.ShowTeamAuxiliary = _teamGrid.ShowAuxiliary;
			settings.TeamLogSplitterDistance = _splitContainer.SplitterDistance;
			_gridSettings.Save();
		}

		#region Internals
		/// <summary>
		/// Gets if the application is busy.
		/// </summary>
		internal bool IsBuilding
		{
			get
			{
				D2HMainForm form = D2HMainForm.FindMainForm();
				return form != null && form.IsBuilding;
			}
		}

		/// <summary>
		/// Gets if project node is selected.
		/// </summary>
		internal bool IsWholeProjectSelected
		{
			// A level-0 node is the tree root, and operations on it go to the whole project
			// instead of single files.
			get
			{
				Node node = SelectedNode;
				return node != null && node.Level == 0;
			}
		}
		#endregion

		/// <summary>
		/// Raises the SelectedFileChanged event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnSelectedFileChanged(EventArgs e)
		{
			if (SelectedFileChanged != null)
			{
				SelectedFileChanged(this, e);
			}
		}

		#region Handlers
		/// <summary>
		/// Project and provider events may be raised on other threads, so the call is sent
		/// synchronously to the UI thread before the grid is touched.
		/// </summary>
		private void ProjectChanged(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler(ProjectChanged), new object[] { sender, e });
				return;
			}
			RefreshData();
		}
		/// <summary>
		/// Marks settings to be reloaded.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Project_FileNameChanged(object sender, EventArgs e)
		{
			_settingsLoaded = false;
		}

		/// <summary>
		/// Saves settings
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Project_ChangesSaved(object sender, EventArgs e)
		{
			if (_settingsLoaded)
			{
				SaveSettings();
			}
		}

		/// <summary>
		/// Event handler for file status changed events of the version control provider.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FileStatusChanged(object sender, TeamEventArgs e)
		{
			// Updates only the reported files' rows instead of rebuilding the whole grid.
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)(() => FileStatusChanged(sender, e)));
				return;
			}
			string[] files = e.Files;
			for (int i = 0; i < files.Length; i++)
			{
				_teamGrid.UpdateFileInfo(files[i]);
			}
		}
		#endregion

		#region Grid handlers
		private void _teamGrid_AfterSelChange(object sender, EventArgs e)
		{
			OnSelectedFileChanged(e);
		}

		private void _teamGrid_MouseDown(object sender, MouseEventArgs e)
		{
			// A left double-click opens the file only when the clicked row is the current one and
			// is below the fixed header rows.
			if (e.Clicks == 2 && e.Button == MouseButtons.Left
				&& _teamGrid.MouseRow == _teamGrid.Row
				&& _teamGrid.Row >= _teamGrid.Rows.Fixed)
			{
				OpenFile(SelectedFile);
			}
		}

		private void _teamGrid_KeyDown(object sender, KeyEventArgs e)
		{
			// Only a bare Enter opens the file; Enter with any modifier key is ignored.
			if (e.Modifiers == Keys.None && e.KeyCode == Keys.Return)
			{
				OpenFile(SelectedFile);
			}
		}
		#endregion

		#region Context menu
		private void _contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bool bMulti = Project.Team.SupportMultiFileOperations;
			// Offline matters only in team mode; with team support off, history, compare and
			// properties ignore it.
			bool offline = TeamMode && Project.Team.IsOffline;

            // Teams that handle several files at once are asked about every selected path; others
            // are asked about the single selected path.
            if (bMulti)
            {
					UpdateButtonMulti<IMultiGetLatestVersion>(_itemGetLatest, !IsBuilding);
					UpdateButtonMulti<IMultiCheckOut>(_itemCheckOut, !IsBuilding);
					UpdateButtonMulti<IMultiUndoCheckOut>(_itemUndoCheckOut, !IsBuilding);
					UpdateButtonMulti<IMultiCheckIn>(_itemCheckIn, !IsBuilding);
                    UpdateButtonMulti<IMultiGetSpecificVersion>(_itemGetSpecificVersionToolStripMenuItem, !IsBuilding);
                    // Lock and Unlock are hidden when the team reports them disabled, instead of
                    // being shown greyed out.
                    UpdateButtonMulti<IMultiLock>(_itemLockToolStripMenuItem, !IsBuilding, true);
                    UpdateButtonMulti<IMultiUnlock>(_itemUnlockToolStripMenuItem, !IsBuilding, true);
            }
            else
            {
					UpdateButton<IGetLatestVersion>(_itemGetLatest, !IsBuilding);
					UpdateButton<ICheckOut>(_itemCheckOut, !IsBuilding);
					UpdateButton<IUndoCheckOut>(_itemUndoCheckOut, !IsBuilding);
					UpdateButton<ICheckIn>(_itemCheckIn, !IsBuilding);
					UpdateButton<IGetSpecificVersion>(_itemGetSpecificVersionToolStripMenuItem, !IsBuilding);
					UpdateButton<ILock>(_itemLockToolStripMenuItem, !IsBuilding);
					UpdateButton<IUnlock>(_itemUnlockToolStripMenuItem, !IsBuilding);
            }
			// History is enabled only for exactly one selected path, for example one row selected
			// but not two.
			UpdateButton<IViewHistory>(_itemViewHistoryToolStripMenuItem, !IsBuilding && !offline && (SelectedPaths != null && SelectedPaths.Length == 1));
			UpdateButton<ICompare>(_itemCompareToolStripMenuItem, !IsBuilding && !offline);
			UpdateButton<IProperties>(_itemPropertiesToolStripMenuItem, !IsBuilding && !offline);
			
			// The project file itself can't be opened from here; the comparison ignores case.
			_itemOpen.Enabled = File.Exists(SelectedFile) && !IsBuilding &&
				string.Compare(SelectedFile, Project.FileName, true) != 0;
			_itemRefresh.Enabled = !IsBuilding;
			_itemDocuments.Checked = ShowDocuments;
			_itemAuxiliary.Checked = ShowAuxiliary;
			_itemOnlyPendingChanges.Checked = ShowPendingChangesOnly;
			// Checkmarks are re-read from the grid because column visibility may have changed
			// outside this menu.
			foreach (ToolStripMenuItem item in _itemColumns.DropDownItems)
			{
				item.Checked = _teamGrid.Cols[item.Tag as string].Visible;
			}
			// Runs last, after items were hidden, so separators left next to each other are
			// tidied.
			UIUtils.HideDoubleSeparators(_contextMenu.Items);
		}

		private void UpdateButtonMulti<T>(ToolStripMenuItem item, bool HasProject) where T : class, IMultiVersionControlOperation
		{
			this.UpdateButtonMulti<T>(item, HasProject, false);
		}

		/// <summary>
		/// When the team returns no operation, the item stays visible but disabled. Otherwise it is
		/// enabled when the operation is enabled and the caller allows it. With hideDisabled it is
		/// also hidden: for example, Lock with a disabled operation ends up disabled and hidden.
		/// </summary>
		private void UpdateButtonMulti<T>(ToolStripMenuItem item, bool HasProject, bool hideDisabled) where T : class, IMultiVersionControlOperation
		{
            IMultiVersionControlOperation mvco = (IMultiVersionControlOperation)Project.Team.GetFileOperation<T>(this.SelectedPaths, false);
            this.UpdateButton(item, HasProject && (mvco != null && mvco.Enabled), (mvco == null ? true : (hideDisabled ? mvco.Enabled : true)));
		}

		/// <summary>
		/// Marshals through the parent form so menu items change only on its UI thread.
		/// </summary>
		private void UpdateButton(ToolStripMenuItem item, bool enabled, bool visible)
		{
			if (this.ParentForm.InvokeRequired)
			{
				this.ParentForm.Invoke((MethodInvoker)(() => this.UpdateButton(item, enabled, visible)));
				return;
			}

			item.Enabled = enabled;
			item.Visible = visible;
		}

		/// <summary>
		/// Unlike the multi version, an operation the team does not offer hides the item instead of
		/// greying it out.
		/// </summary>
		private void UpdateButton<T>(ToolStripMenuItem item, bool isEnable) where T : class, IVersionControlOperation
		{
			IVersionControlOperation destroyIt = (IVersionControlOperation)Project.Team.GetFileOperation<T>(SelectedPath, false);

			if (destroyIt == null)
				item.Visible = false;
			else
			{
				item.Visible = true;
				item.Enabled = isEnable && destroyIt.Enabled;
			}
		}

		private void _contextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// The menu closes before the operation runs, since many operations open dialogs.
			_contextMenu.Close();
            bool entire = IsWholeProjectSelected;
            bool bMulti = Project.Team.SupportMultiFileOperations;
            if (e.ClickedItem == _itemOpen)
            {
                OpenFile(SelectedFile);
            }
            else if (e.ClickedItem == _itemGetLatest)
            {
                // The root selection goes to the project operation. Otherwise a multi-file team
                // gets every selected path, and any other team gets the current file.
                if (entire)
                    Project.Team.ExecuteProjectOperation<IGetLatestVersion>(this.ParentForm, true);
                else if (bMulti)
                    Project.Team.ExecuteMultiFileOperation<IMultiGetLatestVersion>(this.ParentForm, this.SelectedPaths, true);
                else
                    Project.Team.ExecuteFileOperation<IGetLatestVersion>(this.ParentForm, SelectedFile, true);
            }
            else if (e.ClickedItem == _itemCheckOut)
            {
                if (entire)
                    Project.Team.ExecuteProjectOperation<ICheckOut>(this.ParentForm, true);
                else if (bMulti)
                    Project.Team.ExecuteMultiFileOperation<IMultiCheckOut>(this.ParentForm, this.SelectedPaths, true);
                else
                    Project.Team.ExecuteFileOperation<ICheckOut>(this.ParentForm, SelectedFile, true);
            }
            else if (e.ClickedItem == _itemUndoCheckOut)
            {
                if (entire)
                    Project.Team.ExecuteProjectOperation<IUndoCheckOut>(this.ParentForm, true);
                else if (bMulti)
                    Project.Team.ExecuteMultiFileOperation<IMultiUndoCheckOut>(this.ParentForm, this.SelectedPaths, true);
                else
                    Project.Team.ExecuteFileOperation<IUndoCheckOut>(this.ParentForm, SelectedFile, true);
            }
            else if (e.ClickedItem == _itemCheckIn)
            {
                if (entire)
                    Project.Team.ExecuteProjectOperation<ICheckIn>(this.ParentForm, true);
                else if (bMulti)
                    Project.Team.ExecuteMultiFileOperation<IMultiCheckIn>(this.ParentForm, SelectedPaths, true);
                else
                    Project.Team.ExecuteFileOperation<ICheckIn>(this.ParentForm, SelectedFile, true);
            }
            else if (e.ClickedItem == _itemGetSpecificVersionToolStripMenuItem)
            {
                if (entire)
                    Project.Team.ExecuteProjectOperation<IGetSpecificVersion>(this.ParentForm, true);
                else if (bMulti)
                    Project.Team.ExecuteMultiFileOperation<IMultiGetSpecificVersion>(this.ParentForm, this.SelectedPaths, true);
                else
                    Project.Team.ExecuteFileOperation<IGetSpecificVersion>(this.ParentForm, SelectedFile, true);
            }
            else if (e.ClickedItem == _itemLockToolStripMenuItem)
            {
                if (entire)
                    Project.Team.ExecuteProjectOperation<ILock>(this.ParentForm, true);
                else if (bMulti)
                    Project.Team.ExecuteMultiFileOperation<IMultiLock>(this.ParentForm, SelectedPaths, true);
                else
                    Project.Team.ExecuteFileOperation<ILock>(this.ParentForm, SelectedFile, true);
            }
            else if (e.ClickedItem == _itemViewPendingChangesToolStripMenuItem)
            {
                Project.Team.ExecuteFileOperation<IViewPendingChanges>(this.ParentForm, SelectedFile, true);
            }
            else if (e.ClickedItem == _itemUnlockToolStripMenuItem)
            {
                if (entire)
                    Project.Team.ExecuteProjectOperation<IUnlock>(this.ParentForm, true);
                else if (bMulti)
                    Project.Team.ExecuteMultiFileOperation<IMultiUnlock>(this.ParentForm, this.SelectedPaths, true);
                else
                    Project.Team.ExecuteFileOperation<IUnlock>(this.ParentForm, SelectedFile, true);
            }
            else if (e.ClickedItem == _itemViewHistoryToolStripMenuItem)
            {
                // History and compare have no multi-file branch; without the root selected they
                // act on the current file.
                if (entire)
                    Project.Team.ExecuteProjectOperation<IViewHistory>(this.ParentForm, true);
                else
                    Project.Team.ExecuteFileOperation<IViewHistory>(this.ParentForm, SelectedFile, true);
            }
            else if (e.ClickedItem == _itemCompareToolStripMenuItem)
            {
                if (entire)
                    Project.Team.ExecuteProjectOperation<ICompare>(this.ParentForm, true);
                else
                    Project.Team.ExecuteFileOperation<ICompare>(this.ParentForm, SelectedFile, true);
            }
            else if (e.ClickedItem == _itemPropertiesToolStripMenuItem)
            {
					Project.Team.ExecuteFileOperation<IProperties>(this.ParentForm, SelectedFile, true);
            }
			else if (e.ClickedItem == _itemDocuments)
			{
				ShowDocuments = !ShowDocuments;
			}
			else if (e.ClickedItem == _itemAuxiliary)
			{
				ShowAuxiliary = !ShowAuxiliary;
			}
			else if (e.ClickedItem == _itemOnlyPendingChanges)
			{
				ShowPendingChangesOnly = !ShowPendingChangesOnly;
			}
			else if (e.ClickedItem == _itemRefresh)
			{
				// The wait cursor stays up while the team refreshes from the server; Refresh
				// receives the main form as owner.
				WaitCursor wc = new WaitCursor(D2HMainForm.FindMainForm(), Properties.Resources.sRefreshingServer);
				Project.Team.Refresh(D2HMainForm.FindMainForm(), true, true);
				wc.Dispose();
			}
		}

		/// <summary>
		/// CheckOnClick has already toggled Checked before Click is raised, so Checked holds the
		/// new visibility.
		/// </summary>
		private void _columnItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			_teamGrid.Cols[item.Tag as string].Visible = item.Checked;
		}
		#endregion

		#region Log
		private void _logPanel_ClickCloseButton(object sender, EventArgs e)
		{
			_splitContainer.Collapsed = true;
		}

		/// <summary>
		/// A new log line reopens a log pane that the user had closed.
		/// </summary>
		private void _logPanel_LogChanged(object sender, EventArgs e)
		{
			if (_splitContainer.Collapsed)
			{
				_splitContainer.Collapsed = false;
			}
		}

		private void VersionControlProvider_Log(object sender, TeamLogEventArgs e)
		{
			// Every message is logged. Only errors and warnings (Exclamation), when not empty,
			// also get a pop-up.
			if (_logPanel.InvokeRequired)
			{
				_logPanel.Invoke((MethodInvoker)(() => _logPanel.AddLine(e.Message)));
			}
			else
			{
				_logPanel.AddLine(e.Message);
			}
			// Any level other than Silent and Info, with a non-empty message, shows a modal box on
			// the main form's thread.
			if (e.Level != LogLevel.Silent && e.Level != LogLevel.Info && !string.IsNullOrEmpty(e.Message))
			{
				// Only the Error level gets the error icon; Exclamation shows as a warning.
				MessageBoxIcon icon = e.Level == LogLevel.Error ? MessageBoxIcon.Error : MessageBoxIcon.Warning;
				D2HMainForm form = D2HMainForm.FindMainForm();
				if (form.InvokeRequired)
				{
					form.Invoke((MethodInvoker)(() =>
						MessageBox.Show(form, e.Message, Properties.Resources.sApplicationName,
						MessageBoxButtons.OK, icon)));
				}
				else
				{
					MessageBox.Show(form, e.Message, Properties.Resources.sApplicationName,
						MessageBoxButtons.OK, icon);
				}
			}
		}
		#endregion

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// Settings load once, on the first bounds layout while visible. _layoutChanged then
			// lets a later RefreshData reload them once they are marked for reloading.
			if (e.AffectedControl == this && e.AffectedProperty == "Bounds" && this.Visible && !_settingsLoaded)
			{
				LoadSettings();
				_layoutChanged = true;
			}
		}

		#region Bonded properties

		/// <summary>
		/// Gets current file in the grid.
		/// </summary>
		public string SelectedFile
		{
			get
			{
				return _teamGrid.SelectedFile;
			}
		}

		/// <summary>
		/// Gets current path in the grid.
		/// </summary>
		public string SelectedPath
		{
			get
			{
				return _teamGrid.SelectedPath;
			}
		}

		public Node SelectedNode
		{
			get
			{
				return _teamGrid.SelectedNode;
			}
		}

		public string[] SelectedPaths
		{
			get
			{
				return _teamGrid.SelectedPaths;
			}
		}

		public bool AllowMultiselection
		{
			get
			{
				return _teamGrid.AllowMultiselection;
			}
			set
			{
				_teamGrid.AllowMultiselection = value;
			}
		}
		#endregion

		#region Private auxiliaries

		private bool TeamMode
		{
			get
			{
				return Project != null && Project.Team.Enabled;
			}
		}

		private ToolStripMenuItem _itemGetSpecificVersionToolStripMenuItem;
		private ToolStripMenuItem _itemLockToolStripMenuItem;
		private ToolStripMenuItem _itemViewPendingChangesToolStripMenuItem;
		private ToolStripMenuItem _itemUnlockToolStripMenuItem;
		private ToolStripMenuItem _itemViewHistoryToolStripMenuItem;
		private ToolStripMenuItem _itemCompareToolStripMenuItem;
		private ToolStripMenuItem _itemPropertiesToolStripMenuItem;
		private ToolStripSeparator tssCheckOut;
		private ToolStripSeparator tssTools;
		private ToolStripMenuItem _itemOnlyPendingChanges;

		/// <summary>
		/// Same rules as the menu-item overload, but it asks about SelectedFile and sets a toolbar
		/// button.
		/// </summary>
		private void UpdateButton<T>(ToolStripButton btn, bool isEnable) where T : class, IVersionControlOperation
		{
			IVersionControlOperation destroyIt = (IVersionControlOperation)Project.Team.GetFileOperation<T>(SelectedFile, false);

			if (destroyIt == null)
				btn.Visible = false;
			else
			{
				btn.Visible = true;
				btn.Enabled = isEnable && destroyIt.Enabled;
			}
		}
		#endregion

		/// <summary>
		/// True when the host allows refreshes; RefreshData does nothing else while this is false.
		/// </summary>
		bool _canRefresh;
		/// <summary>
		/// Set when a refresh was asked for while refresh was not allowed, and replayed when
		/// CanRefresh changes.
		/// </summary>
		bool _needRefresh;

		D2HTeamGrid _teamGrid;
		CollapsibleSplitContainer _splitContainer;
		D2HTeamLogPanel _logPanel;
		D2HTeamGridSettings _gridSettings;

		/// <summary>
		/// Cleared by a project file name change, which makes the next RefreshData after a first
		/// layout reload settings. It also lets saves write settings.
		/// </summary>
		bool _settingsLoaded;
		/// <summary>
		/// Set once the first bounds layout has loaded settings, so RefreshData never loads
		/// settings before the control has been laid out.
		/// </summary>
		bool _layoutChanged;
	}
}
