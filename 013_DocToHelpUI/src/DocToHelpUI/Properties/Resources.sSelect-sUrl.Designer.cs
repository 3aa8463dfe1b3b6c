namespace DocToHelpUI.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Select File.
        /// </summary>
        internal static string sSelectFile {
            get {
                return ResourceManager.GetString("sSelectFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Image File.
        /// </summary>
        internal static string sSelectImageFile {
            get {
                return ResourceManager.GetString("sSelectImageFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select folder containing help project.
        /// </summary>
        internal static string sSelectImportFolderDesc {
            get {
                return ResourceManager.GetString("sSelectImportFolderDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select initial document type.
        /// </summary>
        internal static string sSelectInitialDocType {
            get {
                return ResourceManager.GetString("sSelectInitialDocType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selection in Document.
        /// </summary>
        internal static string sSelectionInDocument {
            get {
                return ResourceManager.GetString("sSelectionInDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the language used in your HTML Help projects.
        /// </summary>
        internal static string sSelectLanguageDesc {
            get {
                return ResourceManager.GetString("sSelectLanguageDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You do not have the rights to refer documents outside the project directory.
        /// </summary>
        internal static string sSelectOutsideDirectory {
            get {
                return ResourceManager.GetString("sSelectOutsideDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Save as XHTML Document.
        /// </summary>
        internal static string sSelectSaveAsXHTMLDocument {
            get {
                return ResourceManager.GetString("sSelectSaveAsXHTMLDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server Project.
        /// </summary>
        internal static string sServerProject {
            get {
                return ResourceManager.GetString("sServerProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Share....
        /// </summary>
        internal static string sShare {
            get {
                return ResourceManager.GetString("sShare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Layout Columns.
        /// </summary>
        internal static string sShowColumns {
            get {
                return ResourceManager.GetString("sShowColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Deleted Topics.
        /// </summary>
        internal static string sShowDeletedTopics {
            get {
                return ResourceManager.GetString("sShowDeletedTopics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View help file in Dynamic Help window.
        /// </summary>
        internal static string sShowDynamicHelp {
            get {
                return ResourceManager.GetString("sShowDynamicHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Filter Row.
        /// </summary>
        internal static string sShowFilterRow {
            get {
                return ResourceManager.GetString("sShowFilterRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Glyphs.
        /// </summary>
        internal static string sShowGlyphs {
            get {
                return ResourceManager.GetString("sShowGlyphs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click to see results on running Target Query.
        /// </summary>
        internal static string sShowTargetQuery {
            get {
                return ResourceManager.GetString("sShowTargetQuery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Siblings of Selected Document.
        /// </summary>
        internal static string sSiblingsOfSelectedDocument {
            get {
                return ResourceManager.GetString("sSiblingsOfSelectedDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 8x11 (Side Head).
        /// </summary>
        internal static string sSideHead8x11 {
            get {
                return ResourceManager.GetString("sSideHead8x11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A4 (Side Head).
        /// </summary>
        internal static string sSideHeadA4 {
            get {
                return ResourceManager.GetString("sSideHeadA4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Single Topic.
        /// </summary>
        internal static string sSingleTopic {
            get {
                return ResourceManager.GetString("sSingleTopic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected Document.
        /// </summary>
        internal static string sSingleTopicInDocument {
            get {
                return ResourceManager.GetString("sSingleTopicInDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        internal static string sSize {
            get {
                return ResourceManager.GetString("sSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Small 1.7x2.2 (Crop Marked).
        /// </summary>
        internal static string sSmall17x22CropMarked {
            get {
                return ResourceManager.GetString("sSmall17x22CropMarked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Small 7x9 (Crop Marked).
        /// </summary>
        internal static string sSmall7x9CropMarked {
            get {
                return ResourceManager.GetString("sSmall7x9CropMarked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to \nAny changes will not be saved if a document is closed.\nDo you want to close all documents anyway?.
        /// </summary>
        internal static string sSomeDocumentsWillBeClosed {
            get {
                return ResourceManager.GetString("sSomeDocumentsWillBeClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort.
        /// </summary>
        internal static string sSort {
            get {
                return ResourceManager.GetString("sSort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort By.
        /// </summary>
        internal static string sSortBy {
            get {
                return ResourceManager.GetString("sSortBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort Topics.
        /// </summary>
        internal static string sSortTopics {
            get {
                return ResourceManager.GetString("sSortTopics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source.
        /// </summary>
        internal static string sSource {
            get {
                return ResourceManager.GetString("sSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source CSS.
        /// </summary>
        internal static string sSourceCSS {
            get {
                return ResourceManager.GetString("sSourceCSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source CSS can derive from Source CSS or None only.
        /// </summary>
        internal static string sSourceCSSCanDeriveOnlyFromSourceCSS {
            get {
                return ResourceManager.GetString("sSourceCSSCanDeriveOnlyFromSourceCSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source CSS Files.
        /// </summary>
        internal static string sSourceGroupCaption {
            get {
                return ResourceManager.GetString("sSourceGroupCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Template.
        /// </summary>
        internal static string sSourceTemplate {
            get {
                return ResourceManager.GetString("sSourceTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specify the full path.
        /// </summary>
        internal static string sSpecifyFullPath {
            get {
                return ResourceManager.GetString("sSpecifyFullPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add to &amp;Dictionary.
        /// </summary>
        internal static string sSpellingAddToDictionary {
            get {
                return ResourceManager.GetString("sSpellingAddToDictionary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spelling.
        /// </summary>
        internal static string sSpellingCaption {
            get {
                return ResourceManager.GetString("sSpellingCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spelling check complete.
        /// </summary>
        internal static string sSpellingCheckComplete {
            get {
                return ResourceManager.GetString("sSpellingCheckComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dictionary ({0}) not found.
        /// </summary>
        internal static string sSpellingDictionaryNotFound {
            get {
                return ResourceManager.GetString("sSpellingDictionaryNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Ignore.
        /// </summary>
        internal static string sSpellingIgnore {
            get {
                return ResourceManager.GetString("sSpellingIgnore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ignore A&amp;ll.
        /// </summary>
        internal static string sSpellingIgnoreAll {
            get {
                return ResourceManager.GetString("sSpellingIgnoreAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No suggestions.
        /// </summary>
        internal static string sSpellingNoSuggestions {
            get {
                return ResourceManager.GetString("sSpellingNoSuggestions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suggestions :.
        /// </summary>
        internal static string sSpellingSuggestionsCaption {
            get {
                return ResourceManager.GetString("sSpellingSuggestionsCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Split Cells....
        /// </summary>
        internal static string sSplitCells {
            get {
                return ResourceManager.GetString("sSplitCells", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard (Recommended).
        /// </summary>
        internal static string sStandardTemplateDesc {
            get {
                return ResourceManager.GetString("sStandardTemplateDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Page.
        /// </summary>
        internal static string sStartPage {
            get {
                return ResourceManager.GetString("sStartPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Page File.
        /// </summary>
        internal static string sStartPageFile {
            get {
                return ResourceManager.GetString("sStartPageFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        internal static string sStatus {
            get {
                return ResourceManager.GetString("sStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop Build.
        /// </summary>
        internal static string sStopBuild {
            get {
                return ResourceManager.GetString("sStopBuild", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Structure.
        /// </summary>
        internal static string sStructure {
            get {
                return ResourceManager.GetString("sStructure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style.
        /// </summary>
        internal static string sStyle {
            get {
                return ResourceManager.GetString("sStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style cannot be added since CSS {0} is read-only.
        /// </summary>
        internal static string sStyleCanNotBeAddedToReadOnlyCSS {
            get {
                return ResourceManager.GetString("sStyleCanNotBeAddedToReadOnlyCSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} can&apos;t be deleted from read-only CSS {1}.
        /// </summary>
        internal static string sStyleCanNotBeDeletedFromReadOnlyCSS {
            get {
                return ResourceManager.GetString("sStyleCanNotBeDeletedFromReadOnlyCSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} can&apos;t be deleted from the read-only CSS {1}.
        /// </summary>
        internal static string sStyleCanNotBeDeletedFromTheReadOnlyCSS {
            get {
                return ResourceManager.GetString("sStyleCanNotBeDeletedFromTheReadOnlyCSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style &apos;{0}&apos; can not derive from &apos;{1}&apos;.
        /// </summary>
        internal static string sStyleCanNotDerive {
            get {
                return ResourceManager.GetString("sStyleCanNotDerive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style.
        /// </summary>
        internal static string sStyleColumnCaption {
            get {
                return ResourceManager.GetString("sStyleColumnCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style html name must be unique.
        /// </summary>
        internal static string sStyleHtmlNameMustBeUnique {
            get {
                return ResourceManager.GetString("sStyleHtmlNameMustBeUnique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style {0} is hidden in the gallery.
        /// </summary>
        internal static string sStyleIsHidden {
            get {
                return ResourceManager.GetString("sStyleIsHidden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To use a template to format your help output, copy the template into your project directory.
        ///Only default templates appear in the dropdown list..
        /// </summary>
        internal static string sStyleMatches {
            get {
                return ResourceManager.GetString("sStyleMatches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style name must be unique.
        /// </summary>
        internal static string sStyleNameMustBeUnique {
            get {
                return ResourceManager.GetString("sStyleNameMustBeUnique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style sheet with the same path is already in the project.
        /// </summary>
        internal static string sStyleSheetAlreadyInProject {
            get {
                return ResourceManager.GetString("sStyleSheetAlreadyInProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sub-Topc Relations turned off by Topic Style in the topic&apos;s element.
        /// </summary>
        internal static string sSubtopicRelationsDisabledByTopicStyle {
            get {
                return ResourceManager.GetString("sSubtopicRelationsDisabledByTopicStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sub-Topc Relations turned off by selected Topic Type.
        /// </summary>
        internal static string sSubtopicRelationsDisabledByTopicType {
            get {
                return ResourceManager.GetString("sSubtopicRelationsDisabledByTopicType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sub-Topc Relations turned off by user.
        /// </summary>
        internal static string sSubtopicRelationsDisabledByUser {
            get {
                return ResourceManager.GetString("sSubtopicRelationsDisabledByUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subtopics.
        /// </summary>
        internal static string sSubtopics {
            get {
                return ResourceManager.GetString("sSubtopics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table Properties.
        /// </summary>
        internal static string sTableProperties {
            get {
                return ResourceManager.GetString("sTableProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} can&apos;t be deleted from read-only CSS {1}.
        /// </summary>
        internal static string sTagCanNotBeDeletedFromReadOnlyCSS {
            get {
                return ResourceManager.GetString("sTagCanNotBeDeletedFromReadOnlyCSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} can&apos;t be deleted from the read-only CSS {1}.
        /// </summary>
        internal static string sTagCanNotBeDeletedFromTheReadOnlyCSS {
            get {
                return ResourceManager.GetString("sTagCanNotBeDeletedFromTheReadOnlyCSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties....
        /// </summary>
        internal static string sTagNavigationBarMenuD2HMLProperties {
            get {
                return ResourceManager.GetString("sTagNavigationBarMenuD2HMLProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tag Properties.
        /// </summary>
        internal static string sTagNavigationBarMenuTagProperties {
            get {
                return ResourceManager.GetString("sTagNavigationBarMenuTagProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Tag....
        /// </summary>
        internal static string sTagNavigationBarMenuTagRemove {
            get {
                return ResourceManager.GetString("sTagNavigationBarMenuTagRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Tag Content.
        /// </summary>
        internal static string sTagNavigationBarMenuTagSelect {
            get {
                return ResourceManager.GetString("sTagNavigationBarMenuTagSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target CSS.
        /// </summary>
        internal static string sTargetCSS {
            get {
                return ResourceManager.GetString("sTargetCSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target does not exist..
        /// </summary>
        internal static string sTargetDoesntExist {
            get {
                return ResourceManager.GetString("sTargetDoesntExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target CSS Files.
        /// </summary>
        internal static string sTargetGroupCaption {
            get {
                return ResourceManager.GetString("sTargetGroupCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target caption must be unique.
        /// </summary>
        internal static string sTargetNameMustBeUnique {
            get {
                return ResourceManager.GetString("sTargetNameMustBeUnique", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Specific TOC.
        /// </summary>
        internal static string sTargetSpecificToc {
            get {
                return ResourceManager.GetString("sTargetSpecificToc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target Template.
        /// </summary>
        internal static string sTargetTemplate {
            get {
                return ResourceManager.GetString("sTargetTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StartPageIcon {
            get {
                object obj = ResourceManager.GetObject("StartPageIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {\rtf1\ansi\deff0{\fonttbl{\f0\fnil MS Sans Serif;}{\f1\fnil\fcharset0 Times New Roman Cyr;}{\f2\fswiss\fcharset0\fprq2 Arial;}}
        ///{\colortbl ;\red255\green255\blue255;\red0\green0\blue255;}
        ///{\*\generator Msftedit 5.41.21.2509;}\viewkind4\uc1\pard\cf2\f0\fs20 ResourceStartPage\par
        ///\f1\par
        ///\pard\par
        ///\pard\f2\lang1049\fs16 Welcome to D2H.\f1\par
        ///}
        ///.
        /// </summary>
        internal static string StartPageRtf {
            get {
                return ResourceManager.GetString("StartPageRtf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team.
        /// </summary>
        internal static string sTeam {
            get {
                return ResourceManager.GetString("sTeam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Workspace is broken. {0}.
        /// </summary>
        internal static string sTeamBroken {
            get {
                return ResourceManager.GetString("sTeamBroken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Team projects cannot be disabled when files are checked out.
        /// </summary>
        internal static string sTeamCannotDisable {
            get {
                return ResourceManager.GetString("sTeamCannotDisable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Stop Using Team Foundation Version Control....
        /// </summary>
        internal static string sTeamDisable {
            get {
                return ResourceManager.GetString("sTeamDisable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check out from source control.
        /// </summary>
        internal static string sTeamDocOutSource {
            get {
                return ResourceManager.GetString("sTeamDocOutSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Team.
        /// </summary>
        internal static string sTeamMenu {
            get {
                return ResourceManager.GetString("sTeamMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTML Help project (.hmxp).
        /// </summary>
        internal static string sTeamProjectFileTitle {
            get {
                return ResourceManager.GetString("sTeamProjectFileTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please select Team Foundation Server project folder.
        /// </summary>
        internal static string sTeamProjectFolderTitle {
            get {
                return ResourceManager.GetString("sTeamProjectFolderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not used.
        /// </summary>
        internal static string sTeamPropertyEmpty {
            get {
                return ResourceManager.GetString("sTeamPropertyEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop using team foundation with selected project.
        /// </summary>
        internal static string sTeamStatusTip {
            get {
                return ResourceManager.GetString("sTeamStatusTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changed templates cannot be upgraded since synchronization folder is not set in the HTML Help project..
        /// </summary>
        internal static string sTemplatesCannotBeUpgraded {
            get {
                return ResourceManager.GetString("sTemplatesCannotBeUpgraded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Templates upgrade error. {0}.
        /// </summary>
        internal static string sTemplatesUpgradeError {
            get {
                return ResourceManager.GetString("sTemplatesUpgradeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to First term here.
        /// </summary>
        internal static string sTerm1 {
            get {
                return ResourceManager.GetString("sTerm1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Second term here.
        /// </summary>
        internal static string sTerm2 {
            get {
                return ResourceManager.GetString("sTerm2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Term Definition.
        /// </summary>
        internal static string sTermDefinition {
            get {
                return ResourceManager.GetString("sTermDefinition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        internal static string sTextColumnCaption {
            get {
                return ResourceManager.GetString("sTextColumnCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Files (*.txt)*.txt|.
        /// </summary>
        internal static string sTextFilesFilter {
            get {
                return ResourceManager.GetString("sTextFilesFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Theme being edited.
        /// </summary>
        internal static string sThemeBeingEdited {
            get {
                return ResourceManager.GetString("sThemeBeingEdited", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Theme Editor.
        /// </summary>
        internal static string sThemeEditor {
            get {
                return ResourceManager.GetString("sThemeEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table of Contents.
        /// </summary>
        internal static string sTocCaptionCustom {
            get {
                return ResourceManager.GetString("sTocCaptionCustom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tools.
        /// </summary>
        internal static string sTools {
            get {
                return ResourceManager.GetString("sTools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tools &amp;Menu.
        /// </summary>
        internal static string sToolsMenu {
            get {
                return ResourceManager.GetString("sToolsMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StopAuto {
            get {
                object obj = ResourceManager.GetObject("StopAuto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Topic.
        /// </summary>
        internal static string sTopic {
            get {
                return ResourceManager.GetString("sTopic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Topic 1.
        /// </summary>
        internal static string sTopic1 {
            get {
                return ResourceManager.GetString("sTopic1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Topic Attributes.
        /// </summary>
        internal static string sTopicAttributes {
            get {
                return ResourceManager.GetString("sTopicAttributes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Topic.
        /// </summary>
        internal static string sTopicButtonLabel {
            get {
                return ResourceManager.GetString("sTopicButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ascii Name.
        /// </summary>
        internal static string sTopicColumnAsciiName {
            get {
                return ResourceManager.GetString("sTopicColumnAsciiName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Caption.
        /// </summary>
        internal static string sTopicColumnCaption {
            get {
                return ResourceManager.GetString("sTopicColumnCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Context ID.
        /// </summary>
        internal static string sTopicColumnContextID {
            get {
                return ResourceManager.GetString("sTopicColumnContextID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Context String.
        /// </summary>
        internal static string sTopicColumnContextString {
            get {
                return ResourceManager.GetString("sTopicColumnContextString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Style.
        /// </summary>
        internal static string sTopicColumnDocStyle {
            get {
                return ResourceManager.GetString("sTopicColumnDocStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document.
        /// </summary>
        internal static string sTopicColumnDocument {
            get {
                return ResourceManager.GetString("sTopicColumnDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Groups.
        /// </summary>
        internal static string sTopicColumnGroups {
            get {
                return ResourceManager.GetString("sTopicColumnGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keywords.
        /// </summary>
        internal static string sTopicColumnKeywords {
            get {
                return ResourceManager.GetString("sTopicColumnKeywords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link Tags.
        /// </summary>
        internal static string sTopicColumnLinkTags {
            get {
                return ResourceManager.GetString("sTopicColumnLinkTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order.
        /// </summary>
        internal static string sTopicColumnOrder {
            get {
                return ResourceManager.GetString("sTopicColumnOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        internal static string sTopicColumnTitle {
            get {
                return ResourceManager.GetString("sTopicColumnTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TOC.
        /// </summary>
        internal static string sTopicColumnTOC {
            get {
                return ResourceManager.GetString("sTopicColumnTOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        internal static string sTopicColumnType {
            get {
                return ResourceManager.GetString("sTopicColumnType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default values for selected topics.
        /// </summary>
        internal static string sTopicConditionDefaultValuesForSelectedTopics {
            get {
                return ResourceManager.GetString("sTopicConditionDefaultValuesForSelectedTopics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Condition.
        /// </summary>
        internal static string sTopicConditon {
            get {
                return ResourceManager.GetString("sTopicConditon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected topic will be indexed.
        /// </summary>
        internal static string sTopicIndexed {
            get {
                return ResourceManager.GetString("sTopicIndexed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Topic not found.
        /// </summary>
        internal static string sTopicNotFound {
            get {
                return ResourceManager.GetString("sTopicNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Platform.
        /// </summary>
        internal static string sTopicPlatforms {
            get {
                return ResourceManager.GetString("sTopicPlatforms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Related.
        /// </summary>
        internal static string sTopicRelated {
            get {
                return ResourceManager.GetString("sTopicRelated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unselected topic will not be indexed.
        /// </summary>
        internal static string sTopicSearchDisabled {
            get {
                return ResourceManager.GetString("sTopicSearchDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected topic will be indexed.
        /// </summary>
        internal static string sTopicSearchEnabled {
            get {
                return ResourceManager.GetString("sTopicSearchEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;b&gt;Topics&lt;/b&gt;.
        /// </summary>
        internal static string sTopicsGridPreviewFooter {
            get {
                return ResourceManager.GetString("sTopicsGridPreviewFooter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2H Topics Preview.
        /// </summary>
        internal static string sTopicsGridPreviewHeader {
            get {
                return ResourceManager.GetString("sTopicsGridPreviewHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indexed.
        /// </summary>
        internal static string sTopicsIndexed {
            get {
                return ResourceManager.GetString("sTopicsIndexed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Topics Page.
        /// </summary>
        internal static string sTopicsPage {
            get {
                return ResourceManager.GetString("sTopicsPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Related To.
        /// </summary>
        internal static string sTopicsRelated {
            get {
                return ResourceManager.GetString("sTopicsRelated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        internal static string sTopicText {
            get {
                return ResourceManager.GetString("sTopicText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Topic Type.
        /// </summary>
        internal static string sTopicTopicType {
            get {
                return ResourceManager.GetString("sTopicTopicType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default values for selected topics.
        /// </summary>
        internal static string sTopicTypeDefaultValuesForSelectedTopics {
            get {
                return ResourceManager.GetString("sTopicTypeDefaultValuesForSelectedTopics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Topic Types.
        /// </summary>
        internal static string sTopicTypes {
            get {
                return ResourceManager.GetString("sTopicTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply Formatting.
        /// </summary>
        internal static string sTransactionApplyFormatting {
            get {
                return ResourceManager.GetString("sTransactionApplyFormatting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change {0}.
        /// </summary>
        internal static string sTransactionChangeItem {
            get {
                return ResourceManager.GetString("sTransactionChangeItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear DTHML Hotspots.
        /// </summary>
        internal static string sTransactionClearDTHMLHotspots {
            get {
                return ResourceManager.GetString("sTransactionClearDTHMLHotspots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit DTHML Hotspot.
        /// </summary>
        internal static string sTransactionEditDTHMLHotspot {
            get {
                return ResourceManager.GetString("sTransactionEditDTHMLHotspot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New D2HML Hotspot.
        /// </summary>
        internal static string sTransactionNewD2HMLHotspot {
            get {
                return ResourceManager.GetString("sTransactionNewD2HMLHotspot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New {0}.
        /// </summary>
        internal static string sTransactionNewItem {
            get {
                return ResourceManager.GetString("sTransactionNewItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Deleted Bookmarks.
        /// </summary>
        internal static string sTransactionRemoveDeletedBookmarks {
            get {
                return ResourceManager.GetString("sTransactionRemoveDeletedBookmarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Formatting.
        /// </summary>
        internal static string sTransactionRemoveFormatting {
            get {
                return ResourceManager.GetString("sTransactionRemoveFormatting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove {0}.
        /// </summary>
        internal static string sTransactionRemoveItem {
            get {
                return ResourceManager.GetString("sTransactionRemoveItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Local Formatting.
        /// </summary>
        internal static string sTransactionRemoveLocalFormatting {
            get {
                return ResourceManager.GetString("sTransactionRemoveLocalFormatting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Strikethrough_16x16 {
            get {
                object obj = ResourceManager.GetObject("Strikethrough_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StyleCharacter {
            get {
                object obj = ResourceManager.GetObject("StyleCharacter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stylecharacterblack_6x8 {
            get {
                object obj = ResourceManager.GetObject("stylecharacterblack_6x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stylecharacterblue_6x8 {
            get {
                object obj = ResourceManager.GetObject("stylecharacterblue_6x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stylecharacteroverriden_16x16 {
            get {
                object obj = ResourceManager.GetObject("stylecharacteroverriden_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stylecharactersilver_6x8 {
            get {
                object obj = ResourceManager.GetObject("stylecharactersilver_6x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stylelist_16x16 {
            get {
                object obj = ResourceManager.GetObject("stylelist_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stylelistblack_6x8 {
            get {
                object obj = ResourceManager.GetObject("stylelistblack_6x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stylelistblue_6x8 {
            get {
                object obj = ResourceManager.GetObject("stylelistblue_6x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stylelistoverriden_16x16 {
            get {
                object obj = ResourceManager.GetObject("stylelistoverriden_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stylelistsilver_6x8 {
            get {
                object obj = ResourceManager.GetObject("stylelistsilver_6x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StyleParagraph {
            get {
                object obj = ResourceManager.GetObject("StyleParagraph", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap styleparagraphblack_6x8 {
            get {
                object obj = ResourceManager.GetObject("styleparagraphblack_6x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap styleparagraphblue_6x8 {
            get {
                object obj = ResourceManager.GetObject("styleparagraphblue_6x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap styleparagraphoverriden_16x16 {
            get {
                object obj = ResourceManager.GetObject("styleparagraphoverriden_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap styleparagraphsilver_6x8 {
            get {
                object obj = ResourceManager.GetObject("styleparagraphsilver_6x8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StylePropertyInherited {
            get {
                object obj = ResourceManager.GetObject("StylePropertyInherited", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StylePropertyOverridden {
            get {
                object obj = ResourceManager.GetObject("StylePropertyOverridden", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StylePropertySpecified {
            get {
                object obj = ResourceManager.GetObject("StylePropertySpecified", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap styles_16x16 {
            get {
                object obj = ResourceManager.GetObject("styles_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap styles_32x32 {
            get {
                object obj = ResourceManager.GetObject("styles_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap styles_group_16x16 {
            get {
                object obj = ResourceManager.GetObject("styles_group_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap stylesheet_120x149 {
            get {
                object obj = ResourceManager.GetObject("stylesheet_120x149", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap styletable_16x16 {
            get {
                object obj = ResourceManager.GetObject("styletable_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap styletableblack_7x7 {
            get {
                object obj = ResourceManager.GetObject("styletableblack_7x7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap styletableblue_7x7 {
            get {
                object obj = ResourceManager.GetObject("styletableblue_7x7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap styletableoverriden_16x16 {
            get {
                object obj = ResourceManager.GetObject("styletableoverriden_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap styletablesilver_7x7 {
            get {
                object obj = ResourceManager.GetObject("styletablesilver_7x7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap StyleTopicType {
            get {
                object obj = ResourceManager.GetObject("StyleTopicType", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap subscript_16x16 {
            get {
                object obj = ResourceManager.GetObject("subscript_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap subtopicrelations_16x16 {
            get {
                object obj = ResourceManager.GetObject("subtopicrelations_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        internal static string sUndefined {
            get {
                return ResourceManager.GetString("sUndefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Underline.
        /// </summary>
        internal static string sUnderline {
            get {
                return ResourceManager.GetString("sUnderline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undo.
        /// </summary>
        internal static string sUndo {
            get {
                return ResourceManager.GetString("sUndo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undo CheckDocOut.
        /// </summary>
        internal static string sUndoCheckDocOut {
            get {
                return ResourceManager.GetString("sUndoCheckDocOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select only one topic to make it editable.
        /// </summary>
        internal static string sUneditableForMultipleSelectionTopics {
            get {
                return ResourceManager.GetString("sUneditableForMultipleSelectionTopics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unhandled exception occurred. Try to upgrade to newer version..
        /// </summary>
        internal static string sUnhandledException {
            get {
                return ResourceManager.GetString("sUnhandledException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can only unindex single item.
        /// </summary>
        internal static string sUnindexSharedItem {
            get {
                return ResourceManager.GetString("sUnindexSharedItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        internal static string sUnknown {
            get {
                return ResourceManager.GetString("sUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock.
        /// </summary>
        internal static string sUnlock {
            get {
                return ResourceManager.GetString("sUnlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unrelate.
        /// </summary>
        internal static string sUnrelate {
            get {
                return ResourceManager.GetString("sUnrelate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can only unrelate single item.
        /// </summary>
        internal static string sUnrelateSharedItem {
            get {
                return ResourceManager.GetString("sUnrelateSharedItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unresolved Links.
        /// </summary>
        internal static string sUnresolvedLinksFilterButton {
            get {
                return ResourceManager.GetString("sUnresolvedLinksFilterButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Untyped Styles.
        /// </summary>
        internal static string sUntypedStyles {
            get {
                return ResourceManager.GetString("sUntypedStyles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update Base CSS in All Target CSS.
        /// </summary>
        internal static string sUpdateBaseCSSInAllTargetCSS {
            get {
                return ResourceManager.GetString("sUpdateBaseCSSInAllTargetCSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URL will be automatically updated to..
        /// </summary>
        internal static string sUpdateUrlPrompt {
            get {
                return ResourceManager.GetString("sUpdateUrlPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating samples.
        /// </summary>
        internal static string sUpdatingSamples {
            get {
                return ResourceManager.GetString("sUpdatingSamples", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Updating templates.
        /// </summary>
        internal static string sUpdatingTemplates {
            get {
                return ResourceManager.GetString("sUpdatingTemplates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap superscript_16x16 {
            get {
                object obj = ResourceManager.GetObject("superscript_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade Project Database.
        /// </summary>
        internal static string sUpgradeProjectDatabase {
            get {
                return ResourceManager.GetString("sUpgradeProjectDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade Topic Catalog Database to Noise Dictionary.
        ///To use catalog functionality, you must create Enterprise Source Control project..
        /// </summary>
        internal static string sUpgradeToEnterprise {
            get {
                return ResourceManager.GetString("sUpgradeToEnterprise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not all of the topics are migrated. After the migration process you can upgrade to an Enterprise Source control project.
        ///This several hours process may take a lot of memory. Proceed with upgrade?.
        /// </summary>
        internal static string sUpgradeToEnterpriseConfirmation {
            get {
                return ResourceManager.GetString("sUpgradeToEnterpriseConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to \doctohelp\articles.aspx.
        /// </summary>
        internal static string sUrlArticles {
            get {
                return ResourceManager.GetString("sUrlArticles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to \doctohelp\default.aspx.
        /// </summary>
        internal static string sUrlHomePage {
            get {
                return ResourceManager.GetString("sUrlHomePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URL must be unique.
        /// </summary>
        internal static string sUrlMustBeUnique {
            get {
                return ResourceManager.GetString("sUrlMustBeUnique", resourceCulture);
            }
        }
    }
}
