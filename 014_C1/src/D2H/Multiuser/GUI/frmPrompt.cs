/*
 * Shows a small modal dialog with a label, one prefilled text box and OK/Cancel. It is reached
 * only through the static Prompt, because the constructor is private.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.D2H.Multiuser.GUI
{
	/// <summary>
	/// Asks for one line of text.
	/// </summary>
	internal class frmPrompt : Form
	{
		private TextBox _text;

		private frmPrompt(string prompt, string value)
		{
			Font = C1.Util.UIUtils.GetDefaultFont();
			Text = Const.MsgBoxCaption;
			ClientSize = new Size(360, 96);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			Label label = new Label();
			label.SetBounds(12, 8, 336, 18);
			label.Text = prompt;
			_text = new TextBox();
			_text.SetBounds(12, 30, 336, 22);
			_text.Text = value;
			Button ok = new Button();
			ok.SetBounds(192, 62, 75, 26);
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.SetBounds(273, 62, 75, 26);
			cancel.Text = Const.Cancel;
			cancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { label, _text, ok, cancel });
			// Enter confirms and Escape cancels through AcceptButton and CancelButton.
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// The text entered, or null when cancelled.
		/// </summary>
		public static string Prompt(string prompt, string value)
		{
			// The text is read before the using block disposes the form. Any close other than OK,
			// including the window's close box, gives null.
			using (frmPrompt form = new frmPrompt(prompt, value))
				return form.ShowDialog() == DialogResult.OK ? form._text.Text : null;
		}
	}
}
