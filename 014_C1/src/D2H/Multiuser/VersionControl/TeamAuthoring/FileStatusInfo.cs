/*
 * Works out a team-authoring status for one file from its local and server version records, then
 * turns that status into allowed actions and a display string. Call Load before reading the
 * properties or ToString. Load clears the user, computer, version and status fields. It then
 * combines D2HMultiAuthor's modification result with the local and server checkout state into
 * FileStatus flags. The Can* properties and ToString read only those flags and the lock owner
 * stored when the server reports a checkout.
 */
namespace C1.D2H.Multiuser.VersionControl.TeamAuthoring
{
    internal class FileStatusInfo
    {
        #region constructors
        public FileStatusInfo(string file)
        {
            _file = file;
        }
        #endregion

        #region properties
        public string User { get { return _user; } }
        public string File { get { return _file; } }
        public FileStatus Status { get { return _status; } }
        public VersionInfo Version { get { return _version; } }
        /// <summary>
        /// Getting the latest version needs a file that is under version control, has a status and
        /// is not newly added.
        /// </summary>
        public bool CanGetLatest { get { return HasVersion; } }
        /// <summary>
        /// Check-in is blocked while the server copy is newer, so a server-side change cannot be
        /// overwritten. Added files are allowed, unlike the actions that need HasVersion.
        /// </summary>
        public bool CanCheckIn { get { return HasStatus && !HasFlag(FileStatus.ServerModified); } }
        /// <summary>
        /// For example, a file with only LocalModified can be checked out, but once
        /// CheckOutedByCurrentUser is set only CanUndoCheckOut stays true.
        /// </summary>
        public bool CanCheckOut { get { return HasVersion && !HasFlag(FileStatus.ServerModified) && !HasFlag(FileStatus.CheckOutedByAnotherUser) && 
                                    !HasFlag(FileStatus.CheckOutedByCurrentUser); } }
        public bool CanUndoCheckOut { get { return HasVersion && !HasFlag(FileStatus.ServerModified) && !HasFlag(FileStatus.CheckOutedByAnotherUser)
                                    && HasFlag(FileStatus.CheckOutedByCurrentUser); } }
        #endregion

        #region interface
        /// <summary>
        /// Resetting the fields first means a reused instance never keeps an old lock owner or
        /// status.
        /// </summary>
        public void Load(VersionInfo localInfo, VersionInfo serverInfo)
        {
            _version = null;
            _user = string.Empty;
            _computer = string.Empty;
            _status = FileStatus.Unknown;
            // A file with no local record stays Unknown, so every Can* property is false for it.
            if (localInfo == null) return;
            _version = localInfo;
            _status = FileStatus.NotModified;
            // Project files go through a separate modification check. If the result is none of
            // Both, Local or Remote, the status stays NotModified.
            var modified = IsProjectFile ? D2HMultiAuthor.IsProjectModified(_file, _version, serverInfo) : D2HMultiAuthor.IsModified(_file, _version, serverInfo);
            if (_version.VersionControl)
            {
                // An added file returns before any checkout flags are set, so its status is
                // exactly Added.
                if (localInfo.FileState == FileState.Added)
                {
                    _status = FileStatus.Added;
                    return;
                }
                if (modified == Modified.Both) _status = FileStatus.BothModified;
                else if (modified == Modified.Local) _status = FileStatus.LocalModified;
                else if (modified == Modified.Remote) _status = FileStatus.ServerModified;
                // The current user's checkout is checked first and returns early. A server lock
                // then never adds CheckOutedByAnotherUser on top of CheckOutedByCurrentUser.
                if (localInfo.IsCheckOut())
                {
                    _status |= FileStatus.CheckOutedByCurrentUser;
                    return;
                }
                if (serverInfo != null && serverInfo.IsCheckOut())
                {
                    _status |= FileStatus.CheckOutedByAnotherUser;
                    _user = serverInfo.LockInfo.UserName;
                    _computer = serverInfo.LockInfo.ComputerName;
                    return;
                }
            }
            else
            {
                // Disabled replaces any modification flags. Only a checkout by another user is
                // still recorded.
                _status = FileStatus.Disabled;
                if (serverInfo != null && serverInfo.IsCheckOut())
                {
                    _status |= FileStatus.CheckOutedByAnotherUser;
                    _user = serverInfo.LockInfo.UserName;
                    _computer = serverInfo.LockInfo.ComputerName;
                }
            }
        }

