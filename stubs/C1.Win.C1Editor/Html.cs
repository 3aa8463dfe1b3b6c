// Stand-in for the editor library's document object interfaces (namespace C1.Win.C1Editor.Internal.HTML):
// the design view's document, its text ranges, markup pointers, selection and highlight segments,
// worked over the XHTML XmlDocument that the editor holds. A position is a character offset in the
// flat text of the body (text nodes, with "\r\n" after block elements).
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace C1.Win.C1Editor.Internal.HTML
{
	public enum ELEMENT_ADJACENCY { ELEM_ADJ_BeforeBegin, ELEM_ADJ_AfterBegin, ELEM_ADJ_BeforeEnd, ELEM_ADJ_AfterEnd }
	public enum POINTER_MOVE_UNIT { MOVE_WORD, MOVE_NEXT_WORD, MOVE_PREVIOUS_WORD, MOVE_NEXT_CHAR, MOVE_PREVIOUS_CHAR }
	public enum MSHTML_COMMAND_IDS { IDM_OVERRIDE_CURSOR = 2420 }

	public interface IHTMLElement
	{
		string tagName { get; }
		string id { get; }
		string outerHTML { get; }
		int offsetLeft { get; }
		int offsetTop { get; }
		IHTMLElement offsetParent { get; }
	}
	public interface IHTMLBodyElement { IHTMLTxtRange createTextRange(); }
	public interface IHTMLTxtRange
	{
		string text { get; set; }
		void collapse(bool start);
		int move(string unit, int count);
		int moveStart(string unit, int count);
		int moveEnd(string unit, int count);
		bool findText(string text, int count, int flags);
		void select();
		void moveToElementText(IHTMLElement element);
	}
	public interface IHTMLSelectionObject { object CreateRange(); }
	public interface IHTMLDocument2 { IHTMLElement body { get; } object selection { get; } string cookie { get; set; } }
	public interface IHTMLDocument4 { IHTMLRenderStyle createRenderStyle(IntPtr v); }
	public interface IHTMLRenderStyle
	{
		string defaultTextSelection { get; set; }
		string textDecoration { get; set; }
		string textUnderlineStyle { get; set; }
		string textDecorationColor { get; set; }
		string textBackgroundColor { get; set; }
		string textColor { get; set; }
	}
	public interface IMarkupPointer
	{
		int IsPositioned(out bool result);
		int Unposition();
		int MoveToPointer(IMarkupPointer pointer);
		int MoveUnit(int unit);
		int MoveAdjacentToElement(IHTMLElement element, int adjacency);
		int IsLeftOf(IMarkupPointer pointer, out bool result);
		int IsLeftOfOrEqualTo(IMarkupPointer pointer, out bool result);
		int IsRightOf(IMarkupPointer pointer, out bool result);
		int IsRightOfOrEqualTo(IMarkupPointer pointer, out bool result);
	}
	public interface IMarkupServices
	{
		int CreateMarkupPointer(out IMarkupPointer pointer);
		int MoveRangeToPointers(IMarkupPointer start, IMarkupPointer end, IHTMLTxtRange range);
		int MovePointersToRange(IHTMLTxtRange range, IMarkupPointer start, IMarkupPointer end);
	}
	public interface IDisplayPointer { int MoveToMarkupPointer(IMarkupPointer pointer, IDisplayPointer line); }
	public interface IDisplayServices { int CreateDisplayPointer(out IDisplayPointer pointer); }
	public interface IHighlightSegment { int GetPointers(IMarkupPointer start, IMarkupPointer end); }
	public interface IHighlightRenderingServices
	{
		int AddSegment(IDisplayPointer start, IDisplayPointer end, IHTMLRenderStyle style, out IHighlightSegment segment);
		int RemoveSegment(IHighlightSegment segment);
	}
	public interface ISegment { int GetPointers(IMarkupPointer start, IMarkupPointer end); }
	public interface ISegmentListIterator { int First(); int Current(out ISegment segment); }
	public interface ISegmentList { int CreateIterator(out ISegmentListIterator iterator); }
	public interface IHTMLEventObj { IHTMLElement SrcElement { get; } int ClientX { get; } int ClientY { get; } }
	public interface IHTMLEditDesigner
	{
		int PreHandleEvent(int inEvtDispId, IHTMLEventObj pIEventObj);
		int PostHandleEvent(int inEvtDispId, IHTMLEventObj pIEventObj);
		int TranslateAccelerator(int inEvtDispId, IHTMLEventObj pIEventObj);
		int PostEditorEventNotify(int inEvtDispId, IHTMLEventObj pIEventObj);
	}

	/// <summary>
	/// The document of a view: the body of an XHTML XmlDocument seen as flat text.
	/// </summary>
	internal class TextDocument : IHTMLDocument2, IHTMLDocument4, IMarkupServices, IDisplayServices, IHighlightRenderingServices
	{
		private struct Run { public XmlNode Node; public int Start; }
		private readonly List<Run> _runs = new List<Run>();
		/// <summary>The elements whose line ends in the text, each with the position after its "\r\n".</summary>
		private readonly List<Run> _ends = new List<Run>();
		private readonly StringBuilder _text = new StringBuilder();
		private readonly Func<XmlDocument> _source;
		internal readonly List<HighlightSegment> Segments = new List<HighlightSegment>();
		internal readonly List<IHTMLEditDesigner> Designers = new List<IHTMLEditDesigner>();
		internal int SelStart, SelEnd;
		/// <summary>Raised after the text between two offsets was replaced (start, end of the new text).</summary>
		internal event Action<int, int> Changed;
		internal event Action SelectionMoved;

		public TextDocument(Func<XmlDocument> source) { _source = source; }

		internal XmlDocument Xml { get { return _source(); } }
		internal XmlElement Body
		{
			get
			{
				// the body stays while it is in the same document: a change of its content needs no new text
				if (_source() != _built || _body == null || _body.ParentNode == null) Build();
				return _body;
			}
		}

		/// <summary>The flat text of the body, rebuilt from the document when it changed.</summary>
		internal string Text { get { Build(); return _text.ToString(); } }

		/// <summary>The document the text was built from, its body, and whether it changed since.</summary>
		private XmlDocument _built;
		private XmlElement _body;
		private bool _stale;

		private void Stale(object sender, XmlNodeChangedEventArgs e) { _stale = true; }

		private void Build()
		{
			XmlDocument doc = _source();
			if (doc == _built && !_stale && _body != null) return;
			if (doc != _built)
			{
				if (_built != null) { _built.NodeInserted -= Stale; _built.NodeRemoved -= Stale; _built.NodeChanged -= Stale; }
				if (doc != null) { doc.NodeInserted += Stale; doc.NodeRemoved += Stale; doc.NodeChanged += Stale; }
				_built = doc;
			}
			_stale = false;
			_runs.Clear();
			_ends.Clear();
			_text.Length = 0;
			_body = null;
			if (doc == null || doc.DocumentElement == null) return;
			foreach (XmlNode n in doc.GetElementsByTagName("body")) { _body = (XmlElement)n; break; }
			if (_body == null) foreach (XmlNode n in doc.GetElementsByTagName("body", doc.DocumentElement.NamespaceURI)) { _body = (XmlElement)n; break; }
			if (_body == null) _body = doc.DocumentElement;
			Append(_body);
		}

		private void Append(XmlNode node)
		{
			if (node is XmlCharacterData && !(node is XmlComment))
			{
				if (node.NodeType == XmlNodeType.Whitespace && (NextToBlock(node.PreviousSibling) || NextToBlock(node.NextSibling))) return;
				_runs.Add(new Run { Node = node, Start = _text.Length });
				_text.Append(node.Value);
				return;
			}
			foreach (XmlNode child in node.ChildNodes) Append(child);
			if (node is XmlElement && node != _body && (Common.IsBlock(node.LocalName) || node.LocalName == "br"))
			{
				_text.Append("\r\n");
				_ends.Add(new Run { Node = node, Start = _text.Length });
			}
		}

		/// <summary>
		/// A new empty text node for a position that no text node holds: in the empty element whose line it is, else
		/// beside the line break or in a paragraph after the block that ends before it (a table or list holds none).
		/// </summary>
		private XmlText NewTextAt(int pos)
		{
			Build();
			XmlText text = Body.OwnerDocument.CreateTextNode(string.Empty);
			XmlNode after = null;
			foreach (Run r in _ends)
			{
				string name = r.Node.LocalName;
				if (r.Start - 2 == pos && (Common.ParagraphXHTMLElements.Contains(name) || Common.ListItemXHTMLElements.Contains(name) || name == "td" || name == "th"))
				{
					r.Node.AppendChild(text);
					return text;
				}
				if (r.Start <= pos) after = r.Node;
			}
			if (after != null && after.LocalName == "br")
			{
				after.ParentNode.InsertAfter(text, after);
				return text;
			}
			while (after != null && after.ParentNode != Body && Array.IndexOf(new[] { "td", "th", "li", "dd", "div", "blockquote" }, after.ParentNode.LocalName) < 0)
				after = after.ParentNode;
			XmlElement p = XmlNodeHelper.CreateElement(Body, "p");
			p.AppendChild(text);
			if (after == null) Body.PrependChild(p);
			else after.ParentNode.InsertAfter(p, after);
			return text;
		}

		/// <summary>White space beside a block element (or at a parent's edge) is layout only: not shown.</summary>
		private static bool NextToBlock(XmlNode sibling)
		{
			return sibling == null || (sibling is XmlElement && (Common.IsBlock(sibling.LocalName) || sibling.LocalName == "br"));
		}

		/// <summary>The shown text nodes with their start positions, in order.</summary>
		internal List<KeyValuePair<XmlNode, int>> Runs
		{
			get
			{
				Build();
				return _runs.ConvertAll(r => new KeyValuePair<XmlNode, int>(r.Node, r.Start));
			}
		}

		/// <summary>Offset range of an element's text.</summary>
		internal void GetExtent(XmlNode element, out int start, out int end)
		{
			Build();
			start = -1; end = -1;
			foreach (Run r in _runs)
			{
				if (!IsInside(r.Node, element)) continue;
				if (start < 0) start = r.Start;
				end = r.Start + r.Node.Value.Length;
			}
			if (start < 0) { start = 0; end = 0; }
		}

		private static bool IsInside(XmlNode node, XmlNode parent)
		{
			for (XmlNode n = node; n != null; n = n.ParentNode) if (n == parent) return true;
			return false;
		}

		/// <summary>The text node and offset in it at a flat position (null when there is none).</summary>
		internal XmlNode NodeAt(int pos, out int offset)
		{
			Build();
			offset = 0;
			Run last = default(Run);
			foreach (Run r in _runs)
			{
				if (pos >= r.Start && pos <= r.Start + r.Node.Value.Length) { offset = pos - r.Start; return r.Node; }
				if (r.Start <= pos) last = r;
			}
			if (last.Node != null) { offset = last.Node.Value.Length; return last.Node; }
			return null;
		}

		/// <summary>Flat position of an offset in a text node, or of the place before a node.</summary>
		internal int PositionOf(XmlNode node, int offset)
		{
			Build();
			foreach (Run r in _runs)
				if (r.Node == node) return r.Start + offset;
			foreach (Run r in _runs)
				if (IsInside(r.Node, node) || (node.ParentNode != null && Follows(r.Node, node))) return r.Start;
			return _text.Length;
		}

		private static bool Follows(XmlNode a, XmlNode b)
		{
			XmlNode root = b.OwnerDocument;
			bool seen = false;
			foreach (XmlNode n in root.SelectNodes("//node()"))
			{
				if (n == b) seen = true;
				else if (n == a) return seen;
			}
			return false;
		}

		/// <summary>Replaces the text between two positions with new text, editing the text nodes.</summary>
		internal void Replace(int start, int end, string value)
		{
			// A line break typed in the text ends its paragraph: each further line is a new block after it.
			string[] lines = (value ?? string.Empty).Replace("\r\n", "\n").Split('\n');
			if (lines.Length > 1)
			{
				Replace(start, end, lines[0]);
				int offset;
				XmlNode text = NodeAt(SelStart, out offset);
				if (text == null || PositionOf(text, offset) != SelStart)
				{
					text = NewTextAt(SelStart);
					offset = 0;
					SelStart = PositionOf(text, 0);
				}
				start = SelStart - lines[0].Length;
				XmlNode block = text.ParentNode;
				while (block != Body && !Common.IsBlock(block.LocalName)) block = block.ParentNode;
				// text straight in the body or a table cell becomes a paragraph: the new lines are paragraphs beside it
				if (block == Body || block.LocalName == "td" || block.LocalName == "th") block = XmlNodeHelper.EncloseNodeInElement(text, "p");
				XmlNode tail = text.OwnerDocument.CreateTextNode(text.Value.Substring(offset));
				text.Value = text.Value.Substring(0, offset);
				XmlNode last = block;
				for (int i = 1; i < lines.Length; i++)
				{
					XmlElement next = XmlNodeHelper.CreateElement(block, block.LocalName == "li" ? "li" : "p");
					next.AppendChild(text.OwnerDocument.CreateTextNode(lines[i]));
					last.ParentNode.InsertAfter(next, last);
					last = next;
				}
				// what followed the break in its paragraph goes with the last line
				last.AppendChild(tail);
				for (XmlNode n = text.ParentNode == block ? text.NextSibling : null; n != null && n != tail; n = text.NextSibling)
					last.AppendChild(n);
				int at = start + value.Replace("\r\n", "\n").Length + lines.Length - 1;
				SelStart = SelEnd = at;
				if (Changed != null) Changed(start, at);
				return;
			}
			Build();
			if (start > end) { int t = start; start = end; end = t; }
			start = Math.Max(0, Math.Min(start, _text.Length));
			end = Math.Max(0, Math.Min(end, _text.Length));
			bool inserted = string.IsNullOrEmpty(value);
			foreach (Run r in _runs.ToArray())
			{
				int rs = r.Start, re = r.Start + r.Node.Value.Length;
				int a = Math.Max(start, rs), b = Math.Min(end, re);
				if (!inserted && start >= rs && start <= re)
				{
					r.Node.Value = r.Node.Value.Substring(0, start - rs) + value + r.Node.Value.Substring(b - rs);
					inserted = true;
					continue;
				}
				if (a < b) r.Node.Value = r.Node.Value.Substring(0, a - rs) + r.Node.Value.Substring(b - rs);
			}
			if (!inserted && Body != null)
			{
				XmlText text = NewTextAt(start);
				text.Value = value;
				start = PositionOf(text, 0);
			}
			SelStart = SelEnd = start + (value ?? string.Empty).Length;
			if (Changed != null) Changed(start, start + (value ?? string.Empty).Length);
		}

		internal void Select(int start, int end)
		{
			SelStart = Math.Min(start, end);
			SelEnd = Math.Max(start, end);
			if (SelectionMoved != null) SelectionMoved();
		}

		internal static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '\''; }

		/// <summary>Moves a position by one unit; false when it can't move.</summary>
		internal bool Move(ref int pos, POINTER_MOVE_UNIT unit, bool fromElementBegin)
		{
			string s = Text;
			switch (unit)
			{
				case POINTER_MOVE_UNIT.MOVE_WORD:
					for (int q = fromElementBegin ? pos : pos + 1; q < s.Length; q++)
						if (IsWordChar(s[q]) && (q == 0 || !IsWordChar(s[q - 1]))) { pos = q; return true; }
					return false;
				case POINTER_MOVE_UNIT.MOVE_NEXT_WORD:
					for (int q = pos + 1; q <= s.Length; q++)
						if (IsWordChar(s[q - 1]) && (q == s.Length || !IsWordChar(s[q]))) { pos = q; return true; }
					return false;
				case POINTER_MOVE_UNIT.MOVE_PREVIOUS_WORD:
					for (int q = Math.Min(pos, s.Length) - 1; q >= 0; q--)
						if (IsWordChar(s[q]) && (q == 0 || !IsWordChar(s[q - 1]))) { pos = q; return true; }
					return false;
				case POINTER_MOVE_UNIT.MOVE_NEXT_CHAR:
					if (pos >= s.Length) return false;
					pos++; return true;
				default:
					if (pos <= 0) return false;
					pos--; return true;
			}
		}

		#region IHTMLDocument2, IHTMLDocument4
		public IHTMLElement body { get { XmlElement b = Body; return b == null ? null : new TextElement(this, b); } }
		public object selection { get { return new SelectionObject(this); } }
		/// <summary>
		/// Only stores and returns the string given, while in MSHTML setting the cookie adds one
		/// cookie and reading it gives all of the document's cookies joined.
		/// </summary>
		public string cookie { get; set; }
		public IHTMLRenderStyle createRenderStyle(IntPtr v) { return new RenderStyle(); }
		#endregion

		#region IMarkupServices, IDisplayServices, IHighlightRenderingServices
		public int CreateMarkupPointer(out IMarkupPointer pointer) { pointer = new MarkupPointer(this); return 0; }
		public int MoveRangeToPointers(IMarkupPointer start, IMarkupPointer end, IHTMLTxtRange range)
		{
			TextRange r = (TextRange)range;
			r.Start = ((MarkupPointer)start).Pos;
			r.End = ((MarkupPointer)end).Pos;
			if (r.End < r.Start) r.End = r.Start;
			return 0;
		}
		public int MovePointersToRange(IHTMLTxtRange range, IMarkupPointer start, IMarkupPointer end)
		{
			TextRange r = (TextRange)range;
			// either pointer may be left out (null)
			if (start != null) ((MarkupPointer)start).Set(r.Start);
			if (end != null) ((MarkupPointer)end).Set(r.End);
			return 0;
		}
		public int CreateDisplayPointer(out IDisplayPointer pointer) { pointer = new DisplayPointer(); return 0; }
		public int AddSegment(IDisplayPointer start, IDisplayPointer end, IHTMLRenderStyle style, out IHighlightSegment segment)
		{
			int s = ((DisplayPointer)start).Pos, e = ((DisplayPointer)end).Pos;
			// A segment with the same ends is handed back again and keeps its first style, where
			// MSHTML adds a new segment on each call.
			HighlightSegment found = Segments.Find(x => x.Start == s && x.End == e);
			if (found == null) { found = new HighlightSegment { Start = s, End = e, Style = style }; Segments.Add(found); }
			segment = found;
			return 0;
		}
		public int RemoveSegment(IHighlightSegment segment) { Segments.Remove((HighlightSegment)segment); return 0; }
		#endregion
	}

	internal class TextElement : IHTMLElement, IHTMLBodyElement
	{
		internal readonly TextDocument Owner;
		internal readonly XmlElement Element;
		public TextElement(TextDocument owner, XmlElement element) { Owner = owner; Element = element; }
		public string tagName { get { return Element.LocalName.ToUpperInvariant(); } }
		public string id { get { return Element.GetAttribute("id"); } }
		/// <summary>
		/// The markup as System.Xml writes the node, which can carry namespace declarations, where
		/// MSHTML gives the element's HTML serialization.
		/// </summary>
		public string outerHTML { get { return Element.OuterXml; } }
		/// <summary>
		/// Always 0 in this stub, while MSHTML gives the element's distance in pixels from its
		/// offset parent.
		/// </summary>
		public int offsetLeft { get { return 0; } }
		/// <summary>
		/// A character position here, the flat-text start of the element's first shown text node (0
		/// for an element with no text), where MSHTML gives a vertical distance in pixels from the
		/// offset parent.
		/// </summary>
		public int offsetTop { get { int s, e; Owner.GetExtent(Element, out s, out e); return s; } }
		/// <summary>
		/// The direct parent element in this stub; MSHTML gives the nearest positioned ancestor (or
		/// table cell, table or body), which can be further up the tree.
		/// </summary>
		public IHTMLElement offsetParent { get { XmlElement p = Element.ParentNode as XmlElement; return p == null ? null : new TextElement(Owner, p); } }
		public IHTMLTxtRange createTextRange() { TextRange r = new TextRange(Owner); r.moveToElementText(this); return r; }
	}

	internal class TextRange : IHTMLTxtRange, ISegmentList, ISegmentListIterator, ISegment
	{
		private readonly TextDocument _doc;
		internal int Start, End;
		public TextRange(TextDocument doc) { _doc = doc; }

		public string text
		{
			get
			{
				string s = _doc.Text;
				int a = Math.Max(0, Math.Min(Start, s.Length)), b = Math.Max(a, Math.Min(End, s.Length));
				return s.Substring(a, b - a);
			}
			set { _doc.Replace(Start, End, value); End = Start + (value ?? string.Empty).Length; Start = End; }
		}
		public void collapse(bool start) { if (start) End = Start; else Start = End; }
		private int Step(ref int pos, string unit, int count)
		{
			int moved = 0, len = _doc.Text.Length;
			// Any unit other than "word", "character" and "textedit", such as "sentence", steps by
			// single characters in this stub, whereas MSHTML moves by sentences for that unit.
			POINTER_MOVE_UNIT u = unit == "word" ? (count > 0 ? POINTER_MOVE_UNIT.MOVE_WORD : POINTER_MOVE_UNIT.MOVE_PREVIOUS_WORD) : (count > 0 ? POINTER_MOVE_UNIT.MOVE_NEXT_CHAR : POINTER_MOVE_UNIT.MOVE_PREVIOUS_CHAR);
			if (unit == "character" || unit == "textedit")
			{
				int target = (int)Math.Max(0, Math.Min(len, (long)pos + (unit == "textedit" ? (count > 0 ? len : -len) : count)));
				moved = target - pos;
				pos = target;
				return unit == "textedit" ? Math.Sign(moved) : moved;
			}
			for (int i = 0; i < Math.Abs(count) && _doc.Move(ref pos, u, false); i++) moved += Math.Sign(count);
			return moved;
		}
		public int move(string unit, int count) { collapse(count < 0); int r = Step(ref Start, unit, count); End = Start; return r; }
		public int moveStart(string unit, int count) { int r = Step(ref Start, unit, count); if (End < Start) End = Start; return r; }
		public int moveEnd(string unit, int count) { int r = Step(ref End, unit, count); if (Start > End) Start = End; return r; }
		/// <summary>flags: 1 backwards, 2 whole word, 4 match case; a negative count also searches backwards.</summary>
		public bool findText(string find, int count, int flags)
		{
			// The search runs over the whole text from the range in the chosen direction and the
			// size of count is not used, while in MSHTML the count also limits how many characters
			// are searched.
			if (string.IsNullOrEmpty(find)) return false;
			string s = _doc.Text;
			StringComparison cmp = (flags & 4) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
			bool back = count < 0 || (flags & 1) != 0;
			int i = back ? Math.Min(End, s.Length) - find.Length : Math.Max(0, Start);
			while (i >= 0 && i + find.Length <= s.Length)
			{
				if (string.Compare(s, i, find, 0, find.Length, cmp) == 0 &&
					((flags & 2) == 0 || ((i == 0 || !TextDocument.IsWordChar(s[i - 1])) && (i + find.Length == s.Length || !TextDocument.IsWordChar(s[i + find.Length])))))
				{
					Start = i; End = i + find.Length;
					return true;
				}
				i += back ? -1 : 1;
			}
			return false;
		}
		public void select() { _doc.Select(Start, End); }
		public void moveToElementText(IHTMLElement element) { _doc.GetExtent(((TextElement)element).Element, out Start, out End); }

		public int CreateIterator(out ISegmentListIterator iterator) { iterator = this; return 0; }
		public int First() { return 0; }
		public int Current(out ISegment segment) { segment = this; return 0; }
		public int GetPointers(IMarkupPointer start, IMarkupPointer end) { ((MarkupPointer)start).Set(Start); ((MarkupPointer)end).Set(End); return 0; }
	}

	internal class SelectionObject : IHTMLSelectionObject
	{
		private readonly TextDocument _doc;
		public SelectionObject(TextDocument doc) { _doc = doc; }
		/// <summary>
		/// Always a text range over the stored selection; MSHTML gives a control range instead when
		/// an element such as an image or a table is selected as a whole.
		/// </summary>
		public object CreateRange() { return new TextRange(_doc) { Start = _doc.SelStart, End = _doc.SelEnd }; }
	}

	internal class MarkupPointer : IMarkupPointer
	{
		private readonly TextDocument _doc;
		internal int Pos = -1;
		private bool _atElementBegin;
		public MarkupPointer(TextDocument doc) { _doc = doc; }
		internal void Set(int pos) { Pos = pos; _atElementBegin = false; }
		private static int P(IMarkupPointer p) { return ((MarkupPointer)p).Pos; }
		public int IsPositioned(out bool result) { result = Pos >= 0; return 0; }
		public int Unposition() { Set(-1); return 0; }
		public int MoveToPointer(IMarkupPointer pointer) { Set(P(pointer)); return 0; }
		public int MoveUnit(int unit)
		{
			int p = Pos;
			bool ok = _doc.Move(ref p, (POINTER_MOVE_UNIT)unit, _atElementBegin);
			if (!ok) return 1;
			Set(p);
			return 0;
		}
		public int MoveAdjacentToElement(IHTMLElement element, int adjacency)
		{
			int s, e;
			_doc.GetExtent(((TextElement)element).Element, out s, out e);
			ELEMENT_ADJACENCY a = (ELEMENT_ADJACENCY)adjacency;
			// Before-begin and after-begin fall on the same flat position here, as do before-end
			// and after-end, while MSHTML keeps them as distinct places in the markup; only
			// _atElementBegin records the after-begin case, for word moves.
			Set(a == ELEMENT_ADJACENCY.ELEM_ADJ_BeforeBegin || a == ELEMENT_ADJACENCY.ELEM_ADJ_AfterBegin ? s : e);
			_atElementBegin = a == ELEMENT_ADJACENCY.ELEM_ADJ_AfterBegin;
			return 0;
		}
		public int IsLeftOf(IMarkupPointer pointer, out bool result) { result = Pos < P(pointer); return 0; }
		public int IsLeftOfOrEqualTo(IMarkupPointer pointer, out bool result) { result = Pos <= P(pointer); return 0; }
		public int IsRightOf(IMarkupPointer pointer, out bool result) { result = Pos > P(pointer); return 0; }
		public int IsRightOfOrEqualTo(IMarkupPointer pointer, out bool result) { result = Pos >= P(pointer); return 0; }
	}

	internal class DisplayPointer : IDisplayPointer
	{
		internal int Pos;
		public int MoveToMarkupPointer(IMarkupPointer pointer, IDisplayPointer line) { Pos = ((MarkupPointer)pointer).Pos; return 0; }
	}

	internal class HighlightSegment : IHighlightSegment
	{
		internal int Start, End;
		internal IHTMLRenderStyle Style;
		public int GetPointers(IMarkupPointer start, IMarkupPointer end) { ((MarkupPointer)start).Set(Start); ((MarkupPointer)end).Set(End); return 0; }
	}

	internal class RenderStyle : IHTMLRenderStyle
	{
		public string defaultTextSelection { get; set; }
		public string textDecoration { get; set; }
		public string textUnderlineStyle { get; set; }
		public string textDecorationColor { get; set; }
		public string textBackgroundColor { get; set; }
		public string textColor { get; set; }
	}

	internal class HtmlEventObj : IHTMLEventObj
	{
		public IHTMLElement SrcElement { get; set; }
		public int ClientX { get; set; }
		public int ClientY { get; set; }
	}
}
