/*
 * Collects the message and label strings for the D2H code as static readonly fields. Each field
 * passes English text to C1Localizer.GetD2HString and keeps what it returns. Where the text holds
 * {0} or {1} placeholders, callers fill them with String.Format. Some texts are error reports,
 * some end in a yes/no question, and a few are labels or captions. The fields are set once, in
 * textual order, when the class is first initialized; the nested PlatformName class is initialized
 * on its own. Every later read returns the same string.
 */
#region Using directives

using System;
using C1.Util.Localization;

#endregion
namespace C1.D2H {
	/// <summary>
	/// Every member shown is static. If C1Localizer.GetD2HString throws while the fields are being
	/// initialized, the runtime wraps the error in a TypeInitializationException, and each later
	/// access to this class fails the same way.
	/// </summary>
	internal class D2HConst	{
        /// <summary>
        /// Neither string has a placeholder, so both can be shown as returned, without
        /// String.Format.
        /// </summary>
        internal static readonly String D2HProductName = C1Localizer.GetD2HString("VelteNor Doc-To-Help");
        internal static readonly String D2HCopyright = C1Localizer.GetD2HString("Copyright (c) 1998-2008 VelteNor LLC");

        /// <summary>
        /// Hot spot property messages. The four format errors take the offending property text as
        /// {0}. With the English text, String.Format(InvalidPropertyFormat, "Size 10") quotes 'Size
        /// 10', an input with no '=' separator. DuplicateProperty tells the user only the first
        /// value is used, so code that shows it must keep the first occurrence for the message to
        /// stay true.
        /// </summary>
        internal static readonly String InvalidPropertyFormat = C1Localizer.GetD2HString("Invalid property format '{0}'. Property name and value must be separated with '='.");
        internal static readonly String DuplicateProperty = C1Localizer.GetD2HString("Property '{0}' is specified more than once in the hot spot. Only the first value is used.");
        internal static readonly String EmptyPropertyName = C1Localizer.GetD2HString("Invalid property format '{0}'. Property name preceding the property value/name separator '=' is empty.");
        internal static readonly String EmptyPropertyValue = C1Localizer.GetD2HString("Invalid property format '{0}'. Property value after the property value/name separator '=' is empty.");
        internal static readonly String UnsupportedProperty = C1Localizer.GetD2HString("Property is not supported for this D2HML hot spot type: '{0}'.");

        /// <summary>
        /// Same shape as the property group, but for name:value attributes split on ':'. For
        /// example, "Platform:" fits EmptyAttributeValue because nothing follows the ':'.
        /// </summary>
        internal static readonly String InvalidAttributeFormat = C1Localizer.GetD2HString("Invalid attribute format '{0}'. Attribute name and value must be separated with ':'.");
        internal static readonly String EmptyAttributeName = C1Localizer.GetD2HString("Invalid attribute format '{0}'. Attribute name preceding the value/name separator ':' is empty.");
        internal static readonly String EmptyAttributeValue = C1Localizer.GetD2HString("Invalid attribute format '{0}'. Attribute value after the value/name separator ':' is empty.");

        /// <summary>
        /// DuplicateOperator and MissingStartAttribute take the operator as {0}. MissingOperator
        /// and DuplicateAttribute take the attribute name. DuplicateNOTOperator and
        /// MissingEndAttribute take no argument; an expression ending in AND matches
        /// MissingEndAttribute.
        /// </summary>
        internal static readonly String DuplicateNOTOperator = C1Localizer.GetD2HString("Invalid expression syntax. Double NOT operator.");
        internal static readonly String DuplicateOperator    = C1Localizer.GetD2HString("Invalid expression syntax. Operator {0} cannot be used after another logical operator.");
        internal static readonly String MissingOperator      = C1Localizer.GetD2HString("Invalid expression syntax. There must be AND or OR logical operator before attribute '{0}'.");
        internal static readonly String MissingStartAttribute= C1Localizer.GetD2HString("Invalid expression syntax. Expression cannot start with a logical operator {0}.");
        internal static readonly String MissingEndAttribute  = C1Localizer.GetD2HString("Invalid expression syntax. Expression cannot end with a logical operator.");
        internal static readonly String DuplicateAttribute   = C1Localizer.GetD2HString("Invalid expression syntax. Attribute '{0}' is specified more than once.");

