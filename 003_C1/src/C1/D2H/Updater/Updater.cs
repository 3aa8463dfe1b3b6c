/*
 * Checks for, downloads and offers product updates through the Windows Background Intelligent
 * Transfer Service (BITS). A small manifest is fetched first from a server location, which is
 * found by following a configured redirect. If its build number is above the running build, the
 * update package and a readme are downloaded into a per-user Updates folder under application
 * data. Job GUIDs are kept in .job files and prompt counters in .count files, so progress carries
 * over between calls and sessions. One named mutex serializes BITS work across threads and
 * processes. Public entry points return an empty string, the update path to install, or
 * "DOWNLOAD".
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Collections.Specialized;
using System.Configuration;
using System.Windows.Forms;
using Microsoft.Win32;
using C1.D2H.TrueHelp;
using C1.D2H.Bits;

using C1.D2H.Updater.Utils;
using Utils;

namespace C1.D2H.Updater
{
    /// <summary>
    /// Each instance holds per-call state: paths, parsed manifest fields and completion flags.
    /// Execute, ExecuteInTaskbar or ShowUpdates set this state before anything else runs, and the
    /// forms created here are given this instance.
    /// </summary>
    public class Updater
    {
        #region Interface
        public Updater()
        {
        }

        public int Activate(object project, IntPtr ownerHandle, string productKey,
            int daysRemaining, bool upgradeToEnterprise)
        {
            return 0;
        }

        public int Deactivate(object project, IntPtr ownerHandle, string productKey)
        {
            return 0;
        }

        public string GetSerialNumber()
        {
            return _productKey;
        }

        /// <summary>
        /// Unprompted check that moves the manifest and package downloads forward by one step per
        /// call and prompts only at counted intervals. It returns the update path when the user
        /// agrees to upgrade, "DOWNLOAD" when the status form confirms a newly started download,
        /// and an empty string otherwise.
        /// </summary>
        public string Execute(object project, IntPtr ownerHandle, string manifestPrefix,
            int buildNo, string currentVersion)
        {
            _manifestPrefix = manifestPrefix;
            _buildNo = buildNo;
            _ownerHandle = ownerHandle;
            _currentVersion = currentVersion;
            _d2h = project as TrueHelpContext;

            // WaitOne(0) does not block: if another thread or process holds this named mutex, the
            // call gives up at once. That return comes before the try, so the finally never
            // releases a mutex this call does not own.
            Mutex mutex = new Mutex(false, @"{9496d866-e481-40ac-9e00-5c0e63252323}"); // don't run more than one in parallel because of bits problem
            if (!mutex.WaitOne(0, false))
                return String.Empty;
            try
            {
                // Paths must exist before ReadManifest reads _manifestPath, and FillPathStrings
                // needs the _manifestPrefix assigned above.
                FillPathStrings();
                // A missing or malformed manifest leaves _updatePath empty, which every branch
                // below treats as having no manifest.
                ReadManifest();

                // clear manifest file after two days
                if (_updatePath.Length != 0)
                {
                    try
                    {
                        FileInfo fi = new FileInfo(_manifestPath);
                        // Days counts whole days, so the manifest is cleared only at three days or
                        // more: an age of 2 days 23 hours gives Days = 2 and keeps it.
                        // FinishManifestDownload stamps the write time, so the age counts from the
                        // last completed manifest download, and clearing empties _updatePath so a
                        // fresh manifest is fetched below.
                        if ((DateTime.Now - fi.LastWriteTime).Days > 2)
                            ClearManifest();
                    }
                    catch {}
                }

                // if the update is already downloaded, suggest upgrade
                if (_updatePath.Length != 0)
                {
                    // A manifest whose build is not above the running one ends the check. When it
                    // is newer, a package file with no pending update job means the download
                    // finished earlier, so only the upgrade prompt remains; otherwise control
                    // falls through to resume downloading.
                    if (_buildNo < _manifestBuildNo)
                    {
                        try
                        {
                            if (File.Exists(_updatePath) && !File.Exists(_updateJobPath))
                                return SuggestUpgrade();
                        }
                        catch {}
                    }
                    else
                        return String.Empty;
                }

                // do not download anything if user chose not to
                try
                {
                    // Any non-empty DontCheckForUpdates string under this per-user key stops all
                    // network activity below; a missing key or value lets the check go on.
                    RegistryKey rkey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\VelteNor\Doc-To-Help\Utilities");
                    if (rkey != null)
                    {
                        string dontCheck = (string)rkey.GetValue("DontCheckForUpdates", String.Empty);
                        rkey.Close();
                        if (dontCheck.Length != 0)
                            return String.Empty;
                    }
                }
                catch {}

                // download in order manifest (small), offer upgrade if there is one, otherwise offer to download
                ResolveRedirection(1500);
                // The 1.5 second redirect timeout above keeps this unprompted path short. _bcm is
                // created here and released again in the finally.
                GetBCM();
                // With no usable manifest, a background manifest job is started and the call ends
                // quietly, unless an earlier manifest job has just completed.
                if (_updatePath.Length == 0)
                {
                    // GetJobID yields Guid.Empty when the .job file is missing, empty or not a
                    // GUID, so a lost or damaged file simply starts a new job.
                    Guid job = GetJobID(_manifestJobPath);
                    if (job.Equals(Guid.Empty))
                        StartManifestJob(false);
                    else
                        switch (CompleteJobIfPossible(job, false))
                        {
                            // A failed, cancelled or unreachable job is forgotten and replaced by
                            // a new background job, whose result is picked up on a later call.
                            case JobState.Aborted:
                            case JobState.Unknown:
                                ClearJobID(_manifestJobPath);
                                StartManifestJob(false);
                                return String.Empty;
                            case JobState.Completed:
                                // Stamps the manifest, resets the counters and parses it, so
                                // _updatePath and _manifestBuildNo are filled for the block below.
                                FinishManifestDownload();
                                // suggest upgrade if it is there
                                break;
                            case JobState.InProgress:
                                return String.Empty;
                        }
                }

                // at this point there must be a manifest (either downloaded manifest or downloaded update)
                if (_updatePath.Length != 0)
                {
                    if (_buildNo < _manifestBuildNo)
                    {
                        // With this set, GetState reports the manifest as complete without asking
                        // BITS.
                        _manifestCompleted = true;
                        Guid job = GetJobID(_updateJobPath);
                        if (job.Equals(Guid.Empty))
                        {
                            // SuggestDownload shows its prompt only on the 1st, 6th and 16th
                            // automatic check after a manifest download and returns false on every
                            // other call.
                            if (!SuggestDownload())
                                return String.Empty;
                            // A zero handle gives unowned dialogs; otherwise the handle is wrapped
                            // as the dialog owner.
                            IWin32Window owner = _ownerHandle == IntPtr.Zero ? null : new parentWindow(_ownerHandle);
                            // The calling thread already owns the named mutex, and a Windows mutex
                            // can be acquired again by its owning thread, so the nested WaitOne in
                            // ExecuteInTaskbar succeeds. That call starts the package job at
                            // foreground priority and releases _bcm before it returns.
                            ExecuteInTaskbar(_manifestPrefix, _buildNo, _currentVersion, true);
                            return ShowStatus(owner, true);
                        }
                        else
                            switch (CompleteJobIfPossible(job, false))
                            {
                                case JobState.Aborted:
                                case JobState.Unknown:
                                    ClearJobID(_updateJobPath);
                                    return String.Empty;
                                case JobState.Completed:
                                    // The ID file is removed first so that later calls do not
                                    // query a finished job again.
                                    ClearJobID(_updateJobPath);
                                    // clear old updates
                                    ClearPreviousUpdates();
                                    // ClearPreviousUpdates also deletes .count files, so the
                                    // upgrade counter must be written after it; at 0 it makes
                                    // SuggestUpgrade prompt at once.
                                    WriteFile(_suggestUpgradeCountPath, "0");
                                    return SuggestUpgrade();
                                default:
                                    return String.Empty;
                            }
                    }
                }
            }
            catch {}
            finally
            {
                // Runs on every exit from the try, including the early returns, so the COM
                // reference and the mutex are released once acquired.
                ReleaseBCM();
                mutex.ReleaseMutex();
            }
            return String.Empty;
        }

        /// <summary>
        /// Moves only the package download forward, without prompting. It starts the job if none is
        /// recorded; otherwise it reports the job's state and, on completion, forgets the job and
        /// prunes old files. It returns Unknown when the mutex is busy, no manifest is parsed, or
        /// an exception occurs. The foreground flag sets the priority of a new job or raises or
        /// lowers an existing one.
        /// </summary>
        public JobState ExecuteInTaskbar(string manifestPrefix,
            int buildNo, string currentVersion, bool foreground)
        {
            _manifestPrefix = manifestPrefix;
            _buildNo = buildNo;
            _currentVersion = currentVersion;
            Mutex mutex = new Mutex(false, @"{9496d866-e481-40ac-9e00-5c0e63252323}"); // don't run more than one in parallel because of bits problem
            if (!mutex.WaitOne(0, false))
                return JobState.Unknown;
            try
            {
                // Unlike in Execute, the manager is obtained before the paths are built; both must
                // exist before GetJobID and StartUpdateJob run.
                GetBCM();
                FillPathStrings();
                ReadManifest();
                // Without a parsed manifest there is no package file name to download.
                if (_updatePath.Length == 0)
                    return JobState.Unknown;
                Guid job = GetJobID(_updateJobPath);
                if (job.Equals(Guid.Empty))
                {
                    // StartUpdateJob saves the job ID only after the job is resumed, so if
                    // creation fails the next call finds no job and tries again.
                    StartUpdateJob(foreground);
                    return JobState.InProgress;
                }
                else
                    switch (CompleteJobIfPossible(job, foreground))
                    {
                        case JobState.Aborted:
                        case JobState.Unknown:
                            ClearJobID(_updateJobPath);
                            return JobState.Unknown;
                        case JobState.Completed:
                            ClearJobID(_updateJobPath);
                            // clear old updates
                            ClearPreviousUpdates();
                            WriteFile(_suggestUpgradeCountPath, "0");
                            return JobState.Completed;
                        default:
                            return JobState.InProgress;
                    }
            }
            catch {}
            finally
            {
                ReleaseBCM();
                mutex.ReleaseMutex();
            }
            return JobState.Unknown;
        }

        /// <summary>
        /// User-requested check that drives the dialogs. It shows the status form if a package job
        /// is already recorded. Otherwise it refreshes the manifest under a progress dialog and
        /// asks whether to download or upgrade. It returns the update path for an upgrade, the
        /// status form's answer after a download starts, or an empty string.
        /// </summary>
        public string ShowUpdates(object project, IntPtr ownerHandle, string manifestPrefix,
            int buildNo, string currentVersion)
        {
            // Runs before either mutex is taken, so a slow redirect does not hold them. The
            // location is cached in a static field, so this does nothing once it has been
            // resolved.
            ResolveRedirection(1500);
            _manifestPrefix = manifestPrefix;
            _buildNo = buildNo;
            _ownerHandle = ownerHandle;
            _currentVersion = currentVersion;
            _d2h = project as TrueHelpContext;

            IWin32Window owner = _ownerHandle == IntPtr.Zero ? null : new parentWindow(_ownerHandle);

            // This mutex only keeps two interactive sessions apart. When it is busy the user sees
            // a message, unlike the silent return for the BITS mutex below.
            Mutex mutex = new Mutex(false, @"{0197c328-0f01-421d-9def-f06d017357b1}"); // don't run more than one at a time
            if (!mutex.WaitOne(0, false))
            {
                MessageBox.Show(owner, Const.ShowsStatusOpen, Const.UpdateDownloadTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return String.Empty;
            }
            try
            {
                // Returning here still passes through the outer finally, which releases the first
                // mutex.
                Mutex mutex2 = new Mutex(false, @"{9496d866-e481-40ac-9e00-5c0e63252323}"); // don't run more than one manifest/download at a time
                if (!mutex2.WaitOne(0, false))
                    return String.Empty;
                try
                {
                    FillPathStrings();
                    GetBCM();
                    if (_bcm == null)
                    {
                        MessageBox.Show(owner, Const.BITSUnavailable, Const.UpdateDownloadTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return String.Empty;
                    }
                    Guid updateID = GetJobID(_updateJobPath);
                    if (!updateID.Equals(Guid.Empty))
                    {
                        // if pathToDownload is already there, just show the status form
                        int percentage;
                        // JobPriority.Unchanged leaves the job's priority alone. If the job has
                        // finished, this call also completes it, removes its ID file and sets
                        // _completed before the status form opens.
                        GetState(out percentage, false, JobPriority.Unchanged);
                        // make sure global variables are filled in consistently with the manifest
                        // update file name could have changed (toupper, tolower) along with last write date
                        ReadManifest();
                        return ShowStatus(owner, false);
                    }
                    // refresh the manifest
                    frmProgress progresDdlg = new frmProgress(this);
                    // The result decides the next step: Abort ends quietly, Retry means the
                    // manifest could not be fetched, and any other result goes on as a fetched
                    // manifest.
                    DialogResult result = progresDdlg.ShowDialog(owner);
                    progresDdlg.Dispose();
                    switch (result)
                    {
                        case DialogResult.Abort:
                            return String.Empty;
                        case DialogResult.Retry:
                            MessageBox.Show(owner, Const.CannotConnect, Const.UpdateDownloadTitle,
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return String.Empty;
                        default:
                            // make sure global variables are filled in consistently with the manifest
                            // update file name could have changed (toupper, tolower) along with last write date
                            ReadManifest();

                            // prompt user to download
                            // should be DialogResult.OK or DialogResult.Abort
                            frmForegroundUpdate frmfu = new frmForegroundUpdate(this);
                            result = frmfu.ShowDialog(owner);
                            frmfu.Dispose();
                            switch (result)
                            {
                                case DialogResult.OK:
                                case DialogResult.Abort:
                                    // Downloading and upgrading both pass through this gate. When
                                    // the context's AreTemplateStringsValid2Method returns 0 for
                                    // the manifest's release date, the SubscriptionExpired warning
                                    // appears with Cancel as the default button, and cancelling
                                    // ends the call. Without a context or a release date the gate
                                    // is skipped.
                                    if (_d2h != null &&
                                        _updateReleaseDate.Length != 0 &&
                                        _d2h.AreTemplateStringsValid2Method.Invoke(_updateReleaseDate) == 0)
                                    {
                                        if (MessageBox.Show(owner, Const.SubscriptionExpired, Const.UpdateDownloadTitle,
                                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                                            return String.Empty;
                                    }
                                    break;
                            }
                            // Acts on the same dialog result after the gate above; Abort hands
                            // back the package path directly.
                            switch (result)
                            {
                                case DialogResult.OK:
                                    // do download
                                    ExecuteInTaskbar(_manifestPrefix, _buildNo, _currentVersion, true);
                                    return ShowStatus(owner, true);
                                case DialogResult.Abort:
                                    // upgrade
                                    return _updatePath;
                                case DialogResult.Cancel:
                                default:
                                    // no download
                                    return String.Empty;
                            }
                    }
                }
                catch
                {
                    // Any exception, including one raised by the forms, gives an empty result
                    // after both finally blocks have released their mutexes.
                    return String.Empty;
                }
                finally
                {
                    ReleaseBCM();
                    mutex2.ReleaseMutex();
                }
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Shows the status form and maps its result. OK yields "DOWNLOAD" only when firstTime is
        /// set. Retry opens the readme if the download is finished and cancels the download
        /// otherwise. Abort goes through the Upgrade checks and may return the update path.
        /// </summary>
        internal string ShowStatus(IWin32Window owner, bool firstTime)
        {
            frmStatus frmd = new frmStatus(this, true, firstTime);
            DialogResult result = frmd.ShowDialog(owner);
            frmd.Dispose();
            switch (result)
            {
                case DialogResult.OK:
                    if (firstTime)
                        return "DOWNLOAD";
                    else
                        return String.Empty;
                case DialogResult.Retry:
                    if (_completed)
                        ViewReadme();
                    else
                        CancelDownload();
                    return String.Empty;
                case DialogResult.Abort:
                    // upgrade
                    return Upgrade();
                case DialogResult.Cancel:
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Status poll for either job, chosen by manifest. Cached completion is returned first
        /// without taking the mutex; otherwise BITS is queried, and a busy mutex gives Unknown with
        /// 0 percent instead of blocking.
        /// </summary>
        internal JobState GetState(out int percentage, bool manifest, JobPriority setPriority)
        {
            percentage = 0;
            if ((!manifest && _completed) || (manifest && _manifestCompleted))
            {
                percentage = 100;
                return JobState.Completed;
            }
            Mutex mutex = new Mutex(false, @"{9496d866-e481-40ac-9e00-5c0e63252323}");
            if (!mutex.WaitOne(0, false))
                return JobState.Unknown;
            try
            {
                GetBCM();
                string p = manifest ? _manifestJobPath : _updateJobPath;
                Guid job = GetJobID(p);
                if (job.Equals(Guid.Empty))
                {
                    // job started, finished and reboot -> can report progress of 100%
                    try
                    {
                        // Covers a job ID file that is gone while the package exists: the download
                        // counts as finished and is cached in _completed.
                        if (!manifest && _updatePath.Length != 0 && File.Exists(_updatePath))
                        {
                            _completed = true;
                            percentage = 100;
                            return JobState.Completed;
                        }
                    }
                    catch {}
                    return JobState.NotStarted;
                }
                // The Guid overload also completes a transferred job in BITS and may change its
                // priority.
                JobState state = GetState(job, out percentage, setPriority);
                switch (state)
                {
                    // Same bookkeeping as Execute and ExecuteInTaskbar: forget the job, then prune
                    // old files before resetting the upgrade counter; for the manifest,
                    // FinishManifestDownload does the equivalent work.
                    case JobState.Completed:
                        ClearJobID(p);
                        if (!manifest)
                        {
                            _completed = true;
                            ClearPreviousUpdates();
                            WriteFile(_suggestUpgradeCountPath, "0");
                        }
                        else
                            FinishManifestDownload();
                        break;
                    case JobState.Aborted:
                        // Dropping the ID makes the next poll report NotStarted instead of asking
                        // BITS about the aborted job again.
                        ClearJobID(p);
                        break;
                }
                return state;
            }
            catch
            {
                return JobState.Unknown;
            }
            finally
            {
                ReleaseBCM();
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Opens the downloaded readme with its associated application through the "open" verb;
        /// exceptions are ignored and the ShellExecute return value is not checked.
        /// </summary>
        internal void ViewReadme()
        {
            try
            {
                ShellExecute(IntPtr.Zero, "open", _readmePath, null, null, 1);
            }
            catch {}
        }

        internal void CancelDownload()
        {
            // Goes through CancelJob(string), which does nothing while the BITS mutex is busy.
            CancelJob(_updateJobPath);
        }

        internal void CancelManifest()
        {
            CancelJob(_manifestJobPath);
        }

        /// <summary>
        /// Shared by all instances and resolved at most once per process; empty means not
        /// connected. Download URLs are formed by appending file names to it, which is why a
        /// trailing slash is ensured.
        /// </summary>
        static string _serverUpdatesLocation = String.Empty;

        /// <summary>
        /// Requests the configured UpdatesRedirector address, lets WebRequest follow redirects, and
        /// keeps the final ResponseUri only when its scheme is http. A final address ending in a
        /// folder named updates is stored ending in updates/. Any failure, including a timeout
        /// after the given milliseconds, leaves the location empty so a later call tries again.
        /// </summary>
        internal static void ResolveRedirection(int timeout)
        {
            try
            {
                if (_serverUpdatesLocation.Length != 0)
                    return;
                WebRequest req = WebRequest.Create(ConfigurationManager.AppSettings["UpdatesRedirector"]);
                req.Timeout = timeout;
                req.Proxy = WebProxy.GetDefaultProxy();
                WebResponse resp = req.GetResponse();
                Uri rurl = resp.ResponseUri;
                if (rurl.Scheme == @"http")
                {
                    _serverUpdatesLocation = rurl.AbsoluteUri;
                    if (_serverUpdatesLocation == null)
                        _serverUpdatesLocation = String.Empty;
                    else
                        if (_serverUpdatesLocation.Length != 0 &&
                        _serverUpdatesLocation[_serverUpdatesLocation.Length - 1] != '/')
                        _serverUpdatesLocation += '/';
                }
                resp.Close();
            }
            catch {}
        }

        /// <summary>
        /// Foreground manifest refresh meant for repeated polling. The first call deletes the old
        /// manifest and starts a foreground job; later calls check the stored job. Aborted or
        /// Unknown restarts the job, and Completed parses the new manifest. The returned state is
        /// the one seen before any restart. It uses _bcm without creating it, so the caller must
        /// already hold a manager.
        /// </summary>
        internal JobState RefreshManifest()
        {
            ResolveRedirection(10000);
            JobState result = JobState.Unknown;
            try
            {
                Guid job = GetJobID(_manifestJobPath);
                if (job.Equals(Guid.Empty))
                {
                    // The old manifest is removed before a fresh download starts.
                    ClearManifest();
                    StartManifestJob(true);
                    // The ID is read back from the file StartJob wrote. If starting failed, no
                    // file exists, Guid.Empty is passed on, and the lookup leads to Unknown, which
                    // triggers another start attempt below.
                    job = GetJobID(_manifestJobPath);
                }
                result = CompleteJobIfPossible(job, true);
                switch (result)
                {
                    case JobState.Aborted:
                    case JobState.Unknown:
                        ClearJobID(_manifestJobPath);
                        StartManifestJob(true);
                        break;
                    case JobState.Completed:
                        FinishManifestDownload();
                        break;
                }
            }
            catch {}
            return result;
        }
        #endregion
        #region Internal stuff
        /// <summary>
        /// Creates the BITS manager COM object on demand; the entry points that call this release
        /// it in their finally blocks through ReleaseBCM.
        /// </summary>
        void GetBCM()
        {
            if (_bcm == null)
                _bcm = (IBackgroundCopyManager) new C1.D2H.Bits.BackgroundCopyManager();
        }

        /// <summary>
        /// ReleaseComObject drops the runtime wrapper's reference at once instead of waiting for
        /// garbage collection. Nulling _bcm makes the next GetBCM create a fresh manager.
        /// </summary>
        void ReleaseBCM()
        {
            if (_bcm != null && Marshal.IsComObject(_bcm))
                Marshal.ReleaseComObject(_bcm);
            _bcm = null;
        }

        const int MAX_PATH = 260;
        const int CSIDL_APPDATA = 0x1A;

        [DllImport("shell32.dll")]
        static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, StringBuilder pszPath);

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        static extern int ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);

        /// <summary>
        /// Builds every working file path under the user's application data folder and creates the
        /// Updates folder if needed; _manifestPrefix must already be set. With prefix P the names
        /// are P.manifest, P_Readme.txt, P_Download.count and P_Upgrade.count, while both .job
        /// files are shared by all prefixes. It returns false only when the application data path
        /// is empty, and then leaves the paths unchanged.
        /// </summary>
        bool FillPathStrings()
        {
            StringBuilder buffer = new StringBuilder(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            if (buffer.Length == 0)
                return false;
            _updateDir = buffer.ToString().Trim();
            if (_updateDir[_updateDir.Length - 1] == '\\')
                _updateDir = _updateDir.Substring(0, _updateDir.Length - 1);
            _updateDir = Path.Combine(buffer.ToString(), @"VelteNor\DocToHelp\Updates");
            if (!Directory.Exists(_updateDir))
                Directory.CreateDirectory(_updateDir);
            _manifestJobPath = Path.Combine(_updateDir, "D2HUpdateManifestJob.job");
            _updateJobPath = Path.Combine(_updateDir, "D2HUpdateJob.job");
            _manifestPath = Path.Combine(_updateDir, _manifestPrefix + ".manifest");
            _readmePath = Path.Combine(_updateDir, _manifestPrefix + "_Readme.txt");
            _suggestDownloadCountPath = Path.Combine(_updateDir, _manifestPrefix + "_Download.count");
            _suggestUpgradeCountPath = Path.Combine(_updateDir, _manifestPrefix + "_Upgrade.count");
            return true;
        }

        /// <summary>
        /// Finalizes a completed manifest download. The write time is stamped so the age check in
        /// Execute counts from now. All .count files are removed and the download counter restarts
        /// at 0, so the next automatic check prompts, and the missing upgrade counter also reads as
        /// 0.
        /// </summary>
        void FinishManifestDownload()
        {
            try {File.SetLastWriteTime(_manifestPath, DateTime.Now);} catch {}
            ClearJobID(_manifestJobPath);
            ClearCounts();
            WriteFile(_suggestDownloadCountPath, "0");
            ReadManifest();
            _manifestCompleted = true;
        }

        internal bool Completed
        {
            get {return _completed;}
        }

        internal bool ManifestCompleted
        {
            get {return _manifestCompleted;}
        }

        internal int CurrentBuildNo
        {
            get {return _buildNo;}
        }

        internal int BuildNo
        {
            get {return _manifestBuildNo;}
        }

        internal string CurrentVersion
        {
            get {return _currentVersion;}
        }

        internal string Version
        {
            get {return _updateVersion;}
        }

        internal string FileName
        {
            get {return _updateFileName;}
        }

        internal int Size
        {
            get {return _updateSize;}
        }

        internal string FilePath
        {
            get {return _updatePath;}
        }

        internal string ReadmePath
        {
            get {return _readmePath;}
        }

        internal string Description
        {
            get {return _description;}
        }

        /// <summary>
        /// True once ResolveRedirection has stored a server location in this process.
        /// </summary>
        internal bool Connected
        {
            get {return _serverUpdatesLocation.Length != 0;}
        }

        /// <summary>
        /// Parses the manifest's non-blank trimmed lines. They are, in order: the build number, the
        /// version with an optional release date, the package file name, the size, and then
        /// description lines, which are joined with CRLF. A version line such as "3.0 (abc)" gives
        /// version 3.0 and release date abc, while a single token gives no date. Fewer than four
        /// lines, or a parse exception, deletes the manifest through ClearManifest, and the
        /// exception then goes on to the caller.
        /// </summary>
        void ReadManifest()
        {
            // The flag is set only after every field has parsed, so the finally deletes the
            // manifest on any other outcome.
            bool clearManifest = false;
            try
            {
                _updateVersion = String.Empty;
                _updateReleaseDate = String.Empty;
                StringCollection sa = ReadFile(_manifestPath);
                if (sa.Count >= 4)
                {
                    _manifestBuildNo = int.Parse(sa[0].Trim());
                    _updateVersion = sa[1].Trim();
                    string[] versionAndDate = _updateVersion.Split(' ');
                    if (versionAndDate.Length >= 1)
                        _updateVersion = versionAndDate[0];
                    if (versionAndDate.Length >= 2)
                        _updateReleaseDate = versionAndDate[versionAndDate.Length - 1].Trim().TrimStart('(').TrimEnd(')');
                    _updateFileName = sa[2].Trim();
                    _updateSize = int.Parse(sa[3].Trim());
                    _updatePath = Path.Combine(_updateDir, _updateFileName);
                    _description = String.Empty;
                    for (int i = 4; i < sa.Count; i++)
                        _description += (i > 4 ? "\r\n" : String.Empty) + sa[i];
                    clearManifest = true;
                }
            }
            finally
            {
                if (!clearManifest)
                    ClearManifest();
            }
        }

        /// <summary>
        /// Resets the fields that mark a manifest as present: an empty _updatePath means no
        /// manifest, and build -1 is never above a running build of 0 or more. File.Delete does not
        /// fail when the file is already absent.
        /// </summary>
        void ClearManifest()
        {
            _updateFileName = _updatePath = String.Empty;
            _manifestBuildNo = -1;
            _description = String.Empty;
            File.Delete(_manifestPath);
        }

        /// <summary>
        /// Deleting the .job file is how a job is forgotten; GetJobID then returns Guid.Empty for
        /// it.
        /// </summary>
        void ClearJobID(string path)
        {
            File.Delete(path);
        }

        /// <summary>
        /// Deletes every .count file in the update folder and ignores per-file and folder errors,
        /// so all prompt counters then read as 0.
        /// </summary>
        void ClearCounts()
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(_updateDir);
                FileInfo[] fs = di.GetFiles();
                foreach (FileInfo fi in fs)
                    if (fi.Extension == ".count")
                        try {fi.Delete();} catch {}
                return;
            }
            catch {}
        }

        /// <summary>
        /// Deletes everything in the update folder except the current package and the .manifest,
        /// .job and .txt files. This includes .count files, so callers write the upgrade counter
        /// afterwards. The name comparison is case-sensitive, so a file whose name differs from the
        /// package name only in case is deleted as well.
        /// </summary>
        void ClearPreviousUpdates()
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(_updateDir);
                FileInfo[] fs = di.GetFiles();
                foreach (FileInfo fi in fs)
                    if (String.Compare(fi.Name, _updateFileName, false) != 0 &&
                        fi.Extension != ".manifest" && fi.Extension != ".job" &&
                        fi.Extension != ".txt") // Readme file
                        try {fi.Delete();} catch {}
                return;
            }
            catch {}
        }

        /// <summary>
        /// Replaces the file's contents with one line, without a terminator, in the system default
        /// encoding; errors reach the caller.
        /// </summary>
        void WriteFile(string path, string line)
        {
            Stream stream = File.Open(path, FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(stream, Encoding.Default);
            try
            {
                writer.Write(line);
            }
            finally
            {
                writer.Close();
            }
        }

        void SaveJobID(string path, Guid id)
        {
            WriteFile(path, id.ToString());
        }

        /// <summary>
        /// Returns the file's non-blank lines, trimmed. A missing file gives an empty collection,
        /// and a read error gives the lines read so far.
        /// </summary>
        StringCollection ReadFile(string path)
        {
            StringCollection c = new StringCollection();
            StreamReader reader = null;
            try
            {
                if (!File.Exists(path))
                    return c;
                reader = new StreamReader(path, Encoding.Default);
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    line = line.Trim(); // otherwise it would be a \r inside
                    if (line.Length != 0)
                        c.Add(line);
                }
            }
            catch {}
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return c;
        }

        Guid GetJobID(string path)
        {
            StringCollection c = ReadFile(path);
            if (c.Count == 0)
                return Guid.Empty;
            try
            {
                // A first line that is not a GUID falls to the catch and counts as no job.
                return new Guid(c[0]);
            }
            catch
            {
                return Guid.Empty;
            }
        }

        void StartJob(string displayName, string description, string remotePath, string localPath, string guidPath, bool foreground)
        {
            StartJob(displayName, description, new string[] {remotePath}, new string[] {localPath}, guidPath, foreground);
        }

        /// <summary>
        /// Creates a BITS download job and adds remote/local pairs by index, so localPaths must be
        /// at least as long as remotePaths. It then optionally sets foreground priority and calls
        /// Resume, because BITS creates jobs suspended. The GUID is saved to guidPath only after
        /// Resume succeeds. Any failure cancels the partly built job and is swallowed, so no ID
        /// file remains and the next caller starts over.
        /// </summary>
        void StartJob(string displayName, string description, string[] remotePaths, string[] localPaths, string guidPath, bool foreground)
        {
            IBackgroundCopyJob job = null;
            try
            {
                // create the job
                Guid jobGuid = Guid.Empty;
                _bcm.CreateJob(displayName, BG_JOB_TYPE.BG_JOB_TYPE_DOWNLOAD, out jobGuid, out job);
                job.SetDescription(description);
                for (int i = 0; i < remotePaths.Length; i++)
                    job.AddFile(remotePaths[i], localPaths[i]);
                if (foreground)
                    job.SetPriority(BG_JOB_PRIORITY.BG_JOB_PRIORITY_FOREGROUND);
                job.Resume();
                SaveJobID(guidPath, jobGuid);
            }
            catch
            {
                if (job != null)
                    job.Cancel();
            }
            finally
            {
                if (job != null && Marshal.IsComObject(job))
                    Marshal.ReleaseComObject(job);
            }
        }

        /// <summary>
        /// Maps a BITS job's state to JobState. A transferred job is completed, which makes its
        /// files available at their local paths. A job in the error state is completed to end it
        /// and reported as Aborted. Every other state counts as InProgress after the priority is
        /// matched to the foreground flag. An exception, such as an unknown job ID, cancels the job
        /// if it was found and returns Unknown.
        /// </summary>
        JobState CompleteJobIfPossible(Guid jobID, bool foreground)
        {
            IBackgroundCopyJob job = null;
            BG_JOB_STATE oldstate;
            BG_JOB_PRIORITY priority;
            try
            {
                _bcm.GetJob(ref jobID, out job);
                job.GetState(out oldstate);
                switch (oldstate)
                {
                    case BG_JOB_STATE.BG_JOB_STATE_ERROR:
                        job.Complete();
                        return JobState.Aborted;
                    case BG_JOB_STATE.BG_JOB_STATE_CANCELLED:
                        return JobState.Aborted;
                    case BG_JOB_STATE.BG_JOB_STATE_TRANSFERRED:
                        job.Complete();
                        return JobState.Completed;
                    case BG_JOB_STATE.BG_JOB_STATE_ACKNOWLEDGED:
                        return JobState.Completed;
                    default:
                        try
                        {
                            job.GetPriority(out priority);
                            if (foreground)
                            {
                                if (priority != BG_JOB_PRIORITY.BG_JOB_PRIORITY_FOREGROUND)
                                    job.SetPriority(BG_JOB_PRIORITY.BG_JOB_PRIORITY_FOREGROUND);
                            }
                            else
                                if (priority == BG_JOB_PRIORITY.BG_JOB_PRIORITY_FOREGROUND)
                                    job.SetPriority(BG_JOB_PRIORITY.BG_JOB_PRIORITY_NORMAL);
                        }
                        catch {}
                        return JobState.InProgress;
                }
            }
            catch
            {
                try
                {
                    if (job != null)
                        job.Cancel();
                }
                catch {}
                return JobState.Unknown;
            }
            finally
            {
                if (job != null && Marshal.IsComObject(job))
                    Marshal.ReleaseComObject(job);
            }
        }

        /// <summary>
        /// Cancels the job named by the ID file and removes the file, all under the BITS mutex; if
        /// the mutex is busy nothing happens and the file stays.
        /// </summary>
        internal void CancelJob(string jobPath)
        {
            Mutex mutex = new Mutex(false, @"{9496d866-e481-40ac-9e00-5c0e63252323}");
            if (!mutex.WaitOne(0, false))
                return;
            try
            {
                GetBCM();
                Guid job = GetJobID(jobPath);
                if (!job.Equals(Guid.Empty))
                {
                    CancelJob(job);
                    ClearJobID(jobPath);
                }
            }
            catch {}
            finally
            {
                ReleaseBCM();
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Errors, such as the job being gone already, are ignored.
        /// </summary>
        void CancelJob(Guid jobID)
        {
            IBackgroundCopyJob job = null;
            try
            {
                _bcm.GetJob(ref jobID, out job);
                job.Cancel();
            }
            catch {}
            finally
            {
                if (job != null && Marshal.IsComObject(job))
                    Marshal.ReleaseComObject(job);
            }
        }

        /// <summary>
        /// Works like CompleteJobIfPossible, but also reports progress and takes a three-way
        /// priority request. Foreground raises the priority, Background lowers a foreground job to
        /// normal, and Unchanged leaves it as it is. Example: 512 of 2048 bytes gives 51200 / 2048
        /// = 25 percent.
        /// </summary>
        JobState GetState(Guid jobID, out int percentage, JobPriority setPriority)
        {
            percentage = 0;
            IBackgroundCopyJob job = null;
            BG_JOB_STATE state;
            _BG_JOB_PROGRESS progress;
            BG_JOB_PRIORITY priority;
            try
            {
                _bcm.GetJob(ref jobID, out job);
                job.GetState(out state);
                switch (state)
                {
                    case BG_JOB_STATE.BG_JOB_STATE_TRANSFERRED:
                        job.Complete();
                        percentage = 100;
                        return JobState.Completed;
                    case BG_JOB_STATE.BG_JOB_STATE_ACKNOWLEDGED:
                        percentage = 100;
                        return JobState.Completed;
                    case BG_JOB_STATE.BG_JOB_STATE_ERROR:
                        job.Complete();
                        percentage = 0;
                        return JobState.Aborted;
                    case BG_JOB_STATE.BG_JOB_STATE_CANCELLED:
                        percentage = 0;
                        return JobState.Aborted;
                    default:
                        job.GetProgress(out progress);
                        // A total of UInt64.MaxValue means BITS does not know the size yet, and
                        // zero would divide by zero, so both report InProgressSizeUnknown at 0
                        // percent.
                        if (progress.BytesTotal == UInt64.MaxValue || progress.BytesTotal == 0)
                        {
                            percentage = 0;
                            return JobState.InProgressSizeUnknown;
                        }
                        // Multiplying before dividing keeps integer precision, and the clamp below
                        // keeps the result within 0 to 100.
                        percentage = (int)((progress.BytesTransferred * 100) / progress.BytesTotal);
                        if (percentage < 0)
                            percentage = 0;
                        if (percentage > 100)
                            percentage = 100;
                        try
                        {
                            job.GetPriority(out priority);
                            if (setPriority == JobPriority.Foreground)
                            {
                                if (priority != BG_JOB_PRIORITY.BG_JOB_PRIORITY_FOREGROUND)
                                    job.SetPriority(BG_JOB_PRIORITY.BG_JOB_PRIORITY_FOREGROUND);
                            }
                            else
                                if (setPriority == JobPriority.Background && priority == BG_JOB_PRIORITY.BG_JOB_PRIORITY_FOREGROUND)
                                    job.SetPriority(BG_JOB_PRIORITY.BG_JOB_PRIORITY_NORMAL);
                        }
                        catch {}
                        return JobState.InProgress;
                }
            }
            catch
            {
                return JobState.Unknown;
            }
            finally
            {
                if (job != null && Marshal.IsComObject(job))
                    Marshal.ReleaseComObject(job);
            }
        }

        void StartManifestJob(bool foreground)
        {
            // The remote name is the server location, the prefix and ".manifest", and it is
            // downloaded to _manifestPath.
            StartJob(Const.ManifestJobDisplayName, Const.ManifestJobDescription, _serverUpdatesLocation + _manifestPrefix + ".manifest", _manifestPath, _manifestJobPath, foreground);
        }

        void StartUpdateJob(bool foreground)
        {
            // One job carries both the readme and the package, so it reaches the transferred state
            // only once both files have arrived.
            string[] remote = {_serverUpdatesLocation + _manifestPrefix + "_Readme.txt", _serverUpdatesLocation + _updateFileName};
            string[] local = {_readmePath, _updatePath};
            StartJob(Const.UpdateJobDisplayName, Const.UpdateJobDescription, remote, local, _updateJobPath, foreground);
        }

        /// <summary>
        /// Counts automatic checks in the download counter and shows the prompt when the count
        /// before incrementing is 0, 5 or 15. That is the 1st, 6th and 16th call after
        /// FinishManifestDownload resets the counter. Beyond that it returns false until the next
        /// reset. With no server location known it returns false without counting.
        /// </summary>
        bool SuggestDownload()
        {
            if (_serverUpdatesLocation.Length == 0)
                return false;
            int count = 0;
            StringCollection c = ReadFile(_suggestDownloadCountPath);
            try
            {
                // If the stored value does not parse, count stays 0 and the file is not rewritten,
                // so the prompt shows again on the next call.
                if (c.Count != 0)
                    count = int.Parse(c[0].Trim());
                WriteFile(_suggestDownloadCountPath, (count + 1).ToString());
            }
            catch {}
            switch (count)
            {
                case 0:
                case 5:
                case 15:
                    // suggest download
                    IWin32Window owner = _ownerHandle == IntPtr.Zero ? null : new parentWindow(_ownerHandle);
                    frmSuggestDownload frmd = new frmSuggestDownload(this);
                    DialogResult result = frmd.ShowDialog(owner);
                    frmd.Dispose();
                    return result == DialogResult.OK;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Uses the same 0, 5 and 15 cadence for the upgrade prompt, but the counter advances only
        /// when no upgrade path results, so accepting leaves the count unchanged. The message is
        /// Const.ConfirmUpgrade filled with the new version, the current version and the package
        /// path.
        /// </summary>
        string SuggestUpgrade()
        {
            string result = String.Empty;
            int count = 0;
            StringCollection c = ReadFile(_suggestUpgradeCountPath);
            try
            {
                if (c.Count != 0)
                    count = int.Parse(c[0].Trim());
            }
            catch {}
            switch (count)
            {
                case 0:
                case 5:
                case 15:
                    IWin32Window owner = _ownerHandle == IntPtr.Zero ? null : new parentWindow(_ownerHandle);
                    string message = String.Format(Const.ConfirmUpgrade,
                        _updateVersion, _currentVersion, _updatePath);
                    frmSuggestUpgrade frmu = new frmSuggestUpgrade(this, message);
                    DialogResult dres = frmu.ShowDialog(owner);
                    // Only a Yes answer leads to Upgrade, which can still return empty if the user
                    // cancels there.
                    if (dres == DialogResult.Yes)
                        result = Upgrade();
                    break;
            }
            if (result.Length == 0)
                try {WriteFile(_suggestUpgradeCountPath, (count + 1).ToString());} catch {}
            return result;
        }

        /// <summary>
        /// Final gate before the package path is handed back. It loops while processes named
        /// WINWORD exist, asking each time, and returns empty if the user cancels. It then applies
        /// the same release-date check as ShowUpdates and returns _updatePath for the caller to act
        /// on.
        /// </summary>
        string Upgrade()
        {
            IWin32Window owner = _ownerHandle == IntPtr.Zero ? null : new parentWindow(_ownerHandle);
            // prompt to close Word
            Process[] procs;
            do
            {
                procs = Process.GetProcessesByName("WINWORD");
                if (procs.Length == 0)
                    break;
                DialogResult result = MessageBox.Show(owner, Const.MessageWordRunning, Const.UpdateDownloadTitle,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Cancel)
                    return String.Empty;
            }
            while (true);

            if (_d2h != null &&
                _updateReleaseDate.Length != 0 &&
                _d2h.AreTemplateStringsValid2Method.Invoke(_updateReleaseDate) == 0)
            {
                if (MessageBox.Show(owner, Const.SubscriptionExpired, Const.UpdateDownloadTitle,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                    return String.Empty;
            }

            // indicate upgrade file
            return _updatePath;
        }

        /// <summary>
        /// Reads the default value of the installation key under HKEY_LOCAL_MACHINE and returns it
        /// only if it names an existing directory. A missing key, an empty value or any exception
        /// gives an empty string.
        /// </summary>
        string GetD2HDirectory()
        {
            string d = String.Empty;
            try
            {
                RegistryKey rk = Registry.LocalMachine;
                rk = rk.OpenSubKey(@"SOFTWARE\VelteNor\Doc-To-Help\Installation");
                if (rk == null)
                    return String.Empty;
                d = (string) rk.GetValue(null);
                if (d == null || d.Length == 0)
                    return String.Empty;
                if (!Directory.Exists(d))
                    return String.Empty;
            }
            catch
            {
                return String.Empty;
            }
            return d;
        }

        /// <summary>
        /// Prefix for all per-product file names and for the remote manifest name; every entry
        /// point sets it before FillPathStrings.
        /// </summary>
        string _manifestPrefix = String.Empty;
        /// <summary>
        /// Build of the running product, compared with _manifestBuildNo to decide whether an update
        /// exists.
        /// </summary>
        int _buildNo = -1;
        /// <summary>
        /// Build read from the manifest; -1 while none is parsed.
        /// </summary>
        int _manifestBuildNo = -1;
        string _currentVersion = String.Empty;
        IntPtr _ownerHandle = IntPtr.Zero;

        string _updateDir = String.Empty;
        string _manifestJobPath = String.Empty;
        string _updateJobPath = String.Empty;
        string _manifestPath = String.Empty;
        string _readmePath = String.Empty;
        string _updateFileName = String.Empty;
        /// <summary>
        /// Local package path; empty means no manifest is parsed, which is the key test in every
        /// flow.
        /// </summary>
        string _updatePath = String.Empty;
        string _updateVersion = String.Empty;
        /// <summary>
        /// Last token of the manifest's version line with parentheses stripped; empty when that
        /// line has one token.
        /// </summary>
        string _updateReleaseDate = String.Empty;
        /// <summary>
        /// Fourth manifest line, exposed through Size.
        /// </summary>
        int _updateSize;
        string _suggestDownloadCountPath = String.Empty;
        string _suggestUpgradeCountPath = String.Empty;
        string _description = String.Empty;
        string _productKey = String.Empty;

        /// <summary>
        /// Set once the package download is known to be finished; GetState then answers without
        /// BITS.
        /// </summary>
        bool _completed;
        /// <summary>
        /// Same for the manifest download, set by FinishManifestDownload and by Execute.
        /// </summary>
        bool _manifestCompleted;
        /// <summary>
        /// BITS manager held only between GetBCM and ReleaseBCM within one operation.
        /// </summary>
        IBackgroundCopyManager _bcm;

        /// <summary>
        /// Null when the project passed in is not a TrueHelpContext, which skips the release-date
        /// check.
        /// </summary>
        TrueHelpContext _d2h;
        #endregion
    }
}
