/*
 * Shared constants: separator and control characters, the keyword strings used for topic
 * properties, platforms, related-jump kinds and return values, and lists of characters and device
 * names for checking text and file names. IpcConst adds the names used for IPC remoting. Its URI
 * mask is composed once, when the class initializes, from the server name mask and the object
 * name.
 */
using System;
using System.Drawing;

namespace C1.Util
{
    internal class Const
    {
        internal const char Space = ' ';
        internal const char Point = '.';
        internal const char Escape = '\\';
        internal const char Picture = '\u0001';
        internal const char Reference = '\u0005';
        /// <summary>
        /// Paragraph and WordParagraph are the same character, so code comparing against one also
        /// matches the other.
        /// </summary>
        internal const char Paragraph = '\r';
        internal const char LineBreak = '\n';
        internal const char ColumnBreak = '\u000E';
        internal const char WordLineBreak = '\u000B';
        internal const char WordParagraph = '\r';
        internal const char InfoSeparator = '|';
        internal const char ListSeparator = '+';
        internal const char LevelSeparator = ',';
        internal const char ValueSeparator = '=';
        internal const char PropertySeparator = ';';
        internal const char AttributeSeparator = ':';
        internal const char HashSeparator = '#';
        internal const char QuerySeparator = '?';
        internal const string TrueValue = "true";
        internal const string FalseValue = "false";
        /// <summary>
        /// The same characters as Paragraph followed by LineBreak, written as a literal, so a
        /// change to either constant is not reflected here.
        /// </summary>
        internal const string TextBreak = "\r\n";

        /// <summary>
        /// Holds the InfoSeparator, ListSeparator, LevelSeparator, PropertySeparator and
        /// AttributeSeparator characters written as literals, so any change to those constants must
        /// be repeated here. ListEscapedChars leaves out the list and level separators.
        /// </summary>
        internal static char[] EscapedChars = new char[] { '|', '+', ',', ';', ':' };
        internal static char[] ListEscapedChars = new char[] { '|', ';', ':' };
        internal static char[] ValueSeparators = new char[] { '=' };
        /// <summary>
        /// Contains no path separators, which are kept in PathSeparators. ':' appears here and is
        /// also AttributeSeparator, and both wildcard characters are included.
        /// </summary>
        internal static char[] BadFileNameChars = new char[] { '<', '>', ':', '"', '?', '*', '|', '^' };
        internal static char[] WildCardsChars = new char[] { '?', '*' };
        /// <summary>
        /// The device names are all lower case, so a case-sensitive comparison needs lower-cased
        /// input to match.
        /// </summary>
        internal static string[] SystemDevices = new string[]
        {
            "com1", "com2", "com3", "com4", "com5", "com6", "com7", "com8", "com9",
            "lpt1", "lpt2", "lpt3", "lpt4", "lpt5", "lpt6", "lpt7", "lpt8", "lpt9",
            "con", "prn", "aux", "clock$", "nul"
        };
        internal static char[] PathSeparators = new char[] { '\\', '/' };

        internal class Return
        {
            internal const string Delete = "delete";
            internal const string DeleteTopic = "deletetopic";
            internal const string IncludeTopic = "includetopic";
            internal const string Passthrough = "passthrough";
            internal const string Advanced = "advanced";
            /// <summary>
            /// Success is an int, while the other Return members are strings.
            /// </summary>
            internal const int Success = 0;
        }

        internal class DisplayIn
        {
            internal const string Default = "default";
            internal const string Dialog = "dialog";
            internal const string Menu = "menu";
        }

        internal class Property
        {
            internal const string Tag = "tag";
            internal const string Topic = "topic";
            internal const string Url = "url";
            internal const string Group = "group";
            internal const string Window = "window";
            internal const string Bookmark = "bookmark";
            internal const string Document = "document";
            internal const string Target = "target";
            internal const string Keyword = "keyword";
            internal const string Default = "default";
            internal const string LinkTag = "linktag";
            internal const string Comments = "comments";
            internal const string Platform = "platform";
            internal const string Attribute = "attribute";
            internal const string ContextId = "contextid";
            internal const string AsciiName = "asciiname";
            internal const string DiaplayIn = "displayin";
            internal const string ButtonLabel = "buttonlabel";
            internal const string Passthrough = "passthrough";
            internal const string RelatedJumps = "relatedjumps";
            internal const string WinHelpMacro = "winhelpmacro";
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
            internal const string Manual = "manual";
            internal const string Online = "online";
            internal const string HTMLAny = "htmlany";
            /// <summary>
            /// Several member names differ from their values (HTML is "nethelp" and Help3 is
            /// "mhs"), so text searches must use the values.
            /// </summary>
            internal const string HTML = "nethelp";
            internal const string HTMLHelp = "htmlhelp";
            internal const string MSHelp = "mshelp";
            internal const string JavaHelp = "javahelp";
            internal const string OracleHelp = "oraclehelp";
            internal const string WinHelp = "winhelp";
            internal const string Help3 = "mhs";
        }

        internal class RelatedJumps
        {
            /// <summary>
            /// The short forms map one-to-one onto the long forms below, and order matters:
            /// "a&amp;c" and "c&amp;a" are different values, as are "automatic&amp;custom" and
            /// "custom&amp;automatic".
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
            internal const string Less = "buttonLess_Image.png";
            internal const string More = "buttonMore_Image.png";

            /// <summary>
            /// The three-argument FromArgb sets alpha to 255, so this colour is fully opaque.
            /// </summary>
            internal static readonly Color TealArgb = Color.FromArgb(0, 128, 128);
        }

        internal class GlossaryFlags
        {
            /// <summary>
            /// Separate bits, so both flags can be combined into 3.
            /// </summary>
            internal const long Auto = 1L;
            internal const long Manual = 2L;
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

    internal class IpcConst
    {
        internal const string IpcServerNameMask = "C1D2H_{0}";
        internal const string IpcObjectName = "C1D2HProxy";

        internal static readonly string IpcUriMask = string.Format("ipc://{0}/{1}", IpcServerNameMask, IpcObjectName);
        /// <summary>
        /// Enum ToString gives the member name, so this value is "MainServer".
        /// </summary>
        internal static readonly string IpcMainServerName = IpcRegisterServerType.MainServer.ToString();

        internal enum IpcRegisterServerType
        {
            OpenProject,
            NewProject,
            MainServer
        }
    }
}
