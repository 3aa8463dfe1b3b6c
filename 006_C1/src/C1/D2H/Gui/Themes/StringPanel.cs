/*
 * Links a caption label and a text box to one StringValueRow. Update loads the row's value and
 * stores the row in the text box's Tag, and each edit is then copied back into that row.
 */
using System;
using System.Windows.Forms;

namespace C1.D2H.Gui.Themes
{
	internal class StringPanel
	{
		private Label _lblCaption;
		private TextBox _tbString;

		public StringPanel(Label caption, TextBox editor)
		{
			_lblCaption = caption;
			_tbString = editor;

			_tbString.TextChanged += new EventHandler(_tbString_TextChanged);
		}

		public bool Enabled
		{
			get { return _tbString.Enabled; }
			// The caption is enabled or disabled together with the editor so both look the same.
			set
			{
				if (_tbString.Enabled != value)
				{
					_tbString.Enabled = value;
					_lblCaption.Enabled = value;
				}
			}
		}
		
		public void Update(Data.StringValueRow row)
		{
			// Tag is cleared before Text is set, so the TextChanged handler does not write the new
			// value into the previously shown row.
			_tbString.Tag = null;
			_tbString.Text = row.Value;
			_tbString.Tag = row;
		}

		private void _tbString_TextChanged(object sender, EventArgs e)
		{
			if (_tbString.Tag != null)
			{
				Data.StringValueRow row = (Data.StringValueRow)_tbString.Tag;
				// Text that already matches the row, as just after Update, causes no row edit.
				if (!_tbString.Text.Equals(row.Value))
				{
					row.BeginEdit();
					row.Value = _tbString.Text;
					row.EndEdit();
				}
			}
		}
	}
}
