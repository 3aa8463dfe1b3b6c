/*
 * Shows a project's topics and documents as a tree in one of three arrangements, and rebuilds the
 * whole tree when the project or the arrangement is set. Every rebuild runs through Populate,
 * ShowTopics and LoadTopics. These clear the nodes, refill them from the project's document
 * structure and then reselect the topic that was selected before. A dictionary from topic to node
 * is filled as topic nodes are created and emptied on every clear or removal, so topic lookups
 * never walk the tree. Two context menus switch the arrangement and expand or collapse the tree,
 * and a derived relations view adds relation details and copy, paste and open commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using C1.Win.C1Editor;
using C1.Win.C1SpellChecker;

namespace DocToHelpUI
{
	public class D2HTopicView : BaseTreeView, IForD2HmlLinkForm
	{
		private D2HProject _project;
		/// <summary>
		/// Maps each shown topic to its one node. CreateTopicNode adds with Dictionary.Add, which
		/// throws if a topic is added twice before the map is cleared, so one fill must create each
		/// topic's node at most once.
		/// </summary>
		private Dictionary<D2HTopic, TreeNode> _dic;
		/// <summary>
		/// Shared by every instance and built once, on first use, by GetImageList.
		/// </summary>
		private static ImageList _images;

		public enum ViewMode
		{
			Alphabetical,
			ByDocument,
			Structure
		}

		private ViewMode _viewMode = ViewMode.ByDocument;

		/// <summary>
		/// Read only when topic nodes are created. Its setter does not refill the tree, so a change
		/// takes effect on the next Populate.
		/// </summary>
		private bool _showGlossaryTopics = true;

		public D2HTopicView()
		{
			ContextMenuStrip = new TopicViewMenuStrip();
			ImageList = GetImageList();
			DrawMode = TreeViewDrawMode.OwnerDrawText;
			_dic = new Dictionary<D2HTopic, TreeNode>();
		}

		protected override void Dispose( bool disposing)
		{
			_project = null;
			base.Dispose(disposing);
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseContextMenuStrip
		{
			get
			{
				return  ContextMenuStrip != null;
			}
			set
			{
				// Exactly one of the two menu kinds is set at a time. Asking for the kind already
				// in use keeps the existing menu instead of building a new one.
				if (value == UseContextMenuStrip)
					return;
				if (value)
				{
					ContextMenu = null;
					ContextMenuStrip = new TopicViewMenuStrip();
				}
				else
				{
					ContextMenu = new TopicViewMenu();
					ContextMenuStrip = null;
				}
			}
		}

		[DefaultValue(null)]
		public D2HProject Project
		{
			get 
			{
				return _project;
			}
			set 
			{
				// Only a different project triggers a refill; setting the same one again keeps the
				// tree as it is.
				if (_project != value)
				{
					_project = value;
					Populate();
				}
			}
		}

		public ViewMode TopisViewMode
		{
			get 
			{
				return _viewMode;
			}
			set 
			{
				// Unlike Project, this refills even when the mode is unchanged.
				_viewMode = value;
				Populate();
			}
		}

		[DefaultValue(true)]
		public bool ShowGlossaryTopics
		{
			get 
			{
				return _showGlossaryTopics;
			}
			set 
			{
				_showGlossaryTopics = value;
			}
		}

		public D2HTopic SelectedTopic
		{
			get 
			{
				if (SelectedNode != null)
				{
					return SelectedNode.Tag as D2HTopic;
				}
				return null;
			}
		}

		public bool SelectTopic(string topicTitle, string documentName)
		{
			return SelectTopic(Nodes, topicTitle, documentName);
		}

		public void SelectTopic(int topicId)
		{
			// Passes first as false, so an id whose Find result is null selects nothing and leaves
			// the selection as it is.
			SelectTopic(Project.Topics.Find(topicId), false);
		}

		public bool SelectTopic(D2HTopic topic, bool first)
		{
			// The node is looked up in the topic map. With first set, a topic that is null or not
			// shown falls back to the first root node, so a rebuild still leaves something
			// selected when the tree has nodes.
			TreeNode node = null;
			if (topic != null)
			{
				node = GetTopicNode(topic);
			}
			if (node == null)
			{
				if (first && Nodes.Count > 0)
				{
					node = this.Nodes[0];
				}
			}
			if (node == null)
			{
				return false;
			}

			SelectedNode = node;
			// Expands ancestors and scrolls, which matters because ShowTopics collapses everything
			// before reselecting.
			node.EnsureVisible();

			return true;
		}

		public string GetTopic()
		{
			if (SelectedNode != null)
			{
				D2HTopic topic = SelectedNode.Tag as D2HTopic;
				if (topic != null)
				{
					return topic.Title;
				}
			}
			return string.Empty;
		}

		public string GetDocument()
		{
			if (SelectedNode != null)
			{
				D2HTopic topic = SelectedNode.Tag as D2HTopic;
				if (topic != null)
				{
					// A topic node reports the name of its owning document, a document node its
					// own name, and any other node an empty string.
					return topic.Document.Name;
				}
				D2HDocument doc = SelectedNode.Tag as D2HDocument;
				if (doc != null)
				{
					return doc.Name;
				}
			}
			return string.Empty;
		}

		public virtual void ShowAlphabetical()
		{
			ShowTopics(ViewMode.Alphabetical);
		}

		public virtual void ShowByDocument()
		{
			ShowTopics(ViewMode.ByDocument);
		}

		public virtual void ShowStructure()
		{
			ShowTopics(ViewMode.Structure);
		}

		public virtual D2HTopic CurrentTopic
		{
			get
			{
				return SelectedTopic;
			}
		}
		public virtual D2HDocument CurrentDocument
		{
			get
			{
				D2HTopic t = SelectedTopic;
				if (t != null)
				{
					return t.Document;
				}
				// Without a topic, a selected document node gives its own document; any other tag
				// gives null.
				return SelectedNode == null ? null : (SelectedNode.Tag as D2HDocument);
			}
		}

		private void _populate(Object sender, EventArgs e)
		{
			Populate();
		}

		/// <summary>
		/// Refreshes colour, image, tooltip and text of the nodes for the changed topics. Topics
		/// not currently shown have no map entry and are skipped.
		/// </summary>
		private void UpdateTopicNode(Object sender, TopicEventArgs e)
		{
			foreach (D2HTopic t in e.Topics)
			{
				TreeNode node = GetTopicNode(t);
				if (node != null)
					UpdateNodeInfo(node);
			}
		}

		public override bool Populate()
		{
			if (!CheckPopulate())
			{
				// A hidden tree fills when shown: till then no topic (maybe a closed project's, which Mono keeps
				// selected after Nodes.Clear) stays selected.
				SelectedNode = null;
				return false;
			}

			// Any value outside the three named arms falls to the by-document arrangement, which
			// is also the field's initial value.
			switch (_viewMode)
			{
				case ViewMode.Alphabetical:
					ShowAlphabetical();
					break;
				case ViewMode.Structure:
					ShowStructure();
					break;
				default:
					ShowByDocument();
					break;
			}
			// Clears the pending-fill flag after a successful fill.
			_needPopulate = false;
			return true;
		}

		protected override bool CheckPopulate(bool clearNodes)
		{
			bool ok = base.CheckPopulate(clearNodes);
			// Map entries must go with the nodes, or GetTopicNode would hand back nodes no longer
			// in the tree.
			if (clearNodes)
				_dic.Clear();
			return ok;
		}

		public override TreeNode FindNode(object tag)
		{
			// Topic tags resolve through the map without a tree walk; any other tag uses the base
			// search.
			D2HTopic topic = tag as D2HTopic;
			if (topic != null)
			{
				return GetTopicNode(topic);
			}

			return base.FindNode(tag);
		}

		public override void RemoveNode(TreeNode node)
		{
			// Unmaps the node and all its descendants first, while they are still reachable
			// through the subtree.
			PrepareRemove(node);
			base.RemoveNode(node);
		}

		public override void UpdateNodeInfo(TreeNode node)
		{
			// A topic whose DocumentStyle is null is drawn red, and its tooltip and text get the
			// style-missing message as a prefix. In alphabetical mode the label is built from the
			// node's tooltip text rather than the title.
			if (node.Tag is D2HTopic)
			{
				D2HTopic topic = node.Tag as D2HTopic;
				bool styleDefined = topic.DocumentStyle != null;
				node.ForeColor = styleDefined ? D2HTeam.GetItemColor(topic) : Color.Red;
				node.ImageKey = node.SelectedImageKey = D2HTopic.ImageKey;
				string toolTip = styleDefined ? string.Empty : Properties.Resources.sErrorStyleNotDefined;
                node.ToolTipText = toolTip + topic.ToolTipText;
				SetNodeText( node, toolTip + (TopisViewMode == ViewMode.Alphabetical? node.ToolTipText : topic.Title));
			}
			else if (node.Tag is D2HDocument)
			{
				D2HDocument doc = node.Tag as D2HDocument;
				// node.Text here is the document's FileTitle, set by CreateDocumentNode, so the
				// tooltip repeats the label.
				node.ToolTipText = node.Text;
				node.ForeColor = D2HTeam.GetItemColor(doc);
				node.ImageKey = node.SelectedImageKey = doc.GetImageKey();
			}
		}

		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			// DrawMode is OwnerDrawText, set in the constructor, so the text is painted by
			// TreeNodeTextRender.
			TreeNodeTextRender.DrawNodeText(e);
			base.OnDrawNode(e);
		}

		protected virtual void ShowTopics(ViewMode mode)
		{
			WaitCursor waitCursor = null;
			// The wait cursor needs a main form. Without one the rebuild runs with no cursor
			// change, and the finally block disposes only a cursor that was created.
			if (MainForm != null)
			{
				waitCursor = new WaitCursor(MainForm, Properties.Resources.sPopulateTopics);
			}
			try 
			{
				_viewMode = mode;
				// Captured before Nodes.Clear, since the selected node is gone afterwards. A
				// deleted topic comes back as null, so the selection falls back to the first node.
				D2HTopic topic = GetSelectedTopic();
				BeginUpdate();
				Nodes.Clear();
				_dic.Clear();
				// A project that is null or not loaded leaves the tree empty.
				if (Project != null && Project.IsLoaded)
				{
					LoadTopics(mode);
				}
				CollapseAll();
				// If neither the old topic nor a first node can be selected, AfterSelect is raised
				// with a null node so listeners see the empty selection.
				if (!SelectTopic(topic, true))
				{
					OnAfterSelect(new TreeViewEventArgs(null));
				}
				EndUpdate();
			}
			finally
			{
				if (waitCursor != null)
				{
					waitCursor.Dispose();
				}
			}
		}

		protected virtual void LoadTopics(ViewMode mode)
		{
			switch (mode)
			{
				case ViewMode.Alphabetical:
				{
					ShowNodeToolTips = false;
					// Builds a flat list in the order of Structure.List. ShowTopic drops topics
					// with a negative Order and, when they are hidden, glossary topics. Tooltips
					// are off here and in by-document mode and on only in structure mode.
					foreach (D2HTopicStructureEntry s in Project.Documents.Structure.List)
					{
						if (ShowTopic(s.Topic))
						{
							Nodes.Add(CreateTopicNode(s.Topic));
						}
					}
					break;
				}
				case ViewMode.ByDocument:
				{
					ShowNodeToolTips = false;
					// One bold font is made per fill and shared by all document nodes.
					Font docFont = new Font(Font, FontStyle.Bold);
					LoadDocumentsStructure(Project.Documents.Structure.Hierarchy, docFont, Nodes);
					break;
				}
				case ViewMode.Structure:
				{
					ShowNodeToolTips = true;
					LoadTopicsStructure(Project.Documents.Structure.GetRootTopics(), Nodes);
					break;
				}
			}
		}

		/// <summary>
		/// Called only for the alphabetical list; the other modes test only the glossary flag.
		/// Example: a topic with Order -1 is hidden even while glossary topics are shown.
		/// </summary>
		protected virtual bool ShowTopic(D2HTopic topic)
		{
			return topic.Order > -1 && (_showGlossaryTopics || !topic.IsGlossary);
		}

		private bool SelectTopic(TreeNodeCollection nodes, string topicTitle, string documentName)
		{
			foreach (TreeNode node in nodes)
			{
				D2HTopic t = node.Tag as D2HTopic;
				if (t != null)
				{
					// Titles compare case-insensitively. The document name matches when the file
					// name ends with it, ignoring case: "intro.docx" matches a FileName ending in
					// "Intro.DOCX". An empty name matches any document.
					if (String.Compare(t.Title, topicTitle, true) == 0 && 
						(String.IsNullOrEmpty(documentName) || t.Document.FileName.ToLower().EndsWith(documentName.ToLower())))
					{
						SelectedNode  = node;
						return true;
					}
				}
				else if (string.IsNullOrEmpty(topicTitle))
				{
					// With no title given, document nodes match by the same file-name suffix test.
					D2HDocument doc = node.Tag as D2HDocument;
					if (doc != null && doc.FileName.ToLower().EndsWith(documentName.ToLower()))
					{
						SelectedNode  = node;
						return true;
					}

				}

				// The search is depth first: each node's children are searched before its next
				// sibling, and the first match wins.
				if (SelectTopic(node.Nodes, topicTitle, documentName))
				{
					return true;
				}
			}
			return false;
		}

		private void PrepareRemove(TreeNode node)
		{
			D2HTopic t = node.Tag as D2HTopic;
			if (t != null)
			{
				if (_dic.ContainsKey(t))
				{
					_dic.Remove(t);
				}
			}
			for (int i = 0; i < node.Nodes.Count; i++)
			{
				PrepareRemove(node.Nodes[i]);
			}
		}

		private TreeNode GetTopicNode(D2HTopic topic)
		{
			return _dic.ContainsKey(topic) ? _dic[topic] : null;
		}

		private D2HTopic GetSelectedTopic()
		{
			D2HTopic topic = SelectedTopic;
			// Deleted topics count as no selection, so a rebuild does not try to reselect them.
			return topic == null || topic.IsDeleted ? null : topic;
		}

		private void LoadDocumentsStructure(List<D2HDocumentStructureEntry> list, Font font, TreeNodeCollection nodes)
		{
			foreach (D2HDocumentStructureEntry entry in list)
			{
				// Child documents are added to the same collection as their parent. The document
				// hierarchy therefore shows as one flat level of document nodes, in hierarchy
				// order.
				TreeNode node = CreateDocumentNode(entry.Document, font);
				LoadTopicList(entry, node.Nodes);
				nodes.Add(node);
				if (entry.Children != null)
				{
					LoadDocumentsStructure(entry.Children, font, nodes);
				}
			}
		}

		private void LoadTopicList(D2HDocumentStructureEntry entry, TreeNodeCollection nodes)
		{
			// Every topic of a document, nested or not, becomes a direct child of its document
			// node. A hidden glossary topic's children are still walked.
			foreach (D2HTopicStructureEntry ee in entry.Topics)
			{
				if (_showGlossaryTopics || !ee.Topic.IsGlossary)
				{
					TreeNode child = CreateTopicNode(ee.Topic);
					nodes.Add(child);
				}
				if (ee.Children != null)
				{
					LoadTopicList(ee, nodes);
				}
			}			
		}

		private void LoadTopicList(D2HTopicStructureEntry parent, TreeNodeCollection nodes)
		{
			foreach (D2HTopicStructureEntry ee in parent.Children)
			{
				// Child entries that belong to another document, and everything beneath them, are
				// skipped here.
				if (ee.Document == parent.Document)
				{
					if (_showGlossaryTopics || !ee.Topic.IsGlossary)
					{
						TreeNode child = CreateTopicNode(ee.Topic);
						nodes.Add(child);
					}

					if (ee.Children != null)
					{
						LoadTopicList(ee, nodes);
					}
				}
			}			
		}

		protected void LoadTopicsStructure(List<D2HTopicStructureEntry> list, TreeNodeCollection nodes)
		{
			TreeNodeCollection children;
			foreach (D2HTopicStructureEntry entry in list)
			{
				TreeNode child;
				// A hidden glossary topic's children are attached to its parent's collection
				// instead, so they stay in the tree one level up.
				if (_showGlossaryTopics || !entry.Topic.IsGlossary)
				{
					child = CreateTopicNode(entry.Topic);
					nodes.Add(child);
					children = child.Nodes;
				}
				else
					children = nodes;

				if (entry.Children != null)
				{
					LoadTopicsStructure(entry.Children, children);
				}
			}
		}

		private TreeNode CreateDocumentNode(D2HDocument document, Font font)
		{
			TreeNode node = new TreeNode(document.FileTitle);
			node.Tag = document;
			node.NodeFont = font;
			UpdateNodeInfo(node);
			return node;
		}

		protected TreeNode CreateTopicNode(D2HTopic topic)
		{
			// Every topic node is created here, which keeps the map in step with the tree.
			TreeNode node = new TreeNode(topic.Title);
			node.Tag = topic;
			_dic.Add(topic, node);
			UpdateNodeInfo(node);
			return node;
		}

		internal static D2HLinkTag GetAutoOrFirstLinkTag(D2HTopic topic)
		{
			if (topic == null)
			{
				return null;
			}

			D2HLinkTag autoTag = null;
			D2HLinkTag firstTag = null;
			// Internal and deleted tags are ignored. The first auto tag wins, else the first
			// remaining tag, else null. Example: tags [internal, A, B(auto)] give B, and [A, C]
			// give A.
			foreach (D2HLinkTag tag in topic.LinkTags)
			{
				if (!tag.IsInternal && !tag.IsDeleted)
				{
					if (firstTag == null)
					{
						firstTag = tag;
					}
					if (autoTag == null && tag.Auto)
					{
						autoTag = tag;
					}
				}
			}
			return autoTag ?? firstTag;
		}

		#region IForD2HmlLinkForm Members

		public Control ThisControl
		{
			get { return this; }
		}

		public virtual string CurrentTagText
		{
			get { return (SelectedTopic == null) ? string.Empty : SelectedTopic.Title; }
		}

		public virtual string CurrentDocText
		{
			get { return (CurrentDocument == null) ? string.Empty : CurrentDocument.Name; }
		}

		public virtual void SelectItem(object obj, bool savePosition)
		{
			// A null item clears the selection.
			if (obj == null)
			{
				SelectedNode = null;
				return;
			}

			string docName = string.Empty;
			string topicTitle = string.Empty;
			if (obj is D2HDocument)
			{
				D2HDocument doc = obj as D2HDocument;
				// With savePosition set, an item that is already current keeps its node, so a
				// repeated call does not jump to the first node that matches by name.
				if (savePosition && CurrentDocument == doc)
				{
					return;
				}
				docName = doc.Name;
			}
			else if (obj is D2HTopic)
			{
				D2HTopic topic = obj as D2HTopic;
				if (savePosition && CurrentTopic == topic)
				{
					return;
				}
				docName = topic.Document.Name;
				topicTitle = topic.Title;
			}
			else if (obj is D2HLinkTag)
			{
				// A link tag selects the topic it belongs to.
				docName = (obj as D2HLinkTag).Topic.Document.Name;
				topicTitle = (obj as D2HLinkTag).Topic.Title;
			}
			else
				return;

			if (!SelectTopic(topicTitle, docName))
			{
				// A null title makes the search match document nodes only, by the file-name
				// suffix.
				SelectTopic(null, docName); // only document selection possible
			}
		}

		public virtual object SelectedItem
		{
			get
			{
				// A selected topic takes precedence over its document.
				return (object)CurrentTopic ?? CurrentDocument;
			}
		}
		#endregion

		#region Images

		public static ImageList GetImageList()
		{
			// Topic images are copied first, then document images, under their own keys, so
			// ImageKey values from either class resolve in one list.
			if (_images == null)
			{
				_images = new ImageList();
				_images.ColorDepth = ColorDepth.Depth32Bit;
				ImageList.ImageCollection images = _images.Images;

				ImageList.ImageCollection docImages = D2HTopic.GetImageList().Images;
				foreach (string key in docImages.Keys)
				{
					images.Add(key, docImages[key]);
				}
				{
					ImageList.ImageCollection topicImages = D2HDocument.GetImageList().Images;
					foreach (string key in topicImages.Keys)
					{
						images.Add(key, topicImages[key]);
					}
				}
			}

			return _images;
		}

		#endregion

		#region Topic View Menu

		protected class TopicViewMenu : ContextMenu
		{
			private MenuItem _btnByDocument;
			private MenuItem _btnAlphabetical;
			private MenuItem _btnStructure;
			private MenuItem _btnExpandAll;
			private MenuItem _btnCollapseAll;

			public TopicViewMenu()
			{
				_btnByDocument = MenuItems.Add(Properties.Resources.sByDocument, OnItemClicked);
				_btnAlphabetical = MenuItems.Add(Properties.Resources.sAlphabetical, OnItemClicked);
				_btnStructure = MenuItems.Add(Properties.Resources.sStructure, OnItemClicked);
				// In a classic ContextMenu, "-" makes a separator line.
				MenuItems.Add(new MenuItem("-"));
				_btnExpandAll = MenuItems.Add(Properties.Resources.sExpandAll, OnItemClicked);
				_btnCollapseAll = MenuItems.Add(Properties.Resources.sCollapseAll, OnItemClicked);
			}

			protected override void OnPopup(EventArgs e)
			{
				D2HTopicView view = SourceControl as D2HTopicView;
				// Checks the entry for the current mode each time the menu opens.
				_btnByDocument.Checked = view.TopisViewMode == ViewMode.ByDocument;
				_btnAlphabetical.Checked = view.TopisViewMode == ViewMode.Alphabetical;
				_btnStructure.Checked = view.TopisViewMode == ViewMode.Structure;
				base.OnPopup(e);
			}

			protected virtual void OnItemClicked(object sender, EventArgs e)
			{
				D2HTopicView view = SourceControl as D2HTopicView;
				if (view == null)
				    return;

				// The wait cursor is set only for the three rebuilds; the previous cursor is
				// restored for every item.
				Cursor oldCursor = view.Cursor;
				if (sender == _btnAlphabetical)
				{
					view.Cursor = Cursors.WaitCursor;
					view.ShowAlphabetical();
				}
				else if (sender == _btnByDocument)
				{
					view.Cursor = Cursors.WaitCursor;
					view.ShowByDocument();
				}
				else if (sender == _btnStructure)
				{
					view.Cursor = Cursors.WaitCursor;
					view.ShowStructure();
				}
				else if (sender == _btnExpandAll)
				{
					view.BeginUpdate();
					view.ExpandAll();
					view.EndUpdate();
					if (view.SelectedNode != null)
					{
						view.SelectedNode.EnsureVisible();
					}
				}
				else if (sender == _btnCollapseAll)
				{
					TreeNode selected = view.SelectedNode;
					view.BeginUpdate();
					view.CollapseAll();
					view.EndUpdate();
					// After collapsing, only root nodes stay visible. A selected root keeps the
					// selection; otherwise AfterSelect is raised with a null node.
					if (selected != null && selected.Parent == null)
					{
						view.SelectedNode = selected;
						selected.EnsureVisible();
					}
					else
						view.OnAfterSelect(new TreeViewEventArgs(null));
				}
				view.Cursor = oldCursor;
			}
		}

		protected internal class TopicViewMenuStrip : C1ContextMenuStrip
		{
			private ToolStripMenuItem _btnByDocument;
			private ToolStripMenuItem _btnAlphabetical;
			private ToolStripMenuItem _btnStructure;
			private ToolStripMenuItem _btnExpandAll;
			private ToolStripMenuItem _btnCollapseAll;
			/// <summary>
			/// Set each time the menu opens and used by OnItemClicked. It stays null until the
			/// first opening, so clicks before then run only the base handling.
			/// </summary>
			protected D2HTopicView _tree;

			public TopicViewMenuStrip()
			{
				_btnByDocument = (ToolStripMenuItem)Items.Add(Properties.Resources.sByDocument);
				_btnAlphabetical = (ToolStripMenuItem)Items.Add(Properties.Resources.sAlphabetical);
				_btnStructure = (ToolStripMenuItem)Items.Add(Properties.Resources.sStructure);
				Items.Add(new ToolStripSeparator());
				_btnExpandAll = (ToolStripMenuItem)Items.Add(Properties.Resources.sExpandAll, Properties.Resources.ExpandAll);
				_btnCollapseAll = (ToolStripMenuItem)Items.Add(Properties.Resources.sCollapseAll, Properties.Resources.CollapseAll);
			}

			protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
			{
				_tree = SourceControl as D2HTopicView;
				_btnByDocument.Checked = _tree.TopisViewMode == ViewMode.ByDocument;
				_btnAlphabetical.Checked = _tree.TopisViewMode == ViewMode.Alphabetical;
				_btnStructure.Checked = _tree.TopisViewMode == ViewMode.Structure;
				base.OnOpening(e);
			}
			protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
			{
				if (CanBeIgnored(e.ClickedItem))
					return;

				if (_tree != null)
				{
					Cursor oldCursor = _tree.Cursor;
					// Closing the menu and pumping messages first lets it vanish before a rebuild
					// that may take a while.
					Hide();
					Application.DoEvents();
					if (e.ClickedItem == _btnAlphabetical)
					{
				        _tree.Cursor = Cursors.WaitCursor;
						_tree.ShowAlphabetical();
					}
					else if (e.ClickedItem == _btnByDocument)
					{
			            _tree.Cursor = Cursors.WaitCursor;
						_tree.ShowByDocument();
					}
					else if (e.ClickedItem == _btnStructure)
					{
			            _tree.Cursor = Cursors.WaitCursor;
                        _tree.ShowStructure();
					}
					else if (e.ClickedItem == _btnExpandAll)
					{
						_tree.ExpandAll();
						if (_tree.SelectedNode != null)
						{
							_tree.SelectedNode.EnsureVisible();
						}
					}
					else if (e.ClickedItem == _btnCollapseAll)
					{
						TreeNode selected = _tree.SelectedNode;
						_tree.CollapseAll();
						// Same rule as the classic menu: only a selected root node keeps the
						// selection after collapsing.
						if (selected != null && selected.Parent == null)
						{
							_tree.SelectedNode = selected;
							selected.EnsureVisible();
						}
						else
							_tree.OnAfterSelect(new TreeViewEventArgs(null));
					}
			        _tree.Cursor = oldCursor;
				}
				base.OnItemClicked(e);
			}
		}

		#endregion
	}

	[ToolboxItem(false)]
	public class D2HTopicRelationsView : D2HTopicView
	{
		public D2HTopicRelationsView()
		{
			// Replaces the strip the base constructor created with one that carries the relation
			// commands.
			this.ContextMenuStrip = new TopicRealtionsViewMenuStrip(); 
		}

		public override void ShowAlphabetical()
		{
			base.ShowAlphabetical();
			// LoadTopics switches tooltips off for these modes, so they are turned back on after
			// the base rebuild; structure mode already has them on.
			this.ShowNodeToolTips = true;
		}

		public override void ShowByDocument()
		{
			base.ShowByDocument();
			this.ShowNodeToolTips = true;
		}

		public override void UpdateNodeInfo(TreeNode node)
		{
			D2HTopic topic = node.Tag as D2HTopic;
			if (topic == null)
			{
				base.UpdateNodeInfo(node);
			}
			else
			{
				bool styleDefined = topic.DocumentStyle != null;
				node.ForeColor = styleDefined ? D2HTeam.GetItemColor(topic) : Color.Red;
				// The number of all related topics drives both the tooltip and the image choice.
				int relationsCount = topic.GetAllRelatedTopics().Count;
				string toolTip = styleDefined ? string.Empty : Properties.Resources.sErrorStyleNotDefined;
				node.ToolTipText = toolTip + topic.GetToolTipWithRelationsInfo(relationsCount);
				node.ImageKey = node.SelectedImageKey = topic.GetImageKeyUseRelationsInfo(relationsCount);
				SetNodeText(node, toolTip + (TopisViewMode == ViewMode.Alphabetical ? topic.ToolTipText : topic.Title));
			}
		}

		#region Topic Realtions View Menu Strip

		protected internal class TopicRealtionsViewMenuStrip : TopicViewMenuStrip
		{
			private D2HRelationsPanel _owner;
			private ToolStripMenuItem _btnOpen;
			private ToolStripMenuItem _btnDisableAutoRelations;
			private ToolStripMenuItem _btnCopy;
			private ToolStripMenuItem _btnPaste;

			public TopicRealtionsViewMenuStrip()
			{
				_btnCopy = new ToolStripMenuItem(Properties.Resources.sCopy, Properties.Resources.Copy);
				_btnPaste = new ToolStripMenuItem(Properties.Resources.sPaste, Properties.Resources.paste_16x16);
				_btnOpen = new ToolStripMenuItem(Properties.Resources.sOpenDocument, Properties.Resources.OpenTopic16);
				_btnOpen.Font = new Font(_btnOpen.Font, FontStyle.Bold);
				_btnDisableAutoRelations = new ToolStripMenuItem(Properties.Resources.sDisableSubtopicRelations, Properties.Resources.Unauto);

				// Each insertion at index 0 pushes the earlier ones down. The final order is Copy,
				// Paste, separator, disable auto relations, separator, Open, separator, then the
				// inherited view items.
				Items.Insert(0, new ToolStripSeparator());
				Items.Insert(0, _btnOpen);
				Items.Insert(0, new ToolStripSeparator());
				Items.Insert(0, _btnDisableAutoRelations);
				Items.Insert(0, new ToolStripSeparator());
				Items.Insert(0, _btnPaste);
				Items.Insert(0, _btnCopy);
			}

			public D2HRelationsPanel Owner
			{
				get { return _owner; }
				set { _owner = value; }
			}

			protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
			{
				D2HTopicRelationsView tree = SourceControl as D2HTopicRelationsView;
				D2HTopic topic = tree != null ? tree.SelectedTopic : null;
				// Copy needs an owner with a selected topic that is not building; Paste asks the
				// owner whether it can paste.
				_btnCopy.Enabled = _owner != null && _owner.SelectedTopic != null && !_owner.IsBuilding;
				_btnPaste.Enabled = _owner != null && _owner.CanPaste();
				_btnDisableAutoRelations.Enabled = topic != null;
				// A check mark shows that automatic relations are already off for the selected
				// topic.
				_btnDisableAutoRelations.Checked = topic != null && !topic.AutoRelatedEnabled;
				_btnOpen.Enabled = (tree != null
					&& tree.SelectedNode != null 
					&& (topic != null || tree.SelectedNode.Tag as D2HDocument != null));

				// The base call also stores the source tree in _tree, which OnItemClicked reads.
				base.OnOpening(e);
			}
			protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
			{
				if (CanBeIgnored(e.ClickedItem))
					return;

				if (_tree != null)
				{
					Hide();
					Application.DoEvents();
					if (e.ClickedItem == _btnDisableAutoRelations)
					{
						// Passing the inverse of the checked state toggles the setting.
						_owner.DisableAutoRelations(!_btnDisableAutoRelations.Checked);
					}
					else if (e.ClickedItem == _btnOpen)
					{
						TreeNode node = _tree.SelectedNode;
						if (node != null)
						{
							if (node.Tag is D2HTopic)
							{
								// Opening goes through the main form and depends on the node's tag
								// type.
								_tree.MainForm.OpenTopic(node.Tag as D2HTopic);
							}
							else if (node.Tag is D2HDocument)
							{
								_tree.MainForm.OpenDocument(node.Tag as D2HDocument);
							}
						}
					}
					else if (e.ClickedItem == _btnPaste)
					{
						if (_owner != null)
						{
							_owner.Paste();
						}
					}
					else if (e.ClickedItem == _btnCopy)
					{
						if (_owner != null)
						{
							// Copy puts link data for the owner's selected topic on the clipboard.
							Clipboard.SetDataObject(D2HmlDragAndDrop.AddLinksToDataObject(_owner.SelectedTopic, new DataObject()));
						}
					}
				}
				base.OnItemClicked(e);
			}
		}
		#endregion
	}
}
