/*
 * Shows the project's help targets in a tree, with a properties page for the selected target
 * beside it. LoadData fills the tree and selects the active target. Every selection change first
 * saves the outgoing page in BeforeSelect, cancelling the change if that save fails. AfterSelect
 * then fetches the page for the new target's type, creating and caching it on first use, loads the
 * target into it and hides the other pages. Targets are added and removed from the toolbar or with
 * the Insert and Delete keys. SaveData saves the open page, updates the project's active target,
 * then clears trash folders on every page created so far.
 */
#region Using

using System;
using System.Windows.Forms;
using C1.Util;
using System.Collections.Generic;
using C1.D2HGlobals;
using DocToHelpUI.Properties;

#endregion

namespace DocToHelpUI
{
	public class D2HTargetsForm : D2HBaseForm
	{
		#region Designer

		private System.ComponentModel.IContainer components;
		private BaseTreeView _tree;
		private System.Windows.Forms.ToolStrip _toolStrip;
		private System.Windows.Forms.ToolStripButton _btnRemove;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each Add menu item's Tag is parsed as an int and cast to TargetType when clicked, so
		/// editing a Tag changes which target type that item creates.
		/// </summary>
		private void InitializeComponent()
		{
			this._tree = new BaseTreeView();
			this._toolStrip = new System.Windows.Forms.ToolStrip();
			this._btnAdd = new System.Windows.Forms.ToolStripDropDownButton();
			this.winHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.netHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.htmlHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.help20ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.javaHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.help3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this._btnRemove = new System.Windows.Forms.ToolStripButton();
			this._splitContainer = new CollapsibleSplitContainer();
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).BeginInit();
			this._splitContainerMain.Panel1.SuspendLayout();
			this._splitContainerMain.Panel2.SuspendLayout();
			this._splitContainerMain.SuspendLayout();
			this._toolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._splitContainer)).BeginInit();
			this._splitContainer.Panel1.SuspendLayout();
			this._splitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// _btnOK
			// 
			this._btnOK.Location = new System.Drawing.Point(674, 388);
			this._btnOK.TabIndex = 1;
			// 
			// _btnCancel
			// 
			this._btnCancel.Location = new System.Drawing.Point(771, 388);
			this._btnCancel.TabIndex = 2;
			// 
			// _helpLink
			// 
			this._helpLink.Location = new System.Drawing.Point(12, 394);
			this._helpLink.Size = new System.Drawing.Size(74, 16);
			this._helpLink.Text = "Close help";
			// 
			// _helpPanel
			// 
			this._helpPanel.Size = new System.Drawing.Size(213, 362);
			// 
			// _splitContainerMain.Panel1
			// 
			this._splitContainerMain.Panel1.Controls.Add(this._splitContainer);
			this._splitContainerMain.Panel1MinSize = 375;
			this._splitContainerMain.Panel2MinSize = 130;
			this._splitContainerMain.Size = new System.Drawing.Size(850, 364);
			this._splitContainerMain.SplitterDistance = 631;
			// 
			// _tree
			// 
			this._tree.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tree.Location = new System.Drawing.Point(1, 26);
			this._tree.Name = "_tree";
			this._tree.Size = new System.Drawing.Size(221, 337);
			this._tree.TabIndex = 1;
			this._tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._tree_AfterSelect);
			this._tree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this._tree_BeforeSelect);
			// 
			// _toolStrip
			// 
			this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnAdd,
            this._btnRemove});
			this._toolStrip.Location = new System.Drawing.Point(1, 1);
			this._toolStrip.Name = "_toolStrip";
			this._toolStrip.Size = new System.Drawing.Size(221, 25);
			this._toolStrip.TabIndex = 0;
			this._toolStrip.Text = "toolStrip1";
			this._toolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this._toolStrip_ItemClicked);
			// 
			// _btnAdd
			// 
			this._btnAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.htmlHelpToolStripMenuItem,
            this.javaHelpToolStripMenuItem,
            this.help20ToolStripMenuItem,
            this.help3ToolStripMenuItem,
            this.netHelpToolStripMenuItem,
            this.manualToolStripMenuItem,
            this.winHelpToolStripMenuItem});
			this._btnAdd.Image = global::DocToHelpUI.Properties.Resources.addtargets_16x16;
			this._btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnAdd.Name = "_btnAdd";
			this._btnAdd.Size = new System.Drawing.Size(114, 22);
			this._btnAdd.Text = "Add &New Target";
			this._btnAdd.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this._btnAdd_DropDownItemClicked);
			// 
			// winHelpToolStripMenuItem
			// 
			this.winHelpToolStripMenuItem.Image = global::DocToHelpUI.Properties.Resources.winhelp_16x16;
			this.winHelpToolStripMenuItem.Name = "winHelpToolStripMenuItem";
			this.winHelpToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.winHelpToolStripMenuItem.Tag = "0";
			this.winHelpToolStripMenuItem.Text = "&WinHelp";
			// 
			// netHelpToolStripMenuItem
			// 
			this.netHelpToolStripMenuItem.Image = global::DocToHelpUI.Properties.Resources.nethelp_16x16;
			this.netHelpToolStripMenuItem.Name = "netHelpToolStripMenuItem";
			this.netHelpToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.netHelpToolStripMenuItem.Tag = "1";
			this.netHelpToolStripMenuItem.Text = "&NetHelp";
			// 
			// htmlHelpToolStripMenuItem
			// 
			this.htmlHelpToolStripMenuItem.Image = global::DocToHelpUI.Properties.Resources.htmlhelp_16x16;
			this.htmlHelpToolStripMenuItem.Name = "htmlHelpToolStripMenuItem";
			this.htmlHelpToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.htmlHelpToolStripMenuItem.Tag = "2";
			this.htmlHelpToolStripMenuItem.Text = "&HtmlHelp";
			// 
			// manualToolStripMenuItem
			// 
			this.manualToolStripMenuItem.Image = global::DocToHelpUI.Properties.Resources.printedmanual_16x16;
			this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
			this.manualToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.manualToolStripMenuItem.Tag = "3";
			this.manualToolStripMenuItem.Text = "&Manual";
			// 
			// help20ToolStripMenuItem
			// 
			this.help20ToolStripMenuItem.Image = global::DocToHelpUI.Properties.Resources.help20_16x16;
			this.help20ToolStripMenuItem.Name = "help20ToolStripMenuItem";
			this.help20ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.help20ToolStripMenuItem.Tag = "4";
			this.help20ToolStripMenuItem.Text = "Help&2.0";
			// 
			// help3ToolStripMenuItem
			// 
			this.help3ToolStripMenuItem.Image = global::DocToHelpUI.Properties.Resources.help3_16x16;
			this.help3ToolStripMenuItem.Name = "help3ToolStripMenuItem";
			this.help3ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.help3ToolStripMenuItem.Tag = "7";
			this.help3ToolStripMenuItem.Text = "Microsoft Help &System";
			// 
			// javaHelpToolStripMenuItem
			// 
			this.javaHelpToolStripMenuItem.Image = global::DocToHelpUI.Properties.Resources.javahelp_16x16;
			this.javaHelpToolStripMenuItem.Name = "javaHelpToolStripMenuItem";
			this.javaHelpToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
			this.javaHelpToolStripMenuItem.Tag = "5";
			this.javaHelpToolStripMenuItem.Text = "&JavaHelp";
			// 
			// _btnRemove
			// 
			this._btnRemove.Image = global::DocToHelpUI.Properties.Resources.Remove;
			this._btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._btnRemove.Name = "_btnRemove";
			this._btnRemove.Size = new System.Drawing.Size(101, 22);
			this._btnRemove.Text = "&Remove Target";
			// 
			// _splitContainer
			// 
			this._splitContainer.BorderPanels = BorderPanels.Panel1;
			this._splitContainer.Cursor = System.Windows.Forms.Cursors.Default;
			this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this._splitContainer.FixedPanelCollapsed = false;
			this._splitContainer.Location = new System.Drawing.Point(0, 0);
			this._splitContainer.Name = "_splitContainer";
			// 
			// _splitContainer.Panel1
			// 
			this._splitContainer.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(124)))), ((int)(((byte)(148)))));
			this._splitContainer.Panel1.Controls.Add(this._tree);
			this._splitContainer.Panel1.Controls.Add(this._toolStrip);
			this._splitContainer.Panel1.Padding = new System.Windows.Forms.Padding(1);
			this._splitContainer.Panel2.Padding = new System.Windows.Forms.Padding(1);
			this._splitContainer.Panel2MinSize = 307;
			this._splitContainer.Size = new System.Drawing.Size(631, 364);
			this._splitContainer.SplitterDistance = 223;
			this._splitContainer.TabIndex = 0;
			// 
			// D2HTargetsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(874, 425);
			this.HelpPanelWidth = 215;
			this.IsHelpPanelVisible = true;
			this.KeyPreview = true;
			this.MainPanelMinimumWidth = 357;
			this.MinimumSize = new System.Drawing.Size(318, 240);
			this.Name = "D2HTargetsForm";
			this.Text = "Help Targets";
			this._splitContainerMain.Panel1.ResumeLayout(false);
			this._splitContainerMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._splitContainerMain)).EndInit();
			this._splitContainerMain.ResumeLayout(false);
			this._toolStrip.ResumeLayout(false);
			this._toolStrip.PerformLayout();
			this._splitContainer.Panel1.ResumeLayout(false);
			this._splitContainer.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._splitContainer)).EndInit();
			this._splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public D2HTargetsForm()
		{
			InitializeComponent();

			ToolStripProfessionalRenderer renderer = new ToolStripProfessionalRenderer();
			renderer.RoundedEdges = false;
			_toolStrip.Renderer = renderer;

			// Every type is seeded with null so GetPage's indexer lookup finds an entry for these
			// seven types; the pages themselves are only built on first display.
			_pages = new Dictionary<TargetType, TargetPropertiesBase>();
			_pages[TargetType.NetHelp] = null;
			_pages[TargetType.HtmlHelp] = null;
			_pages[TargetType.JavaHelp] = null;
			_pages[TargetType.Manual] = null;
			_pages[TargetType.WinHelp] = null;
			_pages[TargetType.Help20] = null;
			_pages[TargetType.Help3] = null;

			_splitContainer.Selectable = true;

			// OwnerDrawText makes the tree raise DrawNode for node text, which _tree_DrawNode
			// passes to TreeNodeTextRender.
			_tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
			_tree.KeyDown += new KeyEventHandler(_tree_KeyDown);
			_tree.DrawNode += new DrawTreeNodeEventHandler(_tree_DrawNode);

			_settings = new D2HTargetsFormSettings(this);

			GetPlatformNamesFromConsts();
			// Without Help3, its menu item is dropped, so no Help3 target can be added from this
			// form.
			if (!C1.D2HGlobals.Installation.Help3Enabled)
				_btnAdd.DropDownItems.Remove(help3ToolStripMenuItem);
		}

		/// <summary>
		/// One page per target type, shared by all targets of that type; an entry stays null until
		/// a target of that type is first selected.
		/// </summary>
		private Dictionary<TargetType, TargetPropertiesBase> _pages;
		/// <summary>
		/// Node whose target is loaded in the visible page; set in AfterSelect and read by
		/// LoadTargetData and RemoveTarget.
		/// </summary>
		private TreeNode _currentTargetNode;
		private System.Windows.Forms.ToolStripDropDownButton _btnAdd;
		private CollapsibleSplitContainer _splitContainer;
		private ToolStripMenuItem winHelpToolStripMenuItem;
		private ToolStripMenuItem netHelpToolStripMenuItem;
		private ToolStripMenuItem htmlHelpToolStripMenuItem;
		private ToolStripMenuItem manualToolStripMenuItem;
		private ToolStripMenuItem help20ToolStripMenuItem;
		private ToolStripMenuItem javaHelpToolStripMenuItem;
		private ToolStripMenuItem help3ToolStripMenuItem;

		#region Public accessors

		public Dictionary<TargetType, TargetPropertiesBase> Pages
		{
			get { return _pages; }
		}

		public int SplitterDistance
		{
			get { return _splitContainer.SplitterDistance; }
			set { _splitContainer.SplitterDistance = value; }
		}

		#endregion

		#region Base overridables

		/// <summary>
		/// Assigning SelectedNode raises the selection events, so AfterSelect loads the matching
		/// page before the toolbar state is computed.
		/// </summary>
		protected override void LoadData()
		{
			_tree.ImageList = D2HTarget.GetImageList();

			// build nodes
			foreach (D2HTarget target in Project.Targets.GetSortedItems())
			{
				// Unsupported targets get no node, so they cannot be selected, edited or removed
				// here.
				if (target.IsSupported)
				{
					TreeNode node = CreateNode(target);
					_tree.Nodes.Add(node);
				}
			}

			// set selected node
			_tree.SelectedNode = _tree.FindNode(Project.ActiveTarget);

			// update toolbar
			UpdateToolbarState();
		}

		/// <summary>
		/// Only the open page is saved here; if it refuses, false is returned at once and trash
		/// cleanup is skipped.
		/// </summary>
		protected override bool SaveData()
		{
			// save current page (page is saved only when it is opened or its content is changed)
			D2HTarget target = CurrentTarget;
			if (target != null)
			{
				if (!_pages[target.Type].SaveTargetData())
					return false;

				// A missing or deleted active target is replaced by the selected one; otherwise
				// listeners are told that target properties changed.
				if (Project.ActiveTarget == null || Project.ActiveTarget.IsDeleted)
					Project.ActiveTarget = target;
				else
					Project.RaiseTargetPropertiesChanged();
			}

			RemoveTrashFoldersContent();

			return true;
		}

		protected override Control GetTeamExclamationContainer()
		{
			return _splitContainer.Panel2;
		}

		protected override Control GetTeamExclamationRelatedPanel()
		{
			return CurrentPage;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// KeyPreview is on, so Ctrl+Tab reaches the form first and returns focus to the tree
			// from anywhere in the page.
			if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Tab)
				_tree.Focus();
			else
				base.OnKeyDown(e);
		}

		protected override void UpdateProject()
		{
			Project.SaveChanges(false);
			Project.RaiseTargetsChanged();
		}

		#endregion

		#region Private event handlers

		// draws red text on red selected node
		private void _tree_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			TreeNodeTextRender.DrawNodeText(e);
		}

		// save page before tree node change (BeforeSelect since _currentTargetNode needs to contain node being saved)
		private void _tree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// CurrentPage still reflects the old selection at this point, so the outgoing target
			// is saved; a failed save cancels the change and keeps the old node selected.
			if (CurrentPage != null && !CurrentPage.SaveTargetData())
				e.Cancel = true;
		}

		// select corresponding target
		private void _tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Nothing happens when the selected node carries no target.
			if (CurrentTarget == null)
				return;

			_currentTargetNode = _tree.SelectedNode;

			TargetPropertiesBase page = CurrentPage;
			LoadTargetData(page);
			page.Visible = true;

			// All cached pages share Panel2, so every page except the chosen one is hidden.
			foreach (TargetPropertiesBase p in _pages.Values)
			{
				if (p != null)
					p.Visible = p == page;
			}
		}

		// toolbar item click
		private void _toolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem == _btnRemove)
				RemoveTarget();
		}

		// "Add New Target" item click
		private void _btnAdd_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			try
			{
				// Any exception from parsing the Tag or adding the target is caught and discarded,
				// and the toolbar update is then not reached.
				int type = int.Parse(e.ClickedItem.Tag.ToString());
				AddTarget((TargetType) type);
				UpdateToolbarState();
			}
			catch
			{
			}
		}

		// tree key shortcuts (ins and del)
		private void _tree_KeyDown(object sender, KeyEventArgs e)
		{
			// Only unmodified keys count; Insert opens the Add drop-down so the user still picks a
			// type.
			if (e.Modifiers != Keys.None)
				return;

			switch (e.KeyCode)
			{
				case Keys.Insert:
					_btnAdd.ShowDropDown();
					break;

				case Keys.Delete:
					RemoveTarget();
					break;
			}
		}

		#endregion

		#region Helpers

		private D2HTarget CurrentTarget
		{
			get
			{
				TreeNode node = _tree.SelectedNode;
				// Null when nothing is selected or the node's Tag holds no D2HTarget.
				return node != null ? node.Tag as D2HTarget : null;
			}
		}

		// create page instance
		private TargetPropertiesBase CurrentPage
		{
			// Reading this property has a side effect: the first time a page is requested, it is
			// added to Panel2, with painting locked during the add.
			get
			{
				D2HTarget target = CurrentTarget;
				if (target == null)
					return null;

				TargetPropertiesBase page = GetPage(target.Type);

				// Check the page has not been added to panel2.
				if(!_splitContainer.Panel2.Controls.Contains(page))
				{
					// SuspendDraw
					C1.Util.WinAPI.LockWindow(_splitContainer.Panel2.Handle);

					_splitContainer.Panel2.SuspendLayout();
					_splitContainer.Panel2.Controls.Add(page);
					_splitContainer.Panel2.ResumeLayout(false);
					_splitContainer.Panel2.PerformLayout();

					// ResumeDraw
					C1.Util.WinAPI.UnlockWindow();
				}

				return page;
			}
		}

		private TargetPropertiesBase GetPage(TargetType type)
		{
			// The wait cursor is shown only while a page is being constructed; later calls return
			// the cached instance.
			lock (_pages)
			{
				if (_pages[type] == null)
				{
					// Changing the cursor causes to force a refresh with WPF.
					this.Cursor = Cursors.WaitCursor;

					// Create an instance of the page.
					TargetPropertiesBase page;
					switch (type)
					{
						case TargetType.Help20:
							page = new TargetPropertiesHelp20();
							break;
						case TargetType.Help3:
							page = new TargetPropertiesHelp3();
							break;
						case TargetType.HtmlHelp:
							page = new TargetPropertiesHtmlHelp();
							break;
						case TargetType.JavaHelp:
							page = new TargetPropertiesJavaHelp();
							break;
						case TargetType.Manual:
							page = new TargetPropertiesManual();
							break;
						case TargetType.NetHelp:
							page = new TargetPropertiesNetHelp();
							break;
						case TargetType.WinHelp:
							page = new TargetPropertiesWinHelp();
							break;
						default:
							page = new TargetPropertiesBase();
							break;
					}

					// Initialize the page.
					_pages[type] = InitializePage(page);

					this.Cursor = Cursors.Default;
				}

				// Return the instance of the page.
				return _pages[type];
			}
		}

		// Create a node with these characteristics
		private TreeNode CreateNode(D2HTarget target)
		{
			TreeNode node = new TreeNode();
			// The Tag carries the target so that CurrentTarget and LoadTargetData can recover it
			// from the node.
			node.Tag = target;

			_tree.SetNodeText(node, target.Name);
			node.ImageKey = node.SelectedImageKey = target.GetImageKey();

			// The team color set here is used when DrawNode paints the text.
			node.ForeColor = D2HTeam.GetItemColor(target);

			return node;
		}

		// set optional page params
		private TargetPropertiesBase InitializePage(TargetPropertiesBase page)
		{
			page.Visible = true;
			page.Dock = DockStyle.Fill;
			return page;
		}

		private void UpdateToolbarState()
		{
			_btnRemove.Enabled = CanRemoveTarget;
		}

		// Add a new target with this type
		private void AddTarget(TargetType type)
		{
			// check the current target is saved before adding a new one
			// if the current target has been removed on the server, this method will be not available
			if (CurrentPage != null && !CurrentPage.SaveTargetData())
				return;

			string baseName = Properties.Resources.sNewTargetName;
			D2HTargetCollection targets = Project.Targets;
			// Numbering starts at 1 only when the base name is taken: if B and "B 1" exist, the
			// loop tries "B 1", then settles on "B 2".
			if (targets.Contains(baseName))
			{
				int index = 1;
				string newName;

				while (true)
				{
					newName = string.Format("{0} {1}", baseName, index);
					if (!targets.Contains(newName))
					{
						baseName = newName;
						break;
					}

					index++;
				}
			}

			// add and select new target
			D2HTarget newTarget = targets.Add(baseName, type);

			// new WinHelp target being added has Best compression
			if (type == TargetType.WinHelp)
				newTarget.Compression = Compression.Best;

			TreeNode newNode = CreateNode(newTarget);
			_tree.Nodes.Add(newNode);

			// Selecting the new node triggers BeforeSelect and AfterSelect, which load the new
			// target into its type's page.
			_tree.SelectedNode = newNode;
		}

		// check can remove current target (there is at least one selected) and more than one target is in the list
		private bool CanRemoveTarget
		{
			// At least one target must remain: with two nodes removal is allowed, and once one is
			// left the Remove button is disabled.
			get { return CurrentTarget != null && _tree.Nodes.Count > 1; }
		}

		// Delete the target
		private void RemoveTarget()
		{
			// check current target can be removed
			if (!CanRemoveTarget)
				return;

			// check item is owned by the current author
			D2HTarget target = CurrentTarget;
			// Items owned by another author cannot be deleted; the user is told so instead.
			if (!target.IsAuthorItem)
			{
				MainForm.MsgBox(Properties.Resources.sDeleteSharedItem, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			// confirm deletion
			string message = string.Format(Properties.Resources.sRemoveTargetPrompt, target.Name);
			if (MainForm.MsgBox(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// delete item (DB + memory), remove node
				Project.Targets.Delete(target);
				// _currentTargetNode is the selected node here, because AfterSelect set it when
				// this target was selected.
				_tree.RemoveNode(_currentTargetNode);

				UpdateToolbarState();
			}
		}

		// fill page realtedly to tree state
		private void LoadTargetData(TargetPropertiesBase page)
		{
			D2HTarget target = _currentTargetNode.Tag as D2HTarget;

			// check the item is now from another author
			bool myItem = target == null || target.IsAuthorItem;
			// The warning is hidden before the page is filled and shown only afterwards, so it
			// reflects the newly loaded target.
			if (myItem)
				ShowTeamExclamation(false);

			page.SelectedNode = _currentTargetNode;

			// show message about team activity
			if (!myItem)
				ShowTeamExclamation(true);
		}

		// set names platforms
		private void GetPlatformNamesFromConsts()
		{
			// These constants replace the menu texts set in InitializeComponent.
			htmlHelpToolStripMenuItem.Text = Const.PlatformNames.HTMLHelp;
			javaHelpToolStripMenuItem.Text = Const.PlatformNames.JavaHelp;
			help20ToolStripMenuItem.Text = Const.PlatformNames.MSHelp;
			help3ToolStripMenuItem.Text = Const.PlatformNames.Help3;
			netHelpToolStripMenuItem.Text = Const.PlatformNames.HTML;
			manualToolStripMenuItem.Text = Const.PlatformNames.Manual;
			winHelpToolStripMenuItem.Text = Const.PlatformNames.WinHelp;
		}

		// remove content and trash folders that were not converted in conversion
		private void RemoveTrashFoldersContent()
		{
			TargetPropertiesBasic basic;
			// Pages never created are still null in _pages; GetBasicGroup returns null for them,
			// so they are skipped.
			foreach (TargetPropertiesBase page in _pages.Values)
			{
				basic = GetBasicGroup(page);
				if (basic != null)
					basic.RemoveTrashFoldersContent();
			}
		}

		// find basic property group on the page (null none)
		private TargetPropertiesBasic GetBasicGroup(TargetPropertiesBase parent)
		{
			if (parent != null)
			{
				// Returns the first basic group found among the page's property groups.
				foreach (TargetPropertiesBase page in parent.GetPropertiesGroups())
				{
					if (page is TargetPropertiesBasic)
						return (TargetPropertiesBasic)page;
				}
			}

			return null;
		}

		#endregion
	}
}
