/*
 * Exposes a reported error as read-only COM values. It shares FileName (DispId 2) and TopicName
 * (DispId 3) with BrokenLink. Its int Topic sits at DispId 4, whereas BrokenLink's Topic is at 5,
 * so ids cannot be copied between the two.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DocToHelp
{
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("6A92F4F7-E030-484A-8452-DDC5EB446479")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Error
    {
        // Properties
        [DispId(1)]
        string Message
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        string FileName
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        string TopicName
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        int Topic
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
