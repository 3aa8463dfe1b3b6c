/*
 * Describes one source document as a COM dispinterface. It gives read-only facts about the
 * document, its style, topic and topics collection, plus compile and topic-update calls.
 * Properties and methods share one DispId space, and late-bound calls find members by that number,
 * not by name. Each DispId must therefore stay as the type library defines it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DocToHelp
{
    /// <summary>
    /// The Guid must match the type library's interface id, because a cast from the COM object
    /// queries for it.
    /// </summary>
    [Guid("FBF47192-2C7B-4937-A875-F1C732BA288A")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface Document
    {
        // Properties
        [DispId(1)]
        string Name
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(2)]
        Topics Topics
        {
            // MarshalAs Interface hands back the COM object typed as Topics, the same collection
            // type Group.Topics returns.
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(4)]
        string Path
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(5)]
        string RTFPath
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// ID is an int, the same type Documents.Index takes, while Documents.Item looks up by
        /// string.
        /// </summary>
        [DispId(6)]
        int ID
        {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(10)]
        string OutputPath
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
            get;
        }

        [DispId(12)]
        int Order
        {
            [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Type is declared as the SourceTypes enum, whereas Documents.CreateNew takes its kind as
        /// a plain short.
        /// </summary>
        [DispId(13)]
        SourceTypes Type
        {
            [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(14)]
        bool SingleTopic
        {
            [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(15)]
        Style Style
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(16)]
        string Title
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
            get;
        }

        [DispId(17)]
        Topic Topic
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(18)]
        string BaseName
        {
            [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(19)]
        int Level
        {
            [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Valid is a 16-bit short, not a bool, so C# needs an explicit comparison before it can be
        /// used in a condition.
        /// </summary>
        [DispId(21)]
        short Valid
        {
            [DispId(21), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is the only property with a setter. Assigning it makes a property-put call through
        /// IDispatch with DispId 24.
        /// </summary>
        [DispId(24)]
        string Condition
        {
            [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        [DispId(25)]
        bool Variable
        {
            [DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(26)]
        string VariablePath
        {
            [DispId(26), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(28)]
        string PluginType
        {
            [DispId(28), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        // Methods
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Compile();
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void PreCompile();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)]
        void PostCompile();
        /// <summary>
        /// Takes a title, style and alternate title as BSTRs plus a FullUpdate flag, and returns an
        /// int. UpdateTopicInfo and UpdateTopicInfoXml take the same four leading arguments.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int UpdateTopic([MarshalAs(UnmanagedType.BStr)] string Title, [MarshalAs(UnmanagedType.BStr)] string Style, [MarshalAs(UnmanagedType.BStr)] string AltTitle, bool FullUpdate);
        /// <summary>
        /// Properties is a method, not a property. It takes a name and a short and returns the
        /// value as a VARIANT, so the managed result is an object the caller must cast.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Properties([MarshalAs(UnmanagedType.BStr)] string Name, short VarType);
        /// <summary>
        /// FHidden hides this member from type-library browsers only. It stays callable from code
        /// like any other member.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(20)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void Update(bool SingleTopic, int Style, [MarshalAs(UnmanagedType.BStr)] string Title);
        /// <summary>
        /// Adds an int autoID to UpdateTopic's arguments. pInfo is a BSTR passed by reference, so
        /// the call can replace the caller's string.
        /// </summary>
        [DispId(22)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int UpdateTopicInfo([MarshalAs(UnmanagedType.BStr)] string Title, [MarshalAs(UnmanagedType.BStr)] string Style, [MarshalAs(UnmanagedType.BStr)] string AltTitle, bool FullUpdate, int autoID, [MarshalAs(UnmanagedType.BStr)] ref string pInfo);
        /// <summary>
        /// Extends UpdateTopicInfo's arguments with an XML id string and an XmlSeparation value.
        /// pInfo is again passed by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(23)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int UpdateTopicInfoXml([MarshalAs(UnmanagedType.BStr)] string Title, [MarshalAs(UnmanagedType.BStr)] string Style, [MarshalAs(UnmanagedType.BStr)] string AltTitle, bool FullUpdate, int autoID, [MarshalAs(UnmanagedType.BStr)] ref string pInfo, [MarshalAs(UnmanagedType.BStr)] string XmlId, XmlSeparation XmlSeparation);
        /// <summary>
        /// Open is also hidden and takes no arguments, so any effect shows only through the
        /// object's state.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(27)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void Open();
    }
}
