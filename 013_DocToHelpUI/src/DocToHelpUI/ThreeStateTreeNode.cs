using System;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// A tree node whose check mark is one of the images of the tree's state image list: each
	/// click moves it to the next image.
	/// </summary>
	public class MultiStateTreeNode : TreeNode
	{
		public MultiStateTreeNode()
		{
		}

		public MultiStateTreeNode(string text)
			: base(text)
		{
		}

		/// <summary>
		/// The index of the state image shown.
		/// </summary>
		public int StateIndex
		{
			get { return StateImageIndex < 0 ? 0 : StateImageIndex; }
			set { StateImageIndex = value; }
		}

		/// <summary>
		/// Moves to the next state, after the last back to the first.
		/// </summary>
		public virtual void ChangeState()
		{
			int count = TreeView != null && TreeView.StateImageList != null ? TreeView.StateImageList.Images.Count : 0;
			if (count > 0)
				StateIndex = (StateIndex + 1) % count;
		}
	}

	/// <summary>
	/// A node checked, unchecked or indeterminate (when only some of its children are checked).
	/// </summary>
	public class ThreeStateTreeNode : MultiStateTreeNode
	{
		public ThreeStateTreeNode()
		{
			State = CheckState.Unchecked;
		}

		public ThreeStateTreeNode(string text)
			: base(text)
		{
			State = CheckState.Unchecked;
		}

		public CheckState State
		{
			get { return (CheckState)StateIndex; }
			set { StateIndex = ConvertCheck2Index(value); }
		}

		/// <summary>
		/// The state image of a check state: unchecked 0, checked 1, indeterminate 2.
		/// </summary>
		public static int ConvertCheck2Index(CheckState state)
		{
			return (int)state;
		}
	}
}
