/*
 * Defines the licensing levels, Word or Pro, and a fixed product version string.
 */
using Microsoft.Win32;
using System.Security.Cryptography;


namespace C1.D2HGlobals
{
    internal class GlobalEnums
    {
        public enum LicensingType
        {
            Word,
            Pro
        }
    }

    internal class AppStatic
    {
        internal const string D2HVersion = "2008.1.0.381";
    }
}
