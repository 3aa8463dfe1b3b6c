/*
 * Declares a dispatch-only COM interface to an application's automation object. None of its
 * members has a managed body: each call is forwarded by its DISPID through IDispatch to the COM
 * object behind the runtime callable wrapper. The members are file and project calls, command
 * calls keyed by integer IDs, and queries that return bool, string or int. ActiveProject hands
 * back a Project interface. String parameters travel as BSTRs and object parameters as VARIANTs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DocToHelp
{
    /// <summary>
    /// This must equal the IID that the application registers. Because of ComImport, casting a COM
    /// object to IDocToHelp queries for exactly this IID, and the cast fails with
    /// InvalidCastException if the object does not support it.
    /// </summary>
    [GuidAttribute("88E9C553-E0A8-4C95-90F9-08885E241339")]
    [TypeLibTypeAttribute(4096)]
    [InterfaceTypeAttribute((short)2)]
    [ComImport()]
    public interface IDocToHelp
    {
        [PreserveSig]
        [DispIdAttribute(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Create([MarshalAs(UnmanagedType.BStr)] string FileName);

        [PreserveSig]
        [DispIdAttribute(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Open([MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// The project open in the application (null when none is).
        /// </summary>
        [DispIdAttribute(3)]
        Project ActiveProject { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispIdAttribute(3)] get; }

        [PreserveSig]
        [DispIdAttribute(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Make();

        [PreserveSig]
        [DispIdAttribute(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void View();

        /// <summary>
        /// Both trailing VARIANT parameters are Optional. A C# caller may leave them out, and
        /// Type.Missing is then passed, which reaches COM as a missing argument. The VARIANT result
        /// comes back as an object, and an empty VARIANT becomes null.
        /// </summary>
        [PreserveSig]
        [DispIdAttribute(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object RunCommand(int ID, [Optional, MarshalAs(UnmanagedType.Struct)] object SourceWindow, [Optional, MarshalAs(UnmanagedType.Struct)] object @params);

        [PreserveSig]
        [DispIdAttribute(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenDocument([MarshalAs(UnmanagedType.BStr)] string FileName);

        [PreserveSig]
        [DispIdAttribute(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteSQL([MarshalAs(UnmanagedType.BStr)] string Query);

        /// <summary>
        /// The DateTime result is marshaled from an OLE Automation DATE value.
        /// </summary>
        [PreserveSig]
        [DispIdAttribute(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        DateTime GetModifiedDate([MarshalAs(UnmanagedType.BStr)] string FileName);

        [PreserveSig]
        [DispIdAttribute(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string EvalPreviewString([MarshalAs(UnmanagedType.BStr)] string Text);

        [PreserveSig]
        [DispIdAttribute(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Close();

        [PreserveSig]
        [DispIdAttribute(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Quit();

        [PreserveSig]
        [DispIdAttribute(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Rebuild();

        /// <summary>
        /// Component crosses as the enum's underlying int, 0 or 1, and both bools cross as
        /// VARIANT_BOOL.
        /// </summary>
        [PreserveSig]
        [DispIdAttribute(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool VerifyLicense(DocToHelp.LicenseConstants Component, bool ShowMessage);

        /// <summary>
        /// 64 is TypeLibFuncFlags.FHidden. This member and the others that carry the flag remain
        /// callable but are hidden from object browsers.
        /// </summary>
        [PreserveSig]
        [DispIdAttribute(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)64)]
        void SelectNodeInTopicTree(int ID);

        [PreserveSig]
        [DispIdAttribute(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)64)]
        void ChangeMainWindow();

        /// <summary>
        /// Unlike RunCommand, this takes only the ID, with no window or params VARIANTs.
        /// </summary>
        [PreserveSig]
        [DispIdAttribute(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object RunCommandHidden(int ID);

        [PreserveSig]
        [DispIdAttribute(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool AddDocument(int ID);

        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool RemoveDocument(int ID);

        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShiftDocument(int ID, int direction);

        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveDocument(int source, int Parent, int after);

        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OpenNewDocument();

        /// <summary>
        /// Returns a COM interface pointer, which the runtime wraps so that the caller receives an
        /// HtmlEditorsManager object.
        /// </summary>
        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(34)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        HtmlEditorsManager GetHtmlEditorsManager();

        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CheckInvalidDocuments();

        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(37)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ShowThemeEditor();

        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(39)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBuiltInHeadingStyle(int styleIdx);

        [DispIdAttribute(42)]
        [PreserveSig]
        [TypeLibFunc((short)64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BuildStop();

        [DispIdAttribute(45)]
        [PreserveSig]
        [TypeLibFunc((short)64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenWordTopic(int Topic);

        [DispIdAttribute(46)]
        [PreserveSig]
        [TypeLibFunc((short)64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ViewErrorFile();

        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(47)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CheckHtmlEditors();

        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(48)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CheckTarget();

        /// <summary>
        /// Takes the same BSTR FileName as Open, but returns a bool where Open returns nothing.
        /// </summary>
        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(49)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool OpenInternal([MarshalAs(UnmanagedType.BStr)] string FileName);

        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ViewTarget();

        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsTopicDeleted(int lTopic);

        [TypeLibFunc((short)64)]
        [DispIdAttribute(52)]
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RestoreMainWindow();

        /// <summary>
        /// Has the same three parameters and Optional rules as RunCommand, but returns no result to
        /// the caller.
        /// </summary>
        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RunCommandDeferred(int ID, [Optional, MarshalAs(UnmanagedType.Struct)] object SourceWindow, [Optional, MarshalAs(UnmanagedType.Struct)] object @params);

        [PreserveSig]
        [DispIdAttribute(56)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CompileFile(int ID);

        /// <summary>
        /// Pairs a BSTR text with an int lTopic, the same parameter name that IsTopicDeleted uses.
        /// </summary>
        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowMessage([MarshalAs(UnmanagedType.BStr)] string Message, int lTopic);

        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CheckViewTarget();

        /// <summary>
        /// Takes the same BSTR FileName as Create, but returns an int where Create returns nothing.
        /// </summary>
        [DispIdAttribute(61)]
        [PreserveSig]
        [TypeLibFunc((short)64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int CreateNoException([MarshalAs(UnmanagedType.BStr)] string FileName);

        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(62)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsCommunityEdition();

        [PreserveSig]
        [DispIdAttribute(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)64)]
        void ToolsOptions();

        /// <summary>
        /// Like CreateNoException, this returns an int for the given FileName.
        /// </summary>
        [PreserveSig]
        [TypeLibFunc((short)64)]
        [DispIdAttribute(65)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int UpgradeProject([MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// Path travels as a BSTR, and the bool result crosses as VARIANT_BOOL.
        /// </summary>
        [PreserveSig]
        [DispIdAttribute(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)64)]
        bool IsSourcePath([MarshalAs(UnmanagedType.BStr)] string Path);
    }
}
