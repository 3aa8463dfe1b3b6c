using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using C1.D2H.Multiuser;

namespace C1.D2H.Multiuser.GUI
{
    /// <summary>
    /// Summary description for frmSelectDocsForCheckIn.
    /// </summary>
    internal class frmSelectDocsForCheckIn : System.Windows.Forms.Form
    {
        class ItemBag
        {
            internal VersionInfo VerInfo;
            internal ItemState State = ItemState.NotModified;
        }

        class ListViewItemComparer : IComparer
        {
            private int _column;
            private bool _ascending;

            public ListViewItemComparer()
            {
                _column = 0;
                _ascending = false;
            }
            public ListViewItemComparer(int column)
            {
                _column = column;
                _ascending = false;
            }

            internal int Column
            {
                get { return _column; }
                set { if (_column != value) { _column = value; _ascending = false; } }
            }

            internal void ChangeSortOrder()
            {
                _ascending = !_ascending;
            }

            public int Compare(Object x, Object y)
            {
                int result = 0;
                ListViewItem xlvi = (ListViewItem)x;
                ListViewItem ylvi = (ListViewItem)y;
                if (_column != 1)
                {
                    result = string.Compare(xlvi.Text,
                        ylvi.Text);
                    if (_ascending)
                        result = result * (-1);
                }
                else
                {
                    ItemState xs = ((ItemBag)xlvi.Tag).State;
                    ItemState ys = ((ItemBag)ylvi.Tag).State;
                    if (xs == ys)
                        result = 0;
                    else
                    {
                        if (xs == ItemState.ControlDisabled)
                            result = 1;
                        else if (ys == ItemState.ControlDisabled)
                            result = -1;
                        else
                        {
                            result = (int)xs < (int)ys ? -1 : 1;
                            if (_ascending)
                                result = result * (-1);
                        }
                    }
                }
                return result;
            }
        }

        enum ItemState
        {
            Added,
            Removed,
            Modified,
            NotModified,
            ControlDisabled
        }
        private System.Windows.Forms.Panel pnlBody;

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblSeparator1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label lblSeparotor2;
        private System.Windows.Forms.Panel pnlCommands;
        private System.Windows.Forms.ListView lvDocuments;
        private System.Windows.Forms.ColumnHeader chFileName;
        private System.Windows.Forms.ColumnHeader chState;

        private System.Windows.Forms.CheckBox chbCheckinProject;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbMarkForCheckIn;
        private System.Windows.Forms.CheckBox chbMarkRemovedFiles;
        private System.Windows.Forms.CheckBox chbMarkModifiedFiles;
        private System.Windows.Forms.CheckBox chbMarkAddedFiles;
        private System.Windows.Forms.Label lblProjectState;
        private System.Windows.Forms.Label lblProjectStateCaption;
        private System.Windows.Forms.Panel pnlProjectFile;
        private System.Windows.Forms.Label lblSeparator;
        private System.Windows.Forms.Label lblProjectFileBevel;

        private ProjectSynchronizer _project;
        private ArrayList[] _listItems = new ArrayList[Enum.GetValues(typeof(ItemState)).Length];

        internal frmSelectDocsForCheckIn(ProjectSynchronizer project)
        {
            InitializeComponent();

            this.Font = C1.Util.UIUtils.GetDefaultFont();
            
            _project = project;
            Versions vers = _project.GetVersions(false, false, false);
            // add items
            lvDocuments.BeginUpdate();
            VersionInfo vi;
            foreach (DictionaryEntry de in vers)
            {
                vi = (VersionInfo)de.Value;
                AddItemList(vi);
            }
            lvDocuments.ListViewItemSorter = new ListViewItemComparer(0);
            lvDocuments.Sort();
            lvDocuments.EndUpdate();
        }

