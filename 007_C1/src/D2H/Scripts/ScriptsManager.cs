/*
 * Manages scripts: it discovers script types in subfolders of the installation Scripts folder,
 * registers script entries through the TrueHelp delegates in TrueHelpContext, and runs the scripts
 * attached to the style of the active link or topic. Entries are kept in two maps, by script id in
 * _scriptsTable and by style id in _scriptsByStyleId, and adding or removing an entry updates
 * both. Style names and ids come from the DocToHelp project when one is set, and otherwise from
 * the TrueHelp style info delegate. Before a script processes the active link, the manager hands
 * it the current project.
 */
using System;
using System.Collections.Generic;
using C1.D2HGlobals;
using System.Collections;
using System.IO;

namespace C1.D2H.Scripts
{
    // DocToHelp here is the engine's object model, not the C1.DocToHelp namespace of the shared assembly.
    using DocToHelp = global::DocToHelp;

    /// <summary>
    /// Base for script implementations. GetStyleNames supplies the styles a new entry must create.
    /// The manager calls SetProject and then ProcessActiveLink on an instance whenever the active
    /// object's style maps to that script's entry.
    /// </summary>
    public abstract class BaseScript
    {
        string _name;

        DocToHelp.Project _project;

        /// <summary>
        /// Called at the end of Open, after Name is assigned, so an override can already read Name.
        /// </summary>
        protected abstract void OnOpen();        

        /// <summary>
        /// CreateScriptEntry rejects a null or empty array, a null or empty name, and any name that
        /// already exists in the project.
        /// </summary>
        public abstract string[] GetStyleNames();

        public string Name
        {
            get
            {
                return _name;
            }
        }        

        public DocToHelp.Project Project
        {
            get
            {
                return _project;
            }
        }

        internal void SetProject(DocToHelp.Project project)
        {
            _project = project;
        }

        internal void Open(string name)
        {
            _name = name;
            OnOpen();
        }

        public abstract void ProcessActiveLink();

        public abstract void Properties();
    }

    #region StyleInfo

    /// <summary>
    /// Pairs a style's numeric ID with its name. GetStyleInfo matches on Name with case-sensitive
    /// ordinal equality, and OnAddScriptEntry keys its style map by ID.
    /// </summary>
    public class StyleInfo
    {
        public int ID;
        public string Name;
    }

    #endregion

    #region TrueHelpContext

    /// <summary>
    /// Encapsulates intefaces and methods provided by TrueHelp.
    /// </summary>
    internal class TrueHelpContext
    {
        /// <summary>
        /// Opaque document handle, passed as the first argument to every delegate call below.
        /// </summary>
        IntPtr _trueHelpDoc;

        TrueHelpInterfaces.AddScriptHandler _addScriptMethod;
        TrueHelpInterfaces.CreateStylesHandler _createStylesMethod;
        TrueHelpInterfaces.GetStyleNamesHandler _getStyleNamesMethod;
        TrueHelpInterfaces.GetStylesInfoHandler _getStylesInfoMethod;

        DocToHelp.Project _project;

        /// <summary>
        /// Copies the handle and the delegates once. A null add-script, create-styles or
        /// get-style-names delegate makes construction throw ArgumentException.
        /// </summary>
        public TrueHelpContext(TrueHelpInterfaces trueHelpInterface)
        {
            _trueHelpDoc = trueHelpInterface.TrueHelpDocInstance;

            _addScriptMethod = trueHelpInterface.AddScriptMethod;
            _createStylesMethod = trueHelpInterface.CreateStylesMethod;
            _getStyleNamesMethod = trueHelpInterface.GetStyleNamesMethod;
            _getStylesInfoMethod = trueHelpInterface.GetStylesInfoMethod;

            if (_addScriptMethod == null
                || _createStylesMethod == null
                || _getStyleNamesMethod == null)
                throw new ArgumentException();
        }

