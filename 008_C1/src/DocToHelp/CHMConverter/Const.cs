/*
 * Collects the fixed strings, numeric codes, bit flags and localized messages used while turning
 * an HTML Help project (.hhp) or an RH project into a D2H project. It holds no logic. Literal
 * constants are embedded at each use site when compiled, while the static readonly strings and
 * static arrays are filled once, when Const is first touched. The nested classes group what is
 * needed to read an RH project: SQL queries with their column indices for a database opened
 * through the Jet OLE DB connection string, XPath expressions for the XML form, and section
 * headers and property keys for the text form. The PIM* pieces, style names and HTML tag lists
 * describe the markup written into and scanned in topic files.
 */
using System;
using C1.Util.Localization;

namespace C1.DocToHelp.CHMConverter
{
	/// <summary>
	/// Every member is const or static, so callers use them through the class name, for example
	/// Const.HHPExtension.
	/// </summary>
	internal class Const
	{
		#region Constants

		/// <summary>
		/// COM programmatic identifier in the usual Component.Class form, by which the automation
		/// server can be found by name.
		/// </summary>
		internal const string D2HProgID = "DocToHelp.Application" ;

		// DOC-TO-HELP parameters
		internal const string ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0};";
		// Doc-To-Help 3.1 naming of topics: HTMLnnnnn.htm, which is a reserved name for RoboHelp!
		internal const string EmptyHTMLFileNamePrefix = "_D2H_";
		/// <summary>
		/// Carries its leading dot, like the other *Extension constants here and unlike the entries
		/// of RHFileExtensions.
		/// </summary>
		internal const string HTMLFileExtension			= ".htm";
		/// <summary>
		/// Upper bound on the name generated for an empty topic file that starts with
		/// EmptyHTMLFileNamePrefix.
		/// </summary>
		internal const int	EmptyHTMLFileMaxNameLength	= 80 ;
		/// <summary>
		/// Minimal HTML 4.0 Transitional page with an empty BODY, lines joined by CRLF; the
		/// concatenation is made only of literals, so it is folded at compile time and stays a
		/// const.
		/// </summary>
		internal const string EmptyHTMLFile =
			"<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n"
			+ "<HTML>\r\n"
			+ "<HEAD>\r\n"
			+ "<META http-equiv=Content-Type content=\"text/html; charset=windows-1252\">\r\n"
			+ "</HEAD>\r\n"
			+ "<BODY>\r\n"
			+ "</BODY></HTML>" ;
		/// <summary>
		/// The LINK title and href repeat D2HStyleSheetTitle and the
		/// D2HStyleSheetDir/D2HMinSourceStyleSheetName path by hand, so renaming those constants
		/// does not update this page; the leading "../" resolves only when the page sits one folder
		/// below DefaultCSSFiles' parent, such as D2HDocumentSourceDir.
		/// </summary>
		internal const string GlossaryHTMLFile =
			"<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n"
			+ "<HTML><HEAD>\r\n"
			+ "<META http-equiv=Content-Type content=\"text/html; charset=windows-1252\">\r\n"
			+ "<TITLE>Glossary of Terms</TITLE>\r\n"
			+ "<LINK title=_d2hDefaultCSS href=\"../DefaultCSSFiles/C1H_Source_short.css\" rel=stylesheet>\r\n"
			+ "</HEAD><BODY>\r\n"
			+ "<H1>Glossary of Terms</H1>\r\n"
			+ "</BODY></HTML>" ;
		/// <summary>
		/// Placeholder topic title text, shown in parentheses so it reads as a marker rather than a
		/// real heading.
		/// </summary>
		internal const string EmptyTopicTitle = "(empty)" ;
		internal const string PathParentDirSymbol = ".." ;
		/// <summary>
		/// Joined with a level digit to form a heading tag name, for example "H" + 3 gives "H3";
		/// valid levels run up to MaxHTagLevel.
		/// </summary>
		internal const string HTagName = "H" ;
		internal const string FileProtocol = "file:///" ;

		// Project files extensions
		internal const string HHPExtension		= ".hhp";
		/// <summary>
		/// Display form of the accepted extension, which evaluates to "(.hhp)".
		/// </summary>
		internal const string HHPExtensions		= "(" + HHPExtension + ")";
		internal const string D2HExtension      = ".d2h";
		internal const string RHExtension1		= ".xpj";
		internal const string RHExtension2		= ".mpj";
		/// <summary>
		/// Evaluates to "(.xpj, .mpj)"; the same two extensions appear in
		/// BrowseForProjectFilterRoboHelp, so adding an extension means updating both.
		/// </summary>
		internal const string RHHTMLExtensions	= "(" + RHExtension1 + ", " + RHExtension2 + ")";
		internal const string RHExtension3		= ".hpr";
		internal const string RHLayoutExtension	= ".ssl";
		internal const string RHGlossaryExtension = ".glo";
		internal const string RHPreSingleSourceExtension = ".pss";
		/// <summary>
		/// Bare name without extension; the RH glossary extension is held separately in
		/// RHGlossaryExtension.
		/// </summary>
		internal const string GlossaryFileName	= "Glossary";

		// Word tables
		internal const int ProjectSourceWord	= 0;

		// Doc-To-Help 3.0 document type
		internal const int DocTypeDoc	= 0 ;
		/// <summary>
		/// Document type codes are not contiguous (0, 3, 10), so they are stored values to compare
		/// with, not indices into an array.
		/// </summary>
		internal const int DocTypeHtml	= 3 ;
		/// <summary>
		/// XHTML has its own code, distinct from plain HTML (3), so a check for HTML sources has to
		/// test both when both are meant.
		/// </summary>
		internal const int DocTypeXhtml	= 10 ;

		// Doc-To-Help 3.0 file type
		internal const int FileTypeDot = 1 ;

		// Doc-To-Help 3.0 table of contents type
		internal const int TopicTypeLevel = 99 ;

		// Doc-To-Help 3.0 index type
		internal const int IndexTypeCharacterStyle	= 2 ;
		/// <summary>
		/// Index and association types share the same numbering: 0 for user entries, 2 for
		/// character-style entries.
		/// </summary>
		internal const int IndexTypeUser			= 0 ;

