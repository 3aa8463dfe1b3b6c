/*
 * Converts a compiled-help (CHM) source project into a new D2H project. The source is the project
 * file, its contents and index files, the HTML topic files and an optional RH project. Convert
 * drives one run: ParseProjectFile fills fields from the project file's sections, GetTOC builds a
 * TOCItem tree, D2HServer creates the target project, and CopyFiles, ImportTOC, ProcessFiles and
 * ImportIndex fill it. ConvertFiles then rewrites each topic's HTML through ConvertMetaTags and
 * ProcessFile, turning controls, anchors, scripts and conditional tags into spans and divs that
 * carry pipe-separated properties. Fields filled by early steps, such as _fileNames, _hhctrls,
 * _relTopicGroups and _conditionalAttributes, are read by later ones, so the order of calls inside
 * Convert matters. Progress goes to the FeedbackProvider by stage number, and most reports are
 * followed by a check of the _cancel flag.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Web;
using Microsoft.Win32;
using static Native.Html.NativeMethods;
using C1.Cryptography;
using C1.D2H;
using C1.Util;

namespace C1.DocToHelp.CHMConverter
{
	/// <summary>
	/// Runs one CHM-to-D2H conversion and passes its own log and progress messages to the
	/// FeedbackProvider given to Initialize. Collections such as _relTopicGroups and
	/// _conditionalAttributes grow across the whole run, and nothing here clears them. One instance
	/// is therefore meant for one Convert call.
	/// </summary>
	[ComVisible(false)]
	public class CHMProject : IFeedback
	{
		#region Enums/Classes

		/// <summary>
		/// Says what an anchor becomes in ConvertAnchors. TopicLink and PopupLink come from
		/// matching the href to a topic. KLink and ALink come from an HHControl found in _hhctrls.
		/// None leaves the anchor untouched.
		/// </summary>
		internal enum AnchorType
		{
			None,
			TopicLink,
			PopupLink,
			KLink,
			ALink
		}

		/// <summary>
		/// Records an inline help control found in the current file, so that anchors whose href
		/// calls that control's Click can be turned into keyword or group links by ConvertAnchors.
		/// </summary>
		internal class HHControl
		{
            /// <summary>
            /// The control's element id, stored lower-cased because it is also the key in _hhctrls.
            /// </summary>
            internal string Id;
            /// <summary>
            /// The control's items, already escaped and joined with '+', or the id of a
            /// related-topics group; it is appended as-is after "|keyword=" or "|group=".
            /// </summary>
            internal string Keywords;
            /// <summary>
            /// KLink for keyword controls; ALink for both associative and related-topics controls.
            /// </summary>
            internal AnchorType AnchorType;

            internal HHControl(string id, string keywords, AnchorType anchorType)
			{
				Id = id;
				Keywords = keywords;
				AnchorType = anchorType;
			}
		}
		#endregion

		#region Fields

		/// <summary>
		/// Progress and log sink. It is invoked without a null check, so Initialize must have
		/// supplied it before Convert, Log or Feedback run.
		/// </summary>
		private FeedbackProvider _feedback;

        /// <summary>
        /// Directory of the CHM project file. Relative names from the project file are resolved
        /// against it, and RH file copies start from it.
        /// </summary>
        private string _projectDir = String.Empty;
        /// <summary>
        /// Used with _projectDir to reopen the project file, and with its extension changed to find
        /// the glossary file.
        /// </summary>
        private string _projectFileName = String.Empty; // without path
        /// <summary>
        /// Set only when the RH project file existed at Initialize. Otherwise it stays empty, and
        /// ParseRHProject then warns that the project was not found.
        /// </summary>
        private string _rhPath = String.Empty;
        
        /// <summary>
        /// Taken from the "Contents file" option. An empty value makes GetTOC throw, so a project
        /// without a contents file cannot be converted.
        /// </summary>
        private string _hhcFileName = String.Empty; // without path
        /// <summary>
        /// Target folder for the new D2H project. Convert refuses to run if it already exists.
        /// </summary>
        private string _d2hProjectDir = String.Empty;

        /// <summary>
        /// Taken from the "Index file" option. When it is empty, the index import in Convert is
        /// skipped.
        /// </summary>
        private string _hhkFileName = String.Empty; // without path
        /// <summary>
        /// Taken from the "Compiled file" option. StripCHMProtocol uses it as the prefix "name::/"
        /// to recognize links into the compiled file.
        /// </summary>
        private string _chmFileName = String.Empty;
        /// <summary>
        /// Holds the [FILES] entries exactly as written, only trimmed. CopyFiles replaces it with
        /// the relative paths of the entries that lie inside the project directory, and
        /// ProcessFiles reads those.
        /// </summary>
        private StringCollection _fileNames = new StringCollection();
        /// <summary>
        /// Initialize overwrites this from the length of rhPath. Most RH-specific clean-up, such as
        /// ClearFile and ConvertConditionalBuildTags, runs only when it is true.
        /// </summary>
        private bool _isRoboHelp = true;
		/// <summary>
		/// The target project used by CopyFiles, AddFile, ConvertFiles and the HTML conversions.
		/// These methods require it to be set by the time they run; Convert itself works with a
		/// local variable.
		/// </summary>
		protected D2HProject _d2hProject;
        /// <summary>
        /// Set only when ParseRHProject succeeds. ConvertRHProject does nothing while it is null.
        /// </summary>
        private RHProject _rhProject;
        /// <summary>
        /// An empty key turns Encrypt into a pass-through.
        /// </summary>
        private string _encryptionKey = String.Empty;
        
        /// <summary>
        /// Matches hrefs of the form javascript:BSSCPopup('... and captures everything after the
        /// opening quote as fileName. Only GetPopupTopicByURL uses it.
        /// </summary>
        private Regex _popupRegex = new Regex(@"^\s*javascript\s*:\s*BSSCPopup\s*\(\s*'(?<fileName>.{1,})'", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Only tests that the href begins with a kadovTextPopup( call. ConvertExpandSpot uses it
        /// as a gate before checking the anchor's class.
        /// </summary>
        private Regex _expandRegex = new Regex(@"^\s*javascript\s*:\s*kadovTextPopup\s*\(", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Matches any javascript: href that calls a function ending in TextPopup(' and captures
        /// the rest of the string. ConvertTextPopupSpot then reads the captured text up to the
        /// first unescaped quote.
        /// </summary>
        private Regex _textPopupRegex = new Regex(@"^\s*javascript\s*:.{1,}TextPopup\s*\(\s*'(?<text>.{1,})", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Captures the object id in hrefs such as "javascript:ctrl.Click()" or
        /// "javascript:ctrl.HHClick()". The id group is greedy, so it runs up to the last ".Click"
        /// or ".HHClick" in the string.
        /// </summary>
        private Regex _hhctrlClickRegex = new Regex(@"^\s*javascript\s*:\s*(?<id>.{1,})\.(HH)?Click", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Button parameter "text:..." captures the label, which is later used as plain button
        /// text.
        /// </summary>
        private Regex _hhctrlTextRegex = new Regex(@"^\s*text\s*:(?<src>.{1,})", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Button parameter "bitmap:..." captures an image file, which is converted to PNG and
        /// sized.
        /// </summary>
        private Regex _hhctrlBitmapRegex = new Regex(@"^\s*bitmap\s*:(?<src>.{1,})", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Button parameter "icon:..." captures an icon file, which is converted to PNG without a
        /// size.
        /// </summary>
        private Regex _hhctrlIconRegex = new Regex(@"^\s*icon\s*:(?<src>.{1,})", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Matches comment markup whose text starts with a Metadata comment of type
        /// DesignerControl. ClearFile always deletes such comments, even inside scripts.
        /// </summary>
        private Regex _designerControlRegex = new Regex(@"^<\s*!\s*--\s*Metadata\s*type\s*=\s*""DesignerControl""", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Case-sensitive match of "kadov" as a separate token. It needs a character before it that
        /// is not a letter, digit or underscore, and one after it that is not a letter or digit. So
        /// "kadov" at the very start of the text does not match.
        /// </summary>
        private Regex _kadovIsolatedRegex = new Regex(@"[^a-zA-Z_0-9]kadov[^a-zA-Z0-9]", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// These four patterns need a non-word character before the name and a letter after it; for
        /// example " kadovInitX" matches. ClearFile applies them only to inline scripts.
        /// </summary>
        private Regex _kadovInitRegex = new Regex(@"[^a-zA-Z_0-9]kadovInit[a-zA-Z]", RegexOptions.Compiled | RegexOptions.Singleline);
        private Regex _kadovTextRegex = new Regex(@"[^a-zA-Z_0-9]kadovText[a-zA-Z]", RegexOptions.Compiled | RegexOptions.Singleline);
        private Regex _kadovRegisterRegex = new Regex(@"[^a-zA-Z_0-9]kadovRegister[a-zA-Z]", RegexOptions.Compiled | RegexOptions.Singleline);
        private Regex _kadovFileRegex = new Regex(@"[^a-zA-Z_0-9]kadovFile[a-zA-Z]", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Matches a script src that, after any leading non-word characters, begins with
        /// "ehlpdhtm", any one character and "js", ignoring case. For example "../ehlpdhtm.js"
        /// matches, because "../" is skipped by the leading class.
        /// </summary>
        private Regex _rhEhlpdhtmJsRegexp = new Regex(@"^[^a-zA-Z_0-9]*ehlpdhtm.js", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Whether the project file existed at Initialize. When it is false, Convert,
        /// ParseProjectFile and AddFile return at once, and GetAbsolutePath yields an empty string.
        /// </summary>
        private bool _exists = false;
        /// <summary>
        /// Set only by Cancel and never reset, so once it is set, every later check in this
        /// instance stops the run.
        /// </summary>
        private bool _cancel;
        /// <summary>
        /// Highest TOCItem level seen while GetTOCItems builds the tree.
        /// </summary>
        private int _tocDepth;
        /// <summary>
        /// Maps lower-cased control ids to HHControl entries for the file being converted.
        /// ConvertHHCtrls clears and refills it, so anchors only resolve against controls in the
        /// same file.
        /// </summary>
        private ListDictionary _hhctrls = new ListDictionary();

        // Project Options
        private bool _startedFromD2H;
        /// <summary>
        /// When true, ExtendedLog messages are sent with a "## " prefix; otherwise they are
        /// dropped.
        /// </summary>
        private bool _extendedLog;
        /// <summary>
        /// Window definitions keyed by name, iterated in insertion order by FixupWindowDefinitions.
        /// </summary>
        private ListDictionary _windows = new ListDictionary();
        /// <summary>
        /// If no window with this name exists, FixupWindowDefinitions marks the first window as
        /// default.
        /// </summary>
        private string _defaultWindow = String.Empty;
        /// <summary>
        /// Comes from the "Default topic" option, but a non-empty RH home page replaces it in
        /// ParseRHProject.
        /// </summary>
        private string _defaultTopic = String.Empty;
        /// <summary>
        /// Both flags become true only when the option value equals "Yes" ignoring case. Any other
        /// value, such as "No" or "1", makes the flag false; without the option they keep false and
        /// true.
        /// </summary>
        private bool _binaryTOC;
        private bool _binaryIndex = true;
        /// <summary>
        /// Parsed as hexadecimal from the Language option, for example "Language=0x409" gives 1033.
        /// A non-zero RH project language overrides it.
        /// </summary>
        private int _language;        
        /// <summary>
        /// Counts only CopyFiles' skipped or failed entries; AddWarning does not increase it.
        /// </summary>
        private int _warningCount;
        /// <summary>
        /// Created in Convert after ParseRHProject and disposed in Convert's finally block.
        /// ConvertMetaTags asks it for the template named in a "template" meta tag.
        /// </summary>
        private RHTemplates _templates;
        /// <summary>
        /// Distinct build-tag names gathered while topics are converted. Convert passes them to
        /// AddAttributes after ConvertFiles has run.
        /// </summary>
        private StringCollection _conditionalAttributes = new StringCollection();
        /// <summary>
        /// Characters that separate properties. EscapeProperties prefixes each with a backslash,
        /// and ParseConditionalTags removes some of them.
        /// </summary>
        private string[] _allSeparators = new string[] { "|", ";", "=", "+", ",", ":" };
        /// <summary>
        /// Maps a generated group id to the ArrayList of Topic objects named by one related-topics
        /// control. Ids are made unique with numeric suffixes.
        /// </summary>
        private Hashtable _relTopicGroups = new Hashtable();
        
        /// <summary>
        /// Root of the TOC tree built by GetTOC. It is null when the contents file has no body.
        /// </summary>
        private TOCItem _toc;
        /// <summary>
        /// Recreated at each ParseProjectFile run and fed from the [MAP] and [ALIAS] sections.
        /// </summary>
        private MapIds _mapIds;
        #endregion Fields

        #region Constructor & Initialization

        /// <summary>
        /// Leaves the object unusable until Initialize has been called, because _feedback and the
        /// path fields start empty.
        /// </summary>
        public CHMProject()
        {
        }

        /// <summary>
        /// Convenience constructor that does all of its set-up through Initialize.
        /// </summary>
        internal CHMProject(string path, string rhPath, bool startedFromD2H, bool extendedLog, string encryptionKey, FeedbackProvider feedback)
        {
            Initialize(path, rhPath, startedFromD2H, extendedLog, encryptionKey, feedback);
        }

        /// <summary>
        /// RH mode depends only on rhPath being non-empty. Its Length is read before the try block,
        /// so a null rhPath throws. If FileInfo rejects a path, the exception is swallowed, leaving
        /// _exists false so that Convert later does nothing.
        /// </summary>
        public virtual void Initialize(string path, string rhPath, bool startedFromD2H, bool extendedLog, string encryptionKey, FeedbackProvider feedback)
        {
            // A non-empty but missing RH path still turns RH mode on; only _rhPath stays empty.
            _isRoboHelp = (rhPath.Length > 0);
            _startedFromD2H = startedFromD2H;
            _extendedLog = extendedLog;
            _encryptionKey = encryptionKey;
            _feedback = feedback;
            
            try
            {
                FileInfo projectFile = new FileInfo(path);
                // Existence is recorded but not required here; Convert checks it later and returns
                // quietly when the file was missing.
                _exists = projectFile.Exists;
                _projectDir = projectFile.DirectoryName;
                _projectFileName = projectFile.Name;

                if (_isRoboHelp)
                {
                    // Validate path to RoboHelp project.
                    FileInfo rhProjectFile = new FileInfo(rhPath);
                    if (rhProjectFile.Exists)
                    {
                        _rhPath = rhPath;
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Public methods
		
        internal bool IsRoboHelp
        {
            get { return _isRoboHelp; }
        }

        /// <summary>
        /// Computes path relative to the directory relativeTo by building two URIs and calling
        /// MakeRelative, then turns '/' back into the platform separator. For example,
        /// "C:\proj\html\a.htm" relative to "C:\proj" gives "html\a.htm". An empty or null
        /// relativeTo, or an empty path, returns path unchanged. A non-file URI returns an empty
        /// string, and any exception returns path.
        /// </summary>
        public static string GetRelativePath(string path, string relativeTo)
        {
            try
            {
                if (relativeTo == null || relativeTo.Length == 0 || path.Length == 0)
                {
                    return path;
                }

                Uri uri1 = new Uri(path, true);
                if (!uri1.IsFile)
                {
                    return String.Empty;
                }
                // The trailing separator matters: without it the last folder would be taken as a
                // file name, and "C:\proj" as a base would give "proj/html/a.htm" instead of
                // "html/a.htm".
                string result 
                    = relativeTo[relativeTo.Length - 1] == Path.DirectorySeparatorChar 
                    ? relativeTo 
                    : relativeTo + Path.DirectorySeparatorChar;
                Uri uri2 = new Uri(result, true);
                string result1 = uri2.MakeRelative(uri1);
                result1 = result1.Replace('/', Path.DirectorySeparatorChar);
                return result1;
            }
            catch
            {
                return path;
            }
        }

        /// <summary>
        /// Runs the whole conversion in order: validate and create the target folder, parse the
        /// project file and TOC, read the RH project, create the D2H project, copy files, import
        /// the TOC, add [FILES] topics, import the index, convert every topic, then do the
        /// project-wide steps and the optional XHTML step. Failures in the main steps are rethrown
        /// with a stage-specific message. A missing source project returns quietly.
        /// </summary>
        internal void Convert(string d2hProjectDir, string d2hProjectName, Object d2h, bool convertToXHTML, bool keepLocalFormatting)
        {
            if (!_exists)
            {
                return;
            }

            _d2hProjectDir = d2hProjectDir;
            // The target folder must be new; an existing folder of the same name makes the run
            // throw before anything is written.
            if (Directory.Exists(_d2hProjectDir))
            {
                throw new Exception(String.Format(Const.ErrorD2HDirAlreadyExists, _d2hProjectDir));
            }

            DirectoryInfo dirInfo;
            try
            {
                dirInfo = Directory.CreateDirectory(_d2hProjectDir);
            }
            catch (Exception e)
            {
                throw new Exception(String.Format(Const.ErrorCreatingD2HDir, _d2hProjectDir, e.Message));
            }

            // The extension test is a case-insensitive substring search. "Help" becomes
            // "Help.d2h", while a name like "a.d2hx" is left as it is.
            if (d2hProjectName.ToUpper().IndexOf(".d2h".ToUpper()) == -1)
            {
                d2hProjectName += ".d2h";
            }
            d2hProjectName = Path.Combine(dirInfo.FullName, d2hProjectName);

            // After each progress report the cancel flag is checked, so a Cancel call made during
            // the report stops the run at this point.
            _feedback.Invoke(1, 0, String.Empty);
            if (_cancel)
            {
                return;
            }

            // Must run before GetTOC because it sets _hhcFileName, _hhkFileName, _chmFileName and
            // the map ids. Its own errors propagate already wrapped with the file path.
            ParseProjectFile();

            #region Parsing TOC file
            try
            {
                _feedback.Invoke(3, 0, String.Empty);
                if (_cancel)
                {
                    return;
                }

                // A missing contents setting or contents file ends up here, wrapped in the TOC
                // parsing message.
                _toc = GetTOC(_hhcFileName);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Const.ErrorParsingTOCFile, e.Message));
            }
            #endregion

            // Runs after the project file so that the RH language and home page can override the
            // project-file values. The templates object is created even outside RH mode, because
            // the finally block below always disposes it.
            ParseRHProject();
            _templates = new RHTemplates(this);

            // Declared before the try so that the finally blocks can dispose whatever was created
            // before a failure or an early return.
            D2HProject d2hProject = null;
            D2HServer d2hServer = null;

            try
            {
                // The server is only needed to create the project and read heading styles. This
                // inner finally disposes it once that work is over, whether it succeeded or not.
                try
                {
                    _feedback.Invoke(4, 0, String.Empty);
                    if (_cancel)
                    {
                        return;
                    }

                    // Create D2H project
                    d2hServer = new D2HServer();

                    _feedback.Invoke(4, 40, String.Empty);
                    if (_cancel)
                    {
                        return;
                    }

                    // The project file is created first, then opened as a D2HProject, and checked
                    // with Exists. If the create step silently failed, the run stops with a clear
                    // error.
                    d2hServer.CreateNewProject(d2h, d2hProjectName);

                    _feedback.Invoke(4, 80, String.Empty);
                    if (_cancel)
                    {
                        return;
                    }

                    d2hProject = new D2HProject(d2hProjectName, this);

                    _feedback.Invoke(4, 90, String.Empty);
                    if (_cancel)
                    {
                        return;
                    }

                    if (!d2hProject.Exists)
                    {
                        throw new Exception(String.Format(C1.D2H.D2HConst.ErrorDocToHelpProjectNotCreated, d2hProjectName));
                    }

                    // Fills the project's HeadingStyleNames collection from the server before the
                    // server is disposed.
                    d2hServer.GetHeadingStyleNames(d2hProject.HeadingStyleNames, null);

                    _feedback.Invoke(4, 100, String.Empty);
                    if (_cancel)
                    {
                        return;
                    }
                }
                finally
                {
                    if (d2hServer != null)
                    {
                        ((IDisposable)d2hServer).Dispose();
                    }
                }

                // The steps that follow (FixupD2HFile and CopyFiles) use the _d2hProject field, so
                // it must refer to the new project by this point.
                _feedback.Invoke(5, 0, String.Empty);
                if (_cancel)
                {
                    return;
                }

                // Fix D2H settings files.
                d2hProject.FixupD2HFile();

                // Move files and folders from the CHM project
                // directory to the D2H folder.
                CopyFiles();

                // Convert the TOC file.
                #region Convert the TOC file
                try
                {
                    _feedback.Invoke(6, 0, String.Empty);
                    if (_cancel)
                    {
                        return;
                    }
                    // Imports the tree built earlier. _toc can be null when the contents file had
                    // no body.
                    d2hProject.ImportTOC(_toc, 0);
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format(Const.ErrorConvertingTOC, e.Message));
                }
                #endregion Convert the TOC file

                // Add the document files listed in the [FILES] section
                // of the project file to the Topics collection of the d2hProject object.
                #region FILES section
                try
                {
                    _feedback.Invoke(7, 0, String.Empty);
                    if (_cancel)
                    {
                        return;
                    }

                    // Adds topics for HTML files listed in [FILES] that the TOC import did not
                    // already add; AddFile skips paths that are already topics.
                    ProcessFiles();
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format(Const.ErrorAddingTopicsFromFilesSection, e.Message));
                }
                #endregion FILES section

                try
                {
                    // Failing to save options is ignored, so a later step can still complete the
                    // conversion.
                    d2hProject.SaveProjectOptions();
                }
                catch
                {
                }

                #region Parsing and convert the Index file
                try
                {
                    // The index is optional; without an "Index file" option this block does
                    // nothing.
                    if (_hhkFileName.Length > 0)
                    {
                        _feedback.Invoke(8, 0, String.Empty);
                        if (_cancel)
                        {
                            return;
                        }

                        IndexItem index = GetIndex(_hhkFileName);
                        d2hProject.ImportIndex(index);
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format(Const.ErrorConvertingIndex, e.Message));
                }
                #endregion

                // ConvertFiles reports its own progress per topic with stage -1 and checks _cancel
                // after each report.
                _feedback.Invoke(9, 0, string.Empty);
                if (_cancel)
                {
                    return;
                }

                // convert each topic file
                ConvertFiles();
                if (_cancel)
                {
                    return;
                }

                // These project-wide steps need data gathered while the files were converted:
                // topics for the map ids, build tags for AddAttributes and related-topic groups
                // from ConvertHHCtrls. They must therefore follow ConvertFiles.
                d2hProject.ProcessMapIds(_mapIds);
                ConvertGlossary();
                d2hProject.AddAttributes(_conditionalAttributes);
                d2hProject.AddRelatedTopicsGroups(_relTopicGroups);
                ConvertRHProject();
                // ConvertToXHTML calls the static D2HServer.ConvertToXHTML, so the d2hServer
                // argument it receives is not used there.
                if (convertToXHTML)
                {
                    _feedback.Invoke(11, -2, Const.LogConvertingToXHML);
                    ConvertToXHTML(d2hServer, d2h, keepLocalFormatting);
                }

                if (_cancel)
                {
                    return;
                }
                
                // Final report with percentage -1, sent only when the run was not cancelled.
                _feedback.Invoke(12, -1, String.Empty);
            }
            finally
            {
                // Reached from every return and exception after the outer try begins. Returns
                // before that point, such as a missing project or an existing target folder, never
                // create these objects.
                if (d2hProject != null)
                {
                    ((IDisposable)d2hProject).Dispose();
                }

                ((IDisposable)_templates).Dispose();
            }
        }

        /// <summary>
        /// Only raises the flag. The running Convert stops at its next check, so the file or step
        /// in progress finishes first.
        /// </summary>
        internal void Cancel()
        {
            _cancel = true;
        }

        /// <summary>
        /// Relative to the CHM project's folder; see the static overload for the rules.
        /// </summary>
        internal string GetRelativePath(string path)
        {
            return GetRelativePath(path, _projectDir);
        }

        /// <summary>
        /// Sends a plain message as stage 0 with percentage 0, the convention used for log lines.
        /// </summary>
        public void Log(string message)
        {
            Feedback(0, 0, message);
        }

        public void ExtendedLog(string message)
        {
            if (_extendedLog)
            {
                Feedback(0, 0, "## " + message);
            }
        }

        /// <summary>
        /// Adds the warning to the log with a leading "-", without touching _warningCount.
        /// </summary>
        public void AddWarning(string text)
        {
            Log("-" + text);
        }

        /// <summary>
        /// Encrypts with Encryption64 only when a key was given at Initialize; otherwise val comes
        /// back unchanged.
        /// </summary>
        internal string Encrypt(string val)
        {
            if (_encryptionKey.Length > 0)
            {
                return Encryption64.Encrypt(val, _encryptionKey);
            }
            else
            {
                return val;
            }
        }

        /// <summary>
        /// Passes straight through to the FeedbackProvider; this is the IFeedback entry point used
        /// by other classes.
        /// </summary>
        public void Feedback(int stage, int percentage, string message)
        {
            _feedback.Invoke(stage, percentage, message);
        }

        /// <summary>
        /// Rooted paths come back unchanged; relative ones are joined to the project folder. The
        /// result is empty when the project file did not exist, or when Path rejects the input (for
        /// example illegal characters).
        /// </summary>
        internal string GetAbsolutePath(string path)
        {
            try
            {
                if (!_exists)
                {
                    return String.Empty;
                }

                string ret = path;
                if (!Path.IsPathRooted(path))
                {
                    ret = Path.Combine(_projectDir, path);
                }

                return ret;
            }
            catch
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// The default limit of 255 characters matches the other overloads; truncation is logged.
        /// </summary>
        public string TruncateForDB(string str)
        {
            return TruncateForDB(str, 255, true);
        }

        internal string TruncateForDB(string str, bool toLog)
        {
            return TruncateForDB(str, 255, toLog);
        }

        /// <summary>
        /// For example, a 300-character string is cut to its first 255 characters, and when toLog
        /// is true the log gets a notice and the kept text after a space. A null str throws.
        /// </summary>
        internal string TruncateForDB(string str, int maxLength, bool toLog)
        {
            int len = maxLength;
            if (str.Length <= len)
            {
                return str;
            }

            str = str.Substring(0, maxLength);
            if (toLog)
            {
                Log(Const.LogTruncatedString);
                Log(" " + str);
            }

            return str;
        }

        /// <summary>
        /// Runs the per-file HTML clean-ups in a fixed order. ClearFile removes RH comments and
        /// scripts first. ConvertHHCtrls fills _hhctrls, which ConvertAnchors then reads. An
        /// exception stops the remaining steps, but changes already made still count in the
        /// returned flag. displayName is only used when topic is null, to name related-topic
        /// groups.
        /// </summary>
        internal bool ProcessFile(Topic topic, string displayName, string fileDir, HTMLDocument doc)
        {
            bool htmlChanged = false;

            try
            {
                if (ClearFile(doc))
                {
                    htmlChanged = true;
                }

                if (ConvertHHCtrls(topic, displayName, fileDir, doc))
                {
                    htmlChanged = true;
                }

                if (ConvertAnchors(topic, fileDir, doc))
                {
                    htmlChanged = true;
                }

                if (ConvertConditionalBuildTags(doc))
                {
                    htmlChanged = true;
                }

                if (FixupHTML(doc))
                {
                    htmlChanged = true;
                }
            }
            catch
            {
            }

            return htmlChanged;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Settable so that the target project can be attached from outside before the conversion
        /// methods run.
        /// </summary>
        internal D2HProject D2HProject
        {
            get { return _d2hProject; }
			set { _d2hProject = value; }
        }

        internal string ProjectDir
        {
            get { return _projectDir; }
        }

        internal int TOCDepth
        {
            get { return _tocDepth; }
        }

        internal TOCItem TOC
        {
            get { return _toc; }
        }

        internal ListDictionary Windows
        {
            get { return _windows; }
        }

        internal string DefaultTopic
        {
            get { return _defaultTopic; }
        }

        internal bool BinaryTOC
        {
            get { return _binaryTOC; }
        }

        internal bool BinaryIndex
        {
            get { return _binaryIndex; }
        }

        internal int Language
        {
            get { return _language; }
        }

        internal int WarningCount
        {
            get { return _warningCount; }
        }

        internal bool ExtendedLogEnabled
        {
            get { return _extendedLog; }
        }

        internal RHProject RHProject
        {
            get { return _rhProject; }
        }

        /// <summary>
        /// Returns 50 when there is no project yet or it has no topics; otherwise it returns the
        /// current topic count.
        /// </summary>
        internal int ApproxFileCount
        { 
            get 
            {
                if (_d2hProject == null || _d2hProject.Topics.Count == 0)
                {
                    return 50;
                }
                return _d2hProject.Topics.Count;
            }
        }
        #endregion Properties

        #region Private methods
        /// <summary>
        /// Reads the project file line by line with the system default encoding and keeps at most
        /// one active section through the boolean flags. [FILES] lines are collected, [OPTIONS]
        /// lines are matched against the option patterns, [WINDOWS] lines go to
        /// Window.ParseWindowDefinition, and [MAP] and [ALIAS] lines go to _mapIds. Any error is
        /// rethrown with the file path, message and stack trace.
        /// </summary>
        private void ParseProjectFile()
        {
            if (!_exists)
            {
                return;
            }

            // Created before reading so that [MAP] and [ALIAS] lines can be added as they are met,
            // and processed once the whole file has been read.
            _mapIds = new MapIds(this);

            string filePath = Path.Combine(_projectDir, _projectFileName);
            StreamReader sw = null;
            try
            {
                sw = new StreamReader(filePath, Encoding.Default);

                #region Patterns
                bool optionsSectionFound = false;
                bool filesSectionFound = false;
                bool windowsSectionFound = false;
                bool mapSectionFound = false;
                bool aliasSectionFound = false;

                // empty string pattern
                Regex indPntSpace_Pattern = new Regex(@"^\s*$", RegexOptions.Compiled);
                // section name pattern [Section Name]
                Regex section_Pattern = new Regex(@"^\s*\[\s*[a-z]*\s*\]*", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                // [FILES] section pattern
                Regex filesSection_Pattern = new Regex(@"^\s*\[\s*FILES\s*\]", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                // [OPTIONS] section pattern
                Regex optionsSection_Pattern = new Regex(@"^\s*\[\s*OPTIONS\s*\]", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                // [WINDOWS] section pattern
                Regex windowsSection_Pattern = new Regex(@"^\s*\[\s*WINDOWS\s*\]", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                // [MAP] section pattern
                Regex mapSection_Pattern = new Regex(@"^\s*\[\s*MAP\s*\]", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                // [ALIAS] section pattern
                Regex aliasSection_Pattern = new Regex(@"^\s*\[\s*ALIAS\s*\]", RegexOptions.IgnoreCase | RegexOptions.Compiled);

                // TOC file pattern
                Regex TOC_Pattern = new Regex(@"^\s*Contents\s*file\s*=\s*(?<fileName>.{1,}?)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                // Index file pattern
                Regex index_Pattern = new Regex(@"^\s*Index\s*file\s*=\s*(?<fileName>.{1,}?)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                // Compiled file pattern
                Regex compiled_Pattern = new Regex(@"^\s*Compiled\s*file\s*=\s*(?<fileName>.{1,}?)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

                // Default Window pattern
                Regex defaultWindow_Pattern
                     = new Regex(@"^\s*Default Window\s*=\s*(?<windowName>.{1,}?)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                // Default Topic
                Regex defaultTopic_Pattern
                     = new Regex(@"^\s*Default topic\s*=\s*(?<defaultTopic>.{1,}?)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                // Binary TOC pattern
                Regex binaryTOC_Pattern
                     = new Regex(@"^\s*Binary TOC\s*=\s*(?<val>.{1,}?)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                // Binary Index pattern
                Regex binaryIndex_Pattern
                     = new Regex(@"^\s*Binary Index\s*=\s*(?<val>.{1,}?)\s*$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                // Language pattern
                Regex language_Pattern
                     = new Regex(@"^\s*Language\s*=\s*0?x?(?<language>[0-9a-f]{1,})\s*",
                     RegexOptions.IgnoreCase | RegexOptions.Compiled);
                #endregion Patterns

                string curLine;
                // Blank lines are skipped entirely; they neither end a section nor reach any
                // handler.
                while ((curLine = sw.ReadLine()) != null)
                {
                    if (!indPntSpace_Pattern.Match(curLine).Success) // not empty string
                    {
                        // Check if the current line starting a new section.
                        if (section_Pattern.Match(curLine).Success)
                        {
                            // Any line whose first non-blank character is '[' ends the current
                            // section, even an unknown one. The header line itself is then not
                            // handled as content, because the new section's flag is only set at
                            // the end of this iteration.
                            filesSectionFound = false;
                            optionsSectionFound = false;
                            windowsSectionFound = false;
                            mapSectionFound = false;
                            aliasSectionFound = false;
                        }
                        if (filesSectionFound)
                        {
                            #region [FILES] section
                            // No comment syntax is recognized here; every non-blank line in the
                            // section becomes a file entry.
                            _fileNames.Add(curLine.Trim());
                            #endregion [FILES] section
                        }
                        else if (optionsSectionFound)
                        {
                            #region [OPTIONS] section
                            // Every option pattern is tried on every line of the section, and a
                            // later matching line overwrites an earlier value. The lazy capture
                            // followed by \s*$ drops trailing spaces from the value.
                            Match match = TOC_Pattern.Match(curLine);
                            if (match.Success)
                            {
                                _hhcFileName = match.Groups["fileName"].Captures[0].Value;
                            }

                            match = index_Pattern.Match(curLine);
                            if (match.Success)
                            {
                                _hhkFileName = match.Groups["fileName"].Captures[0].Value;
                            }

                            match = compiled_Pattern.Match(curLine);
                            if (match.Success)
                            {
                                _chmFileName = match.Groups["fileName"].Captures[0].Value;
                            }

                            match = defaultWindow_Pattern.Match(curLine);
                            if (match.Success)
                            {
                                _defaultWindow = match.Groups["windowName"].Captures[0].Value;
                            }

                            match = defaultTopic_Pattern.Match(curLine);
                            if (match.Success)
                            {
                                _defaultTopic = match.Groups["defaultTopic"].Captures[0].Value;
                            }
                                
                            match = binaryTOC_Pattern.Match(curLine);
                            if (match.Success)
                            {
                                try
                                {
                                    string val = match.Groups["val"].Captures[0].Value;
                                    // Only "Yes" in any letter case counts as true; any other
                                    // value sets the flag to false.
                                    _binaryTOC = string.Compare(val, "Yes", true) == 0;
                                }
                                catch
                                {
                                }
                            }

                            match = binaryIndex_Pattern.Match(curLine);
                            if (match.Success)
                            {
                                try
                                {
                                    string val = match.Groups["val"].Captures[0].Value;
                                    _binaryIndex = string.Compare(val, "Yes", true) == 0;
                                }
                                catch
                                {
                                }
                            }

                            match = language_Pattern.Match(curLine);
                            if (match.Success)
                            {
                                string language = match.Groups["language"].Captures[0].Value;
                                try
                                {
                                    // The hex parse accepts the digits left after the optional
                                    // "0x". A value too large for 32 bits throws, and the previous
                                    // language is kept.
                                    _language = Int32.Parse(language, NumberStyles.AllowHexSpecifier);
                                }
                                catch
                                {
                                }
                            }
                            #endregion [OPTIONS] section
                        }
                        else if (windowsSectionFound)
                        {
                            #region [WINDOW] section

                            // Window lines are passed on whole together with this project.
                            Window.ParseWindowDefinition(this,curLine);
                            #endregion [WINDOW] section
                        }
                        else if ((mapSectionFound) || (aliasSectionFound))
                        {
                            #region [MAP] and [ALIAS] sections
                            // For example "#include ids.h" becomes "ids.h". The directive must
                            // start the trimmed line (case-sensitive), and the one character after
                            // it is skipped before trimming. Other lines are passed to _mapIds as
                            // map or alias entries.
                            string trimmedLine = curLine.Trim();
                            int pos = trimmedLine.IndexOf("#include");
                            if ((pos == 0) && (trimmedLine.Length > "#include".Length))
                            {
                                trimmedLine = trimmedLine.Substring("#include".Length + 1).Trim();
                                if (mapSectionFound)
                                {
                                    _mapIds.AddMapFile(trimmedLine);
                                }
                                else
                                {
                                    _mapIds.AddAliasFile(trimmedLine);
                                }
                            }
                            else if (mapSectionFound)
                            {
                                _mapIds.AddMapLine(trimmedLine);
                            }
                            else
                            {
                                _mapIds.AddAliasLine(trimmedLine);
                            }
                            #endregion [MAP] and [ALIAS] sections
                        }

                        // Check if a new section is starting.
                        if (!filesSectionFound)
                        {
                            // Section headers are checked after the content handlers have run, so
                            // the header line starts the section only for the lines that follow
                            // it.
                            if (filesSection_Pattern.Match(curLine).Success)
                            {
                                filesSectionFound = true;
                            }
                        }
                        if (!optionsSectionFound)
                        {
                            if (optionsSection_Pattern.Match(curLine).Success)
                            {
                                optionsSectionFound = true;
                            }
                        }
                        if (!windowsSectionFound)
                        {
                            if (windowsSection_Pattern.Match(curLine).Success)
                            {
                                windowsSectionFound = true;
                            }
                        }
                        if (!mapSectionFound)
                        {
                            if (mapSection_Pattern.Match(curLine).Success)
                            {
                                mapSectionFound = true;
                            }
                        }
                        if (!aliasSectionFound)
                        {
                            if (aliasSection_Pattern.Match(curLine).Success)
                            {
                                aliasSectionFound = true;
                            }
                        }
                    }
                }

                // Ensures at least one window and a default window, then lets the map ids resolve
                // what was collected.
                FixupWindowDefinitions();
                _mapIds.Process();
            }
            catch (Exception e)
            {
                // The original exception is not kept as the inner exception; only its message and
                // stack trace text are carried over.
                throw new Exception(string.Format(Const.ErrorReadingProjectFile, filePath, e.Message, e.StackTrace));
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
        }         

        /// <summary>
        /// RH problems are reported as warnings rather than exceptions, so the CHM part of the
        /// conversion goes on without the RH data.
        /// </summary>
        private void ParseRHProject()
        {
            if (!_isRoboHelp)
            {
                return;
            }

            if (!File.Exists(_rhPath))
            {
                AddWarning(String.Format(Const.ErrorRHProjectNotFound, _rhPath));
                return;
            }

            _feedback.Invoke(2, 0, string.Empty);
            try
            {
                _rhProject = new RHProject(_rhPath, RHLayoutType.HTMLHelp);
                // The member name Landuage is used as it stands; a value of 0 leaves the
                // project-file language in place.
                if (_rhProject.Landuage != 0)
                {
                    _language = _rhProject.Landuage;
                }
                // A non-empty home page replaces the "Default topic" read from the project file.
                if (_rhProject.HomePage != string.Empty)
                {
                    _defaultTopic = _rhProject.HomePage;
                }
            }
            catch (Exception e)
            {
                AddWarning(String.Format(Const.ErrorParsingRHProject, e.Message));
            }
        }

        /// <summary>
        /// Runs only when ParseRHProject produced a project. It is one of the last steps in
        /// Convert, so the RH data is applied after topics, glossary and attributes exist.
        /// </summary>
        private void ConvertRHProject()
        {
            if (_rhProject == null)
            {
                return;
            }

            _feedback.Invoke(10, 0, string.Empty);
            RHConverter rhConv = new RHConverter();
            rhConv.Convert(this);
        }

        /// <summary>
        /// Prepares the target folders, copies the default CSS file, copies RH files when in RH
        /// mode, and then copies each [FILES] entry that lies inside the project folder. When it
        /// finishes, _fileNames holds the relative paths of the accepted entries, which
        /// ProcessFiles reads next. Virtual so that a derived converter can copy files differently.
        /// </summary>
        protected virtual void CopyFiles()
        {
            // Create Documents directory.
            #region Documents directory
            try
            {
                string destDir = _d2hProject.GetAbsolutePath("Documents");
                if (!Directory.Exists(destDir))
                {
                    Directory.CreateDirectory(destDir);
                }
            }
            catch
            {
            }
            #endregion Documents folder

            // Copy CSS file.
            #region Copy CSS files
            // Copy C1H_Source_short.css from D2H installation directory.
            try
            {
                // File.Copy does not overwrite, so an existing CSS file, like a missing install
                // folder, throws here and is silently ignored.
                string destDir = _d2hProject.GetAbsolutePath("DefaultCSSFiles");
                string destFile = Path.Combine(destDir, "C1H_Source_short.css");
                Directory.CreateDirectory(destDir);

                string d2hInstallDir = D2HProject.GetInstallDirectory();
                string srcFile = Path.Combine(d2hInstallDir, "DefaultCSSFiles\\C1H_Source_short.css");
                File.Copy(srcFile, destFile);
            }
            catch
            {
            }
            #endregion Copy CSS files
        
            // In RH mode the whole project tree is copied first. The [FILES] loop below then finds
            // most destinations already present and skips them.
            if (_isRoboHelp)
            {
                CopyRHFiles(string.Empty);
            }

            // Copy source files.
            #region Copy source files
            StringCollection relPaths = new StringCollection();

            foreach(string file in _fileNames)
            {
                try
                {
                    string origPath = GetAbsolutePath(file);
                    string relPath = GetRelativePath(origPath);
                    // Rejects entries that resolve outside the project folder. For example,
                    // "..\shared\a.htm" gives a relative path starting with "..", is logged and
                    // counted as a warning, and is left out of _fileNames.
                    if (relPath.Length == 0 || Path.IsPathRooted(relPath) || relPath.IndexOf("..") == 0)
                    {
                        Log(Const.LogFileNotInsideProjectDir);
                        Log(" " + file);
                        _warningCount++;
                        continue;
                    }

                    relPaths.Add(relPath);

                    // An empty result means the project cannot map this path into its HTML source
                    // folder; the entry is kept in relPaths but not copied.
                    string destPath = _d2hProject.GetAbsPathInHTMLSource(relPath, false);
                    if (destPath.Length == 0)
                    {
                        continue;
                    }

                    FileInfo fi = new FileInfo(destPath);
                    // An existing destination, usually from the RH copy, is kept as it is.
                    if (fi.Exists)
                    {
                        continue;
                    }
                    string destDir = fi.DirectoryName;

                    try
                    {
                        if (!Directory.Exists(destDir))
                        {
                            Directory.CreateDirectory(destDir);
                        }

                        // Copy errors inside this inner block are swallowed without a warning.
                        // Only failures from path resolution reach the outer catch and are
                        // counted.
                        CopyFile(origPath, destPath);
                    }
                    catch
                    {
                    }
                }
                catch
                {
                    Log(Const.LogCannotCopyFile);
                    Log(" " + file);
                    _warningCount++;
                }
            }

            // From here on _fileNames holds project-relative paths instead of the raw [FILES]
            // lines.
            _fileNames = relPaths;
            #endregion Copy source files
        }

        /// <summary>
        /// Recursively copies the files of one project subfolder (empty string for the root) into
        /// the matching HTML source folder. It skips files with the extensions in
        /// Const.RHFileExtensions, the file eHlpDhtm.js, and subfolders whose names contain '!'.
        /// Errors are swallowed per file, and per folder for listing failures.
        /// </summary>
        private void CopyRHFiles(string dir)
        {
            string destDir = _d2hProject.GetAbsPathInHTMLSource(dir, false);
            if (destDir.Length == 0)
            {
                return;
            }

            try
            {
                if (!Directory.Exists(destDir))
                {
                    Directory.CreateDirectory(destDir);
                }
                string srcDir = Path.Combine(_projectDir, dir);
                string[] files = Directory.GetFiles(srcDir);
                foreach(string file in files)
                {
                    bool skipped = false;
                    FileInfo fi = new FileInfo(file);
                    // Extensions are compared with a leading dot and ignoring case, so an entry
                    // "xpj" skips both "a.XPJ" and "b.xpj".
                    foreach(string erext in Const.RHFileExtensions)
                    {
                        if (string.Compare(fi.Extension, "." + erext, true) == 0)
                        {
                            skipped = true;
                            break;
                        }
                    }
                    if (string.Compare(fi.Name, "eHlpDhtm.js", true) == 0)
                    {
                        skipped = true;
                    }

                    if (!skipped)
                    {
                        try
                        {
                            string destPath = Path.Combine(destDir, fi.Name);
                            CopyFile(fi.FullName, destPath);
                        }
                        catch
                        {
                        }
                    }
                }

                string[] dirs = Directory.GetDirectories(srcDir);
                foreach(string d in dirs)
                {
                    DirectoryInfo di = new DirectoryInfo(d);		
                    // A subfolder whose name contains '!' is not copied, and neither is anything
                    // below it.
                    if (di.Name.IndexOf('!') == -1)
                    {
                        CopyRHFiles(Path.Combine(dir, di.Name));
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies without overwriting, so an existing destination throws, then clears the read-only
        /// attribute. Without that, later saves of converted topics into the copy could fail.
        /// </summary>
        private void CopyFile(string sourcePath, string destPath)
        {
            System.IO.File.Copy(sourcePath, destPath);
            FileAttributes attrs = System.IO.File.GetAttributes(destPath);
            attrs &= ~FileAttributes.ReadOnly;
            System.IO.File.SetAttributes(destPath, attrs);
        }

        /// <summary>
        /// Processes [FILES] entries in list order, so topics are added in that order.
        /// </summary>
        private void ProcessFiles()
        {
            foreach (string path in _fileNames)
			{
                AddFile(path);
			}
        }

        /// <summary>
        /// Adds one file as a topic when it exists in the HTML source folder, has an .htm or .html
        /// extension (any case) and is not already a topic. The topic name is the file name with
        /// dots replaced by underscores, so "intro.htm" becomes "intro_htm".
        /// </summary>
        private void AddFile(string path)
        {
            if (!_exists)
            {
                return;
            }

            path = _d2hProject.GetAbsPathInHTMLSource(path);
            if (path.Length == 0)
            {
                return;
            }

            FileInfo fi;
            try
            {
                fi = new FileInfo(path);
                if (!fi.Exists)
                {
                    return;
                }
            }
            catch
            {
                return;
            }

            string ext = fi.Extension;
            if ((string.Compare(ext, ".htm", true) != 0)
                && (string.Compare(ext, ".html", true) != 0)
                )
            { 
                return;
            }

            path = _d2hProject.GetRelPathInHTMLSource(path);
            if (path.Length == 0)
            {
                return;
            }

            // The lookup by relative path keeps files already added by the TOC import from being
            // added twice.
            if (_d2hProject.Topics.FindByPath(path) == null)
            {
                _d2hProject.AddTopic(fi.Name.Replace('.', '_'), path, 
                    1, null, 11);
            }
            
        }      
        #endregion Private methods

        #region Parsing Related Code
        /// <summary>
        /// Loads the contents file as an HTML document and builds the TOC tree from its body. A
        /// missing setting or file throws, which Convert wraps. A document without a body yields
        /// null instead of a tree.
        /// </summary>
        private TOCItem GetTOC(string fileName)
        {
            if (fileName.Length == 0)
            {
                throw new Exception(Const.ErrorNoTOC);
            }

            fileName = GetAbsolutePath(fileName);
            if (!File.Exists(fileName))
            {
                throw new Exception(String.Format(Const.ErrorTOCFileNotFound, fileName));                
            }

            HTMLDocument doc = new HTMLDocument(fileName, true, false, false, false);
            try
            {
                IHTMLDocument2 htmlDoc = doc.Doc;

                IHTMLDOMNode body = htmlDoc.GetBody() as IHTMLDOMNode;
                if (body == null)
                {
                    return null;
                }

                return GetTOCItems(body, null, null);
            }
            finally
            {
                ((IDisposable)doc).Dispose();
            }
        }

        /// <summary>
        /// Like GetTOC, but for the index file; after the tree is built, each item's topic
        /// references are resolved through ProcessTopics.
        /// </summary>
        private IndexItem GetIndex(string fileName)
        {
            fileName = GetAbsolutePath(fileName);
            if (!File.Exists(fileName))
            {
                throw new Exception(String.Format(Const.ErrorIndexFileNotFound, fileName));                
            }

            HTMLDocument doc = new HTMLDocument(fileName, true, true, false, false);
            try
            {
                IHTMLDocument2 htmlDoc = doc.Doc;

                IHTMLDOMNode body = htmlDoc.GetBody() as IHTMLDOMNode;
                if (body == null)
                {
                    return null;
                }

                IndexItem index = GetIndexItems(body, null, null, true);
                if (index != null)
                {
                    index.ProcessTopics();
                }
                
                return index;
            }
            finally
            {
                ((IDisposable)doc).Dispose();
            }
        }

        /// <summary>
        /// Reduces a link value to a plain path: it URL-decodes with the default encoding, strips
        /// the compiled-file prefix, trims, and cuts at the first '#' unless '#' is the first
        /// character. For example, with _chmFileName "help.chm", "ms-its:help.chm::/a%20b.htm#s1"
        /// becomes "a b.htm", while "#top" stays "#top".
        /// </summary>
        private string TrimURL(string path)
        {
            path = HttpUtility.UrlDecode(path, Encoding.Default);

            path = StripCHMProtocol(path, false);
            path = path.Trim();
            int pos = path.IndexOf('#');
            int posSlash = pos;
            if ((pos != -1) && (posSlash != 0))
            {
                path = path.Substring(0, posSlash);
            }
            return path.Trim();
        }

        /// <summary>
        /// Removes chm:// prefix from source path
        /// </summary>
        /// <param name="path">source path</param>
        /// <param name="addFileProtocol">Specifies whether file protocol should be added</param>
        /// <returns></returns>
        private string StripCHMProtocol(string path, bool addFileProtocol)
        {
            // The prefix search ignores case and may start anywhere in the string, so everything
            // up to and including "help.chm::/" is dropped; for example
            // "mk:@MSITStore:help.chm::/a.htm" becomes "a.htm". An empty _chmFileName leaves "::/"
            // as the prefix.
            int pos;
            string prefix = _chmFileName + "::/";
            if ((pos = path.ToUpper().IndexOf(prefix.ToUpper())) != -1)
            {
                path = (addFileProtocol ? "file://" : String.Empty) 
                    + path.Substring(pos + prefix.Length);
            }
            return path;
        }

        /// <summary>
        /// Resolves an anchor href to a topic in the target project. When stripAnchor is false, any
        /// URL that still contains '#' after the compiled-file prefix is removed gives null. The
        /// URL must then parse as an absolute file URI; anything else, including parse errors, also
        /// gives null.
        /// </summary>
        private Topic GetTopicByURL(string url, string fileDir, bool stripAnchor)
        {
            try
            {
                if (url == null || url.Length == 0)
                {
                    return null;
                }

                string newURL = StripCHMProtocol(url, true);
                if (!stripAnchor && newURL.IndexOf('#') != -1)
                {
                    return null;
                }

                newURL = TrimURL(newURL);
                Uri uri = new Uri(newURL, true);
                if (!uri.IsFile)
                {
                    return null;
                }
                string path = uri.LocalPath;
                if (newURL != url && path.Length > 2 && path.Substring(0, 2) == @"\\")
                {
                    path = path.Substring(2);
                }

                return TopicByRelPath(path, fileDir);
            }
            catch
            {
                return null;
            }
        }    

        /// <summary>
        /// Works only in RH mode and only for BSSCPopup hrefs. The captured file name is trimmed
        /// like any other link and resolved relative to the current file's folder.
        /// </summary>
        private Topic GetPopupTopicByURL(string url, string fileDir)
        {
            if (url == null || url.Length == 0)
            {
                return null;
            }

            if (!_isRoboHelp)
            {
                return null;
            }

            Match match = _popupRegex.Match(url);
            if (!match.Success)
            {
                return null;
            }
            string path = match.Groups["fileName"].Captures[0].Value;
            path = TrimURL(path);

            return TopicByRelPath(path, fileDir);
        }

        /// <summary>
        /// Handles RH expanding-text, drop-down and glossary-term anchors whose href calls
        /// kadovTextPopup. A true result means the anchor belongs to this kind and ConvertAnchors
        /// must not treat it further, even when nothing could be converted. False means "not this
        /// kind", or an error, and lets the next converter try. The hidden text lives in a div
        /// whose id is given by the anchor's x-use-popup attribute.
        /// </summary>
        private bool ConvertExpandSpot(HTMLDocument doc, IHTMLAnchorElement anchor, string fileDir)
        {
            try
            {
                if (!_isRoboHelp)
                {
                    return false;
                }

                string hrefVal = anchor.GetHref();
                if (hrefVal == null || hrefVal.Length == 0) 
                {
                    return false;
                }
                hrefVal = HttpUtility.UrlDecode(hrefVal, Encoding.Default);

                Match match = _expandRegex.Match(hrefVal);
                if (!match.Success)
                {
                    return false;
                }

                IHTMLElement aElem = anchor as IHTMLElement;

                string className = aElem.GetClassName();
                if (className == null || className.Length == 0)
                {
                    return false;
                }

                // Class names are compared ignoring case; any other class leaves the anchor to the
                // later converters.
                bool isExpandSpot = string.Compare(className, "expandspot", true) == 0;
                bool isDropDownSpot = string.Compare(className, "dropspot", true) == 0;
                bool isGlossTerm = string.Compare(className, "glossterm", true) == 0;

                if (!isExpandSpot && !isDropDownSpot && !isGlossTerm)
                {
                    return false;
                }

                string id = doc.GetAttribute(aElem, "x-use-popup") as string;
                if (id == null || id.Length == 0)
                {
                    // A matching anchor without a popup reference is still claimed, so it is left
                    // untouched rather than turned into a plain link.
                    return true;
                }
                    
                // The reference may be written as "#id"; the div lookup needs the bare id.
                if (id[0] == '#')
                {
                    id = id.Substring(1);
                }

                IHTMLElementCollection col = doc.Doc.GetAll().Tags("div") as IHTMLElementCollection;
                if (col == null)
                {
                    return true;
                }

                IHTMLElement expElem = col.Item(id, 0) as IHTMLElement;
                if (isGlossTerm)
                {
                    // A glossary term becomes a popup span whose tag is "gloss_" plus the anchor
                    // text. This matches the link tags that ConvertGlossary gives to glossary
                    // entries. The term's hidden div is removed as well.
                    string text = aElem.GetInnerText();
                    if (text != null && text.Trim() != string.Empty)
                    {
                        string chmGlossaryProperie = "|tag=gloss_" + text;
                        ConvertSpot(doc, anchor, "C1HPopup", chmGlossaryProperie, true);
                    }
                    doc.DeleteElement(aElem, false);
                    if (expElem != null)
                    {
                        doc.DeleteElement(expElem, true);
                    }
                    return true;
                }
                if (expElem == null)
                {
                    return true;
                }

                if (isExpandSpot)
                {
                    // The expand text is inserted as a span right after the anchor. Paths inside
                    // the inserted HTML are then made relative to the topic's folder.
                    string expandText = RHScript.GetExpandText(expElem);
                    if (expandText.Length == 0)
                    {
                        return true;
                    }

                    string newHtml = "<span class=C1HExpandText>" + expandText + "</span>";
                    aElem.InsertAdjacentHTML("afterEnd", newHtml);
                    doc.MakePathsRelativeAfterEnd(aElem, fileDir);
                }
                    
                if (isDropDownSpot)
                {
                    // Drop-down text goes into a div after the paragraph that encloses the anchor;
                    // without such a paragraph the anchor is left as it is.
                    IHTMLElement parent = RHScript.FindParentParagraph(aElem);
                    if (parent == null)
                    {
                        return true;
                    }

                    string newHtml = "<div class=C1HDropdownText>" + expElem.GetInnerHTML() + "</div>";

                    parent.InsertAdjacentHTML("afterEnd", newHtml);
                    doc.MakePathsRelativeAfterEnd(parent, fileDir);
                }

                if (isExpandSpot || isDropDownSpot)
                {
                    // The anchor's content is wrapped in a span with the inline style, and the
                    // now-copied popup div is deleted.
                    ConvertSpot(doc, anchor, isExpandSpot ? "C1HInlineExpand" : "C1HInlineDropdown");

                    doc.DeleteElement(expElem, true);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Wraps without properties.
        /// </summary>
        private IHTMLElement ConvertSpot(HTMLDocument doc, IHTMLAnchorElement anchor,
            string style)
        {
            return ConvertSpot(doc, anchor, style, String.Empty, false);
        }

        /// <summary>
        /// Properties go in as a hidden span, because the attribute form is off in this overload.
        /// </summary>
        private IHTMLElement ConvertSpot(HTMLDocument doc, IHTMLAnchorElement anchor,
            string style, string properties)
        {
            return ConvertSpot(doc, anchor, style, properties, false);
        }
            
        /// <summary>
        /// Uses applyElement with "inside" so that the new span wraps the anchor's content inside
        /// the anchor. It then removes the anchor element and returns the span, which callers keep
        /// using for text and properties.
        /// </summary>
        private IHTMLElement ConvertSpot(HTMLDocument doc, IHTMLAnchorElement anchor,
            string style, string properties, bool propertiesInAttribute)
        {
            IHTMLElement2 elem2 = (IHTMLElement2)anchor;

            IHTMLElement linkElem = doc.Doc.CreateElement("span");

            elem2.ApplyElement(linkElem, "inside");
            linkElem.SetClassName(style);
            SetSpotProperties(linkElem, properties, propertiesInAttribute);

            doc.DeleteElement((IHTMLElement)anchor, false);
            return linkElem;
        }

        private void SetSpotProperties(IHTMLElement element, string properties)
        {
            SetSpotProperties(element, properties, false);
        }

        /// <summary>
        /// Writes link properties in one of two forms. In attribute form, the leading '|'
        /// characters are trimmed, so "|tag=intro" becomes d2hml="tag=intro". Otherwise the text is
        /// appended as a hidden span at the end of the element's content. Null or empty properties
        /// change nothing.
        /// </summary>
        private void SetSpotProperties(IHTMLElement element, string properties, bool propertiesInAttribute)
        {
            if (properties == null || properties == String.Empty)
            {
                return;
            }

            if (propertiesInAttribute)
            {
                properties = properties.TrimStart("|".ToCharArray());
                element.SetAttribute("d2hml", properties, 0);
                return;
            }

            properties = "<span style=\"display:none\">" + properties + "</span>";
            element.InsertAdjacentHTML("beforeEnd", properties);
        }

        /// <summary>
        /// Turns an RH text-popup anchor (class popupspot) into an inline popup. The popup text is
        /// taken from the href up to the first unescaped quote, with backslash escapes resolved. It
        /// is inserted after the anchor in a span, and the anchor's content is wrapped in a span.
        /// Outside RH mode, or for anything unexpected, it returns false so that ConvertAnchors
        /// goes on.
        /// </summary>
        private bool ConvertTextPopupSpot(HTMLDocument doc, IHTMLAnchorElement anchor,
            string fileDir) 
        {
            try
            {
                if (!_isRoboHelp)
                {
                    return false;
                }

                string hrefVal = anchor.GetHref();
                if (hrefVal == null || hrefVal.Length == 0) 
                {
                    return false;
                }
                hrefVal = HttpUtility.UrlDecode(hrefVal, Encoding.Default);

                IHTMLElement elem = anchor as IHTMLElement;
                string className = elem.GetClassName();
                if (className == null || className.Length == 0)
                {
                    return false;
                }                 
                
                if (String.Compare(className, "popupspot", true) != 0)
                {
                    return false;
                }
                
                Match match = _textPopupRegex.Match(hrefVal);
                if (!match.Success)
                {
                    return false;
                }
                string text = match.Groups["text"].Captures[0].Value;
                if (text == null)
                {
                    return false;
                }

                text = text.Trim();
                if (text.Length == 0)
                {
                    return false;
                }
               
                StringBuilder sb = new StringBuilder();
                bool bslashed = false;
                // A backslash is dropped and the next character is kept literally, and an
                // unescaped quote ends the text. For example "It\'s here')" gives "It's here". A
                // double backslash yields one backslash.
                for (int i = 0; i < text.Length; i++) 
                {
                    char c = text[i];

                    bool skip = false;
                    if (!bslashed && c == '\\') 
                    {
                        skip = true;
                    }
                    if (!bslashed && c == '\'') 
                    {
                        break;
                    }
                    if (!skip) 
                    {
                        sb.Append(c);
                    }
                    bslashed = (!bslashed && c == '\\');
                }
        
                string text2 = sb.ToString().Trim();
                if (text2.Length == 0)
                {
                    return false;
                }
    
                // The collected text is inserted as HTML, so any markup it contains stays markup.
                string newHtml = "<span class=C1HPopupText>" + text2 + "</span>";
                elem.InsertAdjacentHTML("afterEnd", newHtml);
                doc.MakePathsRelativeAfterEnd(elem, fileDir);
        
                ConvertSpot(doc, anchor, "C1HInlinePopup");
                return true;      
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the control recorded for the current file whose Click the href calls; the id is
        /// lower-cased to match the _hhctrls keys.
        /// </summary>
        private HHControl GetHHControlByUrl(string url)
        {
            if (url == null || url.Length == 0)
            {
                return null;
            }

            Match match = _hhctrlClickRegex.Match(url);
            if (!match.Success)
            {
                return null;
            }
            string id = match.Groups["id"].Captures[0].Value;
            return _hhctrls[id.ToLower()] as HHControl;
        }

        /// <summary>
        /// Normalizes '/' to the platform separator, resolves relative paths against the linking
        /// file's folder, converts the result to a path relative to the project's HTML source and
        /// looks up the topic. A null result means the target is not a topic.
        /// </summary>
        private Topic TopicByRelPath(string path, string fileDir)
        {
            path = path.Replace('/', Path.DirectorySeparatorChar);
            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(fileDir, path);
            }
            path = _d2hProject.GetRelPathInHTMLSource(path);

            return _d2hProject.Topics.FindByPath(path);
        }

        /// <summary>
        /// Builds the TOC tree by walking the DOM. Each li starts a new item under the current
        /// parent. A ul makes the latest li the parent from that point on. Param elements set Name,
        /// Local and WindowName on the latest li. Because it works on document order rather than
        /// strict nesting, the usual pattern of an li followed by its nested ul produces the
        /// expected hierarchy.
        /// </summary>
        private TOCItem GetTOCItems(IHTMLDOMNode node, TOCItem parent, 
            TOCItem lastChild)
        {
            if (node == null || !node.HasChildNodes())
            {
                return parent;
            }

            for (IHTMLDOMNode child = node.GetFirstChild(); child != null; 
                child = child.GetNextSibling()) 
            {
                IHTMLElement el = child as IHTMLElement;
                // The first child that is not an element, such as a text node, ends the scan of
                // this level at once.
                if (el == null)
                {
                    return parent;
                }

                if (string.Compare(el.GetTagName(), "li", true) == 0) 
                {
                    lastChild = new TOCItem(parent);
                }

                else if (string.Compare(el.GetTagName(), "ul", true) == 0) 
                {
                    parent = lastChild;
                    // A ul before any li creates a parentless item. At body level this becomes the
                    // root that GetTOC returns.
                    if (parent == null)
                    {
                        parent = new TOCItem(parent);
                    }
                }

                else if (lastChild != null
                    && string.Compare(el.GetTagName(), "param", true) == 0) 
                {
                    IHTMLParamElement paramElem = (IHTMLParamElement)el;
                    if (string.Compare(paramElem.GetName(), "Name", true) == 0)
                    {
                        // Titles are cut to 255 characters and logged when cut.
                        lastChild.Title = TruncateForDB(paramElem.GetValue());
                    }
                    else if (string.Compare(paramElem.GetName(), "Local", true) == 0)
                    {
                        lastChild.Path = TrimURL(paramElem.GetValue());
                    }
                    else if (string.Compare(paramElem.GetName(), "WindowName", true) == 0)
                    {
                        lastChild.WindowName = paramElem.GetValue();
                    }
                } 

                // Keeps _tocDepth at the highest level seen so far.
                if (lastChild != null)
                {
                    int level = lastChild.Level;
                    if (_tocDepth < level)
                    {
                        _tocDepth = level;
                    }
                } 
      
                GetTOCItems(child, parent, lastChild);
            }

            return parent;
        }

        /// <summary>
        /// Builds the index tree the same way as GetTOCItems. firstNameParam decides whether a
        /// "Name" param is the keyword or a display title. The first Name in an li is the keyword
        /// unless a Keyword param came before it, and later Names become display titles. Each Local
        /// param adds one path.
        /// </summary>
        private IndexItem GetIndexItems(IHTMLDOMNode node, 
                                        IndexItem parent, IndexItem lastChild, bool firstNameParam)
        {
            if (node == null || !node.HasChildNodes())
            {
                return parent;
            }

            for (IHTMLDOMNode child = node.GetFirstChild(); child != null; 
                child = child.GetNextSibling()) 
            {
                IHTMLElement el = child as IHTMLElement;
                if (el == null)
                {
                    return parent;
                }

                if (string.Compare(el.GetTagName(), "li", true) == 0) 
                {
                    lastChild = new IndexItem(parent, _d2hProject);
                    firstNameParam = true;
                }

                else if (string.Compare(el.GetTagName(), "ul", true) == 0) 
                {
                    parent = lastChild;
                    if (parent == null)
                    {
                        parent = new IndexItem(parent, _d2hProject);
                    }
                }

                else if (lastChild != null
                    && string.Compare(el.GetTagName(), "param", true) == 0) 
                {
                    IHTMLParamElement paramElem = (IHTMLParamElement)el;

                    // Parameter names are compared as prefixes ignoring case, so a name such as
                    // "Keyword2" is treated as Keyword.
                    if (string.Compare(paramElem.GetName(), 0, "Keyword", 0, "Keyword".Length, true) == 0)
                    {
                        lastChild.Keyword = paramElem.GetValue();
                        firstNameParam = false;
                    }
                    else if (string.Compare(paramElem.GetName(), 0, "Name", 0, "Name".Length, true) == 0)
                    {
                        if (firstNameParam)
                        {
                            lastChild.Keyword = paramElem.GetValue();
                        }
                        else
                        {
                            lastChild.DisplayTitles.Add(TruncateForDB(paramElem.GetValue()));                            
                        }

                        firstNameParam = false;
                    }
                    else if (string.Compare(paramElem.GetName(), 0, "Local", 0, "Local".Length, true) == 0)
                    {
                        lastChild.Paths.Add(TrimURL(paramElem.GetValue())); 
                    }
                } 
      
                GetIndexItems(child, parent, lastChild, firstNameParam);
            }

            return parent;
        }
        #endregion Parsing Related Code

        #region File Conversion Related Code
        /// <summary>
        /// Converts every topic file in the project except those whose path starts with "_D2H_".
        /// Each document is opened, converted by ConvertFile, written back only if something
        /// changed, and disposed. cur counts every topic, skipped ones included, and is sent as the
        /// progress value with stage -1.
        /// </summary>
        internal void ConvertFiles()
        {
            int cur = 0;
            foreach (Topic topic in _d2hProject.Topics.Values)
            {
                if (!topic.Path.StartsWith("_D2H_"))
                {
                    string filePath = _d2hProject.GetAbsPathInHTMLSource(topic.Path);
                    if (filePath.Length == 0)
                    {
                        continue;
                    }

                    HTMLDocument doc = CreateHTMLDocument(filePath, false, true, true, true);
                    try
                    {
                        if (doc.Doc != null)
                        {
                            bool changed = ConvertFile(filePath, topic, doc);
                            _feedback.Invoke(-1, cur, String.Empty);
                            if (_cancel)
                            {
                                return;
                            }

                            // Files that needed no change are not rewritten, so they keep their
                            // original bytes and timestamps.
                            if (changed)
                            {
                                _feedback.Invoke(-1, cur, 
                                    Const.LogProcessingFile + topic.Path);
                                if (_cancel)
                                {
                                    return;
                                }

                                WriteFile(doc, filePath);
                            }
                        }
                    }
                    finally
                    {
                        ((IDisposable)doc).Dispose();
                    }
                }

                cur++;
            }
        }

        /// <summary>
        /// Saves through the document's IPersistFile interface. ConvertGlossary uses this; topic
        /// files go through WriteFile instead.
        /// </summary>
        protected virtual void SaveFile(HTMLDocument doc, string filePath)
        {
            UCOMIPersistFile persFile = ((UCOMIPersistFile)doc.Doc);

            persFile.Save(filePath, false);
        }

        /// <summary>
        /// Virtual so that a derived converter can choose how topic files are written.
        /// </summary>
        protected virtual void WriteFile(HTMLDocument doc, string filePath)
        {
            doc.SaveFile(filePath);
        }

        /// <summary>
        /// Creates or overwrites path with an empty HTML 4.0 page and a windows-1252 content-type
        /// meta tag. The title argument is not written.
        /// </summary>
        public virtual void CreateEmptyFile(string path, string title)
        {
 	        Stream output = File.Open(path, FileMode.Create, FileAccess.Write);
            StreamWriter writer = new StreamWriter(output, Encoding.Default);
            try
            {
                writer.Write("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n" +
                    "<HTML>\r\n" +
                    "<HEAD>\r\n" +
                    "<META http-equiv=Content-Type content=\"text/html; charset=windows-1252\">\r\n" +
                    "</HEAD>\r\n" +
                    "<BODY>\r\n" +
                    "</BODY></HTML>");
            }
            finally
            {
                writer.Close();
            }
        }

        /// <summary>
        /// RH mode only. In a first pass it removes comment nodes: designer-control metadata
        /// always, and, outside scripts, comments containing "=====" or a separate kadov token. In
        /// a second pass it removes inline scripts that define kadov helpers and external scripts
        /// that load ehlpdhtm.js. Matches are collected first and deleted after each pass, so
        /// deleting does not disturb the live collection being indexed.
        /// </summary>
        internal bool ClearFile(HTMLDocument doc)
        {
            if (!_isRoboHelp)
            {
                return false;
            }

            bool res = false;

            ArrayList elsToDelete = new ArrayList();
            IHTMLElementCollection els = doc.Doc.GetAll().Tags("!") as IHTMLElementCollection;
            int count = els == null ? 0 : els.GetLength();
            for (int i = 0; i < count; i++)
            {
                try
                {
                    IHTMLElement el = (IHTMLElement)els.Item(i, i);
                    string html = el.GetInnerHTML();
                    if (html == null || html.Length == 0)
                    {
                        continue;
                    }

                    bool insideScript = false;
                    // Walks up the ancestors so that comments inside SCRIPT blocks, often used to
                    // hide script code, are not removed for the "=====" or kadov tests.
                    for(IHTMLElement parent = el.GetParentElement(); !insideScript && parent != null; parent = parent.GetParentElement())
                    {
                        if (string.Compare(parent.GetTagName(), "SCRIPT", true) == 0)
                        {
                            insideScript = true;
                        }
                    }
                    
                    if (_designerControlRegex.IsMatch(html))
                    {
                        elsToDelete.Add(el);
                        continue;
                    }
                    else if (!insideScript)
                    {
                        if (html.IndexOf("=====") != -1 ||
                            _kadovIsolatedRegex.IsMatch(html))
                        {
                            elsToDelete.Add(el);
                            continue;
                        }
                    }

                }
                catch
                {
                }
            }

            foreach (IHTMLElement el in elsToDelete)
            {
                try
                {
                    doc.DeleteElement(el, false);
                    res = true;
                }
                catch
                { 
                }
            }
            elsToDelete.Clear();

            els = doc.Doc.GetAll().Tags("SCRIPT") as IHTMLElementCollection;
            count = els == null ? 0 : els.GetLength();
            for (int i = 0; i < count; i++)
            {
                try
                {
                    IHTMLScriptElement scrEl = (IHTMLScriptElement)els.Item(i, i);
                    IHTMLElement el = (IHTMLElement)scrEl;

                    string src = scrEl.GetSrc();
                    if (src == null || src.Length == 0)
                    {
                        string text = scrEl.GetText();
                        string html = el.GetInnerHTML();
                        bool removed = false;
                        // Both the script text and its inner HTML are checked, because either may
                        // be the one that holds the code. An inline script without any of the four
                        // kadov names is kept.
                        foreach (string str in new string[] { text, html })
                        {
                            if (str.IndexOf("kadov") != -1)
                            {
                                if (_kadovInitRegex.IsMatch(str)
                                    || _kadovTextRegex.IsMatch(str)
                                    || _kadovRegisterRegex.IsMatch(str)
                                    || _kadovFileRegex.IsMatch(str))
                                {
                                    elsToDelete.Add(el);
                                    removed = true;
                                    break;
                                }
                            }
                        }

                        if (!removed)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (_rhEhlpdhtmJsRegexp.IsMatch(src))
                        {
                            elsToDelete.Add(el);
                            continue;
                        }
                    }
                }
                catch
                {
                }
            }

            foreach (IHTMLElement el in elsToDelete)
            {
                try
                {
                    doc.DeleteElement(el, false);
                    res = true;
                }
                catch
                { 
                }
            }

            return res;
        }

        protected virtual HTMLDocument CreateHTMLDocument(string fileName, bool suppressSitemap, 
            bool nonUniqueParams, bool passivateHHCtrl, bool changeFileInPlace)
        {
            return new HTMLDocument(fileName, suppressSitemap, nonUniqueParams, 
                passivateHHCtrl, changeFileInPlace);
        }

        /// <summary>
        /// Converts one topic file. It adds a link to the default CSS, relative to the file's
        /// folder, and then runs ConvertMetaTags and ProcessFile. It returns false without changing
        /// anything if the file no longer exists or its path cannot be read.
        /// </summary>
        private bool ConvertFile(string filePath, Topic topic, HTMLDocument doc)
        {
            string fileDir;
            string baseName;
            FileInfo fileInfo;
            try
            {
                fileInfo = new FileInfo(filePath);
                if (!fileInfo.Exists)
                {
                    return false;
                }
                fileDir = fileInfo.DirectoryName;
                baseName = Path.ChangeExtension(fileInfo.Name, null);
            }
            catch
            {
                return false;
            }

            bool changed = false;

            string defCSSPath = _d2hProject.GetAbsolutePath("DefaultCSSFiles\\C1H_Source_short.css");
            // For example, a topic in "D:\out\HTML\sub" with the CSS in "D:\out\DefaultCSSFiles"
            // gets the link "..\..\DefaultCSSFiles\C1H_Source_short.css".
            defCSSPath = GetRelativePath(defCSSPath, fileDir);
            try
            {
                if (doc.AddStyleSheet(defCSSPath, "_d2hDefaultCSS"))
                {
                    changed = true;
                }
            }
            catch
            {
            }

            try
            {
                if (ConvertMetaTags(topic, doc, baseName, fileDir))
                {
                    changed = true;
                }

                if (ProcessFile(topic, string.Empty, fileDir, doc))
                {
                    changed = true;
                }
            }
            catch
            {
            }

            return changed;
        }

        /// <summary>
        /// Handles the head's meta tags. In RH mode a topic-id or topicid meta supplies the topic's
        /// ASCII name; otherwise the file's base name is used. MS-HKWD and MS-HAID metas become
        /// hidden keyword or group paragraphs at the top of the body and are registered with the
        /// project. An RH "template" meta inserts the template's header and footer.
        /// </summary>
        private bool ConvertMetaTags(Topic topic, HTMLDocument doc, string fileBaseName, string fileDir)
        {
            bool changed = false;

            try
            {
                string name = fileBaseName;

                IHTMLElementCollection metas = doc.Doc.GetAll().Tags("meta") as IHTMLElementCollection;

                // The metas are copied into a list first, because the loop deletes meta elements
                // and would otherwise shift the live collection.
                ArrayList metaList = new ArrayList();
                for (int i = 0; i < metas.GetLength(); i++)
                {
                    metaList.Add(metas.Item(i, i));
                }

                foreach (IHTMLMetaElement meta in metaList)
                {
                    string metaName = meta.GetName();

                    if (_isRoboHelp)
                    {
                        if (string.Compare(metaName, "topic-id", true) == 0
                            ||
                            string.Compare(metaName, "topicid", true) == 0
                            )
                        {
                            string topicId = meta.GetContent();
                            try
                            {
                                if (topicId != null && topicId.Length > 0)
                                {
                                    // Only the file-name part of the id is used, without its
                                    // extension. For example "topics/intro.htm" gives the name
                                    // "intro".
                                    FileInfo fi = new FileInfo(topicId);
                                    name = Path.ChangeExtension(fi.Name, null);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    bool isKw = string.Compare(metaName, "MS-HKWD", true) == 0;
                    bool isGroup = string.Compare(metaName, "MS-HAID", true) == 0;

                    if (isKw || isGroup)
                    {
                        string kwg = meta.GetContent();
                        if (kwg==null)
                            continue;
                        kwg = kwg.Trim();
                        if (kwg.Length == 0)
                        {
                            continue;
                        }

                        changed = true;

                        IHTMLElement kwgElem = doc.Doc.CreateElement("p");
                        IHTMLElement2 body = doc.Doc.GetBody() as IHTMLElement2;
                        // Each paragraph is inserted at the start of the body, so several keyword
                        // or group metas end up in reverse order.
                        body.InsertAdjacentElement("afterBegin", kwgElem);
                        kwgElem.SetClassName(isKw ? "C1HIndexInvisible" : "C1HGroupInvisible");
                        kwgElem.SetInnerText((isKw ? "|keyword=" : "|group=") + EscapeProperties(kwg));
                        doc.DeleteElement((IHTMLElement)meta, true);

                        if (isKw)
                        {
                            _d2hProject.AddKeyword(kwg, topic);
                        }
                        else
                        {
                            _d2hProject.AddGroup(kwg, topic);
                        }
                    }

                    if (_isRoboHelp && string.Compare(metaName, "template", true) == 0)
                    {
                        string templateName = meta.GetContent();
                        RHTemplate rhTemplate = _templates.GetTemplate(templateName);
                        if (rhTemplate != null)
                        {
                            IHTMLElement newBody = doc.Doc.GetBody();
                            IHTMLDOMNode nodeBody = newBody as IHTMLDOMNode;

                            string headerHtml = rhTemplate.GetHeaderHtml();
                            if (headerHtml.Length != 0)
                            {
                                // Header HTML goes first in the body and footer HTML last. The
                                // inserted block's paths are rewritten relative to the topic's
                                // folder, based on the HTML source folder.
                                newBody.InsertAdjacentHTML("afterBegin", headerHtml);
                                IHTMLElement headerElem = nodeBody.GetFirstChild() as IHTMLElement;
                                if (headerElem != null)
                                {
                                    doc.MakePathsRelative(headerElem, fileDir, _d2hProject.HtmlSourceDir);
                                }
                            }
                            string footerHtml = rhTemplate.GetFooterHtml();
                            if (footerHtml.Length != 0)
                            {
                                newBody.InsertAdjacentHTML("beforeEnd", footerHtml);
                                IHTMLElement footerElem = nodeBody.GetLastChild() as IHTMLElement;
                                if (footerElem != null)
                                {
                                    doc.MakePathsRelative(footerElem, fileDir, _d2hProject.HtmlSourceDir);
                                }
                            }
                        }
                    }
                }
                if (name != null && name.Length > 0)
                {
                    _d2hProject.SetTopicAsciiName(topic, name);
                }
            }
            catch
            {
            }

            return changed;
        }

        /// <summary>
        /// Converts each anchor in the file. It tries, in this order: expand or drop-down spots,
        /// text popups, links to a topic, BSSCPopup links, and calls to a recorded help control.
        /// Anchors matching none of these are left as they are. The anchors are copied into a list
        /// first because converting removes anchor elements from the document.
        /// </summary>
        private bool ConvertAnchors(Topic topic, string fileDir, HTMLDocument doc)
        {
            IHTMLElementCollection anchors = doc.Doc.GetAll().Tags("a") as IHTMLElementCollection;
            if (anchors == null)
            {
                return false;
            }

            bool changed = false;

            ArrayList anchorList = new ArrayList();
            for(int i = 0; i < anchors.GetLength(); i ++)
            {
                anchorList.Add(anchors.Item(i, i));
            }

            foreach(IHTMLAnchorElement a in anchorList)
            {
                try
                {
                    if (ConvertExpandSpot(doc, a, fileDir))
                    {
                        continue;
                    }

                    if (ConvertTextPopupSpot(doc, a, fileDir))
                    {
                        continue;
                    }

                    AnchorType anchorType = AnchorType.None;
                    HHControl hhCtrl = null;
                    
                    // try to guess 'styles' of the link - jump, popup, klink, or alink
                    Topic topicByURL = GetTopicByURL(a.GetHref(), fileDir, false); 
                    // A plain jump wins over a popup, which wins over a control link. A URL that
                    // still contains '#' never counts as a topic link here.
                    if (topicByURL != null)
                    {
                        anchorType = AnchorType.TopicLink;
                    }
                    else
                    {
                        topicByURL = GetPopupTopicByURL(a.GetHref(), fileDir); 
                        if (topicByURL != null)
                        {
                            anchorType = AnchorType.PopupLink;
                        }
                        else
                        {
                            hhCtrl = GetHHControlByUrl(a.GetHref());
                            if (hhCtrl != null)
                            {
                                anchorType = hhCtrl.AnchorType;
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }

                    // convert the link into the link with appropriate style
                    string displayStyle, linkProperties;
                    switch(anchorType)
                    {
                        case AnchorType.TopicLink:
                            displayStyle = "C1HJump";
                            linkProperties = "|tag=" + EscapeProperties(topicByURL.LinkTag);
                            break;
                        case AnchorType.PopupLink:
                            displayStyle = "C1HPopup";
                            linkProperties = "|tag=" + EscapeProperties(topicByURL.LinkTag);
                            break;
                        case AnchorType.KLink:
                            displayStyle = "C1HKeywordLink";
                            // Keywords is already escaped and '+'-joined by ConvertHHCtrls, so it
                            // is not escaped again.
                            linkProperties = "|keyword=" + hhCtrl.Keywords;
                            break;
                        case AnchorType.ALink:
                            displayStyle = "C1HGroupLink";
                            linkProperties = "|group=" + hhCtrl.Keywords;
                            break;
                        default:
                            continue;
                    }

                    changed = true;

                    IHTMLElement newLink = ConvertSpot(doc, a, displayStyle);

                    // Save the original link text because it
                    // could be overwritten by following line
                    string txt = newLink.GetInnerText();
                    // add display properties to the link if necessary
                    if (txt == null
                        || 
                        (anchorType != AnchorType.TopicLink && anchorType != AnchorType.PopupLink)
                        || 
                        (Topic.GetLinkTag(txt) != topicByURL.LinkTag))
                    {
                        // For jumps and popups the properties are written only when the link text
                        // does not already give the target's link tag. Keyword and group links
                        // always get them.
                        SetSpotProperties(newLink, linkProperties, true);
                    }
                }
                catch
                {
                }
            }

            return changed;
        }

        /// <summary>
        /// Converts two kinds of object elements, told apart by the class id after any "clsid:"
        /// prefix. For the HHCtrlGuid kind, keyword and "alink name" params become hidden keyword
        /// or group spans before the object, and the object is deleted. For the HHInlineCtrlGuid
        /// kind, command, button, text and item params produce a keyword or group link. It also
        /// records the control's id in _hhctrls for ConvertAnchors. Any other object stays
        /// untouched.
        /// </summary>
        private bool ConvertHHCtrls(Topic topic, string displayName, string fileDir, HTMLDocument doc)
        {
            // Control ids are only meaningful within one file, so the map is cleared before each
            // file.
            _hhctrls.Clear();

            IHTMLElementCollection objs = doc.Doc.GetAll().Tags("object") as IHTMLElementCollection;
            if (objs == null)
            {
                return false;
            }

            bool changed = false;

            // Objects are copied into a list first, because converted ones are deleted during the
            // loop.
            ArrayList objList = new ArrayList();
            for(int i = 0; i < objs.GetLength(); i++ )
            {
                objList.Add(objs.Item(i, i));
            }

            const string HHCtrlGuid = "1e2a7bd0-dab9-11d0-b93a-00c04fc99f9e";
            const string HHInlineCtrlGuid = "adb880a6-d8ff-11cf-9377-00aa003b7a11";

            foreach(IHTMLObjectElement ctrl in objList)
            {
                try
                {
                    IHTMLElement ctrlElem = (IHTMLElement)ctrl;

                    string clsId = ctrl.GetClassid();
                    if (clsId == null)
                    {
                        continue;
                    }

                    // Drops everything up to the first ':' and trims, so "clsid:{id}" style values
                    // compare as the bare id.
                    int pos = clsId.IndexOf(':');
                    if (pos != -1 && clsId.Length > pos)
                    {
                        clsId = clsId.Substring(pos + 1);
                    }
                    clsId = clsId.Trim();

                    if (string.Compare(clsId, HHCtrlGuid, true) == 0)
                    {
                        StringCollection keywords = new StringCollection();
                        StringCollection alinks = new StringCollection();

                        IHTMLDOMNode areaNode = (IHTMLDOMNode)ctrl;
                        for(IHTMLDOMNode paramNode = areaNode.GetFirstChild();
                            paramNode != null;
                            paramNode = paramNode.GetNextSibling()
                            )
                        {
                            IHTMLElement paramElem = paramNode as IHTMLElement;
                            if (paramElem == null || string.Compare(paramElem.GetTagName(), "param", true) != 0)
                            {
                                continue;
                            }

                            IHTMLParamElement param = (IHTMLParamElement)paramElem;
                            // Both names are matched as prefixes ignoring case, so numbered params
                            // such as "Keyword2" also count.
                            bool parsingKeywordParam = string.Compare(param.GetName(), 0, "keyword", 0, "keyword".Length, true) == 0;
                            bool parsingALinkParam = string.Compare(param.GetName(), 0, "alink name", 0, "alink name".Length, true) == 0;

                            if (!parsingKeywordParam && !parsingALinkParam)
                            {
                                continue;
                            }

                            string keyword = param.GetValue();
                            if (keyword == null)
                            {
                                continue;
                            }
                            keyword = keyword.Trim();
                            if (keyword.Length == 0)
                            {
                                continue;
                            }

                            changed = true;

                            if (parsingKeywordParam)
                            {
                                keywords.Add(keyword);
                            }

                            if (parsingALinkParam)
                            {
                                alinks.Add(keyword);
                            }
                        }

                        IHTMLElement2 ctrlElem2 = (IHTMLElement2)ctrl;

                        foreach(string keyword in keywords)
                        {
                            // Each keyword gets its own hidden span, inserted before the object,
                            // and is registered with the topic when there is one.
                            changed = true;

                            IHTMLElement kwElem = doc.Doc.CreateElement("span");
                            ctrlElem2.InsertAdjacentElement("beforeBegin", kwElem);

                            kwElem.SetClassName("C1HIndexInvisible");
                            kwElem.SetInnerText("|keyword=" + EscapeProperties(keyword));

                            if (topic != null)
                            {
                                _d2hProject.AddKeyword(keyword, topic);
                            }

                        }
                        foreach(string keyword in alinks)
                        {
                            changed = true;

                            IHTMLElement kwElem = doc.Doc.CreateElement("span");
                            ctrlElem2.InsertAdjacentElement("beforeBegin", kwElem);

                            kwElem.SetClassName("C1HGroupInvisible");
                            kwElem.SetInnerText("|group=" + EscapeProperties(keyword));

                            if (topic != null)
                            {
                                _d2hProject.AddGroup(keyword, topic);
                            }
                        }

                        // The object is removed after the spans are in place; they stay as its
                        // previous siblings.
                        doc.DeleteElement(ctrlElem, true);
                    }

                    else if (string.Compare(clsId, HHInlineCtrlGuid, true) == 0)
                    {
                        IHTMLDOMNode ctrlNode = (IHTMLDOMNode)ctrl;                        

                        bool isKeywordLink = false;
                        bool isAssociateLink = false;
                        bool isRelTopicsLink = false;
                        bool isShowInMenu = false;
                        bool parsingAnchorProps = false;
                        bool hasBitmapImage = false;
                        bool hasAnchorImage = false;
                        bool hasIconImage = false;
                        string anchorText = String.Empty;
                        string anchorImageFile = String.Empty;
                        string anchorStyleStr = String.Empty;
                        StringCollection relItemCol = new StringCollection();

                        for(IHTMLDOMNode paramNode = ctrlNode.GetFirstChild(); paramNode != null;
                            paramNode = paramNode.GetNextSibling()
                            )
                        {
                            IHTMLElement paramElem = paramNode as IHTMLElement;
                            if (paramElem == null || string.Compare(paramElem.GetTagName(), "param", true) != 0)
                            {
                                continue;
                            }

                            IHTMLParamElement param = (IHTMLParamElement)paramNode;

                            if (string.Compare(param.GetName(), "command", true) == 0)
                            {
                                string command = param.GetValue();
                                if (command == null || command.Length == 0)
                                {
                                    continue;
                                }
                                parsingAnchorProps = true;

                                string src = param.GetValue();

                                // Only the start of the command is compared. For example
                                // "KLink,MENU" sets the keyword flag and, since it splits into
                                // exactly two parts with "menu" second, also asks for menu
                                // display.
                                if (string.Compare(src, 0, "KLink", 0, "KLink".Length, true) == 0)
                                {
                                    isKeywordLink = true;
                                }
                                else if (string.Compare(src, 0, "ALink", 0, "ALink".Length, true) == 0)
                                {
                                    isAssociateLink = true;
                                }
                                else if (string.Compare(src, 0, "Related Topics", 0, "Related Topics".Length, true) == 0)
                                {
                                    isRelTopicsLink = true;
                                }

                                if (isKeywordLink || isAssociateLink || isRelTopicsLink)
                                {
                                    string[] kwBlockPard = src.Split(new char[] { ',' });
                                    if (kwBlockPard.Length == 2)
                                    {
                                        isShowInMenu = kwBlockPard[1].Trim().ToLower() == "menu";
                                    }
                                }
                            }
                            else if (string.Compare(param.GetName(), "button", true) == 0)
                            {
                                hasAnchorImage = true;

                                string src = param.GetValue();
                                // A "text:Go" value yields the label "Go" with no image flags.
                                // "bitmap:" and "icon:" values name image files that are converted
                                // to PNG further down.
                                Match match = _hhctrlTextRegex.Match(src);
                                if (match.Success)
                                {
                                    anchorImageFile = match.Groups["src"].Captures[0].Value;
                                }
                                else
                                {
                                    match = _hhctrlBitmapRegex.Match(src);
                                    if (match.Success)
                                    {
                                        hasBitmapImage = true;
                                        anchorImageFile = match.Groups["src"].Captures[0].Value;
                                    }
                                    else
                                    {
                                        match = _hhctrlIconRegex.Match(src);
                                        if (match.Success)
                                        {
                                            hasIconImage = true;
                                            anchorImageFile = match.Groups["src"].Captures[0].Value;
                                        }
                                    }
                                }

                                if (anchorImageFile != null)
                                {
                                    anchorImageFile = anchorImageFile.Trim();
                                }
                            }
                            else if (string.Compare(param.GetName(), "text", true) == 0)
                            {
                                anchorText = param.GetValue();
                                if (anchorText != null)
                                {
                                    // Removes a leading "Text:" label, so "Text: See also" becomes
                                    // "See also".
                                    anchorText = Regex.Replace(anchorText, @"^Text\s*:\s*", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                                    anchorText = anchorText.Trim();
                                }
                            }
                            else if (string.Compare(param.GetName(), 0, "item", 0, "item".Length, true) == 0)
                            {
                                // Each non-empty item is kept raw for related-topic lookup and
                                // escaped into anchorStyleStr, joined by '+'. For example, items
                                // "a" and "b=c" give "a+b\=c".
                                string item = param.GetValue();
                                if (item != null)
                                {
                                    item = item.Trim();
                                    if (item.Length > 0)
                                    {
                                        relItemCol.Add(item);
                                        item = EscapeProperties(item);
                                        if (anchorStyleStr.Length > 0)
                                        {
                                            anchorStyleStr += '+';
                                        }
                                        anchorStyleStr += item;
                                    }
                                }
                            }
                        }

                        if (isRelTopicsLink)
                        {
                            try
                            {
                                ArrayList ts = new ArrayList();
                                foreach (string item in relItemCol)
                                {
                                    // Related-topic items are split into at most three ';' parts,
                                    // and the second part is the target. For example
                                    // "Intro;intro.htm;note" resolves "intro.htm" relative to the
                                    // current file.
                                    string[] nameSectDescr = item.Split(new char[] { ';' }, 3);
                                    if (nameSectDescr != null && nameSectDescr.Length >= 2)
                                    {
                                        string path = nameSectDescr[1].Trim();
                                        path = TrimURL(path);
                                        Topic t = TopicByRelPath(path, fileDir);
                                        if (t != null)
                                        {
                                            ts.Add(t);
                                        }
                                    }
                                }

                                if (ts.Count > 0)
                                {
                                    // The group id comes from the topic's link tag, or from
                                    // displayName when there is no topic. Repeats get "_1", "_2"
                                    // and so on, so each control keeps its own group. If no target
                                    // resolves, anchorStyleStr keeps the joined items.
                                    string basename = "RelatedTopics_" + ((topic != null) ? topic.LinkTag.ToLower() : Topic.GetLinkTag(displayName.ToLower()));
                                    string id = basename;
                                    int counter = 1;
                                    while (_relTopicGroups.Contains(id))
                                    {
                                        id = basename + "_" + counter;
                                        counter++;
                                    }
                                    _relTopicGroups.Add(id, ts);
                                    anchorStyleStr = EscapeProperties(id);
                                }

                            }
                            catch
                            {
                            }
                        }

                        bool ctrlProcessed = false;

                        if (isKeywordLink || isAssociateLink || isRelTopicsLink)
                        {
                            if (anchorStyleStr.Length > 0)
                            {
                                string ctrlId = ctrlElem.GetId();
                                if (ctrlId != null && ctrlId.Length > 0)
                                {
                                    ctrlId = ctrlId.ToLower();
                                    // The first control with a given id wins. Related-topics
                                    // controls are recorded as ALink, the same as associative
                                    // links.
                                    if (!_hhctrls.Contains(ctrlId))
                                    {
                                        _hhctrls.Add(ctrlId, new HHControl(ctrlId, anchorStyleStr,
                                            isKeywordLink ? AnchorType.KLink : AnchorType.ALink));
                                    }
                                }

                                // A link is written only when there is something to show: text for
                                // a text link, or a label or image file for a button.
                                if ((!hasAnchorImage && anchorText.Length > 0)
                                    || (hasAnchorImage && anchorImageFile.Length > 0))
                                {
                                    changed = true;

                                    string linkProps = isKeywordLink ? "|keyword=" : "|group=";

                                    linkProps += anchorStyleStr;

                                    if (isShowInMenu)
                                    {
                                        linkProps += ";displayin=menu";
                                    }
                                    
                                    if (hasAnchorImage)
                                    {
                                        // -1 means no size is known, which leaves the button
                                        // without a width and height style.
                                        int imgWidth = -1;
                                        int imgHeight = -1;
                                        string tmpImageFile = String.Empty;

                                        if (hasBitmapImage || hasIconImage)
                                        {
                                            try
                                            {
                                                Image img = null;
                                                string imgFile = Path.Combine(fileDir, anchorImageFile);
                                                FileInfo fi = new FileInfo(imgFile);
                                                if (fi.Exists)
                                                {
                                                    if (hasBitmapImage)
                                                    {
                                                        img = new Bitmap(fi.FullName);
                                                        // Bitmaps set the button size to the image plus 4
                                                        // pixels each way, so a 16 x 16 bitmap gives a 20 x
                                                        // 20 button. Icons are converted without a size.
                                                        imgWidth = img.Width + 4;
                                                        imgHeight = img.Height + 4;
                                                    }
                                                    else if (hasIconImage)
                                                    {
                                                        img = new Icon(fi.FullName).ToBitmap();
                                                    }
                                                }

                                                // Bitmaps and icons are not copied as they are;
                                                // they are saved as PNG files and included in the button.
                                                if (img != null)
                                                {
                                                    string baseName = Path.ChangeExtension(anchorImageFile, null);
                                                    string tmpFile;
                                                    // Finds a free PNG name next to the topic:
                                                    // "img.png", then "img1.png", "img2.png" and so on,
                                                    // keeping any subfolder part of the original name.
                                                    for (int i = 0; ; i++)
                                                    {
                                                        tmpImageFile = baseName
                                                                            + ((i == 0) ? String.Empty : i.ToString())
                                                                            + ".png";
                                                        tmpFile = Path.Combine(fileDir, tmpImageFile);
                                                        
                                                        if (!File.Exists(tmpFile))
                                                            break;
                                                    }
                                                    img.Save(tmpFile, ImageFormat.Png);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }

                                        string button = "<button";
                                        if (imgWidth != -1 && imgHeight != -1)
                                        {
                                            // The width and height values are written without a
                                            // unit.
                                            button += " style=\"width: " + imgWidth + "; height: " + imgHeight + "\"";
                                        }
                                        button += ">";
                                        if (tmpImageFile.Length > 0)
                                        {
                                            // Write image tag, so image gets replaced later
                                            button += "<img>";
                                        }        
                                        button += "</button>";

                                        ctrlElem.InsertAdjacentHTML("afterEnd", button);
                                        
                                        // The button was just inserted right after the object, so
                                        // it is read back as the object's next sibling.
                                        IHTMLElement button2 = ctrlNode.GetNextSibling() as IHTMLElement;
                                        if (button2 != null)
                                        {
                                            button2.SetClassName(isKeywordLink ? "C1HKeywordLink" : "C1HGroupLink");

                                            if (tmpImageFile.Length == 0)
                                            {
                                                // Without a converted PNG, the label (or the image
                                                // file name, for an image that could not be read)
                                                // becomes the button text.
                                                button2.InsertAdjacentText("beforeEnd", anchorImageFile);
                                            }
                                            else
                                            {
                                                IHTMLDOMNode buttonNode = (IHTMLDOMNode)button2;
                                                IHTMLImgElement imgElem = buttonNode.GetLastChild() as IHTMLImgElement;
                                                if (imgElem != null)
                                                {
                                                    imgElem.PutSrc(tmpImageFile);
                                                }
                                            }
                                            SetSpotProperties(button2, linkProps, true);
                                        }
                                    }
                                    else
                                    {
                                        IHTMLElement linkElem = doc.Doc.CreateElement("span");
                                        IHTMLElement2 ctrlElem2 = (IHTMLElement2)ctrlElem;
                                        // For text links, applyElement with "outside" wraps the
                                        // whole object in the new span. The span gets the link
                                        // class and text, and the object inside it is then
                                        // deleted.
                                        ctrlElem2.ApplyElement(linkElem, "outside");
                                        linkElem.SetClassName(isKeywordLink ? "C1HKeywordLink" : "C1HGroupLink");
                                        linkElem.InsertAdjacentText("beforeEnd", anchorText);
                                    
                                        SetSpotProperties(linkElem, linkProps, true);
                                    }

                                    doc.DeleteElement(ctrlElem, true);
                                    ctrlProcessed = true;
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            return changed;
        }

        /// <summary>
        /// RH mode only. It turns header and footer divs into conditional blocks tied to the
        /// HeadersAndFooters build tag. Elements with an x-condition style attribute are marked, or
        /// wrapped, as conditional with "attribute=Build:..." properties. A "build tags" meta
        /// becomes a topic-properties paragraph. Every tag used is added to _conditionalAttributes.
        /// </summary>
        private bool ConvertConditionalBuildTags(HTMLDocument doc)
        {
            if (!_isRoboHelp)
            {
                return false;
            }

            bool changed = false;

            IHTMLElementCollection elementCol = doc.Doc.GetAll();

            // All elements are copied into a list first, because wrapping adds elements to the
            // live collection.
            ArrayList elList = new ArrayList();
            for(int i = 0; i < elementCol.GetLength(); i++)
            {
                elList.Add(elementCol.Item(i, i));
            }

            foreach(IHTMLElement el in elList)
            {
                try
                {           		
                    string elementTagName = el.GetTagName();
                    if (elementTagName == null)
                    {
                        continue;
                    }
                    elementTagName = elementTagName.ToUpper();

                    string id = el.GetId();
                    string styleClass = el.GetClassName();

                    if (string.Compare(elementTagName, "DIV", true) == 0
                        &&
                        (
                            (string.Compare(id, "header", true) == 0)
                            || 
                            (string.Compare(id, "footer", true) == 0)
                        ))
                    {
                        // A header or footer that already has the conditional class is skipped, so
                        // running this twice does not mark it twice.
                        if (styleClass != null && string.Compare(styleClass, "C1HConditional", true) == 0)
                        {
                            continue;
                        }

                        el.SetClassName("C1HConditional");
                        SetSpotProperties(el, "attribute=Build:HeadersAndFooters", true);
                        
                        if (!_conditionalAttributes.Contains("HeadersAndFooters"))
                        {
                            _conditionalAttributes.Add("HeadersAndFooters");
                        }

                        continue;
                    }

                    IHTMLElement2 el2 = (IHTMLElement2)el;

                    IHTMLStyle elementStyle = el.GetStyle();
                    if (elementStyle == null)
                    {
                        continue;
                    }

                    // For example, x-condition "Print, Online" gives the tags Print and Online and
                    // the condition "attribute=Build:Print+Build:Online".
                    string tags = elementStyle.GetAttribute("x-condition", 0) as string;
                    if (tags == null || tags.Length == 0)
                    {
                        continue;
                    }

                    StringCollection attrs = new StringCollection();
                    ParseConditionalTags(tags, attrs);
                    if (attrs.Count == 0)
                    {
                        continue;
                    }

                    string condition = GetCondition(attrs);

                    changed = true;

                    bool isAlreadyConditional = false;
                    // The tag name was upper-cased above, so a plain equality test is enough here.
                    bool isSpan = elementTagName == "SPAN";
                    bool isBlockTag_ClassA = false;
                    bool isBlockTag_ClassB = false;
                    
                    // The two tag lists decide how the element is wrapped: class A tags get a div
                    // outside them, class B tags get a div inside them.
                    for (int j = 0; !isSpan && !isBlockTag_ClassA && j < Const.BlockTagsClassANames.Length; j++)
                    {
                        if (string.Compare(elementTagName, Const.BlockTagsClassANames[j], true) == 0)
                        {
                            isBlockTag_ClassA = true;
                        }
                    }
                    for (int j = 0; !isSpan && !isBlockTag_ClassA && !isBlockTag_ClassB && j < Const.BlockTagsClassBNames.Length; j++)
                    {
                        if (string.Compare(elementTagName, Const.BlockTagsClassBNames[j], true) == 0)
                        {
                            isBlockTag_ClassB = true;
                        }
                    }

                    // if it is __Copy_Text or __Hidden_Text
                    if (styleClass == null
                        ||
                        styleClass.Length == 0
                        ||
                        (!isSpan && !isBlockTag_ClassA && !isBlockTag_ClassB))
                    {
                        // Elements without a class, or of a tag in neither list, are marked
                        // directly by setting the class and properties on the element itself.
                        // Their original class, if any, is replaced.
                        try
                        {
                            SetSpotProperties(el, condition, true);
                            el.SetClassName("C1HConditional");
                            isAlreadyConditional = true;
                        }
                        catch
                        {
                        }
                    }

                    if (!isAlreadyConditional)
                    {
                        // Name elems based on whether new element is inline
                        // or block
                        if (isSpan)
                        {
                            // A span that has a class keeps it; the condition goes on a new span
                            // wrapped around it.
                            IHTMLElement newEl = doc.Doc.CreateElement("span");
                            el2.ApplyElement(newEl, "outside");
                            newEl.SetClassName("C1HConditional");
                            SetSpotProperties(newEl, condition, true);
                            isAlreadyConditional = true;
                        }
                        else if (isBlockTag_ClassA || isBlockTag_ClassB)
                        {
                            IHTMLElement newEl = doc.Doc.CreateElement("div");
                            el2.ApplyElement(newEl,  isBlockTag_ClassA ? "outside" : "inside");
                            newEl.SetClassName("C1HConditional");
                            SetSpotProperties(newEl, condition, true);
                            isAlreadyConditional = true;
                        }
                    }

                    // Removing x-condition leaves the condition recorded only in the new markup.
                    elementStyle.RemoveAttribute("x-condition", 0);
                }
                catch
                {
                }
            }

            // This process fills the _conditionalAttributes collection. This collection
            // is used to create the itt file, so if no attributes are used, no file created
            // and the project will not compile.

            try
            {
                // Tags from every "build tags" meta are merged without duplicates into one
                // paragraph at the start of the body, for example "|attribute=Build:Print".
                StringCollection attrList = new StringCollection();
                IHTMLElementCollection metas = doc.Doc.GetAll().Tags("meta") as IHTMLElementCollection;
                for (int i = 0; i < metas.GetLength(); i++)
                {
                    IHTMLMetaElement meta = (IHTMLMetaElement)metas.Item(i, i);
                    if (string.Compare(meta.GetName(), "build tags", true) == 0)
                    {
                        string tags = meta.GetContent();
                        ParseConditionalTags(tags, attrList);
                    }
                }
                string attrs = GetCondition(attrList);
                if (attrs.Length != 0)
                {
                    changed = true;
                    IHTMLElement elem = doc.Doc.CreateElement("p");
                    IHTMLElement2 body = doc.Doc.GetBody() as IHTMLElement2;
                    body.InsertAdjacentElement("afterBegin", elem);
                    elem.SetClassName("C1HTopicProperties");
                    elem.SetInnerText("|" + attrs);
                }
            }
            catch
            {
            }

            return changed;
        }

        /// <summary>
        /// Prefixes each separator character with a backslash, starting with '|'. For example
        /// "a;b=c" becomes "a\;b\=c". Existing backslashes are not doubled.
        /// </summary>
        private string EscapeProperties(string props)
        {
            foreach (string tag in _allSeparators)
            {
                props = props.Replace(tag, "\\" + tag);
            }
            return props;
        }

        /// <summary>
        /// Splits a tag list on ',' and ';', trims each part, and adds each distinct non-empty part
        /// to col. A null list adds nothing.
        /// </summary>
        private void ParseConditionalTags(string tags, StringCollection col)
        {
            if (tags == null)
            {
                return;
            }

            string[] allAttrs = tags.Split(new char[] { ',', ';' });

            foreach (string attr in allAttrs)
            {
                string str = attr;
                foreach (string tag in _allSeparators)
                {
                    string str2 = str.Replace(tag, String.Empty);
                    if (str2 == str)
                    {
                        break;
                    }
                    str = str2;
                }
                str = str.Trim();
                if (str.Length > 0)
                {
                    if (!col.Contains(str))
                    {
                        col.Add(str);
                    }
                }
            }
        }

        /// <summary>
        /// Joins the tags into "attribute=Build:A+Build:B" and adds each one to
        /// _conditionalAttributes. An empty list gives an empty string, which callers treat as "no
        /// condition".
        /// </summary>
        private string GetCondition(StringCollection attrs)
        {
            string condition = String.Empty;

            foreach (string attr in attrs)
            {
                if (!_conditionalAttributes.Contains(attr))
                {
                    _conditionalAttributes.Add(attr);
                }

                if (condition.Length == 0)
                {
                    condition = "attribute=";
                }
                else
                {
                    condition += "+";
                }
                condition += "Build:" + attr;
            }

            return condition;
        }

        /// <summary>
        /// Replaces backslashes with '/' in each script's src, so "scripts\x.js" becomes
        /// "scripts/x.js", and reports whether any src changed.
        /// </summary>
        internal bool FixupHTML(HTMLDocument doc)
        {
            bool changed = false;

            // Fix backslashes in scripts in SRC tags to make them consistent with backslashes in scripts in HREF tags
            IHTMLElementCollection tags = doc.Doc.GetAll().Tags("script") as IHTMLElementCollection;
            for (int i = 0; i < tags.GetLength(); i++)
            {
                IHTMLElement el = (IHTMLElement)tags.Item(i, i);
                if (string.Compare(el.GetTagName(), "script", true) == 0)
                {
                    string source = doc.GetAttribute(el, "src") as string;
                    if (source != null && source.Length > 0)
                    {
                        if (source.IndexOf('\\') != -1)
                        {
                            source = source.Replace('\\', '/');
                            el.SetAttribute("src", source, 0);
                            changed = true;
                        }
                    }
                }
            }

            return changed;
        }

        /// <summary>
        /// RH mode only. It reads the project's .glo file, if there is one, and builds a glossary
        /// topic page. Each "name=Term" line followed by a description line becomes a child topic
        /// with the link tag "gloss_" plus the term, which glossterm popups from ConvertExpandSpot
        /// point to. The page is written as a skeleton first, then filled through a document and
        /// saved only when at least one term was added. Errors are swallowed.
        /// </summary>
        internal void ConvertGlossary()
        {
            if (!_isRoboHelp)
            {
                return;
            }

            try
            {
                string glosFilePath = Path.ChangeExtension(Path.Combine(_projectDir, _projectFileName), ".glo");
                if (!File.Exists(glosFilePath))
                {
                    return;
                }

                string glossaryFileName;
                string glossaryFilePath;
                int count = 0;
                while (true)
                {
                    // Tries "Glossary.htm", "Glossary_1.htm" and so on until a name is neither a
                    // topic nor an existing file.
                    glossaryFileName = "Glossary" + ((count == 0) ? String.Empty : "_" + count) + ".htm";
                    glossaryFilePath = _d2hProject.GetAbsPathInHTMLSource(glossaryFileName, false);
                    if (_d2hProject.Topics.FindByPath(glossaryFileName) == null && !File.Exists(glossaryFilePath))
                    {
                        break;
                    }
                    count++;
                }

                _feedback.Invoke(-1, -1, Const.LogConvertingGlossary);

                StreamWriter wr = null;
                Stream output;
                try
                {
                    output = File.Open(glossaryFilePath, FileMode.Create, FileAccess.Write);
                    wr = new StreamWriter(output, Encoding.Default);
                    // The CSS link assumes the page sits one level below the project folder, next
                    // to DefaultCSSFiles, the same place CopyFiles put the CSS.
                    wr.Write("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\r\n" +
                        "<HTML><HEAD>\r\n" +
                        "<META http-equiv=Content-Type content=\"text/html; charset=windows-1252\">\r\n" +
                        "<TITLE>Glossary of Terms</TITLE>\r\n" +
                        "<LINK title=_d2hDefaultCSS href=\"../DefaultCSSFiles/C1H_Source_short.css\" rel=stylesheet>\r\n" +
                        "</HEAD><BODY>\r\n" +
                        "<H1>Glossary of Terms</H1>\r\n" +
                        "</BODY></HTML>");
                }
                finally
                {
                    wr.Close();
                }

                Regex term_regExp = new Regex(@"^\s*name\s*=\s*(?<name>.{1,})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                string descr;
                HTMLDocument gloss_doc = null;
                StreamReader sr = null;
                try
                {
                    // Incremented for every topic added, starting with the glossary topic itself,
                    // and passed with each AddTopic call.
                    int curParent = 0;

                    string glossaryTopicName = "Glossary Of Terms";
                    sr = new StreamReader(glosFilePath, Encoding.Default);

                    int TOCId = _d2hProject.AddGlossary(glossaryFileName);

                    int TOCStyleId = _d2hProject.Database.GetStyleByLevel(0);
                    int topicType = _d2hProject.Database.GlossaryOfTermsTopicType;

                    Topic gloss_topic1 = new Topic(glossaryTopicName, String.Empty, _d2hProject);
                    gloss_topic1.TopicId = _d2hProject.Database.AddTopic(glossaryTopicName, TOCId,
                      topicType, curParent++, 0, TOCStyleId, false);
                    _d2hProject.AddTopicLinkTag(gloss_topic1, glossaryTopicName, -1, TOCStyleId);
                    _d2hProject.SetTopicAsciiName(gloss_topic1, glossaryTopicName);

                    TOCStyleId = _d2hProject.Database.GlossaryHeadingNoAutoLinksStyle;
                    topicType = _d2hProject.GetAssignedTopicType(TOCStyleId);

                    while (true)
                    {
                        string curLine = sr.ReadLine();
                        if (curLine == null)
                        {
                            break;
                        }

                        Match match = term_regExp.Match(curLine);
                        if (match.Success)
                        {
                            string topicTitle = match.Groups["name"].Captures[0].Value;
                            // The description must be the very next line; when the file ends
                            // there, reading stops and the term is dropped.
                            descr = sr.ReadLine();
                            if (descr == null)
                            {
                                break;
                            }
                            topicTitle = topicTitle.Trim();

                            if (topicTitle.Length > 0)
                            {
                                Topic topic;
                                try
                                {
                                    topicTitle = TruncateForDB(topicTitle);
                                    topic = new Topic(topicTitle, String.Empty, _d2hProject);
                                    topic.TopicId = _d2hProject.Database.AddTopic(topicTitle, TOCId,
                                      topicType, curParent++, gloss_topic1.TopicId, TOCStyleId, false);
                                    _d2hProject.AddTopicLinkTag(topic, "gloss_" + topicTitle, -1, TOCStyleId);
                                    _d2hProject.SetTopicAsciiName(topic, topicTitle);
                                }
                                catch
                                {
                                    // A term whose topic cannot be added to the database is
                                    // skipped, and its text is not written to the page.
                                    continue;
                                }

                                // The document is opened only when the first term is written, so a
                                // .glo file without terms leaves just the skeleton page.
                                if (gloss_doc == null)
                                {
                                    gloss_doc = CreateHTMLDocument(glossaryFilePath, false, false, false, false);
                                }
                                IHTMLElement topicElement = gloss_doc.Doc.CreateElement("p");
                                IHTMLElement2 body = gloss_doc.Doc.GetBody() as IHTMLElement2;
                                body.InsertAdjacentElement("beforeEnd", topicElement);
                                topicElement.SetClassName("GlossaryHeadingNoAutoLinks");
                                topicElement.SetInnerText(topicTitle);

                                topicElement = gloss_doc.Doc.CreateElement("p");
                                body.InsertAdjacentElement("beforeEnd", topicElement);
                                topicElement.SetClassName("C1HPopupTopicText");
                                topicElement.SetInnerText(descr);
                            }
                        }
                    }

                    if (gloss_doc != null)
                    {
                        SaveFile(gloss_doc, glossaryFilePath);
                    }
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                    if (gloss_doc != null)
                    {
                        ((IDisposable)gloss_doc).Dispose();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends every database file of type 3 to the XHTML converter, each key once, with a unique
        /// .xml target name. It then renames the database entries to .xml with type 10 and deletes
        /// the source files. Any failure becomes a warning, so the conversion still ends normally.
        /// </summary>
        private void ConvertToXHTML(D2HServer d2hServer, Object d2h, bool keepLocalFormatting)
        {
            if (_d2hProject == null || _d2hProject.Database == null)
            {
                return;
            }

            Dictionary<string, string> filesToXHTML = new Dictionary<string,string>();
            Hashtable filesToProcess = _d2hProject.Database.GetFilesByType(3);
            Hashtable filesReg = new Hashtable();
            try
            {
                foreach (DictionaryEntry entry in filesToProcess)
                {
                    if (!filesReg.ContainsKey((int)entry.Key))
                    {
                        string srcFile = Path.Combine(_d2hProjectDir, (string)entry.Value);
                        // GetUniqueFileName avoids overwriting an existing .xml file next to the
                        // source.
                        string xmlFile = C1.Util.IO.IO.GetUniqueFileName(Path.ChangeExtension(srcFile, "xml"));
                        filesReg.Add((int)entry.Key, (string)entry.Value);
                        filesToXHTML.Add(srcFile, xmlFile);
                    }
                }

                D2HServer.ConvertToXHTML(d2h, 3,
                    filesToXHTML, keepLocalFormatting);

                foreach (DictionaryEntry entry in filesReg)
                {
                    string newFileName = Path.ChangeExtension((string)entry.Value, "xml");
                    _d2hProject.Database.RenameFile((int)entry.Key, newFileName,
                        10);
                    try
                    {
                        // Deleting the source is best-effort; a file that cannot be deleted stays
                        // behind without a warning.
                        System.IO.File.Delete(Path.Combine(_d2hProjectDir, (string)entry.Value));
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception e)
            {
                // Convert to XHTML is a final step, 
                // if an exception is thrown we can safely continue
                AddWarning(string.Format(Const.ErrorConvertingToXHTML, e.Message));
            }
        }

        /// <summary>
        /// Appends "_1", "_2" and so on before the extension until no file exists. For example, if
        /// "a.htm" and "a_1.htm" exist, the result is "a_2.htm".
        /// </summary>
        private string GetUniqueFileName(string fileName)
        {
            string leadindPart = Path.GetDirectoryName(fileName) + @"\" + Path.GetFileNameWithoutExtension(fileName);
            string ext = Path.GetExtension(fileName);
            string uniqueFileName = fileName;
            int counter = 1;
            while (File.Exists(uniqueFileName))
            {
                uniqueFileName = leadindPart + "_" + counter + ext;
                counter++;
            }
            return uniqueFileName;
        }
        #endregion File Conversion Related Code

        #region Other methods

        /// <summary>
        /// Makes sure one window is marked default. With no windows, a "main" window is added. The
        /// window named by _defaultWindow is preferred; otherwise the first one in insertion order
        /// is used.
        /// </summary>
        private void FixupWindowDefinitions()
        {
            if (_windows.Count == 0)
            {
                _windows.Add("main", new Window(this, "main", "main"));
            }

            Window window = _windows[_defaultWindow] as Window;

            if (window != null)
            {
                window.IsDefault = true; 
            }
            else
            {
                foreach (DictionaryEntry e in _windows)
                {
                    ((Window)e.Value).IsDefault = true;
                    break;
                }
            }
        }

        #endregion Other methods
        
    }
}
