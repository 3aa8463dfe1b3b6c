using System;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Keeps the text typed into a control within the characters of an ASCII name: ASCII letters,
	/// digits, '_' and '-'. Other typed characters are dropped.
	/// </summary>
	public class BoundString
	{
		private Control _control;

		/// <summary>
		/// The control whose typing is bound; null releases the last one.
		/// </summary>
		public Control Control
		{
			get { return _control; }
			set
			{
				if (_control == value)
					return;
				if (_control != null)
					_control.KeyPress -= new KeyPressEventHandler(_control_KeyPress);
				_control = value;
				if (_control != null)
					_control.KeyPress += new KeyPressEventHandler(_control_KeyPress);
			}
		}

		/// <summary>
		/// True for a character an ASCII name may hold.
		/// </summary>
		public static bool IsAllowed(char c)
		{
			return c < 128 && (char.IsLetterOrDigit(c) || c == '_' || c == '-');
		}

		private void _control_KeyPress(object sender, KeyPressEventArgs e)
		{
			// editing keys (backspace, Ctrl+C...) pass
			if (!char.IsControl(e.KeyChar) && !IsAllowed(e.KeyChar))
				e.Handled = true;
		}
	}
}
