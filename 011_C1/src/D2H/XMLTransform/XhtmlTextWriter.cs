using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;

namespace C1.D2H.XMLTransform
{
  /// <summary>
  /// Based on standard XmlTextWriter; adds abilities to work as XML with elements with null value (like, &lt;a&gt;&lt;/a&gt;) and properly process script elements.
  /// </summary>
  internal class XhtmlTextWriter : XmlTextWriter
  {
    #region Fields

    /// <summary>
    /// The flag indicating that end element will be without closing tag.
    /// </summary>
    private bool _isEmptyElement;
    
    /// <summary>
    /// The flag indicating that current element is the script.
    /// </summary>
    private bool _isScriptElement;

    /// <summary>
    /// The collection of names of empty elements.
    /// </summary>
    private List<string> _emptyElements;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="T:XhtmlTextWriter" /> class.
    /// </summary>
    /// <param name="w">The <see cref="T:System.IO.Stream" /> to use for output.</param>
    /// <param name="encoding">The text encoding to use.</param>
    public XhtmlTextWriter(Stream w, System.Text.Encoding encoding)
      : base(w, encoding)
    {
      // The list is copied once, so EmptyElements, which can be overridden, is read only at
      // construction.
      _emptyElements = new List<string>(EmptyElements);
    }

    #endregion

    #region XmlTextWriter Members

    #region Implementation

    /// <summary>
    /// Overrides <see cref="M:System.Xml.XmlTextWriter.WriteString(System.String)"/>
    /// </summary>
    /// <param name="text">The string to write</param>
    public override void WriteString(string text)
    {
      // WriteState.Element means the script start tag is still open. Only text written at that
      // point is wrapped as CDATA.
      if (_isScriptElement && WriteState == WriteState.Element)
      {
        WriteScriptElement(text);
      }
      else
      {
        base.WriteString(text);
      }
    }

    /// <summary>
    /// Overrides <see cref="M:System.Xml.XmlTextWriter.WriteStartElement(System.String,System.String,System.String)"/>
    /// </summary>
    /// <param name="prefix">The namespace prefix of the element.</param>
    /// <param name="localName">The local name of the element.</param>
    /// <param name="ns">The namespace URI to associate with the element.</param>
    public override void WriteStartElement(string prefix, string localName, string ns)
    {
      base.WriteStartElement(prefix, localName, ns);

      // The flags describe the most recent start tag, and each new start tag resets them.
      _isScriptElement = localName.Equals("script");

      // WriteEndElement uses this flag, so it reflects the last start tag written, not necessarily
      // the element being closed.
      _isEmptyElement = _emptyElements.Contains(localName);
    }

    #endregion

    #endregion

    #region Properties

    /// <summary>
    /// Gets the names of elements which will be closed using "/" end.
    /// </summary>
    /// <value>The names of elements.</value>
    public virtual string[] EmptyElements
    {
      get
      {
        return new string[] { "br", "param", "hr", "input", "img", "area", "frame", "meta", "link", "base", "basefont", "isindex" };
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Writes the script content of the element as commented CDATA.
    /// </summary>
    /// <param name="text">The text to write.</param>
    public virtual void WriteScriptElement(string text)
    {
      // Surrounding whitespace and slash runs are stripped, as from an earlier //-comment
      // wrapping. For example, "  //f();//  " becomes "f();".
      text = text.Trim().Trim('/');

      // A line break is added unless trailing whitespace remains. For example, "f(); \n//" trims
      // to "f(); \n" and gets no extra line break.
      if (text.Length == text.TrimEnd().Length)
        text = text + "\r\n";

      // The output is "//<![CDATA[...//]]>", so the CDATA markers sit on comment lines when read
      // as script.
      WriteRaw("\r\n//");
      WriteCData(text + "//");
    }

    /// <summary>
    /// Overrides base method; write end element with "/" if it is in the list.
    /// </summary>
    public override void WriteEndElement()
    {
      // Listed void elements self-close. All others get a full end tag, so an empty <a> becomes
      // <a></a>.
      if (_isEmptyElement)
      {
        base.WriteEndElement();
      }
      else
      {
        WriteFullEndElement();
      }
    }

    #endregion
  }
}
