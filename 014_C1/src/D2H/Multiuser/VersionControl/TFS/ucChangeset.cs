/*
 * User control that shows one changeset: its number, owner, date, an editable comment, and the
 * list of changed files, with context-menu compare and properties actions. Project must be set
 * before a non-null Changeset, because the Changeset setter uses it to resolve names, paths and
 * the server. The comment text loaded from the server is kept in commentView.Tag, so
 * UpdateChangeset writes back only real edits, and CommentChanged tells the host about typing.
 * Each list row stores its Change in Tag for the menu handlers.
 */
using Microsoft.TeamFoundation.VersionControl.Client;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
    internal class ucChangeset : UserControl
    {
        private IContainer components;
        private SplitContainer splitContainer2;
        private TextBox commentView;
        private Label lblChangeset;
        private ListView fileListView;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private Label lblUser;
        private TextBox txtChangeset;
        private Label label1;
        private TextBox txtDate;
        private Label lblDate;
        private TextBox txtUser;
        private Changeset _changeset;
        private TFSVersionControlProject _project;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem _tsmiCompare;
        private ToolStripMenuItem _tsmiComparePrevious;
        private ToolStripMenuItem _tsmiCompareLatest;
        private ToolStripMenuItem _tsmiProperties;

        public event EventHandler CommentChanged;

        public ucChangeset()
        {
            this.InitializeComponent();
            // Tag starts as an empty string so that UpdateChangeset's Tag.ToString() never meets
            // null before a changeset is loaded.
            this.commentView.Tag = string.Empty;
            this.commentView.TextChanged += new EventHandler(this.commentView_TextChanged);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TFSVersionControlProject Project
        {
            get
            {
                return this._project;
            }
            set
            {
                this._project = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Changeset Changeset
        {
            get
            {
                return this._changeset;
            }
            set
            {
                // The handler is detached while the fields are refilled, so loading text from code
                // does not raise CommentChanged. It is attached again at the end.
                this.commentView.TextChanged -= new EventHandler(this.commentView_TextChanged);
                this.fileListView.Items.Clear();
                this._changeset = value;
                if (this._changeset != null)
                {
                    this.txtChangeset.Text = this._changeset.ChangesetId.ToString();
                    this.txtUser.Text = this._project.GetDisplayName(this._changeset.Owner);
                    this.txtDate.Text = this._changeset.CreationDate.ToString();
                    this.commentView.Text = this._changeset.Comment;
                    // Used below to leave the project's version file out of the list.
                    string versionFileName = this._project.GetVersionFileName(true, false);
                    // Changes are read from a changeset fetched again by id, not from the assigned
                    // object.
                    foreach (Change change in this._project.GetVersionControlServer().GetChangeset(this._changeset.ChangesetId).Changes)
                    {
                        string localizedStringForChangeType = PendingChange.GetLocalizedStringForChangeType(change.ChangeType, true);
                        // Changes whose localized change type is empty get no row.
                        if (!string.IsNullOrEmpty(localizedStringForChangeType))
                        {
                            // GetDirectoryName returns backslashes, so they are turned back into
                            // slashes before the project prefix is removed case-insensitively. For
                            // example, with ProjectFolder "$/Proj", the server item
                            // "$/Proj/docs/a.txt" gives "$\Proj\docs", then "$/Proj/docs", then
                            // "/docs".
                            string path1 = Path.GetDirectoryName(change.Item.ServerItem).Replace('\\', '/');
                            if (!string.IsNullOrEmpty(this._project.ProjectFolder) && path1.StartsWith(this._project.ProjectFolder, StringComparison.CurrentCultureIgnoreCase))
                                path1 = path1.Substring(this._project.ProjectFolder.Length);
                            string localItemForServerItem = this._project.GetWorkspace().GetLocalItemForServerItem(change.Item.ServerItem);
                            if (string.Compare(versionFileName, localItemForServerItem, true) != 0)
                            {
                                ListViewItem listViewItem = new ListViewItem(new string[3]
                                {
                  UIHelper.GetDisplayString(localItemForServerItem, this._project.ProjectFullPath),
                  localizedStringForChangeType,
                  path1
                                });
                                listViewItem.Tag = change;
                                this.fileListView.Items.Add(listViewItem);
                            }
                        }
                    }
                }
                else
                {
                    this.txtChangeset.Text = string.Empty;
                    this.txtUser.Text = string.Empty;
                    this.txtDate.Text = string.Empty;
                    this.commentView.Text = string.Empty;
                }
                // Records the loaded comment as the baseline that UpdateChangeset compares
                // against.
                this.commentView.Tag = this.commentView.Text;
                this.commentView.TextChanged += new EventHandler(this.commentView_TextChanged);
            }
        }

        /// <summary>
        /// Does nothing when no changeset is shown or the comment is unchanged. Otherwise it saves
        /// the comment through Changeset.Update and moves the baseline to the saved text.
        /// </summary>
        public void UpdateChangeset()
        {
            if (this._changeset == null || !(this.commentView.Text != this.commentView.Tag.ToString()))
                return;
            this._changeset.Comment = this.commentView.Text;
            this._changeset.Update();
            this.commentView.Tag = this._changeset.Comment;
        }

        protected virtual void OnCommentChanged(EventArgs e)
        {
            // Copying the handler to a local avoids losing it between the null check and the call
            // if a subscriber detaches.
            EventHandler handler = CommentChanged;
            if (handler == null)
                return;
            handler(this, e);
        }

        private void commentView_TextChanged(object sender, EventArgs e)
        {
            this.OnCommentChanged(e);
        }

        /// <summary>
        /// MultiSelect is off, so the count is 0 or 1. With no selection, only the parent Compare
        /// item is disabled, which hides both sub-items. Folders get neither compare nor
        /// properties, and "previous" is disabled for changes that include Add.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            bool flag = this.fileListView.SelectedItems.Count == 1;
            this._tsmiProperties.Enabled = flag;
            this._tsmiCompare.Enabled = flag;
            if (!flag)
                return;
            Change tag = (Change)this.fileListView.SelectedItems[0].Tag;
            bool isFolder = this._project.IsFolder(this._project.GetWorkspace().GetLocalItemForServerItem(tag.Item.ServerItem));
            this._tsmiCompare.Enabled = !isFolder;
            this._tsmiProperties.Enabled = !isFolder;
            this._tsmiComparePrevious.Enabled = (tag.ChangeType & ChangeType.Add) != ChangeType.Add;
        }

        /// <summary>
        /// One handler serves Properties and both compare items and dispatches on sender. It relies
        /// on Opening having ensured that exactly one row is selected. Compare Latest diffs the
        /// item at this changeset against the local file, using a null version spec for the local
        /// side.
        /// </summary>
        private void _tsmiProperties_Click(object sender, EventArgs e)
        {
            Change tag = (Change)this.fileListView.SelectedItems[0].Tag;
            Workspace workspace = this._project.GetWorkspace();
            string localItemForServerItem = workspace.GetLocalItemForServerItem(tag.Item.ServerItem);
            if (sender == this._tsmiProperties)
            {
                using (TFSPropertiesForm propertiesForm = new TFSPropertiesForm())
                {
                    propertiesForm.File = localItemForServerItem;
                    propertiesForm.Project = this._project;
                    propertiesForm.ShowDialog(this);
                }
            }
            else if (sender == this._tsmiCompareLatest)
                Difference.VisualDiffFiles(this._project.GetVersionControlServer(), tag.Item.ServerItem, new ChangesetVersionSpec(this._changeset.ChangesetId), localItemForServerItem, (VersionSpec)null);
            else
            {
                if (sender != this._tsmiComparePrevious)
                    return;
                // Asks for at most two history entries at or before this changeset and keeps the
                // one with a different id. For example, for changeset 120 a result of 120 and 97
                // diffs 97 against 120. If only this changeset comes back, nothing is shown.
                ChangesetVersionSpec versionSpecTo = new ChangesetVersionSpec(this._changeset.ChangesetId);
                Changeset changeset1 = null;
                foreach (Changeset changeset2 in this._project.GetVersionControlServer().QueryHistory(localItemForServerItem, VersionSpec.Latest, 0, RecursionType.None, (string)null, (VersionSpec)null, versionSpecTo, 2, false, false, false))
                {
                    if (changeset2.ChangesetId != this._changeset.ChangesetId)
                        changeset1 = changeset2;
                }
                if (changeset1 == null)
                    return;
                Difference.VisualDiffFiles(this._project.GetVersionControlServer(), tag.Item.ServerItem, new ChangesetVersionSpec(changeset1.ChangesetId), localItemForServerItem, versionSpecTo);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the header fields in a fixed top panel of at least 80 pixels and fills the lower
        /// panel with the file list. Both compare sub-items and Properties are wired to
        /// _tsmiProperties_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.splitContainer2 = new SplitContainer();
            this.txtDate = new TextBox();
            this.lblDate = new Label();
            this.txtUser = new TextBox();
            this.lblUser = new Label();
            this.txtChangeset = new TextBox();
            this.label1 = new Label();
            this.commentView = new TextBox();
            this.lblChangeset = new Label();
            this.fileListView = new ListView();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this._tsmiCompare = new ToolStripMenuItem();
            this._tsmiComparePrevious = new ToolStripMenuItem();
            this._tsmiCompareLatest = new ToolStripMenuItem();
            this._tsmiProperties = new ToolStripMenuItem();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel1;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.txtDate);
            this.splitContainer2.Panel1.Controls.Add(this.lblDate);
            this.splitContainer2.Panel1.Controls.Add(this.txtUser);
            this.splitContainer2.Panel1.Controls.Add(this.lblUser);
            this.splitContainer2.Panel1.Controls.Add(this.txtChangeset);
            this.splitContainer2.Panel1.Controls.Add(this.label1);
            this.splitContainer2.Panel1.Controls.Add(this.commentView);
            this.splitContainer2.Panel1.Controls.Add(this.lblChangeset);
            this.splitContainer2.Panel1MinSize = 80;
            this.splitContainer2.Panel2.Controls.Add(this.fileListView);
            this.splitContainer2.Panel2MinSize = 50;
            this.splitContainer2.Size = new Size(601, 304);
            this.splitContainer2.SplitterDistance = 119;
            this.splitContainer2.TabIndex = 0;
            this.txtDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDate.Location = new Point(326, 26);
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            this.txtDate.Size = new Size(275, 20);
            this.txtDate.TabIndex = 5;
            this.txtDate.TabStop = false;
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new Point(256, 29);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new Size(64, 13);
            this.lblDate.TabIndex = 4;
            this.lblDate.Text = "&Created On:";
            this.txtUser.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtUser.Location = new Point(326, 0);
            this.txtUser.Name = "txtUser";
            this.txtUser.ReadOnly = true;
            this.txtUser.Size = new Size(275, 20);
            this.txtUser.TabIndex = 3;
            this.txtUser.TabStop = false;
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new Point(256, 3);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new Size(47, 13);
            this.lblUser.TabIndex = 2;
            this.lblUser.Text = "By &User:";
            this.txtChangeset.Location = new Point(89, 0);
            this.txtChangeset.Name = "txtChangeset";
            this.txtChangeset.ReadOnly = true;
            this.txtChangeset.Size = new Size(124, 20);
            this.txtChangeset.TabIndex = 1;
            this.txtChangeset.TabStop = false;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0, 29);
            this.label1.Name = "label1";
            this.label1.Size = new Size(54, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Co&mment:";
            this.commentView.AcceptsReturn = true;
            this.commentView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.commentView.Location = new Point(0, 52);
            this.commentView.Multiline = true;
            this.commentView.Name = "commentView";
            this.commentView.ScrollBars = ScrollBars.Vertical;
            this.commentView.Size = new Size(601, 66);
            this.commentView.TabIndex = 7;
            this.lblChangeset.AutoSize = true;
            this.lblChangeset.Location = new Point(0, 3);
            this.lblChangeset.Name = "lblChangeset";
            this.lblChangeset.Size = new Size(71, 13);
            this.lblChangeset.TabIndex = 0;
            this.lblChangeset.Text = "C&hangeset #:";
            this.fileListView.Columns.AddRange(new ColumnHeader[3]
            {
        this.columnHeader5,
        this.columnHeader6,
        this.columnHeader7
            });
            this.fileListView.ContextMenuStrip = this.contextMenuStrip1;
            this.fileListView.Dock = DockStyle.Fill;
            this.fileListView.FullRowSelect = true;
            this.fileListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.fileListView.Location = new Point(0, 0);
            this.fileListView.MultiSelect = false;
            this.fileListView.Name = "fileListView";
            this.fileListView.Size = new Size(601, 181);
            this.fileListView.TabIndex = 0;
            this.fileListView.UseCompatibleStateImageBehavior = false;
            this.fileListView.View = View.Details;
            this.columnHeader5.Text = "File";
            this.columnHeader5.Width = 180;
            this.columnHeader6.Text = "Change";
            this.columnHeader6.Width = 118;
            this.columnHeader7.Text = "Folder";
            this.columnHeader7.Width = 344;
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[2]
            {
        this._tsmiCompare,
        this._tsmiProperties
            });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(137, 48);
            this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
            this._tsmiCompare.DropDownItems.AddRange(new ToolStripItem[2]
            {
        this._tsmiComparePrevious,
        this._tsmiCompareLatest
            });
            this._tsmiCompare.Name = "_tsmiCompare";
            this._tsmiCompare.Size = new Size(136, 22);
            this._tsmiCompare.Text = "Compare";
            this._tsmiComparePrevious.Name = "_tsmiComparePrevious";
            this._tsmiComparePrevious.Size = new Size(198, 22);
            this._tsmiComparePrevious.Text = "With Previous Version...";
            this._tsmiComparePrevious.Click += new EventHandler(this._tsmiProperties_Click);
            this._tsmiCompareLatest.Name = "_tsmiCompareLatest";
            this._tsmiCompareLatest.Size = new Size(198, 22);
            this._tsmiCompareLatest.Text = "With Latest Version...";
            this._tsmiCompareLatest.Click += new EventHandler(this._tsmiProperties_Click);
            this._tsmiProperties.Name = "_tsmiProperties";
            this._tsmiProperties.Size = new Size(136, 22);
            this._tsmiProperties.Text = "Properties...";
            this._tsmiProperties.Click += new EventHandler(this._tsmiProperties_Click);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer2);
            this.Name = "ucChangeset";
            this.Size = new Size(601, 304);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
