/*
 * Declares a COM collection of Group objects keyed by string. It can be enumerated, added to,
 * removed from, read through Item and probed with Contains. Item carries DispId 0 and is named by
 * DefaultMember, so late-bound callers treat it as the default value.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

namespace DocToHelp
{
    [DefaultMember("Item")]
    [Guid("EB722AFE-185A-4585-B7C1-54E66BDC4B8A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface Groups : IEnumerable
    {
        // Methods
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Add returns a Group for the given key, so the caller can use it without a separate Item
        /// call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        Group Add([MarshalAs(UnmanagedType.BStr)] string Index);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.BStr)] string Index);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        Group Item([MarshalAs(UnmanagedType.BStr)] string Index);
        /// <summary>
        /// Contains says whether a key is present, so callers can test before Item or Remove rather
        /// than rely on how those handle a key that is not there.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Contains([MarshalAs(UnmanagedType.BStr)] string Index);
    }
}
