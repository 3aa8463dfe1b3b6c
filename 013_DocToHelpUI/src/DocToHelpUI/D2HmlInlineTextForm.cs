/*
 * Edits inline text. LoadProperties picks the kind from the current style and fills in the text,
 * SaveProperties writes the kind's style and the text, and OK stays disabled while the text is
 * blank.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The inline text dialog: the text a hotspot expands in place, drops down or pops up when
	/// clicked. The hotspot's properties are that text; OK gives the kind's style
	/// (C1HInlineExpand, C1HInlineDropdown, C1HInlinePopup).
	/// </summary>
	public class D2HmlInlineTextForm : D2HmlBaseForm
	{
		/// <summary>
		/// The order matches the combo box items, so a selected index maps straight to a style and
		/// back.
		/// </summary>
		private static readonly string[] Styles = { D2HMLStylesHTML.C1HInlineExpand, D2HMLStylesHTML.C1HInlineDropdown, D2HMLStylesHTML.C1HInlinePopup };

		private Label _lblType;
		private ComboBox _cmbType;
		private Label _lblInlineText;
		private TextBox _txtInlineText;

		public D2HmlInlineTextForm()
		{
			_dialogType = D2HMLDialogType.InlineLink;
			_hasAttributes = false;
			InitializeComponent();
		}

		protected override void LoadProperties(bool loadDefaultPropertyOnly)
		{
			_cmbType.SelectedIndex = 0;
			// The kind starts at expand, and a style matching none of the three (compared without
			// spaces or case) keeps it there.
			for (int i = 0; i < Styles.Length; i++)
			{
				if (string.Compare(_style.Replace(" ", ""), Styles[i], true) == 0)
					_cmbType.SelectedIndex = i;
			}
			// Non-empty properties win; otherwise the link body is used.
			_txtInlineText.Text = _properties.Length > 0 ? _properties : _linkBody;
		}

		protected override void SetBtnOkEnabledOrDisabled()
		{
			_btnOK.Enabled = _txtInlineText.Text.Trim().Length > 0;
		}

		protected override void SaveProperties()
		{
			_style = Styles[_cmbType.SelectedIndex];
			_properties = _txtInlineText.Text;
		}

		private void _txtInlineText_TextChanged(object sender, EventArgs e)
		{
			SetBtnOkEnabledOrDisabled();
		}

		private void InitializeComponent()
		{
			this._lblType = new Label();
			this._cmbType = new ComboBox();
			this._lblInlineText = new Label();
			this._txtInlineText = new TextBox();
			this._splitContainerMain.Panel1.SuspendLayout();
			this.SuspendLayout();
			// _lblType, _cmbType
			this._lblType.AutoSize = true;
			this._lblType.Location = new Point(4, 36);
			this._lblType.Name = "_lblType";
			this._lblType.Text = "T&ype:";
			this._cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
			this._cmbType.Items.AddRange(new object[] {
				Properties.Resources.sD2HMLDesctiptionTypeExpandTextLink,
				Properties.Resources.sD2HMLDesctiptionTypeDropdownTextLink,
				Properties.Resources.sD2HMLDesctiptionTypePopupTextLink});
			this._cmbType.Location = new Point(75, 33);
			this._cmbType.Name = "_cmbType";
			this._cmbType.Size = new Size(180, 21);
			// _lblInlineText, _txtInlineText
			this._lblInlineText.AutoSize = true;
			this._lblInlineText.Location = new Point(4, 63);
			this._lblInlineText.Name = "_lblInlineText";
			this._lblInlineText.Text = "&Inline text:";
			this._txtInlineText.AcceptsReturn = true;
			this._txtInlineText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._txtInlineText.Location = new Point(75, 60);
			this._txtInlineText.Multiline = true;
			this._txtInlineText.Name = "_txtInlineText";
			this._txtInlineText.ScrollBars = ScrollBars.Vertical;
			this._txtInlineText.Size = new Size(225, 150);
			this._txtInlineText.TextChanged += new EventHandler(this._txtInlineText_TextChanged);
			this._gbOptions.Visible = false;
			this._splitContainerMain.Panel1.Controls.Add(this._lblType);
			this._splitContainerMain.Panel1.Controls.Add(this._cmbType);
			this._splitContainerMain.Panel1.Controls.Add(this._lblInlineText);
			this._splitContainerMain.Panel1.Controls.Add(this._txtInlineText);
			// D2HmlInlineTextForm
			this.ClientSize = new Size(600, 280);
			this.Name = "D2HmlInlineTextForm";
			this.Text = "Inline Text";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