        /// <summary>
        /// {0} receives the error details, which the embedded CR-LF puts on a new line.
        /// </summary>
        internal static readonly String ErrorReadingD2HFile = C1Localizer.GetD2HString("Error in reading Doc-To-Help project:\r\n{0}");
		/// <summary>
		/// One message per table named in its text. None take arguments, so the table is identified
		/// only by which field is chosen.
		/// </summary>
		internal static readonly String ErrorWritingToTopics = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'topics'");
        internal static readonly String ErrorWritingToFiles = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'files'");
        internal static readonly String ErrorWritingToTargets = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'targets'");
        internal static readonly String ErrorWritingToTOC = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'toc'");
        internal static readonly String ErrorWritingToIndex = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'index'");
        internal static readonly String ErrorWritingToAssoc = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'assoc'");
        internal static readonly String ErrorWritingToMap = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'map'");
        internal static readonly String ErrorWritingToJumps = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'jumps'");
        internal static readonly String ErrorWritingToWindows = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'windows'");
        internal static readonly String ErrorWritingToKeywords = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'keywords'");
        internal static readonly String ErrorWritingToGroups = C1Localizer.GetD2HString("Doc-To-Help internal error: Error writing to table 'groups'");

        internal static readonly String ErrorCannotStartD2H = C1Localizer.GetD2HString("Cannot start Doc-To-Help. Check that Doc-To-Help is properly installed.");
        internal static readonly String ErrorDocToHelpProjectNotCreated = C1Localizer.GetD2HString("Failed to create Doc-To-Help project file {0}");
        internal static readonly String ErrorGetBuiltInHeadingStyle = C1Localizer.GetD2HString("Doc-To-Help internal error: Error in Doc-To-Help method GetBuiltInHeadingStyle");
        /// <summary>
        /// Needs two arguments: {0} is the layout name and {1} is detail shown on a new line.
        /// Passing only one makes String.Format throw FormatException.
        /// </summary>
        internal static readonly String ErrorConvertLayout = C1Localizer.GetD2HString("Can't convert RoboHelp layout '{0}' to Doc-To-Help target.\r\n{1}");

        /// <summary>
        /// Both fragments begin with a space and end with a period, so appending them after another
        /// sentence keeps the words apart.
        /// </summary>
        internal static readonly String Style    = C1Localizer.GetD2HString(" Style: {0}.");
        internal static readonly String LinkText = C1Localizer.GetD2HString(" Text: {0}.");

        /// <summary>
        /// Platform display names with no arguments. Being a nested class, it has its own static
        /// initialization, separate from the outer fields.
        /// </summary>
        internal class PlatformName {
            internal static readonly String Manual       = C1Localizer.GetD2HString("Printed Manual");
            internal static readonly String Online       = C1Localizer.GetD2HString("Online Help");
            internal static readonly String HTMLAny      = C1Localizer.GetD2HString("HTML (Any)");
            internal static readonly String HTML         = C1Localizer.GetD2HString("NetHelp");
            internal static readonly String HTMLHelp     = C1Localizer.GetD2HString("HTML Help 1.x");
            internal static readonly String MSHelp       = C1Localizer.GetD2HString("Microsoft Help 2.0");
            internal static readonly String JavaHelp     = C1Localizer.GetD2HString("Java Help");
            internal static readonly String OracleHelp   = C1Localizer.GetD2HString("Oracle Help");
            internal static readonly String WinHelp      = C1Localizer.GetD2HString("WinHelp 4.0");
        }