		// Doc-To-Help 3.0 association type
		internal const int AssocTypeCharacterStyle	= 2 ;
		internal const int AssocTypeUser			= 0 ;

		// Doc-To-Help 3.0 background image repeate
		internal const int BackgoundRepeatTiled		= 1 ;

		// Doc_To_Help 3.0 built-in style ids.
		internal const int BuiltInStyleIdGlossaryHeading  = 48;
		/// <summary>
		/// Style id codes are stored values; the glossary heading (48) and glossary of terms (15)
		/// ids are unrelated numbers and cannot be derived from one another.
		/// </summary>
		internal const int BuiltInStyleIdGlossaryOfTerms  = 15;

		// Word built-in style ids.
		internal const int BuiltInStyleIdGlossaryHeadingNoAutoLinks  = 55; // Heading 8

		// Doc-To-Help 3.0 style heading levels
		internal const int MaxHeadingStyleLevel = 9 ;
		/// <summary>
		/// HTML defines only H1 to H6, while style levels reach MaxHeadingStyleLevel (9), so levels
		/// 7 to 9 have no matching tag.
		/// </summary>
		internal const int MaxHTagLevel = 6 ;  // H1, ..., H6

		// Heading style conversion
		internal const string HTMLHeadingClassName = ".level" ;
		/// <summary>
		/// The trailing space lets a level be appended directly: "Heading " + 2 gives "Heading 2";
		/// likewise ".level" + 2 gives the CSS class selector ".level2".
		/// </summary>
		internal const string WordHeadingStyleName = "Heading " ;
		/// <summary>
		/// Level limit used for a newly created project, lower than the full MaxHeadingStyleLevel
		/// of 9.
		/// </summary>
		internal const int MaxHeadingStyleLevelInNewProject = 5 ;

		// Doc-To-Help 3.0 style types
		internal const int StyleTypeHeadingText	= 11 ;
		/// <summary>
		/// Style type codes: 11 for heading text, 10 for body text.
		/// </summary>
		internal const int StyleTypeBodyText	= 10 ;
		// Doc-To-Help 3.0 built-in style ids.
		internal const int BuiltInStyleWhatsThis = 29 ;

		// Word built-in style ids.
		internal const int wdStyleHeading1 = -2 ;	// Heading 1

		// Doc-To-Help 3.0 numbers of fields for the types
		internal const int MaxDBStringLegth		= 255 ;
		/// <summary>
		/// Field widths in the target database: 255 characters for general strings, 64 for short
		/// names; longer values do not fit, and LogTruncatedString is the log text for a shortened
		/// name.
		/// </summary>
		internal const int MaxDBShortNameLegth	= 64 ;

		// RoboHelp internal image format codes
		internal const int RHImageFormatJpeg = 3041 ;
		
		// Doc-To-Help internal image format codes
		internal const int D2HImageFormatJpeg = 1 ;

		// Popup window attributes
		internal const uint WindowStateCustomTabMask			= 0x0FF80000 ;

		// Registry keys
		internal const string D2HRegistryKeyInstallation = @"SOFTWARE\VelteNor\Doc-To-Help\Installation" ;

		/// <summary>
		/// Folder names relative to the D2H project directory; D2HStyleSheetPath spells out
		/// D2HStyleSheetDir plus D2HMinSourceStyleSheetName with a backslash, unlike the forward
		/// slash in GlossaryHTMLFile.
		/// </summary>
		internal const string D2HDocumentSourceDir = "Documents";
		internal const string D2HStyleSheetTitle = "_d2hDefaultCSS";
		internal const string D2HStyleSheetDir = "DefaultCSSFiles";
		internal const string D2HStyleSheetPath = "DefaultCSSFiles\\C1H_Source_short.css";
		/// <summary>
		/// Style sheets come in full/short (or nomargin/short) pairs per output kind: source, HTML
		/// target, WinHelp and printed manual.
		/// </summary>
		internal const string D2HMaxSourceStyleSheetName = "C1H_Source_full.css";
		internal const string D2HMinSourceStyleSheetName = "C1H_Source_short.css";
		internal const string D2HMaxTargetStyleSheetName = "C1H_HTML_full.css";
		internal const string D2HMinTargetStyleSheetName = "C1H_HTML_short.css";
		internal const string D2HMaxWinHelpStyleSheetName = "C1H_Help_full.css";
		internal const string D2HMinWinHelpStyleSheetName = "C1H_Help_short.css";
		internal const string D2HWinHelpTemplateName = "C1H_HELP.dot";
		internal const string D2HMaxManualStyleSheetName = "C1H_Print_nomargin.css";
		internal const string D2HMinManualStyleSheetName = "C1H_Print_short.css";
		/// <summary>
		/// Word template (.dot) names, kept next to the style sheet names they pair with.
		/// </summary>
		internal const string D2HMinSourceTemplateName = "C1H_NOMARGIN.dot";	
		/// <summary>
		/// Window names "main" and "proc" refer to help window definitions by name.
		/// </summary>
		internal const string D2HMainWindowName = "main";
		internal const string D2HProcWindowName = "proc";
		// Convert from/to project markup
		internal static string[] NonuniqueParamNames =
		{
			"Name",		// D2H_PROP_NAME, RH_PARAMETER_NAME_NAME
			"Local",	// D2H_PROP_LINKTAG, RH_PARAMETER_NAME_LOCAL
			"Keyword",	// D2H_PROP_KEYWORD, RH_PARAMETER_NAME_KEYWORD1
			"ALink Name"// D2H_PROP_ALINKNAME, RH_PARAMETER_NAME_ALINKNAME
		};

		/// <summary>
		/// Same text as Backslash; both are a single backslash character, written escaped in a
		/// regular string literal.
		/// </summary>
		internal const string EscapeChar = "\\";

		/// <summary>
		/// Separators of the PIM markup: "|" starts a property, ";" separates secondary properties,
		/// "=" splits name from value, "+" joins array items, "," separates secondary keywords and
		/// ":" separates attribute parts.
		/// </summary>
		internal const string PIMSeparator				= "|"	;
		internal const string Slash						= "/"	;
		internal const string Backslash					= "\\"	;
		/// <summary>
		/// Closes a bracketed section header such as those in RHSection, for example after
		/// RHSection.Target and a target name.
		/// </summary>
		internal const string EndSection				= "]"	;
		internal const string PIMPropertySeparator		= ";"	;
		internal const string PIMPropertyValueSeparator = "="	;
		internal const string PIMArraySeparator			= "+"	;
		internal const string PIMSecondaryKeywordSeparator = ","	;
		internal const string PIMAttributeSeparator = ":"	;

