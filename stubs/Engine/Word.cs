// Stand-in for the build engine's work in the word processor (stubs/Word): the printed manual (target kind Manual)
// written as a document of the word processor, the topics in contents order, each title in the heading style of its
// level and its text after it.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using Word = Microsoft.Office.Interop.Word;

namespace DocToHelp.Engine
{
	public partial class Project
	{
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
