namespace DocToHelpUI
{
	partial class TargetPropertiesBasic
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this._txtName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._txtFolder = new System.Windows.Forms.TextBox();
            this._cmbAttributes = new DocToHelpUI.D2HTargetAttributeEditor();
            this.label3 = new System.Windows.Forms.Label();
            this._cmbTemplate = new DocToHelpUI.D2HDocumentComboBox();
            this._lblCss = new System.Windows.Forms.Label();
            this._cmbCss = new DocToHelpUI.D2HDocumentComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this._cmbTheme = new DocToHelpUI.D2HThemeComboBox();
            this._labelTheme = new System.Windows.Forms.Label();
            this._groupBox = new DocToHelpUI.CollapsibleGroupBox();
            this.cbSelfBranded = new System.Windows.Forms.CheckBox();
            this._btnFolderBrowse = new System.Windows.Forms.Button();
            this.lblBaseName = new System.Windows.Forms.Label();
            this.tbBaseName = new System.Windows.Forms.TextBox();
            this._groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // _txtName
            // 
            this._txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtName.Location = new System.Drawing.Point(133, 19);
            this._txtName.MaxLength = 255;
            this._txtName.Name = "_txtName";
            this._txtName.Size = new System.Drawing.Size(211, 20);
            this._txtName.TabIndex = 1;
            this._txtName.Validating += new System.ComponentModel.CancelEventHandler(this._txtName_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 178);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Attributes:";
            // 
            // _txtFolder
            // 
            this._txtFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtFolder.Location = new System.Drawing.Point(133, 202);
            this._txtFolder.MaxLength = 255;
            this._txtFolder.Name = "_txtFolder";
            this._txtFolder.Size = new System.Drawing.Size(180, 20);
            this._txtFolder.TabIndex = 14;
            this._txtFolder.Validating += new System.ComponentModel.CancelEventHandler(this._txtFolder_Validating);
            // 
            // _cmbAttributes
            // 
            this._cmbAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbAttributes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this._cmbAttributes.DropDownHeight = 1;
            this._cmbAttributes.IntegralHeight = false;
            this._cmbAttributes.Location = new System.Drawing.Point(133, 175);
            this._cmbAttributes.Name = "_cmbAttributes";
            this._cmbAttributes.Size = new System.Drawing.Size(211, 21);
            this._cmbAttributes.TabIndex = 12;
            this._cmbAttributes.Target = null;
            this._cmbAttributes.Text = "(none)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 124);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Template:";
            // 
            // _cmbTemplate
            // 
            this._cmbTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbTemplate.FormattingEnabled = true;
            this._cmbTemplate.InitialDir = "c:\\users\\devuser\\appdata\\roaming\\microsoft\\templates";
            this._cmbTemplate.IsSource = false;
            this._cmbTemplate.Location = new System.Drawing.Point(133, 121);
            this._cmbTemplate.Name = "_cmbTemplate";
            this._cmbTemplate.ShowStyleSheets = false;
            this._cmbTemplate.Size = new System.Drawing.Size(211, 21);
            this._cmbTemplate.TabIndex = 8;
            // 
            // _lblCss
            // 
            this._lblCss.AutoSize = true;
            this._lblCss.Location = new System.Drawing.Point(17, 97);
            this._lblCss.Name = "_lblCss";
            this._lblCss.Size = new System.Drawing.Size(62, 13);
            this._lblCss.TabIndex = 5;
            this._lblCss.Text = "Style sheet:";
            // 
            // _cmbCss
            // 
            this._cmbCss.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbCss.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbCss.FormattingEnabled = true;
            this._cmbCss.InitialDir = "C:\\Program Files\\VelteNor\\DocToHelp\\DefaultCSSFiles";
            this._cmbCss.IsSource = false;
            this._cmbCss.Location = new System.Drawing.Point(133, 94);
            this._cmbCss.Name = "_cmbCss";
            this._cmbCss.Size = new System.Drawing.Size(211, 21);
            this._cmbCss.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 205);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(39, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Folder:";
            // 
            // _cmbTheme
            // 
            this._cmbTheme.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cmbTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbTheme.Location = new System.Drawing.Point(133, 148);
            this._cmbTheme.Name = "_cmbTheme";
            this._cmbTheme.Size = new System.Drawing.Size(211, 21);
            this._cmbTheme.TabIndex = 10;
            this._cmbTheme.SelectedIndexChanged += new System.EventHandler(this._cmbTheme_SelectedIndexChanged);
            // 
            // _labelTheme
            // 
            this._labelTheme.AutoSize = true;
            this._labelTheme.Location = new System.Drawing.Point(17, 151);
            this._labelTheme.Name = "_labelTheme";
            this._labelTheme.Size = new System.Drawing.Size(43, 13);
            this._labelTheme.TabIndex = 9;
            this._labelTheme.Text = "Theme:";
            // 
            // _groupBox
            // 
            this._groupBox.AutoSizeParent = true;
            this._groupBox.Controls.Add(this.cbSelfBranded);
            this._groupBox.Controls.Add(this._btnFolderBrowse);
            this._groupBox.Controls.Add(this.lblBaseName);
            this._groupBox.Controls.Add(this.tbBaseName);
            this._groupBox.Controls.Add(this.label1);
            this._groupBox.Controls.Add(this._cmbCss);
            this._groupBox.Controls.Add(this._txtName);
            this._groupBox.Controls.Add(this._lblCss);
            this._groupBox.Controls.Add(this.label6);
            this._groupBox.Controls.Add(this._cmbTemplate);
            this._groupBox.Controls.Add(this.label2);
            this._groupBox.Controls.Add(this._cmbTheme);
            this._groupBox.Controls.Add(this._txtFolder);
            this._groupBox.Controls.Add(this.label3);
            this._groupBox.Controls.Add(this._cmbAttributes);
            this._groupBox.Controls.Add(this._labelTheme);
            this._groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._groupBox.Location = new System.Drawing.Point(0, 0);
            this._groupBox.Name = "_groupBox";
            this._groupBox.Size = new System.Drawing.Size(350, 231);
            this._groupBox.TabIndex = 0;
            this._groupBox.TabStop = false;
            this._groupBox.Text = "Basic";
            // 
            // cbSelfBranded
            // 
            this.cbSelfBranded.AutoSize = true;
            this.cbSelfBranded.Checked = true;
            this.cbSelfBranded.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSelfBranded.Enabled = false;
            this.cbSelfBranded.Location = new System.Drawing.Point(20, 71);
            this.cbSelfBranded.Name = "cbSelfBranded";
            this.cbSelfBranded.Size = new System.Drawing.Size(86, 17);
            this.cbSelfBranded.TabIndex = 4;
            this.cbSelfBranded.Text = "Self-branded";
            this.cbSelfBranded.UseVisualStyleBackColor = true;
            // 
            // _btnFolderBrowse
            // 
            this._btnFolderBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnFolderBrowse.Location = new System.Drawing.Point(319, 200);
            this._btnFolderBrowse.Name = "_btnFolderBrowse";
            this._btnFolderBrowse.Size = new System.Drawing.Size(24, 23);
            this._btnFolderBrowse.TabIndex = 15;
            this._btnFolderBrowse.UseVisualStyleBackColor = true;
            this._btnFolderBrowse.Paint += new System.Windows.Forms.PaintEventHandler(this._btnFolderBrowse_Paint);
            this._btnFolderBrowse.Click += new System.EventHandler(this._btnTargetPathBrowse_Click);
            // 
            // lblBaseName
            // 
            this.lblBaseName.AutoSize = true;
            this.lblBaseName.Location = new System.Drawing.Point(17, 48);
            this.lblBaseName.Name = "lblBaseName";
            this.lblBaseName.Size = new System.Drawing.Size(63, 13);
            this.lblBaseName.TabIndex = 2;
            this.lblBaseName.Text = "Base name:";
            // 
            // tbBaseName
            // 
            this.tbBaseName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbBaseName.Location = new System.Drawing.Point(133, 45);
            this.tbBaseName.MaxLength = 255;
            this.tbBaseName.Name = "tbBaseName";
            this.tbBaseName.Size = new System.Drawing.Size(211, 20);
            this.tbBaseName.TabIndex = 3;
            this.tbBaseName.Validating += new System.ComponentModel.CancelEventHandler(this.tbBaseName_Validating);
            // 
            // TargetPropertiesBasic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this._groupBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TargetPropertiesBasic";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.Size = new System.Drawing.Size(350, 231);
            this._groupBox.ResumeLayout(false);
            this._groupBox.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox _txtName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox _txtFolder;
		private D2HTargetAttributeEditor _cmbAttributes;
		private System.Windows.Forms.Label label3;
		private D2HDocumentComboBox _cmbTemplate;
		private System.Windows.Forms.Label _lblCss;
		private D2HDocumentComboBox _cmbCss;
		private System.Windows.Forms.Label label6;
		private D2HThemeComboBox _cmbTheme;
		private System.Windows.Forms.Label _labelTheme;
		private CollapsibleGroupBox _groupBox;
		private System.Windows.Forms.Label lblBaseName;
		private System.Windows.Forms.TextBox tbBaseName;
		private System.Windows.Forms.Button _btnFolderBrowse;
		private System.Windows.Forms.CheckBox cbSelfBranded;
	}
}
