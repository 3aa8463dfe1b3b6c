/*
 * Holds the updater's user-facing texts and the two enums it uses to report a download job's state
 * and to request a job priority. Each text goes through C1Localizer.GetString in a static field
 * initializer, so each lookup runs once, when Const is first used. The progress dialog polls the
 * updater's GetState with JobPriority.Foreground and turns the returned JobState into its dialog
 * result.
 */
namespace C1.D2H.Updater
{
	using C1.Util.Localization;

	/// <summary>
	/// Texts of the updater; the Japanese ones stand in C1/Util/Localization/StringTables.cs.
	/// </summary>
	internal class Const
	{
		/// <summary>
		/// The placeholders take, in order, the new version, the current version and the installer
		/// location, as the text itself labels them.
		/// </summary>
		internal static string ConfirmUpgrade = C1Localizer.GetString("A new version of VelteNor Doc-To-Help has been downloaded and is ready for installation.\r\n\r\nNew version: {0}\r\nCurrent version: {1}\r\nInstaller location: {2}\r\n\r\nDo you want to upgrade to the new version?");
		internal static string MessageWordRunning = C1Localizer.GetString("Doc-To-Help cannot be installed because Microsoft Word is currently running.\r\nClose all Word instances and press OK to proceed with installation. Press Cancel if you don't want to upgrade at this time.");
		internal static string SuggestDownload = C1Localizer.GetString("A new version of VelteNor Doc-To-Help is available. It can be downloaded to your computer.");
		internal static string BITSUnavailable = C1Localizer.GetString("Live update is not available in this operating system.");
		internal static string ManifestJobDisplayName = C1Localizer.GetString("VelteNor Doc-To-Help update manifest");
		internal static string ManifestJobDescription = C1Localizer.GetString("Updating VelteNor Doc-To-Help");
		internal static string UpdateJobDisplayName = C1Localizer.GetString("VelteNor Doc-To-Help update");
		internal static string UpdateJobDescription = C1Localizer.GetString("Updating VelteNor Doc-To-Help");
		internal static string UpdateDownloadTooltip = C1Localizer.GetString("VelteNor Doc-To-Help Live Update Download");
		/// <summary>
		/// frmProgress also uses this text as the title of its window.
		/// </summary>
		internal static string UpdateDownloadTitle = C1Localizer.GetString("VelteNor Doc-To-Help Live Update");
		internal static string UpdateDownloadFailed = C1Localizer.GetString("Error: Download failed");
		internal static string UpdateDownloadComplete = C1Localizer.GetString("A new version of VelteNor Doc-To-Help has been downloaded and will be available for installation next time you open Doc-To-Help");
		/// <summary>
		/// {0} takes the completed percentage as a number without the percent sign, which the text
		/// supplies; PercentageCompletedDone is the variant shown with no number.
		/// </summary>
		internal static string PercentageCompleted = C1Localizer.GetString("VelteNor Doc-To-Help Live Update Download: {0}% Completed");
		internal static string PercentageCompletedDone = C1Localizer.GetString("VelteNor Doc-To-Help Live Update Download: Completed");
		internal static string StatusVersion = C1Localizer.GetString("Update for version {0}");
		/// <summary>
		/// The text only appends the unit, so the value passed for {0} must already be in
		/// kilobytes.
		/// </summary>
		internal static string StatusSize = C1Localizer.GetString("Size: {0} KB");
		internal static string StatusDownloaded = C1Localizer.GetString("Status: Downloaded");
		internal static string StatusNotDownloaded = C1Localizer.GetString("Status: Not downloaded");
		internal static string StatusNA = C1Localizer.GetString("Status: N/A");
		internal static string StatusFile = C1Localizer.GetString("File: {0}");
		internal static string CtxtMenuShowStatus = C1Localizer.GetString("Show Status");
		internal static string CtxtMenuHideIcon = C1Localizer.GetString("Hide Icon");
		internal static string CtxtMenuUpgrade = C1Localizer.GetString("Upgrade");
		internal static string CtxtMenuCancelDownload = C1Localizer.GetString("Cancel Download");
		internal static string ViewReadme = C1Localizer.GetString("View Readme");
		internal static string NoUpdates = C1Localizer.GetString("No updates available");
		internal static string CannotConnect = C1Localizer.GetString("Cannot connect to the server");
		internal static string ShowsStatusOpen = C1Localizer.GetString("Download in progress. See the icon on the taskbar.");
		internal static string SubscriptionExpired = C1Localizer.GetString("Your subscription is expired. If you install this update before renewing your subscription, you will not be able to use Doc-To-Help. Please contact VelteNor to discuss your renewal. You can also renew online at www.doctohelp.com.");
	}

	/// <summary>
	/// State of a download job as the updater reports it (Updater.GetState, ExecuteInTaskbar).
	/// </summary>
	public enum JobState
	{
		/// <summary>
		/// Unknown is the zero value, so a default-initialized JobState reads as Unknown.
		/// </summary>
		Unknown,
		NotStarted,
		NotCreated,
		Queued,
		Connecting,
		Transferring,
		Suspended,
		TransientError,
		InProgress,
		InProgressSizeUnknown,
		/// <summary>
		/// frmProgress closes with OK on Completed and with Retry on Aborted or NotStarted; on
		/// every other state its timer keeps polling every 500 ms.
		/// </summary>
		Completed,
		Aborted,
	}

	/// <summary>
	/// Priority that Updater.GetState gives a running job: Unchanged leaves it as it is.
	/// </summary>
	internal enum JobPriority
	{
		Unchanged,
		/// <summary>
		/// frmProgress requests Foreground on each poll while it fetches the manifest.
		/// </summary>
		Foreground,
		Background,
	}
}
