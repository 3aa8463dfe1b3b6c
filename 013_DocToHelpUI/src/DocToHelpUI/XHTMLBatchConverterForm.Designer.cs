namespace DocToHelpUI
{
	partial class XHTMLBatchConverterForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this._splitContainer = new System.Windows.Forms.SplitContainer();
			this.cgbInd = new CollapsibleGroupBox();
			this._chbUseIndividual = new System.Windows.Forms.CheckBox();
			this._panInd = new System.Windows.Forms.Panel();
			this._chbIndKeepLocalFormatting = new System.Windows.Forms.CheckBox();
			this._panelIndWord = new System.Windows.Forms.Panel();
			this._chbIndUseMap = new System.Windows.Forms.CheckBox();
			this._btnIndMapBrowse = new System.Windows.Forms.Button();
			this._txtIndMap = new System.Windows.Forms.TextBox();
			this._chbIndBackupOriginal = new System.Windows.Forms.CheckBox();
			this._btnIndBrowse = new System.Windows.Forms.Button();
			this._txtIndTargetFile = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this._chbKeepLocalFormatting = new System.Windows.Forms.CheckBox();
			this._rbtnOriginalLocation = new System.Windows.Forms.RadioButton();
			this._chbBackupOriginal = new System.Windows.Forms.CheckBox();
			this._panelWord = new System.Windows.Forms.Panel();
			this._chbUseMap = new System.Windows.Forms.CheckBox();
			this._btnMapBrowse = new System.Windows.Forms.Button();
			this._txtMap = new System.Windows.Forms.TextBox();
			this._btnBrowse = new System.Windows.Forms.Button();
			this._rbtnTarget = new System.Windows.Forms.RadioButton();
			this._txtFolder = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).BeginInit();
			this._splitContainerMain.Panel1.SuspendLayout();
			this._splitContainerMain.Panel2.SuspendLayout();
			this._splitContainerMain.SuspendLayout();
			this._splitContainer.Panel2.SuspendLayout();
			this._splitContainer.SuspendLayout();
			this.cgbInd.SuspendLayout();
			this._panInd.SuspendLayout();
			this._panelIndWord.SuspendLayout();
			this.panel3.SuspendLayout();
			this._panelWord.SuspendLayout();
			this.SuspendLayout();
			// 
			// _btnOK
			// 
			this._btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this._btnOK.Location = new System.Drawing.Point(591, 421);
			this._btnOK.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._btnOK.TabIndex = 6;
			this._btnOK.Text = "C&onvert";
			this._btnOK.Click += new System.EventHandler(this._btnConvert_Click);
			// 
			// _btnCancel
			// 
			this._btnCancel.Location = new System.Drawing.Point(705, 421);
			this._btnCancel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._btnCancel.TabIndex = 7;
			this._btnCancel.Text = "&Cancel";
			// 
			// _helpLink
			// 
			this._helpLink.Location = new System.Drawing.Point(14, 428);
			this._helpLink.MinimumSize = new System.Drawing.Size(0, 25);
			this._helpLink.Padding = new System.Windows.Forms.Padding(24, 0, 0, 0);
			this._helpLink.Size = new System.Drawing.Size(86, 25);
			this._helpLink.TabIndex = 8;
			this._helpLink.Text = "Close help";
			// 
			// _helpPanel
			// 
			this._helpPanel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._helpPanel.Size = new System.Drawing.Size(196, 391);
			this._helpPanel.TabStop = false;
			// 
			// _splitContainerMain
			// 
			this._splitContainerMain.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._splitContainerMain.Panel1.Controls.Add(this._splitContainer);
			this._splitContainerMain.Panel1MinSize = 380;
			this._splitContainerMain.Panel2MinSize = 130;
			this._splitContainerMain.Size = new System.Drawing.Size(797, 393);
			this._splitContainerMain.SplitterDistance = 596;
			this._splitContainerMain.SplitterWidth = 3;
			this._splitContainerMain.TabStop = false;
			// 
			// _splitContainer
			// 
			this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._splitContainer.Location = new System.Drawing.Point(0, 0);
			this._splitContainer.Name = "_splitContainer";
			this._splitContainer.Panel1.BackColor = System.Drawing.Color.FromArgb(0, 45, 150);
			this._splitContainer.Panel1.Padding = new System.Windows.Forms.Padding(1);
			this._splitContainer.Panel2.AutoScroll = true;
			this._splitContainer.Panel2.Controls.Add(this.cgbInd);
			this._splitContainer.Panel2.Controls.Add(this.panel3);
			this._splitContainer.Panel2MinSize = 140;
			this._splitContainer.Size = new System.Drawing.Size(596, 393);
			this._splitContainer.SplitterDistance = 246;
			this._splitContainer.SplitterWidth = 3;
			this._splitContainer.TabIndex = 0;
			this._splitContainer.TabStop = false;
			// 
			// cgbInd
			// 
			this.cgbInd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.cgbInd.Collapsed = true;
			this.cgbInd.Collapsible = false;
			this.cgbInd.Controls.Add(this._chbUseIndividual);
			this.cgbInd.Controls.Add(this._panInd);
			this.cgbInd.Dock = System.Windows.Forms.DockStyle.Top;
			this.cgbInd.ExpandedHeight = 189;
			this.cgbInd.Location = new System.Drawing.Point(0, 191);
			this.cgbInd.Name = "cgbInd";
			this.cgbInd.Padding = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.cgbInd.Size = new System.Drawing.Size(347, 26);
			this.cgbInd.TabIndex = 50;
			this.cgbInd.TabStop = false;
			this.cgbInd.Tag = global::DocToHelpUI.Properties.Resources.sUneditableForMultipleSelectionTopics;
			// 
			// _chbUseIndividual
			// 
			this._chbUseIndividual.AutoSize = true;
			this._chbUseIndividual.Location = new System.Drawing.Point(7, 4);
			this._chbUseIndividual.Name = "_chbUseIndividual";
			this._chbUseIndividual.Size = new System.Drawing.Size(205, 19);
			this._chbUseIndividual.TabIndex = 0;
			this._chbUseIndividual.Text = "&Use individual conversion settings";
			this._chbUseIndividual.UseVisualStyleBackColor = true;
			this._chbUseIndividual.Click += new System.EventHandler(this._chbUse_Click);
			this._chbUseIndividual.CheckedChanged += new System.EventHandler(this._chbUseIndividual_CheckedChanged);
			// 
			// _panInd
			// 
			this._panInd.AutoSize = true;
			this._panInd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._panInd.Controls.Add(this._chbIndKeepLocalFormatting);
			this._panInd.Controls.Add(this._panelIndWord);
			this._panInd.Controls.Add(this._chbIndBackupOriginal);
			this._panInd.Controls.Add(this._btnIndBrowse);
			this._panInd.Controls.Add(this._txtIndTargetFile);
			this._panInd.Controls.Add(this.label3);
			this._panInd.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panInd.Location = new System.Drawing.Point(3, 26);
			this._panInd.Name = "_panInd";
			this._panInd.Size = new System.Drawing.Size(341, 0);
			this._panInd.TabIndex = 1;
			// 
			// _chbIndKeepLocalFormatting
			// 
			this._chbIndKeepLocalFormatting.AutoSize = true;
			this._chbIndKeepLocalFormatting.Location = new System.Drawing.Point(4, 84);
			this._chbIndKeepLocalFormatting.Name = "_chbIndKeepLocalFormatting";
			this._chbIndKeepLocalFormatting.Size = new System.Drawing.Size(140, 19);
			this._chbIndKeepLocalFormatting.TabIndex = 4;
			this._chbIndKeepLocalFormatting.Text = "Keep &local formatting";
			this._chbIndKeepLocalFormatting.UseVisualStyleBackColor = true;
			this._chbIndKeepLocalFormatting.Click += new System.EventHandler(this._chbIndKeepLocalFormatting_Click);
			// 
			// _panelIndWord
			// 
			this._panelIndWord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this._panelIndWord.Controls.Add(this._chbIndUseMap);
			this._panelIndWord.Controls.Add(this._btnIndMapBrowse);
			this._panelIndWord.Controls.Add(this._txtIndMap);
			this._panelIndWord.Location = new System.Drawing.Point(0, 107);
			this._panelIndWord.Name = "_panelIndWord";
			this._panelIndWord.Size = new System.Drawing.Size(340, 52);
			this._panelIndWord.TabIndex = 4;
			// 
			// _chbIndUseMap
			// 
			this._chbIndUseMap.AutoSize = true;
			this._chbIndUseMap.Checked = true;
			this._chbIndUseMap.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chbIndUseMap.Location = new System.Drawing.Point(4, 3);
			this._chbIndUseMap.Name = "_chbIndUseMap";
			this._chbIndUseMap.Size = new System.Drawing.Size(112, 19);
			this._chbIndUseMap.TabIndex = 0;
			this._chbIndUseMap.Text = "Word style &map:";
			this._chbIndUseMap.UseVisualStyleBackColor = true;
			this._chbIndUseMap.CheckedChanged += new System.EventHandler(this._chbIndUseMap_CheckedChanged);
			// 
			// _btnIndMapBrowse
			// 
			this._btnIndMapBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnIndMapBrowse.Location = new System.Drawing.Point(310, 25);
			this._btnIndMapBrowse.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._btnIndMapBrowse.Name = "_btnIndMapBrowse";
			this._btnIndMapBrowse.Size = new System.Drawing.Size(26, 23);
			this._btnIndMapBrowse.TabIndex = 2;
			this._btnIndMapBrowse.Click += new System.EventHandler(this._btnMapBrowse_Click);
			// 
			// _txtIndMap
			// 
			this._txtIndMap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this._txtIndMap.Location = new System.Drawing.Point(23, 24);
			this._txtIndMap.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._txtIndMap.Name = "_txtIndMap";
			this._txtIndMap.Size = new System.Drawing.Size(286, 23);
			this._txtIndMap.TabIndex = 1;
			this._txtIndMap.Validating += new System.ComponentModel.CancelEventHandler(this._txtMap_Validating);
			// 
			// _chbIndBackupOriginal
			// 
			this._chbIndBackupOriginal.AutoSize = true;
			this._chbIndBackupOriginal.Checked = global::DocToHelpUI.Properties.Settings.Default.LeaveOriginalFileOnXHTMLConverting;
			this._chbIndBackupOriginal.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chbIndBackupOriginal.Location = new System.Drawing.Point(4, 58);
			this._chbIndBackupOriginal.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._chbIndBackupOriginal.Name = "_chbIndBackupOriginal";
			this._chbIndBackupOriginal.Size = new System.Drawing.Size(123, 19);
			this._chbIndBackupOriginal.TabIndex = 3;
			this._chbIndBackupOriginal.Text = "Keep &backup copy";
			this._chbIndBackupOriginal.UseVisualStyleBackColor = true;
			this._chbIndBackupOriginal.Click += new System.EventHandler(this._chbIndBackupOriginal_Click);
			// 
			// _btnIndBrowse
			// 
			this._btnIndBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnIndBrowse.Location = new System.Drawing.Point(310, 27);
			this._btnIndBrowse.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._btnIndBrowse.Name = "_btnIndBrowse";
			this._btnIndBrowse.Size = new System.Drawing.Size(26, 23);
			this._btnIndBrowse.TabIndex = 2;
			this._btnIndBrowse.Click += new System.EventHandler(this._btnIndBrowse_Click);
			// 
			// _txtIndTargetFile
			// 
			this._txtIndTargetFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this._txtIndTargetFile.Location = new System.Drawing.Point(23, 27);
			this._txtIndTargetFile.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._txtIndTargetFile.Name = "_txtIndTargetFile";
			this._txtIndTargetFile.Size = new System.Drawing.Size(286, 23);
			this._txtIndTargetFile.TabIndex = 1;
			this._txtIndTargetFile.Validating += new System.ComponentModel.CancelEventHandler(this._txtIndTargetFile_Validating);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(7, 7);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(123, 15);
			this.label3.TabIndex = 0;
			this.label3.Text = "Save converted file as:";
			// 
			// panel3
			// 
			this.panel3.AutoSize = true;
			this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel3.Controls.Add(this._chbKeepLocalFormatting);
			this.panel3.Controls.Add(this._rbtnOriginalLocation);
			this.panel3.Controls.Add(this._chbBackupOriginal);
			this.panel3.Controls.Add(this._panelWord);
			this.panel3.Controls.Add(this._btnBrowse);
			this.panel3.Controls.Add(this._rbtnTarget);
			this.panel3.Controls.Add(this._txtFolder);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(347, 191);
			this.panel3.TabIndex = 2;
			// 
			// _chbKeepLocalFormatting
			// 
			this._chbKeepLocalFormatting.AutoSize = true;
			this._chbKeepLocalFormatting.Location = new System.Drawing.Point(7, 110);
			this._chbKeepLocalFormatting.Name = "_chbKeepLocalFormatting";
			this._chbKeepLocalFormatting.Size = new System.Drawing.Size(140, 19);
			this._chbKeepLocalFormatting.TabIndex = 5;
			this._chbKeepLocalFormatting.Text = "Keep local &formatting";
			this._chbKeepLocalFormatting.UseVisualStyleBackColor = true;
			this._chbKeepLocalFormatting.Click += new System.EventHandler(this._chbKeepLocalFormatting_Click);
			// 
			// _rbtnOriginalLocation
			// 
			this._rbtnOriginalLocation.AutoSize = true;
			this._rbtnOriginalLocation.Location = new System.Drawing.Point(7, 0);
			this._rbtnOriginalLocation.Name = "_rbtnOriginalLocation";
			this._rbtnOriginalLocation.Size = new System.Drawing.Size(252, 19);
			this._rbtnOriginalLocation.TabIndex = 0;
			this._rbtnOriginalLocation.TabStop = true;
			this._rbtnOriginalLocation.Text = "Save converted files to the &original location";
			this._rbtnOriginalLocation.UseVisualStyleBackColor = true;
			this._rbtnOriginalLocation.Click += new System.EventHandler(this._rbtnOriginalLocation_Click);
			// 
			// _chbBackupOriginal
			// 
			this._chbBackupOriginal.AutoSize = true;
			this._chbBackupOriginal.Checked = global::DocToHelpUI.Properties.Settings.Default.LeaveOriginalFileOnXHTMLConverting;
			this._chbBackupOriginal.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chbBackupOriginal.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DocToHelpUI.Properties.Settings.Default, "LeaveOriginalFileOnXHTMLConverting", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this._chbBackupOriginal.Location = new System.Drawing.Point(7, 84);
			this._chbBackupOriginal.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._chbBackupOriginal.Name = "_chbBackupOriginal";
			this._chbBackupOriginal.Size = new System.Drawing.Size(123, 19);
			this._chbBackupOriginal.TabIndex = 4;
			this._chbBackupOriginal.Text = "&Keep backup copy";
			this._chbBackupOriginal.UseVisualStyleBackColor = true;
			this._chbBackupOriginal.Click += new System.EventHandler(this._chbBackupOriginal_Click);
			// 
			// _panelWord
			// 
			this._panelWord.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this._panelWord.Controls.Add(this._chbUseMap);
			this._panelWord.Controls.Add(this._btnMapBrowse);
			this._panelWord.Controls.Add(this._txtMap);
			this._panelWord.Location = new System.Drawing.Point(0, 133);
			this._panelWord.Name = "_panelWord";
			this._panelWord.Size = new System.Drawing.Size(346, 55);
			this._panelWord.TabIndex = 10;
			// 
			// _chbUseMap
			// 
			this._chbUseMap.AutoSize = true;
			this._chbUseMap.Checked = global::DocToHelpUI.Properties.Settings.Default.UseMapOnXHTMLConverting;
			this._chbUseMap.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chbUseMap.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::DocToHelpUI.Properties.Settings.Default, "UseMapOnXHTMLConverting", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this._chbUseMap.Location = new System.Drawing.Point(7, 3);
			this._chbUseMap.Name = "_chbUseMap";
			this._chbUseMap.Size = new System.Drawing.Size(112, 19);
			this._chbUseMap.TabIndex = 6;
			this._chbUseMap.Text = "&Word style map:";
			this._chbUseMap.UseVisualStyleBackColor = true;
			this._chbUseMap.CheckedChanged += new System.EventHandler(this._chbUseMap_CheckedChanged);
			// 
			// _btnMapBrowse
			// 
			this._btnMapBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnMapBrowse.Location = new System.Drawing.Point(313, 28);
			this._btnMapBrowse.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._btnMapBrowse.Name = "_btnMapBrowse";
			this._btnMapBrowse.Size = new System.Drawing.Size(26, 23);
			this._btnMapBrowse.TabIndex = 8;
			this._btnMapBrowse.Click += new System.EventHandler(this._btnMapBrowse_Click);
			// 
			// _txtMap
			// 
			this._txtMap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this._txtMap.Location = new System.Drawing.Point(26, 28);
			this._txtMap.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._txtMap.Name = "_txtMap";
			this._txtMap.Size = new System.Drawing.Size(286, 23);
			this._txtMap.TabIndex = 7;
			this._txtMap.Validating += new System.ComponentModel.CancelEventHandler(this._txtMap_Validating);
			// 
			// _btnBrowse
			// 
			this._btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._btnBrowse.Location = new System.Drawing.Point(313, 52);
			this._btnBrowse.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._btnBrowse.Name = "_btnBrowse";
			this._btnBrowse.Size = new System.Drawing.Size(26, 23);
			this._btnBrowse.TabIndex = 3;
			this._btnBrowse.Click += new System.EventHandler(this._btnBrowse_Click);
			// 
			// _rbtnTarget
			// 
			this._rbtnTarget.AutoSize = true;
			this._rbtnTarget.Location = new System.Drawing.Point(7, 25);
			this._rbtnTarget.Name = "_rbtnTarget";
			this._rbtnTarget.Size = new System.Drawing.Size(146, 19);
			this._rbtnTarget.TabIndex = 1;
			this._rbtnTarget.Text = "Save converted files &to:";
			this._rbtnTarget.UseVisualStyleBackColor = true;
			this._rbtnTarget.Click += new System.EventHandler(this._rbtnTarget_Click);
			// 
			// _txtFolder
			// 
			this._txtFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this._txtFolder.Location = new System.Drawing.Point(26, 52);
			this._txtFolder.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this._txtFolder.Name = "_txtFolder";
			this._txtFolder.Size = new System.Drawing.Size(286, 23);
			this._txtFolder.TabIndex = 2;
			this._txtFolder.Validating += new System.ComponentModel.CancelEventHandler(this._txtFolder_Validating);
			// 
			// XHTMLBatchConverterForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(825, 464);
			this.HelpPanelWidth = 198;
			this.IsHelpPanelVisible = true;
			this.MainPanelMinimumWidth = 10;
			this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.MinimumSize = new System.Drawing.Size(573, 350);
			this.Name = "XHTMLBatchConverterForm";
			this.ShowInTaskbar = true;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Convert Documents to XHTML";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.D2HBatchConvertForm_FormClosed);
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).EndInit();
			this._splitContainerMain.ResumeLayout(false);
			this._splitContainer.Panel2.ResumeLayout(false);
			this._splitContainer.Panel2.PerformLayout();
			this._splitContainer.ResumeLayout(false);
			this.cgbInd.ResumeLayout(false);
			this.cgbInd.PerformLayout();
			this._panInd.ResumeLayout(false);
			this._panInd.PerformLayout();
			this._panelIndWord.ResumeLayout(false);
			this._panelIndWord.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this._panelWord.ResumeLayout(false);
			this._panelWord.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.SplitContainer _splitContainer;
		private System.Windows.Forms.CheckBox _chbUseIndividual;
		private System.Windows.Forms.Panel _panelIndWord;
		private System.Windows.Forms.CheckBox _chbIndUseMap;
		protected System.Windows.Forms.Button _btnIndMapBrowse;
		private System.Windows.Forms.TextBox _txtIndMap;
		protected System.Windows.Forms.CheckBox _chbIndBackupOriginal;
		protected System.Windows.Forms.Button _btnIndBrowse;
		private System.Windows.Forms.TextBox _txtIndTargetFile;
		private System.Windows.Forms.Label label3;
		private CollapsibleGroupBox cgbInd;
		private System.Windows.Forms.Panel _panInd;
		private System.Windows.Forms.CheckBox _chbIndKeepLocalFormatting;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.CheckBox _chbKeepLocalFormatting;
		private System.Windows.Forms.RadioButton _rbtnOriginalLocation;
		protected System.Windows.Forms.CheckBox _chbBackupOriginal;
		private System.Windows.Forms.Panel _panelWord;
		private System.Windows.Forms.CheckBox _chbUseMap;
		protected System.Windows.Forms.Button _btnMapBrowse;
		private System.Windows.Forms.TextBox _txtMap;
		protected System.Windows.Forms.Button _btnBrowse;
		private System.Windows.Forms.RadioButton _rbtnTarget;
		private System.Windows.Forms.TextBox _txtFolder;
	}
}
