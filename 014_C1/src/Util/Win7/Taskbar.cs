using System;
using System.Runtime.InteropServices;
#pragma warning disable 1591
namespace C1.Util.Win7
{
	partial class TaskBar
	{
		// coclass CTaskbarList implements ITaskbarList4 

		#region COM Interfaces
		/// <summary>
		/// The ITaskbarList4 interface exposes methods that are used to access and 
		/// manage the Windows taskbar.
		/// </summary>
		[ComImport()]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		[Guid("c43dc798-95d1-4bea-9030-bb99e2983a1a")]
		private interface ITaskbarList4
		{
			/// <summary>
			/// PreserveSig with void discards each HRESULT. Declaration order must match the COM
			/// vtable: ITaskbarList, then ITaskbarList2, ITaskbarList3, ITaskbarList4.
			/// </summary>
			[PreserveSig()]
			void HrInit(); //found in ITaskbarList
			[PreserveSig()]
			void AddTab(IntPtr hwnd); //found in ITaskbarList
			[PreserveSig()]
			void DeleteTab(IntPtr hwnd); //found in ITaskbarList
			[PreserveSig()]
			void ActivateTab(IntPtr hwnd); //found in ITaskbarList
			[PreserveSig()]
			void SetActiveAlt(IntPtr hwnd); //found in ITaskbarList
			[PreserveSig()]
			void MarkFullscreenWindow(IntPtr hwnd,
				[MarshalAs(UnmanagedType.Bool)] bool fFullscreen); //found in ITaskbarList2
			[PreserveSig()]
			void SetProgressValue(IntPtr hwnd, UInt64 ullCompleted, UInt64 ullTotal);
			[PreserveSig()]
			void SetProgressState(IntPtr hwnd, TBPFLAG tbpFlags);
			[PreserveSig()]
			void RegisterTab(IntPtr hwndTab, IntPtr hwndMDI);
			[PreserveSig()]
			void UnregisterTab(IntPtr hwndTab);
			[PreserveSig()]
			void SetTabOrder(IntPtr hwndTab, IntPtr hwndInsertBefore);
			[PreserveSig()]
			void SetTabActive(IntPtr hwndTab, IntPtr hwndInsertBefore, uint dwReserved);
			[PreserveSig()]
			uint ThumbBarAddButtons(IntPtr hwnd, uint cButtons,
				[MarshalAs(UnmanagedType.LPArray)]
				THUMBBUTTON[] pButtons);
			[PreserveSig()]
			uint ThumbBarUpdateButtons(IntPtr hwnd, uint cButtons,
				[MarshalAs(UnmanagedType.LPArray)]
				THUMBBUTTON[] pButtons);
			[PreserveSig()]
			void ThumbBarSetImageList(IntPtr hwnd, IntPtr himl);
			[PreserveSig()]
			void SetOverlayIcon(IntPtr hwnd,
				IntPtr hIcon,
				[MarshalAs(UnmanagedType.LPWStr)]
				string pszDescription);
			[PreserveSig()]
			void SetThumbnailTooltip(IntPtr hwnd,
				[MarshalAs(UnmanagedType.LPWStr)]
				string pszTip);
			[PreserveSig()]
			void SetThumbnailClip(IntPtr hwnd, ref RECT prcClip);
			/// <summary>
			/// Without PreserveSig, a failing HRESULT here is thrown as an exception.
			/// </summary>
			void SetTabProperties(IntPtr hwndTab, STPFLAG stpFlags);
		}
		#endregion
		#region Structures
		private struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		private struct THUMBBUTTON
		{
			internal const int THBN_CLICKED = 0x1800;
			[MarshalAs(UnmanagedType.U4)]
			internal THBMASK dwMask;
			internal uint iId;
			internal uint iBitmap;
			internal IntPtr hIcon;
			/// <summary>
			/// The tooltip is a fixed inline buffer of 260 characters, as the native struct lays it
			/// out.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			internal string szTip;
			[MarshalAs(UnmanagedType.U4)]
			internal THBFLAGS dwFlags;
		};
		#endregion
		#region Enums
		[Flags]
		private enum THBFLAGS
		{
			THBF_ENABLED = 0x0000,
			THBF_DISABLED = 0x0001,
			THBF_DISMISSONCLICK = 0x0002,
			THBF_NOBACKGROUND = 0x0004,
			THBF_HIDDEN = 0x0008,
			THBF_NONINTERACTIVE = 0x00010,
		}

