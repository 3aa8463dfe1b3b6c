using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace DocToHelpUI
{
	/// <summary>
	/// Class common for validation several folders.
	/// </summary>
	internal class FolderValidator
	{
		#region Constants
		/// <summary>
		/// Folder names that a source folder may not take, compared case-insensitively against the
		/// last path segment in IsValid.
		/// </summary>
		private static readonly string[] ReservedNames = new string[]
				{
					"Links",
					"LinksExt",
					"Scripts",
					"Images",
					"ImagesExt",
					"LinkedDocuments",
					"Web-inf",
					"Theme",
					"HTMLSearch",
					"Customize",
					"ProjectInfo",
					"Modules",
					"AKLinks"
				};
		#endregion

		#region Fields
		private D2HProject _project;
		private string _projectPath;
		private Dictionary<string, string> _targetNames;
		private bool _checkAscii;
		#endregion

		#region ctor
		public FolderValidator(D2HProject project)
		{
			_project = project;
			_projectPath = _project.Folder;
			_checkAscii = false;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Prepare check, fill data.
		/// </summary>
		public void Prepare()
		{
			// ASCII checking is driven by the project's URL mode; until Prepare runs, only the
			// CheckAscii setter can turn it on.
			_checkAscii = _project.Properties.UrlMode == UrlMode.ASCIIOnly;
		}

		/// <summary>
		/// Shows whether the fodler checking should use the works ASCII / All
		/// </summary>
		public bool CheckAscii
		{
			get { return _checkAscii; }
			set { _checkAscii = value; }
		}

		/// <summary>
		/// Create array from delimited string.
		/// </summary>
		/// <param name="folders">delimited string of folders</param>
		/// <returns>prepared array</returns>
		public string[] FillArrayByDelimitedValue(string folders)
		{
			// Forward slashes become backslashes before trimming so that mixed separators split
			// and compare the same way later.
			folders = folders.Replace('/', '\\');
			folders = folders.Trim(new char[] { ' ', Path.PathSeparator });
			// Empty entries are kept, so "a;;b" gives three items with an empty middle one, and
			// callers skip empties themselves.
			string[] folderList = folders.Split(new char[] { Path.PathSeparator });
			string[] list = new List<string>().ToArray();

			Array.Resize(ref list, folderList.Length);
			int counter = 0;
			foreach (string folder in folderList)
			{
				list[counter++] = folder.Trim();
			}
			return list;
		}

		/// <summary>
		/// Get generic List with full path folders.
		/// </summary>
		/// <param name="folders">folders</param>
		/// <returns>generic List with full path folders</returns>
		public List<string> GetFullPathFolderList(string folders)
		{
			return GetFullPathFolderList(folders, false);
		}

		/// <summary>
		/// Get generic List with full path folders.
		/// </summary>
		/// <param name="folders">folders</param>
		/// <param name="toUpper">make all characters upper?</param>
		/// <returns>generic List with full path folders</returns>
		public List<string> GetFullPathFolderList(string folders, bool toUpper)
		{
			List<string> folderList = new List<string>(FillArrayByDelimitedValue(folders));
			List<string> list = new List<string>();
			foreach (string folder in folderList)
			{
				if (!string.IsNullOrEmpty(folder))
				{
					string path;
					try
					{
						// A path that cannot be resolved is kept as typed instead of failing the
						// whole list, so the result still holds one entry per non-empty input.
						path = C1.Util.FileWorks.IsRelativePath(folder) ? Path.GetFullPath(Path.Combine(_projectPath, folder)) : Path.GetFullPath(folder);
					}
					catch 
					{
						path = folder;
					}
					list.Add(toUpper ? path.ToUpper(): path);
				}
			}
			return list;
		}

		/// <summary>
		/// Validate a folder.
		/// </summary>
		/// <param name="path">path to validate</param>
		/// <param name="folderList">The list of folder names we already checked before</param>
		/// <param name="folder">corrected path</param>
		/// <param name="error">Error message to display</param>
		/// <returns>true if it is valid folder</returns>
		public bool IsValid(string path, Dictionary<string, string> folderList, out string folder, out string error)
		{
			string folderToValidate = path;
			folder = null;
			error = null;
			bool valid = false;
			try
			{
				if (C1.Util.FileWorks.IsRelativePath(folderToValidate))
				{
					// Relative paths are resolved against the project folder, so "src" in project
					// "C:\P" is checked as "C:\P\src".
					folderToValidate = Path.GetFullPath(Path.Combine(_projectPath, folderToValidate));
				}
				string nameToValidate = Path.GetFileNameWithoutExtension(folderToValidate);
				// Duplicates are tracked by the lower-cased last segment, so "A\Docs" and "B\docs"
				// count as the same folder.
				string name = nameToValidate.ToLower();
				string pathToValidate = folderToValidate.Replace('/', '\\');
				// The XML source folder is exempt from the existence check only when the resolved
				// path matches it exactly, case included.
				string source = Path.GetFullPath(Path.Combine(_projectPath, DefaultValues.XmlSourceFolder));

				// The ASCII test uses the path as entered, not the resolved one, so the project
				// folder's own characters do not count.
				if (_checkAscii && !C1.Util.Decoder.IsAscii(path))
					error = Properties.Resources.sErrorNotAsciiUrlMode;

				//check if directory not exists 
				else if (string.Compare(pathToValidate, source) != 0 && !Directory.Exists(pathToValidate))
					error = Properties.Resources.sPathNotExists;

				//check if folder already was used as target folder 
				else if (folderList.ContainsKey(name))
					error = Properties.Resources.sErrorRepeatingFolder;

				//check if folder name already was used as target folder name 
				else
				{
					Dictionary<string, string> targetNames = GetTargetNames();
					foreach (string checkedName in targetNames.Values)
					{
						// A source folder may not be any target's output folder; the comparison
						// ignores case.
						if (string.Compare(checkedName.Replace('/', '\\'), pathToValidate, true) == 0)
						{
							error = Properties.Resources.sErrorReservedFolderName;
							break;
						}
					}
				}
				// Reserved-name checks run only when no earlier error was found, so only the first
				// failure is reported.
				if (string.IsNullOrEmpty(error))
				{
					string tempFolder = Path.Combine(_projectPath, "Temp").Replace('/', '\\');

					//check if folder same as any reserved work folder
					if (string.Compare(tempFolder, pathToValidate, true) == 0)
						error = Properties.Resources.sErrorReservedFolderName;

					//check reserved names
					else
						for (int nameIndex = 0; nameIndex < ReservedNames.Length; nameIndex++)
							if (string.Compare(nameToValidate, ReservedNames[nameIndex], true) == 0)
							{
								error = Properties.Resources.sErrorReservedFolderName;
								break;
							}
				}
				valid = string.IsNullOrEmpty(error);
				if (valid)
				{
					// A valid folder is returned relative to the project folder, not as the
					// resolved absolute path.
					string source2 = C1.Util.IO.IO.GetRelativePath(folderToValidate, _projectPath);
					folder = source2.Trim();

					// If trimming changed the relative path, the name had leading or trailing
					// spaces; that is rejected and the folder is not recorded.
					valid = string.Compare(source2, folder) == 0;
					if (valid)
						folderList[name] = string.Empty;
					else
						error = Properties.Resources.sLeadingSpacesInFolderError;
				}
				else
					folder = path;
			}
			catch(Exception ex)
			{
				valid = false;
				// An error already set keeps priority over the exception text.
				if(string.IsNullOrEmpty(error))
					error = ex.Message;
			}
			return valid;
		}

		/// <summary>
		/// check source folder
		/// </summary>
		/// <param name="sourceType">type of project</param>
		/// <param name="folders">folders separated by delimiter</param>
		/// <param name="error">error message</param>
		/// <returns>true if we haven't errors</returns>
		public bool Check(DocumentType sourceType, ref string folders, out string error)
		{
			bool valid = true;
			string[] folderList = FillArrayByDelimitedValue(folders);
			error = string.Empty;
			string folder, resultedFolder;
			string source = string.Empty;
			string resultFolders = string.Empty;
			// Duplicate tracking is scoped to one Check call, so repeats are detected only within
			// the same folder string.
			Dictionary<string, string> localList = new Dictionary<string, string>();
			for (int index = 0; index < folderList.Length; index++)
			{
				folder = folderList[index].Trim();
				if (!string.IsNullOrEmpty(folder))
					if (IsValid(folder, localList, out resultedFolder, out source))
						resultFolders += resultedFolder + Path.PathSeparator;
					else
					{
						resultFolders += folder + Path.PathSeparator;
						// Only the first error is kept; checking continues so later entries are
						// still normalized.
						if (valid)
						{
							error = source;
							valid = false;
						}
					}
			}
			folders = resultFolders.TrimEnd(new char[] { Path.PathSeparator });
			return valid;
		}

		/// <summary>
		/// Remove folder from targets
		/// </summary>
		/// <param name="folders">Source folder</param>
		/// <param name="list">target names</param>
		/// <returns>whether the folder deletion was successful</returns>
		public bool RemoveOldSourceDirectoriesFromTargets(string folders, Dictionary<string, string> list)
		{
			string[] folderList = FillArrayByDelimitedValue(folders);
			string folder;
			Dictionary<string, string> targetNames = GetTargetNames();
			string name;
			string path;
			bool deleted = false;
			for (int index = 0; index < folderList.Length; index++)
			{
				folder = folderList[index];
				if (!string.IsNullOrEmpty(folder))
				{
					name = Path.GetFileNameWithoutExtension(folder);

					foreach (KeyValuePair<string, string> item in targetNames)
					{
						// The folder name is looked up under every target's output folder, and
						// each match is deleted recursively.
						path = Path.Combine(item.Value, name);
						if (Directory.Exists(path))
						{
							C1.Util.FileWorks.DeleteExistingDirectory(path, true);
							// The caller's dictionary gets an entry, keyed by target name, for
							// each target where something was deleted.
							list[item.Key] = string.Empty;
							deleted = true;
						}
					}
				}
			}
			return deleted;
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Get target names
		/// </summary>
		/// <returns>List of target names</returns>
		private Dictionary<string, string> GetTargetNames()
		{
			// Built once and cached, so targets added or renamed after the first call are not
			// seen.
			if (_targetNames == null)
			{
				_targetNames = new Dictionary<string, string>();
				foreach (D2HTarget target in _project.Targets)
				{
					// Add throws if two targets share a name.
					_targetNames.Add(target.Name, Path.Combine(_projectPath, target.Folder));
				}
			}
			return _targetNames;
		}
		#endregion
	}
}
