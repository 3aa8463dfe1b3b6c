/*
 * Holds the fixed values the rest of the code shares: numeric codes for help target types, and
 * user-facing message and label text that is passed through C1Localizer.GetD2HString when the
 * class's static fields are first initialized and then reused. Most messages are composite format
 * strings whose {0}, {1} and {2} slots callers fill with string.Format. A few are fragments meant
 * to be joined to other text. The nested PlatformName class supplies localized target display
 * names, and Logger keeps the registry location and line layout for a diagnostic log.
 */
using System;
using C1.Util.Localization;

namespace C1.D2H
{
    /// <summary>
    /// String constants.
    /// </summary>
    internal class D2HConst
    {
        // Help target types, as the [type] column of the targets table stores them
        internal const short TargetTypeWinHelp = 0;
        internal const short TargetTypeNetHelp = 1;
        internal const short TargetTypeHtmlHelp = 2;
        internal const short TargetTypeManual = 3;
        internal const short TargetTypeMsHelp = 4;
        internal const short TargetTypeJavaHelp = 5;
        /// <summary>
        /// The sequence skips 6, so code that maps a stored type to one of these names must match
        /// each value explicitly rather than treat them as a contiguous range or use them as array
        /// indexes.
        /// </summary>
        internal const short TargetTypeMsHelpViewer = 7;

        // Application constants
        internal static readonly string D2HProductName = C1Localizer.GetD2HString("VelteNor Doc-To-Help");
        internal static readonly string D2HCopyright = C1Localizer.GetD2HString("Copyright (c) 1998-2010 VelteNor LLC");

