namespace DocToHelpUI
{
	partial class ReportsForm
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

		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.cmbReport = new System.Windows.Forms.ToolStripComboBox();
			this.btnTwoColumns = new System.Windows.Forms.ToolStripButton();
			this.btnTopicDetails = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnExport = new System.Windows.Forms.ToolStripButton();
			this.btnPrint = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.btnFirst = new System.Windows.Forms.ToolStripButton();
			this.btnPrevious = new System.Windows.Forms.ToolStripButton();
			this.btnNext = new System.Windows.Forms.ToolStripButton();
			this.btnLast = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnZoom = new System.Windows.Forms.ToolStripSplitButton();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.btnFitWidth = new System.Windows.Forms.ToolStripButton();
			this.btnFitPage = new System.Windows.Forms.ToolStripButton();
			this.btnFitTwo = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.btnRefresh = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this._lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this._lblPage = new System.Windows.Forms.ToolStripStatusLabel();
			this.coolPreview1 = new CoolPreview();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripLabel1,
				this.cmbReport,
				this.btnTwoColumns,
				this.btnTopicDetails,
				this.toolStripSeparator1,
				this.btnExport,
				this.btnPrint,
				this.toolStripSeparator,
				this.btnFirst,
				this.btnPrevious,
				this.btnNext,
				this.btnLast,
				this.toolStripSeparator2,
				this.btnZoom,
				this.btnFitWidth,
				this.btnFitPage,
				this.btnFitTwo,
				this.toolStripSeparator3,
				this.btnRefresh});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(561, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.TabStop = true;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(76, 22);
			this.toolStripLabel1.Text = "Select &Report:";
			// 
			// cmbReport
			// 
			this.cmbReport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbReport.Name = "cmbReport";
			this.cmbReport.Size = new System.Drawing.Size(150, 25);
			this.cmbReport.SelectedIndexChanged += new System.EventHandler(this.cmbReport_SelectedIndexChanged);
			// 
			// btnTwoColumns
			// 
			this.btnTwoColumns.Checked = true;
			this.btnTwoColumns.CheckState = System.Windows.Forms.CheckState.Checked;
			this.btnTwoColumns.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnTwoColumns.Image = global::DocToHelpUI.Properties.Resources.twocolumns_16x16;
			this.btnTwoColumns.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnTwoColumns.Name = "btnTwoColumns";
			this.btnTwoColumns.Size = new System.Drawing.Size(23, 22);
			this.btnTwoColumns.Text = "Two-column report";
			// 
			// btnTopicDetails
			// 
			this.btnTopicDetails.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnTopicDetails.Image = global::DocToHelpUI.Properties.Resources.FilterRow;
			this.btnTopicDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnTopicDetails.Name = "btnTopicDetails";
			this.btnTopicDetails.Size = new System.Drawing.Size(23, 22);
			this.btnTopicDetails.Text = "Select topics for the report";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// btnExport
			// 
			this.btnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnExport.Image = global::DocToHelpUI.Properties.Resources.bigSave_16x16;
			this.btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(23, 22);
			this.btnExport.Text = "E&xport";
			// 
			// btnPrint
			// 
			this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnPrint.Image = global::DocToHelpUI.Properties.Resources.print_16x16;
			this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(23, 22);
			this.btnPrint.Text = "&Print";
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// btnFirst
			// 
			this.btnFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFirst.Image = global::DocToHelpUI.Properties.Resources.first_16x16;
			this.btnFirst.ImageTransparentColor = System.Drawing.Color.Red;
			this.btnFirst.Name = "btnFirst";
			this.btnFirst.Size = new System.Drawing.Size(23, 22);
			this.btnFirst.Text = "First page";
			// 
			// btnPrevious
			// 
			this.btnPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnPrevious.Image = global::DocToHelpUI.Properties.Resources.previous_16x16;
			this.btnPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(23, 22);
			this.btnPrevious.Text = "Previous page";
			// 
			// btnNext
			// 
			this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnNext.Image = global::DocToHelpUI.Properties.Resources.next_16x16;
			this.btnNext.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(23, 22);
			this.btnNext.Text = "Next page";
			// 
			// btnLast
			// 
			this.btnLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnLast.Image = global::DocToHelpUI.Properties.Resources.last_16x16;
			this.btnLast.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnLast.Name = "btnLast";
			this.btnLast.Size = new System.Drawing.Size(23, 22);
			this.btnLast.Text = "Last page";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// btnZoom
			// 
			this.btnZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem2,
				this.toolStripMenuItem3,
				this.toolStripMenuItem4,
				this.toolStripMenuItem5});
			this.btnZoom.Image = global::DocToHelpUI.Properties.Resources.zoom_16x16;
			this.btnZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnZoom.Name = "btnZoom";
			this.btnZoom.Size = new System.Drawing.Size(32, 22);
			this.btnZoom.Text = "Actual size";
			this.btnZoom.ButtonClick += new System.EventHandler(this.btnZoom_ButtonClick);
			this.btnZoom.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.btnZoom_DropDownItemClicked);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(114, 22);
			this.toolStripMenuItem2.Text = "50%";
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(114, 22);
			this.toolStripMenuItem3.Text = "100%";
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(114, 22);
			this.toolStripMenuItem4.Text = "150%";
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(114, 22);
			this.toolStripMenuItem5.Text = "200%";
			// 
			// btnFitWidth
			// 
			this.btnFitWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFitWidth.Image = global::DocToHelpUI.Properties.Resources.fitwidth_16x16;
			this.btnFitWidth.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFitWidth.Name = "btnFitWidth";
			this.btnFitWidth.Size = new System.Drawing.Size(23, 22);
			this.btnFitWidth.Text = "Show page width";
			// 
			// btnFitPage
			// 
			this.btnFitPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFitPage.Image = global::DocToHelpUI.Properties.Resources.fitpage_16x16;
			this.btnFitPage.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFitPage.Name = "btnFitPage";
			this.btnFitPage.Size = new System.Drawing.Size(23, 22);
			this.btnFitPage.Text = "Show whole page";
			// 
			// btnFitTwo
			// 
			this.btnFitTwo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFitTwo.Image = global::DocToHelpUI.Properties.Resources.fittwo_16x16;
			this.btnFitTwo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFitTwo.Name = "btnFitTwo";
			this.btnFitTwo.Size = new System.Drawing.Size(23, 22);
			this.btnFitTwo.Text = "Show two pages";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// btnRefresh
			// 
			this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRefresh.Image = global::DocToHelpUI.Properties.Resources.refresh_16x16;
			this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(23, 20);
			this.btnRefresh.Text = "Regenerate report";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this._lblStatus,
				this._lblPage});
			this.statusStrip1.Location = new System.Drawing.Point(0, 603);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(561, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// _lblStatus
			// 
			this._lblStatus.Name = "_lblStatus";
			this._lblStatus.Size = new System.Drawing.Size(490, 17);
			this._lblStatus.Spring = true;
			this._lblStatus.Text = "Ready";
			this._lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _lblPage
			// 
			this._lblPage.Name = "_lblPage";
			this._lblPage.Size = new System.Drawing.Size(56, 17);
			this._lblPage.Text = "Page 1 / 1";
			// 
			// coolPreview1
			// 
			this.coolPreview1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.coolPreview1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.coolPreview1.Document = null;
			this.coolPreview1.Location = new System.Drawing.Point(0, 25);
			this.coolPreview1.Name = "coolPreview1";
			this.coolPreview1.Size = new System.Drawing.Size(561, 578);
			this.coolPreview1.TabIndex = 2;
			this.coolPreview1.Text = "coolPreview1";
			this.coolPreview1.DocumentChanged += new System.EventHandler(this.coolPreview1_DocumentChanged);
			this.coolPreview1.PreviewPageChanged += new System.EventHandler(this.coolPreview1_PreviewPageChanged);
			// 
			// ReportsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(561, 625);
			this.Controls.Add(this.coolPreview1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.MinimizeBox = false;
			this.Name = "ReportsForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reports";
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripComboBox cmbReport;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton btnExport;
		private System.Windows.Forms.ToolStripButton btnPrint;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
		private System.Windows.Forms.ToolStripButton btnFirst;
		private System.Windows.Forms.ToolStripButton btnPrevious;
		private System.Windows.Forms.ToolStripButton btnNext;
		private System.Windows.Forms.ToolStripButton btnLast;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSplitButton btnZoom;
		private System.Windows.Forms.ToolStripButton btnFitWidth;
		private System.Windows.Forms.ToolStripButton btnFitPage;
		private System.Windows.Forms.ToolStripButton btnFitTwo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton btnRefresh;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private CoolPreview coolPreview1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
		private System.Windows.Forms.ToolStripButton btnTwoColumns;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripStatusLabel _lblStatus;
		private System.Windows.Forms.ToolStripStatusLabel _lblPage;
		private System.Windows.Forms.ToolStripButton btnTopicDetails;
	}
}
