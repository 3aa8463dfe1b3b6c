using System.Xml;

namespace Sgml
{
	/// <summary>
	/// Repairs the XHTML document a conversion produced (XHTMLConverter.Fixup is the default).
	/// </summary>
	internal delegate void FixupDelegate(XmlDocument xmlDoc, bool useXhtmlNamespace);
}
