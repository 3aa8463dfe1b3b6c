// Stand-in for the build engine's work in the word processor (stubs/Word): a Word document of the project opened and
// saved as HTML by the word processor, split into topics as the HTML documents are, its jumps and popups made links to
// the pages of the topics holding their link tags (and the XHTML editor's link and variable elements read as such links
// and as the variables' text, or a rich-content variable's content from its variable document's table, as is a Word
// document's C1H Variable text that names one); the printed manual (target kind Manual) written as a document of
// the word processor, the topics in contents order, each title in the heading style of its level and its text after it.
extern alias main;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using Word = Microsoft.Office.Interop.Word;

namespace DocToHelp.Engine
{
	public partial class Project
	{
		/// <summary>
		/// Loads the Word document as the word processor saves it as (filtered) HTML; false, with an error row for the
		/// document, when the word processor can't open it.
		/// </summary>
		bool ReadWordDocument(Document document, HtmlDocument html)
		{
			string file = System.IO.Path.GetTempFileName();
			try
			{
				object missing = Type.Missing, name = document.Path, htmlName = file, format = 10;
				Word.Document word = new Word.ApplicationClass().Documents.Open(ref name, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
				word.SaveAs(ref htmlName, ref format, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
				word.Close(ref missing, ref missing, ref missing);
				html.Load(file);
				// the hidden text goes; a link's (its style's span's text after '|') becomes its d2hml attribute, as in XHTML
				foreach (HtmlNode hidden in html.DocumentNode.Descendants().Where(n => n.GetAttributeValue("style", string.Empty) == "display:none").ToList())
				{
					string text = HtmlEntity.DeEntitize(hidden.InnerText);
					if (hidden.ParentNode.Name == "span" && hidden.ParentNode.GetAttributeValue("class", string.Empty).StartsWith("C1H") && text.StartsWith("|"))
						hidden.ParentNode.SetAttributeValue("d2hml", text.Substring(1));
					hidden.Remove();
				}
				return true;
			}
			catch (Exception e)
			{
				Report(Error, "The word processor can't open the document: " + e.Message, document, null);
				return false;
			}
			finally
			{
				File.Delete(file);
			}
		}

		/// <summary>
		/// The XHTML editor's own link and variable elements (c1hjump, c1hpopup, c1hkeywordlink, c1hgrouplink,
		/// c1hvariable, with or without the c1: prefix) become what a Word document's are read as: a span of the link's
		/// style whose d2hml attribute holds the properties (the element's d2hml, or its text after '|', which the
		/// secondary part holds); a variable becomes the content of the rich-content variable of that name, else the
		/// text of the project's variable of that name. A Word document's C1H Variable text (a span of its style, the
		/// name its d2hml's, else its text) that names a rich-content variable becomes its content.
		/// </summary>
		void ReadD2hmlElements(HtmlDocument html)
		{
			string[] styles = { "C1HJump", "C1HPopup", "C1HKeywordLink", "C1HGroupLink", "C1HVariable" };
			foreach (HtmlNode element in html.DocumentNode.Descendants().ToList())
			{
				if (element.Name == "span" && element.GetAttributeValue("class", string.Empty).StartsWith("C1HVariable")
					&& ReplaceByRichContent(element, LinkProperty(element.GetAttributeValue("d2hml", string.Empty), "variable") ?? HtmlEntity.DeEntitize(element.InnerText).Trim()))
					continue;
				string style = styles.FirstOrDefault(s => string.Compare(s, element.Name.Substring(element.Name.IndexOf(':') + 1), true) == 0);
				if (style == null)
					continue;
				string text = HtmlEntity.DeEntitize(element.InnerText), properties = element.GetAttributeValue("d2hml", string.Empty);
				if (text.Contains("|"))
				{
					properties = text.Substring(text.IndexOf('|') + 1);
					text = text.Substring(0, text.IndexOf('|'));
				}
				if (style == "C1HVariable")
				{
					if (ReplaceByRichContent(element, LinkProperty(properties, "variable") ?? string.Empty))
						continue;
					Variable variable = Variables.Item(LinkProperty(properties, "variable") ?? string.Empty, null);
					element.ParentNode.ReplaceChild(html.CreateTextNode(HtmlEntity.Entitize(variable != null ? variable.Text : text)), element);
					continue;
				}
				element.Name = "span";
				element.Attributes.RemoveAll();
				element.SetAttributeValue("class", style);
				element.SetAttributeValue("d2hml", properties);
				element.InnerHtml = HtmlEntity.Entitize(text);
			}
		}

		// the rich-content variables' contents by name, read once a build
		Dictionary<string, HtmlNode> _richContents;

		/// <summary>
		/// Puts the content of the rich-content variable of that name (any case) in the element's place: the cell after
		/// the one that names it in a row of a variable document's table (a top-level body row; the first document
		/// that names it, HTML or XHTML as it is, Word as the word processor saves it as HTML). False when none names it.
		/// </summary>
		bool ReplaceByRichContent(HtmlNode element, string name)
		{
			if (_richContents == null)
			{
				_richContents = new Dictionary<string, HtmlNode>(StringComparer.OrdinalIgnoreCase);
				foreach (Document document in Documents)
				{
					HtmlDocument html = new HtmlDocument();
					if (!document.Variable || !File.Exists(document.Path))
						continue;
					if (document.Type == Document.Html || document.Type == Document.XHtml)
						html.Load(document.Path);
					else if (!new[] { Document.Doc, Document.Rtf, Document.DocX, Document.DocM }.Contains(document.Type) || !ReadWordDocument(document, html))
						continue;
					foreach (HtmlNode row in html.DocumentNode.Descendants("tr"))
					{
						List<HtmlNode> cells = row.Elements("td").ToList();
						string key = cells.Count > 1 ? Regex.Replace(HtmlEntity.DeEntitize(cells[0].InnerText), @"[\s\u00A0]+", " ").Trim() : string.Empty;
						if (key.Length > 0 && !_richContents.ContainsKey(key) && row.Ancestors("table").Count() == 1 && !row.Ancestors().Any(a => a.Name == "thead" || a.Name == "tfoot"))
							_richContents[key] = cells[1];
					}
				}
			}
			HtmlNode content;
			if (!_richContents.TryGetValue(name.Trim(), out content))
				return false;
			foreach (HtmlNode node in content.ChildNodes)
				element.ParentNode.InsertBefore(node.Clone(), element);
			element.Remove();
			return true;
		}

		/// <summary>
		/// A property of a link's properties ("tag=...;document=..."), unescaped, null when they lack it.
		/// </summary>
		static string LinkProperty(string properties, string name)
		{
			C1.Util.Properties parsed = new C1.Util.Properties();
			parsed.Parse(properties, 0);
			return parsed.Contains(name) ? parsed.Unescaped(name).Trim('\'', ' ') : null;
		}

		/// <summary>
		/// In the pages: each jump or popup (a Word document's text of style C1H Jump or C1H Popup followed by its hidden
		/// "|tag=...", the XHTML editor's c1hjump or c1hpopup) becomes a link to the page of the topic that holds that
		/// link tag ([jumps], by the tag or its name as a link tag; a glossary link's "gloss_term" the term's), or with no
		/// tag but a document to the page of that document's first topic; a tag or document that none holds a broken link.
		/// </summary>
		void ResolveWordLinks(List<Page> pages)
		{
			foreach (Page page in pages)
			{
				foreach (HtmlNode node in page.Nodes)
					foreach (HtmlNode link in new List<HtmlNode>(node.DescendantsAndSelf()))
					{
						string cls = link.GetAttributeValue("class", string.Empty), text = HtmlEntity.Entitize(HtmlEntity.DeEntitize(link.InnerText).Trim());
						string properties = link.GetAttributeValue("d2hml", string.Empty), tag = LinkProperty(properties, "tag"), document = LinkProperty(properties, "document");
						if (link.Name != "span" || !cls.StartsWith("C1HJump") && !cls.StartsWith("C1HPopup") || tag == null && document == null)
							continue;
						int topic = Int(Scalar("SELECT [topic] FROM [jumps] WHERE lower([name])=lower(?) OR lower([name])=lower(?)", tag ?? string.Empty, main::DocToHelpUI.D2HLinkTag.FormatName(Regex.Replace(tag ?? string.Empty, "^gloss_", string.Empty, RegexOptions.IgnoreCase))));
						Page target = document != null && (tag == null || tag == "d2hmlDefault") ? pages.Find(p => string.Compare(System.IO.Path.GetFileName(p.Document.Name.Replace('\\', '/')), System.IO.Path.GetFileName(document.Replace('\\', '/')), true) == 0)
							: pages.Find(delegate(Page p) { return p.Topic.ID == topic; });
						if (target == null)
							UnresolvedLink(page, HtmlEntity.DeEntitize(text));
						link.ParentNode.ReplaceChild(HtmlNode.CreateNode(target == null ? "<span>" + text + "</span>" : string.Format("<a class=\"{0}\" href=\"{1}\">{2}</a>", cls, target.Url, text)), link);
					}
			}
		}

		/// <summary>
		/// Writes the printed manual to the target's file (.doc as RTF, .docx as Open XML).
		/// </summary>
		void WriteManual(HelpTarget target, List<Page> pages)
		{
			object missing = Type.Missing;
			Word.Document document = new Word.ApplicationClass().Documents.Add(ref missing, ref missing, ref missing, ref missing);
			WriteManualEntries(document, 0, 1, pages);
			object file = target.FileName, format = target.FileName.EndsWith(".docx") ? 12 : 0;
			document.SaveAs(ref file, ref format, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
			document.Close(ref missing, ref missing, ref missing);
		}

		/// <summary>
		/// The contents entries under parent, each its title at that level and its topic's text, then those under it.
		/// </summary>
		void WriteManualEntries(Word.Document document, int parent, int level, List<Page> pages)
		{
			for (TocNode node = GetTocNode(parent, 0); node != null; node = GetTocNode(parent, node.ID))
			{
				AddParagraph(document, node.Title, "Heading " + Math.Min(level, 9));
				Page page = pages.Find(delegate(Page p) { return p.Topic.ID == node.Topic; });
				if (page != null)
					foreach (HtmlNode part in page.Nodes)
						foreach (HtmlNode block in part.DescendantsAndSelf())
						{
							string text = HtmlEntity.DeEntitize(block.InnerText).Trim();
							if (Regex.IsMatch(block.Name, "^(p|h[1-9]|li|pre|td|th|dt|dd)$") && text.Length > 0 && (block != page.Nodes[0] || text != page.Topic.Title))
								AddParagraph(document, text, "Normal");
						}
				WriteManualEntries(document, node.ID, level + 1, pages);
			}
		}

		static void AddParagraph(Word.Document document, string text, string style)
		{
			object missing = Type.Missing, end = Word.WdCollapseDirection.wdCollapseEnd;
			Word.Range range = document.Range(ref missing, ref missing);
			range.Collapse(ref end);
			range.InsertAfter(text + "\r");
			range.Style = style;
		}
	}
}
