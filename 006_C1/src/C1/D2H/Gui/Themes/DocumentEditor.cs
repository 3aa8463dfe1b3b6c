/*
 * Base for theme editors that load an include document as text. Open and OpenDoc classify the file
 * name through CustomDocumentVerifier and open a reader only for the File type. Subclasses turn
 * that reader into HTML through GetHtmlSource. Close resets the type and name as well as the
 * reader, so Open() saves the name before closing and restores it. Static helpers convert between
 * absolute paths and paths relative to a folder.
 */
using System;
using System.IO;
using System.Text;
using System.Web;

namespace C1.D2H.Gui.Themes
{
	internal abstract class DocumentEditor
	{
        const string UriFileScheme = "file";

        protected IncludeFileType _nDocType;
        private string _strDocFileName;
        /// <summary>
        /// Stays null until OpenDoc opens a File-type document. Subclasses read it to the end, so
        /// Open must be called again to read the text a second time.
        /// </summary>
        protected TextReader _htmlDoc;

        public abstract string GetHtmlSource();

  		public DocumentEditor()
		{
			_htmlDoc = null;
            _nDocType = IncludeFileType.Unknown;
            _strDocFileName = String.Empty;
        }

		public DocumentEditor(string strFileName)
		{
			_htmlDoc = null;
            _nDocType = IncludeFileType.Unknown;
            _strDocFileName = strFileName;
        }

		/// <summary>
		/// Returns null if the file does not exist or cannot be opened. The text is decoded with
		/// the system default encoding.
		/// </summary>
		private static TextReader GetHtmlDocument(FileInfo file)
		{
			StreamReader ms = null;
			if (file.Exists)
			{
				try
				{
                    ms = new StreamReader(file.FullName, Encoding.Default);
				}
				catch 
				{
					ms = null;
				}
			}
			return ms;
		}

		/// <summary>
		/// Also clears the file name, so a caller that wants to reopen the same file must keep the
		/// name itself.
		/// </summary>
		public void Close()
		{
			_nDocType = IncludeFileType.Unknown;
			_strDocFileName = String.Empty;
			if (_htmlDoc != null)
			{
				_htmlDoc.Close();
				_htmlDoc = null;
			}
		}

		protected void OpenDoc()
		{
			// For any type other than File, _htmlDoc stays null and subclasses return an empty
			// string.
			_nDocType = CustomDocumentVerifier.GetFileType(_strDocFileName);
			if (_nDocType == IncludeFileType.File)
			{
				_htmlDoc = GetHtmlDocument(new FileInfo(_strDocFileName));
			}
		}

		public void Open(string FileName)
		{
			Close();
            _strDocFileName = FileName;
			OpenDoc();
		}

		public void Open()
		{
			string strFileName = _strDocFileName;
			Close();
            _strDocFileName = strFileName;
            OpenDoc();
		}

		public IncludeFileType FileType
		{
			get {return _nDocType;}
		}

        public string FileName
        {
            get { return _strDocFileName; }
        }

        /// <summary>
        /// Compares file URIs to build the relative path. The trailing separator makes the base
        /// count as a folder, so its last segment is kept. Example: base C:\t and C:\t\css\a.css
        /// give "css/a.css", with forward slashes and URL escapes decoded. On failure absPath is
        /// returned unchanged.
        /// </summary>
        public static string GetRelativePath(string baseFolder, string absPath)
        {
            if (baseFolder[baseFolder.Length - 1] != Path.DirectorySeparatorChar)
                baseFolder += Path.DirectorySeparatorChar;

            try
            {
              Uri baseUri = new Uri(baseFolder);
                UriBuilder absUri = new UriBuilder(UriFileScheme, string.Empty);

                string itemUrl = baseUri.MakeRelativeUri(new Uri(absPath)).OriginalString;

                return HttpUtility.UrlDecode(itemUrl);
            }
            catch { }

            return absPath;
        }

        /// <summary>
        /// Null or empty input and rooted paths come back unchanged. Otherwise the parts are
        /// combined and normalized, e.g. "C:\t" with "..\x" gives "C:\x".
        /// </summary>
        public static string GetAbsPath(string baseFolder, string relPath)
        {
            if((relPath==null)||(relPath.Length==0))
                return relPath;
            if (Path.IsPathRooted(relPath))
                return relPath;

            return Path.GetFullPath(Path.Combine(baseFolder, relPath));
        }
        public string GetRelativePath(string baseFolder)
        {
            return GetRelativePath(baseFolder, _strDocFileName);
        }

        private string Uri2Path(string uri)
        {
            string cmp = uri.ToLower();
            if (cmp.StartsWith("url("))
            {
                cmp = cmp.Remove(0, 3);
                cmp = cmp.Trim('(', ')');
                uri = uri.Remove(0, 3);
                uri = uri.Trim('(', ')');
            }
            if (cmp.StartsWith("file:///")) uri = uri.Remove(0, 8);
            return HttpUtility.UrlDecode(uri);
        }
    }
}