		/// <summary>
		/// Most property markers are PIMSeparator + name + PIMPropertyValueSeparator, for example
		/// "|tag=" = "|" + "tag" + "=".
		/// </summary>
		internal const string PIMTagProperty				= "|tag="				;
		internal const string PIMLinkTagProperty			= "|linktag="			;
		/// <summary>
		/// Same text as PIMAttributePropertyMain without the leading "|", for use after a separator
		/// has already been written.
		/// </summary>
		internal const string PIMAttributeProperty			= "attribute="			;
		internal const string PIMAttributePropertyMain		= "|attribute="			;
		internal const string PIMKeywordProperty			= "|keyword="			;
		internal const string PIMGroupProperty				= "|group="				;
		/// <summary>
		/// Starts with PIMPropertySeparator ";" rather than "|", so it is a sub-property attached
		/// to a preceding "|" property.
		/// </summary>
		internal const string PIMWindowProperty				= ";window="			;
		internal const string PIMDisplayTitleProperty		= "|displaytitle="		;
		internal const string PIMWinHelpMacroProperty		= "|winhelpmacro="		;
		/// <summary>
		/// Carries its value "true" inline, so it is appended whole and takes no separate value.
		/// </summary>
		internal const string PIMDefaultTopicProperty		= "|default=true"		;
		internal const string PIMContextIdProperty			= "|contextid="			;
		internal const string PIMContentsTitleProperty		= "|contentstitle="		;
		/// <summary>
		/// Like PIMWindowProperty, a ";" sub-property with its value "true" built in.
		/// </summary>
		internal const string PIMDisplayAsButtonProperty	= ";displayasbutton=true";
		/// <summary>
		/// Wraps markup in a span with inline display:none, so the property text stays in the HTML
		/// file but browsers do not render it; each Begin needs a matching End.
		/// </summary>
		internal const string PIMHidePropertiesBegin		= "<span style=\"display:none\">"	;
		internal const string PIMHidePropertiesEnd		    = "</span>"							;

		/// <summary>
		/// Attribute name under which the d2hml markup is kept on an HTML element.
		/// </summary>
		internal const string D2HMLAttribute = "d2hml" ;

		/// <summary>
		/// Character and paragraph style names that mark hyperlinks, popups, keywords, groups,
		/// conditional text, topic properties, expanding, dropdown and inline popup text in source
		/// documents.
		/// </summary>
		internal const string StyleNameJump						= "C1HJump" ;
		internal const string StyleNamePopup					= "C1HPopup" ;
		internal const string StyleNameKeywordInvisible		= "C1HIndexInvisible" ;
		internal const string StyleNameGroupInvisible			= "C1HGroupInvisible" ;
		internal const string StyleNameKeywordLink			= "C1HKeywordLink" ;
		internal const string StyleNameGroupLink				= "C1HGroupLink" ;
		internal const string StyleNameConditional				= "C1HConditional" ;
		internal const string StyleNameTopicProperties		= "C1HTopicProperties" ;
		internal const string StyleNameExpandText				= "C1HExpandText" ;
		internal const string StyleNameExpand					= "C1HInlineExpand" ;
		internal const string StyleNameDropdownText			= "C1HDropdownText" ;
		internal const string StyleNameDropdown				= "C1HInlineDropdown" ;
		internal const string StyleNameInlinePopup			= "C1HInlinePopup" ;
		internal const string StyleNamePopupText				= "C1HPopupText" ;
		/// <summary>
		/// The Word style name contains a space; the HTML forms drop it, because an HTML class
		/// attribute splits on whitespace, and the leading dot in StyleHtmlNameGlossaryHeading
		/// makes it a CSS class selector.
		/// </summary>
		internal const string StyleNameGlossaryHeading		= "Glossary Heading" ;
		internal const string StyleNameGlossaryHeadingHTML  = "GlossaryHeading" ;
		internal const string StyleHtmlNameGlossaryHeading  = ".GlossaryHeading" ;
		/// <summary>
		/// HTML class name for the glossary heading variant without automatic links, matching
		/// BuiltInStyleIdGlossaryHeadingNoAutoLinks.
		/// </summary>
		internal const string StyleNameGlossaryHeadingNoAutoHTML = "GlossaryHeadingNoAutoLinks" ;
		internal const string StyleNamePopupTopicTextHTML  = "C1HPopupTopicText" ;

		// Attribute names
		internal const string AttributeNameBuild					= "Build";
		/// <summary>
		/// Attribute names are case-sensitive strings; "Build" carries conditional build tags,
		/// "HeadersAndFooters" the header and footer setting.
		/// </summary>
		internal const string AttributeNameHeadersAndFooters		= "HeadersAndFooters";

		// Related topics link group
		internal const string RelatedTopicsGroupPrefix	= "RelatedTopics_";

		// Dates/time
		internal const int TimeBeforeFilesComparedToOneFile	= 20; // in seconds

		// Special classids
		internal const string KeywordDefClassIdStr	= "1e2a7bd0-dab9-11d0-b93a-00c04fc99f9e";
		/// <summary>
		/// GUIDs stored lowercase, without braces or a "clsid:" prefix, so matching text taken from
		/// an OBJECT classid attribute must account for both the prefix and letter case.
		/// </summary>
		internal const string HHCtrlClassIdStr		= "adb880a6-d8ff-11cf-9377-00aa003b7a11";
		/// <summary>
		/// MIME type text of an OBJECT element that hosts an OLE control.
		/// </summary>
		internal const string TypeXOleObject		= "application/x-oleobject";

		// Log file
		internal const string LogFileName	= "conversion.log" ;

		// Strings related to the plurals problem
		internal const string ManyPrefix = "%d ";
		/// <summary>
		/// "%d " is a printf-style count placeholder followed by a space; "1 " is the literal form
		/// for a count of one.
		/// </summary>
		internal const string OnePrefix = "1 ";

