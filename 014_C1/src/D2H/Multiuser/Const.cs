/*
 * Holds the fixed values that the team-authoring code shares: the Jet connection string, the table
 * and column names of the project database, repository folder and file-name conventions, date
 * patterns, HTTP and WebDAV names, the SQL for the multi-author flags, Win32 interop declarations,
 * and the localized texts for dialogs, conflicts, file states, progress and logs. Most members are
 * compile-time constants or static readonly strings that are fetched from the localizer once, when
 * their class is initialized. A few helpers build backup path templates, pick a test folder name
 * for a transport, test link-tag prefixes and make one path relative to another. MakeRelativePath
 * goes through shlwapi and falls back to URI arithmetic when that library cannot be loaded. The
 * nested classes group the values by use (XML names, HTTP, SQL, Win32, messages, log lines), and
 * callers reach them as Const.Xml, Const.Win32 and so on.
 */
using System;
using System.Xml;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Net;
using C1.Util.Localization;

namespace C1.D2H.Multiuser
{
	/// <summary>
	/// Every member is const or static, so the class carries no instance state. The strings below
	/// that contain {0}-style placeholders are composite-format templates that callers fill with
	/// string.Format.
	/// </summary>
	internal class Const
	{			
		/// <summary>
		/// {0} takes the database file path. The double quotes around it keep a path that contains
		/// spaces or semicolons as a single Data Source value. Example:
		/// string.Format(ConnectionString, @"C:\My Proj\a.d2h") yields Data Source="C:\My
		/// Proj\a.d2h";.
		/// </summary>
		internal const string ConnectionString			= "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=\"{0}\";";
		internal const string PathParentDirSymbol		= "..";
		internal const string PrivatePatformAttributeName = "!Platform";

		/// <summary>
		/// These must match the real table names in the project database, because the tables are
		/// addressed by these strings. Renaming one here without renaming the table breaks every
		/// access to it.
		/// </summary>
		internal const string TableNameFiles		=	"files";
		internal const string TableNameTopics		=	"topics";
		internal const string TableNameScripts		=	"scripts";
		internal const string TableNameWindows		=	"windows";
		internal const string TableNameStyles		=	"styles";
		internal const string TableNameAssoc		=	"assoc";
		internal const string TableNameAttributes	=	"attributes";
		internal const string TableNameAttrmap		=	"attrmap";
		internal const string TableNameGroups		=	"groups";
		/// <summary>
		/// "index" is an SQL keyword, so SQL text that uses this table name needs it in square
		/// brackets, in the way the SQL class below brackets its identifiers.
		/// </summary>
		internal const string TableNameIndex		=	"index";
		internal const string TableNameJumps		=	"jumps";
		internal const string TableNameKeywords		=	"keywords";
		internal const string TableNameMap			=	"map";
		internal const string TableNameRelated		=	"related";
		internal const string TableNameTargets		=	"targets";
		internal const string TableNameToc			=	"toc";
		internal const string TableNameExtender		=	"extender";
		internal const string ExtenderTableNameProject=	"project";

		internal const string FieldNameTimestamp	= "timestamp";
		internal const string FieldNameId			=	"id";
		internal const string FieldNameName			=	"name";
		internal const string FieldNameBasename		=	"basename";
		/// <summary>
		/// "order", like "table" and "type" further down, collides with SQL keywords, so a query
		/// built from these column names has to wrap them in square brackets.
		/// </summary>
		internal const string FieldNameOrder		=	"order";			
		internal const string FieldNameType			=	"type";
		internal const string FieldNameLevel		=	"level";
		internal const string FieldNameAsciiName	=	"asciiname";
		internal const string FieldNameHtmlName		=	"htmlname";
		internal const string FieldNameStyle		=	"style";
		internal const string FieldNameTopic		=	"topic";
		internal const string FieldNameFile			=	"file";
		internal const string FieldNameParent		=	"parent";
		internal const string FieldNameDocstyle	    =	"docstyle";
		internal const string FieldNameWindow		=	"window";
		internal const string FieldNameScript		=	"script";
		internal const string FieldNameAuto			=	"auto";
		internal const string FieldNameValue		=	"value";
		internal const string FieldNameDir			=	"dir";
		internal const string FieldNamePrevious		=	"previous";
		internal const string FieldNameTarget		=	"target";
		internal const string FieldNameBook			=	"book";
		internal const string FieldNameTable		=	"table";
		internal const string FieldNameKeyword		=	"keyword";
		internal const string FieldNameGroup		=	"group";
		internal const string FieldNameAttribute	=	"attribute";
		internal const string FieldNameNumber		=	"number";
		internal const string FieldNameJump			=	"jump";
		internal const string FieldNameAlias		=	"alias";
		internal const string FieldNameTitle		=	"title";

		internal const string FieldValueProject					 =	"project";
		internal const string FieldValueDocumentType				 =	"DocumentType";
		internal const string FieldValueDocumentSourceFolder		 =	"DocumentSourceFolder";
		internal const string FieldValueXMLSourceFolder				 =	"XMLSourceFolder";

		/// <summary>
		/// These are bare folder names with no separator, so they can be joined under any project
		/// root, for example with Path.Combine.
		/// </summary>
		internal const string DefaultXMLSourceFolder				=	"XMLDocuments";
		internal const string DefaultDocumentsSourceFolder			=	"Documents";
		internal const string DefaultCSSFolder						=	"CSSFiles";
		internal const string DefaultMediaFolder					=	"Media";

		/// <summary>
		/// {0} takes a type label and {1} a name. Example: string.Format(ConflictObjTypeAndName,
		/// ObjectTypeStyle, "Heading 1") gives "Style: 'Heading 1'." when the UI language is
		/// English.
		/// </summary>
		internal const string ConflictObjTypeAndName	= "{0}: '{1}'.";
		/// <summary>
		/// A date pattern formatted with new CultureInfo(EnUsCultureName) produces English day and
		/// month abbreviations. Formatted with the current culture, the same pattern would produce
		/// that culture's names instead.
		/// </summary>
		internal const string EnUsCultureName			= "en-US";
		/// <summary>
		/// The string is verbatim, so the backslashes reach the format parser, where they make G, M
		/// and T literal characters. Without them, M would be read as the month specifier. The
		/// pattern gives the full weekday, a two-digit day, the short month, a two-digit year and
		/// 24-hour time. The literal GMT does no conversion, so the DateTime must already be in UTC
		/// for the text to be correct.
		/// </summary>
		internal const string RFC1036DateTimePattern	= @"dddd, dd-MMM-yy HH:mm:ss \G\M\T";
		/// <summary>
		/// The single 'd' writes the day without a leading zero, so days 1 to 9 take one digit.
		/// 'ddd' is the abbreviated weekday, and the four-digit year comes last, after the time.
		/// </summary>
		internal const string ANSIDateTimePattern		= "ddd MMM d HH:mm:ss yyyy";
		/// <summary>
		/// Joins its two arguments with a single space between them.
		/// </summary>
		internal const string ChooseDateTimeFormat		= "{0} {1}";
		internal const int    LockSessionTime			= 1800;
		internal const int    ContinueLockDeltaTime		= 50;
		/// <summary>
		/// Both TeamServer and TransportSettingsFileName below are built from this name, so
		/// changing it moves both files.
		/// </summary>
		internal const string VerFileFolder				= "D2HTeamInfo";
		/// <summary>
		/// Unlike LockFileExt, LogExtension and the project extensions, this value has no leading
		/// dot, so code that builds a file name from it must add the dot itself.
		/// </summary>
		internal const string VerFileExt				= "dhv";
		internal const char   LF						= '\n';
		internal const string CRLF						= "\r\n";
		/// <summary>
		/// Holds a hyphen, '-', not a period, so whatever uses Dot inserts a hyphen.
		/// </summary>
		internal const char   Dot						= '-';
		internal const char   Semicolon					= ';';
		/// <summary>
		/// Three separate period characters, not the single Unicode ellipsis character.
		/// </summary>
		internal const string Ellipsis					= "...";
		/// <summary>
		/// An EndsWith(".d2h") test does not match a name that ends in ".d2hx". However, ".d2hx"
		/// does begin with ".d2h", so a prefix test or Contains cannot tell the two extensions
		/// apart.
		/// </summary>
		internal const string D2HProjectExtention		= ".d2h";
		internal const string D2HXProjectExtention		= ".d2hx";
		internal const string RemoteTempFolder			= "D2HTeamTemp";
		internal const string BackupFolder				= "Backup";
		/// <summary>
		/// ServerMarkerFileName below ends in this same extension, so code that picks out lock
		/// files by extension also matches the server marker.
		/// </summary>
		internal const string LockFileExt				= ".ldh";
		/// <summary>
		/// The Jet engine creates a lock file with this extension next to a database while that
		/// database is open.
		/// </summary>
		internal const string LockAccessDbExt			= ".ldb";
		internal const string BackupFileExtention		= ".backup";
		internal const string ServerMarkerFileName		= "srvmarker.ldh";
		/// <summary>
		/// Resolved at compile time to "D2HTeamInfo\srvmarker.ldh". The separator is a fixed
		/// backslash, so the result is a Windows-style relative path whatever the transport is.
		/// </summary>
		internal const string TeamServer				= VerFileFolder + @"\" + ServerMarkerFileName;
		/// <summary>
		/// Resolves to "D2HTeamInfo\TeamSettings", a name with no extension under the same folder
		/// as the server marker.
		/// </summary>
		internal const string TransportSettingsFileName	= VerFileFolder + @"\TeamSettings";

		/// <summary>
		/// Reports whether a link tag begins with either of the two reserved prefixes, ignoring
		/// case by lowercasing the tag first. Only the start of the tag is tested, so "_D2H_Intro"
		/// and "_Reference" both give true, while "x_d2h" gives false. A null tag throws
		/// NullReferenceException at the first ToLower call.
		/// </summary>
		internal static bool IsPrivateLinktag(string linktag)
		{
			// Both ToLower and StartsWith(string) use the current culture. The tag is lowercased
			// twice, once for each prefix test, and the second test runs only when the first one
			// fails.
			return linktag.ToLower().StartsWith("_d2h") || linktag.ToLower().StartsWith("_ref");
		}

		/// <summary>
		/// Returns a composite-format template with two placeholders, not a finished path. When
		/// useSlash is false the separators are '/', and when it is true they are '\'. Example:
		/// string.Format(GetRemoteBackupFolder(false), "x", "y") gives "Backup/x/y", and with true
		/// it gives @"Backup\x\y".
		/// </summary>
		internal static string GetRemoteBackupFolder(bool useSlash)
		{
			if (!useSlash)
			{
				return BackupFolder + "/{0}/{1}";
			}
			return BackupFolder + @"\{0}\{1}";
		}

		/// <summary>
		/// Works like GetRemoteBackupFolder, plus a leading {0} placed directly before the backup
		/// folder name with no separator, so the first argument must end with its own separator.
		/// Example: string.Format(GetRemoteBackup(true), @"root\", "x", "y") gives
		/// @"root\Backup\x\y", but passing "root" without the slash gives @"rootBackup\x\y".
		/// </summary>
		internal static string GetRemoteBackup(bool useSlash)
		{
			if (!useSlash)
			{
				return "{0}" + BackupFolder + "/{1}/{2}";
			}
			return "{0}" + BackupFolder + @"\{1}\{2}";
		}

		/// <summary>
		/// Returns the test folder name with a trailing separator chosen by transport type: '/' for
		/// WebDavFileTransport and '\' for SharingFileTransport. Any other FileTransport gets the
		/// bare name. A null argument also gets the bare name, because 'is' yields false for null.
		/// The tests use 'is', so subclasses of either transport get the same suffix as their base.
		/// </summary>
		internal static string GetTestFolder(FileTransport ft)
		{
			string dir = "TestDir";
			if (ft is WebDavFileTransport)
			{
				dir += '/';
			}
			else if (ft is SharingFileTransport)
			{
				dir += '\\';
			}
			return dir;
		}

