using System;
using System.Windows.Forms;
namespace C1.Win.C1DynamicHelp
{
	public class C1DynamicHelp : UserControl { }
	public enum DisplayTarget { HelpPanel, PanelWindow }
	public enum HelpTab { Contents, Index, Search }
	public class UIElementInfo { public UIElementInfo(object o) {} }
	public class UIElementResolver { protected virtual UIElementInfo GetUIElementInfo(object UIElement) { return null; } }
	public class MapItem { }
	public enum MapItemType { Form }
	public enum TabPosition { Top }
	public class DragTabControl : TabControl { }
	public class DragTabPage : TabPage { }
}
