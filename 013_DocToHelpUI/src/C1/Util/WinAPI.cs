/*
 * Wraps user32 calls for window ordering and showing, clipboard viewer chaining, scroll bars and
 * messages, and adds two helpers built on them. LockWindow and UnlockWindow share one system-wide
 * update lock and act only on Win32NT platforms. WindowEnumerator collects the windows of one
 * process: EnumWindows calls back once per top-level window, and each callback asks for the owner
 * process and appends matching handles to a list that is returned as an array.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Reflection.Emit;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;


//============================================================================================
namespace C1.Util
{
	//-----------------------------------------------------------------------------------------
	#region -- WinAPI --

	//.........................................................................................
	/// <summary>Win32 API wrapper class.</summary>
	internal class WinAPI
	{
		/// <summary>
		/// Values follow the Win32 constants of the same names and are passed straight to the
		/// imported functions.
		/// </summary>
		internal const int HWND_TOP = 0;
		internal const int HWND_BOTTOM = 1;
		internal const int HWND_TOPMOST = -1;
		internal const int HWND_NOTOPMOST = -2;
		internal const uint SWP_NOSIZE = 0x0001;
		internal const uint SWP_NOMOVE = 0x0002;
		internal const uint SWP_SHOWWINDOW = 0x0040;
		internal const int WM_VSCROLL = 0x115;
		internal const int WM_HSCROLL = 0x114;
		internal const int WM_DRAWCLIPBOARD = 0x308;
		internal const int WM_CHANGECBCHAIN = 0x30D;
		internal const int SW_RESTORE = 9;
		internal const int WM_USER = 0x400;
		/// <summary>
		/// One past WM_USER, so it lies in the range Win32 leaves for private window messages.
		/// </summary>
		internal const int WM_REFRESHRECENT = 0x401;

		//.........................................................................................
		[DllImport("user32.dll", EntryPoint = "LockWindowUpdate", SetLastError = true, CallingConvention=CallingConvention.StdCall)]
		private static extern int LockWindowUpdate(IntPtr hWndLock);
		//.........................................................................................
		public static void LockWindow(IntPtr handle)
		{
			// Only one window can be locked at a time. Every LockWindow must be paired with
			// UnlockWindow, which releases the lock by passing a zero handle. The result is
			// ignored. Only Windows has the call: elsewhere the window just repaints as it changes.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				LockWindowUpdate(handle);
		}
		//.........................................................................................
		public static void UnlockWindow()
		{
			// Uses the same platform test as LockWindow, so a lock taken there is always released
			// here.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				LockWindowUpdate(IntPtr.Zero);
		}
		//.........................................................................................
		[DllImport("user32.dll", EntryPoint="SetForegroundWindow")]
		internal static extern bool SetForegroundWindow(IntPtr hWnd);

		//.........................................................................................
		[DllImport("user32.dll", EntryPoint="ShowWindow")]
		internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		//.........................................................................................
		[DllImport("user32.dll", EntryPoint="ShowWindowAsync")]
		internal static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

		//.........................................................................................
		[DllImport("user32.dll", EntryPoint="SetWindowPos")]
		internal static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

		//.........................................................................................
		[DllImport("user32", EntryPoint = "EnumWindows")]
		private static extern int EnumWindows(EnumWindowsCallBack cb, int lParam);
		/// <summary>
		/// These imports take int handles, unlike the IntPtr imports above.
		/// </summary>
		[DllImport("user32", EntryPoint = "GetWindowThreadProcessId")]
		private static extern int GetWindowThreadProcessId(int hWnd, out int lpdwProcessId);
		[DllImport("user32", EntryPoint = "GetWindowText")]
		private static extern int GetWindowText(int hWnd, StringBuilder text, int count);
		[DllImport("user32", EntryPoint = "IsWindowVisible")]
		private static extern bool IsWindowVisible(int hWnd);
		/// <summary>
		/// The 255 count includes the terminating null, so the result holds at most 254 characters
		/// and longer titles come back cut short.
		/// </summary>
		public static string GetWindowText(int hWnd)
		{
			var sb = new StringBuilder(255);
			WinAPI.GetWindowText(hWnd, sb, 255);
			return sb.ToString();
		}

		/// <summary>
		/// Returning true from the callback tells EnumWindows to go on to the next window.
		/// </summary>
		private delegate bool EnumWindowsCallBack(int hWnd, int lParam);
		// Special CBR, iterate all windows and store ones that belong to our processId.
		internal class WindowEnumerator
		{
			// list of windows that belong to our process
			private List<int> _list;
			// id of this process
			private int _processId;
			// look for visible windows only
			private bool _visibleOnly;

			/// <summary>
			/// First resolves the process that owns the given window, then lists every window of
			/// that process.
			/// </summary>
			public int[] GetWindowsByProcessId(IntPtr hWnd, bool visibleOnly)
			{
				int processId = 0;
				GetWindowThreadProcessId(hWnd.ToInt32(), out processId);
				return GetWindowsByProcessId(processId, visibleOnly);
			}

			/// <summary>
			/// The fields are overwritten at the start of each call, so one instance serves one
			/// enumeration at a time.
			/// </summary>
			public int[] GetWindowsByProcessId(int id, bool visibleOnly)
			{
				// setup stuff
				_processId = id;
				_list = new List<int>();
				_visibleOnly = visibleOnly;
				// enumerate windows
				WinAPI.EnumWindows(new EnumWindowsCallBack(GetWindowByProcessId), 0);
				// transform list into an array and return it
				return _list.ToArray();
			}

			// callback
			//
			// look at all windows, store any that are ours (study processId)
			private bool GetWindowByProcessId(int hWnd, int lParam)
			{
				// get window owner
				int processId = 1;
				// The starting value of 1 is always overwritten through the out parameter.
				GetWindowThreadProcessId(hWnd, out processId);
				// if it is us, store it
				if (processId == _processId)
				{
					// With visibleOnly false every window of the process is kept, hidden ones
					// included.
					bool store = _visibleOnly ? IsWindowVisible(hWnd) : true;
					if (store)
					{
						_list.Add(hWnd);
					}
				}
				// continue enumeration
				return true;
			}
		}
		//......................................................................................
		// styles definitions:
		internal enum ScrollBarDirection
		{
			/// <summary>
			/// These are the nBar values taken by SetScrollPos and GetScrollPos.
			/// </summary>
			SB_HORZ = 0,
			SB_VERT = 1,
			SB_CTL = 2,
			SB_BOTH = 3
		}

		internal enum ScrollBarCommands
		{
			/// <summary>
			/// Vertical and horizontal commands share codes, so SB_LINEUP and SB_LINELEFT are both
			/// 0, and so on.
			/// </summary>
			SB_LINEUP = 0,
			SB_LINELEFT = 0,
			SB_LINEDOWN = 1,
			SB_LINERIGHT = 1,
			SB_PAGEUP = 2,
			SB_PAGELEFT = 2,
			SB_PAGEDOWN = 3,
			SB_PAGERIGHT = 3,
			SB_THUMBPOSITION = 4,
			SB_THUMBTRACK = 5,
			SB_TOP = 6,
			SB_LEFT = 6,
			SB_BOTTOM = 7,
			SB_RIGHT = 7,
			SB_ENDSCROLL = 8
		}
		///////////////////////////////////////
		[DllImport("user32", EntryPoint="SetClipboardViewer")]
		internal static extern IntPtr SetClipboardViewer(IntPtr hWnd);
		/// <summary>
		/// SetClipboardViewer returns the next window in the chain; Win32 needs that handle to pass
		/// WM_DRAWCLIPBOARD and WM_CHANGECBCHAIN on through SendMessage and to leave the chain with
		/// ChangeClipboardChain.
		/// </summary>
		[DllImport("user32", EntryPoint="ChangeClipboardChain")]
		internal static extern int ChangeClipboardChain(IntPtr hWnd, IntPtr hWndNext);
		[DllImport("user32", EntryPoint= "SendMessage", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);


		/// <summary>
		/// With bRedraw false the thumb moves without repainting the scroll bar.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="SetScrollPos")]
		internal static extern int SetScrollPos(IntPtr hWnd, int nBar, 
			int nPos, bool bRedraw); 


		[DllImport("user32.dll", EntryPoint="GetScrollPos", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		internal static extern int GetScrollPos(IntPtr hWnd, int nBar); 
	}
	//.........................................................................................
	#endregion

	//-----------------------------------------------------------------------------------------
}
