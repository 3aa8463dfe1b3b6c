/*
 * Declares COM types for driving a help-authoring application from .NET: dispatch interfaces, a
 * creatable class whose members have no C# bodies, and a sink that forwards event callbacks to
 * delegates. Each call on ApplicationClass is carried by the runtime to the COM object, with
 * strings passed as BSTRs and object arguments as VARIANTs. Events flow the other way: the server
 * calls the methods of IFireClassEvents_SinkHelper, which invoke whichever of its four delegate
 * fields is set. Within this namespace the name Attribute resolves to the interface below, ahead
 * of System.Attribute from the using directive.
 */
namespace DocToHelp {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;    using System.Collections;
    
    
    /// <summary>
    /// A late-bound collection interface; because it extends IEnumerable, a foreach over it calls
    /// GetEnumerator, which reaches the COM object through IDispatch.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("4A462213-167B-41D5-94FF-EC7B7CD1CB28")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface AKLinks : System.Collections.IEnumerable {
        
        /// <summary>
        /// Dispatch ID -4 is the COM standard DISPID_NEWENUM; the server hands back an
        /// IEnumVARIANT, and the custom marshaler wraps it as an IEnumerator so callers walk it
        /// like any .NET collection. The new modifier hides the inherited IEnumerable.GetEnumerator
        /// with this COM-bound version.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
        new System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Because of ComImport and FCanCreate, new ApplicationClass() asks COM to create the object
    /// whose class ID is this GUID, and every extern member is supplied by the runtime rather than
    /// by C#. ClassInterfaceType.None stops the runtime from generating a class interface, so the
    /// object is reached only through the interfaces listed. The ComSourceInterfaces string names
    /// the event source interface in the attribute's null-separated form, ending in a double null.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("9BE29AC0-ACEB-4744-8E22-81B35C3884C8")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfacesAttribute("DocToHelp.IFireClassEvents\0\0")]
    public class ApplicationClass : IDocToHelp, Application, IFireClassEvents_Event {

        /// <summary>
        /// The file name crosses to the server as a BSTR, so the runtime copies the managed string
        /// into COM memory for the call; what happens on an empty or missing path is decided by the
        /// server.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern void Create([MarshalAs(UnmanagedType.BStr)] string FileName);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern void Open([MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// Read-only; the getter is an extern call, so each read asks the server for its current
        /// project and wraps the returned interface pointer as a Project rather than reusing an
        /// earlier value.
        /// </summary>
        [DispIdAttribute(3)]
        public virtual extern Project ActiveProject { [return: MarshalAs(UnmanagedType.Interface)] [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispIdAttribute(3)] get; }

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        public virtual extern void Make();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        public virtual extern void View();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object RunCommand(int ID, [Optional] [MarshalAs(UnmanagedType.Struct)] object SourceWindow, [Optional] [MarshalAs(UnmanagedType.Struct)] object @params);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        public virtual extern void OpenDocument([MarshalAs(UnmanagedType.BStr)] string FileName);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(14)]
        public virtual extern void ExecuteSQL([MarshalAs(UnmanagedType.BStr)] string Query);

