/*
 * Shows and edits the settings of a WinHelp target by copying values between the current D2HTarget
 * and the panel's controls. Shared sections (basic, localization, related links, natural search)
 * are handled by embedded sub-panels, which receive SelectedNode on load and save their own data.
 * SaveTargetData saves localization first and cancels the save if that fails. The collapse
 * properties pass each group's collapsed state through to the sub-panel or group box that owns it.
 */
using System.Windows.Forms;

namespace DocToHelpUI
{
	public partial class TargetPropertiesWinHelp : TargetPropertiesBase
	{
        public TargetPropertiesWinHelp()        {
            // Builds the docked sub-panels and the Advanced group; Load and Save rely on these
            // controls existing, so this must run first.
            InitializeComponent();
        }

        #region TargetPropertiesBase

        /// <summary>
        /// Loads specific data when the target changes.
        /// </summary>
        public override void LoadTargetData()        {
            D2HTarget target = Target;
            if(target != null)            {
                // Each sub-panel loads its own section from the selected node rather than from the
                // target fetched here.
                _propsBasic.SelectedNode = SelectedNode;
                _propLocalization.SelectedNode = SelectedNode;

                // The enum's numeric value is used directly as the item index, so the combo's item
                // order must match the enum; a value outside 0 to 2 makes SelectedIndex throw.
                _cmbColorReduction.SelectedIndex = (int)target.ColorReduction;
                // Mapped explicitly rather than cast: any value other than NoScale or
                // ScaleInTarget is shown as index 2, "Scale in build".
                if(target.ScaleGraphics == ScaleGraphics.NoScale)
                    _cmbScaleGraphics.SelectedIndex = 0;
                else if(target.ScaleGraphics == ScaleGraphics.ScaleInTarget)
                    _cmbScaleGraphics.SelectedIndex = 1;
                else
                    _cmbScaleGraphics.SelectedIndex = 2;
                
                _chkOneBrowseSequence.Checked = target.OneBrowseSequence;
                // Same index-equals-enum rule as color reduction, here over the seven compression
                // items.
                _cmbCompression.SelectedIndex = (int)target.Compression;
                _txtMacro.Text = target.WinHelpMacro;
                _txtHubContentsFile.Text = target.HubContents;
                _chkSkipGlossary.Checked = target.SkipGlossary;
                _chkShowExpandText.Checked = target.ShowExpandText;
                _chkShowDropdownText.Checked = target.ShowDropdownText;
                tbCitation.Text = target.Citation;
                tbTitle.Text = target.Title;
                _txtCopyright.Text = target.Copyright;

                gbRelatedLinks.SelectedNode = SelectedNode;

                _propsNaturalSearch.SelectedNode = SelectedNode;
            }
        }

        /// <summary>
        /// Saves ui data back to the target when the selection changes.
        /// </summary>
        /// <returns>True if there are no errors that prevent the selection
        /// change from occuring.</returns>
        public override bool SaveTargetData()        {
            D2HTarget target = Target;
            if(target != null)            {
                //first for localization since change culture may fail
                if(!_propLocalization.SaveTargetData())
                    return false;

                // Only the localization result can cancel the save; the basic, natural search and
                // related links panels are saved without checking a result.
                _propsBasic.SaveTargetData();
                target.ColorReduction = (ColorReduction)_cmbColorReduction.SelectedIndex;
                // Index 0 maps to NoScale and 1 to ScaleInTarget; any other index, including -1
                // when nothing is selected, stores ScaleInBuild.
                if(_cmbScaleGraphics.SelectedIndex==0)
                    target.ScaleGraphics = ScaleGraphics.NoScale;
                else if(_cmbScaleGraphics.SelectedIndex==1)
                    target.ScaleGraphics = ScaleGraphics.ScaleInTarget;
                else
                    target.ScaleGraphics = ScaleGraphics.ScaleInBuild;
                target.OneBrowseSequence = _chkOneBrowseSequence.Checked;
                // Reverses the load cast, so item 3 ("Hall") is stored as the enum value 3.
                target.Compression = (Compression)_cmbCompression.SelectedIndex;
                target.WinHelpMacro = _txtMacro.Text;
                target.HubContents = _txtHubContentsFile.Text;
                target.SkipGlossary = _chkSkipGlossary.Checked;
                target.ShowExpandText = _chkShowExpandText.Checked;
                target.ShowDropdownText = _chkShowDropdownText.Checked;
                target.Citation = tbCitation.Text;
                target.Title = tbTitle.Text;
                target.Copyright = _txtCopyright.Text;

                _propsNaturalSearch.SaveTargetData();
                gbRelatedLinks.SaveTargetData();
            }
            // Also returns true when there is no target, so a missing target never blocks the
            // selection change.
            return true;
        }

        public override bool BasicGroupCollapsed
        {
            get
            {
                return _propsBasic.BasicGroupCollapsed;
            }
            set
            {
                _propsBasic.BasicGroupCollapsed = value;
            }
        }

        public override bool LocalizationGroupCollapsed
        {
            get
            {
                return _propLocalization.LocalizationGroupCollapsed;
            }
            set
            {
                _propLocalization.LocalizationGroupCollapsed = value;
            }
        }

        /// <summary>
        /// The Advanced group is this panel's own CollapsibleGroupBox, so its state is read from it
        /// directly instead of from a sub-panel.
        /// </summary>
        public override bool AdvancedGroupCollapsed
        {
            get
            {
                return groupBox2.Collapsed;
            }
            set
            {
                groupBox2.Collapsed = value;
            }
        }

        public override bool NaturalSearchGroupCollapsed
        {
            get
            {
                return _propsNaturalSearch.NaturalSearchGroupCollapsed;
            }
            set
            {
                _propsNaturalSearch.NaturalSearchGroupCollapsed = value;
            }
        }

        public override bool RelatedLinksGroupCollapsed
        {
            get
            {
                return gbRelatedLinks.RelatedLinksGroupCollapsed;
            }
            set
            {
                gbRelatedLinks.RelatedLinksGroupCollapsed = value;
            }
        }
        #endregion
    }
}
