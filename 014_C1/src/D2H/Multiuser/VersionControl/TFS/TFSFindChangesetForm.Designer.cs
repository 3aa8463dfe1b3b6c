namespace C1.D2H.Multiuser.VersionControl.TFS
{
    partial class TFSFindChangesetForm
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
            this._lvChangesets = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this._btnCancel = new System.Windows.Forms.Button();
            this._gbFindOptions = new System.Windows.Forms.GroupBox();
            this._lblFile = new System.Windows.Forms.Label();
            this.lblFile = new System.Windows.Forms.Label();
            this._btnFind = new System.Windows.Forms.Button();
            this._dtpEnd = new System.Windows.Forms.DateTimePicker();
            this._lblAnd = new System.Windows.Forms.Label();
            this._dtpStart = new System.Windows.Forms.DateTimePicker();
            this._lblBetween = new System.Windows.Forms.Label();
            this._rbDate = new System.Windows.Forms.RadioButton();
            this._rbAllChanges = new System.Windows.Forms.RadioButton();
            this._lblRange = new System.Windows.Forms.Label();
            this._txtUser = new System.Windows.Forms.TextBox();
            this._lblByUser = new System.Windows.Forms.Label();
            this._lblResults = new System.Windows.Forms.Label();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnDetails = new System.Windows.Forms.Button();
            this._gbFindOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lvChangesets
            // 
            this._lvChangesets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lvChangesets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this._lvChangesets.FullRowSelect = true;
            this._lvChangesets.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._lvChangesets.HideSelection = false;
            this._lvChangesets.Location = new System.Drawing.Point(12, 240);
            this._lvChangesets.Name = "_lvChangesets";
            this._lvChangesets.Size = new System.Drawing.Size(552, 176);
            this._lvChangesets.TabIndex = 2;
            this._lvChangesets.UseCompatibleStateImageBehavior = false;
            this._lvChangesets.View = System.Windows.Forms.View.Details;
            this._lvChangesets.SelectedIndexChanged += new System.EventHandler(this._lvChangesets_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Changeset";
            this.columnHeader1.Width = 70;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "User";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Date";
            this.columnHeader3.Width = 102;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Comment";
            this.columnHeader4.Width = 273;
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(490, 422);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 5;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _gbFindOptions
            // 
            this._gbFindOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._gbFindOptions.Controls.Add(this._lblFile);
            this._gbFindOptions.Controls.Add(this.lblFile);
            this._gbFindOptions.Controls.Add(this._btnFind);
            this._gbFindOptions.Controls.Add(this._dtpEnd);
            this._gbFindOptions.Controls.Add(this._lblAnd);
            this._gbFindOptions.Controls.Add(this._dtpStart);
            this._gbFindOptions.Controls.Add(this._lblBetween);
            this._gbFindOptions.Controls.Add(this._rbDate);
            this._gbFindOptions.Controls.Add(this._rbAllChanges);
            this._gbFindOptions.Controls.Add(this._lblRange);
            this._gbFindOptions.Controls.Add(this._txtUser);
            this._gbFindOptions.Controls.Add(this._lblByUser);
            this._gbFindOptions.Location = new System.Drawing.Point(12, 12);
            this._gbFindOptions.Name = "_gbFindOptions";
            this._gbFindOptions.Size = new System.Drawing.Size(552, 209);
            this._gbFindOptions.TabIndex = 0;
            this._gbFindOptions.TabStop = false;
            this._gbFindOptions.Text = "Find options";
            // 
            // _lblFile
            // 
            this._lblFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblFile.Location = new System.Drawing.Point(95, 23);
            this._lblFile.Name = "_lblFile";
            this._lblFile.Size = new System.Drawing.Size(441, 18);
            this._lblFile.TabIndex = 1;
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(6, 23);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(76, 13);
            this.lblFile.TabIndex = 0;
            this.lblFile.Text = "Containing file:";
            // 
            // _btnFind
            // 
            this._btnFind.Location = new System.Drawing.Point(9, 173);
            this._btnFind.Name = "_btnFind";
            this._btnFind.Size = new System.Drawing.Size(75, 23);
            this._btnFind.TabIndex = 11;
            this._btnFind.Text = "&Find";
            this._btnFind.UseVisualStyleBackColor = true;
            this._btnFind.Click += new System.EventHandler(this._btnFind_Click);
            // 
            // _dtpEnd
            // 
            this._dtpEnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._dtpEnd.Enabled = false;
            this._dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._dtpEnd.Location = new System.Drawing.Point(336, 138);
            this._dtpEnd.Name = "_dtpEnd";
            this._dtpEnd.Size = new System.Drawing.Size(200, 20);
            this._dtpEnd.TabIndex = 10;
            // 
            // _lblAnd
            // 
            this._lblAnd.AutoSize = true;
            this._lblAnd.Enabled = false;
            this._lblAnd.Location = new System.Drawing.Point(301, 141);
            this._lblAnd.Name = "_lblAnd";
            this._lblAnd.Size = new System.Drawing.Size(29, 13);
            this._lblAnd.TabIndex = 9;
            this._lblAnd.Text = "&And:";
            // 
            // _dtpStart
            // 
            this._dtpStart.Enabled = false;
            this._dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._dtpStart.Location = new System.Drawing.Point(95, 138);
            this._dtpStart.Name = "_dtpStart";
            this._dtpStart.Size = new System.Drawing.Size(200, 20);
            this._dtpStart.TabIndex = 8;
            // 
            // _lblBetween
            // 
            this._lblBetween.AutoSize = true;
            this._lblBetween.Enabled = false;
            this._lblBetween.Location = new System.Drawing.Point(37, 141);
            this._lblBetween.Name = "_lblBetween";
            this._lblBetween.Size = new System.Drawing.Size(52, 13);
            this._lblBetween.TabIndex = 7;
            this._lblBetween.Text = "B&etween:";
            // 
            // _rbDate
            // 
            this._rbDate.AutoSize = true;
            this._rbDate.Location = new System.Drawing.Point(9, 118);
            this._rbDate.Name = "_rbDate";
            this._rbDate.Size = new System.Drawing.Size(86, 17);
            this._rbDate.TabIndex = 6;
            this._rbDate.TabStop = true;
            this._rbDate.Text = "&Created date";
            this._rbDate.UseVisualStyleBackColor = true;
            this._rbDate.CheckedChanged += new System.EventHandler(this._rbDate_CheckedChanged);
            // 
            // _rbAllChanges
            // 
            this._rbAllChanges.AutoSize = true;
            this._rbAllChanges.Checked = true;
            this._rbAllChanges.Location = new System.Drawing.Point(9, 95);
            this._rbAllChanges.Name = "_rbAllChanges";
            this._rbAllChanges.Size = new System.Drawing.Size(80, 17);
            this._rbAllChanges.TabIndex = 5;
            this._rbAllChanges.TabStop = true;
            this._rbAllChanges.Text = "A&ll changes";
            this._rbAllChanges.UseVisualStyleBackColor = true;
            // 
            // _lblRange
            // 
            this._lblRange.AutoSize = true;
            this._lblRange.Location = new System.Drawing.Point(6, 70);
            this._lblRange.Name = "_lblRange";
            this._lblRange.Size = new System.Drawing.Size(42, 13);
            this._lblRange.TabIndex = 4;
            this._lblRange.Text = "Range:";
            // 
            // _txtUser
            // 
            this._txtUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._txtUser.Location = new System.Drawing.Point(95, 44);
            this._txtUser.Name = "_txtUser";
            this._txtUser.Size = new System.Drawing.Size(441, 20);
            this._txtUser.TabIndex = 3;
            // 
            // _lblByUser
            // 
            this._lblByUser.AutoSize = true;
            this._lblByUser.Location = new System.Drawing.Point(6, 47);
            this._lblByUser.Name = "_lblByUser";
            this._lblByUser.Size = new System.Drawing.Size(45, 13);
            this._lblByUser.TabIndex = 2;
            this._lblByUser.Text = "By &user:";
            // 
            // _lblResults
            // 
            this._lblResults.AutoSize = true;
            this._lblResults.Location = new System.Drawing.Point(12, 224);
            this._lblResults.Name = "_lblResults";
            this._lblResults.Size = new System.Drawing.Size(45, 13);
            this._lblResults.TabIndex = 1;
            this._lblResults.Text = "&Results:";
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Enabled = false;
            this._btnOK.Location = new System.Drawing.Point(409, 422);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(75, 23);
            this._btnOK.TabIndex = 4;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _btnDetails
            // 
            this._btnDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnDetails.Enabled = false;
            this._btnDetails.Location = new System.Drawing.Point(12, 422);
            this._btnDetails.Name = "_btnDetails";
            this._btnDetails.Size = new System.Drawing.Size(75, 23);
            this._btnDetails.TabIndex = 3;
            this._btnDetails.Text = "&Details...";
            this._btnDetails.UseVisualStyleBackColor = true;
            // 
            // TFSFindChangesetForm
            // 
            this.AcceptButton = this._btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(577, 457);
            this.Controls.Add(this._btnDetails);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._lblResults);
            this.Controls.Add(this._gbFindOptions);
            this.Controls.Add(this._lvChangesets);
            this.Controls.Add(this._btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(498, 392);
            this.Name = "TFSFindChangesetForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find Changesets";
            this._gbFindOptions.ResumeLayout(false);
            this._gbFindOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView _lvChangesets;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.GroupBox _gbFindOptions;
        private System.Windows.Forms.Label _lblBetween;
        private System.Windows.Forms.RadioButton _rbDate;
        private System.Windows.Forms.RadioButton _rbAllChanges;
        private System.Windows.Forms.Label _lblRange;
        private System.Windows.Forms.TextBox _txtUser;
        private System.Windows.Forms.Label _lblByUser;
        private System.Windows.Forms.Button _btnFind;
        private System.Windows.Forms.DateTimePicker _dtpEnd;
        private System.Windows.Forms.Label _lblAnd;
        private System.Windows.Forms.DateTimePicker _dtpStart;
        private System.Windows.Forms.Label _lblResults;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.Label _lblFile;
        private System.Windows.Forms.Button _btnDetails;
    }
}