		/// <summary>
		/// From here on, each static readonly field calls C1Localizer.GetString once, when the
		/// Const type is initialized (at or before the first use of one of its static fields), and
		/// keeps that result for the life of the process. Changing the UI language after that point
		/// does not change these texts.
		/// </summary>
		internal static readonly string ErrorReadingTable	= C1Localizer.GetString("Doc-To-Help internal error: Error reading table '{0}' from '{1}': {2}");	

		internal static readonly string RemoteFolder		= C1Localizer.GetString("Team Project Location:");
		internal static readonly string ProjectName		    = C1Localizer.GetString("Project Name");
		internal static readonly string Domain				= C1Localizer.GetString("Domain");
		internal static readonly string AuthenticationMode	= C1Localizer.GetString("Authentication Mode");
		internal static readonly string WindowsIntegrated	= C1Localizer.GetString("Integrated Windows authentication");
		internal static readonly string UserPassword		= C1Localizer.GetString("User/Password");
		internal static readonly string User				= C1Localizer.GetString("User");
		internal static readonly string Password			= C1Localizer.GetString("Password");
		internal static readonly string Proxy			    = C1Localizer.GetString("Proxy");
		internal static readonly string LocalFolder			= C1Localizer.GetString("Working Project Folder");
		internal static readonly string bNext				= C1Localizer.GetString("&Next >");
		internal static readonly string bFinish				= C1Localizer.GetString("Finish");
		internal static readonly string bCancel				= C1Localizer.GetString("Cancel");
		internal static readonly string UrlRequired			= C1Localizer.GetString("Project location required");
		/// <summary>
		/// RootUrlRequired and UrlRequired are separate fields, so each can be changed without
		/// touching the other.
		/// </summary>
		internal static readonly string RootUrlRequired		= C1Localizer.GetString("A web address is required. You can enter a URL on your web server, then you will be able to browse inside it.");
		internal static readonly string UserRequired		= C1Localizer.GetString("User name required");
        internal static readonly string CheckUrl            = C1Localizer.GetString("Invalid URL");
        /// <summary>
        /// Carries the same English text as CheckUrl, but it is a separate field with its own
        /// lookup.
        /// </summary>
        internal static readonly string InvalidRootUrl      = C1Localizer.GetString("Invalid URL");
		internal static readonly string ProjectFileRequired	= C1Localizer.GetString("Project file does not exist");
		internal static readonly string FolderRequired		= C1Localizer.GetString("Folder required");
		/// <summary>
		/// {0} takes the folder path. FolderIsNotEmpty and SelectEmptyFolder below fill their
		/// single placeholder the same way.
		/// </summary>
		internal static readonly string CreateDirQuestion	= C1Localizer.GetString("Folder '{0}' does not exist. Do you want to create it?");
		internal static readonly string FolderIsNotEmpty	= C1Localizer.GetString("Folder '{0}' is not empty. Placing a team project to a non-empty folder can make it unusable. Are you sure you want to continue?");
        internal static readonly string SelectEmptyFolder   = C1Localizer.GetString("Cannot place a team project in the folder '{0}' because the folder is not empty.");
		internal static readonly string RemoteFolderRequired= C1Localizer.GetString("Team Project Folder required");
		/// <summary>
		/// The value is in the "description|pattern" form that FileDialog.Filter expects. A
		/// translation must keep the '|' and the pattern, because setting Filter to a string with a
		/// broken pair throws ArgumentException.
		/// </summary>
		internal static readonly string D2HProjectFilter	= C1Localizer.GetString("Doc-To-Help Project files (*.d2h)|*.d2h");
		internal static readonly string RemoteProjectNotExist=C1Localizer.GetString("Team project does not exist");
		internal static readonly string RepositoryType		= C1Localizer.GetString("Repository Type:");
		internal static readonly string RepositoryTypeSharedFolder =
															  C1Localizer.GetString("File System Repository");
		internal static readonly string RepositoryTypeWebDav=C1Localizer.GetString("Web Repository");
		internal static readonly string ProjectFileRequiredTrayAgain=C1Localizer.GetString("Project file does not exist. Check file name and try again.");
		internal static readonly string NoProjectInFolder	= C1Localizer.GetString("There is no Doc-To-Help project file in this folder.");
		/// <summary>
		/// Ends with a space, so a project name can be appended directly after it.
		/// </summary>
		internal static readonly string ProjectInFolder		= C1Localizer.GetString("Project: ");
		internal static readonly string CreateFolderCaption	= C1Localizer.GetString("Create Folder");
		internal static readonly string ProjectDetachCaption	= C1Localizer.GetString("Select Doc-To-Help project where you want to remove team authoring support");
		/// <summary>
		/// {0} takes the file path that is locked.
		/// </summary>
		internal static readonly string ProjectOpenedByAnotherUser=C1Localizer.GetString("Another process, probably Doc-To-Help, is locking the file '{0}'. Close it and try again.");
		internal static readonly string ProjectDetached		= C1Localizer.GetString("Team authoring support removed from the project.");
		internal static readonly string ThisIsNotTeamAuthorProject=C1Localizer.GetString("The project '{0}' is not connected to a repository.");
		internal static readonly string LimitBackupFileCopiesCount = C1Localizer.GetString("Number of backups kept:");
		internal static readonly string AllowUsersRemoveSurplusBackupItems = C1Localizer.GetString("Users can delete backups:");
		internal static readonly string Yes					= C1Localizer.GetString("Yes");
		internal static readonly string No					= C1Localizer.GetString("No");
		internal static readonly string BackupFileCopiesIsUnlimited = C1Localizer.GetString("Unlimited backups");
		internal static readonly string AskUserConfirmation2DeleteBackups = C1Localizer.GetString("Ask user confirmation to delete backups:");
		internal static readonly string Done				= C1Localizer.GetString("Done");
		internal static readonly string Aborted				= C1Localizer.GetString("Aborted");
		/// <summary>
		/// Ends with ": ", so error text can be appended directly after it.
		/// </summary>
		internal static readonly string ErrorOccured		= C1Localizer.GetString("Error occured: ");
		internal static readonly string Close				= C1Localizer.GetString("Close");
		internal static readonly string Cancel				= C1Localizer.GetString("Cancel");
		internal static readonly string StateControlDisabled= C1Localizer.GetString("Control disabled");
		internal static readonly string StateAdded			= C1Localizer.GetString("Added");
		internal static readonly string StateRemoved		= C1Localizer.GetString("Removed");
		internal static readonly string StateModified		= C1Localizer.GetString("Modified");
		internal static readonly string StateNotModified	= C1Localizer.GetString("Unmodified");
		internal static readonly string AddedLocally		= C1Localizer.GetString("Added locally");
		internal static readonly string AddedOnServer		= C1Localizer.GetString("Added in repository");
		/// <summary>
		/// This field refers to StateControlDisabled instead of calling the localizer again. Static
		/// initializers run in textual order, so it gets the localized text only while it stays
		/// below StateControlDisabled. Moved above it, it would be null.
		/// </summary>
		internal static readonly string ControlDisabled		= StateControlDisabled;
		internal static readonly string Existing			= C1Localizer.GetString("Existing");
		internal static readonly string Client				= C1Localizer.GetString("Local");
		internal static readonly string NotModified			= C1Localizer.GetString("Unmodified");
		internal static readonly string Server				= C1Localizer.GetString("Repository");
		internal static readonly string ServerAndClient		= C1Localizer.GetString("Repository and local");
		internal static readonly string ServerDeleted		= C1Localizer.GetString("Repository deleted");
		internal static readonly string CopyToTempFolder	= C1Localizer.GetString("Copy to temp folder");
		internal static readonly string Delete				= C1Localizer.GetString("Delete");
		internal static readonly string None				= C1Localizer.GetString("None");
		internal static readonly string Save				= C1Localizer.GetString("Save");
		internal static readonly string Restore				= C1Localizer.GetString("Restore");		
		internal static readonly string SelectSharedProjectTitle=C1Localizer.GetString("Select team project");
		internal static readonly string ConflictNotRelativePath=C1Localizer.GetString("Document '{0}' has absolute path");
		internal static readonly string ConflictFileAlreadyExists=C1Localizer.GetString("Document '{0}' already exists in the remote project");
		/// <summary>
		/// The text names {1} before {0}, so the first argument is the parent and the second is the
		/// document. ConflictKeywordParentDeleted below uses the same argument order.
		/// </summary>
		internal static readonly string ConflictDocumentParentDeleted=C1Localizer.GetString("Document '{1}' has parent '{0}' that does not exist in the remote project");
		internal static readonly string ConflictScriptAlreadyExists=C1Localizer.GetString("Script '{0}' already exists in the remote project");
		internal static readonly string ConflictWindowAlreadyExists=C1Localizer.GetString("Window '{0}' already exists in the remote project");
		internal static readonly string ConflictStyleAlreadyExists=C1Localizer.GetString("Style '{0}' already exists in the remote project");
		internal static readonly string ConflictLinktagAlreadyExists=C1Localizer.GetString("Linktag '{0}' already exists in the remote project");
		internal static readonly string ConflictContextIdAlreadyExists=C1Localizer.GetString("Context ID '{0}' already exists in the remote project");
		/// <summary>
		/// Takes the style as {0} and the HTML name as {1}. Only the second one is quoted in the
		/// text.
		/// </summary>
		internal static readonly string ConflictStyleHtmlNameAlreadyExists=C1Localizer.GetString("Style {0} has HTMLName '{1}' that already exists in the remote project");
		internal static readonly string ConflictKeywordAlreadyExists=C1Localizer.GetString("Keyword '{0}' already exists in the remote project");
		internal static readonly string ConflictKeywordParentDeleted=C1Localizer.GetString("Keyword '{1}' has parent '{0}' that does not exist in the remote project");				
		internal static readonly string ConflictGroupAlreadyExists=C1Localizer.GetString("Group '{0}' already exists in the remote project");
		internal static readonly string ConflictTargetAlreadyExists=C1Localizer.GetString("Help target '{0}' already exists in the remote project");
		internal static readonly string ConflictAttributeAlreadyExists=C1Localizer.GetString("Attribute '{0}' already exists in the remote project");
		/// <summary>
		/// The text has no space between '{0}' and "has", so the result reads with the two joined
		/// unless a translation changes that.
		/// </summary>
		internal static readonly string ConflictTargetDirAlreadyExists=C1Localizer.GetString("Help target '{0}'has Folder property value '{1}' that is already assigned to another target in the remote project");
		internal static readonly string ConflictPropertyValueAlreadyExists=C1Localizer.GetString("Property {0} of '{1}' is already set in the remote project");
		internal static readonly string ConflictRecordAlreadyExistsIndex=C1Localizer.GetString("Topic '{0}' is already indexed by keyword '{1}' in the remote project");
		internal static readonly string ConflictRecordAlreadyExistsAssoc=C1Localizer.GetString("Topic '{0}' is already indexed by group '{1}' in the remote project");
		internal static readonly string ConflictRecordAlreadyExistsRelated=C1Localizer.GetString("Topic '{0}' already has related topic '{1}' in the remote project");
		internal static readonly string ConflictRecordAlreadyExistsAttrmapTopic=C1Localizer.GetString("Attribute '{0}' is already assigned to topic '{1}' in the remote project");
		internal static readonly string ConflictRecordAlreadyExistsAssocTarget=C1Localizer.GetString("Attribute '{0}' is already assigned to help target '{1}' in the remote project");
		/// <summary>
		/// Starts with {0} followed by a space, so the first argument becomes the opening of the
		/// message and {1} names what is missing.
		/// </summary>
		internal static readonly string ConflictRequiredForeignKeyFieldIsEmpty=C1Localizer.GetString("{0} Required information on {1} is missing.");
		internal static readonly string ConflictPrimaryKeyExcluded=C1Localizer.GetString("{0} The {1} '{2}' it refers to is excluded from merge because of another conflict.");
		/// <summary>
		/// Example: string.Format(ConflictPrimaryKeyDeleted, "A.", ObjectTypeTopic, "Intro") gives
		/// "A. The Topic 'Intro' it refers to does not exists in the remote project."
		/// </summary>
		internal static readonly string ConflictPrimaryKeyDeleted=C1Localizer.GetString("{0} The {1} '{2}' it refers to does not exists in the remote project.");
		internal static readonly string ConflictExtenderPropAndObjName=C1Localizer.GetString("Property {0} for '{1}'.");
		internal static readonly string ConflictIgnore=C1Localizer.GetString("(ignore)");
		internal static readonly string ExplanationNotRelativePath=C1Localizer.GetString("Only documents with relative paths are allowed in a multi-author project. The document will not be added to the remote project.");
		internal static readonly string ExplanationFileAlreadyExists=C1Localizer.GetString("The document will not be added to the remote project.");
		internal static readonly string ExplanationDocumentParentDeleted=C1Localizer.GetString("The document cannot be added to the same parent in the remote project. If you ignore this conflict, the document will be added to the end of the document tree. Otherwise, the document will not be added to the remote project.");
		internal static readonly string ExplanationScriptAlreadyExists=C1Localizer.GetString("The script will not be added to the remote project. If you ignore this conflict, the script name will be changed to make it unique. Otherwise, the script will not be added to the remote project.");
		internal static readonly string ExplanationWindowAlreadyExists=C1Localizer.GetString("The window will not be added to the remote project. If you ignore this conflict, the window name will be changed to make it unique. Otherwise, the window will not be added to the remote project.");
		internal static readonly string ExplanationStyleAlreadyExists=C1Localizer.GetString("The style will not be added to the remote project.");
		internal static readonly string ExplanationLinktagAlreadyExists=C1Localizer.GetString("The linktag will not be added to the remote project.");
		internal static readonly string ExplanationContextIdAlreadyExists=C1Localizer.GetString("The context ID will not be added to the remote project.");
		internal static readonly string ExplanationStyleHtmlNameAlreadyExists=C1Localizer.GetString("Styles must have unique HTMLName property value. The style will not be added to the remote project.");
		internal static readonly string ExplanationKeywordAlreadyExists=C1Localizer.GetString("The keyword will not be added to the remote project.");
		internal static readonly string ExplanationKeywordParentDeleted=C1Localizer.GetString("The keyword will not be added to the remote project.");				
		internal static readonly string ExplanationGroupAlreadyExists=C1Localizer.GetString("The group will not be added to the remote project.");
		internal static readonly string ExplanationTargetAlreadyExists=C1Localizer.GetString("The help target will not be added to the remote project. If you ignore this conflict, the target name will be changed to make it unique. Otherwise, the target will not be added to the remote project.");
		internal static readonly string ExplanationAttributeAlreadyExists=C1Localizer.GetString("The attribute will not be added to the remote project. If you ignore this conflict, the attribute name will be changed to make it unique. Otherwise, the attribute will not be added to the remote project.");
		internal static readonly string ExplanationTargetDirAlreadyExists=C1Localizer.GetString("Help targets must have unique Folder property value. If you ignore this conflict, the target's Folder property will be changed to make it unique. Otherwise, the help target will not be added to the remote project.");
		internal static readonly string ExplanationPropertyValueAlreadyExists=C1Localizer.GetString("The property will not be set in the remote project.");
		internal static readonly string ExplanationRecordAlreadyExists=C1Localizer.GetString("This conflict does not affect the merge process. It is shown only for your information, indicating that the change you made is already done in the remote project.");
		internal static readonly string ExplanationRequiredForeignKeyFieldIsEmptyExtender=C1Localizer.GetString("Property {0} will not be set in the remote project.");
		internal static readonly string ExplanationRequiredForeignKeyFieldIsEmpty=C1Localizer.GetString("{0} will not be added to the remote project.");
		internal static readonly string ExplanationNoPrimaryKeyExtender=C1Localizer.GetString("Property {0} refers to an object that does not exist in the remote project and is not being added to it.");
		/// <summary>
		/// {0} appears three times. string.Format fills every occurrence from the same single
		/// argument, so passing "topic" puts that word in all three places.
		/// </summary>
		internal static readonly string ExplanationNoPrimaryKeyIgnore=C1Localizer.GetString("The {0} refers to an object that does not exist in the remote project and is not being added to it. If you ignore this conflict, the {0} will be added to the remote project without that reference. Otherwise, the {0} will not be added to the remote project.");
		internal static readonly string ExplanationNoPrimaryKey=C1Localizer.GetString("The {0} refers to an object that does not exist in the remote project and is not being added there. The {0} will not be added to the remote project.");
		/// <summary>
		/// These type labels go through the localizer, so text built from them, such as through
		/// ConflictObjTypeAndName, reads in the UI language.
		/// </summary>
		internal static readonly string ObjectTypeAttribute=C1Localizer.GetString("Attribute");
		internal static readonly string ObjectTypeDocument=C1Localizer.GetString("Document");
		internal static readonly string ObjectTypeGroup=C1Localizer.GetString("Group");
		internal static readonly string ObjectTypeLinktag=C1Localizer.GetString("Linktag");
		internal static readonly string ObjectTypeKeyword=C1Localizer.GetString("Keyword");
		internal static readonly string ObjectTypeScript=C1Localizer.GetString("Script");
		internal static readonly string ObjectTypeStyle=C1Localizer.GetString("Style");
		internal static readonly string ObjectTypeTarget=C1Localizer.GetString("HelpTarget");
		internal static readonly string ObjectTypeTopic=C1Localizer.GetString("Topic");
		internal static readonly string ObjectTypeWindow=C1Localizer.GetString("Window");
		internal static readonly string ObjectTypeAssoc=C1Localizer.GetString("Topic-group association");
		internal static readonly string ObjectTypeAttrmap=C1Localizer.GetString("Attribute-target association");
		internal static readonly string ObjectTypeIndex=C1Localizer.GetString("Topic-keyword association");
		internal static readonly string ObjectTypeMap=C1Localizer.GetString("Topic-context id association");
		internal static readonly string ObjectTypeRelated=C1Localizer.GetString("Topic-related topic association");
		internal static readonly string ObjectTypeToc=C1Localizer.GetString("TOC entry");
		internal static readonly string ObjectTypeProperty=C1Localizer.GetString("Property");
		/// <summary>
		/// In Windows Forms captions, '&amp;' marks the next letter as the access key and
		/// underlines it. A translation without the '&amp;' leaves the control with no access key.
		/// </summary>
		internal static readonly string CaptionIgnoreConflict=C1Localizer.GetString("&Ignore Conflict");
		internal static readonly string CaptionUndoIgnoreConflict=C1Localizer.GetString("&Undo Ignore Conflict");
		internal static readonly string CaptionCantIgnore=C1Localizer.GetString("Can't Ignore");
		internal static readonly string AddBypassUrl		= C1Localizer.GetString("Add bypass URL");
		internal static readonly string EditBypassUrl		= C1Localizer.GetString("Edit bypass URL");
		internal static readonly string MsgBoxCaption		= C1Localizer.GetString("VelteNor Doc-To-Help");
		internal static readonly string msgCheckExistingProjectFolder=C1Localizer.GetString("Check a WebDAV folder");
		internal static readonly string errNotAuthorized	= C1Localizer.GetString("Authorization error");
		internal static readonly string msgActionAbort		= C1Localizer.GetString("Canceled by user");
		internal static readonly string msgGetDirsList		= C1Localizer.GetString("Retrieve the list of subdirectories for '{0}'");
		/// <summary>
		/// The "\r\n\r\n" puts a blank line between the summary and the details. {0} receives the
		/// additional information text.
		/// </summary>
		internal static readonly string errOpenFolder		= C1Localizer.GetString("Error opening folder.\r\n\r\nAdditional information: {0}");
		internal static readonly string errFolderNotExist	= C1Localizer.GetString("Folder {0} does not exist");
		internal static readonly string taskRefresh			= C1Localizer.GetString("Refresh");
		internal static readonly string taskExpandFolder	= C1Localizer.GetString("Expand folder");
		internal static readonly string msgNotDirectory		= C1Localizer.GetString("{0} is not a folder");
		internal static readonly string msgCreateNewFolder	= C1Localizer.GetString("Create new folder '{0}'");
		internal static readonly string msgNewFolder		= C1Localizer.GetString("New Folder");
		internal static readonly string msgFolderExist		= C1Localizer.GetString("Folder already exists.");
		internal static readonly string msgLoadInitialFolder= C1Localizer.GetString("Load folder information");
        internal static readonly string ViewDirectoryNotSupported = "Cannot browse sub-directories. You probably don't have permissions to browse this directory. If this is the case, either specify a deeper or different URL on the server where you have permissions to browse, or set up necessary permissions.";
		internal static readonly string DocumentMode		= C1Localizer.GetString("Document mode");
		internal static readonly string DocumentModeExclusive=C1Localizer.GetString("Exclusive");
		internal static readonly string DocumentModeShared	= C1Localizer.GetString("Shared");
		internal static readonly string UploadingProject	= C1Localizer.GetString("Upload project");
		internal static readonly string NotEmptyDirQuestion	= C1Localizer.GetString("Folder {0} is not empty. Do you want to proceed?");
		internal static readonly string FolderNotEmpty		= C1Localizer.GetString("Folder is not empty");
		internal static readonly string ErrorCreatingFolder	= C1Localizer.GetString("Error creating folder.");
		internal static readonly string ErrorCreatingFolderEx= C1Localizer.GetString("Error creating folder.\r\n\r\nAdditional information: {0}");
		internal static readonly string RepositoryTests		= C1Localizer.GetString("Repository Tests");
		/// <summary>
		/// These are plain literals, not passed through the localizer, so the subkey path is the
		/// same in every UI language. They carry no hive name, so the code that opens them decides
		/// the root key.
		/// </summary>
		internal static readonly string RecentRegistryKeyName= @"SOFTWARE\VelteNor\Doc-To-Help\MultiAuthorRecent";
		internal static readonly string TeamProjectCredentials= @"SOFTWARE\VelteNor\Doc-To-Help\TeamProjectCredentials";
		internal static readonly string UnknownUserName		= C1Localizer.GetString("unknown");
		internal static readonly string UnknownComputerName	= C1Localizer.GetString("unknown");
		/// <summary>
		/// In texts of the form checked out by "{0}" on "{1}", the wording reads with the first
		/// argument as who and the second as where. The same order holds in the other
		/// two-placeholder FileState texts below.
		/// </summary>
		internal static readonly string FileStateDisabledAndCheckOutedByAnotherUser=C1Localizer.GetString("Disabled, checked out by \"{0}\" on \"{1}\"");
		internal static readonly string FileStateDisabled	= C1Localizer.GetString("Disabled");
		internal static readonly string FileStateUnknown	= C1Localizer.GetString("Unknown");				
		internal static readonly string FileStateAdded		= C1Localizer.GetString("New document, not in repository");
		internal static readonly string FileStateLocalModifiedAndCheckOutedByCurrentUser=C1Localizer.GetString("Checked out by me, modified");
		internal static readonly string FileStateLocalModifiedAndCheckOutedByAnotherUser=C1Localizer.GetString("Modified by me, checked out by \"{0}\" on \"{1}\"");
		internal static readonly string FileStateLocalModifiedAndLockedByAnotherUser=C1Localizer.GetString("Modified by me, {0}");
		internal static readonly string FileStateLocalModified=C1Localizer.GetString("Modified by me");
		internal static readonly string FileStateServerModifiedAndCheckOutedByCurrentUser=C1Localizer.GetString("Modified in repository, checked out by me");
		internal static readonly string FileStateServerModifiedAndCheckOutedByAnotherUser=C1Localizer.GetString("Modified in repository, checked out by \"{0}\" on \"{1}\"");
		internal static readonly string FileStateServerModifiedAndLockedByAnotherUser=C1Localizer.GetString("Modified in repository, {0}");
		internal static readonly string FileStateServerModified=C1Localizer.GetString("Modified in repository");
		internal static readonly string FileStateNotModified=C1Localizer.GetString("Unmodified");
		internal static readonly string FileStateCheckOutedByCurrentUser=C1Localizer.GetString("Checked out by me");
		internal static readonly string FileStatedCheckOutedByAnotherUser=C1Localizer.GetString("Checked out by \"{0}\" on \"{1}\"");
		/// <summary>
		/// The whole text comes from the single argument. The localizer is given nothing to
		/// translate but the placeholder itself.
		/// </summary>
		internal static readonly string FileStatedLockedByAnotherUser=C1Localizer.GetString("{0}");
		internal static readonly string FileStateBothModifiedAndCheckOutedByAnotherUser=C1Localizer.GetString("Modified by me, modified in repository, checked out by \"{0}\" on \"{1}\"");
		internal static readonly string FileStateBothModifiedAndLockedByAnotherUser=C1Localizer.GetString("Modified by me, modified in repository, {0}");
		internal static readonly string FileStateBothModified=C1Localizer.GetString("Modified by me, modified in repository");
		/// <summary>
		/// Example: string.Format(FileLock, "edit", "user1") gives "edit by user1".
		/// </summary>
		internal static readonly string FileLock			= C1Localizer.GetString("{0} by {1}");
		internal static readonly string ConnectTo			= C1Localizer.GetString("Connect to {0}");
		internal static readonly string ConnectingToTFS		= C1Localizer.GetString("Connecting to Team Foundation Server");
		internal static readonly string LockStatus1			= C1Localizer.GetString("Lock: {0}");
		/// <summary>
		/// Puts the lock on the first line and its owner on a second line, separated by "\r\n".
		/// LockStatus1 is the one-line form without the owner.
		/// </summary>
		internal static readonly string LockStatus2			= C1Localizer.GetString("Lock: {0}\r\nLock owner: {1}");		
		internal static readonly string CannotRefreshDocumentsTree=C1Localizer.GetString("Cannot refresh document tree.\n\nAdditional information: {0}");
		/// <summary>
		/// Uses bare "\n" breaks and leading spaces to lay out the choices under the message that
		/// {0} supplies.
		/// </summary>
		internal static readonly string TFSAuthError		= C1Localizer.GetString("{0}\nPress:\n    Retry to try enter your credentials again\nCancel to work in offline mode");
		internal static readonly string TeamFoundationServer=C1Localizer.GetString("Team Foundation Server");
        internal static readonly string TeamFoundationServerDescription = C1Localizer.GetString("Choose Team Foundation Server if the team project you are connecting to is located in your corporate TFS repository");
        internal static readonly string TeamFoundationServerShareDescription = C1Localizer.GetString("Choose Team Foundation Server if you want to put the team project in your corporate TFS repository");

