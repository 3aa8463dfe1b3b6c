/*
 * Builds and drives the ribbon's application menu and the three small buttons on the ribbon's
 * right-hand toolbar for the main form. The constructor wires events and calls
 * ConnectEventHandlers, which creates every menu item and submenu, routes nearly all button clicks
 * to the single dispatcher _btnApp_Click, and fills the left, bottom and right panes. Enabled and
 * visible states are not kept live; RefreshAppMenu recomputes them from the build flag, the loaded
 * project, its version-control state and the edition flags when the menu drops down, the selected
 * tab changes or the project file name changes. The right pane holds the recent-projects list,
 * rebuilt from the main form's RecentFiles manager whenever it reports a change, with pin toggles
 * written back to user settings.
 */
#region Using directives

using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Web;
using C1.D2H;
using C1.D2H.Multiuser;
using C1.D2H.Multiuser.VersionControl;
using C1.Win.C1Ribbon;
using C1.Win.C1Report;

#endregion

namespace DocToHelpUI
{
    /// <summary>
    /// Keeps no state of its own beyond references to the items it creates; every handler reads or
    /// acts on the main form's project, documents, help panel and recent-file list.
    /// </summary>
    public class RibbonHandlerAppMenu
    {
        /// <summary>
        /// Receives every command, and its Project, HelpPanel, RecentFiles and IsBuilding values
        /// decide what the menu shows.
        /// </summary>
        private D2HMainForm _mainForm;
        private C1Ribbon _ribbon;
        private RibbonButton _btnNew;
        private RibbonButton _btnOpen;
        private RibbonButton _btnSave;
        private RibbonButton _btnSaveAs;
        private RibbonButton _btnSaveAll;
        private RibbonButton _btnClose;
        private RibbonButton _btnSaveProjectAs;
        private RibbonButton _btnCnvD2h2000;
        private RibbonButton _btnCnvRoboHelpHtml;
        private RibbonButton _btnCnvHtmlHelp;
        private RibbonButton _btnCnvRoboHelpWord;
        private RibbonButton _btnCnvWinHelp;
        private RibbonButton _btnAppOptions;
        private RibbonButton _btnUpgradeToEnterprise;
        private RibbonButton _btnDeactivate;
        private RibbonButton _btnUpdates;
        private RibbonButton _btnCompact;
        private RibbonButton _btnExportSettings;
        private RibbonButton _btnImportSettings;
        private RibbonButton _btnTeamShare;
        private RibbonButton _btnTeamConnect;
        private RibbonButton _btnTeamRepository;
        private RibbonButton _btnTeamGetLatest;
        private RibbonButton _btnTeamRemoveVC;
        private RibbonButton _btnNetHelp;
        private RibbonButton _btnManual;
        private RibbonButton _btnHomePage;
        private RibbonButton _btnArticles;
        private RibbonButton _btnAbout;
        private RibbonButton _btnPrint;
        private RibbonButton _btnQuickPrint;
        private RibbonButton _btnPrintPreview;
        /// <summary>
        /// Submenus placed in the application menu's left pane; RefreshAppMenu sets the enabled or
        /// visible state of a whole submenu rather than of the items inside it.
        /// </summary>
        private RibbonMenu _menuConvert;
        private RibbonMenu _menuTools;
        private RibbonMenu _menuReports;
        private RibbonMenu _menuTeam;
        private RibbonMenu _menuHelp;
        private RibbonMenu _menuPrint;
        /// <summary>
        /// Separator above the document save buttons, shown and hidden together with them in XHTML
        /// mode.
        /// </summary>
        private RibbonSeparator _sepSave;
        private RibbonButton _btnHelp;
        /// <summary>
        /// Two toggle buttons mirror the help panel's visibility, one inside the Help submenu and
        /// one on the right toolbar; HelpPanel_VisibleChanged keeps both Pressed states in step
        /// with the panel.
        /// </summary>
        private RibbonToggleButton _btnDynamicHelp;
        private RibbonToggleButton _btnRightDynamicHelp;
        private RibbonButton _btnGettingStarted;

