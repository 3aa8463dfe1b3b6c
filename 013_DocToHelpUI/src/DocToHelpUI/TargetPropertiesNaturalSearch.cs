/*
 * Edits the target's search switch and search-tab caption in one collapsible group. The caption
 * and its label are enabled only while the check box is ticked; the CheckedChanged handler keeps
 * them in step and load sets them again. Saving copies both values even when search is off, so a
 * caption typed earlier survives, and it always returns true. With no target, load and save do
 * nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The natural-language search group of a WinHelp or HTML Help target: whether the help
	/// file offers it, and the caption of its search tab.
	/// </summary>
	public class TargetPropertiesNaturalSearch : TargetPropertiesBase
	{
		private CollapsibleGroupBox _groupBox;
		private CheckBox _chkEnabled;
		private Label _lblCaption;
		private TextBox _txtCaption;

		public TargetPropertiesNaturalSearch()
		{
			_groupBox = new CollapsibleGroupBox();
			_chkEnabled = new CheckBox();
			_lblCaption = new Label();
			_txtCaption = new TextBox();
			SuspendLayout();
			_chkEnabled.AutoSize = true;
			_chkEnabled.Location = new Point(17, 20);
			_chkEnabled.Text = "Natural language search";
			_chkEnabled.CheckedChanged += delegate { _txtCaption.Enabled = _lblCaption.Enabled = _chkEnabled.Checked; };
			_lblCaption.AutoSize = true;
			_lblCaption.Location = new Point(17, 49);
			_lblCaption.Text = "Caption:";
			_txtCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			_txtCaption.Location = new Point(133, 46);
			_txtCaption.Size = new Size(202, 20);
			_groupBox.Controls.Add(_chkEnabled);
			_groupBox.Controls.Add(_lblCaption);
			_groupBox.Controls.Add(_txtCaption);
			_groupBox.AutoSizeParent = true;
			_groupBox.Dock = DockStyle.Fill;
			_groupBox.Size = new Size(341, 78);
			_groupBox.Text = "Search";
			Controls.Add(_groupBox);
			Name = "TargetPropertiesNaturalSearch";
			Size = new Size(341, 78);
			ResumeLayout(false);
		}

		public override bool NaturalSearchGroupCollapsed
		{
			get { return _groupBox.Collapsed; }
			set { _groupBox.Collapsed = value; }
		}

		public override void LoadTargetData()
		{
			D2HTarget target = Target;
			if (target == null)
				return;
			_txtCaption.Text = target.SearchCaption;
			_chkEnabled.Checked = target.SearchEnabled;
			// Repeated here because setting Checked to the value it already has raises no
			// CheckedChanged, which would leave the enabled state stale.
			_txtCaption.Enabled = _lblCaption.Enabled = _chkEnabled.Checked;
		}

		public override bool SaveTargetData()
		{
			D2HTarget target = Target;
			if (target != null)
			{
				target.SearchEnabled = _chkEnabled.Checked;
				target.SearchCaption = _txtCaption.Text;
			}
			return true;
		}
	}
}
