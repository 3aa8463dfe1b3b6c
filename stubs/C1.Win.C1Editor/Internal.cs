// Stand-in for the editor library's helpers (namespace C1.Win.C1Editor.Internal): XHTML element
// groups, XML node helpers, computed style, the design view's browser object and its events.
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Editor.Internal.HTML;

namespace C1.Win.C1Editor.Internal
{
	public class NotifyChangeEventArgs : EventArgs
	{
		internal NotifyChangeEventArgs(IMarkupPointer pointer1, IMarkupPointer pointer2) { Pointer1 = pointer1; Pointer2 = pointer2; }
		public IMarkupPointer Pointer1 { get; private set; }
		public IMarkupPointer Pointer2 { get; private set; }
	}
	public delegate void NotifyChangeEventHandler(object sender, NotifyChangeEventArgs e);
	public class HTMLEventArgs : EventArgs { }
	public delegate void HTMLEventHandler(object sender, HTMLEventArgs e);

	public static class Common
	{
		public const string NBSP = "\u00a0";
		public static readonly List<string> StandardBlockXHTMLElements = new List<string>("address,blockquote,center,del,div,dl,fieldset,form,h1,h2,h3,h4,h5,h6,hr,ins,noscript,ol,p,pre,table,ul".Split(','));
		public static readonly List<string> StandardInlineXHTMLElements = new List<string>("a,abbr,acronym,b,bdo,big,br,button,cite,code,dfn,em,font,i,img,input,kbd,label,map,object,q,s,samp,select,small,span,strike,strong,sub,sup,textarea,tt,u,var".Split(','));
		public static readonly List<string> StandardEmptyXHTMLElements = new List<string>("area,base,br,col,hr,img,input,link,meta,param".Split(','));
		public static readonly List<string> ParagraphXHTMLElements = new List<string>("p,h1,h2,h3,h4,h5,h6,pre,address,div".Split(','));
		public static readonly List<string> ListItemXHTMLElements = new List<string>("li,dd,dt".Split(','));
		public static readonly List<string> TableContentXHTMLElements = new List<string>("caption,col,colgroup,tbody,td,tfoot,th,thead,tr".Split(','));

		internal static bool IsBlock(string name)
		{
			name = name.ToLowerInvariant();
			return StandardBlockXHTMLElements.Contains(name) || ListItemXHTMLElements.Contains(name) || TableContentXHTMLElements.Contains(name) || name == "body";
		}

		/// <summary>Objects of this library hold no COM references: nothing to release.</summary>
		public static void ReleaseComObject(object o)
		{
			if (o != null && System.Runtime.InteropServices.Marshal.IsComObject(o))
				System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
		}

		public static XmlElement GetXmlElementById(XmlDocument document, string id)
		{
			if (document == null || string.IsNullOrEmpty(id)) return null;
			foreach (XmlNode n in document.SelectNodes("//*[@id]"))
				if (((XmlElement)n).GetAttribute("id") == id) return (XmlElement)n;
			return null;
		}

		/// <summary>Tells the kind of XHTML from the document type and the generator of the text.</summary>
		public static XhtmlType DetectXhtmlType(string xmlContent, XhtmlType defaultType)
		{
			if (string.IsNullOrEmpty(xmlContent)) return defaultType;
			// The program's own XHTML carries its _d2h metas or its C1H element classes.
			if (xmlContent.IndexOf("\"_d2h", StringComparison.OrdinalIgnoreCase) >= 0 || xmlContent.IndexOf("\"C1H", StringComparison.Ordinal) >= 0) return XhtmlType.D2H;
			if (xmlContent.IndexOf("urn:schemas-microsoft-com:office:word", StringComparison.OrdinalIgnoreCase) >= 0) return XhtmlType.WordExported;
			if (xmlContent.IndexOf("XHTML 1.0 Strict", StringComparison.OrdinalIgnoreCase) >= 0) return XhtmlType.Strict;
			if (xmlContent.IndexOf("XHTML 1.0 Transitional", StringComparison.OrdinalIgnoreCase) >= 0) return XhtmlType.Transitional;
			return defaultType;
		}

		/// <summary>
		/// An empty body: the command is not carried out in this stub, so a command such as
		/// IDM_OVERRIDE_CURSOR has no effect, where MSHTML acts on the command ids sent to it.
		/// </summary>
		public static void ExecuteCommand(IHTMLDocument2 document, MSHTML_COMMAND_IDS command, object value) { }

		public static void RegisterDesigner(IHTMLDocument2 document, IHTMLEditDesigner designer)
		{
			TextDocument d = document as TextDocument;
			if (d != null && !d.Designers.Contains(designer)) d.Designers.Add(designer);
		}

		public static void SetSelection(IHTMLDocument2 document, int start, int end)
		{
			TextDocument d = document as TextDocument;
			if (d != null) d.Select(start, end);
		}

