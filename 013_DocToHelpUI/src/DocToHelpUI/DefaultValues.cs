
/*
 * Supplies the fixed starting values for help-project settings: plain constants, static read-only
 * fields (some of them copied from Const.LocalizedDefaultValues), and nested classes that hold
 * window geometry and button flags. The nested classes come in four pairs of names, a plain window
 * and a matching ...Main window. Nothing here computes values or changes state; other code reads
 * these fields by name. Fields declared const are folded into each caller when it compiles,
 * whereas static readonly fields are filled in, in declaration order, when DefaultValues is
 * initialized, and that is when the localized values are read. Each nested class has its own
 * static initialization, separate from DefaultValues.
 */
namespace DocToHelpUI
{
	/// <summary>
	/// Every member is either const or static readonly, or is a nested class built the same way, so
	/// the class acts only as a lookup table. Being internal, it is visible only inside this
	/// assembly.
	/// </summary>
	internal class DefaultValues
	{
		// .............................
		// Define nonlocalized constants

		// Button appearance
		public const int ButtonLabelStyle = 0;                       

		// Tool button type
		public const int ButtonStyle = 0;                          // 0 = Standard,  1 = Combo button

		// Tool button separator
		public const bool ButtonSeparator = false;                 // false - No separator,  true = Show separator

		// Project documents
		public static readonly string OnPage = Const.LocalizedDefaultValues.OnPage;
		/// <summary>
		/// Unlike the const fields above, this and the fields that follow are static readonly, so
		/// their values are read at run time and are not copied into callers at compile time.
		/// </summary>
		public static readonly int ProjectDocumentTypes = 2; 
		/// <summary>
		/// The three source folder names are bare names with no path separators.
		/// </summary>
		public static readonly string DocumentSourceFolder = "Documents";
		public static readonly string XmlSourceFolder = "XMLDocuments";
		public static readonly string MediaSourceFolder = "Media";

		// Troubleshooting tab
		public static readonly bool KeepOutlineNumbers = false;
		public static readonly bool KeepPageBreaks = true;
		public static readonly bool AdjustLeftIndent = true;
		public static readonly bool TextPopups = false;
		public static readonly int MapNumberOffset = 0;
		public static readonly bool ModularHub = false;
		public static readonly bool OwnToc = false;         // false = Use user's Content Chart, true = DocToHelp builds one
		public static readonly int AutoContextId = 0;

		// Tri-pane Options Dialog, Settings tab
		public static readonly int Locale = Const.LocalizedDefaultValues.Locale;
		/// <summary>
		/// Separate code page and char set fields exist for the Help3 variant. Changing the general
		/// value does not change the Help3 one, so both must be edited if both should move.
		/// </summary>
		public static readonly int CodePage = Const.LocalizedDefaultValues.CodePage;
		public static readonly int CodePageHelp3 = Const.LocalizedDefaultValues.CodePageHelp3;
		public static readonly string CharSet = Const.LocalizedDefaultValues.CharSet;
		public static readonly string CharSetHelp3 = Const.LocalizedDefaultValues.CharSetHelp3;
		public static readonly int ColorReduction = 0;                  // 0 = Full color
		public static readonly int ScaleGraphics = -1;
		/// <summary>
		/// ImageFormatJaveHelp is a separate format code from ImageFormat, and the defaults differ:
		/// 4 here against 2 below.
		/// </summary>
		public static readonly int ImageFormat = 4;                     // jpeg
		public static readonly int ImageFormatJaveHelp = 2;
		public static readonly int BackgroundRepeat = 0;                // no repeat
		/// <summary>
		/// 16777215 is 0xFFFFFF, with all three color bytes at their maximum, which gives white
		/// whichever way the bytes are ordered.
		/// </summary>
		public static readonly int BackgroundColor = 16777215;          // white
		public static readonly bool GenerateCss = true;
		public static readonly bool GraphicsScaleWithFonts = false;
		public static readonly bool BinaryIndex = true;                 // Generate a binary index
		public static readonly bool BinaryToc = false;                  // Use XML Table of Contents with Help3
		public static readonly bool SkipGlossary = false;
		public static readonly string Title = Const.LocalizedDefaultValues.Title;         // Top heading, banner and <title> tag
		public static readonly string SuperTitle = Const.LocalizedDefaultValues.SuperTitle;	    // Tetiary banner heading
		public static readonly string Byline = Const.LocalizedDefaultValues.Byline;	     
		public static readonly bool Concatenate = true;                 // Concatenate topics into groups
		public static readonly bool LiveLinks = true;                   // Use dynamically decorated table of contents
		/// <summary>
		/// The unary plus has no effect, so the value is 2, which by the note beside it selects
		/// Native List Extensions.
		/// </summary>
		public static readonly int FixLists = +2;              // 0 = None,  1 = XHTML,  2 = Native List Extensions,  3 - Table Cell Indents
		public static readonly string DefaultFile = "default.htm";	        
		public static readonly bool DynamicToc = true;                  // Use JavaScript to expand and contract Table of Contents
		public static readonly bool Frameset = true;
		/// <summary>
		/// The heading flag and the popup flag below are separate and have opposite defaults, false
		/// here and true for popups.
		/// </summary>
		public static readonly bool ShowExpandText = false;             // Show expand/collapse text instead of globe on collapsible headings,
		public static readonly bool ShowDrodownText = true;             // Show expand/collapse text instead of globe on collapsible text popups,
		public static readonly bool UseTemplateText = true;             // Show error message instead of deny message when sections are not visible
		public static readonly int Compression = 0;               // 0 = None, 1 = Fully compiled HTML, 2 = Order files
		public static readonly bool OneBrowseSequence = true;           // Browse Table of Contents as a single sequence
		public static readonly string Theme = Const.LocalizedDefaultValues.Theme;
		public static readonly bool IgnoreFontNames = true;
		public static readonly bool IgnoreFontSizes = true;
		/// <summary>
		/// The scale factor is kept as text rather than as a number, so anything that reads it has
		/// to parse it before use.
		/// </summary>
		public static readonly string ScaleFontSizes = "1.0";
		public static readonly int Accessibility = 0;             // 0 = No additional markup, 1 = 508 Compliance text tags, 2 = Visual font markers
		public static readonly string StringNoMatch = Const.LocalizedDefaultValues.StringNoMatch;

