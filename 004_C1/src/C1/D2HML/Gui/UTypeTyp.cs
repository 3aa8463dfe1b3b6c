/*
 * Defines the COM-facing contract for D2HML hot spot dialogs: item and display enums, data and
 * link interfaces, and ID2HMLDialogs. Most Get methods of ID2HMLDialogs take text or a link, a
 * style and DisplayProperties, and return an ID2HMLLink. Each interface carries a fixed Guid for a
 * stable COM identity. The DocToHelp namespace adds behaviour, error and link-type enums;
 * ILinkDialog's Behavior and LinkType properties return two of them.
 */
#region Using directives

using System;
using System.Collections;
using System.Runtime.InteropServices;
#endregion
namespace C1.D2HML.Gui {
    /// <summary>
    /// Values run from 1 to 8 with no zero member, so default(D2HMLItem) matches no name. They are
    /// sequential, not flags: 3 equals 1|2.
    /// </summary>
    public enum D2HMLItem : int {
        InvisibleKeyword = 0x00000001,
        InvisibleGroup = 0x00000002,
        InvisibleLinkTag = 0x00000003,
        ContextID = 0x00000004,
        TopicProperties = 0x00000005,
        ExpandText = 0x00000006,
        DropdownText = 0x00000007,
        PopupText = 0x00000008,
    }
    /// <summary>
    /// Each nonzero value is a distinct power of two, with 16 unused. Hidden|AsComment gives 2|8 =
    /// 10, and (v &amp; AsComment) != 0 recovers each part.
    /// </summary>
    public enum DisplayProperties : int {
        Default = 0,
        Visible = 1,
        Hidden = 2,
        WholeHidden = 4,
        AsComment = 8,
        OnlyAsComment = 32,
        AsStyle = 64
    }

