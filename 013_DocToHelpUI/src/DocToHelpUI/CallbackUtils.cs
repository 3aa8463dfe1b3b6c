using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DocToHelpUI
{
	/// <summary>
	/// Callbacks handed to native code: GetResourceString reads a string resource of the module
	/// loaded as ResourcePointer (the engine executable, loaded as a data file) into the caller's
	/// buffer.
	/// </summary>
	internal static class CallbackUtils
	{
		/// <summary>
		/// The module handle the strings are read from; 0 while none is loaded.
		/// </summary>
		public static int ResourcePointer;

		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "LoadStringW")]
		private static extern int LoadString(IntPtr hInstance, int id, StringBuilder buffer, int bufferSize);

		/// <summary>
		/// Matches D2HProject.GetResourceStringFunction: the length of the string copied, 0 when
		/// there is none.
		/// </summary>
		public static int GetResourceString(int id, StringBuilder buffer, int bufferSize)
		{
			if (ResourcePointer == 0)
				return 0;
			return LoadString(new IntPtr(ResourcePointer), id, buffer, bufferSize);
		}
	}
}
