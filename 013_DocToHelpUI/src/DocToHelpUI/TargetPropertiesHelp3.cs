/*
 * A property page that copies a D2HTarget's settings into its controls and child panels, writes
 * them back on save, and passes group collapse state through to the child panels and collapsible
 * group boxes. LoadTargetData first hands SelectedNode to the child panels, then fills the local
 * controls from Target, and finally runs the self-branded handler. SaveTargetData saves
 * localization first and stops if that fails; otherwise it writes every field and then saves the
 * remaining children. The self-branded flag of the basic panel decides which controls are enabled,
 * both after a load and whenever the basic panel raises its SelfBrandedChanged event.
 */
using System;
using System.Windows.Forms;
using System.Web.UI;

using C1.Win.C1Ribbon;
using C1.Win.C1FlexGrid;
using Microsoft.Win32;


namespace DocToHelpUI
{
    public partial class TargetPropertiesHelp3 : DocToHelpUI.TargetPropertiesBase
    {
        #region construct

        public TargetPropertiesHelp3()
        {
            InitializeComponent();
            // The same handler is also called directly at the end of LoadTargetData, so enabled
            // states follow the self-branded flag both on load and on each later change.
            _propsBasic.SelfBrandedChanged += new EventHandler(_propsBasic_SelfBrandedChanged);
        }

        #endregion

        #region overrides

        public override void LoadTargetData()
        {
            D2HTarget target = Target;
            // With no target, nothing is loaded and the controls keep whatever they showed before.
            if (target == null)
                return;

            // The child panels get the same node as this page before any local control is filled.
            _propsBasic.SelectedNode = SelectedNode;
            _propLocalization.SelectedNode = SelectedNode;
            gbAppearance.SelectedNode = SelectedNode;

            this.tbProductVendor.Text = target.ProductVendor;
            this.tbProductName.Text = target.ProductName;
            this.tbProductBook.Text = target.ProductBook;
            this.tbProductVersion.Text = target.ProductVersion;

            this.tbTocParent.Text = target.TocParent;
            this.tbTocParentVersion.Text = target.TocParentVersion;

            this.cbContentsTitle.Checked = target.ContentsTitleWarning;
            this.cbDisplayTitle.Checked = target.DisplayTitleWarning;
            this.cbPopupLink.Checked = target.PopupLinkWarning;
            this.cbGroupLink.Checked = target.GroupLinkWarning;
            this.cbKeywordLink.Checked = target.KeywordLinkWarning;
            this.cbBookmarkLink.Checked = target.BookmarkLinkWarning;
            this.cbMidTopicLink.Checked = target.MidTopicLinkWarning;
            this.cbKeywordLevel.Checked = target.KeywordLevelWarning;
            this.cbContentsOnly.Checked = target.ContentsOnlyWarning;
            this.cbSuppressEmpty.Checked = target.SuppressEmptyWarning;

            // This cast requires the enum values to run from 0 in the same order as the combo
            // items, for example the third item "JPG if transformed" is index 2. A value at or
            // past the item count makes the SelectedIndex setter throw.
            this._cmbImageFormat.SelectedIndex = (int)target.ImageFormat;
            this._chkGenerateCss.Checked = target.GenerateCss;
            this._cmbColorReduction.SelectedIndex = (int)target.ColorReduction;
            // The scale setting is mapped value by value rather than cast, and any value other
            // than NoScale or ScaleInTarget selects index 2, "Scale in build".
            if (target.ScaleGraphics == ScaleGraphics.NoScale)
                this._cmbScaleGraphics.SelectedIndex = 0;
            else if (target.ScaleGraphics == ScaleGraphics.ScaleInTarget)
                this._cmbScaleGraphics.SelectedIndex = 1;
            else
                this._cmbScaleGraphics.SelectedIndex = 2;
            this._chkScaleWithFont.Checked = target.GraphicsScaleWithFonts;

            this.gbRelatedLinks.SelectedNode = SelectedNode;
            this.gbStrings.SelectedNode = SelectedNode;

            // Runs last, after gbRelatedLinks and gbStrings have their node, so enabling is
            // applied to the loaded data.
            _propsBasic_SelfBrandedChanged(this._propsBasic, EventArgs.Empty);
        }

