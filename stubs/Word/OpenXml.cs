// Stand-in for the word processor's Open XML documents (.docx, .docm; part of Word, see Word.cs): the
// document model read from and written to an Open XML package through the Open XML SDK
// (DocumentFormat.OpenXml): paragraphs with their styles, table rows, runs with bold, italic,
// underline, strike-through, hidden, superscript and character style, line and page breaks, tabs,
// the styles and the document variables.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Loads a .docx or .docm package into the document model and saves it back through the Open
	/// XML SDK. Read first maps style ids to style names so that paragraphs and runs can name their
	/// styles. It then flattens body paragraphs and table rows into the main story's characters,
	/// with paragraph marks carrying the Para. Write walks those marks back into paragraphs and
	/// table rows, and adds the styles and document variables.
	/// </summary>
	internal static class OpenXml
	{
		static bool On(W.OnOffType value) { return value != null && (value.Val == null || value.Val.Value); }

		static string Id(string style) { return Regex.Replace(style, "[^A-Za-z0-9]", string.Empty); }

		internal static DocumentClass Read(ApplicationClass application, string file)
		{
			DocumentClass doc = new DocumentClass(application, file);
			using (WordprocessingDocument package = WordprocessingDocument.Open(file, false))
			{
				W.Document document = package.MainDocumentPart.Document;
				Dictionary<string, string> names = new Dictionary<string, string>();
				if (package.MainDocumentPart.StyleDefinitionsPart != null)
				{
					IEnumerable<W.Style> styles = package.MainDocumentPart.StyleDefinitionsPart.Styles.Elements<W.Style>();
					foreach (W.Style s in styles)
						if (s.StyleName != null && s.StyleId != null)
							names[s.StyleId.Value] = s.StyleName.Val.Value;
					foreach (W.Style s in styles)
						ReadStyle(doc, s, names);
				}
				doc.Main.Chars.Clear();
				// Only body paragraphs and tables are read here, so footnotes, comments and
				// headers in the package are lost, while Word loads them.
				foreach (OpenXmlElement block in document.Body.ChildElements)
				{
					if (block is W.Paragraph)
						Paragraph(doc, (W.Paragraph)block, names, false);
					else if (block is W.Table)
						foreach (W.TableRow row in block.Elements<W.TableRow>())
						{
							Para para = null;
							foreach (W.TableCell cell in row.Elements<W.TableCell>())
							{
								foreach (W.Paragraph p in cell.Elements<W.Paragraph>())
								{
									// Paragraphs of one cell get no marks of their own here, so
									// they run together, and a cell ends with a tab; Word keeps
									// each paragraph mark and ends a cell with Chr(13) and Chr(7).
									Para first = Paragraph(doc, p, names, true);
									para = para ?? first;
								}
								doc.Main.Chars.Add(new Ch('\t', new Fmt()) { Cell = true });
							}
							doc.Main.Chars.Add(new Ch('\r', new Fmt()) { P = para ?? new Para() });
							doc.Main.Chars[doc.Main.Chars.Count - 1].P.Row = true;
						}
				}
				if (doc.Main.Chars.Count == 0)
					doc.Main.Chars.Add(new Ch('\r', new Fmt()) { P = new Para() });
				DocumentSettingsPart settings = package.MainDocumentPart.DocumentSettingsPart;
				if (settings != null && settings.Settings != null)
					foreach (W.DocumentVariable v in settings.Settings.Descendants<W.DocumentVariable>())
					{
						object value = v.Val == null ? string.Empty : v.Val.Value;
						doc.VariableList.Add(v.Name.Value, ref value);
					}
			}
			return doc;
		}

		static void ReadStyle(DocumentClass doc, W.Style s, Dictionary<string, string> names)
		{
			if (s.StyleName == null || s.Type == null || (s.Type.Value != W.StyleValues.Paragraph && s.Type.Value != W.StyleValues.Character))
				return;
			WdStyleType type = s.Type.Value == W.StyleValues.Character ? WdStyleType.wdStyleTypeCharacter : WdStyleType.wdStyleTypeParagraph;
			StyleClass style = doc.StyleList.Find(s.StyleName.Val.Value);
			if (style == null)
			{
				object t = type;
				style = (StyleClass)doc.StyleList.Add(s.StyleName.Val.Value, ref t);
			}
			if (style.Type != type)
				return;
			string name;
			if (s.BasedOn != null && names.TryGetValue(s.BasedOn.Val.Value, out name))
				style.Base = name;
			if (s.NextParagraphStyle != null && names.TryGetValue(s.NextParagraphStyle.Val.Value, out name))
				style.Next = name;
			if (s.StyleRunProperties != null)
				Format(style.Fmt = new Fmt(), s.StyleRunProperties.Bold, s.StyleRunProperties.Italic, s.StyleRunProperties.Underline,
					s.StyleRunProperties.Strike, s.StyleRunProperties.DoubleStrike, s.StyleRunProperties.Vanish, null);
			W.StyleParagraphProperties pp = s.StyleParagraphProperties;
			if (pp != null && pp.OutlineLevel != null)
				style.ParaFmt.OutlineLevel = (WdOutlineLevel)(pp.OutlineLevel.Val.Value + 1);
			if (pp != null && pp.KeepNext != null)
				style.ParaFmt.KeepWithNext = On(pp.KeepNext) ? -1 : 0;
		}

		static void Format(Fmt f, W.Bold bold, W.Italic italic, W.Underline underline, W.Strike strike, W.DoubleStrike doubleStrike, W.Vanish vanish, W.VerticalTextAlignment align)
		{
			f.Bold = On(bold);
			f.Italic = On(italic);
			if (underline != null && underline.Val != null && underline.Val.Value != W.UnderlineValues.None)
				f.Underline = underline.Val.Value == W.UnderlineValues.Double ? WdUnderline.wdUnderlineDouble : WdUnderline.wdUnderlineSingle;
			f.Strike = On(strike);
			f.DoubleStrike = On(doubleStrike);
			f.Hidden = On(vanish);
			f.Super = align != null && align.Val != null && align.Val.Value == W.VerticalPositionValues.Superscript;
		}

		/// <summary>Adds a paragraph's runs and, unless it is in a table cell, its mark; returns its style.</summary>
		static Para Paragraph(DocumentClass doc, W.Paragraph p, Dictionary<string, string> names, bool inCell)
		{
			Para para = new Para();
			string name;
			if (p.ParagraphProperties != null && p.ParagraphProperties.ParagraphStyleId != null && names.TryGetValue(p.ParagraphProperties.ParagraphStyleId.Val.Value, out name) && doc.StyleList.Find(name) != null)
			{
				para.Style = doc.StyleList.Find(name).NameLocal;
				para.Format = doc.StyleList.Find(name).ParaFmt.Clone();
			}
			foreach (W.Run run in p.Descendants<W.Run>())
			{
				Fmt f = new Fmt();
				W.RunProperties rp = run.RunProperties;
				if (rp != null)
				{
					Format(f, rp.Bold, rp.Italic, rp.Underline, rp.Strike, rp.DoubleStrike, rp.Vanish, rp.VerticalTextAlignment);
					if (rp.RunStyle != null && names.TryGetValue(rp.RunStyle.Val.Value, out name))
						f.CharStyle = doc.StyleList.Find(name) == null ? null : doc.StyleList.Find(name).NameLocal;
				}
				// Column breaks become line breaks ('\v') here rather than Word's Chr(14), and
				// soft or non-breaking hyphen elements are dropped rather than read as Chr(31) and
				// Chr(30).
				foreach (OpenXmlElement e in run.ChildElements)
				{
					if (e is W.Text)
						foreach (char c in e.InnerText)
							doc.Main.Chars.Add(new Ch(c, f));
					else if (e is W.TabChar)
						doc.Main.Chars.Add(new Ch('\t', f));
					else if (e is W.Break)
						doc.Main.Chars.Add(new Ch(((W.Break)e).Type != null && ((W.Break)e).Type.Value == W.BreakValues.Page ? '\f' : '\v', f));
					else if (e is W.CarriageReturn)
						doc.Main.Chars.Add(new Ch('\v', f));
				}
			}
			if (!inCell)
				doc.Main.Chars.Add(new Ch('\r', new Fmt()) { P = para });
			return para;
		}

		/// <summary>Writes the document as an Open XML package; a macro-enabled one when asked for.</summary>
		internal static void Write(DocumentClass doc, string file, bool macros)
		{
			using (WordprocessingDocument package = WordprocessingDocument.Create(file, macros ? WordprocessingDocumentType.MacroEnabledDocument : WordprocessingDocumentType.Document))
			{
				MainDocumentPart main = package.AddMainDocumentPart();
				W.Styles styles = new W.Styles();
				foreach (StyleClass style in doc.StyleList.List)
				{
					bool character = style.Type == WdStyleType.wdStyleTypeCharacter;
					W.Style s = new W.Style(new W.StyleName { Val = style.NameLocal }) { Type = character ? W.StyleValues.Character : W.StyleValues.Paragraph, StyleId = Id(style.NameLocal) };
					if (style.Base != null)
						s.Append(new W.BasedOn { Val = Id(style.Base) });
					if (style.Next != null)
						s.Append(new W.NextParagraphStyle { Val = Id(style.Next) });
					if (!character && style.ParaFmt.OutlineLevel != WdOutlineLevel.wdOutlineLevelBodyText)
						s.Append(new W.StyleParagraphProperties(new W.OutlineLevel { Val = (int)style.ParaFmt.OutlineLevel - 1 }));
					W.StyleRunProperties rp = new W.StyleRunProperties();
					Properties(style.Fmt, rp);
					if (rp.HasChildren)
						s.Append(rp);
					styles.Append(s);
				}
				main.AddNewPart<StyleDefinitionsPart>().Styles = styles;

				W.Body body = new W.Body();
				W.Table table = null;
				Story story = doc.Main;
				for (int start = 0, i = 0; i < story.Chars.Count; i++)
				{
					if (story.Chars[i].C != '\r')
						continue;
					Para para = story.Chars[i].P;
					if (!para.Row)
					{
						table = null;
						body.Append(Paragraph(story, start, i, para));
					}
					else
					{
						if (table == null)
							body.Append(table = new W.Table());
						W.TableRow row = new W.TableRow();
						for (int cell = start, c = start; c < i; c++)
							if (story.Chars[c].Cell)
							{
								row.Append(new W.TableCell(Paragraph(story, cell, c, para)));
								cell = c + 1;
							}
						table.Append(row);
					}
					start = i + 1;
				}
				main.Document = new W.Document(body);

				W.DocumentVariables variables = new W.DocumentVariables();
				foreach (VariableClass v in doc.VariableList.List)
					variables.Append(new W.DocumentVariable { Name = v.Name, Val = v.Value ?? string.Empty });
				main.AddNewPart<DocumentSettingsPart>().Settings = new W.Settings(variables);
			}
		}

		static void Properties(Fmt f, OpenXmlCompositeElement rp)
		{
			if (f.Bold) rp.Append(new W.Bold());
			if (f.Italic) rp.Append(new W.Italic());
			if (f.Strike) rp.Append(new W.Strike());
			if (f.DoubleStrike) rp.Append(new W.DoubleStrike());
			if (f.Hidden) rp.Append(new W.Vanish());
			if (f.Underline != WdUnderline.wdUnderlineNone)
				rp.Append(new W.Underline { Val = f.Underline == WdUnderline.wdUnderlineDouble ? W.UnderlineValues.Double : W.UnderlineValues.Single });
			if (f.Super) rp.Append(new W.VerticalTextAlignment { Val = W.VerticalPositionValues.Superscript });
		}

		/// <summary>The characters [from, to) of a story as a paragraph of the style, a run for each formatting.</summary>
		static W.Paragraph Paragraph(Story story, int from, int to, Para para)
		{
			// Only the paragraph's style is written, so its direct paragraph formatting and, in a
			// table, each cell's own paragraph style are lost, while Word saves both.
			W.Paragraph p = new W.Paragraph(new W.ParagraphProperties(new W.ParagraphStyleId { Val = Id(para.Style) }));
			for (int i = from; i < to; )
			{
				Fmt f = story.Chars[i].F;
				W.RunProperties rp = new W.RunProperties();
				if (f.CharStyle != null)
					rp.Append(new W.RunStyle { Val = Id(f.CharStyle) });
				Properties(f, rp);
				W.Run run = new W.Run(rp);
				System.Text.StringBuilder text = new System.Text.StringBuilder();
				for (; i < to && story.Chars[i].F.Same(f); i++)
				{
					char c = story.Chars[i].C;
					if (c == '\t' || c == '\v' || c == '\f')
					{
						Flush(run, text);
						run.Append(c == '\t' ? (OpenXmlElement)new W.TabChar() : new W.Break { Type = c == '\f' ? W.BreakValues.Page : null });
					}
					else if (c >= ' ' || c == '\u00A0')
						text.Append(c);
				}
				Flush(run, text);
				p.Append(run);
			}
			return p;
		}

		static void Flush(W.Run run, System.Text.StringBuilder text)
		{
			if (text.Length > 0)
				run.Append(new W.Text(text.ToString()) { Space = SpaceProcessingModeValues.Preserve });
			text.Length = 0;
		}
	}
}
