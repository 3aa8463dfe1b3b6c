/*
 * Shows the non-variable documents of a project in one grid column, keeping each document object
 * as both the cell value and the row's UserData. Setting Project calls RefreshData, which clears
 * the data rows, refills them and reapplies the filter row if it holds criteria. Owner drawing
 * puts a filter icon in the filter row's first cell and each document's image in its cell.
 * SelectItem finds the row for a document, topic or link tag, and the other properties report the
 * current selection to a link form.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using System.Windows.Forms;

namespace DocToHelpUI
{
    [System.ComponentModel.ToolboxItem(false)]
    public class D2HDocumentGrid : D2HBaseGrid, IForD2HmlLinkForm 
    {
        internal const string DocumentColumnName = "Document";

        protected D2HProject _project;

        protected Column _colDocument;

        protected FilterRow _filterRow;

        public D2HDocumentGrid()
        {
            ShowCellLabels = true;
            ExtendLastCol = true;
            UseCompatibleTextRendering = false;

            BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D;
            SelectionMode = SelectionModeEnum.ListBox;
            // Makes the header row 6 pixels taller than the default row height.
            Rows[0].Height = Rows.DefaultSize + 6;

            DrawMode = DrawModeEnum.OwnerDraw;

            SetupColumns();
            _filterRow = new FilterRow(this);
        }

        protected override void Dispose(bool disposing)
        {
            _project = null;
            base.Dispose(disposing);
        }

        public D2HProject Project
        {
            get { return _project; }
            set
            {
                _project = value;
                RefreshData();
            }
        }

        public virtual void RefreshData()
        {
            Redraw = false;
            try
            {
                // Removing at index Rows.Fixed again and again deletes the first data row until
                // only fixed rows remain. Redraw is turned off so the grid does not repaint after
                // each removal, and the finally block turns it back on even after the early
                // return.
                while (Rows.Count > Rows.Fixed)
                    Rows.Remove(Rows.Fixed);
                // fill list wish data
                if (_project == null || !_project.IsLoaded)
                    return;
                Row row;
                foreach (D2HDocument doc in _project.Documents)
                {
                    // do not use variable documents
                    if (doc.Variable)
                        continue;
                    row = Rows.Add();
                    // The cell holds the document object itself; CurrentDocument and SelectItem
                    // read it back through the column name.
                    row[_colDocument.Index] = doc;
                    row.UserData = doc;
                }

                SetupColumnCaptions();

                // Applies any criteria already entered in the filter row to the rebuilt rows.
                if (!FilterRow.IsEmpty)
                    FilterRow.Update();
            }
            finally
            {
                Redraw = true;
            }
        }

        public FilterRow FilterRow
        {
            get { return _filterRow; }
        }

        public virtual void SetupColumns()
        {
            // Clears every column, fixed ones included, so the Document column ends up at index 0,
            // which OnOwnerDrawCell expects when it checks e.Col == 0.
            Cols.Count = 0;
            Cols.Fixed = 0;
            AutoGenerateColumns = false;
            AutoResize = false;

            Column col = Cols.Add();
            col.Width = 170;
            col.Name = DocumentColumnName;
            col.TextAlign = TextAlignEnum.LeftCenter;
            col.AllowEditing = false;

            _colDocument = col;

            SetupColumnCaptions();
        }

        public virtual void DefaultSort()
        {
            Sort(SortFlags.Ascending, _colDocument.Index);
        }

        public D2HDocument CurrentDocument
        {
            get
            {
                // Row is below Rows.Fixed when nothing is selected or the header is current, and
                // then the result is null.
                if (Row < Rows.Fixed)
                    return null;
                return Rows[Row][DocumentColumnName] as D2HDocument;
            }
        }

        protected override void OnOwnerDrawCell(OwnerDrawCellEventArgs e)
        {
            // The filter icon takes priority; a cell only gets the document's image when no image
            // has been set yet.
            if (e.Col == 0 && e.Row == FilterRow.Index && FilterRow.Visible)
                e.Image = DocToHelpUI.Properties.Resources.FilterRow;
            if (e.Image == null)
            {
                D2HDocument doc = this[e.Row, e.Col] as D2HDocument;
                if (doc != null)
                {
                    e.Image = doc.Image;
                }
            }
        }

        protected virtual void SetupColumnCaptions()
        {
            _colDocument.Caption = DocToHelpUI.Properties.Resources.sLinkTagColumnDocument;
        }

        public virtual void SelectItem(object obj, bool savePosition)
        {
            if (obj == null)
            {
                // A null object moves the selection to row 0, the header, and keeps the current
                // column.
                Select(0, Col);
                return;
            }

            D2HDocument targetDoc = null;
            if (obj is D2HDocument)
            {
                targetDoc = obj as D2HDocument;
                // With savePosition set, a document that is already current is not selected again.
                if (savePosition && CurrentDocument == targetDoc)
                    return;
            }
            else if (obj is D2HTopic)
                targetDoc = (obj as D2HTopic).Document;
            else if (obj is D2HLinkTag)
                targetDoc = (obj as D2HLinkTag).Topic.Document;

            // The search starts at row 2, so rows 0 and 1 are never matched, and hidden rows are
            // skipped. For other object types targetDoc stays null. The first matching row is
            // selected; if no row matches, the selection stays as it is.
            for (int row = 2; row < Rows.Count; row++)
            {
                if (Rows[row].Visible)
                {
                    D2HDocument doc = Rows[row][DocumentColumnName] as D2HDocument;
                    if (doc == targetDoc)
                    {
                        Select(row, Col, true);
                        break;
                    }
                }
            }
        }

        public virtual object SelectedItem
        {
            get { return CurrentDocument; }
        }

        public virtual string CurrentTagText
        {
            // Always returns an empty string at this level; subclasses may override it.
            get { return string.Empty; }
        }

        public string CurrentDocText 
        { 
            // Returns the current document's Name, or an empty string when no data row is
            // selected.
            get { return CurrentDocument == null ? string.Empty : CurrentDocument.Name; }
        }

        public Control ThisControl
        {
            get { return this; }
        }
    }
}
