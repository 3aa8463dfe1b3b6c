using System;
using System.IO;
using System.Windows.Forms;
using C1.D2H.Gui.Themes;
using Microsoft.Win32;

namespace ThemeEditorExample
{
	/// <summary>
	/// Opens a theme in the theme editor: the folder given on the command line, else the NetHelp theme
	/// "Default" installed with the program (Themes/NetHelp/Default). With no installation registered yet,
	/// the folder of this program is registered as the installation, as the installer would.
	/// </summary>
	static class Program
	{
		const string InstallationKey = @"SOFTWARE\VelteNor\Doc-To-Help\Installation";

		[STAThread]
		static void Main(string[] args)
		{
			string installation;
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallationKey))
			{
				installation = key.GetValue(null) as string;
				if (installation == null || !Directory.Exists(Path.Combine(installation, "Themes")))
				{
					installation = AppDomain.CurrentDomain.BaseDirectory;
					key.SetValue(string.Empty, installation);
				}
			}
			string theme = args.Length > 0 ? args[0] : Path.Combine(Path.Combine(Path.Combine(installation, "Themes"), "NetHelp"), "Default");
			Console.WriteLine("Theme: " + theme);
			bool saved = new ThemeEditor().Edit(theme);
			Console.WriteLine(saved ? "Saved and rebuilt." : "Closed without saving.");
		}
	}
}
