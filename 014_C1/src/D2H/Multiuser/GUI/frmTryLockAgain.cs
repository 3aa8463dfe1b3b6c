/*
 * Builds a fixed modal dialog with a message and Retry/Cancel. Retry closes it with
 * DialogResult.OK and Cancel with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.D2H.Multiuser.GUI
{
	/// <summary>
	/// Tells that a lock could not be taken and why; Retry (OK) tries again, Cancel gives up.
	/// </summary>
	internal class frmTryLockAgain : Form
	{
		public frmTryLockAgain(string caption, string message, Exception error)
		{
			Font = C1.Util.UIUtils.GetDefaultFont();
			Text = caption;
			ClientSize = new Size(420, 140);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			Label text = new Label();
			text.SetBounds(12, 12, 396, 80);
			// The exception's message goes on a second line, and a null error shows the message
			// alone. The label is 80 pixels high, so longer text wraps inside it.
			text.Text = error == null ? message : message + Environment.NewLine + error.Message;
			Button retry = new Button();
			retry.SetBounds(252, 104, 75, 26);
			retry.Text = "Retry";
			retry.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.SetBounds(333, 104, 75, 26);
			cancel.Text = Const.Cancel;
			cancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { text, retry, cancel });
			AcceptButton = retry;
			CancelButton = cancel;
		}
	}
}