        // General text values
        internal static readonly string InvalidPropertyFormat = C1Localizer.GetD2HString("Invalid property format '{0}'. Property name and value must be separated with '='.");
        /// <summary>
        /// The message text tells the user that only the first of repeated values is used, so
        /// whatever emits it must keep that behaviour consistent with the wording.
        /// </summary>
        internal static readonly string DuplicateProperty = C1Localizer.GetD2HString("Property '{0}' is specified more than once in the hot spot. Only the first value is used.");
        internal static readonly string EmptyPropertyName = C1Localizer.GetD2HString("Invalid property format '{0}'. Property name preceding the property value/name separator '=' is empty.");
        internal static readonly string EmptyPropertyValue = C1Localizer.GetD2HString("Invalid property format '{0}'. Property value after the property value/name separator '=' is empty.");
        internal static readonly string UnsupportedProperty = C1Localizer.GetD2HString("Property is not supported for this D2HML hot spot type: '{0}'.");
        /// <summary>
        /// The attribute messages mirror the property ones, but for name:value pairs separated by
        /// ':'. For example, formatting this one with "platform" reads Invalid attribute format
        /// 'platform'.
        /// </summary>
        internal static readonly string InvalidAttributeFormat = C1Localizer.GetD2HString("Invalid attribute format '{0}'. Attribute name and value must be separated with ':'.");
        internal static readonly string EmptyAttributeName = C1Localizer.GetD2HString("Invalid attribute format '{0}'. Attribute name preceding the value/name separator ':' is empty.");
        internal static readonly string EmptyAttributeValue = C1Localizer.GetD2HString("Invalid attribute format '{0}'. Attribute value after the value/name separator ':' is empty.");
        /// <summary>
        /// Together, the expression messages spell out the grammar of attribute conditions:
        /// attributes are joined by AND or OR, with at most one NOT at a time. No operator may come
        /// at the start or end, no two operators may be adjacent, and each attribute may appear
        /// only once.
        /// </summary>
        internal static readonly string DuplicateNOTOperator = C1Localizer.GetD2HString("Invalid expression syntax. Double NOT operator.");
        /// <summary>
        /// Here {0} is the operator that follows another operator, while MissingOperator's {0} is
        /// the attribute that lacks a preceding AND or OR.
        /// </summary>
        internal static readonly string DuplicateOperator = C1Localizer.GetD2HString("Invalid expression syntax. Operator {0} cannot be used after another logical operator.");
        internal static readonly string MissingOperator = C1Localizer.GetD2HString("Invalid expression syntax. There must be AND or OR logical operator before attribute '{0}'.");
        internal static readonly string MissingStartAttribute = C1Localizer.GetD2HString("Invalid expression syntax. Expression cannot start with a logical operator {0}.");
        internal static readonly string MissingEndAttribute = C1Localizer.GetD2HString("Invalid expression syntax. Expression cannot end with a logical operator.");
        internal static readonly string DuplicateAttribute = C1Localizer.GetD2HString("Invalid expression syntax. Attribute '{0}' is specified more than once.");
        /// <summary>
        /// {0} takes the underlying error text, and the \r\n puts it on its own line below the
        /// heading.
        /// </summary>
        internal static readonly string ErrorReadingD2HFile = C1Localizer.GetD2HString("Error in reading Doc-To-Help project:\r\n{0}");
        /// <summary>
        /// The ErrorWritingTo strings take no arguments; each names one project table, so choosing
        /// the matching one tells which table a failed write touched.
        /// </summary>
        internal static readonly string ErrorWritingToTopics = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'topics'");
        internal static readonly string ErrorWritingToFiles = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'files'");
        internal static readonly string ErrorWritingToTargets = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'targets'");
        internal static readonly string ErrorWritingToTOC = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'toc'");
        internal static readonly string ErrorWritingToIndex = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'index'");
        internal static readonly string ErrorWritingToAssoc = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'assoc'");
        internal static readonly string ErrorWritingToMap = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'map'");
        internal static readonly string ErrorWritingToJumps = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'jumps'");
        internal static readonly string ErrorWritingToWindows = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'windows'");
        internal static readonly string ErrorWritingToKeywords = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'keywords'");
        internal static readonly string ErrorWritingToGroups = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'groups'");
        internal static readonly string ErrorCannotStartD2H = C1Localizer.GetD2HString("Cannot start Doc-To-Help. Check that Doc-To-Help is properly installed.");
        internal static readonly string ErrorDocToHelpProjectNotCreated = C1Localizer.GetD2HString("Failed to create Doc-To-Help project file {0}");
        internal static readonly string ErrorGetBuiltInHeadingStyle = C1Localizer.GetD2HString("Doc-To-Help internal error: Error in Doc-To-Help method GetBuiltInHeadingStyle");
        /// <summary>
        /// This one needs two arguments: the source layout name in {0} and the error detail in {1},
        /// which lands on the next line.
        /// </summary>
        internal static readonly string ErrorConvertLayout = C1Localizer.GetD2HString("Can't convert RoboHelp layout '{0}' to Doc-To-Help target.\r\n{1}");
        /// <summary>
        /// Style and LinkText start with a space and take one value each, so they can be appended
        /// to another message; formatting Style with "Heading 1" yields " Style: Heading 1.".
        /// </summary>
        internal static readonly string Style = C1Localizer.GetD2HString(" Style: {0}.");
        internal static readonly string LinkText = C1Localizer.GetD2HString(" Text: {0}.");
        internal static readonly string InvalidUrl = C1Localizer.GetD2HString("Invalid Topic.URL value '{0}'");
        internal static readonly string InvalidAsciiName = C1Localizer.GetD2HString("Invalid Topic.AsciiName value '{0}'");
        /// <summary>
        /// Unlike InvalidAsciiName just above, this has no placeholder and can be shown as is.
        /// </summary>
        internal static readonly string InvalidAsciiText = C1Localizer.GetD2HString("Ascii Name value can contain only ASCII characters.");
        internal static readonly string UnsupportedPlatform = C1Localizer.GetD2HString("Invalid platform name: '{0}'.");
        internal static readonly string UnsuppertedDisplayIn = C1Localizer.GetD2HString("Invalid value of DisplayIn property: '{0}'.");
        internal static readonly string UnsupportedRelatedJumps = C1Localizer.GetD2HString("Invalid value of Topic.RelatedJumps property: '{0}'.");
        internal static readonly string MissingTarget = C1Localizer.GetD2HString("Target '{0}' does not exist in the project.");
        /// <summary>
        /// Messages ending in an "Are you sure" line are worded as yes/no questions, unlike
        /// MissingTarget and MissingAttribute next to them, which only state the problem.
        /// </summary>
        internal static readonly string MissingWindow = C1Localizer.GetD2HString("Window '{0}' does not exist in the project.\r\nAre you sure you want to specify this window name in the link?");
        internal static readonly string MissingAttribute = C1Localizer.GetD2HString("Attribute '{0}' does not exist in the project.");
        internal static readonly string MissingGlossaryTerm = C1Localizer.GetD2HString("Glossary term '{0}' does not exist in the project.\r\nAre you sure you want to specify this glossary term in the link?");
        internal static readonly string MissingDocument = C1Localizer.GetD2HString("Document '{0}' does not exist in the project.\r\nAre you sure you want to specify this document in the link?");
        internal static readonly string MissingBookmark = C1Localizer.GetD2HString("Bookmark '{0}' does not exist in the specified document.\r\nAre you sure you want to specify this bookmark in the link?");
        /// <summary>
        /// There is no placeholder here, and the text ends with ": ", so the element description is
        /// concatenated after it rather than formatted in.
        /// </summary>
        internal static readonly string InvalidDHTMLTag = C1Localizer.GetD2HString("Inline Expand/Dropdown/Popup cannot be applied to this element: ");
        internal static readonly string MissingTopicForXMLBookmark = C1Localizer.GetD2HString("In links to XML documents, bookmark can be used only if you specify a topic in the document.\r\nAre you sure you want to specify this bookmark in the link?");
        internal static readonly string MissingBookmarkForMultiTopic = C1Localizer.GetD2HString("Neither topic nor bookmark is specified, the link will point to the first topic in the document.\r\nAre you sure you don't want to specify a topic or a bookmark for the link?");
        internal static readonly string MissingVariable = C1Localizer.GetD2HString("Variable '{0}' does not exist in the project.\r\nAre you sure you want to use this variable?");
        internal static readonly string ErrorAddLinkTag = C1Localizer.GetD2HString("Cannot add link tag '{0}' to topic.");
        /// <summary>
        /// LinkTagExists and ContextIDExists report an assignment that was skipped, while the
        /// Overwrite variants ask whether to move the tag or id. All four take the tag or id in {0}
        /// and the topic that already holds it in {1}.
        /// </summary>
        internal static readonly string LinkTagExists = C1Localizer.GetD2HString("Attempted to assign link tag '{0}' that already exists in topic '{1}'. Link tag not assigned.");
        internal static readonly string LinkTagOverwrite = C1Localizer.GetD2HString("Link tag '{0}' already exists in topic '{1}'.\r\nAre you sure you want to reassign this link tag to the current topic?");
        internal static readonly string ContextIDExists = C1Localizer.GetD2HString("Attempted to assign context id '{0}' that already exists in topic '{1}'. Context id not assigned.");
        internal static readonly string ContextIDOverwrite = C1Localizer.GetD2HString("Context id '{0}' already exists in topic '{1}'.\r\nAre you sure you want to reassign this context id to the current topic?");
        /// <summary>
        /// Mind the order: {0} is the rejected text and {1} the property name.
        /// </summary>
        internal static readonly string InvalidBoolValue = C1Localizer.GetD2HString("Invalid boolean value '{0}' for property '{1}'.");
        /// <summary>
        /// This needs three arguments: the rejected id, then the lowest and highest allowed values.
        /// Formatting it with fewer than three throws FormatException because {2} has no matching
        /// argument.
        /// </summary>
        internal static readonly string InvalidContextID = C1Localizer.GetD2HString("Invalid context id '{0}'. Context id must be a number between {1} and {2}.");
        internal static readonly string EmptyCondition = C1Localizer.GetD2HString("No condition is specified for the conditional text. Conditional text formatting is ignored.");
        /// <summary>
        /// ItemExists, EmptyItem, NewItem and InvalidItem are generic templates whose {0} names the
        /// kind of item. For example, ItemExists formatted with "Window" and "Main" gives Window
        /// already added: 'Main'.
        /// </summary>
        internal static readonly string ItemExists = C1Localizer.GetD2HString("{0} already added: '{1}'.");
        internal static readonly string EmptyItem = C1Localizer.GetD2HString("Please specify a {0}.");
        internal static readonly string NewItem = C1Localizer.GetD2HString("New {0}");
        internal static readonly string InvalidItem = C1Localizer.GetD2HString("Invalid {0} value.");
        internal static readonly string InvalidFileName = C1Localizer.GetD2HString("The file name is invalid.");
        internal static readonly string ReservedFileName = C1Localizer.GetD2HString("The file name is a reserved device name.");
        internal static readonly string ReplaceText = C1Localizer.GetD2HString("The previous text will be replaced with the new text you specified. Also, if the previous text has any formatting done manually in the document, that formatting will be lost. Do you want to proceed?");
        internal static readonly string DocToHelpNotFound = C1Localizer.GetD2HString("To use this action, open the Doc-To-Help project containing this document.");
        internal static readonly string DocToHelpTooManyOpen = C1Localizer.GetD2HString("This action is not available because more than one Doc-To-Help project is open.\r\nClose all projects except the one containing this document.");
        /// <summary>
        /// The Mask variants are list-dialog counterparts of the two messages above and take the
        /// plural name of the list in {0}, for example "keywords".
        /// </summary>
        internal static readonly string DocToHelpNotFoundMask = C1Localizer.GetD2HString("To use the exact list of {0}, open the Doc-To-Help project containing this document, then close and reopen this dialog.");
        internal static readonly string DocToHelpTooManyOpenMask = C1Localizer.GetD2HString("The exact list of {0} is not available because more than one Doc-To-Help project is open.\r\nClose all projects except the one containing this document, then close and reopen this dialog.");
        internal static readonly string ShowHiddenItems = C1Localizer.GetD2HString("The hot spot you are creating has an invisible style because it is not meant to appear in help targets.\r\nBy default, the editor does not display invisible styles.\r\nYou can use this dialog or the Show Hidden Hot Spots dialog to see them.\r\n\r\nDo you want to make all hidden hot spots visible?");
        internal static readonly string ApplyVisibility = C1Localizer.GetD2HString("These settings will have effect only until you close this document, because 'Automatically update document styles' is checked in Tools|Templates and Add-ins. \r\n\r\nIf you want these settings to have permanent effect in this document (and all other documents with the same template), you can check 'Apply to all documents with this template' in this dialog to store the settings in the template.");
        internal static readonly string ItemsEqualsText = C1Localizer.GetD2HString("This value is identical to the hot spot Text.\r\nDo you want it to be always the same as the hot spot text if you change the text later?");
        internal static readonly string ErrorRunDocToHelp = C1Localizer.GetD2HString("Cannot start Doc-To-Help.");
        internal static readonly string OnlyChildKeywordInLink = C1Localizer.GetD2HString("If a parent keyword is unchecked, only its child keywords are used for the link.");
        /// <summary>
        /// The '&amp;' is the Windows Forms mnemonic marker, so when this text is used as a control
        /// caption the letter after it becomes the access key.
        /// </summary>
        internal static readonly string ApplyToCSS = C1Localizer.GetD2HString("Apply to all documents with this &style sheet");
        internal static readonly string IsNotSourceDocument = C1Localizer.GetD2HString("Document '{0}' does not belong to the project. Link is ignored.");
        internal static readonly string MissingTagForXMLBookmark = C1Localizer.GetD2HString("In links to XML documents, bookmark can be used only if you specify a topic link tag. Link is ignored." );
        internal static readonly string EditNonAuthorItem = C1Localizer.GetD2HString("This project item already existed in the latest version that you retrieved from the repository. It cannot be changed unless you check out the project and obtain the exclusive right to modify it without restrictions.");
        
