// Stand-in for the team server client libraries (Microsoft.TeamFoundation.*): the members the team
// authoring library calls. The "server" is a folder on this machine (see ServerStore): it keeps
// the items, their versions, changesets, workspaces, pending changes and locks.
using System;
using System.Collections.Generic;
using System.Net;

namespace Microsoft.TeamFoundation
{
	public class TeamFoundationServerException : Exception
	{
		public TeamFoundationServerException(string message) : base(message) { }
	}
}

namespace Microsoft.TeamFoundation.Framework.Common
{
	/// <summary>Keeps the namespace the callers import.</summary>
	internal static class FrameworkCommon { }
}

namespace Microsoft.TeamFoundation.Framework.Client
{
	/// <summary>Keeps the namespace the callers import.</summary>
	internal static class FrameworkClient { }
}

namespace Microsoft.TeamFoundation.VersionControl.Common
{
	/// <summary>Keeps the namespace the callers import.</summary>
	internal static class VersionControlCommon { }
}

namespace Microsoft.TeamFoundation.Client
{
	using Microsoft.TeamFoundation.VersionControl.Client;
	using Microsoft.TeamFoundation.StandIn;

	/// <summary>Asks the user for credentials; this server needs none.</summary>
	public interface ICredentialsProvider
	{
		ICredentials GetCredentials(Uri uri, ICredentials failedCredentials);
		void NotifyCredentialsAuthenticated(Uri uri);
	}

	/// <summary>A connection to one server, addressed by its URL.</summary>
	public class TeamFoundationServer : IDisposable
	{
		VersionControlServer _vc;

		public TeamFoundationServer(string url, ICredentialsProvider provider)
		{
			Uri = new Uri(url);
			Name = url;
		}

		public Uri Uri { get; private set; }
		public string Name { get; private set; }

		public void Authenticate()
		{
			ServerStore.For(Uri);
		}

		public void EnsureAuthenticated()
		{
			Authenticate();
		}

		public string AuthenticatedUserName
		{
			get { return ServerStore.UserName; }
		}

		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(VersionControlServer))
			{
				if (_vc == null)
					_vc = new VersionControlServer(this);
				return _vc;
			}
			return null;
		}

		public void Dispose() { }
	}

	public static class TeamFoundationServerFactory
	{
		public static TeamFoundationServer GetServer(string url, ICredentialsProvider provider)
		{
			return new TeamFoundationServer(url, provider);
		}

	}

	/// <summary>The servers this user connects to: every URL names the server at its root.</summary>
	public static class RegisteredServers
	{
		public static string GetServerForUri(Uri uri)
		{
			return new Uri(uri, "/").ToString();
		}

		public static string GetServerForUri(string uri)
		{
			return GetServerForUri(new Uri(uri));
		}
	}
}
