/*
 * Shows a project's folder and file tree in a flex grid, with team columns for pending change,
 * users, latest version and last check-in date. Setting Project calls RefreshData, which runs
 * Fill: it rebuilds the columns, applies widths from Project.Team, then rebuilds the rows and
 * restores the sort, collapse state, selection and scroll position. Each row's UserData holds a
 * full path, and that path is the key for lookups, saved collapse state and tooltips. Folder rows
 * are marked by AllowMerging, which the comparer, the merge override, visibility rules and
 * selection helpers all use to tell folders from files. The filter properties and collapsing rerun
 * SetRowVisible, and UpdateFileInfo refreshes or removes a single row on the UI thread.
 */
namespace DocToHelpUI
{
  using System;
  using System.Collections;
  using System.Collections.Specialized;
  using System.ComponentModel;
  using System.Drawing;
  using System.IO;
  using System.Windows.Forms;
  using C1.Win.C1FlexGrid;
  using C1.Win.C1FlexGrid.Util;
  using DocToHelp;

  /// <summary>Shows grid of project files.</summary>
  [ToolboxItem(false)]
  public class D2HTeamGrid : D2HBaseGrid
  {
    #region Private columns

    /// <summary>
    /// These names serve both as Cols keys and as row indexers, and ColName is also the default
    /// sort column.
    /// </summary>
    private const string ColName = "Name";
    private const string ColStatus = "Status";
    private const string ColUser = "User";
    private const string ColLatest = "Latest";
    private const string ColRetrieved = "Retrieved";
    #endregion

    #region RowComparer class

    /// <summary>
    /// Orders sibling rows for Tree.Sort so that folder rows (AllowMerging) come before file rows
    /// whatever the sort order, and only then compares values in the chosen column.
    /// </summary>
    private class RowComparer : IComparer
    {
      private int _col;

      #region Private data members

      private SortFlags _order;
      #endregion

      public RowComparer(SortFlags order, int col)
      {
        _col = col;
        _order = order;
      }

      #region IComparer Members

      /// <summary>
      /// Example: when comparing a folder with a file, the result is -1 even in descending order,
      /// so folders stay on top.
      /// </summary>
      public int Compare(object x, object y)
      {
        Row r1 = x as Row;
        Row r2 = y as Row;

        bool isFolder1 = r1.AllowMerging;
        bool isFolder2 = r2.AllowMerging;
        if (isFolder1 && !isFolder2)
          return -1;
        if (!isFolder1 && isFolder2)
          return 1;

        // Folder rows carry no team values, so when sorting by any column other than index 0 (the
        // name column added first in SetupColumns), folders are ordered by name ascending and the
        // sort order is ignored.
        if (isFolder1 && isFolder2 && _col != 0)
          return Comparer.Default.Compare(r1[ColName], r2[ColName]);

        if (_order == SortFlags.Ascending)
          return Comparer.Default.Compare(r1[_col], r2[_col]);
        if (_order == SortFlags.Descending)
          return Comparer.Default.Compare(r2[_col], r1[_col]);

        // Any order other than Ascending or Descending leaves the rows as equal.
        return 0;
      }
      #endregion
        }
    #endregion

    #region Constructors

    /// <summary>Initializes a new instance of the <see cref="D2HTeamGrid"/> class.</summary>
    public D2HTeamGrid()
    {
      _project = null;
      _tooltip = new ToolTip();
      AllowEditing = false;
      AllowResizing = AllowResizingEnum.Columns;
      // RestrictRows works together with the GetMergedRange override so that folder rows span the
      // whole width.
      AllowMerging = AllowMergingEnum.RestrictRows;
      AutoGenerateColumns = false;
      ShowCellLabels = true;
      SelectionMode = SelectionModeEnum.Row;
      ExtendLastCol = true;
      KeyActionTab = KeyActionEnum.None;
      KeyActionEnter = KeyActionEnum.None;

      UseCompatibleTextRendering = false;
      BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
      // Styles.Normal is the shared base style, so these changes reach every normal cell; the top
      // and bottom margins each grow by one pixel.
      CellStyle style = Styles.Normal;
      style.Trimming = StringTrimming.EllipsisCharacter;
      style.Border.Direction = BorderDirEnum.Vertical;
      style.Margins.Bottom++;
      style.Margins.Top++;
      Styles.EmptyArea.BackColor = Styles.Normal.BackColor;
      Styles.EmptyArea.Border.Style = BorderStyleEnum.None;
      Styles.Fixed.Font = new Font(Font, FontStyle.Bold);
      // The header row is made two pixels taller than the default row height.
      Rows[0].Height = Rows.DefaultSize + 2;
      DrawMode = DrawModeEnum.OwnerDraw;
    }
    #endregion

