/*
 * Lists and creates entries in a WebDAV folder through its transport. The listing methods fetch
 * child transports and call HandleErrors. GetDirectories and GetFiles also record the name of the
 * project file found among the children, then wrap either the directories or the files.
 * CreateSubdirectory works out the new folder's path relative to the configured remote folder and
 * wraps the folder it creates.
 */
namespace C1.D2H.Multiuser.AdminUtil
{
	using System;
	using System.Collections;
	using System.Net;

	/// <summary>
	/// Wraps WebDav folder.
	/// </summary>
	internal class WebDavDirInfo : WebDavResInfo
	{
		/// <summary>
		/// Name of the .d2h file found by the latest GetDirectories or GetFiles call; empty when
		/// none was found.
		/// </summary>
		private string _d2hProjectFileName = string.Empty;

		internal WebDavDirInfo(string path, TransportSettings settings, IErrorTracer tracer) :
			base(path, settings, tracer)
		{
		}

		internal WebDavDirInfo(FileTransport transport) : base(transport)
		{
		}

		internal HttpStatusCode GetFileStatus()
		{
			return _transport.GetFileStatus();
		}

		internal WebDavDirInfo[] GetDirectories()
		{
			FileTransport[] transports = _transport.GetChildTransports(false);
			HandleErrors();
			FindD2HProject(transports);
			return GetDirectories(transports);
		}

		internal WebDavFileInfo[] GetFiles()
		{
			FileTransport[] transports = _transport.GetChildTransports(false);
			HandleErrors();
			FindD2HProject(transports);
			return GetFiles(transports);
		}

		/// <summary>
		/// Returns the raw child transports, with no split into files and folders and no
		/// project-file lookup.
		/// </summary>
		internal FileTransport[] GetResources(bool recursive)
		{
			FileTransport[] transports = _transport.GetChildTransports(recursive);
			HandleErrors();
			return transports;
		}

		internal WebDavDirInfo[] GetDirectories(FileTransport[] transports)
		{
			ArrayList lst = new ArrayList();
			foreach (FileTransport transport in transports)
			{
				if (transport.Properties.IsDirectory)
					lst.Add(new WebDavDirInfo(transport));
			}
			return (WebDavDirInfo[])lst.ToArray(typeof(WebDavDirInfo));
		}

		internal WebDavFileInfo[] GetFiles(FileTransport[] transports)
		{
			ArrayList lst = new ArrayList();
			foreach (FileTransport transport in transports)
			{
				if (!transport.Properties.IsDirectory)
					lst.Add(new WebDavFileInfo(transport));
			}
			return (WebDavFileInfo[])lst.ToArray(typeof(WebDavFileInfo));
		}

		internal WebDavDirInfo CreateSubdirectory(string name)
		{
			string path = _transport.FullRemoteFileName.TrimEnd('/') + "/" + name;
			string relPath = path.Substring(_transport.TransportSettings.RemoteFolder.Length);
			bool result = _transport.CreateFolder(relPath);
			HandleErrors();
			// Returns null when the transport reports that it could not create the folder.
			if (result)
				return new WebDavDirInfo(path, _transport.TransportSettings, _transport.Tracer);
			else
				return null;
		}

		/// <summary>
		/// Clears the name first, so a listing with no .d2h file leaves it empty. It then takes the
		/// first non-directory child ending in .d2h.
		/// </summary>
		private void FindD2HProject(FileTransport[] transports)
		{
			_d2hProjectFileName = string.Empty;
			foreach (FileTransport transport in transports)
			{
				if (transport.Properties.IsDirectory)
					continue;
				if (transport.FileName.EndsWith(".d2h"))
				{
					_d2hProjectFileName = transport.FileName;
					int tmp = _d2hProjectFileName.LastIndexOf('/');
					// A name with no '/' is kept whole and the search stops; otherwise only the
					// part after the last '/' is kept.
					if (tmp < 0)
						break;
					_d2hProjectFileName = _d2hProjectFileName.Substring(tmp + 1);
					return;
				}
			}
		}

		internal string D2HProjectFileName
		{
			get { return _d2hProjectFileName; }
		}
	}
}
