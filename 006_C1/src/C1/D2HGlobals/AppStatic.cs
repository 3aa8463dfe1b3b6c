using System;

namespace C1.D2HGlobals
{
	/// <summary>
	/// Application static members, such as Product Name or Version numbers.
	/// </summary>
	internal class AppStatic
	{
		/// <summary>
		/// String: Doc-To-Help version word
		/// </summary>
		internal const string D2HVersion = "2010.1.0.518";
		/// <summary>
		/// String: Using product name for main productName
		/// </summary>
        internal const string ProductNameEnterprise = "VelteNor Doc-To-Help Enterprise 2010";
		/// <summary>
		/// Product names shown by the application.
		/// </summary>
		internal const string ProductNameForWord = "VelteNor Doc-To-Help for Word 2010";

        /// <summary>
        /// Represents the maximum value of System::DateTime.
        /// </summary>
        internal static System.DateTime BetaExpirationDate = DateTime.MaxValue;
	}
}
