/*
 * Drives Sandcastle from a document plugin: scripts built by a ScriptsGenerator run as child
 * processes, their output is logged, and their results are copied into the host's files. Generate
 * produces the reflection XML at XmlFilePath plus an .xmldep copy. Compile filters that XML by
 * visibility, runs the pre-build script, turns the TOC output into an import XmlDocument cached at
 * ImportFilePath, and collects hotspots. Build runs the building script, patches HTML topics and
 * copies the output into WorkerDirectory. Each entry point first calls ValidateSandcastleVersion;
 * the long-running steps poll the shared _abortClick flag, and _writeInGenerate picks which log
 * file WriteLogMessage appends to.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Globalization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Threading;
using C1.D2H.XmlSource;
using C1.D2H.XmlSource.Utils;
using C1.D2H.XmlSource.Import.Convertors;

using C1.D2H.Sandcastle.Generation;
using C1.D2H.Sandcastle.Xml;
using C1.D2H.Sandcastle.Xml.Transforms;
using C1.D2H.Sandcastle.GUI;


namespace C1.D2H.Sandcastle
{
	/// <summary>
	/// Holds one SandcastleProperties set per project, loaded in OnOpen and saved by Properties,
	/// and one ScriptsGenerator that is created lazily and reused by Generate, Compile and Build.
	/// </summary>
	public class SandcastlePlugin : PluggableDocument, IDisposable
	{
		#region Constants

		/// <summary>
		/// Output lines starting with this prefix are treated as errors, and the rest of the line
		/// becomes the reported message.
		/// </summary>
		private const string SandcastleErrorPrefix = "Error: ";
    	private const string HtmlSubfolder = "html";

		/// <summary>
		/// Cached import document: while it exists in TempWorkDirectory, Compile returns it instead
		/// of rerunning the pre-build script, and Generate deletes it to force a fresh compile.
		/// </summary>
		private const string ImportFileName = "D2hImportFile.xml";
		/// <summary>
		/// Both logs live in TempWorkDirectory; the first is written during Generate, the second
		/// during Compile and Build.
		/// </summary>
		private const string GenerateMessagesLog = "GenerateMessages.log";
		private const string BuilMessagesLog = "BuildMessages.log";

		#endregion // Constants.

		#region Fields

		private SandcastleProperties _properties = new SandcastleProperties();
		private ScriptsGenerator _scriptsGenerator;
		/// <summary>
		/// Set by OnAborted, cleared at the start of Generate, Compile and Build, and polled by
		/// RunScript, ApplyFilter and GetImportFile.
		/// </summary>
		private bool _abortClick;
		/// <summary>
		/// The version check runs once per instance; its result and the two assembly versions it
		/// reports are cached for later calls.
		/// </summary>
		private bool _compatibleTestMaked;
		private SandcastleVersionController.CompatibleInfo _compatibleResult = SandcastleVersionController.CompatibleInfo.NotCompatible;
		private Version[] _versions;
		/// <summary>
		/// True while Generate runs and false after PreCompileAndBuild; it selects the log stream
		/// that WriteLogMessage uses.
		/// </summary>
		private bool _writeInGenerate = true;
		private StreamWriter _genarateLogStream;
		private StreamWriter _buildLogStream;
		/// <summary>
		/// Created by GetHotspots during Compile; OnHotspotsCompiled does nothing while it is null.
		/// </summary>
		private CommentsHotspotProcessor _hotspotProcessor;

		/// <summary>
		/// XmlFilePath with its extension replaced by .xmldep, set in OnOpen; it keeps the
		/// dependency reflection output between Generate and Compile.
		/// </summary>
		private string _fullXmlDepFile = String.Empty;

		#endregion // Fields.

		#region .ctors

		public SandcastlePlugin()
		{
			// Running the check at construction shows an unsupported or missing install as soon as
			// the plugin is created, and caches the result.
			ValidateSandcastleVersion();
		}

		#endregion //.ctors

		protected override bool OnOpen()
		{
			// Properties are loaded only from a non-empty file; a missing, empty or unreadable
			// file keeps the default SandcastleProperties created with the field.
			SandcastleProperties sandcastleProp = null;
			FileInfo propInfo = new FileInfo(XmlPropFilePath);
			if (propInfo.Exists && propInfo.Length > 0)
			{
				try
				{
					sandcastleProp = SandcastleProperties.Load(XmlPropFilePath, Context.ProjectFolder);
				}
				catch (Exception ex)
				{
					GuiManager.MessageBoxError(String.Format("Error loading properties: {0}", ex.Message));
				}
			}
			if (sandcastleProp != null)
			{
				this._properties = sandcastleProp;
			}

			// OnAborted only sets the flag; running steps notice it on their next poll.
			Context.Aborted += new EventHandler(OnAborted);
			_fullXmlDepFile = Path.ChangeExtension(this.XmlFilePath, ".xmldep");

			return true;
		}

		protected override bool IsValid()
		{
			return true;
		}

	    /// <summary>
	    /// Writes the footers to the generator's TopicFootersFile as a topicfooters document, with
	    /// one topic element per footer.
	    /// </summary>
	    protected override void OnHotspotsCompiled(TopicFooter[] topicFooters)
		{
			// Hotspots exist only after Compile has called GetHotspots, so before that there is
			// nothing to match footers against.
			if (_hotspotProcessor == null)
			{
				return;
			}

			_hotspotProcessor.OnHotspotsCompiled();

			// The old footers file is removed first, so a null or empty footer list leaves no file
			// behind.
			if (File.Exists(_scriptsGenerator.TopicFootersFile))
			{
				File.Delete(_scriptsGenerator.TopicFootersFile);
			}

			if (topicFooters != null && topicFooters.Length > 0)
			{
				XmlDocument doc = new XmlDocument();
				XmlElement rootElem = doc.CreateElement("topicfooters");
				doc.AppendChild(rootElem);

				foreach (TopicFooter topicFooter in topicFooters)
				{
					XmlElement topicElem = doc.CreateElement("topic");
					// A footer whose HTML is not well-formed XML throws on InnerXml; the exception
					// is swallowed, and that topic element keeps its id but gets no content.
					try
					{
						rootElem.AppendChild(topicElem);

						// Uses the genuine id of the first hotspot whose TopicXmlId matches the
						// footer; with no match, the footer's own id is kept.
						string topicFirstId = string.Empty;
						foreach (HotspotInfo htSpot in _hotspotProcessor.HotSpots)
						{
							if (htSpot.TopicXmlId == topicFooter.TopicXmlid)
							{
								topicFirstId = htSpot.TopicGenuineXmlId;
								break;
							}
						}

						topicElem.SetAttribute("id", (!string.IsNullOrEmpty(topicFirstId)) ? topicFirstId
							: topicFooter.TopicXmlid);
						topicElem.InnerXml = topicFooter.FooterHtml;
					}
					catch (Exception)
					{
					}
				}

				doc.Save(_scriptsGenerator.TopicFootersFile);
			}
		}

		#region Properties

    	private string ImportFilePath
		{
			get { return Path.Combine(TempWorkDirectory, ImportFileName); }
		}

		internal string TempWorkDirectory
		{
			get
			{
				// The work directory is Context.TempFolder combined with the path GetRelativePath
				// returns for WorkerDirectory and Context.OutputFolder.
				string relativePath = XmlSource.Utils.IO.GetRelativePath(WorkerDirectory, Context.OutputFolder);
				return Path.Combine(Context.TempFolder, relativePath);
			}
		}

		#endregion // Properties

		#region Helper methods

		/// <summary>
		/// Returns true only when the cached result is neither NotCompatible nor Incorrect; either
		/// failure shows its message box on every call, not just the first.
		/// </summary>
		private bool ValidateSandcastleVersion()
		{
			if (!_compatibleTestMaked)
			{
				_compatibleResult = SandcastleVersionController.VersionIsCompatible(out _versions);
				_compatibleTestMaked = true;
			}
			switch (_compatibleResult)
			{
				case SandcastleVersionController.CompatibleInfo.NotCompatible:
					GuiManager.ShowInfoBoxWithDetails(
						String.Format("Sandcastle version installed on your computer is not supported by " +
						"the Doc-To-Help Sandcastle plugin.\r\nRequired Sandcastle version: {0}", 
						SandcastleVersionController.MinSandcastleVersion),
						String.Format("\r\nVersions of Sandcastle assemblies in {0}:\r\n\r\nMRefBuilder.exe: {1}" +
						"\r\n\r\nBuildAssembler.exe: {2}", SandcastleVersionController.GetSandcastleAssembliesPath(), 
						_versions[0], _versions[1]));
					break;

				case SandcastleVersionController.CompatibleInfo.Incorrect:
					GuiManager.MessageBox("Microsoft Sandcastle is not installed on this computer or is installed incorrectly",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;

				default:
					return true;
			}
			return false;
		}

		/// <summary>
		/// Additionally save console out message to the log file
		/// </summary>
		/// <param name="sendToD2H"></param>
		/// <param name="message"></param>
		/// <param name="messageType"></param>
		private void WriteLogMessage(bool sendToD2H, string message, MessageType messageType)
		{
			// Log streams open lazily on the first message, overwriting any earlier file, with
			// AutoFlush set so each line reaches the disk at once.
			StreamWriter s = _writeInGenerate ? _genarateLogStream : _buildLogStream;
			if (s == null)
			{
				string toD2HFileName = _writeInGenerate ? GenerateMessagesLog : BuilMessagesLog;
				toD2HFileName = Path.Combine(TempWorkDirectory, toD2HFileName);
				try
				{
					s = new StreamWriter(toD2HFileName, false);
					s.AutoFlush = true;

					if (_writeInGenerate)
					{
						_genarateLogStream = s;
					}
					else
					{
						_buildLogStream = s;
					}
				}
				catch (Exception)
				{
					// If the log file cannot be created, the message still reaches the host when
					// sendToD2H is set, and the open is retried on the next call.
					s = null;
				}
			}

			if (s != null)
			{
				try
				{
					if (sendToD2H)
					{
						s.WriteLine(String.Format("Sent Doc-To-Help log message ({0}):", messageType));
					}
					s.WriteLine(message);
				}
				catch (Exception)
				{
					// suppress file exception;
				}
			}

			// Only messages flagged sendToD2H reach the host log; the rest go to the file alone.
			if (sendToD2H)
			{
				Context.WriteLogMessage(message, messageType);
			}
		}

		private static class ConsoleCommands
		{
			public static void ClearFolder(string folderPath)
			{
				DirectoryInfo dirInfo = new DirectoryInfo(folderPath);
				foreach (DirectoryInfo subDir in dirInfo.GetDirectories())
				{
					subDir.Delete(true);
				}

				foreach (FileInfo subFile in dirInfo.GetFiles())
				{
					subFile.Delete();
				}
			}

			public static void CreateFolderIfNotExist(string folderPath)
			{
				if (!Directory.Exists(folderPath))
				{
					Directory.CreateDirectory(folderPath);
				}
			}

			public static void RunCommand(string command, string arguments)
			{
				ProcessStartInfo psi = new ProcessStartInfo(command);
				psi.Arguments = arguments;
				psi.CreateNoWindow = true;
				psi.UseShellExecute = false;
				Process p = new Process();
				p.StartInfo = psi;
				p.Start();
				p.WaitForExit();
			}
		}

		/// <summary>
		/// Closes and forgets both streams, so the next WriteLogMessage reopens, and thereby
		/// truncates, the current log file.
		/// </summary>
		private void ResetLog()
		{
			if (_genarateLogStream != null)
			{
				_genarateLogStream.Close();
				_genarateLogStream = null;
			}
			if (_buildLogStream != null)
			{
				_buildLogStream.Close();
				_buildLogStream = null;
			}
		}

		private void OnAborted(object sender, EventArgs e)
		{
			_abortClick = true;
		}

		private void InitScriptsGenerator()
		{
			// The generator is created once, and its settings come from _properties here and again
			// after the Properties dialog; the directories are refreshed on every call.
			if (_scriptsGenerator == null)
			{
				_scriptsGenerator = new ScriptsGenerator();
				SetScriptsGeneratorProperties();
			}

			_scriptsGenerator.WorkDirectory = TempWorkDirectory;
			_scriptsGenerator.RootDirectory = Context.TempFolder;

			// Scripts and logs are written into the work directory, so it must exist first.
			ConsoleCommands.CreateFolderIfNotExist(_scriptsGenerator.WorkDirectory);
		}

		private void SetScriptsGeneratorProperties()
		{
			if (_scriptsGenerator != null)
			{
				_scriptsGenerator.Assemblies = _properties.Assemblies;
				_scriptsGenerator.Dependencies = _properties.Dependencies;
				_scriptsGenerator.FrameworkVersion = _properties.FrameworkVersion;
				_scriptsGenerator.PresentationStyle = _properties.PresentationStyle;
				_scriptsGenerator.LanguageSyntax = _properties.LanguageSyntax;
				_scriptsGenerator.SdkLinkTypes = _properties.SdkLinkTypes;
				_scriptsGenerator.ApiFilters = _properties.ApiFilters;
				_scriptsGenerator.CompanyInfo = _properties.CompanyInfo;
				_scriptsGenerator.ExternalComponentsConfig = _properties.ExternalComponentsConfig;
				_scriptsGenerator.SendingFeedback = _properties.SendingFeedback;
				_scriptsGenerator.HeaderText = _properties.HeaderText;

				// Internal members are reflected only when the visibility settings ask for them;
				// the finer visibility filter is applied later in ApplyFilter.
				_scriptsGenerator.IncludeInternal = VisibilityFilterManager.IncludeInternalUsing(_properties.VisibilityTypes,
					_properties.VisibilityMembers);

        		_scriptsGenerator.OutputType = Context.OutputType;
				_scriptsGenerator.SelfBranded = Context.SelfBranded;
				_scriptsGenerator.TopicVersion = Context.TopicVersion;
				_scriptsGenerator.TocParent = Context.TocParent;
				_scriptsGenerator.TocParentVersion = Context.TocParentVersion;

				// The full TOC file sits directly in Context.TempFolder, not in TempWorkDirectory.
				_scriptsGenerator.FullTocFilePath = Path.Combine(Context.TempFolder, "_d2h_toc.xml");
			}
		}

		private void CopyOutput()
		{
			ConsoleCommands.CreateFolderIfNotExist(WorkerDirectory);
            // WorkerDirectory is cleared only when there is output to replace it with; if the
            // output folder is missing, the old contents stay.
            if (Directory.Exists(_scriptsGenerator.OutputFolder))
            {
                XmlSource.Utils.IO.ClearDirectory(WorkerDirectory);
                XmlSource.Utils.IO.CopyDirectory(_scriptsGenerator.OutputFolder, WorkerDirectory, true);
            }
		}

		private void RunScript(string filename)
		{
			string lastError = null;
			// Lines with the error prefix go to the host as errors and are remembered; other
			// stdout lines go only to the log file. These handlers run asynchronously while the
			// loop below polls.
			DataReceivedEventHandler outputHandler = delegate(object sender, DataReceivedEventArgs e)
			{
				if (String.IsNullOrEmpty(e.Data))
				{
					return;
				}
				string data = e.Data;
				if (data.StartsWith(SandcastleErrorPrefix))
				{
					lastError = data.Substring(SandcastleErrorPrefix.Length);
					WriteLogMessage(true, lastError, MessageType.Error);
				}
				else
				{
					WriteLogMessage(false, data, MessageType.Info);
				}
			};

			// Every non-empty stderr line counts as an error and is sent to the host.
			DataReceivedEventHandler errorHanlder = delegate(object sender, DataReceivedEventArgs e)
			{
				if (String.IsNullOrEmpty(e.Data))
				{
					return;
				}
				lastError = e.Data;
				WriteLogMessage(true, lastError, MessageType.Error);
			};

			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = filename;
			psi.WorkingDirectory = Path.GetDirectoryName(filename);
			psi.CreateNoWindow = true;
			psi.RedirectStandardError = true;
			psi.RedirectStandardOutput = true;
			psi.UseShellExecute = false;
			// Windows starts a batch file through its command interpreter by itself; elsewhere the interpreter beside
			// this assembly is named.
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				psi.Arguments = "/c \"" + filename + "\"";
				psi.FileName = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "cmd.exe");
			}

			Process p = new Process();
			p.StartInfo = psi;
			p.OutputDataReceived += outputHandler;
			p.ErrorDataReceived += errorHanlder;

			WriteLogMessage(false, "Start commands", MessageType.Info);

			p.Start();
			p.BeginOutputReadLine();
			p.BeginErrorReadLine();
			// Polls every 300 ms instead of blocking, so the UI keeps pumping messages and an
			// abort can be noticed.
			while (!p.HasExited)
			{
				if (_abortClick)
				{
					try
					{
						// Killing the script does not end the tools it started, so the first
						// process named BuildAssembler is killed too; failures here are ignored.
						p.Kill();
						Process[] baProcesses = Process.GetProcessesByName("BuildAssembler");
						if (baProcesses.Length > 0)
						{
							baProcesses[0].Kill();
						}
					}
					catch (Exception)
					{
					}
					break;
				}

				// The cursor is saved before DoEvents and restored afterwards.
				Cursor oldCursor = Cursor.Current;
				Application.DoEvents();
				Cursor.Current = oldCursor;

				p.WaitForExit(300);
			}

			WriteLogMessage(false, "End commands", MessageType.Info);

			p.OutputDataReceived -= outputHandler;
			p.ErrorDataReceived -= errorHanlder;

			// After an abort the loop exits without waiting, so the exit code is not read.
			// Otherwise a non-zero exit code reports the last error line
			// seen on either stream, or the generic message when no error line was captured.
			if (!_abortClick && p.ExitCode != 0)
			{
				if (String.IsNullOrEmpty(lastError))
				{
					throw new Exception(String.Format("Error executing Sandcastle script '{0}'. See detailed error messages in the log file in the same folder with '{0}'.", filename));
				}
				else
				{
					throw new Exception(lastError);
				}
			}
		}

		private void ApplyFilter()
		{
			// The dependency reflection saved by Generate is copied back to the generator's
			// ReflectionDepOrgPath before the pre-build script runs.
			if (File.Exists(_fullXmlDepFile))
			{
				File.Copy(_fullXmlDepFile, _scriptsGenerator.ReflectionDepOrgPath, true);
			}

			IXmlTransform filter = VisibilityFilterManager.CreateFilter(_properties.VisibilityTypes,
				_properties.VisibilityMembers);
			// With no filter, the reflection XML is copied unchanged; otherwise it is loaded,
			// filtered and saved to ReflectionOrgPath.
			if (filter == null)
			{
				File.Copy(XmlFilePath, _scriptsGenerator.ReflectionOrgPath, true);
				return;
			}

			XmlDocument xmlReflection = new XmlDocument();
			Exception filterError = null;
			// Loading and filtering run on a worker thread; any exception is captured in
			// filterError and rethrown on the calling thread below, with the original as inner
			// exception.
			ThreadStart tsReflectionFilter = delegate()
			{
				try
				{
					xmlReflection.Load(this.XmlFilePath);
					filter.Apply(xmlReflection);
				}
				catch (Exception ex)
				{
					filterError = ex;
				}
			};
			Thread reflectionThread = new Thread(tsReflectionFilter);
			reflectionThread.Start();
			// While the worker's state is Running, the loop checks for an abort, sleeps 300 ms and
			// pumps UI messages.
			while(reflectionThread.ThreadState == System.Threading.ThreadState.Running)
			{
				if (_abortClick)
				{
					reflectionThread.Abort();
					break;
				}
				Thread.Sleep(300);
				Application.DoEvents();
			}
			reflectionThread = null;

			// After an abort, the filtered document is discarded without an error and without
			// being saved.
			if (!_abortClick)
			{
				if (filterError != null)
				{
					throw new Exception(filterError.Message, filterError);
				}
				xmlReflection.Save(_scriptsGenerator.ReflectionOrgPath);
			}
		}

		/// <summary>
		/// Runs a user XSLT over an XML comments file and writes the result beside it with the
		/// .xmlt extension.
		/// </summary>
		private class CommentsTransformer
		{
			public const string LcidArgument = "lcid";
			public const string SourceArgument = "source";
			public const string SchemaExtension = ".xsd";
			public const string TransformCommentsExtension = ".xmlt";

			private XslTransform _xslTransform;

			public CommentsTransformer(string xsltPath)
			{
				this._xslTransform = new XslTransform();
				this._xslTransform.Load(xsltPath);
			}

			public string TransformCommentFile(string commentFile)
			{
				if (String.IsNullOrEmpty(commentFile))
				{
					return null;
				}

				XPathDocument xmlComments = new XPathDocument(commentFile);

				XsltArgumentList argList = new XsltArgumentList();
				// The stylesheet gets two parameters: source, the comments file path, and lcid,
				// the invariant culture's two-letter language name.
				argList.AddParam(SourceArgument, String.Empty, commentFile);
                argList.AddParam(LcidArgument, String.Empty, CultureInfo.InvariantCulture.TwoLetterISOLanguageName);

				// For example, C:\Bin\Lib.xml is transformed into C:\Bin\Lib.xmlt, overwriting any
				// earlier output.
				string outputPath = Path.ChangeExtension(commentFile, TransformCommentsExtension);
				using (XmlTextWriter writer = new XmlTextWriter(outputPath, null))
				{
					writer.Formatting = System.Xml.Formatting.Indented;

					this._xslTransform.Transform(xmlComments, argList, writer, new XmlUrlResolver());

					return outputPath;
				}
			}
		}

		private void RunCommentsXsltTransform()
		{
			AssemblyEntry[] assemblies = _scriptsGenerator.Assemblies;

			// Nothing is transformed without assemblies or a configured stylesheet path.
			if (assemblies == null || assemblies.Length == 0)
			{
				return;
			}

			string commentsXsltPath = _properties.CommentsXsltPath;
			if (String.IsNullOrEmpty(commentsXsltPath))
			{
				return;
			}

			// One failure stops the loop: entries already done keep their .xmlt path, the rest
			// keep their original comments file, and the problem is only logged, so Compile goes
			// on.
			try
			{
				CommentsTransformer transformer = new CommentsTransformer(commentsXsltPath);
				for (int ind = 0; ind < assemblies.Length; ind++)
				{
					AssemblyEntry assemblyInfo = assemblies[ind];
                    string xmlCommentsFile = assemblyInfo.CommentFile;
					if (!String.IsNullOrEmpty(xmlCommentsFile))
					{
                        // The entry is stored back into the array after its CommentFile is
                        // replaced by the transformed file's path.
                        assemblyInfo.CommentFile = transformer.TransformCommentFile(xmlCommentsFile);
						assemblies[ind] = assemblyInfo;
					}
				}
			}
			catch (XsltException xsltExc)
			{
				string warning = String.Format("XSLT warning: {0} (line {1}, position {2}): {3}", xsltExc.SourceUri,
					xsltExc.LineNumber, xsltExc.LinePosition,
					xsltExc.InnerException != null ? xsltExc.InnerException.Message : xsltExc.Message);
				WriteLogMessage(true, warning, MessageType.Warning);
			}
			catch (Exception ex)
			{
				WriteLogMessage(true, 
					String.Format("Cannot transform source code comments XML: {0}", ex.Message), MessageType.Error);
			}
		}

		private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Converter progress is reported to the host as a value out of 100.
			Context.WriteLogProgress(e.ProgressPercentage, 100);
		}

		/// <summary>
		/// Shared start of Compile and Build: switches logging to the build log, clears any earlier
		/// abort and refreshes the generator's directories.
		/// </summary>
		private bool PreCompileAndBuild()
		{
			if (!ValidateSandcastleVersion())
			{
				return false;
			}

			_writeInGenerate = false;
			_abortClick = false;

			InitScriptsGenerator();

			return true;
		}

		private XmlDocument GetImportFile(out Hashtable tocIdByXmlId)
		{
			string manifestPath = _scriptsGenerator.ManifestPath;
			string reflectionPath = _scriptsGenerator.ReflectionPath;

			tocIdByXmlId = null;

			// Both the manifest and the reflection output must exist; otherwise an error is logged
			// and null is returned with tocIdByXmlId still null.
			if (!File.Exists(manifestPath))
			{
				WriteLogMessage(true, "manifest.xml does not exist", MessageType.Error);
				return null;
			}
			if (!File.Exists(reflectionPath))
			{
				WriteLogMessage(true, "reflection.xml does not exist", MessageType.Error);
				return null;
			}

			WriteLogMessage(true, " Parsing Sandcastle output", MessageType.Info);
			ReflectionToD2hDomConvertor reflectionToProjectConvertor = new ReflectionToD2hDomConvertor();
			reflectionToProjectConvertor.HtmlSubfolder = HtmlSubfolder;
			reflectionToProjectConvertor.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);
			// While converting, an abort from the host is forwarded to the converter, and the
			// handler is removed once conversion returns.
			EventHandler abortHandler = new EventHandler(delegate(object sender, EventArgs e)
			{
				reflectionToProjectConvertor.Abort();
			});
			Context.Aborted += abortHandler;
			// The converter fills this with TOC ids keyed by XML id; Compile saves it as the
			// .apimap file and passes it to GetHotspots.
			tocIdByXmlId = new Hashtable();
			XmlSource.Import.DOM.D2HProject xmlDocumentationSourceProject =
				reflectionToProjectConvertor.GenerateD2hProjectByToc(_scriptsGenerator.TocFilePath,
				tocIdByXmlId, _scriptsGenerator.TopicsTablePath);
			Context.Aborted -= abortHandler;
			// An abort returns null, but tocIdByXmlId is already set and may hold partial data.
			if (_abortClick)
			{
				return null;
			}

			XmlDocument importDocument = XmlD2HConvertor.Export(xmlDocumentationSourceProject);
			xmlDocumentationSourceProject = null;
			return importDocument;
		}

		private HotspotInfo[] GetHotspots(Hashtable tocIdByXmlId)
		{
			// A new processor on each Compile replaces the previous one, so OnHotspotsCompiled
			// works with the latest hotspots.
			_hotspotProcessor = new CommentsHotspotProcessor();
			return _hotspotProcessor.GetHotspots(_scriptsGenerator.Assemblies, tocIdByXmlId);
		}

		#endregion // Helper methods

		#region C1XmlDocumentationSource overrides

		public override void Properties()
		{
			ValidateSandcastleVersion();
			// The generator settings are updated and the properties saved only when EditSandcastle
			// returns true.
			if (GuiManager.EditSandcastle(this))
			{
	            SetScriptsGeneratorProperties();
				_properties.Save(XmlPropFilePath, Context.ProjectFolder);
			}
		}

		private void ModifyTopics(TopicModifyArg modifyArg)
		{
			if (modifyArg == null)
			{
				return;
			}
			// Only NetHelp arguments are handled; other kinds are ignored.
			if (modifyArg is NetHelpModifyArg)
			{
				NetHelpModifyArg netHelpModifyArg = modifyArg as NetHelpModifyArg;
				// The topic URL's file name is looked up in the generator's HtmlFolder; the file
				// is loaded as XML, so Load throws if the HTML is not well formed.
				string topicFilename = Path.GetFileName(netHelpModifyArg.TopicUrl);
				topicFilename = Path.Combine(_scriptsGenerator.HtmlFolder, topicFilename);
				XmlDocument xmlTopic = new XmlDocument();
				xmlTopic.Load(topicFilename);

				XmlElement headElement = xmlTopic.SelectSingleNode("html/head") as XmlElement;
				if (headElement != null)
				{
					// Both fragments are prepended, so the links end up before the head scripts,
					// and both come before the existing head content.
					XmlDocumentFragment links = xmlTopic.CreateDocumentFragment();
					links.InnerXml = netHelpModifyArg.JScriptsInHead;
					headElement.PrependChild(links);

					links = xmlTopic.CreateDocumentFragment();
					links.InnerXml = netHelpModifyArg.Links;
					headElement.PrependChild(links);
				}

				XmlElement bodyElement = xmlTopic.SelectSingleNode("html/body") as XmlElement;
				if (bodyElement != null)
				{
					foreach (string atributeName in netHelpModifyArg.BodyAttributes.Keys)
					{
						// A LoadPage(); call is put in front of the given handler; for example,
						// init() becomes LoadPage();init().
						if (atributeName == "onload")
						{
							string onLoadMethod = "LoadPage();";
							onLoadMethod += netHelpModifyArg.BodyAttributes[atributeName];
							bodyElement.SetAttribute(atributeName, onLoadMethod);
						}
						else
						{
							bodyElement.SetAttribute(atributeName, netHelpModifyArg.BodyAttributes[atributeName]);
						}
					}

                    XmlDocumentFragment scripts = xmlTopic.CreateDocumentFragment();
					scripts.InnerXml = netHelpModifyArg.JScriptsInBody;
					// The body scripts are prepended, and the div is inserted after the node
					// PrependChild returns.
					XmlNode referenceNode = bodyElement.PrependChild(scripts);

					XmlDocumentFragment divInBody = xmlTopic.CreateDocumentFragment();
					divInBody.InnerXml = netHelpModifyArg.DivInBody;
					bodyElement.InsertAfter(divInBody, referenceNode);
				}

				// The topic is written back over its file, with no indentation and no XML
				// declaration.
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = false;
				settings.OmitXmlDeclaration = true;
				settings.CloseOutput = true;

				using ( XmlWriter writer = XmlWriter.Create(topicFilename, settings) )
				{
					xmlTopic.Save(writer);
				}
			}
		}

		/// <summary>
		/// Runs the generate script, then copies the reflection to XmlFilePath and the dependency
		/// reflection to _fullXmlDepFile; the Sandcastle output and the cached import file are
		/// deleted so the next Compile starts from the new reflection.
		/// </summary>
		public override void Generate()
		{
			if (!ValidateSandcastleVersion())
			{
				return;
			}

			_writeInGenerate = true;
			_abortClick = false;
			ResetLog();

			WriteLogMessage(false, String.Format("Generating XML source document '{0}'", XmlFilePath),
				MessageType.Info);

			InitScriptsGenerator();

			string filename;
            _scriptsGenerator.MakeGenerateScript(out filename);

	        // The previous dependency file is removed before the script runs, so the copy below
	        // takes only a file written by this run.
	        File.Delete(_scriptsGenerator.ReflectionDepOrgPath);
			RunScript(filename);

			if (File.Exists(_scriptsGenerator.ReflectionOrgPath))
			{
				File.Copy(_scriptsGenerator.ReflectionOrgPath, XmlFilePath, true);
			}
			// The .xmldep file is deleted even when the script produced no new one, leaving none
			// rather than an old copy.
			File.Delete(_fullXmlDepFile);
			if (File.Exists(_scriptsGenerator.ReflectionDepOrgPath))
			{
				File.Copy(_scriptsGenerator.ReflectionDepOrgPath, _fullXmlDepFile, true);
			}

			if (Directory.Exists(_scriptsGenerator.OutputFolder))
			{
				Directory.Delete(_scriptsGenerator.OutputFolder, true);
			}

			if (File.Exists(this.ImportFilePath))
			{
				File.Delete(this.ImportFilePath);
			}

			// to end progess bar
			Context.WriteLogProgress(100, 100);
		}

		/// <summary>
		/// With a cached import file, the pre-build script is skipped and hotspots stay null;
		/// otherwise the reflection is filtered, the pre-build script runs, and the import
		/// document, API map and hotspots come from its output.
		/// </summary>
		public override bool Compile(out XmlDocument importDoc, out HotspotInfo[] hotspots)
		{
			importDoc = null;
			hotspots = null;

			if (!PreCompileAndBuild())
			{
				return false;
			}

			Hashtable tocIdByXmlId;
			if (File.Exists(ImportFilePath))
			{
				importDoc = GetImportFile(out tocIdByXmlId);
				return true;
			}

			ResetLog();

			WriteLogMessage(false, String.Format(" Compiling XML source document '{0}'...", XmlFilePath),
				MessageType.Info);

			// Assemblies are set again from the properties before the comments transform runs on
			// them.
			_scriptsGenerator.Assemblies = _properties.Assemblies;

			ApplyFilter();

			//generate files
			string filename;
			_scriptsGenerator.MakePreBuildScript(out filename);

			//run script which was just created
			RunScript(filename);
			if (_abortClick)
			{
				return false;
			}

            importDoc = GetImportFile(out tocIdByXmlId);
            // The map is saved next to XmlFilePath with the .apimap extension whenever the
            // converter ran, including after an abort during conversion.
            if (tocIdByXmlId != null)
            {
                string apimapPath = Path.ChangeExtension(XmlFilePath, ".apimap");
                D2hTopicsToSandcastleApiMaping.SaveToMapFile(apimapPath, tocIdByXmlId);
            }

	        if (importDoc != null)
			{
				importDoc.Save(ImportFilePath);
			}

			RunCommentsXsltTransform();
			hotspots = GetHotspots(tocIdByXmlId);

			// The output is removed after compiling, so a later Build without rebuild does not
			// treat it as finished output.
			if (Directory.Exists(_scriptsGenerator.OutputFolder))
			{
				Directory.Delete(_scriptsGenerator.OutputFolder, true);
			}

			return true;
		}

		public override bool Build(bool rebuild, TopicModifyArg[] modifyArgs)
		{
			if (!PreCompileAndBuild())
			{
				return false;
			}

			//check existing output folder if no rebuild:
			if (!rebuild && Directory.Exists(_scriptsGenerator.OutputFolder))
			{
				return true;
			}

			WriteLogMessage(true, " Generating output and project items with Sandcastle...", MessageType.Info);

			//generate files
			string filename;
			_scriptsGenerator.MakeBuildingScript(out filename);

			//run script which was just created
			RunScript(filename);

			// Topics are patched in the generator's HTML folder before the whole output is copied
			// to WorkerDirectory.
			if (modifyArgs != null && modifyArgs.Length > 0)
			{
				foreach (TopicModifyArg modifyArg in modifyArgs)
				{
					ModifyTopics(modifyArg);
				}
			}

			CopyOutput();

			// to end progess bar
			Context.WriteLogProgress(100, 100);

			return true;
		}

		#region Obsolete functionality. Now Sandcastle plugin uses its own style and script.

			public override string[] GetStyleNames()
			{
				return new string[] { 
					"Sandcastle Topic Style 1", "Sandcastle Topic Style 2",
					"Sandcastle Topic Style 3", "Sandcastle Topic Style 4",
					"Sandcastle Topic Style 5", "Sandcastle Topic Style 6",
                    "Sandcastle Topic Style 7", "Sandcastle Topic Style 8",
                    "Sandcastle Topic Style 9"
                };
			}

			public override ScriptInfo[] GetScripts()
			{
				return new ScriptInfo[] {
					new ScriptInfo("Sandcastle script", "sandcastle script") };
			}

		#endregion // Obsolete functionality. Now Sandcastle plugin uses its own style and script.

		public SandcastleProperties PropertiesInstance
		{
			get
			{
				return _properties;
			}
		}

		public override bool IsModifiedByTarget
		{
			get
			{
				return true;
			}

		}

		#endregion // C1XmlDocumentationSource overrides

		#region Public static methods

		/// <summary>
		/// Runs the generate script synchronously, without logging, abort support or UI pumping,
		/// and returns the loaded reflection XML. Returns null when there are no assemblies or the
		/// script leaves a missing or empty file.
		/// </summary>
		public static XmlDocument BuildReflectionXmlDocument(string tempFolder,
			AssemblyEntry[] assemblies, AssemblyEntry[] dependencies, bool includeInternal,
            FrameworkVersion frameworkVersion)
		{
			if (!Directory.Exists(tempFolder))
			{
				Directory.CreateDirectory(tempFolder);
			}
			if (assemblies == null || assemblies.Length == 0)
			{
				return null;
			}

			ScriptsGenerator generator = new ScriptsGenerator();
			generator.WorkDirectory = tempFolder;
			generator.Assemblies = assemblies;
			generator.Dependencies = dependencies;
			generator.IncludeInternal = includeInternal;

            // Only Silverlight is passed on; any other value leaves the generator's own framework
            // setting.
            if (frameworkVersion == FrameworkVersion.Silverlight)
            {
                generator.FrameworkVersion = frameworkVersion;
            }

			string filename;
			generator.MakeGenerateScript(out filename);

			// The old output is deleted first, so the check below sees only this run's result.
			if (File.Exists(generator.ReflectionOrgPath))
			{
				File.Delete(generator.ReflectionOrgPath);
			}
			string lastError = String.Empty;
			// Only prefixed stdout lines are kept as the error message; stderr is not redirected.
			DataReceivedEventHandler outputHandler = delegate(object sender, DataReceivedEventArgs e)
			{
				if (e.Data != null && e.Data.StartsWith(SandcastleErrorPrefix))
				{
					lastError = e.Data.Substring(SandcastleErrorPrefix.Length);
				}
			};

			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = filename;
			psi.WorkingDirectory = Path.GetDirectoryName(filename);
			psi.CreateNoWindow = true;
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;

			Process p = new Process();
			p.StartInfo = psi;
			p.OutputDataReceived += outputHandler;

			p.Start();
			p.BeginOutputReadLine();
			p.WaitForExit();
			// to throw exception
			if (p.ExitCode != 0)
			{
				throw new Exception(lastError);
			}

			FileInfo fileInfo = new FileInfo(generator.ReflectionOrgPath);
			if (!fileInfo.Exists || fileInfo.Length <= 0)
			{
				return null;
			}

			XmlDocument xmlReflection = new XmlDocument();
			xmlReflection.Load(generator.ReflectionOrgPath);

			return xmlReflection;
		}

		/// <summary>
		/// Reflects internal members only when the visibility flags need them, then applies the
		/// matching visibility filter to the document in place.
		/// </summary>
		public static XmlDocument BuildReflectionXmlDocument(string tempFolder,
			AssemblyEntry[] assemblies, AssemblyEntry[] dependencies, VisibilityFlags types, VisibilityFlags members,
            FrameworkVersion frameworkVersion)
		{
			bool includeInternal = VisibilityFilterManager.IncludeInternalUsing(types, members);
			XmlDocument xmlReflection = BuildReflectionXmlDocument(tempFolder, assemblies, dependencies, includeInternal,
                frameworkVersion);
			if (xmlReflection == null)
			{
				return null;
			}

			IXmlTransform filter = VisibilityFilterManager.CreateFilter(types, members);
			if (filter != null)
			{
				filter.Apply(xmlReflection);
			}

			return xmlReflection;
		}

		#endregion // Public static methods

		#region IDisposable Members

		/// <summary>
		/// Closes both log streams; if WriteLogMessage is called afterwards, it reopens and
		/// truncates the current log file.
		/// </summary>
		public void Dispose()
		{
			if (_buildLogStream != null)
			{
				_buildLogStream.Close();
			}
			if (_genarateLogStream != null)
			{
				_genarateLogStream.Close();
			}

			_buildLogStream = null;
			_genarateLogStream = null;
		}

		#endregion
	}
}