    #region Public properties

    /// <summary>Gets or sets a value that determines whether multiple files can be selected in the grid.</summary>
    public bool AllowMultiselection
    {
      get { return SelectionMode == SelectionModeEnum.ListBox; }
      set
      {
        if (value)
          SelectionMode = SelectionModeEnum.ListBox;
        else
          SelectionMode = SelectionModeEnum.Row;
      }
    }

    /// <summary>Gets or sets a project.</summary>
    public D2HProject Project
    {
      get { return _project; }
      set
      {
        // The grid is refilled on every assignment, including when the same project is assigned
        // again.
        _project = value;
        RefreshData();
      }
    }

    /// <summary>Gets or sets a value that determines whether files will be shown in the grid.</summary>
    public bool ShowDocuments
    {
      get { return _showDocs; }
      set
      {
        // Rows are refiltered only when the value actually changes.
        if (_showDocs != value)
        {
          _showDocs = value;
          FilterRows();
        }
      }
    }

    /// <summary>Gets or sets a value that determines whether auxiliary files will be shown in the grid.</summary>
    public bool ShowAuxiliary
    {
      get { return _showAuxiliary; }
      set
      {
        if (_showAuxiliary != value)
        {
          _showAuxiliary = value;
          FilterRows();
        }
      }
    }

    /// <summary>Gets or sets a value that determines whether only files that have pending changes will be shown in the grid.</summary>
    public bool ShowPendingChangesOnly
    {
      get { return _showPendingChangesOnly; }
      set
      {
        if (_showPendingChangesOnly != value)
        {
          _showPendingChangesOnly = value;
          FilterRows();
        }
      }
    }

    /// <summary>Gets a value that determines what column grid is sorted by.</summary>
    public string SortColumn
    {
      get { return _sortCol; }
    }

    /// <summary>Gets a value that determines the order in which grid is sorted.</summary>
    public SortFlags SortOrder
    {
      get { return _sortOrder; }
    }
    #endregion

    #region Public methods

    /// <summary>Forces data to be repopulated in the grid.</summary>
    public void RefreshData()
    {
      // Painting is suspended while Fill rebuilds columns and rows, then turned back on.
      Redraw = false;
      Fill();
      Redraw = true;
    }

    /// <summary>Sorts grid by specified column.</summary>
    /// <param name="order">The order of sorting.</param>
    /// <param name="colName">The name of the column to sort by.</param>
    public void Sort(SortFlags order, string colName)
    {
      // An unknown column name is ignored and leaves the stored sort state unchanged.
      Column col = Cols[colName];
      if (col == null)
        return;
      int index = col.Index;

      // sort by current column (combine folder and file sortings)
      RowComparer comp = new RowComparer(order, index);
      // Each outline level is sorted separately, from level 0 up to Tree.MaximumLevel, so siblings
      // are ordered at every depth while children stay under their parent.
      Tree.Sort(0, comp);
      for (int i = 1; i <= Tree.MaximumLevel; i++)
        Tree.Sort(i, comp);

      // remember for later
      base.Sort(order, index);
      // These are stored so that Fill can sort the rows again after it rebuilds them.
      _sortCol = colName;
      _sortOrder = order;
    }

    /// <summary>Updates file's status.</summary>
    /// <param name="fileName">The name of the file.</param>
    public void UpdateFileInfo(string fileName)
    {
      // The method can be called from other threads, so Invoke reruns it synchronously on the UI
      // thread and the rest runs only there.
      if (InvokeRequired)
      {
        Invoke(
          new MethodInvoker(
            delegate
            {
              UpdateFileInfo(fileName);
            })
        );
        return;
      }

      if (string.IsNullOrEmpty(fileName))
        return;

      // Paths that have no row in the grid are ignored.
      Row row = FindRow(fileName);
      if (row == null)
        return;

      // A path that no longer exists on disk, either as a file or as a folder, has its row
      // removed.
      if (!File.Exists(fileName) && !Directory.Exists(fileName))
      {
        Rows.Remove(row);
        return;
      }

      // FileInfo.Exists is false for a directory, so directory paths fall through to the folder
      // branch.
      FileInfo fi = new FileInfo(fileName);
      if (fi.Exists)
      {
        row[ColName] = fi.Name;
        UpdateMultiAuthorInfo(row);
      }
      else if (Directory.Exists(fileName) && row != null && row.AllowMerging)
      {
        // folders: update all files under the folder
        int level = row.Node.Level;
        // Descendants follow their folder at deeper levels. Example: a level 1 folder at index 5
        // with level 2 rows at 6 and 7 and a level 1 row at 8 updates only rows 6 and 7.
        for (int r = row.Index + 1; r < Rows.Count && Rows[r].Node.Level > level; r++)
          UpdateMultiAuthorInfo(Rows[r]);
      }
    }

