/*
 * A WinForms user control that edits a list of text items in a one-column list view, with
 * Add/Modify/Delete buttons, a context menu and Insert/F2/Delete keys all sharing the same
 * handlers. Items arrive as one delimited string through SetItems or AddItems, which split and
 * optionally unescape it, or from a browse button whose result is merged in by ItemsBrowsed. They
 * leave as a '+'-joined string from GetItems or as a string array from GetItemsArray. Each command
 * is gated by a Can snapshot built from the current focus and selection, and EnableCommands
 * refreshes the buttons and the empty-list label after every change. Label edits are checked in
 * AfterLabelEdit, and a single item equal to CheckText prompts the user to clear the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using C1.Util;
using Decoder = C1.Util.Decoder;
using C1.D2H;

namespace C1.D2HML.Gui
{
	[ComVisible(false)]
	public class ListControl : UserControl, IMinimumHeight
	{
		#region fields

		#region control fields
		protected ListView listView;
		private PropControls.ButtonWithImage buttonDelete;
		private PropControls.ButtonWithImage buttonRename;
		private PropControls.ButtonWithImage buttonAdd;
		private ContextMenu contextMenu;
		private MenuItem menuItemAdd;
		private MenuItem menuItemRename;
		private MenuItem menuItemDelete;
		protected ColumnHeader columnItem;
		private Label label;
		protected Label labelNoItems;
		private BrowseButton browseButton;
		private Timer timer;
		#endregion

		private System.ComponentModel.IContainer components;
		protected bool _allowBrowse;
		private int _minHeight;
		/// <summary>
		/// Vertical pixel distance the list and buttons move when AllowBrowse toggles; Rescale
		/// multiplies it by the width factor.
		/// </summary>
		int AllowShift = 31;

		/// <summary>
		/// Set when the timer starts for the first added item's edit and cleared at the end of
		/// AfterLabelEdit; WaitEdit keeps waiting while it is true.
		/// </summary>
		private bool _editMode;

		private bool _browseVisible;
		private bool _numericItems;
		private string _itemName, _labelText, _noItemsText, _checkText;
		private SourceType _source;
		private global::DocToHelp.BehaviorConstants _behavior;
		private global::DocToHelp.LinkTypeConstants _linkType;
		#endregion

		#region ctor

		public ListControl()
		{
			InitializeComponent();
			C1.Util.Localization.C1Localizer.LocalizeInheritedControl(this, components);
			// Starts at the designer height (119) and then moves with AllowBrowse shifts and
			// Rescale.
			_minHeight = Height;
			_editMode = false;

			_allowBrowse = true;
			_browseVisible = true;
			_numericItems = false;
			_checkText = String.Empty;
			_noItemsText = String.Empty;
			_itemName = UIConst.Name.Item;
			_labelText = UIConst.Name.Items;
			_linkType = global::DocToHelp.LinkTypeConstants.d2hLinkDefault;
			_behavior = global::DocToHelp.BehaviorConstants.d2hBehaviorNone;
			_source = SourceType.Word;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ListControl));
			this.listView = new System.Windows.Forms.ListView();
			this.columnItem = new System.Windows.Forms.ColumnHeader();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemAdd = new System.Windows.Forms.MenuItem();
			this.menuItemRename = new System.Windows.Forms.MenuItem();
			this.menuItemDelete = new System.Windows.Forms.MenuItem();
			this.buttonDelete = new PropControls.ButtonWithImage();
			this.buttonRename = new PropControls.ButtonWithImage();
			this.buttonAdd = new PropControls.ButtonWithImage();
			this.label = new System.Windows.Forms.Label();
			this.labelNoItems = new System.Windows.Forms.Label();
			this.browseButton = new C1.D2HML.Gui.BrowseButton();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnItem});
			this.listView.ContextMenu = this.contextMenu;
			this.listView.FullRowSelect = true;
			this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView.HideSelection = false;
			this.listView.LabelEdit = true;
			this.listView.Location = new System.Drawing.Point(0, 31);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(156, 87);
			this.listView.TabIndex = 1;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
			this.listView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDown);
			this.listView.SizeChanged += new System.EventHandler(this.ResizeList);
			this.listView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.AfterLabelEdit);
			this.listView.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.BeforeLabelEdit);
			this.listView.SelectedIndexChanged += new System.EventHandler(this.AfterSelect);
			// 
			// columnItem
			// 
			this.columnItem.Text = "Item";
			this.columnItem.Width = 151;
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.menuItemAdd,
																						this.menuItemRename,
																						this.menuItemDelete});
			this.contextMenu.Popup += new System.EventHandler(this.PopupMenu);
			// 
			// menuItemAdd
			// 
			this.menuItemAdd.Index = 0;
			this.menuItemAdd.Text = "&Add";
			this.menuItemAdd.Click += new System.EventHandler(this.AddItem);
			// 
			// menuItemRename
			// 
			this.menuItemRename.Enabled = false;
			this.menuItemRename.Index = 1;
			this.menuItemRename.Text = "&Modify";
			this.menuItemRename.Click += new System.EventHandler(this.RenameItem);
			// 
			// menuItemDelete
			// 
			this.menuItemDelete.Enabled = false;
			this.menuItemDelete.Index = 2;
			this.menuItemDelete.Text = "&Delete";
			this.menuItemDelete.Click += new System.EventHandler(this.DeleteItem);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDelete.Enabled = false;
			this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDelete.Image = ((System.Drawing.Bitmap)(resources.GetObject("buttonDelete.Image")));
			this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDelete.ImageIndent = 5;
			this.buttonDelete.Location = new System.Drawing.Point(164, 94);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(96, 24);
			this.buttonDelete.TabIndex = 6;
			this.buttonDelete.Text = "&Delete";
			this.buttonDelete.Click += new System.EventHandler(this.DeleteItem);
			// 
			// buttonRename
			// 
			this.buttonRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRename.Enabled = false;
			this.buttonRename.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonRename.Image = ((System.Drawing.Bitmap)(resources.GetObject("buttonRename.Image")));
			this.buttonRename.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonRename.ImageIndent = 5;
			this.buttonRename.Location = new System.Drawing.Point(164, 62);
			this.buttonRename.Name = "buttonRename";
			this.buttonRename.Size = new System.Drawing.Size(96, 24);
			this.buttonRename.TabIndex = 5;
			this.buttonRename.Text = "&Modify";
			this.buttonRename.Click += new System.EventHandler(this.RenameItem);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAdd.Image = ((System.Drawing.Bitmap)(resources.GetObject("buttonAdd.Image")));
			this.buttonAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAdd.ImageIndent = 5;
			this.buttonAdd.Location = new System.Drawing.Point(164, 31);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(96, 24);
			this.buttonAdd.TabIndex = 4;
			this.buttonAdd.Text = "&Add";
			this.buttonAdd.Click += new System.EventHandler(this.AddItem);
			// 
			// label
			// 
			this.label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label.Location = new System.Drawing.Point(0, 6);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(156, 18);
			this.label.TabIndex = 0;
			this.label.Text = "&Items:";
			// 
			// labelNoItems
			// 
			this.labelNoItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelNoItems.BackColor = System.Drawing.SystemColors.Window;
			this.labelNoItems.ContextMenu = this.contextMenu;
			this.labelNoItems.Location = new System.Drawing.Point(4, 64);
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
			// ListControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.browseButton,
																		  this.labelNoItems,
																		  this.label,
																		  this.buttonDelete,
																		  this.buttonRename,
																		  this.buttonAdd,
																		  this.listView});
			this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "ListControl";
			this.Size = new System.Drawing.Size(260, 119);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region events

		[Category("Behavior")]
		public virtual event BrowseEventHandler Browsed;
		[Category("Behavior")]
		public event LabelEditEventHandler BeforeItemEdit;
		[Category("Behavior")]
		public event LabelEditEventHandler AfterItemEdit;

		#endregion

		#region properties

		[DefaultValue(SourceType.Word)]
		[Category("Appearance")]
		public SourceType Source
		{
			get { return _source; }
			set { _source = value; }
		}

		[Category("Appearance")]
		[DefaultValue(global::DocToHelp.BehaviorConstants.d2hBehaviorNone)]
		public global::DocToHelp.BehaviorConstants Behavior
		{
			get { return _behavior; }
			set
			{
				_behavior = value;
				browseButton.Behavior = value;
			}
		}

		[DefaultValue(global::DocToHelp.LinkTypeConstants.d2hLinkDefault)]
		[Category("Appearance")]
		public global::DocToHelp.LinkTypeConstants LinkType
		{
			get { return _linkType; }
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
			get { return _itemName; }
			set { _itemName = value; }
		}

		[DefaultValue("&Items:")]
		[Category("Appearance")]
		public string LabelText
		{
			get { return _labelText; }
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
			get { return _noItemsText; }
			set
			{
				_noItemsText = value;
				labelNoItems.Text = value;
			}
		}

		[DefaultValue("")]
		[Category("Appearance")]
		public string CheckText
		{
			get { return _checkText; }
			set { _checkText = value; }
		}

		[Category("Appearance")]
		[DefaultValue(false)]
		public bool NumericItems
		{
			get { return _numericItems; }
			set { _numericItems = value; }
		}

		[DefaultValue(true)]
		[Category("Appearance")]
		public bool BrowseVisible
		{
			get{return _browseVisible;}
			set
			{
				_browseVisible = value;
				// The browse button shows only when both BrowseVisible and AllowBrowse are true.
				browseButton.Visible = value && _allowBrowse;
			}
		}

		[DefaultValue(true)]
		[Category("Appearance")]
		public bool AllowBrowse
		{
			get { return _allowBrowse; }
			set
			{
				// The shift below is relative, so without this early return setting the same value
				// twice would move the controls twice.
				if (value == _allowBrowse) return;
				_allowBrowse = value;

				label.Visible = value;
				browseButton.Visible = value && _browseVisible;

				// Example with AllowShift 31, hiding browse: list top 31 becomes 0, its height 87
				// becomes 118, the buttons move up 31 and the minimum height 119 becomes 88.
				int shift = value ? AllowShift : -AllowShift;
				listView.Top += shift;
				listView.Height -= shift;
				buttonAdd.Top += shift;
				buttonRename.Top += shift;
				buttonDelete.Top += shift;
				_minHeight += shift;
			}
		}
		public int MinimumHeight
		{
			get { return _minHeight; }
		}

		/// <summary>
		/// Factors multiply the current values, so repeated calls compound; a height factor of 1.25
		/// turns 119 into 148 after truncation.
		/// </summary>
		public void Rescale(SizeF size)
		{
			_minHeight = (int)(size.Height * _minHeight);
			AllowShift = (int)(size.Width * AllowShift);
		}
		#endregion

		#region public

		public virtual object Browse(IWin32Window source, bool hideOwner)
		{
			// Returns null without opening anything when browsing is disabled.
			if (!_allowBrowse) return null;
			return browseButton.Browse(_behavior, _linkType, source, GetBrowseParametries(), hideOwner);
		}

		/// <summary>
		/// For group and link-tag behaviors, passes the focused item's text as a one-element array;
		/// otherwise returns Type.Missing, the COM marker for an omitted optional argument.
		/// </summary>
		private object GetBrowseParametries()
		{
			switch (_behavior)
			{
				case global::DocToHelp.BehaviorConstants.d2hBehaviorGroup:
				case global::DocToHelp.BehaviorConstants.d2hBehaviorLinkTag:
					if (listView.FocusedItem != null)
						return new object[]{listView.FocusedItem.Text};
					return Type.Missing;
				default:
					return Type.Missing;
			}
		}

		private void ItemsBrowsed(object sender, BrowseEventArgs e)
		{
			global::DocToHelp.DynamicLinkData data = e.Data as global::DocToHelp.DynamicLinkData;
			if (data != null)
			{
				// Whether the browsed data still carries escapes depends on the behavior, and this
				// decides the unescaping in SetItems/AddItems.
				bool clear = global::DocToHelp.DocToHelpInstance.DataEscaped(_behavior);
				switch (_behavior)
				{
					// Link-tag and context-ID results replace the whole list; other behaviors
					// replace it only while the parent form is hidden, and otherwise merge in,
					// select the new items and may offer the CheckText prompt.
					case global::DocToHelp.BehaviorConstants.d2hBehaviorLinkTag:
					case global::DocToHelp.BehaviorConstants.d2hBehaviorContextID:
						SetItems(data.Items, clear);
						break;
					default:
						if (!ParentForm.Visible)
						{
							SetItems(data.Items, clear);
						}
						else
						{
							AddItems(data.Items, clear, true);
							CompareResult();
						}
						break;
				}
				listView.Focus();
			}
			// Raised even when the browse result is not DynamicLinkData.
			if (Browsed != null) Browsed(this, e);
		}

		public virtual void SetItems(string text, bool clearEscape)
		{
			listView.Items.Clear();
			AddItems(text, clearEscape, false);
		}

		/// <summary>
		/// Splits the text, trims each part, skips blanks, optionally strips escapes for '|', ',',
		/// ';' and ':', and drops parts that fail IsValidItem. Because LoadItem returns an existing
		/// case-insensitive match, a duplicate is reused rather than added again.
		/// </summary>
		public virtual void AddItems(string text, bool clearEscape, bool select)
		{
			if (select)
				listView.SelectedItems.Clear();
			ListViewItem item = null;
			string[] tags = Decoder.SplitList(text, clearEscape);
			foreach (string tag in tags)
			{
				string i = tag.Trim();
				if (i == String.Empty) continue;
				if (clearEscape) i = Decoder.ClearEscape(i, new char[]{'|', ',', ';', ':'});
				if (IsValidItem(i))
				{
					item = LoadItem(i);
					// With select false this also deselects an existing item that matched.
					item.Selected = select;
				}
			}
			// Only the last loaded item receives focus and is scrolled into view.
			if (select && item != null)
			{
				item.Focused = true;
				item.EnsureVisible();
			}
			EnableCommands();
		}

		public virtual string GetItems()
		{
			return GetItems(true);
		}

		/// <summary>
		/// Joins trimmed texts with '+', escaping each one when asked; items "a" and "b" build
		/// "+a+b", and TrimStart yields "a+b". An empty list gives an empty string.
		/// </summary>
		public virtual string GetItems(bool setEscape)
		{
			string res = String.Empty;
			string text;
			foreach (ListViewItem item in listView.Items)
			{
				text = item.Text.Trim();
				if (setEscape)
					text = Decoder.SetEscape(text);
				res += "+" + text;
			}
			return res.TrimStart(new char[]{'+'});
		}

		public virtual Array GetItemsArray()
		{
			ArrayList arrayList = new ArrayList();
			foreach (ListViewItem item in listView.Items)
			{
				arrayList.Add(item.Text.Trim());
			}
			return arrayList.ToArray(typeof(string));
		}

		protected virtual ListViewItem LoadItem(string text)
		{
			ListViewItem existing = GetExistingItem(text);
			if (existing != null) return existing;
			return listView.Items.Add(text);
		}

		/// <summary>
		/// Any text is valid unless NumericItems is set; then it must parse as an int, so "12"
		/// passes while "1.5" or a value beyond int range fails.
		/// </summary>
		public virtual bool IsValidItem(string text)
		{
			if (!_numericItems)
				return true;
			try
			{
				int.Parse(text);
				return true;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region command implementation
		/// <summary>
		/// Add is always allowed; Rename needs a focused item, and Delete needs at least one
		/// selected item.
		/// </summary>
		protected virtual Can GetCan()
		{
			Can can = new Can();
			can.Add = true;
			can.Rename = listView.FocusedItem != null;
			can.Delete = listView.SelectedItems.Count != 0;
			return can;
		}

		protected virtual void AddItem(object sender, EventArgs e)
		{
			// The new item gets a unique generated name and opens straight into label edit so the
			// user can type over it.
			if (!GetCan().Add) return;
			ListViewItem newItem = new ListViewItem();
			newItem.Text = GetNewText();
			listView.Items.Add(newItem);
			newItem.EnsureVisible();
			newItem.BeginEdit();
			EnableTimer();
		}

		/// <summary>
		/// Runs only when the new item is the only one; the timer then ticks each second (Interval
		/// 1000) until the edit ends, and CompareResult runs after that.
		/// </summary>
		private void EnableTimer()
		{
			if (listView.Items.Count != 1)
				return;
			_editMode = true;
			timer.Start();
		}

		private void WaitEdit(object sender, EventArgs e)
		{
			if (_editMode) return;
			timer.Stop();
			CompareResult();
		}

		protected virtual void RenameItem(object sender, EventArgs e)
		{
			if (!GetCan().Rename) return;
			listView.FocusedItem.BeginEdit();
		}

		protected virtual void DeleteItem(object sender, EventArgs e)
		{
			if (!GetCan().Delete) return;
			int count;
			// After each removal, the current last item is scrolled into view.
			foreach (ListViewItem item in listView.SelectedItems)
			{
				item.Remove();
				count = listView.Items.Count;
				if (count != 0)
					listView.Items[count-1].EnsureVisible();
			}
			// Reselects whichever item keeps focus, so Modify and Delete stay usable after a
			// delete.
			if (listView.FocusedItem != null)
			{
				listView.FocusedItem.EnsureVisible();
				listView.FocusedItem.Selected = true;
			}
			listView.Focus();
			EnableCommands();
		}
		#endregion

		protected virtual void ResizeList(object sender, EventArgs e)
		{
			// Keeps the single column as wide as the list's client area, less 2 pixels.
			columnItem.Width = columnItem.ListView.ClientSize.Width - 2;
			// Centres the empty-list label vertically over the list's client area.
			labelNoItems.Top = listView.Top + (listView.ClientSize.Height - labelNoItems.Height) / 2;
		}

		protected void EnableCommands()
		{
			EnableCommands(GetCan());
		}

		private void EnableCommands(Can can)
		{
			buttonAdd.Enabled = can.Add;
			buttonRename.Enabled = can.Rename;
			buttonDelete.Enabled = can.Delete;
			labelNoItems.Visible = listView.Items.Count == 0;
		}

		#region private

		/// <summary>
		/// Acts only when exactly one item exists and its trimmed text equals the trimmed
		/// CheckText, compared case-sensitively unlike GetExistingItem; answering Yes clears the
		/// list.
		/// </summary>
		private void CompareResult()
		{
			if (listView.Items.Count != 1)
				return;
			if (_checkText.Trim() == String.Empty)
				return;
			if (!listView.Items[0].Text.Trim().Equals(_checkText.Trim()))
				return;
			if (MessageBox.Show(ParentForm, D2HConst.ItemsEqualsText, UIConst.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return;
			listView.Items.Clear();
			EnableCommands();
		}

		#region menuitems
		private void PopupMenu(object sender, System.EventArgs e)
		{
			Can can = GetCan();
			menuItemAdd.Enabled    = can.Add;
			menuItemRename.Enabled = can.Rename;
			menuItemDelete.Enabled = can.Delete;
		}
		#endregion

		/// <summary>
		/// In numeric mode, starts at "1" and counts up past used numbers, so with "1" and "2"
		/// present it returns "3". Otherwise it formats D2HConst.NewItem with the item name and
		/// appends " 1", " 2" and so on while the name is taken.
		/// </summary>
		private string GetNewText()
		{
			int id = 0;
			string text, newName;
			if (_numericItems)
			{
				text = (++id).ToString();
			}
			else
			{
				text = String.Format(D2HConst.NewItem, _itemName);
			}
			newName = text;
			while (GetExistingItem(newName) != null)
			{
				if (_numericItems)
				{
					newName = (++id).ToString();
				}
				else
				{
					newName = text + ' ' + (++id).ToString();
				}
			}
			return newName;
			
		}

		/// <summary>
		/// Matches case-insensitively on trimmed text; only the probe is unescaped, while list
		/// texts are compared as stored.
		/// </summary>
		protected virtual ListViewItem GetExistingItem(string text)
		{
			text = Decoder.ClearEscape(text.Trim().ToLower());
			foreach (ListViewItem item in listView.Items)
			{
				if (item.Text.Trim().ToLower().Equals(text))
					return item;
			}
			return null;
		}

		#region event handling
		private void AfterSelect(object sender, EventArgs e)
		{
			EnableCommands();
		}

		private void AfterLabelEdit(object sender, LabelEditEventArgs e)
		{
			// Defaults to cancelling, so a null label, given when an edit ends without a change,
			// leaves the item untouched.
			bool cancel = true;
			if (e.Label != null)
			{
				string label = Decoder.ClearEscape(e.Label.Trim());
				if (label == String.Empty)
				{
					ShowError(String.Format(D2HConst.EmptyItem, _itemName));
				}
				else if (!IsValidItem(label))
				{
					ShowError(String.Format(D2HConst.InvalidItem, _itemName));
				}
				else if (GetExistingItem(label) != null)
				{
					ShowError(String.Format(D2HConst.ItemExists, _itemName, label));
				}
				else
				{
					cancel = false;
				}
			}
			e.CancelEdit = cancel;
			// Leaves the edited item as the only selected and focused one, whether or not the edit
			// was accepted.
			listView.SelectedItems.Clear();
			listView.Items[e.Item].Focused = true;
			listView.Items[e.Item].Selected = true;
			EnableCommands();
			if (AfterItemEdit != null)
				AfterItemEdit(this, e);
			// Cleared last so WaitEdit's next tick stops the timer and runs CompareResult.
			_editMode = false;
		}

		private void BeforeLabelEdit(object sender, LabelEditEventArgs e)
		{
			// An all-false Can disables every button while a label is being edited.
			EnableCommands(new Can());
			if (BeforeItemEdit != null)
				BeforeItemEdit(this, e);
		}

		private void BrowseClicked(object sender, EventArgs e)
		{
			// Refreshes the arguments from the current focus before the browse button uses them.
			browseButton.BrowseParametries = GetBrowseParametries();
		}

		private void listView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A click on empty space clears selection and focus, which disables Modify and Delete.
			if (listView.GetItemAt(e.X, e.Y) != null) return;
			listView.SelectedItems.Clear();
			if (listView.FocusedItem != null)
				listView.FocusedItem.Focused = false;
			EnableCommands();
		}

		/// <summary>
		/// Each key is honoured only without modifiers and goes through the same checked handlers
		/// as the buttons.
		/// </summary>
		private void listView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Insert && e.Modifiers == Keys.None)
			{
				AddItem(sender, e);
				return;
			}

			if (e.KeyCode == System.Windows.Forms.Keys.F2 && e.Modifiers == Keys.None)
			{
				RenameItem(sender, e);
				return;
			}

			if (e.KeyCode == System.Windows.Forms.Keys.Delete && e.Modifiers == Keys.None)
			{
				DeleteItem(sender, e);
			}
		}
		#endregion

		public void ShowError(string text)
		{
			MessageBox.Show(ParentForm, text, UIConst.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		#endregion

		#region private classes
		/// <summary>
		/// Snapshot of which commands are allowed; a new instance has every flag false.
		/// </summary>
		protected class Can
		{
			public bool Add, Rename, Delete;
		}
		#endregion
	}
}
