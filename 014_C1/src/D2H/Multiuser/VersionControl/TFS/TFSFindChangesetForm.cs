/*
 * Lets the user search the history of one file in a version control project by user and an
 * optional date range, list the matching changesets, inspect one and pick one. The constructor
 * stores the project and file and presets the date pickers to today. Find clears the list and
 * calls GetChangesets, which feeds each result to AddChangeset. Selecting exactly one row enables
 * OK and Details. After the dialog closes, the caller reads SelectedChangesetID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.TeamFoundation.VersionControl.Client;
using C1.Util;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
    internal partial class TFSFindChangesetForm : Form
    {
        TFSFormSettings _settings;
        TFSVersionControlProject _project;
        string _selectedFile;

        public TFSFindChangesetForm(TFSVersionControlProject project, string selectedFile)
        {
            _project = project;
            _selectedFile = selectedFile;

            // The controls touched below exist only after InitializeComponent runs, so it must
            // come first.
            InitializeComponent();

            this.Font = UIUtils.GetDefaultFont();

            _settings = new TFSFormSettings(this);

            // The designer sets Format to Custom, so these culture patterns (short date plus long
            // time) decide what the pickers show, time of day included.
            _dtpStart.CustomFormat = string.Format("{0} {1}",
                System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern,
                System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern);
            _dtpEnd.CustomFormat = string.Format("{0} {1}",
                System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern,
                System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern);

            // Start is today at midnight and end is one minute before the next midnight, for
            // example 00:00 to 23:59 on the same day.
            _dtpStart.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            _dtpEnd.Value = _dtpStart.Value.AddDays(1).AddMinutes(-1);

            // The label's Text is never set here; this handler draws the path with PathEllipsis,
            // which shortens a long path in the middle to fit the label.
            _lblFile.Paint += new PaintEventHandler(_lblFile_Paint);
            _btnDetails.Click += new EventHandler(_btnDetails_Click);

            // Items are kept in ascending ChangesetId order as they are added.
            _lvChangesets.ListViewItemSorter = new ChangesetListItemComparer();
        }

        /// <summary>
        /// Returns true when the query finished and false after showing an error. When "All
        /// changes" is checked, both date specs are null, so the query has no date bounds.
        /// </summary>
        private bool GetChangesets()
        {
            DateVersionSpec spec1 = _rbDate.Checked ? new DateVersionSpec(_dtpStart.Value) : null;
            DateVersionSpec spec2 = _rbDate.Checked ? new DateVersionSpec(_dtpEnd.Value) : null;
            string tfsFilename = _project.ConvertLocalFilenameToTFS(_selectedFile);
            try
            {
                // Enumeration happens inside the try, so a failure partway also lands in the
                // catch, and rows added before it stay in the list.
                foreach (Changeset changeset in _project.GetVersionControlServer().QueryHistory(
                    tfsFilename, VersionSpec.Latest, 0, RecursionType.Full, _txtUser.Text,
                    spec1, spec2, int.MaxValue, false, false, false))
                {
                    AddChangeset(changeset);
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            return false;
        }

        private void AddChangeset(Changeset change)
        {
            // The strings follow the column order: id, owner, date, one-line comment.
            var item = new ListViewItem(new string[] {
                change.ChangesetId.ToString(),
                UserNameUtil.MakePartial(change.Owner, _project.GetVersionControlServer().AuthenticatedUser),
                change.CreationDate.ToShortDateString(),
                UIHelper.FormatCommentForOneLine(change.Comment),
            });
            // The comparer and the Details handler read the Changeset back from Tag.
            item.Tag = change;

            _lvChangesets.Items.Add(item);
        }

        private void _lvChangesets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting several rows, or none, disables both buttons.
            _btnOK.Enabled = _btnDetails.Enabled =
                _lvChangesets.SelectedItems.Count == 1;
        }

        private void _rbDate_CheckedChanged(object sender, EventArgs e)
        {
            _lblBetween.Enabled = _lblAnd.Enabled =
                _dtpStart.Enabled = _dtpEnd.Enabled =
                _rbDate.Checked;
        }

        void _lblFile_Paint(object sender, PaintEventArgs e)
        {
            var label = (Control)sender;
            TextRenderer.DrawText(
                e.Graphics,
                _selectedFile,
                label.Font,
                label.ClientRectangle,
                label.ForeColor,
                TextFormatFlags.PathEllipsis);
        }

        private void _btnFind_Click(object sender, EventArgs e)
        {
            _btnOK.Enabled = false;
            _lvChangesets.Items.Clear();
            // With no project the query is skipped, so the empty-result message still shows. After
            // a failed query it returns early, so only the error message appears.
            if (_project != null && !GetChangesets())
                return;

            if (_lvChangesets.Items.Count == 0)
                MessageBox.Show(Const.NoMathcingChangesets, Workaround.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void _btnDetails_Click(object sender, EventArgs e)
        {
            if (_lvChangesets.SelectedItems.Count == 0)
                return;

            var oldCursor = Cursor;
            Cursor = Cursors.WaitCursor;

            var item = _lvChangesets.SelectedItems[0];
            var change = (Changeset)item.Tag;
            using (var form = new TFSChangesetForm(_project, change))
            {
                // After OK, the comment column (sub-item 3) is re-read from the same Changeset
                // object.
                if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    item.SubItems[3].Text = UIHelper.FormatCommentForOneLine(change.Comment);
            }

            Cursor = oldCursor;
        }

        public int SelectedChangesetID
        {
            get
            {
                // Stays -1 unless exactly one row is selected. Otherwise the first column's text
                // is parsed, for example "1234" gives 1234.
                int changesetId = -1;
                if (_lvChangesets.SelectedItems.Count == 1)
                    int.TryParse(_lvChangesets.SelectedItems[0].Text, out changesetId);
                return changesetId;
            }
        }

        private class ChangesetListItemComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                // Each item's Tag is expected to hold a Changeset, as AddChangeset sets it.
                var changesetX = ((ListViewItem)x).Tag as Changeset;
                var changesetY = ((ListViewItem)y).Tag as Changeset;
                return changesetX.ChangesetId.CompareTo(changesetY.ChangesetId);
            }
        }
    }
}
