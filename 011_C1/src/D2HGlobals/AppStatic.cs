using C1.D2H.XMLTransform;
using System;
namespace C1.D2HGlobals
{
    internal class AppStatic
    {
        internal const string D2HVersion = "2010.1.0.516";
        internal const string ProductNameEnterprise = "VelteNor Doc-To-Help Enterprise 2010";
        internal const string ProductNameForWord = "VelteNor Doc-To-Help for Word 2010";

        /// <summary>
        /// MaxValue means no beta expiry, since no real date is later than it.
        /// </summary>
        internal static DateTime BetaExpirationDate = DateTime.MaxValue;
    }
}