		internal static readonly string WebRepository		= C1Localizer.GetString("Web Repository");
        internal static readonly string WebRepositoryDescription = C1Localizer.GetString("Choose Web Repository if your team project is located on the web in a location that is accessed via WebDAV protocol");
        internal static readonly string WebRepositoryShareDescription = C1Localizer.GetString("Choose Web Repository if you want to put the team project on the web in a location that is accessed via WebDAV protocol");
        
        internal static readonly string FileSystemRepository	= C1Localizer.GetString("File System Repository");
        internal static readonly string FileSystemRepositoryDescription = C1Localizer.GetString("Choose File System Repository if the team project you are connecting to is located on the network directly accessible to your operating system");
        internal static readonly string FileSystemRepositoryShareDescription = C1Localizer.GetString("Choose File System Repository if you want to put the team project on the network directly accessible to your operating system");
        internal static readonly string Servers				= C1Localizer.GetString("Servers...");
		internal static readonly string Working				= C1Localizer.GetString("Loading...");
		internal static readonly string InvalidURLFormat	= C1Localizer.GetString("Invalid URL format");
		internal static readonly string ShareProject		= C1Localizer.GetString("Share project");

		internal static readonly string QueryToRegisterTFSServer	= C1Localizer.GetString("Team Foundation Server {0} is not registered on your system. Do you want to register it now?");

