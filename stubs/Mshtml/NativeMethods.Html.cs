// Stand-in for the browser's HTML document object (the HTML engine the converter loads topic,
// contents and index files into through COM) and the interfaces the converter calls on it. That
// engine can't run here: this one parses with HtmlAgilityPack and keeps the nodes of the loaded
// file, with the members the converter calls only. Like the old engine's DOM, it drops
// whitespace-only text between tags.
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using HtmlAgilityPack;

namespace Native.Html
{
	internal sealed partial class NativeMethods
	{
		internal interface IHTMLDocument2
		{
			IHTMLElementCollection GetAll();
			IHTMLElement GetBody();
			string GetReadyState();
			IHTMLStyleSheetsCollection GetStyleSheets();
			IHTMLStyleSheet CreateStyleSheet(string href, int index);
			IHTMLElement CreateElement(string tag);
			void Write(params object[] psarray);
			void Close();
			string GetTitle();
		}
		internal interface IHTMLDOMNode
		{
			bool HasChildNodes();
			IHTMLDOMNode GetFirstChild();
			IHTMLDOMNode GetLastChild();
			IHTMLDOMNode GetNextSibling();
			IHTMLDOMNode RemoveNode(bool deep);
			IHTMLDOMChildrenCollection GetChildNodes();
			int GetNodeType();
		}
		internal interface IHTMLDOMChildrenCollection { int GetLength(); IHTMLDOMNode Item(int index); }
		internal interface IHTMLDOMTextNode { string GetData(); }
		internal interface IHTMLCurrentStyle { object GetAttribute(string name, int flags); }
		internal interface IHTMLBlockElement { }
		internal interface IHTMLTxtRange { void MoveToElementText(IHTMLElement element); string GetText(); }
		internal interface IHTMLElement
		{
			object GetAll();
			void GetAttribute(string name, int flags, object[] value);
			void SetAttribute(string name, object value, int flags);
			string GetClassName();
			void SetClassName(string name);
			string GetId();
			string GetTagName();
			string GetInnerHTML();
			string GetOuterHTML();
			string GetInnerText();
			void SetInnerText(string text);
			IHTMLElement GetParentElement();
			IHTMLStyle GetStyle();
			void InsertAdjacentHTML(string where, string html);
			void InsertAdjacentText(string where, string text);
		}
		internal interface IHTMLElement2
		{
			IHTMLElement InsertAdjacentElement(string where, IHTMLElement element);
			IHTMLElement ApplyElement(IHTMLElement element, string where);
			IHTMLCurrentStyle GetCurrentStyle();
		}
		internal interface IHTMLElementCollection
		{
			int GetLength();
			object Item(object name, object index);
			object Tags(object tag);
		}
		internal interface IHTMLAnchorElement { string GetHref(); }
		internal interface IHTMLImgElement { void PutSrc(string src); }
		internal interface IHTMLMetaElement { string GetName(); string GetContent(); string GetHttpEquiv(); }
		internal interface IHTMLObjectElement { string GetClassid(); }
		internal interface IHTMLParamElement { string GetName(); string GetValue(); }
		internal interface IHTMLScriptElement { string GetSrc(); string GetText(); }
		internal interface IHTMLStyle
		{
			object GetAttribute(string name, int flags);
			void SetAttribute(string name, object value, int flags);
			bool RemoveAttribute(string name, int flags);
			string GetCssText();
		}
		internal interface IHTMLStyleSheet
		{
			string GetHref(); void SetHref(string href); string GetTitle(); void SetTitle(string title);
			IHTMLStyleSheetsCollection GetImports(); IHTMLStyleSheetRulesCollection GetRules();
		}
		internal interface IHTMLStyleSheetsCollection { int GetLength(); object Item(ref object index); }
		internal interface IHtmlBodyElement { IHTMLTxtRange createTextRange(); }
		internal interface IOleClientSite
		{
			int SaveObject();
			int GetMoniker(int dwAssign, int dwWhichMoniker, out object ppmk);
			int GetContainer(out IOleContainer ppContainer);
			int ShowObject();
			int OnShowWindow(int fShow);
			int RequestNewObjectLayout();
		}
		internal interface IDocHostUIHandler
		{
			int ShowContextMenu(int dwID, POINT pt, object pcmdtReserved, object pdispReserved);
			int GetHostInfo(DOCHOSTUIINFO info);
			int ShowUI(int dwID, IOleInPlaceActiveObject activeObject, IOleCommandTarget commandTarget, IOleInPlaceFrame frame, IOleInPlaceUIWindow doc);
			int HideUI();
			int UpdateUI();
			int EnableModeless(bool fEnable);
			int OnDocWindowActivate(bool fActivate);
			int OnFrameWindowActivate(bool fActivate);
			int ResizeBorder(COMRECT rect, IOleInPlaceUIWindow doc, bool fFrameWindow);
			int TranslateAccelerator(COMMSG msg, ref Guid group, int nCmdID);
			int GetOptionKeyPath(out string pbstrKey, int dw);
			int GetDropTarget(IOleDropTarget pDropTarget, out IOleDropTarget ppDropTarget);
			int GetExternal(out object ppDispatch);
			int TranslateUrl(int dwTranslate, string strURLIn, out string pstrURLOut);
			int FilterDataObject(IOleDataObject pDO, out IOleDataObject ppDORet);
		}
		internal interface IOleObject { void SetClientSite(IOleClientSite site); }
		internal interface IOleContainer { }
		internal interface IOleCommandTarget { }
		internal interface IOleDataObject { }
		internal interface IOleDropTarget { }
		internal interface IOleInPlaceActiveObject { }
		internal interface IOleInPlaceFrame { }
		internal interface IOleInPlaceUIWindow { }
		internal struct POINT { public int x; public int y; }
		internal class COMRECT { public int left; public int top; public int right; public int bottom; }
		internal class COMMSG { }
		internal class DOCHOSTUIINFO { }
		internal class STATSTG { }

