/*
 * Right-aligned text box that starts at "0" and resets to "0" whenever it is emptied. It blocks
 * typed printable characters other than digits, '+', '-' and '.'.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PropControls
{
	[ComVisible(false)]
	public class NumericTextBox : TextBox
	{
		public NumericTextBox()
		{
			Text = "0";
			this.TextAlign = HorizontalAlignment.Right;
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			if (Text.Length == 0) Text = "0";
			base.OnTextChanged (e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			string valid = "+-.01234567890";
			// Characters up to and including space pass, so backspace and other control keys still
			// work.
			if (e.KeyChar > ' ' && valid.IndexOf(e.KeyChar) < 0)
			{
				e.Handled = true;
				return;
			}

			base.OnKeyPress(e);
		}
	}
}
