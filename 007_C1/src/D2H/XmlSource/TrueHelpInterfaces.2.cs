/*
 * Pairs a native document handle with delegates that list scripts, add a script and create styles,
 * each taking that handle first. Its delegate signatures differ from those of the struct with the
 * same name in the Scripts namespace.
 */
using System;

namespace C1.D2H.XmlSource
{
    /// <summary>
    /// Interfaces to D2H utilities
    /// </summary>
	public struct TrueHelpInterfaces
	{
		public IntPtr					TrueHelpDocInstance;
        
        public GetScriptsHandler        GetScriptsMethod;
        public AddScriptHandler         AddScriptMethod;
        public CreateStylesHandler      CreateStylesMethod;

		/// <summary>
		/// Delegates for D2H interfaces
		/// </summary>
		public delegate ScriptInfo[] GetScriptsHandler(IntPtr trueHelpDoc);
			
		public delegate void AddScriptHandler(
			IntPtr			trueHelpDoc,
			ScriptInfo		scriptInfo
		);
			
		public delegate void CreateStylesHandler(
			IntPtr			trueHelpDoc,
			string[]	    styleNames
		);
	};
}
