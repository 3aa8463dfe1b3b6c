// Stand-in for the editor library's ranges (namespace C1.Win.C1Editor): text pointers, ranges and the
// selection over the editor's XmlDocument, with the formatting commands that act on that document.
using System;
using System.Collections.Generic;
using System.Xml;
using C1.Win.C1Editor.Internal;
using C1.Win.C1Editor.Internal.HTML;

namespace C1.Win.C1Editor
{
	public enum ApplyStyleAction { None, Insert, Remove, Replace, ApplyStyle, ChangeStyle, ExpandSelection, RemoveStyle, Skip, SkipAll, SkipNode, TagIsNested, ToggleStyle }
	public enum MoveUnit { Character, NextWord, PrevWord }

	/// <summary>Hooks called while a formatting command changes nodes.</summary>
	public interface IApplyStyleBehaviour
	{
		void BeforeApplying();
		void StyleApplying(XmlNode node, ref ApplyStyleAction action);
		void StyleApplied(XmlNode node, ApplyStyleAction action);
		void OnValidate(ref bool validate);
		void AfterApplying();
	}

	/// <summary>Hooks called while the nodes of a range are checked; CheckForStyle true stops the check.</summary>
	public interface ICheckForStyleBehaviour
	{
		void BeforeCheck();
		bool CheckForStyle(XmlNode node);
		void AfterCheck(bool isApplied);
	}

	/// <summary>A place in the document: inside a text node (Node, Offset) or between LeftNode and RightNode.</summary>
	public class C1TextPointer
	{
		private readonly C1Editor _editor;
		public C1TextPointer(C1Editor editor, XmlNode node, int offset, XmlNode leftNode, XmlNode rightNode)
		{
			_editor = editor; Node = node; Offset = offset; LeftNode = leftNode; RightNode = rightNode;
		}
		internal C1TextPointer(C1Editor editor, int position) { _editor = editor; Set(position); }
		internal void SetPosition(int position) { Set(position); }

		public XmlNode Node { get; private set; }
		public int Offset { get; private set; }
		public XmlNode LeftNode { get; private set; }
		public XmlNode RightNode { get; private set; }

		private void Set(int position)
		{
			int offset;
			XmlNode n = _editor.Html.NodeAt(position, out offset);
			Node = n ?? _editor.Html.Body;
			Offset = n == null ? 0 : offset;
			LeftNode = RightNode = null;
		}

		/// <summary>The flat text position of this pointer in the design view.</summary>
		internal int Position
		{
			get
			{
				TextDocument h = _editor.Html;
				if (XmlNodeHelper.IsTextNode(Node) && LeftNode == null && RightNode == null) return h.PositionOf(Node, Offset);
				if (RightNode != null) return h.PositionOf(RightNode, 0);
				if (LeftNode != null) { int s, e; h.GetExtent(LeftNode, out s, out e); return e; }
				return Node == null ? 0 : h.PositionOf(Node, 0);
			}
		}

		public bool EqualsByTextPosition(C1TextPointer pointer) { return pointer != null && Position == pointer.Position; }

		public void MoveTo(C1TextPointer pointer)
		{
			Node = pointer.Node; Offset = pointer.Offset; LeftNode = pointer.LeftNode; RightNode = pointer.RightNode;
		}

		/// <summary>Moves by words or characters; returns the count of units moved.</summary>
		public int Move(MoveUnit unit, int count)
		{
			int pos = Position, moved = 0;
			POINTER_MOVE_UNIT u = unit == MoveUnit.NextWord ? POINTER_MOVE_UNIT.MOVE_WORD : unit == MoveUnit.PrevWord ? POINTER_MOVE_UNIT.MOVE_PREVIOUS_WORD : count < 0 ? POINTER_MOVE_UNIT.MOVE_PREVIOUS_CHAR : POINTER_MOVE_UNIT.MOVE_NEXT_CHAR;
			for (int i = 0; i < Math.Abs(count) && _editor.Html.Move(ref pos, u, false); i++) moved++;
			Set(pos);
			return moved;
		}
	}

	/// <summary>One stretch of the document between two pointers.</summary>
	public class Range
	{
		protected readonly C1Editor _editor;
		public Range(C1Editor editor, C1TextPointer start, C1TextPointer end)
		{
			_editor = editor;
			StartPosition = start;
			EndPosition = end;
		}

