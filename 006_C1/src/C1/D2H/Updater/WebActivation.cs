/*
 * Holds the localized message text and resource lookup used by license activation. It also builds
 * a browsable preview of a help theme in a temporary folder, and wires groups of Windows Forms
 * controls so their enabled states follow one another. ThemePreview copies theme, shared and
 * preview files into a fresh temp folder, runs each template through ThemeEval, and merges the
 * frameset parts; callers use Init, then GeneratePreview, open GetMainPage, and finally call
 * Close. The panel classes keep only control references: each hooks control events in its
 * constructor or Add methods and recomputes Enabled flags from the editor form's navigator
 * position, platform and checkbox states. ThemePanels maps tab pages to panels so the editor can
 * refresh the panel behind a given tab.
 */
using System;


using System.Reflection;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using C1.Util;
using C1.Util.Localization;
using System.Security;


namespace C1.D2H.Updater
{
    #region ActivationConstants
    #region ActivationConst class
    /// <summary>
    /// Static strings, each translated through C1Localizer once when the class is first used;
    /// entries containing {0} or {1} are format patterns to be filled with string.Format.
    /// </summary>
    class ActivationConst
    {
        #region Form Labels Strings & Caption
        public static string ActivationCode = C1Localizer.GetString("Activation Code");

        public static string AuthenticationNumber = C1Localizer.GetString("Authentication Number");
		
        /// <summary>
        /// {0} takes the day count; DayRemaining is the singular wording and NoDaysRemaining the
        /// wording used when no trial days are left.
        /// </summary>
        public static string DaysRemaining = C1Localizer.GetString("Try Doc-To-Help ({0} days remaining)");
        public static string DayRemaining = C1Localizer.GetString("Try Doc-To-Help ({0} day remaining)");
        public static string NoDaysRemaining = C1Localizer.GetString("Try Doc-To-Help (trial period expired)");
        public static string NoDaysBecauseDeactivated = C1Localizer.GetString("Try Doc-To-Help (trial unavailable, license was deactivated)");
        public static string NoDaysRemainingText = C1Localizer.GetString("When your 30-days trial expires, you will need to enter a serial number to continue using it.");
        public static string MessageBoxCaption = C1Localizer.GetString("VelteNor Doc-To-Help"); 
        #endregion
 
        #region Messages Text And Caption
        //Messages
        public static string ActivationSuccess = C1Localizer.GetString("Your Doc-To-Help license is now activated.");
		public static string DeactivationSuccess = C1Localizer.GetString("Doc-To-Help copy successfully deactivated. Doc-To-Help will now close.");

        //errors---
        public static string ProductKeyAlreadyActivated = C1Localizer.GetString("This serial number is already activated.");
        public static string ProductKeyAlreadyDeactivated = C1Localizer.GetString("This serial number is already deactivated.");
        /// <summary>
        /// In the error and server-error patterns, {0} takes the error code.
        /// </summary>
        public static string ErrorInActivation = C1Localizer.GetString("Error in activation. Error code: {0}");
        public static string ErrorInDeactivation = C1Localizer.GetString("Error in deactivation. Error code: {0}");
        public static string ServerErrorInActivation = C1Localizer.GetString("Server is not responding. Try again later.\r\nError code: {0}");
        public static string ServerErrorInDeactivation = C1Localizer.GetString("Server is not responding.\r\nError code: {0}");
        public static string BadProductKey = C1Localizer.GetString("Invalid serial number.");
        public static string BadActivationCode = C1Localizer.GetString("Invalid activation code.");
        public static string ActivateEnterpriseConfirmation = C1Localizer.GetString("This will activate your Doc-To-Help Enterprise license. Do you want to proceed?");
        public static string ActivateForWordConfirmation = C1Localizer.GetString("This will activate your Doc-To-Help for Word license. Do you want to proceed?");
        public static string DeactivateConfirmation = C1Localizer.GetString("Are you sure you want to deactivate Doc-To-Help on this computer?");
        public static string NoInternetConnection = C1Localizer.GetString("No Internet connection detected.");
        public static string BadProductKeyForPhone = C1Localizer.GetString("Invalid serial number. Please enter your serial number before choosing manual activation.");
        public static string D2H2005SerialNumberEntering = C1Localizer.GetString("The serial number you are entering is a Doc-To-Help 2005 serial number.\r\nIf you want to use a Doc-To-Help 2005 serial number, you need to install Doc-To-Help 2005 first and then install this Doc-To-Help version.");
        public static string D2H2005SerialNumberEntered = C1Localizer.GetString("This is a Doc-To-Help 2005 serial number.\r\nIf you want to use a Doc-To-Help 2005 serial number, you need to install Doc-To-Help 2005 first and then install this Doc-To-Help version.");
        public static string labelTrialTextNoActivation = C1Localizer.GetString("If you do not have a serial number, you can try Doc-To-Help for 30 days. When your free 30-day trial period expires, you will need to enter a serial number to continue using it.");
        #endregion

