// Stand-in for the build engine's part in a NetHelp target's build: it hands its project to the program's NetHelp
// builder (006 C1.D2H.RunTime.NetHelp) and calls the builder's steps (project documents, modules, contents, index and
// keyword links, search configuration, windows and context ids, search index), puts the theme's scripts and images
// beside them and writes the start page, the search page and the pages' keyword and group links.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace DocToHelp.Engine
{
	public partial class Project
	{
		/// <summary>
		/// Before the pages are written: each keyword or group link of a page (an element of style C1HKeywordLink or
		/// C1HGroupLink, whose d2hml attribute or text after '|' names keyword=... or group=...) becomes a row of
		/// [links] and a link that opens the menu of its topics; each page loads the NetHelp script.
		/// </summary>
		void MarkNetHelpLinks(List<Page> pages)
		{
			int keywordStyle = LinkStyle("C1HKeywordLink", KeywordLinkBehavior);
			int groupStyle = LinkStyle("C1HGroupLink", GroupLinkBehavior);
			foreach (Page page in pages)
			{
				Execute("DELETE FROM [links] WHERE [topic]=? AND ([style]=? OR [style]=?)", page.Topic.ID, keywordStyle, groupStyle);
				foreach (HtmlNode node in page.Nodes)
					foreach (HtmlNode link in new List<HtmlNode>(node.DescendantsAndSelf()))
					{
						string cls = link.GetAttributeValue("class", string.Empty);
						bool keyword = cls == "C1HKeywordLink";
						if (!keyword && cls != "C1HGroupLink")
							continue;
						string text = HtmlEntity.DeEntitize(link.InnerText);
						string properties = link.GetAttributeValue("d2hml", string.Empty);
						if (text.Contains("|"))
						{
							properties = text.Substring(text.IndexOf('|') + 1);
							text = text.Substring(0, text.IndexOf('|'));
						}
						Match tag = Regex.Match(properties, (keyword ? "keyword" : "group") + @"\s*=\s*'?([^'|]*)");
						Execute("INSERT INTO [links] ([text], [tag], [topic], [document], [style]) VALUES (?, ?, ?, ?, ?)",
							text.Trim(), tag.Success ? tag.Groups[1].Value : text.Trim(), page.Topic.ID, page.Document.ID, keyword ? keywordStyle : groupStyle);
						string id = "TL_" + Int(Scalar("SELECT @@IDENTITY"));
						HtmlNode menu = HtmlNode.CreateNode(string.Format("<span><a href=\"#\" onclick=\"return d2hPopupMenu(event, '{0}');\">{1}</a>" +
							"<script type=\"text/javascript\">d2hLoadMenuItems(\"{0}\", \"AKLinks/{0}.js\");</script></span>", id, HtmlEntity.Entitize(text.Trim())));
						link.ParentNode.ReplaceChild(menu, link);
					}
				page.Nodes.Insert(0, HtmlNode.CreateNode("<script type=\"text/javascript\" src=\"nethelp.js\"></script>"));
			}
		}

		/// <summary>
		/// The id of the link style of that name (added when the project has none).
		/// </summary>
		int LinkStyle(string name, int behavior)
		{
			Style style = Styles.Item(name) ?? Styles.Add(name, -1);
			Execute("UPDATE [styles] SET [behavior]=? WHERE [id]=?", behavior, style.ID);
			return style.ID;
		}

		/// <summary>
		/// After the pages are written: the NetHelp builder's files, the theme's files and the start page (the
		/// target's file) with the contents beside the default topic.
		/// </summary>
		void BuildNetHelp(List<Page> pages)
		{
			HelpTarget target = Target;
			Theme theme = target.Theme;
			string folder = target.OutputDir;
			string baseName = target.BaseName;

			C1.D2H.RunTime.NetHelp netHelp = new C1.D2H.RunTime.NetHelp();
			netHelp.Init(C1.Util.Dispatch.Wrap(this));
			if (!netHelp.CreateProject())
				return;
			netHelp.PreBuild();
			netHelp.BuildTOC(System.IO.Path.Combine(folder, baseName + "-toc.htm"), true, theme.TocHeader, "book.gif", "topic.gif");
			netHelp.BuildIndex();
			string secondaryWindows = string.Empty;
			netHelp.BuildSearchConfig("Document", ref secondaryWindows);
			netHelp.Build();
			// the topics that open in a window of their own, beside the windows
			File.AppendAllText(System.IO.Path.Combine(folder, "windows.js"), "var _d2hSecondaryWindowsByTopics = new Array();\r\n" + secondaryWindows);
			string defaultTopic = netHelp.GetDefaultTopicURL();
			if (defaultTopic.Length == 0 && pages.Count > 0)
				defaultTopic = pages[0].Url;
			netHelp.BuildSearchIndex("search.cnfg", baseName + "-search.js", folder);

			foreach (string file in Directory.GetFiles(theme.Path))
				if (!file.EndsWith(".inc") && System.IO.Path.GetFileName(file) != "properties.xml")
					File.Copy(file, System.IO.Path.Combine(folder, System.IO.Path.GetFileName(file)), true);
			string page = theme.GetFile("index.inc").Replace("%URLDefaultTopic%", defaultTopic);
			theme.EvalBodyString(ref page);
			File.WriteAllText(target.FileName, page, System.Text.Encoding.GetEncoding(target.CodePage));
			page = theme.GetFile("search.inc").Replace("%SearchIndex%", baseName + "-search.js");
			theme.EvalBodyString(ref page);
			File.WriteAllText(System.IO.Path.Combine(folder, baseName + "-search.htm"), page, System.Text.Encoding.GetEncoding(target.CodePage));
		}
	}
}
