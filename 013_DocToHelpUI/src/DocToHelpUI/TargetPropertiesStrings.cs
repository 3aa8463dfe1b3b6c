using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// A strings group that edits one string property of the target per row (a label and a text
	/// box), as the strings groups of Help 2.0, Help 3 and printed manual targets do.
	/// </summary>
	public class TargetPropertiesStringRows : TargetPropertiesStringsBase
	{
		private string[] _properties;
		private TextBox[] _textBoxes;
		private Label[] _labels;

		/// <summary>
		/// rows: pairs of a caption and the name of a string property of D2HTarget.
		/// </summary>
		protected TargetPropertiesStringRows(params string[] rows)
		{
			_properties = new string[rows.Length / 2];
			_textBoxes = new TextBox[rows.Length / 2];
			_labels = new Label[rows.Length / 2];
			gbStrings.SuspendLayout();
			for (int i = 0; i < _properties.Length; i++)
			{
				Label label = new Label();
				label.AutoSize = true;
				label.Location = new Point(17, 23 + 26 * i);
				label.Text = rows[2 * i];
				TextBox textBox = new TextBox();
				textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				textBox.Location = new Point(133, 20 + 26 * i);
				textBox.Size = new Size(202, 20);
				gbStrings.Controls.Add(label);
				gbStrings.Controls.Add(textBox);
				_properties[i] = rows[2 * i + 1];
				_textBoxes[i] = textBox;
				_labels[i] = label;
			}
			gbStrings.ResumeLayout(false);
		}

		/// <summary>
		/// Enables or disables the text boxes (a self-branded target keeps its own strings).
		/// </summary>
		public void EnableControls(bool value)
		{
			foreach (TextBox textBox in _textBoxes)
				textBox.Enabled = value;
		}

		public override void LoadTargetData()
		{
			base.LoadTargetData();
			for (int i = 0; i < _properties.Length; i++)
				_textBoxes[i].Text = (string)Property(i).GetValue(Target, null);
		}

		public override bool SaveTargetData()
		{
			if (!base.SaveTargetData())
				return false;
			for (int i = 0; i < _properties.Length; i++)
				Property(i).SetValue(Target, _textBoxes[i].Text, null);
			return true;
		}

		protected TextBox RowTextBox(int i)
		{
			return _textBoxes[i];
		}

		protected Label RowLabel(int i)
		{
			return _labels[i];
		}

		private PropertyInfo Property(int i)
		{
			return typeof(D2HTarget).GetProperty(_properties[i]);
		}
	}

	public class TargetPropertiesHelp20Strings : TargetPropertiesStringRows
	{
		public TargetPropertiesHelp20Strings()
			: base("Contents:", "StringContents", "Index:", "StringIndex", "Search:", "StringSearch")
		{
		}
	}

	public class TargetPropertiesHelp3Strings : TargetPropertiesStringRows
	{
		public TargetPropertiesHelp3Strings()
			: base("Contents:", "StringContents", "Index:", "StringIndex", "Search:", "StringSearch")
		{
		}
	}

	public class TargetPropertiesManualStrings : TargetPropertiesStringRows
	{
		// the manual page turns these off while the template's own text is used
		internal TextBox tbContents;
		internal TextBox tbIndex;
		internal Label lblContents;
		internal Label lblIndex;

		public TargetPropertiesManualStrings()
			: base("Contents:", "StringContents", "Index:", "StringIndex")
		{
			tbContents = RowTextBox(0);
			lblContents = RowLabel(0);
			tbIndex = RowTextBox(1);
			lblIndex = RowLabel(1);
		}
	}
}