        /// <summary>
        /// The server's result comes back across COM as a DATE, which the marshaler converts to a
        /// DateTime.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        public virtual extern DateTime GetModifiedDate([MarshalAs(UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// The text goes out and the result comes back as BSTRs; the runtime copies each into or
        /// out of a managed string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(17)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string EvalPreviewString([MarshalAs(UnmanagedType.BStr)] string Text);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(21)]
        public virtual extern void Close();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        public virtual extern void Quit();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(23)]
        public virtual extern void Rebuild();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        public virtual extern bool VerifyLicense(LicenseConstants Component, bool ShowMessage);

        /// <summary>
        /// FHidden only hides the member from type-library browsers; it stays callable through this
        /// class like any other member, as do the other hidden methods below.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(26)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void SelectNodeInTopicTree(int ID);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(27)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void ChangeMainWindow();

        /// <summary>
        /// Like RunCommand it returns a VARIANT converted to object, but it takes only the command
        /// ID, with no window or parameter arguments.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(28)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object RunCommandHidden(int ID);

        /// <summary>
        /// Returns the server's bool; the int IDs here and in the other document methods are plain
        /// 32-bit values with no range check on this side.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(29)]
        public virtual extern bool AddDocument(int ID);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(30)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern bool RemoveDocument(int ID);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [DispIdAttribute(31)]
        public virtual extern void ShiftDocument(int ID, int direction);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(32)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void MoveDocument(int source, int Parent, int after);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [DispIdAttribute(33)]
        public virtual extern bool OpenNewDocument();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(34)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern HtmlEditorsManager GetHtmlEditorsManager();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(36)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern bool CheckInvalidDocuments();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [DispIdAttribute(37)]
        public virtual extern bool ShowThemeEditor();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [DispIdAttribute(39)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetBuiltInHeadingStyle(int styleIdx);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(42)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void BuildStop();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(45)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void OpenWordTopic(int Topic);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [DispIdAttribute(46)]
        public virtual extern void ViewErrorFile();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(47)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern bool CheckHtmlEditors();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(48)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern bool CheckTarget();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [DispIdAttribute(49)]
        public virtual extern bool OpenInternal([MarshalAs(UnmanagedType.BStr)] string FileName);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(50)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void ViewTarget();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(51)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern bool IsTopicDeleted(int lTopic);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(52)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void RestoreMainWindow();

        /// <summary>
        /// Same argument shape as RunCommand, optional VARIANTs included, but it returns nothing to
        /// the caller.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [DispIdAttribute(53)]
        public virtual extern void RunCommandDeferred(int ID, [Optional] [MarshalAs(UnmanagedType.Struct)] object SourceWindow, [Optional] [MarshalAs(UnmanagedType.Struct)] object @params);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(56)]
        public virtual extern void CompileFile(int ID);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [DispIdAttribute(57)]
        public virtual extern void ShowMessage([MarshalAs(UnmanagedType.BStr)] string Message, int lTopic);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(59)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern bool CheckViewTarget();

        /// <summary>
        /// Returns an int where Create returns nothing; the meaning of that value is set by the
        /// server.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [DispIdAttribute(61)]
        public virtual extern int CreateNoException([MarshalAs(UnmanagedType.BStr)] string FileName);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(62)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern bool IsCommunityEdition();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(63)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern void ToolsOptions();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        [DispIdAttribute(65)]
        public virtual extern int UpgradeProject([MarshalAs(UnmanagedType.BStr)] string FileName);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispIdAttribute(66)]
        [TypeLibFuncAttribute(TypeLibFuncFlags.FHidden)]
        public virtual extern bool IsSourcePath([MarshalAs(UnmanagedType.BStr)] string Path);

        /// <summary>
        /// The build events of IFireClassEvents_Event; the runtime joins them to the server's
        /// connection point.
        /// </summary>
        public virtual extern event IFireClassEvents_OnAbortEventHandler OnAbort;

        /// <summary>
        /// Each build event here carries one string, matching the single string argument the sink
        /// helper forwards to its delegate.
        /// </summary>
        public virtual extern event IFireClassEvents_OnBuildMessageEventHandler OnBuildMessage;

        public virtual extern event IFireClassEvents_OnBuildProgressEventHandler OnBuildProgress;

        public virtual extern event IFireClassEvents_OnBuildEndEventHandler OnBuildEnd;
    }

    /// <summary>
    /// Read-only dispatch interface; Name and Value are strings fetched from the server on each
    /// read, and Topics hands back another COM interface.
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("E4AA9FF7-477B-4B7F-A7A8-C13BAD688114")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Attribute {
        [DispIdAttribute(1)]
        string Name {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            get;
        }

        [DispIdAttribute(2)]
        string Value {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// The getter returns a COM interface pointer wrapped as Topics; each read is a fresh call
        /// to the server.
        /// </summary>
        [DispIdAttribute(3)]
        Topics Topics {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Implements the IFireClassEvents source interface as a managed object the server can call
    /// back into; with ClassInterfaceType.None, COM sees it only through that interface. Each
    /// callback checks its delegate first, so an event with no handler attached is dropped instead
    /// of throwing NullReferenceException.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class IFireClassEvents_SinkHelper : IFireClassEvents {
        
        /// <summary>
        /// One multicast delegate per event; combining several handlers into a field makes all of
        /// them run on each callback, in the order they were added.
        /// </summary>
        public IFireClassEvents_OnAbortEventHandler m_OnAbortDelegate;
        
        public IFireClassEvents_OnBuildMessageEventHandler m_OnBuildMessageDelegate;
        
        public IFireClassEvents_OnBuildProgressEventHandler m_OnBuildProgressDelegate;
        
        public IFireClassEvents_OnBuildEndEventHandler m_OnBuildEndDelegate;
        
        /// <summary>
        /// A public int connection value; the constructor starts it at zero and nothing in this
        /// class reads it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Takes no argument, unlike the three build callbacks, which each pass one string.
        /// </summary>
        public void OnAbort() {
            if ((this.m_OnAbortDelegate != null)) {
                this.m_OnAbortDelegate();
            }
        }
        
        /// <summary>
        /// Passes the server's string to the delegate unchanged; a null string is handed on as
        /// null.
        /// </summary>
        public void OnBuildMessage(string a) {
            if ((this.m_OnBuildMessageDelegate != null)) {
                this.m_OnBuildMessageDelegate(a);
            }
        }
        
        public void OnBuildProgress(string a) {
            if ((this.m_OnBuildProgressDelegate != null)) {
                this.m_OnBuildProgressDelegate(a);
            }
        }
        
        public void OnBuildEnd(string a) {
            if ((this.m_OnBuildEndDelegate != null)) {
                this.m_OnBuildEndDelegate(a);
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can make a sink; it starts with m_dwCookie at
        /// zero and every delegate null, so callbacks do nothing until a delegate field is set.
        /// </summary>
        internal IFireClassEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnAbortDelegate = null;
            this.m_OnBuildMessageDelegate = null;
            this.m_OnBuildProgressDelegate = null;
            this.m_OnBuildEndDelegate = null;
        }
    }
}
