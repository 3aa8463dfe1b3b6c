/*
 * Central constants for the application: COM ProgIDs, relative folder names, and absolute paths
 * computed once when Installation is first used. The install folder comes from the default value
 * of a registry key under HKEY_LOCAL_MACHINE. If that value is missing, it falls back to the entry
 * assembly's folder or the AppDomain base folder. Every other Installation path is combined onto
 * it or onto AppPath. A licensing enum sits alongside.
 */
using System;using System.Collections.Generic;using System.Text;using System.Windows.Forms;using System.IO;using Microsoft.Win32;using System.Reflection;using System.Runtime.InteropServices;
namespace C1.D2HGlobals {
	internal class ProgIDs { 
		internal static readonly string JetEngine = "JRO.JetEngine";
		internal static readonly string D2HConverter = "DocToHelp.D2HConverter";
		internal static readonly string D2HMLFactory = "C1D2HDialogHost.D2HMLFactory";
	}
	internal class Folders { 
		internal static readonly string ImagesSkin = "Images\\Skin";
		internal static readonly string ImagesThemeSkin = "Images\\Theme\\Skin";
		internal static readonly string ButtonsAndIcons = "ButtonsAndIcons";
		internal static readonly string Backgrounds = "Backgrounds";
		/// <summary>
		/// Built from the current user's documents folder, so the value differs per user account;
		/// Samples below combines onto it and must stay declared after it.
		/// </summary>
		internal static readonly string MyProjects = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My Doc-To-Help Projects");
		internal static readonly string Samples = Path.Combine(MyProjects, "Samples");
		internal static readonly string TemplatesBackup = "Backup";
		internal static readonly string DefaultCSSFiles = "DefaultCSSFiles";
		internal static readonly string CSSFiles = "CSSFiles";
	}	
	internal class Installation {
		/// <summary>
		/// Static initializers run in declaration order, so Path and AppPath must stay above every
		/// field that combines them; moving ThemePath above Path would pass null to Path.Combine
		/// and throw during type initialization.
		/// </summary>
		internal static readonly string Path = GetInstallationPath();
		internal static readonly string AppPath = GetApplicationPath();
		internal static readonly string ThemePath = System.IO.Path.Combine(Path, "Themes");
		internal static readonly string ThemeImagePath = System.IO.Path.Combine(ThemePath, "Images");
		internal static readonly string ThemeImageBackgroundsPath = System.IO.Path.Combine(ThemeImagePath, "Backgrounds");
		internal static readonly string DefaultCSSFilesPath = System.IO.Path.Combine(Path, Folders.DefaultCSSFiles);
		internal static readonly string UserTeamplatesPath = System.IO.Path.Combine(Path, "Templates\\User");
		internal static readonly string UserTeamplates2007Path = System.IO.Path.Combine(Path, "Templates\\User\\Word2007");
		internal static readonly string StartupTemplatesPath = System.IO.Path.Combine(Path, "Templates\\Startup");
		internal static readonly string SamplesPath = System.IO.Path.Combine(Path, "Samples");
		internal static readonly string DBWorksDLLName = System.IO.Path.Combine(Path, "C1D2HDAO.dll");
		internal static readonly string DocToHelpEngineEXE = System.IO.Path.Combine(Path, "C1D2HE.exe");
		internal static readonly string DocToHelpEXE = System.IO.Path.Combine(Path, "DocToHelp.exe");
		internal static readonly string HTMLDocumentDLL = System.IO.Path.Combine(Path, "C1HTMLDocument.dll");
		internal static readonly string CHMConverterDLL = System.IO.Path.Combine(Path, "C1D2HCHMConverter.dll");
		internal static readonly string RTFConverterDLL = System.IO.Path.Combine(Path, "C1D2HRTFConverter.dll");
		internal static readonly string ReleaseNotes = System.IO.Path.Combine(Path, "ReadMe.txt");
		internal static readonly string Manual = System.IO.Path.Combine(Path, "Doc-To-Help User Guide.pdf");
		internal static readonly string HelpFile = System.IO.Path.Combine(AppPath, "VelteNorDoc-To-Help2010.chm");
		/// <summary>
		/// Read from the registry on every access, not cached; any non-empty EnableHelp3 value,
		/// whatever its content, counts as enabled, while a missing key or value gives false.
		/// </summary>
		internal static bool Help3Enabled { get {
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\VelteNor\\Doc-To-Help\\Installation", false)) {
				string help3 = key != null ? key.GetValue("EnableHelp3", string.Empty).ToString() : string.Empty;
				return !string.IsNullOrEmpty(help3);
			}
		}}
		/// <summary>
		/// The default (unnamed) value of the Installation key is taken as the install folder. An
		/// empty or missing value falls back to the entry assembly's folder, or to the application
		/// base folder when there is no entry assembly.
		/// </summary>
		private static string GetInstallationPath()	{
			string path = string.Empty;
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\VelteNor\\Doc-To-Help\\Installation", false)) {
				if (key !=  null) {
					path = (string)key.GetValue(string.Empty, string.Empty);
					// An empty default value is treated the same as a missing key and falls
					// through to the assembly-based fallback below.
					if (path.Length > 0) return path;
				}
			}
			// GetApplicationPath only calls back here when there is no entry assembly, and this
			// branch only calls it when there is one, so the two methods never recurse into each
			// other endlessly.
			return Assembly.GetEntryAssembly() != null ? GetApplicationPath() : AppDomain.CurrentDomain.BaseDirectory;
		}
		private static string GetApplicationPath() { 
			Assembly asm =  Assembly.GetEntryAssembly();
			// Without an entry assembly, as when the code is hosted by unmanaged code, the install
			// folder is used instead.
			if (asm == null) return GetInstallationPath();
			Uri uri = new Uri(asm.CodeBase);
			return System.IO.Path.GetDirectoryName(uri.LocalPath.Replace("/", "\\"));
		}
	}
	internal class GlobalEnums {
		public enum LicensingType { Word, Pro }
	}
}
