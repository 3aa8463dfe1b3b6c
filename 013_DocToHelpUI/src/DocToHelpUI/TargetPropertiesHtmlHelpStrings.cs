/*
 * Adds three caption rows, Previous, Next and No match, to the strings group the base page
 * provides, and maps them to the target's string properties. Loading runs the base version first.
 * Saving stops with false when the base refuses, so these three are written only after the base
 * accepted its own values.
 */
using System;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The strings group of an HTML Help target: the captions of the browse buttons and the text
	/// shown when a search finds nothing. The NetHelp and JavaHelp strings groups add theirs below.
	/// </summary>
	public class TargetPropertiesHtmlHelpStrings : TargetPropertiesStringsBase
	{
		private Label lblPrevious;
		private TextBox tbPrevious;
		private Label lblNext;
		private TextBox tbNext;
		private Label lblNoMatch;
		private TextBox tbNoMatch;

		public TargetPropertiesHtmlHelpStrings()
		{
			InitializeComponent();
		}

		public override void LoadTargetData()
		{
			base.LoadTargetData();
			tbPrevious.Text = Target.StringPrevious;
			tbNext.Text = Target.StringNext;
			tbNoMatch.Text = Target.StringNoMatch;
		}

		public override bool SaveTargetData()
		{
			if (!base.SaveTargetData())
				return false;
			Target.StringPrevious = tbPrevious.Text;
			Target.StringNext = tbNext.Text;
			Target.StringNoMatch = tbNoMatch.Text;
			return true;
		}

		private void InitializeComponent()
		{
			this.lblPrevious = new Label();
			this.tbPrevious = new TextBox();
			this.lblNext = new Label();
			this.tbNext = new TextBox();
			this.lblNoMatch = new Label();
			this.tbNoMatch = new TextBox();
			this.gbStrings.SuspendLayout();
			this.SuspendLayout();
			AddRow(this.lblPrevious, "lblPrevious", "Previous:", this.tbPrevious, "tbPrevious", 20, 0);
			AddRow(this.lblNext, "lblNext", "Next:", this.tbNext, "tbNext", 46, 2);
			AddRow(this.lblNoMatch, "lblNoMatch", "No match:", this.tbNoMatch, "tbNoMatch", 72, 4);
			this.Name = "TargetPropertiesHtmlHelpStrings";
			this.gbStrings.ResumeLayout(false);
			this.gbStrings.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Places one label and text box pair at the given top. Rows are 26 pixels apart and tab
		/// indices go in pairs, label then box, 0 to 5.
		/// </summary>
		private void AddRow(Label label, string labelName, string text, TextBox textBox, string textBoxName, int top, int tabIndex)
		{
			label.AutoSize = true;
			label.Location = new System.Drawing.Point(17, top + 3);
			label.Name = labelName;
			label.TabIndex = tabIndex;
			label.Text = text;
			textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			textBox.Location = new System.Drawing.Point(133, top);
			textBox.Name = textBoxName;
			textBox.Size = new System.Drawing.Size(202, 20);
			textBox.TabIndex = tabIndex + 1;
			this.gbStrings.Controls.Add(label);
			this.gbStrings.Controls.Add(textBox);
		}
	}
}