		/// <summary>The table whose whole text the selection covers, or null.</summary>
		public static IHTMLElement GetWholeSelectedTable(IHTMLDocument2 document)
		{
			TextDocument d = document as TextDocument;
			if (d == null || d.SelStart == d.SelEnd) return null;
			int offset;
			XmlNode n = d.NodeAt(d.SelStart, out offset);
			XmlElement table = XmlNodeHelper.GetParentWithName(n, new List<string> { "table" }) as XmlElement;
			if (table == null) return null;
			int s, e;
			d.GetExtent(table, out s, out e);
			return d.SelStart <= s && d.SelEnd >= e ? new TextElement(d, table) : null;
		}
	}

	public static class XmlNodeHelper
	{
		public static bool IsTextNode(XmlNode node)
		{
			return node != null && (node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.Whitespace || node.NodeType == XmlNodeType.SignificantWhitespace || node.NodeType == XmlNodeType.CDATA);
		}

		public static XmlNode GetParentWithName(XmlNode node, List<string> names)
		{
			for (XmlNode n = node; n != null && n.NodeType != XmlNodeType.Document; n = n.ParentNode)
				if (n.NodeType == XmlNodeType.Element && (names.Contains(n.Name) || names.Contains(n.LocalName))) return n;
			return null;
		}

		/// <summary>The path from the root element down to the node, the node last.</summary>
		public static IEnumerable<XmlNode> GetParents(XmlNode node)
		{
			List<XmlNode> path = new List<XmlNode>();
			for (XmlNode n = node; n != null && n.NodeType != XmlNodeType.Document; n = n.ParentNode)
				path.Insert(0, n);
			return path;
		}

		public static XmlNode GetCommonParent(XmlNode node1, XmlNode node2)
		{
			if (node1 == null || node2 == null) return null;
			List<XmlNode> parents = new List<XmlNode>(GetParents(node1));
			for (XmlNode n = node2; n != null; n = n.ParentNode)
				if (parents.Contains(n)) return n;
			return null;
		}

		/// <summary>True when one node contains the other.</summary>
		public static bool AreNodesInParentChildRelationship(XmlNode node1, XmlNode node2)
		{
			if (node1 == null || node2 == null) return false;
			for (XmlNode n = node2; n != null; n = n.ParentNode) if (n == node1) return true;
			for (XmlNode n = node1; n != null; n = n.ParentNode) if (n == node2) return true;
			return false;
		}

		/// <summary>True when node1 comes before node2 in document order (or is the same node).</summary>
		public static bool AreNodesInRightOrder(XmlNode node1, XmlNode node2)
		{
			if (node1 == node2) return true;
			XmlNode root = node1.OwnerDocument ?? (XmlNode)node1;
			for (XmlNode n = root; n != null; n = Next(n, null, true))
			{
				if (n == node1) return true;
				if (n == node2) return false;
			}
			return false;
		}

		private static XmlNode Next(XmlNode node, XmlNode end, bool enterChildren)
		{
			if (enterChildren && node.FirstChild != null) return node.FirstChild;
			for (XmlNode n = node; n != null; n = n.ParentNode)
			{
				if (n == end) return null;
				if (n.NextSibling != null) return n.NextSibling;
			}
			return null;
		}

		/// <summary>The next node in document order, null past <paramref name="end"/>.</summary>
		public static XmlNode GetNextXmlNode(XmlNode node, XmlNode end, bool enterChildren)
		{
			return node == end ? null : Next(node, null, enterChildren);
		}

		public static XmlElement EncloseNodeInElement(XmlNode node, string name)
		{
			XmlElement e = CreateElement(node, name);
			node.ParentNode.ReplaceChild(e, node);
			e.AppendChild(node);
			return e;
		}

		/// <summary>Moves the siblings from first to last into a new element in their place.</summary>
		public static XmlNode EncloseSiblingNodesInElement(XmlNode first, XmlNode last, string name)
		{
			XmlElement e = CreateElement(first, name);
			first.ParentNode.InsertBefore(e, first);
			for (XmlNode n = first; n != null;)
			{
				XmlNode next = n.NextSibling;
				e.AppendChild(n);
				if (n == last) break;
				n = next;
			}
			return e;
		}

		/// <summary>Replaces an element by a new one of another name, keeping its children (and attributes if asked).</summary>
		public static XmlNode ReplaceNode(XmlNode node, string name, bool keepAttributes)
		{
			XmlElement e = CreateElement(node, name);
			if (keepAttributes && node.Attributes != null)
				foreach (XmlAttribute a in node.Attributes) e.SetAttribute(a.Name, a.Value);
			while (node.FirstChild != null) e.AppendChild(node.FirstChild);
			node.ParentNode.ReplaceChild(e, node);
			return e;
		}

