/*
 * Project settings dialog that copies project properties into its controls, writes them back on
 * OK, and saves per-user expanded or collapsed state for its four group boxes. LoadData fills the
 * controls, attaches the URL-mode handler only after the combo is set, and then clears
 * _recreateTopicsUrl. Changing the URL mode afterwards can set that flag again, and SaveData reads
 * it to decide whether to regenerate every topic URL. OnFormClosing checks the source folders
 * before an OK close can finish.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;

namespace DocToHelpUI
{
    public partial class D2HProjectForm : D2HBaseForm
    {
        /// <summary>
        /// Starts true and stays true until LoadData finishes, so the URL-mode handler cannot
        /// prompt during loading. Once the user confirms regeneration it stays true, so the prompt
        /// appears at most once per load.
        /// </summary>
        private bool _recreateTopicsUrl = true;

        #region Ctor
        public D2HProjectForm() : base()
        {
            InitializeComponent();
            // Created after InitializeComponent because FormSettings reads and writes the group
            // boxes, which must already exist.
            _settings = new FormSettings(this);
        }

        /// <summary>
        /// Per-user collapsed flags for the four group boxes. Documents and Output options default
        /// to expanded, and Context IDs and Advanced default to collapsed.
        /// </summary>
        class FormSettings : FormSettingsBase
        {
            public FormSettings(D2HProjectForm form) : base(form) { }

            [UserScopedSetting()]
            [DefaultSettingValue("false")]
            public bool DocsGroupCollapsed
            {
                get { return (bool)this["DocsGroupCollapsed"]; }
                set { this["DocsGroupCollapsed"] = value; }
            }

            [UserScopedSetting()]
            [DefaultSettingValue("false")]
            public bool OutputGroupCollapsed
            {
                get { return (bool)this["OutputGroupCollapsed"]; }
                set { this["OutputGroupCollapsed"] = value; }
            }

            [UserScopedSetting()]
            [DefaultSettingValue("true")]
            public bool ContextIdsGroupCollapsed
            {
                get { return (bool)this["ContextIdsGroupCollapsed"]; }
                set { this["ContextIdsGroupCollapsed"] = value; }
            }

            [UserScopedSetting()]
            [DefaultSettingValue("true")]
            public bool AdvancedGroupCollapsed
            {
                get { return (bool)this["AdvancedGroupCollapsed"]; }
                set { this["AdvancedGroupCollapsed"] = value; }
            }

            /// <summary>
            /// Applies the stored flags after base.Load. Any exception is swallowed, so the group
            /// boxes keep their designer state.
            /// </summary>
            public override void Load()
            {
                base.Load();
                try
                {
                    D2HProjectForm form = (D2HProjectForm)_form;
                    form.groupBox1.Collapsed = DocsGroupCollapsed;
                    form.groupBox3.Collapsed = OutputGroupCollapsed;
                    form.groupBox2.Collapsed = ContextIdsGroupCollapsed;
                    form._gbAdvanced.Collapsed = AdvancedGroupCollapsed;
                }
                catch { }
            }

            /// <summary>
            /// Copies the live collapsed state into the settings before base.Save, so the values
            /// persisted are the ones on screen at save time.
            /// </summary>
            public override void Save()
            {
                D2HProjectForm form = (D2HProjectForm)_form;
                DocsGroupCollapsed = form.groupBox1.Collapsed;
                OutputGroupCollapsed = form.groupBox3.Collapsed;
                ContextIdsGroupCollapsed = form.groupBox2.Collapsed;
                AdvancedGroupCollapsed = form._gbAdvanced.Collapsed;
                base.Save();
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The validator is created lazily for the current Project. CheckAscii is refreshed on
        /// every get because the URL mode can change between calls; index 1 is "Ascii Only" in the
        /// combo's item list.
        /// </summary>
        internal FolderValidator Validator
        {
            get
            {
                if (_validator == null)
                {
                    _validator = new FolderValidator(Project);
                }
                _validator.CheckAscii = _cmbUrlMode.SelectedIndex == 1;
                return _validator;
            }
        }
        #endregion

        #region Overrides
        protected override void LoadData()
        {
            // load data for DocumentFolders widgets
            _htmlFolders.Project = _pluginsFolder.Project = _mediaFolder.Project = Project;
            _htmlFolders.SetToolTip(_toolTip);
            _pluginsFolder.SetToolTip(_toolTip);
            _mediaFolder.SetToolTip(_toolTip);

            // load data for 'Documents' box
            D2HPropertyCollection prp = Project.Properties;

            _cmbCss.Project = Project;
            _cmbDot.Project = Project;

            _cmbCss.SelectedDocument = prp.DefaultStyleSheet;
            _cmbDot.SelectedDocument = prp.DefaultTemplate;

            // load data for 'Context Ids' box
            _chkAutoId.CheckState = prp.AutoContextIds;
            // A negative offset is clamped to 0 because the NumericUpDown keeps its default
            // Minimum of 0, and setting Value below Minimum throws.
            _updownIncrement.Value = Math.Max(0, prp.MapNumberOffset);

            // load data for 'Output options' box
            _chkKeepOutline.Checked = prp.KeepOutlineNumbers;
            _chkKeepBreaks.Checked = prp.KeepPageBreaks;
            _chkIndent.Checked = prp.AdjustLeftIndent;
            _chkTextPopups.Checked = prp.TextPopups;
            // Casting the enum to an index assumes the UrlMode values follow the combo order: Full
            // Title, Ascii Only, Internal Topic IDs.
            _cmbUrlMode.SelectedIndex = (int)prp.UrlMode;
            // Subscribed only after the initial selection, so loading does not raise the
            // regeneration prompt.
            _cmbUrlMode.SelectedIndexChanged += _cmbUrlMode_SelectedIndexChanged;
            _txtOnPage.Text = prp.OnPage;
            _chbIsHub.Checked = prp.ModularHub;

            _htmlFolders.LoadData();
            _pluginsFolder.LoadData();
            _mediaFolder.LoadData();

            _recreateTopicsUrl = false;

            // handle team project behavior
            bool teamProjectShared = (Project != null && Project.IsShared);
            // For a shared team project OK is disabled, so the dialog can be viewed but not saved.
            ShowTeamExclamation(teamProjectShared);
            _btnOK.Enabled = !teamProjectShared;

            // Outside the enterprise edition the CSS row is hidden and the rows below it move up
            // by the row spacing. The labels move by 58 - 25 = 33 and the controls by 55 - 22 =
            // 33, so groupBox1 shrinks from 122 to 89.
            if (!D2HMainForm.IsEnterprise)
            {
                _lblDefaultCSS.Visible = false;
                _cmbCss.Visible = false;
                int oldRange = _lblDefaultTemplate.Top - _lblDefaultCSS.Top;
                _lblDefaultTemplate.Top -= oldRange;
                _lblDocumentFolders.Top -= oldRange;

                oldRange = _cmbDot.Top - _cmbCss.Top;
                _cmbDot.Top -= oldRange;
                _htmlFolders.Top -= oldRange;
                groupBox1.Height -= oldRange;
            }
        }

        protected override string GetTeamExclamationTip()
        { return Properties.Resources.sEditSharedProject; }

        protected override Control GetTeamExclamationRelatedPanel()
        { return _panel; }

        /// <summary>
        /// The three folder widgets save first. If any returns false, the method returns false
        /// before any project property is written.
        /// </summary>
        protected override bool SaveData()
        {
            if (!_htmlFolders.SaveData() || !_pluginsFolder.SaveData() || !_mediaFolder.SaveData())
            { return false; }

            D2HPropertyCollection prp = Project.Properties;
            // Compared before the assignment below, because afterwards the two values would always
            // match.
            bool cssChanged = (prp.DefaultStyleSheet != _cmbCss.SelectedDocument);
            prp.DefaultStyleSheet = _cmbCss.SelectedDocument;
            prp.DefaultTemplate = _cmbDot.SelectedDocument;
            prp.AutoContextIds = _chkAutoId.CheckState;
            prp.MapNumberOffset = (int)_updownIncrement.Value;
            prp.KeepOutlineNumbers = _chkKeepOutline.Checked;
            prp.KeepPageBreaks = _chkKeepBreaks.Checked;
            prp.AdjustLeftIndent = _chkIndent.Checked;
            prp.TextPopups = _chkTextPopups.Checked;
            prp.UrlMode = (UrlMode)_cmbUrlMode.SelectedIndex;
            prp.OnPage = _txtOnPage.Text;
            prp.ModularHub = _chbIsHub.Checked;

            // Runs after the properties are written, so it works from the folder lists the widgets
            // just saved.
            RemoveOldSourceDirectoriesFromTargets();

            if (_recreateTopicsUrl)
            {
                RecreateTopicsUrl();
            }

            if (cssChanged)
            {
                CSSEditor.CSSModel.StyleSheetManager.Change(Project);
            }

            // The team copy of the source folders is refreshed from the saved properties only when
            // the project has a team object.
            if (Project.Team != null)
                Project.Team.SourceFolders = new List<string>(Project.Properties.GetSourceFolders()).ToArray();

            return true;
        }

        protected override void UpdateProject()
        {
            Project.RaisePropertiesChanged();
            base.UpdateProject();
        }

        /// <summary>
        /// Folder validation applies only to an OK close. Duplicate folders cancel the close and
        /// return without calling the base handler, so the dialog stays open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                e.Cancel = !SourceFolder.ValidateFolders();
                if (e.Cancel)
                {
                    MessageBox.Show(this, Properties.Resources.sDuplicateSourceFolders, Properties.Resources.sApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            base.OnFormClosing(e);
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Every call is still made even after one returns true, so all three widgets prune their
        /// targets into one shared dictionary. Folder paths are the keys, so a folder reported by
        /// more than one widget is listed once.
        /// </summary>
        private void RemoveOldSourceDirectoriesFromTargets()
        {
            Dictionary<string, string> DeletedFolders = new Dictionary<string, string>();

            if (_htmlFolders.RemoveOldSourceDirectoriesFromTargets(DeletedFolders) |
                _pluginsFolder.RemoveOldSourceDirectoriesFromTargets(DeletedFolders) |
                _mediaFolder.RemoveOldSourceDirectoriesFromTargets(DeletedFolders))
            {
                string strFolders = string.Empty;
                foreach (var item in DeletedFolders)
                {
                    // Each folder goes on its own line in the message; an empty dictionary leaves
                    // the string empty, and then no message is shown.
                    strFolders += "\n\r" + item.Key;
                }
                if (!string.IsNullOrEmpty(strFolders))
                {
                    MessageBox.Show(this, string.Format(Properties.Resources.sPromptTargetWillBeRebuild, strFolders),
                        Properties.Resources.sApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Two passes: the first clears every URL, so MakeUniqueUrl in the second pass cannot
        /// collide with stale URLs of topics not yet regenerated.
        /// </summary>
        private void RecreateTopicsUrl()
        {
            foreach (D2HTopic topic in Project.Topics)
            {
                topic.UrlAuto = false;
                topic.Url = string.Empty;
            }

            foreach (D2HTopic topic in Project.Topics)
            {
                topic.UrlAuto = true;
                topic.Url = Project.Topics.MakeUniqueUrl(topic, true);
            }
        }

        /// <summary>
        /// Folder validation runs on every selection change. The prompt is shown only while the
        /// flag is false, and after a Yes no further prompt appears until the next load.
        /// </summary>
        private void _cmbUrlMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            SourceFolder.ValidateFolders();
            if (_recreateTopicsUrl) { return; }
            if (MessageBox.Show(Properties.Resources.GenerateUrlPrompt,
                Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _recreateTopicsUrl = true;
            }
        }

        #endregion
    }
}
