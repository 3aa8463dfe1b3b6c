using System;
using System.ComponentModel;
using System.Windows.Forms;
using CSSEditor.CSSModel;

namespace CSSEditor
{
	/// <summary>
	/// The common part of the controls that edit one property of a style rule: the value being
	/// edited (PropertyValue), its link to the rule's property (BindStyleProperty, SaveCurrentValue,
	/// RollbackInitialValue) and the state image. A derived control shows the value in its own input
	/// (TextPropertyValue) and reports the user's edits through OnTextPropertyValueChanged,
	/// OnNumericUnitControlNumberChanged and OnStateBoxClick.
	/// </summary>
	internal abstract class StylePropertyEditorControlBase : UserControl, IStylePropertyEditorControl, ISupportInitialize
	{
		private IStyleProperty _styleProperty;
		private StyleType _allowedStyleTypes = StyleType.CharacterOrParagraph;
		private string _propertyValue = string.Empty;
		private string _initialValue = string.Empty;
		private bool _takesBaseValue;
		private bool _isShowingValue;
		private bool _isWritingValue;
		private bool _allowNegativeNumbers;
		private UnitType _defaultUnitType = UnitType.px;
		private readonly ErrorProvider _errorProvider = new ErrorProvider();

		protected abstract string TextPropertyValue { get; set; }

		protected abstract InheritedStylePropertyStateBox StateBox { get; }

		protected abstract NumericUnitControl NumericUnitControl { get; }

		protected abstract Control ControlToSetErrorFor { get; }

		public abstract bool CanBeNumeric { get; set; }

		[DefaultValue(false)]
		public virtual bool AllowNegativeNumbers
		{
			get { return _allowNegativeNumbers; }
			set
			{
				_allowNegativeNumbers = value;
				if (NumericUnitControl != null)
				{
					NumericUnitControl.AllowNegativeNumbers = value;
				}
			}
		}

		/// <summary>
		/// The unit of a number typed without one.
		/// </summary>
		[DefaultValue(UnitType.px)]
		public UnitType DefaultUnitType
		{
			get { return _defaultUnitType; }
			set { _defaultUnitType = value; }
		}

		[Browsable(false)]
		public IStyleProperty StyleProperty
		{
			get { return _styleProperty; }
		}

		[Browsable(false)]
		public StyleType AllowedStyleTypes
		{
			get { return _allowedStyleTypes; }
		}

		[Browsable(false)]
		public bool IsDirty
		{
			get { return _takesBaseValue || _propertyValue != _initialValue; }
		}

		[Browsable(false)]
		public bool HasValue
		{
			get { return !string.IsNullOrEmpty(_propertyValue); }
		}

