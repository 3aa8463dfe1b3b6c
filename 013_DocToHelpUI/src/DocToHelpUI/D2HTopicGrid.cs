/*
 * Shows a project's topics in a flex grid where users edit topic properties, drag keyword or group
 * tree nodes onto topics, drag topics out as links, and use copy, paste and other topic commands
 * from a context menu; a combo box for choosing a help window is also provided. Setting Project
 * subscribes the grid to project, version-control and TOC events. File, document and TOC changes
 * repopulate the grid, while index, link-tag and property changes only repaint it when _canRefresh
 * allows. An edit passes through OnBeforeEdit and OnStartEdit, which suspends refreshes, then
 * OnSetupEditor and OnValidateEdit, and ends in OnAfterEdit, which saves the project and
 * re-enables refreshes. The context menu reads the grid's selection and build state each time it
 * opens, and the window combo box keeps a leading command entry that opens an editor dialog
 * instead of being selected.
 */
namespace DocToHelpUI
{
	using C1.Win.C1FlexGrid;
	using DocToHelp;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Windows.Forms;
	using C1.D2H.Multiuser.VersionControl;

	#region class D2HTopicGrid
	/// <summary>
	/// Mouse handling keeps _hitTestDown from button press until release, a row change or a started
	/// drag. OnBeforeMouseDown drags the array of selected topics when a plain click lands inside a
	/// multi-row selection, while OnMouseMove drags link data for the current topic once the
	/// pointer passes the drag threshold.
	/// </summary>
	[ToolboxItem(false)]
	public class D2HTopicGrid : D2HBaseTopicGrid
	{
		#region private members
		/// <summary>
		/// Value is not null when left mouse button is holding down upon grid's cell.
		/// </summary>
		private HitTestInfo _hitTestDown;
		/// <summary>
		/// Created in SetupColumns and resized in OnStartEdit, so SetupColumns must run before a
		/// link tag cell is edited.
		/// </summary>
		private D2HLinkTagDropDown _linkTagEditor;
		/// <summary>
		/// Created on first access through CurrentSelection.
		/// </summary>
		private TopicGridSelection _currentSelection;
		/// <summary>
		/// Keyword or group taken from the tree node dragged in. It is null when the drag data
		/// holds no TreeNode or the node's Tag is not a D2HGroup, and OnDragOver and OnDragDrop
		/// then refuse the drop.
		/// </summary>
		private D2HGroup _dragGroup;
		/// <summary>
		/// Bound to the cell editor only while the ASCII name or context string column is edited;
		/// see OnSetupEditor.
		/// </summary>
		private BoundString _boundString = new BoundString();
		#endregion

		#region private members of topics type column map (used for topics type column in grid)
		/// <summary>
		/// Maps a style ID to its display name for the topic type column, with key -1 meaning
		/// inherit from style. The same instance is assigned as the column's DataMap, so
		/// UpdateTopicTypes refills it in place without reassigning it.
		/// </summary>
		private Dictionary<int, string> _topicTypeDataMap = new Dictionary<int, string>();
		#endregion

		#region public members
		/// <summary>
		/// Creates a new <see cref="D2HTopicGrid"/> instance.
		/// </summary>
		public D2HTopicGrid() : base()
		{
			// Manual modes keep the grid from starting drags or accepting drops on its own; the
			// overrides below call DoDragDrop and set effects themselves.
			this.DragMode = C1.Win.C1FlexGrid.DragModeEnum.Manual;
			this.DropMode = C1.Win.C1FlexGrid.DropModeEnum.Manual;
			this.ContextMenuStrip = new D2HTopicGridContextMenu(this);
		}

