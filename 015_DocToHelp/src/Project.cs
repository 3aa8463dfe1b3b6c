/*
 * Declares a late-bound .NET view of a COM project object whose work is all done by an external
 * server. The interface has no bodies and no fields, so every property read and method call
 * crosses into the server through IDispatch under the member's DispId. Results come back as
 * scalars, as enums, or as further COM interfaces that open the project's documents, topics,
 * styles, links and other collections. Strings travel as BSTRs and optional or loosely typed
 * values as VARIANTs, which interop converts to and from .NET types on each call.
 */
namespace DocToHelp
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because the interface is dispatch-only, calls bind by DispId rather than by vtable slot.
    /// Members can therefore be reordered or renamed here without effect, but each DispId must
    /// match the server's: a wrong id reaches another member or fails at call time with a
    /// COMException. The GUID is the identity used when a COM object is cast to this interface.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("B05F29AA-3796-4E34-85C2-FF4E88D5C434")]
    public interface Project
    {
        /// <summary>
        /// The server returns an integer that interop casts to the enum. A number with no named
        /// member still arrives as that number cast to the enum type.
        /// </summary>
        [DispId(1)]
        PlatformConstants Platform { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        /// <summary>
        /// Only a getter is declared, so assigning Path does not compile even if the server would
        /// accept a property put.
        /// </summary>
        [DispId(16)]
        string Path { [DispId(16), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The getter and setter share DispId 17. A read goes out as a property get and an
        /// assignment as a property put on the same id.
        /// </summary>
        [DispId(17)]
        string StatusBar { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] set; }

        [DispId(19)]
        bool ModularHub { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(23)]
        string Template { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DispIds mix hex and decimal. 0x1f is 31, so TempPath follows Template (23) while
        /// WordDocument (30) is declared further down. Compare ids as numbers when adding members,
        /// not by their position here.
        /// </summary>
        [DispId(0x1f)]
        string TempPath { [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x2c)]
        bool UseFullParser { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] get; }

        [DispId(0x2d)]
        bool IsAborted { [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x39)]
        string StyleSheet { [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The ids are not contiguous in declaration order. 60 follows StyleSheet at 0x39 (57),
        /// while 58 and 59 appear later as AddTemplate (0x3a) and AddStyleSheet (0x3b).
        /// </summary>
        [DispId(60)]
        int GDICharSet { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }

        [DispId(0x43)]
        int GlossaryTermsTopic { [DispId(0x43), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x45)]
        int DefaultTopic { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x45)] get; }

        [DispId(0x47)]
        bool IsSharedMultiAuthor { [DispId(0x47), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Each read is a fresh dispatch call that returns a runtime callable wrapper over the
        /// server's interface pointer. Storing the result in a local avoids repeated cross-process
        /// or cross-apartment calls inside loops. The wrapper holds its COM reference until it is
        /// collected or released with Marshal.ReleaseComObject.
        /// </summary>
        [DispId(2)]
        Documents Documents { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)] get; }

        /// <summary>
        /// Styles is an indexed property of the server (DispId 3), read through its accessor
        /// get_Styles, which is how callers name it. The optional VARIANT argument may be omitted,
        /// in which case interop passes Type.Missing as a "parameter not found" VARIANT instead of
        /// null.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Styles get_Styles([MarshalAs(UnmanagedType.Struct), Optional] object All);

        [DispId(4)]
        Keywords Keywords { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)] get; }

        [DispId(5)]
        Groups Groups { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(5)] get; }

        [DispId(6)]
        Topics Topics { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)] get; }

        [DispId(7)]
        Link ActiveLink { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(7)] get; }

        [DispId(8)]
        Topic ActiveTopic { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(8)] get; }

        /// <summary>
        /// This call takes no arguments and returns nothing. Any effect it has on the project is
        /// decided entirely by the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(9)]
        void Abort();
        /// <summary>
        /// An omitted Value goes out as a missing-parameter VARIANT. Passing null instead sends an
        /// empty VARIANT, which the server receives as a different value.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Print([MarshalAs(UnmanagedType.Struct), Optional] object Value);

        [DispId(11)]
        Attributes Attributes { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(11)] get; }

        /// <summary>
        /// The message crosses as a BSTR. A null .NET string becomes a null BSTR pointer rather
        /// than an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(12)]
        void LogMessage([MarshalAs(UnmanagedType.BStr)] string Message);
        /// <summary>
        /// Both counts are sent as they are. Nothing here checks that Count lies between zero and
        /// Total, so any such range rule belongs to the server.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LogProgress(int Count, int Total);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(14)]
        void LogEndProgress();

        [DispId(15)]
        Document ActiveDocument { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)] get; }

        /// <summary>
        /// Message is required. Type and TopicID may each be left out independently, and omitted
        /// ones reach the server as missing-parameter VARIANTs.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LogError([MarshalAs(UnmanagedType.BStr)] string Message, [Optional, MarshalAs(UnmanagedType.Struct)] object Type, [Optional, MarshalAs(UnmanagedType.Struct)] object TopicID);

        [DispId(20)]
        MergeFiles MergeFiles { [return: MarshalAs(UnmanagedType.Interface)] [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The query text goes to the server unchanged as one BSTR. No result is returned, so
        /// failures surface only as a COMException from the dispatch call.
        /// </summary>
        [DispId(0x15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExecuteSQL([MarshalAs(UnmanagedType.BStr)] string Query);

        [DispId(0x16)]
        GlossaryTerms GlossaryTerms { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x16)] get; }

        /// <summary>
        /// The string parameter named Guid only shadows the System.Guid name inside this signature.
        /// The enum result is the server's integer cast without range checking.
        /// </summary>
        [DispId(0x18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        ConditionalTextConstants EvalCondition([MarshalAs(UnmanagedType.BStr)] string Guid);
        [DispId(0x19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DoEvents();

        /// <summary>
        /// The object comes back as a bare IDispatch with no declared interface. Its members are
        /// reachable only by late binding, through dynamic or Type.InvokeMember.
        /// </summary>
        [DispId(0x1a)]
        object Connection { [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0x1a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The VARIANT result is unboxed to whatever .NET type matches its variant type. For
        /// example, a VT_I4 arrives as an int and a VT_BSTR as a string, so callers must test or
        /// cast the returned object.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1b)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Properties([MarshalAs(UnmanagedType.BStr)] string Name, short VarType);

        [DispId(0x1c)]
        HelpTarget Target { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1c)] get; }

        /// <summary>
        /// Link is the only required argument. Either optional VARIANT may be omitted on its own,
        /// and the string result is converted from the returned BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x1d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HotSpot(int Link, [Optional, MarshalAs(UnmanagedType.Struct)] object pathRelativeTo, [MarshalAs(UnmanagedType.Struct), Optional] object Type);

        /// <summary>
        /// As with Connection, the result is an untyped dispatch object. Any use of it needs late
        /// binding.
        /// </summary>
        [DispId(30), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object WordDocument();

        [DispId(0x20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLinkTag([MarshalAs(UnmanagedType.BStr)] string pTitle);
        [DispId(0x21), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ExternalParseAfter();
        /// <summary>
        /// FHidden only marks this and the following members as hidden in type-library browsers.
        /// They dispatch exactly like visible members and are callable from .NET as normal.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x22), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSiblings([MarshalAs(UnmanagedType.BStr)] string context);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x23), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void AddSibling([MarshalAs(UnmanagedType.BStr)] string Name, [MarshalAs(UnmanagedType.BStr)] string Parent, int Topic);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        string GetSiblingsEx([MarshalAs(UnmanagedType.BStr)] string context);
        [DispId(0x25)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ClearContextTree();
        /// <summary>
        /// The interface declares an int result but gives it no meaning. Its interpretation is
        /// defined by the server.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x26)]
        int AttachTopic([MarshalAs(UnmanagedType.BStr)] string contextName, int Topic);
        [DispId(0x27)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ClearTopic(int Topic);
        /// <summary>
        /// Both strings travel as BSTRs and a new BSTR comes back. The .NET string passed in is
        /// never modified.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ConvertToTargetCodePage([MarshalAs(UnmanagedType.BStr)] string sourceStr, [MarshalAs(UnmanagedType.BStr)] string Style);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x29)]
        void RebuildTOC();
        [DispId(0x2a), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddCmdResult([MarshalAs(UnmanagedType.BStr)] string strCmd);
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x2b), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ResetCmdResults();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x2e)]
        WindowTypeConstants GetWindowType(int linkID);
        [return: MarshalAs(UnmanagedType.BStr)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x2f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        string AreaHotSpot(int linkID, [Optional, MarshalAs(UnmanagedType.Struct)] object pathRelativeTo);
        [DispId(0x30), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetResString(int ID);
        [DispId(0x31), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int IsModifiedCSS([MarshalAs(UnmanagedType.BStr)] string href);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(50), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int IsLeadByte(int Value);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x33), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        short ShowMessage([MarshalAs(UnmanagedType.BStr)] string Message, short Type);
        [DispId(0x34), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void SetContextIDString([MarshalAs(UnmanagedType.BStr)] string context, int Topic);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x35)]
        Topic FindLinkTag([MarshalAs(UnmanagedType.BStr)] string LinkTag);
        /// <summary>
        /// Returns a wrapper for the matching Topic interface, or null if the server returns a null
        /// interface pointer.
        /// </summary>
        [DispId(0x36)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        Topic FindContextID(int ID);

        [DispId(0x37)]
        Application Application { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x37), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Value is packed into a VARIANT from its .NET runtime type. For example, a boxed int
        /// becomes VT_I4 and a string becomes VT_BSTR. The server's result comes back unboxed the
        /// same way Properties does.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x38)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object SetProperty([MarshalAs(UnmanagedType.BStr)] string Name, short VarType, [MarshalAs(UnmanagedType.Struct)] object Value);
        [DispId(0x3a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int AddTemplate();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x3b)]
        int AddStyleSheet();
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x3d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        LinkStatusConstants GetLinkStatus(int Link);
        /// <summary>
        /// Text and Info are passed by reference as BSTRs, so the server can replace either one.
        /// The caller's variables hold the new strings after the call returns, and the int result
        /// is returned separately.
        /// </summary>
        [DispId(0x3e)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int ProcessText([MarshalAs(UnmanagedType.BStr)] ref string Text, int Style, [MarshalAs(UnmanagedType.BStr)] ref string Info);
        [DispId(0x3f), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int RebuildTOCNoException();
        /// <summary>
        /// Parent and Previous are plain integers sent as they are. Which node, if any, the
        /// returned interface stands for is decided by the server.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x40), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        TocNode GetTocNode(int Parent, int Previous);

        [DispId(0x41)]
        AKLinks AKLinks { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x41), TypeLibFunc(TypeLibFuncFlags.FHidden)] get; }

        [DispId(0x42)]
        GlossaryTopics GlossaryTopics { [return: MarshalAs(UnmanagedType.Interface)] [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x42)] get; }

        [DispId(0x44)]
        Windows Windows { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x44)] get; }

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(70), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Link GetLink(int linkID);
        [DispId(0x48)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int IsAuthorLinkTag([MarshalAs(UnmanagedType.BStr)] string LinkTag);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x49)]
        int IsAuthorContextID(int ID);
        /// <summary>
        /// The server's VARIANT_BOOL result is converted to bool, so any nonzero server value reads
        /// as true.
        /// </summary>
        [DispId(0x4a)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool GetLatestVersion();
        [DispId(0x4b), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        bool CheckIn();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4c)]
        int GetWordVersion();

        [DispId(0x4d)]
        Variables Variables { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x4d)] get; }

        [DispId(0x4e)]
        RichTextVariables RichTextVariables { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x4e)] get; }

        /// <summary>
        /// These five members are declared side by side, but the interface enforces no call order
        /// among them. Any sequence they depend on is kept by the server, and a caller here sees
        /// only independent dispatch calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x4f)]
        bool TagTopicRelationsFirst();
        [DispId(80), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        bool TagTopicRelationsNext();
        [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x51)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TagTopicRelationsCurrentTag();
        [DispId(0x52), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        int TagTopicRelationsCurrentTopic();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(0x53), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void TagTopicRelationsDispose();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x54)]
        bool IsWhiteSpace([MarshalAs(UnmanagedType.BStr)] string Text);
        /// <summary>
        /// The source path goes out as a BSTR and the server's answer comes back as a new string.
        /// No path checks or normalization happen on the .NET side.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x55), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOutputPath([MarshalAs(UnmanagedType.BStr)] string SourcePath);
    }
}
