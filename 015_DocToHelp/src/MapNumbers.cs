using System.Runtime.InteropServices;

namespace DocToHelp
{
    /// <summary>
    /// The map numbers (context IDs) of a topic. No caller reads its members, so none are declared.
    /// </summary>
    [Guid("6CEA6754-A2B1-4326-A822-839100BFA354")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface MapNumbers
    {
    }
}
