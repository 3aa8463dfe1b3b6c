using System;
using System.IO;
using System.Text;
using System.Xml;
using C1.D2HGlobals;

namespace DocToHelpUI
{
	/// <summary>
	/// The writer of converted XHTML files: it can leave out the XML declaration, give the file the
	/// XHTML doctype (strict or transitional) and keep the namespace declaration on the html element
	/// alone.
	/// </summary>
	public class XmlTextWriterExt : XmlTextWriter
	{
		private const string StrictPublicId = "-//W3C//DTD XHTML 1.0 Strict//EN";
		private const string StrictSystemId = "http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd";
		private bool _docTypeWritten;
		private bool _rootWritten;
		private string _htmlNamespace;
		private int _skipAttribute;
		/// <summary>True while the html element's start tag is the open one (its attributes are being written).</summary>
		private bool _openIsHtml;

		public XmlTextWriterExt(string fileName, Encoding encoding)
			: base(fileName, encoding)
		{
		}

		/// <summary>True writes the XHTML doctype in place of the document's own (or before the root when it has none).</summary>
		public bool SetXHTMLDocType { get; set; }

		/// <summary>With SetXHTMLDocType: the strict doctype, else the transitional one.</summary>
		public bool IsStrictXHTMLDocType { get; set; }

		public bool OmitXmlDeclaration { get; set; }

		/// <summary>True writes no namespace declarations below the html element.</summary>
		public bool XmlnsForHtmlOnly { get; set; }

		public override void WriteStartDocument()
		{
			if (!OmitXmlDeclaration)
				base.WriteStartDocument();
		}

		public override void WriteStartDocument(bool standalone)
		{
			if (!OmitXmlDeclaration)
				base.WriteStartDocument(standalone);
		}

		public override void WriteProcessingInstruction(string name, string text)
		{
			if (!(OmitXmlDeclaration && name == "xml"))
				base.WriteProcessingInstruction(name, text);
		}

		public override void WriteDocType(string name, string pubid, string sysid, string subset)
		{
			if (_docTypeWritten)
				return;
			_docTypeWritten = true;
			if (SetXHTMLDocType)
				WriteXHTMLDocType();
			else
				base.WriteDocType(name, pubid, sysid, subset);
		}

		public override void WriteStartElement(string prefix, string localName, string ns)
		{
			if (!_rootWritten)
			{
				_rootWritten = true;
				if (SetXHTMLDocType && !_docTypeWritten)
				{
					_docTypeWritten = true;
					WriteXHTMLDocType();
				}
			}
			_openIsHtml = localName == "html";
			if (_openIsHtml)
				_htmlNamespace = ns;
			else if (XmlnsForHtmlOnly && string.IsNullOrEmpty(prefix) && _htmlNamespace != null)
				ns = _htmlNamespace;
			base.WriteStartElement(prefix, localName, ns);
		}

		public override void WriteStartAttribute(string prefix, string localName, string ns)
		{
			bool xmlns = prefix == "xmlns" || (string.IsNullOrEmpty(prefix) && localName == "xmlns");
			if (_skipAttribute == 0 && XmlnsForHtmlOnly && xmlns && _htmlNamespace != null && WriteState == WriteState.Element && !_openIsHtml)
			{
				_skipAttribute = 1;
				return;
			}
			base.WriteStartAttribute(prefix, localName, ns);
		}

		public override void WriteString(string text)
		{
			if (_skipAttribute == 0)
				base.WriteString(text);
		}

		public override void WriteEndAttribute()
		{
			if (_skipAttribute != 0)
				_skipAttribute = 0;
			else
				base.WriteEndAttribute();
		}

		private void WriteXHTMLDocType()
		{
			if (IsStrictXHTMLDocType)
				base.WriteDocType("html", StrictPublicId, StrictSystemId, null);
			else
				base.WriteDocType("html", GlobalConst.XHTMLTransitionalPublicId, GlobalConst.XHTMLTransitionalSystemId, null);
		}
	}
}
