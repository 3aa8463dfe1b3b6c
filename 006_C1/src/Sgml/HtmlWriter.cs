/*
 * An XmlTextWriter that lowercases element and attribute names as it writes them. It also
 * remembers the last started element, so CDATA inside a script can be wrapped for browsers.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Sgml
{
	internal class HtmlWriter : XmlTextWriter
	{
		private string _currElement = string.Empty;

		public HtmlWriter(TextWriter writer) : base (writer) {}
		public HtmlWriter(StringBuilder builder) : base (new StringWriter(builder)) {}
		public HtmlWriter(Stream stream, Encoding enc) : base (stream, enc) {}
		public HtmlWriter(string fileName, Encoding enc) : base (new StreamWriter(fileName, false, enc)) {}
		public HtmlWriter(string fileName) : this (fileName, Encoding.Default) {}

		public override void WriteStartElement(string prefix, string localName, string ns)
		{
			// Recorded for WriteCData. It is updated only on start tags.
			_currElement = localName.ToLower();
			base.WriteStartElement(prefix, _currElement, ns);
		}

		public override void WriteStartAttribute(string prefix, string localName, string ns)
		{
			base.WriteStartAttribute(prefix, localName.ToLower(), ns);
		}

		public override void WriteCData(string text)
		{
			if (string.Compare(_currElement, "script", true) == 0)
			{
				// Puts the CDATA opening and closing markers on lines that begin with //, so
				// JavaScript treats them as comments. The output is a newline, then
				// //<![CDATA[text, a newline and //]]>.
				WriteRaw("\r\n//");
				base.WriteCData(text + "\r\n//");
			}
			else
			{
				base.WriteCData(text);
			}
		}
	}
}
