using System;
using Word = Microsoft.Office.Interop.Word;

namespace DocletAPI
{
	#region Const
	/// <summary>
	/// Provide const for Doclets assembly
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class Const 
	{
		#region Messages
		/// <summary>
		///  Product name
		/// </summary>
		internal static readonly string ProductName = C1.Util.Localization.C1Localizer.GetString("Doc-To-Help Documenter for .NET");
		/// <summary>
		///  Assembly not found message
		/// </summary>
		internal static readonly string AssemblyNotFound = C1.Util.Localization.C1Localizer.GetString("Assembly not found");
		/// <summary>
		///  Path not found message
		/// </summary>
		internal static readonly string PathNotFound = C1.Util.Localization.C1Localizer.GetString("Path {0} not found");
		/// <summary>
		///  Formatter assembly not found message
		/// </summary>
		internal static readonly string DocletNotFound = C1.Util.Localization.C1Localizer.GetString("Cannot find formatter assembly {0}");
		/// <summary>
		///  Unexpected namespace message
		/// </summary>
		internal static readonly string UnexpectedNamespace = C1.Util.Localization.C1Localizer.GetString("Unexpected namespace");
		/// <summary>
		///  Unexpected type in assembly message
		/// </summary>
		internal static readonly string UnexpectedTypeInAssembly = C1.Util.Localization.C1Localizer.GetString("Unexpected type in assembly: ");
		/// <summary>
		///  Unexpected class in Doclets assembly message
		/// </summary>
		internal static readonly string UnexpectedDocletAssembly = C1.Util.Localization.C1Localizer.GetString("Cannot find class {0} in formatter assembly");
		/// <summary>
		///  "Bad parameter" message
		/// </summary>
		internal static readonly string BadParameter = C1.Util.Localization.C1Localizer.GetString("Error parsing parameter: {0}");
		/// <summary>
		///  "Error saving doc" message
		/// </summary>
		internal static readonly string CantSaveDoc = C1.Util.Localization.C1Localizer.GetString("Error saving document: {0}");
		/// <summary>
		///  "Block template not found" message
		/// </summary>
		public static readonly string BlockTemplateNotFound = C1.Util.Localization.C1Localizer.GetString("Formatter template not found: {0}");
		/// <summary>
		///  "Block template dup" message
		/// </summary>
		public static readonly string BlockTemplateDup = C1.Util.Localization.C1Localizer.GetString("Formatter template {0} is specified more than once in the Files dialog.");
		/// <summary>
		///  "Configure block template" message
		/// </summary>
		public static readonly string ConfigureBlockTemplate = C1.Util.Localization.C1Localizer.GetString("Specify formatter template in the Files dialog");
		/// <summary>
		///  "Write [Type] using [Template] " message
		/// </summary>
		internal static readonly string WriteElementMask = C1.Util.Localization.C1Localizer.GetString("Write {0} using template {1}");
		/// <summary>
		///  "Write [Member] [Type] using [Template] " message
		/// </summary>
		internal static readonly string WriteElementMaskEx = C1.Util.Localization.C1Localizer.GetString("Write {0} {1} using template {2}");
		/// <summary>
		///  List of [ListName] for [ElementName]
		/// </summary>
		internal static readonly string ListNameMask = C1.Util.Localization.C1Localizer.GetString("List of {0} for {1}");
		/// <summary>
		///  "Parsing completed" message
		/// </summary>
		internal static readonly string ParseCompleted = C1.Util.Localization.C1Localizer.GetString("Parsing completed");
		/// <summary>
		///  "Generation completed" message
		/// </summary>
		internal static readonly string GenerationCompleted = C1.Util.Localization.C1Localizer.GetString("Generation completed");
		/// <summary>
		///  Write to [ListName] using [Template] message
		/// </summary>
		internal static readonly string WriteElement2ListMask = C1.Util.Localization.C1Localizer.GetString("Write to list {0} using template {1}");
		#endregion Messages

		#region Xslt
		/// <summary>
		///  Loaded assemblies message
		/// </summary>
		public static readonly string LoadedAssemblies = C1.Util.Localization.C1Localizer.GetString("Assemblies loaded:\r\n{0}");
		/// <summary>
		///  XSLT System.Messages header
		/// </summary>
		internal static readonly string XslSource = C1.Util.Localization.C1Localizer.GetString(" Source: ");
		/// <summary>
		///  XSLT System.Messages header
		/// </summary>
		internal static readonly string XslError = C1.Util.Localization.C1Localizer.GetString("* Error: ");
		/// <summary>
		///  XSLT warning
		/// </summary>
		internal static readonly string XslWarning = C1.Util.Localization.C1Localizer.GetString("* Warning: ");
		/// <summary>
		///  XSLT exception
		/// </summary>
		internal static readonly string XslException = C1.Util.Localization.C1Localizer.GetString("* Exception: ");
		/// <summary>
		///  XSLT messages start
		/// </summary>
		internal static readonly string XslStartMessages = C1.Util.Localization.C1Localizer.GetString("=====  XSLT messages =====\r\n");
		/// <summary>
		///  XSLT messages end
		/// </summary>
		internal static readonly string XslEndMessages = C1.Util.Localization.C1Localizer.GetString("==== end of XSLT messages ====\r\n");
		#endregion Xslt

		#region Operator
		/// <summary>
		///  Absent value
		/// </summary>
		public const int Absent = -1;
		
		/// <summary>
		/// Each field of the backup folder name is this many characters wide. BackupSearchPattern
		/// has five groups of two "?" each, and BackupDirectoryPattern has five matching {0}..{4}
		/// fields. If this width changes, both patterns must change with it, or existing backup
		/// folders will no longer match the search.
		/// </summary>
		internal const int DatePartLength = 2;
		/// <summary>
		///  detect end of line
		/// </summary>
        internal const string Cr = "\r";
		/// <summary>
		///  detect end of line
		/// </summary>
        internal const string Lf = "\n";
		/// <summary>
		///  line separators
		/// </summary>
		internal static char[] LineSeparators = new Char[] { '\r', '\n' };
		/// <summary>
		///  Trim text in cell symbol: <char 7><Cr><space>
		/// </summary>
		internal static readonly Char[] TrimCellText = new Char[] {(char)((ushort)'\u0007'), '\r', ' ', '\u00A4'};
		/// <summary>
		///  End identifier
		/// </summary>
        internal const string EndId = "%";
		/// <summary>
		///  A blank character
		/// </summary>
        internal const string Space = " ";
		/// <summary>
		///  Two blank characters
		/// </summary>
        internal const string DoubleSpace = "  ";
		/// <summary>
		///  Index warning message
		/// </summary>
		internal static string IndexWarning = "Top level reached while trying to add element {0} to index. Skipped.";
		/// <summary>
		///  CarriageReturn+LineFeed combination
		/// </summary>
        internal const string CrLf = "\r\n";
		/// <summary>
		///  Word 2000 version
		/// </summary>
		internal const int Word2000 = 9;
		/// <summary>
		///  Word 2003 version
		/// </summary>
		internal const int Word2003 = 11;
		/// <summary>
		///  Word line wrap character
		/// </summary>
		internal const string LineWrap = "\v";
		/// <summary>
		///  File scheme for URI
		/// </summary>
		internal const string UriFileScheme = "file";
		/// <summary>
		///  Identifies built-in Word style
		/// </summary>
		internal const string AutoStylePrefix = "Auto ";
		/// <summary>
		///  Additional auto style
		/// </summary>
		internal const string AdditionalAutoStyle = "Sample";
		/// <summary>
		///  "Reviewing" change bars
		/// </summary>
		internal const string ReviewingBar = "Reviewing";
		/// <summary>
		///  "Lost Changes" change bars
		/// </summary>
		public const string LostChangesBar = "Lost Changes";
		/// <summary>
		///  "Incorrect Changes" change bars
		/// </summary>
		public const string IncorrectChangesBar = "Incorrect Changes";
		#endregion Operator

		#region Word arguments
		/// <summary>
		///  Missing optional argument
		/// </summary>
		internal static object Optional = System.Type.Missing;
		/// <summary>
		///  Replace all occurrences
		/// </summary>
		internal static object ReplaceAll = Word.WdReplace.wdReplaceAll;
		/// <summary>
		///  Collapse range to its end
		/// </summary>
		internal static object CollapseEnd = Word.WdCollapseDirection.wdCollapseEnd;
		/// <summary>
		///  Collapse range to its start
		/// </summary>
		internal static object CollapseStart = Word.WdCollapseDirection.wdCollapseStart;
		/// <summary>
		///  Default paragraph font style
		/// </summary>
		internal static object DefaultStyle = Word.WdBuiltinStyle.wdStyleDefaultParagraphFont;
		/// <summary>
		///  Close document without saving changes
		/// </summary>
		internal static object NotSaveChanges = Word.WdSaveOptions.wdDoNotSaveChanges;
		#endregion Word arguments

		#region Files and directories
		/// <summary>
		///  Doc files search pattern
		/// </summary>
		internal const string DocumentSearchPattern = "*.doc";
		/// <summary>
		///  Existing backup directories search pattern
		/// </summary>
		internal const string BackupSearchPattern = "??-??-??#??-??";
		/// <summary>
		///  Directory for backup copy
		/// </summary>
		internal const string BackupDirectoryPattern = "{0}-{1}-{2}#{3}-{4}";
		/// <summary>
		///  Xml file extension
		/// </summary>
		internal const string XmlFileExtension = ".xml";
		/// <summary>
		///  XSLT log line prefix
		/// </summary>
		internal const string XslFileLogPrefix = "* ";
		#endregion Files and directories

		/// <summary>
		///  Link prefix without namespace
		/// </summary>
		internal const string MethodLinkPrefix = "!";
		/// <summary>
		///  Context ID prefix
		/// </summary>
		internal const string ContextIdPrefix = "(root).";
		
		#region Log
		/// <summary>
		///  Log file
		/// </summary>
		internal class Log
		{
			#region Values
			/// <summary>
			///  Value separator
			/// </summary>
			internal const Char ValueDelimiter = (Char)0x0001;
			/// <summary>
			///  Property separator
			/// </summary>
			internal const string PropertyPrefix = "\x0002";
			/// <summary>
			///  Default Stream buffer size (or log size)
			/// </summary>
			internal const int DefaultBufferSize = 500;
			/// <summary>
			///  Log file extension
			/// </summary>
			internal const string DefaultExtension = "log";
			#endregion Values

			#region Properties
			/// <summary>
			///  Generation date property
			/// </summary>
			internal const string Date = "Generation date";
			/// <summary>
			///  Date format
			/// </summary>
			internal const string DateFormat = "dd MMMM yyyy HH:mm:ss";
			#endregion Properties

			#region Messages
			/// <summary>
			///  Caption for log file
			/// </summary>
			internal static string Caption = String.Concat(ProductName, " generation log:");
			#endregion Messages
		}
		#endregion Log

		#region Messages
        /// <summary>
        /// General messages
        /// </summary>
        internal class Message
        {
            #region Messages
            /// <summary>
            /// Start sync
            /// </summary>
            internal static readonly string Start = C1.Util.Localization.C1Localizer.GetString("Generation started...");
            /// <summary>
            /// Repeated sync
            /// </summary>
            internal static readonly string Update = C1.Util.Localization.C1Localizer.GetString("Regenerating document...");
            /// <summary>
            /// Load revisions in memory
            /// </summary>
            internal static readonly string Revisions = C1.Util.Localization.C1Localizer.GetString("Loading revisions...");
            /// <summary>
            /// Checking user changes
            /// </summary>
            internal static readonly string Changes = C1.Util.Localization.C1Localizer.GetString("Checking user changes...");
            /// <summary>
            /// Load templates
            /// </summary>
            internal static readonly string Boilerplate = C1.Util.Localization.C1Localizer.GetString("Loading formatter template...");
            /// <summary>
            /// Write blocks
            /// </summary>
            internal static readonly string Write = C1.Util.Localization.C1Localizer.GetString("Writing topics for assembly elements...");
            /// <summary>
            /// Syncronization
            /// </summary>
            internal static readonly string Syncronize = C1.Util.Localization.C1Localizer.GetString("Regenerating document...");
            /// <summary>
            /// Blocks check
            /// </summary>
            internal static readonly string Check = C1.Util.Localization.C1Localizer.GetString("Checking existing elements...");
            /// <summary>
            /// Blocks updates
            /// </summary>
            internal static readonly string UpdateBlocks = C1.Util.Localization.C1Localizer.GetString("Updating changed elements...");
            /// <summary>
            /// Blocks removing
            /// </summary>
            internal static readonly string Clear = C1.Util.Localization.C1Localizer.GetString("Clearing unused elements...");
            /// <summary>
            /// New blocks adding
            /// </summary>
            internal static readonly string AddNew = C1.Util.Localization.C1Localizer.GetString("Adding new elements...");
            /// <summary>
            /// Sync statistics
            /// </summary>
            internal static readonly string Unused = C1.Util.Localization.C1Localizer.GetString("Unused: ");
            /// <summary>
            /// Sync statistics
            /// </summary>
            internal static readonly string Changed = C1.Util.Localization.C1Localizer.GetString("Changed: ");
            /// <summary>
            /// Sync statistics
            /// </summary>
            internal static readonly string Checked = C1.Util.Localization.C1Localizer.GetString("Checked: ");
            /// <summary>
            /// Sync statistics
            /// </summary>
            internal static readonly string Missing = C1.Util.Localization.C1Localizer.GetString("Missing: ");
            /// <summary>
            /// Sync statistics
            /// </summary>
            internal static readonly string Updated = C1.Util.Localization.C1Localizer.GetString("Updated: ");
            /// <summary>
            /// Sync statistics
            /// </summary>
            internal static readonly string Removed = C1.Util.Localization.C1Localizer.GetString("Removed: ");
            /// <summary>
            /// Sync statistics
            /// </summary>
            internal static readonly string Added = C1.Util.Localization.C1Localizer.GetString("Added: ");
            /// <summary>
            /// Save document
            /// </summary>
            internal static readonly string SaveDocument = C1.Util.Localization.C1Localizer.GetString("Saving document...");
            /// <summary>
            /// Error in backup
            /// </summary>
            internal static readonly string ErrorBackup = C1.Util.Localization.C1Localizer.GetString("Cannot create backup copy.\r\n{0}");
            /// <summary>
            /// Log block about loaded template
            /// </summary>
            internal static readonly string LoadedBlock = C1.Util.Localization.C1Localizer.GetString("Load: ");
            /// <summary>
            /// Log block about saved revision
            /// </summary>
            internal static readonly string LoadedRevision = C1.Util.Localization.C1Localizer.GetString("Load revision: ");
            /// <summary>
            /// Error loading block
            /// </summary>
            internal static readonly string ErrorLoadBlockTemplate = C1.Util.Localization.C1Localizer.GetString("Cannot load formatter template:\r\n({0}).");
            /// <summary>
            /// Error loading doc type
            /// </summary>
            internal static readonly string ErrorLoadXmlTemplate = C1.Util.Localization.C1Localizer.GetString("Cannot load XML template:\r\n({0}).");
            /// <summary>
            /// Error unloading block
            /// </summary>
            internal static readonly string ErrorUnloadBlockTemplate = C1.Util.Localization.C1Localizer.GetString("Cannot remove formatter template:\r\n({0}).");
            /// <summary>
            /// Error reading block properties
            /// </summary>
            internal static readonly string ErrorLoad = C1.Util.Localization.C1Localizer.GetString("Template block '{0}' has duplicate variable <{1}>.");
            /// <summary>
            /// Duplicate block write attempt
            /// </summary>
            internal static readonly string ErrorRememberBlock = C1.Util.Localization.C1Localizer.GetString("Duplicate block write attempt: '{0}'.");
            /// <summary>
            /// Error while removing document block
            /// </summary>
            internal static readonly string ErrorRemoveBlock = C1.Util.Localization.C1Localizer.GetString("Cannot remove document block {0}:\r\n({1})");
            /// <summary>
            /// Error writing block
            /// </summary>
            internal static readonly string ErrorWriteBlock = C1.Util.Localization.C1Localizer.GetString("Cannot write template block '{0}'\r\nID: {1}\r\n{2}");
            /// <summary>
            /// Error writing block property
            /// </summary>
            internal static readonly string ErrorWriteBlockProperties = C1.Util.Localization.C1Localizer.GetString("Cannot write variable <{0}> in template block '{1}'\r\n{2}");
            /// <summary>
            /// Common message for WriteElement and HandleExisitngBlock errors
            /// </summary>
            internal static readonly string ErrorUpdateBlock = C1.Util.Localization.C1Localizer.GetString("Cannot update document block. Block will be removed: ");
            /// <summary>
            /// Common message for all write errors
            /// </summary>
            internal static readonly string ErrorAdd = C1.Util.Localization.C1Localizer.GetString("Error in write: ");
            /// <summary>
            /// Error getting source code comments
            /// </summary>
            internal static readonly string ErrorComments = C1.Util.Localization.C1Localizer.GetString("Failed to parse source code comments: ");
            /// <summary>
            /// Generation time in log
            /// </summary>
            internal static readonly string TimeFormat = C1.Util.Localization.C1Localizer.GetString("Generation time: {0} min. {1} sec.");
			/// <summary>
			/// Version comparison header
			/// </summary>
			internal static readonly string CompareResult = C1.Util.Localization.C1Localizer.GetString("Version comparison for {0}");
			/// <summary>
			/// User changes are incorrect
			/// </summary>
			internal static readonly string IncorrectBlocks = C1.Util.Localization.C1Localizer.GetString("Incorrect user changes found in the document.\r\nIt is not allowed to add text in the middle of an auto-generated paragraph.");
			/// <summary>
			/// Message for MissedList, when assemblies can't be loaded
			/// </summary>
			internal static readonly string MissedAssemblies = C1.Util.Localization.C1Localizer.GetString("Cannot load assemblies: ");
			/// <summary>
			/// Message for MissedList, when assemblies types loading failed
			/// </summary>
			internal static readonly string ErrorsLoadingTypes = C1.Util.Localization.C1Localizer.GetString("Errors loading types: ");
			/// <summary>
			/// Error while transforming source code comments XML
			/// </summary>
			internal static readonly string ErrorTransformComments = C1.Util.Localization.C1Localizer.GetString("Cannot transform source code comments XML: {0}");
            #endregion Messages

            #region Log
            /// <summary>
            ///  Log file
            /// </summary>
            internal class Log
            {
                #region Messages
                /// <summary>
                /// Error saving log file
                /// </summary>
                internal static readonly string ErrorSave = C1.Util.Localization.C1Localizer.GetString("Cannot save log file\r\n{0}\r\n{1}");
                /// <summary>
                /// Error loading log file
                /// </summary>
                internal static readonly string ErrorOpen = C1.Util.Localization.C1Localizer.GetString("Cannot open log file\r\n{0}\r\n{1}");
                /// <summary>
                /// Log file contains duplicate blocks messge
                /// </summary>
                internal static readonly string ItemDuplicate = C1.Util.Localization.C1Localizer.GetString("Log file contains duplicate block:\r\n{0}.");
                /// <summary>
                /// Generation property duplicates error
                /// </summary>
                internal static readonly string PropertyDuplicate = C1.Util.Localization.C1Localizer.GetString("Log block has duplicate variables.\r\nBlock: {0}\r\nVariable: {1}");
                /// <summary>
                /// Invalid property in log block
                /// </summary>
                internal static readonly string InvalidFormat = C1.Util.Localization.C1Localizer.GetString("Log block has invalid variable/value format: missing delimiter between variable and value.\r\nBlock: {0}\r\nVariable: {1}");
                #endregion Messages
            }
            #endregion Log
        }
		#endregion Messages

		#region Block
		/// <summary>
		///  Block marks
		/// </summary>
		internal class Block
		{
			#region Bookmark
			/// <summary>
			///  The pattern for bookmarks
			/// </summary>
			internal const string Prefix = "D2HDcmtr_";
			#endregion Bookmark

			#region Key names
			/// <summary>
			///  The delimiter that separate keyword from it's value
			/// </summary>
			internal const string KeyDelimiter = ":";
			#endregion Key names

            #region Style
			/// <summary>
			///  "Block key" style
			/// </summary>
            internal static object KeyStyle = "Block Key";
			/// <summary>
			///  "Block key" style in Word 2003 XML
			/// </summary>
			internal static string KeyStyleX = "BlockKey";
			/// <summary>
			///  "Block num" style
			/// </summary>
			internal static object NumStyle = "Block No";
			/// <summary>
			///  "Block num" style in Word 2003 XML
			/// </summary>
			internal static string NumStyleX = "BlockNo";
            #endregion Style

			#region Content tags
            /// <summary>
            /// Variable delimiter
            /// </summary>
            internal const string VariableDelimiter = " ";
			/// <summary>
			///  Variable pattern
			/// </summary>
			internal const string VariableWildcard = @"\<*\>";
			/// <summary>
			///  Variable brackets
			/// </summary>
			internal static Char[] VariableBorders = new Char[] { '<', '>' };
			#endregion Content tags

			#region Rows
			/// <summary>
			///  Block end
			/// </summary>
			internal const int EndRowOffset = 2;
			#endregion Rows
		}
		#endregion Block

		#region Variable
		/// <summary>
		///   Common variable names
		/// </summary>
		internal class Variable
		{
			/// <summary>
			///  Title names
			/// </summary>
			internal const string Title = "C1HTitle";
			/// <summary>
			///  By line names
			/// </summary>
			internal const string ByLine = "C1HByLine";
			/// <summary>
			///  Project name names
			/// </summary>
			internal const string Project = "C1HProject";
			/// <summary>
			///  Super title names
			/// </summary>
			internal const string SuperTitle = "C1HSuperTitle";
			/// <summary>
			///  Title value
			/// </summary>
			internal const string TitleValue = "Standard Template";
			/// <summary>
			///  By line value
			/// </summary>
			internal const string ByLineValue = "By VelteNor LLC";
			/// <summary>
			///  Super title value
			/// </summary>
			internal const string SuperTitleValue = "Doc-To-Help";
		}
		#endregion Variable

        #region Glossary
		/// <summary>
		///  Glossary names
		/// </summary>
        internal class Glossary
        {
            /// <summary>
            /// Glossary name
            /// </summary>
            internal const string Name = "Glossary.doc";
            /// <summary>
            /// Glossary title
            /// </summary>
            internal const string Title = "Glossary of Terms";
            /// <summary>
            /// Glossary title style
            /// </summary>
            internal static object TitleStyle = Word.WdBuiltinStyle.wdStyleHeading1;
        }
        #endregion Glossary

        #region Data
		/// <summary>
		///  Doc-To-Help project data
		/// </summary>
		internal class Data
		{
            /// <summary>
            /// SQL statement parameter
            /// </summary>
            internal const string ParamId = "@";

            /// <summary>
            /// Files table ID column
            /// </summary>
            internal const string IdColumn = "id";

            /// <summary>
            /// Files table document name column
            /// </summary>
            internal const string NameColumn = "name";

            /// <summary>
            /// Properties table value column
            /// </summary>
            internal const string ValueColumn = "value";

            /// <summary>
            /// Files table backup name column
            /// </summary>
            internal const string BaseNameColumn = "basename";

            /// <summary>
            /// SQL statement for new Files table records retrieving
            /// </summary>
            internal const string SelectNewFilesQuery = "SELECT [" + IdColumn + "], [" +
                NameColumn + "], [" + BaseNameColumn + "] " +
                "FROM [files] WHERE [" + NameColumn + "]='*'";

            /// <summary>
            /// SQL statement for specific Files table records retrieving
            /// </summary>
            internal const string SelectFilesQuery = "SELECT [" + IdColumn + "], [" +
                NameColumn + "], [" + BaseNameColumn + "] " +
                "FROM [files] WHERE [" + NameColumn + "]=\"{0}\"";

            /// <summary>
            /// SQL statement for new Targets table records retrieving
            /// </summary>
            internal const string SelectTargetsQuery = "SELECT [" + IdColumn + "], [" + NameColumn + "] FROM targets";

            /// <summary>
            /// SQL statement to update Files table records
            /// </summary>
            internal const string UpdateFilesQuery = "UPDATE [files] SET [" +
                NameColumn + "]=" + Data.ParamId + NameColumn + ", [" +
                BaseNameColumn + "]=" + Data.ParamId + BaseNameColumn + " " +
                "WHERE [" + IdColumn + "]=" + Data.ParamId + IdColumn;

            /// <summary>
            /// SQL statement to update Targets table records
            /// </summary>
            internal const string UpdateTargetsQuery = "UPDATE [targets] SET [" +
                NameColumn + "]=" + Data.ParamId + NameColumn + " " +
                "WHERE [" + IdColumn + "]=" + Data.ParamId + IdColumn;

			/// <summary>
			///  Projects connection string pattern
			/// </summary>
			internal const string Connection = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0};";

			/// <summary>
			///  SQL statement for FormatterVersion record retrieving
			/// </summary>
			internal const string SelectVersionQuery = "SELECT [" + ValueColumn + "] FROM " +
				"[properties] where [" + NameColumn + "]='FormatterVersion'";
			/// <summary>
			///  SQL statement to update FormatterVersion record
			/// </summary>
			internal const string UpdateVersionQuery = "UPDATE [properties] SET [" +
				ValueColumn + "]=" + Data.ParamId + ValueColumn + " where [" +
				NameColumn + "]='FormatterVersion'";

			/// <summary>
			///  SQL statement for Topics record retrieving
			/// </summary>
			internal const string SelectTopicsQuery = "SELECT [" + ValueColumn + "] FROM " +
				"[properties] where [" + NameColumn + "]='Topics'";
			/// <summary>
			///  SQL statement to update Topics record
			/// </summary>
			internal const string UpdateTopicsQuery = "UPDATE [properties] SET [" +
				ValueColumn + "]=" + Data.ParamId + ValueColumn + " where [" +
				NameColumn + "]='Topics'";
		}
		#endregion Data