		/// <summary>The document: loads a file, hands out its elements, saves it back.</summary>
		internal class HTMLDocument : IHTMLDocument2, IOleObject, UCOMIPersistFile
		{
			HtmlDocument _html = new HtmlDocument();

			static HTMLDocument()
			{
				HtmlNode.ElementsFlags["param"] = HtmlElementFlag.Empty;
			}

			void IOleObject.SetClientSite(IOleClientSite site) { }

			void UCOMIPersistFile.Load(string fileName, int mode)
			{
				_html = new HtmlDocument();
				_html.OptionOutputOriginalCase = true;
				_html.Load(fileName, Encoding.Default, true);
			}

			/// <summary>
			/// The remember flag is ignored and GetCurFile gives null. Under IPersistFile, a file
			/// loaded or saved with remember set becomes the document's current file.
			/// </summary>
			void UCOMIPersistFile.Save(string fileName, bool remember)
			{
				using (StreamWriter w = new StreamWriter(fileName, false, Encoding.Default))
				{
					_html.DocumentNode.WriteTo(w);
				}
			}

			void UCOMIPersistFile.GetClassID(out Guid classID) { classID = Guid.Empty; }
			/// <summary>
			/// Always gives S_OK, which IPersistFile reads as changed since the last save, because
			/// the stub tracks no changes.
			/// </summary>
			int UCOMIPersistFile.IsDirty() { return 0; }
			void UCOMIPersistFile.SaveCompleted(string fileName) { }
			void UCOMIPersistFile.GetCurFile(out string fileName) { fileName = null; }

			/// <summary>
			/// Loading is synchronous here, so the state is always complete. MSHTML passes through
			/// loading and interactive first.
			/// </summary>
			public string GetReadyState() { return "complete"; }

			public IHTMLElementCollection GetAll() { return new Elements(_html.DocumentNode.Descendants()); }

			public IHTMLElement GetBody()
			{
				// A file without a body tag gives null here, whereas MSHTML's parser always
				// supplies a body element.
				HtmlNode body = _html.DocumentNode.SelectSingleNode("//body");
				return (IHTMLElement)Node.Wrap(body);
			}

