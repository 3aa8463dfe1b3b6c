using System.Runtime.InteropServices;

namespace DocToHelp
{
    /// <summary>
    /// The project's help windows. No caller reads its members, so none are declared.
    /// </summary>
    [Guid("36A72756-75C2-4C74-BEE1-3D5AD59326D6")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Windows
    {
    }
}