		// Tri-pane Options Dialog, Search Settings tab
		public static readonly string SearchCaption = Const.LocalizedDefaultValues.SearchCaption;
		/// <summary>
		/// Code that lets a user edit the four search tuning values should keep them inside the
		/// ranges noted beside each one. These defaults sit inside those ranges: 40 in 1-101, 20 in
		/// 1+, 5 in 1-12 and 33 in 0-100.
		/// </summary>
		public static readonly int  ConfidenceLevel = 40;               // 1-101 percent
		public static readonly int  AnswerCount = 20;                   // 1+ answers found
		public static readonly int  StemSize = 5;                       // 1-12 characters in stem
		public static readonly int  StemPercent = 33;                   // 0-100 percent
		public static readonly bool SearchEnabled = true;               // Enable search feature
		public static readonly bool TargetSearchEnabled = false;
		/// <summary>
		/// These tab defaults are ints, while the same tabs also have bool defaults in
		/// HTMLHelpWindowMain.SearchTab and in the const ContentsTab, IndexTab and SearchTab
		/// further down. One tab therefore has several default fields of different types, and these
		/// are not linked to one another.
		/// </summary>
		public static readonly int  HasContentsTab = -1;
		public static readonly int  HasIndexTab = -1;
		public static readonly int  HasSearchTab = -1;
		public static readonly int  HideNavigationPane = 0;

		// Create PDF File
		public static readonly bool GeneratePDF = false;                // Create a PDF file
		/// <summary>
		/// Outlines default to on even though GeneratePDF defaults to off, so a user who turns on
		/// GeneratePDF finds OutlineInPDF already true.
		/// </summary>
		public static readonly bool OutlineInPDF = true;                // Generate outlines

