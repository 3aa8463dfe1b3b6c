/*
 * Holds the main window's user-facing text as static strings, each passed through
 * C1Localizer.GetString so that the English literal is the lookup key and the localized result is
 * stored. Each value is computed once, when the class's static fields are initialized, and stays
 * fixed afterward. The file-state strings cover the combinations of local modification, repository
 * modification and check-out owner. Those containing {0} and {1} are format templates that need
 * two arguments supplied through string.Format before display.
 */
using C1.Util.Localization;

namespace C1.D2H.Gui.MainGUI
{
    internal class Const
    {
        /// <summary>
        /// Caption for message boxes. Unlike the other members it is not readonly, so code
        /// elsewhere can assign a different caption at run time.
        /// </summary>
        internal static string MessageBoxCaption = C1Localizer.GetString("VelteNor Doc-To-Help");

        /// <summary>
        /// The compiler joins the adjacent literals into one constant, so the whole paragraph,
        /// including the \r\n\r\n break before the question, is the single key passed to the
        /// localizer. Editing any piece changes the key that translations must match.
        /// </summary>
        internal static readonly string DisableMultiAuthorControl = C1Localizer.GetString("Disabling team authoring control is not recommended if you plan to continue working " +
                                                                                           "on this project in team environment. When you enable team authoring control later, " +
                                                                                           "your changes made without team authoring control will be lost.\r\n\r\n" +
                                                                                           "Are you sure you want to disable team authoring control?");

        internal static readonly string EnableMultiAuthorControl = C1Localizer.GetString("Enabling team authoring control will restore the project to the state it was " +
                                                                                          "when you disabled team authoring control. If you made changes to the " +
                                                                                          "project after that, they will be discarded.\r\n\r\n" +
                                                                                          "Are you sure you want to proceed?");

        /// <summary>
        /// Template with one placeholder, {0}, for the extra detail. It separates the parts with
        /// \n\n rather than the \r\n pairs used by the confirmation texts above.
        /// </summary>
        internal static readonly string CannotRefreshDocumentsTree = C1Localizer.GetString("Cannot refresh document tree." +
                                                                                           "\n\nAdditional information: {0}");

        /// <summary>
        /// In this and the other check-out variants, the quoted {0} and {1} sit before and after
        /// the word "on". Callers must pass both values in that order, or string.Format throws for
        /// the missing index.
        /// </summary>
        internal static readonly string FileStateDisabledAndCheckOutedByAnotherUser = C1Localizer.GetString("Disabled, checked out by \"{0}\" on \"{1}\"");
        internal static readonly string FileStateDisabled = C1Localizer.GetString("Disabled");
        internal static readonly string FileStateUnknown = C1Localizer.GetString("Unknown");
        internal static readonly string FileStateAdded = C1Localizer.GetString("New document, not in repository");
        internal static readonly string FileStateLocalModifiedAndCheckOutedByCurrentUser = C1Localizer.GetString("Checked out by me, modified");
        internal static readonly string FileStateLocalModifiedAndCheckOutedByAnotherUser = C1Localizer.GetString("Modified by me, checked out by \"{0}\" on \"{1}\"");
        internal static readonly string FileStateLocalModified = C1Localizer.GetString("Modified by me");
        internal static readonly string FileStateServerModifiedAndCheckOutedByCurrentUser = C1Localizer.GetString("Modified in repository, checked out by me");
        internal static readonly string FileStateServerModifiedAndCheckOutedByAnotherUser = C1Localizer.GetString("Modified in repository, checked out by \"{0}\" on \"{1}\"");
        internal static readonly string FileStateServerModified = C1Localizer.GetString("Modified in repository");
        internal static readonly string FileStateNotModified = C1Localizer.GetString("Unmodified");
        internal static readonly string FileStateCheckOutedByCurrentUser = C1Localizer.GetString("Checked out by me");
        internal static readonly string FileStatedCheckOutedByAnotherUser = C1Localizer.GetString("Checked out by \"{0}\" on \"{1}\"");
        internal static readonly string FileStateBothModifiedAndCheckOutedByAnotherUser = C1Localizer.GetString("Modified by me, modified in repository, checked out by \"{0}\" on \"{1}\"");
        internal static readonly string FileStateBothModified = C1Localizer.GetString("Modified by me, modified in repository");

        /// <summary>
        /// Both values come from the same source text, so they share one localization key.
        /// </summary>
        internal static readonly string UnknownUserName = C1Localizer.GetString("unknown");
        internal static readonly string UnknownComputerName = C1Localizer.GetString("unknown");

        internal static readonly string ModifyVariable = C1Localizer.GetString("Modify Variable");
        /// <summary>
        /// Confirmation texts for removing a plain variable or a document of rich content variable
        /// definitions. They have no placeholders, so they can be shown as returned.
        /// </summary>
        internal static readonly string RemoveVariableRequest = C1Localizer.GetString("Are you sure you want to remove the selected variable from the project?");
        internal static readonly string RemoveRichVariableRequest = C1Localizer.GetString("Are you sure you want to remove the selected document containing rich content variable definitions from the project?");
        internal static readonly string EmptyVariableNameError = C1Localizer.GetString("Variable name cannot be empty");
        internal static readonly string EmptyVariableTextError = C1Localizer.GetString("Variable text cannot be empty");

        internal static readonly string HTML = C1Localizer.GetString("HTML");
        internal static readonly string Word = C1Localizer.GetString("Word");

        internal static readonly string AddSecondaryCaption = C1Localizer.GetString("Add Text with Condition to the Current Variable");

        internal static readonly string MultiuserActionRequiersCheckOut = C1Localizer.GetString("This action is not allowed unless you check out the project " +
                                                                                                "and obtain the exclusive right to modify it without restrictions.");
    }
}
