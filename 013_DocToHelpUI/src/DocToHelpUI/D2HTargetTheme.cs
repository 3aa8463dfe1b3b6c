/*
 * Reads and writes a target's theme name, kept as the "theme" extender value with a localized
 * default. It lists available themes as the subfolder names under the installation's theme path,
 * using the subfolder chosen by the target's type. It also builds full paths by appending a theme
 * name to that root.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DocToHelpUI.Properties;

namespace DocToHelpUI
{
	public class D2HTargetTheme
	{
		#region Constants
		internal class Constants
		{
			internal static readonly string ThemeFolder = "Themes";
			/// <summary>
			/// Used both as the fallback on read and as the default passed to SetExtenderValue.
			/// </summary>
			internal static readonly string DefaultTheme = Const.LocalizedDefaultValues.Theme;
			
			internal static readonly string HTMLThemeFolder = "NetHelp";
			internal static readonly string HTMLHelpThemeFolder = "CHM";
			internal static readonly string Help20ThemeFolder = "HxS";
			internal static readonly string JavaHelpThemeFolder = "Java";
			internal static readonly string OracleHelpThemeFolder = "Oracle";
			internal static readonly string Help3ThemeFolder = "MHS";
		};
		#endregion

		private D2HTarget _target;

		public D2HTargetTheme(D2HTarget target)
		{
			_target = target;
		}

		public string Value
		{
			get
			{
				return _target.GetExtenderValue("theme", Constants.DefaultTheme);
			}
			set
			{
				_target.SetExtenderValue("theme", value, Constants.DefaultTheme);
				// The target is marked dirty only when its Accessibility is above zero.
				if (_target.Accessibility > 0)
					_target.Dirty = true;
			}
		}
		/// <summary>
		/// Returns folder names only, not full paths. A missing theme root shows an error box and
		/// yields an empty array.
		/// </summary>
		public string[] ThemeList
		{
			get
			{
				string themeDir = GetRootThemePath();
				if (!Directory.Exists(themeDir))
				{
					MessageBox.Show(Resources.sD2HNotFound, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return new string[0];
				}
				string[] dirs = Directory.GetDirectories(themeDir);
				for (int i = 0; i < dirs.Length; i++)
					dirs[i] = Path.GetFileName(dirs[i]);
				return dirs;
			}
		}

		public string GetFullThemePath(string value)
		{
			return GetRootThemePath() + value;
		}
		/// <summary>
		/// Returns the last path segment, e.g. "C:\Themes\NetHelp\Blue" gives "Blue".
		/// </summary>
		public string GetShortThemePath(string value)
		{
			return Path.GetFileName(value);
		}
		public string GetDefaultTheme()
		{
			return Constants.DefaultTheme;
		}
		/// <summary>
		/// A type with no case here keeps an empty folder, so the result is the theme root itself.
		/// </summary>
		private string GetRootThemePath()
		{
			string folder = "";
			switch (_target.Type)
			{
				case TargetType.NetHelp:
					folder = Constants.HTMLThemeFolder;
					break;
				case TargetType.HtmlHelp:
					folder = Constants.HTMLHelpThemeFolder;
					break;
				case TargetType.Help20:
					folder = Constants.Help20ThemeFolder;
					break;
				case TargetType.JavaHelp:
					folder = Constants.JavaHelpThemeFolder;
					break;
				case TargetType.OracleHelp:
					folder = Constants.OracleHelpThemeFolder;
					break;
				case TargetType.Help3:
					folder = Constants.Help3ThemeFolder;
					break;
			}
			// The trailing separator lets GetFullThemePath append the theme name directly, e.g.
			// "...\NetHelp\" + "Default".
			return Path.Combine(C1.D2HGlobals.Installation.ThemePath, folder) + Path.DirectorySeparatorChar;
		}
		public override string ToString()
		{
			return Value;
		}
	}
}