		#region XML Doc
		/// <summary>
		///  Output path
		/// </summary>
		internal static string ProjectOut = "//PROJECT/OUT";
		/// <summary>
		///  Log file path
		/// </summary>
		internal static string ProjectLogFile = "//PROJECT/LOGFILE";
		/// <summary>
		///  XSLT file path
		/// </summary>
		internal static string ProjectXsltFile = "//PROJECT/XSLTFILE";
		/// <summary>
		///  Block template path
		/// </summary>
		internal static string ProjectBlocktemplate = "//PROJECT/FORMATTER_TEMPLATE";
		/// <summary>
		///  Formatter name
		/// </summary>
		internal static string ProjectFormatterName = "//PROJECT/FORMATTER";
		/// <summary>
		///  Formatter version
		/// </summary>
		internal static string ProjectFormatterVersion = "//PROJECT/FORMATTER_VERSION";
		/// <summary>
		///  Block template tag
		/// </summary>
		internal static string ProjectBlocktemplateTag = "FORMATTER_TEMPLATE";
		/// <summary>
		///  Word XML enabled
		/// </summary>
		internal static string ProjectWmlEnabled = "//PROJECT/WML_ENABLED";
		/// <summary>
		///  Project upgraded flag
		/// </summary>
		internal static string ProjectUpgraded = "//PROJECT/UPGRADED";
		/// <summary>
		///  Exclude types and members without description
		/// </summary>
		internal static string ProjectExcludeWoDescription = "//PROJECT/EXCLUDE_WO_DESCRIPTION";
		/// <summary>
		///  "Generate MSDN links" flag
		/// </summary>
		internal static string ProjectMSDNLinks = "//PROJECT/MSDN_LINKS";
		/// <summary>
		///  "Language" flag
		/// </summary>
		internal static string ProjectLanguages = "//PROJECT/LANGUAGES";
		/// <summary>
		///  Loaded assmblies
		/// </summary>
		internal static string ProjectAssembliesAssembly = "//PROJECT/ASSEMBLIES/ASSEMBLY";
		/// <summary>
		///  Ignore deletes attribute
		/// </summary>
		internal static string ProjectIgnoreDeletes = "ignore_deletes";
		/// <summary>
		///  Output path tag
		/// </summary>
		internal static string ProjectOutTag = "OUT";
		/// <summary>
		///  Log file tag
		/// </summary>
		internal static string ProjectLogFileTag = "LOGFILE";
		/// <summary>
		///  XSLT file tag
		/// </summary>
		internal static string ProjectXsltFileTag = "XSLTFILE";
		/// <summary>
		///  Word XML enabled
		/// </summary>
		internal static string ProjectWmlEnabledTag = "WML_ENABLED";
		/// <summary>
		///  Project upgraded tag
		/// </summary>
		internal static string ProjectUpgradedTag = "UPGRADED";
		/// <summary>
		///  Exclude types and members without description
		/// </summary>
		internal static string ProjectExcludeWoDescriptionTag = "EXCLUDE_WO_DESCRIPTION";
		/// <summary>
		///  MSDN links flag tag
		/// </summary>
		internal static string ProjectMSDNLinksTag = "MSDN_LINKS";
		/// <summary>
		///  Languages flag tag
		/// </summary>
		internal static string ProjectLanguagesTag = "LANGUAGES";
		/// <summary>
		///  Loaded assmblies
		/// </summary>
		internal static string ProjectAssemblyTag = "ASSEMBLY";
		/// <summary>
		///  Loaded assmblies
		/// </summary>
		internal static string ProjectAssembliesTag = "ASSEMBLIES";
		/// <summary>
		///  Document XML members
		/// </summary>
		internal static string ProjectMembersTag = "MEMBERS";
		/// <summary>
		///  Document XML member
		/// </summary>
		internal static string ProjectMemberTag = "MEMBER";
		/// <summary>
		/// Project XML tag
		/// </summary>
		internal static string ProjectTag = "PROJECT";
		/// <summary>
		/// Project XML member name
		/// </summary>
		internal static string ProjectNameTag = "NAME";
		/// <summary>
		///  Document XML types
		/// </summary>
		internal static string ProjectTypesTag = "TYPES";
		/// <summary>
		///  Document XML doc type
		/// </summary>
		internal static string ProjectDoctypeTag = "DOCTYPE";
		/// <summary>
		///  Document XML namespaces
		/// </summary>
		internal static string ProjectNamespacesTag = "NAMESPACES";
		/// <summary>
		///  Document XML namespace
		/// </summary>
		internal static string ProjectNamespaceTag = "NAMESPACE";
		/// <summary>
		///  Document XML modifier attribute
		/// </summary>
		internal static string ProjectModifierTag = "MODIFIER";
		/// <summary>
		///  Document XML keyword attribute
		/// </summary>
		internal static string ProjectKeywordTag = "KEYWORD";
		/// <summary>
		///  Formatter name
		/// </summary>
		internal static string ProjectFormatterNameTag = "FORMATTER";
		/// <summary>
		///  Formatter version
		/// </summary>
		internal static string ProjectFormatterVersionTag = "FORMATTER_VERSION";
		/// <summary>
		///  Checked member attribute
		/// </summary>
		internal static string ProjectCheckedAttribute = "checked";
		/// <summary>
		///  Expanded member attribute
		/// </summary>
		internal static string ProjectExpandedAttribute = "expanded";
		/// <summary>
		///  Comments file for assembly
		/// </summary>
		internal static string ProjectCommentsFileAttribute = "commentsFile";
		/// <summary>
		///  Used for assembly
		/// </summary>
		internal static string ProjectUsedAttribute = "used";
		/// <summary>
		///  Has string name
		/// </summary>
		internal static string ProjectStrongNameAttribute = "hasStrongName";
		/// <summary>
		///  Short name
		/// </summary>
		internal static string ProjectShortNameAttribute = "shortName";
		/// <summary>
		///  Index attribute value
		/// </summary>
		internal static string ProjectIndexAttribute = "index";
		/// <summary>
		///  Find name query
		/// </summary>
		internal static string ProjectNameQuery = "./" + ProjectNameTag;
		/// <summary>
		///  Find namespace query
		/// </summary>
		internal static string ProjectNamespaceQuery = "./" + ProjectNamespacesTag + "/" + ProjectNamespaceTag;
		/// <summary>
		///  Find doc type query
		/// </summary>
		internal static string ProjectDocTypeQuery = "./" + ProjectTypesTag + "/" + ProjectDoctypeTag;
		/// <summary>
		///  Find typeMember
		/// </summary>
		internal static string ProjectMemberQuery = "./" + ProjectMembersTag + "/" + ProjectMemberTag;
		/// <summary>
		///  Find Word Document keyword
		/// </summary>
		internal static string ProjectKeywordQuery = "./" + ProjectKeywordTag;
		/// <summary>
		///  Find Word Document modifier
		/// </summary>
		internal static string ProjectModifierQuery = "./" + ProjectModifierTag;
		#endregion XML Doc

