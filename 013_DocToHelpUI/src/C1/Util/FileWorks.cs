/*
 * Gathers file and folder helpers: deleting, copying, comparing and reading or writing text in the
 * system culture's ANSI code page, turning paths into relative or absolute paths and URIs, and
 * getting a file's shell icon or launching a program. Many methods catch every exception and
 * return a fallback instead: an empty string, false, null or the input unchanged. IsPathWithinPath
 * and CopyFileToProjectDir both build on GetRelativePath, and ChooseProgram runs through
 * RunProgram using the rundll32 constants.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections;
using System.Text;
using System.Diagnostics;
using C1.Util.Localization;

namespace C1.Util
{
	/// <summary>
	/// Provides methods for operations with files
	/// </summary>
	internal sealed class FileWorks
	{
		private const uint SHGFI_ICON = 0x000000100;     // get icon
		private const uint SHGFI_SMALLICON = 0x000000001; // get small icon

		private const int SW_SHOW = 5;

		/// <summary>
		/// RunProgram passes arguments to these two programs unquoted; ChooseProgramArguments gets
		/// the file name through string.Format.
		/// </summary>
		private const string RunDLLCommand = "Rundll32.exe";
		private const string MSComponent = "msohtmed.exe";
		private const string ChooseProgramArguments = "shell32.dll,OpenAs_RunDLL {0}";

		[DllImport("shell32.dll")]
		private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

		[DllImport("user32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);

		/// <summary>
		/// The field order and the fixed string sizes of 260 and 80 characters must match the
		/// native layout, because Marshal.SizeOf of this struct is passed to SHGetFileInfo as the
		/// buffer size.
		/// </summary>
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

		internal static void RemoveFile(string fileName)
		{
			try
			{
				System.IO.File.Delete(fileName);
			}
			catch {}
		}

		/// <summary>
		/// The first file that can't be deleted ends the loop silently, so the files after it stay;
		/// a missing folder does the same.
		/// </summary>
		internal static void RemoveFiles(string strDir, string fileMask)
		{
			try
			{
				string[] fileEntries = System.IO.Directory.GetFiles(strDir, fileMask);
				foreach(string fileName in fileEntries)
				{
					System.IO.File.Delete(fileName);
				}
			}
			catch {}
		}

		/// <summary>
		/// With removeFolder, the whole tree is deleted. Otherwise only this level's files go, and
		/// with removeSubFolders each subfolder is deleted whole through a recursive call with
		/// removeFolder true. Any exception ends the work silently, leaving the rest in place.
		/// </summary>
		internal static void RemoveDirectoryContent(string path, bool removeSubFolders, bool removeFolder)
		{
			try
			{
				DirectoryInfo dir = new DirectoryInfo(path);

				if (!dir.Exists)
				{
					return;
				}

				if (removeFolder)
				{
					dir.Delete(true);

					return;
				}

				// Get the files in the directory and remove them
				FileInfo[] files = dir.GetFiles();

				foreach (FileInfo file in files)
				{
					file.Delete();
				}

				// If removing subdirectories, recursively remove subdirectories of this directory
				if (removeSubFolders)
				{
					DirectoryInfo[] subdirs = dir.GetDirectories();
					foreach(DirectoryInfo subdir in subdirs)
					{
						RemoveDirectoryContent(subdir.FullName, removeSubFolders, true);
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// Only files at the top level count, so a folder holding just subfolders gives false, as
		/// does a missing or unreadable folder.
		/// </summary>
		internal static bool DirectoryHasContent(string path)
		{
			try
			{
				DirectoryInfo dir = new DirectoryInfo(path);

				if (!dir.Exists)
				{
					return false;
				}

				// Get the files in the directory to determine if it is empty
				FileInfo[] files = dir.GetFiles();

				return files.Length > 0;
			}
			catch {}

			return false;
		}
		
		/// <summary>
		/// A missing folder throws inside the try and gives false, so it counts as neither empty
		/// nor having content.
		/// </summary>
		internal static bool DirectoryIsEmpty(string path)
		{
			try
			{
				string[] files = Directory.GetFiles(path);
				string[] directories = Directory.GetDirectories(path);

				return (files == null || files.Length == 0) && (directories == null || directories.Length == 0);
			}
			catch {}

			return false;
		}

		/// <summary>
		/// A missing file or any read error gives an empty string; a byte order mark in the file
		/// can override the ANSI code page.
		/// </summary>
		internal static string ReadFile(string fileName)
		{
			int codePage = C1Localizer.SystemCulture.TextInfo.ANSICodePage;

			try
			{
				if (!System.IO.File.Exists(fileName))
				{
					return string.Empty;
				}

				Stream inStream = System.IO.File.Open(fileName, FileMode.Open, FileAccess.Read);

				if (inStream != null)
				{
					StreamReader reader = new StreamReader(inStream, Encoding.GetEncoding(codePage));

					string data = reader.ReadToEnd();
					
					inStream.Close();

					return data;
				}
				else
				{
					return "";	
				}
			}
			catch
			{
				return "";
			}
		}

		internal static void  WriteFile(string fileName, string data)
		{
			WriteFile(fileName, data, false);
		}
		
		/// <summary>
		/// Creates the parent folder if needed and truncates an existing file. Unlike ReadFile,
		/// errors propagate to the caller.
		/// </summary>
		internal static void WriteFile(string fileName, string data, bool useUnicode)
		{
			string dir = Path.GetDirectoryName(fileName);
			
			if (!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}

			Stream outStream = System.IO.File.Open(fileName, FileMode.Create, FileAccess.Write);
			Encoding encoding;

			if (useUnicode)
			{
				encoding = Encoding.UTF8;
			}
			else
			{
				int code = C1Localizer.SystemCulture.TextInfo.ANSICodePage;
			
				encoding = Encoding.GetEncoding(code);
			}
			
			StreamWriter writer = new StreamWriter(outStream, encoding);

			writer.Write(data);

			writer.Close();
		}

		/// <summary>
		/// Without overwrite, existing destination files are kept. The result of each recursive
		/// call is ignored, so false comes only from a failure at this level or a missing source.
		/// </summary>
		internal static bool CopyDirectory(string sourcePath, string destPath, bool overwrite)
		{
			try
			{
				if (!Directory.Exists(sourcePath))
				{
					return false;
				}

				if (!Directory.Exists(destPath))
				{
					Directory.CreateDirectory(destPath);
				}

				DirectoryInfo sourceDirectoryInfo = new DirectoryInfo(sourcePath);
				DirectoryInfo destDirectoryInfo   = new DirectoryInfo(destPath);

				foreach (FileInfo sourceFileInfo in sourceDirectoryInfo.GetFiles())
				{
					string destFilePath = Path.Combine(destDirectoryInfo.FullName, sourceFileInfo.Name);

					if (overwrite || !File.Exists(destFilePath))
					{
						sourceFileInfo.CopyTo(destFilePath, overwrite);
					}
				}

				foreach (DirectoryInfo sourceDirectory in sourceDirectoryInfo.GetDirectories())
				{
					CopyDirectory(sourceDirectory.FullName, Path.Combine(destDirectoryInfo.FullName, sourceDirectory.Name), overwrite);
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns true also when there is nothing to delete (null, empty or missing path); false
		/// only when Directory.Delete throws, e.g. a non-empty folder with recursive false.
		/// </summary>
		internal static bool DeleteExistingDirectory(string path, bool recursive)
		{
			try
			{
				if (path != null && path != string.Empty && Directory.Exists(path))
				{
					Directory.Delete(path, recursive);
				}

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Looks in the current directory, then the system directory, then each PATH entry in
		/// order, and returns the first full path that exists, or an empty string if none does.
		/// </summary>
		internal static string SearchFile(string fileName)
		{
			ArrayList paths = new ArrayList();
			
			paths.Add(Environment.CurrentDirectory);
			paths.Add(Environment.SystemDirectory);
			string pathStr = Environment.GetEnvironmentVariable("PATH");
			foreach (string dir in pathStr.Split(Path.PathSeparator)) 
			{
				paths.Add(dir);
			}

			foreach(string dir in paths) 
			{
				try 
				{
					bool dirInQuotes = dir.StartsWith("\"") && dir.EndsWith("\"");
					// create the full path
					string testFile = Path.Combine(dirInQuotes ? dir.Substring(1, dir.Length-2) : dir, fileName);

					// see if it exists
					FileInfo finfo = new FileInfo(testFile);

					if (finfo.Exists) 
					{
						return testFile; // found it!
					}
				}
				catch 
				{
					// ignore any paths with invalid formats
				}
			}

			return "";
		}

		/// <summary>
		/// The cut keeps one extra character, which the Trim then removes. For "\"C:\\A B\\x.exe\"
		/// /q" the cut is at the closing quote, giving C:\A B\x.exe; for "notepad.exe a.txt" it is
		/// at index 11, giving notepad.exe. Without a space, the whole string is trimmed.
		/// </summary>
		internal static string PathRemoveArgs(string path)
		{
			string pszPathTemp = path;
			int ncCut = pszPathTemp.Substring(0, 1) == "\"" ? pszPathTemp.IndexOf("\"", 1) : pszPathTemp.IndexOf(" ", 1);

			if (ncCut >= 0)
			{
				pszPathTemp = pszPathTemp.Substring(0, ncCut+1);
			}
			
			return pszPathTemp.Trim(new char[] {'\"', ' '});
		}

		/// <summary>
		/// Returns null when the version information can't be read.
		/// </summary>
		internal static string GetFileDescription(string fileName)
		{
			try
			{
				FileVersionInfo vInfo = FileVersionInfo.GetVersionInfo(fileName);

				return vInfo.FileDescription;
			}
			catch {}

			return null;
		}

		/// <summary>
		/// The http scheme only lets UriBuilder accept the value; only its Path is returned.
		/// </summary>
		internal static string MakeRelativeURI(string fileName, string destPath)
		{
			if (fileName == null || fileName.Length == 0)
			{
				return "";
			}

			return (new UriBuilder("http")
				{
					Path = System.IO.Path.Combine(destPath, fileName)
				}).Path;
		}
		
		/// <summary>
		/// The separator is appended so MakeRelativeUri treats relativeTo as a folder. For example,
		/// C:\Proj\img\a.png relative to C:\Proj becomes img/a.png, then img\a.png after unescaping
		/// and swapping slashes. A non-file URI gives an empty string; a relative path makes new
		/// Uri throw, so it is returned unchanged.
		/// </summary>
		internal static string GetRelativePath(string path, string relativeTo)
		{
			try
			{
				if (relativeTo == null || relativeTo.Length == 0 || path.Length == 0)
				{
					return path;
				}
				
				Uri absPath = new Uri(path);

				if (!absPath.IsFile)
				{
					return string.Empty;
				}

				string dir = (relativeTo[relativeTo.Length - 1] == Path.DirectorySeparatorChar)
					? relativeTo
					: relativeTo + Path.DirectorySeparatorChar;
				
				Uri relativeToURI = new Uri(dir);

				string relPath = Uri.UnescapeDataString(
					relativeToURI.MakeRelativeUri(absPath).ToString());
				
				relPath = relPath.Replace('/', Path.DirectorySeparatorChar);
				
				return relPath;
			}
			catch
			{
				return path;
			}
		}

		internal static bool IsRelativePath(string fileName)
		{
			try
			{
				if (Path.IsPathRooted(fileName))
				{
					return false;
				}

				Uri url;
				
				try
				{
					url = new Uri(fileName, UriKind.RelativeOrAbsolute);
					
					return !url.IsAbsoluteUri;
				}
				catch
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// No exceptions are caught: both arguments must be absolute URIs. The result is unescaped
		/// and uses forward slashes.
		/// </summary>
		internal static string GetUriFromPath(string path, string fileName)
		{
			Uri u1 = new Uri(path);
			Uri u2 = new Uri(fileName);
			Uri rel = u1.MakeRelativeUri(u2);
			
			return Uri.UnescapeDataString(
				new Uri(rel.ToString(), UriKind.RelativeOrAbsolute).ToString());
		}

		/// <summary>
		/// An absolute value gives its own local path; a relative one is resolved against path, so
		/// without a trailing separator on path its last segment is replaced. Returns null on
		/// failure.
		/// </summary>
		internal static string GetPathFromUri(string path, string value)
		{
			try
			{
				Uri uri = new Uri(value, UriKind.RelativeOrAbsolute);
				
				if (uri.IsAbsoluteUri)
				{
					return uri.LocalPath;
				}
				
				Uri baseUri = new Uri(path);
				Uri newUri = new Uri(baseUri, value);

				return newUri.LocalPath;
			}
			catch {}

			return null;
		}

		/// <summary>
		/// For example, C:\Proj\img within C:\Proj gives "img", so true; C:\Other gives "..\Other",
		/// so false.
		/// </summary>
		internal static bool IsPathWithinPath(string innerPath, string outerPath)
		{
			string relative = FileWorks.GetRelativePath(innerPath, outerPath);

			return FileWorks.IsRelativePath(relative) && !relative.StartsWith("..");
		}

		internal static string CopyFileToProjectDir(string dstProject, string srcProject, string srcFile)
		{
			bool success;

			return CopyFileToProjectDir(dstProject, srcProject, srcFile, out success);
		}

		/// <summary>
		/// A file inside srcProject is copied to the same relative place under dstProject, creating
		/// folders as needed, and its new relative path is returned; success turns false only if
		/// the copy throws. A file outside is not copied, and its path relative to dstProject is
		/// returned. A null or empty name, or a missing file inside the project, comes back
		/// unchanged.
		/// </summary>
		internal static string CopyFileToProjectDir(string dstProject, string srcProject, string srcFile, out bool success)
		{
			success = true;
			
			if (!string.IsNullOrEmpty(srcFile))
			{
				string defLoc = Path.Combine(srcProject, srcFile);
						
				// Included resource file (inside the project directory)
				if (C1.Util.IO.IO.IsInsideDirectory(srcProject, Path.GetDirectoryName(defLoc)))
				{
					string relPath = FileWorks.GetRelativePath(srcFile, srcProject);
					
					// Copy from existing source to project 
					if (File.Exists(defLoc))
					{
						string newLoc = Path.Combine(dstProject, relPath);

						try
						{
							if (defLoc != newLoc)
							{
								Directory.CreateDirectory(Path.GetDirectoryName(newLoc));
								File.Copy(defLoc, newLoc, true);
							}
						}
						catch
						{
							success = false;
						}

						return FileWorks.GetRelativePath(newLoc, dstProject);
					}
				} 
				else 
				{ 
					// External resource: no copying
					return FileWorks.GetRelativePath(defLoc, dstProject);
				}
			}

			return srcFile;
		}

		internal static void CreateDirectory(string path)
		{
			try
			{
				Directory.CreateDirectory(path);
			}
			catch
			{
			}
		}

		/// <summary>
		/// The bitmap is a copy, so the native icon handle can be destroyed before returning it;
		/// any failure gives null.
		/// </summary>
		internal static Image GetApplicationIcon(string appPath)
		{
			SHFILEINFO info = new SHFILEINFO();
					
			try
			{
				SHGetFileInfo(appPath, 0, ref info, (uint)Marshal.SizeOf(info), SHGFI_ICON | SHGFI_SMALLICON);
				
				Icon icon = Icon.FromHandle(info.hIcon);
				Bitmap bitmap = icon.ToBitmap();
				
				DestroyIcon(icon.Handle);

				return bitmap;
			}
			catch
			{
				return null;
			}
		}

		internal static void ChooseProgram(string fileName)
		{
			RunProgram(RunDLLCommand, string.Format(ChooseProgramArguments, fileName));
		}

		/// <summary>
		/// The name comparison ignores case. Other programs get the document quoted as one
		/// argument. Dispose only frees the Process object; the started program keeps running.
		/// </summary>
		internal static void RunProgram(string appName, string docName)
		{
			Process process = new Process();
            
			process.StartInfo.UseShellExecute = true;
			process.StartInfo.FileName = appName;

			if (string.Compare(appName, RunDLLCommand, true) == 0 ||
				string.Compare(appName, MSComponent, true) == 0)
			{
				process.StartInfo.Arguments = docName;
			}
			else
			{
				process.StartInfo.Arguments = "\"" + docName + "\"";
			}

			process.Start();
			
			process.Dispose();
		}

		/// <summary>
		/// Sizes are compared first. The loop ends at the first differing byte or at the end, and
		/// the files are equal only if both reach -1 together.
		/// </summary>
		internal static bool CompareFiles(string fileName1, string fileName2)
		{
			try
			{
				if (!File.Exists(fileName1) || !File.Exists(fileName2))
				{
					return false;
				}

				FileInfo fileInfo1 = new FileInfo(fileName1);
				FileInfo fileInfo2 = new FileInfo(fileName2);
				
				if (fileInfo1.Length != fileInfo2.Length)
				{
					return false;
				}

				FileStream file1 = new FileStream(fileName1, FileMode.Open, FileAccess.Read, FileShare.Read);
				FileStream file2 = new FileStream(fileName2, FileMode.Open, FileAccess.Read, FileShare.Read);
				
				int i1 = file1.ReadByte();
				int i2 = file2.ReadByte();
				
				while ((i1 == i2) && (i1 != -1) && (i2 != -1))
				{
					i1 = file1.ReadByte();
					i2 = file2.ReadByte();
				}

				file1.Close();
				file2.Close();

				return (i1 == i2);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// If Path.GetFullPath throws, the input is returned unchanged.
		/// </summary>
		internal static string GetFullPath(string path)
		{
			try
			{
				path = Path.GetFullPath(path);
			}
			catch {}

			return path;
		}
	}
}
