// Stand-in for the editor control library: skeleton.
using System;
using System.Windows.Forms;
namespace C1.Win.C1Editor
{
	public class C1Editor : UserControl { }
	public class C1TextRange { }
	public class C1TextPointer { }
	public enum EditorMode { Design, Source, Preview }
	public enum ApplyStyleAction { None, Insert, Remove, Replace, ApplyStyle, ChangeStyle, ExpandSelection, RemoveStyle, Skip, SkipAll, SkipNode, TagIsNested, ToggleStyle }
	public interface IApplyStyleBehaviour { }
	public interface ICheckForStyleBehaviour { }
	public enum XHTMLTagIndexes { Anchor }
	public enum CharCasing { Normal }
	public class DocumentChangedEventArgs : EventArgs { }
	public class BeforeModeChangeEventArgs : EventArgs { }
}
namespace C1.Win.C1Editor.Internal
{
	public static class XmlNodeHelper { }
	public class HTMLCurrentStyle { }
	public class C1WebBrowserBase { }
	public static class Common { }
	public class NotifyChangeEventArgs : EventArgs { }
	public delegate void NotifyChangeEventHandler(object sender, NotifyChangeEventArgs e);
	public class HTMLEventArgs : EventArgs { }
	public delegate void HTMLEventHandler(object sender, HTMLEventArgs e);
}
namespace C1.Win.C1Editor.Internal.HTML
{
	public interface IMarkupPointer { }
	public interface IMarkupServices { }
	public interface IHTMLTxtRange { }
	public interface IHTMLDocument2 { }
	public interface IHTMLDocument4 { }
	public interface IHTMLElement { }
	public interface IHTMLBodyElement { }
	public interface IHTMLSelectionObject { }
	public interface IHighlightRenderingServices { }
	public interface IHighlightSegment { }
	public interface IHTMLRenderStyle { }
	public interface IDisplayServices { }
	public interface IDisplayPointer { }
	public interface IHTMLEditDesigner { }
	public interface IHTMLEventObj { }
	public enum ELEMENT_ADJACENCY { ELEM_ADJ_AfterBegin }
	public enum POINTER_MOVE_UNIT { MOVE_WORD }
	public enum HtmlSizeType { Pixel, Percent }
}
namespace C1.Win.C1Editor.UICustomization { public enum HorizontalAlignment { Left } }
namespace C1.Win.C1Editor.Plugins { class _Ph { } }
namespace C1.Win.C1EditorWizard { class _Ph { } }
