/*
 * Holds a native document handle together with delegates for adding a script, creating its styles
 * and reading style names or style info. Each delegate takes that handle as its first argument.
 */
using System;

namespace C1.D2H.Scripts
{
    /// <summary>
    /// Interfaces to D2H utilities
    /// </summary>
	public struct TrueHelpInterfaces
	{
		public IntPtr TrueHelpDocInstance;
		public AddScriptHandler AddScriptMethod;
		public CreateStylesHandler CreateStylesMethod;
		public GetStyleNamesHandler GetStyleNamesMethod;
		public GetStylesInfoHandler GetStylesInfoMethod;

		/// <summary>
		/// Delegates for D2H interfaces
		/// </summary>
		public delegate int AddScriptHandler(
			IntPtr trueHelpDoc,
			ScriptEntry scriptEntry
		);
			
		/// <summary>
		/// Takes the script as an int id, which is the same type that AddScriptHandler returns.
		/// </summary>
		public delegate void CreateStylesHandler(
			IntPtr trueHelpDoc,
			int scriptId,
			string[] scriptStyleNames
		);

		public delegate string[] GetStyleNamesHandler(IntPtr trueHelpDoc, int scriptId);
		public delegate StyleInfo[] GetStylesInfoHandler(IntPtr trueHelpDoc);
	};
}
