/*
 * Holds the program's fixed strings, numbers and paths, grouped into nested classes that serve
 * only as namespaces: localized captions and defaults, file extensions and template names, COM and
 * registry keys, folder names, markup snippets and export settings. There is no instance state;
 * every field is a const or a static readonly value set once, when its nested class is first used.
 * Localized entries are read through C1Localizer.GetString at that moment, and paths come from
 * Installation, MSWordUtils and the environment, so an exception there surfaces as a
 * TypeInitializationException on first access to that class. Within a class, readonly initializers
 * run top to bottom, so a field built from another must come after it; a field that reads another
 * nested class makes that class initialize on demand.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.IO;
using C1.Util.Localization;
using C1.D2HGlobals;
using static C1.D2HGlobals.GlobalEnums;


namespace DocToHelpUI
{
    /// <summary>
    /// The <see cref="Const"></see> class represents everything that is constant in the program.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
	public partial class Const
    {
        /// <summary>
        /// A const char, so its value is compiled into each place that reads it.
        /// DebugAsserts.CannotSetSelection joins its two arguments with the same character.
        /// </summary>
        internal const char SelectorDelimeter = '.';

        #region NESTED CLASSES

        /// <summary>
        /// Every field here is looked up once, when the class is first touched. A change of UI
        /// language after that leaves the cached texts as they were.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        internal class LocalizedDefaultValues
        {
            /// <summary>
            /// The English text is the key passed to the localizer, so changing the key text here
            /// changes what gets looked up, not just what is shown.
            /// </summary>
            internal static readonly string OnPage      = C1Localizer.GetString("on page");
            /// <summary>
            /// The charset names are plain strings, while the code page and locale fields below are
            /// parsed into numbers.
            /// </summary>
            internal static readonly string CharSet     = C1Localizer.GetString("Windows - 1252");
            internal static readonly string CharSetHelp3 = C1Localizer.GetString("utf-8");
            /// <summary>
            /// A translation of these numeric entries must stay a plain integer. int.Parse throws
            /// FormatException otherwise, and that would abort the class initializer.
            /// </summary>
            internal static readonly int Locale         = int.Parse(C1Localizer.GetString("1033"));
            internal static readonly int CodePage       = int.Parse(C1Localizer.GetString("1252"));
            internal static readonly int CodePageHelp3  = int.Parse(C1Localizer.GetString("65001"));
            internal static readonly string Title       = C1Localizer.GetString("Standard Template");
            internal static readonly string SuperTitle  = C1Localizer.GetString("Doc-To-Help");
            internal static readonly string Byline      = C1Localizer.GetString("By VelteNor LLC");
            internal static readonly string Theme       = C1Localizer.GetString("(Default)");
            // localized search strings
            internal static readonly string StringNoMatch           = C1Localizer.GetString("No matches found for your request.");
            /// <summary>
            /// An ampersand in this caption marks a Windows Forms access key. The ampersands in
            /// StringSyncToc and StringFavoritesAdd instead begin HTML non-breaking-space entities,
            /// so they appear to be meant for markup output.
            /// </summary>
            internal static readonly string SearchCaption           = C1Localizer.GetString("N&atural Search");
            internal static readonly string StringContents          = C1Localizer.GetString("Contents");
            /// <summary>
            /// The count placeholder is printf-style %d, not a composite-format index, so
            /// String.Format would leave it untouched. Whatever fills it must replace the %d text
            /// itself.
            /// </summary>
            internal static readonly string StringFoundMany         = C1Localizer.GetString("%d topics found:");
            internal static readonly string StringFoundOne          = C1Localizer.GetString("1 topic found:");
            internal static readonly string StringFoundZero         = C1Localizer.GetString("No topics found.");
            internal static readonly string StringIndex             = C1Localizer.GetString("Index");
            internal static readonly string StringIndexCaption      = C1Localizer.GetString("Look for");
            internal static readonly string StringNext              = C1Localizer.GetString("Next");
            internal static readonly string StringPrevious          = C1Localizer.GetString("Previous");
            internal static readonly string StringReturnToIndex     = C1Localizer.GetString("Return to Index");
            internal static readonly string StringSearch            = C1Localizer.GetString("Search");
            internal static readonly string StringSearchCaption     = C1Localizer.GetString("Search for");
            internal static readonly string StringSearchGo          = C1Localizer.GetString("Go");
            internal static readonly string StringSearchHighlight    = C1Localizer.GetString("Highlight search hits");
            internal static readonly string StringSyncToc           = C1Localizer.GetString("Sync&nbsp;TOC");
            internal static readonly string StringEMail             = C1Localizer.GetString("Email");
            internal static readonly string StringPrint             = C1Localizer.GetString("Print");
            internal static readonly string StringHideNavigationPane = C1Localizer.GetString("Hide Navigation Pane");
            internal static readonly string StringFavorites         = C1Localizer.GetString("Favorites");
            internal static readonly string StringFavoritesAdd      = C1Localizer.GetString("Add&nbsp;to&nbsp;Favorites");
            internal static readonly string StringFavoritesDelete   = C1Localizer.GetString("Delete");
            internal static readonly string ButtonLabel             = C1Localizer.GetString("More:");
            /// <summary>
            /// A default contact value that goes through the localizer like the other entries, so a
            /// translation can replace it.
            /// </summary>
            internal static readonly string EMailAddress = C1Localizer.GetString("support@mycompany.com");
        }

        /// <summary>
        /// Messages and captions for the UI itself, as opposed to the defaults above. They are
        /// resolved once, at first use of the class.
        /// </summary>
        internal class LocalizedValues
        {
            /// <summary>
            /// File dialog filters use the "description|pattern" form. A translation may change
            /// only the description; the pipe and the patterns after it must survive, or the dialog
            /// filter breaks.
            /// </summary>
            internal static readonly string ApplicationFilter   = C1Localizer.GetString("Application (*.exe; *.bat)|*.exe; *.bat");
            internal static readonly string ProjectFilter       = C1Localizer.GetString("Doc-To-Help Projects (*.d2h)|*.d2h");
            internal static readonly string ThemeEditCaption    = C1Localizer.GetString("&Edit Current Theme");
            internal static readonly string ThemeViewCaption    = C1Localizer.GetString("Vi&ew Current Theme");
            internal static readonly string NewProjectTitle     = C1Localizer.GetString("New Project");
            internal static readonly string CopyProjectTitle    = C1Localizer.GetString("Copy Settings From");

            internal static readonly string SaveNonMergedDocument = C1Localizer.GetString("Some conflicts have not been resolved, would you like to save the file anyway?");
            /// <summary>
            /// This prompt and SaveNonMergedDocument form a pair, and each fits one outcome of the
            /// merge: all conflicts resolved, or some left.
            /// </summary>
            internal static readonly string SaveMergedDocument = C1Localizer.GetString("All confilcts have been resolved, would you like to save the file?");
            internal static readonly string DialogCaption = C1Localizer.GetString("VelteNor Doc-To-Help");
            /// <summary>
            /// The {0} slot follows a CR LF pair, so the inserted detail starts on its own line.
            /// Translations must keep both the line break and the placeholder.
            /// </summary>
            internal static readonly string WordError = C1Localizer.GetString("Cannot merge documents.\r\n{0}");
            /// <summary>
            /// {0} sits inside single quotes. A translation that drops the placeholder makes
            /// String.Format ignore the argument; one that adds {1} makes it throw FormatException
            /// when one argument is passed.
            /// </summary>
            internal static readonly string CloseWord = C1Localizer.GetString("'{0}' is currently open. Please close the document before merging.");
        }
        /// <summary>
        /// The <see cref="DebugAsserts"></see> class contains the asserts that are used when when
        /// the program is compiled in DEBUG mode.
        /// </summary>
        internal static class DebugAsserts
        {
            /// <summary>
            /// Two slots joined by a dot. For example, formatting with "Body" and "Text" yields
            /// "Cannot set selection to Body.Text".
            /// </summary>
            internal static readonly string CannotSetSelection = "Cannot set selection to {0}.{1}";
        }

        /// <summary>
        /// The <see cref="TraceErrorMessage"></see> class contains the error messages that are used when
        /// when unexpected exceptions are thrown.
        /// </summary>
        internal static class TraceErrorMessage
        {
            /// <summary>
            /// {0} fills every separator slot, five in all, so the caller passes the separator
            /// once. {1} lands before the "Stack Trace:" label and {2} after it.
            /// </summary>
            internal static readonly string FindReplaceFormArgumentNullException = 
                "An 'ArgumentNullException' exception was thrown in the 'FindReplace' dialog:{0}{1}{0}{0}Stack Trace:{0}{2}{0}";
        }

        /// <summary>
        /// The <see cref="Extensions"></see> class contains the common file extensions that the product supports.
        /// </summary>
        internal class Extensions
        {
            /// <summary>
            /// Entries from Projects to StyleSheets are wildcard search patterns. Entries from
            /// HtmlHelp on are bare extensions with a leading dot. The two forms don't match each
            /// other in a plain string comparison.
            /// </summary>
            internal static readonly string Projects            = "*.d2h";
            internal static readonly string Docs                = "*.doc";
            internal static readonly string Docxs               = "*.docx";
            internal static readonly string HTMs                = "*.htm";
            internal static readonly string HTMLs               = "*.html";
            internal static readonly string XHTMLs              = "*.xml";
            internal static readonly string StyleSheets         = "*.css";
            /// <summary>
            /// Substring(1) drops only the leading asterisk, so "*.css" becomes ".css". This works
            /// only because StyleSheets is declared above and is therefore already set.
            /// </summary>
            internal static readonly string StyleSheetAlt       = StyleSheets.Substring(1);
            /// <summary>
            /// These extensions have no wildcard counterpart, so they are written with the dot
            /// directly.
            /// </summary>
            internal static readonly string HtmlHelp            = ".chm";
            internal static readonly string WinHelp             = ".hlp";
            internal static readonly string JavaHelp            = ".hs";
            internal static readonly string Help20              = ".hxs";
            internal static readonly string Help3Package        = ".mshc";
            internal static readonly string Help3Manifest       = ".msha";
            internal static readonly string PDF                 = ".pdf";
            internal static readonly string Pluggable           = ".xmlprop";

            /// <summary>
            /// Each field strips the asterisk from the pattern above it, for example "*.d2h" to
            /// ".d2h" and "*.xml" to ".xml". Reordering these below their sources would call
            /// Substring on null and throw during type initialization.
            /// </summary>
            internal static readonly string Project             = Projects.Substring(1);
            internal static readonly string Doc                 = Docs.Substring(1);
            internal static readonly string Docx                = Docxs.Substring(1);
            internal static readonly string HTM                 = HTMs.Substring(1);
            internal static readonly string HTML                = HTMLs.Substring(1);
            internal static readonly string XHTML               = XHTMLs.Substring(1);
        }
        
        /// <summary>
        /// The <see cref="COMProgID"></see> class contains the COM program ids that the product supports.
        /// </summary>
        internal class COMProgID
        {
            /// <summary>
            /// A COM ProgID. Under COM registration convention, the key of this name under the
            /// classes root holds a CLSID subkey, which is what MSWordCLSID points to.
            /// </summary>
            internal static readonly string MSWord = "Word.Application";
        }

        /// <summary>
        /// The <see cref="RegistryEntries"></see> class contains the registry entries that the product uses.
        /// </summary>
        internal class RegistryEntries
        {
            /// <summary>
            /// The result is "Word.Application\CLSID", a relative key path with no hive. The caller
            /// chooses the root it opens it under.
            /// </summary>
            internal static readonly string MSWordCLSID         = COMProgID.MSWord + "\\CLSID";
            /// <summary>
            /// The braces around 0 form a format placeholder, not literal braces. A CLSID read from
            /// the key above already carries its own braces, so passing it as is gives a path such
            /// as CLSID\{guid}\LocalServer32.
            /// </summary>
            internal static readonly string LocalServer32       = "CLSID\\{0}\\LocalServer32";
        }

        /// <summary>
        /// The <see cref="Settings"></see> class contains the settings for the program.
        /// </summary>
        internal class Settings
        {
            #region UNEDITABLE
            /// <summary>
            /// Both values are fetched from Util once, when Settings is first touched, and stay
            /// fixed for the rest of the process.
            /// </summary>
            internal static readonly LicensingType LicensingType = Util.GetLicensingType();
            internal static readonly bool IsCommunilyEdition = Util.IsCommunityEdition();
            #endregion
        }

        /// <summary>
        /// The <see cref="Paths"></see> class contains all the paths to folders that the program uses.
        /// </summary>
        internal class Paths
        {
            #region UNEDITABLE
            /// <summary>
            /// These two are taken once from MSWordUtils and Installation at first use of Paths.
            /// Later changes to those sources don't reach these fields.
            /// </summary>
            internal static readonly string MSWordTemplates                 = MSWordUtils.TemplatesPath;
            internal static readonly string DefaultCSSFilesPath             = Installation.DefaultCSSFilesPath;
            internal static readonly string BackgroundsDirectory            = Path.Combine(Installation.Path, 
                                                                                         @"Themes\Images\Backgrounds");
            /// <summary>
            /// Path.Combine keeps the backslashes inside the relative part, so the result uses
            /// Windows separators throughout.
            /// </summary>
            internal static readonly string JavaViewer                      = Path.Combine(Installation.Path,
														                                     @"Tools\hsviewer.bat");
            internal static readonly string D2HMLMarkerImagesDirectory      = Path.Combine(Installation.Path,
                                                                                        "XHTMLEditor" + @"\Markers");
            /// <summary>
            /// The file sits directly in the current user's temp folder under a fixed name, so
            /// every run by that user resolves to the same file.
            /// </summary>
            internal static readonly string SourceMinCSS                    = Path.Combine(Path.GetTempPath(), 
                                                                                                "C1H_Source_min.css");
            /// <summary>
            /// The roaming application-data folder of the current user, with a two-level subfolder
            /// added.
            /// </summary>
            internal static readonly string UserAppDataDirectory            = Path.Combine(
                                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                @"VelteNor\DocToHelp");
            /// <summary>
            /// Built from UserAppDataDirectory, which must therefore stay declared above it.
            /// Otherwise this reads null and Path.Combine throws ArgumentNullException.
            /// </summary>
            internal static readonly string UserDictionaryDirectory         = Path.Combine(UserAppDataDirectory, 
                                                                                      @"Proof");
            #endregion
        }
        
        /// <summary>
        /// The <see cref="Files"></see> class contains all the files that the product must use.
        /// </summary>
        internal class Files
        {
            /// <summary>
            /// Bare file names with no folder. They are combined elsewhere with a directory such as
            /// Paths.UserDictionaryDirectory.
            /// </summary>
            internal static readonly String UserDictionary    = "Custom.dct";
            internal static readonly String Help3Manifest     = "HelpContentSetup.msha";
        }

        /// <summary>
        /// The <see cref="WordTemplates"></see> class contains all the Word Template files that the product uses.
        /// </summary>
        internal class WordTemplates
        {
            /// <summary>
            /// Each screen template has a Print counterpart and an A4 variant. Adding a layout
            /// means adding all matching names. Named as the installation's Templates/User ships them (a
            /// file system may tell case apart).
            /// </summary>
            internal static readonly string Normal = "C1H_NORM.dot";
            /// <summary>
            /// NoMargin and PrintNoMargin are also the screen and printed defaults chosen in
            /// D2HValues.DefaultTemplate and DefaultManualTemplate.
            /// </summary>
            internal static readonly string NoMargin = "C1H_NOMARGIN.dot";
            internal static readonly string PrintNormal = "C1H_PRNORM.dot";
            internal static readonly string PrintNoMargin = "C1H_PRNOMARGIN.dot";
            internal static readonly string NormalA4 = "C1H_NORM_A4.dot";
            internal static readonly string PrintNormalA4 = "C1H_PRNORM_A4.dot";
            internal static readonly string Side = "C1H_SIDE.dot";
            internal static readonly string PrintSide = "C1H_PRSIDE.dot";
            internal static readonly string SideA4= "C1H_SIDE_A4.dot";
            internal static readonly string PrintSideA4 = "C1H_PRSIDE_A4.dot";
            internal static readonly string Small = "C1H_SMAL.dot";
            internal static readonly string PrintSmall = "C1H_PRSMAL.dot";
            internal static readonly string SmallA4 = "C1H_SMAL_A4.dot";
            internal static readonly string PrintSmallA4 = "C1H_PRSMAL_A4.dot";
            /// <summary>
            /// These four share their base names with the dotnet style sheets in HTMLTemplates and
            /// differ only in extension, for example C1H_dotnet_src.dot and C1H_dotnet_src.css.
            /// </summary>
            internal static readonly string DotNetSource = "C1H_dotnet_src.dot";
            internal static readonly string DotNetHTML = "C1H_dotnet_html.dot";
            internal static readonly string DotNetHelp = "C1H_dotnet_hlp.dot";
            internal static readonly string DotNetPrint = "C1H_dotnet_prn.dot";
        }

        /// <summary>
        /// The <see cref="HTMLTemplates"></see> class contains all the HTML template files that the product uses.
        /// </summary>
        internal class HTMLTemplates
        {
            /// <summary>
            /// Each target (Source, HTML, Help, Print) has a user-editable name plus a full and a
            /// short C1H_ version.
            /// </summary>
            internal static readonly string UserSource = "Source.css";
            internal static readonly string SourceFull = "C1H_Source_full.css";
            internal static readonly string SourceShort = "C1H_Source_short.css";
            internal static readonly string UserHTML = "HTML.css";
            internal static readonly string HTMLFull = "C1H_HTML_full.css";
            internal static readonly string HTMLShort = "C1H_HTML_short.css";
            internal static readonly string UserHelp = "Help.css";
            internal static readonly string HelpFull = "C1H_Help_full.css";
            internal static readonly string HelpShort = "C1H_Help_short.css";
            internal static readonly string UserPrint = "Print.css";
            internal static readonly string PrintFull = "C1H_Print_full.css";
            internal static readonly string PrintShort = "C1H_Print_short.css";
            /// <summary>
            /// PrintNoMargin differs from the groups above: it has a user name and a single C1H_
            /// file, with no full or short pair. D2HValues.DefaultManualCSS points at it.
            /// </summary>
            internal static readonly string UserPrintNoMargin = "Print_nomargin.css";
            internal static readonly string PrintNoMargin = "C1H_Print_nomargin.css";
            internal static readonly string DotNetSource = "C1H_dotnet_src.css";
            internal static readonly string DotNetHTML = "C1H_dotnet_html.css";
            internal static readonly string DotNetHelp = "C1H_dotnet_hlp.css";
            internal static readonly string DotNetPrint = "C1H_dotnet_prn.css";
            /// <summary>
            /// Internal has no user-editable counterpart in this class.
            /// </summary>
            internal static readonly string Internal = "C1H_Internal.css";
        }

        /// <summary>
        /// The <see cref="MapFiles"></see> class contains all the map files that the product uses.
        /// </summary>
        internal class MapFiles
        {
            /// <summary>
            /// A single map file name with no folder, like the template names above.
            /// </summary>
            internal static readonly string WordToHTML = "C1H_Map_WordToHTML.map";
        }

        /// <summary>
        /// The <see cref="D2HValues"></see> class contains miscellaneous values for the program.
        /// </summary>
        internal class D2HValues
        {
            #region UNEDITABLE
            /// <summary>
            /// Displayed value of scale target font sizes for the "Generate Definition Topics" feature.
            /// </summary>
            internal const decimal ScaleFontSizeMinimum = 0.1m;

            /// <summary>
            /// Displayed value of scale target font sizes for the "Generate Definition Topics" feature.
            /// </summary>
            internal const decimal ScaleFontSizeMaximum = 10.0m;

            /// <summary>
            /// Fixed integers compiled in as constants. Callers refer to these names rather than
            /// repeating the numbers.
            /// </summary>
            internal const int BuiltinTopicTypeDefinition   = 16;
            internal const int BuiltinExpandText            = 51;
            internal const int BuiltinDropdownText          = 54;
            internal const int BuiltinPopupText             = 52;
            internal const int BuiltinContitional           = 30;
            internal const int BuiltinContitionalBlock      = 58;

            internal const string D2HGlossaryTerm           = "D2HGlossaryTerm";

            /// <summary>
            /// The glossary file names pass through the localizer, so they can differ per UI
            /// language. Code that looks for an existing glossary must use these fields, not the
            /// English literals.
            /// </summary>
            internal static readonly string GlossaryDoc     = C1Localizer.GetString("Glossary.doc");
            internal static readonly string GlossaryHTML    = C1Localizer.GetString("Glossary.htm");
            internal static readonly string GlossaryXHTML   = C1Localizer.GetString("Glossary.xml");
            /// <summary>
            /// These read fields of WordTemplates and HTMLTemplates, which start those classes on
            /// demand, so the order between classes does not matter here.
            /// </summary>
            internal static readonly string DefaultTemplate = Const.WordTemplates.NoMargin;
            internal static readonly string DefaultManualTemplate = Const.WordTemplates.PrintNoMargin;
            internal static readonly string DefaultManualCSS = Const.HTMLTemplates.PrintNoMargin;

            internal static readonly string GlossaryHeadingClass    = "GlossaryHeading";
            internal static readonly string GlossaryTermDefinition  = "Glossary Term Definition";
            /// <summary>
            /// A fixed, non-localized prefix, unlike the glossary file names above.
            /// </summary>
            internal static readonly string GlossaryTermTopicPrefix = "gloss_";
            internal static readonly string ManualMasterDocPostfix  = "-master";
            #endregion

            #region EDITABLE
            /// <summary>
            /// Hard-coded internal styles.
            /// </summary>
            internal static readonly String[] HTMLInternalStyles = {".textAlignLeft", ".textAlignCenter", ".textAlignRight"};
            #endregion 
        }

        /// <summary>
        /// The <see cref="PlatformNames"></see> class contains the platform names that are
        /// available in the product.
        /// </summary>
        internal class PlatformNames
        {
            /// <summary>
            /// Display names that are not passed through the localizer, so comparisons against them
            /// don't depend on the UI language. The field named HTML holds "NetHelp", the same text
            /// as SpecialFolders.TargetsDefaultFolders.NetHelp.
            /// </summary>
            internal static readonly string HTMLAny = "HTML (Any)";
            internal static readonly string HTMLHelp = "HTML Help 1.x";
            internal static readonly string JavaHelp = "JavaHelp";
            internal static readonly string MSHelp = "Microsoft Help 2.0";
            internal static readonly string HTML = "NetHelp";
            internal static readonly string Online = "Online Help";
            internal static readonly string Manual = "Printed Manual";
            internal static readonly string WinHelp = "WinHelp 4.0";
            internal static readonly string Help3 = "Microsoft Help System";
        }

        /// <summary>
        /// The <see cref="SpecialFolders"></see> class contains the names of the special folders
        /// the product uses.
        /// </summary>
        internal class SpecialFolders
        {
            #region NESTED CLASS
            /// <summary>
            /// The <see cref="TargetsDefaultFolders"></see> class contains the names of the default
            /// output folders for each target the product supports.
            /// </summary>
            internal class TargetsDefaultFolders
            {
                /// <summary>
                /// One folder name per target. Their texts need not match PlatformNames; for
                /// example, the Help3 platform is named "Microsoft Help System" while its folder is
                /// "MHS".
                /// </summary>
                internal const string WinHelp       = "Help";
                internal const string NetHelp       = "NetHelp";
                internal const string HtmlHelp      = "HTMLHelp";
                internal const string Manual        = "Manual";
                internal const string Help3         = "MHS";
                internal const string MSHelp        = "MSHelp";
                internal const string JavaHelp      = "JavaHelp";
                internal const string OracleHelp    = "OracleHelp";
            }
            #endregion
            
            /// <summary>
            /// Single folder names, without separators.
            /// </summary>
            internal const string Temp          = "Temp";
            internal const string Scripts       = "Scripts";
            internal const string Links         = "Links";
            internal const string LinksExt      = "LinksExt";
            internal const string Images        = "Images";
            internal const string ImagesExt     = "ImagesExt";
            internal const string LinkedDocuments = "LinkedDocuments";
            internal const string WebInf        = "Web-inf";
            internal const string Theme         = "Theme";
            internal const string HTMLSearch    = "HTMLSearch";
            internal const string Customize     = "Customize";
            internal const string ProjectInfo   = "ProjectInfo";
            internal const string Modules       = "Modules";
            internal const string AKLinks       = "AKLinks";
            internal const string DocToHelpOutput = "DocToHelpOutput";

            /// <summary>
            /// Unlike the names above, these hold two path parts joined by a backslash in verbatim
            /// strings, so combining one with a root adds two levels. TeamServer ends in a file
            /// name rather than a folder.
            /// </summary>
            internal const string TeamBackup    = @"D2HTeamTemp\Backup";
            internal const string TeamSettings  = @"D2HTeamInfo\TeamSettings";
            internal const string TeamServer    = @"D2HTeamInfo\srvmarker.ldh";
        }

        /// <summary>
        /// The <see cref="PropertyReadOnlyException"></see> class contains the error messages
        /// that are thrown when a property that is read-only is set.
        /// </summary>
        internal sealed class PropertyReadOnlyException
        {
            /// <summary>
            /// The class holds no exception logic, only this template. Formatting it with "Title"
            /// gives: The property "Title" is read-only.
            /// </summary>
            internal const string MessageTemplate = "The property \"{0}\" is read-only.";
        }

        /// <summary>
        /// The <see cref="D2HProperties"></see> class contains the hard-coded names of properties that are file dependent.
        /// </summary>
        internal sealed class D2HProperties
        {
            #region NESTED CLASSES
            /// <summary>
            /// The <see cref="PropertyNames"></see> class is the container for all the names of
            /// the properties that are file dependent.
            /// </summary>
            internal sealed class PropertyNames
            {
                /// <summary>
                /// The <see cref="Style"></see> class contains the names of the style dependent properties.
                /// </summary>
                internal sealed class Style
                {
                    /// <summary>
                    /// Each value spells its field name exactly. When renaming a field, keep its
                    /// string unchanged, since at run time only the string is seen.
                    /// </summary>
                    internal const string AutoContextId         = "AutoContextId";
                    internal const string AutoButtons           = "AutoButtons";
                    internal const string AutoKeyword           = "AutoKeyword";
                    internal const string AutoLink              = "AutoLink";
                    internal const string AutoNavigate          = "AutoNavigate";
                    internal const string AutoNext              = "AutoNext";
                    internal const string ContentsOnly          = "ContentsOnly";
                    internal const string SuppressEmptyTopics   = "SuppressEmptyTopics";
                    internal const string Untitled              = "Untitled";
                    internal const string MidTopic              = "MidTopic";
                    internal const string ExplicitAccess        = "ExplicitAccess";
                    internal const string NonScrolling          = "NonScrolling";
                    internal const string Popup                 = "Popup";
                    internal const string Window                = "Window";
                    internal const string Script                = "Script";
                }
            }
            #endregion
        }

        /// <summary>
        /// The <see cref="D2HMLValues"></see> class contains miscellaneous markup values.
        /// </summary>
        internal class D2HMLValues
        {
            /// <summary>
            /// The constants build on each other at compile time, so they need no particular
            /// declaration order.
            /// </summary>
            internal const string D2HMLAttribute            = "d2hml";
            internal const string TempStyle                 = "_tmp_d2hml";
            /// <summary>
            /// The leading double slash is the XPath descendant axis, so "//_tmp_d2hml" selects
            /// every element of that name at any depth in the document.
            /// </summary>
            internal const string PathToSelectTempNodes     = "//" + TempStyle;

            /// <summary>
            /// The secondary-part class name is defined once and fed into both CSS rules below, so
            /// renaming it here updates both.
            /// </summary>
            internal const string XHTMLSecondaryPartClass   = "C1HSecondaryPart";
            /// <summary>
            /// Doubled braces are escapes in String.Format. The result is " .C1HSecondaryPart
            /// {background-color:gainsboro;}", and the preview rule below hides the same class with
            /// display:none.
            /// </summary>
            internal static readonly string XHTMLDesignSecondaryPartCSS = 
                String.Format(" .{0} {{background-color:gainsboro;}}", XHTMLSecondaryPartClass);
            internal static readonly string XHTMLPreviewSecondaryPartCSS = 
                String.Format(" .{0} {{display:none;}}", XHTMLSecondaryPartClass);

            /// <summary>
            /// A bare suffix with no separator of its own.
            /// </summary>
            internal const string ConditionalBlockStyleNameSuffix = "block";
        }

        /// <summary>
        /// The <see cref="D2HExportImportStrings"></see> class contains miscellaneous export and import values.
        /// </summary>
        internal class D2HExportImportStrings
        {
            /// <summary>
            /// The namespace URI and its prefix are plain identifiers used in XML. Code that
            /// matches on them must use these exact strings.
            /// </summary>
            internal const string D2HNamespace = "http://www.doctohelp.com/c1d2h.xsd";
            internal const string D2HNamespacePrefix = "d2h";
            /// <summary>
            /// Concatenating a string and a char gives "d2h:", the form used before a local name in
            /// a qualified name.
            /// </summary>
            internal static readonly string D2HNamespacePrefixColon = D2HNamespacePrefix + ':';
            internal static readonly string SchemaFileName = @"file:///" + Path.Combine(Installation.Path, @"c1d2h.xsd");
        }
        #endregion

    }
}
