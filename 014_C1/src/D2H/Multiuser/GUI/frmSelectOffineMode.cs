/*
 * Shows a fixed modal dialog with two radio options and OK/Cancel, with the restricted option
 * preselected. The caller reads IsRestrictedModeSelected after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.D2H.Multiuser.VersionControl;

namespace C1.D2H.Multiuser.GUI
{
	/// <summary>
	/// Asks how to work without the server: in restricted mode (the project stays under version
	/// control and goes online later) or unrestricted (version control is removed).
	/// </summary>
	internal class frmSelectOffineMode : Form
	{
		private RadioButton _rbRestricted;
		private RadioButton _rbUnrestricted;

		public frmSelectOffineMode()
		{
			Font = C1.Util.UIUtils.GetDefaultFont();
			Text = Const.Messages.GoOfflineCaption;
			ClientSize = new Size(420, 150);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			// Both radio buttons sit directly on the form, so checking one unchecks the other. The
			// restricted option starts checked, so pressing OK alone chooses it.
			_rbRestricted = new RadioButton();
			_rbRestricted.SetBounds(12, 12, 396, 40);
			_rbRestricted.Text = "Work offline: keep the project under version control and go online later";
			_rbRestricted.Checked = true;
			_rbUnrestricted = new RadioButton();
			_rbUnrestricted.SetBounds(12, 56, 396, 40);
			_rbUnrestricted.Text = "Remove version control from the project";
			Button ok = new Button();
			ok.SetBounds(252, 112, 75, 26);
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.SetBounds(333, 112, 75, 26);
			cancel.Text = Const.Cancel;
			cancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { _rbRestricted, _rbUnrestricted, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>
		/// Replaces the caption of the second option; it must be called before the dialog is shown
		/// for the new text to be seen.
		/// </summary>
		public void SetUnrestrictedModeText(string text)
		{
			_rbUnrestricted.Text = text;
		}

		public bool IsRestrictedModeSelected
		{
			// Reports only which option is checked, not whether the dialog was confirmed, so
			// callers need its DialogResult as well.
			get { return _rbRestricted.Checked; }
		}
	}
}
