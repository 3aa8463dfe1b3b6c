/*
 * Defines an error event argument that carries a message, a severity and a style-error flag. It
 * also defines Const, which groups the separator characters, keyword strings, file-name character
 * sets and remoting names used elsewhere. All four ErrorEventArgs constructors route through
 * Initialize, so unspecified arguments fall back to ErrorType.Note and a non-style error. The
 * values are exposed read-only and do not change after construction. Const holds only literals,
 * static arrays and values computed at type initialization, grouped into nested classes by topic.
 */
using System;

namespace C1.Util
{	
	#region ErrorEventArgs
	internal class ErrorEventArgs : EventArgs
	{
		/// <summary>
		/// Defaults to ErrorType.Note with IsStyleError false.
		/// </summary>
		public ErrorEventArgs(string message)
		{
			Initialize(message, ErrorType.Note, false);
		}

		public ErrorEventArgs(string message, bool isStyleError)
		{
			Initialize(message, ErrorType.Note, isStyleError);
		}

		public ErrorEventArgs(string message, ErrorType type)
		{
			Initialize(message, type, false);
		}

		public ErrorEventArgs(string message, ErrorType type, bool isStyleError)
		{
			Initialize(message, type, isStyleError);
		}

		public string Message
		{
			get { return _message; }
		}

		public bool IsStyleError
		{
			get { return _isStyleError; }
		}

		public ErrorType Type
		{
			get { return _type; }
		}

		/// <summary>
		/// This is the single place where the fields are set, and every constructor calls it, so a
		/// new field needs initializing only here.
		/// </summary>
		private void Initialize(string message, ErrorType type, bool isStyleError)
		{
			_type = type;
			_message = message;
			_isStyleError = isStyleError;
		}

		private string	_message;
		private bool	_isStyleError;
		private ErrorType _type;
	}
	#endregion

	internal class Const
	{
		internal const char Space				 = ' ';
		internal const char Point				 = '.';
		internal const char Escape				 = '\\';
		internal const char Picture				 = '\u0001';
		internal const char Reference			 = '\u0005';
		/// <summary>
		/// Paragraph and WordParagraph are both the carriage return. LineBreak is the newline, and
		/// TextBreak below joins the two.
		/// </summary>
		internal const char Paragraph			 = '\r';
		internal const char LineBreak			 = '\n';
		internal const char ColumnBreak			 = '\u000E';
		internal const char WordLineBreak		 = '\u000B';
		internal const char WordParagraph		 = '\r';
		internal const char InfoSeparator		 = '|';
		internal const char ListSeparator		 = '+';
		internal const char LevelSeparator		 = ',';
		internal const char ValueSeparator		 = '=';
		internal const char PropertySeparator	 = ';';
		internal const char AttributeSeparator	 = ':';
		internal const char HashSeparator		 = '#';
		internal const char QuerySeparator		 = '?';
		internal const string TrueValue			 = "true";
		internal const string FalseValue		 = "false";
		internal const string TextBreak			 = "\r\n";

		/// <summary>
		/// EscapedChars covers the info, list, level, property and attribute separators.
		/// ListEscapedChars is the same set without the list and level separators.
		/// </summary>
		internal static char[] EscapedChars			 = {'|', '+', ',', ';', ':'};
		internal static char[] ListEscapedChars		 = {'|', ';', ':'};
		internal static char[] ValueSeparators		 = {'='};
		/// <summary>
		/// Characters listed as not allowed in file names. The reserved device names and the
		/// wildcard characters are kept in separate arrays below.
		/// </summary>
		internal static char[] BadFileNameChars		 = {'<', '>', ':', '"', '?', '*', '|', '^'};
		internal static char[] WildCardsChars		 = {'?', '*'};
		/// <summary>
		/// Windows reserved device names, all in lowercase. A comparison against them needs a
		/// lowercased name or a case-insensitive match.
		/// </summary>
		internal static string[] SystemDevices		 = {"com1", "com2", "com3", "com4", "com5", "com6", "com7", "com8", "com9", "lpt1", "lpt2", "lpt3", "lpt4", "lpt5", "lpt6", "lpt7", "lpt8", "lpt9", "con", "prn", "aux", "clock$", "nul"};
		/// <summary>
		/// Both backslash and forward slash count as path separators.
		/// </summary>
		internal static char[] PathSeparators		 = {'\\', '/'};

