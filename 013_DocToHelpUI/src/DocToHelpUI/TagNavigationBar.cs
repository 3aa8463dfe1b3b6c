/*
 * Manages a ToolStrip for an XHTMLEditor. In design modes it shows one split button per node that
 * XmlUtils.BuildScope collects for the current scope, and each button has menu items for select,
 * remove, properties and D2HML properties. Handlers find a button's node by using its position in
 * the strip as an index into _nodes. In Source mode the strip holds only the Validate and Fix
 * buttons. SetCurrentTag raises _selectTagMode, which makes the next Reload keep the current
 * buttons. _currentTagIndex decides which button the Paint handler highlights.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using DocToHelpUI.Properties;


namespace DocToHelpUI
{
	public class TagNavigationBar : IDisposable {
		private const string _selectMenuName = "select";
		private const string _removeMenuName = "remove";
		private const string _propertiesMenuName = "properties";
		private const string _d2hmlProperiesMenuName = "d2hml_properties";

		private ToolStrip _tagNavigationBar;
		private XHTMLEditor _editor;
		private Office2007Renderer _renderer;
		private ToolStripButton _btnValidate;
		private ToolStripButton _btnFix;
		private bool _selectTagMode;
		private bool _isFixing;

		/// <summary>
		/// Position in the strip of the highlighted button, where -1 means none. Reload sets it to
		/// the last node.
		/// </summary>
		private int _currentTagIndex = -1;
		private List<XmlNode> _nodes = new List<XmlNode>();

		public TagNavigationBar(XHTMLEditor editor) {
			if (editor == null) {
				throw new ArgumentNullException("editor");
			}

			_editor = editor;

			_tagNavigationBar = new ToolStrip();
			_tagNavigationBar.Visible = true;
			_tagNavigationBar.GripStyle = ToolStripGripStyle.Hidden;
			_tagNavigationBar.Dock = DockStyle.Top;
			_tagNavigationBar.Padding = new Padding(0, 2, 0, 2);

			// to save correct tag navigation bar height
			_tagNavigationBar.Items.Add(new ToolStripSplitButton());
			_tagNavigationBar.MinimumSize = _tagNavigationBar.Size;
			_tagNavigationBar.Items.Clear();

			_btnValidate = new ToolStripButton(Resources.sXHTMLValidateSource);
			_btnValidate.Click += new EventHandler(tagButtonClick);
			_btnValidate.Paint += new PaintEventHandler(tagButtonPaint);
			_btnValidate.Margin = new Padding(2, 0, 2, 0);
			_btnValidate.Enabled = false;
			_btnValidate.ToolTipText = Resources.sXHTMLValidateSourceTooltip;
			_btnValidate.Image = Resources.validate_16x16;

			_btnFix = new ToolStripButton(Resources.sXHTMLFixSource);
			_btnFix.Click += new EventHandler(tagButtonClick);
			_btnFix.Paint += new PaintEventHandler(tagButtonPaint);
			_btnFix.Margin = new Padding(2, 0, 2, 0);
			_btnFix.Enabled = false;
			_btnFix.ToolTipText = Resources.sXHTMLFixSourceTooltip;
			_btnFix.Image = Resources.fix_16x16;

			var d2hm = D2HMainForm.FindMainForm();
			// Uses the main form's renderer if there is one, otherwise the default renderer.
			SetRenderer((d2hm != null && d2hm.Renderer != null) ? d2hm.Renderer : Office2007Renderer.DefaultRenderer);
		}

		public void Reload(XmlNode scope) {
			// Consumes the flag that SetCurrentTag set, so the one Reload after a selection made
			// from the bar keeps the existing buttons and highlight.
			if (_selectTagMode) {
				_selectTagMode = false;
				return;
			}

			XmlUtils.BuildScope(scope, _nodes);

			_tagNavigationBar.Items.Clear();
			//to highlight last index
			_currentTagIndex = _nodes.Count - 1;

			ToolStripSplitButton btnElement;
			string nodeName;
			ToolStripMenuItem subMenuSelect, subMenuRemove, subMenuProperties, subMenuD2HMLProperties;

			foreach (XmlNode node in _nodes) {
				nodeName = node.Name;
				if (!String.IsNullOrEmpty(nodeName)) {
					btnElement = new ToolStripSplitButton("<" + nodeName + ">");
					btnElement.Click += new EventHandler(tagButtonClick);
					btnElement.DropDownItemClicked += new ToolStripItemClickedEventHandler(tagButtonDropDownItemClicked);
					btnElement.Paint += new PaintEventHandler(tagButtonPaint);
					btnElement.Margin = new Padding(2, 0, 2, 0);

					subMenuSelect = new ToolStripMenuItem(Resources.sTagNavigationBarMenuTagSelect, null, null, _selectMenuName);

					subMenuRemove = new ToolStripMenuItem(Resources.sTagNavigationBarMenuTagRemove, null, null, _removeMenuName);
					// Enablement comes from CanRemoveTag.
					subMenuRemove.Enabled = CanRemoveTag(nodeName);

					subMenuProperties = new ToolStripMenuItem(Resources.sTagNavigationBarMenuTagProperties, null, null, _propertiesMenuName);
					// Enabled only when XHTMLSupport.Tags knows the tag name.
					subMenuProperties.Enabled = (XHTMLSupport.Tags.GetIndex(nodeName) != null);

					btnElement.DropDownItems.AddRange(new ToolStripItem[] { subMenuSelect, subMenuRemove, subMenuProperties });

					// Added only for tag names found in DialogTypes.
					if (_editor.DialogTypes.ContainsKey(nodeName)) {
						subMenuD2HMLProperties = new ToolStripMenuItem(Resources.sTagNavigationBarMenuD2HMLProperties, null, null, _d2hmlProperiesMenuName);
						btnElement.DropDownItems.Add(subMenuD2HMLProperties);
					}

					_tagNavigationBar.Items.Add(btnElement);
				}
			}
		}

		public void SetParent(Control parent) {
			if (_tagNavigationBar != null) {
				parent.Controls.Add(_tagNavigationBar);
				_tagNavigationBar.SendToBack();
			}

		}

		public void SetRenderer(Office2007Renderer renderer) {
			if (_tagNavigationBar != null) {
				_renderer = renderer;
				_tagNavigationBar.Renderer = _renderer;
			}
		}

		/// <summary>
		/// Design modes show the bar and take out only the source buttons. Source mode replaces
		/// every item with Validate and Fix, both disabled. Any other mode hides the bar.
		/// </summary>
		public void SetMode(XHTMLEditorViewModes mode) {
			if (_tagNavigationBar != null) {
				switch (mode) {
					case XHTMLEditorViewModes.Design:
					case XHTMLEditorViewModes.DesignWithMarkers:
						_tagNavigationBar.Visible = true;
						ClearSourceButtons();
						break;
					case XHTMLEditorViewModes.Source:
						_tagNavigationBar.Visible = true;
						SetSourceButtons();
						break;
					default:
						_tagNavigationBar.Visible = false;
						break;
				}
			}
		}

		public void SourceChanged() {
			// While a fix is running, _isFixing keeps Validate disabled when the source changes.
			if (!_isFixing) {
				_btnValidate.Enabled = true;
			}
		}

		public void ShowFixButton() {
			_btnValidate.Enabled = false;
			_btnFix.Enabled = true;
		}

		#region Helper Methods

		private void tagButtonDropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
			// The split button that owns the clicked menu item.
			ToolStripSplitButton btn = e.ClickedItem.OwnerItem as ToolStripSplitButton;
			if (e.ClickedItem.Name.Equals(_selectMenuName)) {
				SetCurrentTag(btn);
			}
			else if (e.ClickedItem.Name.Equals(_removeMenuName)) {
				// The owner button's position in the strip is used as the index into _nodes.
				int index = _tagNavigationBar.Items.IndexOf(e.ClickedItem.OwnerItem);
				_editor.TagRemove(_nodes[index]);
			}
			else if (e.ClickedItem.Name.Equals(_propertiesMenuName)) {
				int index = _tagNavigationBar.Items.IndexOf(e.ClickedItem.OwnerItem);
				_editor.TagEdit(_nodes[index]);
			}
			else if (e.ClickedItem.Name.Equals(_d2hmlProperiesMenuName)) {
				int index = _tagNavigationBar.Items.IndexOf(e.ClickedItem.OwnerItem);
				SetCurrentTag(btn);
				string nodeName = _nodes[index].Name;
				if (_editor.DialogTypes.ContainsKey(nodeName)) {
					_editor.EditD2HML(_editor.DialogTypes[nodeName], null, D2HMLEditModes.TagBar);
				}
			}

			// Every menu action ends by returning focus to the editor.
			_editor.Focus();
		}

		private void ClearSourceButtons() {
			RemoveButtonIfExist(_btnValidate);
			RemoveButtonIfExist(_btnFix);
		}

		private void RemoveButtonIfExist(ToolStripItem item) {
			if (_tagNavigationBar.Items.Contains(item)) {
				_tagNavigationBar.Items.Remove(item);
			}
		}

		private void SetSourceButtons() {
			_tagNavigationBar.Items.Clear();
			_btnValidate.Enabled = false;
			_btnFix.Enabled = false;

			_tagNavigationBar.Items.Add(_btnValidate);
			_tagNavigationBar.Items.Add(_btnFix);
		}

		private void tagButtonClick(object sender, EventArgs e) {
			ToolStripSplitButton btn = sender as ToolStripSplitButton;
			// A click on a tag button's main part (not its drop-down arrow) selects that tag.
			// Other clicks are checked against the Validate and Fix buttons.
			if (btn != null && !btn.DropDownButtonPressed) {
				SetCurrentTag(btn);
				_editor.Focus();
			}
			else {
				if (sender == _btnValidate) {
					// Fix is enabled only when validation fails.
					_btnFix.Enabled = !_editor.Editor.ValidateSource();
					_btnValidate.Enabled = false;
				}
				else if (sender == _btnFix) {
					// The flag is cleared in finally, so it is reset even if FixSource throws.
					_isFixing = true;
					try {
						_editor.Editor.FixSource();
					}
					finally {
						_isFixing = false;
					}

					_btnValidate.Enabled = false;
					_btnFix.Enabled = false;
				}
			}
		}

		private void tagButtonPaint(object sender, PaintEventArgs e) {
			ToolStripSplitButton btn = sender as ToolStripSplitButton;
			// Every unselected tag button gets a gray border. The current one also gets a
			// renderer-colored border and fill, and its text is redrawn in the area to the left of
			// the drop-down arrow. Selected (hot) buttons are left to the renderer.
			if (btn != null && !btn.Selected) {
				Rectangle rect = new Rectangle(0, 0, btn.Bounds.Width - 1, btn.Bounds.Height - 1);
				e.Graphics.DrawRectangle(Pens.Gray, rect);

				if (_tagNavigationBar.Items.IndexOf(btn) == _currentTagIndex) {
					e.Graphics.DrawRectangle(new Pen(_renderer.GetForeColor()), rect);

					Brush brush = _renderer.GetBackgroundBrushItem(rect, true, false);
					e.Graphics.FillRectangle(brush, rect.Left + 1, rect.Top + 1, rect.Width - 1, rect.Height - 1);

					ToolStripItemTextRenderEventArgs ee = new ToolStripItemTextRenderEventArgs(
						  e.Graphics, btn, btn.Text, new Rectangle(1, 1, rect.Width - btn.DropDownButtonWidth - 1, rect.Height - 1),
						  _renderer.GetForeColor(), btn.Font, ContentAlignment.MiddleCenter);

					_renderer.DrawItemText(ee);
				}
			}
		}

		private void SetCurrentTag(ToolStripSplitButton sender) {
			_selectTagMode = true;

			int prevIndex = _currentTagIndex;
			// The previous button is invalidated so that its highlight is painted away.
			_currentTagIndex = _tagNavigationBar.Items.IndexOf(sender);
			if (prevIndex >= 0 && prevIndex < _tagNavigationBar.Items.Count) {
				_tagNavigationBar.Items[prevIndex].Invalidate();
			}
			// Errors from TagSelect are shown in a message box rather than passed to the caller.
			try {
				_editor.TagSelect(_nodes[_currentTagIndex]);
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Tags with a D2HML dialog can always be removed. Otherwise the editor must exist, and the
		/// tag must be a block container, an inline element or "object".
		/// </summary>
		private bool CanRemoveTag(string tagName) {
			if (_editor.DialogTypes.ContainsKey(tagName)) {
				return true;
			}
			else if (_editor.Editor == null) {
				return false;
			}
			else if (_editor.Editor.IsBlockContainerElement(tagName) || _editor.Editor.IsInlineElement(tagName) || tagName == "object") {
				return true;
			}

			return false;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// The strip is set to null, so the methods that check it for null do nothing after
		/// Dispose.
		/// </summary>
		public void Dispose() {
			if (_tagNavigationBar != null) {
				_tagNavigationBar.Dispose();
				_tagNavigationBar = null;
			}
		}

		#endregion IDisposable Members
	}
}
