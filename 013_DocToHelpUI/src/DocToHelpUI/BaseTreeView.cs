/*
 * Extends the WinForms TreeView with several behaviours: deferred population while the control is
 * hidden, saving and restoring the selection by its text path, node lookup by Tag, recursive
 * refresh of node text, measuring the fully expanded content, and auto-scroll and auto-expand
 * while dragging over the tree. Derived classes override Populate and UpdateNodeInfo.
 * CheckPopulate sets _needPopulate when the view is hidden, and OnVisibleChanged repopulates once
 * it is shown. LabelEdit hides the base property: base editing stays on, and OnBeforeLabelEdit
 * cancels edits unless _labelEdit is true. During a drag, OnItemDrag resets the shared
 * _scrollNode, and OnDragOver drives HandleScroll using _scrollTicks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using C1.Util;

namespace DocToHelpUI
{
    [ToolboxItem(false)]
    public class BaseTreeView : TreeView
    {
        /// <summary>
        /// Minimum gap in milliseconds between drag-scroll steps; HandleScroll returns early if
        /// less time has passed since _scrollTicks.
        /// </summary>
        private const int SCROLLDELAYMS = 100;
        /// <summary>
        /// Time in milliseconds, counted from _scrollTicks, that the drag must stay over the same
        /// node before that node expands.
        /// </summary>
        private const int EXPANDDELAYMS = 1500;
        /// <summary>
        /// Distance in pixels from the top or bottom client edge within which a drag scrolls the
        /// view.
        /// </summary>
        private const int SCROLLEDGE = 8;

        /// <summary>
        /// Set when population was skipped because the control was hidden; OnVisibleChanged acts on
        /// it.
        /// </summary>
        protected bool _needPopulate = false;
        /// <summary>
        /// Set by a multi-click when ExpandOnDoubleClicks is false, and cleared by the next
        /// OnBeforeExpand or OnBeforeCollapse.
        /// </summary>
        private bool _cancelExpand = false;
        private string _selectedNodePath = null;
        private bool _expandOnDoubleClicks = true;
        private bool _labelEdit = false;
        /// <summary>
        /// When true, HandleScroll always sends a line scroll at the edges; when false, only if the
        /// hovered node's bottom lies above the client bottom.
        /// </summary>
        internal bool ForDragWithoutSelectNode = true;

        private long _scrollTicks = 0;
        /// <summary>
        /// Node that the last drag step targeted; staying over it starts the expand timer.
        /// </summary>
        private TreeNode _scrollNode = null;


        public BaseTreeView()
        {
            BorderStyle = BorderStyle.None;
            HideSelection = false;
            // Base editing stays enabled so node.BeginEdit can work; OnBeforeLabelEdit does the
            // actual gating through _labelEdit.
            base.LabelEdit = true;
        }

        public D2HMainForm MainForm
		{
			// Null when the top-level control is not a D2HMainForm or the view is not parented.
			get { return TopLevelControl as D2HMainForm; }
		}


        [DefaultValue(BorderStyle.None)]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set { base.BorderStyle = value; }
        }

        [DefaultValue(false)]
        public new bool HideSelection
        {
            get { return base.HideSelection; }
            set { base.HideSelection = value; }
        }

        [DefaultValue(true)]
        public bool ExpandOnDoubleClicks
        {
            get { return _expandOnDoubleClicks; }
            set { _expandOnDoubleClicks = value; }
        }

        [DefaultValue(false)]
        public new bool LabelEdit
        {
            get { return _labelEdit; }
            set { _labelEdit = value; }
        }

        /// <summary>
        /// Sets _labelEdit to true only for the duration of node.BeginEdit, so the
        /// OnBeforeLabelEdit check passes for that call even when LabelEdit is false; the old value
        /// is then restored.
        /// </summary>
        public void BeginEdit(TreeNode node)
        {
            bool oldLabelEdit = _labelEdit;
            _labelEdit = true;
            node.BeginEdit();
            _labelEdit = oldLabelEdit;
        }

        /// <summary>
        /// Depth-first, pre-order search comparing Tags with object.Equals; returns the first match
        /// or null.
        /// </summary>
        public virtual TreeNode FindNode(object tag)
        {
            return FindNode(Nodes, tag);
        }

        public void SaveSelectedNode()
        {
            // Mono may keep a removed child node as the selection: it has no path here any more.
            _selectedNodePath = (SelectedNode != null && SelectedNode.TreeView != null) ? SelectedNode.FullPath : null;
        }

        /// <summary>
        /// Walks the saved path one segment at a time, matching each segment by case-insensitive
        /// text among the current children. For example, "A\B" finds A at the root, then B under A.
        /// If any segment is missing, it returns false and leaves the selection unchanged.
        /// </summary>
        public bool RestoreSelectedNode()
        {
            if (_selectedNodePath != null)
            {
                // Only the first character of PathSeparator is used for splitting.
                string[] nodes = _selectedNodePath.Split(PathSeparator[0]);
                // Cleared before the walk so a saved path is restored at most once.
                _selectedNodePath = null;
                TreeNode node = null;
                TreeNodeCollection nodeColl = Nodes;
                foreach (string n in nodes)
                {
                    node = FindNodeByText(nodeColl, n);
                    if (node == null)
                        break;
                    nodeColl = node.Nodes;
                }
                if (node != null)
                {
                    SelectedNode = node;
                    node.EnsureVisible();
                    return true;
                }
            }
			return false;
        }

        public virtual bool Populate()
        {
            // Returns false and leaves _needPopulate set while hidden; derived overrides fill the
            // nodes after this succeeds.
            if (!CheckPopulate(false)) return false;
            _needPopulate = false;
            return true;
        }

        public bool NeedPopulate
        {
            get { return _needPopulate; }
        }

        protected virtual bool CheckPopulate()
        {
            return CheckPopulate(true);
        }

        /// <summary>
        /// Returns whether the view is visible. If it is hidden, it marks population as pending.
        /// When asked to, it clears nodes once the handle exists, even while hidden, so stale nodes
        /// are not shown later.
        /// </summary>
        protected virtual bool CheckPopulate(bool clearNodes)
        {
			bool visible = Visible;
			if (!visible) _needPopulate = true;
            if (clearNodes && Created)
            {
                BeginUpdate();
                Nodes.Clear();
                EndUpdate();
            }
			return visible;
        }

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// Runs the deferred population once the view becomes visible.
			if (Visible && _needPopulate)
				Populate();
		}

        public virtual void UpdateNodesInfo()
        {
            // Skipped while a population is pending, because the tree will be rebuilt anyway.
            if (_needPopulate) return;
            if (InvokeRequired)
            {
                // Marshals the call onto the UI thread and blocks until it completes.
                this.Invoke(new MethodInvoker(delegate() { UpdateNodesInfo(); }));
                return;
            }
            BeginUpdate();
            UpdateNodesInfo(Nodes);
            EndUpdate();
        }

        // recalculate text information for child nodes
        public virtual void UpdateNodesInfo(TreeNodeCollection nodes)
        {
            // notice the descending order
            for (int i = nodes.Count - 1; i >= 0; i--)
            {
                TreeNode node = nodes[i];
                // Children are updated before their parent, so the parent's UpdateNodeInfo sees
                // refreshed children.
                UpdateNodesInfo(node.Nodes);
                UpdateNodeInfo(node);
            }
        }

        // recalculate text information for a single node
        public virtual void UpdateNodeInfo(TreeNode node)
        {
        }

        public virtual void UpdateNodeInfo(object tag)
        {
            if (_needPopulate) return;
            TreeNode node = FindNode(tag);
            if (node != null)
                UpdateNodeInfo(node);
        }

        /// <summary>
        /// Case-insensitive comparison; returns the first sibling match or null, and does not
        /// recurse.
        /// </summary>
        protected TreeNode FindNodeByText(TreeNodeCollection nodes, string label)
        {
            foreach (TreeNode item in nodes)
            {
                if (string.Compare(item.Text, label, true) == 0)
                    return item;
            }
            return null;
        }

        protected TreeNode FindNode(TreeNodeCollection nodes, object tag)
        {
            foreach (TreeNode node in nodes)
            {
                if (object.Equals(node.Tag, tag))
                    return node;
                TreeNode tn = FindNode(node.Nodes, tag);
                if (tn != null) return tn;
            }
            return null;
        }

        /// <summary>
        /// Requires every visited node's Tag to be a DataRowWrapper; the cast throws otherwise.
        /// </summary>
        protected TreeNode FindNode(TreeNodeCollection nodes, int id)
        {
            foreach (TreeNode node in nodes)
            {
                if (((DataRowWrapper)node.Tag).ID == id)
                    return node;
                TreeNode tn = FindNode(node.Nodes, id);
                if (tn != null) return tn;
            }
            return null;
        }

        public virtual void RemoveNode(TreeNode node)
        {
            TreeNode newSel = null;
            bool hadSel = (SelectedNode != null);
            // When the removed node is selected, the next sibling is chosen, or else the previous
            // one.
            if (node.IsSelected)
            {
                newSel = node.NextNode;
                if (newSel == null)
                    newSel = node.PrevNode;
            }
            node.Remove();
            if (newSel != null)
                SelectedNode = newSel;
            // If the selection became null, AfterSelect is raised with a null node so listeners
            // see the cleared selection.
            if (hadSel && (SelectedNode == null))
                OnAfterSelect(new TreeViewEventArgs(null));
        }

        // calculate drawing area size if all nodes where expanded
        public Size MeasureContent()
        {
            // ExpandAll stays in effect afterwards. ClientSize is enlarged to the working area
            // temporarily, and DoEvents lets layout run before the node bounds are read.
            ExpandAll();
            Size sz = ClientSize;
            ClientSize = SystemInformation.WorkingArea.Size;
            Application.DoEvents();
            // The result is at least 100 pixels wide and one font line high.
            Size size = new Size(100, Font.Height);
            size = MeasureContent(Nodes, size);
            // Adds a 6-pixel margin plus room for a vertical scrollbar.
            size.Width += 6 + SystemInformation.VerticalScrollBarWidth;
            size.Height += 6;
            ClientSize = sz;
            return size;
        }

        /// <summary>
        /// Takes the maximum Bounds.Right and Bounds.Bottom over all nodes, recursively.
        /// </summary>
        private Size MeasureContent(TreeNodeCollection nodes, Size sz)
        {
            foreach (TreeNode node in nodes)
            {
                sz.Width = Math.Max(sz.Width, node.Bounds.Right);
                sz.Height = Math.Max(sz.Height, node.Bounds.Bottom);
                sz = MeasureContent(node.Nodes, sz);
            }
            return sz;
        }

        public static TreeNodeCollection GetParentCollection(TreeNode node)
        {
            // Root nodes resolve to TreeView.Nodes, so the node must be attached to a tree.
            return node.Parent != null ? node.Parent.Nodes : node.TreeView.Nodes;
        }

        public void SetNodeText(TreeNode node, string text)
        {
            UIUtils.SetNodeText(node, text);
        }

        private void ScrollToNode(TreeNode node)
        {
            int x = node.Bounds.Left;
            int l = WinAPI.GetScrollPos(Handle, 0 /* SB_HORZ */);
            // Target position is the node's left edge plus the current scroll, minus the image
            // width and 20 pixels. For example, Left 50, position 30 and a 16-pixel image give 44.
            // This needs ImageList set and containing node.ImageKey.
            int d = x + l - ImageList.Images[node.ImageKey].Width - 20;
            // WM_HSCROLL with SB_THUMBPOSITION
            WinAPI.SendMessage(Handle, 0x114, (IntPtr)(4 | (d << 16)), IntPtr.Zero);
        }

        private void HandleScroll(DragEventArgs e)
        {
            DateTime dt = DateTime.Now;
            long span = dt.Ticks - _scrollTicks;
            if (span < TimeSpan.TicksPerMillisecond * SCROLLDELAYMS) return;

            Point p = PointToClient(new Point(e.X, e.Y));
            TreeNode node = GetNodeAt(p);
            if (node == null) return;
            // Near the top edge the target is the previous visible node; near the bottom it is the
            // next visible node.
            TreeNode scroll = (p.Y <= SCROLLEDGE)
                ? node.PrevVisibleNode
                : (ClientRectangle.Bottom - p.Y <= SCROLLEDGE) ? node.NextVisibleNode : null;
            if (p.Y <= SCROLLEDGE || ClientRectangle.Bottom - p.Y <= SCROLLEDGE)
            {
                InvalidateDragCursor();

                //support smooth scroll
                if (ForDragWithoutSelectNode || node.Bounds.Bottom < ClientRectangle.Bottom)
                    WinAPI.SendMessage(Handle, 0x115 /* WM_VSCROLL */, (IntPtr)(p.Y <= SCROLLEDGE ? 0 /* SB_LINEUP */ : 1 /* SB_LINEDOWN */), IntPtr.Zero);

                ScrollToNode(scroll ?? node);
                _scrollNode = scroll;
                _scrollTicks = DateTime.Now.Ticks;
            }
            else
                if (node == _scrollNode)
                {
                    // Staying over the same node for EXPANDDELAYMS expands it if it has children,
                    // then restarts the timer.
                    if (span >= TimeSpan.TicksPerMillisecond * EXPANDDELAYMS)
                    {
                        if (node.Nodes.Count > 0)
                        {
                            InvalidateDragCursor();
                            node.Expand();
                        }
                        _scrollTicks = DateTime.Now.Ticks;
                    }
                }
                else
                {
                    // Moving to a new node scrolls horizontally to it and restarts the timer for
                    // that node.
                    InvalidateDragCursor();
                    ScrollToNode(node);
                    _scrollTicks = DateTime.Now.Ticks;
                    _scrollNode = node;
                }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click selects the node under the cursor before base handling, so context
                // menus act on it.
                TreeNode node = GetNodeAt(e.X, e.Y);
                if (node != null)
                    SelectedNode = node;
            }
            // The second click of a double-click flags the upcoming expand or collapse to be
            // cancelled.
            if (!_expandOnDoubleClicks && e.Clicks > 1)
                _cancelExpand = true;
            base.OnMouseDown(e);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            // Set before base so event handlers can still override it; the flag is consumed
            // afterwards.
            e.Cancel = _cancelExpand;
            base.OnBeforeExpand(e);
            _cancelExpand = false;
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            e.Cancel = _cancelExpand;
            base.OnBeforeCollapse(e);
            _cancelExpand = false;
        }

        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            // An edit already cancelled stays cancelled.
            if (!e.CancelEdit)
                e.CancelEdit = !_labelEdit;
            base.OnBeforeLabelEdit(e);
        }

        /// <summary>
        /// Hook for derived classes to refresh drag feedback before the view scrolls or expands.
        /// </summary>
        internal virtual void InvalidateDragCursor()
        {
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            // Reset so each drag starts the expand timer afresh.
            _scrollNode = null;
            base.OnItemDrag(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            HandleScroll(e);
            base.OnDragOver(e);
        }


    }
}
