/*
 * Static helpers for file system paths: containment tests, conversion between relative, local and
 * full paths, file name validation, unique name generation, and shell look-ups for icons and size
 * text through Windows API calls. IsWellFormedFileName first runs IsWellFormedPath. The path check
 * may switch the process current directory to the system directory while it works, and restores it
 * in a finally block. Several helpers swallow exceptions and report false, null or the unchanged
 * input instead.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;


namespace C1.Util.IO
{
	internal class IO
	{
		public IO()
		{
		}

		/// <summary>
		/// Laid out to match the shell's file info structure, with fixed 260- and 80-character
		/// string buffers; Marshal.SizeOf of this struct is passed as its byte size.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
			private struct SHFILEINFO
		{
			public IntPtr hIcon;
			public IntPtr iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
			public string szTypeName;
		};
		private const uint SHGFI_ICON = 0x000000100;     // get icon
		private const uint SHGFI_LARGEICON = 0x000000000;     // get large icon
		private const uint SHGFI_SMALLICON = 0x000000001;     // get small icon
		internal const int FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
		internal const int FILE_ATTRIBUTE_NORMAL = 0x00000080;
		internal const int MAX_PATH = 260;

		// Get Icon of file by its path
		[DllImport("shell32.dll")]
		private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

		[DllImport("shlwapi.dll", CharSet=CharSet.Auto)]
		internal static extern bool PathRelativePathTo(System.Text.StringBuilder pszPath, string pszFrom, int dwAttrFrom, string pszTo, int dwAttrTo);

		// Converts specified file size to its string representation using traditional MB, KB, GB formats
		[DllImport("shlwapi.dll", CharSet=CharSet.Auto)]
		private static extern long StrFormatByteSize(long fileSize, [MarshalAs(UnmanagedType.LPTStr)] System.Text.StringBuilder buffer, int bufferSize);

		// Destroys created icon
		[DllImport("user32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);

		internal static bool IsInsideDirectory(string parentDir, string childDir)
		{
			return IO.IsInsideDirectory(parentDir, childDir, true);
		}

		/// <summary>
		/// Walks from childDir up through each parent and returns true when one matches parentDir's
		/// full path, ignoring case, so a directory counts as inside itself. With checkExists, a
		/// missing parent or a missing directory on the walk gives false, and any exception also
		/// gives false.
		/// </summary>
		internal static bool IsInsideDirectory(string parentDir, string childDir, bool checkExists)
		{
			try
			{
				DirectoryInfo parentDirInfo = new DirectoryInfo(parentDir);
				// ensure parent dir exists
				if( checkExists && !parentDirInfo.Exists )
					return false;
				// check the child dir and it's parents
				for( DirectoryInfo di=new DirectoryInfo(childDir); di != null; di=di.Parent )
				{
					// if it's root, but not part of tree - return false
					if ( checkExists && !di.Exists )
						return false;
					// if directories are same - return true
					if ( string.Compare( di.FullName, parentDirInfo.FullName, true ) == 0 ) 
						return true;
				}
			}
			catch
			{
			}
			return false;
		}

		internal static string GetLocalPath(string path)
		{
			Uri uri;
			// Returns null when the text cannot be parsed as a URI at all.
			if( !Uri.TryCreate(path, UriKind.RelativeOrAbsolute, out uri) )
				return null;

			// An absolute URI becomes its local path, while a relative one only has its slashes
			// turned into the platform separator. Both are then unescaped, so "a/b%20c" gives a\b
			// c on Windows.
			if( uri.IsAbsoluteUri )
				path = uri.LocalPath;
			else
				path = uri.OriginalString.Replace('/', Path.DirectorySeparatorChar);

			return Uri.UnescapeDataString(path);
		}

		internal static string GetRelativePath(string path, string relativeTo)
		{
			try
			{
				// An empty base folder or path returns the path unchanged. A path that is not a
				// file URI returns an empty string, and any exception, including one for a path
				// Uri cannot parse, returns the path unchanged.
				if (relativeTo == null || 
					relativeTo.Length == 0 || path.Length == 0)
				{
					return path;
				}
				Uri pathUri = new Uri(path);
				if (!pathUri.IsFile)
					return string.Empty;
				// The trailing separator makes Uri treat the base as a folder; without it, the
				// last folder name would be lost from the relative result. For example,
				// C:\Doc\img\a.png relative to C:\Doc gives img\a.png.
				string folder = (relativeTo[relativeTo.Length-1] == Path.DirectorySeparatorChar) ?
					relativeTo : relativeTo + Path.DirectorySeparatorChar;
				Uri folderUri = new Uri(folder);
				string relPath = Uri.UnescapeDataString(folderUri.MakeRelativeUri(pathUri).ToString());
				relPath = relPath.Replace('/', Path.DirectorySeparatorChar);

				return relPath;
			}
			catch
			{
			}
			return path;
		}

		/// <summary>
		/// Follows the same steps as GetRelativePath, but takes the relative URI's original string
		/// without unescaping it.
		/// </summary>
		internal static string GetRelativePath2(string path, string relativeTo)
		{
			try
			{
				if (relativeTo == null || 
					relativeTo.Length == 0 || path.Length == 0)
				{
					return path;
				}
				Uri pathUri = new Uri(path);
				if (!pathUri.IsFile)
					return string.Empty;
				string folder = (relativeTo[relativeTo.Length-1] == Path.DirectorySeparatorChar) ?
					relativeTo : relativeTo + Path.DirectorySeparatorChar;
				Uri folderUri = new Uri(folder);
				Uri relativeUri = folderUri.MakeRelativeUri(pathUri);
				string relPath = relativeUri.OriginalString;

				relPath = relPath.Replace('/', Path.DirectorySeparatorChar);

				return relPath;
			}
			catch
			{
			}
			return path;
		}

		internal static string GetFullPath(string baseFolder, string relPath)
		{
			// Null, empty and rooted paths pass through untouched; otherwise the result is
			// normalized, so base C:\Base with ..\x gives C:\x.
			if (relPath == null || relPath.Length == 0 || Path.IsPathRooted(relPath))
				return relPath;

			return Path.GetFullPath(Path.Combine(baseFolder, relPath));
		}

		/// <summary>
		/// Replaces the extension whether or not the new one has a leading dot, so C:\a\b.txt with
		/// htm or .htm gives C:\a\b.htm; a null or empty extension just removes it.
		/// </summary>
		internal  static string ModifyFileExtension(string file, string newExtension)
		{
			string newFile = Path.GetDirectoryName(file);
			newFile = Path.Combine(newFile, Path.GetFileNameWithoutExtension(file));
			// Add new extension to file
			if (!string.IsNullOrEmpty(newExtension))
			{
				if (newExtension[0] == '.')
					newExtension = newExtension.Substring(1);

				newFile = newFile + '.' + newExtension;
			}
			return newFile;
		}

		internal static string GetFileSizeAsString(string filename)
		{
			FileInfo fi = new FileInfo(filename);
			return GetFileSizeAsString(fi.Length);
		}

		internal static string GetFileSizeAsString(long size)
		{
			// The shell writes the formatted size text into this 255-character buffer.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(255);
			StrFormatByteSize(size, sb, 255);
			return sb.ToString();
		}
		
		/// <summary>
		/// A prefix test on lower-cased full paths that ends at a separator, so "C:\Doc" matches
		/// "C:\Doc\x" but not "C:\Docs\x".
		/// </summary>
		internal static bool IsFolderInside(string folderPath, string path)
		{
			folderPath = Path.GetFullPath(folderPath);
			path = Path.GetFullPath(path);

			folderPath = folderPath.ToLower().TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			path = path.ToLower();

			// Adding a separator to path lets the folder itself count as inside: c:\doc plus a
			// separator starts with c:\doc\.
			return (path + Path.DirectorySeparatorChar).StartsWith(folderPath);
		}
				
		internal static bool DirectoryHasContent(string path)
		{
			bool hasContent = false;
			try
			{
				DirectoryInfo dirInfo = new DirectoryInfo(path);
				// A missing directory, or one that cannot be listed, reports no content.
				hasContent = (dirInfo.Exists && dirInfo.GetFileSystemInfos().Length > 0);
			}
			catch
			{
			}
			return hasContent;
		}

		// Gets image associated with file located in specified path,
		// returns null if method failed
		internal static Image GetFileImage(string path)
		{
			try
			{
				SHFILEINFO shfi = new SHFILEINFO();
				SHGetFileInfo(path, 0, ref shfi, (uint)Marshal.SizeOf(shfi),
					SHGFI_ICON | SHGFI_SMALLICON);
				
				// ToBitmap makes an independent image, so the shell icon handle can be destroyed
				// at once; any exception yields null.
				Icon icon = Icon.FromHandle(shfi.hIcon);
				Bitmap overlay = icon.ToBitmap();
				DestroyIcon(icon.Handle);

				return overlay;
			}
			catch
			{
				return null;
			}
		}

		internal static bool IsWellFormedPath(string path, bool absoluteOnly, out string normalized, out Exception e)
		{
			string savedCurrentDirectory = null;
			e = null;
			normalized = string.Empty;
			try
			{
				// When the current directory has no drive letter, GetFullPath is made to resolve
				// against the system directory; the finally block restores the original.
				SetCurrentLocalDirectory(out savedCurrentDirectory);
				normalized = Path.GetFullPath(path);
				// A drive letter that appears only after normalizing means the input was relative,
				// or rooted without a drive.
				if (   path.IndexOf(Path.VolumeSeparatorChar) == -1 
					&& normalized.IndexOf(Path.VolumeSeparatorChar) != -1 )
				{
					if (absoluteOnly)
					{
						normalized = string.Empty;
						e = new PathIsNotAbsoluteException();
					}
					else
					{
						// For a drive-less rooted path like \x, the two-character drive prefix is
						// dropped. A path under the current directory is made relative to it, so
						// with current directory C:\Work the input sub\..\a.txt yields a.txt.
						// Anything else is made relative through the shell.
						if (Path.IsPathRooted(path))
							normalized = normalized.Substring(2);
						else if (Environment.CurrentDirectory.Length < normalized.Length
							&& normalized.StartsWith(Environment.CurrentDirectory.EndsWith(@"\") ? Environment.CurrentDirectory
								: Environment.CurrentDirectory + @"\", StringComparison.OrdinalIgnoreCase))
							normalized = normalized.Substring(Environment.CurrentDirectory.Length
								+ (Environment.CurrentDirectory.EndsWith(@"\") ? 0 : 1));
						else
						{
							System.Text.StringBuilder sb = new System.Text.StringBuilder(MAX_PATH);
							PathRelativePathTo(sb, Environment.CurrentDirectory, FILE_ATTRIBUTE_DIRECTORY, normalized, FILE_ATTRIBUTE_DIRECTORY);
							normalized = sb.ToString();
						}
					}
				}
			}
			catch (Exception e1)
			{
				e = e1;
			}
			finally
			{
				RestoreCurrentDirectory(savedCurrentDirectory);
			}
			// Valid means no exception was recorded; the normalized output is only meaningful in
			// that case.
			return e == null;
		}

		internal static bool IsWellFormedFileName(string fileName, out Exception e)
		{
			// The defaults allow an empty base name but reject any directory part.
			return IsWellFormedFileName(fileName, true, false, out e);
		}
		internal static bool IsWellFormedFileName(string fileName,
			bool emptyFileNameAllowed, bool canContainDirectory, out Exception e)
		{
			string dummy;
			if (!IsWellFormedPath(fileName, false, out dummy, out e))
				return false;

			// If fileName has a directory part, canContainDirectory decides whether only the last
			// segment is checked or the name is rejected.
			string name = Path.GetFileName(fileName);
			if (name != fileName)
			{
				if (canContainDirectory)
					fileName = name;
				else
				{
					e = new FileNameContainsDirectoryException();
					return false;
				}
			}

			if (!emptyFileNameAllowed && string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(fileName)))
			{
				e = new FileNameIsEmptyException();
				return false;
			}

			if (Decoder.IsReservedFileName(fileName))
			{
				e = new FileNameIsDeviceException();
				return false;
			}
			// A name with neither a base name nor an extension is rejected as consisting of dots.
			// So is a name like .. whose full path resolves outside the current directory.
			string fullpath = Path.GetFullPath(fileName);
			if ((string.IsNullOrEmpty(Path.GetExtension(fileName))
				&& string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(fileName)))
				|| Path.GetDirectoryName(fullpath) != Environment.CurrentDirectory)
			{
				e = new FileNameConsistsOfDotsException();
				return false;
			}

			return true;
		}

		internal static string GetUniqueFileName(string fileName)
		{
			// Appends _1, _2 and so on before the extension until no such file exists, so
			// C:\a\r.txt may become C:\a\r_1.txt.
			string tempFile = Path.GetDirectoryName(fileName) + @"\" + Path.GetFileNameWithoutExtension(fileName);
			string ext = Path.GetExtension(fileName);
			string uniqueName = fileName;
			int nFile = 1;
			while (File.Exists(uniqueName))
			{
				uniqueName = tempFile + "_" + nFile.ToString() + ext;
				++nFile;
			}
			return uniqueName;
		}

		internal static string GetExistingFolder(string path)
		{
			// Climbs to the nearest existing ancestor, and yields null or empty when none exists.
			while (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
			{
				path = Path.GetDirectoryName(path);
			}
			return path;
		}

		internal static string GetUniqueProjectFolderName(string newProjectFolderName, string defaultFolder)
		{
			string correctedName = newProjectFolderName;
			int i = 2;
			// Tries the name as given, then with (2), (3) and so on appended, until no folder of
			// that name exists in defaultFolder.
			while (Directory.Exists(Path.Combine(defaultFolder, correctedName)))
			{
				correctedName = newProjectFolderName + string.Format(" ({0})", i++);
			}
			return correctedName;
		}

		private static void SetCurrentLocalDirectory(out string savedCurrentDirectory)
		{
			savedCurrentDirectory = null;
			try
			{
				string workingDirectory = Directory.GetCurrentDirectory();
				// A directory with a drive letter is left as it is and nothing is saved, so
				// RestoreCurrentDirectory later does nothing.
				if (workingDirectory.IndexOf(Path.VolumeSeparatorChar) != -1)
					return;
				savedCurrentDirectory = workingDirectory;
				Directory.SetCurrentDirectory(Environment.SystemDirectory);
			}
			catch
			{
			}
		}
		private static void RestoreCurrentDirectory(string savedCurrentDirectory)
		{
			try
			{
				// Null means the directory was not changed.
				if (savedCurrentDirectory != null)
					Directory.SetCurrentDirectory(savedCurrentDirectory);
			}
			catch
			{
			}			
		}
	}
}
