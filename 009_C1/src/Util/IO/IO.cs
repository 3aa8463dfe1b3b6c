using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;

namespace C1.Util.IO
{
	/// <summary>
	/// Provide static methods to work with folders and
	/// files.
	/// </summary>
	internal class IO
	{
		private const uint SHGFI_ICON = 0x000000100;     // get icon
		private const uint SHGFI_LARGEICON = 0x000000000;     // get large icon
		private const uint SHGFI_SMALLICON = 0x000000001;     // get small icon

		internal const int FILE_ATTRIBUTE_DIRECTORY = 16;
		internal const int FILE_ATTRIBUTE_NORMAL = 128;
		// The CharSet must match the CharSet of the corresponding PInvoke signature
		internal const int MAX_PATH = 260;
		/// <summary>
		/// Field order and the fixed string sizes must match the native structure, because
		/// SHGetFileInfo is given Marshal.SizeOf of this struct as the buffer size.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct SHFILEINFO
		{
			public IntPtr hIcon;
			public IntPtr iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=MAX_PATH)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
			public string szTypeName;
		};

		// obtains information about a file object.
		[DllImport("shell32.dll")]
		private static extern IntPtr SHGetFileInfo(string pszPath,
			uint dwFileAttributes,
			ref SHFILEINFO psfi,
			uint cbSizeFileInfo,
			uint uFlags);

		[DllImport("shlwapi.dll", CharSet=CharSet.Auto)]
		internal static extern bool PathRelativePathTo(
			StringBuilder pszPath,
			[MarshalAs(UnmanagedType.LPTStr)] String pszFrom,
			int dwAttrFrom,
			[MarshalAs(UnmanagedType.LPTStr)] String pszTo,
			int dwAttrTo);