		#region Wml
		/// <summary>
		///  Minimum Wml release support
		/// </summary>
		internal static int MinimumWmlMajorRelease = 11;
		/// <summary>
		///  xml save as format  constant
		/// </summary>
        internal static int WordXmlSaveFormat = (int)Word.WdSaveFormat.wdFormatXML;

		/// <summary>
		///  Wml namespaces
		/// </summary>
		internal class Wml
		{
			#region Namespaces
			/// <summary>
			///  Wml namespaces
			/// </summary>
			internal class Namespaces
			{
				/// <summary>
				///  Wml namespace
				/// </summary>
				internal const string w = "w";
				/// <summary>
				///  Wml annotation namespace
				/// </summary>
				internal const string aml = "aml";
				/// <summary>
				///  Wml namespace URL
				/// </summary>
				internal const string wURL = "http://schemas.microsoft.com/office/word/2003/wordml";
				/// <summary>
				///  Wml annotation namespace URL
				/// </summary>
				internal const string amlURL = "http://schemas.microsoft.com/aml/2001/core";
			}
			#endregion Namespaces
			#region XPath

			/// <summary>
			///  Wml XPath expressions
			/// </summary>
			internal class XPath
			{
				/// <summary>
				///  Xpath for style
				/// </summary>
				internal const string Styles = @"//*/" + Namespaces.w + @":styles";
				/// <summary>
				///  Xpath for fonts
				/// </summary>
				internal const string Fonts = @"//*/" + Namespaces.w + @":fonts";
				/// <summary>
				///  Xpath for lists
				/// </summary>
				internal const string Lists = @"//*/" + Namespaces.w + @":lists";
				/// <summary>
				///  Xpath for body
				/// </summary>
				internal const string Body = @"//*/" + Namespaces.w + @":body";
				/// <summary>
				///  Xpath for texts
				/// </summary>
				internal const string Text = @".//" + Namespaces.w + @":" + Wml.Elements.Text;
				/// <summary>
				///  Xpath for all texts
                /// </summary>
                internal const string Texts = @"//*/" + Namespaces.w + @":" + Wml.Elements.Text;
				/// <summary>
				///  Xpath for paragraph
				/// </summary>
				internal const string Paragraph = @".//" + Namespaces.w + @":" + Wml.Elements.Paragraph;
				/// <summary>
				///  Xpath for paragraph properties
				/// </summary>
				internal const string ParagraphProperty = @".//" + Namespaces.w + @":" + Wml.Elements.ParagraphProperty;
				/// <summary>
				///  Xpath for run
				/// </summary>
				internal const string Run = @".//" + Namespaces.w + @":" + Wml.Elements.Run;
				/// <summary>
				///  Xpath for run properties
				/// </summary>
				internal const string RunProperty = @".//" + Namespaces.w + @":rPr";
				/// <summary>
				///  Xpath for runs character styles
				/// </summary>
				internal const string RunStyle = @".//" + Namespaces.w + @":rStyle";
				/// <summary>
				///  Xpath for runs character styles
				/// </summary>
				internal const string RunStyles = @"//*/" + Namespaces.w + @":rStyle";
				/// <summary>
				///  Xpath for paragraph styles
				/// </summary>
				internal const string ParagraphStyles = @"*/" + Namespaces.w + @":pStyle";

