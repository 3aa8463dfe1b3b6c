/*
 * D2HPlugins links a D2HProject to two plug-in GUI managers, one for XML source documents and one
 * for assembly scripts. Each manager is built on first use, with callback delegates that read and
 * write the project's scripts and styles. Reset throws both managers away whenever the project or
 * its file name changes. Adding documents runs in a fixed order: pick files, check them, choose a
 * plug-in, add and save project entries, optionally create empty files, then register them with
 * the plug-in manager and the team, with any failure removing the new entries. D2HBaseGrid is a
 * FlexGrid that can save and restore its column layout as tab-separated text, and it prints with a
 * controller that turns start-of-print exceptions into an event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using C1.DocToHelp;
using C1.Win.C1FlexGrid;
using C1.Win.C1Report;

using C1.Win.C1Editor;
using C1.D2H.XmlSource;
using C1.D2H.XmlSource.GUI;
using C1.D2H.Scripts;
using C1.D2H.Scripts.GUI;
using System.Text;

namespace DocToHelpUI
{
    /// <summary>
    /// Holds the owner handle, the current project and two lazily created managers. A null manager
    /// field means the next property access rebuilds that manager from the project.
    /// </summary>
    public class D2HPlugins : IDisposable
    {
        /// <summary>
        /// Handle handed to both managers as TrueHelpDocInstance when they are built.
        /// </summary>
        IntPtr _owner = IntPtr.Zero;

        /// <summary>
        /// Created by the ScriptsGuiManager property and set back to null by Reset.
        /// </summary>
        C1.D2H.Scripts.GUI.GuiManager _scriptsGuiManager;
        /// <summary>
        /// Created by the PluginsGuiManager property and set back to null by Reset.
        /// </summary>
        C1.D2H.XmlSource.GUI.GuiManager _pluginsGuiManager;

        D2HProject _project;

        public D2HPlugins(IntPtr owner)
        {
            _owner = owner;
        }

        #region IDisposable Members

        /// <summary>
        /// Reset runs first, while the managers are still reachable, so their registered documents
        /// and scripts are cleared before the project reference is dropped.
        /// </summary>
        void IDisposable.Dispose()
        {
            Reset();
            _project = null;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised for plug-in call failures, rejected file choices, file creation errors and
        /// per-item load errors, instead of throwing to the caller.
        /// </summary>
        public event ErrorEventHandler Error;
        protected virtual void OnError(ErrorEventArgs e)
        {
            if (Error != null)
                Error(this, e);
        }

        #endregion

        #region Public
        public D2HProject Project
        {
            get
            {
                return _project;
            }
            // Handlers are removed from the old project before being added to the new one, so this
            // object never listens to two projects. ActiveTargetChanged shares the properties
            // handler because the target's folders are part of what the plug-ins are told. Reset
            // ensures the managers are rebuilt against the new project.
            set
            {
                if (_project != null)
                {
                    _project.FileNameChanged -= new EventHandler(_project_FileNameChanged);
                    _project.PropertiesChanged -= new EventHandler(_project_PropertiesChanged);
                    _project.ActiveTargetChanged -= new EventHandler(_project_PropertiesChanged);
                }

                _project = value;

                if (_project != null)
                {
                    _project.FileNameChanged += new EventHandler(_project_FileNameChanged);
                    _project.PropertiesChanged += new EventHandler(_project_PropertiesChanged);
                    _project.ActiveTargetChanged += new EventHandler(_project_PropertiesChanged);
                }

                Reset();
            }
        }

        /// <summary>
        /// Returns null on every cancel or failure. Project entries are added and saved before the
        /// files exist and before plug-in registration, so a later failure must call
        /// RemoveDocuments to undo them.
        /// </summary>
        public D2HDocument[] AddDocuments(bool existing)
        {
            if (_project == null || !_project.IsLoaded)
                return null;

            string[] fileNames = SelectFileNames(existing);
            if (fileNames == null)
                return null;

            // A single plug-in type is chosen for all the selected files.
            string plugin = PluginsGuiManager.ChoosePluginType();
            if (string.IsNullOrEmpty(plugin))
                return null;

            D2HDocument[] docs = AddDocuments(fileNames, plugin);
            if (docs == null)
                return null;

            // Only new documents get files. CreateFiles overwrites any file of the same name with
            // an empty one.
            if (!existing && !CreateFiles(fileNames))
            {
                RemoveDocuments(docs);
                return null;
            }

            if (!AddDocuments(docs, plugin))
            {
                RemoveDocuments(docs);
                return null;
            }

            return docs;
        }
        /// <summary>
        /// Removes only the plug-in manager's record for this ID. The D2HDocument itself is not
        /// changed here.
        /// </summary>
        public void DeleteDocument(D2HDocument document)
        {
            if (document == null || document.IsDeleted)
                return;

            PluginsGuiManager.PluggableDocuments.DeleteDocument(document.ID);
        }
        /// <summary>
        /// Generation is delegated to the plug-in manager by document ID. Null or deleted documents
        /// are ignored.
        /// </summary>
        public void GenerateDocument(D2HDocument document)
        {
            if (document == null || document.IsDeleted)
                return;

            PluginsGuiManager.GenerateDocument(document.ID);
        }
        public void OpenDocument(D2HDocument document)
        {
            if (document == null || document.IsDeleted)
                return;

            try
            {
                // If the lookup throws or returns null, the exception from the next line is caught
                // and reported through Error.
                C1.D2H.XmlSource.PluggableDocument doc = PluginsGuiManager.PluggableDocuments.GetDocumentById(document.ID);
                doc.Properties();
            }
            catch (Exception e)
            {
                OnError(new ErrorEventArgs(e));
            }
        }

        /// <summary>
        /// No null check is made on the document, so a null document throws inside the try and
        /// yields false. Reading PluginsGuiManager may build the manager on first call.
        /// </summary>
        public bool IsValidDocument(D2HDocument document)
        {
            try
            {
                C1.D2H.XmlSource.PluggableDocument doc = PluginsGuiManager.PluggableDocuments.GetDocumentById(document.ID);
                return doc != null;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Plugins Callbacks

        /// <summary>
        /// Callback from the XML source plug-ins. It forwards to the scripts manager and creates
        /// that manager if it does not exist yet.
        /// </summary>
        void PlgnCallbackOnAddScript(IntPtr ptr, ScriptInfo scriptInfo)
        {
            ScriptsGuiManager.CreateScriptEntry(scriptInfo.Name, scriptInfo.ScriptsFolder);
        }

        /// <summary>
        /// Only Assembly-type project scripts are reported, as name and folder pairs. Other script
        /// types are left out.
        /// </summary>
        ScriptInfo[] PlgnCallbackOnGetScripts(IntPtr ptr)
        {
            List<ScriptInfo> infos = new List<ScriptInfo>();
            foreach (D2HScript script in _project.Scripts)
            {
                if (script.Type == ScriptType.Assembly)
                {
                    ScriptInfo info = new ScriptInfo();
                    info.Name = script.Name;
                    info.ScriptsFolder = script.Folder;
                    infos.Add(info);
                }
            }
            return infos.ToArray();
        }

        /// <summary>
        /// Names already in the project are skipped and keep their settings. A new style's level
        /// comes from its position: the first name gets level 1 and the third gets level 3. The
        /// project is saved once after the loop, even when nothing was added.
        /// </summary>
        void PlgnCallbackOnCreateStyles(IntPtr ptr, string[] styleNames)
        {
            for (int i = 0; i < styleNames.Length; i++)
            {
                string styleName = styleNames[i];
                if (!_project.Styles.Contains(styleName))
                {
                    D2HStyle style = _project.Styles.Add(styleName, StyleType.Character);
                    style.Behavior = CharacterStyleBehavior.None;
                    style.Level = i + 1;
                    style.AutoLink = true;
                    style.AutoNavigate = true;
                    style.NonScrolling = true;
                    style.AutoContextId = true;
                    style.Script = null;
                    style.Window = null;
                }
            }

            _project.SaveChanges(false);
        }

        #endregion

        #region Scripts Callbacks

        /// <summary>
        /// Returns the new script's ID, or -1 if adding or saving throws. The entry's TypeId is
        /// stored as the script folder.
        /// </summary>
        int CallbackOnAddScript(IntPtr ptr, ScriptEntry scriptEntry)
        {
            try
            {
                D2HScript script = _project.Scripts.Add(scriptEntry.ScriptName);
                script.Type = ScriptType.Assembly;
                script.Folder = scriptEntry.TypeId;
                _project.SaveChanges(false);
                return script.ID;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Each name becomes a TopicLink character style bound to this script with level -1. An
        /// exception for one name is swallowed so the remaining names are still added, and one save
        /// follows the loop.
        /// </summary>
        void CallbackOnCreateStylesForScript(IntPtr ptr, int scriptId, string[] styleNames)
        {
            D2HStyleCollection styles = _project.Styles;
            D2HScriptCollection scripts = _project.Scripts;
            foreach (string name in styleNames)
            {
                try
                {
                    D2HStyle style = styles.Add(name, StyleType.Character);
                    style.Behavior = CharacterStyleBehavior.TopicLink;
                    style.Script = scripts.Find(scriptId);
                    style.Window = null;
                    style.Level = -1;
                }
                catch
                {
                }
            }
            _project.SaveChanges(false);
        }
        /// <summary>
        /// Linear scan of all project styles. Styles with no script, or a script with a different
        /// ID, are skipped.
        /// </summary>
        string[] CallbackOnGetStyleNames(IntPtr ptr, int scriptId)
        {
            List<string> styleNames = new List<string>();
            foreach (D2HStyle style in _project.Styles)
            {
                if (style.Script != null && style.Script.ID == scriptId)
                    styleNames.Add(style.Name);
            }
            return styleNames.ToArray();
        }
        /// <summary>
        /// Reports every project style by name and ID, with no filtering.
        /// </summary>
        StyleInfo[] CallbackOnGetStylesInfo(IntPtr ptr)
        {
            List<StyleInfo> infos = new List<StyleInfo>();
            foreach (D2HStyle style in _project.Styles)
            {
                StyleInfo info = new StyleInfo();
                info.Name = style.Name;
                info.ID = style.ID;
                infos.Add(info);
            }
            return infos.ToArray();
        }

        #endregion

        #region Project

        /// <summary>
        /// A new file name invalidates both managers, which reload from the project on next use.
        /// </summary>
        private void _project_FileNameChanged(object sender, EventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Handles both PropertiesChanged and ActiveTargetChanged, because both can change the
        /// folders the plug-in manager was given.
        /// </summary>
        private void _project_PropertiesChanged(object sender, EventArgs e)
        {
            UpdateManagerProperties();
        }

        #endregion

        #region Managers
        /// <summary>
        /// Clears the managers' registered documents and scripts before dropping them, so the next
        /// property access starts from fresh managers filled from the project.
        /// </summary>
        void Reset()
        {
            if (_pluginsGuiManager != null)
            {
                _pluginsGuiManager.PluggableDocuments.ClearDocuments();
                _pluginsGuiManager = null;
            }
            if (_scriptsGuiManager != null)
            {
                _scriptsGuiManager.Manager.ClearScripts();
                _scriptsGuiManager = null;
            }
        }
        /// <summary>
        /// Build order: callback interfaces, then the manager, then loading plug-ins, then pushing
        /// project folders, then registering the project's pluggable documents.
        /// </summary>
        C1.D2H.XmlSource.GUI.GuiManager PluginsGuiManager
        {
            get
            {
                if (_pluginsGuiManager == null)
                {
                    C1.D2H.XmlSource.TrueHelpInterfaces interfaces = new C1.D2H.XmlSource.TrueHelpInterfaces();
                    interfaces.TrueHelpDocInstance = _owner;
                    interfaces.AddScriptMethod = new C1.D2H.XmlSource.TrueHelpInterfaces.AddScriptHandler(PlgnCallbackOnAddScript);
                    interfaces.GetScriptsMethod = new C1.D2H.XmlSource.TrueHelpInterfaces.GetScriptsHandler(PlgnCallbackOnGetScripts);
                    interfaces.CreateStylesMethod = new C1.D2H.XmlSource.TrueHelpInterfaces.CreateStylesHandler(PlgnCallbackOnCreateStyles);
                    _pluginsGuiManager = new C1.D2H.XmlSource.GUI.GuiManager(new C1.D2H.XmlSource.PluggableDocuments(interfaces));
                    _pluginsGuiManager.LoadPlugins();
                    // This must follow the field assignment above, because UpdateManagerProperties
                    // returns early while _pluginsGuiManager is null.
                    UpdateManagerProperties();
                    LoadProjectDocuments(_pluginsGuiManager.PluggableDocuments);
                }
                return _pluginsGuiManager;
            }
        }
        /// <summary>
        /// Built like the plug-ins manager, but it is filled only with the project's Assembly-type
        /// scripts.
        /// </summary>
        C1.D2H.Scripts.GUI.GuiManager ScriptsGuiManager
        {
            get
            {
                if (_scriptsGuiManager == null)
                {
                    C1.D2H.Scripts.TrueHelpInterfaces interfaces = new C1.D2H.Scripts.TrueHelpInterfaces();
                    interfaces.TrueHelpDocInstance = _owner;
                    interfaces.AddScriptMethod = new C1.D2H.Scripts.TrueHelpInterfaces.AddScriptHandler(CallbackOnAddScript);
                    interfaces.CreateStylesMethod = new C1.D2H.Scripts.TrueHelpInterfaces.CreateStylesHandler(CallbackOnCreateStylesForScript);
                    interfaces.GetStyleNamesMethod = new C1.D2H.Scripts.TrueHelpInterfaces.GetStyleNamesHandler(CallbackOnGetStyleNames);
                    interfaces.GetStylesInfoMethod = new C1.D2H.Scripts.TrueHelpInterfaces.GetStylesInfoHandler(CallbackOnGetStylesInfo);
                    _scriptsGuiManager = new C1.D2H.Scripts.GUI.GuiManager(interfaces);
                    LoadProjectScripts(_scriptsGuiManager.Manager);
                }
                return _scriptsGuiManager;
            }
        }
        /// <summary>
        /// Does nothing unless a loaded project is set. A failure for one document is reported
        /// through Error and the loop moves on.
        /// </summary>
        void LoadProjectDocuments(C1.D2H.XmlSource.PluggableDocuments manager)
        {
            if (_project == null || !_project.IsLoaded)
                return;

            foreach (D2HDocument doc in _project.Documents.GetPluggables())
            {
                try
                {
                    // the plug-in names a document by its path without the extension
                    manager.AddDocument(manager.GetDocumentNameByPath(doc.FileName), doc.ID, doc.Plugin);
                }
                catch (Exception e)
                {
                    OnError(new ErrorEventArgs(e));
                }
            }
        }
        /// <summary>
        /// Does nothing unless a loaded project is set. Each Assembly script is registered under
        /// its project ID, and per-script failures are reported while the loop continues.
        /// </summary>
        void LoadProjectScripts(C1.D2H.Scripts.ScriptsManager manager)
        {
            if (_project == null || !_project.IsLoaded)
                return;

            manager.SetProject(null);
            foreach (D2HScript script in _project.Scripts)
            {
                if (script.Type == ScriptType.Assembly)
                {
                    try
                    {
                        manager.AddScriptEntry(script.ID, script.Name, script.Folder);
                    }
                    catch (Exception e)
                    {
                        OnError(new ErrorEventArgs(e));
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing until the plug-ins manager exists. The freshly built manager gets its
        /// values from the call in PluginsGuiManager.
        /// </summary>
        void UpdateManagerProperties()
        {
            if (_pluginsGuiManager == null)
                return;

            // xml source folder
            string xmlPath = _project.GetXmlSourceFolder();

            // output folder with target relative path
            string outputPath = System.IO.Path.Combine(_project.Folder, _project.ActiveTarget.Folder);

            // temp folder with temp target relative path
            string tempPath = System.IO.Path.Combine(_project.TempPath, _project.ActiveTarget.TempFolder);

            _pluginsGuiManager.PluggableDocuments.OnProjectChanged(_project.FileName, xmlPath, outputPath, tempPath);
        }
        #endregion

        #region Document Handling
        /// <summary>
        /// The dialog's initial folder falls back to the XML source folder when the current one is
        /// not a pluggable source folder, and that folder is created if missing.
        /// </summary>
        string[] SelectFileNames(bool existing)
        {
            C1.D2H.XmlSource.GUI.GuiManager manager = PluginsGuiManager;
            if (!_project.IsSourceFolder(manager.InitialXmlFolder, DocumentType.Pluggable))
                manager.InitialXmlFolder = _project.GetXmlSourceFolder();
            if (!Directory.Exists(manager.InitialXmlFolder))
                Directory.CreateDirectory(manager.InitialXmlFolder);

            string[] fileNames =
                existing ? manager.SelectExistingPlugins() : manager.SelectNewPlugins();

            if (!CheckFileNames(fileNames))
                return null;

            // Scans from the last selected file backwards and remembers the first directory that
            // is a pluggable source folder, so the next dialog opens there.
            for (int i = fileNames.Length - 1; i >= 0; i--)
            {
                string path = Path.GetDirectoryName(fileNames[i]);
                if (_project.IsSourceFolder(path, DocumentType.Pluggable))
                {
                    manager.InitialXmlFolder = path;
                    break;
                }
            }

            return fileNames;
        }
        /// <summary>
        /// Null or empty input is rejected silently. The three checks run in order: a file already
        /// in the project is an error; with team mode on, a file outside every source folder is an
        /// error; a file outside the pluggable source folders prompts the user.
        /// </summary>
        bool CheckFileNames(string[] fileNames)
        {
            if (fileNames == null || fileNames.Length == 0)
                return false;

            foreach (string fileName in fileNames)
            {
                if (_project.Documents.Contains(fileName))
                {
                    OnError(new ErrorEventArgs(new Exception(string.Format(Properties.Resources.sFileInProject, fileName))));
                    return false;
                }
            }

            foreach (string fileName in fileNames)
            {
                if (_project.Team.Enabled && !_project.IsSourceFolder(Path.GetDirectoryName(fileName), DocumentType.Unknown))
                {
                    OnError(new ErrorEventArgs(new Exception(Properties.Resources.sTeamDocOutSource)));
                    return false;
                }
            }

            foreach (string fileName in fileNames)
            {
                if (!_project.IsSourceFolder(Path.GetDirectoryName(fileName), DocumentType.Pluggable))
                {
                    if (MessageBox.Show(Properties.Resources.sPluginOutSource,
                        Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return false;
                    // Stops after the first outside file, so the question is asked at most once
                    // per selection.
                    break;
                }
            }
            return true;
        }

        /// <summary>
        /// Stops at the first failed add, calls RejectChanges and returns null. Otherwise it saves
        /// and returns every new document in input order.
        /// </summary>
        D2HDocument[] AddDocuments(string[] fileNames, string plugin)
        {
            _project.SaveChanges(false);

            List<D2HDocument> docs = new List<D2HDocument>();
            foreach (string fileName in fileNames)
            {
                D2HDocument doc = AddDocument(fileName, plugin);
                if (doc == null)
                {
                    _project.RejectChanges();
                    return null;
                }
                docs.Add(doc);
            }

            _project.SaveChanges(false);

            return docs.ToArray();
        }
        /// <summary>
        /// The order is read before Add, so the value does not depend on whether the new document
        /// already appears in the ordered list. On failure it reports through Error and returns
        /// null.
        /// </summary>
        D2HDocument AddDocument(string fileName, string plugin)
        {
            try
            {
                int order = GetMaxDocumentOrder();
                D2HDocument doc = _project.Documents.Add(fileName, false, 1, null, null);
                doc.Plugin = plugin;
                doc.Order = order;
                return doc;
            }
            catch (Exception e)
            {
                OnError(new ErrorEventArgs(e));
                return null;
            }
        }
        /// <summary>
        /// Takes the Order of the last item from GetOrderedItems and adds one. An empty project
        /// gives 1, and a last order of 7 gives 8.
        /// </summary>
        int GetMaxDocumentOrder()
        {
            D2HDocument[] docs = _project.Documents.GetOrderedItems();
            return (docs.Length > 0 ? docs[docs.Length - 1].Order : 0) + 1;
        }

        /// <summary>
        /// Plug-in registration stops at the first false. Team registration runs only after every
        /// document has been registered, so a failure leaves the team untouched.
        /// </summary>
        bool AddDocuments(D2HDocument[] docs, string plugin)
        {
            foreach (D2HDocument doc in docs)
            {
                if (!PluginsGuiManager.AddDocument(PluginsGuiManager.PluggableDocuments.GetDocumentNameByPath(doc.FileName), doc.ID, plugin))
                    return false;
            }
            foreach (D2HDocument doc in docs)
            {
                _project.Team.AddDocument(doc.FileName, true);
            }
            return true;
        }
        /// <summary>
        /// Works backwards through the array. The ID is read before Delete so the plug-in record
        /// can still be removed by it, and a single save follows the loop.
        /// </summary>
        void RemoveDocuments(D2HDocument[] docs)
        {
            for (int i = docs.Length - 1; i >= 0; i--)
            {
                int id = docs[i].ID;
                _project.Documents.Delete(docs[i]);
                PluginsGuiManager.PluggableDocuments.DeleteDocument(id);
            }
            _project.SaveChanges();
        }
        /// <summary>
        /// File.Create's stream is closed at once so that no handle stays open. The first exception
        /// stops the loop and returns false; files created before it remain on disk.
        /// </summary>
        bool CreateFiles(string[] fileNames)
        {
            try
            {
                foreach (string fileName in fileNames)
                {
                    if (File.Exists(fileName))
                        File.Delete(fileName);
                    File.Create(fileName).Close();
                }
                return true;
            }
            catch (Exception e)
            {
                OnError(new ErrorEventArgs(e));
                return false;
            }
        }
        #endregion
    }
    #region D2HBaseGrid
    /// <summary>
    /// MainForm falls back to TopLevelControl when it has not been set, and is null if that control
    /// is not a D2HMainForm.
    /// </summary>
    [ToolboxItem(false)]
    public class D2HBaseGrid : C1.Win.C1FlexGrid.C1FlexGrid
    {
        D2HMainForm _mainForm;
        public D2HMainForm MainForm
        {
            get
            {
                if (_mainForm == null)
                    return TopLevelControl as D2HMainForm;
                return _mainForm;
            }
            set
            {
                _mainForm = value;
            }
        }

        #region Layout
        /// <summary>
        /// One line per non-fixed column as name, width and visibility separated by tabs and ended
        /// by a newline, using the invariant culture. An example line is "Title\t120\tTrue\n".
        /// </summary>
        public string ColumnLayout
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = Cols.Fixed; i < Cols.Count; i++)
                {
                    Column col = Cols[i];
                    sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\n", col.Name, col.Width, col.Visible);
                }
                return sb.ToString();
            }
            // Named columns are moved, in text order, to positions starting just after the fixed
            // columns. Malformed lines, unknown names and the empty piece after the final newline
            // are skipped without advancing pos. Columns missing from the text end up after the
            // listed ones.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int pos = Cols.Fixed;
                    foreach (string line in value.Split('\n'))
                    {
                        string[] subs = line.Split('\t');
                        if (subs.Length >= 3)
                        {
                            string name = subs[0];
                            int width;
                            bool visible;
                            if (!string.IsNullOrEmpty(name) &&
                                int.TryParse(subs[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out width) &&
                                bool.TryParse(subs[2], out visible))
                            {
                                Column col = Cols[name];
                                if (col != null)
                                {
                                    col.Move(pos);
                                    col.Width = width;
                                    col.Visible = visible;
                                    pos++;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Print Grid
        /// <summary>
        /// Does nothing with no columns. A new controller is attached on each call, so
        /// start-of-print failures are cancelled and raised as ErrorPrint rather than thrown.
        /// </summary>
        public virtual void SafePrintGrid(string docName, PrintGridFlags flags, string header, string footer)
        {
            if (Cols.Count == 0)
                return;

            GridPrintController controller = new GridPrintController();
            controller.Error += new ErrorEventHandler(controller_Error);
            PrintParameters.PrintDocument.PrintController = controller;

            // The last visible column is moved to the final index for printing and then moved
            // back. With six columns, where 4 and 5 are hidden and 3 is visible, column 3 goes to
            // index 5 and returns to 3 afterwards. With no visible column, nothing is printed.
            if ((flags & PrintGridFlags.FitWithFullColumns) == PrintGridFlags.FitWithFullColumns)
            {
                int lastVisibleCol = -1;
                for (int i = Cols.Count - 1; i >= 0; i--)
                {
                    if (Cols[i].Visible)
                    {
                        lastVisibleCol = i;
                        break;
                    }
                }
                if (lastVisibleCol > -1)
                {
                    Cols.Move(lastVisibleCol, Cols.Count - 1);
                    PrintGrid(docName, flags, header, footer);
                    Cols.Move(Cols.Count - 1, lastVisibleCol);
                }
            }
            else
            {
                PrintGrid(docName, flags, header, footer);
            }
        }

        #region Events

        public event ErrorEventHandler ErrorPrint;
        protected virtual void OnErrorPrint(ErrorEventArgs e)
        {
            if (ErrorPrint != null)
                ErrorPrint(this, e);
        }

        private void controller_Error(object sender, System.IO.ErrorEventArgs e)
        {
            OnErrorPrint(e);
        }

        #endregion

        #region Class GridPrintController

        /// <summary>
        /// Wraps StandardPrintController so that an exception from OnStartPrint becomes an Error
        /// event instead of propagating.
        /// </summary>
        private class GridPrintController : System.Drawing.Printing.StandardPrintController
        {
            #region Events

            public event ErrorEventHandler Error;
            protected virtual void OnError(ErrorEventArgs e)
            {
                if (Error != null)
                    Error(this, e);
            }

            #endregion

            public override void OnStartPrint(System.Drawing.Printing.PrintDocument document, System.Drawing.Printing.PrintEventArgs e)
            {
                try
                {
                    base.OnStartPrint(document, e);
                }
                catch (Exception exp)
                {
                    // Setting Cancel stops the print job once the start has failed.
                    e.Cancel = true;
                    OnError(new ErrorEventArgs(exp));
                }
            }
        }

        #endregion

        #endregion
    }
    #endregion
}
