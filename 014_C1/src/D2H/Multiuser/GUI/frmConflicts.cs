/*
 * Shows merge conflicts as a tree that mirrors each conflict's Children, with the selected
 * conflict's explanation below it. Fill computes every node's text and explanation once and keeps
 * them in an Item stored in the node's Tag. UpdateTexts later rebuilds the visible captions from
 * those cached texts and each conflict's Ignore flag. Selecting a node enables the ignore button
 * only for conflicts that allow it. Clicking the button toggles Ignore on the MergeConflict
 * itself, so the flag stays on the conflict object after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.D2H.Multiuser.VersionControl;

namespace C1.D2H.Multiuser
{
	/// <summary>
	/// Lists the conflicts a project merge found, each with its explanation. Conflicts that may be
	/// ignored can be marked so; OK merges with the marks, Cancel rolls the merge back.
	/// </summary>
	internal class frmConflicts : Form
	{
		private ProjectMerge _owner;
		private TreeView _tree;
		private TextBox _explanation;
		private Button _btnIgnore;
		private Button _btnOK;
		private Button _btnCancel;

		public frmConflicts(ProjectMerge owner)
		{
			_owner = owner;
			Font = C1.Util.UIUtils.GetDefaultFont();
			Text = Workaround.sApplicationName;
			ClientSize = new Size(560, 400);
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			ShowInTaskbar = false;

			_tree = new TreeView();
			_tree.SetBounds(8, 8, 544, 250);
			// The tree grows with the form in both directions, while the explanation box and the
			// buttons stay pinned to the bottom.
			_tree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_tree.HideSelection = false;
			_tree.AfterSelect += new TreeViewEventHandler(OnSelect);
			_explanation = new TextBox();
			_explanation.SetBounds(8, 266, 544, 88);
			_explanation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_explanation.Multiline = true;
			_explanation.ReadOnly = true;
			_btnIgnore = new Button();
			_btnIgnore.SetBounds(8, 366, 160, 26);
			_btnIgnore.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			_btnIgnore.Text = Const.CaptionIgnoreConflict;
			_btnIgnore.Enabled = false;
			_btnIgnore.Click += new EventHandler(OnIgnore);
			_btnOK = new Button();
			_btnOK.SetBounds(392, 366, 75, 26);
			_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_btnOK.Text = "OK";
			_btnOK.DialogResult = DialogResult.OK;
			_btnCancel = new Button();
			_btnCancel.SetBounds(477, 366, 75, 26);
			_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_btnCancel.Text = Const.Cancel;
			_btnCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { _tree, _explanation, _btnIgnore, _btnOK, _btnCancel });
			AcceptButton = _btnOK;
			CancelButton = _btnCancel;
		}

		private class Item
		{
			public MergeConflict Conflict;
			public string Text;
			public string Explanation;
		}

		/// <summary>
		/// Takes the texts while the project databases are still open.
		/// </summary>
		internal void Fill(MergeConflicts conflicts, ProjectDb localDb)
		{
			// Redrawing is suspended while the tree is cleared and refilled, so calling Fill again
			// replaces the earlier nodes.
			_tree.BeginUpdate();
			_tree.Nodes.Clear();
			Fill(_tree.Nodes, conflicts, localDb);
			_tree.ExpandAll();
			_tree.EndUpdate();
		}

		private void Fill(TreeNodeCollection nodes, MergeConflicts conflicts, ProjectDb localDb)
		{
			// A null collection adds no nodes.
			if (conflicts == null)
				return;
			foreach (MergeConflict conflict in conflicts)
			{
				Item item = new Item();
				item.Conflict = conflict;
				item.Text = conflict.ToString(localDb);
				item.Explanation = conflict.GetExplanation(localDb);
				TreeNode node = nodes.Add(item.Text);
				node.Tag = item;
				Fill(node.Nodes, conflict.Children, localDb);
			}
			// Runs once per collection after its nodes are added. Because it also recurses, deeper
			// nodes are rewritten again by each enclosing level, always with the same text.
			UpdateTexts(nodes);
		}

		private void UpdateTexts(TreeNodeCollection nodes)
		{
			foreach (TreeNode node in nodes)
			{
				// Every node carries an Item, since Fill creates all nodes. Ignored conflicts get
				// Const.ConflictIgnore appended to their cached text.
				Item item = (Item)node.Tag;
				node.Text = item.Conflict.Ignore ? item.Text + " " + Const.ConflictIgnore : item.Text;
				UpdateTexts(node.Nodes);
			}
		}

		private void OnSelect(object sender, TreeViewEventArgs e)
		{
			Item item = (Item)e.Node.Tag;
			_explanation.Text = item.Explanation;
			// The button caption switches between ignoring and undoing according to the conflict's
			// current flag.
			_btnIgnore.Enabled = item.Conflict.CanIgnore;
			_btnIgnore.Text = item.Conflict.Ignore ? Const.CaptionUndoIgnoreConflict : Const.CaptionIgnoreConflict;
		}

		private void OnIgnore(object sender, EventArgs e)
		{
			TreeNode node = _tree.SelectedNode;
			if (node == null)
				return;
			Item item = (Item)node.Tag;
			// The whole tree's captions are refreshed, then OnSelect is called directly so the
			// button caption and state follow the new flag.
			item.Conflict.Ignore = !item.Conflict.Ignore;
			UpdateTexts(_tree.Nodes);
			OnSelect(this, new TreeViewEventArgs(node));
		}
	}
}
