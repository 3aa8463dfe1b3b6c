/*
 * Holds error message texts for DITAVAL, XML catalog, source-location and DITA map problems. Each
 * one is fetched through C1Localizer.GetString with its English text as the key and kept in a
 * static readonly field. Messages containing {0} or {1} are patterns for string.Format at the
 * point of use.
 */
using C1.Util.Localization;

namespace C1.Util.Xml
{
	internal class XmlError
	{
        /// <summary>
        /// Instances carry no state; every message is a static field, so no instance is needed to
        /// read one.
        /// </summary>
        public XmlError()
		{
		}
        /// <summary>
        /// Field initializers run once, no later than the first access to a field. Each text
        /// reflects what GetString returned at that moment, and later locale changes do not refresh
        /// these fields.
        /// </summary>
        internal static readonly string MissingDitaVal = C1Localizer.GetString("DITAVAL file does not exist: {0}");
        internal static readonly string MissingValElement = C1Localizer.GetString("Missing root 'val' element.");
        internal static readonly string InvalidDitaValFormat = C1Localizer.GetString("Invalid DITAVAL file format: {0}");
        internal static readonly string DitaValIncludeConflict = C1Localizer.GetString("Conflict in DITAVAL file: attribute '{0}:{1}' is included in the project and excluded in the DITAVAL file");
        internal static readonly string DitaValExcludeConflict = C1Localizer.GetString("Conflict in DITAVAL file: attribute '{0}:{1}' is excluded in the project and included in the DITAVAL file");
        internal static readonly string OutsideFile = C1Localizer.GetString("XML source files located outside the project directory are not allowed: {0}");
        internal static readonly string InvalidXmlCatalogFormat = C1Localizer.GetString("Invalid XML Catalog format: {0}");
        internal static readonly string InvalidXmlCatalogRootElement = C1Localizer.GetString("The root element must be 'catalog'.");
        internal static readonly string InvalidXmlCatalogRootNamespace = C1Localizer.GetString("The namespace name of the root element must be 'urn:oasis:names:tc:entity:xmlns:xml:catalog'.");
        internal static readonly string InvalidXmlCatalogExternalId = C1Localizer.GetString("Specified public identifier is different from the public identifier specified in the system identifier.");
        internal static readonly string DitaMapUriNotFound = C1Localizer.GetString("Cannot create DITA Map. DITA map DTD file not found.\r\nCheck public identifier {0} on the XML Catalog tab in the Tools|Options dialog.");
    }
}
