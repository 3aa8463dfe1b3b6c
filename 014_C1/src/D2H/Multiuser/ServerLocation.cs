using System;

namespace C1.D2H.Multiuser
{
    /// <summary>
    /// Type of remote path location
    /// </summary>
    public enum ServerLocation
    {
        /// <summary>
        /// Shared folder on some other computer. Path must be like this:
        /// \\server\path or \\?\server\path
        /// </summary>
        SharedFolder,

        /// <summary>
        /// Distributing authoring folder. Path must be like this:
        /// http://server/path
        /// </summary>
        WebDavFolder
    }

}
