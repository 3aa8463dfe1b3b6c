namespace CSSEditor
{
	partial class ColorPickerStylePropertyControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._labelPropertyName = new System.Windows.Forms.Label();
			this._colorPickerControl = new C1.Design.ColorPickerControl();
			this._panelTop = new System.Windows.Forms.Panel();
			this._panelCommon = new System.Windows.Forms.Panel();
			this._inheritedStylePropertyStateBox = new CSSEditor.InheritedStylePropertyStateBox();
			this._panelTop.SuspendLayout();
			this._panelCommon.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// _labelPropertyName
			// 
			this._labelPropertyName.AutoSize = true;
			this._labelPropertyName.Location = new System.Drawing.Point(18, 0);
			this._labelPropertyName.Name = "_labelPropertyName";
			this._labelPropertyName.Size = new System.Drawing.Size(115, 13);
			this._labelPropertyName.TabIndex = 0;
			this._labelPropertyName.Text = "__PROPERTY NAME:";
			// 
			// _colorPickerControl
			// 
			this._colorPickerControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this._colorPickerControl.Color = System.Drawing.Color.Transparent;
			this._colorPickerControl.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this._colorPickerControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._colorPickerControl.FormattingEnabled = true;
			this._colorPickerControl.Items.AddRange(new object[] {
			"",
			"",
			"",
			"",
			"",
			""});
			this._colorPickerControl.Location = new System.Drawing.Point(21, 0);
			this._colorPickerControl.Name = "_colorPickerControl";
			this._colorPickerControl.Size = new System.Drawing.Size(121, 21);
			this._colorPickerControl.TabIndex = 1;
			this._colorPickerControl.ColorChanged += new System.EventHandler(this._colorPickerControl_ColorChanged);
			// 
			// _panelTop
			// 
			this._panelTop.Controls.Add(this._labelPropertyName);
			this._panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._panelTop.Location = new System.Drawing.Point(0, 0);
			this._panelTop.Name = "_panelTop";
			this._panelTop.Size = new System.Drawing.Size(142, 16);
			this._panelTop.TabIndex = 0;
			// 
			// _panelCommon
			// 
			this._panelCommon.Controls.Add(this._inheritedStylePropertyStateBox);
			this._panelCommon.Controls.Add(this._colorPickerControl);
			this._panelCommon.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panelCommon.Location = new System.Drawing.Point(0, 16);
			this._panelCommon.Name = "_panelCommon";
			this._panelCommon.Size = new System.Drawing.Size(142, 21);
			this._panelCommon.TabIndex = 1;
			// 
			// _inheritedStylePropertyStateBox
			// 
			this._inheritedStylePropertyStateBox.ImageInherited = DocToHelpUI.Properties.Resources.StylePropertyInherited;
			this._inheritedStylePropertyStateBox.ImageNone = null;
			this._inheritedStylePropertyStateBox.ImageOverridden = DocToHelpUI.Properties.Resources.StylePropertyOverridden;
			this._inheritedStylePropertyStateBox.ImageSpecified = DocToHelpUI.Properties.Resources.StylePropertySpecified;
			this._inheritedStylePropertyStateBox.Location = new System.Drawing.Point(3, 2);
			this._inheritedStylePropertyStateBox.Name = "_inheritedStylePropertyStateBox";
			this._inheritedStylePropertyStateBox.Size = new System.Drawing.Size(16, 16);
			this._inheritedStylePropertyStateBox.State = CSSEditor.InheritedStylePropertyStateBoxState.None;
			this._inheritedStylePropertyStateBox.TabIndex = 0;
			this._inheritedStylePropertyStateBox.TabStop = false;
			// 
			// ColorPickerStylePropertyControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this._panelCommon);
			this.Controls.Add(this._panelTop);
			this.Name = "ColorPickerStylePropertyControl";
			this.Size = new System.Drawing.Size(142, 37);
			this._panelTop.ResumeLayout(false);
			this._panelTop.PerformLayout();
			this._panelCommon.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label _labelPropertyName;
		private C1.Design.ColorPickerControl _colorPickerControl;
		private System.Windows.Forms.Panel _panelTop;
		private System.Windows.Forms.Panel _panelCommon;
		private InheritedStylePropertyStateBox _inheritedStylePropertyStateBox;
	}
}
