/*
 * Holds the shared values the WinHelp and RoboHelp to Doc-To-Help converter reads: delimiter
 * characters, file extensions, Word style names, WinHelp footnote marks, project and contents file
 * section names, property keys and regex patterns, window flag bits, localized messages and
 * progress tables. There is no behavior beyond field initialization. Nested classes group values
 * by the area that uses them, and callers reach them as RTFConst.Group.Name. The static object
 * fields box Word interop values once so callers can pass them as the ref object arguments Word
 * methods take. The Log tables pair captions with progress percentages and line up by position
 * with the Stage and Step enums. The fields at the end are mutable statics shared by the whole
 * process: the index separator list, the default hot picture bookmark number, and two file name
 * lists.
 */
using System;
using Word = Microsoft.Office.Interop.Word;
using System.Collections;
using C1.Util.Localization;
using System.Windows.Forms;

namespace C1.DocToHelp.RTFConverter
{
    //======================================================================================
    //  Holds miscelaneous constants
    internal class RTFConst
    {
        // Characters
        internal const char PageBreak = '\f';
        /// <summary>
        /// OpenField and CloseField are built from numeric character codes, not printable literals.
        /// Like PageBreak they are char, not string, so they compare directly with a single
        /// character taken from text.
        /// </summary>
        internal const char OpenField = (char)19;
        internal const char CloseField = (char)21;
        /// <summary>
        /// From here to OrderPrefix the values are strings, even where they are one character long.
        /// They concatenate with + and work with string overloads, but an API that takes char or
        /// char[], such as Split(char[]), needs the char form.
        /// </summary>
        internal const string Tab = "\t";
        internal const string CrLf = "\r\n";
        internal const string Or = "|";
        internal const string And = "&";
        internal const string Dot = ".";
        internal const string Space = " ";
        internal const string Comma = ",";
        internal const string Quote = "\"";
        internal const string Colon = ":";
        internal const string Semicolon = ";";
        /// <summary>
        /// OpenQuote and CloseQuote are a backquote and an apostrophe. They are a separate pair
        /// from the double Quote above.
        /// </summary>
        internal const string OpenQuote = "`";
        internal const string CloseQuote = "'";
        internal const string Slash = "/";
        /// <summary>
        /// Both are verbatim strings, so Backslash is one character and DoubleBackslash is two. As
        /// regular literals they would be written "\\" and "\\\\".
        /// </summary>
        internal const string Backslash = @"\";
        internal const string DoubleBackslash = @"\\";
        internal const string PropertySeparator = "=";
        /// <summary>
        /// Begins with a space, so appending it keeps the switch apart from the preceding text: "X"
        /// + LinkPictureParameter gives "X \d".
        /// </summary>
        internal const string LinkPictureParameter = @" \d";
        /// <summary>
        /// "0x1F" also starts with OctalPrefix "0", so any test for HexPrefix must come before a
        /// test for OctalPrefix, or hex values would be taken as octal. Example: in "0x1Fl", "0x"
        /// is the prefix and the trailing "l" is LongPostFix.
        /// </summary>
        internal const string HexPrefix = "0x";
        internal const string OctalPrefix = "0";
        internal const string LongPostFix = "l";
        internal const string CommentOpen = "/*";
        internal const string CommentClose = "*/";
        internal const string CommentStart = "//";
        internal const string OrderPrefix = "_";
        // RoboHelp
        internal const string RHProcess = "RoboHelp";
        internal const string RHHook = "robohook.wll";
        /// <summary>
        /// RHTemplate ends with the same ".dot" as Extension.Dot. ErrorEnableRH tells the user to
        /// change a file's extension back to ".dot".
        /// </summary>
        internal const string RHTemplate = "robohelp.dot";
        internal const string RHDirectoryMarker = "!";
        internal const string RHWindowDataSeparator = "<";
        internal const string RHGraphicalButtonDLL = "rhgbtn32.dll";
        internal const string RHGlossaryLinktagPrefix = "RhGlossDef_";
        internal const string ConvertMacro = "C1D2HRunWinHelpConverter";
        /// <summary>
        /// Same text as TopicType.GlossaryOfTerms, but it is a separate constant, so editing one
        /// leaves the other unchanged.
        /// </summary>
        internal const string GlossaryHeading1 = "Glossary of Terms";
        // Object persistence
        internal static object False = false;
        /// <summary>
        /// Type.Missing given for an optional COM parameter makes the call use that parameter's
        /// default.
        /// </summary>
        internal static object Optional = Type.Missing;
        /// <summary>
        /// Each of these holds a boxed Word enum whose run-time type is the enum, not int. Unboxing
        /// therefore needs the enum type, e.g. (Word.WdReplace)RTFConst.ReplaceAll; a direct (int)
        /// cast on the object throws InvalidCastException.
        /// </summary>
        internal static object ReplaceAll = Word.WdReplace.wdReplaceAll;
        internal static object DocFormat = Word.WdSaveFormat.wdFormatDocument;
        internal static object CollapseEnd = Word.WdCollapseDirection.wdCollapseEnd;
        internal static object CollapseStart = Word.WdCollapseDirection.wdCollapseStart;
        /// <summary>
        /// Holds the same value as Style.Default, wdStyleDefaultParagraphFont, but in a separate
        /// boxed object.
        /// </summary>
        internal static object DefaultStyle = Word.WdBuiltinStyle.wdStyleDefaultParagraphFont;
        internal static object ParagraphStyleType = Word.WdStyleType.wdStyleTypeParagraph;
        internal static object CharacterStyleType = Word.WdStyleType.wdStyleTypeCharacter;
        internal static object NotSaveChanges = Word.WdSaveOptions.wdDoNotSaveChanges;
        // Extension
        internal class Extension
        {
            /// <summary>
            /// Every extension is lowercase and includes its leading dot, the form
            /// Path.GetExtension returns. For "HELP.DOC" that call returns ".DOC", so an ordinal
            /// match against Doc needs a case-insensitive comparison.
            /// </summary>
            internal const string Dot = ".dot";
            internal const string Doc = ".doc";
            internal const string Cnt = ".cnt";
            internal const string D2H = ".d2h";
            /// <summary>
            /// RH is ".hpr". The ".hpj" project extension appears only in the Message filter text
            /// and, without a dot, in RHWordFileExtensions.
            /// </summary>
            internal const string RH = ".hpr";
            internal const string Shg = ".shg";
            internal const string Bmp = ".bmp";
            internal const string Wmf = ".wmf";
            internal const string Rtf = ".rtf";
            internal const string Hlp = ".hlp";
        }
        // Styles
        internal class Style
        {
            /// <summary>
            /// Heading1 through Default box Word built-in style identifiers, which Word resolves by
            /// enum value. The entries from Jump onward are style names as strings, found only by
            /// their exact text.
            /// </summary>
            internal static object Heading1 = Word.WdBuiltinStyle.wdStyleHeading1;
            internal static object Heading2 = Word.WdBuiltinStyle.wdStyleHeading2;
            internal static object Heading3 = Word.WdBuiltinStyle.wdStyleHeading3;
            internal static object Heading4 = Word.WdBuiltinStyle.wdStyleHeading4;
            internal static object Heading5 = Word.WdBuiltinStyle.wdStyleHeading5;
            internal static object Normal = Word.WdBuiltinStyle.wdStyleNormal;
            internal static object Default = Word.WdBuiltinStyle.wdStyleDefaultParagraphFont;
            /// <summary>
            /// These are typed object although they hold strings, so they fit the same ref object
            /// arguments as the built-in entries. Reading one as text needs a cast to string or
            /// ToString().
            /// </summary>
            internal static object Jump = "Jump";
            /// <summary>
            /// Many C1H names come in families sharing a prefix, such as "C1H Index" and "C1H Index
            /// Invisible". Each is a distinct full name, so looking up one never matches another.
            /// </summary>
            internal static object C1HGroup = "C1H Group";
            internal static object C1HGroupLink = "C1H Group Link";
            internal static object C1HGroupInvisible = "C1H Group Invisible";
            internal static object C1HIndex = "C1H Index";
            internal static object C1HKeywordLink = "C1H Keyword Link";
            internal static object C1HIndexInvisible = "C1H Index Invisible";
            internal static object C1HLinkTag = "C1H Link Tag";
            internal static object C1HLinkTagInvisible = "C1H Link Tag Invisible";
            internal static object C1HJump = "C1H Jump";
            internal static object C1HPopup = "C1H Popup";
            internal static object C1HContextId = "C1H Context ID";
            internal static object C1HContentsTitle = "C1H Contents Title";
            internal static object C1HTopicProperties = "C1H Topic Properties";
            internal static object C1HConditional = "C1H Conditional";
            internal static object C1HManual = "C1H Manual";
            internal static object C1HOnline = "C1H Online";
            /// <summary>
            /// Each inline kind has a "... Text" counterpart below, such as C1HInlineExpand and
            /// C1HExpandText. Only the names pair them.
            /// </summary>
            internal static object C1HInlineExpand = "C1H Inline Expand";
            internal static object C1HInlineDropdown = "C1H Inline Dropdown";
            internal static object C1HInlinePopup = "C1H Inline Popup";
            internal static object C1HExpandText = "C1H Expand Text";
            internal static object C1HDropdownText = "C1H Dropdown Text";
            internal static object C1HPopupText = "C1H Popup Text";
            internal static object C1HCondHidden = "C1H Conditional Hidden";
            /// <summary>
            /// There is one Appearance name for each of Jump, Popup, Group Link and Keyword Link,
            /// the same four kinds that D2HLinkType numbers.
            /// </summary>
            internal static object C1HJumpAppearance = "C1H Jump Appearance";
            internal static object C1HPopupAppearance = "C1H Popup Appearance";
            internal static object C1HGroupLinkAppearance = "C1H Group Link Appearance";
            internal static object C1HKeywordLinkAppearance = "C1H Keyword Link Appearance";
            internal static object C1HPopupTopicText = "C1H Popup Topic Text";
            internal static object MidTopic = "MidTopic";
            internal static object WhatsThis = "WhatsThis";
            internal static object GlossaryHeading = "Glossary Heading";
            /// <summary>
            /// The name contains parentheses, which are special characters in a regex or Word
            /// wildcard pattern and must be escaped there.
            /// </summary>
            internal static object GlossaryHeadingNoAuto = "Glossary Heading (no auto links)";
            internal static object RelatedHead = "RelatedHead";
            internal static object HeadingBase = "Heading Base";
            /// <summary>
            /// Topic and NonTopic are string, not object, and begin with a space. Appended to
            /// "Heading 1" they give "Heading 1 (Topic)" and "Heading 1 (NonTopic)".
            /// </summary>
            internal static string Topic = " (Topic)";
            internal static string NonTopic = " (NonTopic)";
        }
        // Topic types
        internal class TopicType
        {
            internal const string Default = "TopicType";
            /// <summary>
            /// "Mid-Topic" has a hyphen, while Style.MidTopic is "MidTopic". The two strings never
            /// compare equal.
            /// </summary>
            internal const string MidTopic = "Mid-Topic";
            internal const string UntitledMidTopic = "Untitled Mid-Topic";
            internal const string GlossaryOfTerms = "Glossary of Terms";
            internal const string GlossaryTermDefinition = "Glossary Term Definition";
            internal const string MarginNote = "Margin Note";
            /// <summary>
            /// Holds three of the six topic type names, copied from the constants when the class
            /// initializes. Array.IndexOf(Specials, MarginNote) returns 2, and
            /// Array.IndexOf(Specials, MidTopic) returns -1 because MidTopic is not in the list.
            /// </summary>
            internal static string[] Specials =
				{
					GlossaryOfTerms,
					GlossaryTermDefinition,
					MarginNote
				};
        }
        /// <summary>
        /// TopicLink, GroupLink and KeywordLink are 3, 4 and 5. They are unrelated to the negative
        /// D2HLinkType numbers: a group link is 4 here but Group is -3 there, so a value from one
        /// set must not be used for the other.
        /// </summary>
        internal class D2HBehavior
        {
            internal const int TopicLink = 3;
            internal const int GroupLink = 4;
            internal const int KeywordLink = 5;
        }
        // Hotspots
        internal class D2HLinkType
        {
            /// <summary>
            /// All four link types are negative and consecutive, from -1 to -4. They also differ
            /// from MarkKindConstants, where TopicJump is -7 and TopicPopup is -8.
            /// </summary>
            internal const int Jump = -1;
            internal const int Popup = -2;
            internal const int Group = -3;
            internal const int Keyword = -4;
        }
        // WinHelp footnotes
        internal class Footnote
        {
            /// <summary>
            /// Each mark is a one-character string compared with a footnote reference mark. Group
            /// and Keyword are lowercase here.
            /// </summary>
            internal const string Group = "a";
            /// <summary>
            /// Macro "!" and Window "&gt;" share their characters with RTFAttribute.Macro and
            /// RTFAttribute.Window, but these are strings and those are chars, so they are not
            /// interchangeable in comparisons.
            /// </summary>
            internal const string Macro = "!";
            internal const string Browse = "+";
            internal const string Window = ">";
            internal const string LinkTag = "#";
            internal const string Keyword = "k";
            internal const string Attribute = "*";
            internal const string DisplayTitle = "$";
        }
        // Conditional tags
        internal class BuildTag
        {
            /// <summary>
            /// There are two initial and author pairs, one for RoboHelp and one for Doc-To-Help,
            /// laid out like MacroInitials and MacroAuthor in Comment.
            /// </summary>
            internal const string RHInitial = "RoboHelp";
            internal const string RHAuthor = "Conditional Build Tags";
            internal const string D2HInitial = "D2HML";
            internal const string D2HAuthor = "Doc-To-Help";
            /// <summary>
            /// A compile-time concatenation that equals "D2HML|C1H Conditional|attribute=", with
            /// fields split by the Or character. Text appended after "=" completes it, e.g.
            /// "D2HML|C1H Conditional|attribute=Online".
            /// </summary>
            internal const string D2HText = D2HInitial + "|C1H Conditional|attribute=";
            /// <summary>
            /// A composite format string. String.Format(D2HDynamicLink, 4, 17) gives
            /// "_D2HPrivate(4,017)", because a literal 0 always comes before the second argument.
            /// </summary>
            internal const string D2HDynamicLink = "_D2HPrivate({0},0{1})";
            /// <summary>
            /// Ends in an underscore so that a number can follow: "_C1D2HotImage_" + 1 gives
            /// "_C1D2HotImage_1".
            /// </summary>
            internal const string D2HHotPictureBookmark = "_C1D2HotImage_";
            /// <summary>
            /// The "#" is literal text. String.Format(D2HHotPictureDefaultKey, 2) gives "Hot Region
            /// #2".
            /// </summary>
            internal const string D2HHotPictureDefaultKey = "Hot Region #{0}";
        }
        //=======================================================================================
        //  Contains special characters that mark attributes of the text
        internal class RTFAttribute
        {
            /// <summary>
            /// File '@' and Window '&gt;' are the same separators that CNTPattern.TocItem splits a
            /// contents line on.
            /// </summary>
            internal const char File = '@';
            internal const char Macro = '!';
            internal const char Window = '>';
            /// <summary>
            /// The parentheses mark a macro's argument list. StartStatement and EndStatement are
            /// the braces that each StatementWildcards pattern opens and closes with.
            /// </summary>
            internal const char EndMacro = ')';
            internal const char StartMacro = '(';
            internal const char SaveLinkColor = '*';
            internal const char RemoveLinkUnderline = '%';
            internal const char StartStatement = '{';
            internal const char EndStatement = '}';
            internal const char EndSection = ']';
            internal const char Equal = '=';
            /// <summary>
            /// Built as char[], the shape IndexOfAny, Trim and TrimStart accept. For example,
            /// "%*Link".TrimStart(RemoveLinkFormat) gives "Link".
            /// </summary>
            internal static char[] RemoveLinkFormat =
				{
					SaveLinkColor,
					RemoveLinkUnderline
				};
        }
        //======================================================================================
        // Contains text for comments for auxilary text elements 
        internal class Comment
        {
            internal const string MacroAuthor = "WinHelp Macro";
            /// <summary>
            /// MacroInitials and MacroAuthor form a short/long pair, like the initial and author
            /// pairs in BuildTag.
            /// </summary>
            internal const string MacroInitials = "Macro";
        }
        //=======================================================================================
        //  Conrains a regular expressions wildchards
        internal class StatementWildcards
        {
            /// <summary>
            /// Each letter is a two-case character class, so "{bml" and "{BML" match alike without
            /// a case-insensitive option. [LlCcRr] accepts one of l, c or r, so "{bmc" and "{bmr"
            /// match as well.
            /// </summary>
            internal const string Bitmap = @"\{[Bb][Mm][LlCcRr][Tt ]*\}";
            /// <summary>
            /// Button spells out "button" letter by letter in both cases. Window matches "{ewl",
            /// "{ewc" or "{ewr", and Multimedia matches "{mci".
            /// </summary>
            internal const string Button = @"\{[Bb][Uu][Tt][Tt][Oo][Nn] *,*\}";
            internal const string Window = @"\{[Ee][Ww][LlCcRr] *,*,*\}";
            internal const string Multimedia = @"\{[Mm][Cc][Ii][_ ]*\}";
        }
        //=======================================================================================
        //   Contains regular expression patterns that are used to parse project file
        internal class HPJPattern
        {
            /// <summary>
            /// Matching starts at the first double quote. For the value "\",:\"", group 1 captures
            /// ",:". The trailing quote is optional through "*", so an unclosed "\",:" yields the
            /// same group, while a value with no quote at all does not match.
            /// </summary>
            internal const string IndexSeparators = @"""([^""]*)""*";
            /// <summary>
            /// For "IDH_INTRO = 100", group 1 is "IDH_INTRO" and group 2 is "100". "IDH_INTRO=100"
            /// gives the same result, because group 1 backtracks off "=100" until "=" is free to
            /// act as the separator. A line with a single token has no separator and does not
            /// match.
            /// </summary>
            internal const string Map = @"([^\s]*)[\s=]{1,}([^\s]*)\s*";
        }
        //=======================================================================================
        //  Contains strings to identify sections in the RoboHelp project file
        internal class HPJSection
        {
            /// <summary>
            /// The headings are lowercase and include their brackets. A file heading written
            /// "[FILES]" equals Files only under a case-insensitive comparison.
            /// </summary>
            internal const string Files = @"[files]";
            internal const string Options = @"[options]";
            internal const string Windows = @"[windows]";
            internal const string Alias = @"[alias]";
            internal const string Config = @"[config]";
            /// <summary>
            /// Has no closing bracket, so only a prefix test can match it against a heading such as
            /// "[config-main]".
            /// </summary>
            internal const string WindowConfig = @"[config-";
            internal const string BuildTags = @"[buildtags]";
            internal const string Include = @"[include]";
            internal const string Exclude = @"[exclude]";
            internal const string Map = @"[map]";
        }
        //=======================================================================================
        //  Contains RoboHelp project properties
        internal class HPJProperty
        {
            /// <summary>
            /// Hlp and BaseName both hold "hlp", so two names share one key. Contents "cnt" is
            /// Extension.Cnt without its dot.
            /// </summary>
            internal const string Hlp = @"hlp";
            internal const string Root = @"root";
            internal const string BitmapRoot = @"bmroot";
            internal const string Replace = @"replace";
            internal const string Title = @"title";
            internal const string MultiKey = @"multikey";
            internal const string Citation = @"citation";
            internal const string Copyright = @"copyright";
            /// <summary>
            /// DefaultTopic holds the key text "contents", not "defaulttopic".
            /// </summary>
            internal const string DefaultTopic = @"contents";
            internal const string Language = @"lcid";
            internal const string Compress = @"compress";
            internal const string BaseName = "hlp";
            internal const string Contents = "cnt";
            internal const string IndexSeparators = "index_separators";
            /// <summary>
            /// Include and Define keep their leading "#" and are directive words, not key=value
            /// pairs. The Map pattern would split "#define IDH_X 5" into "#define" and "IDH_X".
            /// </summary>
            internal const string Include = @"#include";
            internal const string Define = @"#define";
            internal const string Color = "r";
            internal const string State = "f";
            internal const string MainWindow = "main";
            internal const string DefaultBitmaps = "_defbmp";
            internal const string Build = "build";
            /// <summary>
            /// Both brackets go into one array for trimming: "&lt;help.h&gt;".Trim(IncludeBrackets)
            /// gives "help.h".
            /// </summary>
            internal static char[] IncludeBrackets = { '<', '>' };
        }
        //=======================================================================================
        //  Contains an Table of Contents properties
        internal class CNTProperty
        {
            /// <summary>
            /// Title and Include both start with Prefix, so StartsWith(Prefix) separates property
            /// lines from items. CNTPattern.Property then splits ":title My Help" into ":title" and
            /// "My Help".
            /// </summary>
            internal const string Prefix = ":";
            internal const string Title = ":title";
            internal const string Include = ":include";
        }
        //=======================================================================================
        //   Contains regular expressions that are used to parse Table of Contents file
        internal class CNTPattern
        {
            /// <summary>
            /// For "2 Getting Started=IDH_START", group 1 is "2" and group 2 is "Getting
            /// Started=IDH_START". \d{1,} is the same as \d+, and \s+ requires at least one blank
            /// after the level.
            /// </summary>
            internal const string Level = @"(\d{1,})\s+(.*)";
            internal const string Property = @"([^\s]*)\s+(.*)";
            internal const string TocItem = @"([^@\>]*)@?([^\>]*)\>?(.*)";
        }
        //=======================================================================================
        //  Contains RH style field id
        internal class StyleField
        {
            /// <summary>
            /// Lowercase field id. Its position among style fields is
            /// StyleFieldOrdinal.AutoButtons, 7.
            /// </summary>
            internal const string AutoButtons = "autobuttons";
        }
        //=======================================================================================
        //  Contains RH style field ordinal numbers
        internal class StyleFieldOrdinal
        {
            /// <summary>
            /// Zero-based positions that are not consecutive: 0, 1, 2, then 6, 7, 10, 12, 16, 18,
            /// 19, 20 and 28. The positions in between have no name here. Explicit at 20 is the
            /// 21st field.
            /// </summary>
            internal const int Id = 0;
            internal const int Name = 1;
            internal const int Type = 2;
            internal const int AutoBrowse = 6;
            internal const int AutoButtons = 7;
            internal const int ContentsOnly = 10;
            internal const int Window = 12;
            internal const int Untitled = 16;
            internal const int MidTopic = 18;
            internal const int Nonscrolling = 19;
            internal const int Explicit = 20;
            internal const int SuppressEmpty = 28;
        }
        //=======================================================================================
        //  Contains RH window properties
        internal class WindowButtons
        {
            /// <summary>
            /// Each value is a single bit, combined with | and tested with (buttons &amp;
            /// WindowButtons.Find) != 0. Find is 0x8000, which is still a positive int. Bit 0x0002
            /// and bits 0x0008 through 0x0080 have no name here.
            /// </summary>
            internal const int Maximize = 0x0001;
            internal const int NoDefault = 0x0004;
            internal const int Options = 0x0100;
            internal const int Browse = 0x0200;
            internal const int Contents = 0x0400;
            internal const int Index = 0x0800;
            internal const int Topics = 0x1000;
            internal const int Print = 0x2000;
            internal const int Back = 0x4000;
            internal const int Find = 0x8000;
            /// <summary>
            /// Default is Back 0x4000 + Print 0x2000 + Index 0x0800 + Contents 0x0400 = 0x6C00.
            /// </summary>
            internal const int Default = 0x6C00;
        }
        internal class WindowState
        {
            /// <summary>
            /// Two separate bits, so OnTop | AutoHeight is 3 and either flag can be tested alone.
            /// </summary>
            internal const int OnTop = 0x01;
            internal const int AutoHeight = 0x02;
        }
        //=======================================================================================
        //  Contatins D2H message strings
        internal class Message
        {
            /// <summary>
            /// Each string is fetched through C1Localizer.GetString no later than the first access
            /// to Message and then kept. A later change of UI language does not change these
            /// values.
            /// </summary>
            internal static readonly string CaptionRoboHelpProject = C1Localizer.GetString("Convert a RoboHelp(R) Word Project to Doc-To-Help");
            internal static readonly string CaptionGenericWinHelpProject = C1Localizer.GetString("Convert a WinHelp Project to Doc-To-Help");
            internal static readonly string IntroductionRoboHelpProject = C1Localizer.GetString("This wizard will convert a RoboHelp® Word project to a Doc-To-Help project.");
            internal static readonly string IntroductionGenericWinHelpProject = C1Localizer.GetString("This wizard will convert a WinHelp project to a Doc-To-Help project.\r\n\r\nYou can use it to convert a WinHelp project created in any help authoring tool to Doc-To-Help.\r\n\r\nIf you do not have the .hpj file, you can create one by decompiling the .hlp file. To do so, use a third-party decompilation tool. We recommend the freeware HelpDeco utility http://www.tools.example/helpdeco.htm.");
            /// <summary>
            /// Two description|pattern pairs: filter index 1 selects *.hpj and index 2 selects all
            /// files. A translation must keep the three bars, because a file dialog rejects a
            /// malformed Filter with ArgumentException.
            /// </summary>
            internal static readonly string WinHelpProjectFilter = C1Localizer.GetString("WinHelp Project Files (*.hpj)|*.hpj|All Files (*.*)|*.*");
            internal static readonly string ConvertingGlossary = C1Localizer.GetString("* Converting Glossary");
            internal static readonly string ConvertingBuildTags = C1Localizer.GetString("Converting conditional build tags");
            internal static readonly string RHRunning = C1Localizer.GetString("RoboHelp is running. To convert RoboHelp project, please close RoboHelp and try again.");
        }
        //=======================================================================================
        //  Contatins D2H warning messages
        internal class Warning
        {
            /// <summary>
            /// These are composite format strings, and the argument count must exceed the highest
            /// placeholder index. ErrorCreateTopicLinkTag uses {0}, {1} and {2}, so String.Format
            /// with only two arguments throws FormatException.
            /// </summary>
            internal static readonly string UnsupportedProjectSection = C1Localizer.GetString("Doc-To-Help does not convert section {0} in .hpj project file. That section is ignored");
            internal static readonly string UnsupportedProjectProperty = C1Localizer.GetString("Doc-To-Help does not convert property '{0}' in .hpj project file. The property value is ignored");
            internal static readonly string UnsupportedTOCProperty = C1Localizer.GetString("Doc-To-Help does not convert property '{0}' in TOC file. The property value is ignored");
            internal static readonly string UnsupportedMacroTOCItem = C1Localizer.GetString("Doc-To-Help does not convert TOC items with WinHelp macros. These TOC items are ignored");
            internal static readonly string UnsupportedTOCItemFile = C1Localizer.GetString("Doc-To-Help does not convert 'File' property in TOC items. That property is ignored");
            internal static readonly string UnsupportedTOCItemWindow = C1Localizer.GetString("Doc-To-Help does not convert 'Window' property in TOC items. That property is ignored");
            internal static readonly string UnsupportedMultimedia = C1Localizer.GetString("Doc-To-Help does not convert {mci} multimedia statements");
            internal static readonly string UnsupportedEmbededWindow = C1Localizer.GetString("Doc-To-Help does not convert {ew*} embedded window statements");
            internal static readonly string UnsupportedBrowseOrder = C1Localizer.GetString("Doc-To-Help does not convert customized topic browse sequence ('+' footnotes with browse code)");
            internal static readonly string UnsupportedFileLocation = C1Localizer.GetString("File not converted because it is located outside project directory: {0}");
            internal static readonly string UnsupportedMacroRH = C1Localizer.GetString("Doc-To-Help does not convert RoboHelp macros. These macros are ignored");
            internal static readonly string InvalidMapFormat = C1Localizer.GetString("Invalid context id format '{0}' in .hpj project file");
            internal static readonly string InvalidAliasFormat = C1Localizer.GetString("Invalid alias format '{0}' in .hpj project file");
            internal static readonly string InvalidPropertyFormat = C1Localizer.GetString("Invalid property format in .hpj project file: '{0}' ");
            /// <summary>
            /// The window format and value messages take the window name first and the offending
            /// text second.
            /// </summary>
            internal static readonly string InvalidWindowCaptionFormat = C1Localizer.GetString("Invalid caption format for window '{0}': {1}. All properties of this window are set to their default values");
            internal static readonly string InvalidWindowPositionFormat = C1Localizer.GetString("Invalid position format for window '{0}': {1}. All properties of this window except caption are set to their default values");
            internal static readonly string InvalidWindowColorFormat = C1Localizer.GetString("Invalid color format for window '{0}': {1}. Color and state of this window are set to their default values");
            internal static readonly string InvalidMapValue = C1Localizer.GetString("Invalid context id value '{0}' in .hpj project file");
            internal static readonly string InvalidPropertyValue = C1Localizer.GetString("Invalid property value in .hpj project file: '{0}={1}'");
            internal static readonly string InvalidWindowName = C1Localizer.GetString("Invalid window name in .hpj project file: '{0}'");
            internal static readonly string InvalidWindowPosition = C1Localizer.GetString("Invalid position value for window '{0}': {1}");
            internal static readonly string InvalidWindowButtons = C1Localizer.GetString("Invalid buttons value for window '{0}': {1}");
            internal static readonly string InvalidWindowColor = C1Localizer.GetString("Invalid color value for window '{0}': {1}");
            internal static readonly string InvalidWindowState = C1Localizer.GetString("Invalid state value for window '{0}': {1}");
            internal static readonly string InvalidTOCItemTitle = C1Localizer.GetString("Invalid TOC item '{0}'. The title of a item must contain visible text. The TOC item is ignored");
            internal static readonly string InvalidTOCItemLevel = C1Localizer.GetString("Invalid TOC item level '{0}'. The TOC item is ignored");
            internal static readonly string DuplicateAlias = C1Localizer.GetString("Duplicate alias in .hpj project file: '{0}'");
            internal static readonly string DuplicateSource = C1Localizer.GetString("Duplicate source file in .hpj project file: '{0}'");
            internal static readonly string DuplicateWindow = C1Localizer.GetString("Duplicate window in .hpj project file: '{0}'. First window definition is used, others ignored");
            internal static readonly string DuplicateProperty = C1Localizer.GetString("Duplicate property in .hpj project file: '{0}'. Last property value is used, others ignored");
            internal static readonly string DuplicateTopicMap = C1Localizer.GetString("Duplicate topic id '{0}' in MAP section of .hpj project file. First context id is used, others ignored");
            /// <summary>
            /// Takes the directory as {0} and the project property name as {1}.
            /// </summary>
            internal static readonly string DuplicateDirectory = C1Localizer.GetString("Duplicate directory '{0}' in .hpj project property '{1}'");
            internal static readonly string DuplicateLinkTag = C1Localizer.GetString("Duplicate topic id '{0}'");
            internal static readonly string ErrorReadIncludeFile = C1Localizer.GetString("Can't read include file '{0}' defined in .hpj project section {1}");
            internal static readonly string ErrorReadIncludeTOCFile = C1Localizer.GetString("Can't read include file '{0}' defined in TOC file");
            /// <summary>
            /// ErrorWriteKeyword, ErrorWriteIndex and ErrorWriteTOCItem begin with a real CR LF,
            /// since these are regular literals, so each starts on a new line when appended to
            /// existing text.
            /// </summary>
            internal static readonly string ErrorWriteKeyword = C1Localizer.GetString("\r\nKeyword '{0}' and all its subkeywords are not saved in the project");
            internal static readonly string ErrorWriteIndex = C1Localizer.GetString("\r\nTopics indexed by keyword '{0}' are not saved in the Index");
            internal static readonly string ErrorWriteTOCItem = C1Localizer.GetString("\r\nTOC item '{0}' and all its subitems are not saved in the project");
            internal static readonly string ErrorCreateDefBitmapDirectory = C1Localizer.GetString("Can't create directory for default WinHelp bitmaps");
            internal static readonly string ErrorCreateAutoContents = C1Localizer.GetString("Can't create TOC automatically built from topics");
            internal static readonly string ErrorCreateTopicStyle = C1Localizer.GetString("Can't create paragraph style '{0}' in the project.");
            /// <summary>
            /// In these "Can't ..." texts, the last placeholder follows "\r\n" and so appears on
            /// its own line below the main sentence.
            /// </summary>
            internal static readonly string ErrorCreateTopicType = C1Localizer.GetString("Can't create topic type '{0}' in the project.\r\n{1}");
            internal static readonly string ErrorCreateTopic = C1Localizer.GetString("Can't create topic '{0}' in the project.\r\n{1}");
            internal static readonly string ErrorCreateTopicLinkTag = C1Localizer.GetString("Can't create link tag '{0}' for topic '{1}' in the project.\r\n{2}");
            internal static readonly string ErrorCreateTopicContextId = C1Localizer.GetString("Can't create context id '{0}' for topic '{1}' in the project.\r\n{2}");
            internal static readonly string ErrorCreateCharacterStyle = C1Localizer.GetString("Can't create character style '{0}' in the project");
            internal static readonly string ErrorCreateGlossary = C1Localizer.GetString("Can't create glossary in the project");
            internal static readonly string ErrorDisableRH = C1Localizer.GetString("Can't disable RoboHelp startup macros");
            /// <summary>
            /// {0} is a file name to show the user. ErrorDisableRH above takes no arguments.
            /// </summary>
            internal static readonly string ErrorEnableRH = C1Localizer.GetString("Can't restore RoboHelp startup macros. To restore RoboHelp startup macros manualy, change extension to '.dot' in file '{0}'");
            internal static readonly string ErrorAddD2HStyle = C1Localizer.GetString("Can't add Doc-To-Help style '{0}' to document '{1}'");
            internal static readonly string ErrorCopyD2HStyle = C1Localizer.GetString("Can't copy Doc-To-Help style '{0}' to document '{1}'.\r\n{2}");
            internal static readonly string ErrorSetTopicDefault = C1Localizer.GetString("Can't set topic '{0}' as default topic.\r\n{1}");
            internal static readonly string ErrorConvertListParagraph = C1Localizer.GetString("Can't convert list paragraph '{0}'.\r\n{1}");
            internal static readonly string ErrorConvertStatement = C1Localizer.GetString("Can't convert statement '{0}'.\r\n{1}");
            internal static readonly string ErrorConvertLink = C1Localizer.GetString("Can't convert hotspot '{0}'.\r\n{1}");
            internal static readonly string ErrorConvertTopicID = C1Localizer.GetString("Can't convert topic id '{0}'.\r\n{1}");
            internal static readonly string ErrorConvertKeywords = C1Localizer.GetString("Can't convert keywords '{0}'.\r\n{1}");
            internal static readonly string ErrorConvertGroups = C1Localizer.GetString("Can't convert A-keywords '{0}'.\r\n{1}");
            internal static readonly string ErrorConvertAttributes = C1Localizer.GetString("Can't convert conditional build tags '{0}'.\r\n{1}");
            internal static readonly string ErrorConvertMacros = C1Localizer.GetString("Can't convert macro list '{0}'.\r\n{1}");
            internal static readonly string ErrorConvertDisplayTitle = C1Localizer.GetString("Can't convert display title '{0}'.\r\n{1}");
            internal static readonly string ErrorConvertContentsTitle = C1Localizer.GetString("Can't convert contents title '{0}'.\r\n{1}");
            internal static readonly string ErrorConvertContextID = C1Localizer.GetString("Can't convert context id '{0}'.\r\n{1}");
            internal static readonly string ErrorConvertGlossary = C1Localizer.GetString("Can't convert glossary.\r\n{0}");
            internal static readonly string ErrorConvertConditionalText = C1Localizer.GetString("Can't convert conditional text.\r\n{0}");
            internal static readonly string ErrorChangeParagraphStyle = C1Localizer.GetString("Can't change paragraph style to a non-topic style for '{0}'");
            internal static readonly string MissingIncludeFile = C1Localizer.GetString("Include file '{0}' defined in .hpj project section {1} does not exist");
            internal static readonly string MissingIncludeTOCFile = C1Localizer.GetString("Include file '{0}' defined in in TOC file does not exist");
            internal static readonly string MissingSourceFile = C1Localizer.GetString("Source file '{0}' does not exist");
            internal static readonly string MissingDirectory = C1Localizer.GetString("Directory '{0}' defined in .hpj project property '{1}' does not exist");
            internal static readonly string MissingPictureFile = C1Localizer.GetString("Picture file '{0}' does not exist");
            /// <summary>
            /// Each Trancate text takes one placeholder and mentions a 255-character limit. That
            /// number exists only in the wording and is not a value here.
            /// </summary>
            internal static readonly string TrancateProjectProperty = C1Localizer.GetString("Value of project property '{0}' exceeds 255 characters in length. It is truncated");
            internal static readonly string TrancateMacrosInSection = C1Localizer.GetString("WinHelp macro list in section '{0}' exceeds 255 characters in length. It is truncated");
            internal static readonly string TrancateTopicMacros = C1Localizer.GetString("WinHelp macro list for topic '{0}' exceeds 255 characters in length. It is truncated");
            internal static readonly string TrancateWindowCaption = C1Localizer.GetString("Caption of window '{0}' exceeds 255 characters in length. It is truncated");
            internal static readonly string TrancateKeyword = C1Localizer.GetString("Keyword '{0}' exceeds 255 characters in length. It is truncated");
            internal static readonly string TrancateGroup = C1Localizer.GetString("A-keyword '{0}' exceeds 255 characters in length. It is truncated");
            internal static readonly string TrancateAttribute = C1Localizer.GetString("Conditional build tag '{0}' exceeds 255 characters in length. It is truncated");
            internal static readonly string TrancateTOCItemTitle = C1Localizer.GetString("TOC item title '{0}' exceeds 255 characters in length. It is truncated");
            internal static readonly string TrancateCondition = C1Localizer.GetString("Condition string '{0}' exceeds 255 characters in length. It is truncated");
            internal static readonly string TrancateDisplayTitle = C1Localizer.GetString("Display title '{0}' exceeds 255 characters in length. It is truncated");
            internal static readonly string TrancateContentsTitle = C1Localizer.GetString("Contents title '{0}' exceeds 255 characters in length. It is truncated");
            internal static readonly string TrancateTopicTitle = C1Localizer.GetString("Topic title '{0}' exceeds 255 characters in length. It is truncated");
            internal static readonly string ConvertRelativePicturePath = C1Localizer.GetString("Relative picture path '{0}' is converted to absolute path");
            /// <summary>
            /// Has no placeholders, so it can be logged as it is.
            /// </summary>
            internal static readonly string BuildExpressionHasParentheses = C1Localizer.GetString("Doc-To-Help does not support parentheses in conditional build expression. Parentheses are ignored.");
        }
        //=======================================================================================
        //  Contains log messages
        internal class Log
        {
            /// <summary>
            /// Topic lines indent three spaces deeper than step lines: StepPrefix + "Converting
            /// lists" gives "   Converting lists".
            /// </summary>
            internal const string StepPrefix = "   ";
            internal const string TopicPrefix = "      ";
            /// <summary>
            /// Inside Log, the simple name Warning resolves to this string field, so the nested
            /// class of warnings must be written RTFConst.Warning here.
            /// </summary>
            internal static readonly string Warning = C1Localizer.GetString("<Warning>: ");
            // Stage captions with the progress percentage at which each stage starts
            internal static DictionaryEntry[] Stages =
				{
					new DictionaryEntry(string.Empty, 0),
					new DictionaryEntry(C1Localizer.GetString("Parsing WinHelp project file"), 0),
					new DictionaryEntry(C1Localizer.GetString("Parsing TOC file"), 1),
					new DictionaryEntry(C1Localizer.GetString("Parsing RoboHelp project file"), 2),
					new DictionaryEntry(C1Localizer.GetString("Creating Doc-To-Help project"), 3),
					new DictionaryEntry(C1Localizer.GetString("Copying source files"), 5),
					new DictionaryEntry(C1Localizer.GetString("Converting WinHelp project options"), 7),
					new DictionaryEntry(C1Localizer.GetString("Converting WinHelp project build tags"), 8),
					new DictionaryEntry(C1Localizer.GetString("Converting WinHelp project windows"), 9),
					new DictionaryEntry(C1Localizer.GetString("Processing RTF files"), 10),
					new DictionaryEntry(C1Localizer.GetString("Updating topic properties"), 92),
					new DictionaryEntry(C1Localizer.GetString("Converting index"), 93),
					new DictionaryEntry(C1Localizer.GetString("Converting TOC"), 94),
					new DictionaryEntry(C1Localizer.GetString("Converting RoboHelp layouts"), 95),
					new DictionaryEntry(C1Localizer.GetString("Converting MS Word files to XHTML format"), 96),
					new DictionaryEntry(C1Localizer.GetString("Conversion Complete"), 100),
					new DictionaryEntry(string.Empty, 100)
				};
            /// <summary>
            /// Stage values index Stages: Stages[(int)Stage.ConvertFiles] is ("Processing RTF
            /// files", 10). Key is the caption and Value a boxed int, read with (int)entry.Value.
            /// Stages has 17 entries for 16 values, so Stages[(int)Stage.Done + 1] still exists,
            /// holding an empty caption and 100. Inserting a stage requires a matching insert in
            /// both, or every later caption shifts by one.
            /// </summary>
            internal enum Stage
            {
                /// <summary>
                /// Start and ParseProject both begin at 0 percent.
                /// </summary>
                Start = 0,
                ParseProject = 1,
                ParseTOC = 2,
                ParseRH = 3,
                CreateD2HProject = 4,
                CopyFiles = 5,
                ConvertOptions = 6,
                ConvertAttributes = 7,
                ConvertWindows = 8,
                /// <summary>
                /// Begins at 10 percent, and the next stage begins at 92, so this stage spans 82
                /// points. Most other stages span between 1 and 2.
                /// </summary>
                ConvertFiles = 9,
                UpdateTopics = 10,
                ConvertIndex = 11,
                ConvertTOC = 12,
                ConvertRH = 13,
                ConvertToXHTML = 14,
                /// <summary>
                /// Maps to "Conversion Complete" at 100.
                /// </summary>
                Done = 15
            }
            // Step captions with the progress percentage at which each step starts
            internal static DictionaryEntry[] Steps =
				{
					new DictionaryEntry(string.Empty, 0),
					new DictionaryEntry(C1Localizer.GetString("Changing template"), 0),
					new DictionaryEntry(C1Localizer.GetString("Converting lists"), 5),
					new DictionaryEntry(C1Localizer.GetString("Converting statements"), 10),
					new DictionaryEntry(C1Localizer.GetString("Converting links"), 15),
					new DictionaryEntry(C1Localizer.GetString("Converting topics"), 35),
					new DictionaryEntry(C1Localizer.GetString("Converting map"), 85),
					new DictionaryEntry(C1Localizer.GetString("Converting styles"), 90),
					new DictionaryEntry(C1Localizer.GetString("Adding topics"), 95),
					new DictionaryEntry(C1Localizer.GetString("Saving file"), 98),
					new DictionaryEntry(C1Localizer.GetString("Conversion Complete"), 100),
					new DictionaryEntry(string.Empty, 100)
				};
            /// <summary>
            /// Step values index Steps the same way, with 12 entries for 11 values. These
            /// percentages form a separate 0 to 100 scale from Stages. ConvertTopics starts at 35
            /// and ConvertMap at 85, a span of 50, while SaveFile runs from 98 to 100.
            /// </summary>
            internal enum Step
            {
                Start = 0,
                ChangeTemplate = 1,
                ConvertLists = 2,
                ConvertStatements = 3,
                ConvertLinks = 4,
                ConvertTopics = 5,
                ConvertMap = 6,
                ConvertStyles = 7,
                AddTopics = 8,
                SaveFile = 9,
                /// <summary>
                /// Steps[(int)Step.Done] is "Conversion Complete" at 100, the same caption that
                /// Stages uses for Done.
                /// </summary>
                Done = 10
            }
        }
        //=======================================================================================
        //  Contains marks kinds 
        internal enum MarkKindConstants
        {
            /// <summary>
            /// Unknown is 0 and the other kinds run from -1 to -9. (MarkKindConstants)(-3) is
            /// MarkKindGlossaryTerm, while an int outside -9 to 0 casts to an unnamed value for
            /// which Enum.IsDefined returns false.
            /// </summary>
            MarkKindUnknown = 0,
            MarkKindIndexEntry = -1,
            MarkKindCrossReference = -2,
            MarkKindGlossaryTerm = -3,
            MarkKindMarginNote = -4,
            MarkKindDynamicGroup = -5,
            MarkKindDynamicKeyword = -6,
            /// <summary>
            /// TopicJump -7 and TopicPopup -8 differ from D2HLinkType.Jump -1 and Popup -2, so the
            /// two numberings must not be mixed.
            /// </summary>
            MarkKindTopicJump = -7,
            MarkKindTopicPopup = -8,
            MarkKindTopicDefault = -9
        }
        //=======================================================================================
        // List of characters that serve as keyword separators in Doc-To-Help index
        internal static ArrayList IndexSeparators = new ArrayList(new char[] { ',', ':' });
        // Default number of the hot picture bookmark
        internal static int D2HHotPictureBookmarkID = 1;
        // List of default WinHelp hot spot bitmaps
        internal static string[] DefaultBitmaps =
			{
				"bullet.bmp",
				"chiclet.bmp",
				"closed.bmp",
				"cshelp.bmp",
				"do-it.bmp",
				"document.bmp",
				"emdash.bmp",
				"onestep.bmp",
				"open.bmp",
				"prcarrow.bmp",
				"shortcut.bmp"
			};
        // List of RoboHelp Word project file extensions
        internal static string[] RHWordFileExtensions =
			{
				"akw",
				"cnt",
				"err",
				"ghc",
				"qht",
				"glo",
				"gid",
				"hh",
				"hpj",
				"hpr",
				"hpt",
				"kkw",
				"trk",
				"prs",
				"qwm",
				"rbh",
				"rta",
				"rtk",
				"rts"
			};
    }
}
