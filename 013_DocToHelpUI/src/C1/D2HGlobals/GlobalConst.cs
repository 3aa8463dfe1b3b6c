/*
 * Shared constants for the rest of the program: registry key paths and value names, file and
 * folder names, .NET type names, COM ProgIDs and a few fixed numbers and strings. The const
 * members are compiled into each caller. The static readonly strings in TypeNames, ProgIDs and
 * Folders are read at run time instead. Folders.MyProjects and Folders.Samples are computed once,
 * when Folders is first used, from the current user's Personal (Documents) folder.
 */
using System;
using System.IO;

namespace C1.D2HGlobals {
	/// <summary>
	/// ComVisible(false) keeps this class hidden from COM clients.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	internal class GlobalConst {    
        // defines
        internal const string D2HExeName = "C1D2HE.exe";
        /// <summary>
        /// The Installation, Utilities and Dialogs keys below are subkeys of this key.
        /// </summary>
        internal const string RegistryKey = @"SOFTWARE\VelteNor\Doc-To-Help";
		internal const string RegistryInstallKey = @"SOFTWARE\VelteNor\Doc-To-Help\Installation";
		internal const string RegistryUtilitesKey = @"SOFTWARE\VelteNor\Doc-To-Help\Utilities";
		internal const string DisplayPromptNode = @"SOFTWARE\VelteNor\Doc-To-Help\Dialogs";

        internal const string RegistryHTMLEditors = @"SOFTWARE\VelteNor\Doc-To-Help\Editors";
        /// <summary>
        /// Same Editors key as above, with an extra "2005" path segment.
        /// </summary>
        internal const string RegistryHTMLEditors2005 = @"SOFTWARE\VelteNor\Doc-To-Help\2005\Editors";

        internal const string SerialNumberRegName = "SerialNumber";
        /// <summary>
        /// Value name read under DisplayPromptNode.
        /// </summary>
        internal const string DisplayPromptRegName = "InvisibleHotspotPrompt";

        internal const string Thunderbolt = "Thunderbolt";
        internal const string AuthorTextColor = "AuthorTextColor";
        internal const string AuthorHighlightTextColor = "AuthorHighlightTextColor";

        internal const string FormatterVersion = "3.0";
        internal const int DWExtensionVersion = 2;

		internal const string D2HDocumentSourceDir = "Documents";
		internal const string D2HTempVariablesDir = "RichTextVariables";
		internal const string TargetLinksDirectory = "Links";

        internal const string SupportingMediaFolder = "Media";

        // product codes
        internal const string D2HEnterpriseProductCode = "57";
        internal const string D2HForWordProductCode = "01";

        // D2H documenter file extension
        internal const string d2hDocumenterExtension = ".d2hdotnet";

		internal const string DocumentProjectSourceFolder = "DocumentSourceFolder";
		internal const string XMLProjectSourceFolder = "XMLSourceFolder";

		/// <summary>
		/// Public and system identifiers of the XHTML 1.0 Transitional DOCTYPE.
		/// </summary>
		internal const string XHTMLTransitionalPublicId = "-//W3C//DTD XHTML 1.0 Transitional//EN";
		internal const string XHTMLTransitionalSystemId = "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd";
        
        // PDF converter license key
        internal const string PDFConverterLicence = "YOUR_PDF_CONVERTER_LICENSE_KEY";

        internal const string d2hBatchModeWordOpened = "D2H:Word opened:";
        internal const string d2hBatchModeWordClosed = "D2H:Word closed:";

        internal const string d2hCommonPrefix = "_d2h"; // used for files that should not be displayed in ProjectExplorer

        internal const int C1D2HMLElevationLocalizedString = 63182;

	    /// <summary>
	    /// Both temporary file names begin with d2hCommonPrefix, so the rule in the comment above
	    /// applies to them too.
	    /// </summary>
	    internal const string TempMergedCSS = "_d2hDefault.css";
		internal const string TempTocFile = "_d2h_toc.xml";
	}

	internal class TypeNames
	{		
		internal static readonly string CHMConverter = "C1.DocToHelp.CHMConverter.CHMConverter";
		internal static readonly string WinHelpConverter = "C1.DocToHelp.RTFConverter.WinHelpConverter";
	}

	internal class ProgIDs
	{
		internal static readonly string JetEngine = "JRO.JetEngine";
		internal static readonly string D2HConverter = "DocToHelp.D2HConverter";
		internal static readonly string D2HMLFactory = "C1D2HDialogHost.D2HMLFactory";
	}

	internal class Folders
	{
		/// <summary>
		/// Relative paths that use Windows backslash separators.
		/// </summary>
		internal static readonly string ImagesSkin = @"Images\Skin";
		internal static readonly string ImagesThemeSkin = @"Images\Theme\Skin";
		internal static readonly string ButtonsAndIcons = "ButtonsAndIcons";
		internal static readonly string Backgrounds = "Backgrounds";
        internal static readonly string MyProjects = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My Doc-To-Help Projects");
        internal static readonly string Samples = Path.Combine(MyProjects, "Samples");
        internal static readonly string TemplatesBackup = "Backup";
		internal static readonly string DefaultCSSFiles = "DefaultCSSFiles";
		internal static readonly string CSSFiles = "CSSFiles";
	}
}
