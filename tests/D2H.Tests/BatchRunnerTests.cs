using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace D2H.Tests
{
	/// <summary>
	/// The batch runner (001) run as a user runs it: it finds the engine through the installation key,
	/// hands it the command line and relays its output and exit code.
	/// </summary>
	public class BatchRunnerTests
	{
		internal static string Run(string installPath, out int exitCode, params string[] args)
		{
			// The runner gets a registry of its own (Mono keeps it in MONO_REGISTRY_PATH), holding the installation
			// key only when installPath is given.
			string registry = Path.Combine(Path.GetTempPath(), "d2hrunner_reg_" + Guid.NewGuid().ToString("N"));
			if (installPath != null)
			{
				string key = Path.Combine(registry, "LocalMachine", C1.D2HGlobals.GlobalConst.RegistryInstallKey.Replace('\\', '/').ToLowerInvariant());
				Directory.CreateDirectory(key);
				File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"\" type=\"string\">" + installPath + "</value></values>");
			}
			string exe = Path.Combine(Path.GetDirectoryName(typeof(BatchRunnerTests).Assembly.Location), "D2HRunner.exe");
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")));
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = registry;
			using (Process p = Process.Start(psi))
			{
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				exitCode = p.ExitCode;
				return output;
			}
		}

		[Fact]
		public void ReportsWhenNotInstalled()
		{
			int exitCode;
			string output = Run(null, out exitCode, "project.d2h", "NetHelp");
			Assert.Contains("Doc-To-Help is not registered", output);
			Assert.Equal(1, exitCode);
		}

		[Fact]
		public void ReportsWhenEngineMissing()
		{
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "d2hrunner_" + Guid.NewGuid().ToString("N"))).FullName;
			int exitCode;
			string output = Run(folder, out exitCode, "project.d2h");
			Assert.StartsWith("Error running Doc-To-Help:", output);
			Assert.Equal(1, exitCode);
		}

		[Fact]
		public void PassesArgumentsAndRelaysEngineOutput()
		{
			// The engine's place is taken by a script that echoes its arguments and announces a word processor.
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "d2hrunner_" + Guid.NewGuid().ToString("N"))).FullName;
			string engine = Path.Combine(folder, C1.D2HGlobals.GlobalConst.D2HExeName);
			File.WriteAllText(engine, "#!/bin/sh\necho \"D2H:Word opened:999999\"\nfor a in \"$@\"; do echo \"arg=$a\"; done\necho \"Target not found\" >&2\nexit 3\n");
			Process.Start("chmod", "+x \"" + engine + "\"").WaitForExit();

			int exitCode;
			// a folder ending in a backslash (this command line doubles it, as the runner's must)
			string output = Run(folder, out exitCode, "-build", "my project.d2h", @"C:\out\\", "NetHelp");
			Assert.Contains("arg=-build", output);
			Assert.Contains("arg=my project.d2h", output);
			Assert.Contains("arg=C:\\out\\\n", output);
			Assert.Contains("arg=NetHelp", output);
			// the engine's error output
			Assert.Contains("Target not found", output);
			Assert.DoesNotContain("Word opened", output);
			Assert.Equal(3, exitCode);
		}
	}
}
