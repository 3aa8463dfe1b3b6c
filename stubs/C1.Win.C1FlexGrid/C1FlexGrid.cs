// Stand-in for the C1FlexGrid control: a Windows Forms grid drawn by itself that holds rows, columns,
// cell values, styles, selection, merging, an outline tree and in-cell editing, and binds to a list
// (a DataTable, a DataView or a binding list of objects) through DataSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
	/// <summary>
	/// Keeps the current cell and selection in its own fields and every cell value in Row objects,
	/// reading bound cells through the list's property descriptors. Setting DataSource, or a change
	/// in the bound list, rebuilds the rows in LoadRows. Changes to size, order or data end in
	/// LayoutChanged, which recomputes the scroll extent and repaints. Editing opens in
	/// StartEditing, and the editor's Enter, Escape or Leave calls FinishEditing, which raises
	/// ValidateEdit and writes the value through the indexer. Several public settings are only
	/// stored here and change nothing, unlike the same settings in C1FlexGrid.
	/// </summary>
	public class C1FlexGrid : ScrollableControl, ISupportInitialize
	{
		readonly RowCollection _rows;
		readonly ColumnCollection _cols;
		readonly CellStyleCollection _styles;
		readonly GridTree _tree;
		readonly ToolTip _labelTip = new ToolTip();
		GridPrinter _printer;
		int _row = -1, _col = -1, _rowSel = -1, _colSel = -1;
		bool _redraw = true;
		object _dataSource;
		IList _list;
		PropertyDescriptorCollection _props;
		Control _editor;
		TextBox _textEditor;
		ComboBox _mapEditor;
		int _editRow = -1, _editCol = -1;
		bool _finishing;
		int _resizeCol = -1, _resizeStartX, _resizeStartWidth;
		int[] _lastSortCols;
		SortFlags _lastSortOrder;
		IComparer _lastSortComparer;
		string _labelText;

		public C1FlexGrid()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
				| ControlStyles.UserPaint | ControlStyles.Selectable, true);
			_styles = new CellStyleCollection(this);
			_rows = new RowCollection(this);
			_cols = new ColumnCollection(this);
			_tree = new GridTree(this);
			_rows.Count = 1;
			_rows.Fixed = 1;
			_cols.Count = 1;
			_cols.Fixed = 1;
			_rows.Count = 50;
			_cols.Count = 10;
			_cols[0].Width = 18;
			BackColor = SystemColors.Window;
			AutoScroll = true;
		}

		#region Properties

		public RowCollection Rows { get { return _rows; } }
		public ColumnCollection Cols { get { return _cols; } }
		public CellStyleCollection Styles { get { return _styles; } }
		public GridTree Tree { get { return _tree; } }

		public bool AllowEditing { get; set; } = true;
		/// <summary>
		/// AllowAddNew and AllowDelete are only stored in this stub: no new-row template appears
		/// and the Delete key removes nothing. In C1FlexGrid they add an empty row at the bottom
		/// and let Delete remove the selected rows.
		/// </summary>
		public bool AllowAddNew { get; set; }
		public bool AllowDelete { get; set; }
		/// <summary>
		/// Only stored here, so no column can be dragged with the mouse; in C1FlexGrid, Columns
		/// lets the user reorder columns by dragging their headers.
		/// </summary>
		public AllowDraggingEnum AllowDragging { get; set; } = AllowDraggingEnum.Columns;
		public AllowMergingEnum AllowMerging { get; set; } = AllowMergingEnum.None;
		public AllowResizingEnum AllowResizing { get; set; } = AllowResizingEnum.Columns;
		public AllowSortingEnum AllowSorting { get; set; } = AllowSortingEnum.SingleColumn;
		public bool AutoGenerateColumns { get; set; } = true;
		/// <summary>
		/// Only stored here; this stub never sizes columns when data is loaded, as C1FlexGrid does
		/// when this is true.
		/// </summary>
		public bool AutoResize { get; set; }
		public C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum BorderStyle { get; set; } = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.FixedSingle;
		public DragModeEnum DragMode { get; set; } = DragModeEnum.Manual;
		public DropModeEnum DropMode { get { return AllowDrop ? DropModeEnum.Manual : DropModeEnum.None; } set { AllowDrop = value != DropModeEnum.None; } }
		public DrawModeEnum DrawMode { get; set; }
		public bool ExtendLastCol { get { return _extendLastCol; } set { _extendLastCol = value; LayoutChanged(); } }
		bool _extendLastCol;
		/// <summary>
		/// Any value but None draws the same dotted focus rectangle in DrawCell, whereas C1FlexGrid
		/// draws Heavy, Solid and Inset each in its own way.
		/// </summary>
		public FocusRectEnum FocusRect { get; set; } = FocusRectEnum.Light;
		public HighLightEnum HighLight { get; set; } = HighLightEnum.Always;
		public KeyActionEnum KeyActionEnter { get; set; } = KeyActionEnum.MoveDown;
		public KeyActionEnum KeyActionTab { get; set; } = KeyActionEnum.MoveAcross;
		public SelectionModeEnum SelectionMode { get; set; }
		public bool ShowCellLabels { get; set; }
		public bool ShowSort { get; set; } = true;
		public bool UseCompatibleTextRendering { get; set; }
		/// <summary>
		/// Only stored here; painting uses the style collection alone, while in C1FlexGrid this
		/// setting changes the grid's look.
		/// </summary>
		public VisualStyle VisualStyle { get; set; }

		/// <summary>While false the grid does not repaint; setting it back repaints.</summary>
		public bool Redraw
		{
			get { return _redraw; }
			set { _redraw = value; if (value) LayoutChanged(); }
		}

		public Point ScrollPosition
		{
			get { return AutoScrollPosition; }
			set { AutoScrollPosition = new Point(-value.X, -value.Y); Invalidate(); }
		}

		/// <summary>The current cell's row; -1 when there is none.</summary>
		public int Row
		{
			get { return _row; }
			set { Select(value, _col < 0 && value >= 0 ? _cols.Fixed : _col, false); }
		}

		public int Col
		{
			get { return _col; }
			set { SetCurrent(_row, value, _row, value); }
		}

		public int RowSel { get { return _rowSel; } }

		public CellRange Selection
		{
			get
			{
				// Only Row and ListBox modes widen the range here; every other mode falls through
				// to the plain block. So in Cell mode a shift-click or shift-arrow still selects
				// several cells, which C1FlexGrid's Cell mode does not allow, and Column or
				// RowRange modes do not widen the block to whole columns or rows.
				if (_row >= 0 && (SelectionMode == SelectionModeEnum.Row || SelectionMode == SelectionModeEnum.ListBox))
					return new CellRange(this, _row, _cols.Fixed, _rowSel, _cols.Count - 1);
				if (_row < 0 || _col < 0)
					return new CellRange(this, -1, -1, -1, -1);
				return new CellRange(this, _row, _col, _rowSel, _colSel);
			}
		}

		/// <summary>The control editing a cell now, or null.</summary>
		public Control Editor { get { return _editor; } }

		public int MouseRow { get; private set; } = -1;
		public int MouseCol { get; private set; } = -1;

		/// <summary>The column the grid was last sorted on, or null.</summary>
		public Column SortColumn
		{
			get { return _lastSortCols != null && _lastSortCols.Length > 0 && _lastSortCols[0] < _cols.Count ? _cols[_lastSortCols[0]] : null; }
		}

		public GridPrinter PrintParameters { get { return _printer ?? (_printer = new GridPrinter(this)); } }

		/// <summary>The columns as text: one line "name TAB caption TAB width TAB visible" per column.</summary>
		public string ColumnInfo
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendFormat(CultureInfo.InvariantCulture, "{0}\t{1}\n", _cols.Count, _cols.Fixed);
				foreach (Column c in _cols)
					sb.AppendFormat(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t{3}\n", c.Name, c.Caption, c.Width, c.Visible);
				return sb.ToString();
			}
			set
			{
				string[] lines = (value ?? "").Split('\n');
				int count, fix;
				string[] head = lines[0].Split('\t');
				if (head.Length < 2 || !int.TryParse(head[0], out count) || !int.TryParse(head[1], out fix))
					return;
				_cols.Count = count;
				_cols.Fixed = fix;
				for (int i = 0; i < count && i + 1 < lines.Length; i++)
				{
					string[] f = lines[i + 1].Split('\t');
					if (f.Length < 4)
						continue;
					Column c = _cols[i];
					c.Name = f[0] == "" ? null : f[0];
					if (f[1] != "")
						c.Caption = f[1];
					int w;
					if (int.TryParse(f[2], NumberStyles.Any, CultureInfo.InvariantCulture, out w))
						c.Width = w;
					bool v;
					if (bool.TryParse(f[3].Trim(), out v))
						c.Visible = v;
				}
			}
		}

		/// <summary>The named styles as text: "Name{Property:value;...}" separated by tabs.</summary>
		public string StyleInfo
		{
			get { return _styles.Info; }
			set { _styles.Info = value; Invalidate(); }
		}

		#endregion

		#region Data

		/// <summary>A DataTable, DataView or list of objects; each row shows one item, each column the
		/// item's field or property of the column's name. Null makes the grid unbound and empty.</summary>
		public object DataSource
		{
			get { return _dataSource; }
			set
			{
				IBindingList old = _list as IBindingList;
				if (old != null)
					old.ListChanged -= OnListChanged;
				_dataSource = value;
				_list = value == null ? null : ListBindingHelper.GetList(value) as IList;
				_props = value == null ? null : ListBindingHelper.GetListItemProperties(value);
				IBindingList bl = _list as IBindingList;
				if (bl != null)
					bl.ListChanged += OnListChanged;
				if (_list != null && AutoGenerateColumns)
				{
					_cols.Count = _cols.Fixed;
					foreach (PropertyDescriptor p in _props)
					{
						Column c = _cols.Add();
						c.Name = p.Name;
						c.Caption = p.DisplayName;
						c.DataType = p.PropertyType;
					}
				}
				_lastSortCols = null;
				_lastSortComparer = null;
				LoadRows();
			}
		}

		void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.ItemChanged)
			{
				Invalidate();
				return;
			}
			if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
				|| e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
				_props = ListBindingHelper.GetListItemProperties(_dataSource);
			LoadRows();
		}

		/// <summary>One row per item of the bound list, in the order of the last sort.</summary>
		void LoadRows()
		{
			if (_editor != null)
				FinishEditing(true);
			object current = _row >= _rows.Fixed && _row < _rows.Count ? _rows[_row]._item : null;
			// rows of items still in the list keep their images, styles and user data
			Dictionary<object, Row> kept = new Dictionary<object, Row>();
			for (int i = _rows.Fixed; i < _rows.Count; i++)
				if (_rows[i]._item != null && !kept.ContainsKey(_rows[i]._item))
					kept[_rows[i]._item] = _rows[i];
			_rows.Count = _rows.Fixed;
			if (_list == null)
			{
				LayoutChanged();
				return;
			}
			foreach (Column c in _cols)
				c._prop = c.Name == null ? null : _props.Find(c.Name, true);
			foreach (object item in _list)
			{
				Row r;
				if (item != null && kept.TryGetValue(item, out r))
				{
					kept.Remove(item);
					_rows._list.Add(r);
				}
				else
				{
					r = new Row(this);
					_rows._list.Add(r);
					r._item = item;
				}
			}
			if (_lastSortComparer != null)
				Sort(_lastSortComparer);
			else if (_lastSortCols != null)
				SortRows(_lastSortOrder, _lastSortCols);
			int newRow = -1;
			for (int i = _rows.Fixed; i < _rows.Count && current != null; i++)
				if (_rows[i]._item == current)
					newRow = i;
			if (newRow < 0 && _row >= _rows.Count)
				newRow = _rows.Count > _rows.Fixed ? _rows.Count - 1 : -1;
			if (newRow >= 0 || _row >= _rows.Count)
				SetCurrent(newRow, newRow < 0 ? -1 : Math.Max(_col, _cols.Fixed), newRow, Math.Max(_col, _cols.Fixed));
			LayoutChanged();
		}

		PropertyDescriptor BoundProperty(Row r, Column c)
		{
			if (r._item == null || c.Name == null || _props == null)
				return null;
			if (c._prop == null || c._prop.Name != c.Name)
				c._prop = _props.Find(c.Name, true);
			return c._prop;
		}

		public object this[int row, int col]
		{
			get
			{
				Row r = _rows[row];
				Column c = _cols[col];
				if (row < _rows.Fixed && row == 0)
					return c.Caption;
				PropertyDescriptor p = BoundProperty(r, c);
				if (p != null)
				{
					object v = p.GetValue(r._item);
					return v == DBNull.Value ? null : v;
				}
				object o;
				return r._data != null && r._data.TryGetValue(c, out o) ? o : null;
			}
			set
			{
				Row r = _rows[row];
				Column c = _cols[col];
				if (row < _rows.Fixed && row == 0)
				{
					c.Caption = value == null ? null : value.ToString();
					return;
				}
				PropertyDescriptor p = BoundProperty(r, c);
				if (p != null)
				{
					object v = value;
					Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
					if (v != null && !t.IsInstanceOfType(v) && t != typeof(object))
						v = Convert.ChangeType(v, t, CultureInfo.CurrentCulture);
					if (v == null && r._item is DataRowView)
						v = DBNull.Value;
					p.SetValue(r._item, v);
					DataRowView drv = r._item as DataRowView;
					if (drv != null)
						drv.EndEdit();
				}
				else
				{
					if (r._data == null)
						r._data = new Dictionary<Column, object>();
					r._data[c] = value;
				}
				Invalidate();
			}
		}

		public object this[int row, string colName]
		{
			get { Column c = _cols[colName]; return c == null ? null : this[row, c.Index]; }
			set { Column c = _cols[colName]; if (c == null) throw new ArgumentException("No column named " + colName); this[row, c.Index] = value; }
		}

		/// <summary>The cell's value as shown: text formatted with the current culture.</summary>
		public string GetDataDisplay(int row, int col)
		{
			object v = this[row, col];
			if (v == null)
				return "";
			IDictionary map = col < _cols.Count ? _cols[col].DataMap : null;
			if (map != null)
				foreach (DictionaryEntry d in map)
					if (object.Equals(d.Key, v) || Convert.ToString(d.Key, CultureInfo.InvariantCulture) == Convert.ToString(v, CultureInfo.InvariantCulture))
						return Convert.ToString(d.Value, CultureInfo.CurrentCulture);
			IFormattable f = v as IFormattable;
			return f != null ? f.ToString(null, CultureInfo.CurrentCulture) : v.ToString();
		}

		public string GetDataDisplay(int row, string colName)
		{
			Column c = _cols[colName];
			return c == null ? "" : GetDataDisplay(row, c.Index);
		}

		public object GetUserData(int row, int col)
		{
			object o;
			Row r = _rows[row];
			return r._userData != null && r._userData.TryGetValue(_cols[col], out o) ? o : null;
		}

		public void SetUserData(int row, int col, object data)
		{
			Row r = _rows[row];
			if (r._userData == null)
				r._userData = new Dictionary<Column, object>();
			r._userData[_cols[col]] = data;
		}

		public Image GetCellImage(int row, int col)
		{
			Image img;
			Row r = _rows[row];
			return r._images != null && r._images.TryGetValue(_cols[col], out img) ? img : null;
		}

		public void SetCellImage(int row, int col, Image image)
		{
			Row r = _rows[row];
			if (r._images == null)
				r._images = new Dictionary<Column, Image>();
			r._images[_cols[col]] = image;
			Invalidate();
		}

		/// <summary>The first row from rowStart on (wrapping to the top if asked) whose cell text matches, or -1.</summary>
		public int FindRow(string text, int rowStart, int col, bool caseSensitive, bool fullMatch, bool wrap)
		{
			int n = _rows.Count - _rows.Fixed;
			StringComparison cmp = caseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
			for (int i = 0; i < n; i++)
			{
				int r = rowStart + i;
				if (r >= _rows.Count)
				{
					if (!wrap)
						break;
					r = r - _rows.Count + _rows.Fixed;
				}
				string cell = GetDataDisplay(r, col);
				if (fullMatch ? string.Equals(cell, text, cmp) : cell.StartsWith(text ?? "", cmp))
					return r;
			}
			return -1;
		}

		public CellRange GetCellRange(int row, int col) { return new CellRange(this, row, col, row, col); }
		public CellRange GetCellRange(int row1, int col1, int row2, int col2) { return new CellRange(this, row1, col1, row2, col2); }

		/// <summary>Removes a row; in a bound grid its item is removed from the list.</summary>
		public void RemoveItem(int row)
		{
			Row r = _rows[row];
			if (r._item != null && _list != null)
				_list.Remove(r._item);
			else
				_rows.Remove(row);
			if (_rows.IndexOf(r) >= 0)
				_rows.Remove(r);
			if (_row >= _rows.Count)
				SetCurrent(_rows.Count > _rows.Fixed ? _rows.Count - 1 : -1, _col, _rows.Count > _rows.Fixed ? _rows.Count - 1 : -1, _colSel);
		}

		#endregion

		#region Sorting

		public void Sort(SortFlags order, int col) { Sort(order, new int[] { col }); }
		public void Sort(SortFlags order, int col1, int col2) { Sort(order, new int[] { col1, col2 }); }

		void Sort(SortFlags order, int[] cols)
		{
			_lastSortCols = cols;
			_lastSortOrder = order;
			_lastSortComparer = null;
			// rows that are outline nodes keep their order: the tree's own Sort orders them level by level
			if (!_rows._list.Exists(r => r.IsNode))
				SortRows(order, cols);
			LayoutChanged();
		}

		/// <summary>Sorts the rows below the fixed ones with a comparer of Row objects.</summary>
		public void Sort(IComparer comparer)
		{
			_lastSortComparer = comparer;
			if (_rows._list.Exists(r => r.IsNode))
			{
				// siblings are sorted under their parents, each with the rows below it
				for (int level = 0; level <= _tree.MaximumLevel; level++)
					_tree.Sort(level, comparer);
				return;
			}
			List<Row> body = _rows._list.GetRange(_rows.Fixed, _rows.Count - _rows.Fixed);
			GridTree.MergeSort(body, (a, b) => comparer.Compare(a, b));
			_rows._list.RemoveRange(_rows.Fixed, body.Count);
			_rows._list.AddRange(body);
			LayoutChanged();
		}

		void SortRows(SortFlags order, int[] cols)
		{
			List<Row> body = _rows._list.GetRange(_rows.Fixed, _rows.Count - _rows.Fixed);
			Dictionary<Row, int> pos = new Dictionary<Row, int>();
			for (int i = 0; i < body.Count; i++)
				pos[body[i]] = i + _rows.Fixed;
			GridTree.MergeSort(body, (a, b) =>
			{
				foreach (int c in cols)
				{
					if (c < 0 || c >= _cols.Count)
						continue;
					SortFlags o = (order & SortFlags.UseColSort) != 0 ? _cols[c].Sort : order;
					int r = Comparer.Default.Compare(Key(this[pos[a], c]), Key(this[pos[b], c]));
					if (r != 0)
						return (o & SortFlags.Descending) != 0 ? -r : r;
				}
				return 0;
			});
			_rows._list.RemoveRange(_rows.Fixed, body.Count);
			_rows._list.AddRange(body);
			foreach (int c in cols)
				if (c >= 0 && c < _cols.Count && (order & SortFlags.UseColSort) == 0)
					_cols[c].Sort = order;
		}

		static object Key(object v)
		{
			// values of different types (null, text, numbers) compare as text
			if (v == null || v == DBNull.Value)
				return "";
			return v is IComparable && !(v is string) ? v : v.ToString().ToLower(CultureInfo.CurrentCulture);
		}

		void SortByHeader(int col)
		{
			Column c = _cols[col];
			SortFlags order = SortColumn == c && c.Sort == SortFlags.Ascending ? SortFlags.Descending : SortFlags.Ascending;
			SortColEventArgs e = new SortColEventArgs(col, order);
			OnBeforeSort(e);
			if (e.Cancel)
				return;
			Sort(order, col);
			OnAfterSort(new SortColEventArgs(col, order));
		}

		#endregion

		#region Layout and geometry

		internal void LayoutChanged()
		{
			// rows removed take the cursor and selection with them
			if (_rows != null && _rowSel >= _rows.Count)
				_rowSel = Math.Min(_row, _rows.Count - 1);
			if (_rows != null && _row >= _rows.Count)
				_row = _rows.Count - 1;
			if (!_redraw || _rows == null || _cols == null)
				return;
			int w = 0, h = 0;
			foreach (Column c in _cols)
				if (c.Visible)
					w += c.Width;
			foreach (Row r in _rows)
				if (r.Visible)
					h += r.Height;
			AutoScrollMinSize = new Size(w, h);
			if (_editor != null)
				PlaceEditor();
			Invalidate();
		}

		int FixedHeight() { int h = 0; for (int i = 0; i < _rows.Fixed && i < _rows.Count; i++) if (_rows[i].Visible) h += _rows[i].Height; return h; }
		int FixedWidth() { int w = 0; for (int i = 0; i < _cols.Fixed && i < _cols.Count; i++) if (_cols[i].Visible) w += _cols[i].Width; return w; }

		int ColWidth(int col)
		{
			Column c = _cols[col];
			if (!c.Visible)
				return 0;
			if (_extendLastCol && col == LastVisibleCol())
			{
				int left = ColLeft(col);
				return Math.Max(c.Width, ClientSize.Width - (left + (col >= _cols.Fixed ? AutoScrollPosition.X : 0)));
			}
			return c.Width;
		}

		int LastVisibleCol()
		{
			for (int i = _cols.Count - 1; i >= 0; i--)
				if (_cols[i].Visible)
					return i;
			return -1;
		}

		int ColLeft(int col)
		{
			int x = 0;
			for (int i = 0; i < col; i++)
				if (_cols[i].Visible)
					x += _cols[i].Width;
			return x;
		}

		int RowTop(int row)
		{
			int y = 0;
			for (int i = 0; i < row; i++)
				if (_rows[i].Visible)
					y += _rows[i].Height;
			return y;
		}

		/// <summary>The cell's rectangle in client coordinates (fixed rows and columns do not scroll).</summary>
		public Rectangle GetCellRect(int row, int col, bool show)
		{
			if (show)
				ShowCell(row, col);
			int x = ColLeft(col) + (col >= _cols.Fixed ? AutoScrollPosition.X : 0);
			int y = RowTop(row) + (row >= _rows.Fixed ? AutoScrollPosition.Y : 0);
			return new Rectangle(x, y, ColWidth(col), _rows[row].Visible ? _rows[row].Height : 0);
		}

		/// <summary>Scrolls so that the cell is in view.</summary>
		public void ShowCell(int row, int col)
		{
			if (row < 0 || row >= _rows.Count)
				return;
			Point p = AutoScrollPosition;
			int sx = -p.X, sy = -p.Y;
			if (row >= _rows.Fixed)
			{
				int top = RowTop(row) - FixedHeight();
				int viewH = ClientSize.Height - FixedHeight();
				if (top < sy)
					sy = top;
				else if (top + _rows[row].Height > sy + viewH)
					sy = top + _rows[row].Height - viewH;
			}
			if (col >= _cols.Fixed && col < _cols.Count)
			{
				int left = ColLeft(col) - FixedWidth();
				int viewW = ClientSize.Width - FixedWidth();
				if (left < sx)
					sx = left;
				else if (left + _cols[col].Width > sx + viewW)
					sx = Math.Min(left, left + _cols[col].Width - viewW);
			}
			AutoScrollPosition = new Point(Math.Max(sx, 0), Math.Max(sy, 0));
			Invalidate();
		}

		public CellRange GetMergedRange(int row, int col) { return GetMergedRange(row, col, true); }

		/// <summary>The merged block a cell belongs to; rows or columns that allow merging join neighbours of equal text.</summary>
		public virtual CellRange GetMergedRange(int row, int col, bool clip)
		{
			CellRange cr = GetCellRange(row, col);
			// Fixed rows never merge in this stub, and every mode other than None and RestrictRows
			// merges like Free. In C1FlexGrid, FixedOnly merges only fixed cells and Spill lets
			// text run into empty neighbours instead of joining equal texts.
			if (AllowMerging == AllowMergingEnum.None || row < _rows.Fixed)
				return cr;
			string text = GetDataDisplay(row, col);
			if (text.Length == 0)
				return cr;
			if (_cols[col].AllowMerging)
			{
				while (cr.r1 - 1 >= _rows.Fixed && SameAbove(cr.r1 - 1, col, text))
					cr.r1--;
				while (cr.r2 + 1 < _rows.Count && SameAbove(cr.r2 + 1, col, text))
					cr.r2++;
			}
			if (_rows[row].AllowMerging && AllowMerging != AllowMergingEnum.RestrictRows)
			{
				while (cr.c1 - 1 >= _cols.Fixed && GetDataDisplay(row, cr.c1 - 1) == text)
					cr.c1--;
				while (cr.c2 + 1 < _cols.Count && GetDataDisplay(row, cr.c2 + 1) == text)
					cr.c2++;
			}
			return cr;
		}

		bool SameAbove(int row, int col, string text)
		{
			if (!_rows[row].Visible)
				return false;
			if (AllowMerging == AllowMergingEnum.RestrictRows && col > _cols.Fixed)
			{
				// a cell merges only where the cells to its left merge too
				CellRange left = GetMergedRange(row, col - 1, false);
				if (!left.Contains(row, col - 1) || left.TopRow == left.BottomRow)
					return false;
			}
			return GetDataDisplay(row, col) == text;
		}

		public HitTestInfo HitTest(int x, int y)
		{
			int fixedH = FixedHeight(), fixedW = FixedWidth();
			int row = -1, col = -1;
			int yy = 0;
			for (int i = 0; i < _rows.Count; i++)
			{
				Row r = _rows[i];
				if (!r.Visible)
					continue;
				int top = yy + (i >= _rows.Fixed ? AutoScrollPosition.Y : 0);
				yy += r.Height;
				if (i >= _rows.Fixed && top < fixedH)
					continue;
				if (y >= top && y < top + r.Height)
				{
					row = i;
					break;
				}
			}
			HitTestTypeEnum type = HitTestTypeEnum.None;
			for (int i = 0; i < _cols.Count; i++)
			{
				if (!_cols[i].Visible)
					continue;
				Rectangle rc = GetCellRect(0, i, false);
				if (i >= _cols.Fixed && rc.Left < fixedW)
					continue;
				if (x >= rc.Left && x < rc.Right)
				{
					col = i;
					if (row >= 0 && row < _rows.Fixed && x >= rc.Right - 3)
						type = HitTestTypeEnum.ColumnSep;
					break;
				}
			}
			if (type == HitTestTypeEnum.None && row >= 0 && col >= 0)
			{
				if (row < _rows.Fixed)
					type = HitTestTypeEnum.ColumnHeader;
				else if (col < _cols.Fixed)
					type = HitTestTypeEnum.RowHeader;
				else if (_tree.Column == col && _rows[row].IsNode && x < GetCellRect(row, col, false).Left + (_rows[row].Node.Level + 1) * _tree.Indent)
					type = HitTestTypeEnum.OutlineTree;
				else
					type = HitTestTypeEnum.Cell;
			}
			return new HitTestInfo(type, row, col, x, y);
		}

		public HitTestInfo HitTest(Point p) { return HitTest(p.X, p.Y); }
		public HitTestInfo HitTest() { return HitTest(PointToClient(Control.MousePosition)); }

		#endregion

		#region Sizing

		/// <summary>Sets the rows' heights to fit their text within the column widths.</summary>
		public void AutoSizeRows(int row1, int col1, int row2, int col2, int extraSpace, AutoSizeFlags flags)
		{
			// The flags argument is ignored here, so SameSize, IgnoreHidden and IgnoreMerged have
			// no effect as they do in C1FlexGrid; hidden columns are always skipped and merged
			// cells are measured one by one.
			using (Graphics g = CreateGraphics())
			{
				for (int r = Math.Max(row1, 0); r <= row2 && r < _rows.Count; r++)
				{
					int h = 0;
					for (int c = Math.Max(col1, 0); c <= col2 && c < _cols.Count; c++)
					{
						if (!_cols[c].Visible)
							continue;
						CellStyle s = GetCellStyleDisplay(r, c);
						string text = GetDataDisplay(r, c);
						int w = Math.Max(ColWidth(c) - s.Margins.Left - s.Margins.Right, 1);
						SizeF sz = s.WordWrap ? g.MeasureString(text.Length == 0 ? "X" : text, s.Font, w) : g.MeasureString("X", s.Font);
						h = Math.Max(h, (int)Math.Ceiling(sz.Height) + s.Margins.Top + s.Margins.Bottom + extraSpace);
					}
					if (h > 0)
						_rows[r].Height = Math.Max(h, _rows.DefaultSize);
				}
			}
		}

		public void AutoSizeRow(int row) { AutoSizeRows(row, 0, row, _cols.Count - 1, 0, AutoSizeFlags.None); }


		#endregion

		#region Selection

		/// <summary>Makes the cell current and selects it (its row in row and list-box modes).</summary>
		public void Select(int row, int col, bool show)
		{
			if (SelectionMode == SelectionModeEnum.ListBox && row >= 0)
				foreach (Row r in _rows)
					r.Selected = r.Index == row;
			SetCurrent(row, col, row, col);
			if (show && row >= 0 && col >= 0)
				ShowCell(row, col);
		}

		public void Select(int row, int col) { Select(row, col, true); }

		public void Select(int row1, int col1, int row2, int col2, bool show)
		{
			if (SelectionMode == SelectionModeEnum.ListBox)
				foreach (Row r in _rows)
					r.Selected = r.Index >= Math.Min(row1, row2) && r.Index <= Math.Max(row1, row2);
			SetCurrent(row1, col1, row2, col2);
			if (show && row1 >= 0)
				ShowCell(row1, col1);
		}

		public void Select(CellRange range) { Select(range.r1, range.c1, range.r2, range.c2, true); }

		void SetCurrent(int row, int col, int rowSel, int colSel)
		{
			if (row >= _rows.Count || col >= _cols.Count)
				return;
			if (_editor != null && (row != _editRow || col != _editCol))
				FinishEditing(false);
			CellRange old = Selection;
			bool cellChanged = row != _row || col != _col;
			if (cellChanged)
				OnLeaveCell(EventArgs.Empty);
			_row = row;
			_col = col;
			_rowSel = rowSel;
			_colSel = colSel;
			if (cellChanged)
			{
				OnEnterCell(EventArgs.Empty);
				OnRowColChange(EventArgs.Empty);
			}
			CellRange now = Selection;
			if (old.r1 != now.r1 || old.r2 != now.r2 || old.c1 != now.c1 || old.c2 != now.c2 || SelectionMode == SelectionModeEnum.ListBox)
				OnAfterSelChange(new RangeEventArgs(old, now));
			Invalidate();
		}

		#endregion

		#region Editing

		/// <summary>Opens the editor on the current cell.</summary>
		public bool StartEditing() { return StartEditing(_row, _col); }

		/// <summary>Opens the column's editor (or a text box) over the cell, unless editing is off or StartEdit cancels.</summary>
		public bool StartEditing(int row, int col)
		{
			if (row < _rows.Fixed || col < _cols.Fixed || row >= _rows.Count || col >= _cols.Count)
				return false;
			if (!AllowEditing || !_cols[col].AllowEditing || !_rows[row].AllowEditing)
				return false;
			if (_editor != null)
				FinishEditing(false);
			if (row != _row || col != _col)
				Select(row, col, true);
			RowColEventArgs be = new RowColEventArgs(row, col);
			OnBeforeEdit(be);
			if (be.Cancel)
				return false;
			RowColEventArgs e = new RowColEventArgs(row, col);
			OnStartEdit(e);
			if (e.Cancel)
				return false;
			_editRow = row;
			_editCol = col;
			Control ed = _cols[col].Editor;
			if (ed == null && _cols[col].DataMap != null)
			{
				// a mapped column is edited by picking one of the map's texts; the cell gets its key
				if (_mapEditor == null)
				{
					_mapEditor = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
					_mapEditor.KeyDown += Editor_KeyDown;
					_mapEditor.Leave += Editor_Leave;
				}
				ed = _mapEditor;
				_mapEditor.Items.Clear();
				foreach (DictionaryEntry d in _cols[col].DataMap)
					_mapEditor.Items.Add(d);
				_mapEditor.DisplayMember = "Value";
				string shown = GetDataDisplay(row, col);
				for (int i = 0; i < _mapEditor.Items.Count; i++)
					if (Convert.ToString(((DictionaryEntry)_mapEditor.Items[i]).Value, CultureInfo.CurrentCulture) == shown)
						_mapEditor.SelectedIndex = i;
			}
			else if (ed == null)
			{
				if (_textEditor == null)
				{
					_textEditor = new TextBox();
					_textEditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
					_textEditor.KeyDown += Editor_KeyDown;
					_textEditor.Leave += Editor_Leave;
				}
				ed = _textEditor;
				ed.Text = GetDataDisplay(row, col);
				_textEditor.Multiline = GetCellStyleDisplay(row, col).WordWrap;
				_textEditor.SelectAll();
			}
			else
			{
				ed.KeyDown -= Editor_KeyDown;
				ed.KeyDown += Editor_KeyDown;
				ed.Leave -= Editor_Leave;
				ed.Leave += Editor_Leave;
				// an editor that knows the grid's protocol gets the value that way, others as text
				MethodInfo init = ed.GetType().GetMethod("C1EditorInitialize");
				if (init != null && init.GetParameters().Length == 2)
					init.Invoke(ed, new object[] { this[row, col], null });
				else
					ed.Text = GetDataDisplay(row, col);
			}
			_editor = ed;
			ed.Font = GetCellStyleDisplay(row, col).Font;
			if (ed.Parent != this)
				Controls.Add(ed);
			PlaceEditor();
			ed.Visible = true;
			ed.Focus();
			OnSetupEditor(new RowColEventArgs(row, col));
			return true;
		}

		void PlaceEditor()
		{
			Rectangle rc = GetCellRect(_editRow, _editCol, false);
			rc.Inflate(-1, -1);
			_editor.Bounds = rc;
		}

		void Editor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				FinishEditing(true);
				Focus();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Enter && !(e.Shift && _editor is TextBox && ((TextBox)_editor).Multiline))
			{
				FinishEditing(false);
				Focus();
				e.Handled = true;
				e.SuppressKeyPress = true;
			}
		}

		void Editor_Leave(object sender, EventArgs e)
		{
			if (_editor != null && !_editor.ContainsFocus)
				FinishEditing(false);
		}

		/// <summary>Closes the editor: with cancel the cell keeps its value; otherwise ValidateEdit may keep
		/// the editor open, else the value is written to the cell (and the bound item) and AfterEdit follows.</summary>
		public void FinishEditing(bool cancel)
		{
			// while ValidateEdit runs, only a cancel (closing without writing) goes through
			if (_editor == null || (_finishing && !cancel))
				return;
			int row = _editRow, col = _editCol;
			Control ed = _editor;
			if (!cancel)
			{
				_finishing = true;
				ValidateEditEventArgs v = new ValidateEditEventArgs(row, col);
				try
				{
					OnValidateEdit(v);
				}
				finally
				{
					_finishing = false;
				}
				if (_editor == null)
					return;
				if (v.Cancel)
				{
					ed.Focus();
					return;
				}
				object value;
				MethodInfo get = ed.GetType().GetMethod("C1EditorGetValue", Type.EmptyTypes);
				if (ed == _mapEditor)
					value = _mapEditor.SelectedItem != null ? ((DictionaryEntry)_mapEditor.SelectedItem).Key : this[row, col];
				else
					value = get != null ? get.Invoke(ed, null) : ed.Text;
				_editor = null;
				ed.Visible = false;
				try
				{
					object old = this[row, col];
					Type t = _cols[col].DataType ?? (old != null ? old.GetType() : null);
					if (value is string && t != null && t != typeof(string) && t != typeof(object))
						value = ((string)value).Length == 0 ? null : Convert.ChangeType(value, Nullable.GetUnderlyingType(t) ?? t, CultureInfo.CurrentCulture);
					this[row, col] = value;
				}
				catch (Exception ex)
				{
					OnGridError(ex);
				}
				OnAfterEdit(new RowColEventArgs(row, col));
			}
			else
			{
				_editor = null;
				ed.Visible = false;
			}
			Invalidate();
		}

		#endregion

		#region Painting

		internal CellStyle GetCellStyleDisplay(int row, int col)
		{
			Row r = _rows[row];
			Column c = _cols[col];
			CellStyle s = r.GetCellStyle(c);
			if (s != null)
				return s;
			if (row < _rows.Fixed || col < _cols.Fixed)
				return _styles.Fixed;
			return r.Style ?? c.Style ?? _styles.Normal;
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			if (!_redraw)
				return;
			Graphics g = pe.Graphics;
			g.Clear(_styles.EmptyArea.BackColor);
			int fixedH = FixedHeight(), fixedW = FixedWidth();
			HashSet<string> drawn = new HashSet<string>();
			// scrolling part first, then fixed columns, fixed rows and the corner over it
			for (int pass = 0; pass < 4; pass++)
			{
				bool fixedRows = pass >= 2, fixedCols = pass == 1 || pass == 3;
				Region clip = new Region(new Rectangle(fixedCols ? 0 : fixedW, fixedRows ? 0 : fixedH, ClientSize.Width, ClientSize.Height));
				g.Clip = clip;
				int y = 0;
				for (int r = 0; r < (fixedRows ? _rows.Fixed : _rows.Count); r++)
				{
					if (!_rows[r].Visible)
						continue;
					int top = y + (r >= _rows.Fixed ? AutoScrollPosition.Y : 0);
					y += _rows[r].Height;
					if (r < (fixedRows ? 0 : _rows.Fixed) || top + _rows[r].Height < 0)
						continue;
					if (top > ClientSize.Height)
						break;
					for (int c = fixedCols ? 0 : _cols.Fixed; c < (fixedCols ? _cols.Fixed : _cols.Count); c++)
					{
						if (!_cols[c].Visible)
							continue;
						CellRange m = GetMergedRange(r, c, true);
						string key = m.TopRow + "," + m.LeftCol + "," + pass;
						if (drawn.Contains(key))
							continue;
						drawn.Add(key);
						Rectangle rc = Rectangle.Union(GetCellRect(m.TopRow, m.LeftCol, false), GetCellRect(m.BottomRow, m.RightCol, false));
						if (rc.Right < 0 || rc.Left > ClientSize.Width)
							continue;
						DrawCell(g, r, c, rc);
					}
				}
				clip.Dispose();
			}
			g.ResetClip();
			if (BorderStyle != C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None)
				ControlPaint.DrawBorder3D(g, ClientRectangle, BorderStyle == C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.Fixed3D ? Border3DStyle.Sunken : Border3DStyle.Flat);
		}

		bool IsSelected(int row, int col)
		{
			if (row < _rows.Fixed || col < _cols.Fixed || HighLight == HighLightEnum.Never || (HighLight == HighLightEnum.WithFocus && !ContainsFocus))
				return false;
			if (SelectionMode == SelectionModeEnum.ListBox)
				return _rows[row].Selected;
			return _row >= 0 && Selection.Contains(row, col);
		}

		void DrawCell(Graphics g, int row, int col, Rectangle rc)
		{
			CellStyle s = GetCellStyleDisplay(row, col);
			if (IsSelected(row, col))
				s = row == _row && col == _col && SelectionMode == SelectionModeEnum.Default ? _styles.Focus : _styles.Highlight;
			string text = GetDataDisplay(row, col);
			Image img = GetCellImage(row, col);
			IDictionary map = _cols[col].ImageMap;
			object value = this[row, col];
			if (img == null && map != null && value != null && map.Contains(value))
				img = map[value] as Image;
			if (img != null && (map != null || s.Display == DisplayEnum.ImageOnly))
				text = "";
			OwnerDrawCellEventArgs e = new OwnerDrawCellEventArgs(g, row, col, rc, s, text, img);
			if (DrawMode == DrawModeEnum.OwnerDraw)
			{
				OnOwnerDrawCell(e);
				if (e.Handled)
					return;
			}
			s = e.Style ?? s;
			using (Brush b = new SolidBrush(s.BackColor))
				g.FillRectangle(b, rc);
			if (s.Border.Style != BorderStyleEnum.None)
			{
				using (Pen p = new Pen(s.Border.Color))
				{
					if (s.Border.Direction != BorderDirEnum.Vertical)
						g.DrawLine(p, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Bottom - 1);
					if (s.Border.Direction != BorderDirEnum.Horizontal)
						g.DrawLine(p, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom - 1);
				}
			}
			Rectangle inner = new Rectangle(rc.Left + s.Margins.Left, rc.Top + s.Margins.Top,
				rc.Width - s.Margins.Left - s.Margins.Right, rc.Height - s.Margins.Top - s.Margins.Bottom);
			if (_tree.Column == col && _rows[row].IsNode && row >= _rows.Fixed)
			{
				Node n = _rows[row].Node;
				int indent = n.Level * _tree.Indent;
				if (n.GetNode(NodeTypeEnum.FirstChild) != null)
				{
					Rectangle box = new Rectangle(inner.Left + indent + 2, rc.Top + (rc.Height - 9) / 2, 8, 8);
					g.DrawRectangle(SystemPens.ControlDark, box);
					g.DrawLine(SystemPens.ControlText, box.Left + 2, box.Top + 4, box.Right - 2, box.Top + 4);
					if (n.Collapsed)
						g.DrawLine(SystemPens.ControlText, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
				}
				indent += _tree.Indent;
				if (n.Image != null)
				{
					g.DrawImage(n.Image, inner.Left + indent, rc.Top + (rc.Height - n.Image.Height) / 2, n.Image.Width, n.Image.Height);
					indent += n.Image.Width + 2;
				}
				inner = new Rectangle(inner.Left + indent, inner.Top, Math.Max(inner.Width - indent, 0), inner.Height);
			}
			if (e.Image != null)
			{
				Image im = e.Image;
				int x = (text.Length == 0 && (_cols[col].ImageAlign == ImageAlignEnum.CenterCenter || s.ImageAlign == ImageAlignEnum.CenterCenter))
					? inner.Left + (inner.Width - im.Width) / 2 : inner.Left;
				g.DrawImage(im, x, rc.Top + (rc.Height - im.Height) / 2, im.Width, im.Height);
				inner = new Rectangle(inner.Left + im.Width + 2, inner.Top, Math.Max(inner.Width - im.Width - 2, 0), inner.Height);
			}
			if (!string.IsNullOrEmpty(e.Text))
			{
				using (StringFormat f = new StringFormat())
				{
					TextAlignEnum a = row >= _rows.Fixed ? _cols[col].TextAlign : s.TextAlign;
					f.Alignment = a == TextAlignEnum.CenterCenter ? StringAlignment.Center : a == TextAlignEnum.RightCenter ? StringAlignment.Far : StringAlignment.Near;
					f.LineAlignment = StringAlignment.Center;
					f.Trimming = s.Trimming;
					if (!s.WordWrap)
						f.FormatFlags |= StringFormatFlags.NoWrap;
					using (Brush b = new SolidBrush(s.ForeColor))
						g.DrawString(e.Text, s.Font, b, inner, f);
				}
			}
			if (ShowSort && row == 0 && _rows.Fixed > 0 && SortColumn != null && SortColumn.Index == col)
			{
				int x = rc.Right - 12, y = rc.Top + rc.Height / 2;
				Point[] tri = (SortColumn.Sort & SortFlags.Descending) != 0
					? new Point[] { new Point(x, y - 2), new Point(x + 8, y - 2), new Point(x + 4, y + 2) }
					: new Point[] { new Point(x, y + 2), new Point(x + 8, y + 2), new Point(x + 4, y - 2) };
				g.FillPolygon(SystemBrushes.ControlDark, tri);
			}
			if (FocusRect != FocusRectEnum.None && Focused && row == _row && col == _col && SelectionMode == SelectionModeEnum.Default)
				ControlPaint.DrawFocusRectangle(g, rc);
		}

		#endregion

		#region Mouse and keyboard

		protected override void OnMouseDown(MouseEventArgs e)
		{
			BeforeMouseDownEventArgs be = new BeforeMouseDownEventArgs(e);
			OnBeforeMouseDown(be);
			if (!be.Cancel)
			{
				if (!Focused && !(_editor != null && _editor.ContainsFocus))
					Focus();
				HitTestInfo hit = HitTest(e.X, e.Y);
				// Only columns can be resized: HitTest reports only column separators, so a row
				// never starts a resize whatever AllowResizing says, and AfterResizeRow is never
				// raised here, while C1FlexGrid resizes rows too under Rows or Both.
				if (e.Button == MouseButtons.Left && hit.Type == HitTestTypeEnum.ColumnSep && AllowResizing != AllowResizingEnum.None && _cols[hit.Column].AllowResizing)
				{
					_resizeCol = hit.Column;
					_resizeStartX = e.X;
					_resizeStartWidth = _cols[hit.Column].Width;
				}
				else if (e.Button == MouseButtons.Left && hit.Type == HitTestTypeEnum.ColumnHeader)
				{
					if (AllowSorting != AllowSortingEnum.None && _cols[hit.Column].AllowSorting && hit.Column >= _cols.Fixed)
						SortByHeader(hit.Column);
				}
				else if (hit.Type == HitTestTypeEnum.OutlineTree && e.Button == MouseButtons.Left)
				{
					Node n = _rows[hit.Row].Node;
					n.Collapsed = !n.Collapsed;
				}
				else if (hit.Row >= _rows.Fixed && hit.Column >= 0)
				{
					int col = Math.Max(hit.Column, _cols.Fixed);
					if (SelectionMode == SelectionModeEnum.ListBox && e.Button == MouseButtons.Left && (ModifierKeys & Keys.Control) != 0)
					{
						_rows[hit.Row].Selected = !_rows[hit.Row].Selected;
						SetCurrent(hit.Row, col, hit.Row, col);
					}
					else if ((ModifierKeys & Keys.Shift) != 0 && _row >= _rows.Fixed)
						Select(_row, _col, hit.Row, col, false);
					else if (e.Button == MouseButtons.Left || !(SelectionMode == SelectionModeEnum.ListBox && _rows[hit.Row].Selected))
						Select(hit.Row, col, false);
				}
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			HitTestInfo hit = HitTest(e.X, e.Y);
			bool cellChanged = hit.Row != MouseRow || hit.Column != MouseCol;
			MouseRow = hit.Row;
			MouseCol = hit.Column;
			if (_resizeCol >= 0)
				_cols[_resizeCol].Width = Math.Max(_resizeStartWidth + e.X - _resizeStartX, 4);
			Cursor = _resizeCol >= 0 || hit.Type == HitTestTypeEnum.ColumnSep ? Cursors.VSplit : Cursors.Default;
			if (cellChanged)
			{
				OnMouseHoverCell(EventArgs.Empty);
				if (ShowCellLabels)
					ShowLabel(hit);
			}
			base.OnMouseMove(e);
		}

		/// <summary>A tooltip with the whole text of a cell whose text does not fit.</summary>
		void ShowLabel(HitTestInfo hit)
		{
			string tip = null;
			if (hit.Row >= 0 && hit.Column >= 0)
			{
				string text = GetDataDisplay(hit.Row, hit.Column);
				using (Graphics g = CreateGraphics())
					if (text.Length > 0 && g.MeasureString(text, GetCellStyleDisplay(hit.Row, hit.Column).Font).Width > ColWidth(hit.Column) - 4)
						tip = text;
			}
			if (tip != _labelText)
			{
				_labelText = tip;
				_labelTip.SetToolTip(this, tip);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (_resizeCol >= 0)
			{
				int c = _resizeCol;
				_resizeCol = -1;
				OnAfterResizeColumn(new RowColEventArgs(-1, c));
			}
			base.OnMouseUp(e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			HitTestInfo hit = HitTest();
			if (hit.Type == HitTestTypeEnum.Cell)
				StartEditing(hit.Row, hit.Column);
			base.OnDoubleClick(e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right: case Keys.Home: case Keys.End:
					return true;
				case Keys.Enter:
					return KeyActionEnter != KeyActionEnum.None;
				case Keys.Tab:
					return KeyActionTab != KeyActionEnum.None;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
				return;
			int r = _row, c = _col;
			// PageUp and PageDown fall to the default case and do nothing in this stub, unlike
			// C1FlexGrid, where they move the cursor by a page.
			switch (e.KeyCode)
			{
				case Keys.Up: r = NextVisibleRow(r, -1); break;
				case Keys.Down: r = NextVisibleRow(r, 1); break;
				case Keys.Left: c = Math.Max(c - 1, _cols.Fixed); break;
				case Keys.Right: c = Math.Min(c + 1, _cols.Count - 1); break;
				case Keys.Home: r = NextVisibleRow(_rows.Fixed - 1, 1); break;
				case Keys.End: r = NextVisibleRow(_rows.Count, -1); break;
				case Keys.F2: StartEditing(); e.Handled = true; return;
				case Keys.Enter:
					if (KeyActionEnter == KeyActionEnum.None) return;
					if (KeyActionEnter == KeyActionEnum.MoveDown) r = NextVisibleRow(r, 1); else c = Math.Min(c + 1, _cols.Count - 1);
					break;
				case Keys.Tab:
					if (KeyActionTab == KeyActionEnum.None) return;
					// Tab only moves right and stops at the last column, and with Shift held it
					// extends the selection to the right; C1FlexGrid's MoveAcross wraps on to the
					// next row.
					c = Math.Min(c + 1, _cols.Count - 1);
					break;
				default:
					return;
			}
			if (r >= _rows.Fixed && c >= 0)
			{
				if (e.Shift && SelectionMode != SelectionModeEnum.ListBox)
					Select(_row, _col, r, c, true);
				else
					Select(r, c, true);
			}
			e.Handled = true;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (!e.Handled && !char.IsControl(e.KeyChar) && _editor == null && StartEditing() && _editor is TextBox)
			{
				_editor.Text = e.KeyChar.ToString();
				((TextBox)_editor).SelectionStart = 1;
				e.Handled = true;
			}
		}

		int NextVisibleRow(int from, int step)
		{
			for (int r = from + step; r >= _rows.Fixed && r < _rows.Count; r += step)
				if (_rows[r].Visible)
					return r;
			return from < _rows.Fixed || from >= _rows.Count ? -1 : from;
		}

		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
		protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
		protected override void OnScroll(ScrollEventArgs se) { base.OnScroll(se); if (_editor != null) PlaceEditor(); Invalidate(); }
		protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); Invalidate(); }

		#endregion

		#region Events

		public event EventHandler RowColChange;
		public event EventHandler EnterCell;
		public event EventHandler LeaveCell;
		public event RangeEventHandler AfterSelChange;
		public event RowColEventHandler BeforeEdit;
		public event RowColEventHandler StartEdit;
		public event RowColEventHandler SetupEditor;
		public event ValidateEditEventHandler ValidateEdit;
		public event RowColEventHandler AfterEdit;
		public event SortColEventHandler BeforeSort;
		public event SortColEventHandler AfterSort;
		public event RowColEventHandler BeforeCollapse;
		public event RowColEventHandler AfterCollapse;
		public event RowColEventHandler AfterResizeColumn;
		public event RowColEventHandler AfterResizeRow;
		public event OwnerDrawCellEventHandler OwnerDrawCell;
		public event EventHandler MouseHoverCell;
		public event EventHandler<BeforeMouseDownEventArgs> BeforeMouseDown;
		public event PrintEventHandler BeginPrint;
		public event PrintEventHandler EndPrint;

		protected virtual void OnRowColChange(EventArgs e) { if (RowColChange != null) RowColChange(this, e); }
		protected virtual void OnEnterCell(EventArgs e) { if (EnterCell != null) EnterCell(this, e); }
		protected virtual void OnLeaveCell(EventArgs e) { if (LeaveCell != null) LeaveCell(this, e); }
		protected virtual void OnAfterSelChange(RangeEventArgs e) { if (AfterSelChange != null) AfterSelChange(this, e); }
		protected virtual void OnBeforeEdit(RowColEventArgs e) { if (BeforeEdit != null) BeforeEdit(this, e); }
		protected virtual void OnStartEdit(RowColEventArgs e) { if (StartEdit != null) StartEdit(this, e); }
		protected virtual void OnSetupEditor(RowColEventArgs e) { if (SetupEditor != null) SetupEditor(this, e); }
		protected virtual void OnValidateEdit(ValidateEditEventArgs e) { if (ValidateEdit != null) ValidateEdit(this, e); }
		protected virtual void OnAfterEdit(RowColEventArgs e) { if (AfterEdit != null) AfterEdit(this, e); }
		protected virtual void OnBeforeSort(SortColEventArgs e) { if (BeforeSort != null) BeforeSort(this, e); }
		protected virtual void OnAfterSort(SortColEventArgs e) { if (AfterSort != null) AfterSort(this, e); }
		protected internal virtual void OnBeforeCollapse(RowColEventArgs e) { if (BeforeCollapse != null) BeforeCollapse(this, e); }
		protected internal virtual void OnAfterCollapse(RowColEventArgs e) { LayoutChanged(); if (AfterCollapse != null) AfterCollapse(this, e); }
		protected virtual void OnAfterResizeColumn(RowColEventArgs e) { if (AfterResizeColumn != null) AfterResizeColumn(this, e); }
		protected virtual void OnAfterResizeRow(RowColEventArgs e) { if (AfterResizeRow != null) AfterResizeRow(this, e); }
		protected virtual void OnOwnerDrawCell(OwnerDrawCellEventArgs e) { if (OwnerDrawCell != null) OwnerDrawCell(this, e); }
		protected virtual void OnMouseHoverCell(EventArgs e) { if (MouseHoverCell != null) MouseHoverCell(this, e); }
		protected virtual void OnBeforeMouseDown(BeforeMouseDownEventArgs e) { if (BeforeMouseDown != null) BeforeMouseDown(this, e); }
		internal void RaiseBeginPrint(PrintEventArgs e) { if (BeginPrint != null) BeginPrint(this, e); }
		internal void RaiseEndPrint(PrintEventArgs e) { if (EndPrint != null) EndPrint(this, e); }

		void OnGridError(Exception ex)
		{
			MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		#endregion

		#region Saving and printing

		IEnumerable<int> ExportRows(FileFlags flags)
		{
			for (int r = (flags & FileFlags.IncludeFixedCells) != 0 ? 0 : _rows.Fixed; r < _rows.Count; r++)
				if (_rows[r].Visible || (flags & FileFlags.VisibleOnly) == 0)
					yield return r;
		}

		IEnumerable<int> ExportCols(FileFlags flags)
		{
			for (int c = (flags & FileFlags.IncludeFixedCells) != 0 ? 0 : _cols.Fixed; c < _cols.Count; c++)
				if (_cols[c].Visible || (flags & FileFlags.VisibleOnly) == 0)
					yield return c;
		}

		/// <summary>Writes the cells as text, one line per row, cells separated by tabs (or commas).</summary>
		public void SaveGrid(string fileName, FileFormatEnum format, FileFlags flags)
		{
			// The format argument is ignored: the text is always tab-separated, whereas C1FlexGrid
			// writes commas for FileFormatEnum.TextComma and an Excel file for
			// FileFormatEnum.Excel.
			string sep = "\t";
			using (StreamWriter w = new StreamWriter(fileName, false, Encoding.UTF8))
				foreach (int r in ExportRows(flags))
				{
					List<string> cells = new List<string>();
					foreach (int c in ExportCols(flags))
						cells.Add(GetDataDisplay(r, c).Replace(sep, " ").Replace("\r", " ").Replace("\n", " "));
					w.WriteLine(string.Join(sep, cells.ToArray()));
				}
		}

		/// <summary>Writes the cells as an Excel XML spreadsheet.</summary>
		public void SaveExcel(string fileName, FileFlags flags)
		{
			using (System.Xml.XmlTextWriter w = new System.Xml.XmlTextWriter(fileName, Encoding.UTF8))
			{
				const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
				w.Formatting = System.Xml.Formatting.Indented;
				w.WriteStartDocument();
				w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
				w.WriteStartElement("Workbook", ss);
				w.WriteAttributeString("xmlns", "ss", null, ss);
				w.WriteStartElement("Worksheet", ss);
				w.WriteAttributeString("Name", ss, string.IsNullOrEmpty(Name) ? "Sheet1" : Name);
				w.WriteStartElement("Table", ss);
				foreach (int r in ExportRows(flags))
				{
					w.WriteStartElement("Row", ss);
					foreach (int c in ExportCols(flags))
					{
						object v = (flags & FileFlags.AsDisplayed) != 0 ? GetDataDisplay(r, c) : this[r, c];
						bool num = v != null && !(v is string) && v is IConvertible && !(v is bool) && !(v is DateTime) && !(v is char);
						w.WriteStartElement("Cell", ss);
						w.WriteStartElement("Data", ss);
						w.WriteAttributeString("Type", ss, num ? "Number" : "String");
						w.WriteString(v == null ? "" : num ? Convert.ToString(v, CultureInfo.InvariantCulture) : v.ToString());
						w.WriteEndElement();
						w.WriteEndElement();
					}
					w.WriteEndElement();
				}
				w.WriteEndElement();
				w.WriteEndElement();
				w.WriteEndElement();
			}
		}

		/// <summary>Prints the grid: shown in a preview when the flags ask for it, else sent to the printer.</summary>
		public void PrintGrid(string docName, PrintGridFlags flags, string header, string footer)
		{
			GridPrinter p = PrintParameters;
			p.Prepare(docName, flags, header, footer);
			if ((flags & PrintGridFlags.ShowPageSetupDialog) != 0)
			{
				using (PageSetupDialog d = new PageSetupDialog())
				{
					d.Document = p.PrintDocument;
					if (d.ShowDialog(this) != DialogResult.OK)
						return;
				}
			}
			if ((flags & PrintGridFlags.ShowPreviewDialog) != 0)
			{
				p.PrintPreviewDialog.Document = p.PrintDocument;
				p.PrintPreviewDialog.ShowDialog(this);
			}
			else
				p.PrintDocument.Print();
		}

		internal IEnumerable<int> PrintRows() { return ExportRows(FileFlags.IncludeFixedCells | FileFlags.VisibleOnly); }
		internal IEnumerable<int> PrintCols() { return ExportCols(FileFlags.IncludeFixedCells | FileFlags.VisibleOnly); }
		internal void PrintCell(Graphics g, int row, int col, Rectangle rc) { DrawCell(g, row, col, rc); }

		#endregion

		void ISupportInitialize.BeginInit() { Redraw = false; }
		void ISupportInitialize.EndInit() { Redraw = true; }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				IBindingList bl = _list as IBindingList;
				if (bl != null)
					bl.ListChanged -= OnListChanged;
				_labelTip.Dispose();
				if (_printer != null)
					_printer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
