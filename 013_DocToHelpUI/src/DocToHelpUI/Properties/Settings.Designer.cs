namespace DocToHelpUI.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1, -1")]
        public global::System.Drawing.Point FormPosition {
            get {
                return ((global::System.Drawing.Point)(this["FormPosition"]));
            }
            set {
                this["FormPosition"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1, -1")]
        public global::System.Drawing.Size FormSize {
            get {
                return ((global::System.Drawing.Size)(this["FormSize"]));
            }
            set {
                this["FormSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FormMaximized {
            get {
                return ((bool)(this["FormMaximized"]));
            }
            set {
                this["FormMaximized"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int SplitterDistance {
            get {
                return ((int)(this["SplitterDistance"]));
            }
            set {
                this["SplitterDistance"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReloadOnStartup {
            get {
                return ((bool)(this["ReloadOnStartup"]));
            }
            set {
                this["ReloadOnStartup"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SpellAsYouType {
            get {
                return ((bool)(this["SpellAsYouType"]));
            }
            set {
                this["SpellAsYouType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IgnoreUpperCase {
            get {
                return ((bool)(this["IgnoreUpperCase"]));
            }
            set {
                this["IgnoreUpperCase"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IgnoreMixedCase {
            get {
                return ((bool)(this["IgnoreMixedCase"]));
            }
            set {
                this["IgnoreMixedCase"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IgnoreNumbers {
            get {
                return ((bool)(this["IgnoreNumbers"]));
            }
            set {
                this["IgnoreNumbers"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IgnoreAddresses {
            get {
                return ((bool)(this["IgnoreAddresses"]));
            }
            set {
                this["IgnoreAddresses"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C1Spell_en-US.dct")]
        public string SpellDictionary {
            get {
                return ((string)(this["SpellDictionary"]));
            }
            set {
                this["SpellDictionary"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ColumnLayout {
            get {
                return ((string)(this["ColumnLayout"]));
            }
            set {
                this["ColumnLayout"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int RelationsViewMode {
            get {
                return ((int)(this["RelationsViewMode"]));
            }
            set {
                this["RelationsViewMode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecentFiles {
            get {
                return ((string)(this["RecentFiles"]));
            }
            set {
                this["RecentFiles"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int MaxRecentFiles {
            get {
                return ((int)(this["MaxRecentFiles"]));
            }
            set {
                this["MaxRecentFiles"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool D2HMLDefaultApplyConditionAsComment {
            get {
                return ((bool)(this["D2HMLDefaultApplyConditionAsComment"]));
            }
            set {
                this["D2HMLDefaultApplyConditionAsComment"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ColorScheme {
            get {
                return ((int)(this["ColorScheme"]));
            }
            set {
                this["ColorScheme"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BuildLogGridColumnLayout {
            get {
                return ((string)(this["BuildLogGridColumnLayout"]));
            }
            set {
                this["BuildLogGridColumnLayout"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Descending")]
        public C1.Win.C1FlexGrid.SortFlags ErrorGridColumnSortFlag {
            get {
                return ((C1.Win.C1FlexGrid.SortFlags)(this["ErrorGridColumnSortFlag"]));
            }
            set {
                this["ErrorGridColumnSortFlag"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ErrorGridSortColumn {
            get {
                return ((int)(this["ErrorGridSortColumn"]));
            }
            set {
                this["ErrorGridSortColumn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ErrorGridColumnLayout {
            get {
                return ((string)(this["ErrorGridColumnLayout"]));
            }
            set {
                this["ErrorGridColumnLayout"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowBuildLogErrors {
            get {
                return ((bool)(this["ShowBuildLogErrors"]));
            }
            set {
                this["ShowBuildLogErrors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowBuildLogUnresolvedLinks {
            get {
                return ((bool)(this["ShowBuildLogUnresolvedLinks"]));
            }
            set {
                this["ShowBuildLogUnresolvedLinks"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int D2HmlDefaultSecondaryPart {
            get {
                return ((int)(this["D2HmlDefaultSecondaryPart"]));
            }
            set {
                this["D2HmlDefaultSecondaryPart"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool D2HmlHideSecondaryPartInText {
            get {
                return ((bool)(this["D2HmlHideSecondaryPartInText"]));
            }
            set {
                this["D2HmlHideSecondaryPartInText"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool D2HmlInlineTextInComment {
            get {
                return ((bool)(this["D2HmlInlineTextInComment"]));
            }
            set {
                this["D2HmlInlineTextInComment"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowDynamicHelp {
            get {
                return ((bool)(this["ShowDynamicHelp"]));
            }
            set {
                this["ShowDynamicHelp"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int DynamicHelpSplitterDistance {
            get {
                return ((int)(this["DynamicHelpSplitterDistance"]));
            }
            set {
                this["DynamicHelpSplitterDistance"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LeaveOriginalFileOnXHTMLConverting {
            get {
                return ((bool)(this["LeaveOriginalFileOnXHTMLConverting"]));
            }
            set {
                this["LeaveOriginalFileOnXHTMLConverting"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StyleGridColumnLayout {
            get {
                return ((string)(this["StyleGridColumnLayout"]));
            }
            set {
                this["StyleGridColumnLayout"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseMapOnXHTMLConverting {
            get {
                return ((bool)(this["UseMapOnXHTMLConverting"]));
            }
            set {
                this["UseMapOnXHTMLConverting"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TeamColumnLayout {
            get {
                return ((string)(this["TeamColumnLayout"]));
            }
            set {
                this["TeamColumnLayout"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowTeamDocuments {
            get {
                return ((bool)(this["ShowTeamDocuments"]));
            }
            set {
                this["ShowTeamDocuments"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowTeamAuxiliary {
            get {
                return ((bool)(this["ShowTeamAuxiliary"]));
            }
            set {
                this["ShowTeamAuxiliary"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Name")]
        public string TeamSortColumn {
            get {
                return ((string)(this["TeamSortColumn"]));
            }
            set {
                this["TeamSortColumn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int TeamSortDirection {
            get {
                return ((int)(this["TeamSortDirection"]));
            }
            set {
                this["TeamSortDirection"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PreviewStylesInGrid {
            get {
                return ((bool)(this["PreviewStylesInGrid"]));
            }
            set {
                this["PreviewStylesInGrid"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DockStylesCollectionWindow {
            get {
                return ((bool)(this["DockStylesCollectionWindow"]));
            }
            set {
                this["DockStylesCollectionWindow"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int DockedStylesListSplitterDistance {
            get {
                return ((int)(this["DockedStylesListSplitterDistance"]));
            }
            set {
                this["DockedStylesListSplitterDistance"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string StyleGridColumnLayoutDocked {
            get {
                return ((string)(this["StyleGridColumnLayoutDocked"]));
            }
            set {
                this["StyleGridColumnLayoutDocked"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintFitToPage {
            get {
                return ((bool)(this["PrintFitToPage"]));
            }
            set {
                this["PrintFitToPage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintFitToPageWidth {
            get {
                return ((bool)(this["PrintFitToPageWidth"]));
            }
            set {
                this["PrintFitToPageWidth"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PrintExtendLasCol {
            get {
                return ((bool)(this["PrintExtendLasCol"]));
            }
            set {
                this["PrintExtendLasCol"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.DialogResult ShowMultitopicEditMessage {
            get {
                return ((global::System.Windows.Forms.DialogResult)(this["ShowMultitopicEditMessage"]));
            }
            set {
                this["ShowMultitopicEditMessage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.DialogResult ShowWrongFilePathMessage {
            get {
                return ((global::System.Windows.Forms.DialogResult)(this["ShowWrongFilePathMessage"]));
            }
            set {
                this["ShowWrongFilePathMessage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.DialogResult ShowSaveAsMessage {
            get {
                return ((global::System.Windows.Forms.DialogResult)(this["ShowSaveAsMessage"]));
            }
            set {
                this["ShowSaveAsMessage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.DialogResult ShowSystemColorMessage {
            get {
                return ((global::System.Windows.Forms.DialogResult)(this["ShowSystemColorMessage"]));
            }
            set {
                this["ShowSystemColorMessage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StyleGridAdvancedMode {
            get {
                return ((bool)(this["StyleGridAdvancedMode"]));
            }
            set {
                this["StyleGridAdvancedMode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultProjectsFolder {
            get {
                return ((string)(this["DefaultProjectsFolder"]));
            }
            set {
                this["DefaultProjectsFolder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowStartupWizard {
            get {
                return ((bool)(this["ShowStartupWizard"]));
            }
            set {
                this["ShowStartupWizard"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseDocx {
            get {
                return ((bool)(this["UseDocx"]));
            }
            set {
                this["UseDocx"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.DialogResult ShowPostBuildDialog {
            get {
                return ((global::System.Windows.Forms.DialogResult)(this["ShowPostBuildDialog"]));
            }
            set {
                this["ShowPostBuildDialog"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string QAT {
            get {
                return ((string)(this["QAT"]));
            }
            set {
                this["QAT"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool QatBelowRibbon {
            get {
                return ((bool)(this["QatBelowRibbon"]));
            }
            set {
                this["QatBelowRibbon"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RibbonMinimized {
            get {
                return ((bool)(this["RibbonMinimized"]));
            }
            set {
                this["RibbonMinimized"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SettingsUpgradeRequired {
            get {
                return ((bool)(this["SettingsUpgradeRequired"]));
            }
            set {
                this["SettingsUpgradeRequired"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Design")]
        public global::DocToHelpUI.XHTMLEditorViewModes InitialEditorMode {
            get {
                return ((global::DocToHelpUI.XHTMLEditorViewModes)(this["InitialEditorMode"]));
            }
            set {
                this["InitialEditorMode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.DialogResult ShowRemoveLocalFormattingDialog {
            get {
                return ((global::System.Windows.Forms.DialogResult)(this["ShowRemoveLocalFormattingDialog"]));
            }
            set {
                this["ShowRemoveLocalFormattingDialog"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.DialogResult ShowAllowLocalFormattingDialog {
            get {
                return ((global::System.Windows.Forms.DialogResult)(this["ShowAllowLocalFormattingDialog"]));
            }
            set {
                this["ShowAllowLocalFormattingDialog"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::System.Windows.Forms.DialogResult PromptInstallingHelp3 {
            get {
                return ((global::System.Windows.Forms.DialogResult)(this["PromptInstallingHelp3"]));
            }
            set {
                this["PromptInstallingHelp3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CheckOut")]
        public global::C1.D2H.Multiuser.VersionControl.D2HLockLevel TeamDefaultLock {
            get {
                return ((global::C1.D2H.Multiuser.VersionControl.D2HLockLevel)(this["TeamDefaultLock"]));
            }
            set {
                this["TeamDefaultLock"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int TeamLogSplitterDistance {
            get {
                return ((int)(this["TeamLogSplitterDistance"]));
            }
            set {
                this["TeamLogSplitterDistance"] = value;
            }
        }

        public Settings() {
        }

        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
