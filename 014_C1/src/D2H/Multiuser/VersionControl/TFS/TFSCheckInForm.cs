namespace C1.D2H.Multiuser.VersionControl.TFS
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for TFSCheckInForm.
	/// </summary>
	public class TFSCheckInForm : Form
	{
		TFSFormSettings _settings = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="TFSCheckInForm"/> class.
		/// </summary>
		public TFSCheckInForm()
		{
			InitializeComponent();
			
			// C1 11403 - truetype font is changed from Microsoft Sans Serif to Tahoma in DEX applications
			this.Font = C1.Util.UIUtils.GetDefaultFont();
			_settings = new TFSFormSettings(this);
		}

		/// <summary>
		/// Handles the Click event of the OKBtn control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void OKBtn_Click(object sender, EventArgs e)
		{
			// Check In has no DialogResult set in the designer, so this handler is what closes the
			// dialog with OK.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Gets or sets the comment.
		/// </summary>
		/// <value>The comment.</value>
		public string Comment
		{
			get
			{
				// The box is multiline with AcceptsReturn, so Enter adds a line break to the
				// comment instead of pressing the Check In accept button.
				return this.commentEdit.Text;
			}
			set
			{
				this.commentEdit.Text = value;
			}
		}

		/// <summary>
		/// Gets or sets the project.
		/// </summary>
		/// <value>The project.</value>
		internal TFSVersionControlProject Project
		{
			get
			{
				// Project, PathRoot and Files only pass through to the file list; the form keeps
				// no copy of them.
				return this.ucTFSLocalFileList1.Project;
			}
			set
			{
				this.ucTFSLocalFileList1.Project = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the path root.
		/// </summary>
		/// <value>The path root.</value>
		public string PathRoot
		{
			get
			{
				return this.ucTFSLocalFileList1.PathRoot;
			}
			set
			{
				this.ucTFSLocalFileList1.PathRoot = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the files.
		/// </summary>
		/// <value>The files.</value>
		public string[] Files
		{
			get
			{
				return this.ucTFSLocalFileList1.Files;
			}
			set
			{
				this.ucTFSLocalFileList1.Files = value;
			}
		}

		/// <summary>
		/// Adds the file.
		/// </summary>
		/// <param name="file">The @file.</param>
		/// <param name="isChecked">if set to <c>true</c> [is checked].</param>
		public void AddFile(string file, bool isChecked)
		{
			this.ucTFSLocalFileList1.AddFile(file, isChecked);
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Forms.Form.Load"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// should be invoked first manually
			ucTFSLocalFileList1_CheckedItemsChanged(this, EventArgs.Empty);
			// The handler is subscribed only after the direct call above. Check In starts disabled
			// in the designer, so without that call, files already checked at load would leave it
			// off until the first change.
			this.ucTFSLocalFileList1.CheckedItemsChanged += new EventHandler(ucTFSLocalFileList1_CheckedItemsChanged);

			this.ucTFSLocalFileList1.EnsureVisibleCheckedItems();
		}

		/// <summary>
		/// Handles the Click event of the CancelBtn control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void CancelBtn_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Handles the CheckedItemsChanged event of the ucTFSLocalFileList1 control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void ucTFSLocalFileList1_CheckedItemsChanged(object sender, EventArgs e)
		{
			// Check In is usable only while at least one file is checked; with none checked it
			// stays disabled.
			this.OKBtn.Enabled = this.ucTFSLocalFileList1.CheckedItemsCount > 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.commentEdit = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.OKBtn = new System.Windows.Forms.Button();
			this.ucTFSLocalFileList1 = new C1.D2H.Multiuser.VersionControl.TFS.ucTFSLocalFileList();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.commentEdit);
			this.splitContainer1.Panel1.Controls.Add(this.label1);
			this.splitContainer1.Panel1MinSize = 50;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.CancelBtn);
			this.splitContainer1.Panel2.Controls.Add(this.OKBtn);
			this.splitContainer1.Panel2.Controls.Add(this.ucTFSLocalFileList1);
			this.splitContainer1.Panel2MinSize = 50;
			this.splitContainer1.Size = new System.Drawing.Size(600, 353);
			this.splitContainer1.SplitterDistance = 91;
			this.splitContainer1.TabIndex = 0;
			// 
			// commentEdit
			// 
			this.commentEdit.AcceptsReturn = true;
			this.commentEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.commentEdit.Location = new System.Drawing.Point(12, 25);
			this.commentEdit.Multiline = true;
			this.commentEdit.Name = "commentEdit";
			this.commentEdit.ScrollBars = ScrollBars.Both;
			this.commentEdit.Size = new System.Drawing.Size(576, 63);
			this.commentEdit.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Co&mment:";
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(513, 223);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 5;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// OKBtn
			// 
			this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OKBtn.Enabled = false;
			this.OKBtn.Location = new System.Drawing.Point(432, 223);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(75, 23);
			this.OKBtn.TabIndex = 4;
			this.OKBtn.Text = "&Check In";
			this.OKBtn.UseVisualStyleBackColor = true;
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
			// 
			// ucTFSLocalFileList1
			// 
			this.ucTFSLocalFileList1.AllowToChangeList = true;
			this.ucTFSLocalFileList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ucTFSLocalFileList1.CompareContextMenuItemVisible = true;
			this.ucTFSLocalFileList1.FileNameColumnWidth = 180;
			this.ucTFSLocalFileList1.Files = new string[0];
			this.ucTFSLocalFileList1.FolderColumnWidth = 276;
			this.ucTFSLocalFileList1.IsLatestColumnWidth = 0;
			this.ucTFSLocalFileList1.LastCheckInColumnWidth = 0;
			this.ucTFSLocalFileList1.Location = new System.Drawing.Point(12, 3);
			this.ucTFSLocalFileList1.LockUserColumnWidth = 0;
			this.ucTFSLocalFileList1.Name = "ucTFSLocalFileList1";
			this.ucTFSLocalFileList1.PendingChangeColumnWidth = 102;
			this.ucTFSLocalFileList1.PropertiesContextMenuItemVisible = true;
			this.ucTFSLocalFileList1.Size = new System.Drawing.Size(576, 214);
			this.ucTFSLocalFileList1.TabIndex = 3;
			this.ucTFSLocalFileList1.UndoPendingChangesContextMenuItemVisible = true;
			this.ucTFSLocalFileList1.WideColumn = 5;
			// 
			// TFSCheckInForm
			// 
			this.AcceptButton = this.OKBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(600, 353);
			this.Controls.Add(this.splitContainer1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(389, 259);
			this.Name = "TFSCheckInForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Check In";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TextBox commentEdit;
		private System.Windows.Forms.Label label1;
		private ucTFSLocalFileList ucTFSLocalFileList1;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Button OKBtn;
	}
}
