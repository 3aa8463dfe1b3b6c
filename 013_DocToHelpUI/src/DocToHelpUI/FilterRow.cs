using System;
using C1.Win.C1FlexGrid;

namespace DocToHelpUI
{
	/// <summary>
	/// A fixed row under the header of a grid whose cells hold a filter for their column; rows
	/// that don't match every filter are hidden. A filter is the text a cell must contain
	/// (ignoring case), "*" for a cell that isn't empty, "**" for an empty one, or "^text" for a
	/// cell that isn't that text.
	/// </summary>
	public class FilterRow
	{
		internal const string NotEmpty = "*";
		internal const string Empty = "**";
		internal const string Not = "^";

		private C1FlexGrid _grid;
		private int _index;

		/// <summary>
		/// Raised when the filters have been applied again.
		/// </summary>
		public event EventHandler FilterUpdated;

		public FilterRow(C1FlexGrid grid)
		{
			_grid = grid;
			_grid.Rows.Fixed++;
			_index = _grid.Rows.Fixed - 1;
			// shown when the author asks for it
			_grid.Rows[_index].Visible = false;
			_grid.AfterEdit += new RowColEventHandler(_grid_AfterEdit);
		}

		#region properties

		/// <summary>
		/// The index of the row in the grid.
		/// </summary>
		public int Index
		{
			get { return _index; }
		}

		/// <summary>
		/// Whether the row is shown.
		/// </summary>
		public bool Visible
		{
			get { return _grid.Rows[_index].Visible; }
			set { _grid.Rows[_index].Visible = value; }
		}

		/// <summary>
		/// True when no column is filtered.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				for (int col = 0; col < _grid.Cols.Count; col++)
					if (GetFilter(col).Length > 0)
						return false;
				return true;
			}
		}

		#endregion

		#region methods

		/// <summary>
		/// Sets the filter of a column (null or empty removes it) and applies the filters.
		/// </summary>
		public void Filter(string colName, string text)
		{
			Column col = _grid.Cols[colName];
			if (col == null)
				return;
			_grid[_index, col.Index] = string.IsNullOrEmpty(text) ? null : text;
			Update();
		}

		/// <summary>
		/// Removes every filter and shows all rows.
		/// </summary>
		public void Clear()
		{
			for (int col = 0; col < _grid.Cols.Count; col++)
				_grid[_index, col] = null;
			Update();
		}

		/// <summary>
		/// Shows the rows that match every filter and hides the others.
		/// </summary>
		public void Update()
		{
			bool redraw = _grid.Redraw;
			_grid.Redraw = false;
			try
			{
				for (int row = _grid.Rows.Fixed; row < _grid.Rows.Count; row++)
				{
					bool visible = true;
					for (int col = 0; col < _grid.Cols.Count && visible; col++)
					{
						string filter = GetFilter(col);
						if (filter.Length > 0)
							visible = IsMatch(_grid.GetDataDisplay(row, col), filter);
					}
					_grid.Rows[row].Visible = visible;
				}
			}
			finally
			{
				_grid.Redraw = redraw;
			}
			if (FilterUpdated != null)
				FilterUpdated(this, EventArgs.Empty);
		}

		#endregion

		#region private

		private string GetFilter(int col)
		{
			object value = _grid[_index, col];
			return value == null ? string.Empty : value.ToString();
		}

		private static bool IsMatch(string text, string filter)
		{
			if (text == null)
				text = string.Empty;
			if (filter == Empty)
				return text.Length == 0;
			if (filter == NotEmpty)
				return text.Length > 0;
			if (filter.StartsWith(Not))
				return string.Compare(text, filter.Substring(Not.Length), true) != 0;
			return text.IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0;
		}

		private void _grid_AfterEdit(object sender, RowColEventArgs e)
		{
			if (e.Row == _index)
				Update();
		}

		#endregion
	}
}
