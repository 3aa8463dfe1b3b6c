/*
 * Assembles a target page from five separate group controls plus an Advanced group built here, all
 * docked to the top in one column. Loading passes the selected tree node to each child group and
 * fills the Advanced controls straight from the target. Saving goes in a fixed order: localization
 * and basic, then appearance, the Advanced values, strings and related links. It returns false as
 * soon as a required child refuses. The collapsed-state properties forward to whichever control
 * owns each group.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The property page of a NetHelp target: the basic, localization, appearance, strings and
	/// related-links groups and the advanced settings of its output (title, graphics, CSS,
	/// XHTML, expanding and dropdown text).
	/// </summary>
	public class TargetPropertiesNetHelp : TargetPropertiesBase
	{
		private TargetPropertiesBasic _propsBasic;
		private TargetPropertiesLocalization _propLocalization;
		private TargetPropertiesAppearance gbAppearance;
		private CollapsibleGroupBox _gbAdvanced;
		private TextBox _txtTitle;
		private ComboBox _cmbImageFormat;
		private ComboBox _cmbColorReduction;
		private ComboBox _cmbScaleGraphics;
		private ComboBox _cmbSearchType;
		private CheckBox _chkGenerateCss;
		private CheckBox _chkGenerateXHTML;
		private CheckBox _chkShowExpandText;
		private CheckBox _chkShowDropdownText;
		private TargetPropertiesNetHelpStrings gbStrings;
		private TargetPropertiesRelatedLinks gbRelatedLinks;

		public TargetPropertiesNetHelp()
		{
			_propsBasic = new TargetPropertiesBasic();
			_propLocalization = new TargetPropertiesLocalization();
			gbAppearance = new TargetPropertiesAppearance();
			_gbAdvanced = new CollapsibleGroupBox();
			gbStrings = new TargetPropertiesNetHelpStrings();
			gbRelatedLinks = new TargetPropertiesRelatedLinks();
			SuspendLayout();
			// Rows start at y=20 and step 26; the check boxes follow from 152 in steps of 23, and
			// the 250-pixel group leaves room below the last one at 221.
			_txtTitle = (TextBox)AddRow("Title:", new TextBox(), 20);
			// The item order follows the numeric values of ImageFormat and ColorReduction, because
			// load and save cast between SelectedIndex and the enum; index 3, "PNG always", is
			// saved as (ImageFormat)3.
			_cmbImageFormat = AddCombo("Image format:", 46, "Original format", "JPG always", "JPG if transformed", "PNG always", "PNG if transformed");
			_cmbColorReduction = AddCombo("Color reduction:", 72, "Keep original color format", "Reduce to 16 colors", "Reduce to 256 colors");
			// Scaling is mapped by name in load and save, not by cast, so this order need not
			// follow the enum's values.
			_cmbScaleGraphics = AddCombo("Graphics scaling:", 98, "Do not scale graphics", "Scale in target", "Scale in build");
			// in the order of SearchType
			_cmbSearchType = AddCombo("Search:", 124, "JavaScript", "Java");
			_chkGenerateCss = AddCheck("Overwrite CSS", 152);
			_chkGenerateXHTML = AddCheck("Generate XHTML", 175);
			_chkShowExpandText = AddCheck("Show expanding text", 198);
			_chkShowDropdownText = AddCheck("Show dropdown text", 221);
			_gbAdvanced.Dock = DockStyle.Top;
			_gbAdvanced.Size = new Size(341, 250);
			_gbAdvanced.Text = "Advanced";
			// docked to the top in reverse order: the first added ends up lowest
			foreach (Control group in new Control[] { gbRelatedLinks, gbStrings, _gbAdvanced, gbAppearance, _propLocalization, _propsBasic })
			{
				group.Dock = DockStyle.Top;
				Controls.Add(group);
			}
			Name = "TargetPropertiesNetHelp";
			ResumeLayout(false);
		}

		/// <summary>
		/// The search engine chosen on the page (the localization group offers the character sets
		/// Java search can read).
		/// </summary>
		public SearchType SearchType
		{
			// With no selection (-1) this reports 0, the first list entry.
			get { return (SearchType)Math.Max(0, _cmbSearchType.SelectedIndex); }
		}

		public override void LoadTargetData()
		{
			D2HTarget target = Target;
			if (target == null)
				return;
			// Child groups get the same node as this page before any Advanced field is filled.
			_propsBasic.SelectedNode = SelectedNode;
			_propLocalization.SelectedNode = SelectedNode;
			gbAppearance.SelectedNode = SelectedNode;
			_txtTitle.Text = target.Title;
			// The stored enum value must be a valid index into its list, since setting
			// SelectedIndex outside the range throws.
			_cmbImageFormat.SelectedIndex = (int)target.ImageFormat;
			_cmbColorReduction.SelectedIndex = (int)target.ColorReduction;
			// NoScale gives 0, ScaleInTarget gives 1, and any other value gives 2.
			_cmbScaleGraphics.SelectedIndex = target.ScaleGraphics == ScaleGraphics.NoScale ? 0 : target.ScaleGraphics == ScaleGraphics.ScaleInTarget ? 1 : 2;
			_cmbSearchType.SelectedIndex = (int)target.SearchType;
			_chkGenerateCss.Checked = target.GenerateCss;
			_chkGenerateXHTML.Checked = target.GenerateXHTML;
			_chkShowExpandText.Checked = target.ShowExpandText;
			_chkShowDropdownText.Checked = target.ShowDropdownText;
			gbStrings.SelectedNode = SelectedNode;
			gbRelatedLinks.SelectedNode = SelectedNode;
		}

		public override bool SaveTargetData()
		{
			D2HTarget target = Target;
			if (target == null)
				return true;
			// localization can refuse its values: nothing else is saved then
			if (!_propLocalization.SaveTargetData() || !_propsBasic.SaveTargetData())
				return false;
			gbAppearance.SaveTargetData();
			target.Title = _txtTitle.Text;
			target.ImageFormat = (ImageFormat)_cmbImageFormat.SelectedIndex;
			target.ColorReduction = (ColorReduction)_cmbColorReduction.SelectedIndex;
			// Index 0 and 1 map back to NoScale and ScaleInTarget; 2, and -1 when nothing is
			// selected, give ScaleInBuild.
			target.ScaleGraphics = _cmbScaleGraphics.SelectedIndex == 0 ? ScaleGraphics.NoScale : _cmbScaleGraphics.SelectedIndex == 1 ? ScaleGraphics.ScaleInTarget : ScaleGraphics.ScaleInBuild;
			target.SearchType = SearchType;
			target.GenerateCss = _chkGenerateCss.Checked;
			target.GenerateXHTML = _chkGenerateXHTML.Checked;
			target.ShowExpandText = _chkShowExpandText.Checked;
			target.ShowDropdownText = _chkShowDropdownText.Checked;
			// Strings saves first; if it refuses, related links is not saved, and the values above
			// are already on the target.
			return gbStrings.SaveTargetData() && gbRelatedLinks.SaveTargetData();
		}

		#region collapsed groups

		/// <summary>
		/// Only the Advanced group lives on this page; every other collapsed state belongs to the
		/// child that owns that group.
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

		public override bool AppearanceGroupCollapsed
		{
			get { return gbAppearance.AppearanceGroupCollapsed; }
			set { gbAppearance.AppearanceGroupCollapsed = value; }
		}

		public override bool AdvancedGroupCollapsed
		{
			get { return _gbAdvanced.Collapsed; }
			set { _gbAdvanced.Collapsed = value; }
		}

		public override bool StringsGroupCollapsed
		{
			get { return gbStrings.StringsGroupCollapsed; }
			set { gbStrings.StringsGroupCollapsed = value; }
		}

		public override bool RelatedLinksGroupCollapsed
		{
			get { return gbRelatedLinks.RelatedLinksGroupCollapsed; }
			set { gbRelatedLinks.RelatedLinksGroupCollapsed = value; }
		}

		#endregion

		#region layout

		/// <summary>
		/// Puts the label at x=17, 3 pixels lower to line up with the control's text, and the
		/// control at x=133, 202 wide, anchored to stretch with the group.
		/// </summary>
		private Control AddRow(string text, Control control, int top)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Location = new Point(17, top + 3);
			label.Text = text;
			control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			control.Location = new Point(133, top);
			control.Size = new Size(202, 21);
			_gbAdvanced.Controls.Add(label);
			_gbAdvanced.Controls.Add(control);
			return control;
		}

		private ComboBox AddCombo(string text, int top, params string[] items)
		{
			ComboBox combo = new ComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Items.AddRange(items);
			return (ComboBox)AddRow(text, combo, top);
		}

		private CheckBox AddCheck(string text, int top)
		{
			CheckBox check = new CheckBox();
			check.AutoSize = true;
			check.Location = new Point(17, top);
			check.Text = text;
			_gbAdvanced.Controls.Add(check);
			return check;
		}

		#endregion
	}
}
