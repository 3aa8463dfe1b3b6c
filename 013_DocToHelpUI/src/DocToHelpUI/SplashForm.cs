using System;
using System.Drawing;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// The picture shown in the middle of the screen while the main window is being created.
	/// </summary>
	public class SplashForm : Form
	{
		public SplashForm()
		{
			Image image = Properties.Resources.splash;
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			TopMost = true;
			BackgroundImage = image;
			BackgroundImageLayout = ImageLayout.Stretch;
			// a blank picture still gives the window a size
			ClientSize = image != null && image.Width > 16 ? image.Size : new Size(400, 250);
			Text = Properties.Resources.sApplicationName;
		}
	}
}