		/// <summary>
		/// Gets or sets the project shown in the grid.
		/// </summary>
		public D2HProject Project
		{
			get
			{
				return _project;
			}
			set
			{
				// Handlers are detached from the old project and from the version-control and TOC
				// sources before switching. Without this, the previous project's events would keep
				// repopulating this grid, and each assignment would stack another set of handlers.
				if (_project != null)
				{
					this._project.FileNameChanged -= this._populate;
					this._project.DocumentsChanged -= this._populate;
					this._project.IndexChanged -= this._refresh;
					this._project.LinkTagsChanged -= this._refresh;
					this._project.TopicPropertiesChanged -= this._refresh;
					this._project.StylesChanged -= this.StylesChanged;
					this._project.OptionsChanged -= _project_OptionsChanged;
					VersionControlProvider.ProjectStatusChanged -= Team_ProjectStatusChanged;
					MainForm.TocPanel.TocView.TocStateChanged -= TocView_TopicListChanged;
					MainForm.TocPanel.TocView.TopicListChanged -= TocView_TopicListChanged;
				}

				this._project = value;

				if (_project != null)
				{
					this._project.FileNameChanged += this._populate;
					this._project.DocumentsChanged += this._populate;
					this._project.IndexChanged += this._refresh;
					this._project.LinkTagsChanged += this._refresh;
					this._project.TopicPropertiesChanged += this._refresh;
					this._project.StylesChanged += this.StylesChanged;
					this._project.OptionsChanged += _project_OptionsChanged;
					VersionControlProvider.ProjectStatusChanged += Team_ProjectStatusChanged;
					MainForm.TocPanel.TocView.TocStateChanged += TocView_TopicListChanged;
					MainForm.TocPanel.TocView.TopicListChanged += TocView_TopicListChanged;
				}

				// Runs even when the project is set to null.
				RefreshData();
			}
		}

		internal TopicGridSelection CurrentSelection
		{
			get
			{
				if (_currentSelection == null)
					_currentSelection = new TopicGridSelection(this);
				return _currentSelection;
			}
		}

		/// <summary>
		/// Checks whether project is in build process now.
		/// </summary>
		internal bool IsBuilding
		{
			// False when the grid has no main form.
			get { return MainForm != null && MainForm.IsBuilding; }
		}
		#endregion

		#region public methods
		public override void SetupColumns()
		{
			base.SetupColumns();

			// StyleID -> Topic Type
			_colStyle.Visible = true;
			// The column Name is what OnStartEdit passes to CheckTeamProperty when deciding
			// whether the cell may be edited.
			_colTopicType.Name = "StyleID";
			_colTopicType.DataMap = _topicTypeDataMap;

			// Context String
			_colContextId.Visible = true;

			// Keywords
			_colKeywords.Visible = true;
			// The same editor type serves both columns: true for keywords here, false for groups
			// below.
			D2HKeywordGroupEditor kwEditor = new D2HKeywordGroupEditor(this, true);
			_colKeywords.Editor = new UITypeEditorControl(kwEditor, false);

			// Groups
			_colGroups.Visible = true;
			kwEditor = new D2HKeywordGroupEditor(this, false);
			_colGroups.Editor = new UITypeEditorControl(kwEditor, false);

			// Link Tags
			_linkTagEditor = new D2HLinkTagDropDown();
			_colLinkTags.Editor = new UITypeEditorControl(_linkTagEditor, false);

			// In TOC.
			_colInTOC.Visible = true;

			SetupColumnCaptions();
		}

		/// <summary>
		/// On start edit.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnStartEdit(RowColEventArgs e)
		{
			// Only data rows below the fixed header rows are checked; the edit is cancelled when
			// the version-control check rejects the column's property.
			if (e.Row >= Rows.Fixed)
				e.Cancel = !CurrentSelection.CheckTeamProperty(Cols[e.Col].Name, true);

			// Fits the drop-down to the cell rectangle less 3 pixels.
			if (e.Col == _colLinkTags.Index && e.Row >= Rows.Fixed)
				_linkTagEditor.ClientWidth = GetCellRect(e.Row, e.Col, true).Width - 3;

			base.OnStartEdit(e);

			// Refreshes stay suspended until OnAfterEdit, so _refresh and StylesChanged do not
			// repaint the grid in the middle of an edit.
			if (!e.Cancel)
				_canRefresh = false;
		}

		/// <summary>
		/// On drag enter.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDragEnter(DragEventArgs e)
		{
			TreeNode node = e.Data.GetData(typeof(TreeNode)) as TreeNode;
			_dragGroup = node != null ? node.Tag as D2HGroup : null;
		}

