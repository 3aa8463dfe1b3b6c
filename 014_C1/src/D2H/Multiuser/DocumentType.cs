/*
 * Kinds of document: Word, HTML, XML, mixed or auto.
 */
namespace C1.D2H.Multiuser
{
	internal enum DocumentType
	{
		Word,
		Html,
		Mixed,
		Xml,
		Auto
	}
}
