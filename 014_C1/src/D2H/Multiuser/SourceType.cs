/*
 * Source file formats: doc, dot, rtf, HTML, CSS, XML and DITA map.
 */
namespace C1.D2H.Multiuser
{
	internal enum SourceType
	{
		Doc,
		Dot,
		Rtf,
		Html,
		Css,
		Xml,
		DitaMap
	}
}
