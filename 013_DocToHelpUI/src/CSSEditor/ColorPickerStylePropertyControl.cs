using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CSSEditor
{
	/// <summary>
	/// Specialization of the StylePropertyEditorControl control
	/// that is used for specification of CSS property values
	/// by specifying color using a color dropdown.
	/// <remarks>
	/// This class supports designer.
	/// </remarks>
	/// </summary>
	[ToolboxItem(true)]
	internal partial class ColorPickerStylePropertyControl : StylePropertyEditorControlBase
	{
		#region Fields
		/// <summary>
		/// Shown in the picker when the text value is null or empty.
		/// </summary>
		private Color _defaultColor = Color.White;
		private string _color;
		private bool _isSettingValue;
		private bool _displayPropertyName = true;
		#endregion

		#region Constructor
		/// <summary>
		/// Creates new instance of the ColorPickerStylePropertyControl control.
		/// </summary>
		public ColorPickerStylePropertyControl()
		{
			InitializeComponent();
			InitializeStylePropertyEditorControl();
		}
		#endregion

		#region Public interface
		#region Properties

		/// <summary>
		/// Gets or sets label (name) of the property.
		/// </summary>
		public string PropertyName
		{
			get { return _labelPropertyName.Text; }
			set { _labelPropertyName.Text = value; }
		}

		/// <summary>
		/// Gets or sets whether property name should be displayed.
		/// </summary>
		public bool DisplayPropertyName
		{
			get { return _displayPropertyName; }
			set 
			{
				_displayPropertyName = value;
				// Hides the whole top panel, not only the label.
				_panelTop.Visible = _displayPropertyName;
			}
		}
		#endregion

		#region Protected properties
		/// <summary>
		/// Gets or sets text representation of the style property value.
		/// </summary>
		protected override string TextPropertyValue
		{
			get { return _color; }
			set
			{
				try
				{
					// While set, ColorChanged is ignored so _color keeps the exact text given
					// instead of being rewritten by ToCSSString. The finally block clears the flag
					// even if ToColor throws. In that case _color is already updated but no change
					// notification is raised.
					_isSettingValue = true;

					_color = value;

					if (!string.IsNullOrEmpty(_color))
					{
						_colorPickerControl.Color = CSSValuesConverter.ToColor(_color);
					}
					else
					{
						// An empty value shows the default colour while _color stays empty.
						_colorPickerControl.Color = _defaultColor;
					}
				}
				finally
				{
					_isSettingValue = false;
				}

				OnTextPropertyValueChanged();
			}
		}

		/// <summary>
		/// Gets InheritedStylePropertyStateBox control used with the UI
		/// element.
		/// </summary>
		protected override InheritedStylePropertyStateBox StateBox
		{
			get { return _inheritedStylePropertyStateBox; }
		}

		/// <summary>
		/// Gets NumericUnitControl used with the UI element.
		/// </summary>
		[Browsable(false)]
		protected override NumericUnitControl NumericUnitControl
		{
			get { return null; }
		}

		/// <summary>
		/// Gets or sets whether value of the property can be set to numeric value.
		/// </summary>
		/// <remarks>
		/// This value is not applicable for this editor.
		/// </remarks>
		[Browsable(false)]
		public override bool CanBeNumeric
		{
			get
			{
				return false;
			}
			set
			{
				// Value is ignored; numeric input does not apply to colours.
				return;
			}
		}

		/// <summary>
		/// Gets or sets default UI element color.
		/// </summary>
		/// <remarks>
		/// This property is intended for use by the designer.
		/// </remarks>
		public Color DefaultColor
		{
			get { return _defaultColor; }
			set { _defaultColor = value; }
		}

		/// <summary>
		/// Gets control to set error for.
		/// </summary>
		protected override Control ControlToSetErrorFor
		{
			get { return _colorPickerControl; }
		}

		/// <summary>
		/// Gets or sets whether negative numbers are allowed
		/// in the textbox representing property value.
		/// </summary>
		/// <remarks>
		/// This property is intentionally hidden for color value editor.
		/// </remarks>
		[Browsable(false)]
		public override bool AllowNegativeNumbers
		{
			get { return base.AllowNegativeNumbers; }
			set { base.AllowNegativeNumbers = value; }
		}
		#endregion
		#endregion

		#region Non-public methods
		/// <summary>
		/// Initializes StylePropertyEditorControl.
		/// </summary>
		private void InitializeStylePropertyEditorControl()
		{
			_inheritedStylePropertyStateBox.ImageClick += delegate
			{
				OnStateBoxClick();
			};
		}

		#endregion //Non-public methods

		#region Events processing
		private void _colorPickerControl_ColorChanged(object sender, EventArgs e)
		{
			if (_isSettingValue)
				return;

			// Only user picks reach here. The text value is rebuilt from the picker colour, then
			// listeners are notified.
			_color = CSSValuesConverter.ToCSSString(_colorPickerControl.Color);

			OnTextPropertyValueChanged();
		}
		#endregion
	}
}
