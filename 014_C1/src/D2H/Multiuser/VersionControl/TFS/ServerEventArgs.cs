using System;

namespace C1.D2H.Multiuser.VersionControl.TFS
{
	/// <summary>
	/// A server about to be added; Cancel keeps it out.
	/// </summary>
	internal class OnAddServerEventArgs : System.ComponentModel.CancelEventArgs
	{
		public OnAddServerEventArgs(Uri serverUri)
		{
			ServerUri = serverUri;
		}

		public Uri ServerUri { get; private set; }
	}

	/// <summary>
	/// A server that was added.
	/// </summary>
	public class ServerAddedEventArgs : EventArgs
	{
		public ServerAddedEventArgs(Uri serverUri)
		{
			ServerUri = serverUri;
		}

		public Uri ServerUri { get; private set; }
	}

	/// <summary>
	/// A server that was removed.
	/// </summary>
	public class ServerRemovedEventArgs : EventArgs
	{
		public ServerRemovedEventArgs(Uri serverUri)
		{
			ServerUri = serverUri;
		}

		public Uri ServerUri { get; private set; }
	}
}
