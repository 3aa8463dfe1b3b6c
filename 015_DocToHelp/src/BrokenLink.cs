/*
 * Exposes one broken link as read-only values fetched through IDispatch: four strings and two
 * integers. Nothing on it can be set.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DocToHelp
{
    /// <summary>
    /// Casting a COM object to this interface queries for this Guid, so it must match the type
    /// library's interface id or the cast fails.
    /// </summary>
    [Guid("5FCEAE9A-EE0A-4C84-9266-D14C99262116")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface BrokenLink
    {
        // Properties
        [DispId(1)]
        string Text
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        string FileName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
        }

        [DispId(3)]
        string TopicName
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        string StyleName
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Topic and Goto are plain 32-bit ints with no MarshalAs. The string properties arrive as
        /// BSTRs converted to string.
        /// </summary>
        [DispId(5)]
        int Topic
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        int Goto
        {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
