using System;
using System.Runtime.Remoting;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Reflection;
using System.Diagnostics;
using System.Security.Principal;
using System.Configuration;
using C1.Util;
using C1.D2HGlobals;
using C1.D2H.Multiuser.VersionControl;
using Microsoft.Win32;
using IpcRegisterServerType = C1.Util.IpcConst.IpcRegisterServerType;
namespace DocToHelpUI

{
    static class Program

    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>

        [STAThread]

        static void Main(string[] args)

        {
            try
            {
                bool b = Properties.Settings.Default.SettingsUpgradeRequired;
            }
            catch (ConfigurationErrorsException ex)
            {
                for (Exception e = ex; e != null; e = e.InnerException)
                {
                    if (e is ConfigurationErrorsException && !String.IsNullOrEmpty((e as ConfigurationErrorsException).Filename))
                    {
                        // Try to delete the configuration file.
                        File.Delete((e as ConfigurationErrorsException).Filename);
                        Application.Restart();
                        return;
                    }
                }
            }
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);

            Workaround.sApplicationName = Properties.Resources.sApplicationName;
            Workaround.sFeatureInProOnly = Properties.Resources.sFeatureInProOnly;
            Workaround.sProjectAlreadyShared = Properties.Resources.sProjectAlreadyShared;
            Workaround.sEnableVersionControl = Properties.Resources.sEnableVersionControl;
            Workaround.sServerProject = Properties.Resources.sEnableVersionControl;
            Workaround.sTeamBroken = Properties.Resources.sEnableVersionControl;
            Workaround.sRestoreProjectFromRepository = Properties.Resources.sRestoreProjectFromRepository;
            
            Workaround.sTeamCannotDisable = Properties.Resources.sTeamCannotDisable;
            Workaround.sTeamDisable = Properties.Resources.sTeamDisable;

            Workaround.ConvertProjectToXml = ConvertProjectToXml;
            Workaround.ConvertXmlToProject = ConvertXmlToProject;
            Workaround.WordDocsCompare = MSWordUtils.WordDocsCompare;
            
            Workaround.Folders.MyDocToHelpProjects = Util.GetDefaultProjectsFolder(null);

            Version v = new Version(Application.ProductVersion);
            Workaround.ApplicationVersion = v.Revision;
            Workaround.DefaultLockLevel = Properties.Settings.Default.TeamDefaultLock;

