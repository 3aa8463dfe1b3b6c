/*
 * Holds constants shared by the help markup code: the separators used in link and style text, a
 * fixed integer index for each built-in style, and the text names of the C1H and C1 styles. Most
 * members of D2HMLStyles have an index constant of the same name in D2HMLStylesBuiltinIndexes. The
 * conditional block style and the three section styles have none.
 */
using System;

namespace DocToHelpUI
{
	/// <summary>
	/// A link's document part follows "@" and its bookmark part follows "#".
	/// </summary>
	public class D2HMLLinkSeparators
	{
		// More can be added here
		public const string Document = "@";
		public const string Bookmark = "#";
	}

	/// <summary>
	/// In a style list such as "a:1;b:2", ';' ends each style and ':' separates a name from its
	/// value.
	/// </summary>
	public class D2HMLStyleSeparators
	{
		// More can be added here
		/// <summary>Separate styles</summary>
		public const char Styles = ';';
		/// <summary>Separate style name from value.</summary>
		public const char Style = ':';
		/// <summary>HelpScript style, not in CSS.</summary>
		public const char Extra = '~';
	}

	/// <summary>
	/// The values do not follow the declaration order, so one index cannot be worked out from
	/// another; refer to each constant by name.
	/// </summary>
	public class D2HMLStylesBuiltinIndexes
	{
		// In order of addition to help project's StyleSheet, don't rearrange
		// To avoid confusion, none of these are inherited, and all have some kind of style

		public const int C1HIndex = 34;
		public const int C1HIndexInvisible = 46;
		public const int C1HGroup = 37;
		public const int C1HGroupInvisible = 42;
		public const int C1HLinkTag = 40;
		public const int C1HLinkTagInvisible = 43;
		public const int C1HJump = 35;
		public const int C1HPopup = 36;
		public const int C1HKeywordLink = 39;
		public const int C1HGroupLink = 38;
		public const int C1HContextID = 44;
		public const int C1HConditional = 30;
		public const int C1HOnline = 31;
		public const int C1HManual = 32;
		public const int C1HContentsTitle = 41;
		public const int C1HTopicProperties = 45;
		public const int C1HInlineExpand = 49;
		public const int C1HInlinePopup = 50;
		public const int C1HInlineDropdown = 53;
		public const int C1HExpandText = 51;
		public const int C1HPopupText = 52;
		public const int C1HDropdownText = 54;
		public const int C1HVariable = 57;
	}

	/// <summary>
	/// Names of C1 and C1H styles
	/// </summary>
	public class D2HMLStyles
	{
		public const string C1HIndex = "C1H Index";
		public const string C1HIndexInvisible = "C1H Index Invisible";
		public const string C1HGroup = "C1H Group";
		public const string C1HGroupInvisible = "C1H Group Invisible";
		public const string C1HLinkTag = "C1H Link Tag";
		public const string C1HLinkTagInvisible = "C1H Link Tag Invisible";
		public const string C1HJump = "C1H Jump";
		public const string C1HPopup = "C1H Popup";
		public const string C1HKeywordLink = "C1H Keyword Link";
		public const string C1HGroupLink = "C1H Group Link";
		public const string C1HContextID = "C1H Context ID";
		public const string C1HConditional = "C1H Conditional";
		public const string C1HConditionalBlock = "C1H Conditional Block";
		public const string C1HOnline = "C1H Online";
		public const string C1HManual = "C1H Manual";
		public const string C1HContentsTitle = "C1H Contents Title";
		public const string C1HTopicProperties = "C1H Topic Properties";
		public const string C1HInlineExpand = "C1H Inline Expand";
		public const string C1HInlinePopup = "C1H Inline Popup";
		public const string C1HInlineDropdown = "C1H Inline Dropdown";
		public const string C1HExpandText = "C1H Expand Text";
		public const string C1HPopupText = "C1H Popup Text";
		public const string C1HDropdownText = "C1H Dropdown Text";
		public const string C1HVariable = "C1H Variable";
		/// <summary>
		/// These three section styles use the "C1" prefix in their text, not "C1H", even though
		/// their member names begin with C1H.
		/// </summary>
		public const string C1HSectionCollapsed = "C1 Section Collapsed";
		public const string C1HSectionExpanded = "C1 Section Expanded";
		public const string C1HSectionEnd = "C1 Section End";
	}
}
