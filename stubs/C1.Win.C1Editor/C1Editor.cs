// Stand-in for the XHTML editor control of the editor library (namespace C1.Win.C1Editor): holds the
// topic as an XHTML XmlDocument, shows it in a design view (the body's text, editable), a source view
// (the XML text) and a preview, and keeps undo history, transactions and the selection on that document.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1Editor.Internal;
using C1.Win.C1Editor.Internal.HTML;
using C1.Win.C1Editor.UICustomization;
using HorizontalAlignment = C1.Win.C1Editor.UICustomization.HorizontalAlignment;

namespace C1.Win.C1Editor
{
	public enum EditorMode { Design, Source, Preview, Normal = Design }
	public enum XhtmlType { Strict, Transitional, Html, Strictly, WordExported, D2H }
	public enum C1StyleType { Inline, Block, BlockContainer }
	public enum CharCasing { Normal, Upper, Lower, Title, Invert, FirstUpper, UpperLower }
	public enum TableAction { InsertRowBefore, InsertRowAfter, InsertColumnBefore, InsertColumnAfter, DeleteRow, DeleteColumn, DeleteTable, Merge, MergeCell, Split, SplitCell }
	public enum XHTMLTagIndexes { Anchor, InnerAnchor, NamedAnchor, Bookmark, Link, Image, FlashMovie, Object, Table, TableRow, TableCell, TableColgroup, Row, Column, Cell }

	public class DocumentChangedEventArgs : EventArgs
	{
		public DocumentChangedEventArgs(bool headIsChanged) { HeadIsChanged = headIsChanged; }
		public bool HeadIsChanged { get; private set; }
	}
	public delegate void DocumentChangedEventHandler(object sender, DocumentChangedEventArgs e);
	public class BeforeModeChangeEventArgs : CancelEventArgs
	{
		public BeforeModeChangeEventArgs(EditorMode newMode, string htmlString) { NewMode = newMode; HtmlString = htmlString; }
		public EditorMode NewMode { get; private set; }
		/// <summary>The XHTML the new view shows; a handler may change it (used by the preview).</summary>
		public string HtmlString { get; set; }
	}
	public delegate void BeforeModeChangeEventHandler(object sender, BeforeModeChangeEventArgs e);
	/// <summary>Asked when a file is not valid XHTML: true loads it anyway, repaired.</summary>
	public delegate bool CustomValidateErrorDialog();

	/// <summary>Dialogs the editor opens for its items; each is shown modally when set.</summary>
	public class CustomDialogs
	{
		public Form BookmarkDialog { get; set; }
		public Form HyperlinkDialog { get; set; }
		public Form ImageDialog { get; set; }
		public Form FlashMovieDialog { get; set; }
		public Form TableCellDialog { get; set; }
		public Form TableColumnDialog { get; set; }
		public Form TableDialog { get; set; }
		public Form TableRowDialog { get; set; }
	}

	/// <summary>Marks shown for elements in the design view: a folder of images and the element list.</summary>
	public class Glyphs
	{
		/// <summary>
		/// Nothing in this stub reads Active, Path or Info, so no element marks ever appear in the
		/// design view, unlike the library, which draws glyphs from this folder when Active is set.
		/// </summary>
		public bool Active { get; set; }
		public string Path { get; set; }
		public string Info { get; set; }
	}

	public class XMLValidator
	{
		private readonly C1Editor _editor;
		internal XMLValidator(C1Editor editor) { _editor = editor; }
		/// <summary>Removes inline style attributes the XHTML type doesn't allow below a node.</summary>
		public void CheckNode(XmlNode node)
		{
			if (node == null || (_editor.XhtmlType != XhtmlType.Strict && _editor.XhtmlType != XhtmlType.Strictly)) return;
			foreach (XmlNode n in node.SelectNodes("descendant-or-self::*[@style]"))
				((XmlElement)n).RemoveAttribute("style");
		}
	}

	/// <summary>Undo history: snapshots of the document taken at each committed change.</summary>
	public class History
	{
		private readonly C1Editor _editor;
		internal readonly List<string> Undos = new List<string>();
		internal readonly List<string> Redos = new List<string>();
		internal History(C1Editor editor) { _editor = editor; }
		public bool CanUndo { get { return Undos.Count > 0; } }
		public bool CanRedo { get { return Redos.Count > 0; } }
		public void Undo() { Step(Undos, Redos); }
		public void Redo() { Step(Redos, Undos); }
		private void Step(List<string> from, List<string> to)
		{
			if (from.Count == 0) return;
			to.Add(_editor.Document.OuterXml);
			string xml = from[from.Count - 1];
			from.RemoveAt(from.Count - 1);
			_editor.Document.LoadXml(xml);
			_editor.DocumentReplaced();
		}
	}

