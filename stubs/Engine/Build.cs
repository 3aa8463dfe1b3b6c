// Stand-in for the build engine's build of one target (what C1D2HE.exe -build/-make does) and for the project's log
// (015 DocToHelp.Project LogMessage, LogError, LogProgress): the "D2H:" lines the main program and the batch runner
// read on stdout, each message also a row of [errors] for the target. A build makes one page per topic of the
// project's HTML/XHTML documents and of its Word documents (as the word processor's stand-in saves them as HTML) in
// the target's output folder, resolves the links between them and writes the target's output file. Each page ends
// with the links to its topic's related topics. A variable document gives its contents to the variables only.
extern alias main;

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace DocToHelp.Engine
{
	public partial class Project
	{
		// the main program's ErrorType
		internal const int Note = 0, Warning = 1, Error = 2, Fatal = 3, BrokenLink = 4;

		int _errors;

		/// <summary>
		/// Builds the target of that name: all of it (rebuildAll), or only when it is not up to date. 0 when it
		/// succeeded, else 1.
		/// </summary>
		public int Build(string targetName, bool rebuildAll)
		{
			HelpTarget target = Targets.Item(targetName);
			if (target == null)
			{
				Output(string.Format("D2H:fatal error:The project {0} has no target named \"{1}\".", _fileName, targetName));
				Output("D2H:failed");
				return 1;
			}
			Target = target;
			if (!rebuildAll && IsUpToDate(target))
			{
				LogMessage(string.Format("{0} is up to date.", target.Name));
				Output("D2H:succeeded");
				return 0;
			}

			_errors = 0;
			_richContents = null;
			Execute("DELETE FROM [errors] WHERE [target]=?", target.ID);
			LogMessage(string.Format("Building {0} of {1}", target.Name, Name));
			try
			{
				Directory.CreateDirectory(target.OutputDir);
				List<Page> pages = new List<Page>();
				List<Document> documents = new List<Document>();
				foreach (Document document in Documents)
					if (!document.Variable)
						documents.Add(document);
				for (int i = 0; i < documents.Count; i++)
				{
					LogProgress(i, documents.Count);
					Document document = documents[i];
					switch (document.Type)
					{
						case Document.Html:
						case Document.XHtml:
						case Document.Doc:
						case Document.Rtf:
						case Document.DocX:
						case Document.DocM:
							ReadPages(document, pages);
							break;
						case Document.Pluggable:
							ReadPluggablePages(document, pages);
							break;
					}
				}
				if (target.Platform == HelpTarget.NetHelp) MarkNetHelpLinks(pages);
				ResolveWordLinks(pages);
				WritePages(pages);
				WriteOutputFile(target, pages);
				if (target.Platform == HelpTarget.NetHelp) BuildNetHelp(pages);
				LogEndProgress();
			}
			catch (Exception e)
			{
				Output("D2H:fatal error:" + e.Message.Replace("\r", " ").Replace("\n", " "));
				Output("D2H:failed");
				return 1;
			}

			if (_errors > 0)
			{
				Output("D2H:failed");
				return 1;
			}
			target.Dirty = false;
			Output("D2H:succeeded");
			return 0;
		}

		/// <summary>
		/// Not dirty, and its output file is newer than every file of the project.
		/// </summary>
		bool IsUpToDate(HelpTarget target)
		{
			if (target.Dirty || !File.Exists(target.FileName))
				return false;
			DateTime built = File.GetLastWriteTime(target.FileName);
			foreach (Document document in Documents)
				if (File.Exists(document.Path) && File.GetLastWriteTime(document.Path) > built)
					return false;
			return true;
		}

		#region log

		static void Output(string line)
		{
			Console.Out.WriteLine(line);
			Console.Out.Flush();
		}

		public void LogMessage(string message)
		{
			Output("D2H:log:" + message);
		}

		public void LogProgress(int count, int total)
		{
			Output(string.Format("D2H:progress:{0}/{1}", count, total));
		}

		public void LogEndProgress()
		{
			Output("D2H:progress:");
		}

		/// <summary>
		/// A message of the build (type: ErrorTypeConstants, note 0, warning 1, error 2) about a topic (its id) or none.
		/// </summary>
		public void LogError(string message, object type, object topicId)
		{
			int id = topicId is System.Reflection.Missing ? 0 : Int(topicId);
			DataRow topic = id > 0 ? Row("topics", id) : null;
			Document document = topic == null ? null : Documents.Index(Int(topic["file"]));
			Report(type is System.Reflection.Missing ? Error : Int(type), message, document, topic == null ? null : new Topic(this, topic));
		}

		/// <summary>
		/// Tells the message (an error, warning or note) to the caller and keeps it in [errors] for the target.
		/// </summary>
		internal void Report(int type, string message, Document document, Topic topic)
		{
			if (type >= Error)
				_errors++;
			if (document != null)
				Output("D2H:log error document:" + document.ProjectName);
			if (topic != null)
				Output("D2H:log error topic:" + topic.Title);
			Output("D2H:log error message:" + (type >= Error ? "error" : type == Warning ? "warning" : "other") + ":" + message);
			AddError(type, message, document, topic);
		}

		void AddError(int type, string message, Document document, Topic topic)
		{
			Execute("INSERT INTO [errors] ([type], [message], [code], [file], [topic], [target]) VALUES (?, ?, 0, ?, ?, ?)",
				type, message, document == null ? 0 : document.ID, topic == null ? 0 : topic.ID, Target == null ? 0 : Target.ID);
		}

		#endregion

		#region pages

		/// <summary>
		/// One topic's page: its title, where it goes and its part of the source document.
		/// </summary>
		class Page
		{
			internal Topic Topic;
			internal Document Document;
			internal string Url;
			internal List<HtmlNode> Nodes = new List<HtmlNode>();
		}

		/// <summary>
		/// Splits an HTML/XHTML or Word document into its topics: one for a single-topic document, else one at each heading
		/// up to the document's split level; each gets its row of [topics] (matched by title, else added).
		/// </summary>
		void ReadPages(Document document, List<Page> pages)
		{
			if (!File.Exists(document.Path))
			{
				Report(Error, "The document's file is not found: " + document.Path, document, null);
				return;
			}
			HtmlDocument html = new HtmlDocument();
			if (document.Type == Document.Html || document.Type == Document.XHtml)
				html.Load(document.Path);
			else if (!ReadWordDocument(document, html))
				return;
			ReadD2hmlElements(html);
			HtmlNode body = html.DocumentNode.SelectSingleNode("//body") ?? html.DocumentNode;
			HtmlNode title = html.DocumentNode.SelectSingleNode("//title");
			int split = document.SingleTopic ? 0 : Int(Scalar("SELECT [hh_split] FROM [files] WHERE [id]=?", document.ID));
			List<string> titles = new List<string>();
			List<List<HtmlNode>> parts = new List<List<HtmlNode>>();
			// the project's heading styles by HTML name (tag or tag.class; with none, p and the class the word processor
			// gives the style): a topic's style is its heading's topic type; a heading text style (level 11) is at the
			// document's level
			Dictionary<string, DataRow> styles = new Dictionary<string, DataRow>(StringComparer.OrdinalIgnoreCase);
			foreach (DataRow style in Query("SELECT s.[id], s.[level], s.[htmlname], s.[name], e.[number] AS [topictype] FROM [styles] s LEFT JOIN [extender] e ON e.[table]='styles' AND e.[name]='topictype' AND e.[id]=s.[id] WHERE s.[level] BETWEEN 1 AND 9 OR s.[level]=11").Rows)
			{
				if (Int(style["level"]) == 11)
					style["level"] = Row("files", document.ID)["level"];
				styles[Text(style["htmlname"]).Length > 0 ? Text(style["htmlname"]) : "p." + Regex.Replace(Text(style["name"]), "[^A-Za-z0-9]", string.Empty)] = style;
			}
			List<DataRow> topicStyles = new List<DataRow>();
			foreach (HtmlNode node in body.ChildNodes)
			{
				if (parts.Count == 0 && node.NodeType == HtmlNodeType.Text && node.InnerText.Trim().Length == 0)
					continue;
				Match heading = Regex.Match(node.Name, "^h([1-9])$");
				string className = node.GetAttributeValue("class", string.Empty).Trim();
				DataRow headingStyle;
				styles.TryGetValue(className.Length > 0 ? node.Name + "." + className : node.Name, out headingStyle);
				int level = headingStyle != null ? Int(headingStyle["level"]) : heading.Success ? int.Parse(heading.Groups[1].Value) : 0;
				if (parts.Count == 0 || level > 0 && level <= split)
				{
					titles.Add(level > 0 ? HtmlEntity.DeEntitize(node.InnerText).Trim() : string.Empty);
					topicStyles.Add(level > 0 ? headingStyle : null);
					parts.Add(new List<HtmlNode>());
				}
				parts[parts.Count - 1].Add(node);
			}
			if (parts.Count == 0)
				return;
			if (titles[0].Length == 0)
				titles[0] = title != null && title.InnerText.Trim().Length > 0 ? HtmlEntity.DeEntitize(title.InnerText).Trim()
					: document.Title.Length > 0 ? document.Title : System.IO.Path.GetFileNameWithoutExtension(document.Name);

			List<Topic> existing = new List<Topic>();
			foreach (Topic topic in document.Topics)
				existing.Add(topic);
			for (int i = 0; i < parts.Count; i++)
			{
				Topic topic = existing.Find(delegate(Topic t) { return t.Title == titles[i]; }) ?? (document.SingleTopic && existing.Count > 0 ? existing[0] : null);
				if (topic == null)
				{
					DataRow style = topicStyles[i];
					int topicType = style == null ? 0 : Int(style["topictype"]) > 0 ? Int(style["topictype"]) : Int(style["id"]);
					Execute("INSERT INTO [topics] ([title], [file], [order], [style], [docstyle]) VALUES (?, ?, ?, ?, ?)", titles[i], document.ID, i,
						topicType, style == null ? 0 : Int(style["id"]));
					topic = new Topic(this, Row("topics", Int(Scalar("SELECT @@IDENTITY"))));
					// a topic of a style that makes link tags holds its title's, unique, as the main program adds them
					string name = main::DocToHelpUI.D2HLinkTag.FormatName(titles[i]), tag = name;
					for (int n = 1; tag.Length == 0 || Int(Scalar("SELECT count(*) FROM [jumps] WHERE lower([name])=lower(?)", tag)) > 0; n++)
						tag = name + "_" + n;
					if (topicType > 0 && Bool(Scalar("SELECT [autojump] FROM [styles] WHERE [id]=?", topicType)))
						Execute("INSERT INTO [jumps] ([name], [style], [topic], [auto]) VALUES (?, ?, ?, ?)", tag, topicType, topic.ID, true);
				}
				else
				{
					existing.Remove(topic);
					Execute("UPDATE [topics] SET [order]=? WHERE [id]=?", i, topic.ID);
				}
				Page page = new Page();
				page.Topic = topic;
				page.Document = document;
				page.Url = topic.URL.Length > 0 ? topic.URL : UniqueUrl(topic.Title, pages);
				page.Nodes = parts[i];
				if (topic.URL.Length == 0)
					Execute("UPDATE [topics] SET [url]=? WHERE [id]=?", page.Url, topic.ID);
				// a topic with no ASCII name gets one as the main program makes it (013 D2HTopicCollection.MakeUniqueAsciiName)
				string ascii = Regex.Replace(document.SingleTopic ? Text(Scalar("SELECT [basename] FROM [files] WHERE [id]=?", document.ID)) : topic.Title, "[^A-Za-z0-9]", string.Empty).ToLower(), asciiName = ascii = ascii.Length > 0 ? ascii : "_";
				for (int n = 1; Int(Scalar("SELECT count(*) FROM [topics] WHERE [asciiname]=?", asciiName)) > 0; n++) asciiName = ascii + n;
				Execute("UPDATE [topics] SET [asciiname]=? WHERE [id]=? AND ([asciiname] IS NULL OR [asciiname]='')", asciiName, topic.ID);
				pages.Add(page);
			}
			// a topic whose heading is gone is marked deleted (order -1) until the project purges it
			foreach (Topic topic in existing)
				Execute("UPDATE [topics] SET [order]=-1 WHERE [id]=?", topic.ID);
		}

		/// <summary>
		/// A page name from the title that no page of the build and no topic of the project has.
		/// </summary>
		string UniqueUrl(string title, List<Page> pages)
		{
			string name = Regex.Replace(title, "[" + Regex.Escape(new string(System.IO.Path.GetInvalidFileNameChars())) + @"\s#%?&]", "_");
			string url = name + ".htm";
			for (int n = 2; pages.Exists(delegate(Page p) { return string.Compare(p.Url, url, true) == 0; }) || Int(Scalar("SELECT count(*) FROM [topics] WHERE lower([url])=lower(?)", url)) > 0; n++)
				url = name + "_" + n + ".htm";
			return url;
		}

		/// <summary>
		/// Writes each page into the output folder, its links to topics and documents of the project pointing at
		/// their pages; a link to neither is a broken link.
		/// </summary>
		void WritePages(List<Page> pages)
		{
			Dictionary<string, Page> targets = new Dictionary<string, Page>(StringComparer.OrdinalIgnoreCase);
			foreach (Page page in pages)
			{
				if (!targets.ContainsKey(page.Url))
					targets[page.Url] = page;
				string file = System.IO.Path.GetFileName(page.Document.Name.Replace('\\', '/'));
				if (!targets.ContainsKey(file))
					targets[file] = page;
			}
			string label;
			Dictionary<int, List<int>> related = RelatedTopics(pages, out label);
			foreach (Page page in pages)
			{
				HostPage(page);
				StringBuilder content = new StringBuilder();
				foreach (HtmlNode node in page.Nodes)
				{
					foreach (HtmlNode link in node.DescendantsAndSelf())
					{
						string href = link.Name == "a" ? link.GetAttributeValue("href", null) : null;
						if (href == null || href.StartsWith("#") || Regex.IsMatch(href, "^[a-zA-Z][a-zA-Z0-9+.-]*:"))
							continue;
						int hash = href.IndexOf('#');
						string file = System.IO.Path.GetFileName((hash < 0 ? href : href.Substring(0, hash)).Replace('\\', '/'));
						Page target;
						if (targets.TryGetValue(Uri.UnescapeDataString(file), out target))
							link.SetAttributeValue("href", target.Url + (hash < 0 ? string.Empty : href.Substring(hash)));
						else
							UnresolvedLink(page, HtmlEntity.DeEntitize(link.InnerText).Trim());
					}
					content.Append(node.OuterHtml);
				}
				StringBuilder links = new StringBuilder();
				foreach (int id in related[page.Topic.ID])
				{
					Page target = pages.Find(delegate(Page p) { return p.Topic.ID == id; });
					if (target != null)
						links.AppendFormat("<li><a href=\"{0}\">{1}</a></li>\n", target.Url, HtmlEntity.Entitize(target.Topic.Title));
				}
				if (links.Length > 0)
					content.Append("\n<div class=\"related\">\n<p>" + HtmlEntity.Entitize(label) + "</p>\n<ul>\n" + links + "</ul>\n</div>");
				File.WriteAllText(System.IO.Path.Combine(Target.OutputDir, page.Url),
					"<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\" />\n<title>" + HtmlEntity.Entitize(page.Topic.Title) +
					"</title>\n</head>\n<body>\n" + content + "\n</body>\n</html>\n", new UTF8Encoding(false));
			}
		}

		void UnresolvedLink(Page page, string text)
		{
			Output("D2H:unresolved link text:" + text);
			Output("D2H:unresolved link topic:" + page.Topic.Title);
			Output("D2H:unresolved link document:" + page.Document.ProjectName);
			AddError(BrokenLink, text, page.Document, page.Topic);
		}

		/// <summary>
		/// The topics related to each page's topic (ids by topic id) as the main window counts them (013
		/// D2HTopic.GetAllRelatedTopics: by hand, through a keyword or group marked for automatic relations, its
		/// sub-topics whose style makes buttons), and the label the target puts before them.
		/// </summary>
		Dictionary<int, List<int>> RelatedTopics(List<Page> pages, out string label)
		{
			Dictionary<int, List<int>> related = new Dictionary<int, List<int>>();
			using (main::DocToHelpUI.D2HProject project = new main::DocToHelpUI.D2HProject())
			{
				project.Open(_fileName);
				label = project.Targets.Find(Target.ID).ButtonLabel;
				foreach (Page page in pages)
				{
					main::DocToHelpUI.D2HTopic topic = project.Topics.Find(page.Topic.ID);
					related[page.Topic.ID] = topic == null ? new List<int>() : topic.GetAllRelatedTopics().ConvertAll(t => t.ID);
				}
				project.Close();
			}
			return related;
		}

		/// <summary>
		/// The target's output file: for web help its start page (the topics in order), for the compiled kinds
		/// (HTML Help, WinHelp, JavaHelp ...; their compilers are not here) an archive of the pages; a printed
		/// manual a document of the word processor.
		/// </summary>
		void WriteOutputFile(HelpTarget target, List<Page> pages)
		{
			if (target.Platform == HelpTarget.Manual)
			{
				WriteManual(target, pages);
				return;
			}
			if (target.FileName.EndsWith(".htm"))
			{
				StringBuilder list = new StringBuilder();
				foreach (Page page in pages)
					list.AppendFormat("<li><a href=\"{0}\">{1}</a></li>\n", page.Url, HtmlEntity.Entitize(page.Topic.Title));
				File.WriteAllText(target.FileName, "<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\" />\n<title>" + HtmlEntity.Entitize(Name) +
					"</title>\n</head>\n<body>\n<ul>\n" + list + "</ul>\n</body>\n</html>\n", new UTF8Encoding(false));
				return;
			}
			using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
			{
				foreach (Page page in pages)
					zip.AddFile(System.IO.Path.Combine(target.OutputDir, page.Url), string.Empty);
				zip.Save(target.FileName);
			}
		}

		#endregion
	}
}
