// Stand-in for the build engine's part for the plug-in documents it hosts (007 C1.D2H.XmlSource.PluggableDocuments
// with the plug-in types installed under <installation>/Plugins, such as 009's API reference): in a build each plug-in
// document of the project is generated when its XML file is not there yet, compiled (its topics, keywords and groups
// imported into the project database) and built (its topic files written under the target's output folder); each of
// its topics becomes a page of the build named as its content file and made from it. Also the object-model members the plug-ins read.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using C1.D2H.XmlSource;
using HtmlAgilityPack;

namespace DocToHelp.Engine
{
	public partial class Project
	{
		PluggableDocuments _plugins;

		/// <summary>
		/// The kind of target being built.
		/// </summary>
		public int Platform
		{
			get { return Target.Platform; }
		}

		/// <summary>
		/// Builds the plug-in document through its plug-in and adds a page for each of its topics.
		/// </summary>
		void ReadPluggablePages(Document document, List<Page> pages)
		{
			try
			{
				if (_plugins == null)
				{
					C1.D2H.XmlSource.TrueHelpInterfaces interfaces = new C1.D2H.XmlSource.TrueHelpInterfaces();
					interfaces.GetScriptsMethod = delegate { return GetAssemblyScripts(); };
					interfaces.AddScriptMethod = delegate(IntPtr doc, ScriptInfo script) { AddAssemblyScript(script.Name, script.ScriptsFolder); };
					interfaces.CreateStylesMethod = delegate(IntPtr doc, string[] names) { CreatePluginStyles(names); };
					_plugins = new PluggableDocuments(interfaces);
					_plugins.LoadPlugins();
					_plugins.OnProjectChanged(C1.Util.Dispatch.Wrap(this));
				}
				// the plug-in names its document as the project keeps it, without the extension
				_plugins.AddDocument(_plugins.GetDocumentNameByPath(document.Path), document.ID, Text(Row("files", document.ID)["plugin"]));
				PluggableDocument plugin = _plugins.GetDocumentById(document.ID);
				if (!File.Exists(plugin.XmlFilePath))
					_plugins.Generate(plugin);
				bool built = _plugins.Compile(plugin);
				// a topic's page is named as its content file (the plug-in's build finds its topics' files by their URLs)
				foreach (DataRow row in Query("SELECT [id], [title], [contentfile] FROM [topics] WHERE [file]=? AND ([url] IS NULL OR [url]='')", document.ID).Rows)
				{
					string content = Text(row["contentfile"]).Replace('\\', '/');
					Execute("UPDATE [topics] SET [url]=? WHERE [id]=?", UniqueUrl(content.Length > 0 ? System.IO.Path.GetFileNameWithoutExtension(content) : Text(row["title"]), pages), Int(row["id"]));
				}
				if (!built || !_plugins.Build(plugin, true))
				{
					Report(Error, "The plug-in document is not built.", document, null);
					return;
				}
			}
			catch (Exception e)
			{
				Report(Error, e.Message, document, null);
				return;
			}
			foreach (Topic topic in document.Topics)
			{
				Page page = new Page();
				page.Topic = topic;
				page.Document = document;
				page.Url = topic.URL;
				string content = System.IO.Path.Combine(Target.OutputDir, Text(Row("topics", topic.ID)["contentfile"]).Replace('\\', '/'));
				if (File.Exists(content))
				{
					HtmlDocument html = new HtmlDocument();
					html.Load(content);
					page.Nodes.AddRange((html.DocumentNode.SelectSingleNode("//body") ?? html.DocumentNode).ChildNodes);
				}
				else
					page.Nodes.Add(HtmlNode.CreateNode("<h1>" + HtmlEntity.Entitize(topic.Title) + "</h1>"));
				pages.Add(page);
			}
		}

		/// <summary>
		/// The project's scripts kept in assemblies (type 1 of [scripts]), for the plug-ins.
		/// </summary>
		ScriptInfo[] GetAssemblyScripts()
		{
			List<ScriptInfo> scripts = new List<ScriptInfo>();
			foreach (DataRow row in Query("SELECT [name], [folder] FROM [scripts] WHERE [type]=1").Rows)
				scripts.Add(new ScriptInfo(Text(row["name"]), Text(row["folder"])));
			return scripts.ToArray();
		}

		int AddAssemblyScript(string name, string folder)
		{
			Execute("INSERT INTO [scripts] ([name], [type], [folder]) VALUES (?, 1, ?)", name, folder);
			return Int(Scalar("SELECT @@IDENTITY"));
		}

		/// <summary>
		/// The character styles a plug-in's topics use, made as the main program makes them (auto-link, level by order).
		/// </summary>
		void CreatePluginStyles(string[] names)
		{
			for (int i = 0; i < names.Length; i++)
				if (Styles.Item(names[i]) == null)
					Execute("INSERT INTO [styles] ([name], [level], [autojump], [autobrowse], [nonscrolling], [automap]) VALUES (?, ?, ?, ?, ?, ?)",
						names[i], i + 1, true, true, true, true);
		}

		#region topic and link tag relations

		DataTable _tagTopics;
		int _tagTopic;

		/// <summary>
		/// Walks the link tags of the project's topics ([jumps]): false when there is none.
		/// </summary>
		public bool TagTopicRelationsFirst()
		{
			_tagTopics = Query("SELECT [name], [topic] FROM [jumps] ORDER BY [id]");
			_tagTopic = 0;
			return _tagTopics.Rows.Count > 0;
		}

		public bool TagTopicRelationsNext()
		{
			return ++_tagTopic < _tagTopics.Rows.Count;
		}

		public string TagTopicRelationsCurrentTag()
		{
			return Text(_tagTopics.Rows[_tagTopic]["name"]);
		}

		public int TagTopicRelationsCurrentTopic()
		{
			return Int(_tagTopics.Rows[_tagTopic]["topic"]);
		}

		public void TagTopicRelationsDispose()
		{
			_tagTopics = null;
		}

		#endregion
	}

	public partial class HelpTarget
	{
		/// <summary>
		/// The target's temporary folder, under the project's Temp folder as the main program names it.
		/// </summary>
		public string TempPath
		{
			get { return Path.Combine(Path.Combine(_project.Folder, "Temp"), Project.Text(_row["dir"]).Length > 0 ? Project.Text(_row["dir"]) : ID.ToString()); }
		}
	}

	public partial class Topic
	{
		/// <summary>
		/// The topic's level: its style's heading level.
		/// </summary>
		public int TOCLevel
		{
			get { return Math.Max(1, Project.Int(_project.Scalar("SELECT [level] FROM [styles] WHERE [id]=?", Project.Int(_row["style"])))); }
		}

		public Style Style
		{
			get { return TopicType; }
		}
	}

	public partial class Style
	{
		/// <summary>
		/// The style's topics are in the browse sequence.
		/// </summary>
		public bool AutoNavigate
		{
			get { return Project.Bool(_row["autobrowse"]); }
		}
	}
}