        #region Deactivation Messages And Strings
        //Deactivation Messages
        public static string ConfirmPhoneDeactivation = C1Localizer.GetString("You can try again later or you can deactivate over the phone.\r\nIf you choose to deactivate over the phone, Doc-To-Help will be deactivated now (will not run after that) and you can call Customer Service later to obtain the right to use the serial number on another machine.\r\n\r\nDo you want to deactivate over the phone?");
        public static string ReconfirmPhoneDeactivation = C1Localizer.GetString("You chose to deactivate over the phone.\r\nDoc-To-Help will be deactivated now (will not run after that) and you can call Customer Service later to obtain the right to use the serial number on another machine.\r\n\r\nAre you sure you want to proceed?");
        public static string RereconfirmPhoneDeactivation = C1Localizer.GetString("Doc-To-Help will now be deactivated (it will not run after that) and a text file \"Deactivating Doc-To-Help Serial Number\" will be saved on your Desktop containing the authorization number that Customer Service will need to give you the right to use the serial number on another machine.\r\nMake sure you save and keep that text file.");
		/// <summary>
		/// {0} takes the serial number and {1} the authentication number, in that order.
		/// </summary>
		public static string DeactivationFileText = C1Localizer.GetString("To deactivate a Doc-To-Help serial number over the phone,\r\nсall Customer Service at 555.010.0100 (U.S and Canada) or 555.010.0199 (International) 9:00 a.m. to 5:00 p.m. EST Monday through Friday\r\nand read the following serial number and authentication number to the Customer Service representative:\r\n\r\nSerial Number:{0}\r\nAuthentication Number:{1}");
        public static string D2HInfoObtained = C1Localizer.GetString("Doc-To-Help info obtained by pressing CTRL-ALT-SHIFT-D");
        #endregion

        #region URLs, File names and Registry value names
        // URLs:
        public static string URLBuyOnline = "http://www.vendor.example/store";
        public static string URLActivationHelp = "http://www.vendor.example/activation";
        public static string URLRegister = "http://www.vendor.example/register";
        public static string URLActivationEmail = "mailto:activate@vendor.example";
        public static string URLActivationWebSite = "http://www.vendor.example/activate";

        // Desktop file name
        public static string DesktopFileName = "Completing Doc-To-Help Deactivation.htm";

		// registry value names
        public static string RegValueSerialNumber = "DeactivateSerialNumber";
        public static string RegValueAuthenticationNumber = "DeactivateAuthenticationNumber";
        public static string RegValueLastSerialNumber = "serialnumber";
        public static string RegValueTrial = "Trial";
        #endregion

        #region HTML messages
        // Deactivation URL (HTML)
		public static readonly string DeactivationHTML = Resource.GetString("DeactivationHTML");
        #endregion
    }
    #endregion

    #region Resource class
    /// <summary>
    /// Access the resources in the satellite assembly.
    /// If the assembly was not found then just go to the Neutral culture.
    /// </summary>
    internal sealed class Resource
    {
        #region *** resource manager
        /// <summary>
        /// Null until Manager first runs, then reused for every later lookup.
        /// </summary>
        private static System.Resources.ResourceManager _rs;
        /// <summary>
        /// Locate and create a resource manager for the resx.
        /// </summary>
        private static System.Resources.ResourceManager GetResources()
        {
            // Base name of the embedded resx, searched in the assembly running this code; if it
            // does not match an embedded resource, lookups throw and GetString falls back to
            // empty.
            string nameSpace = "C1.D2H.Gui.WebActivation.WebActivation";
            return new System.Resources.ResourceManager(nameSpace, Assembly.GetExecutingAssembly());
        }
        
        public static System.Resources.ResourceManager Manager
        {
            get
            {
                // Lazy creation: the manager is built on the first access and the same instance is
                // returned afterwards.
                if (_rs == null)
                {
                    _rs = GetResources();
                }
                return _rs;
            }
        }

        public static string GetString(string name)
        {
            // Any exception, such as resources missing for the base name, is swallowed and yields
            // an empty string, so callers get text, null for an unknown name, or empty, but never
            // an error.
            try
            {
                return Manager.GetString(name);
            }
            catch
            { }
            return string.Empty;
        }
        #endregion
    }
    #endregion

    #endregion
}
namespace C1.D2H.Gui.Themes
{
    #region ThemePreview class
    /// <summary>
    /// Each instance owns one temporary folder. Init must run before GeneratePreview, because it
    /// creates _themeEval and resets _tempFolder to empty, which makes the first CreateTempFolder
    /// allocate a new folder.
    /// </summary>
    public class ThemePreview
    {
        ThemeEval _themeEval;
        string _tempFolder;
        PlatformConstants _platform;

        public ThemePreview()
        {
        }

        /// <summary>
        /// properties must hold a PlatformConstants value under "Platform"; a missing key gives
        /// null and the unboxing cast throws.
        /// </summary>
        public void Init(Hashtable properties)
        {
            _themeEval = new ThemeEval(properties, true);
            _platform = (PlatformConstants)properties["Platform"];
            _tempFolder = "";
        }