        public DocToHelp.Project Project
        {
            get
            {
                return _project;
            }

            set
            {
                // Assigning the same reference does nothing, so the current project is not
                // released.
                if (_project == value)
                    return;

                // The previous project reference is released before it is replaced. Setting null
                // releases it and makes the manager's style lookups use GetStylesInfo.
                if (_project != null)
                    Util.Com.ReleaseProject(ref _project);

                _project = value;                
            }
        }

        /// <summary>
        /// Returns the id that TrueHelp assigns; CreateScriptEntry treats zero or less as failure.
        /// </summary>
        public int AddScript(ScriptEntry scriptEntry)
        {
            return _addScriptMethod(_trueHelpDoc, scriptEntry);
        }

        public void CreateStyles(int scriptId, string[] scriptStyleNames)
        {
            _createStylesMethod(_trueHelpDoc, scriptId, scriptStyleNames);
        }

        public string[] GetStyleNames(int scriptId)
        {
            return _getStyleNamesMethod(_trueHelpDoc, scriptId);
        }

        public StyleInfo[] GetStylesInfo()
        {
            return _getStylesInfoMethod(_trueHelpDoc);
        }
    }

    #endregion

    public class ScriptsManager
    {
        /// <summary>
        /// Script types found by LoadSriptTypes, keyed by each type's Id.
        /// </summary>
        Dictionary<string, ScriptsType> _scriptTypesById;

        /// <summary>
        /// Entries by script id. OnAddScriptEntry uses Dictionary.Add, so a second entry with an
        /// existing id throws.
        /// </summary>
        Dictionary<int, ScriptEntry> _scriptsTable;

        /// <summary>
        /// Maps a style id to the entries attached to it. An entry appears under every style it
        /// names that could be resolved, and one style id can carry several entries.
        /// </summary>
        Dictionary<int, ArrayList> _scriptsByStyleId;

        #region Properties

        /// <summary>
        /// Returns a new array on each call, so changing the array does not affect the registered
        /// types.
        /// </summary>
        public ScriptsType[] ScriptsTypes
        {
            get
            {
                ScriptsType[] types = new ScriptsType[_scriptTypesById.Count];

                _scriptTypesById.Values.CopyTo(types, 0);

                return types;
            }
        }

        TrueHelpContext _trueHelpContext;

        internal TrueHelpContext TrueHelpContext
        {
            get
            {
                return _trueHelpContext;
            }
        }

        #endregion

        #region Implementations

        /// <summary>
        /// Throws through TrueHelpContext's constructor when a required delegate is missing. All
        /// three maps start empty.
        /// </summary>
        public ScriptsManager(TrueHelpInterfaces trueHelp)
        {
            _trueHelpContext = new TrueHelpContext(trueHelp);
            _scriptTypesById = new Dictionary<string, ScriptsType>();
            _scriptsTable = new Dictionary<int, ScriptEntry>();
            _scriptsByStyleId = new Dictionary<int, ArrayList>();
        }        

        /// <summary>
        /// Collects the names of existing styles as Hashtable keys, with unused values, for
        /// ValidateScriptStyles' ContainsKey test. Names come from the project when one is set,
        /// otherwise from GetStylesInfo.
        /// </summary>
        Hashtable GetProjectStyleNames()
        {
            Hashtable styles = new Hashtable();

            if (_trueHelpContext.Project == null)
            {
                StyleInfo[] stylesInfo = _trueHelpContext.GetStylesInfo();

                if (stylesInfo != null)
                {
                    foreach (StyleInfo si in stylesInfo)
                    {
                        styles.Add(si.Name, null);
                    }
                }
            }
            else
            {
                DocToHelp.Styles stylesCollection = _trueHelpContext.Project.get_Styles(null);

                IEnumerator stylesEnumerator = (stylesCollection == null) ? null : stylesCollection.GetEnumerator();

                if (stylesEnumerator != null)
                {
                    // Each Style is released right after its name is read, and the collection is
                    // released after the loop.
                    stylesEnumerator.Reset();
                    while (stylesEnumerator.MoveNext())
                    {
                        DocToHelp.Style style = stylesEnumerator.Current as DocToHelp.Style;
                        styles.Add(style.Name, null);
                        Util.Com.ReleaseStyle(ref style);
                    }
                }

                Util.Com.ReleaseStyles(ref stylesCollection);
            }

            return styles;
        }

