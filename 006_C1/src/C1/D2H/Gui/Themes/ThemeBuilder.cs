/*
 * Turns a theme's template resources into finished help-window files by filling %...% tokens and
 * resolving <!--##if(...)##--> blocks from the theme's data tables, then copies the images those
 * files reference. BuildTheme loads the Theme, empties the theme Images folder and calls
 * BuildWindow for each Windows row. BuildWindow loads each template from resource text or disk,
 * runs it through a fixed chain of Set* passes that all edit one StringBuilder, localizes sample
 * text and writes it back. The nested Wildcard class builds token names and does the finds,
 * replacements and conditional blocks. MessageInjector replaces message tokens with HTML or image
 * tags built from message files.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

using C1.Util;
using C1.Util.Localization;
using C1.D2H.Gui.Themes.ToolbarGraphics;

namespace C1.D2H.Gui.Themes
{
	/// <summary>
	/// BuildTheme and SetThemeCustomization can be overridden; the other passes are fixed. An
	/// instance can be reused, because every BuildTheme call replaces _theme and resets the toolbar
	/// cache.
	/// </summary>
	internal class ThemeBuilder
	{
		/// <summary>
		/// Separates the entries of multi-value resource strings: window template records, resource
		/// image lists and the window lists of message rows. The character is rebuilt from its code
		/// point on every read.
		/// </summary>
		private static char ResourceDelimiter
			{get {return Convert.ToChar(9688);} }
		private const string IconStripName = "toc";
		private const string IconStripKey = "IconStrip";
		private const string IconStripExtension = "bmp";
		/// <summary>
		/// Node key of the command row whose pictures feed the icon strip. Path.Combine makes it
		/// use the platform separator, which matches how the other node keys are built.
		/// </summary>
		private static readonly string IconStripNode = Path.Combine("Contents", "Topic");
		/// <summary>
		/// Column holding a row's separator-delimited node path (window folder plus item name); it
		/// gives command names, serves the LIKE filter and prefixes lines in the image log.
		/// </summary>
		private const string KeyColumn = "Node";
		private const string ImageOpenColumn = "OpenPicture";
		private const string ImageClosedColumn = "ClosePicture";
		private const string ImageNormalColumn = "NormalPicture";
		/// <summary>
		/// One line of the image log: a key, '=', a value and CRLF. AddImageToList writes a node
		/// path and image URL; CreateIconStrip writes the IconStrip key and the strip path.
		/// </summary>
		private const string ImageListFormat = "{0}={1}\r\n";
		/// <summary>
		/// One CSS declaration with a leading space, e.g. " color: #ff0000;"; FontToStyle chains
		/// several of these into an inline style string.
		/// </summary>
		private const string AttributeFormat = " {0}: {1};";
		/// <summary>
		/// Row filter that selects every command under one window; for window Navigator on Windows
		/// it becomes Node LIKE 'Navigator\*'.
		/// </summary>
		private static readonly string CommandFilterFormat = "Node LIKE '{0}" + Path.DirectorySeparatorChar + "*'";
		/// <summary>
		/// {0} is the image URL, {1} an optional " id=..." fragment and {2} the alt text;
		/// FormatImageTag fills it.
		/// </summary>
		private const string ImageTagFormat = "<img src=\"{0}\"{1} alt=\"{2}\" align=\"absMiddle\" border=\"0\">";
		private const char PlatformSeparator = ';';
		private const string DocumentWindow = "Document";
		private const string ImageListName = "ImageList.txt";
		/// <summary>
		/// Folder under the theme folder that command image URLs point into. GetImagePathRelativeTo
		/// resolves relative URLs against the same folder.
		/// </summary>
		private const string TargetImagesFolder = "Images\\Theme";
		/// <summary>
		/// Token written into either the document body slot or the document div slot, whichever
		/// should carry the document background.
		/// </summary>
		private const string DocumentDivBackground = "%BackgroundDivDocument%";
		private const string ShowCondition = "Show";
		private const string InheritFromProjectCondition = "InheritFromProject";
		private const string TopicUserBackground = "hasUserBackground=\"true\"";
	    /// <summary>
	    /// Only a template with this file name, compared without regard to case, receives the
	    /// breadcrumbs marker in SetBreadcrumbs.
	    /// </summary>
	    private const string MainTheme = "main.theme";
		/// <summary>
		/// Complete frame element for the top navigation page. GetHTMLFrameset puts it before the
		/// main split when the main toolbar is horizontal and after the split when it is vertical.
		/// </summary>
		private const string NavTopFrame = "<frame  border=\"0\" frameborder=\"no\" name=\"nav_top\" title=\"%FrameTitleTopicNavigation%\" src=\"_d2h_theme_nav_left_top.htm\" noresize scrolling=\"no\" marginwidth=\"0\" marginheight=\"0\" leftmargin=\"0\" topmargin=\"0\">\r\n";
		/// <summary>
		/// Tail of the left-toolbar frame element without its opening "&lt;frame". Callers prepend
		/// that text and pass the border CSS for the {0} style slot.
		/// </summary>
		private const string NavBottomFrame = " border=\"0\" frameborder=\"no\" style=\"{0}\" name=\"nav_bottom\" title=\"%FrameTitleBottomTopicNavigation%\" src=\"_d2h_theme_nav_left_bottom.htm\" scrolling=\"no\" marginwidth=\"0\" marginheight=\"0\" leftmargin=\"0\" topmargin=\"0\">\r\n";

		/// <summary>
		/// Theme loaded by the latest BuildTheme call. Every pass reads its Data tables, Resources
		/// and settings, so no pass can run before BuildTheme has set it.
		/// </summary>
		protected Theme _theme;
		/// <summary>
		/// Full path of the template being built. Background and toolbar image URLs are made
		/// relative to it.
		/// </summary>
		protected string _file;
		/// <summary>
		/// True only while a .theme template is processed; it makes GetImageUrl prefix every URL
		/// with %REL_DELTADIR%.
		/// </summary>
		private bool _addDirOffset;
		/// <summary>
		/// Toolbar HTML keyed by toolbar name. It lets SetToolBar generate each toolbar once per
		/// BuildTheme run, even when several windows use it.
		/// </summary>
		private StringDictionary _htmlToolBarCache;

		#region ** Internal Constants

		/// <summary>
		/// Offsets inside one window-resource record: file name, required platforms and inline
		/// text. Records lie end to end in the split string, so a record that starts at index i has
		/// its platforms at i+1 and its text at i+2.
		/// </summary>
		private enum ResourceOffset
		{
			File = 0,
			Platforms = File + 1,
			Text = Platforms + 1
		}

		#endregion

		#region ** initializing

		public ThemeBuilder()
		{
			_addDirOffset = false;
		}

		#endregion

		#region Building

		/// <summary>
		/// Order matters here. Data must load before the Images folder is deleted, because
		/// ThemeImagesFolder is built from _theme.Folder. Images are copied only after all windows
		/// are built, into the freshly emptied folder.
		/// </summary>
		public virtual void BuildTheme(string themeFolder)
		{
			_theme = new Theme(themeFolder);
			_theme.LoadData();
			// Prepare destination folder
			FileWorks.DeleteExistingDirectory(ThemeImagesFolder, true);

			// The cache is created on the first run and emptied on later runs, so HTML built for
			// an earlier theme is never reused.
			if (_htmlToolBarCache == null)
			{
				_htmlToolBarCache = new StringDictionary();
			}
			else
			{
				_htmlToolBarCache.Clear();
			}

			// We should set 'SyncTOC' property before Toolbar.GetHTML method call
			Toolbar.HasSyncTOCInToolbars(_theme.Data.Button, true);
			// Runs before the window loop so the shared theme properties are ready for every
			// window's passes.
			_theme.InitCommonProperties();
			foreach (DataRow windowRow in _theme.Data.Windows.Rows)
			{
				BuildWindow((Data.WindowsRow)windowRow);
			}

			// The cache is emptied so the generated HTML is not kept once the build is done.
			_htmlToolBarCache.Clear();

			CopyImages();
			CopyResourceBinaries();
		}

		/// <summary>
		/// Builds every template record listed in the resource named after the window. Example:
		/// split entries [a.htm, '', '', b.theme, '2', ''] form two records; a.htm is built for
		/// every platform, and b.theme only when the theme platform's numeric value is 2.
		/// </summary>
		private void BuildWindow(Data.WindowsRow row)
		{
			string window = row.Value;
			string resourceString = _theme.Resources.GetString(window);
			string[] themeResources = resourceString.Split(ResourceDelimiter);
			for (int i = 0; i < themeResources.Length; i++)
			{
				// _file is set before the exclusion check, so a skipped record still leaves _file
				// pointing at that record's path.
				_file = Path.Combine(_theme.Folder, themeResources[i]);
				// Inline text takes priority; the template is read from the file on disk only when
				// the text field is empty.
				StringBuilder text = new StringBuilder(themeResources[i + (int)ResourceOffset.Text]);
				bool canExclude = CanExcludeResource(themeResources[i + (int)ResourceOffset.Platforms]);
				// skip File, Platforms and Text
				i += (int)ResourceOffset.Text;
				if(!canExclude)
				{
					if (text.Length == 0)
						text = ReadFile(_file);
					// The comparison ignores case, so a .THEME extension also turns on the
					// %REL_DELTADIR% prefix.
					_addDirOffset = String.Compare(".theme", Path.GetExtension(_file), true) == 0;
					// Each pass edits the same builder in place and acts only on tokens it finds,
					// so a pass leaves a template without its tokens unchanged.
					SetLayout(text, window);
					SetBackground(text, window, "Background");
					SetBackground(text, window, "LookupBackground");
					SetToolbarData(text, window, "Main");
					SetToolbarData(text, window, "Left");
					SetToolbarData(text, window, "Topic");
					SetGlobals(text, window);
					SetCommands(text, window);
					SetPlatform(text, window);
					SetStrings(text, window);
					this.SetMenuStyle(text);
					this.SetHighlight(text);
					this.SetMessageStrings(text, window);
					this.SetThemeCustomization(text, window);
					this.SetTopicTextLayout(text);
						//The below code will set the following tags: Picture of alternative text to be used with
					//Closed books without a topic attached, Picture of alternative text to be used with
					//Open books without a topic attached, Picture of alternative text to be used with Closed
					//books with a topic attached, Picture of alternative text to be used with Open books with
					//a topic attached and Picture of alternative text to be used with topic file respectively.
					this.SetAltPictureStrings(text);
						//The tag that will be replaced with the title of the hotspot frame
					//when the frame is accessed via a hotspot link
					this.SetHotSpotTitles(text);
						//The tag that specifies the text preceding the number of topics found when a query is
					//performed will be set with the custom value set for Many Topics Found
					this.SetOtherAccessibilityStrings(text);
						//The tag that specifies if breadcrumbs are enabled
					this.SetBreadcrumbs(text, window, Path.GetFileName(_file));
					// Runs after all token passes, so sample text brought in by them is localized
					// too. The result then overwrites the file at _file.
					Localize(text);
					FileWorks.WriteFile(_file, text.ToString(), true);
					// Reset so the next template does not inherit the URL prefix unless it is also
					// a .theme file.
					_addDirOffset = false;
				}
			}
		}

		// Skip the template files for any platforms
		private bool CanExcludeResource(string requiredPlatforms)
		{
			// Example: platforms '1;4' keep the resource when the theme platform's numeric value
			// is 4 and exclude it when the value is 2. An empty platform list keeps the resource
			// for every platform.
			if(requiredPlatforms == string.Empty)
				return false;
			string[] platforms = requiredPlatforms.Split(PlatformSeparator);
			foreach(string platform in platforms)
				if (platform == ((int)_theme.Platform).ToString("d"))
					return false;
			return true;
		}

    
		private StringBuilder ReadFile(string fileName)
		{
			// Decodes with the system culture's ANSI code page, so templates are read in that
			// legacy encoding rather than as UTF-8.
			int codePage = C1Localizer.SystemCulture.TextInfo.ANSICodePage;
			Stream file = File.Open(fileName, FileMode.Open, FileAccess.Read);
			StreamReader reader = new StreamReader(file, Encoding.GetEncoding(codePage));
			StringBuilder text = new StringBuilder(reader.ReadToEnd());
			reader.Close();
			return text;
		}

		/// <summary>
		/// Looks up the Background row keyed window plus bgname, e.g. Navigator\LookupBackground,
		/// and fills that background's tokens, which have the form %{bgname}{suffix}{window}%, e.g.
		/// %BackgroundColorNavigator%. With no row, every token stays as it is.
		/// </summary>
		private void SetBackground(StringBuilder text, string window, string bgname)
		{
			string key = Path.Combine(window, bgname);
			DataRow dataRow = _theme.Data.Background.Rows.Find(key);
			if (dataRow == null)
				return;
			Wildcard wildcard = new Wildcard(text, window);

			Data.BackgroundRow row = (Data.BackgroundRow)dataRow;
			if (wildcard.Found(bgname + "DocBody"))
				wildcard.Replace(bgname + "DocBody", GetDocumentBodyBackground(row));
			if (wildcard.Found(bgname + "DocDiv"))
				wildcard.Replace(bgname + "DocDiv", GetDocumentDivBackground(row));
			if (wildcard.Found(bgname + "Div"))
				wildcard.Replace(bgname + "Div", GetWindowBackground(row, window));
			// This token has no bgname prefix, so the first of the two SetBackground calls that
			// finds a row fills it. The LookupBackground call sees it only when the Background row
			// is missing.
			if (wildcard.Found("TopicDivUserBackground"))
				wildcard.Replace("TopicDivUserBackground", row.OnlyBody ? "" : TopicUserBackground);
			if (wildcard.Found(bgname + "Repeat"))
				wildcard.Replace(bgname + "Repeat", GetBackgroundRepeate(row));
			if (wildcard.Found(bgname + "Color"))
				wildcard.Replace(bgname + "Color", GetBackgroundColor(row));
			if (wildcard.Found(bgname + "BtnColor"))
				wildcard.Replace(bgname + "BtnColor", GetBackgroundBtnColor(row));
			if (wildcard.Found(bgname + "InheritImage"))
				wildcard.ExecuteCondition(bgname + "InheritImage", row.Inherit);
			if (wildcard.Found(bgname + "Image"))
			{
				// An empty URL drops the block guarded by the Image condition; any Image token
				// outside the block is then replaced with nothing.
				string value = GetBackgroundImage(row);
				wildcard.ExecuteCondition(bgname + "Image", value != string.Empty);
				wildcard.Replace(bgname + "Image", value);
			}
			// The BtnStyle block is kept only when the row uses its own button color.
			if (wildcard.Found(bgname + "BtnStyle"))
				wildcard.ExecuteCondition(bgname + "BtnStyle", row.UseBtnColor);
		}

		/// <summary>
		/// Only the Navigator window carries toolbar tokens. For the Main, Left or Topic toolbar it
		/// fills %{name}Height/Width/Style Navigator%. Example: ButtonHeight '24' gives '22px' for
		/// %MainHeightNavigator%; a fixed button width of 60 gives '60px', and no fixed width gives
		/// 'auto'.
		/// </summary>
		private void SetToolbarData(StringBuilder text, string window, string toolbarName)
		{
			if (window != "Navigator")
				return;
			string key = toolbarName;
			Data.ToolBarRow toolbarRow = _theme.Data.ToolBar.FindByName(key);
			Data.GlobalsRow globalsRow;
			if(_theme.Data.Globals.Rows.Count > 0)
				globalsRow = (Data.GlobalsRow)_theme.Data.Globals.Rows[0];
			if (toolbarRow == null)
				return;
			Wildcard wildcard = new Wildcard(text, window);
			if (wildcard.Found(toolbarName + "Height"))
				wildcard.Replace(toolbarName + "Height",	// this is a height itself, not the bar's height, so
					GetCorrectedButtonHeight(toolbarRow, -2) + "px");	// we need to decrease it by 2 pixels
			if (wildcard.Found(toolbarName + "Width"))
				wildcard.Replace(toolbarName + "Width", toolbarRow.UseFixedButtonWidth ? toolbarRow.ButtonWidth + "px" : "auto"); 
			if (wildcard.Found(toolbarName + "Style"))
				wildcard.Replace(toolbarName + "Style", GetToolbarBackground(toolbarRow));
			// For the Topic toolbar, SameAsBody decides which document slot gets the background
			// token; the body and div tokens always get opposite choices.
			if (toolbarName == "Topic")
			{
				if (wildcard.Found("BackgroundDocBody"))	// a div is combined with a body
					wildcard.Replace("BackgroundDocBody", toolbarRow.SameAsBody ? DocumentDivBackground : "");
				if (wildcard.Found("BackgroundDocDiv"))	// a div is separate from a body
					wildcard.Replace("BackgroundDocDiv", toolbarRow.SameAsBody ? "" : DocumentDivBackground);
				if (wildcard.Found("TopicDivUserBackground"))
					wildcard.Replace("TopicDivUserBackground", toolbarRow.SameAsBody ? "" : TopicUserBackground);
			}
		}

		private string FormatBackground(string window)
		{
			// Inserts the window name into the {0} placeholder of the "Background" resource.
			return string.Format(_theme.Resources.GetString("Background"), window);
		}

		/// <summary>
		/// The window keeps its own background unless the setting applies to the body only and the
		/// window is a frame inside the document; in that case the slot is emptied.
		/// </summary>
		private string GetWindowBackground(Data.BackgroundRow row, string window)
		{
			if(!row.OnlyBody)
				return FormatBackground(window);
			if(!_theme.FrameInDocument(window))
				return FormatBackground(window);
			return string.Empty;
		}

		/// <summary>
		/// Counterpart of GetDocumentDivBackground: for any row exactly one of the two returns the
		/// %BackgroundDivDocument% token and the other returns empty, so the document background
		/// never goes into both the body and the div.
		/// </summary>
		private string GetDocumentBodyBackground(Data.BackgroundRow row)
		{
			if(!row.OnlyBody)
				return string.Empty;
			if(!_theme.FrameInDocument(DocumentWindow))
				return string.Empty;
			return DocumentDivBackground;
		}

		private string GetDocumentDivBackground(Data.BackgroundRow row)
		{
			if(!row.OnlyBody)
				return DocumentDivBackground;
			if(!_theme.FrameInDocument(DocumentWindow))
				return DocumentDivBackground;
			return string.Empty;
		}

		/// <summary>
		/// Inherit yields a placeholder token instead of a value, %BackgroundColorOrWhite% on the
		/// HTML platform when a body color is set. Otherwise an explicit color wins, then the theme
		/// body color, then 'transparent'.
		/// </summary>
		private string GetBackgroundColor(Data.BackgroundRow row)
		{
			if (row.Inherit)
				return _theme.Platform == PlatformConstants.d2hPlatformHTML && _theme.BodyColor != null ?
					"%BackgroundColorOrWhite%" : "%BackgroundColor%";
			if (row.UseColor && !row.IsColorNull())
				return row.Color;
			return _theme.BodyColor != null ? _theme.BodyColor : "transparent";
		}

		private string GetBackgroundBtnColor(Data.BackgroundRow row)
		{
			if (row.Inherit)
				return "%BackgroundBtnColor%";
			if (row.UseBtnColor)
				return row.BtnColor;
			return "transparent";
		}

		/// <summary>
		/// The picture URL is made relative to _file, so the same picture yields different URLs for
		/// templates in different folders.
		/// </summary>
		private string GetBackgroundImage(Data.BackgroundRow row)
		{
			if (row.Inherit)
				return "%BackgroundImage%";
			string value = string.Empty;
			if (row.UsePicture && !row.IsPictureNull())
				value = GetImageUrl(row.Picture, _file);
			return value;
		}

		private string GetBackgroundRepeate(Data.BackgroundRow row)
		{
			if (row.Inherit)
				return "%BackgroundRepeat%";
			return row.Repeat;
		}

		/// <summary>
		/// Builds the CSS for one toolbar: a body.d2hNavigator{name} rule (not for Topic), a
		/// div.d2hNavigator{name} rule and, for the Modern appearance, the skin rules. Example:
		/// horizontal Main toolbar, BorderMargin 4, no body color gives a body rule with 'margin:
		/// 4px 4px 0px 4px;' and 'background-color:transparent;'.
		/// </summary>
		private string GetToolbarBackground(Data.ToolBarRow toolBar)
		{
			string bodyColorCmd = string.Format("background-color:{0};\r\n", _theme.BodyColor != null ? _theme.BodyColor : "transparent");
			string templateBodyCmd = (toolBar.Name == "Topic") ? "" : string.Format(
				"body.d2hNavigator{0} {{\r\n{1}padding: 0px 0px 0px 0px;\r\n{2}}}\r\n", toolBar.Name, GetToolbarMargin(toolBar), bodyColorCmd);
			string bgCmd = "";
			string imgCmd = "";
			string heightCmd = (toolBar.Name == "Topic") ? "" : "height: 100%;";
			bool round = (toolBar.Appearance == ToolBarConstants.AppearanceModern);
			// Background color and picture apply only when the toolbar does not share the body's
			// look. A rounded toolbar is forced to transparent even when it has its own color.
			bool background = !toolBar.SameAsBody;
			if(background)
			{
				if (toolBar.UseBackgroundColor && !toolBar.IsBackgroundColorNull() && !IsRoundedToolbar(toolBar))
					bgCmd = string.Format("background-color:{0};\r\n", toolBar.BackgroundColor);
				else
					bgCmd = string.Format("background-color:{0};\r\n", "transparent");
			}
			// Modern toolbars get no background image from this method; their images come from
			// GetToolbarModernStyles. The TOC picture is a fallback used only by the Left toolbar.
			if(!round)
			{
				if (background && toolBar.UseBackgroundPicture && !toolBar.IsBackgroundPictureNull() && toolBar.BackgroundPicture != "")
					imgCmd = string.Format("background-image:url('{0}');\r\nbackground-repeat:{1};\r\n",
											GetToolbarImageUrl(toolBar, toolBar.BackgroundPicture, _file), toolBar.BackgroundRepeat);
				else if (toolBar.Name == "Left" && _theme.TocPicture != null)	// Toolbar = TOC
					imgCmd = string.Format("background-image:url('{0}');\r\nbackground-repeat:{1};\r\n",
											GetToolbarImageUrl(toolBar, _theme.TocPicture, _file), _theme.TocRepeat);
			}
			string borderCmd = "";
			bool top = (toolBar.Position == ToolBarConstants.Horizontal);
			// With a border margin, non-Topic toolbars get a full black box. Otherwise only the
			// edge facing the content is drawn: the bottom edge for horizontal toolbars, the top
			// edge for vertical ones, in grey for Topic.
			if (!round && toolBar.Border)
			{
				if (_theme.BorderMargin > 0 && toolBar.Name != "Topic")
					borderCmd = "border: 1px solid black;\r\n";
				else
					borderCmd = string.Format("border-left-style: none;\r\nborder-right-style: none;\r\nborder-{0}-style: none;\r\nborder-{1}: 1px solid {2};\r\n",
											  top ? "top" : "bottom",
											  top ? "bottom" : "top",
											  toolBar.Name == "Topic" ? "#999999" : "#000000");
			}
			else
				borderCmd = "border-left-style: none;\r\nborder-right-style: none;\r\nborder-top-style: none;\r\nborder-bottom-style: none;\r\n";
			string result = templateBodyCmd + string.Format(
				"div.d2hNavigator{0} {{\r\nleft: 0px; {1} width: 100%;\r\nmargin:0px 0px 0px 0px;\r\npadding: 0px 0px 0px 0px;\r\nposition:static;\r\nfloat:none;\r\n{2}{3}{4}}}\r\n",
				toolBar.Name, heightCmd, borderCmd, bgCmd, imgCmd);
			if (round)
				result += this.GetToolbarModernStyles(toolBar);
			return result;
		}

		/// <summary>
		/// Margins go on the outer sides only: left and right always, plus the top for horizontal
		/// toolbars or the bottom for vertical ones. Example: BorderMargin 5 on a vertical toolbar
		/// gives 'margin: 0px 5px 5px 5px;'.
		/// </summary>
		private string GetToolbarMargin(Data.ToolBarRow toolBar)
		{
			long top = 0, right = 0, bottom = 0, left = 0;
			string name = toolBar.Name;
			if (name == "Topic")
				return "";
			left = _theme.BorderMargin;
			right = _theme.BorderMargin;
			if (toolBar.Position == ToolBarConstants.Horizontal)
				top = _theme.BorderMargin;
			else
				bottom = _theme.BorderMargin;
			return string.Format("margin: {0}px {1}px {2}px {3}px;\r\n", top, right, bottom, left);
		}

		/// <summary>
		/// Emits the table, row and cell classes that rounded toolbar markup uses, each named
		/// d2h{name}Tb...; the cell classes point at skin images under
		/// ../Images/Theme/Skin/{name}/. Example: ToolbarHeight '30' and ButtonHeight '24' give a
		/// TbOuter height of 30px, a TbBody row of 28px and a TbGroupBody row of 22px.
		/// </summary>
		private string GetToolbarModernStyles(Data.ToolBarRow toolBar)
		{
			string name = toolBar.Name;
			string buttonsSpace = this.GetCorrectedToolbarHeight(toolBar, -2);
			string buttonsHeight = this.GetCorrectedButtonHeight(toolBar, -2);
			string partSpace = this.GetCorrectedToolbarHeight(toolBar, 0);
			// Table Background
			string background;
			// A toolbar picture becomes the table background only when no gradient is requested;
			// backslashes in its path become slashes for the URL.
			if ( !toolBar.UseGradientBackground &&					// GRADIENT
				toolBar.UseBackgroundPicture &&						// EXTENDED (from toolbar)
				toolBar.BackgroundPicture != "")					// EXTENDED (no empty image)
			{
				background = string.Format(
					"table.d2h{0}TbOuter {{background-image:url('../Images/Theme/{2}');background-repeat:{3};width:100%; height:{1}px}}\r\n",
					name, partSpace, toolBar.BackgroundPicture.Replace("\\", "/"),
					toolBar.BackgroundRepeat);
			}
			else
				background = string.Format(
					"table.d2h{0}TbOuter {{width:100%; height:{1}px}}\r\n",
					name, partSpace);
			// Table Buttons
			string tableButtons = string.Format("table.d2h{0}TbButtons {{height:100%}}\r\n",
				name);
			// Rows
			string rowUpper = string.Format("tr.d2h{0}TbUpper {{height:1px}}\r\n",
				name);
			string rowBody = string.Format("tr.d2h{0}TbBody {{height:{1}px}}\r\n",
				name, buttonsSpace);
			string rowLower = string.Format("tr.d2h{0}TbLower {{height:1px}}\r\n",
				name);

			string rowGroupUpper = string.Format("tr.d2h{0}TbGroupUpper {{height:1px;}}\r\n",
				name);
			string rowGroupBody = string.Format("tr.d2h{0}TbGroupBody {{height:{1}px; vertical-align:middle; font-size:1}}\r\n",
				name, buttonsHeight);
			string rowGroupLower = string.Format("tr.d2h{0}TbGroupLower {{height:1px;}}\r\n",
				name);

			string tbButtons = string.Format("tr.d2h{0}TbButtons {{font-family: Verdana; font-size: 8.25pt;}}\r\n",
				name);

			// Images
			// Upper
			string tdUpper1 = string.Format("td.d2h{0}TbUpper1 {{background-image:url('../Images/Theme/Skin/{0}/leftup.gif'); background-repeat:no-repeat; width:3px}}\r\n",
				name);
			string tdUpper2 = string.Format("td.d2h{0}TbUpper2 {{background-image:url('../Images/Theme/Skin/{0}/top.gif'); background-repeat:repeat-x;}}\r\n",
				name);
			string tdUpper3 = string.Format("td.d2h{0}TbUpper3 {{background-image:url('../Images/Theme/Skin/{0}/rightup.gif'); background-repeat:no-repeat; width:3px;}}\r\n",
				name);

			string td1Lower1 = string.Format("td.d2h{0}TbLower1 {{background-image:url('../Images/Theme/Skin/{0}/leftdown.gif'); background-repeat:no-repeat; width:3px}}\r\n",
				name);
			string td1Lower2 = string.Format("td.d2h{0}TbLower2 {{background-image:url('../Images/Theme/Skin/{0}/bottom.gif'); background-repeat:repeat-x;}}\r\n",
				name);
			string td1Lower3 = string.Format("td.d2h{0}TbLower3 {{background-image:url('../Images/Theme/Skin/{0}/rightdown.gif'); background-repeat:no-repeat; width:3px;}}\r\n",
				name);

			string td1Left = string.Format("td.d2h{0}TbLeft {{background-image:url('../Images/Theme/Skin/{0}/left.gif'); background-repeat:no-repeat}}\r\n",
				name);
			string td1Body = string.Format("td.d2h{0}TbBody {{background-image:url('../Images/Theme/Skin/{0}/body.gif'); background-repeat:repeat-x; vertical-align:middle;}}\r\n",
				name);
			string td1Body0 = string.Format("td.d2h{0}TbBody0 {{background-image:url('../Images/Theme/Skin/{0}/body0.gif'); background-repeat:repeat-x; vertical-align:middle;}}\r\n",
				name);
			string td1Right = string.Format("td.d2h{0}TbRight {{background-image:url('../Images/Theme/Skin/{0}/right.gif'); background-repeat:no-repeat}}\r\n",
				name);

			// The classes with a 0 suffix repeat the set above, pointing at images whose names end
			// in 0.
			string td0Upper1 = string.Format("td.d2h{0}TbUpper10 {{background-image:url('../Images/Theme/Skin/{0}/leftup0.gif'); background-repeat:no-repeat; width:3px}}\r\n",
				name);
			string td0Upper2 = string.Format("td.d2h{0}TbUpper20 {{background-image:url('../Images/Theme/Skin/{0}/top0.gif'); background-repeat:repeat-x;}}\r\n",
				name);
			string td0Upper3 = string.Format("td.d2h{0}TbUpper30 {{background-image:url('../Images/Theme/Skin/{0}/rightup0.gif'); background-repeat:no-repeat; width:3px;}}\r\n",
				name);

			string td0Lower1 = string.Format("td.d2h{0}TbLower10 {{background-image:url('../Images/Theme/Skin/{0}/leftdown0.gif'); background-repeat:no-repeat; width:3px}}\r\n",
				name);
			string td0Lower2 = string.Format("td.d2h{0}TbLower20 {{background-image:url('../Images/Theme/Skin/{0}/bottom0.gif'); background-repeat:repeat-x;}}\r\n",
				name);
			string td0Lower3 = string.Format("td.d2h{0}TbLower30 {{background-image:url('../Images/Theme/Skin/{0}/rightdown0.gif'); background-repeat:no-repeat; width:3px;}}\r\n",
				name);

			string td0Left = string.Format("td.d2h{0}TbLeft0 {{background-image:url('../Images/Theme/Skin/{0}/left0.gif'); background-repeat:no-repeat}}\r\n",
				name);
			string td0Right = string.Format("td.d2h{0}TbRight0 {{background-image:url('../Images/Theme/Skin/{0}/right0.gif'); background-repeat:no-repeat}}\r\n",
				name);

			// Group Upper
			string tdGroupUpper1 = string.Format("td.d2h{0}TbGroupUpper1 {{background-image:url('../Images/Theme/Skin/{0}/leftupsmall.gif'); background-repeat:no-repeat; width:2px}}\r\n",
				name);
			string tdGroupUpper2 = string.Format("td.d2h{0}TbGroupUpper2 {{background-image:url('../Images/Theme/Skin/{0}/topsmall.gif'); background-repeat:repeat-x}}\r\n",
				name);
			string tdGroupUpper3 = string.Format("td.d2h{0}TbGroupUpper3 {{background-image:url('../Images/Theme/Skin/{0}/rightupsmall.gif'); background-repeat:no-repeat; width:2px}}\r\n",
				name);

			// Group Lower
			string tdGroupLower1 = string.Format("td.d2h{0}TbGroupLower1 {{background-image:url('../Images/Theme/Skin/{0}/leftdownsmall.gif'); background-repeat:no-repeat}}\r\n",
				name);
			string tdGroupLower2 = string.Format("td.d2h{0}TbGroupLower2 {{background-image:url('../Images/Theme/Skin/{0}/bottomsmall.gif'); background-repeat:repeat-x;}}\r\n",
				name);
			string tdGroupLower3 = string.Format("td.d2h{0}TbGroupLower3 {{background-image:url('../Images/Theme/Skin/{0}/rightdownsmall.gif'); background-repeat:no-repeat}}\r\n",
				name);

			string tdGroupLeft = string.Format("td.d2h{0}TbGroupLeft {{background-image:url('../Images/Theme/Skin/{0}/leftsmall.gif'); background-repeat:no-repeat}}\r\n",
				name);
			string tdGroupBody = string.Format("td.d2h{0}TbGroupBody {{background-image:url('../Images/Theme/Skin/{0}/bodysmall.gif'); background-repeat:repeat-x}}\r\n",
				name);
			string tdGroupBody0 = string.Format("td.d2h{0}TbGroupBody0 {{background-image:url('../Images/Theme/Skin/{0}/bodysmall0.gif'); background-repeat:repeat-x}}\r\n",
				name);
			string tdGroupRight = string.Format("td.d2h{0}TbGroupRight {{background-image:url('../Images/Theme/Skin/{0}/rightsmall.gif'); background-repeat:no-repeat}}\r\n",
				name);

			string tdGroupUpper10 = string.Format("td.d2h{0}TbGroupUpper10 {{background-image:url('../Images/Theme/Skin/{0}/leftupsmall0.gif'); background-repeat:no-repeat; width:2px}}\r\n",
				name);
			string tdGroupUpper20 = string.Format("td.d2h{0}TbGroupUpper20 {{background-image:url('../Images/Theme/Skin/{0}/topsmall0.gif'); background-repeat:repeat-x}}\r\n",
				name);
			string tdGroupUpper30 = string.Format("td.d2h{0}TbGroupUpper30 {{background-image:url('../Images/Theme/Skin/{0}/rightupsmall0.gif'); background-repeat:no-repeat; width:2px}}\r\n",
				name);

			string tdGroupLower10 = string.Format("td.d2h{0}TbGroupLower10 {{background-image:url('../Images/Theme/Skin/{0}/leftdownsmall0.gif'); background-repeat:no-repeat}}\r\n",
				name);
			string tdGroupLower20 = string.Format("td.d2h{0}TbGroupLower20 {{background-image:url('../Images/Theme/Skin/{0}/bottomsmall0.gif'); background-repeat:repeat-x;}}\r\n",
				name);
			string tdGroupLower30 = string.Format("td.d2h{0}TbGroupLower30 {{background-image:url('../Images/Theme/Skin/{0}/rightdownsmall0.gif'); background-repeat:no-repeat}}\r\n",
				name);

			string tdGroupLeft0 = string.Format("td.d2h{0}TbGroupLeft0 {{background-image:url('../Images/Theme/Skin/{0}/leftsmall0.gif'); background-repeat:no-repeat}}\r\n",
				name);
			string tdGroupRight0 = string.Format("td.d2h{0}TbGroupRight0 {{background-image:url('../Images/Theme/Skin/{0}/rightsmall0.gif'); background-repeat:no-repeat}}\r\n",
				name);
			// Thin Images
			string tdNeighbourGroupSeparator = string.Format("td.d2h{0}TbNeighbourGroupSeparator {{width:5px}}\r\n",
				name);
			string tdOppositeGroupSeparator = string.Format("td.d2h{0}TbOppositeGroupSeparator {{width:50%}}\r\n",
				name);

			string result = background + tableButtons + rowUpper + rowBody +
				rowLower + rowGroupUpper + rowGroupBody + rowGroupLower + tbButtons +
				tdUpper1 + tdUpper2 + tdUpper3 + td1Lower1 + td1Lower2 + td1Lower3 +
				td1Left + td1Body + td1Body0 + td1Right + td0Upper1 + td0Upper2 +
				td0Upper3 + td0Lower1 + td0Lower2 + td0Lower3 + td0Left + td0Right +
				tdGroupUpper1 + tdGroupUpper2 + tdGroupUpper3 + tdGroupLower1 +
				tdGroupLower2 + tdGroupLower3 + tdGroupLeft + tdGroupBody +
				tdGroupBody0 + tdGroupRight + tdGroupUpper10 + tdGroupUpper20 +
				tdGroupUpper30 + tdGroupLower10 + tdGroupLower20 + tdGroupLower30 +
				tdGroupLeft0 + tdGroupRight0 + tdNeighbourGroupSeparator +
				tdOppositeGroupSeparator;

			return result;
		}

		/// <summary>
		/// Adds the correction to a numeric height and returns it as text. A non-numeric height,
		/// e.g. '100%', fails to parse and is returned unchanged, without the correction. Example:
		/// '30' with -2 gives '28'.
		/// </summary>
		private string GetCorrectedToolbarHeight(Data.ToolBarRow toolbar, long correctTo)
		{
			try
			{
				Int64 height = long.Parse(toolbar.ToolbarHeight) + correctTo;
					return height.ToString();
			}
				
			catch{}
			
			return toolbar.ToolbarHeight;
		}
		private string GetCorrectedButtonHeight(Data.ToolBarRow toolbar, long correctTo)
			{
			try
			{
				Int64 buttonHeight = long.Parse(toolbar.ButtonHeight) + correctTo;
				return buttonHeight.ToString();
			}
			catch
			{
			}
			
			return toolbar.ButtonHeight;
			}

		/// <summary>
		/// Xml and HxS are window-specific tokens such as %XmlNavigator%. The second wildcard has
		/// an empty window, so HidePopup and Meta are matched as %HidePopup% and %Meta% in every
		/// template.
		/// </summary>
		private void SetPlatform(StringBuilder text, string window)
		{
			Wildcard wildcard = new Wildcard(text, window);
			if (wildcard.Found("Xml"))
				wildcard.Replace("Xml", GetXmlAddress(_theme.Platform));
			if (wildcard.Found("HxS"))
				wildcard.Replace("HxS", GetHxsStyles(_theme.Platform));
			wildcard = new Wildcard(text, string.Empty);
			if (wildcard.Found("HidePopup"))
				wildcard.Replace("HidePopup", GetHidePopup(_theme.Platform));
			if (wildcard.Found("Meta") && _theme.Platform != PlatformConstants.d2hPlatformHelp3)	// if not Vista help, set empty text
				wildcard.Replace("Meta", string.Empty);	// there must be <meta name="MS-HAID" content="..."> instead of the tag itself
		}

		/// <summary>
		/// Only MSHelp2 gets the XML address resource; every other platform gets an empty token.
		/// </summary>
		private string GetXmlAddress(PlatformConstants platform)
		{
			if (platform == PlatformConstants.d2hPlatformMSHelp2)
				return _theme.Resources.GetString("XmlAddress");
			return string.Empty;
		}

		private string GetHxsStyles(PlatformConstants platform)
		{
			if (platform == PlatformConstants.d2hPlatformMSHelp2)
				return _theme.Resources.GetString("HxsStyles");
			return string.Empty;
		}

		/// <summary>
		/// Picks the popup-hiding script resource by platform: one variant for HTML Help, one
		/// shared by MSHelp2 and Help3, and a default for the rest.
		/// </summary>
		private string GetHidePopup(PlatformConstants platform)
		{
			if (platform == PlatformConstants.d2hPlatformHTMLHelp)
				return _theme.Resources.GetString("HidePopupCHM");
			if (platform == PlatformConstants.d2hPlatformMSHelp2 || platform == PlatformConstants.d2hPlatformHelp3)
				return _theme.Resources.GetString("HidePopupHxS");
			return _theme.Resources.GetString("HidePopup");
		}

		#endregion

		#region ** layout settings

		/// <summary>
		/// Fills the Navigator layout tokens. The HTML platform builds the frameset and topic
		/// layout from the three toolbars and the topic text layout. Other platforms read the
		/// Layout row keyed Navigator\Layout. Any missing row stops the pass with the tokens
		/// unfilled.
		/// </summary>
		private void SetLayout(StringBuilder text, string window)
		{
			if (window != "Navigator")
				return;

			Wildcard wildcard = new Wildcard(text, window);
			if(_theme.Platform == PlatformConstants.d2hPlatformHTML)
			{
				// set the frame panel
				string themeWindow = System.IO.Path.Combine(window, "Layout");
				Data.ToolBarRow mainToolBar = _theme.Data.ToolBar.FindByName("Main");
				Data.ToolBarRow leftToolBar = _theme.Data.ToolBar.FindByName("Left");
				Data.ToolBarRow topicToolBar = _theme.Data.ToolBar.FindByName("Topic");
				Data.TopicTextLayoutRow topicLayout = _theme.Data.TopicTextLayout.Rows.Count > 0 ? (Data.TopicTextLayoutRow)_theme.Data.TopicTextLayout.Rows[0] : null;
				if (mainToolBar == null || leftToolBar == null || topicToolBar == null || topicLayout == null)
					return;

				bool topicHasButtons = ToolbarHasButtons(topicToolBar);
				if (wildcard.Found("Frameset"))
					wildcard.Replace("Frameset", GetHTMLFrameset(mainToolBar, leftToolBar));
				if (wildcard.Found("Display"))
					wildcard.Replace("Display", "");
				// The two text divisions are never both used: Top applies when the topic toolbar
				// has no buttons or lies horizontally, and Bottom only when it has buttons and
				// lies vertically.
				if (wildcard.Found("Top")) // Whether or not to include a blank separating division above the text area
					wildcard.Replace("Top", ((!topicHasButtons || topicToolBar.Position == ToolBarConstants.Horizontal) ? _theme.Resources.GetString("TextDivision") : ""));
				if (wildcard.Found("Bottom")) // Whether or not to include a blank separating division below the topic text
					wildcard.Replace("Bottom", ((topicHasButtons && topicToolBar.Position == ToolBarConstants.Vertical) ? _theme.Resources.GetString("TextDivision") : ""));
				if (wildcard.Found("Title"))
				{
					string bool_text = topicLayout.IncludeTitle ? "<!-- TITLE -->" : "";
					wildcard.ExecuteCondition("Title", bool_text != string.Empty);
					wildcard.Replace("Title", bool_text);

				}
				if (wildcard.Found("Scroll"))
				{
					// Nonscrolling keeps the Scroll block and empties the token. Scrolling drops
					// the block and writes '////' for the token.
					wildcard.ExecuteCondition("Scroll", topicLayout.Nonscrolling);
					wildcard.Replace("Scroll", topicLayout.Nonscrolling ? "" : "////");
				}
				// With position TopLeft, the %TopicToolBar% token goes into the bottom slot and
				// the top slot is emptied; every other position does the opposite.
				if (wildcard.Found("TopicToolBarTop"))
					wildcard.Replace("TopicToolBarTop", topicLayout.Position == (int)TopicLayoutPosition.TopLeft ? "" : "%TopicToolBar%");
				if (wildcard.Found("TopicToolBarBottom"))
					wildcard.Replace("TopicToolBarBottom", topicLayout.Position == (int)TopicLayoutPosition.TopLeft ? "%TopicToolBar%" : "");
				return;
			}

			string themeWindow2 = Path.Combine(window, "Layout");
			Data.LayoutRow layout = _theme.Data.Layout.FindByNode(themeWindow2);
			if (layout == null)
				return;

			FramePosition location = (FramePosition)layout.Location;
			// For JavaHelp with the frame at the bottom, everything between the two navigator
			// markers is replaced by one space while the markers are kept. The Display token is
			// then left unfilled.
			if (_theme.Platform == PlatformConstants.d2hPlatformJavaHelp && location == FramePosition.Bottom)
			{
				wildcard.ReplaceBetweenLabels("%BottomNavigator%", "%TopNavigator%", " ", false);
			}
			else if (wildcard.Found("Display"))
				wildcard.Replace("Display", GetDisplay(location));
			if (wildcard.Found("Top"))
				wildcard.Replace("Top", GetTopTextDivision(location));
			if (wildcard.Found("Bottom"))
				wildcard.Replace("Bottom", GetBottomTextDivision(location));
			if (wildcard.Found("HighlightColor"))
				wildcard.Replace("HighlightColor", GetHighlight(layout));
			if (wildcard.Found("Width"))
				wildcard.Replace("Width", layout.Width);
			if (wildcard.Found("Title"))
			{
				string bool_text = GetTitle(layout);
				wildcard.ExecuteCondition("Title", bool_text != string.Empty);
				wildcard.Replace("Title", bool_text);
			}
			if (wildcard.Found("Align"))
				wildcard.Replace("Align", layout.Alignment);
			if (wildcard.Found("Scroll"))
			{
				wildcard.ExecuteCondition("Scroll", IsNonscrolling(layout));
				wildcard.Replace("Scroll", GetScrolling(layout));
			}
		}

		private string GetHighlight(Data.LayoutRow row)
		{
			if (row.HighlightUse)
				return row.HighlightColor;
			return string.Empty;
		}

		/// <summary>
		/// Non-document frames and layouts without a title both get an empty title, and the Title
		/// block is dropped.
		/// </summary>
		private string GetTitle(Data.LayoutRow row)
		{
			if (Theme.IsNonDocumentFrame((FramePosition)row.Location))
				return string.Empty;
			if (!row.IncludeTitle)
				return string.Empty;
			return "<!-- TITLE -->";
		}

		private string GetScrolling(Data.LayoutRow row)
		{
			if (Theme.IsNonDocumentFrame((FramePosition)row.Location))
				return string.Empty;
			if (row.Nonscrolling)
				return string.Empty;
			return "////";
		}

		/// <summary>
		/// Non-document frames always count as nonscrolling, so their Scroll block is kept and the
		/// token emptied by GetScrolling.
		/// </summary>
		private bool IsNonscrolling(Data.LayoutRow row)
		{
			if (Theme.IsNonDocumentFrame((FramePosition)row.Location))
				return true;
			return row.Nonscrolling;
		}

		/// <summary>
		/// Non-document frames are hidden with 'none'; HTML leaves the display value empty and
		/// other platforms use 'inline'.
		/// </summary>
		private string GetDisplay(FramePosition position)
		{
			if (Theme.IsNonDocumentFrame(position))
				return "none";
			if (_theme.Platform == PlatformConstants.d2hPlatformHTML)
				return "";
			return "inline";
		}

		/// <summary>
		/// Maps Bottom, Top and Left to their own frameset resources; every other position uses the
		/// plain "Frameset" resource.
		/// </summary>
		private string GetFrameset(FramePosition position)
		{
			string resource = "Frameset";
			if (position == FramePosition.Bottom)
				resource = "FramesetBottom";
			else if (position == FramePosition.Top)
				resource = "FramesetTop";
			else if (position == FramePosition.Left)
				resource = "FramesetLeft";
			return _theme.Resources.GetString(resource);
		}

		/// <summary>
		/// Builds nested HTML framesets: an optional outer split for the main toolbar, a 25%/75%
		/// navigation and topic split, and an optional inner split for the left toolbar. All of it
		/// is wrapped in a Frameset condition whose else branch redirects.
		/// </summary>
		private string GetHTMLFrameset(Data.ToolBarRow mainToolbar, Data.ToolBarRow leftToolbar)
		{
			string result = "<!--#if(%Frameset%)-->\r\n";
			bool mainToolbarExistsButtons = ToolbarHasButtons(mainToolbar);
			bool leftToolbarExistsButtons = ToolbarHasButtons(leftToolbar);
			// Toolbar heights include the border margin. Example: ToolbarHeight '30' and
			// BorderMargin 4 give '34', so a horizontal main toolbar yields rows="34px, *" and a
			// vertical one rows="*, 34px".
			string mainHeight = GetCorrectedToolbarHeight(mainToolbar, _theme.BorderMargin);
			string leftHeight = GetCorrectedToolbarHeight(leftToolbar, _theme.BorderMargin);
			string leftTopFrameBorder = "";
			string leftBottomFrameBorder = "";
			string borderColorCmd = (_theme.TopicMargin > 0 && _theme.BodyColor != null) ? string.Format(" bordercolor=\"{0}\"", _theme.BodyColor) : "";
			// The grey frame borders are drawn only when there is no border margin; with a margin,
			// both border strings stay empty.
			if (_theme.BorderMargin == 0)
			{
				if (leftToolbarExistsButtons)
				{
					leftTopFrameBorder = string.Format("BORDER-{0}: #878787 1px solid;", "right");
					if (leftToolbar.Position == ToolBarConstants.Horizontal)
						leftTopFrameBorder += string.Format("BORDER-{0}: #878787 1px solid;", "top");
				}

				leftBottomFrameBorder = string.Format("BORDER-{0}: #878787 1px solid;", "right");
				// This assignment replaces the right border with a top border instead of adding to
				// it; the bottom border below is appended.
				if (!leftToolbarExistsButtons || leftToolbar.Position == ToolBarConstants.Vertical)
					leftBottomFrameBorder = string.Format("BORDER-{0}: #878787 1px solid;", "top");

				if (mainToolbarExistsButtons && mainToolbar.Position == ToolBarConstants.Vertical
					|| leftToolbarExistsButtons && leftToolbar.Position == ToolBarConstants.Vertical)
					leftBottomFrameBorder += string.Format("BORDER-{0}: #878787 1px solid;", "bottom");
			}

			if (mainToolbarExistsButtons)
			{
				result += string.Format("<frameset id=\"d2hMainLayout\" border=\"-1\" frameSpacing=\"0\" rows=\"{0}\">\r\n",
					mainToolbar.Position == ToolBarConstants.Horizontal ? string.Format("{0}px, *", mainHeight) : string.Format("*, {0}px", mainHeight));
				if (mainToolbar.Position == ToolBarConstants.Horizontal)
				{
					result += NavTopFrame;
				}
			}

			// The middle frameset uses TopicMargin for both border and spacing, or 3 when
			// TopicMargin is 0 or less. Conditional comments give IE and other browsers separate
			// copies, and only the IE copy sets frameborder.
			result += string.Format(
				"<![if !IE]>\r\n" +
				"<frameset border=\"{0}\" frameSpacing=\"{0}\"{1} cols=\"25%, 75%\" onload=\"d2hAdjustFrameSet(this);InitNavigationPanels()\" onunload=\"DestroyManager()\">\r\n" +
				"<![endif]>\r\n" +
				"<!--[if IE]>\r\n" +
				"<frameset border=\"{0}\" frameSpacing=\"{0}\"{1} frameborder=\"yes\" cols=\"25%, 75%\" onload=\"d2hAdjustFrameSet(this);InitNavigationPanels()\" onunload=\"DestroyManager()\">\r\n" +
				"<![endif]-->\r\n", 
					_theme.TopicMargin > 0 ? _theme.TopicMargin : 3, borderColorCmd);

			if (leftToolbarExistsButtons)
			{
				result += string.Format("<frameset id=\"d2hLeftBottomLayout\" border=\"0\" frameSpacing=\"0\" rows=\"{0}\">\r\n",
					leftToolbar.Position == ToolBarConstants.Horizontal ? string.Format("{0}px, *", leftHeight) : string.Format("*, {0}px", leftHeight));
				if (leftToolbar.Position == ToolBarConstants.Horizontal)
				{
					result += string.Format("<frame " + NavBottomFrame, leftTopFrameBorder);
				}
			}
			// The navigation frame shows the first pane whose URL token is non-empty, checked in
			// the order Contents, Index, Search, Favorites.
			result += string.Format(
				"<!--#if(%URLContents%)-->\r\n" +
				"<frame id=\"left\" name=\"left\" title=\"%FrameTitleNavigationPanes%\" src=\"%URLContents%\" border=\"0\" frameborder=\"no\" style=\"{0}\" onresize=\"leftResize(event);\">\r\n" +
				"<!--#else-->\r\n" +
				"<!--#if(%URLIndex%)-->\r\n" +
				"<frame id=\"left\" name=\"left\" title=\"%FrameTitleNavigationPanes%\" src=\"%URLIndex%\" border=\"0\" frameborder=\"no\" style=\"{0}\" onresize=\"leftResize(event);\">\r\n" +
				"<!--#else-->\r\n" +
				"<!--#if(%URLSearch%)-->\r\n" +
				"<frame id=\"left\" name=\"left\" title=\"%FrameTitleNavigationPanes%\" src=\"%URLSearch%\" border=\"0\" frameborder=\"no\" style=\"{0}\" onresize=\"leftResize(event);\">\r\n" +
				"<!--#else-->\r\n" +
				"<!--#if(%URLFavorites%)-->\r\n" +
				"<frame id=\"left\" name=\"left\" title=\"%FrameTitleNavigationPanes%\" src=\"%URLFavorites%\" border=\"0\" frameborder=\"no\" style=\"{0}\" onresize=\"leftResize(event);\">\r\n" +
				"<!--#endif-->\r\n" +
				"<!--#endif-->\r\n" +
				"<!--#endif-->\r\n" +
				"<!--#endif-->\r\n", 
				leftBottomFrameBorder);

			// Closing tags mirror the opening order: a vertical toolbar frame comes after its
			// content frame, then its frameset is closed.
			if (leftToolbarExistsButtons)
			{
				if (leftToolbar.Position == ToolBarConstants.Vertical)
				{
					result += string.Format("<frame " + NavBottomFrame , leftTopFrameBorder);
				}
				result += "</frameset>\r\n";
			}
			result += string.Format ("<![if !IE]>\r\n<frame id=\"right\" name=\"right\" title=\"%FrameTitleTopicText%\" src=\"_d2hblank.htm\">\r\n<![endif]>\r\n" +
				"<!--[if IE]>\r\n" +
				"<frame {0} id=\"right\" name=\"right\" title=\"%FrameTitleTopicText%\" src=\"_d2hblank.htm\">\r\n" +
				"<![endif]-->\r\n", _theme.TopicMargin > 0 ? "frameborder=\"no\"" : "");

			result += "</frameset>\r\n";
			if (mainToolbarExistsButtons)
			{
				if (mainToolbar.Position == ToolBarConstants.Vertical)
				{
					result += NavTopFrame;
				}
				result += "</frameset>\r\n";
			}
			// Outside the Frameset condition the page only redirects to %URLDefaultPage%.
			result += "<noframes>\r\n%FramesNotSupportedNavigator%\r\n</noframes>\r\n" +
				"<!--#else-->\r\n<script>window.location.href=\"%URLDefaultPage%\"</script>\r\n<!--#endif-->\r\n";
			return result;
		}

		/// <summary>
		/// Asks the Toolbar built from the row whether it has any buttons; that answer decides
		/// whether the toolbar gets a frame or a text division.
		/// </summary>
		private bool ToolbarHasButtons(Data.ToolBarRow toolBarRow)
		{
			Toolbar toolbar = Toolbar.GetToolbar(toolBarRow, _theme);
			return toolbar.HasButtons();
		}

		/// <summary>
		/// The text division goes on top for every position except DocumentBottom;
		/// GetBottomTextDivision is its exact complement.
		/// </summary>
		private string GetTopTextDivision(FramePosition position)
		{
			if (position != FramePosition.DocumentBottom)
				return _theme.Resources.GetString("TextDivision");
			return string.Empty;
		}

		private string GetBottomTextDivision(FramePosition position)
		{
			if (position == FramePosition.DocumentBottom)
				return _theme.Resources.GetString("TextDivision");
			return string.Empty;
		}
		#endregion

		#region ** Commands

		/// <summary>
		/// On HTML, toolbar HTML is inserted first, then each command under this window fills its
		/// own name, style and image tokens.
		/// </summary>
		private void SetCommands(StringBuilder text, string window)
		{
			if (_theme.Platform == PlatformConstants.d2hPlatformHTML)
				SetToolBar(text, window);
			string filter = string.Format(CommandFilterFormat, window);
			DataRow[] commands = _theme.Data.Command.Select(filter);
			foreach (DataRow command in commands)
				SetCommand(text, command, window);
		}

		/// <summary>
		/// The command name is the last segment of its node, e.g. Node Navigator\Back gives Back,
		/// and every wildcard here has that as its Name. The name token is then
		/// %StringNavigatorBack% and the style tokens are %NormalStyleNavigatorBack% and the like.
		/// </summary>
		private void SetCommand(StringBuilder text, DataRow row, string window)
		{
			string command = GetCommandFromData(row);
			string commandText = GetCommandText(command, window, row);

			SetName(text, row, new Wildcard(command, window, "String"), commandText);

			if (_theme.Platform == PlatformConstants.d2hPlatformHTML)
				SetHTMLStyles(text, window);
			SetStyle(text, row, new Wildcard(command, window, "Normal"));
			SetStyle(text, row, new Wildcard(command, window, "Unvisited"));
			SetStyle(text, row, new Wildcard(command, window, "Visited"));
			SetStyle(text, row, new Wildcard(command, window, "Rollover"));

			// Alt text is set only for picture-only commands, where the image stands in for the
			// name.
			string altText = GetCommandStyle(row) == CommandStyle.Picture ? commandText : "";
			SetImages(text, row, new Wildcard(command, window, ImageOpenColumn), altText);
			SetImages(text, row, new Wildcard(command, window, ImageClosedColumn), altText);
			SetImage(text, row, new Wildcard(command, window, ImageNormalColumn), altText);
		}

		/// <summary>
		/// Returns at once when the name token is absent, so the Show and InheritFromProject blocks
		/// are evaluated only in templates that contain the token. A picture-only command or a
		/// horizontal toolbar gets an empty name.
		/// </summary>
		private void SetName(StringBuilder text, DataRow dataRow, Wildcard wildcard, string commandText)
		{
			if (!wildcard.Found(text))
				return;
			Data.CommandRow row = (Data.CommandRow)dataRow;
			// Conditions use the command wildcard with the condition name as property, e.g. blocks
			// opened by <!--##if(%ShowNavigatorBack%)##-->.
			wildcard.ExecuteCondition(text, ShowCondition, !IsCommandEmpty(row));
			CommandStyle style = GetCommandStyle(row);
			wildcard.ExecuteCondition(text, InheritFromProjectCondition, row.InheritName
				&& (style == CommandStyle.Text || style == CommandStyle.TextPicture && IsPictureCommandEmpty(row)));

			if (style == CommandStyle.Picture)
			{
				wildcard.Replace(text, string.Empty);
				return;
			}

			if (_theme.GetPosition(wildcard.Window) == ToolBarConstants.Horizontal)
			{
				wildcard.Replace(text, string.Empty);
				return;
			}
			if (wildcard.Found(text))
				if(row.IsNameNull())
					wildcard.Replace(text, string.Empty);
				else
					wildcard.Replace(
						text, commandText);
		}

		/// <summary>
		/// Picture and Text styles test only their own part; any other style counts as empty only
		/// when both its pictures and its name are empty.
		/// </summary>
		private bool IsCommandEmpty(Data.CommandRow row)
		{
			CommandStyle style = GetCommandStyle(row);
			switch (style)
			{
				case CommandStyle.Picture:
					return IsPictureCommandEmpty(row);
				case CommandStyle.Text:
					return IsTextCommandEmpty(row);
			}

			return IsPictureCommandEmpty(row) && IsTextCommandEmpty(row);
		}

		private bool IsPictureCommandEmpty(Data.CommandRow row)
		{
			return (row.IsOpenPictureNull() || row.OpenPicture == string.Empty) &&
				   (row.IsClosePictureNull() || row.ClosePicture == string.Empty);
		}

		/// <summary>
		/// A command that inherits its name is never text-empty, even with a null or empty Name.
		/// </summary>
		private bool IsTextCommandEmpty(Data.CommandRow row)
		{
			return !row.InheritName &&
				   (row.IsNameNull() || row.Name == string.Empty);
		}

		/// <summary>
		/// UseSystem empties the style token. Otherwise the font comes from the column named by the
		/// property, e.g. Normal, and the color from that name plus Color, e.g. NormalColor.
		/// </summary>
		private void SetStyle(StringBuilder text, DataRow row, Wildcard wildcard)
		{
			wildcard.Modifier = "Style";
			if (!wildcard.Found(text))
				return;
			if ((bool)row["UseSystem"])
			{
				wildcard.Replace(text, string.Empty);
				return;
			}

			string colorProperty = wildcard.Property + "Color";
			string foreColor = (string)row[colorProperty];
			string fontValue = (string)row[wildcard.Property];
			SetStyle(text, wildcard, fontValue, foreColor);
		}

		/// <summary>
		/// Parses the invariant font string, turns it into CSS and appends the color. Nothing is
		/// parsed when the token is absent.
		/// </summary>
		private void SetStyle(StringBuilder text, Wildcard wildcard, string fontValue, string foreColor)
		{
			if (!wildcard.Found(text))
				return;
			FontConverter converter = new CultureIndependentFontConverter();
			Font font = (Font)converter.ConvertFromInvariantString(fontValue);
			StringBuilder style = FontToStyle(font);
			style.AppendFormat(AttributeFormat, "color", foreColor);
			wildcard.Replace(text, style.ToString());
		}

		/// <summary>
		/// Example: an 8.25pt bold Verdana font gives " font-family: Verdana; font-size: 8.25pt;
		/// font-style: normal; font-weight: bold; text-decoration:  none;".
		/// </summary>
		private StringBuilder FontToStyle(Font font)
		{
			StringBuilder style = new StringBuilder();
			string fontWeight = font.Bold ? "bold" : "normal";
			string fontStyle = font.Italic ? "italic" : "normal";
			// Takes the family name for language identifier 1033 (English, United States), so the
			// CSS does not depend on the UI language.
			style.AppendFormat(AttributeFormat, "font-family", font.FontFamily.GetName(1033));
			style.AppendFormat(AttributeFormat, "font-size", GetFontSize(font));
			style.AppendFormat(AttributeFormat, "font-style", fontStyle);
			style.AppendFormat(AttributeFormat, "font-weight", fontWeight);
			style.AppendFormat(AttributeFormat, "text-decoration", GetFontDecoration(font));
			return style;
		}

		private string GetFontSize(Font font)
		{
			// Invariant formatting keeps a dot as the decimal separator, so 8.25 becomes '8.25pt'
			// even under a culture that uses a comma.
			NumberFormatInfo format = CultureInfo.InvariantCulture.NumberFormat;
			string size = font.SizeInPoints.ToString(format);
			size += "pt";
			return size;
		}

		private string GetFontDecoration(Font font)
		{
			// Each value starts with a space; underline plus strikeout gives " underline
			// line-through", and a font with neither gives " none".
			StringBuilder sb = new StringBuilder();

			if (font.Underline)
				sb.Append(" underline");

			if (font.Strikeout)
				sb.Append(" line-through");

			if (sb.Length == 0)
				sb.Append(" none");

			return sb.ToString();
		}


		/// <summary>
		/// Only the Navigator window holds %CommandStylesNavigator%, which receives the CSS that
		/// ToolbarCommands builds over the whole Command table.
		/// </summary>
		private void SetHTMLStyles(StringBuilder text, string window)
		{
			if (window != "Navigator")
				return;
			Wildcard wildcard = new Wildcard(text, window);
			wildcard.Modifier = "CommandStyles";
			if (!wildcard.Found(text))
				return;
			ToolbarCommands htmlStyles = new ToolbarCommands(_theme.Data.Command);
			wildcard.Replace(text, htmlStyles.CSS);
		}

		/// <summary>
		/// Fills the plain and Tag image tokens, then three id-carrying tag variants. Each call
		/// changes the shared wildcard's Modifier, so the order of these calls sets which token
		/// each one targets.
		/// </summary>
		private void SetImages(StringBuilder text, DataRow row, Wildcard wildcard, string altText)
		{
			SetImage(text, row, wildcard, altText);
			SetRequiredImage(text, row, wildcard, "mi-5", altText);
			SetRequiredImage(text, row, wildcard, "D2H" + wildcard.Name + "Image", altText);
			SetRequiredImage(text, row, wildcard, "D2H" + wildcard.Name + "ImageClose", altText);
		}

		private void SetImage(StringBuilder text, DataRow row, Wildcard wildcard, string altText)
		{
			// The bare token is replaced with Modifier still empty, before Modifier is set to Tag;
			// changing the order would fill the wrong token.
			string propertyCopy = wildcard.Property;
			string image = GetImageFromData(row, propertyCopy);
			wildcard.Replace(text, image);
			// for html
			string html = FormatImageTag(image, null, altText);
			wildcard.Modifier = "Tag";
			if (!wildcard.Found(text))
				return;
			wildcard.Replace(text, html);
		}

		private void SetRequiredImage(StringBuilder text, DataRow row, Wildcard wildcard, string id, string altText)
		{
			// Falls back to the opposite open or closed picture when this one is empty, so a tag
			// with an id still gets an image. Example token: %OpenPictureIdmi-5NavigatorBack%.
			string image = GetImageFromData(row, wildcard.Property);
			if (image.Length == 0)
				image = GetImageFromData(row, GetAltProperty(wildcard));
			string html = FormatImageTag(image, id, altText);
			wildcard.Modifier = "Id" + id;
			if (!wildcard.Found(text))
				return;
			wildcard.Replace(text, html);
		}

		private string FormatImageTag(string image)
		{
			return FormatImageTag(image, null, null);
		}

		private string FormatImageTag(string image, string id)
		{
			return FormatImageTag(image, id, null);
		}

		/// <summary>
		/// An empty image gives an empty string, not a tag. Example: image 'Images/Theme/a.gif', id
		/// 'x', alt 'Say "Hi"' gives &lt;img src="Images/Theme/a.gif" id=x alt="Say 'Hi'"
		/// align="absMiddle" border="0"&gt;; the id value is unquoted.
		/// </summary>
		private string FormatImageTag(string image, string id, string altText)
		{
			if (image.Length == 0)
				return string.Empty;
			string idParm = string.Empty;
			if (id != null)
				if (id != null)
					idParm = " id=" + id;
			return string.Format(ImageTagFormat, image, idParm, altText != null ? altText.Replace("\"", "'") : "");
		}

		private string GetAltProperty(Wildcard wildcard)
		{
			if (wildcard.Property == ImageOpenColumn)
				return ImageClosedColumn;
			if (wildcard.Property == ImageClosedColumn)
				return ImageOpenColumn;
			return wildcard.Property;
		}

		/// <summary>
		/// Text-style commands have no images. The URL here is not relative to _file: it is
		/// Images\Theme joined with the trimmed file name.
		/// </summary>
		private string GetImageFromData(DataRow row, string column)
		{
			if (GetCommandStyle(row) == CommandStyle.Text)
				return string.Empty;
			string imageFile = GetImageFileName(row, column);
			return GetImageUrl(imageFile);
		}

		private CommandStyle GetCommandStyle(DataRow row)
		{
			return (CommandStyle)row["Style"];
		}

		private string GetCommandFromData(DataRow row)
		{
			char separator = Path.DirectorySeparatorChar;
			string node = (string)row[KeyColumn];
			string[] parts = node.Split(separator);
			// the last section contains the command's name
			return parts[parts.Length - 1];
		}

		/// <summary>
		/// An inherited name becomes a project-string token without the window, e.g. %StringBack%
		/// for command Back; otherwise the row's own Name is used.
		/// </summary>
		private string GetCommandText(string command, string window, DataRow dataRow)
		{
			Data.CommandRow row = (Data.CommandRow)dataRow;
			if (row.InheritName)
			{
				Wildcard nameProperty = new Wildcard(command, window, "String");
				return "%" + nameProperty.Property + nameProperty.Name + "%";
			}
			return row.Name;
		}

		#endregion

		#region ** Globals

		/// <summary>
		/// Example: BorderMargin 4 fills both lookup height tokens with '49', the margin plus a
		/// fixed 45.
		/// </summary>
		private void SetGlobals(StringBuilder text, string window)
		{
			Wildcard wildcard = new Wildcard(text, window);
			if (wildcard.Found("BodyColor"))
				wildcard.Replace("BodyColor", _theme.BodyColor != null ? _theme.BodyColor : "transparent");
			if (wildcard.Found("BorderMargin"))
				wildcard.Replace("BorderMargin", _theme.BorderMargin.ToString());
			if (wildcard.Found("TopicMargin"))
				wildcard.Replace("TopicMargin", _theme.TopicMargin.ToString());
			if (wildcard.Found("IndexLookupHeight") || wildcard.Found("SearchLookupHeight"))
			{
				if (wildcard.Found("IndexLookupHeight"))
					wildcard.Replace("IndexLookupHeight", (_theme.BorderMargin + 45) + "");
				if (wildcard.Found("SearchLookupHeight"))
					wildcard.Replace("SearchLookupHeight", (_theme.BorderMargin + 45) + "");
			}
		}

		#endregion

		#region ** Copying Images

		private string ThemeCustomizeFolder
		{
			get
			{
				return Path.Combine(_theme.Folder, "Customize");
			}
		}

		private string ThemeImagesFolder
		{
			get
			{
				return Path.Combine(_theme.Folder, "Images");
			}
		}

		private string ThemeImagesList
		{
			get
			{
				return Path.Combine(ThemeImagesFolder, ImageListName);
			}
		}

		/// <summary>
		/// Copies the listed images and writes ImageList.txt only when the list is non-empty;
		/// resource images are written in either case.
		/// </summary>
		private void CopyImages()
		{
			string destination = ThemeImagesFolder;
			// Prepare list of files
			StringBuilder logBuilder = new StringBuilder();
			ArrayList list = GetImageList(logBuilder);
			if (list.Count != 0)
			{
				CopyFileList(list, destination, _theme.RootImagesFolder);
				// Log a list of files into file
				FileWorks.WriteFile(ThemeImagesList, logBuilder.ToString(), true);
			}
			CopyResourceImages();
		}

		/// <summary>
		/// Resource image records are pairs of file and platforms, so i advances by two per pass.
		/// An image is saved only when its target file does not exist yet.
		/// </summary>
		private void CopyResourceImages()
		{
			string images = _theme.Resources.GetString("Images");
			string[] themeImages = images.Split(ResourceDelimiter);
			for (int i = 0; i < themeImages.Length; i++)
			{
				string file = themeImages[i];
				bool canExclude = CanExcludeResource(themeImages[i + (int)ResourceOffset.Platforms]);
				// skip File and Platforms
				i += 1;
				if(!canExclude)
				{
					Image image = (Image)_theme.Resources.GetObject(file);
					string filePath = Path.Combine(_theme.Folder, file);
					if (!File.Exists(filePath))
					{
						string dirPath = Path.GetDirectoryName(filePath);
						if (!Directory.Exists(dirPath))
							Directory.CreateDirectory(dirPath);
						image.Save(filePath);
					}
				}
			}
		}

		/// <summary>
		/// Collects background pictures, the three pictures of every non-text command and, on HTML
		/// only, toolbar background pictures. The log text builds up in logBuilder as it goes.
		/// </summary>
		private ArrayList GetImageList(StringBuilder logBuilder)
		{
			ArrayList list = new ArrayList();
			foreach (DataRow row in _theme.Data.Background.Rows)
				logBuilder.Append(AddImageToList(list, row, "Picture"));
			foreach (DataRow row in _theme.Data.Command.Rows)
				if (GetCommandStyle(row) != CommandStyle.Text)
				{
					logBuilder.Append(AddImageToList(list, row, ImageOpenColumn));
					logBuilder.Append(AddImageToList(list, row, ImageClosedColumn));
					logBuilder.Append(AddImageToList(list, row, ImageNormalColumn));
				}
			if (_theme.Platform == PlatformConstants.d2hPlatformHTML)
				foreach (DataRow row in _theme.Data.ToolBar.Rows)
					logBuilder.Append(AddImageToList(list, row, "BackgroundPicture"));
			return list;
		}

		/// <summary>
		/// Returns one log line, or an empty string when the cell is empty. Each list entry carries
		/// the gradient parameter after ThemeConstants.FileParameterSeparator so CopyFileList knows
		/// how to copy it.
		/// </summary>
		private string AddImageToList(ArrayList list, DataRow row, string imageName)
		{
			string fileName = GetImageFileName(row, imageName);
			if (fileName == string.Empty)
				return fileName;
			// Add parameter: gradient toolbar height
			if(!list.Contains(fileName))
				list.Add(fileName + ThemeConstants.FileParameterSeparator + GetGradientParameter(row));
			string folder = (string)row[KeyColumn];
			folder = Path.Combine(folder, imageName);
			fileName = GetImageUrl(fileName);
			return string.Format(ImageListFormat, folder, fileName);
		}

		private void CopyFileList(ArrayList list, string destination, string source)
		{
			string fileName = null, filePathSource = null, filePathTarget = null, directory = null, par = null;
			int parStart;
			foreach (object name in list)
			{
				fileName = (string)name;
				// The parameter is split off at the last separator, leaving the relative file
				// name. A source file that does not exist is skipped without error.
				parStart = fileName.LastIndexOf(ThemeConstants.FileParameterSeparator);
				if (parStart >= 0)
				{
					par = fileName.Substring(parStart + 1);
					fileName = fileName.Substring(0, parStart);
				}
				filePathSource = Path.Combine(source, fileName);
				if (File.Exists(filePathSource))
				{
					filePathTarget = Path.Combine(destination, fileName);
					directory = Path.GetDirectoryName(filePathTarget);
					if (!Directory.Exists(directory))
						Directory.CreateDirectory(directory);
					// Non-gradient files are copied as is; gradient ones are converted with the
					// toolbar height parsed from the parameter.
					if (par != ThemeConstants.FileParameterNotGradient)
						ColorsHelper.ConvertToGradient(filePathSource, filePathTarget, int.Parse(par));
					else
						File.Copy(filePathSource, filePathTarget, true);
				}
			}
		}

		/// <summary>
		/// Only a gradient toolbar row passes its ToolbarHeight; every other row, including
		/// background and command rows, gets the not-gradient marker.
		/// </summary>
		private string GetGradientParameter(DataRow row)
		{
			Data.ToolBarRow toolbar = row as Data.ToolBarRow;
			if (toolbar == null || !IsGradientToolbar(toolbar))
				return ThemeConstants.FileParameterNotGradient;
			return toolbar.ToolbarHeight;
		}
		/// <summary>
		/// Rounded means Modern appearance drawn without a usable picture, or with the gradient
		/// flag set; such toolbars get a transparent background color.
		/// </summary>
		private bool IsRoundedToolbar(Data.ToolBarRow toolbar)
		{
			return (toolbar.Appearance == ToolBarConstants.AppearanceModern)
				&& (toolbar.IsUseBackgroundPictureNull() || !toolbar.UseBackgroundPicture || toolbar.IsBackgroundPictureNull() || toolbar.BackgroundPicture == ""
				|| !toolbar.IsUseGradientBackgroundNull() && toolbar.UseGradientBackground);
		}
		/// <summary>
		/// Gradient needs the ModernGradient appearance, a non-empty picture and the gradient flag,
		/// all together.
		/// </summary>
		private bool IsGradientToolbar(Data.ToolBarRow toolbar)
		{
			return toolbar.Appearance == ToolBarConstants.AppearanceModernGradient
				&& !toolbar.IsUseBackgroundPictureNull() && toolbar.UseBackgroundPicture && !toolbar.IsBackgroundPictureNull() && toolbar.BackgroundPicture != ""
				&& !toolbar.IsUseGradientBackgroundNull() && toolbar.UseGradientBackground;
		}

		/// <summary>
		/// Same pair layout as CopyResourceImages, but writes raw byte arrays, and overwrites
		/// existing files when overrideIfExist is true.
		/// </summary>
		private void ExtractBinFilesFromResx(string name, bool overrideIfExist)
		{
			string resource = _theme.Resources.GetString(name);
			string[] themeResources = resource.Split(ResourceDelimiter);
			for (int i = 0; i < themeResources.Length; i++)
			{
				string file = themeResources[i];
				bool canExclude = CanExcludeResource(themeResources[i + (int)ResourceOffset.Platforms]);
				// skip File and Platforms and go to next Extension
				i += 1;
				if(!canExclude)
				{
					byte[] image = (byte[])_theme.Resources.GetObject(file);
					string filePath = Path.Combine(_theme.Folder, file);
					if (overrideIfExist || !File.Exists(filePath))
					{
						string dirPath = Path.GetDirectoryName(filePath);
						if (!Directory.Exists(dirPath))
							Directory.CreateDirectory(dirPath);
						FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
						fs.Write(image, 0, image.Length); fs.Close();
					}
				}
			}
		}

		private void CopyResourceBinaries()
		{
		}

		/// <summary>
		/// Acts only on the HTML Help platform: builds the strip from the topic command's pictures,
		/// saves it under a free name and logs it under the IconStrip key.
		/// </summary>
		private void CreateIconStrip(string folder, StringBuilder logBuilder)
		{
			if (_theme.Platform != PlatformConstants.d2hPlatformHTMLHelp)
				return;
			IconStrip strip = GetIconStrip();
			string path = GetIconStripPath(folder);
			strip.Save(path);
			logBuilder.AppendFormat(ImageListFormat, IconStripKey, path);
		}

		private string GetIconStripPath(string folder)
		{
			// Tries toc.bmp, toc1.bmp, toc2.bmp and so on in the folder and returns the first name
			// that does not exist yet.
			int index = 0;
			string path = CreateIconStripPath(folder, index);
			while (File.Exists(path))
			{
				index++;
				path = CreateIconStripPath(folder, index);
			}
			return path;
		}

		private string CreateIconStripPath(string folder, int index)
		{
			string name = IconStripName;
			if (index != 0)
				name += index.ToString();
			name = Path.Combine(folder, name);
			return Path.ChangeExtension(name, IconStripExtension);
		}

		private IconStrip GetIconStrip()
		{
			// A text-style command gives an empty strip; otherwise each picture whose file exists
			// under RootImagesFolder is added.
			IconStrip strip = new IconStrip();
			DataRow row = _theme.Data.Command.FindByNode(IconStripNode);
			if (GetCommandStyle(row) != CommandStyle.Text)
			{
				AddIconToStrip(row, ImageOpenColumn, strip, IconStrip.Item.Open);
				AddIconToStrip(row, ImageClosedColumn, strip, IconStrip.Item.Closed);
				AddIconToStrip(row, ImageNormalColumn, strip, IconStrip.Item.Normal);
			}
			return strip;
		}

		private void AddIconToStrip(DataRow row, string imageName, IconStrip strip, IconStrip.Item item)
		{
			string fileName = GetImageFileName(row, imageName);
			if (fileName == string.Empty)
				return;
			fileName = Path.Combine(_theme.RootImagesFolder, fileName);
			if (File.Exists(fileName))
				strip.Add(item, fileName);
		}

		/// <summary>
		/// For gradient toolbars whose source is not 1 pixel wide and exactly ToolbarHeight tall,
		/// the URL is pointed at a sized name. Example: bar.gif with height 30 becomes bar_30.gif
		/// in the same folder, with slashes.
		/// </summary>
		private string GetToolbarImageUrl(Data.ToolBarRow toolbar, string fileName, string relativeTo)
		{
			string path = GetImageUrl(fileName, relativeTo, false);
			string src = Path.Combine(_theme.RootImagesFolder, fileName);
			if (File.Exists(src) && IsGradientToolbar(toolbar))
			{
				Size srcSize = ColorsHelper.GetPictureSize(src);
				// if size != 1 x ToolbarHeight
				if (srcSize.Width != 1 || srcSize.Height != int.Parse(toolbar.ToolbarHeight))
				{
					// suggesting the picture was converted to height = ToolbarHeight
					// converting path to Images/folder/image_ToolbarHeight.gif => copy version
					path = Path.GetDirectoryName(path) + "\\" + Path.GetFileNameWithoutExtension(path) + "_" + toolbar.ToolbarHeight + Path.GetExtension(path);
					path = path.Replace("\\", "/");
				}
			}
			return path;
		}

		private string GetImageUrl(string fileName)
		{
			return GetImageUrl(fileName, null, false);
		}

		private string GetImageUrl(string fileName, string relativeTo)
		{
			return GetImageUrl(fileName, relativeTo, false);
		}

		private string GetImageUrl(string fileName, bool makeApostrophe)
		{
			return GetImageUrl(fileName, null, makeApostrophe);
		}

		/// <summary>
		/// An empty name returns empty with no prefix. Without relativeTo the path is Images\Theme
		/// plus the file; with it, the path is relative to that file. _addDirOffset prefixes
		/// %REL_DELTADIR%, and makeApostrophe wraps the result in single quotes.
		/// </summary>
		private string GetImageUrl(string fileName, string relativeTo, bool makeApostrophe)
		{
			if (fileName.Length == 0)
				return fileName;
			UriBuilder target = new UriBuilder("http");
			if (relativeTo == null)
				target.Path = Path.Combine(TargetImagesFolder, fileName);
			else
				target.Path = GetImagePathRelativeTo(fileName, relativeTo);
			string result = target.Path;
			if (_addDirOffset)
				result = result.Insert(0, "%REL_DELTADIR%");
            if (!makeApostrophe)
				return result;
			return "'" + result + "'";
		}

		private string GetImagePathRelativeTo(string imageFile, string relativeFile)
		{
			// Example: template Folder\nav.htm and image a.gif resolve to
			// Folder\Images\Theme\a.gif, which makes the relative URL Images/Theme/a.gif.
			string imageFolder = Path.Combine(_theme.Folder, TargetImagesFolder);
			Uri image = new Uri(Path.Combine(imageFolder, imageFile));
			Uri relativeTo = new Uri(relativeFile);
			return relativeTo.MakeRelativeUri(image).OriginalString;
		}

		private string GetImageFileName(DataRow row, string column)
		{
			// A null cell gives an empty string; other values are trimmed, so a name with only
			// spaces also counts as empty.
			if (row.IsNull(column))
				return string.Empty;
			string file = (string)row[column];
			return file.Trim();
		}

		#endregion

		#region ** Localization

		/// <summary>
		/// Replaces fixed English sample texts with their localized versions. Each phrase is
		/// matched exactly, including the leading space of " to continue.".
		/// </summary>
		private void Localize(StringBuilder text)
		{
			Localize(text, "child 1");
			Localize(text, "child 2");
			Localize(text, "child 3");
			Localize(text, "first keyword");
			Localize(text, "second keyword");
			Localize(text, "third keyword");
			Localize(text, "Sample Topic");
			Localize(text, "First Topic");
			Localize(text, "Second Topic");
			Localize(text, "Third Topic");
			Localize(text, "Fourth Topic");
			Localize(text, "Click here");
			Localize(text, " to continue.");
			Localize(text, "Your browser does not support frames.");
		}

		private void Localize(StringBuilder text, string value)
		{
			// StringBuilder.Replace changes the builder in place, so the caller's text is updated.
			text = text.Replace(value, C1Localizer.GetString(value));
		}
        #endregion

        #region ** Customization
		protected virtual void SetThemeCustomization(StringBuilder text, string window)
		{
			// Hands the window's customization tokens to a ThemeCustomizer built over the same
			// text. The method is virtual so derived builders can change this step.
			ThemeCustomizer customizer = new ThemeCustomizer(_theme, text, window);
			customizer.Build();
			text = customizer.ToStringBuilder();
		}
        #endregion

		#region ** Strings

		private string GetStringProperty(string window, bool inherit, Data.StringValueRow value)
		{
			// An inherited string becomes a token such as %StringSearchTitle% for window Search
			// and name Title; otherwise the stored value is used.
			if (inherit)
				return string.Format("%String{0}{1}%", window, value.Name);
			// for using the string with javascript via _objCustom
			if (window == "Favorites" && value.Name == "Delete")
				return value.Value.Replace("\"", "\\\"");
			return value.Value;
		}

		protected void SetStrings(StringBuilder text, string window)
		{
			// Quotes in the e-mail subject are escaped with backslashes before it replaces
			// %EMail.Subject%.
			if (_theme.EMailSubject != null)
				text.Replace("%EMail.Subject%", _theme.EMailSubject.Replace("\"", "\\\""));
			string stringName = Path.Combine(window, "Strings");
			Data.StringsRow row = _theme.Data.Strings.FindByName(stringName);
			if (row == null)
				return;
			Wildcard wildcard = new Wildcard(text, window);
			Data.StringValueRow[] values = row.GetStringValueRows();
			bool inherit = row.InheritName;
			bool isFavorites = window == "Favorites";
			// Only Favorites has the Inherit block and per-string blocks; a string's block is kept
			// only when its value is non-empty.
			if (isFavorites)
				wildcard.ExecuteCondition("Inherit", inherit);
			for (int i = 0; i < values.Length; i++)
			{
				if (wildcard.Found(values[i].Name))
				{
					if (isFavorites)
						wildcard.ExecuteCondition(values[i].Name, !values[i].IsValueNull() && values[i].Value.Length > 0);
					wildcard.Replace(values[i].Name, GetStringProperty(window, inherit, values[i]));
				}
			}
		}
		#endregion ** Strings

		#region ** Messages
		protected void SetMessageStrings(StringBuilder text, string window)
		{
			MessageInjector injector = new MessageInjector(_theme, text, window);
			injector.Build();
		}
		#endregion

		#region ** Topic Text
		protected bool UseIndentation
		{
			get
			{
				// Indentation is on by default when there is no topic text layout row.
				return _theme.Data.TopicTextLayout.Rows.Count <= 0
					|| ((Data.TopicTextLayoutRow)_theme.Data.TopicTextLayout.Rows[0]).ShowIndent;
			}
		}
		protected void SetTopicTextLayout(StringBuilder text)
		{
			Wildcard wildcard = new Wildcard(text, "");
			wildcard.ExecuteCondition("UseIndentation", this.UseIndentation);
		}
		#endregion

		#region ** Alt Picture Strings

		/// <summary>
		/// The following codes set the following tags:
		/// Picture of alternative text to be used with Closed books without a topic attached,
		/// Picture of alternative text to be used with Open books without a topic attached,
		/// Picture of alternative text to be used with Closed books with a topic attached,
		/// Picture of alternative text to be used with Open books with a topic attached
		/// and Picture of alternative text to be used with topic file respectively.
		/// </summary>
		protected void SetAltPictureStrings(StringBuilder text)
		{
			// Only the first row is used; with no rows, every alt-text token stays in place.
			DataRowCollection drc = _theme.Data.AltPictureStrings.Rows;
			if (drc.Count < 1)
				return;
			Data.AltPictureStringsRow row = (Data.AltPictureStringsRow)drc[0];

			Wildcard wildcard = new Wildcard(text, "");
			if (wildcard.Found("PictAltClosedBookWithoutTopic"))
				wildcard.Replace("PictAltClosedBookWithoutTopic", row.PictAltClosedBookWithoutTopic);
			if (wildcard.Found("PictAltOpenBookWithoutTopic"))
				wildcard.Replace("PictAltOpenBookWithoutTopic", row.PictAltOpenBookWithoutTopic);
			if (wildcard.Found("PictAltClosedBookWithTopic"))
				wildcard.Replace("PictAltClosedBookWithTopic", row.PictAltClosedBookWithTopic);
			if (wildcard.Found("PictAltOpenBookWithTopic"))
				wildcard.Replace("PictAltOpenBookWithTopic", row.PictAltOpenBookWithTopic);
			if (wildcard.Found("PictAltTopic"))
				wildcard.Replace("PictAltTopic", row.PictAltTopic);
		}

		/// <summary>
		/// The tag that will be replaced with the title of the hotspot frame
		/// when the frame is accessed via a hotspot link
		/// </summary>
		protected void SetHotSpotTitles(StringBuilder text)
		{
			// Returns early when the token is absent or there is no row; only the first row's Jump
			// text is used.
			Wildcard wildcard = new Wildcard(text, "");
			if (!wildcard.Found("TitleHotSpotJump"))
				return;
			DataRowCollection drc = _theme.Data.HotSpotTitles.Rows;
			if (drc.Count < 1)
				return;
			Data.HotSpotTitlesRow row = (Data.HotSpotTitlesRow)drc[0];
			wildcard.Replace("TitleHotSpotJump", row.Jump);
		}
		#endregion

		#region ** Accessibility Strings

		protected void SetOtherAccessibilityStrings(StringBuilder text)
		{
			// Only the first row is used; tokens use an empty window, so they are matched in every
			// window's templates.
			DataRowCollection drc = _theme.Data.OtherAccessibilityStrings.Rows;
			if (drc.Count < 1)
				return;
			Data.OtherAccessibilityStringsRow row = (Data.OtherAccessibilityStringsRow)drc[0];

			Wildcard wildcard = new Wildcard(text, "");
			if (wildcard.Found("ManyTopicsFound"))
				wildcard.Replace("ManyTopicsFound", row.StringFoundMany);
			if (wildcard.Found("FrameTitleTopicNavigation"))
				wildcard.Replace("FrameTitleTopicNavigation", row.FrameTopicNavigation);
			if (wildcard.Found("FrameTitleTopTopicNavigation"))
				wildcard.Replace("FrameTitleTopTopicNavigation", row.FrameTopTopicNavigation);
			if (wildcard.Found("FrameTitleBottomTopicNavigation"))
				wildcard.Replace("FrameTitleBottomTopicNavigation", row.FrameBottomTopicNavigation);
			if (wildcard.Found("FrameTitleNavigationPanes"))
				wildcard.Replace("FrameTitleNavigationPanes", row.FrameNavigationPanes);
			if (wildcard.Found("FrameTitleTopicText"))
				wildcard.Replace("FrameTitleTopicText", row.FrameTopicText);
			if (wildcard.Found("FrameTitleIndexLookupPane"))
				wildcard.Replace("FrameTitleIndexLookupPane", row.FrameIndexLookupPane);
			if (wildcard.Found("FrameTitleIndexResultList"))
				wildcard.Replace("FrameTitleIndexResultList", row.FrameIndexResultList);
			if (wildcard.Found("FrameTitleSearchLookupPane"))
				wildcard.Replace("FrameTitleSearchLookupPane", row.FrameSearchLookupPane);
			if (wildcard.Found("FrameTitleSearchResultList"))
				wildcard.Replace("FrameTitleSearchResultList", row.FrameSearchResultList);
		}

		#endregion

		#region ** Breadcrumbs

		/// <summary>
		/// Acts only on Navigator templates and the first Breadcrumbs row. The
		/// %BreadcrumbsNavigator% token becomes the marker only in main.theme, and empty elsewhere.
		/// </summary>
		protected void SetBreadcrumbs(StringBuilder text, string window, string fileName)
		{
			if (window != "Navigator")
				return;
			DataRowCollection drc = _theme.Data.Breadcrumbs.Rows;
			if (drc.Count < 1)
				return;
			Data.BreadcrumbsRow row = (Data.BreadcrumbsRow)drc[0];

			Wildcard wildcard = new Wildcard(text, window);
			if (wildcard.Found("UseBreadcrumbs"))
				wildcard.ExecuteCondition("UseBreadcrumbs", row.UseBreadcrumbs);
			if (wildcard.Found("BreadcrumbsIncludeCurrentTopic"))
				wildcard.ExecuteCondition("BreadcrumbsIncludeCurrentTopic", row.IncludeCurrentTopic);
			if (wildcard.Found("Breadcrumbs"))
				wildcard.Replace("Breadcrumbs",
				                 string.Compare(fileName, MainTheme, true) == 0
				                 	? "<!-- BREADCRUMBS -->"
				                 	: "");
			if (wildcard.Found("BreadcrumbsLabel"))
				wildcard.Replace("BreadcrumbsLabel", row.InheritLabel ? "%BreadcrumbsLabel%" : row.Label);
			if (wildcard.Found("BreadcrumbsLinkSeparator"))
				wildcard.Replace("BreadcrumbsLinkSeparator", row.LinkSeparator);
			if (wildcard.Found("BreadcrumbsSeparatorStyle"))
				wildcard.Replace("BreadcrumbsSeparatorStyle", row.UseSeparator ? "1px solid gray" : "none");

			// With default styles every style token is emptied and the method stops; otherwise
			// each token gets an inline style built from its font and color values.
			if (row.UseDefaultStyles && wildcard.Found("BreadcrumbsStyleContentsOnly"))
				wildcard.Replace("BreadcrumbsStyleContentsOnly", "");
			if (row.UseDefaultStyles && wildcard.Found("BreadcrumbsStyleNormal"))
				wildcard.Replace("BreadcrumbsStyleNormal", "");
			if (row.UseDefaultStyles && wildcard.Found("BreadcrumbsStyleSelected"))
				wildcard.Replace("BreadcrumbsStyleSelected", "");
			if (row.UseDefaultStyles && wildcard.Found("BreadcrumbsStyleHover"))
				wildcard.Replace("BreadcrumbsStyleHover", "");
			if (row.UseDefaultStyles && wildcard.Found("BreadcrumbsStyleLabel"))
				wildcard.Replace("BreadcrumbsStyleLabel", "");
			if (row.UseDefaultStyles && wildcard.Found("BreadcrumbsStyleLinkSeparator"))
				wildcard.Replace("BreadcrumbsStyleLinkSeparator", "");
			if (row.UseDefaultStyles)
				return;
			// These wildcards have no text attached and take the style name as their property,
			// giving tokens such as %BreadcrumbsStyleNormalNavigator%.
			SetStyle(text, new Wildcard(window, "BreadcrumbsStyleContentsOnly"), row.ContentsOnlyStyle, row.ContentsOnlyColor);
			SetStyle(text, new Wildcard(window, "BreadcrumbsStyleNormal"), row.NormalStyle, row.NormalColor);
			SetStyle(text, new Wildcard(window, "BreadcrumbsStyleSelected"), row.SelectedStyle, row.SelectedColor);
			SetStyle(text, new Wildcard(window, "BreadcrumbsStyleHover"), row.HoverStyle, row.HoverColor);
			SetStyle(text, new Wildcard(window, "BreadcrumbsStyleLabel"), row.LabelStyle, row.LabelColor);
			SetStyle(text, new Wildcard(window, "BreadcrumbsStyleLinkSeparator"), row.LinkSeparatorStyle, row.LinkSeparatorColor);
		}

		#endregion

		#region ** Menu, Highlight and Toolbars

		protected void SetMenuStyle(StringBuilder text)
		{
			Wildcard wildcard = new Wildcard(text, "");
			// Removes the one separator character after the prefix, so a node PopupMenu\Links
			// gives window PopupMenuLinks, and the wildcard then matches %PopupMenuLinks% and
			// %BackgroundPopupMenuLinks%.
			int prefixLength = "PopupMenu".Length;
			foreach (Data.MenuRow row in _theme.Data.Menu)
			{
				wildcard.Window = row.Node.Remove(prefixLength, 1);
				SetStyle(text, wildcard, row.Font, row.ForeColor);
				if (wildcard.Found("Background"))
					wildcard.Replace("Background", row.BgColor);
				if (wildcard.Found("ForeColor"))
					wildcard.Replace("ForeColor", row.ForeColor);
				if (wildcard.Found("UseBorder"))
					wildcard.ExecuteCondition("UseBorder", row.UseBorder);
				if (wildcard.Found("BorderColor"))
					wildcard.Replace("BorderColor", row.BorderColor);
			}
		}

		protected void SetHighlight(StringBuilder text)
		{
			Wildcard wildcard = new Wildcard(text, "");
			// Same node-to-window scheme as SetMenuStyle with the prefix Search, e.g.
			// Search\Results gives %BgColorSearchResults%.
			int prefixLength = "Search".Length;
			foreach (Data.HighlightRow row in _theme.Data.Highlight)
			{
				wildcard.Window = row.Node.Remove(prefixLength, 1);
				if (wildcard.Found("HighlightInitialState"))
					wildcard.ExecuteCondition("HighlightInitialState", row.HighlightInitialState);
				if (wildcard.Found("ShowHiglightCheckbox"))
					wildcard.ExecuteCondition("ShowHiglightCheckbox", row.ShowHiglightCheckbox);
				if (wildcard.Found("BgColor"))
					wildcard.Replace("BgColor", row.BgColor);
				if (wildcard.Found("ForeColor"))
					wildcard.Replace("ForeColor", row.ForeColor);
			}
		}

		/// <summary>
		/// Window is the literal ToolBar, so the Main toolbar's token is %MainToolBar%. The HTML
		/// comes from the cache or is generated once; a null Toolbar fills an empty string.
		/// </summary>
		private void SetToolBar(StringBuilder text, string window)
		{
			Wildcard wildcard = new Wildcard(text, "ToolBar");
			string html, name;
			Toolbar toolbar;
			foreach (Data.ToolBarRow row in _theme.Data.ToolBar)
			{
				name = row.Name;
				if (wildcard.Found(name))
				{
					html = _htmlToolBarCache[name];
					if (html == null)
					{
						toolbar = Toolbar.GetToolbar(row, _theme);
						if (toolbar != null)
						{
							html = toolbar.GetHTML();
							_htmlToolBarCache[name] = html;
						}
						else
							html = string.Empty;
					}
					wildcard.Replace(name, html);
				}
			}
			// The automatic TOC sync block is kept only when no toolbar button already syncs the
			// TOC.
			wildcard.ExecuteCondition("AutomaticSyncToc", !Toolbar.HasSyncTOCInToolbars(_theme.Data.Button, false));
		}

		#endregion

		#region ** Wildcard
		/// <summary>
		/// Token helper whose ToString gives %{Property}{Modifier}{Window}{Name}%; e.g. property
		/// Normal, modifier Style, window Navigator and name Back give %NormalStyleNavigatorBack%.
		/// An instance made with a StringBuilder uses it as its stored text, while the other
		/// overloads take a text on each call.
		/// </summary>
		private class Wildcard
		{
			private string _name;
			private string _window;
			private string _property;
			private string _modifier;
			private StringBuilder _text;
			/// <summary>
			/// Has no stored text, so only the overloads that take a StringBuilder can be used with
			/// it.
			/// </summary>
			public Wildcard(string window, string property)
			{
				Initialize(string.Empty, window, property, string.Empty);
			}
			public Wildcard(StringBuilder text, string window)
			{
				_text = text;
				Initialize(string.Empty, window, string.Empty, string.Empty);
			}
			public Wildcard(string name, string window, string property)
			{
				Initialize(name, window, property, string.Empty);
			}
			private void Initialize(string name, string window, string property, string modifier)
			{
				_name = name;
				_window = window;
				_property = property;
				_modifier = modifier;
			}
			public string Name
			{
				get
				{
					return _name;
				}
				set
				{
					_name = value;
				}
			}
			public string Window
			{
				get
				{
					return _window;
				}
				set
				{
					_window = value;
				}
			}
			public string Property
			{
				get
				{
					return _property;
				}
				set
				{
					_property = value;
				}
			}
			public string Modifier
			{
				get
				{
					return _modifier;
				}
				set
				{
					_modifier = value;
				}
			}

			public bool Found(StringBuilder text)
			{
				string wildcard = ToString();
				// Plain substring search on the whole text: case-sensitive, and true on the first
				// match.
				return text.ToString().IndexOf(wildcard) >= 0;
			}

			public bool Found(string property)
			{
				// Swaps in the given property to build the token, then restores it, so one
				// instance can probe many tokens; e.g. window Navigator and 'Width' search for
				// %WidthNavigator%.
				string saveProperty = _property;
				_property = property;
				string wildcard = ToString();
				_property = saveProperty;
				return _text.ToString().IndexOf(wildcard) >= 0;
			}

			public void Replace(StringBuilder text, string data)
			{
				// Replaces every occurrence in place, so callers see the change without using a
				// return value.
				text = text.Replace(ToString(), data);
			}

			public void Replace(string property, string data)
			{
				string saveProperty = _property;
				_property = property;
				Replace(_text, data);
				_property = saveProperty;
			}

			public override string ToString()
			{
				return string.Format("%{0}{1}{2}{3}%", _property, _modifier, _window, _name);
			}

			/// <summary>
			/// Edits the stored text between the first occurrences of two markers, whatever their
			/// order. With bReplaceIncludeLabels false only the text between them is replaced and
			/// both markers stay; with true, the markers go as well. It returns false when a marker
			/// is missing or the markers overlap.
			/// </summary>
			public bool ReplaceBetweenLabels(string strFirstMarker, string strSecondMarker, string strData, bool bReplaceIncludeLabels)
			{
				string strText = _text.ToString();
				// find first occurrence for the first marker and discard if not found
				int intEndPoint = strText.IndexOf(strFirstMarker);
				if (intEndPoint == -1)
					return false;
				// find first occurrence for the second marker and discard if not found
				int intStartPoint = strText.IndexOf(strSecondMarker);
				if (intStartPoint == -1)
					return false;
				// swap if startpoint > endpoint
				bool bWasSwapped = false;
				// After the swap, intEndPoint holds the earlier marker and intStartPoint the later
				// one, whatever the names suggest.
				if (intStartPoint < intEndPoint)
				{
					int intTemp = intEndPoint;
					intEndPoint = intStartPoint;
					intStartPoint = intTemp;
					bWasSwapped = true;
				}
				if (bReplaceIncludeLabels)
					intStartPoint += (bWasSwapped) ? strFirstMarker.Length : strSecondMarker.Length;
				else
					intEndPoint += (bWasSwapped) ? strSecondMarker.Length : strFirstMarker.Length;
				if (intEndPoint > intStartPoint)
					return false;
				_text = _text.Remove(intEndPoint, (intStartPoint - intEndPoint));
				_text.Insert(intEndPoint, strData);
				return true;
			}

			/* if(varName) .... [else ...] endif */
			private void EvalBoilerplate(bool varValue)
			{
				// Resolves every block opened by <!--##if(token)##--> for this wildcard's token.
				// When varValue is true it keeps the if part and drops the else part; otherwise it
				// keeps the else part or drops the block. The tags themselves are always removed.
				string tagSt;
				string varStr = this.ToString();
                tagSt = string.Format("<!--##if({0})##-->", varStr);
				// Look for a match of the open tag
				string srcTxt;
				srcTxt = _text.ToString();

				int tempPos = srcTxt.IndexOf(tagSt);
				while (tempPos != -1)
				{
					int tempEl = -1;
					int tempEn = -1;
					int iof = 0;
					// iof counts nested if tags, so only the else and endif at the opening tag's
					// depth are taken; the tag widths are 15 for else, 16 for endif and 9 for the
					// if prefix.
					int endP = srcTxt.IndexOf("<!--##", tempPos + 1);
					while (endP != -1)
					{
						if (String.Compare(srcTxt.Substring(endP, 15), "<!--##else##-->", true) == 0)
						{
							if (iof == 0)
								tempEl = endP;
						}
						else if (String.Compare(srcTxt.Substring(endP, 16), "<!--##endif##-->", true) == 0)
						{
							if (iof == 0)
							{
								tempEn = endP;
								break;
							}
							--iof;
						}
						else if (String.Compare(srcTxt.Substring(endP, 9), "<!--##if(", true) == 0)
						{
							++iof;
						}
						endP = srcTxt.IndexOf("<!--##", endP + 1);
					}

					// With no matching endif, the method stops and leaves this block and any later
					// ones unchanged.
					if (endP == -1)
						return;

					// now insert/delete text as per the value of varValue
					if (tempEl != -1)
					{
						// The later range is removed first, so the earlier start index is still
						// valid for the second removal.
						if (varValue)
						{
							_text.Remove(tempEl, tempEn - tempEl + 16);
							_text.Remove(tempPos, tagSt.Length);
						}
						else
						{
							_text.Remove(tempEn, 16);
							_text.Remove(tempPos, tempEl - tempPos + 15);
						}
					}
					else
					{
						if (varValue)
						{
							_text.Remove(tempEn, 16);
							_text.Remove(tempPos, tagSt.Length);
						}
						else
						{
							_text.Remove(tempPos, tempEn - tempPos + 16);
						}
					}

					// check for other occurence of required condition
					srcTxt = _text.ToString();
					// The search resumes at the same position, because removals have shifted the
					// text after it.
					tempPos = srcTxt.IndexOf(tagSt, tempPos);
				}
			}

			public void ExecuteCondition(string varName, bool value)
			{
				// Example: window Navigator with 'UseBreadcrumbs' resolves blocks opened by
				// <!--##if(%UseBreadcrumbsNavigator%)##-->; the property is restored afterwards.
				string prop = _property;
				_property = varName;
				EvalBoilerplate(value);
				_property = prop;
			}

			public void ExecuteCondition(StringBuilder text, string varName, bool value)
			{
				// Works on the given text for this one call, then restores the stored text and
				// property.
				string prop = _property;
				_property = varName;
				StringBuilder savedText = _text;
				_text = text;
				EvalBoilerplate(value);
				_property = prop;
				_text = savedText;
			}
		}
		#endregion

		#region ** MessageInjector

		/// <summary>
		/// Replaces message tokens in a window's text with content from the message files named in
		/// the Message table.
		/// </summary>
		internal class MessageInjector : ThemeCustomizer
		{
			public MessageInjector(Theme theme, StringBuilder text, string window) : base(theme, text, window) { }

			public override void Build()
			{
				DataRowCollection drc = _theme.Data.Message.Rows;
				Data.MessageRow row;
				bool windowsFound;
				// A row applies when its Windows list is null, or when its list contains this
				// window name joined with Message, e.g. Navigator\Message.
				string propertyName = Path.Combine(_strObjectName, "Message");
				Wildcard wildcard = new Wildcard(_themeText, _strObjectName);

				for (int i = 0; i < drc.Count; i++)
				{
					row = (Data.MessageRow)drc[i];
					if (wildcard.Found(row.Name))
					{
						windowsFound = row.IsWindowsNull();
						if(!windowsFound)
						{
							string[] windows = row.Windows.Split(ThemeBuilder.ResourceDelimiter);
							windowsFound = Array.IndexOf<string>(windows, propertyName) > -1;
						}
						if (windowsFound)
							wildcard.Replace
							(
								row.Name,
								GetInsertedHTML(row.Value)
							);
					}
				}
			}

			protected override string GetHtmlSource(DocumentEditor editor)
			{
				return editor.GetHtmlSource();
			}

			protected override string GetImageTag(DocumentEditor editor)
			{
				// Formats the base ImageTagTemplate with a path under Messages/, made relative to
				// RootMessageFolder by the editor.
				return string.Format
				(
					ImageTagTemplate,
					string.Format("{0}/{1}", "Messages",
						editor.GetRelativePath(_theme.RootMessageFolder)
					)
				);
			}

			protected override string GetInsertedHTML(string strFileName)
			{
				// Unknown file types give an empty string. A message file missing from
				// RootMessageFolder is first written from the resource of the same name, and an
				// empty or failing resource gives an empty string.
				IncludeFileType fileType = CustomDocumentVerifier.GetFileType(strFileName);
				string strResult = string.Empty;
				if (fileType != IncludeFileType.Unknown)
				{
					string commonFile = Path.Combine(_theme.RootMessageFolder, strFileName);
					if(!File.Exists(commonFile))
					{
						try
						{
							strResult = _theme.Resources.GetString(strFileName);
							if(strResult != null && strResult.Length > 0)
							{
								string directory = Path.GetDirectoryName(commonFile);
								if (!Directory.Exists(directory))
									Directory.CreateDirectory(directory);
								// StreamWriter without an encoding writes UTF-8.
								StreamWriter fileStream = new StreamWriter(commonFile);
								fileStream.Write(strResult);
								fileStream.Close();
							}
							else
								return string.Empty;
						}
						catch
						{
							return string.Empty;
						}
					}
					strResult = "";
					// HTML files contribute their source, and images an img tag; any other known
					// type leaves the result empty.
					DocumentEditor editor = new MessageDocumentEditor();
					editor.Open(commonFile);
					if (fileType == IncludeFileType.Html)
						strResult = GetHtmlSource(editor);
					else if (fileType == IncludeFileType.Image)
						strResult = GetImageTag(editor);
					editor.Close();
				}
				return strResult;
			}
		}

		#endregion
    }
}
