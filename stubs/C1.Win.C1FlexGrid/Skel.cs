namespace C1.Win.C1FlexGrid
{
	public class C1FlexGrid : System.Windows.Forms.Control { }
	public class Column { }
	public class Row { }
	public class CellStyle { }
	public class CellRange { }
	public class HitTestInfo { }
	public class Node { }
	public class RowColEventArgs : System.EventArgs { }
	public class SortColEventArgs : System.EventArgs { }
	public class ValidateEditEventArgs : System.EventArgs { }
	public class OwnerDrawCellEventArgs : System.EventArgs { }
	public class RangeEventArgs : System.EventArgs { }
	public class BeforeMouseDownEventArgs : System.EventArgs { }
	public delegate void RowColEventHandler(object sender, RowColEventArgs e);
	public delegate void RangeEventHandler(object sender, RangeEventArgs e);
	public enum SortFlags { None }
	public enum PrintGridFlags { None, FitWithFullColumns }
	public enum AllowDraggingEnum { None } public enum AllowMergingEnum { None, Free, RestrictRows } public enum AllowResizingEnum { None, Columns, Both }
	public enum AllowSortingEnum { None } public enum BorderDirEnum { Both, Vertical } public enum BorderStyleEnum { None, Fixed, Flat }
	public enum CellStyleEnum { Normal, EmptyArea } public enum DisplayEnum { ImageOnly } public enum DragModeEnum { Manual } public enum DropModeEnum { Manual }
	public enum DrawModeEnum { OwnerDraw } public enum FileFormatEnum { TextTab } public enum FocusRectEnum { None } public enum HighLightEnum { Never, WithFocus }
	public enum HitTestTypeEnum { Cell, ColumnHeader, ColumnSep, EditButton } public enum ImageAlignEnum { CenterCenter } public enum KeyActionEnum { None }
	public enum NodeTypeEnum { FirstChild, NextSibling, Parent } public enum SelectionModeEnum { ListBox, Row } public enum TextAlignEnum { LeftCenter }
	public enum VisualStyle { Office2007Blue, Office2007Silver, Office2007Black }
}
namespace C1.Win.C1FlexGrid.Util.BaseControls
{
	public enum BorderStyleEnum { None, Fixed3D }
}