        /// <summary>
        /// Throws on the first problem found. It checks for a null or empty list first, then checks
        /// each name in order for being null, empty or already present. For example, with ["A",
        /// "B"] and only "B" in the project, "A" passes and the call fails on "B".
        /// </summary>
        void ValidateScriptStyles(string[] scriptStyleNames)
        {
            if (scriptStyleNames == null || scriptStyleNames.Length == 0)
            {
                throw new Exception("Script style list is empty");
            }

            Hashtable projectStyleNames = GetProjectStyleNames();

            foreach (string scriptStyleName in scriptStyleNames)
            {
                if (String.IsNullOrEmpty(scriptStyleName))
                {
                    throw new Exception("A style name in the script style list is null or empty");
                }

                if (projectStyleNames.ContainsKey(scriptStyleName))
                {
                    string strErr = String.Format(
                        "Style '{0}' already exists in the project. Delete the style before adding the script if you know that the style is not used except by the script.",
                        scriptStyleName);

                    throw new Exception(strErr);
                }
            }
        }

        /// <summary>
        /// Registers an entry in both maps. Each style name resolves to an id through the project
        /// when one is set, otherwise through GetStylesInfo. Names that resolve to nothing are
        /// skipped, leaving the entry reachable by id but not by that style. For example, with
        /// ["Note", "Tip"] where only "Note" exists, with ID 7, the entry is listed under key 7
        /// only.
        /// </summary>
        void OnAddScriptEntry(ScriptEntry scriptEntry)
        {
            _scriptsTable.Add(scriptEntry.Id, scriptEntry);

            string[] styleNames = scriptEntry.StyleNames;

            // An entry with no style names is kept only in the id table.
            if (styleNames == null)
                return;

            if (_trueHelpContext.Project == null)
            {
                StyleInfo[] styles = TrueHelpContext.GetStylesInfo();

                if (styles != null)
                {
                    foreach (string styleName in styleNames)
                    {
                        StyleInfo styleInfo = GetStyleInfo(styleName, styles);

                        if (styleInfo != null)
                        {
                            int styleId = styleInfo.ID;

                            ArrayList scriptsForLink = null;

                            // The list for a style is created on first use, and later entries for
                            // the same style are appended to it.
                            if (_scriptsByStyleId.ContainsKey(styleId))
                            {
                                scriptsForLink = _scriptsByStyleId[styleId];
                            }
                            else
                            {
                                scriptsForLink = new ArrayList();

                                _scriptsByStyleId.Add(styleId, scriptsForLink);
                            }

                            scriptsForLink.Add(scriptEntry);

                        }
                    }
                }
            }
            else
            {
                DocToHelp.Styles styleCollection = _trueHelpContext.Project.get_Styles(null);

                if (styleCollection != null)
                {
                    foreach (string styleName in styleNames)
                    {
                        DocToHelp.Style style = styleCollection.Item(styleName);

                        if (style != null)
                        {
                            int styleId = style.ID;

                            // The ID is read before the Style is released.
                            Util.Com.ReleaseStyle(ref style);

                            ArrayList scriptsForLink = null;

                            if (_scriptsByStyleId.ContainsKey(styleId))
                            {
                                scriptsForLink = _scriptsByStyleId[styleId];
                            }
                            else
                            {
                                scriptsForLink = new ArrayList();

                                _scriptsByStyleId.Add(styleId, scriptsForLink);
                            }

                            scriptsForLink.Add(scriptEntry);
                        }
                    }

                    Util.Com.ReleaseStyles(ref styleCollection);
                }
            }
        }

        /// <summary>
        /// Linear search that returns the first StyleInfo whose Name equals name, or null when none
        /// does.
        /// </summary>
        StyleInfo GetStyleInfo(string name, StyleInfo[] styles)
        {
            foreach (StyleInfo si in styles)
            {
                if (si.Name == name)
                    return si;
            }

            return null;
        }

