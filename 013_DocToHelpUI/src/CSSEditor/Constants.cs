/*
 * Holds the fixed strings and numbers that the CSS style editor and its preview code share. These
 * include user-facing prompts and error texts, format strings with numbered placeholders, HTML
 * fragments for previews and comparison tables, and the display labels for property values and
 * heading tags. The const members are compiled into each caller, while the static readonly ones
 * are read at run time. The readonly fields are set in declaration order, which matters for the
 * caption format that is built from another field.
 */
using System;
using System.Linq;

namespace CSSEditor
{
    static class Constants
    {
        /// <summary>
        /// Navigating to this address gives the preview browser an empty document.
        /// RuleStylePreviewGenerator.NavigateBlank passes it through Navigate, which parses it with
        /// Uri first.
        /// </summary>
        public const string AboutBlank = "about:blank";
        /// <summary>
        /// The same text is written as a literal in RuleStylePreviewGenerator.UpdateHtmlElement for
        /// single-line previews, so editing this constant alone does not change that preview. None
        /// of these three properties is in the single-line copy list, so a previewed style cannot
        /// override them.
        /// </summary>
        public const string AdditionalSingleLineStylePreviewProperties = "white-space: nowrap; width: 100%; vertical-align:middle;";

        /// <summary>
        /// A string format of a default HTML template.
        /// Content{0} -- a CSS document URL.
        /// </summary>
        public const string HtmlTemplate = "<html>"
                                           + "<head>"
                                               + "<link href=\"{0}\" rel=\"stylesheet\" type=\"text/css\" />"
                                           + "</head>"
                                           + "<body>"
                                           + "</body>"
                                           + "</html>";

        /// <summary>
        /// If this is passed as the repetition count together with StylePreviewParagraphText (45
        /// characters including its trailing space), CreateHtmlElement builds a 270-character
        /// sample (45 × 6) for each full-text block.
        /// </summary>
        public const int PreviewedParagraphTextTimes = 6;

        /// <summary>
        /// As a const, this text is copied into each caller at compile time, unlike the static
        /// readonly messages below, which are read at run time.
        /// </summary>
        public const string InvalidStyleType = "Abnormal situation: Invalid 'StyleType'.";

        /// <summary>
        /// Format with four slots: {0} to {2} fill the three header cells on a gray row, and {3}
        /// takes the body rows already joined, such as filled StyleComparisonRow strings. Both
        /// templates have exactly three cells per row, so a column added to one must also be added
        /// to the other.
        /// </summary>
        public const string StyleComparisonTable = "<table cellpadding='2' cellspacing='2'>"
                                                      + "<tr bgcolor='Gainsboro'><td style=\"text-align: center;\"><strong>{0}</strong></td><td align='center'><strong>{1}</strong></td><td align='center'><strong>{2}</strong></td></tr>"
                                                      + "{3}"
                                                      + "</table>";
        /// <summary>
        /// {0} is left-aligned, while {1} and {2} take the table's default alignment.
        /// </summary>
        public const string StyleComparisonRow = "<tr bgcolor='WhiteSmoke'><td align='left'>{0}</td> <td>{1}</td><td>{2}</td></tr>";

        /// <summary>
        /// This key is kept apart from TagsNodeTitle even though both read Tags, so either can
        /// change without the other.
        /// </summary>
        public static readonly string TagsNodeKey = "Tags";

        public static readonly string ClearFormattingNodeKey = "RemoveFormatting";

        /// <summary>
        /// Lines are split with bare \n, and \n\n leaves a blank line before the closing question.
        /// </summary>
        public static readonly string ApplicationOfStyleFormattingMessage = "This formatting constitutes a new style." + "\n" + "Before applying it to the text, you need to give that style a name to be added to the style sheet" + "\n\n" + "Do you want to proceed?";
        public static readonly string StyleSheetNotSelectedMessage = "Style sheet is not specified. Please, select a style sheet to add this style to.";
        public static readonly string StyleSheetAlreadyExistsMessage = "This style sheet file already exists. Please, specify a different file name or select 'Existing style sheet'.";
        public static readonly string StyleSheetAlreadyExistsInDocumentMessage = "This style sheet is already referenced in the document in a <link> element.";
        public static readonly string StyleSheetDoesNotExistMessage = "The style sheet cannot be added to the document. The style sheet file does not exist.";
        public static readonly string CannotSaveStyleSheetMessage = "Cannot save the new style sheet file. Check the correctness of the file name and path and your file access rights.";

