using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Collections;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using C1.Util.IO;
using C1.Util.Localization;

namespace C1.Util
{
	/// <summary>
	/// Summary description for FileWorks.
	/// </summary>
	internal sealed class FileWorks
	{
		/// <summary>
		/// These flags are OR-ed in GetApplicationIcon. SHGFI_ICON fills hIcon with a handle the
		/// caller must destroy, and SHGFI_SMALLICON picks the small size.
		/// </summary>
		private const uint SHGFI_ICON = 0x000000100;     // get icon
		private const uint SHGFI_SMALLICON = 0x000000001;     // get small icon

		// Structure for API call
		private struct SHFILEINFO 
		{
			/// <summary>
			/// Field order and the fixed string lengths must match the native structure, because
			/// its managed size is passed as cbSizeFileInfo.
			/// </summary>
			public IntPtr hIcon;
			public IntPtr iIcon;
			public uint dwAttributes;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
			public string szDisplayName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)] 
			public string szTypeName;
		}; 

		// DllImport to get Icon
		[DllImport("shell32.dll")]
		static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);
		/// <summary>
		/// Needed to free the icon handle that SHGetFileInfo hands over to the caller.
		/// </summary>
		[DllImport("user32.dll")]
		static extern bool DestroyIcon(IntPtr hIcon);

		private const int SW_SHOW = 5;
		/// <summary>
		/// For these two programs RunProgram passes the arguments as given, without adding quotes.
		/// </summary>
		private const string RunDLLCommand = "Rundll32.exe";
		private const string MSComponent = "msohtmed.exe";
		/// <summary>
		/// {0} receives the file name without quotes.
		/// </summary>
		private const string ChooseProgramArguments = "shell32.dll,OpenAs_RunDLL {0}";
	
		#region Local Files Work Routines
		/// <summary>
		/// Every failure is ignored, so the caller cannot tell whether the file is actually gone.
		/// </summary>
		internal static void RemoveFile(string fileName)
		{
			try
			{
				File.Delete(fileName);
			}
			catch
			{
			}
		}

		/// <summary>
		/// The first failed delete ends the loop, and any files after it remain.
		/// </summary>
		internal static void RemoveFiles(string strDir, string fileMask)
		{
			try
			{
				string[] fileNames = Directory.GetFiles(strDir, fileMask);
				foreach (string fileName in fileNames)
					File.Delete(fileName);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Only files directly inside count, so a folder holding only subfolders gives false. Any
		/// error also gives false.
		/// </summary>
		internal static bool DirectoryHasContent(string path) {
			try {
				DirectoryInfo di = new DirectoryInfo(path);
				if (!di.Exists) {
					return false;
				}
				return di.GetFiles().Length > 0;
			} catch {}
			return false;
		}

		/// <summary>
		/// removeFolder takes precedence and deletes the whole tree. Subfolders are always removed
		/// whole, since the recursion passes true. An error stops the work partway and is not
		/// reported.
		/// </summary>
		internal static void RemoveDirectoryContent(string path, bool removeSubFolders, bool removeFolder) {
			try {
				DirectoryInfo di = new DirectoryInfo(path);
				if (!di.Exists) {
					return;
				}
				if (removeFolder) {
					di.Delete(true);
					return;
				}
				FileInfo[] fi = di.GetFiles();
				for (int i = 0; i < fi.Length; i++) {
					fi[i].Delete();
				}
				if (removeSubFolders) {
					DirectoryInfo[] sdi = di.GetDirectories();
					for (int i = 0; i < sdi.Length; i++) {
						RemoveDirectoryContent(sdi[i].FullName, removeSubFolders, true);
					}
				}
			} catch {
				return;
			}
		}

		/// <summary>
		/// Unlike DirectoryHasContent, subfolders count here. A missing or unreadable folder
		/// reports false, meaning not empty.
		/// </summary>
		internal static bool DirectoryIsEmpty(string path) {		
			try {
				string[] files = Directory.GetFiles(path);
				string[] dirs  = Directory.GetDirectories(path);
				return ((files == null || files.Length == 0) && (dirs == null || dirs.Length == 0));
			} catch {}
			return false;
		}
		/// <summary>
		/// Reads file
		/// </summary>
		/// <param name="fileName">File to read</param>
		/// <returns>file content</returns>
		internal static string ReadFile(string fileName)
		{
			// Text is decoded with the ANSI code page of the localizer's system culture. A
			// byte-order mark in the file still takes precedence in StreamReader.
			int codePage = C1Localizer.SystemCulture.TextInfo.ANSICodePage;
			try
			{
				// A missing file and any read error both give an empty string, the same result as
				// an empty file.
				if (!File.Exists(fileName)) return String.Empty;
				Stream fStream = File.Open(fileName, FileMode.Open, FileAccess.Read);
				if (fStream != null)
				{
					StreamReader srdr = new StreamReader(fStream, Encoding.GetEncoding(codePage));
					string s = srdr.ReadToEnd();
					fStream.Close();
					return s;
				}
				return "";
			} 
			catch
			{
				return "";
			}
		}

		internal static void WriteFile(string fileName, string data)
		{
			WriteFile(fileName, data, false);
		}
		/// <summary>
		/// Writes file
		/// </summary>
		/// <param name="fileName">File to write</param>
		/// <param name="data">file content</param>
		internal static void WriteFile(string fileName, string data, bool useUnicode)
		{
			// The parent folder is created first because File.Open cannot create missing folders.
			string dirPath = Path.GetDirectoryName(fileName);
			if (!Directory.Exists(dirPath)) 
				Directory.CreateDirectory(dirPath);

			// FileMode.Create truncates an existing file. Unlike ReadFile, errors here reach the
			// caller.
			Stream fStream = File.Open(fileName, FileMode.Create, FileAccess.Write);

			Encoding codePage;
			// Encoding.UTF8 makes StreamWriter write a byte-order mark. The ANSI branch matches
			// what ReadFile expects.
			if (useUnicode)
				codePage = Encoding.UTF8;
			else
				codePage = Encoding.GetEncoding(C1Localizer.SystemCulture.TextInfo.ANSICodePage);

			StreamWriter swrt = new StreamWriter(fStream, codePage);
			swrt.Write(data);
			// Closing the writer flushes it and also closes fStream.
			swrt.Close();
		}

		/// <summary>
		/// Recursively copies contents of the specified directory to the another directory.
		/// </summary>
		/// <param name="sourcePath">Path to directory to copy.</param>
		/// <param name="destPath">Path to destination directory.</param>
		/// <param name="overwrite">Specifies whether to overwrite destination files</param>
		internal static bool CopyDirectory(string sourcePath, string destPath, 
			bool overwrite)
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

				DirectoryInfo sourceDirInfo = new DirectoryInfo(sourcePath);
				DirectoryInfo destDirInfo = new DirectoryInfo(destPath);

				// copy all files
				foreach (FileInfo sourceFileInfo in sourceDirInfo.GetFiles())
				{
					string destFilePath = Path.Combine(destDirInfo.FullName, sourceFileInfo.Name);
					// With overwrite false, existing target files are skipped rather than causing
					// a failure.
					if (overwrite || !File.Exists(destFilePath))
					{
						sourceFileInfo.CopyTo(destFilePath, overwrite);
					}
				}

				//copy all subdirectories
				foreach (DirectoryInfo subdirInfo in sourceDirInfo.GetDirectories())
				{
					CopyDirectory(subdirInfo.FullName, Path.Combine(destDirInfo.FullName, subdirInfo.Name), overwrite);
				}
				return true;
			}
			catch
			{
				// Any error returns false, and files already copied stay in place.
				return false;
			}
		}

		/// <summary>
		/// Deletes existing directory with or without all subdirs and its contents.
		/// </summary>
		/// <param name="path">Path to directory to be deleted.</param>
		/// <returns>true if success, false - otherwise</returns>
		internal static bool DeleteExistingDirectory(string path, bool recursive) 
		{
			// A null or empty path, and a folder that does not exist, both count as success. A
			// non-empty folder with recursive false throws, which gives false.
			try
			{
				// make sure a valid references were passed in
				if(path != null && path != String.Empty)
				{
					// determine if the directory path exists
					if(Directory.Exists(path))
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
		/// searches file in the Envirnment paths
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns>full name with path or String.Empty if not found</returns>
		internal static string SearchFile(string fileName)
		{
			// The search order is the current folder, then the system folder, then the PATH
			// entries in order. The first match wins.
			ArrayList arPathes = new ArrayList();
			// first - current directory
			arPathes.Add(Environment.CurrentDirectory);

			// next - system directory
			arPathes.Add(Environment.SystemDirectory);

			// third - path values
			string strPath = Environment.GetEnvironmentVariable("path");
			foreach (string partPath in strPath.Split(new Char[]{';'}))
			{
				arPathes.Add(partPath);
			}

			// scan files
			foreach (string path in arPathes)
			{
				try
				{
					// PATH entries may be quoted, e.g. "C:\Tools" becomes C:\Tools. Entries with
					// invalid characters are skipped by the catch.
					bool isQuoted = path.StartsWith("\"") && path.EndsWith("\"");
					string tryOut = Path.Combine(isQuoted ? path.Substring(1, path.Length - 2) : path, fileName);
					FileInfo fi = new FileInfo(tryOut);
					if (fi.Exists)
						return tryOut;
				}
				catch {}
			}
			return "";
		}

		/// <summary>
		/// Removes params from path
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		internal static string PathRemoveArgs(string path)
		{
			string res = path;
			// Requires a non-empty path, since Substring(0, 1) throws on an empty string. A quoted
			// path is cut at its closing quote, e.g. "C:\P F\a.exe" /x gives C:\P F\a.exe. An
			// unquoted path is cut at the first space, so notepad.exe x.txt gives notepad.exe.
			int indxArgPos = res.Substring(0, 1) == "\"" ? res.IndexOf("\"", 1) : res.IndexOf(" ", 1);
			if (indxArgPos >= 0)
			{
				res = res.Substring(0, indxArgPos + 1);
			}
			return res.Trim(new Char[]{'"',' '});
		}	

		/// <summary>
		/// Extracts file description
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		internal static string GetFileDescription(string fileName)
		{
			try
			{
				FileVersionInfo fi = FileVersionInfo.GetVersionInfo(fileName);
				return fi.FileDescription;
			}
			catch
			{
				// Any failure, such as a missing file, gives null.
				return null;
			}
		}

		/// <summary>
		/// Makes full URI from different parts
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="destPath"></param>
		/// <returns></returns>
		internal static string MakeRelativeURI(string fileName, string destPath)
		{
			if (fileName == null || fileName.Length == 0)
				return "";

			// Only the Path part is returned. Assigning it makes UriBuilder turn backslashes into
			// forward slashes.
			UriBuilder uri = new UriBuilder("http");
			uri.Path = Path.Combine(destPath, fileName);
			return uri.Path;
		}

		/// <summary>
		/// Extracts relative path to file. The both pathes must be full pathes to the real files.
		/// </summary>
		/// <param name="path">full path to file</param>
		/// <param name="relativeTo">full path to origin</param>
		/// <returns>relative path from origin to file, if any errors occur returns full file path</returns>
		internal static string GetRelativePath(string path, string relativeTo) 
		{
			try
			{
				// With no origin the path comes back unchanged. A null path throws on Length, and
				// the catch then returns null.
				if (relativeTo == null || relativeTo.Length == 0 || path.Length == 0) {
					return path;
				}
				System.Uri Uri1 = new System.Uri(path);
				// A non-file URI, e.g. http, gives an empty string rather than the path.
				if (!Uri1.IsFile)
				{
					return "";
				}
                // MakeRelativeUri treats a last segment without a trailing slash as a file name.
                // Relative to C:\Proj\, the path C:\Proj\a\b.htm gives a\b.htm; without the slash
                // it would give Proj\a\b.htm.
                string strPath = relativeTo[relativeTo.Length-1] == Path.DirectorySeparatorChar ? relativeTo : relativeTo + Path.DirectorySeparatorChar;
                System.Uri Uri2 = new System.Uri(strPath);
				// Unescaping turns %20 and similar back into the real characters before slashes
				// are swapped.
				string strRes = System.Uri.UnescapeDataString(Uri2.MakeRelativeUri(Uri1).ToString());
				strRes=strRes.Replace('/', Path.DirectorySeparatorChar);
				return strRes;
			}
			catch
			{
				// On any error, including a relative path that Uri cannot parse, the input comes
				// back unchanged.
				return path;
			}
		}

		/// <summary>
		/// Verifies whether file name is relative name or not.
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		internal static bool IsRelativePath(string fileName)
		{
			try
			{
				// Rooted forms such as C:\x or \x are not relative, and text that cannot be parsed
				// also gives false.
				if (Path.IsPathRooted(fileName))
				{
					return false;
				}
				Uri uri;
				try
				{
					uri = new Uri(fileName, UriKind.RelativeOrAbsolute);
					return !uri.IsAbsoluteUri;
				}
				catch // path has invalid format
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
		/// Extracts a URI from path
		/// </summary>
		/// <param name="path"></param>
		/// <param name="fileName"></param>
		/// <returns>URI pointing to the fileName</returns>
		internal static string GetUriFromPath(string path, string fileName) 
		{
			// Both arguments must be absolute URIs. Exceptions reach the caller, and path needs a
			// trailing separator for the same reason as in GetRelativePath.
			Uri uri = new Uri(path);
			Uri uri1 = uri.MakeRelativeUri(new Uri(fileName));
			return Uri.UnescapeDataString(new Uri(uri1.ToString(), UriKind.RelativeOrAbsolute).ToString());
		}

		internal static string GetPathFromUri(string path, string value) 
		{
			try 
			{
				// An absolute value is used as it is. A relative one is resolved against path,
				// e.g. C:\Proj\theme.xml with img/a.gif gives C:\Proj\img\a.gif. Failure gives
				// null.
				Uri u         = new Uri(value, UriKind.RelativeOrAbsolute);
				if (u.IsAbsoluteUri) {
					return u.LocalPath;
				} else {
					Uri baseUri   = new Uri(path); 
					Uri absolute  = new Uri(baseUri, value);
					return absolute.LocalPath;
				}
			} catch {}
			return null;
		}

		/// <summary>
		/// Checks whether a given path is located inside of another path
		/// </summary>
		/// <param name="innerPath"></param>
		/// <param name="outerPath"></param>
		/// <returns></returns>
		internal static bool IsPathWithinPath(string innerPath, string outerPath) 
		{
			// IsSubpathOf() doesn't specify net-share pathes
			// therefore use other technique
			string s = GetRelativePath(innerPath, outerPath);
			// A path outside outerPath comes back starting with .., or as an absolute path when no
			// relative form exists. Both make the result false.
			return (IsRelativePath(s) && !s.StartsWith(".."));
		}

		/// <summary>
		/// Copies a file to a destination directory while keeping hierarchy.
		/// That means e.g. that c:\D2HProject\path\file.html will be copied 
		/// to c:\NewProject\path\file.html
		/// </summary>
		/// <param name="dstProject">Full name to destination directory</param>
		/// <param name="srcProject">Full name to source directory</param>
		/// <param name="srcFile">Full name to source file from which the relativ directory structure will be determined</param>
		/// <returns>relative path to the copied file at dstProject</returns>
		internal static string CopyFileToProjectDir(string dstProject, string srcProject, string srcFile) {
			// For callers that do not need to know whether the copy succeeded.
			bool success;
			return CopyFileToProjectDir(dstProject, srcProject, srcFile, out success);
		}

		internal static string CopyFileToProjectDir(string dstProject, string srcProject, string srcFile, out bool success) 
		{
			success = true;
			// A null or empty srcFile is returned as given, with success left true.
			if (!String.IsNullOrEmpty(srcFile)) 
			{
				// extract full path to source file
				string fullFileName = Path.Combine(srcProject, srcFile);
				// When srcFile is already relative, new Uri fails inside GetRelativePath, and
				// srcFile itself becomes the relative name.
				if (IO.IO.IsInsideDirectory(srcProject, Path.GetDirectoryName(fullFileName))) 
				{
					// extract the relative name of the file from the source directory 
					string relativeFileName = GetRelativePath(srcFile, srcProject);
					// A missing source file falls through to return srcFile, and success stays
					// true.
					if (File.Exists(fullFileName)) 
					{
						// source file must exist; now create a filename in the destination project
						// and copy the source file to it
						string destFileName = Path.Combine(dstProject, relativeFileName);
						try 
						{
							// only copy the file if it is really different i.e. doesn't lie in the same directory already
							if (fullFileName != destFileName) 
							{
								// CreateDirectory does nothing for an existing folder, and Copy
								// overwrites the target.
								Directory.CreateDirectory(Path.GetDirectoryName(destFileName));
								File.Copy(fullFileName, destFileName, true);
							}
						} 
						catch 
						{
							success = false;
						}
						// The relative path is returned even when the copy failed, so callers must
						// check success.
						return GetRelativePath(destFileName, dstProject);
					}
				} 
				else {
					// return full file name
					return GetRelativePath(fullFileName, dstProject);
				}
			}
			return srcFile;
		}

		/// <summary>
		/// Trying to create a new directory; doesn't throw an Exception
		/// </summary>
		/// <param name="path"></param>
		internal static void CreateDirectory(string path) 
		{
			try	{
				Directory.CreateDirectory(path);
			} catch {}
		}
		#endregion

		/// <summary>
		/// This function returns the application icon of the specified application path name.
		/// </summary>
		/// <param name="appPath">Path to find icon for.</param>
		/// <returns>An icon object containing the icon of the application.</returns>
		internal static Image GetApplicationIcon(string appPath) 
		{
			// When no icon is found, hIcon stays zero, Icon.FromHandle throws and null is
			// returned.
			SHFILEINFO shinfo=new SHFILEINFO();
			try
			{
				// get the icon
				SHGetFileInfo(appPath, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), SHGFI_ICON|SHGFI_SMALLICON);
				// get the icon image
				Icon icon=Icon.FromHandle(shinfo.hIcon);
				Bitmap bmp = icon.ToBitmap(); 
				// ToBitmap makes a separate image first, so the returned bitmap stays usable after
				// the handle is destroyed.
				DestroyIcon(icon.Handle);
				return bmp;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Shows up RunDll with Open With dialog.
		/// </summary>
		/// <param name="fileName">File to open using specified program.</param>
		internal static void ChooseProgram(string fileName) 
		{
			// The file name goes in without quotes.
			RunProgram(RunDLLCommand, String.Format(ChooseProgramArguments, fileName));
		}

		/// <summary>
		/// Runs app with specified parameters.
		/// </summary>
		/// <param name="appName"></param>
		/// <param name="docName"></param>
		internal static void RunProgram(string appName, string docName) 
		{		
			Process p = new Process();
			// Shell execution lets appName be resolved by the shell, not only as a direct
			// executable path.
			p.StartInfo.UseShellExecute = true;
			p.StartInfo.FileName = appName;
			// This comparison ignores case. Any other program gets docName wrapped in quotes, so
			// C:\My Docs\a.htm stays one argument.
			if (String.Compare(appName, RunDLLCommand, true) == 0 
				|| String.Compare(appName, MSComponent, true) == 0)
			{
				p.StartInfo.Arguments = docName;
			}
			else
			{
				p.StartInfo.Arguments = "\"" + docName + "\"";
			}
			p.Start();
			// Dispose frees only the Process object; the started program keeps running.
			p.Dispose();
		}

		/// <summary>
		/// This function compares if two files with filename1 and filename2 are equal.
		/// </summary>
		internal static bool CompareFiles(string fileName1, string fileName2) 
		{
			try
			{
				// A missing file means not equal, even when both are missing.
				if (!File.Exists(fileName1) || !File.Exists(fileName2))
					return false;

				FileInfo fi1=new FileInfo(fileName1);
				FileInfo fi2=new FileInfo(fileName2);

				// first compare by length
				if (fi1.Length != fi2.Length) 
					return false;

				// next read both files by bytes
				FileStream fs1 = new FileStream(fileName1, FileMode.Open, FileAccess.Read, FileShare.Read);
				FileStream fs2 = new FileStream(fileName2, FileMode.Open, FileAccess.Read, FileShare.Read);
				int b1, b2;

				// The loop stops at the first differing byte or at end of file. With equal
				// lengths, equal files reach -1 together.
				do { 
					b1 = fs1.ReadByte();
					b2 = fs2.ReadByte();
				} while (b1 == b2  &&  b1 != -1  &&  b2 != -1);
    
				fs1.Close();
				fs2.Close();
				return b1==b2;
			}
			catch
			{
				// Any error gives false, the same as a mismatch.
				return false;
			}
		}

		/// <summary>
		/// Returns path in full format
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		internal static string GetFullPath(string path) 
		{
			try
			{
				// Relative paths resolve against the current folder. An invalid path is returned
				// unchanged instead of throwing.
				path = Path.GetFullPath(path);
			} 
			catch {}
			return path;
		}
	}
}