        /// <summary>
        /// Returns the active link's style ID. It falls back to the active topic's style when there
        /// is no link or the link has no style, and returns -1 when neither yields a style. It
        /// reads the project without a null check.
        /// </summary>
        int GetStyleIdOfActiveObject()
        {
            int styleID = -1;

            DocToHelp.Style activeObjectStyle = null;

            DocToHelp.Link activeLink = _trueHelpContext.Project.ActiveLink;

            if (activeLink != null)
            {
                activeObjectStyle = activeLink.Style;
                // The link is released once its Style has been read. The Style itself is released
                // further down, after its ID is taken.
                Util.Com.ReleaseLink(ref activeLink);
            }

            if (activeObjectStyle == null)
            {
                DocToHelp.Topic activeTopic = _trueHelpContext.Project.ActiveTopic;
                if (activeTopic != null)
                {
                    activeObjectStyle = activeTopic.Style;
                    Util.Com.ReleaseTopic(ref activeTopic);
                }
            }

            if (activeObjectStyle != null)
            {
                styleID = activeObjectStyle.ID;
                Util.Com.ReleaseStyle(ref activeObjectStyle);
            }

            return styleID;
        }
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Rebuilds the type table from scratch. Each subfolder of the Scripts folder under
        /// Installation.Path that holds a manifest.info becomes a ScriptsType, and folders without
        /// one are skipped.
        /// </summary>
        public void LoadSriptTypes()
        {
            _scriptTypesById.Clear();

            string installationPath = Installation.Path;

            string scriptsFolderPath = System.IO.Path.Combine(installationPath, "Scripts");

            //if the Scripts folder does not exist, create it.
            DirectoryInfo scriptsFolder = new DirectoryInfo(scriptsFolderPath);
            // A missing Scripts folder is created, and since a new folder holds no type folders,
            // the table stays empty.
            if (!scriptsFolder.Exists)
            {
                scriptsFolder.Create();
                Directory.CreateDirectory(scriptsFolderPath);

                return;
            }

            //enumerate type folders under the Scripts root folder 
            foreach (DirectoryInfo typeFolder in scriptsFolder.GetDirectories())
            {

                //load scripts type manifest.info
                string typeId = typeFolder.Name.ToLower();

                // A folder whose lower-cased name is already registered is skipped, so the first
                // one seen is kept.
                if (_scriptTypesById.ContainsKey(typeId))
                    continue;

                //manifest xml file
                FileInfo[] manifestFiles = typeFolder.GetFiles("manifest.info");

                if (manifestFiles != null && manifestFiles.Length > 0)
                {
                    ScriptsType type = null;

                    // ScriptsType's constructor reads the manifest stream, which is closed as soon
                    // as the constructor returns.
                    using (FileStream stream = manifestFiles[0].OpenRead())
                    {
                        type = new ScriptsType(typeId, typeFolder.FullName, stream);
                    }

                    if (type != null)
                        _scriptTypesById.Add(type.Id, type);
                }                
            }
        }

        /// <summary>
        /// Creates, validates and registers a new script, in a fixed order. Style names come from a
        /// short-lived instance, and validation runs before AddScript, so a clash leaves nothing
        /// registered. The assigned id is set before CreateStyles uses it, and OnAddScriptEntry
        /// runs last because it only maps styles it can find. Returns null when the id is zero or
        /// less.
        /// </summary>
        public ScriptEntry CreateScriptEntry(string scriptName, ScriptsType type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            // -1 stands for an entry that has no assigned id until SetId runs.
            ScriptEntry scriptEntry = new ScriptEntry(-1, scriptName, type, this);

            string[] styleNames = null;

            BaseScript script = scriptEntry.CreateScriptInstance();
            styleNames = script.GetStyleNames();
            // The instance is needed only for its style names and is disposed before anything is
            // registered.
            scriptEntry.DisposeScriptInstance();


            ValidateScriptStyles(styleNames);

            int id = _trueHelpContext.AddScript(scriptEntry);

            if (id <= 0)
            {
                return null;
            }

            scriptEntry.SetId(id);

            _trueHelpContext.CreateStyles(id, styleNames);

            OnAddScriptEntry(scriptEntry);

            return scriptEntry;
        }