		// Text Strings
		public static readonly string StringContents = Const.LocalizedDefaultValues.StringContents;
		/// <summary>
		/// Each string in this group is copied once from Const.LocalizedDefaultValues when the
		/// class is initialized, except StringFavoritesCaption. A later change in what that source
		/// returns does not reach these fields.
		/// </summary>
		public static readonly string StringFoundMany = Const.LocalizedDefaultValues.StringFoundMany;
		public static readonly string StringFoundZero = Const.LocalizedDefaultValues.StringFoundZero;
		public static readonly string StringFoundOne = Const.LocalizedDefaultValues.StringFoundOne;
		public static readonly string StringIndex = Const.LocalizedDefaultValues.StringIndex;
		public static readonly string StringIndexCaption = Const.LocalizedDefaultValues.StringIndexCaption;
		public static readonly string StringNext = Const.LocalizedDefaultValues.StringNext;
		public static readonly string StringPrevious = Const.LocalizedDefaultValues.StringPrevious;
		public static readonly string StringReturnToIndex = Const.LocalizedDefaultValues.StringReturnToIndex;
		public static readonly string StringSearch = Const.LocalizedDefaultValues.StringSearch;
		public static readonly string StringSearchCaption = Const.LocalizedDefaultValues.StringSearchCaption;
		public static readonly string StringSearchGo = Const.LocalizedDefaultValues.StringSearchGo;
		public static readonly string StringSearchHighlight = Const.LocalizedDefaultValues.StringSearchHighlight;
		public static readonly string StringSyncToc = Const.LocalizedDefaultValues.StringSyncToc;
		public static readonly string StringEMail = Const.LocalizedDefaultValues.StringEMail;
		public static readonly string StringPrint = Const.LocalizedDefaultValues.StringPrint;
		public static readonly string StringHideNavigationPane = Const.LocalizedDefaultValues.StringHideNavigationPane;
		public static readonly string StringFavorites = Const.LocalizedDefaultValues.StringFavorites;
		public static readonly string StringFavoritesAdd = Const.LocalizedDefaultValues.StringFavoritesAdd;
		/// <summary>
		/// Unlike the strings around it, this caption is a literal rather than a localized lookup,
		/// so it does not vary with locale.
		/// </summary>
		public static readonly string StringFavoritesCaption = "";
		public static readonly string StringFavoritesDelete = Const.LocalizedDefaultValues.StringFavoritesDelete;
		public static readonly string ButtonLabel = Const.LocalizedDefaultValues.ButtonLabel;
		public static readonly string EMailAddress = Const.LocalizedDefaultValues.EMailAddress;

		// Windows Screen Position Options, Size and Position tab
		public class NetHelpWindow	// .Net Help screen position
		{
			/// <summary>
			/// Left 680 plus Width 315 puts the right edge at 995, while NetHelpWindowMain spans 20
			/// to 640. By default the two windows therefore sit side by side with a 40-unit gap,
			/// both at Top 10, with heights of 500 and 520.
			/// </summary>
			public static readonly int    Left             = 680;
			public static readonly int    Top              = 10; 
			public static readonly int    Width            = 315; 
			public static readonly int    Height           = 500; 
			public static readonly bool   AdjustForScreenSize = false; 
		}
	
		public class NetHelpWindowMain	// .Net Help screen position
		{
			public static readonly int    Left             = 20;
			public static readonly int    Top              = 10; 
			public static readonly int    Width            = 620; 
			public static readonly int    Height           = 520; 
			public static readonly bool   AdjustForScreenSize = false; 
		}
		
		public class JavaHelpWindow	// JavaHelp screen position
		{
			/// <summary>
			/// This class holds the same numbers as NetHelpWindow field for field, and
			/// JavaHelpWindowMain likewise matches NetHelpWindowMain. They are independent copies,
			/// so editing one pair leaves the other unchanged.
			/// </summary>
			public static readonly int    Left             = 680;
			public static readonly int    Top              = 10; 
			public static readonly int    Width            = 315; 
			public static readonly int    Height           = 500; 
			public static readonly bool   AdjustForScreenSize = false; 
		}

		public class JavaHelpWindowMain	// JavaHelp screen position
		{
			public static readonly int    Left             = 20;
			public static readonly int    Top              = 10; 
			public static readonly int    Width            = 620; 
			public static readonly int    Height           = 520; 
			public static readonly bool   AdjustForScreenSize = false; 
		}

