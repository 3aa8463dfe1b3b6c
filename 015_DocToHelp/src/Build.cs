/*
 * Declares the managed view of a COM automation library: int-backed enums whose numbers are passed
 * to and returned from the library, and dispatch-only interfaces for related topics, rich-text
 * variables, styles, themes and contents nodes. The interfaces have no bodies; the runtime
 * implements each one on the wrapper of a COM object and sends every member call through
 * IDispatch::Invoke, picking the member by its DispId rather than by its name or position. The
 * collections give a DispId -4 enumerator, which a custom marshaler turns into a managed
 * IEnumerator so foreach can walk them. Most members return or take strings, ints, bools, these
 * enums or other interfaces declared here.
 */
namespace DocToHelp
{
    /// <summary>
    /// Five values, 0 through 4, with no gaps. Because the enum is int-backed, any int casts into
    /// it without error, so a switch over a value read from COM still needs a default branch for
    /// numbers outside 0–4.
    /// </summary>
    public enum RelatedJumpsConstants : int
    {
        /// <summary>
        /// Zero is the default of any enum, so a field of this type that is never assigned reads as
        /// d2hRelatedJumpsNone.
        /// </summary>
        d2hRelatedJumpsNone = 0,
        d2hRelatedJumpsAuto = 1,
        /// <summary>
        /// AutoCustom (2) and CustomAuto (3) use the same two words in opposite order but are
        /// separate values, not flags: Auto (1) combined with Custom (4) by bitwise or gives 5,
        /// which has no name here.
        /// </summary>
        d2hRelatedJumpsAutoCustom = 2,
        d2hRelatedJumpsCustomAuto = 3,
        d2hRelatedJumpsCustom = 4,
    }

