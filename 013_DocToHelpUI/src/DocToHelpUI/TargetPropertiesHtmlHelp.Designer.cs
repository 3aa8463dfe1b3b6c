using System.Windows.Forms;

namespace DocToHelpUI
{
    partial class TargetPropertiesHtmlHelp
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox _chkBinaryIndex;
        private System.Windows.Forms.CheckBox _chkBinaryToc;
        private DocToHelpUI.D2HWindowComboBox _cmbDefaultWindow;
        private System.Windows.Forms.CheckBox _chkSkipGlosssary;
        private System.Windows.Forms.Label label6;
        private DocToHelpUI.TargetPropertiesBasic _propsBasic;
        private DocToHelpUI.CollapsibleGroupBox groupBox2;
        private System.Windows.Forms.ComboBox _cmbScaleGraphics;
        private System.Windows.Forms.ComboBox _cmbColorReduction;
        private System.Windows.Forms.ComboBox _cmbImageFormat;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox _chkGenerateCss;
        private System.Windows.Forms.CheckBox _chkScaleWithFont;
        private System.Windows.Forms.Label label5;
        private DocToHelpUI.TargetPropertiesNaturalSearch _propsNaturalSearch;
        private DocToHelpUI.TargetPropertiesAppearance gbAppearance;
        private TargetPropertiesHtmlHelpStrings gbStrings;
        private TargetPropertiesRelatedLinks gbRelatedLinks;
        private System.Windows.Forms.ComboBox _cmbTopicListType;
        private System.Windows.Forms.Label lblTopicListType;
        private System.Windows.Forms.CheckBox _chkGenerateXHTML;
        private TargetPropertiesLocalization _propLocalization;

        #region Component Designer generated code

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

