/*
 * COM callers reach each member of this dispatch interface through its DispId: they read and write
 * the text and tag, and read the style.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DocToHelp
{
    /// <summary>
    /// A link in a topic (the project's active link while a script runs): its text, tag and style.
    /// </summary>
    [Guid("D89E6EE7-12DB-4F9F-A67C-07BD58FFB5CF")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Link
    {
        // Properties
        [DispId(1)]
        string Text
        {
            // The getter and setter share DispId 1, so dispatch callers use the same ID for both
            // reading and writing.
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(2)]
        string Tag
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(3)]
        Style Style
        {
            // The style is read-only and comes back as an interface pointer; with PreserveSig, the
            // native return value is passed through as the result instead of being checked as an
            // HRESULT.
            [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