			public IHTMLElement CreateElement(string tag) { return (IHTMLElement)Node.Wrap(_html.CreateElement(tag)); }

			/// <summary>Write takes the document's HTML (as the CSS editor's wrapper page); Close ends it.</summary>
			public void Write(params object[] psarray)
			{
				_html = new HtmlDocument();
				_html.OptionOutputOriginalCase = true;
				_html.LoadHtml(string.Concat(psarray));
			}

			/// <summary>
			/// Write has already parsed the whole text, so Close does nothing. In MSHTML, close
			/// ends the write stream and finishes parsing.
			/// </summary>
			public void Close() { }

			public string GetTitle()
			{
				HtmlNode title = _html.DocumentNode.SelectSingleNode("//title");
				return title == null ? string.Empty : HtmlEntity.DeEntitize(title.InnerText).Trim();
			}

			public IHTMLStyleSheetsCollection GetStyleSheets() { return new StyleSheets(_html); }

			public IHTMLStyleSheet CreateStyleSheet(string href, int index)
			{
				// The index is ignored and the link is always appended to the head, whereas MSHTML
				// places the new sheet at that index. A link element is made even when href is
				// empty.
				HtmlNode link = _html.CreateElement("link");
				link.SetAttributeValue("rel", "stylesheet");
				link.SetAttributeValue("type", "text/css");
				link.SetAttributeValue("href", href);
				HtmlNode head = _html.DocumentNode.SelectSingleNode("//head") ?? _html.DocumentNode;
				head.AppendChild(link);
				return new StyleSheet(link);
			}
		}

		/// <summary>A node of the document; elements answer to the element interfaces.</summary>
		internal class Node : IHTMLDOMNode
		{
			protected HtmlNode _node;

			protected Node(HtmlNode node) { _node = node; }

			internal HtmlNode HtmlNode { get { return _node; } }

			// Elements that start a new block of text answer to IHTMLBlockElement.
			static readonly string[] BlockTags = { "p", "div", "h1", "h2", "h3", "h4", "h5", "h6", "li", "ul", "ol", "dl",
				"dt", "dd", "table", "tr", "td", "th", "br", "hr", "pre", "blockquote", "address", "center", "body" };

			internal static object Wrap(HtmlNode node)
			{
				if (node == null)
					return null;
				if (node.NodeType == HtmlNodeType.Element)
					return Array.IndexOf(BlockTags, node.Name.ToLowerInvariant()) >= 0 ? new BlockElement(node) : new Element(node);
				if (node.NodeType == HtmlNodeType.Text)
					return new TextNode(node);
				return new Node(node);
			}

			static bool Skipped(HtmlNode node)
			{
				return node.NodeType == HtmlNodeType.Text && node.InnerText.Trim().Length == 0;
			}

			static HtmlNode Forward(HtmlNode node)
			{
				while (node != null && Skipped(node))
					node = node.NextSibling;
				return node;
			}

			public bool HasChildNodes() { return GetFirstChild() != null; }
			public IHTMLDOMNode GetFirstChild() { return (IHTMLDOMNode)Wrap(Forward(_node.FirstChild)); }
			public IHTMLDOMNode GetNextSibling() { return (IHTMLDOMNode)Wrap(Forward(_node.NextSibling)); }

			public IHTMLDOMNode GetLastChild()
			{
				HtmlNode node = _node.LastChild;
				while (node != null && Skipped(node))
					node = node.PreviousSibling;
				return (IHTMLDOMNode)Wrap(node);
			}

			public IHTMLDOMChildrenCollection GetChildNodes() { return new ChildNodes(_node); }

			// 1 element, 3 text, 8 comment.
			public int GetNodeType()
			{
				switch (_node.NodeType)
				{
					case HtmlNodeType.Element: return 1;
					case HtmlNodeType.Text: return 3;
					case HtmlNodeType.Comment: return 8;
					// Every other node kind gives 9 here, the DOM's number for the document node,
					// not only the document itself.
					default: return 9;
				}
			}