        private void InitializeComponent()
        {
            this._chkBinaryIndex = new System.Windows.Forms.CheckBox();
            this._chkBinaryToc = new System.Windows.Forms.CheckBox();
            this._cmbDefaultWindow = new D2HWindowComboBox();
            this._chkSkipGlosssary = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this._propsBasic = new DocToHelpUI.TargetPropertiesBasic();
            this.groupBox2 = new DocToHelpUI.CollapsibleGroupBox();
            this._chkGenerateXHTML = new System.Windows.Forms.CheckBox();
            this._cmbTopicListType = new System.Windows.Forms.ComboBox();
            this.lblTopicListType = new System.Windows.Forms.Label();
            this._cmbScaleGraphics = new System.Windows.Forms.ComboBox();
            this._cmbColorReduction = new System.Windows.Forms.ComboBox();
            this._cmbImageFormat = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._chkGenerateCss = new System.Windows.Forms.CheckBox();
            this._chkScaleWithFont = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this._propsNaturalSearch = new DocToHelpUI.TargetPropertiesNaturalSearch();
            this.gbAppearance = new DocToHelpUI.TargetPropertiesAppearance();
            this.gbStrings = new DocToHelpUI.TargetPropertiesHtmlHelpStrings();
            this.gbRelatedLinks = new DocToHelpUI.TargetPropertiesRelatedLinks();
            this._propLocalization = new DocToHelpUI.TargetPropertiesLocalization();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _chkBinaryIndex
            // 
            this._chkBinaryIndex.AutoSize = true;
            this._chkBinaryIndex.Location = new System.Drawing.Point(215, 123);
            this._chkBinaryIndex.Name = "_chkBinaryIndex";
            this._chkBinaryIndex.Size = new System.Drawing.Size(83, 17);
            this._chkBinaryIndex.TabIndex = 12;
            this._chkBinaryIndex.Text = "Binary index";
            this._chkBinaryIndex.UseVisualStyleBackColor = true;
            // 
            // _chkBinaryToc
            // 
            this._chkBinaryToc.AutoSize = true;
            this._chkBinaryToc.Location = new System.Drawing.Point(48, 123);
            this._chkBinaryToc.Name = "_chkBinaryToc";
            this._chkBinaryToc.Size = new System.Drawing.Size(137, 17);
            this._chkBinaryToc.TabIndex = 9;
            this._chkBinaryToc.Text = "Binary table of contents";
            this._chkBinaryToc.UseVisualStyleBackColor = true;
            // 
            // _cmbDefaultWindow
            // 
            this._cmbDefaultWindow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbDefaultWindow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbDefaultWindow.FormattingEnabled = true;
            this._cmbDefaultWindow.Items.AddRange(new object[] {
            "(default)",
            "main",
            "proc"});
            this._cmbDefaultWindow.Location = new System.Drawing.Point(133, 169);
            this._cmbDefaultWindow.Name = "_cmbDefaultWindow";
            this._cmbDefaultWindow.Size = new System.Drawing.Size(170, 21);
            this._cmbDefaultWindow.TabIndex = 14;
            // 
            // _chkSkipGlosssary
            // 
            this._chkSkipGlosssary.AutoSize = true;
            this._chkSkipGlosssary.Location = new System.Drawing.Point(215, 100);
            this._chkSkipGlosssary.Name = "_chkSkipGlosssary";
            this._chkSkipGlosssary.Size = new System.Drawing.Size(88, 17);
            this._chkSkipGlosssary.TabIndex = 11;
            this._chkSkipGlosssary.Text = "Skip glossary";
            this._chkSkipGlosssary.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 172);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Default window:";
            // 
            // _propsBasic
            // 
            this._propsBasic.AutoScroll = true;
            this._propsBasic.Dock = System.Windows.Forms.DockStyle.Top;
            this._propsBasic.Location = new System.Drawing.Point(5, 5);
            this._propsBasic.Margin = new System.Windows.Forms.Padding(0);
            this._propsBasic.Name = "_propsBasic";
            this._propsBasic.Size = new System.Drawing.Size(311, 208);
            this._propsBasic.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._chkGenerateXHTML);
            this.groupBox2.Controls.Add(this._cmbTopicListType);
            this.groupBox2.Controls.Add(this.lblTopicListType);
            this.groupBox2.Controls.Add(this._cmbScaleGraphics);
            this.groupBox2.Controls.Add(this._cmbColorReduction);
            this.groupBox2.Controls.Add(this._cmbDefaultWindow);
            this.groupBox2.Controls.Add(this._cmbImageFormat);
            this.groupBox2.Controls.Add(this._chkSkipGlosssary);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this._chkBinaryToc);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this._chkBinaryIndex);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this._chkGenerateCss);
            this.groupBox2.Controls.Add(this._chkScaleWithFont);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(5, 422);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(311, 227);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Advanced";
            // 
            // _chkGenerateXHTML
            // 
            this._chkGenerateXHTML.AutoSize = true;
            this._chkGenerateXHTML.Location = new System.Drawing.Point(215, 146);
            this._chkGenerateXHTML.Name = "_chkGenerateXHTML";
            this._chkGenerateXHTML.Size = new System.Drawing.Size(110, 17);
            this._chkGenerateXHTML.TabIndex = 23;
            this._chkGenerateXHTML.Text = "Generate XHTML";
            this._chkGenerateXHTML.UseVisualStyleBackColor = true;
            // 
            // _cmbTopicListType
            // 
            this._cmbTopicListType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbTopicListType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbTopicListType.FormattingEnabled = true;
            this._cmbTopicListType.Items.AddRange(new object[] {
            "Dialog box",
            "Popup menu"});
            this._cmbTopicListType.Location = new System.Drawing.Point(133, 196);
            this._cmbTopicListType.Name = "_cmbTopicListType";
            this._cmbTopicListType.Size = new System.Drawing.Size(170, 21);
            this._cmbTopicListType.TabIndex = 16;
            // 
            // lblTopicListType
            // 
            this.lblTopicListType.AutoSize = true;
            this.lblTopicListType.Location = new System.Drawing.Point(17, 197);
            this.lblTopicListType.Name = "lblTopicListType";
            this.lblTopicListType.Size = new System.Drawing.Size(75, 13);
            this.lblTopicListType.TabIndex = 15;
            this.lblTopicListType.Text = "Topic list type:";
            // 
            // _cmbScaleGraphics
            // 
            this._cmbScaleGraphics.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbScaleGraphics.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbScaleGraphics.FormattingEnabled = true;
            this._cmbScaleGraphics.Items.AddRange(new object[] {
            "Do not scale graphics",
            "Scale in target",
            "Scale in build"});
            this._cmbScaleGraphics.Location = new System.Drawing.Point(133, 73);
            this._cmbScaleGraphics.Name = "_cmbScaleGraphics";
            this._cmbScaleGraphics.Size = new System.Drawing.Size(170, 21);
            this._cmbScaleGraphics.TabIndex = 7;
            // 
            // _cmbColorReduction
            // 
            this._cmbColorReduction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbColorReduction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbColorReduction.FormattingEnabled = true;
            this._cmbColorReduction.Items.AddRange(new object[] {
            "Keep original color format",
            "Reduce to 16 colors",
            "Reduce to 256 colors"});
            this._cmbColorReduction.Location = new System.Drawing.Point(133, 19);
            this._cmbColorReduction.Name = "_cmbColorReduction";
            this._cmbColorReduction.Size = new System.Drawing.Size(170, 21);
            this._cmbColorReduction.TabIndex = 3;
            // 
            // _cmbImageFormat
            // 
            this._cmbImageFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbImageFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbImageFormat.FormattingEnabled = true;
            this._cmbImageFormat.Items.AddRange(new object[] {
            "Original format",
            "JPG always",
            "JPG if transformed",
            "PNG always",
            "PNG if transformed"});
            this._cmbImageFormat.Location = new System.Drawing.Point(133, 46);
            this._cmbImageFormat.Name = "_cmbImageFormat";
            this._cmbImageFormat.Size = new System.Drawing.Size(170, 21);
            this._cmbImageFormat.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 76);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Graphics scaling:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Color reduction:";
            // 
            // _chkGenerateCss
            // 
            this._chkGenerateCss.AutoSize = true;
            this._chkGenerateCss.Location = new System.Drawing.Point(48, 146);
            this._chkGenerateCss.Name = "_chkGenerateCss";
            this._chkGenerateCss.Size = new System.Drawing.Size(95, 17);
            this._chkGenerateCss.TabIndex = 10;
            this._chkGenerateCss.Text = "Overwrite CSS";
            this._chkGenerateCss.UseVisualStyleBackColor = true;
            // 
            // _chkScaleWithFont
            // 
            this._chkScaleWithFont.AutoSize = true;
            this._chkScaleWithFont.Location = new System.Drawing.Point(48, 100);
            this._chkScaleWithFont.Name = "_chkScaleWithFont";
            this._chkScaleWithFont.Size = new System.Drawing.Size(144, 17);
            this._chkScaleWithFont.TabIndex = 8;
            this._chkScaleWithFont.Text = "Graphics scale with fonts";
            this._chkScaleWithFont.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Image format:";
            // 
            // _propsNaturalSearch
            // 
            this._propsNaturalSearch.AutoScroll = true;
            this._propsNaturalSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this._propsNaturalSearch.Location = new System.Drawing.Point(5, 770);
            this._propsNaturalSearch.Margin = new System.Windows.Forms.Padding(0);
            this._propsNaturalSearch.Name = "_propsNaturalSearch";
            this._propsNaturalSearch.Size = new System.Drawing.Size(311, 198);
            this._propsNaturalSearch.TabIndex = 5;
            // 
            // gbAppearance
            // 
            this.gbAppearance.AutoScroll = true;
            this.gbAppearance.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbAppearance.Location = new System.Drawing.Point(5, 316);
            this.gbAppearance.Name = "gbAppearance";
            this.gbAppearance.Size = new System.Drawing.Size(311, 106);
            this.gbAppearance.TabIndex = 2;
            // 
            // gbStrings
            // 
            this.gbStrings.AutoScroll = true;
            this.gbStrings.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbStrings.Location = new System.Drawing.Point(5, 968);
            this.gbStrings.Name = "gbStrings";
            this.gbStrings.Size = new System.Drawing.Size(311, 100);
            this.gbStrings.TabIndex = 6;
            // 
            // gbRelatedLinks
            // 
            this.gbRelatedLinks.AutoScroll = true;
            this.gbRelatedLinks.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbRelatedLinks.Location = new System.Drawing.Point(5, 649);
            this.gbRelatedLinks.Name = "gbRelatedLinks";
            this.gbRelatedLinks.Size = new System.Drawing.Size(311, 121);
            this.gbRelatedLinks.TabIndex = 4;
            // 
            // _propLocalization
            // 
            this._propLocalization.AutoScroll = true;
            this._propLocalization.Dock = System.Windows.Forms.DockStyle.Top;
            this._propLocalization.Location = new System.Drawing.Point(5, 213);
            this._propLocalization.Margin = new System.Windows.Forms.Padding(0);
            this._propLocalization.Name = "_propLocalization";
            this._propLocalization.Size = new System.Drawing.Size(311, 103);
            this._propLocalization.TabIndex = 1;
            // 
            // TargetPropertiesHtmlHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.gbStrings);
            this.Controls.Add(this._propsNaturalSearch);
            this.Controls.Add(this.gbRelatedLinks);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbAppearance);
            this.Controls.Add(this._propLocalization);
            this.Controls.Add(this._propsBasic);
            this.Name = "TargetPropertiesHtmlHelp";
            this.Size = new System.Drawing.Size(321, 1071);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
