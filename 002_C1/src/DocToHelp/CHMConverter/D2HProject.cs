/*
 * Wraps a project file on disk and its D2HDatabase, and writes imported HTML help content into
 * that database: topics, TOC entries, index keywords, groups, link tags, map ids and project
 * options. The constructor opens the database only when the file exists; otherwise _database stays
 * null, Connection returns null, and the guarded methods do nothing. FixupD2HFile has to run
 * before topics are added, because it sets up window rows and fills _styleTopicTypes, which
 * AddTopic reads. ImportTOC first adds every TOC item as a topic and then, when needed, writes the
 * TOC entries themselves. Every added topic is registered in _topics, where SetDefaultTopic,
 * ProcessMapIds and the name-uniqueness loops look it up again.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace C1.DocToHelp.CHMConverter
{
    [ComVisible(false)]
    public class D2HProject : IDisposable
    {
    	/// <summary>
    	/// Set only when the constructor finds the project file; FixupD2HFile checks it and returns
    	/// early when it is false.
    	/// </summary>
    	private bool _exists = false;
        private string _fullPath = String.Empty;
        private string _projectDir = String.Empty;
        private string _projectFileName = String.Empty;
        /// <summary>
        /// Folder named "Documents" under the project folder; topic paths stored in _topics and the
        /// database are relative to it.
        /// </summary>
        private string _htmlSourceDir = String.Empty;
        private CHMProject _chmProject;
        private D2HDatabase _database;
        /// <summary>
        /// Maps a style id to its assigned topic type; FixupD2HFile fills it, and AddTopic and
        /// GetAssignedTopicType read it.
        /// </summary>
        private ListDictionary _styleTopicTypes = new ListDictionary();
        /// <summary>
        /// Order value for the next file row; AddTopic always advances it, while AddGlossary
        /// advances it only when a row was actually added.
        /// </summary>
        private int _nextOrderInFiles = 1;
        private TopicCollection _topics = new TopicCollection();
        /// <summary>
        /// Becomes true once the TOC can no longer be rebuilt from topics alone: an item with no
        /// file, a missing file, or a path used twice.
        /// </summary>
        private bool _customizeTOC = false;
        /// <summary>
        /// Callers fill this through HeadingStyleNames before FixupD2HFile passes it to the
        /// database.
        /// </summary>
        private StringCollection _headingStyleNames = new StringCollection();

        //---------------------------------------------------------------------
        
		internal D2HProject(String fileName, CHMProject chmProject)
        {
            // The back link is set before the file check, so the CHMProject can reach this object
            // even when the project file is missing.
            _chmProject = chmProject;
            _chmProject.D2HProject = this;

			FileInfo fi;
            // An invalid or missing file returns early, leaving _exists false and _database null.
            try  
            {
                fi = new FileInfo(fileName);
                if (!fi.Exists)
                {
                    return;
                }
				_fullPath = fileName;
            }
            catch
            {
				return;
            }
			_exists = true;
			_projectDir = fi.DirectoryName;
			// For example, a project at C:\Proj\a.d2h gets C:\Proj\Documents as its HTML source
			// folder.
			_htmlSourceDir = Path.Combine(_projectDir, "Documents");            
			_projectFileName = fi.Name;
			
			_database = new D2HDatabase(fileName, _chmProject);
        }

        void IDisposable.Dispose()
        {
            // _database is null when the project file was not found.
            if (_database != null)
            	((IDisposable)_database).Dispose();
        }
        
        public static String GetInstallDirectory()
        {
            // Reads the default value of this key under HKEY_LOCAL_MACHINE.
            RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\VelteNor\\Doc-To-Help\\Installation");
            string installDir = (string)key.GetValue(String.Empty, String.Empty);
            key.Close();
            
            return installDir;
        }

	    /// <summary>
	    /// A relative path is resolved against the project folder, for example "img\a.png" becomes
	    /// C:\Proj\img\a.png; a rooted path comes back unchanged.
	    /// </summary>
	    public String GetAbsolutePath(String path)
	    {
	        String retVal = path;
	        if (!Path.IsPathRooted(path))
	        {
	            retVal = Path.Combine(_projectDir, path);
	        }
	        return retVal;
	    }

		internal String GetAbsPathInHTMLSource(String path)
		{
			return GetAbsPathInHTMLSource(path, true);
		}

        // Returns an empty string if the file does not exist
        internal String GetAbsPathInHTMLSource(String path, bool checkExistense)
        {
            // A rooted path gives an empty string even if that file exists, so callers treat it
            // like a missing file.
            if (Path.IsPathRooted(path))
            {
				// RH projects often point outside of project folder
				return String.Empty;
            }
            path = Path.Combine(_htmlSourceDir, path);
            // Without the check, the combined path is returned as it is, whether or not it exists,
            // and is not normalized.
            if (!checkExistense)
				return path;
			try
			{
				// FileInfo throws on malformed paths; the catch turns that into an empty result.
				FileInfo fi = new FileInfo(path);
		        if(!fi.Exists)
		        {
		            return String.Empty;
		        }
				// FullName normalizes the path, so "sub\..\a.htm" and "a.htm" resolve to the same
				// file.
				return fi.FullName;
			}
			catch
			{
				return String.Empty;
			}
        }

        // Returns an empty string if the file does not exist
        internal String GetRelPathInHTMLSource(String absPath)
        {
            // An empty input short-circuits, so chaining this after a failed
            // GetAbsPathInHTMLSource still gives an empty string.
            if (absPath.Length == 0)
                return String.Empty;
                
			FileInfo fi;
			try
			{
				fi = new FileInfo(absPath);
		        if(!fi.Exists)
		        {
		            return String.Empty;
		        }
			}
			catch
			{
				return String.Empty;
			}
            
			// The relative form is the key that _topics uses, so lookups by path match what
			// AddTopic stored.
			return CHMProject.GetRelativePath(fi.FullName, _htmlSourceDir);
        }

        /// <summary>
        /// Renames the database's default window rows after the project's windows and records
        /// style-to-topic-type assignments; it must run before AddTopic.
        /// </summary>
        internal void FixupD2HFile()
        {            
            if (!_exists)
		    {
		       return;
		    }
			_database.Fixup(_chmProject.TOCDepth, _headingStyleNames);		    
            // Adding the default properties
            OleDbCommand cmd = Connection.CreateCommand();
            try
            {
            	// Ids of the existing window rows named "main" and "proc", which get reused below.
            	int mainWindowId = _database.GetWindowId("main");
				int procWindowId = _database.GetWindowId("proc");
				
				bool firstBossWindow = true;
				// The default window takes the "main" row. The first non-default window met takes
				// the "proc" row and, if there is one, the procedural topic type. Each later
				// window gets a new window row and a new style. The dictionary's iteration order
				// decides which window counts as first.
				foreach (DictionaryEntry de in _chmProject.Windows)
				{
					Window window = (Window)de.Value;
					if (window.IsDefault)
					{
						_database.SetWindowName(mainWindowId, window.Name);
						window.WindowId = mainWindowId;
					}
					else if (firstBossWindow) // rename Boss Procedural window
					{
						firstBossWindow = false;
						_database.SetWindowName(procWindowId, window.Name);
						if (_database.ProceduralTopicType != -1)
						{
							_database.SetStyleName(_database.ProceduralTopicType, window.Name);
							window.TopicTypeId = _database.ProceduralTopicType;
						}
						window.WindowId = procWindowId;
					}
					else // added window
					{
						window.WindowId = _database.AddWindow(window.Name);
                        window.TopicTypeId = _database.CreateStyle(window.Name, String.Empty, 99, 0, -1, 0, window.WindowId, -1, 0);
					}
					// Each window saves only after its WindowId and TopicTypeId are set.
					window.SaveToD2HProject();
				}
				
				//create the styles assign to the defined windows
            	_styleTopicTypes = _database.ReadAssignedTopicTypes();
            	
                _database.AddProperty(3, "LastDocumentType", "*");
            }
            catch
            {
            }
            finally
            {
                cmd.Dispose();
            }
        }
        
        /// <summary>
        /// Styles with no assignment give 0.
        /// </summary>
        internal int GetAssignedTopicType(int style)
        {
			if (!_styleTopicTypes.Contains(style))
				return 0;
			return (int)_styleTopicTypes[style];
        }
        
        internal void SaveProjectOptions()
        {
	        OleDbCommand cmd = null;
            try
            {
    	        // Targets are read once and shared by the default-topic and language updates.
    	        ArrayList targets = _database.ReadTargets();

                if (_chmProject.DefaultTopic.Length != 0)
                {
                    SetDefaultTopic(_chmProject.DefaultTopic, targets);
                }

                cmd = Connection.CreateCommand();
                cmd.CommandText = "SELECT [id] FROM [targets] WHERE [type] = " + 2.ToString();
                // ExecuteScalar gives null when no target row matches, and the cast then throws;
                // the catch then skips all the options after it.
                int targetId = (int)cmd.ExecuteScalar();
                if (_chmProject.BinaryTOC)
                {
                    // BinaryTOC is written only when enabled; otherwise nothing is written.
                    _database.WriteToExtenderNum(targetId, "BinaryTOC", "targets", 0, -1);
                }
                if (!_chmProject.BinaryIndex) // inverted
                {
                    _database.WriteToExtenderNum(targetId, "BinaryIndex", "targets", 0, 0);
                }
                // A language of 0 leaves the targets' language settings as they are.
                if (_chmProject.Language != 0)
                {
                    _database.SetLanguage(_chmProject.Language, targets);
                }
            }
            catch
            {
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }
        
        internal void SetDefaultTopic(String topic, int targetId)
        {
            ArrayList targetIds = new ArrayList();
            targetIds.Add(targetId);
            SetDefaultTopic (topic, targetIds);
        }
        
        internal void SetDefaultTopic(String fileName, ArrayList targetIds)
        {
            // Going to an absolute path and back drops rooted or missing files and normalizes the
            // path into the same relative form AddTopic stored, so FindByPath can match it.
            fileName = GetAbsPathInHTMLSource(fileName);
            fileName = GetRelPathInHTMLSource(fileName);
            if (fileName.Length == 0)
			    return;

            Topic topic = _topics.FindByPath(fileName);
            // Files that were never imported, or topics without a database id, leave the default
            // topic unchanged.
            if (topic != null && topic.TopicId != -1)
            {
                _database.SetDefaultTopic(topic.TopicId, targetIds);
            }
        }
               
        /// <summary>
        /// Recursive. With targetID 0, each non-root item becomes a topic before its children do,
        /// so a child's AddTopic can read its parent's TopicId. The customize flag is checked only
        /// after all children are processed, because adding them may set it.
        /// </summary>
        internal void ImportTOC(TOCItem item, int targetID)
        {
            if (item == null || Connection == null)
                return;
            // The level-0 root is a container only and never becomes a topic.
            if (targetID == 0 && item.Level != 0)
            {
                item.Topic = AddTopic(item.Title,item.Path, item.Level, item, 0);
            }
            foreach(TOCItem childItem in item)
            {
                ImportTOC(childItem,targetID);
            }
            if (_customizeTOC || targetID != 0)
            {
                // Only the root call starts the customized TOC import, so the whole tree is
                // written once.
                if (item.Level == 0)
                {
                    ImportCustomizedTOC(item, 0, targetID);
                }
            }
        }
        
        internal void SetCustomizeTOC()
        {
    		// Idempotent: the flag is set, and the log entry written, only once.
    		if (_customizeTOC)
    		    return;
			_customizeTOC = true;
			_chmProject.Log(Const.LogCustomizedTOC);
        }

		// If path is empty string creates empty HTML file for this title
        //  TopicId property of the item parameter may be set after a call
        //  If path points to a file out of the project directory or to a non-existent file
        //      it's substituted with an empty HTML file
        //  If path points to a file that was previously imported
        //      a topics table is not updated but TopicId property of existing topic will be assigned to item.TopicId
        
        internal Topic AddTopic(String title, String path, int level, TOCItem tocItem, int style)
        {       
			ExtendedLog("AddTopic: title[" + Encrypt(title) + "] path[" + Encrypt(path) + "] level:" + level.ToString() + " tocItem:" + (tocItem == null ? "no" : "yes") + " style:" + style.ToString());
			// Empty titles become "(empty)" before they are used for topics or placeholder files.
			if (title.Length == 0)
        	    title = "(empty)";				

            Topic topic = null;

            if (path.Length == 0)
            {
				SetCustomizeTOC();
            }
            else
            {
            	// A rooted path comes back empty here, and FileInfo on an empty string throws, so
            	// that case goes to the catch and is handled like a missing file.
            	path = GetAbsPathInHTMLSource(path, false);
                        
				try
				{
					FileInfo fi = new FileInfo(path);
					if (!fi.Exists)
					{
						_chmProject.Log(Const.LogHTMLFileNotFound);
						_chmProject.Log(" " + path);
						path = String.Empty;
						SetCustomizeTOC();
					}
					else
					{
						path = GetRelPathInHTMLSource(path);
					}
				}
				catch
				{
					_chmProject.Log(Const.LogHTMLFileNotFound);
					_chmProject.Log(" " + path);
					path = String.Empty;
					SetCustomizeTOC();
				}
				
				// A path imported before returns the existing topic and writes no new rows;
				// reusing it means the TOC has to be written out item by item.
				if((topic = _topics.FindByPath(path)) != null)
				{
					SetCustomizeTOC();
					return topic; // RelPath in HTML source
				}
								
				topic = new Topic(title, path, this);
            }
            
            
			bool isEmptyTopic = false;
			// A missing file only creates a placeholder when the TOC item has children, or when
			// there is no TOC item; a leaf TOC item with no file is dropped and returns null.
			if (path.Length == 0)
			{
				if (tocItem != null && tocItem.ChildCount == 0) // empty topic without children - skipping
					return null;
				// Create the empty html file
				path = CreateEmptyHTMLFile(title);
				topic = new Topic(title, path, this);

				isEmptyTopic = true;
			}
			
			// The base name is taken from the final relative path, including a placeholder file
			// name.
			String baseName = _topics.GetBaseName(path);
			topic.BaseName = baseName;
			_topics.Add(topic, _chmProject);			
						            

			// Style 11 is replaced with the database's WhatsThisStyle. Style 0 picks a heading
			// style by level, for example level 1 uses GetStyleByLevel(0); levels outside 1..9
			// give -1.
			if (style == 11)
			{
				style = _database.WhatsThisStyle;
			}
			else if (style == 0) // automatic mode - "Heading N"
			{
				style = (level > 0 && level <= 9) ? _database.GetStyleByLevel(level - 1) : -1; // starting from level 1
			}

			// The topic type starts as the style id and is replaced with the type FixupD2HFile
			// assigned to that style, if there is one.
			int topicTypeID = style;
			if (_styleTopicTypes.Contains(topicTypeID))
				topicTypeID = (int)_styleTopicTypes[topicTypeID];
				
			// if window is explicitly specified in TOC
			if (tocItem != null && tocItem.WindowName.Length != 0)
			{
				// Window names are compared without regard to case; the first window with a topic
				// type wins and overrides the style's type.
				foreach (DictionaryEntry de in _chmProject.Windows)
				{
					Window window = (Window)de.Value;
				
					if (window.TopicTypeId != -1 &&
						String.Compare(window.OriginalName, tocItem.WindowName, true) == 0)
					{
						topic.TopicTypeId = window.TopicTypeId;
						topicTypeID = window.TopicTypeId;
						break;
					}
				}
			}
			
			// Placeholder topics created from TOC items get the contents topic type, even over a
			// window chosen above.
			if (isEmptyTopic && tocItem != null && _database.ContentsTopicType != -1) {
				topicTypeID = _database.ContentsTopicType;
			}
			
			String title2 = _chmProject.TruncateForDB(topic.Title); // avoid assertion					
			ExtendedLog("AddTopic: _cmdInsertFiles: title[" + Encrypt(title2) + "] path[" + Encrypt(path) + "] style:" + style.ToString());
			// The file row is stored under "Documents\" plus the relative path, and the order
			// counter moves on for every call that gets this far.
			int fileId = _database.AddFile(Path.Combine("Documents", path), 3, _nextOrderInFiles++, 1, style, title2, baseName, level);
			if (topic == null)
				return null;
			topic.FileId = fileId;
			
			// Find the parent's topicId
			int parentTopicID = 0;
			// Parent topic id stays 0 for top-level items and for items whose parent was skipped
			// and has no Topic.
			if (tocItem != null && tocItem.Parent != null && tocItem.Parent.Topic != null)
			{
				parentTopicID = tocItem.Parent.Topic.TopicId;
			}
			
			try{
				ExtendedLog("AddTopic: _cmdInsertTopics: title[" + Encrypt(title2) + "] style:" + topicTypeID.ToString() + " parent:" + parentTopicID.ToString());
				topic.TopicId = _database.AddTopic(title2, topic.FileId, topicTypeID, 0/*HelpContextId*/, parentTopicID, style, true/*auto topics jump*/);
			}
			catch (Exception ex){
				// The file row written above stays in place; the exception is rethrown after an
				// optional message box.
				if(ExtendedLogEnabled)
					MessageBox.Show(String.Format("Error: D2HProject.AddTopic\n{0}\n topic.Title=[{1}]\n topic.Path=[{2}]", ex.Message, topic.Title, topic.Path), Const.MsgBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				throw;
			}
			ExtendedLog("AddTopic end: TopicId:" + topic.TopicId.ToString() + " FileId:" + topic.FileId.ToString());
			return topic;
        }
            
        /// <summary>
        /// Imports the TOC and marks the target as having its own TOC
        /// </summary>
        internal void ImportManualTOC(TOCItem root, int targetId)
        {
        	try{
	            // The target is marked as having its own TOC only if the import did not throw;
	            // errors are swallowed.
	            ImportTOC(root, targetId);
	            _database.SetTargetOwnTOC(targetId, -1);
	        }catch{}
        }

        internal void AddKeyword(String keyword, Topic topic)
        {
            _database.AddKeyword(keyword, 0, topic.TopicId, -1);
        }

        internal void AddGroup(String group, Topic topic)
        {
            _database.AddGroup(group, topic.TopicId, -1);
        }
        
        internal void SaveDisplayTitle(int topicId, String displayTitle)
        {
            // Skipped when there is no database or the topic has no id.
            if (Connection == null || topicId == -1) return;
            _database.SetTopicDisplayTitle(topicId, displayTitle, 0);
        }

        internal void SetTopicAsciiName(Topic topic, String asciiName)
        {
            // As this function is called from outside
            // all remapping goes here.
            asciiName = D2HDatabase.ToAscii(asciiName);
            asciiName = _chmProject.TruncateForDB(asciiName, false);
            String origName = asciiName;
            int alterIdx = 1;
            // Suffixes go onto the original name, not onto the last try: "Intro" that is taken
            // becomes "Intro_1", then "Intro_2". The base is cut so the result stays within 255
            // characters, for example a 255-character name plus "_1" keeps 253 characters.
            while (_topics.FindByAsciiName(asciiName) != null)
            {
                String tmp = "_" + alterIdx.ToString();
                int maxLength = 255 - tmp.Length;
                if (origName.Length > maxLength)
                {
                	origName = origName.Substring(0, maxLength);
                }
                asciiName = origName + tmp;
                ++alterIdx;
            }

            // The collection is updated before the database, so later uniqueness checks see the
            // new name.
            _topics.SetAsciiName(topic, asciiName);
            _database.SetTopicAsciiName(topic.TopicId, asciiName);
        }
        
		internal String AddTopicLinkTag(Topic topic, String linkTag, int auto, int style)
		{
            linkTag = Topic.GetLinkTag(D2HDatabase.ToAscii(linkTag));
            linkTag = _chmProject.TruncateForDB(linkTag, false);
            
			String origTag = linkTag;
			int alterIdx = 1;
			// Same suffix scheme as SetTopicAsciiName; the final tag is returned so the caller
			// knows which tag was stored.
			while (_topics.FindByLinkTag(linkTag) != null)
			{
				String tmp = "_" + alterIdx.ToString();
				int maxLength = 255 - tmp.Length;
                if (origTag.Length > maxLength)
                {
                	origTag = origTag.Substring(0, maxLength);
                }
                
				linkTag = origTag + tmp;
				++alterIdx;
			}
			
			_topics.AddLinkTag(topic, linkTag);
			_database.AddJump(topic.TopicId, linkTag, auto, style);
						
			return linkTag;
		}
		
		internal void ProcessMapIds(MapIds mapIds)
		{
			if (mapIds == null)
				return;
			foreach (Topic topic in _topics.Values)
			{
				// Only topics with a real file and a database id can be matched by path.
				if (topic.Path.Length != 0 && topic.TopicId != -1)
				{
					MapId mapItem = mapIds.FindByPath(topic.Path);
					if (mapItem != null && mapItem.Id != -1 && mapItem.Alias.Length != 0)
					{
						String asciiName = D2HDatabase.ToAscii(mapItem.Alias);
						// The alias becomes the ascii name only if no topic already has it; the
						// map row is added either way.
						if (_topics.FindByAsciiName(asciiName) == null)
							SetTopicAsciiName(topic, asciiName);
						_database.AddMap(topic.TopicId, mapItem.Id, 0);
					}
				}
			}
		}

        /// <summary>
        /// Sends the index to the Doc-To-Help DB
        /// </summary>
        internal void ImportIndex(IndexItem item)
        {
            if (item == null || Connection == null) return;
            
            // The level-0 root only holds children and gets no keyword row.
            if (item.Level != 0)
            {
                // Returning here skips this item's whole subtree, not just this keyword.
                if (item.Keyword.Length == 0)
                    return; // skip empty keywords

                // Top-level keywords use parent id 0; deeper ones use the id their parent got
                // earlier in the recursion.
                int parentKeywordId = 0;
                if (item.Parent != null && item.Parent.KeywordId != -1)
                {
                    parentKeywordId = item.Parent.KeywordId;
                }

                item.KeywordId = _database.InsertKeyword(_chmProject.TruncateForDB(item.Keyword), parentKeywordId, 0);

                foreach (Topic topic in item.Topics)
                {
                    _database.AddIndex(topic.TopicId, item.KeywordId, 0);
                }
            }

            foreach (IndexItem childItem in item)
            {
                ImportIndex(childItem);
            }
        } 
        
		internal void AddAttributes(StringCollection attrs)
		{
			// An empty list is still written when _chmProject.IsRoboHelp is set.
			if (attrs.Count == 0 && !_chmProject.IsRoboHelp)
				return;
			_database.SetBuildAttributes(attrs);			
		}
		
		internal void AddRelatedTopicsGroups(Hashtable relTopicGroups)
		{
			foreach (string groupName in relTopicGroups.Keys)
			{
				// Each group has its own try, so a failure stops only the rest of that group's
				// associations.
				try{
					ArrayList topics = (ArrayList)relTopicGroups[groupName];
					int groupId = _database.InsertGroup(_chmProject.TruncateForDB(groupName), 0);
					foreach (Topic topic in topics)
					{
						_database.AddAssoc(topic.TopicId, groupId, 0);
					}
				}catch{}
			}
		}
		
		internal int AddGlossary(String glossFileName)
		{
			int fileId = 0;
			// The current order value is passed, and the counter advances only when the database
			// reports a row was added.
			if (_database.AddGlossary(Path.Combine("Documents", glossFileName), _topics.GetBaseName(glossFileName), 3, _nextOrderInFiles, true, out fileId))
    		   _nextOrderInFiles++;
		   return fileId;
		}
		
        private void AddTOCEntry(TOCItem item, int prevChildTOCId, int targetId)
        {
            // Topic id stays 0 for items without an imported topic.
            int topicId = 0;
            if (item.Topic != null && item.Topic.TopicId != -1)
            {
                topicId = item.Topic.TopicId;
            }
            int parentTOCId = 0;
            if (item.Parent != null && item.Parent.TOCId != -1)
            {
                parentTOCId = item.Parent.TOCId;
            }
            Object title;
            // && binds tighter than ||, so the title is stored as DBNull when it is empty, or when
            // the item has a topic whose title is the same; otherwise the item's own title is
            // stored.
            if (topicId != 0 && item.Topic.Title == item.Title || item.Title.Length == 0)
            {
				title = DBNull.Value;
            }
            else
            {
                title = item.Title;
            }
            
            // The new TOCId is kept on the item so its children and its next sibling can refer to
            // it.
            item.TOCId = _database.AddTOCEntry(topicId, parentTOCId, prevChildTOCId, title, (item.ChildCount != 0 ? true : false), targetId);
        }
        
        private void ImportCustomizedTOC(TOCItem item, int prevChildTOCId, int targetId)
        {
            if (item == null || Connection == null)
                return;

            // Only the root call marks the target's TOC as edited.
            if (item.Level == 0)
            {
                _database.SetTargetTOCEdited(targetId, 1);
            }

            if (item.Level != 0)
            {
                AddTOCEntry(item, prevChildTOCId, targetId);
            }
            
            // The first child has no previous sibling (0); each later child is linked after the
            // previous sibling's TOCId.
            prevChildTOCId = 0;
            foreach (TOCItem childItem in item)
            {
                ImportCustomizedTOC(childItem, prevChildTOCId, targetId);
                prevChildTOCId = childItem.TOCId;
            }
        }
        
        private string CreateEmptyHTMLFile(String title)
        {
        	// "_D2H_" plus the ascii title, cut to 80 characters including the prefix; then
        	// name.htm, name1.htm, name2.htm and so on are tried until one does not exist.
        	String fileNameAscii = "_D2H_" + D2HDatabase.ToAscii(title);
        	if (fileNameAscii.Length > 80)
        	    fileNameAscii = fileNameAscii.Substring(0, 80);
			String fileName;
			String absFileName;
			for (int i = 0; ; i++)
			{
				fileName = fileNameAscii;
				if (i > 0) fileName += i.ToString();
				fileName += ".htm";
				absFileName = Path.Combine(_htmlSourceDir, fileName);
				if (!File.Exists(absFileName))
				    break;
			}

            _chmProject.CreateEmptyFile(absFileName, title);

            // Returns the bare file name, which is already relative to the HTML source folder, as
            // AddTopic expects.
            return fileName;
        }
        
        private void ExtendedLog(String message) {
        	_chmProject.ExtendedLog(message);
        }
        
        private String Encrypt(String val){
        	return _chmProject.Encrypt(val);
        }
        internal String FullPath {
        	get {
        		return _fullPath;
        	}
        }
        internal String HtmlSourceDir {
        	get {
        		return _htmlSourceDir;
        	}
        }
        internal CHMProject CHMProject
        {
            get
            {
                return _chmProject;
            }
        }
        /// <summary>
        /// Null when the project file was missing; TOC, index and display-title imports check for
        /// that.
        /// </summary>
        internal OleDbConnection Connection
        {
            get
            {
                if (_database != null) return _database.Connection;
                return null;
            }
        }

	    internal D2HDatabase Database
	    {
	    	get
	    	{
	    		return _database;
	    	}
	    }
                
        internal TopicCollection Topics
        {
            get
            {
                return _topics;
            }
        }
        
        internal bool Exists {
        	get {return _exists;}
        }
        
        internal StringCollection HeadingStyleNames {
        	get {return _headingStyleNames;}
        }
    	private bool ExtendedLogEnabled {
    		get {return _chmProject.ExtendedLogEnabled;}
    	}
        
    }
}