		public static void SetAttribute(XmlNode node, string name, string value)
		{
			XmlElement e = node as XmlElement;
			if (e == null) return;
			if (string.IsNullOrEmpty(value)) e.RemoveAttribute(name);
			else e.SetAttribute(name, value);
		}

		public static string ReadStringAttribute(XmlAttributeCollection attributes, string name, string defaultValue)
		{
			XmlAttribute a = attributes == null ? null : attributes[name];
			return a == null ? defaultValue : a.Value;
		}

		internal static XmlElement CreateElement(XmlNode near, string name)
		{
			XmlDocument doc = near.OwnerDocument;
			string ns = doc.DocumentElement == null ? string.Empty : doc.DocumentElement.NamespaceURI;
			return doc.CreateElement(name, ns);
		}
	}

	/// <summary>The style a node gets from its own and its ancestors' elements and style attributes.</summary>
	public class HTMLCurrentStyle
	{
		private readonly XmlNode _node;
		public HTMLCurrentStyle(C1Editor editor, XmlNode node) { _node = node; }

		/// <summary>
		/// Reads only inline style attributes and a few tag defaults up the element chain; rules
		/// from style sheets and class names are never applied, unlike MSHTML's current style,
		/// which takes in the whole cascade.
		/// </summary>
		internal string GetValue(string property)
		{
			for (XmlNode n = _node; n != null && n is XmlElement; n = n.ParentNode)
			{
				string v = new InlineStyleSupport(((XmlElement)n).GetAttribute("style"))[property];
				if (!string.IsNullOrEmpty(v)) return v;
				string tag = n.LocalName;
				if (property == "font-weight" && (tag == "strong" || tag == "b" || tag == "th" || (tag.Length == 2 && tag[0] == 'h' && char.IsDigit(tag[1])))) return "700";
				if (property == "font-style" && (tag == "em" || tag == "i" || tag == "cite" || tag == "var")) return "italic";
			}
			return property == "font-weight" ? "400" : property == "font-style" ? "normal" : string.Empty;
		}

		public string FontWeight { get { string v = GetValue("font-weight"); return v == "bold" ? "700" : v == "normal" ? "400" : v; } }
		public string FontStyle { get { return GetValue("font-style"); } }
		/// <summary>
		/// Empty unless the node or an ancestor sets font-size inline, where MSHTML always gives
		/// the size the element computes to.
		/// </summary>
		public string FontSize { get { return GetValue("font-size"); } }
		public string FontFamily { get { return GetValue("font-family"); } }
		public string TextDecoration
		{
			get
			{
				for (XmlNode n = _node; n is XmlElement; n = n.ParentNode)
				{
					if (n.LocalName == "u") return "underline";
					if (n.LocalName == "s" || n.LocalName == "strike") return "line-through";
					string v = new InlineStyleSupport(((XmlElement)n).GetAttribute("style"))["text-decoration"];
					if (!string.IsNullOrEmpty(v)) return v;
				}
				return "none";
			}
		}
		public string TextAlign { get { string v = GetValue("text-align"); if (string.IsNullOrEmpty(v)) { XmlElement e = _node as XmlElement; v = e == null ? string.Empty : e.GetAttribute("align"); } return string.IsNullOrEmpty(v) ? "left" : v; } }
		/// <summary>The class names on the node and its ancestors, nearest first.</summary>
		public List<string> StyleNames
		{
			get
			{
				List<string> names = new List<string>();
				for (XmlNode n = _node; n is XmlElement; n = n.ParentNode)
					foreach (string c in ((XmlElement)n).GetAttribute("class").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
						if (!names.Contains(c)) names.Add(c);
				return names;
			}
		}
	}

	/// <summary>The declarations of a style attribute, in order.</summary>
	public class InlineStyleSupport
	{
		private readonly List<KeyValuePair<string, string>> _items = new List<KeyValuePair<string, string>>();

		public InlineStyleSupport(string style)
		{
			foreach (string decl in (style ?? string.Empty).Split(';'))
			{
				int i = decl.IndexOf(':');
				if (i <= 0) continue;
				this[decl.Substring(0, i).Trim().ToLowerInvariant()] = decl.Substring(i + 1).Trim();
			}
		}

		internal string this[string name]
		{
			get
			{
				foreach (KeyValuePair<string, string> p in _items) if (p.Key == name) return p.Value;
				return null;
			}
			set
			{
				RemoveAttribute(name);
				if (!string.IsNullOrEmpty(value)) _items.Add(new KeyValuePair<string, string>(name, value));
			}
		}

