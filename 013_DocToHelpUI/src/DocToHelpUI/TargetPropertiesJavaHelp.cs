/*
 * Property page that loads a D2HTarget's settings into its controls and writes them back, handing
 * the basic, localization, appearance, related links and strings sections to child panels that
 * share the same SelectedNode. LoadTargetData copies target values into the controls and clamps
 * the font scale into 0.1 to 10. SaveTargetData saves the localization panel first and returns
 * false if that panel refuses; otherwise it writes the other panels and the controls. The
 * collapsed-state properties forward to each section's own flag, and the font-scale box is
 * validated on leaving it unless font sizes are ignored.
 */
using System;
using System.Windows.Forms;

using C1.D2HGlobals;

namespace DocToHelpUI
{
    public partial class TargetPropertiesJavaHelp : TargetPropertiesBase
    {
        public TargetPropertiesJavaHelp() : base()
        {
            InitializeComponent();

            // The handler runs only when Checked actually changes, which agrees with the initial
            // state of an unchecked box and an enabled spin box.
            _chkIgnoreFontSizes.CheckedChanged += new EventHandler(_chkIgnoreFontSizes_CheckedChanged);
        }

        private void _chkIgnoreFontSizes_CheckedChanged(object sender, EventArgs e)
        {
            _udScaleFontSizes.Enabled = !_chkIgnoreFontSizes.Checked;
        }

        override public void LoadTargetData()
        {
            D2HTarget target = (D2HTarget)Target;

            if (target != null)
            {
                _propsBasic.SelectedNode = SelectedNode;
                _propLocalization.SelectedNode = SelectedNode;
                gbAppearance.SelectedNode = SelectedNode;

                _txtCaption.Text = target.Caption;

                // The combo index is cast directly to and from the enum, so the item order set in
                // the designer must match the ImageFormat values; the same holds for
                // ColorReduction below.
                _cmbImageFormat.SelectedIndex = (int)target.ImageFormat;

                _chkGenerateCss.Checked = target.GenerateCss;

                _cmbColorReduction.SelectedIndex = (int)target.ColorReduction;

                // Scale graphics is mapped explicitly rather than cast; any value other than
                // NoScale or ScaleInTarget shows as the third item.
                if (target.ScaleGraphics == ScaleGraphics.NoScale)
                    _cmbScaleGraphics.SelectedIndex = 0;
                else if (target.ScaleGraphics == ScaleGraphics.ScaleInTarget)
                    _cmbScaleGraphics.SelectedIndex = 1;
                else
                    _cmbScaleGraphics.SelectedIndex = 2;

                _chkGenerateXHTML.Checked = target.GenerateXHTML;

                // Values below 0.1 become 0.1 and values above 10 become 10, so 0 loads as 0.1 and
                // 25 as 10. This keeps the loaded value inside both the spin box range (0 to 300)
                // and the range the validator accepts.
                decimal DefaultScaleFontSizes = (decimal)(float)target.ScaleFontSizes;
                if (DefaultScaleFontSizes < new decimal(0.1))
                    DefaultScaleFontSizes = new decimal(0.1);
                else if(DefaultScaleFontSizes > 10.0m)
                    DefaultScaleFontSizes = 10.0m;
                _udScaleFontSizes.Value = DefaultScaleFontSizes;
                _chkIgnoreFontSizes.Checked = target.IgnoreFontSizes;
                _chkIgnoreFontNames.Checked = target.IgnoreFontNames;
                _chkShowDropdownText.Checked = target.ShowDropdownText;
                _chkShowExpandText.Checked = target.ShowExpandText;
                gbRelatedLinks.SelectedNode = SelectedNode;
                gbStrings.SelectedNode = SelectedNode;
            }
        }

        override public bool SaveTargetData()
        {
            D2HTarget target = (D2HTarget)Target;
            if (target != null)
            {
                // Localization is saved first and can veto the save; returning false leaves every
                // other setting on the target unchanged.
                if (!_propLocalization.SaveTargetData())
                    return false;
                _propsBasic.SaveTargetData();
                gbAppearance.SaveTargetData();
                target.Caption = _txtCaption.Text;

                target.ImageFormat = (ImageFormat)_cmbImageFormat.SelectedIndex;

                target.GenerateCss = _chkGenerateCss.Checked;

                target.ColorReduction = (ColorReduction)_cmbColorReduction.SelectedIndex;

                if (_cmbScaleGraphics.SelectedIndex == 0)
                    target.ScaleGraphics = ScaleGraphics.NoScale;
                else if (_cmbScaleGraphics.SelectedIndex == 1)
                    target.ScaleGraphics = ScaleGraphics.ScaleInTarget;
                else
                    target.ScaleGraphics = ScaleGraphics.ScaleInBuild;

                target.GenerateXHTML = _chkGenerateXHTML.Checked;

                // When font sizes are ignored the stored scale is 1, whatever the spin box shows.
                target.ScaleFontSizes = _chkIgnoreFontSizes.Checked ? 1 : (float)_udScaleFontSizes.Value;
                target.IgnoreFontSizes = _chkIgnoreFontSizes.Checked;
                target.IgnoreFontNames = _chkIgnoreFontNames.Checked;
                target.ShowDropdownText = _chkShowDropdownText.Checked;
                target.ShowExpandText = _chkShowExpandText.Checked;
                gbRelatedLinks.SaveTargetData();
                gbStrings.SaveTargetData();
            }

            // A null target also counts as a successful save.
            return true;
        }

        override public bool BasicGroupCollapsed
        {
            get { return _propsBasic.BasicGroupCollapsed; }
            set { _propsBasic.BasicGroupCollapsed = value; }
        }

        override public bool LocalizationGroupCollapsed
        {
            get { return _propLocalization.LocalizationGroupCollapsed; }
            set { _propLocalization.LocalizationGroupCollapsed = value; }
        }

        override public bool AdvancedGroupCollapsed
        {
            get { return groupBox2.Collapsed; }
            set { groupBox2.Collapsed = value; }
        }

        override public bool AppearanceGroupCollapsed
        {
            get { return gbAppearance.AppearanceGroupCollapsed;}
            set { gbAppearance.AppearanceGroupCollapsed = value;}
        }

        override public bool StringsGroupCollapsed
        {
            get { return gbStrings.StringsGroupCollapsed; }
            set { gbStrings.StringsGroupCollapsed = value; }
        }

        override public bool RelatedLinksGroupCollapsed
        {
            get { return gbRelatedLinks.RelatedLinksGroupCollapsed; }
            set { gbRelatedLinks.RelatedLinksGroupCollapsed = value; }
        }

        /// <summary>
        /// Cancelling keeps focus in the spin box until its value lies within 0.1 to 10. The check
        /// is skipped while font sizes are ignored, because SaveTargetData then stores 1 instead of
        /// this value.
        /// </summary>
        private void _udScaleFontSizes_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_chkIgnoreFontSizes.Checked)
                return;

            string message = string.Empty;
            if (_udScaleFontSizes.Value < new decimal(0.1))
            {
                message = string.Format(DocToHelpUI.Properties.Resources.sPropertySizeMin, (decimal)0.1);
            }
            else if (_udScaleFontSizes.Value > 10.0m)
            {
                message = string.Format(DocToHelpUI.Properties.Resources.sPropertySizeMax, 10.0m);
            }
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message, DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.OK);
                e.Cancel = true;
            }
        }
    }
}