	/// <summary>A view whose document is the editor's source text or the preview.</summary>
	public class EditorView
	{
		internal EditorView(TextDocument document) { Document = document; }
		public IHTMLDocument2 Document { get; private set; }
	}

	[ToolboxItem(true)]
	public class C1Editor : UserControl, ISupportInitialize
	{
		private XmlDocument _document = NewDocument();
		private readonly C1WebBrowserBase _design;
		private readonly TextBox _source = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Visible = false };
		private readonly TextBox _preview = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Visible = false };
		private XmlDocument _sourceDocument = NewDocument(), _previewDocument = NewDocument();
		private EditorMode _mode = EditorMode.Design;
		private string _transaction;
		private int _transactionDepth;
		private string _fileName;
		/// <summary>The document as of the last recorded change: the undo step of the next edit.</summary>
		private string _stable;
		private bool _syncing;

		public event DocumentChangedEventHandler DocumentChangedInt;
		public event EventHandler SelectionChanged;
		public event BeforeModeChangeEventHandler BeforeModeChange;
		public event EventHandler ModeChanged;
		public event CancelEventHandler BeforeSave;
		public event EventHandler AfterSave;
		public event EventHandler TransactionCommitted;
		public event CancelEventHandler FindDialogShowing;
		public event CancelEventHandler ReplaceDialogShowing;
		public event CancelEventHandler FindNextExecuting;

		public C1Editor()
		{
			_design = new C1WebBrowserBase(() => _document) { Dock = DockStyle.Fill };
			_design.OnSelectionChanged += (s, e) => { if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty); };
			_design.OnNotifyChange += (s, e) => { if (_transactionDepth == 0) Record(_stable); RaiseOnChanged(new DocumentChangedEventArgs(false)); };
			_design.KeyDown += DesignKeyDown;
			_design.AllowDrop = true;
			_design.DragOver += (s, e) => e.Effect = CanAcceptDrop(e.Data) ? DragDropEffects.Copy : DragDropEffects.None;
			_design.DragDrop += DesignDragDrop;
			// The views stand for the editor: its focus and context menu are theirs.
			_design.LostFocus += (s, e) => OnLostFocus(e);
			_source.LostFocus += (s, e) => OnLostFocus(e);
			TextDocument source = new TextDocument(() => _sourceDocument);
			Source = new EditorView(source);
			// The source view's document and its text box follow each other.
			source.Changed += (a, b) => { _source.Text = source.Text; };
			source.SelectionMoved += () => { _source.SelectionStart = Math.Min(source.SelStart, _source.TextLength); _source.SelectionLength = Math.Max(0, Math.Min(source.SelEnd, _source.TextLength) - _source.SelectionStart); };
			_source.TextChanged += (a, b) =>
			{
				_sourceDocument = NewDocument();
				SetBodyText(_sourceDocument, _source.Text);
				if (!_syncing) RaiseOnChanged(new DocumentChangedEventArgs(false));
			};
			Preview = new EditorView(new TextDocument(() => _previewDocument));
			Controls.Add(_design);
			Controls.Add(_source);
			Controls.Add(_preview);
			History = new History(this);
			XMLValidator = new XMLValidator(this);
			CustomDialogs = new CustomDialogs();
			Glyphs = new Glyphs();
			XhtmlType = XhtmlType.Transitional;
		}

		private static XmlDocument NewDocument()
		{
			XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
			doc.LoadXml("<html xmlns=\"http://www.w3.org/1999/xhtml\"><head><title></title></head><body></body></html>");
			return doc;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			(_mode == EditorMode.Design ? (Control)_design : _mode == EditorMode.Source ? _source : _preview).Focus();
		}

		protected override void OnContextMenuStripChanged(EventArgs e)
		{
			base.OnContextMenuStripChanged(e);
			_design.ContextMenuStrip = _source.ContextMenuStrip = _preview.ContextMenuStrip = ContextMenuStrip;
		}

		public void BeginInit() { }
		public void EndInit() { }

		#region properties
		[Browsable(false)]
		public XmlDocument Document { get { return _document; } }
		[Browsable(false)]
		public C1WebBrowserBase Design { get { return _design; } }
		[Browsable(false)]
		public EditorView Source { get; private set; }
		[Browsable(false)]
		public EditorView Preview { get; private set; }
		[Browsable(false)]
		public History History { get; private set; }
		[Browsable(false)]
		public XMLValidator XMLValidator { get; private set; }
		[Browsable(false)]
		public CustomDialogs CustomDialogs { get; private set; }
		[Browsable(false)]
		public Glyphs Glyphs { get; private set; }
		public string ApplicationName { get; set; }
		public bool WordWrap { get { return _design.WordWrap; } set { _design.WordWrap = value; _source.WordWrap = value; _preview.WordWrap = value; } }
		public bool AcceptsTab { get { return _design.AcceptsTab; } set { _design.AcceptsTab = value; _source.AcceptsTab = value; } }
		public bool ConvertToUTF8 { get; set; }
		public bool AutoDetectXhtmlType { get; set; }
		public XhtmlType XhtmlType { get; set; }
		/// <summary>Custom elements the documents may hold, as "&lt;custom-elements&gt;&lt;element name='x'/&gt;...".</summary>
		public string XmlExtensions { get; set; }
		public string ProjectPath { get; set; }
		public string MediaPath { get; set; }
		public string DesignCSS { get; private set; }
		internal string PreviewCSS { get; private set; }
		public bool SetFocusAfterLoading { get; set; }

		public EditorMode Mode
		{
			get { return _mode; }
			set
			{
				if (value == _mode) return;
				if (_mode == EditorMode.Source && !ApplySource()) return;
				BeforeModeChangeEventArgs e = new BeforeModeChangeEventArgs(value, _document.OuterXml);
				if (BeforeModeChange != null) BeforeModeChange(this, e);
				if (e.Cancel) return;
				_mode = value;
				if (value == EditorMode.Source)
				{
					ShowSource();
				}
				else if (value == EditorMode.Preview)
				{
					_previewDocument = new XmlDocument();
					try { _previewDocument.LoadXml(e.HtmlString); } catch (XmlException) { _previewDocument = _document; }
					_preview.Text = ((TextDocument)Preview.Document).Text;
				}
				else
					_design.RefreshText();
				_design.Visible = value == EditorMode.Design;
				_source.Visible = value == EditorMode.Source;
				_preview.Visible = value == EditorMode.Preview;
				if (ModeChanged != null) ModeChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>Shows the document's XML in the source view (not an edit of it).</summary>
		private void ShowSource()
		{
			_syncing = true;
			try { _source.Text = Indented(_document); }
			finally { _syncing = false; }
		}

		private static void SetBodyText(XmlDocument doc, string text)
		{
			XmlNode body = doc.GetElementsByTagName("body")[0];
			body.AppendChild(doc.CreateTextNode(text));
		}

		private static string Indented(XmlDocument doc)
		{
			StringBuilder sb = new StringBuilder();
			using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
				doc.Save(w);
			return sb.ToString();
		}
		#endregion

		#region load and save
		/// <summary>Reads an (X)HTML file into an XHTML XmlDocument, null when it can't be read as XML.</summary>
		public static XmlDocument LoadHtmlFileToXmlDocument(string fileName, string xmlExtensions)
		{
			return LoadHtmlFileToXmlDocument(fileName, xmlExtensions, false);
		}

		public static XmlDocument LoadHtmlFileToXmlDocument(string fileName, string xmlExtensions, bool removeLocalFormatting)
		{
			XmlDocument doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
			try
			{
				using (XmlReader r = XmlReader.Create(fileName, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
					doc.Load(r);
			}
			catch (XmlException)
			{
				// HTML that isn't XML: parsed as HTML (a title is text, entities outside scripts are characters), its html
				// element read back as XML
				HtmlAgilityPack.HtmlNode.ElementsFlags.Remove("title");
				HtmlAgilityPack.HtmlDocument html = new HtmlAgilityPack.HtmlDocument { OptionOutputAsXml = true, OptionFixNestedTags = true };
				html.Load(fileName);
				foreach (HtmlAgilityPack.HtmlNode text in html.DocumentNode.Descendants("#text"))
					if (text.ParentNode.Name != "script" && text.ParentNode.Name != "style")
						((HtmlAgilityPack.HtmlTextNode)text).Text = HtmlAgilityPack.HtmlEntity.DeEntitize(text.InnerHtml);
				doc.LoadXml((html.DocumentNode.SelectSingleNode("//html") ?? html.DocumentNode).OuterHtml);
			}
			CheckAndFixXmlDocument(doc, xmlExtensions, removeLocalFormatting);
			return doc;
		}

		/// <summary>Puts the document in the XHTML namespace with head and body, and drops inline styles if asked.</summary>
		public static void CheckAndFixXmlDocument(XmlDocument doc, string xmlExtensions, bool removeLocalFormatting)
		{
			const string ns = "http://www.w3.org/1999/xhtml";
			if (doc.DocumentElement == null) doc.LoadXml("<html xmlns=\"" + ns + "\"><head><title></title></head><body></body></html>");
			if (doc.DocumentElement.NamespaceURI != ns)
			{
				string xml = doc.DocumentElement.OuterXml;
				XmlDocument fixedDoc = new XmlDocument { PreserveWhitespace = true };
				fixedDoc.LoadXml(xml.Insert(xml.IndexOf(doc.DocumentElement.Name, StringComparison.Ordinal) + doc.DocumentElement.Name.Length, " xmlns=\"" + ns + "\""));
				doc.RemoveAll();
				doc.AppendChild(doc.ImportNode(fixedDoc.DocumentElement, true));
			}
			XmlElement html = doc.DocumentElement;
			if (html["head", ns] == null) html.PrependChild(doc.CreateElement("head", ns));
			if (html["body", ns] == null) html.AppendChild(doc.CreateElement("body", ns));
			if (removeLocalFormatting)
				foreach (XmlNode n in doc.SelectNodes("//*[@style]")) ((XmlElement)n).RemoveAttribute("style");
		}

		/// <summary>Loads a topic file; a file that isn't valid XHTML loads only when <paramref name="fix"/> or the dialog says so.</summary>
		public bool LoadXml(string fileName, bool fix, CustomValidateErrorDialog dialog)
		{
			XmlDocument doc = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
			try
			{
				using (XmlReader r = XmlReader.Create(fileName, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
					doc.Load(r);
			}
			catch (XmlException)
			{
				return false;
			}
			bool valid = doc.DocumentElement != null && doc.DocumentElement.LocalName == "html" && doc.GetElementsByTagName("body").Count > 0;
			if (!valid && !fix && (dialog == null || !dialog())) return false;
			CheckAndFixXmlDocument(doc, XmlExtensions, false);
			if (AutoDetectXhtmlType) XhtmlType = Common.DetectXhtmlType(doc.OuterXml, XhtmlType);
			_fileName = fileName;
			_document = doc;
			ClearHistory();
			DocumentReplaced(true);
			if (SetFocusAfterLoading) Focus();
			return true;
		}

		internal void DocumentReplaced() { DocumentReplaced(false); }

		private void DocumentReplaced(bool loaded)
		{
			_stable = _document.OuterXml;
			if (_mode == EditorMode.Source) ShowSource();
			_design.Reload(loaded);
			if (!loaded) RaiseOnChanged(new DocumentChangedEventArgs(true));
		}

		public bool SaveAs(string fileName)
		{
			if (_mode == EditorMode.Source && !ApplySource()) return false;
			CancelEventArgs e = new CancelEventArgs();
			if (BeforeSave != null) BeforeSave(this, e);
			if (e.Cancel) return false;
			// The file keeps the encoding its declaration names, unless ConvertToUTF8 asks for UTF-8.
			XmlDeclaration decl = _document.FirstChild as XmlDeclaration;
			Encoding encoding = new UTF8Encoding(false);
			if (decl != null && ConvertToUTF8) decl.Encoding = "utf-8";
			else if (decl != null && !string.IsNullOrEmpty(decl.Encoding))
				try { encoding = Encoding.GetEncoding(decl.Encoding); if (encoding is UTF8Encoding) encoding = new UTF8Encoding(false); } catch (ArgumentException) { }
			try
			{
				using (XmlWriter w = XmlWriter.Create(fileName, new XmlWriterSettings { Encoding = encoding, OmitXmlDeclaration = decl == null }))
					_document.Save(w);
			}
			catch (IOException) { return false; }
			catch (UnauthorizedAccessException) { return false; }
			_fileName = fileName;
			if (AfterSave != null) AfterSave(this, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// LoadDesignCSS only keeps the path, and LoadPreviewCSS likewise; no stylesheet is applied
		/// to any view here, unlike the library, whose design view and preview render with the
		/// loaded CSS.
		/// </summary>
		public void LoadDesignCSS(string path) { DesignCSS = path; }
		public void LoadPreviewCSS(string path) { PreviewCSS = path; }
		public void RefreshAllDesignCSS() { _design.RefreshText(); }

		/// <summary>True when the source view's text is well-formed XML.</summary>
		public bool ValidateSource()
		{
			if (_mode != EditorMode.Source) return true;
			try { new XmlDocument().LoadXml(_source.Text); return true; }
			catch (XmlException) { return false; }
		}

		/// <summary>Repairs the source text: unclosed empty elements and bare ampersands.</summary>
		public void FixSource()
		{
			string s = System.Text.RegularExpressions.Regex.Replace(_source.Text, "&(?![a-zA-Z]+;|#[0-9]+;|#x[0-9a-fA-F]+;)", "&amp;");
			s = System.Text.RegularExpressions.Regex.Replace(s, "<(br|hr|img|input|meta|link|col|param|area|base)(\\b[^>]*?)(?<!/)>", "<$1$2/>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			_source.Text = s;
		}

		private bool ApplySource()
		{
			XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
			try { doc.LoadXml(_source.Text); }
			catch (XmlException) { return false; }
			if (doc.OuterXml == _document.OuterXml) return true;
			BeginTransaction("Source");
			_document = doc;
			CommitTransaction();
			DocumentReplaced();
			return true;
		}
		#endregion

		#region transactions and changes
		public void BeginTransaction(string name)
		{
			if (_transactionDepth++ == 0) _transaction = _document.OuterXml;
		}

		public void CommitTransaction()
		{
			if (_transactionDepth == 0 || --_transactionDepth > 0) return;
			if (_transaction != _document.OuterXml)
			{
				Record(_transaction);
				_design.Reload(false);
				RaiseOnChanged(new DocumentChangedEventArgs(false));
			}
			_transaction = null;
			if (TransactionCommitted != null) TransactionCommitted(this, EventArgs.Empty);
		}

		public void RollbackTransaction()
		{
			if (_transactionDepth == 0) return;
			_transactionDepth = 0;
			if (_transaction != _document.OuterXml)
			{
				_document.LoadXml(_transaction);
				_design.Reload(false);
			}
			_transaction = null;
		}

		private void Record(string before)
		{
			if (before == null || before == _document.OuterXml) return;
			History.Undos.Add(before);
			History.Redos.Clear();
			_stable = _document.OuterXml;
		}

		public void ClearHistory() { History.Undos.Clear(); History.Redos.Clear(); }

		public void RaiseOnChanged(DocumentChangedEventArgs e)
		{
			if (DocumentChangedInt != null) DocumentChangedInt(this, e);
		}
		#endregion

		#region element kinds
		// the custom elements the customization lists under those kinds (inline, container, block)
		private List<string> CustomElements(string kinds)
		{
			List<string> list = new List<string>();
			if (string.IsNullOrEmpty(XmlExtensions)) return list;
			try
			{
				XmlDocument x = new XmlDocument();
				x.LoadXml(XmlExtensions);
				foreach (XmlElement e in x.SelectNodes(kinds)) list.Add(e.GetAttribute("name").ToLowerInvariant());
			}
			catch (XmlException) { }
			return list;
		}

		public bool IsInlineElement(string name) { name = name.ToLowerInvariant(); return Common.StandardInlineXHTMLElements.Contains(name) || CustomElements("//inline/element[@name]").Contains(name); }
		public bool IsBlockElement(string name) { name = name.ToLowerInvariant(); return Common.StandardBlockXHTMLElements.Contains(name) || CustomElements("//container/element[@name]|//block/element[@name]").Contains(name); }
		public bool IsParagraphElement(string name) { return Common.ParagraphXHTMLElements.Contains(name.ToLowerInvariant()); }
		public bool IsBlockContainerElement(string name)
		{
			name = name.ToLowerInvariant();
			return name == "body" || name == "blockquote" || name == "div" || name == "form" || name == "fieldset" || name == "li" || name == "dd" || name == "td" || name == "th";
		}
		public bool ElementCanContainText(string name)
		{
			name = name.ToLowerInvariant();
			return !Common.StandardEmptyXHTMLElements.Contains(name) && name != "table" && name != "tr" && name != "ul" && name != "ol" && name != "dl" && name != "tbody" && name != "thead" && name != "tfoot" && name != "colgroup";
		}
		public bool ElementCanContainTag(string parent, string child)
		{
			if (!ElementCanContainText(parent) && parent != "table" && parent != "tr" && parent != "ul" && parent != "ol" && parent != "dl") return false;
			if (IsInlineElement(parent) && !IsInlineElement(child)) return false;
			if (IsParagraphElement(parent) && !IsInlineElement(child)) return false;
			return true;
		}
		#endregion

		#region selection
		internal TextDocument Html { get { return _design.Html; } }

		/// <summary>The selection of the design view.</summary>
		[Browsable(false)]
		public Selection Selection { get { return new Selection(this, Html.SelStart, Html.SelEnd); } }
		public C1TextRange GetSelectionRanges() { return Selection; }
		public C1TextRange CreateRange() { return new C1TextRange(this, Html.SelStart, Html.SelStart); }
		public void ScrollIntoView() { _design.ScrollToCaret(); }
		#endregion

		#region clipboard
		public bool CanCut { get { return _mode != EditorMode.Preview && Html.SelEnd > Html.SelStart; } }
		public bool CanCopy { get { return Html.SelEnd > Html.SelStart || _mode != EditorMode.Design; } }
		public bool CanPaste { get { return _mode != EditorMode.Preview && Clipboard.ContainsText(); } }
		public bool CanPasteAsText { get { return CanPaste; } }
		public bool CanAcceptDrop(IDataObject data) { return _mode != EditorMode.Preview && data != null && data.GetDataPresent(DataFormats.Text); }

		public void Copy()
		{
			if (_mode == EditorMode.Source) { _source.Copy(); return; }
			string text = Selection.Text;
			if (!string.IsNullOrEmpty(text)) Clipboard.SetText(text);
		}
		public void Cut()
		{
			if (_mode == EditorMode.Source) { _source.Cut(); return; }
			Copy();
			Selection.Text = string.Empty;
		}
		public void Paste() { if (_mode != EditorMode.Design || !PasteMarkup(Clipboard.GetDataObject())) PasteAsText(); }

		/// <summary>
		/// Puts the fragment of the data's "C1 D2HML" or HTML format (UTF-8 bytes, a character each, between the
		/// fragment markers) at the selection as markup, read as HTML, the design view's "c1:" elements as the
		/// document's own; false when the data holds neither.
		/// </summary>
		private bool PasteMarkup(IDataObject data)
		{
			string html = data == null ? null : (data.GetData("C1 D2HML") ?? data.GetData(DataFormats.Html)) as string;
			int s = html == null ? -1 : html.IndexOf("<!--StartFragment-->") + 20, e = html == null ? -1 : html.IndexOf("<!--EndFragment-->");
			if (s < 20 || e < s) return false;
			HtmlAgilityPack.HtmlDocument fragment = new HtmlAgilityPack.HtmlDocument { OptionOutputAsXml = true };
			fragment.LoadHtml(Encoding.UTF8.GetString(Encoding.Default.GetBytes(html.Substring(s, e - s))).Replace("<c1:", "<").Replace("</c1:", "</"));
			string xml = string.Empty;
			foreach (HtmlAgilityPack.HtmlNode n in fragment.DocumentNode.ChildNodes) xml += n.OuterHtml;
			BeginTransaction("Paste");
			Selection range = Selection;
			range.XmlText = xml;
			range.Select();
			Html.Select(Html.SelEnd, Html.SelEnd);
			CommitTransaction();
			return true;
		}

		/// <summary>A drop puts the caret where it falls, then pastes the data as markup, else its text.</summary>
		private void DesignDragDrop(object sender, DragEventArgs e)
		{
			if (!CanAcceptDrop(e.Data)) return;
			int at = _design.GetCharIndexFromPosition(_design.PointToClient(new Point(e.X, e.Y)));
			Html.Select(at, at);
			if (!PasteMarkup(e.Data)) Selection.Text = (string)e.Data.GetData(DataFormats.Text);
		}
		public void PasteAsText()
		{
			if (_mode == EditorMode.Source) { _source.Paste(); return; }
			if (Clipboard.ContainsText()) Selection.Text = Clipboard.GetText();
		}

		private void DesignKeyDown(object sender, KeyEventArgs e)
		{
			CancelEventArgs c = new CancelEventArgs();
			if (e.Control && e.KeyCode == Keys.F && FindDialogShowing != null) FindDialogShowing(this, c);
			else if (e.Control && e.KeyCode == Keys.H && ReplaceDialogShowing != null) ReplaceDialogShowing(this, c);
			else if (e.KeyCode == Keys.F3 && FindNextExecuting != null) FindNextExecuting(this, c);
			else if (e.Control && e.KeyCode == Keys.Z) { History.Undo(); c.Cancel = true; }
			else if (e.Control && e.KeyCode == Keys.Y) { History.Redo(); c.Cancel = true; }
			e.Handled = c.Cancel;
		}
		#endregion

		#region items and tables
		private Form DialogFor(XHTMLTagIndexes index)
		{
			switch (index)
			{
				case XHTMLTagIndexes.Anchor: case XHTMLTagIndexes.InnerAnchor: case XHTMLTagIndexes.Link: return CustomDialogs.HyperlinkDialog;
				case XHTMLTagIndexes.NamedAnchor: case XHTMLTagIndexes.Bookmark: return CustomDialogs.BookmarkDialog;
				case XHTMLTagIndexes.Image: return CustomDialogs.ImageDialog;
				case XHTMLTagIndexes.FlashMovie: case XHTMLTagIndexes.Object: return CustomDialogs.FlashMovieDialog;
				case XHTMLTagIndexes.Table: return CustomDialogs.TableDialog;
				case XHTMLTagIndexes.TableRow: case XHTMLTagIndexes.Row: return CustomDialogs.TableRowDialog;
				case XHTMLTagIndexes.TableColgroup: case XHTMLTagIndexes.Column: return CustomDialogs.TableColumnDialog;
				default: return CustomDialogs.TableCellDialog;
			}
		}

		private bool ShowDialogFor(XHTMLTagIndexes index)
		{
			Form f = DialogFor(index);
			return f != null && f.ShowDialog(this) == DialogResult.OK;
		}

		/// <summary>
		/// ProcessItem and EditItem show only the matching CustomDialogs form, and do nothing when
		/// that form is null; the library opens its built-in dialog in that case.
		/// </summary>
		public void ProcessItem(XHTMLTagIndexes index) { ShowDialogFor(index); }
		public void EditItem(XHTMLTagIndexes index) { ShowDialogFor(index); }
		public void EditItem(XHTMLTagIndexes index, XmlNode node) { Selection s = Selection; s.MoveTo(node); s.Select(); ShowDialogFor(index); }

		/// <summary>Inserts a new item; a table is two rows of two cells after the selection's paragraph.</summary>
		public void NewItem(XHTMLTagIndexes index)
		{
			if (index != XHTMLTagIndexes.Table) { ShowDialogFor(index); return; }
			BeginTransaction("Insert table");
			Selection.XmlText = "<table><tr><td>" + Common.NBSP + "</td><td>" + Common.NBSP + "</td></tr><tr><td>" + Common.NBSP + "</td><td>" + Common.NBSP + "</td></tr></table>";
			CommitTransaction();
		}

		private XmlElement SelectedCell()
		{
			return XmlNodeHelper.GetParentWithName(Selection.Node, new List<string> { "td", "th" }) as XmlElement;
		}

		public void ProcessTable(HorizontalAlignment horizontal, VerticalAlignment vertical)
		{
			XmlElement cell = SelectedCell();
			if (cell == null) return;
			BeginTransaction("Align cell");
			cell.SetAttribute("align", horizontal.ToString().ToLowerInvariant());
			cell.SetAttribute("valign", vertical == VerticalAlignment.Center ? "middle" : vertical.ToString().ToLowerInvariant());
			CommitTransaction();
		}

		public void ProcessTable(TableAction action)
		{
			XmlElement cell = SelectedCell();
			if (cell == null) return;
			XmlElement row = (XmlElement)cell.ParentNode;
			XmlElement table = (XmlElement)XmlNodeHelper.GetParentWithName(row, new List<string> { "table" });
			int col = 0;
			for (XmlNode n = cell.PreviousSibling; n != null; n = n.PreviousSibling) if (n is XmlElement) col++;
			BeginTransaction(action.ToString());
			switch (action)
			{
				case TableAction.InsertRowBefore:
				case TableAction.InsertRowAfter:
					XmlElement newRow = (XmlElement)row.CloneNode(true);
					foreach (XmlElement c in newRow.SelectNodes("*")) c.InnerText = Common.NBSP;
					if (action == TableAction.InsertRowBefore) row.ParentNode.InsertBefore(newRow, row);
					else row.ParentNode.InsertAfter(newRow, row);
					break;
				case TableAction.InsertColumnBefore:
				case TableAction.InsertColumnAfter:
					foreach (XmlElement r in table.SelectNodes(".//*[local-name()='tr']"))
					{
						XmlElement at = CellAt(r, col);
						if (at == null) continue;
						XmlElement c = XmlNodeHelper.CreateElement(at, at.LocalName);
						c.InnerText = Common.NBSP;
						if (action == TableAction.InsertColumnBefore) r.InsertBefore(c, at); else r.InsertAfter(c, at);
					}
					break;
				case TableAction.DeleteRow:
					row.ParentNode.RemoveChild(row);
					break;
				case TableAction.DeleteColumn:
					foreach (XmlElement r in table.SelectNodes(".//*[local-name()='tr']"))
					{
						XmlElement at = CellAt(r, col);
						if (at != null) r.RemoveChild(at);
					}
					break;
				case TableAction.DeleteTable:
					table.ParentNode.RemoveChild(table);
					break;
				case TableAction.Merge:
				case TableAction.MergeCell:
					XmlElement next = cell.NextSibling as XmlElement;
					if (next != null)
					{
						while (next.FirstChild != null) cell.AppendChild(next.FirstChild);
						cell.SetAttribute("colspan", (Span(cell) + Span(next)).ToString());
						row.RemoveChild(next);
					}
					break;
				default:
					if (Span(cell) > 1)
					{
						cell.SetAttribute("colspan", (Span(cell) - 1).ToString());
						if (Span(cell) == 1) cell.RemoveAttribute("colspan");
						XmlElement c = XmlNodeHelper.CreateElement(cell, cell.LocalName);
						c.InnerText = Common.NBSP;
						row.InsertAfter(c, cell);
					}
					break;
			}
			CommitTransaction();
		}

		private static int Span(XmlElement cell)
		{
			int n;
			return int.TryParse(cell.GetAttribute("colspan"), out n) && n > 0 ? n : 1;
		}

		private static XmlElement CellAt(XmlElement row, int col)
		{
			int i = 0;
			foreach (XmlNode n in row.ChildNodes)
				if (n is XmlElement && i++ == col) return (XmlElement)n;
			return null;
		}
		#endregion

		#region printing
		private PrintDocument CreatePrintDocument()
		{
			PrintDocument pd = new PrintDocument { DocumentName = Path.GetFileName(_fileName ?? "document") };
			string[] lines = Html.Text.Replace("\r\n", "\n").Split('\n');
			int line = 0;
			pd.BeginPrint += (s, e) => line = 0;
			pd.PrintPage += (s, e) =>
			{
				float y = e.MarginBounds.Top;
				using (Font font = new Font(FontFamily.GenericSansSerif, 10))
				{
					while (line < lines.Length && y + font.Height < e.MarginBounds.Bottom)
					{
						e.Graphics.DrawString(lines[line++], font, Brushes.Black, e.MarginBounds.Left, y);
						y += font.Height;
					}
				}
				e.HasMorePages = line < lines.Length;
			};
			return pd;
		}

		/// <summary>
		/// Printing here draws the design view's plain text line by line in a 10-point sans-serif
		/// font, with no markup, styles or images, unlike the library, which prints the rendered
		/// document.
		/// </summary>
		public void Print() { Print(true); }
		public void Print(bool showDialog)
		{
			PrintDocument pd = CreatePrintDocument();
			if (showDialog)
				using (PrintDialog dlg = new PrintDialog { Document = pd })
					if (dlg.ShowDialog(this) != DialogResult.OK) return;
			pd.Print();
		}
		public void PrintPreview()
		{
			using (PrintPreviewDialog dlg = new PrintPreviewDialog { Document = CreatePrintDocument() })
				dlg.ShowDialog(this);
		}
		#endregion
	}
}

namespace C1.Win.C1Editor.UICustomization
{
	public enum HorizontalAlignment { Left, Center, Right }
	public enum VerticalAlignment { Top, Center, Bottom }
}
