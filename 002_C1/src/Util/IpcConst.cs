/*
 * Builds the IPC names: one server name for each registration type, and a URI that reaches that
 * server's proxy object.
 */
namespace C1.Util
{
    internal class IpcConst
    {
        #region Constants
        internal const string IpcServerNameMask = "C1D2H_{0}";
        internal const string IpcObjectName = "C1D2HProxy";
        #endregion
        #region Values
        internal static readonly string IpcUriMask = string.Format("ipc://{0}/{1}", IpcServerNameMask, IpcObjectName);

        internal enum IpcRegisterServerType
        {
            OpenProject,
            NewProject,
            MainServer
        }
        internal static readonly string IpcMainServerName = IpcRegisterServerType.MainServer.ToString();
        #endregion
    }
}