    /// <summary>Overridden to merge folder rows across all columns.</summary>
    public override CellRange GetMergedRange(int row, int col, bool clip)
    {
      // A folder row merges from column 0 to the last column, so its name can draw across the team
      // columns; fixed header rows are not merged.
      if (row >= Rows.Fixed && Rows[row].AllowMerging)
        return GetCellRange(row, 0, row, Cols.Count - 1);
      return GetCellRange(row, col);
    }
    #endregion

    #region Overrides

    /// <summary>Override to provide extra tooltips.</summary>
    protected override void OnMouseMove(MouseEventArgs e)
    {
      // A tooltip is shown only over the name column on data rows; it holds the row's path, plus
      // lock status when teamwork is enabled and online.
      string tip = null;
      int row = MouseRow;
      if (MouseCol == _colName.Index && row >= Rows.Fixed)
      {
        tip = Rows[row].UserData as string;
        if (!string.IsNullOrEmpty(tip) && Project.Team.Enabled && !Project.Team.IsOffline)
        {
          string extra = Project.Team.GetLockStatusString(tip);
          if (!string.IsNullOrEmpty(extra))
            tip = string.Format("{0}\r\n{1}", tip, extra);
        }
      }

      // The tooltip is set only when its text changes, so it is not reset on every mouse move.
      if (tip != _tooltip.GetToolTip(this))
        _tooltip.SetToolTip(this, tip);

      base.OnMouseMove(e);
    }

    /// <summary>Override to toggle folder's expanded state.</summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      int row = MouseRow;
      // A left double-click on the current data row toggles its node.
      if (e.Clicks == 2 && e.Button == MouseButtons.Left && row == Row && Row >= Rows.Fixed)
      {
        ToggleNodeState();
      }
      else if (e.Button == MouseButtons.Right && row >= Rows.Fixed)
      {
        // A right-click moves the current row unless multiselection is on and the row is already
        // selected, so the existing selection is kept.
        if (!AllowMultiselection || !Rows[row].Selected)
          Row = row;
        Col = MouseCol;
      }
      base.OnMouseDown(e);
    }

    /// <summary>
    /// With no modifiers and a folder selected, Enter toggles it, Left collapses it and Right
    /// expands it. The key is marked handled only when the state changes; otherwise the base grid
    /// handles it as usual.
    /// </summary>
    protected override void OnKeyDown(KeyEventArgs e)
    {
      if ((int)e.Modifiers == 0)
      {
        if (e.KeyCode == Keys.Enter)
        {
          if (SelectedFolder != null)
          {
            ToggleNodeState();
            e.Handled = true;
          }
        }
        else if (e.KeyCode == Keys.Left)
        {
          if (SelectedFolder != null)
            e.Handled = CollapseNode(true);
        }
        else if (e.KeyCode == Keys.Right)
        {
          if (SelectedFolder != null)
            e.Handled = CollapseNode(false);
        }
      }
      base.OnKeyDown(e);
    }

    protected override void OnAfterCollapse(RowColEventArgs e)
    {
      // After a collapse or expand, the folder icon is swapped and all descendants are
      // re-evaluated, because SetRowVisible hides rows whose parent is collapsed or hidden.
      base.OnAfterCollapse(e);

      // expanding/collpasing folder
      if (!e.Cancel && e.Row >= Rows.Fixed)
      {
        Node node = Rows[e.Row].Node;
        node.Image = node.Collapsed ? Properties.Resources.closefolder_16x16 : Properties.Resources.openfolder_16x16;
        SetChildrenVisible(node);
      }
    }

