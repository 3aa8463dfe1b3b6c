/*
 * A right-click menu for an error grid with commands to open a document, copy, select all, view
 * the log file, sort by a column and show or hide columns. The sort and show-columns submenus get
 * one entry per grid column at construction, each tagged with its Column. OnOpening recomputes the
 * checks and enabled states from the grid's current row, selection and sort column and from the
 * active target. The column checkmarks are refreshed only when the owner calls
 * RecheckShowColumnItems. Opening a document, from the menu or by double-clicking the grid, is
 * routed through the grid's parent page. Error text is read from grid columns by position, 0 to 5.
 */
using System;
using C1.Win.C1FlexGrid;
using System.Windows.Forms;
using System.Drawing;
using DocToHelpUI.Properties;
using System.Diagnostics;
using System.IO;
using C1.DocToHelp;
using C1.DocToHelp.Utils;

namespace DocToHelpUI
{
    /// <summary>
    /// Implements a context menu for a D2HBaseGrid.
    /// </summary>
    /// <remarks>
    /// Create the menu then add it to the grid. The C1ContextStrip will try 
    /// to load the context menu from the grid if it's not specified.
    /// </remarks>
    internal class ErrorGridContextMenu : C1ContextMenuStrip
    {
        D2HBaseGrid _grid;
        ToolStripMenuItem _sortBy;
        ToolStripMenuItem _showColumns;
        ToolStripMenuItem _openDocument;
        ToolStripMenuItem _copy;
        ToolStripMenuItem _viewLogFile;

        public ErrorGridContextMenu(D2HBaseGrid grid)
        {
            _grid = grid;

            // Open Document
            _openDocument = new ToolStripMenuItem(Resources.sOpenDocument, Resources.OpenDoc, OpenDocument_ItemClicked);
            // The bold font marks this item as the default action, the same one a double-click on
            // a cell performs.
            _openDocument.Font = new Font(_openDocument.Font, FontStyle.Bold);
            Items.Add(_openDocument);
            Items.Add(new ToolStripSeparator());

            // Copy
            _copy = new ToolStripMenuItem(Resources.sCopy, Resources.Copy, Copy_ItemClicked);
            Items.Add(_copy);
            Items.Add(Resources.sSelectAll, null, SelectAll_ItemClicked);
            Items.Add(new ToolStripSeparator());

            // View Log File
            _viewLogFile = new ToolStripMenuItem(Resources.sViewFile, Resources.Search, ViewFile_ItemClicked);
            Items.Add(_viewLogFile);
            Items.Add(new ToolStripSeparator());

            // Sort
            _sortBy = new ToolStripMenuItem(Resources.sSortBy, Resources.sort_16x16);
            _sortBy.DropDownItemClicked += new ToolStripItemClickedEventHandler(SortBy_DropDownItemClicked);
            Items.Add(_sortBy);

            // Show columns
            _showColumns = new ToolStripMenuItem(Resources.sShowColumns);
            Items.Add(_showColumns);
            _showColumns.DropDownItemClicked += new ToolStripItemClickedEventHandler(ShowColumns_DropDownItemClicked);

            string caption;
            foreach (Column c in _grid.Cols)
            {
                caption = c.Caption;
                // Falls back to a string stored in the column's UserData when the caption is
                // empty.
                if (String.IsNullOrEmpty(caption) && c.UserData != null && c.UserData is string)
                    caption = (string)c.UserData;

                // Every column in Cols gets an entry in both submenus, in column order, and the
                // Tag links each entry back to its column.
                _sortBy.DropDownItems.Add(caption).Tag = c;
                _showColumns.DropDownItems.Add(caption).Tag = c;
            }

            _grid.DoubleClick += new EventHandler(_grid_DoubleClick);
        }

        /// <summary>
        /// Items without a Column tag are unchecked. OnOpening does not refresh these checks, so
        /// the owner must call this after changing column visibility elsewhere.
        /// </summary>
        public void RecheckShowColumnItems()
        {
            Column column;
            foreach (ToolStripMenuItem item in _showColumns.DropDownItems)
            {
                column = item.Tag as Column;
                item.Checked = (column != null && column.Visible);
            }
        }

        protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
        {
            // Update the "Sort By" menu items
            foreach (ToolStripMenuItem item in _sortBy.DropDownItems)
                item.Checked = item.Tag.Equals(_grid.SortColumn);

            // Copy is disabled on an empty selection. This matters because Clipboard.SetText
            // throws on the empty string that Copy_ItemClicked would otherwise build.
            _openDocument.Enabled = ErrorOccurInDocument();
            _copy.Enabled = _grid.Rows.Selected.Count > 0;
            _viewLogFile.Enabled = IsActiveTargetHasLogFile();

            base.OnOpening(e);
        }

