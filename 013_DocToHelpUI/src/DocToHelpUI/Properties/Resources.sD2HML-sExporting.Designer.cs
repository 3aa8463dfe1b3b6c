namespace DocToHelpUI.Properties {
    using System;
    
    
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Display in Dialog.
        /// </summary>
        internal static string sD2HMLDesctiptionKeywordGroupDisplayInDialog {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionKeywordGroupDisplayInDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display in Menu.
        /// </summary>
        internal static string sD2HMLDesctiptionKeywordGroupDisplayInMenu {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionKeywordGroupDisplayInMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link / Tag.
        /// </summary>
        internal static string sD2HMLDesctiptionLinkTag {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionLinkTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link To.
        /// </summary>
        internal static string sD2HMLDesctiptionLinkTo {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionLinkTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Platform.
        /// </summary>
        internal static string sD2HMLDesctiptionPlatform {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionPlatform", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used for Search.
        /// </summary>
        internal static string sD2HMLDesctiptionSearchEnabled {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionSearchEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group Separator.
        /// </summary>
        internal static string sD2HMLDesctiptionSeparator {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionSeparator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style Name.
        /// </summary>
        internal static string sD2HMLDesctiptionStyleName {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionStyleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Target.
        /// </summary>
        internal static string sD2HMLDesctiptionTarget {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text.
        /// </summary>
        internal static string sD2HMLDesctiptionText {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use the Base Topic appearance instead of Custom appearance.
        /// </summary>
        internal static string sD2HMLDesctiptionTopicPropertiesAppearanceBegin {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTopicPropertiesAppearanceBegin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use the Base Topic condition instead of Custom condition.
        /// </summary>
        internal static string sD2HMLDesctiptionTopicPropertiesConditionBegin {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTopicPropertiesConditionBegin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use the Base Topic settings instead of Custom General setting.
        /// </summary>
        internal static string sD2HMLDesctiptionTopicPropertiesGeneralBegin {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTopicPropertiesGeneralBegin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        internal static string sD2HMLDesctiptionType {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conditional Text.
        /// </summary>
        internal static string sD2HMLDesctiptionTypeConditionalText {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypeConditionalText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drop-down Text.
        /// </summary>
        internal static string sD2HMLDesctiptionTypeDropdownText {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypeDropdownText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drop-down Text Link.
        /// </summary>
        internal static string sD2HMLDesctiptionTypeDropdownTextLink {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypeDropdownTextLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expand Text.
        /// </summary>
        internal static string sD2HMLDesctiptionTypeExpandText {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypeExpandText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expand Text Link.
        /// </summary>
        internal static string sD2HMLDesctiptionTypeExpandTextLink {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypeExpandTextLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Glossary Link.
        /// </summary>
        internal static string sD2HMLDesctiptionTypeGlossaryLink {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypeGlossaryLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group.
        /// </summary>
        internal static string sD2HMLDesctiptionTypeGroup {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypeGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group Link.
        /// </summary>
        internal static string sD2HMLDesctiptionTypeGroupLink {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypeGroupLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Jump.
        /// </summary>
        internal static string sD2HMLDesctiptionTypeJump {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypeJump", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keyword.
        /// </summary>
        internal static string sD2HMLDesctiptionTypeKeyword {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypeKeyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keyword Link.
        /// </summary>
        internal static string sD2HMLDesctiptionTypeKeywordLink {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypeKeywordLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link Tag.
        /// </summary>
        internal static string sD2HMLDesctiptionTypeLinkTag {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypeLinkTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Popup.
        /// </summary>
        internal static string sD2HMLDesctiptionTypePopup {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypePopup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Popup Text.
        /// </summary>
        internal static string sD2HMLDesctiptionTypePopupText {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypePopupText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Popup Text Link.
        /// </summary>
        internal static string sD2HMLDesctiptionTypePopupTextLink {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypePopupTextLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Topic Properties.
        /// </summary>
        internal static string sD2HMLDesctiptionTypeTopicProperties {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypeTopicProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable.
        /// </summary>
        internal static string sD2HMLDesctiptionTypeVariable {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionTypeVariable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to URL Use .
        /// </summary>
        internal static string sD2HMLDesctiptionURL {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable.
        /// </summary>
        internal static string sD2HMLDesctiptionVariable {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionVariable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visible.
        /// </summary>
        internal static string sD2HMLDesctiptionVisible {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Window.
        /// </summary>
        internal static string sD2HMLDesctiptionWindow {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WinHelp Macro.
        /// </summary>
        internal static string sD2HMLDesctiptionWinHelpMacro {
            get {
                return ResourceManager.GetString("sD2HMLDesctiptionWinHelpMacro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2H_DEVICE.
        /// </summary>
        internal static string sD2HmlDeviceFileName {
            get {
                return ResourceManager.GetString("sD2HmlDeviceFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display in Dialog.
        /// </summary>
        internal static string sD2HMLDisplayInDialog {
            get {
                return ResourceManager.GetString("sD2HMLDisplayInDialog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display in Menu.
        /// </summary>
        internal static string sD2HMLDisplayInMenu {
            get {
                return ResourceManager.GetString("sD2HMLDisplayInMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Topic &apos;{0}&apos; has been already added to this document..
        /// </summary>
        internal static string sD2HmlDoubleTopic {
            get {
                return ResourceManager.GetString("sD2HmlDoubleTopic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group Name field is empty. Please fill it.
        /// </summary>
        internal static string sD2HmlEmptyGroup {
            get {
                return ResourceManager.GetString("sD2HmlEmptyGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keyword field is empty. Please fill it.
        /// </summary>
        internal static string sD2HmlEmptyKeyword {
            get {
                return ResourceManager.GetString("sD2HmlEmptyKeyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Caption or Source field is empty. Please fill it.
        /// </summary>
        internal static string sD2HmlEmptyLinkTag {
            get {
                return ResourceManager.GetString("sD2HmlEmptyLinkTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Topic specified in the Custom Properties field is empty. Please fill it.
        /// </summary>
        internal static string sD2HmlEmptyTopicPtoperties {
            get {
                return ResourceManager.GetString("sD2HmlEmptyTopicPtoperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name field is empty. Please fill it.
        /// </summary>
        internal static string sD2HmlEmptyVariable {
            get {
                return ResourceManager.GetString("sD2HmlEmptyVariable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid &quot;BlockVisibleStyle&quot; properties valuess..
        /// </summary>
        internal static string sD2HMLErrorVisibleStyle {
            get {
                return ResourceManager.GetString("sD2HMLErrorVisibleStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;hmlGroup&gt;.
        /// </summary>
        internal static string sD2hmlGroup {
            get {
                return ResourceManager.GetString("sD2hmlGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;hmlGroups&gt;.
        /// </summary>
        internal static string sD2hmlGroups {
            get {
                return ResourceManager.GetString("sD2hmlGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hide Properties.
        /// </summary>
        internal static string sD2HMLHideProperties {
            get {
                return ResourceManager.GetString("sD2HMLHideProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;hmlBlock.Operand3&gt;.
        /// </summary>
        internal static string sD2hmlInlineText {
            get {
                return ResourceManager.GetString("sD2hmlInlineText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid value in field &quot;ContextID&quot;..
        /// </summary>
        internal static string sD2HMLInvalidContextID {
            get {
                return ResourceManager.GetString("sD2HMLInvalidContextID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File name contains invalid characters.
        ///File name could contain following character set:
        ///a..z, A..Z, _, -, ..
        /// </summary>
        internal static string sD2HmlInvalidFileName {
            get {
                return ResourceManager.GetString("sD2HmlInvalidFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Looks up a localized string similar to We are still building the DynamicHelp Link information for this document. It may take a while for this document to fully analyzed.
        ///Please stay with us fro a few more seconds..
        /// </summary>
        internal static string sD2HmlIsBuilding {
            get {
                return ResourceManager.GetString("sD2HmlIsBuilding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We still editing document. It may take a while. Please wait a few seconds, then go to editing again..
        /// </summary>
        internal static string sD2HmlIsEditing {
            get {
                return ResourceManager.GetString("sD2HmlIsEditing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;hmlKeyword&gt;.
        /// </summary>
        internal static string sD2hmlKeyword {
            get {
                return ResourceManager.GetString("sD2hmlKeyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;hmlKeywords&gt;.
        /// </summary>
        internal static string sD2hmlKeywords {
            get {
                return ResourceManager.GetString("sD2hmlKeywords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;hmlLink&gt;.
        /// </summary>
        internal static string sD2hmlLink {
            get {
                return ResourceManager.GetString("sD2hmlLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Topic.
        /// </summary>
        internal static string sD2HMLNewTopic {
            get {
                return ResourceManager.GetString("sD2HMLNewTopic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [Do not specify].
        /// </summary>
        internal static string sD2HMLNonSpecifiedValue {
            get {
                return ResourceManager.GetString("sD2HMLNonSpecifiedValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &quot;{0}&quot; value has been already assigned to this document..
        /// </summary>
        internal static string sD2HmlNonUniqueValue {
            get {
                return ResourceManager.GetString("sD2HmlNonUniqueValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Removed.
        /// </summary>
        internal static string sD2HMLTextChanged {
            get {
                return ResourceManager.GetString("sD2HMLTextChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top not found..
        /// </summary>
        internal static string sD2HNotFound {
            get {
                return ResourceManager.GetString("sD2HNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This project was created by older DocToHelp version.
        ///We recomend to upgrade the project before working with it. Keep in mind that project can not be downgraded, so
        ///if you would ever need to downgrade the project you should restore the previous&apos;s project version backup..
        /// </summary>
        internal static string sD2HOldVersion {
            get {
                return ResourceManager.GetString("sD2HOldVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get help online.
        /// </summary>
        internal static string sD2HOnline {
            get {
                return ResourceManager.GetString("sD2HOnline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The version of selected site database does not allow saving of destination file. The site database needs to be upgraded. Do you want to upgrade now, corrupt destination file during upgrade (last destination file information will be erased) or cancel the attempt to save the destination file?.
        /// </summary>
        internal static string sDBVersionLowerThan30 {
            get {
                return ResourceManager.GetString("sDBVersionLowerThan30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deactivate.
        /// </summary>
        internal static string sDeactivate {
            get {
                return ResourceManager.GetString("sDeactivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decrease Font Size.
        /// </summary>
        internal static string sDecreaseFontSize {
            get {
                return ResourceManager.GetString("sDecreaseFontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Decrease Indent.
        /// </summary>
        internal static string sDecreaseIndent {
            get {
                return ResourceManager.GetString("sDecreaseIndent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [Default].
        /// </summary>
        internal static string sDefault {
            get {
                return ResourceManager.GetString("sDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cascading style sheet.
        /// </summary>
        internal static string sDefaultCSSTitle {
            get {
                return ResourceManager.GetString("sDefaultCSSTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [No Definition].
        /// </summary>
        internal static string sDefaultGlossaryDefinintion {
            get {
                return ResourceManager.GetString("sDefaultGlossaryDefinintion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project location:.
        /// </summary>
        internal static string sDefaultProjectLocationDesc {
            get {
                return ResourceManager.GetString("sDefaultProjectLocationDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Assign styles for Standard, Heading 1, Heading 2, and Heading 3.
        /// </summary>
        internal static string sDefaultSourceStyleSetsDesc {
            get {
                return ResourceManager.GetString("sDefaultSourceStyleSetsDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default topic.
        /// </summary>
        internal static string sDefaultTopic {
            get {
                return ResourceManager.GetString("sDefaultTopic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to true.
        /// </summary>
        internal static string sDefaultVaraibleCondition {
            get {
                return ResourceManager.GetString("sDefaultVaraibleCondition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Variable.
        /// </summary>
        internal static string sDefaultVariableName {
            get {
                return ResourceManager.GetString("sDefaultVariableName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter text.
        /// </summary>
        internal static string sDefaultVariableText {
            get {
                return ResourceManager.GetString("sDefaultVariableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Define Area Hotspots.
        /// </summary>
        internal static string sDefineAreaHotspots {
            get {
                return ResourceManager.GetString("sDefineAreaHotspots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Behaviors.
        /// </summary>
        internal static string sDefinedByBehavior {
            get {
                return ResourceManager.GetString("sDefinedByBehavior", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hyperlink.
        /// </summary>
        internal static string sDefinedByHyperlink {
            get {
                return ResourceManager.GetString("sDefinedByHyperlink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        internal static string sDelete {
            get {
                return ResourceManager.GetString("sDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Columns.
        /// </summary>
        internal static string sDeleteColumns {
            get {
                return ResourceManager.GetString("sDeleteColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Rows.
        /// </summary>
        internal static string sDeleteRows {
            get {
                return ResourceManager.GetString("sDeleteRows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete {0}?.
        /// </summary>
        internal static string sDeleteSharedItem {
            get {
                return ResourceManager.GetString("sDeleteSharedItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete the {0} theme? This can&apos;t be undone..
        /// </summary>
        internal static string sDeleteSharedTheme {
            get {
                return ResourceManager.GetString("sDeleteSharedTheme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected files / folders are checked out to various user. You can delete your own files.
        ///
        ///Would you like to delete the files now?.
        /// </summary>
        internal static string sDeleteSomeTeamFilesPrompt {
            get {
                return ResourceManager.GetString("sDeleteSomeTeamFilesPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Table.
        /// </summary>
        internal static string sDeleteTable {
            get {
                return ResourceManager.GetString("sDeleteTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file &apos;{0}&apos; is not checked in to Version Control. It may not be accessible to Version Control users until it is Checked In.
        ///
        ///Delete this file anyway?.
        /// </summary>
        internal static string sDeleteTeamFilePrompt {
            get {
                return ResourceManager.GetString("sDeleteTeamFilePrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected files / folders are not checked into Version Control (you have them works locally only) It may not be accessible to Version Control users until it is Checked into Version Control system.
        ///
        ///Would you like to delete the files now?.
        /// </summary>
        internal static string sDeleteTeamFilesPrompt {
            get {
                return ResourceManager.GetString("sDeleteTeamFilesPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        internal static string sDescriptionColumnCaption {
            get {
                return ResourceManager.GetString("sDescriptionColumnCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Design.
        /// </summary>
        internal static string sDesign {
            get {
                return ResourceManager.GetString("sDesign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Design With Markers.
        /// </summary>
        internal static string sDesignWithMarkers {
            get {
                return ResourceManager.GetString("sDesignWithMarkers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}Copy {1}.
        /// </summary>
        internal static string sDirectoryCopyName {
            get {
                return ResourceManager.GetString("sDirectoryCopyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Directory &apos;{0}&apos; does not exist.
        /// </summary>
        internal static string sDirectoryNotExist {
            get {
                return ResourceManager.GetString("sDirectoryNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear values.
        /// </summary>
        internal static string sDisableAutoRelationsDefaultValuesForSelectedTopics {
            get {
                return ResourceManager.GetString("sDisableAutoRelationsDefaultValuesForSelectedTopics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable subtopic relations.
        /// </summary>
        internal static string sDisableSubtopicRelations {
            get {
                return ResourceManager.GetString("sDisableSubtopicRelations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document attributes.
        /// </summary>
        internal static string sDocAttributes {
            get {
                return ResourceManager.GetString("sDocAttributes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document is a starting point for other documents.
        ///
        ///Do you really want to remove this document from project hierarchy?. 
        /// </summary>
        internal static string sDocHasChildren {
            get {
                return ResourceManager.GetString("sDocHasChildren", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The document {0} is not empty.
        ///
        ///Do you really want to remove the document from project hierarchy?.
        /// </summary>
        internal static string sDocHasChildrenWarning {
            get {
                return ResourceManager.GetString("sDocHasChildrenWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change the source document?.
        /// </summary>
        internal static string sDocOutSource {
            get {
                return ResourceManager.GetString("sDocOutSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to change the source document? The current document: {0}.
        /// </summary>
        internal static string sDocOutSourceWord {
            get {
                return ResourceManager.GetString("sDocOutSourceWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Platforms.xml.
        /// </summary>
        internal static string sDocPlatforms {
            get {
                return ResourceManager.GetString("sDocPlatforms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to documents.
        /// </summary>
        internal static string sDocs {
            get {
                return ResourceManager.GetString("sDocs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change source documents?.
        /// </summary>
        internal static string sDocsOutSource {
            get {
                return ResourceManager.GetString("sDocsOutSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to change {0} source documents? The current documents: {1}.
        /// </summary>
        internal static string sDocsOutSourceWord {
            get {
                return ResourceManager.GetString("sDocsOutSourceWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Style.
        /// </summary>
        internal static string sDocTitleErrorChangeStyle {
            get {
                return ResourceManager.GetString("sDocTitleErrorChangeStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Title or Document Style is invalid..
        /// </summary>
        internal static string sDocToolTipErrorChangeStyle {
            get {
                return ResourceManager.GetString("sDocToolTipErrorChangeStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document &apos;{0}&apos; is already in the project..
        /// </summary>
        internal static string sDocumentAlreadyInProject {
            get {
                return ResourceManager.GetString("sDocumentAlreadyInProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document.
        /// </summary>
        internal static string sDocumentColumnCaption {
            get {
                return ResourceManager.GetString("sDocumentColumnCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document &apos;{0}&apos; is readonly or could not be checked out..
        /// </summary>
        internal static string sDocumentReadOnly {
            get {
                return ResourceManager.GetString("sDocumentReadOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documents &apos;{0}&apos; are already in the project..
        /// </summary>
        internal static string sDocumentsAlreadyInProject {
            get {
                return ResourceManager.GetString("sDocumentsAlreadyInProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Style.
        /// </summary>
        internal static string sDocumentStyle {
            get {
                return ResourceManager.GetString("sDocumentStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Documents &apos;{0}&apos; will be closed..
        /// </summary>
        internal static string sDocumentsWillBeClosed {
            get {
                return ResourceManager.GetString("sDocumentsWillBeClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document title.
        /// </summary>
        internal static string sDocumentTitle {
            get {
                return ResourceManager.GetString("sDocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document Title.
        /// </summary>
        internal static string sDocumentTitleEmpty {
            get {
                return ResourceManager.GetString("sDocumentTitleEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document &apos;{0}&apos; will be closed..
        /// </summary>
        internal static string sDocumentWillBeClosed {
            get {
                return ResourceManager.GetString("sDocumentWillBeClosed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Done.
        /// </summary>
        internal static string sDone {
            get {
                return ResourceManager.GetString("sDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Directory name can not contain dots.
        /// </summary>
        internal static string sDotInDirectoryName {
            get {
                return ResourceManager.GetString("sDotInDirectoryName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HDropVariable(&apos;@TITLE&apos;,&apos;glossary&apos;, &apos;@CONDITION&apos;).
        /// </summary>
        internal static string sDragAndDropAttrGlossaryLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropAttrGlossaryLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HGroupLink?text=@TITLE@&amp;amp;group=&apos;@TARGET@&apos;&amp;amp;condition=@CONDITION@.
        /// </summary>
        internal static string sDragAndDropAttrGroupLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropAttrGroupLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HKeywordLink?text=@TITLE@&amp;amp;keyword=&apos;@TARGET@&apos;&amp;amp;condition=@CONDITION@.
        /// </summary>
        internal static string sDragAndDropAttrKeywordLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropAttrKeywordLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HTopicLink?text=@TITLE@&amp;amp;topic=&apos;@TARGET@&apos;&amp;amp;condition=@CONDITION@.
        /// </summary>
        internal static string sDragAndDropAttrTopicLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropAttrTopicLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HExpandLink(&apos;@TITLE&apos;,&apos;@CONDITION&apos;).
        /// </summary>
        internal static string sDragAndDropAttrVariableTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropAttrVariableTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HDropVariable(&apos;@TITLE&apos;,&apos;glossary&apos;, &apos;@CONDITION&apos;).
        /// </summary>
        internal static string sDragAndDropAttrXHTMLGlossaryLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropAttrXHTMLGlossaryLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HGroupLink?amp;text=@TITLE@&amp;amp;amp;group=&apos;@TARGET@&apos;&amp;amp;amp;condition=@CONDITION@.
        /// </summary>
        internal static string sDragAndDropAttrXHTMLGroupLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropAttrXHTMLGroupLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HKeywordLink?amp;text=@TITLE@&amp;amp;amp;keyword=&apos;@TARGET@&apos;&amp;amp;amp;condition=@CONDITION@.
        /// </summary>
        internal static string sDragAndDropAttrXHTMLKeywordLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropAttrXHTMLKeywordLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HTopicLink?amp;text=@TITLE@&amp;amp;amp;topic=&apos;@TARGET@&apos;&amp;amp;amp;condition=@CONDITION@.
        /// </summary>
        internal static string sDragAndDropAttrXHTMLTopicLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropAttrXHTMLTopicLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HExpandLink(&apos;@TITLE&apos;,&apos;@CONDITION&apos;).
        /// </summary>
        internal static string sDragAndDropAttrXHTMLVariableTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropAttrXHTMLVariableTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HDropVariable(&apos;@TITLE&apos;,&apos;glossary&apos;, &apos;@CONDITION&apos;).
        /// </summary>
        internal static string sDragAndDropGlossaryLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropGlossaryLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar To &lt;hmlGroupLink GroupName=&quot;@TARGET@&quot; Text=&quot;@TITLE@&quot;&gt;&lt;hmlBlock.Operand3 Type=&quot;&amp;amp;amp;C&quot; Operand1=&quot;@CONDITION@&quot;/&gt;&lt;/hmlGroupLink&gt;.
        /// </summary>
        internal static string sDragAndDropGroupLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropGroupLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar To &lt;hmlKeywordLink Keyword=&quot;@TARGET@&quot; Text=&quot;@TITLE@&quot;&gt;&lt;hmlBlock.Operand3 Type=&quot;&amp;amp;amp;C&quot; Operand1=&quot;@CONDITION@&quot;/&gt;&lt;/hmlKeywordLink&gt;.
        /// </summary>
        internal static string sDragAndDropKeywordLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropKeywordLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar To &lt;hmlTopicLink Topic=&quot;@TARGET@&quot; Text=&quot;@TITLE@&quot;&gt;&lt;hmlBlock.Operand3 Type=&quot;&amp;amp;amp;C&quot; Operand1=&quot;@CONDITION@&quot;/&gt;&lt;/hmlTopicLink&gt;.
        /// </summary>
        internal static string sDragAndDropTopicLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropTopicLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar To &lt;hmlExpandLink Text=&quot;@TITLE@&quot;&gt;&lt;hmlBlock.Operand3 Type=&quot;&amp;amp;amp;C&quot; Operand1=&quot;@CONDITION@&quot;/&gt;&lt;/hmlExpandLink&gt;.
        /// </summary>
        internal static string sDragAndDropVariableTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropVariableTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HDropVariable(&apos;@TITLE&apos;,&apos;glossary&apos;, &apos;@CONDITION&apos;).
        /// </summary>
        internal static string sDragAndDropXHTMLGlossaryLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropXHTMLGlossaryLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HGroupLink?amp;text=@TITLE@&amp;amp;amp;group=&apos;@TARGET@&apos;&amp;amp;amp;condition=@CONDITION@.
        /// </summary>
        internal static string sDragAndDropXHTMLGroupLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropXHTMLGroupLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HKeywordLink?amp;text=@TITLE@&amp;amp;amp;keyword=&apos;@TARGET@&apos;&amp;amp;amp;condition=@CONDITION@.
        /// </summary>
        internal static string sDragAndDropXHTMLKeywordLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropXHTMLKeywordLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HTopicLink?amp;text=@TITLE@&amp;amp;amp;topic=&apos;@TARGET@&apos;&amp;amp;amp;condition=@CONDITION@.
        /// </summary>
        internal static string sDragAndDropXHTMLTopicLinkTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropXHTMLTopicLinkTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D2HExpandLink(&apos;@TITLE&apos;,&apos;@CONDITION&apos;).
        /// </summary>
        internal static string sDragAndDropXHTMLVariableTemplate {
            get {
                return ResourceManager.GetString("sDragAndDropXHTMLVariableTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name is already used..
        /// </summary>
        internal static string sDuplicatedName {
            get {
                return ResourceManager.GetString("sDuplicatedName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The same source folders were found. Choose only one folder to work with..
        /// </summary>
        internal static string sDuplicateSourceFolders {
            get {
                return ResourceManager.GetString("sDuplicateSourceFolders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dynamic Help.
        /// </summary>
        internal static string sDynamicHelp {
            get {
                return ResourceManager.GetString("sDynamicHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Dynamic Help.
        /// </summary>
        internal static string sDynamicHelpTooltip {
            get {
                return ResourceManager.GetString("sDynamicHelpTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Search {
            get {
                object obj = ResourceManager.GetObject("Search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Scripts.
        /// </summary>
        internal static string sEditScripts {
            get {
                return ResourceManager.GetString("sEditScripts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit SharedSite Topic.
        /// </summary>
        internal static string sEditSharedDefaultTopic {
            get {
                return ResourceManager.GetString("sEditSharedDefaultTopic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit SharedSite Document Properties.
        /// </summary>
        internal static string sEditSharedDocProps {
            get {
                return ResourceManager.GetString("sEditSharedDocProps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit SharedSite Glossary.
        /// </summary>
        internal static string sEditSharedGlossary {
            get {
                return ResourceManager.GetString("sEditSharedGlossary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit SharedSite Item.
        /// </summary>
        internal static string sEditSharedItem {
            get {
                return ResourceManager.GetString("sEditSharedItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit SharedSite Items.
        /// </summary>
        internal static string sEditSharedItems {
            get {
                return ResourceManager.GetString("sEditSharedItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit SharedSite.
        /// </summary>
        internal static string sEditSharedItemShort {
            get {
                return ResourceManager.GetString("sEditSharedItemShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit SharedSite Project.
        /// </summary>
        internal static string sEditSharedProject {
            get {
                return ResourceManager.GetString("sEditSharedProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit SharedSite Target Properties.
        /// </summary>
        internal static string sEditSharedTargetProps {
            get {
                return ResourceManager.GetString("sEditSharedTargetProps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit SharedSite Theme.
        /// </summary>
        internal static string sEditSharedTheme {
            get {
                return ResourceManager.GetString("sEditSharedTheme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit SharedSite Topic Properties.
        /// </summary>
        internal static string sEditSharedTopicProps {
            get {
                return ResourceManager.GetString("sEditSharedTopicProps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Windows.
        /// </summary>
        internal static string sEditWindows {
            get {
                return ResourceManager.GetString("sEditWindows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap select_16x16 {
            get {
                object obj = ResourceManager.GetObject("select_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap select_32x32 {
            get {
                object obj = ResourceManager.GetObject("select_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap selectcell_16x16 {
            get {
                object obj = ResourceManager.GetObject("selectcell_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap selectcolumn_16x16 {
            get {
                object obj = ResourceManager.GetObject("selectcolumn_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap selectrow_16x16 {
            get {
                object obj = ResourceManager.GetObject("selectrow_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap selecttable_16x16 {
            get {
                object obj = ResourceManager.GetObject("selecttable_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Document Style..
        /// </summary>
        internal static string sEmptyDocumentStyle {
            get {
                return ResourceManager.GetString("sEmptyDocumentStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the title.
        /// </summary>
        internal static string sEmptyDocumentTitle {
            get {
                return ResourceManager.GetString("sEmptyDocumentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to save! Glossary term cannot be empty..
        /// </summary>
        internal static string sEmptyGlossaryTerm {
            get {
                return ResourceManager.GetString("sEmptyGlossaryTerm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empty Help 3 Product..
        /// </summary>
        internal static string sEmptyHelp3Product {
            get {
                return ResourceManager.GetString("sEmptyHelp3Product", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the name.
        /// </summary>
        internal static string sEmptyTargetName {
            get {
                return ResourceManager.GetString("sEmptyTargetName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version Control.
        /// </summary>
        internal static string sEnableVersionControl {
            get {
                return ResourceManager.GetString("sEnableVersionControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The source project is opened on your computer for editing, while trying to update the assembly points to project file (or while download some file from version control). Please close the DocToHelp application and try again..
        /// </summary>
        internal static string sErrorBackupSharedProject {
            get {
                return ResourceManager.GetString("sErrorBackupSharedProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create a new blank document..
        /// </summary>
        internal static string sErrorCreateBlankDocument {
            get {
                return ResourceManager.GetString("sErrorCreateBlankDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error executing library {0}. Traceback: {1}.
        /// </summary>
        internal static string sErrorExecutingLibrary {
            get {
                return ResourceManager.GetString("sErrorExecutingLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error loading library {0}. Traceback: {1}.
        /// </summary>
        internal static string sErrorLoadingLibrary {
            get {
                return ResourceManager.GetString("sErrorLoadingLibrary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There are errors found during the build process. Do you want to review the log file to find the issues?.
        /// </summary>
        internal static string sErrorLogFileView {
            get {
                return ResourceManager.GetString("sErrorLogFileView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to determine whether English or non-English URL destination conventions are used. Pleaseverify that your currently used documents (or at least one of them)contains hyperlinks: each such hyperlink must point to existingdestination target e.g. DESC.html. Conversion of your documents wascanceled..
        /// </summary>
        internal static string sErrorNotAsciiUrlMode {
            get {
                return ResourceManager.GetString("sErrorNotAsciiUrlMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Same folder is selected.
        ///Please select other folder. {0}.
        /// </summary>
        internal static string sErrorRepeatingFolder {
            get {
                return ResourceManager.GetString("sErrorRepeatingFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The folder name &apos;{0}&apos; is used internally by DocToHelp. Please pick another folder name..
        /// </summary>
        internal static string sErrorReservedFolderName {
            get {
                return ResourceManager.GetString("sErrorReservedFolderName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errors.
        /// </summary>
        internal static string sErrors {
            get {
                return ResourceManager.GetString("sErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errors and Unresolved Links.
        /// </summary>
        internal static string sErrorsAndUnresolvedLinksPage {
            get {
                return ResourceManager.GetString("sErrorsAndUnresolvedLinksPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errors and Unresolved Links (Click to filter the display by each type of problem).
        /// </summary>
        internal static string sErrorsFilterButton {
            get {
                return ResourceManager.GetString("sErrorsFilterButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style &apos;{0}&apos; is not defined.
        ///This style does not affect any help windows, since there is no corresponding window defined in the project..
        /// </summary>
        internal static string sErrorStyleNotDefined {
            get {
                return ResourceManager.GetString("sErrorStyleNotDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;{0}&apos; for topic &apos;{1}&apos; is not found in the source document..
        /// </summary>
        internal static string sErrorTopicDeleted {
            get {
                return ResourceManager.GetString("sErrorTopicDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error variable create.
        /// </summary>
        internal static string sErrorVariableCreate {
            get {
                return ResourceManager.GetString("sErrorVariableCreate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expired {0} days ago.
        /// </summary>
        internal static string sEvalHasExpiredDaysAgo {
            get {
                return ResourceManager.GetString("sEvalHasExpiredDaysAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Evaluation will expire in {0} days.
        /// </summary>
        internal static string sEvalWillExpire {
            get {
                return ResourceManager.GetString("sEvalWillExpire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Microsoft Excel files (*.xls)|*.xls.
        /// </summary>
        internal static string sExcelFilesFilter {
            get {
                return ResourceManager.GetString("sExcelFilesFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exclusive Action.
        /// </summary>
        internal static string sExclusiveAction {
            get {
                return ResourceManager.GetString("sExclusiveAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} cannot be performed until you Check Out all files..
        /// </summary>
        internal static string sExclusiveActionCannotBePerfomed {
            get {
                return ResourceManager.GetString("sExclusiveActionCannotBePerfomed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} will check out all project&apos;s files.
        ///
        ///Continue?.
        /// </summary>
        internal static string sExclusiveActionNeedCheckOut {
            get {
                return ResourceManager.GetString("sExclusiveActionNeedCheckOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to E&amp;xit.
        /// </summary>
        internal static string sExit {
            get {
                return ResourceManager.GetString("sExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expand All.
        /// </summary>
        internal static string sExpandAll {
            get {
                return ResourceManager.GetString("sExpandAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expired.
        /// </summary>
        internal static string sExpiredFormat {
            get {
                return ResourceManager.GetString("sExpiredFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export....
        /// </summary>
        internal static string sExport {
            get {
                return ResourceManager.GetString("sExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;Export....
        /// </summary>
        internal static string sExportButton {
            get {
                return ResourceManager.GetString("sExportButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy related files: .css and .gif (if used).
        /// </summary>
        internal static string sExportCopyFilesNote {
            get {
                return ResourceManager.GetString("sExportCopyFilesNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Dynamic Help.
        /// </summary>
        internal static string sExportD2H {
            get {
                return ResourceManager.GetString("sExportD2H", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Files will be placed in the following location:.
        /// </summary>
        internal static string sExportFileLocationNote1 {
            get {
                return ResourceManager.GetString("sExportFileLocationNote1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To include your DynamicHelp Project in your HTML Help File, select &quot;Merge Dynamic Help&quot; on the Build menu and set the path of the generated files..
        /// </summary>
        internal static string sExportFileLocationNote2D2H {
            get {
                return ResourceManager.GetString("sExportFileLocationNote2D2H", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are trying to export/import project in the same project directory. Export/Import can not be done. Please select another output directory..
        /// </summary>
        internal static string sExportImportDirectoryWarning {
            get {
                return ResourceManager.GetString("sExportImportDirectoryWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exporting.
        /// </summary>
        internal static string sExporting {
            get {
                return ResourceManager.GetString("sExporting", resourceCulture);
            }
        }
    }
}
