/*
 * Static slots for message texts, version numbers, a default lock level, a projects folder path
 * and callbacks for project and XML conversion, Word document comparison and wait cursors;
 * everything starts unset except ProjectVersion at -1, so each must be assigned before use.
 */
using System;

namespace C1.D2H.Multiuser.VersionControl
{
	public static class Workaround
	{
		public static string sApplicationName;
		public static string sFeatureInProOnly;
		public static string sProjectAlreadyShared;
		public static string sEnableVersionControl;
		public static string sServerProject;
		public static string sTeamBroken;
		public static string sRestoreProjectFromRepository;
		public static string sTeamCannotDisable;
		public static string sTeamDisable;



		public static int ProjectVersion = -1;
		public static int ApplicationVersion;
		public static D2HLockLevel DefaultLockLevel;

		public delegate Exception ConvertProjectToXmlDelegate(String SourceProjectFilePath, String DestinationXmlFilePath);
		public delegate Exception ConvertXmlToProjectDelegate(String SourceXmlFilePath, String DestinationProjectFilePath);
		public delegate bool WordDocsCompareDelegate(string sourceDocPath, string targetDocPath, string mergedDocPath);
		public delegate IDisposable GetWaitCursorDelegate(string message);

		public static ConvertProjectToXmlDelegate ConvertProjectToXml;
		public static ConvertXmlToProjectDelegate ConvertXmlToProject;
		public static WordDocsCompareDelegate WordDocsCompare;

		/// <summary>
		/// Null until assigned, so calling it earlier throws.
		/// </summary>
		public static GetWaitCursorDelegate GetWaitCursor = null;

		public static class Folders
		{
			public static string MyDocToHelpProjects;
		}
	}
}