		internal static readonly string Configure = C1Localizer.GetString("Configure");

		internal static readonly string ConfigureToolIsNotFound = C1Localizer.GetString("Microsoft Visual Studio Team System Explorer configuration tool is not found. Reinstalling Team Explorer may be required.");
		internal static readonly string ConfigureToolError = C1Localizer.GetString("Cannot configure user tools. {0}");
		internal static readonly string NoPendingChanges  = C1Localizer.GetString("No pending changes");

		internal static readonly string NoChangesToUndo = C1Localizer.GetString("There are no changes to undo in the selection or any children of the selection.");

		internal static readonly string OpenReadOnlyFile = C1Localizer.GetString("The document is read-only. Do you want to edit this document?\r\nIf you press 'Yes', it will be checked out once you go online with version control.\r\nIf you press 'No', it will be opened read-only, for viewing only.");

		internal static readonly string More				= C1Localizer.GetString("[more]");
		/// <summary>
		/// The blank lines between paragraphs come from "\r\n\r\n". The quoted command name inside
		/// the text is escaped with \".
		/// </summary>
		internal static readonly string FilesUpToDate		= C1Localizer.GetString("All files are up to date.\r\n\r\nNo files were updated because the requested file versions were previously downloaded.\r\n\r\nTo force an update, use the \"Get Specific Version\" command with the \"Overwrite all..\" option checked.");
		internal static readonly string CautionBeforeUnrestrictedEditing = C1Localizer.GetString("CAUTION: Unrestricted changes to the project cannot be merged with changes made by other team members while you were offline. When you go online after that, you will be prompted either to check out the project to send your version of the project to the server (that can cause others to lose their changes) or to undo your changes.\r\n\r\nAre you sure you want to enable unrestricted project editing while you are offline?");

		internal static readonly string UnsuccessfulLock	= C1Localizer.GetString("Cannot lock the project.\r\nError: {0}\r\n\r\nDo you want to get the latest version of the project and discard your changes?");
		internal static readonly string TeamExplorerIsNotInstalled = C1Localizer.GetString("Microsoft Visual Studio Team System 2008 Team Explorer is not installed on this computer. You need to install it in order to work with Team Foundation Server.");
		internal static readonly string NoMathcingChangesets = C1Localizer.GetString("Warning\r\n\r\nNo matching changesets found.");
		internal static readonly string TeamExplorerIsNotInstalledRemoveVC = C1Localizer.GetString("Microsoft Visual Studio Team System 2008 Team Explorer is not installed on this computer. You need to install it in order to work with team authoring support using Team Foundation Server.\r\nDo you want to permanently remove team authoring support from this project and open it?\r\n(CAUTION: This change cannot be undone)");
		internal static readonly string ItemNotExist		= C1Localizer.GetString("The item {0} does not exist at the specified version.");
		internal static readonly string Refreshing			= C1Localizer.GetString("Refreshing repository status info...");
		internal static readonly string RefreshingFor		= C1Localizer.GetString("Refreshing repository status info for {0}...");
		internal static readonly string TryGoOnline			= C1Localizer.GetString("Connecting to the server...");
		internal static readonly string PromptForUndo		= C1Localizer.GetString("Are you sure you want to undo check-out and discard all changes?");
		internal static readonly string PromtUpdateChanges	= C1Localizer.GetString("Do you want to save the changes made to the changeset comment?");
		internal static readonly string CautionPermanentlyRemoveVC = C1Localizer.GetString("CAUTION: After disconnecting the project from Team Authoring you will be unable to work on this project in team environment.\r\n\r\nAre you sure you want to proceed?");
		internal static readonly string ProjectHaveLocks	= C1Localizer.GetString("Some documents in the project are locked by you. After you disconnect the project from team authoring, these locks can prevent other users from working normally with those documents.\r\n\r\nDo you want to unlock those documents?");
		internal static readonly string RepositoryIsNotFound= C1Localizer.GetString("Team project repository is not found.");
		internal static readonly string UnrestrictedTAMode	= C1Localizer.GetString("Unrestricted changes to the project cannot be merged with changes made by other team members while you were offline. Switching to unrestricted project editing and disabling team authoring control is not recommended if you plan to continue working on this project in team environment. When you enable team authoring control later, your changes made without team authoring control will be lost.");
		/// <summary>
		/// Example: string.Format(ResolvedConflicts, 3, 2) gives "3 remaining, 2 resolved".
		/// </summary>
		internal static readonly string ResolvedConflicts	= C1Localizer.GetString("{0} remaining, {1} resolved");
		internal static readonly string AllConflictsResolved= C1Localizer.GetString("All conflicts resolved.");
		internal static readonly string ViewingHistory		= C1Localizer.GetString("Showing history...");
		internal static readonly string CannotPerfomOperationAsProjectWasUpgraded=C1Localizer.GetString("The team project on the server has been upgraded. To continue working with the project you must either get latest version of the project or go offline.");
		internal static readonly string GetLatestVersionBeforeUpgrade=C1Localizer.GetString("Cannot get latest version of the project. To upgrade a team project you must first get its latest version from the server.");
		internal static readonly string LockProjectBeforeUpgrade=C1Localizer.GetString("Cannot check out and lock the project on a server. To upgrade a team project it must be checked out and locked to prevent other users from changing it.");
		internal static readonly string CannotCheckinProjectBeforeUpgrade=C1Localizer.GetString("The project file hasn’t been checked in. To complete upgrading the project on the server it must be checked in.");
		internal static readonly string UpgradeProjectComment=C1Localizer.GetString("Project upgrade");
		internal static readonly string CheckInResolveConflicts=C1Localizer.GetString("Resolve Conflicts\r\n\r\nNo files checked in due to initial conflicts.");
		internal static readonly string CannotUpgradeServerProject=C1Localizer.GetString("Cannot upgrade the project. The project file on the server is locked by {0}.");
		internal static readonly string CannotUpgradeOfflineProject=C1Localizer.GetString("Cannot upgrade project while offline. Use the older Doc-To-Help version to go online and then try to upgrade again.");
		internal static readonly string NoChangesToCheckIn=C1Localizer.GetString("No changes to check in.\r\n\r\nAll of the changes were either unmodified files or locks. The changes have been undone by the server.");		
		internal static readonly string DhvFileIsMissing	= C1Localizer.GetString("File '{0}' containing Doc-To-Help version number is missing on the server. To work with the project, this file must be restored.");			
		/// <summary>
		/// The forbidden character named here is ';', the same character as the Semicolon constant
		/// above.
		/// </summary>
		internal static readonly string IllegalChars			= C1Localizer.GetString("The path '{0}' contains ';'. Remove the semicolon and try again.");
		internal static readonly string ProjectFile			= C1Localizer.GetString("Project File");
		internal static readonly string IllegalCharsInProject= C1Localizer.GetString("This project cannot be uploaded to the server because some of its files contain illegal characters in their names. Rename those files and try again.");
		/// <summary>
		/// Takes four counts in order. Example: string.Format(ResolveChanges, 1, 2, 0, 3) gives "1
		/// local, 2 server, 0 both, 3 conflicting".
		/// </summary>
		internal static readonly string ResolveChanges		= C1Localizer.GetString("{0} local, {1} server, {2} both, {3} conflicting");
		internal static readonly string ResolveInfo						= C1Localizer.GetString("{0} could not be retrieved because you have a conflicting pending change.");
		internal static readonly string RestoreFile						= C1Localizer.GetString("&Restore file but keep my changes");
		internal static readonly string CannotRenameFile				= C1Localizer.GetString("Cannot rename the document because it is checked out by {0}.");
		internal static readonly string CannotRemoveFile				= C1Localizer.GetString("Cannot remove the document because it is checked out by {0}.");
		/// <summary>
		/// {0} takes the name of the single item that could not be resolved. The Multiple variant
		/// below takes a failed count and an attempted count instead.
		/// </summary>
		internal static readonly string AutoMegeAllFiledOne				= C1Localizer.GetString("Conflict Resolution Summary\r\n\r\n{0} could not be resolved due to conflicting content, name, or encoding changes.\r\nThis conflict will need to be resolved individually.");
		/// <summary>
		/// Example: string.Format(AutoMegeAllFiledMultiple, 2, 5) gives a summary that starts "2 of
		/// 5 files attempted could not be resolved".
		/// </summary>
		internal static readonly string AutoMegeAllFiledMultiple		= C1Localizer.GetString("Conflict Resolution Summary\r\n\r\n{0} of {1} files attempted could not be resolved due to conflicting content, name, or encoding changes.\r\nThese conflicts will need to be resolved individually.");
		internal static readonly string Resolving						= C1Localizer.GetString("Resolving conflicts...");
		internal static readonly string RenamedOnServer					= C1Localizer.GetString("The item has been renamed on the server to {0}.");
        internal static readonly string PromptBeforeGoOnline            = C1Localizer.GetString("Since you chose to make unrestricted changes to the project while you were offline, Doc-To-Help will check out (lock) the project for you exclusively on the server, so you will be able to send your changes. \r\n\r\nDo you want to go online and lock the project on the server?");
        internal static readonly string PromptGetLatestVersion          = C1Localizer.GetString("Do you want to get the latest version of the project and discard your changes?");
	
