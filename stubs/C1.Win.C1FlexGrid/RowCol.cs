// Stand-in for the grid control library's rows, columns and outline nodes (Row, Column, RowCollection,
// ColumnCollection, Node, GridTree): rows hold the cell values of an unbound grid, or an item of the bound list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	/// <summary>Common part of rows and columns.</summary>
	public abstract class RowCol
	{
		internal C1FlexGrid _grid;
		bool _visible = true;
		int _size = -1;
		CellStyle _style;

		public C1FlexGrid Grid { get { return _grid; } }
		public abstract int Index { get; }
		public object UserData { get; set; }
		public bool Visible { get { return _visible; } set { if (_visible != value) { _visible = value; _grid.LayoutChanged(); } } }
		public bool AllowMerging { get; set; }
		public bool AllowEditing { get; set; } = true;
		public bool AllowResizing { get; set; } = true;
		public bool AllowDragging { get; set; } = true;
		public CellStyle Style { get { return _style; } set { _style = value; _grid.Invalidate(); } }
		public CellStyle StyleNew { get { return _style != null && _style.Name == null ? _style : (Style = _grid.Styles.Add(null, _style ?? _grid.Styles.Normal)); } }
		public CellStyle StyleDisplay { get { return StyleNew; } }
		internal int SizeSet { get { return _size; } set { _size = value; _grid.LayoutChanged(); } }
	}

	public class Row : RowCol
	{
		internal Dictionary<Column, object> _data;
		internal Dictionary<Column, Image> _images;
		internal Dictionary<Column, object> _userData;
		internal Dictionary<Column, CellStyle> _cellStyles;
		internal object _item;
		Node _node;
		bool _selected;

		internal Row(C1FlexGrid grid) { _grid = grid; }

		public override int Index { get { return _grid.Rows.IndexOf(this); } }
		/// <summary>The item of the bound list shown in this row, or null in an unbound grid.</summary>
		public object DataSource { get { return _item; } }
		public int Height { get { return SizeSet < 0 ? _grid.Rows.DefaultSize : SizeSet; } set { SizeSet = value; } }
		public bool Selected
		{
			get { return _selected; }
			set { if (_selected != value) { _selected = value; _grid.Invalidate(); } }
		}
		public bool IsNode
		{
			get { return _node != null; }
			set { _node = value ? (_node ?? new Node(this)) : null; _grid.LayoutChanged(); }
		}
		public Node Node { get { return _node; } }

		public object this[int col] { get { return _grid[Index, col]; } set { _grid[Index, col] = value; } }
		public object this[string colName] { get { return _grid[Index, colName]; } set { _grid[Index, colName] = value; } }

		internal void SetCellStyle(Column col, CellStyle s) { (_cellStyles ?? (_cellStyles = new Dictionary<Column, CellStyle>()))[col] = s; }
		internal CellStyle GetCellStyle(Column col) { CellStyle s; return _cellStyles != null && _cellStyles.TryGetValue(col, out s) ? s : null; }
	}

	public class Column : RowCol
	{
		string _caption;
		internal PropertyDescriptor _prop;

		internal Column(C1FlexGrid grid) { _grid = grid; }

		public override int Index { get { return _grid.Cols.IndexOf(this); } }
		public string Name { get; set; }
		public string Caption { get { return _caption ?? ""; } set { _caption = value; _grid.Invalidate(); } }
		public int Width { get { return SizeSet < 0 ? _grid.Cols.DefaultSize : SizeSet; } set { SizeSet = value; } }
		public bool AllowSorting { get; set; } = true;
		public Type DataType { get; set; }
		public TextAlignEnum TextAlign { get; set; }
		public ImageAlignEnum ImageAlign { get; set; }
		/// <summary>Maps cell values to the images shown in place of (or beside) them.</summary>
		public IDictionary ImageMap { get; set; }
		/// <summary>Maps cell values to the text shown for them; the cell is edited with a list of those texts.</summary>
		public IDictionary DataMap { get; set; }
		/// <summary>A control that edits this column's cells instead of the grid's text box.</summary>
		public Control Editor { get; set; }
		/// <summary>The order this column was last sorted in (used with SortFlags.UseColSort).</summary>
		public SortFlags Sort { get; set; } = SortFlags.Ascending;

		public void Move(int index) { _grid.Cols.Move(Index, index); }
	}

	public abstract class RowColCollection<T> : IEnumerable where T : RowCol
	{
		internal readonly C1FlexGrid _grid;
		internal readonly List<T> _list = new List<T>();
		int _fixed;
		int _defaultSize;

		internal RowColCollection(C1FlexGrid grid, int defaultSize) { _grid = grid; _defaultSize = defaultSize; }

		internal abstract T Create();
		public T this[int index] { get { return _list[index]; } }
		public int Fixed { get { return _fixed; } set { _fixed = value; while (_list.Count < _fixed) _list.Add(Create()); _grid.LayoutChanged(); } }
		public int DefaultSize { get { return _defaultSize; } set { _defaultSize = value; _grid.LayoutChanged(); } }
		public int Count
		{
			get { return _list.Count; }
			set
			{
				while (_list.Count > value)
					_list.RemoveAt(_list.Count - 1);
				while (_list.Count < value)
					_list.Add(Create());
				if (_fixed > value)
					_fixed = value;
				_grid.LayoutChanged();
			}
		}
		public int IndexOf(T item) { return _list.IndexOf(item); }
		public T Add() { T t = Create(); _list.Add(t); _grid.LayoutChanged(); return t; }
		public void Remove(int index) { _list.RemoveAt(index); _grid.LayoutChanged(); }
		public void Remove(T item) { _list.Remove(item); _grid.LayoutChanged(); }
		public void RemoveRange(int index, int count) { _list.RemoveRange(index, count); _grid.LayoutChanged(); }
		public void Clear() { Count = _fixed; }
		public void Move(int from, int to)
		{
			T t = _list[from];
			_list.RemoveAt(from);
			_list.Insert(Math.Min(to, _list.Count), t);
			_grid.LayoutChanged();
		}
		public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
	}

	public class RowCollection : RowColCollection<Row>
	{
		internal RowCollection(C1FlexGrid grid) : base(grid, 18) { }
		internal override Row Create() { return new Row(_grid); }

		/// <summary>The selected rows: those marked in list-box mode, else the rows of the selection.</summary>
		public RowCollection Selected
		{
			get
			{
				RowCollection sel = new RowCollection(_grid);
				if (_grid.SelectionMode == SelectionModeEnum.ListBox)
					sel._list.AddRange(_list.FindAll(r => r.Selected));
				else if (_grid.Row >= 0)
				{
					CellRange cr = _grid.Selection;
					for (int i = cr.TopRow; i <= cr.BottomRow && i < _list.Count; i++)
						sel._list.Add(_list[i]);
				}
				return sel;
			}
		}
	}

	public class ColumnCollection : RowColCollection<Column>
	{
		internal ColumnCollection(C1FlexGrid grid) : base(grid, 80) { }
		internal override Column Create() { return new Column(_grid); }

		/// <summary>The column of that name, or null.</summary>
		public Column this[string name] { get { return _list.Find(c => c.Name != null && string.Compare(c.Name, name, true) == 0); } }
		public bool Contains(string name) { return this[name] != null; }
	}

	/// <summary>The outline node of a row: its level in the tree and whether its children are shown.</summary>
	public class Node
	{
		readonly Row _row;
		int _level;
		bool _collapsed;
		internal Node(Row row) { _row = row; }

		public Row Row { get { return _row; } }
		public int Level { get { return _level; } set { _level = value; _row._grid.Invalidate(); } }
		public Image Image { get; set; }

		/// <summary>Collapsing hides the rows below the node, expanding shows those whose own parents are open.</summary>
		public bool Collapsed
		{
			get { return _collapsed; }
			set
			{
				if (_collapsed == value)
					return;
				C1FlexGrid g = _row._grid;
				RowColEventArgs e = new RowColEventArgs(_row.Index, -1);
				g.OnBeforeCollapse(e);
				if (e.Cancel)
					return;
				_collapsed = value;
				g.Tree.ApplyVisibility(this);
				g.OnAfterCollapse(new RowColEventArgs(_row.Index, -1));
			}
		}

		internal void SetCollapsedQuiet(bool value) { _collapsed = value; }

		public Node GetNode(NodeTypeEnum type)
		{
			RowCollection rows = _row._grid.Rows;
			int i = _row.Index;
			switch (type)
			{
				case NodeTypeEnum.Parent:
					for (int r = i - 1; r >= rows.Fixed; r--)
						if (rows[r].IsNode && rows[r].Node._level < _level)
							return rows[r].Node;
					return null;
				case NodeTypeEnum.FirstChild:
					if (i + 1 < rows.Count && rows[i + 1].IsNode && rows[i + 1].Node._level > _level)
						return rows[i + 1].Node;
					return null;
				default:
					for (int r = i + 1; r < rows.Count; r++)
					{
						if (!rows[r].IsNode)
							continue;
						if (rows[r].Node._level < _level)
							return null;
						if (rows[r].Node._level == _level)
							return rows[r].Node;
					}
					return null;
			}
		}

		/// <summary>Expands every parent and scrolls the row into view.</summary>
		public void EnsureVisible()
		{
			for (Node p = GetNode(NodeTypeEnum.Parent); p != null; p = p.GetNode(NodeTypeEnum.Parent))
				p.Collapsed = false;
			_row._grid.ShowCell(_row.Index, Math.Max(_row._grid.Tree.Column, 0));
		}

		/// <summary>This node's row followed by all rows below it that are deeper.</summary>
		internal int SubtreeEnd()
		{
			RowCollection rows = _row._grid.Rows;
			int r = _row.Index + 1;
			while (r < rows.Count && rows[r].IsNode && rows[r].Node._level > _level)
				r++;
			return r;
		}
	}

	/// <summary>The outline tree of the grid: which column shows it and operations by level.</summary>
	public class GridTree
	{
		readonly C1FlexGrid _grid;
		internal GridTree(C1FlexGrid grid) { _grid = grid; }

		public int Column { get; set; } = -1;
		internal int Indent { get { return 16; } }

		public int MaximumLevel
		{
			get
			{
				int max = -1;
				foreach (Row r in _grid.Rows)
					if (r.IsNode && r.Node.Level > max)
						max = r.Node.Level;
				return max;
			}
		}

		/// <summary>Collapses the nodes at the level and expands those above it.</summary>
		public void Show(int level)
		{
			foreach (Row r in _grid.Rows)
				if (r.IsNode)
					r.Node.SetCollapsedQuiet(r.Node.Level >= level);
			foreach (Row r in _grid.Rows)
				if (r.IsNode && r.Node.GetNode(NodeTypeEnum.Parent) == null)
					ApplyVisibility(r.Node);
			_grid.LayoutChanged();
		}

		/// <summary>Sorts the sibling nodes of the level, each moving with the rows below it.</summary>
		public void Sort(int level, IComparer comparer)
		{
			List<Row> rows = _grid.Rows._list;
			int start = _grid.Rows.Fixed;
			while (start < rows.Count)
			{
				// find a run of siblings at this level under one parent
				if (!rows[start].IsNode || rows[start].Node.Level != level)
				{
					start++;
					continue;
				}
				List<List<Row>> blocks = new List<List<Row>>();
				int r = start;
				while (r < rows.Count && rows[r].IsNode && rows[r].Node.Level >= level)
				{
					int end = rows[r].Node.SubtreeEnd();
					blocks.Add(rows.GetRange(r, end - r));
					r = end;
				}
				List<List<Row>> sorted = new List<List<Row>>(blocks);
				MergeSort(sorted, (a, b) => comparer.Compare(a[0], b[0]));
				int pos = start;
				foreach (List<Row> b in sorted)
					foreach (Row row in b)
						rows[pos++] = row;
				start = r;
			}
			_grid.LayoutChanged();
		}

		internal static void MergeSort<T>(List<T> list, Comparison<T> cmp)
		{
			// stable: equal items keep their order
			T[] a = list.ToArray();
			List<KeyValuePair<int, T>> k = new List<KeyValuePair<int, T>>();
			for (int i = 0; i < a.Length; i++)
				k.Add(new KeyValuePair<int, T>(i, a[i]));
			k.Sort((x, y) => { int c = cmp(x.Value, y.Value); return c != 0 ? c : x.Key.CompareTo(y.Key); });
			list.Clear();
			foreach (var p in k)
				list.Add(p.Value);
		}

		internal void ApplyVisibility(Node node)
		{
			bool show = node.Row.Visible && !node.Collapsed;
			for (Node n = node.GetNode(NodeTypeEnum.FirstChild); n != null; n = n.GetNode(NodeTypeEnum.NextSibling))
			{
				n.Row.Visible = show;
				ApplyVisibility(n);
			}
		}
	}
}
