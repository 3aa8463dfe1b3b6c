/*
 * Defines the base for a pluggable source document: derived classes supply opening, validation,
 * compilation, building and the style and script lists, while the base keeps the document name,
 * id, context and derived file paths. Open must run first, since it sets the context the path
 * properties read; it succeeds only when the .xmlprop file exists and OnOpen and IsValid both
 * return true.
 */
using System;
using System.Xml;

namespace C1.D2H.XmlSource
{
	public abstract class PluggableDocument
	{
		protected abstract bool OnOpen();

		protected abstract bool IsValid();

		public abstract bool IsModifiedByTarget { get; }

		public abstract void Properties();

		public abstract void Generate();

		public abstract bool Compile(out XmlDocument importDoc, out HotspotInfo[] hotspots);

		public abstract bool Build(bool rebuild, TopicModifyArg[] modifyArgs);

		public abstract string[] GetStyleNames();

		public abstract ScriptInfo[] GetScripts();

		protected virtual void OnHotspotsCompiled(TopicFooter[] topicFooters)
		{}

		public IContext Context
		{
			get
			{
				return _context;
			}
		}

		public string DocumentName
		{
			get
			{
				return _docName;
			}
		}

		public string XmlDocumentName
		{
			get
			{
				try
				{
					// Replaces the extension, whereas XmlFilePath appends one: for a.doc this
					// gives a.xml, while XmlFilePath ends in a.doc.xml. A name the path API
					// rejects is returned unchanged.
					return System.IO.Path.ChangeExtension(_docName, ".xml");
				}
				catch { return _docName; }
			}
		}

		public string XmlFilePath
		{
			get
			{
				return _fullXmlFile;
			}
		}

		public string XmlPropFilePath
		{
			get
			{
				return _fullXmlPropFile;
			}
		}

		public int Id
		{
			get
			{
				return _id;
			}
		}

		public string WorkerDirectory
		{
			get
			{
				string dir = System.IO.Path.Combine(_context.ProjectFolder, _docName);
				dir = Utils.IO.GetRelativePath(dir, _context.XmlDocumentsFolder);
				// replace invalid file name chars
				char[] chars = System.IO.Path.GetInvalidFileNameChars();
				// Invalid file-name characters include the path separators, so a relative path
				// such as sub\doc flattens into one folder name, sub_doc, under
				// OutputFolder\XMLDocuments.
				foreach (char c in chars)
					dir = dir.Replace(c, '_');

				dir = System.IO.Path.Combine("XMLDocuments", dir);

				dir = System.IO.Path.Combine(_context.OutputFolder, dir);
				return dir;
			}
		}

		internal bool Open(string filename, int id, D2HContext context)
		{
			_docName	= filename;
			_id			= id;
			_context	= context;

			// make fullpath files
			try
			{
				string fullpath = System.IO.Path.Combine(_context.ProjectFolder, _docName);
				_fullXmlFile = fullpath + ".xml";
				_fullXmlPropFile = fullpath + ".xmlprop";
				if (!System.IO.File.Exists(_fullXmlPropFile))
					return false; // file not found
			}
			catch (Exception)
			{
				return false;
			}
			if (OnOpen())
				return IsValid();
			return false;
		}

		internal HotspotInfo[] Hotspots
		{
			get
			{
				return _hotspots;
			}
			set
			{
				_hotspots = value;
			}
		}

		internal void RaiseHotspotsCompiled(TopicFooter[] topicFooters)
		{
			OnHotspotsCompiled(topicFooters);
			// Hotspots are dropped once the derived class has handled the footers.
			_hotspots = null;
		}

		private string _docName			= string.Empty;
		private	string _fullXmlFile		= string.Empty;
		private string _fullXmlPropFile	= string.Empty;
		private int _id					= -1;
		private HotspotInfo[] _hotspots;
		private D2HContext _context;
    }

	public struct ScriptInfo
	{
		public string Name;
		public string ScriptsFolder;
		public ScriptInfo(string name, string scriptsFolder)
		{
			Name = name;
			ScriptsFolder = scriptsFolder;
		}
	}
}
