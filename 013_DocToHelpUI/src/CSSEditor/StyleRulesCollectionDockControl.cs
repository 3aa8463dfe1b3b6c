/*
 * Lists the visible style rules of a provider's style sheets in a details list, grouped by sheet,
 * and lets the user apply, clear, create, edit or delete them from a tool strip. The selected list
 * item decides which buttons are enabled. Changing the provider, closing a style editor after a
 * save, deleting a rule and saving any sheet all end in LoadStyles, which rebuilds the list,
 * restores the selection and reselects the active style. Applying only raises the ApplyStyle
 * event, so the host does the formatting. Column widths are kept as comma-separated integers in
 * two settings, one for the floating host and one for the docked one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CSSEditor.CSSModel;

namespace CSSEditor
{
	/// <summary>
	/// The list of the styles (CSS rules) of the style sheets a provider gives, grouped by style
	/// sheet: a style can be applied to the editor's selection, edited, deleted or created. Docked
	/// in the main window, or hosted by <see cref="StyleRulesCollectionEditorForm"/> when it
	/// floats.
	/// </summary>
	[ToolboxItem(false)]
	internal class StyleRulesCollectionDockControl : UserControl, IStyleSheetEditor
	{
		private ToolStrip _toolStrip;
		private ToolStripButton _btnApply;
		private ToolStripButton _btnClear;
		private ToolStripButton _btnNew;
		private ToolStripButton _btnEdit;
		private ToolStripButton _btnDelete;
		private ToolStripButton _btnClose;
		private ListView _list;
		private IStyleSheetsProvider _styleSheetsProvider;
		private bool _showActiveStyle;
		private bool _canApply = true;
		/// <summary>
		/// Never null, because SetActiveStyle turns null into an empty array, so SelectActiveStyle
		/// can read Length directly.
		/// </summary>
		private string[] _activeStyles = new string[0];
		private bool _floating;

		public event EventHandler<StyleSavedEventArgs> ApplyStyle;
		public event EventHandler StyleEditorLaunched;
		public event EventHandler EditorClosed;

		public StyleRulesCollectionDockControl()
			: this(false)
		{
		}

		/// <param name="floating">Hosted by the floating window (whose column layout is kept apart).</param>
		public StyleRulesCollectionDockControl(bool floating)
		{
			// Set before the layout is read, so the constructor and SaveSettings use the same
			// setting for this host.
			_floating = floating;
			InitializeComponent();
			string layout = floating ? DocToHelpUI.Properties.Settings.Default.StyleGridColumnLayout
				: DocToHelpUI.Properties.Settings.Default.StyleGridColumnLayoutDocked;
			if (!string.IsNullOrEmpty(layout))
			{
				// Widths are matched to columns by position. Extra entries are ignored, and
				// entries that don't parse or aren't positive keep the default width, so "200,x"
				// sets Style to 200 and leaves Type at 80.
				string[] widths = layout.Split(',');
				for (int i = 0; i < widths.Length && i < _list.Columns.Count; i++)
				{
					int width;
					if (int.TryParse(widths[i], out width) && width > 0)
						_list.Columns[i].Width = width;
				}
			}
		}

		/// <summary>
		/// Keeps the widths of the list's columns in the settings.
		/// </summary>
		public void SaveSettings()
		{
			List<string> widths = new List<string>();
			foreach (ColumnHeader column in _list.Columns)
				widths.Add(column.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
			// Only sets the property; the settings are not persisted here.
			if (_floating)
				DocToHelpUI.Properties.Settings.Default.StyleGridColumnLayout = string.Join(",", widths.ToArray());
			else
				DocToHelpUI.Properties.Settings.Default.StyleGridColumnLayoutDocked = string.Join(",", widths.ToArray());
		}

		private void InitializeComponent()
		{
			this._toolStrip = new ToolStrip();
			this._btnApply = new ToolStripButton("Apply");
			this._btnClear = new ToolStripButton("Clear");
			this._btnNew = new ToolStripButton("New");
			this._btnEdit = new ToolStripButton("Edit");
			this._btnDelete = new ToolStripButton("Delete");
			this._btnClose = new ToolStripButton("Close");
			this._list = new ListView();
			this.SuspendLayout();

			this._toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this._toolStrip.Items.AddRange(new ToolStripItem[] { _btnApply, _btnClear, new ToolStripSeparator(), _btnNew, _btnEdit, _btnDelete, _btnClose });
			this._btnClose.Alignment = ToolStripItemAlignment.Right;
			this._toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(this._toolStrip_ItemClicked);

			this._list.Dock = DockStyle.Fill;
			this._list.View = View.Details;
			this._list.FullRowSelect = true;
			this._list.HideSelection = false;
			this._list.MultiSelect = false;
			this._list.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this._list.Columns.Add("Style", 160);
			this._list.Columns.Add("Type", 80);
			this._list.SmallImageList = new ImageList();
			this._list.SelectedIndexChanged += new EventHandler(this._list_SelectedIndexChanged);
			this._list.DoubleClick += new EventHandler(this._list_DoubleClick);

			this.Controls.Add(this._list);
			this.Controls.Add(this._toolStrip);
			this.Name = "StyleRulesCollectionDockControl";
			this.Size = new Size(250, 300);
			this.ResumeLayout(false);
			this.PerformLayout();
			UpdateButtons();
		}

		#region IStyleSheetEditor

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IStyleSheetsProvider StyleSheetsProvider
		{
			get { return _styleSheetsProvider; }
			set
			{
				// Any assignment, including null, rebuilds the list; null leaves it empty.
				_styleSheetsProvider = value;
				LoadStyles();
			}
		}

		[DefaultValue(true)]
		public bool IsEditorVisible
		{
			get { return Visible; }
			set { Visible = value; }
		}

		[DefaultValue(false)]
		public bool ShowActiveStyle
		{
			get { return _showActiveStyle; }
			set
			{
				_showActiveStyle = value;
				// Turning this on selects the active style at once. Turning it off leaves the
				// current selection as it is.
				SelectActiveStyle();
			}
		}

		/// <summary>
		/// Whether styles may be applied (false when a style sheet is edited on its own).
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CanApply
		{
			get { return _canApply; }
			set
			{
				_canApply = value;
				UpdateButtons();
			}
		}

		/// <summary>
		/// Selects the style applied at the editor's caret (when ShowActiveStyle is on).
		/// </summary>
		public void SetActiveStyle(string[] styleNames)
		{
			_activeStyles = styleNames ?? new string[0];
			SelectActiveStyle();
		}

		public void SubscribeForStyleSheetEditorControlEvents()
		{
			// Removing before adding keeps a single subscription however often this is called. The
			// event is static, so CloseEditor and Dispose remove the handler again.
			StyleSheetManager.StyleSheetSaved -= new EventHandler<StyleSheetSavedEventArgs>(StyleSheetManager_StyleSheetSaved);
			StyleSheetManager.StyleSheetSaved += new EventHandler<StyleSheetSavedEventArgs>(StyleSheetManager_StyleSheetSaved);
		}

		public void ShowOrActivate()
		{
			Visible = true;
			if (Parent != null)
				Parent.Visible = true;
			LoadStyles();
			_list.Focus();
		}

		public void ClearEditorClosedEvent()
		{
			// Drops every subscriber, not just one.
			EditorClosed = null;
		}

		/// <summary>
		/// The other editor takes the provider, the active style and the subscribers of the
		/// apply and launch events.
		/// </summary>
		public void CopyEditingContextTo(IStyleSheetEditor styleSheetEditor)
		{
			styleSheetEditor.ShowActiveStyle = ShowActiveStyle;
			styleSheetEditor.StyleSheetsProvider = StyleSheetsProvider;
			styleSheetEditor.SetActiveStyle(_activeStyles);
			// Handlers are added to the other editor, not moved, so both editors raise to the same
			// subscribers.
			if (ApplyStyle != null)
				foreach (EventHandler<StyleSavedEventArgs> handler in ApplyStyle.GetInvocationList())
					styleSheetEditor.ApplyStyle += handler;
			if (StyleEditorLaunched != null)
				foreach (EventHandler handler in StyleEditorLaunched.GetInvocationList())
					styleSheetEditor.StyleEditorLaunched += handler;
		}

		public void CreateNewStyle()
		{
			// Does nothing without a writable provider, matching the disabled New button.
			if (_styleSheetsProvider == null || _styleSheetsProvider.ReadOnly)
				return;
			RuleStyleEditor editor = new RuleStyleEditor();
			editor.Visible = false;
			editor.EditNewStyle(_styleSheetsProvider, false);
			// The editor is shown modally, so this returns only after it closes.
			RunStyleEditor(editor);
		}

		public bool CloseStyleEditor()
		{
			RuleStyleEditor editor = RuleStyleEditor.RunningInstance;
			if (editor == null)
				return true;
			editor.Close();
			// Close may leave the editor open, so success is judged by RunningInstance reading
			// null afterwards.
			return RuleStyleEditor.RunningInstance == null;
		}

		public bool CloseEditor()
		{
			// While the style editor stays open, nothing is unsubscribed, hidden or raised.
			if (!CloseStyleEditor())
				return false;
			StyleSheetManager.StyleSheetSaved -= new EventHandler<StyleSheetSavedEventArgs>(StyleSheetManager_StyleSheetSaved);
			Visible = false;
			if (EditorClosed != null)
				EditorClosed(this, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// Lists the styles of the provider's style sheets again.
		/// </summary>
		public void LoadStyles()
		{
			// Captured before the items are cleared, then compared with == against the reloaded
			// rules to restore the selection.
			StyleRule selected = SelectedStyleRule;
			_list.BeginUpdate();
			try
			{
				_list.Items.Clear();
				_list.Groups.Clear();
				_list.SmallImageList.Images.Clear();
				if (_styleSheetsProvider == null)
					return;
				Dictionary<StyleSheet, ListViewGroup> groups = new Dictionary<StyleSheet, ListViewGroup>();
				foreach (StyleRule rule in StyleSheetManager.GetFlatStyleList(_styleSheetsProvider.GetStyleSheets()))
				{
					// Rules with IsVisible off never reach the list, so they can't be applied,
					// edited or deleted here.
					if (!rule.IsVisible)
						continue;
					StyleSheet sheet = rule.ParentStyleSheet as StyleSheet;
					ListViewGroup group = null;
					// Each group is created on the first rule of its sheet, so groups appear in
					// that order. A rule whose parent is not a StyleSheet gets a null group and
					// appears ungrouped.
					if (sheet != null && !groups.TryGetValue(sheet, out group))
					{
						group = new ListViewGroup(sheet.ToString());
						groups[sheet] = group;
						_list.Groups.Add(group);
					}
					ListViewItem item = new ListViewItem(rule.GetDisplayString(), group);
					item.SubItems.Add(rule.StyleType.ToString());
					item.Tag = rule;
					if (rule.StyleTypeIcon != null)
					{
						// The image list was cleared above, so each icon is appended and its index
						// is the last one.
						_list.SmallImageList.Images.Add(rule.StyleTypeIcon);
						item.ImageIndex = _list.SmallImageList.Images.Count - 1;
					}
					_list.Items.Add(item);
					if (selected != null && rule == selected)
						item.Selected = true;
				}
			}
			finally
			{
				_list.EndUpdate();
			}
			SelectActiveStyle();
			UpdateButtons();
		}

		public void RefreshStyleSheetRows(StyleSheet styleSheet)
		{
			LoadStyles();
		}

		#endregion

		/// <summary>
		/// A disposed list no longer hears of saved style sheets (the event is static).
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			StyleSheetManager.StyleSheetSaved -= new EventHandler<StyleSheetSavedEventArgs>(StyleSheetManager_StyleSheetSaved);
			base.Dispose(disposing);
		}

		#region private

		private StyleRule SelectedStyleRule
		{
			// MultiSelect is off, so at most one item is ever selected.
			get { return _list.SelectedItems.Count > 0 ? _list.SelectedItems[0].Tag as StyleRule : null; }
		}

		private void SelectActiveStyle()
		{
			if (!_showActiveStyle || _activeStyles.Length == 0)
				return;
			foreach (ListViewItem item in _list.Items)
			{
				// Every item's Tag is a StyleRule, as set by LoadStyles.
				StyleRule rule = (StyleRule)item.Tag;
				foreach (string name in _activeStyles)
				{
					// Names are matched without regard to case against the display string, the
					// selector, or the selector with a leading dot, so "Note" matches ".note". The
					// first match in list order wins.
					if (string.Compare(rule.GetDisplayString(), name, true) == 0 || string.Compare(rule.SelectorText, name, true) == 0
						|| string.Compare(rule.SelectorText, "." + name, true) == 0)
					{
						item.Selected = true;
						item.EnsureVisible();
						return;
					}
				}
			}
		}

		private void UpdateButtons()
		{
			StyleRule rule = SelectedStyleRule;
			bool writable = _styleSheetsProvider != null && !_styleSheetsProvider.ReadOnly;
			StyleSheet sheet = rule == null ? null : rule.ParentStyleSheet as StyleSheet;
			// Apply needs a selection, but Clear needs only a provider.
			_btnApply.Enabled = _canApply && rule != null;
			_btnClear.Enabled = _canApply && _styleSheetsProvider != null;
			_btnNew.Enabled = writable;
			_btnEdit.Enabled = writable && rule != null;
			// Delete needs no writable check of its own beyond this, but it does need a StyleSheet
			// parent that isn't protected.
			_btnDelete.Enabled = writable && sheet != null && !sheet.IsProtected;
		}

		private void RunStyleEditor(RuleStyleEditor editor)
		{
			// A save in the editor reloads this list while the dialog is still open.
			editor.StyleSaved += new EventHandler<StyleSavedEventArgs>(editor_StyleSaved);
			if (StyleEditorLaunched != null)
				StyleEditorLaunched(this, EventArgs.Empty);
			editor.ShowDialog(FindForm());
		}

		private void Apply(StyleRule rule, bool clearFormatting)
		{
			// Nothing is sent when applying is off or no one listens.
			if (!_canApply || ApplyStyle == null)
				return;
			StyleSavedEventArgs e = new StyleSavedEventArgs(rule);
			e.ClearFormatting = clearFormatting;
			ApplyStyle(this, e);
		}

		private void _toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			StyleRule rule = SelectedStyleRule;
			if (e.ClickedItem == _btnApply && rule != null)
				Apply(rule, false);
			else if (e.ClickedItem == _btnClear)
				Apply(null, true);
			else if (e.ClickedItem == _btnNew)
				CreateNewStyle();
			else if (e.ClickedItem == _btnEdit && rule != null)
			{
				RuleStyleEditor editor = new RuleStyleEditor();
				editor.Visible = false;
				editor.EditStyle(rule, _styleSheetsProvider);
				RunStyleEditor(editor);
			}
			else if (e.ClickedItem == _btnDelete && rule != null)
			{
				StyleSheet sheet = rule.ParentStyleSheet as StyleSheet;
				// The question is built from the button text and the rule name, for example
				// "Delete: h1?".
				if (sheet != null && MessageBox.Show(string.Format("{0}: {1}?", e.ClickedItem.Text, rule.GetDisplayString()),
					DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					sheet.DeleteStyleRule(rule);
					// The sheet is saved at once, and the list is rebuilt so the rule disappears.
					StyleSheetManager.Save(sheet);
					LoadStyles();
				}
			}
			else if (e.ClickedItem == _btnClose)
				CloseEditor();
		}

		private void _list_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		private void _list_DoubleClick(object sender, EventArgs e)
		{
			StyleRule rule = SelectedStyleRule;
			if (rule != null)
				Apply(rule, false);
		}

		private void editor_StyleSaved(object sender, StyleSavedEventArgs e)
		{
			LoadStyles();
		}

		private void StyleSheetManager_StyleSheetSaved(object sender, StyleSheetSavedEventArgs e)
		{
			// The event can arrive off the UI thread, so the reload is marshalled with BeginInvoke
			// once a handle exists. Before that, it runs directly.
			if (IsHandleCreated && InvokeRequired)
				BeginInvoke(new MethodInvoker(LoadStyles));
			else
				LoadStyles();
		}

		#endregion
	}
}
