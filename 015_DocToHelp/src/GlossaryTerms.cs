/*
 * Declares a COM collection that can be enumerated and counted. Count lets a caller size storage
 * or skip the loop when it is 0, but nothing can be added, removed or looked up.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

namespace DocToHelp
{
    /// <summary>
    /// Count here sits at DispId 1, unlike Documents where it is 4, so ids cannot be copied between
    /// collection interfaces.
    /// </summary>
    [Guid("3AE3A03F-2F35-4B84-85F7-C72E4D2F8E0B")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface GlossaryTerms : IEnumerable
    {
        // Properties
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        // Methods
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-4)]
        new IEnumerator GetEnumerator();
    }
}
