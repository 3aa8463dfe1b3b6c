namespace DocToHelpUI
{
    partial class D2HNewProjectForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabWizard = new System.Windows.Forms.TabControl();
            this.tabPageStep1 = new System.Windows.Forms.TabPage();
            this.labelStep1Browse = new System.Windows.Forms.Label();
            this.labelStep1ProjectName = new System.Windows.Forms.Label();
            this.textBoxStep1ProjectName = new System.Windows.Forms.TextBox();
            this.lblFileName = new System.Windows.Forms.Label();
            this.buttonStep1Browse = new System.Windows.Forms.Button();
            this.textBoxStep1Browse = new System.Windows.Forms.TextBox();
            this.labelStep1Note2 = new System.Windows.Forms.Label();
            this.labelStep1Note1 = new System.Windows.Forms.Label();
            this.tabPageStep2 = new System.Windows.Forms.TabPage();
            this.checkBoxStep2CopyFile = new System.Windows.Forms.CheckBox();
            this.lblCopyFileName = new System.Windows.Forms.Label();
            this.buttonStep2CopyFileBrowse = new System.Windows.Forms.Button();
            this.textBoxStep2CopyFile = new System.Windows.Forms.TextBox();
            this.labelStep2Note1 = new System.Windows.Forms.Label();
            this.tabPageStep3 = new System.Windows.Forms.TabPage();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.lblDefaultLanguageDesc = new System.Windows.Forms.Label();
            this.lblDefaultLanguage = new System.Windows.Forms.Label();
            this.tabPageStep4 = new System.Windows.Forms.TabPage();
            this.pictureBoxStep4CSS = new System.Windows.Forms.PictureBox();
            this.llAboutStyles = new System.Windows.Forms.LinkLabel();
            this.lblTemplateDescription = new System.Windows.Forms.Label();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.lblTemplateSeparator = new System.Windows.Forms.Label();
            this.lblStyleSheet = new System.Windows.Forms.Label();
            this.lblStyleSheetDescription = new System.Windows.Forms.Label();
            this.cmbStyleSheet = new System.Windows.Forms.ComboBox();
            this.lblStyleSheetSeparator = new System.Windows.Forms.Label();
            this.lblDocTemplate = new System.Windows.Forms.Label();
            this.pictureBoxStep4Template = new System.Windows.Forms.PictureBox();
            this.labelStep4Note = new System.Windows.Forms.Label();
            this.cmbTemplate = new System.Windows.Forms.ComboBox();
            this.tabPageStep5 = new System.Windows.Forms.TabPage();
            this.labelStep5Note2 = new System.Windows.Forms.Label();
            this.llAboutTargets = new System.Windows.Forms.LinkLabel();
            this.lblHelpTarget = new System.Windows.Forms.Label();
            this.listViewStep5Target = new System.Windows.Forms.ListView();
            this.columnTarget = new System.Windows.Forms.ColumnHeader();
            this.labelStep5Note = new System.Windows.Forms.Label();
            this.tabPageStep6 = new System.Windows.Forms.TabPage();
            this.labelStep6Empty = new System.Windows.Forms.Label();
            this.labelStep6Import = new System.Windows.Forms.Label();
            this.labelStep6HTML = new System.Windows.Forms.Label();
            this.labelStep6MSWord = new System.Windows.Forms.Label();
            this.labelStep6XHTML = new System.Windows.Forms.Label();
            this.radioButtonStep6Import = new System.Windows.Forms.RadioButton();
            this.lblInitialDocument = new System.Windows.Forms.Label();
            this.radioButtonStep6XHTML = new System.Windows.Forms.RadioButton();
            this.radioButtonStep6HTML = new System.Windows.Forms.RadioButton();
            this.radioButtonStep6Empty = new System.Windows.Forms.RadioButton();
            this.radioButtonStep6MSWord = new System.Windows.Forms.RadioButton();
            this.labelStep6Note = new System.Windows.Forms.Label();
            this.tabPageStep7 = new System.Windows.Forms.TabPage();
            this.lvSummary = new System.Windows.Forms.ListView();
            this.chProperty = new System.Windows.Forms.ColumnHeader();
            this.chValue = new System.Windows.Forms.ColumnHeader();
            this.lblReady = new System.Windows.Forms.Label();
            this.labelStep7Note = new System.Windows.Forms.Label();
            this.imageListTemplates = new System.Windows.Forms.ImageList(this.components);
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabWizard.SuspendLayout();
            this.tabPageStep1.SuspendLayout();
            this.tabPageStep2.SuspendLayout();
            this.tabPageStep3.SuspendLayout();
            this.tabPageStep4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep4CSS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep4Template)).BeginInit();
            this.tabPageStep5.SuspendLayout();
            this.tabPageStep6.SuspendLayout();
            this.tabPageStep7.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabWizard
            // 
            this.tabWizard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabWizard.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabWizard.Controls.Add(this.tabPageStep1);
            this.tabWizard.Controls.Add(this.tabPageStep2);
            this.tabWizard.Controls.Add(this.tabPageStep3);
            this.tabWizard.Controls.Add(this.tabPageStep4);
            this.tabWizard.Controls.Add(this.tabPageStep5);
            this.tabWizard.Controls.Add(this.tabPageStep6);
            this.tabWizard.Controls.Add(this.tabPageStep7);
            this.tabWizard.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabWizard.Location = new System.Drawing.Point(0, 0);
            this.tabWizard.Name = "tabWizard";
            this.tabWizard.SelectedIndex = 0;
            this.tabWizard.Size = new System.Drawing.Size(515, 383);
            this.tabWizard.TabIndex = 0;
            this.tabWizard.TabStop = false;
            // 
            // tabPageStep1
            // 
            this.tabPageStep1.Controls.Add(this.labelStep1Browse);
            this.tabPageStep1.Controls.Add(this.labelStep1ProjectName);
            this.tabPageStep1.Controls.Add(this.textBoxStep1ProjectName);
            this.tabPageStep1.Controls.Add(this.lblFileName);
            this.tabPageStep1.Controls.Add(this.buttonStep1Browse);
            this.tabPageStep1.Controls.Add(this.textBoxStep1Browse);
            this.tabPageStep1.Controls.Add(this.labelStep1Note2);
            this.tabPageStep1.Controls.Add(this.labelStep1Note1);
            this.tabPageStep1.Location = new System.Drawing.Point(4, 25);
            this.tabPageStep1.Name = "tabPageStep1";
            this.tabPageStep1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStep1.Size = new System.Drawing.Size(507, 354);
            this.tabPageStep1.TabIndex = 0;
            this.tabPageStep1.Text = "tabPage1";
            this.tabPageStep1.UseVisualStyleBackColor = true;
            // 
            // labelStep1Browse
            // 
            this.labelStep1Browse.AutoSize = true;
            this.labelStep1Browse.Location = new System.Drawing.Point(8, 106);
            this.labelStep1Browse.Name = "labelStep1Browse";
            this.labelStep1Browse.Size = new System.Drawing.Size(48, 13);
            this.labelStep1Browse.TabIndex = 8;
            this.labelStep1Browse.Text = "Location";
            this.labelStep1Browse.UseMnemonic = false;
            // 
            // labelStep1ProjectName
            // 
            this.labelStep1ProjectName.AutoSize = true;
            this.labelStep1ProjectName.Location = new System.Drawing.Point(8, 54);
            this.labelStep1ProjectName.Name = "labelStep1ProjectName";
            this.labelStep1ProjectName.Size = new System.Drawing.Size(71, 13);
            this.labelStep1ProjectName.TabIndex = 7;
            this.labelStep1ProjectName.Text = "Project Name";
            this.labelStep1ProjectName.UseMnemonic = false;
            // 
            // textBoxStep1ProjectName
            // 
            this.textBoxStep1ProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxStep1ProjectName.Location = new System.Drawing.Point(8, 76);
            this.textBoxStep1ProjectName.MaxLength = 248;
            this.textBoxStep1ProjectName.Name = "textBoxStep1ProjectName";
            this.textBoxStep1ProjectName.Size = new System.Drawing.Size(459, 20);
            this.textBoxStep1ProjectName.TabIndex = 0;
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFileName.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFileName.Location = new System.Drawing.Point(6, 6);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(491, 32);
            this.lblFileName.TabIndex = 0;
            this.lblFileName.Text = "Name Your Project";
            // 
            // buttonStep1Browse
            // 
            this.buttonStep1Browse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStep1Browse.Location = new System.Drawing.Point(472, 127);
            this.buttonStep1Browse.Name = "buttonStep1Browse";
            this.buttonStep1Browse.Size = new System.Drawing.Size(27, 21);
            this.buttonStep1Browse.TabIndex = 2;
            this.buttonStep1Browse.Text = "...";
            this.buttonStep1Browse.UseVisualStyleBackColor = true;
            this.buttonStep1Browse.Click += new System.EventHandler(this.buttonStep1Browse_Click);
            // 
            // textBoxStep1Browse
            // 
            this.textBoxStep1Browse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxStep1Browse.Location = new System.Drawing.Point(8, 128);
            this.textBoxStep1Browse.Name = "textBoxStep1Browse";
            this.textBoxStep1Browse.Size = new System.Drawing.Size(459, 20);
            this.textBoxStep1Browse.TabIndex = 1;
            // 
            // labelStep1Note2
            // 
            this.labelStep1Note2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep1Note2.Location = new System.Drawing.Point(8, 212);
            this.labelStep1Note2.Name = "labelStep1Note2";
            this.labelStep1Note2.Size = new System.Drawing.Size(491, 64);
            this.labelStep1Note2.TabIndex = 4;
            this.labelStep1Note2.Text = "Avoid locations that already contain a Doc-To-Help project file (.d2h).";
            // 
            // labelStep1Note1
            // 
            this.labelStep1Note1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep1Note1.Location = new System.Drawing.Point(8, 160);
            this.labelStep1Note1.Name = "labelStep1Note1";
            this.labelStep1Note1.Size = new System.Drawing.Size(491, 43);
            this.labelStep1Note1.TabIndex = 3;
            this.labelStep1Note1.Text = "Doc-To-Help will create a project directory for you. To specify a different one, click the Browse button.";
            this.labelStep1Note1.UseMnemonic = false;
            // 
            // tabPageStep2
            // 
            this.tabPageStep2.Controls.Add(this.checkBoxStep2CopyFile);
            this.tabPageStep2.Controls.Add(this.lblCopyFileName);
            this.tabPageStep2.Controls.Add(this.buttonStep2CopyFileBrowse);
            this.tabPageStep2.Controls.Add(this.textBoxStep2CopyFile);
            this.tabPageStep2.Controls.Add(this.labelStep2Note1);
            this.tabPageStep2.Location = new System.Drawing.Point(4, 25);
            this.tabPageStep2.Name = "tabPageStep2";
            this.tabPageStep2.Size = new System.Drawing.Size(507, 354);
            this.tabPageStep2.TabIndex = 7;
            this.tabPageStep2.Text = "tabPage1";
            this.tabPageStep2.UseVisualStyleBackColor = true;
            // 
            // checkBoxStep2CopyFile
            // 
            this.checkBoxStep2CopyFile.AutoSize = true;
            this.checkBoxStep2CopyFile.Location = new System.Drawing.Point(8, 110);
            this.checkBoxStep2CopyFile.Name = "checkBoxStep2CopyFile";
            this.checkBoxStep2CopyFile.Size = new System.Drawing.Size(174, 17);
            this.checkBoxStep2CopyFile.TabIndex = 1;
            this.checkBoxStep2CopyFile.Text = "Import settings from this project:";
            this.checkBoxStep2CopyFile.UseVisualStyleBackColor = true;
            this.checkBoxStep2CopyFile.CheckedChanged += new System.EventHandler(this.checkBoxStep2CopyFile_CheckedChanged);
            // 
            // lblCopyFileName
            // 
            this.lblCopyFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCopyFileName.Font = new System.Drawing.Font("Tahoma", 15.75F);
            this.lblCopyFileName.Location = new System.Drawing.Point(6, 6);
            this.lblCopyFileName.Name = "lblCopyFileName";
            this.lblCopyFileName.Size = new System.Drawing.Size(414, 32);
            this.lblCopyFileName.TabIndex = 0;
            this.lblCopyFileName.Text = "Import Settings From an Existing Project";
            // 
            // buttonStep2CopyFileBrowse
            // 
            this.buttonStep2CopyFileBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStep2CopyFileBrowse.Enabled = false;
            this.buttonStep2CopyFileBrowse.Location = new System.Drawing.Point(472, 143);
            this.buttonStep2CopyFileBrowse.Name = "buttonStep2CopyFileBrowse";
            this.buttonStep2CopyFileBrowse.Size = new System.Drawing.Size(27, 21);
            this.buttonStep2CopyFileBrowse.TabIndex = 3;
            this.buttonStep2CopyFileBrowse.Text = "...";
            this.buttonStep2CopyFileBrowse.UseVisualStyleBackColor = true;
            this.buttonStep2CopyFileBrowse.Click += new System.EventHandler(this.buttonStep2CopyFileBrowse_Click);
            // 
            // textBoxStep2CopyFile
            // 
            this.textBoxStep2CopyFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxStep2CopyFile.Enabled = false;
            this.textBoxStep2CopyFile.Location = new System.Drawing.Point(8, 143);
            this.textBoxStep2CopyFile.Name = "textBoxStep2CopyFile";
            this.textBoxStep2CopyFile.Size = new System.Drawing.Size(458, 20);
            this.textBoxStep2CopyFile.TabIndex = 2;
            // 
            // labelStep2Note1
            // 
            this.labelStep2Note1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep2Note1.Location = new System.Drawing.Point(8, 50);
            this.labelStep2Note1.Name = "labelStep2Note1";
            this.labelStep2Note1.Size = new System.Drawing.Size(491, 54);
            this.labelStep2Note1.TabIndex = 4;
            this.labelStep2Note1.UseMnemonic = false;
            // 
            // tabPageStep3
            // 
            this.tabPageStep3.Controls.Add(this.cmbLanguage);
            this.tabPageStep3.Controls.Add(this.lblDefaultLanguageDesc);
            this.tabPageStep3.Controls.Add(this.lblDefaultLanguage);
            this.tabPageStep3.Location = new System.Drawing.Point(4, 25);
            this.tabPageStep3.Name = "tabPageStep3";
            this.tabPageStep3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStep3.Size = new System.Drawing.Size(507, 354);
            this.tabPageStep3.TabIndex = 3;
            this.tabPageStep3.Text = "tabPage1";
            this.tabPageStep3.UseVisualStyleBackColor = true;
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Location = new System.Drawing.Point(8, 110);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(491, 21);
            this.cmbLanguage.Sorted = true;
            this.cmbLanguage.TabIndex = 2;
            // 
            // lblDefaultLanguageDesc
            // 
            this.lblDefaultLanguageDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDefaultLanguageDesc.Location = new System.Drawing.Point(8, 50);
            this.lblDefaultLanguageDesc.Name = "lblDefaultLanguageDesc";
            this.lblDefaultLanguageDesc.Size = new System.Drawing.Size(491, 54);
            this.lblDefaultLanguageDesc.TabIndex = 1;
            this.lblDefaultLanguageDesc.UseMnemonic = false;
            // 
            // lblDefaultLanguage
            // 
            this.lblDefaultLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDefaultLanguage.Font = new System.Drawing.Font("Tahoma", 15.75F);
            this.lblDefaultLanguage.Location = new System.Drawing.Point(6, 6);
            this.lblDefaultLanguage.Name = "lblDefaultLanguage";
            this.lblDefaultLanguage.Size = new System.Drawing.Size(493, 32);
            this.lblDefaultLanguage.TabIndex = 0;
            this.lblDefaultLanguage.Text = "Select the Default Language";
            // 
            // tabPageStep4
            // 
            this.tabPageStep4.Controls.Add(this.pictureBoxStep4CSS);
            this.tabPageStep4.Controls.Add(this.llAboutStyles);
            this.tabPageStep4.Controls.Add(this.lblTemplateDescription);
            this.tabPageStep4.Controls.Add(this.lblTemplate);
            this.tabPageStep4.Controls.Add(this.lblTemplateSeparator);
            this.tabPageStep4.Controls.Add(this.lblStyleSheet);
            this.tabPageStep4.Controls.Add(this.lblStyleSheetDescription);
            this.tabPageStep4.Controls.Add(this.cmbStyleSheet);
            this.tabPageStep4.Controls.Add(this.lblStyleSheetSeparator);
            this.tabPageStep4.Controls.Add(this.lblDocTemplate);
            this.tabPageStep4.Controls.Add(this.pictureBoxStep4Template);
            this.tabPageStep4.Controls.Add(this.labelStep4Note);
            this.tabPageStep4.Controls.Add(this.cmbTemplate);
            this.tabPageStep4.Location = new System.Drawing.Point(4, 25);
            this.tabPageStep4.Name = "tabPageStep4";
            this.tabPageStep4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStep4.Size = new System.Drawing.Size(507, 354);
            this.tabPageStep4.TabIndex = 2;
            this.tabPageStep4.Text = "tabPage1";
            this.tabPageStep4.UseVisualStyleBackColor = true;
            // 
            // pictureBoxStep4CSS
            // 
            this.pictureBoxStep4CSS.Image = global::DocToHelpUI.Properties.Resources.stylesheet_120x149;
            this.pictureBoxStep4CSS.Location = new System.Drawing.Point(8, 109);
            this.pictureBoxStep4CSS.Name = "pictureBoxStep4CSS";
            this.pictureBoxStep4CSS.Size = new System.Drawing.Size(81, 86);
            this.pictureBoxStep4CSS.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxStep4CSS.TabIndex = 31;
            this.pictureBoxStep4CSS.TabStop = false;
            // 
            // llAboutStyles
            // 
            this.llAboutStyles.AutoSize = true;
            this.llAboutStyles.Location = new System.Drawing.Point(8, 335);
            this.llAboutStyles.Name = "llAboutStyles";
            this.llAboutStyles.Size = new System.Drawing.Size(119, 13);
            this.llAboutStyles.TabIndex = 7;
            this.llAboutStyles.TabStop = true;
            this.llAboutStyles.Text = "Learn more about styles";
            this.llAboutStyles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llAboutStyles_LinkClicked);
            // 
            // lblTemplateDescription
            // 
            this.lblTemplateDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTemplateDescription.Location = new System.Drawing.Point(149, 282);
            this.lblTemplateDescription.Name = "lblTemplateDescription";
            this.lblTemplateDescription.Size = new System.Drawing.Size(350, 40);
            this.lblTemplateDescription.TabIndex = 30;
            this.lblTemplateDescription.Text = "This template will be used for your Microsoft® Word documents.";
            // 
            // lblTemplate
            // 
            this.lblTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTemplate.Location = new System.Drawing.Point(120, 225);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(144, 25);
            this.lblTemplate.TabIndex = 5;
            this.lblTemplate.Text = "Select document template:";
            // 
            // lblTemplateSeparator
            // 
            this.lblTemplateSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTemplateSeparator.Location = new System.Drawing.Point(225, 233);
            this.lblTemplateSeparator.Name = "lblTemplateSeparator";
            this.lblTemplateSeparator.Size = new System.Drawing.Size(274, 1);
            this.lblTemplateSeparator.TabIndex = 5;
            this.lblTemplateSeparator.Text = "label4";
            // 
            // lblStyleSheet
            // 
            this.lblStyleSheet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStyleSheet.Location = new System.Drawing.Point(120, 109);
            this.lblStyleSheet.Name = "lblStyleSheet";
            this.lblStyleSheet.Size = new System.Drawing.Size(144, 23);
            this.lblStyleSheet.TabIndex = 3;
            this.lblStyleSheet.Text = "Select style sheet type:";
            // 
            // lblStyleSheetDescription
            // 
            this.lblStyleSheetDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStyleSheetDescription.Location = new System.Drawing.Point(146, 162);
            this.lblStyleSheetDescription.Name = "lblStyleSheetDescription";
            this.lblStyleSheetDescription.Size = new System.Drawing.Size(353, 40);
            this.lblStyleSheetDescription.TabIndex = 25;
            this.lblStyleSheetDescription.Text = "This style sheet will be used for your HTML and XHTML documents.";
            // 
            // cmbStyleSheet
            // 
            this.cmbStyleSheet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbStyleSheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStyleSheet.FormattingEnabled = true;
            this.cmbStyleSheet.Items.AddRange(new object[] {
            "Full set of styles",
            "Minimal set of styles",
            "Add my own set of styles..."});
            this.cmbStyleSheet.Location = new System.Drawing.Point(123, 135);
            this.cmbStyleSheet.Name = "cmbStyleSheet";
            this.cmbStyleSheet.Size = new System.Drawing.Size(376, 21);
            this.cmbStyleSheet.TabIndex = 4;
            this.cmbStyleSheet.SelectedIndexChanged += new System.EventHandler(this.cmbTemplate_SelectedIndexChanged);
            // 
            // lblStyleSheetSeparator
            // 
            this.lblStyleSheetSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStyleSheetSeparator.Location = new System.Drawing.Point(225, 115);
            this.lblStyleSheetSeparator.Name = "lblStyleSheetSeparator";
            this.lblStyleSheetSeparator.Size = new System.Drawing.Size(274, 1);
            this.lblStyleSheetSeparator.TabIndex = 3;
            this.lblStyleSheetSeparator.Text = "label3";
            // 
            // lblDocTemplate
            // 
            this.lblDocTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDocTemplate.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDocTemplate.Location = new System.Drawing.Point(6, 6);
            this.lblDocTemplate.Name = "lblDocTemplate";
            this.lblDocTemplate.Size = new System.Drawing.Size(414, 32);
            this.lblDocTemplate.TabIndex = 0;
            this.lblDocTemplate.Text = "Select the Default Source Style Sets";
            // 
            // pictureBoxStep4Template
            // 
            this.pictureBoxStep4Template.Location = new System.Drawing.Point(8, 225);
            this.pictureBoxStep4Template.Name = "pictureBoxStep4Template";
            this.pictureBoxStep4Template.Size = new System.Drawing.Size(81, 86);
            this.pictureBoxStep4Template.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxStep4Template.TabIndex = 2;
            this.pictureBoxStep4Template.TabStop = false;
            // 
            // labelStep4Note
            // 
            this.labelStep4Note.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep4Note.Location = new System.Drawing.Point(8, 50);
            this.labelStep4Note.Name = "labelStep4Note";
            this.labelStep4Note.Size = new System.Drawing.Size(491, 50);
            this.labelStep4Note.TabIndex = 1;
            // 
            // cmbTemplate
            // 
            this.cmbTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplate.FormattingEnabled = true;
            this.cmbTemplate.Items.AddRange(new object[] {
            "Normal 8.5\" x 11\" Template (no left indent)",
            "Normal 8.5\" x 11\"\" Template",
            "Normal A4 Template",
            "Sidehead 8.5\" x 11\"\" Template",
            "Sidehead A4 Template",
            "Small 7\" x 9\" Crop-Marked Template",
            "Small 17.78cm x 22.68cm Crop-Marked Template",
            "Add my own set of styles..."});
            this.cmbTemplate.Location = new System.Drawing.Point(123, 255);
            this.cmbTemplate.Name = "cmbTemplate";
            this.cmbTemplate.Size = new System.Drawing.Size(376, 21);
            this.cmbTemplate.TabIndex = 6;
            this.cmbTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbTemplate_SelectedIndexChanged);
            // 
            // tabPageStep5
            // 
            this.tabPageStep5.Controls.Add(this.labelStep5Note2);
            this.tabPageStep5.Controls.Add(this.llAboutTargets);
            this.tabPageStep5.Controls.Add(this.lblHelpTarget);
            this.tabPageStep5.Controls.Add(this.listViewStep5Target);
            this.tabPageStep5.Controls.Add(this.labelStep5Note);
            this.tabPageStep5.Location = new System.Drawing.Point(4, 25);
            this.tabPageStep5.Name = "tabPageStep5";
            this.tabPageStep5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStep5.Size = new System.Drawing.Size(507, 354);
            this.tabPageStep5.TabIndex = 4;
            this.tabPageStep5.Text = "tabPage1";
            this.tabPageStep5.UseVisualStyleBackColor = true;
            // 
            // labelStep5Note2
            // 
            this.labelStep5Note2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep5Note2.Location = new System.Drawing.Point(8, 88);
            this.labelStep5Note2.Name = "labelStep5Note2";
            this.labelStep5Note2.Size = new System.Drawing.Size(491, 35);
            this.labelStep5Note2.TabIndex = 4;
            this.labelStep5Note2.Text = "You can select and build any Target once your project is created; your default choice is effective only until you choose another.";
            // 
            // llAboutTargets
            // 
            this.llAboutTargets.AutoSize = true;
            this.llAboutTargets.Location = new System.Drawing.Point(8, 268);
            this.llAboutTargets.Name = "llAboutTargets";
            this.llAboutTargets.Size = new System.Drawing.Size(125, 13);
            this.llAboutTargets.TabIndex = 3;
            this.llAboutTargets.TabStop = true;
            this.llAboutTargets.Text = "Learn more about targets";
            this.llAboutTargets.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llAboutTargets_LinkClicked);
            // 
            // lblHelpTarget
            // 
            this.lblHelpTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHelpTarget.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblHelpTarget.Location = new System.Drawing.Point(6, 6);
            this.lblHelpTarget.Name = "lblHelpTarget";
            this.lblHelpTarget.Size = new System.Drawing.Size(414, 32);
            this.lblHelpTarget.TabIndex = 0;
            this.lblHelpTarget.Text = "Select the Default Target";
            // 
            // listViewStep5Target
            // 
            this.listViewStep5Target.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewStep5Target.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnTarget});
            this.listViewStep5Target.FullRowSelect = true;
            this.listViewStep5Target.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewStep5Target.Location = new System.Drawing.Point(8, 136);
            this.listViewStep5Target.MultiSelect = false;
            this.listViewStep5Target.Name = "listViewStep5Target";
            this.listViewStep5Target.Size = new System.Drawing.Size(491, 110);
            this.listViewStep5Target.TabIndex = 2;
            this.listViewStep5Target.UseCompatibleStateImageBehavior = false;
            this.listViewStep5Target.View = System.Windows.Forms.View.Details;
            // 
            // labelStep5Note
            // 
            this.labelStep5Note.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep5Note.Location = new System.Drawing.Point(8, 56);
            this.labelStep5Note.Name = "labelStep5Note";
            this.labelStep5Note.Size = new System.Drawing.Size(491, 25);
            this.labelStep5Note.TabIndex = 1;
            this.labelStep5Note.Text = "A Target is a Doc-To-Help output. Choose the default Target for your project below.";
            // 
            // tabPageStep6
            // 
            this.tabPageStep6.Controls.Add(this.labelStep6Empty);
            this.tabPageStep6.Controls.Add(this.labelStep6Import);
            this.tabPageStep6.Controls.Add(this.labelStep6HTML);
            this.tabPageStep6.Controls.Add(this.labelStep6MSWord);
            this.tabPageStep6.Controls.Add(this.labelStep6XHTML);
            this.tabPageStep6.Controls.Add(this.radioButtonStep6Import);
            this.tabPageStep6.Controls.Add(this.lblInitialDocument);
            this.tabPageStep6.Controls.Add(this.radioButtonStep6XHTML);
            this.tabPageStep6.Controls.Add(this.radioButtonStep6HTML);
            this.tabPageStep6.Controls.Add(this.radioButtonStep6Empty);
            this.tabPageStep6.Controls.Add(this.radioButtonStep6MSWord);
            this.tabPageStep6.Controls.Add(this.labelStep6Note);
            this.tabPageStep6.Location = new System.Drawing.Point(4, 25);
            this.tabPageStep6.Name = "tabPageStep6";
            this.tabPageStep6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStep6.Size = new System.Drawing.Size(507, 354);
            this.tabPageStep6.TabIndex = 5;
            this.tabPageStep6.Text = "tabPage1";
            this.tabPageStep6.UseVisualStyleBackColor = true;
            // 
            // labelStep6Empty
            // 
            this.labelStep6Empty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep6Empty.Location = new System.Drawing.Point(45, 320);
            this.labelStep6Empty.Name = "labelStep6Empty";
            this.labelStep6Empty.Size = new System.Drawing.Size(454, 22);
            this.labelStep6Empty.TabIndex = 11;
            this.labelStep6Empty.Text = "No initial documents will be created.";
            // 
            // labelStep6Import
            // 
            this.labelStep6Import.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep6Import.Location = new System.Drawing.Point(45, 264);
            this.labelStep6Import.Name = "labelStep6Import";
            this.labelStep6Import.Size = new System.Drawing.Size(454, 32);
            this.labelStep6Import.TabIndex = 10;
            this.labelStep6Import.Text = "Import existing Word, HTML or XHTML files into this project. An import wizard will appear after the project is created.";
            // 
            // labelStep6HTML
            // 
            this.labelStep6HTML.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep6HTML.Location = new System.Drawing.Point(45, 219);
            this.labelStep6HTML.Name = "labelStep6HTML";
            this.labelStep6HTML.Size = new System.Drawing.Size(454, 22);
            this.labelStep6HTML.TabIndex = 9;
            this.labelStep6HTML.Text = "Project will include a new HTML document.";
            // 
            // labelStep6MSWord
            // 
            this.labelStep6MSWord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep6MSWord.Location = new System.Drawing.Point(45, 171);
            this.labelStep6MSWord.Name = "labelStep6MSWord";
            this.labelStep6MSWord.Size = new System.Drawing.Size(454, 22);
            this.labelStep6MSWord.TabIndex = 8;
            this.labelStep6MSWord.Text = "Project will include a new Microsoft® Word document.";
            // 
            // labelStep6XHTML
            // 
            this.labelStep6XHTML.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep6XHTML.Location = new System.Drawing.Point(45, 125);
            this.labelStep6XHTML.Name = "labelStep6XHTML";
            this.labelStep6XHTML.Size = new System.Drawing.Size(454, 22);
            this.labelStep6XHTML.TabIndex = 7;
            this.labelStep6XHTML.Text = "Project will include a new XHTML document.";
            // 
            // radioButtonStep6Import
            // 
            this.radioButtonStep6Import.AutoSize = true;
            this.radioButtonStep6Import.Location = new System.Drawing.Point(11, 244);
            this.radioButtonStep6Import.Name = "radioButtonStep6Import";
            this.radioButtonStep6Import.Size = new System.Drawing.Size(113, 17);
            this.radioButtonStep6Import.TabIndex = 5;
            this.radioButtonStep6Import.Text = "&Import existing files";
            this.radioButtonStep6Import.UseVisualStyleBackColor = true;
            // 
            // lblInitialDocument
            // 
            this.lblInitialDocument.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInitialDocument.Font = new System.Drawing.Font("Tahoma", 15.75F);
            this.lblInitialDocument.Location = new System.Drawing.Point(6, 6);
            this.lblInitialDocument.Name = "lblInitialDocument";
            this.lblInitialDocument.Size = new System.Drawing.Size(414, 32);
            this.lblInitialDocument.TabIndex = 0;
            this.lblInitialDocument.Text = "Select Source Content Type";
            // 
            // radioButtonStep6XHTML
            // 
            this.radioButtonStep6XHTML.AutoSize = true;
            this.radioButtonStep6XHTML.Checked = true;
            this.radioButtonStep6XHTML.Location = new System.Drawing.Point(11, 105);
            this.radioButtonStep6XHTML.Name = "radioButtonStep6XHTML";
            this.radioButtonStep6XHTML.Size = new System.Drawing.Size(112, 17);
            this.radioButtonStep6XHTML.TabIndex = 2;
            this.radioButtonStep6XHTML.TabStop = true;
            this.radioButtonStep6XHTML.Text = "&XHTML document";
            this.radioButtonStep6XHTML.UseVisualStyleBackColor = true;
            // 
            // radioButtonStep6HTML
            // 
            this.radioButtonStep6HTML.AutoSize = true;
            this.radioButtonStep6HTML.Location = new System.Drawing.Point(11, 199);
            this.radioButtonStep6HTML.Name = "radioButtonStep6HTML";
            this.radioButtonStep6HTML.Size = new System.Drawing.Size(105, 17);
            this.radioButtonStep6HTML.TabIndex = 4;
            this.radioButtonStep6HTML.Text = "&HTML document";
            this.radioButtonStep6HTML.UseVisualStyleBackColor = true;
            // 
            // radioButtonStep6Empty
            // 
            this.radioButtonStep6Empty.AutoSize = true;
            this.radioButtonStep6Empty.Location = new System.Drawing.Point(11, 300);
            this.radioButtonStep6Empty.Name = "radioButtonStep6Empty";
            this.radioButtonStep6Empty.Size = new System.Drawing.Size(183, 17);
            this.radioButtonStep6Empty.TabIndex = 6;
            this.radioButtonStep6Empty.Text = "&Empty project, no initial document";
            this.radioButtonStep6Empty.UseVisualStyleBackColor = true;
            // 
            // radioButtonStep6MSWord
            // 
            this.radioButtonStep6MSWord.AutoSize = true;
            this.radioButtonStep6MSWord.Location = new System.Drawing.Point(11, 151);
            this.radioButtonStep6MSWord.Name = "radioButtonStep6MSWord";
            this.radioButtonStep6MSWord.Size = new System.Drawing.Size(155, 17);
            this.radioButtonStep6MSWord.TabIndex = 3;
            this.radioButtonStep6MSWord.Text = "Microsoft® &Word document";
            this.radioButtonStep6MSWord.UseVisualStyleBackColor = true;
            // 
            // labelStep6Note
            // 
            this.labelStep6Note.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep6Note.Location = new System.Drawing.Point(8, 44);
            this.labelStep6Note.Name = "labelStep6Note";
            this.labelStep6Note.Size = new System.Drawing.Size(491, 52);
            this.labelStep6Note.TabIndex = 1;
            // 
            // tabPageStep7
            // 
            this.tabPageStep7.Controls.Add(this.lvSummary);
            this.tabPageStep7.Controls.Add(this.lblReady);
            this.tabPageStep7.Controls.Add(this.labelStep7Note);
            this.tabPageStep7.Location = new System.Drawing.Point(4, 25);
            this.tabPageStep7.Name = "tabPageStep7";
            this.tabPageStep7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStep7.Size = new System.Drawing.Size(507, 354);
            this.tabPageStep7.TabIndex = 6;
            this.tabPageStep7.Text = "tabPage1";
            this.tabPageStep7.UseVisualStyleBackColor = true;
            // 
            // lvSummary
            // 
            this.lvSummary.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.lvSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvSummary.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chProperty,
            this.chValue});
            this.lvSummary.FullRowSelect = true;
            this.lvSummary.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvSummary.Location = new System.Drawing.Point(8, 58);
            this.lvSummary.MultiSelect = false;
            this.lvSummary.Name = "lvSummary";
            this.lvSummary.ShowItemToolTips = true;
            this.lvSummary.Size = new System.Drawing.Size(491, 212);
            this.lvSummary.TabIndex = 2;
            this.lvSummary.TabStop = false;
            this.lvSummary.UseCompatibleStateImageBehavior = false;
            this.lvSummary.View = System.Windows.Forms.View.Details;
            // 
            // chProperty
            // 
            this.chProperty.Text = "";
            this.chProperty.Width = 150;
            // 
            // chValue
            // 
            this.chValue.Text = "";
            this.chValue.Width = 400;
            // 
            // lblReady
            // 
            this.lblReady.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReady.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblReady.Location = new System.Drawing.Point(6, 6);
            this.lblReady.Name = "lblReady";
            this.lblReady.Size = new System.Drawing.Size(414, 32);
            this.lblReady.TabIndex = 0;
            this.lblReady.Text = "Confirm Settings and Create Project";
            // 
            // labelStep7Note
            // 
            this.labelStep7Note.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStep7Note.Location = new System.Drawing.Point(8, 290);
            this.labelStep7Note.Name = "labelStep7Note";
            this.labelStep7Note.Size = new System.Drawing.Size(491, 50);
            this.labelStep7Note.TabIndex = 3;
            this.labelStep7Note.Text = "Verify the settings above, then click Finish to create your new project. If you have selected the \"Import existing files\" option, an import wizard will appear after you click Finish.";
            // 
            // imageListTemplates
            // 
            this.imageListTemplates.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListTemplates.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTemplates.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.Location = new System.Drawing.Point(218, 389);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(91, 25);
            this.buttonBack.TabIndex = 1;
            this.buttonBack.Text = "< &Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.Location = new System.Drawing.Point(315, 389);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(91, 25);
            this.buttonNext.TabIndex = 2;
            this.buttonNext.Text = "&Next >";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(412, 389);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(91, 25);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // D2HNewProjectForm
            // 
            this.AcceptButton = this.buttonNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(515, 424);
            this.Controls.Add(this.tabWizard);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonBack);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::DocToHelpUI.Properties.Resources.DocToHelp;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "D2HNewProjectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Project Wizard";
            this.tabWizard.ResumeLayout(false);
            this.tabPageStep1.ResumeLayout(false);
            this.tabPageStep1.PerformLayout();
            this.tabPageStep2.ResumeLayout(false);
            this.tabPageStep2.PerformLayout();
            this.tabPageStep3.ResumeLayout(false);
            this.tabPageStep4.ResumeLayout(false);
            this.tabPageStep4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep4CSS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStep4Template)).EndInit();
            this.tabPageStep5.ResumeLayout(false);
            this.tabPageStep5.PerformLayout();
            this.tabPageStep6.ResumeLayout(false);
            this.tabPageStep6.PerformLayout();
            this.tabPageStep7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabWizard;
        private System.Windows.Forms.TabPage tabPageStep1;
        private System.Windows.Forms.Label labelStep1Note2;
        private System.Windows.Forms.Label labelStep1Note1;
        private System.Windows.Forms.Button buttonStep1Browse;
        private System.Windows.Forms.TextBox textBoxStep1Browse;
        private System.Windows.Forms.TabPage tabPageStep4;
        private System.Windows.Forms.TabPage tabPageStep3;
        private System.Windows.Forms.TabPage tabPageStep5;
        private System.Windows.Forms.TabPage tabPageStep6;
        private System.Windows.Forms.Label labelStep4Note;
        private System.Windows.Forms.ComboBox cmbTemplate;
        private System.Windows.Forms.TabPage tabPageStep7;
        private System.Windows.Forms.PictureBox pictureBoxStep4Template;
        private System.Windows.Forms.ImageList imageListTemplates;
        private System.Windows.Forms.Label labelStep5Note;
        private System.Windows.Forms.Label labelStep6Note;
        private System.Windows.Forms.RadioButton radioButtonStep6HTML;
        private System.Windows.Forms.RadioButton radioButtonStep6Empty;
        private System.Windows.Forms.RadioButton radioButtonStep6MSWord;
        private System.Windows.Forms.Label labelStep7Note;
        private System.Windows.Forms.ListView listViewStep5Target;
        private System.Windows.Forms.ColumnHeader columnTarget;
        private System.Windows.Forms.RadioButton radioButtonStep6XHTML;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Label lblDocTemplate;
        private System.Windows.Forms.Label lblHelpTarget;
        private System.Windows.Forms.Label lblInitialDocument;
        private System.Windows.Forms.Label lblReady;
        private System.Windows.Forms.ListView lvSummary;
        private System.Windows.Forms.ColumnHeader chProperty;
        private System.Windows.Forms.ColumnHeader chValue;
        private System.Windows.Forms.TabPage tabPageStep2;
        private System.Windows.Forms.Label lblCopyFileName;
        private System.Windows.Forms.Button buttonStep2CopyFileBrowse;
        private System.Windows.Forms.TextBox textBoxStep2CopyFile;
        private System.Windows.Forms.Label labelStep2Note1;
        private System.Windows.Forms.CheckBox checkBoxStep2CopyFile;
        private System.Windows.Forms.Label labelStep1ProjectName;
        private System.Windows.Forms.TextBox textBoxStep1ProjectName;
        private System.Windows.Forms.Label labelStep1Browse;
        private System.Windows.Forms.RadioButton radioButtonStep6Import;
        private System.Windows.Forms.Label labelStep6Empty;
        private System.Windows.Forms.Label labelStep6Import;
        private System.Windows.Forms.Label labelStep6HTML;
        private System.Windows.Forms.Label labelStep6MSWord;
        private System.Windows.Forms.Label labelStep6XHTML;
        private System.Windows.Forms.Label lblTemplate;
        private System.Windows.Forms.Label lblTemplateSeparator;
        private System.Windows.Forms.Label lblStyleSheet;
        private System.Windows.Forms.Label lblStyleSheetDescription;
        private System.Windows.Forms.ComboBox cmbStyleSheet;
        private System.Windows.Forms.Label lblStyleSheetSeparator;
        private System.Windows.Forms.Label lblDefaultLanguageDesc;
        private System.Windows.Forms.Label lblDefaultLanguage;
        private System.Windows.Forms.Label lblTemplateDescription;
        private System.Windows.Forms.LinkLabel llAboutStyles;
        private System.Windows.Forms.LinkLabel llAboutTargets;
        private System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.Label labelStep5Note2;
        private System.Windows.Forms.PictureBox pictureBoxStep4CSS;
    }
}