		// Glossary
		internal const string GlossaryHeadingText	= "Glossary Of Terms";
		/// <summary>
		/// Prefix placed before a glossary term to form a name, for example "gloss_" + "Widget"
		/// gives "gloss_Widget"; GlossaryHeadingText capitalizes "Of", unlike the title in
		/// GlossaryHTMLFile.
		/// </summary>
		internal const string GlossaryTermPrefix = "gloss_" ;

		// Log stage
		internal const string LogStagePrefix = "* " ;

		// HTML Help and RoboHelp
		internal const string D2HTargetNameNetHelp	= "NetHelp";
		/// <summary>
		/// Target type codes run 0 to 5 and then 7; the value 6 is not defined here.
		/// </summary>
		internal const int D2HTargetTypeIdWinHelp	= 0;	// WinHelp
		internal const int D2HTargetTypeIdNetHelp	= 1;	// NetHelp
		internal const int D2HTargetTypeIdHTMLHelp	= 2;	// HTMLHelp
		internal const int D2HTargetTypeIdManual	= 3;	// Manual
		internal const int D2HTargetTypeIdMSHelp	= 4;	// MSHelp
		internal const int D2HTargetTypeIdJavaHelp	= 5;	// JavaHelp
		internal const int D2HTargetTypeIdHelp3	= 7;	// Help3
		/// <summary>
		/// Lists six ids and leaves out D2HTargetTypeIdHelp3 (7), so a loop over this array never
		/// visits the Help3 target.
		/// </summary>
		internal static int[] D2HTargetTypeIds = new int[]
		{
			D2HTargetTypeIdWinHelp,
			D2HTargetTypeIdNetHelp,
			D2HTargetTypeIdHTMLHelp,
			D2HTargetTypeIdManual,
			D2HTargetTypeIdMSHelp,
			D2HTargetTypeIdJavaHelp
		} ;	

		/// <summary>
		/// Output folder per target type, in the same order as the ids; the Help3 folder name "MHS"
		/// does not repeat the target name.
		/// </summary>
		internal const string D2HTargetFolderWinHelp	= "Help";
		internal const string D2HTargetFolderNetHelp	= "NetHelp";
		internal const string D2HTargetFolderHTMLHelp	= "HTMLHelp";
		internal const string D2HTargetFolderManual		= "Manual";
		internal const string D2HTargetFolderMSHelp		= "MSHelp";
		internal const string D2HTargetFolderJavaHelp	= "JavaHelp";
		internal const string D2HTargetFolderHelp3		= "MHS";
		/// <summary>
		/// Composite format with a leading space: appending string.Format(D2HTargetFolderSuffix, 2)
		/// to "NetHelp" gives "NetHelp (2)".
		/// </summary>
		internal const string D2HTargetFolderSuffix		= " ({0})";

		// HTMLHelp Control state variables constants
		internal const uint HTMLHelpState_AutoHideShow		= 0x00000001 ;
		/// <summary>
		/// Each state value is a single distinct bit, so states combine with | and are tested with
		/// &amp;, for example (state &amp; HTMLHelpState_TriPane) != 0.
		/// </summary>
		internal const uint HTMLHelpState_TriPane			= 0x00000020 ;
		internal const uint HTMLHelpState_AutoSync			= 0x00000100 ;
		internal const uint HTMLHelpState_TabSearch			= 0x00000400 ;
		internal const uint HTMLHelpState_TabFavorites		= 0x00001000 ;
		internal const uint HTMLHelpState_TabSearchAdv		= 0x00020000 ;
		internal const uint HTMLHelpState_UserPosition		= 0x00040000 ;

		// HTMLHelp Control window styles constants
		internal const uint  HTMLHelpButton_HideShow = 0x0000002 ;
		/// <summary>
		/// Button flags are single distinct bits as well; this set starts at 0x2, with no button on
		/// bit 0.
		/// </summary>
		internal const uint  HTMLHelpButton_Back = 0x0000004 ;
		internal const uint  HTMLHelpButton_Forward = 0x0000008 ;
		internal const uint  HTMLHelpButton_Stop = 0x0000010 ;
		internal const uint  HTMLHelpButton_Refresh = 0x0000020 ;
		internal const uint  HTMLHelpButton_Home = 0x0000040 ;
		internal const uint  HTMLHelpButton_Locate = 0x0000800 ;
		internal const uint  HTMLHelpButton_Options = 0x0001000 ;
		internal const uint  HTMLHelpButton_Print = 0x0002000 ;
		internal const uint  HTMLHelpButton_Jump1 = 0x0040000 ;
		internal const uint  HTMLHelpButton_Jump2 = 0x0080000 ;
		internal const uint  HTMLHelpButton_Font	=0x0100000 ;
		internal const uint  HTMLHelpButton_Next	=0x0200000 ;
		internal const uint  HTMLHelpButton_Previous	=0x0400000 ;

		// HTMLHelp Control window styles constants
		internal const uint WS_MAXIMIZE  = 0x01000000 ;
		/// <summary>
		/// WS_MAXIMIZE is a standard Win32 window style, while WS_EX_TOPMOST is an extended style,
		/// so the two belong in separate style fields and must not be ORed together.
		/// </summary>
		internal const uint WS_EX_TOPMOST = 0x00000008 ;

		// HTML tags
		internal const string RoboHelpPropupScript	= "BSSCPopup" ;
		/// <summary>
		/// Script function names looked for in RH HTML; the expand script shares its "kadov" prefix
		/// with RoboHelpKadov.
		/// </summary>
		internal const string RoboHelpExpandScript	= "kadovTextPopup" ;
		/// <summary>
		/// Attribute carrying conditional build tags on an element.
		/// </summary>
		internal const string RoboHelpConditionalTagAttribute	= "x-condition" ;
		internal const string RoboHelpGlossaryTermName			= "name" ;
		/// <summary>
		/// Two spellings of the topic id attribute name, one with and one without a hyphen;
		/// recognizing both takes both comparisons.
		/// </summary>
		internal const string RoboHelpTopicIdName1				= "topic-id" ;
		internal const string RoboHelpTopicIdName2				= "topicid" ;
		internal const string RoboHelpTemplateName				= "template" ;
		/// <summary>
		/// Element ids of the header and footer blocks.
		/// </summary>
		internal const string RoboHeaderId						= "header" ;
		internal const string RoboFooterId						= "footer" ;