        /// <summary>
        /// Get the <see cref="ErrorsAndUnresolvedLinksPage"/> that the grid belongs to.
        /// </summary>
        private ErrorsAndUnresolvedLinksPage Page
        {
            // Resolved from the grid's direct parent on every access.
            get { return _grid.Parent as ErrorsAndUnresolvedLinksPage; }
        }

        private void OpenDocument_ItemClicked(object sender, EventArgs e)
        {
            // The check row > 0 excludes row 0 and negative values, which stand for no current
            // row.
            int row = _grid.Row;

            if (row > 0)
                Page.OpenDocument(row);
        }

        private void _grid_DoubleClick(object sender, EventArgs e)
        {
            // 1. Mouse double click on [Error Type Header] does not open document.
            // 2. Mouse double click on error message does open document.
            if (_grid.HitTest().Type == HitTestTypeEnum.Cell && ErrorOccurInDocument())
                Page.OpenDocument(_grid.Row);
        }

        private void Copy_ItemClicked(object sender, EventArgs e)
        {
            string text = String.Empty;

            foreach (Row row in _grid.Rows.Selected)
            {
                // Each selected row becomes one line, with CRLF after every line, including the
                // last.
                text += ConvertErrorToText(row) + "\r\n";
            }

            Clipboard.SetText(text);
        }

        private void SelectAll_ItemClicked(object sender, EventArgs e)
        {
            // Starts after the fixed rows so header rows are never selected.
            for (int i = _grid.Rows.Fixed; i < _grid.Rows.Count; i++)
                _grid.Rows[i].Selected = true;
        }

        private void ViewFile_ItemClicked(object sender, EventArgs e)
        {
            D2HProject project = _grid.MainForm.Project;
            D2HTarget target = project.ActiveTarget;
            // HtmlHelp targets use ".log" and all other targets use ".err". With an empty base
            // name, target folder "Out" and project file "Guide.d2h", the path becomes
            // ProjectFolder\Out\Guide.err.
            string extension = (target.Type == TargetType.HtmlHelp ? ".log" : ".err");
            string filename = target.BaseName;

            if (String.IsNullOrEmpty(filename))
                filename = Path.GetFileNameWithoutExtension(project.FileName);

            string fileName = Path.Combine(Path.Combine(project.Folder, target.Folder), filename) + extension;

            if (File.Exists(fileName))
                Process.Start("notepad.exe", fileName);
            else
                MessageBox.Show(_grid.MainForm, string.Format(Resources.sErrorLogFileView, fileName), 
                    Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void SortBy_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Column column = (e.ClickedItem.Tag as Column);
            if (column != null)
            {
                // Descending flips to ascending, and anything else flips to descending, so the
                // first click on an unsorted column sorts it descending.
                SortFlags order = (column.Sort == SortFlags.Descending ? 
                    SortFlags.Ascending : SortFlags.Descending);

                _grid.Sort(order, column.Index);
            }
        }

        private void ShowColumns_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Column column = (e.ClickedItem.Tag as Column);
            if (column != null)
            {
                ToolStripMenuItem item = (ToolStripMenuItem)e.ClickedItem;
                // The check state is toggled by hand, and the column's visibility is then made to
                // match it.
                item.Checked = !item.Checked;
                column.Visible = item.Checked;
            }
        }

        private string ConvertErrorToText(Row row)
        {
            // Columns are read by position. Nulls in 3 to 5 are replaced with empty strings.
            // TrimEnd removes trailing whitespace, including any newline the template adds.
            return string.Format(Resources.sCopyErrorTemplate,
                row[0],                                         // Error type
                row[1],                                         // Row
                row[2],                                         // Column
                (row[3] != null ? row[3] : string.Empty),     // Element
                (row[4] != null ? row[4] : string.Empty),     // Message
                (row[5] != null ? row[5] : string.Empty)      // Document
            ).TrimEnd(); // trim the last NewLine character
        }

        private bool IsActiveTargetHasLogFile()
        {
            bool retVal = false;

            if (_grid.MainForm != null)
            {
                D2HProject project = _grid.MainForm.Project;
                D2HTarget target = project.ActiveTarget;
                // Only HtmlHelp and Word2Doc targets enable the item, so ViewFile reads a ".log"
                // file for HtmlHelp and an ".err" file for Word2Doc.
                retVal = (target != null && (target.Type == TargetType.HtmlHelp || target.Type == TargetType.Word2Doc));
            }

            return retVal;
        }

        private bool ErrorOccurInDocument()
        {
            // Reads the "Document" cell of the current row by column name. A non-string or empty
            // value gives false, as does a current row of 0 or less.
            return (_grid.Row > 0 && !String.IsNullOrEmpty(_grid[_grid.Row, "Document"] as string));
        }
    }
}
