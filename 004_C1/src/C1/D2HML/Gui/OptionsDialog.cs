/*
 * Lets the user choose how new conditional text hot spots are applied and stores that choice in
 * Options.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Util.Localization;

namespace C1.D2HML.Gui
{
	/// <summary>
	/// Sets the default way new conditional text hot spots are applied (Options.ApplyConditionMethod).
	/// </summary>
	internal class OptionsDialog : Form
	{
		private Label labelDefault;
		private RadioButton radioAsStyle;
		private Label labelAsStyle;
		private RadioButton radioAsComment;
		private Label labelAsComment;
		private Button buttonOK;
		private Button buttonCancel;

		public OptionsDialog()
		{
			InitializeComponent();
			C1Localizer.LocalizeInheritedForm(this, null);
			radioAsComment.Checked = Options.ApplyConditionMethod == DisplayProperties.AsComment;
			radioAsStyle.Checked = !radioAsComment.Checked;
		}

		protected override void OnClosed(EventArgs e)
		{
			// Only an OK close writes the choice back; Cancel or closing the window leaves Options
			// unchanged.
			if (DialogResult == DialogResult.OK)
				Options.ApplyConditionMethod = radioAsComment.Checked ? DisplayProperties.AsComment : DisplayProperties.AsStyle;
			base.OnClosed(e);
		}

		private void InitializeComponent()
		{
			labelDefault = new Label();
			radioAsStyle = new RadioButton();
			labelAsStyle = new Label();
			radioAsComment = new RadioButton();
			labelAsComment = new Label();
			buttonOK = new Button();
			buttonCancel = new Button();
			labelDefault.Text = "Default type of Conditional Text hot spots in Word (can be overriden in the Conditional Text dialog for individual hot spots):";
			labelDefault.SetBounds(8, 8, 380, 30);
			radioAsStyle.Text = "As &Style";
			radioAsStyle.SetBounds(16, 44, 360, 20);
			labelAsStyle.Text = "Recommended for smaller ranges not spanning paragraphs and without nested style formatting inside";
			labelAsStyle.SetBounds(34, 64, 350, 30);
			radioAsComment.Text = "As &Comment";
			radioAsComment.SetBounds(16, 100, 360, 20);
			labelAsComment.Text = "Preserves style formatting in the text inside the hot spot (recommended for larger ranges, mandatory for ranges spanning multiple paragraphs)";
			labelAsComment.SetBounds(34, 120, 350, 30);
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(212, 160, 84, 24);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(304, 160, 84, 24);
			Controls.AddRange(new Control[] { labelDefault, radioAsStyle, labelAsStyle, radioAsComment, labelAsComment, buttonOK, buttonCancel });
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
			ClientSize = new Size(396, 192);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "OptionsDialog";
			Text = "D2HML Options";
		}
	}
}
