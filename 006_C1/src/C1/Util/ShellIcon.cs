using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace C1.Util
{
  /// <summary>
  /// ShellIcon.
  /// </summary>
  public class ShellIcon
  {
    public enum IconSize : int
    {
      Large = 0,    // The large icon size is returned.
      Small = 1,    // The small icon size is returned.
    }

    public enum FolderType : int
    {
      Open            = 0,    // The folder icon is in the open state.
      Closed          = 1,    // The folder icon is in the closed state.
    }

    public static System.Drawing.Icon GetFileIcon(string name, IconSize size, bool linkOverlay)
    {
      Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();

			unchecked{
			// SHGFI_USEFILEATTRIBUTES makes the shell use the name and the attributes passed in,
			// not a real file. 0x80 is the normal-file attribute, so the file need not exist.
			uint countOfFlags = 0x100 +  //SHGFI_ICON
                                0x10;  //SHGFI_USEFILEATTRIBUTES

			if (linkOverlay)
				countOfFlags += 0x8000; //SHGFI_LINKOVERLAY
        
			if (IconSize.Small == size)
				countOfFlags += 0x1; // SHGFI_SMALLICON
			else
				countOfFlags = countOfFlags; // SHGFI_LARGEICON

			try
			{
				Shell32.SHGetFileInfo(name, 0x80, ref shfi,
					(uint)Marshal.SizeOf(shfi), countOfFlags);
			}
			catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
			{
				// Without shell32 (Mono on Linux) every file gets the generic application icon.
				return new Icon(SystemIcons.Application, IconSize.Small == size ? 16 : 32, IconSize.Small == size ? 16 : 32);
			}
				}

      // The clone owns its own handle, so the shell's handle can be destroyed right after.
      Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();
      User32.DestroyIcon(shfi.hIcon); // Cleanup

      return icon;
    }

    public static System.Drawing.Icon GetFolderIcon(IconSize size, FolderType folderType)
    {
      unchecked{           
			uint countOfFlags = 0x100 +  //SHGFI_ICON
                                0x10;  //SHGFI_USEFILEATTRIBUTES

			if (FolderType.Open == folderType)
				countOfFlags += 0x2; //SHGFI_OPENICON
             
			if (IconSize.Small == size)
				countOfFlags += 0x1; // SHGFI_SMALLICON
			else
				countOfFlags = countOfFlags; // SHGFI_LARGEICON

			Shell32.SHFILEINFO shfi = new Shell32.SHFILEINFO();
			// Attribute 0x10 is the directory attribute, so this gets the generic folder icon
			// without a path.
			Shell32.SHGetFileInfo(null, 0x10, ref shfi,
				(uint)Marshal.SizeOf(shfi), countOfFlags);

			Icon.FromHandle(shfi.hIcon);

			Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shfi.hIcon).Clone();
      User32.DestroyIcon(shfi.hIcon); // Cleanup

      return icon;
      }
    }
  }

  public class User32
  {
    [DllImport("User32.dll")]
    public static extern int DestroyIcon(IntPtr hIcon);
  }
}
