namespace DocToHelpUI
{
	using C1.Win.C1FlexGrid;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	#region class D2HBaseTopicGrid
	/// <summary>
	/// Grid of the project's topics, one row per topic in document order, bound to the topics so
	/// that each column shows the topic property of its name. The document column comes from
	/// <see cref="D2HDocumentGrid"/>, with its filter row. Topics marked for purge (order -1) are
	/// shown with the deleted image.
	/// </summary>
	[ToolboxItem(false)]
	public class D2HBaseTopicGrid : D2HDocumentGrid
	{
		#region protected members
		protected Column _colTopic;
		protected Column _colStyle;
		protected Column _colTopicType;
		protected Column _colContextId;
		protected Column _colContextString;
		protected Column _colAsciiName;
		protected Column _colKeywords;
		protected Column _colGroups;
		protected Column _colLinkTags;
		protected Column _colInTOC;
		protected Column _colOrder;

		/// <summary>
		/// False while a cell is edited: project changes don't repaint the grid then.
		/// </summary>
		protected bool _canRefresh = true;

		/// <summary>
		/// Style of the rows of the author's own topics in a shared project.
		/// </summary>
		protected CellStyle _authorStyle;

		private string _defaultLayout;
		#endregion

		public D2HBaseTopicGrid()
			: base()
		{
			_authorStyle = Styles.Add("Author", Styles.Normal);
			_authorStyle.ForeColor = D2HTeam.AuthorColor;
			_defaultLayout = ColumnLayout;
		}

		#region columns
		/// <summary>
		/// The document column and the topic columns; the columns a derived grid doesn't need
		/// stay hidden.
		/// </summary>
		public override void SetupColumns()
		{
			base.SetupColumns();
			_colDocument.Visible = false;

			_colTopic = AddColumn("Title", 200, true);
			_colOrder = AddColumn("Order", 50, false);
			_colOrder.DataType = typeof(int);
			_colStyle = AddColumn("DocumentStyle", 120, false);
			_colTopicType = AddColumn("Style", 120, false);
			_colTopicType.AllowEditing = true;
			_colContextId = AddColumn("ContextIds", 90, false);
			_colContextId.AllowEditing = true;
			_colContextString = AddColumn("ContextString", 120, false);
			_colContextString.AllowEditing = true;
			_colAsciiName = AddColumn("AsciiName", 120, false);
			_colAsciiName.AllowEditing = true;
			_colKeywords = AddColumn("Keywords", 150, false);
			_colKeywords.AllowEditing = true;
			_colGroups = AddColumn("Groups", 150, false);
			_colGroups.AllowEditing = true;
			_colLinkTags = AddColumn("LinkTags", 150, false);
			_colLinkTags.AllowEditing = true;
			_colInTOC = AddColumn("IsInTOC", 40, false);
			_colDocument.Move(Cols.Count - 1);
			_colDocument.Visible = true;

			SetupColumnCaptions();
		}

		private Column AddColumn(string name, int width, bool visible)
		{
			Column col = Cols.Add();
			col.Name = name;
			col.Width = width;
			col.Visible = visible;
			col.TextAlign = TextAlignEnum.LeftCenter;
			col.AllowEditing = false;
			return col;
		}

		protected override void SetupColumnCaptions()
		{
			base.SetupColumnCaptions();
			if (_colTopic == null)
				return;
			_colDocument.Caption = Properties.Resources.sTopicColumnDocument;
			_colTopic.Caption = Properties.Resources.sTopicColumnTitle;
			_colOrder.Caption = Properties.Resources.sTopicColumnOrder;
			_colStyle.Caption = Properties.Resources.sTopicColumnDocStyle;
			_colTopicType.Caption = Properties.Resources.sTopicColumnType;
			_colContextId.Caption = Properties.Resources.sTopicColumnContextID;
			_colContextString.Caption = Properties.Resources.sTopicColumnContextString;
			_colAsciiName.Caption = Properties.Resources.sTopicColumnAsciiName;
			_colKeywords.Caption = Properties.Resources.sTopicColumnKeywords;
			_colGroups.Caption = Properties.Resources.sTopicColumnGroups;
			_colLinkTags.Caption = Properties.Resources.sTopicColumnLinkTags;
			_colInTOC.Caption = Properties.Resources.sTopicColumnTOC;
		}

		/// <summary>
		/// Puts the columns back as SetupColumns laid them out.
		/// </summary>
		public void ResetColumnLayout()
		{
			ColumnLayout = _defaultLayout;
		}

		public override void DefaultSort()
		{
			Sort(SortFlags.Ascending, _colDocument.Index, _colOrder.Index);
		}
		#endregion

