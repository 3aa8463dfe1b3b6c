/*
 * Manages plug-in documents for a help project. Each file id has an entry whose plug-in object is
 * chosen by source id from the document types loaded under the installation's Plugins folder; it
 * is created and opened on first request and then cached. LoadPlugins must run before documents
 * are added, and an OnProjectChanged overload must run before documents are opened, generated or
 * compiled, since it creates the context and the importer. New documents merge their scripts and
 * styles into the host through TrueHelpContext. Compile imports the plug-in's XML into the
 * database, Build writes topic files (with next and previous links on the web platform), and the
 * hotspot methods map hotspots to project topic and style ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using C1.D2H.XmlSource;
using DocToHelp;
using Microsoft.Win32;

namespace C1.D2H.XmlSource
{
    /// <summary>
    /// Holds the host document pointer together with three host delegates, and passes the pointer
    /// as the first argument on every call. The constructor throws ArgumentException if any of the
    /// three delegates is null; the build-target delegate is not kept.
    /// </summary>
    internal class TrueHelpContext {

        private IntPtr _trueHelpDoc;
        private TrueHelpInterfaces.AddScriptHandler _addScriptMethod;
        private TrueHelpInterfaces.GetScriptsHandler _getScriptsMethod;
        private TrueHelpInterfaces.CreateStylesHandler _createStylesMethod;

        public TrueHelpContext(TrueHelpInterfaces trueHelpInterface)
        {
            _trueHelpDoc = trueHelpInterface.TrueHelpDocInstance;
            _addScriptMethod = trueHelpInterface.AddScriptMethod;
            _getScriptsMethod = trueHelpInterface.GetScriptsMethod;
            _createStylesMethod = trueHelpInterface.CreateStylesMethod;


            if (_addScriptMethod == null ||
                _getScriptsMethod == null ||
                _createStylesMethod == null)
                throw new ArgumentException();
        }

        public void AddScript(ScriptInfo scriptInfo)
        {
            _addScriptMethod(_trueHelpDoc, scriptInfo);
        }

        public ScriptInfo[] GetScripts()
        {
            return _getScriptsMethod(_trueHelpDoc);
        }

        public void CreateStyles(string[] styleNames)
        {
            _createStylesMethod(_trueHelpDoc, styleNames);
        }
    }

	public class PluggableDocuments : IDisposable 
	{
		/// <summary>
		/// Only the host context is set here. The project, context and importer come from
		/// OnProjectChanged, and the document types come from LoadPlugins.
		/// </summary>
		public PluggableDocuments(TrueHelpInterfaces trueHelpInterface)
		{
            _trueHelpContext = new TrueHelpContext(trueHelpInterface);
		}

        /// <summary>
        /// Releases only the project reference. Plug-in documents are disposed by ClearDocuments or
        /// DeleteDocument.
        /// </summary>
        void IDisposable.Dispose() 
		{
            if (_project != null)
                C1.Util.Com.ReleaseProject(ref _project);
        }

        private void OnImportMessages(object sender, MessageType messageType, string message)
        {
            _context.WriteLogMessage(message, messageType);
        }

		/// <summary>
		/// Document stays null until GetDocumentById creates and opens the plug-in.
		/// </summary>
		private class DocumentEntry
		{
			public readonly string FileName;
			public readonly int FileId;
			public readonly string XmlSourceId;
			public PluggableDocument Document;
			public DocumentEntry(string filename, int fileid, string xmlsourceId)
			{
				FileName = filename;
				FileId = fileid;
				XmlSourceId = xmlsourceId;
				Document = null;
			}
		}

		Project _project;
		DocumentTypes _docTypes;
		D2HContext _context;
        Import.Importer _importer;
        TrueHelpContext  _trueHelpContext;
        
		/// <summary>
		/// Keyed by file id; AddDocument rejects a file id that is already present.
		/// </summary>
		Dictionary<int, DocumentEntry> _documentsTable = new Dictionary<int, DocumentEntry>();
		
		private void AddScripts(PluggableDocument document)
		{
			ScriptInfo[] docScripts = document.GetScripts();

            if (docScripts == null || docScripts.Length == 0)
                return;

			// Host scripts are indexed by name. Unnamed scripts are skipped, and among equal names
			// the first one is kept.
			Dictionary<string, ScriptInfo> dscriptsByName = new Dictionary<string, ScriptInfo>();

			ScriptInfo[] scripts = _trueHelpContext.GetScripts();
			if (scripts != null && scripts.Length > 0)
			{
				foreach (ScriptInfo script in scripts)
				{
					if (script.Name != null && !dscriptsByName.ContainsKey(script.Name))
						dscriptsByName.Add(script.Name, script);
				}
			}

			// Every document script is checked before any is added. A name clash with a different
			// ScriptsFolder therefore throws and leaves the host unchanged, while a script whose
			// name and folder both match is simply not added again.
			ArrayList scriptsToAdd = new ArrayList();
			foreach (ScriptInfo dscript in docScripts)
			{
				if (dscript.Name == null)
					continue;

				if (dscriptsByName.ContainsKey(dscript.Name))
				{
					ScriptInfo script = dscriptsByName[dscript.Name];
                    // ReSharper disable once PossibleNullReferenceException
					if (script.ScriptsFolder != dscript.ScriptsFolder)
						throw new Exception(string.Format("In project exist script with name '{0}' but with other folder name", dscript.Name));
				}
				else
				{
					scriptsToAdd.Add(dscript);
				}
			}

			foreach (ScriptInfo script in scriptsToAdd)
				_trueHelpContext.AddScript(script);
		}
		
		private void AddStyles(PluggableDocument document)
		{
			string[] documentStyleNames = document.GetStyleNames();
			
			_trueHelpContext.CreateStyles(documentStyleNames);
		}

		/// <summary>
		/// Builds the lookups used by PreProcessHotspots. The topic key is the topic's XmlId
		/// followed by its document's ID as text, so XmlId "intro" in document 7 gives "intro7",
		/// which maps to the topic ID. Only character styles are indexed, by name. For a repeated
		/// key the first entry wins.
		/// </summary>
		private void GetIdsByKeyTable(out Dictionary<string, int> topicsIdByKey, out Dictionary<string, int> stylesIdByName)
		{
			topicsIdByKey = new Dictionary<string, int>();
			Documents docs = _project.Documents;
			foreach (DocumentEntry entry in _documentsTable.Values)
			{
				// The project document is looked up by the entry's file id.
				Document doc = docs.Index(entry.FileId);
			    // ReSharper disable once PossibleNullReferenceException
			    int docId = doc.ID;
				Topics topics = doc.Topics;
			    if (topics != null && topics.Count > 0)
			    {
			        System.Collections.IEnumerator enumerator = topics.GetEnumerator();
			        enumerator.Reset();
			        while (enumerator.MoveNext())
			        {
			            Topic topic = enumerator.Current as Topic;
			            if (topic == null)
			                continue;
			            string key = topic.XmlId + docId;
			            if (!topicsIdByKey.ContainsKey(key))
			                topicsIdByKey.Add(key, topic.ID);
			            C1.Util.Com.ReleaseTopic(ref topic);
			        }
			    }
			    C1.Util.Com.ReleaseTopics(ref topics);
				C1.Util.Com.ReleaseDocument(ref doc);
			}
			C1.Util.Com.ReleaseDocuments(ref docs);

			stylesIdByName = new Dictionary<string, int>();
			Styles styles = _project.get_Styles(null);
			if (styles != null)
			{
				System.Collections.IEnumerator enumerator = styles.GetEnumerator();
				enumerator.Reset();
				while (enumerator.MoveNext())
				{
					Style style = enumerator.Current as Style;
					if (style == null)
						continue;
					if (style.IsCharacter)
					{
						string key = style.Name;
						if (key != null && !stylesIdByName.ContainsKey(key))
							stylesIdByName.Add(key, style.ID);
					}
					C1.Util.Com.ReleaseStyle(ref style);
				}
			}
			C1.Util.Com.ReleaseStyles(ref styles);
		}

        /// <summary>
        /// Only the web platform gets modify arguments; other platforms get null. Navigable topics
        /// are sorted by Order, and SortedList.Add throws if two of them share an Order. If the
        /// document is not found or has no topics, null TOC data is passed on.
        /// </summary>
        private TopicModifyArg[] GetTopicsModifyArgs(PluggableDocument document)
        {
            // only for WEB
            if (_project.Platform == PlatformConstants.WEB)
            {
                TopicTocInfo[] topicTocInfos = null;
                SortedList<int, TopicTocInfo> topicTocsByOrder = new SortedList<int, TopicTocInfo>();
 
                Document currentDoc = GetProjectDocument(document.Id);

                if (currentDoc != null)
                {
                    Topics topics = currentDoc.Topics;
                    if (topics != null && topics.Count > 0)
                    {
                        System.Collections.IEnumerator enumerator = topics.GetEnumerator();
                        enumerator.Reset();
                        while (enumerator.MoveNext())
                        {
                            Topic topic = enumerator.Current as Topic;
                            if (IsTopicNavigable(topic))
                            {
                                TopicTocInfo topicToc = new TopicTocInfo();
                                topicToc.XmlId = topic.XmlId;
                                topicToc.Url = topic.URL;
                                topicTocsByOrder.Add(topic.Order, topicToc);
                            }
                            C1.Util.Com.ReleaseTopic(ref topic);
                        }

                        topicTocInfos = new TopicTocInfo[topicTocsByOrder.Count];
                        topicTocsByOrder.Values.CopyTo(topicTocInfos, 0);

                        // Neighbours are chained: for URLs a, b, c, a gets next b, b gets prev a
                        // and next c, and c gets prev b. The first topic's prev and the last
                        // topic's next come from the nearest documents that have navigable topics.
                        if (topicTocInfos.Length > 0)  // set next && prev topics
                        {
                            for (int i = 1; i < topicTocInfos.Length; i++)
                            {
                                topicTocInfos[i].PrevTopicUrl = topicTocInfos[i - 1].Url;
                                topicTocInfos[i - 1].NextTopicUrl = topicTocInfos[i].Url;
                            }
                            // set bounds next & prev topic 
                            string prev, next;
                            GetNavigableBoundUrls(currentDoc, out prev, out next);
                            topicTocInfos[0].PrevTopicUrl = prev;
                            topicTocInfos[topicTocInfos.Length - 1].NextTopicUrl = next;
                        }
                    }
                    C1.Util.Com.ReleaseTopics(ref topics);
                    C1.Util.Com.ReleaseDocument(ref currentDoc);
                }
                return NetHelpModifyArg.GetModifyArgs(document, topicTocInfos);
            }
			
			return null;
		}

        /// <summary>
        /// An exception from Index for an unknown id is swallowed, so the result is null.
        /// </summary>
        private Document GetProjectDocument(int id)
        {
            Documents docCollection = _project.Documents;
            Document doc = null;
            try
            {
                doc = docCollection.Index(id); 
            }
            catch
            { }
            C1.Util.Com.ReleaseDocuments(ref docCollection);
            return doc;
        }

        /// <summary>
        /// prev and next stay null when no neighbouring document has a navigable topic.
        /// </summary>
        private void GetNavigableBoundUrls(Document document, out string prev, out string next)
        {
            prev = next = null;
            Topic prevDocLastTopic, nextDocFirstTopic;
            GetNavigableBoundTopics(document, out prevDocLastTopic, out nextDocFirstTopic);
            if (prevDocLastTopic != null)
            {
                prev = GetTopicUrl(prevDocLastTopic);
                C1.Util.Com.ReleaseTopic(ref prevDocLastTopic);
            }
            if (nextDocFirstTopic != null)
            {
                next = GetTopicUrl(nextDocFirstTopic);
                C1.Util.Com.ReleaseTopic(ref nextDocFirstTopic);
            }
        }

        /// <summary>
        /// For non-TOC documents the URL is prefixed with the folder of the document's name, so
        /// name "guide\setup.doc" and URL "a.htm" give "guide\a.htm". TOC topic URLs are returned
        /// as they are.
        /// </summary>
        private string GetTopicUrl(Topic topic)
        {
            string url = topic.URL;
            Document doc = topic.Document;
            if (doc.Type != SourceTypes.ST_TOC)
                url = Path.Combine(Path.GetDirectoryName(doc.Name), url);
            C1.Util.Com.ReleaseDocument(ref doc);
            return url;
        }

        private void GetNavigableBoundTopics(Document document, out Topic prev, out Topic next)
        {
            prev = next = null;
            Document prevDoc, nextDoc;
            GetNavigableBoundDocuments(document, out prevDoc, out nextDoc);
            if (prevDoc != null)
            {
                prev = GetLastNavigableTopic(prevDoc);
                C1.Util.Com.ReleaseDocument(ref prevDoc);
            }
            if (nextDoc != null)
            {
                next = GetFirstNavigableTopic(nextDoc);
                C1.Util.Com.ReleaseDocument(ref nextDoc);
            }
        }
        
        /// <summary>
        /// Keeps the navigable topic with the lowest Order, releasing the previous candidate
        /// whenever it is replaced and releasing every other topic. The caller owns the returned
        /// topic and must release it; the result is null if none qualifies.
        /// </summary>
        private Topic GetFirstNavigableTopic(Document document)
        {
            Topic firstTopic = null;
            int order = int.MaxValue;

            Topics topics = document.Topics;

            System.Collections.IEnumerator enumerator = topics.GetEnumerator();
         
         	enumerator.Reset();
            while (enumerator.MoveNext())
            {
                Topic topic = enumerator.Current as Topic;
                int topicOrder = topic.Order;
                if (topicOrder < order && IsTopicNavigable(topic))
                {
                    C1.Util.Com.ReleaseTopic(ref firstTopic);
                    order = topicOrder;
                    firstTopic = topic;
                }
                else
                {
                    C1.Util.Com.ReleaseTopic(ref topic);
                }
            }
            C1.Util.Com.ReleaseTopics(ref topics);

            return firstTopic;
        }

        /// <summary>
        /// Same as GetFirstNavigableTopic, but keeps the navigable topic with the highest Order.
        /// </summary>
        private Topic GetLastNavigableTopic(Document document)
        {
            Topic lastTopic = null;
            int order = -1;
            Topics topics = document.Topics;

            System.Collections.IEnumerator enumerator = topics.GetEnumerator();

            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                Topic topic = enumerator.Current as Topic;
                int topicOrder = topic.Order;
                if (topicOrder > order && IsTopicNavigable(topic))
                {
                    C1.Util.Com.ReleaseTopic(ref lastTopic);
                    order = topicOrder;
                    lastTopic = topic;
                }
                else
                {
                    C1.Util.Com.ReleaseTopic(ref topic);
                }
            }
            C1.Util.Com.ReleaseTopics(ref topics);

            return lastTopic;
        }

        /// <summary>
        /// Picks the document with the largest Order below this one and the one with the smallest
        /// Order above it, each only if it has a navigable topic. The continue statements keep a
        /// chosen document from being released, while replaced candidates and all other documents
        /// are released. A document with the same Order as this one is never chosen.
        /// </summary>
        private void GetNavigableBoundDocuments(Document document, out Document prev, out Document next)
        {
            prev = next = null;
            int prevOrder = -1;
            int nextOrder = int.MaxValue;
            int order = document.Order;

            Documents docs = _project.Documents;
            System.Collections.IEnumerator enumerator = docs.GetEnumerator();
            
            enumerator.Reset();
            Document doc;
            int docOrder;
            while (enumerator.MoveNext())
            {
                doc = enumerator.Current as Document;
                docOrder = doc.Order;
                if (docOrder < order && docOrder > prevOrder && HasNavigableTopics(doc))
                {
                    C1.Util.Com.ReleaseDocument(ref prev);
                    prevOrder = docOrder;
                    prev = doc;
                    continue;
                }
                if (docOrder > order && docOrder < nextOrder && HasNavigableTopics(doc))
                {
                    C1.Util.Com.ReleaseDocument(ref next);
                    nextOrder = docOrder;
                    next = doc;
                    continue;
                }
                C1.Util.Com.ReleaseDocument(ref doc);
            }

            C1.Util.Com.ReleaseDocuments(ref docs);
        }

        /// <summary>
        /// Stops at the first navigable topic; every topic that is looked at is released.
        /// </summary>
        private bool HasNavigableTopics(Document document)
        {
            bool result = false;
            Topics topics = document.Topics;
            System.Collections.IEnumerator enumerator = topics.GetEnumerator();
            
            enumerator.Reset();
            while (enumerator.MoveNext())
            {
                Topic topic = enumerator.Current as Topic;
                result = IsTopicNavigable(topic);
                C1.Util.Com.ReleaseTopic(ref topic);
                if (result)
                    break;
            }
            C1.Util.Com.ReleaseTopics(ref topics);

            return result;
        }

        /// <summary>
        /// A topic is navigable when its Order is non-negative, it is not contents-only, and its
        /// topic style auto-navigates and is neither contents-only nor mid-topic.
        /// </summary>
        private bool IsTopicNavigable(Topic topic)
        {
            if (topic.Order < 0 || topic.ContentsOnly)
                return false;

            Style style = topic.TopicType;
            bool result = style.AutoNavigate && !style.ContentsOnly && !style.MidTopic;
            C1.Util.Com.ReleaseStyle(ref style);
            return result;
        }

        /// <summary>
        /// The old importer is unhooked first, so only the current importer writes to the log.
        /// </summary>
        private void CreateImporter(string projectPath)
        {
            if (_importer != null)
            {
                _importer.MessageSended -= OnImportMessages;
            }

            _importer = new Import.Importer(projectPath);
            _importer.MessageSended += OnImportMessages;
            
        }

        #region Properties
        internal Project D2H
        {
            get { return _project; }
        }

        internal DocumentTypes DocumentTypes
        {
            get { return _docTypes; }
        }

        internal TrueHelpContext TrueHelpContext
        {
            get { return _trueHelpContext;  }
        }

        public IContext Context
		{
			get { return _context;  }
		}
		#endregion

		/// <summary>
		/// Passing the same object again does nothing. A non-Project argument leaves _project null,
		/// and the new importer then gets an empty path.
		/// </summary>
		public void OnProjectChanged(/* Project */ object newProject)
		{
			if (_project == newProject)
				return;

			if (_project != null)
                C1.Util.Com.ReleaseProject(ref _project);

			_project = newProject as Project;
			
			if (_context == null)
				_context = new D2HContext(this);
			_context.Refresh();

			CreateImporter(_project == null ? string.Empty : _project.Path);
		}

        /// <summary>
        /// Used without a project object. The project folder is the directory part of projectPath,
        /// or empty when no path is given.
        /// </summary>
        public void OnProjectChanged(string projectPath, string sourceFolder, string outputFolder, string tempFolder)
        {
            if (_project != null)
                C1.Util.Com.ReleaseProject(ref _project);
            _project = null;

			if (_context == null)
				_context = new D2HContext(this);

			string projectFolder = string.IsNullOrEmpty(projectPath) 
				? string.Empty 
				: Path.GetDirectoryName(projectPath);

			_context.Refresh(projectFolder, sourceFolder, outputFolder, tempFolder);
            
            CreateImporter(projectPath);
        }
		
		/// <summary>
		/// Each call replaces the previously loaded document types.
		/// </summary>
		public void LoadPlugins()
		{
			string installationFolder = C1.D2HGlobals.Installation.Path;
			string pluginsRoot = Path.Combine(installationFolder, "Plugins");
			
			_docTypes = new DocumentTypes();
			_docTypes.Load(pluginsRoot);
		}

		/// <summary>
		/// The plug-in is created right away so its scripts and styles reach the host. Any failure
		/// removes the entry again before the exception is rethrown.
		/// </summary>
		public void NewDocument(string filename, int fileid, string xmlsourceId)
		{
			AddDocument(filename, fileid, xmlsourceId);
			try
			{
				PluggableDocument doc = GetDocumentById(fileid);
                if (doc == null)
                    throw new Exception("Plugin document is null");
				AddScripts(doc);
                AddStyles(doc);
            }
			catch(Exception e)
			{
				DeleteDocument(fileid);
				throw e;
			}
		}
		
		/// <summary>
		/// Only registers the file; the plug-in is created later. It throws for a null source id, a
		/// duplicate file id, or a plug-in that cannot be found by the lower-cased source id.
		/// </summary>
		public void AddDocument(string filename, int fileid, string xmlsourceId)
		{
			if (xmlsourceId == null)
				throw new System.ArgumentNullException("xmlsourceId");
			
			if (_documentsTable.ContainsKey(fileid))
				throw new System.ArgumentException("fileid");

			if (_docTypes[xmlsourceId.ToLower()] == null)
				throw new System.TypeLoadException(string.Format("Plugin '{0}' for document '{1}' is not found.", xmlsourceId, filename));

			DocumentEntry entry = new DocumentEntry(filename, fileid, xmlsourceId);
			_documentsTable.Add(fileid, entry);
		}

        /// <summary>
        /// Dispose errors are ignored so that every entry is cleared. A full garbage collection is
        /// forced once the table is empty.
        /// </summary>
        public void ClearDocuments()
        {
            foreach (KeyValuePair<int, DocumentEntry> pair in _documentsTable)
            {
                DocumentEntry entry = pair.Value;
                try
                {
                    if (entry.Document is IDisposable)
                        (entry.Document as IDisposable).Dispose();
                }
                catch (Exception)
                {
                }
                entry.Document = null;
            }
            _documentsTable.Clear();

            System.GC.Collect();
        }

		/// <summary>
		/// An unknown file id is ignored, and any error while disposing the plug-in is swallowed.
		/// </summary>
		public void DeleteDocument(int fileid)
		{
			if (!_documentsTable.ContainsKey(fileid))
				return;
            DocumentEntry entry = _documentsTable[fileid];

            try
            {
                if (entry.Document is IDisposable)
                    (entry.Document as IDisposable).Dispose();
            }
            catch (Exception)
            { }
			entry.Document = null;

			_documentsTable.Remove(fileid);
		}

		/// <summary>
		/// Returns the cached plug-in, or null for an unknown id. If CreateInstance returns null,
		/// null is returned and nothing is cached, so the next call tries again. A failed Open
		/// throws FileNotFoundException and likewise caches nothing.
		/// </summary>
		public PluggableDocument GetDocumentById(int fileid)
		{
			if (!_documentsTable.ContainsKey(fileid))
				return null;

			DocumentEntry entry = _documentsTable[fileid];
			if (entry.Document != null)
				return entry.Document;

			DocumentType dt = _docTypes[entry.XmlSourceId.ToLower()];
			if (dt == null)
				throw new System.TypeLoadException(string.Format("Plugin '{0}' for document '{1}' is not found.", entry.XmlSourceId, entry.FileName));

			PluggableDocument doc = dt.CreateInstance();
			if (doc == null)
				return null;

			if (! doc.Open(entry.FileName, entry.FileId, _context))
				throw new System.IO.FileNotFoundException(string.Format("Cannot open document '{0}'.", entry.FileName));	

			entry.Document = doc;

			return doc;
		}
		
		/// <summary>
		/// The existing XML file is deleted first, so the existence check after doc.Generate shows
		/// that this run wrote it; if the file is missing, an exception is thrown.
		/// </summary>
		public void Generate(PluggableDocument doc)
		{
			string message = string.Format("Generating XML source document '{0}'", doc.XmlFilePath);
			_context.WriteLogMessage(message, MessageType.Info);
			
			if (File.Exists(doc.XmlFilePath))
				File.Delete(doc.XmlFilePath);
			
			doc.Generate();
			
			if (!File.Exists(doc.XmlFilePath))
			{
				message = string.Format("File {0} does not exist.", doc.XmlFilePath);
				throw new Exception(message);
			}
			
			message = string.Format("XML source document '{0}' successfully generated.", doc.XmlDocumentName);
			_context.WriteLogMessage(message, MessageType.Info);
		}

		/// <summary>
		/// Returns false for a null document, a missing XML file, any exception during the plug-in
		/// compile (which is logged), or a failed import. It returns true when the compile produces
		/// no XML document.
		/// </summary>
		public bool Compile(PluggableDocument doc)
		{
			if (doc == null)
				return false;

			System.Xml.XmlDocument xmldoc = null;
			
			if (! Directory.Exists(doc.WorkerDirectory))
				Directory.CreateDirectory(doc.WorkerDirectory);

			if (!File.Exists(doc.XmlFilePath))
			{
				_context.WriteLogMessage(string.Format("File {0} does not exist.", doc.XmlFilePath), MessageType.Error);
				return false;
			}

			_context.WriteLogMessage(string.Format(" Compiling XML source document '{0}'...", doc.XmlFilePath), MessageType.Info);

            HotspotInfo[] hotspotInfos;
			try
			{
                
				// Hotspots are cleared before compiling, so a failed compile leaves none.
				doc.Hotspots = null;
				doc.Compile(out xmldoc, out hotspotInfos);
				if (hotspotInfos != null)
				{
				    // Only hotspots whose StyleName matches a project character style, ignoring
				    // case, are kept; they are collected in style enumeration order.
				    List<HotspotInfo> hotspotInfoWithStylesList = new List<HotspotInfo>();
				    Styles styles = _project.get_Styles(null);
				    foreach (Style style in styles)
				    {
				        if (style.IsCharacter)
				        {
				            string skey = style.Name;
				            foreach (HotspotInfo hotspotInfo in hotspotInfos)
				            {
				                if (string.Compare(hotspotInfo.StyleName, skey, true) == 0)
				                    hotspotInfoWithStylesList.Add(hotspotInfo);
				            }
				        }
				    }
				    doc.Hotspots = hotspotInfoWithStylesList.ToArray();
				}
			}
			catch (Exception e)
			{
				_context.WriteLogMessage(e.Message, MessageType.Error);
				return false;
			}

			if (xmldoc != null)
			{
				string[] styleNames = doc.GetStyleNames();

                // The importer is cleared in the finally block, even when Import returns false or
                // throws. LoadFromDB runs before Import, SaveInDB runs only after a successful
                // import, and the worker folder is passed relative to the output folder.
                try
                {
                    _importer.LoadFromDB();
                    string workerDir = Utils.IO.GetRelativePath(doc.WorkerDirectory, _context.OutputFolder);
                    if (!_importer.Import(xmldoc, doc.Id, workerDir, styleNames))
                        return false;
                    _importer.SaveInDB(doc.Id);
                }
                finally
                {
                    _importer.Clear();
                }
			}

			return true;
		}

		public bool Build(PluggableDocument doc, bool rebuild)
		{
			if (doc == null) 
				return false;
			
			if (! Directory.Exists(doc.WorkerDirectory))
				Directory.CreateDirectory(doc.WorkerDirectory);

			if (!File.Exists(doc.XmlFilePath))
			{
				_context.WriteLogMessage(string.Format("File {0} does not exist.", doc.XmlFilePath), MessageType.Error);
				return false;
			}

			_context.WriteLogMessage(string.Format(" Writing topic files for XML source document '{0}'...", doc.XmlFilePath), MessageType.Info);

			try
			{
                TopicModifyArg[] modifyArgs = null;
                // Modify arguments are computed only when the plug-in reports it is modified by
                // the target.
                if (doc.IsModifiedByTarget)
                    modifyArgs = GetTopicsModifyArgs(doc);

				if (!doc.Build(rebuild, modifyArgs))
                    return false;
			}
			catch (Exception e)
			{
				_context.WriteLogMessage(e.Message, MessageType.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Each entry's Document is read directly, so every registered document must already have
		/// been opened through GetDocumentById.
		/// </summary>
		public void PreProcessHotspots()
		{
			if (_documentsTable == null || _documentsTable.Count == 0)
				return;

			Dictionary<string, int> topicsIdByKey, stylesIdByName;
			GetIdsByKeyTable(out topicsIdByKey, out stylesIdByName);
			foreach (DocumentEntry entry in _documentsTable.Values)
			{
                HotspotInfo[] hotspots = entry.Document.Hotspots;
				if (hotspots == null)
					continue;

				int usedHotspots = 0;
				foreach (HotspotInfo hotspot in hotspots)
				{
					int topicId = -1;
					// The key is built the same way as in GetIdsByKeyTable: XmlId followed by the
					// document Id.
					string key = hotspot.TopicXmlId + entry.Document.Id;
					if (topicsIdByKey.ContainsKey(key))
					{
						topicId = (int)topicsIdByKey[key];
						usedHotspots++;
					}

					int styleId = -1;
					if (hotspot.StyleName != null && stylesIdByName.ContainsKey(hotspot.StyleName))
					{
						styleId = (int)stylesIdByName[hotspot.StyleName];
					}

					hotspot.SetTopicId(topicId);
					hotspot.SetStyleId(styleId);
				}

				// Hotspots without a matching topic are dropped; for example, 5 hotspots with 3
				// matched topics become an array of 3. A missing style only leaves the style id at
				// -1 and keeps the hotspot. The filter reads the TopicId that SetTopicId set
				// above.
				if (usedHotspots != hotspots.Length)
				{
                    entry.Document.Hotspots = new HotspotInfo[usedHotspots];
					int pos = 0;
					foreach (HotspotInfo hotspot in hotspots)
					{
					    if(hotspot.TopicId != -1)
							entry.Document.Hotspots[pos++] = hotspot;
					}
				}
			}
		}

		public HotspotInfo[] GetHotspots(int fileid)
		{
			PluggableDocument doc = GetDocumentById(fileid);
			if (doc == null)
				return null;
			
			return doc.Hotspots;
		}

		/// <summary>
		/// Fills each footer's TopicXmlid from the document's hotspots by topic id, where the first
		/// hotspot for an id wins. The event is raised whenever the document is found, even with no
		/// footers.
		/// </summary>
		public void PostProcessHotspots(int fileid, TopicFooter[] topicFooters)
		{
			PluggableDocument doc = GetDocumentById(fileid);
			if (doc == null)
				return;

			if (topicFooters != null && topicFooters.Length > 0)
			{
				HotspotInfo[] hotspotInfos = doc.Hotspots;
				if (hotspotInfos != null && hotspotInfos.Length > 0)
				{
					Dictionary<int, string> topicXmlIdByTopicId = new Dictionary<int, string>();
					foreach (HotspotInfo hsinfo in hotspotInfos)
					{
						if (!topicXmlIdByTopicId.ContainsKey(hsinfo.TopicId))
							topicXmlIdByTopicId.Add(hsinfo.TopicId, hsinfo.TopicXmlId);
					}

					for (int i = 0; i < topicFooters.Length; i++)
					{
						TopicFooter topicFooter = topicFooters[i];
						if (topicXmlIdByTopicId.ContainsKey(topicFooter.TopicId))
						{
							topicFooter.TopicXmlid = (string)topicXmlIdByTopicId[topicFooter.TopicId];
							// Writing the element back keeps the update in the array when
							// TopicFooter is a value type, since the local variable is then a
							// copy.
							topicFooters[i] = topicFooter;
						}
					}
				}
			}

			doc.RaiseHotspotsCompiled(topicFooters);
		}

		public void AbortCurentProcess()
		{
			_context.RaiseAbortEvent();
		}

		/// <summary>
		/// Drops the extension, then makes the path relative to the project folder through
		/// Utils.IO.
		/// </summary>
		public string GetDocumentNameByPath(string fullFilePath)
		{
			return Utils.IO.GetRelativePath(Path.ChangeExtension(fullFilePath, null), Context.ProjectFolder);
        }
    }
}