		public class WinHelpWindow	// Win Help screen position
		{
			/// <summary>
			/// This window spans 680 to 1015 across and 60 to 660 down, while WinHelpWindowMain
			/// spans 20 to 550 across and 20 to 800 down, leaving a 130-unit horizontal gap.
			/// AdjustForScreenSize is true in both WinHelp classes and false in the other window
			/// classes.
			/// </summary>
			public static readonly int    Left             = 680;
			public static readonly int    Top              = 60; 
			public static readonly int    Width            = 335; 
			public static readonly int    Height           = 600; 
			public static readonly bool   AdjustForScreenSize = true; 
			/// <summary>
			/// 14876671 is 0xE2FFFF. Read as B-G-R, that is blue 0xE2, green 0xFF and red 0xFF,
			/// which gives the light yellow named beside it.
			/// </summary>
			public static readonly int    TopicColor       = 14876671;    // Light yellow topic color (B-G-R)
			/// <summary>
			/// 0xC0C0C0 has the same byte in every position, so it reads the same in B-G-R or R-G-B
			/// order.
			/// </summary>
			public static readonly int    NonscrollingColor = 0XC0C0C0;  // Silver color of non-scrolling areas
			public static readonly bool   AlwaysOnTop      = false;
			public static readonly bool   Maximized        = false;
			public static readonly bool   AutoSizeHeight   = true;
			/// <summary>
			/// Every button flag in this class is false. WinHelpWindowMain instead turns on
			/// HelpTopics, Print, Back, Options and Browse, and leaves Contents, Index and Find
			/// off.
			/// </summary>
			public static readonly bool   ShowContentsButton = false;
			public static readonly bool   ShowIndexButton  = false;
			public static readonly bool   ShowHelpTopicsButton = false;
			public static readonly bool   ShowFindButton   = false;
			public static readonly bool   ShowPrintButton  = false;
			public static readonly bool   ShowBackButton   = false;
			public static readonly bool   ShowOptionsButton = false;
			public static readonly bool   ShowBrowseButtons = false;
		}

		public class WinHelpWindowMain	// WinHelp screen position
		{
			public static readonly int    Left             = 20;
			public static readonly int    Top              = 20; 
			public static readonly int    Width            = 530; 
			public static readonly int    Height           = 780; 
			public static readonly bool   AdjustForScreenSize = true; 
			public static readonly int    TopicColor       = 14876671;    // Light yellow topic color (B-G-R)
			public static readonly int    NonscrollingColor = 0XC0C0C0;  // Silver color of non-scrolling areas
			public static readonly bool   AlwaysOnTop      = false;
			public static readonly bool   Maximized        = false;
			public static readonly bool   AutoSizeHeight   = false;
			public static readonly bool   ShowContentsButton = false;
			public static readonly bool   ShowIndexButton  = false;
			public static readonly bool   ShowHelpTopicsButton = true;
			public static readonly bool   ShowFindButton   = false;
			public static readonly bool   ShowPrintButton  = true;
			public static readonly bool   ShowBackButton   = true;
			public static readonly bool   ShowOptionsButton = true;
			public static readonly bool   ShowBrowseButtons = true;
		}

		public class HTMLHelpWindow	//3.0 tri-pane window
		{
			/// <summary>
			/// Left 700 differs from the 680 used by the other secondary windows. The window spans
			/// 700 to 1015, and HTMLHelpWindowMain spans 10 to 630.
			/// </summary>
			public static readonly int    Left             = 700;
			public static readonly int    Top              = 10;
			public static readonly int    Width            = 315;
			public static readonly int    Height           = 500;
			public static readonly bool   AdjustForScreenSize = false;

			/// <summary>
			/// A 200-wide navigation pane in a 315-wide window leaves 115 for the rest. In
			/// HTMLHelpWindowMain the same 200 leaves 420 of 620. TriPaneWindow is false here and
			/// true there.
			/// </summary>
			public static readonly int    NavigationPaneWidth = 200; 
			public static readonly bool   AlwaysOnTop      = false;
			public static readonly bool   Maximized        = false;
			public static readonly bool   SaveUserPosition = true;
			public static readonly bool   ShowHideShowButton = false;
			public static readonly bool   ShowLocateButton = false;
			public static readonly bool   ShowPreviousButton = false;
			public static readonly bool   ShowNextButton   = false;
			public static readonly bool   ShowBackButton   = false;
			public static readonly bool   ShowForwardButton = false;
			public static readonly bool   ShowStopButton   = false;
			public static readonly bool   ShowRefreshButton = false;
			public static readonly bool   ShowHomeButton   = false;
			public static readonly bool   ShowFontButton   = false;
			public static readonly bool   ShowPrintButton  = false;
			public static readonly bool   ShowOptionsButton = false;
			public static readonly bool   ShowJump1Button  = false;
			public static readonly bool   ShowJump2Button  = false;
			public static readonly bool   TriPaneWindow    = false;
			public static readonly bool   SearchTab        = false;
			public static readonly bool   SearchTabAdvanced = false;
			public static readonly bool   FavoritesTab     = false;
			public static readonly bool   HideNavigationPane = false;
			public static readonly bool   AutoHideNavigationPane = false;
			public static readonly bool   AutoSyncNavigationPane = false;
			public static readonly bool   Global           = true;
		}

