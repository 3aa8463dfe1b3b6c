/*
 * Shows a fixed prompt with the offered version, size and description from an Updater; the caller
 * reads DialogResult, OK or Cancel.
 */
namespace C1.D2H.Updater
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Tells that a newer build is on the server and asks whether to download it: OK downloads.
	/// </summary>
	internal class frmSuggestDownload : Form
	{
		public frmSuggestDownload(Updater updater)
		{
			Text = Const.UpdateDownloadTitle;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(466, 200);
			Label label = new Label();
			label.SetBounds(8, 8, 450, 150);
			// Unlike the foreground dialog, this one shows no file name and no download state.
			label.Text = Const.SuggestDownload + "\r\n\r\n" +
				String.Format(Const.StatusVersion, updater.Version) + "\r\n" +
				String.Format(Const.StatusSize, updater.Size.ToString()) + "\r\n\r\n" + updater.Description;
			Button buttonOK = new Button();
			buttonOK.SetBounds(264, 168, 94, 23);
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			Button buttonCancel = new Button();
			buttonCancel.SetBounds(364, 168, 94, 23);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] {label, buttonOK, buttonCancel});
			// Enter accepts the download and Esc cancels it.
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}
	}
}
