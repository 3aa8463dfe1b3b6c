/*
 * Edits a theme's body background color and its border and topic margins, with each editor bound
 * to a field of the Globals table of a Data set. The designer binds the controls to a placeholder
 * Data instance. SetBindings then moves each binding that still points at the current set onto the
 * supplied one and remembers that set, so the next call starts from it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace C1.D2H.Gui.Themes
{
	/// <summary>
	/// Summary description for ucOptions.
	/// </summary>
	public class ucOptions : System.Windows.Forms.UserControl, IBindableUserControl
		{
		private System.Windows.Forms.Label lblColorHeader;
		private System.Windows.Forms.CheckBox cbUseColor;
		private PropControls.ColorButton btnColor;
		private Data properties;
		private System.Windows.Forms.Label lblColorSeparator;
		private ColorPanel colorPanel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown nudBorderMargin;
		private System.Windows.Forms.Label lblBorderMargin;
		private System.Windows.Forms.NumericUpDown nudTopicMargin;
		private System.Windows.Forms.Label lblTopicMargin;
		private System.ComponentModel.Container components = null;

		public ucOptions()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Walks the control tree depth first. Each binding whose source is the properties field is
		/// rebuilt with the same property name and member path, such as Globals.TopicMargin.
		/// </summary>
		private void setBindings(Control ctrl, Data Properties)
		{
			Binding b;
			string propName;
			string BMember;
			int i;

			for (int j = 0; j < ctrl.Controls.Count; j++)
			{
				Control c = ctrl.Controls[j];

				//binding
				for (i = c.DataBindings.Count - 1; i >= 0; i--)
				{
					// Counting down lets RemoveAt run without skipping entries, and the
					// replacement is appended past the indexes still to visit.
					b = c.DataBindings[i];
					if (b.DataSource == properties)
					{
						propName = b.PropertyName;
						BMember = b.BindingMemberInfo.BindingMember;
						c.DataBindings.RemoveAt(i);
						c.DataBindings.Add(new Binding(propName, Properties, BMember));
					}
				}

				setBindings(c, Properties);
			}
		}
		public void SetBindings(BindingContext BC, Data Properties)
		{
			// With no Globals row nothing is rebound, and the field keeps the previous set.
			if(Properties.Globals.Count > 0)
			{
				this.BindingContext = BC;
				setBindings(this, Properties);
				// Updated only after the walk, because the walk looks for bindings on the previous
				// set.
				properties = Properties;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblColorHeader = new System.Windows.Forms.Label();
			this.lblColorSeparator = new System.Windows.Forms.Label();
			this.cbUseColor = new System.Windows.Forms.CheckBox();
			this.properties = new Data();
			this.btnColor = new PropControls.ColorButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.nudBorderMargin = new System.Windows.Forms.NumericUpDown();
			this.lblBorderMargin = new System.Windows.Forms.Label();
			this.nudTopicMargin = new System.Windows.Forms.NumericUpDown();
			this.lblTopicMargin = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBorderMargin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTopicMargin)).BeginInit();
			this.SuspendLayout();
			// 
			// lblColorHeader
			// 
			this.lblColorHeader.Location = new System.Drawing.Point(8, 8);
			this.lblColorHeader.Name = "lblColorHeader";
			this.lblColorHeader.Size = new System.Drawing.Size(36, 16);
			this.lblColorHeader.TabIndex = 30;
			this.lblColorHeader.Text = "Color:";
			// 
			// lblColorSeparator
			// 
			this.lblColorSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblColorSeparator.Location = new System.Drawing.Point(64, 16);
			this.lblColorSeparator.Name = "lblColorSeparator";
			this.lblColorSeparator.Size = new System.Drawing.Size(320, 1);
			this.lblColorSeparator.TabIndex = 31;
			// 
			// cbUseColor
			// 
			this.cbUseColor.Checked = true;
			this.cbUseColor.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbUseColor.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "Globals.UseBodyBackgroundColor", true));
			this.cbUseColor.Location = new System.Drawing.Point(24, 32);
			this.cbUseColor.Name = "cbUseColor";
			this.cbUseColor.Size = new System.Drawing.Size(168, 16);
			this.cbUseColor.TabIndex = 1;
			this.cbUseColor.Text = "Body background &color";
			// 
			// properties
			// 
			this.properties.DataSetName = "Data";
			this.properties.Locale = new System.Globalization.CultureInfo("en-US");
			this.properties.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// btnColor
			// 
			this.btnColor.AddTransparent2List = true;
			this.btnColor.Location = new System.Drawing.Point(208, 24);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(176, 24);
			this.btnColor.TabIndex = 2;
			this.btnColor.Text = "window";
			this.btnColor.Value = System.Drawing.SystemColors.Window;
			this.btnColor.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.properties, "Globals.BodyBackgroundColor", true));
			this.btnColor.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.properties, "Globals.UseBodyBackgroundColor", true));
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 32;
			this.label1.Text = "Margins:";
			// 
			// label2
			// 
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Location = new System.Drawing.Point(64, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(320, 1);
			this.label2.TabIndex = 33;
			// 
			// nudBorderMargin
			// 
			this.nudBorderMargin.Location = new System.Drawing.Point(120, 88);
			this.nudBorderMargin.Maximum = new System.Decimal(new int[] {
																																		1000,
																																		0,
																																		0,
																																		0});
			this.nudBorderMargin.Name = "nudBorderMargin";
			this.nudBorderMargin.Size = new System.Drawing.Size(67, 20);
			this.nudBorderMargin.TabIndex = 4;
			this.nudBorderMargin.Tag = "";
			this.nudBorderMargin.ThousandsSeparator = true;
			this.nudBorderMargin.Value = new System.Decimal(new int[] {
																																	1,
																																	0,
																																	0,
																																	0});
			this.nudBorderMargin.Leave += new System.EventHandler(this.nudTopicMargin_Leave);
			this.nudBorderMargin.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.properties, "Globals.BorderMargin", true));
			// 
			// lblBorderMargin
			// 
			this.lblBorderMargin.Location = new System.Drawing.Point(24, 90);
			this.lblBorderMargin.Name = "lblBorderMargin";
			this.lblBorderMargin.Size = new System.Drawing.Size(92, 21);
			this.lblBorderMargin.TabIndex = 3;
			this.lblBorderMargin.Text = "Border &margin:";
			this.lblBorderMargin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nudTopicMargin
			// 
			this.nudTopicMargin.Location = new System.Drawing.Point(120, 120);
			this.nudTopicMargin.Maximum = new System.Decimal(new int[] {
																																	 1000,
																																	 0,
																																	 0,
																																	 0});
			this.nudTopicMargin.Name = "nudTopicMargin";
			this.nudTopicMargin.Size = new System.Drawing.Size(67, 20);
			this.nudTopicMargin.TabIndex = 6;
			this.nudTopicMargin.Tag = "";
			this.nudTopicMargin.ThousandsSeparator = true;
			this.nudTopicMargin.Value = new System.Decimal(new int[] {
																																 1,
																																 0,
																																 0,
																																 0});
			this.nudTopicMargin.Leave += new System.EventHandler(this.nudTopicMargin_Leave);
			this.nudTopicMargin.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.properties, "Globals.TopicMargin", true));
			// 
			// lblTopicMargin
			// 
			this.lblTopicMargin.Location = new System.Drawing.Point(24, 122);
			this.lblTopicMargin.Name = "lblTopicMargin";
			this.lblTopicMargin.Size = new System.Drawing.Size(92, 21);
			this.lblTopicMargin.TabIndex = 5;
			this.lblTopicMargin.Text = "&Topic margin:";
			this.lblTopicMargin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ucOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.nudTopicMargin);
			this.Controls.Add(this.lblTopicMargin);
			this.Controls.Add(this.nudBorderMargin);
			this.Controls.Add(this.lblBorderMargin);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblColorHeader);
			this.Controls.Add(this.lblColorSeparator);
			this.Controls.Add(this.cbUseColor);
			this.Controls.Add(this.btnColor);
			this.Name = "ucOptions";
			this.Size = new System.Drawing.Size(392, 344);
			this.Load += new System.EventHandler(this.ucOptions_Load);
			((System.ComponentModel.ISupportInitialize)(this.properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBorderMargin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTopicMargin)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void ucOptions_Load(object sender, System.EventArgs e)
		{
			colorPanel = new ColorPanel(lblColorHeader, cbUseColor, btnColor);			
		}

		private void nudTopicMargin_Leave(object sender, System.EventArgs e)
		{
			NumericUpDown nud = (NumericUpDown)sender;
			// Both margin boxes share this handler through their Leave events, so the cast expects
			// a NumericUpDown sender.
			nud.Value = nud.Value; // force validation
		}
	}
}
