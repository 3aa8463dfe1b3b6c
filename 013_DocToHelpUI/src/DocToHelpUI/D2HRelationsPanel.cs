/*
 * Hosts a two-pane relations panel: the upper pane shows one of three trees (topics, groups or
 * keywords), and the lower pane is a related-items tree with its own toolbar and context menu.
 * Selecting a node in the upper tree makes UpdateToolbarState call UpdateRelatedView, which points
 * the related view at the selected topic, group or keyword and refreshes the buttons and the count
 * label. Assigning Project wires the panel to the project's change events. Index, relation, style,
 * option and version-control notifications then update individual tree nodes in place, or fully
 * repopulate the related view when the selected item itself is affected. Drag and drop, clipboard
 * commands and the auto-relation check boxes all go through the related view and are blocked while
 * the main form reports a build in progress.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

using D2H = DocToHelpUI;
using C1.D2H.Multiuser.VersionControl;

namespace DocToHelpUI
{
    /// <summary>
    /// Represents the view for relations depicted as topic relations , group relations, keyword relations.
    /// </summary>
    /// <remarks>
    /// This control provides three ways of viewing the relations of the topics:
    /// topic relations, group relations and keywork relations.
    /// </remarks>
    [ToolboxItem(false)]
    public class D2HRelationsPanel : BorderedUserControl
    {
        #region Private members

        /// <summary>
        /// Owns the designer-created components, including _contextMenuStripRelated, so that they
        /// are released in Dispose.
        /// </summary>
        private IContainer components;

        private ToolStrip _toolStrip;
        private ToolStripButton _btnTopics;
        private ToolStripButton _btnGroups;
        private ToolStripButton _btnKeywords;
        private ToolStripSeparator toolStripSeparatorMode;
        private ToolStripButton _btnUnauto;
        private CollapsibleSplitContainer collapsibleSplitContainer;

        /// <summary>
        /// Only one of the three upper trees is visible at a time; SourceViewMode decides which
        /// one, and the other two keep their state while hidden.
        /// </summary>
        private D2HTopicRelationsView _topicView;
        private D2HKeywordGroupView _groupView;
        private D2HKeywordGroupView _keywordView;

        private ToolStrip _toolStripRelated;
        private ToolStripButton _btnUnrelate;
        private ToolStripSeparator toolStripSeparatorViewRelatetions;
        private ToolStripLabel _labelRealted;
        /// <summary>
        /// The lower tree, retargeted by UpdateRelatedView to a topic in Topics mode or to a group
        /// or keyword in the other modes.
        /// </summary>
        private D2HRelatedView _relatedView;
        private ToolStripButton _btnViewRelations;

        private ContextMenuStrip _contextMenuStripRelated;
        private ToolStripMenuItem _menuItemUnrelate;
        private ToolStripSeparator menuItemSeparatorUnrelate;
        private ToolStripMenuItem _menuItemViewRelations;
        private ToolStripMenuItem _menuItemOpen;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton _btnExpandAll;
        private ToolStripButton _btnCollapseAll;
        private ToolStripMenuItem _menuItemCopy;
        private ToolStripMenuItem _menuItemPaste;
        private ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// Backing field for SourceViewMode; it starts at Topics because that enum member is 0.
        /// </summary>
        private ViewMode _mode;

        #endregion

        #region Constructors

        /// <summary>
        /// Represents a new instance of the D2HRelationsPanel class.
        /// </summary>
        public D2HRelationsPanel()
        {
            // The designer code runs first, so the settings below override the designer values,
            // for example the topic view mode changing from ByDocument to Structure.
            InitializeComponent();
            // Must be created before InitializeIndexView runs further down, because that method
            // attaches this menu to both the group view and the keyword view.
            _contextMenuKeywordsAndGroups = new C1ContextMenuStrip();
            _contextMenuKeywordsAndGroups.Items.Add(
                Properties.Resources.sCopy, Properties.Resources.Copy, new EventHandler(ContextMenuCopy_Click));

            _contextMenuKeywordsAndGroups.Opened += new EventHandler(_contextMenuKeywordsAndGroups_Opened);
            // A single renderer instance is shared by both toolbars so they draw alike, with
            // square instead of rounded edges.
            ToolStripProfessionalRenderer renderer = new ToolStripProfessionalRenderer();
            renderer.RoundedEdges = false;
            _toolStrip.Renderer = renderer;
            _toolStripRelated.Renderer = renderer;

            _btnTopics.Checked = true;
            _topicView.AllowDrop = true;
            _topicView.ForDragWithoutSelectNode = false;
            // Overrides the designer's ByDocument mode, so the topic tree starts out showing
            // structure.
            _topicView.TopisViewMode = D2HTopicView.ViewMode.Structure;
            _topicView.AfterSelect += new TreeViewEventHandler(_view_AfterSelect);
            _topicView.ItemDrag += new ItemDragEventHandler(_topicView_ItemDrag);
            _topicView.DragOver += new DragEventHandler(_topicView_DragOver);
            _topicView.DragDrop += new DragEventHandler(_topicView_DragDrop);
            _topicView.DoubleClick += new EventHandler(_topicView_DoubleClick);
            _topicView.KeyDown += new KeyEventHandler(_topicView_KeyDown);
            ((D2HTopicRelationsView.TopicRealtionsViewMenuStrip)_topicView.ContextMenuStrip).Owner = this;

            // The two index views are the same type; turning off keywords here is what makes this
            // instance the group view.
            _groupView.ShowKeywords = false;
            InitializeIndexView(_groupView);
            InitializeIndexView(_keywordView);

            _relatedView.AfterSelect += new TreeViewEventHandler(_relatedView_AfterSelect);
            _relatedView.KeyDown += new KeyEventHandler(_relatedView_KeyDown);
            _relatedView.DoubleClick += new EventHandler(_relatedView_DoubleClick);
            // Relation changes made inside the related view come back through RelationsChanged
            // with the related view as sender, which that handler uses to skip re-populating it.
            _relatedView.RelationsChanged += new TopicEventHandler(RelationsChanged);
            _relatedView.ItemDrag += new ItemDragEventHandler(_relatedView_ItemDrag);

            _toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(_toolStrip_ItemClicked);
            _toolStripRelated.ItemClicked += new ToolStripItemClickedEventHandler(_toolStripRelated_ItemClicked);

            // Shows the Open item in bold so it stands out in the menu, since double-clicking a
            // related item does the same thing.
            _menuItemOpen.Font = new Font(_menuItemOpen.Font, FontStyle.Bold);
            _contextMenuStripRelated.Opening += new CancelEventHandler(_contextMenuStripRelated_Opening);
            _contextMenuStripRelated.ItemClicked += new ToolStripItemClickedEventHandler(_contextMenuStripRelated_ItemClicked);

            // _mode already equals Topics at this point, so the setter returns at its first check;
            // the initial visibility comes from the designer settings and the Checked flag set
            // above.
            SourceViewMode = ViewMode.Topics;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the components container and the controls it holds, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Web Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._btnExpandAll = new System.Windows.Forms.ToolStripButton();
            this._btnCollapseAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._btnTopics = new System.Windows.Forms.ToolStripButton();
            this._btnGroups = new System.Windows.Forms.ToolStripButton();
            this._btnKeywords = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorMode = new System.Windows.Forms.ToolStripSeparator();
            this._btnUnauto = new System.Windows.Forms.ToolStripButton();
            this._contextMenuStripRelated = new C1ContextMenuStrip(this.components);
            this._menuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemUnrelate = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemViewRelations = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSeparatorUnrelate = new System.Windows.Forms.ToolStripSeparator();
            this._menuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.collapsibleSplitContainer = new DocToHelpUI.CollapsibleSplitContainer();
            this._topicView = new DocToHelpUI.D2HTopicRelationsView();
            this._groupView = new DocToHelpUI.D2HKeywordGroupView();
            this._keywordView = new DocToHelpUI.D2HKeywordGroupView();
            this._relatedView = new DocToHelpUI.D2HRelatedView();
            this._toolStripRelated = new System.Windows.Forms.ToolStrip();
            this._btnUnrelate = new System.Windows.Forms.ToolStripButton();
            this._btnViewRelations = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorViewRelatetions = new System.Windows.Forms.ToolStripSeparator();
            this._labelRealted = new System.Windows.Forms.ToolStripLabel();
            this._toolStrip.SuspendLayout();
            this._contextMenuStripRelated.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.collapsibleSplitContainer)).BeginInit();
            this.collapsibleSplitContainer.Panel1.SuspendLayout();
            this.collapsibleSplitContainer.Panel2.SuspendLayout();
            this.collapsibleSplitContainer.SuspendLayout();
            this._toolStripRelated.SuspendLayout();
            this.SuspendLayout();
            // 
            // _toolStrip
            // 
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnExpandAll,
            this._btnCollapseAll,
            this.toolStripSeparator1,
            this._btnTopics,
            this._btnGroups,
            this._btnKeywords,
            this.toolStripSeparatorMode,
            this._btnUnauto});
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(229, 25);
            this._toolStrip.TabIndex = 0;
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // _btnTopics
            // 
            this._btnTopics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnTopics.Image = global::DocToHelpUI.Properties.Resources.Topic;
            this._btnTopics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnTopics.Name = "_btnTopics";
            this._btnTopics.Size = new System.Drawing.Size(23, 22);
            this._btnTopics.Text = global::DocToHelpUI.Properties.Resources.sTopicsPage;
            // 
            // _btnGroups
            // 
            this._btnGroups.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnGroups.Image = global::DocToHelpUI.Properties.Resources.group_16x16;
            this._btnGroups.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnGroups.Name = "_btnGroups";
            this._btnGroups.Size = new System.Drawing.Size(23, 22);
            this._btnGroups.Text = Properties.Resources.sGroups;
            // 
            // _btnKeywords
            // 
            this._btnKeywords.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnKeywords.Image = global::DocToHelpUI.Properties.Resources.keyword_16x16;
            this._btnKeywords.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnKeywords.Name = "_btnKeywords";
            this._btnKeywords.Size = new System.Drawing.Size(23, 22);
            this._btnKeywords.Text = Properties.Resources.sKeywords;
            // 
            // toolStripSeparatorMode
            // 
            this.toolStripSeparatorMode.Name = "toolStripSeparatorMode";
            this.toolStripSeparatorMode.Size = new System.Drawing.Size(6, 25);
            // 
            // _btnUnauto
            // 
            this._btnUnauto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnUnauto.Image = global::DocToHelpUI.Properties.Resources.Unauto;
            this._btnUnauto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnUnauto.Name = "_btnUnauto";
            this._btnUnauto.Size = new System.Drawing.Size(23, 22);
            this._btnUnauto.Text = global::DocToHelpUI.Properties.Resources.sDisableSubtopicRelations;
            // 
            // _contextMenuStripRelated
            // 
            this._contextMenuStripRelated.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemCopy,
            this._menuItemPaste,
            this.toolStripSeparator2,
            this._menuItemUnrelate,
            this._menuItemViewRelations,
            this.menuItemSeparatorUnrelate,
            this._menuItemOpen});
            this._contextMenuStripRelated.Name = "_contextMenuStripRelated";
            this._contextMenuStripRelated.Size = new System.Drawing.Size(171, 104);
            // 
            // _menuItemCopy
            // 
            this._menuItemCopy.Image = global::DocToHelpUI.Properties.Resources.Copy;
            this._menuItemCopy.Name = "_menuItemCopy";
            this._menuItemCopy.Size = new System.Drawing.Size(170, 22);
            this._menuItemCopy.Text = global::DocToHelpUI.Properties.Resources.sCopy;
            // 
            // _menuItemPaste
            // 
            this._menuItemPaste.Image = global::DocToHelpUI.Properties.Resources.paste_16x16;
            this._menuItemPaste.Name = "_menuItemPaste";
            this._menuItemPaste.Size = new System.Drawing.Size(170, 22);
            this._menuItemPaste.Text = "Paste";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(167, 6);
            // 
            // _menuItemUnrelate
            // 
            this._menuItemUnrelate.Image = global::DocToHelpUI.Properties.Resources.Remove;
            this._menuItemUnrelate.Name = "_menuItemUnrelate";
            this._menuItemUnrelate.Size = new System.Drawing.Size(170, 22);
            this._menuItemUnrelate.Text = global::DocToHelpUI.Properties.Resources.sUnrelate;
            // 
            // _menuItemViewRelations
            // 
            this._menuItemViewRelations.Image = global::DocToHelpUI.Properties.Resources.ViewRelations;
            this._menuItemViewRelations.Name = "_menuItemViewRelations";
            this._menuItemViewRelations.Size = new System.Drawing.Size(170, 22);
            this._menuItemViewRelations.Text = global::DocToHelpUI.Properties.Resources.sViewRelations;
            // 
            // menuItemSeparatorUnrelate
            // 
            this.menuItemSeparatorUnrelate.Name = "menuItemSeparatorUnrelate";
            this.menuItemSeparatorUnrelate.Size = new System.Drawing.Size(167, 6);
            // 
            // _menuItemOpen
            // 
            this._menuItemOpen.Image = global::DocToHelpUI.Properties.Resources.OpenTopic16;
            this._menuItemOpen.Name = "_menuItemOpen";
            this._menuItemOpen.Size = new System.Drawing.Size(170, 22);
            this._menuItemOpen.Text = "&Open";
            // 
            // collapsibleSplitContainer
            // 
            this.collapsibleSplitContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this.collapsibleSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.collapsibleSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.collapsibleSplitContainer.FixedPanelCollapsed = false;
            this.collapsibleSplitContainer.Location = new System.Drawing.Point(0, 25);
            this.collapsibleSplitContainer.Name = "collapsibleSplitContainer";
            this.collapsibleSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // collapsibleSplitContainer.Panel1
            // 
            this.collapsibleSplitContainer.Panel1.Controls.Add(this._topicView);
            this.collapsibleSplitContainer.Panel1.Controls.Add(this._groupView);
            this.collapsibleSplitContainer.Panel1.Controls.Add(this._keywordView);
            // 
            // collapsibleSplitContainer.Panel2
            // 
            this.collapsibleSplitContainer.Panel2.Controls.Add(this._relatedView);
            this.collapsibleSplitContainer.Panel2.Controls.Add(this._toolStripRelated);
            this.collapsibleSplitContainer.Panel2MinSize = 0;
            this.collapsibleSplitContainer.Size = new System.Drawing.Size(229, 387);
            this.collapsibleSplitContainer.SplitterDistance = 222;
            this.collapsibleSplitContainer.SplitterWidth = 6;
            this.collapsibleSplitContainer.TabIndex = 1;
            // 
            // _topicView
            // 
            this._topicView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._topicView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this._topicView.ImageIndex = 0;
            this._topicView.Location = new System.Drawing.Point(0, 0);
            this._topicView.Name = "_topicView";
            this._topicView.SelectedImageIndex = 0;
            this._topicView.ShowNodeToolTips = true;
            this._topicView.Size = new System.Drawing.Size(229, 222);
            this._topicView.TabIndex = 0;
            this._topicView.TopisViewMode = DocToHelpUI.D2HTopicView.ViewMode.ByDocument;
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
            this._groupView.ShowNodeToolTips = true;
            this._groupView.Size = new System.Drawing.Size(229, 222);
            this._groupView.TabIndex = 1;
            this._groupView.Visible = false;
            // 
            // _keywordView
            // 
            this._keywordView.CheckBoxes = true;
            this._keywordView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._keywordView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this._keywordView.ImageIndex = 0;
            this._keywordView.Location = new System.Drawing.Point(0, 0);
            this._keywordView.Name = "_keywordView";
            this._keywordView.PathSeparator = ",";
            this._keywordView.SelectedImageIndex = 0;
            this._keywordView.ShowNodeToolTips = true;
            this._keywordView.Size = new System.Drawing.Size(229, 222);
            this._keywordView.TabIndex = 1;
            this._keywordView.Visible = false;
            // 
            // _relatedView
            // 
            this._relatedView.AllowDrop = true;
            this._relatedView.ContextMenuStrip = this._contextMenuStripRelated;
            this._relatedView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._relatedView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this._relatedView.ImageIndex = 0;
            this._relatedView.Location = new System.Drawing.Point(0, 25);
            this._relatedView.Name = "_relatedView";
            this._relatedView.SelectedImageIndex = 0;
            this._relatedView.ShowNodeToolTips = true;
            this._relatedView.Size = new System.Drawing.Size(229, 134);
            this._relatedView.TabIndex = 1;
            // 
            // _toolStripRelated
            // 
            this._toolStripRelated.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStripRelated.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnUnrelate,
            this._btnViewRelations,
            this.toolStripSeparatorViewRelatetions,
            this._labelRealted});
            this._toolStripRelated.Location = new System.Drawing.Point(0, 0);
            this._toolStripRelated.Name = "_toolStripRelated";
            this._toolStripRelated.Size = new System.Drawing.Size(229, 25);
            this._toolStripRelated.TabIndex = 0;
            this._toolStripRelated.Text = "toolStrip";
            // 
            // _btnUnrelate
            // 
            this._btnUnrelate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnUnrelate.Image = global::DocToHelpUI.Properties.Resources.Remove;
            this._btnUnrelate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnUnrelate.Name = "_btnUnrelate";
            this._btnUnrelate.Size = new System.Drawing.Size(23, 22);
            this._btnUnrelate.Text = global::DocToHelpUI.Properties.Resources.sUnrelate;
            // 
            // _btnViewRelations
            // 
            this._btnViewRelations.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnViewRelations.Image = global::DocToHelpUI.Properties.Resources.ViewRelations;
            this._btnViewRelations.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnViewRelations.Name = "_btnViewRelations";
            this._btnViewRelations.Size = new System.Drawing.Size(23, 22);
            this._btnViewRelations.Text = global::DocToHelpUI.Properties.Resources.sViewRelations;
            // 
            // toolStripSeparatorViewRelatetions
            // 
            this.toolStripSeparatorViewRelatetions.Name = "toolStripSeparatorViewRelatetions";
            this.toolStripSeparatorViewRelatetions.Size = new System.Drawing.Size(6, 25);
            // 
            // _labelRealted
            // 
            this._labelRealted.Name = "_labelRealted";
            this._labelRealted.Size = new System.Drawing.Size(0, 22);
            // 
            // D2HRelationsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.collapsibleSplitContainer);
            this.Controls.Add(this._toolStrip);
            this.Name = "D2HRelationsPanel";
            this.Size = new System.Drawing.Size(229, 413);
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this._contextMenuStripRelated.ResumeLayout(false);
            this.collapsibleSplitContainer.Panel1.ResumeLayout(false);
            this.collapsibleSplitContainer.Panel2.ResumeLayout(false);
            this.collapsibleSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.collapsibleSplitContainer)).EndInit();
            this.collapsibleSplitContainer.ResumeLayout(false);
            this._toolStripRelated.ResumeLayout(false);
            this._toolStripRelated.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Public interface

        /// <summary>
        /// Specifies which source the related topics are shown for.
        /// </summary>
        public enum ViewMode
        {
            Topics = 0,
            Groups = 1,
            Keywords = 2,
        }

        /// <summary>
        /// Specifies what tabs should be displayed by the control.
        /// </summary>
        public ViewMode SourceViewMode
        {
            get { return _mode; }
            set
            {
                // Returning early on an unchanged value also skips the SourceViewModeChanged event
                // and the toolbar refresh.
                if (_mode == value)
                    return;

                ViewMode oldValue = _mode;
                _mode = value;
                // Exactly one mode button ends up checked; the Unauto and Unrelate buttons exist
                // only for topics, so they are shown just in Topics mode.
                _btnTopics.Checked = (value == ViewMode.Topics);
                _btnGroups.Checked = (value == ViewMode.Groups);
                _btnKeywords.Checked = (value == ViewMode.Keywords);
                _btnUnauto.Visible = _btnTopics.Checked;
                // Each case changes the visibility of the previously shown view last. The new view
                // is therefore made visible before the old one is hidden; for example, going from
                // Keywords to Groups shows _groupView before hiding _keywordView.
                switch (oldValue)
                {
                    case ViewMode.Topics:
                        _groupView.Visible = _btnGroups.Checked;
                        _keywordView.Visible = _btnKeywords.Checked;
                        _topicView.Visible = _btnTopics.Checked;
                        break;
                    case ViewMode.Keywords:
                        _topicView.Visible = _btnTopics.Checked;
                        _groupView.Visible = _btnGroups.Checked;
                        _keywordView.Visible = _btnKeywords.Checked;
                        break;
                    case ViewMode.Groups:
                        _topicView.Visible = _btnTopics.Checked;
                        _keywordView.Visible = _btnKeywords.Checked;
                        _groupView.Visible = _btnGroups.Checked;
                        break;
                }
                _btnUnrelate.Visible = _btnTopics.Checked;
                // Retargets the related view to the selection of the newly shown tree and
                // refreshes the buttons and the label.
                UpdateToolbarState(false);

                if (SourceViewModeChanged != null)
                    SourceViewModeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Represents the view mode of the D2HTopicRelationsView control.
        /// </summary>
        public D2HTopicView.ViewMode TopicsViewMode
        {
            get { return _topicView.TopisViewMode; }
            set { _topicView.TopisViewMode = value; }
        }

        /// <summary>
        /// Gets/sets the selected topic.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public D2H.D2HTopic SelectedTopic
        {
            get
            {
                if (SelectedTopicNode == null)
                    return null;
                // Returns null both when no node is selected and when the selected node's Tag is
                // not a topic, for instance a non-topic node in the structure view.
                return SelectedTopicNode.Tag as D2H.D2HTopic;
            }
            set
            {
                // If the topic has no node in the tree, FindNode's result is assigned anyway, and
                // the toolbar and related view then follow whatever selection remains.
                TreeNode node = _topicView.FindNode(value);
                _topicView.SelectedNode = node;
                UpdateToolbarState(false);
            }
        }

        /// <summary>
        /// Gets the selected group.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public D2HGroup SelectedGroup
        {
            get
            {
                if (SelectedGroupNode == null)
                    return null;
                return SelectedGroupNode.Tag as D2HGroup;
            }
        }

        /// <summary>
        /// Gets the selected keyword.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public D2HKeyword SelectedKeyword
        {
            get
            {
                if (SelectedKeywordNode == null)
                    return null;
                return SelectedKeywordNode.Tag as D2HKeyword;
            }
        }

        /// <summary>
        /// Populates all three views.
        /// </summary>
        public void Populate()
        {
            // Each view is rebuilt through PopulateView, so its selection is saved and restored
            // across the rebuild.
            PopulateView(_topicView);
            PopulateView(_groupView);
            PopulateView(_keywordView);
            UpdateToolbarState(false);
        }

        /// <summary>
        /// Returns the data that can be transferred to the clipboard.
        /// </summary>
        /// <returns>Data that can be transferred to the clipboard.</returns>
        public IDataObject CanCopy()
        {
            // Copying is refused during a build. Otherwise the links come from the node selected
            // in the related view, not from the upper tree.
            if (IsBuilding)
                return null;

            return D2HmlDragAndDrop.AddLinksToDataObject(_relatedView.SelectedNode, new DataObject());
        }

        /// <summary>
        /// Determines whether data can be pasted from the Clipboard.
        /// </summary>
        /// <returns>true if Clipboard data can be appropriately pasted into the view</returns>
        public bool CanPaste()
        {
            // Pasting relations is only offered in Topics mode, where the related view targets a
            // single topic.
            return _mode == ViewMode.Topics && _relatedView.CanPaste() && !IsBuilding;
        }

        /// <summary>
        /// Copies the data object to the Clipboard.
        /// </summary>
        public void Copy()
        {
            IDataObject data = CanCopy();
            if (data != null)
                Clipboard.SetDataObject(data);
        }

        /// <summary>
        /// Pastes the data from the Clipboard into the view.
        /// </summary>
        public void Paste()
        {
            if (CanPaste())
                _relatedView.Paste();
        }

        /// <summary>
        /// Disables or enables automatic relations.
        /// </summary>
        /// <param name="value">If true - disables automatic relations,
        /// else - enables.</param>
        public void DisableAutoRelations(bool value)
        {
            // Returns silently when no topic is selected; shared (non-author) topics get a warning
            // and are left unchanged.
            if (SelectedTopic == null)
                return;

            if (!SelectedTopic.IsAuthorItem)
            {
                MessageBox.Show(Properties.Resources.sEditSharedItem,
                    Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The argument is inverted. For example, clicking the Unauto button while it is
            // unchecked (auto relations on) passes true, which stores AutoRelatedEnabled = false,
            // and the forced toolbar update below then checks the button.
            SelectedTopic.AutoRelatedEnabled = !value;
            _topicView.UpdateNodeInfo(SelectedTopicNode);
            // force is true because the related view keeps the same topic here; without forcing
            // it, UpdateRelatedView would report no change and the related nodes would not be
            // refreshed.
            UpdateToolbarState(true);
            // Notifies other listeners through the project without this panel handling its own
            // notification, then persists the change.
            RaiseTopicPropertiesChanged(SelectedTopic);
            Project.SaveChanges();
        }

        /// <summary>
        /// Updates the state of the buttons on the toolbar.
        /// </summary>
        public void UpdateToolbarState(bool force)
        {
            if (_mode == ViewMode.Topics)
            {
                // A topic whose project is missing or not loaded is treated as no selection, which
                // disables the Unauto button and leaves it unchecked.
                D2H.D2HTopic topic = _topicView.SelectedTopic;
                if (topic != null)
                {
                    if (topic.Project == null || !topic.Project.IsLoaded)
                        topic = null;
                }
                _btnUnauto.Enabled = topic != null && !IsBuilding;
                _btnUnauto.Checked = topic != null && !topic.AutoRelatedEnabled;
            }
            // A full refresh already happens when UpdateRelatedView retargets the related view;
            // otherwise force asks for just a node-info refresh of the current content.
            if (!UpdateRelatedView() && force)
                _relatedView.UpdateNodesInfo();
            UpdateRelatedToolbarState();
        }

        #endregion

        #region Private members

        internal bool IsBuilding
        {
            // False whenever the panel is not hosted inside a D2HMainForm, so the panel stays
            // usable outside the main window.
            get { return MainForm != null && MainForm.IsBuilding; }
        }

        public event EventHandler SourceViewModeChanged;

        public D2HMainForm MainForm
        {
            // TopLevelControl is null until the panel is added to a form, so this property is null
            // during construction.
            get { return this.TopLevelControl as D2HMainForm; }
        }

        public D2H.D2HProject Project
        {
            // The project is stored only in the topic view; all three upper views receive the same
            // value in the setter.
            get { return _topicView.Project; }
            set
            {
                // Handlers are detached from the old project before the views switch, because
                // Project reads from _topicView and would otherwise already return the new value.
                // Removing works with fresh delegate instances because delegates compare equal by
                // target and method.
                if (Project != null)
                {
                    Project.FileNameChanged -= new EventHandler(_populate);
                    Project.DocumentsChanged -= new EventHandler(_populate);
                    Project.IndexChanged -= new IndexEventHandler(IndexChanged);
                    Project.StylesChanged -= new EventHandler(Project_StylesChanged);
                    Project.TopicPropertiesChanged -= new TopicEventHandler(RelationsChanged);
                    Project.OptionsChanged -= new EventHandler(Project_OptionsChanged);
                    VersionControlProvider.ProjectStatusChanged -= new TeamEventHandler(Team_ProjectStatusChanged);
                }
                _topicView.Project = value;
                _groupView.Project = value;
                _keywordView.Project = value;
                if (Project != null)
                {
                    Project.FileNameChanged += new EventHandler(_populate);
                    Project.DocumentsChanged += new EventHandler(_populate);
                    Project.IndexChanged += new IndexEventHandler(IndexChanged);
                    Project.StylesChanged += new EventHandler(Project_StylesChanged);
                    Project.TopicPropertiesChanged += new TopicEventHandler(RelationsChanged);
                    Project.OptionsChanged += new EventHandler(Project_OptionsChanged);
                    VersionControlProvider.ProjectStatusChanged += new TeamEventHandler(Team_ProjectStatusChanged);
                }
                // Retargets the related view and refreshes the buttons for the new project, or for
                // no project when the value is null.
                UpdateToolbarState(false);
            }
        }

        private System.Windows.Forms.TreeNode SelectedTopicNode
        {
            get { return _topicView.SelectedNode; }
            set 
            { 
                _topicView.SelectedNode = value;
            }
        }

        private System.Windows.Forms.TreeNode SelectedGroupNode
        {
            get { return _groupView.SelectedNode; }
            set { _groupView.SelectedNode = value; }
        }

        private System.Windows.Forms.TreeNode SelectedKeywordNode
        {
            get { return _keywordView.SelectedNode; }
            set { _keywordView.SelectedNode = value; }
        }

        private TreeNode SelectedRelatedTopicNode
        {
            get
            {
                // Maps the related view's selected topic back to its node in the topic tree; the
                // result is null when nothing is selected or the topic has no node there.
                D2H.D2HTopic topic = _relatedView.SelectedRelatedTopic;
                if (topic == null)
                    return null;
                return _topicView.FindNode(topic);
            }
        }

        /// <summary>
        /// Adapter with the EventHandler signature, so that file-name and document changes trigger
        /// a rebuild of all three views.
        /// </summary>
        private void _populate(object sender, EventArgs e)
        {
            Populate();
        }

        #region Event handlers

        private void _toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The first chain handles the mode buttons and Unauto, and the second chain handles
            // Expand/Collapse All; a click matches at most one button.
            if (e.ClickedItem == _btnTopics)
            {
                SourceViewMode = ViewMode.Topics;
                _topicView.Focus();
            }
            else if (e.ClickedItem == _btnGroups)
            {
                SourceViewMode = ViewMode.Groups;
                _groupView.Focus();
            }
            else if (e.ClickedItem == _btnKeywords)
            {
                SourceViewMode = ViewMode.Keywords;
                _keywordView.Focus();
            }
            else if (e.ClickedItem == _btnUnauto)
            {
                // Passes the opposite of the current Checked state, because the button does not
                // toggle itself and its state is reset by UpdateToolbarState.
                DisableAutoRelations(!_btnUnauto.Checked);
                _topicView.Focus();
            }

            if (e.ClickedItem == _btnCollapseAll)
            {
                TreeView tv = null;
                if (_mode == ViewMode.Groups)
                {
                    tv = _groupView;
                }
                else if (_mode == ViewMode.Keywords)
                {
                    tv = _keywordView;
                }
                else if (_mode == ViewMode.Topics)
                {
                    tv = _topicView;
                }
                if (tv != null)
                {
                    // BeginUpdate/EndUpdate suppresses repainting while every node changes, so the
                    // tree redraws once.
                    tv.BeginUpdate();
                    tv.CollapseAll();
                    tv.EndUpdate();
                }
            }
            else if (e.ClickedItem == _btnExpandAll)
            {
                TreeView tv = null;
                if (_mode == ViewMode.Groups)
                {
                    tv = _groupView;
                }
                else if (_mode == ViewMode.Keywords)
                {
                    tv = _keywordView;
                }
                else if (_mode == ViewMode.Topics)
                {
                    tv = _topicView;
                }
                if (tv != null)
                {
                    tv.BeginUpdate();
                    tv.ExpandAll();
                    tv.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Shared by all three upper trees: any selection change retargets the related view through
        /// UpdateToolbarState.
        /// </summary>
        private void _view_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateToolbarState(false);
        }

        private void _topicView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (IsBuilding)
                return;

            System.Windows.Forms.TreeNode node = e.Item as System.Windows.Forms.TreeNode;
            // The dragged node is selected first, so the related view follows the topic being
            // dragged.
            SelectedTopicNode = node;
            DoDragDrop(D2HmlDragAndDrop.AddLinksToDataObject(node), DragDropEffects.Copy);
        }

        private void _topicView_DragOver(object sender, DragEventArgs e)
        {
            if (IsBuilding) return;
            DragDropEffects effect = DragDropEffects.None;
            // Drag coordinates arrive in screen space, so they are converted to the tree's client
            // space before hit-testing.
            Point p = _topicView.PointToClient(new Point(e.X, e.Y));
            TreeViewHitTestInfo hit = _topicView.HitTest(p);
            // Drops are only accepted on a node's label, not on its indent, icon or empty space,
            // and only for a single topic or an array of topics.
            if (hit.Node != null && hit.Location == TreeViewHitTestLocations.Label)
            {
                bool isTopic = e.Data.GetDataPresent(typeof(D2H.D2HTopic));
                bool isTopicArray = e.Data.GetDataPresent(typeof(D2H.D2HTopic[]));

                if (isTopic || isTopicArray)
                {
                    // Selecting the node under the cursor fires AfterSelect, which retargets the
                    // related view to that topic. CanRelate and the later Relate call therefore
                    // act on the hovered topic.
                    SelectedTopicNode = hit.Node;
                    bool canRelate = false;
                    if (isTopic)
                        canRelate = _relatedView.CanRelate(e.Data.GetData(typeof(D2H.D2HTopic)) as D2H.D2HTopic);
                    else if (isTopicArray)
                        canRelate = _relatedView.CanRelate(e.Data.GetData(typeof(D2H.D2HTopic[])) as D2H.D2HTopic[]);

                    // Copy is offered only when the hovered node really holds a topic and the
                    // related view accepts the dragged data; every other case leaves the effect at
                    // None.
                    if (SelectedTopic != null)
                    {
                        if (canRelate)
                            effect = DragDropEffects.Copy;
                    }
                }
            }

            e.Effect = effect;
        }

        private void _topicView_DragDrop(object sender, DragEventArgs e)
        {
            if (IsBuilding) return;
            // The drop relates the data to the topic that DragOver selected; a single topic is
            // checked before an array.
            if (e.Data.GetDataPresent(typeof(D2H.D2HTopic)))
            {
                _relatedView.Relate(e.Data.GetData(typeof(D2H.D2HTopic)) as D2H.D2HTopic);
            }
            else if (e.Data.GetDataPresent(typeof(D2H.D2HTopic[])))
            {
                _relatedView.Relate(e.Data.GetData(typeof(D2H.D2HTopic[])) as D2H.D2HTopic[]);
            }
        }

        private void _toolStripRelated_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem == _btnUnrelate)
            {
                // Focus returns to the related view so that keyboard shortcuts keep working on it
                // after the click.
                _relatedView.Unrelate();
                _relatedView.Focus();
            }
            else if (e.ClickedItem == _btnViewRelations)
            {
                ViewSelectedRelatedTopicNode();
            }
        }

        private void _relatedView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateRelatedToolbarState();
        }

        private void _relatedView_KeyDown(object sender, KeyEventArgs e)
        {
            // ShortcutKeysHelper translates the key event into a command; keys that map to nothing
            // here are left unhandled so the tree's default handling still runs.
            switch (ShortcutKeysHelper.ProcessKey(e))
            {
                case ShortcutCommand.Delete:
                    _relatedView.Unrelate();
                    e.Handled = true;
                    break;
                case ShortcutCommand.Open:
                    // OpenTopic ignores a null topic, so Open with no selection does nothing.
                    OpenTopic(_relatedView.SelectedRelatedTopic);
                    e.Handled = true;
                    break;
                case ShortcutCommand.Paste:
                    Paste();
                    e.Handled = true;
                    break;
                case ShortcutCommand.Copy:
                    Copy();
                    e.Handled = true;
                    break;
            }
        }

        private void _relatedView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (IsBuilding) return;
            // AddLinksToDataObject may yield null for this node, in which case no drag is started.
            IDataObject data = D2HmlDragAndDrop.AddLinksToDataObject(e.Item as TreeNode);
            if (data != null)
                DoDragDrop(data, DragDropEffects.Copy);
        }

        private void _topicView_DoubleClick(object sender, EventArgs e)
        {
            OpenTopic(_topicView.SelectedTopic);
        }

        private void _relatedView_DoubleClick(object sender, EventArgs e)
        {
            OpenTopic(_relatedView.SelectedRelatedTopic);
        }

        private void _view_NodeCreated(object sender, TreeViewEventArgs e)
        {
            // Index views raise this for each node they build; nodes of groups get their check
            // mark from the stored AutoRelation flag, and other nodes are left alone.
            D2HGroup group = (e.Node.Tag as D2HGroup);
            if (group == null)
                return;
            e.Node.Checked = group.AutoRelation;
        }

        private void view_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Check changes are cancelled during a build and for groups the user did not author;
            // the latter also show a warning.
            if (IsBuilding)
                e.Cancel = true;
            else
            {
                D2HGroup group = (e.Node.Tag as D2HGroup);
                if (group != null && !group.IsAuthorItem)
                {
                    MessageBox.Show(Properties.Resources.sEditSharedItem,
                        Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
            }
        }

        private void _view_AfterCheck(object sender, TreeViewEventArgs e)
        {
            D2HGroup group = (e.Node.Tag as D2HGroup);
            if (null == group)
                return;
            // Pending window messages are processed before the group's relation flags change and
            // the views are refreshed.
            Application.DoEvents();
            // A manual check overrides Auto, and the check state becomes the group's AutoRelation
            // value.
            group.Auto = false;
            group.AutoRelation = e.Node.Checked;
            ((BaseTreeView)sender).UpdateNodeInfo(e.Node);
            // Every topic indexed under the group may gain or lose relations, so each of their
            // nodes in the topic tree is refreshed before the project is saved.
            foreach (D2HIndexEntry entry in group.Index)
                _topicView.UpdateNodeInfo(entry.Topic);
            _relatedView.UpdateNodesInfo();
            Project.SaveChanges();
        }

        private void view_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (IsBuilding) return;
            // Unlike the related view's drag, the data is passed to DoDragDrop without a null
            // check.
            DoDragDrop(D2HmlDragAndDrop.AddLinksToDataObject(e.Item as TreeNode), DragDropEffects.Copy);
        }

        private void _contextMenuStripRelated_Opening(object sender, CancelEventArgs e)
        {
            // Item states are recomputed each time the menu opens, so they reflect the current
            // selection and build state.
            _menuItemUnrelate.Enabled = _relatedView.CanUnrelate && !IsBuilding;
            _menuItemViewRelations.Enabled = SelectedRelatedTopicNode != null;
            _menuItemOpen.Enabled = _relatedView.SelectedRelatedTopic != null && !IsBuilding;
            _menuItemCopy.Enabled = CanCopy() != null;
            _menuItemPaste.Enabled = CanPaste();
        }

        private void _contextMenuStripRelated_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ContextMenuStrip menuStrip = sender as ContextMenuStrip;
            // The menu is closed before the action runs, so it is not left open behind a dialog or
            // focus change started by the command.
            if (menuStrip != null) menuStrip.Hide();
            if (e.ClickedItem == _menuItemUnrelate)
                _relatedView.Unrelate();
            else if (e.ClickedItem == _menuItemViewRelations)
                ViewSelectedRelatedTopicNode();
            else if (e.ClickedItem == _menuItemOpen)
                OpenTopic(_relatedView.SelectedRelatedTopic);
            else if (e.ClickedItem == _menuItemPaste)
                Paste();
            else if (e.ClickedItem == _menuItemCopy)
                Copy();
        }

        #endregion

        #region Data processing and UI update

        private void IndexChanged(object sender, IndexEventArgs e)
        {
            // update records whether the currently selected group, keyword or topic was affected,
            // which calls for a full repopulation of the related view.
            bool update = false;
            // Updates are suspended on all three trees and resumed after all the node changes, so
            // each tree repaints once.
            _topicView.BeginUpdate();
            _keywordView.BeginUpdate();
            _groupView.BeginUpdate();
            // The dictionary is used as a set to collect each affected topic once; for example,
            // two changed groups that both index topic T add T a single time.
            Dictionary<D2H.D2HTopic, bool> topics = 
                new Dictionary<D2H.D2HTopic, bool>();
            foreach (D2H.D2HGroup group in e.Groups)
            {
                if (UpdateGroup(group))
                    update = true;
                // Topics are gathered only from groups that still exist, and only when the topic
                // tree is populated, since an unpopulated tree has no nodes to refresh.
                if (!group.IsDeleted && !_topicView.NeedPopulate)
                {
                    foreach (D2H.D2HIndexEntry entry in group.Index)
                        if (!topics.ContainsKey(entry.Topic))
                            topics.Add(entry.Topic, false);
                }
            }

            D2H.D2HTopic[] topicsList = new D2H.D2HTopic[topics.Count];
            topics.Keys.CopyTo(topicsList, 0);

            if (UpdateTopics(topicsList))
                update = true;

            _keywordView.EndUpdate();
            _groupView.EndUpdate();
            _topicView.EndUpdate();

            // A full Populate is reserved for changes touching the current selection; otherwise
            // only the display of the existing related nodes is refreshed.
            if (update)
                _relatedView.Populate();
            else
                _relatedView.UpdateNodesInfo();
            
            UpdateToolbarState(false);
        }

        private bool UpdateGroup(D2H.D2HGroup group)
        {
            // Keywords go to the keyword view and all other groups to the group view; a view still
            // waiting to be populated is skipped because it has no nodes yet.
            D2HKeywordGroupView view = group is D2H.D2HKeyword ? _keywordView : _groupView;
            if (view.NeedPopulate)
                return false;
            bool update = false;
            // Three cases follow: deleted groups lose their node, groups whose data row is newly
            // added get a new node at the top, and other groups have their node refreshed.
            if (group.IsDeleted)
            {
                System.Windows.Forms.TreeNode node = view.FindNode(group);
                if (node != null)
                    view.RemoveNode(node);
            }
            else if (group.DataRow.RowState == DataRowState.Added)
            {
                System.Windows.Forms.TreeNode node = view.CreateNode(group);
                if (group is D2H.D2HKeyword)
                {
                    // A new keyword is inserted as the first child of its parent keyword's node,
                    // and the parent is expanded to show it; without a parent node it goes to the
                    // top level.
                    System.Windows.Forms.TreeNode nodeParent = view.FindNode(((D2H.D2HKeyword)group).Parent);
                    if (nodeParent == null)
                        view.Nodes.Insert(0, node);
                    else
                    {
                        nodeParent.Nodes.Insert(0, node);
                        nodeParent.Expand();
                    }
                }
                else
                    view.Nodes.Insert(0, node);
            }
            else
            {
                // Only this branch can return true, and only when the changed group is the one
                // selected in its view.
                update = view.SelectedGroup == group;
                view.UpdateNodeInfo(group);
            }
            return update;
        }

        private bool UpdateTopics(D2H.D2HTopic[] topics)
        {
            if (_topicView.NeedPopulate)
                return false;

            bool update = false;
            // The selection is captured once before the loop, so the result is true exactly when
            // the selected topic is among the refreshed ones.
            D2H.D2HTopic topic0 = SelectedTopic;
            
            foreach (D2H.D2HTopic topic in topics)
            {
                if (topic == topic0)
                    update = true;
                _topicView.UpdateNodeInfo(topic);
            }
            return update;
        }

        private void RelationsChanged(object sender, TopicEventArgs e)
        {
            // Refreshes the changed topics' nodes first; the result tells whether the selected
            // topic was among them.
            bool update = UpdateTopics(e.Topics);
            // When the related view raised the event itself, it is neither repopulated nor
            // refreshed here; otherwise it is repopulated only in Topics mode when the selected
            // topic changed.
            if (sender != _relatedView)
            {
                if (update && _mode == ViewMode.Topics)
                    _relatedView.Populate();
                else
                    _relatedView.UpdateNodesInfo();
            }
            UpdateToolbarState(false);
        }

        private void Project_StylesChanged(object sender, EventArgs e)
        {
            // Style changes affect how topic and related nodes are shown, so both are refreshed
            // after the related toolbar.
            UpdateRelatedToolbarState();
            _topicView.UpdateNodesInfo();
            _relatedView.UpdateNodesInfo();
        }

        private void Project_OptionsChanged(object sender, EventArgs e)
        {
            // Option changes can alter the display of every tree, so all four views are refreshed
            // in place, followed by the toolbar.
            _topicView.UpdateNodesInfo();
            _keywordView.UpdateNodesInfo();
            _groupView.UpdateNodesInfo();
            _relatedView.UpdateNodesInfo();
            UpdateToolbarState(false);
        }

        private void Team_ProjectStatusChanged(object sender, TeamEventArgs e)
        {
            // Version-control status changes reuse the options refresh, except when the change was
            // cancelled or the project is about to be reloaded.
            if (!e.Cancel && !e.NeedReload)
                Project_OptionsChanged(sender, e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Pending window messages are processed before the base class raises VisibleChanged.
            Application.DoEvents();
            base.OnVisibleChanged(e);
        }

        private void PopulateView(BaseTreeView view)
        {
            // The selection is saved before the rebuild and restored afterwards, so repopulating
            // does not lose the user's place.
            view.SaveSelectedNode();
            view.Populate();
            view.RestoreSelectedNode();
        }

        private void _topicView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (ShortcutKeysHelper.ProcessKey(e))
            {
                case ShortcutCommand.Paste:
                    Paste();
                    e.Handled = true;
                    break;
                case ShortcutCommand.Copy:
                    // Unlike Copy(), which copies from the related view, this copies links for the
                    // topic selected in the topic tree; the key is left unhandled when nothing is
                    // selected.
                    if (_topicView.SelectedTopic != null)
                    {
                        Clipboard.SetDataObject(
                            D2HmlDragAndDrop.AddLinksToDataObject(_topicView.SelectedTopic, new DataObject()));
                        e.Handled = true;
                    }
                    break;
            }
        }

        #endregion

        #region Related toolbar

        private void view_KeyDown(object sender, KeyEventArgs e)
        {
            switch (ShortcutKeysHelper.ProcessKey(e))
            {
                case ShortcutCommand.Copy:
                    (sender as D2HKeywordGroupView).Copy();
                    e.Handled = true;
                    break;
            }
        }
        private void UpdateRelatedToolbarState()
        {
            // The label text depends on the mode: the related-topic count for a selected topic, or
            // the tooltip of the selected group or keyword node; it is empty when nothing is
            // selected.
            _btnUnrelate.Enabled = _relatedView.CanUnrelate && !IsBuilding;
            _btnViewRelations.Enabled = SelectedRelatedTopicNode != null;
            if (_mode == ViewMode.Topics)
            {
                if (SelectedTopic != null)
                    _labelRealted.Text =
                        D2HRelation.FormatCountText(SelectedTopic.GetAllRelatedTopics().Count);
                else
                    _labelRealted.Text = string.Empty;
            }
            else if (_mode == ViewMode.Groups)
            {
                if (SelectedGroupNode != null)
                    _labelRealted.Text = SelectedGroupNode.ToolTipText;
                else
                    _labelRealted.Text = string.Empty;
            }
            else
            {
                if (SelectedKeywordNode != null)
                    _labelRealted.Text = SelectedKeywordNode.ToolTipText;
                else
                    _labelRealted.Text = string.Empty;
            }
        }

        private bool UpdateRelatedView()
        {
            if (_mode == ViewMode.Topics)
            {
                // Retargets when the related view still shows a group from another mode or a topic
                // other than the selection. The true result means the view got new content, so
                // callers skip the separate refresh.
                if (_relatedView.Group != null || _relatedView.Topic != SelectedTopic)
                {
                    _relatedView.Topic = SelectedTopic;
                    return true;
                }
            }
            else if (_mode == ViewMode.Groups)
            {
                // The Group property serves both groups and keywords, so a stale topic target or a
                // different group or keyword triggers the switch.
                if (_relatedView.Topic != null || _relatedView.Group != SelectedGroup)
                {
                    _relatedView.Group = SelectedGroup;
                    return true;
                }
            }
            else
            {
                if (_relatedView.Topic != null || _relatedView.Group != SelectedKeyword)
                {
                    _relatedView.Group = SelectedKeyword;
                    return true;
                }
            }
            return false;
        }

        private void ViewSelectedRelatedTopicNode()
        {
            // The node is looked up before switching modes; switching to Topics and selecting it
            // then retargets the related view to that topic through AfterSelect.
            TreeNode node = SelectedRelatedTopicNode;
            if (node == null) return;
            SourceViewMode = ViewMode.Topics;
            SelectedTopicNode = node;
            _topicView.Focus();
        }

        #endregion

        #region Misc

        //activate topic in a viewer
        private void OpenTopic(D2HTopic topic)
        {
            // Does nothing when the panel is outside the main form, no topic is given, or a build
            // is running.
            if (MainForm == null || topic == null || IsBuilding)
                return;
            MainForm.OpenTopic(topic);
        }

        #endregion

        private void InitializeIndexView(D2HKeywordGroupView view)
        {
            // Both index views share one context menu and one set of handlers; the handlers use
            // sender or _mode to tell which view is involved.
            view.ContextMenuStrip = _contextMenuKeywordsAndGroups;            
            view.CheckBoxes = true;
            view.ForDragWithoutSelectNode = false;
            view.AfterSelect += new TreeViewEventHandler(_view_AfterSelect);
            view.BeforeCheck += new TreeViewCancelEventHandler(view_BeforeCheck);
            view.AfterCheck += new TreeViewEventHandler(_view_AfterCheck);
            view.NodeCreated += new TreeViewEventHandler(_view_NodeCreated);
            view.ItemDrag += new ItemDragEventHandler(view_ItemDrag);
            view.KeyDown += new KeyEventHandler(view_KeyDown);
        }

        private void RaiseTopicPropertiesChanged(D2H.D2HTopic topic)
        {
            // The handler is detached around the raise so this panel does not handle its own
            // notification, since the caller has already refreshed the node and the toolbar; it is
            // reattached afterwards.
            Project.TopicPropertiesChanged -= new TopicEventHandler(RelationsChanged);
            Project.RaiseTopicPropertiesChanged(new D2H.D2HTopic[] { topic });
            Project.TopicPropertiesChanged += new TopicEventHandler(RelationsChanged);
        }

        /// <summary>
        /// Built in the constructor rather than in InitializeComponent, and attached to the group
        /// and keyword views by InitializeIndexView.
        /// </summary>
        private ContextMenuStrip _contextMenuKeywordsAndGroups;

        /// <summary>
        /// Any mode other than Groups selects the keyword view; the menu only appears on the two
        /// index views.
        /// </summary>
        private void ContextMenuCopy_Click(object sender, EventArgs e)
        {
            (_mode == ViewMode.Groups ? _groupView : _keywordView).Copy();
        }

        private void _contextMenuKeywordsAndGroups_Opened(object sender, EventArgs e)
        {
            // The whole menu is disabled, rather than single items, when the visible index view
            // has no selected node or a build is running.
            _contextMenuKeywordsAndGroups.Enabled = 
                ((_mode == ViewMode.Groups ? (BaseTreeView)_groupView : _keywordView).SelectedNode != null &&
                !IsBuilding);
        }

        #endregion
    }
}