    /// <summary>
    /// ComImport with InterfaceIsIDispatch means the runtime supplies the implementation and routes
    /// each member through IDispatch by its DispId. The Guid is the interface identity the runtime
    /// asks the COM object for when an object is cast to this type, so it has to match the
    /// library's type information.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("8BFA00A9-58C3-436B-9210-101B730AA8DB")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface RelatedTopics : global::System.Collections.IEnumerable
    {
        /// <summary>
        /// The property and its getter both carry DispId 1, the number the call is dispatched by.
        /// Renaming Count leaves calls working; changing the number sends them to a different
        /// member of the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
    
        /// <summary>
        /// DispId -4 is the standard automation number for a collection's enumerator. The custom
        /// marshaler wraps the IEnumVARIANT the object returns as a managed IEnumerator, and the
        /// new modifier hides IEnumerable.GetEnumerator so foreach over this interface binds here.
        /// The marshaler is named in a string, so a mistake in it shows up only at run time.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Three members, each marked hidden with FHidden; that flag only keeps them out of
    /// type-library browsers and does not stop code from calling them.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [global::System.Runtime.InteropServices.Guid("2C958C78-B6AC-4315-9CB9-A54279D9C16F")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface RichTextVariables
    {
        /// <summary>
        /// Returned as an interface pointer and seen as the Documents type; the getter repeats
        /// DispId 1 so the read dispatches to that number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        global::DocToHelp.Documents Documents { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Name goes in as a BSTR; Text is passed by reference, so the COM object can write a new
        /// string back into the caller's variable, which means callers pass a variable rather than
        /// a literal. Unlike Styles.Item, the result is a bool, not an object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        bool Item([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Text);

        /// <summary>
        /// Reset takes no arguments and returns nothing, so nothing about its effect is visible at
        /// the call site; DispId 3 follows Documents (1) and Item (2).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        void Reset();
    }

    /// <summary>
    /// The values are -1, 0 and 1 but are listed 0, -1, 1, so sorting or comparing members with
    /// &lt; does not follow the listed order: d2hScaleInBuild (-1) sorts before d2hNoScale (0).
    /// d2hNoScale, being 0, is the default.
    /// </summary>
    public enum ScaleGraphicsTypeConstants : int
    {
        d2hNoScale = 0,
        d2hScaleInBuild = -1,
        d2hScaleInTarget = 1,
    }

    /// <summary>
    /// Numbers run 0 to 6, then 9, 10 and 12; 11 has no name. Casting an int from a gap, for
    /// example (SourceTypes)11, gives an unnamed value for which Enum.IsDefined returns false and
    /// ToString prints the digits.
    /// </summary>
    public enum SourceTypes : int
    {
        /// <summary>
        /// As 0, d2hSourceDoc is what any SourceTypes field holds before it is assigned.
        /// </summary>
        d2hSourceDoc = 0,
        d2hSourceDot = 1,
        d2hSourceRTF = 2,
        /// <summary>
        /// sourceHTML is declared with this same value 3, so when a 3 is turned back into a name
        /// with ToString or Enum.GetName either name may come out; compare the enum values, not
        /// their names as strings.
        /// </summary>
        d2hSourceHTML = 3,
        d2hSourceCSS = 4,
        d2hSourceXML = 5,
        d2hSourceDitaMap = 6,
        /// <summary>
        /// Pluggable takes 9, leaving 7 and 8 unnamed in this enum, and XHTML follows at 10.
        /// </summary>
        d2hSourcePluggable = 9,
        d2hSourceXHTML = 10,
        // The engine's table of contents as a document: its topics' URLs are not relative to a
        // source folder. No caller gives its number; it is set apart from the source types.
        ST_TOC = 12,
        // The name the variables tab compares a document's type with.
        sourceHTML = d2hSourceHTML,
    }

    /// <summary>
    /// The kinds of source documents as the project's files tab maps them to SourceTypes: Word,
    /// HTML and XML keep their SourceTypes numbers; Document and IndexDocument take the two numbers
    /// SourceTypes skips.
    /// </summary>
    public enum SourceMapType : int
    {
        MSWord = SourceTypes.d2hSourceDoc,
        HTML = SourceTypes.d2hSourceHTML,
        XML = SourceTypes.d2hSourceXML,
        /// <summary>
        /// Cast across to SourceTypes, 7 and 8 land in that enum's gap, so
        /// (SourceTypes)SourceMapType.Document has no name there and prints as 7.
        /// </summary>
        Document = 7,
        IndexDocument = 8,
    }

    /// <summary>
    /// One style's settings, 34 properties with DispIds 1 to 34 in declaration order. Seven of them
    /// have only a getter; the rest can also be set. Each get or set is its own Invoke call on the
    /// COM object, so setting several flags means several calls.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("F21D9829-D073-4AB3-9FB7-DCBF77F4A7B6")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface Style
    {
        /// <summary>
        /// Name has no setter, so a style cannot be renamed through this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }

        /// <summary>
        /// Get-only and typed as StyleTypeConstants, the same type Styles.Add takes when a style is
        /// created, so this interface offers no way to change a style's kind afterwards.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        global::DocToHelp.StyleTypeConstants Type { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// IsCharacter and IsParagraph are separate read-only flags; nothing in this code ties one
        /// to the other, so read each one rather than deriving it from the other.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        bool IsCharacter { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        /// <summary>
        /// IsParagraph takes DispId 4, right after IsCharacter; both have only getters, like Name
        /// and Type before them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        bool IsParagraph { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }

        /// <summary>
        /// The first of the settable properties. The getter and setter both carry the property's
        /// DispId 5; the same pairing repeats for every settable member below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        bool AutoLink { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            set;
        }

        /// <summary>
        /// AutoKeyword, DispId 6, is a settable bool like AutoLink; writing it sends a property-put
        /// for that number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        bool AutoKeyword { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        bool AutoNavigate { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        bool AutoButtons { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        bool AutoNext { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            set;
        }

