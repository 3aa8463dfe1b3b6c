/*
 * Lays out three labelled combos for platforms, targets and attributes, then hands all three to a
 * D2HConditionHandler; Project and Value only pass through to that handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The platforms, targets and attributes combos of a condition on one panel, shown by
	/// D2HConditionDropDown in the drop-down of a grid cell or property.
	/// </summary>
	[ToolboxItem(false)]
	public class D2HConditionEditor : UserControl
	{
		private Label _lblPlatforms;
		private Label _lblTargets;
		private Label _lblAttributes;
		internal D2HConditionComboBox _cmbPlatforms;
		internal D2HConditionComboBox _cmbTargets;
		internal D2HConditionComboBox _cmbAttributes;
		private D2HConditionHandler _condition;

		public D2HConditionEditor()
		{
			InitializeComponent();
			// Must come after InitializeComponent, because the handler is given the combo
			// instances that method creates.
			_condition = new D2HConditionHandler(_cmbPlatforms, _cmbTargets, _cmbAttributes);
		}

		/// <summary>
		/// The project whose targets and attributes are offered.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public D2HProject Project
		{
			get { return _condition.Project; }
			set { _condition.Project = value; }
		}

		/// <summary>
		/// The condition edited.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Value
		{
			get { return _condition.Value; }
			set { _condition.Value = value; }
		}

		private void InitializeComponent()
		{
			this._lblPlatforms = new Label();
			this._lblTargets = new Label();
			this._lblAttributes = new Label();
			this._cmbPlatforms = new D2HConditionComboBox();
			this._cmbTargets = new D2HConditionComboBox();
			this._cmbAttributes = new D2HConditionComboBox();
			this.SuspendLayout();
			AddRow(this._lblPlatforms, "_lblPlatforms", "Platforms:", this._cmbPlatforms, "_cmbPlatforms", 6, 0);
			AddRow(this._lblTargets, "_lblTargets", "Targets:", this._cmbTargets, "_cmbTargets", 33, 2);
			AddRow(this._lblAttributes, "_lblAttributes", "Attributes:", this._cmbAttributes, "_cmbAttributes", 60, 4);
			this.Name = "D2HConditionEditor";
			this.Size = new Size(300, 88);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Row tops are 27 pixels apart (6, 33, 60), and each label sits 3 pixels lower to line up
		/// with the combo's text. Each combo gets its label's tab index plus one, so with 0, 2 and
		/// 4 the tab order runs label, then combo, row by row.
		/// </summary>
		private void AddRow(Label label, string labelName, string text, D2HConditionComboBox combo, string comboName, int top, int tabIndex)
		{
			label.AutoSize = true;
			label.Location = new Point(6, top + 3);
			label.Name = labelName;
			label.TabIndex = tabIndex;
			label.Text = text;
			// Anchored left and right, so the combo widens with the control from its 212-pixel
			// design width.
			combo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			combo.Location = new Point(80, top);
			combo.Name = comboName;
			combo.Size = new Size(212, 21);
			combo.TabIndex = tabIndex + 1;
			combo.UseImages = true;
			this.Controls.Add(label);
			this.Controls.Add(combo);
		}
	}
}