		[DllImport("shlwapi.dll", CharSet=CharSet.Auto)]
		private static extern long StrFormatByteSize(long fileSize,
			[MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer,
			int bufferSize);

		[DllImport("user32.dll")]
		static extern bool DestroyIcon(IntPtr hIcon);

		/// <summary>
		/// Determine if <paramref name="childDir"/> is inside <paramref name="parentDir"/>.
		/// </summary>
		/// <param name="parentDir">The parent directory</param>
		/// <param name="childDir">The child directory</param>
		/// <returns>True if <paramref name="childDir"/> is a child of <paramref name="parentDir"/></returns>
		internal static bool IsInsideDirectory(string parentDir, string childDir)
		{
			return IsInsideDirectory(
				parentDir,
				childDir,
				true);
		}

		/// <summary>
		/// Determine if <paramref name="childDir"/> is inside <paramref name="parentDir"/>. 
		/// </summary>
		/// <param name="parentDir">The parent directory</param>
		/// <param name="childDir">The child directory</param>
		/// <param name="checkExists">Specify false if the actual existence of the directory should be ignored</param>
		/// <returns>True if <paramref name="childDir"/> is contained in <paramref name="parentDir"/></returns>
		internal static bool IsInsideDirectory(string parentDir, string childDir, bool checkExists)
		{
			// Any failure while resolving either path, such as invalid characters or access
			// errors, makes the result false.
			try
			{
				DirectoryInfo parent = new DirectoryInfo(parentDir);
				if (checkExists && !parent.Exists)
				{
					return false;
				}
				DirectoryInfo child = new DirectoryInfo(childDir);
				// Walks up from the child through each ancestor, so a directory counts as inside
				// itself; DirectoryInfo.Parent returns null past the root.
				while (child != null)
				{
					if (checkExists && !child.Exists)
					{
						return false;
					}
					// Case-insensitive comparison of full paths, as Windows paths are compared.
					if (String.Compare(child.FullName, parent.FullName, true) == 0)
					{
						return true;
					}
					child = child.Parent;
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
			// Returns null when the text cannot form even a relative URI.
			if (!Uri.TryCreate(path, UriKind.RelativeOrAbsolute, out uri))
			{
				return null;
			}
			if (uri.IsAbsoluteUri)
			{
				path = uri.LocalPath;
			}
			else
			{
				path = uri.OriginalString.Replace('/', Path.DirectorySeparatorChar);
			}
			// Percent escapes are decoded in both cases, so "a%20b" becomes "a b".
			return Uri.UnescapeDataString(path);
		}

		/// <summary>
		/// Gets the relative path of <paramref name="path"/>.
		/// </summary>
		/// <param name="path">A local path.</param>
		/// <param name="relativeTo">A local path.</param>
		/// <returns>The relative path of <paramref name="path"/>, or <paramref name="path"/> if it is not a local file path.</returns>
		internal static string GetRelativePath(string path, string relativeTo)
		{
			try
			{
				if (relativeTo == null || relativeTo.Length == 0 || path.Length == 0)
				{
					return path;
				}
				// A relative or malformed path throws here and is returned unchanged by the catch.
				Uri uri = new Uri(path);
				if (!uri.IsFile)
				{
					return String.Empty;// overwrite path;
				}
				// The base needs a trailing separator, otherwise MakeRelativeUri treats its last
				// segment as a file and the result is one level off.
				string relativeToAsDir = 
					relativeTo[relativeTo.Length - 1] == Path.DirectorySeparatorChar ?
						relativeTo : relativeTo + Path.DirectorySeparatorChar;
				Uri relativeToUri = new Uri(relativeToAsDir);
				// MakeRelativeUri escapes characters such as spaces, so the result is decoded
				// before the slashes are converted.
				string udir = Uri.UnescapeDataString(relativeToUri.MakeRelativeUri(uri).ToString());
				udir = udir.Replace('/', Path.DirectorySeparatorChar);
				return udir;
			}
			catch
			{
				return path;
			}

		}

		/// <summary>
		/// Same as GetRelativePath but keeps the escaped form of the relative URI, so a space stays
		/// "%20".
		/// </summary>
		internal static string GetRelativePath2(string path, string relativeTo)
		{
			try
			{
				if (relativeTo == null || relativeTo.Length == 0 || path.Length == 0)
				{
					return path;
				}
				Uri uri = new Uri(path);
				if (!uri.IsFile)
				{
					return String.Empty;// overwrite path;
				}
				string relativeToAsDir = 
					relativeTo[relativeTo.Length - 1] == Path.DirectorySeparatorChar ?
						relativeTo : relativeTo + Path.DirectorySeparatorChar;
				Uri relativeToUri = new Uri(relativeToAsDir);
				Uri relativeUri = relativeToUri.MakeRelativeUri(uri);
				string v = relativeUri.OriginalString;
				v = v.Replace('/', Path.DirectorySeparatorChar);
				return v;
			}
			catch
			{
				return path;
			}

		}

		/// <summary>
		/// Create full path from relative path and base folder.
		/// </summary>
		/// <param name="baseFolder">A base folder</param>
		/// <param name="relPath">A relative path to file</param>
		/// <returns>
		///		<para>The full (distinct) path</para>
		///	</returns>
		internal static string GetFullPath(string baseFolder, string relPath)
		{
			// Null, empty and rooted paths are returned as they are; only relative paths are
			// resolved against baseFolder.
			if (relPath == null || relPath.Length == 0 || Path.IsPathRooted(relPath))
			{
				return relPath;
			}
			return Path.GetFullPath(Path.Combine(baseFolder, relPath));
		}

		/// <summary>
		/// The extension may be given with or without a leading dot; a null or empty extension
		/// removes the existing one, so "a\b.txt" with "" gives "a\b".
		/// </summary>
		internal static string ModifyFileExtension(string file, string newExtension)
		{
			string path = Path.GetDirectoryName(file);
			path = Path.Combine(path, Path.GetFileNameWithoutExtension(file));
			if (!String.IsNullOrEmpty(newExtension))
			{
				if (newExtension[0] == '.')
				{
					newExtension = newExtension.Substring(1);
				}
				path = path + "." + newExtension;
			}
			return path;
		}


		/// <summary>
		/// Get the size of a file
		/// </summary>
		/// <param name="filename">The full path to a file</param>
		/// <returns>A size string</returns>
		internal static string GetFileSizeAsString(string filename)
		{
			FileInfo info = new FileInfo(filename);
			return GetFileSizeAsString(info.Length);
		}

		/// <summary>
		/// Get file size as string using StrFormatByteSize
		/// </summary>
		/// <param name="size">The size of file</param>
		/// <returns>The string formatted file size.</returns>
		internal static string GetFileSizeAsString(long size)
		{
			// StrFormatByteSize writes into this caller-supplied buffer; the size passed must not
			// exceed the capacity allocated here.
			StringBuilder buffer = new StringBuilder(255);
			StrFormatByteSize(size, buffer, 255);
			return buffer.ToString();
		}

		/// <summary>
		/// Returns true if the specified path is inside the specified folder; false otherwise.
		/// If <paramref name="path"/> contains relative path by changing current folder to <paramref name="folderPath"/>
		/// will return true.
		/// </summary>
		/// <param name="folderPath">The folder path</param>
		/// <param name="path">The path that must be checked for folder inclusion</param>
		/// <returns>Returns true if the specified path is inside the folder, so is path contains the folderPath; otherwise, false.</returns>
		internal static bool IsFolderInside(string folderPath, string path)
		{
			// Both paths are made absolute and lower-cased before a prefix test that ends at a
			// separator, so "C:\Doc" matches "c:\doc\x" but not "c:\docs\x".
			folderPath = Path.GetFullPath(folderPath);
			path = Path.GetFullPath(path);
			folderPath = folderPath.ToLower().TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			path = path.ToLower();
			return (path + Path.DirectorySeparatorChar).StartsWith(folderPath);
		}

		/// <summary>
		/// Determines whether the specified directory is non-empty.
		/// </summary>
		/// <param name="path">The path to directory.</param>
		/// <returns>
		/// Returns true if and only if the directory is exists and contains any files or directories;
		/// otherwise, false
		/// </returns>
		internal static bool DirectoryHasContent(string path)
		{
			// Despite its name this holds the "has content" result; it stays false if the
			// directory is missing or cannot be listed.
			bool isEmpty = false;
			try
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(path);
				isEmpty =
					directoryInfo.Exists
					&& directoryInfo.GetFileSystemInfos().Length > 0;
			}
			catch
			{
			}
			return isEmpty;
		}


		internal static Image GetFileImage(string path)
		{
			try
			{
				SHFILEINFO info = new SHFILEINFO();
				info.hIcon = IntPtr.Zero;
				// Requests the small icon; the returned handle is owned by the caller.
				IntPtr hImage = SHGetFileInfo(path, 0, ref info, (uint)Marshal.SizeOf(info), SHGFI_ICON | SHGFI_SMALLICON);
				Icon icon = Icon.FromHandle(info.hIcon);
				Bitmap result = icon.ToBitmap();
				// Icon.FromHandle does not take ownership, so the native icon is released here
				// after the bitmap copy is made.
				DestroyIcon(icon.Handle);
				return result;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Normalizes path with Path.GetFullPath and reports any exception through e instead of
		/// throwing. A path that gains a drive only during normalization is trimmed back to a
		/// drive-less form, or rejected when absoluteOnly is set.
		/// </summary>
		internal static bool IsWellFormedPath(string path, bool absoluteOnly, out string normalized, out Exception e)
		{
			e = null;
			normalized = String.Empty;
			string savedCurrentDirectory = null;
			try
			{
				// When the current directory has no drive letter, it is switched to the system
				// directory for the duration, and the finally block restores it.
				SetCurrentLocalDirectory(out savedCurrentDirectory);
				normalized = Path.GetFullPath(path);
				// The input had no drive but GetFullPath added one, so the path was relative or
				// drive-relative.
				if (path.IndexOf(Path.VolumeSeparatorChar) == -1
					&& normalized.IndexOf(Path.VolumeSeparatorChar) != -1)
				{
					if (absoluteOnly)
					{
						normalized = String.Empty;
						e = new PathIsNotAbsoluteException();
					}
					else if (Path.IsPathRooted(path))
					{
						// A rooted path like "\dir\f" becomes "C:\dir\f"; removing the first two
						// characters gives back "\dir\f".
						normalized = normalized.Substring(2);// cut drive letter
					}
					else if (Environment.CurrentDirectory.Length < normalized.Length
						&& normalized.StartsWith(
							Environment.CurrentDirectory.EndsWith("\\") ? Environment.CurrentDirectory : Environment.CurrentDirectory + "\\",
							StringComparison.OrdinalIgnoreCase))
					{
						// A path under the current directory: the directory prefix and its
						// separator are removed, so "C:\work" with "C:\work\a.txt" gives "a.txt".
						normalized = normalized.Substring(
							Environment.CurrentDirectory.Length + (Environment.CurrentDirectory.EndsWith("\\") ? 0 : 1));
					}
					else
					{
						// Otherwise the native call builds a relative path such as "..\x"; the
						// buffer holds MAX_PATH characters.
						StringBuilder builder = new StringBuilder(IO.MAX_PATH);
						IO.PathRelativePathTo(
							builder,
							Environment.CurrentDirectory,
							IO.FILE_ATTRIBUTE_DIRECTORY,
							normalized,
							IO.FILE_ATTRIBUTE_DIRECTORY);
						normalized = builder.ToString();
					}
				}
				
			}
			catch (Exception ex)
			{
				e = ex;
			}
			finally
			{
				// Runs even after an exception so the process-wide current directory never stays
				// changed.
				RestoreCurrentDirectory(savedCurrentDirectory);
			}
			return e == null;
		}

		/// <summary>
		/// Determine if <paramref name="fileName"/> is a valid absolute or not file name.
		/// </summary>
		/// <param name="fileName">The file name.</param>
		/// <param name="e">An exception that returned on any occurences.</param>
		/// <returns>True if <paramref name="fileName"></paramref> is valid absolute or not file name.</returns>
		internal static bool IsWellFormedFileName(string fileName, out Exception e)
		{
			return IsWellFormedFileName(fileName, true, false, out e);
		}

		/// <summary>
		/// Determine if <paramref name="fileName"/> is a valid absolute or not file name.
		/// </summary>
		/// <param name="fileName">The file name that should be checked for validation.</param>
		/// <param name="emptyFileNameAllowed">If false and file name have no name but only extension. Pass exception FileNameIsEmptyException to e.</param>
		/// <param name="canContainDirectory">If false and file name has directory, function return false and should return FileNameContainsDirectoryException exception.</param>
		/// <param name="e">An exception that returned on any occurences.</param>
		/// <returns></returns>
		internal static bool IsWellFormedFileName(string fileName, bool emptyFileNameAllowed, bool canContainDirectory, out Exception e)
		{
			string normalized;
			if (!IsWellFormedPath(fileName, false, out normalized, out e))
			{
				return false;
			}
			// With canContainDirectory the remaining checks apply only to the name part.
			string fName = Path.GetFileName(fileName);
			if (fName != fileName)
			{
				if (canContainDirectory)
				{
					fileName = fName;
				}
				else
				{
					e = new FileNameContainsDirectoryException();
					return false;
				}
			}
			if (!emptyFileNameAllowed && String.IsNullOrEmpty(Path.GetFileNameWithoutExtension(fileName)))
			{
				e = new FileNameIsEmptyException();
				return false;
			}
			if (Decoder.IsReservedFileName(fileName))
			{
				e = new FileNameIsDeviceException();
				return false;
			}
			// After the path checks the name resolves against the current directory; a name such
			// as "." or ".." resolves to a different folder and is rejected.
			string fullPath = Path.GetFullPath(fileName);
			if (((string.IsNullOrEmpty(Path.GetExtension(fileName))) && (string.IsNullOrEmpty(Path.GetFileNameWithoutExtension(fileName)))) || Path.GetDirectoryName(fullPath) != Environment.CurrentDirectory)
			{
				e = new FileNameConsistsOfDotsException();
				return false;
			}
			return true;
		}

		internal static string GetUniqueFileName(string fileName)
		{
			// Builds "dir\name_1.ext", "dir\name_2.ext" and so on until a free name is found; the
			// original name is tried first.
			string dir = Path.GetDirectoryName(fileName) + "\\" +
				Path.GetFileNameWithoutExtension(fileName);
			string ext = Path.GetExtension(fileName);
			string result = fileName;
			int number = 1;
			while (File.Exists(result))
			{
				result = dir + "_" + number + ext;
				number++;
			}
			return result;
		}

		internal static string GetExistingFolder(string path)
		{
			// Climbs to the nearest existing ancestor; returns null or empty if none exists.
			while (!String.IsNullOrEmpty(path) && !Directory.Exists(path))
			{
				path = Path.GetDirectoryName(path);
			}
			return path;
		}

		internal static string GetUniqueProjectFolderName(string newProjectFolderName, string defaultFolder)
		{
			string projectFolder = newProjectFolderName;
			int num = 2;
			// Numbering starts at 2, so the first alternative is "Name (2)".
			while (Directory.Exists(Path.Combine(defaultFolder, projectFolder)))
			{
				projectFolder = newProjectFolderName + String.Format(" ({0})", num++);
			}
			return projectFolder;
		}

		/// <summary>
		/// Leaves savedCurrentDirectory null when nothing was changed, which tells
		/// RestoreCurrentDirectory to do nothing.
		/// </summary>
		private static void SetCurrentLocalDirectory(out string savedCurrentDirectory)
		{
			savedCurrentDirectory = null;
			try
			{
				string dir = Directory.GetCurrentDirectory();
				if (dir.IndexOf(Path.VolumeSeparatorChar) != -1)
					return;
				savedCurrentDirectory = dir;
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
				if (savedCurrentDirectory != null)
				{
					Directory.SetCurrentDirectory(savedCurrentDirectory);
				}
			}
			catch
			{
			}
		}
	}
}
