/*
 * Generates the NetHelp output files for a project from the XML documents held in
 * `_project.Documents`: the TOC page, the index pages and their popup-menu scripts, the
 * associative-link scripts, the search configuration, the windows and context-ID scripts, and the
 * glossary topic. The constructor reads settings from the help target once and releases it, so the
 * build methods rely on the cached base name, frame flag and code page. Several index and link
 * steps write JavaScript files into AKLinks folders, and `FormTopicUrl` makes topic URLs relative
 * between the hub folder and the numbered `Modules/<n>` subfolders that `CopyModules` and
 * `CoupleHubAndModules` use. `BuildIndex` must clear or create the hub AKLinks folder before index
 * content is generated into it, and `SecondaryWindowByTopics` is only filled after
 * `BuildSearchConfigFile` runs.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Collections;
using System.Security.Policy;
using D2HU = DocToHelp;

namespace C1.D2H.RunTime
{
	internal sealed class NetHelpBuilder
	{
		// members:
		NetHelpProject		_project;

		/// <summary>
		/// Index HTML built by `BuildIndexContent`; the hidden capital-letter span is inserted at
		/// its start only after the whole tree has been walked.
		/// </summary>
		System.Text.StringBuilder	_indexEntries;
		/// <summary>
		/// Hidden anchors, one per distinct lowercased first letter of a level-1 entry, in
		/// first-seen order.
		/// </summary>
		System.Text.StringBuilder	_indexCapitalLetterEntries;
		/// <summary>
		/// Set of first letters already emitted, keyed and valued by the letter itself, used only
		/// to drop duplicates.
		/// </summary>
		System.Collections.Specialized.StringDictionary _indexCapitalLetter;
		string				_secondaryWindowByTopics; // script lines mapping topic urls to their secondary windows;
					// the string is built by BuildSearchConfigFile and then it is available through SecondaryWindowByTopics


		// data obtained from the help target:
		string				_baseName;
		/// <summary>
		/// These settings are copied out of the COM target in the constructor because the target is
		/// released right after.
		/// </summary>
		bool				_useFrame;
		bool				_generateXhtml;
		int					_targetCodePage;

		// ctor//////////////////////////////////////////////////////////////////
		public NetHelpBuilder(NetHelpProject prj)
		{
			_project = prj;
			
			D2HU.HelpTarget target = _project.D2H.Target;
			// The property value is compared with -1, so only -1 turns framesets on; any other
			// value, including 1, leaves `_useFrame` false.
			_useFrame = (short)target.Properties("Frameset", 11) == -1;
			_generateXhtml = (short)target.Properties("GenerateXHTML", 11) == -1;
			_baseName = target.BaseName;
			_targetCodePage = target.CodePage;

			// Only the copied values are kept, so no COM reference to the target outlives the
			// constructor.
			Utils.ReleaseCom(target);
		}
		/// <summary>
		/// Code page used by `Write` and by the XSL helpers that encode every output file.
		/// </summary>
		public int TargetCodePage
		{
			get{ return _targetCodePage; }
		}

		// Toc functions
		public void BuildTOC(string filename, bool isDynamic, string tocHeader, string bookImage, string topicImage)
		{
			// The dynamic flag chooses between two stylesheet constants, and the book and topic
			// icons are passed in as XSLT parameters.
			XmlDocument xmldoc = _project.Documents[(int)Const.Document.TOC];
			XslTransform xslt = new XslTransform();
			XmlDocument temmXslt = new XmlDocument();
			
			temmXslt.LoadXml(isDynamic?Const.XSL.TocNodesDHTML : Const.XSL.TocNodesHTML);
			xslt.Load(temmXslt, new XmlUrlResolver(), null);

			// The transform output is appended after `tocHeader` in the same builder, and the
			// closing tags added afterwards complete the page.
			System.Text.StringBuilder sb = new System.Text.StringBuilder(tocHeader);
			Utils.StringWriterEx sw = new Utils.StringWriterEx(sb, _targetCodePage);
			XmlTextWriter xwr = new XmlTextWriter(sw);

			XsltArgumentList xslArg = new XsltArgumentList();
			xslArg.AddParam("bookImg", "", bookImage);
			xslArg.AddParam("topicImg", "", topicImage);

			xslt.Transform(xmldoc, xslArg, xwr, new XmlUrlResolver());
			// Closing the writer flushes the transform output into `sb` before the closing div,
			// body and html tags are appended.
			xwr.Close();

			sb.Append("</div>\r\n");
			sb.Append("</body>\r\n</html>");
			Write(filename, sb, true);
		}

		// write funcitons
		private bool Write(string filename, System.Text.StringBuilder data, bool asXhtml)
		{
			// Converts the builder to a string and passes the call on.
			return Write (filename, data.ToString(), asXhtml);
		}
		private bool Write(string filename, string data, bool asXhtml)
		{
			// Returns false instead of throwing when the file cannot be opened or written, so
			// callers that ignore the result continue silently.
			StreamWriter wr = null;
			bool ret = false;
			try
			{
				System.Text.Encoding enc;
				try
				{
					// If no encoding can be obtained for the target code page, the system default
					// encoding is used instead.
					enc = C1.Util.NumberEntityEncoderFallback.GetEncoding(_targetCodePage);
				}
				catch
				{
					enc = System.Text.Encoding.Default;
				}
				// `false` overwrites any existing file rather than appending to it.
				wr = new StreamWriter(filename, false, enc);
				wr.Write(data);
				ret = true;
			}
			catch{}
			finally{ if (wr != null) { wr.Close(); wr=null; }}
			return ret;
		}

		// index funcitons
		public void BuildIndex()
		{
			// The hub AKLinks folder is emptied of .js files or created before any index content
			// is built, because `WriteIndexTopicsFound` writes the menu scripts for multi-topic
			// keywords there.
			string dir = Path.Combine(_project.ProjectFolder, "AKLinks");
			
			if(Directory.Exists(dir)) 
			{
				// remove all files
				C1.Util.FileWorks.RemoveFiles(dir, "*.js");
			} 
			else 
			{
				Directory.CreateDirectory(dir);
			}
			
			D2HU.HelpTarget target = _project.D2H.Target;
			// Any nonzero value turns the index tab on, unlike the -1 test used for the flags in
			// the constructor.
			bool useIndex = ((short)target.Properties("IndexTab", 11) != 0);
			if (useIndex)
			{
                // get the theme template:
                D2HU.Theme theme = target.Theme;
                string indexTemplate = theme.GetFile("index-list.inc");

				// Builds `_indexEntries`, and on the way writes one AKLinks script per keyword
				// that has several topics.
				BuildIndexContent();
                indexTemplate = indexTemplate.Replace("%IndexListContent%", _indexEntries.ToString());
				theme.EvalBodyString(ref indexTemplate);
	
				// With frames, the list template goes into its own -indexlist.htm page, a lookup
				// page is added, and the layout template, pointed at the list page, becomes the
				// -index.htm written below. Without frames the list template itself is written as
				// -index.htm.
				if (_useFrame)
				{			
					string indexList = Path.Combine(_project.ProjectFolder, _baseName + "-indexlist.htm");
					Write(indexList, indexTemplate, true);

					indexTemplate = theme.GetFile("index-lookup.inc");
					theme.EvalBodyString(ref indexTemplate);
					string indexLookup = Path.Combine(_project.ProjectFolder, _baseName + "-indexlookup.htm");
					Write(indexLookup, indexTemplate, true);

					indexTemplate = theme.GetFile("index-layout.inc");
					indexTemplate = indexTemplate.Replace("%URLDefaultPage%", _baseName + "-indexlist.htm");
					theme.EvalBodyString(ref indexTemplate);
				}

				string index = Path.Combine(_project.ProjectFolder, _baseName + "-index.htm");
				Write(index, indexTemplate, true);
				
				Utils.ReleaseCom(theme);
			}
			Utils.ReleaseCom(target);
		}

		/// <summary>
		/// Builders are recreated on each call, so a repeated build doesn't carry over entries or
		/// letters from an earlier one.
		/// </summary>
		void BuildIndexContent()
		{
			XmlDocument xmldoc = _project.Documents[(int) Const.Document.IDX];

			_indexEntries = new System.Text.StringBuilder();
			_indexCapitalLetter = new System.Collections.Specialized.StringDictionary();
			_indexCapitalLetterEntries = new System.Text.StringBuilder();
			_indexCapitalLetterEntries.Append("<span style=\"display: none; visibility: hidden;\">");
			
			// Walks the index tree from the document element, with its direct `item` children at
			// level 1.
			BuildIndexItems(xmldoc.DocumentElement, 1);

			_indexCapitalLetterEntries.Append("</span>");
			_indexEntries.Insert(0, _indexCapitalLetterEntries.ToString());
		}

		/// <summary>
		/// Each nesting level is wrapped in its own `&lt;div class="index"&gt;`, but only when it
		/// has items, so a leaf adds no empty div. Each item is written before its children, giving
		/// a depth-first, document-order listing.
		/// </summary>
		void BuildIndexItems(XmlNode parent, int level)
		{
			XmlNodeList items = parent.SelectNodes("item");

			bool hasItems = items.Count > 0;
			if (hasItems)
			{
				_indexEntries.Append("<div class=\"index\">");
			}

			foreach (XmlNode item in items)
			{
				if (level == 1)
				{
					AddIndexToCapitalLetterArray(item);
				}
			
				BuildIndexItem(item, level); // Add the current item, and then its next level items
				BuildIndexItems(item, level + 1);
			}

			if (hasItems)
			{
				_indexEntries.Append("</div>");
			}
		}

		/// <summary>
		/// Uses the same skip rule as `BuildIndexItem`: an item with no topics and no sub-items is
		/// ignored, so a letter never appears for an entry that isn't written. Entries with an
		/// empty or missing name are skipped too.
		/// </summary>
		void AddIndexToCapitalLetterArray(XmlNode item)
		{
			XmlNodeList refs = item.SelectNodes("topics/topic");
			XmlNode sub;
			if (refs.Count == 0)
			{
				sub = item.SelectSingleNode("item");
				if (sub == null)
				{
					return;
				}
			}

			XmlAttribute name  = item.Attributes["name"];
			if (name == null || name.Value.Length == 0)
			{
				return;
			}

			// Case is folded, so "Apple" and "about" both yield "a" and produce a single anchor.
			string capChar = name.Value.Substring(0, 1).ToLower();
			if (!_indexCapitalLetter.ContainsKey(capChar))
			{
				_indexCapitalLetterEntries.AppendFormat("<a name=\"_d2h_capitalletter\">{0}</a>", capChar); // add the capital letter
				_indexCapitalLetter.Add(capChar, capChar);
			}
		}

		/// <summary>
		/// Writes one paragraph per entry in one of three forms: a plain anchor when the entry has
		/// no topics but has sub-items, a direct link when it has one topic, and a popup-menu link
		/// backed by a separate script file when it has several.
		/// </summary>
		void BuildIndexItem(XmlNode item, int level)
		{
			XmlNodeList topics = item.SelectNodes("topics/topic");

			int topicCount = topics.Count;
			if (topicCount == 0)
			{
				XmlNode sub = item.SelectSingleNode("item");
				if (sub == null) 
				{
					return; // not has sub items 
				}
			}

			_indexEntries.Append("<p>");
			// Unlike `AddIndexToCapitalLetterArray`, this reads `name` and `id` without null
			// checks, so both attributes must be present on every item that reaches this point.
			string itemName = item.Attributes["name"].Value;
			if (topicCount == 0)
			{
				// an entry without topics cannot be clicked
				string strName = (level == 1) ? string.Format("name=\"_d2h_{0}\" ", (int)itemName.ToLower()[0]) : string.Empty;
				_indexEntries.AppendFormat("<a {0}id=\"ml-{1}_{2}\">{3}</a>", strName, string.Empty, item.Attributes["id"].Value, itemName);
			} 
			else 
			{
				// The module of the first topic alone sets the anchor id and, for several topics,
				// the script file name, even if later topics come from other modules.
				XmlAttribute moduleAttr = topics[0].Attributes["module"];
				string module = string.Empty;
				if (moduleAttr != null)
					module = moduleAttr.Value;

				string strName = (level == 1) ? string.Format("name=\"_d2h_{0}\" ", (int)itemName.ToLower()[0]) : string.Empty;
				if (topicCount == 1)
				{
					// Hub-relative URL, because the index page is written in the hub folder.
					_indexEntries.AppendFormat("<a {0}id=\"k-{1}_{2}\" href=\"{3}\" target=\"{4}\" " + 
						"onclick=\"var evt = (event == null && arguments.length > 0) ? arguments[0] : event; d2hItemSelect(evt); return d2hLinkClick(evt);\" " + 
						"onmouseover=\"d2hItemOver(event)\" onmouseout=\"d2hItemOut(event)\">{5}</a>", 
						strName, 
						module, 
						item.Attributes["id"].Value,
						FormTopicUrl(string.Empty, topics[0]), 
						topics[0].Attributes["window"].Value, 
						itemName);
				} 
				else 
				{
					// The menu id `TX_<module>_<id>` must match the name `WriteIndexTopicsFound`
					// gives the script file, because `d2hLoadMenuItems` loads it from
					// `AKLinks/TX_<module>_<id>.js`.
					_indexEntries.AppendFormat("<a {0}id=\"ml-{1}_{2}\" href=\"\" onmouseover=\"d2hItemOver(event)\" " +
						"onmouseout=\"d2hItemOut(event)\" onclick='var evt = (event == null && arguments.length > 0) ? arguments[0] : event; d2hItemSelect(evt); return d2hPopupMenu(evt, \"TX_{1}_{2}\");'>{3}</a>" + 
						"<script language=\"javascript\">\r\n" +
						"\r\nd2hLoadMenuItems(\"TX_{1}_{2}\", \"AKLinks/TX_{1}_{2}.js\");\r\n" +
						"\r\n</script>", strName, module, item.Attributes["id"].Value, itemName);

					WriteIndexTopicsFound(module, item.Attributes["id"].Value, topics);
				}
			}
			_indexEntries.Append("</p>");
		}
		
		void WriteIndexTopicsFound(string module, string keywordId, XmlNodeList topics)
		{
			string dir = Path.Combine(_project.ProjectFolder, "AKLinks");
			string filename = Path.Combine(dir, string.Format("TX_{0}_{1}.js", module, keywordId));

			WriteTopicsFound(string.Format("TX_{0}_{1}", module, keywordId) , topics.GetEnumerator(), filename, string.Empty, string.Empty);
		}

		/// <summary>
		/// Writes a script that passes a JavaScript array of [url, window, title] triples to
		/// `d2hStoreMenuItems`, or `null` when the enumerator yields nothing.
		/// </summary>
		private void WriteTopicsFound(string id, IEnumerator topics, string filename, string curModule, string window)
		{
			System.Text.StringBuilder items = new System.Text.StringBuilder();

			int count = 0;
			while(topics.MoveNext())
			{
				AppendTopicsFoundEntry(items, (XmlNode)topics.Current, curModule, window);
				// A comma follows every entry, and the trailing one is removed below. For two
				// topics the output is `[[...],[...]]`.
				items.Append(',');
				count++;
			}

			if (count > 0)
			{
				items.Insert(0, '[');
				items.Remove(items.Length-1, 1);
				items.Append(']');// close the array
			}
			else
			{
				items.Append("null");
			}

			Write(filename, string.Format("d2hStoreMenuItems(\"{0}\", {1});", id, items.ToString()), false);
		}
		private void AppendTopicsFoundEntry(System.Text.StringBuilder b, XmlNode topic, string curModule, string window)
		{
			string url = FormTopicUrl(curModule, topic);
			// A non-empty `window` overrides each topic's own window attribute. Double quotes in
			// the title are backslash-escaped so that the JavaScript string literal stays closed.
			b.AppendFormat("[\"{0}\", \"{1}\", \"{2}\"]", url, string.IsNullOrEmpty(window)?topic.Attributes["window"].Value : window, topic.InnerText.Replace("\"", @"\"""));
		}

		/// <summary>
		/// A missing `module` attribute counts as the hub (empty module), while a missing `url`
		/// attribute throws.
		/// </summary>
		private string FormTopicUrl(string curModule, XmlNode topic)
		{
			XmlAttribute moduleAttr = topic.Attributes["module"];
			string topicModule = string.Empty;
			if (moduleAttr != null)
				topicModule = moduleAttr.Value;

			return FormTopicUrl(curModule, topicModule, topic.Attributes["url"].Value);
		}

		/// <summary>
		/// Returns the URL unchanged when link and topic are in the same module. Otherwise it
		/// climbs `../..` out of the link's module folder and descends into
		/// `Modules/&lt;topicModule&gt;`. Examples: link "2", topic "3", "a.htm" gives
		/// "../../Modules/3/a.htm"; link "", topic "1", "a.htm" gives "Modules/1/a.htm"; link "2",
		/// topic "", "a.htm" gives "../../a.htm".
		/// </summary>
		private string FormTopicUrl(string linkModule, string topicModule, string topicUrl)
		{
			if (topicModule == linkModule)
			{
				return topicUrl;
			}

			string path = string.Empty;
			if (linkModule.Length > 0)
			{
				path = @"../..";
			}
			if (topicModule.Length > 0)
			{
				if (path.Length > 0)
				{
					path += '/';
				}
				path += @"Modules" + '/' + topicModule;
			}
			// A slash is added only when the URL doesn't already start with one, so no double
			// slash appears.
			if (topicUrl.Length > 0 && topicUrl[0] != '/')
			{
				path += '/';
			}
			path += topicUrl;
			return path;
		}

		public void BuildAKLinks()
		{
			// The AKLinks document is first transformed into a grouped form, and each child of the
			// result's root element gives one script file.
			XmlDocument links = Utils.TransfomXml2Xml(_project.Documents[(int)Const.Document.AKLinks], Const.XSL.AKLinksTopics);

			XmlNodeList linkIds = links.DocumentElement.ChildNodes;
			foreach(XmlNode link in linkIds)
			{
				BuildAKLinksFile(link);
			}
		}

		/// <summary>
		/// Each `link` node must carry `id`, `module` and `window` attributes, or reading them
		/// throws.
		/// </summary>
		private void BuildAKLinksFile(XmlNode link)
		{
			string id = link.Attributes["id"].Value;
			string module = link.Attributes["module"].Value;
			string window = link.Attributes["window"].Value;

// copy all the child nodes into an array:
XmlNodeList children = link.ChildNodes;
// The child nodes are copied into an array so that they can be sorted without reordering the
// document.
XmlNode[] childNodes = new XmlNode[children.Count];
int ix;
for(ix = 0; ix < children.Count; ix++)
	childNodes[ix] = children[ix];

Array.Sort(childNodes, new XmlNodeTextComparer());

			string cmpt_name = string.Format("TL_{0}", id);
			string linksDir = _project.ProjectFolder;

			// A module's link scripts go into that module's own AKLinks folder, so `module` is
			// also passed as the current module and the URLs are formed relative to that folder.
			if (module != string.Empty)
			{
				linksDir = Path.Combine(Path.Combine(linksDir, "Modules"), module);
			}

			linksDir = Path.Combine(linksDir, "AKLinks");
			if(!Directory.Exists(linksDir))
			{
				Directory.CreateDirectory(linksDir);
			}

			linksDir = Path.Combine(linksDir, cmpt_name);
			linksDir += ".js";
			
			// The link's window replaces each topic's own window in every entry.
			WriteTopicsFound(cmpt_name, childNodes.GetEnumerator(), linksDir, module, window);
		}

		/// <summary>
		/// `_secondaryWindowByTopics` is rebuilt from scratch here and is empty until this method
		/// has run.
		/// </summary>
		public bool BuildSearchConfigFile(string mainWindowName)
		{
			_secondaryWindowByTopics = "";

			string fullname = Path.Combine(_project.ProjectFolder, "search.cnfg");
			XmlDocument doc = _project.Documents[(int)Const.Document.SRH];

			// Topics
			XmlNodeList topics = doc.SelectNodes("root/topics/topic");
			string window;
			string url;
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach(XmlNode topic in topics)
			{
				window = topic.Attributes["window"].Value;
				url = FormTopicUrl(string.Empty, topic);

				sb.AppendFormat(Const.SearchConfigFileTopicEntry, url);
				// The comparison is case-sensitive, so a window name differing only in case from
				// the main window is treated as a secondary window.
				if (string.Compare(window, mainWindowName) != 0) // this topic is to be opened in secondary window
				{
					// URLs are lowercased as keys, so the script-side lookup has to lowercase them
					// the same way.
					_secondaryWindowByTopics += string.Format("_d2hSecondaryWindowsByTopics[\"{0}\"] = \"{1}\";\r\n", url.ToLower(), window);
				}
			}

			// Stop words
			XmlNode stopwords = doc.SelectSingleNode("root/stopwords");
			if (stopwords != null) 
			{
				System.Text.StringBuilder terms = Utils.TransfomXml2String(doc, Const.XSL.StopWordsConfig, _targetCodePage);
				// Line breaks are stripped so that the stop-word list becomes one line, and an
				// empty result after trimming adds no stop-words entry.
				terms = terms.Replace("\r", null).Replace("\n", null);
				string t = terms.ToString();
				t = t.Trim();
				if (t.Length > 0)
				{
					sb.AppendFormat(Const.SearchStopWords, t);
				}
			}

			// Returns false when the file cannot be written.
			return Write(fullname, sb, false);

		} // build_SearchConfigFile


		public string SecondaryWindowByTopics
		{
			get{ return _secondaryWindowByTopics; }
		}

		public bool BuildWindowsFile()
		{
			string filename = Path.Combine(_project.ProjectFolder, "windows.js");
			
			XmlDocument doc = _project.Documents[(int)Const.Document.Windows];
			return Utils.TransfomXml2File(doc, Const.XSL.WindowsJS, filename, _targetCodePage);
		}

		/// <summary>
		/// Modules are copied to `Modules/1`, `Modules/2`, … in collection order, and this 1-based
		/// numbering is the one `CoupleHubAndModules` and the module-index lookups rely on.
		/// </summary>
		public void CopyModules()
		{			
			int count = 1;
			foreach (NetHelpProject module in _project.Modules)
			{
				module.CopyHelpFiles(Path.Combine(_project.ProjectFolder, Path.Combine("Modules", count.ToString())));
				count++;
			}
		}

		/// <summary>
		/// Writes a linker.js into each numbered module folder pointing `g_hubProject` two levels
		/// up, then an empty one in the hub. If any write throws, the open writer is closed and the
		/// remaining files are not written.
		/// </summary>
		public void CoupleHubAndModules()
		{
			StreamWriter sw = null;
			
			try
			{
				string projectDir = _project.ProjectFolder;
				string modulesDir = Path.Combine(projectDir, "Modules");
				for (int i = 1; i <= _project.Modules.Count; ++i)
				{
					sw = new StreamWriter(Path.Combine(Path.Combine(modulesDir, i.ToString()), "linker.js"));
					sw.WriteLine("g_hubProject = \"{0}\";", @"../..");
					sw.Flush();
					sw.Close();
					sw = null;
				}

				sw = new StreamWriter(Path.Combine(projectDir, "linker.js"));
				sw.WriteLine("g_hubProject = \"{0}\";", "");
				sw.Flush();
				sw.Close();
				sw = null;
			}
			catch
			{
				if (sw != null) 
				{
					sw.Close();
				}
			}
		}

		/// <summary>
		/// Returns quietly when no glossary topic is set, when its topic node is missing from the
		/// Project document, or when its file doesn't exist in the output folder.
		/// </summary>
		public void BuildGlossaryTerms()
		{
			if (_project.GlossaryTermsTopic < 0)
			{
				return; // no valid glossary terms topic
			}

			XmlDocument projectDoc = _project.Documents[(int)Const.Document.Project];
			XmlNode glossaryTopic = projectDoc.SelectSingleNode(string.Format("//topic[@tId = '{0}']", _project.GlossaryTermsTopic));
			if (glossaryTopic == null)
			{
				return;
			}

			// Terms topic's file:
			string termsTopicFile = glossaryTopic.Attributes["url"].Value;
			// Topic URLs use forward slashes, which are converted to the platform separator before
			// the file check.
			string termsTopicFullpath = Path.Combine(_project.ProjectFolder, termsTopicFile.Replace('/', Path.DirectorySeparatorChar));
			if (!File.Exists(termsTopicFullpath))
			{
				return;
			}

			XmlDocument projectMergedDoc = _project.Documents[(int)Const.Document.ProjectMerged];
			System.Text.StringBuilder addinGlossaryTerms = Utils.TransfomXml2String(projectMergedDoc, Const.XSL.ModulesTermsHTML, _targetCodePage);
			BuildGlossaryTermsTopic(termsTopicFullpath, addinGlossaryTerms);
		}

		//Note: We do not want to modify original file created by the user, so we create a copy of that file,
		// modify it and then replace the original file...
		private void BuildGlossaryTermsTopic(string glossaryTopicName, System.Text.StringBuilder addinTermList)
		{
			try
			{
				// The file's own encoding is used for both reading and writing, so the rewritten
				// topic keeps it.
				System.Text.Encoding enc = C1.Util.XHTMLUtils.GetEncoding(glossaryTopicName);
				StreamReader srRead = new StreamReader(glossaryTopicName, enc);

				string strTempFile = Path.GetTempFileName();
				StreamWriter srWrite = new StreamWriter(strTempFile, false, enc);

				string strGlossaryTermList = addinTermList.ToString();

				while (srRead.Peek() > -1)
				{
					string strLine = srRead.ReadLine();
					if (strLine.IndexOf("<!--%%ModuleTerms%%-->") > -1)
					{
						strLine = strLine.Replace("<!--%%ModuleTerms%%-->", strGlossaryTermList);
					}
					srWrite.WriteLine(strLine);
				}
				
				srRead.Close();
				srRead = null;
				
				srWrite.Close();
				srWrite = null;
				
				// The original is overwritten only after the temporary copy has been written and
				// closed in full.
				File.Copy(strTempFile, glossaryTopicName, true);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns an empty string when there is no positive default topic or its node isn't found.
		/// </summary>
		public string GetDefaultTopicURL()
		{
			int topicID = _project.DefaultTopic;
			XmlNode refNode = null;
			
			// Check whether the default topic is from a module...
			// if it's from a module, we need to find out the corresponding topic in hub project...
			int moduleCounter = -1;
			if (topicID > 0)
			{
				moduleCounter = _project.Modules.GetModuleIndexByTopic(topicID);

				XmlDocument contentDocument;

				// A default topic inside a module is redirected to that module's own default topic
				// unless the hub TOC shows it as a book with a URL. Example: if topic 40 sits in
				// module 2 and isn't such a book, the module's default topic is looked up in its
				// Project document and the URL becomes `Modules/2/<url>`.
				if (moduleCounter > 0 && !IsActiveBook(_project.Documents[(int)Const.Document.TOC], topicID))
				{
					// 1) The default topic is beyond a module, and is NOT a book, then set default topic to the module's default topic.
					// 2) If it's a book, use it...
			
					NetHelpProject module = _project.Modules.GetModuleByTopic(topicID);
					topicID = module.DefaultTopic;
					contentDocument = module.Documents[(int)Const.Document.Project];
				} 
				else // reset the counter, will refer to hub...
				{
					moduleCounter = -1;
					contentDocument = _project.Documents[(int)Const.Document.Project];
				}
				
				refNode = contentDocument.SelectSingleNode(string.Format("//topic[@tId = '{0}']", topicID));
			}

			if (refNode != null)
			{
				string url = string.Empty;
				url = FormTopicUrl(string.Empty, moduleCounter>0? moduleCounter.ToString():string.Empty, refNode.Attributes["url"].Value);
				return url;
			}

			return string.Empty;
		}

		/// <summary>
		/// A topic counts as an active book only when the TOC has an item with `book='1'`, a `url`
		/// attribute and a matching `topic`.
		/// </summary>
		private bool IsActiveBook(XmlDocument doc, int topic)
		{
			return doc.SelectSingleNode(string.Format("//item[@book = '1' and @url and @topic = '{0}']", topic)) != null;
		}

		/// <summary>
		/// Edits the shared Project document in place and then transforms it into _contextIds.js,
		/// so later users of `_project.Documents` see the changes.
		/// </summary>
		public void BuildContextIDsFile()
		{
			XmlDocument projectDoc = _project.Documents[(int) Const.Document.Project];
			XmlNodeList projectRefs = projectDoc.SelectNodes("topics/topic[@module]");
			XmlDocument tocDoc = _project.Documents[(int) Const.Document.TOC];
			int topicID;
			NetHelpProject module;
			XmlDocument moduleDoc;
			XmlNodeList moduleContexts;
			int moduleCounter;

			// The matches are copied into a list first, so that removing and appending nodes in
			// the loop below doesn't disturb the enumeration.
			ArrayList refs = new ArrayList();
			foreach(XmlNode item in projectRefs)
			{
				refs.Add(item);
			}

			foreach(XmlNode projectRef in refs)
			{
				topicID = int.Parse(projectRef.Attributes["tId"].Value);
				module = _project.Modules.GetModuleByTopic(topicID);
				moduleCounter = _project.Modules.GetModuleIndexByTopic(topicID);

				if (module != null)
				{
					moduleDoc = module.Documents[(int)Const.Document.Project];

					// A non-book reference is redirected to the module's default topic URL, or
					// removed when that topic can't be found. A book reference keeps its URL and
					// loses its `module` attribute.
					if (!IsActiveBook(tocDoc, topicID))
					{
						// point the reference to the module's default topic
						int defaultTopicID = module.DefaultTopic;
						XmlNode defaultRef = moduleDoc.SelectSingleNode(string.Format("//topic[@tId = '{0}']", defaultTopicID));
						if (defaultRef != null)
						{
							projectRef.Attributes["url"].Value = defaultRef.Attributes["url"].Value;
						} 
						else 
						{
							projectRef.ParentNode.RemoveChild(projectRef);
						}
					} 
					else 
					{
						projectRef.Attributes.RemoveNamedItem("module", string.Empty);
					}

					// Every module topic that has context IDs is imported under the hub's root
					// element and tagged with the module's index, so its IDs resolve through the
					// module folder.
					moduleContexts = moduleDoc.SelectNodes("topics/topic[count(contextids/item) > 0]");
					foreach(XmlNode item in moduleContexts)
					{
						NetHelpProject.SetModuleAttribute(projectDoc, projectDoc.DocumentElement.AppendChild(projectDoc.ImportNode(item, true)), moduleCounter);
					}
					
				}
			}

			D2HU.HelpTarget target = _project.D2H.Target;
			string mainPage = (string)target.Properties("DefaultFile", 8);
			Utils.ReleaseCom(target);

			XsltArgumentList args = new XsltArgumentList();
			args.AddParam("mainPage", string.Empty, mainPage);

			string filename = Path.Combine(_project.ProjectFolder, "_contextIds.js");
			Utils.TransfomXml2File(projectDoc, Const.XSL.ContextIDs, args, filename, _targetCodePage);
		}

	} // class

} // ns
