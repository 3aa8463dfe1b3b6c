/*
 * Declares an enumerate-only COM collection. No count, indexer or remove exists, so a foreach loop
 * is the only way to read it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

namespace DocToHelp
{
    /// <summary>
    /// Each enumerated item arrives typed as object and must be cast before its properties can be
    /// read.
    /// </summary>
    [Guid("96C23522-92A5-43C6-AB9C-65CF1F755363")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Errors : IEnumerable
    {
        // Methods
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
    }
}
