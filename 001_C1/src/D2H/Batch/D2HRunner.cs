/*
 * Command-line runner that reads the engine's folder from the default value of the machine-wide
 * install registry key, then starts the engine hidden and passes on the caller's arguments, each
 * quoted. Standard output is read line by line and echoed, except for marker lines that report a
 * Word process ID being opened or closed. Standard error is echoed as it arrives. The two static
 * fields are shared with ExitHandler: on a console control event it asks the engine to close,
 * waits up to ten seconds, then kills the engine and any Word process still recorded. The engine's
 * exit code becomes this program's exit code, and 1 signals a missing install or a launch error.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;

using C1.D2HGlobals;

namespace C1.D2H.Batch
{
	/// <summary>
	/// Runs Doc-To-Help from a .NET application (used to build projects as part of a .NET build).
	/// </summary>
	public class D2HRunner
	{
		/// <summary>
		/// Set when the engine starts and cleared after a normal exit, so ExitHandler acts only
		/// while a run is in progress.
		/// </summary>
		private static Process _pD2H = null;
		/// <summary>
		/// -1 means no Word process is being tracked.
		/// </summary>
		private static int _WordProcessId = -1;

		public static void ExitHandler(ConsoleCtrl.ConsoleEvent consoleEvent)
		{
			if (_pD2H == null || _pD2H.HasExited)
				return;

			try
			{
				// If Doc-To-Help doesn't exit within 10 seconds, kill it.

				const int iTimeout = 10; // 10 seconds
				_pD2H.CloseMainWindow();
				DateTime dtTimeoutExpired = DateTime.Now;
				// Polls every 100 ms until the engine exits or ten seconds pass; a failure here
				// still falls through to Kill below.
				while (!_pD2H.HasExited && ((DateTime.Now - dtTimeoutExpired).TotalSeconds <= iTimeout))
					System.Threading.Thread.Sleep(100);
			}
			catch
			{
			}

			try
			{
				if (!_pD2H.HasExited)
				{
					_pD2H.Kill();
				}
			}
			catch
			{
			}

			// Checked after the engine is stopped so that a Word instance the engine left open is
			// also ended.
			if (_WordProcessId != -1)
			{
				try
				{
					Process pWord = Process.GetProcessById(_WordProcessId);
					if (pWord != null && !pWord.HasExited)
						pWord.Kill();
				}
				catch
				{
				}
			}
		}

		private static void D2HErrorDataReceived(object sender, DataReceivedEventArgs e)
		{
			// Data is null when the error stream ends, and nothing is written then.
			if (e.Data != null)
				Console.WriteLine(e.Data);
		}

		[STAThread]
		static int Main(string[] args)
		{
			ConsoleCtrl ccC = new ConsoleCtrl();

			ccC.ControlEvent += new ConsoleCtrl.ControlEventHandler(ExitHandler);

			string sD2HLocation = string.Empty;

			RegistryKey rkDoc2Help = null;
			try
			{
				rkDoc2Help = Registry.LocalMachine.OpenSubKey(GlobalConst.RegistryInstallKey, false);
				if (rkDoc2Help != null)
				{
					// An empty or missing default value counts as not installed, so the program
					// prints the not-found message and returns 1.
					string sPath = (string)rkDoc2Help.GetValue(string.Empty, string.Empty);
					if (sPath.Length != 0)
						sD2HLocation = Path.Combine(sPath, GlobalConst.D2HExeName);
				}

				if (sD2HLocation.Length == 0)
				{
					Console.WriteLine(Const.D2HNotFound);
					return 1;
				}
			}
			finally
			{
				if (rkDoc2Help != null)
					rkDoc2Help.Close();
			}

			// Set the target for execution: The Doc-To-Help console (which doesn't display any UI).
			ProcessStartInfo startInfo = new ProcessStartInfo(sD2HLocation);

			// Set the command line arguments (just pass anything onto Doc-To-Help).
			string sCmdLine = string.Empty;
			for (int i = 0; i < args.Length; i++)
			{
				string sArg = args[i];
				int iEnd = sArg.Length;
				// Trailing backslashes are counted and then appended again, so that none of them
				// escapes the closing quote. For example, C:\out\ has one trailing backslash, so
				// iEnd goes from 7 to 6 and one more is added, giving "C:\out\\".
				while (iEnd > 0 && sArg[iEnd - 1] == '\\')
					iEnd--;
				sArg += new string('\\', sArg.Length - iEnd);
				sCmdLine += "\"" + sArg + "\" ";
			}

			startInfo.Arguments = sCmdLine;

			// This code uses  redirection so that the Doc-To-Help console output is displayed within 
			// a .NET application build window.
			// We want to hide the console window that should normally be displayed.
			startInfo.UseShellExecute = false;

			// Redirect standard output so that we can include it within our own Console.Write.
			startInfo.RedirectStandardOutput = true;

			// Redirect standard error because we actually catch the output as we run the process and we don't want the user to
			// see it only to have it later (after the process has completed) have it coming through the redirected console output.
			startInfo.RedirectStandardError = true;

			// don't create a window
			startInfo.CreateNoWindow = true;

			try
			{
				string sLine;

				_pD2H = Process.Start(startInfo);
				_pD2H.ErrorDataReceived += new DataReceivedEventHandler(D2HErrorDataReceived);
				// Standard error is read asynchronously while standard output is read here, so
				// that neither pipe fills up and blocks the engine.
				_pD2H.BeginErrorReadLine();

				// ReadLine returns null once the engine closes its output, and that ends the loop.
				for (sLine = string.Empty; sLine != null; sLine = _pD2H.StandardOutput.ReadLine())
				{
					if (sLine.StartsWith(GlobalConst.d2hBatchModeWordOpened))
					{
						try
						{
							// The text after the marker is parsed as a process ID. A line that
							// does not parse is dropped without being echoed.
							_WordProcessId = int.Parse(sLine.Substring(GlobalConst.d2hBatchModeWordOpened.Length));
						}
						catch
						{
						}
					}
					else if (sLine.StartsWith(GlobalConst.d2hBatchModeWordClosed))
					{
						try
						{
							int iProcessID = int.Parse(sLine.Substring(GlobalConst.d2hBatchModeWordClosed.Length)); 
							// The ID is cleared only if the closed process is the one being
							// tracked.
							if (iProcessID == _WordProcessId)
								_WordProcessId = -1;
						}
						catch
						{
						}
					}
					else
					{
						Console.WriteLine(sLine);
					}
				}

				// Get the Doc-To-Help return code. and return it back to the calling process.
				_pD2H.WaitForExit();
				int iExitCode = _pD2H.ExitCode;
				// Cleared so that a later console event does not try to close an engine that has
				// already finished.
				_pD2H = null;

				return iExitCode;
			}
			catch (Exception e)
			{
				Console.WriteLine("Error running Doc-To-Help: {0}", e.Message);
				return 1;
			}
		}
	}
}