		/// <summary>
		/// Class names on the hotspots of expanding text, dropdowns, text popups and glossary
		/// terms.
		/// </summary>
		internal const string RoboHelpExpandClass				= "expandspot" ;
		internal const string RoboHelpDropClass					= "dropspot" ;
		internal const string RoboHelpTextPopupClass			= "popupspot" ;
		internal const string RoboHelpGlosstermClass			= "glossterm" ;

		// Popup attribute
		internal const string RoboHelpPopupAttribute			= "x-use-popup" ;

		/// <summary>
		/// JavaScript file name referenced by RH HTML pages.
		/// </summary>
		internal const string RoboHelpScriptFileName	= "eHlpDhtm.js" ;
		/// <summary>
		/// Run of equals signs written into decorative comments.
		/// </summary>
		internal const string DecorativeCommentString	= "=====" ;

		// Special strings
		internal const string MSMetaNameKeyword		= "MS-HKWD";
		/// <summary>
		/// META element names for keywords and ALink names in HTML Help topics.
		/// </summary>
		internal const string MSMetaNameALinkName	= "MS-HAID";
		/// <summary>
		/// Also the prefix of RoboHelpExpandScript ("kadovTextPopup").
		/// </summary>
		internal const string RoboHelpKadov	= "kadov";

		// Project strings
		internal const string PrjLineInclude = "#include" ;

		// Misc strings
		internal const string LastTarget		= "LastTarget" ;
		/// <summary>
		/// "*" is also the field separator parsed by RHPattern.Layout.
		/// </summary>
		internal const string Asterisk			= "*" ;

		#region Captions and messages

		// Dialog captions
		internal static readonly string CaptionGenericHTMLHelpProject = C1Localizer.GetString("Convert an HTML Help Project to Doc-To-Help") ;
		/// <summary>
		/// Localized once, at type initialization; because the field is static readonly, a later
		/// change of UI language does not change its value.
		/// </summary>
		internal static readonly string CaptionRoboHelpProject = C1Localizer.GetString("Convert a RoboHelp(R) HTML Project to Doc-To-Help") ;

		// First page text
		internal static readonly string IntroductionGenericHTMLHelpProject = C1Localizer.GetString(
			"This wizard will convert an HTML Help project to a Doc-To-Help project.\r\n" +
			"\r\n" +
			"You can use it to convert an HTML Help project created in any help authoring tool to Doc-To-Help.\r\n" +
			"\r\n" +
			"If you do not have the .hhp file, you can create one by decompiling the .chm file. " +
			"To do so, use the HTML Help Workshop or a third-party CHM decompilation tool. " +
			"We recommend KeyTools: http://www.keyworks.net/keytools.htm.") ;
		/// <summary>
		/// Paragraphs are separated by "\r\n\r\n" so the dialog shows a blank line between them.
		/// </summary>
		internal static readonly string IntroductionRoboHelpProject = C1Localizer.GetString(
			"This wizard will convert a RoboHelp" + (char)174 + " HTML project to a Doc-To-Help project.\r\n" +
			"\r\n" +
			"Doc-To-Help requires your project’s HTML Help output. " +
			"(RoboHelp may refer to this output as a “layout.”) " +
			"If you do not have the HTML Help output you should open RoboHelp and build it.") ;

		// Stage status captions
		internal static readonly string StageCaptionInitial = C1Localizer.GetString("Wait...") ;
		/// <summary>
		/// Initial and error captions sit outside StageCaptions, so they do not shift the stage
		/// indices.
		/// </summary>
		internal static readonly string StageCaptionError = C1Localizer.GetString("Error") ;
		/// <summary>
		/// Twelve stage captions whose position is the stage index; inserting or removing an entry
		/// shifts every later index, and the last entry marks completion.
		/// </summary>
		internal static string[] StageCaptions =
		{
			C1Localizer.GetString("Parsing HTML Help project file"),
			C1Localizer.GetString("Parsing RoboHelp project file"),
			C1Localizer.GetString("Parsing TOC file"),
			C1Localizer.GetString("Creating Doc-To-Help project"),
			C1Localizer.GetString("Copying source files"),
			C1Localizer.GetString("Converting TOC"),
			C1Localizer.GetString("Adding topics from the [FILES] section"),
			C1Localizer.GetString("Converting index"),
			C1Localizer.GetString("Processing HTML files"),
			C1Localizer.GetString("Converting RoboHelp layouts"),
			C1Localizer.GetString("Converting HTML files to XHTML format"),
			C1Localizer.GetString("Conversion Complete")
		} ;
			
		// File Open dialog's filters
		internal static readonly string BrowseForProjectFilterRoboHelp =
			C1Localizer.GetString( "RoboHelp HTML Help Project (*.xpj;*.mpj)|*.xpj;*.mpj") ;
		/// <summary>
		/// WinForms FileDialog.Filter format: description and pattern pairs separated by "|", with
		/// several patterns joined by ";".
		/// </summary>
		internal static readonly string BrowseForProjectFilterGeneric =
			C1Localizer.GetString( "HTML Help Project Files (*.hhp)|*.hhp|All Files (*.*)|*.*") ;

