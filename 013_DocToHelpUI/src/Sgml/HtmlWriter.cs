using System;
using System.IO;
using System.Xml;
using System.Text;

namespace Sgml
{
	/// <summary>
	/// Subclass of XMLTextWriter that will write out HTML
	/// </summary>
	internal class HtmlWriter : XmlTextWriter
	{
		/// <summary>
		/// Empty until the first element starts, so CDATA before any element is written unwrapped.
		/// </summary>
		string _currElement = String.Empty;

		/// <summary>
		/// Constructs HtmlWriter instance
		/// </summary>
		/// <param name="writer">Underlying TextWriter</param>
		public HtmlWriter(TextWriter writer) : base(writer) {;}

		/// <summary>
		/// Constuctor that wraps the value that would normally be returned by ToString
		/// </summary>
		/// <param name="builder">StringBuilder instance</param>
		public HtmlWriter(StringBuilder builder) : base(new StringWriter(builder)) {;}

		/// <summary>
		/// Constructor that allows you encoding to be specified
		/// </summary>
		/// <param name="stream">Underlying data stream</param>
		/// <param name="enc">Encoding type</param>
		public HtmlWriter(Stream stream, Encoding enc) : base(stream, enc) {;}

		/// <summary>
		/// Constuctor that allows you bypass intermediate stream
		/// and write <paramref>encoding</paramref> text to <paramref>fileName</paramref>
		/// </summary>
		/// <param name="fileName">file to create</param>
		/// <param name="enc">encoding type</param>
		public HtmlWriter(string fileName, Encoding enc) : base(new StreamWriter(fileName, false, enc)) {;}

		/// <summary>
		/// Same as previous constructor, but defaults to the system's default encoding
		/// </summary>
		/// <param name="fileName"></param>
		public HtmlWriter(string fileName) : this(fileName, Encoding.Default) { }

		/// <summary>
		/// Lower cases element before writing element
		/// </summary>
		/// <param name="prefix"></param>
		/// <param name="localName"></param>
		/// <param name="ns"></param>
		public override void WriteStartElement(string prefix, string localName, string ns)
		{
			// Remembered for WriteCData; lower-cased because HTML names are case-insensitive, so
			// "SCRIPT" and "Script" both become "script".
			_currElement = localName.ToLower();
			base.WriteStartElement(prefix, _currElement, ns);
		}

		/// <summary>
		/// Lower cases attribute names
		/// </summary>
		/// <param name="prefix"></param>
		/// <param name="localName"></param>
		/// <param name="ns"></param>
		public override void WriteStartAttribute(string prefix, string localName, string ns)
		{
			base.WriteStartAttribute(prefix, localName.ToLower(), ns);
		}

		/// <summary>
		/// Makes sure that "content" of script tag is treated as a comment
		/// </summary>
		/// <param name="text"></param>
		public override void WriteCData(string text)
		{
			// Case-insensitive match against the last element started; it is never reset on end
			// element, so CDATA written after a closed script, still inside its parent, is wrapped
			// too.
			if(String.Compare(_currElement, "script", true) == 0)
			{
				// Emit a line break and "//" before the CDATA opener and append them before its
				// closer, so script engines read the "<![CDATA[" and "]]>" lines as line comments
				// and only the text between runs as script.
				WriteRaw("\r\n//");
				base.WriteCData(text + "\r\n//");
				return;
			}

			base.WriteCData(text);
		}
	}
}