		/// <summary>
		/// The value being edited; it goes to the rule's property at once (the previews and the other
		/// controls of the property read it there), SaveCurrentValue keeps it, RollbackInitialValue
		/// undoes it.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string PropertyValue
		{
			get { return _propertyValue; }
			set
			{
				value = value ?? string.Empty;
				if (value == _propertyValue)
				{
					return;
				}
				_propertyValue = value;
				_takesBaseValue = false;
				ShowValue(value);
				WriteValue(value);
				RefreshControlState();
				if (PropertyValueChanged != null)
				{
					PropertyValueChanged(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler PropertyValueChanged;

		/// <summary>
		/// Shows the property's value: the rule's own, else the one its base style gives.
		/// </summary>
		public void BindStyleProperty(IStyleProperty styleProperty, StyleType styleTypes)
		{
			if (_styleProperty != null)
			{
				_styleProperty.ValueChanged -= OnStylePropertyValueChanged;
			}
			_styleProperty = styleProperty;
			if (_styleProperty != null)
			{
				_styleProperty.ValueChanged += OnStylePropertyValueChanged;
			}
			_allowedStyleTypes = styleTypes;
			string value = styleProperty == null ? string.Empty : (styleProperty.IsSpecified ? styleProperty.Value : styleProperty.BaseValue);
			_initialValue = value ?? string.Empty;
			_propertyValue = _initialValue;
			_takesBaseValue = false;
			ShowValue(_initialValue);
			RefreshControlState();
		}

		public void SaveCurrentValue()
		{
			_initialValue = _propertyValue;
			_takesBaseValue = false;
			RefreshControlState();
		}

		public void RollbackInitialValue()
		{
			PropertyValue = _initialValue;
			_takesBaseValue = false;
			RefreshControlState();
		}

		/// <summary>
		/// Sets the state image from where the value comes from.
		/// </summary>
		public void RefreshControlState()
		{
			if (StateBox == null)
			{
				return;
			}
			string baseValue = _styleProperty != null ? _styleProperty.BaseValue : null;
			InheritedStylePropertyStateBoxState state;
			if (string.IsNullOrEmpty(_propertyValue))
			{
				state = InheritedStylePropertyStateBoxState.None;
			}
			else if (string.IsNullOrEmpty(baseValue))
			{
				state = InheritedStylePropertyStateBoxState.Specified;
			}
			else if (_takesBaseValue || (_styleProperty != null && !_styleProperty.IsSpecified && _propertyValue == baseValue))
			{
				state = InheritedStylePropertyStateBoxState.Inherited;
			}
			else
			{
				state = InheritedStylePropertyStateBoxState.Overridden;
			}
			StateBox.State = state;
		}

		/// <summary>
		/// The user changed the value in the control's input.
		/// </summary>
		protected void OnTextPropertyValueChanged()
		{
			if (_isShowingValue)
			{
				return;
			}
			string text = TextPropertyValue ?? string.Empty;
			Number number;
			if (CanBeNumeric && Number.TryParse(text, _defaultUnitType, out number))
			{
				text = number.ToString();
			}
			SetValidationError(text);
			PropertyValue = text;
		}

		/// <summary>
		/// The user changed the number or unit of a numeric value.
		/// </summary>
		protected void OnNumericUnitControlNumberChanged()
		{
			if (_isShowingValue || NumericUnitControl == null || NumericUnitControl.Number == null)
			{
				return;
			}
			string text = NumericUnitControl.Number.ToString();
			SetValidationError(text);
			PropertyValue = text;
		}

		/// <summary>
		/// A click on the state image: the property takes its base style's value again.
		/// </summary>
		protected void OnStateBoxClick()
		{
			if (_styleProperty == null || string.IsNullOrEmpty(_styleProperty.BaseValue))
			{
				return;
			}
			PropertyValue = _styleProperty.BaseValue;
			// Taking the base value again removes the rule's own value.
			WriteValue(string.Empty);
			_takesBaseValue = true;
			RefreshControlState();
		}

		// The designer code sets the properties between BeginInit and EndInit.
		public void BeginInit()
		{
		}

		public void EndInit()
		{
			RefreshControlState();
		}

		/// <summary>
		/// A key in the control's input counts as a key in this control.
		/// </summary>
		protected void OnKeyDown(object sender, KeyEventArgs e)
		{
			OnKeyDown(e);
		}

		protected void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			OnKeyPress(e);
		}

		private void WriteValue(string value)
		{
			if (_styleProperty == null)
			{
				return;
			}
			_isWritingValue = true;
			try
			{
				_styleProperty.Value = value;
			}
			finally
			{
				_isWritingValue = false;
			}
		}

		// Another control of the same property changed it: show the new value.
		private void OnStylePropertyValueChanged(object sender, StylePropertyValueChangedEventArgs e)
		{
			string value = _styleProperty.Value ?? string.Empty;
			if (_isWritingValue || value == _propertyValue)
			{
				return;
			}
			_propertyValue = value;
			ShowValue(value);
			RefreshControlState();
			if (PropertyValueChanged != null)
			{
				PropertyValueChanged(this, EventArgs.Empty);
			}
		}

		// Puts a value into the control's inputs without taking it for an edit.
		private void ShowValue(string value)
		{
			_isShowingValue = true;
			try
			{
				TextPropertyValue = value;
				Number number;
				if (NumericUnitControl != null && CanBeNumeric)
				{
					NumericUnitControl.Number = Number.TryParse(value, _defaultUnitType, out number) ? number : null;
				}
			}
			finally
			{
				_isShowingValue = false;
			}
		}

		private void SetValidationError(string value)
		{
			if (ControlToSetErrorFor == null)
			{
				return;
			}
			Number number;
			bool negative = CanBeNumeric && !_allowNegativeNumbers && Number.TryParse(value, _defaultUnitType, out number) && number.Value < 0;
			_errorProvider.SetError(ControlToSetErrorFor, negative ? "Negative values are not allowed for this property." : string.Empty);
		}
	}
}
