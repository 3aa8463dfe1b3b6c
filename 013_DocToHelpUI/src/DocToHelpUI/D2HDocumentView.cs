using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using C1.Util;
using C1.Util.IO;
using C1.Win.C1DynamicHelp;
using C1.D2H;

using C1.D2H.Multiuser;
using C1.D2H.Multiuser.VersionControl;
using IO = C1.Util.IO.IO;
using Path = System.IO.Path;
using File = System.IO.File;

namespace DocToHelpUI
{
    /// <summary>
    /// Represents document collection view for D2H explorer.
    /// </summary>
    public class D2HDocumentView : DragTreeView, IForD2HmlLinkForm
    {
        /// <summary>
        /// Current project.
        /// </summary>
        protected D2HProject _project;

        /// <summary>
        /// Show only variable source documents (*.doc, *.htm).
        /// </summary>
        protected bool _forVariables;

        /// <summary>
        /// Show only variable source documents (*.doc, *.htm) of special type.
        /// </summary>
        protected bool _forBatchConvert;

        /// <summary>
        /// Indicates whether we are dropping files.
        /// </summary>
        protected bool _droppingFiles;

        private bool _allowTeamImages = false;
		
		/// <summary>
        /// Indicates whether documents can be dragged from the view.
        /// </summary>
        private bool _draggingEnabled = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public D2HDocumentView() : base()
        {
            // The image list is chosen before any node is created, so the image keys set by
            // UpdateNodeInfo resolve against it; UpdateImageList may swap it for the team list
            // later.
            ImageList = D2HDocument.GetImageList();
            // Node text is drawn by OnDrawNode through TreeNodeTextRender, so the owner-draw mode
            // must stay on for that override to run.
            DrawMode = TreeViewDrawMode.OwnerDrawText;
        }

        #region order updated
        event EventHandler _orderUpdated;

        /// <summary>
        /// Occurs when documents order updated.
        /// </summary>
        public event EventHandler OrderUpdated
        {
            add
            {
                _orderUpdated += value;
            }
            remove
            {
                _orderUpdated -= value;
            }
        }
        #endregion

