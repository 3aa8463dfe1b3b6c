/*
 * Lists named CSS values as items that pair display text with the value written, and edits one
 * property through them. TextPropertyValue maps between the two: it returns a selected item's
 * Value or else the typed text, and it matches a value to an item without regard to case. Changes
 * to the combo text, the selection and the numeric editor go to the base editor's handlers, and a
 * state box click goes to OnStateBoxClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CSSEditor
{
	/// <summary>
	/// One of the values a property offers by name: the text shown and the CSS value it stands for.
	/// </summary>
	internal class StylePropertyStandartValueItem
	{
		private readonly string _text;
		private readonly string _value;

		public StylePropertyStandartValueItem(string text, string value)
		{
			_text = text;
			_value = value;
		}

		public string Text
		{
			get { return _text; }
		}

		public string Value
		{
			get { return _value; }
		}

		/// <summary>
		/// The combo box displays items through ToString, so the list shows Text while Value stays
		/// out of sight.
		/// </summary>
		public override string ToString()
		{
			return _text;
		}
	}

	/// <summary>
	/// Edits a property by choosing one of its standard values, or typing another one when
	/// AllowCustomValue is set; a numeric property also gets a number and unit editor.
	/// </summary>
	[ToolboxItem(true)]
	internal class ComboBoxStylePropertyControl : StylePropertyEditorControlBase
	{
		private readonly Label _labelPropertyName = new Label();
		private readonly Panel _panelTop = new Panel();
		private readonly Panel _panelValue = new Panel();
		private readonly ComboBox _comboBox = new ComboBox();
		private readonly NumericUnitControl _numericUnitControl = new NumericUnitControl();
		private readonly InheritedStylePropertyStateBox _inheritedStylePropertyStateBox = new InheritedStylePropertyStateBox();
		private IEnumerable<StylePropertyStandartValueItem> _standartItems;
		private bool _allowCustomValue = true;
		private bool _canBeNumeric;
		private bool _displayPropertyName = true;

		public ComboBoxStylePropertyControl()
		{
			_labelPropertyName.AutoSize = true;
			_labelPropertyName.Left = 18;
			_panelTop.Height = 15;
			_panelTop.Dock = DockStyle.Top;
			_panelTop.Controls.Add(_labelPropertyName);

			_inheritedStylePropertyStateBox.Width = 18;
			_inheritedStylePropertyStateBox.Dock = DockStyle.Left;
			_inheritedStylePropertyStateBox.ImageInherited = DocToHelpUI.Properties.Resources.StylePropertyInherited;
			_inheritedStylePropertyStateBox.ImageOverridden = DocToHelpUI.Properties.Resources.StylePropertyOverridden;
			_inheritedStylePropertyStateBox.ImageSpecified = DocToHelpUI.Properties.Resources.StylePropertySpecified;
			_numericUnitControl.Width = 110;
			_numericUnitControl.Dock = DockStyle.Right;
			_comboBox.Dock = DockStyle.Fill;
			_panelValue.Height = _comboBox.Height;
			_panelValue.Dock = DockStyle.Top;
			// The filled combo box is added before the right- and left-docked parts because
			// docking is laid out from the last added control back. The combo box then takes
			// whatever width the other two leave.
			_panelValue.Controls.Add(_comboBox);
			_panelValue.Controls.Add(_numericUnitControl);
			_panelValue.Controls.Add(_inheritedStylePropertyStateBox);
			Controls.Add(_panelValue);
			// Both panels dock to the top; the name panel, added last, is laid out first and so
			// sits above the value row.
			Controls.Add(_panelTop);
			// The control is exactly as high as the 15-pixel name row plus one combo box row.
			Height = _panelTop.Height + _panelValue.Height;

			_comboBox.TextChanged += delegate { OnTextPropertyValueChanged(); };
			_comboBox.SelectedIndexChanged += delegate { OnTextPropertyValueChanged(); };
			// Key presses in the combo box are raised as this control's own KeyDown, so handlers
			// on the control see them.
			_comboBox.KeyDown += (a, b) => OnKeyDown(b);
			_numericUnitControl.NumberChanged += delegate { OnNumericUnitControlNumberChanged(); };
			_inheritedStylePropertyStateBox.ImageClick += delegate { OnStateBoxClick(); };
			// Hides the numeric editor from the start, since CanBeNumeric begins false.
			RefreshGUI();
		}

		public string PropertyName
		{
			get { return _labelPropertyName.Text; }
			set { _labelPropertyName.Text = value; }
		}

		[DefaultValue(true)]
		public bool DisplayPropertyName
		{
			get { return _displayPropertyName; }
			set
			{
				_displayPropertyName = value;
				_panelTop.Visible = value;
			}
		}

		/// <summary>
		/// The values offered in the list.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<StylePropertyStandartValueItem> StandartItems
		{
			get { return _standartItems; }
			set
			{
				_standartItems = value;
				// Clearing first makes each set replace the whole list; null leaves the list
				// empty.
				_comboBox.Items.Clear();
				if (value != null)
				{
					foreach (StylePropertyStandartValueItem item in value)
					{
						_comboBox.Items.Add(item);
					}
				}
			}
		}

		/// <summary>
		/// Whether a value other than the standard ones can be typed.
		/// </summary>
		[DefaultValue(true)]
		public bool AllowCustomValue
		{
			get { return _allowCustomValue; }
			set
			{
				_allowCustomValue = value;
				// DropDownList accepts only listed items, so with custom values off nothing else
				// can be typed.
				_comboBox.DropDownStyle = value ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			}
		}

		[Browsable(false)]
		public int SelectedIndex
		{
			get { return _comboBox.SelectedIndex; }
			set { _comboBox.SelectedIndex = value; }
		}

		public override bool CanBeNumeric
		{
			get { return _canBeNumeric; }
			set
			{
				_canBeNumeric = value;
				RefreshGUI();
			}
		}

		/// <summary>
		/// The CSS value of the chosen item, or the text typed.
		/// </summary>
		protected override string TextPropertyValue
		{
			get
			{
				StylePropertyStandartValueItem item = _comboBox.SelectedItem as StylePropertyStandartValueItem;
				return item != null ? item.Value : _comboBox.Text;
			}
			set
			{
				foreach (StylePropertyStandartValueItem item in _comboBox.Items)
				{
					// Matching ignores case, so setting "BOLD" selects an item whose Value is
					// "bold", and the getter then returns "bold".
					if (string.Equals(item.Value, value, StringComparison.OrdinalIgnoreCase))
					{
						_comboBox.SelectedItem = item;
						return;
					}
				}
				// When no item matched, the selection is cleared. The value is shown as text only
				// when custom values are allowed; otherwise the box stays blank.
				_comboBox.SelectedIndex = -1;
				if (_allowCustomValue)
				{
					_comboBox.Text = value;
				}
			}
		}

		protected override InheritedStylePropertyStateBox StateBox
		{
			get { return _inheritedStylePropertyStateBox; }
		}

		protected override NumericUnitControl NumericUnitControl
		{
			get { return _numericUnitControl; }
		}

		protected override Control ControlToSetErrorFor
		{
			get { return _comboBox; }
		}

		private void RefreshGUI()
		{
			_numericUnitControl.Visible = _canBeNumeric;
		}
	}
}
