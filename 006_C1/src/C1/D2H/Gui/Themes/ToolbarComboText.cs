using C1.Util.Localization;
namespace C1.D2H.Gui.Themes {

	/// <summary>
	/// Summary description for ToolbarComboText.
	/// </summary>
	internal class ToolbarButtonClassPostfix {
		public ToolbarButtonClassPostfix() {}

		// these are not for localization!
		// constants for debug purpose appended CSS class of the image button
		public static readonly string Selected	 = "Selected";
		/// <summary>
		/// These values go into CSS class names and must not be localized. A localized or non-ASCII
		/// value would no longer match the stylesheet.
		/// </summary>
		public static readonly string Unselected = "Unselected";
		public static readonly string Enabled		 = "Enabled";
		public static readonly string Disabled	 = "Disabled";
		public static readonly string Rollover	 = "Rollover";
	}

	// toolbar appearance names
	internal class ToolbarAppearanceNames {
		public ToolbarAppearanceNames() {}

		/// <summary>
		/// Being localized, these are display texts that differ by culture, unlike the fixed
		/// postfix values above.
		/// </summary>
		public static readonly string Classic = C1Localizer.GetString("Classic");
		public static readonly string Modern = C1Localizer.GetString("Modern");
	}

	// toolsbar position names
	internal class ToolbarPositionNames {
		public ToolbarPositionNames() {}

		public static readonly string Top = C1Localizer.GetString("Top");
		public static readonly string Bottom = C1Localizer.GetString("Bottom");
	}
}
