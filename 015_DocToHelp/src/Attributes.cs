/*
 * Declares a late-bound COM view of a collection of name/value attributes. Callers can walk it
 * with foreach, add a pair and get back the Attribute object, or remove by the same pair. Each
 * call goes through IDispatch by the DispId shown, so the runtime supplies every body.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

namespace DocToHelp
{
    /// <summary>
    /// DispId -4 on GetEnumerator is the standard new-enum id. The custom marshaler turns the COM
    /// enumerator into an IEnumerator, and new hides the inherited IEnumerable method.
    /// </summary>
    [Guid("E307B0FC-A556-47FB-AD0A-CBDF4191EAFF")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Attributes : IEnumerable
    {
        // Methods
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Both strings are passed as BSTRs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        Attribute Add([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Value);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Value);
    }
}
