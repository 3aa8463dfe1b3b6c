namespace DocToHelpUI
{
	partial class D2HmlTableForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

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
			this._tbCols = new System.Windows.Forms.NumericUpDown();
			this._tbRows = new System.Windows.Forms.NumericUpDown();
			this._lblCols = new System.Windows.Forms.Label();
			this._chbBorders = new System.Windows.Forms.CheckBox();
			this._chbFillHeading = new System.Windows.Forms.CheckBox();
			this._chbIndent = new System.Windows.Forms.CheckBox();
			this._gbOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).BeginInit();
			this._splitContainerMain.Panel1.SuspendLayout();
			this._splitContainerMain.Panel2.SuspendLayout();
			this._splitContainerMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._tbCols)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._tbRows)).BeginInit();
			this.SuspendLayout();
			// 
			// _btnOK
			// 
			this._btnOK.Location = new System.Drawing.Point(393, 174);
			this._btnOK.TabIndex = 1;
			// 
			// _btnCancel
			// 
			this._btnCancel.Location = new System.Drawing.Point(490, 174);
			this._btnCancel.TabIndex = 2;
			// 
			// _gbOptions
			// 
			this._gbOptions.Location = new System.Drawing.Point(6, 84);
			this._gbOptions.Size = new System.Drawing.Size(291, 68);
			this._gbOptions.TabIndex = 8;
			this._gbOptions.Visible = false;
			// 
			// _lblHotspotText
			// 
			this._lblHotspotText.Location = new System.Drawing.Point(3, 7);
			this._lblHotspotText.Size = new System.Drawing.Size(37, 13);
			this._lblHotspotText.Text = "&Rows:";
			// 
			// _lblLink
			// 
			this._lblLink.Location = new System.Drawing.Point(75, 7);
			this._lblLink.Size = new System.Drawing.Size(222, 15);
			this._lblLink.TabIndex = 7;
			this._lblLink.Visible = false;
			// 
			// _splitContainerMain
			// 
			// 
			// _splitContainerMain.Panel1
			// 
			this._splitContainerMain.Panel1.Controls.Add(this._chbBorders);
			this._splitContainerMain.Panel1.Controls.Add(this._chbFillHeading);
			this._splitContainerMain.Panel1.Controls.Add(this._chbIndent);
			this._splitContainerMain.Panel1.Controls.Add(this._tbCols);
			this._splitContainerMain.Panel1.Controls.Add(this._lblCols);
			this._splitContainerMain.Panel1.Controls.Add(this._tbRows);
			this._splitContainerMain.Panel1MinSize = 281;
			this._splitContainerMain.Size = new System.Drawing.Size(569, 156);
			this._splitContainerMain.SplitterDistance = 300;
			this._splitContainerMain.SplitterWidth = 5;
			this._splitContainerMain.TabIndex = 0;
			// 
			// _helpPanel
			// 
			this._helpPanel.Size = new System.Drawing.Size(262, 154);
			this._helpPanel.TabIndex = 0;
			// 
			// _helpLink
			// 
			this._helpLink.Location = new System.Drawing.Point(9, 179);
			this._helpLink.MinimumSize = new System.Drawing.Size(0, 18);
			this._helpLink.Padding = new System.Windows.Forms.Padding(21, 0, 0, 0);
			this._helpLink.Size = new System.Drawing.Size(77, 18);
			this._helpLink.TabIndex = 3;
			this._helpLink.Text = "Close help";
			// 
			// _tbCols
			// 
			this._tbCols.Location = new System.Drawing.Point(106, 32);
			this._tbCols.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this._tbCols.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this._tbCols.Name = "_tbCols";
			this._tbCols.Size = new System.Drawing.Size(95, 21);
			this._tbCols.TabIndex = 3;
			this._tbCols.ThousandsSeparator = true;
			this._tbCols.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// _tbRows
			// 
			this._tbRows.Location = new System.Drawing.Point(106, 5);
			this._tbRows.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this._tbRows.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this._tbRows.Name = "_tbRows";
			this._tbRows.Size = new System.Drawing.Size(95, 21);
			this._tbRows.TabIndex = 1;
			this._tbRows.ThousandsSeparator = true;
			this._tbRows.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// _lblCols
			// 
			this._lblCols.AutoSize = true;
			this._lblCols.Location = new System.Drawing.Point(3, 34);
			this._lblCols.Name = "_lblCols";
			this._lblCols.Size = new System.Drawing.Size(51, 13);
			this._lblCols.TabIndex = 2;
			this._lblCols.Text = "&Columns:";
			// 
			// _chbBorders
			// 
			this._chbBorders.AutoSize = true;
			this._chbBorders.Location = new System.Drawing.Point(11, 82);
			this._chbBorders.Name = "_chbBorders";
			this._chbBorders.Size = new System.Drawing.Size(99, 17);
			this._chbBorders.TabIndex = 4;
			this._chbBorders.Text = "Create &borders";
			// 
			// _chbFillHeading
			// 
			this._chbFillHeading.AutoSize = true;
			this._chbFillHeading.Location = new System.Drawing.Point(11, 128);
			this._chbFillHeading.Name = "_chbFillHeading";
			this._chbFillHeading.Size = new System.Drawing.Size(79, 17);
			this._chbFillHeading.TabIndex = 6;
			this._chbFillHeading.Text = "Fill &heading";
			// 
			// _chbIndent
			// 
			this._chbIndent.AutoSize = true;
			this._chbIndent.Location = new System.Drawing.Point(11, 105);
			this._chbIndent.Name = "_chbIndent";
			this._chbIndent.Size = new System.Drawing.Size(198, 17);
			this._chbIndent.TabIndex = 5;
			this._chbIndent.Text = "&Indent table to align with Body Text";
			// 
			// D2HmlTableForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(593, 214);
			this.HelpPanelWidth = 264;
			this.IsHelpPanelVisible = true;
			this.MaximumSize = new System.Drawing.Size(1200, 250);
			this.MinimumSize = new System.Drawing.Size(321, 250);
			this.Name = "D2HmlTableForm";
			this.Padding = new System.Windows.Forms.Padding(14);
			this.Text = "Standard Doc-To-Help Table";
			this._gbOptions.ResumeLayout(false);
			this._gbOptions.PerformLayout();
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel1.PerformLayout();
			this._splitContainerMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).EndInit();
			this._splitContainerMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._tbCols)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._tbRows)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.NumericUpDown _tbCols;
		private System.Windows.Forms.NumericUpDown _tbRows;
		private System.Windows.Forms.Label _lblCols;
		private System.Windows.Forms.CheckBox _chbBorders;
		private System.Windows.Forms.CheckBox _chbFillHeading;
		private System.Windows.Forms.CheckBox _chbIndent;
	}
}
