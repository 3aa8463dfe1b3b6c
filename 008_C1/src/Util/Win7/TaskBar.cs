using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace C1.Util.Win7
{
    /// <summary>
    /// Handles the Windows 7 Superbar features, such as 
    /// Progress Bar, Jump Lists, and Overlay icons.
    /// </summary>
    internal partial class TaskBar
    {
        [DllImport("shell32.dll")]
        private static extern void SHAddToRecentDocs(SHARD flags, [MarshalAs(UnmanagedType.LPWStr)] string path);

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskBar"/> class.
        /// Initializes a new instance of the <see cref="T:Taskbar"/> class so that the Superbar features can be used.
        /// </summary>
        public TaskBar()
        {
            // Creating the shell taskbar object can throw where that COM class is not registered.
            this._taskbarList = (ITaskbarList4)new CTaskbarList();
            // HrInit must be called before any other ITaskbarList method is used.
            this._taskbarList.HrInit();
        }


        /// <summary>
        /// Gets a value indicating whether the current OS is Windows 7 or above.
        /// </summary>
        /// <returns>
        /// 	<c>True</c> if the current OS is Windows 7 or above, otherwise, <c>false</c>.
        /// </returns>
        public static bool RunningOnWin7
        {
            get
            {
                // Windows 7 is version 6.1, so any major version above 6 also counts.
                return (Environment.OSVersion.Version.Major > 6
                        || (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor >= 1));
            }
        }


        /// <summary>
        /// Instructs the shell to add the specified path to a list of recently used documents.
        /// </summary>
        /// <param name="path">The path of the document to add.</param>
        public static void AddToRecentDocs(string path)
        {
            SHAddToRecentDocs(SHARD.SHARD_PATHW, path);
        }

        #region SetProgressState
        /// <summary>
        /// Shows the progress state.
        /// </summary>
        /// <param name="state">The progress state.</param>
        public void SetProgressState(TaskbarProgressBarState state)
        {
            // MainWindowHandle is zero when the process has no visible main window, and the
            // overload below then does nothing.
            Process current = Process.GetCurrentProcess();
            if (current != null)
            {
                this.SetProgressState(state, current.MainWindowHandle);
            }
        }

        /// <summary>
        /// Shows the progress state of a specific window.
        /// </summary>
        /// <param name="state">The progress state.</param>
        /// <param name="windowHandle">The window handle.</param>
        public void SetProgressState(TaskbarProgressBarState state, IntPtr windowHandle)
        {
            // Taskbar progress calls are skipped on systems before Windows 7 and when there is no
            // window to attach them to.
            if (!RunningOnWin7 || windowHandle == IntPtr.Zero)
                return;
                this._taskbarList.SetProgressState(windowHandle, (TBPFLAG)state);
        }

        #endregion

        #region SetProgressValue
        /// <summary>
        /// Sets the progress value.
        /// </summary>
        /// <param name="currentValue">The loaded value.</param>
        /// <param name="maximumValue">The maximum value.</param>
        public void SetProgressValue(int currentValue, int maximumValue)
        {
            Process current = Process.GetCurrentProcess();
            if (current != null)
            {
                this.SetProgressValue(currentValue, maximumValue, current.MainWindowHandle);
            }
        }

        /// <summary>
        /// Sets the progress value of a specific object.
        /// </summary>
        /// <param name="currentValue">The loaded value.</param>
        /// <param name="maximumValue">The maximum value.</param>
        /// <param name="windowHandle">The window handle.</param>
        public void SetProgressValue(int currentValue, int maximumValue, IntPtr windowHandle)
        {
            if (!RunningOnWin7 || windowHandle == IntPtr.Zero)
                return;

            // Convert.ToUInt32 throws OverflowException for negative values, so both arguments
            // must be zero or greater.
            this._taskbarList.SetProgressValue(windowHandle, Convert.ToUInt32(currentValue), Convert.ToUInt32(maximumValue));
        }
        #endregion

        #region internal members
        /// <summary>
        /// The layout must match the native THUMBBUTTON struct, with the tip string stored inline.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct THUMBBUTTON
        {
            [MarshalAs(UnmanagedType.U4)]
            internal THBMASK dwMask;
            internal uint iId;
            internal uint iBitmap;
            internal IntPtr hIcon;
            /// <summary>
            /// 0x104 is 260 characters, the fixed size of the native tip buffer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 0x104)]
            internal string szTip;
            [MarshalAs(UnmanagedType.U4)]
            internal THBFLAGS dwFlags;
            internal const int THBN_CLICKED = 0x1800;
        }

        /// <summary>
        /// SHARD_PATHW tells the shell that the path is a wide (UTF-16) string, matching the LPWStr
        /// marshalling above.
        /// </summary>
        private enum SHARD
        {
            SHARD_PIDL = 1,
            SHARD_PATHA = 2,
            SHARD_PATHW = 3,
            SHARD_APPIDINFO = 4,
            SHARD_APPIDINFOIDLIST = 5,
            SHARD_LINK = 6,
            SHARD_APPIDINFOLINK = 7
        }

        private enum THBMASK
        {
            THB_BITMAP = 1,
            THB_ICON = 2,
            THB_TOOLTIP = 4,
            THB_FLAGS = 8
        }

        [Flags]
        private enum THBFLAGS
        {
            THBF_ENABLED = 0,
            THBF_DISABLED = 1,
            THBF_DISMISSONCLICK = 2,
            THBF_NOBACKGROUND = 4,
            THBF_HIDDEN = 8,
            THBF_NONINTERACTIVE = 0x10
        }

        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// The values are bit flags and must match the native TBPFLAG values, because
        /// TaskbarProgressBarState is cast straight to this type.
        /// </summary>
        private enum TBPFLAG
        {
            TBPF_NOPROGRESS = 0,
            TBPF_INDETERMINATE = 1,
            TBPF_NORMAL = 2,
            TBPF_ERROR = 4,
            TBPF_PAUSED = 8
        }

        private enum STPFLAG
        {
            STPF_NONE = 0,
            STPF_USEAPPTHUMBNAILALWAYS = 1,
            STPF_USEAPPTHUMBNAILWHENACTIVE = 2,
            STPF_USEAPPPEEKALWAYS = 4,
            STPF_USEAPPPEEKWHENACTIVE = 8
        }

        /// <summary>
        /// The method order must exactly follow the native vtable, including the methods inherited
        /// from ITaskbarList, 2 and 3. Reordering or removing any entry makes calls land on the
        /// wrong method.
        /// </summary>
        [ComImportAttribute(), GuidAttribute("c43dc798-95d1-4bea-9030-bb99e2983a1a"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
        private interface ITaskbarList4
        {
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
            [PreserveSig]
            void MarkFullscreenWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool fFullscreen);
            [PreserveSig]
            void SetProgressValue(IntPtr hwnd, ulong ullCompleted, ulong ullTotal);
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
            uint ThumbBarAddButtons(IntPtr hwnd, uint cButtons, [MarshalAs(UnmanagedType.LPArray)] THUMBBUTTON[] pButtons);
            [PreserveSig]
            uint ThumbBarUpdateButtons(IntPtr hwnd, uint cButtons, [MarshalAs(UnmanagedType.LPArray)] THUMBBUTTON[] pButtons);
            [PreserveSig]
            void ThumbBarSetImageList(IntPtr hwnd, IntPtr himl);
            [PreserveSig]
            void SetOverlayIcon(IntPtr hwnd, IntPtr hIcon, [MarshalAs(UnmanagedType.LPWStr)] string pszDescription);
            [PreserveSig]
            void SetThumbnailTooltip(IntPtr hwnd, [MarshalAs(UnmanagedType.LPWStr)] string pszTip);
            [PreserveSig]
            void SetThumbnailClip(IntPtr hwnd, ref RECT prcClip);
            /// <summary>
            /// Without PreserveSig, a failing HRESULT from this call is thrown as an exception.
            /// </summary>
            void SetTabProperties(IntPtr hwndTab, STPFLAG stpFlags);
        }
        #endregion
        private ITaskbarList4 _taskbarList;
    }
}