    protected override void OnAfterSort(SortColEventArgs e)
    {
      // A header-click sort is redone through Sort, so folders stay first and the tree order is
      // kept per level.
      Sort(e.Order, Cols[e.Col].Name);
      base.OnAfterSort(e);
    }
    #endregion

    #region SetupColumns

    private void SetupColumns()
    {
      // Clearing the columns lets every Fill rebuild the same five-column layout from scratch.
      Cols.Count = 0;

      Column col = Cols.Add();
      col.Width = 200;
      col.Name = ColName;
      col.Caption = Properties.Resources.sName;
      col.TextAlign = TextAlignEnum.LeftCenter;
      col.AllowSorting = true;
      col.AllowDragging = false;
      _colName = col;

      // first col is tree
      Tree.Column = col.Index;

      col = Cols.Add();
      col.Width = 100;
      col.Name = ColStatus;
      col.Caption = Properties.Resources.sPendingChange;
      col.TextAlign = TextAlignEnum.LeftCenter;
      col.AllowSorting = true;
      _colPendingChange = col;

      col = Cols.Add();
      col.Width = 100;
      col.Name = ColUser;
      col.Caption = Properties.Resources.sUser;
      col.TextAlign = TextAlignEnum.LeftCenter;
      col.AllowSorting = true;
      _colUser = col;

      col = Cols.Add();
      col.Width = 100;
      col.Name = ColLatest;
      col.Caption = Properties.Resources.sLatest;
      col.TextAlign = TextAlignEnum.LeftCenter;
      col.AllowSorting = true;
      _colLatest = col;

      col = Cols.Add();
      col.Width = 150;
      col.Name = ColRetrieved;
      col.Caption = Properties.Resources.sLastCheckinDate;
      col.TextAlign = TextAlignEnum.LeftCenter;
      col.AllowSorting = true;
      _colLastCheckinDate = col;
    }

    #endregion

    #region Fill rows

    private void Fill()
    {
      SetupColumns();
      foreach (Column col in Cols)
      {
        // A width of zero or less from Project.Team hides the column. Example: if GridColumnWidth
        // returns 0 for "User", that column is made invisible.
        int w = _project != null ? Project.Team.GridColumnWidth(col.Name, col.Width) : col.Width;
        col.Visible = w > 0;
        col.Width = w;
      }

      // With no loaded project, only the fixed header rows remain.
      if (_project == null || !_project.IsLoaded)
      {
        Rows.RemoveRange(Rows.Fixed, Rows.Count - Rows.Fixed);
        return;
      }

      // Scroll position, folder collapse states and the selected path are captured before the rows
      // are cleared, so they can be restored after the rebuild.
      var scrollPos = ScrollPosition;
      var collPos = GetCollapseState();
      string sel = SelectedFile ?? SelectedFolder;

      Rows.RemoveRange(Rows.Fixed, Rows.Count - Rows.Fixed);

      // The project folder is the root at level 0. The project file and the source folders sit at
      // level 1, with their contents nested deeper.
      Row rowProject = AddFolder(0, new DirectoryInfo(_project.Folder));
      rowProject[ColName] = string.Format(Properties.Resources.sTeamProjectFolderTitle, _project.Title);
      rowProject = AddFile(1, new FileInfo(_project.FileName));
      rowProject[ColName] = string.Format(Properties.Resources.sTeamProjectFileTitle, Path.GetFileName(_project.FileName));

      FillFolders(_project.Properties.GetSourceFolders(), 1);

      // Team columns are filled only after all rows exist.
      UpdateMultiAuthorInfo();

      // restore last sort
      if (!string.IsNullOrEmpty(_sortCol))
        Sort(_sortOrder, _sortCol);

      // An empty collapse map means there were no folder rows before, so the default outline is
      // set with Tree.Show for levels 1 and 2 instead of restoring the earlier state.
      if (collPos.Count == 0)
      {
        Tree.Show(1);
        Tree.Show(2);
      }
      else
      {
        RestoreState(sel, collPos);
        ScrollPosition = scrollPos;
      }
    }

    private Hashtable GetCollapseState()
    {
      // Keys are folder paths compared case-insensitively, and values are their Collapsed flags.
      Hashtable ht = CollectionsUtil.CreateCaseInsensitiveHashtable();
      for (int r = Rows.Fixed; r < Rows.Count; r++)
      {
        Row row = Rows[r];
        if (row.AllowMerging)
          ht.Add(row.UserData, row.Node.Collapsed);
      }

      return ht;
    }

