/*
 * Describes one keyword node as a read-only dispatch interface: every property has only a getter,
 * and each getter is forwarded by DISPID through IDispatch. Parent returns another Keyword and
 * Children returns a Keywords collection, so nodes can be walked as a tree. Topics returns a
 * Topics interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DocToHelp
{
    [TypeLibType(4096)]
    [InterfaceType((short)2)]
    [ComImport()]
    [GuidAttribute("2F6DBF69-BA0E-46F9-B676-8F341E34E120")]
    public interface Keyword
    {
        [DispIdAttribute(1)]
        string Name
        {
            [DispIdAttribute(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispIdAttribute(2)]
        string FullName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
        }

        [DispIdAttribute(6)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(6)]
            get;
        }

        [DispIdAttribute(7)]
        bool IsAuto
        {
            [DispIdAttribute(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Typed as Keyword itself, so a caller can climb the tree through repeated Parent reads,
        /// each a separate IDispatch call.
        /// </summary>
        [DispIdAttribute(3)]
        Keyword Parent
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [PreserveSig]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            get;
        }

        /// <summary>
        /// Returns the collection type from Keywords.cs, whose Add and Item hand back Keyword
        /// objects again.
        /// </summary>
        [DispIdAttribute(4)]
        Keywords Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [PreserveSig]
            [DispIdAttribute(4)]
            get;
        }

        [DispIdAttribute(5)]
        Topics Topics
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [PreserveSig]
            [DispIdAttribute(5)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
