/*
 * Provides an editable glossary list on a C1FlexGrid. The grid has one narrow fixed column plus
 * Term and Definition columns. Rows are added with Add, edited in place through Modify and removed
 * with Delete, and GetTerms reads them back as D2HMLGlossaryTerm objects. The _edited flag is set
 * when an editor opens and cleared when it closes. While it is set, Add, Modify and Delete only
 * cancel the open edit, and Return or Escape commit or discard it. Each row's height is a third of
 * the area below the header, unless the user has resized that row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using C1.Win.C1FlexGrid;
using C1.Win.C1DynamicHelp;

namespace DocToHelpUI {
    /// <summary>
    /// C1FlexGrid derived class for glossary editing.
    /// </summary>
    [ToolboxItem(false)]
    public class D2HGlossaryGrid : D2HBaseGrid {
        private Column _colTerm;
        private Column _colDefinition;
        /// <summary>
        /// True from OnStartEdit until the edit ends through OnAfterEdit, CancelEdit or
        /// Return/Escape. It is also kept true when Term validation fails, because the editor stays
        /// open then.
        /// </summary>
        private bool _edited = false;

        public D2HGlossaryGrid() {
            AllowMerging = AllowMergingEnum.None;
            AllowResizing = AllowResizingEnum.Both;
            AutoGenerateColumns = false;
            ShowCellLabels = true;
            SelectionMode = SelectionModeEnum.Row;
            ExtendLastCol = true;
            KeyActionEnter = KeyActionEnum.None;
            UseCompatibleTextRendering = false;

            this.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            this.SelectionMode = SelectionModeEnum.ListBox;

            CellStyle cs = Styles.Normal;
            cs.Trimming = StringTrimming.EllipsisCharacter;
            cs.Border.Direction = BorderDirEnum.Both;
            cs.Margins.Bottom += 1;
            cs.Margins.Top += 1;

            Styles.EmptyArea.BackColor = Styles.Normal.BackColor;
            Styles.EmptyArea.Border.Style = BorderStyleEnum.None;
            Styles.Fixed.Font = new Font(Font, FontStyle.Bold);

            // The header row gets two extra pixels, matching the one-pixel top and bottom margins
            // added to the Normal style above.
            Rows[0].Height = Rows.DefaultSize + 2;
            DrawMode = DrawModeEnum.OwnerDraw;

            SetupColumns();

            // Removes every data row left by the base setup, so the grid starts with only the
            // header row.
            while (Rows.Count > Rows.Fixed)
                Rows.Remove(Rows.Fixed);
        }

        /// <summary>
        /// Adds new term and definition pair.
        /// Pass <c>null</c> for args to add new term and definition strings.
        /// </summary>
        /// <param name="name">Name of the term</param>
        /// <param name="definition">Term definition</param>
        public void Add(string name, string definition) {
            // While an edit is open, the call only cancels it and adds no row, so the caller has
            // to call again to add.
            if (_edited) {
                CancelEdit();
                return;
            }
            bool edit = false;
            // A null name makes a unique default: the resource text, then the text followed by 1,
            // 2 and so on until FindTerm returns -1. If the text and text1 both exist, the loop
            // stops at text2. Only this path opens the new term for editing.
            if (name == null) {
                int ind = 0;
                edit = true;
                name = DocToHelpUI.Properties.Resources.sNewGlossaryTerm;
                while (FindTerm(name) != -1) {
                    ind++;
                    name = DocToHelpUI.Properties.Resources.sNewGlossaryTerm + ind.ToString();
                }
            }
            if (definition == null) {
                definition = DocToHelpUI.Properties.Resources.sDefaultGlossaryDefinintion;
            }
            Redraw = false;
            Row nr = Rows.Add();
            nr[_colTerm.Index] = name;
            nr[_colDefinition.Index] = definition;
            // The starting height is a third of the client area below the header, for example (400
            // - 22) / 3 = 126. OnResize keeps recomputing it until the user resizes the row.
            nr.Height = (ClientSize.Height - Rows[0].Height) / 3;
            Redraw = true;
            if (edit)
                StartEditing(nr.Index, _colTerm.Index);
        }

        /// <summary>
        /// Tells grid to modify cell content.
        /// </summary>
        public void Modify() {
            if (!Selection.IsValid)
                return;
            if (_edited) {
                CancelEdit();
                return;
            }
            StartEditing();
        }

        /// <summary>
        /// Deletes the selected item.
        /// </summary>
        public void Delete() {
            if (!Selection.IsValid)
                return;
            if (_edited) {
                CancelEdit();
                return;
            }
            // Removes only the row at the cursor, even though ListBox mode allows several selected
            // rows.
            RemoveItem(Row);
        }

        /// <summary>
        /// Walks the data rows in display order, skipping fixed rows, and casts both cells to
        /// string. The same autoLinks value goes to every term. An empty grid gives an empty array.
        /// </summary>
        public D2HMLGlossaryTerm[] GetTerms(bool autoLinks) {
            int fixedCount = Rows.Fixed;
            List<D2HMLGlossaryTerm> terms = new List<D2HMLGlossaryTerm>();
            for (int i = fixedCount; i < Rows.Count; i++) {
                Row r = Rows[i];
                terms.Add(new D2HMLGlossaryTerm((string)r[_colTerm.Index],
                    (string)r[_colDefinition.Index], autoLinks));
            }
            return terms.ToArray();
        }

        /// <summary>
        /// Column 0 is a fixed column as wide as a row is high. Term is 130 pixels wide. Definition
        /// is 200 pixels wide and word-wrapped, and ExtendLastCol stretches it to fill the
        /// remaining width.
        /// </summary>
        private void SetupColumns() {
            Cols.Count = 1;
            Cols.Fixed = 1;
            Cols[0].Width = Rows.DefaultSize;
            Column c = Cols.Add();
            c.Width = 130;
            c.Name = "Term";
            c.Caption = DocToHelpUI.Properties.Resources.sColTerm;
            c.TextAlign = TextAlignEnum.LeftCenter;
            c.AllowMerging = false;
            c.AllowSorting = true;
            _colTerm = c;
            c = Cols.Add();
            c.Width = 200;
            c.Name = "Definition";
            c.Caption = DocToHelpUI.Properties.Resources.sColDefinition;
            c.TextAlign = TextAlignEnum.LeftCenter;
            c.AllowMerging = false;
            c.AllowSorting = true;
            c.StyleDisplay.WordWrap = true;
            _colDefinition = c;
        }

        private int FindTerm(string name) {
            // With no data rows it returns -1 without searching. Otherwise the search starts at
            // the first data row in the Term column.
            if (Rows.Count == Rows.Fixed)
                return -1;
            return FindRow(name, Rows.Fixed, _colTerm.Index, true, true, true);
        }

        /// <summary>
        /// FinishEditing(true) discards the editor text instead of storing it.
        /// </summary>
        private void CancelEdit() {
            _edited = false;
            FinishEditing(true);
        }

        /// <summary>
        /// Only the Term column is checked. The trimmed text is written back into the editor, so
        /// stored terms have no surrounding spaces. An empty or blank term shows a warning and
        /// cancels validation, which keeps the editor open and _edited true.
        /// </summary>
        protected override void OnValidateEdit(ValidateEditEventArgs e) {
            if (e.Col == _colTerm.Index) {
                Editor.Text = Editor.Text.Trim();
                if (String.IsNullOrEmpty(Editor.Text)) {
                    MessageBox.Show(DocToHelpUI.Properties.Resources.sEmptyGlossaryTerm,
                        DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    _edited = true;
                }
            }
            base.OnValidateEdit(e);
        }

        protected override void OnStartEdit(RowColEventArgs e) {
            _edited = true;
            base.OnStartEdit(e);
        }

        /// <summary>
        /// The flag is cleared even for a cancelled edit, but then the base handler, and so the
        /// AfterEdit event, is skipped.
        /// </summary>
        protected override void OnAfterEdit(RowColEventArgs e) {
            _edited = false;
            if (e.Cancel)
                return;
            base.OnAfterEdit(e);
        }

        /// <summary>
        /// Return commits and Escape discards, but only while an edit is open, and returning true
        /// consumes the key. Otherwise the key goes to the base handling (the constructor sets
        /// KeyActionEnter to None).
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            if (_edited && keyData == Keys.Return) {
                _edited = false;
                FinishEditing(false);
                return true;
            }

            if (_edited && keyData == Keys.Escape) {
                _edited = false;
                FinishEditing(true);
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnAfterResizeRow(RowColEventArgs e) {
            // Marks the row as sized by the user, so OnResize no longer changes its height.
            Rows[e.Row].UserData = true;
            base.OnAfterResizeRow(e);
        }

        /// <summary>
        /// Recomputes the third-of-height value only for rows whose UserData is still null. Redraw
        /// is turned off so the grid repaints once instead of once per row.
        /// </summary>
        protected override void OnResize(EventArgs e) {
            Redraw = false;
            int h = (ClientSize.Height - Rows[0].Height) / 3;
            for (int i = Rows.Fixed; i < Rows.Count; i++) {
                if (Rows[i].UserData == null)
                    Rows[i].Height = h;
            }
            Redraw = true;
            base.OnResize(e);
        }
    }
}
