using System.Drawing;
using System.Windows.Forms;
using DocToHelpUI.Properties;

namespace CSSEditor
{
	partial class CheckBoxStylePropertyControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this._inheritedStylePropertyStateBox = new CSSEditor.InheritedStylePropertyStateBox();
			this._checkBox = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// _inheritedStylePropertyStateBox
			// 
			this._inheritedStylePropertyStateBox.ImageInherited = Resources.StylePropertyInherited;
			this._inheritedStylePropertyStateBox.ImageNone = null;
			this._inheritedStylePropertyStateBox.ImageOverridden = Resources.StylePropertyOverridden;
			this._inheritedStylePropertyStateBox.ImageSpecified = Resources.StylePropertySpecified;
			this._inheritedStylePropertyStateBox.Location = new System.Drawing.Point(0, 0);
			this._inheritedStylePropertyStateBox.Name = "_inheritedStylePropertyStateBox";
			this._inheritedStylePropertyStateBox.ShowStateImage = true;
			this._inheritedStylePropertyStateBox.Size = new System.Drawing.Size(16, 16);
			this._inheritedStylePropertyStateBox.State = CSSEditor.InheritedStylePropertyStateBoxState.None;
			this._inheritedStylePropertyStateBox.TabIndex = 0;
			this._inheritedStylePropertyStateBox.TabStop = false;
			// 
			// _checkBox
			// 
			this._checkBox.AutoCheck = false;
			this._checkBox.AutoSize = true;
			this._checkBox.Location = new System.Drawing.Point(22, 0);
			this._checkBox.Name = "_checkBox";
			this._checkBox.Size = new System.Drawing.Size(80, 17);
			this._checkBox.TabIndex = 1;
			this._checkBox.Text = "checkBox1";
			this._checkBox.UseVisualStyleBackColor = true;
			this._checkBox.CheckStateChanged += new System.EventHandler(_checkBox_CheckedChanged);
			this._checkBox.Click += new System.EventHandler(_checkBox_Click);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			// 
			// CheckBoxStylePropertyControl
			// 
			this.Controls.Add(this._checkBox);
			this.Controls.Add(this._inheritedStylePropertyStateBox);
			this.Name = "CheckBoxStylePropertyControl";
			this.Size = new System.Drawing.Size(112, 16);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private InheritedStylePropertyStateBox _inheritedStylePropertyStateBox;
		private CheckBox _checkBox;
		#endregion
		private bool _displayStateBox;
		private string _propertyStringValue;
		private string _overriddenPropertyStringValue = string.Empty;
	}
}
