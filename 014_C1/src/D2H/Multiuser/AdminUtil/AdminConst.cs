/*
 * Holds the literal names and limits used for the utility's saved list of recent projects, the
 * default source folder names, and every user-facing message, caption and task label. All members
 * are const or static readonly, so nothing changes after type initialization. The messages are
 * built once from lookups through C1Localizer. Messages containing {0} or {1} are format templates
 * that callers fill in at run time.
 */
using C1.Util.Localization;

namespace C1.D2H.Multiuser.AdminUtil
{
	/// <summary>
	/// Carries no state of its own; it is a namespace-like holder whose members are reached through
	/// the type name.
	/// </summary>
	internal class AdminConst
	{
		#region public consts

		#region Settings consts

		
		/// <summary>
		/// Being const, each of these values is copied into every place that uses it at compile
		/// time, so changing one takes effect only where that code is rebuilt.
		/// </summary>
		internal const string D2HSettinFileName = "settings";
		internal const string RecentSubKey = "recent";	
		/// <summary>
		/// Together with BeginRecentListIndex, this bounds the recent list. Starting at 0 with a
		/// count of 10 gives the indexes 0 through 9, so an eleventh entry falls outside that
		/// range.
		/// </summary>
		internal const int RecentListCount = 10;
		internal const int BeginRecentListIndex = 0;
		internal const string RecentPathValue = "path";		
		internal const string RecentTypeValue = "type";
		/// <summary>
		/// The remote and local markers are distinct lowercase literals, so code that compares
		/// against them must match case exactly.
		/// </summary>
		internal const string RecentRemoteType = "remote";
		internal const string RecentLocalType = "local";
		internal const string RecentUserValue = "user";
		internal const string RecentPasswordValue = "password";
		internal const string RecentDomainValue = "domain";
		internal const string RecentIsSavePassword = "issavepassword";
		internal const string RecentIsWindowsAuthenticationValue = "iswindowsauthentication";
		#endregion		

		


		/// <summary>
		/// The constructor body is empty because every member is const or static, so an instance
		/// holds no data.
		/// </summary>
		public AdminConst()
		{
			
		}

		#endregion		

		/// <summary>
		/// readonly fixes only the array reference. The three folder names inside it can still be
		/// replaced at run time by any code that reaches this field.
		/// </summary>
		internal static readonly string[] DefaultSourceDirs = 
			new string[]{"HTMLDocuments", "WordDocuments", "XMLDocuments"}; 

		#region Localizable strings

		/// <summary>
		/// These fields are initialized once, in textual order, when the type is first used.
		/// Whatever C1Localizer returns at that moment is kept for the life of the process, so a
		/// later language change does not update them. Two of the strings, NotEnoughRights and
		/// AdminRole, come from GetD2HString rather than GetString. In
		/// UpgradeServerProjectConfirmation each placeholder appears twice, so formatting it with
		/// "100" and "200" yields "...from Doc-To-Help build '100' to '200'?". The \r\n\r\n in the
		/// error texts places a blank line before the added detail.
		/// </summary>
		internal static readonly string 
			fsControlDisabled = 
				C1Localizer.GetString("Control disabled"),

			fsAddedControlDisabled = 
				C1Localizer.GetString("Added, control disabled"),

			fsAdded = 
				C1Localizer.GetString("Added"),

			fsCheckedOut = 
				C1Localizer.GetString("Checked out"),

			fsCheckedOutModified = 
				C1Localizer.GetString("Checked out, modified"),

			fsNotModified = 
				C1Localizer.GetString("Unmodified"),

			fsModified =
				C1Localizer.GetString("Modified"),

			// Version info & project props in table
			strCommonFiles =
				C1Localizer.GetString("Common files"),

			strProjectFile =
				C1Localizer.GetString("Project file"),

			strVersionsFile =
				C1Localizer.GetString("Version info file"),

			strDocFiles =
				C1Localizer.GetString("Document files"),

			// Process tasks
			strDownloadProjectTask =
				C1Localizer.GetString("Download project file"),

			strDownloadVersionTask =
				C1Localizer.GetString("Download version info file"),

		// Proxy settings
		ProxyOptions			=
			C1Localizer.GetString("Proxy Options"),

			// Messages for WebdavFileUtil
			msgUnlockOp			=
				C1Localizer.GetString("Unlock '{0}'"),

			msgSetLockOp		=
				C1Localizer.GetString("Lock '{0}'"),

			msgGetProperties	=
				C1Localizer.GetString("Get properties of '{0}'"),

			msgProgectNotExist	=
				C1Localizer.GetString("Project file does not exist"),

			msgVersionsNotExist	=
				C1Localizer.GetString("Version info file does not exist"),

			msgUnlockProject	=
				C1Localizer.GetString("Unlock project file"),

			msgUnlockVersions	=
				C1Localizer.GetString("Unlock version info file"),

			msgUnlockResource	=
				C1Localizer.GetString("Unlock '{0}'"),

			msgGetFilesList		= 
				C1Localizer.GetString("Get file list for '{0}'"),

			msgGetRecursiveList		=
				C1Localizer.GetString("Get all descendants of '{0}'"),

			// Process tasks
			taskOpenProject =
				C1Localizer.GetString("Open project"),

			taskToggleLock =
				C1Localizer.GetString("Unlock file"),

			taskUnlockAll =
				C1Localizer.GetString("Unlock all"),

			taskReadFolder =
				C1Localizer.GetString("Read folder"),

			// Error messages
			errUnlockOp	=
				C1Localizer.GetString("Cannot unlock.\r\n\r\nAdditional information: {0}"),