				/// <summary>
				///  Bookmark ID attribute
				/// </summary>
				internal const string BookmarkIDattr = Namespaces.aml + ":id";
				/// <summary>
				///  Bookmark name attribute
				/// </summary>
				internal const string BookmarkNameattr = Namespaces.w + ":name";
				/// <summary>
				///  Xpath for bookmark start
				/// </summary>
				internal const string Bookmark = @".//aml:annotation[@w:type='Word.Bookmark.Start' and @aml:id='{0}']";
				/// <summary>
				///  Xpath for bookmark end
				/// </summary>
				internal const string BookmarkEnd = @".//aml:annotation[@w:type='Word.Bookmark.End']";
				/// <summary>
				///  Xpath for bookmark start and end
				/// </summary>
				internal const string AllBookmarks = @".//aml:annotation[@w:type='Word.Bookmark.End' or @w:type='Word.Bookmark.Start']";
			}
			#endregion XPath
			#region Elements

			/// <summary>
			///  Wml element names
			/// </summary>
			internal class Elements
			{
				/// <summary>
				///  Wml tag name
				/// </summary>
				internal const string Text = "t";
				/// <summary>
				///  Wml tag name
				/// </summary>
				internal const string Run = "r";
				/// <summary>
				///  Wml tag name
				/// </summary>
				internal const string Paragraph = "p";
				/// <summary>
				///  Wml tag name
				/// </summary>
				internal const string ParagraphProperty = "pPr";
				/// <summary>
				///  Wml tag name
				/// </summary>
				internal const string Table = @"tbl";
				/// <summary>
				///  Wml tag name
				/// </summary>
				internal const string TableCell = @"tc";

