using System.Collections.Generic;
using System.Windows.Forms;
using System;

namespace DocToHelpUI
{
	/// <summary>
	/// Internal class for displaying D2HML as HTML Tree View
	/// </summary>
	internal class D2HmlTreeView : D2HTopicGridCollectionEditor
	{
		#region Fields

		private IConditionEditor _editor;
		private Dictionary<string, IndexState> _states;

		#endregion

		#region ctor
		public D2HmlTreeView(IConditionEditor editor)
			: base()
		{
			_editor = editor;
			_states = new Dictionary<string, IndexState>();
			this.CheckBoxes = true;
			// Checked states come from NodesState rather than from automatic three-state
			// propagation.
			this.UseThreeStateAutomatically = false;
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Collection of all node types.
		/// </summary>
		internal Dictionary<string, IndexState> NodesState
		{
			get
			{
				return _states;
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Set checkeding state for all nodes extracted by all strings
		/// </summary>
		public override void SetCheckedItems()
		{
			SetCheckedItems(this.Nodes);
		}

		private void SetCheckedItems(TreeNodeCollection nodes)
		{
			foreach (ThreeStateTreeNode node in nodes)
			{
				// Nodes with no string tag, or with a tag missing from NodesState, become
				// unchecked.
				node.State = GetState(node.Tag as string);
				SetCheckedItems(node.Nodes);
			}
			// Rescan runs after each collection level, so it is called once per recursion level,
			// not just once at the end.
			Rescan();
		}

		private CheckState GetState(string name)
		{
			IndexState state;
			if(string.IsNullOrEmpty(name) || !_states.TryGetValue(name, out state))
			{			
				return CheckState.Unchecked;
			}
			return state.State;
		}

		/// <summary>
		/// Save is not implemented.
		/// </summary>
		public override void Save()
		{
		}

		/// <summary>
		/// Find node with name as tag.
		/// </summary>
		/// <param name="tag">identifier tag</param>
		/// <returns>node if found, otherwize null</returns>
		public TreeNode FindNode(string tag)
		{
			return FindNode(Nodes, tag);
		}

		/// <summary>
		/// find node with name in nodes collection
		/// </summary>
		/// <param name="nodes">node collection for searching</param>
		/// <param name="tag">identifier tag</param>
		/// <returns>node if found</returns>
		protected TreeNode FindNode(TreeNodeCollection nodes, string tag)
		{
			// Tags match without regard to case; the search is depth-first and returns the first
			// match in tree order.
			StringComparer comparer = StringComparer.InvariantCultureIgnoreCase;
			foreach (TreeNode node in nodes)
			{
				string nodeTag = node.Tag as string;
				if (nodeTag != null && comparer.Equals(nodeTag, tag))
					return node;
				TreeNode resultedNode = FindNode(node.Nodes, tag);
				if (resultedNode != null)
					return resultedNode;
			}
			return null;
		}
		#endregion
	}
}
