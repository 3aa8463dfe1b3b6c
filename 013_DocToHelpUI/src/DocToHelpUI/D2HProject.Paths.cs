using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using C1.D2HGlobals;

namespace DocToHelpUI
{
	/// <summary>
	/// Document names and paths, source folders, style sheet copies and the checks of topic names.
	/// </summary>
	public partial class D2HProject
	{
		#region document names

		/// <summary>
		/// The name a file is kept under in the project: relative to the project folder when it lies inside it,
		/// the bare name for a default style sheet of the installation, else the full path.
		/// </summary>
		public string GetDocumentName(string fileName)
		{
			if (string.IsNullOrEmpty(fileName) || !Path.IsPathRooted(fileName))
				return fileName;
			string fullName = Path.GetFullPath(fileName);
			if (C1.Util.IO.IO.IsInsideDirectory(Installation.DefaultCSSFilesPath, Path.GetDirectoryName(fullName), false))
				return Path.GetFileName(fullName);
			string folder = Folder;
			if (folder.Length > 0 && C1.Util.IO.IO.IsInsideDirectory(folder, Path.GetDirectoryName(fullName), false))
				return fullName.Substring(folder.TrimEnd(Path.DirectorySeparatorChar).Length).TrimStart(Path.DirectorySeparatorChar);
			return fullName;
		}

		public string GetDocumentFileName(string name, DocumentType type)
		{
			return GetProjectDocumentFileName(_fileName, name, type);
		}

		/// <summary>
		/// The full path of a document kept under name in the project file projectFileName: a bare style sheet
		/// name is a default style sheet of the installation, a bare template name one of the word processor's user
		/// templates, unless the project folder holds it.
		/// </summary>
		public static string GetProjectDocumentFileName(string projectFileName, string name, DocumentType type)
		{
			if (string.IsNullOrEmpty(name) || Path.IsPathRooted(name))
				return name;
			string projectFolder = string.IsNullOrEmpty(projectFileName) ? string.Empty : Path.GetDirectoryName(projectFileName);
			string fileName = Path.Combine(projectFolder, name);
			if (type == DocumentType.Css && Path.GetFileName(name) == name && !File.Exists(fileName))
				return Path.Combine(Installation.DefaultCSSFilesPath, name);
			if (type == DocumentType.Dot && Path.GetFileName(name) == name && !File.Exists(fileName))
				return Path.Combine(MSWordUtils.TemplatesPath, name);
			return fileName;
		}

		#endregion

		#region style sheets and templates

		public string GetStyleSheetPath(string fileName, bool local, bool create, bool overwrite)
		{
			return GetProjectStyleSheetPath(Folder, fileName, local, create, overwrite);
		}

		/// <summary>
		/// The path a style sheet is used from. A default style sheet of the installation is used from its copy
		/// in the project's default style sheet folder (local), which create makes when it is missing, or
		/// overwrite replaces; any other style sheet is used where it is.
		/// </summary>
		public static string GetProjectStyleSheetPath(string projectFolder, string fileName, bool local, bool create, bool overwrite)
		{
			if (!local || string.IsNullOrEmpty(fileName) || !Path.IsPathRooted(fileName))
				return fileName;
			if (!C1.Util.IO.IO.IsInsideDirectory(Installation.DefaultCSSFilesPath, Path.GetDirectoryName(fileName), false))
				return fileName;

			string localFile = Path.Combine(Path.Combine(projectFolder, Folders.DefaultCSSFiles), Path.GetFileName(fileName));
			if (create && File.Exists(fileName) && (overwrite || !File.Exists(localFile)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(localFile));
				File.Copy(fileName, localFile, true);
			}
			return localFile;
		}

		public string GetDefaultStyleSheetPath(bool local, bool create, bool overwrite)
		{
			D2HDocument styleSheet = IsLoaded ? _properties.DefaultStyleSheet : null;
			return styleSheet != null ? GetStyleSheetPath(styleSheet.FileName, local, create, overwrite) : string.Empty;
		}

		public string GetActiveTargetStyleSheetPath(bool local, bool create, bool overwrite)
		{
			D2HTarget target = ActiveTarget;
			D2HDocument styleSheet = target != null ? target.StyleSheet : null;
			return styleSheet != null ? GetStyleSheetPath(styleSheet.FileName, local, create, overwrite) : string.Empty;
		}

		/// <summary>
		/// Where existing style sheets are looked for first: the project's style sheet folder, else the project folder.
		/// </summary>
		public string GetDefaultExistingStyleSheetFolder()
		{
			string folder = Path.Combine(Folder, Folders.CSSFiles);
			return Directory.Exists(folder) ? folder : Folder;
		}

		public string GetDefaultTemplatePath()
		{
			D2HDocument template = IsLoaded ? _properties.DefaultTemplate : null;
			return template != null ? template.FileName : string.Empty;
		}

		#endregion

		#region source folders

