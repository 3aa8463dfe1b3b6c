/*
 * Shows a fixed dialog that loads the four backup settings into a settings editor control and
 * writes the edited values back into the BackupSettings object passed in only when OK is clicked.
 * Cancel leaves that object untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.D2H.Multiuser.AdminUtil
{
	/// <summary>
	/// Edits the repository's backup settings; OK writes the changes into the given settings.
	/// </summary>
	internal class frmOptions : Form
	{
		private C1.D2H.Multiuser.BackupSettings _settings;
		private C1.D2H.Multiuser.GUI.BackupSettings _editor;

		public frmOptions(C1.D2H.Multiuser.BackupSettings settings)
		{
			_settings = settings;
			Font = C1.Util.UIUtils.GetDefaultFont();
			Text = AdminConst.RepositoryOptionsCaption.TrimEnd('.');
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			_editor = new C1.D2H.Multiuser.GUI.BackupSettings();
			_editor.Location = new Point(8, 8);
			_editor.UseLimitation = settings.UseLimitation;
			_editor.Limit = settings.Limit;
			_editor.RemoveSurplusCopies = settings.RemoveSurplusCopies;
			_editor.UseConfirmationToRemove = settings.UseConfirmationToRemove;
			// The editor gets an 8-pixel margin on the top, left and right, and 44 pixels below it
			// for the buttons. With client width W and height H, OK spans W-164 to W-89 and Cancel
			// spans W-83 to W-8. Both buttons end 8 pixels from the bottom, with 6 pixels between
			// them.
			ClientSize = new Size(_editor.Width + 16, _editor.Height + 52);
			Button ok = new Button();
			ok.SetBounds(ClientSize.Width - 164, ClientSize.Height - 34, 75, 26);
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Click += new EventHandler(OnOk);
			Button cancel = new Button();
			cancel.SetBounds(ClientSize.Width - 83, ClientSize.Height - 34, 75, 26);
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { _editor, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		private void OnOk(object sender, EventArgs e)
		{
			// The button's Click handler runs before the dialog closes with its OK result, so the
			// settings are already updated when ShowDialog returns.
			_settings.UseLimitation = _editor.UseLimitation;
			_settings.Limit = _editor.Limit;
			_settings.RemoveSurplusCopies = _editor.RemoveSurplusCopies;
			_settings.UseConfirmationToRemove = _editor.UseConfirmationToRemove;
		}
	}
}
