/*
 * ThemePreview builds a browsable preview of a theme in a temporary folder. Init stores the theme
 * properties in a ThemeEval and resets the folder path. GeneratePreview clears or creates the
 * folder and copies the theme, common and preview directories into it. It then evaluates the
 * template files in place through ThemeEval and concatenates the evaluated frameset pieces into
 * one frame page. GetMainPage returns the page to open for the platform, and Close deletes the
 * folder, so Init must come before GeneratePreview.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace C1.D2H.Gui.Themes
{
	public class ThemePreview
	{
		ThemeEval _themeEval;
		string _tempFolder;
		PlatformConstants _platform;

		/// <summary>
		/// File names relative to the temporary folder. SampleTopic and PreviewTopic name the same
		/// file.
		/// </summary>
		internal class PreviewFiles
		{
			public const string SampleTopic = "preview.dat";
			public const string SampleBreadcrumbs = "previewbreadcrumbs.inc";

			public const string TOC = "previewtoc.htm";
			public const string Index = "previewindex.htm";
			public const string IndexLookup = "previewindxlookup.htm";
			public const string Search = "previewsearch.htm";
			public const string SearchLookup = "previewsearchlookup.htm";
			public const string TopicsFound = "previewtopicsfound.htm";

			public const string ThemeNav = "_d2h_theme_nav.htm";
			public const string ThemeFavorites = "_d2h_favorites.htm";
			public const string ThemeNavLeftTop = "_d2h_theme_nav_left_top.htm";
			public const string ThemeNavLeftBottom = "_d2h_theme_nav_left_bottom.htm";

			/// <summary>
			/// These templates sit in the Theme subfolder of the copied tree.
			/// </summary>
			public const string ThemeNavCSS = "Theme\\nav.css";
			public const string ThemeTocCSS = "Theme\\toc.css";
			public const string ThemeIndexCSS = "Theme\\index.css";
			public const string ThemeSearchCSS = "Theme\\search.css";
			public const string ThemeFavoritesCSS = "Theme\\favorites.css";

			public const string SpecialScript = "special.js";
			public const string UrlsScript = "urls.js";

			public const string FrameSet = "frameset.inc";
			public const string FrameSetJS = "framesetJS.inc";

			public const string PreviewFrame = "previewframe.htm";

			public const string Preview = "preview.htm";
			public const string PreviewTopic = "preview.dat";

			public const string MainTheme = "main.theme";

			public const string DocToHelpScript = "DocToHelp.js";
		}

		internal class ThemeFolders
		{
			public const string Common = "Common";
			public const string Images = "Images";
			public const string Preview = "Preview";
			public const string Theme = "Theme";
		}

		public ThemePreview()
		{
		}
		/// <summary>
		/// The properties must hold a "Platform" entry of type PlatformConstants, or the cast
		/// throws. Clearing the folder path makes the next GeneratePreview pick a fresh temporary
		/// location.
		/// </summary>
		public void Init(Hashtable properties)
		{
			_themeEval = new ThemeEval(properties, true);
			_platform = (PlatformConstants)properties["Platform"];
			_tempFolder = "";
		}
		public void GeneratePreview(string themeFolder)
		{
			// create temp folder
			if(!CreateTempFolder())
				return;
			// populate temp
			string toplevelFolder = Path.GetFullPath(Path.Combine(themeFolder, @"..\..\"));
			// Example: themeFolder "C:\T\Windows\Blue" gives toplevelFolder "C:\T\" and subfolder
			// "C:\T\Windows\". Taking the directory name of subfolder strips the trailing
			// separator, so themename becomes "Windows".
			string subfolder = Path.GetFullPath(Path.Combine(themeFolder, @"..\"));
			// also get themename from subfolder:
			string themename = Path.GetFileName(Path.GetDirectoryName(subfolder));

			// create TOC/Index/Search previews:
			string previewFolder = Path.GetFullPath(Path.Combine(toplevelFolder, ThemeFolders.Preview));
			// Set before any evaluation so the templates can use the sample topic and breadcrumb
			// text.
			_themeEval.Properties["PreviewTopic"] = C1.Util.FileWorks.ReadFile(Path.Combine(previewFolder, PreviewFiles.PreviewTopic));
			_themeEval.Properties["PreviewBreadcrumbs"] = C1.Util.FileWorks.ReadFile(Path.Combine(themeFolder, PreviewFiles.SampleBreadcrumbs));

			string commonFolder = Path.Combine(Path.Combine(toplevelFolder, ThemeFolders.Common), themename); // "Windows" or "MS Sans Serif"
			string themeFolder_Preview = Path.Combine(themeFolder, ThemeFolders.Preview);
			string themeFolder_Images = Path.Combine(themeFolder, ThemeFolders.Images);
			string tempFolder_Preview = Path.Combine(_tempFolder, ThemeFolders.Preview);
			string tempFolder_Theme = Path.Combine(_tempFolder, ThemeFolders.Theme);
			string tempFolder_Images = Path.Combine(_tempFolder, ThemeFolders.Images);
			string tempFolder_Image_Theme = Path.Combine(tempFolder_Images, ThemeFolders.Theme);

			// The theme folder is copied first and its Preview and Images subfolders are removed
			// from the copy. Common and preview contents then go to the root, and the theme's
			// images go under Images\Theme.
			C1.Util.FileWorks.CopyDirectory(themeFolder, _tempFolder, true);
			C1.Util.FileWorks.DeleteExistingDirectory(tempFolder_Preview, true);
			C1.Util.FileWorks.DeleteExistingDirectory(tempFolder_Images, true);
			C1.Util.FileWorks.CopyDirectory(commonFolder, _tempFolder, true);
			C1.Util.FileWorks.CopyDirectory(previewFolder, _tempFolder, true);
			C1.Util.FileWorks.CopyDirectory(themeFolder_Preview, _tempFolder, true);
			C1.Util.FileWorks.CopyDirectory(themeFolder_Images, tempFolder_Image_Theme, true);

			// copy background image, if any:
			string bgImage = (string)_themeEval.Properties["BackGroundImage"];
			// Copied only when the property is a non-empty path to an existing file.
			if(bgImage != null && bgImage != "" && System.IO.File.Exists(bgImage))
			{
				// The background image replaces a file with the same name already
				// copied from the theme folders.
				File.Copy(bgImage, Path.Combine(_tempFolder, Path.GetFileName(bgImage)), true);
			}

			// eval theme files:
			EvalFile(PreviewFiles.TOC);
			EvalFile(PreviewFiles.Index);
			EvalFile(PreviewFiles.IndexLookup);
			EvalFile(PreviewFiles.Search);
			EvalFile(PreviewFiles.SearchLookup);
			EvalFile(PreviewFiles.TopicsFound);

			EvalFile(PreviewFiles.ThemeNav);
			EvalFile(PreviewFiles.ThemeFavorites);
			EvalFile(PreviewFiles.ThemeNavLeftTop);
			EvalFile(PreviewFiles.ThemeNavLeftBottom);

			EvalFile(PreviewFiles.ThemeNavCSS);
			EvalFile(PreviewFiles.ThemeTocCSS);
			EvalFile(PreviewFiles.ThemeIndexCSS);
			EvalFile(PreviewFiles.ThemeSearchCSS);
			EvalFile(PreviewFiles.ThemeFavoritesCSS);
			
			EvalFile(PreviewFiles.SpecialScript);
			EvalFile(PreviewFiles.FrameSet);
			EvalFile(PreviewFiles.FrameSetJS);
			EvalFile(PreviewFiles.UrlsScript);
			EvalFile(PreviewFiles.DocToHelpScript);

			// The main theme template is evaluated into preview.htm rather than overwriting
			// itself.
			EvalFile(PreviewFiles.MainTheme, PreviewFiles.Preview);

			// Must follow the evaluations so the merged page holds evaluated text. The script part
			// comes first, then the frameset.
			MergeFiles(PreviewFiles.FrameSetJS, PreviewFiles.FrameSet, PreviewFiles.PreviewFrame);

		}
		public string GetMainPage()
		{
			// HTML output opens the merged frame page; every other platform opens preview.htm.
			return Path.Combine(_tempFolder, (_platform == PlatformConstants.d2hPlatformHTML) ? PreviewFiles.PreviewFrame : PreviewFiles.Preview);
		}
		public void Close()
		{
			// delete temp folders
			C1.Util.FileWorks.DeleteExistingDirectory(_tempFolder, true);
		}
		void EvalFile(string srcShortFileName)
		{
			EvalFile(srcShortFileName, srcShortFileName);
		}
		void EvalFile(string srcShortFileName, string dstShortFileName)
		{
			string srcFileName = Path.Combine(_tempFolder, srcShortFileName);
			string dstFileName = Path.Combine(_tempFolder, dstShortFileName);
			string s = C1.Util.FileWorks.ReadFile(srcFileName);
			// An empty source writes nothing, so the destination keeps whatever was copied there.
			if(s.Length > 0)
			{
				// EvalBodyString rewrites s through the ref parameter.
				_themeEval.EvalBodyString("", ref s);
				C1.Util.FileWorks.WriteFile(dstFileName, s, true);
			}
		}
		void MergeFiles(string srcShortFileName1, string srcShortFileName2, string dstShortFileName)
		{
			string srcFileName1 = Path.Combine(_tempFolder, srcShortFileName1);
			string srcFileName2 = Path.Combine(_tempFolder, srcShortFileName2);
			string dstFileName = Path.Combine(_tempFolder, dstShortFileName);
			string s1 = C1.Util.FileWorks.ReadFile(srcFileName1);
			string s2 = C1.Util.FileWorks.ReadFile(srcFileName2);
			C1.Util.FileWorks.WriteFile(dstFileName, s1+s2, true);
		}
		bool CreateTempFolder()
		{
			try
			{
				if(_tempFolder == "" || !System.IO.Directory.Exists(_tempFolder))
				{
					// GetTempFileName creates an empty file with a unique name. Deleting it frees
					// that name for the directory created below.
					_tempFolder = System.IO.Path.GetTempFileName();
					System.IO.File.Delete(_tempFolder);
				}
				else
				{
					// A folder kept from an earlier run is deleted and recreated so no stale files
					// remain.
					C1.Util.FileWorks.DeleteExistingDirectory(_tempFolder, true);
				}
				System.IO.Directory.CreateDirectory(_tempFolder);
			}
			catch
			{
			}
			// Any exception above is swallowed, and success is judged only by whether the folder
			// now exists.
			return System.IO.Directory.Exists(_tempFolder);
		
		}
	}
}
