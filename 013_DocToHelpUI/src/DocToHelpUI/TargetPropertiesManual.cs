/*
 * Loads a D2HTarget's settings into nested property panels and this control's own Build and
 * Advanced groups, and writes them back. LoadTargetData copies target values into the controls,
 * and SaveTargetData returns them in the same shape. The collapsed-state properties forward to
 * each group. Two handlers keep dependent controls in step: template text disables the contents
 * and index strings, and the master-document box governs the section break choice.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using C1.Win.C1Ribbon;

using DocToHelp;

namespace DocToHelpUI
{
	public partial class TargetPropertiesManual : TargetPropertiesBase
	{
		public TargetPropertiesManual()
		{
			InitializeComponent();
			chbUseTemplateText.Click += chbUseTemplateText_Click;
			_chkCreateMaster.CheckedChanged += _chkCreateMaster_CheckedChanged;
		}
		public override void LoadTargetData()
		{
			D2HTarget t = Target;
			if (t != null)
			{
				_propsBasic.SelectedNode = SelectedNode;
				_propLocalization.SelectedNode = SelectedNode;
				// Combo indexes map one to one onto enum values, so the item order in the designer
				// must follow the enum.
				_cmbOutputFormat.SelectedIndex = (int)t.WordDocFormat;
				_chkLiveLinks.Checked = t.LiveLinks;
				_chkGeneratePDF.Checked = t.GeneratePDF;
				_chkOutlineInPDF.Checked = t.OutlineInPDF;
				_chkShowExpandText.Checked = t.ShowExpandText;
				_chkShowDropdownText.Checked = t.ShowDropdownText;
				// A change to Checked raises CheckedChanged, which enables or disables the section
				// break label and list.
				_chkCreateMaster.Checked = t.Concatenate;
                _cmbFixLists.SelectedIndex = (int)t.FixLists;
				// The section break list starts at enum value 2: a stored value of 3 gives index
				// 1, Continuous, and SaveTargetData adds the 2 back.
				_cmbSectionBreak.SelectedIndex = (int)t.SectionBreak - 2;
				chbUseTemplateText.Checked = t.UseTemplateText;
				gbStrings.SelectedNode = SelectedNode;
				
				// Assigning Checked in code does not raise Click, so the handler is called
				// directly to sync the string controls; it ignores both arguments.
				chbUseTemplateText_Click(null, null);
			}
		}
		public override bool SaveTargetData()
		{
			D2HTarget t = Target;
			if (t != null)
			{
				// A failed localization save returns false before any other value reaches the
				// target.
				if (!_propLocalization.SaveTargetData())
					return false;
				_propsBasic.SaveTargetData();
				t.WordDocFormat = (WordOutputFormat)_cmbOutputFormat.SelectedIndex;
				t.LiveLinks = _chkLiveLinks.Checked;
				t.GeneratePDF = _chkGeneratePDF.Checked;
				t.OutlineInPDF = _chkOutlineInPDF.Checked;
				t.ShowExpandText = _chkShowExpandText.Checked;
				t.ShowDropdownText = _chkShowDropdownText.Checked;
				t.Concatenate = _chkCreateMaster.Checked;
                t.FixLists = (FixLists)_cmbFixLists.SelectedIndex;
                t.UseTemplateText = chbUseTemplateText.Checked;
                t.SectionBreak = (SectionBreak)(_cmbSectionBreak.SelectedIndex + 2);
                gbStrings.SaveTargetData();
			}
			// With no target nothing is saved, yet true is still returned.
			return true;
		}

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
		public override bool BuildGroupCollapsed
		{
			get { return _gbBuild.Collapsed; }
			set { _gbBuild.Collapsed = value; }
		}
		public override bool AdvancedGroupCollapsed
		{
			get { return groupBox2.Collapsed; }
			set { groupBox2.Collapsed = value; }
		}
		public override bool StringsGroupCollapsed
		{
			get { return gbStrings.StringsGroupCollapsed; }
			set { gbStrings.StringsGroupCollapsed = value; }
		}

		private void chbUseTemplateText_Click(object sender, EventArgs e)
		{
            gbStrings.tbContents.Enabled = !chbUseTemplateText.Checked;
            gbStrings.tbIndex.Enabled = !chbUseTemplateText.Checked;
            gbStrings.lblContents.Enabled = !chbUseTemplateText.Checked;
            gbStrings.lblIndex.Enabled = !chbUseTemplateText.Checked;
        }

        private void _chkCreateMaster_CheckedChanged(object sender, EventArgs e)
        {
            lblSectionBreak.Enabled = _chkCreateMaster.Checked;
            _cmbSectionBreak.Enabled = _chkCreateMaster.Checked;
        }
	}
}
