using Microsoft.Win32;

namespace C1.D2H.XMLTransform
{
    internal static class Const
    {
        /// <summary>
        /// Joined directly to other paths, so it supplies both separators itself.
        /// </summary>
        internal static readonly string TargetSubdirectory = @"\TransformFiles\";
        internal static readonly string RegistryKey = @"SOFTWARE\VelteNor\Doc-To-Help";
        internal static readonly string RegistryInstallKey = RegistryKey + @"\Installation";
        
        /// <summary>
        /// Reads the default value of the installation key from the local machine hive; empty when
        /// the key or value is missing.
        /// </summary>
        private static string GetInstallationPath()
        {
            string retVal = string.Empty;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryInstallKey, false))
            {
                if (key != null)
                {
                    // this is the path to the main installation
                    retVal = (string)key.GetValue(string.Empty, string.Empty);
                    if (retVal.Length > 0)
                    {
                        return retVal;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// With no installation found this becomes "\Transforms\", a path rooted on the current
        /// drive.
        /// </summary>
        internal static readonly string TransformsDirectory = GetInstallationPath() + @"\Transforms\";

        internal static class XSLTTransform
        {
            internal static class ErrorMessages
            {
                internal const string XslFileNotSpecified = "XSL file not specified.";
                internal const string XslFileNotFound = "XSL file not found: {0}";
                internal const string XslTransformationError = "XSL transformation error: {0}";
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
                /// Matches the whole class attribute exactly, so an element with an extra class
                /// beside the section style is not picked up.
                /// </summary>
                internal const string SectionHeaders = "//*[@class='{0}' or @class='{1}']";
                internal const string MainHeaderBox = "//*[@class='{0}']";
                /// <summary>
                /// Finds the first cell of the first row, where the expand-all control is placed
                /// when a header already exists.
                /// </summary>
                internal const string MainHeaderTable = "//xhtml:table[@class='{0}']/xhtml:tr[1]/xhtml:td[1]";
                internal const string MainHeaderPlacement = "//xhtml:div[@class='d2h_main_nstext']";
                internal const string MainHeaderPlacement1 = "//xhtml:div[@class='d2h_breadcrumbs']";
            }

            /// <summary>
            /// Holds "c" or "e" on each toggle image to mark whether its section starts collapsed
            /// or expanded.
            /// </summary>
            internal const string InitialSectionStateAttribute = "d2ht_state";
        }
    }
}
