using System;

namespace DocToHelpUI.D2HmlDialogsSupport
{
	/// <summary>
	/// What the main program hands the help project converters (Tools.ConvertToD2H) as their
	/// "d2h" object: the converters call CreateProject and ConvertDocuments on it by name,
	/// and it runs them in the main window (Server).
	/// </summary>
	public class D2HMLDialogsProxy
	{
		private D2HMainForm _server;

		/// <summary>
		/// The main window the calls run in.
		/// </summary>
		public object Server
		{
			get { return _server; }
			set { _server = (D2HMainForm)value; }
		}

		public bool CreateProject(string fileName)
		{
			return _server.CreateProject(fileName);
		}

		public bool UpgradeProject(string fileName)
		{
			return _server.UpgradeProject(fileName);
		}

		public bool ConvertDocuments(string[] sourceDocuments, string[] targetDocuments, int type, bool keepLocalFormatting)
		{
			return _server.ConvertDocuments(sourceDocuments, targetDocuments, type, keepLocalFormatting);
		}
	}
}
