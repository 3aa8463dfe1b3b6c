/*
 * Shared constants: the engine executable name, registry paths built on one product key, source
 * folder names, product codes, the XHTML DTD identifiers and the marker prefixes the engine prints
 * in batch mode.
 */
namespace C1.D2HGlobals
{
    [System.Runtime.InteropServices.ComVisible(false)]
    internal class GlobalConst
    { 
    #region Constants

        /// <summary>
        /// Same value as Const.D2HExeName; the runner joins this one to the install folder read
        /// from the registry.
        /// </summary>
        internal const string D2HExeName = "C1D2HE.exe";

        /// <summary>
        /// All the registry paths below are built on this key, so changing it moves all of them;
        /// the runner and Installation open it under LocalMachine.
        /// </summary>
        internal const string RegistryKey = "SOFTWARE\\VelteNor\\Doc-To-Help";

        /// <summary>
        /// The default value of this key holds the install folder that both the runner and
        /// Installation read.
        /// </summary>
        internal const string RegistryInstallKey = RegistryKey + "\\Installation";
        internal const string RegistryUtilitesKey = RegistryKey + "\\Utilities";
        internal const string DisplayPromptNode = RegistryKey + "\\Dialogs";
        internal const string RegistryHTMLEditors = RegistryKey + "\\Editors";
        internal const string RegistryHTMLEditors2005 = RegistryKey + "\\2005\\Editors";
        internal const string DisplayPromptRegName = "InvisibleHotspotPrompt";

        internal const string Thunderbolt = "Thunderbolt";
        internal const string AuthorTextColor = "AuthorTextColor";
        internal const string AuthorHighlightTextColor = "AuthorHighlightTextColor";		

        internal const string FormatterVersion = "3.0";
        internal const int DWExtensionVersion = 2;

        internal const string D2HHTMLSourceDir = "HTMLDocuments";
        internal const string D2HWordSourceDir = "WordDocuments";
        internal const string D2HTempVariablesDir = "RichTextVariables";
        internal const string TargetLinksDirectory = "Links";

        // Used to determine the product level licensing.
        internal const string D2HEnterpriseProductCode = "57";
        internal const string D2HForWordProductCode = "01";

        internal const string d2hDocumenterExtension = ".d2hdotnet";
        internal const string HTMLProjectSourceFolder = "HTMLSourceFolder";
        internal const string WordProjectSourceFolder = "WordSourceFolder";
        internal const string XMLProjectSourceFolder = "XMLSourceFolder";
  
        /// <summary>
        /// Public and system identifiers of the XHTML 1.0 Transitional DTD.
        /// </summary>
        internal const string XHTMLTransitionalPublicId	= "-//W3C//DTD XHTML 1.0 Transitional//EN";
        internal const string XHTMLTransitionalSystemId	= "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd";

        internal const string PDFConverterLicence   = "YOUR_PDF_CONVERTER_LICENSE_KEY";

        // internal constants used to communicate with C1Documenter (VS integration)
        internal const string d2hBatchModeWordOpened = "D2H:Word opened:";
        /// <summary>
        /// The engine prints the opened and closed prefixes followed by a decimal process ID; the
        /// runner strips the prefix and parses the rest, so the text must match exactly.
        /// </summary>
        internal const string d2hBatchModeWordClosed = "D2H:Word closed:";
	
        internal const string d2hCommonPrefix = "_d2h";
        internal const int C1D2HMLElevationLocalizedString = 63182;
        #endregion
    }
}
