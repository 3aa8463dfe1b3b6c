// Stand-in for the word processor's RTF reading and writing (part of Word, see Word.cs): the control
// words a help project's RTF files use (groups, the font table and style sheet, \par, \page, \line,
// \tab, \cell and \row (table rows), \footnote with its reference mark, \super, \b, \i, \ul, \uldb,
// \strike, \v, \plain, \pard, \s, \cs, \f, \fs, \keepn, \'hh and \u characters, fields, comments
// (annotations), document variables); other control words are passed over, other destinations skipped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Reads RTF, or plain text line by line, into the document model and writes it back as RTF.
	/// RtfReader walks the text once and pushes a cloned State at each brace, so a group's
	/// destination, story and formatting end with the group. Control words change that state, and
	/// text goes to the current destination. EndGroup turns finished style, footnote, field,
	/// comment and variable groups into the document. RtfWriter builds the body first so that it
	/// collects the fonts, then puts the font table, style sheet and variables ahead of it.
	/// </summary>
	internal class RtfReader
	{
		enum Dest { Text, Skip, Fonts, Styles, FieldInstruction, Variable, Capture }

		/// <summary>What a group has: its destination, story and formatting.</summary>
		class State
		{
			internal Dest Dest;
			internal Story Story;
			internal Fmt F;
			internal Para P;
			internal Note Note;
			internal Field Field;
			internal CommentClass Comment;
			internal int Skip = 1;

			internal State Clone() { return (State)MemberwiseClone(); }
		}

		class Field
		{
			internal StringBuilder Instruction = new StringBuilder();
			internal bool Picture;
		}

		readonly DocumentClass _doc;
		readonly string _s;
		int _p;
		/// <summary>
		/// \'hh bytes are decoded with the \ansicpg code page alone; the per-font \fcharset, which
		/// Word honours, is not read here.
		/// </summary>
		Encoding _encoding = Encoding.GetEncoding(28591);
		readonly Dictionary<int, string> _fonts = new Dictionary<int, string>();
		readonly Dictionary<int, string> _paraStyles = new Dictionary<int, string>();
		readonly Dictionary<int, string> _charStyles = new Dictionary<int, string>();
		int _defaultFont;
		StringBuilder _buffer = new StringBuilder();
		int _font;
		bool _charStyle, _noteStart;
		int _styleNumber, _basedOn = -1, _next = -1, _styleDepth = -1;
		string _captured;
		List<StringBuilder> _variable;
		// comments: the text of the last \atnid, \atnauthor or \atnref, the bookmarks of their scopes
		readonly StringBuilder _capture = new StringBuilder();
		string _atnId = string.Empty, _atnAuthor = string.Empty, _atnRef;
		readonly Dictionary<string, int> _scopeStarts = new Dictionary<string, int>(), _scopeEnds = new Dictionary<string, int>();

		RtfReader(DocumentClass doc, string text)
		{
			_doc = doc;
			_s = text;
		}

		internal static DocumentClass Read(ApplicationClass application, string file)
		{
			string text = File.ReadAllText(file, Encoding.GetEncoding(28591));
			// an Open XML package, or a file named as one (which the word processor can't open otherwise)
			if (text.StartsWith("PK") || Regex.IsMatch(file, @"\.(docx|docm|dotx|dotm)$", RegexOptions.IgnoreCase))
				return OpenXml.Read(application, file);
			// plain text opens as text; other bytes (control characters) are no document the word processor reads
			if (Regex.IsMatch(text, @"[\x00-\x08\x0B\x0E-\x1F]") && !text.TrimStart().StartsWith(@"{\rtf"))
				throw new System.Runtime.InteropServices.COMException("The file is not a document the word processor can open: " + file);
			DocumentClass doc = new DocumentClass(application, file);
			if (text.TrimStart().StartsWith(@"{\rtf"))
				new RtfReader(doc, text).Parse();
			else
			{
				doc.Main.Chars.Clear();
				foreach (string line in text.Replace("\r\n", "\n").Split('\n'))
				{
					foreach (char c in line)
						doc.Main.Chars.Add(new Ch(c, new Fmt()));
					doc.Main.Chars.Add(new Ch('\r', new Fmt()) { P = new Para() });
				}
			}
			return doc;
		}

		void Parse()
		{
			_doc.Main.Chars.Clear();
			Stack<State> stack = new Stack<State>();
			State st = new State { Dest = Dest.Text, Story = _doc.Main, F = new Fmt(), P = new Para() };
			bool groupStart = false;
			while (_p < _s.Length)
			{
				char c = _s[_p];
				if (c == '{')
				{
					stack.Push(st);
					st = st.Clone();
					groupStart = true;
					_p++;
					if (st.Dest == Dest.Styles && stack.Count == _styleDepth + 1)
						StartStyle(st);
					else if (st.Dest == Dest.Variable)
						_variable.Add(new StringBuilder());
					continue;
				}
				if (c == '}')
				{
					_p++;
					if (stack.Count == 0)
						break;
					State outer = stack.Pop();
					EndGroup(st, outer, stack.Count + 1);
					st = outer;
					continue;
				}
				if (c == '\\')
				{
					_p++;
					ControlWord(st, groupStart, stack.Count);
					groupStart = false;
					continue;
				}
				groupStart = false;
				_p++;
				if (c == '\r' || c == '\n')
					continue;
				Text(st, c);
			}
			// a document ends with a paragraph mark
			if (_doc.Main.Chars.Count == 0 || _doc.Main.Chars[_doc.Main.Chars.Count - 1].C != '\r')
				Add(st, '\r');
		}

		void StartStyle(State st)
		{
			st.F = new Fmt();
			st.P = new Para();
			_buffer.Length = 0;
			_charStyle = false;
			_styleNumber = 0;
			_basedOn = _next = -1;
		}

		void EndGroup(State inner, State outer, int depth)
		{
			if (inner.Dest == Dest.Styles && depth == _styleDepth + 1)
				AddStyle(inner);
			else if (inner.Dest == Dest.Styles && depth == _styleDepth)
				ResolveStyleNumbers();
			else if (inner.Note != null && outer.Note != inner.Note)
			{
				// the footnote's story ends with a paragraph mark
				Story story = inner.Note.Story;
				if (story.Chars.Count == 0 || story.Chars[story.Chars.Count - 1].C != '\r')
					story.Chars.Add(new Ch('\r', inner.F) { P = inner.P.Clone() });
			}
			else if (inner.Dest == Dest.FieldInstruction && outer.Dest != Dest.FieldInstruction)
			{
				string instruction = inner.Field.Instruction.ToString().Trim();
				// Only INCLUDEPICTURE fields become objects here; other fields keep just their
				// result text, while Word keeps their codes in its Fields collection.
				if (instruction.StartsWith("INCLUDEPICTURE", StringComparison.OrdinalIgnoreCase))
				{
					string[] parts = instruction.Split('"');
					if (parts.Length > 1)
					{
						inner.Field.Picture = true;
						Add(outer, '\u0001').Picture = parts[1].Replace(@"\\", @"\");
					}
				}
			}
			else if (inner.Comment != null && outer.Comment != inner.Comment)
			{
				// the comment's scope: between its bookmarks, else where it stands
				Story story = inner.Comment.Story;
				if (story.Chars.Count == 0 || story.Chars[story.Chars.Count - 1].C != '\r')
					story.Chars.Add(new Ch('\r', inner.F) { P = inner.P.Clone() });
				int end = _doc.Main.Chars.Count, start = end;
				if (_atnRef != null && _scopeStarts.ContainsKey(_atnRef))
				{
					start = _scopeStarts[_atnRef];
					if (_scopeEnds.ContainsKey(_atnRef))
						end = _scopeEnds[_atnRef];
				}
				inner.Comment.ScopeRange.SetRange(start, end);
				inner.Comment.Author = _atnAuthor;
				inner.Comment.Initial = _atnId;
				_doc.Comments.Add(inner.Comment);
				_atnRef = null;
			}
			else if (inner.Dest == Dest.Capture && outer.Dest != Dest.Capture)
			{
				string text = _capture.ToString().Trim();
				switch (_captured)
				{
					case "atnid": _atnId = text; break;
					case "atnauthor": _atnAuthor = text; break;
					case "atnref": _atnRef = text; break;
					case "atrfstart": _scopeStarts[text] = _doc.Main.Chars.Count; break;
					case "atrfend": _scopeEnds[text] = _doc.Main.Chars.Count; break;
				}
			}
			else if (inner.Dest == Dest.Variable && outer.Dest != Dest.Variable && _variable.Count >= 2)
			{
				object value = _variable[1].ToString();
				try { _doc.VariableList.Add(_variable[0].ToString(), ref value); } catch (System.Runtime.InteropServices.COMException) { }
			}
		}

		void AddStyle(State st)
		{
			string name = _buffer.ToString().Trim().TrimEnd(';').Trim();
			_buffer.Length = 0;
			if (name.Length == 0)
				return;
			WdStyleType type = _charStyle ? WdStyleType.wdStyleTypeCharacter : WdStyleType.wdStyleTypeParagraph;
			StyleClass style = _doc.StyleList.Find(name);
			if (style == null)
			{
				object t = type;
				style = (StyleClass)_doc.StyleList.Add(name, ref t);
			}
			if (style.Type != type)
				return;
			style.Fmt = st.F;
			if (type == WdStyleType.wdStyleTypeParagraph)
			{
				// a built-in heading keeps its outline level
				if (style.BuiltInId < -1 && style.BuiltInId > -11 && st.P.Format.OutlineLevel == WdOutlineLevel.wdOutlineLevelBodyText)
					st.P.Format.OutlineLevel = style.ParaFmt.OutlineLevel;
				style.ParaFmt = st.P.Format;
				_paraStyles[_styleNumber] = style.NameLocal;
			}
			else
				_charStyles[_styleNumber] = style.NameLocal;
			if (_basedOn >= 0)
				style.Base = _basedOn.ToString(CultureInfo.InvariantCulture);
			if (_next >= 0)
				style.Next = _next.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>Style numbers of based-on and next styles become names once the style sheet is read.</summary>
		void ResolveStyleNumbers()
		{
			foreach (StyleClass style in _doc.StyleList.List)
			{
				int n;
				if (style.Base != null && int.TryParse(style.Base, out n))
					style.Base = _paraStyles.ContainsKey(n) ? _paraStyles[n] : null;
				if (style.Next != null && int.TryParse(style.Next, out n))
					style.Next = _paraStyles.ContainsKey(n) ? _paraStyles[n] : null;
			}
		}

		Ch Add(State st, char c)
		{
			Ch ch = new Ch(c, st.F) { P = c == '\r' ? st.P.Clone() : null };
			st.Story.Chars.Add(ch);
			return ch;
		}

		void Text(State st, char c)
		{
			switch (st.Dest)
			{
				case Dest.Text:
					if (st.Note != null && _noteStart)
					{
						// a footnote's text begins with its reference mark again
						if (c == ' ')
							break;
						_noteStart = false;
						if (c == st.Note.Reference.C)
							break;
					}
					Add(st, c);
					break;
				case Dest.Fonts:
					if (c == ';')
					{
						_fonts[_font] = _buffer.ToString().Trim();
						if (_font == _defaultFont)
							_doc.DefaultFont = _fonts[_font];
						_buffer.Length = 0;
					}
					else
						_buffer.Append(c);
					break;
				case Dest.Styles:
					_buffer.Append(c);
					break;
				case Dest.FieldInstruction:
					st.Field.Instruction.Append(c);
					break;
				case Dest.Variable:
					_variable[_variable.Count - 1].Append(c);
					break;
				case Dest.Capture:
					_capture.Append(c);
					break;
			}
		}

		/// <summary>The optional destinations read here.</summary>
		static readonly HashSet<string> Optional = new HashSet<string> { "fldinst", "docvar", "atnid", "atnauthor", "atnref", "atrfstart", "atrfend", "annotation" };

		/// <summary>
		/// Pictures, headers, footers, bookmarks and index or contents entries in these groups are
		/// dropped here, while Word loads them.
		/// </summary>
		static readonly HashSet<string> Skipped = new HashSet<string>
		{
			"colortbl", "info", "pict", "object", "header", "headerl", "headerr", "headerf", "footer", "footerl", "footerr", "footerf",
			"listtable", "listoverridetable", "revtbl", "rsidtbl", "xmlnstbl", "filetbl", "shp", "shppict",
			"nonshppict", "ftnsep", "ftnsepc", "ftncn", "aftnsep", "aftnsepc", "aftncn", "template", "generator", "themedata",
			"colorschememapping", "latentstyles", "datastore", "pgdsctbl", "bkmkstart", "bkmkend", "xe", "tc"
		};

		void ControlWord(State st, bool groupStart, int depth)
		{
			if (_p >= _s.Length)
				return;
			char c = _s[_p];
			if (!char.IsLetter(c))
			{
				_p++;
				Symbol(st, c);
				return;
			}
			int start = _p;
			while (_p < _s.Length && char.IsLetter(_s[_p]))
				_p++;
			string word = _s.Substring(start, _p - start);
			int value = 0;
			bool hasValue = false;
			int numberStart = _p;
			if (_p < _s.Length && (_s[_p] == '-' || char.IsDigit(_s[_p])))
			{
				_p++;
				while (_p < _s.Length && char.IsDigit(_s[_p]))
					_p++;
				hasValue = int.TryParse(_s.Substring(numberStart, _p - numberStart), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value);
			}
			if (_p < _s.Length && _s[_p] == ' ')
				_p++;
			if (word == "bin" && hasValue)
			{
				_p += value;
				return;
			}
			if (st.Dest == Dest.Skip)
				return;
			if (groupStart && Skipped.Contains(word))
			{
				st.Dest = Dest.Skip;
				return;
			}
			Control(st, word, hasValue ? value : -1, hasValue, depth);
		}

		void Symbol(State st, char c)
		{
			if (st.Dest == Dest.Skip)
			{
				if (c == '\'')
					_p += 2;
				return;
			}
			switch (c)
			{
				case '*':
					// an optional destination: kept when its word is known here, else skipped
					int p = _p;
					while (p < _s.Length && _s[p] == ' ')
						p++;
					string next = p + 1 < _s.Length && _s[p] == '\\' ? Peek(p + 1) : string.Empty;
					if (!(next == "cs" && st.Dest == Dest.Styles) && !Optional.Contains(next))
						st.Dest = Dest.Skip;
					break;
				case '\'':
					if (_p + 2 <= _s.Length)
					{
						int b;
						if (int.TryParse(_s.Substring(_p, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out b))
							Text(st, _encoding.GetString(new[] { (byte)b })[0]);
						_p += 2;
					}
					break;
				case '~': Text(st, '\u00A0'); break;
				case '-': Text(st, '\u001F'); break;
				case '_': Text(st, '\u001E'); break;
				case '\r':
				case '\n': Paragraph(st); break;
				default: Text(st, c); break;
			}
		}

		string Peek(int p)
		{
			int start = p;
			while (p < _s.Length && char.IsLetter(_s[p]))
				p++;
			return _s.Substring(start, p - start);
		}

		void Paragraph(State st)
		{
			if (st.Dest == Dest.Text)
				Add(st, '\r');
		}

		void SkipChars(State st)
		{
			for (int i = 0; i < st.Skip && _p < _s.Length; i++)
			{
				if (_s[_p] == '\\' && _p + 1 < _s.Length && _s[_p + 1] == '\'')
					_p += 4;
				else if (_s[_p] == '{' || _s[_p] == '}' || _s[_p] == '\\')
					break;
				else
					_p++;
			}
		}

		void Format(State st, Action<Fmt> change)
		{
			st.F = st.F.Clone();
			change(st.F);
		}

		void Control(State st, string word, int value, bool hasValue, int depth)
		{
			bool on = !hasValue || value != 0;
			switch (word)
			{
				case "ansicpg":
					try { _encoding = Encoding.GetEncoding(value); } catch (Exception) { }
					break;
				case "deff": _defaultFont = value; break;
				case "fonttbl": st.Dest = Dest.Fonts; break;
				case "stylesheet":
					st.Dest = Dest.Styles;
					_styleDepth = depth;
					break;
				case "f":
					if (st.Dest == Dest.Fonts)
						_font = value;
					else
					{
						string name;
						if (_fonts.TryGetValue(value, out name))
							Format(st, f => f.Font = name);
					}
					break;
				case "fs": Format(st, f => f.Size = value / 2f); break;
				case "plain":
					// no direct formatting: the style's
					st.F = new Fmt();
					break;
				case "b": Format(st, f => f.Bold = on); break;
				case "i": Format(st, f => f.Italic = on); break;
				case "ul": Format(st, f => f.Underline = on ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone); break;
				// Dotted, word, dash and thick underlines all read as single here, unlike Word,
				// which keeps each kind.
				case "uld": case "ulw": case "uldash": case "ulth": Format(st, f => f.Underline = on ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone); break;
				case "uldb": Format(st, f => f.Underline = on ? WdUnderline.wdUnderlineDouble : WdUnderline.wdUnderlineNone); break;
				case "ulnone": Format(st, f => f.Underline = WdUnderline.wdUnderlineNone); break;
				case "strike": Format(st, f => f.Strike = on); break;
				case "striked": Format(st, f => f.DoubleStrike = on); break;
				case "v": Format(st, f => f.Hidden = on); break;
				case "scaps": Format(st, f => f.SmallCaps = on); break;
				case "outl": Format(st, f => f.Outline = on); break;
				case "super": case "up": Format(st, f => f.Super = on); break;
				// \sub only clears superscript here, while Word sets subscript.
				case "nosupersub": case "sub": Format(st, f => f.Super = false); break;
				case "cs":
					if (st.Dest == Dest.Styles)
					{
						_charStyle = true;
						_styleNumber = value;
					}
					else
					{
						string name;
						_charStyles.TryGetValue(value, out name);
						Format(st, f => f.CharStyle = name);
					}
					break;
				case "s":
					if (st.Dest == Dest.Styles)
						_styleNumber = value;
					else
					{
						// the paragraph takes the style's format, then the control words after it
						string name;
						st.P = new Para { Style = _paraStyles.TryGetValue(value, out name) ? name : "Normal" };
						st.P.Format = _doc.StyleList.Item(st.P.Style).ParaFmt.Clone();
					}
					break;
				case "ds": case "ts":
					if (st.Dest == Dest.Styles)
						_styleNumber = -1000 - value;
					break;
				case "sbasedon": _basedOn = value; break;
				case "snext": _next = value; break;
				case "pard":
					st.P = new Para();
					break;
				case "keepn": st.P = st.P.Clone(); st.P.Format.KeepWithNext = on ? -1 : 0; break;
				case "keep": st.P = st.P.Clone(); st.P.Format.KeepTogether = on ? -1 : 0; break;
				case "pagebb": st.P = st.P.Clone(); st.P.Format.PageBreakBefore = on ? -1 : 0; break;
				case "outlinelevel": st.P = st.P.Clone(); st.P.Format.OutlineLevel = (WdOutlineLevel)(value + 1); break;
				case "li": st.P = st.P.Clone(); st.P.Format.LeftIndent = value / 20f; break;
				case "ri": st.P = st.P.Clone(); st.P.Format.RightIndent = value / 20f; break;
				case "fi": st.P = st.P.Clone(); st.P.Format.FirstLineIndent = value / 20f; break;
				case "sb": st.P = st.P.Clone(); st.P.Format.SpaceBefore = value / 20f; break;
				case "sa": st.P = st.P.Clone(); st.P.Format.SpaceAfter = value / 20f; break;
				case "tx":
					st.P = st.P.Clone();
					object none = 0;
					// Only the position of a tab stop is kept; its alignment and leader, which
					// Word reads, are ignored here.
					new TabStopsClass(st.P.Format).Add(value / 20f, ref none, ref none);
					break;
				case "qc": case "qr": case "qj": case "ql":
					st.P = st.P.Clone();
					st.P.Format.Alignment = (WdParagraphAlignment)(word == "qc" ? 1 : word == "qr" ? 2 : word == "qj" ? 3 : 0);
					break;
				case "uc": st.Skip = value; break;
				case "u":
					Text(st, (char)(value < 0 ? value + 65536 : value));
					SkipChars(st);
					break;
				// \sect becomes a plain paragraph mark here, not a section break as in Word.
				case "par": case "sect": Paragraph(st); break;
				case "row":
					Paragraph(st);
					if (st.Dest == Dest.Text)
						st.Story.Chars[st.Story.Chars.Count - 1].P.Row = true;
					break;
				case "page": Text(st, '\f'); break;
				case "line": Text(st, '\v'); break;
				case "tab": Text(st, '\t'); break;
				case "cell":
					if (st.Dest == Dest.Text)
						Add(st, '\t').Cell = true;
					break;
				case "emdash": Text(st, '\u2014'); break;
				case "endash": Text(st, '\u2013'); break;
				case "lquote": Text(st, '\u2018'); break;
				case "rquote": Text(st, '\u2019'); break;
				case "ldblquote": Text(st, '\u201C'); break;
				case "rdblquote": Text(st, '\u201D'); break;
				case "bullet": Text(st, '\u2022'); break;
				case "chftn":
					if (st.Note == null)
						Text(st, '\u0002');
					else
						_noteStart = false;
					break;
				case "footnote":
					if (st.Dest == Dest.Text && st.Note == null)
					{
						// the reference mark is the character before the footnote
						List<Ch> main = st.Story.Chars;
						Ch reference = main.Count > 0 && main[main.Count - 1].C != '\r' && main[main.Count - 1].Note == null ? main[main.Count - 1] : Add(st, '\u0002');
						st.Note = reference.Note = new Note { Reference = reference, Story = new Story(_doc) };
						st.Note.Story.Chars.Clear();
						st.Story = st.Note.Story;
						st.F = new Fmt();
						st.P = new Para();
						_noteStart = true;
					}
					break;
				case "ftnalt":
					if (st.Note != null)
						st.Note.Endnote = true;
					break;
				case "field": st.Field = new Field(); break;
				case "fldinst":
					st.Dest = st.Field != null ? Dest.FieldInstruction : Dest.Skip;
					break;
				case "fldrslt":
					if (st.Field != null && st.Field.Picture)
						st.Dest = Dest.Skip;
					break;
				case "docvar":
					st.Dest = Dest.Variable;
					_variable = new List<StringBuilder>();
					break;
				case "atnid": case "atnauthor": case "atnref": case "atrfstart": case "atrfend":
					st.Dest = Dest.Capture;
					_captured = word;
					_capture.Length = 0;
					break;
				case "annotation":
					if (st.Dest == Dest.Text && st.Note == null && st.Comment == null)
					{
						st.Comment = new CommentClass(_doc, new RangeClass(_doc.Main, 0, 0), string.Empty, string.Empty);
						st.Comment.Story.Chars.Clear();
						st.Story = st.Comment.Story;
						st.F = new Fmt();
						st.P = new Para();
					}
					else
						st.Dest = Dest.Skip;
					break;
			}
		}
	}

	/// <summary>Writes a document as RTF that RtfReader reads back.</summary>
	internal static class RtfWriter
	{
		internal static string Write(DocumentClass doc)
		{
			List<string> fonts = new List<string> { doc.DefaultFont ?? "Times New Roman" };
			Dictionary<string, int> numbers = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			int n = 0;
			foreach (StyleClass style in doc.StyleList.List)
				numbers[style.NameLocal] = n++;

			StringBuilder body = new StringBuilder();
			HashSet<CommentClass> done = new HashSet<CommentClass>();
			Story main = doc.Main;
			int start = 0;
			for (int i = 0; i < main.Chars.Count; i++)
			{
				if (main.Chars[i].C != '\r')
					continue;
				Para para = main.Chars[i].P;
				if (para.Row)
				{
					// a table row: a cell boundary for each cell mark
					body.Append(@"\trowd");
					// Each cell boundary lies 2880 twips past the one before, whatever widths the
					// table had; Word writes the table's real widths.
					for (int c = start, x = 0; c < i; c++)
						if (main.Chars[c].Cell)
							body.Append(@"\cellx").Append(x += 2880);
				}
				body.Append(@"\pard\plain");
				int s;
				if (numbers.TryGetValue(para.Style, out s))
					body.Append(@"\s").Append(s);
				if (para.Row)
					body.Append(@"\intbl");
				ParagraphFormat(body, para.Format);
				body.Append(' ');
				Runs(body, doc, main, start, i, numbers, fonts, done);
				body.Append(para.Row ? "\\row\r\n" : "\\par\r\n");
				start = i + 1;
			}

			StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\ansicpg1252\deff0");
			StringBuilder sheet = new StringBuilder(@"{\stylesheet");
			foreach (StyleClass style in doc.StyleList.List)
			{
				bool character = style.Type == WdStyleType.wdStyleTypeCharacter;
				sheet.Append("\r\n{").Append(character ? @"\*\cs" : @"\s").Append(numbers[style.NameLocal]);
				int other;
				if (style.Base != null && numbers.TryGetValue(style.Base, out other))
					sheet.Append(@"\sbasedon").Append(other);
				if (style.Next != null && numbers.TryGetValue(style.Next, out other))
					sheet.Append(@"\snext").Append(other);
				if (character)
					sheet.Append(@"\additive");
				else
				{
					ParagraphFormat(sheet, style.ParaFmt);
					if (style.ParaFmt.OutlineLevel != WdOutlineLevel.wdOutlineLevelBodyText)
						sheet.Append(@"\outlinelevel").Append((int)style.ParaFmt.OutlineLevel - 1);
				}
				CharacterFormat(sheet, style.Fmt, fonts, null);
				sheet.Append(' ').Append(Escape(style.NameLocal)).Append(";}");
			}
			sheet.Append("}\r\n");
			rtf.Append(@"{\fonttbl");
			for (int i = 0; i < fonts.Count; i++)
				rtf.Append(@"{\f").Append(i).Append(' ').Append(Escape(fonts[i])).Append(";}");
			rtf.Append("}\r\n").Append(sheet);
			foreach (VariableClass v in doc.VariableList.List)
				rtf.Append(@"{\*\docvar {").Append(Escape(v.Name)).Append("}{").Append(Escape(v.Value ?? string.Empty)).Append("}}\r\n");
			return rtf.Append(body).Append('}').ToString();
		}

		static void ParagraphFormat(StringBuilder b, ParaFmt p)
		{
			if (p.KeepWithNext != 0) b.Append(@"\keepn");
			if (p.KeepTogether != 0) b.Append(@"\keep");
			if (p.PageBreakBefore != 0) b.Append(@"\pagebb");
			// Alignments past justified, such as distributed, are written as \qj here, while Word
			// writes each as its own control word.
			if (p.Alignment != WdParagraphAlignment.wdAlignParagraphLeft) b.Append(new[] { @"\ql", @"\qc", @"\qr", @"\qj" }[Math.Min(3, (int)p.Alignment)]);
			if (p.LeftIndent != 0) b.Append(@"\li").Append((int)(p.LeftIndent * 20));
			if (p.RightIndent != 0) b.Append(@"\ri").Append((int)(p.RightIndent * 20));
			if (p.FirstLineIndent != 0) b.Append(@"\fi").Append((int)(p.FirstLineIndent * 20));
			if (p.SpaceBefore != 0) b.Append(@"\sb").Append((int)(p.SpaceBefore * 20));
			if (p.SpaceAfter != 0) b.Append(@"\sa").Append((int)(p.SpaceAfter * 20));
			foreach (TabStopClass tab in p.Tabs)
				b.Append(@"\tx").Append((int)(tab.Position * 20));
		}

		static void CharacterFormat(StringBuilder b, Fmt f, List<string> fonts, Dictionary<string, int> numbers)
		{
			int s;
			if (numbers != null && f.CharStyle != null && numbers.TryGetValue(f.CharStyle, out s))
				b.Append(@"\cs").Append(s);
			if (f.Font != null)
			{
				if (!fonts.Contains(f.Font))
					fonts.Add(f.Font);
				b.Append(@"\f").Append(fonts.IndexOf(f.Font));
			}
			if (f.Size > 0) b.Append(@"\fs").Append((int)(f.Size * 2));
			if (f.Bold) b.Append(@"\b");
			if (f.Italic) b.Append(@"\i");
			if (f.Underline == WdUnderline.wdUnderlineDouble) b.Append(@"\uldb");
			else if (f.Underline != WdUnderline.wdUnderlineNone) b.Append(@"\ul");
			if (f.Strike) b.Append(@"\strike");
			if (f.DoubleStrike) b.Append(@"\striked1");
			if (f.Hidden) b.Append(@"\v");
			if (f.SmallCaps) b.Append(@"\scaps");
			if (f.Outline) b.Append(@"\outl");
			if (f.Super) b.Append(@"\super");
		}

		/// <summary>The characters [from, to) of a story, a group for each run of one formatting.</summary>
		static void Runs(StringBuilder b, DocumentClass doc, Story story, int from, int to, Dictionary<string, int> numbers, List<string> fonts, HashSet<CommentClass> done)
		{
			int i = from;
			while (i < to)
			{
				Comments(b, doc, story, i, false, done);
				Ch first = story.Chars[i];
				b.Append('{');
				int length = b.Length;
				CharacterFormat(b, first.F, fonts, numbers);
				if (b.Length > length)
					b.Append(' ');
				if (first.Note != null)
				{
					b.Append(Escape(first.C.ToString())).Append(@"{\footnote\pard\plain ");
					b.Append(first.C == '\u0002' ? @"{\super\chftn} " : "{\\super " + Escape(first.C.ToString()) + "} ");
					Story note = first.Note.Story;
					int start = 0;
					for (int j = 0; j < note.Chars.Count; j++)
					{
						if (note.Chars[j].C != '\r')
							continue;
						Runs(b, doc, note, start, j, numbers, fonts, done);
						if (j < note.Chars.Count - 1)
							b.Append(@"\par ");
						start = j + 1;
					}
					if (first.Note.Endnote)
						b.Append(@"\ftnalt");
					b.Append("}}");
					i++;
					continue;
				}
				if (first.Cell)
				{
					b.Append(@"\cell}");
					i++;
					continue;
				}
				if (first.Picture != null)
				{
					b.Append(@"{\field{\*\fldinst INCLUDEPICTURE """).Append(Escape(first.Picture.Replace(@"\", @"\\"))).Append(@"""}{\fldrslt }}}");
					i++;
					continue;
				}
				int j2 = i;
				while (j2 < to && story.Chars[j2].F.Same(first.F) && story.Chars[j2].Note == null && story.Chars[j2].Picture == null && !story.Chars[j2].Cell && (j2 == i || !Bounds(doc, story, j2)))
					b.Append(Escape(story.Chars[j2++].C.ToString()));
				b.Append('}');
				i = j2;
			}
			Comments(b, doc, story, to, true, done);
		}

		static bool Bounds(DocumentClass doc, Story story, int position)
		{
			return doc.Comments.Exists(c => c.ScopeRange.Story == story && (c.ScopeRange.S == position || c.ScopeRange.E == position));
		}

		/// <summary>
		/// The comments whose scopes begin or end at a place: a bookmark where a scope begins; where it ends
		/// (at the paragraph's end also when it takes in the paragraph mark) the comment itself.
		/// </summary>
		static void Comments(StringBuilder b, DocumentClass doc, Story story, int position, bool paragraphEnd, HashSet<CommentClass> done)
		{
			for (int k = 0; k < doc.Comments.Count; k++)
			{
				RangeClass scope = doc.Comments[k].ScopeRange;
				if (scope.Story != story)
					continue;
				if (scope.S == position && scope.E > scope.S && !done.Contains(doc.Comments[k]))
					b.Append(@"{\*\atrfstart ").Append(k + 1).Append('}');
				if ((scope.E == position || (paragraphEnd && scope.E == position + 1 && scope.S <= position)) && done.Add(doc.Comments[k]))
				{
					CommentClass comment = doc.Comments[k];
					if (scope.E > scope.S)
						b.Append(@"{\*\atrfend ").Append(k + 1).Append('}');
					b.Append(@"{\*\atnid ").Append(Escape(comment.Initial ?? string.Empty)).Append(@"}{\*\atnauthor ").Append(Escape(comment.Author ?? string.Empty))
						.Append(@"}\chatn{\*\annotation{\*\atnref ").Append(k + 1).Append('}').Append(Escape(comment.Story.Text(0, comment.Story.Chars.Count - 1, true))).Append('}');
				}
			}
		}

		static string Escape(string text)
		{
			StringBuilder b = new StringBuilder();
			foreach (char c in text)
			{
				switch (c)
				{
					case '\\': b.Append(@"\\"); break;
					case '{': b.Append(@"\{"); break;
					case '}': b.Append(@"\}"); break;
					case '\t': b.Append(@"\tab "); break;
					case '\f': b.Append(@"\page "); break;
					case '\v': b.Append(@"\line "); break;
					case '\u00A0': b.Append(@"\~"); break;
					case '\u001F': b.Append(@"\-"); break;
					case '\u001E': b.Append(@"\_"); break;
					case '\u0002': b.Append(@"\chftn "); break;
					default:
						if (c > 127)
							b.Append(@"\u").Append((int)(short)c).Append('?');
						else if (c >= ' ')
							b.Append(c);
						break;
				}
			}
			return b.ToString();
		}
	}
}
