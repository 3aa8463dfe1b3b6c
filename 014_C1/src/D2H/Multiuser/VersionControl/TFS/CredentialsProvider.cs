using System;
using System.Net;
using System.Windows.Forms;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>
	/// Credentials for the team server: the user's logon credentials. After they failed no others
	/// are offered, so the connection fails with the server's message.
	/// </summary>
	internal class CredentialsProvider : ICredentialsProvider2010
	{
		private IWin32Window _owner;

		public CredentialsProvider(IWin32Window owner)
		{
			_owner = owner;
		}

		public ICredentials GetCredentials(Uri uri, ICredentials failedCredentials)
		{
			return failedCredentials == null ? CredentialCache.DefaultCredentials : null;
		}

		public ICredentials GetCredentials(Uri uri, ICredentials failedCredentials, string caption, string messageText)
		{
			return GetCredentials(uri, failedCredentials);
		}

		public void NotifyCredentialsAuthenticated(Uri uri)
		{
		}
	}
}
