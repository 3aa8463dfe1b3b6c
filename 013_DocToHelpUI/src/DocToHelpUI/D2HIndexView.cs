/*
 * A tree view that lists the topics indexed under one D2HGroup, with one root node per index entry
 * and the entry stored in the node's Tag. Assigning Group rebuilds the nodes through Populate.
 * Index, Unindex, Paste and drag-and-drop change _group.Index, then refresh the tree or remove a
 * node, raise IndexChanged for the group and call the project's SaveChanges. Topics are added only
 * where CanIndex passes, and CanIndex also refuses while the main form's IsBuilding flag is set.
 * Node text is owner-drawn by TreeNodeTextRender, and icons come from one static image list keyed
 * by association type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
    [ToolboxItem(false)]
    public class D2HIndexView : BaseTreeView
    {
        private D2HGroup _group = null;
        /// <summary>
        /// Shared by every instance and built lazily on the first GetImageList call.
        /// </summary>
        static private ImageList _images = null;

        public D2HIndexView()
        {
            AllowDrop = true;

            ImageList = GetImageList();
            // With OwnerDrawText, node text is painted in OnDrawNode through TreeNodeTextRender.
            DrawMode = TreeViewDrawMode.OwnerDrawText;
        }

        #region Events

        public event IndexEventHandler IndexChanged;

        #endregion

        #region Public Members

        public D2HIndexEntry SelectedEntry
        {
            get
            {
                if (SelectedNode == null)
                    return null;

                return SelectedNode.Tag as D2HIndexEntry;
            }
        }

        public D2HTopic SelectedTopic
        {
            get
            {
                if (SelectedNode == null)
                    return null;

                return ((D2HIndexEntry)SelectedNode.Tag).Topic;
            }
        }

        public bool CanUnindex
        {
            get
            {
                return (SelectedEntry != null && !IsBuilding);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public D2HGroup Group
        {
            get { return _group; }
            // The tree is rebuilt on every assignment, even when the same group is assigned again.
            set { _group = value; Populate(); }
        }

        public bool CanIndex(D2HTopic topic)
        {
            // A topic that is already in the group's index cannot be indexed a second time.
            return (_group != null && topic != null && !_group.Index.Contains(topic) && !IsBuilding);
        }

        public bool CanIndex(D2HTopic[] topics)
        {
            if (_group == null || topics == null || IsBuilding)
                return false;

            // Returns true as soon as any one topic qualifies, so an array holding one
            // already-indexed topic and one new topic gives true. An empty array gives false.
            for (int i = 0; i < topics.Length; i++)
            {
                if (CanIndex(topics[i]))
                    return true;
            }

            return false;
        }

        public bool Index(D2HTopic[] topics)
        {
            if (topics != null && topics.Length > 0)
            {
                // A group that is not an author item and is Auto is refused with a warning.
                // D2HKeyword groups get their own message text.
                if (!_group.IsAuthorItem && _group.Auto)
                {
                    string msg = _group is D2HKeyword ? Properties.Resources.sIndexSharedKeyword : Properties.Resources.sIndexSharedGroup;
                    MessageBox.Show(msg, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Topics that fail CanIndex, such as nulls or topics already indexed, are skipped
                // without notice.
                for (int i = 0; i < topics.Length; i++)
                {
                    if (CanIndex(topics[i]))
                        _group.Index.Add(topics[i]);
                }

                // The whole tree is rebuilt instead of inserting nodes, so the order from
                // GetSortedItems is kept.
                Populate();

                // raise event
                if (IndexChanged != null)
                    IndexChanged(this, new IndexEventArgs(new D2HGroup[] { _group }));

                _group.Project.SaveChanges();
                return true;
            }

            return false;
        }

        public bool Index(D2HTopic topic)
        {
            // Checking here first means a topic that cannot be indexed returns false before the
            // shared-group warning can appear.
            if (!CanIndex(topic))
                return false;

            return Index(new D2HTopic[] { topic });
        }

        public bool Unindex()
        {
            if (!CanUnindex)
                return false;

            // Entries that are not author items cannot be removed. The warning names the topic's
            // title.
            if (SelectedEntry != null && !SelectedEntry.IsAuthorItem)
            {
                string msg = String.Format(Properties.Resources.sUnindexSharedItem, SelectedEntry.Topic.Title);
                MessageBox.Show(msg, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The entry is deleted from the index first. Only its node is then removed, so no full
            // repopulate is needed.
            _group.Index.Delete(SelectedEntry);
            RemoveNode(SelectedNode);

            // raise event
            if (IndexChanged != null)
                IndexChanged(this, new IndexEventArgs(new D2HGroup[] { _group }));

            _group.Project.SaveChanges();
            return true;
        }

        public bool CanPaste()
        {
            if (_group == null || IsBuilding)
                return false;

            // Returns false when the clipboard holds no topics, because CanIndex returns false for
            // a null array.
            return CanIndex(D2HTopicCollection.GetTopicsFromClipboard(_group.Project));
        }

        public void Paste()
        {
            // The clipboard is read twice: once inside CanPaste and again to get the topics to
            // index.
            if (CanPaste())
                Index(D2HTopicCollection.GetTopicsFromClipboard(_group.Project));
        }

        public void Copy()
        {
            D2HIndexEntry entry = SelectedEntry;
            if (entry != null && entry.Topic != null)
            {
                // The selected topic's links are placed on the clipboard in a new DataObject.
                System.Windows.Forms.Clipboard.SetDataObject(
                    D2HmlDragAndDrop.AddLinksToDataObject(entry.Topic, new DataObject()));
            }
        }

        #endregion

        #region Internal Members

        internal bool IsBuilding
        {
            get { return MainForm != null && MainForm.IsBuilding; }
        }

        #endregion

        #region Event Overrides

        protected override void OnDragEnter(DragEventArgs e)
        {
            // When there is no group or a build is running, e.Effect is left as the caller set it.
            if (_group != null && !IsBuilding)
            {
                bool topicOk = false;
                // The effect is Copy only if the payload is a single topic or a topic array and at
                // least one topic can be indexed. Any other payload gives None.
                if (e.Data.GetDataPresent(typeof(D2HTopic)))
                    topicOk = this.CanIndex((D2HTopic)e.Data.GetData(typeof(D2HTopic)));
                else if (e.Data.GetDataPresent(typeof(D2HTopic[])))
                    topicOk = this.CanIndex((D2HTopic[])e.Data.GetData(typeof(D2HTopic[])));

                if (topicOk)
                    e.Effect = System.Windows.Forms.DragDropEffects.Copy;
                else
                    e.Effect = System.Windows.Forms.DragDropEffects.None;
            }

            base.OnDragEnter(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            if (!IsBuilding)
            {
                // Index runs its own checks again, so a drop that was not allowed at drag-enter
                // adds nothing.
                if (e.Data.GetDataPresent(typeof(D2HTopic)))
                {
                    this.Index((D2HTopic)e.Data.GetData(typeof(D2HTopic)));
                }
                else if (e.Data.GetDataPresent(typeof(D2HTopic[])))
                {
                    this.Index((D2HTopic[])e.Data.GetData(typeof(D2HTopic[])));
                }
            }

            base.OnDragDrop(e);
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            TreeNodeTextRender.DrawNodeText(e);
            base.OnDrawNode(e);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The keys must equal the AssociationType names, and those names plus the
        /// D2HTopic.ImageKeyDeleted suffix, because UpdateNodeInfo builds ImageKey from them.
        /// </summary>
        public static ImageList GetImageList()
        {
            if (_images == null)
            {
                // setup image list
                _images = new ImageList();
                _images.ColorDepth = ColorDepth.Depth32Bit;

                ImageList.ImageCollection c = _images.Images;
                c.Add("User", Properties.Resources.AssocUser);
                c.Add("ParagraphStyle", Properties.Resources.AssocParagraphStyle);
                c.Add("CharacterStyle", Properties.Resources.assoc_char_style_16x16);
                c.Add("Script", Properties.Resources.AssocScript);
                c.Add("XEField", Properties.Resources.AssocXEField);
                c.Add("UserDeleted", Properties.Resources.assoc_user_deleted_16x16);
                c.Add("ParagraphStyleDeleted", Properties.Resources.assoc_paragraph_style_deleted_16x16);
                c.Add("CharacterStyleDeleted", Properties.Resources.assoc_char_style_deleted_16x16);
                c.Add("ScriptDeleted", Properties.Resources.assoc_script_deleted_16x16);
                c.Add("XEFieldDeleted", Properties.Resources.assoc_xefield_deleted_16x16);
            }

            return _images;
        }

        public override bool Populate()
        {
            // When CheckPopulate fails, nothing is rebuilt and _needPopulate keeps its value.
            if (!CheckPopulate())
                return false;

            BeginUpdate();
            Nodes.Clear();

            if (_group != null)
            {
                foreach (D2HIndexEntry entry in _group.Index.GetSortedItems())
                    Nodes.Add(CreateNode(entry));
            }

            ExpandAll();
            EndUpdate();

            _needPopulate = false;
            // Raising AfterSelect with a null node lets listeners refresh any state that depends
            // on the selection after the nodes are replaced.
            base.OnAfterSelect(new TreeViewEventArgs(null));
            return true;
        }

        private TreeNode CreateNode(D2HIndexEntry entry)
        {
            TreeNode node = new TreeNode();
            node.Tag = entry;
            UpdateNodeInfo(node);

            return node;
        }

        // update individual node text
        public override void UpdateNodeInfo(TreeNode node)
        {
            D2HIndexEntry entry = node.Tag as D2HIndexEntry;
            D2HTopic topic = entry.Topic;

            // A topic that has been deleted has its node removed instead of updated, and nothing
            // else is set on the node.
            if (topic.IsDeleted)
            {
                RemoveNode(node);
                return;
            }

            bool styleDefined = (topic.DocumentStyle != null);

            // A topic with no DocumentStyle is shown in red, and its text gets the
            // style-not-defined error prefix.
            node.ForeColor = styleDefined ? D2HTeam.GetItemColor(entry) : Color.Red;
            string error = styleDefined ? string.Empty : Properties.Resources.sErrorStyleNotDefined;

            SetNodeText(node, error + topic.ToolTipText);
            // The tooltip repeats the full node text, including any error prefix.
            node.ToolTipText = node.Text;

            // if not in document, mark as possible deleted
            if (topic.Order == -1)
                node.ImageKey = node.SelectedImageKey = entry.AssociationType + D2HTopic.ImageKeyDeleted;
            else
                node.ImageKey = node.SelectedImageKey = entry.AssociationType.ToString();
        }

        #endregion
    }
}
