using System.Runtime.InteropServices;

namespace DocToHelp
{
    /// <summary>
    /// The project's help targets. Callers only release it, so no members are declared.
    /// </summary>
    [Guid("18289E4D-E801-4992-8575-6B8D62C87FBB")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HelpTargets
    {
    }
}
