using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The about box: the program's name, version and copyright, read from the attributes of
	/// this assembly.
	/// </summary>
	[ToolboxItem(false)]
	public class D2HAboutForm : Form
	{
		private Label _lblProduct;
		private Label _lblVersion;
		private Label _lblCopyright;
		private Button _btnOK;

		public D2HAboutForm()
		{
			Assembly assembly = typeof(D2HAboutForm).Assembly;
			this._lblProduct = new Label();
			this._lblVersion = new Label();
			this._lblCopyright = new Label();
			this._btnOK = new Button();
			this.SuspendLayout();

			this._lblProduct.AutoSize = true;
			// Same family as the default UI font, but 12 point bold so the name stands out above
			// the other lines.
			this._lblProduct.Font = new Font(C1.Util.UIUtils.GetDefaultFont().FontFamily, 12F, FontStyle.Bold);
			this._lblProduct.Location = new Point(16, 16);
			this._lblProduct.Text = Properties.Resources.sApplicationName;
			this._lblVersion.AutoSize = true;
			this._lblVersion.Location = new Point(18, 48);
			this._lblVersion.Text = "Version " + assembly.GetName().Version;
			this._lblCopyright.AutoSize = true;
			this._lblCopyright.Location = new Point(18, 70);
			AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
			this._lblCopyright.Text = copyright != null ? copyright.Copyright : string.Empty;
			this._btnOK.Text = "OK";
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(237, 104);

			this.Controls.AddRange(new Control[] { _lblProduct, _lblVersion, _lblCopyright, _btnOK });
			// OK is both the accept and the cancel button, so Enter, Esc and a click all close the
			// dialog with DialogResult.OK.
			this.AcceptButton = this._btnOK;
			this.CancelButton = this._btnOK;
			this.ClientSize = new Size(324, 140);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Font = C1.Util.UIUtils.GetDefaultFont();
			this.Name = "D2HAboutForm";
			this.Text = Properties.Resources.sApplicationName;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