		private enum THBMASK
		{
			THB_BITMAP = 0x00000001,
			THB_ICON = 0x00000002,
			THB_TOOLTIP = 0x00000004,
			THB_FLAGS = 0x00000008
		};

		private enum TBPFLAG
		{
			/// <summary>
			/// SetProgressState casts TaskbarProgressBarState straight to this enum, so both must
			/// keep the same numeric values.
			/// </summary>
			TBPF_NOPROGRESS = 0x00,
			TBPF_INDETERMINATE = 0x01,
			TBPF_NORMAL = 0x02,
			TBPF_ERROR = 0x04,
			TBPF_PAUSED = 0x08
		}
		private enum STPFLAG
		{
			STPF_NONE = 0x00,
			STPF_USEAPPTHUMBNAILALWAYS = 0x01,
			STPF_USEAPPTHUMBNAILWHENACTIVE = 0x02,
			STPF_USEAPPPEEKALWAYS = 0x04,
			STPF_USEAPPPEEKWHENACTIVE = 0x08
		}
		#endregion
		[DllImport("shell32.dll", EntryPoint = "SHAddToRecentDocs")]
		private static extern void SHAddToRecentDocs(SHARD flags,
			[MarshalAs(UnmanagedType.LPWStr)] string path);
		private enum SHARD
		{
			SHARD_PIDL = 0x00000001,
			SHARD_PATHA = 0x00000002,
			SHARD_PATHW = 0x00000003,
			SHARD_APPIDINFO = 0x00000004,   // indicates the data type is a pointer to a SHARDAPPIDINFO structure
			SHARD_APPIDINFOIDLIST = 0x00000005,   // indicates the data type is a pointer to a SHARDAPPIDINFOIDLIST structure
			SHARD_LINK = 0x00000006,   // indicates the data type is a pointer to an IShellLink instance
			SHARD_APPIDINFOLINK = 0x00000007    // indicates the data type is a pointer to a SHARDAPPIDINFOLINK structure
		}
		public static bool RunningOnWin7
		{
			get
			{
				// Taskbar progress exists from version 6.1. Example: 6.0 gives false, 6.1 and 10.0
				// give true.
				return Environment.OSVersion.Version.Major > 6 ||
					(Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor >= 1);
			}
		}
		private ITaskbarList4 _taskbarList;

		public static void AddToRecentDocs(string path)
		{
			// Remember file to taskbar | Set product as app for .c1ds
			SHAddToRecentDocs(SHARD.SHARD_PATHW, path);
		}

		public TaskBar()
		{
			// HrInit must run before any other taskbar call.
			this._taskbarList = (ITaskbarList4)(new CTaskbarList());
			this._taskbarList.HrInit();
		}

		public void SetProgressState(TaskbarProgressBarState state)
		{
			// Get main window to reflect progress in the taskbar (must call from form, thread is not sufficient.)
			System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
			// MainWindowHandle is IntPtr.Zero when the process has no main window; the overload
			// then does nothing.
			if (proc != null)
				SetProgressState(state, proc.MainWindowHandle);
		}
		public void SetProgressState(TaskbarProgressBarState state, IntPtr windowHandle)
		{
			if (RunningOnWin7 && windowHandle != IntPtr.Zero)
				this._taskbarList.SetProgressState(windowHandle, (TBPFLAG)state);
		}
		public void SetProgressValue(int currentValue, int maximumValue)
		{
			// Get main window to reflect progress in the taskbar (must call from form, thread is not sufficient.)
			System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
			if (proc != null)
				SetProgressValue(currentValue, maximumValue, proc.MainWindowHandle);
		}
		public void SetProgressValue(int currentValue, int maximumValue, IntPtr windowHandle)
		{
			// Convert.ToUInt32 throws OverflowException for a negative value.
			if (RunningOnWin7 && windowHandle != IntPtr.Zero)
				this._taskbarList.SetProgressValue(windowHandle, Convert.ToUInt32(currentValue), Convert.ToUInt32(maximumValue));
		}
	}
}
