/*
 * Shows a fixed-size, centred dialog with the activation success message and one OK button that
 * closes it with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.D2H.Updater
{
	/// <summary>
	/// Told after an activation the licence service accepted.
	/// </summary>
	internal class frmActivationSuccess : Form
	{
		public frmActivationSuccess()
		{
			Label message = new Label();
			message.Text = ActivationConst.ActivationSuccess;
			message.Location = new Point(12, 12);
			message.Size = new Size(296, 40);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(233, 60);
			Controls.Add(message);
			Controls.Add(ok);
			// Enter presses OK because it is the accept button; no cancel button is set.
			AcceptButton = ok;
			Text = ActivationConst.MessageBoxCaption;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			// The controls sit at fixed pixel positions, so they fit inside this 320 by 95 client
			// area.
			ClientSize = new Size(320, 95);
		}
	}
}
