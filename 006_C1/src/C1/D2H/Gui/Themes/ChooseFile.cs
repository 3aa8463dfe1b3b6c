/*
 * Lets a user pick a file for a theme and makes sure the theme refers to it only from inside a
 * root folder that the subclass names. Choose opens a file dialog; if the chosen file is outside
 * the root, the user is told why and asked repeatedly for a save location until it lies inside the
 * root. The file is then copied there, and its path relative to the root becomes the result.
 * Subclasses supply the titles, filter, root folder and the registry value name that remembers the
 * "don't show again" choice.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using C1.Util;
using C1.Util.Localization;

namespace C1.D2H.Gui.Themes
{
	//------------------------------------------------------------------------
	internal abstract class ChooseFile
	{
		#region Static fields

		// titles
		#region Titles for open and save dialogs
		protected abstract string SaveTitle   { get; }
		protected abstract string OpenTitle   { get; }
		protected abstract string Filter      { get; }
		#endregion

		// info about saving files to Doc-To-Help folder text
		#region Info about saving files to Doc-To-Help folder text
		protected abstract string InfoAboutSavingDir { get; }
		#endregion
		#endregion

		#region Fields

		/// <summary>
		/// Set by the constructor; _strFileName starts as the caller's file and is replaced by a
		/// root-relative path after a successful Choose.
		/// </summary>
		protected Theme _theme;				
		protected string _strFileName;
		protected Form _parent;

		#endregion

		#region Constructors

		//------------------------------------------------------------------------
		public ChooseFile(Form parent, Theme theme, string strFile)
		{
			_parent = parent;
			_theme = theme;
			_strFileName = strFile;
		}
		#endregion

		/// <summary>
		/// Folder that selected files must live under; used as the dialog start folder and as the
		/// base for relative paths.
		/// </summary>
		protected abstract string RootFolder    { get; }
		protected abstract string ExclamationCheckKey { get; }

		#region Choose file methods

		//------------------------------------------------------------------------
		protected string GetSourcePath(out int nFilterIndex)
		{
			// Returns null when the user cancels; nFilterIndex then stays 0, otherwise it is the
			// 1-based filter the user picked.
			string strFilePath = null;
			nFilterIndex = 0;
			// use OpenFileDialog
			using (OpenFileDialog chooseFile = new OpenFileDialog())
			{
				chooseFile.Title = OpenTitle;				
				chooseFile.Filter = Filter;
				chooseFile.RestoreDirectory = true;
				chooseFile.InitialDirectory = RootFolder;
				if (chooseFile.ShowDialog(_parent) == DialogResult.OK)
				{
					nFilterIndex = chooseFile.FilterIndex;
					strFilePath = chooseFile.FileName;
				}
			}
			return strFilePath;
		}

		//------------------------------------------------------------------------
		protected bool FileInRootFolder(string fileName)
		{
			// Case-insensitive prefix test on the full path: with a root of C:\T\Msg, the path
			// c:\t\msg\a.htm counts as inside.
			return (fileName.ToLower().StartsWith(RootFolder.ToLower()));
		}

		//------------------------------------------------------------------------
		protected string GetRelativePath(string fileName)
		{
			return DocumentEditor.GetRelativePath(RootFolder, fileName);
		}

		//------------------------------------------------------------------------
		private static MessageBoxIcon GetInfoIcon(bool force)
		{
			return force ? MessageBoxIcon.Exclamation : MessageBoxIcon.Asterisk;
		}

		//------------------------------------------------------------------------
		protected void ShowSaveExclamationInfo(bool force)
		{
			// The per-user key is opened writable first; if that fails, it is opened read-only,
			// and every open error is swallowed, so a null key means no message is shown.
			RegistryKey key = null;
			try
			{
				bool bReadOnly = true;
				try
				{
					try
					{
						key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\VelteNor\\Doc-To-Help\\Theme Designer");
						bReadOnly = false;
					}
					catch (IOException) {}
					catch (System.Security.SecurityException) {}
					catch (UnauthorizedAccessException) {}
					if (bReadOnly)
						key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\VelteNor\\Doc-To-Help\\Theme Designer");
				}
				catch (IOException) {}
				catch (ArgumentException) {}
				catch (System.Security.SecurityException) {}

				// The box is shown when the user has not opted out, or always when it is forced.
				if (key != null	
					&&
					(key.GetValue(ExclamationCheckKey) == null ||
						force))
				{
					using (InfoBox ib = new InfoBox())
					{
						ib.SetIcon(GetInfoIcon(force));
						// A forced box hides the opt-out checkbox, and its icon is the exclamation
						// rather than the asterisk.
						ib.NotShowAgainEnabled = !force;
						string strRoot = Path.GetDirectoryName(_theme.RootFolder);
						// The message names the root folder relative to the folder that contains
						// the theme root.
						strRoot = DocumentEditor.GetRelativePath(strRoot, RootFolder);
						ib.Show(_parent, string.Format(InfoAboutSavingDir, strRoot));
						// The opt-out is stored only when the key was opened writable.
						if (!bReadOnly && ib.NotShowAgain)
							key.SetValue(ExclamationCheckKey, bool.TrueString);
					}
				}
			}
			finally
			{
				if (key != null)
					key.Close();
			}

		}

		//------------------------------------------------------------------------
		protected string GetDestinationPath(string filePath, int nFilterIndex)
		{
			string strResult = null;
			using (SaveFileDialog dlgSave = new SaveFileDialog())
			{
				// prepare save dialog
				dlgSave.Title = SaveTitle;
				dlgSave.Filter = Filter;
				// set filter index according to the extension
				if (nFilterIndex == -1)
					nFilterIndex = (int)CustomDocumentVerifier.GetFileType(filePath) + 1;
				// A value of -1 asks for the filter to be derived from the file type; the +1
				// converts it to the dialog's 1-based FilterIndex.
				dlgSave.FilterIndex = nFilterIndex;

				string strSaveFileName = Path.GetFileName(filePath);
				string strSaveDir = RootFolder;
				// Created first so the save dialog can open directly in the root folder with the
				// original file name filled in.
				if (!Directory.Exists(strSaveDir))
					Directory.CreateDirectory(strSaveDir);

				dlgSave.RestoreDirectory = true;
				dlgSave.FileName = Path.Combine(strSaveDir, strSaveFileName);
				// show save dialog
				if (dlgSave.ShowDialog(_parent) == DialogResult.OK)
					strResult = dlgSave.FileName;
			}
			// Null when the user cancels the save dialog.
			return strResult;
		}

		//------------------------------------------------------------------------
		protected string SaveSourceToRootFolder(string sourceFile, int fileType)
		{
			// The first message can be turned off by the user; if the user then picks a location
			// outside the root, later rounds force the message.
			bool showForcedInfo = false;
			string destinationFile = sourceFile;
			// Repeats until the chosen destination is under RootFolder; cancelling at any round
			// returns null.
			while (!FileInRootFolder(destinationFile))
			{
				ShowSaveExclamationInfo(showForcedInfo);
				destinationFile = GetDestinationPath(destinationFile, fileType);
				if (destinationFile == null)
					return null;
				showForcedInfo = true;
			}

			// The comparison ignores case so a file already in the root is not copied onto itself;
			// a different destination is overwritten.
			if (sourceFile.ToLower() != destinationFile.ToLower())
				File.Copy(sourceFile, destinationFile, true);
			return GetRelativePath(destinationFile);
		}
		#endregion

		#region Choose() method - return full path only when it is under RootFolder
		//------------------------------------------------------------------------
		public virtual bool Choose()
		{
			bool bResult = false;
			// use OpenFileDialog
			int nFilterIndex;
			string strSourceFile = GetSourcePath(out nFilterIndex);
			if (strSourceFile != null)
			{
				// -1 makes GetDestinationPath choose the filter from the file type rather than
				// from the filter used to open it.
				strSourceFile = SaveSourceToRootFolder(strSourceFile, -1);
				if (strSourceFile != null)
				{
					_strFileName = strSourceFile;
					bResult = true;
				}
			}
			return bResult;
		}
		#endregion

		//------------------------------------------------------------------------
		public string GetSelectedFile()
		{
			// Full paths under the root are made relative; anything else, such as an already
			// relative name, is returned trimmed.
			string fileName = _strFileName.Trim();
			if (FileInRootFolder(fileName))
				fileName = GetRelativePath(fileName);
			return fileName;
		}
	}
	//------------------------------------------------------------------------
}
