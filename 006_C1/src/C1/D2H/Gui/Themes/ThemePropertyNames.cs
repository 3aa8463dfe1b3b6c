namespace C1.D2H.Gui.Themes
{
	/// <summary>
	/// Summary description for ThemePropertyNames.
	/// </summary>
	internal class ThemePropertyNames
	{
		
		//
		// Constant Tags that are used for placing variable content in HTML files
		//
		// <OPTION>
		//   The individual tags must be identical with those in TopicWindow
		//   For those tags that are related to dynamic TOC and Index/Search areas,
		//   they must also be identical with those in  HTML Help, because we replace
		//   the common html-files of HTML Help by ours
		// <OPTION/>

		//urls

		public const string URLContents    = "URLContents";
		/// <summary>
		/// Each value here is the literal name used in generated pages, so changing the string, not
		/// just the field name, changes what gets matched.
		/// </summary>
		public const string URLIndex       = "URLIndex";
		public const string URLSearch      = "URLSearch";
		public const string URLFavorites   = "URLFavorites";
		public const string URLPrevious    = "URLPrevious";
		public const string URLNext        = "URLNext";
		public const string URLEMail       = "URLEMail";
		public const string URLPrint       = "URLPrint";
		public const string URLDefault     = "URLDefault";

		/// <summary>
		/// The Has... names are switches for whether a navigation tab is shown. The String... names
		/// below name texts, not switches.
		/// </summary>
		public const string HasContentsTab = "HasContentsTab";
		public const string HasIndexTab    = "HasIndexTab";
		public const string HasSearchTab   = "HasSearchTab";
		public const string HasFavoritesTab = "HasFavoritesTab";

		// color
		public const string BackgroundColor    = "BackGroundColor";
		/// <summary>
		/// The value spells BackGround with a capital G while the field does not. Keep the string
		/// as it is, because the string is what appears in pages.
		/// </summary>
		public const string BackgroundImage    = "BackGroundImage";
		public const string BackgroundRepeat   = "BackGroundRepeat";

		//other
		public const string ButtonLabel        = "ButtonLabel";
		public const string BreadcrumbsLabel   = "BreadcrumbsLabel";
		public const string Charset            = "Charset";
		public const string SecondaryWindowsByTopics = "SecondaryWindowsByTopics";

		//strings
		public const string StringFoundMany = "StringFoundMany";
		public const string StringFoundZero = "StringFoundZero";

		/// <summary>
		/// Index and IndexCaption are separate names, so the tab label and the pane caption can
		/// differ.
		/// </summary>
		public const string StringIndex =		"StringIndex";				///< name of the index tab
		public const string StringIndexCaption= "StringIndexCaption";	///< table of content

		public const string StringContents = "StringContents";			///< name of the contents tab
		public const string StringPrevious = "StringPrevious";

		public const string StringNext =		"StringNext";
		public const string StringReturnToIndex = "StringReturnToIndex";

		public const string StringFavorites       = "StringFavorites";			///< "Favorites"
		public const string StringFavoritesAdd    = "StringFavoritesAdd";		///< name of the favourites add button
		public const string StringFavoritesCaption= "StringFavoritesCaption";	///< "Favorites"
		public const string StringFavoritesDelete = "StringFavoritesDelete";	///< "Favorites"

		public const string StringEMail =      "StringEMail";
		public const string StringPrint =      "StringPrint";              /// < "Print"
		public const string StringSearch =     "StringSearch";             /// < "Search"
		public const string StringSearchCaption= "StringSearchCaption";	/// < "Search"
		public const string StringSearchGo =    "StringSearchGo";        ///< name of the search go button
		public const string StringSearchHighlight = "StringSearchHighlight";	/// < "Highlight"
        public const string StringSyncToc = "StringSyncToc";   /// <"Sync TOC">
		public const string StringHideNavigationPane = "StringHideNavigationPane";   /// <"Hide Navigation Pane">

		/// <summary>
		/// These names stand for settings of the whole build rather than labels or URLs.
		/// </summary>
		public const string Platform = "Platform";
		public const string IsWordSource = "IsWordSource";
		public const string IsFrameSet = "IsFrameSet";
		public const string IsDynamicToc = "IsDynamicToc";
		public const string UseSection508 = "UseSection508";
		public const string BaseName = "BaseName";
		public const string PreviewTopic = "PreviewTopic";
		public const string PreviewBreadcrumbs = "PreviewBreadcrumbs";
		public const string ProjectID = "ProjectID";

		/// <summary>
		/// This is a different name from StringHideNavigationPane: one carries the setting, the
		/// other the label text. Keep them apart.
		/// </summary>
		public const string HideNavigationPane = "HideNavigationPane";

		/// <summary>
		/// Email Address to use in the HTML Help Workshop when compiling the .chm
		/// document.
		/// </summary>
		public const string EMailAddress = "EMailAddress";
	}
}