		// Page specific messages
		internal static readonly string btnNextTextNext = C1Localizer.GetString("&Next >") ;
		/// <summary>
		/// "&amp;" marks the access key, so "&amp;Next &gt;" shows N underlined and responds to
		/// Alt+N.
		/// </summary>
		internal static readonly string btnNextTextConvert = C1Localizer.GetString("&Convert");
		internal static readonly string btnNextTextClose = C1Localizer.GetString("&Close");
		internal static readonly string MsgBoxCaption = C1Localizer.GetString("Doc-To-Help Conversion Wizard");
		internal static readonly string LocationDlgCaption = C1Localizer.GetString("Doc-To-Help Project Location");
		internal static readonly string CHMFileNotSpecified = C1Localizer.GetString("Please select a project file for conversion.");
		/// <summary>
		/// {0} is filled by string.Format with the file path.
		/// </summary>
		internal static readonly string CHMFileNotFound = C1Localizer.GetString("File '{0}' is not found.");
		/// <summary>
		/// Shown when no .hhp file sits next to the selected RH project file.
		/// </summary>
		internal static readonly string CHMFileNotFoundForRoboHelp = C1Localizer.GetString
			("There is no HTML Help project .HHP in the same directory with the RoboHelp project file.\r\n" +
				"You need to build an HTML Help layout in RoboHelp before converting the project.");
		/// <summary>
		/// Phrased as a yes/no question; the "yes" answer quits the wizard.
		/// </summary>
		internal static readonly string RoboHelpProjectFoundForAGeneric = C1Localizer.GetString
			("There appears to be a RoboHelp(R) project file in the same directory. If you are converting a RoboHelp project, "
			+ "we recomment to quit the wizard and start a RoboHelp conversion wizard from Doc-To-Help. "
			+ "If you use this generic HTML Help conversion wizard instead of the RoboHelp conversion wizard, "
			+ "RoboHelp-specific features of your project will not be converted. Do you want to quit the wizard?");
		internal static readonly string ConversionSuccess = C1Localizer.GetString("The project has been successfully converted.");
		/// <summary>
		/// {0} takes the warning count; the text has no singular form, so a count of one still
		/// reads "1 warnings".
		/// </summary>
		internal static readonly string ConversionWithWarnings = C1Localizer.GetString("The project has been converted with {0} warnings.");

		// Progress messages
		internal static readonly string ProcessingHTMLFiles = C1Localizer.GetString("Processing HTML files");

		// Log entries
		internal static readonly string LogCustomizedTOC = C1Localizer.GetString("-Table of Contents in the Doc-To-Help project is customized.\r\n"
			+ " To see the customized TOC in Doc-To-Help, go to the Contents tab.\r\n To reset TOC to automatic (built automatically from source files), use File|Rebuild Automatic Contents.");
		/// <summary>
		/// Log entries that report a problem begin with "-", while stage entries begin with
		/// LogStagePrefix "* ", as LogConvertingGlossary and LogConvertingToXHML do.
		/// </summary>
		internal static readonly string LogDuplicateTopicTitles = C1Localizer.GetString("-Duplicate topic title changed to make it unique:");
		internal static readonly string LogDuplicateTopicLinkTag = C1Localizer.GetString("-Duplicate topic link tag generated by topic title. Topic title changed:");
		internal static readonly string LogHTMLFileNotFound = C1Localizer.GetString("-HTML source file not found:");
		internal static readonly string LogTruncatedString = C1Localizer.GetString("-Too long name, truncated:");
		/// <summary>
		/// Starts with a space and ends with one, so a file name can follow directly and the line
		/// is indented under its stage.
		/// </summary>
		internal static readonly string LogProcessingFile = C1Localizer.GetString(" Modifying ");
		internal static readonly string LogConvertingGlossary = C1Localizer.GetString("* Converting glossary");
		internal static readonly string LogConvertingToXHML = C1Localizer.GetString("* Converting source documents to XHTML format") ;
		/// <summary>
		/// Entries split over two literals with the call's parenthesis on the next line are still
		/// single strings.
		/// </summary>
		internal static readonly string LogFileNotInsideProjectDir = C1Localizer.GetString
			("-File located outside project directory, excluded from the project:") ;
		internal static readonly string LogCannotCopyFile = C1Localizer.GetString
			("-Cannot copy file to the Doc-To-Help project directory:");

		// Errors
		internal static readonly string ErrorInConversion = C1Localizer.GetString("Error in conversion: \r\n{0}");
		/// <summary>
		/// Error formats take the underlying message as {0}, on a new line after the description.
		/// </summary>
		internal static readonly string ErrorParsingTOCFile = C1Localizer.GetString("Error in parsing TOC file: \r\n{0}");
		internal static readonly string ErrorConvertingTOC = C1Localizer.GetString("Error in TOC conversion:\r\n{0}");
		internal static readonly string ErrorAddingTopicsFromFilesSection = C1Localizer.GetString("Error in adding topics from the [FILES] section:\r\n{0}");
		internal static readonly string ErrorConvertingIndex = C1Localizer.GetString("Error in index conversion:\r\n{0}");
		internal static readonly string ErrorTOCFileNotFound = C1Localizer.GetString("TOC file {0} not found");
		internal static readonly string ErrorIndexFileNotFound = C1Localizer.GetString("Index file {0} not found");
		/// <summary>
		/// Needs three format arguments, file name, error message and stack trace; string.Format
		/// throws FormatException if fewer are given.
		/// </summary>
		internal static readonly string ErrorReadingProjectFile = C1Localizer.GetString("Error reading project file {0}\r\nError: {1}\r\nStack trace: {2}");
		internal static readonly string ErrorNoTOC = C1Localizer.GetString("There is no TOC file in the project");
		internal static readonly string ErrorFileAlreadyAdded = C1Localizer.GetString("Doc-To-Help internal error: Topic file already imported");
		internal static readonly string ErrorWritingToProperties = C1Localizer.GetString("Doc-To-Help internal error: Error writing to table 'properties'");
		/// <summary>
		/// These two use C1Localizer.GetD2HString rather than GetString.
		/// </summary>
		internal static readonly string ErrorConvertingToXHTML = C1Localizer.GetD2HString("Failed to convert source documents to XHTML format: \r\n{0}");
		internal static readonly string ErrorConvertingToXHTMLUnknown = C1Localizer.GetD2HString("Unknown error in conversion");

		/// <summary>
		/// {0} in the folder messages is the folder path.
		/// </summary>
		internal static readonly string D2HLocationNotSpecified = C1Localizer.GetString("Please select Doc-To-Help project location.");
		internal static readonly string D2HLocationDoesNotExist = C1Localizer.GetString("Folder {0} does not exist. Do you want to create it?");
		internal static readonly string D2HProjectNameNotSpecified = C1Localizer.GetString("Please specify Doc-To-Help project name.");
		internal static readonly string ErrorD2HDirAlreadyExists = C1Localizer.GetString("Folder {0} already exists.");
		internal static readonly string D2HProjectNameInvalid = C1Localizer.GetString("Doc-To-Help project Name must be a valid folder name.");
		internal static readonly string D2HProjectNameInsideSourceDir = C1Localizer.GetString("Doc-To-Help project location cannot be inside the folder of the project you are converting.");
		/// <summary>
		/// {0} is the directory and {1} the error text.
		/// </summary>
		internal static readonly string ErrorCreatingD2HDir = C1Localizer.GetString("Error creating Doc-To-Help project directory {0}: \r\n{1}");
		internal static readonly string EnterEncryptionKey = C1Localizer.GetString("Enter encryption key");

