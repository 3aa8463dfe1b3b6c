/*
 * Declares the COM collection of Document objects. It can be counted and enumerated, looked up by
 * string key or by integer, added to and removed from by string, and asked to create a new
 * document of a short-typed kind.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

namespace DocToHelp
{
    /// <summary>
    /// DefaultMember Item, together with DispId 0 on Item, makes Item the collection's default
    /// value for late-bound callers. C# still has to call Item(key) by name, because Item is a
    /// method, not an indexer.
    /// </summary>
    [Guid("2889DE71-C4B8-446C-8CC4-2B89262C86C3")]
    [ComImport]
    [DefaultMember("Item")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Documents : IEnumerable
    {
        // Properties
        [DispId(4)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
        }

        // Methods
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        Document Add([MarshalAs(UnmanagedType.BStr)] string Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void Remove([MarshalAs(UnmanagedType.BStr)] string Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Item([MarshalAs(UnmanagedType.BStr)] string Index);
        /// <summary>
        /// Index is the integer-keyed lookup, matching the int type of Document.ID. Item is the
        /// string-keyed one.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Document Index(int ID);
        /// <summary>
        /// CreateNew reports its outcome as a bool rather than returning the new Document.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool CreateNew(short Type);
    }
}
