/*
 * Manages the life of a project and of the documents being edited in the main form. Creating and
 * opening a project share one path: CanOpenProject refuses a file that another running instance
 * already holds. The file name is registered with the inter-process server, the current project is
 * closed and the new one is opened. On each failure the registration goes back to
 * Project.FileName. After opening, source folders are created, targets, stylesheets and recent
 * files are updated, changes are saved and CompleteProjectLoading runs. Documents are routed by
 * type to an in-place editor tab, Word, a plugin, the CSS editor or an external program.
 * CloseDocuments removes editor tabs with the tab-change handler detached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using C1.Win.C1Ribbon;
using DocToHelpUI.Properties;

using C1.D2H;
using C1.D2H.Gui;
using C1.D2H.Gui.Dialogs;
using C1.D2H.Multiuser.VersionControl;
using DocToHelpUI.D2HmlDialogsSupport;
using ConverterType = C1.D2H.ConverterType;
using CSSEditor;

namespace DocToHelpUI
{
  // Main form of the application.
  public partial class D2HMainForm : C1RibbonForm
  {
    #region Public Methods

    /// <summary>
    /// Creates the project database, then opens it through OpenProject with no upgrade and no
    /// silent mode. The new project is then filled either by copying another project or from the
    /// given templates, and gets its initial document, glossary, target locale and stylesheets.
    /// Returns false if another instance holds the file, database creation fails or opening fails.
    /// </summary>
    public bool CreateProject(string fileName, CSSType cssType, string designTemplate, string designCSS, string manualTemplate, string manualCSS, TargetType activeTargetType, InitialDocument initialDocument, string copyFromFileName, CultureInfo cultureInfo)
    {
      // CanOpenProject already shows the message and activates the other instance, so the method
      // only has to return here.
      if (!CanOpenProject(fileName))
        return false;

      // Store current file name.
      AppWrapper.IpcRegisterServer(fileName);

      // Only a positive code means success; -2 and -1 get their own messages, while 0 or any other
      // non-positive code fails without a message.
      int errorCode = _project.CreateProjectDatabase(fileName, cssType);
      if (errorCode <= 0)
      {
          if (errorCode == -2)
          {
              MsgBox(Resources.sErrorLoadingLibrary, MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          else if (errorCode == -1)
          {
              MsgBox(Resources.sErrorExecutingLibrary, MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          // The registration was moved to the new name before creation, so it is pointed back at
          // the current Project's file name.
          AppWrapper.IpcRegisterServer(Project.FileName);
          return false;
      }
      if (OpenProject(fileName, false, false))
      {
        // Start update.
        OnBeginUpdate(EventArgs.Empty);

        // Passed by reference to CopyFromProject, which may change it; on the template path it
        // stays true, so a glossary document is always requested there.
        bool needGlossary = true;
        if (!String.IsNullOrEmpty(copyFromFileName))
        {
          // Each error string CopyFromProject hands to this callback is shown as a warning box.
          _project.CopyFromProject(copyFromFileName, delegate(string error)
                                                     {
                                                       MessageBox.Show(error, Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                     }, ref needGlossary);
        }
        else
        {
          // Only a Custom CSS type keeps the caller's design CSS; any other type uses the
          // project's default stylesheet file name.
          if (cssType != CSSType.Custom)
            designCSS = _project.Properties.DefaultStyleSheet.FileName;
          _project.UpdateTemplates(designTemplate, designCSS, manualTemplate, manualCSS);
          // FindTargetByType can return null, in which case the active target is left as it is.
          D2HTarget target = (D2HTarget)_project.Targets.FindTargetByType(activeTargetType);
          if (target != null)
          {
            _ribbonHandlerHome.ActiveTarget = target;
          }
        }

        // Word and media folders are always created, HTML only in the Enterprise edition, and the
        // pluggable folder only when XmlSourceFolder differs from its default; OpenProject repeats
        // this sequence.
        _engine.CreateSourceFolder(_project, DocumentType.Doc);
        _engine.CreateSourceFolder(_project, DocumentType.Media);
        if (IsEnterprise)
        {
          _engine.CreateSourceFolder(_project, DocumentType.Html);
        }
        if (_project.Properties.XmlSourceFolder != DefaultValues.XmlSourceFolder)
        {
          _engine.CreateSourceFolder(_project, DocumentType.Pluggable);
        }

        D2HDocument newDoc = null;
        D2HDocument newGlossaryDoc = null;
        if (initialDocument == InitialDocument.MSWord)
        {
          // Only the first Doc source folder is used; with no folders, neither the initial
          // document nor the glossary is created.
          string[] sourceFolders = _project.Properties.GetSourceFolders(DocumentType.Doc);
          if (sourceFolders.Length > 0)
          {
            // This extension is overwritten by the new document's actual extension when one is
            // created, so the glossary gets the same format. For example, when MSWordUtils.Version
            // is 12 or more and UseDocx is on, Docx is used.
            string ext = (MSWordUtils.Version >= 12 && Settings.Default.UseDocx) ? Const.Extensions.Docx : Const.Extensions.Doc;
            newDoc = projectPanel.AddNewDocument(false, true, D2HCreateDocumentForm.DocumentRole.Generic, false, Path.Combine(sourceFolders[0], Path.GetFileNameWithoutExtension(Project.FileName)), DocumentType.Doc, true);
            if (newDoc != null)
              ext = Path.GetExtension(newDoc.FileName);
            // The glossary takes the base name of GlossaryDoc plus the extension chosen above and
            // sits in the same folder as the main document.
            if (needGlossary)
              newGlossaryDoc = projectPanel.AddNewDocument(false, D2HCreateDocumentForm.DocumentRole.Glossary, false, Path.Combine(sourceFolders[0], Path.GetFileNameWithoutExtension(Const.D2HValues.GlossaryDoc) + ext), DocumentType.Doc, true);
          }
        }
        else if (initialDocument == InitialDocument.HTML)
        {
          string[] sourceFolders = _project.Properties.GetSourceFolders(DocumentType.Html);
          if (sourceFolders.Length > 0)
          {
            // The HTML document is named after the project file without its extension, plus the
            // HTM extension, in the first HTML source folder.
            newDoc = projectPanel.AddNewDocument(true, D2HCreateDocumentForm.DocumentRole.Generic, false, Path.Combine(sourceFolders[0], Path.GetFileNameWithoutExtension(Project.FileName) + Const.Extensions.HTM), DocumentType.Html, true);
            if (needGlossary)
              newGlossaryDoc = projectPanel.AddNewDocument(false, D2HCreateDocumentForm.DocumentRole.Glossary, false, Path.Combine(sourceFolders[0], Const.D2HValues.GlossaryHTML), DocumentType.Html, true);
          }
        }

        else if (initialDocument == InitialDocument.XHTML)
        {
          string[] sourceFolders = _project.Properties.GetSourceFolders(DocumentType.XHtml);
          if (sourceFolders.Length > 0)
          {
            newDoc = projectPanel.AddNewDocument(true, D2HCreateDocumentForm.DocumentRole.Generic, false, Path.Combine(sourceFolders[0], Path.GetFileNameWithoutExtension(Project.FileName) + Const.Extensions.XHTML), DocumentType.XHtml, true);
            if (needGlossary)
              newGlossaryDoc = projectPanel.AddNewDocument(false, D2HCreateDocumentForm.DocumentRole.Glossary, false, Path.Combine(sourceFolders[0], Const.D2HValues.GlossaryXHTML), DocumentType.XHtml, true);
          }
        }
        else if (initialDocument == InitialDocument.Import)
        {
          // Import lets the user add existing files; newDoc stays null, so nothing is opened after
          // loading.
          ProjectPanel.AddExistingDocuments(true);
        }

        using (WaitCursor wait = new WaitCursor(this, String.Format(DocToHelpUI.Properties.Resources.sOpeningProject, fileName)))
        {
          // Sets the Glossary file.
          if (newGlossaryDoc != null)
          {
            // Assigning the glossary through the tree view and saving at once persists it before
            // the target loop changes anything.
            projectPanel.TreeView.Glossary = newGlossaryDoc;
            _project.SaveChanges(false);
          }

          // Sets the locale of targets.
          foreach (D2HTarget target in _project.Targets)
          {
            // NetHelp, Help20 and Help3 targets keep their CharSet and CodePage and only get
            // Locale. HtmlHelp and Manual targets get CodePage but no CharSet, and every other
            // type gets both.
            if (target.Type != TargetType.NetHelp && target.Type != TargetType.Help20 && target.Type != TargetType.Help3)
            {
              // Sets the CharSet of the target based on the selected CultureInfo.
              if (target.Type != TargetType.HtmlHelp && target.Type != TargetType.Manual)
              {
                  // The ANSI code page of the culture is turned into its web charset name; for
                  // example, code page 1252 gives "windows-1252".
                  target.CharSet = Encoding.GetEncoding(cultureInfo.TextInfo.ANSICodePage).WebName;
              }
              target.CodePage = cultureInfo.TextInfo.ANSICodePage;
            }
            // LCID is the numeric culture id; en-US, for example, gives 1033.
            target.Locale = cultureInfo.TextInfo.LCID;
            target.FixBaseName();
          }

          // The default stylesheet is derived first. Then each target stylesheet is checked and
          // derived, and targets without a stylesheet are skipped.
          CheckLocalDefaultCSS();
          if (_project.Properties != null)
          {
            CreateDerivedUserCSS(_project.Properties.DefaultStyleSheet);
          }
          foreach (D2HTarget target in _project.Targets)
          {
            if (target.StyleSheet != null)
            {
              CheckCSS(target.StyleSheet.FileName);
              CreateDerivedUserCSS(target.StyleSheet);
            }
          }
          // Refreshes the ribbon's stylesheet list and raises DefaultCSSChanged, so listeners see
          // the stylesheets as they stand after derivation.
          _ribbonHandlerHome.UpdateStyleSheets();
          _project.RaiseDefaultCSSChanged(_project.Properties.DefaultStyleSheet);

          // This second save persists the locale and stylesheet changes made above.
          _project.SaveChanges(false);

          // Gives focus to the project tree view unless an editor page is selected.
          if (!(SelectedPage is D2HEditorPage))
          {
            projectPanel.Focus();
          }
          // The new document goes through OpenDocument, which picks Word, the in-place XHTML
          // editor or an external editor by its type.
          if (newDoc != null)
          {
            ProjectPanel.TreeView.SelectedDocument = newDoc;
            OpenDocument(newDoc);
          }

          CompleteProjectLoading();

        }

        // Pairs with the OnBeginUpdate call above; the final return false at the end is reached
        // before any OnBeginUpdate call, so no end call is needed there.
        OnEndUpdate(EventArgs.Empty);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Returns false when the version-control connect dialog yields no file name or when opening
    /// fails. On success, SetDirtyTargets(true) is called on the project.
    /// </summary>
    public bool ConnectToSharedProject()
    {
      string fileName = VersionControlProvider.Connect(this, IsEnterprise);
      if (string.IsNullOrEmpty(fileName))
        return false;
      bool ret = OpenProject(fileName);
      if (ret)
      {
        _project.SetDirtyTargets(true);
      }
      return ret;
    }

    /// <summary>
    /// Returns false when another running instance reports, over the inter-process channel, that it
    /// already has this file open. In that case the user is told and that instance is brought
    /// forward.
    /// </summary>
    public bool CanOpenProject(string fileName)
    {
      // Find if the project is already open.
      if (_appWrapper.IpcConnectToOpenedProject(fileName))
      {
        MsgBox(String.Format(DocToHelpUI.Properties.Resources.sProjectAlreadyOpened, fileName), MessageBoxButtons.OK, MessageBoxIcon.Information);
        _appWrapper.ActivateTheFirstInstance();
        return false;
      }
      return true;
    }

    public bool OpenProject()
    {
      return OpenProject(false);
    }

    /// <summary>
    /// The dialog starts in the samples folder for sample projects, otherwise in the default
    /// projects folder derived from the current project's file name. Cancelling returns false; a
    /// chosen file is opened with database upgrade and non-silent mode.
    /// </summary>
    public bool OpenProject(bool sampleProject)
    {
      using (OpenFileDialog dlg = new OpenFileDialog())
      {
        dlg.Title = Resources.sOpenProject;
        dlg.CheckFileExists = true;
        dlg.FileName = Const.Extensions.Projects;
        dlg.Filter = Resources.sFileFilterProject;
        dlg.InitialDirectory = sampleProject ? C1.D2HGlobals.Folders.Samples : Util.GetDefaultProjectsFolder(_project.FileName);
        if (dlg.ShowDialog(this) == DialogResult.OK)
          return OpenProject(dlg.FileName);
      }
      return false;
    }

    public bool OpenProject(string fileName)
    {
      return OpenProject(fileName, true, false);
    }

    /// <summary>
    /// Full open sequence: access check, duplicate-instance check, closing the current project,
    /// optional database upgrade, opening, version-control setup (skipped in silent mode),
    /// post-upgrade steps, source folders, recent files and active target. Each failure after
    /// registration ends the update and restores the registration to Project.FileName.
    /// </summary>
    public bool OpenProject(string fileName, bool upgradeDatabase, bool silentMode)
    {
      if (!FilePermissions.CheckFileAccess(fileName, silentMode))
        return false;

      // When another instance already holds the file, this returns true, and the project stays in
      // that instance.
      if (!CanOpenProject(fileName))
        return true;

      // CloseProject ends by registering null, so after it succeeds the new name is registered
      // again below.
      AppWrapper.IpcRegisterServer(fileName);

      using (WaitCursor wait = new WaitCursor(this, String.Format(DocToHelpUI.Properties.Resources.sOpeningProject, fileName)))
      {
        // CloseProject returns false when the user declines to close open documents; no update has
        // begun yet, so only the registration is restored.
        if (!CloseProject(false))
        {
          AppWrapper.IpcRegisterServer(Project.FileName);
          return false;
        }

        _appWrapper.IpcRegisterServer(fileName);
        OnBeginUpdate(EventArgs.Empty);

        // Upgrades the project database before opening.
        int errorCode = 0;
        // errorCode changes from 0 only when the upgrade runs; a failed upgrade drops the file
        // from the recent list, saves that setting and refreshes the recent projects shown by the
        // app wrapper.
        if (upgradeDatabase && !UpgradeProjectDatabase(fileName, ref errorCode, silentMode))
        {
          RecentFiles.RemoveFile(fileName);
          SaveSettingsProperty("RecentFiles");
          _appWrapper.RefreshRecentProjects();

          OnEndUpdate(EventArgs.Empty);
          AppWrapper.IpcRegisterServer(Project.FileName);
          return false;
        }

        IVersionControlProject IProject;
        try
        {
          ShowStatus(String.Format(Resources.sOpeningProject, fileName));
          _project.WordVersion = MSWordUtils.Version;
          _project.Open(fileName);

          // To speed-up loading, do not create the object if not necessary.
          if (!silentMode)
          {
            bool connected = false;

            // Because errorCode stays 0 unless upgradeDatabase is true, this branch can only be
            // taken after an upgrade that set this bit.
            if ((errorCode & 2048) > 0)
            {
              // The project has the VSS flag, so we need to remove any alias information too.
              connected = VersionControlProvider.PermanentlyRemoveVersionControl(_project.Folder);

              if (connected)
              {
                // Now, we need to delete AUTOTOC before setting IsMultiAuthor to false.
                _project.DeleteAutoTOC();

                _project.IsMultiAuthor = false;
              }

              // A null IProject here is replaced by a FakeVersionControlProject below. If the
              // removal did not report success, connected is false and the project is closed.
              IProject = null;
            }

            else
              IProject = VersionControlProvider.OpenProject(_project, this, IsEnterprise, out connected);

            // When not connected, the opened project is closed again and the method fails without
            // adding the file to the recent list.
            if (!connected)
            {
              _project.Close();
              ShowStatus();
              OnEndUpdate(EventArgs.Empty);
              AppWrapper.IpcRegisterServer(Project.FileName);
              return false;
            }
            // Ensures _project.Team is set before the team operations below and before later
            // CanOpen checks when opening documents.
            if (IProject == null)
              IProject = new FakeVersionControlProject(fileName);

            _project.Team = IProject;

            // The upgrade operation runs only when the team project provides one and is not
            // offline.
            IUpgradeProject UProject = Project.Team.GetProjectOperation<IUpgradeProject>(false);
            if (UProject != null && !Project.Team.IsOffline)
              Project.Team.ExecuteProjectOperation<IUpgradeProject>(this, true); // Do not hide dialog.
          }
        }
        catch (Exception ex)
        {
          // Closes the project.
          _project.Close();
          // An exception anywhere in opening or version-control setup drops the file from the
          // recent list before reporting it as an invalid project file.
          RecentFiles.RemoveFile(fileName);
          ShowException(Resources.sInvalidProjectFile, ex);

          ShowStatus();
          OnEndUpdate(EventArgs.Empty);
          AppWrapper.IpcRegisterServer(Project.FileName);
          return false;
        }

        // Receives the error code from the database upgrade, so it knows what the upgrade found.
        PostOpenProjectUpgrade(errorCode, silentMode);

        _engine.CreateSourceFolder(_project, DocumentType.Doc);
        _engine.CreateSourceFolder(_project, DocumentType.Media);
        if (IsEnterprise)
        {
          _engine.CreateSourceFolder(_project, DocumentType.Html);
        }
        if (_project.Properties.XmlSourceFolder != DefaultValues.XmlSourceFolder)
        {
          _engine.CreateSourceFolder(_project, DocumentType.Pluggable);
        }

        // Switches the navigation pane to the project tool.
        navigationPane.SelectedItem = _toolProject;
        if (!silentMode)
        {
          // Silent opens leave the recent-files list untouched.
          RecentFiles.AddFile(fileName);
          SaveSettingsProperty("RecentFiles");
          _appWrapper.RefreshRecentProjects();
        }

        // Falls back to the first target when none is active; a project with no targets keeps a
        // null active target.
        if (_project.ActiveTarget == null && _project.Targets.Count > 0)
          _project.ActiveTarget = _project.Targets[0];

        _project.SaveChanges(false);
        CompleteProjectLoading();

        OnEndUpdate(EventArgs.Empty);
        return true;
      }
    }

    /// <summary>
    /// Posts message 1025 with zero parameters to the given window without waiting for it to be
    /// handled, and always returns true.
    /// </summary>
    private bool QueryRefreshRecent(IntPtr mainWinHandle)
    {
      D2HEngine.PostMessage(mainWinHandle, 1025u, 0u, 0u);
      return true;
    }

    /// <summary>
    /// Unless quiet, all document tabs must close first, and the user can cancel through the
    /// confirmation, which returns false. With quiet set, open document tabs are not closed here.
    /// The project is saved, closed, the UI is reset to the project panel and the registration is
    /// cleared with null.
    /// </summary>
    public bool CloseProject(bool quiet)
    {
      if (!quiet && !CloseAllDocuments())
        return false;

      OnBeginUpdate(EventArgs.Empty);
      Project.SaveChanges(false);
      Project.Close();
      UpdateFormCaption();

      SelectedPanel = ProjectPanel;
      _ribbonHandlerHome.Select();
      // Project-specific ribbon parts are hidden and the editor binding is cleared, so nothing
      // stays attached to the closed project's content.
      _ribbonHandlerTopics.Visible = false;
      _ribbonHandlerProject.CloseVariables();
      _ribbonHandlerProject.Visible = false;

      _ribbonHandlerEditor.Editor = null;
      _outputPage.TabVisible = false;
      navigationPane.Enabled = false;

      OnEndUpdate(EventArgs.Empty);
      _appWrapper.IpcRegisterServer(null);
      return true;
    }

    public void TeamAuthoring()
    {
      // A loaded multi-author project switches straight to the team page. Otherwise the team
      // dialog decides between connecting to a shared project and uploading the current one.
      bool projectLoaded = Project != null && Project.IsLoaded;
      if (projectLoaded && Project.Properties.IsMultiAuthor)
      {
        tabControl.SelectedTab = _teamPage;
      }

      else
      {
        // VersionControl accesses License, but VS.NET setup hides access denied errors.
        // The call to CheckForHKLMFullAccess is needed to show access denied messages.
        if (!RegistryPermissions.CheckForHKLMFullAccess())
          return;

        using (D2HTeamForm form = new D2HTeamForm())
        {
          form.IsProjectLoaded = projectLoaded;
          if (form.ShowDialog() == DialogResult.OK)
          {
            if (form.IsConnect)
            {
              ConnectToSharedProject();
            }
            else if (Project != null)
            {
              // Upload only requires a Project object; it does not check IsLoaded the way the
              // multi-author branch does.
              VersionControlProvider.Upload(Project, this, IsEnterprise);
            }
          }
        }
      }
    }

    #endregion

    #region Conversion

    /// <summary>
    /// Returns the converted project file name, or an empty string when the dialog is cancelled or
    /// conversion yields nothing.
    /// </summary>
    public string ConvertProject()
    {
      string result = string.Empty;
      D2HConverterForm cf = new D2HConverterForm();
      if (cf.ShowDialog() == DialogResult.OK)
        result = ConvertProject(cf.ConverterType);
      cf.Dispose();
      return result;
    }

    public string ConvertProject(ConverterType type)
    {
      string projectFileName = string.Empty;

      try
      {
        // The proxy's Server is this form, and it is passed to the converter together with the
        // window handle.
        D2HMLDialogsProxy server = new D2HMLDialogsProxy();
        server.Server = this;
        using (WaitCursor wait = new WaitCursor(this, Resources.sConverting))
          projectFileName = Tools.ConvertToD2H(Handle, type, server);
        // A non-empty result is opened with database upgrade. If that open throws, the catch below
        // still returns the file name.
        if (!string.IsNullOrEmpty(projectFileName))
        {
          OpenProject(projectFileName);
        }
      }
      catch (Exception ex)
      {
        // Re-enables the UI before reporting the error, so the form is usable again after a failed
        // conversion.
        ForceEnableUI();
        ShowException(ex);
      }

      return projectFileName;
    }

    /// <summary>
    /// Pairs sourceDocuments[i] with targetDocuments[i] in a dictionary. A duplicate source path
    /// makes Dictionary.Add throw, and a shorter target array throws IndexOutOfRangeException. The
    /// first failed conversion throws its exception and stops the rest; otherwise the method
    /// returns true.
    /// </summary>
    public bool ConvertDocuments(string[] sourceDocuments, string[] targetDocuments, int type, bool keepLocalFormatting)
    {
      Dictionary<string, string> ConvertingDocuments = new Dictionary<string, string>();
      int i = 0;
      foreach (string s in sourceDocuments)
      {
        ConvertingDocuments.Add(s, targetDocuments[i]);
        i++;
      }

      foreach (KeyValuePair<string, string> pair in ConvertingDocuments)
      {
        // The integer type is cast to DocumentType. Each converter also receives the whole
        // source-to-target map, so it can see the other documents converted in this call.
        XHTMLConverterSupport cs = new XHTMLConverterSupport(null, pair.Key, pair.Value, (DocumentType)type, ConvertingOriginalFileActionMode.Leave, null, false, true, null);
        cs.ConvertingDocuments = ConvertingDocuments;
        // Convert assigns the out parameter; when it returns false, that exception is rethrown.
        Exception ex = new Exception();
        bool result = cs.Convert(true, keepLocalFormatting, out ex);
        if (!result)
        {
          throw ex;
        }
        // Lets the UI process pending messages between documents.
        Application.DoEvents();
      }

      return true;
    }

    #endregion

    #region Compact project

    // Opens a Project dialog and compacts the selected project. If compaction is successful the project file name is returned.
    internal string CompactProject()
    {
      // Returns the compacted file name, or an empty string on cancel or on any exception. The
      // success message appears only for a non-empty result.
      string ret = string.Empty;

      using (WaitCursor wait = new WaitCursor(this, Resources.sCompacting))
      using (OpenFileDialog dlg = new OpenFileDialog())
      {
        dlg.Title = Resources.sOpenProject;
        dlg.FileName = Const.Extensions.Projects;
        dlg.Filter = Resources.sFileFilterProject;
        dlg.InitialDirectory = Util.GetDefaultProjectsFolder(_project.FileName);

        if (dlg.ShowDialog() == DialogResult.OK)
        {
          // Lets the closed dialog repaint away before the compaction starts.
          Application.DoEvents();
          try
          {
            ret = dlg.FileName;

            Tools.CompactDatabase(ret);
            ret = dlg.FileName;
          }
          catch (Exception ex)
          {
            ShowException(ex);
            ret = string.Empty;
          }
        }
      }

      if (!string.IsNullOrEmpty(ret))
      {
        MsgBox(Resources.sCompacted, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }

      return ret;
    }

    #endregion

    #region Export-Import

    /// <summary>
    /// Shows the export/import dialog modally; the form receives the project, this form and the
    /// chosen direction.
    /// </summary>
    public void ExportImport(ExportOrImport exportImport)
    {
      using (D2HExportImportForm form = new D2HExportImportForm())
      {
        form.Project = Project;
        form.MainForm = this;
        form.ExportOrImport = exportImport;
        form.ShowDialog();
      }
    }

    #endregion

    #region Open Document and topics

    // Open a document with shell.
    public bool OpenFile(string fileName)
    {
      // Process.Start may return null when no new process is started, hence the check before
      // Dispose. Any exception is shown, and the method returns false.
      Process p = null;
      try
      {
        p = Process.Start(fileName);
        return true;
      }
      catch (Exception ex)
      {
        ShowException(ex);
        return false;
      }
      finally
      {
        if (p != null)
          p.Dispose();
      }
    }

    // Open a document with the shell or open Word to edit it as preferred default
    public void OpenAuxiliaryFile(string fileName)
    {
      // CSS files skip the team CanOpen check. Word, Dot and RTF files go to Word, HTML files go
      // to the configured default editor only when it has a command, and CSS goes to the style
      // editor. Any other type, or a Word or HTML attempt that did not open, falls back to the
      // shell.
      DocumentType type = D2HDocument.GetDocumentType(fileName);
      if (type != DocumentType.Css && !_project.Team.CanOpen(fileName))
        return;
      using (new WaitCursor(this, String.Format(DocToHelpUI.Properties.Resources.sOpeningProject, Path.GetFileName(fileName))))
      {
        bool opened = false;
        switch (type)
        {
          case DocumentType.Doc:
          case DocumentType.Dot:
          case DocumentType.Rtf:
            opened = OpenFileInWord(fileName);
            break;
          case DocumentType.Html:
            HtmlEditor htmlEditor = HtmlEditorsManager.Default;
            if (htmlEditor != null && !string.IsNullOrEmpty(htmlEditor.Command))
            {
              C1.Util.FileWorks.RunProgram(htmlEditor.Command, fileName);
              opened = true;
            }
            break;
          case DocumentType.Css:
            OpenCSSFile(fileName);
            opened = true;
            break;
        }
        if (!opened)
          OpenFile(fileName);
      }
    }

    public void OpenCSSFile(string fileName)
    {
      // The stylesheet path is resolved through the project and edited modally in EditCSS mode;
      // the wait cursor stays up while the dialog is open.
      using (StyleRulesCollectionEditorForm editor = new StyleRulesCollectionEditorForm(StyleGridMode.EditCSS, new string[] { Project.GetStyleSheetPath(fileName, true, true, false) }))
      using (new WaitCursor(this, Path.GetFileName(fileName)))
        editor.ShowDialog(this);
    }
    /// <summary>
    /// Reuses the running Word instance when there is one; otherwise it creates a new one. Returns
    /// true only if Word returns an opened document; the closeDoc value it sets is ignored.
    /// </summary>
    public bool OpenFileInWord(string fileName)
    {
      if (!MSWordUtils.Installed)
      {
        MsgBox(Resources.sMSWordNotInstalledCannotOpenFile, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return false;
      }
      if (_WordEditor == null || !_WordEditor.IsRunning())
        _WordEditor = MSWordUtils.Create(fileName, true, true);
      if (_WordEditor != null)
      {
        bool closeDoc = false;
        return (_WordEditor.OpenDocument(fileName, ref closeDoc) != null);
      }
      return false;
    }

    // Open a document.
    public void OpenDocument(D2HDocument doc)
    {
      OpenDocument(doc, OpenDocumentModes.Default, null);
    }

    /// <summary>
    /// FindByName may return null; then no topic is searched, and OpenDocument ignores the null
    /// document. When the topic is found, OpenTopic is used instead, so the editor moves to it.
    /// </summary>
    public void OpenDocument(string docName, string topicName)
    {
      // This function is used from navigation log from custom scripts,
      // where custom plugins may have changed the document name.
      D2HDocument doc = Project.Documents.FindByName(docName);
      if (!string.IsNullOrEmpty(topicName))
      {
        D2HTopic topic = Project.Topics.Find(topicName, doc);
        if (topic != null)
        {
          OpenTopic(topic);
          return;
        }
      }
      OpenDocument(doc);
    }

    // Open a document.
    public void OpenDocument(D2HDocument doc, OpenDocumentModes mode, string editor)
    {
      // Re-entry guard: while a document is opening, further calls are silently ignored. The flag
      // is cleared in the finally block, even when opening throws.
      if (_openingDocument)
        return;

      if (doc == null)
        return;

      if (!File.Exists(doc.FileName))
      {
        MessageBox.Show(string.Format(Resources.sFileNotExists, doc.FileName), Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      // CSS files are exempt from the team CanOpen check; for other types a refusal ends the call
      // silently.
      if (doc.Type != DocumentType.Css && !_project.Team.CanOpen(doc.FileName))
        return;

      // HTML and XHTML source documents can only be opened in the Enterprise edition.
      if (doc.IsHTMLSource() || doc.IsXHTMLSource())
      {
        if (!IsEnterprise)
        {
          MessageBox.Show(doc.IsXHTMLSource() ? Resources.sXHtmlDocumentsCannotBeOpened : Resources.sHtmlDocumentsCannotBeOpened, 
            Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
      }

      using (WaitCursor wait = new WaitCursor(this, String.Format(DocToHelpUI.Properties.Resources.sOpeningProject, doc.FileTitle)))
      {
        try
        {
          _openingDocument = true;
          if ((doc.IsHTMLSource() || doc.IsXHTMLSource()))
          {
            CheckLocalDefaultCSS();
            CheckInternalCSS();
          }

          // Order matters: XHTML sources, and any document in AsXHTML mode, open in an in-place
          // tab before the Word, plugin or CSS checks. Everything else goes to an external editor.
          if (doc.IsXHTMLSource() || mode == OpenDocumentModes.AsXHTML)
          {
            OpenDocumentInPlace(doc);
          }
          else if (doc.IsWordSource())
          {
            OpenFileInWord(doc.FileName);
          }
          else if (doc.Type == DocumentType.Pluggable)
          {
            _project.Plugins.OpenDocument(doc);
          }
          else if (doc.Type == DocumentType.Css)
          {
            OpenCSSFile(doc.FileName);
          }
          else
          {
            // Only Default mode replaces the caller's editor with the default editor for the
            // document's stored editor. If neither yields a command, Notepad is used.
            if (mode == OpenDocumentModes.Default)
            {
              HtmlEditor he = HtmlEditorsManager.GetDefaultHTMLEditorForDocument(doc.Editor);
              if (he != null)
              {
                editor = he.Command;
              }
            }

            if (editor != null)
            {
              C1.Util.FileWorks.RunProgram(editor, doc.FileName);
              // The chosen editor is remembered on the document unless one default editor is
              // configured for all documents.
              if (!HtmlEditorsManager.UseDefaultEditorForAllDocs && doc.Editor != editor)
              {
                doc.Editor = editor;
              }
            }
            else
              Process.Start("notepad.exe", doc.FileName);
          }
        }
        finally
        {
          _openingDocument = false;
        }
      }
    }

    // Open a document in place.
    public void OpenDocumentInPlace(D2HDocument doc)
    {
      // Pages are found by document ID. An existing page is selected only when its editor is
      // initialized; either way no second page is created.
      D2HDocumentPage page = tabControl.TabPages.Find(doc.ID) as D2HDocumentPage;
      if (page != null)
      {
        if (page.Editor != null && page.Editor.Initialized)
        {
          tabControl.SelectedTab = page;
        }
        return;
      }

      OnBeginUpdate(EventArgs.Empty);
      // The page is added hidden and shown only after Open succeeds, so a failed open never shows
      // an empty tab.
      page = new D2HDocumentPage(doc);
      page.TabVisible = false;
      tabControl.TabPages.Add(page);

      XHTMLEditor editorControl = page.Editor;
      if (editorControl != null)
      {
        editorControl.DocumentDirtyChanged += new EventHandler(editor_Changed);
        editorControl.DocumentReadOnlyChanged += new EventHandler(editor_Changed);
      }

      if(editorControl != null)
        editorControl.InitializeActiveSpellChecker(spellChecker);

      try
      {
        // A false return or an exception both remove and dispose the page and move focus back to
        // the project tree.
        if (!page.Editor.Open(doc.FileName))
        {
          tabControl.TabPages.Remove(page);
          page.Dispose();

          // Otherwise, we get an error in tree view when user selects another item.
          projectPanel.Focus();
          return;
        }

        page.TabVisible = true;
        tabControl.SelectedTab = page;
        tabControl.Update();
        tabControl.SelectedTab.Focus();
        SetHelpTopicForDocumentPage(page);

        // Binds the ribbon editor commands to the new editor; the finally block then enables the
        // ribbon tabs for it whatever the outcome.
        if (editorControl != null)
          _ribbonHandlerEditor.Editor = editorControl;

      }
      catch (Exception ex)
      {
        ShowException(Resources.sCannotOpenFile, ex);
        if (tabControl.Contains(page))
          tabControl.TabPages.Remove(page);
        page.Dispose();

        // Otherwise, we get an error in tree view when user selects another item.
        projectPanel.Focus();
      }
      finally
      {
        OnEndUpdate(EventArgs.Empty);
        _ribbonHandlerEditor.SetTabsEnabled(editorControl, true);
      }
    }

    // Open a document in Quick Mode.
    public D2HDocumentPage OpenDocumentInQuickMode(D2HDocument doc)
    {
      // Unlike OpenDocumentInPlace, this always creates a new page without looking up an existing
      // one, and leaves the tab hidden. Focus is not taken after loading. Returns null when
      // quick-mode opening fails or throws.
      D2HDocumentPage page = new D2HDocumentPage(doc);
      page.TabVisible = false;
      tabControl.TabPages.Add(page);

      XHTMLEditor editorControl = page.Editor;
      if (editorControl != null)
      {
        editorControl.Editor.SetFocusAfterLoading = false;
        editorControl.DocumentDirtyChanged += new EventHandler(editor_Changed);
        editorControl.DocumentReadOnlyChanged += new EventHandler(editor_Changed);
        editorControl.InitializeActiveSpellChecker(spellChecker);
      }

      try
      {
        if(!page.Editor.OpenInQuickMode(doc.FileName))
        {
          tabControl.TabPages.Remove(page);
          page.Dispose();
          page = null;
        }
      }
      catch
      {
        tabControl.TabPages.Remove(page);
        page.Dispose();
        page = null;
      }

      return page;
    }

    /// <summary>
    /// Opens the topic's document, then, for multi-topic documents, moves to the topic. It relies
    /// on OpenDocument having selected the document's tab.
    /// </summary>
    public void OpenTopic(D2HTopic topic)
    {
      if (topic == null)
        return;

      using (WaitCursor wait = new WaitCursor(this, DocToHelpUI.Properties.Resources.sOpeningTopic))
      {
        D2HDocument doc = topic.Document;
        OpenDocument(doc);

        if (!doc.SingleTopic)
        {
          // Move to the given topic.
          bool topicNotFound = false;
          // When a document page is selected, only XHTML documents are searched there. The Word
          // bookmark branch is reached only when the selected tab is not a document page.
          D2HDocumentPage page = tabControl.SelectedTab as D2HDocumentPage;
          if (page != null)
          {
            XHTMLEditor xhtmlEditor = page.Editor;
            if (xhtmlEditor != null && topic.Document != null && topic.Document.Type == DocumentType.XHtml)
              topicNotFound = !xhtmlEditor.MoveToTopic(topic);
          }

          // Move to bookmark in Word document.
          else if (doc.Type == DocumentType.Doc && _WordEditor != null)
          {
            topicNotFound = !_WordEditor.OpenDocumentTopic(topic);
          }

          if (topicNotFound)
          {
            MessageBox.Show(this, string.Format(Resources.sTopicNotFound, topic.Title), Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
      }
    }

    // Closes the editing of a document.
    public bool CloseDocument(D2HDocument doc, bool prompt)
    {
      // Returns true when the document has no open page. Returns false only when prompting is
      // requested and the user declines.
      D2HDocumentPage page = tabControl.TabPages.Find(doc.ID) as D2HDocumentPage;
      if (page != null)
      {
        if (prompt && !ConfirmCloseDocument(page))
          return false;
        tabControl.TabPages.Remove(page);
        page.Dispose();
      }

      return true;
    }

    // Closes the editing of all documents.
    public bool CloseAllDocuments()
    {
      return CloseDocuments(null);
    }

    /// <summary>
    /// A null list closes every document page; otherwise pages close only when their editor's file
    /// name is in the list (List.Contains compares exactly, case included). The user confirms
    /// first, and declining returns false with nothing closed.
    /// </summary>
    public bool CloseDocuments(List<string> files)
    {
      bool closeAll = files == null;
      if (!ConfirmCloseDocuments(files))
      {
        return false;
      }
      // To quickly close multiple documents, we disable the SelectedTabChanged handler while removing tabs.
      // Removing pages causes the SelectedTabChanged event to get fired each time.
      tabControl.SelectedTabChanged -= new EventHandler(tabControl_SelectedTabChanged);
      try
      {
        // Close documents without asking again.
        for (int i = 0; i < tabControl.TabPages.Count; i++)
        {
          DragTabPage p = tabControl.TabPages[i];
          D2HDocumentPage page = p as D2HDocumentPage;
          if (page != null)
          {
            if (closeAll || files.Contains(page.Editor.DocumentFileName))
            {
              tabControl.TabPages.Remove(p);
              p.Dispose();
              // Go back one position to account for the page being removed.
              i--;
            }
          }
        }
      }
      finally
      {
        // Runs even if removal throws. Removing and re-adding a new EventHandler works because
        // delegates for the same target and method compare equal.
        UpdateRibbonEditorState(true);
        tabControl.SelectedTabChanged += new EventHandler(tabControl_SelectedTabChanged);
      }

      // Returns the ribbon to the Home tab after closing.
      _ribbon.SelectedTab = ribbonTabHome;
      return true;
    }

    // Saves the modified documents.
    public void SaveAllDocuments()
    {
      // Only dirty editors are saved. A failing save is reported and the loop goes on with the
      // remaining pages.
      XHTMLEditor editorControl;

      foreach (DragTabPage p in tabControl.TabPages)
      {
        if (p is D2HDocumentPage)
        {
          editorControl = ((D2HDocumentPage)p).Editor;
          if (editorControl != null && editorControl.DocumentDirty)
            try
            {
              editorControl.Save();
            }
            catch (Exception ex)
            {
              MsgBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
      }
    }
    
    // Checks if any document is opened.
    public bool HasOpenDocuments()
    {
      // Null means no file filter, like CloseDocuments(null).
      return HasOpenDocuments(null);
    }

    /// <summary>
    /// Returns true at the first document page whose editor is dirty; pages with no editor are
    /// skipped.
    /// </summary>
    public bool HasOpenModifiedDocuments()
    {
      XHTMLEditor editorControl;

      foreach (DragTabPage p in tabControl.TabPages)
      {
        if (p is D2HDocumentPage)
        {
          editorControl = ((D2HDocumentPage)p).Editor;
          if (editorControl != null && editorControl.DocumentDirty)
          {
            return true;
          }
        }
      }
      return false;
    }     

    #endregion
  }
}
