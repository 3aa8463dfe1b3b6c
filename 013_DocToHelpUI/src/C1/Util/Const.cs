/*
 * Groups the character codes, separator symbols, keyword strings and file-name checks used across
 * the program as constants and static arrays, sorted into nested classes by topic. The separators
 * form one small delimiter syntax, and the char-set arrays list subsets of those same characters.
 * Only Image.TealArgb needs System.Drawing; every other member is a plain char, string, long or
 * int.
 */
using System.Drawing;

namespace C1.Util
{
    //------------------------------------------------------------------------
    internal class Const
    {
        //
        //======================== General =======================================
        //
        internal const char Space           = ' ';
        internal const char Point           = '.';
        /// <summary>
        /// Escape is a backslash, the same character as the first entry of PathSeparators, so
        /// escaped text and Windows-style paths share this character.
        /// </summary>
        internal const char Escape          = '\\';
        //
        //======================== Chars =========================================
        //
        //--------------------- Special Symbols ---------------------------------
        internal const char Picture         = '\x1';
        internal const char Reference       = '\x5';
        /// <summary>
        /// Paragraph and WordParagraph are both a carriage return, so a test for either one also
        /// matches the other; WordLineBreak ('\xB') differs from LineBreak ('\n').
        /// </summary>
        internal const char Paragraph       = '\r';
        internal const char LineBreak       = '\n';
        internal const char ColumnBreak     = '\xE';
        internal const char WordLineBreak   = '\xB';
        internal const char WordParagraph   = '\r';
        //--------------------------- Separators -------------------------------
        internal const char InfoSeparator       = '|';
        internal const char ListSeparator       = '+';
        internal const char LevelSeparator      = ',';
        internal const char ValueSeparator      = '=';
        internal const char PropertySeparator   = ';';
        internal const char AttributeSeparator  = ':';
        internal const char HashSeparator       = '#';
        internal const char QuerySeparator      = '?';
        //---------------------------- Boolean ---------------------------------
        internal const string TrueValue         = "true";
        internal const string FalseValue        = "false";
        /// <summary>
        /// TextBreak is Paragraph followed by LineBreak.
        /// </summary>
        internal const string TextBreak         = "\r\n";
        //--------------------------- Char sets --------------------------------
        internal static char[] EscapedChars     = new char[] { '|', '+', ',', ';', ':' };
        /// <summary>
        /// Same as EscapedChars minus the List '+' and Level ',' separators.
        /// </summary>
        internal static char[] ListEscapedChars = new char[] { '|', ';', ':' };
        /// <summary>
        /// A one-element array holding ValueSeparator.
        /// </summary>
        internal static char[] ValueSeparators  = new char[] { '=' };
        internal static char[] BadFileNameChars = new char[] { '<', '>', ':', '"', '?', '*', '|', '^' };
        /// <summary>
        /// Both wildcard characters are also in BadFileNameChars.
        /// </summary>
        internal static char[] WildCardsChars   = new char[] { '?', '*' };
        /// <summary>
        /// Every entry is lowercase, so an exact-case match needs the name lowercased first;
        /// "clock$" keeps its dollar sign.
        /// </summary>
        internal static string[] SystemDevices  = new string[] { "com1", "com2", "com3", "com4", "com5", "com6", "com7", "com8", "com9", "lpt1", "lpt2", "lpt3", "lpt4", "lpt5", "lpt6", "lpt7", "lpt8", "lpt9", "con", "prn", "aux", "clock$", "nul" };
        /// <summary>
        /// Covers both backslash and forward slash.
        /// </summary>
        internal static char[] PathSeparators   = new char[] { '\\', '/' };

        /// <summary>
        /// Mixes string keywords with one integer, Success, which is 0.
        /// </summary>
        internal class Return
        {
            internal const string Delete            = "delete";     
            internal const string DeleteTopic       = "deletetopic";
            internal const string IncludeTopic      = "includetopic";
            internal const string Passthrough       = "passthrough";
            internal const string Advanced          = "advanced";
            internal const int Success              = 0;
        }

