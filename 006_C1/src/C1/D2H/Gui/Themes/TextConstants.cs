/*
 * Supplies localized toolbar, group, name-entry and breadcrumb texts; each is looked up once
 * through C1Localizer when the type is initialized and then kept in a static readonly field.
 */
using C1.Util.Localization;

namespace C1.D2H.Gui.Themes {
	/// <summary>
	/// Summary description for TextConstants.
	/// </summary>
	internal class TextConstants {
		/// <summary>
		/// Instances hold no state, since every member is static.
		/// </summary>
		public TextConstants() {
		}

		// General text
		public static readonly string ToolBarText = C1Localizer.GetString("toolbar");
		public static readonly string GroupText = C1Localizer.GetString("group");
		
		// NameSetter strings
		public static readonly string NameSetterAddCustomCommand = C1Localizer.GetString("Add Custom Command");
		public static readonly string NameSetterAddGroup = C1Localizer.GetString("Add Group");
		/// <summary>
		/// Message texts only; the checks they report are done elsewhere.
		/// </summary>
		public static readonly string NameSetterNameIsInUse = C1Localizer.GetString("This name is already in use.");
		public static readonly string NameSetterIncorrectName = C1Localizer.GetString("The name contains illegal characters. Only ASCII letters and digits are allowed.");

		//Marker clone strings
		public static readonly string ShowBreadcrumbs = C1Localizer.GetString("&Show breadcrumbs");
	}
}
