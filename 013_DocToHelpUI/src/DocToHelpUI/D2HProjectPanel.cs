/*
 * Shows a project's documents, or its variable documents, as a tree and lets the user add, import,
 * remove, rename, reorder and batch-convert them from a toolbar, keyboard shortcuts and a nested
 * context menu. Assigning Project subscribes the panel to project and version-control events;
 * their handlers rebuild the tree or refresh node info and then recompute toolbar state,
 * marshalling onto the UI thread first where needed. New documents go through
 * D2HCreateDocumentForm, are inserted at a DocInsertPosition taken from the current selection, and
 * the new order is then saved. The panel's own structural edits raise DocumentsChanged with its
 * rebuild handler detached, so its tree is not repopulated by its own change. Most buttons and
 * menu items are disabled while MainForm reports a build in progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Resources;
using System.IO;
using C1.Util;
using C1.D2H.Gui.Dialogs;
using C1.D2H.Multiuser.VersionControl;
using DocToHelp;
using HtmlEditor = C1.D2H.Gui.Dialogs.HtmlEditor;
using HtmlEditorsManager = C1.D2H.Gui.Dialogs.HtmlEditorsManager;

namespace DocToHelpUI
{
    /// <summary>
    /// Tree panel specialised for project documents; the attribute keeps it out of the designer
    /// toolbox.
    /// </summary>
    [ToolboxItem(false)]
	public class D2HProjectPanel : TreePanel
	{
		/// <summary>
		/// Configures the document tree, builds the document buttons and places them ahead of the
		/// inherited move buttons. The toolbar click handler is attached only after the first state
		/// update.
		/// </summary>
		public D2HProjectPanel()
		{
            // The context menu keeps this panel as its owner and calls back into it for every
            // action.
            TreeView.ContextMenuStrip = new D2HContextMenuStrip(this);
            TreeView.ShowNodeToolTips = true;
            // Only Move drags are offered, so dragging reorders documents; TreeView_DragOver
            // refuses drops during a build.
            TreeView.AllowedEffect = DragDropEffects.Move;
            TreeView.AllowDrop = true;
            // Double-click is reserved for opening the document (TreeView_DoubleClick), so it must
            // not also expand the node.
            TreeView.ExpandOnDoubleClicks = false;
            TreeView.AllowTeamImages = true;
            TreeView.DoubleClick += new EventHandler(TreeView_DoubleClick);
            TreeView.KeyDown += new KeyEventHandler(TreeView_KeyDown);
            TreeView.AfterLabelEdit += new NodeLabelEditEventHandler(TreeView_AfterLabelEdit);
            TreeView.AfterSelect += new TreeViewEventHandler(TreeView_AfterSelect);
            TreeView.OrderUpdated += new EventHandler(TreeView_OrderUpdated);
            TreeView.DragOver += new DragEventHandler(TreeView_DragOver);

            // Separates the document buttons from the inherited ones; it is hidden in variables
            // mode.
            _separator = new ToolStripSeparator();
            _btnAddNew = CreateDropDownButton(Properties.Resources.sAddNewDocument, Properties.Resources.AddNew);
            _btnAddNew.DropDownOpening += new EventHandler(_btnAddNew_DropDownOpening);

            _btnBatchConvertToXHTML = CreateButton(Properties.Resources.sConvertDocumentToXHTMLBatch, Properties.Resources.convertoxhtmlwithoutglobe_16x16);

            _btnAddExisting = CreateButton(Properties.Resources.sAddExistingDocuments, Properties.Resources.AddExisting);
            // Plain button with the same text as the _btnAddNew dropdown; UpdateToolbarState shows
            // the dropdown in enterprise mode and this button otherwise, so only one appears.
            _btnAddNewOnlyWord = CreateButton(Properties.Resources.sAddNewDocument, Properties.Resources.AddNew);
            string htmlMenuItem = Properties.Resources.sHtmlDocument + "...",
                   xhtmlMenuItem = Properties.Resources.sXHtmlDocument + "...",
                   docMenuItem = Properties.Resources.sWordDocument + "...";

            _btnAddNewXHtml = CreateMenuItem(xhtmlMenuItem, Properties.Resources.FileXHtml);
            _btnAddNewHtml = CreateMenuItem(htmlMenuItem, Properties.Resources.FileHtml);
            _btnAddNewWord = CreateMenuItem(docMenuItem, Properties.Resources.FileDoc);
            _btnRemove = CreateButton(Properties.Resources.sRemoveDocument, Properties.Resources.Remove);
            _btnRename = CreateButton(Properties.Resources.sRenameDocument, Properties.Resources.Modify);

            _btnAddNew.DropDownItems.Add(_btnAddNewXHtml);
            _btnAddNew.DropDownItems.Add(_btnAddNewHtml);
            _btnAddNew.DropDownItems.Add(_btnAddNewWord);
            // Dropdown clicks share the toolbar handler, which ignores clicks on _btnAddNew itself
            // and reacts only to its items.
            _btnAddNew.DropDownItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);

            // Requires _btnUp to be on the strip already. Each Insert advances index, so the new
            // items keep the order listed here and all land in front of _btnUp.
            int index = ToolStrip.Items.IndexOf(_btnUp);
            ToolStrip.Items.Insert(index++, _btnAddNew);
            ToolStrip.Items.Insert(index++, _btnAddNewOnlyWord);
            ToolStrip.Items.Insert(index++, _btnAddExisting);
            ToolStrip.Items.Insert(index++, _btnBatchConvertToXHTML);
            ToolStrip.Items.Insert(index++, _btnRename);
            ToolStrip.Items.Insert(index++, _btnRemove);
            ToolStrip.Items.Insert(index++, _separator);

            // No project is attached yet at this point, so the add and convert buttons come out
            // disabled.
            UpdateToolbarState();
			ToolStrip.ItemClicked += new ToolStripItemClickedEventHandler(ToolStrip_ItemClicked);
		}

        /// <summary>
        /// TreeView casts _treeView with "as", so the view created here must be a D2HDocumentView
        /// or every TreeView access yields null.
        /// </summary>
        protected override void CreateTreeView()
        {
            _treeView = new D2HDocumentView();
        }

        /// <summary>
        /// Raised from TreeView_AfterSelect with the tree's own sender and event arguments.
        /// </summary>
        public event TreeViewEventHandler AfterDocumentSelect;

		public D2HDocumentView TreeView
		{
			get {return _treeView as D2HDocumentView;}
		}

        /// <summary>
        /// The project is stored on the view. The setter moves all subscriptions from the old
        /// project to the new one and repopulates, clearing the tree when the value is null.
        /// </summary>
        public D2HProject Project
        {
            get {return TreeView.Project;}
            set
			{
				// ForVariables picks which events are unsubscribed here and which are subscribed
				// below. Set it before attaching a project and keep it unchanged while a project
				// is attached, or the two sets will not match.
				if (Project != null)
				{
					// A freshly created delegate removes the earlier one because delegate equality
					// compares target and method.
					Project.FileNameChanged -= new EventHandler(_fileNameChanged);
					VersionControlProvider.ServerRefreshed -= new EventHandler(_project_StylesChanged);
					VersionControlProvider.FileStatusChanged -= new C1.D2H.Multiuser.VersionControl.TeamEventHandler(team_FileStatusChanged);

					if (!ForVariables)
					{
						Project.DocumentsChanged -= new EventHandler(_populate);
						Project.StylesChanged -= new EventHandler(_project_StylesChanged);
						Project.OptionsChanged -= new EventHandler(_project_StylesChanged);
						VersionControlProvider.ProjectStatusChanged -= new C1.D2H.Multiuser.VersionControl.TeamEventHandler(_project_StatusChanged);
					}
				}

				TreeView.Project = value;

				if (value != null)
				{
					value.FileNameChanged += new EventHandler(_fileNameChanged);
					VersionControlProvider.ServerRefreshed += new EventHandler(_project_StylesChanged);
					VersionControlProvider.FileStatusChanged += new C1.D2H.Multiuser.VersionControl.TeamEventHandler(team_FileStatusChanged);

					if (!ForVariables)
					{
						value.DocumentsChanged += new EventHandler(_populate);
						value.StylesChanged += new EventHandler(_project_StylesChanged);
						value.OptionsChanged += new EventHandler(_project_StylesChanged);
						VersionControlProvider.ProjectStatusChanged += new C1.D2H.Multiuser.VersionControl.TeamEventHandler(_project_StatusChanged);
					}
				}

				// Runs for a null project too, so a detached panel shows an empty tree.
				Populate();
			}
        }
		
		/// <summary>
		/// Variables mode hides the reordering, indent/outdent and expand/collapse controls and
		/// relabels the add, rename and remove buttons.
		/// </summary>
		public bool ForVariables
		{
			get {return TreeView.ForVariables;}
			set
			{
				TreeView.ForVariables = value;
				_btnUp.Visible = !value;
				_btnDown.Visible = !value;
				_btnIn.Visible = !value;
				_btnOut.Visible = !value;
                _separator.Visible = !value;
                ExpandAndCollapseButtonsVisible = !value;

				// Each button's Text is taken from its old ToolTipText before the tooltip is
				// replaced with the variable-specific wording. Only the true branch changes texts.
				if (value)
				{
					_btnAddNew.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    _btnAddNew.Text = _btnAddNew.ToolTipText;
                    _btnAddNew.ToolTipText = Properties.Resources.sAddNewVarDoc;
                    _btnAddNewOnlyWord.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    _btnAddNewOnlyWord.Text = _btnAddNewOnlyWord.ToolTipText;
                    _btnAddNewOnlyWord.ToolTipText = Properties.Resources.sAddNewVarDoc;
					_btnAddExisting.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    _btnAddExisting.Text = _btnAddExisting.ToolTipText;
					_btnAddExisting.ToolTipText = Properties.Resources.sAddExistingVarDoc;
                    _btnRename.ToolTipText = Properties.Resources.sRenameVarDoc;
                    _btnRemove.ToolTipText = Properties.Resources.sRemoveVarDoc;
				}
			}
		}

        /// <summary>
        /// Null when the panel is not hosted in a D2HMainForm; IsBuilding guards for that case.
        /// </summary>
        public D2HMainForm MainForm
        {
            get {return TopLevelControl as D2HMainForm;}
        }

        [Browsable(false)]
        public D2HDocument SelectedDocument
        {
            get {return TreeView.SelectedDocument;}
            set {TreeView.SelectedDocument = value;}
        }

        #region Public functions

		/// <summary>
		/// The toolbar is refreshed only when the view reports that it actually rebuilt.
		/// </summary>
		public void Populate()
		{
			if (TreeView.Populate())
				UpdateToolbarState();
		}

        /// <summary>
        /// The XHTML item is shown only in enterprise mode and only when XHTML mode is not
        /// PerOutput.
        /// </summary>
        public void UpdateXHTMLSupport()
        {
            bool xhtmlmenu = (XHTMLSupport.Mode != XHTMLMode.PerOutput) && D2HMainForm.IsEnterprise; 
            _btnAddNewXHtml.Visible = xhtmlmenu;
        }

		/// <summary>
		/// Imports existing files through D2HImportForm; it refuses to start outside enterprise
		/// mode when MSWordUtils reports no installation.
		/// </summary>
		public void AddExistingDocuments(bool forNewProject)
		{
            if (!D2HMainForm.IsEnterprise && !MSWordUtils.Installed)
            {
				MessageBox.Show(Properties.Resources.sMSWordNotInstalledCannotAddFile, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            using (D2HImportForm dlg = new D2HImportForm())
			{
                dlg.ForVariables = ForVariables;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					// For an existing project the current tree order is saved first. The public
					// project event then fires with _populate attached, so the tree is rebuilt and
					// shows the imported files.
					if (!forNewProject)
						TreeView.UpdateDocumentsOrder(true);
					Project.RaiseDocumentsChanged();
				}
			}
		}

        /// <summary>
        /// Toolbar and menu shortcut: no extra prompts, the role follows ForVariables, the document
        /// opens in the editor and the order save is forced.
        /// </summary>
        public D2HDocument AddNewDocument(DocumentType type)
        {
            return AddNewDocument(false, ForVariables? D2HCreateDocumentForm.DocumentRole.Variable : D2HCreateDocumentForm.DocumentRole.Generic, true, null, type, true);
        }

        /// <summary>
        /// Same as the full overload with promptForWord false.
        /// </summary>
        public D2HDocument AddNewDocument(bool promptForHTML, D2HCreateDocumentForm.DocumentRole role, bool openInEditor, string fileName, DocumentType type, bool forceSave)
        {
            return AddNewDocument(promptForHTML, false, role, openInEditor, fileName, type, forceSave);
        }
        /// <summary>
        /// Dot and Rtf types need MSWordUtils.Installed. Returns null when that check fails or when
        /// the dialog creates nothing; otherwise returns the added document.
        /// </summary>
        public D2HDocument AddNewDocument(bool promptForHTML, bool promptForWord, D2HCreateDocumentForm.DocumentRole role, bool openInEditor, string fileName, DocumentType type, bool forceSave)
        {
            if (type == DocumentType.Dot || type == DocumentType.Rtf)
            {
                if (!MSWordUtils.Installed)
                {
                    MessageBox.Show(Properties.Resources.sMSWordNotInstalledCannotAddFile, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
			}

			// The insert position is taken from the selection before the dialog opens and is
			// adjusted afterwards with the level chosen in the dialog.
			DocInsertPosition position = new DocInsertPosition(TreeView);

			// remember last document
			if (SelectedDocument != null)
				SetLastFileName(SelectedDocument.FileName, SelectedDocument.Type);

			using (D2HCreateDocumentForm dlg = new D2HCreateDocumentForm())
			{
				// create document (ask user about parameters of new document)
                dlg.Owner = MainForm;
				dlg.DocumentType = type;
				dlg.DocumentLevel = position.Level;
				// Documents below top level (Level > 1) default to single topic.
				dlg.SingleTopic = position.Level > 1;
                dlg.IsParentTopicSingle = SelectedDocument != null && SelectedDocument.SingleTopic;

                D2HDocument doc = dlg.CreateDocumentFile(GetLastFileName(type), promptForHTML, promptForWord, role, fileName, openInEditor);
				if (doc != null)
				{
					// remember last document
					SetLastFileName(doc.FileName, doc.Type);

					// update data
					position.Update(dlg.DocumentLevel, Project);
					TreeView.AddDocument(doc, position);

                    if (openInEditor)
                    {
                        TreeView.SelectedDocument = doc;
                        // Word-source documents are selected but not handed to
                        // MainForm.OpenDocument here.
                        if (!doc.IsWordSource())
                            MainForm.OpenDocument(doc);
                    }

					// Persists the order that includes the new node; forceSave is passed through
					// from the caller.
					TreeView.UpdateDocumentsOrder(forceSave);
					UpdateToolbarState();

					return doc;
				}
			}

			return null;
		}

		/// <summary>
		/// Shared items (IsAuthorItem false) are refused with a warning. Removal itself is done by
		/// MainForm under a wait cursor that the using block disposes.
		/// </summary>
		public void RemoveSelectedDocument()
        {
            if (SelectedDocument != null)
            {
                if (!SelectedDocument.IsAuthorItem)
                {
					MainForm.MsgBox(Properties.Resources.sDeleteSharedItem, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                using (WaitCursor wait = new WaitCursor(MainForm, Properties.Resources.sRemovingDoc))
                {
                    MainForm.RemoveDocument(SelectedDocument, this);
                }
            }
        }

        /// <summary>
        /// Needs a loaded project, a selected document and an active target, whose Type selects the
        /// form's variant.
        /// </summary>
        public void ShowProperties()
        {
            if (Project != null && Project.IsLoaded)
            {
                D2HDocument doc = SelectedDocument;
                if (doc == null || Project.ActiveTarget == null)
                    return;

                using (D2HDocumentForm dlg = new D2HDocumentForm(doc, Project.ActiveTarget.Type))
                {
                    dlg.ShowDialog(MainForm);
                }
            }
        }

		/// <summary>
		/// Starts an in-place label edit; the new name is applied in TreeView_AfterLabelEdit, not
		/// here.
		/// </summary>
		public void RenameSeletedDocument()
		{
			if (CanRenameDocument(SelectedDocument))
				TreeView.BeginEdit(SelectedNode);
		}

		/// <summary>
		/// Pluggable documents cannot be renamed, and neither can a document with no node in this
		/// tree.
		/// </summary>
		public bool CanRenameDocument(D2HDocument doc)
		{
			if (doc == null || doc.Type == DocumentType.Pluggable)
				return false;

			return TreeView.FindNode(doc) != null;
		}

        public void BatchConvertDocumentToXHTML()
        {
            BatchConvertDocumentToXHTML(null);
        }
        /// <summary>
        /// With a null doc the converter gets no single document. With a doc, the file must exist,
        /// be author-owned and not be open in MainForm's Word session.
        /// </summary>
        public void BatchConvertDocumentToXHTML(D2HDocument doc)
        {
            if (doc != null)
            {
                if (!File.Exists(doc.FileName))
                {
                    System.Windows.Forms.MessageBox.Show(this, string.Format(Properties.Resources.sFileNotExists, doc.FileName),
                        Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (!doc.IsAuthorItem)
                {
                    System.Windows.Forms.MessageBox.Show(this, Properties.Resources.sEditSharedItem,
                        Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MainForm.IsWordDocumentOpened(doc.Type, doc.FileName))
                {
                    System.Windows.Forms.MessageBox.Show(this, Properties.Resources.sXHTMLConvertCloseWordDocument,
                        Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            XHTMLBatchConverterForm batchConverter = new XHTMLBatchConverterForm(ForVariables, doc);
            // The converter reports success as DialogResult.Yes, not OK. Only then are the change
            // raised, the project saved and node info and toolbar refreshed.
            if (batchConverter.ShowDialog(MainForm) == DialogResult.Yes)
            {
                RaiseDocumentsChanged();
                Project.SaveChanges(false);
                _treeView.UpdateNodesInfo();
                this.UpdateToolbarState();
            }
        }
        /// <summary>
        /// False when the panel has no MainForm.
        /// </summary>
        internal bool IsBuilding
        {
            get { return MainForm != null && MainForm.IsBuilding; }
        }
        /// <summary>
        /// Puts link data for the selected document on the clipboard; does nothing during a build.
        /// </summary>
        internal void Copy()
        {
            if(!this.IsBuilding)
                Clipboard.SetDataObject(D2HmlDragAndDrop.AddLinksToDataObject(this.SelectedDocument, new DataObject()));
        }
        /// <summary>
        /// Depth-first search that stops at the first Word- or HTML-source document. Every node's
        /// Tag is expected to hold a D2HDocument.
        /// </summary>
        internal bool DocForConvertExists(TreeNodeCollection nodeColl)
        {
            foreach (TreeNode node in nodeColl)
            {
                D2HDocument doc = node.Tag as D2HDocument;
                if (doc.IsWordSource() || doc.IsHTMLSource())
                    return true;
                else if (DocForConvertExists(node.Nodes))
                    return true;
            }
            return false;
        }

		/// <summary>
		/// The _btnRemove check skips this panel's buttons until the constructor has created them.
		/// The base buttons are updated after that and then also disabled during builds.
		/// </summary>
		public override void UpdateToolbarState ()
		{
			if (_btnRemove != null)
			{
                // Scans the whole tree on every update, so the batch-convert button appears only
                // while convertible documents exist.
                _btnBatchConvertToXHTML.Visible = (XHTMLSupport.Mode != XHTMLMode.PerOutput) && D2HMainForm.IsEnterprise && DocForConvertExists(_treeView.Nodes);				
                _btnRemove.Enabled = SelectedDocument != null && !this.IsBuilding;

				// Chained assignment: all three buttons get the same loaded-and-not-building
				// value.
				_btnAddExisting.Enabled =
					_btnAddNew.Enabled =  _btnBatchConvertToXHTML.Enabled = Project != null && Project.IsLoaded && !this.IsBuilding;
				_btnAddNewWord.Enabled = MSWordUtils.Installed;
                _btnRename.Enabled = CanRenameDocument(SelectedDocument) && !this.IsBuilding;
                _btnAddNewOnlyWord.Enabled = !IsBuilding && MSWordUtils.Installed;
            }
            
			base.UpdateToolbarState();

            _btnUp.Enabled &= !this.IsBuilding;
            _btnDown.Enabled &= !this.IsBuilding;
            _btnIn.Enabled &= !this.IsBuilding;
            _btnOut.Enabled &= !this.IsBuilding;
			// Only a single-topic document can be indented, and only under a previous sibling that
			// is also single topic. Example: a single-topic node after a multi-topic sibling gets
			// In disabled; a multi-topic node always does.
			if (SelectedDocument != null)
			{
				if (SelectedDocument.SingleTopic)
				{
					TreeNode prevNode = SelectedNode.PrevNode;
					if (prevNode != null)
					{
						D2HDocument prevDoc = (D2HDocument)prevNode.Tag;
						if (!prevDoc.SingleTopic)
							_btnIn.Enabled = false;
					}
				}
				else
					_btnIn.Enabled = false;
			}

			// These settings override the visibility that the ForVariables setter gave the In/Out
			// buttons.
			_btnIn.Visible = D2HMainForm.IsEnterprise && !ForVariables;
			_btnOut.Visible = D2HMainForm.IsEnterprise && !ForVariables;
			
			if(_btnAddNew!=null)
			{
				_btnAddNew.Visible = D2HMainForm.IsEnterprise;
                _btnAddNewOnlyWord.Visible = !D2HMainForm.IsEnterprise;
			}
		}
		#endregion

        #region Event handlers

		/// <summary>
		/// Clearing with Html also clears _lastFileName; Doc clears the Word name. XHtml and Rtf
		/// share those two fields, so all remembered names are reset before the rebuild.
		/// </summary>
		private void _fileNameChanged(object sender, EventArgs e)
		{
			SetLastFileName("", DocumentType.Html);
			SetLastFileName("", DocumentType.Doc);
			_populate(sender, e);
		}

        /// <summary>
        /// Saves the selection before the rebuild and restores it afterwards, so a repopulate does
        /// not lose the user's place.
        /// </summary>
        private void _populate(object sender, EventArgs e)
        {
            TreeView.SaveSelectedNode();
            Populate();
            TreeView.RestoreSelectedNode();
        }

        /// <summary>
        /// Shared by style, option and server-refresh events. Calls from other threads are re-run
        /// synchronously on the UI thread through Invoke.
        /// </summary>
        private void _project_StylesChanged(object sender, EventArgs e)
        {
			if (InvokeRequired)
			{
				Invoke(new EventHandler(_project_StylesChanged), new object[] { sender, e });
				return;
			}

			TreeView.UpdateNodesInfo();
			UpdateToolbarState();
        }

		private void team_FileStatusChanged(object sender, C1.D2H.Multiuser.VersionControl.TeamEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new C1.D2H.Multiuser.VersionControl.TeamEventHandler(team_FileStatusChanged), new object[] { sender, e });
				return;
			}

			// Each reported file is looked up among the project documents and only its node is
			// refreshed, not the whole tree.
			for (int i = 0; i < e.Files.Length; i++)
			{
				D2HDocument doc = Project.Documents.Find(e.Files[i]);
				TreeView.UpdateNodeInfo(doc);
			}

			UpdateToolbarState();
		}

		private void _project_StatusChanged(object sender, C1.D2H.Multiuser.VersionControl.TeamEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new C1.D2H.Multiuser.VersionControl.TeamEventHandler(_project_StatusChanged), new object[] { sender, e });
				return;
			}

			// Node info is refreshed only when the status change was neither cancelled nor flagged
			// as needing a reload.
			if (!e.Cancel && !e.NeedReload)
				_project_StylesChanged(sender, e);
		}

		private void TreeView_DoubleClick(object sender, EventArgs e)
		{
			if (SelectedDocument != null && !this.IsBuilding)
				MainForm.OpenDocument(SelectedDocument);
		}

		/// <summary>
		/// Acts only with a selection. Enter, F2 and Delete are marked handled even during a build,
		/// so the tree does not process them itself.
		/// </summary>
		private void TreeView_KeyDown(object sender, KeyEventArgs e)
		{
			if (SelectedDocument != null)
			{
                // ShortcutKeysHelper maps the key combination, so Copy follows whatever keys it
                // treats as the copy shortcut.
                ShortcutCommand command = ShortcutKeysHelper.ProcessKey(e);
                if (command == ShortcutCommand.Copy)
                {
                    Copy();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Return)
				{
                    if (!this.IsBuilding)
                        MainForm.OpenDocument(SelectedDocument);
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.F2)
				{
                    if (!this.IsBuilding)
					    RenameSeletedDocument();
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.Delete)
				{
                    if (!this.IsBuilding)
                        RemoveSelectedDocument();
					e.Handled = true;
                }
			}
		}

		/// <summary>
		/// Only vetoes drops during a build; otherwise the effect chosen by the view stands.
		/// </summary>
		private void TreeView_DragOver(object sender, DragEventArgs e)
		{
            if (this.IsBuilding)
                e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Serves both the toolbar and the Add New dropdown. Add, import, convert, remove and
		/// rename return early; the four move buttons fall through to reselect the node and save
		/// the new order.
		/// </summary>
		private void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
            if (e.ClickedItem.Equals(_btnAddNew))
            {
                return;
            }

			// Focus is moved to the tree before the selection is read.
			TreeView.Focus();

			TreeNode node = TreeView.SelectedNode;
			TreeNodeCollection parentNodes = GetParentNodes(node);
            
			// With no selection, index defaults to 0; the move branches still ask CanMoveNode
			// about the null node.
			int index = node != null ? node.Index : 0;

			if (e.ClickedItem.Equals(_btnAddNewHtml))
			{
                _btnAddNew.HideDropDown();
				AddNewDocument(DocumentType.Html);
                return;
			}
			else if (e.ClickedItem.Equals(_btnAddNewXHtml))
			{
				_btnAddNew.HideDropDown();
			    AddNewDocument(DocumentType.XHtml);
                return;
			}
            else if (e.ClickedItem.Equals(_btnAddNewWord) || e.ClickedItem.Equals(_btnAddNewOnlyWord))
			{
                _btnAddNew.HideDropDown();
				AddNewDocument(DocumentType.Doc);
                return;
			}
			else if (e.ClickedItem.Equals(_btnAddExisting))
			{
				AddExistingDocuments(false);
				UpdateToolbarState();
                return;
            }
            else if (e.ClickedItem.Equals(_btnBatchConvertToXHTML))
            {
                BatchConvertDocumentToXHTML();
                return;
            }
            else if (e.ClickedItem.Equals(_btnRemove))
			{
				RemoveSelectedDocument();
                return;
			}
			else if (e.ClickedItem.Equals(_btnUp))
			{
                if (!TreeView.CanMoveNode(node))
                    return;

                node.Remove();
                // Reinserts one slot earlier among the same siblings.
                parentNodes.Insert(index - 1, node);
			}
			else if (e.ClickedItem.Equals(_btnDown))
			{
                if (!TreeView.CanMoveNode(node))
                    return;

                node.Remove();
                // Index is the old position. Example: siblings [A,B,C] with B at 1; Remove gives
                // [A,C] and Insert(2) gives [A,C,B].
                parentNodes.Insert(index + 1, node);
			}
			else if (e.ClickedItem.Equals(_btnIn))
			{
                if (!TreeView.CanMoveNode(node))
                    return;

                TreeNode siblingNode = node.PrevNode;
				node.Remove();
				// The node becomes the last child of its previous sibling.
				siblingNode.Nodes.Add(node);    
			}
			else if (e.ClickedItem.Equals(_btnOut))
			{
                if (!TreeView.CanMoveNode(node))
                    return;

                TreeNode parent = node.Parent;
                parentNodes = GetParentNodes(parent);

				node.Remove();
                // The node is placed right after its former parent in the grandparent's
                // collection. The parent does not move, so its Index is still valid after the
                // removal.
                parentNodes.Insert(parent.Index + 1, node);
			}
			else if (e.ClickedItem.Equals(_btnRename))
			{
				RenameSeletedDocument();
                return;
			}

			// Reselects the moved node, which Remove had detached, before the state update and the
			// order save.
			SelectedNode = node;
			UpdateToolbarState();
			
            TreeView.UpdateDocumentsOrder();
		}

		private void TreeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			// The tree never applies the typed label itself. A null (cancelled) or empty label
			// does nothing, and MainForm.RenameDocument performs the real rename.
			e.CancelEdit = true;
			if (e.Label == null || e.Label.Length == 0)
				return;

			D2HDocument doc = (D2HDocument)e.Node.Tag;
			if (MainForm.RenameDocument(doc, this, e.Label, true))
			{
				RaiseDocumentsChanged();
				Project.SaveChanges();
			}
		}

        void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (AfterDocumentSelect != null)
                AfterDocumentSelect(sender, e);
        }

		/// <summary>
		/// Reordering in the view is reported to the project without rebuilding this panel.
		/// </summary>
		private void TreeView_OrderUpdated(object sender, EventArgs e)
		{
			RaiseDocumentsChanged();
		}

        /// <summary>
        /// Visibility is recomputed each time the dropdown opens: HTML only in enterprise mode,
        /// XHTML as set by UpdateXHTMLSupport.
        /// </summary>
        private void _btnAddNew_DropDownOpening(object sender, EventArgs e)
        {
            _btnAddNewHtml.Visible = D2HMainForm.IsEnterprise;
            UpdateXHTMLSupport();
        }

		#endregion

		#region Private functions

		/// <summary>
		/// Variable documents raise their own event. For ordinary documents _populate is detached
		/// around the raise so other listeners are notified while this tree, already up to date, is
		/// not rebuilt; re-adding moves it to the end of the invocation list.
		/// </summary>
		private void RaiseDocumentsChanged()
		{
			if (ForVariables)
			{
				Project.RaiseVariableDocsChanged();
			}
			else
			{
				Project.DocumentsChanged -= new EventHandler(_populate);
				Project.RaiseDocumentsChanged();
				Project.DocumentsChanged += new EventHandler(_populate);
			}
        }

		/// <summary>
		/// A null result from the view means failure. An empty array still counts as success but
		/// selects and saves nothing. Otherwise the last added document is selected and remembered,
		/// and the order is saved.
		/// </summary>
		private bool AddDocuments(string[] files, DocInsertPosition position, bool singleTopic, string title, D2HStyle style, bool checkSourcePath)
		{
			D2HDocument[] docs = TreeView.AddDocuments(files, position, singleTopic, title, style, checkSourcePath);
			if (docs == null)
				return false;

			if (docs.Length > 0)
			{
				D2HDocument doc = docs[docs.Length - 1];
				TreeView.SelectedDocument = doc;

				// remember last document
				SetLastFileName(doc.FileName, doc.Type);

				TreeView.UpdateDocumentsOrder(true);
			}

			return true;
		}

        /// <summary>
        /// Fails early if source-path checking rejects the files or the read-only files cannot be
        /// prepared. Their read-only state is restored on both the cancel path and the success
        /// path.
        /// </summary>
        private bool AddHtmlDocuments(string[] files, DocumentType inputType, bool checkSourcePath, DocumentType convertedFrom)
		{
			if (checkSourcePath && !TreeView.CheckSourcePath(files, inputType))
				return false;

			string[] wasReadOnly = Util.GetReadOnly(files);
			if (!Util.PrepareReadOnly(wasReadOnly))
				return false;

			string mergedTitle = "";
			D2HStyle mergedStyle = null;
			bool mergedSingleTopic = false;
			DocInsertPosition position = new DocInsertPosition(TreeView);
			bool multiFiles = files.Length > 1;

			using (D2HCreateDocumentForm dlg = new D2HCreateDocumentForm())
			{
                dlg.Owner = MainForm;
				dlg.DocumentType = inputType;
				dlg.DocumentLevel = position.Level;
				dlg.SingleTopic = position.Level > 1;
                dlg.IsParentTopicSingle = SelectedDocument != null && SelectedDocument.SingleTopic;
                // A single file suggests its name without extension as the title. For several
                // files a null title is passed on below, so no shared title is applied.
                if (files.Length == 1)
					dlg.DocumentTitle = Path.GetFileNameWithoutExtension(files[0]);
				// The second argument is true unless the files were converted from a Doc source.
				if (dlg.AddHtmlDocument(multiFiles, convertedFrom != DocumentType.Doc) != DialogResult.OK)
				{
					Util.SetReadOnly(wasReadOnly, true);
					return false;
				}

				// update data
				position.Update(dlg.DocumentLevel, Project);

				mergedSingleTopic = dlg.SingleTopic;
				mergedTitle = dlg.DocumentTitle;
				mergedStyle = dlg.DocumentStyle;
			}

			// The result of AddDocuments is not checked; once the dialog is accepted the method
			// returns true.
			AddDocuments(files, position, mergedSingleTopic, multiFiles ? null : mergedTitle, mergedStyle, false);
            Util.SetReadOnly(wasReadOnly, true);
			return true;
		}

		/// <summary>
		/// _lastFileName always takes the name. Html/XHtml also update the HTML slot, and Doc/Rtf
		/// also update the Word slot.
		/// </summary>
		private void SetLastFileName(string fileName, DocumentType type)
		{
			_lastFileName = fileName;

			switch (type)
			{
				case DocumentType.Html:
				case DocumentType.XHtml:
					_lastHtmlFileName = fileName;
					break;

				case DocumentType.Doc:
				case DocumentType.Rtf:
					_lastWordFileName = fileName;
					break;
			}
		}

		/// <summary>
		/// Only Doc reads the Word slot. Rtf, Dot and every other type get _lastFileName, even
		/// though an Rtf name is also stored in the Word slot.
		/// </summary>
		private string GetLastFileName(DocumentType type)
		{
			switch (type)
			{
				case DocumentType.Html:
				case DocumentType.XHtml:
					return _lastHtmlFileName;

				case DocumentType.Doc:
					return _lastWordFileName;

				default:
					return _lastFileName;
			}
		}

		/// <summary>
		/// Files are deleted first, then each folder is removed with its contents (recursive flag
		/// true).
		/// </summary>
		private void RemoveFiles(ArrayList arrFiles, ArrayList arrFolders)
		{
			foreach (string file in arrFiles)
				File.Delete(file);
			
			foreach (string folder in arrFolders)
				FileWorks.DeleteExistingDirectory(folder, true);
		}

		#endregion

        #region Context menu

        /// <summary>
        /// Context menu for the document tree. A non-null Tag marks items that need a selected
        /// document, and OnOpening enables untagged items regardless of the selection.
        /// </summary>
        private class D2HContextMenuStrip : C1ContextMenuStrip
        {
            private D2HProjectPanel _owner;
            private ToolStripMenuItem _btnGlossary;
            private ToolStripMenuItem _btnCopy;
            private ToolStripMenuItem _btnOpen;
            private ToolStripMenuItem _btnConvertToXHTML;
            private ToolStripMenuItem _btnOpenWith;
            private ToolStripMenuItem _btnAddNew;
            private ToolStripMenuItem _btnAddExisting;
            private ToolStripMenuItem _btnRemove;
            private ToolStripMenuItem _btnGenerate;
            private ToolStripMenuItem _btnBatchConvertToXHTML;
            private ToolStripMenuItem _btnAddNewOnlyWord;
            private ToolStripMenuItem _btnAddNewHtml;
            private ToolStripMenuItem _btnAddNewXHtml;
            private ToolStripMenuItem _btnAddNewWord;
            private ToolStripMenuItem _btnExpandAll;
            private ToolStripMenuItem _btnCollapseAll;
            private ToolStripMenuItem _btnProperties;
            private ToolStripSeparator _separator1;
            private ToolStripMenuItem _btnRename;
            private ToolStripSeparator _btnSeparatorMultiUser;
            private ToolStripMenuItem _btnMultiUserMenu;
            private ToolStripMenuItem _btnGetDocFromRepository;
            private ToolStripMenuItem _btnCheckDocOut;
            private ToolStripMenuItem _btnUndoCheckDocOut;
            private ToolStripMenuItem _btnCheckDocIn;
            private ToolStripMenuItem _btnRefresh;
            private ToolStripMenuItem _btnGetSpecificVersion;
            private ToolStripMenuItem _btnLock;
            private ToolStripMenuItem _btnViewPendingChanges;
            private ToolStripMenuItem _btnUnlock;
            private ToolStripMenuItem _btnViewHistory;
            private ToolStripMenuItem _btnCompare;
            private ToolStripMenuItem _btnPropertiesTA;

            /// <summary>
            /// Items are added in display order. Items[0] is _btnOpen, so the other fonts are
            /// derived from its font, and Open alone is bold as the default action.
            /// </summary>
            public D2HContextMenuStrip(D2HProjectPanel panel)
            {
                _owner = panel;
                // add context menu items
                // open 
                _btnOpen = (ToolStripMenuItem)Items.Add(Properties.Resources.sOpenDocument, Properties.Resources.OpenDoc);
                _btnOpen.Tag = true;
                _btnOpen.Image = Properties.Resources.OpenDoc;
                _btnOpen.Font = new Font(Items[0].Font, FontStyle.Bold);
                // convert
                _btnConvertToXHTML = (ToolStripMenuItem)Items.Add(Properties.Resources.sConvertDocumentToXHTML, Properties.Resources.convertoxhtmlwithoutglobe_16x16);
                _btnConvertToXHTML.Tag = true;
                _btnConvertToXHTML.Font = new Font(Items[0].Font, FontStyle.Regular);
                // open with
                _btnOpenWith = (ToolStripMenuItem)Items.Add(Properties.Resources.sOpenDocumentWith);
                _btnOpenWith.Tag = true;
                _btnOpenWith.Font = new Font(Items[0].Font, FontStyle.Regular);
                // generate
                _btnGenerate = (ToolStripMenuItem)Items.Add(Properties.Resources.sGenerateDocument, Properties.Resources.generate_16x16);
                // separator
                _separator1 = new ToolStripSeparator();
                Items.Add(_separator1);
                // expand and collapse
                _btnExpandAll = (ToolStripMenuItem)Items.Add(Properties.Resources.sExpandAll, Properties.Resources.ExpandAll);
                _btnCollapseAll = (ToolStripMenuItem)Items.Add(Properties.Resources.sCollapseAll, Properties.Resources.CollapseAll);
                Items.Add(new ToolStripSeparator());
                // add new 
                string htmlMenuItem = Properties.Resources.sHtmlDocument + "...",
                       xhtmlMenuItem = Properties.Resources.sXHtmlDocument + "...",
                       docMenuItem = Properties.Resources.sWordDocument + "...";

                // Trim('.') strips dots from both ends of the resource text. The batch item below
                // then appends a fresh "...".
                _btnAddNew = (ToolStripMenuItem)Items.Add(Properties.Resources.sAddNewDocument.Trim('.'), Properties.Resources.AddNew);
                _btnAddNew.DropDownOpening += new EventHandler(_btnAddNew_DropDownOpening);
                _btnAddExisting = (ToolStripMenuItem)Items.Add(Properties.Resources.sAddExistingDocuments.Trim('.'), Properties.Resources.AddExisting);
                _btnBatchConvertToXHTML = (ToolStripMenuItem)Items.Add(Properties.Resources.sConvertDocumentToXHTMLBatch.Trim('.') + "...", Properties.Resources.convertoxhtmlwithoutglobe_16x16);
                _btnBatchConvertToXHTML.Tag = true;
                _btnBatchConvertToXHTML.Font = new Font(Items[0].Font, FontStyle.Regular);
                _btnAddNewOnlyWord = (ToolStripMenuItem)Items.Add(Properties.Resources.sAddNewDocument, Properties.Resources.AddNew);
                _btnAddNewXHtml = (ToolStripMenuItem)Items.Add(xhtmlMenuItem, Properties.Resources.FileXHtml);
                _btnAddNewHtml = (ToolStripMenuItem)Items.Add(htmlMenuItem, Properties.Resources.FileHtml);
                _btnAddNewWord = (ToolStripMenuItem)Items.Add(docMenuItem, Properties.Resources.FileDoc);
                // Adding these items to the submenu moves them out of the top-level Items, because
                // a ToolStripItem belongs to one collection at a time.
                _btnAddNew.DropDownItems.Add(_btnAddNewXHtml);
                _btnAddNew.DropDownItems.Add(_btnAddNewHtml);
                _btnAddNew.DropDownItems.Add(_btnAddNewWord);
                _btnAddNew.DropDownItemClicked += new ToolStripItemClickedEventHandler(DropDownItemClicked);
                _btnAddExisting.DropDownItemClicked += new ToolStripItemClickedEventHandler(DropDownItemClicked);
                Items.Add(new ToolStripSeparator());
                // rename
                _btnRename = (ToolStripMenuItem)Items.Add(Properties.Resources.sRenameDocument, Properties.Resources.Modify);
                // remove
                _btnRemove = (ToolStripMenuItem)Items.Add(Properties.Resources.sRemoveDocument, Properties.Resources.Remove);
                _btnRemove.Tag = true;
                Items.Add(new ToolStripSeparator());
                //copy link
                _btnCopy = (ToolStripMenuItem)Items.Add(Properties.Resources.sCopyLink, Properties.Resources.Copy);
                _btnCopy.Tag = true;
                // ToolStripItemCollection.Add("-") creates a separator.
                Items.Add("-");
                // glossary
                _btnGlossary = (ToolStripMenuItem)Items.Add(Properties.Resources.sGlossary, Properties.Resources.Glossary);
                _btnGlossary.Tag = true;
                // properties
                _btnProperties = (ToolStripMenuItem)Items.Add(Properties.Resources.sProperties, Properties.Resources.Properties);

                _btnSeparatorMultiUser = new ToolStripSeparator();
                Items.Add(_btnSeparatorMultiUser);
                _btnMultiUserMenu = (ToolStripMenuItem)Items.Add(Properties.Resources.sTeam);
                _btnMultiUserMenu.DropDownOpening += new EventHandler(_btnMultiUserMenu_DropDownOpening);
                _btnMultiUserMenu.DropDownItemClicked += new ToolStripItemClickedEventHandler(DropDownItemClicked);
                _btnGetDocFromRepository = (ToolStripMenuItem)_btnMultiUserMenu.DropDownItems.Add(Properties.Resources.sGetDocFromRepository, Properties.Resources.getlatestversion_16x16);
                _btnGetSpecificVersion = (ToolStripMenuItem)_btnMultiUserMenu.DropDownItems.Add(Properties.Resources.sGetSpecificVersion, Properties.Resources.getspecificversion_16x16);
                _btnMultiUserMenu.DropDownItems.Add(new ToolStripSeparator());
                _btnCheckDocOut = (ToolStripMenuItem)_btnMultiUserMenu.DropDownItems.Add(Properties.Resources.sCheckDocOut, Properties.Resources.checkout_16x16);
                _btnLock = (ToolStripMenuItem)_btnMultiUserMenu.DropDownItems.Add(Properties.Resources.sLock, Properties.Resources.locked_16x16);
                _btnUnlock = (ToolStripMenuItem)_btnMultiUserMenu.DropDownItems.Add(Properties.Resources.sUnlock, Properties.Resources.unlocked_16x16);
                _btnUndoCheckDocOut = (ToolStripMenuItem)_btnMultiUserMenu.DropDownItems.Add(Properties.Resources.sUndoCheckDocOut, Properties.Resources.Undo);
                _btnCheckDocIn = (ToolStripMenuItem)_btnMultiUserMenu.DropDownItems.Add(Properties.Resources.sCheckDocIn, Properties.Resources.checkin_16x16);
                _btnMultiUserMenu.DropDownItems.Add(new ToolStripSeparator());
                _btnViewPendingChanges = (ToolStripMenuItem)_btnMultiUserMenu.DropDownItems.Add(Properties.Resources.sViewPendingChanges, Properties.Resources.viewpendingchanges_16x16);
                // Stays hidden, because _btnMultiUserMenu_DropDownOpening does not update this
                // item.
                _btnViewPendingChanges.Visible = false;
                _btnCompare = (ToolStripMenuItem)_btnMultiUserMenu.DropDownItems.Add(Properties.Resources.sCompare, Properties.Resources.compare_16x16);
                _btnViewHistory = (ToolStripMenuItem)_btnMultiUserMenu.DropDownItems.Add(Properties.Resources.sViewHistory, Properties.Resources.history_16x16);
                _btnPropertiesTA = (ToolStripMenuItem)_btnMultiUserMenu.DropDownItems.Add(Properties.Resources.sProperties, Properties.Resources.Properties);
                _btnMultiUserMenu.DropDownItems.Add(new ToolStripSeparator());
                _btnRefresh = (ToolStripMenuItem)_btnMultiUserMenu.DropDownItems.Add(Properties.Resources.sRefreshView, Properties.Resources.refresh_16x16);
            }

            /// <summary>
            /// The sender's Tag holds the editor command set in FillEditorsList, and that command
            /// is used to open the document externally.
            /// </summary>
            private void OnExternalEditorOpening(object sender, EventArgs e)
            {
                D2HDocument doc = _owner.SelectedDocument;
                if (doc != null)
                    _owner.MainForm.OpenDocument(doc, D2HMainForm.OpenDocumentModes.External, (string)((ToolStripItem)sender).Tag);
            }

            private void OnChooseProgram(object sender, EventArgs e)
            {
                D2HDocument doc = _owner.SelectedDocument;
                if (doc == null)
                    return;

                FileWorks.ChooseProgram(doc.FileName);
            }

            private void SenderKeyDown(object sender, KeyEventArgs e)
            {
                if (sender is ToolStripComboBox)
                {
                    if (((ToolStripComboBox)sender).DroppedDown)
                        return;
                }
                if (e.KeyCode == Keys.Return)
                {
                    Close();
                }
            }

            /// <summary>
            /// Closes the menu first. The main form found here owns the version-control dialogs,
            /// and each team item runs its operation type on SelectedFile.
            /// </summary>
            private void DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
            {
                this.Close();
                Form form = D2HMainForm.FindMainForm();
                if (e.ClickedItem == _btnAddNewHtml)
                {
                    _owner.AddNewDocument(DocumentType.Html);
                }
                if (e.ClickedItem == _btnAddNewXHtml)
                {
                    _owner.AddNewDocument(DocumentType.XHtml);
                }
                else if (e.ClickedItem == _btnAddNewWord)
                {
                    _owner.AddNewDocument(DocumentType.Doc);
                }
                else if (e.ClickedItem == _btnGetDocFromRepository)
                {
                    _owner.Project.Team.ExecuteFileOperation<C1.D2H.Multiuser.VersionControl.IGetLatestVersion>(form, SelectedFile, true);
                }
                else if (e.ClickedItem == _btnCheckDocOut)
                {
                    _owner.Project.Team.ExecuteFileOperation<C1.D2H.Multiuser.VersionControl.ICheckOut>(form, SelectedFile, true);
                }
                else if (e.ClickedItem == _btnUndoCheckDocOut)
                {
                    _owner.Project.Team.ExecuteFileOperation<C1.D2H.Multiuser.VersionControl.IUndoCheckOut>(form, SelectedFile, true);
                }
                else if (e.ClickedItem == _btnCheckDocIn)
                {
                    _owner.Project.Team.ExecuteFileOperation<C1.D2H.Multiuser.VersionControl.ICheckIn>(form, SelectedFile, true);
                }
                else if (e.ClickedItem == _btnGetSpecificVersion)
                {
                    _owner.Project.Team.ExecuteFileOperation<C1.D2H.Multiuser.VersionControl.IGetSpecificVersion>(form, SelectedFile, true);
                }
                else if (e.ClickedItem == _btnLock)
                {
                    _owner.Project.Team.ExecuteFileOperation<C1.D2H.Multiuser.VersionControl.ILock>(form, SelectedFile, true);
                }
                else if (e.ClickedItem == _btnViewPendingChanges)
                {
                    _owner.Project.Team.ExecuteFileOperation<C1.D2H.Multiuser.VersionControl.IViewPendingChanges>(form, SelectedFile, true);
                }
                else if (e.ClickedItem == _btnViewHistory)
                {
                    _owner.Project.Team.ExecuteFileOperation<C1.D2H.Multiuser.VersionControl.IViewHistory>(form, SelectedFile, true);
                }
                else if (e.ClickedItem == _btnCompare)
                {
                    _owner.Project.Team.ExecuteFileOperation<C1.D2H.Multiuser.VersionControl.ICompare>(form, SelectedFile, true);
                }
                else if (e.ClickedItem == _btnUnlock)
                {
                    _owner.Project.Team.ExecuteFileOperation<C1.D2H.Multiuser.VersionControl.IUnlock>(form, SelectedFile, true);
                }
                else if (e.ClickedItem == _btnPropertiesTA)
                {
                    _owner.Project.Team.ExecuteFileOperation<C1.D2H.Multiuser.VersionControl.IProperties>(form, SelectedFile, true);
                }
                else if (e.ClickedItem == _btnRefresh)
                {
                    // The wait cursor is disposed explicitly once Refresh returns.
                    WaitCursor wait = new WaitCursor(D2HMainForm.FindMainForm(), Properties.Resources.sRefreshingServer);
                    _owner.Project.Team.Refresh(this, true, true);
                    wait.Dispose();
                }
            }

            #region ContextMenuStrip functionaliy

            /// <summary>
            /// Assumes a selected document; the team items are reached only after the menu has
            /// opened for one.
            /// </summary>
            public string SelectedFile
            {
                get { return _owner.SelectedDocument.FileName; }
            }

            /// <summary>
            /// A file counts as under version control only when it has a name and the team provider
            /// contains it. Each operation item is then shown or hidden, and doubled separators
            /// left by hidden items are collapsed.
            /// </summary>
            private void _btnMultiUserMenu_DropDownOpening(object sender, EventArgs e)
            {
                D2HDocument doc = _owner.SelectedDocument;
                string fileName = doc != null ? doc.FileName : string.Empty;
                bool hasInfo = !string.IsNullOrEmpty(fileName) && doc.Project.Team.Contains(fileName);
                UpdateButton<C1.D2H.Multiuser.VersionControl.IGetLatestVersion>(_btnGetDocFromRepository, hasInfo, fileName);
                UpdateButton<C1.D2H.Multiuser.VersionControl.ICheckOut>(_btnCheckDocOut, hasInfo, fileName);
                UpdateButton<C1.D2H.Multiuser.VersionControl.IUndoCheckOut>(_btnUndoCheckDocOut, hasInfo, fileName);
                UpdateButton<C1.D2H.Multiuser.VersionControl.ICheckIn>(_btnCheckDocIn, hasInfo, fileName);
                UpdateButton<C1.D2H.Multiuser.VersionControl.IGetSpecificVersion>(_btnGetSpecificVersion, hasInfo, fileName);
                UpdateButton<C1.D2H.Multiuser.VersionControl.ILock>(_btnLock, hasInfo, fileName);
                UpdateButton<C1.D2H.Multiuser.VersionControl.IUnlock>(_btnUnlock, hasInfo, fileName);
                UpdateButton<C1.D2H.Multiuser.VersionControl.IViewHistory>(_btnViewHistory, hasInfo, fileName);
                UpdateButton<C1.D2H.Multiuser.VersionControl.ICompare>(_btnCompare, hasInfo, fileName);
                UpdateButton<C1.D2H.Multiuser.VersionControl.IProperties>(_btnPropertiesTA, hasInfo, fileName);
                UIUtils.HideDoubleSeparators(_btnMultiUserMenu.DropDownItems);
            }

            /// <summary>
            /// The item is hidden when the provider returns no operation of type T. Otherwise it is
            /// shown only if the file is tracked and the operation is enabled; for example, an
            /// untracked file hides every item even when the operation exists.
            /// </summary>
            private void UpdateButton<T>(ToolStripMenuItem btn, bool hasInfo, string fileName) where T : class, C1.D2H.Multiuser.VersionControl.IVersionControlOperation
            {
                C1.D2H.Multiuser.VersionControl.IVersionControlOperation helper =
                    (C1.D2H.Multiuser.VersionControl.IVersionControlOperation)_owner.Project.Team.GetFileOperation<T>(fileName, false);
                if (helper == null)
                {
                    btn.Visible = false;
                    return;
                }
                btn.Visible = true;
                btn.Visible = hasInfo && helper.Enabled;
            }

            #endregion

            private void _btnAddNew_DropDownOpening(object sender, EventArgs e)
            {
                bool xhtmlmenu = (XHTMLSupport.Mode != XHTMLMode.PerOutput) && D2HMainForm.IsEnterprise;
                _btnAddNewXHtml.Visible = xhtmlmenu;
            }

            /// <summary>
            /// Without a loaded project the whole menu is disabled. Otherwise tagged items need a
            /// selection, and build state, Word availability and offline team status narrow this
            /// further.
            /// </summary>
            protected override void OnOpening(CancelEventArgs e)
            {
                Enabled = _owner.Project != null && _owner.Project.IsLoaded;
                D2HDocument doc = _owner.SelectedDocument;
                if (Enabled)
                {
                    bool notNullDoc = doc != null;
                    // Only top-level items are covered here; submenu items such as _btnAddNewWord
                    // are set explicitly below.
                    foreach (ToolStripItem item in Items)
                        item.Enabled = notNullDoc || item.Tag == null;

                    _btnProperties.Enabled = notNullDoc && !_owner.IsBuilding;
                    _btnRename.Enabled = _owner.CanRenameDocument(doc) && !_owner.IsBuilding;
                    _btnGlossary.Enabled = notNullDoc && doc.Type != DocumentType.Pluggable && !_owner.IsBuilding;

                    _btnAddNew.Enabled &= !_owner.IsBuilding;
                    _btnAddExisting.Enabled &= !_owner.IsBuilding;
                    _btnAddNewWord.Enabled = MSWordUtils.Installed;
                    _btnBatchConvertToXHTML.Enabled &= !_owner.IsBuilding;
                    _btnAddNewOnlyWord.Enabled &= !_owner.IsBuilding && MSWordUtils.Installed;
                    _btnOpen.Enabled &= !_owner.IsBuilding;
                    _btnRemove.Enabled &= !_owner.IsBuilding;
                    _btnConvertToXHTML.Enabled &= !_owner.IsBuilding;
                    _btnOpenWith.Enabled &= !_owner.IsBuilding;
                    _btnGenerate.Enabled &= !_owner.IsBuilding;
                    _btnMultiUserMenu.Enabled &= !_owner.IsBuilding && !_owner.Project.Team.IsOffline;
                    _btnCopy.Enabled &= !_owner.IsBuilding;
                }

                if (doc != null)
                {
                    SetOpenButtonsProperties(doc);
                }
                else
                {
                    _btnOpen.Image = Properties.Resources.OpenDoc;
                    _btnOpen.Text = Properties.Resources.sOpenDocument;
                    _btnOpenWith.Visible = false;
                    _btnConvertToXHTML.Visible = false;
                    _btnBatchConvertToXHTML.Visible = false;
                    _btnGenerate.Visible = false;
                }

                _btnGlossary.Visible = !_owner.ForVariables;
                _btnCollapseAll.Visible = !_owner.ForVariables;
                _btnExpandAll.Visible = !_owner.ForVariables;
                _separator1.Visible = !_owner.ForVariables;
                // The Glossary item is checked when the selected document is the project's
                // glossary.
                _btnGlossary.Checked = doc != null && doc == doc.Project.Properties.Glossary;
                bool showMultiuser = _owner.Project != null && _owner.Project.Team.Enabled;
                _btnSeparatorMultiUser.Visible = showMultiuser;
                _btnMultiUserMenu.Visible = showMultiuser;
                _btnAddNew.Visible = (D2HMainForm.IsEnterprise);
                _btnAddNewOnlyWord.Visible = (!D2HMainForm.IsEnterprise);
                base.OnOpening(e);
            }

            /// <summary>
            /// Verify returns true, so the menu is never kept open by this check.
            /// </summary>
            protected override void OnClosing(ToolStripDropDownClosingEventArgs e)
            {
                // verify only if user clicks neither ESC nor menu item
                // (for menu item - will be validated in OnItemClicked)
                if (!e.Cancel && e.CloseReason != ToolStripDropDownCloseReason.Keyboard && _owner.SelectedDocument != null)
                    e.Cancel = !Verify();
                base.OnClosing(e);
            }

            protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
            {
                this.Hide(); // to prevent two menus in the corner of the screen (one more input focus)
                base.OnClosed(e);
            }

            /// <summary>
            /// Items with a submenu keep the menu open so the submenu can show; any other item
            /// closes it before its action runs.
            /// </summary>
            protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
            {
                if (CanBeIgnored(e.ClickedItem))
                    return;

                if (!(e.ClickedItem is ToolStripMenuItem)
                    || (e.ClickedItem as ToolStripMenuItem).DropDownItems.Count <= 0)
                    this.Close();

                if (e.ClickedItem == _btnGlossary)
                {
                    SetGlossary(!_btnGlossary.Checked);
                }
                else if (e.ClickedItem == _btnOpen)
                {
                    // XHtml documents open in AsXHTML mode and all others in Default; no command
                    // is passed.
                    _owner.MainForm.OpenDocument(_owner.SelectedDocument, _owner.SelectedDocument.Type == DocumentType.XHtml ? D2HMainForm.OpenDocumentModes.AsXHTML : D2HMainForm.OpenDocumentModes.Default, null);
                }
                else if (e.ClickedItem == _btnConvertToXHTML)
                {
                    _owner.BatchConvertDocumentToXHTML(_owner.SelectedDocument);
                }
                else if (e.ClickedItem == _btnBatchConvertToXHTML)
                {
                    _owner.BatchConvertDocumentToXHTML();
                }
                else if (e.ClickedItem == _btnGenerate)
                {
                    _owner.Project.Plugins.GenerateDocument(_owner.SelectedDocument);
                }
                else if (e.ClickedItem == _btnExpandAll)
                {
                    _owner.TreeView.ExpandAll();
                }
                else if (e.ClickedItem == _btnCollapseAll)
                {
                    _owner.TreeView.CollapseAll();
                }
                else if (e.ClickedItem == _btnRemove)
                {
                    _owner.RemoveSelectedDocument();
                }
                else if (e.ClickedItem == _btnProperties)
                {
                    _owner.ShowProperties();
                }
                else if (e.ClickedItem == _btnRename)
                {
                    _owner.RenameSeletedDocument();
                }
				else if (e.ClickedItem == _btnAddNewOnlyWord)
				{
					_owner.AddNewDocument(DocumentType.Doc);
				}
				else if (e.ClickedItem == _btnAddExisting)
				{
					_owner.AddExistingDocuments(false);
				}
                else if (e.ClickedItem == _btnCopy && _owner.SelectedDocument != null)
                {
                    _owner.Copy();
                }

                base.OnItemClicked(e);
            }

            #region Helpers

            private void SetSingleTopic(bool single)
            {
                D2HDocument doc = _owner.SelectedDocument;
                if (doc != null && doc.Level > 1)
                    single = true;
            }

            /// <summary>
            /// Refused when the project glossary is shared. A single-topic document can become the
            /// glossary only if it has no structure children and the user agrees to make it
            /// multi-topic; passing false clears the glossary. The project is saved afterwards.
            /// </summary>
            private void SetGlossary(bool set)
            {
                D2HDocument activeDoc = _owner.SelectedDocument;
                if (activeDoc != null)
                {
                    if (!_owner.Project.Properties.IsAuthorGlossary)
                    {
						MessageBox.Show(Properties.Resources.sEditSharedGlossary, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (set && activeDoc.SingleTopic)
                    {
                        //glossary that references to another glossary can't be non-multi
                        if (activeDoc.GetStructureChildren().Count != 0)
                        {
                            MessageBox.Show(Properties.Resources.sCannotMakeGlossary, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        DialogResult res = MessageBox.Show(Properties.Resources.sMakeGlossarySingleTopic, Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (res)
                        {
                            case DialogResult.Yes:
                                activeDoc.SingleTopic = false;
                                _owner.Project.RaiseDocumentsChanged();
                                break;
                            case DialogResult.No:
                                return;
                            default: break;
                        }
                    }

                    _owner.TreeView.Glossary = set ? activeDoc : null;
                    _owner.Project.SaveChanges();
                }
            }

            /// <summary>
            /// Configures Open, Open With, the convert items and Generate for the document's kind:
            /// HTML source, XHTML source, pluggable, or otherwise the Word branch.
            /// </summary>
            private void SetOpenButtonsProperties(D2HDocument doc)
            {

                if (doc.IsHTMLSource())
                {
                    _btnConvertToXHTML.Visible = (XHTMLSupport.Mode != XHTMLMode.PerOutput) && D2HMainForm.IsEnterprise;
                    _btnBatchConvertToXHTML.Visible = (XHTMLSupport.Mode != XHTMLMode.PerOutput) && D2HMainForm.IsEnterprise;

                    // With no default editor the Open item is hidden. Otherwise it names the
                    // editor, shows its icon, and its Tag is replaced by the editor command.
                    HtmlEditor editor = _owner.MainForm.HtmlEditorsManager.GetDefaultHTMLEditorForDocument(doc.Editor);

                    if (editor == null)
                    {
                        _btnOpen.Visible = false;
                    }
                    else
                    {
                        _btnOpen.Visible = true;
                        _btnOpen.Text = Properties.Resources.sOpenDocumentWith + " " + editor.Name;
                        _btnOpen.Image = FileWorks.GetApplicationIcon(editor.Command);
                        _btnOpen.Tag = editor.Command;
                    }

                    _btnOpenWith.Visible = D2HMainForm.IsEnterprise;
                    _btnGenerate.Visible = false;

                    FillEditorsList(doc);
                }

                        else if (doc.IsXHTMLSource())
                        {
                            _btnOpen.Visible = true;
                            _btnOpen.Image = Properties.Resources.OpenDoc;
                            _btnOpen.Text = Properties.Resources.sOpenDocument;
                            _btnConvertToXHTML.Visible = false;
                            _btnBatchConvertToXHTML.Visible = false;
                            _btnOpenWith.Visible = false;
                            _btnGenerate.Visible = false;
                        }

                        else if (doc.Type == DocumentType.Pluggable)
                {
                    _btnOpen.Visible = true;
                    _btnOpen.Image = Properties.Resources.OpenDoc;
                    _btnOpen.Text = Properties.Resources.sOpenDocument;
                    _btnConvertToXHTML.Visible = false;
                    _btnBatchConvertToXHTML.Visible = false;
                    _btnOpenWith.Visible = false;
                    _btnGenerate.Visible = true;
                }
                else
                {
                    // word
                    _btnConvertToXHTML.Visible = (XHTMLSupport.Mode != XHTMLMode.PerOutput) && D2HMainForm.IsEnterprise;
                    _btnBatchConvertToXHTML.Visible = (XHTMLSupport.Mode != XHTMLMode.PerOutput) && D2HMainForm.IsEnterprise;
                    _btnOpenWith.Visible = false;
                    _btnGenerate.Visible = false;
                    // The Open item's Tag becomes the COM ProgID. It shows only when MSWordUtils
                    // reports an installation and uses the icon of that application's path.
                    if (MSWordUtils.Installed)
                    {
                        _btnOpen.Visible = true;
                        _btnOpen.Text = Properties.Resources.sOpenDocumentWithWord;
                        _btnOpen.Image = FileWorks.GetApplicationIcon(MSWordUtils.GetApplicationPath());
                        _btnOpen.Tag = Const.COMProgID.MSWord;
                    }
                    else
                    {
                        _btnOpen.Visible = false;
                    }
                }
            }

            #region Compatibility with old D2HContextMenu

            /// <summary>
            /// Rebuilt each time the menu opens. Only editors whose command file exists are listed,
            /// and the default editor is bold.
            /// </summary>
            private void FillEditorsList(D2HDocument doc)
            {
                HtmlEditorsManager hal = _owner.MainForm.HtmlEditorsManager;
                HtmlEditor editor = hal.GetDefaultHTMLEditorForDocument(doc.Editor);

                _btnOpenWith.DropDown.Items.Clear();
                foreach (HtmlEditor ed in hal.Editors)
                {
                    if (File.Exists(ed.Command))
                    {
                        ToolStripMenuItem item = (ToolStripMenuItem)_btnOpenWith.DropDown.Items.Add(ed.Name, FileWorks.GetApplicationIcon(ed.Command), new EventHandler(OnExternalEditorOpening));
                        item.Tag = ed.Command;
                        item.Font = new Font(_btnOpenWith.Font, ed == editor ? FontStyle.Bold : FontStyle.Regular);
                    }
                }
                // The separator depends on the configured editor count, not on how many were
                // listed. "Choose program" is always the last entry.
                if (hal.Editors.Count > 0)
                {
                    _btnOpenWith.DropDown.Items.Add(new ToolStripSeparator());
                }
                _btnOpenWith.DropDown.Items.Add(Properties.Resources.sChooseProgram, null, new EventHandler(OnChooseProgram));
            }
            #endregion

            private bool Verify()
            {
                return true;
            }

            #endregion
        }

        #endregion

        #region Private data

        /// <summary>
        /// Last used file names, overall and per HTML/Word slot, used to seed the create dialog.
        /// They start empty and are cleared when the project file name changes.
        /// </summary>
        string _lastFileName = string.Empty;
        string _lastWordFileName = string.Empty;
		string _lastHtmlFileName = string.Empty;

        /// <summary>
        /// Toolbar items created in the constructor; _btnAddNew also hosts the three type-specific
        /// menu items.
        /// </summary>
        private ToolStripDropDownButton _btnAddNew;
        private ToolStripMenuItem _btnAddNewHtml;
        private ToolStripMenuItem _btnAddNewXHtml;
        private ToolStripMenuItem _btnAddNewWord;
        private ToolStripButton _btnAddNewOnlyWord;
        private ToolStripButton _btnAddExisting;
        private ToolStripButton _btnRemove;
        private ToolStripButton _btnRename;
        private ToolStripButton _btnBatchConvertToXHTML;
		private ToolStripSeparator _separator;

		#endregion
    }
}
