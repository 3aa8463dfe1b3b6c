namespace C1.D2HGlobals 
{
	/// <summary>
	/// Holds version and product information shared by the application.
	/// </summary>
	internal class AppStatic
	{
		//=============================================
		// Version information
		//=============================================
		internal const string D2HVersion = "2010.1.0.509";
		internal const string ProductNameEnterprise = "VelteNor Doc-To-Help Enterprise 2010";
		internal const string ProductNameForWord = "VelteNor Doc-To-Help for Word 2010";

		/// <summary>
		/// MaxValue means there is no expiration date.
		/// </summary>
		internal static System.DateTime BetaExpirationDate = System.DateTime.MaxValue;
	}
}
