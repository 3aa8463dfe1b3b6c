using System.ComponentModel;
using System.Windows.Forms;

namespace CSSEditor
{
	/// <summary>
	/// Specialization of the StylePropertyEditorControlBase control
	/// that only shows the inherited style property state box
	/// of a style property.
	/// </summary>
	[ToolboxItem(true)]
	partial class StateBoxStylePropertyEditor : StylePropertyEditorControlBase
	{
		#region Constructor
		/// <summary>
		/// Creates new instance of the StateBoxStylePropertyEditor control.
		/// </summary>
		public StateBoxStylePropertyEditor()
		{
			// The state box must exist before its ImageClick handler is attached.
			InitializeComponent();
			InitializeStylePropertyEditorControl();
		}
		#endregion

		#region Protected properties
		/// <summary>
		/// Gets or sets text representation of the style property value.
		/// </summary>
		protected override string TextPropertyValue
		{
			// This editor has no input of its own; the text value goes straight through to
			// PropertyValue.
			get { return PropertyValue; }
			set { PropertyValue = value; }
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
		protected override NumericUnitControl NumericUnitControl
		{
			// No numeric editor and no error target, since this control only displays the state.
			get { return null; }
		}

		/// <summary>
		/// Gets control to set error for.
		/// </summary>
		/// <remarks>
		/// This control is not intended for editing values.
		/// </remarks>
		protected override Control ControlToSetErrorFor
		{
			get { return null; }
		}


		/// <summary>
		/// Gets or sets whether value of the property can be set to numeric value.
		/// </summary>
		/// <remarks>
		/// This value is not applicable for this editor.
		/// </remarks>
		public override bool CanBeNumeric
		{
			get { return false; }
			// Setter ignores the value, so CanBeNumeric always reads false.
			set
			{
				return;
			}
		}
		#endregion

		#region Methods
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
		#endregion
	}
}
