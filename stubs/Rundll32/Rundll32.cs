// Stand-in for the system's Rundll32.exe, which the main program (013 FileWorks.ChooseProgram, ChooseHtmlEditor)
// starts as "Rundll32.exe shell32.dll,OpenAs_RunDLL file" to let the user choose the program that opens a document.
// Here the system's opener chooses: the file (the rest of the command line) goes to xdg-open. Other entry
// points are not here: they end with 1.
using System;
using System.ComponentModel;
using System.Diagnostics;

public static class Rundll32
{
	public static int Main(string[] args)
	{
		// the command line comes split at its spaces (FileWorks) or as one quoted argument (ChooseHtmlEditor)
		string line = string.Join(" ", args).Trim(), entry = "shell32.dll,OpenAs_RunDLL ";
		if (!line.StartsWith(entry, StringComparison.OrdinalIgnoreCase))
		{
			Console.Error.WriteLine("Usage: Rundll32 shell32.dll,OpenAs_RunDLL file");
			return 1;
		}
		string file = line.Substring(entry.Length).Trim().Trim('"').Replace('\\', '/');
		try
		{
			Process.Start(new ProcessStartInfo("xdg-open") { Arguments = "\"" + file + "\"", UseShellExecute = false });
			return 0;
		}
		catch (Win32Exception e)
		{
			Console.Error.WriteLine("xdg-open: " + e.Message);
			return 1;
		}
	}
}