				/// <summary>
				///  aml:annotation tag name
				/// </summary>
				internal const string AmlAnnotation = Wml.Namespaces.aml + ":annotation";
				/// <summary>
				///  Wml attribute name
				/// </summary>
				internal const string ValueAttr = Wml.Namespaces.w + ":val";
			}
			#endregion Elements

		}
		#endregion Wml

		#region Xslt
		/// <summary>
		///  Xslt Tags
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public class Xslt
		{
			/// <summary>
			///  lsid argument name
			/// </summary>
			public const string LcidArgument = "lcid";
			/// <summary>
			///  source argument name
			/// </summary>
			public const string SourceArgument = "source";
			/// <summary>
			///  Schema file extension
			/// </summary>
			public const string SchemaExtension = ".xsd";
			/// <summary>
			///  Xml Comments translation file extension
			/// </summary>
			public const string CommentsExtension = ".xmlt";
		}
		#endregion Xslt

		/// <summary>
		///  Default languages flags
		/// </summary>
		internal static int DefaultLanguages = 3;

        /// <summary>
        /// Localization options
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public class Language
        {
            #region Language codes
            /// <summary>
            ///  Language LCID
            /// </summary>
            [System.Runtime.InteropServices.ComVisible(false)]
            public class Code
            {
                /// <summary>
                /// English
                /// </summary>
                public const int English = 1033;
                /// <summary>
                /// German
                /// </summary>
                public const int German = 1031;
                /// <summary>
                /// French
                /// </summary>
                public const int French = 1036;
                /// <summary>
                /// Italian
                /// </summary>
                public const int Italian = 1040;
                /// <summary>
                /// Spanish
                /// </summary>
                public const int Spanish = 1034;
                /// <summary>
                /// Japanese
                /// </summary>
                public const int Japanese = 1041;
				/// <summary>
				/// Russian
				/// </summary>
				public const int Russian = 1049;
            }
            #endregion Language codes
            #region Language tails
            /// <summary>
            /// Template tails
            /// </summary>
            internal class Tail
            {
                /// <summary>
                /// English template tail
                /// </summary>
                internal const string English = "_en.dot";
                /// <summary>
                /// German template tail
                /// </summary>
                internal const string German = "_de.dot";
                /// <summary>
                /// French template tail
                /// </summary>
                internal const string French = "_fr.dot";
                /// <summary>
                /// Italian template tail
                /// </summary>
                internal const string Italian = "_it.dot";
                /// <summary>
                /// Spanish template tail
                /// </summary>
                internal const string Spanish = "_es.dot";
                /// <summary>
                /// Japanese template tail
                /// </summary>
                internal const string Japanese = "_jp.dot";
                /// <summary>
                /// Russian template tail
                /// </summary>
                internal const string Russian = "_ru.dot";
            }
            #endregion Language tails
            #region Languages
            /// <summary>
            /// Default Language name
            /// </summary>
            public const string Default = "English";
            /// <summary>
            /// German
            /// </summary>
            public const string German = "German";
            /// <summary>
            /// French
            /// </summary>
            public const string French = "French";
            /// <summary>
            /// Italian
            /// </summary>
            public const string Italian = "Italian";
            /// <summary>
            /// Spanish
            /// </summary>
            public const string Spanish = "Spanish";
            /// <summary>
            /// Japanese
            /// </summary>
            public const string Japanese = "Japanese";
            /// <summary>
            /// Russian
            /// </summary>
            public const string Russian = "Russian";
            /// <summary>
            /// Default Language  LCID
            /// </summary>
            public const int DefaulID = 1033;

            #endregion Languages
            #region Localized languages
            /// <summary>
            /// English
            /// </summary>
            public readonly static string DefaultName = C1.Util.Localization.C1Localizer.GetString("English");
            /// <summary>
            /// German
            /// </summary>
            public readonly static string GermanName = C1.Util.Localization.C1Localizer.GetString("German");
            /// <summary>
            /// French
            /// </summary>
            public readonly static string FrenchName = C1.Util.Localization.C1Localizer.GetString("French");
            /// <summary>
            /// Italian
            /// </summary>
            public readonly static string ItalianName = C1.Util.Localization.C1Localizer.GetString("Italian");
            /// <summary>
            /// Spanish
            /// </summary>
            public readonly static string SpanishName = C1.Util.Localization.C1Localizer.GetString("Spanish");
            /// <summary>
            /// Japanese
            /// </summary>
            public readonly static string JapaneseName = C1.Util.Localization.C1Localizer.GetString("Japanese");
            /// <summary>
            /// Russian
            /// </summary>
            public readonly static string RussianName = C1.Util.Localization.C1Localizer.GetString("Russian");
            #endregion Localized languages
        }

