/*
 * Holds application-wide constants: a version string, two product display names and a beta expiry
 * that defaults to DateTime.MaxValue.
 */
using System;
using System.Windows.Forms;

namespace C1.D2HGlobals
{
  internal class AppStatic
  {
    internal const string D2HVersion = "2010.1.0.516";
    
    internal const string ProductNameEnterprise = "VelteNor Doc-To-Help Enterprise 2010";
    internal const string ProductNameForWord = "VelteNor Doc-To-Help for Word 2010";

    internal static DateTime BetaExpirationDate = DateTime.MaxValue;
  }
}