		// RoboHelp parsing file
		internal static readonly string ErrorParsingRHProject = C1Localizer.GetString("Error in parsing RoboHelp project file: \r\n{0}");
		/// <summary>
		/// {0} is the RH project file path.
		/// </summary>
		internal static readonly string ErrorRHProjectNotFound = C1Localizer.GetString("RoboHelp project file {0} not found");
		/// <summary>
		/// {0} is the layout name and {1} the error detail.
		/// </summary>
		internal static readonly string ErrorConvertLayoutTOC = C1Localizer.GetString("Can't convert TOC of RoboHelp layout '{0}'.\r\n{1}");
		internal static readonly string ErrorConvertBuildExpression = C1Localizer.GetString("Can't convert conditional build expression: {0}\r\n{1}");

		#endregion

		#endregion Constants

		#region Inner classes

		/// <summary>
		/// Inner class, containes internal constants of D2HRHTMLConverter.
		/// </summary>
		internal class RHPattern
		{
			/// <summary>
			/// Not anchored, so a match finds the first fit: "My Layout*12*HTMLHelp" gives group 1
			/// "My Layout", group 2 "12", group 3 "HTMLHelp"; groups 2 and 3 stop at whitespace or
			/// "*", and the trailing "*" shown in the comment is not required.
			/// </summary>
			internal const string Layout = @"([^\*]*)\*+([^\s\*]*)\*+([^\s\*]*)\s*" ; // Title*Id*Type*
		}

		/// <summary>
		/// Inner class, containes internal constants of D2HRHTMLConverter.
		/// </summary>
		internal class RHQuery
		{
			/// <summary>
			/// Square brackets quote Jet SQL names that contain spaces; the column order here fixes
			/// the RHField indices 0 to 3.
			/// </summary>
			internal const string ProjectProperties = "SELECT [ProjectTitle], [HomePage], [PrimaryTarget], [Language] FROM [Project Properties]";
			/// <summary>
			/// SELECT * leaves the column order to the table, so RHField.TargetTypeId, LayoutName
			/// and TargetId depend on that table's layout.
			/// </summary>
			internal const string LayoutList = "SELECT * FROM [LayoutList]";
			internal const string BuildTagList = "SELECT [BuildTag] FROM [BuildTagList]";
		}

		/// <summary>
		/// Inner class, containes internal constants of D2HRHTMLConverter.
		/// </summary>
		internal class RHXPath
		{
			// XML xpath
			internal const string ProjectProperties = "/*/projectproperties";
			internal const string LayoutCollection = "/*/Collections/LayoutCollectionFilename";
			internal const string BuildTagCollection = "/*/Collections/BuildTagCollectionFilename";
			internal const string Layouts = "/*/layouts" ;
			internal const string BuildTags = "/*/buildtags/buildtag/name" ;
			/// <summary>
			/// Relative paths with "//", matching tocstructure at any depth below a print layout
			/// node evaluated from the current context.
			/// </summary>
			internal const string PrintToc = "printdoclayout//tocstructure" ;
			internal const string RtfPrintToc = "rtfprintdoclayout//tocstructure" ;
		}

		/// <summary>
		/// Inner class, containes internal constants of D2HRHTMLConverter.
		/// </summary>
		internal class RHSection
		{
			// Project sections
			internal const string Target = "[target:" ;
			/// <summary>
			/// Lowercase section headers; Target has no closing "]" because a target name follows,
			/// then EndSection.
			/// </summary>
			internal const string ProjectLayouts = "[project layouts]" ;
			internal const string ProjectSettings = "[project settings]" ;
			internal const string PreSingleSource = "[presinglesource]" ;
			internal const string Common = "[common]" ;
			internal const string WebHelp = "[webhelp]" ;
			internal const string PrintedDoc = "[printeddoc]" ;
			internal const string BrowseSequence = "[browsesequence]" ;
			internal const string HHBrowseSequence = "[hh:browsesequence]" ;
		}

		/// <summary>
		/// Inner class, containes internal constants of D2HRHTMLConverter.
		/// </summary>
		internal class RHField
		{
			// Project Properties column indices
			internal const int ProjectTitle = 0 ;
			/// <summary>
			/// Column indices into a query result row, matching the SELECT list order in
			/// RHQuery.ProjectProperties.
			/// </summary>
			internal const int HomePage = 1 ;
			internal const int PrimaryTarget = 2 ;
			internal const int Language = 3 ;

			// LayoutList column indices
			internal const int TargetTypeId = 0 ;
			/// <summary>
			/// Indices into rows of RHQuery.LayoutList.
			/// </summary>
			internal const int LayoutName = 1 ;
			internal const int TargetId = 2 ;

			// Build tag column indices
			internal const int BuildTag = 0 ;
		}

		/// <summary>
		/// Regex group numbers for RHPattern.Layout; group 0 is the whole match, so the captured
		/// fields start at 1.
		/// </summary>
		internal class RHLayoutGroup
		{
			// Layout constants
			internal const int	Name	= 1 ;
			/// <summary>
			/// With the input "My Layout*12*HTMLHelp", Groups[Id] gives "12" and Groups[Type] gives
			/// "HTMLHelp".
			/// </summary>
			internal const int	Id		= 2 ;
			/// <summary>
			/// Third capture of RHPattern.Layout, after Name and Id.
			/// </summary>
			internal const int	Type	= 3 ;
		}

		/// <summary>
		/// Inner class, containes internal constants of D2HRHTMLConverter.
		/// </summary>
		internal class RHProperty
		{
			// Project properties
			internal const string ProjectTitle	= "projecttitle";
			/// <summary>
			/// Property keys are lowercase; the primary layout key has a space in the INI form and
			/// none in the XML form.
			/// </summary>
			internal const string HomePage	= "homepage";
			internal const string PrimaryLayoutIni= "primary layout";
			internal const string PrimaryLayoutXml= "primarylayout";
			internal const string Language	= "language";