		/// <summary>
		/// On drag over.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDragOver(DragEventArgs e)
		{
			bool canDrop = false;
			HitTestInfo hit = this.HitTest();
			// A drop is possible only over a data row, outside a build, and with a group taken
			// from the drag.
			if (hit.Row >= Rows.Fixed && !IsBuilding && (DataRowWrapper)_dragGroup != null)
			{
				D2HTopic[] topics = null;
				// With several rows selected, hovering a selected row targets every selected topic
				// and hovering an unselected row targets none; otherwise the hovered row's topic
				// is the only target.
				if (Rows.Selected.Count > 1)
				{
					if (this.Rows[hit.Row].Selected)
						topics = GetSelectedTopics();
				}
				else
					topics = new D2HTopic[] { this.Rows[hit.Row].DataSource as D2HTopic };

				if (topics != null)
				{
					// The drop is allowed once any target topic lacks the group in its Keywords
					// index (for a D2HKeyword) or its Groups index. For example, if 2 of 3
					// selected topics already have the keyword, the third still allows Copy.
					for (int i = 0; i < topics.Length; i++)
					{
						if ((DataRowWrapper)topics[i] != null)
						{
							D2HIndex index = _dragGroup is D2HKeyword ? topics[i].Keywords : topics[i].Groups;
							if (!index.Contains(_dragGroup))
							{
								e.Effect = DragDropEffects.Copy;
								canDrop = true;
								break;
							}
						}
					}
				}

				// The current row follows the cursor unless a multi-row selection is targeted
				// while the cursor is over a cell.
				if (Rows.Selected.Count < 2 || hit.Type != HitTestTypeEnum.Cell)
				{
					this.Row = hit.Row;
				}
			}
			if (!canDrop)
			{
				e.Effect = DragDropEffects.None;
			}
			base.OnDragOver(e);
		}

		/// <summary>
		/// On drag drop.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDragDrop(DragEventArgs e)
		{
			// The dragged topics are added to the group's own Index, skipping any already there,
			// then IndexChanged is raised for that one group and the project is saved.
			if (e.Effect == DragDropEffects.Copy && (DataRowWrapper)_dragGroup != null)
			{
				D2HTopic[] topics = GetSelectedTopics();

				// Falls back to the current row's topic when nothing is selected.
				if (Row != -1)
					if (topics == null || topics.Length == 0)
						topics = new D2HTopic[] { this.Rows[this.Row].DataSource as D2HTopic };
				if (topics != null && topics.Length > 0)
				{
					for (int i = 0; i < topics.Length; i++)
					{
						if ((DataRowWrapper)topics[i] != null && !_dragGroup.Index.Contains(topics[i]))
							_dragGroup.Index.Add(topics[i]);
					}
					Project.RaiseIndexChanged(new D2HGroup[] { _dragGroup });
					Project.SaveChanges();
				}
			}
			base.OnDragDrop(e);
		}

		/// <summary>
		/// On mouse down.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnBeforeMouseDown(BeforeMouseDownEventArgs e)
		{
			// ListBox mode is restored on every press because OnMouseMove switches to Row mode
			// while dragging a link.
			this.SelectionMode = SelectionModeEnum.ListBox;
			this._hitTestDown = this.HitTest(e.X, e.Y);
			bool isShift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
			bool isControl = (Control.ModifierKeys & Keys.Control) == Keys.Control;

			// A plain left click on a row already inside a multi-row selection starts the drag of
			// all selected topics before base processing.
			if (e.Button == MouseButtons.Left && !isShift && !isControl
				&& this._hitTestDown.Type == HitTestTypeEnum.Cell && this.Rows.Selected.Count > 1
				&& this._hitTestDown.Row != -1 && this.Rows[this._hitTestDown.Row].Selected)
			{
				if (this.Row != this.FilterRow.Index || !this.FilterRow.Visible)
					if (_hitTestDown.Type != HitTestTypeEnum.ColumnSep)
					{
						// Clearing the stored hit prevents OnMouseMove from starting a second,
						// link-style drag for the same press.
						_hitTestDown = new HitTestInfo();
						this.DoDragDrop(GetSelectedTopics(), DragDropEffects.Copy);
					}
			}
			base.OnBeforeMouseDown(e);
		}

		/// <summary>
		/// On mouse down.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.SelectionMode = SelectionModeEnum.ListBox;
			if (e.Button == MouseButtons.Left)
				this._hitTestDown = this.HitTest(e.X, e.Y);

			base.OnMouseDown(e);
		}

