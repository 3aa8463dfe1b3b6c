/*
 * A dialog for editing a project's context-string hierarchy as a tree and attaching project topics
 * to its nodes. The constructor loads every project topic, builds a topicNode model under `root`
 * from the project's sibling lists, then mirrors it into the TreeView, where each TreeNode's Tag
 * points back to its topicNode. Each edit (add, delete, cut/paste, drag-drop, rename,
 * attach/detach) updates the model and the view together, then calls makeContextStrings to
 * recompute every topic's dotted paths. Label-edit validation is deferred through editingNode,
 * editedNodeValue and restartEditing, which doIdle consumes on Application.Idle. OK clears the
 * project's context tree and re-adds every node depth-first.
 */
namespace C1.D2H.Gui.H20CtxtStrings {
	using DocToHelp = global::DocToHelp; // the engine interop, not the namespace C1.DocToHelp
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	public class fullEditor : System.Windows.Forms.Form {
		private System.Windows.Forms.ListBox lbTopics;
		private System.Windows.Forms.ContextMenu cmenuTree;
		private System.Windows.Forms.MenuItem cmenuTreeCut;
		private System.Windows.Forms.MenuItem cmenuTreePaste;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem cmenuAttach;
		private System.Windows.Forms.MenuItem cmenuClear;
		private System.Windows.Forms.MenuItem cmenuDelete;
		private System.Windows.Forms.MenuItem cmenuEdit;
		private System.Windows.Forms.MenuItem cmenuAdd;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Button cmdDelete;
		private System.Windows.Forms.Button cmdDetach;
		private System.Windows.Forms.Button cmdAttach;
		private System.Windows.Forms.Label lblTopics;
		private System.Windows.Forms.CheckBox cbMultiRoot;
		private System.Windows.Forms.TreeView tvContext;

		// --------------------- TOPIC OBJECT ---------------------

		private class topic {

			public string	name = "";
			public string	contextString = "";
			/// <summary>
			/// -1 means "no topic", the same marker ParseSiblings reads and AddNodes writes.
			/// </summary>
			public int		id = -1;

			public topic( topic oldTopic ) {
				name			= oldTopic.name;
				contextString	= oldTopic.contextString;
				id				= oldTopic.id;
			}

			public topic( string newName, int newid, string newContextString ) {
				name			= newName;
				contextString	= newContextString;
				id				= newid;
			}

			/// <summary>
			/// The ListBox displays items through ToString, so lbTopics shows topic names.
			/// </summary>
			public override string ToString() {
				return name;
			}

		}

		// ------------------- TOPIC TREE NODE --------------------

		private class topicNode {

			/// <summary>
			/// One dotted-path segment. Empty means a newly added node that has not been named yet.
			/// </summary>
			private string		contextName		= "";
			/// <summary>
			/// The full dotted path last computed by buildContextStrings.
			/// </summary>
			private string		contextString	= "";
			private topic		topic;
			private topicNode	parent;
			private ArrayList	nodes;

			public topicNode() {
				nodes = new ArrayList();
			}

			public topicNode( string newContextName ) {
				nodes			= new ArrayList();
				contextName		= newContextName;
			}

			/// <summary>
			/// Deep-copies the subtree, and each copied child gets this copy as its parent. The
			/// copy's own parent stays null until Add sets it. Topic references are shared, not
			/// copied, so pasted nodes keep the same topic objects.
			/// </summary>
			public topicNode( topicNode oldTopicNode ) {
				topic			= oldTopicNode.topic;
				contextName		= oldTopicNode.contextName;
				contextString	= oldTopicNode.contextString;
				parent			= null;

				nodes = new ArrayList();

				foreach( topicNode node in oldTopicNode.nodes ) {
					topicNode newnode = new topicNode( node );
					newnode.parent = this;

					nodes.Add( newnode );
				}
			}

			public void attachTopic( topic newTopic ) {
				topic = newTopic;
			}

			public void clearTopic() {
				topic = null;
			}

			public topic getTopic() {
				return topic;
			}

			public topicNode getParent() {
				return parent;
			}

			public void setParent( topicNode newParent ) {
				parent = newParent;
			}

			public string getContextName() {
				return contextName;
			}

			public void setContextName( string newContextName ) {
				contextName = newContextName;
			}

			/// <summary>
			/// Joins names from the root down, e.g. root "A", child "B", grandchild "C" gives
			/// "A.B.C". The root's own name is included.
			/// </summary>
			public string getContextString() {
				if( parent == null )
					return contextName;

				return parent.getContextString() + "." + contextName;
			}

			/// <summary>
			/// Produces the TreeView text, e.g. "B - Intro" when topic "Intro" is attached to node
			/// "B".
			/// </summary>
			public string getFullLabel() {
				if( contextName.Equals( "" ) )
					return Const.DefaultContextName;

				if( topic == null )
					return contextName;

				return contextName + " - " + topic.name;
			}

			/// <summary>
			/// Rebuilds the TreeNode subtree from scratch. Each child gets a fresh empty TreeNode
			/// filled recursively, and the Tag links every view node back to its model node.
			/// </summary>
			public void UpdateTreeView( TreeNode node ) {
				node.Text = getFullLabel();

				node.Tag = this;
				node.Nodes.Clear();

				foreach( topicNode nd in nodes )
					nd.UpdateTreeView( node.Nodes.Add( "" ) );
			}

			public void Add( topicNode node ) {
				node.parent = this;
				nodes.Add( node );
			}

			/// <summary>
			/// The removed node keeps its parent link; a later Add overwrites it.
			/// </summary>
			public void Remove( topicNode node ) {
				nodes.Remove( node );
			}

			public void Clear() {
				nodes.Clear();
			}

			public topicNode Get( int index ) {
				return (topicNode) nodes[ index ];
			}

			public int Count() {
				return nodes.Count;
			}

			/// <summary>
			/// Resets the node paths and attached topic strings in this subtree so
			/// buildContextStrings starts from empty.
			/// </summary>
			private void clearContextStrings() {
				if( topic != null )
					topic.contextString = "";

				contextString = "";

				foreach( topicNode nd in nodes )
					nd.clearContextStrings();
			}

			/// <summary>
			/// `context` is the parent's dotted path. A topic attached to several nodes accumulates
			/// all their paths joined by ';', e.g. "A.B;A.C".
			/// </summary>
			private void buildContextStrings( string context ) {
				if( contextString != "" )
					contextString += ";";
			
				if( context == "" )
					context = contextName;
				else
					context += "." + contextName;

				contextString = context;

				if( topic != null )
					if( topic.contextString == "" )
						topic.contextString = contextString;
					else
						topic.contextString += ";" + contextString;

				foreach( topicNode nd in nodes )
					nd.buildContextStrings( context );
			}

			/// <summary>
			/// Clearing must come first, or topics would keep stale paths in their ';' lists.
			/// </summary>
			public void makeContextStrings() {
				clearContextStrings();

				buildContextStrings( "" );
			}

			/// <summary>
			/// Root has no siblings, so it returns false. Excluding `this` lets a node keep its
			/// current name.
			/// </summary>
			public bool findSibling( string nodeName ) {
				if( parent == null )
					return false;

				foreach( topicNode nd in parent.nodes )
					if( nd.contextName == nodeName && nd != this )
						return true;

				return false;
			}

			public bool findChild( string nodeName ) {
				foreach( topicNode nd in nodes )
					if( nd.contextName == nodeName )
						return true;

				return false;
			}

			/// <summary>
			/// Searches the view's nodes depth-first rather than the model. DragOver uses it to
			/// refuse drops into the dragged node's own subtree.
			/// </summary>
			public static bool IsDescendant( TreeNode parentNode, TreeNode childNode ) {
				foreach( TreeNode node in parentNode.Nodes ) {
					if( node == childNode )
						return true;
					if( IsDescendant( node, childNode ) )
						return true;
				}

				return false;
			}

		}

		// --------------------------------------------------------

		private TreeNode	editingNode			= null;
		/// <summary>
		/// Text that doIdle writes back into editingNode.
		/// </summary>
		private string		editedNodeValue		= "";
		/// <summary>
		/// When true, doIdle reopens the label editor on editingNode.
		/// </summary>
		private bool		restartEditing		= false;

		/// <summary>
		/// Every project topic. Tree nodes reference these same objects, so context strings built
		/// through the tree are read back through this list.
		/// </summary>
		private ArrayList	topics				= new ArrayList();
		/// <summary>
		/// The model root always exists. ParseSiblings maps top-level entries onto it instead of
		/// creating a new node.
		/// </summary>
		private topicNode	root				= new topicNode();
		/// <summary>
		/// The subtree removed by Cut and awaiting Paste.
		/// </summary>
		private topicNode	treeClipboard		= null;

		private DocToHelp.Project	d2hProject;
		/// <summary>
		/// The topic whose context string getTopicContext returns.
		/// </summary>
		private int m_topicid;

		/// <summary>
		/// Designer layout. The context-menu items and the buttons share the addNode, deleteNode,
		/// attachTopic and clearTopic handlers.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fullEditor));
			this.lbTopics = new System.Windows.Forms.ListBox();
			this.tvContext = new System.Windows.Forms.TreeView();
			this.cmenuTree = new System.Windows.Forms.ContextMenu();
			this.cmenuAdd = new System.Windows.Forms.MenuItem();
			this.cmenuAttach = new System.Windows.Forms.MenuItem();
			this.cmenuClear = new System.Windows.Forms.MenuItem();
			this.cmenuDelete = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.cmenuTreeCut = new System.Windows.Forms.MenuItem();
			this.cmenuTreePaste = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.cmenuEdit = new System.Windows.Forms.MenuItem();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdDelete = new System.Windows.Forms.Button();
			this.cmdDetach = new System.Windows.Forms.Button();
			this.cmdAttach = new System.Windows.Forms.Button();
			this.lblTopics = new System.Windows.Forms.Label();
			this.cbMultiRoot = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lbTopics
			// 
			this.lbTopics.HorizontalScrollbar = true;
			this.lbTopics.IntegralHeight = false;
			this.lbTopics.Location = new System.Drawing.Point(306, 24);
			this.lbTopics.Name = "lbTopics";
			this.lbTopics.Size = new System.Drawing.Size(240, 272);
			this.lbTopics.TabIndex = 1;
			this.lbTopics.SelectedIndexChanged += new System.EventHandler(this.lbTopics_SelectedIndexChanged);
			// 
			// tvContext
			// 
			this.tvContext.AllowDrop = true;
			this.tvContext.ContextMenu = this.cmenuTree;
			this.tvContext.HideSelection = false;
			this.tvContext.HotTracking = true;
			this.tvContext.ImageIndex = -1;
			this.tvContext.LabelEdit = true;
			this.tvContext.Location = new System.Drawing.Point(8, 8);
			this.tvContext.Name = "tvContext";
			this.tvContext.SelectedImageIndex = -1;
			this.tvContext.Size = new System.Drawing.Size(288, 288);
			this.tvContext.TabIndex = 0;
			this.tvContext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvContext_MouseDown);
			this.tvContext.DragOver += new System.Windows.Forms.DragEventHandler(this.tvContext_DragOver);
			this.tvContext.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvContext_KeyUp);
			this.tvContext.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvContext_AfterSelect);
			this.tvContext.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvContext_AfterLabelEdit);
			this.tvContext.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvContext_DragEnter);
			this.tvContext.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvContext_ItemDrag);
			this.tvContext.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvContext_BeforeLabelEdit);
			this.tvContext.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvContext_DragDrop);
			// 
			// cmenuTree
			// 
			this.cmenuTree.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.cmenuAdd,
																					  this.cmenuAttach,
																					  this.cmenuClear,
																					  this.cmenuDelete,
																					  this.menuItem4,
																					  this.cmenuTreeCut,
																					  this.cmenuTreePaste,
																					  this.menuItem5,
																					  this.cmenuEdit});
			this.cmenuTree.Popup += new System.EventHandler(this.cmenuTree_Popup);
			// 
			// cmenuAdd
			// 
			this.cmenuAdd.Index = 0;
			this.cmenuAdd.Text = "Add child";
			this.cmenuAdd.Click += new System.EventHandler(this.addNode);
			// 
			// cmenuAttach
			// 
			this.cmenuAttach.Index = 1;
			this.cmenuAttach.Text = "Attach topic";
			this.cmenuAttach.Click += new System.EventHandler(this.attachTopic);
			// 
			// cmenuClear
			// 
			this.cmenuClear.Index = 2;
			this.cmenuClear.Text = "Detach topic";
			this.cmenuClear.Click += new System.EventHandler(this.clearTopic);
			// 
			// cmenuDelete
			// 
			this.cmenuDelete.Index = 3;
			this.cmenuDelete.Text = "Delete";
			this.cmenuDelete.Click += new System.EventHandler(this.deleteNode);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 4;
			this.menuItem4.Text = "-";
			// 
			// cmenuTreeCut
			// 
			this.cmenuTreeCut.Index = 5;
			this.cmenuTreeCut.Text = "Cut";
			this.cmenuTreeCut.Click += new System.EventHandler(this.cmenuTreeCut_Click);
			// 
			// cmenuTreePaste
			// 
			this.cmenuTreePaste.Index = 6;
			this.cmenuTreePaste.Text = "Paste";
			this.cmenuTreePaste.Click += new System.EventHandler(this.cmenuTreePaste_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 7;
			this.menuItem5.Text = "-";
			// 
			// cmenuEdit
			// 
			this.cmenuEdit.Index = 8;
			this.cmenuEdit.Text = "Edit context name";
			this.cmenuEdit.Click += new System.EventHandler(this.cmenuEdit_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.cmdOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOk.Location = new System.Drawing.Point(379, 342);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(80, 24);
			this.cmdOk.TabIndex = 6;
			this.cmdOk.Text = "OK";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(467, 342);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(80, 24);
			this.cmdCancel.TabIndex = 7;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdAdd
			// 
			this.cmdAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdAdd.Location = new System.Drawing.Point(8, 296);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(72, 24);
			this.cmdAdd.TabIndex = 2;
			this.cmdAdd.Text = "&Add";
			this.cmdAdd.Click += new System.EventHandler(this.addNode);
			// 
			// cmdDelete
			// 
			this.cmdDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdDelete.Location = new System.Drawing.Point(80, 296);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(72, 24);
			this.cmdDelete.TabIndex = 3;
			this.cmdDelete.Text = "&Delete";
			this.cmdDelete.Click += new System.EventHandler(this.deleteNode);
			// 
			// cmdDetach
			// 
			this.cmdDetach.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdDetach.Location = new System.Drawing.Point(224, 296);
			this.cmdDetach.Name = "cmdDetach";
			this.cmdDetach.Size = new System.Drawing.Size(72, 24);
			this.cmdDetach.TabIndex = 5;
			this.cmdDetach.Text = "D&etach";
			this.cmdDetach.Click += new System.EventHandler(this.clearTopic);
			// 
			// cmdAttach
			// 
			this.cmdAttach.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdAttach.Location = new System.Drawing.Point(152, 296);
			this.cmdAttach.Name = "cmdAttach";
			this.cmdAttach.Size = new System.Drawing.Size(72, 24);
			this.cmdAttach.TabIndex = 4;
			this.cmdAttach.Text = "A&ttach";
			this.cmdAttach.Click += new System.EventHandler(this.attachTopic);
			// 
			// lblTopics
			// 
			this.lblTopics.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTopics.Location = new System.Drawing.Point(308, 8);
			this.lblTopics.Name = "lblTopics";
			this.lblTopics.Size = new System.Drawing.Size(240, 16);
			this.lblTopics.TabIndex = 17;
			this.lblTopics.Text = "Topics:";
			// 
			// cbMultiRoot
			// 
			this.cbMultiRoot.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.cbMultiRoot.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbMultiRoot.Location = new System.Drawing.Point(8, 344);
			this.cbMultiRoot.Name = "cbMultiRoot";
			this.cbMultiRoot.Size = new System.Drawing.Size(288, 16);
			this.cbMultiRoot.TabIndex = 18;
			this.cbMultiRoot.Text = "Allow multiple roots";
			this.cbMultiRoot.CheckedChanged += new System.EventHandler(this.cbMultiRoot_CheckedChanged);
			// 
			// fullEditor
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(556, 373);
			this.Controls.Add(this.cbMultiRoot);
			this.Controls.Add(this.lblTopics);
			this.Controls.Add(this.cmdAttach);
			this.Controls.Add(this.cmdDetach);
			this.Controls.Add(this.cmdDelete);
			this.Controls.Add(this.cmdAdd);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.tvContext);
			this.Controls.Add(this.lbTopics);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(456, 400);
			this.Name = "fullEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ContextString Full View";
			this.Resize += new System.EventHandler(this.fullEditor_Resize);
			this.Load += new System.EventHandler(this.fullEditor_Load);
			this.Closed += new System.EventHandler(this.fullEditor_Closed);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Topics must be loaded before ParseSiblings, because findTopic looks nodes' topic IDs up
		/// in that list. TopicsDone fills the list box and the tree last.
		/// </summary>
		public fullEditor( DocToHelp.Project project, int topicid ) {
			InitializeComponent();
			C1.Util.Localization.C1Localizer.LocalizeInheritedForm( this, this.Container );

			Application.Idle += new EventHandler(doIdle);

			d2hProject	= project;
			m_topicid	= topicid;

			IEnumerator myEnumerator = d2hProject.Topics.GetEnumerator();
			myEnumerator.Reset();

			while( myEnumerator.MoveNext() ) {
				DocToHelp.Topic topic = (DocToHelp.Topic) myEnumerator.Current;
				AddTopic( topic.Title, topic.ID );
			}

			ParseSiblings( "", null );

			TopicsDone();
		}

		private void fullEditor_Closed(object sender, System.EventArgs e) {
			// A new delegate for the same target and method compares equal, so this removes the
			// subscription made in the constructor.
			Application.Idle -= new EventHandler( doIdle );
		}

		/// <summary>
		/// Linear search. It returns null for an unknown id, and ParseSiblings then attaches null,
		/// leaving the node without a topic.
		/// </summary>
		private topic findTopic( int id ) {
			foreach( topic t in topics )
				if( t.id == id )
					return t;

			return null;
		}

		/// <summary>
		/// Parses entries of the form label!id separated by ';', e.g. "A!5;B!-1" gives node A with
		/// topic 5 and node B with none. Each entry's children are fetched by recursing with its
		/// dotted path. Top-level entries map onto root, which takes the entry's label.
		/// </summary>
		private void ParseSiblings( string parentS, topicNode parent ) {
			string	siblings		= d2hProject.GetSiblingsEx( parentS );
			int		firstSemicolon;
			int		firstExlam;
			int		topicID;
			string	contextLabel;

			while( siblings.Length > 0 ) {
				firstSemicolon	= siblings.IndexOf( ";" );

				if( firstSemicolon == -1 )
					firstSemicolon = siblings.Length;

				firstExlam = siblings.IndexOf( "!" );
				contextLabel = siblings.Substring( 0, firstExlam );
				topicID = Convert.ToInt32( siblings.Substring( firstExlam + 1, firstSemicolon - ( firstExlam + 1 ) ) );

				// Substring(firstSemicolon) keeps the leading ';', which the next line drops.
				// After the last entry the string is empty and the loop ends.
				siblings = siblings.Substring( firstSemicolon );
				if( siblings.Length > 0 )
					siblings = siblings.Substring( 1 );

				topicNode node;

				if( parent == null ) {
					node = root;
					root.setContextName( contextLabel );
				} else {
					node = new topicNode( contextLabel );
					parent.Add( node );
				}

				topic t;

				if( topicID != -1 ) {
					t = findTopic( topicID );
					node.attachTopic( t );
				}

				// Builds the child query path, e.g. parentS "A" and label "B" give "A.B".
				string newParent = parentS;

				if( newParent != "" )
					newParent += ".";

				newParent += contextLabel;

				ParseSiblings( newParent, node );
			}
		}

		public void AddTopic( string name, int id ) {
			topic newTopic = new topic( name, id, "" );
			topics.Add( newTopic );
		}

		public void AddTopic( string name, int id, string contextstring ) {
			topic newTopic = new topic( name, id, contextstring );
			topics.Add( newTopic );
		}

		/// <summary>
		/// Only one top-level TreeNode is created; UpdateTreeView draws the whole model under it.
		/// </summary>
		public void TopicsDone() {
			foreach( topic t in topics )
				lbTopics.Items.Add( t );

			root.UpdateTreeView( tvContext.Nodes.Add( "" ) );
		}

		/// <summary>
		/// Detaches the selected node's topic, removes its subtree from the model and the view,
		/// then recomputes. Topics attached only inside the removed subtree end up with no path,
		/// because the rebuild starts from root.
		/// </summary>
		private void deleteNode(object sender, System.EventArgs e) {
			// Don't delete the root node
			if(tvContext.SelectedNode.Tag == root)
				return;

			// delete context confirmation message
			if(MessageBox.Show(Const.DeleteContextQuestion, Const.DocToHelpName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
				return;

			if( tvContext.SelectedNode == null )
				return;

			clearTopic( sender, e );

			topicNode		deleted = (topicNode) tvContext.SelectedNode.Tag;
			// The children are copied out before the view node is removed, so their model nodes
			// can still be reached afterwards.
			TreeNode []		children = new TreeNode[ tvContext.SelectedNode.Nodes.Count ];
			TreeNodeCollection	collection = tvContext.SelectedNode.Parent == null ? tvContext.Nodes : tvContext.SelectedNode.Parent.Nodes;

			tvContext.SelectedNode.Nodes.CopyTo( children, 0 );
			deleted.getParent().Remove( deleted );

			foreach( TreeNode node in children ) {
				topicNode	childNode = (topicNode) node.Tag;

				if( childNode.getTopic() != null )
					childNode.getTopic().contextString = "";

				childNode.clearTopic();
			}

			collection.Remove(tvContext.SelectedNode);

			makeContextStrings();
		}
		
		/// <summary>
		/// The new node has an empty name, so it shows the default label and opens for editing
		/// immediately. tvContext_AfterLabelEdit then validates the typed name.
		/// </summary>
		private void addNode(object sender, System.EventArgs e) {
			// Create the new tree node
			topicNode		newNode = new topicNode( "" );

			if( tvContext.SelectedNode == null )
				return;

			((topicNode) tvContext.SelectedNode.Tag).Add( newNode );
			makeContextStrings();

			// add it into the tree
			TreeNode		node = tvContext.SelectedNode.Nodes.Add( "" );

			newNode.UpdateTreeView( node );
			tvContext.SelectedNode.Expand();

			node.BeginEdit();
		}

		/// <summary>
		/// Refuses an unnamed node and the multi-root placeholder. The same topic may be attached
		/// to many nodes. The AfterSelect call refreshes the button states.
		/// </summary>
		private void attachTopic(object sender, System.EventArgs e) {
			if( lbTopics.SelectedItem == null || tvContext.SelectedNode == null || tvContext.SelectedNode.Text == Const.DefaultContextRoot  )
				return;

			topicNode myNode = (topicNode) tvContext.SelectedNode.Tag;

			if( myNode.getContextName() == "" )
				return;

			myNode.attachTopic( (topic) lbTopics.SelectedItem );
			tvContext.SelectedNode.Text = myNode.getContextName() + " - " + myNode.getTopic().name;
			makeContextStrings();

			tvContext_AfterSelect( sender, null );
		}

		/// <summary>
		/// Resets every topic, including ones attached nowhere, so topics absent from the tree end
		/// up with "".
		/// </summary>
		private void makeContextStrings() {
			foreach( topic t in topics )
				t.contextString	= "";

			root.makeContextStrings();
		}

		/// <summary>
		/// The root cannot be cut. The subtree leaves both the view and the model at once, so if it
		/// is never pasted, OK saves the tree without it.
		/// </summary>
		private void cmenuTreeCut_Click(object sender, System.EventArgs e) {
			if( ((topicNode) tvContext.SelectedNode.Tag).getParent() == null )
				return;

			treeClipboard = (topicNode) tvContext.SelectedNode.Tag;
			tvContext.SelectedNode.Remove();
			treeClipboard.getParent().Remove( treeClipboard );
		}

		/// <summary>
		/// Pastes a deep copy and empties the clipboard, so each cut can be pasted once. Names must
		/// be unique among the target's children.
		/// </summary>
		private void cmenuTreePaste_Click(object sender, System.EventArgs e) {
			if( treeClipboard == null )
				return;

			topicNode	pasted	= new topicNode( treeClipboard );
			topicNode	myNode	= (topicNode) tvContext.SelectedNode.Tag;

			if( myNode.getContextName() == "" )
				return;

			if( myNode.findChild( pasted.getContextName() ) ) {
				MessageBox.Show( Const.ContextNodeExists, Const.DocToHelpName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

			myNode.Add( pasted );
			makeContextStrings();

			TreeNode	node = tvContext.SelectedNode.Nodes.Add( "" );

			pasted.UpdateTreeView( node );
			treeClipboard = null;
		}

		/// <summary>
		/// Moves the model node, then rebuilds its view subtree under the drop target instead of
		/// moving the TreeNode itself. WinForms raises DragDrop only when DragOver left a non-None
		/// effect, so self, descendant and same-parent drops never get here.
		/// </summary>
		private void tvContext_DragDrop( object sender, DragEventArgs e ) {
			TreeNode		draggedNode	= (TreeNode) e.Data.GetData( "System.Windows.Forms.TreeNode" );
			TreeNode		destNode	= tvContext.GetNodeAt( tvContext.PointToClient( new Point( e.X, e.Y ) ) );

			if( destNode == null || draggedNode == null )
				return;

			topicNode		draggedTopicNode	= (topicNode) draggedNode.Tag;
			topicNode		destTopicNode		= (topicNode) destNode.Tag;

			if( destTopicNode.getContextName() == "" )
				return;

			if( destTopicNode.findChild( draggedTopicNode.getContextName() ) ) {
				MessageBox.Show( Const.ContextNodeExists, Const.DocToHelpName, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

			draggedNode.Remove();

			draggedTopicNode.getParent().Remove( draggedTopicNode );
			destTopicNode.Add( draggedTopicNode );

			makeContextStrings();

			draggedTopicNode.UpdateTreeView( destNode.Nodes.Add( "" ) );
		}

		private void tvContext_DragEnter( object sender, DragEventArgs e ) {
			// The Tag type check accepts only nodes dragged from this editor's tree.
			if( e.Data.GetDataPresent( "System.Windows.Forms.TreeNode" ) && ( (TreeNode) e.Data.GetData( "System.Windows.Forms.TreeNode" ) ).Tag.GetType().Name == "topicNode" )
				e.Effect = DragDropEffects.Move | DragDropEffects.Scroll;
		}

		/// <summary>
		/// The root has no parent and cannot be dragged.
		/// </summary>
		private void tvContext_ItemDrag( object sender, ItemDragEventArgs e ) {
			if( ((topicNode) ((TreeNode) e.Item).Tag).getParent() == null )
				return;

			tvContext.DoDragDrop( e.Item, DragDropEffects.Move | DragDropEffects.Scroll );
		}

		private void tvContext_DragOver( object sender, DragEventArgs e ) {
			e.Effect = DragDropEffects.None;

			TreeNode		draggedNode	= (TreeNode) e.Data.GetData( "System.Windows.Forms.TreeNode" );
			TreeNode		overNode	= tvContext.GetNodeAt( tvContext.PointToClient( new Point( e.X, e.Y ) ) );

			// no action if not over a node, or nothing is being dragged
			if( overNode == null || draggedNode == null )
				return;

			// Selecting the hovered node highlights the drop target, because HideSelection is off.
			tvContext.SelectedNode = overNode;

			// Dropping onto itself or into its own subtree would create a cycle, and dropping onto
			// its current parent changes nothing.
			if( ( overNode != draggedNode ) &&
				!topicNode.IsDescendant( draggedNode, overNode ) &&
				( draggedNode.Parent != overNode ) )
				e.Effect = DragDropEffects.Move | DragDropEffects.Scroll;
		}

		/// <summary>
		/// Applies deferred label changes outside the label-edit events. With restartEditing set,
		/// it restores the pending text and reopens the editor. Otherwise it writes the final text,
		/// e.g. the full label after a rename, and stops tracking.
		/// </summary>
		private void doIdle(object sender, EventArgs e) {
			if( restartEditing ) {
				if( editingNode != null ) {
					editingNode.Text = editedNodeValue;
					editingNode.BeginEdit();
				}
			} else {
				if( editingNode != null )
					editingNode.Text = editedNodeValue;

				editedNodeValue	= "";
				editingNode		= null;
			}

			restartEditing	= false;
		}

		private void tvContext_BeforeLabelEdit( object sender, NodeLabelEditEventArgs e ) {
			// Set when doIdle reopened this edit, so the edit proceeds and tracking stops.
			if( editingNode != null ) {
				// This can happen only just after an editing of a node is complete.
				// When that happens, stop tracking the last edited node.
				editingNode = null;
				restartEditing = false;
				return;
			}

			// a node with an attached topic is restarted on idle showing only its context name
			topicNode node = (topicNode) e.Node.Tag;
			// For "B - Intro" the edit is cancelled, the text becomes "B", and doIdle reopens the
			// editor, so only the name is edited.
			if( node.getTopic() != null ) {
				e.Node.Text = node.getContextName();
				editedNodeValue = e.Node.Text;
				editingNode = e.Node;
				restartEditing = true;
				e.CancelEdit = true;
			}
		}

		/// <summary>
		/// e.Label is null when the text was left unchanged. In that case the existing text is
		/// validated instead. A failed check shows an error and reopens the editor with the
		/// rejected text. '.' and ';' are refused because they separate path segments and path
		/// lists.
		/// </summary>
		private void tvContext_AfterLabelEdit( object sender, NodeLabelEditEventArgs e ) {
			topicNode node = (topicNode) e.Node.Tag;

			if( e.Label != null && e.Label != "" ) {
				if( node.findSibling( e.Label ) ) {
					MessageBox.Show( Const.ContextNodeExists, Const.DocToHelpName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					editedNodeValue = e.Label;
					editingNode = e.Node;
					restartEditing = true;
					return;
				}

				if( e.Label.IndexOf(".") != -1 || e.Label.IndexOf(";") != -1 ) {
					MessageBox.Show( Const.InvalidContextFormat, Const.DocToHelpName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					editedNodeValue = e.Label;
					editingNode = e.Node;
					restartEditing = true;
					return;
				}

				node.setContextName( e.Label );
				makeContextStrings();
			} else {
				if( e.Node.Text == "" ) {
					MessageBox.Show( Const.EnterContextName, Const.DocToHelpName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					editedNodeValue = "";
					editingNode = e.Node;
					restartEditing = true;
					return;
				}

				if( node.findSibling( e.Node.Text ) ) {
					MessageBox.Show( Const.ContextNodeExists, Const.DocToHelpName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					editedNodeValue = e.Node.Text;
					editingNode = e.Node;
					restartEditing = true;
					return;
				}

				if( e.Node.Text.IndexOf(".") != -1 || e.Node.Text.IndexOf(";") != -1 ) {
					MessageBox.Show( Const.InvalidContextFormat, Const.DocToHelpName, MessageBoxButtons.OK, MessageBoxIcon.Error );
					editedNodeValue = e.Node.Text;
					editingNode = e.Node;
					restartEditing = true;
					return;
				}

				// The unchanged name is valid, so nothing is recomputed and the edit ends.
				e.CancelEdit = true;
				editingNode = null;
				restartEditing = false;
				return;	// tvContext_AfterSelect will not run
			}

			// On idle the node shows its full label again, e.g. "C - Intro" after renaming to "C".
			editedNodeValue = node.getFullLabel();
			editingNode = e.Node;
			restartEditing = false;

			tvContext_AfterSelect( sender, null );
		}

		private void cmenuEdit_Click(object sender, System.EventArgs e) {
			tvContext.SelectedNode.BeginEdit();
		}

		/// <summary>
		/// Also called by deleteNode. After the recompute, a topic still attached elsewhere regains
		/// those other paths.
		/// </summary>
		private void clearTopic( object sender, EventArgs e ) {
			topicNode	selected = (topicNode) tvContext.SelectedNode.Tag;

			if( selected.getContextName() == "" )
				return;

			tvContext.SelectedNode.Text = selected.getContextName();

			if( selected.getTopic() != null ) {
				selected.getTopic().contextString = "";
				selected.clearTopic();
			}

			makeContextStrings();
			tvContext_AfterSelect( sender, null );
		}

		/// <summary>
		/// F2 renames, Delete deletes, Ctrl+X cuts and Ctrl+V pastes the selected node.
		/// </summary>
		private void tvContext_KeyUp( object sender, KeyEventArgs e ) {
			if( tvContext.SelectedNode != null && e.KeyCode == Keys.F2 ) {
				tvContext.SelectedNode.BeginEdit();
				return;
			} else if( e.KeyCode == Keys.Delete ) {
				deleteNode( sender, e );
				return;
			} else if( e.Control && e.KeyCode == Keys.X ) {
				cmenuTreeCut_Click( sender, e );
				return;
			} else if( e.Control && e.KeyCode == Keys.V ) {
				cmenuTreePaste_Click( sender, e );
			}
		}

		/// <summary>
		/// Adds nodes in pre-order so each parent exists in the project before its children. The
		/// parent path comes from getContextString, e.g. "A.B", and -1 marks no topic.
		/// </summary>
		private void AddNodes( topicNode node ) {
			string			parent;
			int				topic;

			if( node.getParent() == null )
				parent = "";
			else
				parent = node.getParent().getContextString();

			if( node.getTopic() == null )
				topic = -1;
			else
				topic = node.getTopic().id;

			d2hProject.AddSibling( node.getContextName(), parent, topic );

			for( int x = 0; x < node.Count(); x++ )
				AddNodes( node.Get( x ) );
		}

		/// <summary>
		/// The project's context tree is replaced as a whole rather than patched.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e) {
			// rebuild the entire d2hTopicContextStrings structure from the tree
			//	(flat list) structure.
			d2hProject.ClearContextTree();

			AddNodes( root );
			Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e) {
			Close();
		}

		/// <summary>
		/// Recomputes first, then returns m_topicid's ';'-joined paths, or "" if that id has no
		/// topic.
		/// </summary>
		public string getTopicContext() {
			makeContextStrings();

			foreach( topic t in topics )
				if( t.id == m_topicid )
					return t.contextString;

			return "";
		}

		/// <summary>
		/// For Width 556: middle = 274, tree width 262, list left 286, list width 246, and each
		/// button is 262 / 4 = 65 wide.
		/// </summary>
		private void fullEditor_Resize(object sender, System.EventArgs e) {
			// this will reposition controls on the window
			int middle = ( Width - 8 ) / 2;

			tvContext.Width = middle - 12;

			lbTopics.Left = middle + 12;
			lbTopics.Width = Width - lbTopics.Left - 24;

			lblTopics.Left = lbTopics.Left;

			tvContext.Height = Height - 112;
			lbTopics.Height = Height - 128;

			int buttonwidth = tvContext.Width / 4;

			cmdAdd.Width = buttonwidth;
			cmdDelete.Width = buttonwidth;
			cmdAttach.Width = buttonwidth;
			cmdDetach.Width = buttonwidth;

			cmdDelete.Left = cmdAdd.Left + buttonwidth;
			cmdAttach.Left = cmdDelete.Left + buttonwidth;
			cmdDetach.Left = cmdAttach.Left + buttonwidth;

			cmdAdd.Top = tvContext.Top + tvContext.Height;
			cmdDelete.Top = tvContext.Top + tvContext.Height;
			cmdAttach.Top = tvContext.Top + tvContext.Height;
			cmdDetach.Top = tvContext.Top + tvContext.Height;
		}
		
		/// <summary>
		/// Follows the same rules as tvContext_AfterSelect: an unnamed node cannot take children,
		/// topics or a paste, and the root cannot be deleted or cut.
		/// </summary>
		private void cmenuTree_Popup(object sender, System.EventArgs e) {
			cmenuAdd.Enabled	= ((topicNode) tvContext.SelectedNode.Tag).getContextName() != ""
									&& true;
			cmenuDelete.Enabled	= (topicNode) tvContext.SelectedNode.Tag != root && true;
			cmenuAttach.Enabled	= ((topicNode) tvContext.SelectedNode.Tag).getContextName() != ""
									&& true;
			cmenuClear.Enabled	= ((topicNode) tvContext.SelectedNode.Tag).getContextName() != ""
									&& true;
			cmenuTreeCut.Enabled = (topicNode) tvContext.SelectedNode.Tag != root && true;
			cmenuTreePaste.Enabled = treeClipboard != null
									&& ((topicNode) tvContext.SelectedNode.Tag).getContextName() != ""
									&& true;
		}

		private void tvContext_AfterSelect( object sender, TreeViewEventArgs e ) {
			topicNode	nd = (topicNode) tvContext.SelectedNode.Tag;

			cmdDelete.Enabled	= nd != root && true;
			cmdAdd.Enabled		= nd.getContextName() != "" && true;
			// The node text is compared with DefaultContextRoot so that the multi-root placeholder
			// never gets a topic.
			cmdAttach.Enabled	= nd.getContextName() != "" && lbTopics.SelectedItem != null && tvContext.SelectedNode.Text != Const.DefaultContextRoot;
			cmdDetach.Enabled	= nd.getContextName() != "" && nd.getTopic() != null;
		}

		private void fullEditor_Load(object sender, System.EventArgs e) {
			fullEditor_Resize( sender, e );

			// The box is checked when the root label is the default name. Changing Checked here
			// raises cbMultiRoot_CheckedChanged, which renames the root.
			cbMultiRoot.Checked = tvContext.Nodes[0].Text == Const.DefaultContextName;

			tvContext.SelectedNode = tvContext.Nodes[0];
			tvContext.Nodes[0].Expand();

			tvContext.Focus();
		}

		private void lbTopics_SelectedIndexChanged(object sender, System.EventArgs e) {
			cmdAttach.Enabled = ( (topicNode) tvContext.SelectedNode.Tag ).getContextName() != ""
								&& lbTopics.SelectedItem != null && tvContext.SelectedNode.Text != Const.DefaultContextRoot;
		}

		/// <summary>
		/// Renames the root to the multi-root placeholder or to the standard root name, and drops
		/// its topic either way. When switching back from a different name, the editor opens so the
		/// user can rename the root.
		/// </summary>
		private void cbMultiRoot_CheckedChanged(object sender, System.EventArgs e) {
			TreeNode		root	= tvContext.Nodes[0];
			topicNode		rootnode= (topicNode) root.Tag;
			string			oldcontextName = rootnode.getContextName();

			if( cbMultiRoot.Checked ) {
				rootnode.setContextName( Const.DefaultContextRoot );
				rootnode.clearTopic();
			} else {
				// Simply rename the root and clear its topic.
				rootnode.setContextName( Const.ContextRootNode );
				rootnode.clearTopic();
			}

			makeContextStrings();
			rootnode.UpdateTreeView( root );

			if( ! cbMultiRoot.Checked && oldcontextName != Const.ContextRootNode )
				root.BeginEdit();
		}

		private void tvContext_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			TreeNode	node = tvContext.GetNodeAt( e.X, e.Y );

			if( node == null )
				return;

			// Right-click selection makes the context menu act on the clicked node, because every
			// menu handler reads SelectedNode.
			if( e.Button == MouseButtons.Right )
				tvContext.SelectedNode = node;
		}
	}
}
