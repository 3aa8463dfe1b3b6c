using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;


namespace CSSEditor
{
	[ToolboxItem(true)]
	internal partial class CheckBoxStylePropertyControl : StylePropertyEditorControlBase
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public CheckBoxStylePropertyControl()
		{
			//Add any constructor code after InitializeComponent call
			InitializeComponent();
            InitializeStylePropertyEditorControl();
		}

		#endregion

		#region Properties

		public string PropertyName
		{
			get
			{
				return this._checkBox.Text;
			}
			set
			{
				this._checkBox.Text = value;
			}
		}

		protected override string TextPropertyValue
		{
			get
			{
				return this.PropertyValue;
			}
			set
			{
				// An empty or null value shows as indeterminate. Setting CheckState raises
				// CheckStateChanged, so the change handler and any CheckedChanged listeners run
				// here too.
				if (string.IsNullOrEmpty(value))
				{
					this._checkBox.CheckState = System.Windows.Forms.CheckState.Indeterminate;
				}
				else
				{
					this._checkBox.CheckState = this.GetBool(value) ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
				}
			}
		}

		/// <summary>
		/// Gets the InheritedStylePropertyStateBox control.
		/// </summary>
		/// <value>The InheritedStylePropertyStateBox control.</value>
		protected override InheritedStylePropertyStateBox StateBox
		{
			get
			{
				return this._inheritedStylePropertyStateBox;
			}
		}

		/// <summary>
		/// Gets the NumericUnitControl.
		/// </summary>
		/// <value>The NumericUnitControl.</value>
		/// <returns>null, for this subclass.</returns>
		[Browsable(false)]
		protected override NumericUnitControl NumericUnitControl
		{
			get
			{
				return null;
			}
		}

		[Browsable(false)]
		public override bool CanBeNumeric
		{
			get
			{
				return false;
			}
			// The setter is ignored; this control is never numeric.
			set
			{}
		}

		public bool DisplayStateBox
		{
			get
			{
				return this._displayStateBox;
			}
			set
			{
				this._displayStateBox = value;
				this._inheritedStylePropertyStateBox.Visible = this._displayStateBox;
			}
		}

		/// <summary>
		/// Gets the CheckBox state
		/// </summary>
		public CheckState Checked
		{
			get
			{
				return _checkBox.CheckState;
			}
			set
			{
				_checkBox.CheckState = value;
			}
		}

		/// <summary>
		/// Gets or sets the string in the property value that specifies that this checkbox should be checked.
		/// </summary>
		public string PropertyStringValue
		{
			get
			{
				return _propertyStringValue;
			}
			set
			{   
				_propertyStringValue = value;
			}
		}

		/// <summary>
		/// Gets or sets the string to be set when the checkbox is unchecked.
		/// </summary>
		public string OverriddenPropertyStringValue
		{
			get
			{
				return _overriddenPropertyStringValue;
			}
			set
			{
				_overriddenPropertyStringValue = value;
			}
		}

		protected override Control ControlToSetErrorFor
		{
			get
			{
				return _checkBox;
			}
		}