			// Layout properties
			internal const string Layout = "layout";
			internal const string ResultFileName = "resultfilename";
			internal const string CopyrightNotice = "m_strcopyrightnotice";
			internal const string CitationNotice = "m_strcitationnotice";
			internal const string CompressionType = "m_ecompressiontype";
			internal const string ExcludeRtfFile = "excludertffilepathname";
			internal const string TOCTitle = "m_strtoctitle";
			internal const string DefaultTopic = "defaulttopic";
			internal const string SSDefaultTopic = "ssdefaulttopic";
			internal const string BuildExpression = "buildexpression";
			internal const string LayoutXmlFileName = "strlayoutxmlfilename";
			internal const string DestinationProjectName = "destinationprojectname";
			internal const string SSDefaultWindow = "ssdefaultwindow";
			internal const string BackgroundImage = "backgroundimage";
			internal const string ImageConversion = "imageconversion";
			/// <summary>
			/// Keys for which panes (TOC, index, full-text search, favorites) a layout shows, with
			/// their tab labels below.
			/// </summary>
			internal const string TocPane = "m_btocpane";
			internal const string NdxPane = "m_bndxpane";
			internal const string FtsPane = "m_bftspane";
			internal const string FavPane = "m_bfavpane";
			internal const string TOCTabLabel = "toctablabel";
			internal const string IndexTabLabel = "indextablabel";
			internal const string SearchTabLabel = "searchtablabel";
			internal const string FavoriteTabLabel = "favoritetablabel";
			internal const string ManualName	= "m_strmanualname";
			/// <summary>
			/// Key whose value is tested bit by bit against RHStructFlags.
			/// </summary>
			internal const string StructFlags	= "m_nstructflags";
			internal const string Contents = "contents" ;
			internal const string Index	= "index";
			internal const string Search = "search";
			internal const string SyncToc = "synctoc";
			internal const string IndexInputPrompt = "indexinputprompt";
			internal const string FtsInputPrompt = "ftsinputprompt";
			internal const string TopicsFound = "topicsfound";
			internal const string TopicsNotFound = "topicsnotfound";
			internal const string FtsBtnText = "ftsbtntext";
			internal const string PreCaption = "precaption";
			internal const string NextCaption = "nextcaption";
			internal const string TableOfContents = "tableofcontents";
			internal const string BinaryToc = "m_bbinarytoc";
		}

		/// <summary>
		/// Bit values tested against the value read for RHProperty.StructFlags; for example 9 = 1 |
		/// 8 sets both individual documents and a master document.
		/// </summary>
		internal class RHStructFlags
		{
			/// <summary>
			/// Bit 0 (1).
			/// </summary>
			internal const uint GenerateIndividualDocuments	= 1 ;
			/// <summary>
			/// Bit 3 (8).
			/// </summary>
			internal const uint GenerateMasterDocument	= 8 ;
			/// <summary>
			/// Bit 5 (32).
			/// </summary>
			internal const uint IncludeExpandingText	= 32 ;
			/// <summary>
			/// Bit 7 (128).
			/// </summary>
			internal const uint IncludeDropdownText	= 128 ;
		}

		/// <summary>
		/// Inner class, containes internal constants of D2HRHTMLConverter.
		/// </summary>
		internal class BuildOperator
		{
			/// <summary>
			/// Lowercase keywords of a conditional build expression; text that cannot be converted
			/// is reported with ErrorConvertBuildExpression.
			/// </summary>
			internal const string Or			= "or" ;
			internal const string And			= "and" ;
			internal const string Not			= "not" ;
		}

		/// <summary>
		/// Target names recognized by their exact text.
		/// </summary>
		internal class RHTrademark
		{
			internal const string WebHelp = "WebHelp" ;
			internal const string WebHelpPro = "WebHelpPro" ;
			/// <summary>
			/// Same name as WebHelpPro written with a space, so both spellings are listed.
			/// </summary>
			internal const string WebHelpPro2 = "WebHelp Pro" ;
		}

		/// <summary>
		/// Mixed case ("Address", "Table" next to uppercase names) means a match against these
		/// lists only works when the comparison ignores case.
		/// </summary>
		internal static string[] BlockTagsClassANames =
		{
			"Address", "BLOCKQUOTE", "CENTER", "DIR", "DIV", "DL", "FIELDSET", "FORM",
			"H1", "H2", "H3", "H4", "H5", "H6", "HR", "ISINDEX", "MENU", "NOFRAMES",
			"NOSCRIPT", "OL", "P", "PRE", "Table", "UL"
		} ;
		/// <summary>
		/// Class B tags appear only inside other elements, such as list items, table parts and
		/// framesets, unlike the top-level class A tags.
		/// </summary>
		internal static string[] BlockTagsClassBNames =
		{
			"DD", "DT", "FRAMESET", "LI", "TBODY", "TD", "TFOOT", "TH", "THEAD", "TR"
		} ;
		/// <summary>
		/// Five rows of {tag, attribute}; row i gives the tag in [i, 0] and the attribute holding a
		/// URI in [i, 1], and GetLength(0) gives the row count.
		/// </summary>
		internal static string[,] TagsWithUriAttribute =
		{
			{ "a", "href" },
			{ "area", "href" },
			{ "img", "src" },
			{ "input", "src" },
			{ "script", "src" }
		} ;

		// Special style attributes: value is URI
		internal static string[] UriStyleAttributes =
		{
			"backgroundImage",
			"cursor",
			"listStyleImage"
		} ;

		/// <summary>
		/// Extensions are stored without the leading dot, so a value from Path.GetExtension needs
		/// its dot removed before comparison; the list includes the dotted RH*Extension constants
		/// in this bare form.
		/// </summary>
		internal static string[] RHFileExtensions =
		{
			"ali", "apj", "brs", "cpd", "fpj", "glo", "h", "hhc", "hhk", "hpr", "ign", "lng", "mpj",
			"phr", "ppf", "pss", "ssl", "sss", "stp", "syn", "xpj", "chm", "txt", "fhs", "hlp", "hhp"
		} ;

		#endregion Inner classes
	}
}