		public class HTMLHelpWindowMain	//3.0 tri-pane window
		{
			public static readonly int    Left             = 10; 
			public static readonly int    Top              = 10; 
			public static readonly int    Width            = 620; 
			public static readonly int    Height           = 520; 
			public static readonly bool   AdjustForScreenSize = false; 
			
			public static readonly int    NavigationPaneWidth = 200; 
			public static readonly bool   AlwaysOnTop      = false;
			public static readonly bool   Maximized        = false;
			public static readonly bool   SaveUserPosition = true;  
			/// <summary>
			/// Compared with HTMLHelpWindow, the main window turns on the HideShow, Back, Print and
			/// Options buttons, TriPaneWindow, SearchTab, SearchTabAdvanced and
			/// AutoSyncNavigationPane. SaveUserPosition and Global are true in both classes.
			/// </summary>
			public static readonly bool   ShowHideShowButton = true;  
			public static readonly bool   ShowLocateButton = false;
			public static readonly bool   ShowPreviousButton = false;
			public static readonly bool   ShowNextButton   = false;
			public static readonly bool   ShowBackButton   = true; 
			public static readonly bool   ShowForwardButton = false;
			public static readonly bool   ShowStopButton   = false;
			public static readonly bool   ShowRefreshButton = false;
			public static readonly bool   ShowHomeButton   = false;
			public static readonly bool   ShowFontButton   = false;
			public static readonly bool   ShowPrintButton  = true; 
			public static readonly bool   ShowOptionsButton = true;
			public static readonly bool   ShowJump1Button  = false;
			public static readonly bool   ShowJump2Button  = false;
			public static readonly bool   TriPaneWindow    = true;
			public static readonly bool   SearchTab        = true;
			public static readonly bool   SearchTabAdvanced = true;
			public static readonly bool   FavoritesTab     = false;
			public static readonly bool   HideNavigationPane = false;
			public static readonly bool   AutoHideNavigationPane = false;
			public static readonly bool   AutoSyncNavigationPane = true;
			public static readonly bool   Global           = true;
		}

		// Default values
		public const bool ContentsTab                 = true;         
		public const bool IndexTab                    = true;         
		public const bool SearchTab                   = true;
		/// <summary>
		/// The favorites tab default depends on the name: false for FavoritesTabJavaHelp and true
		/// for FavoritesTabNetHelp, while HTMLHelpWindowMain.FavoritesTab is false.
		/// </summary>
		public const bool FavoritesTabJavaHelp        = false; 
		public const bool FavoritesTabNetHelp         = true; 
		public const string PrefixIndexListFile        = "TX_";
		public const string PrefixTopicListFile        = "TL_";
		public const int  WordDocFormat = 0; 
		public const int  SearchType = 0;         // 0 = Create index file, 1 = Plain text search
		public const int  TopicsFound = 0;        // 0 - 2
		/// <summary>
		/// All ten warning flags, from ContentsTitleWarning through SuppressEmptyWarning, default
		/// to true.
		/// </summary>
		public const bool ContentsTitleWarning = true;
		public const bool DisplayTitleWarning = true;
		public const bool PopupLinkWarinig = true;
		public const bool BookmarkLinkWarning = true;
		public const bool MidTopicLinkWarning = true;
		public const bool GroupLinkWarning = true;
		public const bool KeywordLinkWarning = true;
		public const bool KeywordLevelWarning = true;
		public const bool ContentsOnlyWarning = true;		
		public const bool SuppressEmptyWarning = true;
		public const bool SelfBranded = true;        // false = Write generator name into documents
		/// <summary>
		/// Both version values are the text "100" rather than numbers, and as consts they are
		/// copied into each caller at compile time.
		/// </summary>
		public const string ProductVersion = "100";
		public const string TocParentVersion = "100";
        public const int SectionBreak = 5; // odd page - noHeadersFooters
		/// <summary>
		/// From here the fields are static readonly again, so they are read at run time instead of
		/// being folded into callers.
		/// </summary>
		public static readonly bool OnlineOnly = false;
		public static readonly bool AutoGlossaryLinks = true;
		/// <summary>
		/// Both window names are plain literals, not localized lookups, so they are the same in
		/// every locale.
		/// </summary>
		public static readonly string MainWindowName = "main";
		public static readonly string SecondaryWindowName = "proc";
	}
}
