/*
 * Opens a help project through a server object and its database, and caches its windows, target
 * types, topic types and styles. It then writes converted content into the project: files, styles,
 * topics with their jumps, maps and keywords, the table of contents, the index, and target
 * settings. Open(fileName) must run before the members that read the database or those caches.
 * Topics added through AddTopics are kept in Topics for lookup by link tag, and their keywords
 * gather in Index until SaveIndex writes them. Most failures on a single item become warnings
 * through the IFeedback sink, so the rest of the import goes on.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using C1.DocToHelp.CHMConverter;
using C1.Util.Collections;
using C1.Util.Win7;

namespace C1.DocToHelp.RTFConverter
{
	internal enum RTFLinkType
	{
		None = 0,
		TopicLink = 1,
		PopupLink = 2,
		GroupLink = 3,
		KeywordLink = 4,
		Macro = 5
	}

	internal enum RTFFootnoteType
	{
		Unknown = 0,
		LinkTag = 1,
		DisplayTitle = 2,
		Keyword = 3,
		Group = 4,
		Browse = 5,
		Window = 6,
		Macro = 7,
		Attribute = 8
	};

	internal enum RTFStatementType
	{
		Bitmap = 0,
		Button = 1,
		Window = 2,
		Multimedia = 3
	};
	
	/// <summary>
	/// Owns the server and database for one project, and disposing it releases both.
	/// </summary>
	internal class D2HProject : IDisposable
	{
		private C1.DocToHelp.CHMConverter.D2HServer _server;
		private C1.DocToHelp.CHMConverter.D2HDatabase _database;
		private C1.DocToHelp.CHMConverter.IFeedback _feedback;
		private D2HStyles _styles;
		/// <summary>
		/// Maps window name to database window id; ReadWindows fills it and AddWindow extends it.
		/// </summary>
		private Hashtable _windows;
		/// <summary>
		/// Maps target id to target type code; GetTargetIds(int) unboxes each value as a short.
		/// </summary>
		private Hashtable _targets;
		/// <summary>
		/// A case-insensitive set of character style names, with key and value equal, consulted by
		/// GetUniqueTopicTypeName.
		/// </summary>
		private Hashtable _charStyles;
		/// <summary>
		/// Topic types keyed by GenerateKey; types named in RTFConst.TopicType.Specials go to
		/// _specialTypes instead.
		/// </summary>
		private TopicTypes _topicTypes;
		private TopicTypes _specialTypes;
		
		private string _projectDir = String.Empty, _fileName = String.Empty, _wordSourceDir = String.Empty;
		/// <summary>
		/// Holds only topics that received a nonzero database id, and SetDefaultTopic looks them up
		/// by link tag.
		/// </summary>
		private RTFTopics _topics = new RTFTopics();
		/// <summary>
		/// Keywords gathered by AddTopic; nothing reaches the database until SaveIndex.
		/// </summary>
		private Index _index;

		internal D2HProject(IFeedback feedback)
		{
			_feedback = feedback;
			_server = new D2HServer();
			_index = new Index();
		}
		
		/// <summary>
		/// _server is created in the constructor and is disposed unconditionally, while _database
		/// exists only once Open(fileName) has reached its creation.
		/// </summary>
		void IDisposable.Dispose()
		{
			((IDisposable)_server).Dispose();

			if (_database != null)
				((IDisposable)_database).Dispose();
		}

		internal D2HDatabase Database
		{
			get { return _database; }
		}
		internal Index Index
		{
			get { return _index; }
		}
		internal String FullName
		{
			get { return _fileName; }
		}
		internal String WordSourceDir
		{
			get { return _wordSourceDir; }
		}
		internal RTFTopics Topics
		{
			get { return _topics; }
		}
		internal D2HStyles Styles
		{
			get { return _styles; }
		}
		internal Hashtable Windows
		{
			get { return _windows; }
		}
		internal TopicTypes TopicTypes
		{
			get { return _topicTypes; }
		}
		internal TopicTypes SpecialTypes
		{
			get { return _specialTypes; }
		}
		internal void Open(String fileName)
		{
			_fileName = fileName;

			_projectDir = Path.GetDirectoryName(_fileName);
			// The Documents folder beside the project file is the base that GetAbsPathInWordSource
			// resolves against.
			_wordSourceDir = Path.Combine(_projectDir, "Documents");

			try
			{
				_server.OpenProject(fileName);
				_database = new C1.DocToHelp.CHMConverter.D2HDatabase(fileName, _feedback);
				_windows = _database.ReadWindows();
				_targets = _database.ReadTargetTypes();
				LoadTopicTypes();
				// LoadStyles is what creates _charStyles, so GetUniqueTopicTypeName and
				// AddCharacterStyle depend on Open having completed.
				LoadStyles();
			}
			catch (Exception e)
			{
				// Callers get a plain Exception that carries only the message; the original
				// exception type and stack trace are not kept.
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// Only the server is opened here, and the database, windows, targets, topic types and
		/// styles stay unloaded.
		/// </summary>
		internal void Open(object d2h, String fileName)
		{
			_server.OpenProject(d2h, fileName);
		}

		internal void Refresh()
		{
			//Update targets as they can be deleted in D2H
			_targets = _database.ReadTargetTypes();
		}

		private void LoadStyles()
		{
			_styles = new D2HStyles();

			ArrayList list = _database.ReadTopicStyles();
			foreach (object[] item in list)
				_styles.Add(new D2HStyle(item));

			list = _database.ReadCharacterStyles();
			// Hashtable.Add throws if ReadCharacterStyles returns two names that differ only in
			// case.
			_charStyles = CollectionsUtil.CreateCaseInsensitiveHashtable();
			foreach (string sname in list)
				_charStyles.Add(sname, sname);

		}

		private void LoadTopicTypes()
		{
			//Add Mid-Topic. We need this style always. 
			_database.AddTopicType("Mid-Topic", 0, 0, 0, 0, 0, -1, 0, 0);

			//Add Untitled Mid-Topic. We need this style always. 
			_database.AddTopicType("Untitled Mid-Topic", 0, 0, 0, 0, -1, -1, 0, 0);

			// ReadTopicTypes runs after the two inserts above, so both built-in types load here
			// too. By the parameter order of AddTopicType below, their -1 values fill the MidTopic
			// slot, and for the second type the Untitled slot as well.
			_topicTypes = new TopicTypes();
			_specialTypes = new TopicTypes();
			ArrayList list = _database.ReadTopicTypes();
			TopicType topicType;
			foreach (object[] item in list)
			{
				topicType = new TopicType(item);
				// Each type goes into exactly one of the two collections.
				if (IsSpecialTopicType(topicType))
					LoadTopicType(topicType, _specialTypes);
				else
					LoadTopicType(topicType, _topicTypes);
			}
		}

		/// <summary>
		/// On entry Window holds a window id, which Convert.ToInt32 parses and which is replaced by
		/// the window name, or by an empty string when no window has that id. A non-numeric value
		/// throws.
		/// </summary>
		private void LoadTopicType(TopicType topicType, TopicTypes topicTypes)
		{
			//Replace window macro with window name
			topicType.Window = GetWindowName(Convert.ToInt32(topicType.Window));

			//The Autobutton attribute is not supported in RTFConverter - uncheck it in Project too
			if (topicType.AutoBottons)
			{
				// The in-memory flag is cleared even when the database update fails.
				topicType.AutoBottons = false;
				try
				{
					_database.UpdateStyleDefaultValue(topicType.Id, "autobuttons", false);
				}
				catch { ;}
			}

			//Generate key for topicType
			int key = topicType.GenerateKey();
			// When two types produce the same key, the first one loaded is kept.
			if (!topicTypes.Contains(key))
				topicTypes.Add(key, topicType);
		}

		/// <summary>
		/// Uses a case-insensitive comparison of the whole name.
		/// </summary>
		private bool IsSpecialTopicType(TopicType topicType)
		{
			foreach (string value in RTFConst.TopicType.Specials)
				if (String.Compare(topicType.Name, value, true) == 0)
					return true;

			return false;
		}

		/// <summary>
		/// Reverse lookup through a linear scan of _windows. Equals on the boxed value matches only
		/// an Int32 with the same value.
		/// </summary>
		private string GetWindowName(int id)
		{
			foreach (DictionaryEntry entry in _windows)
				if (entry.Value.Equals(id))
					return (string)entry.Key;
			return String.Empty;
		}

		#region Add methods
		internal void AddRTFFile(RTFFile rtfFile)
		{
			// The file is stored relative to the project folder, and the returned id goes back
			// into rtfFile.Id.
			string path = RTFConverter.GetRelativePath(rtfFile.Destination, _projectDir);
			rtfFile.Id = _database.AddFile(path, 0, rtfFile.Order, 0, -1, String.Empty, rtfFile.BaseName, 1);
		}

		/// <summary>
		/// A topic type that already has the style's name is renamed first, so the two cannot share
		/// a name. A zero id throws a bare Exception, and the style is then not cached.
		/// </summary>
		internal void AddStyle(D2HStyle style)
		{
			//Rename topic type
			RenameDuplicateTopicType(style.Name);
			style.Id = _server.AddStyle(style.Name, style.Type);
			if (style.Id == 0)
				throw new Exception();
			_styles.Add(style);
		}

		private void RenameDuplicateTopicType(string styleName)
		{
			if (!_topicTypes.Contains(styleName))
				return;

			// If renaming fails the error is swallowed and the topic type keeps its name.
			try
			{
				TopicType topicType = _topicTypes[styleName];
				string newTitle = GetUniqueTopicTypeName(styleName);
				_database.SetTopicTypeName(topicType.Id, newTitle);
				topicType.Name = newTitle;
			}
			catch { ;}
		}

		/// <summary>
		/// Appends a counter that starts at 1 until no topic type, style or character style uses
		/// the name. For example "Note" gives "Note1", or "Note2" if "Note1" is taken.
		/// </summary>
		internal string GetUniqueTopicTypeName(string baseName)
		{
			int i = 1;
			string name = baseName + i.ToString();
			while (_topicTypes.Contains(name) || _styles.Contains(name) || _charStyles.Contains(name))
			{
				name = baseName + (++i).ToString();
			}
			return name;
		}

		internal void AddCharacterStyle(string name, int behavior, int linkType, bool affectsAppearance, bool hidden)
		{
			// Spaces are removed before ToAscii and a dot is prefixed, so "Code Sample" becomes
			// "." plus ToAscii("CodeSample").
			string styleName = "." + D2HDatabase.ToAscii(name.Replace(" ", String.Empty));
			try
			{

				_database.CreateCharacterStyle(name, styleName, behavior, linkType, Convert.ToInt32(affectsAppearance), Convert.ToInt32(hidden));
				// The name is recorded only after the database call succeeds. A name already in
				// the table throws here and also ends in the warning.
				_charStyles.Add(name, name);
			}
			catch
			{
				_feedback.AddWarning(String.Format(RTFConst.Warning.ErrorCreateCharacterStyle, name));
			}
		}

		/// <summary>
		/// The window must enter _windows before UpdateWindow, because UpdateWindow finds the id by
		/// name. A duplicate name throws.
		/// </summary>
		internal int AddWindow(HPJWindow window)
		{
			int id = _database.AddWindow(window.Name);
			//Update hashtable with windows window
			_windows.Add(window.Name, id);
			//Update values
			UpdateWindow(window);
			return id;
		}

		internal void UpdateWindow(HPJWindow window)
		{
			int buttons = window.Buttons;
			int id = (int)_windows[window.Name];
			ArrayList list = GetTargetIds(0);
			foreach (int target in list)
			{
				// Targets of type 0 get the full window record. Each button bit becomes -1 when
				// set and 0 when clear, so buttons = 513 gives ShowContents and ShowFind -1 and
				// the rest 0.
				_database.UpdateWinHelpWindow(id, window.Caption, window.Rectangle, window.ScrollingColor, window.NonscrollingColor,
					- Convert.ToInt32((buttons & 1) != 0),           //ShowContents
					- Convert.ToInt32((buttons & 16384) != 0),			//ShowOutline
					- Convert.ToInt32((buttons & 512) != 0),				//ShowFind
					- Convert.ToInt32((buttons & 1024) != 0),			//ShowFindSetup
					- Convert.ToInt32((buttons & 32768) != 0),		//ShowFontControl
					- Convert.ToInt32((buttons & 4096) != 0),				//ShowIndex
					- Convert.ToInt32((buttons & 2048) != 0),				//ShowHelpTopics
					- Convert.ToInt32((buttons & 256) != 0),			//ShowIndexSetup
					- Convert.ToInt32((buttons & 8192) != 0),			//ShowRulerInfo
					- Convert.ToInt32((window.State & 1) != 0),			//PopUpWindow
					- Convert.ToInt32((window.State & 2) != 0),		//Maximised
					window.Macros.ToString(), target);
			}

			// Targets of type 2 receive only the caption.
			list = GetTargetIds(2);
			foreach (int target in list)
				_database.SetWindowCaption(id, window.Caption, target);
		}

		internal void AddTopicType(int key, TopicType topicType)
		{
			// Stays 0 when the topic type names no known window.
			int windowId = 0;
			//Check if topic type topicType.Window exists in windows array
			if (_windows.Contains(topicType.Window))
				windowId = (int)_windows[topicType.Window];

			// Convert.ToInt32 on these bools gives 1 for true, unlike the -1 used in UpdateWindow
			// and LoadTopicTypes.
			topicType.Id = _database.AddTopicType(
						topicType.Name,
						Convert.ToInt32(topicType.AutoNavigate),
						Convert.ToInt32(topicType.AutoBottons),
						Convert.ToInt32(topicType.ContentsOnly),
						windowId,
						Convert.ToInt32(topicType.Untitled),
						Convert.ToInt32(topicType.MidTopic),
						Convert.ToInt32(topicType.Nonscrolling),
						Convert.ToInt32(topicType.SuppressEmpty));

			_topicTypes.Add(key, topicType);
		}

		#region Topic Type AddItem
		/// <summary>
		/// Topics are added in collection order, and a child reads its parent's Id, so each parent
		/// must precede its children.
		/// </summary>
		internal void AddTopics(RTFTopics topics, int file)
		{
			foreach (RTFTopic topic in topics)
				AddTopic(topic, file);
		}

		private void AddTopic(RTFTopic topic, int file)
		{
			//if topic.Parent is null than it is a top level topic - belongs to MAIN book
			int parent = (topic.Parent == null) ? 0 : topic.Parent.Id;
			// A failed insert becomes a warning, and groups, keywords, properties, jumps and maps
			// are all skipped for that topic.
			try
			{
				topic.Id = _database.AddTopic(
						topic.Title,
						file,
						topic.TopicType.Id,
						topic.Order,
						parent,
						topic.Style.Id,
						false);
			}
			catch (Exception e)
			{
				_feedback.AddWarning(String.Format(RTFConst.Warning.ErrorCreateTopic, topic.Title, e.Message));
				return;
			}
			// Groups and keywords are recorded before the zero-id check below, so they are written
			// even for a topic whose id is 0.
			foreach (string group in topic.Groups)
				_database.AddGroup(group, topic.Id, -1);

			foreach (String key in topic.Keywords)
				_index.Add(key, topic.Id);

			if (topic.Id == 0)            //if error
				return;
			// Only topics with a nonzero id become findable by SetDefaultTopic.
			_topics.Add(topic);
			{
				string topicProp;
				//Condition
				topicProp = topic.Condition;
				if (topicProp != String.Empty)
					_database.SetTopicCondition(topic.Id, topicProp, -1);

				//Display in Popup (Display Title)
				if (topic.DisplayTitle != String.Empty)
					_database.SetTopicDisplayTitle(topic.Id, topic.DisplayTitle, -1);

				//"TOC Title" (Contents Title)
				if (topic.ContentsTitle != String.Empty)
					_database.SetTopicContentsTitle(topic.Id, topic.ContentsTitle, -1);

				// Each optional property is written only when it is non-empty.
				if (topic.Macros.Count != 0)
					_database.SetTopicWinHelpMacro(topic.Id, topic.Macros.ToString(), -1);
			}

			//set as default
			if (topic.IsDefault)
				_database.SetDefaultTopic(topic.Id, GetTargetIds());

			//Add Jumps
			AddTopicLinkTags(topic, topic.LinkTags, -1);
			// LinkTags pass -1 and UserTags pass 0 as the auto argument to AddJump.
			AddTopicLinkTags(topic, topic.UserTags, 0);

			//Map
			AddTopicMap(topic);
		}

		/// <summary>
		/// A failing tag produces a warning and the remaining tags are still added.
		/// </summary>
		private void AddTopicLinkTags(RTFTopic topic, StringList linkTags, int auto)
		{
			foreach (string linkTag in linkTags)
				try
				{
					_database.AddJump(topic.Id, linkTag, auto);
				}
				catch (Exception e)
				{
					_feedback.AddWarning(String.Format(RTFConst.Warning.ErrorCreateTopicLinkTag, linkTag, topic.Title, e.Message));
				}
		}

		/// <summary>
		/// Each context id is mapped on its own, so one failure does not stop the rest.
		/// </summary>
		private void AddTopicMap(RTFTopic topic)
		{
			foreach (int contextId in topic.ConextIds)
				try
				{
					_database.AddMap(topic.Id, contextId, -1);
				}
				catch (Exception e)
				{
					_feedback.AddWarning(String.Format(RTFConst.Warning.ErrorCreateTopicContextId, contextId.ToString(), topic.Title, e.Message));
				}
		}
		#endregion
		/// <summary>
		/// A null argument asks the server to rebuild the table of contents. Otherwise the given
		/// items are written to target 0, logged, and target 0 is marked as edited, ignoring any
		/// failure in that mark.
		/// </summary>
		internal void AddContents(Contents contents)
		{
			if (contents == null)
			{
				//Rebuild TOC
				if (!_server.RebuildTOC())
				{
					_feedback.AddWarning(RTFConst.Warning.ErrorCreateAutoContents);
				}
			}
			else
			{
				AddTOCItems(contents.Items, 0);
				_feedback.Log(Const.LogCustomizedTOC);
				//Mark as custom TOC
				try
				{ 
					_database.SetTargetTOCEdited(0, 1);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Items that are neither books nor linked to a topic (Topic == 0) are skipped and never
		/// become the previous sibling. Children are written right after their parent with a fresh
		/// sibling chain.
		/// </summary>
		private void AddTOCItems(ArrayList tocItems, int targetId)
		{
			TOCItem aPrevItem = null;
			foreach (TOCItem item in tocItems)
			{
				if (item.IsBook || item.Topic != 0)
				{
					//Add books and pages
					try
					{
						AddTOCItem(item, aPrevItem, targetId);
					}
					catch (Exception e)
					{
						_feedback.AddWarning(e.Message + String.Format(RTFConst.Warning.ErrorWriteTOCItem, item.Title));
						// A failed item loses its children and does not become the previous
						// sibling.
						continue;									
					}

					if (item.Children != null)
						AddTOCItems(item.Children, targetId);
					aPrevItem = item;
				}
			}
		}

		/// <summary>
		/// Reads Id from the previous sibling and the parent, which AddTOCItems has already
		/// written.
		/// </summary>
		private void AddTOCItem(TOCItem item, TOCItem previous, int targetId)
		{
			//If previous equals null than it is first item so prevID = 0
			int prevID = (previous == null) ? 0 : previous.Id;
			//If item.Parent equals null than it is top level item so parentID = 0
			int parentID = (item.Parent == null) ? 0 : item.Parent.Id;
			// A null title is stored as a database null rather than an empty string.
			object title = (item.Title != null) ? (object)item.Title : DBNull.Value;
			item.Id = _database.AddTOCEntry(item.Topic, parentID, prevID, title, item.IsBook, targetId);
		}

		/// <summary>
		/// Any exception stops the remaining steps silently, which can leave items written without
		/// the own-TOC and edited marks.
		/// </summary>
		internal void ImportManualTOC(TOCItem root, int targetId)
		{
			try
			{
				AddTOCItems(root.Children, targetId);
				_database.SetTargetOwnTOC(targetId, -1);
				_database.SetTargetTOCEdited(targetId, 1);
			}
			catch { } //skip errors 
		}

		/// <summary>
		/// Top-level keywords get parent 0, and AddKeyword writes their children recursively.
		/// </summary>
		internal void SaveIndex()
		{
			foreach (Keyword keyword in _index)
				AddKeyword(keyword, 0);
		}

		/// <summary>
		/// If the insert fails, the keyword and its subtree are skipped. If one index row fails,
		/// the remaining topics and all children of that keyword are skipped.
		/// </summary>
		private void AddKeyword(Keyword keyword, int parent)
		{
			int id = 0;
			try
			{
				id = _database.InsertKeyword(keyword.Name, parent, -1);
			}
			catch (Exception e)
			{
				_feedback.AddWarning(e.Message + String.Format(RTFConst.Warning.ErrorWriteKeyword, keyword.Name));
				return;						
			}

			foreach (int topicId in keyword.Topics)
			{
				try
				{
					_database.AddIndex(topicId, id, 2);
				}
				catch (Exception e)
				{
					_feedback.AddWarning(e.Message + String.Format(RTFConst.Warning.ErrorWriteIndex, keyword.Name));
					return;
				}
			}

			foreach (Keyword child in keyword.Children.Values)
				AddKeyword(child, id);
		}
		
		internal bool AddGlossary(RTFFile rtfFile)
		{
			int id;
			// A base name of "Glossary" gives the relative path "Documents\Glossary.doc".
			string path = Path.Combine("Documents", rtfFile.BaseName) + ".doc";
			bool result = _database.AddGlossary(path, rtfFile.BaseName, 0, rtfFile.Order, true, out id);
			// The out id is stored whether or not AddGlossary reports success.
			rtfFile.Id = id;
			return result;
		}

		internal void AddAttribute(Attribute attribute)
		{
			attribute.Id = _database.AddBuildAttribute(attribute.Name, attribute.Enabled);	
		}
		#endregion

		internal void SetTopicContentsTitle(RTFTopic topic)
		{
			_database.SetTopicContentsTitle(topic.Id, topic.ContentsTitle, -1);
		}

		#region Set methods
		/// <summary>
		/// Gives each topic a lowercase ASCII name that is unique within the run. Titles "Intro",
		/// "intro" and "INTRO" yield "intro", "intro_1" and "intro_2", in the order ReadTopics
		/// returns them.
		/// </summary>
		internal void SetTopicsAsciiName()
		{
			Hashtable hash = new Hashtable();
			Hashtable topics = _database.ReadTopics();
			foreach (DictionaryEntry entry in topics)
			{
				int id = Convert.ToInt32(entry.Key);
				string title = Convert.ToString(entry.Value);
				string asciiName = D2HDatabase.ToAscii(title).ToLower();
				string name = asciiName;
				int i = 1;
				while (hash.Contains(asciiName))
				{
					string suffix = "_" + i.ToString();
					// The base is cut only when a suffix is added, so that base plus suffix fits
					// 255 characters. A 260-character name with "_1" is cut to 253 characters,
					// then "_1" is appended.
					int lenght = 255 - suffix.Length;
					if (name.Length > lenght)
						name = name.Substring(0,lenght);
					asciiName = name + suffix;
					i++;
				}
				try
				{
					_database.SetTopicAsciiName(id, asciiName);
					// A name is reserved only once the database accepts it.
					hash.Add(asciiName, id);
				}
				catch { }			//skip errors
			}
		}

		/// <summary>
		/// Deletes all build attributes and re-adds the disabled ones, then the enabled ones,
		/// copying each returned id back to the attribute with that name.
		/// </summary>
		internal void SetAttributes(Attributes attributes)
		{
			StringCollection enabled = new StringCollection();
			StringCollection disabled = new StringCollection();

			foreach (Attribute attribute in attributes)
				if (attribute.Enabled)
					enabled.Add(attribute.Name);
				else
					disabled.Add(attribute.Name);

			_database.DeleteBuildAttributes();
			Hashtable newAttributes = _database.AddBuildAttributes(disabled);
			foreach (DictionaryEntry entry in newAttributes)
				if (attributes.Contains((string)entry.Value))
					attributes[(string)entry.Value].Id = (int)entry.Key;

			newAttributes = _database.AddBuildAttributes(enabled);
			foreach (DictionaryEntry entry in newAttributes)
				if (attributes.Contains((string)entry.Value))
					attributes[(string)entry.Value].Id = (int)entry.Key;

			// At this point newAttributes holds only the enabled set, so only those are assigned
			// to the targets.
			_database.AssignAttributes(newAttributes, _targets);
		}

		/// <summary>
		/// Attributes with id 0 were never stored, so they are skipped.
		/// </summary>
		internal void SetAttributes(int target, Attributes attributes)
		{
			foreach (Attribute attribute in attributes)
				if (attribute.Id != 0)
					if (attribute.Enabled)
						_database.AssignAttribute(attribute.Id, target);
					else
						_database.UnassignAttribute(attribute.Id, target);
		}

		internal void SetWinHelpMacros(string text)
		{
			ArrayList targetIds = GetTargetIds(0);
			foreach (int id in targetIds)
				_database.SetWinHelpMacros(id, text);
		}

		internal void SetTitle(string text)
		{
			_database.SetTargetsTitle(text);
		}

		internal void SetCitation(string text)
		{
			ArrayList targetIds = GetTargetIds(0);
			foreach (int id in targetIds)
				SetCitation(id, text);
		}

		internal void SetCitation(int target, string text)
		{
			_database.SetTargetCitation(target, text);
		}

		internal void SetCopyright(string text)
		{
			ArrayList targetIds = GetTargetIds(0);
			foreach (int id in targetIds)
				SetCopyright(id, text);
		}

		internal void SetCopyright(int target, string text)
		{
			_database.SetTargetCopyright(target, text);
		}

		internal void SetCompression(int value)
		{
			ArrayList targetIds = GetTargetIds(0);
			foreach (int id in targetIds)
				SetCompression(id, value);
		}

		internal void SetCompression(int target, int value)
		{
			_database.SetTargetCompression(target, value);
		}

		/// <summary>
		/// The base name goes to all targets, whatever their type.
		/// </summary>
		internal void SetBaseName(string text)
		{
			ArrayList targetIds = GetTargetIds();
			foreach (int id in targetIds)
				SetBaseName(id, text);
		}

		internal void SetBaseName(int target, string text)
		{
			_database.SetTargetBaseName(target, text);
		}

		internal void SetLanguage(int value)
		{
			_database.SetLanguage(value, GetTargetIds());
		}

		internal void SetAttributeExpression(string expression)
		{
			// -1 means no default target, and then nothing is written.
			if (_database.DefaultTarget != -1)
				_database.SetTargetAttributeExpression (_database.DefaultTarget, expression);
		}
		
		/// <summary>
		/// Returns false when no template has oldName or when renaming throws.
		/// </summary>
		internal bool RenameTemplate(string oldName, string newName)
		{
			Hashtable hashTemplate = _database.ReadTemplates();
			if (!hashTemplate.Contains(oldName))
				return false;
			int id = Convert.ToInt32(hashTemplate[oldName]);
			try
			{
				_database.SetFileName(id, newName);
				return true;
			}
			catch { return false; }
		}

		/// <summary>
		/// Uses the first matching target in Hashtable order, which is unspecified when several
		/// targets share the type.
		/// </summary>
		internal bool SetDefaultTargetType(int type)
		{
			ArrayList list = GetTargetIds(type);
			if (list.Count != 0)
				SetDefaultTarget((int)list[0]);
			else 
				return false;

			return true;
		}

		internal void SetDefaultTarget(int id)
		{
			_database.SetDefaultTarget(id);
		}

		/// <summary>
		/// Returns false when no added topic has the link tag.
		/// </summary>
		internal bool SetDefaultTopic(int target, string linkTag)
		{
			if (!_topics.Contains(linkTag))
				return false;
			_database.SetDefaultTopic(_topics[linkTag].Id, target);
			return true;
		}

		internal bool SetDefaultTemplate(string name)
		{
			Hashtable hashTemplate = _database.ReadTemplates();
			if (!hashTemplate.Contains(name))
				return false;
			int id = Convert.ToInt32(hashTemplate[name]);
			SetDefaultTemplate(id);
			return true;
		}
		internal void SetDefaultTemplate(int id)
		{
			_database.SetProjectDefaultTemplate(id);
		}

		/// <summary>
		/// Template id 0 is written to all targets.
		/// </summary>
		internal void UnassignTargetsTemplate()
		{
			ArrayList targets = GetTargetIds();
			foreach (int target in targets)
				_database.SetTargetTemplate(target, 0);
		}
		#endregion

		#region Utility functions
		private ArrayList GetTargetIds()
		{
			return new ArrayList(_targets.Keys);
		}

		private ArrayList GetTargetIds(int type)
		{
			ArrayList list = new ArrayList();
			foreach (DictionaryEntry entry in _targets)
			{
				// This cast unboxes, so ReadTargetTypes must store each type as a short, or it
				// throws InvalidCastException.
				short value = (short)entry.Value;
				if (value == type)
					list.Add(entry.Key);
			}
			return list;
		}

		/// <summary>
		/// Trims, normalizes '/' to the platform separator and roots relative paths at the project
		/// folder; "img/a.bmp" becomes projectDir combined with "img\a.bmp" on Windows.
		/// </summary>
		internal string GetAbsolutePath(string path)
		{
			string result = path.Trim().Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
			if (!Path.IsPathRooted(result))
				result = Path.Combine(_projectDir, result).Trim();
			return result;
		}

		internal string GetAbsPathInWordSource(string path)
		{
			return GetAbsPathInWordSource(path, true);
		}

		/// <summary>
		/// Rooted paths return an empty string. With checkExistense, a missing file or a path that
		/// FileInfo rejects also returns an empty string, and an existing file returns its
		/// normalized full name.
		/// </summary>
		internal string GetAbsPathInWordSource(string path, bool checkExistense)
		{
			if (Path.IsPathRooted(path))
				return String.Empty;
			path = Path.Combine(_wordSourceDir, path);
			if (!checkExistense)
				// avoid checking file existense
				return path;
			try
			{
				FileInfo file = new FileInfo(path);
				if (!file.Exists) //If file doesnt exists return empty string
					return String.Empty;
				return file.FullName;
			}
			catch 
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Space, '-', '.' and '_' become '_', letters and digits are kept, and everything else is
		/// dropped. So "My-Topic 2.x!" becomes "My_Topic_2_x".
		/// </summary>
		internal static string ToLinkTag(string text)
		{
			String result = String.Empty;
			foreach (char ch in text.ToCharArray())
				switch(ch)
				{
					case ' ':
					case '-':
					case '.':
					case '_':
						result += '_';
						break;
					default:
						if (Char.IsLetterOrDigit(ch))
							result += ch;
						break;
				}
			return result;
		}

		#endregion
	}
}
