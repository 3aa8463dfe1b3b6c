/*
 * Edits an HTML Help target. LoadTargetData copies the D2HTarget's values into the Advanced
 * group's controls and hands SelectedNode to each embedded sub-panel so it loads its own part.
 * SaveTargetData writes the same values back and calls each sub-panel's save, starting with
 * localization, which can abort the save. Most combo boxes convert to and from enums by casting
 * the selected index, while graphics scaling uses an explicit mapping. The group-collapse
 * overrides forward to the sub-panel or group box that owns each group.
 */
using System.Windows.Forms;

namespace DocToHelpUI
{
    public partial class TargetPropertiesHtmlHelp : TargetPropertiesBase
    {
        #region Construction

        public TargetPropertiesHtmlHelp()
        {
            InitializeComponent();
        }
        #endregion

        #region Target loading/saving

        /// <summary>
        /// Nothing is loaded when Target is null, and the controls keep their previous values.
        /// </summary>
        public override void LoadTargetData()
        {
            D2HTarget target = Target;
            if (target != null)
            {
                _propsBasic.SelectedNode = SelectedNode;
                _propLocalization.SelectedNode = SelectedNode;
                gbAppearance.SelectedNode = SelectedNode;
                // Casting the enum to an index assumes the combo's item order matches the enum's
                // underlying values; the same holds for color reduction and topic list type.
                _cmbImageFormat.SelectedIndex = (int)target.ImageFormat;
                _chkGenerateCss.Checked = target.GenerateCss;
                _cmbColorReduction.SelectedIndex = (int)target.ColorReduction;
                // Any scale value other than NoScale or ScaleInTarget selects the third item.
                if (target.ScaleGraphics == ScaleGraphics.NoScale)
                    _cmbScaleGraphics.SelectedIndex = 0;
                else if (target.ScaleGraphics == ScaleGraphics.ScaleInTarget)
                    _cmbScaleGraphics.SelectedIndex = 1;
                else
                    _cmbScaleGraphics.SelectedIndex = 2;
                _chkScaleWithFont.Checked = target.GraphicsScaleWithFonts;
                _chkGenerateXHTML.Checked = target.GenerateXHTML;
                _cmbDefaultWindow.Initialize(target.DefaultWindow);
                _cmbDefaultWindow.InitialTarget = target;
                _cmbTopicListType.SelectedIndex = (int)target.TopicsFound;
                _chkSkipGlosssary.Checked = target.SkipGlossary;
                _chkBinaryIndex.Checked = target.BinaryIndex;
                _chkBinaryToc.Checked = target.BinaryToc;
                _propsNaturalSearch.SelectedNode = SelectedNode;
                gbRelatedLinks.SelectedNode = SelectedNode;
                gbStrings.SelectedNode = SelectedNode;
            }
        }

        /// <summary>
        /// Localization is saved first; if it refuses, false is returned before any other value is
        /// written to the target. A null Target returns true with nothing saved.
        /// </summary>
        public override bool SaveTargetData()
        {
            D2HTarget target = Target;
            if (target != null)
            {
                if (!_propLocalization.SaveTargetData())
                    return false;
                _propsBasic.SaveTargetData();
                gbAppearance.SaveTargetData();
                target.ImageFormat = (ImageFormat)_cmbImageFormat.SelectedIndex;
                target.GenerateCss = _chkGenerateCss.Checked;
                target.ColorReduction = (ColorReduction)_cmbColorReduction.SelectedIndex;
                // Mirrors the load mapping: index 0 is NoScale, 1 is ScaleInTarget, and anything
                // else is ScaleInBuild.
                if (_cmbScaleGraphics.SelectedIndex == 0)
                    target.ScaleGraphics = ScaleGraphics.NoScale;
                else if (_cmbScaleGraphics.SelectedIndex == 1)
                    target.ScaleGraphics = ScaleGraphics.ScaleInTarget;
                else
                    target.ScaleGraphics = ScaleGraphics.ScaleInBuild;
                target.GraphicsScaleWithFonts = _chkScaleWithFont.Checked;
                target.GenerateXHTML = _chkGenerateXHTML.Checked;
                // The as-cast yields null when the selected item is not a D2HWindow.
                target.DefaultWindow = _cmbDefaultWindow.SelectedItem as D2HWindow;
                target.TopicsFound = (TopicListType)_cmbTopicListType.SelectedIndex;
                target.SkipGlossary = _chkSkipGlosssary.Checked;
                target.BinaryIndex = _chkBinaryIndex.Checked;
                target.BinaryToc = _chkBinaryToc.Checked;
                _propsNaturalSearch.SaveTargetData();
                gbRelatedLinks.SaveTargetData();
                gbStrings.SaveTargetData();
            }
            return true;
        }
        #endregion

        #region Group defaults

        /// <summary>
        /// Each group's collapsed state lives in the sub-panel that owns it, so these overrides
        /// only delegate.
        /// </summary>
        public override bool BasicGroupCollapsed
        {
            get { return _propsBasic.BasicGroupCollapsed; }
            set { _propsBasic.BasicGroupCollapsed = value; }
        }

        public override bool LocalizationGroupCollapsed
        {
            get { return _propLocalization.LocalizationGroupCollapsed; }
            set { _propLocalization.LocalizationGroupCollapsed = value; }
        }

        /// <summary>
        /// The Advanced group is this control's own groupBox2, so its Collapsed flag is used
        /// directly.
        /// </summary>
        public override bool AdvancedGroupCollapsed
        {
            get { return groupBox2.Collapsed; }
            set { groupBox2.Collapsed = value; }
        }

        public override bool AppearanceGroupCollapsed
        {
            get { return gbAppearance.AppearanceGroupCollapsed; }
            set { gbAppearance.AppearanceGroupCollapsed = value; }
        }

        public override bool NaturalSearchGroupCollapsed
        {
            get { return _propsNaturalSearch.NaturalSearchGroupCollapsed; }
            set { _propsNaturalSearch.NaturalSearchGroupCollapsed = value; }
        }

        public override bool RelatedLinksGroupCollapsed
        {
            get { return gbRelatedLinks.RelatedLinksGroupCollapsed; }
            set { gbRelatedLinks.RelatedLinksGroupCollapsed = value; }
        }

        public override bool StringsGroupCollapsed
        {
            get { return gbStrings.StringsGroupCollapsed; }
            set { gbStrings.StringsGroupCollapsed = value; }
        }
        #endregion
    }
}
