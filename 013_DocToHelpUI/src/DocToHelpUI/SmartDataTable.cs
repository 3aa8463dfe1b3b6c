/*
 * Extends DataTable so that its rows are SmartDataRow objects, and caches filtered DataViews so
 * that repeated lookups with the same filter pattern reuse one view. GetRows sends an empty filter
 * to the table's DefaultView. Otherwise it finds a cached SmartDataView for the filter format and
 * mode, or creates and stores one. In non-index mode, the view formats the values into its
 * RowFilter. In index mode, it sorts by the bracketed column names and calls FindRows, then may
 * re-sort the results so that rows with equal keys keep the order of the default view.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Text.RegularExpressions;

namespace DocToHelpUI
{
  /// <summary>
  /// Smart DataTable which is able to find filtered results much faster.
  /// </summary>
  public class SmartDataTable : DataTable
  {
    /// <summary>
    /// Created on the first call with a non-empty filter. It holds one view per distinct pair of
    /// filter format and index mode, and views are never removed.
    /// </summary>
    List<SmartDataView> _views;
    List<DataColumn> _uniqueColumns;

    #region ctor

    public SmartDataTable()
    {
    }

    public SmartDataTable(string tableName)
      : base(tableName)
    {
    }

    #endregion

    #region public methods

    /// <summary>
    /// With useIndex, the values go to DataView.FindRows, so they must match the bracketed column
    /// names in filterFormat in number and order. Without it, they fill the string.Format
    /// placeholders of filterFormat.
    /// </summary>
    public SmartDataRow[] GetRows(
      string filterFormat,
      object[] values,
      bool useIndex,
      bool useDefaultSort)
    {
      // An empty filter ignores the values and returns every row visible in DefaultView, in that
      // view's order.
      if (string.IsNullOrEmpty(filterFormat))
      {
        return SmartDataView.GetRows(DefaultView); 
      }

      if (_views == null)
      {
        _views = new List<SmartDataView>();
      }

      // The cache is searched in order, and the first view with the same format and mode is
      // reused.
      foreach (SmartDataView view in _views)
      {
        if (view.Equals(filterFormat, useIndex))
        {
          // Table is already indexed so it will be faster
          return view.GetRows(values, useDefaultSort);
        }
      }

      // Create the index for this table
      SmartDataView newView = new SmartDataView(this, filterFormat, useIndex);
      _views.Add(newView);

      return newView.GetRows(values, useDefaultSort);
    }

    #endregion

    #region public properties

    public List<DataColumn> UniqueColumns
    {
      get
      {
        return _uniqueColumns;
      }

      set
      {
        _uniqueColumns = value;
      }
    }

    #endregion

    #region protected methods

    /// <summary>
    /// Create our SmartDataRow.
    /// </summary>
    /// <param name="builder"></param>
    /// <returns></returns>
    protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
    {
      return new SmartDataRow(builder);
    }

    protected override Type GetRowType()
    {
      return typeof(SmartDataRow);
    }

    #endregion

    #region nested classes

    private class SmartDataView : DataView
    {
      #region const

      private const char SortSeparator = ',';
      private const string SortFormat = ",{0}";
      private const string FieldFormat = @"\[([^\]]*)\]";

      // Several rows can match the field, so to keep the previous order,
      // we need to use the DataTable.DefaultView.Sort.
      #endregion

      #region private data members

      private bool _useIndex;
      private string _defaultSort;
      private string _filterFormat;
      private DataRowComparer _resort;
      private System.Converter<DataRowView, SmartDataRow> _converter =
        new System.Converter<DataRowView, SmartDataRow>(ViewToRow);

      #endregion

      #region ctor

      internal SmartDataView(DataTable table, string filterFormat, bool useIndex)
        : base(table)
      {
        _useIndex = useIndex;
        _filterFormat = filterFormat;
        // The default sort is read only once, here. A later change to table.DefaultView.Sort does
        // not reach this cached view.
        _defaultSort = table.DefaultView.Sort;

        // For example, the filter "[name] = '{0}' AND [type] = {1}" in index mode gives the Sort
        // "name,type". In non-index mode, the view keeps the default sort and narrows rows through
        // RowFilter.
        string sortFormat = (_useIndex) ? GetSort(_filterFormat) : _defaultSort;
        // A comparer is only built when the index sort replaces a non-empty default sort that it
        // differs from.
        if (_useIndex && !string.IsNullOrEmpty(_defaultSort) &&
          !sortFormat.Equals(_defaultSort))
        {
          _resort = GetResortComparer(table, _defaultSort, sortFormat);
        }

        Sort = sortFormat;
      }

      #endregion

      #region internal methods

      internal bool Equals(string filterFormat, bool useIndex)
      {
        return useIndex == _useIndex && _filterFormat.Equals(filterFormat);
      }

      internal SmartDataRow[] GetRows(
        object[] values,
        bool useSort)
      {
        // The format of the filter must make the search fast
        SmartDataRow[] rows;

        if (_useIndex == false)
        {
          // The RowFilter is rewritten on every call, so the result depends only on the values
          // passed this time.
          RowFilter = string.Format(_filterFormat, values);
          rows = GetRows(this);
        }
        else
        {
          // FindRows returns rows in index-sort order. The optional re-sort applies the
          // default-sort fields that the index sort does not already cover.
          rows = Array.ConvertAll<DataRowView, SmartDataRow>(
            FindRows(values), _converter);
          if (useSort && _resort != null && rows.Length > 0)
          {
            Array.Sort<SmartDataRow>(rows, _resort);
          }          
        }

        return rows;
      }

      internal static SmartDataRow[] GetRows(DataView view)
      {
        SmartDataRow[] rows = new SmartDataRow[view.Count];
        for (int i = 0; i < view.Count; i++)
        {
          rows[i] = (SmartDataRow)view[i].Row;
        }

        return rows;
      }

      #endregion

      #region private methods

      private string GetSort(string filterFormat)
      {
        // Only text inside square brackets becomes a sort column. The filter format must contain
        // at least one bracketed name, because matches[0] is read unconditionally.
        MatchCollection matches = new Regex(FieldFormat, RegexOptions.Compiled).Matches(filterFormat);
        StringBuilder sb = new StringBuilder();

        sb.Append(matches[0].Groups[1].Value);

        for (int i = 1; i < matches.Count; i++)
        {
          sb.AppendFormat(SortFormat, matches[i].Groups[1].Value);
        }

        return sb.ToString();
      }

      private DataRowComparer GetResortComparer(DataTable table,
        string defaultSort, string sort)
      {
        // The fields are compared as exact strings after splitting, so spacing matters. For
        // example, a default sort of "name,type DESC" against a sort of "name,id" matches at i=0,
        // differs at i=1, and gives a comparer over ["type DESC"].
        string[] sortFields = sort.Split(SortSeparator);
        string[] defaultSortFields = defaultSort.Split(SortSeparator);
        int count = sortFields.Length;

        for (int i = 0; i < defaultSortFields.Length; i++)
        {
          if (i >= count || defaultSortFields[i].Equals(sortFields[i]) == false)
          {
            string[] fields = new string[defaultSortFields.Length - i];
            Array.Copy(defaultSortFields, i, fields, 0, fields.Length);

            return new DataRowComparer(fields);
          }
        }

        // Null means that every default-sort field is a leading field of the index sort, so
        // FindRows already returns rows in default order.
        return null;
      }

      #endregion

      #region private static methods

      private static SmartDataRow ViewToRow(DataRowView view)
      {
        return (SmartDataRow)view.Row;
      }

      #endregion

      #region private DataRowComparer

      /// <summary>
      /// Comparer used to reorder the results of a filter by index using the table default view.
      /// </summary>
      private class DataRowComparer : IComparer<SmartDataRow>
      {
        private string[] _fields;
        private bool[] _descending;

        public DataRowComparer(string[] fields)
        {
          _fields = new string[fields.Length];
          _descending = new bool[fields.Length];
          for (int i = 0; i < fields.Length; i++)
          {
            // A final word of DESC or ASC, in any case, after the last space sets the direction.
            // Any other final word stays part of the field name.
            string field = fields[i].Trim();
            int space = field.LastIndexOf(' ');
            if (space > 0)
            {
              string direction = field.Substring(space + 1);
              if (direction.Equals("DESC", StringComparison.OrdinalIgnoreCase))
              {
                _descending[i] = true;
                field = field.Substring(0, space).TrimEnd();
              }
              else if (direction.Equals("ASC", StringComparison.OrdinalIgnoreCase))
              {
                field = field.Substring(0, space).TrimEnd();
              }
            }
            _fields[i] = field;
          }
        }

        #region IComparer<DataRow> Members

        /// <summary>
        /// Fields are compared in order, the first non-zero result decides, and a DESC field
        /// reverses its sign. If every field is equal, the result is 0.
        /// </summary>
        public int Compare(SmartDataRow x, SmartDataRow y)
        {
          int compareValue = 0;
          for (int i = 0; i < _fields.Length; i++)
          {
            compareValue = Compare(x, y, _fields[i]);
            if (_descending[i])
            {
              compareValue = -compareValue;
            }
            if (compareValue != 0)
            {
              return compareValue;
            }
          }
          return compareValue;
        }

        private int Compare(SmartDataRow x, SmartDataRow y, string field)
        {
          // A value that is not IComparable is treated as null. Nulls sort before any comparable
          // value, and two nulls compare equal.
          IComparable xValue = x[field] as IComparable;
          IComparable yValue = y[field] as IComparable;

          if (xValue == null && yValue == null)
          {
            return 0;
          }

          if (xValue == null)
          {
            return -1;
          }

          if (yValue == null)
          {
            return 1;
          }

          return xValue.CompareTo(yValue);
        }

        #endregion
      }

      #endregion
    }

    #endregion
  }


  /// <summary>
  /// The row type that SmartDataTable creates. Wrapper holds whatever DataRowWrapper object is
  /// assigned to represent the row; the row never sets it itself.
  /// </summary>
  public class SmartDataRow : DataRow
  {
    /// <summary>
    /// Row of the table which behaves correctly.
    /// </summary>
    /// <param name="builder"></param>
    internal SmartDataRow(DataRowBuilder builder)
      : base(builder)
    {
    }

    DataRowWrapper _wrapper;
    /// <summary>
    /// Gets or sets the object that represents this row.
    /// </summary>
    public DataRowWrapper Wrapper
    {
      get
      {
        return _wrapper;
      }

      set
      {
        _wrapper = value;
      }
    }
  }
}
