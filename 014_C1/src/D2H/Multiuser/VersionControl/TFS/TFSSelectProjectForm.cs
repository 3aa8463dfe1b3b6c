/*
 * Dialog that browses a Team Foundation server tree and returns the server URI of one chosen .d2h
 * file. The constructor wires the tree's events. A version-control change reloads the current
 * user's workspaces on this machine, and the folder filter uses them to disable folders that are
 * already mapped. The file filter hides everything but .d2h files, and selecting a node enables OK
 * only for a .d2h file. Setting SelectedProject before showing moves the tree to that URI, and OK
 * stores the tree's current URI back into it.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.VersionControl.TFS {
    /// <summary>
    /// Dialog for selecting a book file on the Team Foundation server.
    /// </summary>
    public class TFSSelectProjectForm : System.Windows.Forms.Form {
        TFSFormSettings _settings;
        string _selectedProject;
        /// <summary>
        /// Workspaces of the authenticated user on this machine. They are refilled on each
        /// version-control change and read by the folder filter, which needs them loaded first.
        /// </summary>
        Workspace[] _ws;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OkBtn;
        private ucTFSServerTree ucTFSServerTree1;

        public TFSSelectProjectForm() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Font = C1.Util.UIUtils.GetDefaultFont();
            _settings = new TFSFormSettings(this);
            ucTFSServerTree1.OnNodeDoubleClick += new EventHandler(ucTFSServerTree1_OnNodeDoubleClick);
            ucTFSServerTree1.OnSelectNode += new ucTFSServerTree.SelectNodeDelegate(ucTFSServerTree1_OnSelectNode);
            ucTFSServerTree1.OnFileFilter += new ucTFSServerTree.FileFilterDelegate(ucTFSServerTree1_OnFileFilter);
            ucTFSServerTree1.OnFolderFilter += new ucTFSServerTree.FolderFilterEventHandler(ucTFSServerTree1_OnFolderFilter);
            ucTFSServerTree1.VersionControlChanged += new EventHandler(ucTFSServerTree1_VersionControlChanged);
        }

        void ucTFSServerTree1_VersionControlChanged(object sender, EventArgs e) {
            // load workspaces
            _ws = ucTFSServerTree1.VersionControl.QueryWorkspaces(null, UserNameUtil.AuthenticatedUser, Environment.MachineName);
        }

        void ucTFSServerTree1_OnNodeDoubleClick(object sender, EventArgs e) {
            // Routes a double-click through the OK button's click handler.
            OkBtn.PerformClick();
        }

        /// <summary>
        /// Leaves EnableFolder untouched unless some workspace has a working folder for this server
        /// path, and stops at the first one that does.
        /// </summary>
        void ucTFSServerTree1_OnFolderFilter(ucTFSServerTree sender, ucTFSServerTree.FolderFilterEventArgs args) {
            // не включить папку, которая связана с локальным рабочим пространством.
            foreach (Workspace ws in _ws) {
                if (ws.TryGetWorkingFolderForServerItem(args.FolderPath) != null) {
                    args.EnableFolder = false;
                    break;
                }
            }
        }

        void ucTFSServerTree1_OnFileFilter(ucTFSServerTree sender, ucTFSServerTree.FileFilterEventArgs args) {
            // The extension test ignores case, so "Book.D2H" is shown. A path with no extension
            // gives an empty string and is hidden.
            args.ShowFile = 0 == string.Compare(Path.GetExtension(args.FilePath), ".d2h", true);
        }

        void ucTFSServerTree1_OnSelectNode(ucTFSServerTree sender, ucTFSServerTree.SelectNodeEventArgs args) {
            // OK needs both a file node and a .d2h extension, so selecting a folder or any other
            // file disables it again.
            OkBtn.Enabled = args.ItemType == ucTFSServerTree.ServerItemType.File
                            && 0 == string.Compare(Path.GetExtension(args.FullUri.LocalPath),
                                                   ".d2h", true);
        }

        private void OkBtn_Click(object sender, System.EventArgs e) {
            // This goes through the setter, so the tree is pointed at the same URI once more
            // before the dialog closes with OK.
            SelectedProject = ucTFSServerTree1.ServerUri.ToString();
            DialogResult = DialogResult.OK;
        }

        private void CancelBtn_Click(object sender, System.EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        public string SelectedProject {
            get { return _selectedProject; }
            // The value is stored before it is parsed, so the getter returns it even when the URI
            // is rejected. A null or empty value leaves the tree where it is.
            set {
                _selectedProject = value;
                try {
                    if (!string.IsNullOrEmpty(_selectedProject)) {
                        ucTFSServerTree1.ServerUri = new Uri(_selectedProject);
                    }
                }
                catch (Exception ex) {
                    // A parse or navigation failure is reported in a message box under the form's
                    // title instead of being raised to the caller.
                    MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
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

        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.ucTFSServerTree1 = new ucTFSServerTree();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 399);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(518, 47);
            this.panel1.TabIndex = 1;
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(431, 12);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.Enabled = false;
            this.OkBtn.Location = new System.Drawing.Point(350, 12);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 0;
            this.OkBtn.Text = "OK";
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // ucTFSServerTree1
            // 
            this.ucTFSServerTree1.Cursor = System.Windows.Forms.Cursors.Default;
            this.ucTFSServerTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTFSServerTree1.Location = new System.Drawing.Point(0, 0);
            this.ucTFSServerTree1.Name = "ucTFSServerTree1";
            this.ucTFSServerTree1.ServerPath = null;
            this.ucTFSServerTree1.Size = new System.Drawing.Size(518, 399);
            this.ucTFSServerTree1.TabIndex = 0;
            // 
            // TFSSelectProjectForm
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(518, 446);
            this.Controls.Add(this.ucTFSServerTree1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(294, 191);
            this.Name = "TFSSelectProjectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Team Project";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
