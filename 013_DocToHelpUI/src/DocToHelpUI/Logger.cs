using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace C1.Util
{
	/// <summary>
	/// The diagnostic log of the start and of long jobs. It is written only when the registry
	/// names a log file (value LogFileName under SOFTWARE\VelteNor\Doc-To-Help\Log of the current
	/// user); each line is "time|thread|message".
	/// </summary>
	internal static class Logger
	{
		private const string RegKey = "SOFTWARE\\VelteNor\\Doc-To-Help\\Log";
		private static readonly string _fileName = ReadFileName();
		private static readonly object _lock = new object();

		public static void WriteLog(string message)
		{
			if (string.IsNullOrEmpty(_fileName))
				return;
			try
			{
				lock (_lock)
					File.AppendAllText(_fileName, string.Format("{0}|{1}|{2}", DateTime.Now.ToString("HH:mm:ss.fff"), Thread.CurrentThread.ManagedThreadId, message) + Environment.NewLine);
			}
			catch (IOException)
			{
				// the log is an aid only: a file that can't be written is skipped
			}
		}

		private static string ReadFileName()
		{
			try
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegKey))
					return DocToHelpUI.Util.GetRegistryKeyValue(key, "LogFileName");
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
