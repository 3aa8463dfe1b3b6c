using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Xsl;
using System.Security.Permissions;
using System.Security.Policy;

using C1.Util;


namespace C1.D2H.RunTime
{
    internal sealed class Utils
    {
        /// <summary>
        /// Release Com objects
        /// </summary>
        /// <param name="obj">Com object to release</param>
        /// <param name="fully">If fully is true decrement reference counter until it's 0.</param>
        /// <returns>Returns the new value of the reference counter.
        /// Returns 0 if obj is null or if reference counter reach 0.</returns>
        public static int ReleaseCom(object obj, bool fully)
        {
            int iRC = 0;
            // Only a COM object holds a reference count; the engine's objects may be managed ones.
            if (obj != null && Marshal.IsComObject(obj))
            {
                do
                {
                    // ReleaseComObject returns the remaining reference count. When fully is true,
                    // it is called until that count reaches 0.
                    int iRel = Marshal.ReleaseComObject(obj);
                    iRC = iRel;
                }
                while (iRC > 0 && fully);
            }
            return iRC;
        }

        /// <summary>
        /// Release Com objects
        /// </summary>
        /// <param name="obj">Com object to release</param>
        /// <returns>Returns the new value of the reference counter.
        /// Returns 0 if obj is null or if reference counter reach 0.</returns>
        public static int ReleaseCom(object obj)
        {
            // Releases fully by default, so no other reference to this runtime wrapper stays
            // usable.
            return ReleaseCom(obj, true);
        }

        /// <summary>
        /// Transform XmlDocument doc according to xsl
        /// </summary>
        /// <param name="doc">Document to transform</param>
        /// <param name="xsl">Path to xsl file/xsl contents</param>
        /// <returns>Resulting XmlDocument</returns>
		internal static XmlDocument TransfomXml2Xml(XmlDocument doc, string xsl)
		{
			return TransfomXml2Xml(doc, xsl, null);
		}

		/// <summary>
        /// Transform XmlDocument doc according to xsl
        /// </summary>
        /// <param name="doc">Document to transform</param>
        /// <param name="xsl">Path to xsl file/xsl contents</param>
        /// <returns>Resulting XmlDocument</returns>
		internal static XmlDocument TransfomXml2Xml(XmlDocument doc, string xsl, XsltArgumentList args)
		{ 

			XslTransform xslt = new XslTransform();

            XmlDocument xsldoc = new System.Xml.XmlDocument();
            // No resolver while parsing the xsl text, so external entities and DTDs in it are not
            // fetched. The xsl parameter must hold XSL markup, not a path, because LoadXml parses
            // it directly.
            xsldoc.XmlResolver = null;
            xsldoc.LoadXml(xsl);

			// The stylesheet and the transform get an XmlUrlResolver, so xsl:include, xsl:import
			// and document() can load external resources.
			xslt.Load(xsldoc, new XmlUrlResolver(), null);
			XmlReader reader = xslt.Transform(doc, args, new XmlUrlResolver());
			XmlDocument docResult = new XmlDocument();
			docResult.Load(reader);
			return docResult;
			
		}
        /// <summary>
        /// Transform XmlDocument doc according to xsl and save results to outputFile with temp encoding
        /// </summary>
        /// <param name="doc">Document to transform</param>
        /// <param name="xsl">Path to xsl file/xsl contents</param>
        /// <returns>Result of operation</returns>
		internal static bool TransfomXml2File(XmlDocument doc, string xsl, string outputFile, int codepage)
		{ 
			return TransfomXml2File(doc, xsl, null, outputFile, codepage);
		}

		/// <summary>
        /// Transform XmlDocument doc according to xsl and save results to outputFile with temp encoding
        /// </summary>
        /// <param name="doc">Document to transform</param>
        /// <param name="xsl">Path to xsl file/xsl contents</param>
        /// <returns>Result of operation</returns>
		internal static bool TransfomXml2File(XmlDocument doc, string xsl, XsltArgumentList args, string outputFile, int codepage)
		{ 
			XslTransform xslt = new XslTransform();

			XmlDocument xsldoc = new System.Xml.XmlDocument();
			xsldoc.XmlResolver = null;
			xsldoc.LoadXml(xsl);

			xslt.Load(xsldoc, new XmlUrlResolver(), null);
			
			StreamWriter sw = null;
			bool bResult = false;

			try
			{
				Encoding encoding;
				try
				{
					// If the codepage cannot be resolved, the system default ANSI encoding is used
					// instead.
					encoding = NumberEntityEncoderFallback.GetEncoding(codepage);
				}
				catch 
				{
					encoding = Encoding.Default;
				}
				// Overwrites outputFile.
				sw = new StreamWriter(outputFile, false, encoding);
				
				xslt.Transform(doc, args, sw, new XmlUrlResolver());
				bResult = true;
			}
			catch 
			{}
			finally
			{
				if (sw != null) 
				{
					sw.Close();
					sw = null;
				}
			}
			return bResult;
		}
        /// <summary>
        /// Transform XmlDocument doc according to xsl and return the result with current codepage
        /// </summary>
        /// <param name="doc">Document to transform</param>
        /// <param name="xsl">Path to xsl file/xsl contents</param>
        /// <returns>Result of operation</returns>
		internal static StringBuilder TransfomXml2String(XmlDocument doc, string xsl, int codepage)
		{ 
			return TransfomXml2String(doc, xsl, null, codepage);
		}

		/// <summary>
        /// Transform XmlDocument doc according to xsl and return the result with current codepage
        /// </summary>
        /// <param name="doc">Document to transform</param>
        /// <param name="xsl">Path to xsl file/xsl contents</param>
        /// <returns>Result of operation</returns>
		internal static StringBuilder TransfomXml2String(XmlDocument doc, string xsl, XsltArgumentList args, int codepage)
		{ 
			XslTransform xslt = new XslTransform();

            XmlDocument xsldoc = new System.Xml.XmlDocument();
            xsldoc.XmlResolver = null;
            xsldoc.LoadXml(xsl);

			xslt.Load(xsldoc, new XmlUrlResolver(), null);
			StringBuilder sbResult = new StringBuilder();
			// The writer reports the codepage encoding, so the XmlTextWriter writes that encoding
			// into the XML declaration even though the text stays in memory.
			StringWriterEx sw = new StringWriterEx(sbResult, codepage);
			XmlTextWriter xwr = new XmlTextWriter(sw);
			xslt.Transform( doc, args, xwr, new XmlUrlResolver());
			sw.Close();

			return sbResult;
		}

		/// <summary>
        /// StringWriter region addition
        /// </summary>
		internal class StringWriterEx : StringWriter
		{
			private Encoding _encoder;
			
			internal  StringWriterEx(StringBuilder b, int codepage) : base(b) 
			{
				try
				{
					_encoder = NumberEntityEncoderFallback.GetEncoding(codepage);
				}
				catch
				{
					// Falls back to StringWriter's own encoding (UTF-16) when the codepage is not
					// available.
					_encoder = base.Encoding;
				}
			}
			public override Encoding Encoding
			{
				get
				{
					return _encoder;
				}
			}
		}
		/// <summary>
		/// Quotes a value for use as an XPath literal. XPath 1.0 has no escape for quotes, so a
		/// value containing an apostrophe is built with concat. For example, a'b becomes
		/// concat('a', "'", 'b').
		/// </summary>
		public static string GetXPathString(string str)
		{
			if (str.IndexOf("'") > -1)
			{
				return "concat('" + str.Replace("'", "', \"'\", '") + "')";
			} 
			else 
				return "'" + str + "'";
		}
    }
}