        /// <summary>
        /// Order matters here: _ribbon is set before UpdateRecentFileMenu reads its right pane, and
        /// the help-panel events are attached only after ConnectEventHandlers has created
        /// _btnDynamicHelp, which HelpPanel_VisibleChanged writes to.
        /// </summary>
        public RibbonHandlerAppMenu(D2HMainForm mainForm, C1Ribbon ribbon)
        {
            _mainForm = mainForm;
            _ribbon = ribbon;

            // Each change to the recent list both persists it to settings and rebuilds the right
            // pane.
            _mainForm.RecentFiles.RecentFilesChanged += new EventHandler(recentFiles_RecentFilesChanged);
            // Draws the right pane once now, because no change event has fired yet.
            UpdateRecentFileMenu();

            // RightDynamicHelp functionality is available in the Tool bar (right) near the apllication menu button:
            _btnGettingStarted = new RibbonButton(string.Empty, Properties.Resources.d2h_gettingstarted_16x16);
            _btnGettingStarted.Name = "GettingStarted";
            _btnGettingStarted.Click += new EventHandler(_btnGettingStarted_Click);
            _btnGettingStarted.ToolTip = Properties.Resources.sGettingStartedTooltip;
            // Items appear on this toolbar in the order added: getting started, dynamic help, then
            // help.
            _ribbon.ConfigToolBar.Items.Add(_btnGettingStarted);

            // Its Pressed state is set both by the user and by HelpPanel_VisibleChanged, so the
            // button follows the panel even when the panel is hidden by other means.
            _btnRightDynamicHelp = new RibbonToggleButton(Properties.Resources.DynamicHelp);
            _btnRightDynamicHelp.Name = "RightDynamicHelp";
            _btnRightDynamicHelp.Click += new EventHandler(_btnRightDynamicHelp_Click);
            _btnRightDynamicHelp.ToolTip = Properties.Resources.sDynamicHelpTooltip;
            _ribbon.ConfigToolBar.Items.Add(_btnRightDynamicHelp);

            // RightHelp functionality is available in the Tool bar (right) near the apllication menu button
            _btnHelp = new RibbonButton(string.Empty, Properties.Resources.help);
            _btnHelp.Name = "RightHelp";
            _btnHelp.Click += new EventHandler(_btnHelp_Click);
            _btnHelp.ToolTip = Properties.Resources.sHelpTooltip;
            _ribbon.ConfigToolBar.Items.Add(_btnHelp);

            // Creates every application-menu item; it must run before any handler below that reads
            // those fields.
            ConnectEventHandlers();

            _mainForm.HelpPanel.VisibleChanged += new EventHandler(HelpPanel_VisibleChanged);
            // SizeChanged reuses the same handler, so resizing the panel also resyncs both toggle
            // buttons with HelpIsVisible.
            _mainForm.HelpPanel.SizeChanged += new EventHandler(HelpPanel_VisibleChanged);

            // Starting a target build disables the getting-started button; a later
            // FileNameChanged, handled by Refresh, re-enables it and recomputes the menu.
            mainForm.Project.TargetBuild += new TargetEventHandler(TargetBuild);
            mainForm.Project.FileNameChanged += new EventHandler(Refresh);

            // Switching tabs can change which editor is active, and that decides the Save, Save As
            // and Print states.
            mainForm.TabControl.SelectedTabChanged += new EventHandler(TabControl_SelectedTabChanged);

        }
        /// <summary>
        /// Recomputes menu states on a tab switch because GetActiveEditor may now return a
        /// different editor or none.
        /// </summary>
        private void TabControl_SelectedTabChanged(object sender, EventArgs e)
        {
            RefreshAppMenu();
        }

        /// <summary>
        /// Copies the panel's HelpIsVisible to both toggle buttons, so whichever button the user
        /// clicked, the other shows the same state; it reads HelpIsVisible rather than the Visible
        /// property.
        /// </summary>
        private void HelpPanel_VisibleChanged(object sender, EventArgs e)
        {
            bool isVisible = _mainForm.HelpPanel.HelpIsVisible;

            _btnRightDynamicHelp.Pressed = isVisible;
            _btnDynamicHelp.Pressed = isVisible;
        }

        /// <summary>
        /// Uses the toggle's Pressed state as the wanted panel visibility; the menu's own toggle is
        /// then brought into step through HelpPanel_VisibleChanged.
        /// </summary>
        private void _btnRightDynamicHelp_Click(object sender, EventArgs e)
        {
            _mainForm.HelpPanel.Visible = _btnRightDynamicHelp.Pressed;
        }

        private void _btnHelp_Click(object sender, EventArgs e)
        {
            _mainForm.ShowHelp();
        }
        /// <summary>
        /// Opens the startup wizard on demand from the toolbar; this button is disabled while a
        /// target builds.
        /// </summary>
        private void _btnGettingStarted_Click(object sender, EventArgs e)
        {
            _mainForm.ShowStartupWizard(true);
        }

        /// <summary>
        /// Refreshed every time the application menu opens, so item states reflect the project and
        /// build state at that moment rather than when the items were created.
        /// </summary>
        private void ApplicationButton_DropDown(object sender, EventArgs e)
        {
            RefreshAppMenu();
        }

