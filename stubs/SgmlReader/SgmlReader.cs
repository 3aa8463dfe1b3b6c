// Stand-in for the Sgml library's SgmlReader and AttDef (no package of it is served): the HTML read from
// InputStream is parsed by HtmlAgilityPack, written out as XML and read back through an XmlReader.
using System;
using System.IO;
using System.Xml;
using HtmlAgilityPack;

namespace Sgml
{
	/// <summary>An attribute declaration of the DTD: its default value.</summary>
	public class AttDef
	{
		public string Default;
	}

	/// <summary>Reads an HTML document as well-formed XML.</summary>
	public class SgmlReader : XmlReader
	{
		private XmlReader _xml;
		private TextReader _input;

		/// <summary>
		/// DocType and UseXhtmlDtd are stored but never read in this stub: the HTML is always
		/// parsed by HtmlAgilityPack. The Sgml library, by contrast, loads its built-in HTML DTD
		/// when DocType is "HTML".
		/// </summary>
		public string DocType { get; set; }
		public bool UseXhtmlDtd { get; set; }
		public bool StripDocType { get; set; }
		public bool LeaveTextWithoutConvertingToCDATA { get; set; }
		public TextWriter ErrorLog { get; set; }

		public TextReader InputStream
		{
			get { return _input; }
			set { _input = value; _xml = null; }
		}

		private XmlReader Xml
		{
			get
			{
				if (_xml == null)
					_xml = Parse();
				return _xml;
			}
		}

		private XmlReader Parse()
		{
			HtmlDocument doc = new HtmlDocument();
			doc.OptionOutputAsXml = true;
			doc.OptionOutputOriginalCase = false;
			doc.OptionFixNestedTags = true;
			doc.Load(_input);
			if (ErrorLog != null)
			{
				foreach (HtmlParseError e in doc.ParseErrors)
				{
					if (e.Code == HtmlParseErrorCode.TagNotOpened)
						ErrorLog.WriteLine("No matching start tag for '{0}' (line {1})", e.SourceText, e.Line);
					else
						ErrorLog.WriteLine("{0} (line {1})", e.Reason, e.Line);
				}
			}
			StringWriter xml = new StringWriter();
			doc.Save(xml);
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Ignore;
			settings.ConformanceLevel = ConformanceLevel.Fragment;
			settings.IgnoreProcessingInstructions = true;
			XmlReader reader = XmlReader.Create(new StringReader(xml.ToString()), settings);
			return reader;
		}

		public override bool Read()
		{
			bool read = Xml.Read();
			while (read && (Xml.NodeType == XmlNodeType.XmlDeclaration || (StripDocType && Xml.NodeType == XmlNodeType.DocumentType)))
				read = Xml.Read();
			return read;
		}

		public override XmlNodeType NodeType { get { return Xml.NodeType; } }
		public override string LocalName { get { return Xml.LocalName; } }
		public override string NamespaceURI { get { return Xml.NamespaceURI; } }
		public override string Prefix { get { return Xml.Prefix; } }
		public override string Value { get { return Xml.Value; } }
		public override int Depth { get { return Xml.Depth; } }
		public override string BaseURI { get { return Xml.BaseURI; } }
		public override bool IsEmptyElement { get { return Xml.IsEmptyElement; } }
		public override int AttributeCount { get { return Xml.AttributeCount; } }
		public override bool EOF { get { return Xml.EOF; } }
		public override ReadState ReadState { get { return Xml.ReadState; } }
		public override XmlNameTable NameTable { get { return Xml.NameTable; } }
		public override string GetAttribute(string name) { return Xml.GetAttribute(name); }
		public override string GetAttribute(string name, string namespaceURI) { return Xml.GetAttribute(name, namespaceURI); }
		public override string GetAttribute(int i) { return Xml.GetAttribute(i); }
		public override bool MoveToAttribute(string name) { return Xml.MoveToAttribute(name); }
		public override bool MoveToAttribute(string name, string ns) { return Xml.MoveToAttribute(name, ns); }
		public override bool MoveToFirstAttribute() { return Xml.MoveToFirstAttribute(); }
		public override bool MoveToNextAttribute() { return Xml.MoveToNextAttribute(); }
		public override bool MoveToElement() { return Xml.MoveToElement(); }
		public override bool ReadAttributeValue() { return Xml.ReadAttributeValue(); }
		public override string LookupNamespace(string prefix) { return Xml.LookupNamespace(prefix); }
		public override void ResolveEntity() { Xml.ResolveEntity(); }
		public override void Close() { if (_xml != null) _xml.Close(); }
	}
}
