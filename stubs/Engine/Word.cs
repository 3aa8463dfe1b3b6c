// Stand-in for the build engine's work in the word processor (stubs/Word): a Word document of the project opened and
// saved as HTML by the word processor, split into topics as the HTML documents are, its jumps and popups made links to
// the pages of the topics holding their link tags (and the XHTML editor's link and variable elements read as such links
// and as the variables' text); the printed manual (target kind Manual) written as a document of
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
		/// secondary part holds); a variable becomes the text of the project's variable of that name.
		/// </summary>
		void ReadD2hmlElements(HtmlDocument html)
		{
			string[] styles = { "C1HJump", "C1HPopup", "C1HKeywordLink", "C1HGroupLink", "C1HVariable" };
			foreach (HtmlNode element in html.DocumentNode.Descendants().ToList())
			{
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
