namespace DocToHelpUI
{
    partial class D2HExportImportForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            buttonBack = new System.Windows.Forms.Button();
            buttonNext = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            tabPageSelectObjects = new System.Windows.Forms.TabPage();
            lblNoteImg = new System.Windows.Forms.Label();
            lblNote = new System.Windows.Forms.Label();
            chkOverwrite = new System.Windows.Forms.CheckBox();
            lblSelectObjectsNote = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            chkAttributes = new System.Windows.Forms.CheckBox();
            chkStyles = new System.Windows.Forms.CheckBox();
            picTemplates = new System.Windows.Forms.PictureBox();
            chkTemplates = new System.Windows.Forms.CheckBox();
            picScripts = new System.Windows.Forms.PictureBox();
            chkStyleSheets = new System.Windows.Forms.CheckBox();
            pictureBox11 = new System.Windows.Forms.PictureBox();
            chkWindows = new System.Windows.Forms.CheckBox();
            pictureBox10 = new System.Windows.Forms.PictureBox();
            chkTargets = new System.Windows.Forms.CheckBox();
            pictureBox9 = new System.Windows.Forms.PictureBox();
            chkProjectProperties = new System.Windows.Forms.CheckBox();
            picProjectProperties = new System.Windows.Forms.PictureBox();
            chkKeywords = new System.Windows.Forms.CheckBox();
            picTargets = new System.Windows.Forms.PictureBox();
            chkGroups = new System.Windows.Forms.CheckBox();
            pictureBox5 = new System.Windows.Forms.PictureBox();
            chkVariables = new System.Windows.Forms.CheckBox();
            picStyleSheets = new System.Windows.Forms.PictureBox();
            chkScripts = new System.Windows.Forms.CheckBox();
            picStyles = new System.Windows.Forms.PictureBox();
            pictureBox3 = new System.Windows.Forms.PictureBox();
            lblSelectObjectsTitle = new System.Windows.Forms.Label();
            tabPageFileLocation = new System.Windows.Forms.TabPage();
            lblFileLocationNote2 = new System.Windows.Forms.Label();
            lblFileLocationNote1 = new System.Windows.Forms.Label();
            btnSelectFile = new System.Windows.Forms.Button();
            txtSelectFile = new System.Windows.Forms.TextBox();
            lblFileLocationTitle = new System.Windows.Forms.Label();
            tabPageSelectMode = new System.Windows.Forms.TabPage();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            lblD2HNote = new System.Windows.Forms.Label();
            lblXmlNote = new System.Windows.Forms.Label();
            lblSelectModeTitle = new System.Windows.Forms.Label();
            rbD2H = new System.Windows.Forms.RadioButton();
            rbXML = new System.Windows.Forms.RadioButton();
            tabWizard = new System.Windows.Forms.TabControl();
            tabPageFinish = new System.Windows.Forms.TabPage();
            lblSuccess = new System.Windows.Forms.Label();
            lblSuccessImage = new System.Windows.Forms.Label();
            lblResult = new System.Windows.Forms.Label();
            panErrors = new System.Windows.Forms.Panel();
            lblResultsTitle = new System.Windows.Forms.Label();
            tabPageSelectObjects.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(picTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picScripts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picProjectProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picTargets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picStyleSheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(picStyles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
            tabPageFileLocation.SuspendLayout();
            tabPageSelectMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            tabWizard.SuspendLayout();
            tabPageFinish.SuspendLayout();
            SuspendLayout();
            // 
            // buttonBack
            // 
            buttonBack.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonBack.Location = new System.Drawing.Point(271, 389);
            buttonBack.Name = "buttonBack";
            buttonBack.Size = new System.Drawing.Size(91, 25);
            buttonBack.TabIndex = 1;
            buttonBack.Text = "< &Back";
            buttonBack.UseVisualStyleBackColor = true;
            buttonBack.Click += new System.EventHandler(buttonBack_Click);
            // 
            // buttonNext
            // 
            buttonNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonNext.Location = new System.Drawing.Point(368, 389);
            buttonNext.Name = "buttonNext";
            buttonNext.Size = new System.Drawing.Size(91, 25);
            buttonNext.TabIndex = 2;
            buttonNext.Text = "&Next >";
            buttonNext.UseVisualStyleBackColor = true;
            buttonNext.Click += new System.EventHandler(buttonNext_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(465, 389);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(91, 25);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // tabPageSelectObjects
            // 
            tabPageSelectObjects.Controls.Add(lblNoteImg);
            tabPageSelectObjects.Controls.Add(lblNote);
            tabPageSelectObjects.Controls.Add(chkOverwrite);
            tabPageSelectObjects.Controls.Add(lblSelectObjectsNote);
            tabPageSelectObjects.Controls.Add(panel1);
            tabPageSelectObjects.Controls.Add(lblSelectObjectsTitle);
            tabPageSelectObjects.Location = new System.Drawing.Point(4, 25);
            tabPageSelectObjects.Name = "tabPageSelectObjects";
            tabPageSelectObjects.Padding = new System.Windows.Forms.Padding(3);
            tabPageSelectObjects.Size = new System.Drawing.Size(560, 354);
            tabPageSelectObjects.TabIndex = 2;
            tabPageSelectObjects.Text = "tabPage1";
            tabPageSelectObjects.UseVisualStyleBackColor = true;
            // 
            // lblNoteImg
            // 
            lblNoteImg.Image = global::DocToHelpUI.Properties.Resources.information_16x16;
            lblNoteImg.Location = new System.Drawing.Point(50, 282);
            lblNoteImg.Name = "lblNoteImg";
            lblNoteImg.Size = new System.Drawing.Size(16, 16);
            lblNoteImg.TabIndex = 25;
            // 
            // lblNote
            // 
            lblNote.Location = new System.Drawing.Point(70, 282);
            lblNote.Name = "lblNote";
            lblNote.Size = new System.Drawing.Size(461, 30);
            lblNote.TabIndex = 24;
            lblNote.UseMnemonic = false;
            lblNote.Visible = false;
            // 
            // chkOverwrite
            // 
            chkOverwrite.AutoSize = true;
            chkOverwrite.ForeColor = System.Drawing.SystemColors.ControlText;
            chkOverwrite.Location = new System.Drawing.Point(53, 315);
            chkOverwrite.Name = "chkOverwrite";
            chkOverwrite.Size = new System.Drawing.Size(246, 17);
            chkOverwrite.TabIndex = 3;
            chkOverwrite.Text = "Overwrite objects existing in the current project";
            chkOverwrite.UseVisualStyleBackColor = true;
            // 
            // lblSelectObjectsNote
            // 
            lblSelectObjectsNote.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblSelectObjectsNote.Location = new System.Drawing.Point(55, 64);
            lblSelectObjectsNote.Name = "lblSelectObjectsNote";
            lblSelectObjectsNote.Size = new System.Drawing.Size(462, 42);
            lblSelectObjectsNote.TabIndex = 1;
            lblSelectObjectsNote.Text = "Select objects";
            lblSelectObjectsNote.UseMnemonic = false;
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.SystemColors.Control;
            panel1.Controls.Add(chkAttributes);
            panel1.Controls.Add(chkStyles);
            panel1.Controls.Add(picTemplates);
            panel1.Controls.Add(chkTemplates);
            panel1.Controls.Add(picScripts);
            panel1.Controls.Add(chkStyleSheets);
            panel1.Controls.Add(pictureBox11);
            panel1.Controls.Add(chkWindows);
            panel1.Controls.Add(pictureBox10);
            panel1.Controls.Add(chkTargets);
            panel1.Controls.Add(pictureBox9);
            panel1.Controls.Add(chkProjectProperties);
            panel1.Controls.Add(picProjectProperties);
            panel1.Controls.Add(chkKeywords);
            panel1.Controls.Add(picTargets);
            panel1.Controls.Add(chkGroups);
            panel1.Controls.Add(pictureBox5);
            panel1.Controls.Add(chkVariables);
            panel1.Controls.Add(picStyleSheets);
            panel1.Controls.Add(chkScripts);
            panel1.Controls.Add(picStyles);
            panel1.Controls.Add(pictureBox3);
            panel1.Location = new System.Drawing.Point(53, 115);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(454, 155);
            panel1.TabIndex = 2;
            // 
            // chkAttributes
            // 
            chkAttributes.AutoSize = true;
            chkAttributes.Location = new System.Drawing.Point(51, 85);
            chkAttributes.Name = "chkAttributes";
            chkAttributes.Size = new System.Drawing.Size(70, 17);
            chkAttributes.TabIndex = 3;
            chkAttributes.Text = "Attributes";
            chkAttributes.UseVisualStyleBackColor = true;
            // 
            // chkStyles
            // 
            chkStyles.AutoSize = true;
            chkStyles.Location = new System.Drawing.Point(51, 129);
            chkStyles.Name = "chkStyles";
            chkStyles.Size = new System.Drawing.Size(54, 17);
            chkStyles.TabIndex = 5;
            chkStyles.Text = "Styles";
            chkStyles.UseVisualStyleBackColor = true;
            // 
            // picTemplates
            // 
            picTemplates.Image = global::DocToHelpUI.Properties.Resources.template_16x16;
            picTemplates.Location = new System.Drawing.Point(229, 52);
            picTemplates.Name = "picTemplates";
            picTemplates.Size = new System.Drawing.Size(16, 16);
            picTemplates.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            picTemplates.TabIndex = 23;
            picTemplates.TabStop = false;
            // 
            // chkTemplates
            // 
            chkTemplates.AutoSize = true;
            chkTemplates.Location = new System.Drawing.Point(251, 52);
            chkTemplates.Name = "chkTemplates";
            chkTemplates.Size = new System.Drawing.Size(75, 17);
            chkTemplates.TabIndex = 7;
            chkTemplates.Text = "Templates";
            chkTemplates.UseVisualStyleBackColor = true;
            // 
            // picScripts
            // 
            picScripts.Image = global::DocToHelpUI.Properties.Resources.AssocScript;
            picScripts.Location = new System.Drawing.Point(229, 30);
            picScripts.Name = "picScripts";
            picScripts.Size = new System.Drawing.Size(16, 16);
            picScripts.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            picScripts.TabIndex = 22;
            picScripts.TabStop = false;
            // 
            // chkStyleSheets
            // 
            chkStyleSheets.AutoSize = true;
            chkStyleSheets.Location = new System.Drawing.Point(251, 74);
            chkStyleSheets.Name = "chkStyleSheets";
            chkStyleSheets.Size = new System.Drawing.Size(85, 17);
            chkStyleSheets.TabIndex = 8;
            chkStyleSheets.Text = "Style Sheets";
            chkStyleSheets.UseVisualStyleBackColor = true;
            // 
            // pictureBox11
            // 
            pictureBox11.Image = global::DocToHelpUI.Properties.Resources.variable_16x16;
            pictureBox11.Location = new System.Drawing.Point(29, 63);
            pictureBox11.Name = "pictureBox11";
            pictureBox11.Size = new System.Drawing.Size(16, 16);
            pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox11.TabIndex = 21;
            pictureBox11.TabStop = false;
            // 
            // chkWindows
            // 
            chkWindows.AutoSize = true;
            chkWindows.Location = new System.Drawing.Point(51, 107);
            chkWindows.Name = "chkWindows";
            chkWindows.Size = new System.Drawing.Size(70, 17);
            chkWindows.TabIndex = 4;
            chkWindows.Text = "Windows";
            chkWindows.UseVisualStyleBackColor = true;
            // 
            // pictureBox10
            // 
            pictureBox10.Image = global::DocToHelpUI.Properties.Resources.group_16x16;
            pictureBox10.Location = new System.Drawing.Point(29, 41);
            pictureBox10.Name = "pictureBox10";
            pictureBox10.Size = new System.Drawing.Size(16, 16);
            pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox10.TabIndex = 20;
            pictureBox10.TabStop = false;
            // 
            // chkTargets
            // 
            chkTargets.AutoSize = true;
            chkTargets.Location = new System.Drawing.Point(251, 96);
            chkTargets.Name = "chkTargets";
            chkTargets.Size = new System.Drawing.Size(83, 17);
            chkTargets.TabIndex = 9;
            chkTargets.Text = "Help targets";
            chkTargets.UseVisualStyleBackColor = true;
            // 
            // pictureBox9
            // 
            pictureBox9.Image = global::DocToHelpUI.Properties.Resources.keyword_16x16;
            pictureBox9.Location = new System.Drawing.Point(29, 19);
            pictureBox9.Name = "pictureBox9";
            pictureBox9.Size = new System.Drawing.Size(16, 16);
            pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox9.TabIndex = 19;
            pictureBox9.TabStop = false;
            // 
            // chkProjectProperties
            // 
            chkProjectProperties.AutoSize = true;
            chkProjectProperties.Location = new System.Drawing.Point(251, 118);
            chkProjectProperties.Name = "chkProjectProperties";
            chkProjectProperties.Size = new System.Drawing.Size(108, 17);
            chkProjectProperties.TabIndex = 10;
            chkProjectProperties.Text = "Project properties";
            chkProjectProperties.UseVisualStyleBackColor = true;
            // 
            // picProjectProperties
            // 
            picProjectProperties.Image = global::DocToHelpUI.Properties.Resources.Properties;
            picProjectProperties.Location = new System.Drawing.Point(229, 118);
            picProjectProperties.Name = "picProjectProperties";
            picProjectProperties.Size = new System.Drawing.Size(16, 16);
            picProjectProperties.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            picProjectProperties.TabIndex = 18;
            picProjectProperties.TabStop = false;
            // 
            // chkKeywords
            // 
            chkKeywords.AutoSize = true;
            chkKeywords.Location = new System.Drawing.Point(51, 19);
            chkKeywords.Name = "chkKeywords";
            chkKeywords.Size = new System.Drawing.Size(72, 17);
            chkKeywords.TabIndex = 0;
            chkKeywords.Text = "Keywords";
            chkKeywords.UseVisualStyleBackColor = true;
            // 
            // picTargets
            // 
            picTargets.Image = global::DocToHelpUI.Properties.Resources.targets_16x16;
            picTargets.Location = new System.Drawing.Point(229, 96);
            picTargets.Name = "picTargets";
            picTargets.Size = new System.Drawing.Size(16, 16);
            picTargets.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            picTargets.TabIndex = 17;
            picTargets.TabStop = false;
            // 
            // chkGroups
            // 
            chkGroups.AutoSize = true;
            chkGroups.Location = new System.Drawing.Point(51, 41);
            chkGroups.Name = "chkGroups";
            chkGroups.Size = new System.Drawing.Size(60, 17);
            chkGroups.TabIndex = 1;
            chkGroups.Text = "Groups";
            chkGroups.UseVisualStyleBackColor = true;
            // 
            // pictureBox5
            // 
            pictureBox5.Image = global::DocToHelpUI.Properties.Resources.windows_16x16;
            pictureBox5.Location = new System.Drawing.Point(29, 107);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new System.Drawing.Size(16, 16);
            pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox5.TabIndex = 16;
            pictureBox5.TabStop = false;
            // 
            // chkVariables
            // 
            chkVariables.AutoSize = true;
            chkVariables.Location = new System.Drawing.Point(51, 63);
            chkVariables.Name = "chkVariables";
            chkVariables.Size = new System.Drawing.Size(69, 17);
            chkVariables.TabIndex = 2;
            chkVariables.Text = "Variables";
            chkVariables.UseVisualStyleBackColor = true;
            // 
            // picStyleSheets
            // 
            picStyleSheets.Image = global::DocToHelpUI.Properties.Resources.css_16x16;
            picStyleSheets.Location = new System.Drawing.Point(229, 74);
            picStyleSheets.Name = "picStyleSheets";
            picStyleSheets.Size = new System.Drawing.Size(16, 16);
            picStyleSheets.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            picStyleSheets.TabIndex = 15;
            picStyleSheets.TabStop = false;
            // 
            // chkScripts
            // 
            chkScripts.AutoSize = true;
            chkScripts.Location = new System.Drawing.Point(251, 30);
            chkScripts.Name = "chkScripts";
            chkScripts.Size = new System.Drawing.Size(58, 17);
            chkScripts.TabIndex = 6;
            chkScripts.Text = "Scripts";
            chkScripts.UseVisualStyleBackColor = true;
            // 
            // picStyles
            // 
            picStyles.Image = global::DocToHelpUI.Properties.Resources.styles_16x16;
            picStyles.Location = new System.Drawing.Point(29, 129);
            picStyles.Name = "picStyles";
            picStyles.Size = new System.Drawing.Size(16, 16);
            picStyles.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            picStyles.TabIndex = 13;
            picStyles.TabStop = false;
            // 
            // pictureBox3
            // 
            pictureBox3.Image = global::DocToHelpUI.Properties.Resources.AttributeValue;
            pictureBox3.Location = new System.Drawing.Point(29, 85);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(16, 16);
            pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox3.TabIndex = 12;
            pictureBox3.TabStop = false;
            // 
            // lblSelectObjectsTitle
            // 
            lblSelectObjectsTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblSelectObjectsTitle.AutoSize = true;
            lblSelectObjectsTitle.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblSelectObjectsTitle.Location = new System.Drawing.Point(48, 16);
            lblSelectObjectsTitle.Name = "lblSelectObjectsTitle";
            lblSelectObjectsTitle.Size = new System.Drawing.Size(300, 25);
            lblSelectObjectsTitle.TabIndex = 0;
            lblSelectObjectsTitle.Text = "Select object for import/export";
            // 
            // tabPageFileLocation
            // 
            tabPageFileLocation.Controls.Add(lblFileLocationNote2);
            tabPageFileLocation.Controls.Add(lblFileLocationNote1);
            tabPageFileLocation.Controls.Add(btnSelectFile);
            tabPageFileLocation.Controls.Add(txtSelectFile);
            tabPageFileLocation.Controls.Add(lblFileLocationTitle);
            tabPageFileLocation.Location = new System.Drawing.Point(4, 25);
            tabPageFileLocation.Name = "tabPageFileLocation";
            tabPageFileLocation.Padding = new System.Windows.Forms.Padding(3);
            tabPageFileLocation.Size = new System.Drawing.Size(560, 354);
            tabPageFileLocation.TabIndex = 3;
            tabPageFileLocation.Text = "tabPage1";
            tabPageFileLocation.UseVisualStyleBackColor = true;
            // 
            // lblFileLocationNote2
            // 
            lblFileLocationNote2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblFileLocationNote2.Location = new System.Drawing.Point(53, 176);
            lblFileLocationNote2.Name = "lblFileLocationNote2";
            lblFileLocationNote2.Size = new System.Drawing.Size(462, 64);
            lblFileLocationNote2.TabIndex = 4;
            lblFileLocationNote2.Text = "Please select";
            // 
            // lblFileLocationNote1
            // 
            lblFileLocationNote1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblFileLocationNote1.Location = new System.Drawing.Point(53, 109);
            lblFileLocationNote1.Name = "lblFileLocationNote1";
            lblFileLocationNote1.Size = new System.Drawing.Size(462, 67);
            lblFileLocationNote1.TabIndex = 3;
            lblFileLocationNote1.Text = "Please specify";
            lblFileLocationNote1.UseMnemonic = false;
            // 
            // btnSelectFile
            // 
            btnSelectFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnSelectFile.Location = new System.Drawing.Point(488, 64);
            btnSelectFile.Name = "btnSelectFile";
            btnSelectFile.Size = new System.Drawing.Size(27, 21);
            btnSelectFile.TabIndex = 2;
            btnSelectFile.Text = "...";
            btnSelectFile.UseVisualStyleBackColor = true;
            btnSelectFile.Click += new System.EventHandler(btnSelectFile_Click);
            // 
            // txtSelectFile
            // 
            txtSelectFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtSelectFile.Location = new System.Drawing.Point(55, 64);
            txtSelectFile.Name = "txtSelectFile";
            txtSelectFile.Size = new System.Drawing.Size(433, 20);
            txtSelectFile.TabIndex = 1;
            txtSelectFile.TextChanged += new System.EventHandler(txtSelectFile_TextChanged);
            // 
            // lblFileLocationTitle
            // 
            lblFileLocationTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblFileLocationTitle.AutoSize = true;
            lblFileLocationTitle.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblFileLocationTitle.Location = new System.Drawing.Point(48, 16);
            lblFileLocationTitle.Name = "lblFileLocationTitle";
            lblFileLocationTitle.Size = new System.Drawing.Size(182, 25);
            lblFileLocationTitle.TabIndex = 0;
            lblFileLocationTitle.Text = "Select file location";
            // 
            // tabPageSelectMode
            // 
            tabPageSelectMode.Controls.Add(pictureBox2);
            tabPageSelectMode.Controls.Add(pictureBox1);
            tabPageSelectMode.Controls.Add(lblD2HNote);
            tabPageSelectMode.Controls.Add(lblXmlNote);
            tabPageSelectMode.Controls.Add(lblSelectModeTitle);
            tabPageSelectMode.Controls.Add(rbD2H);
            tabPageSelectMode.Controls.Add(rbXML);
            tabPageSelectMode.Location = new System.Drawing.Point(4, 25);
            tabPageSelectMode.Name = "tabPageSelectMode";
            tabPageSelectMode.Size = new System.Drawing.Size(560, 354);
            tabPageSelectMode.TabIndex = 7;
            tabPageSelectMode.Text = "tabPage1";
            tabPageSelectMode.UseVisualStyleBackColor = true;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = global::DocToHelpUI.Properties.Resources.xml_32x32;
            pictureBox2.Location = new System.Drawing.Point(53, 115);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(32, 32);
            pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 8;
            pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = global::DocToHelpUI.Properties.Resources.project_on_page_32x32;
            pictureBox1.Location = new System.Drawing.Point(53, 216);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(32, 32);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 7;
            pictureBox1.TabStop = false;
            // 
            // lblD2HNote
            // 
            lblD2HNote.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblD2HNote.Location = new System.Drawing.Point(107, 250);
            lblD2HNote.Name = "lblD2HNote";
            lblD2HNote.Size = new System.Drawing.Size(408, 44);
            lblD2HNote.TabIndex = 4;
            lblD2HNote.Text = "Select this if you want to export project settings (project properies, attributes, variables, help targets, styles, etc) to another Doc-To-Help project.";
            // 
            // lblXmlNote
            // 
            lblXmlNote.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblXmlNote.Location = new System.Drawing.Point(110, 145);
            lblXmlNote.Name = "lblXmlNote";
            lblXmlNote.Size = new System.Drawing.Size(405, 44);
            lblXmlNote.TabIndex = 2;
            lblXmlNote.Text = "Select this if you want to export project settings (project properies, attributes, variables, help targets, styles, etc) to an XML file.";
            // 
            // lblSelectModeTitle
            // 
            lblSelectModeTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblSelectModeTitle.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblSelectModeTitle.Location = new System.Drawing.Point(48, 16);
            lblSelectModeTitle.Name = "lblSelectModeTitle";
            lblSelectModeTitle.Size = new System.Drawing.Size(467, 75);
            lblSelectModeTitle.TabIndex = 0;
            lblSelectModeTitle.Text = "Select XML or D2H Project file";
            // 
            // rbD2H
            // 
            rbD2H.AutoSize = true;
            rbD2H.Location = new System.Drawing.Point(91, 216);
            rbD2H.Name = "rbD2H";
            rbD2H.Size = new System.Drawing.Size(86, 17);
            rbD2H.TabIndex = 3;
            rbD2H.Text = "Doc-To-Help";
            rbD2H.UseVisualStyleBackColor = true;
            rbD2H.CheckedChanged += new System.EventHandler(rb_CheckedChanged);
            // 
            // rbXML
            // 
            rbXML.AutoSize = true;
            rbXML.Checked = true;
            rbXML.Location = new System.Drawing.Point(91, 115);
            rbXML.Name = "rbXML";
            rbXML.Size = new System.Drawing.Size(47, 17);
            rbXML.TabIndex = 1;
            rbXML.TabStop = true;
            rbXML.Text = "XML";
            rbXML.UseVisualStyleBackColor = true;
            rbXML.CheckedChanged += new System.EventHandler(rb_CheckedChanged);
            // 
            // tabWizard
            // 
            tabWizard.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tabWizard.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            tabWizard.Controls.Add(tabPageSelectMode);
            tabWizard.Controls.Add(tabPageFileLocation);
            tabWizard.Controls.Add(tabPageSelectObjects);
            tabWizard.Controls.Add(tabPageFinish);
            tabWizard.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            tabWizard.Location = new System.Drawing.Point(0, 0);
            tabWizard.Name = "tabWizard";
            tabWizard.SelectedIndex = 0;
            tabWizard.Size = new System.Drawing.Size(568, 383);
            tabWizard.TabIndex = 0;
            tabWizard.TabStop = false;
            // 
            // tabPageFinish
            // 
            tabPageFinish.Controls.Add(lblSuccess);
            tabPageFinish.Controls.Add(lblSuccessImage);
            tabPageFinish.Controls.Add(lblResult);
            tabPageFinish.Controls.Add(panErrors);
            tabPageFinish.Controls.Add(lblResultsTitle);
            tabPageFinish.Location = new System.Drawing.Point(4, 25);
            tabPageFinish.Name = "tabPageFinish";
            tabPageFinish.Padding = new System.Windows.Forms.Padding(3);
            tabPageFinish.Size = new System.Drawing.Size(560, 354);
            tabPageFinish.TabIndex = 8;
            tabPageFinish.Text = "tabPage1";
            tabPageFinish.UseVisualStyleBackColor = true;
            // 
            // lblSuccess
            // 
            lblSuccess.Location = new System.Drawing.Point(94, 115);
            lblSuccess.Name = "lblSuccess";
            lblSuccess.Size = new System.Drawing.Size(413, 51);
            lblSuccess.TabIndex = 4;
            lblSuccess.Text = "label2";
            lblSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblSuccess.UseMnemonic = false;
            // 
            // lblSuccessImage
            // 
            lblSuccessImage.Image = global::DocToHelpUI.Properties.Resources.inforamation_32x32;
            lblSuccessImage.Location = new System.Drawing.Point(51, 124);
            lblSuccessImage.Name = "lblSuccessImage";
            lblSuccessImage.Size = new System.Drawing.Size(32, 32);
            lblSuccessImage.TabIndex = 3;
            // 
            // lblResult
            // 
            lblResult.Location = new System.Drawing.Point(11, 64);
            lblResult.Name = "lblResult";
            lblResult.Size = new System.Drawing.Size(538, 30);
            lblResult.TabIndex = 1;
            lblResult.Text = "result\r\nresult1";
            lblResult.UseMnemonic = false;
            // 
            // panErrors
            // 
            panErrors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panErrors.Location = new System.Drawing.Point(11, 97);
            panErrors.Name = "panErrors";
            panErrors.Size = new System.Drawing.Size(538, 230);
            panErrors.TabIndex = 2;
            // 
            // lblResultsTitle
            // 
            lblResultsTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblResultsTitle.AutoSize = true;
            lblResultsTitle.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            lblResultsTitle.Location = new System.Drawing.Point(48, 16);
            lblResultsTitle.Name = "lblResultsTitle";
            lblResultsTitle.Size = new System.Drawing.Size(78, 25);
            lblResultsTitle.TabIndex = 0;
            lblResultsTitle.Text = "Results";
            // 
            // D2HExportImportForm
            // 
            AcceptButton = buttonNext;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(568, 424);
            Controls.Add(tabWizard);
            Controls.Add(buttonCancel);
            Controls.Add(buttonNext);
            Controls.Add(buttonBack);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = global::DocToHelpUI.Properties.Resources.DocToHelp;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "D2HExportImportForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Import/Export Wizard";
            tabPageSelectObjects.ResumeLayout(false);
            tabPageSelectObjects.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(picTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picScripts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picProjectProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picTargets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picStyleSheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(picStyles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
            tabPageFileLocation.ResumeLayout(false);
            tabPageFileLocation.PerformLayout();
            tabPageSelectMode.ResumeLayout(false);
            tabPageSelectMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            tabWizard.ResumeLayout(false);
            tabPageFinish.ResumeLayout(false);
            tabPageFinish.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.TabPage tabPageSelectObjects;
        private System.Windows.Forms.TabPage tabPageFileLocation;
        private System.Windows.Forms.TabPage tabPageSelectMode;
        private System.Windows.Forms.TabControl tabWizard;
        private System.Windows.Forms.Label lblSelectModeTitle;
        private System.Windows.Forms.RadioButton rbD2H;
        private System.Windows.Forms.RadioButton rbXML;
        private System.Windows.Forms.Label lblFileLocationTitle;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.TextBox txtSelectFile;
        private System.Windows.Forms.CheckBox chkGroups;
        private System.Windows.Forms.CheckBox chkKeywords;
        private System.Windows.Forms.CheckBox chkProjectProperties;
        private System.Windows.Forms.CheckBox chkTargets;
        private System.Windows.Forms.CheckBox chkWindows;
        private System.Windows.Forms.CheckBox chkStyleSheets;
        private System.Windows.Forms.CheckBox chkTemplates;
        private System.Windows.Forms.CheckBox chkStyles;
        private System.Windows.Forms.CheckBox chkAttributes;
        private System.Windows.Forms.CheckBox chkVariables;
        private System.Windows.Forms.Label lblSelectObjectsTitle;
        private System.Windows.Forms.CheckBox chkScripts;
        private System.Windows.Forms.Label lblXmlNote;
        private System.Windows.Forms.Label lblD2HNote;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblFileLocationNote1;
        private System.Windows.Forms.Label lblFileLocationNote2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox picStyleSheets;
        private System.Windows.Forms.PictureBox picStyles;
        private System.Windows.Forms.PictureBox picScripts;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.PictureBox picProjectProperties;
        private System.Windows.Forms.PictureBox picTargets;
        private System.Windows.Forms.PictureBox picTemplates;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSelectObjectsNote;
        private System.Windows.Forms.TabPage tabPageFinish;
        private System.Windows.Forms.Label lblResultsTitle;
        private System.Windows.Forms.Panel panErrors;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.Label lblSuccess;
        private System.Windows.Forms.CheckBox chkOverwrite;
        private System.Windows.Forms.Label lblSuccessImage;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblNoteImg;
    }
}
