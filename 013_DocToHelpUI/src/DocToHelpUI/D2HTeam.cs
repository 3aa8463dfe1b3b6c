/*
 * Supplies the colors used to mark a user's own items in shared projects. The static constructor
 * reads the author and highlight colors from the current user's registry, falling back to
 * defaults, and RefreshAuthorColors can re-read them later. GetItemColor returns the author color
 * only for author items in a saved, shared project, and Color.Empty otherwise.
 */
using System.Drawing;
using Microsoft.Win32;

namespace DocToHelpUI
{
	public class D2HTeam
	{
		private static Color _authorColor;
		private static Color _authorHighlightColor;

		static D2HTeam()
		{
			RefreshAuthorColors();
		}

		public static Color AuthorColor
		{
			get { return _authorColor; }
		}

		public static Color AuthorHighlightColor
		{
			get { return _authorHighlightColor; }
		}

		public static void RefreshAuthorColors()
		{
			_authorColor = GetAuthorColor("AuthorTextColor", Color.FromArgb(64, 64, 255));
			_authorHighlightColor = GetAuthorColor("AuthorHighlightTextColor", Color.Red);
		}

		public static Color GetItemColor(DataRowWrapper item)
		{
			if (item == null)
				return Color.Empty;
			D2HProject proj = item.Project;
			// An unsaved project (no file name) or an unshared one gets no author marking.
			if (proj == null || string.IsNullOrEmpty(proj.FileName) || !proj.IsShared)
				return Color.Empty;
			if (!item.IsAuthorItem)
				return Color.Empty;
			return AuthorColor;
		}

		private static Color GetAuthorColor(string valueName, Color defaultColor)
		{
			RegistryKey key = null;
			try
			{
				key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\VelteNor\Doc-To-Help\Utilities");
				// The default is turned into the same OLE-integer string form, so a missing value
				// parses like a stored one; a missing key leaves key null, and the resulting
				// exception returns defaultColor.
				string defValue = ColorTranslator.ToOle(defaultColor).ToString();
				int value = int.Parse((string)key.GetValue(valueName, defValue));
				return ColorTranslator.FromOle(value);
			}
			catch
			{
				return defaultColor;
			}
			finally
			{
				if (key != null)
					key.Close();
			}
		}
	}
}