		public C1TextPointer StartPosition { get; private set; }
		public C1TextPointer EndPosition { get; private set; }
		public bool IsEmpty { get { return StartPosition.Position == EndPosition.Position; } }

		/// <summary>Puts the pointers in text order and inside text nodes.</summary>
		public void Normalize()
		{
			int s = StartPosition.Position, e = EndPosition.Position;
			StartPosition = new C1TextPointer(_editor, Math.Min(s, e));
			EndPosition = new C1TextPointer(_editor, Math.Max(s, e));
		}

		/// <summary>The element that holds the whole range.</summary>
		public XmlNode CurrentScope
		{
			get
			{
				XmlNode n = XmlNodeHelper.GetCommonParent(StartPosition.Node, EndPosition.Node);
				while (n != null && !(n is XmlElement)) n = n.ParentNode;
				return n;
			}
		}

		public void Select() { _editor.Html.Select(StartPosition.Position, EndPosition.Position); }

		/// <summary>Wraps the range's blocks in a blockquote.</summary>
		public class ApplyBlockquoteTag : IApplyStyleBehaviour
		{
			public void BeforeApplying() { }
			public void StyleApplying(XmlNode node, ref ApplyStyleAction action) { action = ApplyStyleAction.Insert; }
			public void StyleApplied(XmlNode node, ApplyStyleAction action) { }
			public void OnValidate(ref bool validate) { }
			public void AfterApplying() { }
		}

		/// <summary>Takes the range's blocks out of the nearest blockquote.</summary>
		public class RemoveBlockquoteTag : IApplyStyleBehaviour
		{
			public void BeforeApplying() { }
			public void StyleApplying(XmlNode node, ref ApplyStyleAction action) { action = ApplyStyleAction.Remove; }
			public void StyleApplied(XmlNode node, ApplyStyleAction action) { }
			public void OnValidate(ref bool validate) { }
			public void AfterApplying() { }
		}
	}

	/// <summary>The ranges a command acts on (one here), with the formatting commands.</summary>
	public class C1TextRange
	{
		protected readonly C1Editor _editor;
		private readonly C1TextPointer _start, _end;

		internal C1TextRange(C1Editor editor, int start, int end)
		{
			_editor = editor;
			_start = new C1TextPointer(editor, Math.Min(start, end));
			_end = new C1TextPointer(editor, Math.Max(start, end));
		}

		/// <summary>Flat text positions of the two ends.</summary>
		private int _s { get { return _start.Position; } set { _start.SetPosition(value); } }
		private int _e { get { return _end.Position; } set { _end.SetPosition(value); } }

		/// <summary>Runs a change of the document and puts the ends back at their text positions.</summary>
		private void Keep(Action change)
		{
			int s = _s, e = _e;
			change();
			_s = s;
			_e = e;
		}

		private TextDocument Html { get { return _editor.Html; } }
		public int Count { get { return 1; } }
		public Range this[int index] { get { return new Range(_editor, Start, End); } }
		public C1TextPointer Start { get { return _start; } }
		public C1TextPointer End { get { return _end; } }
		public bool IsEmpty { get { return _s == _e; } }
		public bool IsPositioned { get { return Html.Body != null; } }

		/// <summary>The element holding the range: the single element covered whole, or the common parent.</summary>
		public XmlNode Node
		{
			get
			{
				XmlNode n = XmlNodeHelper.GetCommonParent(Start.Node, End.Node);
				while (n != null && !(n is XmlElement)) n = n.ParentNode;
				return n;
			}
		}

		public string Text
		{
			get { string t = Html.Text; int a = Math.Min(_s, t.Length), b = Math.Min(_e, t.Length); return t.Substring(a, b - a); }
			set { int s = _s; Html.Replace(s, _e, value); _s = s; _e = s + (value ?? string.Empty).Length; }
		}

