using System;

namespace C1.D2H.Multiuser.VersionControl
{
	/// <summary>
	/// A log line written by a team operation, with its level.
	/// </summary>
	public class TeamLogEventArgs : EventArgs
	{
		string _message;
		LogLevel _level;

		public TeamLogEventArgs(string message, LogLevel level)
		{
			_message = message;
			_level = level;
		}

		public string Message
		{
			get { return _message; }
		}

		public LogLevel Level
		{
			get { return _level; }
		}
	}
}
