/*
 * Supplies display helpers: shell icons for files and folders, one-line comment text, display
 * names for project files, and state images. IconFromExtension follows the Windows registry from
 * an extension to its ProgID, an optional CurVer redirect and the DefaultIcon entry, then extracts
 * the icon with ExtractIconEx, falling back to an embedded default icon. GetIconForPath asks
 * SHGetFileInfo instead and keeps a per-instance cache keyed by extension or "Folder" and by icon
 * size, filled only for paths that do not exist on disk.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.TeamFoundation.VersionControl.Client;
using Microsoft.TeamFoundation.Framework.Client;
using Microsoft.TeamFoundation.Framework.Common;
using Microsoft.TeamFoundation.Client;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.TeamFoundation.VersionControl.Common;
using System.Windows.Forms;
using Microsoft.Win32;

namespace C1.D2H.Multiuser.VersionControl
{
    #region Utility structures
    class UIHelper
    {
        #region Constants
        const uint SHGFI_ICON = 0x000000100;     // get icon
        const uint SHGFI_LARGEICON = 0x000000000;     // get large icon
        const uint SHGFI_SMALLICON = 0x000000001;     // get small icon
        const uint SHGFI_OPENICON = 0x000000002;     // get open icon
        const uint SHGFI_SYSICONINDEX = 0x000004000;   // get system icon index
        const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;   // get icon based on "name", not "path"
        const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;
        #endregion
        
        #region Private data
        /// <summary>
        /// The outer key is "Folder" or "*" plus the extension, compared case-insensitively, so
        /// "*.TXT" and "*.txt" share one entry. The inner key is true for large icons and false for
        /// small.
        /// </summary>
        Dictionary<string, Dictionary<bool, Icon>> m_Icons = new Dictionary<string, Dictionary<bool, Icon>>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// The default icon is created on the first read of DefaultFileIcon and returned to every
        /// caller afterwards, so disposing it once would break it for all of them.
        /// </summary>
        private static Icon s_DefaultFileIcon = null;
        #endregion

        #region API

        [DllImport("Shell32", CharSet = CharSet.Auto)]
        static extern int ExtractIconEx([MarshalAs(UnmanagedType.LPTStr)] string lpszFile, int nIconIndex, IntPtr[] phIconLarge, IntPtr[] phIconSmall, int nIcons);

        [DllImport("shell32.dll")]
        static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        [DllImport("User32.dll")]
        static extern int DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Field order and the two fixed text buffer sizes must match the native structure, because
        /// GetIconForPath passes Marshal.SizeOf of this struct as the size shell32 may write into.
        /// </summary>
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };
        #endregion

        #region Static helpers

        /// <summary>
        /// An explicit static constructor, even an empty one, keeps the type from being marked
        /// beforefieldinit, so static fields are initialized at first use of the type rather than
        /// at a time the runtime chooses.
        /// </summary>
        static UIHelper()
        {
        }

        public static Icon DefaultFileIcon
        {
            get
            {
                if (s_DefaultFileIcon == null)
                {
                    s_DefaultFileIcon = new Icon(typeof(UIHelper).Assembly.GetManifestResourceStream("C1.D2H.Multiuser.res.File.ico"));
                }
                return s_DefaultFileIcon;
            }
        }

        /// <summary>
        /// The extension must include its leading dot, as in ".txt", because it is opened directly
        /// as a key under HKEY_CLASSES_ROOT. A missing link anywhere in the chain returns
        /// DefaultFileIcon, never null.
        /// </summary>
        public static Icon IconFromExtension(string extension, bool bLarge)
        {
            using (RegistryKey extKey = Registry.ClassesRoot.OpenSubKey(extension))
            {
                if (extKey == null)
                {
                    // An unregistered ".d2hx" borrows the ".d2h" icon; the recursion stops after
                    // one step because ".d2h" does not pass this test.
                    if (String.Compare(extension, ".d2hx", true) == 0)
                    {
                        return IconFromExtension(".d2h", bLarge);
                    }
                    return DefaultFileIcon;
                }
                
                extKey.GetValueNames();
                
                // The extension key's unnamed default value holds the ProgID whose key describes
                // the file type.
                object progId = extKey.GetValue("");
                if (progId == null)
                {
                    return DefaultFileIcon;
                }
                RegistryKey appKey = Registry.ClassesRoot.OpenSubKey(progId.ToString());
                if (appKey == null)
                {
                    return DefaultFileIcon;
                }

                RegistryKey verKey = null;
                
                try
                {
                    // A CurVer subkey redirects to a versioned ProgID whose DefaultIcon is used
                    // instead. If anything here throws, the exception is swallowed and the
                    // unversioned key is kept.
                    verKey = appKey.OpenSubKey("CurVer");
                    if (verKey != null)
                    {
                        object ver = verKey.GetValue("");

                        if (ver != null)
                        {
                            RegistryKey realKey = Registry.ClassesRoot.OpenSubKey(ver.ToString());
                            if (realKey != null)
                            {
                                appKey.Close();
                                appKey = realKey;
                            }
                        }
                    }
                }
                catch (Exception)
                { }
                finally
                {
                    if (verKey != null)
                    {
                        verKey.Dispose();
                    }
                }
                
                IntPtr hIcon = IntPtr.Zero;
                RegistryKey appIconKey = appKey.OpenSubKey("DefaultIcon");
                
                if (appIconKey != null)
                {
                    // DefaultIcon holds either "file,index" or just "file". For example,
                    // "C:\app.exe,3" splits into the path and "3", so icon 3 is extracted, while
                    // "C:\app.exe" or a non-numeric second part extracts icon 0.
                    string iconString = appIconKey.GetValue("", string.Empty).ToString();
                    string[] icons = iconString.Split(',');
                    IntPtr[] largeIcons = null;
                    IntPtr[] smallIcons = null;
                    int nIconIdx;
                    int n;
                    nIconIdx = 0;
                    if (icons.Length > 1 && int.TryParse(icons[1], out n))
                    {
                        nIconIdx = 1;
                    }
                    else
                    {
                        nIconIdx = 0;
                    }
                    if (icons[nIconIdx] == null)
                    {
                        icons[nIconIdx] = "0";
                    }
                    largeIcons = new IntPtr[1];
                    smallIcons = new IntPtr[1];
                    if (nIconIdx > 0)
                    {
                        ExtractIconEx(icons[0], Convert.ToInt16(icons[nIconIdx]), largeIcons, smallIcons, 1);
                    }
                    else
                    {
                        ExtractIconEx(icons[0], Convert.ToInt16(0), largeIcons, smallIcons, 1);
                    }
                    // One icon of each size is extracted and only the requested one is used; a
                    // zero handle means no icon was found, which later selects DefaultFileIcon.
                    hIcon = bLarge ? largeIcons[0] : smallIcons[0];
                    appIconKey.Close();
                }
                
                extKey.Close();

                return hIcon != IntPtr.Zero ? Icon.FromHandle(hIcon) : DefaultFileIcon;
            }
        }
        
        public Icon GetIconForPath(string path, bool isFolder, bool bLarge)
        {
            Icon icon = null;
            Dictionary<bool, Icon> iconsByType = null;
            // For example, "C:\docs\a.TXT" gives the key "*.TXT", and a path with no extension
            // gives just "*".
            string key = isFolder ? "Folder" : ("*" + Path.GetExtension(path));
            uint dwFlags = (uint) (isFolder ? FILE_ATTRIBUTE_DIRECTORY : FILE_ATTRIBUTE_NORMAL);
            // SHGFI_LARGEICON is 0, so a large request is just ICON|SYSICONINDEX and a small one
            // adds SHGFI_SMALLICON.
            uint uFlags = (uint) ((int) (SHGFI_ICON | SHGFI_SYSICONINDEX) | (bLarge ? SHGFI_LARGEICON : SHGFI_SMALLICON));
            
            // Existing items are queried by their real path on every call and are never cached,
            // since their icon can differ from others with the same extension; only absent paths
            // go through the cache.
            bool bExists = isFolder ? Directory.Exists(path) : File.Exists(path);
            
            if (!bExists)
            {
                if (m_Icons.TryGetValue(key, out iconsByType) && iconsByType.TryGetValue(bLarge, out icon))
                {
                    return icon;
                }
                
                // For a missing file, bit 0x10 in uFlags makes SHGetFileInfo describe the "*.ext"
                // name from the attributes alone. A missing folder is instead swapped for the real
                // Programs folder, so a folder icon can still be read.
                uFlags |= (uint) (isFolder ? 0 : FILE_ATTRIBUTE_DIRECTORY);
                path = isFolder ? Environment.GetFolderPath(Environment.SpecialFolder.Programs) : key;
            }
            
            SHFILEINFO info = new SHFILEINFO();
            
            try
            {
                SHGetFileInfo(path, dwFlags, ref info, (uint) Marshal.SizeOf(info), uFlags);
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                // Without shell32 (Mono on Linux) every file gets the generic application icon.
                return new Icon(SystemIcons.Application, bLarge ? 32 : 16, bLarge ? 32 : 16);
            }

            // The clone must be made before DestroyIcon, because it is a managed copy that stays
            // valid after the native handle from SHGetFileInfo is released.
            icon = (Icon) Icon.FromHandle(info.hIcon).Clone();
            
            DestroyIcon(info.hIcon);
            
            if (!bExists)
            {
                if (iconsByType == null)
                {
                    iconsByType = new Dictionary<bool, Icon>();
                    m_Icons.Add(key, iconsByType);
                }
                // The cache lookup above returns early when this size is already present, so Add
                // here only inserts a new key.
                iconsByType.Add(bLarge, icon);
            }
            
            return icon;
        }

        /// <summary>
        /// Text longer than 120 characters is cut to 120 and gets "..." appended, so results are at
        /// most 123 characters long.
        /// </summary>
        static int s_maxCommentDisplayLength = 120;
        /// <summary>
        /// Null or empty input returns "". For "Fix\r\n\r\nbug\tnow", the split gives "Fix", "",
        /// "", "bug\tnow"; the empty pieces are dropped and the rest joined with spaces to give
        /// "Fix bug    now". Tabs are expanded after joining, so each counts as four characters
        /// toward the limit.
        /// </summary>
        internal static string FormatCommentForOneLine(string comment)
        {
            if (string.IsNullOrEmpty(comment)) return string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (string str in comment.Split(new char[] { '\r', '\n' }))
            {
                if (str.Length > 0)
                {
                    if (sb.Length > 0) sb.Append(' ');
                    sb.Append(str);
                }
            }
            sb.Replace("\t", "    ");
            if (sb.Length > s_maxCommentDisplayLength)
            {
                sb.Remove(s_maxCommentDisplayLength, sb.Length - s_maxCommentDisplayLength);
                sb.Append("...");
            }
            return sb.ToString();
        }

        /// <summary>
        /// A ".d2hx" file (the extension test ignores case) whose ".d2h" sibling equals
        /// projectFile, such as "C:\P\Guide.d2hx" with "c:\p\guide.D2H", shows Const.ProjectFile.
        /// Any other file shows only its name. The paths are compared as whole strings, so relative
        /// and absolute forms of the same file do not match.
        /// </summary>
        internal static string GetDisplayString(string file, string projectFile)
        {
            if (string.Compare(Path.GetExtension(file), ".d2hx", true) == 0)
            {
                string proj = Path.ChangeExtension(file, ".d2h");
                if (string.Compare(proj, projectFile, true) == 0) return Const.ProjectFile;
            }
            return Path.GetFileName(file);
        }

        #endregion
    }

    /// <summary>
    /// The static constructor gives each state image a Tag name once, before the first field is
    /// read, so code can tell states apart by Tag text such as "checkedout_another".
    /// </summary>
    class StateImages
    {
        public static Image None;
        public static Image Added;
        public static Image Merged;
        public static Image CheckedOut;
        public static Image Branched;
        public static Image Deleted;
        public static Image Undeleted;
        public static Image Renamed;
        public static Image CheckedOutAnother;
        public static Image CheckedIn;
        static StateImages()
        {
            None = Resources.vc_none_12x16; None.Tag = "none";
            Added = Resources.vc_added_12x16; Added.Tag = "added";
            Merged = Resources.vc_merged_12x16; Merged.Tag = "merged";
            CheckedOut = Resources.vc_checkedout_12x16; CheckedOut.Tag = "checkedout";
            Branched = Resources.vc_branched_12x16; Branched.Tag = "branched";
            Deleted = Resources.vc_deleted_12x16; Deleted.Tag = "deleted";
            Undeleted = Resources.vc_undeleted_12x16; Undeleted.Tag = "undeleted";
            Renamed = Resources.vc_renamed_12x16; Renamed.Tag = "renamed";
            CheckedOutAnother = Resources.vc_checkedout_another_12x16; CheckedOutAnother.Tag = "checkedout_another";
            CheckedIn = Resources.vc_checkedin_12x16; CheckedIn.Tag = "checkedin";
        }
    }

    #endregion
}
