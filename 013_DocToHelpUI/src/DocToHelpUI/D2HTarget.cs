/*
 * Wraps one row of the targets table as a build target of the project. The name, type, output
 * folder and dirty flag live in row columns through GetValue and SetValue. Every other setting is
 * an extender value read with a default, and some of those defaults depend on Type. References to
 * topics, windows, documents and styles are stored as integer IDs and looked up in the project's
 * collections on each read. The derived members compute file names, extensions and images from
 * Type, while the validation and theme methods gather settings for a build.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Wrapper class for a build target (NetHelp, HTML Help, WinHelp, printed manual...). The
	/// name, type, output folder and dirty flag are kept on the row of the targets table; every
	/// other setting is an extender value of the target, with the defaults of DefaultValues.
	/// </summary>
	[D2HExportClass("target")]
	[TypeConverter(typeof(D2HTargetConverter))]
	[DefaultProperty("Name")]
	public class D2HTarget : DataRowWrapper
	{
		/// <summary>
		/// One list shared by all targets, filled by GetImageList on first use.
		/// </summary>
		private static ImageList _images = null;
		/// <summary>
		/// _theme, _attributes and _toc are created on first access and then kept for the life of
		/// this wrapper.
		/// </summary>
		private D2HTargetTheme _theme;
		private D2HAttributeMap _attributes;
		private D2HToc _toc;

		public D2HTarget()
		{
		}

		public D2HTarget(SmartDataRow dr)
			: base(dr)
		{
		}

		#region row properties

		[D2HExport(SpecialName = ExportSpecialName.Key1)]
		public string Name
		{
			// A row without a value reads as an empty string.
			get { return (string)GetValue("name", string.Empty); }
			set
			{
				// Null, empty or whitespace-only names throw before the row changes; a valid name
				// is stored trimmed, so " Web " becomes "Web".
				if (value == null || value.Trim().Length == 0)
					throw new ArgumentException(Properties.Resources.sEmptyTargetName);
				value = value.Trim();
				// another target of the same name (in any case) is refused
				D2HTarget other = Project == null ? null : Project.Targets.FindByName(value);
				// Renaming a target to its own name finds the target itself, so that case passes;
				// without a project no duplicate check is made.
				if (other != null && other != this)
					throw new ArgumentException(Properties.Resources.sInvalidTargetName);
				SetValue("name", value);
			}
		}

		[D2HExport(SpecialName = ExportSpecialName.Type)]
		public TargetType Type
		{
			// The column holds a short; a missing value reads as 0 and is then cast to TargetType.
			get { return (TargetType)(short)GetValue("type", (short)0); }
			set { SetValue("type", (short)value); }
		}

		/// <summary>
		/// The output folder, relative to the project's folder.
		/// </summary>
		public string Folder
		{
			// Relative to the project folder and possibly empty; TempFolder falls back to the ID
			// and Validate reports an error when it is empty.
			get { return (string)GetValue("dir", string.Empty); }
			set { SetValue("dir", value); }
		}

		/// <summary>
		/// Set when the project changed since the target was last built.
		/// </summary>
		[D2HExport(ExportMode.None)]
		public bool Dirty
		{
			// A missing value reads as true, so the target counts as needing a build.
			get { return (bool)GetValue("dirty", true); }
			set { SetValue("dirty", value, false); }
		}

		#endregion

		#region related objects

		[D2HExport(SpecialName = ExportSpecialName.Theme)]
		public D2HTargetTheme Theme
		{
			get
			{
				if (_theme == null)
					_theme = new D2HTargetTheme(this);
				return _theme;
			}
		}

		/// <summary>
		/// The attributes the target's topics are built with.
		/// </summary>
		[D2HExport(ExportMode.None)]
		public D2HAttributeMap Attributes
		{
			get
			{
				if (_attributes == null)
					_attributes = new D2HAttributeMap(this);
				return _attributes;
			}
		}

		/// <summary>
		/// The target's own table of contents (used when OwnToc is set).
		/// </summary>
		[D2HExport(ExportMode.None)]
		public D2HToc Toc
		{
			get
			{
				if (_toc == null)
					_toc = new D2HToc(this);
				return _toc;
			}
		}

		/// <summary>
		/// A shared project's default topic may be changed only where the author's own copy keeps
		/// it.
		/// </summary>
		[Browsable(false)]
		public bool IsAuthorDefaultTopic
		{
			get { return IsAuthorItem; }
		}

		#endregion

		#region settings

		// Help 3 has its own code page and character set, JavaHelp its own image format.
		private int DefaultCodePage { get { return Type == TargetType.Help3 ? DefaultValues.CodePageHelp3 : DefaultValues.CodePage; } }
		/// <summary>
		/// Because these defaults follow Type, a CodePage, CharSet or ImageFormat left at its
		/// default reads differently after Type changes.
		/// </summary>
		private string DefaultCharSet { get { return Type == TargetType.Help3 ? DefaultValues.CharSetHelp3 : DefaultValues.CharSet; } }
		private int DefaultImageFormat { get { return Type == TargetType.JavaHelp ? DefaultValues.ImageFormatJaveHelp : DefaultValues.ImageFormat; } }

		public string BaseName
		{
			// Defaults to empty; FixBaseName fills it from the name, and CheckBaseName refuses it
			// when empty.
			get { return GetExtenderValue("BaseName", string.Empty); }
			set { SetExtenderValue("BaseName", value, string.Empty); }
		}

		/// <summary>
		/// The relative size fonts are built with (1 keeps them).
		/// </summary>
		public float ScaleFontSizes
		{
			get
			{
				float f;
				// The text is parsed with the invariant culture, so "1.25" reads 1.25 whatever the
				// user's locale; text that does not parse reads as 1.
				return float.TryParse(GetExtenderValue("ScaleFontSizes", DefaultValues.ScaleFontSizes), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 1;
			}
			// Written back with the invariant culture so the getter's parse reads it the same way.
			set { SetExtenderValue("ScaleFontSizes", value.ToString(CultureInfo.InvariantCulture), DefaultValues.ScaleFontSizes); }
		}

		public string Title
		{
			// Each setting passes the same default to its getter and its setter; keep the two
			// equal when one of them changes.
			get { return GetExtenderValue("Title", DefaultValues.Title); }
			set { SetExtenderValue("Title", value, DefaultValues.Title); }
		}

		public string Caption
		{
			get { return GetExtenderValue("Caption", string.Empty); }
			set { SetExtenderValue("Caption", value, string.Empty); }
		}

		public string Copyright
		{
			get { return GetExtenderValue("Copyright", string.Empty); }
			set { SetExtenderValue("Copyright", value, string.Empty); }
		}

		public string Citation
		{
			get { return GetExtenderValue("Citation", string.Empty); }
			set { SetExtenderValue("Citation", value, string.Empty); }
		}

		public string HubContents
		{
			get { return GetExtenderValue("HubContents", string.Empty); }
			set { SetExtenderValue("HubContents", value, string.Empty); }
		}

		public string WinHelpMacro
		{
			get { return GetExtenderValue("WinHelpMacro", string.Empty); }
			set { SetExtenderValue("WinHelpMacro", value, string.Empty); }
		}

		public string AttributeExpression
		{
			get { return GetExtenderValue("AttributeExpression", string.Empty); }
			set { SetExtenderValue("AttributeExpression", value, string.Empty); }
		}

		public string Namespace
		{
			get { return GetExtenderValue("Namespace", string.Empty); }
			set { SetExtenderValue("Namespace", value, string.Empty); }
		}

		public string CharSet
		{
			get { return GetExtenderValue("CharSet", DefaultCharSet); }
			set { SetExtenderValue("CharSet", value, DefaultCharSet); }
		}

		public string ProductName
		{
			get { return GetExtenderValue("ProductName", string.Empty); }
			set { SetExtenderValue("ProductName", value, string.Empty); }
		}

		public string ProductVendor
		{
			get { return GetExtenderValue("ProductVendor", string.Empty); }
			set { SetExtenderValue("ProductVendor", value, string.Empty); }
		}

		public string ProductBook
		{
			get { return GetExtenderValue("ProductBook", string.Empty); }
			set { SetExtenderValue("ProductBook", value, string.Empty); }
		}

		public string ProductVersion
		{
			get { return GetExtenderValue("ProductVersion", DefaultValues.ProductVersion); }
			set { SetExtenderValue("ProductVersion", value, DefaultValues.ProductVersion); }
		}

		/// <summary>
		/// The natural-language search of the help file (its caption on the search tab).
		/// </summary>
		public bool SearchEnabled
		{
			get { return GetExtenderValue("SearchEnabled", DefaultValues.TargetSearchEnabled); }
			set { SetExtenderValue("SearchEnabled", value, DefaultValues.TargetSearchEnabled); }
		}

		/// <summary>
		/// The search engine of a NetHelp target.
		/// </summary>
		public SearchType SearchType
		{
			// Stored as an int and cast on read, so a number outside the enum reads as an
			// undefined SearchType value rather than failing.
			get { return (SearchType)GetExtenderValue("SearchType", DefaultValues.SearchType); }
			set { SetExtenderValue("SearchType", (int)value, DefaultValues.SearchType); }
		}

		public string SearchCaption
		{
			get { return GetExtenderValue("SearchCaption", DefaultValues.SearchCaption); }
			set { SetExtenderValue("SearchCaption", value, DefaultValues.SearchCaption); }
		}

		public string ParentNamespace
		{
			get { return GetExtenderValue("ParentNamespace", string.Empty); }
			set { SetExtenderValue("ParentNamespace", value, string.Empty); }
		}

		public string TocParent
		{
			get { return GetExtenderValue("TocParent", string.Empty); }
			set { SetExtenderValue("TocParent", value, string.Empty); }
		}

		public string TocParentVersion
		{
			get { return GetExtenderValue("TocParentVersion", DefaultValues.TocParentVersion); }
			set { SetExtenderValue("TocParentVersion", value, DefaultValues.TocParentVersion); }
		}

		public int Locale
		{
			get { return GetExtenderValue("Locale", DefaultValues.Locale); }
			set { SetExtenderValue("Locale", value, DefaultValues.Locale); }
		}

		public int CodePage
		{
			get { return GetExtenderValue("CodePage", DefaultCodePage); }
			set { SetExtenderValue("CodePage", value, DefaultCodePage); }
		}

		public bool OwnToc
		{
			get { return GetExtenderValue("OwnToc", DefaultValues.OwnToc); }
			set { SetExtenderValue("OwnToc", value, DefaultValues.OwnToc); }
		}

		public bool GenerateCss
		{
			get { return GetExtenderValue("GenerateCss", DefaultValues.GenerateCss); }
			set { SetExtenderValue("GenerateCss", value, DefaultValues.GenerateCss); }
		}

		public bool GenerateXHTML
		{
			// There is no DefaultValues entry for this setting, so XHTML output reads false until
			// it is set.
			get { return GetExtenderValue("GenerateXHTML", false); }
			set { SetExtenderValue("GenerateXHTML", value, false); }
		}

		public bool GeneratePDF
		{
			get { return GetExtenderValue("GeneratePDF", DefaultValues.GeneratePDF); }
			set { SetExtenderValue("GeneratePDF", value, DefaultValues.GeneratePDF); }
		}

		public bool OutlineInPDF
		{
			get { return GetExtenderValue("OutlineInPDF", DefaultValues.OutlineInPDF); }
			set { SetExtenderValue("OutlineInPDF", value, DefaultValues.OutlineInPDF); }
		}

		public bool GraphicsScaleWithFonts
		{
			get { return GetExtenderValue("GraphicsScaleWithFonts", DefaultValues.GraphicsScaleWithFonts); }
			set { SetExtenderValue("GraphicsScaleWithFonts", value, DefaultValues.GraphicsScaleWithFonts); }
		}

		public bool BinaryIndex
		{
			get { return GetExtenderValue("BinaryIndex", DefaultValues.BinaryIndex); }
			set { SetExtenderValue("BinaryIndex", value, DefaultValues.BinaryIndex); }
		}

		public bool BinaryToc
		{
			get { return GetExtenderValue("BinaryToc", DefaultValues.BinaryToc); }
			set { SetExtenderValue("BinaryToc", value, DefaultValues.BinaryToc); }
		}

		public bool SkipGlossary
		{
			get { return GetExtenderValue("SkipGlossary", DefaultValues.SkipGlossary); }
			set { SetExtenderValue("SkipGlossary", value, DefaultValues.SkipGlossary); }
		}

		public bool Concatenate
		{
			get { return GetExtenderValue("Concatenate", DefaultValues.Concatenate); }
			set { SetExtenderValue("Concatenate", value, DefaultValues.Concatenate); }
		}

		public bool LiveLinks
		{
			get { return GetExtenderValue("LiveLinks", DefaultValues.LiveLinks); }
			set { SetExtenderValue("LiveLinks", value, DefaultValues.LiveLinks); }
		}

		public bool ShowExpandText
		{
			get { return GetExtenderValue("ShowExpandText", DefaultValues.ShowExpandText); }
			set { SetExtenderValue("ShowExpandText", value, DefaultValues.ShowExpandText); }
		}

		public bool ShowDropdownText
		{
			get { return GetExtenderValue("ShowDropdownText", DefaultValues.ShowDrodownText); }
			set { SetExtenderValue("ShowDropdownText", value, DefaultValues.ShowDrodownText); }
		}

		public bool UseTemplateText
		{
			get { return GetExtenderValue("UseTemplateText", DefaultValues.UseTemplateText); }
			set { SetExtenderValue("UseTemplateText", value, DefaultValues.UseTemplateText); }
		}

		public bool OneBrowseSequence
		{
			get { return GetExtenderValue("OneBrowseSequence", DefaultValues.OneBrowseSequence); }
			set { SetExtenderValue("OneBrowseSequence", value, DefaultValues.OneBrowseSequence); }
		}

		public bool IgnoreFontNames
		{
			get { return GetExtenderValue("IgnoreFontNames", DefaultValues.IgnoreFontNames); }
			set { SetExtenderValue("IgnoreFontNames", value, DefaultValues.IgnoreFontNames); }
		}

		public bool IgnoreFontSizes
		{
			get { return GetExtenderValue("IgnoreFontSizes", DefaultValues.IgnoreFontSizes); }
			set { SetExtenderValue("IgnoreFontSizes", value, DefaultValues.IgnoreFontSizes); }
		}

		public bool SelfBranded
		{
			get { return GetExtenderValue("SelfBranded", DefaultValues.SelfBranded); }
			set { SetExtenderValue("SelfBranded", value, DefaultValues.SelfBranded); }
		}

		public bool ContentsTitleWarning
		{
			get { return GetExtenderValue("ContentsTitleWarning", DefaultValues.ContentsTitleWarning); }
			set { SetExtenderValue("ContentsTitleWarning", value, DefaultValues.ContentsTitleWarning); }
		}

		public bool DisplayTitleWarning
		{
			get { return GetExtenderValue("DisplayTitleWarning", DefaultValues.DisplayTitleWarning); }
			set { SetExtenderValue("DisplayTitleWarning", value, DefaultValues.DisplayTitleWarning); }
		}

		public bool PopupLinkWarning
		{
			get { return GetExtenderValue("PopupLinkWarning", DefaultValues.PopupLinkWarinig); }
			set { SetExtenderValue("PopupLinkWarning", value, DefaultValues.PopupLinkWarinig); }
		}

		public bool BookmarkLinkWarning
		{
			get { return GetExtenderValue("BookmarkLinkWarning", DefaultValues.BookmarkLinkWarning); }
			set { SetExtenderValue("BookmarkLinkWarning", value, DefaultValues.BookmarkLinkWarning); }
		}

		public bool MidTopicLinkWarning
		{
			get { return GetExtenderValue("MidTopicLinkWarning", DefaultValues.MidTopicLinkWarning); }
			set { SetExtenderValue("MidTopicLinkWarning", value, DefaultValues.MidTopicLinkWarning); }
		}

		public bool GroupLinkWarning
		{
			get { return GetExtenderValue("GroupLinkWarning", DefaultValues.GroupLinkWarning); }
			set { SetExtenderValue("GroupLinkWarning", value, DefaultValues.GroupLinkWarning); }
		}

		public bool KeywordLinkWarning
		{
			get { return GetExtenderValue("KeywordLinkWarning", DefaultValues.KeywordLinkWarning); }
			set { SetExtenderValue("KeywordLinkWarning", value, DefaultValues.KeywordLinkWarning); }
		}

		public bool KeywordLevelWarning
		{
			get { return GetExtenderValue("KeywordLevelWarning", DefaultValues.KeywordLevelWarning); }
			set { SetExtenderValue("KeywordLevelWarning", value, DefaultValues.KeywordLevelWarning); }
		}

		public bool ContentsOnlyWarning
		{
			get { return GetExtenderValue("ContentsOnlyWarning", DefaultValues.ContentsOnlyWarning); }
			set { SetExtenderValue("ContentsOnlyWarning", value, DefaultValues.ContentsOnlyWarning); }
		}

		public bool SuppressEmptyWarning
		{
			get { return GetExtenderValue("SuppressEmptyWarning", DefaultValues.SuppressEmptyWarning); }
			set { SetExtenderValue("SuppressEmptyWarning", value, DefaultValues.SuppressEmptyWarning); }
		}

		public ScaleGraphics ScaleGraphics
		{
			// The enum settings below store their int value and use the int of the matching
			// DefaultValues enum as the default.
			get { return (ScaleGraphics)GetExtenderValue("ScaleGraphics", (int)DefaultValues.ScaleGraphics); }
			set { SetExtenderValue("ScaleGraphics", (int)value, (int)DefaultValues.ScaleGraphics); }
		}

		public ColorReduction ColorReduction
		{
			get { return (ColorReduction)GetExtenderValue("ColorReduction", (int)DefaultValues.ColorReduction); }
			set { SetExtenderValue("ColorReduction", (int)value, (int)DefaultValues.ColorReduction); }
		}

		public ImageFormat ImageFormat
		{
			get { return (ImageFormat)GetExtenderValue("ImageFormat", DefaultImageFormat); }
			set { SetExtenderValue("ImageFormat", (int)value, DefaultImageFormat); }
		}

		public Compression Compression
		{
			get { return (Compression)GetExtenderValue("Compression", (int)DefaultValues.Compression); }
			set { SetExtenderValue("Compression", (int)value, (int)DefaultValues.Compression); }
		}

		public FixLists FixLists
		{
			get { return (FixLists)GetExtenderValue("FixLists", (int)DefaultValues.FixLists); }
			set { SetExtenderValue("FixLists", (int)value, (int)DefaultValues.FixLists); }
		}

		public SectionBreak SectionBreak
		{
			get { return (SectionBreak)GetExtenderValue("SectionBreak", (int)DefaultValues.SectionBreak); }
			set { SetExtenderValue("SectionBreak", (int)value, (int)DefaultValues.SectionBreak); }
		}

		public TopicListType TopicsFound
		{
			// TopicsFound and WordDocFormat default to 0, the zero value of their enums.
			get { return (TopicListType)GetExtenderValue("TopicsFound", (int)0); }
			set { SetExtenderValue("TopicsFound", (int)value, (int)0); }
		}

		public WordOutputFormat WordDocFormat
		{
			// GetFileExtension chooses between .doc and .docx from this value.
			get { return (WordOutputFormat)GetExtenderValue("WordDocFormat", (int)0); }
			set { SetExtenderValue("WordDocFormat", (int)value, (int)0); }
		}

		public AccessibilityMode Accessibility
		{
			get { return (AccessibilityMode)GetExtenderValue("Accessibility", (int)DefaultValues.Accessibility); }
			set { SetExtenderValue("Accessibility", (int)value, (int)DefaultValues.Accessibility); }
		}

		[D2HExport(ExportMode.None)]
		public D2HTopic DefaultTopic
		{
			get
			{
				// Only the topic's ID is kept, with 0 meaning none; an ID that IsValidID refuses
				// reads as null without a lookup, otherwise the topic is looked up anew on each
				// read.
				int id = GetExtenderValue("DefaultTopic", 0);
				return IsValidID(id) ? Project.Topics.Find(id) : null;
			}
			// Setting null stores 0, the same value the getter treats as none.
			set { SetExtenderValue("DefaultTopic", value == null ? 0 : value.ID, 0); }
		}

		[D2HExport(ExportMode.None)]
		public D2HWindow DefaultWindow
		{
			get
			{
				int id = GetExtenderValue("DefaultWindow", 0);
				return IsValidID(id) ? Project.Windows.Find(id) : null;
			}
			set { SetExtenderValue("DefaultWindow", value == null ? 0 : value.ID, 0); }
		}

		[D2HExport(ExportMode.None)]
		public D2HDocument Template
		{
			get
			{
				int id = GetExtenderValue("Template", 0);
				// Same ID scheme as DefaultTopic; Template and StyleSheet both look in
				// Project.Documents.
				return IsValidID(id) ? Project.Documents.Find(id) : null;
			}
			set { SetExtenderValue("Template", value == null ? 0 : value.ID, 0); }
		}

		[D2HExport(ExportMode.None)]
		public D2HDocument StyleSheet
		{
			get
			{
				int id = GetExtenderValue("StyleSheet", 0);
				return IsValidID(id) ? Project.Documents.Find(id) : null;
			}
			set { SetExtenderValue("StyleSheet", value == null ? 0 : value.ID, 0); }
		}

		[D2HExport(ExportMode.None)]
		public D2HStyle ButtonStyle
		{
			get
			{
				int id = GetExtenderValue("ButtonStyle", 0);
				// Button styles use the same ID scheme and come from Project.Styles.
				return IsValidID(id) ? Project.Styles.Find(id) : null;
			}
			set { SetExtenderValue("ButtonStyle", value == null ? 0 : value.ID, 0); }
		}

		[D2HExport(ExportMode.None)]
		public D2HStyle ButtonLabelStyle
		{
			get
			{
				int id = GetExtenderValue("ButtonLabelStyle", 0);
				return IsValidID(id) ? Project.Styles.Find(id) : null;
			}
			set { SetExtenderValue("ButtonLabelStyle", value == null ? 0 : value.ID, 0); }
		}

		#endregion

		#region strings of the help window
		public string StringContents
		{
			// Each help-window string reads its DefaultValues text until it is set;
			// FillThemeProperties reads the same keys by name, so a renamed key must change in
			// both places.
			get { return GetExtenderValue("StringContents", DefaultValues.StringContents); }
			set { SetExtenderValue("StringContents", value, DefaultValues.StringContents); }
		}
		public string StringIndex
		{
			get { return GetExtenderValue("StringIndex", DefaultValues.StringIndex); }
			set { SetExtenderValue("StringIndex", value, DefaultValues.StringIndex); }
		}
		public string StringIndexCaption
		{
			get { return GetExtenderValue("StringIndexCaption", DefaultValues.StringIndexCaption); }
			set { SetExtenderValue("StringIndexCaption", value, DefaultValues.StringIndexCaption); }
		}
		public string StringSearch
		{
			get { return GetExtenderValue("StringSearch", DefaultValues.StringSearch); }
			set { SetExtenderValue("StringSearch", value, DefaultValues.StringSearch); }
		}
		public string StringSearchCaption
		{
			get { return GetExtenderValue("StringSearchCaption", DefaultValues.StringSearchCaption); }
			set { SetExtenderValue("StringSearchCaption", value, DefaultValues.StringSearchCaption); }
		}
		public string StringSearchGo
		{
			get { return GetExtenderValue("StringSearchGo", DefaultValues.StringSearchGo); }
			set { SetExtenderValue("StringSearchGo", value, DefaultValues.StringSearchGo); }
		}
		public string StringSearchHighlight
		{
			get { return GetExtenderValue("StringSearchHighlight", DefaultValues.StringSearchHighlight); }
			set { SetExtenderValue("StringSearchHighlight", value, DefaultValues.StringSearchHighlight); }
		}
		public string StringNext
		{
			get { return GetExtenderValue("StringNext", DefaultValues.StringNext); }
			set { SetExtenderValue("StringNext", value, DefaultValues.StringNext); }
		}
		public string StringPrevious
		{
			get { return GetExtenderValue("StringPrevious", DefaultValues.StringPrevious); }
			set { SetExtenderValue("StringPrevious", value, DefaultValues.StringPrevious); }
		}
		public string StringReturnToIndex
		{
			get { return GetExtenderValue("StringReturnToIndex", DefaultValues.StringReturnToIndex); }
			set { SetExtenderValue("StringReturnToIndex", value, DefaultValues.StringReturnToIndex); }
		}
		public string StringFoundMany
		{
			get { return GetExtenderValue("StringFoundMany", DefaultValues.StringFoundMany); }
			set { SetExtenderValue("StringFoundMany", value, DefaultValues.StringFoundMany); }
		}
		public string StringFoundZero
		{
			get { return GetExtenderValue("StringFoundZero", DefaultValues.StringFoundZero); }
			set { SetExtenderValue("StringFoundZero", value, DefaultValues.StringFoundZero); }
		}
		public string StringFoundOne
		{
			get { return GetExtenderValue("StringFoundOne", DefaultValues.StringFoundOne); }
			set { SetExtenderValue("StringFoundOne", value, DefaultValues.StringFoundOne); }
		}
		public string StringNoMatch
		{
			get { return GetExtenderValue("StringNoMatch", DefaultValues.StringNoMatch); }
			set { SetExtenderValue("StringNoMatch", value, DefaultValues.StringNoMatch); }
		}
		public string StringSyncToc
		{
			get { return GetExtenderValue("StringSyncToc", DefaultValues.StringSyncToc); }
			set { SetExtenderValue("StringSyncToc", value, DefaultValues.StringSyncToc); }
		}
		public string StringEMail
		{
			get { return GetExtenderValue("StringEMail", DefaultValues.StringEMail); }
			set { SetExtenderValue("StringEMail", value, DefaultValues.StringEMail); }
		}
		public string StringPrint
		{
			get { return GetExtenderValue("StringPrint", DefaultValues.StringPrint); }
			set { SetExtenderValue("StringPrint", value, DefaultValues.StringPrint); }
		}
		public string StringHideNavigationPane
		{
			get { return GetExtenderValue("StringHideNavigationPane", DefaultValues.StringHideNavigationPane); }
			set { SetExtenderValue("StringHideNavigationPane", value, DefaultValues.StringHideNavigationPane); }
		}
		public string StringFavorites
		{
			get { return GetExtenderValue("StringFavorites", DefaultValues.StringFavorites); }
			set { SetExtenderValue("StringFavorites", value, DefaultValues.StringFavorites); }
		}
		public string StringFavoritesAdd
		{
			get { return GetExtenderValue("StringFavoritesAdd", DefaultValues.StringFavoritesAdd); }
			set { SetExtenderValue("StringFavoritesAdd", value, DefaultValues.StringFavoritesAdd); }
		}
		public string StringFavoritesCaption
		{
			get { return GetExtenderValue("StringFavoritesCaption", DefaultValues.StringFavoritesCaption); }
			set { SetExtenderValue("StringFavoritesCaption", value, DefaultValues.StringFavoritesCaption); }
		}
		public string StringFavoritesDelete
		{
			get { return GetExtenderValue("StringFavoritesDelete", DefaultValues.StringFavoritesDelete); }
			set { SetExtenderValue("StringFavoritesDelete", value, DefaultValues.StringFavoritesDelete); }
		}
		public string ButtonLabel
		{
			get { return GetExtenderValue("ButtonLabel", DefaultValues.ButtonLabel); }
			set { SetExtenderValue("ButtonLabel", value, DefaultValues.ButtonLabel); }
		}
		public string EMailAddress
		{
			// Also passed to the theme by FillThemeProperties.
			get { return GetExtenderValue("EMailAddress", DefaultValues.EMailAddress); }
			set { SetExtenderValue("EMailAddress", value, DefaultValues.EMailAddress); }
		}
		#endregion

		#region background (appearance)

		public int BackgroundColor
		{
			// The colour is kept as an int and passed on as BackGroundColor in
			// FillThemeProperties.
			get { return GetExtenderValue("BackgroundColor", DefaultValues.BackgroundColor); }
			set { SetExtenderValue("BackgroundColor", value, DefaultValues.BackgroundColor); }
		}

		public string BackgroundPicture
		{
			get { return GetExtenderValue("BackgroundPicture", string.Empty); }
			set { SetExtenderValue("BackgroundPicture", value, string.Empty); }
		}

		public BackgroundRepeat BackgroundRepeat
		{
			// Stored as an int and read back as BackgroundRepeat; FillThemeProperties passes it on
			// as an int again.
			get { return (BackgroundRepeat)GetExtenderValue("BackgroundRepeat", DefaultValues.BackgroundRepeat); }
			set { SetExtenderValue("BackgroundRepeat", (int)value, DefaultValues.BackgroundRepeat); }
		}

		#endregion

		#region derived properties

		[D2HExport(ExportMode.None), Browsable(false)]
		public bool IsSupported
		{
			// Help 2.0 and Oracle Help are kept in old projects but no longer built.
			get { return Type != TargetType.Help20 && Type != TargetType.OracleHelp; }
		}

		/// <summary>
		/// The folder the target is built in, under the project's temporary folder.
		/// </summary>
		[D2HExport(ExportMode.None), Browsable(false)]
		public string TempFolder
		{
			// An empty Folder falls back to the target's ID, so target 7 with no folder builds in
			// "7"; any other value is used as given.
			get { return string.IsNullOrEmpty(Folder) ? ID.ToString() : Folder; }
		}

		/// <summary>
		/// The main file the build makes: BaseName in the output folder, with the extension of the
		/// target's kind.
		/// </summary>
		[D2HExport(ExportMode.None), Browsable(false)]
		public string FileName
		{
			// Needs Project to be set. For example, project folder C:\Docs, Folder Web, BaseName
			// Guide and type HtmlHelp give C:\Docs\Web\Guide.chm, while an empty BaseName leaves
			// only the extension as the file name.
			get { return Path.Combine(Path.Combine(Project.Folder, Folder), BaseName + GetFileExtension()); }
		}

		/// <summary>
		/// The output folder a target gets by default: its name.
		/// </summary>
		[D2HExport(ExportMode.None), Browsable(false)]
		public string DefaultFolderName
		{
			// Returns Name as it is, without the file-name cleaning that FixBaseName applies.
			get { return Name; }
		}

		[D2HExport(ExportMode.None), Browsable(false)]
		public Image Image
		{
			// Looks up the shared list by the type's name, the same key GetImageList stored the
			// image under.
			get { return GetImageList().Images[GetImageKey()]; }
		}

		public bool IsHTMLBased()
		{
			// WinHelp and Manual are the non-HTML kinds; every other type, including NetHelp and
			// Help3, counts as HTML-based.
			return Type != TargetType.WinHelp && Type != TargetType.Manual;
		}

		public bool IsManual()
		{
			return Type == TargetType.Manual;
		}

		public bool IsOnline()
		{
			// Manual is the only offline kind, so WinHelp is online yet not HTML-based.
			return Type != TargetType.Manual;
		}

		public string GetFileExtension()
		{
			switch (Type)
			{
				case TargetType.WinHelp: return ".hlp";
				case TargetType.HtmlHelp: return ".chm";
				// The printed manual's extension depends on WordDocFormat: Word2007 gives .docx
				// and every other format gives .doc.
				case TargetType.Manual: return WordDocFormat == WordOutputFormat.Word2007 ? ".docx" : ".doc";
				case TargetType.Help20: return ".HxS";
				case TargetType.JavaHelp:
				// OracleHelp falls through to the JavaHelp case and shares .jar.
				case TargetType.OracleHelp: return ".jar";
				case TargetType.Help3: return ".msha";
				// NetHelp and any type not listed above get .htm.
				default: return ".htm";
			}
		}

		#endregion

		#region images

		public static ImageList GetImageList()
		{
			// Created on the first call, one image per kind of target under its type name.
			if (_images == null)
			{
				_images = new ImageList();
				// 32-bit depth keeps the icons' alpha channel.
				_images.ColorDepth = ColorDepth.Depth32Bit;
				ImageList.ImageCollection images = _images.Images;
				images.Add(TargetType.WinHelp.ToString(), Properties.Resources.winhelp_16x16);
				images.Add(TargetType.NetHelp.ToString(), Properties.Resources.nethelp_16x16);
				images.Add(TargetType.HtmlHelp.ToString(), Properties.Resources.htmlhelp_16x16);
				images.Add(TargetType.Manual.ToString(), Properties.Resources.printedmanual_16x16);
				images.Add(TargetType.Help20.ToString(), Properties.Resources.help20_16x16);
				images.Add(TargetType.JavaHelp.ToString(), Properties.Resources.javahelp_16x16);
				// OracleHelp reuses the JavaHelp picture under its own key, so every type listed
				// here has an image.
				images.Add(TargetType.OracleHelp.ToString(), Properties.Resources.javahelp_16x16);
				images.Add(TargetType.Help3.ToString(), Properties.Resources.help3_16x16);
			}
			return _images;
		}

		public string GetImageKey()
		{
			// Must match the keys added in GetImageList, or Image finds nothing under it.
			return Type.ToString();
		}

		#endregion

		#region names and validation

		/// <summary>
		/// Gives the target a base name when it has none: its name made a file name.
		/// </summary>
		public void FixBaseName()
		{
			// Runs only when BaseName is empty, so an existing base name is never overwritten.
			// Every character invalid in a file name, and every whitespace character, becomes an
			// underscore: "User Guide" gives "User_Guide".
			if (string.IsNullOrEmpty(BaseName))
				BaseName = Regex.Replace(Name, "[" + Regex.Escape(new string(Path.GetInvalidFileNameChars())) + @"\s]", "_");
		}

		/// <summary>
		/// A Help namespace: letters, digits, dots and underscores, not starting with a digit.
		/// </summary>
		public static string FormatNamespace(string name)
		{
			// A null name gives an empty result. Each character other than an ASCII letter, digit,
			// underscore or dot becomes an underscore, then a leading digit gets an underscore in
			// front: "2nd Guide" gives "2nd_Guide" and then "_2nd_Guide".
			string result = Regex.Replace(name ?? string.Empty, @"[^A-Za-z0-9_.]", "_");
			if (result.Length > 0 && char.IsDigit(result[0]))
				result = "_" + result;
			return result;
		}

		/// <summary>
		/// False, with the reason, when the base name can't be used: empty (an error) or the base
		/// name of another target built in the same folder (a question: its output is overwritten).
		/// </summary>
		public static bool CheckBaseName(D2HTarget target, string baseName, out ValidationException exception)
		{
			exception = null;
			// An empty base name is a Stop error, and the duplicate search is then skipped.
			if (string.IsNullOrEmpty(baseName))
				exception = new ValidationException("BaseName", Properties.Resources.sFileNameEmpty, ValidationErrorType.Stop);
			else
			{
				// Requires target.Project; the target itself is skipped by reference, so its own
				// current base name never clashes.
				foreach (D2HTarget other in target.Project.Targets)
				{
					// Folder and base name are compared ignoring case, so Web/Guide clashes with
					// web/GUIDE, while the same base name in another folder does not clash.
					if (other != target && string.Compare(other.Folder, target.Folder, true) == 0 && string.Compare(other.BaseName, baseName, true) == 0)
					{
						exception = new ValidationException("BaseName", string.Format("{0}: {1}", Properties.Resources.sFileName, baseName), ValidationErrorType.Question);
						// Only the first clash found is reported.
						break;
					}
				}
			}
			// True only when no exception was set, so on success the out value is null.
			return exception == null;
		}

		/// <summary>
		/// Checks the target before a build; false with the errors found.
		/// </summary>
		public bool Validate(out ValidationException[] errors)
		{
			// Collects every problem instead of stopping at the first, so errors is never null and
			// holds zero, one or two entries.
			List<ValidationException> list = new List<ValidationException>();
			ValidationException ex;
			if (!CheckBaseName(this, BaseName, out ex))
				list.Add(ex);
			// An empty output folder is reported as a Stop error under the Folder property.
			if (string.IsNullOrEmpty(Folder))
				list.Add(new ValidationException("Folder", Properties.Resources.sFileNameEmpty, ValidationErrorType.Stop));
			errors = list.ToArray();
			return errors.Length == 0;
		}

		/// <summary>
		/// The theme settings of the target: its NetHelp strings, tabs and character set.
		/// </summary>
		public void FillThemeProperties(ref Hashtable options)
		{
			// Pairs of extender key and default; each key is also the option name written into
			// options.
			string[,] strings = {
				{ "StringContents", DefaultValues.StringContents }, { "StringIndex", DefaultValues.StringIndex },
				{ "StringIndexCaption", DefaultValues.StringIndexCaption }, { "StringSearch", DefaultValues.StringSearch },
				{ "StringSearchCaption", DefaultValues.StringSearchCaption }, { "StringSearchGo", DefaultValues.StringSearchGo },
				{ "StringSearchHighlight", DefaultValues.StringSearchHighlight }, { "StringNext", DefaultValues.StringNext },
				{ "StringPrevious", DefaultValues.StringPrevious }, { "StringReturnToIndex", DefaultValues.StringReturnToIndex },
				{ "StringFoundMany", DefaultValues.StringFoundMany }, { "StringFoundZero", DefaultValues.StringFoundZero },
				{ "StringFoundOne", DefaultValues.StringFoundOne }, { "StringNoMatch", DefaultValues.StringNoMatch },
				{ "StringSyncToc", DefaultValues.StringSyncToc }, { "StringEMail", DefaultValues.StringEMail },
				{ "StringPrint", DefaultValues.StringPrint }, { "StringHideNavigationPane", DefaultValues.StringHideNavigationPane },
				{ "StringFavorites", DefaultValues.StringFavorites }, { "StringFavoritesAdd", DefaultValues.StringFavoritesAdd },
				{ "StringFavoritesCaption", DefaultValues.StringFavoritesCaption }, { "StringFavoritesDelete", DefaultValues.StringFavoritesDelete },
				{ "ButtonLabel", DefaultValues.ButtonLabel } };
			// GetLength(0) is the number of pairs, so every row of the table is copied.
			for (int i = 0; i < strings.GetLength(0); i++)
				options[strings[i, 0]] = GetExtenderValue(strings[i, 0], strings[i, 1]);
			// The tab flags read keys without the Has prefix and write them with it: ContentsTab
			// becomes HasContentsTab.
			options["HasContentsTab"] = GetExtenderValue("ContentsTab", DefaultValues.ContentsTab);
			options["HasIndexTab"] = GetExtenderValue("IndexTab", DefaultValues.IndexTab);
			options["HasSearchTab"] = GetExtenderValue("SearchTab", DefaultValues.SearchTab);
			// The Favorites tab has one default for JavaHelp and another for every other type.
			options["HasFavoritesTab"] = GetExtenderValue("FavoritesTab", Type == TargetType.JavaHelp ? DefaultValues.FavoritesTabJavaHelp : DefaultValues.FavoritesTabNetHelp);
			// Read through the property, so its Type-dependent default applies.
			options["Charset"] = CharSet;
			// The page settings the theme's templates use; those the target has no setting for keep their defaults.
			options["BaseName"] = BaseName;
			options["EMailAddress"] = EMailAddress;
			options["BackGroundColor"] = BackgroundColor;
			options["BackGroundImage"] = BackgroundPicture;
			options["BackGroundRepeat"] = (int)BackgroundRepeat;
			// Always false here, whatever the Accessibility setting holds.
			options["UseSection508"] = false;
			// The default is numeric; any nonzero value becomes true.
			options["HideNavigationPane"] = DefaultValues.HideNavigationPane != 0;
			options["IsFrameSet"] = DefaultValues.Frameset;
			options["IsDynamicToc"] = DefaultValues.DynamicToc;
			// The platform of the theme folder the target's themes come from (D2HTargetTheme).
			switch (Type)
			{
				case TargetType.HtmlHelp: options["Platform"] = (int)C1.D2H.Gui.Themes.PlatformConstants.d2hPlatformHTMLHelp; break;
				case TargetType.Help20: options["Platform"] = (int)C1.D2H.Gui.Themes.PlatformConstants.d2hPlatformMSHelp2; break;
				case TargetType.JavaHelp: case TargetType.OracleHelp: options["Platform"] = (int)C1.D2H.Gui.Themes.PlatformConstants.d2hPlatformJavaHelp; break;
				case TargetType.Help3: options["Platform"] = (int)C1.D2H.Gui.Themes.PlatformConstants.d2hPlatformHelp3; break;
				// OracleHelp shares the JavaHelp platform, and every type not listed, NetHelp
				// included, gets the HTML platform.
				default: options["Platform"] = (int)C1.D2H.Gui.Themes.PlatformConstants.d2hPlatformHTML; break;
			}
		}

		#endregion

		public override string ToString()
		{
			// The target is shown by its name wherever it is turned into text.
			return Name;
		}
	}
}
