/*
 * Runs a seven-page new-project wizard on a tab control whose headers are hidden, so pages change
 * only through Back and Next. Those buttons use GetNextStep and GetPreviousStep, and Next first
 * validates the current page through CheckStep. Page 1 keeps _projectName and _projectDirectory in
 * step with two text boxes, and FileName joins them with the project extension. Ticking the
 * import-settings box on page 2 makes Next skip to the initial-document page. Public properties
 * turn combo indexes, list selections and radio buttons into the choices the caller reads after
 * OK. Page 1 validation registers the path through the main form's IPC wrapper, and Back to page 1
 * or Cancel clears it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using SDK = C1.D2H;
using C1.Win.C1Ribbon;
using C1.Win.C1DynamicHelp;
using C1.Util;
using System.ComponentModel;
using C1.Win.C1FlexGrid;

namespace DocToHelpUI
{
    public partial class D2HNewProjectForm : Form
    {
        /// <summary>
        /// Index of the last page, the summary; the seven pages are 0 through 6. At this index Next
        /// reads Finish and creates the project folder instead of advancing.
        /// </summary>
        private const int TabPagesMaxIndex = 6;

        private static readonly string NextButtonNext = Properties.Resources.sNext;
        private static readonly string NextButtonFinish = Properties.Resources.sFinish;

        /// <summary>
        /// Supplied by the caller; it enables the Word radio button and picks the default initial
        /// document outside enterprise mode.
        /// </summary>
        private bool _isWordInstalled;
        /// <summary>
        /// Becomes true once the user edits the name or location, or picks a folder. Only then does
        /// page 1 validation ask before replacing an existing project file.
        /// </summary>
        private bool _textBoxStep1BrowseTextChanged = false;

        /// <summary>
        /// Project file name without extension; FileName appends the extension.
        /// </summary>
        private string _projectName;
        /// <summary>
        /// Folder that will hold the project file; by default its last segment equals _projectName.
        /// </summary>
        private string _projectDirectory;
        /// <summary>
        /// Count of built-in Word templates. Combo indexes at or above it are custom files or the
        /// trailing add-your-own entry.
        /// </summary>
        private int _templateCnt;
        private bool _showBackButton;

        #region Constructor
        public D2HNewProjectForm(bool isWordInstalled)
        {
            _isWordInstalled = isWordInstalled;

            // Must run before any control is touched below.
            InitializeComponent();

            // The radio buttons are bolded after the form font is set, so each new bold font
            // starts from the inherited default font.
            Font = C1.Util.UIUtils.GetDefaultFont();
            radioButtonStep6Empty.Font = new Font(radioButtonStep6Empty.Font, FontStyle.Bold);
            radioButtonStep6HTML.Font = new Font(radioButtonStep6HTML.Font, FontStyle.Bold);
            radioButtonStep6Import.Font = new Font(radioButtonStep6Import.Font, FontStyle.Bold);
            radioButtonStep6MSWord.Font = new Font(radioButtonStep6MSWord.Font, FontStyle.Bold);
            radioButtonStep6XHTML.Font = new Font(radioButtonStep6XHTML.Font, FontStyle.Bold);

            //Init images
            imageListTemplates.ImageSize = Properties.Resources.TMPLNOMARGIN.Size;
            //order is important! Template.Word.ImageIndex is the index of image in list
            imageListTemplates.Images.Add(Properties.Resources.TMPLNOMARGIN);
            imageListTemplates.Images.Add(Properties.Resources.TMPLNORM);
            imageListTemplates.Images.Add(Properties.Resources.TMPLSIDE);
            // These four images give indexes 0 to 3, matching Template.Word.ImageIndex NoMargins,
            // Normal, Side and Small. They must be loaded before InitWizard selects a template,
            // because that selection shows a picture from this list.
            imageListTemplates.Images.Add(Properties.Resources.TMPLSMLL);

            //Init VisibleChange handlers
            lvSummary.VisibleChanged += new EventHandler(lvSummary_VisibleChanged);
            // The summary list is rebuilt each time page 7 is shown, and the target list regains
            // item focus when page 5 is shown.
            listViewStep5Target.VisibleChanged += new EventHandler(listViewStep5Target_VisibleChanged);

            // Runs before the TextChanged handlers are attached, so filling in the default name
            // and location does not set _textBoxStep1BrowseTextChanged.
            InitWizard();

            //Init texts
            labelStep2Note1.Text = Properties.Resources.sCopyProjectDesc;
            labelStep4Note.Text = Properties.Resources.sDefaultSourceStyleSetsDesc;
            labelStep6Note.Text = Properties.Resources.sInitialDocumentDesc;
            lblDefaultLanguageDesc.Text = Properties.Resources.sSelectLanguageDesc;

            textBoxStep1Browse.TextChanged += new EventHandler(textBoxStep1Browse_TextChanged);
            textBoxStep1ProjectName.TextChanged += new EventHandler(textBoxStep1ProjectName_TextChanged);

            // The designer lists eight items, so this is 7: indexes 0 to 6 are built-in and the
            // last item is the add-your-own entry.
            _templateCnt = cmbTemplate.Items.Count - 1;
        }

        #endregion

        #region Public Overrides

        /// <summary>
        /// Example: directory C:\Projects\NewProject and name NewProject give
        /// C:\Projects\NewProject\NewProject plus the extension of Const.Extensions.Projects.
        /// ChangeExtension replaces any existing suffix, so a name like My.Proj becomes My plus
        /// that extension.
        /// </summary>
        public string FileName
        {
            get
            {
                string fileName = Path.Combine(_projectDirectory, _projectName);
                fileName = Path.ChangeExtension(fileName, Path.GetExtension(Const.Extensions.Projects));
                return fileName;
            }
        }

        /// <summary>
        /// Returns an empty string when the box is unticked; otherwise it returns the raw,
        /// untrimmed text.
        /// </summary>
        public string CopyFileName
        {
            get
            {
                if (checkBoxStep2CopyFile.Checked == false)
                {
                    return string.Empty;
                }
                else
                {
                    return textBoxStep2CopyFile.Text;
                }
            }
        }

        /// <summary>
        /// Index 0 maps to Max and 1 to Min. Anything above 1 is Custom, which covers inserted
        /// files and the add-your-own entry. An index of -1 falls through to Min.
        /// </summary>
        public CSSType CSSType
        {
            get
            {
                if (cmbStyleSheet.SelectedIndex > 1)
                    return CSSType.Custom;

                if (cmbStyleSheet.SelectedIndex == 0)
                    return CSSType.Max;

                return CSSType.Min;
            }
        }

        /// <summary>
        /// Text for the summary page; a custom sheet shows its full path.
        /// </summary>
        private string CSSTypeToString(CSSType type)
        {
            switch (type)
            {
                case CSSType.Max: return Properties.Resources.sCSSTypeMax;
                case CSSType.Min: return Properties.Resources.sCSSTypeMin;
                case CSSType.Custom: return GetSelectedFilename(cmbStyleSheet);
                default: return string.Empty;
            }
        }


        /// <summary>
        /// The custom check reads the combo's own selection rather than the argument. The summary
        /// passes cmbTemplate.SelectedIndex, so both agree there.
        /// </summary>
        private string TemplateToString(int template)
        {
            if (cmbTemplate.SelectedIndex >= _templateCnt)
            {
                return GetSelectedFilename(cmbTemplate);
            }

            switch (template)
            {            
                case Template.Word.Index.Normal8x11NoLeftIndent: return Properties.Resources.sNormal8x11NoLeftIndent;
                case Template.Word.Index.Normal8x11: return Properties.Resources.sNormal8x11;
                case Template.Word.Index.NormalA4: return Properties.Resources.sNormalA4;
                case Template.Word.Index.SideHead8x11: return Properties.Resources.sSideHead8x11;
                case Template.Word.Index.SideHeadA4: return Properties.Resources.sSideHeadA4;
                case Template.Word.Index.Small7x9CropMarked: return Properties.Resources.sSmall7x9CropMarked;
                case Template.Word.Index.Small17x22CropMarked: return Properties.Resources.sSmall17x22CropMarked;
                default: return string.Empty;

            }
        }
        

        /// <summary>
        /// Summary text for each initial-document choice; any unlisted value gives an empty string.
        /// </summary>
        private string InitialDocumentToString(InitialDocument type)
        {
            switch (type)
            {
                case InitialDocument.XHTML: return Properties.Resources.sInitDocXHTML;
                case InitialDocument.HTML: return Properties.Resources.sInitDocHTML;
                case InitialDocument.MSWord: return Properties.Resources.sInitDocWord;
                case InitialDocument.Import: return Properties.Resources.sInitImport;
                case InitialDocument.None: return Properties.Resources.sInitDocEmpty;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Gives a path only for a custom stylesheet; otherwise it gives null.
        /// </summary>
        public string DesignCSS
        {
            get
            {
                if (CSSType == CSSType.Custom)
                {
                    return GetSelectedFilename(cmbStyleSheet);
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// A built-in index maps to a Const.WordTemplates name, and any other index below
        /// _templateCnt, such as -1, gets NoMargin. Custom entries give the chosen file's full
        /// path.
        /// </summary>
        public string DesignTemplate
        {
            get
            {
                if (cmbTemplate.SelectedIndex >= _templateCnt)
                {
                    return GetSelectedFilename(cmbTemplate);
                }

                switch (cmbTemplate.SelectedIndex)
                {
                    case Template.Word.Index.Normal8x11NoLeftIndent: return Const.WordTemplates.NoMargin;
                    case Template.Word.Index.Normal8x11: return Const.WordTemplates.Normal;
                    case Template.Word.Index.NormalA4: return Const.WordTemplates.NormalA4;
                    case Template.Word.Index.SideHead8x11: return Const.WordTemplates.Side;
                    case Template.Word.Index.SideHeadA4: return Const.WordTemplates.SideA4;
                    case Template.Word.Index.Small17x22CropMarked: return Const.WordTemplates.Small;
                    case Template.Word.Index.Small7x9CropMarked: return Const.WordTemplates.SmallA4;
                    default: return Const.WordTemplates.NoMargin;
                }
            }
        }


        /// <summary>
        /// A custom sheet gives the same file as DesignCSS, and Min gives PrintShort. Max depends
        /// on the template combo: index 0 (no left indent) gives PrintNoMargin, and any other
        /// template gives PrintFull.
        /// </summary>
        public string ManualCSS
        {
            get
            {
                if (CSSType == CSSType.Custom)
                {
                    return GetSelectedFilename(cmbStyleSheet);
                }
                else if (CSSType == CSSType.Min)
                {
                    return Const.HTMLTemplates.PrintShort;
                }
                else
                {
                    if (cmbTemplate.SelectedIndex == 0)
                    {
                        return Const.HTMLTemplates.PrintNoMargin;
                    }
                    else
                    {
                        return Const.HTMLTemplates.PrintFull;
                    }
                }
            }
        }


        /// <summary>
        /// Same index mapping as DesignTemplate, but it returns the Print variants of the Word
        /// templates.
        /// </summary>
        public string ManualTemplate
        {
            get
            {
                if (cmbTemplate.SelectedIndex >= _templateCnt)
                {
                    return GetSelectedFilename(cmbTemplate);
                }

                switch (cmbTemplate.SelectedIndex)
                {
                    case Template.Word.Index.Normal8x11NoLeftIndent: return Const.WordTemplates.PrintNoMargin;
                    case Template.Word.Index.Normal8x11: return Const.WordTemplates.PrintNormal;
                    case Template.Word.Index.NormalA4: return Const.WordTemplates.PrintNormalA4;
                    case Template.Word.Index.SideHead8x11: return Const.WordTemplates.PrintSide;
                    case Template.Word.Index.SideHeadA4: return Const.WordTemplates.PrintSideA4;
                    case Template.Word.Index.Small17x22CropMarked: return Const.WordTemplates.PrintSmall;
                    case Template.Word.Index.Small7x9CropMarked: return Const.WordTemplates.PrintSmallA4;
                    default: return Const.WordTemplates.PrintNoMargin;
                }
            }
        }


        /// <summary>
        /// Reads the TargetType stored in the first selected item's Tag. The list is single-select
        /// and InitTargetList selects item 0, so a target is normally selected.
        /// </summary>
        public TargetType ActiveTargetType
        {
            get { return (TargetType)(listViewStep5Target.SelectedItems[0].Tag); }
        }


        /// <summary>
        /// Checked in this order; Empty, or no button checked, gives None.
        /// </summary>
        public InitialDocument InitialDocument
        {
            get
            {
                if (radioButtonStep6XHTML.Checked) return InitialDocument.XHTML;
                if (radioButtonStep6HTML.Checked) return InitialDocument.HTML;
                if (radioButtonStep6MSWord.Checked) return InitialDocument.MSWord;
                if (radioButtonStep6Import.Checked) return InitialDocument.Import;

                return InitialDocument.None;
            }
        }

        /// <summary>
        /// Gives null when nothing is selected, for example when no listed culture matched the
        /// system LCID.
        /// </summary>
        public System.Globalization.CultureInfo Language
        {
            get
            {
                System.Globalization.CultureInfo selected = null;
                if (cmbLanguage.SelectedItem != null)
                {
                    selected = ((LanguageWrapper)cmbLanguage.SelectedItem).CultureInfo;
                }
                return selected;
            }
        }

        /// <summary>
        /// Gets or sets whether the Back button shoul be visible even if this step is the first one.
        /// </summary>
        public bool ShowBackButton
        {
            get { return _showBackButton; }
            // Refreshes the Back button at once so the new value shows on the current page.
            set
            {
                _showBackButton = value;
                InitButtonState();
            }
        }
        #endregion Public Overrides

        #region Protected
        /// <summary>
        /// Sizes the target list so its client height equals the sum of its item heights, which
        /// leaves no empty rows. The single column then spans the full width.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            D2HMainForm.SetVisualStyle(this);

            //Fit the target list to its items
            int height = 0;
            Size targetSize = listViewStep5Target.ClientSize;
            foreach (ListViewItem item in listViewStep5Target.Items)
            {
                height += item.Bounds.Height;
            }
            targetSize.Height = height;
            listViewStep5Target.ClientSize = targetSize;
            columnTarget.Width = targetSize.Width;

            //Hide the tab headers
            if (tabWizard.ItemSize.Height > 0)
            {
                // Moves the tab control up by the header height so the flat-button headers sit
                // above the visible area. This replaces the fixed offset set in InitWizard.
                tabWizard.Top = -tabWizard.ItemSize.Height;
            }

            // Runs after InitWizard's non-enterprise shifts, so in that mode the initial-document
            // rows can move up twice.
            InitXHTMLMode();
            base.OnLoad(e);

            C1.Util.UIUtils.AdjustBrowseButtons(new Button[] { buttonStep1Browse, buttonStep2CopyFileBrowse },
                new Control[] { textBoxStep1Browse, textBoxStep2CopyFile });
        }

        /// <summary>
        /// Swallows Ctrl+Tab and Ctrl+Shift+Tab. Otherwise the tab control would switch pages
        /// without CheckStep and outside the step order.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.Tab) || keyData == (Keys.Shift | Keys.Control | Keys.Tab))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Page indexes; CheckStep uses only the first two, and Finish takes the value 6.
        /// </summary>
        enum WizardSteps
        {
            ProjectName = 0,
            CopyProject = 1,
            Language = 2,
            TemplateAndStyleSet = 3,
            DefaultTarget = 4,
            InitialDocument = 5,
            Finish
        }

        #endregion Protected

        #region Private
        private void InitWizard()
        {
            tabWizard.SelectedIndex = 0;
            // Starting offset; OnLoad overwrites it whenever the tab header height is positive.
            tabWizard.Top = -21;

            // Setting index 0 fires cmbTemplate_SelectedIndexChanged, which stores 0 in the Tag
            // and shows the no-margin picture.
            cmbTemplate.SelectedIndex = 0;
            cmbStyleSheet.SelectedIndex = 0;

            radioButtonStep6MSWord.Enabled = _isWordInstalled;
            labelStep6MSWord.Enabled = _isWordInstalled;

            InitProjectLocation();
            InitTargetList();
            InitButtonState();
            InitLanguageTab();

            // Outside enterprise mode the HTML row is hidden and lower rows move up by the
            // HTML-to-Word gap. With the designer values that gap is 199 - 151 = 48, so Import
            // moves from 244 to 196. The stylesheet block is hidden and the template block moves
            // up by 225 - 109 = 116, so cmbTemplate moves from 255 to 139.
            if (!D2HMainForm.IsEnterprise)
            {
                //Disable HTML-based stuff
                radioButtonStep6HTML.Visible = false;
                labelStep6HTML.Visible = false;
                int delta = radioButtonStep6HTML.Top - radioButtonStep6MSWord.Top;
                if (_isWordInstalled)
                {
                    radioButtonStep6MSWord.Checked = true;
                }
                else
                {
                    radioButtonStep6Empty.Checked = true;
                }
                radioButtonStep6Import.Top -= delta;
                radioButtonStep6Empty.Top -= delta;
                labelStep6Empty.Top -= delta;
                labelStep6Import.Top -= delta;
                lblStyleSheet.Visible = false;
                lblStyleSheetDescription.Visible = false;
                lblStyleSheetSeparator.Visible = false;
                cmbStyleSheet.Visible = false;
                pictureBoxStep4CSS.Visible = false;
                delta = lblTemplate.Top - lblStyleSheet.Top;
                lblTemplate.Top -= delta;
                lblTemplateDescription.Top -= delta;
                lblTemplateSeparator.Top -= delta;
                cmbTemplate.Top -= delta;
                pictureBoxStep4Template.Top -= delta;
                labelStep6Import.Text = Properties.Resources.sImportDescWordOnly;
            }
        }

        /// <summary>
        /// The default name is a folder name unique under the default projects folder. The
        /// directory is that folder plus the name, so the name sync in the TextChanged handlers
        /// starts out active.
        /// </summary>
        private void InitProjectLocation()
        {
            string projectPath = Util.GetDefaultProjectsFolder(null);
            _projectName = C1.Util.IO.IO.GetUniqueProjectFolderName(Properties.Resources.sNewProjectDefaultDirectory, projectPath);
            _projectDirectory = Path.Combine(projectPath, _projectName);

            textBoxStep1ProjectName.Text = _projectName;
            textBoxStep1Browse.Text = _projectDirectory;
        }

        /// <summary>
        /// Windows system default locale ID; a missing entry point is caught in InitLanguageTab.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int GetSystemDefaultLCID();

        private void InitLanguageTab()
        {
            int systemLCID;
            try
            {
                systemLCID = GetSystemDefaultLCID();
            }
            catch (EntryPointNotFoundException)
            {
                // No kernel32 (Mono on Linux): the system's culture; the invariant one (LANG=C) stands for
                // en-US, as on a Windows system nobody set.
                System.Globalization.CultureInfo system = System.Globalization.CultureInfo.InstalledUICulture;
                systemLCID = system.LCID == System.Globalization.CultureInfo.InvariantCulture.LCID ? 1033 : system.LCID;
            }
            // Only specific cultures with a non-empty name are listed. The combo is sorted, so
            // indexes follow display-name order.
            System.Globalization.CultureInfo[] allCultures = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures);
            cmbLanguage.Items.Clear();
            foreach (System.Globalization.CultureInfo one in allCultures)
            {
                if (!string.IsNullOrEmpty(one.Name))
                {
                    cmbLanguage.Items.Add(new LanguageWrapper(one));
                }
            }
            // Selects the culture whose LCID equals the system one. The loop does not stop at the
            // first hit, so when several cultures share an LCID the last one in sorted order wins,
            // and no match leaves nothing selected.
            for (int i = 0; i < cmbLanguage.Items.Count; i++)
            {
                if (((LanguageWrapper)cmbLanguage.Items[i]).CultureInfo.LCID == systemLCID)
                {
                    cmbLanguage.SelectedIndex = i;
                }
            }
        }

        private void InitButtonState()
        {
            // Back is disabled on page 1 unless ShowBackButton is set. Example: at index 6 Next
            // reads Finish, and at indexes 0 to 5 it reads Next.
            buttonBack.Enabled = tabWizard.SelectedIndex > 0 || ShowBackButton;
            buttonNext.Text = tabWizard.SelectedIndex < TabPagesMaxIndex ? NextButtonNext : NextButtonFinish;
        }


        private void InitTargetList()
        {
            // Each item uses the TargetType name as its image key in this list, and its Tag holds
            // the TargetType that ActiveTargetType reads back.
            listViewStep5Target.SmallImageList = D2HTarget.GetImageList();

            ListView.ListViewItemCollection items = listViewStep5Target.Items;

            items.Add(Const.PlatformNames.HTMLHelp, TargetType.HtmlHelp.ToString()).Tag = TargetType.HtmlHelp;
            items.Add(Const.PlatformNames.JavaHelp, TargetType.JavaHelp.ToString()).Tag = TargetType.JavaHelp;
            items.Add(Const.PlatformNames.MSHelp, TargetType.Help20.ToString()).Tag = TargetType.Help20;
            // The Help3 target appears only when the installation enables it, so item positions
            // are not fixed.
            if (C1.D2HGlobals.Installation.Help3Enabled)
            {
                items.Add(Const.PlatformNames.Help3, TargetType.Help3.ToString()).Tag = TargetType.Help3;
            }

            items.Add(Const.PlatformNames.HTML, TargetType.NetHelp.ToString()).Tag = TargetType.NetHelp;
            items.Add(Const.PlatformNames.Manual, TargetType.Manual.ToString()).Tag = TargetType.Manual;
            items.Add(Const.PlatformNames.WinHelp, TargetType.WinHelp.ToString()).Tag = TargetType.WinHelp;

            // Preselects the first item, HTML Help, which the summary and ActiveTargetType rely
            // on.
            items[0].Selected = true;
        }

        /// <summary>
        /// Maps seven combo positions onto four pictures. Example: SideHeadA4 (4) maps to Side (2),
        /// and Normal8x11 (1), NormalA4 (2) or a custom file (7 or more) keeps the default 1.
        /// </summary>
        private void InitTemplatePicture(int index)
        {
            const int Default = 1;

            int imageIndex = Default;

            if (index == Template.Word.Index.Normal8x11NoLeftIndent)
            {
                imageIndex = Template.Word.ImageIndex.NoMargins;
            }
            else if (index == Template.Word.Index.SideHead8x11 || index == Template.Word.Index.SideHeadA4)
            {
                imageIndex = Template.Word.ImageIndex.Side;
            }
            else if (index == Template.Word.Index.Small17x22CropMarked || index == Template.Word.Index.Small7x9CropMarked)
            {
                imageIndex = Template.Word.ImageIndex.Small;
            }

            pictureBoxStep4Template.Image = imageListTemplates.Images[imageIndex];
        }


        /// <summary>
        /// Only in InPlace mode does this hide the XHTML row and move every lower row up. With the
        /// designer values it moves them by 151 - 105 = 46.
        /// </summary>
        private void InitXHTMLMode()
        {
            if (XHTMLSupport.Mode != XHTMLMode.InPlace)
            {
                return;
            }

            //remove XHTML
            radioButtonStep6XHTML.Visible = false;
            labelStep6XHTML.Visible = false;

            // XHTML is the designer's default choice, so in enterprise mode HTML takes its place.
            // Outside enterprise mode, InitWizard has already checked Word or Empty.
            if (D2HMainForm.IsEnterprise)
            {
                radioButtonStep6HTML.Checked = true;
            }

            int delta = radioButtonStep6MSWord.Top - radioButtonStep6XHTML.Top;
            radioButtonStep6HTML.Top -= delta;
            radioButtonStep6MSWord.Top -= delta;
            radioButtonStep6Empty.Top -= delta;
            radioButtonStep6Import.Top -= delta;
            labelStep6Import.Top -= delta;
            labelStep6Empty.Top -= delta;
            labelStep6HTML.Top -= delta;
            labelStep6MSWord.Top -= delta;
        }

        /// <summary>
        /// When settings are copied from another project, Next jumps from page 2 straight to the
        /// initial-document page, skipping language, styles and target. Page 6 has no successor
        /// because Next finishes there.
        /// </summary>
        private int GetNextStep(int step)
        {
            switch (step)
            {
                case 0: return 1;
                case 1: if (checkBoxStep2CopyFile.Checked) return 5; else return 2;
                case 2: return 3;
                case 3: return 4;
                case 4: return 5;
                default: return 6;
            }
        }

        /// <summary>
        /// Mirrors GetNextStep: with copying on, Back from the initial-document page returns to
        /// page 2.
        /// </summary>
        private int GetPreviousStep(int step)
        {
            switch (step)
            {
                case 6: return 5;
                case 5: if (checkBoxStep2CopyFile.Checked) return 1; else return 4;
                case 4: return 3;
                case 3: return 2;
                case 2: return 1;
                default: return 0;
            }
        }

        /// <summary>
        /// Only the name page and the copy page validate anything; every other page passes.
        /// </summary>
        private bool CheckStep(int step)
        {
            Exception exception;
            string directory;
            string pathToCheck;
            string fileName;
            string projectFileName;

            switch (step)
            {
                case (int)WizardSteps.ProjectName:
                    //Check project directory
                    string directoryName = textBoxStep1Browse.Text.Trim();
                    if (!Util.IsWellFormedPath(directoryName, true, out directory, out exception))
                    {
                        MessageBox.Show(this, exception.Message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // Rejects a location that names an existing file rather than a folder.
                    if (File.Exists(directoryName))
                    {
                        MessageBox.Show(this, String.Format(Properties.Resources.sFileInsteadDir, directoryName), Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    //Check project file name
                    if (!Util.IsWellFormedFileName(textBoxStep1ProjectName.Text.Trim(), false, false, out exception))
                    {
                        MessageBox.Show(this, exception.Message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // Checks the combined project path, which can fail even when its folder and
                    // name pass on their own.
                    if (!Util.IsWellFormedPath(FileName, out exception))
                    {
                        MessageBox.Show(this, exception.Message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    projectFileName = FileName;

                    //Check path
                    fileName = Path.GetDirectoryName(FileName);
                    pathToCheck = string.Empty;
                    while (string.IsNullOrEmpty(fileName) == false && SDK.FilePermissions.CheckFileAccess(fileName, true) && !Directory.Exists(fileName))
                    {
                        fileName = Path.GetDirectoryName(pathToCheck = fileName);
                    }

                    if (string.IsNullOrEmpty(fileName))
                    {
                        MessageBox.Show(this, string.Format(Properties.Resources.sPathNotExistsOrDeviceNotReady, pathToCheck), Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // The nearest existing ancestor must pass the access check; failing returns
                    // false with no message here.
                    if (SDK.FilePermissions.CheckFileAccess(fileName) == false)
                    {
                        return false;
                    }


                    // If another instance already has this project file open, the user is told,
                    // that instance is brought forward, and the wizard stays on page 1.
                    D2HMainForm form = D2HMainForm.FindMainForm();
                    if (form.AppWrapper.IpcConnectToOpenedProject(projectFileName))
                    {
                        MessageBox.Show(this, Properties.Resources.sProjectEditedNow, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        form.AppWrapper.ActivateTheFirstInstance();
                        return false;
                    }

                    //Check filename
                    if (_textBoxStep1BrowseTextChanged && File.Exists(projectFileName))
                    {
                        if (MessageBox.Show(string.Format(Properties.Resources.sReplaceFile, projectFileName),
                            Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Returns the CheckFileName result directly, without the IPC
                            // registration made on the path below.
                            return CheckFileName(projectFileName);

                        }
                        else
                        {
                            return false;
                        }
                    }

                    bool result = CheckFileName(projectFileName);
                    if (result)
                    {
                        // Registers this path as the new project being created. Back to page 1 or
                        // Cancel clears it again.
                        D2HMainForm.FindMainForm().AppWrapper.IpcRegisterServer(projectFileName, IpcConst.IpcRegisterServerType.NewProject);
                    }
                    return result;

                case (int)WizardSteps.CopyProject:
                    // The version that UpgradeProjectDatabase writes back is not used by this
                    // form.
                    int version = 0;
                    D2HMainForm mainForm = D2HMainForm.FindMainForm();
                    // An unticked box passes. Otherwise the checks short-circuit in order: file
                    // checks, access check, then the database upgrade of the source project.
                    return (checkBoxStep2CopyFile.Checked == false ||
                        (CheckCopyFileName(textBoxStep2CopyFile.Text) && SDK.FilePermissions.CheckFileAccess(textBoxStep2CopyFile.Text) &&
                        mainForm.UpgradeProjectDatabase(textBoxStep2CopyFile.Text, ref version)));
                default:
                    return true;
            }

        }

        /// <summary>
        /// Requires a rooted path. An existing file must open for exclusive write, proving it can
        /// be replaced; because the file exists, OpenOrCreate leaves its content unchanged, and the
        /// stream is closed at once.
        /// </summary>
        private bool CheckFileName(string fileName)
        {
            if (!Path.IsPathRooted(fileName))
            {
                MessageBox.Show(this, Properties.Resources.sSpecifyFullPath, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            FileStream fs = null;
            string e = "";

            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    fs = File.Open(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
                }
                catch (Exception exc)
                {
                    e = exc.Message;
                    fs = null;
                }

                if (fs != null)
                {
                    fs.Close();
                }
                else
                {
                    MessageBox.Show(this, String.Format(Properties.Resources.sProjectCannotBeCreated, e), Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Warns when the full path holds a backslash followed by a dot, such as C:\.work\p;
            // answering Yes still accepts it.
            if (Path.GetFullPath(fileName).IndexOf("\\.") < 0 || MessageBox.Show(this, Properties.Resources.sDotInDirectoryName, Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Trims only its local copy, then rejects an empty name, a missing file, or the new
        /// project's own path. A readable open proves access.
        /// </summary>
        private bool CheckCopyFileName(string fileName)
        {
            fileName = fileName.Trim();
            if (fileName == string.Empty)
            {
                MessageBox.Show(Properties.Resources.sProjectNameEmpty, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!File.Exists(fileName))
            {
                MessageBox.Show(String.Format(Properties.Resources.sFileNotExists2, fileName), Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Case-insensitive, so C:\A\P and c:\a\p count as the same file.
            if (Path.GetFullPath(fileName).ToUpper() == FileName.ToUpper())
            {
                MessageBox.Show(Properties.Resources.sCopyFromNewProjectError, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }


            FileStream fs = null;
            try
            {
                fs = File.OpenRead(fileName);
            }
            catch
            {
                MessageBox.Show(Properties.Resources.sCannotOpenFile, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            fs.Close();
            return true;
        }

        /// <summary>
        /// The start folder comes from Util for the new project's FileName. fileName changes only
        /// when the dialog returns OK.
        /// </summary>
        private bool BrowseCopyProject(ref string fileName)
        {
            string initialDir = Util.GetDefaultProjectsFolder(FileName);

            using (OpenFileDialog oDlg = new OpenFileDialog())
            {
                oDlg.CheckFileExists = true;
                oDlg.CheckPathExists = true;
                oDlg.InitialDirectory = initialDir;
                oDlg.Title = Const.LocalizedValues.CopyProjectTitle;
                oDlg.Filter = Const.LocalizedValues.ProjectFilter;

                if (oDlg.ShowDialog() == DialogResult.OK)
                {
                    fileName = oDlg.FileName;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Width of the widest property name in the summary's font; the caller adds 4 to size the
        /// first column.
        /// </summary>
        private int GetSummaryNamesWidth()
        {
            int width = 0;
            foreach (ListViewItem item in lvSummary.Items)
            {
                Size iSize = TextRenderer.MeasureText(item.Text, lvSummary.Font);
                if (iSize.Width > width)
                {
                    width = iSize.Width;
                }
            }
            return width;
        }

        /// <summary>
        /// A FileWrapper gives its full path. Any other item, a built-in name or the add-your-own
        /// entry, gives its display text.
        /// </summary>
        private string GetSelectedFilename(ComboBox comboBox)
        {
            FileWrapper wrapper = comboBox.SelectedItem as FileWrapper;
            if (wrapper != null)
            {
                return wrapper.Filename;
            }
            else
            {
                return comboBox.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Does nothing when no main form is found.
        /// </summary>
        private void ShowTopic(string topicUrl)
        {
            D2HMainForm form = D2HMainForm.FindMainForm();
            if (form != null)
            {
                form._helpPanel.c1DynamicHelp1.ShowExternalHelp(HelpTab.Index, topicUrl);
            }
        }

        #endregion //Private 

        #region Private Class
        /// <summary>
        /// Two separate index spaces: combo positions 0 to 6 for the built-in templates, and the
        /// four preview images.
        /// </summary>
        private class Template
        {
            internal class Word
            {
                internal class ImageIndex
                {
                    internal const int NoMargins = 0;
                    internal const int Normal = 1;
                    internal const int Side = 2;
                    internal const int Small = 3;
                }

                internal class Index
                {
                    internal const int Normal8x11NoLeftIndent = 0;
                    internal const int Normal8x11 = 1;
                    internal const int NormalA4 = 2;
                    internal const int SideHead8x11 = 3;
                    internal const int SideHeadA4 = 4;
                    internal const int Small7x9CropMarked = 5;
                    internal const int Small17x22CropMarked = 6;
                }
            }
        }

        /// <summary>
        /// The combo displays only the file name while keeping the full path for the properties.
        /// </summary>
        private class FileWrapper
        {
            private string _filename;

            public FileWrapper(string filename)
            {
                _filename = filename;
            }

            public string Filename
            {
                get { return _filename; }
            }

            public override string ToString()
            {
                return Path.GetFileName(_filename);
            }
        }

        /// <summary>
        /// Shows a culture's display name in the sorted combo while keeping the CultureInfo for
        /// Language.
        /// </summary>
        private class LanguageWrapper
        {
            System.Globalization.CultureInfo _cultureInfo;
            public LanguageWrapper(System.Globalization.CultureInfo cultureInfo)
            {
                _cultureInfo = cultureInfo;
            }

            public System.Globalization.CultureInfo CultureInfo
            {
                get { return _cultureInfo; }
            }

            public override string ToString()
            {
                return _cultureInfo.DisplayName;
            }
        }
        #endregion Private Class

        #region Private Handlers
        /// <summary>
        /// Shared by both combos. Each combo's Tag holds its last accepted index, so cancelling the
        /// file dialog restores that index.
        /// </summary>
        private void cmbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox sourceComboBox = sender as ComboBox;
            if (sourceComboBox == null)
            {
                return;
            }

            int previousSelectedIndex = (sourceComboBox.Tag is int) ? (int)sourceComboBox.Tag : 0;

            bool isTemplateCmb = (sourceComboBox == cmbTemplate);

            int selectedIndex = sourceComboBox.SelectedIndex;
            // The last item is the add-your-own entry. Example: picking index 7 in the template
            // combo opens the dialog; on OK a file is inserted at 7 and add-your-own moves to 8.
            // The nested event stores 7, and this call then stores 7 again.
            if (selectedIndex == sourceComboBox.Items.Count - 1)
            {
                if (!SelectCustomStyleSet(sourceComboBox, !isTemplateCmb))
                {
                    sourceComboBox.SelectedIndex = previousSelectedIndex;
                    return;
                }
            }

            sourceComboBox.Tag = selectedIndex;
            if (isTemplateCmb)
            {
                InitTemplatePicture(selectedIndex);
            }
        }

        /// <summary>
        /// Inserts the chosen file just before the add-your-own entry and selects it, which fires
        /// the change handler again. Stylesheets start in the nearest existing folder of the
        /// project directory; templates start in the Word templates folder.
        /// </summary>
        private bool SelectCustomStyleSet(ComboBox comboBox, bool isStyleSheet)
        {
            using (OpenFileDialog form = new OpenFileDialog())
            {
                form.Filter = isStyleSheet ? Properties.Resources.sFilterStyleSheet : Properties.Resources.sFilterTemplate;
                form.Multiselect = false;
                form.InitialDirectory = isStyleSheet ? C1.Util.IO.IO.GetExistingFolder(_projectDirectory) : Const.Paths.MSWordTemplates;

                if (form.ShowDialog() == DialogResult.OK)
                {
                    FileWrapper fileWrapper = new FileWrapper(form.FileName);
                    comboBox.Items.Insert(comboBox.Items.Count - 1, fileWrapper);
                    comboBox.SelectedIndex = comboBox.Items.Count - 2;
                    return true;
                }
            }
            return false;
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // On page 1, which the button can reach only when ShowBackButton is set, the form
            // closes with DialogResult.No rather than Cancel.
            if (tabWizard.SelectedIndex > 0)
            {
                tabWizard.SelectedIndex = GetPreviousStep(tabWizard.SelectedIndex);
                InitButtonState();
                // Back on page 1 the registration is cleared, because validating page 1 registers
                // the path again.
                if (tabWizard.SelectedIndex == 0)
                {
                    //going back to Step 1, need to reset the registered project file path
                    D2HMainForm form = D2HMainForm.FindMainForm();
                    form.AppWrapper.IpcRegisterServer(null, IpcConst.IpcRegisterServerType.NewProject);
                }
            }
            else
            {
                DialogResult = DialogResult.No; Close();
            }
        }


        /// <summary>
        /// The current page must validate before moving. On the last page the drive root must
        /// exist; the project folder is created if needed and the dialog closes with OK.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (CheckStep(tabWizard.SelectedIndex) == false) return;

            if (tabWizard.SelectedIndex < TabPagesMaxIndex)
            {
                tabWizard.SelectedIndex = GetNextStep(tabWizard.SelectedIndex);
                InitButtonState();
            }
            else
            {
                //Check if the directory is exists
                string projectDir = Path.GetDirectoryName(FileName);
                // Example: project folder D:\Docs\New gives root D:\.
                string rootDir = Path.GetPathRoot(projectDir);
                if (!System.IO.Directory.Exists(rootDir))
                {
                    MessageBox.Show(Properties.Resources.sPathNotExists, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!System.IO.Directory.Exists(projectDir))
                {
                    System.IO.Directory.CreateDirectory(projectDir);
                }

                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel and makes it the form's CancelButton.
        /// This handler only clears the IPC registration.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            D2HMainForm form = D2HMainForm.FindMainForm();
            form.AppWrapper.IpcRegisterServer(null, IpcConst.IpcRegisterServerType.NewProject);
        }

        private void buttonStep1Browse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog oDlg = new FolderBrowserDialog())
            {
                oDlg.ShowNewFolderButton = true;
                oDlg.SelectedPath = C1.Util.IO.IO.GetExistingFolder(_projectDirectory);

                if (oDlg.ShowDialog() == DialogResult.OK)
                {
                    //project name is the last part of the directory path
                    if (string.Compare(Path.GetFileName(_projectDirectory), _projectName, true) == 0)
                    {
                        textBoxStep1Browse.Text = Path.Combine(oDlg.SelectedPath, _projectName);
                    }
                    else
                    {
                        textBoxStep1Browse.Text = oDlg.SelectedPath;
                    }

                    // A folder picked here is user-chosen, so the flag is set and the replace
                    // prompt applies to it.
                    _textBoxStep1BrowseTextChanged = true;
                }
            }
        }

        private void buttonStep2CopyFileBrowse_Click(object sender, EventArgs e)
        {
            string fileName = "";
            if (BrowseCopyProject(ref fileName))
            {
                textBoxStep2CopyFile.Text = fileName;
            }
        }

        private void checkBoxStep2CopyFile_CheckedChanged(object sender, EventArgs e)
        {
            textBoxStep2CopyFile.Enabled = checkBoxStep2CopyFile.Checked;
            buttonStep2CopyFileBrowse.Enabled = checkBoxStep2CopyFile.Checked;
        }

        /// <summary>
        /// Only well-formed text updates _projectDirectory; malformed text keeps the last good
        /// value, and CheckStep validates the box text itself.
        /// </summary>
        private void textBoxStep1Browse_TextChanged(object sender, EventArgs e)
        {
            Exception exception;
            string directory;

            if (!Util.IsWellFormedPath(this.textBoxStep1Browse.Text, true, out directory, out exception))
            {
                return;
            }

            this._textBoxStep1BrowseTextChanged = true;
            _projectDirectory = textBoxStep1Browse.Text;
        }

        private void textBoxStep1ProjectName_TextChanged(object sender, EventArgs e)
        {
            Exception exception;
            if (!Util.IsWellFormedFileName(this.textBoxStep1ProjectName.Text, out exception))
            {
                return;
            }

            //project name is the last part of the directory path
            if (string.Compare(Path.GetFileName(_projectDirectory), _projectName, true) == 0)
            {
                textBoxStep1Browse.Text = Path.Combine(Path.GetDirectoryName(_projectDirectory),textBoxStep1ProjectName.Text);
            }

            this._textBoxStep1BrowseTextChanged = true;
            _projectName = textBoxStep1ProjectName.Text;
        }

        /// <summary>
        /// Rows: project file, then either the copy source or stylesheet, template and target, then
        /// the initial document. The value column fills the width left after the name column.
        /// </summary>
        private void lvSummary_VisibleChanged(object sender, EventArgs e)
        {
            if (lvSummary.Visible == false) return;

            ListView.ListViewItemCollection items = lvSummary.Items;
            items.Clear();

            ListViewItem item = new ListViewItem(Properties.Resources.sNewProjectFileName);
            item.SubItems.Add(FileName);
            items.Add(item);

            if (checkBoxStep2CopyFile.Checked == true)
            {
                item = new ListViewItem(Properties.Resources.sNewProjectCopyFrom);
                item.SubItems.Add(CopyFileName);
                items.Add(item);
            }
            else
            {
                item = new ListViewItem(Properties.Resources.sNewProjectCSSType);
                item.SubItems.Add(CSSTypeToString(CSSType));
                items.Add(item);

                item = new ListViewItem(Properties.Resources.sNewProjectTemplate);
                item.SubItems.Add(TemplateToString(cmbTemplate.SelectedIndex));
                items.Add(item);

                item = new ListViewItem(Properties.Resources.sNewProjectTarget);
                item.SubItems.Add(listViewStep5Target.SelectedItems[0].Text);
                items.Add(item);
            }

            item = new ListViewItem(Properties.Resources.sNewProjectDocument);
            item.SubItems.Add(InitialDocumentToString(InitialDocument));
            items.Add(item);

            lvSummary.Columns[0].Width = GetSummaryNamesWidth() + 4;
            lvSummary.Columns[1].Width = lvSummary.ClientSize.Width - lvSummary.Columns[0].Width;
       }

        private void listViewStep5Target_VisibleChanged(object sender, EventArgs e)
        {
            if (listViewStep5Target.SelectedItems.Count > 0)
            {
                // Marks the selected target as focused each time page 5 is shown.
                listViewStep5Target.SelectedItems[0].Focused = true;
            }
        }

        private void llAboutStyles_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the styles topic in the main form's help panel.
            ShowTopic(@"WordDocuments/guidetotemplatesandstyles.htm");
        }

        private void llAboutTargets_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the targets topic in the main form's help panel.
            ShowTopic(@"WordDocuments/doctohelpoutputsanddeliverables.htm");
        }


        protected override void Dispose(bool disposing)
        {
            // components holds the template ImageList created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Private Handlers
    }
}
