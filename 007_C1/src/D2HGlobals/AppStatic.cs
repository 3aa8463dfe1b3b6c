/*
 * Holds build-wide product strings and a beta expiration date set to DateTime.MaxValue, the latest
 * representable date.
 */
using System;

namespace C1.D2HGlobals
{
	internal class AppStatic
	{
		internal const string D2HVersion = "2010.1.0.515";
		internal const string ProductNameEnterprise = "VelteNor Doc-To-Help Enterprise 2010";
		internal const string ProductNameForWord = "VelteNor Doc-To-Help for Word 2010";

		internal static DateTime BetaExpirationDate = DateTime.MaxValue;

	}
}