		#region data
		/// <summary>
		/// Binds the grid to the project's topics, in document order, and applies the filter.
		/// </summary>
		public override void RefreshData()
		{
			Redraw = false;
			try
			{
				if (_project == null || !_project.IsLoaded)
				{
					DataSource = null;
					return;
				}
				UpdateTopicTypes();
				DataSource = new List<D2HTopic>(_project.Topics.GetOrderedItems());
				SetupColumnCaptions();
				UpdateCellsStyle();
				if (!FilterRow.IsEmpty)
					FilterRow.Update();
			}
			finally
			{
				Redraw = true;
			}
		}

		/// <summary>
		/// Fills the list of topic types shown by the type column.
		/// </summary>
		protected virtual void UpdateTopicTypes()
		{
		}

		/// <summary>
		/// In a shared project, the author's own topics are shown in the author color.
		/// </summary>
		protected void UpdateCellsStyle()
		{
			bool shared = _project != null && _project.IsShared;
			for (int row = Rows.Fixed; row < Rows.Count; row++)
			{
				D2HTopic topic = Rows[row].DataSource as D2HTopic;
				Rows[row].Style = shared && topic != null && topic.IsAuthorItem ? _authorStyle : null;
			}
			Invalidate();
		}

		/// <summary>
		/// The topics of the selected rows that are shown.
		/// </summary>
		public D2HTopic[] GetSelectedTopics()
		{
			List<D2HTopic> topics = new List<D2HTopic>();
			foreach (Row row in Rows.Selected)
			{
				D2HTopic topic = row.DataSource as D2HTopic;
				if (row.Visible && topic != null)
					topics.Add(topic);
			}
			return topics.ToArray();
		}

		public D2HTopic CurrentTopic
		{
			get
			{
				if (Row < Rows.Fixed || Row >= Rows.Count)
					return null;
				return Rows[Row].DataSource as D2HTopic;
			}
		}

		public override object SelectedItem
		{
			get { return CurrentTopic; }
		}

		public override void SelectItem(object obj, bool savePosition)
		{
			D2HTopic topic = obj as D2HTopic;
			if (topic == null && obj is D2HLinkTag)
				topic = ((D2HLinkTag)obj).Topic;
			if (topic == null)
			{
				base.SelectItem(obj, savePosition);
				return;
			}
			if (savePosition && (DataRowWrapper)CurrentTopic == (DataRowWrapper)topic)
				return;
			for (int row = Rows.Fixed; row < Rows.Count; row++)
			{
				if (Rows[row].Visible && (DataRowWrapper)(Rows[row].DataSource as D2HTopic) == (DataRowWrapper)topic)
				{
					Select(row, Col, true);
					break;
				}
			}
		}
		#endregion

		#region clipboard
		/// <summary>
		/// Puts the selected topics on the clipboard (their ids, and a link to the current one).
		/// </summary>
		public void Copy()
		{
			D2HTopic[] topics = GetSelectedTopics();
			if (topics.Length == 0)
				return;
			int[] ids = new int[topics.Length];
			for (int i = 0; i < topics.Length; i++)
				ids[i] = topics[i].ID;
			DataObject data = new DataObject(D2HTopicCollection.ClipboardFormat, ids);
			D2HTopic current = CurrentTopic;
			Clipboard.SetDataObject(D2HmlDragAndDrop.AddLinksToDataObject((DataRowWrapper)current != null ? current : topics[0], data));
		}

		/// <summary>
		/// True when the clipboard holds a keyword or group that can be added to the selected
		/// topics.
		/// </summary>
		public bool CanPaste()
		{
			if (_project == null || Rows.Selected.Count == 0)
				return false;
			IDataObject data = Clipboard.GetDataObject();
			return data != null && (data.GetDataPresent(D2HKeyword.ClipboardFormat) || data.GetDataPresent(D2HGroup.ClipboardFormat));
		}

		/// <summary>
		/// Adds the keyword or group on the clipboard to the selected topics.
		/// </summary>
		public void Paste()
		{
			if (!CanPaste())
				return;
			IDataObject data = Clipboard.GetDataObject();
			D2HGroup group;
			if (data.GetDataPresent(D2HKeyword.ClipboardFormat))
				group = _project.Keywords.Find((object)(int)data.GetData(D2HKeyword.ClipboardFormat));
			else
				group = _project.Groups.Find((object)(int)data.GetData(D2HGroup.ClipboardFormat));
			if ((DataRowWrapper)group == null)
				return;
			bool added = false;
			foreach (D2HTopic topic in GetSelectedTopics())
			{
				D2HIndex index = group is D2HKeyword ? topic.Keywords : topic.Groups;
				if (!index.Contains(group))
				{
					group.Index.Add(topic);
					added = true;
				}
			}
			if (added)
			{
				_project.RaiseIndexChanged(new D2HGroup[] { group });
				_project.SaveChanges();
			}
		}
		#endregion