			public IHTMLDOMNode RemoveNode(bool deep)
			{
				if (deep)
					_node.Remove();
				else
					_node.ParentNode.RemoveChild(_node, true);
				return this;
			}

			public override bool Equals(object obj) { return obj is Node && ((Node)obj)._node == _node; }
			public override int GetHashCode() { return _node.GetHashCode(); }
		}

		internal class Element : Node, IHTMLElement, IHTMLElement2, IHTMLAnchorElement, IHTMLImgElement,
			IHTMLMetaElement, IHTMLObjectElement, IHTMLParamElement, IHTMLScriptElement, IHtmlBodyElement
		{
			internal Element(HtmlNode node) : base(node) { }

			string Attr(string name) { return _node.GetAttributeValue(name, string.Empty); }

			public object GetAll() { return new Elements(_node.Descendants()); }

			public void GetAttribute(string name, int flags, object[] value)
			{
				if (string.Compare(name, "className", true) == 0)
					name = "class";
				HtmlAttribute a = _node.Attributes[name];
				value[0] = a == null ? (object)DBNull.Value : HtmlEntity.DeEntitize(a.Value);
			}

			public void SetAttribute(string name, object value, int flags) { _node.SetAttributeValue(name, Convert.ToString(value)); }
			public string GetClassName() { return Attr("class"); }
			public void SetClassName(string name) { _node.SetAttributeValue("class", name); }
			public string GetId() { return Attr("id"); }
			public string GetTagName() { return _node.Name == "#comment" ? "!" : _node.Name.ToUpperInvariant(); }
			public string GetInnerHTML() { return _node.InnerHtml; }
			public string GetOuterHTML() { return _node.OuterHtml; }
			public string GetInnerText() { return HtmlEntity.DeEntitize(_node.InnerText); }

			public void SetInnerText(string text)
			{
				_node.RemoveAllChildren();
				_node.AppendChild(_node.OwnerDocument.CreateTextNode(HtmlDocument.HtmlEncode(text)));
			}

			public IHTMLElement GetParentElement()
			{
				HtmlNode parent = _node.ParentNode;
				return parent == null || parent.NodeType != HtmlNodeType.Element ? null : new Element(parent);
			}

			public IHTMLStyle GetStyle() { return new Style(_node); }

			public void InsertAdjacentHTML(string where, string html)
			{
				HtmlDocument fragment = new HtmlDocument();
				fragment.LoadHtml(html);
				foreach (HtmlNode n in new System.Collections.Generic.List<HtmlNode>(fragment.DocumentNode.ChildNodes))
					Insert(where, n);
			}

			public void InsertAdjacentText(string where, string text)
			{
				Insert(where, _node.OwnerDocument.CreateTextNode(HtmlDocument.HtmlEncode(text)));
			}

			public IHTMLElement InsertAdjacentElement(string where, IHTMLElement element)
			{
				HtmlNode n = ((Element)element)._node;
				if (n.ParentNode != null)
					n.Remove();
				((Element)element)._node = Insert(where, n);
				return element;
			}

			public IHTMLElement ApplyElement(IHTMLElement element, string where)
			{
				Element wrapper = (Element)element;
				if (string.Compare(where, "inside", true) == 0)
				{
					foreach (HtmlNode child in new System.Collections.Generic.List<HtmlNode>(_node.ChildNodes))
					{
						child.Remove();
						wrapper._node.AppendChild(child);
					}
					wrapper._node = _node.AppendChild(wrapper._node);
				}
				else
				{
					HtmlNode parent = _node.ParentNode;
					wrapper._node = parent.InsertBefore(wrapper._node, _node);
					_node.Remove();
					_node = wrapper._node.AppendChild(_node);
				}
				return element;
			}

			HtmlNode Insert(string where, HtmlNode n)
			{
				switch (where.ToLowerInvariant())
				{
					case "beforebegin": return _node.ParentNode.InsertBefore(n, _node);
					case "afterbegin": return _node.PrependChild(n);
					case "beforeend": return _node.AppendChild(n);
					// Any other where value inserts after the element here. MSHTML rejects
					// positions other than beforeBegin, afterBegin, beforeEnd and afterEnd.
					default: return _node.ParentNode.InsertAfter(n, _node);
				}
			}

			public string GetHref() { return Attr("href"); }
			public void PutSrc(string src) { _node.SetAttributeValue("src", src); }
			public string GetName() { return Attr("name"); }
			public string GetContent() { return Attr("content"); }
			public string GetHttpEquiv() { return Attr("http-equiv"); }
			public string GetValue() { return HtmlEntity.DeEntitize(Attr("value")); }
			public string GetSrc() { return Attr("src"); }
			public string GetClassid() { return Attr("classid"); }
			public string GetText() { return _node.InnerHtml; }
			public IHTMLCurrentStyle GetCurrentStyle() { return new CurrentStyle(_node); }
			public IHTMLTxtRange createTextRange() { return new TxtRange(this); }
		}

