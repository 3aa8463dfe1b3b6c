/*
 * Keeps every reported problem as a row of a DataTable that the grid is bound to, and filters by
 * hiding rows rather than removing them. During a build, BeginBuild clears the table, each
 * WriteError adds a row, and EndBuild or CancelBuildSignaled refilter once more. Outside a build,
 * RefreshData reloads the table from the project, but only once ForceRefresh has been set. Every
 * change ends in ApplyFilter, which also recounts the errors button. IPersistMoniker stores and
 * restores the grid's column layout in the settings.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using DocToHelpUI.Properties;
#endregion Using directives

namespace DocToHelpUI
{
	/// <summary>
	/// The second page of the output window: the errors, warnings and unresolved links of the
	/// last build, one row each, with the document and topic they occurred in. Two buttons
	/// filter the list by kind of problem. Outside a build the list shows the errors the project
	/// keeps for its active target.
	/// </summary>
	[ToolboxItem(false)]
	class ErrorsAndUnresolvedLinksPage : DragTabPage, IBuildProcess, IErrorLog, IPersistMoniker
	{
		#region Ctors

		public ErrorsAndUnresolvedLinksPage()
			: base()
		{
			InitializeComponent();
		}

		#endregion Ctors

		#region Construction

		/// <summary>
		/// Both filter buttons start pressed, so every row shows. CreateColumns has to run after
		/// InitGrid and before binding, since the grid does not generate columns itself.
		/// </summary>
		void InitializeComponent()
		{
			this.Text = Resources.sErrorsAndUnresolvedLinksPage;
			Image = Resources.ErrorsAndUnresolvedLinksPage;
			this.Name = "ErrorsAndUnresolvedLinksPage";

			_toolStrip = new ToolStrip();
			_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			_toolStrip.Dock = DockStyle.Top;
			_btnErrors = new ToolStripButton(string.Format(Resources.sErrors, 0), Resources.ErrorsFilterButton);
			_btnErrors.ToolTipText = Resources.sErrorsFilterButton;
			_btnLinks = new ToolStripButton(Resources.sUnresolvedLinksFilterButton);
			_btnLinks.ToolTipText = Resources.sErrorsFilterButton;
			foreach (ToolStripButton button in new ToolStripButton[] { _btnErrors, _btnLinks })
			{
				button.CheckOnClick = true;
				button.Checked = true;
				button.CheckedChanged += new EventHandler(FilterButton_CheckedChanged);
				_toolStrip.Items.Add(button);
			}

			InitGrid();
			CreateColumns();
			_grid.DataSource = ErrorTable;
			_grid.ContextMenuStrip = new ErrorGridContextMenu(_grid);

			Controls.Add(_grid);
			Controls.Add(_toolStrip);
		}

		void InitGrid()
		{
			_grid = new D2HErrorsGrid();
			_grid.AllowEditing = false;
			_grid.AllowResizing = AllowResizingEnum.Columns;
			_grid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
			_grid.ExtendLastCol = true;
			_grid.FocusRect = FocusRectEnum.None;
			_grid.SelectionMode = SelectionModeEnum.ListBox;
			_grid.HighLight = HighLightEnum.WithFocus;
			_grid.Dock = DockStyle.Fill;
			// the columns are made by CreateColumns, named as the table's columns they show
			_grid.AutoGenerateColumns = false;
			_grid.Styles.EmptyArea.BackColor =
			_grid.Styles.Normal.BackColor = SystemColors.Window;
			_grid.Styles.Normal.Border.Style = BorderStyleEnum.None;
		}

		void CreateColumns()
		{
			// Starts from no columns, so the grid holds exactly these six, bound by name to the
			// table's columns of the same names.
			_grid.Cols.Count = 0;
			Column col = _grid.Cols.Add();
			col.Name = _Const.TypeColumnName;
			col.Width = 24;
			col.Caption = string.Empty;
			// The caption stays empty over the 24-pixel icon column, while UserData holds the
			// category name.
			col.UserData = Resources.sCategoryColumnCaption;
			col.AllowResizing = false;
			col.StyleNew.Display = DisplayEnum.ImageOnly;
			col.ImageAlign = ImageAlignEnum.CenterCenter;
			// The type column holds ErrorType as an int, and the map turns that int into an icon;
			// Fatal and Error share one image.
			Dictionary<int, Image> images = new Dictionary<int, Image>();
			images.Add((int)ErrorType.Fatal, Resources.ErrorsFilterButton);
			images.Add((int)ErrorType.Error, Resources.ErrorsFilterButton);
			images.Add((int)ErrorType.Warning, Resources.Warning);
			images.Add((int)ErrorType.Note, Resources.Note);
			images.Add((int)ErrorType.BrokenLink, Resources.ErrorsAndUnresolvedLinksPage);
			col.ImageMap = images;

			AddTextColumn(_Const.CodeColumnName, 50);
			AddTextColumn(_Const.TopicColumnName, 150);
			AddTextColumn(_Const.StyleColumnName, 100);
			AddTextColumn(_Const.MessageColumnName, 400);
			AddTextColumn(_Const.DocumentColumnName, 150);
		}

		void AddTextColumn(string name, int width)
		{
			Column col = _grid.Cols.Add();
			col.Name = name;
			col.Caption = name;
			col.Width = width;
			col.TextAlign = TextAlignEnum.LeftCenter;
		}
		#endregion Construction

		#region Interface Implementation

		#region IBuildProcess

		public void BeginBuild()
		{
			// Redraw is off while clearing so the grid repaints once, not per row.
			_grid.Redraw = false;
			ErrorTable.Rows.Clear();
			_grid.Redraw = true;
			_buildCancelled = false;
		}

		public void EndBuild()
		{
			ApplyFilter();
			D2HMainForm mf = TopLevelControl as D2HMainForm;
			// The status line is set only when a build that was not cancelled found something.
			if (mf != null && !_buildCancelled && ErrorTable.Rows.Count > 0)
				mf.ShowStatus(Resources.sFoundErrorsAndUnresolvedLinks);
		}

		/// <summary>
		/// A killed build leaves the errors found so far.
		/// </summary>
		public void CancelBuildSignaled()
		{
			_buildCancelled = true;
			ApplyFilter();
		}

		#endregion IBuildProcess

		#region IErrorLog

		public void WriteError(ErrorType type, string error, string document, string topic, string style)
		{
			WriteError(type, error, document, topic, style, 0);
		}

		public void WriteError(ErrorType type, string error, string document, string topic, string style, int code)
		{
			_grid.Redraw = false;
			// A code of 0 goes in as null so the Code cell stays blank. The values follow the
			// table's column order: type, code, topic, style, message, document.
			ErrorTable.Rows.Add((int)type, code == 0 ? null : (object)code.ToString(), topic, style, error, document);
			// Refiltering on each row hides a new row at once when its kind's button is off, and
			// keeps the errors count current during the build.
			ApplyFilter();
			_grid.Redraw = true;
		}

		#endregion IErrorLog

		#region IPersistMoniker

		void IPersistMoniker.Load()
		{
			_grid.ColumnLayout = Settings.Default.ErrorGridColumnLayout;
			ErrorGridContextMenu menu = _grid.ContextMenuStrip as ErrorGridContextMenu;
			if (menu != null)
				menu.RecheckShowColumnItems();
		}

		void IPersistMoniker.Save()
		{
			Settings.Default.ErrorGridColumnLayout = _grid.ColumnLayout;
		}

		#endregion IPersistMoniker

		#endregion Interface Implementation

		#region Public Members

		/// <summary>
		/// Makes the next RefreshData read the errors again.
		/// </summary>
		public bool ForceRefresh
		{
			get { return _forceRefresh; }
			set { _forceRefresh = value; }
		}

		/// <summary>
		/// Shows the errors the project keeps for its active target (when asked by ForceRefresh).
		/// </summary>
		public void RefreshData()
		{
			// Without ForceRefresh the call does nothing, so repeated calls do not reload; the
			// flag starts true, so the first call loads.
			if (!_forceRefresh)
				return;
			_forceRefresh = false;
			_grid.Redraw = false;
			try
			{
				ErrorTable.Rows.Clear();
				D2HMainForm mf = D2HMainForm.FindMainForm();
				D2HProject project = mf == null ? null : mf.Project;
				if (project == null || !project.IsLoaded || project.ActiveTarget == null)
					return;
				foreach (D2HError error in new D2HErrorCollection(project.ActiveTarget))
				{
					D2HTopic topic = error.Topic;
					D2HDocument document = error.Document;
					// Style is null because stored errors carry no style.
					ErrorTable.Rows.Add((int)error.Type, error.Code == 0 ? null : (object)error.Code.ToString(),
						topic == null ? null : topic.Title, null, error.Message, document == null ? null : document.Name);
				}
				ApplyFilter();
			}
			finally
			{
				_grid.Redraw = true;
			}
		}

		/// <summary>
		/// The number of problems of a kind in the list.
		/// </summary>
		public int GetCount(ErrorType type)
		{
			int count = 0;
			foreach (DataRow row in ErrorTable.Rows)
				if ((int)row[_Const.TypeColumnName] == (int)type)
					count++;
			return count;
		}

		/// <summary>
		/// Opens the document (at the topic) of a grid row.
		/// </summary>
		public void OpenDocument(int row)
		{
			// Fixed header rows and rows out of range are ignored.
			if (row < _grid.Rows.Fixed || row >= _grid.Rows.Count)
				return;
			string document = _grid[row, _Const.DocumentColumnName] as string;
			if (string.IsNullOrEmpty(document) || _grid.MainForm == null)
				return;
			_grid.MainForm.OpenDocument(document, _grid[row, _Const.TopicColumnName] as string);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			// Passes focus on to the grid so its rows take keys at once.
			_grid.Focus();
		}

		#endregion Public Members

		#region Private Members

		DataTable ErrorTable
		{
			get
			{
				// Created on first use, so WriteError or the bound grid can reach it before any
				// build.
				if (_errorTable == null)
				{
					_errorTable = new DataTable("Errors");
					_errorTable.Columns.Add(_Const.TypeColumnName, typeof(int));
					_errorTable.Columns.Add(_Const.CodeColumnName, typeof(string));
					_errorTable.Columns.Add(_Const.TopicColumnName, typeof(string));
					_errorTable.Columns.Add(_Const.StyleColumnName, typeof(string));
					_errorTable.Columns.Add(_Const.MessageColumnName, typeof(string));
					_errorTable.Columns.Add(_Const.DocumentColumnName, typeof(string));
				}
				return _errorTable;
			}
		}

		/// <summary>
		/// Shows the rows of the kinds whose button is pressed; the errors button tells how many problems are not links.
		/// </summary>
		void ApplyFilter()
		{
			// Every row that is not a broken link counts: 5 rows with 2 broken links show 3 on the
			// errors button, whatever the filter.
			_btnErrors.Text = string.Format(Resources.sErrors, ErrorTable.Rows.Count - GetCount(ErrorType.BrokenLink));
			for (int i = _grid.Rows.Fixed; i < _grid.Rows.Count; i++)
			{
				object type = _grid[i, _Const.TypeColumnName];
				// Reads the grid, not the table; the is check keeps an empty type cell from
				// throwing and treats it as an error row.
				bool link = type is int && (int)type == (int)ErrorType.BrokenLink;
				// Broken links follow the links button; fatal, error, warning and note rows follow
				// the errors button.
				_grid.Rows[i].Visible = link ? _btnLinks.Checked : _btnErrors.Checked;
			}
		}

		void FilterButton_CheckedChanged(object sender, EventArgs e)
		{
			ApplyFilter();
		}

		class _Const
		{
			internal const string TypeColumnName = "Type";
			internal const string CodeColumnName = "Code";
			internal const string TopicColumnName = "Topic";
			internal const string StyleColumnName = "Style";
			internal const string MessageColumnName = "Message";
			internal const string DocumentColumnName = "Document";
		}

		#endregion Private Members

		#region Private Data Members

		D2HErrorsGrid _grid;
		ToolStrip _toolStrip;
		ToolStripButton _btnErrors;
		ToolStripButton _btnLinks;
		DataTable _errorTable;
		bool _forceRefresh = true;
		/// <summary>
		/// Set by CancelBuildSignaled and cleared by BeginBuild, it keeps EndBuild from posting the
		/// status line.
		/// </summary>
		bool _buildCancelled;

		#endregion Private Data Members
	}
}