    public enum EditModes : int {
        EditNone = 0,
        EditDialog = 1,
        EditProject = 2,
        EditDirect = 3,
        /// <summary>A new area: the chosen command replaces whatever the area held.</summary>
        Create = 4
    }
    /// <summary>
    /// The Guid fixes the interface ID that COM clients bind to. Changing it, or reordering
    /// members, breaks clients built against the old layout.
    /// </summary>
    [Guid("F525B687-E4D4-4d37-928E-2343550B2D28")]
    public interface ID2HMLData {
        D2HMLItem Item { get; set; }
        String Tag { get; set; }
        Boolean Visible { get; set; }
    }
    [Guid("50A510AE-1D50-4a3a-AB67-1476E5A6D636")]
    public interface ID2HMLDataCollection : IEnumerable {
        void Add(Data data);
        Int32 Count { get; }
        Data Item(Int32 index);
    }
    [Guid("17C1D76C-1893-49f3-8C3B-E99A38B1A465")]
    public interface ID2HMLDialogs {
        void SetParentWindow(IntPtr Owner);
        ID2HMLLink GetTopicLink(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean ShowAsButton, Boolean Select, Boolean Edit);
        ID2HMLLink GetPopupLink(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean ShowAsButton, Boolean Select, Boolean Edit);
        ID2HMLLink GetGroupLink(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean ShowAsButton, Boolean Select, Boolean Edit);
        ID2HMLLink GetKeywordLink(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean ShowAsButton, Boolean Select, Boolean Edit);
        ID2HMLLink GetGlossaryLink(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean ShowAsButton, Boolean Select, Boolean Edit);
        ID2HMLLink GetGroup(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean Select, Boolean Edit);
        ID2HMLLink GetKeyword(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean Select, Boolean Edit);
        ID2HMLLink GetLinkTag(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean Select, Boolean Edit);
        ID2HMLLink GetVariable(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean Select, Boolean Edit);
        ID2HMLLink GetContextId(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean Select, Boolean Edit);
        ID2HMLLink GetContentsTitle(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean Select, Boolean Edit);
        ID2HMLLink GetCondition(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean Select, Boolean Edit);
        ID2HMLLink GetTopicProperties(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean Select, Boolean Edit);
        ID2HMLLink GetInlineExpand(ID2HMLLink Link, String Style, DisplayProperties PropertiesDisplay, Boolean Select, Boolean Edit);
        ID2HMLLink GetInlinePopup(ID2HMLLink  Link, String Style, DisplayProperties PropertiesDisplay, Boolean Select, Boolean Edit);
        ID2HMLLink GetInlineDropdown(ID2HMLLink Link, String Style, DisplayProperties PropertiesDisplay, Boolean Select, Boolean Edit);
        ID2HMLLink GetText(String Text,String Style, DisplayProperties PropertiesDisplay, Boolean Edit);
        IItemsVisbility GetVisibleItems(ID2HMLDataCollection Items,Boolean IsAutoUpdated);
        String	GetVisibleItemsByString(String Styles, Boolean IsAutoUpdated);
        IItemsVisbility MakeItemsVisible();
        /// <summary>
        /// Areas is typed Object and the result Object[], so the interface itself checks no element
        /// types.
        /// </summary>
        Object[] GetImageHotSpots(Object Areas, String Command, EditModes EditMode);
        SourceType Source { get; set; }
        String Document { get; set; }
        Int32 DWExtensionVersion { get; }
        void AboutBox();
        void ShowOptions();
        ID2HMLLink GetLink(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean Edit);
        ID2HMLLink NewLink();
        ID2HMLData NewData();
        ID2HMLDataCollection NewDataCollection();
        ID2HMLLink GetFlashMove(String Text, String Style, DisplayProperties PropertiesDisplay, Boolean Select, Boolean Edit);
    }
    [Guid("0A681913-6CE9-4d45-A27E-56A741E11117")]
    public interface ID2HMLLink {
        String End { get; set; }
        String Text { get; set; }
        String FullText { get; }
        String Properties { get; set; }
        Boolean HideProperties { get; set; }
        Boolean ShowAsButton { get; set; }
        Boolean AsComment { get; set; }
    }
    [Guid("F7529443-982D-4ab7-B47C-1A283EB86CC3")]
    public interface IItemsVisbility {
        ID2HMLDataCollection Items { get; }
        Boolean ApplyToTemplate { get; }
        Boolean DisplayPrompt { get; }
        Boolean Visible { get; }
    }
}
namespace DocToHelp {
    [ComVisible(false)]
    public enum BehaviorConstants:int {
        d2hBehaviorNone = 0x00000000,
        d2hBehaviorContextIDString = 0x00000001,
        d2hBehaviorGroup = 0x00000002,
        d2hBehaviorTopicLink = 0x00000003,
        d2hBehaviorGroupLink = 0x00000004,
        d2hBehaviorKeywordLink = 0x00000005,
        d2hBehaviorLinkTag = 0x00000006,
        d2hBehaviorContextID = 0x00000007,
        d2hBehaviorConditionalText = 0x00000008,
        d2hBehaviorContentsTitle = 0x00000009,
        d2hBehaviorTopicProperties = 0x0000000a,
        d2hBehaviorKeyword = 0x0000000b,
        d2hBehaviorInlineExpand = 0x0000000c,
        d2hBehaviorInlinePopup = 0x0000000d,
        d2hBehaviorInlineText = 0x0000000e,
        d2hBehaviorInlineDropdown = 0x00000010,
        d2hBehaviorDialogDocuments = 0x00000011,
        d2hBehaviorDialogDocumentBookmarks = 0x00000012,
        d2hBehaviorVariable = 0x00000013,
    }
    [ComVisible(false)]
    public enum ErrorTypeConstants:int {
        d2hErrorNote = 0x00000000,
        d2hErrorWarning = 0x00000001,
        d2hErrorSevere = 0x00000002,
    }
    [ComVisible(false)]
    public enum LinkTypeConstants:int {
        d2hLinkIndexOnly = 0x00000000,
        d2hLinkJump = -1,/*0xffffffff*/
        d2hLinkPopup = -2,/*0xfffffffe*/
        d2hLinkGroup = -3,/*0xfffffffd*/
        d2hLinkKeyword = -4,/*0xfffffffc*/
        d2hLinkDefault = -5,/*0xfffffffb*/
        d2hLinkGlossaryTerm = -6,/*0xfffffffa*/
        /// <summary>Items without a link kind (keywords, groups): the index-only type.</summary>
        d2hLinkUnknown = d2hLinkIndexOnly,
    }
}