        private void AddItemList(VersionInfo vi)
        {
            ItemState state = GetItemState(false, vi);
            if (state == ItemState.ControlDisabled || state == ItemState.NotModified)
                return;
            ListViewItem lvi = new ListViewItem(vi.Name);
            lvi.UseItemStyleForSubItems = false;
            string s;
            ItemBag tag = new ItemBag();
            tag.VerInfo = vi; tag.State = state;

            switch (state)
            {
                case ItemState.Removed:
                    s = Const.StateRemoved;
                    lvi.Checked = true;
                    break;
                case ItemState.Added:
                    s = Const.StateAdded;
                    lvi.Checked = true;
                    break;
                default:
                    s = Const.StateModified;
                    lvi.Checked = true;
                    break;
            }
            lvi.SubItems.Add(s);
            lvi.Tag = tag;
            ArrayList l = _listItems[(int)tag.State];
            if (l == null)
            {
                l = new ArrayList();
                _listItems[(int)tag.State] = l;
            }
            l.Add(lvi);
            lvDocuments.Items.Add(lvi);
        }
        private ItemState GetItemState(bool isProject, VersionInfo vi)
        {
            if (!vi.VersionControl && vi.FileState != FileState.Removed)
                return ItemState.ControlDisabled;
            if (vi.FileState == FileState.Removed)
                return ItemState.Removed;
            if (vi.FileState == FileState.Added)
                return ItemState.Added;

            Modified modified = Modified.None;
            if (isProject)
                modified = _project.IsModified(vi, _project.RemoteVersion);
            else
                modified = _project.GetDocument(vi.Name).IsModified(vi, vi);
            if (modified == Modified.None)
                return ItemState.NotModified;
            return ItemState.Modified;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectDocsForCheckIn));
            this.pnlBody = new System.Windows.Forms.Panel();
            this.lvDocuments = new System.Windows.Forms.ListView();
            this.chFileName = new System.Windows.Forms.ColumnHeader();
            this.chState = new System.Windows.Forms.ColumnHeader();
            this.pnlCommands = new System.Windows.Forms.Panel();
            this.gbMarkForCheckIn = new System.Windows.Forms.GroupBox();
            this.chbMarkRemovedFiles = new System.Windows.Forms.CheckBox();
            this.chbMarkModifiedFiles = new System.Windows.Forms.CheckBox();
            this.chbMarkAddedFiles = new System.Windows.Forms.CheckBox();
            this.pnlProjectFile = new System.Windows.Forms.Panel();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.lblProjectFileBevel = new System.Windows.Forms.Label();
            this.lblProjectState = new System.Windows.Forms.Label();
            this.lblProjectStateCaption = new System.Windows.Forms.Label();
            this.chbCheckinProject = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblSeparator1 = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.lblSeparotor2 = new System.Windows.Forms.Label();
            this.pnlBody.SuspendLayout();
            this.pnlCommands.SuspendLayout();
            this.gbMarkForCheckIn.SuspendLayout();
            this.pnlProjectFile.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBody
            // 
            this.pnlBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBody.Controls.Add(this.lvDocuments);
            this.pnlBody.Controls.Add(this.pnlCommands);
            this.pnlBody.Controls.Add(this.pnlProjectFile);
            this.pnlBody.Location = new System.Drawing.Point(4, 28);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Padding = new System.Windows.Forms.Padding(4);
            this.pnlBody.Size = new System.Drawing.Size(616, 376);
            this.pnlBody.TabIndex = 2;
            // 
            // lvDocuments
            // 
            this.lvDocuments.CheckBoxes = true;
            this.lvDocuments.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFileName,
            this.chState});
            this.lvDocuments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDocuments.FullRowSelect = true;
            this.lvDocuments.HideSelection = false;
            this.lvDocuments.Location = new System.Drawing.Point(4, 4);
            this.lvDocuments.Name = "lvDocuments";
            this.lvDocuments.Size = new System.Drawing.Size(464, 288);
            this.lvDocuments.TabIndex = 0;
            this.lvDocuments.UseCompatibleStateImageBehavior = false;
            this.lvDocuments.View = System.Windows.Forms.View.Details;
            this.lvDocuments.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvDocuments_ItemCheck);
            this.lvDocuments.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvDocuments_ColumnClick);
            // 
            // chFileName
            // 
            this.chFileName.Text = "File Name";
            this.chFileName.Width = 295;
            // 
            // chState
            // 
            this.chState.Text = "Status";
            this.chState.Width = 141;
            // 
            // pnlCommands
            // 
            this.pnlCommands.Controls.Add(this.gbMarkForCheckIn);
            this.pnlCommands.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCommands.Location = new System.Drawing.Point(468, 4);
            this.pnlCommands.Name = "pnlCommands";
            this.pnlCommands.Padding = new System.Windows.Forms.Padding(4, 3, 1, 4);
            this.pnlCommands.Size = new System.Drawing.Size(144, 288);
            this.pnlCommands.TabIndex = 0;
            // 
            // gbMarkForCheckIn
            // 
            this.gbMarkForCheckIn.Controls.Add(this.chbMarkRemovedFiles);
            this.gbMarkForCheckIn.Controls.Add(this.chbMarkModifiedFiles);
            this.gbMarkForCheckIn.Controls.Add(this.chbMarkAddedFiles);
            this.gbMarkForCheckIn.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbMarkForCheckIn.Location = new System.Drawing.Point(4, 3);
            this.gbMarkForCheckIn.Name = "gbMarkForCheckIn";
            this.gbMarkForCheckIn.Size = new System.Drawing.Size(139, 109);
            this.gbMarkForCheckIn.TabIndex = 0;
            this.gbMarkForCheckIn.TabStop = false;
            this.gbMarkForCheckIn.Text = "Select files to check in:";
            // 
            // chbMarkRemovedFiles
            // 
            this.chbMarkRemovedFiles.Location = new System.Drawing.Point(8, 55);
            this.chbMarkRemovedFiles.Name = "chbMarkRemovedFiles";
            this.chbMarkRemovedFiles.Size = new System.Drawing.Size(120, 16);
            this.chbMarkRemovedFiles.TabIndex = 1;
            this.chbMarkRemovedFiles.Tag = "";
            this.chbMarkRemovedFiles.Text = "&Removed files";
            this.chbMarkRemovedFiles.CheckedChanged += new System.EventHandler(this.chbMarkRemovedFiles_CheckedChanged);
            // 
            // chbMarkModifiedFiles
            // 
            this.chbMarkModifiedFiles.Location = new System.Drawing.Point(8, 84);
            this.chbMarkModifiedFiles.Name = "chbMarkModifiedFiles";
            this.chbMarkModifiedFiles.Size = new System.Drawing.Size(120, 16);
            this.chbMarkModifiedFiles.TabIndex = 2;
            this.chbMarkModifiedFiles.Tag = "";
            this.chbMarkModifiedFiles.Text = "&Modified files";
            this.chbMarkModifiedFiles.CheckedChanged += new System.EventHandler(this.chbMarkModifiedFiles_CheckedChanged);
            // 
            // chbMarkAddedFiles
            // 
            this.chbMarkAddedFiles.Location = new System.Drawing.Point(8, 26);
            this.chbMarkAddedFiles.Name = "chbMarkAddedFiles";
            this.chbMarkAddedFiles.Size = new System.Drawing.Size(120, 16);
            this.chbMarkAddedFiles.TabIndex = 0;
            this.chbMarkAddedFiles.Tag = "";
            this.chbMarkAddedFiles.Text = "&Added files";
            this.chbMarkAddedFiles.CheckedChanged += new System.EventHandler(this.chbMarkAddedFiles_CheckedChanged);
            // 
            // pnlProjectFile
            // 
            this.pnlProjectFile.Controls.Add(this.lblSeparator);
            this.pnlProjectFile.Controls.Add(this.lblProjectFileBevel);
            this.pnlProjectFile.Controls.Add(this.lblProjectState);
            this.pnlProjectFile.Controls.Add(this.lblProjectStateCaption);
            this.pnlProjectFile.Controls.Add(this.chbCheckinProject);
            this.pnlProjectFile.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlProjectFile.Location = new System.Drawing.Point(4, 292);
            this.pnlProjectFile.Name = "pnlProjectFile";
            this.pnlProjectFile.Size = new System.Drawing.Size(608, 80);
            this.pnlProjectFile.TabIndex = 1;
            this.pnlProjectFile.Text = "Project File";
            // 
            // lblSeparator
            // 
            this.lblSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparator.Location = new System.Drawing.Point(88, 21);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(518, 2);
            this.lblSeparator.TabIndex = 1;
            this.lblSeparator.Text = "label1";
            // 
            // lblProjectFileBevel
            // 
            this.lblProjectFileBevel.Location = new System.Drawing.Point(8, 13);
            this.lblProjectFileBevel.Name = "lblProjectFileBevel";
            this.lblProjectFileBevel.Size = new System.Drawing.Size(80, 20);
            this.lblProjectFileBevel.TabIndex = 0;
            this.lblProjectFileBevel.Text = "Project File:";
            // 
            // lblProjectState
            // 
            this.lblProjectState.Location = new System.Drawing.Point(56, 38);
            this.lblProjectState.Name = "lblProjectState";
            this.lblProjectState.Size = new System.Drawing.Size(224, 16);
            this.lblProjectState.TabIndex = 3;
            this.lblProjectState.Text = "State Value";
            // 
            // lblProjectStateCaption
            // 
            this.lblProjectStateCaption.Location = new System.Drawing.Point(8, 38);
            this.lblProjectStateCaption.Name = "lblProjectStateCaption";
            this.lblProjectStateCaption.Size = new System.Drawing.Size(40, 16);
            this.lblProjectStateCaption.TabIndex = 2;
            this.lblProjectStateCaption.Text = "Status:";
            // 
            // chbCheckinProject
            // 
            this.chbCheckinProject.Location = new System.Drawing.Point(8, 56);
            this.chbCheckinProject.Name = "chbCheckinProject";
            this.chbCheckinProject.Size = new System.Drawing.Size(96, 16);
            this.chbCheckinProject.TabIndex = 4;
            this.chbCheckinProject.Text = "&Check In";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(540, 416);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(452, 416);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            // 
            // lblSeparator1
            // 
            this.lblSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparator1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSeparator1.Location = new System.Drawing.Point(1, 25);
            this.lblSeparator1.Name = "lblSeparator1";
            this.lblSeparator1.Size = new System.Drawing.Size(622, 2);
            this.lblSeparator1.TabIndex = 1;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblCaption);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(1, 1);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Padding = new System.Windows.Forms.Padding(4);
            this.pnlHeader.Size = new System.Drawing.Size(622, 24);
            this.pnlHeader.TabIndex = 1;
            // 
            // lblCaption
            // 
            this.lblCaption.Location = new System.Drawing.Point(4, 4);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(594, 16);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "Select files to send to the repository";
            // 
            // lblSeparotor2
            // 
            this.lblSeparotor2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSeparotor2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSeparotor2.Location = new System.Drawing.Point(1, 408);
            this.lblSeparotor2.Name = "lblSeparotor2";
            this.lblSeparotor2.Size = new System.Drawing.Size(622, 2);
            this.lblSeparotor2.TabIndex = 3;
            // 
            // frmSelectDocsForCheckIn
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(624, 446);
            this.Controls.Add(this.lblSeparotor2);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.lblSeparator1);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectDocsForCheckIn";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Check In";
            this.Load += new System.EventHandler(this.frmSelectDocsForCheckIn_Load);
            this.pnlBody.ResumeLayout(false);
            this.pnlCommands.ResumeLayout(false);
            this.gbMarkForCheckIn.ResumeLayout(false);
            this.pnlProjectFile.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private void ChangeStatusItems(ItemState state, bool check)
        {
            ArrayList l = _listItems[(int)state];
            if (l == null) return;
            foreach (ListViewItem lvi in l)
            {
                lvi.Checked = check;
            }
        }


        private void chbMarkAddedFiles_CheckedChanged(object sender, System.EventArgs e)
        {
            ChangeStatusItems(ItemState.Added, ((CheckBox)sender).Checked);
        }

        private void chbMarkRemovedFiles_CheckedChanged(object sender, System.EventArgs e)
        {
            ChangeStatusItems(ItemState.Removed, ((CheckBox)sender).Checked);
        }

        private void chbMarkModifiedFiles_CheckedChanged(object sender, System.EventArgs e)
        {
            ChangeStatusItems(ItemState.Modified, ((CheckBox)sender).Checked);
        }

        private void chbMarkNotModifiedFiles_CheckedChanged(object sender, System.EventArgs e)
        {
            ChangeStatusItems(ItemState.NotModified, ((CheckBox)sender).Checked);
        }

        private void lvDocuments_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if (((ItemBag)lvDocuments.Items[e.Index].Tag).State == ItemState.ControlDisabled)
                e.NewValue = CheckState.Unchecked;
        }

        private void lvDocuments_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            lvDocuments.BeginUpdate();
            ListViewItemComparer sorter = (ListViewItemComparer)lvDocuments.ListViewItemSorter;
            if (sorter.Column == e.Column)
            {
                sorter.ChangeSortOrder();
            }
            else
            {
                sorter.Column = e.Column;
            }
            lvDocuments.Sort();
            lvDocuments.EndUpdate();
        }

        internal bool CheckInProject()
        {
            return chbCheckinProject.Checked;
        }
        internal DocumentSynchronizer[] GetDocuments()
        {
            ArrayList al = new ArrayList();
            foreach (ListViewItem lvi in lvDocuments.Items)
            {
                if (lvi.Checked)
                    al.Add(_project.GetDocument(((ItemBag)lvi.Tag).VerInfo.Name));
            }
            DocumentSynchronizer[] docs = new DocumentSynchronizer[al.Count];
            al.CopyTo(docs);
            return docs;
        }

        private void frmSelectDocsForCheckIn_Load(object sender, System.EventArgs e)
        {
            chbCheckinProject.Checked = true;
            chbMarkRemovedFiles.Checked = true;
            chbMarkModifiedFiles.Checked = true;
            chbMarkAddedFiles.Checked = true;

            ItemState state = GetItemState(true, _project.LocalVersion);
            if (state == ItemState.Modified)
            {
                lblProjectState.Text = Const.StateModified;
                chbCheckinProject.Checked = true;
            }
            else
            {
                lblProjectState.Text = Const.StateNotModified;
                chbCheckinProject.Checked = false;
            }
        }

    }
}
