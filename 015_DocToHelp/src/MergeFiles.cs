using System.Runtime.InteropServices;

namespace DocToHelp
{
    /// <summary>
    /// The files merged into the built help. No caller reads its members, so none are declared.
    /// </summary>
    [Guid("AD62BD5D-0D20-4FB0-8296-34E650A5302A")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface MergeFiles
    {
    }
}