		#region Formatter
		/// <summary>
		///  Formatter support
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public class Formatter
		{
			/// <summary>
			///  Current project formatter name user property
			/// </summary>
			public const string Name = "Formatter";
			/// <summary>
			///  Current project formatter version document property
			/// </summary>
			public const string Version = "FormatterVersion";
			/// <summary>
			///  Current project formatter language user property
			/// </summary>
			public const string Language = "FormatterLanguage";
			/// <summary>
			///  Current project formatter associated template property
			/// </summary>
			public const string Template = "FormatterTemplate";
			/// <summary>
			///  Default formatter name
			/// </summary>
			public const string DefaultName = "DotNet";
			/// <summary>
			///  Default formatter version
			/// </summary>
			public const string InitialVersion = "1.0.161";
			/// <summary>
			///  Default formatter major version
			/// </summary>
			public const int InitialMajorVersion = 1;
			/// <summary>
			///  Initial template name
			/// </summary>
			public const string InitialTemplate = "DotNet_1_0_en.dot";
			/// <summary>
			///  Default template name
			/// </summary>
			public const string DefaultTemplate = "DotNet_3_0_en.dot";
			/// <summary>
			///  Formatter version delimiter
			/// </summary>
			public const Char VersionDelimeter = '.';
			/// <summary>
			///  Formatter version that fixes all styles and project loose after update
			/// </summary>
			public readonly static System.Version FixedStylesVersion = new System.Version("2.1");
		}
		#endregion Formatter

