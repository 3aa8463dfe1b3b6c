/*
 * Implements IVersionControlProject with no behavior, so a project can be loaded and saved as if
 * no version control were attached. Its only state is the project path given to the constructor,
 * from which ProjectFullPath and ProjectFolder come. Permission and hook checks return true;
 * operations, source-control queries and Enabled return false, null, default or empty.
 */
using System;
using C1.D2H.Multiuser.VersionControl;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace DocToHelpUI
{
    /// <summary>
    /// This class needed to ignore any version control during loading and save operations
    /// </summary>
    class FakeVersionControlProject : IVersionControlProject
    {
        /// <summary>
        /// Full project path; read by ProjectFullPath and ProjectFolder, and never changed after
        /// construction.
        /// </summary>
        private string m_projectPath;

        public FakeVersionControlProject(string projectPath)
        {
            m_projectPath = projectPath;
        }

        public void AddDocument(string fileName, bool isNew)
        {
        }

        /// <summary>
        /// Every add is allowed, and no exception is reported.
        /// </summary>
        public bool CanAddDocument(string fileName, bool isNew, out Exception ex)
        {
            ex = null;
            return true;
        }

        public bool CanModify(string filename)
        {
            return true;
        }

        /// <summary>
        /// Reports version control as off.
        /// </summary>
        public bool Enabled
        {
            get { return false; }
        }

        /// <summary>
        /// No operation runs, and false is returned as the result.
        /// </summary>
        public bool Execute(Form parentForm, IVersionControlOperation[] operations)
        {
            return false;
        }

        public bool ExecuteFileOperation<T>(Form parentForm, string filePath, bool throwError) where T : class, IVersionControlOperation
        {
            return false;
        }

        public bool ExecuteProjectOperation<T>(Form parentForm, bool throwError) where T : class, IVersionControlOperation
        {
            return false;
        }

        public bool ExecuteMultiFileOperation<T>(Form parentForm, string[] paths, bool throwError) where T : class, IMultiVersionControlOperation
        {
            return false;
        }

        /// <summary>
        /// Since T is a class, default(T) is null, so callers get no operation object. The same
        /// holds for the two overloads below.
        /// </summary>
        public T GetFileOperation<T>(string[] paths, bool throwError) where T : class, IMultiVersionControlOperation
        {
            return default(T);
        }

        public T GetFileOperation<T>(string fileName, bool throwError) where T : class, IVersionControlOperation
        {
            return default(T);
        }

        public T GetProjectOperation<T>(bool throwError) where T : class, IVersionControlOperation
        {
            return default(T);
        }

        /// <summary>
        /// There is no check-in history, so the date is null.
        /// </summary>
        public DateTime? GetLastCheckinDate(string filePath)
        {
            return null;
        }

        /// <summary>
        /// Gives back the caller's default, so grid columns keep their normal width.
        /// </summary>
        public int GridColumnWidth(string colName, int defaultWidth)
        {
            return defaultWidth;
        }

        /// <summary>
        /// There is no state image or status text. This and the four queries below return null.
        /// </summary>
        public Image GetStateImage(string filePath)
        {
            return null;
        }

        public string GetStatusString(string filePath)
        {
            return null;
        }

        public string GetLockStatusString(string filePath)
        {
            return null;
        }

        public string GetStatusDescription(string filePath)
        {
            return null;
        }

        public string GetVersionString(string filePath)
        {
            return null;
        }

        /// <summary>
        /// No file is ever held by another user.
        /// </summary>
        public bool IsCheckedOutByAnotherUser(string filePath)
        {
            return false;
        }

        public void Refresh(Control parentForm, bool server, bool needProgress)
        {
        }

        /// <summary>
        /// Removing version control reports success without doing anything.
        /// </summary>
        public bool RemoveVersionControl(bool confirm, bool backup)
        {
            return true;
        }

        public bool RenameDocument(string oldFileName, string newFileName)
        {
            return true;
        }

        /// <summary>
        /// Setting or getting version control always reports failure.
        /// </summary>
        public bool SetVersionControl(bool confirm, bool backup)
        {
            return false;
        }

        public bool GetVersionControl()
        {
            return false;
        }

        /// <summary>
        /// No file counts as under control or added.
        /// </summary>
        public bool Contains(string filePath)
        {
            return false;
        }

        public bool IsAdded(string filePath)
        {
            return false;
        }

        /// <summary>
        /// Every file counts as checked out by the current user, so edits are not blocked.
        /// </summary>
        public bool IsCheckedOutByCurrentUser(string filePath)
        {
            return true;
        }

        public bool CanOpen(string filePath)
        {
            return true;
        }

        public bool IsShared
        {
            get { return false; }
        }

        public bool SupportMultiFileOperations
        {
            get { return false; }
        }

        public bool HasPendingChanges(string file)
        {
            return false;
        }

        /// <summary>
        /// Null leaves the latest-version state unknown, neither true nor false.
        /// </summary>
        public bool? IsLatestVersion(string file)
        {
            return null;
        }

        /// <summary>
        /// Returns an empty string rather than null for the user list.
        /// </summary>
        public string GetUsers(string file)
        {
            return "";
        }

        public bool CustomLog
        {
            get { return false; }
        }

        public void Dispose()
        {
        }

        public bool RemoveDocument(string fileName)
        {
            return true;
        }

        public void Disable()
        {
        }

        public string BackupPath
        {
            get { return null; }
        }

        public bool ConfirmRemoveVersionControl()
        {
            return true;
        }

        /// <summary>
        /// Any two versions compare as equal.
        /// </summary>
        public int CompareVersion(string leftFilePath, string rightFilePath)
        {
            return 0;
        }

        public void Enable()
        {
        }

        public string ProjectFolder
        {
            // The folder is taken from the stored path, so "Work\Guide.xml" gives "Work". A null
            // path gives null.
            get { return Path.GetDirectoryName(m_projectPath); }
        }

        public string[] SourceFolders
        {
            // Returns no source folders, and the setter discards any value.
            get
            {
                return null;
            }
            set
            {
            }
        }

        public string ProjectFullPath
        {
            get { return m_projectPath; }
        }

        /// <summary>
        /// There is no remote location, so the path is an empty string.
        /// </summary>
        public string RemotePath
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// This and the other At hooks allow each edit, open and save.
        /// </summary>
        public bool AtEdit(string filePath)
        {
            return true;
        }

        public bool AtOpen(string filePath)
        {
            return true;
        }

        public bool AtSaving(string filePath)
        {
            return true;
        }

        /// <summary>
        /// Never reports offline, and GetVersionControlProvider below returns no provider.
        /// </summary>
        public bool IsOffline
        {
            get { return false; }
        }

        public bool PermanentlyRemoveVersionControl()
        {
            return true;
        }

        public VersionControlProvider GetVersionControlProvider()
        {
            return null;
        }
    }
}
