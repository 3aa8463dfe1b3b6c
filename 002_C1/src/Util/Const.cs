/*
 * Shared constants: marker and separator characters, escape and filename character sets, and the
 * lowercase string keys and values used for properties, platforms, related jumps and return codes.
 * The nested classes only group related values by name and hold no state.
 */
using System;
using System.Drawing;
using System.Security.Principal;

namespace C1.Util
{
	// Constants
	#region Const
	internal class Const
	{
		#region Special chars
		internal const char Space = ' ';
		internal const char Point = '.';
		internal const char Escape = '\\';
		internal const char Picture = '\x01';
		internal const char Reference = '\x05';
		internal const char Paragraph = '\r';    // carriage return (CR)
		internal const char LineBreak = '\n';    // new line (LF)
		internal const char ColumnBreak = '\x0E';
		internal const char WordLineBreak = '\x0B';
		/// <summary>
		/// This is the same character as Paragraph, so a comparison against either one matches the
		/// same input.
		/// </summary>
		internal const char WordParagraph = '\r';
		/// <summary>
		/// Every separator here is a different character, so splitting on one of them never breaks
		/// on another.
		/// </summary>
		internal const char InfoSeparator = '|';
		internal const char ListSeparator = '+';
		internal const char LevelSeparator = ',';
		internal const char ValueSeparator = '=';
		internal const char PropertySeparator = ';';
		internal const char AttributeSeparator = ':';
		internal const char HashSeparator = '#';
		internal const char QuerySeparator = '?';

		/// <summary>
		/// These are lowercase, while Boolean.ToString() yields "True" and "False". A
		/// case-sensitive comparison between the two therefore fails.
		/// </summary>
		internal const string TrueValue = "true";
		internal const string FalseValue = "false";
		/// <summary>
		/// This is Paragraph followed by LineBreak.
		/// </summary>
		internal const string TextBreak = "\r\n";

		/// <summary>
		/// All five are separators. ValueSeparator, HashSeparator and QuerySeparator are not in
		/// this set.
		/// </summary>
		internal static char[] EscapedChars = new char[] { InfoSeparator, ListSeparator, LevelSeparator, PropertySeparator, AttributeSeparator };
		/// <summary>
		/// This is EscapedChars without ListSeparator and LevelSeparator.
		/// </summary>
		internal static char[] ListEscapedChars = new char[] { InfoSeparator, PropertySeparator, AttributeSeparator };
		/// <summary>
		/// This is an array so it can be passed to String.Split. For example, "a=b" splits into "a"
		/// and "b".
		/// </summary>
		internal static char[] ValueSeparators = new char[] { ValueSeparator };
		/// <summary>
		/// It contains neither '\\' nor '/', so path separators pass through it; they are listed in
		/// PathSeparators.
		/// </summary>
		internal static char[] BadFileNameChars = new char[] { '<', '>', ':', '"', QuerySeparator, '*', InfoSeparator, '^' };
		internal static char[] WildCardsChars = new char[] { QuerySeparator, '*' };

		/// <summary>
		/// These are Windows reserved device names, stored in lowercase. A name must be lowercased
		/// before a case-sensitive lookup can match.
		/// </summary>
		internal static string[] SystemDevices = new string[] { "com1", "com2", "com3", "com4", "com5", "com6", "com7", "com8", "com9", "lpt1", "lpt2", "lpt3", "lpt4", "lpt5", "lpt6", "lpt7", "lpt8", "lpt9", "con", "prn", "aux", "clock$", "nul" };
		internal static char[] PathSeparators = new char[] { '\\', '/' };
		#endregion
		#region Return
		/// <summary>
		/// Return strings that name an action, plus the integer code for success.
		/// </summary>
		internal class Return
		{
			#region Constants
			internal const string Delete = "delete";
			internal const string DeleteTopic = "deletetopic";
			internal const string IncludeTopic = "includetopic";
			internal const string Passthrough = "passthrough";
			internal const string Advanced = "advanced";

			/// <summary>
			/// A result of zero means success.
			/// </summary>
			internal const int Success = 0;
			#endregion
		}
		#endregion
		#region DisplayIn
		internal class DisplayIn
		{
			#region Values
			internal const string Default = "default";
			internal const string Dialog = "dialog";
			internal const string Menu = "menu";
			#endregion
		}
		#endregion
		#region Property
		/// <summary>
		/// Property names are lowercase keys. A value is matched by its stored string, not by the
		/// field name.
		/// </summary>
		internal class Property
		{
			#region Constants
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
			#endregion
		}
		#endregion
		#region GlossaryTerms
		internal class GlossaryTerms
		{
			#region Constants
			internal const string TagPrefix = "gloss_";
			#endregion
		}
		#endregion
		#region Platform
		internal class Platform
		{
			#region Values
			internal const string Manual = "manual";
			internal const string Online = "online";

			internal const string HTMLAny = "htmlany";
			/// <summary>
			/// The field name and the stored value differ here and for Help3. Comparisons use
			/// "nethelp" and "mhs".
			/// </summary>
			internal const string HTML = "nethelp";
			internal const string HTMLHelp = "htmlhelp";
			internal const string MSHelp = "mshelp";
			internal const string JavaHelp = "javahelp";
			internal const string OracleHelp = "oraclehelp";
			internal const string WinHelp = "winhelp";
			internal const string Help3 = "mhs";
			#endregion
		}
		#endregion
		#region RelatedJumps
		/// <summary>
		/// Each short form pairs with a long form. The "a&amp;c" and "c&amp;a" values are distinct
		/// strings, so order matters when they are compared.
		/// </summary>
		internal class RelatedJumps
		{
			#region Constants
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
			#endregion
		}
		#endregion
		#region Image
		internal class Image
		{
			#region Values
			/// <summary>
			/// The three-argument overload makes a fully opaque colour with red 0, green 128 and
			/// blue 128.
			/// </summary>
			internal static readonly Color TealArgb = Color.FromArgb(0, 128, 128);
			internal const string Less = "buttonLess_Image.png";
			internal const string More = "buttonMore_Image.png";
			#endregion
		}
		#endregion
		#region Glossary flags
		internal class GlossaryFlags
		{
			#region Constants
			/// <summary>
			/// These are separate bits, so both flags together make 3.
			/// </summary>
			internal const long Auto = 0x00000001;
			internal const long Manual = 0x00000002;
			#endregion
		}
		#endregion
		#region DocToHelpSpecial
		internal class DocToHelpSpecial
		{
			#region Constants
			internal const string TopBookmarkPrefix = "_d2hTop";
			internal const string D2HMLDefaultValue = "d2hmlDefault";
			#endregion
		}
		#endregion
		#region Remoting
		internal class Remoting
		{
			#region Constants
			internal const string ObjectName = "DialogsStarter";
			#endregion
		}
		#endregion
	}
	#endregion
}