    private void RestoreState(string selection, Hashtable collapsed)
    {
      for (int r = Rows.Fixed; r < Rows.Count; r++)
      {
        Row row = Rows[r];
        string path = row.UserData as string;
        // Only folders that existed before the rebuild get their saved state back; new folders
        // keep the state AddFolder gives them.
        if (collapsed.ContainsKey(path))
          row.Node.Collapsed = (bool)collapsed[path];
        // The selection is matched case-insensitively; a null selection matches no row.
        if (string.Compare(path, selection, true) == 0)
          Row = row.Index;
      }
    }

    private void FillFolders(string[] folders, int level)
    {
      foreach (string folder in folders)
      {
        DirectoryInfo dir = new DirectoryInfo(folder);
        AddFolder(level, dir);
        // Recursion is depth-first with subfolders before files, so each folder's rows follow it
        // at level + 1.
        FillFolders(Directory.GetDirectories(folder), level + 1);
        FillFiles(dir, level + 1);
      }
    }

    private Row AddFolder(int level, DirectoryInfo dir)
    {
      Row row = Rows.Add();
      {
        row.IsNode = true;
        row.Node.Level = level;
        row.AllowMerging = true;
        row[ColName] = dir.Name;
        row.UserData = dir.FullName;
        row.Node.Image = Properties.Resources.openfolder_16x16;
      }
      return row;
    }