		public IEnumerable<string> GetSourceFolders()
		{
			return _properties.GetSourceFolders();
		}

		/// <summary>
		/// The first folder of the document sources (the project folder when none is set).
		/// </summary>
		public string GetDocumentSourceFolder()
		{
			return GetFirstSourceFolder(DocumentType.Doc);
		}

		public string GetXmlSourceFolder()
		{
			return GetFirstSourceFolder(DocumentType.Pluggable);
		}

		private string GetFirstSourceFolder(DocumentType type)
		{
			string[] folders = _properties.GetSourceFolders(type, false);
			return folders.Length > 0 ? folders[0] : Folder;
		}

		public bool IsSourceFolder(string path, DocumentType type)
		{
			return IsSourceFolder(path, type, true);
		}

		/// <summary>
		/// True when path is one of the source folders of that document type (Unknown: of any type) or lies inside one.
		/// </summary>
		public bool IsSourceFolder(string path, DocumentType type, bool existentFoldersOnly)
		{
			if (string.IsNullOrEmpty(path) || !IsLoaded)
				return false;
			foreach (string folder in _properties.GetSourceFolders(type, existentFoldersOnly))
			{
				if (C1.Util.IO.IO.IsInsideDirectory(folder, path, false))
					return true;
			}
			return false;
		}

		/// <summary>
		/// False when the project holds documents its document type (Word, HTML) does not allow.
		/// </summary>
		public bool IsDocumentTypeCorrect()
		{
			ProjectDocumentType projectType = _properties.DocumentsType;
			if (projectType == ProjectDocumentType.Both)
				return true;
			foreach (D2HDocument document in _documents)
			{
				bool html = document.Type == DocumentType.Html || document.Type == DocumentType.XHtml;
				bool word = document.Type == DocumentType.Doc || document.Type == DocumentType.DocX ||
					document.Type == DocumentType.DocM || document.Type == DocumentType.Rtf;
				if ((html && projectType == ProjectDocumentType.Word) || (word && projectType == ProjectDocumentType.Html))
					return false;
			}
			return true;
		}

		#endregion

		#region topic names, URLs and context IDs

		/// <summary>
		/// An ASCII name is made of ASCII letters, digits, '_' and '-' and belongs to one topic only.
		/// </summary>
		public bool IsValidAsciiName(string text, D2HTopic topic, out Exception e)
		{
			e = null;
			bool valid = !string.IsNullOrEmpty(text);
			for (int i = 0; valid && i < text.Length; i++)
			{
				char c = text[i];
				valid = c < 128 && (char.IsLetterOrDigit(c) || c == '_' || c == '-');
			}
			if (!valid)
			{
				e = new ArgumentException(DocToHelpUI.Properties.Resources.sAsciiNameIsInvalid);
				return false;
			}
			D2HTopic other = _topics.FindByAsciiName(text);
			if (other != null && other != topic)
			{
				e = new ArgumentException(DocToHelpUI.Properties.Resources.sAsciiNameMustBeUnique);
				return false;
			}
			return true;
		}

		public bool IsValidUrl(string text, D2HTopic topic, out Exception e)
		{
			e = null;
			D2HTopic other = _topics.FindByUrl(text);
			if (other != null && other != topic)
			{
				e = new ArgumentException(DocToHelpUI.Properties.Resources.sUrlMustBeUnique);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Context IDs (separated by '+', ',', ';' or blanks) are whole numbers that no other topic maps.
		/// </summary>
		public bool IsValidContextIds(string contextIds, D2HTopic topic, out Exception e)
		{
			e = null;
			if (string.IsNullOrEmpty(contextIds))
				return true;
			foreach (string part in contextIds.Split(new char[] { '+', ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int value;
				if (!int.TryParse(part, out value))
				{
					e = new ArgumentException(DocToHelpUI.Properties.Resources.sContextIdMustBeInteger);
					return false;
				}
				System.Data.DataRow row = Tables["map"].Rows.Find(value);
				if (row != null && (topic == null || !object.Equals(row["topic"], topic.ID)))
				{
					e = new ArgumentException(DocToHelpUI.Properties.Resources.sContextIdMustBeUnique);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The link tag of that name anywhere in the project, or null.
		/// </summary>
		public D2HLinkTag FindLinkTag(string name)
		{
			return new D2HLinkTagCollection(this).Find(name);
		}

		#endregion

		#region themes and Word

		/// <summary>
		/// Adds the project's own values to the properties a theme is previewed with.
		/// </summary>
		public void FillThemeProperties(ref Hashtable options)
		{
			options["ProjectID"] = _properties.ProjectID;
		}

		/// <summary>
		/// Projects made from the schema the program ships carry no document GUIDs of the old form
		/// (UpgradeProjectDatabase never reports Version33GUID), so there is nothing to convert.
		/// </summary>
		public void ConvertGUIDs(MSWordUtils word)
		{
		}

		#endregion
	}
}
