/*
 * Runs a four-page wizard that exports settings of the current project to an XML file or another
 * Doc-To-Help project, or imports them from one. The pages go in the order select mode, file
 * location, select objects and results, and are switched only from code through the Back and Next
 * handlers. On the file location page the Next button first validates the path in CheckStep, then
 * SetCheckBoxes inspects the source and enables only the collections it holds. On the select
 * objects page DoExportImport runs the copy, and FillErrorGrid fills the results page. Project,
 * MainForm and ExportOrImport are never assigned here, so the caller must set them before the form
 * loads.
 */
namespace DocToHelpUI
{
    using System;
    using System.Windows.Forms;
    using C1.D2H;
    using System.IO;
    using System.Collections.Generic;
    using System.Drawing;
    using C1.Win.C1FlexGrid;
    using System.Data;
    using C1.Util;

    /// <summary>
    /// Handles all Import/Export related problems, has custom buttonNext and buttonBack, inits checkBoxes marks etc.
    /// </summary>
    public partial class D2HExportImportForm : Form
    {
        #region Constants

        /// <summary>
        /// Index of the results page, which is the last page; the pages are added to tabWizard as
        /// select mode 0, file location 1, select objects 2 and results 3.
        /// </summary>
        const int TabPagesMaxIndex = 3;

        /// <summary>
        /// The grid column and the DataTable column share this name so that the grid, which has
        /// AutoGenerateColumns off, binds to the table by name.
        /// </summary>
        const string ErrorColumnName = "Error description";
        const string ErrorTableName = "Errors";

        #endregion

        #region Fields

        /// <summary>
        /// Open project that is the export source or the import destination; its FileName also
        /// seeds the file dialogs and is compared against the chosen file to refuse copying a
        /// project onto itself.
        /// </summary>
        internal D2HProject Project;
        /// <summary>
        /// Supplies AppWrapper to detect another instance holding the chosen project, the database
        /// upgrade step, and the owner of the wait cursor.
        /// </summary>
        internal D2HMainForm MainForm;
        /// <summary>
        /// Direction of the copy; it selects the window caption, the page titles, the Next button
        /// caption, the dialog kind and the result messages.
        /// </summary>
        internal ExportOrImport ExportOrImport;

        /// <summary>
        /// Maps each object checkbox to its collection flag. SetCheckBoxes tests the flags with AND
        /// and DoExportImport combines them with OR; chkOverwrite is kept out of the map because it
        /// is a modifier flag, not a collection.
        /// </summary>
        Dictionary<CheckBox, ExportImportCollections> _checkBoxes;

        D2HErrorsGrid _grid;
        DataTable _tblErrors;

        /// <summary>
        /// True while the results page shows errors from checking an XML file before import. In
        /// that state Back returns to the file location page, Cancel stays visible and Next is
        /// disabled.
        /// </summary>
        bool _verifyingXmlError = false;

        /// <summary>
        /// Designer positions, captured in the constructor so that InitButtonState can restore them
        /// after moving the note and the overwrite box for XML mode.
        /// </summary>
        int _chkOverwriteTop;
        int _lblNoteTop;

        #endregion

        #region Constructor

        public D2HExportImportForm()
        {
            InitializeComponent();
            this.Font = UIUtils.GetDefaultFont();
            this.tabWizard.SelectedIndex = 0;
            // A negative Top pushes the tab strip above the client area so the pages look like
            // plain wizard steps; OnLoad replaces this value with the actual strip height.
            this.tabWizard.Top = -21;
            _checkBoxes = new Dictionary<CheckBox, ExportImportCollections>();
            _checkBoxes.Add(chkAttributes, ExportImportCollections.Attributes);
            _checkBoxes.Add(chkGroups, ExportImportCollections.Groups);
            _checkBoxes.Add(chkKeywords, ExportImportCollections.Keywords);
            _checkBoxes.Add(chkProjectProperties, ExportImportCollections.ProjectProperties);
            _checkBoxes.Add(chkStyles, ExportImportCollections.Styles);
            _checkBoxes.Add(chkStyleSheets, ExportImportCollections.StyleSheets);
            _checkBoxes.Add(chkTargets, ExportImportCollections.Targets);
            _checkBoxes.Add(chkTemplates, ExportImportCollections.Templates);
            _checkBoxes.Add(chkVariables, ExportImportCollections.Variables);
            _checkBoxes.Add(chkWindows, ExportImportCollections.Windows);
            _checkBoxes.Add(chkScripts, ExportImportCollections.Scripts);
            // Registered on Click so that Next is re-enabled or disabled as the user ticks boxes
            // on the select objects page.
            foreach (CheckBox chk in _checkBoxes.Keys)
            {
                chk.Click += new EventHandler(Chk_Click);
            }
            _chkOverwriteTop = chkOverwrite.Top;
            _lblNoteTop = lblNote.Top;
        }

