/*
 * Manages help-system theme folders. It finds the themes root through a registry value, maps each
 * top-level subfolder name to a target platform, and reads and writes a theme's properties.xml
 * through the typed Data set. It also migrates older property files by comparing the stored
 * "Version" row with a per-platform constant and running every upgrade step above the stored
 * value. Static members work directly on folders and Data instances. An instance binds one theme
 * folder, and Initialize derives its paths. Callers load the data (LoadData) or seed it
 * (FillData), then call InitCommonProperties before reading the cached color and margin
 * properties.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using Microsoft.Win32;
using C1.Util.Localization;

namespace C1.D2H.Gui.Themes
{
    internal class Theme
	{
		#region Data structures
		/// <summary>
		/// Localized labels for frame-position choices. FillData pairs them with integer values:
		/// TopicTop 3, TopicBottom 4, Top 1, Bottom 2 and None 0. The HTML version-9 upgrade
		/// inserts Left with value 5.
		/// </summary>
		private class Position
		{
			public static readonly string Top           = C1Localizer.GetString("Top");
			public static readonly string None          = C1Localizer.GetString("None");
			public static readonly string Bottom        = C1Localizer.GetString("Bottom");
			public static readonly string TopicTop      = C1Localizer.GetString("Top of topic");
			public static readonly string TopicBottom   = C1Localizer.GetString("Bottom of topic");
			public static readonly string Left          = C1Localizer.GetString("Left");
		}
		/// <summary>
		/// Localized labels that FillData pairs with the CSS background-repeat values no-repeat,
		/// repeat, repeat-x and repeat-y.
		/// </summary>
		private class Repeate
		{
			public static readonly string None               = C1Localizer.GetString("None");
			public static readonly string Tiled              = C1Localizer.GetString("Tiled");
			public static readonly string Vertical           = C1Localizer.GetString("Vertical");
			public static readonly string Horizontal         = C1Localizer.GetString("Horizontal");
		}
		/// <summary>
		/// Labels for the CommandStyle lookup table. FillData stores them with the values 0, 1 and
		/// 2 in declaration order.
		/// </summary>
		private class Style
		{
			public static readonly string Text               = C1Localizer.GetString("Text only");
			public static readonly string Picture            = C1Localizer.GetString("Picture only");
			public static readonly string TextPicture        = C1Localizer.GetString("Text and picture");
		}
		/// <summary>
		/// Labels that FillData pairs with the lowercase alignment strings stored in layout rows
		/// ("left", "center", "right").
		/// </summary>
		private class Alignment
		{
			public static readonly string Left               = C1Localizer.GetString("Left");
			public static readonly string Right              = C1Localizer.GetString("Right");
			public static readonly string Center             = C1Localizer.GetString("Center");
		}
		/// <summary>
		/// Labels that FillData pairs with the unit suffixes "%" and "px".
		/// </summary>
		private class SizeType
		{
			public static readonly string Pixels             = C1Localizer.GetString("Pixels");
			public static readonly string Percent            = C1Localizer.GetString("Percent");
		}
		/// <summary>
		/// Non-localized names that FillIncludeFilePositionTable writes into the Name column, next
		/// to the matching IncludeFilePositions ID.
		/// </summary>
		private class IncludeFilePositionsNames
		{
			public const string TopLeft         = "Top-Left";
			public const string TopCenter       = "Top-Center";
			public const string TopRight        = "Top-Right";
			public const string Left            = "Left";
			public const string Right           = "Right";
			public const string BottomLeft      = "Bottom-Left";
			public const string BottomCenter    = "Bottom-Center";
			public const string BottomRight     = "Bottom-Right";
		}
		#endregion Data structures

		#region Const fields
		/// <summary>
		/// The current theme version for each platform. GetThemeVersion picks one, and
		/// UpgradeProperties runs every upgrade step whose threshold is above the stored version.
		/// Raising a value only has an effect together with a new "themeVersion &lt; N" block in
		/// the matching Upgrade…DataBase method.
		/// </summary>
		public  const int    _htmlThemeVersion     = 138;
		public  const int    _htmlHelpThemeVersion = 28;
		public  const int    _javaHelpThemeVersion = 22;
		public  const int    _mshelp2ThemeVersion  = 27;
		public  const int    _help3ThemeVersion = 8;

		/// <summary>
		/// Column names used by the generic row helpers. AddSourceRow fills Name and Value, and
		/// FillIncludeFilePositionTable fills ID and Name. FieldDisplay and FieldName both resolve
		/// to "Name".
		/// </summary>
		public  const string FieldKey = "Node";
		public  const string FieldName = "Name";
		public  const string FieldValue = "Value";
		public  const string FieldDisplay = "Name";
		public  const string FieldID = "ID";
		public  const string FieldPosition = "Position";
		public  const string FieldFile = "File";
		/// <summary>
		/// Name of the row in the Properties table whose Value holds the stored theme version as
		/// decimal text.
		/// </summary>
		private const string PropertiesVersionValue = "Version";
		public  const string FieldCaption = "Caption";

		/// <summary>
		/// ThemesName, ImagesName and PreviewName are folder names under the registry-based root.
		/// CustomizeName and PropertiesName are resolved inside each individual theme folder.
		/// </summary>
		public  const string ThemesName = "Themes";
		public  const string ImagesName = "Images";
		public  const string PreviewName = "Preview";
		public  const string CustomizeName = "Customize";
		public  const string PropertiesName = "properties.xml";

		/// <summary>
		/// Compared case-insensitively with the last segment of the theme folder during the HTML
		/// version-90 upgrade. A match sets the topic layout position to 1 instead of 0.
		/// </summary>
		private static readonly string DotNetTheme = C1Localizer.GetString("DotNet");
		private static readonly string EmailValue  = C1Localizer.GetString("Email");
		private static readonly string PrintValue  = C1Localizer.GetString("Print");

		private static readonly string FavoriteAddValue = C1Localizer.GetString("Add to Favorites");
		private static readonly string FavoritesValue = C1Localizer.GetString("Favorites");
		private static readonly string FavoritesDeleteValue = C1Localizer.GetString("Delete");

		private static readonly string SearchValue = C1Localizer.GetString("Search");
		private static readonly string HideNavigationPanelValue = C1Localizer.GetString("Hide Navigation Pane");
		private static readonly string SyncTocValue = C1Localizer.GetString("sync toc");
		private static readonly string SearchForValue = C1Localizer.GetString("Search for");
		private static readonly string SearchGoValue = C1Localizer.GetString("Go");
		private static readonly string SearchHighlightValue = C1Localizer.GetString("Search highlight hits");
		private static readonly string LookForValue = C1Localizer.GetString("Look for");
		
        /// <summary>
        /// Message captions kept as plain, non-localized text. The HTML upgrade writes each one
        /// into a Message row together with its key and the .htm file name from the Keys region.
        /// </summary>
        private static readonly string JSDisabledCaption = "JavaScript disabled";
        private static readonly string JavaDisabledCaption = "Java disabled or not installed";
        private static readonly string PathContainsNonASCIISymbolsCaption = "Path contains non-ASCII characters";
        private static readonly string BrowserUnSupportedCaption = "Browser not supported";
        private static readonly string BrowserNotSupportFramesCaption = "Browser does not support frames";

		/// <summary>
		/// The %TopicTitle% placeholder stays in the text as is. Upgrades store this string in the
		/// Globals row's EMailSubject column.
		/// </summary>
		internal static readonly string EMailSubjectValue = C1Localizer.GetString("RE: \"%TopicTitle%\"");
		
        #endregion Const fields

		#region Keys
		/// <summary>
		/// Node keys. Upgrades join them with Path.Combine, so stored nodes use the platform
		/// directory separator, for example "Navigator\Commands\Search" on Windows.
		/// </summary>
		internal const string KeyCommands = "Commands";
		internal const string KeyNavigator = "Navigator";
		private const string KeyIndex = "Index";
		private const string KeyKeyword = "Keyword";
		internal const string KeySearch = "Search";
		internal const string KeyEmail = "Email";
		internal const string KeyPrint = "Print";
		internal const string KeyFavoritesAdd = "FavoritesAdd";
		internal const string KeyFavorites = "Favorites";
		private const string KeyFavoritesItem = "Item";
		/// <summary>
		/// Relative image paths. The search and sync-toc commands get them only when the source
		/// command's style is not Text.
		/// </summary>
		private const string SearchImage = @"ButtonsAndIcons\mssearch.gif";
		internal const string KeyHideNavigationPanel = "HideNavigationPane";
		private const string HideNavigationPanelImage = @"ButtonsAndIcons\hidenav.gif";
		internal const string KeyContents = "Contents";
		internal const string KeySyncToc = "SyncToc";
		private const string SyncTocImage = @"ButtonsAndIcons\synctoc.gif";
		internal const string KeyBackground = "Background";
		internal const string KeyFavoritesDelete = "Delete";
		/// <summary>
		/// KeyFavoritesCaption, KeySearchCaption, KeyIndexCaption and KeyCaption all hold the same
		/// text "Caption", so string-value rows created through any of them share one name.
		/// </summary>
		private const string KeyFavoritesCaption = "Caption";
		private const string KeySearchCaption = "Caption";
		private const string KeySearchGo = "Go";
		internal const string KeySearchHighlight = "Highlight";
		public const string KeyStrings = "Strings";
		private const string KeyTopic = "Topic";
		private const string KeyResultItem = "ResultItem";
		private const string KeyIndexCaption = "Caption";
		private const string FavoritesItem = "Favorites Item";
		private const string SearchResultItem = "Search Result Item";
		public const string KeyMessage = "Message";
		/// <summary>
		/// Each message key is paired with an .htm file name. The files are looked up in the
		/// theme's Messages folder (MessageDir).
		/// </summary>
		private const string JSDisabled = "JavaScriptDisabled";
		private const string JSDisabledValue = "msgJsDisabled.htm";
		private const string JavaDisabled = "JavaDisabled";
		private const string JavaDisabledValue = "msgJavaDisabled.htm";
		private const string PathContainsNonASCIISymbols = "PathContainsNonASCIISymbols";
		private const string PathContainsNonASCIISymbolsValue = "msgNonASCII.htm";
		private const string BrowserUnSupported = "BrowserNotSupported";
		private const string BrowserUnSupportedValue = "msgBrowserUnsupported.htm";
		internal const string MessageDir = "Messages";
		private const string BrowserNotSupportFrames = "FramesNotSupported";
		private const string BrowserNotSupportFramesValue = "msgFramesNotSupported.htm";
		/// <summary>
		/// Declared static readonly rather than const because Path.Combine is evaluated at run
		/// time.
		/// </summary>
		private static readonly string KeyDocumentBackground = Path.Combine("Document", "Background");
		internal const string KeyLookupBackground = "LookupBackground";
		internal const string KeyPopupMenu = "PopupMenu";
		internal const string KeyItemNormal = "ItemNormal";
		internal const string KeyItemHover = "ItemHover";
		internal const string KeyAltPictureStrings = "AltPictureStrings";
		internal const string KeyHotSpotTitles = "HotSpotTitles";
		internal const string KeyOtherAccessibilityStrings = "OtherAccessibilityStrings";
		internal const string KeyNext = "Next";
		internal const string KeyPrevious = "Previous";
		internal const string KeyMainToolBar = "Main";
		internal const string KeyLeftToolBar = "Left";
		internal const string KeyTopicToolBar = "Topic";
		internal const string KeyMainNavigationBar = "Navigation";
		internal const string KeyMainTabSwicher = "Toggles";
		internal const string KeyRightBar = "Right";
		internal const string KeyCaption = "Caption";
		internal const string KeyLogo = "Logo";
		/// <summary>
		/// Registry subkeys read under HKEY_LOCAL_MACHINE. GetRootFolder uses the default value of
		/// InstallationKey as the installation directory.
		/// </summary>
		public const string ProductKey = @"SOFTWARE\VelteNor\Doc-To-Help\Theme Designer";
		public const string InstallationKey = @"SOFTWARE\VelteNor\Doc-To-Help\Installation";
		public const string DirOffset = "%REL_DELTADIR%";
		public const string ThemeExt = ".theme";
		public const int ToolbarHeightOffset = 2;
		#endregion Keys

		#region Resource Strings
		/// <summary>
		/// Localized messages. Those containing {0} are filled by String.Format with the offending
		/// folder or theme path before being thrown.
		/// </summary>
		public static readonly string ProductName = C1Localizer.GetString("Theme Designer");
		private static readonly string NotSaveData = C1Localizer.GetString("Cannot save theme properties");
		private static readonly string NotThemeFolder = C1Localizer.GetString("Invalid Doc-To-Help theme folder name:\n{0}");
		private static readonly string ThemesMissing = C1Localizer.GetString("Doc-To-Help Themes folder not found.");
		private static readonly string SubThemeMissing = C1Localizer.GetString("Folder '{0}' for Doc-To-Help themes does not exist.");
		private static readonly string PropertiesMissing = C1Localizer.GetString("Cannot find theme properties file in folder:\n{0}");
        private static readonly string PropertiesCorrupted = C1Localizer.GetString("Theme properties file has invalid format.");
		private static readonly string PlatformUnknown = C1Localizer.GetString("Unknown target platform for theme folder\n{0}");

		internal static readonly string ActionGroupName = C1Localizer.GetString("Action");
		internal static readonly string CaptionGroupName = C1Localizer.GetString("Caption");

		/// <summary>
		/// Stored alignment values, deliberately not localized. The HTML version-90 upgrade maps
		/// "left" to 0, "center" to 1 and any other text to 2.
		/// </summary>
		private static readonly string AlignmentLeft = "left";
		private static readonly string AlignmentCenter = "center";
		private static readonly string AlignmentRight = "right";

		private static readonly string AltPictureOpenBookTopic = C1Localizer.GetString("Open book with topic");
		private static readonly string AltPictureClosedBookTopic = C1Localizer.GetString("Closed book with topic");
		private static readonly string AltPictureOpenBookNoTopic = C1Localizer.GetString("Open book without topic");
		private static readonly string AltPictureClosedBookNoTopic = C1Localizer.GetString("Closed book without topic");
		private static readonly string AltPictureTopic = C1Localizer.GetString("Topic");
		private static readonly string HotSpotTitleJump = C1Localizer.GetString("link");
		private static readonly string HotSpotTitlePopup = C1Localizer.GetString("popup");
		private static readonly string HotSpotTitleExpandingText = C1Localizer.GetString("expanding text");
		private static readonly string HotSpotTitleDropdownText = C1Localizer.GetString("dropdown text");
		/// <summary>
		/// The %d placeholder is kept verbatim in the stored string.
		/// </summary>
		private static readonly string AccessibilityOtherStringFoundMany = C1Localizer.GetString("%d topics found.");
		private static readonly string AccessibilityOtherFrameTopicNavigation = C1Localizer.GetString("Topic navigation");
		private static readonly string AccessibilityOtherFrameTopTopicNavigation = C1Localizer.GetString("Top topic navigation");
		private static readonly string AccessibilityOtherFrameBottomTopicNavigation = C1Localizer.GetString("Bottom topic navigation");
		private static readonly string AccessibilityOtherFrameNavigationPanes = C1Localizer.GetString("Navigation panes");
		private static readonly string AccessibilityOtherFrameTopicText = C1Localizer.GetString("Topic text");
		private static readonly string AccessibilityOtherFrameIndexLookupPane = C1Localizer.GetString("Index lookup pane");
		private static readonly string AccessibilityOtherFrameIndexResultList = C1Localizer.GetString("Index list");
		private static readonly string AccessibilityOtherFrameSearchLookupPane = C1Localizer.GetString("Search lookup pane");
		private static readonly string AccessibilityOtherFrameSearchResultList = C1Localizer.GetString("Search result list");
        #endregion Resource Strings

        #region Manage root folders
		/// <summary>
		/// Reads the default value of the installation key, checks that directory exists, then
		/// appends "Themes" and checks again. The IO, argument, security and access exceptions
		/// listed below are swallowed, so each of those failures, like a missing key or folder,
		/// ends in the single ApplicationException(ThemesMissing). Other exception types propagate
		/// unchanged. Returns "&lt;install&gt;\Themes".
		/// </summary>
		public static string GetRootFolder()
		{
			// get ROOT\Themes
			string root = null;
			bool ok = false;
			try
			{
				// The using block disposes the key. OpenSubKey returns null when the key is
				// absent, which is tested next.
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(InstallationKey)) {
					if (key != null)
						root = key.GetValue(null) as string;
				}
				if (root != null && Directory.Exists(root))
				{
					root = Path.Combine(root, ThemesName);
					if (Directory.Exists(root))
						ok = true;
				}
			} catch
				(IOException) {}
			catch (ArgumentException) {}
			catch (System.Security.SecurityException) {}
			catch (UnauthorizedAccessException) {}
			if (!ok)
				throw new ApplicationException(ThemesMissing);
			return root;
		}

		/// <summary>
		/// Returns "&lt;root&gt;\Images". Only the path is built; whether the folder exists is not
		/// tested.
		/// </summary>
		public static string GetRootImagesFolder()
		{
			return GetSubRootFolder(ImagesName);
		}

		public static string GetRootPreviewFolder()
		{
			return GetSubRootFolder(PreviewName);
		}

		/// <summary>
		/// Combines the themes root with a subfolder name. ArgumentException (including
		/// ArgumentNullException for a null name) and the root lookup's ApplicationException are
		/// both rethrown as one ApplicationException that names the subfolder and keeps the
		/// original as InnerException.
		/// </summary>
		public static string GetSubRootFolder(string name)
		{
			string folder = null;
			Exception ex = null;
			try
			{
				folder = Path.Combine(GetRootFolder(), name);
			}
			catch (ArgumentException e) {ex = e;}
			catch (ApplicationException e){ex = e;}
			if (ex != null)
				throw new ApplicationException(String.Format(SubThemeMissing, name), ex);
			return folder;
		}
		#endregion Manage root folders

		/// <summary>
		/// Recursively copies every file and subfolder from source into destination, overwriting
		/// files that already exist. Note the argument order: destination comes first. An empty
		/// source just creates destination. A missing source throws from DirectoryInfo.GetFiles.
		/// </summary>
		public static void Copy(string destination, string source)  
		{
			if (!Directory.Exists(destination))
				Directory.CreateDirectory(destination);

			DirectoryInfo dir = new DirectoryInfo(source);
			foreach (FileInfo fi in dir.GetFiles()) 
				fi.CopyTo(Path.Combine(destination, fi.Name), true);

			foreach (DirectoryInfo di in dir.GetDirectories()) 
				Copy(Path.Combine(destination, di.Name), di.FullName);  
		}

		public static PlatformConstants GetPlatform(string themeFolder)
		{
			return GetPlatform(themeFolder, GetRootFolder());
		}

		/// <summary>
		/// Derives the platform from the first path segment below the root. Example: root
		/// "C:\X\Themes" and folder "C:\X\Themes\NetHelp\Classic" give i = 11, then 12 after
		/// skipping the separator, so s = "NetHelp\Classic" and parts[0] = "NetHelp", which is the
		/// HTML platform. A folder equal to the root gives an empty segment and falls into the
		/// default case.
		/// </summary>
		public static PlatformConstants GetPlatform(string themeFolder, string rootFolder)
		{
			string rootF = rootFolder;
			// The check is a case-sensitive string prefix test, so both paths must use the same
			// casing and form.
			if (!themeFolder.StartsWith(rootF))
				throw new ArgumentException(String.Format(NotThemeFolder, themeFolder));
			PlatformConstants platform;
			int i = rootF.Length;
			if (themeFolder.Length > i) i++; // +1 for '\'
			string s = themeFolder.Substring(i);
			string[] parts = s.Split(Path.DirectorySeparatorChar);
			switch (parts[0])
			{
				case "NetHelp":
					platform = PlatformConstants.d2hPlatformHTML;
					break;
				case "CHM":
					platform = PlatformConstants.d2hPlatformHTMLHelp;
					break;
				case "Java":
					platform = PlatformConstants.d2hPlatformJavaHelp;
					break;
				case "HxS":
					platform = PlatformConstants.d2hPlatformMSHelp2;
					break;
				case "MHS":
					platform = PlatformConstants.d2hPlatformHelp3;
					break;
				default:
					throw new ArgumentException(String.Format(PlatformUnknown, themeFolder));
			}
			return platform;
		}

		/// <summary>
		/// The inverse of GetPlatform. Returns "&lt;root&gt;\CHM" and similar. For a platform not
		/// listed, path stays null and GetSubRootFolder turns the resulting ArgumentNullException
		/// into an ApplicationException.
		/// </summary>
		public static string GetPlatformFolder(PlatformConstants platform)
		{
			string path = null;
			switch (platform)
			{
				case PlatformConstants.d2hPlatformHTML:
					path = "NetHelp";
					break;
				case PlatformConstants.d2hPlatformHTMLHelp:
					path = "CHM";
					break;
				case PlatformConstants.d2hPlatformJavaHelp:
					path = "Java";
					break;
				case PlatformConstants.d2hPlatformMSHelp2:
					path = "HxS";
					break;
				case PlatformConstants.d2hPlatformHelp3:
					path = "MHS";
					break;
			}
			return GetSubRootFolder(path);
		}

		/// <summary>
		/// Returns null rather than throwing. LoadProperties, IsPredefined and ResetPredefined use
		/// the null result to detect a folder without a properties file.
		/// </summary>
		public static string GetPropertiesFile(string themeFolder)
		{
			string propFile = Path.Combine(themeFolder, PropertiesName);
			if (File.Exists(propFile))
				return propFile;
			return null;
		}

		/// <summary>
		/// AcceptChanges right after reading makes HasChanges report only edits made after loading.
		/// UpgradeProperties relies on this to tell whether its repairs changed anything.
		/// </summary>
		public static Data GetProperties(string themeFolder)
		{
			Data props = new Data();
			LoadProperties(themeFolder, props);
			props.AcceptChanges();
			return props;
		}

		/// <summary>
		/// A missing properties.xml gives ArgumentException. Any failure while reading the XML is
		/// wrapped in ApplicationException(PropertiesCorrupted), with the cause as InnerException.
		/// </summary>
		public static void LoadProperties(string themeFolder, Data properties)
		{
			string propFile = GetPropertiesFile(themeFolder);
			if (propFile == null)
				throw new ArgumentException(String.Format(PropertiesMissing, themeFolder));
			try 
			{
				properties.ReadXml(propFile);
			} 
			catch (Exception e) 
			{
				throw new ApplicationException(PropertiesCorrupted, e);
			}			
		}
		
		#region String constains for old properties

		/// <summary>
		/// Node keys of the old layout and background rows. The upgrades read them and, in the HTML
		/// version-90 step, delete them. UpgradeNavigator checks for the d2hExternalThemeNav file
		/// name in the theme folder.
		/// </summary>
		private static readonly string KeyNavigatorLayout = Path.Combine("Navigator", "Layout");
		private static readonly string KeyNavigatorBackground = Path.Combine("Navigator", "Background");
		private const string d2hExternalThemeNav = @"_d2h_theme_nav.htm";

		#endregion String constains for old properties

		/// <summary>
		/// Runs the full upgrade and writes the file if anything changed. The upgraded Data is
		/// discarded; only the flag is returned.
		/// </summary>
		public static bool UpgradeProperties(string themeFolder)
		{
			Data properties = null;
			return UpgradeProperties(themeFolder, true, out properties);
		}

		/// <summary>
		/// Save changes from properties to theme properties file.
		/// </summary>
		/// <param name="themeFolder"></param>
		/// <param name="props">If null, function do nothing.</param>
		public static void SaveChanges(string themeFolder, Data props)
		{
			// A null props argument is ignored. When nothing changed, no file is written.
			if (props == null)
				return;

			if (props.HasChanges())
			{
				// AcceptChanges runs before WriteXml, so rows marked deleted are removed and not
				// written. The file must already exist, because its path comes from
				// GetPropertiesFile, which returns null otherwise.
				props.AcceptChanges();
				props.WriteXml(GetPropertiesFile(themeFolder));
			}
		} 
		
		/// <summary>
		/// Upgrade theme properties and save these changes to theme properties file.
		/// </summary>
		/// <param name="themeFolder">Folder for theme properties file.</param>
		/// <param name="properties">Current theme properties.</param>
		/// <returns>true if upgrade was needed.</returns>
		public static bool UpgradeProperties(string themeFolder, bool saveChanges2file, out Data properties)
		{
			// Structural repairs come first and are visible through HasChanges. Then the stored
			// version is compared with the platform constant. The result is true when a repair
			// changed something or the stored version was lower. Example: an HTML theme storing
			// "130" with no repairs keeps the flag false, sets the version to "138", returns true,
			// and UpgradeDataBase runs only the step guarded by "< 135".
			properties = GetProperties(themeFolder);
			PlatformConstants platform = GetPlatform(themeFolder);

			// Only these repairs are wrapped. Exceptions from the versioned upgrade below
			// propagate unwrapped.
			try
			{// if an exception happens, ApplicationException is thrown
				// updating backgrounds
				UpgradeBackground(properties.Background, platform);
			
				// include position
				UpdateCustomize(properties.IncludeFilePositions);

				if (platform == PlatformConstants.d2hPlatformJavaHelp)
				{
					// update layout
					UpgradeLayout(properties.Layout);

					// update frame position
					UpgradeFramePosition(properties.FramePosition);
				}

				if (platform == PlatformConstants.d2hPlatformHTML)
				{
                    UpgradeNavigator(properties.Layout, themeFolder);
				}
			} 
			catch (Exception e) 
			{
				throw new ApplicationException(PropertiesCorrupted, e);
			}


			// GetProperties accepted changes at load time, so this flag is true only if one of the
			// repairs above modified a row.
			bool removeUnknowFonts = properties.HasChanges(); // if was changes before upgrate

			int themeVersion = GetThemeVersion(platform);
			Data.PropertiesRow rowVersion = properties.Properties.FindByName(PropertiesVersionValue);
			// inserting version or upgrade old info
			if (rowVersion == null)
				rowVersion = properties.Properties.AddPropertiesRow(PropertiesVersionValue, "0");
			int currentThemeVersion = 0;
			// Unparsable, null or overflowing text leaves currentThemeVersion at 0, which also
			// triggers every step.
			try { currentThemeVersion = int.Parse(rowVersion.Value); }
			catch (FormatException) {}
			catch (ArgumentException) {}
			catch (OverflowException) {}

			if (!removeUnknowFonts)
			{
				if (themeVersion > currentThemeVersion)
				{
					rowVersion.BeginEdit();
					rowVersion.Value = themeVersion.ToString("d");
					rowVersion.EndEdit();
					removeUnknowFonts = true;
				}
			}
			else 
			{
				// After a repair, the version is written unconditionally. A stored value higher
				// than the platform constant, for example 140 against 138, is therefore
				// overwritten with 138.
				rowVersion.BeginEdit();
				rowVersion.Value = themeVersion.ToString("d");
				rowVersion.EndEdit();
			}

			// set old properties from defaults
			if (themeVersion > currentThemeVersion)
				UpgradeDataBase(properties, themeFolder, platform, currentThemeVersion);

			// The file is written only when requested and only when the data differs from what was
			// read.
			if (saveChanges2file && properties.HasChanges())
				SaveChanges(themeFolder, properties);

			return removeUnknowFonts;
		}

		/// <summary>
		/// Returns -1 for a platform not listed. For any non-negative stored version this makes the
		/// "themeVersion &gt; currentThemeVersion" tests false, so no versioned upgrade runs.
		/// </summary>
		private static int GetThemeVersion(PlatformConstants platform)
		{
			int version = -1;
			switch (platform)
			{
				case PlatformConstants.d2hPlatformHTML:
					version = _htmlThemeVersion;
					break;
				case PlatformConstants.d2hPlatformHTMLHelp:
					version = _htmlHelpThemeVersion;
					break;
				case PlatformConstants.d2hPlatformJavaHelp:
					version = _javaHelpThemeVersion;
					break;
				case PlatformConstants.d2hPlatformMSHelp2:
					version = _mshelp2ThemeVersion;
					break;
                case PlatformConstants.d2hPlatformHelp3:
					version = _help3ThemeVersion;
					break;
			}
			return version;
		}

		/// <summary>
		/// The themeVersion parameter here is the version stored in the file, not the platform's
		/// current version.
		/// </summary>
		private static void UpgradeDataBase(Data db, string themeFolder, 
			PlatformConstants platform, int themeVersion)
		{
			switch (platform)
			{
				case PlatformConstants.d2hPlatformHTML:
					UpgradeHTMLDataBase(db, themeFolder, themeVersion);
					break;
				case PlatformConstants.d2hPlatformHTMLHelp:
					UpgradeHTMLHelpDataBase(db, themeFolder, themeVersion);
					break;
				case PlatformConstants.d2hPlatformJavaHelp:
					UpgradeJavaHelpDataBase(db, themeFolder, themeVersion);
					break;
				case PlatformConstants.d2hPlatformMSHelp2:
					UpgradeMSHelp2DataBase(db, themeFolder, themeVersion);
					break;
                case PlatformConstants.d2hPlatformHelp3:
                    UpgradeHelp3DataBase(db, themeFolder, themeVersion);
					break;
            }
		}

		/// <summary>
		/// The blocks run in ascending threshold order, and each one tests the stored version on
		/// its own, so a version-0 theme passes through all of them in sequence. Later blocks
		/// depend on rows created by earlier ones: the "&lt; 62" block reads the popup hover row
		/// from "&lt; 41" and the Search strings row from "&lt; 1", and "&lt; 91" reads Globals[0],
		/// which "&lt; 90" adds.
		/// </summary>
		private static void UpgradeHTMLDataBase(Data db, string themeFolder, int themeVersion)
		{
			if (themeVersion < 1) // create Search window and its own database and properties
			{
				// Window
				db.Windows.AddWindowsRow(KeySearch, KeySearch);
				// Background
				Data.BackgroundRow bkgRow    = db.Background.FindByNode(Path.Combine(KeyContents, KeyBackground));

				// background for search and search navigation windows
				if (bkgRow != null)
				{
					db.Background.AddBackgroundRow(
						Path.Combine(KeySearch, KeyBackground),
						bkgRow.Inherit,
						bkgRow.UseColor,
						(bkgRow.IsColorNull()   ? null : bkgRow.Color),
						bkgRow.UsePicture,
						(bkgRow.IsPictureNull() ? null : bkgRow.Picture),
						bkgRow.Repeat,
						bkgRow.OnlyBody, false, null);
				}
				else // default background
					db.Background.AddBackgroundRow(Path.Combine(KeySearch, KeyBackground),
						true, false, ColorTranslator.ToHtml(Color.White), false, null, null, false, false, null);
				// Strings
				Data.StringsRow strRow = db.Strings.NewStringsRow();
				// InheritName is true, and the Caption and Go values follow as StringValue rows
				// linked to this parent row.
				strRow.Name            = Path.Combine(KeySearch, KeyStrings);
				strRow.InheritName     = true;
				db.Strings.AddStringsRow(strRow);
				db.StringValue.AddStringValueRow(strRow, KeyCaption, SearchForValue);
				db.StringValue.AddStringValueRow(strRow, KeySearchGo, SearchGoValue);
				// special commands
				string sourceKey = Path.Combine(KeyIndex, KeyKeyword);
				// Sets the visited color of the index keyword command to Purple.
				Data.CommandRow cmdRow = db.Command.FindByNode(sourceKey);
				cmdRow.VisitedColor = "Purple";

				// The contents-topic command serves as the template for the search result item.
				// Without it, the fallback row uses style 2, system colors and inherited naming.
				sourceKey = Path.Combine(KeyContents, KeyTopic);
				cmdRow = db.Command.FindByNode(sourceKey);
				if (cmdRow != null)
					cmdRow.VisitedColor = "Purple";
				// command for result item
				if (cmdRow != null)
					db.Command.AddCommandRow(
						Path.Combine(KeySearch, KeyResultItem),
						cmdRow.Style, cmdRow.UseSystem,
						(cmdRow.IsVisitedNull()      ? null : cmdRow.Visited),
						(cmdRow.IsUnvisitedNull()    ? null : cmdRow.Unvisited),
						(cmdRow.IsRolloverNull()     ? null : cmdRow.Rollover),
						(cmdRow.IsOpenPictureNull()  ? null : cmdRow.OpenPicture),
						(cmdRow.IsClosePictureNull() ? null : cmdRow.ClosePicture),
						(cmdRow.IsNormalPictureNull()? null : cmdRow.NormalPicture),
						SearchResultItem,
						(cmdRow.IsVisitedColorNull() ? null : cmdRow.VisitedColor),
						(cmdRow.IsUnvisitedColorNull() ? null : cmdRow.UnvisitedColor),
						(cmdRow.IsRolloverColorNull() ? null : cmdRow.RolloverColor),
						(cmdRow.IsNormalNull()       ? null : cmdRow.Normal),
						(cmdRow.IsNormalColorNull()  ? null : cmdRow.NormalColor),
						cmdRow.InheritName,
						0, false, "");
				else
					db.Command.AddCommandRow(
						Path.Combine(KeySearch, KeyResultItem), 2,
						true, null, null, null, null, null, null, // visited/unvisited/rollover/open/close/normal picture
						SearchResultItem, // caption
						null, null, null, null, null, // visited/unvisited/rollover/normal style/normal color
						true, 0, false, "");
				// navigation
				string sourceKeyBase = Path.Combine(KeyCommands, KeyIndex);
				// The navigator's Index command is the template for the new navigator Search
				// command and for the Contents SyncToc command. Their images are set only when its
				// style is not Text.
				Data.CommandRow srcCmdRow = db.Command.FindByNode(Path.Combine(KeyNavigator, sourceKeyBase));
				string toKeyBase = System.IO.Path.Combine(KeyNavigator, KeyCommands);
				string imgSearch = null;
				string imgSyncTOC = null;
				if (srcCmdRow.Style != (int)CommandStyle.Text)
				{
					imgSearch  = SearchImage;
					imgSyncTOC = SyncTocImage;
				}
				db.Command.AddCommandRow(Path.Combine(toKeyBase, KeySearch), 
					srcCmdRow.Style, srcCmdRow.UseSystem,
					(srcCmdRow.IsVisitedNull()      ? null : srcCmdRow.Visited),
					(srcCmdRow.IsUnvisitedNull()    ? null : srcCmdRow.Unvisited),
					(srcCmdRow.IsRolloverNull()     ? null : srcCmdRow.Rollover),
					imgSearch, imgSearch, imgSearch, SearchValue, 
					(srcCmdRow.IsVisitedColorNull() ? null : srcCmdRow.VisitedColor),
					(srcCmdRow.IsUnvisitedColorNull() ? null : srcCmdRow.UnvisitedColor),
					(srcCmdRow.IsRolloverColorNull() ? null : srcCmdRow.RolloverColor),
					(srcCmdRow.IsNormalNull()       ? null : srcCmdRow.Normal),
					(srcCmdRow.IsNormalColorNull()  ? null : srcCmdRow.NormalColor),
					srcCmdRow.InheritName, 1, false, "");

				// The SyncToc command copies the template but swaps white colors, compared
				// case-insensitively. For example, VisitedColor "white" becomes "Purple", and
				// unvisited and rollover become "Blue" and "Red". Any other color is copied
				// unchanged.
				string toKey = System.IO.Path.Combine(KeyContents, KeyCommands);
				toKey = Path.Combine(toKey, KeySyncToc);
				db.Command.AddCommandRow(toKey, 
					srcCmdRow.Style, srcCmdRow.UseSystem,
					(srcCmdRow.IsVisitedNull()      ? null : srcCmdRow.Visited),
					(srcCmdRow.IsUnvisitedNull()    ? null : srcCmdRow.Unvisited),
					(srcCmdRow.IsRolloverNull()     ? null : srcCmdRow.Rollover),
					imgSyncTOC, imgSyncTOC, imgSyncTOC, SyncTocValue, 
					(srcCmdRow.IsVisitedColorNull() ? null 
						: String.Compare(srcCmdRow.VisitedColor , "White", true) == 0 ? "Purple"
						: srcCmdRow.VisitedColor),
					(srcCmdRow.IsUnvisitedColorNull() ? null 
						: String.Compare(srcCmdRow.UnvisitedColor, "White", true) == 0 ? "Blue"
						: srcCmdRow.UnvisitedColor),
					(srcCmdRow.IsRolloverColorNull() ? null 
						: String.Compare(srcCmdRow.RolloverColor, "White", true) == 0 ? "Red"
						: srcCmdRow.RolloverColor),
					(srcCmdRow.IsNormalNull()       ? null : srcCmdRow.Normal),
					(srcCmdRow.IsNormalColorNull()  ? null : srcCmdRow.NormalColor),
					srcCmdRow.InheritName, 2, false, "");
				// not found message
				string message = Path.Combine(KeySearch, KeyMessage);
				// Three message rows go under Search\Message and one under Navigator\Message. Each
				// row links a key and caption to an .htm file.
				db.Message.AddMessageRow(message, JSDisabled, JSDisabledCaption, JSDisabledValue);
				db.Message.AddMessageRow(message, JavaDisabled, JavaDisabledCaption, JavaDisabledValue);
				db.Message.AddMessageRow(message, BrowserUnSupported, BrowserUnSupportedCaption, BrowserUnSupportedValue);
				message = Path.Combine(KeyNavigator, KeyMessage);
				db.Message.AddMessageRow(message, BrowserNotSupportFrames, BrowserNotSupportFramesCaption, BrowserNotSupportFramesValue);
			}

			// Adds a white lookup background for the index window and an Index strings row whose
			// caption is the localized "Look for".
			if (themeVersion < 5) // lookup background and strings for index window
			{
				db.Background.AddBackgroundRow(Path.Combine(KeyIndex, KeyLookupBackground),
					false, true, ColorTranslator.ToHtml(Color.White), false, null, null, true, false, null);
				Data.StringsRow strRow = db.Strings.NewStringsRow();
				strRow.Name            = Path.Combine(KeyIndex, KeyStrings);
				strRow.InheritName     = true;
				db.Strings.AddStringsRow(strRow);
				db.StringValue.AddStringValueRow(strRow, KeyCaption, LookForValue);
			}

			if (themeVersion < 6) // lookup background for search window
			{
				db.Background.AddBackgroundRow(Path.Combine(KeySearch, KeyLookupBackground),
					false, true, ColorTranslator.ToHtml(Color.White), false, null, null, true, false, null);
			}

			// Inserts the Left position (value 5) at index max(0, count-1), that is, just before
			// the last row. With 5 rows it goes to index 4. Then every background row gets
			// BtnColor copied from Color, and UseBtnColor is set to whether the navigator layout
			// sits on the left.
			if (themeVersion < 9) // insert navigator frame position
			{
				// get needed constants
				int countUpdateToOld = db.FramePosition.Rows.Count;

				InsertSourceRow(Theme.Position.Left, 5, db.FramePosition, 
					Math.Max(0, countUpdateToOld - 1));

				Data.LayoutRow layout = db.Layout.FindByNode(KeyNavigatorLayout);
				bool positionIsLeft = layout != null && layout.Location == (int)FramePosition.Left;

				// insert new columns
				foreach (DataRow bkgRow in db.Background.Rows)
				{
					bkgRow["BtnColor"]    = bkgRow["Color"];
					bkgRow["UseBtnColor"] = positionIsLeft;
				}
			}

			// Adds one TopicTextLayout row holding only the column defaults. The "< 90" block
			// later edits row 0 of this table.
			if (themeVersion < 13) // add text layout editor
			{
				DataRow row = db.TopicTextLayout.NewTopicTextLayoutRow();
				db.TopicTextLayout.Rows.Add(row);
			}

			// Adds the non-ASCII path message and deletes the Java-disabled message file from the
			// theme's Messages folder. Failures while deleting are ignored, so the upgrade
			// continues.
			if (themeVersion < 17) // message for paths with non-ASCII characters
			{
				string message = Path.Combine(KeySearch, KeyMessage);
				db.Message.AddMessageRow(message, PathContainsNonASCIISymbols, PathContainsNonASCIISymbolsCaption, PathContainsNonASCIISymbolsValue);
				try
				{
					string javaMessageFile = Path.Combine(Path.Combine(themeFolder, MessageDir), JavaDisabledValue);
					if (File.Exists(javaMessageFile))
						File.Delete(javaMessageFile);
				}
				catch (IOException) {}
				catch (ArgumentException) {}
				catch (UnauthorizedAccessException) {}
			}

			// The six listed backgrounds drop their own white color when the document background
			// is inherited (see UpgradeUseColorByDocumentBackgroundInheritProperty).
			if (themeVersion < 23) // upgrade backgrounds using the document background
			{
				string[] keysForUpgrade = 
				{
					Path.Combine("Secondary", "Background"),
					Path.Combine("Contents", "Background"),
					Path.Combine("Index", "Background"), 
					Path.Combine("Search", "Background"),
					Path.Combine("Index", "LookupBackground"), 
					Path.Combine("Search", "LookupBackground")
				};
				UpgradeUseColorByDocumentBackgroundInheritProperty(db, keysForUpgrade);
			}

			// Adds normal and hover popup-menu rows built from the current system colors. Masking
			// ToArgb with 0x00FFFFFF drops alpha, and "x6" pads to six hex digits, so the results
			// depend on the machine's color scheme at upgrade time. Both rows take their font from
			// the index keyword command's Visited font, if it has one.
			if (themeVersion < 41) // add fonts for popup menu
			{
				Data.MenuRow popupRowNormal = db.Menu.NewMenuRow();
				popupRowNormal.Node = Path.Combine(KeyPopupMenu, KeyItemNormal);
				popupRowNormal.BgColor = String.Format("#{0:x6}", SystemColors.Menu.ToArgb() & 0x00FFFFFF);
				popupRowNormal.UseBorder = true;
				popupRowNormal.BorderColor = String.Format("#{0:x6}", SystemColors.InactiveCaption.ToArgb() & 0x00FFFFFF);

				// set font for popup menu of index
				string cmdIndexKey = Path.Combine(KeyIndex, KeyKeyword);
				Data.CommandRow cmdIndex = db.Command.FindByNode(cmdIndexKey);
				string fontin = string.Empty;
				if (cmdIndex != null && !cmdIndex.IsVisitedNull())
					fontin = cmdIndex.Visited;
				if (fontin != string.Empty)
					popupRowNormal.Font = fontin;

				popupRowNormal.ForeColor = String.Format("#{0:x6}", SystemColors.MenuText.ToArgb() & 0x00FFFFFF);
				db.Menu.AddMenuRow(popupRowNormal);

				Data.MenuRow popupRowHover = db.Menu.NewMenuRow();
				popupRowHover.Node = Path.Combine(KeyPopupMenu, KeyItemHover);
				popupRowHover.BgColor = String.Format("#{0:x6}", SystemColors.Highlight.ToArgb() & 0x00FFFFFF);
				popupRowHover.UseBorder = true;
				popupRowHover.BorderColor = String.Format("#{0:x6}", SystemColors.InactiveCaption.ToArgb() & 0x00FFFFFF);

				if (fontin != string.Empty)
					popupRowHover.Font = fontin;

				popupRowHover.ForeColor = String.Format("#{0:x6}", SystemColors.HighlightText.ToArgb() & 0x00FFFFFF);
				db.Menu.AddMenuRow(popupRowHover);
			}

			// Round-trips every command font and menu font through the culture-independent
			// converter, so the stored strings take one invariant form regardless of the machine's
			// culture.
			if (themeVersion < 45) // UpgradeHTMLDataBase 1.5
			{
				FontConverter fc = new CultureIndependentFontConverter();
				UpgradeCommandFontNames2Invariant(db.Command, fc);

				foreach (Data.MenuRow row in db.Menu) // normalization fonts
					row.Font = fc.ConvertToInvariantString(fc.ConvertFromInvariantString(row.Font));
			}

			// The search-highlight colors are copied from the popup hover row created by the "<
			// 41" step. The highlight checkbox is shown and starts checked.
			if (themeVersion < 62)
			{
				db.StringValue.AddStringValueRow(db.Strings.FindByName(Path.Combine(KeySearch, KeyStrings)),
												 KeySearchHighlight, SearchHighlightValue);

				Data.HighlightRow row = db.Highlight.NewHighlightRow();
				row.Node = Path.Combine(KeySearch, KeySearchHighlight);
				Data.MenuRow popupRowHover = db.Menu.FindByNode(Path.Combine(KeyPopupMenu, KeyItemHover));
				row.ForeColor = popupRowHover.ForeColor;
				row.BgColor = popupRowHover.BgColor;
				row.ShowHiglightCheckbox = true;
				row.HighlightInitialState = true;

				db.Highlight.AddHighlightRow(row);
			}

			// Adds one row of localized alt texts for the table-of-contents pictures and one row
			// of hotspot titles.
			if (themeVersion < 75)
			{
				Data.AltPictureStringsRow row = db.AltPictureStrings.NewAltPictureStringsRow();

				row.PictAltClosedBookWithoutTopic = AltPictureClosedBookNoTopic;
				row.PictAltOpenBookWithoutTopic = AltPictureOpenBookNoTopic;
				row.PictAltClosedBookWithTopic = AltPictureClosedBookTopic;
				row.PictAltOpenBookWithTopic = AltPictureOpenBookTopic;
				row.PictAltTopic = AltPictureTopic;

				db.AltPictureStrings.AddAltPictureStringsRow(row);

				Data.HotSpotTitlesRow hotRow = db.HotSpotTitles.NewHotSpotTitlesRow();

				hotRow.Jump = HotSpotTitleJump;
				hotRow.Popup = HotSpotTitlePopup;
				hotRow.ExpandingText = HotSpotTitleExpandingText;
				hotRow.DropdownText = HotSpotTitleDropdownText;

				db.HotSpotTitles.AddHotSpotTitlesRow(hotRow);
			}

			// Adds one row of localized accessibility strings for frame titles and the search
			// result count.
			if (themeVersion < 76)
			{
				Data.OtherAccessibilityStringsRow row = db.OtherAccessibilityStrings.NewOtherAccessibilityStringsRow();

				row.StringFoundMany = AccessibilityOtherStringFoundMany;
				row.FrameTopicNavigation = AccessibilityOtherFrameTopicNavigation;
				row.FrameTopTopicNavigation = AccessibilityOtherFrameTopTopicNavigation;
				row.FrameBottomTopicNavigation = AccessibilityOtherFrameBottomTopicNavigation;
				row.FrameNavigationPanes = AccessibilityOtherFrameNavigationPanes;
				row.FrameTopicText = AccessibilityOtherFrameTopicText;
				row.FrameIndexLookupPane = AccessibilityOtherFrameIndexLookupPane;
				row.FrameIndexResultList = AccessibilityOtherFrameIndexResultList;
				row.FrameSearchLookupPane = AccessibilityOtherFrameSearchLookupPane;
				row.FrameSearchResultList = AccessibilityOtherFrameSearchResultList;

				db.OtherAccessibilityStrings.AddOtherAccessibilityStringsRow(row);
			}

			// Rebuilds the navigator into toolbars, button groups and buttons. First the SyncToc
			// command moves from Contents\Commands to Navigator\Commands and is cloned as the
			// hide-navigation command. Then each of the seven navigator commands found gets a push
			// or toggle button style and is remembered by key in htOldCmds, from which the buttons
			// are created later.
			if (themeVersion < 90)
			{
				Hashtable htOldCmds = new Hashtable(6);
				// transfer key, value from sync toc to hide navigation and add ones for search
				string syncTocKey = Path.Combine(Path.Combine(KeyContents, KeyCommands), KeySyncToc);
				Data.CommandRow syncToc = db.Command.FindByNode(syncTocKey);
				string navKey     = Path.Combine(KeyNavigator, KeyCommands);
				if (syncToc != null)
				{
					syncTocKey = Path.Combine(navKey, KeySyncToc);
					syncToc.Node = syncTocKey;
					CreateHideNavigationPanelCommand(syncToc);
				}

				string[] btnPropKeys = {
					KeyPrevious, KeyNext,   KeySyncToc,      KeyContents,     
					KeyIndex,    KeySearch, KeyHideNavigationPanel};
				ButtonStyle[] propStyle	= 
					{ ButtonStyle.PushedButton, ButtonStyle.PushedButton, ButtonStyle.PushedButton, 
					  ButtonStyle.ToggleButton, ButtonStyle.ToggleButton, ButtonStyle.ToggleButton, 
					  ButtonStyle.PushedButton };
				for (int i = 0; i < btnPropKeys.Length; i++)
				{
					syncToc = db.Command.FindByNode(Path.Combine(navKey, btnPropKeys[i]));
					if (syncToc != null)
					{
						htOldCmds.Add(btnPropKeys[i], syncToc);
						syncToc.ButtonStyle = (int)propStyle[i];
					}
				}

				// Everything in this branch, including creation of the Globals row, happens only
				// when both the old navigator layout row and the old navigator background row
				// exist.
				Data.LayoutRow navLayout = db.Layout.FindByNode(KeyNavigatorLayout);
				Data.BackgroundRow navBkg = db.Background.FindByNode(KeyNavigatorBackground);
				// make tool bars' rows, buttonGroups' rows and buttons' rows
				if (navLayout != null && navBkg != null)
				{
					FramePosition framePos = (FramePosition)(navLayout.Location);
					// The main toolbar goes in row 0 for Top, Left and DocumentTop positions, and
					// in row 1 otherwise.
					int tbMainRow = (framePos == FramePosition.Top || framePos == FramePosition.Left
									|| framePos == FramePosition.DocumentTop ? 0 : 1);
					bool posIsLeft = framePos == FramePosition.Left;
					bool posIsDocument = framePos == FramePosition.DocumentTop 
										|| framePos == FramePosition.DocumentBottom;

					bool btnColorForMain = navBkg.UseBtnColor && !posIsDocument;
					// Layout Height is stored as text. "30" gives a button height of "28".
					// Non-numeric text throws FormatException, which escapes UpgradeProperties
					// because this step runs outside its try block.
					int height = int.Parse(navLayout.Height) - 2;
					// The main toolbar inherits the old navigator background. The repeat mode
					// becomes "no-repeat" whenever there is no picture.
					Data.ToolBarRow tbMain = db.ToolBar.AddToolBarRow(KeyMainToolBar, 
						0, tbMainRow, navLayout.Height, height.ToString(), navLayout.Width,
						true, navBkg.Color, (navBkg.IsPictureNull()  ? "" : navBkg.Picture),
						navBkg.BtnColor, navBkg.UsePicture, navBkg.UseColor, navBkg.UseBtnColor,
						navLayout.HighlightUse, navLayout.HighlightColor, navBkg.Inherit,
						Path.Combine(Path.Combine(KeyNavigator, @"MainToolbar"), KeyMainToolBar),
						btnColorForMain, true, (navBkg.IsPictureNull() || navBkg.Picture == "" ? 
						"no-repeat" : navBkg.Repeat), false);

					// The left toolbar receives the navigator's colors, picture and highlight only
					// when the navigator was on the left. Otherwise it gets blank values, disabled
					// flags and Inherit set to true.
					Data.ToolBarRow tbLeft = db.ToolBar.AddToolBarRow(KeyLeftToolBar, 
						0, 0, navLayout.Height, height.ToString(), navLayout.Width,
						btnColorForMain,
						posIsLeft ? navBkg.Color : "", 
						(!posIsLeft || navBkg.IsPictureNull()  ? "" : navBkg.Picture),
						posIsLeft ? navBkg.BtnColor : "", 
						posIsLeft && navBkg.UsePicture, 
						posIsLeft && navBkg.UseColor,
						posIsLeft && navBkg.UseBtnColor,
						posIsLeft && navLayout.HighlightUse, 
						posIsLeft ? navLayout.HighlightColor : "", 
						posIsLeft ? navBkg.Inherit : true,
						Path.Combine(Path.Combine(KeyNavigator, @"LeftToolbar"), KeyLeftToolBar),
						posIsLeft ? btnColorForMain : false, false,
						!posIsLeft || navBkg.IsPictureNull() || navBkg.Picture == "" ? "no-repeat" : navBkg.Repeat, false);

					// The topic toolbar receives the navigator's look only when the navigator was
					// inside the document (DocumentTop or DocumentBottom). Otherwise it gets blank
					// values and Inherit set to true.
					Data.ToolBarRow tbTopic = db.ToolBar.AddToolBarRow(KeyTopicToolBar, 
						0, 0, navLayout.Height, height.ToString(), navLayout.Width,
						true,
						posIsDocument ? navBkg.Color : "", 
						(!posIsDocument || navBkg.IsPictureNull()  ? "" : navBkg.Picture),
						posIsDocument ? navBkg.BtnColor : "", 
						posIsDocument && navBkg.UsePicture, 
						posIsDocument && navBkg.UseColor,
						posIsDocument && navBkg.UseBtnColor,
						posIsDocument && navLayout.HighlightUse, 
						posIsDocument ? navLayout.HighlightColor : "", 
						posIsDocument ? navBkg.Inherit : true,
						Path.Combine(Path.Combine(KeyNavigator, @"TopicToolbar"), KeyTopicToolBar),
						false, false,
						!posIsDocument || navBkg.IsPictureNull() || navBkg.Picture == "" ? "no-repeat" : navBkg.Repeat, false);

					// insert button groups
					// insert groups for navigator tool bars
					Data.ButtonsGroupRow rowTbTabSwitcher      = null;
					Data.ButtonsGroupRow rowTbSwitcherNavLinks = null;
					Data.ButtonsGroupRow rowLeftExRightEx      = null;
					int alignment = (navLayout.Alignment == AlignmentLeft   ? 0 
								  : (navLayout.Alignment == AlignmentCenter ? 1 : 2)); // by ALIGNMENT

					// With a left navigator, the tab switchers stay on the main toolbar, and the
					// navigation links plus the right-hand group go on the left toolbar. Otherwise
					// the right group goes on the left toolbar, and both switcher groups go on the
					// topic toolbar (document position) or the main toolbar.
					if (framePos == FramePosition.Left)
					{// group row for left toolbar
						rowTbTabSwitcher      = db.ButtonsGroup.AddButtonsGroupRow(
								KeyMainTabSwicher, tbMain, 0, alignment, "&nbsp;", false);
						rowTbSwitcherNavLinks = db.ButtonsGroup.AddButtonsGroupRow(
								KeyMainNavigationBar, tbLeft, 0, alignment, "&nbsp;", false);
						rowLeftExRightEx      = db.ButtonsGroup.AddButtonsGroupRow(
								KeyRightBar, tbLeft, 1, 2, "&nbsp;", false);
					}
					else
					{
						rowLeftExRightEx      = db.ButtonsGroup.AddButtonsGroupRow(
							KeyRightBar, tbLeft, 0, 2, "&nbsp;", 
							false);
						Data.ToolBarRow tbForSwitchers = null;
						if (posIsDocument)
							tbForSwitchers = tbTopic;
						else
							tbForSwitchers = tbMain;
						
						rowTbTabSwitcher      = db.ButtonsGroup.AddButtonsGroupRow(
							KeyMainTabSwicher, tbForSwitchers, 0, alignment, "&nbsp;", !btnColorForMain && !posIsDocument);
						rowTbSwitcherNavLinks = db.ButtonsGroup.AddButtonsGroupRow(
							KeyMainNavigationBar, tbForSwitchers, 1, alignment, "&nbsp;", !btnColorForMain && !posIsDocument);
					}
					
					// insert buttons for button groups
					db.Button.AddButtonRow((Data.CommandRow) htOldCmds[btnPropKeys[0]], rowTbSwitcherNavLinks, 0);
					db.Button.AddButtonRow((Data.CommandRow) htOldCmds[btnPropKeys[1]], rowTbSwitcherNavLinks, 1);
					db.Button.AddButtonRow((Data.CommandRow) htOldCmds[btnPropKeys[6]], rowLeftExRightEx, 0);
					db.Button.AddButtonRow((Data.CommandRow) htOldCmds[btnPropKeys[3]], rowTbTabSwitcher, 0);
					db.Button.AddButtonRow((Data.CommandRow) htOldCmds[btnPropKeys[4]], rowTbTabSwitcher, 1);
					db.Button.AddButtonRow((Data.CommandRow) htOldCmds[btnPropKeys[5]], rowTbTabSwitcher, 2);
					
					if (db.TopicTextLayout.Rows.Count > 0)
					{// TopicTextLayout row always must be before this code
						// Copies the scrolling and title settings from the old navigator layout
						// into the first topic layout row.
						Data.TopicTextLayoutRow topicLayout = (Data.TopicTextLayoutRow) db.TopicTextLayout.Rows[0];
						topicLayout.Nonscrolling = navLayout.Nonscrolling;
						topicLayout.IncludeTitle = navLayout.IncludeTitle;
						// position of navigator: if the folder is .DotNet then the position is Left
						topicLayout.Position = (String.Compare(Path.GetFileName(themeFolder), DotNetTheme, true) != 0 ? 0 : 1);
					}

					// delete data that was inserted old place
					navLayout.Delete();
					navBkg.Delete();

					// remove included file rows (we do not use this file)
					DataRow[] rowIncFile = db.IncludeFile.Select(
						String.Format("Node LIKE '{0}\\*' AND File <> ''", KeyNavigator));
					foreach (DataRow row in rowIncFile)
						row.Delete();
					// Any topic layout row without a position is set to TopLeft.
					for (int i = 0; i < db.TopicTextLayout.Count; i++)
					{
						if (db.TopicTextLayout[i].IsPositionNull())
							db.TopicTextLayout[i].Position = (int)TopicLayoutPosition.TopLeft;
					}

					// reset actions of all commands
					for (int i = 0; i < db.Command.Count; i++)
					{
						db.Command[i].Action = "";
						db.Command[i].Custom = false;
					}

					// favorites, e-mail and print commands
					string indexKey        = Path.Combine(Path.Combine(KeyNavigator, KeyCommands), KeyIndex);
					string favoritesKey    = Path.Combine(Path.Combine(KeyNavigator, KeyCommands), KeyFavorites);
					string favAddKey       = Path.Combine(Path.Combine(KeyNavigator, KeyCommands), KeyFavoritesAdd);
					Data.CommandRow indexCmd = db.Command.FindByNode(indexKey);

					// Favorites and Add to Favorites are cloned from the navigator Index command,
					// then switched to text style with no normal or open picture. Add to Favorites
					// also gets button style 2.
					Data.CommandRow favorites  = CreateCommandAsSample(indexCmd, favoritesKey);
					favorites.Name             = FavoritesValue;
					favorites.Style            = (int)CommandStyle.Text;
					favorites.NormalPicture    = String.Empty;
					favorites.OpenPicture      = String.Empty;

					Data.CommandRow favoritesAdd = CreateCommandAsSample(indexCmd, favAddKey);
					favoritesAdd.Name            = FavoriteAddValue;
					favoritesAdd.Style           = (int)CommandStyle.Text;
					favoritesAdd.NormalPicture   = String.Empty;
					favoritesAdd.OpenPicture     = String.Empty;
					favoritesAdd.ButtonStyle     = 2;

					string emailKey = Path.Combine(Path.Combine(KeyNavigator, KeyCommands), KeyEmail);
					string printKey = Path.Combine(Path.Combine(KeyNavigator, KeyCommands), KeyPrint);
					// Email and Print are cloned from Add to Favorites, so they inherit its text
					// style and button style 2. Outside the document, they also get named HTML
					// colors: Purple visited, Red rollover, Blue unvisited.
					Data.CommandRow email = CreateCommandAsSample(favoritesAdd, emailKey);
					email.Name = EmailValue;
					Data.CommandRow print = CreateCommandAsSample(favoritesAdd, printKey);
					print.Name = PrintValue;
					if (!posIsDocument)
					{
						email.VisitedColor   = print.VisitedColor   = ColorTranslator.ToHtml(Color.Purple);
						email.RolloverColor  = print.RolloverColor  = ColorTranslator.ToHtml(Color.Red);
						email.UnvisitedColor = print.UnvisitedColor = ColorTranslator.ToHtml(Color.Blue);
					}

					// The action group on the topic toolbar gets slot 2 when the navigator was
					// inside the document, and slot 0 otherwise. Its alignment stays centered (1)
					// only when the navigator was centered; every other case becomes 2.
					Data.ButtonsGroupRow rowActions = db.ButtonsGroup.AddButtonsGroupRow(
						ActionGroupName, tbTopic, posIsDocument ? 2 : 0, alignment == 1 ? 1 : 2, "&nbsp;", false);
					db.Button.AddButtonRow(print, rowActions, 0);
					db.Button.AddButtonRow(email, rowActions, 1);

					// favorites window
					Data.CommandRow topicCmd = db.Command.FindByNode(Path.Combine(KeyContents, KeyTopic));
					// The favorites list item copies the contents topic command, like the search
					// result item in the "< 1" step.
					db.Command.AddCommandRow(
						Path.Combine(KeyFavorites, KeyFavoritesItem),
						topicCmd.Style, topicCmd.UseSystem,
						(topicCmd.IsVisitedNull()      ? null : topicCmd.Visited),
						(topicCmd.IsUnvisitedNull()    ? null : topicCmd.Unvisited),
						(topicCmd.IsRolloverNull()     ? null : topicCmd.Rollover),
						(topicCmd.IsOpenPictureNull()  ? null : topicCmd.OpenPicture),
						(topicCmd.IsClosePictureNull() ? null : topicCmd.ClosePicture),
						(topicCmd.IsNormalPictureNull()? null : topicCmd.NormalPicture),
						FavoritesItem,
						(topicCmd.IsVisitedColorNull() ? null : topicCmd.VisitedColor),
						(topicCmd.IsUnvisitedColorNull() ? null : topicCmd.UnvisitedColor),
						(topicCmd.IsRolloverColorNull() ? null : topicCmd.RolloverColor),
						(topicCmd.IsNormalNull()       ? null : topicCmd.Normal),
						(topicCmd.IsNormalColorNull()  ? null : topicCmd.NormalColor),
						topicCmd.InheritName, 1, false, "");

					// Creates the Favorites window with a background copied from the index
					// background, plus strings for its caption and delete label.
					db.Windows.AddWindowsRow(KeyFavorites, KeyFavorites);
					Data.BackgroundRow indexBkg = db.Background.FindByNode(Path.Combine(KeyIndex, KeyBackground));
					db.Background.AddBackgroundRow(
						Path.Combine(KeyFavorites, KeyBackground),
						indexBkg.Inherit,
						indexBkg.UseColor,
						(indexBkg.IsColorNull()    ? null : indexBkg.Color),
						indexBkg.UsePicture,
						(indexBkg.IsPictureNull()  ? null : indexBkg.Picture),
						(indexBkg.IsRepeatNull()   ? null : indexBkg.Repeat),
						indexBkg.OnlyBody,
						indexBkg.UseBtnColor,
						(indexBkg.IsBtnColorNull() ? null : indexBkg.BtnColor));

					Data.StringsRow favStrings = db.Strings.NewStringsRow();
					favStrings.Name            = Path.Combine(KeyFavorites, KeyStrings);
					favStrings.InheritName     = true;
					db.Strings.AddStringsRow(favStrings);
					db.StringValue.AddStringValueRow(favStrings, KeyCaption, FavoritesValue);
					db.StringValue.AddStringValueRow(favStrings, KeyFavoritesDelete, FavoritesDeleteValue);

					// Adds the Globals row with "White", false, the e-mail subject template, and
					// zero border and topic margins.
					db.Globals.AddGlobalsRow("White", false, EMailSubjectValue, 0L, 0L);
				}
			}

			if (themeVersion < 91) // margins must not be empty
			{
				// Globals[0] must exist here. The "< 90" branch creates it only when the old
				// navigator rows were present.
				Data.GlobalsRow globals = db.Globals[0];
				if (globals.IsBorderMarginNull())
					globals.BorderMargin = 0L;
				if (globals.IsTopicMarginNull())
					globals.TopicMargin = 0L;
			}

			if (themeVersion < 93)
				db.Globals[0].EMailSubject = EMailSubjectValue;
			
			if (themeVersion < 98)// doc.to.help.link won't use href (to avoid double clicking)
			{
				// Replaces the logo command's action with script that opens a new window, so the
				// link no longer uses an href.
				Data.CommandRow logoRow = db.Command.FindByNode(Path.Combine(Path.Combine(KeyNavigator, KeyCommands), KeyLogo));
				if (logoRow != null)
				{
					logoRow.Action = @"javascript:{var wnd = window.open('http://www.product-home.example', '_blank');}";
				}
			}

			if (themeVersion < 99)// doc.to.help.link updated
			{
				Data.CommandRow logoRow = db.Command.FindByNode(Path.Combine(Path.Combine(KeyNavigator, KeyCommands), KeyLogo));
				if (logoRow != null)
				{
					// The name uses &nbsp; and &#8209; (non-breaking hyphen) so the logo caption
					// does not wrap.
					logoRow.Name = @"Powered&nbsp;by&nbsp;Doc&#8209;To&#8209;Help";
				}
			}

			// Moves picture paths to the new buttons-and-icons folder, then gives blank, unused
			// toolbar colors the value "window".
			if (themeVersion < 111)// Paths changed for HHC
			{
				ChangeButtonsAndIconsPath(db);
				SetNonUsedWhiteColor(db);
			}

			// Only stored versions 91 to 115 run this. Themes at 90 or below received the right
			// names in the "< 90" step itself. It renames Favorites if it carries the
			// add-to-favorites label, and renames Add to Favorites if it carries the index
			// command's name.
			if (themeVersion < 116 && themeVersion > 90)// _Favorites Item and Favorites and Add to Favorites point to Index.Index
			{
				string indexCmdKey     = Path.Combine(Path.Combine(KeyNavigator, KeyCommands), KeyIndex);
				string favoritesKey    = Path.Combine(Path.Combine(KeyNavigator, KeyCommands), KeyFavorites);
				string favAddKey       = Path.Combine(Path.Combine(KeyNavigator, KeyCommands), KeyFavoritesAdd);

				Data.CommandRow indexCmd    = db.Command.FindByNode(indexCmdKey);
				Data.CommandRow favorites   = db.Command.FindByNode(favoritesKey);
				if (favorites.Name == FavoriteAddValue)
					favorites.Name = FavoritesValue;
				Data.CommandRow favoritesAdd= db.Command.FindByNode(favAddKey);
				if (favoritesAdd.Name == indexCmd.Name)
					favoritesAdd.Name = FavoriteAddValue;
			}

			if (themeVersion < 120)
			{
				// add UseGradientBackground and BackgroundRepeat properties to all tool bars
				for (int row = 0; row < db.ToolBar.Count; row++)
				{
					// Only toolbars missing one of the two values are touched. Gradient becomes
					// true for the modern-gradient appearance with a picture. Example: a toolbar
					// with a picture and a non-gradient appearance, whose gradient value is null
					// but whose repeat is set, gets gradient false, and its repeat is overwritten
					// with "no-repeat".
					if (db.ToolBar[row].IsUseGradientBackgroundNull() || db.ToolBar[row].IsBackgroundRepeatNull())
					{
						db.ToolBar[row].UseGradientBackground = (db.ToolBar[row].Appearance == ToolBarConstants.AppearanceModernGradient 
															&& db.ToolBar[row].UseBackgroundPicture);
						if (db.ToolBar[row].UseBackgroundPicture && 
							(db.ToolBar[row].UseGradientBackground || db.ToolBar[row].IsBackgroundRepeatNull()))
							db.ToolBar[row].BackgroundRepeat = "repeat-x";
						else
							db.ToolBar[row].BackgroundRepeat = "no-repeat";
					}
				}
			}

			if (themeVersion < 121) // add breadcrumbs to theme database
				AddBreadcrumbs(db);

			if (themeVersion < 135) // update logo caption and item pictures
			{
				// Sets the logo caption to "Powered by …" with plain hyphens, replacing the
				// non-breaking hyphens written by the "< 99" step. It also clears the pictures of
				// the favorites and search result items.
				Data.CommandRow navLogo = db.Command.FindByNode(
					Path.Combine(Path.Combine(KeyNavigator, KeyCommands), KeyLogo));
				if (navLogo != null)
				{
                    navLogo.Name = "Powered&nbsp;by&nbsp;Doc-To-Help";
				}

				Data.CommandRow favItem = db.Command.FindByNode(
					Path.Combine(KeyFavorites, KeyFavoritesItem));
				if (favItem != null)
				{
					favItem.OpenPicture = null;
					favItem.ClosePicture = null;
					favItem.NormalPicture = null;
				}

				Data.CommandRow searchItem = db.Command.FindByNode(Path.Combine(KeySearch, KeyResultItem));
				if (searchItem != null)
				{
					searchItem.OpenPicture = null;
					searchItem.ClosePicture = null;
					searchItem.NormalPicture = null;
				}
			}
		}

        /// <summary>
        /// Parses each command's Visited, Unvisited and Rollover font strings and writes them back,
        /// so every string takes the converter's invariant form.
        /// </summary>
        private static void UpgradeCommandFontNames2Invariant(Data.CommandDataTable command, FontConverter fc)
        {
            foreach (Data.CommandRow cmd in command) // normalization fonts
            {
                cmd.Visited = fc.ConvertToInvariantString(fc.ConvertFromInvariantString(cmd.Visited));
                cmd.Unvisited = fc.ConvertToInvariantString(fc.ConvertFromInvariantString(cmd.Unvisited));
                cmd.Rollover = fc.ConvertToInvariantString(fc.ConvertFromInvariantString(cmd.Rollover));
            }
        }

		/// <summary>
		/// Acts only when the document background is inherited. For each listed node that uses its
		/// own color, a color of exactly "#ffffff" or "white" (any case) switches UseColor off so
		/// the document background shows through. Other spellings, such as "#fff", are left as they
		/// are.
		/// </summary>
		private static void UpgradeUseColorByDocumentBackgroundInheritProperty
			(Data db, params string[] KeysForBackgroundUpdate)
		{
			Data.BackgroundRow doc = db.Background.FindByNode(KeyDocumentBackground);
			if (doc.Inherit) // used if inheritive "Document background"
			{
				for (int i = 0; i < KeysForBackgroundUpdate.Length; i++)
				{
					doc = db.Background.FindByNode(KeysForBackgroundUpdate[i]);
					if (doc != null && doc.UseColor)
					{
						if (String.Compare(doc.Color, "#ffffff", true) == 0 || 
							String.Compare(doc.Color, "white", true) == 0)
						{// white color: use Document background instead
							doc.UseColor = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// HTML Help keeps its own version numbering, so these thresholds are unrelated to those in
		/// the HTML method.
		/// </summary>
		private static void UpgradeHTMLHelpDataBase(Data db, string themeFolder, int themeVersion)
		{
			if (themeVersion < 6) // upgrade background (need properties by Navigator\Background)
			{
				foreach (DataRow bkgRow in db.Background.Rows)
				{
					bkgRow["BtnColor"]    = bkgRow["Color"];
					bkgRow["UseBtnColor"] = false;
				}
			}

			if (themeVersion < 10) // add text layout editor
			{
				DataRow row = db.TopicTextLayout.NewTopicTextLayoutRow();
				db.TopicTextLayout.Rows.Add(row);
			}

			if (themeVersion < 13) // set use color for FALSE when Document background is defined and because of this used inheritance
			{
				UpgradeUseColorByDocumentBackgroundInheritProperty(db,
					Path.Combine("Secondary", "Background"));
			}

			if (themeVersion < 15) // remove file includes from html help theme
			{
				// The include-file rows are removed only when exactly one row exists. With none,
				// or more than one, the table is left unchanged.
				if (db.IncludeFile.Rows.Count == 1)
					db.IncludeFile.Rows.RemoveAt(0);
			}

			#region update v.1.5
			if (themeVersion < 20) // check all fonts in commands and if font name not recognized makes them empty
			{
				// change font names to culture invariatnt
				FontConverter fc = new CultureIndependentFontConverter();
                UpgradeCommandFontNames2Invariant(db.Command, fc);
			}
			#endregion update v.1.5

			if (themeVersion < 22)
			{
				ChangeButtonsAndIconsPath(db);
			}

			if (themeVersion < 25) // add breadcrumbs to theme database
				AddBreadcrumbs(db);
		}

		/// <summary>
		/// The Java Help steps use the same operations as the HTML Help steps with their own
		/// thresholds. Breadcrumbs are added below version 20.
		/// </summary>
		private static void UpgradeJavaHelpDataBase(Data db, string themeFolder, int themeVersion)
		{
			if (themeVersion < 6) // upgrade background (need properties by Navigator\Background)
			{
				foreach (DataRow bkgRow in db.Background.Rows)
				{
					bkgRow["BtnColor"]    = bkgRow["Color"];
					bkgRow["UseBtnColor"] = false;
				}
			}

			if (themeVersion < 9) // add text layout editor
			{
				DataRow row = db.TopicTextLayout.NewTopicTextLayoutRow();
				db.TopicTextLayout.Rows.Add(row);
			}

			if (themeVersion < 12) // set use color for FALSE when Document background is defined and because of this used inheritance
			{
				UpgradeUseColorByDocumentBackgroundInheritProperty(db,
					Path.Combine("Secondary", "Background"));
			}

			#region update v.1.5
			if (themeVersion < 16) // check all fonts in commands and if font name not recognized makes them empty
			{
				// change font names to culture invariatnt
				FontConverter fc = new CultureIndependentFontConverter();
                UpgradeCommandFontNames2Invariant(db.Command, fc);
			}

			if (themeVersion < 17)
			{
				ChangeButtonsAndIconsPath(db);
			}

            if (themeVersion < 20) // add breadcrumbs to theme database
                AddBreadcrumbs(db);
            #endregion update v.1.5
        }

		/// <summary>
		/// The same sequence for the MS Help 2 platform: background button colors, topic layout
		/// row, white-background fix, font normalization, picture paths and breadcrumbs.
		/// </summary>
		private static void UpgradeMSHelp2DataBase(Data db, string themeFolder, int themeVersion)
		{
			if (themeVersion < 6) // upgrade background (need properties by Navigator\Background)
			{
				foreach (DataRow bkgRow in db.Background.Rows)
				{
					bkgRow["BtnColor"]    = bkgRow["Color"];
					bkgRow["UseBtnColor"] = false;
				}
			}

			if (themeVersion < 10) // add text layout editor
			{
				DataRow row = db.TopicTextLayout.NewTopicTextLayoutRow();
				db.TopicTextLayout.Rows.Add(row);
			}

			if (themeVersion < 13) // set use color for FALSE when Document background is defined and because of this used inheritance
			{
				UpgradeUseColorByDocumentBackgroundInheritProperty(db,
					Path.Combine("Secondary", "Background"));
			}

			#region update v.1.5
			if (themeVersion < 19) // check all fonts in commands and if font name not recognized makes them empty
			{
				// change font names to culture invariatnt
				FontConverter fc = new CultureIndependentFontConverter();
                UpgradeCommandFontNames2Invariant(db.Command, fc);
			}
			#endregion update v.1.5

			if (themeVersion < 21) // upgrade paths for buttons and icons
			{
				ChangeButtonsAndIconsPath(db);
			}

            if (themeVersion < 24) // add breadcrumbs to theme database
                AddBreadcrumbs(db);
        }

		/// <summary>
		/// This platform has a single step, which adds the popup-menu rows and then normalizes the
		/// command fonts and menu fonts.
		/// </summary>
		private static void UpgradeHelp3DataBase(Data db, string themeFolder, int themeVersion)
		{
			#region update v.1.6
			if (themeVersion < 4) // add fonts for popup menu
			{
				Data.MenuRow popupRowNormal = db.Menu.NewMenuRow();
				popupRowNormal.Node = Path.Combine(KeyPopupMenu, KeyItemNormal);
				popupRowNormal.BgColor = String.Format("#{0:x6}", SystemColors.Menu.ToArgb() & 0x00FFFFFF);
				popupRowNormal.UseBorder = true;
				popupRowNormal.BorderColor = String.Format("#{0:x6}", SystemColors.InactiveCaption.ToArgb() & 0x00FFFFFF);

				// set font for popup menu of index
				string cmdIndexKey = Path.Combine(KeyIndex, KeyKeyword);
				Data.CommandRow cmdIndex = db.Command.FindByNode(cmdIndexKey);
				string fontin = string.Empty;
				if (cmdIndex != null && !cmdIndex.IsVisitedNull())
					fontin = cmdIndex.Visited;
				if (fontin != string.Empty)
					popupRowNormal.Font = fontin;

				popupRowNormal.ForeColor = String.Format("#{0:x6}", SystemColors.MenuText.ToArgb() & 0x00FFFFFF);
				db.Menu.AddMenuRow(popupRowNormal);

				Data.MenuRow popupRowHover = db.Menu.NewMenuRow();
				popupRowHover.Node = Path.Combine(KeyPopupMenu, KeyItemHover);
				popupRowHover.BgColor = String.Format("#{0:x6}", SystemColors.Highlight.ToArgb() & 0x00FFFFFF);
				popupRowHover.UseBorder = true;
				popupRowHover.BorderColor = String.Format("#{0:x6}", SystemColors.InactiveCaption.ToArgb() & 0x00FFFFFF);

				if (fontin != string.Empty)
					popupRowHover.Font = fontin;

				popupRowHover.ForeColor = String.Format("#{0:x6}", SystemColors.HighlightText.ToArgb() & 0x00FFFFFF);
				db.Menu.AddMenuRow(popupRowHover);

                FontConverter fc = new CultureIndependentFontConverter(); // normalization fonts
                UpgradeCommandFontNames2Invariant(db.Command, fc);

				foreach (Data.MenuRow row in db.Menu)
					row.Font = fc.ConvertToInvariantString(fc.ConvertFromInvariantString(row.Font));
			}
			#endregion update v.1.6

		}

		/// <summary>
		/// The table is filled only when it is empty, so existing rows are kept and a second run
		/// adds no duplicates.
		/// </summary>
		private static void UpdateCustomize(DataTable position)
		{
			if (position.Rows.Count == 0)
				FillIncludeFilePositionTable(position);
		}

		/// <summary>
		/// Adds the None position (value 0) when no row has value 0, so every Java Help theme
		/// offers that choice.
		/// </summary>
		private static void UpgradeFramePosition(Data.FramePositionDataTable table)
		{
			// update position list
			DataRow[] rows = table.Select(String.Format("value = {0}", 0));
			if (rows.Length == 0)
				AddSourceRow(Position.None, 0, table);
		}

		/// <summary>
		/// When the external navigator file is absent, Node is assigned its own value inside an
		/// edit so the row counts as modified. UpgradeProperties then sees HasChanges as true,
		/// rewrites the version and returns true.
		/// </summary>
		private static void UpgradeNavigator(Data.LayoutDataTable tblLayout, string themeFolder)
		{
			string file = Path.Combine(themeFolder, d2hExternalThemeNav);
			if (!File.Exists(file))
			{
				Data.LayoutRow LayNavRow = tblLayout.FindByNode(KeyNavigatorLayout);
				if (LayNavRow == null)
					return;
				LayNavRow.BeginEdit();
				LayNavRow.Node = LayNavRow.Node; // update modified when editing
				LayNavRow.EndEdit();
			}
		}

		/// <summary>
		/// Only the first Navigator\Background row gets Inherit switched off, plus OnlyBody
		/// switched on for Java Help. For Java Help, every row's Color is also converted from a
		/// name to #rrggbb.
		/// </summary>
		private static void UpgradeBackground(Data.BackgroundDataTable table, PlatformConstants platform)
		{
			bool firstNavigator = true; // navigator background must be first if wasn't upgraded than .Inherit = true
			foreach (Data.BackgroundRow bkgRow in table.Rows)
			{
				if (firstNavigator && bkgRow.Node == KeyNavigatorBackground)
				{
					firstNavigator = false;
					if (bkgRow.Inherit)
						bkgRow.Inherit = false;
					if (platform == PlatformConstants.d2hPlatformJavaHelp && !bkgRow.OnlyBody)
						bkgRow.OnlyBody = true;
				}
				if (platform == PlatformConstants.d2hPlatformJavaHelp)
					UpgradeColorName2RGB(bkgRow, "Color");
			}
		}
		
		/// <summary>
		/// Processes only the first navigator layout row. A hidden navigator (None) loses its
		/// title, scrolling is forced on, and the highlight color is converted to hex.
		/// </summary>
		private static void UpgradeLayout(Data.LayoutDataTable table)
		{
			// HTML Help changes for Navigator
			foreach(Data.LayoutRow row in table.Rows)
			{
				if (row.Node == KeyNavigatorLayout)
				{
					if (row.Location == (int)FramePosition.None && row.IncludeTitle)
						row.IncludeTitle = false;
					if (row.Nonscrolling)
						row.Nonscrolling = false;

					UpgradeColorName2RGB(row, "HighlightColor");
					break;
				}
			}
		}

		private static void UpgradeColorName2RGB(DataRow row, string strColorColumn)
		{	// convert color name like "CornflowerBlue" , "blue" => "#6495ED", "#0000FF"
			string strColor = row[strColorColumn] as string;
            // Null, empty and already-hex values are left untouched, so running the conversion
            // twice changes nothing.
            if (strColor == null || strColor.Length == 0 || strColor[0] == '#')
				return;
            
			System.Drawing.Color color = ColorTranslator.FromHtml(strColor);
			if (color.IsEmpty)
				return;
			// The mask keeps only the RGB bytes and drops alpha.
			int clr = color.ToArgb() & 0x00FFFFFF;
			// Formats with "x6", so leading zeros are kept. For example, blue
			// (0x0000FF) becomes "#0000ff" and black becomes "#000000".
			strColor = String.Format("#{0:x6}", clr);
			row[strColorColumn] = strColor;
		}

		/// <summary>
		/// Rewrites the normal, open and close picture paths of every command that start with the
		/// old folder name. For example, "Buttons And Icons\next.gif" becomes the current
		/// buttons-and-icons folder followed by "\next.gif". A column changes only when the helper
		/// returns true.
		/// </summary>
		private static void ChangeButtonsAndIconsPath(Data db)
		{
			Data.CommandDataTable tblCmd = db.Command;
			string result;
			foreach (Data.CommandRow row in tblCmd)
			{
				result = null;
				if (!row.IsNormalPictureNull() && ChangeButtonsAndIconsPath(row.NormalPicture, ref result))
					row.NormalPicture = result;
				if (!row.IsOpenPictureNull() && ChangeButtonsAndIconsPath(row.OpenPicture, ref result))
					row.OpenPicture = result;
				if (!row.IsClosePictureNull() && ChangeButtonsAndIconsPath(row.ClosePicture, ref result))
					row.ClosePicture = result;
			}
		}
		
		private static bool ChangeButtonsAndIconsPath(string path, ref string pathOut)
		{
			if (path == null)
				return false;
			// 17 is the length of "Buttons And Icons". The prefix comparison ignores case.
			if (path.Length >= 17 && String.Compare(path.Substring(0, 17), "Buttons And Icons", true) == 0)
			{
				pathOut = C1.D2HGlobals.Folders.ButtonsAndIcons + path.Substring(17);
				return true;
			}
			return false;
		}

		/// <summary>
		/// For each toolbar color whose Use flag is false and whose value is missing or empty,
		/// stores "window". Colors that are in use, or that already hold a value, are unchanged.
		/// </summary>
		private static void SetNonUsedWhiteColor(Data db)
		{
			Data.ToolBarDataTable tblToolBar = db.ToolBar;
			foreach (Data.ToolBarRow row in tblToolBar)
			{
				if (!row.IsUseBackgroundColorNull() && !row.UseBackgroundColor)
				{
					if (row.IsBackgroundColorNull() || row.BackgroundColor == null || row.BackgroundColor == "")
						row.BackgroundColor = "window";
				}
				if (!row.IsUseSelectedButtonColorNull() && !row.UseSelectedButtonColor && (row.IsSelectedButtonColorNull()
					|| row.SelectedButtonColor == null || row.SelectedButtonColor == ""))
					row.SelectedButtonColor = "window";
				if (!row.IsUseHoverColorNull() && !row.UseHoverColor && (row.IsHoverColorNull()
					|| row.HoverColor == null || row.HoverColor == ""))
					row.HoverColor = "window";
			}

		}

		/// <summary>
		/// Always adds exactly one breadcrumbs row. Styles and colors are copied from the contents
		/// topic command only when it exists and does not use system settings; otherwise the row
		/// keeps the column defaults. Labels and separators reuse the contents-only style and the
		/// normal color.
		/// </summary>
		private static void AddBreadcrumbs(Data db)
		{
			string _contentsTopicKey = Path.Combine(KeyContents, KeyTopic);
			Data.CommandRow _contentsTopicRow = db.Command.FindByNode(_contentsTopicKey);
			Data.BreadcrumbsRow bcRow = db.Breadcrumbs.NewBreadcrumbsRow();
			if (_contentsTopicRow != null && !_contentsTopicRow.UseSystem)
			{
				bcRow.ContentsOnlyStyle         = GetBreadcrumbsStyle(_contentsTopicRow.Normal);
				bcRow.SelectedStyle             = GetBreadcrumbsStyle(_contentsTopicRow.Visited);
				bcRow.NormalStyle               = GetBreadcrumbsStyle(_contentsTopicRow.Unvisited);
				bcRow.HoverStyle                = GetBreadcrumbsStyle(_contentsTopicRow.Rollover);

				bcRow.LabelStyle                = bcRow.ContentsOnlyStyle;
				bcRow.LinkSeparatorStyle        = bcRow.ContentsOnlyStyle;

				bcRow.ContentsOnlyColor         = _contentsTopicRow.NormalColor;
				bcRow.SelectedColor             = _contentsTopicRow.VisitedColor;
				bcRow.NormalColor               = _contentsTopicRow.UnvisitedColor;
				bcRow.HoverColor                = _contentsTopicRow.RolloverColor;

				bcRow.LabelColor                = _contentsTopicRow.NormalColor;
				bcRow.LinkSeparatorColor        = _contentsTopicRow.NormalColor;
			}
			
			db.Breadcrumbs.AddBreadcrumbsRow(bcRow);
		}

		private static string GetBreadcrumbsStyle(string style)
		{
			FontConverter fc                       = new CultureIndependentFontConverter();
			Font sampleFont                        = (Font)fc.ConvertFromInvariantString(style);
			// Caps the size at 8. "Arial, 12pt" becomes an 8-size font and "Arial, 6pt" stays at
			// 6. The test uses SizeInPoints, but the new font keeps the original Unit.
			float size                             = (sampleFont.SizeInPoints > 8 ? 8 : sampleFont.Size);
			Font convertedFont		               = null;

			// If the full constructor throws, for example because the family lacks the requested
			// style, the two-argument constructor gives a regular font measured in points.
			try {convertedFont = new Font(sampleFont.FontFamily, size, sampleFont.Style, 
				sampleFont.Unit, sampleFont.GdiCharSet, sampleFont.GdiVerticalFont);}
			catch {convertedFont = new Font(sampleFont.FontFamily, size);}

			return fc.ConvertToInvariantString(convertedFont);
		}

		public static bool IsPredefined(string themeFolder)
		{
			return IsPredefined(themeFolder, true);
		}

		/// <summary>
		/// Reads the Predefined flag from the first Internal row. With mustExists true, a missing
		/// properties file raises ArgumentException from LoadProperties; with false, the method
		/// returns false instead.
		/// </summary>
		public static bool IsPredefined(string themeFolder, bool mustExists)
		{
			if (!mustExists && GetPropertiesFile(themeFolder) == null)
				return false;
			Data themeProperties = GetProperties(themeFolder);
			return themeProperties.Internal[0].Predefined;
		}

		/// <summary>
		/// Clears the Predefined flag and writes the file immediately. Folders without
		/// properties.xml are skipped.
		/// </summary>
		public static void ResetPredefined(string themeFolder)
		{
			if (GetPropertiesFile(themeFolder) == null)
				return;
			Data themeProperties  = GetProperties(themeFolder);
			// Additional properties
			themeProperties.Internal[0].Predefined = false;

			themeProperties.AcceptChanges();
			themeProperties.WriteXml(GetPropertiesFile(themeFolder));
		}

		public bool FrameInDocument(string window)
		{
			return !IsNonDocumentFrame(window);
		}

		/// <summary>
		/// Looks up the window's layout location in the loaded data and classifies it with the
		/// static overload.
		/// </summary>
		public bool IsNonDocumentFrame(string window)
		{
			return Theme.IsNonDocumentFrame(GetPosition(window));
		}

		public static bool FrameInDocument(FramePosition position)
		{
			return !IsNonDocumentFrame(position);
		}

		/// <summary>
		/// True for Top, Left and Bottom (separate frames) and for None. False for the in-document
		/// positions and any other value.
		/// </summary>
		public static bool IsNonDocumentFrame(FramePosition position)
		{
			if (IsSeparateFrame(position))
				return true;
			if (position == FramePosition.None) // navigation
				return true;
			return false;
		}

		public static bool IsSeparateFrame(FramePosition position)
		{
			if (position == FramePosition.Top || position == FramePosition.Left)
				return true;
			if (position == FramePosition.Bottom)
				return true;
			return false;
		}

		/// <summary>
		/// Builds the key "&lt;window&gt;\Layout", for example "Navigator\Layout". Without a
		/// matching row the result is DocumentTop, which FrameInDocument treats as inside the
		/// document.
		/// </summary>
		public FramePosition GetPosition(string window)
		{
			string layout = Path.Combine(window, @"Layout");
			Data.LayoutRow layoutRow = _data.Layout.FindByNode(layout);
			if (layoutRow != null)
				return (FramePosition)layoutRow.Location;
			return FramePosition.DocumentTop;
		}

		public static void ShowError(Exception e)
		{
			MessageBox.Show(e.Message, Theme.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		#region Static Methods
		/// <summary>
		/// Each call creates a new ResourceManager. The constructor stores one in _resources.
		/// </summary>
		public static ResourceManager GetResources()
		{
			return new ResourceManager("C1.D2H.Gui.Themes.ThemeEditor", Assembly.GetExecutingAssembly());
		}
		#endregion

		/// <summary>
		/// Creates an empty Data set. The folder must lie under the registry-based themes root in a
		/// known platform subfolder, otherwise Initialize throws.
		/// </summary>
		public Theme(string folder)
		{
            Initialize(folder, new Data());
		}

		/// <summary>
		/// Stores the caller's Data instance itself, so LoadData and FillData fill the caller's
		/// object.
		/// </summary>
		public Theme(string folder, Data data)
		{
            Initialize(folder, data);
		}

		/// <summary>
		/// The order matters: GetPlatform needs _rootFolder, and GetPlatformFolder needs _platform.
		/// Paths are only built; no data is loaded and the properties file is not required to exist
		/// yet.
		/// </summary>
		private void Initialize(string folder, Data data)
		{
			_data = data;
			_folder = folder;
			_resources = GetResources();
			_rootFolder = GetRootFolder();
			_platform = GetPlatform(_folder, _rootFolder);
			_platformFolder = GetPlatformFolder(_platform);

			_dataFile = Path.Combine(_folder, PropertiesName);
		    
			_rootImagesFolder = Path.Combine(_rootFolder, ImagesName);
			_rootPreviewFolder = Path.Combine(_rootFolder, PreviewName);
			_rootCustomizeFolder = Path.Combine(_folder, CustomizeName);
			_rootMessageFolder = Path.Combine(_folder, MessageDir);
		}

		public Data Data
		{
			get {return _data;}
		}
		public string Folder
		{
			get {return _folder;}
		}
		public string DataFile
		{
			get {return _dataFile;}
		}
		public string RootFolder
		{
			get {return _rootFolder;}
		}
		public string RootImagesFolder
		{
			get {return _rootImagesFolder;}
		}
		public string RootPreviewFolder
		{
			get {return _rootPreviewFolder;}
		}
		public string RootCustomizeFolder
		{
			get {return _rootCustomizeFolder;}
		}
		public string RootMessageFolder
		{
			get {return _rootMessageFolder;}
		}
		public string PlatformFolder
		{
			get {return _platformFolder;}
		}
		public ResourceManager Resources
		{
			get {return _resources;}
		}
		public PlatformConstants Platform
		{
			get {return _platform;}
		}
		// -- theme properties 
        public string BodyColor
        {
            // This and the following theme properties stay null or 0 until InitCommonProperties
            // has read them from the loaded data.
            get { return _bodyColor; }
        }
		public string TocColor
		{
			get {return _tocColor;}
		}
		public string TocPicture
		{
			get {return _tocPicture;}
		}
		public string TocRepeat
		{
			get {return _tocRepeat;}
		}
		public string TopicColor
		{
			get {return _topicColor;}
		}
		public string TopicPicture
		{
			get {return _topicPicture;}
		}
        public string EMailSubject
        {
            get { return _eMailSubject; }
        }
        public long BorderMargin
        {
            get { return _borderMargin; }
        }
        public long TopicMargin
        {
			get { return _topicMargin; }
        }

        #region fields
        private Data             _data;
		private string			 _folder;
		private string			 _dataFile;
		private string			 _rootFolder;
		private string			 _platformFolder;
		private string			 _rootImagesFolder;
		private string			 _rootPreviewFolder;
		private string			 _rootCustomizeFolder;
        private string           _rootMessageFolder;
		private ResourceManager	 _resources;
		private PlatformConstants _platform;
		
		/// <summary>
		/// Cached by InitCommonProperties. _topicMargin holds the topic margin plus the border
		/// margin.
		/// </summary>
		private string            _bodyColor;
		private string			 _tocColor;
		private string			 _tocPicture;
		private string			 _tocRepeat;
		private string			 _topicColor;
		private string			 _topicPicture;
        private string           _eMailSubject;
        private long             _borderMargin;
        private long             _topicMargin;
		#endregion fields

		/// <summary>
		/// Reads properties.xml into the existing _data, with the same exceptions as
		/// LoadProperties. Changes are not accepted here.
		/// </summary>
		public void LoadData()
		{
			LoadProperties(_folder, _data);
		}

		/// <summary>
		/// Unlike SaveChanges, this always writes, even with no changes, to _dataFile. Any failure
		/// becomes ApplicationException(NotSaveData).
		/// </summary>
		public void SaveData()
		{
			try 
			{
				_data.AcceptChanges();
				_data.WriteXml(_dataFile);
			} 
			catch (Exception e) 
			{
				throw new ApplicationException(NotSaveData, e);
			}
		}

		/// <summary>
		/// Seeds the lookup tables of a new data set. The Top and Bottom frame positions are
		/// offered only for HTML, and None is added last. The Internal row added here is the row 0
		/// that IsPredefined reads. Calling this twice adds duplicate rows.
		/// </summary>
		public void FillData()
		{
			DataTable table = _data.BackgroundRepeat;
            AddSourceRow(Repeate.None, "no-repeat", table);
			AddSourceRow(Repeate.Tiled, "repeat", table);
            AddSourceRow(Repeate.Horizontal, "repeat-x", table);
            AddSourceRow(Repeate.Vertical, "repeat-y", table);

			table = _data.FramePosition;
			AddSourceRow(Theme.Position.TopicTop, 3, table);
			AddSourceRow(Theme.Position.TopicBottom, 4, table);
			if (_platform == PlatformConstants.d2hPlatformHTML)
			{
				AddSourceRow(Theme.Position.Top, 1, table);
				AddSourceRow(Theme.Position.Bottom, 2, table);
			}
			AddSourceRow(Theme.Position.None, 0, table);

			table = _data.CommandStyle;
			AddSourceRow(Theme.Style.Text, 0, table);
            AddSourceRow(Theme.Style.Picture, 1, table);
			AddSourceRow(Theme.Style.TextPicture, 2, table);

			table = _data.Alignment;
			AddSourceRow(Theme.Alignment.Left, AlignmentLeft, table);
            AddSourceRow(Theme.Alignment.Center, AlignmentCenter, table);
			AddSourceRow(Theme.Alignment.Right, AlignmentRight, table);

			table = _data.SizeType;
			AddSourceRow(Theme.SizeType.Percent, "%", table);
            AddSourceRow(Theme.SizeType.Pixels, "px", table);

			_data.Internal.AddInternalRow(false);
			
			FillIncludeFilePositionTable(_data.IncludeFilePositions);
		}

		public void InitCommonProperties()
		{
			// Only the first Globals row is read. Without it, colors stay null and margins 0.
			Data.GlobalsRow globals = _data.Globals.Rows.Count > 0 ?
				(Data.GlobalsRow) _data.Globals.Rows[0] : null;
			_bodyColor = globals != null && globals.UseBodyBackgroundColor && !globals.IsBodyBackgroundColorNull() ?
				globals.BodyBackgroundColor : null;
			_eMailSubject = globals != null && !globals.IsEMailSubjectNull() ? globals.EMailSubject : null;
			_borderMargin = globals != null && !globals.IsBorderMarginNull() ? globals.BorderMargin : 0L;
			_topicMargin  = globals != null && !globals.IsTopicMarginNull() ? globals.TopicMargin : 0L;
			// Example: border margin 5 and topic margin 10 give TopicMargin 15.
			_topicMargin += _borderMargin;

			Data.BackgroundRow bkg = _data.Background.FindByNode(Path.Combine("Contents", "Background"));
			_tocColor = bkg != null && bkg.UseColor && !bkg.IsColorNull() ? 
				bkg.Color : null;
			_tocPicture = bkg != null && bkg.UsePicture && !bkg.IsPictureNull() ? 
				bkg.Picture : null;
			// bkg is non-null whenever _tocPicture is set. Without a picture the repeat falls back
			// to "no-repeat".
			_tocRepeat = _tocPicture != null && !bkg.IsRepeatNull() ? 
				bkg.Repeat : "no-repeat";

			bkg = _data.Background.FindByNode(KeyDocumentBackground);
			_topicColor = bkg != null && bkg.UseColor && !bkg.IsColorNull() ? 
				bkg.Color : null;
			_topicPicture = bkg != null && bkg.UsePicture && !bkg.IsPictureNull() ? 
				bkg.Picture : null;
		}

		/// <summary>
		/// Adds one row for each of the eight include-file positions, each pairing its ID with its
		/// fixed English name.
		/// </summary>
		private static void FillIncludeFilePositionTable(DataTable table)
		{
			string[] columns = {FieldID, FieldName};
			AddRowToTable(table, columns, 
				new object[]{IncludeFilePositions.TopLeft, IncludeFilePositionsNames.TopLeft});
			AddRowToTable(table, columns, 
				new object[]{IncludeFilePositions.TopCenter, IncludeFilePositionsNames.TopCenter});
			AddRowToTable(table, columns, 
				new object[]{IncludeFilePositions.TopRight, IncludeFilePositionsNames.TopRight});
			AddRowToTable(table, columns, 
				new object[]{IncludeFilePositions.Left, IncludeFilePositionsNames.Left});
			AddRowToTable(table, columns, 
				new object[]{IncludeFilePositions.Right, IncludeFilePositionsNames.Right});
			AddRowToTable(table, columns, 
				new object[]{IncludeFilePositions.BottomLeft, IncludeFilePositionsNames.BottomLeft});
			AddRowToTable(table, columns, 
				new object[]{IncludeFilePositions.BottomCenter, IncludeFilePositionsNames.BottomCenter});
			AddRowToTable(table, columns, 
				new object[]{IncludeFilePositions.BottomRight, IncludeFilePositionsNames.BottomRight});
		}
		

        #region System.Data DataTable overloads
        /// <summary>
        /// Values are matched to columns by index, so values needs at least as many entries as
        /// columns. Extra values are ignored.
        /// </summary>
        public static void AddRowToTable(DataTable table, string[] columns, params object[] values)
		{
			DataRow row = table.NewRow();
			for (int i = 0; i < columns.Length; ++i)
				row[columns[i]] = values[i];
			table.Rows.Add(row);
		}

		private static void AddSourceRow(string name, object data, DataTable table)
		{
			DataRow row = table.NewRow();
			row[FieldName] = name;
			row[FieldValue] = data;
			table.Rows.Add(row);
		}

		/// <summary>
		/// Inserts at a given index. InsertAt appends when pos is beyond the current row count.
		/// </summary>
		private static void InsertSourceRow(string name, object data, DataTable table, int pos)
		{
			DataRow row = table.NewRow();
			row[FieldName] = name;
			row[FieldValue] = data;
			table.Rows.InsertAt(row, pos);
		}
		#endregion System.Data DataTable overloads

		#region Internal class methods
		/// <summary>
		/// Copies every column value of the sample, replaces Node and adds the clone to the same
		/// table. The clone therefore needs a node the table does not yet contain.
		/// </summary>
		private static Data.CommandRow CreateCommandAsSample(Data.CommandRow sample, string node)
		{
			Data.CommandRow row  = (Data.CommandRow)sample.Table.NewRow();
			row.ItemArray        = sample.ItemArray;
			row.Node             = node;

			sample.Table.Rows.Add(row);
			return row;
		}

		/// <summary>
		/// Clones the given command under Navigator\Commands\HideNavigationPane as a picture-only
		/// command with the same image for all three states, no action, and button style 2.
		/// </summary>
		private static Data.CommandRow CreateHideNavigationPanelCommand(Data.CommandRow sample)
		{
			Data.CommandRow row  = CreateCommandAsSample(sample, 
							Path.Combine(Path.Combine(KeyNavigator, KeyCommands), KeyHideNavigationPanel));
			
			row.Name             = HideNavigationPanelValue;
			row.Style            = (int)CommandStyle.Picture;
			row.ClosePicture     = row.OpenPicture = row.NormalPicture = HideNavigationPanelImage;
			row.Custom           = false;
			row.Action           = String.Empty;
			row.ButtonStyle      = 2;

			return row;
		}
		#endregion Internal class methods
	}
}
