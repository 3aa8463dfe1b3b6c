/*
 * Serves as the main window of the help-authoring application, tying one D2HProject object to its
 * panels, tab pages, ribbon handlers and build engine. CheckStatus uses the private constructor
 * only to load two native libraries, query their exported functions and decide whether the
 * application may run. The public constructor wires the project, version-control events, plugins,
 * pages and ribbon. OnLoad then restores the layout from user settings, and OnShown copies upgrade
 * content and opens a startup or recent project. OnClosing and OnClosed confirm, save settings and
 * dispose the project, and WndProc keeps the form in the Windows clipboard viewer chain.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using C1.Util;
using C1.D2HGlobals;
using C1.D2H.Gui;
using C1.D2H.Gui.Dialogs;
using C1.D2H.Multiuser.VersionControl;
using C1.Win.C1Ribbon;

namespace DocToHelpUI
{
	/// <summary>
	/// Main form 
	/// </summary>
	public partial class D2HMainForm : C1RibbonForm
	{
		#region WinAPI

		/// <summary>
		/// Clipboard viewer chain messages, handled in WndProc instead of being passed to the base
		/// form.
		/// </summary>
		private const int WM_DRAWCLIPBOARD = 0x0308;
		private const int WM_CHANGECBCHAIN = 0x030D;


		#endregion

		// the handlers of BeginUpdate, EndUpdate and UpdateThemes
		private EventHandler hk, hl, hm;

		/// <summary>
		/// Synchronized accessors lock the form instance, so adding and removing handlers on hk is
		/// serialized across threads; EndUpdate and UpdateThemes follow the same pattern with hl
		/// and hm.
		/// </summary>
		public event EventHandler BeginUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { hk += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { hk -= value; }
		}

		public event EventHandler EndUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { hl += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { hl -= value; }
		}

		public event EventHandler UpdateThemes
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { hm += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { hm -= value; }
		}

		public D2HProject Project
		{
			get { return _project; }
		}

		/// <summary>
		/// Builds a throwaway form through the private constructor only for its native-library
		/// check, and reads DontRun before the using block disposes it; a true result means the
		/// application may go on.
		/// </summary>
		public static bool CheckStatus()
		{
			Logger.WriteLog("CheckStatus begin");
			bool result = true;
			using (D2HMainForm form = new D2HMainForm())
			{
				result = !form.DontRun;
			}
			Logger.WriteLog("CheckStatus end");
			return result;
		}

		/// <summary>
		/// Started on every activation and ticking every 100 ms once the public constructor sets
		/// its interval and Tick handler.
		/// </summary>
		private Timer _timerActivate = new Timer();
		/// <summary>
		/// Does not call InitializeComponent, so this instance has no controls and serves only the
		/// library check. _dontRun starts false and becomes true unless DLL1 returns non-zero.
		/// </summary>
		private D2HMainForm()
		{			
			_dontRun = false;

			Logger.WriteLog("DLL states");
			int hLib1 = 0;
			try
			{
				// The module handle is stored in CallbackUtils.ResourcePointer while DLL1 runs
				// with the GetResourceString callback, and it is freed before this constructor
				// returns. A missing Windows loader lands in the catches and leaves the handles at
				// zero.
				CallbackUtils.ResourcePointer = LoadLibraryEx(D2HProject.DocToHelpEngineEXE, IntPtr.Zero, 0x00000002);
				Logger.WriteLog("DLL states 1");
				hLib1 = LoadLibrary(D2HProject.DBWorksDLLName);
			}
			catch (EntryPointNotFoundException) { } // no Windows loader (Mono on Linux): the same as a failed load
			catch (DllNotFoundException) { }
			Logger.WriteLog("DLL states 2");
			int DllResult = 0;
			// Both libraries must have loaded; otherwise DllResult stays 0, the state fields keep
			// their defaults and _dontRun is set below.
			if (CallbackUtils.ResourcePointer > 0 && hLib1 > 0)
			{
				int ip1 = GetProcAddress(hLib1, "Dll1");
				int ip2 = GetProcAddress(hLib1, "DllState1");
				int ip3 = GetProcAddress(hLib1, "DllState2");
				int ip4 = GetProcAddress(hLib1, "DllState3");

				// Each exported address is wrapped as a managed delegate so it can be called like
				// a method.
				Dll1Delegate DLL1 = (Dll1Delegate)Marshal.GetDelegateForFunctionPointer((IntPtr)ip1, typeof(Dll1Delegate));
				DllStateDelegate DLLState1 = (DllStateDelegate)Marshal.GetDelegateForFunctionPointer((IntPtr)ip2, typeof(DllStateDelegate));
				DllStateDelegate DLLState2 = (DllStateDelegate)Marshal.GetDelegateForFunctionPointer((IntPtr)ip3, typeof(DllStateDelegate));
				DllStateDelegate DLLState3 = (DllStateDelegate)Marshal.GetDelegateForFunctionPointer((IntPtr)ip4, typeof(DllStateDelegate));

				D2HProject.GetResourceStringFunction function = new D2HProject.GetResourceStringFunction(CallbackUtils.GetResourceString);

                Logger.WriteLog("DLL 1");
				// Passes the form's window handle as a 32-bit value together with the callback; a
				// non-zero result is what lets the application run.
				DllResult = DLL1(this.Handle.ToInt32(), function);
                Logger.WriteLog("DLL 2");
				// Any non-zero state value counts as true; DLLState3's value is stored as given.
				_isEval = (DLLState1() == 0) ? false : true;
                Logger.WriteLog("DLL 3");
				_isEnterprise = (DLLState2() == 0) ? false : true;
                Logger.WriteLog("DLL 4");
				_remainingDays = DLLState3();
                Logger.WriteLog("DLL 5");
			}
			// Frees only the libraries that actually loaded, each checked on its own handle, so a
			// half-failed load still releases the one that succeeded.
			if (hLib1 > 0)
			{
                Logger.WriteLog("Free DLL 1");
				FreeLibrary(hLib1);
			}
			if (CallbackUtils.ResourcePointer > 0)
			{
                Logger.WriteLog("Free DLL 2");
				FreeLibrary(CallbackUtils.ResourcePointer);
			}

			// Zero covers both a failed library load and DLL1 itself returning 0.
			if (DllResult == 0)
			{
                _dontRun = true;
			}
            Logger.WriteLog("DLL states done");
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="projectFile">Path to D2H project file</param>
		public D2HMainForm(string projectFile, ApplicationWrapper appWrapper)
		{
			Logger.WriteLog("Main form constructor");

			// OnClosing cancels any close while _updating is true, so the form cannot close before
			// OnShown finishes its startup work.
			_updating = true;
			_appWrapper = appWrapper;
			
			// To resolve the problem with the culture "tr-TR"--> "ToLower()" convertion
			string cultureName = Application.CurrentCulture.Name;
			// Besides tr-TR, az-Latn-AZ also gets the invariant culture; the original culture is
			// kept in _systemCulture.
			if (string.Equals(cultureName, "tr-TR", StringComparison.InvariantCulture) ||
				string.Equals(cultureName, "az-Latn-AZ", StringComparison.InvariantCulture))
			{
				_systemCulture = Application.CurrentCulture;
				Application.CurrentCulture = CultureInfo.InvariantCulture;
			}

			// Upgrade user settings, if needed (when new version is installed)
			if (Properties.Settings.Default.SettingsUpgradeRequired)
			{
				// Upgrade copies the previous version's user settings. Clearing the flag and
				// setting _newD2HVersion makes OnShown copy templates and samples; if the Word
				// check or template copy fails there, OnShown sets the flag again so the next
				// start retries.
				Properties.Settings.Default.Upgrade();
				Properties.Settings.Default.SettingsUpgradeRequired = false;
				_newD2HVersion = true;
			}

			// Applied before InitializeComponent; while maximized, the gradient panel stays
			// double-buffered until OnShown turns it off.
			if (Properties.Settings.Default.FormMaximized)
				WindowState = FormWindowState.Maximized;

			// Word support
			bool dummy = MSWordUtils.Installed;

			// startup project parameter
			_startupProject = projectFile;

			Logger.WriteLog("Project");
			// project object
			_project = new D2HProject();
			// The project created here lives for the form's lifetime and is disposed in OnClosed.
			_project.ChangesSaved += new EventHandler(_project_ChangesSaved);

			Logger.WriteLog("Team");
			// LockingProject object
			_project.Team = new FakeVersionControlProject(projectFile);
			// These are static provider events, so they are not tied to the project object
			// assigned just above.
			C1.D2H.Multiuser.VersionControl.VersionControlProvider.ProjectStatusChanged += new C1.D2H.Multiuser.VersionControl.TeamEventHandler(Team_ProjectStatusChanged);
			C1.D2H.Multiuser.VersionControl.VersionControlProvider.BeforeChangeProjectStatus += new C1.D2H.Multiuser.VersionControl.TeamEventHandler(Team_BeforeChangeProjectStatus);
			C1.D2H.Multiuser.VersionControl.VersionControlProvider.BeforeChangeFileStatus += new C1.D2H.Multiuser.VersionControl.TeamEventHandler(Team_BeforeChangeFileStatus);
			C1.D2H.Multiuser.VersionControl.VersionControlProvider.FileStatusChanged += new C1.D2H.Multiuser.VersionControl.TeamEventHandler(Team_FileStatusChanged);

			Logger.WriteLog("Plugins");
			// Plugins object
			_project.Plugins = new D2HPlugins(this.Handle);
			_project.Plugins.Error += new System.IO.ErrorEventHandler(Plugins_Error);

			// designer
			Logger.WriteLog("Initialize component");
			// The designer controls exist only after this call, so every control access, such as
			// the panel project assignments below, must follow it.
			InitializeComponent();
			if (Properties.Settings.Default.FormMaximized)
			{
				gradientPanel.DoubleBufferEnabled = true;
			}
            Font = UIUtils.GetDefaultFont();

			// UI default state
			navigationPane.Enabled = false;
			UpdateFormCaption();
			ShowStatus();

			Logger.WriteLog("Assign project");
			// set project for panels
			projectPanel.Project = _project;
			tocPanel.Project = _project;
			indexPanel.Project = _project;
            relationsPanel.Project = _project;

			Logger.WriteLog("Recent files");
			// Recent files
			_recentFiles = new RecentFilesManager(Properties.Settings.Default.MaxRecentFiles);
			_recentFiles.LoadFromString(Properties.Settings.Default.RecentFiles, false);
			_recentFiles.RecentFilesChanged += new EventHandler(_recentFiles_RecentFilesChanged);
			
			Logger.WriteLog("Tab pages");
			// tab pages
			tabControl.TabPages.Clear();

			Logger.WriteLog("StartPage");
			// start page
			_startPage = new D2HStartPage();
			// Pages are added in the order start, output, topics and team after the designer's
			// pages are cleared.
			tabControl.TabPages.Add(_startPage);
			Logger.WriteLog("OutputPage");
			// output page
			_outputPage = new D2HOutputPage();
			tabControl.TabPages.Add(_outputPage);
			Logger.WriteLog("TopicsPage");
			// topics page
			_topicsPage = new D2HTopicsPage();
			tabControl.TabPages.Add(_topicsPage);
			Logger.WriteLog("TeamPage");
			// team page
			_teamPage = new D2HTeamPage();
			tabControl.TabPages.Add(_teamPage);
			Logger.WriteLog("Assign Project");
			_teamPage.Panel.Project = _project;

            Logger.WriteLog("Ribbon");
			// Ribbon
			_ribbonHandlerAppMenu = new RibbonHandlerAppMenu(this, _ribbon);
			_ribbonHandlerEditor = new RibbonHandlerEditor(this, _ribbon);
			_ribbonHandlerHome = new RibbonHandlerHome(this, _ribbon);
			_ribbonHandlerD2HML = new RibbonHandlerD2HML(this, _ribbon);
			_ribbonHandlerTopics = new RibbonHandlerTopics(this, _ribbon);
			_ribbonHandlerTeam = new RibbonHandlerTeam(this, _ribbon);
			_ribbonHandlerProject = new RibbonHandlerProject(this, _ribbon);

			_ribbonHandlerEditor.StateUpdated += new EventHandler(_ribbonHandlerD2HML.UpdateState);
			_ribbonHandlerTopics.Visible = false;
			_ribbonHandlerTeam.Visible = false;
			_ribbonHandlerProject.Visible = false;
			
			Logger.WriteLog("Engine");
			// document generation engine
			_engine = new D2HEngine(this);
			// HTML editor manager
			_htmlEditorsManager = null;

			Logger.WriteLog("Spelling");
			// spelling options
			UpdateSpellingOptions();
			Logger.WriteLog("Color scheme");
			// color scheme
			UpdateColorScheme();

			_WordEditor = null;

			Logger.WriteLog("Remoting");
			D2HMLSupport.InitRemoting();
			D2HMLSupport.SetThunderbolt(true);

			Logger.WriteLog("Help panel");
			// Help
			_helpPanel.Init();

			Logger.WriteLog("XHTML support");
			// (Source: HTML)
			if (IsEnterprise)
			{
				// Skips any change when the mode already matches; otherwise all open documents
				// must close before the mode switches.
				SetXHTMLSupport(XHTMLMode.Internal);
				_ribbon.RibbonEvent += new RibbonEventHandler(ribbonRibbonEvent);
				_ribbon.MouseEnter += new EventHandler(ribbonMouseEnter);
			}

			// connect events
			BeginUpdate += new EventHandler(D2HMainForm_BeginUpdate);
			EndUpdate += new EventHandler(D2HMainForm_EndUpdate);

			// The timer is started in OnActivated, so it only runs after the form first becomes
			// active.
			_timerActivate.Interval = 100;
			_timerActivate.Tick += new EventHandler(_timerActivate_Tick);

			_ribbon.AllowDrop = true;
			_ribbon.DragEnter += new DragEventHandler(_ribbon_DragEnter);
			_ribbon.DragDrop += new DragEventHandler(_ribbon_DragDrop);

			// Hands a method group to the version-control library so it can obtain a wait cursor
			// through this form.
			C1.D2H.Multiuser.VersionControl.Workaround.GetWaitCursor = GetWaitCursor;
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// Starts again on every activation, with ticks every 100 ms.
			_timerActivate.Start();
		}

		protected override void OnDeactivate(EventArgs e)
		{
			// Checked for null because deactivation can happen while the designer controls are
			// absent or torn down.
			if (gradientPanel != null)
			{
				gradientPanel.DoubleBufferEnabled = true;
			}
			base.OnDeactivate(e);
		}

		protected override void OnResizeBegin(EventArgs e)
		{
			// Double buffering stays on for the whole drag and is turned off again when resizing
			// ends.
			gradientPanel.DoubleBufferEnabled = true;
			base.OnResizeBegin(e);
		}

		protected override void OnResizeEnd(EventArgs e)
		{
			gradientPanel.DoubleBufferEnabled = false;
			base.OnResizeEnd(e);
		}

		/// <summary>
		/// Loads the library, calls the export named funcName with the window handle and frees the
		/// library again. It returns true only for a non-zero result; if the library does not load,
		/// it returns false without calling anything.
		/// </summary>
		internal bool ShowDialogFromDll(string funcName)
		{
			Logger.WriteLog("Dialog from DLL");
			int hLib1 = 0;
			try
			{
				hLib1 = LoadLibrary(D2HProject.DBWorksDLLName);
			}
			catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) { } // no Windows loader (Mono on Linux): not loaded
			int DllResult = 0;
			if (hLib1 > 0)
			{
				int ip1 = GetProcAddress(hLib1, funcName);

				DllDelegate DLL1 = (DllDelegate)Marshal.GetDelegateForFunctionPointer((IntPtr)ip1, typeof(DllDelegate));
				DllResult = DLL1(this.Handle.ToInt32());
			}
			if (hLib1 > 0)
			{
				FreeLibrary(hLib1);
			}

			return (DllResult == 0) ? false : true;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// F1 opens help but is not marked handled, so it still reaches the help panel and the
			// base form; Ctrl+S saves and returns true, skipping both.
			if (keyData == Keys.F1)
			{
				ShowHelp(false, C1.Win.C1DynamicHelp.DisplayTarget.PanelWindow);
			}
			else if (keyData == (Keys.S | Keys.Control))
			{
				SaveDocument();
				return true;
			}

			// (Source: HTML)
			_helpPanel.SwitchAuthoringModeOnKeyboard(keyData);

			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Follows the Windows clipboard chain protocol: each clipboard change is forwarded to the
		/// next viewer, and a chain change either replaces our stored next viewer (when it is the
		/// one leaving) or is passed along.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				// draw next viewer in the clipboard chain
				case WM_DRAWCLIPBOARD:
					// Ribbon: there is no event for Cut/Paste commands in editor...
					UpdateRibbonEditorState(false);

					WinAPI.SendMessage(_clipboardViewerNext, m.Msg, m.WParam, m.LParam);
					break;

				// next viewer changed
				case WM_CHANGECBCHAIN:
					if (m.WParam == _clipboardViewerNext)
					{
						_clipboardViewerNext = m.LParam;
					}
					else
					{
						WinAPI.SendMessage(_clipboardViewerNext, m.Msg, m.WParam, m.LParam);
					}
					break;

				default: 
					base.WndProc(ref m);
					break;
			}
		}

		/// <summary>
		/// Reload all settings properties that depend on current user.
		/// </summary>
		internal void ReloadRecentProjects()
		{
			// Brackets the reload with BeginUpdate and EndUpdate so subscribers can suspend work
			// while the recent list is replaced.
			OnBeginUpdate(EventArgs.Empty);
			Properties.Settings.Default.RecentFiles = (string)ReloadSettingsProperty("RecentFiles");
			_recentFiles.LoadFromString(Properties.Settings.Default.RecentFiles, false);
			OnEndUpdate(EventArgs.Empty);
		}

		/// <summary>
		/// Asks the provider for the stored value, bypassing the value cached in Settings.Default.
		/// The one-item collection limits the read to that single property, and the caller casts
		/// the returned object.
		/// </summary>
		internal object ReloadSettingsProperty(string propertyName)
		{
			System.Configuration.SettingsProperty originalProp = Properties.Settings.Default.Properties[propertyName];

            System.Configuration.SettingsProvider provider = originalProp.Provider;

			// copy of original SettingsProperty
			System.Configuration.SettingsPropertyCollection tempCol = new System.Configuration.SettingsPropertyCollection();
			tempCol.Add(originalProp);

			System.Configuration.SettingsPropertyValueCollection spvc = provider.GetPropertyValues(Properties.Settings.Default.Context, tempCol);
			return spvc[propertyName].PropertyValue;
		}

		internal void SaveSettingsProperty(string propertyName)
		{
			// Writes only this one property, leaving the other unsaved settings untouched: a second
			// instance holds the stored values, takes this one and saves them. (Mono's provider, called
			// straight, writes into a section of its own, which no read looks in.)
			Properties.Settings stored = new Properties.Settings();
			stored[propertyName] = Properties.Settings.Default[propertyName];
			stored.Save();
		}

		#region Private methods

		/// <summary>
		/// Restores window bounds, splitters, help panel, column layout and ribbon state. Any
		/// failure in the try block is logged, and the XHTML and ribbon steps after it still run.
		/// </summary>
		private void UpdateFormSettings()
		{
			try 
			{
				// Position, size, buffering
				Point position = Properties.Settings.Default.FormPosition;
				Size size = Properties.Settings.Default.FormSize;
				// A stored size with a zero width or height means nothing was saved; on a
				// 1920x1080 screen the fallback is 1440x810 at (240,135).
				if (size.Width > 0 && size.Height > 0)
				{
					StartPosition = FormStartPosition.Manual;
					Bounds = new Rectangle(position, size);
				}
				else
				{
					// get the default form size from the current desktop 
					// (size = 75% of desktop, position = desktop center)
					Screen screen = Screen.FromControl(this);
					if (screen != null)
					{
						size.Width = (int)(0.75 * (double)screen.Bounds.Width);
						size.Height = (int)(0.75 * (double)screen.Bounds.Height);
						position = new Point((screen.Bounds.Width - size.Width) / 2, (screen.Bounds.Height - size.Height) / 2);
						StartPosition = FormStartPosition.Manual;
						Bounds = new Rectangle(position, size);
					}
				}

				_helpPanel.Visible = Properties.Settings.Default.ShowDynamicHelp;
				// note: in the case of the Default parameter value, DynamicHelpSplitterDistance = -1
				int dh_dist = Properties.Settings.Default.DynamicHelpSplitterDistance;
				// With the -1 default, the splitter moves left until the toolbar fits; a preferred
				// width of 300 against an actual width of 250 moves it 50 pixels.
				if (dh_dist > -1)
				{
					splitContainerMain.SplitterDistance = dh_dist;
				}
				else
				{
					Size sz = _helpPanel.ToolStrip.PreferredSize;
					if (sz.Width > _helpPanel.ToolStrip.Width)
					{
						splitContainerMain.SplitterDistance -= (_helpPanel.ToolStrip.PreferredSize.Width - _helpPanel.ToolStrip.Width);
					}
				}

				int dist = Properties.Settings.Default.SplitterDistance;
				// Unlike the other two splitters, a stored 0 is also ignored here.
				if (dist > 0)
				{
					splitContainer1.SplitterDistance = dist;
				}

				_topicsPage.ColumnLayout = Properties.Settings.Default.ColumnLayout;				

				// splitter from CSS control
				int distCSS = Properties.Settings.Default.DockedStylesListSplitterDistance;
				if (distCSS > -1)
				{
					_collapsibleSplitContainerCentral.SplitterDistance = distCSS;
				}
			}
			catch
			{
				Logger.WriteLog("Exception while UpdateFormSettings");
			}

			_ribbonHandlerHome.UpdateXHTMLSupport();
			projectPanel.UpdateXHTMLSupport();

            // An empty setting keeps the ribbon's own toolbar items, while "-" (written by
            // SaveAppSettings) stands for a deliberately empty toolbar.
            if (!string.IsNullOrEmpty(Properties.Settings.Default.QAT))
            {
                _ribbon.QatItemNames = Properties.Settings.Default.QAT == "-"
                    ? string.Empty : Properties.Settings.Default.QAT;
            }

			_ribbon.Qat.BelowRibbon = Properties.Settings.Default.QatBelowRibbon;
			_ribbon.Minimized = Properties.Settings.Default.RibbonMinimized;
		}

		/// <summary>
		/// Stores the normal bounds even when the window is maximized or minimized, using
		/// RestoreBounds then; the maximized state is kept as a separate flag.
		/// </summary>
		private void SaveAppSettings()
		{
			// position, size
			Properties.Settings.Default.FormPosition = (WindowState == FormWindowState.Normal) ? Bounds.Location : RestoreBounds.Location;
			Properties.Settings.Default.FormSize = (WindowState == FormWindowState.Normal) ? Bounds.Size : RestoreBounds.Size;
			Properties.Settings.Default.FormMaximized = (WindowState == FormWindowState.Maximized);

			// dist from left 
			Properties.Settings.Default.SplitterDistance = splitContainer1.SplitterDistance;
			// splitter from CSS control
			Properties.Settings.Default.DockedStylesListSplitterDistance = _collapsibleSplitContainerCentral.SplitterDistance;

			Properties.Settings.Default.ColumnLayout = _topicsPage.ColumnLayout;
            
			Properties.Settings.Default.ShowDynamicHelp = _helpPanel.Visible;
			Properties.Settings.Default.DynamicHelpSplitterDistance = splitContainerMain.SplitterDistance;

            Properties.Settings.Default.QAT = string.IsNullOrEmpty(_ribbon.QatItemNames) ? "-" : _ribbon.QatItemNames;
			Properties.Settings.Default.QatBelowRibbon = _ribbon.Qat.BelowRibbon;
			Properties.Settings.Default.RibbonMinimized = _ribbon.Minimized;

            _styleRulesCollectionDockControl.SaveSettings();

			// save settings
			Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Does nothing if the mode is unchanged or a document refuses to close. Otherwise it
		/// switches the mode, refreshes the ribbon, project panel and variables page, and raises
		/// FileNameChanged on the project.
		/// </summary>
		private void SetXHTMLSupport(XHTMLMode mode)
		{
			if (XHTMLSupport.Mode == mode)
			{
				return;
			}

			if (!CloseAllDocuments())
			{
				return;
			}
			XHTMLSupport.Mode = mode;

			_ribbonHandlerHome.UpdateXHTMLSupport();
			projectPanel.UpdateXHTMLSupport();
			if (VariablesPage != null)
			{
				VariablesPage.UpdateXHTMLSupport();
			}
			_project.RaiseFileNameChanged();
		}

		#endregion

		#region Main form events

		/// <summary>
		/// Settings are applied before base.OnLoad so Load subscribers see the restored layout.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			Logger.WriteLog("Form settings");
			// form settings
			UpdateFormSettings();

			base.OnLoad(e);
		}

		protected override void OnShown(EventArgs e)
		{
			Logger.WriteLog("Main form OnShown");
			base.OnShown(e);

			// change clipboard
			try
			{
				// Keeps the previous first viewer in the chain; WndProc forwards to it and
				// OnClosed uses it to leave the chain.
				_clipboardViewerNext = WinAPI.SetClipboardViewer(this.Handle);
			}
			catch (EntryPointNotFoundException) { } // no such call here (Mono on Linux): the same as a failed one

			// Lets pending painting finish before the long startup work below.
			Application.DoEvents();

			if (Properties.Settings.Default.FormMaximized)
			{
				gradientPanel.DoubleBufferEnabled = false;
			}

			// Only if new version of D2H was installed
			if (_newD2HVersion && MSWordUtils.Installed && NeedUpdateTemplates())
			{
				// Check the needed versions of Word. We can show meaningfull message
				// If word from correct version is available
				bool checkWordSuccess = CheckWord();
				// Template copying runs only if CheckWord succeeds, under a wait cursor; a copy
				// exception is shown to the user and counted as failure.
				if (checkWordSuccess)
				{
					try
					{
						using (WaitCursor waiter = new WaitCursor(this, Properties.Resources.sUpdatingTemplates))
						{
							CopyStartupTemplates();
							CopyUserTemplates();
						}
					}
					catch (Exception exc)
					{
						MsgBox(string.Format(Properties.Resources.sTemplatesUpgradeError, exc.Message),
							MessageBoxButtons.OK, MessageBoxIcon.Error);						
						checkWordSuccess = false;
					}
				}

				// On failure, the upgrade flag is restored so the next start retries, and
				// _updating is cleared so OnClosing lets this Close through.
				if (!checkWordSuccess)
				{
					Properties.Settings.Default.SettingsUpgradeRequired = true;
					_updating = false;
					Close();
					return;					
				}
			}

			// Only if new version of D2H was installed
			if (_newD2HVersion && NeedUpdateDirectory(C1.D2HGlobals.Installation.SamplesPath, C1.D2HGlobals.Folders.Samples))
			{
				try
				{
					using (WaitCursor waiter = new WaitCursor(this, Properties.Resources.sUpdatingSamples))
					{
						CopySamples();
					}
				}
				catch (Exception exc)
				{
					// A samples copy failure only warns, and startup continues.
					MsgBox(string.Format(Properties.Resources.sSamplesUpgradeError, exc.Message),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			// A project passed at startup takes precedence. Otherwise, when the wizard returns
			// false and ReloadOnStartup is set, the first recent file still on disk opens and
			// missing ones are skipped.
			if (_startupProject != null && _startupProject.Length > 0)
			{
				OpenProject(_startupProject);				
			}
			else if (!ShowStartupWizard(false) && Properties.Settings.Default.ReloadOnStartup)
			{				
				foreach (PinnableFile pf in RecentFiles)
				{
					if (File.Exists(pf.FileName))
					{
						OpenProject(pf.FileName);
						break;
					}
				}
			}

			((IPersistMoniker)_outputPage).Load();

			// Only from here on may the form close.
			_updating = false;
		}

		/// <summary>
		/// The help panel is saved on every close attempt. Closing is refused during startup, when
		/// documents are not confirmed closed or while a build runs; only an allowed close saves
		/// the output page.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (_helpPanel != null)
			{
				_helpPanel.SaveIfNeed();
			}

			if (_updating || !ConfirmCloseAllDocuments())
			{
				e.Cancel = true;
			}
			else if (_isBuilding)
			{
				MessageBox.Show(this, Properties.Resources.sStopBuild, Properties.Resources.sApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
			}
			else
			{
				((IPersistMoniker)_outputPage).Save();
			}			

			base.OnClosing(e);
		}
		
		protected override void OnClosed(EventArgs e)
		{
			// The project is closed before settings are saved and disposed after; it is set to
			// null afterwards.
			CloseProject(true);
			SaveAppSettings();

			_project.Dispose();
			_project = null;

			if (_htmlEditorsManager != null)
			{
				_htmlEditorsManager.Save();
			}
						
			// change clipboard
			try
			{
				// Removes the form from the clipboard chain, relinking the next viewer.
				WinAPI.ChangeClipboardChain(this.Handle, _clipboardViewerNext);
			}
			catch (EntryPointNotFoundException) { }

			base.OnClosed(e);
		}

		#endregion

		// WordEditor
		private void ribbonMouseEnter(object sender, EventArgs e)
		{
			// Records whether the editor had focus when the mouse entered the ribbon, so a later
			// FocusOut only affects an editor that was focused.
			D2HEditorPage editorPage = tabControl.SelectedTab as D2HEditorPage;
			_isEditorFocusedBeforeRibbonEnter =
				editorPage != null && editorPage.Editor != null && editorPage.Editor.Focused;
		}

		private void ribbonRibbonEvent(object sender, RibbonEventArgs e)
		{
			if (e.EventType == RibbonEventType.FocusOut)
			{
				D2HEditorPage editorPage = tabControl.SelectedTab as D2HEditorPage;
				if (editorPage != null && _isEditorFocusedBeforeRibbonEnter)
				{
					editorPage.SpecialFocusOut();
				}
			}
			else if (e.EventType == RibbonEventType.FocusIn)
			{
				D2HEditorPage editorPage = tabControl.SelectedTab as D2HEditorPage;
				if (editorPage != null)
				{
					editorPage.SpecialFocusIn();
				}
			}
		}

		#region Form Methods

		/// <summary>
		/// Create new project
		/// </summary>
		/// <returns>true if the new project was created successfully, false otherwise</returns>
		public bool CreateProject()
		{
			// The dialog is disposed either way; cancelling returns false.
			using (D2HNewProjectForm dlg = new D2HNewProjectForm(MSWordUtils.Installed))
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					return CreateProject(dlg);
				}
			}
			return false;
		}

		/// <summary>
		/// Creates the new project.
		/// </summary>
		/// <param name="dlg">A <see cref="D2HNewProjectForm"/> control.</param>
		/// <returns>True if the operation is succeeded, false otherwise</returns>
		private bool CreateProject(D2HNewProjectForm dlg)
		{
			// An existing file at the chosen path is deleted first; if deletion fails, the error
			// is shown and no project is created.
			if (File.Exists(dlg.FileName))
			{
				try
				{
					File.Delete(dlg.FileName);
				}
				catch (Exception exc)
				{
					MessageBox.Show(this, string.Format(Properties.Resources.sProjectCannotBeCreated, 
						exc.Message), Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			return CreateProject(dlg.FileName, dlg.CSSType, dlg.DesignTemplate, dlg.DesignCSS, dlg.ManualTemplate, dlg.ManualCSS, 
				dlg.ActiveTargetType, dlg.InitialDocument, dlg.CopyFileName, dlg.Language);
		}

		/// <summary>
		/// Create the new project with given name.
		/// </summary>
		/// <param name="fileName">Project file name to create.</param>
		/// <returns>True if the operation is succeeded, false otherwise</returns>
		public bool CreateProject(string fileName)
		{
			// When IpcConnectToOpenedProject returns true, the user is told and nothing is
			// created.
			if (_appWrapper.IpcConnectToOpenedProject(fileName))
			{
				MsgBox(Properties.Resources.sProjectEditedNow, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			D2HProject project = new D2HProject();
			// A result of zero or less means the database was not created.
			if (project.CreateProjectDatabase(fileName, CSSType.Max) <= 0)
			{
				return false;
			}

			// Works on a separate project object, not the form's _project; it is always closed and
			// disposed, and any exception returns false with no message.
			bool result = true;
            try
			{
				project.WordVersion = MSWordUtils.Version;
				project.Team = new FakeVersionControlProject(fileName);
                project.Open(fileName);

				// Doc and Media source folders are always created, Html only when IsEnterprise is
				// true, and Pluggable only when the XML source folder differs from the default.
				_engine.CreateSourceFolder(project, DocumentType.Doc);
				_engine.CreateSourceFolder(project, DocumentType.Media);
				if (IsEnterprise)
				{
					_engine.CreateSourceFolder(project, DocumentType.Html);
				}
				if (project.Properties.XmlSourceFolder != DefaultValues.XmlSourceFolder)
				{
					_engine.CreateSourceFolder(project, DocumentType.Pluggable);
				}
				
				// The local default stylesheet is checked first, then derived user stylesheets are
				// created for the project default and for each target that has one.
				CheckLocalDefaultCSS(project, true);

                if (project.Properties != null)
				{
                    CreateDerivedUserCSS(project, project.Properties.DefaultStyleSheet, true);
				}

				foreach (D2HTarget target in project.Targets)
				{
                    if (target.StyleSheet != null)
					{
                        CheckCSS(project, target.StyleSheet.FileName, true);
                        CreateDerivedUserCSS(project, target.StyleSheet, true);
					}
				}
				// Saves everything set up above before the project is closed.
				project.SaveChanges(false);
			}
			catch
			{
				result = false;
			}

			project.Close();
			project.Dispose();

			return result;
		}

		#endregion
	}
}