        /// <summary>
        /// ErrorProcessVariable has the same wording as MissingVariable, minus the confirmation
        /// question. ErrorConditionVariable ends with ": " after its {0}, so the condition error
        /// detail is appended after formatting.
        /// </summary>
        internal static readonly string ErrorProcessVariable = C1Localizer.GetD2HString("Variable '{0}' does not exist in the project.");
        internal static readonly string ErrorConditionVariable = C1Localizer.GetD2HString("Invalid Condition format in variable '{0}': ");
        internal static readonly string AdminRole = C1Localizer.GetD2HString("This operation requires Administrator rights. Please log in as a user with full administrator rights to continue. If you are using Windows Vista or Windows 7 with UAC turned on, you also need to start Doc-To-Help to 'Run as Administrator.' To do so, right click on the Doc-To-Help shortcut and choose 'Run as administrator' from the menu.");
        internal static readonly string GuestRole = C1Localizer.GetD2HString("Doc-To-Help cannot be used under a Guest account. It can only be used under a user account with regular priviliges.");
        /// <summary>
        /// {0} names the item the user cannot access, while NotEnoughRegistryRights and
        /// NotEnoughRightsNeeds put their list in {0} on the lines after the heading.
        /// </summary>
        internal static readonly string NotEnoughRights = C1Localizer.GetD2HString("You don't have enough access rights for '{0}'.");
        internal static readonly string NotEnoughRightsForD2H = C1Localizer.GetD2HString("You don't have the right to access some Registry information necessary to Doc-To-Help.");
        internal static readonly string NotEnoughRegistryRights = C1Localizer.GetD2HString("You don't have the right to access the following Registry keys:\r\n{0}");
        internal static readonly string NotEnoughRightsNeeds = C1Localizer.GetD2HString("You need to add the following access rights:\r\n\r\n{0}");


