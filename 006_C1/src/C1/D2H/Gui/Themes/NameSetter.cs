/*
 * Asks for a name in a small modal dialog and closes with OK only when the name passes two checks.
 * Every character must be an ASCII letter or digit, and no existing group (for Group) or custom
 * command (for CustomButton) may already use the name. OnOK runs the checks in that order, shows
 * one warning and keeps the dialog open on failure. Callers read NameSelected after ShowDialog
 * returns OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace C1.D2H.Gui.Themes
{
	/// <summary>
	/// Asks the name of a new toolbar button group or custom command: ASCII letters and digits only, and a
	/// name no group (or command) of the theme has yet.
	/// </summary>
	internal class NameSetter : Form
	{
		public enum NameTypes
		{
			Group,
			CustomButton
		}

		private readonly NameTypes _type;
		private readonly Data _properties;
		private readonly TextBox _name;

		public NameSetter(NameTypes type, Data properties)
		{
			_type = type;
			_properties = properties;
			_name = new TextBox();
			_name.Location = new Point(12, 12);
			_name.Size = new Size(260, 20);
			Button ok = new Button();
			ok.Text = "OK";
			ok.Location = new Point(116, 44);
			// OK has no DialogResult of its own, so the form closes through it only when OnOK
			// assigns one after validation; Cancel closes directly.
			ok.Click += new EventHandler(OnOK);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new Point(197, 44);
			Controls.AddRange(new Control[] { _name, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			Text = type == NameTypes.Group ? TextConstants.NameSetterAddGroup : TextConstants.NameSetterAddCustomCommand;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(284, 79);
		}

		public string NameSelected
		{
			get { return _name.Text; }
		}

		private void OnOK(object sender, EventArgs e)
		{
			string name = _name.Text;
			string error = null;
			// The format check runs first, so an empty or non-ASCII name always gets the format
			// message, never the in-use one.
			if (!IsCorrectName(name))
				error = TextConstants.NameSetterIncorrectName;
			else if (IsInUse(name))
				error = TextConstants.NameSetterNameIsInUse;
			if (error != null)
			{
				MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			DialogResult = DialogResult.OK;
		}

		private static bool IsCorrectName(string name)
		{
			if (name.Length == 0)
				return false;
			foreach (char c in name)
			{
				// char.IsLetterOrDigit also accepts non-ASCII letters, and the c > 127 test
				// excludes them: "Abc1" passes, while "é" and "a_b" fail.
				if (c > 127 || !char.IsLetterOrDigit(c))
					return false;
			}
			return true;
		}

		private bool IsInUse(string name)
		{
			if (_type == NameTypes.Group)
				return _properties.ButtonsGroup.FindByName(name) != null;
			foreach (Data.CommandRow row in _properties.Command)
			{
				// Commands are matched on the file-name part of their Node path, ignoring case, so
				// a Node of "Tools\Print" blocks the name "print".
				if (string.Compare(Path.GetFileName(row.Node), name, true) == 0)
					return true;
			}
			return false;
		}
	}
}
