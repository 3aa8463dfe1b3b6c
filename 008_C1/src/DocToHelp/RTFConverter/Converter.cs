/*
 * Declares delegates matching the Feedback and AddWarning signatures, and three COM-visible
 * interfaces. One carries paths, a flag and two COM objects along with a progress callback, one
 * starts a run from that data, and one runs from a window handle.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using C1.DocToHelp.CHMConverter;
using C1.Util.Win7;

namespace C1.DocToHelp.RTFConverter
{
	internal delegate void WarningLog(string text);
	internal delegate void FeedbackProvider(int stage, int percentage, string message);

	/// <summary>
	/// The fixed GUIDs identify these interfaces to COM clients, so changing one breaks callers
	/// already bound to it.
	/// </summary>
	[ComVisible(true), Guid("893872F1-888E-4aaa-86DB-E61457A14495")]
	public interface IWinHelpConverterData
	{
		void Feedback(int stage, int percentage, string message);
		bool IsRoboHelp { get; set; }
		string HPJPath { get; set; }
		string D2HPath { get; set; }
		object D2H { get; set; }
		object Word { get; set; }
	}
	
	[ComVisible(true), Guid("58EF1242-C62D-48ba-B272-48BD19FB183E")]
	public interface IWinHelpConverterStarter
	{
		int Run(IWinHelpConverterData data);
	}

	[ComVisible(true), Guid("3D99C573-6A58-4634-B7E3-48FEF3F67D37")]
	public interface IWinHelpConverter
	{
		string Run(IntPtr hWnd, bool isRoboHelp, object d2h);
	}
}
