/*
 * Shows a project's index either as a keyword tree or as a group list, with a lower list of the
 * topics indexed under the selected entry. Two D2HKeywordGroupView instances share one set of
 * handlers, and CurrentView picks between them by _mode, which the Mode setter switches along with
 * visibility and button text. The Project setter moves project event subscriptions from the old
 * project to the new one, so file, document and index changes repopulate or refresh the views.
 * Edits made in the views flow back through handlers that clear Auto, rebroadcast through the
 * project and save. Toolbars, context menus and keys route to CurrentView or _indexView, and most
 * actions are blocked while the main form is building.
 */
using System;
namespace DocToHelpUI
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    using C1.D2H.Multiuser.VersionControl;

    [ToolboxItem(false)]
    public partial class D2HIndexPanel : BorderedUserControl
    {
        /// <summary>
        /// Chooses CurrentView, and the Mode setter compares against it; the Mode getter instead
        /// derives the mode from CurrentView.ShowKeywords.
        /// </summary>
        private IndexMode _mode;

        #region Designer code

        public D2HIndexPanel()
        {
            // Must run first, because every control used below is created here.
            InitializeComponent();

            // One renderer is shared by both toolbars; RoundedEdges set to false gives them square
            // corners.
            ToolStripProfessionalRenderer r = new ToolStripProfessionalRenderer();
            r.RoundedEdges = false;
            _toolStrip.Renderer = r;
            _toolStripIndexed.Renderer = r;

            // Both views get the same handlers, so each handler works through sender or
            // CurrentView rather than a fixed view.
            InitializeTreeView(_treeView);
            InitializeTreeView(_groupView);
            // With keywords hidden, the Mode getter reads Groups whenever this view is current.
            _groupView.ShowKeywords = false;

            _groupView.Visible = false;

            _indexView.AfterSelect += new TreeViewEventHandler(_indexView_AfterSelect);
            _indexView.KeyDown += new KeyEventHandler(_indexView_KeyDown);
            _indexView.DoubleClick += new EventHandler(_indexView_DoubleClick);
            // The index view's IndexChanged goes to the same handler as the project's; that
            // handler tells the two apart by sender.
            _indexView.IndexChanged += new IndexEventHandler(IndexChanged);
            _indexView.ItemDrag += new ItemDragEventHandler(_indexView_ItemDrag);

            // Bold, since Open does the same as double-clicking an entry in the index view.
            _menuItemOpen.Font = new Font(_menuItemOpen.Font, FontStyle.Bold);

            // The main toolbar, the indexed-topics toolbar and its context menu all share
            // ToolStrip_ItemClicked, which dispatches on the clicked item.
            _toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);
            _toolStripIndexed.ItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);
            // Created here rather than in the designer code because its constructor needs this
            // panel; one instance serves both views, and SwitchCurrentView keeps its labels in
            // step with Mode.
            this._contextMenuStrip = new D2HContextMenuStrip(this);
            _groupView.ContextMenuStrip = (D2HContextMenuStrip)this._contextMenuStrip;
            _treeView.ContextMenuStrip = (D2HContextMenuStrip)this._contextMenuStrip;
            _contextMenuStripIndexed.Opening += new CancelEventHandler(_contextMenuStripIndexed_Opening);
            _contextMenuStripIndexed.ItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);

            this.UpdateToolbarState();
        }

       #endregion

        #region Events (+RaiseEvents)

        /// <summary>
        /// Raised at the end of the Mode setter, only after the mode has actually changed.
        /// </summary>
        public event EventHandler ModeChanged;

        #endregion 

        #region Public interface

        public D2HProject Project
        {
            // Both views always hold the same project, so reading from the keyword view is enough.
            get { return _treeView.Project; }
            set
            {
                // Detaches from the old project before the swap; otherwise the old project would
                // keep driving this panel. Removal with a new delegate works because delegates
                // with the same target and method compare equal.
                if (Project != null)
                {
                    Project.FileNameChanged -= new EventHandler(_populate);
                    Project.DocumentsChanged -= new EventHandler(_populate);
                    Project.IndexChanged -= new IndexEventHandler(this.IndexChanged);
                    Project.StylesChanged -= new EventHandler(Project_StylesChanged);
					Project.OptionsChanged -= new EventHandler(Project_StylesChanged);
					VersionControlProvider.ProjectStatusChanged -= new TeamEventHandler(Team_ProjectStatusChanged);
				}
                _treeView.Project = value;
                _groupView.Project = value;
                // Project now returns the new value; a null value leaves nothing attached.
                if (Project != null)
                {
                    Project.FileNameChanged += new EventHandler(_populate);
                    Project.DocumentsChanged += new EventHandler(_populate);
                    Project.IndexChanged += new IndexEventHandler(this.IndexChanged);
                    Project.StylesChanged += new EventHandler(Project_StylesChanged);
					Project.OptionsChanged += new EventHandler(Project_StylesChanged);
                    VersionControlProvider.ProjectStatusChanged += new TeamEventHandler(Team_ProjectStatusChanged);
				}

                this.UpdateToolbarState();
            }
        }

        public D2HTopic Topic
        {
            // The topic filter lives on each view separately, so this reads and writes only the
            // current view.
            get { return CurrentView.Topic; }
            set
            {
                if ((DataRowWrapper)CurrentView.Topic == value) return;
                CurrentView.Topic = value;
                // Repopulating applies the new topic filter while keeping the selection.
                this.PopulateView(this.CurrentView);
                this.UpdateToolbarState();
            }
        }

        public D2HMainForm MainForm
        {
            // Null when the panel is not hosted in a D2HMainForm; IsBuilding is then false and
            // opening topics does nothing.
            get { return this.TopLevelControl as D2HMainForm; }
        }

        public IndexMode Mode
        {
            get { return (CurrentView.ShowKeywords == true) ? IndexMode.Keywords : IndexMode.Groups; }
            set
            {
                if (_mode == value) return;
                // Captured before the switch, because Topic reads the view being left.
                D2HTopic topic = this.Topic;

                _mode = value;

                if (_mode == IndexMode.Keywords)
                {
                    _btnKeywords.Checked = true;
                    _btnGroups.Checked = false;
                    _treeView.Visible = true;
                    _groupView.Visible = false;
                    _btnAddNew.Image = global::DocToHelpUI.Properties.Resources.newkeyword_16x16;
                    _btnAddNew.Text = global::DocToHelpUI.Properties.Resources.sAddNewKeyword;
                    _btnRename.Text = global::DocToHelpUI.Properties.Resources.sRenameKeyword;
                    _btnRemove.Text = global::DocToHelpUI.Properties.Resources.sRemoveKeyword;
                }
                else
                {
                    _btnGroups.Checked = true;
                    _btnKeywords.Checked = false;
                    _groupView.Visible = true;
                    _treeView.Visible = false;
                    _btnAddNew.Image = global::DocToHelpUI.Properties.Resources.newgroup_16x16;
                    _btnAddNew.Text = global::DocToHelpUI.Properties.Resources.sAddNewGroup;
                    _btnRename.Text = global::DocToHelpUI.Properties.Resources.sRenameGroup;
                    _btnRemove.Text = global::DocToHelpUI.Properties.Resources.sRemoveGroup;
                }
                this._contextMenuStrip.SwitchCurrentView();

                // Carries the topic filter over to the new view. Example: the keyword view is
                // filtered to topic T and the group view has none; switching to Groups finds null
                // != T, so Topic = T repopulates the group view, and that setter also updates the
                // toolbar.
                if ((DataRowWrapper)Topic != topic)
                {
                    Topic = topic;
                }
                else
                {
                    UpdateToolbarState();
                }
                // Raised for every real change, whichever branch above ran.
                if (ModeChanged != null) ModeChanged(this, EventArgs.Empty);
            }
        }
        public void Populate()
        {
            // Each view keeps its selection across the rebuild through PopulateView.
            PopulateView(_treeView);
            PopulateView(_groupView);
            UpdateToolbarState();
        }

        public virtual void UpdateToolbarState()
        {
            D2HKeywordGroupView currentView = CurrentView;
            TreeNode selectedNode = currentView.SelectedNode;
            // True when the view is filtered to a topic; adding is then disabled, and adding a
            // secondary keyword also needs a selected node to act as its parent.
            bool keywordSelected = currentView.Topic != null;
            _btnAddNew.Enabled = !keywordSelected && !IsBuilding;
            _btnAddSub.Enabled = !keywordSelected && selectedNode != null && !IsBuilding;
            _btnRename.Enabled = currentView.CanRename() && !IsBuilding;
            _btnRemove.Enabled = currentView.CanRemove() && !IsBuilding;

            _btnAddSub.Visible = currentView.ShowKeywords;
            // Assigned only when it differs, so an unchanged selection leaves the index view as it
            // is.
            if (_indexView.Group != currentView.SelectedGroup)
                _indexView.Group = currentView.SelectedGroup;

            // Expand and collapse are shown only for the keyword tree; the group list gets no such
            // buttons.
            bool showExpandButton = _mode == IndexMode.Keywords;
            _btnExpandAll.Visible = showExpandButton;
            _btnCollapseAll.Visible = showExpandButton;
            _sepTree.Visible = showExpandButton;

            // The host caption changes only for a loaded project shown inside a
            // NavigationPaneItem.
            if (Project != null && Project.IsLoaded)
            {
                NavigationPaneItem dockableItem = this.Parent as NavigationPaneItem;
                if (dockableItem != null)
                {
                    string s = (Mode == IndexMode.Keywords) ? global::DocToHelpUI.Properties.Resources.sKeywords : global::DocToHelpUI.Properties.Resources.sGroups;
                    dockableItem.ParentText = s;
                }
            }
            UpdateSecondaryToolbarState();
        }

        public void UpdateSecondaryToolbarState()
        {
            this._btnUnindex.Enabled = _indexView.CanUnindex;
            // Shows the selected node's tooltip from the current view, or empty text when nothing
            // is selected.
            this._labelIndexed.Text = SelectedNode != null ? SelectedNode.ToolTipText : string.Empty;
        }

        /// <summary>
        /// Kept out of the designer, since it only passes through to CurrentView.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeNode SelectedNode
        {
            get { return CurrentView.SelectedNode; }
            set { CurrentView.SelectedNode = value; }
        }
        #endregion

        #region Protected interface
        protected ToolStripButton CreateButton(string text, Image image)
        {
            // Image-only button; trailing dots and spaces are trimmed from the tooltip, so
            // "Rename..." becomes "Rename". A null text throws.
            return new ToolStripButton()
            {
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                ToolTipText = text.TrimEnd(new char[] { '.', ' ' }),
                Image = image
            };
        }

		#endregion

		#region Test Properties
		public bool CanPaste()
		{
			return _indexView.CanPaste();
		}
		public void Paste()
		{
			_indexView.Paste();
		}
		public void Copy()
		{
			// Nothing is copied when the current view has no selection.
			D2HGroup g = this.CurrentView.SelectedGroup;
			if (g != null)
			{
				int id = g.ID;
				// The runtime type of the group picks the clipboard format, and the group's ID is
				// stored under it; links are added to the same data object before it goes to the
				// clipboard.
				string format = (g is D2HKeyword) ? D2HKeyword.ClipboardFormat : D2HGroup.ClipboardFormat;
				DataObject o = new DataObject(format, id);
				Clipboard.SetDataObject(D2HmlDragAndDrop.AddLinksToDataObject(g, o));
			}
		}
		#endregion

		#region Events handlers
		/// <summary>
		/// Adapter that lets project file and document events trigger a full reload.
		/// </summary>
		void _populate(object sender, EventArgs e)
        {
            Populate();
        }

        void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateToolbarState();
        }

        void TreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            UpdateToolbarState();
            // Returns focus to the view after label editing ends.
            CurrentView.Focus();
        }

        void TreeView_GroupAdded(object sender, IndexEventArgs e)
        {
            D2HKeywordGroupView senderTree = sender as D2HKeywordGroupView;
            foreach (D2HGroup group in e.Groups)
            {
                // Each added group is marked as not automatic and its node refreshed before the
                // change is broadcast and saved.
                group.Auto = false;
                senderTree.UpdateNodeInfo(group);
            }

            RaiseIndexChanged(e.Groups);
            Project.SaveChanges();
        }

        void TreeView_GroupRenamed(object sender, IndexEventArgs e)
        {
            D2HKeywordGroupView senderTree = sender as D2HKeywordGroupView;
            foreach (D2HGroup group in e.Groups)
            {
                // A rename also clears the group's style and script before the node is redrawn.
                group.Auto = false;
                group.Style = null;
                group.Script = null;
                senderTree.UpdateNodeInfo(group);
            }
            UpdateSecondaryToolbarState();
            RaiseIndexChanged(e.Groups);
            Project.SaveChanges();
        }

        void TreeView_GroupDeleted(object sender, IndexEventArgs e)
        {
            RaiseIndexChanged(e.Groups);
            // The toolbar is refreshed here only once the view is empty.
            if (CurrentView.Nodes.Count == 0)
            {
                UpdateToolbarState();
            }
            Project.SaveChanges();
        }

        void TreeView_IndexChanged(object sender, TopicEventArgs e)
        {
            // Topic index changes become topic property notifications on the project, then are
            // saved.
            Project.RaiseTopicPropertiesChanged(e.Topics);
            Project.SaveChanges();
        }

        void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Closes the drop-down first when the click came from the indexed-topics context menu,
            // which shares this handler.
            ToolStripDropDownMenu menu = sender as ToolStripDropDownMenu;
            if (menu != null)
                menu.Close();
            // Mode buttons act only when not already checked, so clicking the active mode does
            // nothing.
            if (e.ClickedItem == _btnKeywords && _btnKeywords.Checked != true)
            {
                Mode = IndexMode.Keywords;
                CurrentView.Focus();
            }
            else if (e.ClickedItem == _btnGroups && _btnGroups.Checked != true)
            {
                Mode = IndexMode.Groups;
                CurrentView.Focus();
            }
            else if (e.ClickedItem == _btnAddNew)
            {
                CurrentView.AddNew(false);
            }
            else if (e.ClickedItem == _btnAddSub)
            {
                CurrentView.AddNew(true);
            }
            else if (e.ClickedItem == _btnRename)
            {
                CurrentView.Rename();
            }
            else if (e.ClickedItem == _btnRemove)
            {
                CurrentView.Remove(true);
                CurrentView.Focus();
            }
            else if (e.ClickedItem == _btnUnindex)
            {
                _indexView.Unindex();
                _indexView.Focus();
            }
            else if (e.ClickedItem == _menuItemUnindex)
            {
                _indexView.Unindex();
            }
            else if (e.ClickedItem == _menuItemOpen)
            {
                // Open reuses the double-click handler, so both follow the same building and
                // selection checks.
                this._indexView_DoubleClick(sender, e);
            }
            else if (e.ClickedItem == this._btnCollapseAll)
            {
                D2HKeywordGroupView view = this.CurrentView;
                view.BeginUpdate();
                view.CollapseAll();
                view.EndUpdate();
            }
            else if (e.ClickedItem == this._btnExpandAll)
            {
                D2HKeywordGroupView view = this.CurrentView;
                view.BeginUpdate();
                view.ExpandAll();
                view.EndUpdate();
            }
			else if (e.ClickedItem == this._menuItemPaste)
			{
				_indexView.Paste();
			}
			else if (e.ClickedItem == this._menuItemCopy)
			{
				_indexView.Copy();
			}
		}

        void _treeView_KeyDown(object sender, KeyEventArgs e)
        {
            // While building, every key on the trees is swallowed.
            if (IsBuilding)
            {
                e.Handled = true;
                return;
            }
            // Shortcuts apply only while the view is not filtered to a topic.
            if (CurrentView.Topic == null)
            {
                ShortcutCommand command = ShortcutKeysHelper.ProcessKey(e);
				if (command == ShortcutCommand.Paste)
				{
					Paste();
					e.Handled = true;
				}
				else if (command == ShortcutCommand.Copy)
				{
					Copy();
					e.Handled = true;
				}
				else if (command == ShortcutCommand.Add)
                {
                    CurrentView.AddNew(false);
                    e.Handled = true;
                }
                else if (command == ShortcutCommand.Delete)
                {
                    if (CurrentView.CanRemove())
                    {
                        CurrentView.Remove(true);
                        CurrentView.Focus();
                    }
                    // Delete and Rename are marked handled even when the view refuses them, so the
                    // key goes no further.
                    e.Handled = true;
                }
                else if (command == ShortcutCommand.Rename)
                {
                    if (CurrentView.CanRename()) CurrentView.Rename();
                    e.Handled = true;
                }
            }
        }

        void _indexView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateSecondaryToolbarState();
        }

        void _indexView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (IsBuilding) return;
            // The entry's topic is dragged together with the node itself, as a copy.
            TreeNode node = e.Item as TreeNode;
            D2HIndexEntry info = node.Tag as D2HIndexEntry;
            if (info != null && info.Topic != null)
            {
                this.DoDragDrop(D2HmlDragAndDrop.AddLinksToDataObject(info.Topic, new DataObject(node)), DragDropEffects.Copy);
            }
        }

        void TreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (IsBuilding) return;
            TreeNode node = e.Item as TreeNode;
            // Selects the dragged node first, so the drag and the toolbars refer to the same item.
            SelectedNode = node;
            IDataObject dataObject = D2HmlDragAndDrop.AddLinksToDataObject(node);
            // No drag starts when no data object is produced.
            if (dataObject != null)
            {
                this.DoDragDrop(dataObject, DragDropEffects.Copy);
            }
        }

        void TreeView_DragOver(object sender, DragEventArgs e)
        {
            Point point = CurrentView.PointToClient(new Point(e.X, e.Y));
            TreeViewHitTestInfo info = CurrentView.HitTest(point);
            // Accepts drops only over a node's label and only for a single topic or an array of
            // topics.
            if (info.Location == TreeViewHitTestLocations.Label && info.Node != null)
            {
                bool isTopic = e.Data.GetDataPresent(typeof(D2HTopic));
                bool isArray = e.Data.GetDataPresent(typeof(D2HTopic[]));
                if (isTopic || isArray)
                {
                    // Selecting the hovered node fires AfterSelect, which runs UpdateToolbarState
                    // and points _indexView.Group at that node's group, so CanIndex below checks
                    // against the group under the cursor.
                    SelectedNode = info.Node;
                    bool canIndex = false;
                    if (isTopic)
                    {
                        canIndex = _indexView.CanIndex(e.Data.GetData(typeof(D2HTopic)) as D2HTopic);
                    }
                    else if (e.Data.GetDataPresent(typeof(D2HTopic[])))
                    {
                        canIndex = _indexView.CanIndex(e.Data.GetData(typeof(D2HTopic[])) as D2HTopic[]);
                    }
                    if (canIndex)
                    {
                        e.Effect = DragDropEffects.Copy;
                        return;
                    }
                }
            }
            // Anything else, or a refused index, shows no drop effect.
            e.Effect = DragDropEffects.None;
        }

        void TreeView_DragDrop(object sender, DragEventArgs e)
        {
            // Relies on the selection made during DragOver: the topics are indexed into the index
            // view's current group.
            if (e.Data.GetDataPresent(typeof(D2HTopic)))
            {
                _indexView.Index(e.Data.GetData(typeof(D2HTopic)) as D2HTopic);
            }
            else if (e.Data.GetDataPresent(typeof(D2HTopic[])))
            {
                _indexView.Index(e.Data.GetData(typeof(D2HTopic[])) as D2HTopic[]);
            }
        }

        void _indexView_DoubleClick(object sender, EventArgs e)
        {
            if (IsBuilding)
                return;
            D2HTopic topic = _indexView.SelectedTopic;
            if (topic != null && MainForm != null)
            {
                MainForm.OpenTopic(topic);
            }
        }

        void _indexView_KeyDown(object sender, KeyEventArgs e)
        {
            ShortcutCommand command = ShortcutKeysHelper.ProcessKey(e);
            // Delete is always marked handled, even while building, so the key never reaches other
            // handlers.
            if (command == ShortcutCommand.Delete)
            {
                // permit for deleting indexed index entries ( "Topic", "header item")

                if (!IsBuilding)
                {
                    _indexView.Unindex();
                    _indexView.Focus();

                }
                //indexed item may by deleted 
                e.Handled = true;
                return;
            }
            else if (command == ShortcutCommand.Open)
            {
                D2HTopic topic = _indexView.SelectedTopic;
                if (topic != null && MainForm != null && !IsBuilding)
                {
                    MainForm.OpenTopic(topic);
                }
                e.Handled = true;
            }
            else if (command == ShortcutCommand.Copy && !IsBuilding)
            {
				_indexView.Copy();
                e.Handled = true;
            }
            else if (CurrentView.Topic == null && command == ShortcutCommand.Paste && !IsBuilding)
            {
				Paste();
                e.Handled = true;
            }
        }

        void IndexChanged(object sender, IndexEventArgs e)
        {
            bool needPopulateIndexView = false;
            // Both trees are frozen during the batch so that many group updates redraw once.
            _treeView.BeginUpdate();
            _groupView.BeginUpdate();
            foreach (D2HGroup group in e.Groups)
            {
                if (UpdateGroup(group))
                {
                    needPopulateIndexView = true;
                }
            }
            _groupView.EndUpdate();
            _treeView.EndUpdate();

            // A change from the index view is rebroadcast to the project; a change from the
            // project refreshes the index view instead, with a full repopulate only when a changed
            // group was the selected one.
            if (sender == _indexView)
            {
                UpdateSecondaryToolbarState();
                RaiseIndexChanged(e.Groups);
            }
            else
            {
                if (needPopulateIndexView)
                    _indexView.Populate();
                else
                    _indexView.UpdateNodesInfo();

                UpdateToolbarState();
            }
        }

        bool UpdateGroup(D2HGroup group)
        {
            bool needPopulateIndexView = false;
            D2HKeywordGroupView view = (group is D2HKeyword) ? _treeView : _groupView;
            // A view waiting for a full populate is skipped, since it will rebuild from the data
            // anyway.
            if (!view.NeedPopulate)
            {
                // New rows are inserted at the top, under their parent keyword when that node
                // exists and is then expanded, or at root level otherwise.
                if (group.DataRow.RowState == DataRowState.Added)
                {
                    TreeNode node = view.CreateNode(group);
                    if (group is D2HKeyword)
                    {
                        TreeNode parent = view.FindNode(((D2HKeyword)group).Parent);
                        if (parent == null)
                        {
                            view.Nodes.Insert(0, node);
                        }
                        else
                        {
                            parent.Nodes.Insert(0, node);
                            parent.Expand();
                        }
                    }
                    else
                    {
                        view.Nodes.Insert(0, node);
                    }
                }
                else
                {
                    // Any other row state only redraws the node, and reports whether the index
                    // view shows this group.
                    needPopulateIndexView = view.SelectedGroup == group;
                    view.UpdateNodeInfo(group);
                }
            }
            return needPopulateIndexView;
        }

        void RaiseIndexChanged(D2HGroup[] groups)
        {
            // Unsubscribes while raising, so this panel does not handle its own broadcast, then
            // subscribes again.
            Project.IndexChanged -= new IndexEventHandler(IndexChanged);
            Project.RaiseIndexChanged(groups);
            Project.IndexChanged += new IndexEventHandler(IndexChanged);
        }

        /// <summary>
        /// Style and option changes only redraw nodes, with no repopulate.
        /// </summary>
        void Project_StylesChanged(object sender, EventArgs e)
        {
            _groupView.UpdateNodesInfo();
            _treeView.UpdateNodesInfo();
            _indexView.UpdateNodesInfo();
        }

        void Team_ProjectStatusChanged(object sender, TeamEventArgs e)
        {
            // Status changes that were cancelled or need a reload are ignored here.
            if (!e.Cancel && !e.NeedReload)
				Project_StylesChanged(sender, e);
        }

        void _contextMenuStripIndexed_Opening(object sender, CancelEventArgs e)
        {
            // Unindex needs a selected entry, while Open and Copy need a selected topic; Paste
            // depends only on CanPaste.
            this._menuItemUnindex.Enabled = (_indexView.SelectedEntry != (D2HIndexEntry)null) && !IsBuilding;
            this._menuItemOpen.Enabled = (_indexView.SelectedTopic != (D2HTopic)null) && !IsBuilding;
			this._menuItemCopy.Enabled = (_indexView.SelectedTopic != (D2HTopic)null) && !IsBuilding;
			this._menuItemPaste.Enabled = _indexView.CanPaste();
        }

		#endregion

		#region Private interface

		protected override void OnVisibleChanged(EventArgs e)
		{
			// Processes pending window messages before the base class raises VisibleChanged.
			Application.DoEvents();
			base.OnVisibleChanged(e);
		}
		D2HKeywordGroupView CurrentView
		{
			get { return (_mode == IndexMode.Keywords) ? _treeView : _groupView; }
		}

		void InitializeTreeView(D2HKeywordGroupView view)
		{
			view.ShowNodeToolTips = true;
			// Turns off the check boxes that the designer code enables on both views.
			view.CheckBoxes = false;
			view.ForDragWithoutSelectNode = false;
			view.AllowDrop = true;
			view.KeyDown += new KeyEventHandler(_treeView_KeyDown);
			view.AfterSelect += new TreeViewEventHandler(TreeView_AfterSelect);
			view.AfterLabelEdit += new NodeLabelEditEventHandler(TreeView_AfterLabelEdit);
			view.ItemDrag += new ItemDragEventHandler(TreeView_ItemDrag);
			view.DragOver += new DragEventHandler(TreeView_DragOver);
			view.DragDrop += new DragEventHandler(TreeView_DragDrop);
			view.GroupAdded += new IndexEventHandler(TreeView_GroupAdded);
			view.GroupRenamed += new IndexEventHandler(TreeView_GroupRenamed);
			view.GroupDeleted += new IndexEventHandler(TreeView_GroupDeleted);
			view.IndexChanged += new TopicEventHandler(TreeView_IndexChanged);
		}

		void PopulateView(D2HKeywordGroupView view)
		{
			// The selection is saved before the rebuild and restored after it, so a populate keeps
			// the user's place.
			view.SaveSelectedNode();
			view.Populate();
			view.RestoreSelectedNode();
		}

		TreeNode FindNode(TreeNodeCollection nodes, object tag)
		{
			// Depth-first search that returns the first node, in pre-order, whose Tag equals the
			// given object, or null.
			foreach (TreeNode node in nodes)
			{
				if (object.Equals(node.Tag, tag)) return node;
				TreeNode result = FindNode(node.Nodes, tag);
				if (result != null) return result;
			}
			return null;
		}
		#endregion

        internal bool IsBuilding
        {
            // False whenever the panel is not inside a D2HMainForm.
            get { return MainForm != null && MainForm.IsBuilding; }
        }
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown(e);
		}
	}
}
