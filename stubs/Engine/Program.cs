// Stand-in for the build engine executable C1D2HE.exe: "C1D2HE.exe -build|-make <project>.d2h <target> [-p]" builds
// the target of the project (-make only when it is not up to date), telling what it does in "D2H:" lines on stdout;
// the exit code is 0 when the build succeeded, else 1.
using System;
using System.Collections.Generic;
using System.Threading;

namespace DocToHelp.Engine
{
	static class Program
	{
		static int Main(string[] args)
		{
			bool rebuildAll = true;
			List<string> names = new List<string>();
			foreach (string arg in args)
			{
				if (arg == "-make" || arg == "-build")
					rebuildAll = arg == "-build";
				else if (!arg.StartsWith("-") && arg.Trim().Length > 0)
					names.Add(arg.Trim());
			}
			int result = Run(names, rebuildAll);
			// The main program stops reading when the engine has ended: the last lines get time to be read.
			Thread.Sleep(500);
			return result;
		}

		static int Run(List<string> names, bool rebuildAll)
		{
			if (names.Count < 2)
			{
				Console.WriteLine("D2H:fatal error:Usage: C1D2HE.exe -build|-make \"<project>.d2h\" \"<target>\" [-p]");
				Console.WriteLine("D2H:failed");
				return 1;
			}
			Application application = new Application();
			try
			{
				application.Open(names[0]);
			}
			catch (Exception e)
			{
				Console.WriteLine("D2H:fatal error:Cannot open the project " + names[0] + ": " + e.Message);
				Console.WriteLine("D2H:failed");
				return 1;
			}
			try
			{
				return application.ActiveProject.Build(names[1], rebuildAll);
			}
			catch (Exception e)
			{
				Console.WriteLine("D2H:fatal error:" + e.Message.Replace("\r", " ").Replace("\n", " "));
				Console.WriteLine("D2H:failed");
				return 1;
			}
			finally
			{
				application.Quit();
			}
		}
	}
}