        #region Public interface
        /// <summary>
        /// Gets or set associated project.
        /// </summary>
        [
        Browsable(false)
        ]
        public D2HProject Project
        {
            get
            {
                return _project;
            }
            set
            {
                _project = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether only variable source documents (*.doc, *.htm) are shown in tree view.
        /// </summary>
        public bool ForVariables
        {
            get
            {
                return _forVariables;
            }
            set
            {
                _forVariables = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether only variable source documents (*.doc, *.htm) of special types are shown in tree view.
        /// </summary>
        public bool ForBatchConvert
        {
            get 
            { 
                return _forBatchConvert; 
            }
            set 
            { 
                _forBatchConvert = value; 
            }
        }

        /// <summary>
        /// Show upxported team items with their own images.
        /// </summary>
        [
        DefaultValue(false)
        ]
        public bool AllowTeamImages
        {
            get { return _allowTeamImages; }
            set { _allowTeamImages = value; }
        }

        /// <summary>
        /// Gets or set the document associated with tree node.
        /// </summary>
        [
        Browsable(false)
        ]
        public D2HDocument SelectedDocument
        {
            get
            {
                if (SelectedNode == null) return null;
                return SelectedNode.Tag as D2HDocument;
            }

            set
            {
                SelectedNode = FindNode(value);
            }
        }

        /// <summary>
        /// Gets or set the document used to build glossary.
        /// </summary>
        [
        Browsable(false)
        ]
        public D2HDocument Glossary
        {
            get
            {
                try
                {
                    // Any failure reading the glossary, including a null Project, reads as "no
                    // glossary" rather than throwing.
                    return Project.Properties.Glossary;
                }
                catch
                {
                    return null;
                }
            }

            set
            {
                try
                {
                    // Reading through the property keeps the same failure handling; setting the
                    // same document again returns early, so no node is redrawn.
                    D2HDocument oldGlossary = Glossary;
                    if (oldGlossary == value)
                        return;
                    Project.Properties.Glossary = value;
                    // Both the old and the new glossary nodes are refreshed so only one shows the
                    // glossary state; either may be null.
                    UpdateNodeInfo(oldGlossary);
                    UpdateNodeInfo(value);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Populates the tree view.
        /// </summary>
        /// <returns>
        /// True if tree has been successfully populated.
        /// </returns>
        public override bool Populate()
        {
            // CheckPopulate can veto repopulating; the tree is then left as it was and false is
            // returned.
            if (!CheckPopulate()) return false;

            WaitCursor wait = null;
            if (MainForm != null)
            {

                wait = new WaitCursor(MainForm, Properties.Resources.sPopulateDocuments);
            }

            try
            {
                BeginUpdate();
                // The tree is rebuilt from scratch each time, so node state such as expansion is
                // not kept.
                Nodes.Clear();
                if (Project != null && Project.IsLoaded)
                {
                    UpdateImageList();
                    if (_forVariables)
                    {
                        foreach (D2HDocument doc in Project.Documents.GetVariables(true))
                        {
                            // In batch-convert mode only HTML and Word sources are listed; other
                            // variable documents are skipped.
                            if (!ForBatchConvert || doc.IsHTMLSource() || doc.IsWordSource())
                                Nodes.Add(CreateDocumentNode(doc));
                        }
                    }
                    else
                    {
                        foreach (D2HDocumentStructureEntry entry in Project.Documents.Structure.Hierarchy)
                        {
                            AddStructureEntry(entry, Nodes);
                        }
                    }
                }

                // Selecting the first node, or raising AfterSelect with no node when the tree is
                // empty, lets listeners refresh for the new content.
                if (Nodes.Count > 0)
                {
                    SelectedNode = Nodes[0];
                    Nodes[0].EnsureVisible();
                }
                else
                {
                    OnAfterSelect(new TreeViewEventArgs(null));
                }
                // Collapsing runs after the first node is selected and made visible, so the tree
                // opens with only top-level entries shown.
                CollapseAll();
                EndUpdate();
                // The flag is cleared only when populating completes; if an exception escapes, the
                // next call rebuilds again.
                _needPopulate = false;
            }
            finally
            {
                if (wait != null) wait.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Check wether selected source file is valid in respect of style definition (style source, output type etc.).
        /// </summary>
        /// <param name="fileNames">Names of selected source documents.</param>
        /// <param name="type">Type of selected source documents (if Unknown, evaluate from file names).</param>
        /// <returns>
        /// True if source files are valid.
        /// </returns>
        public bool CheckSourcePath(string[] fileNames, DocumentType type)
        {
            // With team mode on, every file must sit in a source folder of any type, or the whole
            // batch is refused before the per-type checks.
            if (Project.Team.Enabled)
            {
                foreach (string fileName in fileNames)
                {
                    if (!Project.IsSourceFolder(Path.GetDirectoryName(fileName), DocumentType.Unknown))
                    {
                        MessageBox.Show(Properties.Resources.sTeamDocOutSource, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }

            DocumentType docType;
            foreach (string fileName in fileNames)
            {
                // An explicit type applies to all files; with Unknown, each file's type comes from
                // its own name.
                docType = type != DocumentType.Unknown ? type : D2HDocument.GetDocumentType(fileName);
                if (docType == DocumentType.Html || docType == DocumentType.XHtml)
                {
                    if (!Project.IsSourceFolder(Path.GetDirectoryName(fileName), docType))
                    {
                        string Message = fileNames.Length == 1 ? Properties.Resources.sDocOutSource : Properties.Resources.sDocsOutSource;
                        // Answering Yes accepts the whole batch: the loop stops at the first
                        // out-of-folder file, so later files are not checked.
                        if(ShowInfoBox(Message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return false;

                        break;
                    }                    
                }
                else if(docType == DocumentType.Doc || docType == DocumentType.DocX || docType == DocumentType.Rtf || docType == DocumentType.DocM)
                {
                    if (!Project.IsSourceFolder(Path.GetDirectoryName(fileName), docType))
                    {
                        string Message = fileNames.Length == 1 ? Properties.Resources.sDocOutSourceWord : Properties.Resources.sDocsOutSourceWord;
                        if (ShowInfoBox(Message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return false;

                        break;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Adds document to the tree view at the specified position.
        /// </summary>
        /// <param name="document">Document to add.</param>
        /// <param name="pos">Insert position.</param>
        public void AddDocument(D2HDocument document, DocInsertPosition pos)
        {
            // The file is registered with the team before its node is created; the node goes in at
            // pos.Index, and the caller advances the index for the next document.
            Project.Team.AddDocument(document.FileName, true);
            TreeNode node = CreateDocumentNode(document);
            pos.Nodes.Insert(pos.Index, node);
        }

        /// <summary>
        /// Adds documents to the project and shows them in the view.
        /// </summary>
        /// <param name="files">Documents to add.</param>
        /// <returns>
        /// Added documents.
        /// </returns>
        public D2HDocument[] AddDocuments(string[] files)
        {
            // The default position follows the current selection, inserting after the selected
            // node at its level, or at the end of the root when nothing is selected.
            DocInsertPosition pos = new DocInsertPosition(this);
            return AddDocuments(files, pos, false, null, null, false);
        }

        /// <summary>
        /// Adds documents to the project and shows them in the mentioned position within the view.
        /// </summary>
        /// <param name="files">Documents to add.</param>
        /// <param name="position">Insert position.</param>
        /// <param name="singleTopic">Force use file per topic for output type reverse from style definition.</param>
        /// <param name="title">Title for added documents.</param>
        /// <param name="style">Style to be used for added documents.</param>
        /// <param name="checkSourcePath">Check wether selected source file is valid in respect of style definition (style source, output type etc.).</param>
        /// <returns>
        /// Added documents.
        /// </returns>
        public D2HDocument[] AddDocuments(string[] files, DocInsertPosition position, bool singleTopic, string title, D2HStyle style, bool checkSourcePath)
        {
            // With checkSourcePath set, a refused check or a No answer returns null rather than an
            // empty array, so callers must test for both.
            if (checkSourcePath && !CheckSourcePath(files, DocumentType.Unknown))
                return null;

            // Read-only files are prepared before the loop and set read-only again at the end; if
            // preparing them fails, nothing is added.
            string[] onlyReadList = Util.GetReadOnly(files);
            if (!Util.PrepareReadOnly(onlyReadList))
            {
                return null;
            }

            List<D2HDocument> added = new List<D2HDocument>();
            MSWordUtils word = MainForm.WordEditor;
            // Word is closed at the end only if this call found it not running; an editor that was
            // already open is left open.
            bool shouldClose = (word == null || !word.IsRunning());
            foreach (string file in files)
            {
                DocumentType type = D2HDocument.GetDocumentType(file);
                // Only Doc, Rtf, Html and XHtml files are added; other types, and files that no
                // longer exist, are skipped silently.
                switch (type)
                {
                    case DocumentType.Doc:
                    case DocumentType.Rtf:
                    case DocumentType.Html:
                    case DocumentType.XHtml:
                        break;
                    default:
                        continue;
                }
                if (File.Exists(file))
                {
                    D2HDocument document = AddDocument(file, singleTopic, position.Level, title, style, ref word);
                    if (document != null)
                    {
                        document.Variable = _forVariables;
                        AddDocument(document, position);
                        // Advancing the index keeps the added files in their input order at the
                        // insert position.
                        position.Index++;
                        added.Add(document);
                    }
                }
            }
            if (shouldClose && word != null)
                word.Close();

            Util.SetReadOnly(onlyReadList, true);

            D2HDocument[] result = new D2HDocument[added.Count];
            added.CopyTo(result);
            return result;
        }

        /// <summary>
        /// Remove document from the view and from the project.
        /// </summary>
        /// <param name="document">Document to remove.</param>
        public void RemoveDocument(D2HDocument document)
        {
            TreeNode removedNode = FindNode(document);

			// Deleting from the project and removing the node are each guarded, so a document
			// missing from either place is still handled without error.
			if(Project.Documents.Contains(document))
				Project.Documents.Delete(document);
            if (removedNode != null)
                RemoveNode(removedNode);
            
            // Listeners are told the order changed even when nothing was found to remove.
            OnOrderUpdated(EventArgs.Empty);
        }

        private bool RenameFile(string oldFileName, string newFileName)
        {
            try
            {
                // Any failure to move the file is reported as false instead of an exception.
                File.Move(oldFileName, newFileName);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Changes name for the specified document.
        /// </summary>
        /// <param name="document">Document.</param>
        /// <param name="name">New name.</param>
        /// <param name="changeTitle">Whether to change title for the document.</param>
        /// <param name="e">Exception.</param>
        /// <returns>
        /// True if name has been changed.
        /// </returns>
        public bool RenameDocument(D2HDocument document, string name, bool changeTitle, out Exception e)
        {
            e = null;

            bool backup_doconly_flag = false;
            string oldFileName = "";
            string newFileName = "";
            
            try
            {
                oldFileName = document.FileName;
                newFileName = Path.Combine(Path.GetDirectoryName(oldFileName), name);

                // The team check runs before any file is touched; it can refuse the new name and
                // returns its reason in e.
                if (!Project.Team.CanAddDocument(newFileName, false, out e))
                    return false;

                VersionControlProvider provider = _project.Team.GetVersionControlProvider();
                // The version-control provider whose Id is "@TFS" gets its own path for the
                // doc-only file below.
                bool use_tfs = (provider != null) && (provider.Id == "@TFS");

                // move files if applicable
                if (String.Compare(oldFileName, newFileName, true) != 0)
                {
                    // if using TFS, we need to move doc-only file to its backup location manually

                    if (use_tfs && File.Exists(newFileName) && !File.Exists(oldFileName))
                        backup_doconly_flag = RenameFile(newFileName, oldFileName);

                    // If the team rename fails, a doc-only file moved back to the old name just
                    // before is returned to the new name, leaving the disk as it was found.
                    if (!Project.Team.RenameDocument(oldFileName, newFileName))
                    {
                        if (backup_doconly_flag)
                            RenameFile(oldFileName, newFileName);

                        return false;
                    }
                }

                // rename document in the project
                if (changeTitle)
                {
                    // Under that provider the files were already moved by the team rename, so only
                    // the stored path is updated; otherwise SetFileTitle renames the file and its
                    // backup.
                    if (use_tfs)
                    {
                        // set-up doconly file path
                        document.FileName = newFileName;
                    }
                    else
                    {
                        // rename actual file and its backup
                        if (!document.SetFileTitle(name))
                            return false;
                    }
                }
                else
                    document.FileName = newFileName;

                UpdateNodeInfo(document);

                return true;
            }
            catch (Exception exc)
            {
                e = exc;

                // The same doc-only move is undone on an exception, but only once both names were
                // computed.
                if (backup_doconly_flag && !String.IsNullOrEmpty(oldFileName) && !String.IsNullOrEmpty(newFileName))
                    RenameFile(oldFileName, newFileName);

                return false;
            }
        }

        /// <summary>
        /// Updates documents order in the project based upon the view order.
        /// </summary>
        public void UpdateDocumentsOrder()
        {
            UpdateDocumentsOrder(false);
        }

        /// <summary>
        /// Updates documents order in the project based upon the view order.
        /// </summary>
        /// <param name="forceSave">Enforce automatic check-in.</param>
        public void UpdateDocumentsOrder(bool forceSave)
        {
            // Orders are numbered depth-first from 1, e.g. roots A, B with A having child C give
            // A=1, C=2, B=3.
            UpdateDocumentsOrder(Nodes, 1);
            // The structure is reset both before and after saving, so the OrderUpdated listeners
            // and later readers each see it rebuilt from the new orders.
            Project.Documents.ResetStructure();
            OnOrderUpdated(EventArgs.Empty);
            // The argument is inverted: forceSave true passes false to SaveChanges.
            Project.SaveChanges(!forceSave);
            Project.Documents.ResetStructure();
        }

        /// <summary>
        /// Updates properties of all nodes in the view.
        /// </summary>
        public override void UpdateNodesInfo()
        {
            UpdateImageList();
            base.UpdateNodesInfo();
        }

        /// <summary>
        /// Updates specified node properties.
        /// </summary>
        /// <param name="node">Node to update.</param>
        public override void UpdateNodeInfo(TreeNode node)
        {
            D2HDocument doc = (D2HDocument)node.Tag;
            bool valid = doc.StyleIsValid();
            // An invalid style shows red and swaps the tooltip and text for the style-error
            // resources; valid nodes take their colour from the team state.
            node.ForeColor = valid ? D2HTeam.GetItemColor(doc) : Color.Red;

            // Team images are used only when team mode is on and online; this condition must match
            // UpdateImageList, or the keys would miss the current image list.
            String imageKey = _allowTeamImages && Project.Team.Enabled && !Project.Team.IsOffline
                ? doc.GetTeamImageKey() : doc.GetImageKey();

            // Batch-convert mode uses the "Conv" variant of each image key, so both variants must
            // exist in the image list.
            node.ImageKey = node.SelectedImageKey = ForBatchConvert ? imageKey + "Conv" : imageKey;
            node.ToolTipText = valid ? doc.GetToolTipText(_allowTeamImages) : Properties.Resources.sDocToolTipErrorChangeStyle;
            SetNodeText(node, valid ? doc.FileTitle : Properties.Resources.sDocTitleErrorChangeStyle + doc.FileTitle);
        }

        /// <summary>
        /// Returns true when the given node can be moved.
        /// </summary>
        /// <param name="node">Node to check.</param>
        public virtual bool CanMoveNode(TreeNode node)
        {
            D2HDocument doc = (node == null ? null : node.Tag as D2HDocument);
            if (doc == null)
                return false;

            bool valid = true;

            // Only items the author owns can be moved; moving others is refused with a warning.
            if (!doc.IsAuthorItem)
            {
                MessageBox.Show(Properties.Resources.sMoveTeamItem, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                valid = false;
            }

            return valid;
        }
        #endregion

        #region IForD2HmlLinkForm Members

        /// <summary>
        /// Gets current selected document.
        /// </summary>
        public D2HDocument CurrentDocument
        {
            get
            {
                return this.SelectedDocument;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether TOC item can be dragged to other controls or applications.
        /// </summary>
        public bool DraggingEnabled
        {
            get { return _draggingEnabled; }
            set { _draggingEnabled = value; }
        }
        #endregion

        #region overridable methods
        /// <summary>
        /// Fires when documents order updated.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected virtual void OnOrderUpdated(EventArgs e)
        {
            if (_orderUpdated != null)
                _orderUpdated(this, e);
        }
        #endregion

        #region private events handlers
        /// <summary>
        /// Update project documents order after item dragged to new position.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnItemMoved(TreeViewEventArgs e)
        {
            // HACK: force check-in to save doc nodes properly
            UpdateDocumentsOrder(true);
            base.OnItemMoved(e);
        }

        /// <summary>
        /// Draws nodes supports special image rectangle needed for DirectX text drawing (see TreeNodeTextRender class).
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            TreeNodeTextRender.DrawNodeText(e);
            base.OnDrawNode(e);
        }

        /// <summary>
        /// Start node editing.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            if (!e.CancelEdit && LabelEdit)
            {
                // The cast throws if the tag is not a document; only a null tag cancels the edit.
                D2HDocument doc = (D2HDocument)e.Node.Tag;
                if (doc == null)
                    e.CancelEdit = true;
                else if (!doc.IsAuthorItem)
                {
                    MessageBox.Show(Properties.Resources.sEditSharedItem, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                    e.CancelEdit = true;
                }
            }

            base.OnBeforeLabelEdit(e);
        }

        /// <summary>
        /// Check whether target node can be moved to. Overriden to check role team rights.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCheckDropTarget(TreeViewCancelEventArgs e)
        {
            // A single-topic document being dragged may only land on other single-topic documents
            // or empty space.
            if (DraggingNode && SelectedDocument != null && SelectedDocument.SingleTopic)
            {
                if (e.Node != null)
                {
                    D2HDocument doc = (D2HDocument)e.Node.Tag;
                    if (!doc.SingleTopic)
                    {
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                // restrict dropping files unto tree
                e.Cancel = e.Node != null;
            }

            base.OnCheckDropTarget(e);
        }

        /// <summary>
        /// Adds current selected document to the drag and drop list.
        /// </summary>
        /// <param name="e">DragEventArgs</param>
        protected override void OnStartDrag(DragEventArgs e)
        {
            if (!_draggingEnabled){ return; }
            if (SelectedDocument != null)
            {
                D2HmlDragAndDrop.AddLinksToDataObject(this.SelectedDocument, e.Data);
                // The file path is also offered as a file drop so other applications can take the
                // document.
                e.Data.SetData(DataFormats.FileDrop, new String[] { SelectedDocument.FileName });
            }
			
            base.OnStartDrag(e);
        }

        /// <summary>
        /// Fires when drag enter view to check for supported files types.
        /// </summary>
        /// <param name="drgevent"></param>
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            if (!_draggingEnabled){ return; }
            _droppingFiles = false;
            if (!DraggingNode)
            {
                string[] files = drgevent.Data.GetData(DataFormats.FileDrop) as string[];
                if (files != null)
                {
                    _droppingFiles = true;
                    // One unsupported file refuses the whole drop, not just that file.
                    foreach (string file in files)
                    {
                        switch (D2HDocument.GetDocumentType(file))
                        {
                            case DocumentType.Doc:
                            case DocumentType.Rtf:
                            case DocumentType.Html:
                            case DocumentType.XHtml:
                                break;
                            default:
                                _droppingFiles = false;
                                break;
                        }
                    }
                    if (_droppingFiles)
                    {
                        // Drops are accepted as copies only; a move is never offered for external
                        // files.
                        drgevent.Effect = drgevent.AllowedEffect & DragDropEffects.Copy;
                    }
                }
            }
            base.OnDragEnter(drgevent);
        }

        /// <summary>
        /// Fires when drag enter view to check for supported files types.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragOver(DragEventArgs e)
        {
            // Moves and copies are offered only when the data holds a tree node or a file list.
            AllowedEffect = (e.Data.GetDataPresent(typeof(TreeNode)) || e.Data.GetDataPresent(DataFormats.FileDrop)) ? DragDropEffects.Move | DragDropEffects.Copy : DragDropEffects.None;

            if (!DraggingNode && DropTarget.IsValid)
            {
                if (_droppingFiles)
                {
                    e.Effect = e.AllowedEffect & DragDropEffects.Copy;
                }
            }
            base.OnDragOver(e);
        }

        /// <summary>
        /// Fires when drag and drop finish to insert new dropped documents into tree view.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragDrop(DragEventArgs e)
        {
            if (!DraggingNode)
            {
                if (DropTarget.IsValid)
                {
                    if (_droppingFiles)
                    {
                        string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
                        if (files != null)
                        {
                            int index = DropTarget.Index;
                            // Dropped files go one level below the drop target's level.
                            int level = DropTarget.Level + 1;
                            TreeNodeCollection nodes = DropTarget.Nodes;
                            DocInsertPosition pos = new DocInsertPosition(this, level, nodes, index);

                            // Level 0 sends the insert to the end of the root in variable mode; no
                            // project is passed, so the glossary rule is not applied here.
                            pos.Update(ForVariables ? 0 : 1, null);
                            D2HDocument[] added = AddDocuments(files, pos, false, null, null, true);
                            if (added != null && added.Length > 0)
                            {
                                UpdateDocumentsOrder(true);
                            }
                        }
                    }
                }
            }
            else
            {
                if (DropTarget.IsValid)
                {
                    // A drag of a node the author may not move clears the data, so the base drop
                    // does nothing.
                    if (!CanMoveNode((TreeNode)e.Data.GetData(typeof(TreeNode))))
                    {
                        e.Data.SetData(null);
                    }
                }
            }

            base.OnDragDrop(e);
        }

        private DialogResult ShowInfoBox(string Info, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Once the user asks not to be asked again, the saved answer is used and the box is no
            // longer shown; a No answer is never saved.
            if (Properties.Settings.Default.ShowWrongFilePathMessage == DialogResult.None)
            {
                using (InfoBox ib = new InfoBox())
                {
                    ib.NotShowAgainEnabled = true;
                    ib.Caption = Properties.Resources.sApplicationName;

                    DialogResult ret = ib.Show(MainForm, Info, buttons, icon);

                    if (ib.NotShowAgain && ret != DialogResult.No)
                        Properties.Settings.Default.ShowWrongFilePathMessage = ret;

                    return ret;
                }
            }
            else
                return DialogResult.Yes;
        }
        #endregion

        #region private methods
        private void AddStructureEntry(D2HDocumentStructureEntry entry, TreeNodeCollection nodes)
        {
            D2HDocument doc = entry.Document;
            // In batch-convert mode, non-HTML and non-Word entries get no node, but their children
            // are still added to the parent collection, raising them one level.
            TreeNode node = ((_forBatchConvert && (!doc.IsHTMLSource())) && (!doc.IsWordSource())) ? null : CreateDocumentNode(doc);            
            if (entry.Children != null)
            {
                // recursively process child nodes
                foreach (D2HDocumentStructureEntry child in entry.Children)
                {
                    AddStructureEntry(child, node == null ? nodes : node.Nodes);
                }
            }
            // The node is added after its children are built, so each subtree is complete when it
            // enters the tree.
            if (node != null)
                nodes.Add(node);
        }

        private TreeNode CreateDocumentNode(D2HDocument doc)
        {
            TreeNode node = new TreeNode();
            node.Tag = doc;
            UpdateNodeInfo(node);
            return node;
        }

        private D2HDocument AddDocument(string fileName, bool singleTopic, int level, string title, D2HStyle style, ref MSWordUtils word)
        {
            WaitCursor wait = null;
            if (MainForm != null)
                wait = new WaitCursor(MainForm, string.Format(Properties.Resources.sAddingDocument, Path.GetFileName(fileName)));
            try
            {
                AttachProjectProperties(fileName, ref word);
                return Project.Documents.Add(fileName, singleTopic, level, title, style);
            }
            finally
            {
                if (wait != null)
                    wait.Dispose();
            }
        }

        /// <summary>
        /// Word and RTF files get project properties written through Word; HTML files get a link to
        /// the project's default stylesheet.
        /// </summary>
        private void AttachProjectProperties(string fileName, ref MSWordUtils word)
        {
            DocumentType type = D2HDocument.GetDocumentType(fileName);
            if (type == DocumentType.Doc || type == DocumentType.Rtf)
            {
                string path = Path.GetDirectoryName(fileName);
                string projectPath = IO.GetRelativePath(Project.FileName, path);
                string defaultTemplate = Project.GetDefaultTemplatePath();
                defaultTemplate = (defaultTemplate != null && File.Exists(defaultTemplate)) ? defaultTemplate : null;
                // A copy of the document already open is updated and closed; otherwise the shared
                // Word instance is made or reused through the ref parameter, so the caller can
                // close it once.
                MSWordUtils oldDoc = MSWordUtils.Bind(fileName);
                if (oldDoc != null)
                {
                    oldDoc.SetProjectProperties(fileName, projectPath, defaultTemplate);
                    oldDoc.Close();
                }
                else
                {
                    if (word == null || !word.IsRunning())
                        word = MSWordUtils.Create(null, true, false);
                    word.SetProjectProperties(fileName, projectPath, defaultTemplate);
                }
            }
            else if (type == DocumentType.Html)
            {
                string cssPath = Project.GetDefaultStyleSheetPath(true, true, false);
                if (!String.IsNullOrEmpty(cssPath))
                {
                    // HACK: save default project CSS if it has been updated outside
                    MainForm.CheckCSS(Project.GetDefaultStyleSheetPath(false, true, false));

                    // add link to project default css
                    if (!Tools.AttachCSS(fileName, cssPath, Properties.Resources.sDefaultCSSTitle))
                        MessageBox.Show(Properties.Resources.sAttachCSSError, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private int UpdateDocumentsOrder(TreeNodeCollection nodes, int startOrder)
        {
            foreach (TreeNode node in nodes)
            {
                D2HDocument doc = (D2HDocument)node.Tag;
                doc.Order = startOrder++;
                // A document's level is the node's depth plus one, so root documents have level 1.
                doc.Level = (node.Level + 1);
                UpdateNodeInfo(node);

                // The next free number comes back from the child call, so numbering continues
                // after the subtree.
                startOrder = UpdateDocumentsOrder(node.Nodes, startOrder);

            }
            return startOrder;
        }

        private void UpdateImageList()
        {
            int indent = Indent;
            int defaultImageWidth = ImageList.ImageSize.Width;
            ImageList = _allowTeamImages && Project.Team.Enabled && !Project.Team.IsOffline ? 
                D2HDocument.GetTeamImageList() : D2HDocument.GetImageList();
            // The indent shifts by half the change in image width, so text stays aligned, e.g. 16
            // to 20 pixels adds 2.
            Indent = indent + (ImageList.ImageSize.Width - defaultImageWidth) / 2;
        }

        #endregion

        #region IForD2HmlLinkForm Members

        /// <summary>
        /// Gets current form.
        /// </summary>
        public Control ThisControl
        {
            get { return (Control)this; }
        }

        /// <summary>
        /// Select the document of the given item in the view.
        /// Calls the protected method FindNode to do it.
        /// </summary>
        /// <param name="obj">The document, topic or link tag to be selected.</param>
        /// <param name="savePosition">Specifies if the previous scrool position is saved.</param>
        public void SelectItem(object obj, bool savePosition)
        {
            if (obj == null)
            {
                SelectedNode = null;
                return;
            }
            
            D2HDocument doc = null;
            if (obj is D2HDocument)
            {
                doc = (obj as D2HDocument);
                // With savePosition, choosing the document already current does nothing, so the
                // scroll position stays.
                if (savePosition && this.CurrentDocument == doc)
                {
                    return;
                }
            }
            else if (obj is D2HTopic)
            {
                doc = (obj as D2HTopic).Document;
            }
            else if (obj is D2HLinkTag)
            {
                // For a link tag the document is found through its topic; other object types give
                // a null selection.
                doc = ((D2HLinkTag)obj).Topic.Document;
            }
            this.SelectedDocument = doc;
        }
        
        /// <summary>
        /// Gets the selected document in the view.
        /// </summary>
        public virtual object SelectedItem { get { return CurrentDocument; } }

        /// <summary>
        /// Gets the text for D2H Link tag. For the D2HDocumentView it returns Empty
        /// </summary>
        public string CurrentTagText { get { return String.Empty; } }

        /// <summary>
        /// Gets the text for D2H Link document. When initialized the LinkDialog this value is used to set the LinkDocTextBox.Text.
        /// </summary>
        public string CurrentDocText { get { return SelectedDocument != null ? SelectedDocument.Name : String.Empty; } }
        #endregion
    }
}