        /// <summary>
        /// Stops silently when no temp folder can be made, so there is then nothing to open.
        /// </summary>
        public void GeneratePreview(string themeFolder)
        {
            if (!CreateTempFolder())
                return;

            // Example: themeFolder C:\T\Web\Blue gives themesSrcFolder C:\T\,
            // themeReleaseSrcFolder C:\T\Web\ and themeFolderName "Web", so previewSrcFolder is
            // C:\T\Preview and commonSrcFolder is C:\T\Common\Web.
            string themesSrcFolder = Path.GetFullPath(Path.Combine(themeFolder, @"..\..\"));
            string themeReleaseSrcFolder = Path.GetFullPath(Path.Combine(themeFolder, @"..\"));
            string themeFolderName = Path.GetFileName(Path.GetDirectoryName(themeReleaseSrcFolder));

            string previewSrcFolder = Path.GetFullPath(Path.Combine(themesSrcFolder, ThemeFolders.Preview));

            // Both properties are set before any EvalFile call so the templates evaluated below
            // can use them; the topic comes from the shared Preview folder, the breadcrumbs from
            // the theme folder itself.
            _themeEval.Properties["PreviewTopic"] = FileWorks.ReadFile(Path.Combine(previewSrcFolder, PreviewFiles.PreviewTopic));
            _themeEval.Properties["PreviewBreadcrumbs"] = FileWorks.ReadFile(Path.Combine(themeFolder, PreviewFiles.SampleBreadcrumbs));

            string commonSrcFolder = Path.Combine(Path.Combine(themesSrcFolder, ThemeFolders.Common), themeFolderName);
            string previewFolder = Path.Combine(themeFolder, ThemeFolders.Preview);
            string imagesFolder = Path.Combine(themeFolder, ThemeFolders.Images);

            string dstPreviewFolder = Path.Combine(_tempFolder, ThemeFolders.Preview);
            string dstImagesFolder = Path.Combine(_tempFolder, ThemeFolders.Images);
            string dstImagesTheme = Path.Combine(dstImagesFolder, ThemeFolders.Theme);

            // The order sets which source is copied last for matching names: the theme, then the
            // common files for its parent folder name, then the shared preview files, then the
            // theme's own Preview files, all into the temp root.
            FileWorks.CopyDirectory(themeFolder, _tempFolder, true);
            // The theme's Preview and Images subfolders are removed from the first copy because
            // their contents are placed differently below: Preview files at the temp root and
            // images under Images\Theme.
            FileWorks.DeleteExistingDirectory(dstPreviewFolder, true);
            FileWorks.DeleteExistingDirectory(dstImagesFolder, true);

            FileWorks.CopyDirectory(commonSrcFolder, _tempFolder, true);
            FileWorks.CopyDirectory(previewSrcFolder, _tempFolder, true);
            FileWorks.CopyDirectory(previewFolder, _tempFolder, true);
            FileWorks.CopyDirectory(imagesFolder, dstImagesTheme, true);

            // Only a non-empty path to an existing file is copied, placed beside the preview pages
            // under its bare file name.
            string backGroundImage = (string)_themeEval.Properties["BackGroundImage"];
            if (backGroundImage != null
                && backGroundImage != "" && File.Exists(backGroundImage))
            {
                File.Copy(backGroundImage, Path.Combine(_tempFolder, Path.GetFileName(backGroundImage)));
            }

            // Each template is evaluated in place inside the temp folder; a file that reads as
            // empty is left as it is.
            EvalFile(PreviewFiles.TOC);
            EvalFile(PreviewFiles.Index);
            EvalFile(PreviewFiles.IndexLookup);
            EvalFile(PreviewFiles.Search);
            EvalFile(PreviewFiles.SearchLookup);
            EvalFile(PreviewFiles.TopicsFound);

            EvalFile(PreviewFiles.ThemeNav);
            EvalFile(PreviewFiles.ThemeFavorites);
            EvalFile(PreviewFiles.ThemeNavLeftTop);
            EvalFile(PreviewFiles.ThemeNavLeftBottom);

            EvalFile(PreviewFiles.ThemeNavCSS);
            EvalFile(PreviewFiles.ThemeTocCSS);
            EvalFile(PreviewFiles.ThemeIndexCSS);
            EvalFile(PreviewFiles.ThemeSearchCSS);
            EvalFile(PreviewFiles.ThemeFavoritesCSS);

            EvalFile(PreviewFiles.SpecialScript);
            EvalFile(PreviewFiles.FrameSet);
            EvalFile(PreviewFiles.FrameSetJS);
            EvalFile(PreviewFiles.UrlsScript);
            EvalFile(PreviewFiles.DocToHelpScript);

            // main.theme is evaluated into preview.htm, the page GetMainPage returns for platforms
            // other than d2hPlatformHTML.
            EvalFile(PreviewFiles.MainTheme, PreviewFiles.Preview);

            // Runs last so both inputs are already evaluated: framesetJS.inc followed by
            // frameset.inc becomes previewframe.htm.
            MergeFiles(PreviewFiles.FrameSetJS, PreviewFiles.FrameSet, PreviewFiles.PreviewFrame);
        }

        public string GetMainPage()
        {
            // d2hPlatformHTML opens the merged frameset page; every other platform opens
            // preview.htm.
            return Path.Combine(_tempFolder, (_platform == PlatformConstants.d2hPlatformHTML) ? PreviewFiles.PreviewFrame
                : PreviewFiles.Preview);
        }

        /// <summary>
        /// Removes the whole temp folder and everything generated in it.
        /// </summary>
        public void Close()
        {
            FileWorks.DeleteExistingDirectory(_tempFolder, true);
        }

        void EvalFile(string srcShortFileName)
        {
            EvalFile(srcShortFileName, srcShortFileName);
        }
        
        /// <summary>
        /// Reads the source from the temp folder, lets ThemeEval rewrite the text through its ref
        /// argument, and writes the result to the destination, which may be the same file.
        /// Zero-length content is skipped, so no empty destination file is written.
        /// </summary>
        void EvalFile(string srcShortFileName, string dstShortFileName)
        {
            string FileName = Path.Combine(_tempFolder, srcShortFileName);
            string dstFileName = Path.Combine(_tempFolder, dstShortFileName);
            string tempString = FileWorks.ReadFile(FileName);

            if (tempString.Length > 0)
            {
                _themeEval.EvalBodyString("", ref tempString);
                FileWorks.WriteFile(dstFileName, tempString, true);
            }
        }

        /// <summary>
        /// Concatenates the two temp-folder files in order, with nothing inserted between them, and
        /// writes the result even when either input is empty.
        /// </summary>
        void MergeFiles(string srcShortFileName1, string srcShortFileName2, string dstShortFileName)
        {
            string srcFile1 = Path.Combine(_tempFolder, srcShortFileName1);
            string srcFile2 = Path.Combine(_tempFolder, srcShortFileName2);
            string dstFile = Path.Combine(_tempFolder, dstShortFileName);

            string value = FileWorks.ReadFile(srcFile1) + FileWorks.ReadFile(srcFile2);

            FileWorks.WriteFile(dstFile, value, true);
        }

        /// <summary>
        /// Returns whether a usable folder exists afterwards; any exception during creation is
        /// swallowed and reported only through that result.
        /// </summary>
        bool CreateTempFolder()
        {
            try
            {
                if (_tempFolder == "" || !Directory.Exists(_tempFolder))
                {
                    // GetTempFileName creates a uniquely named empty file; deleting it frees that
                    // name so a directory can take it.
                    _tempFolder = Path.GetTempFileName();
                    File.Delete(_tempFolder);
                }
                else
                {
                    // On later calls the existing folder is deleted and recreated, so files from a
                    // previous preview do not mix with the new one.
                    FileWorks.DeleteExistingDirectory(_tempFolder, true);
                }

                Directory.CreateDirectory(_tempFolder);
            }
            catch (Exception)
            {}

            return Directory.Exists(_tempFolder);
        }

        /// <summary>
        /// File names relative to the temp folder; the Theme\ entries point into the Theme
        /// subfolder that holds the CSS files.
        /// </summary>
        internal class PreviewFiles
        {
            public const string SampleTopic = "preview.dat";
            public const string SampleBreadcrumbs = "previewbreadcrumbs.inc";

            public const string TOC = "previewtoc.htm";
            public const string Index = "previewindex.htm";
            public const string IndexLookup = "previewindxlookup.htm";
            public const string Search = "previewsearch.htm";
            public const string SearchLookup = "previewsearchlookup.htm";
            public const string TopicsFound = "previewtopicsfound.htm";

            public const string ThemeNav = "_d2h_theme_nav.htm";
            public const string ThemeFavorites = "_d2h_favorites.htm";
            public const string ThemeNavLeftTop = "_d2h_theme_nav_left_top.htm";
            public const string ThemeNavLeftBottom = "_d2h_theme_nav_left_bottom.htm";

            public const string ThemeNavCSS = @"Theme\nav.css";
            public const string ThemeTocCSS = @"Theme\toc.css";
            public const string ThemeIndexCSS = @"Theme\index.css";
            public const string ThemeSearchCSS = @"Theme\search.css";
            public const string ThemeFavoritesCSS = @"Theme\favorites.css";

            public const string SpecialScript = "special.js";
            public const string UrlsScript = "urls.js";

            public const string FrameSet = "frameset.inc";
            public const string FrameSetJS = "framesetJS.inc";

            public const string PreviewFrame = "previewframe.htm";
            public const string Preview = "preview.htm";
            public const string PreviewTopic = "preview.dat";

            public const string MainTheme = "main.theme";
            public const string DocToHelpScript = "DocToHelp.js";
        }

        internal class ThemeFolders
        {
            public const string Common = "Common";
            public const string Images = "Images";
            public const string Preview = "Preview";
            public const string Theme = "Theme";
        }
    }
    #endregion

    #region ThemePanels class
    /// <summary>
    /// Keys are TabPage instances compared by reference; Add throws for a page that is already
    /// registered, since Hashtable.Add rejects duplicate keys.
    /// </summary>
    class ThemePanels
    {
        Hashtable _panels;

        public ThemePanels()
        {
            _panels = new Hashtable();
        }

        public void Add(TabPage key, object panel)
        {
            _panels.Add(key, panel);
        }

        /// <summary>
        /// Pages never added, and panels that do not implement IThemePanel, are ignored.
        /// </summary>
        public void Update(TabPage key)
        {
            if (!_panels.ContainsKey(key))
                return;

            IThemePanel panel = _panels[key] as IThemePanel;
            if (panel != null)
                panel.Update();
        }
    }
    #endregion

    #region LayoutPanel class
    /// <summary>
    /// AddLocation must be called before Update or any event, since Update reads _position and, for
    /// the nonscrolling box, _form, both set there; controls from the other Add calls are optional
    /// and skipped while null.
    /// </summary>
    class LayoutPanel : IThemePanel
    {
        EditDialog _form;
        ComboBox _position;
        Label _positionCaption;
        ComboBox _alignment;
        CheckBox _includeTitle;
        Label _alignmentCaption;
        Label _appearanceHeader;
        Label _behaviorHeader;
        CheckBox _nonscrolling;
        SizePanel _size;
        ColorPanel _highlight;

        public LayoutPanel(SizePanel size, ColorPanel highlight)
        {
            _size = size;
            _highlight = highlight;
        }

        public void AddBihavior(Label header, CheckBox nonscrolling)
        {
            _behaviorHeader = header;
            _nonscrolling = nonscrolling;
        }

        public void AddLocation(Label caption, ComboBox position)
        {
            _position = position;
            _positionCaption = caption;
            _form = (EditDialog)_position.FindForm();
            // Tag starts as DocumentTop so Update has a position to fall back on before the combo
            // has a selected value.
            _position.Tag = FramePosition.DocumentTop;

            // add events
            _positionCaption.Click += new EventHandler(SelectPosition);
            _position.SelectedValueChanged += new EventHandler(ChangePosition);
        }

        public void AddAppearance(Label header, CheckBox inclideTitle, ComboBox alignment, Label alignmentCaption)
        {
            _alignment = alignment;
            _appearanceHeader = header;
            _includeTitle = inclideTitle;
            _alignmentCaption = alignmentCaption;

            // add events
            _alignmentCaption.Click += new EventHandler(SelectAlignment);
            // Setting the alignment combo's Enabled in Update raises EnabledChanged, which carries
            // the state to its caption and the appearance header.
            _alignment.EnabledChanged += new EventHandler(EnableAlignment);
        }

        public void Update()
        {
            int position;

            // With no selection the last known position from Tag is used; the chosen value is then
            // stored back in Tag as the next fallback.
            if (_position.SelectedValue == null)
            {
                position = (int)_position.Tag;
            }
            else
            {
                position = (int)_position.SelectedValue;
            }

            _position.Tag = position;
            FramePosition pos = (FramePosition)position;
            // isSeparate holds the negation of Theme.IsSeparateFrame, so size and highlight are
            // enabled when IsSeparateFrame returns true, and include-title and nonscrolling when
            // it returns false; FramePosition.None disables every option.
            bool isTopic = pos != FramePosition.None;
            bool isSeparate = !Theme.IsSeparateFrame(pos);

            if (_alignment != null)
            {
                _alignment.Enabled = isTopic;
            }

            if (_behaviorHeader != null)
            {
                _behaviorHeader.Enabled = isTopic;
            }

            if (_size != null)
            {
                _size.Enabled = isTopic && !isSeparate;
            }

            if (_highlight != null)
            {
                _highlight.Enbaled = isTopic && !isSeparate;
            }

            if (_includeTitle != null)
            {
                _includeTitle.Enabled = isTopic && isSeparate;
            }

            if (_nonscrolling != null)
            {
                // Under d2hPlatformJavaHelp the nonscrolling option stays disabled whatever the
                // position.
                if (_form.Theme.Platform == PlatformConstants.d2hPlatformJavaHelp)
                {
                    _nonscrolling.Enabled = false;
                }
                else
                {
                _nonscrolling.Enabled = isTopic && isSeparate;
                }
            }
        }

        private void SelectPosition(object sender, EventArgs e)
        {
            _position.Select();
        }

        private void SelectAlignment(object sender, EventArgs e)
        {
            _alignment.Select();
        }

        private void ChangePosition(object sender, EventArgs e)
        {
            Update();
        }

        private void EnableAlignment(object sender, EventArgs e)
        {
            bool state = _alignment.Enabled;
            _alignmentCaption.Enabled = state;
            _appearanceHeader.Enabled = state;
        }
    }
    #endregion

    #region CommandPanel class
    /// <summary>
    /// Only the seven-argument constructor gets a form reference, through the inherit checkbox, and
    /// Update does nothing without it; the shorter constructors leave style, name, captions and
    /// inherit null.
    /// </summary>
    class CommandPanel : IThemePanel
    {
        const string InitialSubDirectory = "ButtonsAndIcons";

        bool _canInherit;
        TextBox _name;
        ComboBox _style;
        EditDialog _form;
        CheckBox _inherit;
        Label _nameCaption;
        Label _styleCaption;
        FontPanel _fontPanel;
        ImagePanel _imagePanel;

        public CommandPanel(FontPanel fontPanel)
        {
            Initialize(null, null, null, null, null, fontPanel, null);
        }

        public CommandPanel(FontPanel fontPanel, ImagePanel imagePanel)
        {
            Initialize(null, null, null, null, null, fontPanel, imagePanel);
        }

        public CommandPanel(ComboBox style, TextBox name, Label styleCaption, Label nameCaption, CheckBox inherit, FontPanel fontPanel, ImagePanel imagePanel)
        {
            Initialize(style, name, styleCaption, nameCaption, inherit, fontPanel, imagePanel);
        }

        private void Initialize(ComboBox style, TextBox name, Label styleCaption, Label nameCaption, CheckBox inherit, FontPanel fontPanel, ImagePanel imagePanel)
        {
            // _canInherit starts true and is recomputed on every Update.
            _canInherit = true;
            _name = name;
            _style = style;
            _inherit = inherit;
            _fontPanel = fontPanel;
            _imagePanel = imagePanel;
            _nameCaption = nameCaption;
            _styleCaption = styleCaption;

            if (_inherit != null)
            {
                _form = (EditDialog)_inherit.FindForm();
            }
            if (_imagePanel != null)
            {
                // Image choosers for commands open in the ButtonsAndIcons subdirectory.
                _imagePanel.SetInitialSubDirectory(InitialSubDirectory);
            }

            SetEvents();
        }

        /// <summary>
        /// Only non-null controls get handlers. The name box hooks both TextChanged and
        /// EnabledChanged to ChangeName, so the caption and font availability follow both text
        /// edits and enable changes.
        /// </summary>
        private void SetEvents()
        {
            if (_style != null)
            {
                _style.SelectedIndexChanged += new EventHandler(ChangeStyle);
            }
            if (_nameCaption != null)
            {
                _nameCaption.Click += new EventHandler(SelectName);
            }
            if (_styleCaption != null)
            {
                _styleCaption.Click += new EventHandler(SelectStyle);
            }
            if (_inherit != null)
            {
                _inherit.CheckedChanged += new EventHandler(ChangeInherit);
            }
            if (_name != null)
            {
                _name.TextChanged += new EventHandler(ChangeName);
                _name.EnabledChanged += new EventHandler(ChangeName);
	        }
        }

        public void Update()
        {
            if (_form == null)
            {
                return;
            }

            FramePosition pos = _form.NavigatorPosition;
            TreeNode node = _form.GetCurrentNode();

            _canInherit = false;
            // Inheritance is allowed when the current tree node's key has the file name exactly
            // "SyncToc" (case-sensitive compare), or otherwise when the navigator position is not
            // None. Example: key Nav\SyncToc allows it even with position None; key Nav\Other with
            // None does not.
            if (node != null && node.Tag != null && node.Tag is EditDialog.TreeNodeTag)
            {
                EditDialog.TreeNodeTag tag = (EditDialog.TreeNodeTag)node.Tag;
                string key = tag.Key;
                key = Path.GetFileName(key);
                _canInherit = (string.Compare(key, "SyncToc") == 0);
            }
            if (!_canInherit)
            {
                _canInherit = (pos != FramePosition.None);
            }
            _style.Enabled = _canInherit;

            if (_fontPanel != null)
            {
                // The previewer registered under the key "Disabled" may only be enabled when
                // inheritance is allowed; a panel without that key is left alone.
                FontPreviewer link = _fontPanel["Disabled"];
                if (link != null)
                {
                    link.CanEnable = _canInherit;
                }
            }

            if (_imagePanel != null)
            {
                ImagePreviewer link = _imagePanel["Disabled"];
                if (link != null)
                {
                    link.CanEnable = _canInherit;
                }
            }

            // Recomputes font and image enabling for the style combo's new enabled state.
            ChangeStyle(_style, null);
        }

        private void SelectStyle(object sender, EventArgs e)
        {
            _style.Select();
        }

        private void SelectName(object sender, EventArgs e)
        {
            _name.Select();
        }

        /// <summary>
        /// When inheritance is possible, a checked inherit box locks the name box; otherwise the
        /// name box keeps its current state.
        /// </summary>
        private void ChangeInherit(object sender, EventArgs e)
        {
            if (_canInherit)
            {
                _name.Enabled = !_inherit.Checked;
            }
        }

        /// <summary>
        /// The caption follows the name box. Fonts need a selected style other than Picture and a
        /// non-empty name; for example, style Text with an empty name disables the font panel.
        /// </summary>
        private void ChangeName(object sender, EventArgs e)
        {
            bool state = _name.Enabled;
            _nameCaption.Enabled = state;
            _fontPanel.Enabled = (_style.SelectedValue != null)
                && ((int)_style.SelectedValue != (int)CommandStyle.Picture)
                && (_name.Text != string.Empty);
        }

        /// <summary>
        /// With no selected style nothing changes. With the style combo disabled, text and image
        /// stay false, so both the font and image panels are disabled.
        /// </summary>
        private void ChangeStyle(object sender, EventArgs e)
        {
            if (_style.SelectedValue == null)
            {
                return;
            }

            bool text = false;
            bool image = false;

            bool state = _style.Enabled;
            _styleCaption.Enabled = state;
            if (state)
            {
                switch ((int) _style.SelectedValue)
            {
                case (int)CommandStyle.Text:
                        text = true;
                        break;
                    case (int)CommandStyle.Picture:
                        image = true;
                        break;
                    case (int)CommandStyle.TextPicture:
                        text = true;
                        image = true;
                        break;
                    default:
                        break;
                }
            }

            // Font settings also need a non-empty name, even for Text style.
            _fontPanel.Enabled = text && (_name.Text != string.Empty);
            if (_imagePanel != null)
            {
                _imagePanel.Enabled = image;
            }
        }

        /// <summary>
        /// Enabling is granted only while inheritance is allowed, and disabling always applies;
        /// with no inherit box this does nothing.
        /// </summary>
        private void EnableInherit(bool state)
        {
            if (_inherit == null)
            {
                return;
            }

            if (state)
            {
                state = _canInherit;
            }

            _inherit.Enabled = state;
        }

        /// <summary>
        /// When enabling while inheritance is allowed, the name box is enabled only if the inherit
        /// box is unchecked.
        /// </summary>
        private void EnableName(bool state)
        {
            if (_name == null)
            {
                return;
            }

            if (state && _canInherit)
            {
                state = !_inherit.Checked;
            }

            _name.Enabled = state;
        }
    }
    #endregion

    #region BackgroundPanel class
    /// <summary>
    /// The image panel must be given, since Initialize sets its directory; the inherit box, and the
    /// form found through it, are optional. Without them, or with canUpdate false, Update does
    /// nothing.
    /// </summary>
    class BackgroundPanel: IThemePanel
    {
        const string InitialSubDirectory = "Backgrounds";

        private bool _canUpdate;
        protected EditDialog _form;
        private CheckBox _inherit;
        private ColorPanel _color;
        protected ImagePanel _image;

        public BackgroundPanel(ColorPanel color, ImagePanel image): this(color, image, null, false)
        {
        }

        public BackgroundPanel(ColorPanel color, ImagePanel image, CheckBox inherit): this(color, image, inherit, false)
        {
        }

        public BackgroundPanel(ColorPanel color, ImagePanel image, CheckBox inherit, bool canUpdate)
        {
            Initialize(color, image, inherit, canUpdate);
        }

        private void Initialize(ColorPanel color, ImagePanel image, CheckBox inherit, bool canUpdate)
        {
            _color = color;
            _image = image;
            _inherit = inherit;
            _canUpdate = canUpdate;

            // Background image choosers open in the Backgrounds subdirectory.
            _image.SetInitialSubDirectory(InitialSubDirectory);
            if (_inherit != null)
            {
                _form = (EditDialog)_inherit.FindForm();
                _inherit.CheckedChanged += new EventHandler(ChangeInherit);
            }
        }

        /// <summary>
        /// Checks run in this order: updates not allowed, no inherit box, position None (disable
        /// all), d2hPlatformJavaHelp (disable all); otherwise the inherit box's availability
        /// follows the frame type.
        /// </summary>
        public virtual void Update()
        {
            if (!_canUpdate)
            {
                return;
            }

            if (_inherit == null)
            {
                return;
            }
            
            if (_form.NavigatorPosition == FramePosition.None)
            {
                Disable();
                return;
            }

            if (_form.Theme.Platform == PlatformConstants.d2hPlatformJavaHelp)
            {
                Disable();
            }
            else
            {
            UpdateInherit();
        }
        }

        /// <summary>
        /// Color and image are editable when the inherit box is disabled, or enabled but unchecked.
        /// Example: enabled and checked gives false, which locks both.
        /// </summary>
        protected virtual void ChangeInherit(object sender, EventArgs e)
        {
            bool state = true;
            if (_inherit.Enabled)
            {
            state = !_inherit.Checked;
        }
            _color.Enbaled = state;
            _image.Enabled = state;
        }

        /// <summary>
        /// Turns off color, image and the inherit box together.
        /// </summary>
        protected virtual void Disable()
        {
            _color.Enbaled = false;
            _image.Enabled = false;
            _inherit.Enabled = false;
        }

        /// <summary>
        /// Inheritance is offered only for frames that Theme.IsNonDocumentFrame rejects.
        /// ChangeInherit is called directly because changing Enabled alone does not raise
        /// CheckedChanged.
        /// </summary>
        private void UpdateInherit()
        {
            _inherit.Enabled = !Theme.IsNonDocumentFrame(_form.NavigatorPosition);
            ChangeInherit(_inherit, null);
        }
    }
    #endregion
    
    #region BackgroundPanelExt class
    /// <summary>
    /// Adds a button color picker that is enabled only for the Left, Top and Bottom navigator
    /// positions.
    /// </summary>
    class BackgroundPanelExt: BackgroundPanel
    {
        ColorPanel _btnColor;
        public BackgroundPanelExt(ColorPanel color, ColorPanel btnColor, ImagePanel image, CheckBox inherit, bool canUpdate) : base(color, image, inherit, canUpdate)
        {
            _btnColor = btnColor;
        }

        /// <summary>
        /// Runs after base.Update, so it replaces what the base set for _btnColor through Disable;
        /// for example, with d2hPlatformJavaHelp and position Left the button color ends up
        /// enabled.
        /// </summary>
        public override void Update()
        {
            base.Update();

            _btnColor.Enbaled = 
                _form.NavigatorPosition == FramePosition.Left ||
                _form.NavigatorPosition == FramePosition.Top ||
                _form.NavigatorPosition == FramePosition.Bottom;
        }

        protected override void ChangeInherit(object sender, EventArgs e)
        {
            base.ChangeInherit(sender, e);
        }

        protected override void Disable()
        {
            base.Disable();
            _btnColor.Enbaled = false;
        }
    }
    #endregion
    
    #region SizePanel class
    /// <summary>
    /// Enabled reads the header's state; setting it pushes the value to the header and to every
    /// RankPanel added.
    /// </summary>
    class SizePanel
    {
        Label _header;
        ArrayList _ranks;

        public SizePanel(Label header)
        {
            _header = header;
            _ranks = new ArrayList();
        }

        public bool Enabled
        {
            get { return _header.Enabled; }

            set
            {
                _header.Enabled = value;
                foreach (RankPanel panel in _ranks)
                {
                    panel.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Adds a rank without a type combo.
        /// </summary>
        public void Add(Label name, NumericUpDown rank)
        {
            _ranks.Add(new RankPanel(name, rank, null));
        }

        public void Add(Label name, NumericUpDown rank, ComboBox type)
        {
            _ranks.Add(new RankPanel(name, rank, type));
        }
    }
    #endregion

    #region RankPanel class
    /// <summary>
    /// The rank control must already sit on a form inside a TabPage whose Tag names the data table,
    /// and its own Tag must name the column.
    /// </summary>
    class RankPanel
    {
        Label _name;
        ComboBox _type;
        EditDialog _form;
        NumericUpDown _rank;

        public RankPanel(Label name, NumericUpDown rank, ComboBox type)
        {
            _name = name;
            _rank = rank;
            _type = type;
            _form = (EditDialog)_rank.FindForm();

            // Clicking the name label focuses the numeric box, and every text change is written
            // back through SaveRank.
            _name.Click += new EventHandler(SelectRank);
            _rank.TextChanged += new EventHandler(SaveRank);
	    }

	    public bool Enabled
        {
            get { return _rank.Enabled; }

            set
            {
                _name.Enabled = value;
                _rank.Enabled = value;
                if (_type != null)
                {
                    _type.Enabled = false;
                }
            }
        }

        private void SelectRank(object sender, EventArgs e)
        {
            _rank.Select();
        }

        /// <summary>
        /// Writes each edit into the current row of the bound table. The CurrencyManager for the
        /// Data object and table name gives the row position; for example, position 2 updates
        /// Rows[2]. The value is assigned only when it differs from the stored one, so a text event
        /// with an unchanged value leaves the row untouched.
        /// </summary>
        private void SaveRank(object sender, EventArgs e)
        {
            Data data = _form.Theme.Data;
            string rankName = (string)_rank.Tag;
            TabPage tabPage = (TabPage)_rank.Parent;
            string tableName = (string)tabPage.Tag;
            CurrencyManager mgr = (CurrencyManager)_rank.BindingContext[data, tableName];
            DataRow row = data.Tables[tableName].Rows[mgr.Position];

            if (_rank.Value != Convert.ToDecimal(row[rankName]))
            {
                row[rankName] = _rank.Value;
            }
        }
    }
    #endregion

    #region ColorPanel class
    /// <summary>
    /// The controlling state comes from the header when one is given, otherwise from the checkbox
    /// itself; the selector is enabled only when that state is on and the checkbox is checked.
    /// </summary>
    class ColorPanel
    {
        Label _header;
        CheckBox _checker;
        PropControls.ColorButton _selector;

        public ColorPanel(Label header, CheckBox checker, PropControls.ColorButton selector)
        {
            _header = header;
            _checker = checker;
            _selector = selector;

            // Transparency is offered in the color list unless the owning editor targets
            // d2hPlatformJavaHelp; without an owning EditDialog the list is left as it is.
            EditDialog form = Utils.parentWindow.GetOwnerForm(_selector) as EditDialog;
            if (form != null)
                _selector.AddTransparent2List = form.Platform != PlatformConstants.d2hPlatformJavaHelp;

            // Only one enabled source is watched, the header if present, otherwise the checkbox,
            // plus the checkbox's checked state.
            if (_header != null)
            {
                _header.EnabledChanged += new EventHandler(ChangeState);
            }
            else
            {
                _checker.EnabledChanged += new EventHandler(ChangeState);
            }
            _checker.CheckedChanged += new EventHandler(ChangeState);
        }

        /// <summary>
        /// Write-only; it changes the controlling control, whose EnabledChanged event then runs
        /// ChangeState.
        /// </summary>
        public bool Enbaled
        {
            set
            {
                if (_header != null)
                {
                    _header.Enabled = value;
                }
                else
                {
                    _checker.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Example: header enabled and checkbox unchecked gives an enabled checkbox and a disabled
        /// selector; header disabled disables both the checkbox and the selector.
        /// </summary>
        private void ChangeState(object sender, EventArgs e)
        {
            bool state = (_header != null) ? _header.Enabled : _checker.Enabled;

            _checker.Enabled = state;
            if (state)
            {
                state = _checker.Checked;
            }
            _selector.Enabled = state;
        }
    }
    #endregion
    
    #region FontPanel class
    /// <summary>
    /// A checked disabler checkbox turns off the group viewer and every font previewer, while the
    /// header and the checkbox stay usable.
    /// </summary>
    class FontPanel
    {
        Label _header;
        GroupBox _viewer;
        CheckBox _disabler;
        /// <summary>
        /// SortedList needs keys that compare with one another, and Add throws for a key that is
        /// already present.
        /// </summary>
        SortedList _previewers;

        public FontPanel(Label header, CheckBox disabler, GroupBox viewer)
        {
            _header = header;
            _viewer = viewer;
            _disabler = disabler;
            _previewers = new SortedList();

            _disabler.CheckedChanged += new EventHandler(ChangeCheck);
        }

        public string TableName
        {
            get
            {
                // The header must sit directly on a TabPage whose Tag holds the table name; any
                // other parent makes the cast throw.
                TabPage page = (TabPage)_header.Parent;
                return (string)page.Tag;
            }
        }

        public bool Enabled
        {
            get { return _header.Enabled; }

            // Header and disabler take the value directly; the viewer and previewers are enabled
            // only if the value is true and the disabler is unchecked.
            set
            {
                _header.Enabled = value;
                _disabler.Enabled = value;
                Enable(value);
            }
        }

        public FontPreviewer this[object key]
        {
            get
            {
                return GetPreviewer(key);
            }
        }

        /// <summary>
        /// Returns null for a key that was never added.
        /// </summary>
        public FontPreviewer GetPreviewer(object key)
        {
            if (_previewers.Contains(key))
            {
                return (FontPreviewer)_previewers[key];
            }
            return null;
        }

        public void Add(object key, Label caption, Button chooser, Label viewer, ToolTip info)
        {
            FontPreviewer link = new FontPreviewer(caption, chooser, viewer, info);
            _previewers.Add(key, link);
        }

        /// <summary>
        /// Applies only the checkbox state, without touching the header: unchecked enables the
        /// viewer and previewers, checked disables them.
        /// </summary>
        public void InitState()
        {
            Enable(!_disabler.Checked);
        }

        private void ChangeCheck(object sender, EventArgs e)
        {
            Enable(!_disabler.Checked);
    }

        /// <summary>
        /// A request to enable is overridden by a checked disabler; a request to disable always
        /// applies.
        /// </summary>
        private void Enable(bool state)
        {
            if (state)
            {
                state = !_disabler.Checked;
            }
            _viewer.Enabled = state;

            foreach (FontPreviewer link in _previewers.Values)
            {
                link.Enabled = state;
            }
        }
    }
    #endregion
}