		#region purge
		/// <summary>
		/// Deletes the topics marked for purge, after asking the author.
		/// </summary>
		public void PurgeDeletedTopics()
		{
			if (_project == null || !_project.IsLoaded)
				return;
			if (MessageBox.Show(Properties.Resources.sPurgeDeletedTopicsPrompt, Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			bool hasShared;
			using (WaitCursor w = MainForm == null ? null : new WaitCursor(MainForm, Properties.Resources.sPurgingDeletedTopics))
			{
				_project.Topics.Purge(out hasShared);
				_project.SaveChanges();
				_project.RaiseDocumentsChanged();
			}
			if (hasShared)
				MessageBox.Show(Properties.Resources.sPurgeSharedTopics, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			RefreshData();
		}
		#endregion

		#region drawing
		protected override void OnOwnerDrawCell(OwnerDrawCellEventArgs e)
		{
			if (_colTopic != null && e.Col == _colTopic.Index && e.Row >= Rows.Fixed && e.Row != FilterRow.Index)
			{
				D2HTopic topic = Rows[e.Row].DataSource as D2HTopic;
				if (topic != null)
				{
					string key = topic.RelatedTopics.Count > 0 ? D2HTopic.ImageKeyWithRelations : D2HTopic.ImageKey;
					if (topic.Order == -1)
						key += D2HTopic.ImageKeyDeleted;
					e.Image = D2HTopic.GetImageList().Images[key];
				}
			}
			base.OnOwnerDrawCell(e);
		}
		#endregion
	}
	#endregion

	#region class D2HBaseTopicGridContextMenu
	/// <summary>
	/// Context menu of a topic grid: the filter row, deleted topics and the columns shown.
	/// </summary>
	[ToolboxItem(false)]
	public class D2HBaseTopicGridContextMenu : ContextMenuStrip
	{
		private D2HBaseTopicGrid _baseGrid;
		private ToolStripMenuItem _btnShowFilterRow, _btnClearFilter, _btnShowDeleted, _btnShowColumns, _btnResetLayout;

		public D2HBaseTopicGridContextMenu(D2HBaseTopicGrid grid)
		{
			_baseGrid = grid;
			_btnShowFilterRow = new ToolStripMenuItem(Properties.Resources.sShowFilterRow, Properties.Resources.FilterRow);
			_btnClearFilter = new ToolStripMenuItem(Properties.Resources.sClearFilter);
			_btnShowDeleted = new ToolStripMenuItem(Properties.Resources.sShowDeletedTopics);
			_btnShowColumns = new ToolStripMenuItem(Properties.Resources.sShowColumns);
			_btnResetLayout = new ToolStripMenuItem(Properties.Resources.sResetColumnLayout);
			_btnShowColumns.DropDownItems.Add(new ToolStripMenuItem());
			_btnShowColumns.DropDownOpening += new EventHandler(_btnShowColumns_DropDownOpening);
			_btnShowColumns.DropDownItemClicked += new ToolStripItemClickedEventHandler(_btnShowColumns_DropDownItemClicked);
			Items.Add(_btnShowFilterRow);
			Items.Add(_btnClearFilter);
			Items.Add(new ToolStripSeparator());
			Items.Add(_btnShowDeleted);
			Items.Add(new ToolStripSeparator());
			Items.Add(_btnShowColumns);
			Items.Add(_btnResetLayout);
		}

		protected override void OnOpening(CancelEventArgs e)
		{
			_btnShowFilterRow.Checked = _baseGrid.FilterRow.Visible;
			_btnClearFilter.Enabled = !_baseGrid.FilterRow.IsEmpty;
			_btnShowDeleted.Checked = _baseGrid.GetDataDisplay(_baseGrid.FilterRow.Index, "Order") != FilterRow.Not + "-1";
			base.OnOpening(e);
		}

		protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
		{
			base.OnItemClicked(e);
			if (e.ClickedItem == _btnShowFilterRow)
				_baseGrid.FilterRow.Visible = !_baseGrid.FilterRow.Visible;
			else if (e.ClickedItem == _btnClearFilter)
				_baseGrid.FilterRow.Clear();
			else if (e.ClickedItem == _btnShowDeleted)
				_baseGrid.FilterRow.Filter("Order", _btnShowDeleted.Checked ? FilterRow.Not + "-1" : null);
			else if (e.ClickedItem == _btnResetLayout)
				_baseGrid.ResetColumnLayout();
		}

		private void _btnShowColumns_DropDownOpening(object sender, EventArgs e)
		{
			_btnShowColumns.DropDownItems.Clear();
			for (int i = _baseGrid.Cols.Fixed; i < _baseGrid.Cols.Count; i++)
			{
				Column col = _baseGrid.Cols[i];
				ToolStripMenuItem item = new ToolStripMenuItem(col.Caption);
				item.Checked = col.Visible;
				item.Tag = col;
				_btnShowColumns.DropDownItems.Add(item);
			}
		}

		private void _btnShowColumns_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			Column col = e.ClickedItem.Tag as Column;
			if (col != null)
				col.Visible = !col.Visible;
		}
	}
	#endregion
}
