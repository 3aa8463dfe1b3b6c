namespace C1.D2H.Gui.Themes {

	/// <summary>
	/// Summary description for BackgroundRepeat.
	/// </summary>
	internal class BackgroundRepeat {
		/// <summary>
		/// These are CSS background-repeat keywords. None maps to no-repeat, not to the CSS word
		/// none.
		/// </summary>
		internal const string None = "no-repeat";
		internal const string Horizontal = "repeat-x";
		internal const string Vertical = "repeat-y";
		internal const string Tiled = "repeat";
	}
}