        /// <summary>
        /// Takes one argument, the style name in {0}; the tag version on the next line works the
        /// same way.
        /// </summary>
        public static readonly string ConfirmationStyleDeletionMessageFormat = "Are you sure you want to delete the style '{0}'?";
        public static readonly string ConfirmationTagDeletionMessageFormat = "Are you sure you want to delete the tag '{0}'?";
        public static readonly string ConfirmationStyleChildsDeletionMessage = "This style has derived (inherited) styles (for which it is the base style). If you delete this style, all its derived styles will be deleted too. Are you sure you want to delete this style with ALL its derived styles?";
        /// <summary>
        /// Needs three format arguments: {0} is the style, {1} is the sheet being edited and {2} is
        /// the base sheet. {1} appears twice, so one argument fills both places. Unlike its
        /// neighbours, this message breaks lines with \r\n.
        /// </summary>
        public static readonly string ConfirmationDerivedStyleDeletionMessage = "Deleting the style '{0}' from the style sheet '{1}' will not remove it from this list, because it is also defined in the base style sheet '{2}'." + "\r\n" + "Are you sure you want to delete the style from '{1}'?";
        public static readonly string ConfirmationStyleSheetDeletionMessageFormat = "Are you sure you want to delete the style sheet '{0}' from the document?" + "\n\n" + "When you delete a style sheet from a document, it only removes the <link> element pointing to it. The style sheet file itself will not be deleted.";

        public static readonly string StyleAlreadyExistsMessage = "A style with this name already exists. Please specify a different name.";
        public static readonly string TagAlreadyExistsMessage = "A tag with this name already exists.";
        public static readonly string StyleHasReservedNameMessage = "This style name is reserved. Please specify a different name.";
        public static readonly string StyleInvalidNameMessage = "Style names must start with a letter and must not contain spaces and punctuation.";

        public static readonly string StyleEditorFormCaption = "Style Formatting";
        /// <summary>
        /// This caption is built when the class is first used. Static readonly fields are
        /// initialized in text order, so StyleEditorFormCaption must stay declared above this line.
        /// Otherwise it would still be null here, and the result would be just " - '{0}'" without
        /// the prefix.
        /// </summary>
        public static readonly string StyleEditorFormCaptionFormat = StyleEditorFormCaption + " - '{0}'";
        public static readonly string TagEditorFormCaptionFormat = "Tag Formatting - '{0}'";

        public static readonly string StyleNotSavedMessage = "You have unsaved changes in the style currently being edited. Do you want to save the changes before leaving this style?" + "\n\n" + "Press 'Yes' to save changes, 'No' to discard them, or 'Cancel' to continue editing the current style.";

        /// <summary>
        /// The trailing space keeps words apart when CreateHtmlElement repeats the sentence back to
        /// back.
        /// </summary>
        public static readonly string StylePreviewParagraphText = "The quick brown fox jumps over the lazy dog. ";
        /// <summary>
        /// Each letter appears in upper and lower case, 52 characters in all.
        /// </summary>
        public static readonly string StylePreviewText = "AaBbCcDdEeFfGgHhIiJjKkLlMmNnOoPpQqRrSsTtUuVvWwXxYyZz";

        public static readonly string StylePropertyInherited = "Inherited (You can override inherited value by changing the value here)";
        public static readonly string StylePropertyOverridden = "Overridden (Click to inherit from base class)";
        public static readonly string StylePropertySpecified = "Specified (Click to set default value)";