		internal class Return
		{
			internal const string Delete			 = "delete";
			internal const string DeleteTopic		 = "deletetopic";
			internal const string IncludeTopic		 = "includetopic";
			internal const string Passthrough        = "passthrough";
			internal const string Advanced			 = "advanced";
			/// <summary>
			/// Success is the only numeric code in this group; every other member is a keyword
			/// string.
			/// </summary>
			internal const int Success				 = 0;
		}
		internal class DisplayIn
		{
			internal const string Default			 = "default";
			internal const string Dialog			 = "dialog";
			internal const string Menu				 = "menu";
		}
		internal class Property
		{
			internal const string Tag				 = "tag";
			internal const string Url				 = "url";
			internal const string Group				 = "group";
			internal const string Window			 = "window";
			internal const string Bookmark			 = "bookmark";
			internal const string Document			 = "document";
			internal const string Target			 = "target";
			internal const string Keyword			 = "keyword";
			internal const string Default			 = "default";
			internal const string LinkTag            = "linktag";
			internal const string Comments			 = "comments";
			internal const string Platform			 = "platform";
			internal const string Attribute			 = "attribute";
			internal const string ContextId			 = "contextid";
			internal const string AsciiName			 = "asciiname";
			internal const string DiaplayIn			 = "displayin";
			internal const string ButtonLabel		 = "buttonlabel";
			internal const string Passthrough        = "passthrough";
			internal const string RelatedJumps		 = "relatedjumps";
			internal const string WinHelpMacro		 = "winhelpmacro";
			internal const string DisplayTitle		 = "displaytitle";
			internal const string ContentsTitle		 = "contentstitle";
			internal const string SearchEnabled		 = "searchenabled";
			internal const string DisplayAsButton	 = "displayasbutton";
			internal const string Variable	         = "variable";
		}
		internal class GlossaryTerms
		{
			internal const string TagPrefix			 = "gloss_";
		}
		internal class Platform
		{
			internal const string Manual			 = "manual";
			internal const string Online			 = "online";
			internal const string HTMLAny			 = "htmlany";
			/// <summary>
			/// HTML maps to the keyword "nethelp" rather than to "html". HTMLAny is a separate
			/// keyword.
			/// </summary>
			internal const string HTML				 = "nethelp";
			internal const string HTMLHelp			 = "htmlhelp";
			internal const string MSHelp			 = "mshelp";
			internal const string JavaHelp			 = "javahelp";
			internal const string OracleHelp		 = "oraclehelp";
			internal const string WinHelp			 = "winhelp";
		}
		internal class RelatedJumps
		{
			/// <summary>
			/// Each short form pairs with a long form below: n/none, a/automatic, c/custom,
			/// a&amp;c/automatic&amp;custom and c&amp;a/custom&amp;automatic. The two combined
			/// forms differ only in the order of their parts.
			/// </summary>
			internal const string NoneShort			 = "n";
			internal const string AutoShort			 = "a";
			internal const string CustomShort		 = "c";
			internal const string AutoCustomShort	 = "a&c";
			internal const string CustomAutoShort	 = "c&a";
			internal const string None				 = "none";
			internal const string Auto				 = "automatic";
			internal const string Custom			 = "custom";
			internal const string AutoCustom		 = "automatic&custom";
			internal const string CustomAuto		 = "custom&automatic";
		}
		internal class Image
		{
			internal const string Less				 = "buttonLess_Image.png";
			internal const string More				 = "buttonMore_Image.png";

			/// <summary>
			/// Fully opaque teal, because the three-argument FromArgb sets alpha to 255.
			/// </summary>
			internal static readonly System.Drawing.Color TealArgb = System.Drawing.Color.FromArgb(0, 128, 128);
		}
		internal class GlossaryFlags
		{
			/// <summary>
			/// The values 1 and 2 occupy separate bits.
			/// </summary>
			internal const long Auto			 = 1;
			internal const long Manual			 = 2;
		}
        internal class DocToHelpSpecial
        {
			internal const string TopBookmarkPrefix	 = "_d2hTop";
            internal const string D2HMLDefaultValue = "d2hmlDefault";
       }
		internal class Remoting
		{
			internal const string ChannelName		 = "C1D2H_D2HML";
			internal const string ObjectName		 = "DialogsStarter";
			internal static readonly string ClientURI= String.Format("ipc://{0}/{1}", ChannelName, ObjectName);
		}
	}
}
