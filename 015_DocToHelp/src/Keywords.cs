/*
 * Exposes a keyword collection as a dispatch-only COM interface that also implements IEnumerable,
 * so foreach works over it. Add, Remove, Item and Contains all address a keyword by a string Index
 * plus an optional VARIANT Parent. When Parent is omitted in C#, Type.Missing is passed. Add and
 * Item return Keyword objects, whose Children property leads back to this type.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DocToHelp
{
    [InterfaceType((short)2)]
    [DefaultMember("Item")]
    [ComImport()]
    [GuidAttribute("AE19A039-0B46-4657-81E7-5A6F40C1076E")]
    [TypeLibType(4096)]
    public interface Keywords : IEnumerable
    {
        /// <summary>
        /// DISPID -4 is DISPID_NEWENUM. The custom marshaler turns the server's IEnumVARIANT into
        /// an IEnumerator, and new hides IEnumerable.GetEnumerator so that foreach over Keywords
        /// uses this method.
        /// </summary>
        [PreserveSig]
        [DispIdAttribute(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        [PreserveSig]
        [DispIdAttribute(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Keyword Add([MarshalAs(UnmanagedType.BStr)] string Index, [Optional, MarshalAs(UnmanagedType.Struct)] object Parent);

        [DispIdAttribute(2)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.BStr)] string Index, [Optional, MarshalAs(UnmanagedType.Struct)] object Parent);

        [DispIdAttribute(0)]
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        Keyword Item([MarshalAs(UnmanagedType.BStr)] string Index, [Optional, MarshalAs(UnmanagedType.Struct)] object Parent);

        /// <summary>
        /// Takes the same Index and Parent as Item, but returns a bool instead of a Keyword.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        [PreserveSig]
        bool Contains([MarshalAs(UnmanagedType.BStr)] string Index, [Optional, MarshalAs(UnmanagedType.Struct)] object Parent);
    }
}
