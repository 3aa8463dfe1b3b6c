/*
 * Holds the XML version text, lower-case name strings and the '/' and ':' characters as
 * compile-time constants shared across the XML code.
 */
namespace C1.Util.Xml
{
    internal class XmlConst
    {
		internal const string	XmlVersion		= "1.0";
		internal const string	Format			= "format";
    internal const string	Html			= "html";
        internal const string	HRef			= "href";
        internal const string	LinkID          = "c1linkid";
        internal const char		Slash			= '/';
        internal const char		Colon			= ':';
        internal const string	WWW             = "www";
	}
}
