/*
 * Holds the user-interface text and a few fixed values used by the GUI code, grouped into nested
 * classes by use: captions and labels, item names, hot-spot placeholders, style descriptions and
 * image settings. Most strings are static readonly fields filled by passing an English literal to
 * C1Localizer.GetString. Each nested class has its own static initialization, so its strings are
 * computed once, the first time that class is initialized. The const members skip the localizer
 * and keep their literal text. No member can be reassigned after initialization, so callers can
 * only read these values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using C1.Util.Localization;

namespace C1.D2HML.Gui
{
	/// <summary>
	/// This class contains the constant definitions used in the GUI classes.
	/// </summary>
	internal class UIConst
	{
		/// <summary>
		/// This value is evaluated once during type initialization, so a culture change after that
		/// point does not refresh it.
		/// </summary>
		internal static readonly string ProductName = C1Localizer.GetString("VelteNor Doc-To-Help");

		internal class Name
		{
			internal static readonly string More = C1Localizer.GetString("&More");
            internal static readonly string Less = C1Localizer.GetString("&Less");
            internal static readonly string Default = C1Localizer.GetString("(Default)");
            internal static readonly string Picture = C1Localizer.GetString("[Picture]");
            internal static readonly string PopupLink = C1Localizer.GetString("Popup Link ");
			internal static readonly string GlossaryTermLink = C1Localizer.GetString("Glossary Term Link");
			/// <summary>
			/// The leading spaces are part of the literal passed to GetString, so removing them
			/// changes the argument the localizer receives.
			/// </summary>
			internal static readonly string Browse = C1Localizer.GetString("   &Browse...");
			internal static readonly string ContentsTitle = C1Localizer.GetString("Contents Title");
			internal static readonly string Conditions = C1Localizer.GetString("Conditions");
			internal static readonly string Platform = C1Localizer.GetString("Platform");
			internal static readonly string Target = C1Localizer.GetString("Help Target");
			internal static readonly string Attribute = C1Localizer.GetString("Attribute");
			internal static readonly string Passthrough = C1Localizer.GetString("HTML Passthough");
			internal static readonly string Invisible = C1Localizer.GetString("Invisible ");
			internal static readonly string AllItems = C1Localizer.GetString("All Hot Spots");
			internal static readonly string Item = C1Localizer.GetString("Item");
			/// <summary>
			/// Unlike Item, this is a const holding the English literal itself. It never goes
			/// through the localizer, so it stays the same under any UI language, and C# copies it
			/// into calling code at compile time.
			/// </summary>
			internal const string ItemC = "Item";
			internal static readonly string Items = C1Localizer.GetString("&Items:");
			/// <summary>
			/// This has the same relation to Items as ItemC has to Item.
			/// </summary>
			internal const string ItemsC = "&Items:";
			internal static readonly string Title = C1Localizer.GetString("&Title:");
			internal static readonly string Group = C1Localizer.GetString("Group");
			internal static readonly string Groups = C1Localizer.GetString("&Groups:");
			internal static readonly string Keyword = C1Localizer.GetString("Keyword");
			internal static readonly string LinkTag = C1Localizer.GetString("Link Tag");
			internal static readonly string Keywords = C1Localizer.GetString("&Keywords:");
			internal static readonly string LinkTags = C1Localizer.GetString("Link &Tags:");
			internal static readonly string GroupLink = C1Localizer.GetString("Group Link ");
			internal static readonly string ContextId = C1Localizer.GetString("Context ID");
			internal static readonly string ContextIds = C1Localizer.GetString("Context &IDs:");
			internal static readonly string PopupText = C1Localizer.GetString("Popup &Text:");
			internal static readonly string DropdownText = C1Localizer.GetString("Dropdown &Text:");
			internal static readonly string InlinePopup = C1Localizer.GetString("Inline Popup Link");
			internal static readonly string InlineDropdown = C1Localizer.GetString("Inline Dropdown Link");
			internal static readonly string DisplayAsButton = C1Localizer.GetString("Display &as a button");
			/// <summary>
			/// This is a composite format string with one placeholder. If the localizer returns it
			/// unchanged, string.Format(ItemByText, "Keyword") gives "(Keyword defined by Text)". A
			/// translation must keep {0}, or formatting drops the argument or throws.
			/// </summary>
			internal static readonly string ItemByText = C1Localizer.GetString("({0} defined by Text)");
			internal static readonly string TagDefaultByText = C1Localizer.GetString("(Link tag defined by Text)");
			internal static readonly string DocumentDefaultByText = C1Localizer.GetString("(Current document)");
			internal static readonly string TitleDefaultByText = C1Localizer.GetString("(Contents title defined by Text)");
			internal static readonly string PropertiesInAttribute = C1Localizer.GetString("&Properties in Attribute");
			internal static readonly string PropertiesInText = C1Localizer.GetString("Propertie&s in Text");
			internal static readonly string ExpandingInComment = C1Localizer.GetString("Expanding Text in &Comment");
			internal static readonly string VariableDefaultByText = C1Localizer.GetString("(Variable defined by Text)");
			internal static readonly string Percent = C1Localizer.GetString("percent");
			internal static readonly string Pixels = C1Localizer.GetString("pixels");
			internal static readonly string FlashName = C1Localizer.GetString("Movie in Flash Format");
			/// <summary>
			/// This is a file-dialog filter made of description|pattern pairs, here two pairs:
			/// Flash files and all files. A translation must keep an even number of pipe-separated
			/// parts, or a dialog given this filter rejects it.
			/// </summary>
			internal static readonly string FlashFilter = C1Localizer.GetString("Flash files (*.swf)|*.swf|All files (*.*)|*.*");
		}

		/// <summary>
		/// These are names for item kinds. Several texts repeat texts in Name and
		/// StyleDescriptions, but each field makes its own GetString call, so changing one literal
		/// leaves the others untouched.
		/// </summary>
		internal class Item
		{
			internal static readonly string ContextID = C1Localizer.GetString("Context ID");
			internal static readonly string PopupText = C1Localizer.GetString("Popup Text");
			internal static readonly string ExpandText = C1Localizer.GetString("Expanding Text");
			internal static readonly string DropdownText = C1Localizer.GetString("Dropdown Text");
			internal static readonly string InvisibleGroup = C1Localizer.GetString("Invisible Group");
			internal static readonly string TopicProperties = C1Localizer.GetString("Topic Properties");
			internal static readonly string InvisibleKeyword = C1Localizer.GetString("Invisible Keyword");
			internal static readonly string InvisibleLinkTag = C1Localizer.GetString("Invisible Link Tag");
		}

		/// <summary>
		/// These are parenthesized placeholder texts for area hot spots: one for when there is no
		/// hyperlink and one for a link type taken from the hyperlink.
		/// </summary>
		internal class AreaHotspots
		{
			internal static readonly string NoHyperlink = C1Localizer.GetString("(undefined)");
			internal static readonly string DefaultLinkType = C1Localizer.GetString("(defined by hyperlink)");
		}

		/// <summary>
		/// These are descriptions for the C1H styles. Each Invisible variant repeats its base text
		/// with the word Invisible in front, for example Keyword and Invisible Keyword.
		/// </summary>
		internal class StyleDescriptions
		{
			internal static readonly string C1HJumpDescription = C1Localizer.GetString("Jump Link");
			internal static readonly string C1HPopupDescription = C1Localizer.GetString("Popup Link");
			internal static readonly string C1HKeywordLinkDescription = C1Localizer.GetString("Keyword Link");
			internal static readonly string C1HGroupLinkDescription = C1Localizer.GetString("Group Link");
			internal static readonly string C1HGlossaryLinkDescription = C1Localizer.GetString("Glossary Link");
			internal static readonly string C1HIndexDescription = C1Localizer.GetString("Keyword");
			internal static readonly string C1HIndexInvisibleDescription = C1Localizer.GetString("Invisible Keyword");
			internal static readonly string C1HGroupDescription = C1Localizer.GetString("Group");
			internal static readonly string C1HGroupInvisibleDescription = C1Localizer.GetString("Invisible Group");
			internal static readonly string C1HLinkTagDescription = C1Localizer.GetString("Link Tag");
			internal static readonly string C1HLinkTagInvisibleDescription = C1Localizer.GetString("Invisible Link Tag");
			internal static readonly string C1HContextIDDescription = C1Localizer.GetString("Context ID");
			internal static readonly string C1HContentsTitleDescription = C1Localizer.GetString("Contents Title");
			internal static readonly string C1HTopicPropertiesDescription = C1Localizer.GetString("Topic Properties");
			internal static readonly string C1HOnlineDescription = C1Localizer.GetString("Online Text");
			internal static readonly string C1HManualDescription = C1Localizer.GetString("Manual Text");
			internal static readonly string C1HConditionalDescription = C1Localizer.GetString("Conditional Text");
			internal static readonly string C1HInlineExpandDescription = C1Localizer.GetString("Inline Expand");
			internal static readonly string C1HInlinePopupDescription = C1Localizer.GetString("Inline Popup");
			internal static readonly string C1HInlineDropdownDescription = C1Localizer.GetString("Inline Dropdown");
			internal static readonly string C1HInlineExpandTextDescription = C1Localizer.GetString("Inline Expand Text");
			internal static readonly string C1HInlinePopupTextDescription = C1Localizer.GetString("Inline Popup Text");
			internal static readonly string C1HInlineDropdownTextDescription = C1Localizer.GetString("Inline Dropdown Text");
		}

		/// <summary>
		/// These are image settings. The file names are consts and are not passed through the
		/// localizer.
		/// </summary>
		internal class Image
		{
			/// <summary>
			/// Color.FromArgb with three arguments builds a fully opaque color (alpha 255) with red
			/// 0, green 128 and blue 128.
			/// </summary>
			internal static readonly Color TealArgb = Color.FromArgb(0,128,128);
			internal const string Less = "buttonLess_Image.png";
			internal const string More = "buttonMore_Image.png";
			internal const string AboutJa = "aboutja.bmp";
		}
	}
}