		/// <summary>The covered text nodes as XML; set replaces the range by an XML fragment.</summary>
		public string XmlText
		{
			get { string x = string.Empty; foreach (XmlNode n in Pieces(false)) x += n.OuterXml; return x; }
			set
			{
				XmlDocumentFragment f = _editor.Document.CreateDocumentFragment();
				string ns = _editor.Document.DocumentElement.NamespaceURI;
				XmlDocument tmp = new XmlDocument();
				tmp.LoadXml("<r xmlns=\"" + ns + "\">" + value + "</r>");
				foreach (XmlNode n in tmp.DocumentElement.ChildNodes) f.AppendChild(_editor.Document.ImportNode(n, true));
				Insert(f);
			}
		}

		public void Select() { Html.Select(_s, _e); }
		public C1TextRange Clone() { return new C1TextRange(_editor, _s, _e); }
		public void MoveTo(XmlNode node) { int s, e; Html.GetExtent(node, out s, out e); _s = s; _e = e; }
		public void MoveTo(C1TextPointer pointer) { _s = _e = pointer.Position; }
		/// <summary>Puts the ends in text order.</summary>
		public void Normalize() { int s = _s, e = _e; _s = Math.Min(s, e); _e = Math.Max(s, e); }

		/// <summary>Leaves out white space at both ends; returns the remaining text.</summary>
		public string Trim()
		{
			string t = Html.Text;
			int s = _s, e = _e;
			while (s < e && s < t.Length && char.IsWhiteSpace(t[s])) s++;
			while (e > s && e <= t.Length && char.IsWhiteSpace(t[e - 1])) e--;
			_s = s;
			_e = e;
			return Text;
		}

		/// <summary>Puts an element in place of the range.</summary>
		public void SetXmlElement(XmlElement element) { Insert(element); }

		private void Insert(XmlNode node)
		{
			int s = _s;
			Html.Replace(s, _e, string.Empty);
			XmlNode first = node is XmlDocumentFragment ? node.FirstChild : node, last = node is XmlDocumentFragment ? node.LastChild : node;
			int offset;
			XmlNode at = Html.NodeAt(s, out offset);
			if (at == null) Html.Body.AppendChild(node);
			else
			{
				XmlNode block = BlockOf(at);
				bool isBlock = node is XmlElement ? Common.IsBlock(node.LocalName) : node.FirstChild != null && Common.IsBlock(node.FirstChild.LocalName);
				if (isBlock && block != Html.Body) block.ParentNode.InsertAfter(node, block);
				else
				{
					XmlNode rest = ((XmlText)at).SplitText(offset);
					rest.ParentNode.InsertBefore(node, rest);
				}
			}
			_editor.Design.RefreshText();
			if (first == null) { _s = _e = s; return; }
			int a, b, c, d;
			Html.GetExtent(first, out a, out b);
			Html.GetExtent(last, out c, out d);
			_s = a;
			_e = Math.Max(a, d);
		}

		private XmlNode BlockOf(XmlNode n)
		{
			for (XmlNode p = n.ParentNode; p != null; p = p.ParentNode)
				if (p is XmlElement && Common.IsBlock(p.LocalName)) return p;
			return Html.Body;
		}

		/// <summary>The text nodes in the range, split so that each lies whole inside it (when <paramref name="split"/>).</summary>
		private List<XmlNode> Pieces(bool split)
		{
			List<XmlNode> list = new List<XmlNode>();
			int rs = _s, re = _e;
			foreach (KeyValuePair<XmlNode, int> run in Html.Runs)
			{
				XmlNode t = run.Key;
				int s = run.Value, e = s + t.Value.Length;
				int a = Math.Max(s, rs), b = Math.Min(e, re);
				if (a >= b) { if (rs == re && rs >= s && rs <= e && list.Count == 0 && !split) list.Add(t); continue; }
				XmlNode piece = t;
				if (split && piece is XmlText)
				{
					if (b < e) ((XmlText)piece).SplitText(b - s);
					if (a > s) piece = ((XmlText)piece).SplitText(a - s);
				}
				list.Add(piece);
			}
			return list;
		}

		/// <summary>
		/// The largest nodes the range covers whole, in order: each text piece, or the highest element
		/// around it whose text lies wholly in the range.
		/// </summary>
		private List<XmlNode> Units()
		{
			int rs = _s, re = _e;
			List<XmlNode> units = new List<XmlNode>();
			foreach (XmlNode piece in Pieces(true))
			{
				XmlNode u = piece;
				for (XmlNode p = u.ParentNode; p is XmlElement && p != Html.Body; p = p.ParentNode)
				{
					int a, b;
					Html.GetExtent(p, out a, out b);
					if (a < rs || b > re) break;
					u = p;
				}
				if (!units.Contains(u)) units.Add(u);
			}
			return units;
		}