		public void RemoveAttribute(string name) { _items.RemoveAll(p => p.Key == name); }

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> p in _items) sb.Append(p.Key).Append(':').Append(p.Value).Append(';');
			return sb.ToString();
		}
	}

	/// <summary>
	/// The design view: a text box showing the body text of the document. Typing in it edits the text
	/// nodes of the XmlDocument; its selection is the document's selection.
	/// </summary>
	public class C1WebBrowserBase : TextBox
	{
		private readonly TextDocument _document;
		private string _shown = string.Empty;
		private bool _updating;

		public event EventHandler OnDocumentLoaded;
		public event EventHandler OnDocumentContentReloaded;
		public event NotifyChangeEventHandler OnNotifyChange;
		public event NotifyChangeEventHandler OnNotifyExternalChange;
		public event HTMLEventHandler OnSelectionChanged;

		internal C1WebBrowserBase(Func<XmlDocument> source)
		{
			Multiline = true;
			ScrollBars = ScrollBars.Both;
			WordWrap = false;
			HideSelection = false;
			_document = new TextDocument(source);
			_document.Changed += DocumentChanged;
			_document.SelectionMoved += () => { if (!_updating) ShowSelection(); RaiseSelectionChanged(); };
		}

		public IHTMLDocument2 Document { get { return _document; } }
		internal TextDocument Html { get { return _document; } }

		/// <summary>Shows the document anew after a load (loaded) or a change not made through the view.</summary>
		internal void Reload(bool loaded)
		{
			_document.Segments.Clear();
			RefreshText();
			if (loaded) { if (OnDocumentLoaded != null) OnDocumentLoaded(this, EventArgs.Empty); }
			else if (OnDocumentContentReloaded != null) OnDocumentContentReloaded(this, EventArgs.Empty);
		}

		internal void RefreshText()
		{
			_updating = true;
			try
			{
				_shown = _document.Text;
				Text = _shown;
				ShowSelection();
			}
			finally { _updating = false; }
		}

		private void ShowSelection()
		{
			int len = TextLength;
			int s = Math.Min(_document.SelStart, len);
			SelectionStart = s;
			SelectionLength = Math.Max(0, Math.Min(_document.SelEnd, len) - s);
		}

		private void DocumentChanged(int start, int end)
		{
			if (!_updating) RefreshText();
			Notify(OnNotifyChange, start, end);
		}

		private void Notify(NotifyChangeEventHandler handler, int start, int end)
		{
			if (handler == null) return;
			IMarkupPointer p1, p2;
			_document.CreateMarkupPointer(out p1);
			_document.CreateMarkupPointer(out p2);
			((MarkupPointer)p1).Set(start);
			((MarkupPointer)p2).Set(end);
			handler(this, new NotifyChangeEventArgs(p1, p2));
		}

		internal void RaiseSelectionChanged()
		{
			if (OnSelectionChanged != null) OnSelectionChanged(this, new HTMLEventArgs());
		}

		/// <summary>
		/// An edit typed in the box: the changed middle part replaces the same part of the document. The edit ends at
		/// the caret, so the common end is taken after it first (a line break put at the end of a cell's text stays
		/// in that cell, not at the start of the next one).
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (_updating) return;
			string now = Text;
			int post = 0;
			while (post < now.Length - Math.Min(SelectionStart, now.Length) && post < _shown.Length && now[now.Length - 1 - post] == _shown[_shown.Length - 1 - post]) post++;
			int pre = 0;
			while (pre < now.Length - post && pre < _shown.Length - post && now[pre] == _shown[pre]) pre++;
			_updating = true;
			try { _document.Replace(pre, _shown.Length - post, now.Substring(pre, now.Length - pre - post)); }
			finally { _updating = false; }
			_shown = _document.Text;
			if (_shown != now) RefreshText();
		}

		protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); TakeSelection(); }
		protected override void OnMouseUp(MouseEventArgs mevent) { base.OnMouseUp(mevent); TakeSelection(); }

		private void TakeSelection()
		{
			if (_updating) return;
			if (_document.SelStart == SelectionStart && _document.SelEnd == SelectionStart + SelectionLength) return;
			_updating = true;
			try { _document.Select(SelectionStart, SelectionStart + SelectionLength); }
			finally { _updating = false; }
		}

		/// <summary>Mouse moves go to the registered designers as events on the element under the caret's line.</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_document.Designers.Count == 0) return;
			int pos = GetCharIndexFromPosition(e.Location);
			int offset;
			XmlNode n = _document.NodeAt(pos, out offset);
			XmlElement el = n == null ? null : (n as XmlElement ?? n.ParentNode as XmlElement);
			if (el == null) return;
			HtmlEventObj ev = new HtmlEventObj { SrcElement = new TextElement(_document, el), ClientX = e.X, ClientY = e.Y };
			// Only mouse moves reach the designers in this stub, and only through PreHandleEvent;
			// MSHTML also passes them key and click events and calls the other designer methods.
			foreach (IHTMLEditDesigner d in _document.Designers.ToArray()) d.PreHandleEvent(-2147418104, ev);
		}
	}
}
