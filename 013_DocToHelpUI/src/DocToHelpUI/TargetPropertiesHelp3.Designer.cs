namespace DocToHelpUI {
    partial class TargetPropertiesHelp3 {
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
			this.label3 = new System.Windows.Forms.Label();
			this._cmbImageFormat = new System.Windows.Forms.ComboBox();
			this._chkScaleWithFont = new System.Windows.Forms.CheckBox();
			this._propsBasic = new TargetPropertiesBasic();
			this.groupBox2 = new DocToHelpUI.CollapsibleGroupBox();
			this._cmbScaleGraphics = new System.Windows.Forms.ComboBox();
			this._cmbColorReduction = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this._chkGenerateCss = new System.Windows.Forms.CheckBox();
			this.gbAppearance = new DocToHelpUI.TargetPropertiesAppearance();
			this.gbStrings = new DocToHelpUI.TargetPropertiesHelp3Strings();
			this.gbRelatedLinks = new DocToHelpUI.TargetPropertiesRelatedLinks();
			this._propLocalization = new TargetPropertiesLocalization();
			this.gbGeneral = new DocToHelpUI.CollapsibleGroupBox();
			this.tbProductVersion = new System.Windows.Forms.TextBox();
			this.lblProductVersion = new System.Windows.Forms.Label();
			this.tbProductVendor = new System.Windows.Forms.TextBox();
			this.lblProductVendor = new System.Windows.Forms.Label();
			this.tbProductBook = new System.Windows.Forms.TextBox();
			this.lblProductBook = new System.Windows.Forms.Label();
			this.tbProductName = new System.Windows.Forms.TextBox();
			this.lblProductName = new System.Windows.Forms.Label();
			this.gbNotifications = new DocToHelpUI.CollapsibleGroupBox();
			this.cbPopupLink = new System.Windows.Forms.CheckBox();
			this.cbSuppressEmpty = new System.Windows.Forms.CheckBox();
			this.cbContentsOnly = new System.Windows.Forms.CheckBox();
			this.cbKeywordLevel = new System.Windows.Forms.CheckBox();
			this.cbKeywordLink = new System.Windows.Forms.CheckBox();
			this.cbGroupLink = new System.Windows.Forms.CheckBox();
			this.cbDisplayTitle = new System.Windows.Forms.CheckBox();
			this.cbContentsTitle = new System.Windows.Forms.CheckBox();
			this.gbTocParent = new DocToHelpUI.CollapsibleGroupBox();
			this.tbTocParent = new System.Windows.Forms.TextBox();
			this.lblTocParent = new System.Windows.Forms.Label();
			this.tbTocParentVersion = new System.Windows.Forms.TextBox();
			this.lblTocParentVersion = new System.Windows.Forms.Label();
			this.cbBookmarkLink = new System.Windows.Forms.CheckBox();
			this.cbMidTopicLink = new System.Windows.Forms.CheckBox();
			this.groupBox2.SuspendLayout();
			this.gbGeneral.SuspendLayout();
			this.gbNotifications.SuspendLayout();
			this.gbTocParent.SuspendLayout();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 50);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(71, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Image format:";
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
			this._cmbImageFormat.Location = new System.Drawing.Point(133, 47);
			this._cmbImageFormat.Name = "_cmbImageFormat";
			this._cmbImageFormat.Size = new System.Drawing.Size(153, 21);
			this._cmbImageFormat.TabIndex = 5;
			// 
			// _chkScaleWithFont
			// 
			this._chkScaleWithFont.AutoSize = true;
			this._chkScaleWithFont.Location = new System.Drawing.Point(133, 101);
			this._chkScaleWithFont.Name = "_chkScaleWithFont";
			this._chkScaleWithFont.Size = new System.Drawing.Size(144, 17);
			this._chkScaleWithFont.TabIndex = 8;
			this._chkScaleWithFont.Text = "Graphics scale with fonts";
			this._chkScaleWithFont.UseVisualStyleBackColor = true;
			// 
			// _propsBasic
			// 
			this._propsBasic.AutoScroll = true;
			this._propsBasic.Dock = System.Windows.Forms.DockStyle.Top;
			this._propsBasic.Location = new System.Drawing.Point(5, 5);
			this._propsBasic.Margin = new System.Windows.Forms.Padding(0);
			this._propsBasic.Name = "_propsBasic";
			this._propsBasic.ShowSelfBranded = true;
			this._propsBasic.Size = new System.Drawing.Size(292, 231);
			this._propsBasic.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this._cmbScaleGraphics);
			this.groupBox2.Controls.Add(this._cmbColorReduction);
			this.groupBox2.Controls.Add(this._cmbImageFormat);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this._chkGenerateCss);
			this.groupBox2.Controls.Add(this._chkScaleWithFont);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(5, 599);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(292, 148);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Advanced";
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
			this._cmbScaleGraphics.Location = new System.Drawing.Point(133, 74);
			this._cmbScaleGraphics.Name = "_cmbScaleGraphics";
			this._cmbScaleGraphics.Size = new System.Drawing.Size(153, 21);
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
			this._cmbColorReduction.Location = new System.Drawing.Point(133, 20);
			this._cmbColorReduction.Name = "_cmbColorReduction";
			this._cmbColorReduction.Size = new System.Drawing.Size(153, 21);
			this._cmbColorReduction.TabIndex = 3;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(17, 77);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 13);
			this.label7.TabIndex = 6;
			this.label7.Text = "Graphics scaling:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(17, 23);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(81, 13);
			this.label6.TabIndex = 2;
			this.label6.Text = "Color reduction:";
			// 
			// _chkGenerateCss
			// 
			this._chkGenerateCss.AutoSize = true;
			this._chkGenerateCss.Location = new System.Drawing.Point(133, 124);
			this._chkGenerateCss.Name = "_chkGenerateCss";
			this._chkGenerateCss.Size = new System.Drawing.Size(95, 17);
			this._chkGenerateCss.TabIndex = 9;
			this._chkGenerateCss.Text = "Overwrite CSS";
			this._chkGenerateCss.UseVisualStyleBackColor = true;
			// 
			// gbAppearance
			// 
			this.gbAppearance.AutoScroll = true;
			this.gbAppearance.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbAppearance.Location = new System.Drawing.Point(5, 493);
			this.gbAppearance.Name = "gbAppearance";
			this.gbAppearance.Size = new System.Drawing.Size(292, 106);
			this.gbAppearance.TabIndex = 4;
			// 
			// gbStrings
			// 
			this.gbStrings.AutoScroll = true;
			this.gbStrings.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbStrings.Location = new System.Drawing.Point(5, 868);
			this.gbStrings.Name = "gbStrings";
			this.gbStrings.Size = new System.Drawing.Size(292, 100);
			this.gbStrings.TabIndex = 7;
			// 
			// gbRelatedLinks
			// 
			this.gbRelatedLinks.AutoScroll = true;
			this.gbRelatedLinks.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbRelatedLinks.Location = new System.Drawing.Point(5, 747);
			this.gbRelatedLinks.Name = "gbRelatedLinks";
			this.gbRelatedLinks.Size = new System.Drawing.Size(292, 121);
			this.gbRelatedLinks.TabIndex = 6;
			// 
			// _propLocalization
			// 
			this._propLocalization.AutoScroll = true;
			this._propLocalization.Dock = System.Windows.Forms.DockStyle.Top;
			this._propLocalization.Location = new System.Drawing.Point(5, 236);
			this._propLocalization.Margin = new System.Windows.Forms.Padding(0);
			this._propLocalization.Name = "_propLocalization";
			this._propLocalization.ShowCharset = false;
			this._propLocalization.ShowCodePage = false;
			this._propLocalization.Size = new System.Drawing.Size(292, 49);
			this._propLocalization.TabIndex = 1;
			// 
			// gbGeneral
			// 
			this.gbGeneral.Controls.Add(this.tbProductVersion);
			this.gbGeneral.Controls.Add(this.lblProductVersion);
			this.gbGeneral.Controls.Add(this.tbProductVendor);
			this.gbGeneral.Controls.Add(this.lblProductVendor);
			this.gbGeneral.Controls.Add(this.tbProductBook);
			this.gbGeneral.Controls.Add(this.lblProductBook);
			this.gbGeneral.Controls.Add(this.tbProductName);
			this.gbGeneral.Controls.Add(this.lblProductName);
			this.gbGeneral.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbGeneral.Location = new System.Drawing.Point(5, 285);
			this.gbGeneral.Name = "gbGeneral";
			this.gbGeneral.Size = new System.Drawing.Size(292, 130);
			this.gbGeneral.TabIndex = 2;
			this.gbGeneral.TabStop = false;
			this.gbGeneral.Text = "Deployment";
			// 
			// tbProductVersion
			// 
			this.tbProductVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tbProductVersion.Location = new System.Drawing.Point(133, 100);
			this.tbProductVersion.Name = "tbProductVersion";
			this.tbProductVersion.Size = new System.Drawing.Size(153, 20);
			this.tbProductVersion.TabIndex = 7;
			// 
			// lblProductVersion
			// 
			this.lblProductVersion.AutoSize = true;
			this.lblProductVersion.Location = new System.Drawing.Point(17, 103);
			this.lblProductVersion.Name = "lblProductVersion";
			this.lblProductVersion.Size = new System.Drawing.Size(74, 13);
			this.lblProductVersion.TabIndex = 6;
			this.lblProductVersion.Text = "Topic version:";
			// 
			// tbProductVendor
			// 
			this.tbProductVendor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tbProductVendor.Location = new System.Drawing.Point(133, 22);
			this.tbProductVendor.Name = "tbProductVendor";
			this.tbProductVendor.Size = new System.Drawing.Size(153, 20);
			this.tbProductVendor.TabIndex = 1;
			// 
			// lblProductVendor
			// 
			this.lblProductVendor.AutoSize = true;
			this.lblProductVendor.Location = new System.Drawing.Point(17, 25);
			this.lblProductVendor.Name = "lblProductVendor";
			this.lblProductVendor.Size = new System.Drawing.Size(83, 13);
			this.lblProductVendor.TabIndex = 0;
			this.lblProductVendor.Text = "Product vendor:";
			// 
			// tbProductBook
			// 
			this.tbProductBook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tbProductBook.Location = new System.Drawing.Point(133, 74);
			this.tbProductBook.Name = "tbProductBook";
			this.tbProductBook.Size = new System.Drawing.Size(153, 20);
			this.tbProductBook.TabIndex = 5;
			// 
			// lblProductBook
			// 
			this.lblProductBook.AutoSize = true;
			this.lblProductBook.Location = new System.Drawing.Point(17, 77);
			this.lblProductBook.Name = "lblProductBook";
			this.lblProductBook.Size = new System.Drawing.Size(74, 13);
			this.lblProductBook.TabIndex = 4;
			this.lblProductBook.Text = "Product book:";
			// 
			// tbProductName
			// 
			this.tbProductName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tbProductName.Location = new System.Drawing.Point(133, 48);
			this.tbProductName.Name = "tbProductName";
			this.tbProductName.Size = new System.Drawing.Size(153, 20);
			this.tbProductName.TabIndex = 3;
			// 
			// lblProductName
			// 
			this.lblProductName.AutoSize = true;
			this.lblProductName.Location = new System.Drawing.Point(17, 51);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new System.Drawing.Size(76, 13);
			this.lblProductName.TabIndex = 2;
			this.lblProductName.Text = "Product name:";
			// 
			// gbNotifications
			// 
			this.gbNotifications.Controls.Add(this.cbMidTopicLink);
			this.gbNotifications.Controls.Add(this.cbBookmarkLink);
			this.gbNotifications.Controls.Add(this.cbPopupLink);
			this.gbNotifications.Controls.Add(this.cbSuppressEmpty);
			this.gbNotifications.Controls.Add(this.cbContentsOnly);
			this.gbNotifications.Controls.Add(this.cbKeywordLevel);
			this.gbNotifications.Controls.Add(this.cbKeywordLink);
			this.gbNotifications.Controls.Add(this.cbGroupLink);
			this.gbNotifications.Controls.Add(this.cbDisplayTitle);
			this.gbNotifications.Controls.Add(this.cbContentsTitle);
			this.gbNotifications.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbNotifications.Location = new System.Drawing.Point(5, 968);
			this.gbNotifications.Name = "gbNotifications";
			this.gbNotifications.Size = new System.Drawing.Size(292, 255);
			this.gbNotifications.TabIndex = 8;
			this.gbNotifications.TabStop = false;
			this.gbNotifications.Text = "Warnings about Limitations";
			// 
			// cbPopupLink
			// 
			this.cbPopupLink.AutoSize = true;
			this.cbPopupLink.Location = new System.Drawing.Point(20, 25);
			this.cbPopupLink.Name = "cbPopupLink";
			this.cbPopupLink.Size = new System.Drawing.Size(135, 17);
			this.cbPopupLink.TabIndex = 0;
			this.cbPopupLink.Text = "Warn about Popup link";
			this.cbPopupLink.UseVisualStyleBackColor = true;
			// 
			// cbSuppressEmpty
			// 
			this.cbSuppressEmpty.AutoSize = true;
			this.cbSuppressEmpty.Location = new System.Drawing.Point(20, 232);
			this.cbSuppressEmpty.Name = "cbSuppressEmpty";
			this.cbSuppressEmpty.Size = new System.Drawing.Size(231, 17);
			this.cbSuppressEmpty.TabIndex = 9;
			this.cbSuppressEmpty.Text = "Warn about \'Suppress empty topic\' property";
			this.cbSuppressEmpty.UseVisualStyleBackColor = true;
			// 
			// cbContentsOnly
			// 
			this.cbContentsOnly.AutoSize = true;
			this.cbContentsOnly.Location = new System.Drawing.Point(20, 209);
			this.cbContentsOnly.Name = "cbContentsOnly";
			this.cbContentsOnly.Size = new System.Drawing.Size(182, 17);
			this.cbContentsOnly.TabIndex = 8;
			this.cbContentsOnly.Text = "Warn about \'Contents only\' styles";
			this.cbContentsOnly.UseVisualStyleBackColor = true;
			// 
			// cbKeywordLevel
			// 
			this.cbKeywordLevel.AutoSize = true;
			this.cbKeywordLevel.Location = new System.Drawing.Point(20, 186);
			this.cbKeywordLevel.Name = "cbKeywordLevel";
			this.cbKeywordLevel.Size = new System.Drawing.Size(181, 17);
			this.cbKeywordLevel.TabIndex = 7;
			this.cbKeywordLevel.Text = "Warn about Keyword level depth";
			this.cbKeywordLevel.UseVisualStyleBackColor = true;
			// 
			// cbKeywordLink
			// 
			this.cbKeywordLink.AutoSize = true;
			this.cbKeywordLink.Location = new System.Drawing.Point(20, 71);
			this.cbKeywordLink.Name = "cbKeywordLink";
			this.cbKeywordLink.Size = new System.Drawing.Size(145, 17);
			this.cbKeywordLink.TabIndex = 2;
			this.cbKeywordLink.Text = "Warn about Keyword link";
			this.cbKeywordLink.UseVisualStyleBackColor = true;
			// 
			// cbGroupLink
			// 
			this.cbGroupLink.AutoSize = true;
			this.cbGroupLink.Location = new System.Drawing.Point(20, 48);
			this.cbGroupLink.Name = "cbGroupLink";
			this.cbGroupLink.Size = new System.Drawing.Size(133, 17);
			this.cbGroupLink.TabIndex = 1;
			this.cbGroupLink.Text = "Warn about Group link";
			this.cbGroupLink.UseVisualStyleBackColor = true;
			// 
			// cbDisplayTitle
			// 
			this.cbDisplayTitle.AutoSize = true;
			this.cbDisplayTitle.Location = new System.Drawing.Point(20, 163);
			this.cbDisplayTitle.Name = "cbDisplayTitle";
			this.cbDisplayTitle.Size = new System.Drawing.Size(138, 17);
			this.cbDisplayTitle.TabIndex = 6;
			this.cbDisplayTitle.Text = "Warn about Display title";
			this.cbDisplayTitle.UseVisualStyleBackColor = true;
			// 
			// cbContentsTitle
			// 
			this.cbContentsTitle.AutoSize = true;
			this.cbContentsTitle.Location = new System.Drawing.Point(20, 140);
			this.cbContentsTitle.Name = "cbContentsTitle";
			this.cbContentsTitle.Size = new System.Drawing.Size(146, 17);
			this.cbContentsTitle.TabIndex = 5;
			this.cbContentsTitle.Text = "Warn about Contents title";
			this.cbContentsTitle.UseVisualStyleBackColor = true;
			// 
			// gbTocParent
			// 
			this.gbTocParent.Controls.Add(this.tbTocParent);
			this.gbTocParent.Controls.Add(this.lblTocParent);
			this.gbTocParent.Controls.Add(this.tbTocParentVersion);
			this.gbTocParent.Controls.Add(this.lblTocParentVersion);
			this.gbTocParent.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbTocParent.Location = new System.Drawing.Point(5, 415);
			this.gbTocParent.Name = "gbTocParent";
			this.gbTocParent.Size = new System.Drawing.Size(292, 78);
			this.gbTocParent.TabIndex = 3;
			this.gbTocParent.TabStop = false;
			this.gbTocParent.Text = "Parent in Contents";
			// 
			// tbTocParent
			// 
			this.tbTocParent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tbTocParent.Location = new System.Drawing.Point(133, 22);
			this.tbTocParent.Name = "tbTocParent";
			this.tbTocParent.Size = new System.Drawing.Size(153, 20);
			this.tbTocParent.TabIndex = 1;
			// 
			// lblTocParent
			// 
			this.lblTocParent.AutoSize = true;
			this.lblTocParent.Location = new System.Drawing.Point(17, 25);
			this.lblTocParent.Name = "lblTocParent";
			this.lblTocParent.Size = new System.Drawing.Size(51, 13);
			this.lblTocParent.TabIndex = 0;
			this.lblTocParent.Text = "Topic ID:";
			// 
			// tbTocParentVersion
			// 
			this.tbTocParentVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tbTocParentVersion.Location = new System.Drawing.Point(133, 48);
			this.tbTocParentVersion.Name = "tbTocParentVersion";
			this.tbTocParentVersion.Size = new System.Drawing.Size(153, 20);
			this.tbTocParentVersion.TabIndex = 3;
			// 
			// lblTocParentVersion
			// 
			this.lblTocParentVersion.AutoSize = true;
			this.lblTocParentVersion.Location = new System.Drawing.Point(17, 51);
			this.lblTocParentVersion.Name = "lblTocParentVersion";
			this.lblTocParentVersion.Size = new System.Drawing.Size(74, 13);
			this.lblTocParentVersion.TabIndex = 2;
			this.lblTocParentVersion.Text = "Topic version:";
			// 
			// cbBookmarkLink
			// 
			this.cbBookmarkLink.AutoSize = true;
			this.cbBookmarkLink.Location = new System.Drawing.Point(20, 94);
			this.cbBookmarkLink.Name = "cbBookmarkLink";
			this.cbBookmarkLink.Size = new System.Drawing.Size(152, 17);
			this.cbBookmarkLink.TabIndex = 3;
			this.cbBookmarkLink.Text = "Warn about Bookmark link";
			this.cbBookmarkLink.UseVisualStyleBackColor = true;
			// 
			// cbMidTopicLink
			// 
			this.cbMidTopicLink.AutoSize = true;
			this.cbMidTopicLink.Location = new System.Drawing.Point(20, 117);
			this.cbMidTopicLink.Name = "cbMidTopicLink";
			this.cbMidTopicLink.Size = new System.Drawing.Size(151, 17);
			this.cbMidTopicLink.TabIndex = 4;
			this.cbMidTopicLink.Text = "Warn about Mid Topic link";
			this.cbMidTopicLink.UseVisualStyleBackColor = true;
			// 
			// TargetPropertiesHelp3
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbNotifications);
			this.Controls.Add(this.gbStrings);
			this.Controls.Add(this.gbRelatedLinks);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.gbAppearance);
			this.Controls.Add(this.gbTocParent);
			this.Controls.Add(this.gbGeneral);
			this.Controls.Add(this._propLocalization);
			this.Controls.Add(this._propsBasic);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "TargetPropertiesHelp3";
			this.Size = new System.Drawing.Size(302, 843);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.gbGeneral.ResumeLayout(false);
			this.gbGeneral.PerformLayout();
			this.gbNotifications.ResumeLayout(false);
			this.gbNotifications.PerformLayout();
			this.gbTocParent.ResumeLayout(false);
			this.gbTocParent.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox _cmbImageFormat;
        private System.Windows.Forms.CheckBox _chkScaleWithFont;
        private TargetPropertiesBasic _propsBasic;
        private CollapsibleGroupBox groupBox2;
        private System.Windows.Forms.ComboBox _cmbScaleGraphics;
        private System.Windows.Forms.ComboBox _cmbColorReduction;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox _chkGenerateCss;
        private TargetPropertiesAppearance gbAppearance;
        private TargetPropertiesHelp3Strings gbStrings;
        private TargetPropertiesRelatedLinks gbRelatedLinks;
        private TargetPropertiesLocalization _propLocalization;
        private CollapsibleGroupBox gbGeneral;
        private System.Windows.Forms.TextBox tbProductVendor;
        private System.Windows.Forms.Label lblProductVendor;
        private System.Windows.Forms.TextBox tbProductBook;
        private System.Windows.Forms.Label lblProductBook;
        private System.Windows.Forms.TextBox tbProductName;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.TextBox tbProductVersion;
        private System.Windows.Forms.Label lblProductVersion;
        private CollapsibleGroupBox gbNotifications;
        private System.Windows.Forms.CheckBox cbDisplayTitle;
        private System.Windows.Forms.CheckBox cbContentsTitle;
        private System.Windows.Forms.CheckBox cbKeywordLink;
        private System.Windows.Forms.CheckBox cbGroupLink;
        private System.Windows.Forms.CheckBox cbContentsOnly;
        private System.Windows.Forms.CheckBox cbKeywordLevel;
        private System.Windows.Forms.CheckBox cbSuppressEmpty;
        private System.Windows.Forms.CheckBox cbPopupLink;
        private CollapsibleGroupBox gbTocParent;
        private System.Windows.Forms.TextBox tbTocParent;
        private System.Windows.Forms.Label lblTocParent;
        private System.Windows.Forms.TextBox tbTocParentVersion;
        private System.Windows.Forms.Label lblTocParentVersion;
        private System.Windows.Forms.CheckBox cbMidTopicLink;
        private System.Windows.Forms.CheckBox cbBookmarkLink;
    }
}