        /// <summary>
        /// ContentsOnly is a settable bool; TocNode has a read-only IsContentsOnly of its own.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        bool ContentsOnly { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        bool AffectsAppearance { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        bool PageRef { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        bool AutoIndex { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            set;
        }

        /// <summary>
        /// The only settable string among the early members; a write sends the whole string as a
        /// BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        string Replacement { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        bool Untitled { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            set;
        }

        /// <summary>
        /// A read-only bool that sits beside TopicType, which returns a Style rather than a flag.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        bool IsTopicType { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        bool MidTopic { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        bool Nonscrolling { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        bool ExplicitAccess { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        bool Popup { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(20)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        bool AutoContextID { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(21)]
            set;
        }

        /// <summary>
        /// A read-only int. Styles.Index takes an int parameter also named ID, which is how a style
        /// can be looked up by number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        int ID { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(22)]
            get;
        }

        /// <summary>
        /// Returns another Style through an interface pointer, so the result is a second wrapper on
        /// which the same 34 members are available.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        global::DocToHelp.Style TopicType { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        bool OnlineOnly { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        bool MultiLink { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(25)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(26)]
        bool IsOutlineLevel { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(26)]
            set;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(27)]
        bool Hidden { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(27)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(27)]
            set;
        }

        /// <summary>
        /// Typed as BehaviorConstants, the same type Styles.AddCharacter takes when a character
        /// style is created, and settable here afterwards.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(28)]
        global::DocToHelp.BehaviorConstants Behavior { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(28)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(28)]
            set;
        }

        /// <summary>
        /// HTMLName is a settable string, separate from Name, which has no setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(29)]
        string HTMLName { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(29)]
            set;
        }

        /// <summary>
        /// Condition is a settable string like Replacement and HTMLName.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(30)]
        string Condition { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(30)]
            set;
        }

        /// <summary>
        /// Level is a short, passed as a 16-bit integer, so an int must be cast before it is
        /// assigned; in an unchecked context (short)40000 wraps to -25536, and that wrapped number
        /// is what gets sent.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        short Level { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(31)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(31)]
            set;
        }

        /// <summary>
        /// SuppressEmptyTopics is a settable bool with DispId 32.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        bool SuppressEmptyTopics { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(32)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(32)]
            set;
        }

        /// <summary>
        /// An int, unlike Level's short, so it takes the full 32-bit range.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(33)]
        int BuiltInIndex { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(33)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(33)]
            set;
        }

        /// <summary>
        /// Preformatted is the last member, with DispId 34, the highest in this interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(34)]
        bool Preformatted { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(34)]
            get;
            
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(34)]
            set;
        }
    }

    /// <summary>
    /// Special kinds are negative, -5 to -1, index-only is 0, the nine levels are 1 to 9, and body
    /// and heading text are 10 and 11. Because 0 is d2hStyleIndexOnly, an unassigned value of this
    /// type reads as IndexOnly, not as d2hStyleDefault (-5).
    /// </summary>
    public enum StyleTypeConstants : int
    {
        d2hStyleDefault = -5,
        d2hStyleKeyword = -4,
        d2hStyleGroup = -3,
        d2hStylePopup = -2,
        d2hStyleJump = -1,
        d2hStyleIndexOnly = 0,
        /// <summary>
        /// Each level's value equals its level number: (int)d2hStyleLevel3 is 3, and
        /// (StyleTypeConstants)n for n from 1 to 9 gives the matching level member.
        /// </summary>
        d2hStyleLevel1 = 1,
        d2hStyleLevel2 = 2,
        d2hStyleLevel3 = 3,
        d2hStyleLevel4 = 4,
        d2hStyleLevel5 = 5,
        d2hStyleLevel6 = 6,
        d2hStyleLevel7 = 7,
        d2hStyleLevel8 = 8,
        d2hStyleLevel9 = 9,
        /// <summary>
        /// Body text (10) and heading text (11) follow straight after d2hStyleLevel9, so a range
        /// check of 1 to 9 for heading levels leaves them out.
        /// </summary>
        d2hStyleBodyText = 10,
        d2hStyleHeadingText = 11,
        /// <summary>
        /// 99 stands apart; the numbers 12 to 98 have no name, so casting any of them gives an
        /// unnamed value.
        /// </summary>
        d2hStyleTopicType = 99,
    }

    /// <summary>
    /// A style collection that can be walked with foreach and searched by a string (Item, HTMLItem)
    /// or by an int (Index). It has no Count, unlike RelatedTopics, so counting its styles means
    /// enumerating them.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("4A706EF6-CD4A-4EAE-A270-00AF918ADF1F")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface Styles : global::System.Collections.IEnumerable
    {
        /// <summary>
        /// The same DispId -4 enumerator and custom marshaler as RelatedTopics.GetEnumerator, so
        /// foreach yields the collection's items through a managed IEnumerator.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Here the parameter named Index is a string, not a number; the new style comes back as a
        /// Style interface pointer with the kind given by Type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::DocToHelp.Style Add([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Index, global::DocToHelp.StyleTypeConstants Type);

        /// <summary>
        /// Remove takes the same kind of string as Add and Item, and returns nothing, so whether it
        /// removed anything shows only in later lookups.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        void Remove([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Index);

        /// <summary>
        /// Item has DispId 3, not 0, so it is not the collection's default member; callers have to
        /// name Item explicitly to look a style up by string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::DocToHelp.Style Item([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Index);

        /// <summary>
        /// The int overload of lookup; the method is called Index while elsewhere in this interface
        /// Index is the name of a string parameter, so the two are easy to confuse.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::DocToHelp.Style Index(int ID);

        /// <summary>
        /// Creates a style from a Behavior and a LinkType instead of a StyleTypeConstants, and
        /// returns it like Add does.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::DocToHelp.Style AddCharacter([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Index, global::DocToHelp.BehaviorConstants Behavior, global::DocToHelp.LinkTypeConstants LinkType);

        /// <summary>
        /// Hidden from type-library browsers by FHidden but still callable; it takes a string and
        /// returns a Style like Item.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::DocToHelp.Style HTMLItem([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Index);
    }

    /// <summary>
    /// Two read-only strings and two hidden methods; the attributes on the hidden methods are
    /// listed in a different order from other members, which does not change their meaning.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("A89EEEDA-7C0E-49BE-8C8A-76A926CFD9CA")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface Theme
    {
        /// <summary>
        /// TocHeader is read-only, with DispId 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string TocHeader { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }

        /// <summary>
        /// Both the file name and the result cross as BSTRs; the method returns a string rather
        /// than writing to a file or to a ref argument.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string GetFile([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// The result comes back in content itself, since it is passed by reference and the method
        /// returns nothing: the caller passes a variable, and after the call that variable holds
        /// whatever string the COM object wrote into it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EvalBodyString([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string content);

        /// <summary>
        /// Path is read-only, like TocHeader.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        string Path { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }
    }

    /// <summary>
    /// One contents entry, with all eleven members get-only. Links to other entries are ints
    /// (Parent, Previous), not TocNode references, so rebuilding the tree means matching those
    /// numbers against other nodes' ID values.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("8760A32F-B294-46D5-9C40-A05B328938EC")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface TocNode
    {
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        int ID { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }

        /// <summary>
        /// An int, not a node; finding the parent means looking for the node whose ID equals this
        /// number.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int Parent { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// Also an int, matched against ID the same way as Parent, which gives a node's place among
        /// its siblings.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        int Previous { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        string Title { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }

        /// <summary>
        /// A string as the COM object reports it; nothing here changes or resolves it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        string URL { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }

        /// <summary>
        /// IsContentsOnly and IsBook are read-only bools with DispIds 6 and 7.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        bool IsContentsOnly { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        bool IsBook { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }

        /// <summary>
        /// TopicID and Topic are two separate ints with DispIds 8 and 9; reading one does not fetch
        /// the other.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        int TopicID { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        int Topic { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            get;
        }

        /// <summary>
        /// TopicOrder is another int, read separately from TopicID and Topic.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        int TopicOrder { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
        }

        /// <summary>
        /// TargetWindow is the last member, a read-only string with DispId 11.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        string TargetWindow { 
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
        }
    }

}
