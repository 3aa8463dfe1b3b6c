/*
 * Builds a fixed update dialog from an Updater's build numbers and whether the update file is
 * already on disk. The caller reads DialogResult: OK downloads, Abort upgrades, Cancel does
 * neither.
 */
namespace C1.D2H.Updater
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// Shows the update the server offers: OK downloads it, Abort upgrades with the one already
	/// downloaded. When the server has no newer build it says so and offers nothing.
	/// </summary>
	internal class frmForegroundUpdate : Form
	{
		public frmForegroundUpdate(Updater updater)
		{
			Text = Const.UpdateDownloadTitle;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(466, 200);
			// A file on disk counts as downloaded only when the server build is newer. With
			// BuildNo 120, CurrentBuildNo 118 and the file present, OK is disabled and the upgrade
			// button is enabled; without the file it is the other way round.
			bool newer = updater.BuildNo > updater.CurrentBuildNo;
			bool downloaded = newer && File.Exists(updater.FilePath);
			Label label = new Label();
			label.SetBounds(8, 8, 450, 150);
			if (newer)
				label.Text = String.Format(Const.StatusVersion, updater.Version) + "\r\n" +
					String.Format(Const.StatusFile, updater.FileName) + "\r\n" +
					String.Format(Const.StatusSize, updater.Size.ToString()) + "\r\n" +
					(downloaded ? Const.StatusDownloaded : Const.StatusNotDownloaded) + "\r\n\r\n" + updater.Description;
			else
				label.Text = Const.NoUpdates + "\r\n" + Const.StatusNA;
			Button buttonDownload = new Button();
			buttonDownload.SetBounds(164, 168, 94, 23);
			buttonDownload.Text = "OK";
			buttonDownload.DialogResult = DialogResult.OK;
			// When no newer build exists, both OK and the upgrade button stay disabled and only
			// Cancel is left.
			buttonDownload.Enabled = newer && !downloaded;
			Button buttonUpgrade = new Button();
			buttonUpgrade.SetBounds(264, 168, 94, 23);
			buttonUpgrade.Text = Const.CtxtMenuUpgrade;
			buttonUpgrade.DialogResult = DialogResult.Abort;
			buttonUpgrade.Enabled = downloaded;
			Button buttonCancel = new Button();
			buttonCancel.SetBounds(364, 168, 94, 23);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] {label, buttonDownload, buttonUpgrade, buttonCancel});
			CancelButton = buttonCancel;
		}
	}
}