        //
        //======================== Keywords ======================================
        //
        internal class DisplayIn
        {      
            internal const string Default       = "default";
            internal const string Dialog        = "dialog";
            internal const string Menu          = "menu";
        }

        internal class Property
        {
            internal const string Tag           = "tag";
            internal const string Topic         = "topic";
            internal const string Url           = "url";
            internal const string Group         = "group";
            internal const string Window        = "window";
            internal const string Bookmark      = "bookmark";
            internal const string Document      = "document";
            internal const string Target        = "target";
            internal const string Keyword       = "keyword";
            internal const string Default       = "default";
            internal const string LinkTag       = "linktag";
            internal const string Comments      = "comments";
            internal const string Platform      = "platform";
            internal const string Attribute     = "attribute";
            internal const string ContextId    = "contextid";
            internal const string AsciiName     = "asciiname";
            internal const string DiaplayIn     = "displayin";
            internal const string ButtonLabel   = "buttonlabel";
            internal const string Passthrough   = "passthrough";
            internal const string RelatedJumps   = "relatedjumps";
            internal const string WinHelpMacro   = "winhelpmacro";
            internal const string DisplayTitle = "displaytitle";
            internal const string ContentsTitle = "contentstitle";
            internal const string SearchEnabled = "searchenabled";
            internal const string DisplayAsButton = "displayasbutton";
            internal const string Variable = "variable";
        }

        internal class GlossaryTerms
        {
            internal const string TagPrefix = "gloss_";
        }

        internal class Platform
        {
            internal const string Manual        = "manual";
            internal const string Online        = "online";
            //---------------------------------------------------------------------
            internal const string HTMLAny       = "htmlany";
            internal const string HTML          = "nethelp";
            internal const string HTMLHelp      = "htmlhelp";
            internal const string MSHelp        = "mshelp";
            internal const string JavaHelp      = "javahelp";
            internal const string OracleHelp    = "oraclehelp";
            internal const string WinHelp       = "winhelp";
            internal const string Help3         = "mhs";
        }

        internal class RelatedJumps
        {
            /// <summary>
            /// Short and long forms pair up in order: "n" with "none", "a" with "automatic", "c"
            /// with "custom", "a&amp;c" with "automatic&amp;custom" and "c&amp;a" with
            /// "custom&amp;automatic"; the two combined forms differ only in the order of their
            /// parts.
            /// </summary>
            internal const string NoneShort = "n";
            internal const string AutoShort = "a";
            internal const string CustomShort = "c";
            internal const string AutoCustomShort = "a&c";
            internal const string CustomAutoShort = "c&a";
            internal const string None = "none";
            internal const string Auto = "automatic";
            internal const string Custom = "custom";
            internal const string AutoCustom = "automatic&custom";
            internal const string CustomAuto = "custom&automatic";
        }

        internal class Image
        {
            /// <summary>
            /// The three-argument Color.FromArgb takes red, green and blue and sets alpha to 255,
            /// so this colour is opaque despite the name.
            /// </summary>
            internal static readonly Color TealArgb = Color.FromArgb (0, 128, 128);
            internal const string Less = "buttonLess_Image.png";
            internal const string More = "buttonMore_Image.png";
        }

        internal class GlossaryFlags
        {
            /// <summary>
            /// The two flags use separate bits, so a value of 3 carries both Auto and Manual.
            /// </summary>
            internal const long Auto     = 1L;
            internal const long Manual   = 2L;
        }

        internal class DocToHelpSpecial
        {
            internal const string TopBookmarkPrefix = "_d2hTop";
            internal const string D2HMLDefaultValue = "d2hmlDefault";
        }

        internal class Remoting
        {
            internal const string ObjectName = "DialogsStarter";
        }
    }
    //------------------------------------------------------------------------
}
