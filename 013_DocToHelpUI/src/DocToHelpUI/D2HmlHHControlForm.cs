/*
 * Edits markup that goes in as passthrough conditional text for the htmlhelp platform only. The
 * markup is typed or produced by the native editor, OK stays disabled while the box is blank, and
 * SaveProperties writes the text, the style and the two attributes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.D2H;

namespace DocToHelpUI
{
	/// <summary>
	/// The HTML Help control dialog: the control's object markup, written by the HTML Help
	/// control editor of the native support library (Tools.EditHtmlHelpControl) or typed. It goes
	/// into the document as text built into HTML Help targets only: conditional text with
	/// "platform=htmlhelp;passthrough=true".
	/// </summary>
	public class D2HmlHHControlForm : D2HmlBaseForm
	{
		private TextBox _txtControl;
		private Button _btnEdit;

		public D2HmlHHControlForm()
		{
			_dialogType = D2HMLDialogType.HtmlHelpControl;
			InitializeComponent();
		}

		protected override void LoadProperties(bool loadDefaultPropertyOnly)
		{
			_txtControl.Text = _text;
		}

		protected override void SetBtnOkEnabledOrDisabled()
		{
			// Whitespace alone does not count, so a box holding only spaces keeps OK disabled.
			_btnOK.Enabled = _txtControl.Text.Trim().Length > 0;
		}

		protected override void SaveProperties()
		{
			_style = D2HMLStylesHTML.C1HConditional;
			SetHotspotText(_txtControl.Text);
			// A fresh property set replaces any earlier attributes, so only platform and
			// passthrough are kept.
			_attributes = new C1.Util.Properties();
			_attributes["platform"] = "htmlhelp";
			_attributes["passthrough"] = "true";
		}

		private void _btnEdit_Click(object sender, EventArgs e)
		{
			string data;
			try
			{
				data = Tools.EditHtmlHelpControl(System.Runtime.InteropServices.Marshal.GetHINSTANCE(GetType().Module), Handle, Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// A null or empty result leaves the box unchanged; a thrown error shows its message
			// and also changes nothing.
			if (!string.IsNullOrEmpty(data))
				_txtControl.Text = data;
		}

		private void InitializeComponent()
		{
			this._txtControl = new TextBox();
			this._btnEdit = new Button();
			this._splitContainerMain.Panel1.SuspendLayout();
			this.SuspendLayout();
			this._lblHotspotText.Text = "&Control:";
			this._lblLink.Visible = false;
			// _txtControl
			this._txtControl.AcceptsReturn = true;
			this._txtControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this._txtControl.Location = new Point(75, 5);
			this._txtControl.Multiline = true;
			this._txtControl.Name = "_txtControl";
			this._txtControl.ScrollBars = ScrollBars.Vertical;
			this._txtControl.Size = new Size(225, 150);
			this._txtControl.TextChanged += delegate { SetBtnOkEnabledOrDisabled(); };
			// _btnEdit
			this._btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this._btnEdit.Location = new Point(225, 161);
			this._btnEdit.Name = "_btnEdit";
			this._btnEdit.Size = new Size(75, 23);
			this._btnEdit.Text = "&Edit...";
			this._btnEdit.Click += new EventHandler(this._btnEdit_Click);
			this._gbOptions.Visible = false;
			this._splitContainerMain.Panel1.Controls.Add(this._txtControl);
			this._splitContainerMain.Panel1.Controls.Add(this._btnEdit);
			// D2HmlHHControlForm
			this.ClientSize = new Size(600, 250);
			this.Name = "D2HmlHHControlForm";
			this.Text = "HTML Help Control";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