		private IEnumerable<XmlNode> Scope()
		{
			List<XmlNode> nodes = Pieces(false);
			if (nodes.Count == 0 && Start.Node != null) nodes.Add(Start.Node);
			return nodes;
		}

		private List<XmlElement> Blocks()
		{
			List<XmlElement> blocks = new List<XmlElement>();
			foreach (XmlNode n in Scope())
			{
				XmlElement b = BlockOf(n) as XmlElement;
				if (b != null && b != Html.Body && !blocks.Contains(b)) blocks.Add(b);
			}
			return blocks;
		}

		private void Changed() { _editor.Design.RefreshText(); }

		#region formatting
		public bool IsTagApplied(string tag)
		{
			bool any = false;
			foreach (XmlNode n in Scope())
			{
				if (XmlNodeHelper.GetParentWithName(n, new List<string> { tag }) == null) return false;
				any = true;
			}
			return any;
		}

		public bool IsClassApplied(string className)
		{
			foreach (XmlNode n in XmlNodeHelper.GetParents(Start.Node))
				if (n is XmlElement && Array.IndexOf(((XmlElement)n).GetAttribute("class").Split(' '), className) >= 0) return true;
			return false;
		}

		public bool CanApply(string tagName, string className)
		{
			return IsPositioned && _editor.Mode == EditorMode.Design && (!string.IsNullOrEmpty(tagName) || !string.IsNullOrEmpty(className));
		}

		public bool IsFormattingApplied(ICheckForStyleBehaviour behaviour)
		{
			behaviour.BeforeCheck();
			bool applied = false;
			List<XmlNode> seen = new List<XmlNode>();
			foreach (XmlNode n in Scope())
			{
				for (XmlNode p = n; p != null && p != Html.Body && !applied; p = p.ParentNode)
				{
					if (seen.Contains(p)) continue;
					seen.Add(p);
					applied = behaviour.CheckForStyle(p);
				}
				if (applied) break;
			}
			behaviour.AfterCheck(applied);
			return applied;
		}

		public bool IsFormattingApplied(IDictionary<string, string> attributes)
		{
			foreach (XmlNode p in XmlNodeHelper.GetParents(Start.Node))
			{
				XmlElement e = p as XmlElement;
				if (e == null) continue;
				bool all = true;
				foreach (KeyValuePair<string, string> a in attributes) all &= e.GetAttribute(a.Key) == a.Value;
				if (all) return true;
			}
			return false;
		}

		public void ApplyTag(string tag) { ApplyFormatting(tag, null, (IApplyStyleBehaviour)null); }

		/// <summary>Wraps the range in an element: its blocks for block and list tags, else each text piece.</summary>
		public void ApplyFormatting(string tag, IDictionary<string, string> attributes, IApplyStyleBehaviour behaviour) { Keep(() => ApplyFormattingCore(tag, attributes, behaviour)); }
		private void ApplyFormattingCore(string tag, IDictionary<string, string> attributes, IApplyStyleBehaviour behaviour)
		{
			if (behaviour != null) behaviour.BeforeApplying();
			string name = string.IsNullOrEmpty(tag) ? "span" : tag;
			bool block = Common.IsBlock(name) && !Common.ParagraphXHTMLElements.Contains(name);
			if (block) WrapBlocks(name, attributes, behaviour);
			else
				foreach (XmlNode unit in Units())
				{
					ApplyStyleAction action = ApplyStyleAction.Insert;
					if (behaviour != null) behaviour.StyleApplying(unit, ref action);
					if (action == ApplyStyleAction.Skip || action == ApplyStyleAction.SkipNode) continue;
					if (action == ApplyStyleAction.SkipAll) break;
					// A block, or a node the new tag goes inside, gets its content wrapped.
					bool inside = unit.FirstChild != null && (action == ApplyStyleAction.TagIsNested || Common.IsBlock(unit.LocalName));
					XmlElement e = inside
						? (XmlElement)XmlNodeHelper.EncloseSiblingNodesInElement(unit.FirstChild, unit.LastChild, name)
						: (XmlElement)XmlNodeHelper.EncloseNodeInElement(unit, name);
					SetAttributes(e, attributes);
					if (behaviour != null) behaviour.StyleApplied(e, action);
				}
			bool validate = true;
			if (behaviour != null) { behaviour.OnValidate(ref validate); behaviour.AfterApplying(); }
			if (validate) _editor.XMLValidator.CheckNode(Html.Body);
			Changed();
		}

