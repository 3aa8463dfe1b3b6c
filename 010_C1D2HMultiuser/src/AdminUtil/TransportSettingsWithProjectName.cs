/*
 * Builds transport settings paired with a project name, either as a default shared folder, from a
 * URL split into folder and project name, or from a recent-project entry. The recent-entry
 * constructor first runs the URL constructor on its path.
 */
using System;
using System.IO;

namespace C1.D2H.Multiuser.AdminUtil
{
	/// <summary>
	/// Retains the transport settings of Team Admin Utility.
	/// </summary>
	internal class TransportSettingsWithProjectName
	{
		public TransportSettings MainSettings;
		/// <summary>
		/// Stays empty with the default constructor.
		/// </summary>
		public string ProjectName = string.Empty;
		
		public TransportSettingsWithProjectName()
		{
			MainSettings = new TransportSettings();
			MainSettings.ServerLocation = ServerLocation.SharedFolder;
		}
		
		public TransportSettingsWithProjectName(string url)
		{
			string folder;
			string projectName;
			frmLoadRemoteProject.SplitUrl(url, out folder, out projectName);

			MainSettings = new TransportSettings();
			ProjectName = projectName;
			MainSettings.RemoteFolder = folder;
		}

		public TransportSettingsWithProjectName(RecentProjectItem item) : this(item.Path)
		{
			// Only Local maps to SharedFolder; every other type becomes WebDavFolder.
			MainSettings.ServerLocation = item.Type == RecentProjectType.Local ? ServerLocation.SharedFolder : ServerLocation.WebDavFolder;
			if (MainSettings.ServerLocation == ServerLocation.WebDavFolder)
			{
				MainSettings.WindowsIntegratedAuthentication = item.IsWindowsAuthentication;
				MainSettings.User = item.User;
				MainSettings.Password = item.Password;
				MainSettings.Domain = item.Domain;
			}
		}
	}
}
