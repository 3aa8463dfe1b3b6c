namespace DocToHelpUI.Properties {
    internal partial class Resources {
        
        internal static string sExportLabelSelect1 {
            get {
                return ResourceManager.GetString("sExportLabelSelect1", resourceCulture);
            }
        }
        
        internal static string sExportLabelSelect2 {
            get {
                return ResourceManager.GetString("sExportLabelSelect2", resourceCulture);
            }
        }
        
        internal static string sExportLabelSelect3 {
            get {
                return ResourceManager.GetString("sExportLabelSelect3", resourceCulture);
            }
        }
        
        internal static string sExportResultError {
            get {
                return ResourceManager.GetString("sExportResultError", resourceCulture);
            }
        }
        
        internal static string sExportResultSuccess {
            get {
                return ResourceManager.GetString("sExportResultSuccess", resourceCulture);
            }
        }
        
        internal static string sExportResultTitle {
            get {
                return ResourceManager.GetString("sExportResultTitle", resourceCulture);
            }
        }
        
        internal static string sExportSelectObjectsNote {
            get {
                return ResourceManager.GetString("sExportSelectObjectsNote", resourceCulture);
            }
        }
        
        internal static string sExportSettings {
            get {
                return ResourceManager.GetString("sExportSettings", resourceCulture);
            }
        }
        
        internal static string sExportToSelf {
            get {
                return ResourceManager.GetString("sExportToSelf", resourceCulture);
            }
        }
        
        internal static string sExportWizard {
            get {
                return ResourceManager.GetString("sExportWizard", resourceCulture);
            }
        }
        
        internal static string sExportXML {
            get {
                return ResourceManager.GetString("sExportXML", resourceCulture);
            }
        }
        
        internal static string sFeatureInProOnly {
            get {
                return ResourceManager.GetString("sFeatureInProOnly", resourceCulture);
            }
        }
        
        internal static string sFileAlreadyInProject {
            get {
                return ResourceManager.GetString("sFileAlreadyInProject", resourceCulture);
            }
        }
        
        internal static string sFileCannotBeConverted {
            get {
                return ResourceManager.GetString("sFileCannotBeConverted", resourceCulture);
            }
        }
        
        internal static string sFileCannotBeCopied {
            get {
                return ResourceManager.GetString("sFileCannotBeCopied", resourceCulture);
            }
        }
        
        internal static string sFileCannotBeOverriden {
            get {
                return ResourceManager.GetString("sFileCannotBeOverriden", resourceCulture);
            }
        }
        
        internal static string sFileExists {
            get {
                return ResourceManager.GetString("sFileExists", resourceCulture);
            }
        }
        
        internal static string sFileFilterDocument {
            get {
                return ResourceManager.GetString("sFileFilterDocument", resourceCulture);
            }
        }
        
        internal static string sFileFilterExport {
            get {
                return ResourceManager.GetString("sFileFilterExport", resourceCulture);
            }
        }
        
        internal static string sFileFilterHTML {
            get {
                return ResourceManager.GetString("sFileFilterHTML", resourceCulture);
            }
        }
        
        internal static string sFileFilterMap {
            get {
                return ResourceManager.GetString("sFileFilterMap", resourceCulture);
            }
        }
        
        internal static string sFileFilterNewDocument {
            get {
                return ResourceManager.GetString("sFileFilterNewDocument", resourceCulture);
            }
        }
        
        internal static string sFileFilterNewWord {
            get {
                return ResourceManager.GetString("sFileFilterNewWord", resourceCulture);
            }
        }
        
        internal static string sFileFilterOnlyWord {
            get {
                return ResourceManager.GetString("sFileFilterOnlyWord", resourceCulture);
            }
        }
        
        internal static string sFileFilterProject {
            get {
                return ResourceManager.GetString("sFileFilterProject", resourceCulture);
            }
        }
        
        internal static string sFileFilterWord {
            get {
                return ResourceManager.GetString("sFileFilterWord", resourceCulture);
            }
        }
        
        internal static string sFileFilterXHTML {
            get {
                return ResourceManager.GetString("sFileFilterXHTML", resourceCulture);
            }
        }
        
        internal static string sFileInProject {
            get {
                return ResourceManager.GetString("sFileInProject", resourceCulture);
            }
        }
        
        internal static string sFileInsteadDir {
            get {
                return ResourceManager.GetString("sFileInsteadDir", resourceCulture);
            }
        }
        
        internal static string sFileName {
            get {
                return ResourceManager.GetString("sFileName", resourceCulture);
            }
        }
        
        internal static string sFileNameEmpty {
            get {
                return ResourceManager.GetString("sFileNameEmpty", resourceCulture);
            }
        }
        
        internal static string sFileNotCheckedOut {
            get {
                return ResourceManager.GetString("sFileNotCheckedOut", resourceCulture);
            }
        }
        
        internal static string sFileNotCheckedOutAndCannotBeOverriden {
            get {
                return ResourceManager.GetString("sFileNotCheckedOutAndCannotBeOverriden", resourceCulture);
            }
        }
        
        internal static string sFileNotExists {
            get {
                return ResourceManager.GetString("sFileNotExists", resourceCulture);
            }
        }
        
        internal static string sFileNotExists2 {
            get {
                return ResourceManager.GetString("sFileNotExists2", resourceCulture);
            }
        }
        
        internal static string sFileReadOnly {
            get {
                return ResourceManager.GetString("sFileReadOnly", resourceCulture);
            }
        }
        
        internal static string sFileReadOnlyAndCannotBeOverriden {
            get {
                return ResourceManager.GetString("sFileReadOnlyAndCannotBeOverriden", resourceCulture);
            }
        }
        
        internal static string sFileRenamed {
            get {
                return ResourceManager.GetString("sFileRenamed", resourceCulture);
            }
        }
        
        internal static string sFilterAllFiles {
            get {
                return ResourceManager.GetString("sFilterAllFiles", resourceCulture);
            }
        }
        
        internal static string sFilterFlashMovie {
            get {
                return ResourceManager.GetString("sFilterFlashMovie", resourceCulture);
            }
        }
        
        internal static string sFilterImage {
            get {
                return ResourceManager.GetString("sFilterImage", resourceCulture);
            }
        }
        
        internal static string sFilterStyleSheet {
            get {
                return ResourceManager.GetString("sFilterStyleSheet", resourceCulture);
            }
        }
        
        internal static string sFilterTemplate {
            get {
                return ResourceManager.GetString("sFilterTemplate", resourceCulture);
            }
        }
        
        internal static string sFilterTemplateOld {
            get {
                return ResourceManager.GetString("sFilterTemplateOld", resourceCulture);
            }
        }
        
        internal static string sFinish {
            get {
                return ResourceManager.GetString("sFinish", resourceCulture);
            }
        }
        
        internal static string sFlashMovieProperties {
            get {
                return ResourceManager.GetString("sFlashMovieProperties", resourceCulture);
            }
        }
        
        internal static string sFlashName {
            get {
                return ResourceManager.GetString("sFlashName", resourceCulture);
            }
        }
        
        internal static string sFolderUsedByAnotherTargets {
            get {
                return ResourceManager.GetString("sFolderUsedByAnotherTargets", resourceCulture);
            }
        }
        
        internal static string sFont {
            get {
                return ResourceManager.GetString("sFont", resourceCulture);
            }
        }
        
        internal static string sFontSize {
            get {
                return ResourceManager.GetString("sFontSize", resourceCulture);
            }
        }
        
        internal static string sFormatNotSupported {
            get {
                return ResourceManager.GetString("sFormatNotSupported", resourceCulture);
            }
        }
        
        internal static string sFormatPicture {
            get {
                return ResourceManager.GetString("sFormatPicture", resourceCulture);
            }
        }
        
        internal static string sFormatting {
            get {
                return ResourceManager.GetString("sFormatting", resourceCulture);
            }
        }
        
        internal static string sFormattingNoStyleSheets {
            get {
                return ResourceManager.GetString("sFormattingNoStyleSheets", resourceCulture);
            }
        }
        
        internal static string sFoundErrorsAndUnresolvedLinks {
            get {
                return ResourceManager.GetString("sFoundErrorsAndUnresolvedLinks", resourceCulture);
            }
        }
        
        internal static string sFullSetOfStylesDesc {
            get {
                return ResourceManager.GetString("sFullSetOfStylesDesc", resourceCulture);
            }
        }
        
        internal static string sGenerateDocument {
            get {
                return ResourceManager.GetString("sGenerateDocument", resourceCulture);
            }
        }
        
        internal static string sGetDocFromRepository {
            get {
                return ResourceManager.GetString("sGetDocFromRepository", resourceCulture);
            }
        }
        
        internal static string sGetLatest {
            get {
                return ResourceManager.GetString("sGetLatest", resourceCulture);
            }
        }
        
        internal static string sGetSpecificVersion {
            get {
                return ResourceManager.GetString("sGetSpecificVersion", resourceCulture);
            }
        }
        
        internal static string sGettingStartedTooltip {
            get {
                return ResourceManager.GetString("sGettingStartedTooltip", resourceCulture);
            }
        }
        
        internal static string sGlossary {
            get {
                return ResourceManager.GetString("sGlossary", resourceCulture);
            }
        }
        
        internal static string sGlossaryOfTerms {
            get {
                return ResourceManager.GetString("sGlossaryOfTerms", resourceCulture);
            }
        }
        
        internal static string sGlossaryTermDefinition {
            get {
                return ResourceManager.GetString("sGlossaryTermDefinition", resourceCulture);
            }
        }
        
        internal static string sGo2BuildLog {
            get {
                return ResourceManager.GetString("sGo2BuildLog", resourceCulture);
            }
        }
        
        internal static string sGroup {
            get {
                return ResourceManager.GetString("sGroup", resourceCulture);
            }
        }
        
        internal static string sGroupMustBeUnique {
            get {
                return ResourceManager.GetString("sGroupMustBeUnique", resourceCulture);
            }
        }
        
        internal static string sGroups {
            get {
                return ResourceManager.GetString("sGroups", resourceCulture);
            }
        }
        
        internal static string sHelp {
            get {
                return ResourceManager.GetString("sHelp", resourceCulture);
            }
        }
        
        internal static string sHelp3InvalidBaseName {
            get {
                return ResourceManager.GetString("sHelp3InvalidBaseName", resourceCulture);
            }
        }
        
        internal static string sHelp3SystemNotInstalled {
            get {
                return ResourceManager.GetString("sHelp3SystemNotInstalled", resourceCulture);
            }
        }
        
        internal static string sHelpMenu {
            get {
                return ResourceManager.GetString("sHelpMenu", resourceCulture);
            }
        }
        
        internal static string sHelpTooltip {
            get {
                return ResourceManager.GetString("sHelpTooltip", resourceCulture);
            }
        }
        
        internal static string sHideDynamicHelp {
            get {
                return ResourceManager.GetString("sHideDynamicHelp", resourceCulture);
            }
        }
        
        internal static string sHideSubtopicLinksFalse {
            get {
                return ResourceManager.GetString("sHideSubtopicLinksFalse", resourceCulture);
            }
        }
        
        internal static string sHideSubtopicLinksTrue {
            get {
                return ResourceManager.GetString("sHideSubtopicLinksTrue", resourceCulture);
            }
        }
        
        internal static string sHigherProjectVersion {
            get {
                return ResourceManager.GetString("sHigherProjectVersion", resourceCulture);
            }
        }
        
        internal static string sHotspotDelete {
            get {
                return ResourceManager.GetString("sHotspotDelete", resourceCulture);
            }
        }
        
        internal static string sHotspotProperties {
            get {
                return ResourceManager.GetString("sHotspotProperties", resourceCulture);
            }
        }
        
        internal static string sHotspotSelect {
            get {
                return ResourceManager.GetString("sHotspotSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ShowGlyphs {
            get {
                object obj = ResourceManager.GetObject("ShowGlyphs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string sHtmlDocument {
            get {
                return ResourceManager.GetString("sHtmlDocument", resourceCulture);
            }
        }
        
        internal static string sHtmlDocuments {
            get {
                return ResourceManager.GetString("sHtmlDocuments", resourceCulture);
            }
        }
        
        internal static string sHtmlDocumentsCannotBeOpened {
            get {
                return ResourceManager.GetString("sHtmlDocumentsCannotBeOpened", resourceCulture);
            }
        }
        
        internal static string sHtmlDoesntSupportPeriods {
            get {
                return ResourceManager.GetString("sHtmlDoesntSupportPeriods", resourceCulture);
            }
        }
        
        internal static string sHTMLEditorNotInstalledCannotOpenFile {
            get {
                return ResourceManager.GetString("sHTMLEditorNotInstalledCannotOpenFile", resourceCulture);
            }
        }
        
        internal static string sHtmlHelpControlComment {
            get {
                return ResourceManager.GetString("sHtmlHelpControlComment", resourceCulture);
            }
        }
        
        internal static string sHtmlHelpInvalidBaseName {
            get {
                return ResourceManager.GetString("sHtmlHelpInvalidBaseName", resourceCulture);
            }
        }
        
        internal static string sHtmlHelpMergeContentsFileFilter {
            get {
                return ResourceManager.GetString("sHtmlHelpMergeContentsFileFilter", resourceCulture);
            }
        }
        
        internal static string sHtmlHelpMergeFileFilter {
            get {
                return ResourceManager.GetString("sHtmlHelpMergeFileFilter", resourceCulture);
            }
        }
        
        internal static string sHyperlink {
            get {
                return ResourceManager.GetString("sHyperlink", resourceCulture);
            }
        }
        
        internal static string sHyperlinkTargetDefault {
            get {
                return ResourceManager.GetString("sHyperlinkTargetDefault", resourceCulture);
            }
        }
        
        internal static string sHyperlinkTargetNewWindow {
            get {
                return ResourceManager.GetString("sHyperlinkTargetNewWindow", resourceCulture);
            }
        }
        
        internal static string sHyperlinkTargetParentFrame {
            get {
                return ResourceManager.GetString("sHyperlinkTargetParentFrame", resourceCulture);
            }
        }
        
        internal static string sHyperlinkTargetSameFrame {
            get {
                return ResourceManager.GetString("sHyperlinkTargetSameFrame", resourceCulture);
            }
        }
        
        internal static string sHyperlinkTargetWholePage {
            get {
                return ResourceManager.GetString("sHyperlinkTargetWholePage", resourceCulture);
            }
        }
        
        internal static string sImportButton {
            get {
                return ResourceManager.GetString("sImportButton", resourceCulture);
            }
        }
        
        internal static string sImportCopyFilesNote {
            get {
                return ResourceManager.GetString("sImportCopyFilesNote", resourceCulture);
            }
        }
        
        internal static string sImportCSSNotFound {
            get {
                return ResourceManager.GetString("sImportCSSNotFound", resourceCulture);
            }
        }
        
        internal static string sImportD2H {
            get {
                return ResourceManager.GetString("sImportD2H", resourceCulture);
            }
        }
        
        internal static string sImportDescWordOnly {
            get {
                return ResourceManager.GetString("sImportDescWordOnly", resourceCulture);
            }
        }
        
        internal static string sImportErrorAttributeNotFound {
            get {
                return ResourceManager.GetString("sImportErrorAttributeNotFound", resourceCulture);
            }
        }
        
        internal static string sImportErrorBackgroundPicture {
            get {
                return ResourceManager.GetString("sImportErrorBackgroundPicture", resourceCulture);
            }
        }
        
        internal static string sImportErrorButtonLabelStyle {
            get {
                return ResourceManager.GetString("sImportErrorButtonLabelStyle", resourceCulture);
            }
        }
        
        internal static string sImportErrorButtonStyle {
            get {
                return ResourceManager.GetString("sImportErrorButtonStyle", resourceCulture);
            }
        }
        
        internal static string sImportErrorCannotConvert {
            get {
                return ResourceManager.GetString("sImportErrorCannotConvert", resourceCulture);
            }
        }
        
        internal static string sImportErrorCopyFile {
            get {
                return ResourceManager.GetString("sImportErrorCopyFile", resourceCulture);
            }
        }
        
        internal static string sImportErrorCopyTemplateFile {
            get {
                return ResourceManager.GetString("sImportErrorCopyTemplateFile", resourceCulture);
            }
        }
        
        internal static string sImportErrorDefaultStyleSheet {
            get {
                return ResourceManager.GetString("sImportErrorDefaultStyleSheet", resourceCulture);
            }
        }
        
        internal static string sImportErrorDefaultTemplate {
            get {
                return ResourceManager.GetString("sImportErrorDefaultTemplate", resourceCulture);
            }
        }
        
        internal static string sImportErrorDefaultWindow {
            get {
                return ResourceManager.GetString("sImportErrorDefaultWindow", resourceCulture);
            }
        }
        
        internal static string sImportErrorException {
            get {
                return ResourceManager.GetString("sImportErrorException", resourceCulture);
            }
        }
        
        internal static string sImportErrorHubContents {
            get {
                return ResourceManager.GetString("sImportErrorHubContents", resourceCulture);
            }
        }
        
        internal static string sImportErrorObjectNotFound {
            get {
                return ResourceManager.GetString("sImportErrorObjectNotFound", resourceCulture);
            }
        }
        
        internal static string sImportErrorScript {
            get {
                return ResourceManager.GetString("sImportErrorScript", resourceCulture);
            }
        }
        
        internal static string sImportErrorSearchStopList {
            get {
                return ResourceManager.GetString("sImportErrorSearchStopList", resourceCulture);
            }
        }
        
        internal static string sImportErrorStyleSheet {
            get {
                return ResourceManager.GetString("sImportErrorStyleSheet", resourceCulture);
            }
        }
        
        internal static string sImportErrorTargetNotFound {
            get {
                return ResourceManager.GetString("sImportErrorTargetNotFound", resourceCulture);
            }
        }
        
        internal static string sImportErrorTemplate {
            get {
                return ResourceManager.GetString("sImportErrorTemplate", resourceCulture);
            }
        }
        
        internal static string sImportErrorTopicType {
            get {
                return ResourceManager.GetString("sImportErrorTopicType", resourceCulture);
            }
        }
        
        internal static string sImportErrorWindow {
            get {
                return ResourceManager.GetString("sImportErrorWindow", resourceCulture);
            }
        }
        
        internal static string sImportFileLocationNote1 {
            get {
                return ResourceManager.GetString("sImportFileLocationNote1", resourceCulture);
            }
        }
        
        internal static string sImportFromSelf {
            get {
                return ResourceManager.GetString("sImportFromSelf", resourceCulture);
            }
        }
        
        internal static string sImporting {
            get {
                return ResourceManager.GetString("sImporting", resourceCulture);
            }
        }
        
        internal static string sImportingDocument {
            get {
                return ResourceManager.GetString("sImportingDocument", resourceCulture);
            }
        }
        
        internal static string sImportLabelSelect1 {
            get {
                return ResourceManager.GetString("sImportLabelSelect1", resourceCulture);
            }
        }
        
        internal static string sImportLabelSelect2 {
            get {
                return ResourceManager.GetString("sImportLabelSelect2", resourceCulture);
            }
        }
        
        internal static string sImportLabelSelect3 {
            get {
                return ResourceManager.GetString("sImportLabelSelect3", resourceCulture);
            }
        }
        
        internal static string sImportResultError {
            get {
                return ResourceManager.GetString("sImportResultError", resourceCulture);
            }
        }
        
        internal static string sImportResultSuccess {
            get {
                return ResourceManager.GetString("sImportResultSuccess", resourceCulture);
            }
        }
        
        internal static string sImportResultTitle {
            get {
                return ResourceManager.GetString("sImportResultTitle", resourceCulture);
            }
        }
        
        internal static string sImportSelectObjectsNote {
            get {
                return ResourceManager.GetString("sImportSelectObjectsNote", resourceCulture);
            }
        }
        
        internal static string sImportSettings {
            get {
                return ResourceManager.GetString("sImportSettings", resourceCulture);
            }
        }
        
        internal static string sImportTemplateNotFound {
            get {
                return ResourceManager.GetString("sImportTemplateNotFound", resourceCulture);
            }
        }
        
        internal static string sImportVerifyError {
            get {
                return ResourceManager.GetString("sImportVerifyError", resourceCulture);
            }
        }
        
        internal static string sImportVerifyTitle {
            get {
                return ResourceManager.GetString("sImportVerifyTitle", resourceCulture);
            }
        }
        
        internal static string sImportWizard {
            get {
                return ResourceManager.GetString("sImportWizard", resourceCulture);
            }
        }
        
        internal static string sImportXML {
            get {
                return ResourceManager.GetString("sImportXML", resourceCulture);
            }
        }
        
        internal static string sIncreaseFontSize {
            get {
                return ResourceManager.GetString("sIncreaseFontSize", resourceCulture);
            }
        }
        
        internal static string sIncreaseIndent {
            get {
                return ResourceManager.GetString("sIncreaseIndent", resourceCulture);
            }
        }
        
        internal static string sIndexSharedGroup {
            get {
                return ResourceManager.GetString("sIndexSharedGroup", resourceCulture);
            }
        }
        
        internal static string sIndexSharedKeyword {
            get {
                return ResourceManager.GetString("sIndexSharedKeyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SingleTopic {
            get {
                object obj = ResourceManager.GetObject("SingleTopic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string sInheritTypeFromStyle {
            get {
                return ResourceManager.GetString("sInheritTypeFromStyle", resourceCulture);
            }
        }
        
        internal static string sInitDocEmpty {
            get {
                return ResourceManager.GetString("sInitDocEmpty", resourceCulture);
            }
        }
        
        internal static string sInitDocHTML {
            get {
                return ResourceManager.GetString("sInitDocHTML", resourceCulture);
            }
        }
        
        internal static string sInitDocWord {
            get {
                return ResourceManager.GetString("sInitDocWord", resourceCulture);
            }
        }
        
        internal static string sInitDocXHTML {
            get {
                return ResourceManager.GetString("sInitDocXHTML", resourceCulture);
            }
        }
        
        internal static string sInitialDocumentDesc {
            get {
                return ResourceManager.GetString("sInitialDocumentDesc", resourceCulture);
            }
        }
        
        internal static string sInitImport {
            get {
                return ResourceManager.GetString("sInitImport", resourceCulture);
            }
        }
        
        internal static string sInlineText {
            get {
                return ResourceManager.GetString("sInlineText", resourceCulture);
            }
        }
        
        internal static string sInsert {
            get {
                return ResourceManager.GetString("sInsert", resourceCulture);
            }
        }
        
        internal static string sInsertBeforeNotAuthorItem {
            get {
                return ResourceManager.GetString("sInsertBeforeNotAuthorItem", resourceCulture);
            }
        }
        
        internal static string sInsertColumnAfter {
            get {
                return ResourceManager.GetString("sInsertColumnAfter", resourceCulture);
            }
        }
        
        internal static string sInsertColumnBefore {
            get {
                return ResourceManager.GetString("sInsertColumnBefore", resourceCulture);
            }
        }
        
        internal static string sInsertRowAfter {
            get {
                return ResourceManager.GetString("sInsertRowAfter", resourceCulture);
            }
        }
        
        internal static string sInsertRowBefore {
            get {
                return ResourceManager.GetString("sInsertRowBefore", resourceCulture);
            }
        }
        
        internal static string sInstalling {
            get {
                return ResourceManager.GetString("sInstalling", resourceCulture);
            }
        }
        
        internal static string sInvalidAttributeName {
            get {
                return ResourceManager.GetString("sInvalidAttributeName", resourceCulture);
            }
        }
        
        internal static string sInvalidAttributeValue {
            get {
                return ResourceManager.GetString("sInvalidAttributeValue", resourceCulture);
            }
        }
        
        internal static string sInvalidBookmarkName {
            get {
                return ResourceManager.GetString("sInvalidBookmarkName", resourceCulture);
            }
        }
        
        internal static string sInvalidGroupName {
            get {
                return ResourceManager.GetString("sInvalidGroupName", resourceCulture);
            }
        }
        
        internal static string sInvalidKeywordName {
            get {
                return ResourceManager.GetString("sInvalidKeywordName", resourceCulture);
            }
        }
        
        internal static string sInvalidLinkTagName {
            get {
                return ResourceManager.GetString("sInvalidLinkTagName", resourceCulture);
            }
        }
        
        internal static string sInvalidProjectFile {
            get {
                return ResourceManager.GetString("sInvalidProjectFile", resourceCulture);
            }
        }
        
        internal static string sInvalidScriptName {
            get {
                return ResourceManager.GetString("sInvalidScriptName", resourceCulture);
            }
        }
        
        internal static string sInvalidStyleHtmlName {
            get {
                return ResourceManager.GetString("sInvalidStyleHtmlName", resourceCulture);
            }
        }
        
        internal static string sInvalidStyleName {
            get {
                return ResourceManager.GetString("sInvalidStyleName", resourceCulture);
            }
        }
        
        internal static string sInvalidTargetName {
            get {
                return ResourceManager.GetString("sInvalidTargetName", resourceCulture);
            }
        }
        
        internal static string sInvalidWindowName {
            get {
                return ResourceManager.GetString("sInvalidWindowName", resourceCulture);
            }
        }
        
        internal static string sIsBuilding {
            get {
                return ResourceManager.GetString("sIsBuilding", resourceCulture);
            }
        }
        
        internal static string sIsEditing {
            get {
                return ResourceManager.GetString("sIsEditing", resourceCulture);
            }
        }
        
        internal static string sIsUpgrading {
            get {
                return ResourceManager.GetString("sIsUpgrading", resourceCulture);
            }
        }
        
        internal static string sItalic {
            get {
                return ResourceManager.GetString("sItalic", resourceCulture);
            }
        }
        
        internal static string sItsGlossaryWarning {
            get {
                return ResourceManager.GetString("sItsGlossaryWarning", resourceCulture);
            }
        }
        
        internal static string sJustify {
            get {
                return ResourceManager.GetString("sJustify", resourceCulture);
            }
        }
        
        internal static string sKeyword {
            get {
                return ResourceManager.GetString("sKeyword", resourceCulture);
            }
        }
        
        internal static string sKeywordMustBeUnique {
            get {
                return ResourceManager.GetString("sKeywordMustBeUnique", resourceCulture);
            }
        }
        
        internal static string sKeywords {
            get {
                return ResourceManager.GetString("sKeywords", resourceCulture);
            }
        }
        
        internal static string sLast {
            get {
                return ResourceManager.GetString("sLast", resourceCulture);
            }
        }
        
        internal static string sLastCheckinDate {
            get {
                return ResourceManager.GetString("sLastCheckinDate", resourceCulture);
            }
        }
        
        internal static string sLatest {
            get {
                return ResourceManager.GetString("sLatest", resourceCulture);
            }
        }
        
        internal static string sLeadingSpacesInFolderError {
            get {
                return ResourceManager.GetString("sLeadingSpacesInFolderError", resourceCulture);
            }
        }
        
        internal static string sLink {
            get {
                return ResourceManager.GetString("sLink", resourceCulture);
            }
        }
        
        internal static string sLinkTag {
            get {
                return ResourceManager.GetString("sLinkTag", resourceCulture);
            }
        }
        
        internal static string sLinkTagColumnDocument {
            get {
                return ResourceManager.GetString("sLinkTagColumnDocument", resourceCulture);
            }
        }
        
        internal static string sLinkTagColumnName {
            get {
                return ResourceManager.GetString("sLinkTagColumnName", resourceCulture);
            }
        }
        
        internal static string sLinkTagColumnTopic {
            get {
                return ResourceManager.GetString("sLinkTagColumnTopic", resourceCulture);
            }
        }
        
        internal static string sLinkTagExists {
            get {
                return ResourceManager.GetString("sLinkTagExists", resourceCulture);
            }
        }
        
        internal static string sLinkTagMustBeUnique {
            get {
                return ResourceManager.GetString("sLinkTagMustBeUnique", resourceCulture);
            }
        }
        
        internal static string sLinkTagOverwritePrompt {
            get {
                return ResourceManager.GetString("sLinkTagOverwritePrompt", resourceCulture);
            }
        }
        
        internal static string sLoadingChanges {
            get {
                return ResourceManager.GetString("sLoadingChanges", resourceCulture);
            }
        }
        
        internal static string sLock {
            get {
                return ResourceManager.GetString("sLock", resourceCulture);
            }
        }
        
        internal static string sLockContents {
            get {
                return ResourceManager.GetString("sLockContents", resourceCulture);
            }
        }
        
        internal static string sMakeGlossarySingleTopic {
            get {
                return ResourceManager.GetString("sMakeGlossarySingleTopic", resourceCulture);
            }
        }
        
        internal static string sMakeVisibleHotspots {
            get {
                return ResourceManager.GetString("sMakeVisibleHotspots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap smallfont_16x16 {
            get {
                object obj = ResourceManager.GetObject("smallfont_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string sMergeCells {
            get {
                return ResourceManager.GetString("sMergeCells", resourceCulture);
            }
        }
        
        internal static string sMessageAllDocumentsSearchComplete {
            get {
                return ResourceManager.GetString("sMessageAllDocumentsSearchComplete", resourceCulture);
            }
        }
        
        internal static string sMessageConvertedXHTML {
            get {
                return ResourceManager.GetString("sMessageConvertedXHTML", resourceCulture);
            }
        }
        
        internal static string sMessageConvertedXHTMLBatch {
            get {
                return ResourceManager.GetString("sMessageConvertedXHTMLBatch", resourceCulture);
            }
        }
        
        internal static string sMessageDocumentValidateError {
            get {
                return ResourceManager.GetString("sMessageDocumentValidateError", resourceCulture);
            }
        }
        
        internal static string sMessageErrorsConvertedXHTML {
            get {
                return ResourceManager.GetString("sMessageErrorsConvertedXHTML", resourceCulture);
            }
        }
        
        internal static string sMessageSearchComplete {
            get {
                return ResourceManager.GetString("sMessageSearchComplete", resourceCulture);
            }
        }
        
        internal static string sMinSetOfStylesDesc {
            get {
                return ResourceManager.GetString("sMinSetOfStylesDesc", resourceCulture);
            }
        }
        
        internal static string sModified {
            get {
                return ResourceManager.GetString("sModified", resourceCulture);
            }
        }
        
        internal static string sModify {
            get {
                return ResourceManager.GetString("sModify", resourceCulture);
            }
        }
        
        internal static string sModuleFileNotExistsPrompt {
            get {
                return ResourceManager.GetString("sModuleFileNotExistsPrompt", resourceCulture);
            }
        }
        
        internal static string sMoveTeamItem {
            get {
                return ResourceManager.GetString("sMoveTeamItem", resourceCulture);
            }
        }
        
        internal static string sMSWordNotInstalledCannotAddFile {
            get {
                return ResourceManager.GetString("sMSWordNotInstalledCannotAddFile", resourceCulture);
            }
        }
        
        internal static string sMSWordNotInstalledCannotOpenFile {
            get {
                return ResourceManager.GetString("sMSWordNotInstalledCannotOpenFile", resourceCulture);
            }
        }
        
        internal static string sMSWordNotInstalledSelectHTMLOnly {
            get {
                return ResourceManager.GetString("sMSWordNotInstalledSelectHTMLOnly", resourceCulture);
            }
        }
        
        internal static string sMultipleTopicsInDocument {
            get {
                return ResourceManager.GetString("sMultipleTopicsInDocument", resourceCulture);
            }
        }
        
        internal static string sMultipleValues {
            get {
                return ResourceManager.GetString("sMultipleValues", resourceCulture);
            }
        }
        
        internal static string sMultipleValuesToolTipMore {
            get {
                return ResourceManager.GetString("sMultipleValuesToolTipMore", resourceCulture);
            }
        }
        
        internal static string sMultiTopic {
            get {
                return ResourceManager.GetString("sMultiTopic", resourceCulture);
            }
        }
        
        internal static string sMultiUserProject {
            get {
                return ResourceManager.GetString("sMultiUserProject", resourceCulture);
            }
        }
        
        internal static string sMultiUserProjectCommunity {
            get {
                return ResourceManager.GetString("sMultiUserProjectCommunity", resourceCulture);
            }
        }
        
        internal static string sMustGeneratePDF {
            get {
                return ResourceManager.GetString("sMustGeneratePDF", resourceCulture);
            }
        }
        
        internal static string sMustLoadProjectFirst {
            get {
                return ResourceManager.GetString("sMustLoadProjectFirst", resourceCulture);
            }
        }
        
        internal static string sNA {
            get {
                return ResourceManager.GetString("sNA", resourceCulture);
            }
        }
        
        internal static string sName {
            get {
                return ResourceManager.GetString("sName", resourceCulture);
            }
        }
    }
}
