using System;
using System.Reflection;
using C1.Util;

namespace DocToHelpUI.D2HmlDialogsSupport
{
	/// <summary>
	/// Calls the dialogs of the running main program: its DialogsStarter remoting object
	/// (D2HMLDialogsStarter of DocToHelpXet) on the main server's IPC channel.
	/// </summary>
	public class D2HMLDialogsProxy
	{
		private const string StarterType = "DocToHelpUI.D2HMLDialogsStarter, DocToHelpXet";
		private const string StarterName = "DialogsStarter";

		private object GetStarter()
		{
			Type type = Type.GetType(StarterType, true);
			string url = string.Format("ipc://" + IpcConst.IpcServerNameMask + "/" + StarterName, IpcConst.IpcMainServerName);
			return Activator.GetObject(type, url);
		}

		/// <summary>
		/// Has the main program upgrade the project file to its version.
		/// </summary>
		public bool UpgradeProject(string fileName)
		{
			object starter = GetStarter();
			try
			{
				return (bool)starter.GetType().InvokeMember("UpgradeProject", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, starter, new object[] { fileName });
			}
			catch (TargetInvocationException ex)
			{
				throw ex.InnerException;
			}
		}
	}
}
