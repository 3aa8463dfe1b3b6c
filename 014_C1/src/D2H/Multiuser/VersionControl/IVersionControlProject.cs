using System;
using System.Windows.Forms;
using System.Drawing;

namespace C1.D2H.Multiuser.VersionControl
{
    /// <summary>
    /// Contract for access to version control information for a project.
    /// </summary>
    /// <remarks>Different versions controls must provide implementation for the contract</remarks>
    public interface IVersionControlProject : IDisposable
    {
        /// <summary>
        /// False when version control is off for this project.
        /// </summary>
        bool Enabled { get; }

        /// <summary>
        /// Create operation and assign it to version control project
        /// </summary>
        T GetProjectOperation<T>(bool throwError) where T : class, IVersionControlOperation;

        /// <summary>
        /// Create operation and assign it to version control project
        /// </summary>
        T GetFileOperation<T>(string fileName, bool throwError) where T : class, IVersionControlOperation;

        /// <summary>
        /// Create operation and assign it to version control project
        /// </summary>
        T GetFileOperation<T>(string[] paths, bool throwError) where T : class, IMultiVersionControlOperation;

        /// <summary>
        /// Execute operation
        /// </summary>
        bool Execute(Form parentForm, IVersionControlOperation[] operations);

        /// <summary>
        /// Create operation T, execute and dispose it
        /// </summary>
        bool ExecuteProjectOperation<T>(Form parentForm, bool throwError) where T : class, IVersionControlOperation;

        /// <summary>
        /// Create operation T, execute and dispose it
        /// </summary>
        bool ExecuteFileOperation<T>(Form parentForm, string filePath, bool throwError) where T : class, IVersionControlOperation;

        /// <summary>
        /// Create operation T, execute and dispose it
        /// </summary>
        bool ExecuteMultiFileOperation<T>(Form parentForm, string[] paths, bool throwError) where T : class, IMultiVersionControlOperation;
        /// <summary>
        /// Puts the project under version control. It can ask the user to confirm and make a backup
        /// first.
        /// </summary>
        bool SetVersionControl(bool confirm, bool backup);
        /// <summary>
        /// True if the file may be edited.
        /// </summary>
        bool CanModify(string filename);
        void AddDocument(string fileName, bool isNew);
        /// <summary>
        /// ex holds the reason when the result is false.
        /// </summary>
        bool CanAddDocument(string fileName, bool isNew, out Exception ex);
        /// <summary>
        /// Removes a document from version control.
        /// </summary>
        bool RemoveDocument(string fileName);
        bool RenameDocument(string oldFileName, string newFileName);

        /// <summary>
        /// server chooses between refreshing from the server and refreshing the local state.
        /// </summary>
        void Refresh(Control parentForm, bool server, bool needProgress);

        /// <summary>
        /// Save changes to the server and remove authoring settings
        /// </summary>
        bool RemoveVersionControl(bool confirm, bool backup);

        /// <summary>
        /// Save changes to the server and delete them
        /// </summary>
        bool PermanentlyRemoveVersionControl();

        /// <summary>
        /// Asks the user whether to remove version control.
        /// </summary>
        bool ConfirmRemoveVersionControl();
        /// <summary>
        /// Gets the project from version control.
        /// </summary>
        bool GetVersionControl();
        /// <summary>
        /// Status text for the file.
        /// </summary>
        string GetStatusString(string filePath);
        string GetStatusDescription(string filePath);
        string GetVersionString(string filePath);

        /// <summary>
        /// Show that file is locked
        /// </summary>
        string GetLockStatusString(string filePath);

        /// <summary>
        /// the date of last check for the file
        /// </summary>
        DateTime? GetLastCheckinDate(string filePath);

        /// <summary>
        /// Status image for the file.
        /// </summary>
        Image GetStateImage(string filePath);
        bool IsCheckedOutByAnotherUser(string filePath);
        bool IsCheckedOutByCurrentUser(string filePath);

        /// <summary>
        /// True, if file has status added but not checkedin
        /// </summary>
        bool IsAdded(string filePath);

        /// <summary>
        /// True, if file included into versioned project
        /// </summary>
        bool Contains(string filePath);
        /// <summary>
        /// True when the project is shared.
        /// </summary>
        bool IsShared { get; }
        /// <summary>
        /// True if the file can be opened.
        /// </summary>
        bool CanOpen(string filePath);
        /// <summary>
        /// Turns off version control for the project until Enable is called.
        /// </summary>
        void Disable();
        void Enable();

        /// <summary>
        /// Folder used for backups.
        /// </summary>
        string BackupPath { get; }
        string ProjectFullPath { get; }
        string ProjectFolder { get; }
        string[] SourceFolders { get; set; }
        /// <summary>
        /// The path of the project on the server.
        /// </summary>
        string RemotePath { get; }

        /// <summary>
        /// Compare source files version
        /// </summary>
        /// <param name="leftFilePath">Left local filepath to compare</param>
        /// <param name="rightFilePath">Right local filepath to compare</param>
        int CompareVersion(string leftFilePath, string rightFilePath);

        /// <summary>
        /// Return if is at saving file
        /// </summary>
        /// <param name="filePath">local file modifying</param>
        bool AtSaving(string filePath);

        /// <summary>
        /// Return if is atEdit file
        /// </summary>
        /// <param name="filePath">local file modifying</param>
        bool AtEdit(string filePath);

        /// <summary>
        /// Return if is atOpen file
        /// </summary>
        /// <param name="filePath">local file modifying</param>
        bool AtOpen(string filePath);

        /// <summary>
        /// True when the GetFileOperation overload for several paths and ExecuteMultiFileOperation
        /// can be used.
        /// </summary>
        bool SupportMultiFileOperations { get; }

        /// <summary>
        /// True, if file needs check in
        /// </summary>
        bool HasPendingChanges(string file);

        /// <summary>
        /// True, if current version is the latest one
        /// </summary>
        bool? IsLatestVersion(string file);
        /// <summary>
        /// The users who work on the file.
        /// </summary>
        string GetUsers(string file);

        /// <summary>
        /// True, if user works offline
        /// </summary>
        bool IsOffline { get; }

        /// <summary>
        /// True, if operation require visible status window
        /// </summary>
        bool CustomLog { get; }

        /// <summary>
        /// Return "best" column width for the version control ribbon grid
        /// </summary>
        int GridColumnWidth(string colName, int defaultWidth);

        /// <summary>
        /// Returns the provider behind this project.
        /// </summary>
        VersionControlProvider GetVersionControlProvider();
    }
}
