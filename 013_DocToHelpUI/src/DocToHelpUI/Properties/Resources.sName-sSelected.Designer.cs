namespace DocToHelpUI.Properties {
    
    
    internal partial class Resources {
        
        internal static string sNameColumnCaption {
            get {
                return ResourceManager.GetString("sNameColumnCaption", resourceCulture);
            }
        }
        
        internal static string sNaturalSearchProperties {
            get {
                return ResourceManager.GetString("sNaturalSearchProperties", resourceCulture);
            }
        }
        
        internal static string sNeedSelection {
            get {
                return ResourceManager.GetString("sNeedSelection", resourceCulture);
            }
        }
        
        internal static string sNetHelpMergeFileFilter {
            get {
                return ResourceManager.GetString("sNetHelpMergeFileFilter", resourceCulture);
            }
        }
        
        internal static string sNewAttributeName {
            get {
                return ResourceManager.GetString("sNewAttributeName", resourceCulture);
            }
        }
        
        internal static string sNewAttributeValue {
            get {
                return ResourceManager.GetString("sNewAttributeValue", resourceCulture);
            }
        }
        
        internal static string sNewBook {
            get {
                return ResourceManager.GetString("sNewBook", resourceCulture);
            }
        }
        
        internal static string sNewGlossaryTerm {
            get {
                return ResourceManager.GetString("sNewGlossaryTerm", resourceCulture);
            }
        }
        
        internal static string sNewGroup {
            get {
                return ResourceManager.GetString("sNewGroup", resourceCulture);
            }
        }
        
        internal static string sNewKeyword {
            get {
                return ResourceManager.GetString("sNewKeyword", resourceCulture);
            }
        }
        
        internal static string sNewLinkTag {
            get {
                return ResourceManager.GetString("sNewLinkTag", resourceCulture);
            }
        }
        
        internal static string sNewProject {
            get {
                return ResourceManager.GetString("sNewProject", resourceCulture);
            }
        }
        
        internal static string sNewProjectCopyFrom {
            get {
                return ResourceManager.GetString("sNewProjectCopyFrom", resourceCulture);
            }
        }
        
        internal static string sNewProjectCSSType {
            get {
                return ResourceManager.GetString("sNewProjectCSSType", resourceCulture);
            }
        }
        
        internal static string sNewProjectDefaultDirectory {
            get {
                return ResourceManager.GetString("sNewProjectDefaultDirectory", resourceCulture);
            }
        }
        
        internal static string sNewProjectDocument {
            get {
                return ResourceManager.GetString("sNewProjectDocument", resourceCulture);
            }
        }
        
        internal static string sNewProjectFileName {
            get {
                return ResourceManager.GetString("sNewProjectFileName", resourceCulture);
            }
        }
        
        internal static string sNewProjectTarget {
            get {
                return ResourceManager.GetString("sNewProjectTarget", resourceCulture);
            }
        }
        
        internal static string sNewProjectTemplate {
            get {
                return ResourceManager.GetString("sNewProjectTemplate", resourceCulture);
            }
        }
        
        internal static string sNewScriptName {
            get {
                return ResourceManager.GetString("sNewScriptName", resourceCulture);
            }
        }
        
        internal static string sNewStyle {
            get {
                return ResourceManager.GetString("sNewStyle", resourceCulture);
            }
        }
        
        internal static string sNewStyleName {
            get {
                return ResourceManager.GetString("sNewStyleName", resourceCulture);
            }
        }
        
        internal static string sNewTargetName {
            get {
                return ResourceManager.GetString("sNewTargetName", resourceCulture);
            }
        }
        
        internal static string sNewTopicType {
            get {
                return ResourceManager.GetString("sNewTopicType", resourceCulture);
            }
        }
        
        internal static string sNewWindowName {
            get {
                return ResourceManager.GetString("sNewWindowName", resourceCulture);
            }
        }
        
        internal static string sNext {
            get {
                return ResourceManager.GetString("sNext", resourceCulture);
            }
        }
        
        internal static string sNo {
            get {
                return ResourceManager.GetString("sNo", resourceCulture);
            }
        }
        
        internal static string sNoGalleryStyle {
            get {
                return ResourceManager.GetString("sNoGalleryStyle", resourceCulture);
            }
        }
        
        internal static string sNone {
            get {
                return ResourceManager.GetString("sNone", resourceCulture);
            }
        }
        
        internal static string sNoOpenProject {
            get {
                return ResourceManager.GetString("sNoOpenProject", resourceCulture);
            }
        }
        
        internal static string sNoProWordHasHTML {
            get {
                return ResourceManager.GetString("sNoProWordHasHTML", resourceCulture);
            }
        }
        
        internal static string sNoRecentDocuments {
            get {
                return ResourceManager.GetString("sNoRecentDocuments", resourceCulture);
            }
        }
        
        internal static string sNormal {
            get {
                return ResourceManager.GetString("sNormal", resourceCulture);
            }
        }
        
        internal static string sNormal8x11 {
            get {
                return ResourceManager.GetString("sNormal8x11", resourceCulture);
            }
        }
        
        internal static string sNormal8x11NoLeftIndent {
            get {
                return ResourceManager.GetString("sNormal8x11NoLeftIndent", resourceCulture);
            }
        }
        
        internal static string sNormalA4 {
            get {
                return ResourceManager.GetString("sNormalA4", resourceCulture);
            }
        }
        
        internal static string sNoStyle {
            get {
                return ResourceManager.GetString("sNoStyle", resourceCulture);
            }
        }
        
        internal static string sNoStylesInDocument {
            get {
                return ResourceManager.GetString("sNoStylesInDocument", resourceCulture);
            }
        }
        
        internal static string sNotAbsolutePath {
            get {
                return ResourceManager.GetString("sNotAbsolutePath", resourceCulture);
            }
        }
        
        internal static string sNotEnoughAccessRights {
            get {
                return ResourceManager.GetString("sNotEnoughAccessRights", resourceCulture);
            }
        }
        
        internal static string sNothingIsAdded {
            get {
                return ResourceManager.GetString("sNothingIsAdded", resourceCulture);
            }
        }
        
        internal static string sNotInBeta {
            get {
                return ResourceManager.GetString("sNotInBeta", resourceCulture);
            }
        }
        
        internal static string sNoTopicsRelated {
            get {
                return ResourceManager.GetString("sNoTopicsRelated", resourceCulture);
            }
        }
        
        internal static string sNumbering {
            get {
                return ResourceManager.GetString("sNumbering", resourceCulture);
            }
        }
        
        internal static string sOpenDocument {
            get {
                return ResourceManager.GetString("sOpenDocument", resourceCulture);
            }
        }
        
        internal static string sOpenDocumentWith {
            get {
                return ResourceManager.GetString("sOpenDocumentWith", resourceCulture);
            }
        }
        
        internal static string sOpenDocumentWithWord {
            get {
                return ResourceManager.GetString("sOpenDocumentWithWord", resourceCulture);
            }
        }
        
        internal static string sOpeningProject {
            get {
                return ResourceManager.GetString("sOpeningProject", resourceCulture);
            }
        }
        
        internal static string sOpeningTopic {
            get {
                return ResourceManager.GetString("sOpeningTopic", resourceCulture);
            }
        }
        
        internal static string sOpenProject {
            get {
                return ResourceManager.GetString("sOpenProject", resourceCulture);
            }
        }
        
        internal static string sOpenProjectMenu {
            get {
                return ResourceManager.GetString("sOpenProjectMenu", resourceCulture);
            }
        }
        
        internal static string sOpenTopic {
            get {
                return ResourceManager.GetString("sOpenTopic", resourceCulture);
            }
        }
        
        internal static string sOptions {
            get {
                return ResourceManager.GetString("sOptions", resourceCulture);
            }
        }
        
        internal static string sOptionsD2H {
            get {
                return ResourceManager.GetString("sOptionsD2H", resourceCulture);
            }
        }
        
        internal static string sOrderColumnCaption {
            get {
                return ResourceManager.GetString("sOrderColumnCaption", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap sort_16x16 {
            get {
                object obj = ResourceManager.GetObject("sort_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap source_group_16x16 {
            get {
                object obj = ResourceManager.GetObject("source_group_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SourceFolderBad {
            get {
                object obj = ResourceManager.GetObject("SourceFolderBad", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SourceFolderGood {
            get {
                object obj = ResourceManager.GetObject("SourceFolderGood", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string sOutputPage {
            get {
                return ResourceManager.GetString("sOutputPage", resourceCulture);
            }
        }
        
        internal static string sOverrideStyle {
            get {
                return ResourceManager.GetString("sOverrideStyle", resourceCulture);
            }
        }
        
        internal static string sOverrideTag {
            get {
                return ResourceManager.GetString("sOverrideTag", resourceCulture);
            }
        }
        
        internal static string sOverwritePrompt {
            get {
                return ResourceManager.GetString("sOverwritePrompt", resourceCulture);
            }
        }
        
        internal static string sPageNofM {
            get {
                return ResourceManager.GetString("sPageNofM", resourceCulture);
            }
        }
        
        internal static string sParagraphStyles {
            get {
                return ResourceManager.GetString("sParagraphStyles", resourceCulture);
            }
        }
        
        internal static string sPaste {
            get {
                return ResourceManager.GetString("sPaste", resourceCulture);
            }
        }
        
        internal static string sPathNotExists {
            get {
                return ResourceManager.GetString("sPathNotExists", resourceCulture);
            }
        }
        
        internal static string sPathNotExistsOrDeviceNotReady {
            get {
                return ResourceManager.GetString("sPathNotExistsOrDeviceNotReady", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Spelling {
            get {
                object obj = ResourceManager.GetObject("Spelling", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Spelling16 {
            get {
                object obj = ResourceManager.GetObject("Spelling16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string sPendingChange {
            get {
                return ResourceManager.GetString("sPendingChange", resourceCulture);
            }
        }
        
        internal static string sPercent {
            get {
                return ResourceManager.GetString("sPercent", resourceCulture);
            }
        }
        
        internal static string sPercentages {
            get {
                return ResourceManager.GetString("sPercentages", resourceCulture);
            }
        }
        
        internal static string sPictureProperties {
            get {
                return ResourceManager.GetString("sPictureProperties", resourceCulture);
            }
        }
        
        internal static string sPixels {
            get {
                return ResourceManager.GetString("sPixels", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap splash {
            get {
                object obj = ResourceManager.GetObject("splash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap splitcells_16x16 {
            get {
                object obj = ResourceManager.GetObject("splitcells_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap splitcells_32x32 {
            get {
                object obj = ResourceManager.GetObject("splitcells_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap splittable_32x32 {
            get {
                object obj = ResourceManager.GetObject("splittable_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string sPluggableDocument {
            get {
                return ResourceManager.GetString("sPluggableDocument", resourceCulture);
            }
        }
        
        internal static string sPluginOutSource {
            get {
                return ResourceManager.GetString("sPluginOutSource", resourceCulture);
            }
        }
        
        internal static string sPluginType {
            get {
                return ResourceManager.GetString("sPluginType", resourceCulture);
            }
        }
        
        internal static string sPopulateContents {
            get {
                return ResourceManager.GetString("sPopulateContents", resourceCulture);
            }
        }
        
        internal static string sPopulateDocuments {
            get {
                return ResourceManager.GetString("sPopulateDocuments", resourceCulture);
            }
        }
        
        internal static string sPopulateErrors {
            get {
                return ResourceManager.GetString("sPopulateErrors", resourceCulture);
            }
        }
        
        internal static string sPopulateGroups {
            get {
                return ResourceManager.GetString("sPopulateGroups", resourceCulture);
            }
        }
        
        internal static string sPopulateKeywords {
            get {
                return ResourceManager.GetString("sPopulateKeywords", resourceCulture);
            }
        }
        
        internal static string sPopulateTeam {
            get {
                return ResourceManager.GetString("sPopulateTeam", resourceCulture);
            }
        }
        
        internal static string sPopulateTopics {
            get {
                return ResourceManager.GetString("sPopulateTopics", resourceCulture);
            }
        }
        
        internal static string sPreview {
            get {
                return ResourceManager.GetString("sPreview", resourceCulture);
            }
        }
        
        internal static string sPreviewHelp20 {
            get {
                return ResourceManager.GetString("sPreviewHelp20", resourceCulture);
            }
        }
        
        internal static string sPreviewHelp3 {
            get {
                return ResourceManager.GetString("sPreviewHelp3", resourceCulture);
            }
        }
        
        internal static string sPreviewManual {
            get {
                return ResourceManager.GetString("sPreviewManual", resourceCulture);
            }
        }
        
        internal static string sPrint {
            get {
                return ResourceManager.GetString("sPrint", resourceCulture);
            }
        }
        
        internal static string sPrinting {
            get {
                return ResourceManager.GetString("sPrinting", resourceCulture);
            }
        }
        
        internal static string sPrintMenu {
            get {
                return ResourceManager.GetString("sPrintMenu", resourceCulture);
            }
        }
        
        internal static string sPrintPreview {
            get {
                return ResourceManager.GetString("sPrintPreview", resourceCulture);
            }
        }
        
        internal static string sProcessingFile {
            get {
                return ResourceManager.GetString("sProcessingFile", resourceCulture);
            }
        }
        
        internal static string sProjectAlreadyOpened {
            get {
                return ResourceManager.GetString("sProjectAlreadyOpened", resourceCulture);
            }
        }
        
        internal static string sProjectAlreadyShared {
            get {
                return ResourceManager.GetString("sProjectAlreadyShared", resourceCulture);
            }
        }
        
        internal static string sProjectCannotBeCreated {
            get {
                return ResourceManager.GetString("sProjectCannotBeCreated", resourceCulture);
            }
        }
        
        internal static string sProjectEditedNow {
            get {
                return ResourceManager.GetString("sProjectEditedNow", resourceCulture);
            }
        }
        
        internal static string sProjectEditedNowCannotWork {
            get {
                return ResourceManager.GetString("sProjectEditedNowCannotWork", resourceCulture);
            }
        }
        
        internal static string sProjectNameEmpty {
            get {
                return ResourceManager.GetString("sProjectNameEmpty", resourceCulture);
            }
        }
        
        internal static string sProjectSavedTo {
            get {
                return ResourceManager.GetString("sProjectSavedTo", resourceCulture);
            }
        }
        
        internal static string sPromptApplyChangesToAllSelectedTopics {
            get {
                return ResourceManager.GetString("sPromptApplyChangesToAllSelectedTopics", resourceCulture);
            }
        }
        
        internal static string sPromptChangeDefaultCharset {
            get {
                return ResourceManager.GetString("sPromptChangeDefaultCharset", resourceCulture);
            }
        }
        
        internal static string sPromptChangeDefaultCodePage {
            get {
                return ResourceManager.GetString("sPromptChangeDefaultCodePage", resourceCulture);
            }
        }
        
        internal static string sPromptChangeStyleProperties {
            get {
                return ResourceManager.GetString("sPromptChangeStyleProperties", resourceCulture);
            }
        }
        
        internal static string sPromptCharsetNotExistInCurrentOS {
            get {
                return ResourceManager.GetString("sPromptCharsetNotExistInCurrentOS", resourceCulture);
            }
        }
        
        internal static string sPromptConvertXHTML {
            get {
                return ResourceManager.GetString("sPromptConvertXHTML", resourceCulture);
            }
        }
        
        internal static string sPromptConvertXHTMLBatch {
            get {
                return ResourceManager.GetString("sPromptConvertXHTMLBatch", resourceCulture);
            }
        }
        
        internal static string sPromptEditAllSelectedTopics {
            get {
                return ResourceManager.GetString("sPromptEditAllSelectedTopics", resourceCulture);
            }
        }
        
        internal static string sPromptInstallTarget {
            get {
                return ResourceManager.GetString("sPromptInstallTarget", resourceCulture);
            }
        }
        
        internal static string sPromptJavaHelpSetUnicode {
            get {
                return ResourceManager.GetString("sPromptJavaHelpSetUnicode", resourceCulture);
            }
        }
        
        internal static string sPromptJavaHelpSystemColor {
            get {
                return ResourceManager.GetString("sPromptJavaHelpSystemColor", resourceCulture);
            }
        }
        
        internal static string sPromptNetHelpSetJavaSearchWhenUnicode {
            get {
                return ResourceManager.GetString("sPromptNetHelpSetJavaSearchWhenUnicode", resourceCulture);
            }
        }
        
        internal static string sPromptNetHelpSetUnicodeWhenJavaSearch {
            get {
                return ResourceManager.GetString("sPromptNetHelpSetUnicodeWhenJavaSearch", resourceCulture);
            }
        }
        
        internal static string sPromptNetHelpSystemColor {
            get {
                return ResourceManager.GetString("sPromptNetHelpSystemColor", resourceCulture);
            }
        }
        
        internal static string sPromptOpenAllSelectedOrOnlyCurrentDocument {
            get {
                return ResourceManager.GetString("sPromptOpenAllSelectedOrOnlyCurrentDocument", resourceCulture);
            }
        }
        
        internal static string sPromptRemoveOriginalFileOnXHTMLConverting {
            get {
                return ResourceManager.GetString("sPromptRemoveOriginalFileOnXHTMLConverting", resourceCulture);
            }
        }
        
        internal static string sPromptRemoveOriginalFileOnXHTMLConvertingBatch {
            get {
                return ResourceManager.GetString("sPromptRemoveOriginalFileOnXHTMLConvertingBatch", resourceCulture);
            }
        }
        
        internal static string sPromptRemoveVariable {
            get {
                return ResourceManager.GetString("sPromptRemoveVariable", resourceCulture);
            }
        }
        
        internal static string sPromptRemoveVariableText {
            get {
                return ResourceManager.GetString("sPromptRemoveVariableText", resourceCulture);
            }
        }
        
        internal static string sPromptTargetFolderNotEmpty {
            get {
                return ResourceManager.GetString("sPromptTargetFolderNotEmpty", resourceCulture);
            }
        }
        
        internal static string sPromptTargetFolderOutOfProject {
            get {
                return ResourceManager.GetString("sPromptTargetFolderOutOfProject", resourceCulture);
            }
        }
        
        internal static string sPromptTargetWillBeRebuild {
            get {
                return ResourceManager.GetString("sPromptTargetWillBeRebuild", resourceCulture);
            }
        }
        
        internal static string sPromptToRewriteCheckedOutCSS {
            get {
                return ResourceManager.GetString("sPromptToRewriteCheckedOutCSS", resourceCulture);
            }
        }
        
        internal static string sPromptToRewriteCSS {
            get {
                return ResourceManager.GetString("sPromptToRewriteCSS", resourceCulture);
            }
        }
        
        internal static string sProperties {
            get {
                return ResourceManager.GetString("sProperties", resourceCulture);
            }
        }
        
        internal static string sPropertiesCommand {
            get {
                return ResourceManager.GetString("sPropertiesCommand", resourceCulture);
            }
        }
        
        internal static string sProperty {
            get {
                return ResourceManager.GetString("sProperty", resourceCulture);
            }
        }
        
        internal static string sPropertySizeMax {
            get {
                return ResourceManager.GetString("sPropertySizeMax", resourceCulture);
            }
        }
        
        internal static string sPropertySizeMin {
            get {
                return ResourceManager.GetString("sPropertySizeMin", resourceCulture);
            }
        }
        
        internal static string sPurge {
            get {
                return ResourceManager.GetString("sPurge", resourceCulture);
            }
        }
        
        internal static string sPurgeDeletedTopicsPrompt {
            get {
                return ResourceManager.GetString("sPurgeDeletedTopicsPrompt", resourceCulture);
            }
        }
        
        internal static string sPurgeSharedTopics {
            get {
                return ResourceManager.GetString("sPurgeSharedTopics", resourceCulture);
            }
        }
        
        internal static string sPurgingDeletedTopics {
            get {
                return ResourceManager.GetString("sPurgingDeletedTopics", resourceCulture);
            }
        }
        
        internal static string sQuickPrint {
            get {
                return ResourceManager.GetString("sQuickPrint", resourceCulture);
            }
        }
        
        internal static string sReady {
            get {
                return ResourceManager.GetString("sReady", resourceCulture);
            }
        }
        
        internal static string sRebuildAll {
            get {
                return ResourceManager.GetString("sRebuildAll", resourceCulture);
            }
        }
        
        internal static string sRebuildingTOC {
            get {
                return ResourceManager.GetString("sRebuildingTOC", resourceCulture);
            }
        }
        
        internal static string sRebuildTargetPrompt {
            get {
                return ResourceManager.GetString("sRebuildTargetPrompt", resourceCulture);
            }
        }
        
        internal static string sRebuildTargetTocPrompt {
            get {
                return ResourceManager.GetString("sRebuildTargetTocPrompt", resourceCulture);
            }
        }
        
        internal static string sRebuildToc {
            get {
                return ResourceManager.GetString("sRebuildToc", resourceCulture);
            }
        }
        
        internal static string sRebuildTocPrompt {
            get {
                return ResourceManager.GetString("sRebuildTocPrompt", resourceCulture);
            }
        }
        
        internal static string sRecentProjects {
            get {
                return ResourceManager.GetString("sRecentProjects", resourceCulture);
            }
        }
        
        internal static string sRedo {
            get {
                return ResourceManager.GetString("sRedo", resourceCulture);
            }
        }
        
        internal static string sRefreshingServer {
            get {
                return ResourceManager.GetString("sRefreshingServer", resourceCulture);
            }
        }
        
        internal static string sRefreshView {
            get {
                return ResourceManager.GetString("sRefreshView", resourceCulture);
            }
        }
        
        internal static string sRegion {
            get {
                return ResourceManager.GetString("sRegion", resourceCulture);
            }
        }
        
        internal static string sRemoveDocument {
            get {
                return ResourceManager.GetString("sRemoveDocument", resourceCulture);
            }
        }
        
        internal static string sRemoveDocumentMultiuserPrompt {
            get {
                return ResourceManager.GetString("sRemoveDocumentMultiuserPrompt", resourceCulture);
            }
        }
        
        internal static string sRemoveFilePrompt {
            get {
                return ResourceManager.GetString("sRemoveFilePrompt", resourceCulture);
            }
        }
        
        internal static string sRemoveFilesPrompt {
            get {
                return ResourceManager.GetString("sRemoveFilesPrompt", resourceCulture);
            }
        }
        
        internal static string sRemoveGroup {
            get {
                return ResourceManager.GetString("sRemoveGroup", resourceCulture);
            }
        }
        
        internal static string sRemoveGroupPrompt {
            get {
                return ResourceManager.GetString("sRemoveGroupPrompt", resourceCulture);
            }
        }
        
        internal static string sRemoveKeyword {
            get {
                return ResourceManager.GetString("sRemoveKeyword", resourceCulture);
            }
        }
        
        internal static string sRemoveKeywordPrompt {
            get {
                return ResourceManager.GetString("sRemoveKeywordPrompt", resourceCulture);
            }
        }
        
        internal static string sRemoveLinkTag {
            get {
                return ResourceManager.GetString("sRemoveLinkTag", resourceCulture);
            }
        }
        
        internal static string sRemoveLocalFormattingMessage {
            get {
                return ResourceManager.GetString("sRemoveLocalFormattingMessage", resourceCulture);
            }
        }
        
        internal static string sRemoveScriptPrompt {
            get {
                return ResourceManager.GetString("sRemoveScriptPrompt", resourceCulture);
            }
        }
        
        internal static string sRemoveSort {
            get {
                return ResourceManager.GetString("sRemoveSort", resourceCulture);
            }
        }
        
        internal static string sRemoveSourceCSS {
            get {
                return ResourceManager.GetString("sRemoveSourceCSS", resourceCulture);
            }
        }
        
        internal static string sRemoveSourceTemplates {
            get {
                return ResourceManager.GetString("sRemoveSourceTemplates", resourceCulture);
            }
        }
        
        internal static string sRemoveStylePrompt {
            get {
                return ResourceManager.GetString("sRemoveStylePrompt", resourceCulture);
            }
        }
        
        internal static string sRemoveTargetCSS {
            get {
                return ResourceManager.GetString("sRemoveTargetCSS", resourceCulture);
            }
        }
        
        internal static string sRemoveTargetPrompt {
            get {
                return ResourceManager.GetString("sRemoveTargetPrompt", resourceCulture);
            }
        }
        
        internal static string sRemoveTargetTemplates {
            get {
                return ResourceManager.GetString("sRemoveTargetTemplates", resourceCulture);
            }
        }
        
        internal static string sRemoveTargetTocPrompt {
            get {
                return ResourceManager.GetString("sRemoveTargetTocPrompt", resourceCulture);
            }
        }
        
        internal static string sRemoveTeamFilePrompt {
            get {
                return ResourceManager.GetString("sRemoveTeamFilePrompt", resourceCulture);
            }
        }
        
        internal static string sRemoveTeamFilesPrompt {
            get {
                return ResourceManager.GetString("sRemoveTeamFilesPrompt", resourceCulture);
            }
        }
        
        internal static string sRemoveTemplateCannotCurrent {
            get {
                return ResourceManager.GetString("sRemoveTemplateCannotCurrent", resourceCulture);
            }
        }
        
        internal static string sRemoveTopic {
            get {
                return ResourceManager.GetString("sRemoveTopic", resourceCulture);
            }
        }
        
        internal static string sRemoveUsedStylePrompt {
            get {
                return ResourceManager.GetString("sRemoveUsedStylePrompt", resourceCulture);
            }
        }
        
        internal static string sRemoveVarDoc {
            get {
                return ResourceManager.GetString("sRemoveVarDoc", resourceCulture);
            }
        }
        
        internal static string sRemoveVC {
            get {
                return ResourceManager.GetString("sRemoveVC", resourceCulture);
            }
        }
        
        internal static string sRemoveWindowPrompt {
            get {
                return ResourceManager.GetString("sRemoveWindowPrompt", resourceCulture);
            }
        }
        
        internal static string sRemovingDoc {
            get {
                return ResourceManager.GetString("sRemovingDoc", resourceCulture);
            }
        }
        
        internal static string sRenameDocument {
            get {
                return ResourceManager.GetString("sRenameDocument", resourceCulture);
            }
        }
        
        internal static string sRenameGroup {
            get {
                return ResourceManager.GetString("sRenameGroup", resourceCulture);
            }
        }
        
        internal static string sRenameKeyword {
            get {
                return ResourceManager.GetString("sRenameKeyword", resourceCulture);
            }
        }
        
        internal static string sRenameLinkTag {
            get {
                return ResourceManager.GetString("sRenameLinkTag", resourceCulture);
            }
        }
        
        internal static string sRenameTopic {
            get {
                return ResourceManager.GetString("sRenameTopic", resourceCulture);
            }
        }
        
        internal static string sRenameVarDoc {
            get {
                return ResourceManager.GetString("sRenameVarDoc", resourceCulture);
            }
        }
        
        internal static string sRenderingReport {
            get {
                return ResourceManager.GetString("sRenderingReport", resourceCulture);
            }
        }
        
        internal static string sReplaceFile {
            get {
                return ResourceManager.GetString("sReplaceFile", resourceCulture);
            }
        }
        
        internal static string sReportExportFilter {
            get {
                return ResourceManager.GetString("sReportExportFilter", resourceCulture);
            }
        }
        
        internal static string sReports {
            get {
                return ResourceManager.GetString("sReports", resourceCulture);
            }
        }
        
        internal static string sReportsMenu {
            get {
                return ResourceManager.GetString("sReportsMenu", resourceCulture);
            }
        }
        
        internal static string sResetColumnLayout {
            get {
                return ResourceManager.GetString("sResetColumnLayout", resourceCulture);
            }
        }
        
        internal static string sResetDocumentTargetDependentProperties {
            get {
                return ResourceManager.GetString("sResetDocumentTargetDependentProperties", resourceCulture);
            }
        }
        
        internal static string sRestartNumbering {
            get {
                return ResourceManager.GetString("sRestartNumbering", resourceCulture);
            }
        }
        
        internal static string sRestoreProjectFromRepository {
            get {
                return ResourceManager.GetString("sRestoreProjectFromRepository", resourceCulture);
            }
        }
        
        internal static string sRestoringBackupCopy {
            get {
                return ResourceManager.GetString("sRestoringBackupCopy", resourceCulture);
            }
        }
        
        internal static string sRetrieved {
            get {
                return ResourceManager.GetString("sRetrieved", resourceCulture);
            }
        }
        
        internal static string sRichContent {
            get {
                return ResourceManager.GetString("sRichContent", resourceCulture);
            }
        }
        
        internal static string sRowProperties {
            get {
                return ResourceManager.GetString("sRowProperties", resourceCulture);
            }
        }
        
        internal static string sSamplesUpgradeError {
            get {
                return ResourceManager.GetString("sSamplesUpgradeError", resourceCulture);
            }
        }
        
        internal static string sSave {
            get {
                return ResourceManager.GetString("sSave", resourceCulture);
            }
        }
        
        internal static string sSaveAll {
            get {
                return ResourceManager.GetString("sSaveAll", resourceCulture);
            }
        }
        
        internal static string sSaveAs {
            get {
                return ResourceManager.GetString("sSaveAs", resourceCulture);
            }
        }
        
        internal static string sSaveAsMessage {
            get {
                return ResourceManager.GetString("sSaveAsMessage", resourceCulture);
            }
        }
        
        internal static string sSaveChangesToFilePrompt {
            get {
                return ResourceManager.GetString("sSaveChangesToFilePrompt", resourceCulture);
            }
        }
        
        internal static string sSaveChangesToFilesPrompt {
            get {
                return ResourceManager.GetString("sSaveChangesToFilesPrompt", resourceCulture);
            }
        }
        
        internal static string sSaveChangesToReadOnlyFilePrompt {
            get {
                return ResourceManager.GetString("sSaveChangesToReadOnlyFilePrompt", resourceCulture);
            }
        }
        
        internal static string sSaveChangesToReadOnlyFilesPrompt {
            get {
                return ResourceManager.GetString("sSaveChangesToReadOnlyFilesPrompt", resourceCulture);
            }
        }
        
        internal static string sSaveChangesToTopicMap {
            get {
                return ResourceManager.GetString("sSaveChangesToTopicMap", resourceCulture);
            }
        }
        
        internal static string sSaveDocumentAs {
            get {
                return ResourceManager.GetString("sSaveDocumentAs", resourceCulture);
            }
        }

        internal static string sSaveProjectAs {
            get {
                return ResourceManager.GetString("sSaveProjectAs", resourceCulture);
            }
        }
        
        internal static string sSaveProjectAsDialogDesc {
            get {
                return ResourceManager.GetString("sSaveProjectAsDialogDesc", resourceCulture);
            }
        }
        
        internal static string sSavingChanges {
            get {
                return ResourceManager.GetString("sSavingChanges", resourceCulture);
            }
        }
        
        internal static string sSavingProjectAs {
            get {
                return ResourceManager.GetString("sSavingProjectAs", resourceCulture);
            }
        }
        
        internal static string sSavingProjectAsError {
            get {
                return ResourceManager.GetString("sSavingProjectAsError", resourceCulture);
            }
        }
        
        internal static string sScriptMustBeUnique {
            get {
                return ResourceManager.GetString("sScriptMustBeUnique", resourceCulture);
            }
        }
        
        internal static string sSearchEnabledDefaultValuesForSelectedTopics {
            get {
                return ResourceManager.GetString("sSearchEnabledDefaultValuesForSelectedTopics", resourceCulture);
            }
        }
        
        internal static string sSearchingState {
            get {
                return ResourceManager.GetString("sSearchingState", resourceCulture);
            }
        }
        
        internal static string sSelectAll {
            get {
                return ResourceManager.GetString("sSelectAll", resourceCulture);
            }
        }
        
        internal static string sSelectedStyle {
            get {
                return ResourceManager.GetString("sSelectedStyle", resourceCulture);
            }
        }
    }
}
