/*
 * Declares a late-bound .NET view of a topic object that lives in an external COM automation
 * server. A caller casts a runtime callable wrapper to this interface, and each property access or
 * method call is dispatched through IDispatch::Invoke using the DispId on that member rather than
 * through a vtable slot. The interface holds no state of its own. Every getter and setter reads or
 * writes the server's topic. The object-valued properties hand back further COM interfaces, such
 * as Keywords or MapNumbers, for that topic. Strings cross as BSTRs and optional object arguments
 * as VARIANTs.
 */
using DocToHelp;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DocToHelp
{
    /// <summary>
    /// The Guid is the interface ID the runtime requests through QueryInterface when a COM object
    /// is cast to Topic, so it must match the server's type library. InterfaceIsIDispatch makes
    /// member order irrelevant and leaves the DispIds as the only binding. Changing a DispId
    /// silently redirects the call to a different server member.
    /// </summary>
    [ComImport, Guid("5173A8B3-BCE0-4177-8498-5689B91EC663"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface Topic
    {
        /// <summary>
        /// Title has only a getter, so it cannot be assigned from .NET. The writable DisplayTitle,
        /// ContentsTitle and TopicTitle are separate dispatch members with their own DispIds.
        /// </summary>
        [DispId(1)]
        string Title
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            get;
        }

        /// <summary>
        /// The getter and setter share DispId 2. IDispatch tells them apart by the property-get
        /// versus property-put invoke flag, not by the ID, so both accessors must carry the same
        /// number.
        /// </summary>
        [DispId(2)]
        string Key
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            set;
        }

        [DispId(3)]
        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
            set;
        }

        /// <summary>
        /// Cancel is a writable flag on the server's topic. Any effect of setting it is decided by
        /// the server, since this declaration only forwards the value.
        /// </summary>
        [DispId(4)]
        bool Cancel
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            set;
        }

        /// <summary>
        /// ID is read-only here. No accessor on this interface changes it.
        /// </summary>
        [DispId(5)]
        int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            get;
        }

        /// <summary>
        /// URL can be written through this setter or through SetURLNoException, which takes the
        /// same string but returns an int where the setter returns nothing.
        /// </summary>
        [DispId(13)]
        string URL
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            set;
        }

        /// <summary>
        /// Anchor has no setter or parameter. GetAnchorEx is the separate member that accepts a
        /// path string.
        /// </summary>
        [DispId(14)]
        string Anchor
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            get;
        }

        [DispId(19)]
        string DisplayTitle
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
            set;
        }

        [DispId(30)]
        string ContentsTitle
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
            set;
        }

        [DispId(20)]
        string Window
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
            get;
        }

        [DispId(23)]
        string HTML
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
            get;
        }

        [DispId(24)]
        string Jump
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(24)]
            get;
        }

        [DispId(25)]
        string ButtonLabel
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
            set;
        }

        [DispId(27)]
        bool SearchEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
            set;
        }

        [DispId(33)]
        string WinHelpMacro
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(33)]
            set;
        }

        [DispId(34)]
        string Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(34)]
            set;
        }

        /// <summary>
        /// The setter's DispId is written as 0x23, which is 35, so getter and setter still address
        /// the same dispatch member. The same hex-versus-decimal spelling recurs on later
        /// accessors, and each pair matches, for example 0x2e is 46 for TOCLevel.
        /// </summary>
        [DispId(35)]
        RelatedJumpsConstants RelatedJumps
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
            set;
        }

        /// <summary>
        /// The setter's 0x24 equals 36. AsciiName can also be written through
        /// SetAsciiNameNoException, which returns an int instead of being a plain property put.
        /// </summary>
        [DispId(36)]
        string AsciiName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
            set;
        }

        /// <summary>
        /// 0x25 is 37, so both accessors bind to the same member.
        /// </summary>
        [DispId(37)]
        bool Default
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(37)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
            set;
        }

        /// <summary>
        /// 0x26 is 38, matching the getter.
        /// </summary>
        [DispId(38)]
        string Condition
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
            set;
        }

        /// <summary>
        /// The getter's 0x2b is 43, the same member the property attribute names. There is no
        /// setter.
        /// </summary>
        [DispId(43)]
        string RelatedTitle
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)]
            get;
        }

        [DispId(44)]
        bool ContentsOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)]
            set;
        }

        /// <summary>
        /// TOCLevel is a plain int that is both readable and writable. Its 0x2e accessors equal the
        /// property's DispId 46.
        /// </summary>
        [DispId(46)]
        int TOCLevel
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2e)]
            set;
        }

        [DispId(52)]
        bool AutoMap
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
            set;
        }

        /// <summary>
        /// 0x35 is 53. This is a distinct member from Title (DispId 1), which cannot be written.
        /// </summary>
        [DispId(53)]
        string TopicTitle
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
            set;
        }

        [DispId(54)]
        string MergeFile
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)]
            set;
        }

        [DispId(55)]
        string TargetWindow
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)]
            get;
        }

        [DispId(56)]
        string AnchorUrl
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)]
            get;
        }

        /// <summary>
        /// Order is read-only, and its 0x39 getter equals 57.
        /// </summary>
        [DispId(57)]
        int Order
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
            get;
        }

        [DispId(58)]
        bool IsGlossary
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)]
            get;
        }

        [DispId(59)]
        string XmlId
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
            set;
        }

        /// <summary>
        /// FHidden hides these three getters in the type library so object browsers do not list
        /// them, but they stay callable through IDispatch. The explicit BStr return marshaling
        /// matches the usual default for strings on a COM interface.
        /// </summary>
        [DispId(60)]
        string CustomDisplayTitle
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(60), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(61)]
        string CustomContentsTitle
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x3d)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(62)]
        string CustomCondition
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x3e), TypeLibFunc(TypeLibFuncFlags.FHidden)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Parent is returned as an int, not as a Topic reference. Resolving it to an object is
        /// left to the caller.
        /// </summary>
        [DispId(63)]
        int Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)]
            get;
        }

        /// <summary>
        /// The property shares its name with its type. C# resolves XmlSeparation to the type in the
        /// declaration and to the member in member access.
        /// </summary>
        [DispId(0x40)]
        XmlSeparation XmlSeparation
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)]
            get;
        }

        [DispId(0x41)]
        string Breadcrumbs
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)]
            get;
        }

        /// <summary>
        /// Guid is a string property here, not a System.Guid. Any parsing or formatting into
        /// System.Guid is the caller's job.
        /// </summary>
        [DispId(0x42)]
        string Guid
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x42)]
            set;
        }

        /// <summary>
        /// Object-valued getters marshal the result as an interface pointer, which the runtime
        /// wraps in a runtime callable wrapper typed as the declared interface. Holding that
        /// reference keeps the server object alive until the wrapper is released.
        /// </summary>
        [DispId(6)]
        Document Document
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(7)]
        Style Style
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(7)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(8)]
        Keywords Keywords
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(9)]
        Groups Groups
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(9)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(12)]
        Attributes Attributes
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(12)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// TopicType returns the same Style interface as the Style property but uses DispId 15
        /// instead of 7, so the two can return different server objects.
        /// </summary>
        [DispId(15)]
        Style TopicType
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(15)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Headers (0x10, 16) and Footers (0x11, 17) are separate collections with adjacent
        /// DispIds.
        /// </summary>
        [DispId(0x10)]
        TopicHeaders Headers
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x10)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x11)]
        TopicFooters Footers
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x11)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(0x12)]
        RelatedTopics RelatedTopics
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x12)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// 0x1a is 26. Like the other collection getters, it has no setter, so the collection
        /// object is changed through its own interface.
        /// </summary>
        [DispId(0x1a)]
        MapNumbers MapNumbers
        {
            [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x1a)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Overwrite is an optional VARIANT. When a C# caller omits it, a missing-argument value is
        /// passed, leaving the behaviour to the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(10)]
        void AddContextID(int ID, [Optional, MarshalAs(UnmanagedType.Struct)] object Overwrite);
        /// <summary>
        /// Overwrite is required here, unlike in AddContextID. Only IsAnchor may be omitted.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void AddLinkTag([MarshalAs(UnmanagedType.BStr)] string Tag, bool Overwrite, [Optional, MarshalAs(UnmanagedType.Struct)] object IsAnchor);
        /// <summary>
        /// The meaning of the returned int and of StyleOrKind is set by the COM server. This
        /// declaration only fixes the argument types and order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x15)]
        int MarkText(int StyleOrKind, [MarshalAs(UnmanagedType.BStr)] string Text, [MarshalAs(UnmanagedType.BStr)] string Tag, [Optional, MarshalAs(UnmanagedType.Struct)] object Anchor);
        /// <summary>
        /// Takes the same parameters as MarkText but returns a BSTR instead of an int.
        /// </summary>
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MarkHotSpot(int StyleOrKind, [MarshalAs(UnmanagedType.BStr)] string Text, [MarshalAs(UnmanagedType.BStr)] string Tag, [Optional, MarshalAs(UnmanagedType.Struct)] object Anchor);
        /// <summary>
        /// ChangedText and pChangedKeyword are passed by reference as in/out BSTRs. C# requires
        /// them to be assigned before the call, and after it they hold whatever the server wrote
        /// back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x1c)]
        int MarkTextEx(int StyleOrKind, [MarshalAs(UnmanagedType.BStr)] string Text, [MarshalAs(UnmanagedType.BStr)] string Tag, [MarshalAs(UnmanagedType.BStr)] ref string ChangedText, [MarshalAs(UnmanagedType.BStr)] ref string pChangedKeyword);
        /// <summary>
        /// Same in/out pair as MarkTextEx, but with a string result like MarkHotSpot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x1d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MarkHotSpotEx(int StyleOrKind, [MarshalAs(UnmanagedType.BStr)] string Text, [MarshalAs(UnmanagedType.BStr)] string Tag, [MarshalAs(UnmanagedType.BStr)] ref string ChangedText, [MarshalAs(UnmanagedType.BStr)] ref string pChangedKeyword);
        /// <summary>
        /// This hidden variant adds a third by-reference BSTR, pInfo, after the two carried over
        /// from MarkTextEx.
        /// </summary>
        [DispId(0x1f), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        int MarkTextInfo(int StyleOrKind, [MarshalAs(UnmanagedType.BStr)] string Text, [MarshalAs(UnmanagedType.BStr)] string Tag, [MarshalAs(UnmanagedType.BStr)] ref string ChangedText, [MarshalAs(UnmanagedType.BStr)] ref string pChangedKeyword, [MarshalAs(UnmanagedType.BStr)] ref string pInfo);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x20)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MarkHotSpotInfo(int StyleOrKind, [MarshalAs(UnmanagedType.BStr)] string Text, [MarshalAs(UnmanagedType.BStr)] string Tag, [MarshalAs(UnmanagedType.BStr)] ref string ChangedText, [MarshalAs(UnmanagedType.BStr)] ref string pChangedKeyword, [MarshalAs(UnmanagedType.BStr)] ref string pInfo);
        /// <summary>
        /// 0x27 is 39. The Ex getters (39, 40 and 0x29 = 41) each take a path string, while the
        /// Jump, Anchor and HTML properties take none.
        /// </summary>
        [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetJumpEx([MarshalAs(UnmanagedType.BStr)] string pathRelativeTo);
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAnchorEx([MarshalAs(UnmanagedType.BStr)] string pathRelativeTo);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x29)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHTMLEx([MarshalAs(UnmanagedType.BStr)] string pathRelativeTo);
        /// <summary>
        /// Exclude takes no arguments and returns nothing, so any outcome can only be observed
        /// through later reads of the topic.
        /// </summary>
        [DispId(0x2a), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void Exclude();
        /// <summary>
        /// Takes an attribute name as a BSTR and returns an int whose values are defined by the
        /// server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x2d), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        int HasHTMLEntry([MarshalAs(UnmanagedType.BStr)] string Attribute);
        /// <summary>
        /// pInfo is by-reference, so the caller supplies an initial string and reads back the
        /// server's value after the call.
        /// </summary>
        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void Update([MarshalAs(UnmanagedType.BStr)] ref string pInfo);
        /// <summary>
        /// Same arguments as AddLinkTag (DispId 11), but returns an int where AddLinkTag returns
        /// nothing. The int is the server's result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x30)]
        int AddLinkTagNoException([MarshalAs(UnmanagedType.BStr)] string Tag, bool Overwrite, [Optional, MarshalAs(UnmanagedType.Struct)] object IsAnchor);
        /// <summary>
        /// Mirrors AddContextID (DispId 10) with the same optional Overwrite VARIANT, but returns
        /// an int.
        /// </summary>
        [DispId(0x31), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        int AddContextIDNoException(int ID, [Optional, MarshalAs(UnmanagedType.Struct)] object Overwrite);
        /// <summary>
        /// DispId 50 is distinct from the URL property's 13, so this is a method call, not a
        /// property put.
        /// </summary>
        [DispId(50), TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        int SetURLNoException([MarshalAs(UnmanagedType.BStr)] string URL);
        /// <summary>
        /// 0x33 is 51. This is the method counterpart of the AsciiName setter (DispId 36) and
        /// returns an int instead of void.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x33)]
        int SetAsciiNameNoException([MarshalAs(UnmanagedType.BStr)] string AsciiName);
    }
}