			errSetLockOp	=
				C1Localizer.GetString("Cannot lock.\r\n\r\nAdditional information: {0}"),

			errToggleLockOp	=
				C1Localizer.GetString("Cannot change locking status.\r\n\r\nAdditional information: {0}"),

			MsgBoxCaption =
				C1Localizer.GetString("VelteNor Doc-To-Help"),

			errProjectFolderNotExist =
				C1Localizer.GetString("Folder does not exist"),

			errInitOp =
				C1Localizer.GetString("Error loading project.\r\n\r\nAdditional information: {0}"),

			errUnlockAllOp =
				C1Localizer.GetString("Error in unlock.\r\n\r\nAdditional information: {0}"),

			errSelectDirOp =
				C1Localizer.GetString("Error opening folder"),

			errExpandDirOp =
				C1Localizer.GetString("Error expanding folder"),

			errRefreshFile =
				C1Localizer.GetString("Error refreshing file info.\r\n\r\nAdditional information: {0}"),

			errCantGetProperties =
				C1Localizer.GetString("Error retrieving file properties"),

			// File info strings
			LockedStatus =
				C1Localizer.GetString("Locked by \"{0}\" user from \"{1}\" computer"),

			UnknownUserName =
				C1Localizer.GetString("Unknown"), // unknown user name

			UnknownComputerName =
				C1Localizer.GetString("Unknown"), // unknown computer name

			// Confirm messages
			confirmUnlockAll =
				C1Localizer.GetString("Do you really want to unlock all files in the project?"),


			RootDirName = // Project folder
                C1Localizer.GetString("Project folder"),


			EmptyPrjProgramCaption =
				C1Localizer.GetString("Doc-To-Help Team Authoring Administrative Utility"),

			OpenPrjProgramCaption =
				C1Localizer.GetString("Doc-To-Help Team Authoring Administrative Utility - {0}"),

			SelectSharedProject =
				C1Localizer.GetString("(Select Team Project...)"),

			UpgradeServerProjectCaption =
				C1Localizer.GetString("Upgrade team project"),

			UpgradeServerProject =
				C1Localizer.GetString("Upgrade team project..."),

			SupportedVersionD2HOnServer =
				C1Localizer.GetString("Team project in the repository has Doc-To-Help version (build) number '{0}'"),

			CurrentD2HAppVersion =
				C1Localizer.GetString("Current Doc-To-Help build number is '{0}'"),
            
			ProjectVersionOnServerMoreNewest =
                C1Localizer.GetString("Team project in the repository has Doc-To-Help version (build) number '{0}'. It is higher than the current Doc-To-Help version.\r\n\r\nUpgrade cannot be performed."),

			UpgradeServerProjectConfirmation = // Team project in the repository has Doc-To-Help version (build) number 'xxxxxx'. Current Doc-To-Help build number is 'yyyyyy'.
        		                               // Are you sure that you want to upgrade the project in the repository from Doc-To-Help build 'xxxxxx' to 'yyyyyy'?
				C1Localizer.GetString("Team project in the repository has Doc-To-Help version (build) number '{0}'. Current Doc-To-Help build number is '{1}'.\r\n\r\nAre you sure you want to upgrade the project in the repository from Doc-To-Help build '{0}' to '{1}'?"),
			
			UpgradeProjectFile =
				C1Localizer.GetString("Upgrade {0}"),

			GetProjectVersionOnServer =
				C1Localizer.GetString("Get project version from repository..."),

			PrepareD2HApplication =
				C1Localizer.GetString("Start Doc-To-Help process..."),

			UpgradeServerProjectCompleteSuccessfully =
				C1Localizer.GetString("Team project upgrade completed successfully"),

			UpgradeServerProjectFailed =
				C1Localizer.GetString("Upgrade failed"),

			UpgradeCancelled =
				C1Localizer.GetString("Upgrade cancelled"),

			DeleteBackupedFilesInRepositoryCaption =
				C1Localizer.GetString("Delete old backup files from the repository"),

			ClearAllBackupFilesOlderThat =
				C1Localizer.GetString("Deleting backup files older than {0}"),

			FilesOlderThenItNotFound =
				C1Localizer.GetString("There are no backup files older than {0}"),

			RemovingFile =
				C1Localizer.GetString("Deleting file {0}"),

			OperationCompleteSuccessfully =
				C1Localizer.GetString("Operation completed successfully"),

			OperationFailed =
				C1Localizer.GetString("Operation failed"),

			ClearAllSurplusBackupCopies =
				C1Localizer.GetString("Deleting old backup files"),

			RepositoryOptionsCaption =
				C1Localizer.GetString("Repository Options..."),

			GetRepositoryOptions =
				C1Localizer.GetString("Load options from the repository"),

			StoreRepositoryOptions =
				C1Localizer.GetString("Save repository options"),

			CannotUpgradeProject =
				C1Localizer.GetString("The project has not been upgraded. If you have Doc-To-Help open on this computer, close it and try again."),

			NotEnoughRights =
				C1Localizer.GetD2HString("You don't have the right to access some Registry information necessary to Doc-To-Help Team Authoring Administrative Utility."),

			AdminRole =
				C1Localizer.GetD2HString("This operation requires Administrator rights. Please log in as a user with full administrator rights to continue. If you are using Windows Vista or Windows 7 with UAC turned on, you also need to start Doc-To-Help to 'Run as Administrator.' To do so, right click on the Doc-To-Help shortcut and choose 'Run as administrator' from the menu.");
                
		#endregion	
	}
}
