using Microsoft.Win32;

namespace C1.D2H.XMLTransform
{
    /// <summary>
    /// Shared paths and names. The page markup, the stylesheet and the script all depend on the
    /// same d2ht_ strings.
    /// </summary>
    internal static class Const
    {
        /// <summary>
        /// Backslashes at both ends let this join a base path and a relative file name directly.
        /// </summary>
        internal static readonly string TargetSubdirectory = "\\TransformFiles\\";
        internal static readonly string RegistryKey = @"SOFTWARE\VelteNor\Doc-To-Help";
        internal static readonly string RegistryInstallKey = RegistryKey + @"\Installation";
        /// <summary>
        /// This runs once, when Const is first used. If the registry gives no path, the value is
        /// just "\Transforms\", which resolves against the current drive root.
        /// </summary>
        internal static readonly string TransformsDirectory = GetInstallationPath() + @"\Transforms\";
        private static string GetInstallationPath()
        {
            string installPath = string.Empty;

            using (RegistryKey installKey = Registry.LocalMachine.OpenSubKey(RegistryInstallKey, false))
            {
                if (installKey != null)
                {
                    // The install path is stored in the key's default (unnamed) value. A missing
                    // value reads as empty.
                    installPath = (string)installKey.GetValue(string.Empty, string.Empty);
                    if (installPath.Length > 0)
                    {
                        return installPath;
                    }
                }
                // A missing key and an empty value both give an empty path.
                return string.Empty;
            }
        }

        internal static class CollapsibleSection
        {
            internal static class ElementClasses
            {
                internal const string Header = "d2ht_header";
                internal const string HeaderTable = "d2ht_headerTable";
                internal const string ToggleAll = "d2ht_toggleAll";
                internal const string Toggle = "d2ht_toggle";
                internal const string Section = "d2ht_section";
            }
            internal static class ElementIds
            {
                internal const string ToggleAllImage = "d2ht_toggleAllImage";
                internal const string CollapseImage = "d2ht_collapseImage";
                internal const string ExpandImage = "d2ht_expandImage";
                internal const string CollapseAllImage = "d2ht_collapseAllImage";
                internal const string ExpandAllImage = "d2ht_expandAllImage";
                internal const string CollapseAllLabel = "d2ht_collapseAllLabel";
                internal const string ExpandAllLabel = "d2ht_expandAllLabel";
            }
            internal static class ElementNames
            {
                internal const string ToggleSwitch = "d2ht_toggleSwitch";
            }
            internal static class JSMethods
            {
                internal const string ExpandCollapseAll = "d2ht_ExpandCollapseAll";
                internal const string ExpandCollapseAllCheckKey = "d2ht_ExpandCollapseAllCheckKey";
                internal const string ExpandCollapse = "d2ht_ExpandCollapse";
                internal const string ExpandCollapseCheckKey = "d2ht_ExpandCollapseCheckKey";
                internal const string OnLoadImage = "d2ht_OnLoadImage";
            }
            internal static class XPathPatterns
            {
                /// <summary>
                /// Placeholders take the begin-section class names. The match is on the whole class
                /// attribute, so an element with several classes is not found.
                /// </summary>
                internal const string SectionHeaders = "//*[@class='{0}' or @class='{1}']";
                internal const string MainHeaderBox = "//*[@class='{0}']";
                /// <summary>
                /// The xhtml prefix has to be registered in the namespace manager passed with this
                /// pattern.
                /// </summary>
                internal const string MainHeaderTable = "//xhtml:table[@class='{0}']/xhtml:tr[1]/xhtml:td[1]";
                internal const string MainHeaderPlacement = "//xhtml:div[@class='d2h_main_nstext']";
                internal const string MainHeaderPlacement1 = "//xhtml:div[@class='d2h_breadcrumbs']";
            }
            /// <summary>
            /// The attribute holds "c" for a collapsed start or "e" for an expanded one.
            /// </summary>
            internal const string InitialSectionStateAttribute = "d2ht_state";
        }
        internal static class XSLTTransform
        {
            internal static class ErrorMessages
            {
                internal const string XslFileNotSpecified = "XSL file not specified.";
                internal const string XslFileNotFound = "XSL file not found: {0}";
                internal const string XslTransformationError = "XSL transformation error: {0}";
            }
        }
    }
}
