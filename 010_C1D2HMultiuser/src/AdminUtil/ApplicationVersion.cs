using System.Reflection;

namespace C1.D2H.Multiuser.AdminUtil
{
	/// <summary>
	/// The Version of the program's automation server, read by name through its dispatch
	/// interface: the interop declaration of DocToHelp.Application (015) has no Version member.
	/// </summary>
	internal static class ApplicationVersion
	{
		extension(global::DocToHelp.Application app)
		{
			public int Version
			{
				get { return (int)app.GetType().InvokeMember("Version", BindingFlags.GetProperty, null, app, null); }
			}
		}
	}
}