		#region User change bars
		/// <summary>
		///  File where lost changes are written
		/// </summary>
		public const string LostLog = "lost_paragraphs.log";

		/// <summary>
		///  Lost paragraphs support
		/// </summary>
		internal class LostChanges
		{
			/// <summary>
			///  Template with macros for lost paragrahs processing
			/// </summary>
			internal const string Template = "C1H_dotnet_changes.dot";
			/// <summary>
			///  Name of  macros that finds lost paragrahs
			/// </summary>
			internal const string FindFirstMacro = "FindFirst";
			/// <summary>
			///  Message for the code that deletes lost paragraphs log
			/// </summary>
			internal static readonly string ClearLost = C1.Util.Localization.C1Localizer.GetString("Cannot delete lost paragraphs log: {0}");
			/// <summary>
			///  Aleration about lost paragraphs
			/// </summary>
			internal static readonly string LostParagraphs = C1.Util.Localization.C1Localizer.GetString("Attention! SOME USER CHANGES WERE LOST.\r\nTo see lost changes, press Ctrl+T.");
			/// <summary>
			///  Error about processing lost paragraphs
			/// </summary>
			internal static readonly string ErrorLost = C1.Util.Localization.C1Localizer.GetString("Error writing lost paragraphs: {0}");
		}
		#endregion User change bars

		#region Invalid Comments
		/// <summary>
		///  Invalid XML comments alert
		/// </summary>
		public static readonly string BadCommentsOccured = C1.Util.Localization.C1Localizer.GetString("Warning: Invalid XML comments were found.\r\nTo see invalid comments, select View Invalid XML Comments in Tools menu.");

		/// <summary>
		///  Invalid XML comments warning
		/// </summary>
		internal class BadComments
		{
			/// <summary>
			///  Message for the code that deletes bad comments file
			/// </summary>
			internal static readonly string Clear = C1.Util.Localization.C1Localizer.GetString("Cannot delete invalid comments log: {0}");
			/// <summary>
			///  File where invalid comments are written
			/// </summary>
			internal const string File = "invalid_comments.txt";
			/// <summary>
			/// Error writing invalid comments
			/// </summary>
			internal static readonly string ErrorWrite = C1.Util.Localization.C1Localizer.GetString("Error writing invalid comments: {0}");
		}
		#endregion Invalid Comments

		#region Blocks
		/// <summary>
		///  Constants for generated Word text
		/// </summary>
		internal class Cleaner
		{
			/// <summary>
			///  'empty' value
			/// </summary>
			internal const string Empty = "\x00A4";
			/// <summary>
			///  blank between X and 'empty'
			/// </summary>
			internal const string EmptySpace = "\x00A4 ";
			/// <summary>
			///  blank between 'empty' and X
			/// </summary>
			internal const string SpaceEmpty = " \x00A4";
		}
		#endregion Blocks

		#region Guids
		/// <summary>
		///  Guids of data storages
		/// </summary>
		internal class Guid
		{
			/// <summary>
			///  0000013A-0000-0000-C000-000000000046
			/// </summary>
            internal const string PropertySetStorage = "0000013A-0000-0000-C000-000000000046";
			/// <summary>
			///  D5CDD505-2E9C-101B-9397-08002B2CF9AE
			/// </summary>
            internal const string CustomPropertiesStorage = "D5CDD505-2E9C-101B-9397-08002B2CF9AE";
			/// <summary>
			///  F29F85E0-4FF9-1068-AB91-08002B27B3D9
			/// </summary>
            internal const string BuiltInPropertiesStorage = "F29F85E0-4FF9-1068-AB91-08002B27B3D9";
		}
		#endregion Guids

