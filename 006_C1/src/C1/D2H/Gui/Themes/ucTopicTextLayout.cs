/*
 * Edits a theme's topic text layout: whether margins are added to the HTML source, whether the
 * topic title is combined with the toolbar and where, and whether the toolbar sits in a
 * nonscrolling area. Every editor is bound to the first TopicTextLayout row of a Data set.
 * SetBindings hides the appearance and behavior editors when that row is missing or incomplete. It
 * then moves the remaining bindings from the last bound set to the given one.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace C1.D2H.Gui.Themes
{
	/// <summary>
	/// Summary description for ucTopicTextLayout.
	/// </summary>
	public class ucTopicTextLayout : System.Windows.Forms.UserControl, IBindableUserControl
		{
		private System.Windows.Forms.ComboBox cbTopicTextPosition;
		private System.Windows.Forms.CheckBox cbTopicTextIncludeTitle;
		private System.Windows.Forms.CheckBox cbTopicTextNonscrolling;
		private System.Windows.Forms.Label lblIndentationNote;
		private System.Windows.Forms.CheckBox chbUseIndent;
		private System.Windows.Forms.Label lblIndentation;
		private System.Windows.Forms.Label label10;
		private Data properties;
		private System.Windows.Forms.Label lblAppearance;
		private System.Windows.Forms.Label lblAppearanceBevel;
		private System.Windows.Forms.Label lblBehavior;
		private System.Windows.Forms.Label lblTopicPosition;
		private System.Windows.Forms.Label lblBehaviorBevel;
		private System.ComponentModel.Container components = null;

		public ucTopicTextLayout()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set after InitializeComponent. With ValueMember ID, the SelectedValue binding on
			// Position reads and writes the integer IDs 0 and 1 from the table built below.
			cbTopicTextPosition.DataSource = getPositionDataSource();
			cbTopicTextPosition.DisplayMember = @"Name";
			cbTopicTextPosition.ValueMember = @"ID";
		}
		private DataTable getPositionDataSource()
		{
			DataTable dt = new DataTable(@"Position");
			dt.Columns.Add(@"ID", typeof(int));
			dt.Columns.Add(@"Name", typeof(string));

			dt.Rows.Add(new object[] { 0, ToolbarPositionNames.Top });
			dt.Rows.Add(new object[] { 1, ToolbarPositionNames.Bottom });
			
			return dt;
		}

		private void setBindings(Control ctrl, Data Properties)
		{
			Binding b;
			string propName;
			string BMember;
			int i;

			for (int j = 0; j < ctrl.Controls.Count; j++)
			{
				Control c = ctrl.Controls[j];
				if(c is ComboBox)
				{
					ComboBox cb = (ComboBox)c; 
					// A combo whose list is a table of the old set is pointed at the table with
					// the same index in the new set. The position combo's list belongs to no set,
					// so it matches nothing and keeps its items.
					for(i = 0; i < properties.Tables.Count; i++)
					{
						if(cb.DataSource == properties.Tables[i])
						{
							cb.DataSource = Properties.Tables[i];
							break;
						}
					}
				}
				//binding
				for (i = c.DataBindings.Count - 1; i >= 0; i--)
				{
					// Walking downward lets RemoveAt proceed without skipping entries, and each
					// replacement lands past the indexes still to visit.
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
			// A missing row, or a null Nonscrolling or Position, hides the appearance and behavior
			// editors and clears their bindings so they are not rebound. lblTopicPosition is
			// hidden but keeps its Enabled binding. With no row at all the method returns, so
			// chbUseIndent and the properties field stay on the previous set.
			if(
				Properties.TopicTextLayout.Count == 0 ||
				Properties.TopicTextLayout[0].IsNonscrollingNull() ||
				Properties.TopicTextLayout[0].IsPositionNull()
				)
			{
				this.lblAppearance.Visible = false;
				this.lblAppearanceBevel.Visible = false;
				this.lblBehavior.Visible = false;
				this.lblBehaviorBevel.Visible = false;
				this.cbTopicTextPosition.DataBindings.Clear();
				this.cbTopicTextNonscrolling.Visible = false;
				this.cbTopicTextPosition.Visible = false;
				this.cbTopicTextIncludeTitle.Visible = false;
				this.lblTopicPosition.Visible = false;
				this.cbTopicTextNonscrolling.DataBindings.Clear();
				this.cbTopicTextIncludeTitle.DataBindings.Clear();
				if(Properties.TopicTextLayout.Count == 0)
					return;
			}

			this.BindingContext = BC;
			setBindings(this		, Properties);
			// Assigned after the walk, which matches bindings against the previous set.
			properties		= Properties;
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
            this.cbTopicTextPosition = new System.Windows.Forms.ComboBox();
            this.properties = new Data();
            this.lblAppearance = new System.Windows.Forms.Label();
            this.lblAppearanceBevel = new System.Windows.Forms.Label();
            this.cbTopicTextIncludeTitle = new System.Windows.Forms.CheckBox();
            this.lblBehavior = new System.Windows.Forms.Label();
            this.cbTopicTextNonscrolling = new System.Windows.Forms.CheckBox();
            this.lblIndentationNote = new System.Windows.Forms.Label();
            this.chbUseIndent = new System.Windows.Forms.CheckBox();
            this.lblIndentation = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblTopicPosition = new System.Windows.Forms.Label();
            this.lblBehaviorBevel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cbTopicTextPosition
            // 
            this.cbTopicTextPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTopicTextPosition.Location = new System.Drawing.Point(128, 164);
            this.cbTopicTextPosition.Name = "cbTopicTextPosition";
            this.cbTopicTextPosition.Size = new System.Drawing.Size(121, 21);
            this.cbTopicTextPosition.TabIndex = 4;
            this.cbTopicTextPosition.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.properties, "TopicTextLayout.Position", true));
            this.cbTopicTextPosition.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.properties, "TopicTextLayout.IncludeTitle", true));
            // 
            // properties
            // 
            this.properties.DataSetName = "Data";
            this.properties.Locale = new System.Globalization.CultureInfo("en-US");
            this.properties.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // lblAppearance
            // 
            this.lblAppearance.AutoSize = true;
            this.lblAppearance.Location = new System.Drawing.Point(8, 112);
            this.lblAppearance.Name = "lblAppearance";
            this.lblAppearance.Size = new System.Drawing.Size(68, 13);
            this.lblAppearance.TabIndex = 40;
            this.lblAppearance.Text = "Appearance:";
            // 
            // lblAppearanceBevel
            // 
            this.lblAppearanceBevel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAppearanceBevel.Location = new System.Drawing.Point(88, 120);
            this.lblAppearanceBevel.Name = "lblAppearanceBevel";
            this.lblAppearanceBevel.Size = new System.Drawing.Size(288, 1);
            this.lblAppearanceBevel.TabIndex = 41;
            // 
            // cbTopicTextIncludeTitle
            // 
            this.cbTopicTextIncludeTitle.Location = new System.Drawing.Point(24, 136);
            this.cbTopicTextIncludeTitle.Name = "cbTopicTextIncludeTitle";
            this.cbTopicTextIncludeTitle.Size = new System.Drawing.Size(232, 16);
            this.cbTopicTextIncludeTitle.TabIndex = 2;
            this.cbTopicTextIncludeTitle.Text = "&Combine topic title with toolbar";
            this.cbTopicTextIncludeTitle.CheckedChanged += new System.EventHandler(this.cbTopicTextIncludeTitle_CheckedChanged);
            this.cbTopicTextIncludeTitle.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "TopicTextLayout.IncludeTitle", true));
            // 
            // lblBehavior
            // 
            this.lblBehavior.Location = new System.Drawing.Point(8, 192);
            this.lblBehavior.Name = "lblBehavior";
            this.lblBehavior.Size = new System.Drawing.Size(52, 16);
            this.lblBehavior.TabIndex = 37;
            this.lblBehavior.Text = "Behavior:";
            // 
            // cbTopicTextNonscrolling
            // 
            this.cbTopicTextNonscrolling.Location = new System.Drawing.Point(24, 216);
            this.cbTopicTextNonscrolling.Name = "cbTopicTextNonscrolling";
            this.cbTopicTextNonscrolling.Size = new System.Drawing.Size(216, 16);
            this.cbTopicTextNonscrolling.TabIndex = 5;
            this.cbTopicTextNonscrolling.Text = "Toolbar in &nonscrolling area";
            this.cbTopicTextNonscrolling.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "TopicTextLayout.Nonscrolling", true));
            // 
            // lblIndentationNote
            // 
            this.lblIndentationNote.Location = new System.Drawing.Point(24, 72);
            this.lblIndentationNote.Name = "lblIndentationNote";
            this.lblIndentationNote.Size = new System.Drawing.Size(352, 40);
            this.lblIndentationNote.TabIndex = 35;
            this.lblIndentationNote.Text = "If you have margins (padding) defined in your source HTML and don\'t want this the" +
    "me to add its own padding, uncheck this check box.";
            // 
            // chbUseIndent
            // 
            this.chbUseIndent.Location = new System.Drawing.Point(24, 40);
            this.chbUseIndent.Name = "chbUseIndent";
            this.chbUseIndent.Size = new System.Drawing.Size(200, 20);
            this.chbUseIndent.TabIndex = 1;
            this.chbUseIndent.Text = "Add &margins to the HTML source";
            this.chbUseIndent.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "TopicTextLayout.ShowIndent", true));
            // 
            // lblIndentation
            // 
            this.lblIndentation.Location = new System.Drawing.Point(8, 8);
            this.lblIndentation.Name = "lblIndentation";
            this.lblIndentation.Size = new System.Drawing.Size(44, 16);
            this.lblIndentation.TabIndex = 32;
            this.lblIndentation.Text = "Margins:";
            // 
            // label10
            // 
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label10.Location = new System.Drawing.Point(56, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(320, 1);
            this.label10.TabIndex = 33;
            // 
            // lblTopicPosition
            // 
            this.lblTopicPosition.Location = new System.Drawing.Point(24, 168);
            this.lblTopicPosition.Name = "lblTopicPosition";
            this.lblTopicPosition.Size = new System.Drawing.Size(100, 23);
            this.lblTopicPosition.TabIndex = 3;
            this.lblTopicPosition.Text = "Topic title &position:";
            this.lblTopicPosition.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.properties, "TopicTextLayout.IncludeTitle", true));
            // 
            // lblBehaviorBevel
            // 
            this.lblBehaviorBevel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBehaviorBevel.Location = new System.Drawing.Point(88, 200);
            this.lblBehaviorBevel.Name = "lblBehaviorBevel";
            this.lblBehaviorBevel.Size = new System.Drawing.Size(288, 1);
            this.lblBehaviorBevel.TabIndex = 44;
            // 
            // ucTopicTextLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblBehaviorBevel);
            this.Controls.Add(this.cbTopicTextPosition);
            this.Controls.Add(this.lblAppearance);
            this.Controls.Add(this.lblAppearanceBevel);
            this.Controls.Add(this.cbTopicTextIncludeTitle);
            this.Controls.Add(this.lblBehavior);
            this.Controls.Add(this.cbTopicTextNonscrolling);
            this.Controls.Add(this.lblIndentationNote);
            this.Controls.Add(this.chbUseIndent);
            this.Controls.Add(this.lblIndentation);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblTopicPosition);
            this.Name = "ucTopicTextLayout";
            this.Size = new System.Drawing.Size(384, 264);
            ((System.ComponentModel.ISupportInitialize)(this.properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
		private void cbTopicTextIncludeTitle_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps the enabled state of the position combo and its label in step with the
			// checkbox, even after SetBindings has cleared the combo's Enabled binding.
			this.cbTopicTextPosition.Enabled = this.cbTopicTextIncludeTitle.Checked;
			this.lblTopicPosition.Enabled = this.cbTopicTextIncludeTitle.Checked;
		}
	}
}
