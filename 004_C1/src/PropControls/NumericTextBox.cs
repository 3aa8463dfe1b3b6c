/*
 * Text box for numbers: it is right-aligned and starts at "0". It refuses typed printable
 * characters other than digits, signs and the decimal point, and restores "0" whenever the text is
 * emptied.
 */
using System;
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
            TextAlign = HorizontalAlignment.Right;
		}

		protected override void OnTextChanged(System.EventArgs e)
		{
			if ( Text.Length == 0 )
			{
				Text = "0";
			}
			base.OnTextChanged (e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			string validChars = "+-.01234567890";
			// Characters up to and including space, such as backspace, pass through unfiltered.
			if ( e.KeyChar > '\x20' && validChars.IndexOf(e.KeyChar) < 0 )
			{
				e.Handled = true;
			}
			else
			{
				base.OnKeyPress (e);
			}
		}

	}
}
