using System.Runtime.InteropServices;

namespace DocToHelp
{
    /// <summary>
    /// The footers of a topic. No caller reads its members, so none are declared.
    /// </summary>
    [Guid("F4078213-2252-4EB2-8CFC-53EC4ECEF9DA")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface TopicFooters
    {
    }
}