		/// <summary>Styles of a C1StyleType: block names rename the range's paragraphs; containers wrap them.</summary>
		public void ApplyFormatting(string tag, IDictionary<string, string> attributes, C1StyleType type) { Keep(() => ApplyTypedCore(tag, attributes, type)); }
		private void ApplyTypedCore(string tag, IDictionary<string, string> attributes, C1StyleType type)
		{
			if (type == C1StyleType.Inline) { ApplyFormatting(tag, attributes, (IApplyStyleBehaviour)null); return; }
			if (type == C1StyleType.BlockContainer) { WrapBlocks(tag ?? "div", attributes, null); Changed(); return; }
			foreach (XmlElement b in Blocks())
			{
				XmlElement e = string.IsNullOrEmpty(tag) || b.LocalName == tag ? b : (XmlElement)XmlNodeHelper.ReplaceNode(b, tag, true);
				SetAttributes(e, attributes);
			}
			Changed();
		}

		private static void SetAttributes(XmlElement e, IDictionary<string, string> attributes)
		{
			if (attributes == null) return;
			foreach (KeyValuePair<string, string> a in attributes)
				e.SetAttribute(a.Key, a.Key == "style" ? a.Value + e.GetAttribute("style") : a.Value);
		}

		private void WrapBlocks(string name, IDictionary<string, string> attributes, IApplyStyleBehaviour behaviour)
		{
			List<XmlElement> blocks = Blocks();
			if (blocks.Count == 0) return;
			ApplyStyleAction action = ApplyStyleAction.Insert;
			if (behaviour != null) behaviour.StyleApplying(blocks[0], ref action);
			XmlElement first = blocks[0];
			XmlElement wrapper = (XmlElement)XmlNodeHelper.EncloseNodeInElement(first, name);
			SetAttributes(wrapper, attributes);
			for (int i = 1; i < blocks.Count; i++)
				if (blocks[i].ParentNode == first.ParentNode || blocks[i].ParentNode == wrapper.ParentNode) wrapper.AppendChild(blocks[i]);
			if (name == "ul" || name == "ol")
				foreach (XmlNode child in new List<XmlNode>(Children(wrapper)))
					if (child.LocalName != "li") XmlNodeHelper.EncloseNodeInElement(child, "li");
			if (behaviour != null) behaviour.StyleApplied(wrapper, action);
		}

		private static IEnumerable<XmlNode> Children(XmlNode n) { foreach (XmlNode c in n.ChildNodes) if (c is XmlElement) yield return c; }

		/// <summary>Takes the range out of the nearest element of that name (and list items out of lists).</summary>
		public void RemoveFormatting(string tag, IApplyStyleBehaviour behaviour) { Keep(() => RemoveFormattingCore(tag, behaviour)); }
		private void RemoveFormattingCore(string tag, IApplyStyleBehaviour behaviour)
		{
			if (behaviour != null) behaviour.BeforeApplying();
			foreach (XmlNode n in Scope())
			{
				XmlNode e = XmlNodeHelper.GetParentWithName(n, new List<string> { tag });
				if (e == null || e.ParentNode == null) continue;
				ApplyStyleAction action = ApplyStyleAction.Remove;
				if (behaviour != null) behaviour.StyleApplying(e, ref action);
				if (action == ApplyStyleAction.Skip || action == ApplyStyleAction.SkipNode) continue;
				if (tag == "ul" || tag == "ol")
					foreach (XmlNode li in new List<XmlNode>(Children(e))) if (li.LocalName == "li") Unwrap(li);
				XmlNode parent = e.ParentNode;
				Unwrap(e);
				if (behaviour != null) behaviour.StyleApplied(parent, action);
			}
			bool validate = true;
			if (behaviour != null) { behaviour.OnValidate(ref validate); behaviour.AfterApplying(); }
			Changed();
		}

