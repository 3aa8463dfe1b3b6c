/*
 * A user control that shows two editable lists taken from the active project of a COM application
 * object: rich content variable documents at the top and text variables below. Toolbar buttons,
 * context menu items, double-clicks and the Insert, Delete and Enter keys all turn into a string
 * tag and go to DoAction. DoAction gets the active project, asks for a version-control check-out
 * before any editing action, runs one helper, then releases the project. Each helper fetches its
 * own Variables or RichTextVariables collection from the project and releases it through
 * C1.Util.Com before it returns. UpdateToolbarState and CorrectTextWidth keep the enabled commands
 * and the column widths in step with the two lists. Init must set _d2h before any action runs,
 * because DoAction reads it with no null check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DocToHelp;
using C1.Util.Localization;
using C1.D2H.Multiuser.VersionControl;

namespace C1.D2H.Gui.MainGUI
{
	using DocToHelp = global::DocToHelp; // the engine interop, not the namespace C1.DocToHelp
	public class VariablesTab : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView lwItems;
        private System.Windows.Forms.ColumnHeader clName;
        private System.Windows.Forms.ColumnHeader clText;
        private System.Windows.Forms.ToolBar toolBar;
        private System.Windows.Forms.ImageList imageListToolbar;
        private System.Windows.Forms.ToolBarButton tbAdd;
        private System.Windows.Forms.ToolBarButton tbModify;
        private System.Windows.Forms.ToolBarButton tbRemove;
        private System.Windows.Forms.ColumnHeader clCondition;
        private System.Windows.Forms.ListView lvRichVars;
        private System.Windows.Forms.ColumnHeader clRichFileName;
        private System.Windows.Forms.ColumnHeader clRichDocType;
        private System.Windows.Forms.Label lblRichVars;
        private System.Windows.Forms.Label lblTextVars;
        private System.Windows.Forms.ToolBar toolBarRich;
        private System.Windows.Forms.ToolBarButton tbAddRichWord;
        private System.Windows.Forms.ToolBarButton tbOpenRich;
        private System.Windows.Forms.ToolBarButton tbRemoveRich;
        private System.Windows.Forms.ContextMenuStrip contextMenuRich;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem addVariableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modifyVariableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeVariableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openVariableDefinitionDocumentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeVariableDefinitionDocumentToolStripMenuItem;
        private System.Windows.Forms.ToolBarButton tbAddSecondary;
        private System.Windows.Forms.ToolStripMenuItem addTextWithConditionToolStripMenuItem;

        /// <summary>
        /// The engine application object. It stays null until Init gets an object of the right
        /// type.
        /// </summary>
        private DocToHelp.Application _d2h;
        /// <summary>
        /// The optional version-control project. When it is null, MultiuserActionRequiersCheckOut
        /// never blocks an action and OpenRich skips its CanOpen check.
        /// </summary>
        private IVersionControlProject _multiAuthor;
        /// <summary>
        /// Guards CorrectTextWidth against re-entry. Setting a column width raises
        /// ColumnWidthChanged, which calls CorrectTextWidth again; while the flag is false, that
        /// nested call does nothing.
        /// </summary>
        private bool _allowEditWidth;

        /// <summary>
        /// Disposing the components container also disposes the image list and both context menus,
        /// because they were created with it as their container.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if ( components != null ) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Lays out the rich section at the top (label at y=0, toolbar at 27, list at 54) and the
		/// text section below it (label at 137, toolbar at 162, list at 189). Both toolbars share
		/// one image list. Each button's Tag must match a ToolbarButtonTags constant.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VariablesTab));
            this.lwItems = new System.Windows.Forms.ListView();
            this.clName = new System.Windows.Forms.ColumnHeader();
            this.clText = new System.Windows.Forms.ColumnHeader();
            this.clCondition = new System.Windows.Forms.ColumnHeader();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addVariableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addTextWithConditionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyVariableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeVariableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBar = new System.Windows.Forms.ToolBar();
            this.tbAdd = new System.Windows.Forms.ToolBarButton();
            this.tbAddSecondary = new System.Windows.Forms.ToolBarButton();
            this.tbModify = new System.Windows.Forms.ToolBarButton();
            this.tbRemove = new System.Windows.Forms.ToolBarButton();
            this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
            this.lvRichVars = new System.Windows.Forms.ListView();
            this.clRichFileName = new System.Windows.Forms.ColumnHeader();
            this.clRichDocType = new System.Windows.Forms.ColumnHeader();
            this.contextMenuRich = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openVariableDefinitionDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeVariableDefinitionDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblRichVars = new System.Windows.Forms.Label();
            this.lblTextVars = new System.Windows.Forms.Label();
            this.toolBarRich = new System.Windows.Forms.ToolBar();
            this.tbAddRichWord = new System.Windows.Forms.ToolBarButton();
            this.tbOpenRich = new System.Windows.Forms.ToolBarButton();
            this.tbRemoveRich = new System.Windows.Forms.ToolBarButton();
            this.contextMenu.SuspendLayout();
            this.contextMenuRich.SuspendLayout();
            this.SuspendLayout();
            // 
            // lwItems
            // 
            this.lwItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.lwItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                       this.clName,
                                                                                       this.clText,
                                                                                       this.clCondition});
            this.lwItems.ContextMenuStrip = this.contextMenu;
            this.lwItems.FullRowSelect = true;
            this.lwItems.GridLines = true;
            this.lwItems.Location = new System.Drawing.Point(0, 189);
            this.lwItems.MultiSelect = false;
            this.lwItems.Name = "lwItems";
            this.lwItems.ShowGroups = false;
            this.lwItems.ShowItemToolTips = true;
            this.lwItems.Size = new System.Drawing.Size(781, 381);
            this.lwItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lwItems.TabIndex = 15;
            this.lwItems.UseCompatibleStateImageBehavior = false;
            this.lwItems.View = System.Windows.Forms.View.Details;
            this.lwItems.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this._lwItems_ColumnWidthChanged);
            this.lwItems.DoubleClick += new System.EventHandler(this._lwItems_DoubleClick);
            this.lwItems.Resize += new System.EventHandler(this._lwItems_Resize);
            this.lwItems.Enter += new System.EventHandler(this.lwItems_Enter);
            this.lwItems.SelectedIndexChanged += new System.EventHandler(this.lwItems_SelectedIndexChanged);
            this.lwItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lwItems_KeyDown);
            this.lwItems.Leave += new System.EventHandler(this.lwItems_Leave);
            // 
            // clName
            // 
            this.clName.Text = "Variable name";
            this.clName.Width = 219;
            // 
            // clText
            // 
            this.clText.Text = "Text";
            this.clText.Width = 238;
            // 
            // clCondition
            // 
            this.clCondition.Text = "Condition";
            this.clCondition.Width = 106;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                         this.addVariableToolStripMenuItem,
                                                                                         this.addTextWithConditionToolStripMenuItem,
                                                                                         this.modifyVariableToolStripMenuItem,
                                                                                         this.removeVariableToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(201, 92);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // addVariableToolStripMenuItem
            // 
            this.addVariableToolStripMenuItem.Name = "addVariableToolStripMenuItem";
            this.addVariableToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.addVariableToolStripMenuItem.Text = "&Add Variable";
            this.addVariableToolStripMenuItem.Click += new System.EventHandler(this.addVariableToolStripMenuItem_Click);
            // 
            // addTextWithConditionToolStripMenuItem
            // 
            this.addTextWithConditionToolStripMenuItem.Name = "addTextWithConditionToolStripMenuItem";
            this.addTextWithConditionToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.addTextWithConditionToolStripMenuItem.Text = "Add Text with &Condition";
            this.addTextWithConditionToolStripMenuItem.Click += new System.EventHandler(this.addTextWithConditionToolStripMenuItem_Click);
            // 
            // modifyVariableToolStripMenuItem
            // 
            this.modifyVariableToolStripMenuItem.Name = "modifyVariableToolStripMenuItem";
            this.modifyVariableToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.modifyVariableToolStripMenuItem.Text = "&ModifyVariable";
            this.modifyVariableToolStripMenuItem.Click += new System.EventHandler(this.modifyVariableToolStripMenuItem_Click);
            // 
            // removeVariableToolStripMenuItem
            // 
            this.removeVariableToolStripMenuItem.Name = "removeVariableToolStripMenuItem";
            this.removeVariableToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.removeVariableToolStripMenuItem.Text = "&Remove Variable";
            this.removeVariableToolStripMenuItem.Click += new System.EventHandler(this.removeVariableToolStripMenuItem_Click);
            // 
            // toolBar
            // 
            this.toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar.AutoSize = false;
            this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                       this.tbAdd,
                                                                                       this.tbAddSecondary,
                                                                                       this.tbModify,
                                                                                       this.tbRemove});
            this.toolBar.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBar.DropDownArrows = true;
            this.toolBar.ImageList = this.imageListToolbar;
            this.toolBar.Location = new System.Drawing.Point(0, 162);
            this.toolBar.Name = "toolBar";
            this.toolBar.ShowToolTips = true;
            this.toolBar.Size = new System.Drawing.Size(781, 24);
            this.toolBar.TabIndex = 14;
            this.toolBar.Click += new System.EventHandler(this.lblTextVars_Click);
            this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolbar_Click);
            // 
            // tbAdd
            // 
            this.tbAdd.ImageIndex = 0;
            this.tbAdd.Name = "tbAdd";
            this.tbAdd.Tag = "Add";
            this.tbAdd.ToolTipText = "Add Variable";
            // 
            // tbAddSecondary
            // 
            this.tbAddSecondary.ImageIndex = 3;
            this.tbAddSecondary.Name = "tbAddSecondary";
            this.tbAddSecondary.Tag = "AddSecondary";
            this.tbAddSecondary.ToolTipText = "Add Text with Condition";
            // 
            // tbModify
            // 
            this.tbModify.ImageIndex = 1;
            this.tbModify.Name = "tbModify";
            this.tbModify.Tag = "Modify";
            this.tbModify.ToolTipText = "Modify Variable";
            // 
            // tbRemove
            // 
            this.tbRemove.ImageIndex = 2;
            this.tbRemove.Name = "tbRemove";
            this.tbRemove.Tag = "Remove";
            this.tbRemove.ToolTipText = "Remove Variable";
            // 
            // imageListToolbar
            // 
            this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
            this.imageListToolbar.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListToolbar.Images.SetKeyName(0, "");
            this.imageListToolbar.Images.SetKeyName(1, "");
            this.imageListToolbar.Images.SetKeyName(2, "");
            this.imageListToolbar.Images.SetKeyName(3, "add_secondary.gif");
            // 
            // lvRichVars
            // 
            this.lvRichVars.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.lvRichVars.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                         this.clRichFileName,
                                                                                         this.clRichDocType});
            this.lvRichVars.ContextMenuStrip = this.contextMenuRich;
            this.lvRichVars.FullRowSelect = true;
            this.lvRichVars.GridLines = true;
            this.lvRichVars.Location = new System.Drawing.Point(0, 54);
            this.lvRichVars.MultiSelect = false;
            this.lvRichVars.Name = "lvRichVars";
            this.lvRichVars.ShowGroups = false;
            this.lvRichVars.ShowItemToolTips = true;
            this.lvRichVars.Size = new System.Drawing.Size(781, 82);
            this.lvRichVars.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvRichVars.TabIndex = 1;
            this.lvRichVars.UseCompatibleStateImageBehavior = false;
            this.lvRichVars.View = System.Windows.Forms.View.Details;
            this.lvRichVars.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvRichVars_ColumnWidthChanged);
            this.lvRichVars.DoubleClick += new System.EventHandler(this.lvRichVars_DoubleClick);
            this.lvRichVars.Resize += new System.EventHandler(this.lvRichVars_Resize);
            this.lvRichVars.Enter += new System.EventHandler(this.lvRichVars_Enter);
            this.lvRichVars.SelectedIndexChanged += new System.EventHandler(this.lvRichVars_SelectedIndexChanged);
            this.lvRichVars.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvRichVars_KeyDown);
            this.lvRichVars.Leave += new System.EventHandler(this.lvRichVars_Leave);
            // 
            // clRichFileName
            // 
            this.clRichFileName.Text = "Variable definition document";
            this.clRichFileName.Width = 395;
            // 
            // clRichDocType
            // 
            this.clRichDocType.Text = "Document Type";
            this.clRichDocType.Width = 113;
            // 
            // contextMenuRich
            // 
            this.contextMenuRich.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                                                                                              this.openVariableDefinitionDocumentToolStripMenuItem,
                                                                                              this.addToolStripMenuItem,
                                                                                              this.removeVariableDefinitionDocumentToolStripMenuItem});
            this.contextMenuRich.Name = "contextMenuRich";
            this.contextMenuRich.Size = new System.Drawing.Size(297, 70);
            this.contextMenuRich.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuRich_Opening);
            // 
            // openVariableDefinitionDocumentToolStripMenuItem
            // 
            this.openVariableDefinitionDocumentToolStripMenuItem.Name = "openVariableDefinitionDocumentToolStripMenuItem";
            this.openVariableDefinitionDocumentToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.openVariableDefinitionDocumentToolStripMenuItem.Text = "&Open variable definition document";
            this.openVariableDefinitionDocumentToolStripMenuItem.Click += new System.EventHandler(this.openVariableDefinitionDocumentToolStripMenuItem_Click);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.addToolStripMenuItem.Text = "&Add a new document for variable definitions";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // removeVariableDefinitionDocumentToolStripMenuItem
            // 
            this.removeVariableDefinitionDocumentToolStripMenuItem.Name = "removeVariableDefinitionDocumentToolStripMenuItem";
            this.removeVariableDefinitionDocumentToolStripMenuItem.Size = new System.Drawing.Size(296, 22);
            this.removeVariableDefinitionDocumentToolStripMenuItem.Text = "&Remove variable definition document";
            this.removeVariableDefinitionDocumentToolStripMenuItem.Click += new System.EventHandler(this.removeVariableDefinitionDocumentToolStripMenuItem_Click);
            // 
            // lblRichVars
            // 
            this.lblRichVars.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.lblRichVars.BackColor = System.Drawing.Color.Gray;
            this.lblRichVars.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblRichVars.ForeColor = System.Drawing.Color.White;
            this.lblRichVars.Location = new System.Drawing.Point(0, 0);
            this.lblRichVars.Name = "lblRichVars";
            this.lblRichVars.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblRichVars.Size = new System.Drawing.Size(778, 26);
            this.lblRichVars.TabIndex = 16;
            this.lblRichVars.Text = "Rich Content Variables";
            this.lblRichVars.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRichVars.Click += new System.EventHandler(this.lblRichVars_Click);
            // 
            // lblTextVars
            // 
            this.lblTextVars.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.lblTextVars.BackColor = System.Drawing.Color.Gray;
            this.lblTextVars.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTextVars.ForeColor = System.Drawing.Color.White;
            this.lblTextVars.Location = new System.Drawing.Point(0, 137);
            this.lblTextVars.Name = "lblTextVars";
            this.lblTextVars.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblTextVars.Size = new System.Drawing.Size(778, 24);
            this.lblTextVars.TabIndex = 17;
            this.lblTextVars.Text = "Text Variables";
            this.lblTextVars.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTextVars.Click += new System.EventHandler(this.lblTextVars_Click);
            // 
            // toolBarRich
            // 
            this.toolBarRich.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.toolBarRich.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarRich.AutoSize = false;
            this.toolBarRich.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                           this.tbAddRichWord,
                                                                                           this.tbOpenRich,
                                                                                           this.tbRemoveRich});
            this.toolBarRich.Dock = System.Windows.Forms.DockStyle.None;
            this.toolBarRich.DropDownArrows = true;
            this.toolBarRich.ImageList = this.imageListToolbar;
            this.toolBarRich.Location = new System.Drawing.Point(0, 27);
            this.toolBarRich.Name = "toolBarRich";
            this.toolBarRich.ShowToolTips = true;
            this.toolBarRich.Size = new System.Drawing.Size(781, 24);
            this.toolBarRich.TabIndex = 18;
            this.toolBarRich.Click += new System.EventHandler(this.lblRichVars_Click);
            this.toolBarRich.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarRich_ButtonClick);
            // 
            // tbAddRichWord
            // 
            this.tbAddRichWord.ImageIndex = 0;
            this.tbAddRichWord.Name = "tbAddRichWord";
            this.tbAddRichWord.Tag = "AddRich";
            this.tbAddRichWord.ToolTipText = "Add a new document for variable definitions";
            // 
            // tbOpenRich
            // 
            this.tbOpenRich.ImageIndex = 1;
            this.tbOpenRich.Name = "tbOpenRich";
            this.tbOpenRich.Tag = "OpenRich";
            this.tbOpenRich.ToolTipText = "Open variable definition document";
            // 
            // tbRemoveRich
            // 
            this.tbRemoveRich.ImageIndex = 2;
            this.tbRemoveRich.Name = "tbRemoveRich";
            this.tbRemoveRich.Tag = "RemoveRich";
            this.tbRemoveRich.ToolTipText = "Remove variable definition document";
            // 
            // VariablesTab
            // 
            this.Controls.Add(this.toolBarRich);
            this.Controls.Add(this.lblRichVars);
            this.Controls.Add(this.lvRichVars);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.lwItems);
            this.Controls.Add(this.lblTextVars);
            this.Name = "VariablesTab";
            this.Size = new System.Drawing.Size(781, 570);
            this.contextMenu.ResumeLayout(false);
            this.contextMenuRich.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public VariablesTab()
		{
			InitializeComponent();
            // Width correction is allowed from the start, so the first resize already stretches
            // the last columns.
            _allowEditWidth = true;
		}

		/// <summary>
		/// If d2h is not a DocToHelp.Application, this returns before _multiAuthor is set and
		/// before the lists are loaded. A multiAuthor of any other type becomes null, which turns
		/// off the check-out checks.
		/// </summary>
		public void Init(object d2h, object multiAuthor)
		{
			_d2h = d2h as DocToHelp.Application;
			if (_d2h == null)
				return;

            _multiAuthor = multiAuthor as IVersionControlProject;

			LoadList();
		}

		/// <summary>
		/// Clears both lists and refills them from the active project. With no active project, both
		/// lists stay empty and every selection-dependent command is disabled.
		/// </summary>
		private void LoadList()
		{
			lwItems.Items.Clear();
            lvRichVars.Items.Clear();
			
			DocToHelp.Project prj = _d2h.ActiveProject;
			if (prj != null)
            {
                DocToHelp.Variables variables = prj.Variables;				
				
				foreach(DocToHelp.Variable var in variables)
				{
                    ListViewItem li = new ListViewItem(new string[] { var.Name, var.Text, var.Condition });
                    li.ToolTipText = var.Text;
					lwItems.Items.Add(li);
				}
				// Selecting the first visible row gives the user an immediate target for Modify
				// and Remove.
				if (lwItems.Items.Count > 0)
					lwItems.TopItem.Selected = true;
                
                // The text-variable collection is released before the rich collection is fetched,
                // so only one COM collection is held at a time.
                C1.Util.Com.ReleaseVariables(ref variables);

                DocToHelp.RichTextVariables richVariables = prj.RichTextVariables;
                foreach (DocToHelp.Document doc in richVariables.Documents)
                {
                    // Only documents flagged as variable documents are listed; other documents in
                    // the collection are skipped.
                    if (doc.Variable)
                    {
                        ListViewItem li = new ListViewItem(new string[] {doc.Name, 
                            (int)doc.Type == (int)SourceTypes.sourceHTML ? Const.HTML : Const.Word});
                        lvRichVars.Items.Add(li);
                    }
                }
                if (lvRichVars.Items.Count > 0)
                    lvRichVars.TopItem.Selected = true;

                C1.Util.Com.ReleaseRichTextVariables(ref richVariables);
				C1.Util.Com.ReleaseProject(ref prj);
			}

            UpdateToolbarState();
		}

        /// <summary>
        /// Modify, Remove and Add Text with Condition, on both the toolbar and the menu, are
        /// enabled only when exactly one text variable row is selected. Because MultiSelect is
        /// false, this means "any row selected". The rich Remove button and the rich Open and
        /// Remove menu items follow the rich list in the same way.
        /// </summary>
        private void UpdateToolbarState()
        {
            tbRemove.Enabled = modifyVariableToolStripMenuItem.Enabled = 
                (lwItems.SelectedItems.Count == 1);
            tbModify.Enabled = removeVariableToolStripMenuItem.Enabled = tbRemove.Enabled;
            tbAddSecondary.Enabled = addTextWithConditionToolStripMenuItem.Enabled = tbRemove.Enabled;

            tbRemoveRich.Enabled = 
                (lvRichVars.SelectedItems.Count == 1);
            tbRemoveRich.Enabled = removeVariableDefinitionDocumentToolStripMenuItem.Enabled =
                (lvRichVars.SelectedItems.Count == 1);
            openVariableDefinitionDocumentToolStripMenuItem.Enabled = tbRemoveRich.Enabled;
        }

		/// <summary>
		/// Gives the last column of each list whatever width is left, minus 5 pixels. Example: a
		/// list width of 781 with Name at 219 and Text at 238 gives Condition 781 - 219 - 238 - 5 =
		/// 319; the rich list gives its file name column 781 - 113 - 5 = 663. Both lists are
		/// recalculated whenever either one changes.
		/// </summary>
		private void CorrectTextWidth()
		{
			if (_allowEditWidth)
			{
				_allowEditWidth = false;
                clCondition.Width = lwItems.Width - clName.Width - clText.Width - 5;
                clRichFileName.Width = lvRichVars.Width - clRichDocType.Width - 5;
				_allowEditWidth = true;
			}
		}

        /// <summary>
        /// Modify mode edits the selected row in place. Secondary mode adds a new row, opening the
        /// dialog prefilled from the selected row. Both modes return early when nothing is
        /// selected. The dialog receives the project's Variables collection. The list changes only
        /// when the dialog returns OK.
        /// </summary>
        private void AddOrModifyItem(DocToHelp.Project prj, bool modify, bool secondary)
        {
			D2HAddOrModifyVariable dlg = new D2HAddOrModifyVariable(modify, secondary);
            ListViewItem li = null;
	        if (modify || secondary)
	        {
				if (lwItems.SelectedItems.Count == 0) return;
				li = lwItems.SelectedItems[0];
				// The ListColumns indexes follow the order the columns were added: name, text,
				// condition.
				dlg.VarName = li.SubItems[ListColumns.Name].Text;
				dlg.VarText = li.SubItems[ListColumns.Text].Text;
				dlg.VarCondition = li.SubItems[ListColumns.Condition].Text;
	        }
            DocToHelp.Variables variables = prj.Variables;			
			dlg.Application = _d2h;
			dlg.Variables = variables;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
				// A secondary add takes the else branch, so it appends a new row instead of
				// overwriting the row it was copied from.
				if (modify) 
				{
					li.SubItems[ListColumns.Name].Text = dlg.VarName;
					li.SubItems[ListColumns.Text].Text = dlg.VarText;
					li.SubItems[ListColumns.Condition].Text = dlg.VarCondition;
                    li.ToolTipText = dlg.VarText;
				}
				else 
				{
					ListViewItem li1 = new ListViewItem(new string[] { dlg.VarName, dlg.VarText, dlg.VarCondition });
					li1.ToolTipText = dlg.VarText;
					lwItems.Items.Add(li1);
					li1.Selected = true;
                    UpdateToolbarState();
				}
			}
			dlg.Dispose();
            C1.Util.Com.ReleaseVariables(ref variables);
        }

        /// <summary>
        /// Asks for confirmation. On Yes, it removes the variable from the project using both the
        /// name and the condition from the selected row, then removes that row and reselects the
        /// top one.
        /// </summary>
        private void DeleteItem(DocToHelp.Project prj)
        {
			if (lwItems.SelectedItems.Count == 0) 
				return;

            if (MessageBox.Show(Const.RemoveVariableRequest, D2HConst.D2HProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            
			ListViewItem li = lwItems.SelectedItems[0];
			DocToHelp.Variables variables = prj.Variables;			
			variables.Remove(li.SubItems[ListColumns.Name].Text, li.SubItems[ListColumns.Condition].Text);	 
			li.Remove();
            UpdateToolbarState();
			if (lwItems.Items.Count > 0)
				lwItems.TopItem.Selected = true;
            C1.Util.Com.ReleaseVariables(ref variables);
        }

        /// <summary>
        /// Asks the engine to create a new document, passing 0. Both lists are reloaded only when
        /// creation reports success, so cancelling leaves the list unchanged.
        /// </summary>
        private void AddRich(DocToHelp.Project prj)
        {
            DocToHelp.RichTextVariables variables = prj.RichTextVariables;
            if (variables.Documents.CreateNew((short)0))
                LoadList();
            C1.Util.Com.ReleaseRichTextVariables(ref variables);
        }

        /// <summary>
        /// Finds the document by the name in the first column and opens it. When version control
        /// exists and refuses the file, this returns without a message. No check-out is required to
        /// open.
        /// </summary>
        private void OpenRich(DocToHelp.Project prj)
        {
			if (lvRichVars.SelectedItems.Count == 0)
				return;

            DocToHelp.RichTextVariables variables = prj.RichTextVariables;			
			ListViewItem li = lvRichVars.SelectedItems[0];
            string fileName = li.SubItems[ListColumns.Name].Text;
            if (_multiAuthor != null && !_multiAuthor.CanOpen(fileName))
                return;
            DocToHelp.Document doc = variables.Documents.Item(fileName);
			doc.Open();
            C1.Util.Com.ReleaseRichTextVariables(ref variables);
        }

        /// <summary>
        /// The document is removed from the project and the collection released before the row is
        /// dropped. The top remaining row is then selected.
        /// </summary>
        private void DeleteItemRich(DocToHelp.Project prj)
        {
			if (lvRichVars.SelectedItems.Count == 0) 
				return;

            if (MessageBox.Show(Const.RemoveRichVariableRequest, D2HConst.D2HProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            
			ListViewItem li = lvRichVars.SelectedItems[0];
            DocToHelp.RichTextVariables richVariables = prj.RichTextVariables;			
            richVariables.Documents.Remove(li.SubItems[ListColumns.Name].Text);	 
            C1.Util.Com.ReleaseRichTextVariables(ref richVariables);
			li.Remove();
            UpdateToolbarState();
			if (lvRichVars.Items.Count > 0)
				lvRichVars.TopItem.Selected = true;
        }

        /// <summary>
        /// Returns true, after showing an error, only when version control is present, enabled, and
        /// the project file is not checked out by the current user. Any exception during these
        /// checks counts as "no check-out needed". For example, with _multiAuthor null the method
        /// returns false and the action goes ahead.
        /// </summary>
        private bool MultiuserActionRequiersCheckOut()
        {
            try
            {
                if (_multiAuthor == null)
                    return false;
                if (!_multiAuthor.Enabled)
                    return false;
                if (_multiAuthor.IsCheckedOutByCurrentUser(_multiAuthor.ProjectFullPath))
                    return false;
            }
            catch { return false; }
            
            MessageBox.Show(Const.MultiuserActionRequiersCheckOut, D2HConst.D2HProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return true;
        }

        /// <summary>
        /// Every tag except OpenRich must pass the check-out test first. A blocked action falls
        /// through to the release, so the project is released on every path. Unknown tags do
        /// nothing.
        /// </summary>
        private void DoAction(string tag)
        {
			DocToHelp.Project prj = _d2h.ActiveProject;
			switch(tag)
			{
				case ToolbarButtonTags.Add:
                    if (MultiuserActionRequiersCheckOut())
                        break;
                    AddOrModifyItem(prj, false, false);
					break;
                case ToolbarButtonTags.AddSecondary:
                    if (MultiuserActionRequiersCheckOut())
                        break;
                    AddOrModifyItem(prj, false, true);
                    break;
				case ToolbarButtonTags.Modify:
                    if (MultiuserActionRequiersCheckOut())
                        break;
                    AddOrModifyItem(prj, true, false);
					break;
				case ToolbarButtonTags.Remove:
                    if (MultiuserActionRequiersCheckOut())
                        break;
                    DeleteItem(prj);
					break;
                case ToolbarButtonTags.AddRich:
                    if (MultiuserActionRequiersCheckOut())
                        break;
                    AddRich(prj);
                    break;
                case ToolbarButtonTags.OpenRich:
                    OpenRich(prj);
                    break;
                case ToolbarButtonTags.RemoveRich:
                    if (MultiuserActionRequiersCheckOut())
                        break;
                    DeleteItemRich(prj);
                    break;
			}
			C1.Util.Com.ReleaseProject(ref prj);
		}

		/// <summary>
		/// The button's Tag string picks the action, so a button with a non-string Tag would fail
		/// this cast.
		/// </summary>
		private void toolbar_Click(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			DoAction((string)e.Button.Tag);
		}

        private void toolBarRich_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            DoAction((string)e.Button.Tag);
        }

		#region List View Events
		private void _lwItems_Resize(object sender, System.EventArgs e)
		{
			CorrectTextWidth();
		}

		private void lvRichVars_Resize(object sender, System.EventArgs e)
		{
			CorrectTextWidth();
		}

		private void _lwItems_ColumnWidthChanged(object sender, System.Windows.Forms.ColumnWidthChangedEventArgs e)
		{
			CorrectTextWidth();
		}

		private void lvRichVars_ColumnWidthChanged(object sender, System.Windows.Forms.ColumnWidthChangedEventArgs e)
		{
			CorrectTextWidth();
		}

		private void _lwItems_DoubleClick(object sender, System.EventArgs e)
		{
			DoAction(ToolbarButtonTags.Modify);
		}

		/// <summary>
		/// Insert adds, Delete removes (after confirmation) and Enter modifies, all through
		/// DoAction, so the check-out rules apply to keys too.
		/// </summary>
		private void lwItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyValue)
			{
				case (int)Keys.Insert :
					DoAction(ToolbarButtonTags.Add);
					break;
				case (int)Keys.Delete :
					DoAction(ToolbarButtonTags.Remove);
					break;
					case (int)Keys.Enter :
					DoAction(ToolbarButtonTags.Modify);
					break;
			}
		}

        /// <summary>
        /// The rich list maps the same keys to add a document, remove a document, and open the
        /// selected document.
        /// </summary>
        private void lvRichVars_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case (int)Keys.Insert:
                    DoAction(ToolbarButtonTags.AddRich);
                    break;
                case (int)Keys.Delete:
                    DoAction(ToolbarButtonTags.RemoveRich);
                    break;
                case (int)Keys.Enter:
                    DoAction(ToolbarButtonTags.OpenRich);
                    break;
            }
        }
		#endregion

		#region ContextMenu Events
		/// <summary>
		/// The values equal the Tag strings set on the toolbar buttons. That equality is how a
		/// button click is mapped to a case in DoAction.
		/// </summary>
		private class ToolbarButtonTags
		{
			public const string Add = "Add";
            public const string AddSecondary = "AddSecondary";
            public const string Modify = "Modify";
			public const string Remove = "Remove";
            public const string AddRich = "AddRich";
            public const string OpenRich = "OpenRich";
            public const string RemoveRich = "RemoveRich";
		}

		/// <summary>
		/// Sub-item indexes for text variable rows. Index 0 is also used to read the file name from
		/// rich rows.
		/// </summary>
		private class ListColumns
		{
			public const int Name = 0;
			public const int Text = 1;
            public const int Condition = 2;
		}
		
		private void addVariableToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DoAction(ToolbarButtonTags.Add);
		}

        private void modifyVariableToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DoAction(ToolbarButtonTags.Modify);
		}

		private void removeVariableToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DoAction(ToolbarButtonTags.Remove);
		}
        
        /// <summary>
        /// Refreshes the enabled states just before the menu appears, so its items reflect the
        /// current selection.
        /// </summary>
        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
            UpdateToolbarState();
		}

        private void contextMenuRich_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UpdateToolbarState();
        }

        private void lwItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateToolbarState();
        }

        private void lvRichVars_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateToolbarState();
        }

        private void openVariableDefinitionDocumentToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DoAction(ToolbarButtonTags.OpenRich);
        }

        private void addToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DoAction(ToolbarButtonTags.AddRich);
        }

        private void removeVariableDefinitionDocumentToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DoAction(ToolbarButtonTags.RemoveRich);
        }

        private void lvRichVars_DoubleClick(object sender, System.EventArgs e)
        {
            DoAction(ToolbarButtonTags.OpenRich);
        }

        private void addTextWithConditionToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DoAction(ToolbarButtonTags.AddSecondary);
        }

        /// <summary>
        /// Clicking a section's label or its toolbar moves focus to that section's list, which in
        /// turn highlights the label through the Enter handlers.
        /// </summary>
        private void lblRichVars_Click(object sender, System.EventArgs e)
        {
            lvRichVars.Focus();
        }

        private void lblTextVars_Click(object sender, System.EventArgs e)
        {
            lwItems.Focus();
        }

        /// <summary>
        /// While its list has focus, the section label takes the system highlight colours. The
        /// Leave handlers restore the gray and white set in InitializeComponent.
        /// </summary>
        private void lwItems_Enter(object sender, System.EventArgs e)
        {
            lblTextVars.BackColor = Color.FromKnownColor(KnownColor.Highlight);
            lblTextVars.ForeColor = Color.FromKnownColor(KnownColor.HighlightText);
        }

        private void lvRichVars_Enter(object sender, System.EventArgs e)
        {
            lblRichVars.BackColor = Color.FromKnownColor(KnownColor.Highlight);
            lblRichVars.ForeColor = Color.FromKnownColor(KnownColor.HighlightText);
        }

        private void lvRichVars_Leave(object sender, System.EventArgs e)
        {
            lblRichVars.BackColor = Color.Gray;
            lblRichVars.ForeColor = Color.White;
        }

        private void lwItems_Leave(object sender, System.EventArgs e)
        {
            lblTextVars.BackColor = Color.Gray;
            lblTextVars.ForeColor = Color.White;
        }

        #endregion
    }
}
