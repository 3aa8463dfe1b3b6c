using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace C1.D2H.RunTime
{
	using DocToHelp = global::DocToHelp;

	/// <summary>
	/// A NetHelp target's project: the XML documents its builder reads (contents, index, keyword and group
	/// links, search list, windows, topics), made from the engine's project by the Creator, and the modules a
	/// modular hub takes in.
	/// </summary>
	internal class NetHelpProject
	{
		// The window topics open in when they name none (the theme's topic window).
		internal const string MainWindow = "Document";

		DocToHelp.Project _d2h;
		NetHelpBuilder _builder;
		ProjectCreator _creator;
		XmlDocument[] _documents = new XmlDocument[Enum.GetValues(typeof(Const.Document)).Length];
		NetHelpModules _modules = new NetHelpModules();

		public DocToHelp.Project D2H
		{
			get { return _d2h; }
			// The builder reads the project's target once, so a new project gets a new builder.
			set { _d2h = value; _builder = null; }
		}

		public ProjectCreator Creator
		{
			get { return _creator ?? (_creator = new ProjectCreator(this)); }
		}

		public NetHelpBuilder Builder
		{
			get { return _builder ?? (_builder = new NetHelpBuilder(this)); }
		}

		public XmlDocument[] Documents
		{
			get { return _documents; }
		}

		public NetHelpModules Modules
		{
			get { return _modules; }
		}

		/// <summary>The target's output folder: the help is built there.</summary>
		public string ProjectFolder
		{
			get { return _d2h.Target.OutputDir; }
		}

		public int DefaultTopic
		{
			get { return _d2h.DefaultTopic; }
		}

		public int GlossaryTermsTopic
		{
			get { return _d2h.GlossaryTermsTopic; }
		}

		/// <summary>Copies this (module's) built help into destDir.</summary>
		public void CopyHelpFiles(string destDir)
		{
			CopyFolder(ProjectFolder, destDir);
		}

		static void CopyFolder(string source, string dest)
		{
			Directory.CreateDirectory(dest);
			foreach (string file in Directory.GetFiles(source))
				File.Copy(file, Path.Combine(dest, Path.GetFileName(file)), true);
			foreach (string dir in Directory.GetDirectories(source))
				CopyFolder(dir, Path.Combine(dest, Path.GetFileName(dir)));
		}

		/// <summary>Marks a node taken from a module with the module's number.</summary>
		public static void SetModuleAttribute(XmlDocument doc, XmlNode node, int module)
		{
			XmlAttribute attr = doc.CreateAttribute("module");
			attr.Value = module.ToString();
			node.Attributes.SetNamedItem(attr);
		}

		/// <summary>
		/// Makes the project's documents from the engine's project and saves them beside the target's
		/// other intermediate files.
		/// </summary>
		internal class ProjectCreator
		{
			NetHelpProject _prj;

			internal ProjectCreator(NetHelpProject prj)
			{
				_prj = prj;
			}

			DocToHelp.Project D2H
			{
				get { return _prj.D2H; }
			}

			public void Create()
			{
				_prj.Documents[(int)Const.Document.TOC] = CreateTOC();
				_prj.Documents[(int)Const.Document.IDX] = CreateIndex();
				_prj.Documents[(int)Const.Document.AKLinks] = CreateAKLinks();
				_prj.Documents[(int)Const.Document.SRH] = CreateSearch();
				_prj.Documents[(int)Const.Document.Windows] = CreateWindows();
				_prj.Documents[(int)Const.Document.Project] = CreateProject();
				_prj.Documents[(int)Const.Document.ProjectMerged] = (XmlDocument)_prj.Documents[(int)Const.Document.Project].Clone();
			}

			public void Save()
			{
				string dir = Path.Combine(D2H.Target.TempPath, "NetHelp");
				Directory.CreateDirectory(dir);
				foreach (Const.Document kind in Enum.GetValues(typeof(Const.Document)))
				{
					XmlDocument doc = _prj.Documents[(int)kind];
					if (doc != null)
						doc.Save(Path.Combine(dir, kind.ToString().ToLower() + ".xml"));
				}
			}

			static XmlElement Add(XmlNode parent, string name)
			{
				XmlDocument doc = parent as XmlDocument ?? parent.OwnerDocument;
				return (XmlElement)parent.AppendChild(doc.CreateElement(name));
			}

			static string Window(string window)
			{
				return string.IsNullOrEmpty(window) ? MainWindow : window;
			}

			// topic[@url,@window] whose text is the title
			static void AddTopic(XmlNode parent, DocToHelp.Topic topic)
			{
				XmlElement t = Add(parent, "topic");
				t.SetAttribute("url", topic.URL);
				t.SetAttribute("window", Window(topic.TargetWindow));
				t.InnerText = topic.Title;
			}

			// toc/item[@title,@url,@topic,@window,@book], nested as the contents are.
			XmlDocument CreateTOC()
			{
				XmlDocument doc = new XmlDocument();
				AddTocNodes(Add(doc, "toc"), 0);
				return doc;
			}

			void AddTocNodes(XmlElement parent, int parentId)
			{
				int previous = 0;
				for (DocToHelp.TocNode node = D2H.GetTocNode(parentId, 0); node != null; node = D2H.GetTocNode(parentId, previous))
				{
					XmlElement item = Add(parent, "item");
					item.SetAttribute("title", node.Title);
					if (!string.IsNullOrEmpty(node.URL))
					{
						item.SetAttribute("url", node.URL);
						item.SetAttribute("topic", node.Topic.ToString());
					}
					item.SetAttribute("window", Window(node.TargetWindow));
					if (node.IsBook)
						item.SetAttribute("book", "1");
					AddTocNodes(item, node.ID);
					previous = node.ID;
				}
			}

			// index/item[@name,@id] with topics/topic and the sub-keywords' items, by name.
			XmlDocument CreateIndex()
			{
				XmlDocument doc = new XmlDocument();
				XmlElement root = Add(doc, "index");
				ArrayList top = new ArrayList();
				foreach (DocToHelp.Keyword k in D2H.Keywords)
					if (k.Parent == null)
						top.Add(k);
				AddKeywords(root, top);
				return doc;
			}

			static void AddKeywords(XmlElement parent, IEnumerable keywords)
			{
				SortedList sorted = new SortedList(StringComparer.CurrentCultureIgnoreCase);
				foreach (DocToHelp.Keyword k in keywords)
					sorted[k.Name + "\0" + k.ID] = k;
				foreach (DocToHelp.Keyword k in sorted.Values)
				{
					XmlElement item = Add(parent, "item");
					item.SetAttribute("name", k.Name);
					item.SetAttribute("id", k.ID.ToString());
					XmlElement topics = Add(item, "topics");
					foreach (DocToHelp.Topic t in k.Topics)
						AddTopic(topics, t);
					AddKeywords(item, k.Children);
				}
			}

			// aklinks/link[@id,@window] with the topics of the keywords (keyword link) or groups (group link)
			// its tag names, separated by ';'.
			XmlDocument CreateAKLinks()
			{
				XmlDocument doc = new XmlDocument();
				XmlElement root = Add(doc, "aklinks");
				foreach (object id in D2H.AKLinks)
				{
					int linkId = Convert.ToInt32(id);
					DocToHelp.Link link = D2H.GetLink(linkId);
					bool byKeyword = link.Style.Behavior == DocToHelp.BehaviorConstants.d2hBehaviorKeywordLink;
					XmlElement l = Add(root, "link");
					l.SetAttribute("id", linkId.ToString());
					l.SetAttribute("window", MainWindow);
					foreach (string name in link.Tag.Split(';'))
					{
						string n = name.Trim();
						if (byKeyword && n.Length > 0 && D2H.Keywords.Contains(n, Type.Missing))
							foreach (DocToHelp.Topic t in D2H.Keywords.Item(n, Type.Missing).Topics)
								AddTopic(l, t);
						else if (!byKeyword && n.Length > 0 && D2H.Groups.Contains(n))
							foreach (DocToHelp.Topic t in D2H.Groups.Item(n).Topics)
								AddTopic(l, t);
					}
				}
				return doc;
			}

			// root/topics/topic[@url,@window] of the topics search finds, and root/stopwords/word.
			XmlDocument CreateSearch()
			{
				XmlDocument doc = new XmlDocument();
				XmlElement root = Add(doc, "root");
				XmlElement topics = Add(root, "topics");
				foreach (DocToHelp.Topic t in D2H.Topics)
					if (t.SearchEnabled && !t.ContentsOnly && !string.IsNullOrEmpty(t.URL))
						AddTopic(topics, t);
				XmlElement stopwords = Add(root, "stopwords");
				foreach (string w in Const.DefaultStopWords.Split(' '))
					Add(stopwords, "word").InnerText = w;
				return doc;
			}

			// windows/window[@name,@main]: the main window and those the topics open in.
			XmlDocument CreateWindows()
			{
				XmlDocument doc = new XmlDocument();
				XmlElement root = Add(doc, "windows");
				Hashtable names = new Hashtable();
				names[MainWindow] = MainWindow;
				Add(root, "window").SetAttribute("name", MainWindow);
				((XmlElement)root.FirstChild).SetAttribute("main", "1");
				foreach (DocToHelp.Topic t in D2H.Topics)
				{
					string w = Window(t.TargetWindow);
					if (!names.ContainsKey(w))
					{
						names[w] = w;
						Add(root, "window").SetAttribute("name", w);
					}
				}
				return doc;
			}

			// topics/topic[@tId,@url] with contextids/item, the topic's context ids
			XmlDocument CreateProject()
			{
				XmlDocument doc = new XmlDocument();
				XmlElement root = Add(doc, "topics");
				foreach (DocToHelp.Topic t in D2H.Topics)
				{
					XmlElement topic = Add(root, "topic");
					topic.SetAttribute("tId", t.ID.ToString());
					topic.SetAttribute("url", t.URL);
					XmlElement ids = Add(topic, "contextids");
					foreach (object id in t.MapNumbers)
						Add(ids, "item").InnerText = id.ToString();
				}
				return doc;
			}
		}
	}

	/// <summary>
	/// The modules of a modular hub, numbered 1..n in this order.
	/// </summary>
	internal class NetHelpModules : IEnumerable
	{
		ArrayList _modules = new ArrayList();

		public int Count
		{
			get { return _modules.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return _modules.GetEnumerator();
		}

		/// <summary>The number of the module that holds the topic, or 0.</summary>
		public int GetModuleIndexByTopic(int topicId)
		{
			for (int i = 0; i < _modules.Count; i++)
			{
				XmlDocument doc = ((NetHelpProject)_modules[i]).Documents[(int)Const.Document.Project];
				if (doc != null && doc.SelectSingleNode(string.Format("//topic[@tId = '{0}']", topicId)) != null)
					return i + 1;
			}
			return 0;
		}

		public NetHelpProject GetModuleByTopic(int topicId)
		{
			int i = GetModuleIndexByTopic(topicId);
			return i > 0 ? (NetHelpProject)_modules[i - 1] : null;
		}
	}
}