		private static void Unwrap(XmlNode e)
		{
			XmlNode parent = e.ParentNode;
			while (e.FirstChild != null) parent.InsertBefore(e.FirstChild, e);
			parent.RemoveChild(e);
		}

		public void RemoveTag(string tag) { Keep(() => RemoveTagCore(tag)); }
		private void RemoveTagCore(string tag)
		{
			foreach (XmlNode piece in Pieces(true))
			{
				XmlNode e = XmlNodeHelper.GetParentWithName(piece, new List<string> { tag });
				if (e != null && e.ParentNode != null) Unwrap(e);
			}
			Changed();
		}

		/// <summary>Removes a style declaration (only with that value, when given) from the range and its elements.</summary>
		public void RemoveStyle(string name) { RemoveStyle(name, null); }
		public void RemoveStyle(string name, string value) { Keep(() => RemoveStyleCore(name, value)); }
		private void RemoveStyleCore(string name, string value)
		{
			List<XmlNode> nodes = new List<XmlNode>(Scope());
			foreach (XmlNode n in nodes)
				for (XmlNode p = n.ParentNode; p is XmlElement && p != Html.Body; p = p.ParentNode)
				{
					XmlElement e = (XmlElement)p;
					InlineStyleSupport css = new InlineStyleSupport(e.GetAttribute("style"));
					string v = css[name];
					if (v == null || (value != null && v.IndexOf(value, StringComparison.OrdinalIgnoreCase) < 0)) continue;
					css.RemoveAttribute(name);
					XmlNodeHelper.SetAttribute(e, "style", css.ToString());
				}
			Changed();
		}

		public void ApplyStyle(string name, string value, C1StyleType type) { Keep(() => ApplyStyleCore(name, value, type)); }
		private void ApplyStyleCore(string name, string value, C1StyleType type)
		{
			if (type == C1StyleType.Inline)
			{
				ApplyFormatting("span", new Dictionary<string, string> { { "style", name + ":" + value + ";" } }, (IApplyStyleBehaviour)null);
				return;
			}
			foreach (XmlElement b in Blocks())
			{
				XmlElement e = type == C1StyleType.BlockContainer && b.ParentNode is XmlElement && b.ParentNode != Html.Body ? (XmlElement)b.ParentNode : b;
				InlineStyleSupport css = new InlineStyleSupport(e.GetAttribute("style"));
				css[name] = value;
				XmlNodeHelper.SetAttribute(e, "style", css.ToString());
			}
			Changed();
		}

		public string GetStyleValue(string name, C1StyleType type)
		{
			XmlNode n = Start.Node;
			if (n != null && !(n is XmlElement)) n = n.ParentNode;
			return n == null ? string.Empty : new HTMLCurrentStyle(_editor, n).GetValue(name);
		}

		public HTMLCurrentStyle CurrentStyle
		{
			get
			{
				XmlNode n = Start.Node;
				if (n != null && !(n is XmlElement)) n = n.ParentNode;
				return new HTMLCurrentStyle(_editor, n);
			}
		}

		/// <summary>Takes inline formatting elements and style attributes off the range's text.</summary>
		public void ClearFormatting() { Keep(() => ClearFormattingCore()); }
		private void ClearFormattingCore()
		{
			foreach (XmlNode piece in Pieces(true))
				for (XmlNode p = piece.ParentNode; p is XmlElement && p != Html.Body && _editor.IsInlineElement(p.LocalName) && p.LocalName != "a" && p.LocalName != "img";)
				{
					XmlNode up = p.ParentNode;
					Unwrap(p);
					p = up;
				}
			foreach (XmlElement b in Blocks()) b.RemoveAttribute("style");
			Changed();
		}
		#endregion
	}

	/// <summary>The design view's selection, with the table selection commands.</summary>
	public class Selection : C1TextRange
	{
		private List<XmlNode> _storedCells;

		internal Selection(C1Editor editor, int start, int end) : base(editor, start, end) { }

		private XmlNode Cell() { return XmlNodeHelper.GetParentWithName(Start.Node, new List<string> { "td", "th" }); }
		private void SelectNode(XmlNode n) { if (n == null) return; MoveTo(n); Select(); }

