/*
 * Fully qualified converter type names and COM ProgIDs for the Jet engine and converter, kept as
 * strings so they can be looked up by name.
 */
namespace C1.D2HGlobals
{
    internal class TypeNames
    {
        internal static readonly string CHMConverter= "C1.DocToHelp.CHMConverter.CHMConverter";
        internal static readonly string WinHelpConverter = "C1.DocToHelp.RTFConverter.WinHelpConverter";

    }
    internal class ProgIDs
    {
        internal static readonly string JetEngine = "JRO.JetEngine";
        internal static readonly string D2HConverter = "DocToHelp.D2HConverter";
    }
}
