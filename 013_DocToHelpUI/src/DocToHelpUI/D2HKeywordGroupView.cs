/*
 * Shows a project's keyword hierarchy or its flat list of groups as a checkbox tree, and turns the
 * checked items to and from text such as "A+B,C". Populate rebuilds the nodes from the whole
 * project, or from one topic's assigned items when Topic is set. CreateNode records every node in
 * _dic, which lets FindNode, RemoveNode and RemoveGroup map an item back to its node. AddNew,
 * Remove and label editing change the project's collections and then raise GroupAdded,
 * GroupDeleted, GroupRenamed or IndexChanged. Setting Project or ShowKeywords repopulates at once,
 * while a new Topic only shows after the next Populate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using C1.Util;
using Decoder = C1.Util.Decoder;
using DD = System.Data;
using System.ComponentModel;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
    /// <summary>
    /// The checked items are exposed as the selection of IForD2HmlLinkForm, through SelectItem,
    /// SelectedItem and CurrentTagText.
    /// </summary>
    [ToolboxItem(false)]
    public class D2HKeywordGroupView : BaseTreeView, IForD2HmlLinkForm
    {
        /// <summary>
        /// Used as PathSeparator, so FullPath joins levels with it. GetCheckedItems replaces it
        /// with commas, and SetCheckedItems rebuilds paths with it, so that CheckItem's FullPath
        /// comparison matches.
        /// </summary>
        private string LevelSeparator = ((char)13).ToString(); // carriage return (0x0D)
        // if true, we're displaying keywords, otherwise we're displaying groups
        private bool _keywords = true;
        private D2HProject _project;
        private D2HTopic _topic;
        /// <summary>
        /// Maps each displayed item to its node and is filled only by CreateNode. Dictionary.Add
        /// throws on a duplicate key, so an item can have only one node until the map is cleared by
        /// Populate or CheckPopulate(true), or its entry is removed.
        /// </summary>
        private Dictionary<D2HGroup, TreeNode> _dic;
        
        public D2HKeywordGroupView()
        {
            CheckBoxes = true;
            PathSeparator = LevelSeparator;
            ImageList = D2HKeyword.GetImageList();
            // OwnerDrawText makes the control call OnDrawNode, where TreeNodeTextRender draws the
            // text.
            DrawMode = TreeViewDrawMode.OwnerDrawText;
            _dic = new Dictionary<D2HGroup, TreeNode>();
        }

        protected override void Dispose(bool disposing)
        {
            _project = null;
            base.Dispose(disposing);
        }

        // raised when a node is created
        public event TreeViewEventHandler NodeCreated;

        // raised when a group is added or removed from the project
        public event IndexEventHandler GroupAdded;
        public event IndexEventHandler GroupRenamed;
        public event IndexEventHandler GroupDeleted;

        // raised when the index changes (a keyword or map is indexed or unindexed)
        public event TopicEventHandler IndexChanged;

        // get/set project
        [DefaultValue((string)null)]
        public D2HProject Project
        {
            get { return _project; }
            set 
            {
                // Assigning a project rebuilds the tree straight away, even when the same project
                // is assigned again.
                _project = value;
                Populate();
            }
        }
        [DefaultValue((string)null)]
        public D2HTopic Topic
        {
            get { return _topic; }
            // No repopulate here; callers must call Populate after changing the topic.
            set { _topic = value; }
        }
        [DefaultValue(true)]
        public bool ShowKeywords
        {
            get { return _keywords; }
            set 
            {
                // The guard skips a rebuild when nothing changes. The image list is swapped before
                // Populate so that the image keys of the new nodes resolve against the matching
                // list.
                if (_keywords != value)
                {
                    _keywords = value;
                    ImageList = _keywords ? D2HKeyword.GetImageList() : D2HGroup.GetImageList();
                    Populate();
                }
            }
        }
        /// <summary>
        /// Builds "keyword=..." or "group=..." from the checked items after Decoder.SetEscape with
        /// '='. It returns an empty string when that escaped list is empty.
        /// </summary>
        public virtual string GetTarget()
        {
            StringBuilder sb = new StringBuilder();
			GetCheckedItems(this.Nodes, sb);
			string s = Decoder.SetEscape(sb.ToString(), '=');
			if ( s.Length > 0 )
				return string.Format("{0}={1}", _keywords ? "keyword" : "group", s);
			return string.Empty;
		}

        /// <summary>
        /// Gets list of the plus-separated items, like "keyword1+keyword2"; levels within an item are comma-separated
        /// </summary>
        /// <returns></returns>
        public virtual string GetCheckedItems()
        {
			StringBuilder sb = new StringBuilder();
			GetCheckedItems(this.Nodes, sb);
			return sb.ToString();
        }

        /// <summary>
        /// Sets checked items from the list of the plus-separated items, like "keyword1+keyword2"; levels within an item are comma-separated
        /// </summary>
        public void SetCheckedItems(string items)
        {
			// Null or empty input changes nothing; existing checks are kept. SelectItem clears
			// them first.
			if ( string.IsNullOrEmpty(items) )
				return;
			string[] entries = Decoder.SplitList(items, true);
			StringBuilder sb;
			string groupname;
			foreach ( string e in entries )
			{
				sb = new StringBuilder();
				// Each '+'-separated entry is split on commas into levels, and each level is
				// mapped back through GetOriginalName. Empty results are dropped and the rest are
				// rejoined with LevelSeparator. For example, "Parent,Child" becomes Parent, CR,
				// Child, which is the FullPath of the child node.
				string[] names = Decoder.Split(e, ',', true);
				foreach ( string n in names )
				{
					groupname = _keywords ? D2HKeyword.GetOriginalName(n) : D2HGroup.GetOriginalName(n);
					if ( groupname.Length > 0 )
					{
						if ( sb.Length > 0 )
							sb.Append(LevelSeparator);
						sb.Append(groupname);
					}
				}
				// The whole tree is searched for every entry.
				CheckItem(Nodes, sb.ToString());			
			}
        }

        // add a new keyword or group
        public bool AddNew(bool subItem)
        {
            TreeNode nodeNew = null;
            // By default the new node goes beside the selected node, or at the root when nothing
            // is selected.
            TreeNodeCollection nc = SelectedNode != null 
                ? GetParentCollection(SelectedNode) : Nodes;
            if (_keywords)
            {
                D2HKeyword selected = SelectedGroup as D2HKeyword;
                // With subItem and a selection, the selected keyword becomes the parent. Otherwise
                // the new keyword is a sibling of the selection (its Parent), or top-level when
                // nothing is selected.
                D2HKeyword parent = selected != null && subItem ? selected : (selected != null ? selected.Parent : null);
                D2HKeywordCollection kc = parent != null 
                    ? parent.Children : Project.Keywords;
                string name = kc.MakeUniqueName();
                D2HKeyword kNew = kc.Add(name);
                nodeNew = CreateNode(kNew);
                // Only here does the insertion target move into the selected node's children,
                // matching the collection chosen above.
                if (subItem && SelectedNode != null)
                    nc = SelectedNode.Nodes;
            }
            else
            {
                D2HGroupCollection gc = Project.Groups;
                string name = gc.MakeUniqueName();
                D2HGroup gNew = gc.Add(name);
                nodeNew = CreateNode(gNew);
            }
            // The node is inserted first rather than in sorted order. Editing starts at once so
            // the user can replace the generated unique name. The method always returns true.
            nc.Insert(0, nodeNew);
            SelectedNode = nodeNew;
            if (GroupAdded != null)
                GroupAdded(this, new IndexEventArgs(new D2HGroup[] { nodeNew.Tag as D2HGroup }));
            BeginEdit(nodeNew);
            return true;
        }

        public bool Remove(bool confirm)
        {
            bool removed = false;
            TreeNode node = SelectedNode;
            if (node != null)
            {
                D2HGroup group = (D2HGroup)node.Tag;
                // Items not owned by the author are refused with a warning, and nothing is
                // deleted.
                if (group != null && !group.IsAuthorItem)
                {
                    MessageBox.Show(Resources.sDeleteSharedItem, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                string msg = _keywords
                    ? string.Format(Resources.sRemoveKeywordPrompt, D2HKeyword.GetEscapedFullName(group as D2HKeyword))
                    : string.Format(Resources.sRemoveGroupPrompt, group.Name);
                // With confirm false, the prompt is skipped and the removal goes ahead.
                if (!confirm || MessageBox.Show(msg, Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Application.DoEvents();
                    BeginUpdate();

                    // get a copy of the topics indexed in this group 
                    // (and its children)... (we'll need it later to raise
                    // the IndexChanged event)
                    List<D2HTopic> list = GetTopicsToUpdate(group);
                    D2HTopic[] topics = new D2HTopic[list.Count];
                    list.CopyTo(topics);

                    // remove node and all its descendants
                    node = RemoveGroup(node);
                    
                    EndUpdate();
                    if (node != null)
                        SelectedNode = node;
                    removed = true;

                    // raise events
                    if (GroupDeleted != null)
                        GroupDeleted(this, new IndexEventArgs(new D2HGroup[] { group }));
                    // IndexChanged is raised only when at least one topic was indexed in the
                    // removed item or its descendants.
                    if (IndexChanged != null && topics.Length > 0)
                        IndexChanged(this, new TopicEventArgs(topics));
                }
            }
            return removed;
        }
        /// <summary>
        /// Collects the topics of the item's own index entries and then, for keywords, recurses
        /// into the children. Duplicates are not removed, so a topic indexed under both a parent
        /// and a child appears twice.
        /// </summary>
        List<D2HTopic> GetTopicsToUpdate(D2HGroup group)
        {
            List<D2HTopic> list = new List<D2HTopic>();
            foreach (D2HIndexEntry ie in group.Index)
            {
                list.Add(ie.Topic);
            }
            if (group is D2HKeyword)
            {
                foreach (D2HGroup child in (group as D2HKeyword).Children)
                {
                    list.AddRange(GetTopicsToUpdate(child));
                }
            }
            return list;
        }
        public void Rename()
        {
            if (CanRename())
                BeginEdit(SelectedNode);
        }
        public bool CanRemove()
        {
            return SelectedGroup != null;
        }
        public bool CanRename()
        {
            return SelectedGroup != null;
        }
        /// <summary>
        /// Nodes with no D2HGroup tag, or with a deleted group, are left untouched. The tooltip is
        /// "text: " followed by the singular resource when the count is 1. Any other count,
        /// including 0, is formatted into the plural resource.
        /// </summary>
        public static void RefreshNodeInfo(TreeNode node)
        {
            D2HGroup g = node.Tag as D2HGroup;
            if (g != null && !g.IsDeleted)
            {
				UIUtils.SetNodeText(node, g.Name);
                node.ForeColor = D2HTeam.GetItemColor(g);
                node.ImageKey = node.SelectedImageKey = g.GetImageKey();
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("{0}: ", node.Text);
                int count = g.Index.Count;
                if (count == 1)
                    sb.AppendFormat(Resources.sTopicIndexed);
                else
                    sb.AppendFormat(Resources.sTopicsIndexed, count);
                node.ToolTipText = sb.ToString();
            }
        }
        public override void UpdateNodeInfo(TreeNode node)
        {
            RefreshNodeInfo(node);
        }
        /// <summary>
        /// Null when nothing is selected or when the selected node's tag is not a D2HGroup.
        /// </summary>
        public D2HGroup SelectedGroup
        {
            get { return SelectedNode == null ? null : SelectedNode.Tag as D2HGroup; }
        }
        public void Copy()
        {
            if (SelectedNode != null)
            {
                // Puts link data for the selected node, built by D2HmlDragAndDrop, on the
                // clipboard.
                Clipboard.SetDataObject(
                    D2HmlDragAndDrop.AddLinksToDataObject(SelectedNode, new DataObject()));
            }
        }
        public string CurrentGroups { get { return GetCheckedItems(); } }
        
        #region ** events

        /// <summary>
        /// Matches the EventHandler signature and simply rebuilds the tree.
        /// </summary>
        void _populate(object sender, EventArgs e)
        {
            Populate();
        }

        // validate changes
        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            // Runs only if the edit was not already cancelled and LabelEdit is on. Items not owned
            // by the author cannot be renamed.
            if (!e.CancelEdit && LabelEdit)
            {
                D2HGroup group = e.Node.Tag as D2HGroup;
                if (group != null && !group.IsAuthorItem)
                {
                    MessageBox.Show(Resources.sEditSharedItem, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.CancelEdit = true;
                }
            }
            base.OnBeforeLabelEdit(e);
        }
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            // new label not null?
            if (e.Label != null)
            {
                // new label empty?
                string newLabel = e.Label.Trim();
                // A label that is blank after trimming is rejected with an error, and the old name
                // stays.
                if (newLabel.Length == 0)
                {
                    string s = _keywords ? Resources.sInvalidKeywordName : Resources.sInvalidGroupName;
                    MessageBox.Show(s, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.CancelEdit = true;
                }

                // no changes?
                else if (newLabel == e.Node.Text)
                {
                    e.CancelEdit = true;
                }

                // changes?
                else
                {
                    // Uniqueness is checked only when the name changes by more than letter case.
                    // Renaming "abc" to "ABC" therefore skips the lookup and cannot collide with
                    // itself.
                    D2HGroup g = e.Node.Tag as D2HGroup;

                    // check for unique names
                    if (string.Compare(newLabel, e.Node.Text, true) != 0)
                    {
                        // if editing keywords, make sure new name is unique
                        if (_keywords)
                        {
                            // Keyword names need only be unique among siblings: the same parent's
                            // children, or the top-level keywords.
                            D2HKeyword p = (g as D2HKeyword).Parent;
                            D2HKeywordCollection kc = p != null ? p.Children : Project.Keywords;
                            D2HKeyword k = kc.Find(newLabel);
                            if (k != null)
                            {
                                string kx = D2HKeyword.GetEscapedFullName(k);
                                string msg = string.Format(Resources.sKeywordMustBeUnique, kx);
                                MessageBox.Show(msg, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.CancelEdit = true;
                            }
                        }

                        // groups are always unique
                        else if (Project.Groups.Contains(newLabel))
                        {
                            string msg = string.Format(Resources.sGroupMustBeUnique, newLabel);
                            MessageBox.Show(msg, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            e.CancelEdit = true;
                        }
                    }

                    // save changes and raise event
                    if (!e.CancelEdit)
                    {
                        // The trimmed label is stored, and UpdateNodeInfo redraws the node's text,
                        // colour, image and tooltip from it.
                        g.Name = newLabel;
                        UpdateNodeInfo(e.Node);
                        if (GroupRenamed != null)
                            GroupRenamed(this, new IndexEventArgs(new D2HGroup[] { g }));
                    }
                }
            }
            base.OnAfterLabelEdit(e);
        }
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            // redraw node text to display authors in assorted colors
            TreeNodeTextRender.DrawNodeText(e);

            // continue to standard rendering
            base.OnDrawNode(e);
        }

        #endregion

        #region ** overrides

        public override bool Populate()
        {
            // The base CheckPopulate decides whether a rebuild is needed; when it says no, the
            // tree is left as it is.
            if (!CheckPopulate())
                return false;

            // validate
            WaitCursor wc = null;
			// The wait cursor is shown only when a MainForm is available.
			if ( MainForm != null )
				wc = new WaitCursor(MainForm, _keywords ? Resources.sPopulateKeywords : Resources.sPopulateGroups);
			try
			{
				// save selection
				D2HGroup selected = this.SelectedGroup;

				// clear and freeze view
				BeginUpdate();
				Nodes.Clear();
				_dic.Clear();

				// populate project
				if (Project != null && Project.IsLoaded)
				{
					// populate with keywords
					if (_keywords)
					{
						if (_topic == null)
						{ // all keywords
							// Top-level keywords in sorted order, each with its sorted descendants
							// built recursively.
							foreach (D2HKeyword k in Project.Keywords.GetSortedItems())
							{
								AddKeyword(k, Nodes);
							}
						}
						else
						{ // assigned keywords only
							// Only the keywords assigned to the topic are listed. AddKeyword also
							// creates any missing ancestors so the hierarchy still shows.
							foreach (D2HIndexEntry ie in _topic.Keywords.GetSortedItems())
							{
								AddKeyword(ie.Keyword);
							}
						}
					}

					// populate with groups
					else
					{
						if (_topic == null)
						{ // all groups
							foreach (D2HGroup g in Project.Groups.GetSortedItems())
							{
								Nodes.Add(CreateNode(g));
							}
						}
						else
						{ // assigned groups only
							foreach (D2HIndexEntry ie in _topic.Groups.GetSortedItems())
							{
								Nodes.Add(CreateNode(ie.Group));
							}
						}
					}
				}

				// expand and restore selected node
				CollapseAll();
				// FindNode looks in the freshly rebuilt _dic, so the previous selection comes back
				// only if the same item object is still displayed. Otherwise the first root node
				// is selected.
				TreeNode nodeToSelect = FindNode(selected);
				if (nodeToSelect == null && Nodes.Count > 0)
					nodeToSelect = Nodes[0];
				if (nodeToSelect != null)
				{
					SelectedNode = nodeToSelect;
					nodeToSelect.EnsureVisible();
				}
				else
				{
					// With an empty tree, listeners are still told, through a null node, that
					// nothing is selected.
					this.OnAfterSelect(new TreeViewEventArgs(null));
				}

				// and unfreeze view
				EndUpdate();
			}
			finally
			{
				if (wc != null)
					wc.Dispose();
			}

            // done
            _needPopulate = false;
            return true;
        }  
        /// <summary>
        /// Clears the node map whenever the base clears the nodes, so that the map never points at
        /// discarded nodes.
        /// </summary>
        protected override bool CheckPopulate(bool clearNodes)
        {
            bool populate = base.CheckPopulate(clearNodes);
            if (clearNodes)
                _dic.Clear();
            return populate;
        }
        /// <summary>
        /// A direct dictionary lookup. It returns null for tags that are not D2HGroup or that have
        /// no node.
        /// </summary>
        public override TreeNode FindNode(object tag)
        {
            D2HGroup group = tag as D2HGroup;
            if (group != null && _dic.ContainsKey(group))
                return _dic[group];
            return null;
        }
        /// <summary>
        /// Drops the map entry before the base removes the node.
        /// </summary>
        public override void RemoveNode(TreeNode node)
        {
            D2HGroup g = node.Tag as D2HGroup;
            if (g != null && _dic.ContainsKey(g))
                _dic.Remove(g);
            base.RemoveNode(node);
        }

        #endregion

        #region ** implementation

        /// <summary>
        /// Adds a keyword under its parent's node and first creates the parent recursively if it is
        /// not shown. For example, if only B, a child of A, is assigned, B's node is created, then
        /// A is added at the root, and then B is attached under A.
        /// </summary>
        void AddKeyword(D2HKeyword keyword)
        {
            // make sure parent exists (in case it is not in the same collection)
            TreeNode nodeNew = CreateNode(keyword);
            D2HKeyword parent = keyword.Parent;
            if (parent == null)
            {
                Nodes.Add(nodeNew);
            }
            else
            {
                if (!_dic.ContainsKey(parent))
                    AddKeyword(parent);
                TreeNode nodeParent = _dic[parent];
                nodeParent.Nodes.Add(nodeNew);
            }
        }
        /// <summary>
        /// Builds the subtree depth-first: the children are attached to the new node before it
        /// joins the given collection.
        /// </summary>
        void AddKeyword(D2HKeyword keyword, TreeNodeCollection nodes)
        {
            TreeNode nodeNew = CreateNode(keyword);
            foreach (D2HKeyword child in keyword.Children.GetSortedItems())
            {
                AddKeyword(child, nodeNew.Nodes);
            }
            nodes.Add(nodeNew);
        }
        TreeNode RemoveGroup(TreeNode node)
        {
            // remove all children
            TreeNode nextSelect = null;
            TreeNodeCollection nc = node.Nodes;
            // Children are removed from last to first so the indices stay valid while the
            // collection shrinks. Because removal is post-order, descendants are deleted from the
            // project before their parent.
            for (int i = nc.Count - 1; i >= 0; i-- )
            {
                nextSelect = RemoveGroup(nc[i]);
            }

            // get group
            D2HGroup group = node.Tag as D2HGroup;

            // remove node
            if (node.IsSelected)
                nextSelect = node.NextNode != null ? node.NextNode : node.PrevNode;
            // If the removed node was selected, the next sibling, or else the previous one, is
            // chosen for the new selection.
            node.Remove();
            if (_dic.ContainsKey(group))
                _dic.Remove(group);
            if (nextSelect != null)
                this.SelectedNode = nextSelect;

            // delete group
            if (!group.IsDeleted)
            {
                if (_keywords)
                {

                    // A keyword is deleted from its parent's Children, or from the project's
                    // top-level list when it has no parent.
                    D2HKeyword k = group as D2HKeyword;
                    if (k.Parent == null)
                    {
                        Project.Keywords.Delete(k);
                    }
                    else
                    {
                        k.Parent.Children.Delete(k);
                    }
                }
                else
                {
                    Project.Groups.Delete(group);
                }
            }

            // done
            return nextSelect;
        }
        /// <summary>
        /// Registers the node in _dic, fills its display through UpdateNodeInfo, and raises
        /// NodeCreated before the node is inserted anywhere. Creating a second node for the same
        /// item throws.
        /// </summary>
        public TreeNode CreateNode(D2HGroup g)
        {
            TreeNode node = new TreeNode(g.Name);
            node.Tag = g;
            _dic.Add(g, node);
            this.UpdateNodeInfo(node);
            if (NodeCreated != null)
                NodeCreated(this, new TreeViewEventArgs(node));
            return node;
        }
        /// <summary>
        /// Compares trimmed FullPath values without regard to case, across the whole tree. Every
        /// match is checked and selected in turn, so the last match ends up selected.
        /// </summary>
        protected void CheckItem(TreeNodeCollection nodes, string item)
        {
            foreach (TreeNode node in nodes)
            {
				if ( string.Compare(node.FullPath.Trim(), item.Trim(), true) == 0 )
                {
                    node.Checked = true;
                    this.SelectedNode = node;
                }
                CheckItem(node.Nodes, item);
            }
        }
        /// <summary>
        /// Walks the tree in pre-order and joins checked entries with '+'. Each entry is the
        /// escaped FullPath with its level separators replaced by commas. For example, a checked
        /// root A and its checked child B give "A+A,B", before any escaping.
        /// </summary>
        protected void GetCheckedItems(TreeNodeCollection nodes, StringBuilder sb)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    if (sb.Length > 0)
                        sb.Append('+');
					string entry = _keywords ? D2HKeyword.GetEscapedName(node.FullPath) : D2HGroup.GetEscapedName(node.FullPath);
					entry = entry.Replace(LevelSeparator, ','.ToString());
					sb.Append(entry);
                }
                GetCheckedItems(node.Nodes, sb);
            }
        }
        /// <summary>
        /// Clears every check mark in the subtree recursively.
        /// </summary>
        protected void UncheckNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    node.Checked = false;
                }
                UncheckNodes(node.Nodes);
            }
        }

        #endregion  // implementation
		
		#region ** IForD2HmlLinkForm

		public Control ThisControl
		{
			get { return this; }
		}
		/// <summary>
		/// All checks are cleared first. A null or non-string object therefore leaves the tree
		/// fully unchecked, because the string conversion gives null and SetCheckedItems returns
		/// early.
		/// </summary>
		public void SelectItem(object obj, bool savePosition)
		{
			UncheckNodes(Nodes);
			if ( obj == null )
				return;
			SetCheckedItems(obj as string);
		}
		/// <summary>
		/// Returns the same checked-items string as CurrentTagText.
		/// </summary>
		public object SelectedItem
		{
			get { return this.CurrentGroups; }
		}
		public string CurrentTagText
		{
			get { return this.GetCheckedItems(); }
		}
		/// <summary>
		/// This view has no document text, so the value is always empty.
		/// </summary>
		public string CurrentDocText
		{
			get { return string.Empty;}
		}
		#endregion
	}
}