		/// <summary>
		/// Names of XML elements and attributes, kept as constants so that readers and writers
		/// agree on the spelling. BoolTrue and BoolFalse mean that flags are stored as "1" and "0"
		/// rather than as "true" and "false".
		/// </summary>
		internal class Xml
		{
			internal const string Project			=	"project";
			internal const string Item				=   "item";
			internal const string Documents			=	"documents";
			internal const string Name				=   "name";
			internal const string VersionControl	=	"versioncontrol";
			internal const string Version			=   "version";
			internal const string Date				=	"date";
			internal const string LockToken		    =   "tokenuri";
			internal const string LockInfo			=	"lockinfo";
			internal const string UserInfo			=   "userinfo";
			internal const string UserName			=	"name";
			internal const string ComputerName		=	"computer";
			internal const string FileState			=	"state";
			internal const string Action			=   "action";
			internal const string Edit				=	"edit";
			internal const string Save				=	"save";
			/// <summary>
			/// Serves as the namespace of LockProperty when WebDav.LockPropertyName is built. It
			/// has the same colon-terminated form as DavNs.
			/// </summary>
			internal const string Namespace			=   "d2h:";
			internal const string BoolTrue		    =   "1";
			internal const string BoolFalse		    =   "0";
			/// <summary>
			/// "DAV:" is the namespace that WebDAV defines for its standard properties, so it must
			/// stay spelled exactly like this.
			/// </summary>
			internal const string DavNs			    =   "DAV:";
			internal const string DavPropertyName   =   "prop";
			internal const string LockProperty		=	"d2hLock";
			internal const string TS				=	"ts";
			internal const string UseWindowsIntegratedAuthentication = "wia";
			internal const string User				= "user";
			internal const string Password			= "pwd";
			internal const string Domain			= "domain";
			internal const string RemoteFolder		= "remote";
			internal const string WebProxy			= "proxy";
			internal const string WebProxyAddress	= "proxyaddress";
			internal const string DocumentsMode		= "mode";
			internal const string ServerLocation	= "repositorytype";
			internal const string ApplicationVersion= "d2hversion";
			internal const string Credentials		="credentials";
			internal const string Settings				= "settings";
			internal const string BackupSettings		= "backup";
			internal const string UseBackupLimitation	= "uselimitation";
			internal const string BackupLimit			= "limit";
			internal const string RemoveSurplusCopies			= "removesurpluscopies";
			internal const string UseConfirmationToRemove		= "useconfirmation";
			internal const string UpgradeProject	        = "upgradeproject";
		}

		/// <summary>
		/// These XPath expressions are relative and are evaluated from a context node such as the
		/// loaded document. XPath names are case-sensitive, so elements spelled "project" or "out"
		/// would not match them.
		/// </summary>
		internal class Documenter
		{
			internal const string OutXPath= "PROJECT/OUT";
			internal const string LogXPath= "PROJECT/LOGFILE";
			/// <summary>
			/// Unlike VerFileExt, this extension includes its leading dot.
			/// </summary>
			internal const string LogExtension= ".log";
		}
		
		internal class WebDav
		{	
			/// <summary>
			/// This is the value for the Depth header named in HttpProtocol.Headers. In WebDAV, a
			/// depth of "0" limits a request to the resource itself and leaves out its members.
			/// </summary>
			internal static string DepthZero		= "0";	
			/// <summary>
			/// Static field initializers run in textual order, so this field must stay above
			/// RefreshPropertyNames. If it were moved below, the array would capture null in its
			/// place.
			/// </summary>
			internal static readonly Independentsoft.Webdav.PropertyName LockPropertyName=new Independentsoft.Webdav.PropertyName(Xml.LockProperty, Xml.Namespace);
			/// <summary>
			/// Holds seven names: the standard display-name, collection and folder flags,
			/// lock-discovery, length and last-modified properties, plus the custom lock property
			/// built just above.
			/// </summary>
			internal static readonly 
			Independentsoft.Webdav.PropertyName[] 
											RefreshPropertyNames = new[] 
													{	Independentsoft.Webdav.DavProperty.DisplayName
														, Independentsoft.Webdav.DavProperty.IsCollection
														, Independentsoft.Webdav.DavProperty.IsFolder
														, Independentsoft.Webdav.DavProperty.LockDiscovery
														, LockPropertyName
														, Independentsoft.Webdav.DavProperty.GetContentLength
														, Independentsoft.Webdav.DavProperty.GetLastModified
													};
		}
		
		internal class HttpProtocol
		{
			internal class Methods
			{
				internal const string Head =	"HEAD";
				internal const string Get  =	"GET";
				internal const string Put  =	"PUT";
			}

			internal class Headers
			{
				/// <summary>
				/// Paired with the value False ("f") below, which gives the header line "Translate:
				/// f".
				/// </summary>
				internal const string Translate = "Translate";
				internal const string False		= "f";
				/// <summary>
				/// Unlike the other members here, this holds a whole header line, name and value,
				/// in "Name: value" form. With If-None-Match: *, a request succeeds only when no
				/// resource exists yet at the target.
				/// </summary>
				internal const string IfNotExist= "If-None-Match: *";
				internal const string Depth     = "Depth";
				/// <summary>
				/// HTTP header names are case-insensitive, so the all-caps spelling still matches
				/// an "ETag" header.
				/// </summary>
				internal const string ETag		= "ETAG";
				/// <summary>
				/// Holds the header name together with a tagged value. string.Format(If, uri,
				/// token) gives "If:&lt;uri&gt; (&lt;token&gt;)", which puts the resource in angle
				/// brackets and a state token such as a lock token in the parenthesized list.
				/// </summary>
				internal const string If		= "If:<{0}> (<{1}>)";
			}
			internal class StatusCode
			{
				/// <summary>
				/// 423 is the status that WebDAV defines for a request refused because the resource
				/// is locked.
				/// </summary>
				internal const int Locked		= 423;
			}
		}
		
		/// <summary>
		/// The identifiers are wrapped in square brackets for Jet SQL, so names such as name and
		/// value are read as columns and not as keywords.
		/// </summary>
		internal class SQL
		{
			/// <summary>
			/// Returns the MultiAuthor rows of the properties table, and an empty result means the
			/// row is absent. The insert below does not check for an existing row, so pairing it
			/// with this select lets a caller add the row only when the select returns nothing.
			/// </summary>
			internal const string SelectPropertiesMultiAuthor	=
				@"SELECT [name], [value], [id] FROM [properties] WHERE [name] = 'MultiAuthor'";
			/// <summary>
			/// Writes the value '*' with id 0. The select above returns this row afterwards because
			/// it filters on the name alone.
			/// </summary>
			internal const string InsertPropertiesMultiAuthor	=
				@"INSERT INTO [properties] ([name], [value], [id]) values ('MultiAuthor', '*', 0)";

			/// <summary>
			/// Works like the MultiAuthor pair, for the MultiAuthorControl row.
			/// </summary>
			internal const string SelectPropertiesMultiautorControl =
				@"SELECT [name], [value], [id] FROM [properties] WHERE [name] = 'MultiAuthorControl'";
			internal const string InsertPropertiesMultiauthorControl =
				@"INSERT INTO [properties] ([name], [value], [id]) values ('MultiAuthorControl', '*', 0)";
		
			/// <summary>
			/// Removes the rows of both names in one statement, which undoes both inserts. Rows of
			/// other names in the properties table are left as they are.
			/// </summary>
			internal const string RemoveMultiAuthorProperties =
				@"DELETE FROM [properties] WHERE [name]='MultiAuthor' or [name]='MultiAuthorControl'";
		}		
		
		internal class Win32
		{
			/// <summary>
			/// Used as the capacity of the StringBuilder in MakeRelativePath. PathRelativePathTo
			/// writes into a buffer that must hold at least MAX_PATH characters.
			/// </summary>
			internal const int MAX_PATH		= 260;
			
			/// <summary>
			/// These are Windows message numbers. CB_SETITEMHEIGHT sets a combo box item height,
			/// WM_NOTIFY carries a pointer to an NMHDR in lParam, and WM_HSCROLL and WM_VSCROLL
			/// report scrolling.
			/// </summary>
			internal const int    CB_SETITEMHEIGHT					= 0x153;
			internal const int    WM_NOTIFY							= 0x4e;
			internal const int	  WM_HSCROLL						= 0x114;
			internal const int	  WM_VSCROLL						= 0x115;

			/// <summary>
			/// A ProgressRoutineHandler returns one of these to CopyFileEx or MoveFileWithProgress.
			/// Continue goes on, cancel stops and deletes the partial target, stop halts the
			/// operation so it can be restarted later, and quiet continues without further
			/// callbacks.
			/// </summary>
			internal const int PROGRESS_CONTINUE					= 0;
			internal const int PROGRESS_CANCEL						= 1;
			internal const int PROGRESS_STOP						= 2;
			internal const int PROGRESS_QUIET						= 3;

			/// <summary>
			/// These arrive in the dwCallbackReason argument of the progress routine. Chunk
			/// finished reports that more data has been copied, and stream switch reports that
			/// another stream is about to start.
			/// </summary>
			internal const int CALLBACK_CHUNK_FINISHED				= 0x00000000;
			internal const int CALLBACK_STREAM_SWITCH				= 0x00000001;

			/// <summary>
			/// Bit flags for dwCopyFlags, combined with |. Example: COPY_FILE_FAIL_IF_EXISTS |
			/// COPY_FILE_RESTARTABLE = 0x3. FAIL_IF_EXISTS makes the copy fail instead of
			/// overwriting an existing target.
			/// </summary>
			internal const int  COPY_FILE_FAIL_IF_EXISTS			= 0x00000001;
			internal const int  COPY_FILE_RESTARTABLE				= 0x00000002;
			internal const int  COPY_FILE_OPEN_SOURCE_FOR_WRITE		= 0x00000004;
			internal const int  COPY_FILE_ALLOW_DECRYPTED_DESTINATION= 0x00000008;

			/// <summary>
			/// MakeRelativePath passes these to PathRelativePathTo to say whether each path is a
			/// folder or a file.
			/// </summary>
			internal const uint FILE_ATTRIBUTE_DIRECTORY			= 0x00000010;
			internal const uint FILE_ATTRIBUTE_NORMAL				= 0x00000080;
			
			/// <summary>
			/// These are readonly rather than const because their value depends on the platform,
			/// and the static constructor below assigns them.
			/// </summary>
			internal static readonly int  HDN_ITEMCHANGING;
			internal static readonly int  HDN_ITEMCHANGED;

			/// <summary>
			/// Picks the header notification codes by the system's default character size. A size
			/// of 1 (ANSI) gives -300 and -301, and any other size (Unicode, 2) gives -320 and
			/// -321, because Windows defines separate ANSI and wide codes for these notifications.
			/// Having an explicit static constructor makes this run right before the first access
			/// to a static field of Win32. Reading a const member does not trigger it.
			/// </summary>
			static Win32()
			{
				if (System.Runtime.InteropServices.Marshal.SystemDefaultCharSize == 1)
				{
					HDN_ITEMCHANGING	= -300;
					HDN_ITEMCHANGED		= -301;
					return;
				}
				HDN_ITEMCHANGING	= -320;
				HDN_ITEMCHANGED		= -321;
			}
			
