using System;

namespace C1.D2H.Multiuser.AdminUtil
{
    /// <summary>
    /// Contains information about a WebDAV resource (file or folder).
    /// </summary>
    internal class WebDavResInfo
    {
        internal readonly char delimiter;
        protected FileTransport _transport;

        internal WebDavResInfo(string path, TransportSettings settings, IErrorTracer tracer)
        {
            // The path must begin with the configured remote folder; that prefix is stripped to
            // get the path relative to it.
            string localPath = path.Substring(settings.RemoteFolder.Length);
            _transport = FileTransport.Create(localPath, settings, tracer);
            // WebDAV folders use '/' as the separator, any other server location the system's own ('\\' on Windows).
            delimiter = (_transport.TransportSettings.ServerLocation == ServerLocation.WebDavFolder) ? '/' : System.IO.Path.DirectorySeparatorChar;
        }

        internal WebDavResInfo(FileTransport transport)
        {
            _transport = transport;
            delimiter = (_transport.TransportSettings.ServerLocation == ServerLocation.WebDavFolder) ? '/' : System.IO.Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Get the full name of a file or folder.
        /// </summary>
        internal string FullName
        {
            get { return _transport.FullRemoteFileName; }
        }

        internal string FileName
        {
            get { return _transport.FileName; }
        }

        /// <summary>
        /// Gets the name of a file or the name of a WebDAV resource.
        /// </summary>
        internal string Name
        {
            get
            {
                string fileName = _transport.FileName;
                // Name is the part after the last separator, for example "a/b/c.hhp" gives
                // "c.hhp"; a name with no separator is returned whole.
                int i = fileName.LastIndexOf(delimiter);
                if (i == -1)
                    return (fileName);

                return (fileName.Substring(i + 1));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the specified file or directory exists.
        /// </summary>
        internal bool Exists
        {
            get
            {
                bool value = _transport.RemoteFileExists(_transport.FullRemoteFileName);
                HandleErrors();
                return value;
            }
        }

        /// <summary>
        /// Gets file length in bytes.
        /// </summary>
        internal long Length
        {
            get
            {
                long value = _transport.Properties.Length;
                HandleErrors();
                return value;
            }
        }

        /// <summary>
        /// Gets the date and time the current file was last written to.
        /// </summary>
        internal DateTime LastWriteTime
        {
            get
            {
                DateTime value = _transport.Properties.LastModified;
                HandleErrors();
                return value;
            }
        }

        /// <summary>
        /// Gets/sets whether the resource is locked.
        /// </summary>
        internal bool IsLocked
        {
            get
            {
                bool value = _transport.Properties.IsLocked;
                HandleErrors();
                return value;
            }
            set
            {
                // Setting the flag only changes the cached property value; it does not lock or
                // unlock the resource on the server.
                _transport.Properties.IsLocked = value;
            }
        }

        /// <summary>
        /// Locks the resource. 
        /// </summary>
        internal void Lock()
        {
            _transport.AbsoluteLock();
            HandleErrors();
        }

        /// <summary>
        /// Unlocks the resource.
        /// </summary>
        internal void Unlock()
        {
            _transport.AbsoluteUnlock();
            HandleErrors();
        }

        /// <summary>
        /// Downloads a file from a WebDAV server.
        /// </summary>
        /// <param name="fileName">Name of the file to download from the server.</param>
        internal void Download(string fileName)
        {
            _transport.Download(fileName);
            HandleErrors();
        }

        internal void GetProperties()
        {
            _transport.RefreshProperties();
            HandleErrors();
        }

        /// <summary>
        /// Gets a value indicating whether the specified remote resource is a folder.
        /// </summary>
        internal bool IsDirectory
        {
            // Reads the cached properties without checking the tracer, so no transport error is
            // raised here.
            get { return _transport.Properties.IsDirectory; }
        }

        /// <summary>
        /// Turns the latest error recorded by the transport into an exception. The error is popped
        /// before throwing so the same error is not thrown twice.
        /// </summary>
        public void HandleErrors()
        {
            if (_transport.Tracer != null && _transport.Tracer.HasErrors())
            {
                Exception ex = _transport.Tracer.GetLastError();
                if (ex != null)
                {
                    _transport.Tracer.PopError();
                    throw ex;
                }
            }
        }
    }
}
