/*
 * Resolves the installation folder and the entry application's folder once, during type
 * initialization, and derives fixed file and folder paths from them. The installation folder is
 * the default value of a machine-wide registry key. When that value is absent or empty, the entry
 * assembly's folder is used instead, or this assembly's own folder when there is no entry
 * assembly. Help3Enabled rereads the registry on every access.
 */
using System;
using Microsoft.Win32;
using System.Reflection;
using System.IO;
using System.Windows.Forms;

namespace C1.D2HGlobals
{
    /// <summary>
    /// Summary description for Installation.
    /// </summary>
    internal class Installation
    {
        const string RegLocalMachinePath_Installation = "SOFTWARE\\VelteNor\\Doc-To-Help\\Installation";

        /// <summary>
        /// Static initializers run in declaration order, so Path and AppPath are set before the
        /// fields below that combine them.
        /// </summary>
        static internal readonly string Path = GetInstallationPath();

        static internal readonly string AppPath = GetApplicationPath();

        static internal readonly string ThemePath = System.IO.Path.Combine(Path, "Themes");

        static internal readonly string ThemeImagePath = System.IO.Path.Combine(ThemePath, "Images");

        static internal readonly string ThemeImageBackgroundsPath = System.IO.Path.Combine(ThemeImagePath, "Backgrounds");

        static internal readonly string DefaultCSSFilesPath = System.IO.Path.Combine(Path, Folders.DefaultCSSFiles);

        static internal readonly string UserTeamplatesPath = System.IO.Path.Combine(Path, "Templates\\User");

        static internal readonly string UserTeamplates2007Path = System.IO.Path.Combine(Path, "Templates\\User\\Word2007");

        static internal readonly string StartupTemplatesPath = System.IO.Path.Combine(Path, "Templates\\Startup");

        static internal readonly string SamplesPath = System.IO.Path.Combine(Path, "Samples");

        static internal readonly string DBWorksDLLName = System.IO.Path.Combine(Path, "C1D2HDAO.dll");

        static internal readonly string DocToHelpEngineEXE = System.IO.Path.Combine(Path, "C1D2HE.exe");

        static internal readonly string DocToHelpEXE = System.IO.Path.Combine(Path, "DocToHelp.exe");

        static internal readonly string HTMLDocumentDLL = System.IO.Path.Combine(Path, "C1HTMLDocument.dll");

        static internal readonly string CHMConverterDLL = System.IO.Path.Combine(Path, "C1D2HCHMConverter.dll");

        static internal readonly string RTFConverterDLL = System.IO.Path.Combine(Path, "C1D2HRTFConverter.dll");

        static internal readonly string ReleaseNotes = System.IO.Path.Combine(Path, "ReadMe.txt");

        static internal readonly string Manual = System.IO.Path.Combine(Path, "DocToHelpUserGuide.pdf");

        static internal readonly string HelpFile = System.IO.Path.Combine(AppPath, "VelteNorDoc-To-Help2010.chm");

        /// <summary>
        /// True when the EnableHelp3 value exists and its string form is non-empty, so any stored
        /// value, even "0", reads as enabled.
        /// </summary>
        static internal bool Help3Enabled
        {
            get
            {
                using (RegistryKey TrueHelpSubKey = Registry.LocalMachine.OpenSubKey(RegLocalMachinePath_Installation, false))
                {
                    string enableHelp3 = (TrueHelpSubKey != null) ? TrueHelpSubKey.GetValue("EnableHelp3", string.Empty).ToString() : string.Empty;
                    return enableHelp3.Length > 0;
                }
            }
        }

        static string GetInstallationPath()
        {
            string installationPath = string.Empty;
            using (RegistryKey TrueHelpSubKey = Registry.LocalMachine.OpenSubKey(RegLocalMachinePath_Installation, false))
            {
                if (TrueHelpSubKey != null)
                {
                    installationPath = (string)TrueHelpSubKey.GetValue(string.Empty, string.Empty);

                    if (installationPath.Length > 0)
                    {
                        return installationPath;
                    }
                }

                Assembly entryAssembly = Assembly.GetEntryAssembly();
                return (entryAssembly != null) ? GetApplicationPath() : System.IO.Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath.Replace("/", "\\"));
            }
        }

        /// <summary>
        /// Returns the entry executable's folder. This method and GetInstallationPath call each
        /// other only on opposite answers to whether an entry assembly exists, so the recursion
        /// stops after one step.
        /// </summary>
        static string GetApplicationPath()
        {
            Assembly pluginManager = Assembly.GetEntryAssembly();

            if (pluginManager == null)
            {
                // With no entry assembly this calls back into GetInstallationPath, which falls
                // back to the folder of this assembly when the registry value is missing.
                return GetInstallationPath();
            }

            Uri uri = new Uri(pluginManager.CodeBase);
            return System.IO.Path.GetDirectoryName(uri.LocalPath.Replace("/", "\\"));
        }
    }
}
