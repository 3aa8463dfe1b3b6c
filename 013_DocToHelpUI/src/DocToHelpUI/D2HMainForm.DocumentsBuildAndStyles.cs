/*
 * Part of the main ribbon form. It saves the project and documents, renames and removes documents,
 * and exposes the form's panels and tab pages. It keeps the editor ribbon in step with the
 * selected tab, refreshes local CSS copies from newer default sheets, and runs builds and target
 * previews. It also handles spell checking, the options dialog, message boxes and the status bar.
 * Most members share the loaded project, the document tab control and the _isBuilding flag. Build
 * and view calls set that flag and call UpdateControls before the engine runs, and they reset both
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.IO;
using System.Drawing.Drawing2D;
using System.Security.Principal;
using System.Security.Permissions;
using System.Globalization;

using C1.D2H;
using C1.D2H.Multiuser;
using C1.D2H.Multiuser.VersionControl;

using DocToHelpUI.Properties;
using Resources = DocToHelpUI.Properties.Resources;

using C1.D2H.Gui;
using C1.D2H.Gui.Dialogs;

using C1.Win.C1Ribbon;
using C1.Util;
using C1.Win.C1Report;
using C1.Win.C1Editor;
using C1.Win.C1SpellChecker;

using Microsoft.Win32;
using System.Globalization;
using CSSEditor.CSSModel;
using C1.Win.C1DynamicHelp;

using System.Web;

namespace DocToHelpUI
{
	public partial class D2HMainForm : C1RibbonForm
	{
        public void SaveProjectAs()
        {
            // Save As runs only for a loaded project, and only after every open document has been
            // closed or confirmed.
            if (_project != null && _project.IsLoaded && ConfirmCloseAllDocuments())
            {
                using (D2HSaveProjectAs form = new D2HSaveProjectAs(_project))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        // The copy is already written when the dialog returns OK. This prompt only
                        // decides whether the copy becomes the open project through OpenProject.
                        if (MessageBox.Show(Resources.sCloseProjectAndOpenCopy, Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            OpenProject(form.FileName);
                        }
                    }
                }
            }
        }

        public void SaveDocument()
        {
            XHTMLEditor editor = GetActiveEditor();
            // Unchanged documents are skipped. A failing Save is shown as an error box instead of
            // being thrown to the ribbon handler.
            if (editor != null && editor.DocumentDirty)
            {
                try
                {
                    editor.Save();
                }
                catch (Exception x)
                {
                    MsgBox(x.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        public void SaveDocumentAs()
        {
            XHTMLEditor editor = GetActiveEditor();
            if (editor != null)
            {
                try
                {
                    DialogResult result = DialogResult.Yes;
                    // A stored value of None means the warning should still be asked. Any other
                    // stored value is reused without a prompt.
                    if (Settings.Default.ShowSaveAsMessage == DialogResult.None)
                    {
                        using (InfoBox infoBox = new InfoBox())
                        {
                            infoBox.NotShowAgainEnabled = true;
                            infoBox.Caption = Resources.sApplicationName;
                            result = infoBox.Show(this, Resources.sSaveAsMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            // A No answer is never stored, even with "don't show again" ticked, so
                            // the prompt keeps appearing. Only Yes can be remembered and then
                            // skips the prompt.
                            if (infoBox.NotShowAgain && result != DialogResult.No)
                            {
                                Settings.Default.ShowSaveAsMessage = result;
                            }
                        }
                    }

                    if (result == DialogResult.Yes)
                    {
                        editor.SaveAs();
                    }
                }
                catch (Exception x)
                {
                    MsgBox(x.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        public bool RenameDocument(D2HDocument doc, D2HProjectPanel panel, string name, bool changeTitle)
        {
            Exception x;
            // The tree view does the rename. A false result with a null exception means no error
            // is shown to the user, but the method still returns false.
            if (!panel.TreeView.RenameDocument(doc, name, changeTitle, out x))
            {
                if (x != null)
                {
                    ShowException(Resources.sCannotRenameFile, x);
                }
                return false;
            }

            DragTabPage tabPage = tabControl.TabPages.Find(doc.ID);
            if (tabPage != null)
            {
                // When the title changes, the open tab is relabelled. Otherwise the tab is removed
                // from the tab control.
                if (changeTitle)
                {
                    tabPage.Text = doc.FileTitle;
                }
                else
                {
                    tabControl.TabPages.Remove(tabPage);
                }
            }

            return true;
        }

        public bool RemoveDocument(D2HDocument doc, D2HProjectPanel panel)
        {
            List<D2HDocumentStructureEntry> children = doc.GetStructureChildren();

            // Six prompts are possible. Plural prompts are used when the document has structure
            // children. Team prompts are used when team mode is on, and the Delete variants when
            // the file is added in the team store. For example, a team-enabled document with no
            // children that is not yet added gets sRemoveTeamFilePrompt.
            string prompt = ((children == null || children.Count == 0)
                ? (Project.Team.Enabled
                    ? (Project.Team.IsAdded(doc.FileName)
                        ? Resources.sDeleteTeamFilePrompt
                        : Resources.sRemoveTeamFilePrompt)
                    : Resources.sRemoveFilePrompt)
                : (Project.Team.Enabled
                    ? (Project.Team.IsAdded(doc.FileName)
                        ? Resources.sDeleteTeamFilesPrompt
                        : Resources.sRemoveTeamFilesPrompt)
                    : Resources.sRemoveFilesPrompt));

            prompt = string.Format(prompt, Path.GetFileName(doc.FileTitle));
            if (MsgBox(prompt, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }

            // The parent and every child are closed before any team removal. Their file names are
            // collected so the children can be removed only if the parent succeeds.
            CloseDocument(doc, false);
            List<string> removeFilesCollection = new List<string>();
            if (children != null)
            {
                foreach (D2HDocumentStructureEntry child in children)
                {
                    CloseDocument(child.Document, false);
                    removeFilesCollection.Add(child.Document.FileName);
                }
            }

            // The tree, the child removals, the dirty targets and the saved changes all depend on
            // the parent's team removal succeeding. On failure, the closed tabs stay closed and
            // the method returns false.
            bool ok = Project.Team.RemoveDocument(doc.FileName);
            if (ok)
            {
                panel.TreeView.RemoveDocument(doc);
                foreach (string s in removeFilesCollection)
                {
                    Project.Team.RemoveDocument(s);
                }

                Project.SetDirtyTargets(true);

                Project.SaveChanges(false);
            }

            return ok;
        }

        public bool IsWordDocumentOpened(DocumentType type, string fileName)
        {
            // Only the four Word-family types are checked. Any other type, or a machine without
            // Word, returns false.
            switch (type)
            {
                case DocumentType.Doc:
                case DocumentType.DocM:
                case DocumentType.DocX:
                case DocumentType.Rtf:
                    if (MSWordUtils.Installed)
                    {
                        // Bind returns non-null when it can attach to the named file. Close is
                        // then called on the bound wrapper before reporting the file as open.
                        MSWordUtils word = MSWordUtils.Bind(fileName);
                        if (word != null)
                        {
                            word.Close();
                            return true;
                        }
                    }
                    break;
            }
            return false;
        }

        public MSWordUtils WordEditor
        {
            get { return _WordEditor; }
            set { _WordEditor = value; }
        }

		public NavigationPane NavigationPane
		{
			get { return navigationPane; }
		}

		public D2HProjectPanel ProjectPanel
		{
			get { return projectPanel; }
		}

		public D2HTocPanel TocPanel
		{
			get { return tocPanel; }
		}

		public D2HIndexPanel IndexPanel
		{
			get { return indexPanel; }
		}

		public D2HRelationsPanel RelationsPanel
		{
			get { return relationsPanel; }
		}

		public Control SelectedPanel
		{
			// Returns the first control hosted in the selected navigation item, or null when no
			// item is selected or the item is empty.
			get
			{
				NavigationPaneItem item = navigationPane.SelectedItem;
				return item != null && item.Controls.Count > 0 ? item.Controls[0] : null;
			}
			set
			{
				// Reference comparison maps each of the four known panels to its navigation item.
				// Any other value is ignored and leaves the selection unchanged.
				if (ReferenceEquals(value, projectPanel))
				{
					navigationPane.SelectedItem = _toolProject;
				}
				else if (ReferenceEquals(value, tocPanel))
				{
					navigationPane.SelectedItem = _toolToc;
				}
				else if (ReferenceEquals(value, indexPanel))
				{
					navigationPane.SelectedItem = _toolIndex;
				}
				else if (ReferenceEquals(value, relationsPanel))
				{
					navigationPane.SelectedItem = _toolRelations;
				}
			}
		}

		public DragTabControl TabControl
		{
			get { return tabControl; }
		}

		public RibbonTab ProjectRibbonTab { get { return ribbonTabProject; } }

		public D2HOutputPage OutputPage
		{
			get { return _outputPage; }
		}

		public D2HTopicsPage TopicsPage
		{
			get { return _topicsPage; }
		}

        public D2HTeamPage TeamPage
        {
            get { return _teamPage; }
        }

		public D2HVariablePage VariablesPage
		{
			// The variables page is found by its fixed key, so this is null whenever that page is
			// not open.
			get { return tabControl.TabPages.Find("_d2h_variables_page") as D2HVariablePage; }
		}

		public DragTabPage SelectedPage
		{
			get { return tabControl.SelectedTab; }
			set { tabControl.SelectedTab = value; }
		}

        internal CSSEditor.StyleRulesCollectionDockControl StyleRulesCollectionDockControl
        {
            get { return _styleRulesCollectionDockControl; }
        }

        public D2HDynamicHelpPanel HelpPanel
        {
            get { return _helpPanel; }
        }

        public void ShowHelp()
        {
            // The parameterless overload does not make the help panel visible. It only updates the
            // topic for the active control.
            ShowHelp(false, DisplayTarget.HelpPanel);
        }

        public void ShowHelp(bool showHelpPanel, DisplayTarget target)
        {
            if (showHelpPanel)
            {
                _helpPanel.Visible = true;
            }

            try
            {
                _helpPanel.c1DynamicHelp1.ShowTopicForActiveControl(target);
            }
            catch (Win32Exception x)
            {
                // A missing help file (ERROR_FILE_NOT_FOUND) is silently ignored. Every other
                // Win32 error is rethrown.
                if (x.NativeErrorCode != Win32ErrorCodes.ERROR_FILE_NOT_FOUND)
                {
                    throw;
                }
            }
        }

        public void UpdateRibbonEditorState(bool selectEditorTab)
        {
            if (tabControl == null)
            {
                return;
            }

            XHTMLEditor editor = null;
            D2HDocumentPage documentPage = tabControl.SelectedTab as D2HDocumentPage;
            if (documentPage != null && documentPage.Editor != null)
            {
                editor = documentPage.Editor;
                // A document shown in quick mode is switched to full mode as soon as its tab
                // becomes the selected one.
                if (editor.IsQuickMode)
                {
                    editor.SwitchToFullMode();
                }
            }

            if (_ribbonHandlerEditor != null)
            {
                // The handler's editor is replaced only by a real editor, or by null when no
                // documents are open. Selecting a non-document tab while documents are open keeps
                // the last editor attached. Tab enabling still receives the null editor.
                if (editor != null || !HasOpenDocuments())
                {
                    _ribbonHandlerEditor.Editor = editor;
                }
                _ribbonHandlerEditor.SetTabsEnabled(editor, selectEditorTab);
            }
        }

        public void CheckAllCSS(bool silentMode)
        {
            // The project default sheet is checked with the caller's silent flag. Each target
            // sheet goes through CheckCSS(string), which always prompts.
            CheckLocalDefaultCSS(silentMode);

            foreach (D2HTarget target in _project.Targets)
            {
                // Both sides are cast so that DataRowWrapper's own inequality operator decides
                // whether the target has a style sheet.
                if ((DataRowWrapper)target.StyleSheet != (DataRowWrapper)null)
                {
                    CheckCSS(target.StyleSheet.FileName);
                }
            }
        }

        public void CheckLocalDefaultCSS()
        {
            CheckLocalDefaultCSS(false);
        }

        public void CheckLocalDefaultCSS(bool silentMode)
        {
            CheckLocalDefaultCSS(_project, silentMode);
        }

        private void CheckLocalDefaultCSS(D2HProject project, bool silentMode)
        {
            if (project != null && project.Properties != null && project.Properties.DefaultStyleSheet != null)
            {
                CheckCSS(project, project.Properties.DefaultStyleSheet.FileName, silentMode);
            }
        }

        public void CheckInternalCSS()
        {
            if (_project != null)
            {
                // The internal template sheet from the installation CSS folder is checked in
                // silent mode, so no prompts or warnings appear.
                CheckCSS(_project, Path.Combine(C1.D2HGlobals.Installation.DefaultCSSFilesPath, Const.HTMLTemplates.Internal), true);
            }
        }

        public void CheckLocalActiveTargetCSS()
        {
            if (_project != null && _project.ActiveTarget != null && _project.ActiveTarget.StyleSheet != null)
            {
                CheckCSS(_project.ActiveTarget.StyleSheet.FileName);
            }
        }

        public void CheckCSS(string fileName)
        {
            CheckCSS(_project, fileName, false);
        }

        /// <summary>
        /// Keeps a project's local copy of a style sheet in step with its default sheet, then walks
        /// up its base-sheet chain through recursion. It does nothing outside the Enterprise
        /// edition or for an empty name.
        /// </summary>
        private void CheckCSS(D2HProject project, string fileName, bool silentMode)
        {
            if (!IsEnterprise)
            {
                return;
            }

            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // The default is looked up first in the installation CSS folder by file name only. If
            // it is not there, the project's non-local path is used. With neither present, there
            // is nothing to compare against.
            string defaultFile = Path.Combine(C1.D2HGlobals.Installation.DefaultCSSFilesPath, Path.GetFileName(fileName));
            if (!File.Exists(defaultFile))
			{
				defaultFile = project.GetStyleSheetPath(fileName, false, false, false);
				if(!File.Exists(defaultFile))
				{
					return;
				}
			}
            string localFile = project.GetStyleSheetPath(fileName, true, false, false);
            bool localExists = File.Exists(localFile);
            // A missing local copy is requested through GetStyleSheetPath with the last three
            // flags set. It is then added to the team store unless the store already tracks it.
            if (!localExists)
            {
                project.GetStyleSheetPath(fileName, true, true, true);

                if (!Project.Team.Contains(localFile))
                {
                    Project.Team.AddDocument(localFile, true);
                }
            }
            else if (File.GetLastWriteTimeUtc(defaultFile) > File.GetLastWriteTimeUtc(localFile))
            {
                // A newer default is applied only once per file per project unless declined. Files
                // in CssNotToUpdate, which are added after a No answer or a failed check-out, are
                // skipped.
                if (!project.CssNotToUpdate.Contains(localFile))
                {
                    bool managed = project.Team.Contains(localFile);
                    bool checkedOutByCurrentUser = false;
                    if (managed)
                    {
                        checkedOutByCurrentUser = project.Team.IsCheckedOutByCurrentUser(localFile) || project.Team.IsAdded(localFile);
                    }

                    // Builds "folder\file" for the prompt. For example, C:\P\Styles\a.css becomes
                    // Styles\a.css.
                    string parentDirName = Path.Combine(Path.GetFileName(Path.GetDirectoryName(localFile)), Path.GetFileName(localFile));

                    // In silent mode the update goes ahead without asking.
                    if (!silentMode)
                    {
                        string warning = checkedOutByCurrentUser
                            ? Resources.sPromptToRewriteCheckedOutCSS
                            : Resources.sPromptToRewriteCSS;

                        warning = string.Format(warning, Path.GetFileName(localFile), parentDirName);
                        if (MsgBox(warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            project.CssNotToUpdate.Add(localFile);
                            return;
                        }
                    }

                    if (managed && !checkedOutByCurrentUser)
                    {
                        var vcProvider = _project.Team.GetVersionControlProvider();
                        // Only for the provider whose Id is "@TFS" is the file checked out through
                        // the team layer. A failed check-out warns, marks the file as not to
                        // update, and stops.
                        if (vcProvider != null && vcProvider.Id == "@TFS")
                        {
                            checkedOutByCurrentUser = _project.Team.ExecuteFileOperation<ICheckOut>(this, localFile, false);
                            if (!checkedOutByCurrentUser)
                            {
                                MessageBox.Show(string.Format(Resources.sFileNotCheckedOutAndCannotBeOverriden, Path.GetFileName(localFile)), Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                project.CssNotToUpdate.Add(localFile);
                                return;
                            }
                        }
                        else
                        {
                            // For other providers, XOR flips the ReadOnly bit so the file can be
                            // written. The bit is set again with OR after the rewrite.
                            FileAttributes attr = File.GetAttributes(localFile);
                            attr ^= FileAttributes.ReadOnly;
                            File.SetAttributes(localFile, attr);
                        }
                    }

                    // Any cached copy of the default sheet is dropped so the freshly loaded sheet
                    // reflects the file on disk.
                    if (StyleSheetManager.ContainsStyleSheet(defaultFile))
                    {
                        StyleSheetManager.Clear(StyleSheetManager.GetStyleSheet(defaultFile));
                    }

                    StyleSheet ssDefault = StyleSheetManager.Load(defaultFile);
                    StyleSheet ssLocal = StyleSheetManager.Load(localFile);
                    // The local sheet's parent and protection flag are captured before the default
                    // overwrites the local file, so they can be restored on the reloaded copy.
                    StyleSheet ssBaseLocal = ssLocal.ParentStyleSheet as StyleSheet;
                    bool isProtected = ssLocal.IsProtected;

                    StyleSheetManager.SaveAs(ssDefault, localFile);
                    StyleSheetManager.Clear(ssLocal);
                    ssLocal = StyleSheetManager.Load(localFile);
                    // Protection is removed only when the default is protected and the old local
                    // copy was not. A protected local copy stays protected.
                    if (!isProtected && ssDefault.IsProtected)
                    {
                        ssLocal.IsProtected = false;
                    }

                    // The local sheet keeps its previous parent unless the default already names
                    // that same parent.
                    if (ssDefault.ParentStyleSheet == null || !ssDefault.ParentStyleSheet.Equals(ssBaseLocal))
                    {
                        ssLocal.SetParentStyleSheet(ssBaseLocal);
                    }

                    StyleSheetManager.Save(ssLocal);

                    // If the default is still newer after saving, the write did not land. The
                    // warning template depends on whether the file is read-only and whether a
                    // managed file is checked out to someone else.
                    if (File.GetLastWriteTimeUtc(defaultFile) > File.GetLastWriteTimeUtc(localFile))
                    {
                        FileInfo fileInfo = new FileInfo(localFile);
                        string template;

                        if (fileInfo.IsReadOnly)
                        {
                            if (project.Team.Contains(localFile) && !project.Team.IsCheckedOutByCurrentUser(localFile))
                            {
                                template = Resources.sFileNotCheckedOutAndCannotBeOverriden;
                            }
                            else
                            {
                                template = Resources.sFileReadOnlyAndCannotBeOverriden;
                            }
                        }
                        else
                        {
                            template = Resources.sFileCannotBeOverriden;
                        }

                        if (!silentMode)
                        {
                            MessageBox.Show(string.Format(template, Path.GetFileName(localFile)), Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }

                    // A managed file that the current user did not check out gets its ReadOnly bit
                    // set again.
                    if (managed && !checkedOutByCurrentUser)
                    {
                        FileAttributes attr = File.GetAttributes(localFile);
                        attr |= FileAttributes.ReadOnly;
                        File.SetAttributes(localFile, attr);
                    }
                }
            }

            if (!File.Exists(localFile))
            {
                return;
            }

            // After the local copy is handled, the base sheet it names is checked the same way.
            // The base name is resolved next to the original fileName and uses the same silent
            // flag.
            string baseFileName = CSSEditor.CSSModel.CssStyleFactory.GetBaseCssFileName(localFile);
            if (!string.IsNullOrEmpty(baseFileName))
            {
                CheckCSS(project, Path.Combine(Path.GetDirectoryName(fileName), baseFileName), silentMode);
            }
        }

		public ApplicationWrapper AppWrapper
		{
			get { return _appWrapper; }
		}

		public void BuildActiveTarget(bool rebuildAll)
		{
			if (Project.IsLoaded)
			{
                // The application wrapper can veto a build, which shows an information box. Open
                // documents must then all close, and a cancel there aborts before _isBuilding is
                // set.
                if (!_appWrapper.CanBuild())
                {
                    MessageBox.Show(this, Resources.sBuildIsNotAllowed, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                
                if (!CloseAllDocuments())
                {
                    return;
                }

                _isBuilding = true;
				UpdateControls();

				_ribbon.SelectedTab = ribbonTabHome;

                // The stored setting is the default answer. The question is asked only after a
                // successful build when nothing is stored. For example, with a stored Yes, the
                // target is viewed even when Build returns false.
                DialogResult result = Settings.Default.ShowPostBuildDialog;
                if (_engine.Build(Project.ActiveTarget, rebuildAll) && result == DialogResult.None)
				{
                    using (InfoBox infoBox = new InfoBox())
                    {
                        infoBox.NotShowAgainEnabled = true;
                        infoBox.Caption = Resources.sApplicationName;
                        result = infoBox.Show(this, Resources.sShowTargetQuery, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Unlike Save As, a No answer here is stored too, so ticking "don't show
                        // again" can permanently suppress viewing.
                        if (infoBox.NotShowAgain)
                        {
                            Settings.Default.ShowPostBuildDialog = result;
                        }
                    }
				}

				if (result == DialogResult.Yes)
				{
					ViewActiveTarget();
				}

				// _isBuilding is not reset in a finally block, so an exception from Build leaves
				// the controls disabled (ViewActiveTarget resets it itself).
				_isBuilding = false;
				UpdateControls();
			}
		}

		public bool IsBuilding
		{
			get { return _isBuilding; }
		}

        public bool IsEditing
        {
            get
            {
                // Counts the windows the enumerator finds for this form's handle. More than one
                // window is reported as editing.
                WinAPI.WindowEnumerator enumerator = new WinAPI.WindowEnumerator();
                int[] windows = enumerator.GetWindowsByProcessId(Handle, true);
                return windows.Length > 1;
            }
        }

		public void ViewActiveTarget()
		{
			ViewActiveTarget(false);
		}

		public void ViewActiveTarget(bool pdf)
		{
            if (Project.IsLoaded)
            {
                // Documents are closed only when some are modified. A cancel in that close stops
                // the preview.
                if (HasOpenModifiedDocuments() && !CloseAllDocuments())
                {
                    return;
                }

                _isBuilding = true;
                UpdateControls();
                // The finally block resets _isBuilding and the controls even when the engine
                // throws during the preview.
                try
                {
                    _engine.ViewTarget(Project.ActiveTarget, pdf);
                }
                finally
                {
                    _isBuilding = false;
                    UpdateControls();
                }
            }
		}

		public bool ActiveTargetIsUptoDate()
		{
            if (!Project.IsLoaded)
            {
                // With no project loaded, the target is reported as up to date.
                return true;
            }
			return _engine.TargetIsUptodate(Project.ActiveTarget);
		}

		public void CancelBuild()
		{
			_engine.CancelBuild();
		}

		internal D2HOutputPage ShowOutputPage()
		{
            // Update forces a repaint of the newly selected output page before the first inner tab
            // is chosen.
            tabControl.SelectedTab = _outputPage;
            tabControl.Update();
			_outputPage.SelectTab(0);
            return _outputPage;
		}

		public bool BuildInProccess
		{
			// Reads the topics ribbon handler's own flag, which is separate from _isBuilding.
			get { return _ribbonHandlerTopics.IsBuilding; }
		}

		public XHTMLEditor GetActiveEditor()
		{
			DragTabPage tabPage = tabControl.SelectedTab;
			// Returns null whenever the selected tab is not a document page, for example the
			// output page or the start page.
			return tabPage as D2HDocumentPage != null ? ((D2HDocumentPage)tabPage).Editor : null;
		}

		public XHTMLEditor FindEditor(string documentName)
		{
			foreach (DragTabPage tabPage in tabControl.TabPages)
			{
				if (tabPage is D2HDocumentPage)
				{
					XHTMLEditor editor = ((D2HDocumentPage)tabPage).Editor;
					// Plain string equality is used, so the match is case-sensitive. The first
					// matching open editor wins.
					if (editor.DocumentFileName == documentName)
					{
						return editor;
					}
				}
			}
			return null;
		}

        public void SpellCheck()
        {
            XHTMLEditor xhtmlEditor = GetActiveEditor();
            // The implicit conversion means the active XHTMLEditor itself is the spell-checkable
            // target. A null editor skips the whole check.
            ISpellCheckableEditor checkableEditor = xhtmlEditor;
            if (checkableEditor != null)
            {
                if (spellChecker.Enabled)
                {
                    int result = -1;
                    using (C1SpellDialog dialog = new C1SpellDialog())
                    {
                        // The dialog's Ignore button is looked up by its control name. When it
                        // exists, each click also informs the editor so its misspelling marks
                        // follow the ignore.
                        Control btnIgnore = dialog.Controls["_btnIgnore"];
                        // subscribe & ignore changes in the dictionary
                        if (btnIgnore != null)
                        {
                            btnIgnore.Click += (sender, args) => xhtmlEditor.MisspelledWordIgnoreHandler();
                        }
                        result = spellChecker.CheckControl(checkableEditor, true, dialog);
                    }

                    // CheckControl returns -1 when the check did not complete. A value of 0
                    // additionally calls EndSpell on the editor after the completion message.
                    if (result > -1)
                    {
                        MsgBox(Resources.sSpellingCheckComplete, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    if (result == 0)
                    {
                        checkableEditor.EndSpell();
                    }
                }
                else
                {
                    // With spell checking disabled, a warning appears only when the main
                    // dictionary failed to load. Otherwise nothing happens.
                    if (spellChecker.MainDictionary.State != DictionaryState.Loaded)
                    {
                        MsgBox(Resources.sSpellingDictionaryNotFound, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        public void ShowOptionsEditor()
        {
            if (_htmlEditorsManager == null)
            {
                _htmlEditorsManager = new HtmlEditorsManager();
            }
            using (OptionsFrm form = new OptionsFrm(_htmlEditorsManager))
            {
                // Only OK persists anything. Settings, editor list and application options are
                // saved and reloaded in that order. Cancel leaves everything unchanged.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    Settings.Default.Save();
                    _htmlEditorsManager.Save();
                    _appWrapper.ReloadOptions();
                    return;
                }
            }
        }

        public bool CheckFileAccess(string path)
        {
            Exception x;
            // A malformed path is reported with the parse error message before any permission
            // check runs.
            if (!Util.IsWellFormedPath(path, out x))
            {
                MessageBox.Show(this, x.Message, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return FilePermissions.CheckFileAccess(path);
        }

        internal void RefreshStyleGallery()
        {
            _ribbonHandlerEditor.PopulateStyleGallery();
        }

        internal void RefreshStyleGallery(StyleRule activeStyle)
        {
            _ribbonHandlerEditor.PopulateStyleGallery(activeStyle);
        }

        internal void SetActiveStyleInGallery(string[] styleNames)
        {
            _ribbonHandlerEditor.SetActiveStyle(styleNames);
        }

        public bool DontRun
        {
            get
            {
                return _dontRun;
            }
        }

        public static bool IsEnterprise
        {
            get { return _isEnterprise; }
        }

        public static bool IsEval
        {
            get
            {
                return _isEval;
            }
        }

        public static string SerialNumber
        {
            get
            {
                string serialNumber = string.Empty;
                // Reads a string value from the local machine hive. A missing key, a missing value
                // or a value of another type all yield an empty string.
                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\VelteNor\\Doc-To-Help"))
                {
                    if (rk != null)
                    {
                        string number = rk.GetValue("SerialNumber") as string;
                        if (number != null)
                        {
                            serialNumber = number;
                        }
                    }
                }
                return serialNumber;
            }
        }

        public static int RemainingDays
        {
            get
            {
                return _remainingDays;
            }
        }

        public RecentFilesManager RecentFiles
        {
            get
            {
                return _recentFiles;
            }
        }

        public HtmlEditorsManager HtmlEditorsManager
        {
            get
            {
                // Created lazily on first use. ShowOptionsEditor reuses the same instance.
                if (_htmlEditorsManager == null)
                {
                    _htmlEditorsManager = new HtmlEditorsManager();
                }

                return _htmlEditorsManager;
            }
        }

        public CultureInfo SystemCulture
        {
            get { return _systemCulture; }
        }

        internal void ReloadOptions()
        {
            // Each setting is re-read and unboxed to its declared type. A stored value of a
            // different type would throw InvalidCastException and stop the reload at that setting.
            Settings.Default.ShowStartupWizard = (bool)ReloadSettingsProperty("ShowStartupWizard");
            Settings.Default.ReloadOnStartup = (bool)ReloadSettingsProperty("ReloadOnStartup");
            Settings.Default.ColorScheme = (int)ReloadSettingsProperty("ColorScheme");
            Settings.Default.ShowMultitopicEditMessage = (DialogResult)ReloadSettingsProperty("ShowMultitopicEditMessage");
            Settings.Default.ShowWrongFilePathMessage = (DialogResult)ReloadSettingsProperty("ShowWrongFilePathMessage");
            Settings.Default.ShowSaveAsMessage = (DialogResult)ReloadSettingsProperty("ShowSaveAsMessage");
            Settings.Default.ShowSystemColorMessage = (DialogResult)ReloadSettingsProperty("ShowSystemColorMessage");
            Settings.Default.ShowPostBuildDialog = (DialogResult)ReloadSettingsProperty("ShowPostBuildDialog");
            Settings.Default.ShowRemoveLocalFormattingDialog = (DialogResult)ReloadSettingsProperty("ShowRemoveLocalFormattingDialog");
            Settings.Default.ShowAllowLocalFormattingDialog = (DialogResult)ReloadSettingsProperty("ShowAllowLocalFormattingDialog");
            Settings.Default.DefaultProjectsFolder = (string)ReloadSettingsProperty("DefaultProjectsFolder");
            Settings.Default.SpellAsYouType = (bool)ReloadSettingsProperty("SpellAsYouType");
            Settings.Default.IgnoreUpperCase = (bool)ReloadSettingsProperty("IgnoreUpperCase");
            Settings.Default.IgnoreMixedCase = (bool)ReloadSettingsProperty("IgnoreMixedCase");
            Settings.Default.IgnoreNumbers = (bool)ReloadSettingsProperty("IgnoreNumbers");
            Settings.Default.IgnoreAddresses = (bool)ReloadSettingsProperty("IgnoreAddresses");
            Settings.Default.SpellDictionary = (string)ReloadSettingsProperty("SpellDictionary");
            Settings.Default.InitialEditorMode = (XHTMLEditorViewModes)ReloadSettingsProperty("InitialEditorMode");

            // The editor list is cleared before loading so entries are not duplicated. The color
            // scheme, spelling options and author colors are then refreshed, and the project is
            // notified last.
            HtmlEditorsManager.RemoveAll();
            HtmlEditorsManager.Load();

            UpdateColorScheme();
            UpdateSpellingOptions();
            D2HTeam.RefreshAuthorColors();

            _project.RaiseOptionsChanged();
        }

        internal event EventHandler SpellingOptionsChanged;

        private void OnBeginUpdate(EventArgs e)
        {
            if (hk != null)
            {
                hk(this, e);
            }
        }
        private void OnEndUpdate(EventArgs e)
        {
            if (hl != null)
            {
                hl(this, e);
            }
        }

		private void UpdateControls()
		{
			// Every build-sensitive control follows _isBuilding. Callers must set the flag before
			// calling this for the state to show.
			_startPage.Enabled = !_isBuilding;
			foreach (DragTabPage tabPage in tabControl.TabPages)
			{
				if (tabPage is D2HVariablePage)
				{
					((D2HVariablePage)tabPage).UpdateToolbarState();
				}
			}
			projectPanel.UpdateToolbarState();
			tocPanel.UpdateToolbarState();
			indexPanel.UpdateToolbarState();
			// The relations panel is the only one passed an extra flag.
			relationsPanel.UpdateToolbarState(true);

			qatNewProject.Enabled = !_isBuilding;
            qatOpenProject.Enabled = !_isBuilding;
		}

		internal void ShowException(Exception x)
		{
			MsgBox(x.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		internal void ShowException(string msg, Exception x)
		{
			if (x != null)
			{
				// The exception message goes on its own line. For example, "Cannot rename" plus
				// "Access denied" shows as two lines in one box.
				msg = string.Format("{0}\r\n{1}", msg, x.Message);
			}
			MsgBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		internal DialogResult MsgBox(string msg, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			// Calls from a worker thread are marshalled to the UI thread through Invoke, and the
			// dialog result is returned to the caller.
			if (InvokeRequired)
			{
				MsgBoxHandler1 f = MsgBox;
				return (DialogResult)Invoke(f, new object[] { msg, buttons, icon, defaultButton });
			}
			return MessageBox.Show(this, msg, Resources.sApplicationName, buttons, icon, defaultButton);
		}

		internal DialogResult MsgBox(string msg, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			if (InvokeRequired)
			{
				MsgBoxHandler2 f = MsgBox;
				return (DialogResult)Invoke(f, new object[] { msg, buttons, icon });
			}
			return MessageBox.Show(this, msg, Resources.sApplicationName, buttons, icon);
		}

		internal DialogResult MsgBox(string msg, MessageBoxButtons buttons)
		{
			// The shorter overloads funnel into the three-argument version with no icon, OK
			// buttons, or both.
			return MsgBox(msg, buttons, MessageBoxIcon.None);
		}

		internal DialogResult MsgBox(string msg)
		{
			return MsgBox(msg, MessageBoxButtons.OK);
		}

		internal void ShowStatus()
		{
			ShowStatus(Resources.sReady);
			// Resetting to Ready also hides the progress bar and sets its value to zero.
			ribbonProgressBar1.Visible = false;
			ribbonProgressBar1.Value = 0;
		}

		internal void ShowStatus(string message)
		{
			ribbonStatusLabel.Text = message;
			// Update repaints the status bar at once, so the text appears even while the UI thread
			// stays busy.
			c1StatusBar1.Update();
		}

		internal string GetStatus()
		{
			return ribbonStatusLabel.Text;
		}
	}
}
