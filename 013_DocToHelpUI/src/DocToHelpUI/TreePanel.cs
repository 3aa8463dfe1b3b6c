/*
 * Hosts a tree view under a toolbar of expand, collapse and move buttons, and keeps the move
 * buttons' enabled state in step with the tree's current selection. The constructor builds the
 * tree view through an overridable factory, docks it, and only then creates the toolbar, so the
 * tree exists before anything reads it. Each change of selection calls UpdateToolbarState. Only
 * the expand and collapse buttons get a click handler here. The move buttons are public fields,
 * with state but no action in this code. Helper factories build toolbar and menu items whose
 * tooltips drop trailing dots.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#pragma warning disable 1591

namespace DocToHelpUI
{
    [ToolboxItem(false)]
    public class TreePanel : BorderedUserControl
    {
        private IContainer components;
        private ToolStrip _toolStrip;
        public ToolStripButton _btnUp;
        public ToolStripButton _btnDown;
        public ToolStripButton _btnIn;
        public ToolStripButton _btnOut;
        private ToolStripButton _btnExpandAll;
        private ToolStripButton _btnCollapseAll;
        private ToolStripSeparator toolStripSeparator1;
        protected DragTreeView _treeView;

        //--------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            _toolStrip = new ToolStrip();
            _btnExpandAll = new ToolStripButton();
            _btnCollapseAll = new ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            _btnUp = new ToolStripButton();
            _btnDown = new ToolStripButton();
            _btnOut = new ToolStripButton();
            _btnIn = new ToolStripButton();
            _toolStrip.SuspendLayout();
            SuspendLayout();

            _toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            _toolStrip.Items.AddRange(new ToolStripItem[]{
                                                             _btnExpandAll,
                                                             _btnCollapseAll,
                                                             toolStripSeparator1,
                                                             _btnUp,
                                                             _btnDown,
                                                             _btnOut,
                                                             _btnIn
                                                         });
            _toolStrip.Location = new Point(0, 0);
            _toolStrip.Name = "_toolStrip";
            _toolStrip.Size = new Size(229, 25);
            _toolStrip.TabIndex = 1;
            _toolStrip.Text = "toolStrip1";

            _btnExpandAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnExpandAll.Image = Properties.Resources.ExpandAll;
            _btnExpandAll.ImageTransparentColor = Color.Magenta;
            _btnExpandAll.Name = "_btnExpandAll";
            _btnExpandAll.Size = new Size(23, 22);
            _btnExpandAll.Text = "Expand All";
            _btnExpandAll.Click += new EventHandler(ToolStripButton_Click);

            _btnCollapseAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnCollapseAll.Image = Properties.Resources.CollapseAll;
            _btnCollapseAll.ImageTransparentColor = Color.Magenta;
            _btnCollapseAll.Name = "_btnCollapseAll";
            _btnCollapseAll.Size = new Size(23, 22);
            _btnCollapseAll.Text = "Collapse All";
            _btnCollapseAll.Click += new EventHandler(ToolStripButton_Click);

            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);

            _btnUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnUp.Image = Properties.Resources.MoveUp;
            _btnUp.ImageTransparentColor = Color.Magenta;
            _btnUp.Name = "_btnUp";
            _btnUp.Size = new Size(23, 22);
            _btnUp.Text = "Move Up";

            _btnDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnDown.Image = Properties.Resources.MoveDown;
            _btnDown.ImageTransparentColor = Color.Magenta;
            _btnDown.Name = "_btnDown";
            _btnDown.Size = new Size(23, 22);
            _btnDown.Text = "Move Down";

            _btnOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnOut.Image = Properties.Resources.MoveLeft;
            _btnOut.ImageTransparentColor = Color.Magenta;
            _btnOut.Name = "_btnOut";
            _btnOut.Size = new Size(23, 22);
            _btnOut.Text = "Move Out";

            _btnIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            _btnIn.Image = Properties.Resources.MoveRight;
            _btnIn.ImageTransparentColor = Color.Magenta;
            _btnIn.Name = "_btnIn";
            _btnIn.Size = new Size(23, 22);
            _btnIn.Text = "Move In";

            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(_toolStrip);
            Name = "TreePanel";
            Size = new Size(229, 308);

            _toolStrip.ResumeLayout(false);
            _toolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        //--------------------------------------------------------------------------
        public TreePanel()
        {
            // The virtual factory runs from the base constructor, so an override runs before the
            // derived constructor body and cannot rely on fields that body sets. The tree is added
            // before the toolbar, which docks to the top, so Fill takes the space left below it.
            CreateTreeView();
            _treeView.Dock = DockStyle.Fill;
            _treeView.TabIndex = 0;
            _treeView.AfterSelect += new TreeViewEventHandler(TreeView_AfterSelect);
            Controls.Add(_treeView);

            InitializeComponent();
            // The buttons exist only after InitializeComponent, so this must come last. With no
            // selection yet, all four move buttons start disabled.
            UpdateToolbarState();
        }

        /// <summary>
        /// Override to create more specialized control
        /// </summary>
        protected virtual void CreateTreeView()
        {
            _treeView = new DragTreeView();
        }

        [Browsable(false)]
        public DragTreeView TreeView { get { return _treeView; } }

        [Browsable(false)]
        public ToolStrip ToolStrip { get { return _toolStrip; } }

        /// <summary>
        /// Searches depth-first in pre-order from the top-level nodes and returns the first node
        /// whose Tag equals the argument, or null. A null tag matches the first node with a null
        /// Tag.
        /// </summary>
        public TreeNode FindNode(object tag)
        {
            return FindNode(TreeView.Nodes, tag);
        }

        //--------------------------------------------------------------------------
        public bool ExpandAndCollapseButtonsVisible
        {
            // Only the expand button's visibility is read, since the setter keeps all three items
            // the same.
            get { return _btnExpandAll.Visible; }
            set
            {
                _btnExpandAll.Visible = value;
                _btnCollapseAll.Visible = value;
                toolStripSeparator1.Visible = value;
            }
        }

        //--------------------------------------------------------------------------
        // update enabled state of toolbar buttons
        public virtual void UpdateToolbarState()
        {
            var selected = _treeView.SelectedNode;
            if (selected == null)
            {
                _btnUp.Enabled = _btnDown.Enabled = _btnIn.Enabled = _btnOut.Enabled = false;
            }
            else
            {
                _btnUp.Enabled = selected.PrevNode != null;
                _btnDown.Enabled = selected.NextNode != null;
                // A node can move in only under a previous sibling. For example, a first child has
                // Index 0 and no PrevNode, so the button is disabled.
                _btnIn.Enabled = selected.PrevNode != null && selected.Index > 0;
                // Root nodes have no parent, so they cannot move out a level.
                _btnOut.Enabled = selected.Parent != null;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TreeNode SelectedNode
        {
            get
            {
                return TreeView.SelectedNode;
            }
            set
            {
                TreeView.SelectedNode = value;
            }
        }

        /// <summary>
        /// Returns the collection holding the node and its siblings. A null node or a root node
        /// yields the top-level collection.
        /// </summary>
        public TreeNodeCollection GetParentNodes(TreeNode node)
        {
            if (node != null && node.Parent != null)
                return node.Parent.Nodes;
            return _treeView.Nodes;
        }

        protected ToolStripButton CreateButton(string text, Image image)
        {
            // The tooltip drops trailing dots and spaces, so "Rename..." shows as "Rename" while
            // the text keeps the dots.
            return new ToolStripButton(text)
            {
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                ToolTipText = text.TrimEnd('.', ' '),
                Image = image,
            };
        }

        protected ToolStripMenuItem CreateMenuItem(string text, Image image)
        {
            return new ToolStripMenuItem()
            {
                DisplayStyle = ToolStripItemDisplayStyle.ImageAndText,
                ToolTipText = text.TrimEnd('.', ' '),
                Text = text,
                Image = image,
            };
        }

        protected ToolStripDropDownButton CreateDropDownButton(string text, Image image)
        {
            return new ToolStripDropDownButton()
            {
                DisplayStyle = ToolStripItemDisplayStyle.Image,
                ToolTipText = text.TrimEnd('.', ' '),
                Text = text,
                Image = image,
            };
        }

        //--------------------------------------------------------------------------
        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            UpdateToolbarState();
        }
        private void ToolStripButton_Click(object sender, EventArgs e)
        {
            // Sender is compared by reference. Any other sender does nothing. BeginUpdate and
            // EndUpdate suppress repainting for each node during the bulk change.
            if (sender == _btnCollapseAll)
            {
                _treeView.BeginUpdate();
                _treeView.CollapseAll();
                _treeView.EndUpdate();
            }
            else if (sender == _btnExpandAll)
            {
                _treeView.BeginUpdate();
                _treeView.ExpandAll();
                _treeView.EndUpdate();
            }
        }

        /// <summary>
        /// Recursion depth equals the tree's depth. Each node is checked before its children, and
        /// only then its later siblings.
        /// </summary>
        private TreeNode FindNode(TreeNodeCollection nodes, object tag)
        {
            foreach (TreeNode node in nodes)
            {
                if (object.Equals(node.Tag, tag))
                    return node;
                var found = FindNode(node.Nodes, tag);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
