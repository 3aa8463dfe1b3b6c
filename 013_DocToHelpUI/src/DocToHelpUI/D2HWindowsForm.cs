/*
 * Dialog for editing a project's help windows. A checked tree lists the windows, optionally headed
 * by an untagged default entry. A properties page, chosen by the selected output target, edits the
 * selected window, and a preview pane holds one preview form per window. Changing the tree
 * selection or the target first calls the visible page's SaveWindowData, and a false result vetoes
 * the change. _node holds the selected window node, _page the visible page, _pageTarget the target
 * that page was last loaded for, and _target the target the user asked for. LoadData loads targets
 * before windows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Util;

namespace DocToHelpUI
{
    /// <summary>
    /// Dialog which provides UI for windows management.
    /// </summary>
    public class D2HWindowsForm : D2HBaseForm 
    {
        /// <summary>
        /// OnLoad assigns this key to _settings.SettingsKey only when the default-window entry is
        /// not shown.
        /// </summary>
        private const string UseDefaultWindowSettingKey = "UseDefaultWindow";

        //contained controls
        private System.Windows.Forms.Panel panelBack;
        private CollapsibleSplitContainer _splitContainer;
        private CollapsibleSplitContainer _splitContainerProps;
        private BaseTreeView _tree;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripButton _btnRemove;
        private System.Windows.Forms.ToolStripButton _btnAdd;
        private System.Windows.Forms.ToolStrip _toolstripTarget;
        private System.Windows.Forms.ToolStripDropDownButton _dropdownTarget;
        private System.Windows.Forms.Panel _panelProperties;
        private System.Windows.Forms.ContextMenuStrip _contextMenuPreview;
        private System.Windows.Forms.ToolStripMenuItem menuItemPreviewAdjustWidth;
        private System.Windows.Forms.ToolStripMenuItem menuItemPreviewAdjustHeght;
        private D2HWindowsPreviewPane _previewPane;

        //other members
        private System.Windows.Forms.TreeNode _node;
        /// <summary>
        /// Target the user picked. It can run ahead of _pageTarget until ChangeTarget saves
        /// successfully, and it is reset to _pageTarget when that save fails.
        /// </summary>
        private D2HTarget _target;

        //storing of window property pages
        private WindowPropertiesBase _page;
        /// <summary>
        /// Fallback page, used for a null target and for any target type without its own page.
        /// </summary>
        private WindowPropertiesBase _pageBase;
        /// <summary>
        /// Shared by the NetHelp and JavaHelp targets, so switching between those two keeps the
        /// same page and only reloads its data.
        /// </summary>
        private WindowPropertiesJavaHelp _pagePosition;
        private WindowPropertiesWinHelp _pageWinHelp;
        private WindowPropertiesHtmlHelp _pageHtmlHelp;

        /// <summary>
        /// When true, LoadWindows adds a first node with no Tag for the default window.
        /// SelectedWindow reports null for that node.
        /// </summary>
        private bool _useDefaultWindow;
        /// <summary>
        /// Set by DropDownItemClicked and consumed by DropDownClosed, so the target switch runs
        /// only after the menu has closed.
        /// </summary>
        private bool _targetChanged;
        /// <summary>
        /// Target the visible page last loaded data for. ChangeTarget restores _target from it when
        /// saving fails.
        /// </summary>
        private D2HTarget _pageTarget;

        //resizing support
        private C1.Util.SizeGripper _gripper;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes new instance of the D2HWindowsForm class.
        /// </summary>
        public D2HWindowsForm()
        {
            // Must run first, because every statement below uses controls that InitializeComponent
            // creates.
            InitializeComponent();

            // enable/disable collapse
            _splitContainer.Selectable = true;
            _splitContainerProps.Selectable = true;

            //set toolstrip renderer
            ToolStripProfessionalRenderer toolstripRenderer= new ToolStripProfessionalRenderer();
            // One renderer instance is shared by both tool strips.
            toolstripRenderer.RoundedEdges=false;
            _toolStrip.Renderer = toolstripRenderer;
            _toolstripTarget.Renderer = toolstripRenderer;

            //subscribe to tree draw node event
            _tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
            // Only the node text is owner-drawn; TreeNodeTextRender draws it.
            _tree.DrawNode += new DrawTreeNodeEventHandler(_tree_DrawNode);

            //create property pages
            _pageBase = new WindowPropertiesBase();
            // All four pages are stacked in _panelProperties with Fill docking and created
            // disabled. Only the base page starts visible, and ChangeTarget later swaps visibility
            // so that exactly one page shows.
            InitializePage(_pageBase, true);
            _page = _pageBase;

            _pagePosition = new WindowPropertiesJavaHelp();
            InitializePage(_pagePosition, false);

            _pageWinHelp = new WindowPropertiesWinHelp();
            InitializePage(_pageWinHelp, false);

            _pageHtmlHelp = new WindowPropertiesHtmlHelp();
            InitializePage(_pageHtmlHelp, false);

            _previewPane.InitialzeAppearance();

            //place buttons ok and cancle onto n-depth panel to achieve specified
            //control order
            _btnOK.Parent = panelBack;
            _btnCancel.Parent = panelBack;
            this.AcceptButton = _btnOK;
            this.CancelButton = _btnCancel;   

            //resize support
            _gripper = new C1.Util.SizeGripper(this.panelBack);
            _gripper.Offset = new Point(0, 1);
            _gripper.DoResize += new DoResizeEventHadler(_gripper_DoResize);

            _settings = new D2HWindowsFormSettings(this);
        }

        public WindowPropertiesBase PropertiesPageBase
        {
            get { return _pageBase; }
        }

        public WindowPropertiesJavaHelp PropertiesPageJavaHelp
        {
            get { return _pagePosition; }
        }

        public WindowPropertiesWinHelp PropertiesPageWinHelp
        {
            get { return _pageWinHelp; }
        }

        public WindowPropertiesHtmlHelp PropertiesPageHtmlHelp
        {
            get { return _pageHtmlHelp; }
        }

        /// <summary>
        /// Distance of the splitter between the window tree and the properties-plus-preview area.
        /// </summary>
        public int SplitterDistance
        {
            get{ return _splitContainer.SplitterDistance; }
            set{ _splitContainer.SplitterDistance = value; }
        }

        /// <summary>
        /// Distance of the splitter between the properties page and the preview pane.
        /// </summary>
        public int SplitterDistancePreview
        {
            get { return _splitContainerProps.SplitterDistance; }
            set { _splitContainerProps.SplitterDistance = value; }
        }

        /// <summary>
        /// Must be set before the form loads, because OnLoad and LoadWindows both read it.
        /// </summary>
        public bool UseDefaultWindow
        {
            get { return _useDefaultWindow; }
            set { _useDefaultWindow = value; }
        }

        /// <summary>
        /// Gets or sets currently selected window.
        /// </summary>
        public D2HWindow SelectedWindow
        {
            // Returns null both when nothing is selected and when the default entry, which has no
            // Tag, is selected.
            get
            {
                if(_tree.SelectedNode == null) return null;
                return _tree.SelectedNode.Tag as D2HWindow;
            }
            // Only top-level nodes are searched. A null value selects the default entry if one
            // exists; a value matching no node leaves the selection unchanged. Setting
            // SelectedNode runs _tree_BeforeSelect, which can cancel the change if the page fails
            // to save.
            set 
            {
                foreach(TreeNode node in _tree.Nodes)
                {
                    if(node.Tag == null)
                    {
                        if(value == null)
                        {
                            _tree.SelectedNode = node;
                            break;
                        }
                        continue;
                    }
                    if(node.Tag.Equals(value))
                    {
                        _tree.SelectedNode = node;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets currently selected target project.
        /// </summary>
        public D2HTarget SelectedTarget
        {
            get{ return _target; }
            // Null and the current target are ignored. Because ChangeTarget can restore the
            // previous target, the getter may still return the old value after a failed save.
            set
            {
                if(value != null && _target != value)
                {
                    _target = value;
                    ChangeTarget();
                }
            }
        }

        #region Overrides

        /// <summary>
        /// Detaches the NameChanged handlers that CreateNode attached. Windows removed earlier
        /// through _btnRemove_Click were already detached there.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if(this.Project != null)
            {
                foreach(D2HWindow window in this.Project.Windows.GetSortedItems())
                {
                    window.NameChanged -= new EventHandler(window_NameChanged);
                }
            }

            base.OnClosed (e);
        }

        /// <summary>
        /// Targets load first so ChangeTarget picks the visible page before LoadWindows selects the
        /// first node. Its AfterSelect then loads that window into the correct page.
        /// </summary>
        protected override void LoadData()
        {
            LoadTargets();
            LoadWindows();
        }

        /// <summary>
        /// Only the visible page needs saving here, since ChangeTarget saves the previous page
        /// before it swaps pages.
        /// </summary>
        protected override bool SaveData()
        {
            return _page.SaveWindowData();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Uses a separate settings key when the default entry is hidden. It must be set before
            // base.OnLoad.
            if(!_useDefaultWindow)
            {
                _settings.SettingsKey = UseDefaultWindowSettingKey;
            }
            base.OnLoad(e);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form sees Ctrl+Tab first. It moves
            // focus to the tree, and returning skips the base handling.
            if(e.Modifiers == Keys.Control && e.KeyCode == Keys.Tab)
            {
                _tree.Focus();
                return;
            }
            base.OnKeyDown(e);
        }

        protected override Control GetTeamExclamationContainer()
        {
            return _panelProperties;
        }

        /// <summary>
        /// After a successful ChangeTarget this is the same page as _page.
        /// </summary>
        protected override Control GetTeamExclamationRelatedPanel()
        {
            return GetPropertiesPage(_target);
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Pages start disabled. visible is true only for the base page.
        /// </summary>
        private void InitializePage(WindowPropertiesBase page, bool visible)
        {
            page.Enabled = false;
            page.Visible = visible;
            page.Dock = DockStyle.Fill;
            _panelProperties.Controls.Add(page);
        }

        /// <summary>
        /// Unsupported targets get no dropdown item. Each item carries its target in Tag for
        /// _dropdownTarget_DropDownItemClicked. _target becomes the project's active target, which
        /// may be null or unsupported, and ChangeTarget runs even without a loaded project. The
        /// target tool strip stays hidden unless at least one item was added.
        /// </summary>
        private void LoadTargets()
        {
            if(Project != null && Project.IsLoaded)
            {
                foreach(D2HTarget target in Project.Targets.GetSortedItems())
                {
                    if(!target.IsSupported)continue;
                    ToolStripItem item = _dropdownTarget.DropDownItems.Add(target.Name, target.Image);
                    item.Tag = target;
                }
                _target = Project.ActiveTarget;
            }
            ChangeTarget();
            _toolstripTarget.Visible = _dropdownTarget.HasDropDownItems;
        }

        /// <summary>
        /// Clearing and reattaching the image list happens before the early return, so an unloaded
        /// project leaves an empty tree and a disabled Add button.
        /// </summary>
        private void LoadWindows()
        {
            _tree.Nodes.Clear();
            _tree.ImageList = D2HWindow.GetImageList();
            if(Project == null || !Project.IsLoaded)return;
            _btnAdd.Enabled = true;
            

            if(_useDefaultWindow)
            {
                // Added by text only, so its Tag stays null. Every handler treats a null Tag as
                // the default entry.
                _tree.Nodes.Add(Properties.Resources.sDefault);
            }

            foreach(D2HWindow window in Project.Windows.GetSortedItems())
            {
                _tree.Nodes.Add(CreateNode(window));
            }

            if(_tree.Nodes.Count != 0)
            {
                // Selecting the first node runs BeforeSelect and AfterSelect, which load its data
                // into _page and activate its preview.
                _tree.SelectedNode = _tree.Nodes[0];
            }
        }

        /// <summary>
        /// Nodes start checked to match the preview that CreatePreview shows. The NameChanged
        /// subscription is undone in OnClosed or in _btnRemove_Click.
        /// </summary>
        private TreeNode CreateNode(D2HWindow window)
        {
            TreeNode node = new TreeNode(window.Name);
            node.ImageKey = window.GetImageKey();
            node.Tag = window;
            node.Checked = true;
            node.ForeColor = D2HTeam.GetItemColor(window);
            CreatePreview(node);
            window.NameChanged += new EventHandler(window_NameChanged);
            return node;
        }

        /// <summary>
        /// Returns null and creates nothing for a node without a window. Otherwise it wires the
        /// close and activate handlers, adds the form to the pane and shows it.
        /// </summary>
        private D2HWindowPreviewForm CreatePreview(TreeNode node)
        {
            D2HWindow window = node.Tag as D2HWindow;
            if(window == null) return null;

            D2HWindowPreviewForm form = new D2HWindowPreviewForm(window);
            // The previews are child forms of the preview pane (a form with an MDI parent can't be
            // added to another control's collection).
            form.PreviewActivated += new EventHandler(PreviewFormActivated);
            form.PreviewClosing += new FormClosingEventHandler(PreviewFormClosing);
            _previewPane.AddPreview(form);
            _previewPane.ShowPreview(window);

            return form;
        }

        /// <summary>
        /// The window is added to the project collection immediately, before its node exists.
        /// Selecting the new node goes through BeforeSelect, which first saves the current page.
        /// </summary>
        private D2HWindow CreateWindow()
        {
            if(Project == null || !Project.IsLoaded)return null;
            D2HWindowCollection windows = Project.Windows;
            string name = CreateUniqueName(windows);
            D2HWindow window = windows.Add(name);
            TreeNode node = CreateNode(window);
            _tree.Nodes.Add(node);
            _tree.SelectedNode = node;
            node.EnsureVisible();
            return window;
        }

        /// <summary>
        /// Names are tried in this order: the main window name, the secondary window name, the
        /// resource new-window name, then that name with 1, 2 and so on appended. For example, if
        /// the first three and name1 are taken, the result is name2.
        /// </summary>
        private string CreateUniqueName(D2HWindowCollection windows)
        {
            if(!windows.Contains(DefaultValues.MainWindowName)) 
                return DefaultValues.MainWindowName;
            if(!windows.Contains(DefaultValues.SecondaryWindowName)) 
                return DefaultValues.SecondaryWindowName;

            string name = Properties.Resources.sNewWindowName;
            if(!windows.Contains(name))return name;

            int number = 1;
            while(true)
            {
                string newName = string.Format("{0}{1}", name, number);
                if(!windows.Contains(newName))return newName;
                number++;
            }
        }

        /// <summary>
        /// Even when the page object is unchanged, as for NetHelp to JavaHelp, LoadWindowData still
        /// reloads it for the new target.
        /// </summary>
        private void ChangeTarget()
        {
            // If the current page fails to save, the old page stays shown, the previous target
            // is restored and nothing else is updated.
            if(!_page.SaveWindowData())
            {
                _target = _pageTarget;
                return;
            }
            _pageTarget = _target;
            UpdateTargetDropdown();
            
            _previewPane.Target = _target;

            WindowPropertiesBase page = GetPropertiesPage(_target);
            LoadWindowData(page);
            if(page == _page)return;

            // The new page is shown before the old one is hidden, inside a suspended layout
            // followed by one PerformLayout.
            _panelProperties.SuspendLayout();
            page.Visible = true;
            _page.Visible = false;
            _panelProperties.ResumeLayout(false);
            _panelProperties.PerformLayout();
            _page = page;
        }

        /// <summary>
        /// A null window, meaning no selection or the default entry, counts as local. For a shared
        /// window, the team exclamation is hidden before the page is filled and shown afterward;
        /// for a local one it is only hidden.
        /// </summary>
        private void LoadWindowData(WindowPropertiesBase page)
        {
            D2HWindow window = (_node == null) ? null : _node.Tag as D2HWindow;
            bool localItem = (window == null || window.IsAuthorItem);

            if(localItem)
            {
                ShowTeamExclamation(false);
            }

            page.Target = _target;
            page.SelectedNode = _node;

            if(!localItem)
            {
                ShowTeamExclamation(true);
            }
        }

        private void UpdateTargetDropdown()
        {
            if(_target == null)
            {
                _dropdownTarget.Image = null;
                _dropdownTarget.Text = string.Empty;
            }
            else
            {
                _dropdownTarget.Text = _target.Name;
                _dropdownTarget.Image = _target.Image;
            }
        }

        /// <summary>
        /// A null target and unlisted target types map to the base page.
        /// </summary>
        private WindowPropertiesBase GetPropertiesPage(D2HTarget target)
        {
            if(target == null) return _pageBase;
            switch(target.Type)
            {
                case TargetType.NetHelp:
                case TargetType.JavaHelp:
                    return _pagePosition;
                case TargetType.WinHelp:
                    return _pageWinHelp;
                case TargetType.HtmlHelp:
                    return _pageHtmlHelp;
                default:
                    return _pageBase;
            }
        }

        /// <summary>
        /// Compares the form's window by reference against the Tag of each top-level node. It
        /// returns null when no node matches.
        /// </summary>
        private TreeNode GetPreviewNode(D2HWindowPreviewForm form)
        {
            if(form == null)return null;
            D2HWindow window = form.Window;
            foreach(TreeNode node in _tree.Nodes)
            {
                if(window == (node.Tag as D2HWindow))return node;
            }
            return null;
        }
        #endregion

        #region Events

        private void _tree_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            TreeNodeTextRender.DrawNodeText(e);
        }

        /// <summary>
        /// Reselecting the node the page already shows skips saving. A failed save cancels the
        /// selection, so the page keeps its unsaved window.
        /// </summary>
        private void _tree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if(e.Node != _page.SelectedNode)
            {
                e.Cancel = !_page.SaveWindowData();
            }
        }

        private void _tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The default entry is stored as a null _node, which also disables Remove.
            _node = e.Node;
            if(_node != null && _node.Tag == null)
            {
                _node = null;
            }

            _btnRemove.Enabled = (_node != null);

            // Data is reloaded only when the page is not already showing this node.
            if(_node != _page.SelectedNode)
            {
                LoadWindowData(_page);
            }
            _previewPane.ActivatePreview(this.SelectedWindow);
        }

        private void _tree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            D2HWindow window = e.Node.Tag as D2HWindow;
            // The default entry has no preview, so its checkbox cannot change.
            if(window == null) e.Cancel = true;
        }

        private void _tree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            D2HWindow window = e.Node.Tag as D2HWindow;
            if(window == null)return;
            // The checkbox controls preview visibility. Checking shows the preview again and
            // activates it if the node is selected.
            if(!e.Node.Checked)
            {
                _previewPane.HidePreview(window);
            }
            else
            {
                _previewPane.ShowPreview(window);
                if(e.Node.IsSelected)
                {
                    _previewPane.ActivatePreview(window);
                }
            }
        }

        private void _tree_KeyDown(object sender, KeyEventArgs e)
        {
            // Only unmodified Insert and Delete act, as Add and Remove.
            if(e.Modifiers != Keys.None) return;
            switch(e.KeyCode)
            {
                case Keys.Insert: 
                    _btnAdd_Click(sender, e);
                    break;
                case Keys.Delete: 
                    _btnRemove_Click(sender, e);
                    break;
            }
        }

        private void _btnAdd_Click(object sender, EventArgs e)
        {
            this.CreateWindow();
        }

        private void _btnRemove_Click(object sender, EventArgs e)
        {
            // Nothing happens for no selection or for the default entry.
            if(_tree.SelectedNode == null || _tree.SelectedNode.Tag == null)return;
            D2HWindow window = (D2HWindow)_tree.SelectedNode.Tag;
            // Windows not authored locally cannot be removed; the user gets a message instead.
            if(!window.IsAuthorItem)
            {
                MainForm.MsgBox(Properties.Resources.sDeleteSharedItem, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string msg = string.Format(Properties.Resources.sRemoveWindowPrompt, window.Name);
            DialogResult dr = MainForm.MsgBox(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if(dr == DialogResult.No)return;

            // The preview and the node go first, then the NameChanged handler is detached, and
            // finally the window is deleted from the project.
            _previewPane.DeletePreview(window);

            _tree.RemoveNode(_tree.SelectedNode);
            window.NameChanged -= new EventHandler(window_NameChanged);
            Project.Windows.Delete(window);
        }

        private void _dropdownTarget_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Only records the pending target. The page switch waits for DropDownClosed.
            D2HTarget target = e.ClickedItem.Tag as D2HTarget;
            if(target == _target)return;
            _target = target;
            _targetChanged = true;
        }

        private void _dropdownTarget_DropDownClosed(object sender, EventArgs e)
        {
            // Runs only if an item picked a different target. Queued messages are processed before
            // ChangeTarget, which may save and swap pages.
            if(!_targetChanged)return;
            Application.DoEvents();
            ChangeTarget();
            _targetChanged = false;
        }

        private void _dropdownTarget_Click(object sender, EventArgs e)
        {
            _dropdownTarget.ShowDropDown();
        }

        private void _previewPane_MouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                _contextMenuPreview.Show(_previewPane.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Resizes the form so the preview's width matches the primary screen's aspect ratio. For
        /// example, with a 1920x1080 screen the aspect is about 1.778, so a 300x200 pane targets
        /// round(355.6) = 356, and the form grows by 56. If the form then crosses the working
        /// area's right edge, it is shifted left.
        /// </summary>
        private void menuItemPreviewAdjustWidth_Click(object sender, EventArgs e)
        {
            Size whole = _previewPane.ClientSize;
            Size screen = Screen.PrimaryScreen.Bounds.Size;
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;

            float aspect = (float)screen.Width / (float)screen.Height;
            this.Width -= whole.Width - System.Convert.ToInt32(whole.Height * aspect);

            if(this.Right > workingArea.Right)
                this.Left -= this.Right - workingArea.Right;            
        }

        /// <summary>
        /// Does the same for height. With a 1920x1080 screen the aspect is 0.5625, so a 356x300
        /// pane targets round(200.25) = 200, and the form shrinks by 100. A form pushed past the
        /// working area's bottom edge is moved up.
        /// </summary>
        private void menuItemPreviewAdjustHeght_Click(object sender, EventArgs e)
        {
            Size whole = _previewPane.ClientSize;
            Size screen = Screen.PrimaryScreen.Bounds.Size;
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;

            float aspect = (float)screen.Height / (float)screen.Width;
            this.Height -= whole.Height - System.Convert.ToInt32(whole.Width * aspect);

            if(this.Bottom > workingArea.Bottom)
                this.Top -= this.Bottom - workingArea.Bottom;            
        }

        /// <summary>
        /// Closing a preview only unchecks its node, which hides the preview through AfterCheck.
        /// Canceling the close keeps the form alive so it can be shown again. Forms matching no
        /// node close normally.
        /// </summary>
        private void PreviewFormClosing(object sender, FormClosingEventArgs e)
        {
            TreeNode node = GetPreviewNode(sender as D2HWindowPreviewForm);
            if(node == null)return;
            node.Checked = false;
            e.Cancel = true;
        }

        /// <summary>
        /// Activating a preview selects its node, and BeforeSelect can still refuse that if the
        /// page fails to save.
        /// </summary>
        private void PreviewFormActivated(object sender, EventArgs e)
        {
            TreeNode node = GetPreviewNode(sender as D2HWindowPreviewForm);
            if(node != null)
            {
                _tree.SelectedNode = node;
            }
        }

        private void _gripper_DoResize(object sender, DoResizeEventArgs e)
        {
            // Applies the gripper's drag offset to both dimensions of the form.
            Size = new Size(
                Size.Width + e.Offset.X, 
                Size.Height + e.Offset.Y);
        }

        private void window_NameChanged(object sender, EventArgs e)
        {
            // Keeps the node text in step with a renamed window. Windows with no matching node are
            // ignored.
            TreeNode node = _tree.FindNode(sender);
            if(node != null)
            {
                _tree.SetNodeText(node, ((D2HWindow)sender).Name);
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; the base form handles the rest.
            if( disposing )
            {
                if(components != null) components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout. _splitContainerMain, _btnOK, _btnCancel, _helpLink and _helpPanel are
        /// inherited. IsMdiContainer hosts the preview forms and KeyPreview enables OnKeyDown.
        /// _btnAdd and _toolstripTarget start disabled and hidden respectively, until LoadWindows
        /// and LoadTargets enable and show them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._splitContainer = new DocToHelpUI.CollapsibleSplitContainer();
            this._tree = new DocToHelpUI.BaseTreeView();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._btnAdd = new System.Windows.Forms.ToolStripButton();
            this._btnRemove = new System.Windows.Forms.ToolStripButton();
            this._splitContainerProps = new DocToHelpUI.CollapsibleSplitContainer();
            this._panelProperties = new System.Windows.Forms.Panel();
            this._toolstripTarget = new System.Windows.Forms.ToolStrip();
            this._dropdownTarget = new System.Windows.Forms.ToolStripDropDownButton();
            this._previewPane = new DocToHelpUI.D2HWindowsPreviewPane();
            this._contextMenuPreview = new C1ContextMenuStrip(this.components);
            this.menuItemPreviewAdjustWidth = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemPreviewAdjustHeght = new System.Windows.Forms.ToolStripMenuItem();
            this.panelBack = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).BeginInit();
            this._splitContainerMain.Panel1.SuspendLayout();
            this._splitContainerMain.Panel2.SuspendLayout();
            this._splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainer)).BeginInit();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this._toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerProps)).BeginInit();
            this._splitContainerProps.Panel1.SuspendLayout();
            this._splitContainerProps.Panel2.SuspendLayout();
            this._splitContainerProps.SuspendLayout();
            this._toolstripTarget.SuspendLayout();
            this._contextMenuPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnOK
            // 
            this._btnOK.Location = new System.Drawing.Point(758, 368);
            this._btnOK.TabIndex = 1;
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(855, 368);
            this._btnCancel.TabIndex = 2;
            // 
            // _helpLink
            // 
            this._helpLink.Location = new System.Drawing.Point(12, 375);
            this._helpLink.Size = new System.Drawing.Size(74, 16);
            this._helpLink.Text = "Close help";
            // 
            // _helpPanel
            // 
            this._helpPanel.Size = new System.Drawing.Size(228, 342);
            // 
            // _splitContainerMain
            // 
            // 
            // _splitContainerMain.Panel1
            // 
            this._splitContainerMain.Panel1.Controls.Add(this._splitContainer);
            this._splitContainerMain.Panel1MinSize = 356;
            this._splitContainerMain.Panel2MinSize = 130;
            this._splitContainerMain.Size = new System.Drawing.Size(934, 344);
            this._splitContainerMain.SplitterDistance = 700;
            // 
            // _splitContainer
            // 
            this._splitContainer.BorderPanels = BorderPanels.Panel1;
            this._splitContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainer.FixedPanelCollapsed = false;
            this._splitContainer.Location = new System.Drawing.Point(0, 0);
            this._splitContainer.Name = "_splitContainer";
            // 
            // _splitContainer.Panel1
            // 
            this._splitContainer.Panel1.BackColor = System.Drawing.Color.FromArgb(0, 45, 150);
            this._splitContainer.Panel1.Controls.Add(this._tree);
            this._splitContainer.Panel1.Controls.Add(this._toolStrip);
            this._splitContainer.Panel1.Padding = new System.Windows.Forms.Padding(1);
            // 
            // _splitContainer.Panel2
            // 
            this._splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this._splitContainer.Panel2.Controls.Add(this._splitContainerProps);
            this._splitContainer.Panel2MinSize = 326;
            this._splitContainer.Size = new System.Drawing.Size(700, 344);
            this._splitContainer.SplitterDistance = 253;
            this._splitContainer.TabIndex = 0;
            // 
            // _tree
            // 
            this._tree.CheckBoxes = true;
            this._tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tree.Location = new System.Drawing.Point(1, 26);
            this._tree.Name = "_tree";
            this._tree.Size = new System.Drawing.Size(251, 317);
            this._tree.TabIndex = 1;
            this._tree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this._tree_AfterCheck);
            this._tree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this._tree_BeforeCheck);
            this._tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._tree_AfterSelect);
            this._tree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this._tree_BeforeSelect);
            this._tree.KeyDown += new System.Windows.Forms.KeyEventHandler(this._tree_KeyDown);
            // 
            // _toolStrip
            // 
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnAdd,
            this._btnRemove});
            this._toolStrip.Location = new System.Drawing.Point(1, 1);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(251, 25);
            this._toolStrip.TabIndex = 0;
            this._toolStrip.Text = "toolStrip1";
            // 
            // _btnAdd
            // 
            this._btnAdd.Enabled = false;
            this._btnAdd.Image = global::DocToHelpUI.Properties.Resources.NewWindow;
            this._btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new System.Drawing.Size(111, 22);
            this._btnAdd.Text = "Add &New Window";
            this._btnAdd.Click += new System.EventHandler(this._btnAdd_Click);
            // 
            // _btnRemove
            // 
            this._btnRemove.Enabled = false;
            this._btnRemove.Image = global::DocToHelpUI.Properties.Resources.Remove;
            this._btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._btnRemove.Name = "_btnRemove";
            this._btnRemove.Size = new System.Drawing.Size(107, 22);
            this._btnRemove.Text = "&Remove Window";
            this._btnRemove.Click += new System.EventHandler(this._btnRemove_Click);
            // 
            // _splitContainerProps
            // 
            this._splitContainerProps.BorderPanels = BorderPanels.Both;
            this._splitContainerProps.Cursor = System.Windows.Forms.Cursors.Default;
            this._splitContainerProps.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainerProps.FixedPanelCollapsed = false;
            this._splitContainerProps.Location = new System.Drawing.Point(0, 0);
            this._splitContainerProps.Name = "_splitContainerProps";
            // 
            // _splitContainerProps.Panel1
            // 
            this._splitContainerProps.Panel1.Controls.Add(this._panelProperties);
            this._splitContainerProps.Panel1.Controls.Add(this._toolstripTarget);
            this._splitContainerProps.Panel1.Padding = new System.Windows.Forms.Padding(1);
            this._splitContainerProps.Panel1MinSize = 292;
            // 
            // _splitContainerProps.Panel2
            // 
            this._splitContainerProps.Panel2.Controls.Add(this._previewPane);
            this._splitContainerProps.Panel2.Padding = new System.Windows.Forms.Padding(1);
            this._splitContainerProps.Size = new System.Drawing.Size(443, 344);
            this._splitContainerProps.SplitterDistance = 301;
            this._splitContainerProps.TabIndex = 0;
            // 
            // _panelProperties
            // 
            this._panelProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelProperties.Location = new System.Drawing.Point(1, 1);
            this._panelProperties.Name = "_panelProperties";
            this._panelProperties.Size = new System.Drawing.Size(299, 342);
            this._panelProperties.TabIndex = 1;
            // 
            // _toolstripTarget
            // 
            this._toolstripTarget.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolstripTarget.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._dropdownTarget});
            this._toolstripTarget.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this._toolstripTarget.Location = new System.Drawing.Point(1, 1);
            this._toolstripTarget.Name = "_toolstripTarget";
            this._toolstripTarget.Size = new System.Drawing.Size(230, 25);
            this._toolstripTarget.TabIndex = 0;
            this._toolstripTarget.Visible = false;
            // 
            // _dropdownTarget
            // 
            this._dropdownTarget.AutoToolTip = false;
            this._dropdownTarget.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._dropdownTarget.Name = "_dropdownTarget";
            this._dropdownTarget.Size = new System.Drawing.Size(13, 22);
            this._dropdownTarget.DropDownClosed += new System.EventHandler(this._dropdownTarget_DropDownClosed);
            this._dropdownTarget.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this._dropdownTarget_DropDownItemClicked);
            this._dropdownTarget.Click += new System.EventHandler(this._dropdownTarget_Click);
            // 
            // _previewPane
            // 
            this._previewPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this._previewPane.Location = new System.Drawing.Point(1, 1);
            this._previewPane.Name = "_previewPane";
            this._previewPane.Size = new System.Drawing.Size(136, 342);
            this._previewPane.TabIndex = 0;
            this._previewPane.MouseDown += new System.Windows.Forms.MouseEventHandler(this._previewPane_MouseDown);
            // 
            // _contextMenuPreview
            // 
            this._contextMenuPreview.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemPreviewAdjustWidth,
            this.menuItemPreviewAdjustHeght});
            this._contextMenuPreview.Name = "_contextMenuStripPreview";
            this._contextMenuPreview.Size = new System.Drawing.Size(275, 48);
            // 
            // menuItemPreviewAdjustWidth
            // 
            this.menuItemPreviewAdjustWidth.Image = global::DocToHelpUI.Properties.Resources.AdjustWidth;
            this.menuItemPreviewAdjustWidth.Name = "menuItemPreviewAdjustWidth";
            this.menuItemPreviewAdjustWidth.Size = new System.Drawing.Size(274, 22);
            this.menuItemPreviewAdjustWidth.Text = "Fit Preview Width to Screen Aspect Ratio";
            this.menuItemPreviewAdjustWidth.Click += new System.EventHandler(this.menuItemPreviewAdjustWidth_Click);
            // 
            // menuItemPreviewAdjustHeght
            // 
            this.menuItemPreviewAdjustHeght.Image = global::DocToHelpUI.Properties.Resources.AdjustHeight;
            this.menuItemPreviewAdjustHeght.Name = "menuItemPreviewAdjustHeght";
            this.menuItemPreviewAdjustHeght.Size = new System.Drawing.Size(274, 22);
            this.menuItemPreviewAdjustHeght.Text = "Fit Preview Height to Screen Aspect Ratio";
            this.menuItemPreviewAdjustHeght.Click += new System.EventHandler(this.menuItemPreviewAdjustHeght_Click);
            // 
            // panelBack
            // 
            this.panelBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(964, 405);
            this.panelBack.TabIndex = 3;
            // 
            // D2HWindowsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(964, 405);
            this.Controls.Add(this.panelBack);
            this.HelpPanelWidth = 230;
            this.IsHelpPanelVisible = true;
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainPanelMinimumWidth = 520;
            this.MinimumSize = new System.Drawing.Size(980, 415);
            this.Name = "D2HWindowsForm";
            this.Text = "Windows";
            this.Controls.SetChildIndex(this.panelBack, 0);
            this.Controls.SetChildIndex(this._splitContainerMain, 0);
            this.Controls.SetChildIndex(this._helpLink, 0);
            this.Controls.SetChildIndex(this._btnOK, 0);
            this.Controls.SetChildIndex(this._btnCancel, 0);
            this._splitContainerMain.Panel1.ResumeLayout(false);
            this._splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).EndInit();
            this._splitContainerMain.ResumeLayout(false);
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel1.PerformLayout();
            this._splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainer)).EndInit();
            this._splitContainer.ResumeLayout(false);
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this._splitContainerProps.Panel1.ResumeLayout(false);
            this._splitContainerProps.Panel1.PerformLayout();
            this._splitContainerProps.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerProps)).EndInit();
            this._splitContainerProps.ResumeLayout(false);
            this._toolstripTarget.ResumeLayout(false);
            this._toolstripTarget.PerformLayout();
            this._contextMenuPreview.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
