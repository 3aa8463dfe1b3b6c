/*
 * Target-properties control whose only child is a collapsible "Strings" group box that fills it.
 * StringsGroupCollapsed reads and writes that box's collapsed state. Loading and saving defer to
 * the base class unchanged.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Base TargetProperties implementation.
	/// </summary>
	public class TargetPropertiesStringsBase : TargetPropertiesBase
	{
		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.gbStrings = new DocToHelpUI.CollapsibleGroupBox();
            this.SuspendLayout();
            // 
            // gbStrings
            // 
            this.gbStrings.AutoSizeParent = true;
            this.gbStrings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbStrings.Location = new System.Drawing.Point(0, 0);
            this.gbStrings.Name = "gbStrings";
            this.gbStrings.Size = new System.Drawing.Size(341, 263);
            this.gbStrings.TabIndex = 0;
            this.gbStrings.TabStop = false;
            this.gbStrings.Text = "Strings";
            // 
            // TargetPropertiesStringsBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbStrings);
            this.Name = "TargetPropertiesStringsBase";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ResumeLayout(false);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Protected, so derived types can reach the group box.
		/// </summary>
		protected CollapsibleGroupBox gbStrings;
		#endregion

		public TargetPropertiesStringsBase()
		{
			InitializeComponent();
			// Set after InitializeComponent, which does not set it.
			this.TabStop = true;
		}

		public override bool StringsGroupCollapsed
		{
			get {return gbStrings.Collapsed;}
			set { gbStrings.Collapsed = value; }
		}

		public override void LoadTargetData()
		{
			base.LoadTargetData();
		}

		public override bool SaveTargetData()
		{
			return base.SaveTargetData();
		}
	}

}
