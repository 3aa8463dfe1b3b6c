using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace C1.Util.Win7
{
    /// <summary>
    /// Defines the taskbar state as it is shown in the Windows 7 taskbar.
    /// </summary>
    public enum TaskbarProgressBarState
    {
        /// <summary>
        /// No progress is displayed.
        /// </summary>
        NoProgress = 0x0,

        /// <summary>
        /// The progress is indeterminate (marquee).
        /// </summary>
        Indeterminate = 0x1,

        /// <summary>
        /// Normal progress is displayed.
        /// </summary>
        Normal = 0x2,

        /// <summary>
        /// An error occurred (red).
        /// </summary>
        Error = 0x4,

        /// <summary>
        /// The operation is paused (yellow).
        /// </summary>
        Paused = 0x8
    }

    /// <summary>
    /// Provides support for the Windows 7 task bar such as overlay icons, thumb buttons
    /// and progress indicator.
    /// </summary>
    internal partial class TaskBar
    {
        #region Import Win32 API.

        /// <summary>
        /// You can use this function to cause Shell to update a region of the Recent Docs
        /// folder to reflect a change, addition, or deselection in your list of recently used
        /// files. Use SHAddToRecentDocs for all Shell-aware applications.
        /// </summary>
        /// <param name="flags">Value that indicates the meaning of pv. The following flags are
        /// defined</param>
        /// <param name="path">A pointer to the item to be added to the Recent Docs folder. The form of
        /// this parameter depends on the value of uFlags.</param>
        [DllImport("shell32.dll")]
        private static extern void SHAddToRecentDocs(SHARD flags,
        [MarshalAs(UnmanagedType.LPWStr)]string path);

        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        private enum SHARD
        {
            SHARD_PIDL = 0x00000001,
            SHARD_PATHA = 0x00000002,
            SHARD_PATHW = 0x00000003,
            SHARD_APPIDINFO = 0x00000004,
            SHARD_APPIDINFOIDLIST = 0x00000005,
            SHARD_LINK = 0x00000006,
            SHARD_APPIDINFOLINK = 0x00000007
        }

        private enum STPFLAG
        {
            STPF_NONE = 0,
            STPF_USEAPPTHUMBNAILALWAYS = 0x1,
            STPF_USEAPPTHUMBNAILWHENACTIVE = 0x2,
            STPF_USEAPPPEEKALWAYS = 0x4,
            STPF_USEAPPPEEKWHENACTIVE = 0x8
        }

        private enum TBPFLAG
        {
            TBPF_NOPROGRESS = 0x0,
            TBPF_INDETERMINATE = 0x1,
            TBPF_NORMAL = 0x2,
            TBPF_ERROR = 0x4,
            TBPF_PAUSED = 0x8
        }

        [Flags]
        private enum THBFLAGS
        {
            THBF_ENABLED = 0x00000000,
            THBF_DISABLED = 0x00000001,
            THBF_DISMISSONCLICK = 0x00000002,
            THBF_NOBACKGROUND = 0x00000004,
            THBF_HIDDEN = 0x00000008,
            THBF_NONINTERACTIVE = 0x00000010
        }

        private enum THBMASK
        {
            THB_BITMAP = 0x00000001,
            THB_ICON = 0x00000002,
            THB_TOOLTIP = 0x00000004,
            THB_FLAGS = 0x00000008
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
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            internal string szTip;
            [MarshalAs(UnmanagedType.U4)]
            internal THBFLAGS dwFlags;
        }

        /// <summary>
        /// The methods must stay in the exact vtable order of ITaskbarList through ITaskbarList4,
        /// since COM calls them by slot rather than by name.
        /// </summary>
        [ComImport, Guid("c43dc798-95d1-4bea-9030-bb99e2983a1a"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface ITaskbarList4
        {
            // ITaskbarList:
            [PreserveSig]
            void HrInit();
            [PreserveSig]
            void AddTab(IntPtr hwnd);
            [PreserveSig]
            void DeleteTab(IntPtr hwnd);
            [PreserveSig]
            void ActivateTab(IntPtr hwnd);
            [PreserveSig]
            void SetActiveAlt(IntPtr hwnd);

            // ITaskbarList2:
            [PreserveSig]
            void MarkFullscreenWindow(
                    IntPtr hwnd,
                    [MarshalAs(UnmanagedType.Bool)] bool fFullscreen);

            // ITaskbarList3:
            [PreserveSig]
            void SetProgressValue(IntPtr hwnd,
                    UInt64 ullCompleted,
                    UInt64 ullTotal);
            [PreserveSig]
            void SetProgressState(IntPtr hwnd, TBPFLAG tbpFlags);
            [PreserveSig]
            void RegisterTab(IntPtr hwndTab, IntPtr hwndMDI);
            [PreserveSig]
            void UnregisterTab(IntPtr hwndTab);
            [PreserveSig]
            void SetTabOrder(IntPtr hwndTab, IntPtr hwndInsertBefore);
            [PreserveSig]
            void SetTabActive(IntPtr hwndTab, IntPtr hwndInsertBefore, uint dwReserved);
            [PreserveSig]
            uint ThumbBarAddButtons(
                    IntPtr hwnd,
                    uint cButtons,
                    [MarshalAs(UnmanagedType.LPArray)] THUMBBUTTON[] pButtons);
            [PreserveSig]
            uint ThumbBarUpdateButtons(
                    IntPtr hwnd,
                    uint cButtons,
                    [MarshalAs(UnmanagedType.LPArray)] THUMBBUTTON[] pButtons);
            [PreserveSig]
            void ThumbBarSetImageList(IntPtr hwnd, IntPtr himl);
            [PreserveSig]
            void SetOverlayIcon(
                    IntPtr hwnd,
                    IntPtr hIcon,
                    [MarshalAs(UnmanagedType.LPWStr)] string pszDescription);
            [PreserveSig]
            void SetThumbnailTooltip(IntPtr hwnd,
                    [MarshalAs(UnmanagedType.LPWStr)] string pszTip);
            [PreserveSig]
            void SetThumbnailClip(IntPtr hwnd, ref RECT prcClip);

            // ITaskbarList4:
            void SetTabProperties(IntPtr hwndTab, STPFLAG stpFlags);
        }

        #endregion

        #region Data Members

        private ITaskbarList4 _taskbarList = null;

        #endregion

        #region (De)Constructor

        /// <summary>
        /// Throws if the taskbar COM object cannot be created, so construct it only where that is
        /// acceptable.
        /// </summary>
        public TaskBar()
        {
            _taskbarList = (ITaskbarList4)new CTaskbarList();
            _taskbarList.HrInit();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Indicates whether the application is running on Windows 7 or higher.
        /// </summary>
        public static bool RunningOnWin7
        {
            get
            {
                // Windows 7 is version 6.1; Vista (6.0) lacks the taskbar progress interface. Other
                // systems report their own version numbers.
                return Environment.OSVersion.Platform == PlatformID.Win32NT && ((Environment.OSVersion.Version.Major > 6) ||
                    (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor >= 1));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// You can use this method to cause Shell to update a region of the Recent Docs
        /// folder to reflect a change, addition, or deselection in your list of recently
        /// used files. Use SHAddToRecentDocs for all Shell-aware applications.
        /// </summary>
        /// <param name="path">The path of the document to add to the recent documents list.</param>
        public static void AddToRecentDocs(string path)
        {
            SHAddToRecentDocs(SHARD.SHARD_PATHW, path);
        }

        /// <summary>
        /// Sets the type and state of the progress indicator displayed on a taskbar button.
        /// </summary>
        /// <param name="state">The new progress state.</param>
        public void SetProgressState(TaskbarProgressBarState state)
        {
            // The main window handle is zero when there is no visible main window; the overload
            // below then does nothing.
            Process process = Process.GetCurrentProcess();
            if (process != null)
            {
                SetProgressState(state, process.MainWindowHandle);
            }
        }

        /// <summary>
        /// Sets the type and state of the progress indicator displayed on a taskbar button.
        /// </summary>
        /// <param name="state">The new progress state.</param>
        /// <param name="windowHandle">The window handle of the main application window.</param>
        public void SetProgressState(TaskbarProgressBarState state, IntPtr windowHandle)
        {
            if ((RunningOnWin7) && (windowHandle != IntPtr.Zero))
            {
                // TaskbarProgressBarState shares its values with TBPFLAG, so a direct cast is
                // used.
                _taskbarList.SetProgressState(windowHandle, (TBPFLAG)state);
            }
        }

        /// <summary>
        /// Displays or updates a progress bar hosted in a taskbar button to show specific
        /// percentage completed of the full operation.
        /// </summary>
        /// <param name="currentValue">An indicator of the progress of the operation.</param>
        /// <param name="maximumValue">A value to represent the value of currentValue</param>
        public void SetProgressValue(int currentValue, int maximumValue)
        {
            Process process = Process.GetCurrentProcess();
            if (process != null)
            {
                SetProgressValue(currentValue, maximumValue, process.MainWindowHandle);
            }
        }

        /// <summary>
        /// Displays or updates a progress bar hosted in a taskbar button to show specific
        /// percentage completed of the full operation.
        /// </summary>
        /// <param name="currentValue">An indicator of the progress of the operation.</param>
        /// <param name="maximumValue">A value to represent the value of currentValue</param>
        /// <param name="windowHandle">The window handle of the main application window.</param>
        public void SetProgressValue(int currentValue, int maximumValue, IntPtr windowHandle)
        {
            if ((RunningOnWin7) && (windowHandle != IntPtr.Zero))
            {
                // Convert.ToUInt32 throws for negative values, so both arguments must be
                // non-negative.
                _taskbarList.SetProgressValue(
                    windowHandle,
                    Convert.ToUInt32(currentValue),
                    Convert.ToUInt32(maximumValue));
            }
        }

        #endregion
    }
}
