/*
 * Edits a hierarchical list of items in a TreeView and converts it to and from a delimited string.
 * Text from SetItems, AddItems or the browse button is split into entries, each a comma path, and
 * LoadItem merges each path into existing nodes without regard to case. Each node's Tag holds a
 * Check that records whether the node was named as a whole entry (Load) and whether it is
 * currently ticked (Current). GetItems and GetItemsArray walk the tree back out, emitting every
 * leaf and each ticked parent. The buttons, context menu and keyboard all reach the same Add,
 * AddChild, Rename and Delete handlers, each gated by GetCan.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Resources;

using PropControls;
using C1.D2H;
using C1.Util;
using C1.Util.Localization;
using DocToHelp;

namespace C1.D2HML.Gui
{
	[ComVisible(false)]
	public class TreeControl : System.Windows.Forms.UserControl, IMinimumHeight
	{
		private System.Windows.Forms.TreeView treeView;
		private PropControls.ButtonWithImage buttonRename;
		private PropControls.ButtonWithImage buttonDelete;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.Windows.Forms.MenuItem menuItemRename;
		private System.Windows.Forms.MenuItem menuItemDelete;
		private System.Windows.Forms.MenuItem menuItemSeparator;
		private System.Windows.Forms.Label labelNoItems;
		private BrowseButton browseButton;
		private PropControls.ButtonWithImage buttonAdd;
		private PropControls.ButtonWithImage buttonAddChild;
		private System.Windows.Forms.MenuItem menuItemAdd;
		private System.Windows.Forms.MenuItem menuItemAddChild;
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.Timer timer;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starts as the designer height. It moves by AllowShift when AllowBrowse changes, Rescale
		/// scales it, and MinimumHeight reports it.
		/// </summary>
		private int _minHeight;

		/// <summary>
		/// Vertical offset applied to the tree and buttons when the label and browse row are shown
		/// or hidden; it equals the tree's designer top of 31. Rescale scales it.
		/// </summary>
		private int AllowShift = 31;
		/// <summary>
		/// Set when the first node is added and cleared in AfterLabelEdit; the timer waits for it
		/// to clear before calling CompareResult.
		/// </summary>
		private bool _editMode;
		private bool _allowBrowse;
		private bool _browseVisible;
		private string _itemName;
		private string _labelText;
		private string _noItemsText;
		/// <summary>
		/// Text that a lone root node is compared against in CompareResult.
		/// </summary>
		private string _checkText;
		private global::DocToHelp.BehaviorConstants _behavior;
		private global::DocToHelp.LinkTypeConstants _linkType;

		/// <summary>
		/// The designer height is captured as the minimum before any AllowBrowse shift is applied.
		/// </summary>
		public TreeControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			C1Localizer.LocalizeInheritedControl(this, components);

			_minHeight = this.Height;
			_editMode = false;
			_allowBrowse = true;
			_browseVisible = true;
			_checkText = string.Empty;
			_noItemsText = string.Empty;
			_itemName = UIConst.Name.Item;
			_labelText = UIConst.Name.Items;
			_linkType = global::DocToHelp.LinkTypeConstants.d2hLinkDefault;
			_behavior = global::DocToHelp.BehaviorConstants.d2hBehaviorNone;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TreeControl));
			this.treeView = new System.Windows.Forms.TreeView();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemAdd = new System.Windows.Forms.MenuItem();
			this.menuItemAddChild = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator = new System.Windows.Forms.MenuItem();
			this.menuItemRename = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.buttonAdd = new PropControls.ButtonWithImage();
			this.buttonRename = new PropControls.ButtonWithImage();
			this.buttonDelete = new PropControls.ButtonWithImage();
			this.buttonAddChild = new PropControls.ButtonWithImage();
			this.label = new System.Windows.Forms.Label();
			this.labelNoItems = new System.Windows.Forms.Label();
			this.browseButton = new C1.D2HML.Gui.BrowseButton();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.treeView.BackColor = System.Drawing.SystemColors.Window;
			this.treeView.ContextMenu = this.contextMenu;
			this.treeView.HideSelection = false;
			this.treeView.ImageIndex = -1;
			this.treeView.LabelEdit = true;
			this.treeView.Location = new System.Drawing.Point(0, 31);
			this.treeView.Name = "treeView";
			this.treeView.SelectedImageIndex = -1;
			this.treeView.Size = new System.Drawing.Size(156, 118);
			this.treeView.TabIndex = 1;
			this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyDown);
			this.treeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.AfterCheck);
			this.treeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseUp);
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.AfterSelect);
			this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.AfterLabelEdit);
			this.treeView.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.BeforeCheck);
			this.treeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.BeforeLabelEdit);
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuItemAdd,
																						this.menuItemAddChild,
																						this.menuItemSeparator,
																						this.menuItemRename,
																						this.menuItemDelete});
			this.contextMenu.Popup += new System.EventHandler(this.PopupMenu);
			// 
			// menuItemAdd
			// 
			this.menuItemAdd.Index = 0;
			this.menuItemAdd.Text = "&Add";
			this.menuItemAdd.Click += new System.EventHandler(this.Add);
			// 
			// menuItemAddChild
			// 
			this.menuItemAddChild.Enabled = false;
			this.menuItemAddChild.Index = 1;
			this.menuItemAddChild.Text = "Add &Secondary";
			this.menuItemAddChild.Click += new System.EventHandler(this.AddChild);
			// 
			// menuItemSeparator
			// 
			this.menuItemSeparator.Index = 2;
			this.menuItemSeparator.Text = "-";
			// 
			// menuItemRename
			// 
			this.menuItemRename.Enabled = false;
			this.menuItemRename.Index = 3;
			this.menuItemRename.Text = "&Modify";
			this.menuItemRename.Click += new System.EventHandler(this.Rename);
			// 
			// menuItemDelete
			// 
			this.menuItemDelete.Enabled = false;
			this.menuItemDelete.Index = 4;
			this.menuItemDelete.Text = "&Delete";
			this.menuItemDelete.Click += new System.EventHandler(this.Delete);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAdd.Image = ((System.Drawing.Bitmap)(resources.GetObject("buttonAdd.Image")));
			this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAdd.ImageIndent = 5;
			this.buttonAdd.Location = new System.Drawing.Point(164, 31);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(96, 24);
			this.buttonAdd.TabIndex = 4;
			this.buttonAdd.Text = "&Add";
			this.buttonAdd.Click += new System.EventHandler(this.Add);
			// 
			// buttonRename
			// 
			this.buttonRename.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonRename.Enabled = false;
			this.buttonRename.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonRename.Image = ((System.Drawing.Bitmap)(resources.GetObject("buttonRename.Image")));
			this.buttonRename.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonRename.ImageIndent = 5;
			this.buttonRename.Location = new System.Drawing.Point(164, 93);
			this.buttonRename.Name = "buttonRename";
			this.buttonRename.Size = new System.Drawing.Size(96, 24);
			this.buttonRename.TabIndex = 6;
			this.buttonRename.Text = "&Modify";
			this.buttonRename.Click += new System.EventHandler(this.Rename);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonDelete.Enabled = false;
			this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDelete.Image = ((System.Drawing.Bitmap)(resources.GetObject("buttonDelete.Image")));
			this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDelete.ImageIndent = 5;
			this.buttonDelete.Location = new System.Drawing.Point(164, 125);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(96, 24);
			this.buttonDelete.TabIndex = 7;
			this.buttonDelete.Text = "&Delete";
			this.buttonDelete.Click += new System.EventHandler(this.Delete);
			// 
			// buttonAddChild
			// 
			this.buttonAddChild.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonAddChild.Enabled = false;
			this.buttonAddChild.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAddChild.Location = new System.Drawing.Point(164, 62);
			this.buttonAddChild.Name = "buttonAddChild";
			this.buttonAddChild.Size = new System.Drawing.Size(96, 24);
			this.buttonAddChild.TabIndex = 5;
			this.buttonAddChild.Text = "Add &Secondary";
			this.buttonAddChild.Click += new System.EventHandler(this.AddChild);
			// 
			// label
			// 
			this.label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.label.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label.Location = new System.Drawing.Point(0, 6);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(156, 18);
			this.label.TabIndex = 0;
			this.label.Text = "&Items:";
			// 
			// labelNoItems
			// 
			this.labelNoItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.labelNoItems.BackColor = System.Drawing.SystemColors.Window;
			this.labelNoItems.ContextMenu = this.contextMenu;
			this.labelNoItems.Location = new System.Drawing.Point(4, 85);
			this.labelNoItems.Name = "labelNoItems";
			this.labelNoItems.Size = new System.Drawing.Size(148, 14);
			this.labelNoItems.TabIndex = 2;
			this.labelNoItems.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelNoItems.UseMnemonic = false;
			// 
			// browseButton
			// 
			this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.browseButton.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.browseButton.Location = new System.Drawing.Point(164, 0);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new System.Drawing.Size(96, 24);
			this.browseButton.TabIndex = 3;
			this.browseButton.ToolTip = "";
			this.browseButton.BrowseClick += new System.EventHandler(this.BrowseClicked);
			this.browseButton.Browsed += new C1.D2HML.Gui.BrowseEventHandler(this.ItemsBrowsed);
			// 
			// timer
			// 
			this.timer.Interval = 1000;
			this.timer.Tick += new System.EventHandler(this.WaitEdit);
			// 
			// TreeControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.browseButton,
																		  this.labelNoItems,
																		  this.label,
																		  this.buttonAddChild,
																		  this.buttonDelete,
																		  this.buttonRename,
																		  this.buttonAdd,
																		  this.treeView});
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "TreeControl";
			this.Size = new System.Drawing.Size(260, 149);
			this.SizeChanged += new System.EventHandler(this.ResizeControl);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties

		/// <summary>
		/// Raised at the end of ItemsBrowsed, even when the browse data is not DynamicLinkData.
		/// </summary>
		[Category("Behavior")]
		public event BrowseEventHandler Browsed;
		/// <summary>
		/// Raised only when UpdateCheckBoxes actually turns checkboxes on or off.
		/// </summary>
		[Category("Behavior")]
		public event EventHandler CheckBoxesChange;

		[Category("Appearance")]
		[DefaultValue(BehaviorConstants.d2hBehaviorNone)]
		public BehaviorConstants Behavior
		{
			get
			{
				return _behavior;
			}
			// The value is forwarded to the browse button, and ItemsBrowsed also passes it to
			// DataEscaped to decide whether incoming text is unescaped.
			set
			{
				_behavior = value;
				browseButton.Behavior = value;
			}
		}

		[Category("Appearance")]
		[DefaultValue(LinkTypeConstants.d2hLinkDefault)]
		public LinkTypeConstants LinkType
		{
			get
			{
				return _linkType;
			}
			set
			{
				_linkType = value;
				browseButton.LinkType = value;
			}
		}

		[Category("Appearance")]
		[DefaultValue("Item")]
		public string ItemName
		{
			get
			{
				return _itemName;
			}
			// Only stored; it is used in new-node text and error messages.
			set
			{
				_itemName = value;
			}
		}

		[Category("Appearance")]
		[DefaultValue("&Items:")]
		public string LabelText
		{
			get
			{
				return _labelText;
			}
			set
			{
				_labelText = value;
				label.Text = value;
			}
		}

		[Category("Appearance")]
		[DefaultValue("")]
		public string NoItemsText
		{
			get
			{
				return _noItemsText;
			}
			// labelNoItems is shown only while the tree is empty, as EnableCommands decides.
			set
			{
				_noItemsText = value;
				labelNoItems.Text = value;
			}
		}

		[Category("Appearance")]
		[DefaultValue("")]
		public string CheckText
		{
			get
			{
				return _checkText;
			}
			set
			{
				_checkText = value;
			}
		}


		/// <summary>
		/// Not stored here; UpdateCheckBoxes overwrites it after adds, loads and deletes, so a
		/// value set from outside may not last.
		/// </summary>
		[Category("Appearance")]
		public bool CheckBoxes
		{
			get
			{
				return treeView.CheckBoxes;				
			}
			set
			{
				treeView.CheckBoxes = value;
			}
		}

		
		[Category("Appearance")]
		[DefaultValue(true)]
		public bool BrowseVisible
		{
			get
			{
				return _browseVisible;
			}
			// The button shows only when both this flag and _allowBrowse are true.
			set
			{
				_browseVisible = value;
				browseButton.Visible = value && _allowBrowse;
			}
		}

		[Category("Appearance")]
		[DefaultValue(true)]
		public bool AllowBrowse
		{
			get
			{
				return _allowBrowse;
			}
			// The early return applies the shift once per real change. Turning it off gives shift
			// -31: the tree moves up 31 and grows 31 taller, the buttons move up 31, and
			// _minHeight drops by 31.
			set
			{
				if (value == _allowBrowse)
					return;
				
				_allowBrowse = value;
				label.Visible = value;
				browseButton.Visible = value && _browseVisible;

				int shift = value ? AllowShift : -AllowShift;

				treeView.Top += shift;
				treeView.Height -= shift;
				buttonAdd.Top += shift;
				buttonAddChild.Top += shift;
				buttonRename.Top += shift;
				buttonDelete.Top += shift;
				_minHeight += shift;
			}
		}
		#endregion

		#region IMinimumHeight implementation

		public int MinimumHeight
		{
			get
			{
				return _minHeight;
			}
		}

		/// <summary>
		/// Both values are multiplied in place, so repeated calls compound; a height factor of 1.25
		/// turns 149 into 186.
		/// </summary>
		public void Rescale(SizeF size)
		{
			_minHeight = (int)(size.Height * _minHeight);
			AllowShift = (int)(size.Width * AllowShift);
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Returns null when browsing is off; otherwise the selected node's path is passed as the
		/// browse parameter.
		/// </summary>
		public DynamicLinkData Browse(IWin32Window source, bool hideOwner)
		{
			if (!_allowBrowse)
				return null;

            return (DynamicLinkData)browseButton.Browse(source, GetBrowseParametries(), hideOwner);
		}

		/// <summary>
		/// While the parent form is hidden, the browse result replaces the list. Once the form is
		/// visible, it is merged in, the last added node is selected, and CompareResult may offer
		/// to clear it.
		/// </summary>
		private void ItemsBrowsed(object sender, BrowseEventArgs e)
		{
			DynamicLinkData data = e.Data as DynamicLinkData;

			if (data != null)
			{
				bool flag = DocToHelpInstance.DataEscaped(_behavior);

				if (!ParentForm.Visible)
					SetItems(data.Items, flag);
				else
				{
					AddItems(data.Items, flag, true);
					CompareResult();
				}

				treeView.Focus();
			}

			if (Browsed != null)
				Browsed(this, e);
		}

		/// <summary>
		/// Type.Missing when nothing is selected; otherwise a one-element array holding the
		/// selection's unescaped comma path.
		/// </summary>
		private object GetBrowseParametries()
		{
			if (treeView.SelectedNode == null)
				return Type.Missing;

			return new object[]{GetItem(treeView.SelectedNode, false)};
		}

		/// <summary>
		/// Loads into an empty tree without selecting, then selects the first root.
		/// </summary>
		public void SetItems(string text, bool clearEscape)
		{
			treeView.Nodes.Clear();
			AddItems(text, clearEscape, false);

			if (treeView.Nodes.Count != 0)
				treeView.SelectedNode = treeView.Nodes[0];

			EnableCommands();
		}

		/// <summary>
		/// Each list entry is split on commas, and each segment goes one level deeper, reusing a
		/// matching child through LoadItem; so "A,B" then "A,C" gives root A with children B and C.
		/// Empty segments are skipped.
		/// </summary>
		public void AddItems(string text, bool clearEscape, bool select)
		{
			TreeNode parentNode = null;
			TreeNode selectNode = null;

			string[] items = Decoder.SplitList(text, clearEscape);

			foreach (string item in items)
			{
				selectNode = null;
				string itemName = string.Empty;
				foreach (string node in Decoder.Split(item, ',', clearEscape))
				{
					itemName = node.Trim();

					if (itemName == string.Empty)
						continue;

					if (clearEscape)
						itemName = Decoder.ClearEscape(itemName, new char[]{'|', ';', ':'});
						
					parentNode = selectNode;
					selectNode = LoadItem(itemName, parentNode);					
					selectNode.Expand();
				}

				// Only the last node of each entry is marked Load and ticked. An entry with only
				// empty segments leaves selectNode null and marks nothing.
				if (selectNode != null)
				{
					((Check)selectNode.Tag).Load = true;
					selectNode.Checked = true;
				}
			}

			if (select && selectNode != null)
				treeView.SelectedNode = selectNode;
			
			UpdateCheckBoxes();
			EnableCommands();
		}

		public string GetItems()
		{
			return GetItems(true);
		}

		public string GetItems(bool setEscape)
		{
			return GetItems(treeView.Nodes, setEscape);
		}

		public Array GetItemsArray()
		{
			return GetItemsArray(treeView.Nodes);
		}

		#endregion

		#region Service methods

		/// <summary>
		/// A leaf is always emitted, and a parent only when its Current is true, placed before its
		/// children. For root A with children B and C, a ticked A gives "A+A,B+A,C" and an unticked
		/// A gives "A,B+A,C".
		/// </summary>
		private string GetItems(TreeNodeCollection nodes, bool setEscape)
		{
			string items = string.Empty;

			foreach (TreeNode node in nodes)
			{
				if (node.Nodes.Count == 0)
					items += "+" + GetItem(node, setEscape);
				else
				{
					if (((Check)node.Tag).Current)
						items += "+" + GetItem(node, setEscape);

					items += "+" + GetItems(node.Nodes, setEscape);
				}
			}

			// Every piece is prefixed with '+', so only the leading one is trimmed.
			return items.TrimStart('+');
		} 

		/// <summary>
		/// Uses the same inclusion rule as GetItems, but each item is an unescaped array of path
		/// segments from the root down.
		/// </summary>
		private Array GetItemsArray(TreeNodeCollection nodes)
		{
			ArrayList	items = new ArrayList();

			foreach (TreeNode node in nodes)
			{
				if (node.Nodes.Count == 0)
					items.Add(GetItemArray(node));
				else
				{
					if (((Check)node.Tag).Current)
						items.Add(GetItemArray(node));

					items.AddRange(GetItemsArray(node.Nodes));
				}
			}

			return (Array)items.ToArray(typeof(Array));
		}

		/// <summary>
		/// Returns an existing child matching without regard to case, so repeated paths merge
		/// rather than duplicate.
		/// </summary>
		private TreeNode LoadItem(string text, TreeNode parent)
		{
			TreeNodeCollection childs = GetChilds(parent);
			TreeNode node = GetExistingItem(text, childs);

			if (node != null)
				return node;

			node = childs.Add(text);

			// The Check tag is created in AfterCheck, so every node must have Checked assigned
			// once after it joins the tree; every later cast of Tag to Check relies on that.
			// Mono raises AfterCheck only when the state changes, so the tag is made here then.
			node.Checked = false;
			if (node.Tag == null)
				node.Tag = new Check(false, node.Checked);
			return node;
		}

		/// <summary>
		/// Builds the comma path by prepending ancestors up to the root; with setEscape each
		/// segment is escaped on its own before the commas are added.
		/// </summary>
		private string GetItem(TreeNode node, bool setEscape)
		{
			string item = node.Text.Trim();
			string parentName;

			if (setEscape)
				item = Decoder.SetEscape(item);

			while(true)
			{
				TreeNode parentNode = node.Parent;

				if (parentNode == null)
					break;

				parentName = parentNode.Text.Trim();

				if (setEscape)
					parentName = Decoder.SetEscape(parentName);

				item = item.Insert(0, parentName + ",");
				node = parentNode;
			}

			return item;
		}

		private Array GetItemArray(TreeNode node)
		{
			ArrayList names = new ArrayList();

			names.Add(node.Text.Trim());

			while(true)
			{
				TreeNode parentNode = node.Parent;

				if (parentNode == null)
					break;

				names.Insert(0, parentNode.Text.Trim());
				node = parentNode;
			}

			return (Array)names.ToArray(typeof(string));
		}

		/// <summary>
		/// Add is allowed unless a node is being edited; AddChild, Rename and Delete also need a
		/// selection. A new Can is all false.
		/// </summary>
		private Can GetCan()
		{
			Can can = new Can();
			can.Add = true;	
			
			TreeNode node = treeView.SelectedNode;

			if (node == null)
				return can;

			if (node.IsEditing)
			{
				can.Add = false;
				return can;
			}

			can.AddChild = true;
			can.Rename = true;
			can.Delete = true;

			return can;
		}

		private void Add(object sender, EventArgs e)
		{
			if (!GetCan().Add)
				return;				

			// With no selection the new node becomes a root; otherwise it becomes a sibling of the
			// selection.
			AddItem(GetSiblings(treeView.SelectedNode));
			EnableTimer();
		}

		/// <summary>
		/// Starts only when the tree has just got its first node; the one-second timer keeps
		/// ticking until AfterLabelEdit clears _editMode.
		/// </summary>
		private void EnableTimer()
		{
			if (treeView.Nodes.Count != 1)
				return;

			_editMode = true;
			timer.Start();
		}

		private void WaitEdit(object sender, EventArgs e)
		{
			if (_editMode)
				return;

			timer.Stop();
			CompareResult();
		}

		private void AddChild(object sender, EventArgs e)
		{
			if (!GetCan().AddChild)
				return;

			AddItem(treeView.SelectedNode.Nodes);
		}

		private void Rename(object sender, EventArgs e)
		{
			if (!GetCan().Rename)
				return;

			treeView.SelectedNode.BeginEdit();
		}

		/// <summary>
		/// The node to select afterward is the next sibling, else the previous one, else the
		/// parent. CheckParent ticks a parent that is losing its only child.
		/// </summary>
		private void Delete(object sender, EventArgs e)
		{
			if (!GetCan().Delete)
				return;

			TreeNode node = treeView.SelectedNode;
			TreeNode selectNode = GetNearestNode(node);
			
			CheckParent(node, true);
			node.Remove();

			UpdateCheckBoxes();

			if (selectNode != null)
			{
				selectNode.EnsureVisible();
				treeView.SelectedNode = selectNode;
			}

			treeView.Focus();
			EnableCommands();
		}

		/// <summary>
		/// New nodes are ticked, and AfterCheck creates their Tag. If this is a parent's first
		/// child and the parent was not loaded as an entry, the parent is unticked so GetItems
		/// leaves out its own path. BeginEdit then lets the user rename it, and AfterLabelEdit
		/// checks the result.
		/// </summary>
		private void AddItem(TreeNodeCollection items)
		{
			TreeNode newNode = new TreeNode();

			newNode.Text = GetNewText(items);
			items.Add(newNode);

			newNode.Checked = true;
			CheckParent(newNode, false);
			
			UpdateCheckBoxes();

			newNode.EnsureVisible();
			newNode.BeginEdit();
		}

		/// <summary>
		/// Acts only when the node is its parent's sole child.
		/// </summary>
		private void CheckParent(TreeNode node, bool value)
		{
			TreeNode parent = node.Parent; 

			if (parent == null)
				return;

			if (parent.Nodes.Count != 1)
				return;

			if (value)
			{
				parent.Checked = true;
				return;
			}

			Check parentCheck = (Check)parent.Tag;

			if (parentCheck.Load)
				return;

			parent.Checked = false;
		}

		/// <summary>
		/// Tries the base text, then appends " 1", " 2" and so on; if the base and base + " 1"
		/// already exist among the siblings, it returns base + " 2".
		/// </summary>
		private string GetNewText(TreeNodeCollection items)
		{
			int n = 0;
			string baseText = string.Format(D2HConst.NewItem, _itemName);
			string text = baseText;

			while(GetExistingItem(text, items) != null)
			{
				n ++;
				text = baseText + " " + n.ToString();
			}

			return text;
		}

		/// <summary>
		/// The search text is trimmed, lowercased and unescaped, but node texts are only trimmed
		/// and lowercased.
		/// </summary>
		private TreeNode GetExistingItem(string text, TreeNodeCollection items)
		{
			text = Decoder.ClearEscape(text.Trim().ToLower());

			foreach (TreeNode node in items)
			{
				if (node.Text.Trim().ToLower().Equals(text))
					return node;
			}

			return null;
		}

		private TreeNodeCollection GetChilds(TreeNode node)
		{
			if (node != null)
				return node.Nodes;

			return treeView.Nodes;
		}

		private TreeNodeCollection GetSiblings(TreeNode node)
		{
			if (node == null)
				return treeView.Nodes;

			TreeNode parent = node.Parent;

			if (parent == null)
				return node.TreeView.Nodes;

			return parent.Nodes;
		}

		/// <summary>
		/// Returns null only for a lone root node.
		/// </summary>
		private TreeNode GetNearestNode(TreeNode node)
		{
			TreeNode nextNode = node.NextNode;

			if (nextNode == null)
				nextNode = node.PrevNode;

			if (nextNode == null)
				nextNode = node.Parent;

			return nextNode;
		}

		private void EnableCommands()
		{
			EnableCommands(GetCan());
		}

		/// <summary>
		/// Also shows the no-items label only when the tree has no roots.
		/// </summary>
		private void EnableCommands(Can can)
		{
			buttonAdd.Enabled = can.Add;
			buttonAddChild.Enabled = can.AddChild; 
			buttonRename.Enabled = can.Rename; 
			buttonDelete.Enabled = can.Delete;
			labelNoItems.Visible = (treeView.Nodes.Count == 0);
		}

		/// <summary>
		/// Runs only when there is exactly one root whose trimmed text equals _checkText, compared
		/// with case; on Yes the whole tree, including any children, is cleared.
		/// </summary>
		private void CompareResult()
		{
			if (treeView.Nodes.Count != 1)
				return;

			if (_checkText.Trim() == string.Empty)
				return;

			if (!(treeView.Nodes[0].Text.Trim().Equals(_checkText.Trim())))
				return;

			if (MessageBox.Show(ParentForm, D2HConst.ItemsEqualsText,
				UIConst.ProductName,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return;

			treeView.Nodes.Clear();
			EnableCommands();
		}

		/// <summary>
		/// Checkboxes appear only when some node has children, that is when the total count exceeds
		/// the root count. Turning them on writes each node's stored Current back to Checked.
		/// </summary>
		private void UpdateCheckBoxes()
		{
			bool newValue = (treeView.Nodes.Count != treeView.GetNodeCount(true));

			if (CheckBoxes == newValue)
				return;

			CheckBoxes = newValue;

			if (newValue)
				UpdateCheckBoxes(treeView.Nodes);

			if (CheckBoxesChange != null)
				CheckBoxesChange(this, EventArgs.Empty);
		}

		private void UpdateCheckBoxes(TreeNodeCollection items)
		{
			foreach (TreeNode node in items)
			{
                node.Checked = ((Check)node.Tag).Current;
				UpdateCheckBoxes(node.Nodes);
			}
		}
		#endregion

		#region Event handlers

		private void PopupMenu(object sender, EventArgs e)
		{
			Can can = GetCan();

			menuItemAdd.Enabled = can.Add;
			menuItemAddChild.Enabled = can.AddChild; 
			menuItemRename.Enabled = can.Rename; 
			menuItemDelete.Enabled = can.Delete;
		}

		private void AfterSelect(object sender, TreeViewEventArgs e)
		{
			EnableCommands();
		}

		/// <summary>
		/// Passing an all-false Can disables every button while a label is being edited.
		/// </summary>
		private void BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			e.Node.TreeView.SelectedNode = e.Node;
			EnableCommands(new Can());
		}

		/// <summary>
		/// A null label cancels the edit and keeps the old text. An empty name or one matching a
		/// sibling shows an error and cancels; otherwise the new text stays. Clearing _editMode
		/// lets the timer move on.
		/// </summary>
		private void AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			bool flag = true;
			
			if (e.Label != null)
			{
				string name = Decoder.ClearEscape(e.Label.Trim());

				if (name == string.Empty)
					ShowError(string.Format(D2HConst.EmptyItem, _itemName));
				else if (GetExistingItem(name, GetSiblings(e.Node)) != null)
					ShowError(string.Format(D2HConst.ItemExists, _itemName, name));
				else
					flag = false;
			}

			e.CancelEdit = flag;
			e.Node.TreeView.SelectedNode = e.Node;

			EnableCommands();

			_editMode = false;
		}

		/// <summary>
		/// Changes made in code (Action Unknown) pass. A user's click on a leaf checkbox is
		/// cancelled, so users can toggle only parents.
		/// </summary>
		private void BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			if (e.Action == TreeViewAction.Unknown)
				return;

			e.Cancel = (e.Node.Nodes.Count == 0);
		}

		/// <summary>
		/// The first call creates the Tag with Load false; later calls keep Current in step with
		/// the checkbox.
		/// </summary>
		private void AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (e.Node.Tag == null)
			{
				e.Node.Tag = new Check(false, e.Node.Checked);
				return;
			}

			((Check)e.Node.Tag).Current = e.Node.Checked;
		}

		private void BrowseClicked(object sender, EventArgs e)
		{
			browseButton.BrowseParametries = GetBrowseParametries();
		}

		private void ShowError(string text)
		{
			MessageBox.Show(ParentForm, text,
				UIConst.ProductName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// A right-click selects the node under the pointer so the commands act on it.
		/// </summary>
		private void treeView_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
				return;
			
			TreeNode node = treeView.GetNodeAt(e.X, e.Y);

			if (node == null)
				return;

			treeView.SelectedNode = node;
		}

		/// <summary>
		/// Insert adds a sibling, Ctrl+Insert a child, F2 renames and Delete removes; each goes
		/// through the GetCan check in its handler.
		/// </summary>
		private void treeView_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Insert)
			{
				if (e.Modifiers == Keys.None)
				{
					Add(sender, e);
					return;
				}

				if (e.Modifiers == Keys.Control)
				{
					AddChild(sender, e);
					return;
				}
			}
			else if ((e.KeyCode == Keys.F2) && (e.Modifiers == Keys.None))
			{
				Rename(sender, e);
				return;
			}
			else if ((e.KeyCode == Keys.Delete) && (e.Modifiers == Keys.None))
				Delete(sender, e);
		}

		/// <summary>
		/// Centres the no-items label in the tree's client area; with a client height of 114 and a
		/// label height of 14, its top is the tree's top plus 50.
		/// </summary>
		private void ResizeControl(object sender, EventArgs e)
		{
			labelNoItems.Top = treeView.Top + (treeView.ClientSize.Height - labelNoItems.Height) / 2;
		}
		#endregion

		#region Helpers

		/// <summary>
		/// Load marks a node named as a whole entry in loaded text; Current mirrors the checkbox
		/// and decides whether GetItems emits a parent.
		/// </summary>
		internal class Check
		{
			public bool Load;
			public bool Current;
		
			public Check()
			{		
				Load = false;
				Current = false;
			}

			public Check(bool load, bool current)
			{		
				Load = load;
				Current = current;
			}
		}

		/// <summary>
		/// All flags start false; GetCan sets them from the selection and edit state.
		/// </summary>
		internal class Can
		{
			public bool Add;
			public bool AddChild;
			public bool Rename;
			public bool Delete;

			public Can()
			{}
		}

		#endregion
	}
}
