/*
 * Exposes a named group and its Topics collection, both read-only through IDispatch.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DocToHelp
{
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("C6D8833A-62B1-4E04-AABE-823DC1187998")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface Group
    {
        // Properties
        [DispId(1)]
        string Name
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        Topics Topics
        {
            // Returns the COM object typed as Topics, the same collection type Document.Topics
            // uses.
            [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
