namespace DocToHelpUI {
    partial class TargetPropertiesWinHelp {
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
            this._chkSkipGlossary = new System.Windows.Forms.CheckBox();
            this._txtCopyright = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._txtHubContentsFile = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this._chkOneBrowseSequence = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this._txtMacro = new System.Windows.Forms.TextBox();
            this._cmbCompression = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this._chkShowExpandText = new System.Windows.Forms.CheckBox();
            this._propsBasic = new DocToHelpUI.TargetPropertiesBasic();
            this.groupBox2 = new DocToHelpUI.CollapsibleGroupBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.TextBox();
            this.lblCitation = new System.Windows.Forms.Label();
            this.tbCitation = new System.Windows.Forms.TextBox();
            this._cmbScaleGraphics = new System.Windows.Forms.ComboBox();
            this._cmbColorReduction = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this._chkShowDropdownText = new System.Windows.Forms.CheckBox();
            this._propsNaturalSearch = new DocToHelpUI.TargetPropertiesNaturalSearch();
            this.gbRelatedLinks = new DocToHelpUI.TargetPropertiesRelatedLinks();
            this._propLocalization = new DocToHelpUI.TargetPropertiesLocalization();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _chkSkipGlossary
            // 
            this._chkSkipGlossary.AutoSize = true;
            this._chkSkipGlossary.Location = new System.Drawing.Point(50, 178);
            this._chkSkipGlossary.Name = "_chkSkipGlossary";
            this._chkSkipGlossary.Size = new System.Drawing.Size(88, 17);
            this._chkSkipGlossary.TabIndex = 12;
            this._chkSkipGlossary.Text = "Skip glossary";
            this._chkSkipGlossary.UseVisualStyleBackColor = true;
            // 
            // _txtCopyright
            // 
            this._txtCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtCopyright.Location = new System.Drawing.Point(133, 99);
            this._txtCopyright.MaxLength = 255;
            this._txtCopyright.Name = "_txtCopyright";
            this._txtCopyright.Size = new System.Drawing.Size(192, 20);
            this._txtCopyright.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 102);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Copyright:";
            // 
            // _txtHubContentsFile
            // 
            this._txtHubContentsFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtHubContentsFile.Location = new System.Drawing.Point(133, 235);
            this._txtHubContentsFile.MaxLength = 255;
            this._txtHubContentsFile.Name = "_txtHubContentsFile";
            this._txtHubContentsFile.Size = new System.Drawing.Size(192, 20);
            this._txtHubContentsFile.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 238);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Hub contents file:";
            // 
            // _chkOneBrowseSequence
            // 
            this._chkOneBrowseSequence.AutoSize = true;
            this._chkOneBrowseSequence.Location = new System.Drawing.Point(50, 201);
            this._chkOneBrowseSequence.Name = "_chkOneBrowseSequence";
            this._chkOneBrowseSequence.Size = new System.Drawing.Size(133, 17);
            this._chkOneBrowseSequence.TabIndex = 13;
            this._chkOneBrowseSequence.Text = "One browse sequence";
            this._chkOneBrowseSequence.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 264);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 13);
            this.label4.TabIndex = 18;
            this.label4.Text = "WinHelp macro:";
            // 
            // _txtMacro
            // 
            this._txtMacro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtMacro.Location = new System.Drawing.Point(133, 261);
            this._txtMacro.MaxLength = 255;
            this._txtMacro.Multiline = true;
            this._txtMacro.Name = "_txtMacro";
            this._txtMacro.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._txtMacro.Size = new System.Drawing.Size(192, 61);
            this._txtMacro.TabIndex = 19;
            // 
            // _cmbCompression
            // 
            this._cmbCompression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbCompression.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbCompression.FormattingEnabled = true;
            this._cmbCompression.Items.AddRange(new object[] {
            "None",
            "Choose best method",
            "Phrase",
            "Hall",
            "Zeck",
            "Zeck + Phrase",
            "Zeck + Hall"});
            this._cmbCompression.Location = new System.Drawing.Point(133, 151);
            this._cmbCompression.Name = "_cmbCompression";
            this._cmbCompression.Size = new System.Drawing.Size(192, 21);
            this._cmbCompression.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 154);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Compression:";
            // 
            // _chkShowExpandText
            // 
            this._chkShowExpandText.AutoSize = true;
            this._chkShowExpandText.Location = new System.Drawing.Point(203, 178);
            this._chkShowExpandText.Name = "_chkShowExpandText";
            this._chkShowExpandText.Size = new System.Drawing.Size(125, 17);
            this._chkShowExpandText.TabIndex = 14;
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
            this._propsBasic.ShowTheme = false;
            this._propsBasic.Size = new System.Drawing.Size(333, 208);
            this._propsBasic.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblTitle);
            this.groupBox2.Controls.Add(this.tbTitle);
            this.groupBox2.Controls.Add(this.lblCitation);
            this.groupBox2.Controls.Add(this.tbCitation);
            this.groupBox2.Controls.Add(this._cmbScaleGraphics);
            this.groupBox2.Controls.Add(this._cmbCompression);
            this.groupBox2.Controls.Add(this._cmbColorReduction);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this._txtCopyright);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this._txtHubContentsFile);
            this.groupBox2.Controls.Add(this._chkSkipGlossary);
            this.groupBox2.Controls.Add(this._chkShowDropdownText);
            this.groupBox2.Controls.Add(this._chkShowExpandText);
            this.groupBox2.Controls.Add(this._chkOneBrowseSequence);
            this.groupBox2.Controls.Add(this._txtMacro);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(5, 316);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(333, 333);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Advanced";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(19, 22);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(30, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Title:";
            // 
            // tbTitle
            // 
            this.tbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTitle.Location = new System.Drawing.Point(133, 19);
            this.tbTitle.MaxLength = 255;
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(192, 20);
            this.tbTitle.TabIndex = 1;
            // 
            // lblCitation
            // 
            this.lblCitation.AutoSize = true;
            this.lblCitation.Location = new System.Drawing.Point(19, 128);
            this.lblCitation.Name = "lblCitation";
            this.lblCitation.Size = new System.Drawing.Size(45, 13);
            this.lblCitation.TabIndex = 8;
            this.lblCitation.Text = "Citation:";
            // 
            // tbCitation
            // 
            this.tbCitation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCitation.Location = new System.Drawing.Point(133, 125);
            this.tbCitation.MaxLength = 255;
            this.tbCitation.Name = "tbCitation";
            this.tbCitation.Size = new System.Drawing.Size(192, 20);
            this.tbCitation.TabIndex = 9;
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
            this._cmbScaleGraphics.Location = new System.Drawing.Point(133, 72);
            this._cmbScaleGraphics.Name = "_cmbScaleGraphics";
            this._cmbScaleGraphics.Size = new System.Drawing.Size(192, 21);
            this._cmbScaleGraphics.TabIndex = 5;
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
            this._cmbColorReduction.Size = new System.Drawing.Size(192, 21);
            this._cmbColorReduction.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 13);
            this.label7.TabIndex = 4;
            this.label7.Text = "Graphics scaling:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(81, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Color reduction:";
            // 
            // _chkShowDropdownText
            // 
            this._chkShowDropdownText.AutoSize = true;
            this._chkShowDropdownText.Location = new System.Drawing.Point(203, 201);
            this._chkShowDropdownText.Name = "_chkShowDropdownText";
            this._chkShowDropdownText.Size = new System.Drawing.Size(123, 17);
            this._chkShowDropdownText.TabIndex = 15;
            this._chkShowDropdownText.Text = "Show dropdown text";
            this._chkShowDropdownText.UseVisualStyleBackColor = true;
            // 
            // _propsNaturalSearch
            // 
            this._propsNaturalSearch.AutoScroll = true;
            this._propsNaturalSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this._propsNaturalSearch.Location = new System.Drawing.Point(5, 770);
            this._propsNaturalSearch.Margin = new System.Windows.Forms.Padding(0);
            this._propsNaturalSearch.Name = "_propsNaturalSearch";
            this._propsNaturalSearch.Size = new System.Drawing.Size(333, 195);
            this._propsNaturalSearch.TabIndex = 4;
            // 
            // gbRelatedLinks
            // 
            this.gbRelatedLinks.AutoScroll = true;
            this.gbRelatedLinks.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbRelatedLinks.Location = new System.Drawing.Point(5, 649);
            this.gbRelatedLinks.Name = "gbRelatedLinks";
            this.gbRelatedLinks.Size = new System.Drawing.Size(333, 121);
            this.gbRelatedLinks.TabIndex = 3;
            // 
            // _propLocalization
            // 
            this._propLocalization.AutoScroll = true;
            this._propLocalization.Dock = System.Windows.Forms.DockStyle.Top;
            this._propLocalization.Location = new System.Drawing.Point(5, 213);
            this._propLocalization.Margin = new System.Windows.Forms.Padding(0);
            this._propLocalization.Name = "_propLocalization";
            this._propLocalization.ShowCharset = false;
            this._propLocalization.Size = new System.Drawing.Size(333, 103);
            this._propLocalization.TabIndex = 1;
            // 
            // TargetPropertiesWinHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._propsNaturalSearch);
            this.Controls.Add(this.gbRelatedLinks);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this._propLocalization);
            this.Controls.Add(this._propsBasic);
            this.Name = "TargetPropertiesWinHelp";
            this.Size = new System.Drawing.Size(343, 967);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox _chkSkipGlossary;
        private System.Windows.Forms.TextBox _txtCopyright;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox _txtHubContentsFile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox _chkOneBrowseSequence;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox _txtMacro;
        private System.Windows.Forms.ComboBox _cmbCompression;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox _chkShowExpandText;
        private TargetPropertiesBasic _propsBasic;
        private CollapsibleGroupBox groupBox2;
        private System.Windows.Forms.ComboBox _cmbScaleGraphics;
        private System.Windows.Forms.ComboBox _cmbColorReduction;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox _chkShowDropdownText;
        private TargetPropertiesNaturalSearch _propsNaturalSearch;
        private System.Windows.Forms.Label lblCitation;
        private System.Windows.Forms.TextBox tbCitation;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox tbTitle;
        private TargetPropertiesRelatedLinks gbRelatedLinks;
        private TargetPropertiesLocalization _propLocalization;
    }
}
