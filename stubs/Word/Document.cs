// Stand-in for the word processor's documents (part of Word's object model, see Word.cs): a plain
// document model. A story is a list of characters, each with its character formatting; a paragraph
// mark ('\r') holds its paragraph's style and format; a footnote's reference mark is a character
// of the main text whose footnote has a story of its own. Ranges are positions in a story that
// follow its edits; Find searches a story for text, Word's wildcard patterns, a style or character
// formatting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>Character formatting: direct formatting and the character style.</summary>
	internal class Fmt
	{
		internal bool Bold, Italic, Strike, DoubleStrike, Hidden, SmallCaps, Outline, Super;
		internal WdUnderline Underline;
		internal WdColor Color;
		internal WdAnimation Animation;
		internal string Font;
		internal float Size;
		internal string CharStyle;

		internal Fmt Clone() { return (Fmt)MemberwiseClone(); }

		internal bool Same(Fmt f)
		{
			return Bold == f.Bold && Italic == f.Italic && Strike == f.Strike && DoubleStrike == f.DoubleStrike && Hidden == f.Hidden &&
				SmallCaps == f.SmallCaps && Outline == f.Outline && Super == f.Super && Underline == f.Underline && Color == f.Color &&
				Font == f.Font && Size == f.Size && CharStyle == f.CharStyle;
		}
	}

	/// <summary>Paragraph formatting.</summary>
	internal class ParaFmt
	{
		internal WdParagraphAlignment Alignment;
		internal float FirstLineIndent, LeftIndent, RightIndent, SpaceBefore, SpaceAfter, LineSpacing = 12;
		internal WdLineSpacing LineSpacingRule;
		internal int KeepTogether, KeepWithNext, PageBreakBefore, WidowControl;
		internal WdOutlineLevel OutlineLevel = WdOutlineLevel.wdOutlineLevelBodyText;
		internal List<TabStopClass> Tabs = new List<TabStopClass>();

		internal ParaFmt Clone()
		{
			ParaFmt p = (ParaFmt)MemberwiseClone();
			p.Tabs = new List<TabStopClass>();
			foreach (TabStopClass t in Tabs)
				p.Tabs.Add(new TabStopClass(p, t.Position, t.Alignment, t.Leader));
			return p;
		}
	}

	/// <summary>A paragraph's style and format, held by its paragraph mark.</summary>
	internal class Para
	{
		internal string Style = "Normal";
		internal ParaFmt Format = new ParaFmt();
		internal bool Row;          // the mark ends a table row, whose cells its cell marks end

		internal Para Clone() { return new Para { Style = Style, Format = Format.Clone(), Row = Row }; }
	}

	/// <summary>A character of a story.</summary>
	internal class Ch
	{
		internal char C;
		internal Fmt F;
		internal Para P;            // paragraph marks
		internal Note Note;         // footnote reference marks
		internal string Picture;    // inline pictures ('\u0001')
		internal bool Cell;         // a table cell's end mark ('\t')

		internal Ch(char c, Fmt f) { C = c; F = f; }
	}

	/// <summary>A footnote (or an endnote): its reference mark in the main story and its own story.</summary>
	internal class Note
	{
		internal Ch Reference;
		internal Story Story;
		internal bool Endnote, Deleted;
	}

	/// <summary>A comment on a range: its scope and its own story.</summary>
	internal class CommentClass : Comment
	{
		internal readonly DocumentClass Document;
		internal readonly RangeClass ScopeRange;
		internal readonly Story Story;

		internal CommentClass(DocumentClass document, RangeClass scope, string author, string initial)
		{
			Document = document;
			ScopeRange = scope;
			Story = new Story(document);
			Author = author;
			Initial = initial;
		}

		public string Author { get; set; }
		public string Initial { get; set; }
		public Range Range { get { return new RangeClass(Story, 0, Story.Chars.Count - 1); } }
		public Range Scope { get { return ScopeRange; } }
		public void Delete() { Document.Comments.Remove(this); }
	}

	/// <summary>A story: its characters (always ending with a paragraph mark) and the ranges in it.</summary>
	internal class Story
	{
		internal readonly DocumentClass Document;
		internal readonly List<Ch> Chars = new List<Ch>();
		readonly List<WeakReference> _ranges = new List<WeakReference>();
		int _limit = 64;

		internal Story(DocumentClass document)
		{
			Document = document;
			Chars.Add(new Ch('\r', new Fmt()) { P = new Para() });
		}

		internal void Track(RangeClass range)
		{
			if (_ranges.Count >= _limit)
			{
				_ranges.RemoveAll(w => !w.IsAlive);
				_limit = Math.Max(64, _ranges.Count * 2);
			}
			_ranges.Add(new WeakReference(range));
		}

		IEnumerable<RangeClass> Ranges()
		{
			foreach (WeakReference w in _ranges.ToArray())
			{
				RangeClass r = w.Target as RangeClass;
				if (r != null)
					yield return r;
			}
		}

		/// <summary>Inserts characters; ranges after the place move, a range around it grows.</summary>
		internal void Insert(int at, IList<Ch> chars)
		{
			Chars.InsertRange(at, chars);
			int n = chars.Count;
			foreach (RangeClass r in Ranges())
			{
				bool collapsed = r.S == r.E;
				if (r.S > at || (r.S == at && collapsed))
					r.S += n;
				if (r.E > at || (r.E == at && collapsed))
					r.E += n;
			}
		}

		/// <summary>Deletes characters (never the story's last paragraph mark) with the footnotes whose marks they are.</summary>
		internal int Remove(int from, int to)
		{
			to = Math.Min(to, Chars.Count - 1);
			if (to <= from)
				return 0;
			for (int i = from; i < to; i++)
				if (Chars[i].Note != null)
					Chars[i].Note.Deleted = true;
			// the paragraph that loses its mark joins the next one, whose format it takes
			Chars.RemoveRange(from, to - from);
			int n = to - from;
			foreach (RangeClass r in Ranges())
			{
				r.S = r.S >= to ? r.S - n : Math.Min(r.S, from);
				r.E = r.E >= to ? r.E - n : Math.Min(r.E, from);
			}
			return n;
		}

		/// <summary>The index of the paragraph mark that ends the paragraph of a position.</summary>
		internal int MarkOf(int position)
		{
			for (int i = Math.Max(0, position); i < Chars.Count; i++)
				if (Chars[i].C == '\r')
					return i;
			return Chars.Count - 1;
		}

		internal int ParagraphStart(int mark)
		{
			int i = mark - 1;
			while (i >= 0 && Chars[i].C != '\r')
				i--;
			return i + 1;
		}

		internal bool Hidden(Ch c)
		{
			if (c.F.Hidden)
				return true;
			StyleClass s = c.F.CharStyle == null ? null : Document.StyleList.Find(c.F.CharStyle);
			return s != null && s.Fmt.Hidden;
		}

		/// <summary>The text as Word gives it: a picture is character 1, hidden text only when asked for.</summary>
		internal string Text(int from, int to, bool hidden)
		{
			StringBuilder b = new StringBuilder();
			for (int i = Math.Max(0, from); i < Math.Min(to, Chars.Count); i++)
				if (hidden || !Hidden(Chars[i]))
					b.Append(Chars[i].C);
			return b.ToString();
		}

		/// <summary>New characters for text inserted at a place: the formatting of the character before it.</summary>
		internal List<Ch> Make(string text, int at)
		{
			Fmt f = at > 0 ? Chars[at - 1].F : Chars[Math.Min(at, Chars.Count - 1)].F;
			if (f.Super && at > 0 && Chars[at - 1].Note != null)
				f = Chars[Math.Min(at, Chars.Count - 1)].F;
			Para para = Chars[MarkOf(at)].P;
			List<Ch> chars = new List<Ch>();
			foreach (char c in text.Replace("\r\n", "\r").Replace('\n', '\r'))
				chars.Add(new Ch(c, f) { P = c == '\r' ? para.Clone() : null });
			return chars;
		}

		/// <summary>Where text can be inserted: before the story's last paragraph mark at the latest.</summary>
		internal int InsertionPoint(int at)
		{
			return Math.Min(Math.Max(0, at), Chars.Count - 1);
		}
	}

	/// <summary>A range of a story.</summary>
	internal class RangeClass : Range
	{
		internal readonly Story Story;
		internal int S, E;
		TextRetrievalModeClass _mode = new TextRetrievalModeClass();
		FindClass _find;

		internal RangeClass(Story story, int start, int end)
		{
			Story = story;
			S = Math.Max(0, Math.Min(start, story.Chars.Count));
			E = Math.Max(S, Math.Min(end, story.Chars.Count));
			story.Track(this);
		}

		DocumentClass Doc { get { return Story.Document; } }

		public Application Application { get { return Doc.Application; } }
		public object Parent { get { return Doc; } }
		public int Start { get { return S; } set { S = Math.Max(0, Math.Min(value, Story.Chars.Count)); if (E < S) E = S; } }
		public int End { get { return E; } set { E = Math.Max(0, Math.Min(value, Story.Chars.Count)); if (S > E) S = E; } }

		public string Text
		{
			get { return Story.Text(S, E, _mode.IncludeHiddenText); }
			set
			{
				int at = S;
				List<Ch> chars = Story.Make(value ?? string.Empty, S < E ? S + 1 : at);
				Story.Remove(S, E);
				at = Story.InsertionPoint(at);
				Story.Insert(at, chars);
				S = at;
				E = at + chars.Count;
			}
		}

		public Range FormattedText
		{
			get { return Duplicate; }
			set
			{
				RangeClass source = (RangeClass)value;
				List<Ch> chars = new List<Ch>();
				for (int i = source.S; i < source.E; i++)
				{
					Ch c = source.Story.Chars[i];
					chars.Add(new Ch(c.C, c.F) { P = c.P == null ? null : c.P.Clone(), Picture = c.Picture });
				}
				Story.Remove(S, E);
				int at = Story.InsertionPoint(S);
				Story.Insert(at, chars);
				S = at;
				E = at + chars.Count;
			}
		}

		public Font Font
		{
			// The getters read only the first character of the range. Word instead returns
			// wdUndefined (9999999) for a toggle or size property that varies across the range,
			// and an empty name for mixed fonts; this stub never does either.
			get { return new FontClass(() => Story.Chars[Math.Min(S, Story.Chars.Count - 1)].F, Format); }
			// Only bold, italic, underline, hidden, strikethrough, name and size are copied. Word
			// applies every property of the given Font, including color, small caps, double
			// strikethrough and outline, which this stub leaves unchanged.
			set { Format(f => Copy(value, f)); }
		}

		internal static void Copy(Font from, Fmt to)
		{
			to.Bold = from.Bold != 0;
			to.Italic = from.Italic != 0;
			to.Underline = from.Underline;
			to.Hidden = from.Hidden != 0;
			to.Strike = from.StrikeThrough != 0;
			to.Font = from.Name;
			to.Size = from.Size;
		}

		/// <summary>Changes the character formatting of every character of the range.</summary>
		internal void Format(Action<Fmt> change)
		{
			for (int i = S; i < E && i < Story.Chars.Count; i++)
			{
				Fmt f = Story.Chars[i].F.Clone();
				change(f);
				Story.Chars[i].F = f;
			}
		}

		public Find Find { get { return _find ?? (_find = new FindClass(this)); } }

		public Paragraphs Paragraphs
		{
			get
			{
				List<Paragraph> list = new List<Paragraph>();
				for (int i = Story.MarkOf(S); ; i = Story.MarkOf(i + 1))
				{
					list.Add(new ParagraphClass(Story, Story.Chars[i]));
					if (i + 1 >= E || i + 1 >= Story.Chars.Count)
						break;
				}
				return new ParagraphsClass(list);
			}
		}

		/// <summary>
		/// The list is always empty in this stub, unlike Word, which returns the range's paragraphs
		/// that belong to a list; a ListFormat from here has no list behind it either.
		/// </summary>
		public ListParagraphs ListParagraphs { get { return new ParagraphsClass(new List<Paragraph>()); } }
		public ListFormat ListFormat { get { return new ListFormatClass(); } }
		public Comments Comments { get { return new CommentsClass(Doc, this); } }

		public Footnotes Footnotes
		{
			get
			{
				List<Note> notes = new List<Note>();
				for (int i = S; i < E; i++)
					if (Story.Chars[i].Note != null && !Story.Chars[i].Note.Deleted && !Story.Chars[i].Note.Endnote)
						notes.Add(Story.Chars[i].Note);
				return new FootnotesClass(Doc, notes);
			}
		}

		public TextRetrievalMode TextRetrievalMode
		{
			get { return _mode; }
			// No fields exist in this document model, so IncludeFieldCodes is stored and copied
			// but never read.
			set { _mode = new TextRetrievalModeClass { IncludeFieldCodes = value.IncludeFieldCodes, IncludeHiddenText = value.IncludeHiddenText }; }
		}

		public Range Duplicate
		{
			get
			{
				RangeClass r = new RangeClass(Story, S, E);
				r._mode = new TextRetrievalModeClass { IncludeFieldCodes = _mode.IncludeFieldCodes, IncludeHiddenText = _mode.IncludeHiddenText };
				return r;
			}
		}

		public WdUnderline Underline { get { return Font.Underline; } set { Font.Underline = value; } }

		/// <summary>The character style of the range's first character, else its paragraph's style.</summary>
		public object Style
		{
			get
			{
				Ch c = Story.Chars[Math.Min(S, Story.Chars.Count - 1)];
				return Doc.StyleList.Find(c.F.CharStyle ?? Story.Chars[Story.MarkOf(S)].P.Style);
			}
			set
			{
				StyleClass style = Doc.StyleList.Item(value);
				if (style.Type == WdStyleType.wdStyleTypeParagraph)
				{
					foreach (Paragraph p in Paragraphs)
						p.Style = style;
				}
				else
				{
					string name = style.BuiltInId == (int)WdBuiltinStyle.wdStyleDefaultParagraphFont ? null : style.NameLocal;
					Format(f => f.CharStyle = name);
				}
			}
		}

		public InlineShapes InlineShapes { get { return new InlineShapesClass(this); } }

		public void InsertAfter(string Text)
		{
			int at = Story.InsertionPoint(E);
			List<Ch> chars = Story.Make(Text, at);
			int start = S;
			Story.Insert(at, chars);
			S = Math.Min(start, at);
			E = at + chars.Count;
		}

		public void InsertParagraphAfter() { InsertAfter("\r"); }

		public void Collapse(ref object Direction)
		{
			if (Direction is WdCollapseDirection && (WdCollapseDirection)Direction == WdCollapseDirection.wdCollapseStart)
				E = S;
			else
				S = E;
		}

		/// <summary>Deletes the range's text, or the character after a collapsed range.</summary>
		public int Delete(ref object Unit, ref object Count)
		{
			// Unit and Count are ignored here, unlike Word, which deletes Count units of the given
			// Unit. This stub always removes only the range's characters, or one character after a
			// collapsed range, and returns the number of characters removed.
			return S == E ? Story.Remove(S, S + 1) : Story.Remove(S, E);
		}

		public void Select() { Doc.Application.SelectionRange = this; }

		public void SetRange(int Start, int End)
		{
			S = Math.Max(0, Math.Min(Start, Story.Chars.Count));
			E = Math.Max(S, Math.Min(End, Story.Chars.Count));
		}
	}

	internal class TextRetrievalModeClass : TextRetrievalMode
	{
		public bool IncludeFieldCodes { get; set; }
		public bool IncludeHiddenText { get; set; }
	}

	/// <summary>Character formatting read from and written to a range or a style.</summary>
	internal class FontClass : Font
	{
		readonly Func<Fmt> _read;
		readonly Action<Action<Fmt>> _write;

		internal FontClass(Func<Fmt> read, Action<Action<Fmt>> write)
		{
			_read = read;
			_write = write;
		}

		static int Bool(bool b) { return b ? -1 : 0; }

		public string Name { get { return _read().Font; } set { _write(f => f.Font = value); } }
		public float Size { get { return _read().Size; } set { _write(f => f.Size = value); } }
		public int Bold { get { return Bool(_read().Bold); } set { _write(f => f.Bold = value != 0); } }
		public int Italic { get { return Bool(_read().Italic); } set { _write(f => f.Italic = value != 0); } }
		public WdUnderline Underline { get { return _read().Underline; } set { _write(f => f.Underline = value); } }
		public WdColor Color { get { return _read().Color; } set { _write(f => f.Color = value); } }
		public int Hidden { get { return Bool(_read().Hidden); } set { _write(f => f.Hidden = value != 0); } }
		public int SmallCaps { get { return Bool(_read().SmallCaps); } set { _write(f => f.SmallCaps = value != 0); } }
		public int StrikeThrough { get { return Bool(_read().Strike); } set { _write(f => f.Strike = value != 0); } }
		public int DoubleStrikeThrough { get { return Bool(_read().DoubleStrike); } set { _write(f => f.DoubleStrike = value != 0); } }
		public int Outline { get { return Bool(_read().Outline); } set { _write(f => f.Outline = value != 0); } }
		public WdAnimation Animation { get { return _read().Animation; } set { _write(f => f.Animation = value); } }

		/// <summary>Removes the direct formatting; the character style stays.</summary>
		public void Reset()
		{
			_write(f =>
			{
				f.Bold = f.Italic = f.Strike = f.DoubleStrike = f.Hidden = f.SmallCaps = f.Outline = f.Super = false;
				f.Underline = WdUnderline.wdUnderlineNone;
				f.Color = WdColor.wdColorBlack;
				f.Animation = WdAnimation.wdAnimationNone;
				f.Font = null;
				f.Size = 0;
			});
		}
	}

	/// <summary>The formatting a Find looks for: only what was set counts.</summary>
	internal class FindFontClass : Font
	{
		internal int? bold, italic, hidden, smallCaps, strike, doubleStrike, outline;
		internal WdUnderline? underline;
		internal string name;
		internal float? size;

		public string Name { get { return name; } set { name = value; } }
		public float Size { get { return size ?? 9999999; } set { size = value; } }
		public int Bold { get { return bold ?? 9999999; } set { bold = value; } }
		public int Italic { get { return italic ?? 9999999; } set { italic = value; } }
		public WdUnderline Underline { get { return underline ?? (WdUnderline)9999999; } set { underline = value; } }
		/// <summary>
		/// Color and Animation are stored but Matches never checks them, unlike Word, where a font
		/// color set on the Find restricts what is found.
		/// </summary>
		public WdColor Color { get; set; }
		public int Hidden { get { return hidden ?? 9999999; } set { hidden = value; } }
		public int SmallCaps { get { return smallCaps ?? 9999999; } set { smallCaps = value; } }
		public int StrikeThrough { get { return strike ?? 9999999; } set { strike = value; } }
		public int DoubleStrikeThrough { get { return doubleStrike ?? 9999999; } set { doubleStrike = value; } }
		public int Outline { get { return outline ?? 9999999; } set { outline = value; } }
		public WdAnimation Animation { get; set; }
		public void Reset() { bold = italic = hidden = smallCaps = strike = doubleStrike = outline = null; underline = null; name = null; size = null; }

		internal bool Any { get { return bold != null || italic != null || hidden != null || smallCaps != null || strike != null || doubleStrike != null || outline != null || underline != null || name != null || size != null; } }

		static bool Is(int? want, bool have) { return want == null || (want != 0) == have; }

		internal bool Matches(Story story, Ch c)
		{
			return Is(bold, c.F.Bold) && Is(italic, c.F.Italic) && Is(hidden, story.Hidden(c)) && Is(smallCaps, c.F.SmallCaps) &&
				Is(strike, c.F.Strike) && Is(doubleStrike, c.F.DoubleStrike) && Is(outline, c.F.Outline) &&
				(underline == null || underline == c.F.Underline) && (name == null || name == c.F.Font) && (size == null || size == c.F.Size);
		}
	}

	/// <summary>
	/// Find on a range: a collapsed range searches on to the end of its story, another searches inside
	/// itself; what is found becomes the range.
	/// </summary>
	internal class FindClass : Find
	{
		readonly RangeClass _range;
		FindFontClass _font = new FindFontClass();

		internal FindClass(RangeClass range)
		{
			_range = range;
			Text = string.Empty;
			Forward = true;
		}

		public Font Font { get { return _font; } set { _font = value as FindFontClass ?? new FindFontClass(); } }
		public bool Format { get; set; }
		public object Style { get; set; }
		public string Text { get; set; }
		public bool Forward { get; set; }
		public WdFindWrap Wrap { get; set; }
		public bool MatchWildcards { get; set; }

		public void ClearFormatting()
		{
			_font.Reset();
			Style = null;
		}

		static bool Given(object o) { return o != null && o != Type.Missing; }

		/// <summary>Finds the text (the call the program makes by name).</summary>
		public bool Execute(object FindText)
		{
			object m = Type.Missing;
			return Execute(ref FindText, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m);
		}

		/// <summary>
		/// Forward, Wrap, MatchWholeWord, MatchSoundsLike, MatchAllWordForms and the script options
		/// are ignored, as are the Forward and Wrap properties. This search always runs forward and
		/// stops at the end of the range or story, unlike Word, which can search backward or wrap
		/// around.
		/// </summary>
		public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards, ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format, ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics, ref object MatchAlefHamza, ref object MatchControl)
		{
			if (Given(FindText)) Text = (string)FindText;
			if (Given(MatchWildcards)) this.MatchWildcards = (bool)MatchWildcards;
			if (Given(Format)) this.Format = (bool)Format;
			bool matchCase = Given(MatchCase) && (bool)MatchCase;
			Story story = _range.Story;
			int from = _range.S, to = _range.S == _range.E ? story.Chars.Count : _range.E;
			string replace = Given(ReplaceWith) ? (string)ReplaceWith : null;
			bool all = Given(Replace) && Convert.ToInt32(Replace) == (int)WdReplace.wdReplaceAll;
			bool found = false;
			int a, b;
			while (Next(story, from, to, matchCase, out a, out b))
			{
				found = true;
				_range.SetRange(a, b);
				if (replace == null || !Given(Replace) || Convert.ToInt32(Replace) == 0)
					return true;
				_range.Text = replace;
				to += _range.E - b;
				from = _range.E;
				if (!all)
					return true;
			}
			return found;
		}

		StyleClass WantedStyle(Story story)
		{
			return Style == null ? null : story.Document.StyleList.Item(Style);
		}

		bool Fits(Story story, int i, StyleClass style)
		{
			Ch c = story.Chars[i];
			if (Format && !_font.Matches(story, c))
				return false;
			if (style == null)
				return true;
			if (style.Type == WdStyleType.wdStyleTypeCharacter)
				return string.Equals(c.F.CharStyle, style.NameLocal, StringComparison.OrdinalIgnoreCase);
			return string.Equals(story.Chars[story.MarkOf(i)].P.Style, style.NameLocal, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>The next match in [from, to): text (plain or wildcards) in the wanted formatting, else the next run of it.</summary>
		bool Next(Story story, int from, int to, bool matchCase, out int a, out int b)
		{
			a = b = -1;
			StyleClass style = WantedStyle(story);
			if (string.IsNullOrEmpty(Text))
			{
				if (style == null && !(Format && _font.Any))
					return false;
				for (int i = from; i < to; i++)
				{
					bool paragraph = style != null && style.Type == WdStyleType.wdStyleTypeParagraph && !_font.Any;
					if ((story.Chars[i].C == '\r' && !paragraph) || !Fits(story, i, style))
						continue;
					int j = i;
					// a paragraph style is found paragraph by paragraph, formatting run by run
					if (paragraph)
						j = Math.Min(story.MarkOf(i) + 1, to);
					else
						while (j < to && story.Chars[j].C != '\r' && Fits(story, j, style))
							j++;
					a = i;
					b = j;
					return true;
				}
				return false;
			}
			string text = story.Text(0, story.Chars.Count, true);
			Regex regex = new Regex(MatchWildcards ? Wildcards(Text) : Regex.Escape(Text), MatchWildcards || matchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
			for (Match m = regex.Match(text, from); m.Success && m.Index + m.Length <= to; m = regex.Match(text, m.Index + 1))
			{
				bool fits = m.Length > 0;
				for (int i = m.Index; fits && i < m.Index + m.Length; i++)
					fits = Fits(story, i, style);
				if (fits)
				{
					a = m.Index;
					b = m.Index + m.Length;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Word's wildcard pattern as a regular expression: \x a literal x, [..] and [!..] sets, ? one
		/// character, * any run of characters (the shortest), @ one or more, {n,m} counts, &lt; and &gt;
		/// word ends, (..) groups.
		/// </summary>
		internal static string Wildcards(string pattern)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < pattern.Length; i++)
			{
				char c = pattern[i];
				switch (c)
				{
					case '\\':
						if (i + 1 < pattern.Length)
							b.Append(Regex.Escape(pattern[++i].ToString()));
						break;
					case '[':
						int end = pattern.IndexOf(']', i + 1);
						if (end < 0)
							end = pattern.Length;
						string set = pattern.Substring(i + 1, Math.Max(0, end - i - 1));
						b.Append('[').Append(set.StartsWith("!") ? "^" + set.Substring(1).Replace("\\", "\\\\") : set.Replace("\\", "\\\\")).Append(']');
						i = end;
						break;
					case '?': b.Append("[^\r]"); break;
					case '*': b.Append("[^\r]*?"); break;
					case '@': b.Append('+'); break;
					case '<': b.Append(@"\b(?=\w)"); break;
					case '>': b.Append(@"\b(?<=\w)"); break;
					case '{':
						int close = pattern.IndexOf('}', i);
						if (close < 0)
							goto default;
						b.Append(pattern.Substring(i, close - i + 1).Replace(';', ','));
						i = close;
						break;
					case '(': case ')': b.Append(c); break;
					default: b.Append(Regex.Escape(c.ToString())); break;
				}
			}
			return b.ToString();
		}
	}

	/// <summary>A paragraph: known by its paragraph mark, so it stays itself while text changes.</summary>
	internal class ParagraphClass : Paragraph
	{
		internal readonly Story Story;
		internal readonly Ch Mark;

		internal ParagraphClass(Story story, Ch mark)
		{
			Story = story;
			Mark = mark;
		}

		int MarkIndex
		{
			get
			{
				int i = Story.Chars.IndexOf(Mark);
				if (i < 0)
					throw new System.Runtime.InteropServices.COMException("The object has been deleted.");
				return i;
			}
		}

		public Range Range
		{
			get
			{
				int mark = MarkIndex;
				return new RangeClass(Story, Story.ParagraphStart(mark), mark + 1);
			}
		}

		public ParagraphFormat Format
		{
			get { return new ParagraphFormatClass(Mark.P.Format); }
			set { Mark.P.Format = ((ParagraphFormatClass)value).Format.Clone(); }
		}

		public object Parent { get { return Story.Document; } }

		public object Style
		{
			get { return Story.Document.StyleList.Find(Mark.P.Style); }
			set
			{
				// a paragraph given a style takes its paragraph format; a style name the document lacks (which
				// the word processor takes from the templates it has loaded) is added as a paragraph style
				StyleList styles = Story.Document.StyleList;
				object type = WdStyleType.wdStyleTypeParagraph;
				StyleClass style = value is string && styles.Find((string)value) == null ? (StyleClass)styles.Add((string)value, ref type) : styles.Item(value);
				Mark.P.Style = style.NameLocal;
				Mark.P.Format = style.ParaFmt.Clone();
			}
		}

		public override bool Equals(object obj) { return obj is ParagraphClass && ((ParagraphClass)obj).Mark == Mark; }
		public override int GetHashCode() { return Mark.GetHashCode(); }
	}

	internal class ParagraphsClass : Paragraphs, ListParagraphs
	{
		readonly List<Paragraph> _list;

		internal ParagraphsClass(List<Paragraph> list) { _list = list; }

		public int Count { get { return _list.Count; } }
		public Paragraph First { get { return _list[0]; } }
		public Paragraph Last { get { return _list[_list.Count - 1]; } }
		Paragraph Paragraphs.this[int Index] { get { return Item(Index); } }
		public Paragraph Item(int Index) { return _list[Index - 1]; }
		public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
	}

	internal class ListFormatClass : ListFormat
	{
		/// <summary>
		/// This is always empty in this stub, unlike Word, which returns the number or bullet text
		/// of a list paragraph.
		/// </summary>
		public string ListString { get { return string.Empty; } }
	}

	internal class ParagraphFormatClass : ParagraphFormat
	{
		internal readonly ParaFmt Format;

		internal ParagraphFormatClass(ParaFmt format) { Format = format; }

		public WdParagraphAlignment Alignment { get { return Format.Alignment; } set { Format.Alignment = value; } }
		public float FirstLineIndent { get { return Format.FirstLineIndent; } set { Format.FirstLineIndent = value; } }
		public float LeftIndent { get { return Format.LeftIndent; } set { Format.LeftIndent = value; } }
		public float RightIndent { get { return Format.RightIndent; } set { Format.RightIndent = value; } }
		public float SpaceBefore { get { return Format.SpaceBefore; } set { Format.SpaceBefore = value; } }
		public float SpaceAfter { get { return Format.SpaceAfter; } set { Format.SpaceAfter = value; } }
		public float LineSpacing { get { return Format.LineSpacing; } set { Format.LineSpacing = value; } }
		public WdLineSpacing LineSpacingRule { get { return Format.LineSpacingRule; } set { Format.LineSpacingRule = value; } }
		public int KeepTogether { get { return Format.KeepTogether; } set { Format.KeepTogether = value; } }
		public int KeepWithNext { get { return Format.KeepWithNext; } set { Format.KeepWithNext = value; } }
		public int PageBreakBefore { get { return Format.PageBreakBefore; } set { Format.PageBreakBefore = value; } }
		public int WidowControl { get { return Format.WidowControl; } set { Format.WidowControl = value; } }
		public WdOutlineLevel OutlineLevel { get { return Format.OutlineLevel; } set { Format.OutlineLevel = value; } }

		public TabStops TabStops
		{
			get { return new TabStopsClass(Format); }
			set { Format.Tabs = ((TabStopsClass)value).Format.Clone().Tabs; }
		}
	}

	internal class TabStopsClass : TabStops
	{
		internal readonly ParaFmt Format;

		internal TabStopsClass(ParaFmt format) { Format = format; }

		public TabStop Add(float Position, ref object Alignment, ref object Leader)
		{
			Format.Tabs.RemoveAll(t => t.Position == Position);
			TabStopClass tab = new TabStopClass(Format, Position, Alignment is int ? (int)Alignment : 0, Leader is int ? (int)Leader : 0);
			Format.Tabs.Add(tab);
			Format.Tabs.Sort((x, y) => x.Position.CompareTo(y.Position));
			return tab;
		}

		public void ClearAll() { Format.Tabs.Clear(); }
		public IEnumerator GetEnumerator() { return Format.Tabs.ToArray().GetEnumerator(); }
	}

	internal class TabStopClass : TabStop
	{
		readonly ParaFmt _format;

		internal TabStopClass(ParaFmt format, float position, int alignment, int leader)
		{
			_format = format;
			Position = position;
			Alignment = alignment;
			Leader = leader;
		}

		public float Position { get; private set; }
		public int Alignment { get; set; }
		public int Leader { get; set; }
		public bool CustomTab { get { return true; } }
		public void Clear() { _format.Tabs.Remove(this); }
	}

	/// <summary>The footnotes of a range, in their order; a footnote deleted meanwhile is passed over.</summary>
	internal class FootnotesClass : Footnotes
	{
		readonly DocumentClass _document;
		readonly List<Note> _notes;

		internal FootnotesClass(DocumentClass document, List<Note> notes)
		{
			_document = document;
			_notes = notes;
		}

		public int Count { get { return _notes.FindAll(n => !n.Deleted).Count; } }
		public Footnote this[int Index] { get { return new FootnoteClass(_document, _notes.FindAll(n => !n.Deleted)[Index - 1]); } }

		public IEnumerator GetEnumerator()
		{
			foreach (Note note in _notes)
				if (!note.Deleted)
					yield return new FootnoteClass(_document, note);
		}
	}

	internal class FootnoteClass : Footnote
	{
		readonly DocumentClass _document;
		readonly Note _note;

		internal FootnoteClass(DocumentClass document, Note note)
		{
			_document = document;
			_note = note;
		}

		/// <summary>The footnote's text (without its paragraph mark).</summary>
		public Range Range { get { return new RangeClass(_note.Story, 0, _note.Story.Chars.Count - 1); } }

		/// <summary>The reference mark in the main text.</summary>
		public Range Reference
		{
			get
			{
				int i = _document.Main.Chars.IndexOf(_note.Reference);
				return i < 0 ? new RangeClass(_document.Main, 0, 0) : new RangeClass(_document.Main, i, i + 1);
			}
		}

		public void Delete()
		{
			int i = _document.Main.Chars.IndexOf(_note.Reference);
			if (i >= 0)
				_document.Main.Remove(i, i + 1);
			_note.Deleted = true;
		}
	}

	internal class EndnotesClass : Endnotes
	{
		readonly DocumentClass _document;

		internal EndnotesClass(DocumentClass document) { _document = document; }

		List<Note> Notes()
		{
			List<Note> notes = new List<Note>();
			foreach (Ch c in _document.Main.Chars)
				if (c.Note != null && c.Note.Endnote && !c.Note.Deleted)
					notes.Add(c.Note);
			return notes;
		}

		public int Count { get { return Notes().Count; } }
		public void Convert() { foreach (Note note in Notes()) note.Endnote = false; }
		public IEnumerator GetEnumerator() { return Notes().ConvertAll(n => new FootnoteClass(_document, n)).GetEnumerator(); }
	}

	internal class CommentsClass : Comments
	{
		readonly DocumentClass _document;
		readonly RangeClass _range;

		internal CommentsClass(DocumentClass document, RangeClass range)
		{
			_document = document;
			_range = range;
		}

		List<CommentClass> Inside()
		{
			return _document.Comments.FindAll(c => c.ScopeRange.Story == _range.Story && c.ScopeRange.S <= _range.E && c.ScopeRange.E >= _range.S);
		}

		public int Count { get { return Inside().Count; } }
		public Comment this[int Index] { get { return Inside()[Index - 1]; } }

		public Comment Add(Range Range, ref object Text)
		{
			ApplicationClass app = _document.Application;
			CommentClass comment = new CommentClass(_document, (RangeClass)Range.Duplicate, app.UserName, app.UserInitials);
			if (Text is string && (string)Text != string.Empty)
				comment.Range.Text = (string)Text;
			_document.Comments.Add(comment);
			return comment;
		}

		public IEnumerator GetEnumerator() { return Inside().GetEnumerator(); }
	}

	internal class InlineShapesClass : InlineShapes
	{
		readonly RangeClass _range;

		internal InlineShapesClass(RangeClass range) { _range = range; }

		/// <summary>Puts a picture (character 1) at the start of the range, or of the range given.</summary>
		public InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range)
		{
			if (!File.Exists(FileName))
				throw new FileNotFoundException("The file could not be found.", FileName);
			RangeClass at = Range as RangeClass ?? _range;
			int i = at.Story.InsertionPoint(at.S);
			List<Ch> chars = at.Story.Make("\u0001", i);
			chars[0].Picture = FileName;
			at.Story.Insert(i, chars);
			return new InlineShapeClass();
		}
	}

	internal class InlineShapeClass : InlineShape { }

	/// <summary>A style: a paragraph style has a paragraph format and a font, a character style a font.</summary>
	internal class StyleClass : Style
	{
		internal readonly StyleList List;
		internal Fmt Fmt = new Fmt();
		internal ParaFmt ParaFmt = new ParaFmt();
		internal string Next, Base;
		internal int BuiltInId;

		internal StyleClass(StyleList list, string name, WdStyleType type, int builtInId)
		{
			List = list;
			NameLocal = name;
			Type = type;
			BuiltInId = builtInId;
		}

		public string NameLocal { get; set; }
		public bool BuiltIn { get { return BuiltInId != 0; } }
		public WdStyleType Type { get; internal set; }

		public Font Font
		{
			get { return new FontClass(() => Fmt, change => change(Fmt)); }
			set { RangeClass.Copy(value, Fmt); }
		}

		public ParagraphFormat ParagraphFormat
		{
			get { return new ParagraphFormatClass(ParaFmt); }
			set { ParaFmt = ((ParagraphFormatClass)value).Format.Clone(); }
		}

		public object NextParagraphStyle
		{
			get { return Next == null ? this : List.Find(Next); }
			set { Next = List.Item(value).NameLocal; }
		}

		public object BaseStyle
		{
			get { return Base == null ? null : List.Find(Base); }
			set { Base = value == null || (value is string && (string)value == string.Empty) ? null : List.Item(value).NameLocal; }
		}

		/// <summary>
		/// The body is empty, unlike Word, which links the style to the list template's level so
		/// that its paragraphs become numbered.
		/// </summary>
		public void LinkToListTemplate(object ListTemplate, ref object ListLevelNumber) { }

		internal void CopyFrom(StyleClass s)
		{
			Type = s.Type;
			Fmt = s.Fmt.Clone();
			ParaFmt = s.ParaFmt.Clone();
			Next = s.Next;
			Base = s.Base;
		}
	}

	/// <summary>A document's styles, the built-in ones first.</summary>
	internal class StyleList : Styles
	{
		internal readonly List<StyleClass> List = new List<StyleClass>();

		internal StyleList()
		{
			Make("Normal", WdStyleType.wdStyleTypeParagraph, (int)WdBuiltinStyle.wdStyleNormal);
			for (int level = 1; level <= 9; level++)
			{
				StyleClass heading = Make("Heading " + level, WdStyleType.wdStyleTypeParagraph, -1 - level);
				heading.ParaFmt.OutlineLevel = (WdOutlineLevel)level;
				heading.ParaFmt.KeepWithNext = -1;
				heading.Fmt.Bold = true;
				heading.Base = "Normal";
				heading.Next = "Normal";
			}
			Make("Default Paragraph Font", WdStyleType.wdStyleTypeCharacter, (int)WdBuiltinStyle.wdStyleDefaultParagraphFont);
		}

		StyleClass Make(string name, WdStyleType type, int id)
		{
			StyleClass s = new StyleClass(this, name, type, id);
			List.Add(s);
			return s;
		}

		internal StyleClass Find(string name)
		{
			return name == null ? null : List.Find(s => string.Equals(s.NameLocal, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>A style by name, by built-in number or itself; a missing one is an error, as in Word.</summary>
		internal StyleClass Item(object index)
		{
			StyleClass style = null;
			if (index is StyleClass)
				style = (StyleClass)index;
			else if (index is string)
				style = Find((string)index);
			else if (index is WdBuiltinStyle || index is int)
				style = List.Find(s => s.BuiltInId == Convert.ToInt32(index));
			if (style == null)
				throw new System.Runtime.InteropServices.COMException("The requested member of the collection does not exist.");
			return style;
		}

		public int Count { get { return List.Count; } }
		public Style Item(ref object Index) { return Item(Index); }

		public Style Add(string Name, ref object Type)
		{
			if (Find(Name) != null)
				throw new System.Runtime.InteropServices.COMException("The style name already exists.");
			WdStyleType type = Type is WdStyleType ? (WdStyleType)Type : WdStyleType.wdStyleTypeParagraph;
			StyleClass style = Make(Name, type, 0);
			if (type == WdStyleType.wdStyleTypeParagraph)
				style.Base = style.Next = "Normal";
			return style;
		}

		public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
	}

	internal class VariablesClass : Variables
	{
		internal readonly List<VariableClass> List = new List<VariableClass>();

		public int Count { get { return List.Count; } }

		public Variable Item(ref object Index)
		{
			object index = Index;
			VariableClass v = index is int ? List[(int)index - 1] : List.Find(x => string.Equals(x.Name, (string)index, StringComparison.OrdinalIgnoreCase));
			if (v == null)
				throw new System.Runtime.InteropServices.COMException("The requested member of the collection does not exist.");
			return v;
		}

		public Variable Add(string Name, ref object Value)
		{
			foreach (VariableClass x in List)
				if (string.Equals(x.Name, Name, StringComparison.OrdinalIgnoreCase))
					throw new System.Runtime.InteropServices.COMException("This variable already exists.");
			VariableClass v = new VariableClass(this, Name) { Value = Value is string ? (string)Value : string.Empty };
			List.Add(v);
			return v;
		}

		public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
	}

	internal class VariableClass : Variable
	{
		readonly VariablesClass _variables;
		internal readonly string Name;

		internal VariableClass(VariablesClass variables, string name)
		{
			_variables = variables;
			Name = name;
		}

		public int Index { get { return _variables.List.IndexOf(this) + 1; } }
		public string Value { get; set; }
		public void Delete() { _variables.List.Remove(this); }
	}

	internal class WindowClass : Window, View
	{
		public View View { get { return this; } }
		public WdViewType Type { get; set; }
	}

	internal class StoryRangesClass : StoryRanges
	{
		readonly DocumentClass _document;

		internal StoryRangesClass(DocumentClass document) { _document = document; }

		/// <summary>
		/// Index is ignored, unlike Word, which returns the story of the requested type. This stub
		/// always returns the whole main text story.
		/// </summary>
		public Range Item(WdStoryType Index) { return new RangeClass(_document.Main, 0, _document.Main.Chars.Count); }
	}

	/// <summary>A document: its main story, footnotes (in the story's marks), comments, styles and variables.</summary>
	internal class DocumentClass : Document
	{
		internal readonly ApplicationClass Application;
		internal readonly Story Main;
		internal readonly StyleList StyleList = new StyleList();
		internal readonly VariablesClass VariableList = new VariablesClass();
		internal readonly List<CommentClass> Comments = new List<CommentClass>();
		internal string DefaultFont;
		readonly WindowClass _window = new WindowClass();

		internal DocumentClass(ApplicationClass application, string fullName)
		{
			Application = application;
			FullName = fullName;
			Main = new Story(this);
		}

		public string FullName { get; internal set; }
		public string Name { get { return System.IO.Path.GetFileName(FullName); } }
		public string Path { get { return System.IO.Path.GetDirectoryName(FullName) ?? string.Empty; } }
		public Window ActiveWindow { get { return _window; } }
		public Endnotes Endnotes { get { return new EndnotesClass(this); } }
		public StoryRanges StoryRanges { get { return new StoryRangesClass(this); } }
		public Styles Styles { get { return StyleList; } }
		public Variables Variables { get { return VariableList; } }

		public Range Range(ref object Start, ref object End)
		{
			int start = Start is int ? (int)Start : 0;
			int end = End is int ? (int)End : Main.Chars.Count;
			return new RangeClass(Main, start, end);
		}

		/// <summary>
		/// Saves the document: format 0 as RTF, 12 and 13 as Open XML (13 with macros), 8 and 10 as HTML;
		/// without a format, Open XML for a .docx or .docm file, else RTF.
		/// </summary>
		public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password, ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter)
		{
			string file = FileName is string ? ApplicationClass.Full((string)FileName) : FullName;
			string extension = System.IO.Path.GetExtension(file).ToLowerInvariant();
			int format = FileFormat is int ? (int)FileFormat : extension == ".docx" ? 12 : extension == ".docm" ? 13 : 0;
			if (format == 8 || format == 10)
			{
				// a copy: the document stays the file it was
				File.WriteAllText(file, HtmlWriter.Write(this), Encoding.UTF8);
				return;
			}
			if (format == 12 || format == 13)
				OpenXml.Write(this, file, format == 13);
			else
				File.WriteAllText(file, RtfWriter.Write(this), Encoding.ASCII);
			FullName = file;
		}

		/// <summary>
		/// OriginalFormat and RouteDocument are ignored. When SaveChanges is missing or asks for a
		/// prompt, Word asks the user whether to save; this stub then closes without saving, and it
		/// saves only for true or -1.
		/// </summary>
		public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			if (SaveChanges is bool && (bool)SaveChanges || SaveChanges is int && (int)SaveChanges == -1)
				Save();
			Application.DocumentList.Remove(this);
		}

		// The members the program calls by name.

		public void Close(object SaveChanges)
		{
			object missing = Type.Missing;
			Close(ref SaveChanges, ref missing, ref missing);
		}

		public void Save() { SaveAs(FullName, Type.Missing); }
		public void SaveAs(object FileName) { SaveAs(FileName, Type.Missing); }

		public void SaveAs(object FileName, object FileFormat)
		{
			object m = Type.Missing;
			SaveAs(ref FileName, ref FileFormat, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m, ref m);
		}

		public void Activate() { Application.Active = this; }
		public Paragraphs Paragraphs { get { return new RangeClass(Main, 0, Main.Chars.Count).Paragraphs; } }

		/// <summary>The template the document is attached to (its name only: its styles stay the document's).</summary>
		public object AttachedTemplate { get; set; }
	}
}
