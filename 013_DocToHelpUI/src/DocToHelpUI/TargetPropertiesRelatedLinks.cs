/*
 * Edits the label text and two style choices of a target's related links in one collapsible group.
 * Each load rebuilds both style lists from the project's sorted styles, with an empty string first
 * to stand for no style, and selects the target's current styles. Saving reads the selection back
 * with "as", so the empty entry and no selection both store null. With no target, load and save do
 * nothing, and save returns true. Two properties let an owning page enable or disable each style
 * row together with its label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The related-links group of a target: the label shown before a topic's related links and
	/// the styles of the label and of the links.
	/// </summary>
	public class TargetPropertiesRelatedLinks : TargetPropertiesBase
	{
		private CollapsibleGroupBox _groupBox;
		private Label _lblLabel;
		private TextBox _txtLabel;
		private Label _lblLabelStyle;
		private ComboBox _cmbLabelStyle;
		private Label _lblLinkStyle;
		private ComboBox _cmbLinkStyle;

		public TargetPropertiesRelatedLinks()
		{
			_groupBox = new CollapsibleGroupBox();
			_lblLabel = new Label();
			_txtLabel = new TextBox();
			_lblLabelStyle = new Label();
			_cmbLabelStyle = new ComboBox();
			_lblLinkStyle = new Label();
			_cmbLinkStyle = new ComboBox();
			SuspendLayout();
			AddRow(_lblLabel, "Label:", _txtLabel, 20);
			AddRow(_lblLabelStyle, "Label style:", _cmbLabelStyle, 46);
			AddRow(_lblLinkStyle, "Link style:", _cmbLinkStyle, 72);
			_cmbLabelStyle.DropDownStyle = _cmbLinkStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			_groupBox.AutoSizeParent = true;
			_groupBox.Dock = DockStyle.Fill;
			_groupBox.Size = new Size(341, 104);
			_groupBox.Text = "Related links";
			Controls.Add(_groupBox);
			Name = "TargetPropertiesRelatedLinks";
			Size = new Size(341, 104);
			ResumeLayout(false);
		}

		/// <summary>
		/// The setter changes the list and its label together; the getter reads only the list.
		/// </summary>
		public bool LableStyleEnabled
		{
			get { return _cmbLabelStyle.Enabled; }
			set { _cmbLabelStyle.Enabled = _lblLabelStyle.Enabled = value; }
		}

		public bool LinkStyleEnabled
		{
			get { return _cmbLinkStyle.Enabled; }
			set { _cmbLinkStyle.Enabled = _lblLinkStyle.Enabled = value; }
		}

		public override bool RelatedLinksGroupCollapsed
		{
			get { return _groupBox.Collapsed; }
			set { _groupBox.Collapsed = value; }
		}

		public override void LoadTargetData()
		{
			D2HTarget target = Target;
			if (target == null)
				return;
			_txtLabel.Text = target.ButtonLabel;
			FillStyles(_cmbLabelStyle, target.ButtonLabelStyle);
			FillStyles(_cmbLinkStyle, target.ButtonStyle);
		}

		public override bool SaveTargetData()
		{
			D2HTarget target = Target;
			if (target != null)
			{
				target.ButtonLabel = _txtLabel.Text;
				target.ButtonLabelStyle = _cmbLabelStyle.SelectedItem as D2HStyle;
				target.ButtonStyle = _cmbLinkStyle.SelectedItem as D2HStyle;
			}
			return true;
		}

		/// <summary>
		/// The project's styles, after an empty first item that stands for none.
		/// </summary>
		private void FillStyles(ComboBox combo, D2HStyle selected)
		{
			combo.Items.Clear();
			combo.Items.Add(string.Empty);
			// Styles come from Target.Project, so Target must be set; LoadTargetData calls this
			// only after checking it.
			foreach (D2HStyle style in Target.Project.Styles.GetSortedItems())
				combo.Items.Add(style);
			// A null style selects the empty first entry, which SaveTargetData turns back into
			// null.
			combo.SelectedItem = selected == null ? (object)string.Empty : selected;
		}

		/// <summary>
		/// Uses the grid of the other target pages: the label at x=17, 3 pixels lower, and the
		/// control at x=133, 202 wide. The rows at 20, 46 and 72 fill the 104-pixel group.
		/// </summary>
		private void AddRow(Label label, string text, Control control, int top)
		{
			label.AutoSize = true;
			label.Location = new Point(17, top + 3);
			label.Text = text;
			control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			control.Location = new Point(133, top);
			control.Size = new Size(202, 21);
			_groupBox.Controls.Add(label);
			_groupBox.Controls.Add(control);
		}
	}
}
