/*
 * Edits a link tag hotspot. LoadProperties gives the editor's view the project and selects the
 * stored linktag value; with none, it selects the trimmed hotspot text run through
 * Decoder.MakeLinkTag and then Decoder.SetEscape. SaveData refuses an empty tag list with a
 * warning, and otherwise replaces every attribute with linktag alone before the base form saves.
 * The Invisible box takes the place of the hidden show-as-button box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Util;

namespace DocToHelpUI
{
	/// <summary>
	/// The link tag hotspot dialog: the link tags the hotspot gives its topic, edited in a link tag
	/// list (D2HmlLinkTagEditor: add, rename, remove). A hotspot without tags of its own takes its
	/// text as one. OK gives the style C1HLinkTag (or C1HLinkTagInvisible) and "|linktag=tag1+tag2".
	/// </summary>
	public class D2HmlLinkTagForm : D2HmlBaseForm
	{
		private D2HmlLinkTagEditor _linkTagEditor;
		private CheckBox _chkInvisible;

		public D2HmlLinkTagForm()
		{
			_dialogType = D2HMLDialogType.LinkTag;
			InitializeComponent();
		}

		protected override void LoadProperties(bool loadDefaultPropertyOnly)
		{
			_linkTagEditor.View.Project = Project;
			string tags = _attributes.Contains("linktag") ? _attributes["linktag"] : Decoder.SetEscape(Decoder.MakeLinkTag(_text.Trim()));
			_linkTagEditor.View.SelectItem(tags, false);
			// Spaces are stripped and case is ignored, so any style ending in "Invisible" checks
			// the box.
			_chkInvisible.Checked = _style.Replace(" ", "").EndsWith("Invisible", StringComparison.OrdinalIgnoreCase);
		}

		protected override bool SaveData()
		{
			string tags = _linkTagEditor.View.CurrentTagText;
			if (tags.Length == 0)
			{
				MessageBox.Show(this, Properties.Resources.sD2HmlEmptyLinkTag, Properties.Resources.sApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			_style = _chkInvisible.Checked ? D2HMLStylesHTML.C1HLinkTagInvisible : D2HMLStylesHTML.C1HLinkTag;
			_attributes = new C1.Util.Properties();
			_attributes["linktag"] = tags;
			return base.SaveData();
		}

		private void InitializeComponent()
		{
			this._linkTagEditor = new D2HmlLinkTagEditor();
			this._chkInvisible = new CheckBox();
			this._splitContainerMain.Panel1.SuspendLayout();
			this.SuspendLayout();
			this._lblHotspotText.Text = "Text:";
			// _linkTagEditor
			this._linkTagEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._linkTagEditor.Location = new Point(0, 30);
			this._linkTagEditor.Name = "_linkTagEditor";
			this._linkTagEditor.Size = new Size(300, 222);
			// _chkInvisible
			this._chkInvisible.AutoSize = true;
			this._chkInvisible.Location = this._chkShowAsButton.Location;
			this._chkInvisible.Name = "_chkInvisible";
			this._chkInvisible.Text = "&Invisible";
			this._chkShowAsButton.Visible = false;
			this._gbOptions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._gbOptions.Location = new Point(0, 258);
			this._gbOptions.Controls.Add(this._chkInvisible);
			this._splitContainerMain.Panel1.Controls.Add(this._linkTagEditor);
			// D2HmlLinkTagForm
			this.ClientSize = new Size(600, 380);
			this.Name = "D2HmlLinkTagForm";
			this.Text = "Link Tag";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