        /// <summary>
        /// These are display labels written in title case and in words such as No repeat. They
        /// differ from CSS keywords such as no-repeat, so they cannot be written into a style sheet
        /// as they are.
        /// </summary>
        public static readonly string StylePropertyStandartItemAbsolute = "Absolute";
        public static readonly string StylePropertyStandartItemAuto = "Auto";
        public static readonly string StylePropertyStandartItemBottom = "Bottom";
        public static readonly string StylePropertyStandartItemCapitalize = "Capitalize";
        public static readonly string StylePropertyStandartItemCenter = "Center";
        public static readonly string StylePropertyStandartItemDashed = "Dashed";
        public static readonly string StylePropertyStandartItemDotted = "Dotted";
        public static readonly string StylePropertyStandartItemDouble = "Double";
        public static readonly string StylePropertyStandartItemFixed = "Fixed";
        public static readonly string StylePropertyStandartItemGroove = "Groove";
        public static readonly string StylePropertyStandartItemHidden = "Hidden";
        public static readonly string StylePropertyStandartItemHorizontally = "Horizontally";
        public static readonly string StylePropertyStandartItemHorizontallyAndVertically = "Horizontally and vertically";
        public static readonly string StylePropertyStandartItemInset = "Inset";
        public static readonly string StylePropertyStandartItemJustify = "Justify";
        public static readonly string StylePropertyStandartItemLeft = "Left";
        public static readonly string StylePropertyStandartItemLowercase = "Lowercase";
        public static readonly string StylePropertyStandartItemMedium = "Medium";
        public static readonly string StylePropertyStandartItemNone = "None";
        public static readonly string StylePropertyStandartItemNoRepeat = "No repeat";
        public static readonly string StylePropertyStandartItemNormal = "Normal";
        public static readonly string StylePropertyStandartItemOutset = "Outset";
        public static readonly string StylePropertyStandartItemRelative = "Relative";
        public static readonly string StylePropertyStandartItemRidge = "Ridge";
        public static readonly string StylePropertyStandartItemRight = "Right";
        public static readonly string StylePropertyStandartItemSolid = "Solid";
        public static readonly string StylePropertyStandartItemStatic = "Static";
        public static readonly string StylePropertyStandartItemThick = "Thick";
        public static readonly string StylePropertyStandartItemThin = "Thin";
        public static readonly string StylePropertyStandartItemTop = "Top";
        public static readonly string StylePropertyStandartItemUppercase = "Uppercase";
        public static readonly string StylePropertyStandartItemVertically = "Vertically";
        public static readonly string StylePropertyStandartItemCollapse = "Collapse";
        public static readonly string StylePropertyStandartItemSeparate = "Separate";

        /// <summary>
        /// In the list-marker labels, the bullet shapes keep lower-case CSS spelling, while the
        /// numbering kinds show a sample sequence instead of keywords such as lower-roman.
        /// </summary>
        public static readonly string StylePropertyStandartItemDisc = "disc";
        public static readonly string StylePropertyStandartItemCircle = "circle";
        public static readonly string StylePropertyStandartItemSquare = "square";
        public static readonly string StylePropertyStandartItemDecimal = "1, 2, 3, ...";
        public static readonly string StylePropertyStandartItemLowerRoman = "i, ii, iii, ...";
        public static readonly string StylePropertyStandartItemUpperRoman = "I, II, III, ...";
        public static readonly string StylePropertyStandartItemLowerAlpha = "a, b, c, ...";
        public static readonly string StylePropertyStandartItemUpperAlpha = "A, B, C, ...";

        public static readonly string StyleRemoveErrorMessage = "Error removing style.";

        public static readonly string StyleSheetRemoveErrorMessage = "Error removing style sheet.";

        /// <summary>
        /// {0} is the tag name.
        /// </summary>
        public static readonly string InvalidForAdHocModeParagraphStyleNameFormattedMessage = "Only tag '{0}' is specified, without a style name. Style name cannot be left empty.";
        public static readonly string StyleNameCanNotBeEmptyMessage = "Style name cannot be empty.";
        public static readonly string StyleCanNotBeDeletedFormat = "The style '{0}' cannot be deleted.";

        public static readonly string ThereAreSomeNotAllowedPropertiesSpecifiedMessage = "Some properties are specified that are not allowed for this type of style. All such property values must be cleared to save the style in the style sheet. Do you want to clear all such property values?";
        public static readonly string ThisPropertyValueIsNotAllowedForCurrentStyleType = "This property value is not allowed for this type of style.";

        /// <summary>
        /// Both read (none) but are separate fields, so the placeholder for style sheets and the
        /// one for base styles can change independently.
        /// </summary>
        public static readonly string NoStyleSheet = "(none)";
        public static readonly string NoBaseStyle = "(none)";

        public static readonly string DirectoryDoesNotExist = "Directory does not exist.";

        public static readonly string TagsNodeTitle = "Tags";

        /// <summary>
        /// Maps HTML tag names, used here as the field names, to the titles shown for them: h1 to
        /// h6 become Heading1 to Heading6, p becomes Normal and pre becomes Preformatted.
        /// </summary>
        internal static class TagsTitle
        {
            public static readonly string h1 = "Heading1";
            public static readonly string h2 = "Heading2";
            public static readonly string h3 = "Heading3";
            public static readonly string h4 = "Heading4";
            public static readonly string h5 = "Heading5";
            public static readonly string h6 = "Heading6";
            public static readonly string p = "Normal";
            public static readonly string pre = "Preformatted";
        }
    }
}
