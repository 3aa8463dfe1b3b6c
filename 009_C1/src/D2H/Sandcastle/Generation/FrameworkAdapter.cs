/*
 * Maps a FrameworkVersion value to the folders and labels that the documentation build uses for
 * that target framework. GetFrameworkFolder gives the main folder, partly as an unexpanded
 * %SystemRoot% template. GetAdditionalFrameworkFolders expands that template and asks
 * GetLanguageDependedFolder for a culture subfolder holding XML files. It then adds the
 * reference-assembly folders. GetShortVersion and GetTextVersion give a numeric label and a
 * display label for the same values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.Win32;
namespace C1.D2H.Sandcastle.Generation
{
    internal static class FrameworkAdapter
    {
        public static string GetFrameworkFolder(FrameworkVersion frameworkVersion)
        {
            // Fixed paths keep %SystemRoot% unexpanded and end with a backslash, so callers must
            // expand them, as GetAdditionalFrameworkFolders does. An unknown value gives null,
            // while Silverlight gives an empty string when its folder cannot be found.
            switch (frameworkVersion)
            {
                case FrameworkVersion.v1_0:
                    return @"%SystemRoot%\Microsoft.NET\Framework\v1.0.3705\";
                case FrameworkVersion.v1_1:
                    return @"%SystemRoot%\Microsoft.NET\Framework\v1.1.4322\";
                case FrameworkVersion.v2_0:
                    return @"%SystemRoot%\Microsoft.NET\Framework\v2.0.50727\";
                case FrameworkVersion.Silverlight:
                    // The Silverlight folder is not fixed: it is the directory of the file path
                    // stored as the default value of this class registration under
                    // HKEY_CLASSES_ROOT.
                    RegistryKey rk = Registry.ClassesRoot.OpenSubKey(@"CLSID\{DFEAF541-F3E1-4c24-ACAC-99C30715084A}\InprocServer32");
                    String silverlightFolder = null;
                    if (rk != null)
                    {
                        silverlightFolder = rk.GetValue(null) as string;
                        rk.Close();
                    }
                    if (!String.IsNullOrEmpty(silverlightFolder))
                    {
                        // GetDirectoryName drops the file name, so a stored value C:\S\x.dll
                        // yields C:\S plus the appended backslash.
                        return Path.GetDirectoryName(silverlightFolder) + "\\";
                    }
                    
                    return String.Empty;
                default:
                    return null;
            }
        }

        public static string GetLanguageDependedFolder(string folder, CultureInfo language)
        {
            // Tries the full culture name first, then the two-letter language, e.g. folder\de-DE
            // and then folder\de. A candidate counts only if it exists and holds at least one .xml
            // file; otherwise the method returns null.
            string folderLang = Path.Combine(folder, language.Name);
            if (Directory.Exists(folderLang) && Directory.GetFiles(folderLang, "*.xml").Length > 0)
            {
                return folderLang;
            }
            folderLang = Path.Combine(folder, language.TwoLetterISOLanguageName);
            if (Directory.Exists(folderLang) && Directory.GetFiles(folderLang, "*.xml").Length > 0)
            {
                return folderLang;
            }
            return null;
        }

        public static string[] GetAdditionalFrameworkFolders(FrameworkVersion frameworkVersion, out string[] missing)
        {
            // missing starts empty so that it is set on every return path, and only the
            // Silverlight branch fills it.
            missing = new string[0];
            // check additional references
            if (frameworkVersion == FrameworkVersion.Silverlight)
            {
                String folder = Environment.ExpandEnvironmentVariables(@"%ProgramFiles%\Reference Assemblies\Microsoft\Framework\Silverlight\v3.0\");
                if (Directory.Exists(folder))
                {
                    return new string[] { folder };
                }
                // When the Silverlight reference folder is absent, it is reported in missing and
                // execution falls through to the v2.0 lookup below instead of returning.
                missing = new string[] { folder };
            }
            else if (frameworkVersion != FrameworkVersion.v2_0)
            {
                // Versions other than Silverlight and v2_0 have no additional folders.
                return new string[0];
            }
            List<string> additionalFolders = new List<string>();
            CultureInfo lang = CultureInfo.CurrentCulture;
            // The v2.0 culture subfolder is added only when one exists and contains XML files.
            String subFolder = GetLanguageDependedFolder(Environment.ExpandEnvironmentVariables(GetFrameworkFolder(FrameworkVersion.v2_0)), lang);
            if (subFolder != null)
            {
                additionalFolders.Add(subFolder);
            }
            subFolder = Environment.ExpandEnvironmentVariables(@"%ProgramFiles%\Reference Assemblies\Microsoft\Framework\v3.0\");
            // For v3.0 and v3.5 the culture subfolder is preferred, but the base folder is added
            // even if it does not exist. The result therefore holds two or three entries.
            additionalFolders.Add(GetLanguageDependedFolder(subFolder, lang) ?? subFolder);
            subFolder = Environment.ExpandEnvironmentVariables(@"%ProgramFiles%\Reference Assemblies\Microsoft\Framework\v3.5\");
            additionalFolders.Add(GetLanguageDependedFolder(subFolder, lang) ?? subFolder);
            return additionalFolders.ToArray();
        }

        public static string GetShortVersion(FrameworkVersion frameworkVersion)
        {
            switch (frameworkVersion)
            {
                case FrameworkVersion.v1_0:
                    return "1.0";
                case FrameworkVersion.v1_1:
                    return "1.1";
                case FrameworkVersion.v2_0:
                    return "2.0";
                // Silverlight shares the "2.0" short label with v2_0, while GetTextVersion tells
                // them apart.
                case FrameworkVersion.Silverlight:
                    return "2.0";
                default:
                    return null;
            }
        }

        public static string GetTextVersion(FrameworkVersion frameworkVersion)
        {
            switch (frameworkVersion)
            {
                case FrameworkVersion.v1_0:
                    return "1.0";
                case FrameworkVersion.v1_1:
                    return "1.1";
                case FrameworkVersion.v2_0:
                    return "2.0 or higher";
                case FrameworkVersion.Silverlight:
                    return "Silverlight 3";
                default:
                    return null;
            }
        }
    }
}
