/*
 * Holds constants shared across the application: the version string, a beta expiry set to
 * DateTime.MaxValue so that no date lies past it, and two product-name strings.
 */
using System;

namespace C1.D2HGlobals
{
	/// <summary>
	/// Application general purpose constants
	/// </summary>
	internal class AppStatic
	{
		internal const string D2HVersion = "2010.1.0.520";
		
		internal static DateTime BetaExpirationDate = DateTime.MaxValue;

		internal const string ProductNameEnterprise = "VelteNor Doc-To-Help Enterprise 2010";
		internal const string ProductNameForWord = "VelteNor Doc-To-Help for Word 2010";
	}
}
