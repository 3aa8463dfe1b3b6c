using System;
namespace DocToHelpUI
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using C1.D2H;

    public partial class D2HIndexPanel
    {
        System.ComponentModel.IContainer components;
        ToolStrip _toolStrip;
        ToolStripButton _btnKeywords;
        ToolStripButton _btnGroups;
        ToolStripSeparator toolStripSeparator1;
        ToolStripButton _btnAddNew;
        ToolStripButton _btnRemove;
        D2HKeywordGroupView _treeView;
        D2HKeywordGroupView _groupView;
        CollapsibleSplitContainer collapsibleSplitContainer1;
        private ToolStripButton _btnAddSub;
        private ToolStrip _toolStripIndexed;
        private ToolStripButton _btnUnindex;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel _labelIndexed;
        private D2HIndexView _indexView;
        private ToolStripButton _btnRename;
        private ContextMenuStrip _contextMenuStripIndexed;
        private ToolStripMenuItem _menuItemUnindex;
        private ToolStripMenuItem _menuItemOpen;
        private ToolStripSeparator _menuItemIndexed;
        private ToolStripButton _btnExpandAll;
        private ToolStripButton _btnCollapseAll;
		private D2HContextMenuStrip _contextMenuStrip;
		private ToolStripSeparator _sepTree;
		private ToolStripMenuItem _menuItemPaste;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem _menuItemCopy;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			this._toolStrip = new System.Windows.Forms.ToolStrip();
			this._btnKeywords = new System.Windows.Forms.ToolStripButton();
			this._btnGroups = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this._btnExpandAll = new System.Windows.Forms.ToolStripButton();
			this._btnCollapseAll = new System.Windows.Forms.ToolStripButton();
			this._sepTree = new System.Windows.Forms.ToolStripSeparator();
			this._btnAddNew = new System.Windows.Forms.ToolStripButton();
			this._btnAddSub = new System.Windows.Forms.ToolStripButton();
			this._btnRename = new System.Windows.Forms.ToolStripButton();
			this._btnRemove = new System.Windows.Forms.ToolStripButton();
			this.collapsibleSplitContainer1 = new DocToHelpUI.CollapsibleSplitContainer();
			this._groupView = new DocToHelpUI.D2HKeywordGroupView();
			this._treeView = new DocToHelpUI.D2HKeywordGroupView();
			this._indexView = new DocToHelpUI.D2HIndexView();
			this._contextMenuStripIndexed = new DocToHelpUI.C1ContextMenuStrip(this.components);
			this._menuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
			this._menuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this._menuItemUnindex = new System.Windows.Forms.ToolStripMenuItem();
			this._menuItemIndexed = new System.Windows.Forms.ToolStripSeparator();
			this._menuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
			this._toolStripIndexed = new System.Windows.Forms.ToolStrip();
			this._btnUnindex = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this._labelIndexed = new System.Windows.Forms.ToolStripLabel();
			this._toolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.collapsibleSplitContainer1)).BeginInit();
			this.collapsibleSplitContainer1.Panel1.SuspendLayout();
			this.collapsibleSplitContainer1.Panel2.SuspendLayout();
			this.collapsibleSplitContainer1.SuspendLayout();
			this._contextMenuStripIndexed.SuspendLayout();
			this._toolStripIndexed.SuspendLayout();
			this.SuspendLayout();
			// 
			// _toolStrip
			// 
			this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnKeywords,
            this._btnGroups,
            this.toolStripSeparator1,
            this._btnExpandAll,
            this._btnCollapseAll,
            this._sepTree,
            this._btnAddNew,
            this._btnAddSub,
            this._btnRename,
            this._btnRemove});
			this._toolStrip.Location = new System.Drawing.Point(0, 0);
			this._toolStrip.Name = "_toolStrip";
			this._toolStrip.Size = new System.Drawing.Size(229, 25);
			this._toolStrip.TabIndex = 4;
			this._toolStrip.Text = "toolStrip1";
			// 
			// _btnKeywords
			// 
			this._btnKeywords.Checked = true;
			this._btnKeywords.CheckState = System.Windows.Forms.CheckState.Checked;
			this._btnKeywords.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._btnKeywords.Image = global::DocToHelpUI.Properties.Resources.keyword_16x16;
			this._btnKeywords.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnKeywords.Name = "_btnKeywords";
			this._btnKeywords.Size = new System.Drawing.Size(23, 22);
			this._btnKeywords.Text = "Keywords";
			// 
			// _btnGroups
			// 
			this._btnGroups.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._btnGroups.Image = global::DocToHelpUI.Properties.Resources.group_16x16;
			this._btnGroups.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnGroups.Name = "_btnGroups";
			this._btnGroups.Size = new System.Drawing.Size(23, 22);
			this._btnGroups.Text = "Groups";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// _btnExpandAll
			// 
			this._btnExpandAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._btnExpandAll.Image = global::DocToHelpUI.Properties.Resources.ExpandAll;
			this._btnExpandAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnExpandAll.Name = "_btnExpandAll";
			this._btnExpandAll.Size = new System.Drawing.Size(23, 22);
			this._btnExpandAll.Text = "Expand All";
			// 
			// _btnCollapseAll
			// 
			this._btnCollapseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._btnCollapseAll.Image = global::DocToHelpUI.Properties.Resources.CollapseAll;
			this._btnCollapseAll.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnCollapseAll.Name = "_btnCollapseAll";
			this._btnCollapseAll.Size = new System.Drawing.Size(23, 22);
			this._btnCollapseAll.Text = "Collapse All";
			// 
			// _sepTree
			// 
			this._sepTree.Name = "_sepTree";
			this._sepTree.Size = new System.Drawing.Size(6, 25);
			// 
			// _btnAddNew
			// 
			this._btnAddNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._btnAddNew.Image = global::DocToHelpUI.Properties.Resources.newkeyword_16x16;
			this._btnAddNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnAddNew.Name = "_btnAddNew";
			this._btnAddNew.Size = new System.Drawing.Size(23, 22);
			this._btnAddNew.Text = "Add New Keyword";
			// 
			// _btnAddSub
			// 
			this._btnAddSub.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._btnAddSub.Image = global::DocToHelpUI.Properties.Resources.newsubkeyword_16x16;
			this._btnAddSub.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnAddSub.Name = "_btnAddSub";
			this._btnAddSub.Size = new System.Drawing.Size(23, 22);
			this._btnAddSub.Text = "Add Secondary Keyword";
			// 
			// _btnRename
			// 
			this._btnRename.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._btnRename.Image = global::DocToHelpUI.Properties.Resources.Modify;
			this._btnRename.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnRename.Name = "_btnRename";
			this._btnRename.Size = new System.Drawing.Size(23, 22);
			this._btnRename.Text = "Rename Keyword";
			// 
			// _btnRemove
			// 
			this._btnRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._btnRemove.Image = global::DocToHelpUI.Properties.Resources.Remove;
			this._btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnRemove.Name = "_btnRemove";
			this._btnRemove.Size = new System.Drawing.Size(23, 22);
			this._btnRemove.Text = "Remove Keyword";
			// 
			// collapsibleSplitContainer1
			// 
			this.collapsibleSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
			this.collapsibleSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.collapsibleSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.collapsibleSplitContainer1.FixedPanelCollapsed = false;
			this.collapsibleSplitContainer1.Location = new System.Drawing.Point(0, 25);
			this.collapsibleSplitContainer1.Name = "collapsibleSplitContainer1";
			this.collapsibleSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// collapsibleSplitContainer1.Panel1
			// 
			this.collapsibleSplitContainer1.Panel1.Controls.Add(this._groupView);
			this.collapsibleSplitContainer1.Panel1.Controls.Add(this._treeView);
			// 
			// collapsibleSplitContainer1.Panel2
			// 
			this.collapsibleSplitContainer1.Panel2.Controls.Add(this._indexView);
			this.collapsibleSplitContainer1.Panel2.Controls.Add(this._toolStripIndexed);
			this.collapsibleSplitContainer1.Panel2MinSize = 0;
			this.collapsibleSplitContainer1.Size = new System.Drawing.Size(229, 387);
			this.collapsibleSplitContainer1.SplitterDistance = 230;
			this.collapsibleSplitContainer1.SplitterWidth = 6;
			this.collapsibleSplitContainer1.TabIndex = 6;
			// 
			// _groupView
			// 
			this._groupView.CheckBoxes = true;
			this._groupView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._groupView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this._groupView.ImageIndex = 0;
			this._groupView.Location = new System.Drawing.Point(0, 0);
			this._groupView.Name = "_groupView";
			this._groupView.PathSeparator = ",";
			this._groupView.SelectedImageIndex = 0;
			this._groupView.Size = new System.Drawing.Size(229, 230);
			this._groupView.TabIndex = 6;
			// 
			// _treeView
			// 
			this._treeView.CheckBoxes = true;
			this._treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._treeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this._treeView.ImageIndex = 0;
			this._treeView.Location = new System.Drawing.Point(0, 0);
			this._treeView.Name = "_treeView";
			this._treeView.PathSeparator = ",";
			this._treeView.SelectedImageIndex = 0;
			this._treeView.Size = new System.Drawing.Size(229, 230);
			this._treeView.TabIndex = 5;
			// 
			// _indexView
			// 
			this._indexView.AllowDrop = true;
			this._indexView.ContextMenuStrip = this._contextMenuStripIndexed;
			this._indexView.Dock = System.Windows.Forms.DockStyle.Fill;
			this._indexView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this._indexView.ImageIndex = 0;
			this._indexView.Location = new System.Drawing.Point(0, 25);
			this._indexView.Name = "_indexView";
			this._indexView.SelectedImageIndex = 0;
			this._indexView.Size = new System.Drawing.Size(229, 126);
			this._indexView.TabIndex = 2;
			// 
			// _contextMenuStripIndexed
			// 
			this._contextMenuStripIndexed.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemCopy,
            this._menuItemPaste,
            this.toolStripSeparator3,
            this._menuItemUnindex,
            this._menuItemIndexed,
            this._menuItemOpen});
			this._contextMenuStripIndexed.Name = "_contextMenuStripIndexed";
			this._contextMenuStripIndexed.Size = new System.Drawing.Size(114, 82);
			// 
			// _menuItemCopy
			// 
			this._menuItemCopy.Image = global::DocToHelpUI.Properties.Resources.Copy;
			this._menuItemCopy.Name = "_menuItemCopy";
			this._menuItemCopy.Size = new System.Drawing.Size(113, 22);
			this._menuItemCopy.Text = global::DocToHelpUI.Properties.Resources.sCopy;
			// 
			// _menuItemPaste
			// 
			this._menuItemPaste.Image = global::DocToHelpUI.Properties.Resources.paste_16x16;
			this._menuItemPaste.Name = "_menuItemPaste";
			this._menuItemPaste.Size = new System.Drawing.Size(113, 22);
			this._menuItemPaste.Text = "Paste";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(110, 6);
			// 
			// _menuItemUnindex
			// 
			this._menuItemUnindex.Image = global::DocToHelpUI.Properties.Resources.Remove;
			this._menuItemUnindex.Name = "_menuItemUnindex";
			this._menuItemUnindex.Size = new System.Drawing.Size(113, 22);
			this._menuItemUnindex.Text = "&Unindex";
			// 
			// _menuItemIndexed
			// 
			this._menuItemIndexed.Name = "_menuItemIndexed";
			this._menuItemIndexed.Size = new System.Drawing.Size(110, 6);
			// 
			// _menuItemOpen
			// 
			this._menuItemOpen.Image = global::DocToHelpUI.Properties.Resources.OpenTopic16;
			this._menuItemOpen.Name = "_menuItemOpen";
			this._menuItemOpen.Size = new System.Drawing.Size(113, 22);
			this._menuItemOpen.Text = "&Open";
			// 
			// _toolStripIndexed
			// 
			this._toolStripIndexed.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._toolStripIndexed.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnUnindex,
            this.toolStripSeparator2,
            this._labelIndexed});
			this._toolStripIndexed.Location = new System.Drawing.Point(0, 0);
			this._toolStripIndexed.Name = "_toolStripIndexed";
			this._toolStripIndexed.Size = new System.Drawing.Size(229, 25);
			this._toolStripIndexed.TabIndex = 1;
			this._toolStripIndexed.Text = "toolStrip1";
			// 
			// _btnUnindex
			// 
			this._btnUnindex.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._btnUnindex.Image = global::DocToHelpUI.Properties.Resources.Remove;
			this._btnUnindex.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnUnindex.Name = "_btnUnindex";
			this._btnUnindex.Size = new System.Drawing.Size(23, 22);
			this._btnUnindex.Text = "Unindex";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// _labelIndexed
			// 
			this._labelIndexed.Name = "_labelIndexed";
			this._labelIndexed.Size = new System.Drawing.Size(96, 22);
			this._labelIndexed.Text = "No Topics Indexed";
			// 
			// D2HIndexPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.collapsibleSplitContainer1);
			this.Controls.Add(this._toolStrip);
			this.Name = "D2HIndexPanel";
			this.Size = new System.Drawing.Size(229, 413);
			this._toolStrip.ResumeLayout(false);
			this._toolStrip.PerformLayout();
			this.collapsibleSplitContainer1.Panel1.ResumeLayout(false);
			this.collapsibleSplitContainer1.Panel2.ResumeLayout(false);
			this.collapsibleSplitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.collapsibleSplitContainer1)).EndInit();
			this.collapsibleSplitContainer1.ResumeLayout(false);
			this._contextMenuStripIndexed.ResumeLayout(false);
			this._toolStripIndexed.ResumeLayout(false);
			this._toolStripIndexed.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		#region context menu
		/// <summary>
		/// Represent the context menu
		/// </summary>
		class D2HContextMenuStrip : C1ContextMenuStrip
		{
            D2HIndexPanel _owner;
            ToolStripMenuItem _btnCopy;
            ToolStripMenuItem _btnPaste;
			ToolStripMenuItem _btnRename;
			ToolStripMenuItem _btnRemove;
			ToolStripMenuItem _btnAdd;
			ToolStripMenuItem _btnAddSub;
			ToolStripMenuItem _btnCollapse;
			ToolStripMenuItem _btnExpand;
			ToolStripMenuItem _btnSort;
			ToolStripSeparator _separatorTree;
			public D2HContextMenuStrip(D2HIndexPanel panel)
			{
                this._owner = panel;
                this._btnCopy = (ToolStripMenuItem)this.Items.Add(global::DocToHelpUI.Properties.Resources.sCopy, global::DocToHelpUI.Properties.Resources.Copy);
                this._btnPaste = (ToolStripMenuItem)this.Items.Add(global::DocToHelpUI.Properties.Resources.sPaste, global::DocToHelpUI.Properties.Resources.paste_16x16);
                this.Items.Add(new ToolStripSeparator());
                this._btnAdd = (ToolStripMenuItem)this.Items.Add(global::DocToHelpUI.Properties.Resources.sAddNewKeyword, global::DocToHelpUI.Properties.Resources.newkeyword_16x16);
                this._btnAddSub = (ToolStripMenuItem)this.Items.Add(global::DocToHelpUI.Properties.Resources.sAddNewSecondaryKeyword, global::DocToHelpUI.Properties.Resources.newsubkeyword_16x16);
                this.Items.Add(new ToolStripSeparator());
                this._btnRename = (ToolStripMenuItem)this.Items.Add(global::DocToHelpUI.Properties.Resources.sRenameKeyword, global::DocToHelpUI.Properties.Resources.Modify);
                this._btnRemove = (ToolStripMenuItem)this.Items.Add(global::DocToHelpUI.Properties.Resources.sRemoveKeyword, global::DocToHelpUI.Properties.Resources.Remove);
                this._separatorTree = new ToolStripSeparator();
				this.Items.Add(this._separatorTree);
				this._btnExpand = (ToolStripMenuItem)this.Items.Add(global::DocToHelpUI.Properties.Resources.sExpandAll, global::DocToHelpUI.Properties.Resources.ExpandAll);
                this._btnCollapse = (ToolStripMenuItem)this.Items.Add(global::DocToHelpUI.Properties.Resources.sCollapseAll, global::DocToHelpUI.Properties.Resources.CollapseAll);
				this.Items.Add(new ToolStripSeparator());
                this._btnSort = (ToolStripMenuItem)this.Items.Add(global::DocToHelpUI.Properties.Resources.sSort, global::DocToHelpUI.Properties.Resources.sort_16x16);

			}
			public void SwitchCurrentView()
			{
				if (this._owner.Mode == IndexMode.Keywords)
				{
					this._btnAdd.Text = global::DocToHelpUI.Properties.Resources.sAddNewKeyword;
					this._btnAdd.Image = global::DocToHelpUI.Properties.Resources.newkeyword_16x16;
					this._btnAddSub.Visible = true;
					this._btnRename.Text = global::DocToHelpUI.Properties.Resources.sRenameKeyword;
					this._btnRemove.Text = global::DocToHelpUI.Properties.Resources.sRemoveKeyword;
				}
				else if (this._owner.Mode == IndexMode.Groups)
				{
					this._btnAdd.Text = global::DocToHelpUI.Properties.Resources.sAddNewGroup;
					this._btnAdd.Image = global::DocToHelpUI.Properties.Resources.newgroup_16x16;
					this._btnAddSub.Visible = false;
					this._btnRename.Text = global::DocToHelpUI.Properties.Resources.sRenameGroup;
					this._btnRemove.Text = global::DocToHelpUI.Properties.Resources.sRemoveGroup;
				}

				bool expandVisible = this._owner.Mode == IndexMode.Keywords;
				this._btnCollapse.Visible = expandVisible;
				this._btnExpand.Visible = expandVisible;
				this._separatorTree.Visible = expandVisible;
			}

			protected override void OnOpening(CancelEventArgs e)
			{
                this.Enabled = _owner.Project.IsLoaded;

                if (this.Enabled)
				{
                    _btnPaste.Enabled = _owner.CanPaste() && !_owner.IsBuilding;

					TreeNode node = _owner.CurrentView.SelectedNode;
					this._btnRename.Enabled = node != null && !_owner.IsBuilding;
					this._btnRemove.Enabled = node != null && !_owner.IsBuilding;
					this._btnCopy.Enabled = node != null && !_owner.IsBuilding;
					this._btnAdd.Enabled = !_owner.IsBuilding;
					this._btnAddSub.Enabled = !_owner.IsBuilding;
				}
				base.OnOpening(e);
			}
			protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
			{
				// fluff that makes menu functional first click - instead of second
				if (CanBeIgnored(e.ClickedItem))
					return;

				this.Close();

				if (e.ClickedItem == this._btnCopy)
				{
                    _owner.Copy();
				}
				else if (e.ClickedItem == this._btnPaste)
				{
					_owner.Paste();
				}
				else if (e.ClickedItem == this._btnRename)
				{
					this._owner.CurrentView.Rename();
				}
				else if (e.ClickedItem == this._btnRemove)
				{
					this._owner.CurrentView.Remove(true);
				}
				else if (e.ClickedItem == this._btnAdd)
				{
					this._owner.CurrentView.AddNew(false);
				}
				else if (e.ClickedItem == this._btnAddSub)
				{
					this._owner.CurrentView.AddNew(true);
				}
				else if (e.ClickedItem == this._btnExpand)
				{
					D2HKeywordGroupView view = this._owner.CurrentView;
					view.BeginUpdate();
					view.ExpandAll();
					view.EndUpdate();
				}
				else if (e.ClickedItem == this._btnCollapse)
				{
					D2HKeywordGroupView view = this._owner.CurrentView;
					view.BeginUpdate();
					view.CollapseAll();
					view.EndUpdate();
				}
				else if (e.ClickedItem == this._btnSort)
				{
					D2HKeywordGroupView view = this._owner.CurrentView;
					TreeNode node = view.SelectedNode;
					view.BeginUpdate();
					view.Sort();
					view.Sorted = false;
					view.EndUpdate();
					view.SelectedNode = node;
				}
				base.OnItemClicked(e);
			}
		}
		#endregion
	}
}