        /// <summary>
        /// Empty user or computer names are replaced with placeholders before they are formatted
        /// into the message.
        /// </summary>
        public override string ToString()
        {
            var user = _user;
            if (string.IsNullOrEmpty(user)) user = Const.UnknownUserName;
            var computer = _computer;
            if (string.IsNullOrEmpty(computer)) computer = Const.UnknownComputerName;
            // These are exact comparisons against whole statuses. A status with extra flags falls
            // through to the flag tests below.
            if (_status == FileStatus.Added) return Const.FileStateAdded;
            if (_status == FileStatus.Unknown) return Const.FileStateUnknown;
            if (_status == FileStatus.Disabled) return Const.FileStateDisabled;
            if (_status == FileStatus.DisabledAndCheckOutedByAnotherUser) return string.Format(Const.FileStateDisabledAndCheckOutedByAnotherUser, user, computer);
            // Combined states are tested in order: BothModified, then LocalModified, then
            // ServerModified, then checkout only. The first matching branch sets the message.
            if (HasFlag(FileStatus.BothModified))
            {
                if (HasFlag(FileStatus.CheckOutedByAnotherUser)) return string.Format(Const.FileStateBothModifiedAndCheckOutedByAnotherUser, user, computer);
                return Const.FileStateBothModified;
            }
            if (HasFlag(FileStatus.LocalModified))
            {
                if (HasFlag(FileStatus.CheckOutedByCurrentUser)) return Const.FileStateLocalModifiedAndCheckOutedByCurrentUser;
                if (HasFlag(FileStatus.CheckOutedByAnotherUser)) return string.Format(Const.FileStateLocalModifiedAndCheckOutedByAnotherUser, user, computer);
                return Const.FileStateLocalModified;
            }
            if (HasFlag(FileStatus.ServerModified))
            {
                if (HasFlag(FileStatus.CheckOutedByCurrentUser)) return Const.FileStateServerModifiedAndCheckOutedByCurrentUser;
                if (HasFlag(FileStatus.CheckOutedByAnotherUser)) return string.Format(Const.FileStateServerModifiedAndCheckOutedByAnotherUser, user, computer);
                return Const.FileStateServerModified;
            }
            if (HasFlag(FileStatus.CheckOutedByCurrentUser)) return Const.FileStateCheckOutedByCurrentUser;
            if (HasFlag(FileStatus.CheckOutedByAnotherUser)) return string.Format(Const.FileStatedCheckOutedByAnotherUser, user, computer);
            return Const.FileStateNotModified;
        }
        #endregion

        #region implementation
        /// <summary>
        /// True only when every bit of flag is set in _status.
        /// </summary>
        private bool HasFlag(FileStatus flag) { return (_status & flag) == flag; }
        /// <summary>
        /// Unknown and any Disabled status both count as having no usable status.
        /// </summary>
        private bool HasStatus { get { return _status != FileStatus.Unknown && !HasFlag(FileStatus.Disabled); } }
        private bool HasVersion { get { return HasStatus && !HasFlag(FileStatus.Added); } }
        #endregion

        #region fields
        /// <summary>
        /// Set by the caller before Load to choose the project-file modification check.
        /// </summary>
        internal bool IsProjectFile;
        private string _user = string.Empty;
        private string _computer = string.Empty;
        private string _file;
        private FileStatus _status; 
        private VersionInfo _version;
        #endregion
    }
}
