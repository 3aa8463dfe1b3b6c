/*
 * Shows a reflection XML document as a tree of namespaces, types, base types, members and nested
 * types. Setting ReflectionDocument calls UpdateAllTree. That method clears the tree, loads a
 * ReflectionDictionary and adds one NamespaceNode per namespace element. Each namespace then
 * builds its type nodes, and types build their own children recursively. Every node is then given
 * its text and icon, and a sorter is installed last. Each ReflectionNode owns one WinForms
 * TreeNode whose Tag points back to it, so collections, traversal and event handlers map between
 * the two through Tag. The tree's check and select events and the exclude button are raised again
 * with this control as sender.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Specialized;
using C1.D2H.Sandcastle.GUI.Resources;

namespace C1.D2H.Sandcastle.GUI.Controls.Reflection
{
	/// <summary>
	/// Tree view browser of reflection data.
	/// </summary>
	public class ReflectionBrowser : UserControl
	{

		/// <summary>
		/// Builds an icon file name for an API element from a visibility prefix and a kind postfix.
		/// Each icon is loaded from resources on first request and cached in _images under its file
		/// name, so later requests return the same index.
		/// </summary>
		private class DotNetIconsProvider
		{
			/// <summary>
			/// Joined to the icon file name with a dot to form the resource name passed to
			/// ResourceManager.GetImage.
			/// </summary>
			private const string IconsFolder = "Icons.ReflectionBrowser";

			private const string BaseTypesIcon = "baseTypes.gif";

			/// <summary>
			/// Groups whose icon ignores visibility, checked before the prefix and postfix rule;
			/// only "namespace" is registered.
			/// </summary>
			private static StringDictionary imageNamesByGroup;

			/// <summary>
			/// Several visibilities share a prefix: "assembly" maps to "priv", and both "family"
			/// forms map to "prot". An unlisted visibility gets null from the StringDictionary
			/// indexer, which concatenates as an empty prefix.
			/// </summary>
			private static StringDictionary prefixByVisibility;
			/// <summary>
			/// Subgroups not listed here are used as the postfix unchanged, so a public "interface"
			/// yields "pubinterface.gif".
			/// </summary>
			private static StringDictionary postfixBySubgroup;

			static DotNetIconsProvider()
			{
				prefixByVisibility = new StringDictionary();
				prefixByVisibility.Add("public", "pub");
				prefixByVisibility.Add("private", "priv");
				prefixByVisibility.Add("assembly", "priv");
				prefixByVisibility.Add("protected", "prot");
				prefixByVisibility.Add("family", "prot");
				prefixByVisibility.Add("family or assembly", "prot");

				postfixBySubgroup = new StringDictionary();
				postfixBySubgroup.Add("constructor", "method");
				postfixBySubgroup.Add("method", "method");
				postfixBySubgroup.Add("property", "property");
				postfixBySubgroup.Add("field", "field");
				postfixBySubgroup.Add("enumeration", "enum");
				postfixBySubgroup.Add("class", "class");
				postfixBySubgroup.Add("structure", "structure");
				postfixBySubgroup.Add("operator", "operator");

				imageNamesByGroup = new StringDictionary();
				imageNamesByGroup.Add("namespace", "namespace.gif");
			}

			/// <summary>
			/// The same ImageList is assigned to the tree view, so every index returned here is
			/// directly usable as a tree image index.
			/// </summary>
			private ImageList _images = new ImageList();
			private ArrayList _names = new ArrayList();

			/// <summary>
			/// Reused for every lookup; GetImageName repoints its Element before reading any
			/// property.
			/// </summary>
			private C1.D2H.Sandcastle.Xml.ReflectionApiWrapper _apiWrapper = new C1.D2H.Sandcastle.Xml.ReflectionApiWrapper();

			public DotNetIconsProvider()
			{
			}


			/// <summary>
			/// Returns null for a null element or one with no apidata child, which later becomes
			/// image index -1. Otherwise a group entry wins; failing that, the name is prefix +
			/// postfix + ".gif". Example: visibility "protected" with subgroup "property" gives
			/// "protproperty.gif". A public method whose subsubgroup is "operator" gives
			/// "puboperator.gif".
			/// </summary>
			private string GetImageName(XmlElement apiElement)
			{
				if (apiElement == null)
					return null;

				XmlElement apiData = apiElement["apidata"];
				if (apiData == null)
					return null;

				this._apiWrapper.Element = apiElement;

				string group = this._apiWrapper.Group;
				if (group != null && imageNamesByGroup.ContainsKey(group))
					return imageNamesByGroup[group];

				string visibility = _apiWrapper.Visibility;
				string prefix = "";
				if (visibility != null)
				{
					prefix = prefixByVisibility[visibility];
				}

				string subgroup = this._apiWrapper.Subgroup;
				// Operators are methods at subgroup level, so the finer subsubgroup is checked to
				// give them their own icon.
				if (subgroup == "method")
				{
					string subsubgroup = _apiWrapper.SubSubgroup;
					if (subsubgroup == "operator")
						subgroup = subsubgroup;
				}

				string postfix = postfixBySubgroup.ContainsKey(subgroup) ? postfixBySubgroup[subgroup] : subgroup;

				return prefix + postfix + ".gif";
			}

			/// <summary>
			/// Returns -1 for an empty name or a resource that cannot be loaded, so the node shows
			/// no image. A cached name returns its existing index. A new image is appended, so its
			/// index is Count - 1 after Add.
			/// </summary>
			private int GetImageIndexByName(string name)
			{
				if (string.IsNullOrEmpty(name))
					return -1;

				if (_images.Images.ContainsKey(name))
					return _images.Images.IndexOfKey(name);

				Image image = ResourceManager.GetImage(IconsFolder + "." + name);
				if (image == null)
					return -1;

				_images.Images.Add(name, image);
				return _images.Images.Count - 1;
			}

			/// <summary>
			/// Shared with the tree view in InitTreeView; it grows as new icon names are requested.
			/// </summary>
			public ImageList Images
			{
				get { return _images; }
			}

			public int GetImageIndex(XmlElement apiElement)
			{
				string imageName = GetImageName(apiElement);
				return GetImageIndexByName(imageName);
			}

			/// <summary>
			/// Icon for the "Base Types" container node, loaded on first use like any other icon.
			/// </summary>
			public int BaseTypesIconIndex
			{
				get { return GetImageIndexByName(BaseTypesIcon); }
			}

			/// <summary>
			/// Fixed public icons used for BaseTypeNode entries; FormatTreeNode uses them only when
			/// such a node has no element of its own.
			/// </summary>
			public int ClassIconIndex
			{
				get { return GetImageIndexByName("pubclass.gif"); }
			}
			public int InterfaceIconIndex
			{
				get { return GetImageIndexByName("pubinterface.gif"); }
			}
		}

		private DotNetIconsProvider _imagesProvider = new DotNetIconsProvider();
 
		/// <summary>
		/// Document currently shown; assigning it through ReflectionDocument rebuilds the whole
		/// tree.
		/// </summary>
		private XmlDocument _reflectionDocument;

		/// <summary>
		/// Shared by UpdateAllTree and FormatTreeNode; each use sets Element before reading from
		/// it.
		/// </summary>
		private C1.D2H.Sandcastle.Xml.ReflectionApiWrapper _apiWraper = new C1.D2H.Sandcastle.Xml.ReflectionApiWrapper();

		private TreeView _treeView;

		/// <summary>
		/// Wraps _treeView.Nodes itself, so clearing or adding through it changes the visible roots
		/// directly.
		/// </summary>
		private ReflectionNodeCollection _nodes;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel buttonsPanel;
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Button btnExclude;
		private System.Windows.Forms.ToolTip toolTip1;

		/// <summary>
		/// InitializeComponent must run first. InitTreeView adds the tree into mainPanel, and
		/// InitButtons hooks btnExclude, and both controls are created there.
		/// </summary>
		public ReflectionBrowser()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			InitTreeView();
			InitButtons();
		}
		
		/// <summary>
		/// The tree view is built in code rather than by the designer. Its ImageIndex of -1 makes
		/// nodes without a chosen icon show none. SetChildIndex 0 moves it to the front of
		/// mainPanel's z-order.
		/// </summary>
		private void InitTreeView()
		{
			_treeView = new TreeView();
			this._treeView.ImageList = this._imagesProvider.Images;
			this._treeView.ImageIndex = -1;
			_treeView.Dock = DockStyle.Fill;
			mainPanel.Controls.Add(_treeView);
			mainPanel.Controls.SetChildIndex(_treeView, 0);

			_treeView.AfterCheck += new TreeViewEventHandler(OnTreeView_AfterCheck);
			_treeView.AfterSelect += new TreeViewEventHandler(OnTreeView_AfterSelect);

			// Created after the tree exists because it must hold the tree's own root collection.
			_nodes = new ReflectionNodeCollection(_treeView.Nodes);
		}

		private void InitButtons()
		{
			btnExclude.Click += new EventHandler(OnExcludeClick);
		}

		/// <summary>
		/// Subscribers of ExcludeClick; OnExcludeClick calls them with this control as sender and
		/// null event args.
		/// </summary>
		private EventHandler _excludeClick;

		private void OnExcludeClick(object sender, EventArgs e)
		{
			if (_excludeClick != null)
			{
				_excludeClick(this, null);
			}
		}

		
		/// <summary>
		/// Carries the tree action and the ReflectionNode taken from the TreeNode's Tag; Node is
		/// null if that Tag is not a ReflectionNode.
		/// </summary>
		public class ReflectionEventArgs : EventArgs
		{
			private TreeViewAction _action;
			private ReflectionNode _node;

			public ReflectionEventArgs(TreeViewAction action, ReflectionNode node)
			{
				_action = action;
				_node = node;
			}

			public TreeViewAction Action
			{
				get { return _action; }
			}

			public ReflectionNode Node
			{
				get{ return _node;}
			}
		}

		public delegate void ReflectionEventHandler(object sender, ReflectionEventArgs e);

		/// <summary>
		/// The public events store handlers in these private fields, which the tree event handlers
		/// below invoke.
		/// </summary>
		private ReflectionEventHandler _afterChecked;
		public event ReflectionEventHandler AfterChecked
		{
			add{ _afterChecked += value;}
			remove{_afterChecked -= value;}
		}

		private ReflectionEventHandler _afterSelect;
		public event ReflectionEventHandler AfterSelect
		{
			add{ _afterSelect += value;}
			remove{_afterSelect -= value;}
		}
		
		public event EventHandler ExcludeClick
		{
			add { _excludeClick += value; }
			remove { _excludeClick -= value; }
		}

		/// <summary>
		/// Raises AfterSelect again with this control as sender; args are built only when there is
		/// a subscriber.
		/// </summary>
		private void OnTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (_afterSelect != null)
			{
				ReflectionEventArgs args = new ReflectionEventArgs(e.Action, e.Node.Tag as ReflectionNode);
				_afterSelect(this, args);
			}
		}

		/// <summary>
		/// Also fires for checks set in code, such as by SetNodesCheckedState, so subscribers
		/// receive one call per changed node.
		/// </summary>
		private void OnTreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (_afterChecked != null)
			{
				ReflectionEventArgs args = new ReflectionEventArgs(e.Action, e.Node.Tag as ReflectionNode);
				_afterChecked(this, args);
			}
		}

		/// <summary>
		/// Sets the text and icon of one node. Nodes with an element named "element" or "api" show
		/// ToShortString, and "assembly" elements show Name. Other element names keep their current
		/// text, which is empty for new nodes. Without an element, the container reads "Base
		/// Types", and a BaseTypeNode shows its ApiId minus the first two characters. Example:
		/// "T:System.Object" shows as "System.Object".
		/// </summary>
		private void FormatTreeNode(ReflectionNode node)
		{
			XmlElement nodeElement = node.Element;
			if (nodeElement != null)
			{
				_apiWraper.Element = nodeElement;

				switch (nodeElement.Name)
				{
					case "element":
					case "api": 
						node.Text = _apiWraper.ToShortString();
						break;

					case "assembly":
						node.Text = _apiWraper.Name;
						break;
				}
			}
			else
			{
				if (node is BaseTypesContainerNode)
				{
					node.Text = "Base Types";
				}
				else if (node is BaseTypeNode)
				{
					string shortApiId = ((BaseTypeNode)node).ApiId;
					shortApiId = shortApiId.Remove(0,2);
					node.Text = shortApiId;
				}
			}

			// The icon follows the same case split as the text, but any node with an element uses
			// the icons provider by element.
			int imageIndex = -1;
			if (nodeElement != null)
			{
				imageIndex = this._imagesProvider.GetImageIndex(nodeElement);
			}
			else if (node is BaseTypesContainerNode)
			{
				imageIndex = this._imagesProvider.BaseTypesIconIndex;
			}
			else if (node is BaseTypeNode)
			{
				BaseTypeNode typeNode = node as BaseTypeNode;
				if (typeNode.IsInterface)
				{
					imageIndex = _imagesProvider.InterfaceIconIndex;
				}
				else
				{
					imageIndex = _imagesProvider.ClassIconIndex;
				}
			}

			// Selected image is set to the same index so the icon does not change when the node is
			// selected.
			node.TreeNode.ImageIndex = imageIndex;
			node.TreeNode.SelectedImageIndex = imageIndex;
		}

		/// <summary>
		/// A null document leaves the tree empty; the early return comes before BeginUpdate, so
		/// update calls stay paired. All namespace nodes are added before any is filled in. The
		/// whole tree is built before the NextNode walk formats it. Formatting must finish before
		/// the sorter is set, because the comparer breaks ties by Text.
		/// </summary>
		private void UpdateAllTree()
		{
			this._nodes.Clear();
			if (_reflectionDocument == null)
				return;

			// Loaded fresh on every rebuild and passed down so types and members can resolve
			// element tags to API elements.
			C1.D2H.Sandcastle.Xml.ReflectionDictionary reflectionDictionary = new C1.D2H.Sandcastle.Xml.ReflectionDictionary();
			reflectionDictionary.Reload(_reflectionDocument);

			_treeView.BeginUpdate();

			XmlNodeList namespaceElements = _reflectionDocument.DocumentElement.SelectNodes(C1.D2H.Sandcastle.Xml.ReflectionFormat.XPath.Namespaces);
			foreach (XmlElement namespaceElement in namespaceElements)
			{
				_apiWraper.Element = namespaceElement;
				// Id is read after the wrapper is pointed at this namespace element.
				NamespaceNode namespaceNode = new NamespaceNode(namespaceElement, _apiWraper.Id); 
				_nodes.Add(namespaceNode);
			}

			for (int i = 0; i < _nodes.Count; i++)
			{
				NamespaceNode nNode = this._nodes[i] as NamespaceNode;
				if (nNode != null)
				{
					nNode.UpdateNodes(reflectionDictionary);
				}
			}

			// Walks every node from the first root by following NextNode until it returns null.
			for (ReflectionNode node = this._nodes.FirstNode; node != null; node = node.NextNode)
			{
				FormatTreeNode(node);
			}

			// Assigning TreeViewNodeSorter sorts the whole tree at once, which is why it comes
			// after formatting.
			_treeView.TreeViewNodeSorter = new NodesComparer();
			_treeView.EndUpdate();
		}

		/// <summary>
		/// Orders siblings by a numeric position from GetHierarhyPosition, then by Text using
		/// Comparer.DefaultInvariant. Example: a method (subgroup priority 8) sorts before a
		/// property (9). A nested class (1) sorts before a constructor (6).
		/// </summary>
		private class NodesComparer : IComparer
		{
			private static Dictionary<string, int> priorityTable;

			static NodesComparer()
			{
				priorityTable = new Dictionary<string, int>();

				priorityTable.Add("class", 1);
				priorityTable.Add("interface", 2);
				priorityTable.Add("structure", 3);
				priorityTable.Add("enumeration", 4);
				priorityTable.Add("delegate", 5);

				priorityTable.Add("constructor", 6);
				priorityTable.Add("field", 7);
				priorityTable.Add("method", 8);
				priorityTable.Add("property", 9);
				priorityTable.Add("event", 10);
			}
			
			/// <summary>
			/// Reused for every comparison; GetHierarhyPosition repoints it per node.
			/// </summary>
			C1.D2H.Sandcastle.Xml.ReflectionApiWrapper _apiwraper = new C1.D2H.Sandcastle.Xml.ReflectionApiWrapper();

			/// <summary>
			/// The "Base Types" container gets 0, a base class 1 and an interface 2, so they lead
			/// among siblings. Element nodes get 10 times the group priority plus the subgroup
			/// priority, each 0 when missing from the table. Example: a group not in the table with
			/// subgroup "field" gives 0 + 7 = 7. Other nodes without an element get 0.
			/// </summary>
			private int GetHierarhyPosition(ReflectionNode node)
			{
				switch (node.NodeType)
				{
					case ReflectionNodeType.BaseTypes: return 0;
					case ReflectionNodeType.BaseType:  return ((BaseTypeNode)node).IsInterface ? 2 : 1;

					default:
						if (node.Element != null)
						{
							_apiwraper.Element = node.Element;

							int priority = 0;
							
							string group = this._apiwraper.Group;
							if (group != null && priorityTable.ContainsKey(group))
								priority = priorityTable[group];

							int position = 10 * priority;

							priority = 0;

							string subgroup = _apiwraper.Subgroup;
							if (subgroup != null && priorityTable.ContainsKey(subgroup))
								priority = priorityTable[subgroup];

							position += priority;

							return position;
						}
						break;
				}

				return 0;
			}

			public int Compare(object x, object y)
			{
				// A null on either side counts as equal.
				if (x == null | y == null)
					return 0;

				// The tree passes TreeNodes; the ReflectionNode is recovered from each Tag.
				ReflectionNode xn = (x as TreeNode).Tag as ReflectionNode;
				ReflectionNode yn = (y as TreeNode).Tag as ReflectionNode;

				int xPosition = GetHierarhyPosition(xn);
				int yPosition = GetHierarhyPosition(yn);

				int result = Comparer.DefaultInvariant.Compare(xPosition, yPosition);
				if (result == 0)
				{
					return Comparer.DefaultInvariant.Compare(xn.Text, yn.Text);
				}

				return result;
			}
		}

		/// <summary>
		/// Reads and writes the inner tree view's setting directly.
		/// </summary>
		public bool CheckBoxes
		{
			get { return _treeView.CheckBoxes; }
			set { _treeView.CheckBoxes = value; }
		}

		public ReflectionNodeCollection Nodes
		{
			get { return _nodes; }
		}

		/// <summary>
		/// Lets callers batch many changes without repainting; each BeginTreeUpdate should be
		/// matched by EndTreeUpdate.
		/// </summary>
		public void BeginTreeUpdate()
		{ _treeView.BeginUpdate(); }
		public void EndTreeUpdate()
		{ _treeView.EndUpdate(); }


		#region Nodes

		/// <summary>
		/// Returned by ReflectionNode.NodeType; NodesComparer branches on BaseTypes and BaseType.
		/// </summary>
		public enum ReflectionNodeType
		{
			Namespace,
			Type,
			BaseTypes,
			BaseType,
			Member
		}

		/// <summary>
		/// INTERNAL USE
		/// </summary>
		public abstract class ReflectionNode
		{
			/// <summary>
			/// The TreeNode this object owns; its Tag points back here, which is how Parent,
			/// NextNode and the collections find the ReflectionNode.
			/// </summary>
			private TreeNode _node;
			private ReflectionNodeCollection _nodes;

			private XmlElement _element;
			private string _apiId;

			/// <summary>
			/// Tag is set before the TreeNode joins any collection, so any code reading Tag finds
			/// this object. apiId is stored as given and is null for the "Base Types" container.
			/// </summary>
			protected ReflectionNode(XmlElement element, string apiId)
			{
				_node = new TreeNode();
				_node.Tag = this;
				_nodes = new ReflectionNodeCollection(_node.Nodes);
				
				_element = element;
				_apiId = apiId;
			}

			public string ApiId
			{
				get { return _apiId; }
			}

			/// <summary>
			/// Null for a root node or when the parent's Tag is not a ReflectionNode.
			/// </summary>
			public ReflectionNode Parent
			{
				get 
				{
					TreeNode parent = _node.Parent;
					if (parent != null)
						return parent.Tag as ReflectionNode;

					return null;
				}
			}

			public ReflectionNodeCollection Nodes
			{
				get { return _nodes; }
			}

			/// <summary>
			/// Advances with TreeViewUtils.GetNextTreeNode, not only across siblings; UpdateAllTree
			/// relies on it to reach every node. NextSiblingNode below stays among siblings.
			/// </summary>
			public ReflectionNode NextNode
			{
				get
				{
					TreeNode treeNode = GuiUtils.TreeViewUtils.GetNextTreeNode(this._node);
					if (treeNode != null)
						return treeNode.Tag as ReflectionNode;

					return null;
				}
			}

			public ReflectionNode NextSiblingNode
			{
				get
				{
					TreeNode treeNode = this._node.NextNode;
					if (treeNode != null)
						return treeNode.Tag as ReflectionNode;

					return null;
				}
			}

			public abstract ReflectionNodeType NodeType
			{
				get;
			}
				
			public XmlElement Element
			{
				get { return _element; }
			}

			public bool Checked
			{
				get { return _node.Checked;}
				set { _node.Checked = value;}
			}

			public string Text
			{
				get { return _node.Text;}
				set { _node.Text = value; }
			}

			public int Level
			{
				get 
				{
					return this._node.Level;
				}
			}
			public Color BackColor
			{
				get { return _node.BackColor; }
				set { _node.BackColor = value; }
			}

			/// <summary>
			/// Walks forward from this node with GetNextTreeNode and stops at the first node whose
			/// Level is not greater than this node's. It counts nodes whose Checked equals
			/// isChecked. Example: from a node at level 1 that meets levels 2, 3, 2 and then 1, the
			/// walk checks three nodes.
			/// </summary>
			public int GetCheckedChildrensCount(bool isChecked)
			{
				int numChecked = 0;
				int level = this._node.Level;
				for(TreeNode tNode = GuiUtils.TreeViewUtils.GetNextTreeNode(this._node);
					tNode != null && tNode.Level > level;
					tNode = GuiUtils.TreeViewUtils.GetNextTreeNode(tNode))
				{
					if (tNode.Checked == isChecked)
						numChecked ++;
				}
				return numChecked;
			}

			/// <summary>
			/// Without subtrees, only direct children are set. With subtrees, the walk starts at
			/// the first child and continues while Level exceeds the child's level minus one, which
			/// is this node's level. A node with no children changes nothing. Each change raises
			/// the tree's AfterCheck and therefore AfterChecked.
			/// </summary>
			public void SetNodesCheckedState(bool isChecked, bool includeSubtrees)
			{
				if (!includeSubtrees)
				{
					foreach (TreeNode treeNode in this._node.Nodes)
					{
						treeNode.Checked = isChecked;
					}
					return;
				}

				TreeNode curr = this._node.FirstNode;
				int level = curr == null ? -1 : curr.Level - 1;
				while (curr != null && curr.Level > level)
				{
					curr.Checked = isChecked;
					curr = GuiUtils.TreeViewUtils.GetNextTreeNode(curr);
				}
			}

			
			/// <summary>
			/// The setter replaces the wrapped TreeNode without updating _nodes or the Tag, which
			/// stay tied to the original.
			/// </summary>
			internal TreeNode TreeNode
			{
				get { return this._node;}
				set { this._node = value; }
			}

			public virtual void FormatNode()
			{
			}
		}

		/// <summary>
		/// Live view over a TreeNodeCollection that exposes each node's Tag. Add is internal, so
		/// only this assembly can insert nodes, while Remove and Clear act directly on the
		/// underlying tree.
		/// </summary>
		public class ReflectionNodeCollection : ICollection
		{
			internal ReflectionNodeCollection(TreeNodeCollection nodes)
			{ this._nodes = nodes; }

			TreeNodeCollection _nodes;
			
			/// <summary>
			/// Copies Tags, not TreeNodes, into array starting at array[index].
			/// </summary>
			public void CopyTo(Array array, int index)
			{
				if (array == null)
					throw new ArgumentNullException();

				for(int i = 0; i < this._nodes.Count; i++)
				{
					object node = this._nodes[i].Tag;
					array.SetValue(node, i + index);
				}
			}

			public int Count
			{
				get { return this._nodes.Count;}
			}

			public bool IsSynchronized
			{
				get { return ((ICollection)this._nodes).IsSynchronized;}
			}

			public object SyncRoot
			{
				get { return ((ICollection)this._nodes).SyncRoot;}
			}

			/// <summary>
			/// Enumerates through EnumeratorWrap, so foreach yields ReflectionNodes instead of
			/// TreeNodes.
			/// </summary>
			public IEnumerator GetEnumerator()
			{
				return new EnumeratorWrap(((IEnumerable)this._nodes).GetEnumerator());
			}

			public ReflectionNode FirstNode
			{
				get 
				{
					if (this._nodes.Count != 0)
						return this._nodes[0].Tag as ReflectionNode;

					return null;
				}
			}

			public ReflectionNode this[int index]
			{
				get { return this._nodes[index].Tag as ReflectionNode; }
			}

			public void Remove(ReflectionNode node)
			{
				if (node == null)
					throw new ArgumentNullException();

				this._nodes.Remove(node.TreeNode);
			}

			public void RemoveAt(int index)
			{
				this._nodes.RemoveAt(index);
			}
		
			public void Clear()
			{
				this._nodes.Clear();
			}

			/// <summary>
			/// Current returns the Tag of each TreeNode, or null for an item that is not a
			/// TreeNode.
			/// </summary>
			private class EnumeratorWrap :IEnumerator
			{
				public EnumeratorWrap(IEnumerator enumerator)
				{
					_enumerator = enumerator;
				}

				private IEnumerator _enumerator;

				#region IEnumerator Members

				public object Current
				{
					get 
					{
						TreeNode treeNode = _enumerator.Current as TreeNode;
						if (treeNode != null)
							return treeNode.Tag;

						return null;
					}
				}

				public bool MoveNext()
				{
					return _enumerator.MoveNext();
				}

				public void Reset()
				{
					_enumerator.Reset();
				}

				#endregion
			}

			/// <summary>
			/// Returns false for null rather than throwing, unlike Remove.
			/// </summary>
			public bool Contains(ReflectionNode node)
			{
				if (node == null) return false;
				return this._nodes.Contains(node.TreeNode);
			}

			/// <summary>
			/// Searches direct children only, matching the XmlElement by reference; returns null
			/// when none matches.
			/// </summary>
			public ReflectionNode FindNode(XmlElement element)
			{
				foreach (TreeNode treeNode in this._nodes)
				{
					if ((treeNode.Tag as ReflectionNode).Element == element)
						return treeNode.Tag as ReflectionNode;
				}

				return null;
			}

			internal void Add(ReflectionNode node)
			{
				this._nodes.Add(node.TreeNode);	
			}
		}

		/// <summary>
		/// INTERNAL USE
		/// </summary>
		public class NamespaceNode : ReflectionNode
		{
			internal NamespaceNode(XmlElement element, string apiId) : base (element, apiId)
			{
			}

			public override ReflectionNodeType NodeType
			{
				get { return ReflectionNodeType.Namespace;}
			}

			/// <summary>
			/// Makes two passes over the namespace's child element tags, each resolved to its API
			/// element through the dictionary. The first pass groups nested types by their single
			/// container id. The second adds a TypeNode for each type that is not nested. Each
			/// TypeNode then builds its own children and receives the nested-type map. Example: for
			/// types A and A.B, where B's container id is A's id, the map becomes {A: [B]}. Only A
			/// becomes a namespace child, and A places B under itself.
			/// </summary>
			public void UpdateNodes(C1.D2H.Sandcastle.Xml.ReflectionDictionary reflectionDictionary)
			{
				C1.D2H.Sandcastle.Xml.ReflectionApiWrapper _apiWraper = new C1.D2H.Sandcastle.Xml.ReflectionApiWrapper();

				// Cleared first so calling this again rebuilds instead of duplicating children.
				Nodes.Clear();

				Dictionary<string, ArrayList> nestedTypesByContainer = new Dictionary<string, ArrayList>();
				XmlNodeList typeElements = Element.SelectNodes(C1.D2H.Sandcastle.Xml.ReflectionFormat.XPath.ChildElements);

				foreach (XmlElement keyTypeElement in typeElements)
				{
					XmlElement apiElement = reflectionDictionary.GetApiElementByElementTag(keyTypeElement);
					_apiWraper.Element = apiElement;
					if (_apiWraper.IsNestedType)
					{
						string containerId = _apiWraper.GetSingleContainerID();
						ArrayList typeList = null;

						if (nestedTypesByContainer.ContainsKey(containerId))
						{
							typeList = nestedTypesByContainer[containerId];
						}
						else
						{
							typeList = new ArrayList();
							nestedTypesByContainer.Add(containerId, typeList);
						}

						typeList.Add(apiElement);
					}
				}
				
				foreach (XmlElement element in typeElements)
				{
					XmlElement apiElement = reflectionDictionary.GetApiElementByElementTag(element);
					_apiWraper.Element = apiElement;
					if (!_apiWraper.IsNestedType)
					{
						TypeNode tNode = new TypeNode(apiElement, _apiWraper.Id);
						Nodes.Add(tNode);
					}
				}

				for (int i = 0; i < Nodes.Count; i++)
				{
					TypeNode tNode = this.Nodes[i] as TypeNode;
					if (tNode != null)
					{
						tNode.UpdateNodes(reflectionDictionary, nestedTypesByContainer);
					}
				}
			}
		}

		/// <summary>
		/// INTERNAL USE
		/// </summary>
		public class BaseTypesContainerNode : ReflectionNode
		{
			/// <summary>
			/// Has neither element nor id; FormatTreeNode labels it and picks its icon by its type
			/// alone.
			/// </summary>
			internal BaseTypesContainerNode() : base (null, null)
			{
			}

			public override ReflectionNodeType NodeType
			{
				get { return ReflectionNodeType.BaseTypes;}
			}
		}

		/// <summary>
		/// Base for TypeNode and BaseTypeNode, the nodes that can own a "Base Types" child.
		/// </summary>
		public abstract class InheratedTypeNode : ReflectionNode
		{

			private BaseTypesContainerNode _baseTypesNode;

			protected InheratedTypeNode(XmlElement element, string apiId) : base (element, apiId)
			{
			}

			public BaseTypesContainerNode BaseTypesNode
			{
				get { return _baseTypesNode; }
			}

			/// <summary>
			/// Creates the container at most once, appending it at the current end of Nodes. When
			/// createIfNull is false and no container exists yet, it returns null.
			/// </summary>
			internal BaseTypesContainerNode GetBaseTypesNode(bool createIfNull)
			{
				if (_baseTypesNode == null)
				{
					if (createIfNull)
					{
						_baseTypesNode = new BaseTypesContainerNode();
						this.Nodes.Add(_baseTypesNode);
					}
				}

				return _baseTypesNode;
			}
		}

		/// <summary>
		/// INTERNAL USE
		/// </summary>
		public class TypeNode : InheratedTypeNode
		{
			internal TypeNode(XmlElement element, string apiId) : base (element, apiId)
			{
			}

			/// <summary>
			/// Builds the ancestor chain as nested containers, each ancestor going into the "Base
			/// Types" container of the previous one. For ancestors [B, C] the result is this &gt;
			/// Base Types &gt; B &gt; Base Types &gt; C. Every ancestor is recorded in
			/// baseTypesById so AddMembers can place inherited members under it.
			/// </summary>
			private void AddAncesstors(Dictionary<string, BaseTypeNode> baseTypesById, 
										   C1.D2H.Sandcastle.Xml.ReflectionDictionary reflectionDictionary, 
										   C1.D2H.Sandcastle.Xml.ReflectionApiWrapper apiWrapper)
			{
				apiWrapper.Element = Element;

				string[] baseTypesIds = apiWrapper.GetAncestorsIDs();
				if (baseTypesIds != null && baseTypesIds.Length > 0)
				{
					InheratedTypeNode parentNode = this;
					foreach (string baseTypeId in baseTypesIds)
					{
						// The element comes from the dictionary by id; when it is null,
						// FormatTreeNode shows the node by its ApiId with a class icon.
						BaseTypeNode newNode = new BaseTypeNode(baseTypeId, reflectionDictionary[baseTypeId], false, this);
						baseTypesById.Add(baseTypeId, newNode);
						BaseTypesContainerNode baseTypesNode = parentNode.GetBaseTypesNode(true);
						baseTypesNode.Nodes.Add(newNode);
						parentNode = newNode;
					}
				}
			}

			/// <summary>
			/// Only ids not already in baseTypesById are added, so an interface already added under
			/// the same id is not repeated.
			/// </summary>
			private void AddImplementInterfaces(Dictionary<string, BaseTypeNode> baseTypesById, 
												C1.D2H.Sandcastle.Xml.ReflectionDictionary reflectionDictionary,
												C1.D2H.Sandcastle.Xml.ReflectionApiWrapper apiWrapper)
			{
				apiWrapper.Element = Element;

				string[] typeImplementIds = apiWrapper.GetImplementTypesIDs();
				if (typeImplementIds != null && typeImplementIds.Length > 0)
				{
					// Interfaces are listed from this type. Each interface lands in the same
					// "Base Types" container as the first ancestor.
					foreach (string typeImplementId in typeImplementIds)
					{
						// add interface if not exists
						if (!baseTypesById.ContainsKey(typeImplementId))
						{
							BaseTypeNode newNode = new BaseTypeNode(typeImplementId, reflectionDictionary[typeImplementId], true, this);
							baseTypesById.Add(typeImplementId, newNode);
							BaseTypesContainerNode baseTypesNode = this.GetBaseTypesNode(true);
							baseTypesNode.Nodes.Add(newNode);
						}
					}
				}
			}

			/// <summary>
			/// Each member goes under this type when its container id is this type's id. It goes
			/// under the matching base type node when the container is a recorded ancestor or
			/// interface, and is skipped otherwise. This must run after the two base-type passes,
			/// since it reads the map they fill.
			/// </summary>
			private void AddMembers(Dictionary<string, BaseTypeNode> baseTypesById, 
										   C1.D2H.Sandcastle.Xml.ReflectionDictionary reflectionDictionary,
										   C1.D2H.Sandcastle.Xml.ReflectionApiWrapper apiWrapper)
			{
				apiWrapper.Element = Element;

				// Captured before the wrapper is repointed at each member, so the comparison uses
				// this type's id.
				string typeId = apiWrapper.Id;

				XmlNodeList memberTags = Element.SelectNodes(C1.D2H.Sandcastle.Xml.ReflectionFormat.XPath.ChildElements);
				foreach (XmlElement memberTag in memberTags)
				{
					XmlElement memberElement = reflectionDictionary.GetApiElementByElementTag(memberTag);
					apiWrapper.Element = memberElement;

					string containerId = apiWrapper.GetSingleContainerID();

					if (containerId == typeId)
					{
						// add
						MemberNode memberNode = new MemberNode(memberElement, apiWrapper.Id);
						this.Nodes.Add(memberNode);
					}
					else if (containerId != null && baseTypesById.ContainsKey(containerId))
					{
						// add
						MemberNode memberNode = new MemberNode(memberElement, apiWrapper.Id);
						BaseTypeNode baseTypeNode = baseTypesById[containerId];
						baseTypeNode.Nodes.Add(memberNode);
					}
				}
			}
			
			/// <summary>
			/// Appends one TypeNode for each nested type recorded under this type's id; UpdateNodes
			/// then builds their children.
			/// </summary>
			private void AddNestedTypes(C1.D2H.Sandcastle.Xml.ReflectionApiWrapper apiWrapper, Dictionary<string, ArrayList> nestedTypesByContainer)
			{
				apiWrapper.Element = Element;

				string thisApiId = apiWrapper.Id;
				if (nestedTypesByContainer.ContainsKey(thisApiId))
				{
					ArrayList apiElementsList = nestedTypesByContainer[thisApiId];
					foreach (XmlElement apiElement in apiElementsList)
					{
						apiWrapper.Element = apiElement;
						TypeNode tNode = new TypeNode(apiElement, apiWrapper.Id);
						this.Nodes.Add(tNode);
					}

				}
			}

			/// <summary>
			/// Order matters. After Clear, the "Base Types" container is created first, then
			/// members, then nested types. Members depend on the base-type map, and the loop can
			/// only recurse into nested types once they have been added. BaseTypeNode is not a
			/// TypeNode, so the loop does not recurse into base types.
			/// </summary>
			public void UpdateNodes(C1.D2H.Sandcastle.Xml.ReflectionDictionary reflectionDictionary, Dictionary<string, ArrayList> nestedTypesByContainer)
			{
				C1.D2H.Sandcastle.Xml.ReflectionApiWrapper _apiWraper = new C1.D2H.Sandcastle.Xml.ReflectionApiWrapper();
			
				Dictionary<string, BaseTypeNode> baseTypesById = new Dictionary<string,BaseTypeNode>();

				Nodes.Clear();
			
				AddAncesstors(baseTypesById, reflectionDictionary, _apiWraper);
				AddImplementInterfaces(baseTypesById, reflectionDictionary, _apiWraper);
				AddMembers(baseTypesById, reflectionDictionary, _apiWraper);
				baseTypesById = null;
				
				AddNestedTypes(_apiWraper, nestedTypesByContainer);

				for (int i = 0; i < Nodes.Count; i++)
				{
					TypeNode tNode = this.Nodes[i] as TypeNode;
					if (tNode != null)
					{
						tNode.UpdateNodes(reflectionDictionary, nestedTypesByContainer);
					}
				}
			}

			public override ReflectionNodeType NodeType
			{
				get { return ReflectionNodeType.Type;}
			}
		}

		/// <summary>
		/// INTERNAL USE
		/// </summary>
		public class BaseTypeNode : InheratedTypeNode
		{
			/// <summary>
			/// Chooses the interface or class icon and sort position 2 or 1.
			/// </summary>
			private bool _isInterface;
			/// <summary>
			/// The TypeNode whose UpdateNodes created this node, even when it sits deep inside
			/// another ancestor's container.
			/// </summary>
			private TypeNode _inheritedType;

			internal BaseTypeNode(string apiId, XmlElement apiElement, bool isInterface, TypeNode inheritedType) : base (apiElement, apiId)
			{
				this._isInterface = isInterface;
				this._inheritedType = inheritedType;
			}

			public bool IsInterface
			{
				get { return _isInterface;}
			}

			public TypeNode InheritedType
			{
				get { return _inheritedType;}
			}

			public override ReflectionNodeType NodeType
			{
				get { return ReflectionNodeType.BaseType;}
			}
		}

		/// <summary>
		/// INTERNAL USE
		/// </summary>
		public class MemberNode : ReflectionNode
		{
			internal MemberNode(XmlElement element, string apiId) : base (element, apiId)
			{
			}

			public override ReflectionNodeType NodeType
			{
				get { return ReflectionNodeType.Member;}
			}
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Hidden from the designer's property grid; every assignment, including the same document,
		/// rebuilds the tree, and null empties it.
		/// </summary>
		[Browsable(false)]
		public XmlDocument ReflectionDocument
		{
			get { return _reflectionDocument;}
			set
			{
				_reflectionDocument = value;
				UpdateAllTree();
			}
		}

		/// <summary>
		/// The getter returns null when nothing is selected. The setter clears the selection on
		/// null and throws ArgumentException for a node whose TreeNode is not in this control's
		/// tree.
		/// </summary>
		public ReflectionNode SelectedNode
		{
			get
			{
				TreeNode selected = _treeView.SelectedNode;
				if (selected != null)
					return selected.Tag as ReflectionNode;

				return null;
			}
			set
			{
				if (value == null)
				{
					_treeView.SelectedNode = null;
					return;
				}

				if (value.TreeNode.TreeView != _treeView)
				{
					throw new ArgumentException();
				}

				_treeView.SelectedNode = value.TreeNode;
			}
		}

		/// <summary>
		/// Reads and writes the inner tree view's color directly.
		/// </summary>
		public Color TreeBackColor
		{
			get { return _treeView.BackColor;}
			set { _treeView.BackColor = value; }
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds the tooltip created in InitializeComponent.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonsPanel = new System.Windows.Forms.Panel();
			this.btnExclude = new System.Windows.Forms.Button();
			this.mainPanel = new System.Windows.Forms.Panel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.buttonsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonsPanel
			// 
			this.buttonsPanel.Controls.Add(this.btnExclude);
			this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonsPanel.Location = new System.Drawing.Point(0, 425);
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.Size = new System.Drawing.Size(376, 36);
			this.buttonsPanel.TabIndex = 1;
			// 
			// btnExclude
			// 
			this.btnExclude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExclude.Location = new System.Drawing.Point(208, 6);
			this.btnExclude.Name = "btnExclude";
			this.btnExclude.Size = new System.Drawing.Size(168, 23);
			this.btnExclude.TabIndex = 2;
			this.btnExclude.Text = "Find elements to &exclude";
			this.btnExclude.UseVisualStyleBackColor = true;
			// 
			// mainPanel
			// 
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point(0, 0);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new System.Drawing.Size(376, 425);
			this.mainPanel.TabIndex = 0;
			// 
			// ReflectionBrowser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mainPanel);
			this.Controls.Add(this.buttonsPanel);
			this.Name = "ReflectionBrowser";
			this.Size = new System.Drawing.Size(376, 461);
			this.buttonsPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
