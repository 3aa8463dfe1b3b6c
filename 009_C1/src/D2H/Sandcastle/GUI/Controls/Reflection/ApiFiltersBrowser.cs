/*
 * Shows a set of API filters (include or exclude rules for namespaces, types and members) as a
 * checkable tree, and lets the user rebuild them by checking elements of a reflection document in
 * a modal dialog. The ApiFilters setter flattens the filter hierarchy into _viewsByFilter, pairing
 * each filter with its own TreeNode. UpdateAllTree then links, formats and sorts those nodes and
 * adds "members" group nodes under type filters. Modify and Show build a ModifySession around a
 * ReflectionBrowser; on OK, ApiFilterCreator turns the dialog's check states back into filters.
 * Verify marks filters the document lacks in red. Each of these first raises
 * BeforeUsingReflectionDocument, and an exception there cancels the action.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using C1.D2H.Sandcastle.Generation;
using C1.D2H.Sandcastle.Xml;
using C1.D2H.Sandcastle.GUI.Controls.Reflection;
using static C1.D2H.Sandcastle.GUI.GuiUtils;

namespace C1.D2H.Sandcastle.GUI.Controls.Reflection
{
	/// <summary>
	/// Check boxes in the tree write straight into ApiFilter.Expose, so the filters returned by
	/// ApiFilters carry the current checks without a separate save step.
	/// </summary>
	public class ApiFiltersBrowser : UserControl
	{
		#region fields
		private IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnVerify;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnModify;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.Button btnShow;

		/// <summary>
		/// Holds one ValuesViewPair for each distinct filter reachable from the roots. Group nodes
		/// are not in it. UpdateViewsByFilter rebuilds it, OnRemove drops entries, and OnVerify
		/// uses it to find the node of an invalid filter.
		/// </summary>
		private Dictionary<ApiFilter, ValuesViewPair> _viewsByFilter = new Dictionary<ApiFilter,ValuesViewPair>();
		private XmlDocument		_reflectionDoc;
		private string[]		_commentFiles;
		/// <summary>
		/// Set while UpdateAllTree assigns check states from the filters, so OnTreeView_AfterCheck
		/// does not write them back into filters or cascade into group nodes during the build.
		/// </summary>
		private bool			_noRunAfterCheck;
		/// <summary>
		/// Backing delegate for BeforeUsingReflectionDocument; BeforeUsingReflection invokes it.
		/// </summary>
		private EventHandler	_beforeUsingReflectionDocument;
		#endregion fields

		#region destruction
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnShow = new System.Windows.Forms.Button();
			this.btnVerify = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnModify = new System.Windows.Forms.Button();
			this.treeView = new System.Windows.Forms.TreeView();
			this.panel1.SuspendLayout();
			this.SuspendLayout();

			this.panel1.Controls.Add(this.btnShow);
			this.panel1.Controls.Add(this.btnVerify);
			this.panel1.Controls.Add(this.btnRemove);
			this.panel1.Controls.Add(this.btnModify);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 396);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(500, 36);
			this.panel1.TabIndex = 3;

			this.btnShow.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnShow.Location = new System.Drawing.Point(276, 7);
			this.btnShow.Name = "btnShow";
			this.btnShow.Size = new System.Drawing.Size(205, 23);
			this.btnShow.TabIndex = 4;
			this.btnShow.Text = "&Show elements without description";
			this.btnShow.UseVisualStyleBackColor = true;

			this.btnVerify.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnVerify.Location = new System.Drawing.Point(185, 7);
			this.btnVerify.Name = "btnVerify";
			this.btnVerify.Size = new System.Drawing.Size(85, 23);
			this.btnVerify.TabIndex = 3;
			this.btnVerify.Text = "&Verify";
			this.btnVerify.UseVisualStyleBackColor = true;

			this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRemove.Location = new System.Drawing.Point(94, 7);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(85, 23);
			this.btnRemove.TabIndex = 2;
			this.btnRemove.Text = "&Remove";
			this.btnRemove.UseVisualStyleBackColor = true;

			this.btnModify.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnModify.Location = new System.Drawing.Point(3, 7);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(85, 23);
			this.btnModify.TabIndex = 1;
			this.btnModify.Text = "&Modify";
			this.btnModify.UseVisualStyleBackColor = true;
			
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(500, 396);
			this.treeView.TabIndex = 4;

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.treeView);
			this.Controls.Add(this.panel1);
			this.Name = "ApiFiltersBrowser";
			this.Size = new System.Drawing.Size(500, 432);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
		#endregion destruction
	
		#region initialization
		public ApiFiltersBrowser()
		{
			// The designer code has to create the buttons and tree before the handlers and image
			// list below can be attached to them.
			InitializeComponent();
			
			InitToolBar();
			InitTreeView();
		}

		private void InitToolBar()
		{
			this.btnModify.Click += new System.EventHandler(this.OnButton_Clicked);
			this.btnRemove.Click += new System.EventHandler(this.OnButton_Clicked);
			this.btnVerify.Click += new System.EventHandler(this.OnButton_Clicked);
			this.btnShow.Click += new System.EventHandler(this.OnButton_Clicked);
		}

		private void InitTreeView()
		{
			this.treeView.CheckBoxes = true;
			this.treeView.ShowNodeToolTips = true;
			this.treeView.AfterCheck += new TreeViewEventHandler(this.OnTreeView_AfterCheck);
			this.treeView.AfterSelect += new TreeViewEventHandler(this.OnTreeView_AfterSelect);
			this.treeView.KeyDown += OnKeyDown;
			
			//Create an image list for treeview nodes
			ImageList imageList = new ImageList();
			// The keys are the two-character ID prefixes ("N:", "T:", "M:" ...), so GetImageIndex
			// can look an image up by the first two characters of an ApiID. Insertion order gives
			// "member" index 0, "type" 1 and "N:" 2, and the fallback switch in GetImageIndex
			// relies on those numbers. "members" is used for group nodes.
			imageList.Images.Add("member", GetImage("filter_member.gif"));
			imageList.Images.Add("type", GetImage("filter_type.gif"));
			imageList.Images.Add("N:",	GetImage("namespace.gif"));
			imageList.Images.Add("T:",	GetImage("pubclass.gif"));
			imageList.Images.Add("M:",	GetImage("pubmethod.gif"));
			imageList.Images.Add("P:",	GetImage("pubproperty.gif"));
			imageList.Images.Add("F:",	GetImage("pubfield.gif"));
			imageList.Images.Add("E:",	GetImage("pubevent.gif"));
			imageList.Images.Add("members", GetImage("baseTypes.gif"));
			this.treeView.ImageList = imageList;
		}

		private static Image GetImage(string imageFileName)
		{
			// Resources are addressed by the folder prefix plus the file name, e.g.
			// "Icons.ReflectionBrowser.pubclass.gif".
			return C1.D2H.Sandcastle.GUI.Resources.ResourceManager.GetImage("Icons.ReflectionBrowser." + imageFileName);
		}

		#region IsInputKey
		//For having possibility to handle key, this key must be defined as known in this method.
		//(see http://windowsforms.net/articles/controlkeyevents.aspx)
		protected override bool IsInputKey(Keys keyData)
		{
			// Only Delete is claimed as an input key; every other key is left to the base class.
			switch (keyData)
			{
				case Keys.Delete:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		//Handle key
		protected override void OnKeyDown(KeyEventArgs e)
		{
			switch (e.KeyData)
			{
				// Delete removes the selected node, the same as the Remove button.
				case Keys.Delete:
					OnRemove();
					break;
			}
		}
		/// <summary>
		/// The tree's KeyDown is forwarded to the control's override, so Delete also works while
		/// the tree has focus.
		/// </summary>
		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			OnKeyDown(e);
		}
		#endregion isInputKey
		#endregion initialization

		#region event handlers
		private void OnTreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if(_noRunAfterCheck)
				return;

			// Both kinds of node reach this handler. Filter nodes copy their check state into the
			// filter; group nodes (Filter null) copy theirs from the parent.
			TreeNode node = e.Node;
			ValuesViewPair valuesPair = node.Tag as ValuesViewPair;
			ApiFilter filter = valuesPair.Filter;
			if(filter != null)
			{
				filter.Expose = node.Checked;
				// For a type filter, only direct children without a filter follow the new state.
				// These are the group nodes from AddMembersGroupNodes. The member filters inside
				// those groups keep their own Expose.
				if(filter.Type == ApiFilterTypes.Type && node.Nodes.Count > 0)
				{
					foreach(TreeNode child in node.Nodes)
					{
						ValuesViewPair childValuesPair = child.Tag as ValuesViewPair;
						if(childValuesPair != null && childValuesPair.Filter == null)
							child.Checked = node.Checked;
					}
				}
			}
			else
			{
				// A group node always mirrors its parent. Example: the parent type is unchecked
				// and the user checks "A.Base members"; isChecked is false, so the check is reset.
				// Resetting may raise AfterCheck again, but then the two values match and the
				// handler stops.
				bool isChecked = node.Parent != null && node.Parent.Checked;
				if(isChecked != node.Checked)
					node.Checked = isChecked;
			}
		}

		private void OnTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			UpdateButtons();
		}

		private void OnButton_Clicked(object sender, EventArgs e)
		{
			if(sender == btnModify)
			{
				OnModify();
			}
			else if(sender == btnRemove)
			{
				OnRemove();
			}
			else if(sender == btnVerify)
			{
				OnVerify();
			}
			else if(sender == btnShow)
			{
				OnShow();
			}
		}

		private void UpdateButtons()
		{
			// Remove needs a selected node and Verify needs at least one node; Modify and Show
			// stay enabled.
			btnRemove.Enabled = treeView.SelectedNode != null;
			btnVerify.Enabled = treeView.Nodes.Count > 0;
		}
		#endregion event handlers
		
		#region internal implementation
		/// <summary>
		/// Returns true when there are no subscribers. If a subscriber throws, the message is shown
		/// and false is returned, and the caller abandons its action.
		/// </summary>
		private bool BeforeUsingReflection()
		{
			try
			{
				if(_beforeUsingReflectionDocument != null)
				{
					_beforeUsingReflectionDocument(this, null);
				}
			}
			catch(Exception exc)
			{
				string msg = string.Format("Error: {0}", exc.Message);
				GuiManager.MessageBoxError(msg);
				return false;
			}
			return true;
		}

		private void OnModify()
		{
			if(!BeforeUsingReflection())
				return;

			// The document and comment files are read only after the event above has run, so a
			// subscriber may assign them inside its handler.
			ModifySession session = new ModifySession(_reflectionDoc, _commentFiles);

			ApiFilter[] filters = this.ApiFilters;
			if(filters != null)
			{
				foreach(ApiFilter filter in filters)
					filter.SortFilters();
			}
			// The dialog starts with every element checked and then applies the current filters;
			// see SetFilters.
			session.SetFilters(filters);

			// Only OK replaces the filters. Cancel leaves the tree as it was, and the session is
			// disposed in both cases.
			if(session.ShowDialog())
			{
				Cursor.Current = Cursors.WaitCursor;
				// The filters built from the dialog's check states replace the whole tree,
				// including any red marks from an earlier verification.
				ICollection collection = session.GetFilters();
				UpdateViewsByFilter(collection);
				UpdateAllTree();
				UpdateButtons();
				Cursor.Current = Cursors.Default;
			}
			session.Dispose();
		}

		private void OnRemove()
		{
			TreeNode node = treeView.SelectedNode;
			if(node == null)
				return;

			// A filter node's entry is dropped from _viewsByFilter after ResetParent is called on
			// the filter. A group node has no filter, so only its tree node goes.
			ValuesViewPair valuesPair = node.Tag as ValuesViewPair;
			ApiFilter filter = valuesPair.Filter;
			if(filter != null)
			{
				filter.ResetParent();
				_viewsByFilter.Remove(filter);
			}
			TreeNode parentNode = node.Parent;
			node.Remove();
			if(parentNode != null)
			{
				ValuesViewPair parentValuesPair = parentNode.Tag as ValuesViewPair;
				// When a removed member was the last child of an "X members" group node, the
				// now-empty group node is removed too. Group nodes are recognised by their
				// non-null GroupKey.
				if(parentValuesPair.GroupKey != null && parentNode.Nodes.Count == 0)
					parentNode.Remove();
			}
			UpdateButtons();
		}

		private void OnVerify()
		{
			if(!BeforeUsingReflection())
				return;

			// With an empty tree there is nothing to verify and no message appears.
			ApiFilter[] filters = this.ApiFilters;
			if(filters != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				ApiFilter[] invalideFilters;
				ApiFilterBuilder.VerifyFilters(_reflectionDoc, filters, out invalideFilters);
				// A null array from VerifyFilters counts as zero invalid filters.
				int count = (invalideFilters == null) ? 0 : invalideFilters.Length;
				if(count > 0)
				{
					treeView.BeginUpdate();
					foreach(ApiFilter filter in invalideFilters)
					{
						ValuesViewPair valuesPair = _viewsByFilter[filter];
						// The flag is set but never cleared here. It disappears only when
						// UpdateViewsByFilter creates fresh pairs, for example after Modify or a
						// new ApiFilters assignment.
						valuesPair.IsInvalide = true;
						FormatNode(valuesPair.Node);
					}
					treeView.EndUpdate();
				}
				Cursor.Current = Cursors.Default;

				if(count == 0)
					GuiManager.MessageBox("Verification completed successfully. All filter elements exist in the assemblies.",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				else
					GuiManager.MessageBox(string.Format("Verification found filter elements that don't exist in the assemblies.\r\n" +
						"They are highlighted in red in the filter tree.\r\n\r\nInvalid elements found: {0}", count),
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void OnShow()
		{
			if(!BeforeUsingReflection())
				return;

			// Show sets up the same session as Modify but opens no dialog; it lists the elements
			// without descriptions and then disposes the session.
			ModifySession session = new ModifySession(_reflectionDoc, _commentFiles);

			ApiFilter[] filters = this.ApiFilters;
			if(filters != null)
			{
				foreach(ApiFilter filter in filters)
					filter.SortFilters();
			}
			session.SetFilters(filters);

			session.ShowUndescribedElements();
			session.Dispose();
		}

		/// <summary>
		/// Walks the root filters and all their descendants breadth-first, skipping null roots and
		/// null children. A filter met twice gets a single pair. Example: root N1 with Filters [T1,
		/// T2], and T1 with [M1]; the queue yields N1, T1, T2, M1, and each gets a new pair and
		/// node. A null or empty collection leaves the map empty.
		/// </summary>
		private void UpdateViewsByFilter(ICollection apiFilters)
		{
			_viewsByFilter.Clear();
			Queue queue = new Queue();
			if(apiFilters != null)
			{
				foreach(ApiFilter filter in apiFilters)
				{
					if(filter != null)
						queue.Enqueue(filter);
				}
			}
			while(queue.Count > 0)
			{
				ApiFilter filter = queue.Dequeue() as ApiFilter;
				ApiFilter[] filters = filter.Filters;
				if(filters != null)
				{
					for(int i = 0; i < filters.Length; i++)
					{
						if(filters[i] != null)
							queue.Enqueue(filters[i]);
					}
				}
				if(!_viewsByFilter.ContainsKey(filter))
				{
					ValuesViewPair valuesPair = new ValuesViewPair(filter);
					_viewsByFilter.Add(filter, valuesPair);
				}
			}
		}

		/// <summary>
		/// First pass: attaches each pair's node under its parent filter's node, following
		/// filter.Filters. Second pass: nodes left without a parent become roots, and every node is
		/// formatted after it has been placed. Third: the whole tree is walked to add member group
		/// nodes.
		/// </summary>
		private void UpdateAllTree()
		{
			treeView.BeginUpdate();
			treeView.Nodes.Clear();

			//set
			foreach(ValuesViewPair valuesPair in _viewsByFilter.Values)
			{
				ApiFilter filter = valuesPair.Filter;
				TreeNode parentNode = valuesPair.Node;
				ApiFilter[] filters = filter.Filters;
				if(filters != null)
				{
					foreach(ApiFilter childFilter in filters)
					{
						// Every non-null child was enqueued in UpdateViewsByFilter, so its pair
						// exists here.
						TreeNode childNode = _viewsByFilter[childFilter].Node;
						parentNode.Nodes.Add(childNode);
					}
				}
			}
			_noRunAfterCheck = true;
			foreach(ValuesViewPair valuesPair in _viewsByFilter.Values)
			{
				TreeNode node = valuesPair.Node;
				if(node.Parent == null)
					treeView.Nodes.Add(node);
				FormatNode(node);
			}
			if(treeView.Nodes.Count > 0)
			for(TreeNode node = treeView.Nodes[0]; node != null; node = TreeViewUtils.GetNextTreeNode(node))
			{
				AddMembersGroupNodes(node);
			}
				
			_noRunAfterCheck = false;
			treeView.EndUpdate();

			// Assigning the sorter makes the TreeView sort its nodes with NodesComparer; a new
			// instance is assigned on each rebuild.
			treeView.TreeViewNodeSorter = new NodesComparer();
		}

		/// <summary>
		/// Under a type filter node, children whose group key differs from the type's own name move
		/// into one "&lt;key&gt; members" node per key. Example: type "T:A.B" with
		/// "M:A.Base.Foo(System.Int32)" gives key "A.Base", so that member moves under "A.Base
		/// members". "M:A.B.Bar" gives key "A.B", equal to the type name, so it stays.
		/// </summary>
		private void AddMembersGroupNodes(TreeNode node)
		{
			ApiFilter typeFilter = (node.Tag as ValuesViewPair).Filter;
			if(typeFilter == null)
				return;
			if(typeFilter.Type != ApiFilterTypes.Type)
				return;
			string typeName = GetTypeNameOfTypeFilter(typeFilter);

			Dictionary<string, TreeNode> groupNodes = new Dictionary<string,TreeNode>();
			TreeNode[] childNodes = new TreeNode[node.Nodes.Count];
			// Children are copied first because nodes are moved out of node.Nodes inside the loop.
			// New group nodes are not in the copy, so they are not regrouped.
			node.Nodes.CopyTo(childNodes, 0);
			for(int i = childNodes.Length - 1; i >= 0; i--)
			{
				TreeNode childNode = childNodes[i];
				ValuesViewPair valuesPair = childNode.Tag as ValuesViewPair;
				string membersGroupKey = GetMembersGroupKey(valuesPair.Filter);
				TreeNode memberGroupNode = null;
				if(membersGroupKey != null && typeName != membersGroupKey)
				{
					//get groups node
					if(groupNodes.ContainsKey(membersGroupKey))
					{
						memberGroupNode = groupNodes[membersGroupKey];
					}
					else
					{
						memberGroupNode = new TreeNode();
						memberGroupNode.Tag = new ValuesViewPair(membersGroupKey);
						groupNodes.Add(membersGroupKey, memberGroupNode);
						node.Nodes.Add(memberGroupNode);
						// FormatNode runs after the node is added, so it already has a parent
						// whose check state it can copy.
						FormatNode(memberGroupNode);
					}
				}
				
				if(memberGroupNode != null)
				{
					childNode.Remove();
					memberGroupNode.Nodes.Add(childNode);
				}
			}
		}

		/// <summary>
		/// Strips the two-character prefix: "T:A.B" gives "A.B". A null ID, or one with two or
		/// fewer characters, gives null.
		/// </summary>
		private string GetTypeNameOfTypeFilter(ApiFilter filter)
		{
			if(filter == null)
				return null;
			string id = filter.ApiID;
			if(id == null)
				return null;
			if(id.Length <= 2)
				return null;
			return id.Substring(2);
		}

		/// <summary>
		/// Scans from index 2 up to the first '(' and keeps the last '.' seen, so periods inside
		/// parameter lists are ignored. Example: "M:A.B.Foo(System.String)" stops at index 9, the
		/// last period is at 5, and Substring(2, 3) gives "A.B". No period after the prefix (-1),
		/// or a period right at index 2, gives null.
		/// </summary>
		private string GetMembersGroupKey(ApiFilter filter)
		{
			if(filter == null)
				return null;

			string id = filter.ApiID;
			if(string.IsNullOrEmpty(id))
				return null;
			int periodPos = -1;
			for(int i = 2; i < id.Length ; i++)
			{
				char c = id[i];
				if(c == '(')
					break;
				else if(c == '.')
				{
					periodPos = i;					
				}
			}
			if(periodPos <= 2)
				return null;
			return id.Substring(2, periodPos - 2);
		}

		private void FormatNode(TreeNode node)
		{
			ValuesViewPair valuesPair = node.Tag as ValuesViewPair;
			ApiFilter filter = valuesPair.Filter;
			if(filter != null)
			{
				// Filter nodes show Expose and Name. Group nodes copy the parent's check and show
				// "<key> members".
				node.Checked = filter.Expose;
				node.Text = filter.Name;
			}
			else
			{
				node.Checked = node.Parent != null && node.Parent.Checked;
				node.Text = string.Format("{0} members", valuesPair.GroupKey);
			}
			int imageIndex = GetImageIndex(filter);
			node.SelectedImageIndex = imageIndex;
			node.ImageIndex = imageIndex;

			// Only filters found in _viewsByFilter are ever flagged, so group nodes, whose filter
			// is null, always take the default branch.
			if(valuesPair.IsInvalide)
			{
				node.ForeColor = Color.Red;
				node.ToolTipText = string.Format("Not found in the assemblies: {0}", filter.ApiID);
			}
			else
			{
				node.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
				node.ToolTipText = string.Empty;
			}
		}

		/// <summary>
		/// Looks the image up by the ID's first two characters; "P:A.B.X" uses the "P:" image. IDs
		/// shorter than two characters, or with an unlisted prefix, fall back on the filter type.
		/// Group nodes use "members". An unknown type with no matching prefix gives -1.
		/// </summary>
		private int GetImageIndex(ApiFilter filter)
		{
			if(filter == null)
				return treeView.ImageList.Images.IndexOfKey("members");
			int imageIndex = -1;
			if(filter.ApiID != null && filter.ApiID.Length > 1)
			{
				string id = filter.ApiID.Substring(0, 2);
				if(treeView.ImageList.Images.ContainsKey(id))
					imageIndex = treeView.ImageList.Images.IndexOfKey(id);
			}
			if(imageIndex < 0)
			{
				switch(filter.Type)
				{
					case ApiFilterTypes.Namespace: imageIndex = 2; break;
					case ApiFilterTypes.Type: imageIndex = 1; break;
					case ApiFilterTypes.Member: imageIndex = 0; break;
				}
			}
			return imageIndex;
		}

		private static class ImageNames
		{
			public const string Member = "member";
			public const string Members = "members";
			public const string Type = "type";
		}
		#endregion internal implementation


		[Browsable(false)]
		public XmlDocument ReflectionDocument
		{
			// Read by Modify, Verify and Show at click time, after BeforeUsingReflectionDocument
			// has run.
			get{return _reflectionDoc;}
			set{_reflectionDoc = value;}
		}

		[Browsable(false)]
		public string[] CommentFiles
		{
			// XML documentation files whose member names count as described; missing or unreadable
			// ones are skipped when undescribed elements are collected.
			get{return _commentFiles;}
			set{_commentFiles = value;}
		}
		
		[Browsable(false)]
		public ApiFilter[] ApiFilters
		{
			get
			{
				// Returns only the root filters, in tree order, and null rather than an empty
				// array when the tree is empty. Deeper filters are reached through each root's
				// Filters.
				if(treeView.Nodes.Count == 0)
					return null;
				ApiFilter[] filters = new ApiFilter[treeView.Nodes.Count];
				for(int i = 0; i < filters.Length; i++)
				{
					filters[i] = (treeView.Nodes[i].Tag as ValuesViewPair).Filter;
				}
				return filters;
			}
			set
			{
				// Assigning rebuilds the map, the tree and the button states; null or an empty
				// array clears the tree.
				UpdateViewsByFilter(value);
				UpdateAllTree();
				UpdateButtons();
			}
		}

		public event EventHandler BeforeUsingReflectionDocument
		{
			add{_beforeUsingReflectionDocument += value;}
			remove{_beforeUsingReflectionDocument -= value;}
		}

		#region ValuesViewPair
		/// <summary>
		/// Links one filter to its own TreeNode, and node.Tag points back to the pair so tree
		/// handlers can get from a node to its filter. A group node has a null Filter and a
		/// GroupKey instead.
		/// </summary>
		private class ValuesViewPair
		{
			private ApiFilter _filter;
			private TreeNode _node;
			private string _groupKey;
			private bool _isInvalide;
			
			public ValuesViewPair(ApiFilter filter)
			{
				_filter = filter;
				_node = new TreeNode();
				_node.Tag = this;
			}

			/// <summary>
			/// The group constructor chains with a null filter, so group pairs also create and tag
			/// their node.
			/// </summary>
			public ValuesViewPair(string groupKey) : this((ApiFilter)null)
			{
				_groupKey = groupKey;
			}

			
			public TreeNode Node
			{
				get{return _node;}
			}

			public ApiFilter Filter
			{
				get{return _filter;}
			}

			public bool IsInvalide
			{
				get{return _isInvalide;}
				set{_isInvalide = value;}
			}

			public string GroupKey
			{
				get{return _groupKey;}
			}
		}
		#endregion ValuesViewPair

		#region ModifySession
		/// <summary>
		/// Wraps a ReflectionBrowser for editing filters. It is used in this order: construct,
		/// SetFilters, then ShowDialog followed by GetFilters, or ShowUndescribedElements, and
		/// finally Dispose.
		/// </summary>
		private class ModifySession
		{
			#region fields
			private ReflectionBrowser _browser;
			private DialogForm _form;

			/// <summary>
			/// Maps each node to the list of consecutive siblings that share its name. Only lists
			/// of two or more are stored, and all nodes in one group share the same ArrayList
			/// instance, which serves as the group's identity in ReferenceEquals checks and the
			/// addedGroups tables.
			/// </summary>
			private Dictionary<ReflectionBrowser.ReflectionNode, ArrayList> _nodeGroupsByNode = new Dictionary<ReflectionBrowser.ReflectionNode, ArrayList>();
			/// <summary>
			/// Lists every node by ApiId, except namespace and base-types nodes; one ID can sit on
			/// several nodes.
			/// </summary>
			private Dictionary<string, ArrayList> _nodesById = new Dictionary<string, ArrayList>();
			/// <summary>
			/// Reused wrapper; its Element is reassigned before each read of Name or Id.
			/// </summary>
			private ReflectionApiWrapper _apiWrapper = new ReflectionApiWrapper();
			private XmlDocument	 _reflectionDoc;				
			private string[]     _commentFiles;
			/// <summary>
			/// Each of these four flags stops one handler step from reacting to the Checked changes
			/// it makes itself.
			/// </summary>
			private bool _noRunBrowserAfterCheck;
			private bool _noRunAutoCheck;
			private bool _noRunGroupCheck;
			private bool _noRunCheckNodesWithEqualApi;
			
			/// <summary>
			/// The overload group currently shown with a highlighted background, or null when none
			/// is.
			/// </summary>
			private ArrayList _prevFormatSelectedNodes;
			#endregion fields

			#region ctor
			public ModifySession(XmlDocument reflectionDoc, string[] commentFiles)
			{
				_reflectionDoc = reflectionDoc;
				_commentFiles = commentFiles;

				_browser = new ReflectionBrowser();
				_browser.Dock = DockStyle.Fill;
				_browser.CheckBoxes = true;
				Cursor.Current = Cursors.WaitCursor;
				// The lookup tables are filled only after the document has been assigned to the
				// browser, and the handlers are attached only after that.
				_browser.ReflectionDocument = _reflectionDoc;
				FillNodeGroupsByNode();
				FillNodesById();
				Cursor.Current = Cursors.Default;
				_browser.AfterChecked += OnBrowserTree_AfterCheck;
				_browser.AfterSelect += OnBrowserTree_AfterSelect;
				_browser.ExcludeClick += OnBrowser_ExcludeClick;
			}
			#endregion ctor

			#region methods
			public void ShowUndescribedElements()
			{
				// True skips the EditorBrowsable(Never) test, so such elements are judged by their
				// descriptions alone.
				List<ReflectionBrowser.ReflectionNode> nodes = GetElementsWithoutDescriptions(true);
				if(nodes.Count == 0)
				{
					GuiManager.MessageBox("There are no elements without description", 
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				// Writes one ApiId per line to a new temp file and opens it in notepad. A failure
				// to start the editor is ignored, and the file stays in place for the editor to
				// read.
				string filePath = System.IO.Path.GetTempFileName();
				System.IO.Stream fs = System.IO.File.Open(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
				System.IO.StreamWriter writer = new System.IO.StreamWriter(fs, System.Text.Encoding.Default);
				try
				{
					Cursor.Current = Cursors.WaitCursor;
					foreach (ReflectionBrowser.ReflectionNode node in nodes)
					{
						writer.WriteLine(node.ApiId);
					}
					Cursor.Current = Cursors.Default;
				}
				finally
				{
					writer.Close();
				}
				try
				{
					Process.Start("notepad", filePath);
				}
				catch{}
			}

			/// <summary>
			/// NextNode walks the whole tree in document order, as the level checks in
			/// GetNodeForFilter rely on, so the child list of every node is grouped, not just the
			/// root list.
			/// </summary>
			private void FillNodeGroupsByNode()
			{
				_nodeGroupsByNode.Clear();
				FillNodeGroupsByNode(_browser.Nodes);
				for (ReflectionBrowser.ReflectionNode nsNode = _browser.Nodes.FirstNode; nsNode != null; nsNode = nsNode.NextNode)
				{
					FillNodeGroupsByNode(nsNode.Nodes);
				}
			}

			/// <summary>
			/// Groups runs of consecutive siblings with equal names. Nodes without an Element are
			/// skipped without ending a run. Example: siblings Foo, Foo, Bar, Foo give the group
			/// [Foo, Foo]; [Bar] and the last [Foo] are single and are dropped by AddGroupNodes.
			/// </summary>
			private void FillNodeGroupsByNode(ReflectionBrowser.ReflectionNodeCollection nodes)
			{
				if (nodes == null || nodes.Count == 0)
					return;

				ReflectionBrowser.ReflectionNode node = nodes.FirstNode;
				ArrayList group = null;
				string groupName = null;
				while (node != null)
				{
					if (node.Element == null)
					{
						node = node.NextSiblingNode;
						continue;
					}

					_apiWrapper.Element = node.Element;
					string name = _apiWrapper.Name;
					bool isGroup = groupName == name;
					if (isGroup)
					{
						group.Add(node);
					}
					else
					{
						// On the first node the group is still null, and AddGroupNodes ignores
						// null.
						AddGroupNodes(group);

						group = new ArrayList();
						group.Add(node);
						_apiWrapper.Element = node.Element;
						groupName = _apiWrapper.Name;
					}
					node = node.NextSiblingNode;
				}
				AddGroupNodes(group);
			}

			private void FillNodesById()
			{
				_nodesById.Clear();
				ReflectionBrowser.ReflectionNode node = _browser.Nodes.FirstNode;
				while (node != null)
				{
					switch (node.NodeType)
					{
						// Namespace and base-types container nodes are left out of the ID table.
						case ReflectionBrowser.ReflectionNodeType.Namespace:
						case ReflectionBrowser.ReflectionNodeType.BaseTypes:
						{
							node = node.NextNode;
						}
						break;
						default:
						{
							ArrayList nodes;
							if (!_nodesById.ContainsKey(node.ApiId))
							{
								nodes = new ArrayList();
								_nodesById.Add(node.ApiId, nodes);
							}
							else
							{
								nodes = _nodesById[node.ApiId];
							}
							nodes.Add(node);
							node = node.NextNode;
						}
						break;
					}
				}
			}

			private void AddGroupNodes(ArrayList groupNodes)
			{
				// Single-node runs are not stored. A node that already belongs to a group keeps
				// its first group.
				if (groupNodes != null && groupNodes.Count > 1)
				{
					foreach (ReflectionBrowser.ReflectionNode node in groupNodes)
					{
						if (!_nodeGroupsByNode.ContainsKey(node))
							_nodeGroupsByNode.Add(node, groupNodes);
					}
				}
			}

			private void OnBrowserTree_AfterCheck(object sender, ReflectionBrowser.ReflectionEventArgs e)
			{
				if(_noRunBrowserAfterCheck)
					return;

				// The order matters: first the prompt for the node's children, then other nodes
				// with the same ID, then its overload group. Nested Checked changes come back into
				// this handler, and each step's flag stops it from recursing into itself.
				AutoCheckChildNodes(e.Node);
				CheckNodesWithEqualApi(e.Node);
				CheckGroupOfNode(e.Node);
			}

			private void OnBrowserTree_AfterSelect(object sender, ReflectionBrowser.ReflectionEventArgs e)
			{
				ArrayList newFormatSelectedNodes = null;
				// Nodes outside any overload group give null, which removes the highlighting.
				if (e.Node != null && _nodeGroupsByNode.ContainsKey(e.Node))
				{
					newFormatSelectedNodes = _nodeGroupsByNode[e.Node];
				}

				// Reselecting within the same group instance changes nothing; otherwise the old
				// group is reset to the tree colour and the new one is highlighted.
				if (!object.ReferenceEquals(_prevFormatSelectedNodes, newFormatSelectedNodes))
				{
					if (_prevFormatSelectedNodes != null)
					{
						foreach (ReflectionBrowser.ReflectionNode node in _prevFormatSelectedNodes)
						{
							UnformatGroupedNode(node);
						}
					}
					_prevFormatSelectedNodes = newFormatSelectedNodes;
					if (_prevFormatSelectedNodes != null)
					{
						foreach (ReflectionBrowser.ReflectionNode node in _prevFormatSelectedNodes)
						{
							FormatGroupedNode(node);
						}
					}
				}
			}

			private void OnBrowser_ExcludeClick(object sender, EventArgs e)
			{
				int neverStateElementsCount;
				// False turns on the EditorBrowsable(Never) test, so those elements are counted
				// apart. Example: 10 nodes found, 3 of them with Never, give "Found 7 ... and 3".
				List<ReflectionBrowser.ReflectionNode> nodes = GetElementsWithoutDescriptions(false, out neverStateElementsCount);
				if(nodes.Count == 0)
				{
					GuiManager.MessageBox("There are no elements without description", 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				
				string message = string.Format("Found {0} elements without description and {1} " + 
					"elements that must be excluded from documentation because " +
					"they have attribute [EditorBrowsable(EditorBrowsableState.Never)].\r\n\r\n" +
					"Do you want to exclude them?", nodes.Count - neverStateElementsCount, neverStateElementsCount);
				if(GuiManager.MessageBox(message, MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Cursor.Current = Cursors.WaitCursor;
					// AfterCheck is suppressed, so excluding raises no child prompts and no
					// propagation to equal IDs or groups.
					_noRunBrowserAfterCheck = true;
					_browser.BeginTreeUpdate();
					foreach(ReflectionBrowser.ReflectionNode node in nodes)
					{
						int parentLevel = node.Level;
						node.Checked = false;
						// Descendants are the following NextNode entries with a greater Level; the
						// loop stops at the first node at or above the start node's level.
						for(ReflectionBrowser.ReflectionNode nd = node.NextNode; nd != null && nd.Level > parentLevel; nd = nd.NextNode)
							nd.Checked = false;
					}
					Cursor.Current = Cursors.Default;
					_noRunBrowserAfterCheck = false;
					_browser.EndTreeUpdate();
				}
			}

			private List<ReflectionBrowser.ReflectionNode> GetElementsWithoutDescriptions(bool excludeNeveState)
			{
				int neverStateElementsCount;
				return GetElementsWithoutDescriptions(excludeNeveState, out neverStateElementsCount);
			}

			/// <summary>
			/// Gathers the member names of every readable comment file into a lookup, ignoring load
			/// errors, then tests every browser node. Nodes that fail the test are returned; those
			/// with the Never attribute are also counted in neverStateElementsCount.
			/// </summary>
			private List<ReflectionBrowser.ReflectionNode> GetElementsWithoutDescriptions(bool excludeNeveState, out int neverStateElementsCount)
			{
				Cursor.Current = Cursors.WaitCursor;
				Dictionary<string, object> commentMembersTable = new Dictionary<string, object>();
				if(_commentFiles != null)
				{
					foreach(string fileName in _commentFiles)
					{
						try
						{
							if(!string.IsNullOrEmpty(fileName) && System.IO.File.Exists(fileName))
							{
								XmlDocument commentDoc = new XmlDocument();
								// External resources such as DTDs are not fetched while a comment
								// file loads.
								commentDoc.XmlResolver = null;
								commentDoc.Load(fileName);
								XmlNodeList members = commentDoc.DocumentElement.SelectNodes("//members/member");
								foreach(XmlElement memberElement in members)
								{
									string apiId = memberElement.GetAttribute("name");
									if(!string.IsNullOrEmpty(apiId) && !commentMembersTable.ContainsKey(apiId))
									{
										commentMembersTable.Add(apiId, null);
									}
								}
							}
						}
						catch(Exception)
						{
						}
					}
				}

				neverStateElementsCount = 0;
				List<ReflectionBrowser.ReflectionNode> elementsWithoutDescriptions = new List<ReflectionBrowser.ReflectionNode>();
				ReflectionApiWrapper apiWrapper = new ReflectionApiWrapper();
				for(ReflectionBrowser.ReflectionNode node = _browser.Nodes.FirstNode; node != null; node = node.NextNode)
				{
					bool isNeverStateElement;
					if(!NodeDescriptionIsExist(node, commentMembersTable, 
						apiWrapper, excludeNeveState, out isNeverStateElement))
					{
						if(isNeverStateElement)
							neverStateElementsCount++;
						elementsWithoutDescriptions.Add(node);
					}
				}
				Cursor.Current = Cursors.Default;
				return elementsWithoutDescriptions;
			}

			/// <summary>
			/// Is description exist for node in reflection document or not.
			/// Treat as exist if description is presents also in <b>comment library file</b>. 
			/// </summary>
			/// <returns>True if description is exist or this element is out of market area now. Otherwise false.</returns>
			private bool NodeDescriptionIsExist(ReflectionBrowser.ReflectionNode node, 
				Dictionary<string, object> commentMembersTable, 
				ReflectionApiWrapper apiWrapper, 
				bool excludeNeverState,
				out bool isNeverStateElement)
			{
				// Checks run in this order. Namespace and base-types containers count as
				// described. The Never attribute marks a node undescribed (only when
				// excludeNeverState is false). Missing ID, an ID in the comment files, a System or
				// Microsoft name, or a DescriptionAttribute each count as described.
				isNeverStateElement = false;
				switch (node.NodeType)
				{
					case ReflectionBrowser.ReflectionNodeType.Namespace:
					case ReflectionBrowser.ReflectionNodeType.BaseTypes:
					{
						return true;
					}
					default:
					{
						//filter all elements with [EditorBrowsable(EditorBrowsableState.Never)]
						//set isNeverStateElement = true if element contain 
						//this attribute
						if(node.Element != null && !excludeNeverState)
						{
							XmlElement attrNever = node.Element.SelectSingleNode(
								"attributes/attribute[type/@api='T:System.ComponentModel.EditorBrowsableAttribute']" +
								"/argument[type/@api='T:System.ComponentModel.EditorBrowsableState']" +
								"/enumValue[field/@name='Never']") as XmlElement;
							if(attrNever != null)
							{
								isNeverStateElement = true;
								return false;
							}
						}

						string apiId = null;
						if(node.Element != null)
						{
							apiWrapper.Element = node.Element;
							apiId = apiWrapper.Id;
						}
						else if(node is ReflectionBrowser.BaseTypeNode)
						{
							apiId = (node as ReflectionBrowser.BaseTypeNode).ApiId;
						}
						
						if(string.IsNullOrEmpty(apiId))
							return true;

						if(commentMembersTable.ContainsKey(apiId))
							return true;

						//Do not show descriptions that was documented in System namespace. 
						//Checking for this namespace is needed for ignoring documentation with errors. 
						//Because in this case description is well be used from "System" namespace.
						if(apiId.Length > 2)
						{
							// Example: "P:System.Foo.Bar" gives "System.Foo.Bar", which counts as
							// described.
							string className = apiId.Substring(2);
							if(className.StartsWith("System") || className.StartsWith("Microsoft"))
								return true;
						}

						if(node.Element != null)
						{
							XmlElement attrDescription = node.Element.SelectSingleNode(
								"attributes/attribute[type/@api='T:System.ComponentModel.DescriptionAttribute']") as XmlElement;
							if(attrDescription != null)
								return true;
						}
						return false;
					}
				}
			}

			private void FormatGroupedNode(ReflectionBrowser.ReflectionNode node)
			{
				node.BackColor = Color.FromKnownColor(KnownColor.Control);
			}

			private void UnformatGroupedNode(ReflectionBrowser.ReflectionNode node)
			{
				node.BackColor = _browser.TreeBackColor;
			}

			private void AutoCheckChildNodes(ReflectionBrowser.ReflectionNode node)
			{
				if (_noRunAutoCheck || node == null)
					return;

				// GetCheckedChildrensCount is called with the opposite of the node's new state;
				// when it reports any child, the user is asked whether the children should follow.
				bool canSetState = node.GetCheckedChildrensCount(!node.Checked) > 0;
				if (canSetState)
				{
					bool setState = false;
					// No prompt appears while CheckNodesWithEqualApi is copying a state to nodes
					// with the same ID. setState then stays false, so only the clicked node asks
					// about its children.
					if(!_noRunCheckNodesWithEqualApi)
					{
						setState = GuiManager.MessageBox(node.Checked ? 
							"Do you want to include child elements?" : 
							"Do you want to exclude child elements?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
					}
					if (setState)
					{
						// Set so the child changes made below do not prompt again for each child.
						_noRunAutoCheck = true;
						SetChildrensChecked(node, node.Checked);
						_noRunAutoCheck = false;
					}
				}
			}

			private void CheckNodesWithEqualApi(ReflectionBrowser.ReflectionNode node)
			{
				if (_noRunCheckNodesWithEqualApi || node == null || node.ApiId == null)
					return;
				switch (node.NodeType)
				{
					case ReflectionBrowser.ReflectionNodeType.Namespace:
					case ReflectionBrowser.ReflectionNodeType.BaseTypes:
					{
						return;
					}

					default:
					{
						_noRunCheckNodesWithEqualApi = true;
						// Copies the state to every other node with the same ID. Their AfterCheck
						// still runs the child and group steps, but this step does not run again.
						ArrayList nodes = _nodesById[node.ApiId];
						foreach (ReflectionBrowser.ReflectionNode n in nodes)
						{
							if ((object)n == (object)node)
								continue;
							n.Checked = node.Checked;
						}
						_noRunCheckNodesWithEqualApi = false;
					}
					break;
				}
			}

			private void CheckGroupOfNode(ReflectionBrowser.ReflectionNode node)
			{
				if (_noRunGroupCheck)
					return;
				if (node == null || !_nodeGroupsByNode.ContainsKey(node))
					return;

				// Gives every overload in the node's group the same state; the flag stops those
				// assignments from starting the group step again.
				ArrayList groupNodes = _nodeGroupsByNode[node];
				_noRunGroupCheck = true;
				bool nodeChecked = node.Checked;
				foreach (ReflectionBrowser.ReflectionNode groupNode in groupNodes)
				{
					groupNode.Checked = nodeChecked;
				}
				_noRunGroupCheck = false;
			}

			private bool FilterAndNodeIsCompatible(ReflectionBrowser.ReflectionNode node, ApiFilter filter)
			{
				// A filter matches a node only when the IDs are equal and the node kind fits the
				// filter type.
				if (node.ApiId != filter.ApiID)
					return false;

				switch (filter.Type)
				{
					case ApiFilterTypes.Namespace:
						return node.NodeType == ReflectionBrowser.ReflectionNodeType.Namespace;
					case ApiFilterTypes.Type:
						return node.NodeType == ReflectionBrowser.ReflectionNodeType.Type;
					case ApiFilterTypes.Member:
						return node.NodeType == ReflectionBrowser.ReflectionNodeType.Member;
				}

				return false;
			}

			private ReflectionBrowser.ReflectionNode GetNodeForFilter(ApiFilter filter)
			{
				foreach (ReflectionBrowser.ReflectionNode node in _browser.Nodes)
				{
					if (FilterAndNodeIsCompatible(node, filter))
						return node;
				}

				return null;
			}

			private ReflectionBrowser.ReflectionNode GetNodeForFilter(ReflectionBrowser.ReflectionNode parent, ApiFilter filter)
			{
				if (parent == null || filter == null)
					return null;
				// Searches only the descendants of parent, in document order, stopping at the
				// first node not deeper than it.
				int parentLevel = parent.Level;
				for (ReflectionBrowser.ReflectionNode node = parent.NextNode; node != null && node.Level > parentLevel; node = node.NextNode)
				{
					if (FilterAndNodeIsCompatible(node, filter))
						return node;
				}
				return null;
			}

			private static void SetChildrensChecked(ReflectionBrowser.ReflectionNode node, bool check)
			{
				// A base-types container is set as a whole through SetNodesCheckedState. Elsewhere
				// the cascade skips base-types children, so checking a type leaves the base-types
				// subtree under it unchanged.
				if (node.NodeType == ReflectionBrowser.ReflectionNodeType.BaseTypes)
				{
					node.SetNodesCheckedState(check, true);
					return;
				}
				foreach (ReflectionBrowser.ReflectionNode childNode in node.Nodes)
				{
					if (childNode.NodeType != ReflectionBrowser.ReflectionNodeType.BaseTypes)
					{
						childNode.Checked = check;
						SetChildrensChecked(childNode, check);
					}
				}
			}

			/// <summary>
			/// Every node with the filter's ID, its subtree and its overload group take the
			/// filter's Expose. Child filters are applied afterwards, so deeper filters override
			/// what their ancestor cascaded. Example: namespace Expose false with child type Expose
			/// true; the namespace subtree is unchecked first, then the type and its subtree are
			/// checked again.
			/// </summary>
			private void SetFiltersForNode(ApiFilter filter, Dictionary<string, List<ReflectionBrowser.ReflectionNode>> nodesById)
			{
				if (filter.ApiID != null && nodesById.ContainsKey(filter.ApiID))
				{
					List<ReflectionBrowser.ReflectionNode> nodes = nodesById[filter.ApiID];
					foreach (ReflectionBrowser.ReflectionNode node in nodes)
					{
						node.Checked = filter.Expose;
						SetChildrensChecked(node, filter.Expose);
						// Called directly, so the group is updated even though AfterCheck is
						// suppressed here.
						CheckGroupOfNode(node);
					}
				}
				ApiFilter[] filters = filter.Filters;
				if(filters == null || filters.Length == 0)
					return;
				foreach(ApiFilter childFilter in filters)
				{
					SetFiltersForNode(childFilter, nodesById);
				}
			}

			public void SetFilters(ApiFilter[] filters)
			{
				Cursor.Current = Cursors.WaitCursor;
				_noRunBrowserAfterCheck = true;
				_browser.BeginTreeUpdate();

				// Everything starts checked, so elements no filter mentions count as included.
				foreach (ReflectionBrowser.ReflectionNode node in _browser.Nodes)
				{
					node.Checked = true;
					node.SetNodesCheckedState(true, true);
				}

				if (filters != null && filters.Length > 0)
				{
					Dictionary<string, List<ReflectionBrowser.ReflectionNode>> nodesById = new Dictionary<string, List<ReflectionBrowser.ReflectionNode>>();
					for (ReflectionBrowser.ReflectionNode node = _browser.Nodes.FirstNode; node != null; node = node.NextNode)
					{
						// Base-types container nodes are left out, so no filter can match them by
						// ID.
						if (node.NodeType != ReflectionBrowser.ReflectionNodeType.BaseTypes)
						{
							List<ReflectionBrowser.ReflectionNode> nodesWithApiId;
							if (nodesById.ContainsKey(node.ApiId))
							{
								nodesWithApiId = nodesById[node.ApiId];
							}
							else
							{
								nodesWithApiId = new List<ReflectionBrowser.ReflectionNode>();
								nodesById.Add(node.ApiId, nodesWithApiId);
							}
							nodesWithApiId.Add(node);
						}
					}

					foreach (ApiFilter filter in filters)
					{
						SetFiltersForNode(filter, nodesById);
					}
				}
				_noRunBrowserAfterCheck = false;
				_browser.EndTreeUpdate();
				Cursor.Current = Cursors.Default;
			}

			public bool ShowDialog()
			{
				_form = DialogForm.CreateFormWithControl(_browser);
				_form.Text = "All elements";
				_form.StartPosition = FormStartPosition.CenterParent;
				_form.FormBorderStyle = FormBorderStyle.Sizable;
				// True only when the user closes the dialog with OK.
				return _form.ShowDialog() == DialogResult.OK;
			}

			public ApiFilter[] GetFilters()
			{
				ApiFilter[] filters = ApiFilterCreator.CreateFilters(_browser.Nodes, _nodeGroupsByNode, _reflectionDoc);
				return filters;
			}

			/// <summary>
			/// _form exists only after ShowDialog has run.
			/// </summary>
			public void Dispose()
			{
				if (_form != null)
					_form.Dispose();
				_browser.Dispose();
				_nodeGroupsByNode.Clear();				
				_reflectionDoc = null;
			}
			#endregion methods

			#region ApiFilterCreator
			/// <summary>
			/// Turns the browser's check states into a small filter tree. The first pass covers
			/// namespace, type and member nodes whose state differs from their parent's, together
			/// with their ancestors. The second covers members under base types and base types not
			/// covered by the first.
			/// </summary>
			private class ApiFilterCreator
			{
				/// <summary>
				/// The namespace name for a base type comes from the reflection XML; for other
				/// nodes it comes from the tree. Members map to Member filters, types and base
				/// types to Type filters, and every other kind to Namespace filters. Expose copies
				/// the node's check.
				/// </summary>
				private static ApiFilter CreateFilter(ReflectionBrowser.ReflectionNode node, XmlDocument reflectionDoc)
				{
					if (node == null)
						return null;

					string namespaceApiId = string.Empty;
					string namespaceName = string.Empty;
					if(node.NodeType == ReflectionBrowser.ReflectionNodeType.BaseType)
					{
						FindNamespaceForType(node.ApiId, reflectionDoc, out namespaceApiId, out namespaceName);
					}
					else
					{
						namespaceName = FindNamespace(node);
					}
					string filterName = ApiFilterBuilder.GetFilterNameByElementId(node.ApiId, namespaceName);
					
					ApiFilterTypes filterType = ApiFilterTypes.Namespace;
					switch (node.NodeType)
					{
						case ReflectionBrowser.ReflectionNodeType.Member:
							filterType = ApiFilterTypes.Member;
							break;
						case ReflectionBrowser.ReflectionNodeType.Type:
						case ReflectionBrowser.ReflectionNodeType.BaseType:
							filterType = ApiFilterTypes.Type;
							break;
					}
					return new ApiFilter(filterType, filterName, node.ApiId) { Expose = node.Checked };

				}

				private static string FindNamespace(ReflectionBrowser.ReflectionNode node)
				{
					if (node == null)
						return string.Empty;
					while ((node.NodeType != ReflectionBrowser.ReflectionNodeType.Namespace || node.NodeType != ReflectionBrowser.ReflectionNodeType.BaseTypes)
						&& node.Parent != null)
					{
						node = node.Parent;
					}
					if (node.NodeType != ReflectionBrowser.ReflectionNodeType.Namespace)
						return string.Empty;
					return node.Text;
				}

				private static void FindNamespaceForType(string typeApiId, XmlDocument reflectionDoc, out string namespaceApiId, out string namespaceName)
				{
					namespaceApiId = string.Empty;
					namespaceName = string.Empty;

					// First looks for the type as a container of any api element and takes the
					// namespace element beside it. Failing that, it takes the namespace of the api
					// element whose id is the type.
					string xPath = "//api//containers/type[@api='{0}']";
					xPath = string.Format(xPath, typeApiId);
					XmlElement typeElem = reflectionDoc.SelectSingleNode(xPath) as XmlElement;
					XmlElement nsElem;
					if (typeElem == null)
					{
						xPath = "//api[@id='{0}']/containers/namespace";
						xPath = string.Format(xPath, typeApiId);
						nsElem = reflectionDoc.SelectSingleNode(xPath) as XmlElement;
					}
					else
					{
						nsElem = typeElem.ParentNode["namespace"];
					}
					if (nsElem == null)
						return;
					namespaceApiId = nsElem.GetAttribute("api");
					// The name is the ID without its prefix: "N:A.B" gives "A.B". When neither
					// lookup finds a namespace, both outputs stay empty.
					namespaceName = namespaceApiId.Substring(2);
				}

				public static ApiFilter[] CreateFilters(ReflectionBrowser.ReflectionNodeCollection rootNodes, 
					Dictionary<ReflectionBrowser.ReflectionNode, ArrayList> nodeGroupsByNode, XmlDocument reflectionDoc)
				{
					List<ApiFilter> filters = new List<ApiFilter>();
					ApiFilter[] documentedNodesFilters = CreateFiltersForDocumentedNodes(rootNodes, nodeGroupsByNode, reflectionDoc);
					if(documentedNodesFilters != null)
						filters.AddRange(documentedNodesFilters);
					// Every filter from the first pass, at any depth, is indexed by ID (first one
					// wins), so the base-type pass reuses those filters instead of creating
					// duplicates.
					Dictionary<string, ApiFilter> filtersById = new Dictionary<string, ApiFilter>();
					if(documentedNodesFilters != null)
					{
						Stack<ApiFilter> buffer = new Stack<ApiFilter>();
						foreach(ApiFilter mf in documentedNodesFilters)
						{
							buffer.Push(mf);
						}
						while(buffer.Count > 0)
						{
							ApiFilter filter = buffer.Pop();
							if(filter.ApiID != null && !filtersById.ContainsKey(filter.ApiID))
								filtersById.Add(filter.ApiID, filter);
							if(filter.FiltersCount > 0)
							{
								foreach(ApiFilter f in filter.Filters)
								{
									buffer.Push(f);
								}
							}
						}
					}
					ApiFilter[] baseTypesFilters = CreateFiltersForBaseNodes(rootNodes, 
						nodeGroupsByNode, filtersById, reflectionDoc);
					if(baseTypesFilters != null)
						filters.AddRange(baseTypesFilters);

					return filters.ToArray();
				}
				#region utils

				/// <summary>
				/// Score property for comparing nodes 
				/// </summary>
				private static int GetComparingNodesScore(ReflectionBrowser.ReflectionNode a)
				{
					// Sorting by this score puts namespaces (0) before types (1), base types (2),
					// members (3) and other kinds (4), so a parent's filter always exists before
					// its children look it up.
					if (a == null)
						return 0;
					switch (a.NodeType)
					{
						case ReflectionBrowser.ReflectionNodeType.Namespace: return 0;
						case ReflectionBrowser.ReflectionNodeType.Type: return 1;
						case ReflectionBrowser.ReflectionNodeType.BaseType: return 2;
						case ReflectionBrowser.ReflectionNodeType.Member: return 3;
					}
					return 4;
				}

				/// <summary>
				/// Comparer for sorting of nodes by level
				/// </summary>
				private static int CompareNodesByLevel(ReflectionBrowser.ReflectionNode a, ReflectionBrowser.ReflectionNode b)
				{
					return Comparer.DefaultInvariant.Compare(GetComparingNodesScore(a), GetComparingNodesScore(b));
				}

				/// <summary>
				/// Get parent filtred node (namespace, type or member) for current node
				/// </summary>
				private static ReflectionBrowser.ReflectionNode GetParentFiltredNode(ReflectionBrowser.ReflectionNode node)
				{
					// A type's filter parent is its nearest Namespace ancestor, skipping any
					// enclosing types; a member's is its direct parent.
					switch (node.NodeType)
					{
						case ReflectionBrowser.ReflectionNodeType.Namespace:
							return null;
						case ReflectionBrowser.ReflectionNodeType.Type:
							ReflectionBrowser.ReflectionNode n = node.Parent;
							while (n != null && n.NodeType != ReflectionBrowser.ReflectionNodeType.Namespace)
							{
								n = n.Parent;
							}
							return n;
						case ReflectionBrowser.ReflectionNodeType.Member:
							return node.Parent;
					}
					return null;
				}

				/// <summary>
				/// Get immediate parent filtred node (namespace, type or member) for current node
				/// </summary>
				private static ReflectionBrowser.ReflectionNode GetImmediateParentFiltredNode(ReflectionBrowser.ReflectionNode node)
				{
					switch (node.NodeType)
					{
						case ReflectionBrowser.ReflectionNodeType.Type:
						case ReflectionBrowser.ReflectionNodeType.Member:
							return node.Parent;
					}
					return null;
				}

				/// <summary>
				/// Select filtred nodes in a tree of nodes, 
				/// from root nodes collection
				/// </summary>
				private static ReflectionBrowser.ReflectionNode[] SelectFiltredNodes(ReflectionBrowser.ReflectionNodeCollection rootNodes)
				{
					// A node needs a filter when its check state differs from its parent's
					// effective state, with a missing parent counted as checked. Its ancestors are
					// added too, so the filter tree has a path to it. Example: namespace checked
					// and type unchecked select the type and the namespace.
					if (rootNodes == null || rootNodes.Count == 0)
						return null;

					Dictionary<ReflectionBrowser.ReflectionNode, object> filtredNodes = new Dictionary<ReflectionBrowser.ReflectionNode, object>();
					ReflectionBrowser.ReflectionNode node = rootNodes.FirstNode;
					while (node != null)
					{
						bool doSkeep;
						switch (node.NodeType)
						{
							case ReflectionBrowser.ReflectionNodeType.Namespace:
							case ReflectionBrowser.ReflectionNodeType.Type:
								doSkeep = false;
								break;
							case ReflectionBrowser.ReflectionNodeType.Member:
								// Members under a base type are left to SelectFiltredBaseNodes.
								doSkeep = node.Parent.NodeType == ReflectionBrowser.ReflectionNodeType.BaseType;
								break;
							default:
								doSkeep = true;
								break;
						}

						if (doSkeep)
						{
							node = node.NextNode;
							continue;
						}

						ReflectionBrowser.ReflectionNode parent = GetImmediateParentFiltredNode(node);
						bool isParentWasExclude = parent == null || parent.Checked;
						if (isParentWasExclude != node.Checked)
						{
							filtredNodes.Add(node, null);
							while (parent != null)
							{
								if (!filtredNodes.ContainsKey(parent))
									filtredNodes.Add(parent, null);
								parent = GetImmediateParentFiltredNode(parent);
							}
						}
						node = node.NextNode;
					}
					ReflectionBrowser.ReflectionNode[] filtredNodesArr = new ReflectionBrowser.ReflectionNode[filtredNodes.Count];
					filtredNodes.Keys.CopyTo(filtredNodesArr, 0);
					return filtredNodesArr;
				}

				/// <summary>
				/// Create filters for documented nodes
				/// </summary>
				private static ApiFilter[] CreateFiltersForDocumentedNodes(ReflectionBrowser.ReflectionNodeCollection rootNodes, Dictionary<ReflectionBrowser.ReflectionNode, ArrayList> nodeGroupsByNode, XmlDocument reflectionDoc)
				{
					ReflectionBrowser.ReflectionNode[] filtredNodes = SelectFiltredNodes(rootNodes);
					if (filtredNodes == null || filtredNodes.Length == 0)
						return null;

					// Sorted so parent filters are created before their children.
					Array.Sort(filtredNodes, CompareNodesByLevel);

					Dictionary<ReflectionBrowser.ReflectionNode, ApiFilter> filtersByNode = new Dictionary<ReflectionBrowser.ReflectionNode, ApiFilter>();
					List<ApiFilter> rootFilters = new List<ApiFilter>();
					Hashtable addedGroups = new Hashtable();
					foreach (ReflectionBrowser.ReflectionNode node in filtredNodes)
					{
						// Only the first selected member of an overload group gets a filter; the
						// other overloads are skipped.
						if (node.NodeType == ReflectionBrowser.ReflectionNodeType.Member
							&& nodeGroupsByNode.ContainsKey(node))
						{
							ArrayList groupNodes = nodeGroupsByNode[node];
							if (addedGroups.ContainsKey(groupNodes))
								continue;
							addedGroups.Add(groupNodes, null);
						}

						ApiFilter nodeFilter = CreateFilter(node, reflectionDoc);
						ApiFilter parentFilter = null;
						ReflectionBrowser.ReflectionNode parentNode = GetParentFiltredNode(node);
						if (parentNode != null && filtersByNode.ContainsKey(parentNode))
							parentFilter = filtersByNode[parentNode];
						if (parentFilter != null)
							parentFilter.Add(nodeFilter);
						filtersByNode.Add(node, nodeFilter);
						// A filter still without a ParentFilter after this step becomes a root in
						// the result.
						if (nodeFilter.ParentFilter == null)
							rootFilters.Add(nodeFilter);
					}
					return rootFilters.ToArray();
				}

				/// <summary>
				/// Select filtred base nodes in a tree of nodes, 
				/// from root nodes collection
				/// </summary>
				private static ReflectionBrowser.ReflectionNode[] SelectFiltredBaseNodes(ReflectionBrowser.ReflectionNodeCollection rootNodes, 
					Dictionary<ReflectionBrowser.ReflectionNode, ArrayList> nodeGroupsByNode, Dictionary<string, ApiFilter> filtersByApiId)
				{
					// Selects unchecked base types, and members under a base type whose state
					// differs from that base type's, keeping one member per overload group. IDs
					// already covered by the first pass are skipped. A selected member brings its
					// base type along so it has a parent. Entries are keyed by ID, so duplicates
					// collapse.
					if (rootNodes == null || rootNodes.Count == 0)
						return null;
					Dictionary<string, ReflectionBrowser.ReflectionNode> selectedNodesById = new Dictionary<string, ReflectionBrowser.ReflectionNode>();
					Hashtable addedGroups = new Hashtable();
					ReflectionBrowser.ReflectionNode node = rootNodes.FirstNode;
					while (node != null)
					{
						bool doSkeep;
						switch (node.NodeType)
						{
							case ReflectionBrowser.ReflectionNodeType.BaseType:
								doSkeep = node.Checked;
								break;
							case ReflectionBrowser.ReflectionNodeType.Member:
							{
								doSkeep = node.Parent.NodeType != ReflectionBrowser.ReflectionNodeType.BaseType || node.Checked == node.Parent.Checked;
								if (!doSkeep && nodeGroupsByNode.ContainsKey(node))
								{
									ArrayList groupNodes = nodeGroupsByNode[node];
									if (addedGroups.ContainsKey(groupNodes))
										doSkeep = true;
									else
										addedGroups.Add(groupNodes, null);
								}
								break;
							}

							default:
								doSkeep = true;
								break;
						}
						if (!doSkeep && filtersByApiId.ContainsKey(node.ApiId))
							doSkeep = true;
						if (doSkeep)
						{
							node = node.NextNode;
							continue;
						}
						if (!selectedNodesById.ContainsKey(node.ApiId))
							selectedNodesById.Add(node.ApiId, node);
						if (node.NodeType == ReflectionBrowser.ReflectionNodeType.Member)
						{
							string parentId = node.Parent.ApiId;
							if (!selectedNodesById.ContainsKey(parentId))
								selectedNodesById.Add(parentId, node.Parent);
						}
						node = node.NextNode;
					}
					ReflectionBrowser.ReflectionNode[] nodes = new ReflectionBrowser.ReflectionNode[selectedNodesById.Count];
					selectedNodesById.Values.CopyTo(nodes, 0);
					return nodes;
				}

				/// <summary>
				/// Create filters for documented base and type nodes
				/// </summary>
				private static ApiFilter[] CreateFiltersForBaseNodes(ReflectionBrowser.ReflectionNodeCollection rootNodes, 
					Dictionary<ReflectionBrowser.ReflectionNode, ArrayList> nodeGroupsByNode, Dictionary<string, ApiFilter> filtersById, XmlDocument reflectionDoc)
				{
					ReflectionBrowser.ReflectionNode[] filtredNodes = SelectFiltredBaseNodes(rootNodes, nodeGroupsByNode, filtersById);
					if (filtredNodes == null || filtredNodes.Length == 0)
						return null;

					Array.Sort(filtredNodes, CompareNodesByLevel);

					// Starts from the first-pass filters, so a member can be attached to a filter
					// already built in that pass.
					Dictionary<string, ApiFilter> filtersByApiId = new Dictionary<string, ApiFilter>(filtersById);
					foreach (ReflectionBrowser.ReflectionNode node in filtredNodes)
					{
						ApiFilter nodeFilter = CreateFilter(node, reflectionDoc);
						if (nodeFilter.ApiID != null && !filtersByApiId.ContainsKey(nodeFilter.ApiID))
							filtersByApiId.Add(nodeFilter.ApiID, nodeFilter);
					}

					Dictionary<string, ApiFilter> rootFilters = new Dictionary<string, ApiFilter>();
					foreach (ReflectionBrowser.ReflectionNode node in filtredNodes)
					{
						ApiFilter nodeFilter = filtersByApiId[node.ApiId];
						if (node.NodeType == ReflectionBrowser.ReflectionNodeType.Member)
						{
							ApiFilter parentFilter = filtersByApiId[node.Parent.ApiId];
							parentFilter.Add(nodeFilter);
						}
						else if (node.NodeType == ReflectionBrowser.ReflectionNodeType.BaseType)
						{
							string apiId, namespaceName;
							FindNamespaceForType(node.ApiId, reflectionDoc, out apiId, out namespaceName);
							// A base type gets a new namespace parent only when neither it nor its
							// namespace already has a first-pass filter. New namespace filters are
							// shared by name, and only they are returned.
							if (!string.IsNullOrEmpty(apiId) && !filtersById.ContainsKey(nodeFilter.ApiID) && !filtersById.ContainsKey(apiId))
							{
								ApiFilter parentFilter;
								if (rootFilters.ContainsKey(namespaceName))
								{
									parentFilter = rootFilters[namespaceName];
								}
								else
								{
									parentFilter = new ApiFilter(ApiFilterTypes.Namespace, namespaceName, apiId);
									rootFilters.Add(namespaceName, parentFilter);
								}
								parentFilter.Add(nodeFilter);
							}

						}
					}
					ApiFilter[] result = new ApiFilter[rootFilters.Count];
					rootFilters.Values.CopyTo(result, 0);
					return result;
				}
				#endregion utils
			}
			#endregion ApiFilterCreator
		}
		#endregion ModifySession

		#region NodesComparer
		/// <summary>
		/// Sorts with group nodes and non-member nodes first (order -1), then fields, methods,
		/// properties and events. Nodes of equal order are sorted by text with the invariant
		/// comparer. Example: "A.Base members" comes before an "F:" field, and two methods are
		/// ordered by name.
		/// </summary>
		private class NodesComparer : IComparer
		{
			private static Dictionary<string, int> _membersOrderTable;

			static NodesComparer()
			{
				_membersOrderTable = new Dictionary<string, int>();
				_membersOrderTable.Add("F:", 0);
				_membersOrderTable.Add("M:", 1);
				_membersOrderTable.Add("P:", 2);
				_membersOrderTable.Add("E:", 3);
			}

			private static int GetOrder(TreeNode node)
			{
				ApiFiltersBrowser.ValuesViewPair valuesPair = node.Tag as ApiFiltersBrowser.ValuesViewPair;
				if(valuesPair.Filter == null)
					return -1;
				// The order comes from the first two characters of the ID; other prefixes, such as
				// "T:", get -1.
				string apiId = valuesPair.Filter.ApiID;
				if(apiId != null && apiId.Length > 1)
				{
					apiId = apiId.Substring(0, 2);
					if(_membersOrderTable.ContainsKey(apiId))
						return _membersOrderTable[apiId];
				}
				return -1;
			}

			public int Compare(object x, object y)
			{
				TreeNode nodeX = x as TreeNode;
				TreeNode nodeY = y as TreeNode;
				int orderX = GetOrder(nodeX);
				int orderY = GetOrder(nodeY);
				if(orderX == orderY)
					return Comparer.DefaultInvariant.Compare(nodeX.Text, nodeY.Text);
				return Comparer.DefaultInvariant.Compare(orderX, orderY);
			}
		}
		#endregion NodesComparer
	}
}
