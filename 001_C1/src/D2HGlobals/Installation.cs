/*
 * Resolves the install folder once, from the default value of the machine install registry key,
 * and falls back to the entry assembly's folder. Fixed paths to themes, CSS files, the engine,
 * libraries and documents are all built from that folder. HelpFile alone is built from the
 * application folder instead.
 */
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace C1.D2HGlobals
{
    internal class Installation
    {
        /// <summary>
        /// Static initializers run in the order they appear, so Path and AppPath must stay above
        /// the fields that combine them.
        /// </summary>
        internal static readonly string Path       = GetInstallationPath();
        internal static readonly string AppPath    = GetApplicationPath();
        internal static readonly string ThemePath       = System.IO.Path.Combine(Path, "Themes");
        internal static readonly string ThemeImagePath  = System.IO.Path.Combine(ThemePath, "Images");
        internal static readonly string ThemeImageBackgroundsPath = System.IO.Path.Combine(ThemeImagePath, "Backgrounds");
        internal static readonly string DefaultCSSFilesPath = System.IO.Path.Combine(Path, Folders.DefaultCSSFiles);
        
        internal static readonly string DBWorksDLLName = System.IO.Path.Combine(Installation.Path, "C1D2HDAO.dll");
        internal static readonly string DocToHelpEngineEXE = System.IO.Path.Combine( Installation.Path, "C1D2HE.exe");
        internal static readonly string HTMLDocumentDLL = System.IO.Path.Combine(Installation.Path, "C1HTMLDocument.dll");
        internal static readonly string CHMConverterDLL = System.IO.Path.Combine(Installation.Path, "C1D2HCHMConverter.dll");
        internal static readonly string RTFConverterDLL = System.IO.Path.Combine(Installation.Path, @"Documenter" + @"\" + "C1D2HRTFConverter.dll");
              
        internal static readonly string ReleaseNotes = System.IO.Path.Combine(Installation.Path,  "ReadMe.txt");
        internal static readonly string Manual = System.IO.Path.Combine(Installation.Path,  "DocToHelpUserGuide.pdf");
        internal static readonly string HelpFile = System.IO.Path.Combine(AppPath, @"NetHelp\default.htm");
       

        /// <summary>
        /// Returns the registry value when it is not empty; a missing key or an empty value falls
        /// back to the application folder. The using block closes the key on both paths.
        /// </summary>
        private static string GetInstallationPath()
        {
            string strInstallationPath = String.Empty;
            using (RegistryKey rkInstall = Registry.LocalMachine.OpenSubKey(GlobalConst.RegistryInstallKey, false))
            {
                if (rkInstall != null)
                {
                    strInstallationPath = (string)rkInstall.GetValue(string.Empty, string.Empty);
                    if (strInstallationPath.Length > 0)
                        return strInstallationPath;
                }
                return GetApplicationPath();
            }
        }
        
        /// <summary>
        /// Retrieves the folder of the currently executed file.
        /// </summary>
        private static string GetApplicationPath()
        {
            Assembly asm = Assembly.GetEntryAssembly();
            // CodeBase is a file URI; LocalPath turns it into a file system path before the
            // directory is taken.
            Uri uriPath = new Uri(asm.CodeBase);
            return System.IO.Path.GetDirectoryName(uriPath.LocalPath);
        }
    }
}
