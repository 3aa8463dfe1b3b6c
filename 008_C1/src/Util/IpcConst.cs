namespace C1.Util
{
	#region IpcConst
	internal class IpcConst
	{
		#region remoting stuff
		internal enum IpcRegisterServerType
		{
			OpenProject,
			NewProject,
			MainServer,
		}
		internal const string IpcServerNameMask = "C1D2H_{0}";
		internal const string IpcObjectName = "C1D2HProxy";
		internal static readonly string IpcUriMask =
			string.Format("ipc://{0}/{1}", IpcServerNameMask, IpcObjectName);

		internal static readonly string IpcMainServerName =
			IpcRegisterServerType.MainServer.ToString();

		#endregion
	}
	#endregion
}
