/*
 * Dialog that lets the user check files in a local file list and choose which version to get: the
 * latest, the one as of a date, or one changeset, plus two overwrite flags. Callers preset and
 * read the choice through VersionSpec and Options, which map TFS version specs and get options to
 * and from the radio buttons and check boxes. PathRoot, Files, Project and AddFile pass straight
 * through to the embedded file list. The Get button stays enabled only while a file is checked,
 * and it closes the dialog only when the changeset text can be turned into a spec.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.VersionControl.TFS {
    /// <summary>
    /// Summary description for TFSGetSpecificVersionForm.
    /// </summary>
    public class TFSGetSpecificVersionForm : System.Windows.Forms.Form {
        TFSFormSettings _settings;
        /// <summary>
        /// Item handed to the changeset search. When it is empty, the first listed file is used
        /// instead.
        /// </summary>
        private string _defaultItem;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox changeSetEdit;
        private System.Windows.Forms.RadioButton rbByChangeset;
        private System.Windows.Forms.DateTimePicker dateEdit;
        private System.Windows.Forms.RadioButton rbByDate;
        private System.Windows.Forms.RadioButton rbLatestVersion;
        private System.Windows.Forms.CheckBox cbOverwrite;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;
        private ucTFSLocalFileList ucTFSLocalFileList1;
        private System.Windows.Forms.CheckBox cbOverwriteAll;
        private System.Windows.Forms.Button _btnBrowseChangesets;

        public TFSGetSpecificVersionForm(string defaultItem) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Font = C1.Util.UIUtils.GetDefaultFont();

            _settings = new TFSFormSettings(this);
            _defaultItem = defaultItem;
            // Properly initializes datetimepicker according to regional settings
            dateEdit.CustomFormat = string.Format("{0} {1}", DateTimeFormatInfo.CurrentInfo.ShortDatePattern, DateTimeFormatInfo.CurrentInfo.LongTimePattern);

            // adjust [...] buttons
            Button[] buttons = new Button[] { _btnBrowseChangesets };
            // Passes the browse button together with the changeset box it belongs to.
            C1.Util.UIUtils.AdjustBrowseButtons(buttons, new Control[]{changeSetEdit}); 
        }

        /// <summary>
        /// The setter picks a radio button by the spec's runtime type. Any other spec, including
        /// null, selects the latest version. The getter checks date first, then changeset, and
        /// falls back to Latest.
        /// </summary>
        public VersionSpec VersionSpec {
            set {
                if (value is DateVersionSpec) {
                    rbByDate.Checked = true;
                    dateEdit.Value = ((DateVersionSpec)value).Date;
                }
                else if (value is ChangesetVersionSpec) {
                    rbByChangeset.Checked = true;
                    changeSetEdit.Text = ((ChangesetVersionSpec)value).ChangesetId.ToString();
                }
                else {
                    rbLatestVersion.Checked = true;
                }
            }
            get {
                if (rbByDate.Checked)
                    return new DateVersionSpec(dateEdit.Value);
                // OKBtn_Click tries this same construction first and keeps the dialog open if it
                // throws. After an OK result this call therefore repeats one that has already
                // succeeded.
                if (rbByChangeset.Checked)
                    return new ChangesetVersionSpec(changeSetEdit.Text);
                return VersionSpec.Latest;
            }
        }

        private void rbLatestVersion_CheckedChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// The date picker is usable only while by-date is the chosen mode.
        /// </summary>
        private void rbByDate_CheckedChanged(object sender, EventArgs e) {
            dateEdit.Enabled = rbByDate.Checked;
        }

        /// <summary>
        /// The changeset box and its browse button are enabled together, only while by-changeset is
        /// chosen.
        /// </summary>
        private void rbByChangeset_CheckedChanged(object sender, EventArgs e) {
            changeSetEdit.Enabled = rbByChangeset.Checked;
            _btnBrowseChangesets.Enabled = rbByChangeset.Checked;
        }

        public string PathRoot {
            set { ucTFSLocalFileList1.PathRoot = value; }
            get { return ucTFSLocalFileList1.PathRoot; }
        }

        public string[] Files {
            set { ucTFSLocalFileList1.Files = value; }
            get { return ucTFSLocalFileList1.Files; }
        }

        public void AddFile(string file, bool isChecked) {
            ucTFSLocalFileList1.AddFile(file, isChecked);
        }

        internal TFSVersionControlProject Project {
            set { ucTFSLocalFileList1.Project = value; }
            get { return ucTFSLocalFileList1.Project; }
        }

        /// <summary>
        /// Only the Overwrite and GetAll flags are mapped. For example, setting Overwrite|GetAll
        /// ticks both boxes and the getter returns Overwrite|GetAll again, while any other flag in
        /// the value is dropped.
        /// </summary>
        public GetOptions Options {
            get {
                GetOptions result = GetOptions.None;
                if (cbOverwrite.Checked)
                    result |= GetOptions.Overwrite;
                if (cbOverwriteAll.Checked)
                    result |= GetOptions.GetAll;
                return result;
            }
            set {
                cbOverwrite.Checked = (value & GetOptions.Overwrite) == GetOptions.Overwrite;
                cbOverwriteAll.Checked = (value & GetOptions.GetAll) == GetOptions.GetAll;
            }
        }

        /// <summary>
        /// The handler is called once before it is subscribed, so the Get button matches the files
        /// already checked when the dialog opens.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            ucTFSLocalFileList1_CheckedItemsChanged(this, EventArgs.Empty);
            ucTFSLocalFileList1.CheckedItemsChanged+=new EventHandler(ucTFSLocalFileList1_CheckedItemsChanged);
        }

        /// <summary>
        /// When by-changeset is chosen, the text is test-parsed into a spec. If that throws, the
        /// text is selected for correction and the dialog stays open.
        /// </summary>
        private void OKBtn_Click(object sender, System.EventArgs e) {
            if (rbByChangeset.Checked) {
                try {
                    new ChangesetVersionSpec(changeSetEdit.Text);
                }
                catch (Exception) {
                    changeSetEdit.Focus();
                    changeSetEdit.SelectAll();
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }

        private void CancelBtn_Click(object sender, System.EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Get needs at least one checked file. With none checked it stays disabled, as the
        /// designer first sets it.
        /// </summary>
        private void ucTFSLocalFileList1_CheckedItemsChanged(object sender, EventArgs e) {
            OKBtn.Enabled = ucTFSLocalFileList1.CheckedItemsCount > 0;
        }

        /// <summary>
        /// Opens the changeset search for the default item and copies the chosen ID back into the
        /// text box only on OK.
        /// </summary>
        private void _btnBrowseChangesets_Click(object sender, EventArgs e) {
            // Without a default item this reads the first file, so the list must not be empty at
            // this point.
            string item = string.IsNullOrEmpty(_defaultItem) ? Files[0] : _defaultItem;
            using (TFSFindChangesetForm form = new TFSFindChangesetForm(Project, item)) {
                if (form.ShowDialog(this) == DialogResult.OK) {
                    changeSetEdit.Text = form.SelectedChangesetID.ToString();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the controls. Get and the date, changeset and browse controls start disabled and
        /// latest version starts checked, and the handlers above keep them in step from then on.
        /// </summary>
        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._btnBrowseChangesets = new System.Windows.Forms.Button();
            this.changeSetEdit = new System.Windows.Forms.TextBox();
            this.rbByChangeset = new System.Windows.Forms.RadioButton();
            this.dateEdit = new System.Windows.Forms.DateTimePicker();
            this.rbByDate = new System.Windows.Forms.RadioButton();
            this.rbLatestVersion = new System.Windows.Forms.RadioButton();
            this.cbOverwrite = new System.Windows.Forms.CheckBox();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.cbOverwriteAll = new System.Windows.Forms.CheckBox();
            this.ucTFSLocalFileList1 = new ucTFSLocalFileList();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "&Files:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this._btnBrowseChangesets);
            this.groupBox1.Controls.Add(this.changeSetEdit);
            this.groupBox1.Controls.Add(this.rbByChangeset);
            this.groupBox1.Controls.Add(this.dateEdit);
            this.groupBox1.Controls.Add(this.rbByDate);
            this.groupBox1.Controls.Add(this.rbLatestVersion);
            this.groupBox1.Location = new System.Drawing.Point(12, 198);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(594, 98);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Version";
            // 
            // _btnBrowseChangesets
            // 
            this._btnBrowseChangesets.Enabled = false;
            this._btnBrowseChangesets.Location = new System.Drawing.Point(275, 68);
            this._btnBrowseChangesets.Name = "_btnBrowseChangesets";
            this._btnBrowseChangesets.Size = new System.Drawing.Size(27, 21);
            this._btnBrowseChangesets.TabIndex = 9;
            this._btnBrowseChangesets.Text = "...";
            this._btnBrowseChangesets.UseVisualStyleBackColor = true;
            this._btnBrowseChangesets.Click += new System.EventHandler(this._btnBrowseChangesets_Click);
            // 
            // changeSetEdit
            // 
            this.changeSetEdit.Enabled = false;
            this.changeSetEdit.Location = new System.Drawing.Point(102, 69);
            this.changeSetEdit.Name = "changeSetEdit";
            this.changeSetEdit.Size = new System.Drawing.Size(167, 20);
            this.changeSetEdit.TabIndex = 8;
            // 
            // rbByChangeset
            // 
            this.rbByChangeset.AutoSize = true;
            this.rbByChangeset.Location = new System.Drawing.Point(7, 70);
            this.rbByChangeset.Name = "rbByChangeset";
            this.rbByChangeset.Size = new System.Drawing.Size(91, 17);
            this.rbByChangeset.TabIndex = 7;
            this.rbByChangeset.Text = "By &Changeset";
            this.rbByChangeset.UseVisualStyleBackColor = true;
            this.rbByChangeset.CheckedChanged += new System.EventHandler(this.rbByChangeset_CheckedChanged);
            // 
            // dateEdit
            // 
            this.dateEdit.Enabled = false;
            this.dateEdit.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateEdit.Location = new System.Drawing.Point(102, 41);
            this.dateEdit.Name = "dateEdit";
            this.dateEdit.Size = new System.Drawing.Size(200, 20);
            this.dateEdit.TabIndex = 6;
            // 
            // rbByDate
            // 
            this.rbByDate.AutoSize = true;
            this.rbByDate.Location = new System.Drawing.Point(7, 45);
            this.rbByDate.Name = "rbByDate";
            this.rbByDate.Size = new System.Drawing.Size(63, 17);
            this.rbByDate.TabIndex = 5;
            this.rbByDate.Text = "By &Date";
            this.rbByDate.UseVisualStyleBackColor = true;
            this.rbByDate.CheckedChanged += new System.EventHandler(this.rbByDate_CheckedChanged);
            // 
            // rbLatestVersion
            // 
            this.rbLatestVersion.AutoSize = true;
            this.rbLatestVersion.Checked = true;
            this.rbLatestVersion.Location = new System.Drawing.Point(7, 20);
            this.rbLatestVersion.Name = "rbLatestVersion";
            this.rbLatestVersion.Size = new System.Drawing.Size(92, 17);
            this.rbLatestVersion.TabIndex = 4;
            this.rbLatestVersion.TabStop = true;
            this.rbLatestVersion.Text = "&Latest Version";
            this.rbLatestVersion.UseVisualStyleBackColor = true;
            this.rbLatestVersion.CheckedChanged += new System.EventHandler(this.rbLatestVersion_CheckedChanged);
            // 
            // cbOverwrite
            // 
            this.cbOverwrite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbOverwrite.AutoSize = true;
            this.cbOverwrite.Location = new System.Drawing.Point(16, 302);
            this.cbOverwrite.Name = "cbOverwrite";
            this.cbOverwrite.Size = new System.Drawing.Size(251, 17);
            this.cbOverwrite.TabIndex = 9;
            this.cbOverwrite.Text = "&Overwrite writable files that are not checked out";
            this.cbOverwrite.UseVisualStyleBackColor = true;
            // 
            // OKBtn
            // 
            this.OKBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OKBtn.Enabled = false;
            this.OKBtn.Location = new System.Drawing.Point(450, 349);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 11;
            this.OKBtn.Text = "&Get";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(531, 349);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 12;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // cbOverwriteAll
            // 
            this.cbOverwriteAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbOverwriteAll.AutoSize = true;
            this.cbOverwriteAll.Location = new System.Drawing.Point(16, 326);
            this.cbOverwriteAll.Name = "cbOverwriteAll";
            this.cbOverwriteAll.Size = new System.Drawing.Size(363, 17);
            this.cbOverwriteAll.TabIndex = 10;
            this.cbOverwriteAll.Text = "Overwrite all files even if the local version matches the s&pecified version";
            this.cbOverwriteAll.UseVisualStyleBackColor = true;
            // 
            // ucTFSLocalFileList1
            // 
            this.ucTFSLocalFileList1.AllowToChangeList = true;
            this.ucTFSLocalFileList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ucTFSLocalFileList1.CompareContextMenuItemVisible = false;
            this.ucTFSLocalFileList1.FileNameColumnWidth = 180;
            this.ucTFSLocalFileList1.Files = new string[0];
            this.ucTFSLocalFileList1.FolderColumnWidth = 66;
            this.ucTFSLocalFileList1.IsLatestColumnWidth = 74;
            this.ucTFSLocalFileList1.LastCheckInColumnWidth = 96;
            this.ucTFSLocalFileList1.Location = new System.Drawing.Point(12, 29);
            this.ucTFSLocalFileList1.LockUserColumnWidth = 70;
            this.ucTFSLocalFileList1.Name = "ucTFSLocalFileList1";
            this.ucTFSLocalFileList1.PendingChangeColumnWidth = 102;
            this.ucTFSLocalFileList1.Size = new System.Drawing.Size(594, 163);
            this.ucTFSLocalFileList1.TabIndex = 2;
            this.ucTFSLocalFileList1.UndoPendingChangesContextMenuItemVisible = false;
            this.ucTFSLocalFileList1.WideColumn = -1;
            // 
            // TFSGetSpecificVersionForm
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(619, 384);
            this.Controls.Add(this.cbOverwriteAll);
            this.Controls.Add(this.ucTFSLocalFileList1);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.cbOverwrite);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(425, 331);
            this.Name = "TFSGetSpecificVersionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Get Specific Version";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