			/// <summary>
			/// Each value is "::" followed by a braced class identifier, the form that the Windows
			/// shell accepts as a parsing name for a namespace folder.
			/// </summary>
			internal class SpecialFolders
			{
				internal const string MyComputer					= "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
				internal const string MyDocuments					= "::{450D8FBA-AD25-11D0-98A8-0800361B1103}";
				internal const string MyNetworkPlaces				= "::{208D2C60-3AEA-1069-A2D7-08002B30309D}";
				internal const string Printers						= "::{2227A280-3AEA-1069-A2DE-08002B30309D}";
				internal const string RecycleBin					= "::{645FF040-5081-101B-9F08-00AA002F954E}";
				internal const string Tasks							= "::{D6277990-4C6A-11CF-8D87-00AA0060F5BF}";
			}

			/// <summary>
			/// This is the managed signature of the native progress callback, and each call must
			/// return one of the PROGRESS_* values. The marshaller hands native code a pointer that
			/// leads to this delegate, so the delegate object must stay referenced until CopyFileEx
			/// or MoveFileWithProgress returns. Otherwise the garbage collector may reclaim it
			/// while the copy is still calling back.
			/// </summary>
			internal delegate int ProgressRoutineHandler(
				long totalFileSize,
				long totalBytesTransferred,
				long streamSize,
				long streamBytesTransferred,
				int dwStreamNumber,
				int dwCallbackReason,
				int hSourceFile,
				int hDestinationFile,
				int lpData
			);
			
