/*
 * Defines the shared base for TFS version-control operations and two concrete operations, one for
 * going offline and one for editing team settings. The base constructor and the Files setter both
 * build a list of matching entries from the owner's VersionInfos keys out of a requested path,
 * skipping the owner's version file. They then derive Enabled from that list and the owner's
 * offline state. Callers set up an operation with Configure and a parent form, then run it with
 * DoIt and a progress window. Subclasses may prune the list in OnFilterFiles and may override
 * RefreshEnableState.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace C1.D2H.Multiuser.VersionControl.TFS.Operations {
    using C1.D2H.Multiuser.GUI; // progressbar

    internal abstract class TFSOperation : IMultiVersionControlOperation {
        /// <summary>
        /// Project that supplies the version entries, path conversion, folder test and offline flag
        /// that the members here query.
        /// </summary>
        protected TFSVersionControlProject m_owner;

        public delegate bool ConfigureDelegate(Form parentForm);

        private bool       m_needProgress;
        private bool       m_allowCancel;
        protected bool     m_Enabled;
        /// <summary>
        /// Paths the operation acts on. The constructor or the Files setter fills it, AddFile
        /// extends it, and its count decides Enabled.
        /// </summary>
        private List<string>   m_Files = new List<string>();
        /// <summary>
        /// Set when a requested path turned out to be a folder, so the list holds the entries found
        /// under it rather than one named file.
        /// </summary>
        protected bool     m_HasFolders = false;

        /// <summary>
        /// True by default, which makes the collection loops skip the key equal to the owner's
        /// version file name. The initializer runs before any constructor body, so the base
        /// constructor always sees true.
        /// </summary>
        protected bool m_ignoreSpecificFiles = true;
        protected string m_defaultItem = string.Empty;

        // externalization
        public abstract bool   Configure(Form parentForm);
        public abstract bool   DoIt(Form parentForm, frmProgressSimple progress);

        /// <summary>
        /// A null or empty filePath selects every key, a file path selects that one file after
        /// conversion to TFS form, and a folder path selects the keys that equal it or lie under
        /// it.
        /// </summary>
        public TFSOperation(bool needProgress, bool isEnabled, TFSVersionControlProject owner, string filePath) {
            m_owner = owner;
            m_Enabled = isEnabled;
            m_needProgress = needProgress;
            // The version file name is compared case-insensitively against each key below, so that
            // file never enters the list.
            string path = m_owner.GetVersionFileName(true, false);
            if (string.IsNullOrEmpty(filePath)) {
                foreach (string file in owner.VersionInfos.Keys) {
                    if (!m_ignoreSpecificFiles || string.Compare(file, path, true) != 0) {
                        m_Files.Add(owner.ConvertLocalFilenameToTFS(file));
                    }
                }
            }
            else {
                if (!m_owner.IsFolder(filePath)) {
                    m_Files.Add(owner.ConvertLocalFilenameToTFS(filePath));
                }
                else {
                    // The converted folder path is tested against each key, and a key is kept if
                    // it equals the path or starts with it. For example, "$/P/Topics" keeps
                    // "$/P/Topics/a.htm" and sets m_HasFolders. This StartsWith uses the default
                    // comparison, while the setter's uses InvariantCultureIgnoreCase.
                    foreach(string file in m_owner.VersionInfos.Keys) {
                        if (!m_ignoreSpecificFiles || string.Compare(file, path, true) != 0) {
                            string tfsPath = m_owner.ConvertLocalFilenameToTFS(filePath);
                            if (string.Compare(tfsPath, file, true) == 0) {
                                m_Files.Add(file);
                            }
                            else if (m_owner.IsFolder(tfsPath) && file.StartsWith(tfsPath)) {
                                m_Files.Add(file);
                                m_HasFolders = true;
                            }
                        }
                    }
                }
            }
            // Stored as given, null included, for use as the operation's default item.
            m_defaultItem = filePath;
            // Recomputes m_Enabled from the offline flag and the file count, replacing the
            // isEnabled argument unless an override keeps it. Because the call is virtual, any
            // override runs before the derived constructor body.
            RefreshEnableState();
        }

        // interface implementation
        public bool NeedProgress {
            get {
                return m_needProgress;
            }
            set {
                m_needProgress = value;
            }
        }
        public bool Enabled {
            get {
                return m_Enabled;
            }
        }
        public virtual bool AllowCancel {
            get {
                return m_allowCancel;
            }
            set {
                m_allowCancel = value;
            }
        }
        public virtual OperationDirection Direction {
            get {
                return OperationDirection.FromServer;
            }
        }
        public abstract string Caption { get; }
        /// <summary>
        /// The getter returns a new array each time, so changes to it leave m_Files alone.
        /// </summary>
        public string[] Files {
            get {
                return m_Files.ToArray();
            }
            set {
                // Rebuilds the list from scratch, so earlier entries and the folder flag from the
                // constructor or AddFile are dropped.
                m_HasFolders = false;
                m_Files.Clear();
                if (value != null && value.Length > 0) {
                    // Only the first value becomes the default item, even when several paths are
                    // passed.
                    m_defaultItem = value[0];
                    string path = m_owner.GetVersionFileName(true, false);
                    foreach (string file in m_owner.VersionInfos.Keys) {
                        if (!m_ignoreSpecificFiles || string.Compare(file, path, true) != 0) {
                            bool found = false;
                            // The loop stops at the first requested path that matches a key, so
                            // each key is added at most once however many paths cover it.
                            for (int i = 0; i < value.Length && !found; ++i) {
                                string tfsPath = m_owner.ConvertLocalFilenameToTFS(value[i]);
                                if (string.Compare(tfsPath, file, true) == 0) {
                                    found = true;
                                    if (m_owner.IsFolder(tfsPath))
                                        m_HasFolders = true;
                                }
                                else if (m_owner.IsFolder(tfsPath) && file.StartsWith(tfsPath, StringComparison.InvariantCultureIgnoreCase)) {
                                    found = true;
                                    m_HasFolders = true;
                                }
                            }
                            if (found) {
                                m_Files.Add(file);
                            }
                        }
                    }
                    // Filtering runs before the enable state is recomputed, so a subclass that
                    // removes files here also decides whether the operation stays enabled.
                    OnFilterFiles();
                    RefreshEnableState();
                }
                // A null or empty value, or one that matched no key, leaves the list empty and
                // forces the operation off, whatever the offline state is.
                if (m_Files.Count <= 0) {
                    m_Enabled = false;
                } else
                    RefreshEnableState();
            }
        }
        /// <summary>
        /// Adds the path exactly as given, with no TFS conversion and no duplicate check, and
        /// leaves Enabled as it was.
        /// </summary>
        public void AddFile(string filePath) {
            m_Files.Add(filePath);
        }

        /// <summary>
        /// Enabled only while online and with at least one file. Files.Length copies the list to
        /// get the count.
        /// </summary>
        protected virtual void RefreshEnableState() {
            m_Enabled = !m_owner.IsOffline && Files.Length > 0;
        }

        protected virtual void OnFilterFiles() {
        }

        #region IDisposable Members

        public virtual void Dispose() {
            // do nothing by default
        }

        #endregion
    }
     
    internal class OpGoOffline : TFSOperation, IGoOffline {
        /// <summary>
        /// Choice made in Configure, which decides what DoIt does. It stays false until a dialog is
        /// confirmed.
        /// </summary>
        private bool _isRestrictedModeSelected;

        public OpGoOffline(TFSVersionControlProject owner, bool isEnabled)
            : base(false, isEnabled, owner, null) {
        }

        /// <summary>
        /// Returns true only when the offline-mode dialog closes with OK, and only then stores the
        /// selected mode.
        /// </summary>
        public override bool Configure(Form parentForm) {
            using (frmSelectOffineMode form = new frmSelectOffineMode()) {
                if (form.ShowDialog(parentForm) == DialogResult.OK) {
                    _isRestrictedModeSelected = form.IsRestrictedModeSelected;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Restricted mode goes offline through the owner with an empty string argument. Any other
        /// choice removes version control from the project. Both paths report success.
        /// </summary>
        public override bool DoIt(Form parentForm, frmProgressSimple progress) {
            if (_isRestrictedModeSelected) {
                m_owner.GoOffline(parentForm, progress, string.Empty);
            }
            else {
                m_owner.RemoveVersionControl(false, false);
            }
            return true;
        }

        public override string Caption {
            get {
                return Const.Messages.GoOfflineCaption;
            }
        }

        /// <summary>
        /// Reports Update in place of the base class's FromServer.
        /// </summary>
        public override OperationDirection Direction {
            get {
                return OperationDirection.Update;
            }
        }
    }

    internal class OpConfigure : TFSOperation, IConfigure {
        public OpConfigure(TFSVersionControlProject owner)
            : base(false, true, owner, null) {
        }

        public override bool Configure(Form parentForm) {
            // Team settings live under D2HTeamInfo\TeamSettings in the project folder. The same
            // path is used to load them and to save them.
            string teamPath = System.IO.Path.Combine(m_owner.ProjectFolder, "D2HTeamInfo\\TeamSettings");
            TFSSettings settings = TFSSettings.Load(teamPath);
            TFSOptionsForm form = new TFSOptionsForm(settings);
            // Settings are written back only when the options dialog is confirmed, so cancelling
            // leaves the stored file as it was.
            if (form.ShowDialog(parentForm) == DialogResult.OK) {
                settings.Save(teamPath);
                return true;
            }
            return false;
        }

        /// <summary>
        /// All the work happens in Configure, so running this operation does nothing and reports
        /// success.
        /// </summary>
        public override bool DoIt(Form parentForm, frmProgressSimple progress) {
            return true;
        }

        public override string Caption {
            get {
                return Const.Configure;
            }
        }
    }

}