		internal class BlockElement : Element, IHTMLBlockElement
		{
			internal BlockElement(HtmlNode node) : base(node) { }
		}

		internal class TextNode : Node, IHTMLDOMTextNode
		{
			internal TextNode(HtmlNode node) : base(node) { }

			public string GetData() { return HtmlEntity.DeEntitize(_node.InnerText); }
		}

		/// <summary>The child nodes; whitespace between inline elements is kept, as it parts their words.</summary>
		internal class ChildNodes : IHTMLDOMChildrenCollection
		{
			ArrayList _list;

			internal ChildNodes(HtmlNode parent) { _list = new ArrayList(new System.Collections.Generic.List<HtmlNode>(parent.ChildNodes)); }

			public int GetLength() { return _list.Count; }
			public IHTMLDOMNode Item(int index) { return (IHTMLDOMNode)Node.Wrap((HtmlNode)_list[index]); }
		}

		/// <summary>
		/// The style an element is shown with: its own style attribute, visibility inherited from its parents, and
		/// display none for the elements a browser never shows (scripts, style sheets, the head). Style sheets
		/// aren't applied.
		/// </summary>
		internal class CurrentStyle : IHTMLCurrentStyle
		{
			static readonly string[] Hidden = { "script", "style", "head", "title", "noscript", "template" };
			HtmlNode _node;

			internal CurrentStyle(HtmlNode node) { _node = node; }

			public object GetAttribute(string name, int flags)
			{
				if (name == "display" && Array.IndexOf(Hidden, _node.Name.ToLowerInvariant()) >= 0)
					return "none";
				for (HtmlNode n = _node; n != null && n.NodeType == HtmlNodeType.Element; n = n.ParentNode)
				{
					string value = (string)new Style(n).GetAttribute(name, 0);
					if (value.Length > 0 || name != "visibility")
						return value;
				}
				return string.Empty;
			}
		}

		/// <summary>A text range over one element's text.</summary>
		internal class TxtRange : IHTMLTxtRange
		{
			IHTMLElement _element;

			internal TxtRange(IHTMLElement element) { _element = element; }

			public void MoveToElementText(IHTMLElement element) { _element = element; }
			public string GetText() { return _element.GetInnerText(); }
		}

		internal class Elements : IHTMLElementCollection, IEnumerable
		{
			ArrayList _list = new ArrayList();

			internal Elements(System.Collections.Generic.IEnumerable<HtmlNode> nodes)
			{
				foreach (HtmlNode n in nodes)
					if (n.NodeType == HtmlNodeType.Element || n.NodeType == HtmlNodeType.Comment)
						_list.Add(n);
			}

			public int GetLength() { return _list.Count; }

			public object Item(object name, object index)
			{
				if (name is int)
					return (int)name < _list.Count ? Node.Wrap((HtmlNode)_list[(int)name]) : null;
				// When several elements share the id or name, only the first is given here,
				// whereas MSHTML gives a collection of them.
				foreach (HtmlNode n in _list)
					if (n.GetAttributeValue("id", null) == (string)name || n.GetAttributeValue("name", null) == (string)name)
						return Node.Wrap(n);
				return null;
			}