        /// <summary>
        /// {0} is the rejected value. InvalidAsciiText has no placeholder and states the ASCII-only
        /// rule instead.
        /// </summary>
        internal static readonly String InvalidUrl                = C1Localizer.GetD2HString("Invalid Topic.URL value '{0}'");
        internal static readonly String InvalidAsciiName          = C1Localizer.GetD2HString("Invalid Topic.AsciiName value '{0}'");
        internal static readonly String InvalidAsciiText          = C1Localizer.GetD2HString("Ascii Name value can contain only ASCII characters.");
        internal static readonly String UnsupportedPlatform       = C1Localizer.GetD2HString("Invalid platform name: '{0}'.");
        internal static readonly String UnsuppertedDisplayIn      = C1Localizer.GetD2HString("Invalid value of DisplayIn property: '{0}'.");
        internal static readonly String UnsupportedRelatedJumps   = C1Localizer.GetD2HString("Invalid value of Topic.RelatedJumps property: '{0}'.");
        /// <summary>
        /// Each quotes the item name as {0}. MissingTarget and MissingAttribute only state the
        /// problem. The window, glossary, document and bookmark variants end with an "Are you sure"
        /// question, so they suit a yes/no prompt in which the user may keep the name.
        /// </summary>
        internal static readonly String MissingTarget             = C1Localizer.GetD2HString("Target '{0}' does not exist in the project.");
        internal static readonly String MissingWindow             = C1Localizer.GetD2HString("Window '{0}' does not exist in the project.\r\nAre you sure you want to specify this window name in the link?");
        internal static readonly String MissingAttribute          = C1Localizer.GetD2HString("Attribute '{0}' does not exist in the project.");
        internal static readonly String MissingGlossaryTerm       = C1Localizer.GetD2HString("Glossary term '{0}' does not exist in the project.\r\nAre you sure you want to specify this glossary term in the link?");
        internal static readonly String MissingDocument           = C1Localizer.GetD2HString("Document '{0}' does not exist in the project.\r\nAre you sure you want to specify this document in the link?");
        internal static readonly String MissingBookmark           = C1Localizer.GetD2HString("Bookmark '{0}' does not exist in the specified document.\r\nAre you sure you want to specify this bookmark in the link?");
        /// <summary>
        /// Ends with ': ' and has no placeholder, so the element text is concatenated after it
        /// rather than formatted in.
        /// </summary>
        internal static readonly String InvalidDHTMLTag           = C1Localizer.GetD2HString("Inline Expand/Dropdown/Popup cannot be applied to this element: ");
        internal static readonly String MissingTopicForXMLBookmark= C1Localizer.GetD2HString("In links to XML documents, bookmark can be used only if you specify a topic in the document.\r\nAre you sure you want to specify this bookmark in the link?");
        internal static readonly String MissingBookmarkForMultiTopic = C1Localizer.GetD2HString("Neither topic nor bookmark is specified, the link will point to the first topic in the document.\r\nAre you sure you don't want to specify a topic or a bookmark for the link?");
        internal static readonly String MissingVariable           = C1Localizer.GetD2HString("Variable '{0}' does not exist in the project.\r\nAre you sure you want to use this variable?");
        internal static readonly String ErrorAddLinkTag           = C1Localizer.GetD2HString("Cannot add link tag '{0}' to topic.");
        /// <summary>
        /// {0} is the link tag and {1} is the topic that already holds it. LinkTagExists reports
        /// that the tag was left unassigned, while LinkTagOverwrite asks before reassigning. The
        /// ContextID pair below follows the same pattern.
        /// </summary>
        internal static readonly String LinkTagExists             = C1Localizer.GetD2HString("Attempted to assign link tag '{0}' that already exists in topic '{1}'. Link tag not assigned.");
        internal static readonly String LinkTagOverwrite          = C1Localizer.GetD2HString("Link tag '{0}' already exists in topic '{1}'.\r\nAre you sure you want to reassign this link tag to the current topic?");
        internal static readonly String ContextIDExists           = C1Localizer.GetD2HString("Attempted to assign context id '{0}' that already exists in topic '{1}'. Context id not assigned.");
        internal static readonly String ContextIDOverwrite        = C1Localizer.GetD2HString("Context id '{0}' already exists in topic '{1}'.\r\nAre you sure you want to reassign this context id to the current topic?");
        /// <summary>
        /// The value comes first and the property second. String.Format(InvalidBoolValue, "maybe",
        /// "Visible") names 'maybe' as the value and 'Visible' as the property.
        /// </summary>
        internal static readonly String InvalidBoolValue          = C1Localizer.GetD2HString("Invalid boolean value '{0}' for property '{1}'.");
        /// <summary>
        /// Three arguments: the rejected id, then the lower and upper limits. Passing "abc", 1 and
        /// 100 gives "between 1 and 100".
        /// </summary>
        internal static readonly String InvalidContextID          = C1Localizer.GetD2HString("Invalid context id '{0}'. Context id must be a number between {1} and {2}."); 
        internal static readonly String EmptyCondition            = C1Localizer.GetD2HString("No condition is specified for the conditional text. Conditional text formatting is ignored.");
        /// <summary>
        /// {0} is the kind of item; ItemExists also takes the item as {1}. ("Keyword", "Setup")
        /// gives "Keyword already added: 'Setup'."
        /// </summary>
        internal static readonly String ItemExists                = C1Localizer.GetD2HString("{0} already added: '{1}'.");
        internal static readonly String EmptyItem                 = C1Localizer.GetD2HString("Please specify a {0}.");
        internal static readonly String NewItem                   = C1Localizer.GetD2HString("New {0}");
        internal static readonly String InvalidItem               = C1Localizer.GetD2HString("Invalid {0} value.");
        internal static readonly String InvalidFileName           = C1Localizer.GetD2HString("The file name is invalid.");
        internal static readonly String ReservedFileName          = C1Localizer.GetD2HString("The file name is a reserved device name.");
        internal static readonly String ReplaceText               = C1Localizer.GetD2HString("The previous text will be replaced with the new text you specified. Also, if the previous text has any formatting done manually in the document, that formatting will be lost. Do you want to proceed?");
        /// <summary>
        /// Together these cover no open project and more than one open project, the two cases in
        /// which the document's project cannot be picked.
        /// </summary>
        internal static readonly String DocToHelpNotFound         = C1Localizer.GetD2HString("To use this action, open the Doc-To-Help project containing this document.");
        internal static readonly String DocToHelpTooManyOpen      = C1Localizer.GetD2HString("This action is not available because more than one Doc-To-Help project is open.\r\nClose all projects except the one containing this document.");
        /// <summary>
        /// The Mask variants of the two messages above. {0} names the list that cannot be filled
        /// exactly.
        /// </summary>
        internal static readonly String DocToHelpNotFoundMask      = C1Localizer.GetD2HString("To use the exact list of {0}, open the Doc-To-Help project containing this document, then close and reopen this dialog.");
        internal static readonly String DocToHelpTooManyOpenMask   = C1Localizer.GetD2HString("The exact list of {0} is not available because more than one Doc-To-Help project is open.\r\nClose all projects except the one containing this document, then close and reopen this dialog.");
        /// <summary>
        /// A doubled CR-LF makes each blank line between paragraphs.
        /// </summary>
        internal static readonly String ShowHiddenItems           = C1Localizer.GetD2HString("The hot spot you are creating has an invisible style because it is not meant to appear in help targets.\r\nBy default, the editor does not display invisible styles.\r\nYou can use this dialog or the Show Hidden Hot Spots dialog to see them.\r\n\r\nDo you want to make all hidden hot spots visible?");
        internal static readonly String ApplyVisibility           = C1Localizer.GetD2HString("These settings will have effect only until you close this document, because 'Automatically update document styles' is checked in Tools|Templates and Add-ins. \r\n\r\nIf you want these settings to have permanent effect in this document (and all other documents with the same template), you can check 'Apply to all documents with this template' in this dialog to store the settings in the template.");
        internal static readonly String ItemsEqualsText           = C1Localizer.GetD2HString("This value is identical to the hot spot Text.\r\nDo you want it to be always the same as the hot spot text if you change the text later?");
        internal static readonly String ErrorRunDocToHelp         = C1Localizer.GetD2HString("Cannot start Doc-To-Help.");
        internal static readonly String OnlyChildKeywordInLink    = C1Localizer.GetD2HString("If a parent keyword is unchecked, only its child keywords are used for the link.");
        /// <summary>
        /// A caption rather than a message: in Windows Forms the '&amp;' marks the next letter as
        /// the access key and is not displayed.
        /// </summary>
        internal static readonly String ApplyToCSS                = C1Localizer.GetD2HString("Apply to all documents with this &style sheet");
        /// <summary>
        /// These two say the link is ignored instead of asking, so they fit a notice rather than a
        /// prompt.
        /// </summary>
        internal static readonly String IsNotSourceDocument       = C1Localizer.GetD2HString("Document '{0}' does not belong to the project. Link is ignored.");
        internal static readonly String MissingTagForXMLBookmark  = C1Localizer.GetD2HString("In links to XML documents, bookmark can be used only if you specify a topic link tag. Link is ignored.");
        internal static readonly String EditNonAuthorItem = C1Localizer.GetD2HString("This project item already existed in the latest version that you retrieved from the repository. It cannot be changed unless you check out the project and obtain the exclusive right to modify it without restrictions.");
        /// <summary>
        /// ErrorConditionVariable ends with ': ', so the condition error details are appended after
        /// formatting.
        /// </summary>
        internal static readonly String ErrorProcessVariable = C1Localizer.GetD2HString("Variable '{0}' does not exist in the project.");
        internal static readonly String ErrorConditionVariable = C1Localizer.GetD2HString("Invalid Condition format in variable '{0}': ");
    }
}
