namespace DocToHelpUI
{
    partial class TargetPropertiesJavaHelp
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this._chkIgnoreFontSizes = new System.Windows.Forms.CheckBox();
            this._udScaleFontSizes = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this._chkIgnoreFontNames = new System.Windows.Forms.CheckBox();
            this._chkShowExpandText = new System.Windows.Forms.CheckBox();
            this._propsBasic = new DocToHelpUI.TargetPropertiesBasic();
            this.groupBox2 = new DocToHelpUI.CollapsibleGroupBox();
            this._chkGenerateXHTML = new System.Windows.Forms.CheckBox();
            this._cmbScaleGraphics = new System.Windows.Forms.ComboBox();
            this._cmbColorReduction = new System.Windows.Forms.ComboBox();
            this._cmbImageFormat = new System.Windows.Forms.ComboBox();
            this._chkShowDropdownText = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this._chkGenerateCss = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this._txtCaption = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.gbAppearance = new DocToHelpUI.TargetPropertiesAppearance();
            this.gbStrings = new DocToHelpUI.TargetPropertiesJavaHelpStrings();
            this.gbRelatedLinks = new DocToHelpUI.TargetPropertiesRelatedLinks();
            this._propLocalization = new DocToHelpUI.TargetPropertiesLocalization();
            ((System.ComponentModel.ISupportInitialize)(this._udScaleFontSizes)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _chkIgnoreFontSizes
            // 
            this._chkIgnoreFontSizes.AutoSize = true;
            this._chkIgnoreFontSizes.Location = new System.Drawing.Point(48, 161);
            this._chkIgnoreFontSizes.Name = "_chkIgnoreFontSizes";
            this._chkIgnoreFontSizes.Size = new System.Drawing.Size(103, 17);
            this._chkIgnoreFontSizes.TabIndex = 10;
            this._chkIgnoreFontSizes.Text = "Ignore font sizes";
            this._chkIgnoreFontSizes.UseVisualStyleBackColor = true;
            // 
            // _udScaleFontSizes
            // 
            this._udScaleFontSizes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._udScaleFontSizes.DecimalPlaces = 2;
            this._udScaleFontSizes.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._udScaleFontSizes.Location = new System.Drawing.Point(133, 126);
            this._udScaleFontSizes.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this._udScaleFontSizes.Name = "_udScaleFontSizes";
            this._udScaleFontSizes.Size = new System.Drawing.Size(195, 20);
            this._udScaleFontSizes.TabIndex = 9;
            this._udScaleFontSizes.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._udScaleFontSizes.Validating += new System.ComponentModel.CancelEventHandler(this._udScaleFontSizes_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 128);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Scale font sizes:";
            // 
            // _chkIgnoreFontNames
            // 
            this._chkIgnoreFontNames.AutoSize = true;
            this._chkIgnoreFontNames.Location = new System.Drawing.Point(48, 184);
            this._chkIgnoreFontNames.Name = "_chkIgnoreFontNames";
            this._chkIgnoreFontNames.Size = new System.Drawing.Size(111, 17);
            this._chkIgnoreFontNames.TabIndex = 11;
            this._chkIgnoreFontNames.Text = "Ignore font names";
            this._chkIgnoreFontNames.UseVisualStyleBackColor = true;
            // 
            // _chkShowExpandText
            // 
            this._chkShowExpandText.AutoSize = true;
            this._chkShowExpandText.Location = new System.Drawing.Point(202, 161);
            this._chkShowExpandText.Name = "_chkShowExpandText";
            this._chkShowExpandText.Size = new System.Drawing.Size(125, 17);
            this._chkShowExpandText.TabIndex = 13;
            this._chkShowExpandText.Text = "Show expanding text";
            this._chkShowExpandText.UseVisualStyleBackColor = true;
            // 
            // _propsBasic
            // 
            this._propsBasic.AutoScroll = true;
            this._propsBasic.Dock = System.Windows.Forms.DockStyle.Top;
            this._propsBasic.Location = new System.Drawing.Point(5, 5);
            this._propsBasic.Margin = new System.Windows.Forms.Padding(0);
            this._propsBasic.Name = "_propsBasic";
            this._propsBasic.Size = new System.Drawing.Size(333, 208);
            this._propsBasic.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._chkGenerateXHTML);
            this.groupBox2.Controls.Add(this._cmbScaleGraphics);
            this.groupBox2.Controls.Add(this._cmbColorReduction);
            this.groupBox2.Controls.Add(this._udScaleFontSizes);
            this.groupBox2.Controls.Add(this._cmbImageFormat);
            this.groupBox2.Controls.Add(this._chkShowDropdownText);
            this.groupBox2.Controls.Add(this._chkShowExpandText);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this._chkIgnoreFontNames);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this._chkIgnoreFontSizes);
            this.groupBox2.Controls.Add(this._chkGenerateCss);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this._txtCaption);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(5, 422);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(333, 233);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Advanced";
            // 
            // _chkGenerateXHTML
            // 
            this._chkGenerateXHTML.AutoSize = true;
            this._chkGenerateXHTML.Location = new System.Drawing.Point(202, 207);
            this._chkGenerateXHTML.Name = "_chkGenerateXHTML";
            this._chkGenerateXHTML.Size = new System.Drawing.Size(110, 17);
            this._chkGenerateXHTML.TabIndex = 23;
            this._chkGenerateXHTML.Text = "Generate XHTML";
            this._chkGenerateXHTML.UseVisualStyleBackColor = true;
            // 
            // _cmbScaleGraphics
            // 
            this._cmbScaleGraphics.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbScaleGraphics.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbScaleGraphics.FormattingEnabled = true;
            this._cmbScaleGraphics.Items.AddRange(new object[] {
            "Do not scale graphics",
            "Scale in target",
            "Scale in build"});
            this._cmbScaleGraphics.Location = new System.Drawing.Point(133, 99);
            this._cmbScaleGraphics.Name = "_cmbScaleGraphics";
            this._cmbScaleGraphics.Size = new System.Drawing.Size(194, 21);
            this._cmbScaleGraphics.TabIndex = 7;
            // 
            // _cmbColorReduction
            // 
            this._cmbColorReduction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbColorReduction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbColorReduction.FormattingEnabled = true;
            this._cmbColorReduction.Items.AddRange(new object[] {
            "Keep original color format",
            "Reduce to 16 colors",
            "Reduce to 256 colors"});
            this._cmbColorReduction.Location = new System.Drawing.Point(133, 45);
            this._cmbColorReduction.Name = "_cmbColorReduction";
            this._cmbColorReduction.Size = new System.Drawing.Size(194, 21);
            this._cmbColorReduction.TabIndex = 3;
            // 
            // _cmbImageFormat
            // 
            this._cmbImageFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbImageFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbImageFormat.FormattingEnabled = true;
            this._cmbImageFormat.Items.AddRange(new object[] {
            "Original format",
            "JPG always",
            "JPG if transformed",
            "PNG always",
            "PNG if transformed"});
            this._cmbImageFormat.Location = new System.Drawing.Point(133, 72);
            this._cmbImageFormat.Name = "_cmbImageFormat";
            this._cmbImageFormat.Size = new System.Drawing.Size(194, 21);
            this._cmbImageFormat.TabIndex = 5;
            // 
            // _chkShowDropdownText
            // 
            this._chkShowDropdownText.AutoSize = true;
            this._chkShowDropdownText.Location = new System.Drawing.Point(202, 184);
            this._chkShowDropdownText.Name = "_chkShowDropdownText";
            this._chkShowDropdownText.Size = new System.Drawing.Size(123, 17);
            this._chkShowDropdownText.TabIndex = 14;
            this._chkShowDropdownText.Text = "Show dropdown text";
            this._chkShowDropdownText.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 102);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Graphics scaling:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "Color reduction:";
            // 
            // _chkGenerateCss
            // 
            this._chkGenerateCss.AutoSize = true;
            this._chkGenerateCss.Location = new System.Drawing.Point(48, 207);
            this._chkGenerateCss.Name = "_chkGenerateCss";
            this._chkGenerateCss.Size = new System.Drawing.Size(95, 17);
            this._chkGenerateCss.TabIndex = 12;
            this._chkGenerateCss.Text = "Overwrite CSS";
            this._chkGenerateCss.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Image format:";
            // 
            // _txtCaption
            // 
            this._txtCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._txtCaption.Location = new System.Drawing.Point(133, 19);
            this._txtCaption.MaxLength = 255;
            this._txtCaption.Name = "_txtCaption";
            this._txtCaption.Size = new System.Drawing.Size(194, 20);
            this._txtCaption.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(17, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Caption:";
            // 
            // gbAppearance
            // 
            this.gbAppearance.AutoScroll = true;
            this.gbAppearance.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbAppearance.Location = new System.Drawing.Point(5, 316);
            this.gbAppearance.Name = "gbAppearance";
            this.gbAppearance.Size = new System.Drawing.Size(333, 106);
            this.gbAppearance.TabIndex = 2;
            // 
            // gbStrings
            // 
            this.gbStrings.AutoScroll = true;
            this.gbStrings.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbStrings.Location = new System.Drawing.Point(5, 776);
            this.gbStrings.Name = "gbStrings";
            this.gbStrings.Size = new System.Drawing.Size(333, 308);
            this.gbStrings.TabIndex = 5;
            // 
            // gbRelatedLinks
            // 
            this.gbRelatedLinks.AutoScroll = true;
            this.gbRelatedLinks.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbRelatedLinks.Location = new System.Drawing.Point(5, 655);
            this.gbRelatedLinks.Name = "gbRelatedLinks";
            this.gbRelatedLinks.Size = new System.Drawing.Size(333, 121);
            this.gbRelatedLinks.TabIndex = 4;
            // 
            // _propLocalization
            // 
            this._propLocalization.AutoScroll = true;
            this._propLocalization.Dock = System.Windows.Forms.DockStyle.Top;
            this._propLocalization.Location = new System.Drawing.Point(5, 213);
            this._propLocalization.Margin = new System.Windows.Forms.Padding(0);
            this._propLocalization.Name = "_propLocalization";
            this._propLocalization.Size = new System.Drawing.Size(333, 103);
            this._propLocalization.TabIndex = 1;
            // 
            // TargetPropertiesJavaHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbStrings);
            this.Controls.Add(this.gbRelatedLinks);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbAppearance);
            this.Controls.Add(this._propLocalization);
            this.Controls.Add(this._propsBasic);
            this.Name = "TargetPropertiesJavaHelp";
            this.Size = new System.Drawing.Size(343, 1086);
            ((System.ComponentModel.ISupportInitialize)(this._udScaleFontSizes)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox _chkIgnoreFontSizes;
        private System.Windows.Forms.NumericUpDown _udScaleFontSizes;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox _chkIgnoreFontNames;
        private System.Windows.Forms.CheckBox _chkShowExpandText;
        private TargetPropertiesBasic _propsBasic;
        private CollapsibleGroupBox groupBox2;
        private System.Windows.Forms.ComboBox _cmbScaleGraphics;
        private System.Windows.Forms.ComboBox _cmbColorReduction;
        private System.Windows.Forms.ComboBox _cmbImageFormat;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox _chkGenerateCss;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox _txtCaption;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox _chkShowDropdownText;
        private TargetPropertiesAppearance gbAppearance;
        private TargetPropertiesJavaHelpStrings gbStrings;
        private TargetPropertiesRelatedLinks gbRelatedLinks;
        private System.Windows.Forms.CheckBox _chkGenerateXHTML;
        private TargetPropertiesLocalization _propLocalization;
    }
}
