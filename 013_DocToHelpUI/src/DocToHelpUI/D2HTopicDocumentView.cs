/*
 * Shows the topics of one document as a tree, built by D2HSourceStructure.GetParent from each
 * topic's outline level. Setting Document also sets the inherited Project, which the other methods
 * read. PreviewTopic puts a new node at a chosen position: it removes the nodes that follow that
 * position, replays the earlier topics to rebuild the parent stack and level counters, places the
 * node, then rebuilds the rest. UpdateNodeInfo marks topics that have no document style, and
 * LoadTopics fills the tree from the project's document structure.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DocToHelpUI
{
    public class D2HTopicDocumentView : D2HTopicView
    {
        private D2HDocument _document;

        public D2HTopicDocumentView() : base() { }

        /// <summary>
        /// Gets or sets the current document.
        /// </summary>
        public D2HDocument Document
        {
            get { return _document; }
            set
            {
                // Keeps Project tied to the document's project, and clears it when the document is
                // cleared.
                _document = value;
                if (_document != null)
                    this.Project = _document.Project;
                else
                    this.Project = null;
            }
        }

        /// <summary>
        /// Project must be non-null, and order must not exceed the number of ordered topics,
        /// because the replay loop reads topics[i] for each i below order. For example, with 5
        /// topics and order 2, the nodes for topics 2 to 4 are removed, topics 0 and 1 are
        /// replayed, the node is placed, and topics 2 to 4 are recreated after it.
        /// </summary>
        public void PreviewTopic(TreeNode node, int order, int tryLevel)
        {
            D2HTopic[] topics = this.Project.Topics.GetOrderedItems(_document);
            TreeNode existingNode;
            for (int i = order; i < topics.Length; i++)
            {
                existingNode = this.FindNode(topics[i]);
                if (existingNode != null)
                    RemoveNode(existingNode);
            }
            int ch = 1; // current heading level
            int ol = 1; // current outline level
            TreeNode parent = null;
            // Parent stack that GetParent fills and reads across calls, together with ol and ch.
            // The stack has room for ten levels.
            TreeNode[] parents = new TreeNode[10];
            for (int i = 0; i < order; i++)
            {
                D2HTopic topic = topics[i];
                D2HStyle style = topic.DocumentStyle;
                TreeNode parentNode = this.FindNode(topic);
                int curOlLevel = (style != null && style.IsOutline) ? style.Level : -1;
                // The returned parent is discarded. The call is made only to move parents, ol and
                // ch to the state that follows topic i.
                D2HSourceStructure.GetParent<TreeNode>(parentNode, parents, curOlLevel, ref ol, ref ch);
            }

            parent = D2HSourceStructure.GetParent<TreeNode>(node, parents, tryLevel, ref ol, ref ch);
            if (parent != null)
                parent.Nodes.Add(node);
            else
                this.Nodes.Add(node);
            for (int i = order; i < topics.Length; i++)
            {
                D2HTopic topic = topics[i];
                D2HStyle style = topic.DocumentStyle;
                TreeNode newNode = CreateTopicNode(topic);
                // A topic whose style is missing or is not an outline style passes level -1 to
                // GetParent.
                int curOlLevel = (style != null && style.IsOutline) ? style.Level : -1;

                parent = D2HSourceStructure.GetParent<TreeNode>(newNode, parents, curOlLevel, ref ol, ref ch);
                if (parent != null)
                    parent.Nodes.Add(newNode);
                else
                    this.Nodes.Add(newNode);
            }
        }

        public override void UpdateNodeInfo(TreeNode node)
        {
            D2HTopic topic = node.Tag as D2HTopic;
            // Nodes that do not carry a topic fall back to the base formatting.
            if (topic == null)
            {
                base.UpdateNodeInfo(node);
                return;
            }

            D2HStyle style = topic.DocumentStyle;
            bool hasStyle = style != null;

            // A topic without a document style is drawn in red, and its text is prefixed with the
            // resource error mark.
            node.ForeColor = hasStyle ? this.ForeColor : Color.Red;
            node.ImageKey = node.SelectedImageKey = D2HTopic.ImageKey;
            string errorMark = hasStyle ? string.Empty : DocToHelpUI.Properties.Resources.sErrorStyleNotDefined;
            SetNodeText(node, errorMark + topic.Title);
            node.ToolTipText = node.Text;
            if (hasStyle)
            {
                // The tooltip adds a second line with a bullet and the style name, shown only when
                // a style exists.
                node.ToolTipText += String.Format("\r\n{0} {1}", '\u2022', style.Name);
            }
        }
        #region protected
        protected override void LoadTopics(D2HTopicView.ViewMode mode)
        {
            // Nothing loads until a document is assigned.
            if (_document == null)
                return;

            this.ShowNodeToolTips = true;
            TreeNodeCollection rootNode = this.Nodes;            
            // The document's entry is found by ID in the project's document structure, and its
            // topics become the root nodes.
            D2HDocumentStructureEntry entry = Project.Documents.Structure.GetDocumentEntry(_document.ID);
            LoadTopicsStructure(entry.Topics, rootNode);
        }
        #endregion
    }
}
