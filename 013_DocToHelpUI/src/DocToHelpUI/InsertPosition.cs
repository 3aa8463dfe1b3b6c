using System;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Represents new nodes insert position in the tree view.
	/// </summary>
	public class InsertPosition
	{
		#region Protected fields
		/// <summary>
		/// Current level.
		/// </summary>
		protected int _level;

		/// <summary>
		/// Position within the parent nodes collection.
		/// </summary>
		protected int _index;

		/// <summary>
		/// Associated tree view.
		/// </summary>
		protected TreeView _view;

		/// <summary>
		/// Tree node selected when instance created.
		/// </summary>
		protected TreeNode _selected;

		/// <summary>
		/// Parent nodes collection.
		/// </summary>
		protected TreeNodeCollection _nodes;
		#endregion

		#region Public methods
		/// <summary>
		/// Creates InsertPosition instance.
		/// </summary>
		/// <param name="view">Associated tree view</param>
		public InsertPosition(TreeView view)
        {
		    _level = 1;
            _view = view;
			_nodes = _view.Nodes;
            _index = _nodes.Count;
			_selected = view.SelectedNode;
			if (_selected != null)
			{
				// With a selection, new nodes go just after it at the same level, within its
				// parent's collection.
				_index = _selected.Index + 1;
				_level = _selected.Level + 1;
				if (_selected.Parent != null)
				{
					_nodes = _selected.Parent.Nodes;
				}
			}
        }

		/// <summary>
		/// Creates InsertPosition instance.
		/// </summary>
		/// <param name="view">Associated tree view</param>
		/// <param name="level">Level</param>
		/// <param name="nodes">Parent nodes collection</param>
		/// <param name="index">Position</param>
		public InsertPosition(TreeView view, int level, TreeNodeCollection nodes, int index)
		{
			_view = view;
			_level = level;
			_nodes = nodes;
			_index = index;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets position within the parent nodes collection.
		/// </summary>
		public int Index
		{
			get
			{
				return _index;
			}
			set
			{
				_index = value;
			}
		}

		/// <summary>
		/// Gets current level.
		/// </summary>
		public int Level
		{
			get
			{
				return _level;
			}
		}

		/// <summary>
		/// Gets node collection to insert new node.
		/// </summary>
		public TreeNodeCollection Nodes
		{
			get
			{
				return _nodes;
			}
		}
		#endregion

		#region Public update
		/// <summary>
		/// Updates parent nodes collection according current level.
		/// </summary>
		/// <param name="level">Current level</param>
		public void Update(int level)
		{
			if (level == 0)
			{
				// Level 0 means append at the end of the root, stored as level 1.
				level = 1;
				_nodes = _view.Nodes;
			    _index = _nodes.Count;
			}
			else if (_selected != null && level < _level)
			{
				TreeNode parent = _selected;
				// Moving up to a lower level always goes to the root, just after the selection's
				// top-level ancestor, whatever level was asked for.
				while (parent.Parent != null)
					parent = parent.Parent;
				_index = parent.Index + 1; 
				_nodes = _view.Nodes;
			}
			else if ((_selected != null) && (level > _level))
			{
				// Moving deeper appends as the last child of the selection.
				_nodes = _selected.Nodes;
				_index = _nodes.Count;
			}
			_level = level;
		}
		#endregion
	}
}
