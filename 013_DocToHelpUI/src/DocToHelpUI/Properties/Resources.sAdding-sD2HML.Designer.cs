namespace DocToHelpUI.Properties {
    internal partial class Resources {
        
        internal static string sAddingChildDirectory {
            get {
                return ResourceManager.GetString("sAddingChildDirectory", resourceCulture);
            }
        }
        
        internal static string sAddingConflictDirectory {
            get {
                return ResourceManager.GetString("sAddingConflictDirectory", resourceCulture);
            }
        }
        
        internal static string sAddingDocument {
            get {
                return ResourceManager.GetString("sAddingDocument", resourceCulture);
            }
        }
        
        internal static string sAddingNewTopic {
            get {
                return ResourceManager.GetString("sAddingNewTopic", resourceCulture);
            }
        }
        
        internal static string sAddingParentDirectory {
            get {
                return ResourceManager.GetString("sAddingParentDirectory", resourceCulture);
            }
        }
        
        internal static string sAddingPluginDoc {
            get {
                return ResourceManager.GetString("sAddingPluginDoc", resourceCulture);
            }
        }
        
        internal static string sAddLinkTagToWrongTopic {
            get {
                return ResourceManager.GetString("sAddLinkTagToWrongTopic", resourceCulture);
            }
        }
        
        internal static string sAddNewDocument {
            get {
                return ResourceManager.GetString("sAddNewDocument", resourceCulture);
            }
        }
        
        internal static string sAddNewGroup {
            get {
                return ResourceManager.GetString("sAddNewGroup", resourceCulture);
            }
        }
        
        internal static string sAddNewKeyword {
            get {
                return ResourceManager.GetString("sAddNewKeyword", resourceCulture);
            }
        }
        
        internal static string sAddNewLinkTag {
            get {
                return ResourceManager.GetString("sAddNewLinkTag", resourceCulture);
            }
        }
        
        internal static string sAddNewSecondaryKeyword {
            get {
                return ResourceManager.GetString("sAddNewSecondaryKeyword", resourceCulture);
            }
        }
        
        internal static string sAddNewVarDoc {
            get {
                return ResourceManager.GetString("sAddNewVarDoc", resourceCulture);
            }
        }
        
        internal static string sAddReadOnlyFile {
            get {
                return ResourceManager.GetString("sAddReadOnlyFile", resourceCulture);
            }
        }
        
        internal static string sAddReadOnlyFiles {
            get {
                return ResourceManager.GetString("sAddReadOnlyFiles", resourceCulture);
            }
        }
        
        internal static string sAddStyleSheet {
            get {
                return ResourceManager.GetString("sAddStyleSheet", resourceCulture);
            }
        }
        
        internal static string sAddTemplate {
            get {
                return ResourceManager.GetString("sAddTemplate", resourceCulture);
            }
        }
        
        internal static string sAlignLeft {
            get {
                return ResourceManager.GetString("sAlignLeft", resourceCulture);
            }
        }
        
        internal static string sAlignmentBottom {
            get {
                return ResourceManager.GetString("sAlignmentBottom", resourceCulture);
            }
        }
        
        internal static string sAlignmentCenter {
            get {
                return ResourceManager.GetString("sAlignmentCenter", resourceCulture);
            }
        }
        
        internal static string sAlignmentDefault {
            get {
                return ResourceManager.GetString("sAlignmentDefault", resourceCulture);
            }
        }
        
        internal static string sAlignmentLeft {
            get {
                return ResourceManager.GetString("sAlignmentLeft", resourceCulture);
            }
        }
        
        internal static string sAlignmentMiddle {
            get {
                return ResourceManager.GetString("sAlignmentMiddle", resourceCulture);
            }
        }
        
        internal static string sAlignmentRight {
            get {
                return ResourceManager.GetString("sAlignmentRight", resourceCulture);
            }
        }
        
        internal static string sAlignmentTop {
            get {
                return ResourceManager.GetString("sAlignmentTop", resourceCulture);
            }
        }
        
        internal static string sAlignRight {
            get {
                return ResourceManager.GetString("sAlignRight", resourceCulture);
            }
        }
        
        internal static string sAllowLocalFormattingMessage {
            get {
                return ResourceManager.GetString("sAllowLocalFormattingMessage", resourceCulture);
            }
        }
        
        internal static string sAllowLocalFormattingTooltip {
            get {
                return ResourceManager.GetString("sAllowLocalFormattingTooltip", resourceCulture);
            }
        }
        
        internal static string sAlphabetical {
            get {
                return ResourceManager.GetString("sAlphabetical", resourceCulture);
            }
        }
        
        internal static string sApplicationAlreadyRun {
            get {
                return ResourceManager.GetString("sApplicationAlreadyRun", resourceCulture);
            }
        }
        
        internal static string sApplicationHelpFile {
            get {
                return ResourceManager.GetString("sApplicationHelpFile", resourceCulture);
            }
        }
        
        internal static string sApplicationName {
            get {
                return ResourceManager.GetString("sApplicationName", resourceCulture);
            }
        }
        
        internal static string sApplyConflictingStyle {
            get {
                return ResourceManager.GetString("sApplyConflictingStyle", resourceCulture);
            }
        }
        
        internal static string sAppMenu {
            get {
                return ResourceManager.GetString("sAppMenu", resourceCulture);
            }
        }
        
        internal static string sAsciiNameIsInvalid {
            get {
                return ResourceManager.GetString("sAsciiNameIsInvalid", resourceCulture);
            }
        }
        
        internal static string sAsciiNameMustBeUnique {
            get {
                return ResourceManager.GetString("sAsciiNameMustBeUnique", resourceCulture);
            }
        }
        
        internal static string sAttachCSSError {
            get {
                return ResourceManager.GetString("sAttachCSSError", resourceCulture);
            }
        }
        
        internal static string sAttributeExpressionDisabled {
            get {
                return ResourceManager.GetString("sAttributeExpressionDisabled", resourceCulture);
            }
        }
        
        internal static string sAttributeMustBeUnique {
            get {
                return ResourceManager.GetString("sAttributeMustBeUnique", resourceCulture);
            }
        }
        
        internal static string sAttributeNameMustBeUnique {
            get {
                return ResourceManager.GetString("sAttributeNameMustBeUnique", resourceCulture);
            }
        }
        
        internal static string sAutomaticLinks {
            get {
                return ResourceManager.GetString("sAutomaticLinks", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap SaveAll {
            get {
                object obj = ResourceManager.GetObject("SaveAll", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SaveAll32 {
            get {
                object obj = ResourceManager.GetObject("SaveAll32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap saveas_16x16 {
            get {
                object obj = ResourceManager.GetObject("saveas_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap saveas_32x32 {
            get {
                object obj = ResourceManager.GetObject("saveas_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap saveprojectas_16x16 {
            get {
                object obj = ResourceManager.GetObject("saveprojectas_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap saveprojectas_32x32 {
            get {
                object obj = ResourceManager.GetObject("saveprojectas_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string sBatchConvertingCaution {
            get {
                return ResourceManager.GetString("sBatchConvertingCaution", resourceCulture);
            }
        }
        
        internal static string sBatchConvertingWithErrors {
            get {
                return ResourceManager.GetString("sBatchConvertingWithErrors", resourceCulture);
            }
        }
        
        internal static string sBatchConvertSelectFolder {
            get {
                return ResourceManager.GetString("sBatchConvertSelectFolder", resourceCulture);
            }
        }
        
        internal static string sBold {
            get {
                return ResourceManager.GetString("sBold", resourceCulture);
            }
        }
        
        internal static string sBookmarkExists {
            get {
                return ResourceManager.GetString("sBookmarkExists", resourceCulture);
            }
        }
        
        internal static string sBookmarkProperties {
            get {
                return ResourceManager.GetString("sBookmarkProperties", resourceCulture);
            }
        }
        
        internal static string sBoundString {
            get {
                return ResourceManager.GetString("sBoundString", resourceCulture);
            }
        }
        
        internal static string sBrokenLinks {
            get {
                return ResourceManager.GetString("sBrokenLinks", resourceCulture);
            }
        }
        
        internal static string sBrowseEllipsis {
            get {
                return ResourceManager.GetString("sBrowseEllipsis", resourceCulture);
            }
        }
        
        internal static string sBrowseTooltip {
            get {
                return ResourceManager.GetString("sBrowseTooltip", resourceCulture);
            }
        }
        
        internal static string sBuildCanceled {
            get {
                return ResourceManager.GetString("sBuildCanceled", resourceCulture);
            }
        }
        
        internal static string sBuildFailed {
            get {
                return ResourceManager.GetString("sBuildFailed", resourceCulture);
            }
        }
        
        internal static string sBuildFatalError {
            get {
                return ResourceManager.GetString("sBuildFatalError", resourceCulture);
            }
        }
        
        internal static string sBuildingProject {
            get {
                return ResourceManager.GetString("sBuildingProject", resourceCulture);
            }
        }
        
        internal static string sBuildIsNotAllowed {
            get {
                return ResourceManager.GetString("sBuildIsNotAllowed", resourceCulture);
            }
        }
        
        internal static string sBuildLogPage {
            get {
                return ResourceManager.GetString("sBuildLogPage", resourceCulture);
            }
        }
        
        internal static string sBuildSharedProject {
            get {
                return ResourceManager.GetString("sBuildSharedProject", resourceCulture);
            }
        }
        
        internal static string sBuildStarted {
            get {
                return ResourceManager.GetString("sBuildStarted", resourceCulture);
            }
        }
        
        internal static string sBuildSucceeded {
            get {
                return ResourceManager.GetString("sBuildSucceeded", resourceCulture);
            }
        }
        
        internal static string sBuildTarget {
            get {
                return ResourceManager.GetString("sBuildTarget", resourceCulture);
            }
        }
        
        internal static string sBullets {
            get {
                return ResourceManager.GetString("sBullets", resourceCulture);
            }
        }
        
        internal static string sButtonLabelDefaultValuesForSelectedTopics {
            get {
                return ResourceManager.GetString("sButtonLabelDefaultValuesForSelectedTopics", resourceCulture);
            }
        }
        
        internal static string sByDocument {
            get {
                return ResourceManager.GetString("sByDocument", resourceCulture);
            }
        }
        
        internal static string sCancelBuild {
            get {
                return ResourceManager.GetString("sCancelBuild", resourceCulture);
            }
        }
        
        internal static string sCancelledConverting {
            get {
                return ResourceManager.GetString("sCancelledConverting", resourceCulture);
            }
        }
        
        internal static string sCancelling {
            get {
                return ResourceManager.GetString("sCancelling", resourceCulture);
            }
        }
        
        internal static string sCannotAddStyleToReadOnlyCssAndProvider {
            get {
                return ResourceManager.GetString("sCannotAddStyleToReadOnlyCssAndProvider", resourceCulture);
            }
        }
        
        internal static string sCannotApplyHotspot {
            get {
                return ResourceManager.GetString("sCannotApplyHotspot", resourceCulture);
            }
        }
        
        internal static string sCannotCheckOutAndEditCSS {
            get {
                return ResourceManager.GetString("sCannotCheckOutAndEditCSS", resourceCulture);
            }
        }
        
        internal static string sCannotMakeGlossary {
            get {
                return ResourceManager.GetString("sCannotMakeGlossary", resourceCulture);
            }
        }
        
        internal static string sCannotOpenFile {
            get {
                return ResourceManager.GetString("sCannotOpenFile", resourceCulture);
            }
        }
        
        internal static string sCannotRenameFile {
            get {
                return ResourceManager.GetString("sCannotRenameFile", resourceCulture);
            }
        }
        
        internal static string sCannotReplaceDocumentFile {
            get {
                return ResourceManager.GetString("sCannotReplaceDocumentFile", resourceCulture);
            }
        }
        
        internal static string sCannotSaveFile {
            get {
                return ResourceManager.GetString("sCannotSaveFile", resourceCulture);
            }
        }
        
        internal static string sCannotSaveProjectToNonEmptyFolder {
            get {
                return ResourceManager.GetString("sCannotSaveProjectToNonEmptyFolder", resourceCulture);
            }
        }
        
        internal static string sCannotUseSourceAsTargetCSS {
            get {
                return ResourceManager.GetString("sCannotUseSourceAsTargetCSS", resourceCulture);
            }
        }
        
        internal static string sCannotUseTargetAsSourceCSS {
            get {
                return ResourceManager.GetString("sCannotUseTargetAsSourceCSS", resourceCulture);
            }
        }
        
        internal static string sCategoryColumnCaption {
            get {
                return ResourceManager.GetString("sCategoryColumnCaption", resourceCulture);
            }
        }
        
        internal static string sCellProperties {
            get {
                return ResourceManager.GetString("sCellProperties", resourceCulture);
            }
        }
        
        internal static string sCenter {
            get {
                return ResourceManager.GetString("sCenter", resourceCulture);
            }
        }
        
        internal static string sChangeCSSWithNoHtmlDocs {
            get {
                return ResourceManager.GetString("sChangeCSSWithNoHtmlDocs", resourceCulture);
            }
        }
        
        internal static string sChangeStyleSheet {
            get {
                return ResourceManager.GetString("sChangeStyleSheet", resourceCulture);
            }
        }
        
        internal static string sChangeStyleType {
            get {
                return ResourceManager.GetString("sChangeStyleType", resourceCulture);
            }
        }
        
        internal static string sChangeStyleTypeAndDeleteProps {
            get {
                return ResourceManager.GetString("sChangeStyleTypeAndDeleteProps", resourceCulture);
            }
        }
        
        internal static string sChangeStyleTypeToBase {
            get {
                return ResourceManager.GetString("sChangeStyleTypeToBase", resourceCulture);
            }
        }
        
        internal static string sChangeTemplateWithNoWordDocs {
            get {
                return ResourceManager.GetString("sChangeTemplateWithNoWordDocs", resourceCulture);
            }
        }
        
        internal static string sChangingReadOnlyFileWarning {
            get {
                return ResourceManager.GetString("sChangingReadOnlyFileWarning", resourceCulture);
            }
        }
        
        internal static string sChapter1 {
            get {
                return ResourceManager.GetString("sChapter1", resourceCulture);
            }
        }
        
        internal static string sCharacterStyles {
            get {
                return ResourceManager.GetString("sCharacterStyles", resourceCulture);
            }
        }
        
        internal static string sCharsetCannotEmpty {
            get {
                return ResourceManager.GetString("sCharsetCannotEmpty", resourceCulture);
            }
        }
        
        internal static string sCheckDocIn {
            get {
                return ResourceManager.GetString("sCheckDocIn", resourceCulture);
            }
        }
        
        internal static string sCheckDocOut {
            get {
                return ResourceManager.GetString("sCheckDocOut", resourceCulture);
            }
        }
        
        internal static string sCheckOutCSSandContinue {
            get {
                return ResourceManager.GetString("sCheckOutCSSandContinue", resourceCulture);
            }
        }
        
        internal static string sCheckUpdates {
            get {
                return ResourceManager.GetString("sCheckUpdates", resourceCulture);
            }
        }
        
        internal static string sChildrenOfSelectedDocument {
            get {
                return ResourceManager.GetString("sChildrenOfSelectedDocument", resourceCulture);
            }
        }
        
        internal static string sChooseDocumentFolders {
            get {
                return ResourceManager.GetString("sChooseDocumentFolders", resourceCulture);
            }
        }
        
        internal static string sChooseDocumentSourceFolder {
            get {
                return ResourceManager.GetString("sChooseDocumentSourceFolder", resourceCulture);
            }
        }
        
        internal static string sChoosePluginFolders {
            get {
                return ResourceManager.GetString("sChoosePluginFolders", resourceCulture);
            }
        }
        
        internal static string sChoosePluginSourceFolder {
            get {
                return ResourceManager.GetString("sChoosePluginSourceFolder", resourceCulture);
            }
        }
        
        internal static string sChooseProgram {
            get {
                return ResourceManager.GetString("sChooseProgram", resourceCulture);
            }
        }
        
        internal static string sChooseTargetFolder {
            get {
                return ResourceManager.GetString("sChooseTargetFolder", resourceCulture);
            }
        }
        
        internal static string sChooseXHTMLMappingFile {
            get {
                return ResourceManager.GetString("sChooseXHTMLMappingFile", resourceCulture);
            }
        }
        
        internal static string sClearAll {
            get {
                return ResourceManager.GetString("sClearAll", resourceCulture);
            }
        }
        
        internal static string sClearFilter {
            get {
                return ResourceManager.GetString("sClearFilter", resourceCulture);
            }
        }
        
        internal static string sClearFormatting {
            get {
                return ResourceManager.GetString("sClearFormatting", resourceCulture);
            }
        }
        
        internal static string sClose {
            get {
                return ResourceManager.GetString("sClose", resourceCulture);
            }
        }
        
        internal static string sCloseProject {
            get {
                return ResourceManager.GetString("sCloseProject", resourceCulture);
            }
        }
        
        internal static string sCloseProjectAndOpenCopy {
            get {
                return ResourceManager.GetString("sCloseProjectAndOpenCopy", resourceCulture);
            }
        }
        
        internal static string sColDefinition {
            get {
                return ResourceManager.GetString("sColDefinition", resourceCulture);
            }
        }
        
        internal static string sCollapseAll {
            get {
                return ResourceManager.GetString("sCollapseAll", resourceCulture);
            }
        }
        
        internal static string sColTerm {
            get {
                return ResourceManager.GetString("sColTerm", resourceCulture);
            }
        }
        
        internal static string sColumnProperties {
            get {
                return ResourceManager.GetString("sColumnProperties", resourceCulture);
            }
        }
        
        internal static string sColumns {
            get {
                return ResourceManager.GetString("sColumns", resourceCulture);
            }
        }
        
        internal static string sCommonTargetProperties {
            get {
                return ResourceManager.GetString("sCommonTargetProperties", resourceCulture);
            }
        }
        
        internal static string sCompact {
            get {
                return ResourceManager.GetString("sCompact", resourceCulture);
            }
        }
        
        internal static string sCompacted {
            get {
                return ResourceManager.GetString("sCompacted", resourceCulture);
            }
        }
        
        internal static string sCompacting {
            get {
                return ResourceManager.GetString("sCompacting", resourceCulture);
            }
        }
        
        internal static string sCompare {
            get {
                return ResourceManager.GetString("sCompare", resourceCulture);
            }
        }
        
        internal static string sConditionalText {
            get {
                return ResourceManager.GetString("sConditionalText", resourceCulture);
            }
        }
        
        internal static string sConditionColumnCaption {
            get {
                return ResourceManager.GetString("sConditionColumnCaption", resourceCulture);
            }
        }
        
        internal static string sConflictsInStyleSheet {
            get {
                return ResourceManager.GetString("sConflictsInStyleSheet", resourceCulture);
            }
        }
        
        internal static string sConnect {
            get {
                return ResourceManager.GetString("sConnect", resourceCulture);
            }
        }
        
        internal static string sContentsFileNotExistsPrompt {
            get {
                return ResourceManager.GetString("sContentsFileNotExistsPrompt", resourceCulture);
            }
        }
        
        internal static string sContentsLocked {
            get {
                return ResourceManager.GetString("sContentsLocked", resourceCulture);
            }
        }
        
        internal static string sContextIdMustBeInteger {
            get {
                return ResourceManager.GetString("sContextIdMustBeInteger", resourceCulture);
            }
        }
        
        internal static string sContextIdMustBeUnique {
            get {
                return ResourceManager.GetString("sContextIdMustBeUnique", resourceCulture);
            }
        }
        
        internal static string sContinueNumbering {
            get {
                return ResourceManager.GetString("sContinueNumbering", resourceCulture);
            }
        }
        
        internal static string sConvert {
            get {
                return ResourceManager.GetString("sConvert", resourceCulture);
            }
        }
        
        internal static string sConvertBookToTopic {
            get {
                return ResourceManager.GetString("sConvertBookToTopic", resourceCulture);
            }
        }
        
        internal static string sConvertD2H {
            get {
                return ResourceManager.GetString("sConvertD2H", resourceCulture);
            }
        }
        
        internal static string sConvertDocumentToXHTML {
            get {
                return ResourceManager.GetString("sConvertDocumentToXHTML", resourceCulture);
            }
        }
        
        internal static string sConvertDocumentToXHTMLBatch {
            get {
                return ResourceManager.GetString("sConvertDocumentToXHTMLBatch", resourceCulture);
            }
        }
        
        internal static string sConvertHtml {
            get {
                return ResourceManager.GetString("sConvertHtml", resourceCulture);
            }
        }
        
        internal static string sConverting {
            get {
                return ResourceManager.GetString("sConverting", resourceCulture);
            }
        }
        
        internal static string sConvertingBackupWarningMulti {
            get {
                return ResourceManager.GetString("sConvertingBackupWarningMulti", resourceCulture);
            }
        }
        
        internal static string sConvertingBackupWarningSingle {
            get {
                return ResourceManager.GetString("sConvertingBackupWarningSingle", resourceCulture);
            }
        }
        
        internal static string sConvertingDataError {
            get {
                return ResourceManager.GetString("sConvertingDataError", resourceCulture);
            }
        }
        
        internal static string sConvertMenu {
            get {
                return ResourceManager.GetString("sConvertMenu", resourceCulture);
            }
        }
        
        internal static string sConvertRHHtml {
            get {
                return ResourceManager.GetString("sConvertRHHtml", resourceCulture);
            }
        }
        
        internal static string sConvertRHWord {
            get {
                return ResourceManager.GetString("sConvertRHWord", resourceCulture);
            }
        }
        
        internal static string sConvertTopicToBook {
            get {
                return ResourceManager.GetString("sConvertTopicToBook", resourceCulture);
            }
        }
        
        internal static string sConvertWinHelp {
            get {
                return ResourceManager.GetString("sConvertWinHelp", resourceCulture);
            }
        }
        
        internal static string sCopy {
            get {
                return ResourceManager.GetString("sCopy", resourceCulture);
            }
        }
        
        internal static string sCopyAllFiles {
            get {
                return ResourceManager.GetString("sCopyAllFiles", resourceCulture);
            }
        }
        
        internal static string sCopyBackgroundPictureError {
            get {
                return ResourceManager.GetString("sCopyBackgroundPictureError", resourceCulture);
            }
        }
        
        internal static string sCopyCSSError {
            get {
                return ResourceManager.GetString("sCopyCSSError", resourceCulture);
            }
        }
        
        internal static string sCopyErrorTemplate {
            get {
                return ResourceManager.GetString("sCopyErrorTemplate", resourceCulture);
            }
        }
        
        internal static string sCopyFromNewProjectError {
            get {
                return ResourceManager.GetString("sCopyFromNewProjectError", resourceCulture);
            }
        }
        
        internal static string sCopyHubContentsError {
            get {
                return ResourceManager.GetString("sCopyHubContentsError", resourceCulture);
            }
        }
        
        internal static string sCopyingFile {
            get {
                return ResourceManager.GetString("sCopyingFile", resourceCulture);
            }
        }
        
        internal static string sCopyLink {
            get {
                return ResourceManager.GetString("sCopyLink", resourceCulture);
            }
        }
        
        internal static string sCopyProjectDesc {
            get {
                return ResourceManager.GetString("sCopyProjectDesc", resourceCulture);
            }
        }
        
        internal static string sCopyProjectSettingsError {
            get {
                return ResourceManager.GetString("sCopyProjectSettingsError", resourceCulture);
            }
        }
        
        internal static string sCopySearchStopListError {
            get {
                return ResourceManager.GetString("sCopySearchStopListError", resourceCulture);
            }
        }
        
        internal static string sCopyTemplateError {
            get {
                return ResourceManager.GetString("sCopyTemplateError", resourceCulture);
            }
        }
        
        internal static string sCreateBook {
            get {
                return ResourceManager.GetString("sCreateBook", resourceCulture);
            }
        }
        
        internal static string sCreateNewDocument {
            get {
                return ResourceManager.GetString("sCreateNewDocument", resourceCulture);
            }
        }
        
        internal static string sCreateNonStandardTag {
            get {
                return ResourceManager.GetString("sCreateNonStandardTag", resourceCulture);
            }
        }
        
        internal static string sCSSTypeMax {
            get {
                return ResourceManager.GetString("sCSSTypeMax", resourceCulture);
            }
        }
        
        internal static string sCSSTypeMin {
            get {
                return ResourceManager.GetString("sCSSTypeMin", resourceCulture);
            }
        }
        
        internal static string sCustomRelatedTopic {
            get {
                return ResourceManager.GetString("sCustomRelatedTopic", resourceCulture);
            }
        }
        
        internal static string sCustomSetOfStylesDesc {
            get {
                return ResourceManager.GetString("sCustomSetOfStylesDesc", resourceCulture);
            }
        }
        
        internal static string sCustomTemplateDesc {
            get {
                return ResourceManager.GetString("sCustomTemplateDesc", resourceCulture);
            }
        }
        
        internal static string sCut {
            get {
                return ResourceManager.GetString("sCut", resourceCulture);
            }
        }
        
        internal static string sD2HAbout {
            get {
                return ResourceManager.GetString("sD2HAbout", resourceCulture);
            }
        }
        
        internal static string sD2HArticles {
            get {
                return ResourceManager.GetString("sD2HArticles", resourceCulture);
            }
        }
        
        internal static string sD2HFilesFilter {
            get {
                return ResourceManager.GetString("sD2HFilesFilter", resourceCulture);
            }
        }
        
        internal static string sD2HHelp {
            get {
                return ResourceManager.GetString("sD2HHelp", resourceCulture);
            }
        }
        
        internal static string sD2HHomePage {
            get {
                return ResourceManager.GetString("sD2HHomePage", resourceCulture);
            }
        }
        
        internal static string sD2HManual {
            get {
                return ResourceManager.GetString("sD2HManual", resourceCulture);
            }
        }
        
        internal static string sD2HMLAddTopic {
            get {
                return ResourceManager.GetString("sD2HMLAddTopic", resourceCulture);
            }
        }
        
        internal static string sD2HmlApplyAsComment {
            get {
                return ResourceManager.GetString("sD2HmlApplyAsComment", resourceCulture);
            }
        }
        
        internal static string sD2HmlApplyVisibility {
            get {
                return ResourceManager.GetString("sD2HmlApplyVisibility", resourceCulture);
            }
        }
        
        internal static string sD2HmlBadAsciiName {
            get {
                return ResourceManager.GetString("sD2HmlBadAsciiName", resourceCulture);
            }
        }
        
        internal static string sD2HmlBadHTMLExtenstion {
            get {
                return ResourceManager.GetString("sD2HmlBadHTMLExtenstion", resourceCulture);
            }
        }
        
        internal static string sD2HMLDefaultGroup {
            get {
                return ResourceManager.GetString("sD2HMLDefaultGroup", resourceCulture);
            }
        }
        
        internal static string sD2HMLDefaultKeyword {
            get {
                return ResourceManager.GetString("sD2HMLDefaultKeyword", resourceCulture);
            }
        }
        
        internal static string sD2HMLDefaultLink {
            get {
                return ResourceManager.GetString("sD2HMLDefaultLink", resourceCulture);
            }
        }
        
        internal static string sD2HMLDefaultLinkTag {
            get {
                return ResourceManager.GetString("sD2HMLDefaultLinkTag", resourceCulture);
            }
        }
        
        internal static string sD2HMLDefaultTarget {
            get {
                return ResourceManager.GetString("sD2HMLDefaultTarget", resourceCulture);
            }
        }
        
        internal static string sD2HMLDefaultValue {
            get {
                return ResourceManager.GetString("sD2HMLDefaultValue", resourceCulture);
            }
        }
        
        internal static string sD2HMLDefaultVariable {
            get {
                return ResourceManager.GetString("sD2HMLDefaultVariable", resourceCulture);
            }
        }
        
        internal static string sD2HMLDeleteTopics {
            get {
                return ResourceManager.GetString("sD2HMLDeleteTopics", resourceCulture);
            }
        }
        
        internal static string sD2HMLDeleteTopicsPromt {
            get {
                return ResourceManager.GetString("sD2HMLDeleteTopicsPromt", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionAsciiName {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionAsciiName", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionAttribute {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionAttribute", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionBookmark {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionBookmark", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionButton {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionButton", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionButtonLabel {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionButtonLabel", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionComments {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionComments", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionContentsTitle {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionContentsTitle", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionContextID {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionContextID", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionDefault {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionDefault", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionDefinedByText {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionDefinedByText", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionDisplayAsButton {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionDisplayAsButton", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionDisplayTitle {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionDisplayTitle", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionDocument {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionDocument", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionGroup {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionGroup", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionHidden {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionHidden", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionInlineDropdown {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionInlineDropdown", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionInlineDropdownText {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionInlineDropdownText", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionInlineExpand {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionInlineExpand", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionInlineExpandText {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionInlineExpandText", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionInlinePopup {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionInlinePopup", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionInlinePopupText {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionInlinePopupText", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionKeyword {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionKeyword", resourceCulture);
            }
        }
        
        internal static string sD2HMLDesctiptionKeywordGroupDisplayIn {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionKeywordGroupDisplayIn", resourceCulture);
            }
        }
    }
}
