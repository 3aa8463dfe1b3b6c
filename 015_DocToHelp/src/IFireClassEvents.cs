/*
 * Declares a dispatch-only COM interface with four notifications, DISPIDs 1 to 4, three of which
 * carry a single BSTR message. It also declares one managed delegate per notification, each with a
 * matching signature. The delegates are ComVisible(false), so they stay out of any type library
 * exported from this assembly.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DocToHelp
{
    [InterfaceType((short)2)]
    [ComImport()]
    [TypeLibType(4096)]
    [GuidAttribute("1CDE379F-05ED-4860-906F-63146E464506")]
    public interface IFireClassEvents
    {
        [DispIdAttribute(1)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnAbort();

        [DispIdAttribute(2)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnBuildMessage([MarshalAs(UnmanagedType.BStr)] string msg);

        [DispIdAttribute(3)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnBuildProgress([MarshalAs(UnmanagedType.BStr)] string msg);

        [DispIdAttribute(4)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnBuildEnd([MarshalAs(UnmanagedType.BStr)] string msg);
    }

    /// <summary>
    /// OnAbort is the only notification that takes no argument, so its delegate takes none either.
    /// </summary>
    [ComVisible(false)]
    public delegate void IFireClassEvents_OnAbortEventHandler();

    [ComVisible(false)]
    public delegate void IFireClassEvents_OnBuildEndEventHandler([MarshalAs(UnmanagedType.BStr)] string msg);

    [ComVisible(false)]
    public delegate void IFireClassEvents_OnBuildMessageEventHandler([MarshalAs(UnmanagedType.BStr)] string msg);

    [ComVisible(false)]
    public delegate void IFireClassEvents_OnBuildProgressEventHandler([MarshalAs(UnmanagedType.BStr)] string msg);
}
