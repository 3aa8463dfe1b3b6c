/*
 * Declares the shell32 SHGetFileInfo import and the SHFILEINFO structure it fills. The structure
 * uses sequential layout with the auto character set, so its two strings marshal as fixed-size
 * inline character buffers.
 */
using System;
using System.Runtime.InteropServices;

namespace C1.Util
{
	/// <summary>
	/// The shell functions ShellIcon calls.
	/// </summary>
	public class Shell32
	{
		public const int MAX_PATH = 260;

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		public struct SHFILEINFO
		{
			public IntPtr hIcon;
			public int iIcon;
			public uint dwAttributes;
			/// <summary>
			/// Marshalled as an inline buffer of MAX_PATH (260) characters, the length the shell
			/// writes into.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
			public string szTypeName;
		}

		[DllImport("shell32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);
	}
}
