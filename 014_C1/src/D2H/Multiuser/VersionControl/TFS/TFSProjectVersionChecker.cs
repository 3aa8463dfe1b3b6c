using System;
using System.IO;
using Microsoft.TeamFoundation.VersionControl.Client;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>
	/// Tells whether the team project of a local project can be upgraded on the server: that needs
	/// the server and a project file no other user holds locked.
	/// </summary>
	internal class TFSProjectVersionChecker : TFSConnection
	{
		public TFSProjectVersionChecker(string projectPath)
			: base(projectPath)
		{
		}

		/// <summary>
		/// The reason the upgrade can't be done, or an empty string.
		/// </summary>
		public string CanUpgradeProjectOnServer()
		{
			try
			{
				string user = GetServer().AuthenticatedUserName;
				string serverItem = GetWorkspace().GetServerItemForLocalItem(ProjectVCPath);
				foreach (PendingSet set in GetVersionControlServer().GetPendingSets(new string[] { serverItem }, RecursionType.None))
					foreach (PendingChange change in set.PendingChanges)
						if (change.LockLevel != LockLevel.None && string.Compare(set.OwnerName, user, true) != 0)
							return string.Format(Const.CannotUpgradeServerProject, set.OwnerName);
				return string.Empty;
			}
			catch (Exception)
			{
				return Const.CannotUpgradeOfflineProject;
			}
			finally
			{
				Dispose();
			}
		}
	}

	/// <summary>
	/// Whether the team server client is there to connect with.
	/// </summary>
	internal static class TFSConfiguration
	{
		public static bool TeamExplorerInstalled
		{
			get
			{
				try
				{
					return typeof(VersionControlServer).Assembly != null;
				}
				catch (Exception)
				{
					return false;
				}
			}
		}
	}
}