		[Browsable(false)]
		public override bool AllowNegativeNumbers
		{
			get
			{
				return base.AllowNegativeNumbers;
			}
			set
			{
				base.AllowNegativeNumbers = value;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets whether the property value signifies the checkbox
		/// should be checked.
		/// </summary>
		/// <param name="propertyValue">The property value to parse..</param>
		/// <returns>Whether the checkbox should be checked.</returns>
		private bool GetBool(string propertyValue)
		{
			// Matches by substring, so the keyword also counts when it sits inside a longer word.
			// String.Contains throws on null, so PropertyStringValue must be set before any value
			// arrives.
			return propertyValue.Contains(this._propertyStringValue);
		}

		private void InitializeStylePropertyEditorControl()
		{
			// A click on the state image goes to the base class handler.
			this._inheritedStylePropertyStateBox.ImageClick += delegate(object sender, EventArgs e) { this.OnStateBoxClick(); };
		}

		private void _checkBox_CheckedChanged(object sender, EventArgs e)
		{
			// When a listener vetoes the change, the box keeps its new state but PropertyValue is
			// left untouched.
			if (!OnCheckedChanged()) return;

			// Indeterminate means cleared. The keyword is removed, or else the alternative, and
			// only from a locally set value. An inherited value is never edited here.
			if (_checkBox.CheckState == CheckState.Indeterminate)
			{
				// Remove property value if
				if (StyleProperty != null && !StyleProperty.IsInherited)
				{
					if (PropertyValue.Contains(_propertyStringValue))
					{
						PropertyValue = PropertyValue.Replace(_propertyStringValue, "").Trim();
						return;
					}
					else if (!String.IsNullOrEmpty(_overriddenPropertyStringValue) &&
                             PropertyValue.Contains(_overriddenPropertyStringValue))
					{
						PropertyValue = PropertyValue.Replace(_overriddenPropertyStringValue, "").Trim();
						return;
					}
				}
				return;
			}
			else if (_checkBox.Checked)
			{
				// The alternative is stripped first so both words never coexist. With keyword
				// "bold" and alternative "normal", "normal italic" becomes "bold italic".
				string s = this.PropertyValue;
				if (!String.IsNullOrEmpty(_overriddenPropertyStringValue))
				{
					s = s.Replace(_overriddenPropertyStringValue, String.Empty).Trim();
				}
				if (!s.Contains(this._propertyStringValue))
				{
					// The keyword is prepended, and the Trim drops the trailing space when s is
					// empty.
					this.PropertyValue = String.Format("{0} {1}", this._propertyStringValue, s).Trim();
				}
				return;
			}
			else
			{
				// Unchecking swaps the keyword for the alternative, and an empty alternative
				// simply deletes it. A non-empty value holding neither word is left as it is.
				if (PropertyValue.Contains(_propertyStringValue))
				{
					PropertyValue = PropertyValue.Replace(_propertyStringValue, _overriddenPropertyStringValue).Trim();
					return;
				}
				else if (String.IsNullOrEmpty(PropertyValue) && !String.IsNullOrEmpty(_overriddenPropertyStringValue))
				{
					PropertyValue = _overriddenPropertyStringValue;
				}
					
			}
		}

		/// <summary>
		/// Performs any actions necessary when the checkstate of the checkbox changes
		/// </summary>
		/// <returns>true if the property value change should be performed; otherwise false</returns>
		private bool OnCheckedChanged()
		{
			EventHandler<CheckedChangedEventArgs> handler = CheckedChanged;

			if (handler != null)
			{
				CheckedChangedEventArgs args = new CheckedChangedEventArgs();

				// Every subscriber shares one args object, so the flag as left after the last
				// handler decides.
				handler(this, args);

				return args.PerformPropertyValueChange;
			}

			return true;
		}

		/// <summary>
		/// Occurs when checkstate changes
		/// </summary>
		/// <example>
		/// <code>
		/// using System;
		/// using CSSEditor;
		/// 
		/// public class App
		/// {
		///		public static void Main()
		///		{
		///			// prepare event handling for the control CheckedChanged event
		///			CheckBoxStylePropertyControl spc = new CheckBoxStylePropertyControl();
		///			spc.CheckedChanged += new EventHandler&lt;CheckedChangedEventArgs&gt;(spc_CheckedChanged);
		///		}
		/// 
		///		private static void spc_CheckedChanged(object sender, CheckedChangedEventArgs e)
		///		{
		///			// you can control state in the event args
		///			e.PerformPropertyValueChange = true;
		///		}
		/// }
		/// </code>
		/// </example>
		public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

		/// <summary>
		/// Do not allow indeterminate checkstate when clicked
		/// </summary>
		private void _checkBox_Click(object sender, EventArgs e)
		{
			// AutoCheck is off, so clicks cycle by hand between Checked and Unchecked.
			// Indeterminate is reachable only through code.
			if (_checkBox.CheckState == CheckState.Indeterminate)
			{
				_checkBox.CheckState = CheckState.Checked;
			}
			else if (_checkBox.CheckState == CheckState.Checked)
			{
				_checkBox.CheckState = CheckState.Unchecked;
			}
			else if (_checkBox.CheckState == CheckState.Unchecked)
			{
				_checkBox.CheckState = CheckState.Checked;
			}
		}

		#endregion
	}

}
