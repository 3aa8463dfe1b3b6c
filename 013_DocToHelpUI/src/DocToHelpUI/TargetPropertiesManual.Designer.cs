namespace DocToHelpUI
{
	partial class TargetPropertiesManual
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
			this._propsBasic = new DocToHelpUI.TargetPropertiesBasic();
			this._gbBuild = new DocToHelpUI.CollapsibleGroupBox();
			this._cmbOutputFormat = new System.Windows.Forms.ComboBox();
			this._lblOutputFormat = new System.Windows.Forms.Label();
			this._chkLiveLinks = new System.Windows.Forms.CheckBox();
			this._chkOutlineInPDF = new System.Windows.Forms.CheckBox();
			this._chkGeneratePDF = new System.Windows.Forms.CheckBox();
			this.gbStrings = new DocToHelpUI.TargetPropertiesManualStrings();
			this.groupBox2 = new DocToHelpUI.CollapsibleGroupBox();
			this._cmbSectionBreak = new System.Windows.Forms.ComboBox();
			this.lblSectionBreak = new System.Windows.Forms.Label();
			this.chbUseTemplateText = new System.Windows.Forms.CheckBox();
			this._cmbFixLists = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this._chkCreateMaster = new System.Windows.Forms.CheckBox();
			this._chkShowDropdownText = new System.Windows.Forms.CheckBox();
			this._chkShowExpandText = new System.Windows.Forms.CheckBox();
			this._propLocalization = new DocToHelpUI.TargetPropertiesLocalization();
			this._gbBuild.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// _propsBasic
			// 
			this._propsBasic.AutoScroll = true;
			this._propsBasic.Dock = System.Windows.Forms.DockStyle.Top;
			this._propsBasic.Location = new System.Drawing.Point(5, 5);
			this._propsBasic.Margin = new System.Windows.Forms.Padding(0);
			this._propsBasic.Name = "_propsBasic";
			this._propsBasic.ShowTheme = false;
			this._propsBasic.Size = new System.Drawing.Size(299, 231);
			this._propsBasic.TabIndex = 0;
			// 
			// _gbBuild
			// 
			this._gbBuild.Controls.Add(this._cmbOutputFormat);
			this._gbBuild.Controls.Add(this._lblOutputFormat);
			this._gbBuild.Controls.Add(this._chkLiveLinks);
			this._gbBuild.Controls.Add(this._chkOutlineInPDF);
			this._gbBuild.Controls.Add(this._chkGeneratePDF);
			this._gbBuild.Dock = System.Windows.Forms.DockStyle.Top;
			this._gbBuild.Location = new System.Drawing.Point(5, 312);
			this._gbBuild.Name = "_gbBuild";
			this._gbBuild.Size = new System.Drawing.Size(299, 95);
			this._gbBuild.TabIndex = 2;
			this._gbBuild.TabStop = false;
			this._gbBuild.Text = "Build";
			// 
			// _cmbOutputFormat
			// 
			this._cmbOutputFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._cmbOutputFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbOutputFormat.FormattingEnabled = true;
			this._cmbOutputFormat.Items.AddRange(new object[] {
            "Word 2000 -2003 (DOC)",
            "Word 2007 (DOCX)"});
			this._cmbOutputFormat.Location = new System.Drawing.Point(133, 19);
			this._cmbOutputFormat.Name = "_cmbOutputFormat";
			this._cmbOutputFormat.Size = new System.Drawing.Size(160, 21);
			this._cmbOutputFormat.TabIndex = 1;
			// 
			// _lblOutputFormat
			// 
			this._lblOutputFormat.AutoSize = true;
			this._lblOutputFormat.Location = new System.Drawing.Point(17, 22);
			this._lblOutputFormat.Name = "_lblOutputFormat";
			this._lblOutputFormat.Size = new System.Drawing.Size(74, 13);
			this._lblOutputFormat.TabIndex = 0;
			this._lblOutputFormat.Text = "Output format:";
			// 
			// _chkLiveLinks
			// 
			this._chkLiveLinks.AutoSize = true;
			this._chkLiveLinks.Location = new System.Drawing.Point(202, 46);
			this._chkLiveLinks.Name = "_chkLiveLinks";
			this._chkLiveLinks.Size = new System.Drawing.Size(70, 17);
			this._chkLiveLinks.TabIndex = 4;
			this._chkLiveLinks.Text = "Live links";
			this._chkLiveLinks.UseVisualStyleBackColor = true;
			// 
			// _chkOutlineInPDF
			// 
			this._chkOutlineInPDF.AutoSize = true;
			this._chkOutlineInPDF.Location = new System.Drawing.Point(48, 69);
			this._chkOutlineInPDF.Name = "_chkOutlineInPDF";
			this._chkOutlineInPDF.Size = new System.Drawing.Size(156, 17);
			this._chkOutlineInPDF.TabIndex = 3;
			this._chkOutlineInPDF.Text = "Create outline in PDF target";
			this._chkOutlineInPDF.UseVisualStyleBackColor = true;
			// 
			// _chkGeneratePDF
			// 
			this._chkGeneratePDF.AutoSize = true;
			this._chkGeneratePDF.Location = new System.Drawing.Point(48, 46);
			this._chkGeneratePDF.Name = "_chkGeneratePDF";
			this._chkGeneratePDF.Size = new System.Drawing.Size(124, 17);
			this._chkGeneratePDF.TabIndex = 2;
			this._chkGeneratePDF.Text = "Generate PDF target";
			this._chkGeneratePDF.UseVisualStyleBackColor = true;
			// 
			// gbStrings
			// 
			this.gbStrings.AutoScroll = true;
			this.gbStrings.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbStrings.Location = new System.Drawing.Point(5, 527);
			this.gbStrings.Name = "gbStrings";
			this.gbStrings.Size = new System.Drawing.Size(299, 152);
			this.gbStrings.TabIndex = 4;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this._cmbSectionBreak);
			this.groupBox2.Controls.Add(this.lblSectionBreak);
			this.groupBox2.Controls.Add(this.chbUseTemplateText);
			this.groupBox2.Controls.Add(this._cmbFixLists);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this._chkCreateMaster);
			this.groupBox2.Controls.Add(this._chkShowDropdownText);
			this.groupBox2.Controls.Add(this._chkShowExpandText);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(5, 407);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(299, 120);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Advanced";
			// 
			// _cmbSectionBreak
			// 
			this._cmbSectionBreak.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._cmbSectionBreak.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbSectionBreak.FormattingEnabled = true;
			this._cmbSectionBreak.Items.AddRange(new object[] {
            "Next page",
            "Continuous",
            "Even page",
            "Odd page"});
			this._cmbSectionBreak.Location = new System.Drawing.Point(133, 46);
			this._cmbSectionBreak.Name = "_cmbSectionBreak";
			this._cmbSectionBreak.Size = new System.Drawing.Size(160, 21);
			this._cmbSectionBreak.TabIndex = 3;
			// 
			// lblSectionBreak
			// 
			this.lblSectionBreak.AutoSize = true;
			this.lblSectionBreak.Location = new System.Drawing.Point(17, 49);
			this.lblSectionBreak.Name = "lblSectionBreak";
			this.lblSectionBreak.Size = new System.Drawing.Size(76, 13);
			this.lblSectionBreak.TabIndex = 2;
			this.lblSectionBreak.Text = "Section break:";
			// 
			// chbUseTemplateText
			// 
			this.chbUseTemplateText.AutoSize = true;
			this.chbUseTemplateText.Location = new System.Drawing.Point(202, 96);
			this.chbUseTemplateText.Name = "chbUseTemplateText";
			this.chbUseTemplateText.Size = new System.Drawing.Size(108, 17);
			this.chbUseTemplateText.TabIndex = 7;
			this.chbUseTemplateText.Text = "Use template text";
			this.chbUseTemplateText.UseVisualStyleBackColor = true;
			// 
			// _cmbFixLists
			// 
			this._cmbFixLists.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._cmbFixLists.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cmbFixLists.FormattingEnabled = true;
			this._cmbFixLists.Items.AddRange(new object[] {
            "Never",
            "Always",
            "Word 2000 only"});
			this._cmbFixLists.Location = new System.Drawing.Point(133, 19);
			this._cmbFixLists.Name = "_cmbFixLists";
			this._cmbFixLists.Size = new System.Drawing.Size(160, 21);
			this._cmbFixLists.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Fix numbered lists:";
			// 
			// _chkCreateMaster
			// 
			this._chkCreateMaster.AutoSize = true;
			this._chkCreateMaster.Location = new System.Drawing.Point(202, 73);
			this._chkCreateMaster.Name = "_chkCreateMaster";
			this._chkCreateMaster.Size = new System.Drawing.Size(141, 17);
			this._chkCreateMaster.TabIndex = 6;
			this._chkCreateMaster.Text = "Create master document";
			this._chkCreateMaster.UseVisualStyleBackColor = true;
			// 
			// _chkShowDropdownText
			// 
			this._chkShowDropdownText.AutoSize = true;
			this._chkShowDropdownText.Location = new System.Drawing.Point(48, 96);
			this._chkShowDropdownText.Name = "_chkShowDropdownText";
			this._chkShowDropdownText.Size = new System.Drawing.Size(123, 17);
			this._chkShowDropdownText.TabIndex = 5;
			this._chkShowDropdownText.Text = "Show dropdown text";
			this._chkShowDropdownText.UseVisualStyleBackColor = true;
			// 
			// _chkShowExpandText
			// 
			this._chkShowExpandText.AutoSize = true;
			this._chkShowExpandText.Location = new System.Drawing.Point(48, 73);
			this._chkShowExpandText.Name = "_chkShowExpandText";
			this._chkShowExpandText.Size = new System.Drawing.Size(125, 17);
			this._chkShowExpandText.TabIndex = 4;
			this._chkShowExpandText.Text = "Show expanding text";
			this._chkShowExpandText.UseVisualStyleBackColor = true;
			// 
			// _propLocalization
			// 
			this._propLocalization.AutoScroll = true;
			this._propLocalization.Dock = System.Windows.Forms.DockStyle.Top;
			this._propLocalization.Location = new System.Drawing.Point(5, 236);
			this._propLocalization.Margin = new System.Windows.Forms.Padding(0);
			this._propLocalization.Name = "_propLocalization";
			this._propLocalization.ShowCharset = false;
			this._propLocalization.Size = new System.Drawing.Size(299, 76);
			this._propLocalization.TabIndex = 1;
			// 
			// TargetPropertiesManual
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbStrings);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this._gbBuild);
			this.Controls.Add(this._propLocalization);
			this.Controls.Add(this._propsBasic);
			this.Name = "TargetPropertiesManual";
			this.Size = new System.Drawing.Size(309, 658);
			this._gbBuild.ResumeLayout(false);
			this._gbBuild.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private TargetPropertiesBasic _propsBasic;
		private CollapsibleGroupBox _gbBuild;
		private System.Windows.Forms.ComboBox _cmbOutputFormat;
		private System.Windows.Forms.Label _lblOutputFormat;
		private System.Windows.Forms.CheckBox _chkLiveLinks;
		private System.Windows.Forms.CheckBox _chkOutlineInPDF;
		private System.Windows.Forms.CheckBox _chkGeneratePDF;
		private TargetPropertiesManualStrings gbStrings;
		private CollapsibleGroupBox groupBox2;
		private System.Windows.Forms.CheckBox chbUseTemplateText;
		private System.Windows.Forms.ComboBox _cmbFixLists;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox _chkCreateMaster;
		private System.Windows.Forms.CheckBox _chkShowDropdownText;
		private System.Windows.Forms.CheckBox _chkShowExpandText;
		private TargetPropertiesLocalization _propLocalization;
		private System.Windows.Forms.ComboBox _cmbSectionBreak;
		private System.Windows.Forms.Label lblSectionBreak;
	}
}