        public override bool SaveTargetData()
        {
            D2HTarget target = Target;
            // A missing target counts as a successful save, with nothing written.
            if (target == null)
                return true;

            // Localization is the only child whose result can stop the save, and it runs before
            // this page writes anything to the target. The results of the other children's
            // SaveTargetData calls are not checked.
            if (!_propLocalization.SaveTargetData())
                return false;
            _propsBasic.SaveTargetData();
            gbAppearance.SaveTargetData();

            // Text is trimmed before it is stored, so "  1.0 " is saved as "1.0".
            target.ProductVendor = tbProductVendor.Text.Trim();
            target.ProductName = tbProductName.Text.Trim();
            target.ProductBook = tbProductBook.Text.Trim();
            target.ProductVersion = tbProductVersion.Text.Trim();

            target.TocParent = tbTocParent.Text.Trim();
            target.TocParentVersion = tbTocParentVersion.Text.Trim();

            target.ContentsTitleWarning = cbContentsTitle.Checked;
            target.DisplayTitleWarning = cbDisplayTitle.Checked;
            target.PopupLinkWarning = cbPopupLink.Checked;
            target.GroupLinkWarning = cbGroupLink.Checked;
            target.KeywordLinkWarning = cbKeywordLink.Checked;
            target.BookmarkLinkWarning = cbBookmarkLink.Checked;
            target.MidTopicLinkWarning = cbMidTopicLink.Checked;
            target.KeywordLevelWarning = cbKeywordLevel.Checked;
            target.ContentsOnlyWarning = cbContentsOnly.Checked;
            target.SuppressEmptyWarning = cbSuppressEmpty.Checked;

            target.ImageFormat = (ImageFormat)_cmbImageFormat.SelectedIndex;
            target.GenerateCss = _chkGenerateCss.Checked;
            target.ColorReduction = (ColorReduction)_cmbColorReduction.SelectedIndex;
            // Index 0 maps to NoScale and index 1 to ScaleInTarget; index 2, or any other index,
            // maps to ScaleInBuild.
            if (_cmbScaleGraphics.SelectedIndex == 0)
                target.ScaleGraphics = ScaleGraphics.NoScale;
            else if (_cmbScaleGraphics.SelectedIndex == 1)
                target.ScaleGraphics = ScaleGraphics.ScaleInTarget;
            else
                target.ScaleGraphics = ScaleGraphics.ScaleInBuild;
            target.GraphicsScaleWithFonts = _chkScaleWithFont.Checked;

            gbRelatedLinks.SaveTargetData();
            gbStrings.SaveTargetData();

            return true;
        }

        /// <summary>
        /// None of the collapse properties keep state of their own. Each one reads and writes the
        /// matching child panel or group box.
        /// </summary>
        public override bool BasicGroupCollapsed
        {
            set { _propsBasic.BasicGroupCollapsed = value; }
            get { return _propsBasic.BasicGroupCollapsed; }
        }

        public override bool LocalizationGroupCollapsed
        {
            set { _propLocalization.LocalizationGroupCollapsed = value; }
            get { return _propLocalization.LocalizationGroupCollapsed; }
        }

        /// <summary>
        /// The Advanced group is the control named groupBox2.
        /// </summary>
        public override bool AdvancedGroupCollapsed
        {
            set { this.groupBox2.Collapsed = value; }
            get { return this.groupBox2.Collapsed; }
        }

        public override bool AppearanceGroupCollapsed
        {
            set { gbAppearance.AppearanceGroupCollapsed = value; }
            get { return gbAppearance.AppearanceGroupCollapsed; }
        }

        public override bool RelatedLinksGroupCollapsed
        {
            set { gbRelatedLinks.RelatedLinksGroupCollapsed = value; }
            get { return gbRelatedLinks.RelatedLinksGroupCollapsed; }
        }

        public override bool StringsGroupCollapsed
        {
            set { gbStrings.StringsGroupCollapsed = value; }
            get { return gbStrings.StringsGroupCollapsed; }
        }

        public override bool GeneralGroupCollapsed
        {
            set { this.gbGeneral.Collapsed = value; }
            get { return gbGeneral.Collapsed; }
        }

        public override bool NotificationGroupCollapsed
        {
            set { this.gbNotifications.Collapsed = value; }
            get { return gbNotifications.Collapsed; }
        }

        public override bool TocParentGroupCollapsed
        {
            set { this.gbTocParent.Collapsed = value; }
            get { return gbTocParent.Collapsed; }
        }

        #endregion

        #region event handlers

        /// <summary>
        /// When self-branded is on, the appearance and strings panels, the related-link label and
        /// link styles, and Overwrite CSS are enabled, and the Popup, Group and Keyword link
        /// warnings are disabled. When it is off, each of these is switched the other way. Check
        /// states are not changed, so disabled boxes are still saved with their current values.
        /// </summary>
        void _propsBasic_SelfBrandedChanged(object sender, EventArgs e)
        {
            bool selfBranded = ((TargetPropertiesBasic)sender).SelfBranded;
            gbAppearance.EnableControls(selfBranded);
            gbStrings.EnableControls(selfBranded);

            gbRelatedLinks.LableStyleEnabled = selfBranded;
            gbRelatedLinks.LinkStyleEnabled = selfBranded;

            _chkGenerateCss.Enabled = selfBranded;

            cbPopupLink.Enabled = !selfBranded;
            cbGroupLink.Enabled = !selfBranded;
            cbKeywordLink.Enabled = !selfBranded;
        }

        #endregion
    }
}
