/*
 * Settings page for the toolbar, with each control bound to a ToolBar column through the Data
 * field. InitializeComponent binds everything to a placeholder Data. SetBindings then moves those
 * bindings onto the theme's Data, stores it in the field, and listens for row changes so the TOPIC
 * rule is applied to whichever toolbar row is current. The handlers keep dependent controls
 * consistent: the width box and hover colour button follow their check boxes, and disableUse3D
 * clears and locks 3D buttons for the Modern appearance and restores the earlier choice
 * afterwards.
 */
using System;
using System.Windows.Forms;
using PropControls;
using System.Data;

namespace C1.D2H.Gui.Themes
{
    /// <summary>
    /// Toolbar settings page; controls bind to the ToolBar table of a Data set and are rebound to
    /// the live theme in SetBindings.
    /// </summary>
    public class ucToolBarGeneral : UserControl, IBindableUserControl
    {
        private Label layoutHighlightHeader;
        private Label layoutHighlightSeparator;
        private Label layoutHeightCaption;
        private Label layoutWidthCaption;
        private Label layoutSize;
        private Label layoutSizeSeparator;
        private Label layoutAlignmentCaption;
        private Label layoutPositionLabel;
        private Label layoutLocationHeader;
        private Label layoutLocationSeparator;
        private Label layoutAppearance;
        private Label layoutAppearanceSeparator;
        private Label label1;
        private CheckBox cbBorder;
        private Data properties;
        private ComboBox cbAppearance;
        private ComboBox cbPosition;
        private NumericUpDown nudToolbarHeight;
        private NumericUpDown nudButtonWidth;
        private CheckBox cbHighlight;
        private PropControls.ColorButton btnHighlightColor;
        private NumericUpDown nudButtonHeight;
        private CheckBox cbUseFixedButtonWidth;
        private CheckBox cbUse3DButtons;
        /// <summary>
        /// Stays null until SetBindings succeeds; manager_PositionChanged is attached only to a
        /// manager fetched there.
        /// </summary>
        private CurrencyManager manager;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// ID values are what ToolBar.Appearance stores; 1 is the one that turns off 3D buttons in
        /// disableUse3D.
        /// </summary>
        private DataTable getAppearanceDataSource()
        {
            // The combo shows the Name column and writes the ID column into ToolBar.Appearance
            // through its SelectedValue binding.
            return new DataTable("Appearance") { Columns = { { "ID", typeof(int) }, { "Name", typeof(string) } },
                                                 Rows = { { ToolBarConstants.AppearanceClassic, ToolbarAppearanceNames.Classic }, { ToolBarConstants.AppearanceModern, ToolbarAppearanceNames.Modern } } };
        }
        private DataTable getPositionDataSource()
        {
            // ToolBar.Position stores 0 for the top entry and 1 for the bottom entry.
            return new DataTable("Position") { Columns = { { "ID", typeof(int) }, { "Name", typeof(string) } },
                                                                             Rows = { { 0, ToolbarPositionNames.Top }, { 1, ToolbarPositionNames.Bottom } } };
        }
        public ucToolBarGeneral()
        {
            // Data sources are set after InitializeComponent so the SelectedValue bindings made
            // there resolve against these lists.
            InitializeComponent();
            cbAppearance.DisplayMember = "Name";
            cbAppearance.ValueMember = "ID";
            cbAppearance.DataSource = getAppearanceDataSource();
            cbPosition.DisplayMember = "Name";
            cbPosition.ValueMember = "ID";
            cbPosition.DataSource = getPositionDataSource();
        }

        #region private methods
        /// <summary>
        /// Walks the control tree and swaps every binding aimed at the current properties for one
        /// aimed at the new set, keeping property and member names.
        /// </summary>
        private void setBindings(Control ctrl, Data Properties)
        {
            for (var i = 0; i < ctrl.Controls.Count; ++i)
            {
                Control c = ctrl.Controls[i];
                // Iterates backwards because each match is removed and re-added, which would shift
                // forward indices.
                for (int j = c.DataBindings.Count - 1; j >= 0; j--)
                {
                    // Compares with the field, not the parameter, so this must run before the
                    // field is reassigned.
                    if (c.DataBindings[j].DataSource == properties)
                    {
                        string proptyName = c.DataBindings[j].PropertyName;
                        string bindingMemberName = c.DataBindings[j].BindingMemberInfo.BindingMember;
                        c.DataBindings.RemoveAt(j);
                        // The member keeps its "ToolBar.Column" path, so it now resolves against
                        // the ToolBar table of the new set.
                        c.DataBindings.Add(new Binding(proptyName, Properties, bindingMemberName));
                    }
                }
                // Recursion rebinds controls nested inside containers as well as the page's direct
                // children.
                setBindings(c, Properties);
            }
        }
        #endregion

