/*
 * Declares shared types for the link dialogs: a source enum, two browse delegates and several
 * dialog interfaces. Public members marked ComVisible(false) are hidden from COM clients, and
 * IMinimumHeight stays internal.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
#endregion
namespace C1.D2HML.Gui {
    /// <summary>
    /// Values are set explicitly, so their numbers stay stable if members are reordered.
    /// </summary>
    public enum SourceType : int {
        Word = 0,
        FrontPage = 1,
        DreamWeaver = 2,
        /// <summary>The program's own editor (HTML source).</summary>
        Editor = 3
    }
    [ComVisible(false)]
    public delegate void BrowseEventHandler(Object sender, BrowseEventArgs e);
    [ComVisible(false)]
    public delegate void BrowsingEventHandler(Object sender, ref Object data);
    [ComVisible(false)]
    public interface IUserData  {
        System.Collections.ArrayList UserData { get; set; }
        Boolean LoadUserData();
        Boolean SaveUserData();
    }
	[ComVisible(false)]
	public interface ISourceDialog {
		SourceType Source { get; }
	}

    internal interface IMinimumHeight {
        Int32 MinimumHeight { get; }
        void Rescale(SizeF size);
    }

    [ComVisible(false)]
    public interface ILinkDialog {
        ID2HMLLink GetLink();
        void LoadLink(ID2HMLLink link, String style, bool hidden);
        Boolean LoadProjectData();
        Boolean HideProperties { get; set; }
        Boolean ShowAsButton { get; set; }
        Boolean AdvancedMode { get; set; }
        Boolean AsComment { get; set; }
        Boolean OnlyAsComment { get; set; }

        Boolean HiddenLink { get; }
        SourceType Source { get; }
        global::DocToHelp.BehaviorConstants Behavior { get; }
        global::DocToHelp.LinkTypeConstants LinkType { get; }
        DialogResult Browse(IWin32Window source, bool hideOwner);
        DialogResult ShowDialog(IWin32Window owner);
        void CreateControl();
        void Dispose();
    }
}