        /// <summary>
        /// Single dispatcher for nearly every application-menu button and the two quick access
        /// toolbar items. It compares the sender by reference with each field and runs the matching
        /// main-form command, so the order of the branches does not change the outcome. A sender
        /// that matches no field falls through to an informational message box.
        /// </summary>
        private void _btnApp_Click(object sender, EventArgs e)
        {
            // Processes pending window messages, for example outstanding repaints, before the
            // command takes over the UI thread.
            Application.DoEvents();

            // The as-cast yields null for a sender that is not a RibbonButton; every field is
            // assigned in ConnectEventHandlers, so null matches no branch and such a click reaches
            // the final else.
            RibbonButton btn = sender as RibbonButton;
            if (btn == _btnNew)
            {
                _mainForm.CreateProject();
            }
            else if (btn == _btnOpen)
            {
                _mainForm.OpenProject();
            }
            else if (btn == _btnSaveProjectAs)
            {
                _mainForm.SaveProjectAs();
            }
            else if (btn == _btnSave)
            {
                _mainForm.SaveDocument();
            }
            else if (btn == _btnSaveAs)
            {
                _mainForm.SaveDocumentAs();
            }
            else if (btn == _btnSaveAll)
            {
                _mainForm.SaveAllDocuments();
            }
            else if (btn == _btnCnvD2h2000)
            {
                _mainForm.ConvertProject(ConverterType.WexTech);
            }
            else if (btn == _btnCnvRoboHelpHtml)
            {
                _mainForm.ConvertProject(ConverterType.RoboHtml);
            }
            else if (btn == _btnCnvHtmlHelp)
            {
                _mainForm.ConvertProject(ConverterType.HtmlHelp);
            }
            else if (btn == _btnCnvRoboHelpWord)
            {
                _mainForm.ConvertProject(ConverterType.RoboWord);
            }
            else if (btn == _btnCnvWinHelp)
            {
                _mainForm.ConvertProject(ConverterType.WinHelp);
            }
            else if (btn == _btnCompact)
            {
                _mainForm.CompactProject();
            }
            else if (btn == _btnExportSettings)
            {
                _mainForm.ExportImport(ExportOrImport.Export);
            }
            else if (btn == _btnImportSettings)
            {
                _mainForm.ExportImport(ExportOrImport.Import);
            }
            else if (btn == _btnTeamConnect)
            {
                _mainForm.ConnectToSharedProject();
            }
            else if (btn == _btnTeamShare)
            {
                // Passes the current project, the main form as owner and the enterprise edition
                // flag to the version-control upload.
                VersionControlProvider.Upload(_mainForm.Project, _mainForm, D2HMainForm.IsEnterprise);
            }
            else if (btn == _btnTeamRemoveVC)
            {
                // The project is reopened from its own file only when the removal returns true; on
                // false nothing else happens.
                if (_mainForm.Project.Team.PermanentlyRemoveVersionControl())
                {
                    _mainForm.OpenProject(_mainForm.Project.FileName);
                }
            }
            else if (btn == _btnTeamRepository)
            {
                // Runs the team provider's IConfigure operation; RefreshAppMenu enables this
                // button only when GetProjectOperation<IConfigure>(false) returns an operation.
                _mainForm.Project.Team.ExecuteProjectOperation<IConfigure>(_mainForm, true);
            }
            else if (btn == _btnTeamGetLatest)
            {
                _mainForm.Project.Team.ExecuteProjectOperation<IGetLatestVersion>(_mainForm, true);
            }
            else if (btn == _btnClose)
            {
                _mainForm.CloseProject(false);
            }
            else if (btn == _btnOptions || btn == _btnAppOptions)
            {
                _mainForm.ShowOptionsEditor();
            }
            else if (btn == _btnNetHelp)
            {
                // Help, manual, home page and articles all go through OpenFile, which receives
                // either an installed file path or a string from the resources.
                _mainForm.OpenFile(C1.D2HGlobals.Installation.HelpFile);
            }
            else if (btn == _btnManual)
            {
                _mainForm.OpenFile(C1.D2HGlobals.Installation.Manual);
            }
            else if (btn == _btnHomePage)
            {
                _mainForm.OpenFile(Properties.Resources.sUrlHomePage);
            }
            else if (btn == _btnArticles)
            {
                _mainForm.OpenFile(Properties.Resources.sUrlArticles);
            }
            else if (btn == _btnDynamicHelp)
            {
                // Same behaviour as the right-toolbar toggle: Pressed is taken as the wanted help
                // panel visibility.
                _mainForm.HelpPanel.Visible = _btnDynamicHelp.Pressed;
            }
            else if (btn == _btnAbout)
            {
                // The about form is shown modally with the main form as owner and disposed when
                // the dialog returns.
                using (D2HAboutForm frm = new D2HAboutForm())
                {
                    frm.ShowDialog(_mainForm);
                }
            }
            else if (btn == _btnExit)
            {
                _mainForm.Close();
            }
            else if (btn == _btnUpdates)
            {
                // Each of the three dialogs loaded by name closes the whole application when it
                // returns true; for the upgrade dialog a confirmation message is shown first.
                if (_mainForm.ShowDialogFromDll("CheckForUpdates"))
                {
                    _mainForm.Close();
                }
            }
            else if (btn == _btnUpgradeToEnterprise)
            {
                if (_mainForm.ShowDialogFromDll("Dll2"))
                {
                    MessageBox.Show(Properties.Resources.sUpgradeToEnterpriseConfirmation, 
                        Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    _mainForm.Close();
                }
            }
            else if (btn == _btnDeactivate)
            {
                if (_mainForm.ShowDialogFromDll("Dll3"))
                {
                    _mainForm.Close();
                }
            }
            else if (btn == _btnPrint)
            {
                // Print commands act on the active editor only; with no active editor the click
                // does nothing. Print and Quick Print differ only in the flag they pass to Print,
                // true and false.
                XHTMLEditor ed = _mainForm.GetActiveEditor();
                if (ed != null)
                    ed.Editor.Print(true);
            }
            else if (btn == _btnQuickPrint)
            {
                XHTMLEditor ed = _mainForm.GetActiveEditor();
                if (ed != null)
                    ed.Editor.Print(false);
            }
            else if (btn == _btnPrintPreview)
            {
                XHTMLEditor ed = _mainForm.GetActiveEditor();
                if (ed != null)
                    ed.Editor.PrintPreview();
            }
            else
            {
                // Reached by any sender not matched above, including one that is not a
                // RibbonButton.
                MessageBox.Show(Properties.Resources.sNotInBeta, Properties.Resources.sApplicationName, 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Shared click handler for every report button made by LoadReports. A wait cursor with a
        /// status message covers creating the form and stays until the modal dialog closes, since
        /// both usings wrap ShowDialog.
        /// </summary>
        private void ViewReport(object sender, EventArgs e)
        {
            Application.DoEvents();
            
            using (new WaitCursor(_mainForm, Properties.Resources.sViewReport))
            {
                using (ReportsForm form = new ReportsForm())
                {
                    // The button's Text is the report name set in LoadReports, so ReportsForm
                    // opens on that report; renaming a report button would break the lookup.
                    form.InitialReportName = ((RibbonButton)sender).Text;
                    form.ShowDialog(_mainForm);
                }
            }
        }

        private void recentFiles_RecentFilesChanged(object sender, EventArgs e)
        {
            // Persists the list as a string in user settings before rebuilding the pane, so the
            // stored list matches what is displayed.
            Properties.Settings.Default.RecentFiles = _mainForm.RecentFiles.SaveToString();
            UpdateRecentFileMenu();
        }

        private void recentFile_Click(object sender, EventArgs e)
        {
            // Each list entry carries its PinnableFile in Tag, set in UpdateRecentFileMenu.
            RibbonListItem itm = sender as RibbonListItem;
            
            PinnableFile pin = itm.Tag as PinnableFile;

            if (_mainForm.OpenProject(pin.FileName) == false)
            {
                // Project was closed, so probably wasn't openned.
                // It might be that this file or resources were deleted from disk.
                _mainForm.RecentFiles.RemoveFile(pin);
            }
        }

        /// <summary>
        /// Flips the pinned flag on the file the pin button carries in Tag, swaps the icon to match
        /// and stores the list in settings. Only this button is updated; the pane is not rebuilt
        /// here.
        /// </summary>
        private void pushPin_Click(object sender, EventArgs e)
        {
            RibbonButton btn = sender as RibbonButton;
            PinnableFile pin = btn.Tag as PinnableFile;
            pin.Pinned = !pin.Pinned;
            btn.SmallImage = pin.Pinned ? Properties.Resources.pinned : Properties.Resources.unpinned;
            Properties.Settings.Default.RecentFiles = _mainForm.RecentFiles.SaveToString();
        }

        /// <summary>
        /// Disables the getting-started button while a target builds; Refresh re-enables it.
        /// </summary>
        private void TargetBuild(object sender, TargetEventArgs e)
        {
            _btnGettingStarted.Enabled = false;
        }

        /// <summary>
        /// Runs on the project's FileNameChanged: re-enables getting started and recomputes every
        /// menu state.
        /// </summary>
        private void Refresh(object sender, EventArgs e)
        {
            _btnGettingStarted.Enabled = true;
            RefreshAppMenu();
        }

        /// <summary>
        /// Recomputes the visibility and enabled state of the menu items from current state. Save
        /// buttons and the Print submenu are visible only in XHTML mode and enabled only when
        /// documents are open, no build runs and an editor is active. Project commands need a
        /// loaded project and no build; team items follow whether version control is enabled and
        /// which operations it offers. Edition flags hide some items, and the build flag disables
        /// most of the rest.
        /// </summary>
        private void RefreshAppMenu()
        {
            bool bXHTML = XHTMLSupport.Mode != XHTMLMode.None;

            _sepSave.Visible = bXHTML;
            _btnSave.Visible = bXHTML;
            _btnSaveAs.Visible = bXHTML;
            _btnSaveAll.Visible = bXHTML;
            _menuPrint.Visible = bXHTML;

            // hasOpenDocs already includes the build check, so Save All is disabled during a build
            // even though it does not test for an active editor.
            bool hasOpenDocs = _mainForm.HasOpenDocuments() && !_mainForm.IsBuilding;
            bool hasActiveEditor = _mainForm.GetActiveEditor() != null;
            // For example, with documents open but no editor on the selected tab, Save, Save As
            // and Print are disabled while Save All stays enabled.
            _btnSave.Enabled = hasOpenDocs && hasActiveEditor;
            _btnSaveAs.Enabled = hasOpenDocs && hasActiveEditor;
            _btnSaveAll.Enabled =  hasOpenDocs;
            _menuPrint.Enabled = hasOpenDocs && hasActiveEditor;

            bool prjopened = _mainForm.Project != null && _mainForm.Project.IsLoaded;
            // isvc means a loaded project under version control; Share and Remove below are
            // mutually exclusive on Team.Enabled.
            bool isvc = prjopened && _mainForm.Project.Team.Enabled;

            // Compact is enabled only when no project is loaded and no build runs, the reverse of
            // Close's project condition.
            _btnCompact.Enabled = !prjopened && !_mainForm.IsBuilding;
            _btnClose.Enabled = prjopened && !_mainForm.IsBuilding;
            _menuReports.Enabled = prjopened;
            _btnTeamShare.Enabled = prjopened && !_mainForm.Project.Team.Enabled;
            _btnTeamRemoveVC.Enabled = prjopened && _mainForm.Project.Team.Enabled;
            // A team command is enabled only when GetProjectOperation with false returns a
            // non-null operation for it.
            _btnTeamRepository.Enabled = isvc && _mainForm.Project.Team.GetProjectOperation<IConfigure>(false) != null;
            _btnTeamGetLatest.Enabled = isvc && _mainForm.Project.Team.GetProjectOperation<IGetLatestVersion>(false) != null;

            // Deactivate is hidden in the evaluation edition and Upgrade in the enterprise
            // edition; two converters and the Team submenu are shown only in the enterprise
            // edition, while the other three converters stay visible in all editions.
            _btnDeactivate.Visible = !D2HMainForm.IsEval;
            _btnUpgradeToEnterprise.Visible = !D2HMainForm.IsEnterprise;
            _btnCnvHtmlHelp.Visible = D2HMainForm.IsEnterprise;
            _btnCnvRoboHelpHtml.Visible = D2HMainForm.IsEnterprise;
            // The Team submenu's visibility is set here by edition, and its enabled state
            // separately below by the build flag.
            _menuTeam.Visible = D2HMainForm.IsEnterprise;
            _btnExportSettings.Enabled = prjopened && !_mainForm.IsBuilding;
            _btnImportSettings.Enabled = prjopened && !_mainForm.IsBuilding;
            

            _btnNew.Enabled = !_mainForm.IsBuilding;
            _btnOpen.Enabled = !_mainForm.IsBuilding;
            _btnSaveProjectAs.Enabled = _mainForm.Project != null && _mainForm.Project.IsLoaded && !_mainForm.IsBuilding;
            _btnUpgradeToEnterprise.Enabled = !_mainForm.IsBuilding;
            _btnDeactivate.Enabled = !_mainForm.IsBuilding;
            _btnUpdates.Enabled = !_mainForm.IsBuilding;
            _menuConvert.Enabled = !_mainForm.IsBuilding;
            _menuTeam.Enabled = !_mainForm.IsBuilding;

            // The right-pane items are the recent-project list; during a build every entry,
            // including the header, is disabled so no project can be opened from it.
            foreach(RibbonItem item in _ribbon.ApplicationMenu.RightPaneItems)
            {
                item.Enabled = !_mainForm.IsBuilding;
            }
        }

        /// <summary>
        /// Creates every menu item once, adds each to its submenu in display order, attaches click
        /// handlers and fills the left and bottom panes. Each item's Name is set to its display
        /// text resource.
        /// </summary>
        private void ConnectEventHandlers()
        {
            _btnNew = new RibbonButton(Properties.Resources.sNewProject, Properties.Resources.newProject_16x16, Properties.Resources.newproject_32x32);
            _btnNew.Name = Properties.Resources.sNewProject;
            _btnOpen = new RibbonButton(Properties.Resources.sOpenProjectMenu, Properties.Resources.openproject_16x16, Properties.Resources.openproject_32x32);
            _btnOpen.Name = Properties.Resources.sOpenProjectMenu;
            _btnSaveProjectAs = new RibbonButton(Properties.Resources.sSaveProjectAs, Properties.Resources.saveprojectas_16x16, Properties.Resources.saveprojectas_32x32);
            _btnSaveProjectAs.Name = Properties.Resources.sSaveProjectAs;
            _sepSave = new RibbonSeparator();
            _btnSave = new RibbonButton(Properties.Resources.sSave, Properties.Resources.bigSave_16x16, Properties.Resources.bigSave);
            _btnSave.Name = Properties.Resources.sSave;
            _btnSaveAs = new RibbonButton(Properties.Resources.sSaveAs, Properties.Resources.saveas_16x16, Properties.Resources.saveas_32x32);
            _btnSaveAs.Name = Properties.Resources.sSaveAs;
            _btnSaveAll = new RibbonButton(Properties.Resources.sSaveAll, Properties.Resources.SaveAll, Properties.Resources.SaveAll32);
            _btnSaveAll.Name = Properties.Resources.sSaveAll;
            // The Print submenu holds a label, then Print, Quick Print and Print Preview;
            // RefreshAppMenu shows it only in XHTML mode.
            _menuPrint = new RibbonMenu();
            _menuPrint.Name = Properties.Resources.sPrintMenu;
            _menuPrint.Text = Properties.Resources.sPrintMenu;
            _menuPrint.SmallImage = Properties.Resources.print_16x16;
            _menuPrint.LargeImage = Properties.Resources.print_32x32;
            _btnPrint = new RibbonButton(Properties.Resources.sPrintMenu, Properties.Resources.print_preview_16x16, Properties.Resources.print_32x32);
            _btnPrint.Name = Properties.Resources.sPrintMenu;
            _btnQuickPrint = new RibbonButton(Properties.Resources.sQuickPrint, Properties.Resources.quick_print_16x16, Properties.Resources.quick_print_32x32);
            _btnQuickPrint.Name = Properties.Resources.sQuickPrint;
            _btnPrintPreview = new RibbonButton(Properties.Resources.sPrintPreview,Properties.Resources.print_preview_16x16,Properties.Resources.print_preview_32x32);
            _btnPrintPreview.Name = Properties.Resources.sPrintPreview;

            _menuPrint.Items.Add(new RibbonLabel(Properties.Resources.sPrint));
            _menuPrint.Items.Add(_btnPrint);
            _menuPrint.Items.Add(_btnQuickPrint);
            _menuPrint.Items.Add(_btnPrintPreview);

            _menuConvert = new RibbonMenu();
            _menuConvert.Name = Properties.Resources.sConvertMenu;
            _menuConvert.Text = Properties.Resources.sConvertMenu;
            _menuConvert.SmallImage = Properties.Resources.Convert_16x16;
            _menuConvert.LargeImage = Properties.Resources.Convert_32x32;
            _btnCnvD2h2000 = new RibbonButton(Properties.Resources.sConvertD2H, Properties.Resources.WexTech_16x16, Properties.Resources.WexTech_32x32);
            _btnCnvD2h2000.Name = Properties.Resources.sConvertD2H;
            _btnCnvRoboHelpHtml = new RibbonButton(Properties.Resources.sConvertRHHtml, Properties.Resources.RoboHtml_16x16, Properties.Resources.RoboHtml_32x32);
            _btnCnvRoboHelpHtml.Name = Properties.Resources.sConvertRHHtml;
            _btnCnvHtmlHelp = new RibbonButton(Properties.Resources.sConvertHtml, Properties.Resources.htmlhelp_16x16, Properties.Resources.htmlhelp_32x32);
            _btnCnvHtmlHelp.Name = Properties.Resources.sConvertHtml;
            _btnCnvRoboHelpWord = new RibbonButton(Properties.Resources.sConvertRHWord, Properties.Resources.RoboHelp_16x16, Properties.Resources.RoboHelp_32x32);
            _btnCnvRoboHelpWord.Name = Properties.Resources.sConvertRHWord;
            _btnCnvWinHelp = new RibbonButton(Properties.Resources.sConvertWinHelp, Properties.Resources.winhelp_16x16, Properties.Resources.winhelp_32x32);
            _btnCnvWinHelp.Name = Properties.Resources.sConvertWinHelp;
            // Display order differs from creation order; the first-created converter button is
            // listed last.
            _menuConvert.Items.Add(new RibbonLabel(Properties.Resources.sConvert));
            _menuConvert.Items.Add(_btnCnvRoboHelpHtml);
            _menuConvert.Items.Add(_btnCnvHtmlHelp);
            _menuConvert.Items.Add(_btnCnvRoboHelpWord);
            _menuConvert.Items.Add(_btnCnvWinHelp);
            _menuConvert.Items.Add(_btnCnvD2h2000);

            _menuTools = new RibbonMenu();
            _menuTools.Name = Properties.Resources.sToolsMenu;
            _menuTools.Text = Properties.Resources.sToolsMenu;
            _menuTools.SmallImage = Properties.Resources.Tools_16x16;
            _menuTools.LargeImage = Properties.Resources.Tools_32x32;
            _btnAppOptions = new RibbonButton(Properties.Resources.sOptions, Properties.Resources.options_16x16, Properties.Resources.options_32x32);
            _btnAppOptions.Name = Properties.Resources.sOptions;
            _btnUpgradeToEnterprise = new RibbonButton(Properties.Resources.sUpgradeToEnterprise, Properties.Resources.d2h_16x16, Properties.Resources.d2h_ball_32);
            _btnUpgradeToEnterprise.Name = Properties.Resources.sUpgradeToEnterprise;
            _btnDeactivate = new RibbonButton(Properties.Resources.sDeactivate, Properties.Resources.deavtivate_16x16, Properties.Resources.deavtivate_32x32);
            _btnDeactivate.Name = Properties.Resources.sDeactivate;
            _btnUpdates = new RibbonButton(Properties.Resources.sCheckUpdates, Properties.Resources.checkforupdates_16, Properties.Resources.checkforupdates_32);
            _btnUpdates.Name = Properties.Resources.sCheckUpdates;
            _btnCompact = new RibbonButton(Properties.Resources.sCompact, Properties.Resources.compactproject_16, Properties.Resources.compactproject_32);
            _btnCompact.Name = Properties.Resources.sCompact;
            // Export and import have only a large image; null is passed for the small one.
            _btnExportSettings = new RibbonButton(Properties.Resources.sExportSettings, null, Properties.Resources.export_32x32);
            _btnExportSettings.Name = Properties.Resources.sExportSettings;
            _btnImportSettings = new RibbonButton(Properties.Resources.sImportSettings, null, Properties.Resources.import_32x32);
            _btnImportSettings.Name = Properties.Resources.sImportSettings;
            

            _menuTools.Items.Add(new RibbonLabel(Properties.Resources.sTools));
            _menuTools.Items.Add(_btnAppOptions);
            _menuTools.Items.Add(_btnUpgradeToEnterprise);
            _menuTools.Items.Add(_btnDeactivate);
            _menuTools.Items.Add(_btnUpdates);
            _menuTools.Items.Add(_btnCompact);
            // Import is listed before Export.
            _menuTools.Items.Add(_btnImportSettings);
            _menuTools.Items.Add(_btnExportSettings);
           
            _menuReports = new RibbonMenu();
            _menuReports.Name = Properties.Resources.sReportsMenu;
            _menuReports.Text = Properties.Resources.sReportsMenu;
            _menuReports.SmallImage = Properties.Resources.Reports_16x16;
            _menuReports.LargeImage = Properties.Resources.Reports_32x32;

            _menuReports.Items.Add(new RibbonLabel(Properties.Resources.sReports));
            // Report buttons are appended after this label, one for each report definition that is
            // not a subreport.
            LoadReports();

            _menuTeam = new RibbonMenu();
            _menuTeam.Name = Properties.Resources.sTeamMenu;
            _menuTeam.Text = Properties.Resources.sTeamMenu;
            _menuTeam.SmallImage = Properties.Resources.team_16x16;
            _menuTeam.LargeImage = Properties.Resources.Team_32x32;
            _btnTeamShare = new RibbonButton(Properties.Resources.sShare, Properties.Resources.teamshare_16x16, Properties.Resources.teamshare_32x32);
            _btnTeamShare.Name = Properties.Resources.sShare;
            _btnTeamConnect = new RibbonButton(Properties.Resources.sConnect, Properties.Resources.teamconnect_16x16, Properties.Resources.teamconnect_32x32);
            _btnTeamConnect.Name = Properties.Resources.sConnect;
            _btnTeamRemoveVC = new RibbonButton(Properties.Resources.sRemoveVC, Properties.Resources.teamremove_16x16, Properties.Resources.teamremove_32x32);
            _btnTeamRemoveVC.Name = Properties.Resources.sRemoveVC;
            _btnTeamRepository = new RibbonButton(Properties.Resources.sWebRepository, Properties.Resources.webrepository_16x16, Properties.Resources.webrepository_32x32);
            _btnTeamRepository.Name = Properties.Resources.sWebRepository;
            _btnTeamGetLatest = new RibbonButton(Properties.Resources.sGetLatest, Properties.Resources.getlatestproject_16x16, Properties.Resources.getlatestproject_32x32);
            _btnTeamGetLatest.Name = Properties.Resources.sGetLatest;
            _menuTeam.Items.Add(new RibbonLabel(Properties.Resources.sTeam));
            _menuTeam.Items.Add(_btnTeamConnect);
            _menuTeam.Items.Add(_btnTeamShare);
            _menuTeam.Items.Add(_btnTeamRemoveVC);
            _menuTeam.Items.Add(_btnTeamRepository);
            _menuTeam.Items.Add(_btnTeamGetLatest);

            _menuHelp = new RibbonMenu();
            _menuHelp.Name = Properties.Resources.sHelpMenu;
            _menuHelp.Text = Properties.Resources.sHelpMenu;
            _menuHelp.LargeImage = Properties.Resources.Help_32x32;
            _btnNetHelp = new RibbonButton(Properties.Resources.sD2HHelp, Properties.Resources.help_16x16, Properties.Resources.Help_32x32);
            _btnNetHelp.Name = Properties.Resources.sD2HHelp;
            _btnManual = new RibbonButton(Properties.Resources.sD2HManual, Properties.Resources.pdf_16x16, Properties.Resources.pdf_32x32);
            _btnManual.Name = Properties.Resources.sD2HManual;
            _btnHomePage = new RibbonButton(Properties.Resources.sD2HHomePage, Properties.Resources.homepage_16x16, Properties.Resources.homepage_32x32);
            _btnHomePage.Name = Properties.Resources.sD2HHomePage;
            _btnArticles = new RibbonButton(Properties.Resources.sD2HArticles, Properties.Resources.helpcentral_16x16, Properties.Resources.helpcentral_32x32);
            _btnArticles.Name = Properties.Resources.sD2HArticles;
            // The submenu's toggle, whose Pressed state HelpPanel_VisibleChanged keeps in step
            // with the right-toolbar toggle.
            _btnDynamicHelp = new RibbonToggleButton(Properties.Resources.DynamicHelp);
            _btnDynamicHelp.Name = Properties.Resources.sDynamicHelp;
            _btnDynamicHelp.LargeImage = Properties.Resources.dynamichelp_32x32;
            _btnDynamicHelp.Text = Properties.Resources.sDynamicHelp;
            _btnAbout = new RibbonButton(Properties.Resources.sD2HAbout, Properties.Resources.d2h_16x16, Properties.Resources.d2h_ball_32); 
            _btnAbout.Name = Properties.Resources.sD2HAbout;

            _menuHelp.Items.Add(new RibbonLabel(Properties.Resources.sDocs));
            _menuHelp.Items.Add(_btnNetHelp);
            _menuHelp.Items.Add(_btnManual);
            _menuHelp.Items.Add(new RibbonLabel(Properties.Resources.sD2HOnline));
            _menuHelp.Items.Add(_btnHomePage);
            _menuHelp.Items.Add(_btnArticles);
            _menuHelp.Items.Add(new RibbonLabel(Properties.Resources.sHelp));
            _menuHelp.Items.Add(_btnDynamicHelp);
            _menuHelp.Items.Add(_btnAbout);
            
            _btnClose = new RibbonButton(Properties.Resources.sCloseProject, Properties.Resources.bigClose_16x16, Properties.Resources.bigClose);
            _btnClose.Name = Properties.Resources.sCloseProject;

            // All of these go to the single dispatcher, which identifies each button by reference.
            _btnNew.Click += new EventHandler(_btnApp_Click);
            _btnOpen.Click += new EventHandler(_btnApp_Click);
            _btnSave.Click += new EventHandler(_btnApp_Click);
            _btnSaveAs.Click += new EventHandler(_btnApp_Click);
            _btnSaveProjectAs.Click += new EventHandler(_btnApp_Click);
            _btnSaveAll.Click += new EventHandler(_btnApp_Click);
            _btnCnvD2h2000.Click += new EventHandler(_btnApp_Click);
            _btnCnvRoboHelpHtml.Click += new EventHandler(_btnApp_Click);
            _btnCnvHtmlHelp.Click += new EventHandler(_btnApp_Click);
            _btnCnvRoboHelpWord.Click += new EventHandler(_btnApp_Click);
            _btnCnvWinHelp.Click += new EventHandler(_btnApp_Click);
            _btnAppOptions.Click += new EventHandler(_btnApp_Click);
            _btnUpgradeToEnterprise.Click += new EventHandler(_btnApp_Click);
            _btnDeactivate.Click += new EventHandler(_btnApp_Click);
            _btnUpdates.Click += new EventHandler(_btnApp_Click);
            _btnCompact.Click += new EventHandler(_btnApp_Click);
            _btnExportSettings.Click += new EventHandler(_btnApp_Click);
            _btnImportSettings.Click += new EventHandler(_btnApp_Click);
            _btnTeamShare.Click += new EventHandler(_btnApp_Click);
            _btnTeamConnect.Click += new EventHandler(_btnApp_Click);
            _btnTeamRemoveVC.Click += new EventHandler(_btnApp_Click);
            _btnTeamRepository.Click += new EventHandler(_btnApp_Click);
            _btnTeamGetLatest.Click += new EventHandler(_btnApp_Click);
            _btnNetHelp.Click += new EventHandler(_btnApp_Click);
            _btnManual.Click += new EventHandler(_btnApp_Click);
            _btnHomePage.Click += new EventHandler(_btnApp_Click);
            _btnArticles.Click += new EventHandler(_btnApp_Click);
            _btnDynamicHelp.Click += new EventHandler(_btnApp_Click);
            _btnAbout.Click += new EventHandler(_btnApp_Click);
            _btnClose.Click += new EventHandler(_btnApp_Click);
            _btnPrint.Click += new EventHandler(_btnApp_Click);
            _btnQuickPrint.Click += new EventHandler(_btnApp_Click);
            _btnPrintPreview.Click += new EventHandler(_btnApp_Click);
            // The quick access toolbar's New Project and Open Project run these menu commands.
            _ribbon.Qat.Items["NewProject"].Click += delegate { _btnApp_Click(_btnNew, EventArgs.Empty); };
            _ribbon.Qat.Items["OpenProject"].Click += delegate { _btnApp_Click(_btnOpen, EventArgs.Empty); };

            // Left pane order: project commands, the document save group, the submenus, then Close
            // after a separator.
            RibbonItemCollection lPanel = _ribbon.ApplicationMenu.LeftPaneItems;
            lPanel.Add(_btnNew);
            lPanel.Add(_btnOpen);
            lPanel.Add(_btnSaveProjectAs);
            lPanel.Add(_sepSave);
            lPanel.Add(_btnSave);
            lPanel.Add(_btnSaveAs);
            lPanel.Add(_btnSaveAll);
            lPanel.Add(new RibbonSeparator());
            lPanel.Add(_menuPrint);
            lPanel.Add(_menuConvert);
            lPanel.Add(_menuTools);
            lPanel.Add(_menuReports);
            lPanel.Add(_menuTeam);
            lPanel.Add(_menuHelp);

            lPanel.Add(new RibbonSeparator());
            lPanel.Add(_btnClose);

            // The options and exit buttons are created after the left pane and placed in the
            // bottom pane; their fields are declared after this method.
            _btnOptions = new RibbonButton(Properties.Resources.sOptionsD2H, Properties.Resources.options_16x16);
            _btnOptions.Name = Properties.Resources.sOptionsD2H;
            _btnExit = new RibbonButton(Properties.Resources.sExit, Properties.Resources.CloseApplication);
            _btnExit.Name = Properties.Resources.sExit;
            _btnOptions.Click += new EventHandler(_btnApp_Click);
            _btnExit.Click += new EventHandler(_btnApp_Click);

            RibbonItemCollection bPanel = _ribbon.ApplicationMenu.BottomPaneItems;
            bPanel.Add(_btnOptions);
            bPanel.Add(_btnExit);

            // Each time the application menu drops down, RefreshAppMenu recomputes every item
            // state.
            _ribbon.ApplicationMenu.DropDown += new EventHandler(ApplicationButton_DropDown);
        }

        private RibbonButton _btnOptions;
        private RibbonButton _btnExit;

        /// <summary>
        /// Builds one button per report found in the report definitions XML held in resources,
        /// skipping reports whose Tag is Subreport. Each report is loaded into a temporary report
        /// object only to read that Tag and is disposed right after.
        /// </summary>
        private void LoadReports()
        {
            // Iterate thru reports:
            XmlDocument reportDefinitions = new XmlDocument();
            reportDefinitions.LoadXml(Properties.Resources.ReportDefinitions);
            string[] reports = C1.Win.C1Report.C1Report.GetReportList(reportDefinitions);
            foreach (string name in reports)
            {
                using (C1.Win.C1Report.C1Report report = new C1.Win.C1Report.C1Report())
                {
                    report.Load(reportDefinitions, name);
                    // The comparison ignores case, so a Tag of subreport or SubReport is skipped;
                    // a report with no Tag gives null, which compares unequal, so it gets a
                    // button.
                    if (string.Compare(report.Tag as string, "Subreport", true) == 0)
                    {
                        continue;
                    }
                }

                // The button text is the report name, which ViewReport later hands to ReportsForm.
                RibbonButton rptButton = new RibbonButton(name, Properties.Resources.Report_16x16, Properties.Resources.Report_32x32);
                rptButton.Click += new EventHandler(ViewReport);
                _menuReports.Items.Add(rptButton);
            }
        }

        /// <summary>
        /// Clears the right pane and rebuilds it from the recent-files manager. With no files it
        /// shows a single non-selectable placeholder; otherwise a non-selectable header and a
        /// separator precede one entry per file, each holding a numbered label and a pin button,
        /// both tagged with the file's PinnableFile.
        /// </summary>
        private void UpdateRecentFileMenu()
        {
            RibbonItemCollection col = _ribbon.ApplicationMenu.RightPaneItems;
            col.Clear();

            RecentFilesManager files = _mainForm.RecentFiles;
            if (files.Count == 0)
            {
                RibbonListItem t = new RibbonListItem(new RibbonLabel(Properties.Resources.sNoRecentDocuments));
                t.AllowSelection = false;
                col.Add(t);
                return;
            }

            RibbonListItem header = new RibbonListItem(new RibbonLabel(Properties.Resources.sRecentProjects));
            header.AllowSelection = false;
            col.Add(header);
            col.Add(new RibbonListItem(new RibbonSeparator()));
            // Entries follow the manager's index order, and the label number is the index plus
            // one.
            for (int i = 0; i < files.Count; ++i)
            {
                // The header variable is reused for each file entry.
                header = new RibbonListItem();
                header.Tag = files[i];
                string name = Path.GetFileName(files[i].FileName);
                // The leading & marks the number as the access key, and each & in the file name is
                // doubled so it shows literally; for index 0 and a file named A&B the label text
                // becomes &1 A&&B.
                string ftext = string.Format("&{0} {1}", i + 1, name.Replace("&", "&&"));
                header.Items.Add(new RibbonLabel(ftext));
                RibbonButton pin = new RibbonButton();
                pin.Tag = files[i];
                pin.SmallImage = files[i].Pinned ? Properties.Resources.pinned : Properties.Resources.unpinned;
                // The pin button's Click goes to pushPin_Click, separate from the entry's
                // recentFile_Click handler.
                pin.AllowSelection = true;
                pin.Click += new EventHandler(pushPin_Click);
                header.Items.Add(pin);
                header.Click += new EventHandler(recentFile_Click);
                col.Add(header);
            }
        }
    }
}