        /// <summary>
        /// Names of output targets.
        /// </summary>
        internal class PlatformName
        {
            /// <summary>
            /// PlatformName is its own nested type with separate static initialization, so reading
            /// these names does not run D2HConst's initializers, and the reverse also holds. The
            /// values are display strings from GetD2HString, not fixed identifiers; the numeric
            /// TargetType codes above are the stable keys.
            /// </summary>
            internal static readonly string Manual = C1Localizer.GetD2HString("Printed Manual");
            internal static readonly string Online = C1Localizer.GetD2HString("Online Help");
            internal static readonly string HTMLAny = C1Localizer.GetD2HString("HTML (Any)");
            internal static readonly string HTML = C1Localizer.GetD2HString("NetHelp");
            internal static readonly string HTMLHelp = C1Localizer.GetD2HString("HTML Help 1.x");
            internal static readonly string MSHelp = C1Localizer.GetD2HString("Microsoft Help 2.0");
            internal static readonly string JavaHelp = C1Localizer.GetD2HString("Java Help");
            internal static readonly string OracleHelp = C1Localizer.GetD2HString("Oracle Help");
            internal static readonly string WinHelp = C1Localizer.GetD2HString("WinHelp 4.0");
            internal static readonly string Help3 = C1Localizer.GetD2HString("Microsoft Help System");
        }

        /// <summary>
        /// Constants for diagnostic logger.
        /// </summary>
        internal class Logger
        {
            /// <summary>
            /// The registry path has no hive, so the code that opens it chooses the root key; the
            /// two names below are value names under that key.
            /// </summary>
            internal static readonly string DiagnosticRegKey = "SOFTWARE\\VelteNor\\Doc-To-Help\\Log";
            internal static readonly string FileNameRegParam = "LogFileName";
            internal static readonly string TagsRegParam = "LogTags";
            /// <summary>
            /// BeginLog and EndLog go through the localizer, while the registry path and value
            /// names stay literal because registry lookups need the exact names.
            /// </summary>
            internal static readonly string BeginLog = C1Localizer.GetD2HString("=== BEGIN LOG ===");
            internal static readonly string EndLog = C1Localizer.GetD2HString("=== END LOG ===");
            /// <summary>
            /// Each log line carries three values separated by '|'; formatting it with fewer than
            /// three arguments throws FormatException.
            /// </summary>
            internal static readonly string LogLinePattern = "{0}|{1}|{2}";
        }   
    }
}
