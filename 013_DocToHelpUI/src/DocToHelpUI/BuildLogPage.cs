/*
 * Shows build output as a two-column grid bound to an in-memory table: each logged message becomes
 * a row, and a second column shows progress for the most recent message. The build driver calls
 * BeginBuild to clear the log and disable highlighting and the context menu, then WriteMessage and
 * Progress while building, then EndBuild. EndBuild appends three summary rows of counts taken from
 * the error page at tab index 1, marks them as links and restores the grid. Mouse handlers make
 * those summary rows act as links that select the error page, and the column layout is kept in the
 * application settings.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

using C1.Win.C1FlexGrid;
using DocToHelpUI.Properties;
#endregion Using directives

namespace DocToHelpUI
{
	[ToolboxItem(false)]
    class BuildLogPage : DragTabPage, IBuildProcess, IBuildLog, IPersistMoniker
    {

		#region Ctors

        public BuildLogPage()
            : base()
		{
			InitializeComponent();
		}

		#endregion Ctors

		#region Construction

		/// <summary>
		/// InitializeComponent.
		/// </summary>
        void InitializeComponent()
		{
            this.Text = Properties.Resources.sBuildLogPage;
            Image = Properties.Resources.BuildLogPage;
			this.Name = "BuildLogPage";

            InitGrid();

            Bind2LogStream();

            CreateColumns();
            _grid.ContextMenuStrip = new BuilLogPageContextMenu(_grid);
		}

        void InitGrid()
        {
            _grid = new D2HBaseGrid();
            _grid.AllowEditing = false;
            _grid.AllowResizing = AllowResizingEnum.Columns;
            _grid.AllowSorting = AllowSortingEnum.None;
            _grid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            _grid.ExtendLastCol = true;
            _grid.FocusRect = FocusRectEnum.None;
            _grid.SelectionMode = SelectionModeEnum.Row;
            _grid.HighLight = HighLightEnum.WithFocus;
            _grid.KeyActionEnter = KeyActionEnum.None;
            _grid.ShowSort = false;
            _grid.Dock = DockStyle.Fill;

            // Columns come only from CreateColumns, never from the bound table's schema.
            _grid.AutoGenerateColumns = false;

            _grid.Styles.Fixed.BackColor = SystemColors.GradientInactiveCaption;
            _grid.Styles.Fixed.Border.Style = BorderStyleEnum.Flat;
            _grid.Styles.Fixed.Border.Width = 5;

            _grid.Styles.EmptyArea.BackColor =
            _grid.Styles.Normal.BackColor = SystemColors.Window;

            _grid.Styles.Normal.Border.Style = BorderStyleEnum.None;

            _grid.Styles.Normal.Margins.Bottom += 1;
            _grid.Styles.Normal.Margins.Top += 1;
            _grid.Styles.EmptyArea.Border.Style = BorderStyleEnum.None;

            _grid.MouseMove += new MouseEventHandler(_grid_MouseMove);
            _grid.MouseDown += new MouseEventHandler(_grid_MouseDown);
            _grid.RowColChange += new EventHandler(_grid_RowColChange);

            Controls.Add(_grid);
        }

        void CreateColumns()
        {
            // Removes every existing column, including any produced by the earlier binding, before
            // adding exactly two.
            _grid.Cols.Count = 0;
            C1.Win.C1FlexGrid.Column 
                colText = _grid.Cols.Add(), 
                colProgress = _grid.Cols.Add();

            colText.Width = 300;
            colText.Name = _Const.TextColumnName;
            colText.Caption = string.Empty;
            colText.DataType = typeof(string);
            colText.StyleDisplay.Border.Style = BorderStyleEnum.None;
            colText.TextAlign = TextAlignEnum.LeftCenter;

            colProgress.Width = 200;
            colProgress.Name = _Const.ProgressColumnName;
            colProgress.DataType = typeof(string);
            colProgress.Caption = string.Empty;
            colProgress.StyleDisplay.Border.Style = BorderStyleEnum.None;
            colProgress.TextAlign = TextAlignEnum.LeftCenter;
        }
		#endregion Construction

        #region Interface Implementation

        #region IBuildProcess

        public void BeginBuild()
        {
            ShowStatus(string.Empty);
            _grid.Redraw = false;
            // Clearing the table also drops any link rows and summary styling left from the
            // previous build.
            DataStream.Rows.Clear();
            _grid.HighLight = HighLightEnum.Never;
            _grid.ContextMenuStrip.Enabled = false;
            _grid.Redraw = true;
            // Resetting the flag lets WriteMessage update the status bar again for this build.
            _buildCancelled = false;
        }

        public void EndBuild()
        {
            ErrorsAndUnresolvedLinksPage errLog = GetErrorLog();
            if (errLog != null)
            {
                // Fatal and error entries count as errors, and warnings and notes count as
                // warnings.
                int nErrors = errLog.GetCount(ErrorType.Fatal) + errLog.GetCount(ErrorType.Error),
                    nWarnings = errLog.GetCount(ErrorType.Warning) + errLog.GetCount(ErrorType.Note),
                    nBrokenLinks = errLog.GetCount(ErrorType.BrokenLink);

                _grid.Redraw = false;
                WriteMessage(string.Format(Properties.Resources.sErrors, nErrors));
                WriteMessage(string.Format(Properties.Resources.sWarnings, nWarnings));
                WriteMessage(string.Format(Properties.Resources.sBrokenLinks, nBrokenLinks));

                // The code treats grid row n as table row n-1, so the row count is the grid index
                // of the last data row; with 10 table rows, the three summary lines sit at grid
                // rows 8, 9 and 10.
                int lastRow = this.DataStream.Rows.Count;
                CellRange cr = _grid.GetCellRange(lastRow - 2, 0, lastRow, 0);
                cr.StyleNew.ForeColor = Color.Blue;
                cr.StyleNew.Font = new Font(_grid.Font, FontStyle.Underline);
                // UserData 1 is the marker that _grid_MouseMove looks for to decide that a cell is
                // a link.
                cr.UserData = 1;
                // set image to last three rows
                _grid.SetCellImage(lastRow - 2, 0, (nErrors > 0) ? Properties.Resources.BuildLogTotalRed : Properties.Resources.BuildLogTotalGreen);
                _grid.SetCellImage(lastRow - 1, 0, (nWarnings > 0) ? Properties.Resources.BuildLogTotalRed : Properties.Resources.BuildLogTotalGreen);
                _grid.SetCellImage(lastRow, 0, (nBrokenLinks > 0) ? Properties.Resources.BuildLogTotalRed : Properties.Resources.BuildLogTotalGreen);
                _grid.HighLight = HighLightEnum.WithFocus;
                _grid.ContextMenuStrip.Enabled = true;
                _grid.Redraw = true;
            }
        }

        public void CancelBuildSignaled()
        {
            // Once set, WriteMessage stops replacing the status text, so the cancelling notice
            // stays visible until BeginBuild.
            _buildCancelled = true;
            ShowStatus(Properties.Resources.sCancelling);
        }

        #endregion IBuildProcess

        #region IBuildLog

        public void WriteMessage(string str)
        {
            // Messages are still added to the grid after cancellation; only the status bar is left
            // alone.
            if (!_buildCancelled)
            {
                ShowStatus(str);
            }
            _grid.Redraw = false;
            // The new row becomes the target of later Progress calls.
            _lastMessage = NewMessageRow(str);
            _grid.Redraw = true;
            // Scrolls so the newest message is visible.
            _grid.ShowCell(_grid.Rows.Count - 1, 0);
        }

        /// <summary>
        /// A delta of -1 marks the current message finished; any other value is shown as a
        /// percentage. With no pending message the call is ignored.
        /// </summary>
        public void Progress(int delta)
        {
            if (_lastMessage == null)
            {
                return;
            }
            if (delta == -1)
            {
                _lastMessage[1] = Properties.Resources.sDone;
                // Clearing the row means further Progress calls do nothing until the next
                // WriteMessage.
                _lastMessage = null;
            }
            else
            {
                _lastMessage[1] = string.Format(Properties.Resources.sPercentages, delta);
            }
        }

        #endregion IBuildLog

        #region IPersistMoniker

        void IPersistMoniker.Load()
        {
            _grid.ColumnLayout = Settings.Default.BuildLogGridColumnLayout;
        }

        void IPersistMoniker.Save()
        {
            Settings.Default.BuildLogGridColumnLayout = _grid.ColumnLayout;
        }

        #endregion IPersistMoniker

        #endregion Interface Implementation

		#region Public Members

		public C1FlexGrid Grid
		{ get { return _grid; } }

        internal void ClearLog()
        {
            _grid.Redraw = false;
            DataStream.Rows.Clear();
            _grid.Redraw = true;
        }

		#endregion Public Members

        #region Grid stuff

        /// <summary>
        /// Shows the hand cursor only over the text of a link cell, not over the blank part of the
        /// cell. The text starts after the cell image, so with the cell's left edge at 0, a
        /// 16-pixel image and text 120 pixels wide, the hand shows for any X up to 136.
        /// </summary>
        void _grid_MouseMove(object sender, MouseEventArgs e)
        {
            HitTestInfo hti = _grid.HitTest(e.X, e.Y);
            bool bLinkHovered = false;

            if (hti.Type == HitTestTypeEnum.Cell)
            {
                object obj = _grid.GetUserData(hti.Row, hti.Column);
                if ((obj != null) && (obj is int))
                {
                    int nData = (int)obj;
                    string str = null;
                    if (nData == 1)
                    {
                        if ((str = _grid[hti.Row, hti.Column] as string) != null)
                        {
                            Image img = _grid.GetCellImage(hti.Row, hti.Column);
                            int imgWidth = 0;
                            if (img != null)
                            {
                                imgWidth = img.Width;
                            }
                            using (Graphics gr = _grid.CreateGraphics())
                            {
                                Rectangle rc = _grid.GetCellRect(hti.Row, hti.Column, false);
                                rc.X += imgWidth;
                                int width = (int)gr.MeasureString(str, _grid.Font).Width;
                                if (e.X - rc.Left <= width)
                                {
                                    bLinkHovered = true;
                                }
                            }
                        } 
                    }
                }
            }

            this.Cursor = (bLinkHovered) ? Cursors.Hand : Cursors.Default;
        }

        void _grid_MouseDown(object sender, MouseEventArgs e)
        {
            // Relies on the cursor chosen by _grid_MouseMove, so a click counts as a link click
            // only after the pointer has moved over link text.
            if (Cursor == Cursors.Hand)
            {
                SelectPage(GetErrorLog());
            }
        }

        /// <summary>
        /// Resets the current column to -1 so only whole rows are selected and no single cell gets
        /// focus.
        /// </summary>
        void _grid_RowColChange(object sender, EventArgs e)
        {
            if (_grid.Col > -1)
            {
                _grid.Col = -1;
            }
        }

        #endregion Grid stuff

        #region Private Members

        #region Window STUFF

        /// <summary>
        /// Creates the table on first access, so callers never see it as null.
        /// </summary>
        DataTable DataStream
        {
            get
            {
                if (_logStream == null)
                {
                    CreateLogStream();
                }
                return _logStream;
            }
        }

        void CreateLogStream()
        {
            _logStream = new DataTable("BuildLog");
            _logStream.Columns.Add(_Const.TextColumnName, typeof(string));
            _logStream.Columns.Add(_Const.ProgressColumnName, typeof(string));
        }

        void Bind2LogStream()
        {
            _grid.DataSource = DataStream;
        }

        DataRow NewMessageRow(string msg)
        {
            // The progress column starts empty until Progress writes into it.
            return DataStream.Rows.Add(msg, null);
        }

        /// <summary>
        /// Does nothing when the page is not inside the main form.
        /// </summary>
        void ShowStatus(string status)
        {
            D2HMainForm mf = TopLevelControl as D2HMainForm;
            if (mf != null)
            {
                mf.ShowStatus(status);
            }
        }

        /// <summary>
        /// Assumes the page's parent is a DragTabControl.
        /// </summary>
        void SelectPage(DragTabPage page)
        {
            DragTabControl tc = (DragTabControl)Parent;
            tc.SelectedTab = page;
        }

        ErrorsAndUnresolvedLinksPage GetErrorLog()
        {
            DragTabControl tc = (DragTabControl)Parent;
            // The error page is expected at tab index 1; if a different page sits there, the
            // result is null and EndBuild writes no summary.
            return tc.TabPages[1] as ErrorsAndUnresolvedLinksPage;
        }
        #endregion Window STUFF

        /// <summary>
        /// defines constants
        /// </summary>
        class _Const
        {
            internal const string TextColumnName = "Text";
            internal const string ProgressColumnName = "Progress";
        }
        #endregion Private Members

        #region Private Data Members

        D2HBaseGrid _grid;
        DataTable _logStream;
        /// <summary>
        /// Row that receives Progress updates, or null when no message is waiting for progress.
        /// </summary>
        DataRow _lastMessage;
        bool _buildCancelled;
        #endregion Private Data Members
    }

}
