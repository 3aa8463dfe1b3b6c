using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace D2H.Tests
{
	/// <summary>
	/// A second start of the program with the project the window has open (DocToHelp.exe project.d2h, another
	/// process): it finds the window through IPC (ApplicationWrapper.IpcConnectToOpenedProject), hands it its
	/// command line and ends, before the licence check; the window keeps the project.
	/// </summary>
	public class SecondStartTests
	{
		[Fact]
		public void SecondStartHandsTheProjectToTheRunningWindow()
		{
			using (MainWindow w = MainWindow.Start())
			{
				string file = MainWindowTests.NewProject(w, "Twice");
				ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "DocToHelp.exe") + "\" \"" + file + "\"");
				psi.UseShellExecute = false;
				psi.RedirectStandardError = psi.RedirectStandardOutput = true;
				using (Process second = Process.Start(psi))
				{
					Assert.True(second.WaitForExit(60000));
					Console.WriteLine(second.StandardOutput.ReadToEnd() + second.StandardError.ReadToEnd());
					Assert.Equal(0, second.ExitCode);
				}
				// the window heard of it: StartupNextInstance brings it to the front
				for (int i = 0; i < 50 && !(bool)TeamJobsTests.Field(w.Run(m => m.AppWrapper), "_bringToForeground"); i++)
					Thread.Sleep(100);
				Assert.True((bool)TeamJobsTests.Field(w.Run(m => m.AppWrapper), "_bringToForeground"));
				Assert.False(w.Closed);
				Assert.Equal(file, w.Run(m => m.Project.FileName));
			}
		}
	}
}