        /// <summary>
        /// Registers an entry whose id is already known, with no style validation or creation. An
        /// unknown or null typeId leaves the entry's type null.
        /// </summary>
        public void AddScriptEntry(int id, string scriptName, string typeId)
        {
            ScriptsType scriptType = null;

            if (typeId != null && _scriptTypesById.ContainsKey(typeId))
            {
                scriptType = _scriptTypesById[typeId];
            }

            ScriptEntry scriptEntry = new ScriptEntry(id, scriptName, scriptType, this);

            OnAddScriptEntry(scriptEntry);
        }

        //Gets script entry by id
        public ScriptEntry GetScriptEntry(int id)
        {
            if (!_scriptsTable.ContainsKey(id))
            {
                return null;
            }

            return _scriptsTable[id];
        }

        /// <summary>
        /// Removes the entry from the id table, optionally deletes the given styles from the
        /// project, and removes every occurrence of the entry from the per-style lists. An unknown
        /// id returns immediately without touching any styles.
        /// </summary>
        public void RemoveScriptEntry(int id, string[] removeStyleNames)
        {
            if (!_scriptsTable.ContainsKey(id))
            {
                return;
            }

            _scriptsTable.Remove(id);

            if (removeStyleNames != null && removeStyleNames.Length > 0)
            {
                DocToHelp.Styles styles = _trueHelpContext.Project.get_Styles(null);
                foreach (string styleName in removeStyleNames)
                {
                    styles.Remove(styleName);
                }
            }

            foreach (KeyValuePair<int, ArrayList> kvp in _scriptsByStyleId)
            {
                // Iterating backwards means RemoveAt never shifts elements that have not yet been
                // visited. Lists left empty stay in the map.
                for (int i = kvp.Value.Count - 1; i >= 0; i--)
                {
                    ScriptEntry scriptEntry = kvp.Value[i] as ScriptEntry;
                    if (scriptEntry.Id == id)
                    {
                        kvp.Value.RemoveAt(i);
                    }
                }
            }
        }

        public void ClearScripts()
        {
            // Script instances are disposed while _scriptsTable still lists them; clearing the
            // table first would leave them undisposed.
            EndProcessing();

            _scriptsTable.Clear();
            _scriptsByStyleId.Clear();
        }

        /// <summary>
        /// Runs every script attached to the active object's style, in the order the entries were
        /// added. A style id of zero or less, or one that is not in the map, does nothing. An entry
        /// without a live instance gets one created first.
        /// </summary>
        public void ProcessActiveLink()
        {
            int styleId = GetStyleIdOfActiveObject();

            if (styleId > 0 && _scriptsByStyleId.ContainsKey(styleId))
            {
                ArrayList scriptEntries = _scriptsByStyleId[styleId];

                foreach (ScriptEntry scriptEntry in scriptEntries)
                {
                    BaseScript script = scriptEntry.Script;
                    if (script == null)
                    {
                        script = scriptEntry.CreateScriptInstance();
                    }

                    // Each script receives the current project just before it runs, so a project
                    // changed through SetProject reaches existing instances.
                    script.SetProject(_trueHelpContext.Project);
                    script.ProcessActiveLink();
                }
            }
        }

        /// <summary>
        /// Disposes each entry's script instance but keeps the entries and their style mappings.
        /// </summary>
        public void EndProcessing()
        {
            foreach (KeyValuePair<int, ScriptEntry> entry in _scriptsTable)
            {
                entry.Value.DisposeScriptInstance();
            }
        }

        /// <summary>
        /// Anything that is not a DocToHelp.Project, including null, becomes null, which releases
        /// the current project and switches style lookups to the TrueHelp style info.
        /// </summary>
        public void SetProject(object newProject)
        {
            _trueHelpContext.Project = newProject as DocToHelp.Project;
        }

        #endregion
    }
}
