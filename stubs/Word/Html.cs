// Stand-in for the word processor's HTML export (part of Word, see Word.cs): SaveAs formats 8 (HTML)
// and 10 (filtered HTML) write the document model as the word processor's HTML, in the shape the
// help-authoring program's XHTML converter reads: a paragraph is the element of its style (Heading 1-9
// h1-h9, others p with the style's class: MsoNormal, the style's name without spaces), direct bold,
// italic, underline, strike-through and superscript are elements, a character style is a span of its
// class, hidden text a hidden span, table rows a table, footnotes at the end.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
	internal static class HtmlWriter
	{
		/// <summary>The built-in styles whose class the word processor prefixes with Mso.</summary>
		static readonly HashSet<string> BuiltIn = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Normal", "Body Text", "Title", "List Paragraph", "Footnote Text" };

		internal static string ClassName(string style)
		{
			string name = Regex.Replace(style, "[^A-Za-z0-9_]", string.Empty);
			return BuiltIn.Contains(style) ? "Mso" + name : name;
		}

		internal static string Write(DocumentClass doc)
		{
			StringBuilder b = new StringBuilder("<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\r\n");
			b.Append("<title>").Append(Escape(System.IO.Path.GetFileNameWithoutExtension(doc.Name))).Append("</title>\r\n</head>\r\n<body>\r\n");
			List<Note> notes = new List<Note>();
			Story main = doc.Main;
			bool table = false;
			for (int start = 0, i = 0; i < main.Chars.Count; i++)
			{
				if (main.Chars[i].C != '\r')
					continue;
				Para para = main.Chars[i].P;
				if (para.Row != table)
					b.Append(table ? "</table>\r\n" : "<table border=\"1\">\r\n");
				table = para.Row;
				if (table)
				{
					// a cell for each cell mark
					b.Append("<tr>");
					for (int cell = start, c = start; c < i; c++)
						if (main.Chars[c].Cell)
						{
							b.Append("<td>");
							Runs(b, doc, main, cell, c, notes);
							b.Append("</td>");
							cell = c + 1;
						}
					b.Append("</tr>\r\n");
				}
				else
				{
					StyleClass style = doc.StyleList.Find(para.Style);
					int level = style != null && style.BuiltInId <= -2 && style.BuiltInId >= -10 ? -1 - style.BuiltInId : 0;
					string tag = level > 0 ? "h" + level : "p";
					b.Append('<').Append(tag);
					if (level == 0)
						b.Append(" class=\"").Append(ClassName(para.Style)).Append('"');
					b.Append('>');
					Runs(b, doc, main, start, i, notes);
					b.Append("</").Append(tag).Append(">\r\n");
				}
				start = i + 1;
			}
			if (table)
				b.Append("</table>\r\n");
			for (int n = 0; n < notes.Count; n++)
			{
				Story note = notes[n].Story;
				b.Append("<p class=\"MsoFootnoteText\"><sup>").Append(n + 1).Append("</sup> ");
				Runs(b, doc, note, 0, note.Chars.Count - 1, notes);
				b.Append("</p>\r\n");
			}
			return b.Append("</body>\r\n</html>\r\n").ToString();
		}

		/// <summary>The characters [from, to) of a story: a span for each character style, elements for direct formatting.</summary>
		static void Runs(StringBuilder b, DocumentClass doc, Story story, int from, int to, List<Note> notes)
		{
			string open = null;
			for (int i = from; i < to; )
			{
				Ch first = story.Chars[i];
				if (first.F.CharStyle != open)
				{
					if (open != null)
						b.Append("</span>");
					open = first.F.CharStyle;
					if (open != null)
					{
						StyleClass style = doc.StyleList.Find(open);
						b.Append("<span class=\"").Append(ClassName(open)).Append(style != null && style.Fmt.Hidden ? "\" style=\"display:none\">" : "\">");
					}
				}
				List<string> tags = new List<string>();
				if (first.F.Hidden) tags.Add("span style=\"display:none\"");
				if (first.F.Bold) tags.Add("b");
				if (first.F.Italic) tags.Add("i");
				if (first.F.Underline != WdUnderline.wdUnderlineNone) tags.Add("u");
				if (first.F.Strike || first.F.DoubleStrike) tags.Add("s");
				if (first.F.Super) tags.Add("sup");
				foreach (string tag in tags)
					b.Append('<').Append(tag).Append('>');
				int j = i;
				for (; j < to && story.Chars[j].F.Same(first.F); j++)
				{
					Ch c = story.Chars[j];
					if (c.Note != null && !c.Note.Deleted)
					{
						notes.Add(c.Note);
						b.Append("<sup>").Append(notes.Count).Append("</sup>");
					}
					else if (c.Picture != null)
						b.Append("<img src=\"").Append(Escape(c.Picture.Replace('\\', '/'))).Append("\" />");
					else if (c.C == '\v')
						b.Append("<br />");
					else if (c.C == '\f')
						b.Append("<br style=\"page-break-before:always\" />");
					else
						b.Append(Escape(c.C.ToString()));
				}
				for (int t = tags.Count - 1; t >= 0; t--)
					b.Append("</").Append(tags[t].Split(' ')[0]).Append('>');
				i = j;
			}
			if (open != null)
				b.Append("</span>");
		}

		static string Escape(string text)
		{
			StringBuilder b = new StringBuilder();
			foreach (char c in text)
			{
				switch (c)
				{
					case '&': b.Append("&amp;"); break;
					case '<': b.Append("&lt;"); break;
					case '>': b.Append("&gt;"); break;
					case '"': b.Append("&quot;"); break;
					case '\t': b.Append(' '); break;
					case '\u00A0': b.Append("&#160;"); break;
					case '\u001E': b.Append('-'); break;
					default:
						if (c >= ' ')
							b.Append(c);
						break;
				}
			}
			return b.ToString();
		}
	}
}
