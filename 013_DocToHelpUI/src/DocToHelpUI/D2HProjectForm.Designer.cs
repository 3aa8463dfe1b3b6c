namespace DocToHelpUI
{
    partial class D2HProjectForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolTip _toolTip;
        private System.Windows.Forms.Panel _panel;
        private DocToHelpUI.CollapsibleGroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown _updownIncrement;
        private System.Windows.Forms.CheckBox _chkAutoId;
        private System.Windows.Forms.Label label6;
        private CollapsibleGroupBox groupBox3;
        private System.Windows.Forms.CheckBox _chbIsHub;
        private System.Windows.Forms.TextBox _txtOnPage;
        private System.Windows.Forms.ComboBox _cmbUrlMode;
        private System.Windows.Forms.CheckBox _chkTextPopups;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox _chkKeepBreaks;
        private System.Windows.Forms.CheckBox _chkKeepOutline;
        private System.Windows.Forms.CheckBox _chkIndent;
        private System.Windows.Forms.Label label9;
        private D2HDocumentComboBox _cmbDot;
        private System.Windows.Forms.Label _lblDefaultTemplate;
        private DocToHelpUI.CollapsibleGroupBox groupBox1;
        private SourceFolder _htmlFolders;
        private D2HDocumentComboBox _cmbCss;
        private System.Windows.Forms.Label _lblDefaultCSS;
        private System.Windows.Forms.Label _lblDocumentFolders;
        private CollapsibleGroupBox _gbAdvanced;
        private SourceFolder _pluginsFolder;
        private System.Windows.Forms.Label _lblPluginFolders;
        private SourceFolder _mediaFolder;
        private System.Windows.Forms.Label _lblMediaFolders;
        private FolderValidator _validator;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._htmlFolders = new DocToHelpUI.SourceFolder();
            this._cmbCss = new DocToHelpUI.D2HDocumentComboBox();
            this._cmbDot = new DocToHelpUI.D2HDocumentComboBox();
            this._txtOnPage = new System.Windows.Forms.TextBox();
            this._cmbUrlMode = new System.Windows.Forms.ComboBox();
            this._chkTextPopups = new System.Windows.Forms.CheckBox();
            this._chkKeepBreaks = new System.Windows.Forms.CheckBox();
            this._chkKeepOutline = new System.Windows.Forms.CheckBox();
            this._chkIndent = new System.Windows.Forms.CheckBox();
            this._updownIncrement = new System.Windows.Forms.NumericUpDown();
            this._chkAutoId = new System.Windows.Forms.CheckBox();
            this._pluginsFolder = new DocToHelpUI.SourceFolder();
            this._mediaFolder = new DocToHelpUI.SourceFolder();
            this._panel = new System.Windows.Forms.Panel();
            this._gbAdvanced = new CollapsibleGroupBox();
            this._lblPluginFolders = new System.Windows.Forms.Label();
            this._lblMediaFolders = new System.Windows.Forms.Label();
            this.groupBox2 = new CollapsibleGroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox3 = new CollapsibleGroupBox();
            this._chbIsHub = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox1 = new CollapsibleGroupBox();
            this._lblDefaultTemplate = new System.Windows.Forms.Label();
            this._lblDefaultCSS = new System.Windows.Forms.Label();
            this._lblDocumentFolders = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).BeginInit();
            this._splitContainerMain.Panel1.SuspendLayout();
            this._splitContainerMain.Panel2.SuspendLayout();
            this._splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._updownIncrement)).BeginInit();
            this._panel.SuspendLayout();
            this._gbAdvanced.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnOK
            // 
            this._btnOK.Location = new System.Drawing.Point(567, 489);
            this._btnOK.TabIndex = 1;
            // 
            // _btnCancel
            // 
            this._btnCancel.Location = new System.Drawing.Point(680, 489);
            this._btnCancel.TabIndex = 2;
            // 
            // _helpLink
            // 
            this._helpLink.Location = new System.Drawing.Point(14, 496);
            this._helpLink.MinimumSize = new System.Drawing.Size(0, 21);
            this._helpLink.Padding = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this._helpLink.Size = new System.Drawing.Size(86, 21);
            this._helpLink.Text = "Close help";
            // 
            // _helpPanel
            // 
            this._helpPanel.Size = new System.Drawing.Size(285, 457);
            // 
            // _splitContainerMain
            // 
            this._splitContainerMain.Location = new System.Drawing.Point(14, 15);
            this._splitContainerMain.Panel1.Controls.Add(this._panel);
            this._splitContainerMain.Panel1MinSize = 296;
            this._splitContainerMain.Panel2MinSize = 130;
            this._splitContainerMain.Size = new System.Drawing.Size(772, 459);
            this._splitContainerMain.SplitterDistance = 479;
            this._splitContainerMain.SplitterWidth = 6;
            // 
            // _htmlFolders
            // 
            this._htmlFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._htmlFolders.Location = new System.Drawing.Point(155, 88);
            this._htmlFolders.Margin = new System.Windows.Forms.Padding(0);
            this._htmlFolders.Name = "_htmlFolders";
            this._htmlFolders.Project = null;
            this._htmlFolders.Size = new System.Drawing.Size(316, 24);
            this._htmlFolders.TabIndex = 5;
            this._toolTip.SetToolTip(this._htmlFolders, "Defines the folder where documents are stored.");
            this._htmlFolders.Type = DocToHelpUI.DocumentType.Html;
            // 
            // _cmbCss
            // 
            this._cmbCss.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbCss.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbCss.FormattingEnabled = true;
            this._cmbCss.InitialDir = "F:\\Program Files (x86)\\VelteNor\\DocToHelp\\DefaultCSSFiles";            
            this._cmbCss.Location = new System.Drawing.Point(155, 22);
            this._cmbCss.Name = "_cmbCss";
            this._cmbCss.Size = new System.Drawing.Size(316, 23);
            this._cmbCss.TabIndex = 1;
            this._toolTip.SetToolTip(this._cmbCss, "Specifies the style sheet that will be attached to HTML documents.");
            // 
            // _cmbDot
            // 
            this._cmbDot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbDot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbDot.FormattingEnabled = true;
            this._cmbDot.InitialDir = "f:\\users\\devuser\\appdata\\roaming\\microsoft\\templates";
            this._cmbDot.Location = new System.Drawing.Point(155, 55);
            this._cmbDot.Name = "_cmbDot";
            this._cmbDot.ShowStyleSheets = false;
            this._cmbDot.Size = new System.Drawing.Size(316, 23);
            this._cmbDot.TabIndex = 3;
            this._toolTip.SetToolTip(this._cmbDot, "Specifies the document template that will be attached to new Word documents.");
            // 
            // _txtOnPage
            // 
            this._txtOnPage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtOnPage.Location = new System.Drawing.Point(155, 110);
            this._txtOnPage.MaxLength = 255;
            this._txtOnPage.Name = "_txtOnPage";
            this._txtOnPage.Size = new System.Drawing.Size(316, 23);
            this._txtOnPage.TabIndex = 7;
            this._toolTip.SetToolTip(this._txtOnPage, "Specifies the text used when completing a cross-reference in the Word toobar.");
            // 
            // _cmbUrlMode
            // 
            this._cmbUrlMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbUrlMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbUrlMode.FormattingEnabled = true;
            this._cmbUrlMode.Items.AddRange(new object[] {
            "Full Title",
            "Ascii Only",
            "Internal Topic IDs"});
            this._cmbUrlMode.Location = new System.Drawing.Point(155, 78);
            this._cmbUrlMode.Name = "_cmbUrlMode";
            this._cmbUrlMode.Size = new System.Drawing.Size(316, 23);
            this._cmbUrlMode.TabIndex = 5;
            this._toolTip.SetToolTip(this._cmbUrlMode, "Determines the rules used for naming the .htm files generated for WinHelp targets.");
            // 
            // _chkTextPopups
            // 
            this._chkTextPopups.AutoSize = true;
            this._chkTextPopups.Location = new System.Drawing.Point(211, 52);
            this._chkTextPopups.Name = "_chkTextPopups";
            this._chkTextPopups.Size = new System.Drawing.Size(117, 19);
            this._chkTextPopups.TabIndex = 3;
            this._chkTextPopups.Text = "Plain text popups";
            this._toolTip.SetToolTip(this._chkTextPopups, "Determines whether popup topics should contain plain text only.");
            this._chkTextPopups.UseVisualStyleBackColor = true;
            // 
            // _chkKeepBreaks
            // 
            this._chkKeepBreaks.AutoSize = true;
            this._chkKeepBreaks.Location = new System.Drawing.Point(23, 52);
            this._chkKeepBreaks.Name = "_chkKeepBreaks";
            this._chkKeepBreaks.Size = new System.Drawing.Size(118, 19);
            this._chkKeepBreaks.TabIndex = 1;
            this._chkKeepBreaks.Text = "Keep page breaks";
            this._toolTip.SetToolTip(this._chkKeepBreaks, "Determines whether page breaks in the source documents are kept when generating P" +
                    "rinted Manual Help targets.");
            this._chkKeepBreaks.UseVisualStyleBackColor = true;
            // 
            // _chkKeepOutline
            // 
            this._chkKeepOutline.AutoSize = true;
            this._chkKeepOutline.Location = new System.Drawing.Point(23, 25);
            this._chkKeepOutline.Name = "_chkKeepOutline";
            this._chkKeepOutline.Size = new System.Drawing.Size(142, 19);
            this._chkKeepOutline.TabIndex = 0;
            this._chkKeepOutline.Text = "Keep outline numbers";
            this._toolTip.SetToolTip(this._chkKeepOutline, "Determines whether outline numbers in topic headers are kept when generating onli" +
                    "ne help targets.");
            this._chkKeepOutline.UseVisualStyleBackColor = true;
            // 
            // _chkIndent
            // 
            this._chkIndent.AutoSize = true;
            this._chkIndent.Location = new System.Drawing.Point(211, 25);
            this._chkIndent.Name = "_chkIndent";
            this._chkIndent.Size = new System.Drawing.Size(117, 19);
            this._chkIndent.TabIndex = 2;
            this._chkIndent.Text = "Adjust left indent";
            this._toolTip.SetToolTip(this._chkIndent, "Determines whether paragraph indentation is adjusted to account for wide margins" +
                    " when building online help.");
            this._chkIndent.UseVisualStyleBackColor = true;
            // 
            // _updownIncrement
            // 
            this._updownIncrement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._updownIncrement.Location = new System.Drawing.Point(155, 52);
            this._updownIncrement.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this._updownIncrement.Name = "_updownIncrement";
            this._updownIncrement.Size = new System.Drawing.Size(316, 23);
            this._updownIncrement.TabIndex = 2;
            this._toolTip.SetToolTip(this._updownIncrement, "Starting number for automatically generated context IDs.");
            this._updownIncrement.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // _chkAutoId
            // 
            this._chkAutoId.AutoSize = true;
            this._chkAutoId.Location = new System.Drawing.Point(23, 25);
            this._chkAutoId.Name = "_chkAutoId";
            this._chkAutoId.Size = new System.Drawing.Size(209, 19);
            this._chkAutoId.TabIndex = 0;
            this._chkAutoId.Text = "Generate context IDs automatically";
            this._toolTip.SetToolTip(this._chkAutoId, "Determines whether context IDs should be generated automatically for all topics.");
            this._chkAutoId.UseVisualStyleBackColor = true;
            // 
            // _pluginsFolder
            // 
            this._pluginsFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._pluginsFolder.Location = new System.Drawing.Point(155, 22);
            this._pluginsFolder.Margin = new System.Windows.Forms.Padding(0);
            this._pluginsFolder.Name = "_pluginsFolder";
            this._pluginsFolder.Project = null;
            this._pluginsFolder.Size = new System.Drawing.Size(316, 24);
            this._pluginsFolder.TabIndex = 1;
            this._toolTip.SetToolTip(this._pluginsFolder, "Defines the folder where pluggable documents are stored.");
            this._pluginsFolder.Type = DocToHelpUI.DocumentType.Pluggable;
            // 
            // _mediaFolder
            // 
            this._mediaFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._mediaFolder.Location = new System.Drawing.Point(155, 53);
            this._mediaFolder.Margin = new System.Windows.Forms.Padding(0);
            this._mediaFolder.Name = "_mediaFolder";
            this._mediaFolder.Project = null;
            this._mediaFolder.Size = new System.Drawing.Size(316, 24);
            this._mediaFolder.TabIndex = 1;
            this._toolTip.SetToolTip(this._mediaFolder, "Defines the folder where media supporting files are stored.");
            this._mediaFolder.Type = DocToHelpUI.DocumentType.Media;
            // 
            // _panel
            // 
            this._panel.AutoScroll = true;
            this._panel.Controls.Add(this._gbAdvanced);
            this._panel.Controls.Add(this.groupBox2);
            this._panel.Controls.Add(this.groupBox3);
            this._panel.Controls.Add(this.groupBox1);
            this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel.Location = new System.Drawing.Point(0, 0);
            this._panel.Name = "_panel";
            this._panel.Size = new System.Drawing.Size(479, 459);
            this._panel.TabIndex = 0;
            // 
            // _gbAdvanced
            // 
            this._gbAdvanced.Controls.Add(this._pluginsFolder);
            this._gbAdvanced.Controls.Add(this._lblPluginFolders);
            this._gbAdvanced.Controls.Add(this._mediaFolder);
            this._gbAdvanced.Controls.Add(this._lblMediaFolders);
            this._gbAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
            this._gbAdvanced.Location = new System.Drawing.Point(0, 374);
            this._gbAdvanced.Name = "_gbAdvanced";
            this._gbAdvanced.Size = new System.Drawing.Size(479, 83);
            this._gbAdvanced.TabIndex = 5;
            this._gbAdvanced.TabStop = false;
            this._gbAdvanced.Text = "Advanced";
            // 
            // _lblPluginFolders
            // 
            this._lblPluginFolders.AutoSize = true;
            this._lblPluginFolders.Location = new System.Drawing.Point(20, 25);
            this._lblPluginFolders.Name = "_lblPluginFolders";
            this._lblPluginFolders.Size = new System.Drawing.Size(91, 15);
            this._lblPluginFolders.TabIndex = 0;
            this._lblPluginFolders.Text = "Plugin folder(s):";
            // 
            // _lblMediaFolders
            // 
            this._lblMediaFolders.AutoSize = true;
            this._lblMediaFolders.Location = new System.Drawing.Point(20, 54);
            this._lblMediaFolders.Name = "_lblMediaFolders";
            this._lblMediaFolders.Size = new System.Drawing.Size(90, 15);
            this._lblMediaFolders.TabIndex = 0;
            this._lblMediaFolders.Text = "Media folder(s):";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._updownIncrement);
            this.groupBox2.Controls.Add(this._chkAutoId);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 287);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(479, 87);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Context IDs";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 15);
            this.label6.TabIndex = 1;
            this.label6.Text = "ID offset:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._chbIsHub);
            this.groupBox3.Controls.Add(this._txtOnPage);
            this.groupBox3.Controls.Add(this._cmbUrlMode);
            this.groupBox3.Controls.Add(this._chkTextPopups);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this._chkKeepBreaks);
            this.groupBox3.Controls.Add(this._chkKeepOutline);
            this.groupBox3.Controls.Add(this._chkIndent);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 122);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(479, 165);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Output options";
            // 
            // _chbIsHub
            // 
            this._chbIsHub.AutoSize = true;
            this._chbIsHub.Location = new System.Drawing.Point(23, 141);
            this._chbIsHub.Name = "_chbIsHub";
            this._chbIsHub.Size = new System.Drawing.Size(146, 19);
            this._chbIsHub.TabIndex = 8;
            this._chbIsHub.Text = "Is modular hub project";
            this._chbIsHub.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 82);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 15);
            this.label8.TabIndex = 4;
            this.label8.Text = "URL mode:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 113);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 15);
            this.label9.TabIndex = 6;
            this.label9.Text = "\'On Page\' text:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._htmlFolders);
            this.groupBox1.Controls.Add(this._cmbDot);
            this.groupBox1.Controls.Add(this._cmbCss);
            this.groupBox1.Controls.Add(this._lblDefaultTemplate);
            this.groupBox1.Controls.Add(this._lblDefaultCSS);
            this.groupBox1.Controls.Add(this._lblDocumentFolders);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(479, 122);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Documents";
            // 
            // _lblDefaultTemplate
            // 
            this._lblDefaultTemplate.AutoSize = true;
            this._lblDefaultTemplate.Location = new System.Drawing.Point(20, 58);
            this._lblDefaultTemplate.Name = "_lblDefaultTemplate";
            this._lblDefaultTemplate.Size = new System.Drawing.Size(98, 15);
            this._lblDefaultTemplate.TabIndex = 2;
            this._lblDefaultTemplate.Text = "Default template:";
            // 
            // _lblDefaultCSS
            // 
            this._lblDefaultCSS.AutoSize = true;
            this._lblDefaultCSS.Location = new System.Drawing.Point(20, 25);
            this._lblDefaultCSS.Name = "_lblDefaultCSS";
            this._lblDefaultCSS.Size = new System.Drawing.Size(71, 15);
            this._lblDefaultCSS.TabIndex = 0;
            this._lblDefaultCSS.Text = "Default CSS:";
            // 
            // _lblDocumentFolders
            // 
            this._lblDocumentFolders.AutoSize = true;
            this._lblDocumentFolders.Location = new System.Drawing.Point(20, 92);
            this._lblDocumentFolders.Name = "_lblDocumentFolders";
            this._lblDocumentFolders.Size = new System.Drawing.Size(113, 15);
            this._lblDocumentFolders.TabIndex = 4;
            this._lblDocumentFolders.Text = "Document folder(s):";
            // 
            // D2HProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(801, 532);
            this.HelpPanelWidth = 287;
            this.IsHelpPanelVisible = true;
            this.MainPanelMinimumWidth = 330;
            this.MinimumSize = new System.Drawing.Size(493, 270);
            this.Name = "D2HProjectForm";
            this.Text = "Project Settings";
            this._splitContainerMain.Panel1.ResumeLayout(false);
            this._splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).EndInit();
            this._splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._updownIncrement)).EndInit();
            this._panel.ResumeLayout(false);
            this._gbAdvanced.ResumeLayout(false);
            this._gbAdvanced.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
