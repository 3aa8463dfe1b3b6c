/*
 * Asks one yes/no question. Tag starts false and only the OK click sets it true, so closing any
 * other way reads as no.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Asks whether the document's invisible hotspots (keywords, groups, link tags, topic
	/// properties...) are to be shown; OK leaves true in Tag (D2HMLDialogs.MakeItemsVisible).
	/// </summary>
	public class D2HmlItemVisible : Form
	{
		private Label _lblPrompt;
		private Button _btnOK;
		private Button _btnCancel;

		public D2HmlItemVisible()
		{
			InitializeComponent();
			Tag = false;
		}

		private void _btnOK_Click(object sender, EventArgs e)
		{
			Tag = true;
		}

		private void InitializeComponent()
		{
			this._lblPrompt = new Label();
			this._btnOK = new Button();
			this._btnCancel = new Button();
			this.SuspendLayout();
			// _lblPrompt
			this._lblPrompt.Location = new Point(12, 12);
			this._lblPrompt.Name = "_lblPrompt";
			this._lblPrompt.Size = new Size(300, 40);
			this._lblPrompt.Text = Properties.Resources.sMakeVisibleHotspots;
			// _btnOK
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(156, 60);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(75, 23);
			this._btnOK.Text = "OK";
			this._btnOK.Click += new EventHandler(this._btnOK_Click);
			// _btnCancel
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(237, 60);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(75, 23);
			this._btnCancel.Text = "Cancel";
			// D2HmlItemVisible
			this.AcceptButton = this._btnOK;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(324, 95);
			this.Controls.Add(this._lblPrompt);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "D2HmlItemVisible";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Properties.Resources.sApplicationName;
			this.ResumeLayout(false);
		}
	}
}
