/*
 * Remembers one recently opened project: its path, whether it is a shared folder or a remote
 * location, and the credentials for a remote one. Items are built from transport settings,
 * optionally with a project name added, and can be shallow-copied with Clone.
 */
namespace C1.D2H.Multiuser.AdminUtil
{
	using System;
	using System.IO;

	internal class RecentProjectItem  : ICloneable
	{
		public string Path = string.Empty;
		public bool IsWindowsAuthentication = false ;
		public RecentProjectType Type;
		public string User = string.Empty;
		public string Password = string.Empty;
		public string Domain = string.Empty;

		public RecentProjectItem()
		{
		}

		public RecentProjectItem( TransportSettings settings, string prj_name )
			: this( settings )
		{
			if (settings.ServerLocation == ServerLocation.SharedFolder)
				Path = System.IO.Path.Combine( Path, prj_name );
			else
				Path += prj_name;
		}

		public RecentProjectItem( TransportSettings settings )
		{
			Path = settings.RemoteFolder;
			Type = settings.ServerLocation == ServerLocation.SharedFolder ?
				RecentProjectType.Local : RecentProjectType.Remote;
			// Credentials are copied only for remote locations with Windows authentication off; in
			// every other case they stay empty.
			if( Type == RecentProjectType.Remote )
			{
				IsWindowsAuthentication = settings.WindowsIntegratedAuthentication;
				if( !IsWindowsAuthentication )
				{
					User = settings.User;
					Password = settings.Password;
					Domain = settings.Domain;
				}
			}
		}

		public override string ToString()
		{
			return Path;
		}
		#region ICloneable Members

		public object Clone()
		{
			return this.MemberwiseClone();
		}

		#endregion
	}
}
