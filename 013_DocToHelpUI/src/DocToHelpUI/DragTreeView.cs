using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Where a drag over a DragTreeView would drop: a position in a node collection, valid unless
	/// the tree refused it.
	/// </summary>
	public class TreeDropTarget : InsertPosition
	{
		private bool _isValid;

		public TreeDropTarget(TreeView view, int level, TreeNodeCollection nodes, int index, bool isValid)
			: base(view, level, nodes, index)
		{
			_isValid = isValid;
		}

		public bool IsValid { get { return _isValid; } }
	}

	/// <summary>
	/// A tree whose nodes are rearranged by dragging: a node dropped over the upper or lower part
	/// of another goes before or after it, over its middle into it (when CheckDropTarget allows
	/// that node as a parent). A move raises ItemMoved, a copy (Ctrl) ItemCopied with the copy.
	/// Data dragged in from elsewhere gets the same drop target, for the handlers of DragDrop.
	/// </summary>
	[ToolboxItem(false)]
	public class DragTreeView : BaseTreeView
	{
		private TreeNode _draggedNode;
		private TreeDropTarget _dropTarget;
		private DragDropEffects _allowedEffect = DragDropEffects.Move | DragDropEffects.Copy;

		/// <summary>Raised when a node starts being dragged, with the drag data (a TreeNode).</summary>
		public event DragEventHandler StartDrag;
		/// <summary>Raised for each possible parent of a drop (null: the top level); Cancel refuses it.</summary>
		public event TreeViewCancelEventHandler CheckDropTarget;
		public event TreeViewEventHandler ItemMoved;
		public event TreeViewEventHandler ItemCopied;

		public DragTreeView()
		{
			AllowDrop = true;
		}

		#region properties

		/// <summary>
		/// True while a node of this tree is being dragged.
		/// </summary>
		[Browsable(false)]
		public bool DraggingNode
		{
			get { return _draggedNode != null; }
		}

		/// <summary>
		/// The drop position under the mouse during a drag.
		/// </summary>
		[Browsable(false)]
		public TreeDropTarget DropTarget
		{
			get { return _dropTarget ?? new TreeDropTarget(this, 1, Nodes, Nodes.Count, false); }
		}

		/// <summary>
		/// The effects a drag over the tree may have.
		/// </summary>
		[Browsable(false)]
		public DragDropEffects AllowedEffect
		{
			get { return _allowedEffect; }
			set { _allowedEffect = value; }
		}

		#endregion

		#region overridables

		/// <summary>
		/// Starts dragging the node the data holds; a derived tree may refuse by not calling the
		/// base.
		/// </summary>
		protected virtual void OnStartDrag(DragEventArgs e)
		{
			if (StartDrag != null)
				StartDrag(this, e);
			_draggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
			try
			{
				DoDragDrop(e.Data, _allowedEffect);
			}
			finally
			{
				_draggedNode = null;
				_dropTarget = null;
			}
		}

		protected virtual void OnCheckDropTarget(TreeViewCancelEventArgs e)
		{
			if (CheckDropTarget != null)
				CheckDropTarget(this, e);
		}

		protected virtual void OnItemMoved(TreeViewEventArgs e)
		{
			if (ItemMoved != null)
				ItemMoved(this, e);
		}

		protected virtual void OnItemCopied(TreeViewEventArgs e)
		{
			if (ItemCopied != null)
				ItemCopied(this, e);
		}

		#endregion

		#region drag and drop

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			base.OnItemDrag(e);
			TreeNode node = e.Item as TreeNode;
			if (node == null || e.Button != MouseButtons.Left)
				return;
			SelectedNode = node;
			DataObject data = new DataObject();
			data.SetData(typeof(TreeNode), node);
			OnStartDrag(new DragEventArgs(data, 0, 0, 0, _allowedEffect, DragDropEffects.None));
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;
			base.OnDragEnter(e);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			_dropTarget = FindDropTarget(PointToClient(new Point(e.X, e.Y)));
			if (!_dropTarget.IsValid)
				e.Effect = DragDropEffects.None;
			else if (DraggingNode)
				e.Effect = (e.KeyState & 8) != 0 && (_allowedEffect & DragDropEffects.Copy) != 0 ? DragDropEffects.Copy : _allowedEffect & DragDropEffects.Move;
			else if (e.Effect == DragDropEffects.None)
				e.Effect = _allowedEffect & e.AllowedEffect & DragDropEffects.Copy;
		}

		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave(e);
			if (!DraggingNode)
				_dropTarget = null;
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			// the derived tree clears the data to cancel the drop
			TreeNode node = e.Data.GetData(typeof(TreeNode)) as TreeNode;
			if (!DraggingNode || node == null || !DropTarget.IsValid || e.Effect == DragDropEffects.None)
				return;
			TreeNodeCollection nodes = DropTarget.Nodes;
			int index = DropTarget.Index;
			if (e.Effect == DragDropEffects.Copy)
			{
				TreeNode copy = (TreeNode)node.Clone();
				nodes.Insert(index, copy);
				OnItemCopied(new TreeViewEventArgs(copy, TreeViewAction.Unknown));
				return;
			}
			// a node that leaves a place before the drop index shifts it back by one
			if (node.Parent == null ? nodes == Nodes : nodes == node.Parent.Nodes)
				if (node.Index < index)
					index--;
			node.Remove();
			nodes.Insert(Math.Min(index, nodes.Count), node);
			SelectedNode = node;
			OnItemMoved(new TreeViewEventArgs(node, TreeViewAction.Unknown));
		}

		/// <summary>
		/// The drop position at the point: before the node (upper quarter), after it (lower
		/// quarter), into it (else), or after the last node below them all.
		/// </summary>
		private TreeDropTarget FindDropTarget(Point pt)
		{
			TreeNode node = GetNodeAt(pt);
			if (node == null)
				return MakeTarget(null, Nodes, Nodes.Count, 1);
			// a node can't be dropped into itself or its own branch
			for (TreeNode n = node; n != null && _draggedNode != null; n = n.Parent)
				if (n == _draggedNode)
					return new TreeDropTarget(this, node.Level + 1, GetParentCollection(node), node.Index, false);
			Rectangle bounds = node.Bounds;
			int quarter = Math.Max(1, bounds.Height / 4);
			TreeNodeCollection siblings = GetParentCollection(node);
			if (pt.Y < bounds.Top + quarter)
				return MakeTarget(node.Parent, siblings, node.Index, node.Level + 1);
			if (pt.Y >= bounds.Bottom - quarter)
				return MakeTarget(node.Parent, siblings, node.Index + 1, node.Level + 1);
			TreeDropTarget into = MakeTarget(node, node.Nodes, node.Nodes.Count, node.Level + 2);
			return into.IsValid ? into : MakeTarget(node.Parent, siblings, node.Index + 1, node.Level + 1);
		}

		private TreeDropTarget MakeTarget(TreeNode parent, TreeNodeCollection nodes, int index, int level)
		{
			// the position is set first, as the handlers read it
			_dropTarget = new TreeDropTarget(this, level, nodes, index, true);
			TreeViewCancelEventArgs e = new TreeViewCancelEventArgs(parent, false, TreeViewAction.Unknown);
			OnCheckDropTarget(e);
			return e.Cancel ? new TreeDropTarget(this, level, nodes, index, false) : _dropTarget;
		}

		#endregion
	}
}