    private void FillFiles(DirectoryInfo folder, int level)
    {
      foreach (FileInfo file in folder.GetFiles())
      {
        // Hidden files and files with the ".backup" extension get no row.
        if ((file.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden && Path.GetExtension(file.Name) != ".backup")
          AddFile(level, file);
      }
    }

    private Row AddFile(int level, FileInfo file)
    {
      Row row = Rows.Add();
      {
        row.IsNode = true;
        row.Node.Level = level;
        row[ColName] = file.Name;
        row.UserData = file.FullName;
        row.Node.Image = C1.Util.IO.IO.GetFileImage(file.FullName);
        // File visibility is set as rows are added, using the current filters and the parent's
        // state.
        SetRowVisible(row);
      }
      return row;
    }

    private void UpdateMultiAuthorInfo()
    {
      for (int r = Rows.Fixed; r < Rows.Count; r++)
        UpdateMultiAuthorInfo(Rows[r]);
    }

    private void UpdateMultiAuthorInfo(Row row)
    {
      // Folder rows get no team information.
      if (row == null || row.AllowMerging)
        return;

      string path = row.UserData as string;

      Image imgState = Project.Team.Enabled ? Project.Team.GetStateImage(path) : null;
      D2HDocument doc = Project.Documents.Find(path);
      // Non-template project documents use their own image, and other files use the system file
      // icon; the team state image, null when teamwork is off, is joined to it.
      Image imgType = doc != null && !doc.IsTemplate ? doc.Image : C1.Util.IO.IO.GetFileImage(path);
      row.Node.Image = Util.JoinImages(imgState, imgType);
      row[ColStatus] = Project.Team.GetStatusString(path);
      row[ColUser] = Project.Team.GetUsers(path);
      bool? latest = Project.Team.IsLatestVersion(path);
      // The three-state result maps null to an empty cell, true to Yes and false to No.
      row[ColLatest] = latest == null ? string.Empty : latest.Value ? Properties.Resources.sYes : Properties.Resources.sNo;
      row[ColRetrieved] = Project.Team.GetLastCheckinDate(path);
    }

    private Row FindRow(string fileName)
    {
      for (int r = Rows.Fixed; r < Rows.Count; r++)
      {
        Row row = Rows[r];
        // This is a linear, case-insensitive path search that returns the first match.
        if (string.Compare(fileName, row.UserData as string, true) == 0)
          return row;
      }
      return null;
    }

    private void FilterRows()
    {
      Redraw = false;
      for (int r = Rows.Fixed; r < Rows.Count; r++)
        SetRowVisible(Rows[r]);
      Redraw = true;
    }

    private void SetChildrenVisible(Node node)
    {
      // Visibility is re-evaluated for every descendant, not just the direct children.
      for (Node n = node.GetNode(NodeTypeEnum.FirstChild); n != null; n = n.GetNode(NodeTypeEnum.NextSibling))
      {
        SetRowVisible(n.Row);
        SetChildrenVisible(n);
      }
    }

    private void SetRowVisible(Row row)
    {
      // A row is hidden under a hidden or collapsed parent. Otherwise folders are shown, project
      // documents follow _showDocs, and other files follow _showAuxiliary. Files still visible are
      // then limited to those with pending changes when that filter is on.
      Node parent = row.Node.GetNode(NodeTypeEnum.Parent);
      if (parent != null && (!parent.Row.Visible || parent.Collapsed))
      {
        row.Visible = false;
      }
      else if (row.AllowMerging)
      {
        row.Visible = true;
      }
      else if (_project.Documents.Contains(row.UserData as string))
      {
        row.Visible = _showDocs;
      }
      else
      {
        row.Visible = _showAuxiliary;
      }

      if (row.Visible && !row.AllowMerging && _showPendingChangesOnly)
        row.Visible = _project.Team.HasPendingChanges(row.UserData as string);
    }
    #endregion

    #region Node handling

    private void ToggleNodeState()
    {
      Node node = SelectedNode;
      if (node != null)
        node.Collapsed = !node.Collapsed;
    }

    /// <summary>
    /// Passing true collapses the node and false expands it; the method returns true only when the
    /// state actually changed.
    /// </summary>
    private bool CollapseNode(bool state)
    {
      Node node = SelectedNode;
      if (node != null && node.Collapsed != state)
      {
        node.Collapsed = state;
        return true;
      }
      return false;
    }
    #endregion

    #region Public properties

    /// <summary>Gets a selected node.</summary>
    public Node SelectedNode
    {
      get
      {
        // Row is the current row index, so header rows and no selection give null.
        if (Row < Rows.Fixed)
          return null;
        Row row = Rows[Row];
        return row != null && row.IsNode && row.Visible ? row.Node : null;
      }
    }

    /// <summary>Gets a collection of selected nodes if multiselect is enabled.</summary>
    public Node[] SelectedNodes
    {
      get
      {
        // Returns null rather than an empty array when multiselection is off.
        if (!AllowMultiselection)
          return null;

        var selected = new System.Collections.Generic.List<Node>(Rows.Selected.Count);
        foreach (Row row in Rows.Selected)
        {
          if (row != null && row.IsNode && row.Visible && row.Index >= Rows.Fixed)
            selected.Add(row.Node);
        }
        return selected.ToArray();
      }
    }

    /// <summary>Gets a collection of selected paths if multiselect is enabled.</summary>
    public string[] SelectedPaths
    {
      get
      {
        if (!AllowMultiselection)
          return null;
        Node[] nodes = SelectedNodes;
        // Paths are returned in the same order as SelectedNodes.
        string[] files = new string[nodes.Length];
        for (int i = 0; i < nodes.Length; i++)
          files[i] = nodes[i].Row.UserData as string;
        return files;
      }
    }

    /// <summary>Gets a full path of selected file or folder or <b>null</b> if nothing is selected.</summary>
    public string SelectedPath
    {
      get
      {
        Node node = SelectedNode;
        if (node == null)
          return null;
        return node.Row.UserData as string;
      }
    }

    /// <summary>Gets a full path of selected file or <c>null</c> if current selection is a folder.</summary>
    public string SelectedFile
    {
      get
      {
        Node node = SelectedNode;
        // Fill uses this together with SelectedFolder to remember the selection across rebuilds.
        return node != null && !node.Row.AllowMerging ? node.Row.UserData as string : null;
      }
    }

    /// <summary>Gets a full path of selected folder or <c>null</c> if current selection is a file.</summary>
    private string SelectedFolder
    {
      get
      {
        Node node = SelectedNode;
        return node != null && node.Row.AllowMerging ? node.Row.UserData as string : null;
      }
    }
    #endregion

    #region Private fields

    /// <summary>
    /// The column fields are set by SetupColumns on each Fill; _colName is the one OnMouseMove uses
    /// to limit tooltips to the name column.
    /// </summary>
    private ToolTip _tooltip;
    private D2HProject _project;
    private Column _colName;
    private Column _colPendingChange;
    private Column _colUser;
    private Column _colLatest;
    private Column _colLastCheckinDate;
    private bool _showPendingChangesOnly;
    private bool _showDocs = true;
    private bool _showAuxiliary = true;

    // sort info
    private string _sortCol = ColName;
    /// <summary>
    /// Because of these defaults, the first Fill already sorts by name in ascending order.
    /// </summary>
    private SortFlags _sortOrder = SortFlags.Ascending;
    #endregion
  }
}
