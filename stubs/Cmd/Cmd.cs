// Stand-in for the system's command interpreter (cmd.exe), which starts the batch files the API-reference plug-in
// (009) writes and runs: "cmd.exe /c "file.bat"". Each line has its %NAME% variables expanded; "set NAME=value" sets
// a variable, "call file" runs another batch file, "echo" prints, "rem" and "@echo off" do nothing, and any other
// line starts a program found in the current folder or on PATH (';'-separated, '\' taken as '/') with the rest of
// the line as its arguments. The exit code is that of the last command; a program not found gives 9009.
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

public static class Cmd
{
	public static int Main(string[] args)
	{
		if (args.Length < 2 || !args[0].Equals("/c", StringComparison.OrdinalIgnoreCase))
		{
			Console.Error.WriteLine("Usage: cmd /c file");
			return 1;
		}
		return RunBatch(Local(args[1]));
	}

	private static string Local(string path)
	{
		return path.Trim().Trim('"').Replace('\\', '/');
	}

	private static int RunBatch(string file)
	{
		if (!File.Exists(file))
		{
			Console.Error.WriteLine("The system cannot find the path specified: " + file);
			return 1;
		}
		int level = 0;
		foreach (string raw in File.ReadAllLines(file))
		{
			string line = Regex.Replace(raw.Trim(), "%([^%]+)%", m => Environment.GetEnvironmentVariable(m.Groups[1].Value) ?? m.Value);
			string word = line.Split(' ')[0].ToLowerInvariant();
			if (line.Length == 0 || word == "rem" || word == "@echo")
				continue;
			if (word == "set")
			{
				string[] pair = line.Substring(4).Split(new[] { '=' }, 2);
				Environment.SetEnvironmentVariable(pair[0].Trim(), pair.Length > 1 ? pair[1] : null);
			}
			else if (word == "echo")
				Console.WriteLine(line.Substring(4).Trim());
			else if (word == "call")
				level = RunBatch(Local(line.Substring(5)));
			else
				level = Start(line);
		}
		return level;
	}

	private static int Start(string line)
	{
		Match m = Regex.Match(line, "^(\"[^\"]*\"|\\S+)\\s*(.*)$");
		string program = Local(m.Groups[1].Value);
		string found = File.Exists(program) ? program : null;
		foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(';'))
			if (found == null && dir.Length > 0 && File.Exists(Path.Combine(Local(dir), program)))
				found = Path.Combine(Local(dir), program);
		if (found == null)
		{
			Console.Error.WriteLine("'" + program + "' is not recognized as an internal or external command, operable program or batch file.");
			return 9009;
		}
		if (found.EndsWith(".bat", StringComparison.OrdinalIgnoreCase))
			return RunBatch(found);
		ProcessStartInfo start = new ProcessStartInfo(Path.GetFullPath(found), m.Groups[2].Value);
		start.UseShellExecute = false;
		using (Process process = Process.Start(start))
		{
			process.WaitForExit();
			return process.ExitCode;
		}
	}
}
