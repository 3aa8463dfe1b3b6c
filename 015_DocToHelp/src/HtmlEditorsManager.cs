/*
 * Declares two COM dispatch interfaces: one for a list of HTML editors and one for a single editor
 * with a name and a command. Calls go through IDispatch by the dispatch ids given here, with
 * strings marshalled as BSTRs and editors as interface pointers. Editors are reached by position
 * through Count and Item, added with Add and removed with Remove. One editor can be marked as
 * default through the Default property or the isDefault argument of Add.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DocToHelp
{
    /// <summary>
    /// The list of HTML editors the options dialog shows and edits; editors are addressed by
    /// position.
    /// </summary>
    [Guid("1C5AD356-616D-4027-95C9-CEFD87C40C28")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HtmlEditorsManager
    {
        // Properties
        [DispId(1)]
        HtmlEditor Default
        {
            [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Each member is invoked by its DispId, not its name, so these numbers must match the COM
        /// object's; changing one makes calls reach a different member.
        /// </summary>
        [DispId(2)]
        bool UseDefaultEditorForAllDocs
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        // Methods
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int Count();
        /// <summary>
        /// Item takes a position, and Count gives the number of positions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        HtmlEditor Item(int index);
        /// <summary>
        /// Add returns the new editor's interface, so its Name and Command can be read or changed
        /// afterwards.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        HtmlEditor Add([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] string command, bool isDefault);
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Remove(int index);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool IsDefault([MarshalAs(UnmanagedType.Interface)] HtmlEditor editor);
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int LoadSystemEditors();
        /// <summary>
        /// The byName flag is passed through with the search string, and only a bool comes back,
        /// not the editor or its position.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool Exists([MarshalAs(UnmanagedType.BStr)] string findString, bool byName);
        /// <summary>
        /// The chosen name and command come back through out BSTR parameters, which are converted
        /// to strings; the bool is the call's own result.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool ChooseProgram([MarshalAs(UnmanagedType.BStr)] string initialDir, [MarshalAs(UnmanagedType.BStr)] out string name, [MarshalAs(UnmanagedType.BStr)] out string command);
    }

    /// <summary>
    /// Both string properties can be read and written, using dispatch ids 1 and 2.
    /// </summary>
    [Guid("CDA6201E-81FE-4F57-9F25-36F6F196DD44")]
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HtmlEditor
    {
        // Properties
        [DispId(1)]
        string Name
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(2)]
        string Command
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
