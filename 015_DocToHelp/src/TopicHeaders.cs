using System.Runtime.InteropServices;

namespace DocToHelp
{
    /// <summary>
    /// The headers of a topic. No caller reads its members, so none are declared.
    /// </summary>
    [Guid("0C957765-0A05-46E1-996B-4192F058FF24")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface TopicHeaders
    {
    }
}