		/// <summary>
		/// On mouse up.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Releasing the button cancels any drag that has not started yet.
			this._hitTestDown = new HitTestInfo();
			base.OnMouseUp(e);
			this.SelectionMode = SelectionModeEnum.ListBox;
		}

		/// <summary>
		/// On mouse move.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// A pending link drag continues only while the current row is the pressed row and is
			// not the visible filter row; moving to another row discards it.
			if (this.Row != -1 && this._hitTestDown.Row != -1)
				if (this.Row != this.FilterRow.Index || !this.FilterRow.Visible)
				{
					if (this.Row != this._hitTestDown.Row)
						this._hitTestDown = new HitTestInfo();
					else if (this._hitTestDown.Type != HitTestTypeEnum.ColumnSep)
					{
						// Uses the system drag rectangle. With a 4×4 DragSize, moving 5 pixels
						// horizontally from the press point starts the drag, and moving 4 does
						// not.
						if (Math.Abs(e.X - this._hitTestDown.X) > SystemInformation.DragSize.Width ||
							Math.Abs(e.Y - this._hitTestDown.Y) > SystemInformation.DragSize.Height)
						{
							this._hitTestDown = new HitTestInfo();
							D2HTopic dataItem = this.Rows[this.Row].DataSource as D2HTopic;
							this.SelectionMode = SelectionModeEnum.Row;
							// The drag data carries links for the single topic on the current row,
							// not the whole selection.
							this.DoDragDrop(D2HmlDragAndDrop.AddLinksToDataObject(dataItem), DragDropEffects.Copy);
						}
					}
				}
			base.OnMouseMove(e);
		}

		/// <summary>
		/// On setup editor.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSetupEditor(RowColEventArgs e)
		{
			if (e.Row >= Rows.Fixed)
			{
				// The context ID cell holds a collection, so its StringValue text is put into the
				// editor.
				if (this.Cols[e.Col] == _colContextId)
				{
					D2HContextIdCollection ctx = this[e.Row, e.Col] as D2HContextIdCollection;
					this.Editor.Text = ctx != null ? ctx.StringValue : string.Empty;
				}
				// Any combo box editor lists its items sorted.
				ComboBox cmbCellEditor = this.Editor as ComboBox;
				if (cmbCellEditor != null)
					cmbCellEditor.Sorted = true;
			}

			base.OnSetupEditor(e);

			// Set after base setup, so it binds to the editor actually in use for this cell.
			if (this.Cols[e.Col] == _colAsciiName || this.Cols[e.Col] == _colContextString)
				this._boundString.Control = this.Editor;
			else
				this._boundString.Control = null;
		}

		/// <summary>
		/// Validate edit.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnValidateEdit(ValidateEditEventArgs e)
		{
			if (e.Row >= Rows.Fixed)
			{
				// The edited text is written back to the collection, and the project is saved. Any
				// exception, including one from the StringValue setter, cancels the edit and is
				// shown in a message box when a main form is the top-level control.
				if (this.Cols[e.Col] == _colContextId)
				{
					try
					{
						D2HContextIdCollection coll = this[e.Row, e.Col] as D2HContextIdCollection;
						if (coll.StringValue != this.Editor.Text)
							coll.StringValue = this.Editor.Text;
						this.FinishEditing(true);
						Project.SaveChanges();
					}
					catch (Exception ex)
					{
						e.Cancel = true;
						D2HMainForm mainForm = this.TopLevelControl as D2HMainForm;
						if (mainForm != null)
							mainForm.MsgBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else if (this.Cols[e.Col] == _colAsciiName)
				{
					Exception ex;
					string value = this.Editor.Text;
					D2HTopic topic = this.CurrentSelection.CurrentTopic;
					// The topic validates the new ASCII name, and an invalid name cancels the edit
					// with the reported message. A changed name turns automatic ASCII naming off,
					// and if the topic's URL may change, the user can regenerate a unique URL.
					e.Cancel = !topic.IsValidAsciiName(value, out ex);
					if (e.Cancel)
						MessageBox.Show(ex.Message, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					else if (string.Compare(topic.AsciiName, value) != 0)
					{
						topic.AsciiNameAuto = false;
						topic.AsciiName = value;
						FinishEditing(true);

						if (topic.CanChangeTopicUrl())
							if (MessageBox.Show(Properties.Resources.sUpdateUrlPrompt, Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
								topic.Url = Project.Topics.MakeUniqueUrl(topic, false);
					}
				}
			}

			base.OnValidateEdit(e);
		}

		/// <summary>
		/// On double click.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDoubleClick(EventArgs e)
		{
			HitTestInfo hitTest = this.HitTest();
			// Double-clicking a read-only cell opens the selected topics; editable cells go to
			// base handling so editing can begin.
			if (hitTest.Type == HitTestTypeEnum.Cell && !IsBuilding && !this.Cols[hitTest.Column].AllowEditing && this.MainForm != null)
				CurrentSelection.OpenTopics();
			else
				base.OnDoubleClick(e);
		}

		/// <summary>
		/// On before edit.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnBeforeEdit(RowColEventArgs e)
		{
			// No cell can be edited during a build.
			if (IsBuilding)
				e.Cancel = true;

			base.OnBeforeEdit(e);
		}

		/// <summary>
		/// On after edit.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnAfterEdit(RowColEventArgs e)
		{
			// After the topic type changes with several topics selected, the user may apply the
			// new StyleID to all of them; otherwise only the current topic counts. Either way,
			// TopicPropertiesChanged is raised for exactly the topics affected.
			if (this.Cols[e.Col] == _colTopicType && e.Row >= Rows.Fixed)
			{
				int styleId = this.CurrentSelection.CurrentTopic.StyleID;
				int count = this.CurrentSelection.Count;
				List<D2HTopic> topics = new List<D2HTopic>();
				if (count > 1 && MainForm.MsgBox(Properties.Resources.sPromptApplyChangesToAllSelectedTopics, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					foreach (D2HTopic topic in this.CurrentSelection)
					{
						topic.StyleID = styleId;
						topics.Add(topic);
					}
					this.Refresh();
				}
				else
					topics.Add(this.CurrentSelection.CurrentTopic);

				D2HTopic[] topicArray = new D2HTopic[topics.Count];
				topics.CopyTo(topicArray);
				Project.RaiseTopicPropertiesChanged(topicArray);
			}

			// Every completed edit saves the project, whatever the column.
			Project.SaveChanges();
			base.OnAfterEdit(e);

			_canRefresh = true;
		}

		/// <summary>
		/// On key down.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (!IsBuilding)
			{
				// Only Copy and Paste shortcuts are handled here; the base handler still runs
				// afterwards for every key.
				ShortcutCommand cmd = ShortcutKeysHelper.ProcessKey(e);
				switch (cmd)
				{
					case ShortcutCommand.Copy:
						Copy();
						e.Handled = true;
						break;
					case ShortcutCommand.Paste:
						Paste();
						e.Handled = true;
						break;
				}
			}

			base.OnKeyDown(e);
		}
		#endregion

		#region private methods
		/// <summary>
		/// Rebuilds the data, while _refresh below only repaints and is skipped during an edit or
		/// when the grid is hidden.
		/// </summary>
		private void _populate(object sender, EventArgs e)
		{
			RefreshData();
		}
		private void _refresh(object sender, EventArgs e)
		{
			if (_canRefresh && this.Visible)
				this.Refresh();
		}

		private void StylesChanged(object sender, EventArgs e)
		{
			UpdateTopicTypes();
			if (_canRefresh && this.Visible)
				this.Refresh();
		}

		private void _project_OptionsChanged(object sender, EventArgs e)
		{
			// Applies the author color from the team settings to cells in the author style.
			_authorStyle.ForeColor = D2HTeam.AuthorColor;
		}

		private void Team_ProjectStatusChanged(object sender, TeamEventArgs e)
		{
			// Cell styles are updated only when the status change was not cancelled and needs no
			// reload.
			if (!e.Cancel && !e.NeedReload)
				UpdateCellsStyle();
		}

		private void TocView_TopicListChanged(object sender, EventArgs e)
		{
			this._populate(sender, e);
		}
		#endregion

		#region private methods of topics type column
		protected override void UpdateTopicTypes()
		{
			try
			{
				// Without a loaded project, the map keeps its previous entries.
				if (Project == null || !Project.IsLoaded)
					return;

				_topicTypeDataMap.Clear();
				// The inherit entry under key -1 comes first; topic-type styles follow in sorted
				// order, and the indexer lets a repeated ID overwrite its earlier name.
				_topicTypeDataMap.Add(-1, Properties.Resources.sInheritTypeFromStyle);

				foreach (D2HStyle style in Project.Styles.GetSortedItems())
				{
					if (style.Type == StyleType.TopicType)
						_topicTypeDataMap[style.ID] = style.Name;
				}
			}
			catch (Exception e)
			{
				// Failures are only traced, leaving the map partly filled.
				Trace.WriteLine(e.Message);
			}
		}
		#endregion
	}
	#endregion

	#region class D2HWindowComboBox
	/// <summary>
	/// Represents and extension to standard combobox that lists windows in project.
	/// </summary>
	[ToolboxItem(false)]
	public class D2HWindowComboBox : ComboBox
	{
		/// <summary>
		/// Index of the last real selection, used to revert when the edit command entry at index 0
		/// is picked.
		/// </summary>
		private int _selectedIndex;
		private D2HTarget _initialTarget;

		/// <summary>
		/// Creates a new <see cref="D2HWindowComboBox"/> instance.
		/// </summary>
		public D2HWindowComboBox()
		{
			this.FormattingEnabled = true;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>
		/// Gets the list of Help file windows.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public D2HWindow SelectedWindow
		{
			get { return SelectedItem as D2HWindow; }
		}

		/// <summary>
		/// Gets or sets the initial target for choosing right window.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public D2HTarget InitialTarget
		{
			get { return _initialTarget; }
			set { _initialTarget = value; }
		}

		/// <summary>
		/// Initialize control by list of windows.
		/// </summary>
		public void Initialize(D2HWindow selectedWindow)
		{
			Items.Clear();
			// Index 0 is the edit command, index 1 is the default entry, and the project's windows
			// follow. A null or unlisted window falls back to index 1.
			Items.Add(Properties.Resources.sEditWindows);
			Items.Add(Properties.Resources.sDefault);

			D2HProject project = GetProject();
			if (project != null && project.IsLoaded)
			{
				foreach (D2HWindow window in project.Windows.GetSortedItems())
					Items.Add(window);
			}

			if ((DataRowWrapper)selectedWindow != null && Items.Contains(selectedWindow))
				SelectedItem = selectedWindow;
			else
				SelectedItem = Items[1];
		}

		/// <summary>
		/// On selected item changed.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			// Picking the command entry reverts to the previous index. That assignment re-enters
			// this method with SelectedIndex equal to _selectedIndex, so no change is raised.
			// DoEvents lets pending messages process before the modal dialog opens.
			if (this.SelectedIndex == 0)
			{
				this.SelectedIndex = _selectedIndex;
				System.Windows.Forms.Application.DoEvents();

				EditWindows();
			}
			else if (this.SelectedIndex != _selectedIndex)
			{
				_selectedIndex = this.SelectedIndex;
				base.OnSelectedIndexChanged(e);
			}
		}

		/// <summary>
		/// On key down.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// F2 without modifiers also opens the window editor.
			if (e.Modifiers == 0 && e.KeyCode == Keys.F2)
				EditWindows();

			base.OnKeyDown(e);
		}

		/// <summary>
		/// D2HWindowsForm load.
		/// </summary>
		private void D2HWindowsForm_Load(object sender, EventArgs e)
		{
			// Passes the combo box's current window and initial target to the dialog as it loads.
			D2HWindowsForm frm = (D2HWindowsForm)sender;
			frm.SelectedWindow = SelectedWindow;
			frm.SelectedTarget = InitialTarget;
		}

		/// <summary>
		/// Retrieves a project.
		/// </summary>
		/// <returns></returns>
		private D2HProject GetProject()
		{
			// Returns null when the combo box is not hosted on a D2HBaseForm.
			D2HBaseForm baseForm = this.FindForm() as D2HBaseForm;
			if (baseForm == null)
				return null;

			return baseForm.Project;
		}

		/// <summary>
		/// Shows form to edit windows.
		/// </summary>
		private void EditWindows()
		{
			// The dialog is owned by the main form when available. On OK, the list is rebuilt with
			// the window chosen in the dialog, since that window may have been added or renamed.
			using (D2HWindowsForm windows = new D2HWindowsForm())
			{
				D2HBaseForm baseForm = this.FindForm() as D2HBaseForm;
				if (baseForm != null)
					windows.Owner = baseForm.MainForm;
				windows.UseDefaultWindow = true;
				windows.UpdateProjectOnClosing = false;
				windows.Load += new EventHandler(D2HWindowsForm_Load);
				DialogResult result = windows.ShowDialog();
				if (result == DialogResult.OK)
					Initialize(windows.SelectedWindow);
			}
		}
	}
	#endregion

	#region class D2HTopicGridContextMenu
	[ToolboxItem(false)]
	public class D2HTopicGridContextMenu : D2HBaseTopicGridContextMenu
	{

		#region private members
		protected D2HTopicGrid _grid;
		ToolStripMenuItem _btnProperties, _btnPurgeDeletedTopics, _btnDefaultTopic, _btnCopy, _btnPaste, _btnOpenTopic;

		public D2HTopicGridContextMenu(D2HTopicGrid grid)
			: base(grid)
		{
			this._grid = grid;
			
			this._btnOpenTopic = new ToolStripMenuItem(Properties.Resources.sOpenTopic, Properties.Resources.OpenTopic16);
			// Insert indices count the items already inserted, so 6, 8 and 9 fall among the base
			// menu's items, and their order decides where these entries land.
			this.Items.Insert(0, _btnOpenTopic);
			this.Items.Insert(1, new ToolStripSeparator());

			_btnPurgeDeletedTopics = new ToolStripMenuItem(Properties.Resources.sPurge, Properties.Resources.purgedeletedtopics_16x16);
			this.Items.Insert(6, _btnPurgeDeletedTopics);
			
			this._btnDefaultTopic = new ToolStripMenuItem(Properties.Resources.sDefaultTopic, Properties.Resources.DocumentPinned);
			this.Items.Insert(8, _btnDefaultTopic);
			this.Items.Insert(9, new ToolStripSeparator());

			this.Items.Add(new ToolStripSeparator());
			this._btnCopy = new ToolStripMenuItem(Properties.Resources.sCopy, Properties.Resources.Copy);
			this.Items.Add(_btnCopy);
			this._btnPaste = new ToolStripMenuItem(Properties.Resources.sPaste, Properties.Resources.paste_16x16);
			this.Items.Add(_btnPaste);

			this.Items.Add(new ToolStripSeparator());
			this._btnProperties = new ToolStripMenuItem(Properties.Resources.sProperties, Properties.Resources.Properties);
			this.Items.Add(_btnProperties);
		}
		#endregion

		#region protected overrides
		/// <summary>
		/// Enabled states are recomputed on every opening, and all items are disabled during a
		/// build.
		/// </summary>
		protected override void OnOpening(System.ComponentModel.CancelEventArgs e)
		{
			_btnProperties.Enabled = _grid.Rows.Selected.Count > 0 && !_grid.IsBuilding;
			this._btnOpenTopic.Enabled = this._btnProperties.Enabled && !_grid.IsBuilding;
			this._btnDefaultTopic.Enabled = _grid.CurrentSelection.Count == 1 && !_grid.IsBuilding;
			this._btnCopy.Enabled = _grid.Rows.Selected.Count > 0 && !_grid.IsBuilding;
			this._btnPaste.Enabled = _grid.CanPaste() && !_grid.IsBuilding;
			_btnPurgeDeletedTopics.Enabled = !_grid.IsBuilding;

			if (this._btnDefaultTopic.Enabled)
			{
				D2HTopic topic = _grid.CurrentSelection.CurrentTopic;
				// Checked when the current topic is the active target's default topic.
				this._btnDefaultTopic.Checked = (DataRowWrapper)topic != null && (DataRowWrapper)topic == (DataRowWrapper)_grid.Project.ActiveTarget.DefaultTopic;
			}
			base.OnOpening(e);
		}

		protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
		{
			// The base handler runs first for every click.
			base.OnItemClicked(e);
			if (e.ClickedItem == _btnProperties)
			{
				_grid.MainForm.TopicsPage.ShowTopicProperties();
			}
			else if (e.ClickedItem == _btnPurgeDeletedTopics)
			{
				this._grid.PurgeDeletedTopics();
			}
			else if (e.ClickedItem == _btnDefaultTopic)
			{
				D2HProject project = _grid.Project;

				// Only an author-level default topic can be changed here; otherwise a message is
				// shown and nothing changes.
				if (!project.ActiveTarget.IsAuthorDefaultTopic)
				{
					MessageBox.Show(Properties.Resources.sEditSharedDefaultTopic, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				// Toggles the mark: a checked item sets the current topic as default, and an
				// unchecked one clears it to null.
				_btnDefaultTopic.Checked = !_btnDefaultTopic.Checked;
				project.ActiveTarget.DefaultTopic = _btnDefaultTopic.Checked ? _grid.CurrentSelection.CurrentTopic : null;
				_grid.Invalidate();
				project.SaveChanges();
			}
			else if (e.ClickedItem == this._btnCopy)
				this._grid.Copy();
			else if (e.ClickedItem == this._btnPaste)
				this._grid.Paste();
			else if (e.ClickedItem == this._btnOpenTopic)
				this._grid.CurrentSelection.OpenTopics();
		}
		#endregion

	}
	#endregion
}
