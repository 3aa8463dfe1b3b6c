namespace C1.D2H.Gui.Themes {

	/// <summary>
	/// Summary description for ThemeConstants.
	/// </summary>
	internal class ThemeConstants {

		// file name parameter separator
		public static readonly string FileParameterSeparator = "?";

		// file parameter for generated converted bright to dark theme picture
		public static readonly string FileParameterGradient = "1";

		// file parameter for generated converted bright to dark theme picture without
		// gradient to ariginal file size
		public static readonly string FileParameterNotGradient = "0";

		/// <summary>
		/// The index and search heights are separate constants even though both are 45, so either
		/// can change without the other.
		/// </summary>
		internal const int IndexLookupHeight = 45;
		internal const int SearchLookupHeight = 45;
	}
}
