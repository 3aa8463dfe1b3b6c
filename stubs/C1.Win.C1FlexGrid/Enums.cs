// Stand-in for the grid control library's enumerations, event arguments and small value types
// (namespace C1.Win.C1FlexGrid): only the names the program uses.
using System;
using System.ComponentModel;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
	public enum AllowDraggingEnum { None, Columns }
	public enum AllowMergingEnum { None, Free, RestrictRows }
	public enum AllowResizingEnum { None, Columns, Both }
	public enum AllowSortingEnum { None, SingleColumn }
	public enum BorderDirEnum { Both, Horizontal, Vertical }
	public enum BorderStyleEnum { None, Flat, Fixed }
	public enum CellStyleEnum { Normal, Fixed, Highlight, Focus, EmptyArea }
	public enum DisplayEnum { TextAndImage, ImageOnly }
	public enum DragModeEnum { Manual, Automatic }
	public enum DropModeEnum { None, Manual }
	public enum DrawModeEnum { Normal, OwnerDraw }
	public enum FileFormatEnum { TextTab }
	public enum FocusRectEnum { None, Light }
	public enum HighLightEnum { Never, Always, WithFocus }
	public enum HitTestTypeEnum { None, Cell, ColumnHeader, RowHeader, ColumnSep, EditButton, OutlineTree }
	public enum ImageAlignEnum { LeftCenter, CenterCenter }
	public enum KeyActionEnum { None, MoveDown, MoveAcross }
	public enum NodeTypeEnum { Parent, FirstChild, NextSibling }
	public enum SelectionModeEnum { Default, Row, ListBox }
	public enum TextAlignEnum { LeftCenter, CenterCenter, RightCenter }
	public enum VisualStyle { Office2007Blue, Office2007Silver, Office2007Black }

	[Flags]
	public enum SortFlags { None = 0, Ascending = 1, Descending = 2, UseColSort = 4 }
	[Flags]
	public enum AutoSizeFlags { None = 0 }
	[Flags]
	public enum FileFlags { None = 0, IncludeFixedCells = 1, AsDisplayed = 2, VisibleOnly = 4 }
	[Flags]
	public enum PrintGridFlags { None = 0, FitToPage = 1, FitToPageWidth = 2, ExtendLastCol = 4, FitWithFullColumns = 8, ShowPreviewDialog = 16, ShowPageSetupDialog = 32 }

	public class RowColEventArgs : EventArgs
	{
		public RowColEventArgs(int row, int col) { Row = row; Col = col; }
		public int Row;
		public int Col;
		public bool Cancel;
	}

	public class ValidateEditEventArgs : RowColEventArgs
	{
		public ValidateEditEventArgs(int row, int col) : base(row, col) { }
	}

	public class SortColEventArgs : EventArgs
	{
		public SortColEventArgs(int col, SortFlags order) { Col = col; Order = order; }
		public int Col;
		public SortFlags Order;
		public bool Cancel;
	}

	public class RangeEventArgs : EventArgs
	{
		public RangeEventArgs(CellRange oldRange, CellRange newRange) { OldRange = oldRange; NewRange = newRange; }
		public CellRange OldRange;
		public CellRange NewRange;
	}

	public class BeforeMouseDownEventArgs : CancelEventArgs
	{
		public BeforeMouseDownEventArgs(System.Windows.Forms.MouseEventArgs e) { Button = e.Button; X = e.X; Y = e.Y; Clicks = e.Clicks; }
		public System.Windows.Forms.MouseButtons Button;
		public int X;
		public int Y;
		public int Clicks;
	}

	public class OwnerDrawCellEventArgs : EventArgs
	{
		public OwnerDrawCellEventArgs(Graphics g, int row, int col, Rectangle bounds, CellStyle style, string text, Image image)
		{ Graphics = g; Row = row; Col = col; Bounds = bounds; Style = style; Text = text; Image = image; }
		public Graphics Graphics;
		public int Row;
		public int Col;
		public Rectangle Bounds;
		public CellStyle Style;
		public string Text;
		public Image Image;
		public bool Handled;
	}

	public delegate void RowColEventHandler(object sender, RowColEventArgs e);
	public delegate void ValidateEditEventHandler(object sender, ValidateEditEventArgs e);
	public delegate void SortColEventHandler(object sender, SortColEventArgs e);
	public delegate void RangeEventHandler(object sender, RangeEventArgs e);
	public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);

	/// <summary>What lies under a point of the grid. The default value means no row and no column.</summary>
	public struct HitTestInfo
	{
		// Stored one above the index so that a default value reads -1.
		int _row1, _col1;
		public HitTestInfo(HitTestTypeEnum type, int row, int col, int x, int y)
		{ Type = type; _row1 = row + 1; _col1 = col + 1; X = x; Y = y; }
		public int Row { get { return _row1 - 1; } }
		public int Column { get { return _col1 - 1; } }
		public HitTestTypeEnum Type;
		public int X;
		public int Y;
	}

	/// <summary>A block of cells from (r1, c1) to (r2, c2) of one grid.</summary>
	public struct CellRange
	{
		internal C1FlexGrid _grid;
		public int r1, c1, r2, c2;
		internal CellRange(C1FlexGrid grid, int row1, int col1, int row2, int col2)
		{ _grid = grid; r1 = row1; c1 = col1; r2 = row2; c2 = col2; }
		public int TopRow { get { return Math.Min(r1, r2); } }
		public int BottomRow { get { return Math.Max(r1, r2); } }
		public int LeftCol { get { return Math.Min(c1, c2); } }
		public int RightCol { get { return Math.Max(c1, c2); } }
		public bool IsValid
		{
			get { return _grid != null && TopRow >= 0 && LeftCol >= 0 && BottomRow < _grid.Rows.Count && RightCol < _grid.Cols.Count; }
		}
		public bool Contains(int row, int col) { return row >= TopRow && row <= BottomRow && col >= LeftCol && col <= RightCol; }
		/// <summary>A style of its own for every cell of the range, created on first use and shared by them.</summary>
		public CellStyle StyleNew
		{
			// Every read adds another style to Styles and assigns it to every cell of the range,
			// so two reads give two different styles and the cells keep only the last one. The
			// library instead returns the custom style the range already has, and creates one only
			// when there is none.
			get
			{
				C1FlexGrid g = _grid;
				CellStyle s = g.Styles.Add(null, g.Styles.Normal);
				ForEach((row, col) => g.Rows[row].SetCellStyle(g.Cols[col], s));
				g.Invalidate();
				return s;
			}
		}
		public object UserData
		{
			get { return _grid.GetUserData(TopRow, LeftCol); }
			set { object v = value; C1FlexGrid g = _grid; ForEach((row, col) => g.SetUserData(row, col, v)); }
		}
		void ForEach(Action<int, int> a)
		{
			for (int r = TopRow; r <= BottomRow; r++)
				for (int c = LeftCol; c <= RightCol; c++)
					a(r, c);
		}
	}
}

namespace C1.Win.C1FlexGrid.Util.BaseControls
{
	public enum BorderStyleEnum { None, FixedSingle, Fixed3D }
}
