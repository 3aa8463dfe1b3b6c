/*
 * Shows a condition's parts as two-column rows (type name and value) with an icon, and converts
 * between those rows and a LinkInfo's platform, target, attribute and passthrough properties.
 * SetItems and the dialog paths split each property into entries, validate them, skip duplicates
 * and insert rows; GetItems does the reverse by joining each type's row values with '+'. Adding,
 * editing and browsing all go through a ConditionDialog that is seeded with the AsComment flags,
 * and copies AsComment back on OK or Retry. After adds and deletes, UpdatePassthrough drops a
 * passthrough row that no longer has a supporting platform row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using C1.Util;
using C1.D2H;
using C1.Util.Localization;
using DocToHelp;

namespace C1.D2HML.Gui
{
	/// <summary>
	/// Condition list control.
	/// </summary>
	[ComVisible(false)]
	public class ConditionView : ListControl
	{
		#region Private
		/// <summary>
		/// Second column holding each entry's value; ResizeList gives it whatever width the type
		/// column leaves.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnValue;
		private System.Windows.Forms.ImageList imageList;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Backing fields for AsComment and OnlyAsComment; both are handed to every ConditionDialog
		/// this control opens.
		/// </summary>
		private bool _asComment = false;
		private bool _onlyAsComment = false;

		/// <summary>
		/// Creates a new <see cref="ConditionView"/> instance.
		/// </summary>
		public ConditionView()
		{
			InitializeComponent();
			// Runs after InitializeComponent so the components container and child controls
			// already exist when they are localized.
			C1Localizer.LocalizeInheritedControl(this, components);
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Configures listView, columnItem and labelNoItems, which come from ListControl, and loads
		/// the row icons from this type's resources; the Icons enum values index into that image
		/// list.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ResourceManager rs = new ResourceManager(typeof(ConditionView));
			this.columnValue = new System.Windows.Forms.ColumnHeader();
			this.imageList = new ImageList(this.components);
			this.SuspendLayout();
			//
			// listView
			//
			listView.Columns.AddRange(new ColumnHeader[] {this.columnValue});
			listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			listView.LabelEdit = false;
			listView.SmallImageList = this.imageList;
			listView.SizeChanged += new EventHandler(ResizeList);
			//
			// columnItem
			//
			columnItem.Text = "Type";
			columnItem.Width = 110;
			//
			// labelNoItems
			//
			labelNoItems.Location = new Point(4, 65);
			//
			// columnValue
			//
			columnValue.Text = "Value";
			columnValue.Width = 41;
			//
			// imageList
			//
			imageList.ColorDepth = ColorDepth.Depth8Bit;
			imageList.ImageSize = new Size(16, 16);
			imageList.ImageStream = (ImageListStreamer)rs.GetObject("imageList.ImageStream");
			imageList.TransparentColor = Color.Fuchsia;
			//
			// ConditionView
			//
			this.Controls.AddRange(new Control[] {labelNoItems, listView});
			this.Name = "ConditionView";
			this.ResumeLayout(false);
		}
		#endregion Private

		#region Events
		/// <summary>
		/// Occurs after the user has browsed for a condition.
		/// </summary>
		[Category("Behavior")]
		override public event BrowseEventHandler Browsed;
		/// <summary>
		/// Occurs when the <see cref="AsComment"/> property value changes.
		/// </summary>
		[Category("Behavior")]
		public event EventHandler AsCommentChanged;
		/// <summary>
		/// Occurs when the <see cref="OnlyAsComment"/> property value changes.
		/// </summary>
		[Category("Behavior")]
		public event EventHandler OnlyAsCommentChanged;
		#endregion Events

		#region Public interface

		/// <summary>
		/// Gets or sets a value determining whether the conditions are set as comments.
		/// </summary>
		[
		Category("Misc"),
		System.ComponentModel.DefaultValue(false)
		]
		public bool AsComment
		{
			get { return _asComment; }
			set
			{
				// Assigning the current value does nothing, so AsCommentChanged fires only on a
				// real change.
				if (value != _asComment) {
					_asComment = value;
					if (AsCommentChanged != null) {
						AsCommentChanged(this, new EventArgs());
					}
				}
			}
		}
		/// <summary>
		/// Gets or sets a value determining whether the conditions can only be set as comments.
		/// Setting it to <b>true</b> also sets <see cref="AsComment"/>.
		/// </summary>
		[
		Category("Misc"),
		System.ComponentModel.DefaultValue(false)
		]
		public bool OnlyAsComment
		{
			get { return _onlyAsComment; }
			set
			{
				if (value != _onlyAsComment) {
					_onlyAsComment = value;
					// Setting this to true forces AsComment on, which raises AsCommentChanged
					// before OnlyAsCommentChanged; setting it back to false leaves AsComment
					// unchanged.
					if (value) { AsComment = true; }
					if (OnlyAsCommentChanged != null) {
						OnlyAsCommentChanged(this, new EventArgs());
					}
				}
			}
		}
		/// <summary>
		/// Updates the displayed items with the provided condition information.
		/// </summary>
		/// <param name="linkInfo">Condition information.</param>
		/// <param name="clearEscape"><b>true</b> to clear escape character, false otherwise.</param>
		public void SetItems(LinkInfo linkInfo, bool clearEscape)
		{
			// Clearing first means the list shows only the given LinkInfo, not a merge with
			// earlier rows.
			listView.Items.Clear();
			AddItems(linkInfo, clearEscape);
			EnableCommands();
		}
		/// <summary>
		/// Gets the condition properties as a string.
		/// </summary>
		/// <returns>Condition properties.</returns>
		public override string GetItems()
		{
			// Starts from an empty LinkInfo with this control's Behavior, fills the four
			// properties from the rows, then serializes them.
			LinkInfo linkInfo = new LinkInfo(string.Empty, Behavior);
			GetItems(linkInfo);
			return linkInfo.PropertiesString();
		}
		/// <summary>
		/// Gets the condition properties using the specified <see cref="LinkInfo"/>.
		/// </summary>
		/// <param name="linkInfo">Link information.</param>
		public void GetItems(LinkInfo linkInfo)
		{
			// Each property receives the '+'-joined values of all rows of that type, or an empty
			// string when there are none.
			linkInfo["platform"] = GetItems(UIConst.Name.Platform);
			linkInfo["target"] = GetItems(UIConst.Name.Target);
			linkInfo["attribute"] = GetItems(UIConst.Name.Attribute);
			linkInfo["passthrough"] = GetItems(UIConst.Name.Passthrough);
		}
		/// <summary>
		/// Gets the item count.
		/// </summary>
		public int ItemsCount
		{
			get
			{
				int count = listView.Items.Count;
				// The passthrough row is left out of the count, so a list holding a platform and
				// its passthrough flag reports 1.
				if (PassthroughItem != null) { --count; }
				return count;
			}
		}
		#endregion Public interface

		/// <summary>
		/// Example: platform rows "Manual" and "Online" give "+manual+online", and the trim returns
		/// "manual+online". Rows whose converted value is empty are skipped, so no empty segments
		/// appear.
		/// </summary>
		private string GetItems(string name)
		{
			string text = string.Empty;
			string item;

			foreach (ListViewItem entry in listView.Items) {
				if (entry.Text.Equals(name)) {
					item = GetItemValue(entry);
					if (item != string.Empty) {
						text += '+' + item;
					}
				}
			}
			return text.TrimStart(new char[] {'+'});
		}
		private ListViewItem AddItems(LinkInfo linkInfo, bool clearEscape)
		{
			return AddItems(linkInfo, clearEscape, -1);
		}
		/// <summary>
		/// Returns the first row added or found, checked in the order platform, target, attribute,
		/// passthrough. Because each group is inserted at the same index, later groups end up above
		/// earlier ones. Passthrough is always appended, and it runs after platforms so their rows
		/// exist when it is validated.
		/// </summary>
		private ListViewItem AddItems(LinkInfo linkInfo, bool clearEscape, int index)
		{
			ListViewItem select = null;
			ListViewItem item = null;
			item = AddItems(UIConst.Name.Platform, linkInfo["platform"], Icons.Platform, clearEscape, index);
			select = AddItems(UIConst.Name.Target, linkInfo["target"], Icons.Target, clearEscape, index);
			if (item == null) { item = select; }
			select = AddItems(UIConst.Name.Attribute, linkInfo["attribute"], Icons.Attribute, clearEscape, index);
			if (item == null) { item = select; }
			select = AddItems(UIConst.Name.Passthrough, linkInfo["passthrough"], Icons.Passthrough, clearEscape, -1);
			if (item == null) { item = select; }
			return item;
		}
		private ListViewItem AddItems(string name, string text, Icons icon, bool clearEscape, int index)
		{
			ListViewItem select = null;
			ListViewItem item = null;
			// Entries are trimmed, and blank ones are skipped.
			string[] items = Decoder.SplitList(text, clearEscape);
			string value;

			foreach (string entry in items) {
				value = entry.Trim();
				if (value == string.Empty) { continue; }
				// When clearEscape is set, escaping for the separator characters | , ; and : is
				// removed before validation.
				if (clearEscape) { value = Decoder.ClearEscape(value, new char[] {'|', ',', ';', ':'}); }
				if (IsValidItem(name, value)) {
					// Platform rows store the display name (for example "htmlhelp" becomes
					// D2HConst.PlatformName.HTMLHelp); GetItemValue maps it back.
					if (name == UIConst.Name.Platform) { value = GetPlatformName(value); }
					select = LoadItem(name, value, icon, index);
					if (item == null) { item = select; }
				}
			}
			return item;
		}
		private ListViewItem LoadItem(string name, string text, Icons icon, int index)
		{
			// A row of the same type with the same trimmed, lowercased value is reused instead of
			// duplicated, and it is still returned so the caller can select it.
			ListViewItem existing = GetExistingItem(name, text);
			if (existing != null) { return existing; }

			ListViewItem item = new ListViewItem(new string[] {name, text}, (int)icon);
			// An index of -1 appends the row; any other index inserts it at that position.
			if (index == -1) {
				listView.Items.Add(item);
			} else {
				listView.Items.Insert(index, item);
			}
			return item;
		}
		/// <summary>
		/// Adds a new item to the list.
		/// </summary>
		/// <param name="source">The source of the windows message.</param>
		/// <returns><b>DialogResult.OK</b> if a platform item was added. <b>DialogResult.Cancel</b> is nothing was added.</returns>
		public DialogResult AddItem(IWin32Window source)
		{
			return AddItem(null, true, source);
		}
		/// <summary>
		/// Allows the modification of an existing item.
		/// </summary>
		/// <param name="index">The index of the item to be changed.</param>
		/// <param name="source">The source of the windows message.</param>
		/// <returns><b>DialogResult.OK</b> if a platform item was added. <b>DialogResult.Cancel</b> is nothing was added.</returns>
		public DialogResult ModifyItem(int index, IWin32Window source)
		{
			// The index goes straight to listView.Items, so a value outside the list throws
			// ArgumentOutOfRangeException.
			return AddItem(listView.Items[index], true, source);
		}
		/// <exclude/>
		protected override void AddItem(object sender, EventArgs e)
		{
			// The command handlers open the dialog in non-advanced mode, owned by the parent form;
			// the public AddItem and ModifyItem use advanced mode.
			if (GetCan().Add) { AddItem(null, false, this.ParentForm); }
		}
		/// <exclude/>
		protected override void RenameItem(object sender, EventArgs e)
		{
			// GetCan refuses Rename while the passthrough row has focus, so that row is never
			// edited here.
			if (GetCan().Rename) { AddItem(listView.FocusedItem, false, this.ParentForm); }
		}
		/// <summary>
		/// Allows the user to setup a new condition.
		/// </summary>
		/// <param name="source">Source of the windows message.</param>
		/// <param name="hideOwner"><b>true</b> to hide the owner of this dialog window.</param>
		/// <returns>Link information containg the setup condition.</returns>
		public override object Browse(IWin32Window source, bool hideOwner)
		{
			// When browsing is disabled, this returns null without opening a dialog or raising
			// Browsed.
			if (!_allowBrowse) { return null; }

			LinkInfo linkInfo = null;
			ConditionDialog conditionDialog = new ConditionDialog(Source, Behavior, LinkType);
			conditionDialog.AdvancedMode = false;
			conditionDialog.AsComment = _asComment;
			conditionDialog.OnlyAsComment = _onlyAsComment;
			DialogResult dr = conditionDialog.Browse(source, hideOwner);
			if (dr == DialogResult.OK) {
				// On OK, the dialog's condition replaces the whole list rather than being added to
				// it.
				listView.Items.Clear();
				linkInfo = AddItem(conditionDialog, -1);
			}
			// Retry also copies the dialog's AsComment back, even though the rows are left
			// unchanged.
			if (dr == DialogResult.Retry || dr == DialogResult.OK) {
				AsComment = conditionDialog.AsComment;
			}
			conditionDialog.Dispose();

			// Browsed is raised whenever the dialog was shown; its LinkInfo is null unless the
			// user pressed OK.
			if (Browsed != null) {
				Browsed(this, new BrowseEventArgs(linkInfo));
			}
			return linkInfo;
		}
		private DialogResult AddItem(ListViewItem replace, bool advanced, IWin32Window owner)
		{
			string text = string.Empty;
			// When editing, the chosen row is turned into property text that seeds the dialog.
			if (replace != null) { text = ItemToProperty(replace); }
			ConditionDialog conditionDialog = new ConditionDialog(Source, Behavior, LinkType);
			conditionDialog.LoadLink(new Link(text), String.Empty, false);
			conditionDialog.AdvancedMode = advanced;
			conditionDialog.AsComment = _asComment;
			conditionDialog.OnlyAsComment = _onlyAsComment;
			DialogResult dr = conditionDialog.ShowDialog(owner);
			if (dr == DialogResult.OK) {
				int index = -1;
				if (replace != null) {
					// The position is captured before Remove so the replacement rows land where
					// the old row was.
					index = replace.Index;
					replace.Remove();
				}
				AddItem(conditionDialog, index);
			}
			if (dr == DialogResult.OK || dr == DialogResult.Retry) {
				AsComment = conditionDialog.AsComment;
			}
			conditionDialog.Dispose();
			return dr;
		}
		private LinkInfo AddItem(ConditionDialog conditionDialog, int index)
		{
			ID2HMLLink link = conditionDialog.GetLink();
			// The dialog's property string is parsed with this control's Behavior, and AddItems
			// unescapes the values because clearEscape is true.
			LinkInfo linkInfo = new LinkInfo(link.Properties, Behavior);
			ListViewItem item = AddItems(linkInfo, true, index);
			if (item != null) {
				listView.SelectedItems.Clear();
				item.EnsureVisible();
				item.Selected = true;
				item.Focused = true;
				listView.Focus();
			}
			// An edit or add may have removed or replaced the only platform that supports
			// passthrough, so the passthrough row is rechecked here.
			UpdatePassthrough(this, null);
			EnableCommands();
			return linkInfo;
		}
		/// <exclude/>
		override protected void DeleteItem(object sender, EventArgs e)
		{
			base.DeleteItem(sender, e);
			// Deleting a platform can leave passthrough unsupported, so the passthrough row is
			// rechecked after each delete.
			UpdatePassthrough(sender, e);
		}
		private void UpdatePassthrough(object sender, EventArgs e)
		{
			if (PassthroughItem == null) { return; }
			if (HasPassthroughPlatform()) { return; }
			// The selection is narrowed to the passthrough row before calling the same
			// base.DeleteItem routine the delete command uses.
			listView.SelectedItems.Clear();
			PassthroughItem.Selected = true;
			base.DeleteItem(sender, e);
		}
		/// <exclude/>
		public bool IsValidItem(string name, string text)
		{
			// Passthrough is accepted only for conditional-text behavior on an HTML source, only
			// when its value parses as true, and only when a platform supporting passthrough is
			// already in the list. Because of this, platforms must be added before passthrough.
			if (!base.IsValidItem(text)) { return false; }
			// Example: "WinHelp" lowercases to "winhelp" and is accepted, while "pdf" maps to an
			// empty name and is rejected.
			if (name == UIConst.Name.Platform) {
				// is a platform name?
				return GetPlatformName(text) != string.Empty;
			}
			if (name == UIConst.Name.Passthrough) {
				if (Behavior != BehaviorConstants.d2hBehaviorConditionalText) { return false; }
				if (Source != SourceType.Editor) { return false; }
				bool value;
				if (!Decoder.GetBoolValue(text, out value)) { return false; }
				if (!value) { return false; }
				return HasPassthroughPlatform();
			}
			// An attribute is valid only if AttributeInfo can be constructed from the text without
			// throwing.
			if (name == UIConst.Name.Attribute) {
				try {
					new AttributeInfo(text);
				} catch {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the first row whose type is passthrough, or null if there is none.
		/// </summary>
		private ListViewItem PassthroughItem
		{
			get
			{
				foreach (ListViewItem item in listView.Items) {
					if (item.Text.Equals(UIConst.Name.Passthrough)) { return item; }
				}
				return null;
			}
		}
		private bool HasPassthroughPlatform()
		{
			foreach (ListViewItem item in listView.Items) {
				// Platform rows are tested using their key form (for example "nethelp"), which
				// GetItemValue produces from the stored display name.
				if (item.Text.Equals(UIConst.Name.Platform) && ConditionDialog.PlatformSupportedPassthrough(GetItemValue(item))) { return true; }
			}
			return false;
		}
		private ListViewItem GetExistingItem(string name, string text)
		{
			// The comparison ignores case and surrounding spaces on both sides.
			text = Decoder.ClearEscape(text.Trim().ToLower());
			foreach (ListViewItem item in listView.Items) {
				if (item.Text.Equals(name) && item.SubItems[1].Text.Trim().ToLower().Equals(text)) { return item; }
			}
			return null;
		}
		private string ItemToProperty(ListViewItem item)
		{
			// Produces text in the form "|property=value", for example "|target=x"; a
			// ";passthrough=..." part may be appended.
			string text = '|' + ItemToString(item);
			string pname = NameToProperty(item.Text);
			if (pname.Equals("platform") && ConditionDialog.PlatformSupportedPassthrough(pname) && PassthroughItem != null) {
				text += ';' + ItemToString(PassthroughItem);
			}
			return text;
		}
		private string ItemToString(ListViewItem item)
		{
			return NameToProperty(item.Text) + '=' + GetItemValue(item);
		}
		/// <summary>
		/// Maps a row's display type to its LinkInfo property key; null, empty or unknown names
		/// give an empty string.
		/// </summary>
		private string NameToProperty(string name)
		{
			string text = string.Empty;

			if (name != null && name.Length > 0) {
				if (name == UIConst.Name.Platform) { text = "platform"; }
				else if (name == UIConst.Name.Target) { text = "target"; }
				else if (name == UIConst.Name.Attribute) { text = "attribute"; }
				else if (name == UIConst.Name.Passthrough) { text = "passthrough"; }
			}
			return text;
		}
		private string GetItemValue(ListViewItem item)
		{
			// Each type is re-encoded for output: platforms go back to their lowercase key,
			// targets and attribute parts are escaped, and passthrough becomes "true" or "false".
			// An unparsable passthrough value gives an empty string, which GetItems drops.
			string value = item.SubItems[1].Text.Trim();
			string text = string.Empty;

			if (item.Text == UIConst.Name.Platform) {
				text = GetPlatformValue(value);
			} else if (item.Text == UIConst.Name.Target) {
				text = Decoder.SetEscape(value);
			} else if (item.Text == UIConst.Name.Attribute) {
				AttributeInfo entry = new AttributeInfo(value);
				text = Decoder.SetEscape(entry.Name) + ':' + Decoder.SetEscape(entry.Value);
			} else if (item.Text == UIConst.Name.Passthrough) {
				bool boolValue;
				if (Decoder.GetBoolValue(value, out boolValue)) {
					text = boolValue.ToString().ToLower();
				}
			}
			return text;
		}
		private string GetPlatformName(string platform)
		{
			// The match ignores case and surrounding spaces, so " NetHelp " maps to
			// PlatformName.HTML; an unknown key returns an empty string, which IsValidItem treats
			// as invalid.
			switch (platform.Trim().ToLower()) {
				case "manual": return D2HConst.PlatformName.Manual;
				case "online": return D2HConst.PlatformName.Online;
				case "htmlany": return D2HConst.PlatformName.HTMLAny;
				case "nethelp": return D2HConst.PlatformName.HTML;
				case "htmlhelp": return D2HConst.PlatformName.HTMLHelp;
				case "mshelp": return D2HConst.PlatformName.MSHelp;
				case "javahelp": return D2HConst.PlatformName.JavaHelp;
				case "oraclehelp": return D2HConst.PlatformName.OracleHelp;
				case "winhelp": return D2HConst.PlatformName.WinHelp;
				default: return string.Empty;
			}
		}
		/// <summary>
		/// This is the exact inverse of GetPlatformName and compares display names
		/// case-sensitively; anything else gives an empty string.
		/// </summary>
		private string GetPlatformValue(string platformName)
		{
			if (platformName == D2HConst.PlatformName.Manual) { return "manual"; }
			if (platformName == D2HConst.PlatformName.Online) { return "online"; }
			if (platformName == D2HConst.PlatformName.HTMLAny) { return "htmlany"; }
			if (platformName == D2HConst.PlatformName.HTML) { return "nethelp"; }
			if (platformName == D2HConst.PlatformName.HTMLHelp) { return "htmlhelp"; }
			if (platformName == D2HConst.PlatformName.MSHelp) { return "mshelp"; }
			if (platformName == D2HConst.PlatformName.JavaHelp) { return "javahelp"; }
			if (platformName == D2HConst.PlatformName.OracleHelp) { return "oraclehelp"; }
			if (platformName == D2HConst.PlatformName.WinHelp) { return "winhelp"; }
			return string.Empty;
		}
		/// <exclude/>
		protected override ListControl.Can GetCan()
		{
			ListControl.Can can = base.GetCan();
			// If nothing has focus and there is no passthrough row, both sides are null and Rename
			// is turned off.
			if (can.Rename) { can.Rename = (listView.FocusedItem != PassthroughItem); }
			return can;
		}

		/// <exclude/>
		protected override void ResizeList(object sender, EventArgs e)
		{
			// The value column takes the remaining client width, and the "no items" label is
			// centered vertically in the list.
			columnValue.Width = listView.ClientSize.Width - columnItem.Width;
			labelNoItems.Top = listView.Top + (listView.ClientSize.Height - labelNoItems.Height) / 2;
		}

		#region Nested classes
		/// <summary>
		/// The values are image indexes into imageList, cast to int when LoadItem creates a row.
		/// </summary>
		private enum Icons
		{
			Platform = 0,
			Target = 1,
			Attribute = 2,
			Passthrough = 3
		}
		#endregion Nested classes
	}
}
