namespace CSSEditor
{
	partial class StateBoxStylePropertyEditor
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
			this._inheritedStylePropertyStateBox = new CSSEditor.InheritedStylePropertyStateBox();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// _inheritedStylePropertyStateBox
			// 
			this._inheritedStylePropertyStateBox.ImageInherited = DocToHelpUI.Properties.Resources.StylePropertyInherited;
			this._inheritedStylePropertyStateBox.ImageNone = null;
			this._inheritedStylePropertyStateBox.ImageOverridden = DocToHelpUI.Properties.Resources.StylePropertyOverridden;
			this._inheritedStylePropertyStateBox.ImageSpecified = DocToHelpUI.Properties.Resources.StylePropertySpecified;
			this._inheritedStylePropertyStateBox.Location = new System.Drawing.Point(0, 0);
			this._inheritedStylePropertyStateBox.Name = "_inheritedStylePropertyStateBox";
			this._inheritedStylePropertyStateBox.Size = new System.Drawing.Size(16, 16);
			this._inheritedStylePropertyStateBox.State = CSSEditor.InheritedStylePropertyStateBoxState.None;
			this._inheritedStylePropertyStateBox.TabIndex = 0;
			this._inheritedStylePropertyStateBox.TabStop = false;
			// 
			// StateBoxStylePropertyEditor
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoSize = true;
			this.Controls.Add(this._inheritedStylePropertyStateBox);
			this.Name = "StateBoxStylePropertyEditor";
			this.Size = new System.Drawing.Size(19, 19);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private InheritedStylePropertyStateBox _inheritedStylePropertyStateBox;
	}
}
