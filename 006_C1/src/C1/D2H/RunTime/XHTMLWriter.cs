/*
 * Converts an HTML file to XHTML in place with the Sgml converter, taking its options from the
 * project's help target. Any failure is logged to the DocToHelp project rather than thrown.
 */
using System;
using System.Xml.XPath;
using Sgml;

using DocToHelp;
using C1.D2H;
using C1.Util;

namespace C1.D2H.RunTime
{
	using DocToHelp = global::DocToHelp; // the engine interop, not the namespace C1.DocToHelp
	/// <summary>
	/// Summary description for XHTMLWriter.
	/// </summary>
	internal class XHTMLWriter
	{
		internal static void HTML2XHTML( string htmlFileName, DocToHelp.Project d2h)
		{
			try
			{
				DocToHelp.HelpTarget helpTarget	= d2h.Target;
				// Search indexing is on by default. It is turned off for generic HTML, and for
				// JavaHelp it is off when the SearchType property equals 1.
				bool searchIndex = true;
				bool isMicrosoft = (helpTarget.Platform == PlatformConstants.plMicrosoftHtmlHelp);
				// Only Microsoft HTML Help passes its output directory. Every other platform
				// passes an empty string.
				string outputDir = isMicrosoft ? helpTarget.OutputDir : string.Empty;
				if (helpTarget.Platform == PlatformConstants.plGenericHTML)
					searchIndex = false;
				else if ( helpTarget.Platform == PlatformConstants.plJavaHelp )
					searchIndex = (short)helpTarget.get_Properties("SearchType", (short)2) != 1;
				// The help target is released before conversion, because all the values it
				// supplies have already been read.
				Utils.ReleaseCom( helpTarget );
				Sgml.XHTMLConverter.Convert( htmlFileName, searchIndex, isMicrosoft, outputDir);
			}
			catch (Exception e)
			{
				d2h.LogError( string.Format( Const.ErrorMessageConvertToXHTML, htmlFileName, e.Message ), ErrorTypeConstants.mtError, -1 );
			}
		}
	} // End of Class
} // End of NameSpace 
