using System.ComponentModel;
using System.Windows.Forms;

namespace CSSEditor
{
	/// <summary>
	/// A control that allows to edit one property of css style. It have one text box and one numeric unit control.
	/// </summary>
    [ToolboxItem(true)]
	internal partial class TextBoxStylePropertyControl : StylePropertyEditorControlBase
	{
		private bool _displayPropertyName = true;

		/// <summary>
		/// Creates new text box Style Property Editor Control.
		/// </summary>
		public TextBoxStylePropertyControl()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because it subscribes to the child controls the
			// designer creates.
			InitializeStylePropertyEditorControl();
			// CanBeNumeric starts false, so the numeric unit panel is hidden until a caller
			// enables it.
			RefreshGUI();
		}

		/// <summary>
		/// The property name which this editor control represents
		/// </summary>
		public string PropertyName
		{
			get { return _labelPropertyName.Text; }
			set { _labelPropertyName.Text = value; }
		}

		/// <summary>
		/// if true then propertyName will be displayed
		/// </summary>
		public bool DisplayPropertyName
		{
			get { return _displayPropertyName; }
			set 
			{ 
				_displayPropertyName = value;
				// Hides the whole top panel, so the docked value row takes the label's space.
				_panelTop.Visible = _displayPropertyName;
			}
		}

		public TextBox TextBox
		{
			get { return _textBoxPropertyValue; }
		}

		private bool _canBeNumeric;

        public override bool CanBeNumeric
		{
			get { return _canBeNumeric; }
			set
			{
				_canBeNumeric = value;
				// Applies the change at once by showing or hiding the numeric panel.
				RefreshGUI();
			}
		}

		protected override string TextPropertyValue
		{
			get { return _textBoxPropertyValue.Text; }
			set { _textBoxPropertyValue.Text = value; }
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
			get { return _textBoxPropertyValue; }
		}

		private void InitializeStylePropertyEditorControl()
		{
			// Routes child control events to the base class handlers.
			_textBoxPropertyValue.KeyDown += (a, b) => OnKeyDown(a, b);
			_textBoxPropertyValue.KeyPress += (a, b) => OnKeyPress(a, b);
			_textBoxPropertyValue.TextChanged += (a, b) => OnTextPropertyValueChanged();
			_numericUnitControl.NumberChanged += (a, b) => OnNumericUnitControlNumberChanged();
			_inheritedStylePropertyStateBox.ImageClick += (a, b) => OnStateBoxClick();
		}

		private void RefreshGUI()
		{
			_panelRight.Visible = CanBeNumeric;
		}
	}
}