			public object Tags(object tag)
			{
				string name = ((string)tag).ToLowerInvariant();
				ArrayList found = new ArrayList();
				foreach (HtmlNode n in _list)
					if (n.Name == name || (name == "!" && n.NodeType == HtmlNodeType.Comment))
						found.Add(n);
				return new Elements((HtmlNode[])found.ToArray(typeof(HtmlNode)));
			}

			public IEnumerator GetEnumerator()
			{
				foreach (HtmlNode n in _list)
					yield return Node.Wrap(n);
			}
		}

		/// <summary>The inline style attribute as name/value pairs.</summary>
		internal class Style : IHTMLStyle
		{
			HtmlNode _node;

			internal Style(HtmlNode node) { _node = node; }

			public string GetCssText() { return _node.GetAttributeValue("style", string.Empty); }

			System.Collections.Specialized.ListDictionary Read()
			{
				System.Collections.Specialized.ListDictionary d = new System.Collections.Specialized.ListDictionary(StringComparer.OrdinalIgnoreCase);
				foreach (string part in HtmlEntity.DeEntitize(GetCssText()).Split(';'))
				{
					int i = part.IndexOf(':');
					if (i > 0)
						d[part.Substring(0, i).Trim()] = part.Substring(i + 1).Trim();
				}
				return d;
			}

			void Write(System.Collections.Specialized.ListDictionary d)
			{
				StringBuilder sb = new StringBuilder();
				foreach (DictionaryEntry e in d)
					sb.Append(e.Key).Append(": ").Append(e.Value).Append("; ");
				_node.SetAttributeValue("style", sb.ToString().Trim());
			}

			static string CssName(string name)
			{
				StringBuilder sb = new StringBuilder();
				foreach (char c in name)
					sb.Append(char.IsUpper(c) ? "-" + char.ToLowerInvariant(c) : c.ToString());
				return sb.ToString();
			}

			public object GetAttribute(string name, int flags) { return Read()[CssName(name)] as string ?? string.Empty; }

			public void SetAttribute(string name, object value, int flags)
			{
				System.Collections.Specialized.ListDictionary d = Read();
				d[CssName(name)] = Convert.ToString(value);
				Write(d);
			}

			public bool RemoveAttribute(string name, int flags)
			{
				System.Collections.Specialized.ListDictionary d = Read();
				bool found = d.Contains(CssName(name));
				d.Remove(CssName(name));
				Write(d);
				return found;
			}
		}

		internal class StyleSheet : IHTMLStyleSheet
		{
			HtmlNode _link;

			internal StyleSheet(HtmlNode link) { _link = link; }

			public string GetHref() { return _link.GetAttributeValue("href", string.Empty); }
			public void SetHref(string href) { _link.SetAttributeValue("href", href); }
			public string GetTitle() { return _link.GetAttributeValue("title", string.Empty); }
			public void SetTitle(string title) { _link.SetAttributeValue("title", title); }

			// The rules and imports of the linked file (see NativeMethods.StyleSheetRules.cs).
			public IHTMLStyleSheetsCollection GetImports() { return CssSheet.FromFile(GetHref(), 0).GetImports(); }
			public IHTMLStyleSheetRulesCollection GetRules() { return CssSheet.FromFile(GetHref(), 0).GetRules(); }
		}

		internal class StyleSheets : IHTMLStyleSheetsCollection
		{
			ArrayList _links = new ArrayList();

			internal StyleSheets(HtmlDocument html)
			{
				// Only link elements with rel stylesheet are counted. Style blocks, which MSHTML
				// also lists among a document's style sheets, are left out.
				foreach (HtmlNode n in html.DocumentNode.Descendants("link"))
					if (string.Compare(n.GetAttributeValue("rel", string.Empty), "stylesheet", true) == 0)
						_links.Add(n);
			}

			public int GetLength() { return _links.Count; }
			public object Item(ref object index) { return new StyleSheet((HtmlNode)_links[Convert.ToInt32(index)]); }
		}
	}
}
