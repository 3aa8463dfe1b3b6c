/*
 * Declares the contract a host uses to set its editor type, editor version, owner window and
 * document, and then ask for hotspot, table, glossary-term and topic values. Most of its requests
 * take an ID2HMLHotspot and return one, so the caller passes the current value in and gets a
 * result back, using the types declared in stdafx.cs. Other members return raw strings, booleans,
 * ints or untyped objects.
 */
using System.Runtime.InteropServices;

namespace DocToHelpUI
{
    /// <summary>
    /// This GUID is the interface's COM identity, so changing it breaks any client built against
    /// the old value.
    /// </summary>
    [Guid("B9398AD1-A986-4622-B4F0-F5E6462EA5DF")]
    public interface ID2HMLDialogsProxy
    {
        EditorType SourceEditor { get; set; }
        double EditorVersion { get; set; }
        /// <summary>
        /// The owner is a native window handle as an IntPtr, which a non-managed caller can supply.
        /// </summary>
        void SetParentWindow(System.IntPtr Owner);
        string Document { get; set; }
        ID2HMLHotspot GetLink(ID2HMLHotspot hotspot);
        ID2HMLHotspot GetKeyword(ID2HMLHotspot hotspot);
        ID2HMLHotspot GetGroup(ID2HMLHotspot hotspot);
        ID2HMLHotspot GetLinkTag(ID2HMLHotspot hotspot);
        ID2HMLHotspot GetTopicProperties(ID2HMLHotspot hotspot);
        ID2HMLHotspot GetConditionalText(ID2HMLHotspot hotspot);
        ID2HMLHotspot GetVariable(ID2HMLHotspot hotspot);
        ID2HMLHotspot GetInline(ID2HMLHotspot hotspot);
        ID2HMLHotspot GetText(ID2HMLHotspot hotspot);
        ID2HMLHotspot CreateHotspot();
        string GetItemsVisibility(string items, bool isAutoUpdated);
        /// <summary>
        /// Both the argument and each returned element are untyped objects, so their shape is fixed
        /// only by the implementation.
        /// </summary>
        object[] GetImageHotSpots(object areas);
        bool RequestStyleVisibility();
        void AboutBox();
        int DWExtensionVersion { get; }
        string ProjectPath { get; }
        ID2HMLHotspot GetImageRegionLink(ID2HMLHotspot hotspot);
        string MakeLinkTag(string text);

        string GetDocumentName(string path);

        /// <summary>
        /// A generic entry point keyed by an integer id, with an untyped parameter and result.
        /// </summary>
        object RunCommand(int id, object param);

        ID2HMLHotspot NewTopic(ID2HMLHotspot hotspot);
        ID2HMLHotspot EditTopic(ID2HMLHotspot hotspot);
        ID2HMLHotspot RemoveTopics(ID2HMLHotspot hotspot);
        int InsertTopic(string title, string altTitle, int documentId, int styleId, int order);
        bool UpdateTopic(int id, string title, string altTitle, int styleId, bool asciiName, bool url, bool linkTag, bool keyword);

        string HiddenStylesState { get; set; }

        ID2HMLHotspot GetFlashMovie(ID2HMLHotspot hotspot);

        bool IsSharedProject { get; }

        ID2HMLHotspot GetHtmlHelpControl(ID2HMLHotspot hotspot);

        ID2HMLTable CreateTable();
        /// <summary>
        /// Follows the same pattern as the hotspot members: a table value goes in and one comes
        /// back.
        /// </summary>
        ID2HMLTable GetTable(ID2HMLTable table);

        ID2HMLGlossaryTerm[] GetGlossaryTerms(string text);

        bool CreateProject(string fileName);

        bool CheckFileAccess(string path);

        object Server { get; set; }

        //managed project upgrade
        bool UpgradeProject(string fileName);

        //document conversion
        bool ConvertDocuments(string[]sourceDocuments, string[]targetDocuments, int type, bool keepLocalFormatting);

        //collapsible sections
        ID2HMLHotspot GetCollapsibleSection(ID2HMLHotspot hotspot);
    }
}
