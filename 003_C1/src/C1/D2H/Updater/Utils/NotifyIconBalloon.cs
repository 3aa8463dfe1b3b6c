namespace C1.D2H.Updater.Utils
{
	using System.Windows.Forms;

	/// <summary>
	/// Shows a balloon at the updater's tray icon.
	/// </summary>
	internal class NotifyIconBalloon
	{
		internal enum BalloonMessageTypes
		{
			None,
			Info,
			Warning,
			Error,
		}

		/// <summary>
		/// Seconds a balloon stays shown.
		/// </summary>
		internal static int Timeout = 10;

		internal static void ShowBalloon(NotifyIcon notifyIcon, string title, string text, BalloonMessageTypes type)
		{
			ToolTipIcon icon = ToolTipIcon.None;
			switch (type)
			{
				case BalloonMessageTypes.Info:
					icon = ToolTipIcon.Info;
					break;
				case BalloonMessageTypes.Warning:
					icon = ToolTipIcon.Warning;
					break;
				case BalloonMessageTypes.Error:
					icon = ToolTipIcon.Error;
					break;
			}
			notifyIcon.ShowBalloonTip(Timeout * 1000, title, text, icon);
		}
	}
}