		#region Comments
		/// <summary>
		///  Source code comments
		/// </summary>
		internal class Comment
		{
			/// <summary>
			///  Comment member tag
			/// </summary>
			internal const string Member = "member";
			/// <summary>
			///  Comment summary tag
			/// </summary>
			internal const string Summary = "summary";
            /// <summary>
            ///  Comment exception tag
            /// </summary>
            internal const string Exception = "exception";
			/// <summary>
			///  Comment permission tag
			/// </summary>
			internal const string Permission = "permission";
			/// <summary>
			///  Comment example tag
			/// </summary>
			internal const string Example = "example";
			/// <summary>
			///  Comment c tag
			/// </summary>
			internal const string C = "c";
			/// <summary>
			///  Comment code tag
			/// </summary>
			internal const string Code = "code";
			/// <summary>
			///  Comment param tag
			/// </summary>
			internal const string Param = "param";
			/// <summary>
			///  Comment para tag
			/// </summary>
			internal const string Para = "para";
			/// <summary>
			///  Comment remarks tag
			/// </summary>
			internal const string Remarks = "remarks";
			/// <summary>
			///  Comment returns tag
			/// </summary>
			internal const string Returns = "returns";
			/// <summary>
			///  Comment Paramref tag
			/// </summary>
			internal const string Paramref = "paramref";
            /// <summary>
            ///  Comment See tag
            /// </summary>
            internal const string See = "see";
            /// <summary>
            ///  Comment Seealso tag
            /// </summary>
            internal const string Seealso = "seealso";
			/// <summary>
			///  Comment value tag
			/// </summary>
			internal const string Value = "value";
            /// <summary>
            ///  Comment list tag
            /// </summary>
            internal const string List = "list";
			/// <summary>
			///  Comment name attr
			/// </summary>
			internal const string NameAttr = "name";
			/// <summary>
			///  Comment cref attr
			/// </summary>
			internal const string CrefAttr = "cref";
			/// <summary>
			///  Comment type attr
			/// </summary>
			internal const string TypeAttr = "type";
			/// <summary>
			///  Comment static attr
			/// </summary>
			internal const string StaticAttr = "static";
			/// <summary>
			///  Comment instance attr
			/// </summary>
			internal const string InstanceAttr = "instance";
			/// <summary>
			///  Comment langword attr
			/// </summary>
			internal const string LangwordAttr = "langword";
            /// <summary>
            ///  Comment list table type
            /// </summary>
            internal const string TypeTable = "table";
            /// <summary>
            ///  Comment list numbered type
            /// </summary>
            internal const string TypeNumber = "number";
            /// <summary>
            ///  Comment list bullet type
            /// </summary>
            internal const string TypeBullet = "bullet";
            /// <summary>
            ///  Comment template prefix
            /// </summary>
            internal const string TemplatePrefix = "Comment_";
            /// <summary>
            ///  Comment listheader tag
            /// </summary>
            internal const string ListHeader = "listheader";
            /// <summary>
            ///  Comment item tag
            /// </summary>
            internal const string Item = "item";
            /// <summary>
            ///  Comment term tag
            /// </summary>
            internal const string Term = "term";
            /// <summary>
            ///  Comment description tag
            /// </summary>
            internal const string Description = "description";
			/// <summary>
			///  Comment italic tag
			/// </summary>
			internal const string Italic = "i";
			/// <summary>
			///  Comment bold tag
			/// </summary>
			internal const string Bold = "b";
			/// <summary>
			///  Comment span tag
			/// </summary>
			internal const string Span = "span";
			/// <summary>
			///  Comment style attribute
			/// </summary>
			internal const string StyleAttr = "style";
			/// <summary>
			///  Style info property
			/// </summary>
			internal const string StyleProperty = "_D2HStyle";
			/// <summary>
			///  Comments typeparam tag
			/// </summary>
			internal const string TypeParam = "typeparam";
			/// <summary>
			///  Comments typeparamref tag
			/// </summary>
			internal const string TypeParamref = "typeparamref";
			/// <summary>
			///  Comments overloads tag
			/// </summary>
			internal const string Overloads = "overloads";
			/// <summary>
			///  Comments note tag
			/// </summary>
			internal const string Note = "note";
			/// <summary>
			///  Comments Threadsafety tag
			/// </summary>
			internal const string Threadsafety = "threadsafety";
			/// <summary>
			///  Comments Preliminary tag
			/// </summary>
			internal const string Preliminary = "preliminary";
			/// <summary>
			///  Comments event tag
			/// </summary>
			internal const string Event = "event";
			/// <summary>
			///  Comments exclude tag
			/// </summary>
			internal const string Exclude = "exclude";
			/// <summary>
			///  Comments caution tag
			/// </summary>
			internal const string TypeCaution = "caution";
			/// <summary>
			///  Comments inheritinfo tag
			/// </summary>
			internal const string TypeInheritinfo = "inheritinfo";
			/// <summary>
			///  Comments implementnotes tag
			/// </summary>
			internal const string TypeImplementnotes = "implementnotes";
			/// <summary>
			///  Comments compactframework tag
			/// </summary>
			internal const string CompactFramework = "compactframework";
		}
		#endregion Comments

		#region Data
		/// <summary>
		///  Connection with Doc-To-Help project
		/// </summary>
		internal class D2HInterop
		{
			/// <summary>
			///  Doc-To-Help COM class name
			/// </summary>
			internal const string D2HProgID = "DocToHelp.Application";
			/// <summary>
			///  Error starting Doc-To-Help
			/// </summary>
			internal static readonly string ErrorCannotStartD2H = C1.Util.Localization.C1Localizer.GetString("Cannot start Doc-To-Help. Check that Doc-To-Help is properly installed.");
			/// <summary>
			///  Cannot open the Doc-To-Help project file.
			/// </summary>
			internal static readonly string ErrorDocToHelpProjectNotOpened = C1.Util.Localization.C1Localizer.GetString("Failed to open Doc-To-Help project file {0}");
			/// <summary>
			///  Error importing styles from Doc-To-Help project.
			/// </summary>
			internal static readonly string ErrorDocToHelpProjectStyles = C1.Util.Localization.C1Localizer.GetString("Failed to get styles from Doc-To-Help project.");
		}
		#endregion Data

		#region Tables
		/// <summary>
		///  Default table style
		/// </summary>
		internal static object AutoBodyStyle = "Auto Body Text";
		#endregion Tables

        #region Installation
        /// <summary>
        /// Doc-To-Help extension for seeking of registry key
        /// </summary>
        public const string STR_D2H_EXTENSION = "d2h";

        /// <summary>
        /// Doc-To-Help registry key to found its installation dir
        /// </summary>
        public const string STR_D2H_INSTALLDIR_REGISTRY_NODE = @"SOFTWARE\VelteNor\Doc-To-Help\Installation";

        /// <summary>
        /// .NET formatter relative path
        /// </summary>
		public const string STR_DOTNET_FORMATTER_REL_PATH = @"Documenter\Formatters\DotNet";

        /// <summary>
        /// Default formatter template
        /// </summary>
        public const string STR_DEFAULT_TEMPLATE = @"C1H_dotnet_src.dot";

        /// <summary>
        /// Default source project for Doc-To-Help
        /// </summary>
        public const string STR_SOURCE_D2HPROJECT = @"C1D2HDoc_dotnet.d2hdoc";

        /// <summary>
        /// Documenter relative path
        /// </summary>
        public const string STR_DOCUMENTER_REL_PATH = @"Documenter";

        #region Doclets assembly
        /// <summary>
        ///  Assembly name for formatters
        /// </summary>
        public const string STR_DEFAILT_ASSEMBLY_NAME = "C1D2HDocGen.dll";
        /// <summary>
        ///  Default doclet type name
        /// </summary>
        public const string STR_DEFAILT_DOCLET_TYPE = "C1.C1Doclet";
        /// <summary>
        ///  In-process template path
        /// </summary>
        public const string STR_DEFAILT_INPROC_PATH = @"inprocess.dot";
        /// <summary>
        ///  Documenter backup directory
        /// </summary>
        public const string STR_BACKUP_DIRECTORY = @"Backup";
        #endregion Doclets assembly
        #endregion Installation

        #region Templates
        #region Registry Nodes
        /// <summary>
        /// .NET Doclet Registry node
		/// </summary>
		public const string BlocktemplateRegistryNode = "SOFTWARE\\VelteNor\\Doc-To-Help\\Documenter\\FormatterTemplate";
		/// <summary>
        /// User .NET Doclet Registry parameter name
		/// </summary>
		public const string UserBlocktemplateRegistryName = "FormatterTemplate";
		#endregion Registry Nodes

		#region Misc
		/// <summary>
		///  New parameter extension
		/// </summary>
		public const string NewExtenstion = ".new";
        #endregion Misc
        #endregion Templates
	}
	#endregion Const
}
