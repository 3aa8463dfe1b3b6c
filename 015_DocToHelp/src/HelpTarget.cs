using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DocToHelp
{
    /// <summary>
    /// The project's current help target: its platform, folders, theme and named properties.
    /// </summary>
    [Guid("9B037B6C-55F9-4DB9-9A33-DDE731EAB4DC")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HelpTarget
    {
        // Properties
        [DispId(1)]
        PlatformConstants Platform
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        string OutputDir
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(3)]
        string TempPath
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        string BaseName
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        int CodePage
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        Theme Theme
        {
            [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        // Methods
        /// <summary>
        /// Same name and 16-bit VarType pair as Project.Properties; the value comes back as a
        /// VARIANT unpacked to object. get_Properties is the same member under its accessor name.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Properties([MarshalAs(UnmanagedType.BStr)] string Name, short VarType);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Properties([MarshalAs(UnmanagedType.BStr)] string Name, short VarType);
    }
}
