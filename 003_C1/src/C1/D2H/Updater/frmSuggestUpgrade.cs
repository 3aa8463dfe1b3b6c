/*
 * Shows a message supplied by the caller about a ready update, with buttons to view the readme,
 * upgrade or cancel; the caller reads DialogResult Yes or No.
 */
namespace C1.D2H.Updater
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Tells that the downloaded update is ready and asks whether to upgrade now: Yes upgrades.
	/// </summary>
	internal class frmSuggestUpgrade : Form
	{
		public frmSuggestUpgrade(Updater updater, string message)
		{
			Text = Const.UpdateDownloadTitle;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(466, 200);
			Label label = new Label();
			label.SetBounds(8, 8, 450, 150);
			label.Text = message;
			Button buttonReadme = new Button();
			buttonReadme.SetBounds(164, 168, 94, 23);
			buttonReadme.Text = Const.ViewReadme;
			// Checked once when the form is built; a readme that appears later stays unavailable.
			buttonReadme.Enabled = System.IO.File.Exists(updater.ReadmePath);
			// This button has no DialogResult, so viewing the readme keeps the dialog open.
			buttonReadme.Click += delegate { updater.ViewReadme(); };
			Button buttonYes = new Button();
			buttonYes.SetBounds(264, 168, 94, 23);
			buttonYes.Text = Const.CtxtMenuUpgrade;
			buttonYes.DialogResult = DialogResult.Yes;
			Button buttonNo = new Button();
			buttonNo.SetBounds(364, 168, 94, 23);
			buttonNo.Text = "Cancel";
			buttonNo.DialogResult = DialogResult.No;
			Controls.AddRange(new Control[] {label, buttonReadme, buttonYes, buttonNo});
			AcceptButton = buttonYes;
			CancelButton = buttonNo;
		}
	}
}