		public void SelectTable() { SelectNode(XmlNodeHelper.GetParentWithName(Start.Node, new List<string> { "table" })); }
		public void SelectTableRow() { SelectNode(XmlNodeHelper.GetParentWithName(Start.Node, new List<string> { "tr" })); }
		public void SelectTableCell() { SelectNode(Cell()); }
		/// <summary>
		/// In this stub, column selection only selects the one cell that holds the start of the
		/// selection; the library's SelectTableColumn selects the whole table column.
		/// </summary>
		public void SelectTableColumn() { SelectTableCell(); }

		public void SelectTableCells(List<XmlNode> cells)
		{
			if (cells == null || cells.Count == 0) return;
			int s, e, s2, e2;
			_editor.Html.GetExtent(cells[0], out s, out e);
			_editor.Html.GetExtent(cells[cells.Count - 1], out s2, out e2);
			_editor.Html.Select(s, e2);
		}

		private XmlNode Parent(string name) { return XmlNodeHelper.GetParentWithName(Start.Node, new List<string> { name }); }
		private XmlNode EndCell() { return XmlNodeHelper.GetParentWithName(End.Node, new List<string> { "td", "th" }); }

		public bool IsInsideTable { get { return Parent("table") != null; } }
		public bool AreOnlyCellsSelected { get { return Cell() != null && EndCell() != null; } }
		public bool IsSingleCellSelected { get { return Cell() != null && Cell() == EndCell(); } }
		public bool IsSingleSpanedCellSelected { get { XmlElement c = Cell() as XmlElement; return IsSingleCellSelected && (c.HasAttribute("colspan") || c.HasAttribute("rowspan")); } }
		public bool IsSingleRowSelected { get { return Cell() != null && EndCell() != null && Cell().ParentNode == EndCell().ParentNode; } }
		public bool IsSingleColumnSelected { get { return Cell() != null && EndCell() != null && Index(Cell()) == Index(EndCell()); } }
		public bool IsInsideDefinitionTerm { get { return Parent("dt") != null; } }
		public bool IsAnchorEnabled { get { return !IsEmpty || Parent("a") != null; } }
		public bool IsBookmark { get { XmlElement a = Parent("a") as XmlElement; return a != null && a.HasAttribute("name") && !a.HasAttribute("href"); } }
		public bool IsImage { get { return Node != null && Node.LocalName == "img"; } }
		public bool IsFlashMovie { get { return Node != null && Node.LocalName == "object"; } }

		private static int Index(XmlNode n) { int i = 0; for (XmlNode p = n.PreviousSibling; p != null; p = p.PreviousSibling) if (p is XmlElement) i++; return i; }

		/// <summary>True when the selected cell has that alignment (no attributes: left and middle).</summary>
		public bool IsAlignEquals(UICustomization.VerticalAlignment vertical, UICustomization.HorizontalAlignment horizontal)
		{
			XmlElement c = Cell() as XmlElement;
			if (c == null) return false;
			string h = c.GetAttribute("align"), v = c.GetAttribute("valign");
			return string.Equals(h.Length == 0 ? "left" : h, horizontal.ToString(), StringComparison.OrdinalIgnoreCase) &&
				string.Equals(v.Length == 0 || v == "middle" ? "center" : v, vertical.ToString(), StringComparison.OrdinalIgnoreCase);
		}

		public void StoreTableSelection() { XmlNode c = Cell(); _storedCells = c == null ? null : new List<XmlNode> { c }; }
		public void RestoreTableSelection() { if (_storedCells != null) SelectTableCells(_storedCells); }

		public bool CanApplyTableStyle(string tagName, string className) { return Cell() != null || XmlNodeHelper.GetParentWithName(Start.Node, new List<string> { "table" }) != null; }

		/// <summary>Sets the class on the table element of that name (table, tr, td, ...) that holds the selection.</summary>
		public void ApplyTableStyle(string tagName, string className)
		{
			XmlNode n = XmlNodeHelper.GetParentWithName(Start.Node, new List<string> { string.IsNullOrEmpty(tagName) ? "table" : tagName });
			if (n == null) return;
			XmlNodeHelper.SetAttribute(n, "class", className);
			_editor.Design.RefreshText();
		}
	}
}