        /// <summary>
        /// Returns false to keep the wizard on the file location page. Export reads the collections
        /// of the open project. A D2H import opens the chosen project in a separate D2HProject
        /// instance, reads it, then closes and disposes it. An XML import checks the file against
        /// the open project and can return error strings.
        /// </summary>
        public bool SetCheckBoxes()
        {
            string[] errors = null;
            ExportImportCollections colls;
            if (ExportOrImport == ExportOrImport.Export)
            {
                if (!CheckAccessFor(txtSelectFile.Text)) return false;
                colls = D2HImporter.CheckForCollections(Project);
            }
            else
            {
                if (rbD2H.Checked)
                {
                    if (!CheckAccessFor(txtSelectFile.Text)) return false;
                    D2HProject prj = new D2HProject();
                    try
                    {
                        // A project that fails to open is reported as a warning and the wizard
                        // stays put.
                        prj.Open(txtSelectFile.Text);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    colls = D2HImporter.CheckForCollections(prj);
                    prj.Close();
                    prj.Dispose();
                }
                else
                {
                    colls = D2HImporter.CheckForCollections(Project, txtSelectFile.Text, ref errors);
                }
            }
            // Only the XML import branch fills errors. When it does, the wizard jumps straight to
            // the results page to list them, and the false result stops buttonNext_Click from
            // advancing again.
            if (errors != null && errors.Length > 0)
            {
                _verifyingXmlError = true;
                FillErrorGrid(errors);
                this.tabWizard.SelectedTab = this.tabPageFinish;
                InitButtonState();
                return false;
            }
            _verifyingXmlError = false;
            foreach (CheckBox chk in _checkBoxes.Keys)
            {
                // A box is ticked and usable only when its whole flag is in colls; for example,
                // colls = Attributes | Styles leaves only chkAttributes and chkStyles ticked and
                // enabled.
                chk.Checked = (colls & _checkBoxes[chk]) == _checkBoxes[chk];
                chk.Enabled = chk.Checked;
            }
            return true;
        }

        #endregion

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            D2HMainForm.SetVisualStyle(this);

            // Hides the tab strip by its measured height, which follows the font set in the
            // constructor.
            this.tabWizard.Top = -this.tabWizard.ItemSize.Height;
            Button[] buttons = new Button[] { btnSelectFile };
            UIUtils.AdjustBrowseButtons(buttons, new Control[] { this.txtSelectFile });
            this.Text = (ExportOrImport == ExportOrImport.Export) ? Properties.Resources.sExportWizard : this.Text = Properties.Resources.sImportWizard;

            lblD2HNote.Text = (ExportOrImport == ExportOrImport.Export) ? Properties.Resources.sExportD2H : Properties.Resources.sImportD2H;
            lblXmlNote.Text = (ExportOrImport == ExportOrImport.Export) ? Properties.Resources.sExportXML : Properties.Resources.sImportXML;

            InitButtonState();
            base.OnLoad(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys.Back | Keys.LButton has the same value as Keys.Tab, so this swallows Ctrl+Tab
            // and Ctrl+Shift+Tab. Those keys would otherwise switch TabControl pages without any
            // step validation.
            if (keyData == (Keys.Back | Keys.Control | Keys.LButton) ||
                keyData == (Keys.Back | Keys.Shift | Keys.Control | Keys.LButton))
                return true;

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Recomputes buttons and labels for the current page and must run after every page change.
        /// Next reads "Next" on pages 0 and 1, Export or Import on the select objects page, and
        /// Close on the results page unless XML errors are shown.
        /// </summary>
        private void InitButtonState()
        {
            this.buttonBack.Enabled = (this.tabWizard.SelectedIndex > 0);
            this.buttonBack.Visible = (this.tabWizard.SelectedIndex < TabPagesMaxIndex) || _verifyingXmlError;

            if (this.tabWizard.SelectedIndex < TabPagesMaxIndex - 1)
                this.buttonNext.Text = Properties.Resources.sNext;
            else
                if (this.tabWizard.SelectedTab == tabPageSelectObjects)
                    this.buttonNext.Text = (ExportOrImport == ExportOrImport.Export) ? Properties.Resources.sExportButton : Properties.Resources.sImportButton;
                else
                    this.buttonNext.Text = (_verifyingXmlError) ? Properties.Resources.sNext : Properties.Resources.sClose;
            // Cancel is hidden on a normal results page, so Next takes its place; Back is also
            // hidden there, which leaves no way back to an earlier page.
            if (this.tabWizard.SelectedTab == this.tabPageFinish && !_verifyingXmlError)
                buttonNext.Location = buttonCancel.Location;
            this.buttonCancel.Visible = tabWizard.SelectedIndex < TabPagesMaxIndex || (this.tabWizard.SelectedTab == this.tabPageFinish && _verifyingXmlError);
            // On the file location page an empty path disables Next; on the results page Next is
            // disabled while XML verification errors are shown.
            this.buttonNext.Enabled = CheckFileName() && (this.tabWizard.SelectedTab != this.tabPageFinish || !_verifyingXmlError);
            // The titles of all later pages are set here, on the first page, which OnLoad shows
            // through its call to this method.
            if (this.tabWizard.SelectedTab == this.tabPageSelectMode)
                if (ExportOrImport == ExportOrImport.Import)
                {
                    this.lblSelectModeTitle.Text = Properties.Resources.sImportLabelSelect1;
                    this.lblFileLocationTitle.Text = Properties.Resources.sImportLabelSelect2;
                    this.lblSelectObjectsTitle.Text = Properties.Resources.sImportLabelSelect3;
                    this.lblFileLocationNote1.Text = Properties.Resources.sImportFileLocationNote1;
                }
                else
                {
                    this.lblSelectModeTitle.Text = Properties.Resources.sExportLabelSelect1;
                    this.lblFileLocationTitle.Text = Properties.Resources.sExportLabelSelect2;
                    this.lblSelectObjectsTitle.Text = Properties.Resources.sExportLabelSelect3;
                    this.lblFileLocationNote1.Text = Properties.Resources.sExportFileLocationNote1;
                }
            else
                if (this.tabWizard.SelectedTab == this.tabPageSelectObjects)
                {
                    if (ExportOrImport == ExportOrImport.Import)
                        this.lblSelectObjectsNote.Text = string.Format(Properties.Resources.sImportSelectObjectsNote, this.txtSelectFile.Text);
                    else
                        this.lblSelectObjectsNote.Text = string.Format(Properties.Resources.sExportSelectObjectsNote, this.txtSelectFile.Text);
                    // The overwrite option is hidden only for XML export, where a new XML file is
                    // written instead of merging into existing objects.
                    chkOverwrite.Visible = ExportOrImport != ExportOrImport.Export || !rbXML.Checked;
                    lblNote.Visible = rbXML.Checked;
                    lblNoteImg.Visible = rbXML.Checked;
                    // In XML mode a copy-files note is shown. For export the note takes the place
                    // of the hidden overwrite box; for import the note moves down 10 pixels and
                    // the overwrite box 15 pixels so both fit. D2H mode restores the saved
                    // positions.
                    if (rbXML.Checked)
                    {
                        if (ExportOrImport == ExportOrImport.Export)
                        {
                            lblNote.Text = Properties.Resources.sExportCopyFilesNote;
                            lblNote.Top = chkOverwrite.Top;
                            lblNoteImg.Top = lblNote.Top;
                        }
                        else
                        {
                            lblNote.Text = Properties.Resources.sImportCopyFilesNote;
                            lblNote.Top = _lblNoteTop + 10;
                            chkOverwrite.Top = _chkOverwriteTop + 15;
                            lblNoteImg.Top = lblNote.Top;
                        }
                    }
                    else
                    {
                        lblNote.Top = _lblNoteTop;
                        chkOverwrite.Top = _chkOverwriteTop;
                        lblNoteImg.Top = lblNote.Top;
                    }
                    // Overrides the enablement set earlier: at least one object box must be ticked
                    // before the copy can start.
                    buttonNext.Enabled = CheckCheckedObjects();
                }
            // The second note appears only when exporting into another project and is blanked in
            // every other case.
            lblFileLocationNote2.Text = (rbD2H.Checked && ExportOrImport == ExportOrImport.Export) ? Properties.Resources.sExportFileLocationNote2D2H : string.Empty;
        }

        /// <summary>
        /// ORs the Checked state of every mapped box; chkOverwrite does not count.
        /// </summary>
        private bool CheckCheckedObjects()
        {
            bool res = false;
            foreach (CheckBox chk in _checkBoxes.Keys)
            {
                res |= chk.Checked;
            }
            return res;
        }

        /// <summary>
        /// True on any page except the file location page; there the path must be non-empty. A path
        /// of spaces passes here, but CheckStep trims it first.
        /// </summary>
        private bool CheckFileName()
        {
            return tabWizard.SelectedTab != tabPageFileLocation || (this.tabWizard.SelectedTab == this.tabPageFileLocation && !string.IsNullOrEmpty(txtSelectFile.Text));
        }

        /// <summary>
        /// Validates only the file location page, in this order: trim, existence, path syntax, not
        /// a directory, existing parent folder, not the open project. The file must already exist
        /// for any import and for a D2H export; an XML export may create it. For example, exporting
        /// XML to C:\out\a.xml skips the existence test but still needs C:\out to exist.
        /// </summary>
        private bool CheckStep()
        {
            if (tabWizard.SelectedTab == this.tabPageFileLocation)
            {
                txtSelectFile.Text = txtSelectFile.Text.Trim();
                if (ExportOrImport == ExportOrImport.Import || rbD2H.Checked)
                    if (!File.Exists(txtSelectFile.Text))
                    {
                        MessageBox.Show(string.Format(Properties.Resources.sFileNotExists2, txtSelectFile.Text), Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                Exception error;
                if (!Util.IsWellFormedPath(txtSelectFile.Text, out error))
                {
                    MessageBox.Show(error.Message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (Directory.Exists(txtSelectFile.Text))
                {
                    MessageBox.Show(Properties.Resources.sExportImportDirectoryWarning, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                string selectedFile = Path.GetFullPath(txtSelectFile.Text);

                if (!Directory.Exists(Path.GetDirectoryName((selectedFile))))
                {
                    MessageBox.Show(Properties.Resources.sPathNotExists, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Case-insensitive comparison of full paths, so choosing the open project's own
                // file is refused in either direction.
                if (selectedFile.ToUpper() == Project.FileName.ToUpper())
                {
                    if (ExportOrImport == ExportOrImport.Export)
                        MessageBox.Show(Properties.Resources.sExportToSelf, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show(Properties.Resources.sImportFromSelf, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Matters only in D2H mode; XML paths always pass. The file must be accessible and not
        /// open in another running instance, which is then brought to the front. Its database must
        /// also upgrade successfully. The level returned by the upgrade is not used here.
        /// </summary>
        private bool CheckAccessFor(string fileName)
        {
            if (rbD2H.Checked)
            {
                if (!FilePermissions.CheckFileAccess(fileName))
                {
                    return false;
                }

                if (MainForm.AppWrapper.IpcConnectToOpenedProject(fileName))
                {
                    MessageBox.Show(this, Properties.Resources.sProjectEditedNowCannotWork,
                        Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    MainForm.AppWrapper.ActivateTheFirstInstance();
                    return false;
                }
                int Level = 0;
                if (!MainForm.UpgradeProjectDatabase(fileName, ref Level))
                {
                    return false;
                }
            }
            return true;
        }

        private void Chk_Click(object sender, EventArgs e)
        {
            this.buttonNext.Enabled = CheckCheckedObjects();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // After XML verification errors, Back skips the select objects page, whose boxes were
            // never filled, and returns to the file path.
            if (tabWizard.SelectedTab == this.tabPageFinish & _verifyingXmlError)
            {
                this.tabWizard.SelectedTab = this.tabPageFileLocation;
                this.InitButtonState();
                return;
            }
            if (this.tabWizard.SelectedIndex > 0)
            {
                this.tabWizard.SelectedIndex -= 1;
                this.InitButtonState();
            }
        }
        /// <summary>
        /// buttonNext_Click is also ButtonFinish_Click
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (!CheckStep())
                return;
            if (tabWizard.SelectedTab == tabPageFileLocation && !SetCheckBoxes())
                return;
            if (tabWizard.SelectedTab == tabPageSelectObjects)
            {
                DoExportImport();
            }
            if (this.tabWizard.SelectedIndex < TabPagesMaxIndex)
            {
                // Pending window messages are handled before the page switch, for example after
                // the copy and its wait cursor have finished.
                Application.DoEvents();
                this.tabWizard.SelectedIndex += 1;
                this.InitButtonState();
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            string filter;
            string defName;
            // defName comes from Const.Extensions and only seeds the file name box of the dialog.
            if (rbXML.Checked)
            {
                filter = Properties.Resources.sXmlFilesFilter;
                defName = Const.Extensions.XHTMLs;
            }
            else
            {
                filter = Properties.Resources.sD2HFilesFilter;
                defName = Const.Extensions.Projects;
            }
            // Only an XML export creates a new file, so only it uses a save dialog with an
            // overwrite prompt. The open dialog lets missing files through, and CheckStep reports
            // them later.
            if (ExportOrImport == ExportOrImport.Export && rbXML.Checked)
            {
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.CheckFileExists = false;
                    sfd.CheckPathExists = true;
                    sfd.OverwritePrompt = true;
                    sfd.FileName = defName;
                    sfd.Title = lblFileLocationTitle.Text;
                    sfd.Filter = filter;
                    sfd.InitialDirectory = Util.GetDefaultProjectsFolder(Project.FileName);
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        txtSelectFile.Text = sfd.FileName;
                    }
                }
            }
            else
            {
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.CheckFileExists = false;
                    ofd.CheckPathExists = true;
                    ofd.FileName = defName;
                    ofd.Title = lblFileLocationTitle.Text;
                    ofd.Filter = filter;
                    ofd.InitialDirectory = Util.GetDefaultProjectsFolder(Project.FileName);
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        txtSelectFile.Text = ofd.FileName;
                    }
                }
            }
        }

        private void txtSelectFile_TextChanged(object sender, EventArgs e)
        {
            buttonNext.Enabled = CheckFileName();
        }

        /// <summary>
        /// A path chosen for one format does not fit the other, so any mode change clears it; the
        /// TextChanged handler then disables Next on the file location page.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            txtSelectFile.Text = string.Empty;
        }

        /// <summary>
        /// Builds the grid on first use only; later calls just empty the table, so a second error
        /// list reuses the same grid.
        /// </summary>
        private void InitErrorGrid()
        {
            if (_grid != null)
            {
                _tblErrors.Rows.Clear();
                return;
            }
            _grid = new D2HErrorsGrid();
            _grid.AutoGenerateColumns = false;
            _grid.AllowEditing = false;
            _grid.AllowSorting = AllowSortingEnum.None;
            _grid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            _grid.Dock = DockStyle.Fill;
            _grid.FocusRect = FocusRectEnum.None;
            _grid.SelectionMode = SelectionModeEnum.ListBox;
            _grid.ShowSort = true;
            _grid.AutoResize = false;
            _grid.TabIndex = 1;
            _grid.ShowCellLabels = false;
            _grid.ExtendLastCol = true;
            _grid.UseCompatibleTextRendering = true;

            _grid.Styles.Normal.Trimming = StringTrimming.None;
            _grid.Styles.Normal.Margins.Bottom += 1;
            _grid.Styles.Normal.Margins.Top += 1;
            _grid.Styles.Normal.WordWrap = true;

            _grid.Styles.EmptyArea.Border.Style = BorderStyleEnum.None;

            _grid.Styles[CellStyleEnum.EmptyArea].BackColor =
                _grid.Styles[CellStyleEnum.Normal].BackColor = SystemColors.Window;

            _grid.Cols.Count = 0;
            // Zero height hides the fixed header row, leaving a caption-less list of messages.
            _grid.Rows[0].Height = 0;

            Column col = _grid.Cols.Add();
            col.Width = 200;
            col.Name = ErrorColumnName;
            col.Caption = string.Empty;
            col.TextAlign = TextAlignEnum.LeftCenter;
            col.AllowEditing = false;

            this.panErrors.Controls.Add(_grid);
            _grid.BringToFront();

            _tblErrors = new DataTable(ErrorTableName);
            _tblErrors.Columns.Add(ErrorColumnName, typeof(string));

            // The grid is bound to the table, so rows added to _tblErrors appear in the grid.
            _grid.DataSource = _tblErrors;
        }

        private void AddError(string error)
        {
            _grid.Redraw = false;

            DataRow row = _tblErrors.NewRow();
            // Computed before the row is added: the new record's grid row, offset by one for the
            // fixed header row. With 2 rows already in the table, the new error lands in grid row
            // 3.
            int irow = _tblErrors.Rows.Count + 1;
            row[ErrorColumnName] = error;
            _tblErrors.Rows.Add(row);

            // Rows wrap their text, so each one is sized to fit its message while redraw is off.
            _grid.AutoSizeRow(irow);

            _grid.Redraw = true;
        }

        /// <summary>
        /// Non-empty errors show the grid and an error summary and hide the success text; null or
        /// empty errors show the success message. Only the import direction has a separate wording
        /// for XML verification errors.
        /// </summary>
        private void FillErrorGrid(string[] errors)
        {
            if (errors != null && errors.Length > 0)
            {
                InitErrorGrid();
                foreach (string error in errors)
                {
                    AddError(error);
                }
                panErrors.Visible = true;
                lblResult.Visible = true;

                lblSuccess.Visible = false;
                lblSuccessImage.Visible = false;
                if (ExportOrImport == ExportOrImport.Export)
                {
                    lblResultsTitle.Text = Properties.Resources.sExportResultTitle;
                    lblResult.Text = string.Format(Properties.Resources.sExportResultError, txtSelectFile.Text);
                }
                else
                    if (_verifyingXmlError)
                    {
                        lblResultsTitle.Text = Properties.Resources.sImportVerifyTitle;
                        lblResult.Text = string.Format(Properties.Resources.sImportVerifyError, txtSelectFile.Text);
                    }
                    else
                    {
                        lblResultsTitle.Text = Properties.Resources.sImportResultTitle;
                        lblResult.Text = string.Format(Properties.Resources.sImportResultError, txtSelectFile.Text);
                    }
            }
            else
            {
                panErrors.Visible = false;
                lblResult.Visible = false;

                lblSuccess.Visible = true;
                lblSuccessImage.Visible = true;
                if (ExportOrImport == ExportOrImport.Export)
                {
                    lblResultsTitle.Text = Properties.Resources.sExportResultTitle;
                    lblSuccess.Text = string.Format(Properties.Resources.sExportResultSuccess, txtSelectFile.Text);
                }
                else
                {
                    lblResultsTitle.Text = Properties.Resources.sImportResultTitle;
                    lblSuccess.Text = string.Format(Properties.Resources.sImportResultSuccess, txtSelectFile.Text);
                }
            }
        }

        /// <summary>
        /// Runs the copy under a wait cursor on the main form, and that cursor stays up until the
        /// results page is filled.
        /// </summary>
        private void DoExportImport()
        {
            using (WaitCursor cur = new WaitCursor(MainForm, (ExportOrImport == ExportOrImport.Export) ? Properties.Resources.sExporting : Properties.Resources.sImporting))
            {

            ExportImportMode mode = rbD2H.Checked ? ExportImportMode.D2H : ExportImportMode.XML;
            string fileName = txtSelectFile.Text;
            // For example, Keywords and Styles ticked with Overwrite gives Keywords | Styles |
            // Overwrite.
            ExportImportCollections colls = ExportImportCollections.None;
            foreach (CheckBox chk in _checkBoxes.Keys)
            {
                colls |= chk.Checked ? _checkBoxes[chk] : ExportImportCollections.None;
            }
            colls |= chkOverwrite.Checked ? ExportImportCollections.Overwrite : ExportImportCollections.None;
            string[] errors = null;

            // D2H mode uses one call for both directions and passes the direction along; XML mode
            // calls the exporter or the importer.
            if (mode == ExportImportMode.D2H)
                D2HImporter.CopyProject(Project, fileName, colls, ExportOrImport, ref errors);
            else if (ExportOrImport == ExportOrImport.Export)
            {
                // The exporter's Mode is static state, so it is set to Normal before every XML
                // export.
                D2HExporter.Mode = ExportMode.Normal;
                D2HExporter.SettingsToXml(Project, fileName, colls, ref errors);
            }
            else
                D2HImporter.SettingsFromXml(Project, fileName, colls, string.Empty, ref errors);
            FillErrorGrid(errors);

            }
        }

        #endregion
    }
}
