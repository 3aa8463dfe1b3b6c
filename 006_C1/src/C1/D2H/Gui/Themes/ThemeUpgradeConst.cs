/*
 * Supplies the localized message and title of the theme upgrade prompt, looked up once at type
 * initialization.
 */
using C1.Util.Localization;

namespace C1.D2H.Gui.Themes {
	/// <summary>
	/// Summary description for ThemeUpgradeConst.
	/// </summary>
	internal class ThemeUpgradeConst {
		public ThemeUpgradeConst() {}

		// strings
		public static readonly string UpgradeInformation = C1Localizer.GetString("The theme will be upgraded to the new format.");
		public static readonly string UpgradeTitle = C1Localizer.GetString("Theme Properties");
	}
}