        #region IBindableUserControl Members

        public void SetBindings(BindingContext BC, Data Properties)
        {
            // With no toolbar rows the page keeps its designer data and binds nothing.
            if (Properties.ToolBar.Count > 0)
            {
                // Set before rebinding so that the new bindings and the manager fetched below
                // share BC's current position for the ToolBar list.
                this.BindingContext = BC;
                this.setBindings(this, Properties);
                // Assigned only after setBindings, which still needs the old set to find bindings
                // to replace.
                properties = Properties;
                // Re-applies the 3D rule to the appearance value that the new bindings have just
                // loaded.
                disableUse3D();
                string tableName = properties.ToolBar.TableName;
                // Fetched from the same BindingContext as the controls so position changes follow
                // the shared row.
                this.manager = (CurrencyManager)this.BindingContext[properties, tableName];
                this.manager.PositionChanged += new EventHandler(manager_PositionChanged);
            }
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.properties = new C1.D2H.Gui.Themes.Data();
            this.layoutHighlightHeader = new System.Windows.Forms.Label();
            this.layoutHighlightSeparator = new System.Windows.Forms.Label();
            this.nudToolbarHeight = new System.Windows.Forms.NumericUpDown();
            this.layoutHeightCaption = new System.Windows.Forms.Label();
            this.nudButtonWidth = new System.Windows.Forms.NumericUpDown();
            this.layoutWidthCaption = new System.Windows.Forms.Label();
            this.layoutSize = new System.Windows.Forms.Label();
            this.layoutSizeSeparator = new System.Windows.Forms.Label();
            this.cbHighlight = new System.Windows.Forms.CheckBox();
            this.btnHighlightColor = new PropControls.ColorButton();
            this.cbAppearance = new System.Windows.Forms.ComboBox();
            this.layoutAlignmentCaption = new System.Windows.Forms.Label();
            this.cbPosition = new System.Windows.Forms.ComboBox();
            this.layoutPositionLabel = new System.Windows.Forms.Label();
            this.layoutLocationHeader = new System.Windows.Forms.Label();
            this.layoutLocationSeparator = new System.Windows.Forms.Label();
            this.layoutAppearance = new System.Windows.Forms.Label();
            this.layoutAppearanceSeparator = new System.Windows.Forms.Label();
            this.nudButtonHeight = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.cbBorder = new System.Windows.Forms.CheckBox();
            this.cbUse3DButtons = new System.Windows.Forms.CheckBox();
            this.cbUseFixedButtonWidth = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudToolbarHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudButtonWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudButtonHeight)).BeginInit();
            this.SuspendLayout();
            this.properties.DataSetName = "Data";
            this.properties.Locale = new System.Globalization.CultureInfo("en-US");
            this.properties.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.layoutHighlightHeader.Location = new System.Drawing.Point(8, 280);
            this.layoutHighlightHeader.Name = "layoutHighlightHeader";
            this.layoutHighlightHeader.Size = new System.Drawing.Size(54, 16);
            this.layoutHighlightHeader.TabIndex = 38;
            this.layoutHighlightHeader.Text = "Highlight:";
            this.layoutHighlightSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.layoutHighlightSeparator.Location = new System.Drawing.Point(64, 288);
            this.layoutHighlightSeparator.Name = "layoutHighlightSeparator";
            this.layoutHighlightSeparator.Size = new System.Drawing.Size(312, 1);
            this.layoutHighlightSeparator.TabIndex = 39;
            this.nudToolbarHeight.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.properties, "ToolBar.ToolbarHeight", true));
            this.nudToolbarHeight.Location = new System.Drawing.Point(120, 184);
            this.nudToolbarHeight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudToolbarHeight.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudToolbarHeight.Name = "nudToolbarHeight";
            this.nudToolbarHeight.Size = new System.Drawing.Size(67, 20);
            this.nudToolbarHeight.TabIndex = 8;
            this.nudToolbarHeight.Tag = "";
            this.nudToolbarHeight.ThousandsSeparator = true;
            this.nudToolbarHeight.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudToolbarHeight.Leave += new System.EventHandler(this.nudToolbarHeight_Leave);
            this.layoutHeightCaption.Location = new System.Drawing.Point(24, 186);
            this.layoutHeightCaption.Name = "layoutHeightCaption";
            this.layoutHeightCaption.Size = new System.Drawing.Size(92, 21);
            this.layoutHeightCaption.TabIndex = 7;
            this.layoutHeightCaption.Text = "Toolbar &height:";
            this.layoutHeightCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.nudButtonWidth.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.properties, "ToolBar.ButtonWidth", true));
            this.nudButtonWidth.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.properties, "ToolBar.UseFixedButtonWidth", true));
            this.nudButtonWidth.Location = new System.Drawing.Point(120, 216);
            this.nudButtonWidth.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudButtonWidth.Name = "nudButtonWidth";
            this.nudButtonWidth.Size = new System.Drawing.Size(67, 20);
            this.nudButtonWidth.TabIndex = 10;
            this.nudButtonWidth.Tag = "";
            this.nudButtonWidth.ThousandsSeparator = true;
            this.nudButtonWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudButtonWidth.Leave += new System.EventHandler(this.nudToolbarHeight_Leave);
            this.layoutWidthCaption.Location = new System.Drawing.Point(24, 218);
            this.layoutWidthCaption.Name = "layoutWidthCaption";
            this.layoutWidthCaption.Size = new System.Drawing.Size(92, 21);
            this.layoutWidthCaption.TabIndex = 9;
            this.layoutWidthCaption.Text = "Button &width:";
            this.layoutWidthCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.layoutSize.Location = new System.Drawing.Point(8, 160);
            this.layoutSize.Name = "layoutSize";
            this.layoutSize.Size = new System.Drawing.Size(52, 16);
            this.layoutSize.TabIndex = 30;
            this.layoutSize.Text = "Size:";
            this.layoutSizeSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.layoutSizeSeparator.Location = new System.Drawing.Point(64, 168);
            this.layoutSizeSeparator.Name = "layoutSizeSeparator";
            this.layoutSizeSeparator.Size = new System.Drawing.Size(312, 1);
            this.layoutSizeSeparator.TabIndex = 31;
            this.cbHighlight.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "ToolBar.UseHoverColor", true));
            this.cbHighlight.Location = new System.Drawing.Point(24, 304);
            this.cbHighlight.Name = "cbHighlight";
            this.cbHighlight.Size = new System.Drawing.Size(133, 16);
            this.cbHighlight.TabIndex = 14;
            this.cbHighlight.Text = "Hover &color";
            this.cbHighlight.CheckedChanged += new System.EventHandler(this.cbHighlight_CheckedChanged);
            this.btnHighlightColor.AddTransparent2List = true;
            this.btnHighlightColor.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.properties, "ToolBar.HoverColor", true));
            this.btnHighlightColor.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.properties, "ToolBar.UseHoverColor", true));
            this.btnHighlightColor.Location = new System.Drawing.Point(200, 304);
            this.btnHighlightColor.Name = "btnHighlightColor";
            this.btnHighlightColor.Size = new System.Drawing.Size(176, 24);
            this.btnHighlightColor.TabIndex = 15;
            this.btnHighlightColor.Text = "window";
            this.btnHighlightColor.Value = System.Drawing.SystemColors.Window;
            this.cbAppearance.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.properties, "ToolBar.Appearance", true));
            this.cbAppearance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAppearance.Location = new System.Drawing.Point(120, 77);
            this.cbAppearance.MaxDropDownItems = 3;
            this.cbAppearance.Name = "cbAppearance";
            this.cbAppearance.Size = new System.Drawing.Size(164, 21);
            this.cbAppearance.TabIndex = 4;
            this.cbAppearance.SelectedIndexChanged += new System.EventHandler(this.cbAppearance_SelectedIndexChanged);
            this.cbAppearance.SelectedValueChanged += new System.EventHandler(this.cbAppearance_SelectedValueChanged);
            this.layoutAlignmentCaption.Location = new System.Drawing.Point(24, 80);
            this.layoutAlignmentCaption.Name = "layoutAlignmentCaption";
            this.layoutAlignmentCaption.Size = new System.Drawing.Size(92, 16);
            this.layoutAlignmentCaption.TabIndex = 3;
            this.layoutAlignmentCaption.Text = "&Appearance:";
            this.cbPosition.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.properties, "ToolBar.Position", true));
            this.cbPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPosition.Location = new System.Drawing.Point(120, 24);
            this.cbPosition.MaxDropDownItems = 6;
            this.cbPosition.Name = "cbPosition";
            this.cbPosition.Size = new System.Drawing.Size(164, 21);
            this.cbPosition.TabIndex = 2;
            this.cbPosition.Tag = "Location";
            this.layoutPositionLabel.Location = new System.Drawing.Point(24, 32);
            this.layoutPositionLabel.Name = "layoutPositionLabel";
            this.layoutPositionLabel.Size = new System.Drawing.Size(92, 16);
            this.layoutPositionLabel.TabIndex = 1;
            this.layoutPositionLabel.Text = "&Position:";
            this.layoutLocationHeader.Location = new System.Drawing.Point(8, 8);
            this.layoutLocationHeader.Name = "layoutLocationHeader";
            this.layoutLocationHeader.Size = new System.Drawing.Size(52, 16);
            this.layoutLocationHeader.TabIndex = 21;
            this.layoutLocationHeader.Text = "Location:";
            this.layoutLocationSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.layoutLocationSeparator.Location = new System.Drawing.Point(64, 16);
            this.layoutLocationSeparator.Name = "layoutLocationSeparator";
            this.layoutLocationSeparator.Size = new System.Drawing.Size(312, 1);
            this.layoutLocationSeparator.TabIndex = 22;
            this.layoutAppearance.Location = new System.Drawing.Point(8, 56);
            this.layoutAppearance.Name = "layoutAppearance";
            this.layoutAppearance.Size = new System.Drawing.Size(68, 16);
            this.layoutAppearance.TabIndex = 25;
            this.layoutAppearance.Text = "Appearance:";
            this.layoutAppearanceSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.layoutAppearanceSeparator.Location = new System.Drawing.Point(64, 64);
            this.layoutAppearanceSeparator.Name = "layoutAppearanceSeparator";
            this.layoutAppearanceSeparator.Size = new System.Drawing.Size(312, 1);
            this.layoutAppearanceSeparator.TabIndex = 26;
            this.nudButtonHeight.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.properties, "ToolBar.ButtonHeight", true));
            this.nudButtonHeight.Location = new System.Drawing.Point(120, 248);
            this.nudButtonHeight.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudButtonHeight.Minimum = new decimal(new int[] { 6, 0, 0, 0 });
            this.nudButtonHeight.Name = "nudButtonHeight";
            this.nudButtonHeight.Size = new System.Drawing.Size(67, 20);
            this.nudButtonHeight.TabIndex = 13;
            this.nudButtonHeight.Tag = "";
            this.nudButtonHeight.ThousandsSeparator = true;
            this.nudButtonHeight.Value = new decimal(new int[] { 6, 0, 0, 0 });
            this.nudButtonHeight.Leave += new System.EventHandler(this.nudToolbarHeight_Leave);
            this.label1.Location = new System.Drawing.Point(24, 250);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 21);
            this.label1.TabIndex = 12;
            this.label1.Text = "Button h&eight:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cbBorder.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "ToolBar.Border", true));
            this.cbBorder.Location = new System.Drawing.Point(24, 112);
            this.cbBorder.Name = "cbBorder";
            this.cbBorder.Size = new System.Drawing.Size(133, 16);
            this.cbBorder.TabIndex = 5;
            this.cbBorder.Text = "&Border";
            this.cbUse3DButtons.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "ToolBar.Use3DButtons", true));
            this.cbUse3DButtons.Location = new System.Drawing.Point(24, 136);
            this.cbUse3DButtons.Name = "cbUse3DButtons";
            this.cbUse3DButtons.Size = new System.Drawing.Size(256, 16);
            this.cbUse3DButtons.TabIndex = 6;
            this.cbUse3DButtons.Text = "&Three-dimensional buttons";
            this.cbUseFixedButtonWidth.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.properties, "ToolBar.UseFixedButtonWidth", true));
            this.cbUseFixedButtonWidth.Location = new System.Drawing.Point(200, 216);
            this.cbUseFixedButtonWidth.Name = "cbUseFixedButtonWidth";
            this.cbUseFixedButtonWidth.Size = new System.Drawing.Size(112, 20);
            this.cbUseFixedButtonWidth.TabIndex = 11;
            this.cbUseFixedButtonWidth.Text = "&Fixed button width";
            this.cbUseFixedButtonWidth.CheckedChanged += new System.EventHandler(this.cbUseFixedButtonWidth_CheckedChanged);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbUseFixedButtonWidth);
            this.Controls.Add(this.cbUse3DButtons);
            this.Controls.Add(this.cbBorder);
            this.Controls.Add(this.nudButtonHeight);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.layoutHighlightHeader);
            this.Controls.Add(this.layoutHighlightSeparator);
            this.Controls.Add(this.nudToolbarHeight);
            this.Controls.Add(this.layoutHeightCaption);
            this.Controls.Add(this.nudButtonWidth);
            this.Controls.Add(this.layoutWidthCaption);
            this.Controls.Add(this.layoutSize);
            this.Controls.Add(this.layoutSizeSeparator);
            this.Controls.Add(this.cbHighlight);
            this.Controls.Add(this.btnHighlightColor);
            this.Controls.Add(this.cbAppearance);
            this.Controls.Add(this.layoutAlignmentCaption);
            this.Controls.Add(this.cbPosition);
            this.Controls.Add(this.layoutPositionLabel);
            this.Controls.Add(this.layoutLocationHeader);
            this.Controls.Add(this.layoutLocationSeparator);
            this.Controls.Add(this.layoutAppearance);
            this.Controls.Add(this.layoutAppearanceSeparator);
            this.Name = "ucToolBarGeneral";
            this.Size = new System.Drawing.Size(384, 344);
            this.Load += new System.EventHandler(this.ucToolBarGeneral_Load);
            ((System.ComponentModel.ISupportInitialize)(this.properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudToolbarHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudButtonWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudButtonHeight)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Some event handlers
        private void ucToolBarGeneral_Load(object sender, System.EventArgs e)
        {
            // By Load the combo has its data source and bound value, so the 3D rule is applied to
            // the state the page opens with.
            disableUse3D();
        }

        private void cbHighlight_CheckedChanged(object sender, System.EventArgs e)
        {
            // Mirrors the Enabled binding to UseHoverColor at once when the box is clicked,
            // without waiting for the bound value to be written back.
            btnHighlightColor.Enabled = cbHighlight.Checked;
        }
        private void cbUseFixedButtonWidth_CheckedChanged(object sender, System.EventArgs e)
        {
            nudButtonWidth.Enabled = cbUseFixedButtonWidth.Checked;
            // Unchecking stores the width in Tag and writes 0; checking again restores it, but
            // only if a width was stored.
            if (cbUseFixedButtonWidth.Checked == false)
            {
                // Example: a width of 24 is unchecked, so Tag becomes 24 and Value becomes 0;
                // checking again restores 24. Tag starts as "" from the designer, so checking
                // before any uncheck leaves Value unchanged.
                nudButtonWidth.Tag = nudButtonWidth.Value;
                nudButtonWidth.Value = 0;
            }
            else
            {
                if (nudButtonWidth.Tag is Decimal)
                    nudButtonWidth.Value = (Decimal)nudButtonWidth.Tag;
            }

        }

        private void nudToolbarHeight_Leave(object sender, System.EventArgs e)
        {
            //fix value after leave - if text was changed but ValueChanged hasn't fired
            NumericUpDown nud = (NumericUpDown)sender;
            // Reassigning forces the typed text to be parsed and pushed through the binding.
            nud.Value = nud.Value;
        }
        #endregion

        private void disableUse3D()
        {
            // SelectedValue is null before the data source is set, so nothing happens then.
            if (cbAppearance.SelectedValue != null)
            {
                // Without wasEnabled, a second disabling pass would overwrite the saved choice
                // with the forced false.
                bool wasEnabled = cbUse3DButtons.Enabled;
                cbUse3DButtons.Enabled = ((int)cbAppearance.SelectedValue != ToolBarConstants.AppearanceModern);
                if (cbUse3DButtons.Enabled == false)
                {
                    // Remembers the user's choice so switching back to a 3D-capable appearance
                    // restores it.
                    if (wasEnabled)
                        cbUse3DButtons.Tag = cbUse3DButtons.Checked;
                    cbUse3DButtons.Checked = false;
                }
                else
                {
                    // Tag holds a bool only after a disable, so the first time the box is enabled
                    // it keeps the value loaded from the data.
                    if (cbUse3DButtons.Tag is bool)
                        cbUse3DButtons.Checked = (bool)cbUse3DButtons.Tag;
                }
            }
        }

        private void cbAppearance_SelectedValueChanged(object sender, EventArgs e)
        {
            // Both selection events run the same check, and a second call changes nothing because
            // the result depends only on the current value.
            disableUse3D();
        }

        private void cbAppearance_SelectedIndexChanged(object sender, EventArgs e)
        {
            disableUse3D();
        }

        private void manager_PositionChanged(object sender, EventArgs e)
        {
            // A position of -1 means no row is current, for example when the list is empty.
            if (this.manager.Position != -1)
            {
                // The row named TOPIC is forced to appearance 0 in both the combo and the data,
                // and the combo is locked for it.
                string name = properties.ToolBar[this.manager.Position].Name.ToUpper();
                if (name == "TOPIC")
                {
                    cbAppearance.SelectedValue = (int)0;
                    // Also written to the row itself, so the stored appearance is 0 even if the
                    // combo's binding has not pushed its value yet.
                    this.properties.ToolBar[this.manager.Position].Appearance = (int)0;
                    cbAppearance.Enabled = false;
                }
                else
                    cbAppearance.Enabled = true;
            }
        }
    }
}
