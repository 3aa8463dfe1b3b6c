/*
 * Modal dialog for choosing which two versions of one file to compare. The source side offers
 * local, latest, by date or by changeset; the target side offers original, latest, by date or by
 * changeset. Callers set FileName, optionally preset SourceVersion and TargetVersion, and show the
 * dialog. On OK they read both properties back as TFS VersionSpec values, where null stands for
 * the local version on the source side and the original version on the target side. The browse
 * buttons open a changeset finder for the same project and file.
 */
using System;
using System.Windows.Forms;
using C1.Util;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	internal class TFSCompareForm : Form
	{

		private	System.ComponentModel.IContainer components;
		private GroupBox groupBox1;
		private TextBox changeSetEdit;
		private RadioButton rbByChangeset;
		private DateTimePicker dateEdit;
		private RadioButton rbByDate;
		private RadioButton rbLatestVersion;
		private GroupBox groupBox2;
		private TextBox targetChangeSet;
		private RadioButton rbTargetByChangeSet;
		private DateTimePicker rbTargetDate;
		private RadioButton rbTargetByDate;
		private RadioButton rbTargetLatestVersion;
		private RadioButton rbLocal;
		private Button okBtn;
		private Button CancelBtn;
		private RadioButton rbOriginalVersion;
		private Label label1;
		private Label labelFile;
		private Button _btnBrowseSourceChangesets;
		private Button _btnBrowseTargetChangesets;

		private TFSFormSettings _settings;
		/// <summary>
		/// Passed to the changeset finder so it searches this project's history.
		/// </summary>
		private TFSVersionControlProject _project;

		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._btnBrowseSourceChangesets = new System.Windows.Forms.Button();
			this.rbLocal = new System.Windows.Forms.RadioButton();
			this.changeSetEdit = new System.Windows.Forms.TextBox();
			this.rbByChangeset = new System.Windows.Forms.RadioButton();
			this.dateEdit = new System.Windows.Forms.DateTimePicker();
			this.rbByDate = new System.Windows.Forms.RadioButton();
			this.rbLatestVersion = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this._btnBrowseTargetChangesets = new System.Windows.Forms.Button();
			this.rbOriginalVersion = new System.Windows.Forms.RadioButton();
			this.targetChangeSet = new System.Windows.Forms.TextBox();
			this.rbTargetByChangeSet = new System.Windows.Forms.RadioButton();
			this.rbTargetDate = new System.Windows.Forms.DateTimePicker();
			this.rbTargetByDate = new System.Windows.Forms.RadioButton();
			this.rbTargetLatestVersion = new System.Windows.Forms.RadioButton();
			this.okBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.labelFile = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this._btnBrowseSourceChangesets);
			this.groupBox1.Controls.Add(this.rbLocal);
			this.groupBox1.Controls.Add(this.changeSetEdit);
			this.groupBox1.Controls.Add(this.rbByChangeset);
			this.groupBox1.Controls.Add(this.dateEdit);
			this.groupBox1.Controls.Add(this.rbByDate);
			this.groupBox1.Controls.Add(this.rbLatestVersion);
			this.groupBox1.Location = new System.Drawing.Point(12, 35);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(493, 122);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Source Version";
			// 
			// _btnBrowseSourceChangesets
			// 
			this._btnBrowseSourceChangesets.Enabled = false;
			this._btnBrowseSourceChangesets.Location = new System.Drawing.Point(275, 90);
			this._btnBrowseSourceChangesets.Name = "_btnBrowseSourceChangesets";
			this._btnBrowseSourceChangesets.Size = new System.Drawing.Size(27, 21);
			this._btnBrowseSourceChangesets.TabIndex = 10;
			this._btnBrowseSourceChangesets.Text = "...";
			this._btnBrowseSourceChangesets.UseVisualStyleBackColor = true;
			this._btnBrowseSourceChangesets.Click += new System.EventHandler(this._btnBrowseSourceChangesets_Click);
			// 
			// rbLocal
			// 
			this.rbLocal.AutoSize = true;
			this.rbLocal.Checked = true;
			this.rbLocal.Location = new System.Drawing.Point(7, 19);
			this.rbLocal.Name = "rbLocal";
			this.rbLocal.Size = new System.Drawing.Size(89, 17);
			this.rbLocal.TabIndex = 0;
			this.rbLocal.TabStop = true;
			this.rbLocal.Text = "&Local Version";
			this.rbLocal.UseVisualStyleBackColor = true;
			// 
			// changeSetEdit
			// 
			this.changeSetEdit.Enabled = false;
			this.changeSetEdit.Location = new System.Drawing.Point(102, 91);
			this.changeSetEdit.Name = "changeSetEdit";
			this.changeSetEdit.Size = new System.Drawing.Size(169, 20);
			this.changeSetEdit.TabIndex = 5;
			// 
			// rbByChangeset
			// 
			this.rbByChangeset.AutoSize = true;
			this.rbByChangeset.Location = new System.Drawing.Point(7, 92);
			this.rbByChangeset.Name = "rbByChangeset";
			this.rbByChangeset.Size = new System.Drawing.Size(91, 17);
			this.rbByChangeset.TabIndex = 4;
			this.rbByChangeset.Text = "By &Changeset";
			this.rbByChangeset.UseVisualStyleBackColor = true;
			this.rbByChangeset.CheckedChanged += new System.EventHandler(this.rbByChangeset_CheckedChanged);
			// 
			// dateEdit
			// 
			this.dateEdit.Enabled = false;
			this.dateEdit.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateEdit.Location = new System.Drawing.Point(102, 63);
			this.dateEdit.Name = "dateEdit";
			this.dateEdit.Size = new System.Drawing.Size(200, 20);
			this.dateEdit.TabIndex = 3;
			// 
			// rbByDate
			// 
			this.rbByDate.AutoSize = true;
			this.rbByDate.Location = new System.Drawing.Point(7, 67);
			this.rbByDate.Name = "rbByDate";
			this.rbByDate.Size = new System.Drawing.Size(63, 17);
			this.rbByDate.TabIndex = 2;
			this.rbByDate.Text = "By &Date";
			this.rbByDate.UseVisualStyleBackColor = true;
			this.rbByDate.CheckedChanged += new System.EventHandler(this.rbByDate_CheckedChanged);
			// 
			// rbLatestVersion
			// 
			this.rbLatestVersion.AutoSize = true;
			this.rbLatestVersion.Location = new System.Drawing.Point(7, 42);
			this.rbLatestVersion.Name = "rbLatestVersion";
			this.rbLatestVersion.Size = new System.Drawing.Size(92, 17);
			this.rbLatestVersion.TabIndex = 1;
			this.rbLatestVersion.Text = "La&test Version";
			this.rbLatestVersion.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this._btnBrowseTargetChangesets);
			this.groupBox2.Controls.Add(this.rbOriginalVersion);
			this.groupBox2.Controls.Add(this.targetChangeSet);
			this.groupBox2.Controls.Add(this.rbTargetByChangeSet);
			this.groupBox2.Controls.Add(this.rbTargetDate);
			this.groupBox2.Controls.Add(this.rbTargetByDate);
			this.groupBox2.Controls.Add(this.rbTargetLatestVersion);
			this.groupBox2.Location = new System.Drawing.Point(12, 163);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(493, 120);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Target Version";
			// 
			// _btnBrowseTargetChangesets
			// 
			this._btnBrowseTargetChangesets.Enabled = false;
			this._btnBrowseTargetChangesets.Location = new System.Drawing.Point(275, 92);
			this._btnBrowseTargetChangesets.Name = "_btnBrowseTargetChangesets";
			this._btnBrowseTargetChangesets.Size = new System.Drawing.Size(27, 21);
			this._btnBrowseTargetChangesets.TabIndex = 10;
			this._btnBrowseTargetChangesets.Text = "...";
			this._btnBrowseTargetChangesets.UseVisualStyleBackColor = true;
			this._btnBrowseTargetChangesets.Click += new System.EventHandler(this._btnBrowseSourceChangesets_Click);
			// 
			// rbOriginalVersion
			// 
			this.rbOriginalVersion.AutoSize = true;
			this.rbOriginalVersion.Location = new System.Drawing.Point(7, 20);
			this.rbOriginalVersion.Name = "rbOriginalVersion";
			this.rbOriginalVersion.Size = new System.Drawing.Size(98, 17);
			this.rbOriginalVersion.TabIndex = 0;
			this.rbOriginalVersion.TabStop = true;
			this.rbOriginalVersion.Text = "&Original Version";
			this.rbOriginalVersion.UseVisualStyleBackColor = true;
			// 
			// targetChangeSet
			// 
			this.targetChangeSet.Enabled = false;
			this.targetChangeSet.Location = new System.Drawing.Point(102, 92);
			this.targetChangeSet.Name = "targetChangeSet";
			this.targetChangeSet.Size = new System.Drawing.Size(169, 20);
			this.targetChangeSet.TabIndex = 5;
			// 
			// rbTargetByChangeSet
			// 
			this.rbTargetByChangeSet.AutoSize = true;
			this.rbTargetByChangeSet.Location = new System.Drawing.Point(7, 93);
			this.rbTargetByChangeSet.Name = "rbTargetByChangeSet";
			this.rbTargetByChangeSet.Size = new System.Drawing.Size(91, 17);
			this.rbTargetByChangeSet.TabIndex = 4;
			this.rbTargetByChangeSet.Text = "By Chan&geset";
			this.rbTargetByChangeSet.UseVisualStyleBackColor = true;
			this.rbTargetByChangeSet.CheckedChanged += new System.EventHandler(this.rbTargetByChangeSet_CheckedChanged);
			// 
			// rbTargetDate
			// 
			this.rbTargetDate.Enabled = false;
			this.rbTargetDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.rbTargetDate.Location = new System.Drawing.Point(102, 64);
			this.rbTargetDate.Name = "rbTargetDate";
			this.rbTargetDate.Size = new System.Drawing.Size(200, 20);
			this.rbTargetDate.TabIndex = 3;
			// 
			// rbTargetByDate
			// 
			this.rbTargetByDate.AutoSize = true;
			this.rbTargetByDate.Location = new System.Drawing.Point(7, 68);
			this.rbTargetByDate.Name = "rbTargetByDate";
			this.rbTargetByDate.Size = new System.Drawing.Size(63, 17);
			this.rbTargetByDate.TabIndex = 2;
			this.rbTargetByDate.Text = "By D&ate";
			this.rbTargetByDate.UseVisualStyleBackColor = true;
			this.rbTargetByDate.CheckedChanged += new System.EventHandler(this.rbTargetByDate_CheckedChanged);
			// 
			// rbTargetLatestVersion
			// 
			this.rbTargetLatestVersion.AutoSize = true;
			this.rbTargetLatestVersion.Checked = true;
			this.rbTargetLatestVersion.Location = new System.Drawing.Point(7, 43);
			this.rbTargetLatestVersion.Name = "rbTargetLatestVersion";
			this.rbTargetLatestVersion.Size = new System.Drawing.Size(92, 17);
			this.rbTargetLatestVersion.TabIndex = 1;
			this.rbTargetLatestVersion.TabStop = true;
			this.rbTargetLatestVersion.Text = "Latest &Version";
			this.rbTargetLatestVersion.UseVisualStyleBackColor = true;
			// 
			// okBtn
			// 
			this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okBtn.Location = new System.Drawing.Point(349, 295);
			this.okBtn.Name = "okBtn";
			this.okBtn.Size = new System.Drawing.Size(75, 23);
			this.okBtn.TabIndex = 2;
			this.okBtn.Text = "OK";
			this.okBtn.UseVisualStyleBackColor = true;
			this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(430, 295);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 3;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(26, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "File:";
			// 
			// labelFile
			// 
			this.labelFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelFile.Location = new System.Drawing.Point(41, 12);
			this.labelFile.Name = "labelFile";
			this.labelFile.Size = new System.Drawing.Size(464, 20);
			this.labelFile.TabIndex = 5;
			// 
			// TFSCompareForm
			// 
			this.AcceptButton = this.okBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(517, 331);
			this.Controls.Add(this.labelFile);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.okBtn);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(360, 367);
			this.Name = "TFSCompareForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Compare";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public TFSCompareForm( TFSVersionControlProject project )
		{
			_project = project;
			InitializeComponent();
			this.Font = UIUtils.GetDefaultFont();
			// Both date pickers show the current culture's short date followed by its long time,
			// so a by-date version can be picked down to the second.
			dateEdit.CustomFormat = string.Format( "{0} {1}", System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern,
			   System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern );
			rbTargetDate.CustomFormat = string.Format( "{0} {1}", System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern,
				System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern );				 
			_settings = new TFSFormSettings( this );
			// labelFile has no Text; the path is drawn here with PathEllipsis, so a long path
			// loses its middle part rather than its file name.
			labelFile.Paint += new PaintEventHandler( labelFile_Paint );
			UIUtils.AdjustBrowseButtons( new Button[] { this._btnBrowseSourceChangesets, _btnBrowseTargetChangesets },
				new Control[] { changeSetEdit, targetChangeSet } );
		}

		private void labelFile_Paint( object sender, PaintEventArgs e )
		{
			Label lbl = (Label)sender;
			TextRenderer.DrawText( e.Graphics, _fileName, lbl.Font, lbl.ClientRectangle, lbl.ForeColor, TextFormatFlags.PathEllipsis );		
		}

		/// <summary>
		/// Drawn by labelFile_Paint and handed to the changeset finder; empty until FileName is
		/// set.
		/// </summary>
		private string _fileName = string.Empty;

		/// <summary>
		/// Each CheckedChanged handler enables an input only while its radio button is selected.
		/// The version setters check radios too, which fires these handlers and enables the
		/// matching editor.
		/// </summary>
		private void rbByDate_CheckedChanged( object sender, EventArgs e )
		{
			dateEdit.Enabled = rbByDate.Checked;
		}

		private void rbByChangeset_CheckedChanged( object sender, EventArgs e )
		{
			changeSetEdit.Enabled = rbByChangeset.Checked;
			_btnBrowseSourceChangesets.Enabled = rbByChangeset.Checked;
		}

		private void rbTargetByDate_CheckedChanged( object sender, EventArgs e )
		{
			rbTargetDate.Enabled = rbTargetByDate.Checked;
		}

		private void rbTargetByChangeSet_CheckedChanged( object sender, EventArgs e )
		{
			targetChangeSet.Enabled = rbTargetByChangeSet.Checked;
			_btnBrowseTargetChangesets.Enabled = rbTargetByChangeSet.Checked;
		}

		/// <summary>
		/// Setting DialogResult closes the modal dialog with OK; Cancel instead relies on the
		/// DialogResult preset on CancelBtn.
		/// </summary>
		private void okBtn_Click( object sender, EventArgs e )
		{
			DialogResult = DialogResult.OK;
		}

		public string FileName
		{
			get
			{
				return _fileName;
			}
			set
			{
				_fileName = value;
			}
		}

		
		/// <summary>
		/// Reading with Local selected falls through to null. The changeset text goes as typed to
		/// ChangesetVersionSpec for parsing. Writing null selects Local. Date and changeset specs
		/// select their radio and fill the editor, and any other spec, such as Latest, selects
		/// Latest Version.
		/// </summary>
		public Microsoft.TeamFoundation.VersionControl.Client.VersionSpec SourceVersion
		{
			get
			{
				if ( rbByDate.Checked )
					return new Microsoft.TeamFoundation.VersionControl.Client.DateVersionSpec( dateEdit.Value );
				else if ( rbByChangeset.Checked )
					return new Microsoft.TeamFoundation.VersionControl.Client.ChangesetVersionSpec( changeSetEdit.Text );
				else if ( rbLatestVersion.Checked )
					return Microsoft.TeamFoundation.VersionControl.Client.VersionSpec.Latest;
				return null;
			}
			set
			{
				if ( value == null )
				{
					rbLocal.Checked = true;
					return;
				}
				else if ( value is Microsoft.TeamFoundation.VersionControl.Client.DateVersionSpec )
				{
					rbByDate.Checked = true;
					dateEdit.Value = ( (Microsoft.TeamFoundation.VersionControl.Client.DateVersionSpec)value ).Date;
					return;
				}
				else if ( value is Microsoft.TeamFoundation.VersionControl.Client.ChangesetVersionSpec )
				{
					rbByChangeset.Checked = true;
					changeSetEdit.Text = ( (Microsoft.TeamFoundation.VersionControl.Client.ChangesetVersionSpec)value ).ChangesetId.ToString();
					return;
				}

				rbLatestVersion.Checked = true;
			}
		}

		public Microsoft.TeamFoundation.VersionControl.Client.VersionSpec TargetVersion
		{
			get
			{
				// Unlike the source side, no choice falls through to null here: anything other
				// than original, by date or by changeset is read as Latest.
				if ( rbOriginalVersion.Checked )
					return null;
				else if ( rbTargetByDate.Checked )
					return new Microsoft.TeamFoundation.VersionControl.Client.DateVersionSpec( rbTargetDate.Value );
				else if ( rbTargetByChangeSet.Checked )
					return new Microsoft.TeamFoundation.VersionControl.Client.ChangesetVersionSpec( targetChangeSet.Text );
				return Microsoft.TeamFoundation.VersionControl.Client.VersionSpec.Latest;
			}
			set
			{
				if ( value == null )
				{
					rbOriginalVersion.Checked = true;
					return;
				}
				if ( value is Microsoft.TeamFoundation.VersionControl.Client.DateVersionSpec )
				{
					rbTargetByDate.Checked = true;
					rbTargetDate.Value = ( (Microsoft.TeamFoundation.VersionControl.Client.DateVersionSpec)value ).Date;
					return;
				}
				else if ( value is Microsoft.TeamFoundation.VersionControl.Client.ChangesetVersionSpec )
				{
					rbTargetByChangeSet.Checked = true;
					targetChangeSet.Text = ( (Microsoft.TeamFoundation.VersionControl.Client.ChangesetVersionSpec)value ).ChangesetId.ToString();
					return;
				}

				rbTargetLatestVersion.Checked = true;
			}
		}
		

		private void _btnBrowseSourceChangesets_Click( object sender, EventArgs e )
		{
			using ( TFSFindChangesetForm frm = new TFSFindChangesetForm( this._project, this.FileName ) )
			{
				// Both browse buttons share this handler, and sender decides which changeset box
				// receives the chosen ID. If the finder is cancelled, nothing changes.
				if ( frm.ShowDialog( this ) == DialogResult.OK )
				{
					if ( sender == _btnBrowseSourceChangesets )
						changeSetEdit.Text = frm.SelectedChangesetID.ToString();
					else
						targetChangeSet.Text = frm.SelectedChangesetID.ToString();
				}
			}
		}
	}
}
