/*
 * Edits a keyword or group hotspot, with the constructor flag choosing which and, with it, the
 * property name, captions and styles. The text box and the project tree follow each other, guarded
 * by _updating. LoadProperties fills the box from the saved attribute or the hotspot text, and
 * SaveData refuses empty input before writing the style and attribute.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Util;

namespace DocToHelpUI
{
	/// <summary>
	/// The keyword (or group) hotspot dialog: the keywords the hotspot's topic is indexed under,
	/// typed ("keyword1+keyword2", levels joined by ',') or checked in the project's keyword tree.
	/// OK gives the style C1HIndex (C1HGroup), or its invisible kind, and "|keyword=..." ("|group=...").
	/// </summary>
	public class D2HmlKeywordGroupForm : D2HmlBaseForm
	{
		private TextBox _txtItems;
		private D2HKeywordGroupView _view;
		private CheckBox _chkInvisible;
		private bool _keywords;
		private bool _updating;

		public D2HmlKeywordGroupForm(bool keywords)
		{
			_keywords = keywords;
			_dialogType = keywords ? D2HMLDialogType.Keyword : D2HMLDialogType.Group;
			InitializeComponent();
			Text = keywords ? "Keyword" : "Group";
			_lblHotspotText.Text = keywords ? "&Keywords:" : "&Groups:";
		}

		private string PropertyName
		{
			get { return _keywords ? "keyword" : "group"; }
		}

		protected override void InitializeForm()
		{
			base.InitializeForm();
			_view.ShowKeywords = _keywords;
			_view.Project = Project;
		}

		protected override void LoadProperties(bool loadDefaultPropertyOnly)
		{
			// An existing attribute wins; otherwise the trimmed hotspot text is passed through
			// Decoder.SetEscape.
			_txtItems.Text = _attributes.Contains(PropertyName) ? _attributes[PropertyName] : Decoder.SetEscape(_text.Trim());
			// Any style ending in Invisible, ignoring spaces and case, checks the box.
			_chkInvisible.Checked = _style.Replace(" ", "").EndsWith("Invisible", StringComparison.OrdinalIgnoreCase);
		}

		protected override bool SaveData()
		{
			string items = _txtItems.Text.Trim();
			if (items.Length == 0)
			{
				MessageBox.Show(this, _keywords ? Properties.Resources.sD2HmlEmptyKeyword : Properties.Resources.sD2HmlEmptyGroup,
					Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			if (_keywords)
				_style = _chkInvisible.Checked ? D2HMLStylesHTML.C1HIndexInvisible : D2HMLStylesHTML.C1HIndex;
			else
				_style = _chkInvisible.Checked ? D2HMLStylesHTML.C1HGroupInvisible : D2HMLStylesHTML.C1HGroup;
			// A fresh property set drops any other attributes, leaving only the keyword or group
			// entry.
			_attributes = new C1.Util.Properties();
			_attributes[PropertyName] = items;
			return base.SaveData();
		}

		private void _txtItems_TextChanged(object sender, EventArgs e)
		{
			if (_updating)
				return;
			// _updating stops the tree's check event from writing back into the box while the tree
			// follows the text.
			_updating = true;
			_view.SelectItem(_txtItems.Text, false);
			_updating = false;
		}

		private void _view_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Checks made from code report Unknown and are ignored, so only user checks rewrite
			// the box.
			if (_updating || e.Action == TreeViewAction.Unknown)
				return;
			_updating = true;
			_txtItems.Text = _view.CurrentTagText;
			_updating = false;
		}

		private void InitializeComponent()
		{
			this._txtItems = new TextBox();
			this._view = new D2HKeywordGroupView();
			this._chkInvisible = new CheckBox();
			this._splitContainerMain.Panel1.SuspendLayout();
			this.SuspendLayout();
			this._lblLink.Visible = false;
			// _txtItems
			this._txtItems.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this._txtItems.Location = new Point(75, 5);
			this._txtItems.Name = "_txtItems";
			this._txtItems.Size = new Size(225, 21);
			this._txtItems.TextChanged += new EventHandler(this._txtItems_TextChanged);
			// _view
			this._view.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._view.Location = new Point(0, 32);
			this._view.Name = "_view";
			this._view.Size = new Size(300, 220);
			this._view.AfterCheck += new TreeViewEventHandler(this._view_AfterCheck);
			// _chkInvisible
			this._chkInvisible.AutoSize = true;
			this._chkInvisible.Name = "_chkInvisible";
			this._chkInvisible.Text = "&Invisible";
			this._gbOptions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._gbOptions.Location = new Point(0, 258);
			this._gbOptions.Controls.Add(this._chkInvisible);
			this._chkShowAsButton.Visible = false;
			this._chkInvisible.Location = this._chkShowAsButton.Location;
			this._splitContainerMain.Panel1.Controls.Add(this._txtItems);
			this._splitContainerMain.Panel1.Controls.Add(this._view);
			// D2HmlKeywordGroupForm
			this.ClientSize = new Size(600, 380);
			this.Name = "D2HmlKeywordGroupForm";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