            Logger.WriteLog("Start");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            ApplicationWrapper.Run();
        }

        static Exception ConvertProjectToXml(string SourceProjectFilePath, string DestinationXmlFilePath)
        {
            if (Application.OpenForms[0].InvokeRequired)
                return (Exception)Application.OpenForms[0].Invoke(new Workaround.ConvertProjectToXmlDelegate(Program.ConvertProjectToXml), new object[2] { SourceProjectFilePath, DestinationXmlFilePath });

            try
            {
                D2HProject project = new D2HProject();
                try
                {
                    project.Open(SourceProjectFilePath);
                    project.Properties.IsMultiAuthor = true;

                    System.Xml.XmlWriterSettings xmlWriterSettings = new System.Xml.XmlWriterSettings();
                    xmlWriterSettings.Indent = true;
                    xmlWriterSettings.NewLineOnAttributes = true;

                    using (System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(DestinationXmlFilePath, xmlWriterSettings))
                    {
                        xmlWriter.WriteStartDocument();
                        D2HExporter.Mode = ExportMode.ForTeamAuthoringOnly;
                        D2HExporter.SettingsToXml(project, xmlWriter, ExportImportCollections.All);
                        xmlWriter.WriteEndDocument();
                        xmlWriter.Flush();
                    }
                }
                finally
                {
                    project.CloseConnection();
                    project.Close();
                    project.Dispose();
                }
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }

        static Exception ConvertXmlToProject(string SourceXmlFilePath, string DestinationProjectFilePath)
        {
            if (Application.OpenForms[0].InvokeRequired)
                return (Exception)Application.OpenForms[0].Invoke(new Workaround.ConvertXmlToProjectDelegate(Program.ConvertXmlToProject), new object[2] { SourceXmlFilePath, DestinationProjectFilePath });
       
            try
            {
                if (File.Exists(DestinationProjectFilePath)) File.Delete(DestinationProjectFilePath);

                D2HProject project = new D2HProject();
                try
                {
                    project.CreateProjectDatabase(DestinationProjectFilePath, CSSType.Max);
                    project.WordVersion = MSWordUtils.Version;
                    project.SaveChanges(false);
                    project.Close();
                    project.Open(DestinationProjectFilePath);

                    string[] importOutputList = null;
                    D2HImporter.SettingsFromXml(
                        project,
                        SourceXmlFilePath,
                        ExportImportCollections.All,
                        null,
                        ref importOutputList,
                        true);
                    if (importOutputList != null && importOutputList.Length > 0)
                    {
                        using (StringWriter failureMessages = new StringWriter())
                        {
                            foreach (string s in importOutputList) failureMessages.WriteLine(s);
                            failureMessages.Close();
                            throw new InvalidDataException(failureMessages.ToString());
                        }
                    }
                    else
                    {
                        project.Properties.IsMultiAuthor = true;
                        project.SaveChanges(false);
                    }
                }
                finally
                {
                    project.CloseConnection();
                    project.Close();
                    project.Dispose();
                }
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }


        static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Logger.WriteLog("UnhandledException");
            MessageBox.Show(Properties.Resources.sUnhandledException, Properties.Resources.sApplicationName,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            string fileName = Path.GetTempFileName();
            Stream stream = File.Open(fileName, FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(stream, Encoding.Default);
            try
            {
                object o = e.ExceptionObject;
                writer.WriteLine("Exception = " + o.GetType());
                Exception exc = o as Exception;
                if (exc != null)
                {
                    writer.WriteLine("Message = " + exc.Message);
                }
                // write stack trace, etc...
                writer.WriteLine("FullText = " + o.ToString());
            }
            finally
            {
                writer.Close();
            }
            // display this file in notepad
            try
            {
                Process.Start("notepad", fileName);
            }
            catch
            {
            }
            Environment.Exit(1);
        }
    }

    public class ApplicationWrapper : IDisposable
    {
        private class Args
        {
            internal const string NewProject = "/n";
            internal const string UpgradeProject = "/u";
            internal const string HiddenMode = "/h";
        }
        public enum AppMode
        {
            None,
            NewProject,
            UpgradeProject,
            HiddenMode,
        };
        internal delegate bool ScanD2HProcessesDelegate(IntPtr mainWinHandle);
        #region fields
        private AppMode _mode;
        private bool _canOpenNextProject = true;
        private SplashForm _splashScreen;
        private D2HMainForm _mainForm;
        private bool _bringToForeground;
        private bool _isTheFirstInstance;
        private IChannel[] _ipcServerChannel = new IChannel[3];
        private IpcObject _ipcObject;
        private IpcObject _ipcServerObject;
        private readonly Guid _id = Guid.NewGuid();

        #endregion

        #region ctors and static methods
        ApplicationWrapper()
        {
            Logger.WriteLog("ApplicationWrapper constructor");
            String[] args = Environment.GetCommandLineArgs();
            _mode = GetMode(args);
            string name = args.Length > 1 ? args[1] : String.Empty; ;
            Exception exc;
            if (!String.IsNullOrEmpty(name) &&
                !Util.IsWellFormedPath(name, out exc))
                name = String.Empty;
            
            _isTheFirstInstance = !IpcConnectToOpenedProject(name);
            IpcRegisterServer(_isTheFirstInstance ? name : null);

            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 1000;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
        }

        public static void Run()
        {
            Logger.WriteLog("CheckForMinimumRegistryAccess");
            if (!C1.D2H.RegistryPermissions.CheckForMinimumRegistryAccess()) return;

            ApplicationWrapper applicationWrapper = new ApplicationWrapper();
            if (applicationWrapper.IsTheFirstInstance)
                RunCurrentInstance(applicationWrapper);
            else
                applicationWrapper.ActivateTheFirstInstance();

        }

        private static void RunCurrentInstance(ApplicationWrapper app)
        {
            DateTime expirationDate = C1.D2HGlobals.AppStatic.BetaExpirationDate;
            Logger.WriteLog("Expiration");
            if (!expirationDate.Equals(DateTime.MinValue) && DateTime.Today >= expirationDate)
            {
                MessageBox.Show(string.Format(Properties.Resources.sExpiredFormat, Application.ProductName,
                    expirationDate.ToShortDateString()),
                    Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            {
                if (D2HMainForm.CheckStatus())
                {
                    if (app.Startup())
                        Application.Run(app.MainForm);
                }
            }
        }
        #endregion

        #region internal methods and properties
        internal void IpcRegisterServer(String fileName)
        {
            IpcUnregisterServer(IpcRegisterServerType.NewProject);
            IpcRegisterServer(fileName, IpcRegisterServerType.OpenProject);
        }
        internal void IpcRegisterServer(String fileName, IpcRegisterServerType type)
        {
           IpcUnregisterServer(type);

            if (String.IsNullOrEmpty(fileName))
                fileName = Guid.NewGuid().ToString();
            else if (type != IpcRegisterServerType.MainServer)
                fileName = Path.GetFullPath(fileName);

            System.Collections.IDictionary props = new System.Collections.Hashtable();
            string portName = GetIpcServerName(fileName);
            props["name"] = portName;
            props["portName"] = portName;

            SecurityIdentifier sid = new System.Security.Principal.
                SecurityIdentifier(WellKnownSidType.WorldSid, null);
            NTAccount ntAccount = sid.Translate(typeof(NTAccount)) as NTAccount;
            props["authorizedGroup"] = ntAccount.Value;
            props["exclusiveAddressUse"] = false;

            System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider srvSinkProvider =
                new BinaryServerFormatterSinkProvider();
            srvSinkProvider.TypeFilterLevel = TypeFilterLevel.Low;
            // An IpcChannel (server and client): Mono names every IpcServerChannel "unix", so a second one can't be
            // registered, nor the ipc client channel this process connects through.
            _ipcServerChannel[(int)type] = new IpcChannel(props, null, srvSinkProvider);

            ChannelServices.RegisterChannel(_ipcServerChannel[(int)type], false);

            if (_ipcServerObject == null)
            {
                // The instance published by Marshal below is the singleton served at C1D2HProxy; registering the
                // type for the same URI as well makes Mono refuse the Marshal ("Uri already in use").
                _ipcServerObject = new IpcObject(this, _id);
                RemotingServices.Marshal(_ipcServerObject, "C1D2HProxy");

            }

            _ipcServerObject.ProjectFileName[(int)type] = fileName;

            AddServerToMainServer();
        }

        internal IpcObject IpcConnectToIpcObjectExcludeSelf(String name)
        {
            if (String.IsNullOrEmpty(name)) return null;

            try
            {
                // Inside the try: Mono can fail already here (no client channel for ipc://), not only at the call.
                IpcObject ipc = Activator.GetObject(
                            typeof(IpcObject),
                            String.Format(IpcConst.IpcUriMask, PortName(name))) as IpcObject;
                return ipc.GetId() == _id ? null : ipc;
            }
            catch
            {
                return null;
            }
        }

        internal IpcObject IpcConnectToIpcObject(String name)
        {
            if (String.IsNullOrEmpty(name)) return null;

            try
            {
                // Inside the try: Mono can fail already here (no client channel for ipc://), not only at the call.
                IpcObject ipc = Activator.GetObject(
                            typeof(IpcObject), 
                            String.Format(IpcConst.IpcUriMask, PortName(name))) as IpcObject;
                ipc.GetId();
                return ipc;
            }
            catch
            {
                return null;
            }
        }

        internal bool IpcConnectToOpenedProject(String fileName)
        {
            return (_ipcObject = IpcConnectToIpcObjectExcludeSelf(fileName)) != null && _ipcObject.TryConnect(fileName);
        }

        internal void RefreshRecentProjects()
        {
            IpcObject ipc = IpcConnectToIpcObject(IpcConst.IpcMainServerName);
            if (ipc != null) ipc.MainRefreshRecentProjects();
        }

        internal void ReloadOptions()
        {
            IpcObject ipc = IpcConnectToIpcObject(IpcConst.IpcMainServerName);
            if (ipc != null) ipc.MainReloadOptions();
        }

        internal bool CanBuild()
        {
            if(IsProjectBuildHtmlBased())
                return true;
            IpcObject ipc = IpcConnectToIpcObject(IpcConst.IpcMainServerName);
            return ipc == null ? true : ipc.MainCanBuild();
        }

        internal bool CanEditTheme(string theme)
        {
            IpcObject ipc = IpcConnectToIpcObject(IpcConst.IpcMainServerName);
            return ipc == null ? true : (_ipcObject = ipc.MainCanEditTheme(theme)) == null;
        }

        internal void UpdateThemesList(string deletedTheme)
        {
            IpcObject ipc = IpcConnectToIpcObject(IpcConst.IpcMainServerName);
            if (ipc != null) ipc.MainUpdateThemesList(deletedTheme, _id);
        }

        internal bool IsProjectBuildHtmlBased()
        {
            if (!_mainForm.Project.ActiveTarget.IsHTMLBased()) return false;
            foreach (D2HDocument document in _mainForm.Project.Documents)
            {
                if (document.IsWordSource())
                    return false;
            }
            return true;
        }

        internal void ActivateTheFirstInstance()
        {
            ActivateTheFirstInstance(new String[] { Environment.GetCommandLineArgs()[0] });
        }

        internal void ActivateTheFirstInstance(String[] args)
        {
            if (_ipcObject != null)
            {
                try
                {
                    _ipcObject.SendDataToTheFirstInstance(args);
                }
                catch
                {
                    ScanD2HProcesses(ActivateD2HWindow);
                }
            }
        }


        internal void ScanD2HProcesses(ScanD2HProcessesDelegate scanD2HProcessesProc)
        {
            Process currentProcess = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(currentProcess.ProcessName);
            foreach(Process process in processes)
                if (!(process.Id == currentProcess.Id || scanD2HProcessesProc(process.MainWindowHandle)))
                    return;
        }

        internal void StartupNextInstance(string[] args)
        {
            MethodInvoker m = null;
            
            if (_mainForm == null)
            {
                if (Application.OpenForms.Count > 0)
                {
                    Form f = Application.OpenForms[0];
                    if (f.InvokeRequired)
                    {
                        f.BeginInvoke((MethodInvoker)delegate { RestoreForm(f); });    
                        return;
                    }
                    RestoreForm(f);
                }
                return;
            }

            if (_mainForm.InvokeRequired)
            {
                _mainForm.BeginInvoke(m ?? (m = delegate { StartupNextInstance(args); }));
                return;
            }
            
            Logger.WriteLog("OnStartupNextInstance");

            if (args.Length > 2 && args[2].ToLower() == Args.NewProject)
            {
                _bringToForeground = false;
                _canOpenNextProject = false;
                _mode = AppMode.NewProject;
                BaseStartupNextInstance(args);
                return;
            }

            _canOpenNextProject = false;
            _mode = GetMode(args);
            _bringToForeground = _mode != AppMode.HiddenMode;

            BaseStartupNextInstance(args);

            var fileName = args.Length > 1 && _mode != AppMode.HiddenMode ? args[1] : null;

            if (_mainForm != null && !String.IsNullOrEmpty(fileName) && _mainForm.IsBuilding)
            {
                MessageBox.Show(_mainForm,
                    Properties.Resources.sIsBuilding,
                    Properties.Resources.sApplicationName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return;
            }

            if (_mainForm != null && !String.IsNullOrEmpty(fileName) && _mainForm.IsEditing )
            {
                foreach (Form f in _mainForm.OwnedForms)
                    if (f is GettingStartedWizForm)
                    {
                        f.Close();
                        _canOpenNextProject = true;
                        BaseStartupNextInstance(args);
                        return;
                    }

                MessageBox.Show(_mainForm,
                    Properties.Resources.sIsEditing,
                    Properties.Resources.sApplicationName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return;
            }

            if (_mainForm != null && _mode == AppMode.UpgradeProject)
            {

                MessageBox.Show(_mainForm,
                    Properties.Resources.sIsUpgrading,

                    Properties.Resources.sApplicationName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
                return;
            }
            _canOpenNextProject = true;
            BaseStartupNextInstance(args);
        }

        internal String GetIpcServerName(String name)
        {
            return String.Format("C1D2H_{0}", PortName(name));
        }

        /// <summary>
        /// A file path as part of an IPC port name: Mono makes the port a socket file, whose name can't hold separators.
        /// </summary>
        static String PortName(String name)
        {
            return name.Replace('/', '_').Replace('\\', '_');
        }
        #endregion


        #region private methods and properties

        #region register server
        private void IpcUnregisterServer(IpcRegisterServerType type)
        {
            if (_ipcServerChannel[(int)type] != null)
            {
                ChannelServices.UnregisterChannel(_ipcServerChannel[(int)type]);
                _ipcServerChannel[(int)type] = null;
            }
        }
        private void IpcUnregisterAll()
        {
            foreach (IpcRegisterServerType type in Enum.GetValues(typeof(IpcRegisterServerType)))
            {
                IpcUnregisterServer(type);
            }
        }
        #endregion

        private bool ActivateD2HWindow(IntPtr mainWinHandle)
        {
            WinAPI.ShowWindowAsync(mainWinHandle, WinAPI.SW_RESTORE);
            WinAPI.SetForegroundWindow(mainWinHandle);
            return false;
        }

        private AppMode GetMode(String[] args)
        {
            AppMode appMode = AppMode.None;
            if (args.Length > 2 && args[2].ToLower() == Args.UpgradeProject)
                appMode = AppMode.UpgradeProject;
            else if (args.Length > 2 && args[2].ToLower() == Args.NewProject)
                appMode = AppMode.NewProject;
            else if (args.Length == 2 && args[1].ToLower() == Args.HiddenMode)
                appMode = AppMode.HiddenMode;
            return appMode;
        }

        private bool CanOpenNextProject
        {
            get { return _canOpenNextProject; }
        }

        private bool CreateProject
        {
            get { return _mode == AppMode.NewProject; }
        }

        private AppMode Mode
        {
            get { return _mode; }
        }

        internal D2HMainForm MainForm
        {
            get { return _mainForm; }
        }

        private bool BringToForeground
        {
            get { return _bringToForeground; }
        }

        private bool IsTheFirstInstance
        {
            get { return _isTheFirstInstance; }
        }

        private void CreateSplashScreen()
        {
            Logger.WriteLog("Create SplashForm");
            if (_mode == AppMode.None)
            {
                _splashScreen = new SplashForm();
                _splashScreen.Show();
            }
            Logger.WriteLog("SplashForm created");
        }

        private void HideSplashScreen()
        {
            if (_splashScreen != null)
                _splashScreen.Dispose();
        }

        private bool Startup()
        {
            CreateSplashScreen();
            String[] args = Environment.GetCommandLineArgs();
            bool hideMode = (_mode == AppMode.HiddenMode);
            var fileName = args.Length > 1 && !hideMode ? args[1] : null;

            Logger.WriteLog("Create main form");
            D2HMainForm mainForm = new D2HMainForm(fileName, this);
            Logger.WriteLog("Main form created");
            _mainForm = mainForm;
            if (_mode == AppMode.HiddenMode)
            {
                mainForm.ShowInTaskbar = false;
                mainForm.Opacity = 0;
            }
            else if ( _mode == AppMode.UpgradeProject )
            {
                mainForm.UpgradeProject(fileName);
                return false;
            }
            else if (_mode == AppMode.NewProject)
            {
                mainForm.CreateProject(fileName);
                return false;
            }
            mainForm.Shown += new EventHandler(MainForm_Shown);
            return true;
        }

        private void RestoreForm(Form form)
        {
            if (form.WindowState == FormWindowState.Minimized)
                WinAPI.ShowWindow(form.Handle, WinAPI.SW_RESTORE);
            WinAPI.SetForegroundWindow(form.Handle);
        }


        private void BaseStartupNextInstance(string[] args)
        {
            if (BringToForeground)
                RestoreForm(_mainForm);

            if (CreateProject)
            {
                var name = args[1];
                if (_mainForm != null && !String.IsNullOrEmpty(name))
                {
                    _mainForm.CreateProject(name);
                }
            }
            else if (CanOpenNextProject && args.Length > 1 && Mode != AppMode.HiddenMode)
            {
                var name = args[1];
                if (_mainForm != null && !String.IsNullOrEmpty(name))
                {
                    _mainForm.OpenProject(name);
                }
            }
        }


        void AddServerToMainServer()
        {
            if (_ipcServerObject == null) return;
            IpcObject ipc = IpcConnectToIpcObjectExcludeSelf(IpcConst.IpcMainServerName);
            if (ipc != null)
            {
                ipc.AddServer(_ipcServerObject.ProjectFileName[(int)IpcRegisterServerType.OpenProject]);
            }
            else if (_ipcServerObject.ProjectFileName[(int)IpcRegisterServerType.MainServer] == null)
            {
                try
                {
                    IpcRegisterServer(IpcConst.IpcMainServerName, IpcRegisterServerType.MainServer);
                    Thread.Sleep(2000);
                }
                catch { } // if another process registered it at that time
            }
        }


        #endregion

        #region event handling
        void MainForm_Shown(object sender, EventArgs e)
        {
            Logger.WriteLog("Hide SplashScreen");
            HideSplashScreen();

            if (_mode == AppMode.HiddenMode) MainForm.Hide();
        }
       
        void timer_Tick(object sender, EventArgs e)
        {
            AddServerToMainServer();
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            IpcUnregisterAll();
        }

        #endregion
    }

}
