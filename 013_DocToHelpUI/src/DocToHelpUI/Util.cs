using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using static C1.D2HGlobals.GlobalEnums;

namespace DocToHelpUI
{
	/// <summary>
	/// Helpers of the main program: icon composition, path and file name checks, read-only files,
	/// registry values and the edition of this installation.
	/// </summary>
	internal static class Util
	{
		#region images

		/// <summary>
		/// Draws the overlay over the image (both at their own size, top left), as the state marks
		/// of the document icons.
		/// </summary>
		public static Image CombineImages(Image image, Image overlay)
		{
			Bitmap result = new Bitmap(image.Width, image.Height);
			using (Graphics g = Graphics.FromImage(result))
			{
				g.DrawImage(image, 0, 0, image.Width, image.Height);
				if (overlay != null)
					g.DrawImage(overlay, 0, 0, overlay.Width, overlay.Height);
			}
			return result;
		}

		/// <summary>
		/// The overlay drawn at the side of the image the anchor names (as the "new" mark at the
		/// right of a document icon).
		/// </summary>
		public static Image CombineImages(Image image, Image overlay, System.Windows.Forms.AnchorStyles anchor)
		{
			Bitmap result = new Bitmap(image.Width, image.Height);
			using (Graphics g = Graphics.FromImage(result))
			{
				g.DrawImage(image, 0, 0, image.Width, image.Height);
				int x = (anchor & System.Windows.Forms.AnchorStyles.Right) != 0 ? image.Width - overlay.Width : 0;
				int y = (anchor & System.Windows.Forms.AnchorStyles.Bottom) != 0 ? image.Height - overlay.Height : 0;
				g.DrawImage(overlay, x, y, overlay.Width, overlay.Height);
			}
			return result;
		}

		/// <summary>
		/// The icon moved right by a quarter of its width, which marks a converted document.
		/// </summary>
		public static Image ShiftImage(Image image)
		{
			Bitmap result = new Bitmap(image.Width, image.Height);
			using (Graphics g = Graphics.FromImage(result))
				g.DrawImage(image, image.Width / 4, 0, image.Width, image.Height);
			return result;
		}

		/// <summary>
		/// The two images side by side, the first (may be null: its room stays empty) on the left.
		/// </summary>
		public static Image JoinImages(Image left, Image right)
		{
			if (right == null)
				return left;
			int width = right.Width;
			Bitmap result = new Bitmap(width * 2, right.Height);
			using (Graphics g = Graphics.FromImage(result))
			{
				if (left != null)
					g.DrawImage(left, 0, 0, width, right.Height);
				g.DrawImage(right, width, 0, width, right.Height);
			}
			return result;
		}

		#endregion

		#region paths and file names

		public static bool IsWellFormedPath(string path, out Exception exception)
		{
			string fullPath;
			return IsWellFormedPath(path, false, out fullPath, out exception);
		}

		/// <summary>
		/// True when the path is not empty, holds no invalid characters and can be made full;
		/// fullPath is then the full path. With mustBeRooted a relative path is refused.
		/// </summary>
		public static bool IsWellFormedPath(string path, bool mustBeRooted, out string fullPath, out Exception exception)
		{
			fullPath = null;
			exception = null;
			try
			{
				if (string.IsNullOrEmpty(path) || path.Trim().Length == 0)
					throw new ArgumentException(Properties.Resources.sFileNameEmpty);
				if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || (mustBeRooted && !Path.IsPathRooted(path)))
					throw new ArgumentException(string.Format(Properties.Resources.sPathNotExistsOrDeviceNotReady, path));
				fullPath = Path.GetFullPath(path);
				return true;
			}
			catch (Exception ex)
			{
				exception = ex;
				return false;
			}
		}

		public static bool IsWellFormedFileName(string name, out Exception exception)
		{
			return IsWellFormedFileName(name, true, true, out exception);
		}

		/// <summary>
		/// True when the name is a plain file name: not empty, without invalid characters or folder
		/// parts. allowExtension and allowLeadingDot let a name with an extension or starting with
		/// a dot pass.
		/// </summary>
		public static bool IsWellFormedFileName(string name, bool allowExtension, bool allowLeadingDot, out Exception exception)
		{
			exception = null;
			if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
				exception = new ArgumentException(Properties.Resources.sFileNameEmpty);
			else if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0
				|| (!allowLeadingDot && name.StartsWith("."))
				|| (!allowExtension && Path.HasExtension(name) && !name.EndsWith(".")))
				exception = new ArgumentException(string.Format("{0}: {1}", Properties.Resources.sFileName, name));
			return exception == null;
		}

		/// <summary>
		/// The folder new projects are put in: the given project's folder, else the user's
		/// documents folder.
		/// </summary>
		public static string GetDefaultProjectsFolder(string projectFileName)
		{
			if (!string.IsNullOrEmpty(projectFileName))
			{
				string folder = Path.GetDirectoryName(Path.GetFullPath(projectFileName));
				if (Directory.Exists(folder))
					return folder;
			}
			return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
		}

		#endregion

		#region read-only files

		/// <summary>
		/// The files of the list that exist and are read-only.
		/// </summary>
		public static string[] GetReadOnly(string[] files)
		{
			List<string> result = new List<string>();
			foreach (string file in files)
				if (File.Exists(file) && (File.GetAttributes(file) & FileAttributes.ReadOnly) != 0)
					result.Add(file);
			return result.ToArray();
		}

		/// <summary>
		/// Makes the files writable; false (the files left as they were) when one can't be.
		/// </summary>
		public static bool PrepareReadOnly(string[] files)
		{
			try
			{
				SetReadOnly(files, false);
				return true;
			}
			catch (Exception)
			{
				SetReadOnly(files, true);
				return false;
			}
		}

		public static void SetReadOnly(string[] files, bool readOnly)
		{
			foreach (string file in files)
			{
				if (!File.Exists(file))
					continue;
				FileAttributes attributes = File.GetAttributes(file);
				File.SetAttributes(file, readOnly ? attributes | FileAttributes.ReadOnly : attributes & ~FileAttributes.ReadOnly);
			}
		}

		#endregion

		#region text, registry, system

		/// <summary>
		/// The text with its runs of white space (line breaks, tabs, non-breaking spaces) made one
		/// space.
		/// </summary>
		public static string ClearText(string text)
		{
			return Regex.Replace(text, @"[\s\u00A0]+", " ");
		}

		public static bool IsUnicodeEncoding(Encoding encoding)
		{
			return encoding is UnicodeEncoding || encoding is UTF8Encoding || encoding is UTF32Encoding || encoding is UTF7Encoding;
		}

		public static bool IsVista()
		{
			return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
		}

		/// <summary>
		/// The key's default value as a string, null when the key is null or has none.
		/// </summary>
		public static string GetRegistryKeyValue(RegistryKey key)
		{
			return GetRegistryKeyValue(key, null);
		}

		public static string GetRegistryKeyValue(RegistryKey key, string name)
		{
			if (key == null)
				return null;
			object value = key.GetValue(name);
			return value == null ? null : value.ToString();
		}

		#endregion

		#region edition

		/// <summary>
		/// The edition this installation is licensed for. No licence is installed with this build,
		/// so it is the base edition.
		/// </summary>
		public static LicensingType GetLicensingType()
		{
			return LicensingType.Word;
		}

		/// <summary>
		/// Whether a community licence is installed: none is.
		/// </summary>
		public static bool IsCommunityEdition()
		{
			return false;
		}

		#endregion
	}
}
