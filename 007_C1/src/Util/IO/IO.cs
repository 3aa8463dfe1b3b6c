/*
 * Path, file-name and file-size helpers built on System.IO, System.Uri and the Windows shell,
 * falling back to managed code when those native libraries are missing. The validation path works
 * as a chain: IsWellFormedFileName calls IsWellFormedPath, which brackets its work between
 * SetCurrentLocalDirectory and RestoreCurrentDirectory, and the outcome is reported through a bool
 * plus an out exception, one of the ArgumentException subclasses declared here. Most other helpers
 * turn I/O or parsing errors into a fallback value such as false, null or the input path.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;

namespace C1.Util.IO
{
	internal class FileNameConsistsOfDotsException : ArgumentException
	{
		public FileNameConsistsOfDotsException()
		{
		}
	}

	internal class FileNameIsDeviceException : ArgumentException
	{
		public FileNameIsDeviceException()
		{
		}
	}

	internal class FileNameIsEmptyException : ArgumentException
	{
		public FileNameIsEmptyException()
		{
		}
	}

	internal class IO
	{
		[StructLayout ( LayoutKind.Sequential, CharSet = CharSet.Auto )]
		private struct SHFILEINFO
		{
			public IntPtr hIcon;
			public IntPtr iIcon;
			public uint dwAttributes;
			[MarshalAs ( UnmanagedType.ByValTStr, SizeConst = 260 )]
			public string szDisplayName;
			[MarshalAs ( UnmanagedType.ByValTStr, SizeConst = 80 )]
			public string szTypeName;
		};

		private const uint SHGFI_ICON = 0x000000100;     // get icon
		private const uint SHGFI_LARGEICON = 0x000000000;     // get large icon
		private const uint SHGFI_SMALLICON = 0x000000001;     // get small icon

		internal const int FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
		internal const int FILE_ATTRIBUTE_NORMAL = 0x00000080;
		internal const int MAX_PATH = 260;

		[DllImport ( "shell32.dll" )]
		private static extern IntPtr SHGetFileInfo ( string pszPath, uint dwFileAttributes,
			ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags );

		[DllImport ( "shlwapi.dll", CharSet = CharSet.Auto )]
		internal static extern bool PathRelativePathTo (
				 StringBuilder pszPath, // Handle to stringbuilder for return path
				 string pszFrom,        // Path we are going from
				 int dwAttrFrom,        // File attributes for pszFrom (should be directory)
				 string pszTo,          // Path that we are going to
				 int dwAttrTo           // Attributes Attributes for pszTo
				 );

		[DllImport ( "shlwapi.dll", CharSet = CharSet.Auto )]
		private static extern long StrFormatByteSize (
					long fileSize,
					[MarshalAs ( UnmanagedType.LPTStr )]
					StringBuilder buffer,
					int bufferSize );

		/// <summary>
		/// Defaults checkExists to true, so every directory on the walk must exist.
		/// </summary>
		internal static bool IsInsideDirectory ( string parentDir, string childDir )
		{
			return IsInsideDirectory ( parentDir, childDir, true );
		}

		/// <summary>
		/// Walks up from childDir one parent at a time and compares full names case-insensitively,
		/// so a child equal to the parent counts as inside. Any exception ends in false.
		/// </summary>
		internal static bool IsInsideDirectory ( string parentDir, string childDir, bool checkExists )
		{
			try
			{
				System.IO.DirectoryInfo diParent = new System.IO.DirectoryInfo ( parentDir );
				if ( checkExists && !diParent.Exists )
					return false;
				for ( System.IO.DirectoryInfo di = new System.IO.DirectoryInfo ( childDir ); di != null; di = di.Parent )
				{
					if ( checkExists && !di.Exists )
						return false;
					if ( string.Compare ( di.FullName, diParent.FullName, true ) == 0 )
						return true;
				}
			}
			catch
			{
			}
			return false;
		}

		internal static string GetLocalPath ( string path )
		{
			Uri uri;
			// Returns null when the string is not a valid absolute or relative URI.
			if ( !Uri.TryCreate ( path, UriKind.RelativeOrAbsolute, out uri ) )
				return null;
			if ( uri.IsAbsoluteUri )
				path = uri.LocalPath;
			else
				path = uri.OriginalString.Replace ( '/', Path.DirectorySeparatorChar );
			// For "docs/a%20b.htm" the relative branch gives "docs\a b.htm" on Windows.
			return Uri.UnescapeDataString ( path );
		}

		/// <summary>
		/// Returns the path unchanged when either input is empty or anything throws, and
		/// string.Empty for a non-file URI. For path "C:\proj\img\a.png" and relativeTo "C:\proj"
		/// the result is "img\a.png".
		/// </summary>
		internal static string GetRelativePath ( string path, string relativeTo )
		{
			try
			{
				if ( relativeTo == null || relativeTo.Length == 0 || path.Length == 0 )
					return path;

				Uri uri = new Uri ( path );

				// can't make a relative url if the urls of different kinds
				if ( !uri.IsFile )
					return string.Empty;

				// The trailing separator makes Uri treat relativeTo as a directory; without it
				// MakeRelativeUri would resolve against its parent and add the last segment to the
				// result.
				string dir = relativeTo[relativeTo.Length - 1] == Path.DirectorySeparatorChar ? relativeTo : ( relativeTo + Path.DirectorySeparatorChar );
				Uri dirParent = new Uri ( dir );

				string retVal = Uri.UnescapeDataString ( dirParent.MakeRelativeUri ( uri ).ToString () );

				retVal = retVal.Replace ( '/', Path.DirectorySeparatorChar );
				return retVal;
			}
			catch
			{
				return path;
			}
		}

		/// <summary>
		/// Same as GetRelativePath except that OriginalString is used without unescaping, so any
		/// escape sequences the relative URI carries stay in the result.
		/// </summary>
		internal static string GetRelativePath2 ( string path, string relativeTo )
		{
			try
			{
				if ( relativeTo == null || relativeTo.Length == 0 || path.Length == 0 )
					return path;

				Uri uri = new Uri ( path );

				// can't make a relative url if the urls of different kinds
				if ( !uri.IsFile )
					return string.Empty;

				string dir = relativeTo[relativeTo.Length - 1] == Path.DirectorySeparatorChar ? relativeTo : ( relativeTo + Path.DirectorySeparatorChar );
				Uri dirParent = new Uri ( dir );

				Uri relativeUri = dirParent.MakeRelativeUri ( uri );
				string retVal = relativeUri.OriginalString;

				retVal = retVal.Replace ( '/', Path.DirectorySeparatorChar );
				return retVal;
			}
			catch
			{
				return path;
			}
		}

		internal static string GetFullPath ( string baseFolder, string relPath )
		{
			// Empty or rooted paths come back as given; otherwise "C:\p" with "..\x" gives "C:\x".
			if ( relPath == null || relPath.Length == 0 || Path.IsPathRooted ( relPath ) )
				return relPath;
			return Path.GetFullPath ( Path.Combine ( baseFolder, relPath ) );
		}

		/// <summary>
		/// "C:\a\b.txt" with ".htm" or "htm" gives "C:\a\b.htm". A null or empty extension drops
		/// it, giving "C:\a\b".
		/// </summary>
		internal static string ModifyFileExtension ( string file, string newExtension )
		{
			string dir = Path.GetDirectoryName ( file );
			dir = Path.Combine ( dir, Path.GetFileNameWithoutExtension ( file ) );
			if ( !string.IsNullOrEmpty ( newExtension ) )
			{
				// A leading dot is stripped so it is not doubled when one is added below.
				if ( newExtension[0] == '.' )
					newExtension = newExtension.Substring ( 1 );
				dir = dir + '.' + newExtension;
			}
			return dir;
		}

		internal static string GetFileSizeAsString ( string filename )
		{
			FileInfo fi = new FileInfo ( filename );
			return GetFileSizeAsString ( fi.Length );
		}

		/// <summary>
		/// On the managed fallback, 1536 gives "1.50 KB". 5,000,000 gives about 4883 KB, which is
		/// at least 1000, so it is divided again to "4.77 MB". The unit never goes past GB.
		/// </summary>
		internal static string GetFileSizeAsString ( long size )
		{
			StringBuilder sb = new StringBuilder ( 255 );
			try
			{
				StrFormatByteSize ( size, sb, 255 );
			}
			catch ( DllNotFoundException )
			{
				// No shlwapi (Mono on Linux): its format, bytes or three figures of KB, MB, GB.
				if ( size < 1024 )
					return size + " bytes";
				double value = size / 1024.0;
				int unit = 0;
				for ( ; value >= 1000 && unit < 2; unit++ )
					value /= 1024;
				return value.ToString ( value < 10 ? "0.00" : value < 100 ? "0.0" : "0" ) + new string[] { " KB", " MB", " GB" }[unit];
			}
			return sb.ToString ();
		}

		/// <summary>
		/// This is a prefix test on lower-cased full paths that ends at a separator, so "C:\a\b"
		/// counts as inside "C:\a" but "C:\ab" does not.
		/// </summary>
		internal static bool IsFolderInside ( string folderPath, string path )
		{
			folderPath = Path.GetFullPath ( folderPath );
			path = Path.GetFullPath ( path );
			folderPath = folderPath.ToLower ().TrimEnd ( Path.DirectorySeparatorChar ) + Path.DirectorySeparatorChar;
			path = path.ToLower ();
			// Appending a separator lets a path equal to the folder itself count as inside.
			return ( path + Path.DirectorySeparatorChar ).StartsWith ( folderPath );
		}

		internal static bool DirectoryHasContent ( string path )
		{
			bool retVal = false;
			try
			{
				DirectoryInfo di = new DirectoryInfo ( path );
				// A missing directory or an access error both give false.
				retVal = di.Exists && di.GetFileSystemInfos ().Length > 0;
			}
			catch
			{
			}

			return retVal;
		}

		[DllImport ( "user32.dll", CharSet = CharSet.Auto )]
		private static extern bool DestroyIcon ( IntPtr hIcon );

		/// <summary>
		/// Asks the shell for the small icon and copies it into a managed Bitmap, returning null on
		/// any failure except the fallback case below.
		/// </summary>
		internal static Image GetFileImage ( string path )
		{
			try
			{
				SHFILEINFO shfi = new SHFILEINFO ();

				SHGetFileInfo ( path, 0, ref shfi, ( uint )Marshal.SizeOf ( shfi ),
					SHGFI_ICON | SHGFI_SMALLICON );

				Icon ico = Icon.FromHandle ( shfi.hIcon );

				Bitmap retVal = ico.ToBitmap ();

				// The icon handle from SHGetFileInfo is native and is released once the bitmap
				// copy exists.
				DestroyIcon ( ico.Handle );

				return retVal;
			}
			catch ( DllNotFoundException ) when ( File.Exists ( path ) )
			{
				// no shell32 (Mono on Linux): the icon the system associates with the file, small
				return new Bitmap ( Icon.ExtractAssociatedIcon ( path ).ToBitmap (), 16, 16 );
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Returns true when no exception was recorded; normalized holds GetFullPath's result, cut
		/// back to relative form when the input had no volume separator. With current directory
		/// "C:\work", "docs\a.txt" normalizes to "C:\work\docs\a.txt" and comes back as
		/// "docs\a.txt".
		/// </summary>
		internal static bool IsWellFormedPath ( string path, bool absoluteOnly, out string normalized, out Exception e )
		{
			e = null;
			normalized = string.Empty;
			string savedCurrentDirectory = null;
			try
			{
				// Ignore exceptions while setting and restoring current directory
				SetCurrentLocalDirectory ( out savedCurrentDirectory );
				normalized = Path.GetFullPath ( path );
				// we use 'IndexOf' instead of 'StartsWith' to eliminate difference
				// in case sensitivity on different platforms
				if ( path.IndexOf ( Path.VolumeSeparatorChar ) == -1 && normalized.IndexOf ( Path.VolumeSeparatorChar ) != -1 )
				{
					// file name supposed to be relative path
					if ( absoluteOnly )
					{
						normalized = string.Empty;
						e = new PathIsNotAbsoluteException ();
					}
					else if ( Path.IsPathRooted ( path ) )
					{
						// A rooted path without a drive, such as "\x", gets "C:" added by
						// GetFullPath; dropping the first two characters restores "\x".
						normalized = normalized.Substring ( 2 );
					}
					else if ( Environment.CurrentDirectory.Length < normalized.Length
						&& normalized.StartsWith ( Environment.CurrentDirectory, StringComparison.OrdinalIgnoreCase )
						&& ( Environment.CurrentDirectory.EndsWith ( "\\" ) || normalized[Environment.CurrentDirectory.Length] == Path.DirectorySeparatorChar ) )
					{
						// One extra character is skipped to remove the separator after the current
						// directory, unless that directory already ends with one, as a drive root
						// does.
						normalized = normalized.Substring ( Environment.CurrentDirectory.Length + ( Environment
							.CurrentDirectory.EndsWith ( "\\" )
							? 0
							: 1 ) );
					}
					else
					{
						// Here the normalized path is not below the current directory, for
						// instance after "..". The shell API is used to build the relative form.
						StringBuilder sb = new StringBuilder ( MAX_PATH );
						PathRelativePathTo ( sb, Environment.CurrentDirectory, FILE_ATTRIBUTE_DIRECTORY,
							normalized, FILE_ATTRIBUTE_DIRECTORY );
						normalized = sb.ToString ();
					}
				}
			}
			catch ( Exception ex ) // invalid characters in the file name
			{
				e = ex;
			}
			finally
			{
				// Runs even after an exception so the process-wide current directory is always put
				// back.
				RestoreCurrentDirectory ( savedCurrentDirectory );
			}
			return e == null;
		}

		internal static bool IsWellFormedFileName ( string fileName, out Exception e )
		{
			return IsWellFormedFileName ( fileName, true, false, out e );
		}

		/// <summary>
		/// Checks run in order, and the first failure sets e and returns false: syntax via
		/// IsWellFormedPath, directory parts, empty name, reserved device name, and dots-only or
		/// escaping names.
		/// </summary>
		internal static bool IsWellFormedFileName ( string fileName, bool emptyFileNameAllowed, bool canContainDirectory, out Exception e )
		{
			string normalized;
			if ( !IsWellFormedPath ( fileName, false, out normalized, out e ) )
				return false;
			string fileOrDirName = Path.GetFileName ( fileName );
			if ( fileOrDirName != fileName )
			{
				// With canContainDirectory, only the final name part goes through the remaining
				// checks.
				if ( canContainDirectory )
					fileName = fileOrDirName;
				else
				{
					e = new FileNameContainsDirectoryException ();
					return false;
				}
			}
			if ( !emptyFileNameAllowed && string.IsNullOrEmpty ( Path.GetFileNameWithoutExtension ( fileName ) ) )
			{
				e = new FileNameIsEmptyException ();
				return false;
			}
			if ( Decoder.IsReservedFileName ( fileName ) )
			{
				e = new FileNameIsDeviceException ();
				return false;
			}
			string fullPath = Path.GetFullPath ( fileName );
			// Rejects names such as "." or "..", which have neither name nor extension, and any
			// name whose full path does not land directly in the current directory.
			if ( ( String.IsNullOrEmpty ( Path.GetExtension ( fileName ) ) && String.IsNullOrEmpty ( Path.GetFileNameWithoutExtension ( fileName ) ) ) ||
				( Path.GetDirectoryName ( fullPath ) != Environment.CurrentDirectory ) )
			{
				e = new FileNameConsistsOfDotsException ();
				return false;
			}
			return true;
		}

		/// <summary>
		/// If "C:\a\r.txt" exists, tries "C:\a\r_1.txt", then "_2" and so on until a name is free.
		/// Another process can still create the file before the caller uses it.
		/// </summary>
		internal static string GetUniqueFileName ( string fileName )
		{
			string withoutExt = Path.GetDirectoryName ( fileName ) + "\\" + Path.GetFileNameWithoutExtension ( fileName );
			string ext = Path.GetExtension ( fileName );
			string uniqueFileName = fileName;
			int counter = 1;
			while ( File.Exists ( uniqueFileName ) )
			{
				uniqueFileName = withoutExt + "_" + counter.ToString () + ext;
				++counter;
			}
			return uniqueFileName;
		}

		internal static string GetExistingFolder ( string path )
		{
			// For "C:\a\b\c" where only "C:\a" exists, the result is "C:\a"; null or empty means
			// no ancestor exists.
			while ( !string.IsNullOrEmpty ( path ) && !Directory.Exists ( path ) )
			{
				path = Path.GetDirectoryName ( path );
			}
			return path;
		}

		/// <summary>
		/// Returns only the folder name, not the combined path: "Project", then "Project (2)",
		/// "Project (3)" and so on.
		/// </summary>
		internal static string GetUniqueProjectFolderName ( string newProjectFolderName, string defaultFolder )
		{
			string projectFolderName = newProjectFolderName;
			int counter = 2;
			while ( Directory.Exists ( Path.Combine ( defaultFolder, projectFolderName ) ) )
			{
				projectFolderName = newProjectFolderName + string.Format ( " ({0})", counter++ );
			}
			return projectFolderName;
		}

		/// <summary>
		/// Leaves savedCurrentDirectory null, so nothing is restored later, when the current
		/// directory already has a volume separator. Otherwise it switches to the system directory,
		/// so that GetFullPath in IsWellFormedPath resolves against a path with a drive.
		/// </summary>
		private static void SetCurrentLocalDirectory ( out string savedCurrentDirectory )
		{
			savedCurrentDirectory = null;
			try
			{
				string currentDirectory = Directory.GetCurrentDirectory ();
				if ( currentDirectory.IndexOf ( Path.VolumeSeparatorChar ) != -1 )
					return;
				savedCurrentDirectory = currentDirectory;
				Directory.SetCurrentDirectory ( Environment.SystemDirectory );
			}
			catch
			{
			}
		}

		private static void RestoreCurrentDirectory ( string savedCurrentDirectory )
		{
			try
			{
				if ( savedCurrentDirectory != null )
				{
					Directory.SetCurrentDirectory ( savedCurrentDirectory );
				}
			}
			catch
			{
			}
		}
	}
}
