/*
 * Shows a project's table of contents in a tree and passes toolbar, context-menu, keyboard and
 * drag events to the D2HTocView, which does the editing. Setting Project moves the panel's event
 * subscriptions to the new project, gives the project to the view and repopulates the tree. Later
 * project events either swap the shown Toc between the active target's and the project's, or
 * refresh the nodes in place. After most actions UpdateToolbarState works out which buttons are
 * enabled. While the main form reports a build, editing buttons, shortcut keys, drops and drag
 * data are blocked. The nested context menu recomputes its items each time it opens, and
 * C1ContextMenuStrip ignores clicks on separators and labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DocToHelpUI
{
	[ToolboxItem(false)]
	public class D2HTocPanel : TreePanel
	{
		#region Fields (6)

		private ToolStripButton _btnAddBook;
		private ToolStripButton _btnRebuildToc;
		private ToolStripButton _btnRemove;
		private ToolStripButton _btnRename;
		private ToolStripButton _btnTargetSpecific;
		/// <summary>
		/// The project whose events this panel is subscribed to; change it only through the Project
		/// setter so the handlers stay paired with it.
		/// </summary>
		private D2HProject _project;

		#endregion Fields 

		#region Constructors (1)

		public D2HTocPanel()
        {
			TreeView.ImageList = D2HTocEntry.GetImageList();
			// The menu gets this panel so it can read the selection, project and build state each
			// time it opens.
			TreeView.ContextMenuStrip = (System.Windows.Forms.ContextMenuStrip)new D2HContextMenuStrip(this);
            TreeView.ShowNodeToolTips = true;
			TreeView.AllowDrop = true;
			TreeView.AllowedEffect = DragDropEffects.Copy | DragDropEffects.Move;
			TreeView.ExpandOnDoubleClicks = false;
            TreeView.AfterSelect += new TreeViewEventHandler(_treeView_AfterSelect);
            TreeView.KeyDown += new KeyEventHandler(_treeView_KeyDown);
            TreeView.CheckDropTarget += new TreeViewCancelEventHandler(TreeView_CheckDropTarget);
			TreeView.StartDrag += new DragEventHandler(TreeView_StartDrag);

			ToolStrip.Items.Add(new ToolStripSeparator());
            _btnRebuildToc = CreateButton(Properties.Resources.sRebuildToc, Properties.Resources.rebuidtoc_16x16);
			ToolStrip.Items.Add(_btnRebuildToc);
			_btnAddBook = CreateButton(Properties.Resources.sCreateBook, Properties.Resources.BookClosed);
			ToolStrip.Items.Add(_btnAddBook);
			_btnRename = CreateButton(Properties.Resources.sRenameTopic, Properties.Resources.Modify);
			ToolStrip.Items.Add(_btnRename);
            _btnRemove = CreateButton(Properties.Resources.sRemoveTopic, Properties.Resources.Remove);
			ToolStrip.Items.Add(_btnRemove);
			_btnTargetSpecific = CreateButton(Properties.Resources.sTargetSpecificToc, Properties.Resources.targets_16x16);
			ToolStrip.Items.Add(_btnTargetSpecific);
			// With no project set yet, projectOpen is false, so rename, remove and target-specific
			// start disabled.
			UpdateToolbarState();

			ToolStrip.ItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);
			// The view reports its own state changes here so the buttons follow edits made inside
			// the tree.
			TocView.TocStateChanged += new EventHandler(TocView_TocStateChanged);
        }

		#endregion Constructors 

		#region Properties (6)

		public D2HMainForm MainForm
		{
			get { return TopLevelControl as D2HMainForm; }
		}

		public D2HProject Project
		{
			get { return _project; }
			set
			{
				// Handlers come off the old project before the swap so its events stop reaching
				// this panel; -= with a new delegate matches the earlier one by target and method.
				if (_project != null )
				{
					_project.FileNameChanged -= new EventHandler(_project_FileNameChanged);
					_project.ActiveTargetChanged -= new EventHandler(_project_ActiveTargetChanged);
					_project.TopicPropertiesChanged -= new TopicEventHandler(_project_TopicPropertiesChanged);
					_project.DocumentsChanged -= new EventHandler(_project_DocumentsChanged);
					_project.StylesChanged -= new EventHandler(_project_StylesChanged);
                    // Option changes use the styles handler, so they also just refresh the Toc.
                    _project.OptionsChanged -= new EventHandler(_project_StylesChanged);
				}
				_project = value;
				TocView.Project = value;
				if (_project != null)
				{
					_project.FileNameChanged += new EventHandler(_project_FileNameChanged);
					_project.ActiveTargetChanged += new EventHandler(_project_ActiveTargetChanged);
					_project.TopicPropertiesChanged += new TopicEventHandler(_project_TopicPropertiesChanged);
					_project.DocumentsChanged += new EventHandler(_project_DocumentsChanged);
					_project.StylesChanged += new EventHandler(_project_StylesChanged);
                    _project.OptionsChanged += new EventHandler(_project_StylesChanged);
				}
				// Repopulating comes after both the panel and the view hold the new project, and
				// also runs when the value is null.
				TocView.Populate();
				UpdateToolbarState();
			}
		}

		/// <summary>
		/// Every node's Tag must be a D2HTocEntry, or this cast throws.
		/// </summary>
		[Browsable(false)]
		public D2HTocEntry SelectedEntry
		{
			get
			{
				if (SelectedNode == null)
				{
					return null;
				}
				return (D2HTocEntry)SelectedNode.Tag;
			}
		}

		/// <summary>
		/// Null when nothing is selected, and also when the selected entry has no topic, as a book
		/// can.
		/// </summary>
		[Browsable(false)]
		public D2HTopic SelectedTopic
		{
			get 
			{
				if         (SelectedEntry  !=   null)
				{
					return SelectedEntry.Topic;
				}
				return null;
			}
			set
			{
				// When no node holds the topic, the selection is set to null and the toolbar is
				// refreshed here; a found node leaves the refresh to the AfterSelect handler.
				TreeNode n = TocView.FindTopicNode(value as D2HTopic);
                SelectedNode = n;
				if (n == null )
					UpdateToolbarState();
			}
		}

		public D2HToc Toc
		{
			get
			{
				return TocView.Toc;
			}
			set
			{
				TocView.Toc = value;
			}
		}

		public D2HTocView TocView
		{
			get
			{
				// Null if the base tree view was not created by CreateTreeView below.
				return _treeView as D2HTocView;
			}
		}

		#endregion Properties 

		#region Methods (11)

				/// <summary>
				/// The base panel keeps whatever view this creates, and TocView casts it back, so
				/// this must stay a D2HTocView.
				/// </summary>
				protected override void CreateTreeView()
		{
			_treeView = new D2HTocView();
		}

		public override void UpdateToolbarState()
		{
			bool projectOpen = Project != null && Project.IsLoaded;
			bool nodeSelected = projectOpen && (TreeView.SelectedNode != null);
			// The null check covers calls that come before the constructor has created these
			// buttons.
			if (_btnRebuildToc != null )
			{
				// Rebuild is offered only while the view shows a custom Toc; add-book is blocked
				// only by a build, not by a missing project.
				_btnRebuildToc.Enabled = TocView.CustomToc && !IsBuilding;
				_btnRename.Enabled = nodeSelected && !IsBuilding;
				_btnRemove.Enabled = nodeSelected && TocView.CanDelete() && !IsBuilding;
				_btnTargetSpecific.Enabled = projectOpen && !IsBuilding;
				_btnAddBook.Enabled = !IsBuilding;
			}
            if (projectOpen)
            {
                NavigationPaneItem item = this.Parent as NavigationPaneItem;
                if (item != null)
                {
                    // The navigation pane caption marks a custom Toc and is cleared otherwise.
                    String s = TocView.CustomToc ? Properties.Resources.sTocCaptionCustom : "";
                    item.ParentRightText = s;
                }
                _btnTargetSpecific.Checked = (Toc.Target != null) ? Toc.Target.OwnToc : false;
            }

			base.UpdateToolbarState();

            // The base sets the move buttons by its own rules, and these lines can only turn them
            // off during a build, never on.
            _btnUp.Enabled &= !IsBuilding;
            _btnDown.Enabled &= !IsBuilding;
            _btnIn.Enabled &= !IsBuilding;
            _btnOut.Enabled &= !IsBuilding;
			
			// A second narrowing: In, Out and Down use the general move check, and Up uses its own
			// direction check. For example, if the base enabled Up but CanMoveNode(node, Up) is
			// false, Up ends disabled.
			if (projectOpen)
			{
				bool canMoveOthers = TocView.CanMoveNode(SelectedNode);
				if( _btnIn.Enabled )
					_btnIn.Enabled = canMoveOthers;
				if( _btnOut.Enabled )
					_btnOut.Enabled = canMoveOthers;
				if( _btnUp.Enabled )
					_btnUp.Enabled = TocView.CanMoveNode(SelectedNode, D2HTocView.NodeMovementDirection.Up);
				if( _btnDown.Enabled )
					_btnDown.Enabled = canMoveOthers;
			}
		}

						/// <summary>
						/// False whenever the panel is not hosted in a D2HMainForm, so nothing is
						/// blocked before it is placed on the form.
						/// </summary>
						internal bool IsBuilding
		{
			get
			{
				return MainForm != null && MainForm.IsBuilding;
			}
		}


		private void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
			// The selection is captured first so the move branches can select the same node again
			// after it is moved.
			TreeNode selNode = SelectedNode;

			if( e.ClickedItem.Equals(_btnTargetSpecific))
			{
				// The view gets the new state, the reverse of the current check mark, and the mark
				// itself is updated later through UpdateToolbarState.
				TocView.TargetSpecificClick(!_btnTargetSpecific.Checked);
				return;
			}
			else if (e.ClickedItem.Equals(_btnRebuildToc))
			{
				TocView.RebuildToc();
				return;
			}
			else if (e.ClickedItem.Equals(_btnAddBook))
			{
				TocView.AddBook();
				return;
			}
			else if (e.ClickedItem.Equals(_btnRename))
			{
				TocView.RenameSelectedTopic();
				return;
			}
			else if (e.ClickedItem.Equals(_btnRemove))
			{
				TocView.Delete();
				return;
			}
			else if (e.ClickedItem.Equals(_btnUp))
				TocView.MoveNode(selNode,D2HTocView.NodeMovementDirection.Up);
			else if (e.ClickedItem.Equals(_btnDown))
				TocView.MoveNode(selNode, D2HTocView.NodeMovementDirection.Down);
			else if (e.ClickedItem.Equals(_btnIn))
				TocView.MoveNode(selNode, D2HTocView.NodeMovementDirection.In);
			else if (e.ClickedItem.Equals(_btnOut))
				TocView.MoveNode(selNode, D2HTocView.NodeMovementDirection.Out);
			// Only move clicks, or clicks on other buttons, reach here: the node is reselected,
			// the tree gets focus back and the buttons follow its new position.
			SelectedNode = selNode;
			TreeView.Focus();
			UpdateToolbarState();
		}

		void _project_FileNameChanged(object sender, EventArgs e)
		{
			// A file name change is handled like a target change, so the shown Toc is chosen
			// again.
			_project_ActiveTargetChanged(sender, e );
		}

		void _project_DataRefreshed(object sender, EventArgs e)
		{
			TreeView.SaveSelectedNode();
			TocView.Populate();
			UpdateToolbarState();
			TreeView.RestoreSelectedNode();
			_project_ActiveTargetChanged( sender, e );
		}


		void _project_ActiveTargetChanged(object sender, EventArgs e)
		{
			// Project is assumed non-null because this handler is attached only while a project is
			// set.
			if (Project.IsLoaded )
			{
				// The active target's Toc is shown when a target is active; otherwise the
				// project-wide Toc is shown.
				Toc = ( Project.ActiveTarget != null ) ? Project.ActiveTarget.Toc : Project.Toc;
				_btnTargetSpecific.Checked = ( Project.ActiveTarget != null ) && Project.ActiveTarget.OwnToc; 
			}
			else
			{
				Toc = null;
				_btnTargetSpecific.Checked = false;
			}
			UpdateToolbarState();
		}

		void _project_TopicPropertiesChanged(object sender, TopicEventArgs e)
		{
			TocView.UpdateNodes();
		}

		void _project_DocumentsChanged(object sender, EventArgs e)
		{
			// Entries for removed topics are pruned before the refresh rebuilds the nodes.
			TocView.RemoveDeletedTopics();
			TocView.RefreshToc();
		}

		void _project_StylesChanged(object sender, EventArgs e)
		{
			TocView.RefreshToc();
		}

		void _treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			UpdateToolbarState();
		}

        void _treeView_KeyDown(object sender, KeyEventArgs e)
        {

			// During a build every key is marked handled and nothing is run.
			if (IsBuilding)
			{
				e.Handled = true;
				return;
			}
			if (SelectedNode != null && TocView != null)
			{
				// With no selected node nothing happens. A key that maps to no command is left
				// unhandled but still refreshes the toolbar.
				ShortcutCommand key = ShortcutKeysHelper.ProcessKey(e);
				if (key == ShortcutCommand.Cut)
				{
					TocView.Cut();
					e.Handled = true;
				}
				else if (key == ShortcutCommand.Copy)
				{
					TocView.Copy();
					e.Handled = true;
				}
				else if (key == ShortcutCommand.Paste)
				{
					TocView.Paste();
					e.Handled = true;
				}
				else if (key == ShortcutCommand.Delete)
				{
					TocView.Delete();
					e.Handled = true;
				}
				else if (key == ShortcutCommand.Add)
				{
					TocView.AddBook();
					e.Handled = true;
				}
				else if (key == ShortcutCommand.Rename)
				{
					TocView.RenameSelectedTopic();
					e.Handled = true;
				}
				UpdateToolbarState();
			}
		}

		void TocView_TocStateChanged(object sender, EventArgs e)
		{
			UpdateToolbarState();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			// Pending window messages are processed before the base handles the visibility change.
			Application.DoEvents();
			base.OnVisibleChanged(e);
		}
		
		
		void TreeView_CheckDropTarget(object sender, TreeViewCancelEventArgs e)
		{
			// This handler only adds a cancel during a build and never clears one already set.
			if (!e.Cancel && IsBuilding)
			{
				e.Cancel = true;
			}
		}

 
		void TreeView_StartDrag(object sender, DragEventArgs e)
		{
			if (IsBuilding)
			{
				return;
			}
			// The dragged data is expected to hold a TreeNode.
			TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
			D2HTocEntry entry = node.Tag as D2HTocEntry;
			if (entry != null && entry.Topic != null)
			{
				// For entries with a topic, link data for that topic and its display text is added
				// to the same data object; entries without a topic add nothing.
				D2HmlDragAndDrop.AddLinksToDataObject(entry.Topic, e.Data, entry.DisplayText);
			}
		}

		#endregion Methods 

		#region Nested Classes (1)

		/// <summary>
		/// A context menu for the tree that reads its owner's state on every opening and sends
		/// commands to the owner's TocView.
		/// </summary>
		private class D2HContextMenuStrip : C1ContextMenuStrip
		{
			#region Fields (13)

			private ToolStripMenuItem _btnAddBook;
			private ToolStripMenuItem _btnCollapseAll;
			private ToolStripMenuItem _btnConvertBookTopic;
			private ToolStripMenuItem _btnCopy;
			private ToolStripMenuItem _btnCut;
			private ToolStripMenuItem _btnExpandAll;
			private ToolStripMenuItem _btnOpen;
			private ToolStripMenuItem _btnPaste;
			private ToolStripMenuItem _btnRebuildToc;
			private ToolStripMenuItem _btnRemove;
			private ToolStripMenuItem _btnRename;
			private ToolStripMenuItem _btnSort;
			/// <summary>
			/// The panel that created this menu; all state checks and commands go through it.
			/// </summary>
			private D2HTocPanel _owner;

			#endregion Fields 

			#region Constructors (1)

			public D2HContextMenuStrip(D2HTocPanel panel)
			{
				_owner = panel;
				// ContextMenuStrip creates a ToolStripMenuItem for each text item, so these casts
				// hold.
				_btnCut = (ToolStripMenuItem)Items.Add(Properties.Resources.sCut, Properties.Resources.Cut);
				_btnCopy = (ToolStripMenuItem)Items.Add(Properties.Resources.sCopy, Properties.Resources.Copy);
				_btnPaste = (ToolStripMenuItem)Items.Add(Properties.Resources.sPaste, Properties.Resources.paste_16x16);
				Items.Add(new ToolStripSeparator());
				_btnOpen = (ToolStripMenuItem)Items.Add(Properties.Resources.sOpenTopic, Properties.Resources.OpenTopic16);
				_btnRename = (ToolStripMenuItem)Items.Add(Properties.Resources.sRenameTopic, Properties.Resources.Modify);
				_btnRemove = (ToolStripMenuItem)Items.Add(Properties.Resources.sRemoveTopic, Properties.Resources.Remove);
				Items.Add(new ToolStripSeparator());
				_btnExpandAll = (ToolStripMenuItem)Items.Add(Properties.Resources.sExpandAll, Properties.Resources.ExpandAll);
				_btnCollapseAll = (ToolStripMenuItem)Items.Add(Properties.Resources.sCollapseAll, Properties.Resources.CollapseAll);
				Items.Add(new ToolStripSeparator());
				_btnAddBook = (ToolStripMenuItem)Items.Add(Properties.Resources.sCreateBook, Properties.Resources.BookClosed);
				_btnConvertBookTopic = (ToolStripMenuItem)Items.Add(Properties.Resources.sConvertTopicToBook, Properties.Resources.topictobook_16x16);
				_btnSort = (ToolStripMenuItem)Items.Add(Properties.Resources.sSortTopics, Properties.Resources.sort_16x16);
				Items.Add(new ToolStripSeparator());
				_btnRebuildToc = (ToolStripMenuItem)Items.Add(Properties.Resources.sRebuildToc, Properties.Resources.rebuidtoc_16x16);
			}

			#endregion Constructors 

			#region Methods (2)

						/// <summary>
						/// Enabled is set from the project's load state, so a panel with no project
						/// opens the menu disabled.
						/// </summary>
						protected override void OnOpening(CancelEventArgs e)
			{
				Enabled = _owner.Project != null && _owner.Project.IsLoaded;
				if (Enabled)
				{
					_btnRebuildToc.Enabled = ( _owner.TocView != null ) && _owner.TocView.CustomToc && !_owner.IsBuilding;
					// Cut and copy share one availability test.
					_btnCopy.Enabled = _btnCut.Enabled = _owner.TocView.CanCut() && !_owner.IsBuilding;
					_btnPaste.Enabled = _owner.TocView.CanPaste() && !_owner.IsBuilding;
					TreeNode node = _owner.TreeView.SelectedNode;
					// Sorting needs at least two children; a node with one child leaves Sort
					// disabled.
					_btnSort.Enabled = (node != null) && (node.Nodes.Count > 1);
					D2HTocEntry entry = _owner.SelectedEntry;
					_btnConvertBookTopic.Enabled = entry != null;
					_btnRename.Enabled = (entry != null) && !_owner.IsBuilding;
					_btnRemove.Enabled = (entry != null) && !_owner.IsBuilding;
					_btnOpen.Enabled = ((entry != null) && (entry.Topic != null)) && !_owner.IsBuilding;
					_btnAddBook.Enabled = !_owner.IsBuilding;
					_btnConvertBookTopic.Enabled &= !_owner.IsBuilding;
					_btnSort.Enabled &= !_owner.IsBuilding;
					// The convert item's label follows the entry kind, and a book without a topic
					// cannot be converted.
					if (entry != null)
					{
						if (!entry.IsBook)
						{
							_btnConvertBookTopic.Text = Properties.Resources.sConvertTopicToBook;
						}
						else
						{
							_btnConvertBookTopic.Text = Properties.Resources.sConvertBookToTopic;
							if (entry.Topic == null)
							{
								_btnConvertBookTopic.Enabled = false;
							}
						}
					}
				}
				// The base runs after the items are set, so the menu opens already showing their
				// state.
				base.OnOpening(e);
			}

						protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
			{
				// Clicks on separators or labels return before the menu closes.
				if (CanBeIgnored(e.ClickedItem)) return;
				// The menu is closed before the chosen action runs.
				Close();
				if (e.ClickedItem == _btnCopy)
				{
					_owner.TocView.Copy();
				}
				else if (e.ClickedItem == _btnCut)
				{
					_owner.TocView.Cut();
				}
				else if (e.ClickedItem == _btnPaste)
				{
					_owner.TocView.Paste();
				}
				else if (e.ClickedItem == _btnRename)
				{
					_owner.TocView.RenameSelectedTopic();
				}
				else if (e.ClickedItem == _btnRemove)
				{
					_owner.TocView.Delete();
				}
				else if (e.ClickedItem == _btnExpandAll)
				{
					TreeView tv = _owner.TreeView;
					// Updating is suspended so the tree repaints once instead of for each expanded
					// node.
					tv.BeginUpdate();
					tv.ExpandAll();
					tv.EndUpdate();
					TreeNode node = tv.SelectedNode;
					if (node != null)
					{
						// After everything expands, the selected node is scrolled into view.
						node.EnsureVisible();
					}
				}
				else if (e.ClickedItem == _btnCollapseAll)
				{
					TreeView tv = _owner.TreeView;
					tv.BeginUpdate();
					tv.CollapseAll();
					tv.EndUpdate();
				}
				else if (e.ClickedItem == _btnConvertBookTopic)
				{
					_owner.TocView.ConvertBookTopic();
				}
				else if (e.ClickedItem == _btnAddBook)
				{
					_owner.TocView.AddBook();
				}
				else if (e.ClickedItem == _btnRebuildToc)
				{
					_owner.TocView.RebuildToc();
				}
				else if (e.ClickedItem == _btnSort)
				{
					_owner.TocView.Sort();
				}
				else if (e.ClickedItem == _btnOpen && _owner.MainForm != null)
				{
					_owner.MainForm.OpenTopic(_owner.SelectedTopic);
				}
				// The base strip checks the clicked item again and then raises ItemClicked.
				base.OnItemClicked(e);
			}

			#endregion Methods 
		}

		#endregion Nested Classes 
	}

	/// <summary>
	/// A context menu strip that drops clicks on items that carry no command.
	/// </summary>
	public class C1ContextMenuStrip : ContextMenuStrip
	{
		

		public C1ContextMenuStrip()
		{
		}

		public C1ContextMenuStrip(IContainer container)
			: base(container)
		{
		}

		public bool CanBeIgnored (ToolStripItem item)
		{
			// Separators and labels count as ignorable, and every other item type is passed on.
			return (item is ToolStripSeparator) || (item is ToolStripLabel);

		}
		protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
		{
			// An ignored click never reaches the base, so ItemClicked is not raised for it.
			if (CanBeIgnored(e.ClickedItem)) return;
			base.OnItemClicked(e);
		}
	}
}
