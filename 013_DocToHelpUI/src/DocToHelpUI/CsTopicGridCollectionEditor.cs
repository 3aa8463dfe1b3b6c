/*
 * Check-box trees that let the user tick keywords or groups for the topics selected in a topic
 * grid. SetCheckedItems first tallies, per item name, the selected topics that carry each item and
 * whether it may be edited; it then sets each node's three-state check and greys out locked nodes.
 * Save walks the tree and adds or removes index entries on the current topic, or on every selected
 * topic if the user agrees. It collects the items that changed and raises one index-changed call
 * on the project. Populate in the two subclasses builds the tree from the project's sorted
 * keywords, nested, or groups, flat.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace DocToHelpUI
{
	internal abstract class D2HTopicGridCollectionEditor<T> : D2HTopicGridCollectionEditor where T : D2HGroup, new()
	{
		/// <summary>
		/// Keyed by item name, so nodes are matched through their Text. It is rebuilt on each
		/// SetCheckedItems call; until then GetEnabled finds no entry and treats a node as enabled
		/// unless its item is auto-extracted.
		/// </summary>
		internal protected Dictionary<string, IndexState> _states;
		protected TopicGridSelection _gridSelection;
		protected List<D2HGroup> _changes;

		protected D2HTopicGridCollectionEditor(TopicGridSelection selectedTopics)
		{
			_gridSelection = selectedTopics;

			CheckBoxes = true;
			UseThreeStateAutomatically = false;
			DrawMode = TreeViewDrawMode.OwnerDrawText;
		}

		public override void Save()
		{
			// The prompt appears only when more than one topic is selected; with one topic, or a
			// "No" answer, only the current topic is edited.
			bool apply2All = _gridSelection.Count > 1 && (_gridSelection.Grid.MainForm.MsgBox(DocToHelpUI.Properties.Resources.sPromptApplyChangesToAllSelectedTopics,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
			_changes = new List<D2HGroup>();
			Save(Nodes, apply2All);
			_gridSelection.Grid.Refresh();
			// Each changed item is listed once, and nothing is raised when no entry was added or
			// deleted.
			if (_changes.Count > 0)
			{
				D2HGroup[] changes = new D2HGroup[_changes.Count];
				_changes.CopyTo(changes);
				_gridSelection.Project.RaiseIndexChanged(changes);
			}
		}

		public override void SetCheckedItems()
		{
			PopulateItemsState();
			SetCheckedItems(Nodes);
		}

		protected TreeNode AddNode(TreeNode parent, T sourceItem)
		{
			ThreeStateTreeNode childItem = new ThreeStateTreeNode();
			childItem.Tag = sourceItem;
			TreeNodeCollection children = parent == null ? Nodes : parent.Nodes;
			childItem.State = CheckState.Unchecked;
			D2HKeywordGroupView.RefreshNodeInfo(childItem);
			children.Add(childItem);
			return childItem;
		}

		protected virtual void TryLockNode(TreeNode node)
		{
			if (!GetEnabled(node))
			{
				node.ForeColor = SystemColors.GrayText;
				node.ImageKey = node.SelectedImageKey = D2HGroup.LockImageKey;
			}
		}

		protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
		{
			if (!GetEnabled(e.Node))
				e.Cancel = true;
			base.OnBeforeCheck(e);
		}

		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			TreeNodeTextRender.DrawNodeText(e);
			base.OnDrawNode(e);
		}

		private void Save(TreeNodeCollection nodes, bool apply2All)
		{
			foreach (ThreeStateTreeNode node in nodes)
			{
				// A node that is neither Checked nor Unchecked matches no branch in AcceptData, so
				// a mixed item stays as it is on every topic.
				AcceptData((T)node.Tag, node.State, apply2All);
				Save(node.Nodes, apply2All);
			}
		}

		private void AcceptData(T item, CheckState state, bool apply2All)
		{
			// Decided by the runtime type of the item, so a keyword passed as T still goes to the
			// Keywords index.
			bool isKeyword = item is D2HKeyword;
			D2HIndexEntry entry;
			D2HIndex topicIndex;
			foreach (D2HTopic topic in _gridSelection)
			{
				if ((apply2All || topic == _gridSelection.CurrentTopic))
				{
					topicIndex = isKeyword ? topic.Keywords : topic.Groups;

					if (state == CheckState.Checked)
					{
						entry = topicIndex.Find(item);
						// An entry is added only when missing and deleted only when present, so
						// saving an unchanged state records no change.
						if (null == entry)
						{
							topicIndex.Add(item);
							if (!_changes.Contains(item))
								_changes.Add(item);
						}
					}
					else if (state == CheckState.Unchecked)
					{
						entry = topicIndex.Find(item);
						if (null != entry)
						{
							topicIndex.Delete(entry);
							if (!_changes.Contains(item))
								_changes.Add(item);
						}
					}
				}
			}
		}

		private void SetCheckedItems(TreeNodeCollection nodes)
		{
			foreach (ThreeStateTreeNode node in nodes)
			{
				node.State = GetState(node.Text);
				TryLockNode(node);
				SetCheckedItems(node.Nodes);
			}
		}

		private void PopulateItemsState()
		{
			_states = new Dictionary<string, IndexState>();

			bool isKeywords = typeof(T) == typeof(D2HKeyword);
			D2HIndex index;
			D2HGroup item;
			string itemName;
			IndexState state;
			int selectedTopicsCount = _gridSelection.Count;

			foreach (D2HTopic topic in _gridSelection)
			{
				index = isKeywords ? topic.Keywords : topic.Groups;
				foreach (D2HIndexEntry entry in index)
				{
					// The item is read from the entry by T, so every distinct name across all
					// selected topics gets exactly one IndexState.
					item = isKeywords ? entry.Keyword : entry.Group;

					itemName = item.Name;
					if (!_states.TryGetValue(itemName, out state))
					{
						state = new IndexState(itemName, selectedTopicsCount);
						_states.Add(itemName, state);
					}

					// we cannot UI edit auto extracted author items
					if (!entry.IsAuthorItem || (!item.IsAuthorItem && item.Auto))
						state.Enabled = false;

					// Applied once for each selected topic whose index holds the item.
					++state;
				}
			}
		}

		private CheckState GetState(string name)
		{
			IndexState state;
			// A name found on none of the selected topics shows as Unchecked.
			return _states.TryGetValue(name, out state) ? state.State : CheckState.Unchecked;
		}

		private bool GetEnabled(TreeNode node)
		{
			D2HGroup item = node.Tag as D2HGroup;
			// Auto-extracted items that are not author items are locked even when no selected
			// topic carries them.
			if (item != null && !item.IsAuthorItem && item.Auto)
				return false;
			IndexState state;
			return !_states.TryGetValue(node.Text, out state) || state.Enabled;
		}
	}

	internal class D2HTopicGridKeywordCollectionEditor : D2HTopicGridCollectionEditor<D2HKeyword>
	{
		public D2HTopicGridKeywordCollectionEditor(TopicGridSelection selectedTopics)
			: base(selectedTopics)
		{
			this.ImageList = D2HKeyword.GetImageList();
		}

		public override bool Populate()
		{
			if (!CheckPopulate()) return false;

			BeginUpdate();
			Nodes.Clear();

			D2HProject project = _gridSelection.Project;
			if (project != null && project.IsLoaded)
				foreach (D2HKeyword keyword in project.Keywords.GetSortedItems())
					AddKeyword(null, keyword);

			EndUpdate();
			_needPopulate = false;
			return true;
		}

		private void AddKeyword(TreeNode parent, D2HKeyword keyword)
		{
			TreeNode node = AddNode(parent, keyword);
			// Recurses so each keyword's children sit under its node, sorted at every level.
			foreach (D2HKeyword child in keyword.Children.GetSortedItems())
				AddKeyword(node, child);
		}
	}

	internal class D2HTopicGridGroupCollectionEditor : D2HTopicGridCollectionEditor<D2HGroup>
	{
		public D2HTopicGridGroupCollectionEditor(TopicGridSelection selectedTopics)
			: base(selectedTopics)
		{
			this.ImageList = D2HGroup.GetImageList();
		}

		public override bool Populate()
		{
			if (!CheckPopulate()) return false;

			BeginUpdate();
			Nodes.Clear();

			D2HProject project = _gridSelection.Project;
			if (project != null && project.IsLoaded)
				foreach (D2HGroup group in project.Groups.GetSortedItems())
					AddNode(null, group);

			EndUpdate();
			_needPopulate = false;
			return true;
		}
	}
}