			internal class Shell32
			{
				/// <summary>
				/// Evaluates to ".\" where the separator is '\' and to "./" where it is '/'.
				/// MakeRelativePath uses it to strip the leading current-folder segment from a
				/// shlwapi result.
				/// </summary>
				internal static string PathCurrentDir			= "." + System.IO.Path.DirectorySeparatorChar;
				/// <summary>
				/// CharSet.Auto binds the wide entry point on current Windows. The function writes
				/// the relative path into pszPath and returns false when no relative path exists,
				/// such as when the two paths lie on different drives. For a path marked with
				/// FILE_ATTRIBUTE_NORMAL, the folder that contains it is the base.
				/// </summary>
				[System.Runtime.InteropServices.DllImport("shlwapi.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
				internal static extern bool PathRelativePathTo(
					System.Text.StringBuilder pszPath,
					string pszFrom,
					uint dwAttrFrom,
					string pszTo,
					uint dwAttrTo
				);
				/// <summary>
				/// Returns true only for an existing folder. A path that does not exist gives
				/// false, so MakeRelativePath treats that path as a file.
				/// </summary>
				[System.Runtime.InteropServices.DllImport("shlwapi.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
				internal static extern bool PathIsDirectory(
					string pszPath
				);
				/// <summary>
				/// Returns 'to' expressed relative to 'from', or returns 'to' unchanged when no
				/// relative form is found. When shlwapi or its entry points cannot be loaded, the
				/// catch block computes the result from URIs and returns from inside the catch. So
				/// the native call below runs only after both PathIsDirectory calls have succeeded.
				/// Example: from = @"C:\proj" (a folder) and to = @"C:\proj\Docs\a.doc" make
				/// PathRelativePathTo produce @".\Docs\a.doc", which is returned as @"Docs\a.doc".
				/// </summary>
				internal static string MakeRelativePath(string from, string to)
				{
					uint attrFrom, attrTo;
					try
					{
						// A 'from' that is a file or does not exist is marked as a file, so its
						// containing folder becomes the base. For example, a from of
						// @"C:\proj\a.d2h" works the same as the folder @"C:\proj".
						attrFrom	= PathIsDirectory(from) ? FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_NORMAL;
						attrTo		= PathIsDirectory(to)	? FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_NORMAL;
					}
					catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
					{
						// Without shlwapi (Mono on Linux) the path is made relative through URIs,
						// with the same rules: a "from" that is no folder stands for its folder.
						string fromDir = System.IO.Path.GetFullPath(from);
						// Follows the same rule as the shlwapi route. For example, /p/proj/a.d2h
						// is not a folder, so the base becomes /p/proj.
						if (!System.IO.Directory.Exists(fromDir))
							fromDir = System.IO.Path.GetDirectoryName(fromDir);
						// The trailing separator makes MakeRelativeUri treat the base as a folder.
						// Without it the last segment would be dropped, and /p/proj relative to
						// /p/proj/Docs/a.doc would come out as proj/Docs/a.doc instead of
						// Docs/a.doc. TrimEnd runs first so that a path already ending in a
						// separator does not get a doubled one.
						Uri fromUri = new Uri(fromDir.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar);
						Uri toUri = new Uri(System.IO.Path.GetFullPath(to));
						// MakeRelativeUri escapes characters such as spaces as %20.
						// UnescapeDataString turns them back, so "My%20Docs/a.doc" becomes "My
						// Docs/a.doc".
						string relative = Uri.UnescapeDataString(fromUri.MakeRelativeUri(toUri).ToString());
						// A result that begins with ".." means 'to' lies outside the base folder.
						// In that case 'to' is returned exactly as it was passed in, not made
						// absolute.
						if (relative.StartsWith(".."))
							return to;
						// URIs separate segments with '/', so they are swapped for the platform
						// separator. Where that separator is already '/', the replace changes
						// nothing.
						return relative.Replace('/', System.IO.Path.DirectorySeparatorChar);
					}
					System.Text.StringBuilder pszPath = new System.Text.StringBuilder(MAX_PATH);
					// When this returns false, as for a C: base and a D: target, control falls
					// through to return 'to' unchanged.
					if (PathRelativePathTo(pszPath, from, attrFrom, to, attrTo))
					{
						string res = pszPath.ToString();
						// PathRelativePathTo prefixes a target inside the base folder with ".\",
						// and stripping it gives @"Docs\a.doc". A target above the base begins
						// with "..\" and is kept that way. For example, from @"C:\proj\sub" to
						// @"C:\proj\a.doc" gives @"..\a.doc".
						if (res.StartsWith(PathCurrentDir))
						{
							res = res.Substring(PathCurrentDir.Length);
						}
						// Drops one leading separator if the result begins with one. The Length
						// test keeps res[0] from being read on an empty string.
						if (res.Length > 0 && res[0] == System.IO.Path.DirectorySeparatorChar)
						{
							res = res.Substring(1);
						}
						return res;
					}
					return to;
				}
			}
			
			/// <summary>
			/// Mirrors the header at the start of every WM_NOTIFY payload, read from the lParam
			/// pointer. A struct is laid out sequentially by default, so the field order must stay
			/// as it is for the fields to line up with native memory. The code field carries values
			/// such as HDN_ITEMCHANGING.
			/// </summary>
			internal struct NMHDR 
			{
				public System.IntPtr hwndFrom;
				public int idFrom;
				public int code;
			}

			/// <summary>
			/// No CharSet is given, so the strings are marshalled as ANSI and the ANSI entry point
			/// is bound. The call returns nonzero on success and zero on failure. A null progress
			/// routine means no callbacks, and dwCopyFlags takes the COPY_FILE_* bits.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("kernel32.dll")]
			internal static extern int CopyFileEx(
				string lpExistingFileName,
				string lpNewFileName,
				ProgressRoutineHandler lpProgressRoutine,
				int lpData,
				int lpBool,
				int dwCopyFlags
			);



			/// <summary>
			/// Uses the same marshalling as CopyFileEx: ANSI strings, a nonzero return on success,
			/// and a progress routine that returns PROGRESS_* values. dwFlags takes the native move
			/// flags.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("kernel32.dll")]
			internal static extern int MoveFileWithProgress(
				string lpExistingFileName,
				string lpNewFileName,
				ProgressRoutineHandler lpProgressRoutine,
				int lpData,
				int dwFlags
			);
		}
	
		/// <summary>
		/// These are progress and result texts. FileSynchronizedWithServer starts with a tab and
		/// ProcessComplete with a space, so when either is appended to another line it stays
		/// visibly separated.
		/// </summary>
		internal class Messages
		{
			internal static readonly string FileSynchronizedWithServer=C1Localizer.GetString("\tFile is already synchronized");
			internal static readonly string FileLocallyModified=C1Localizer.GetString("File {0} is modified locally.");
			internal static readonly string FileRemotelyModified=C1Localizer.GetString("File {0} is modified in the repository.");
			internal static readonly string FileLocallyRemotelyModified=C1Localizer.GetString("File {0} is modified both locally and in the repository.");
			internal static readonly string CannotCopyFile=C1Localizer.GetString("Can't copy file {0} from {1} to {2}");
			internal static readonly string CannotMoveFile=C1Localizer.GetString("Can't move file {0} from {1} to {2}");
			internal static readonly string FileChangedInBothMergeItself=C1Localizer.GetString("File {0} is modified both locally and in the repository. These modifications must be merged/reconciled manually. Repository version is downloaded to folder {1}. Local file remains unchanged.");
			/// <summary>
			/// {0} is joined to the word with no space, so it works as a prefix such as an indent.
			/// The trailing space lets more text follow. Example: string.Format(DownloadFile, "\t",
			/// "a.doc") + ProcessComplete gives "\tDownloading a.doc  Done". UploadFile below has
			/// the same shape.
			/// </summary>
			internal static readonly string DownloadFile		= C1Localizer.GetString("{0}Downloading {1} ");
			internal static readonly string UploadFile			= C1Localizer.GetString("{0}Uploading {1} ");
			internal static readonly string DownloadProject		= C1Localizer.GetString("Downloading project file...");
			internal static readonly string LoadingRemoteProject= C1Localizer.GetString("Downloading project files");			
			internal static readonly string UnlockFile			= C1Localizer.GetString("Unlock file: {0}");
			internal static readonly string UnlockVersionFile	= C1Localizer.GetString("Unlock repository");
			internal static readonly string CannotLockFileAlreadyLocked = C1Localizer.GetString("File already locked.");
			internal static readonly string CannotUnlockFile	= C1Localizer.GetString("Can't unlock file.");
			internal static readonly string LockAlreadyRelease	= C1Localizer.GetString("Can't unlock file. Lock already released.");
			internal static readonly string DetectProjectDocuments = C1Localizer.GetString("Retrieving the list of files");
			internal static readonly string DocumentsCount		= C1Localizer.GetString("The project contains {0} files");
			internal static readonly string MovingProject2WorkingDir=C1Localizer.GetString("Moving downloaded files to the working project folder.");
			internal static readonly string CopyingFile			= C1Localizer.GetString("Copying {0}");
			internal static readonly string MovingFile			= C1Localizer.GetString("Moving {0}");
			internal static readonly string ProcessComplete		= C1Localizer.GetString(" Done");			
			internal static readonly string GetLatestVersion	= C1Localizer.GetString("Getting latest version...");
			internal static readonly string GetLatestVersionCaption= C1Localizer.GetString("Get Latest Version");
			internal static readonly string UpgradeProjectCaption=C1Localizer.GetString("Project Upgrade");
			internal static readonly string CheckFile			= C1Localizer.GetString("Analyzing {0}");
			internal static readonly string MergeNonConflictData= C1Localizer.GetString("Merging project data...");
			internal static readonly string StartMerge			= C1Localizer.GetString("Merge started");
			internal static readonly string MergeFinished		= C1Localizer.GetString("Merge complete");
			internal static readonly string GetDocumentsLatestVersion	= C1Localizer.GetString("Get latest versions of document files...");
			internal static readonly string OperationCanceled	= C1Localizer.GetString("Operation canceled.");
			/// <summary>
			/// {0} takes the new version number as it should be displayed.
			/// </summary>
			internal static readonly string IncreaseVersion		= C1Localizer.GetString("Incrementing version, the new version is {0}");
			internal static readonly string CheckInProject		= C1Localizer.GetString("Checking in the changes...");
			internal static readonly string CannotFindDocument	= C1Localizer.GetString("Can't find file {0}");
			internal static readonly string CheckOut			= C1Localizer.GetString("Check out file {0}");
			internal static readonly string CheckOutCaption		= C1Localizer.GetString("Check Out");
			internal static readonly string UndoCheckOutCaption	= C1Localizer.GetString("Undo Check Out");
			internal static readonly string UndoCheckOut		= C1Localizer.GetString("Undo check out. File {0}");
			internal static readonly string CheckInCaption		= C1Localizer.GetString("Check In");
			internal static readonly string ChekiningNfiles		= C1Localizer.GetString("Check in {0} files");
			internal static readonly string AnotherUserAlreadyCheckout=C1Localizer.GetString("File {0} is already checked out by another user");
			internal static readonly string SaveVersionsInfo= C1Localizer.GetString("Modify version info file");
			internal static readonly string CannotCreateBackupCopy=C1Localizer.GetString("Cannot create backup copy");
			internal static readonly string RollBackOperation=C1Localizer.GetString("Roll back operation");
			internal static readonly string LockVersions	= C1Localizer.GetString("Check that repository is not busy with other operations");
			internal static readonly string CannotLockVersionsFileTryAgainAfter1Minute=C1Localizer.GetString("Repository is busy serving another user's request.");
			internal static readonly string CannotLockFileTryAgainAfter1Minute=C1Localizer.GetString("Cannot check out file {0}, it is checked out by another user.");
			internal static readonly string LockSuccessful=C1Localizer.GetString("Repository is ready");
			internal static readonly string CreateBackupCopy=C1Localizer.GetString("Create backup copy");
			internal static readonly string UndoBackupCopy=C1Localizer.GetString("Restore from backup copy");
			internal static readonly string UndoVersionIncrease=C1Localizer.GetString("Undo version increment");
			internal static readonly string AdditionalInformation= C1Localizer.GetString("Additional information: {0}");
			/// <summary>
			/// {0} takes the retry value that goes after the equals sign.
			/// </summary>
			internal static readonly string Redial				= C1Localizer.GetString("Try again = {0}");
			internal static readonly string ProjectHaveNotMultiAuthorControl=C1Localizer.GetString("Cannot perform this operation because team authoring control for the project is currently disabled");
			internal static readonly string DocumentHaveNotMultiAuthorControl=C1Localizer.GetString("Team authoring control for file {0} is currently disabled");
			internal static readonly string RemovedDocFromAuthorControl=C1Localizer.GetString("Deleted file {0}");
			internal static readonly string FileModifiedOnServerDoGLVAndTryAgin=C1Localizer.GetString("The file is modified in the repository. You need to get the latest version of this file from the repository.");
			internal static readonly string ProjectModifiedOnServerDoGLVAndTryAgin=C1Localizer.GetString("The project is modified in the repository. Get the latest version from the repository and try again.");
			internal static readonly string RestoreProjectState=C1Localizer.GetString("Restore the project to its pre-check-out state");
			internal static readonly string RestoreDocumentState=C1Localizer.GetString("Restore document to its pre-check-out state");
			internal static readonly string DocumentsModeWasChanged2Exclusive=C1Localizer.GetString("Document team authoring mode was changed to Exclusive.");
			internal static readonly string DocumentsModeWasChanged2Shared=C1Localizer.GetString("Document team authoring mode was changed to Shared.");
			internal static readonly string RestoreFile						= C1Localizer.GetString("Restore file {0}");
			internal static readonly string CannotRestoreFile				= C1Localizer.GetString("Can't restore file {0}");
			internal static readonly string ModifiedDocumentsCount			= C1Localizer.GetString("The project contains {0} modified files.");
			internal static readonly string UnmodifiedDocumentsCount		= C1Localizer.GetString("The project contains {0} unmodified files.");
			internal static readonly string ProjectModifiedOnServer			= C1Localizer.GetString("Project is modified in the repository");
			internal static readonly string ProjectModifiedOnClient			= C1Localizer.GetString("Project is modified locally");
			internal static readonly string ProjectModifiedOnServerAndClient= C1Localizer.GetString("Project is modified in the repository and locally");
			internal static readonly string ProjectNotModifiedOnServerAndClient=C1Localizer.GetString("Project is not modified");
			internal static readonly string ProjectMustSynchronizedWithServer=C1Localizer.GetString("Getting latest project version from the repository is required for this action.");
			internal static readonly string VersionFileNotAvailable			= C1Localizer.GetString("Cannot download. Version info file does not exist in the repository.");
			internal static readonly string UploadCanceledSourceFoldersCannotBeEmpty=C1Localizer.GetString("Cannot upload this project for team authoring.\nProperties HtmlSourceFolder and WordSourceFolder in Project Settings cannot be empty in a team project.");
			/// <summary>
			/// "{0}located" has no space before the word, so the inserted document list must bring
			/// its own line breaks or spacing. For example, "\n a.doc\n" places the list on lines
			/// of its own.
			/// </summary>
			internal static readonly string UploadCanceledSomeDocumentsNotInSourceFolders=C1Localizer.GetString("Cannot upload this project for team authoring.\nDocument(s):{0}located outside the folder designated for source documents (see properties HTMLSourceFolder/WordSourceFolder in Project Settings).");			
			internal static readonly string SaveVersionInformation2Local	= C1Localizer.GetString("Download version info file");
			internal static readonly string SaveVersionInformation2Server	= C1Localizer.GetString("Upload version info file to repository");
			/// <summary>
			/// {0} takes the locally installed version and {1} the version of the team project, in
			/// the order the text reads.
			/// </summary>
			internal static readonly string D2HVersionInvalid				= C1Localizer.GetString("Doc-To-Help version installed on your computer ({0}) does not match Doc-To-Help version of the team project ({1})");
			internal static readonly string ProjectLocationHostNotFound		= C1Localizer.GetString("\"{0}\" could not be found. Please check team project location and try again.");
			internal static readonly string DocumentAddedToProject			= C1Localizer.GetString("\"{0}\" is a newly added document. Other users won't see it in the project unless you check in the project as well. Do you want to check in the project and the documents?");
			internal static readonly string ConfirmProjectUndoCheckOut		= C1Localizer.GetString("If you made changes to the project while it was checked out, those changes will be discarded, the project will be retrieved from the repository. Are you sure you want to undo check out for the project?");
			internal static readonly string ConfirmDocumentUndoCheckOut		= C1Localizer.GetString("If you made changes to the file while it was checked out, those changes will be discarded, the file will be retrieved from the repository. Are you sure you want to undo check for the file \"{0}\"?");
			internal static readonly string MakeAttemptConnect2Folder		= C1Localizer.GetString("Connect to repository folder \"{0}\"");
			internal static readonly string ConnectionSuccessful			= C1Localizer.GetString("Connection successful.");
			internal static readonly string TryCreateChildFolder			= C1Localizer.GetString("Try creating a subfolder");
			internal static readonly string ChildFolderCreated				= C1Localizer.GetString("Temporary subfolder created");
			internal static readonly string TryCreateTestFile				= C1Localizer.GetString("Try creating a file in the repository");
			internal static readonly string TestFileCreated					= C1Localizer.GetString("Temporary file created");
			internal static readonly string TryLockTestFile					= C1Localizer.GetString("Try locking the temporary file");
			internal static readonly string TestFileLocked					= C1Localizer.GetString("Temporary file locked");
			internal static readonly string TryUnlockTestFile				= C1Localizer.GetString("Try unlocking the temporary file");
			internal static readonly string TestFileUnlocked				= C1Localizer.GetString("Temporary file file unlocked");
			internal static readonly string GetListChildResource			= C1Localizer.GetString("Get the list of files and subfolders:");
			/// <summary>
			/// The alignment ", -30" left-aligns the argument and pads it to 30 characters.
			/// Example: "Docs" becomes "Docs" followed by 26 spaces, then " DIR". Resource below
			/// pads its first argument the same way, so the two columns line up.
			/// </summary>
			internal static readonly string Directory						= C1Localizer.GetString("{0, -30} DIR");
			internal static readonly string Resource						= C1Localizer.GetString("{0, -30} {1}");
			internal static readonly string ListingCompleteSuccessfully		= C1Localizer.GetString("Files and subfolders listed successfully");
			internal static readonly string RemoveTestFile					= C1Localizer.GetString("Delete the temporary file");
			internal static readonly string TestFileRemoved					= C1Localizer.GetString("Temporary file deleted");
			internal static readonly string RemoveChildFolder				= C1Localizer.GetString("Delete the temporary subfolder");
			internal static readonly string ChildFolderRemoved				= C1Localizer.GetString("Temporary subfolder deleted");
			internal static readonly string TestCompleteSuccessfully		= C1Localizer.GetString("All tests completed successfully.");
			internal static readonly string Close4Continue					= C1Localizer.GetString("Press Close to continue.");
			internal static readonly string CannotRemoveTestFolder			= C1Localizer.GetString("Can't delete subfolder");
			internal static readonly string CannotRemoveTestFile			= C1Localizer.GetString("Can't delete the temporary file");
			internal static readonly string CannotListChildResource			= C1Localizer.GetString("Can't list subfolders");
			internal static readonly string CannotUnlockTestFile			= C1Localizer.GetString("Can't unlock the temporary file");
			internal static readonly string CannotLockTestFile				= C1Localizer.GetString("Can't lock the temporary file");
			internal static readonly string CannotUloadTestFile				= C1Localizer.GetString("Can't upload a temporary file to the repository");
			internal static readonly string CannotCreateChildFolder			= C1Localizer.GetString("Can' create a subfolder in the repository");      
			internal static readonly string CannotConnect2RepositoryFolder	= C1Localizer.GetString("Can't connect to the repository folder"); 
			internal static readonly string RepositoryTestFailed			= C1Localizer.GetString("Repository test failed.");
			/// <summary>
			/// A row of hyphens that is localized like the other texts. A translation that changes
			/// its length changes the width of the separator.
			/// </summary>
			internal static readonly string ListSeparator					= C1Localizer.GetString("-------------------------------------------");
			internal static readonly string CannotCheckoutDocumentOpenItAsIs= C1Localizer.GetString("The document \"{0}\" is not checked out by you. Do you want to open it read-only?");
			internal static readonly string CheckoutDocumentBeforeOpen = C1Localizer.GetString("The document \"{0}\" is read-only because it is not checked out by you in team authoring.\r\n\r\nDo you want to check out the document?");
			internal static readonly string RepositoryIsBusyCaption			= C1Localizer.GetString("Repository is busy serving another user's request");
			internal static readonly string FileCheckedOutByAnotherUserCaption= C1Localizer.GetString("File checked out by another user");
			internal static readonly string PrepareDocumenterProject		= 
				C1Localizer.GetString("This project was created with an old version of Documenter for .NET.\r\nTo be able to share it for team authoring, all source Word documents must be in a directory specified in the WordSourceFolder property.\r\nDo you want Doc-To-Help to move them automatically to enable team authoring?\r\n");
			internal static readonly string CheckSurplusBackups				= C1Localizer.GetString("Check the limit of backups kept in the repository");
			internal static readonly string SurplusBackupFilesNotExist		= C1Localizer.GetString("The limit of backups kept in the repository is not exceeded");
			/// <summary>
			/// {0} is followed directly by "\r\n", so the file list passed in gets one line break
			/// after it before the question. BackupsContainsSurplusFiles below has the same layout.
			/// </summary>
			internal static readonly string RemoveSurplusBackupsFiles		= C1Localizer.GetString("The limit of backups kept in the repository is exceeded for the following file(s):\r\n\r\n{0}\r\nDo you want to delete the old backups from the repository?");
			internal static readonly string BackupsContainsSurplusFiles		= C1Localizer.GetString("The limit of backups kept in the repository is exceeded for the following file(s):\r\n\r\n{0}\r\nTo conserve space in the repository, you may want to ask the person responsible to clear old backups.");
			internal static readonly string RemovingEmptyBackupItems		= C1Localizer.GetString("Removing empty backup folders.");
			internal static readonly string RemovingEmptyBackupItemsCanceled= C1Localizer.GetString("Removing empty backup folders canceled.");
			internal static readonly string PreparingProject					= C1Localizer.GetString("Preparing the project");
			internal static readonly string UploadingFilesToServer			= C1Localizer.GetString("Uploading files to the server...");
			internal static readonly string CheckingInFile					= C1Localizer.GetString("Checking in {0}");
			internal static readonly string Warning				= C1Localizer.GetString("Warning: {0}");
			internal static readonly string ApplyPendingChange	= C1Localizer.GetString("Performing edit on {0}");
			internal static readonly string NewPendingChange	= C1Localizer.GetString("Add to pending changes: {0} {1}");
			internal static readonly string UndonePendingChange	= C1Localizer.GetString("Undo pending change: {0} {1}");
			internal static readonly string GoOnlineCaption		= C1Localizer.GetString("Go Online");
			internal static readonly string GoOfflineCaption	= C1Localizer.GetString("Go Offline");
			internal static readonly string GetSpecificVersionCaption=C1Localizer.GetString("Get Specific Version");
			internal static readonly string LockCaption			= C1Localizer.GetString("Lock");
			internal static readonly string UnlockCaption		= C1Localizer.GetString("Unlock");
			internal static readonly string ViewPendingChangesCaption=C1Localizer.GetString("View Pending Changes");
			internal static readonly string UndoPendingChangesCaption=C1Localizer.GetString("Undo Pending Changes");
			internal static readonly string ViewHistoryCaption	= C1Localizer.GetString("View History");
			internal static readonly string CompareCaption		= C1Localizer.GetString("Compare");
			internal static readonly string PropertiesCaption	= C1Localizer.GetString("Properties");
			internal static readonly string Preparing			= C1Localizer.GetString("Preparing...");
			internal static readonly string Canceled			= C1Localizer.GetString("The operation has been canceled");
			
			internal static readonly string InvalidUserName		= C1Localizer.GetString("{0} is not a supported user name.");
			
			internal static readonly string SeverNotSpecified	= C1Localizer.GetString("Team project name is not specified.");
			internal static readonly string SeverNotAvailable	= C1Localizer.GetString("Cannot connect to team project '{0}'.");
            internal static readonly string ServerFolderContainsD2HProject = C1Localizer.GetString("Team project cannot be created in a folder if that folder or its parent already contains a Doc-ToHelp project.");
            internal static readonly string ServerProjectIsSelected = C1Localizer.GetString("Folder for the project is not specified. Either specify a folder to be created or select the 'Create folder for the project' option.");
            internal static readonly string ExsistingFolderIsSelected = C1Localizer.GetString("Team project cannot be created in an already existing folder. Either specify a folder to be created that does not already exist, or select the 'Create folder for the project' option.");
                

			internal static readonly string SeverNameIsEmpty	= C1Localizer.GetString("Server name cannot be empty.");
			internal static readonly string InvalidSeverName	= C1Localizer.GetString("The server name cannot contain the characters '/' or ':', or start with 'http://' or 'https://'. If the server name is an IPv6 address, it can contain the character ':' only if the full name is enclosed by square brackets.");
			internal static readonly string SeverAlreadyExists	= C1Localizer.GetString("Team Foundation Server '{0}' already exists.");
			
			internal static readonly string RemoveSeverPrompt	= C1Localizer.GetString("Do you want to remove Team Foundation Server '{0}'?");
			
			internal static readonly string ProjectAlreadyMapped= C1Localizer.GetString("This project folder is already mapped on this computer by user '{0}'.");
			internal static readonly string FolderAlreadyMapped	= C1Localizer.GetString("This folder is already mapped by user '{0}'.");
			internal static readonly string ServerProjectAlreadyMapped= C1Localizer.GetString("This team project is already mapped to '{0}' by user '{1}' on '{2}'.");
		}
		
		/// <summary>
		/// These are plain constants that are not passed through the localizer, so log lines read
		/// the same in every UI language.
		/// </summary>
		internal class LogMessages
		{
			/// <summary>
			/// Begins and ends with "\r\n", so it stands on a line of its own between log entries.
			/// </summary>
			internal const string DepthZeroSeparator="\r\n--------------------------------------------------------\r\n";
			/// <summary>
			/// {0} takes the current depth and {1} the expected one.
			/// </summary>
			internal const string DepthNotEqual="Current depth is {0}, but should be {1}. Log file can contain incorrect information.";
			internal const string InputTitle="> ";
			internal const string OutputTitle="< ";
			internal const string DepthAlreadyEmpty="Depth is already zero";
			internal const string ShowUploadDialog="Show Upload Dialog";
			internal const string ResultIs="Result: {0}";
			internal const string DocumentsMode="Document Mode = {0}";
			internal const string Upload="Upload";
			internal const string UploadFileFormTemp="Upload '{0}' file from Temp={1}";
			internal const string SaveVersions2File="Save Version Info To File";
			internal const string SaveVersions2Server="Save Version Info To Repository";
			internal const string DocumentsUploading="Upload Documents";
			internal const string UploadingDocumentsCount="Upload document count: {0}";
			internal const string ValidateApplicationVersion="Validate Application Version";
			internal const string GetVersions="GetVersions({0}, {1}, {2})";
			internal const string Download="Download";
			internal const string TryLockVersionsFile="Try Lock Version Info File";
			internal const string DownloadFileToTemp="Download '{0}' file to Temp={1}";
			internal const string DownloadDocuments="Download Documents";
			internal const string GetSourceDirs="GetSourceDirs(DocumentType = {0})";
			internal const string PinException="Exception: ";
			internal const string Exception="******Exception*******************************************************";
			internal const string DetectDocumentsType="DetectDocumentType";
			internal const string DocumentType="Document Type = {0}";
			internal const string MoveDocumentsToWorkingDirectory="Move Documents To Working Directory";
			internal const string Move="Move";
			internal const string From="from '{0}'";
			internal const string To="to '{0}'";
			internal const string UnlockVersionsFile="Unlock Version Info File";
			internal const string SourceDirs="Source folders";			
			internal const string PushError="PushError";
			internal const string MsgBox="MsgBox";
			internal const string Message="Caption: '{0}' Text: '{1}'";
			internal const string VerifyLock="VerifyLock";
			internal const string PrepareProject="Prepare Project";
			internal const string GetDocumentsForCheckIn="GetDocumentsForCheckIn";
			/// <summary>
			/// The doubled braces are escapes for string.Format. Example:
			/// string.Format(VersionInfoToString, "a", "b", "c", "d", "e", "f") gives { Name: "a"
			/// VersionControl: "b" Version: "c" Date: "d" LockToken: "e" FileState: "f" }.
			/// LockInfoToString and ItemBagToString below use the same escaping.
			/// </summary>
			internal const string VersionInfoToString="{{ Name: \"{0}\" VersionControl: \"{1}\" Version: \"{2}\" Date: \"{3}\" LockToken: \"{4}\" FileState: \"{5}\" }}";
			internal const string LockInfoToString="{{ Token: \"{0}\" UserName:  \"{1}\" ComputerName:  \"{2}\" }}";
			internal const string LocalVersionIs="LocalVersion: {0}";
			internal const string CheckInInternal="CheckInInternal";
			internal const string CheckIn="CheckIn";
			internal const string RollBackCheckIn="RollBackCheckIn";
			internal const string StateIs="Status: {0}";
			internal const string Lock		= "Lock";			
			internal const string TryLock	= "TryLock";			
			internal const string IsCheckOut= "IsCheckedOut";
			internal const string RollBackOperation	= "RollBackOperation";
			internal const string CopyToBackupFolder= "CopyToBackupFolder";
			internal const string CheckInProject	= "CheckInProject";
			internal const string MergeNonConflictData="MergeNonConflictingData";
			internal const string RemotePath="RemotePath: \"{0}\"";
			internal const string LocalPath="LocalPath: \"{0}\"";
			internal const string ClearTimeStampMarks="ClearTimestamps = \"{0}\"";
			/// <summary>
			/// The text contains "ModifiedIn: =" with an equals sign after the colon, and a
			/// formatted line shows it exactly like that.
			/// </summary>
			internal const string ItemBagToString="{{ FileName: \"{0}\" LocalStatus: \"{1}\" ModifiedIn: = \"{2}\" MergeAction: \"{3}\" }}";
			internal const string ItemBagIs="ItemBag: {0}";
			internal const string GetDocumentsForGLV="GetDocumentsForGLV";
			internal const string GetLatestVersion="GetLatestVersion";
			internal const string EnforceGLV4Project="EnforceGLV4Project: \"{0}\"";
			internal const string GLV4Project="GLV4Project";
			internal const string GLV4Document="GLV4Document";
			internal const string CheckOut			= "CheckOut";
			internal const string RefreshLocalVersions= "RefreshLocalVersions";
			internal const string NotExist			= "Item does not exist: {0}";
			internal const string AsyncOperationProxyConstructor="AsyncOperationProxyConstructor";
			internal const string SetLength="SetLength";
			internal const string GetAsyncProxy="GetAsyncProxy";
			internal const string WaitEnd="WaitEnd";
			internal const string OperationCompleted="OperationCompleted";
			internal const string AsyncOperationStatus="AsyncOperationStatus = {0}";
			internal const string WaitOneResult="WaitOneResult = {0}";
			internal const string StopWait="StopWait";
			internal const string SetProgressPos="SetProgressPos";
			internal const string FileProgressPosition="FileProgressPosition: {0}";
			internal const string DownloadAsynchronous="DownloadAsynchronous";
			internal const string PrepareProgress="ProgressAsyncOperation";
			internal const string IsComplete="IsComplete = {0}";
			internal const string UploadAsynchronous="UploadAsynchronous";
			internal const string CreateFolder			= "CreateFolder";
			internal const string ProgressAsyncOperation= "ProgressAsyncOperation";
			/// <summary>
			/// Uses the same brace escaping, with three slots. None of them is for a password, so a
			/// line formatted from this text carries no password.
			/// </summary>
			internal const string Credentials="Credentials = {{ WIA: \"{0}\", DN: \"{1}\", UN: \"{2}\" }}";
		}

		/// <summary>
		/// Every name here starts with "D2H::", so these entries can be picked out of a log by that
		/// prefix.
		/// </summary>
		internal class TeamLog
		{
			internal const string d2hLogUploadProject="D2H::UploadProject";
			internal const string d2hLogCloseProjectDB="D2H::Close Project DB";
			internal const string d2hLogReopenProjectDB="D2H::Reopen Project DB";
			internal const string d2hLogLoadRemoteProject="D2H::LoadRemoteProject";
			internal const string d2hLogGetLatestVersionProject="D2H::GetLatestVersionProject";
			internal const string d2hLogGetLatestVersionDocument="D2H::GetLatestVersionDocument";
			internal const string d2hLogProjectCeckIn="D2H::ProjectCheckIn";
			internal const string d2hLogProjectCheckOut="D2H::ProjectCheckOut";
			internal const string d2hLogProjectUndoCheckOut="D2H::ProjectUndoCheckOut";
			internal const string d2hLogDocCheckIn="D2H::DocumentCheckIn";
			internal const string d2hLogDocCheckOut="D2H::DocumentCheckOut";
			internal const string d2hLogDocUndoCheckOut="D2H::DocumentUndoCheckOut";
		}

		/// <summary>
		/// Unlike LogMessages, these words go through the localizer, so they follow the UI
		/// language. Comparing stored text against them can therefore give different results in
		/// different languages.
		/// </summary>
		internal static class VCChanageName
		{
			internal static readonly string Add					= C1Localizer.GetString("add");
			internal static readonly string Delete				= C1Localizer.GetString("delete");
			internal static readonly string Edit				= C1Localizer.GetString("edit");
			internal static readonly string Rename				= C1Localizer.GetString("rename");
			internal static readonly string Lock				= C1Localizer.GetString("lock");
		}

		/// <summary>
		/// Localized status descriptions fetched once at class initialization, like the other
		/// readonly texts.
		/// </summary>
		internal static class StatusDescription
		{
			internal static readonly string Added				= C1Localizer.GetString("Newly added file");
			internal static readonly string CheckedIn			= C1Localizer.GetString("Checked-in");
			internal static readonly string LockedByMe			= C1Localizer.GetString("Checked out to me exclusively");
			internal static readonly string CheckedOutByMe		= C1Localizer.GetString("Checked out to me");
			internal static readonly string LockedByAnother		= C1Localizer.GetString("Checked out exclusively by someone else or in another place");
			internal static readonly string CheckedOutByAnother	= C1Localizer.GetString("Checked out by someone else or in another place");
		}
	}

	
}
