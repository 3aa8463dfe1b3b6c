/*
 * A composite editor for a number plus a CSS unit: a text box parsed with the invariant culture,
 * up/down buttons that step by 1, and a unit list filled from UnitType. Number reads and writes
 * both parts. NumberChanged fires for each user edit, but only once for a programmatic set, which
 * _isSetting ensures.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace CSSEditor
{
	/// <summary>
	/// Edits a CSS length as a number, up/down buttons and a unit list.
	/// </summary>
	[ToolboxItem(true)]
	internal class NumericUnitControl : UserControl
	{
		private readonly TextBox _textBoxNumber = new TextBox();
		private readonly UpDownButtons _upDownButtons = new UpDownButtons();
		private readonly ComboBox _comboBoxUnit = new ComboBox();
		private bool _allowNegativeNumbers;
		private bool _isSetting;

		public NumericUnitControl()
		{
			_comboBoxUnit.DropDownStyle = ComboBoxStyle.DropDownList;
			// Items are added in enum order, so a list index doubles as the UnitType value. This
			// holds only while the UnitType values run 0, 1, 2 in declaration order.
			foreach (UnitType unit in Enum.GetValues(typeof(UnitType)))
			{
				_comboBoxUnit.Items.Add(Number.UnitToString(unit));
			}
			_comboBoxUnit.SelectedIndex = (int)UnitType.px;
			_comboBoxUnit.Width = 45;
			_comboBoxUnit.Dock = DockStyle.Right;
			_upDownButtons.Width = 18;
			_upDownButtons.Dock = DockStyle.Right;
			_textBoxNumber.Dock = DockStyle.Fill;
			Controls.Add(_textBoxNumber);
			Controls.Add(_upDownButtons);
			Controls.Add(_comboBoxUnit);
			Height = _comboBoxUnit.Height;

			_textBoxNumber.TextChanged += delegate { RaiseNumberChanged(); };
			_comboBoxUnit.SelectedIndexChanged += delegate { RaiseNumberChanged(); };
			_upDownButtons.ButtonClick += delegate(object sender, UpDownButtonClickEventArgs e)
			{
				// An empty or unparsable text steps from 0 in the current unit. For example, 0.5
				// stepped down gives -0.5, which becomes 0 unless negative numbers are allowed.
				Number number = Number ?? new Number(0, Unit);
				number.Value += e.ButtonType == UpDownButtonType.Up ? 1 : -1;
				if (number.Value < 0 && !_allowNegativeNumbers)
				{
					number.Value = 0;
				}
				Number = number;
			};
		}

		[DefaultValue(false)]
		public bool AllowNegativeNumbers
		{
			get { return _allowNegativeNumbers; }
			set { _allowNegativeNumbers = value; }
		}

		[Browsable(false)]
		public UnitType Unit
		{
			// With no unit selected (index -1), the first UnitType is returned.
			get { return (UnitType)Math.Max(0, _comboBoxUnit.SelectedIndex); }
			set { _comboBoxUnit.SelectedIndex = (int)value; }
		}

		/// <summary>
		/// The number shown with its unit; null when the text isn't a number.
		/// </summary>
		[Browsable(false)]
		public Number Number
		{
			get
			{
				double value;
				// Parsing ignores the user's culture, so 1.5 parses but 1,5 gives null.
				if (!double.TryParse(_textBoxNumber.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					return null;
				}
				return new Number(value, Unit);
			}
			set
			{
				// Suppresses the change events that the text and unit updates raise, then reports
				// a single change below. Null clears the text and keeps the unit.
				_isSetting = true;
				try
				{
					_textBoxNumber.Text = value != null ? value.Value.ToString(CultureInfo.InvariantCulture) : string.Empty;
					if (value != null)
					{
						Unit = value.Unit;
					}
				}
				finally
				{
					_isSetting = false;
				}
				RaiseNumberChanged();
			}
		}

		public event EventHandler NumberChanged;

		private void RaiseNumberChanged()
		{
			if (!_isSetting && NumberChanged != null)
			{
				NumberChanged(this, EventArgs.Empty);
			}
		}
	}
}
