/*
 * Builds the names for an IPC channel: a server-name mask, an object name, a URI template
 * combining both, and the main server name.
 */
using System;

namespace C1.Util
{
    internal class IpcConst
    {
        internal const string IpcServerNameMask = "C1D2H_{0}";
        internal const string IpcObjectName = "C1D2HProxy";
        internal static readonly string IpcUriMask = String.Format(@"ipc://{0}/{1}", IpcServerNameMask, IpcObjectName);
        /// <summary>
        /// Evaluates to "MainServer", the enum member's name.
        /// </summary>
        internal static readonly string IpcMainServerName = IpcRegisterServerType.MainServer.ToString();
        internal enum IpcRegisterServerType : int { OpenProject, NewProject, MainServer }
    }
}
