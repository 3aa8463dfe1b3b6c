/*
 * Reads a WinHelp project file, its contents (.cnt) file and, for RoboHelp projects, the matching
 * .hpr file, then converts the gathered settings into a D2HProject. The constructor parses at
 * once: ReadProject feeds each INI line to ParseLine, which routes it by section into shared
 * tables for roots, aliases, windows, macros, options, attributes, the build condition and the
 * map. Convert must be called afterwards; it opens the D2H project, runs a fixed sequence of
 * conversion steps and disposes the project in a finally block. Most bad input becomes a
 * deduplicated warning sent through the feedback delegate rather than an exception.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Specialized;
using System.Text;
using System.Text.RegularExpressions;
using System.Resources;
using System.IO;
using C1.Util;
using C1.Util.IO;
using C1.Util.Collections;
using CHMConst = C1.DocToHelp.CHMConverter.Const;

namespace C1.DocToHelp.RTFConverter
{
	/// <summary>
	/// Represents a Winhelp project.
	/// </summary>
	internal class HPJProject : CHMConverter.IFeedback
	{
		/// <summary>
		/// Created in the constructor before parsing, because [map] lines are added to it while the
		/// project file is being read.
		/// </summary>
		private HPJMap _map;
		private RTFFiles _files = new RTFFiles();
		/// <summary>
		/// Replaced by ConvertDirectories during ConvertProperties, so it holds only an empty list
		/// until Convert runs.
		/// </summary>
		private ArrayList _bitmaps = new ArrayList();
		/// <summary>
		/// Holds each warning text once; AddWarning checks it before adding and logging.
		/// </summary>
		private ArrayList _warnings = new ArrayList();
		private Attributes _attributes = new Attributes();

		private bool _isRoboHelp;
		/// <summary>
		/// Keyed by the context (the right side of an alias line); each value is a StringList of
		/// the topic ids mapped to it, so several topics can share one context.
		/// </summary>
		private Hashtable _aliases = CollectionsUtil.CreateCaseInsensitiveHashtable();
		/// <summary>
		/// Maps each absolute root directory to the text as written in the project; the keys are
		/// searched by GetFilePath and also listed as bitmap directories.
		/// </summary>
		private Hashtable _roots = CollectionsUtil.CreateCaseInsensitiveHashtable();
		/// <summary>
		/// Keyed by window name taken from a [config-name] section; the [config] section uses the
		/// empty string as its key.
		/// </summary>
		private Hashtable _macros = CollectionsUtil.CreateCaseInsensitiveHashtable();
		private Hashtable _windows = CollectionsUtil.CreateCaseInsensitiveHashtable();
		private Hashtable _bitmapRoots = CollectionsUtil.CreateCaseInsensitiveHashtable();
		private D2HProject _d2hProject;
		/// <summary>
		/// Filled from [include]/[exclude] lines and the RoboHelp default layout; the build option
		/// is used only if it is still empty after the project file is read.
		/// </summary>
		private AdvancedCondition _condition = new AdvancedCondition();
		/// <summary>
		/// Zero means the lcid option was absent or invalid, and ConvertProperties then leaves the
		/// language unchanged.
		/// </summary>
		private int _language;
		/// <summary>
		/// Zero means no compress value was set, and ConvertProperties then skips SetCompression.
		/// </summary>
		private int _compress;
		private StringDictionary _options = new StringDictionary();
		private string _fileName;
		private string _projectDir;
		private string _projectName;
		private string _d2hProjectPath;
		/// <summary>
		/// Set together from the replace option; while _oldRoot is null GetAbsolutePath does no
		/// prefix substitution.
		/// </summary>
		private string _oldRoot;
		private string _newRoot;
		private Contents _contents;
		private CHMConverter.RHProject _rhProject;
		private FeedbackProvider _feedback;

		/// <summary>
		/// Initializes a new instance of the <see cref="HPJProject"/> class.
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="d2hProjectPath"></param>
		/// <param name="isRoboHelp"></param>
		/// <param name="feedback"></param>
		internal HPJProject(string fileName, string d2hProjectPath, bool isRoboHelp, FeedbackProvider feedback)
		{
			// Parse runs inside the constructor, so an unreadable project file makes construction
			// throw.
			_map = new HPJMap(this);
			_d2hProjectPath = d2hProjectPath;
			_fileName = fileName;
			_feedback = feedback;
			_isRoboHelp = isRoboHelp;
			Parse(_fileName);
		}

		public void Log(string message)
		{
			// Log and ExtendedLog both forward to the feedback delegate with stage and percentage
			// zero.
			_feedback.Invoke(0, 0, message);
		}

		public void ExtendedLog(string message)
		{
			_feedback.Invoke(0, 0, message);
		}

		public void Feedback(int stage, int percentage, string message)
		{
			_feedback.Invoke(stage, percentage, message);
		}

		/// <summary>
		/// Truncates a string to 255 for putting into the database.
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public string TruncateForDB(string str)
		{
			// Cuts anything longer, so a 300-character string comes back as its first 255
			// characters.
			if(str.Length <= 255)
			{
				return str;
			}
			return str.Substring(0, 255);
		}

		public void AddWarning(string text)
		{
			// Identical texts are logged only the first time, so repeated checks over the same
			// data do not flood the log.
			if(_warnings.Contains(text))
			{
				return;
			}
			_warnings.Add(text);
			Log(RTFConst.Log.Warning + text);
		}

		#region

		internal string FullName
		{
			get
			{
				return _fileName;
			}
		}

		internal D2HProject D2HProject
		{
			get
			{
				return _d2hProject;
			}
		}

		/// <summary>
		/// Gets the collection of corresponing document file and HTML file names.
		/// </summary>
		internal RTFFiles Files
		{
			get
			{
				return _files;
			}
		}

		internal Contents Contents
		{
			get
			{
				return _contents;
			}
		}

		internal CHMConverter.RHProject RHProject
		{
			get
			{
				return _rhProject;
			}
		}

		internal ArrayList Bitmaps
		{
			get
			{
				return _bitmaps;
			}
		}

		internal Hashtable Aliases
		{
			get
			{
				return _aliases;
			}
		}

		internal ArrayList Warnings
		{
			get
			{
				return _warnings;
			}
		}

		internal Attributes Attributes
		{
			get
			{
				return _attributes;
			}
		}

		internal StringDictionary Options
		{
			get
			{
				return _options;
			}
		}

		internal AdvancedCondition Condition
		{
			get
			{
				return _condition;
			}
		}

		internal bool IsRoboHelp
		{
			get
			{
				return _isRoboHelp;
			}
		}

		internal HPJMap Map
		{
			get
			{
				return _map;
			}
		}

		#endregion

		internal void Convert(object word)
		{
			// Reset first, so that if the D2HProject constructor throws, the finally block has
			// nothing to dispose.
			_d2hProject = null;
			try 
			{
				_d2hProject = new D2HProject(this);
				_d2hProject.Open(_d2hProjectPath);
				
				// Each step uses the opened D2H project, so Open must succeed first; the steps
				// then run in this fixed order, and an exception from any one stops the rest while
				// the finally block still disposes the project.
				CopyFiles();
				ConvertProperties();
				ConvertAttributes();
				ConvertWindows();
				ConvertDocuments(word);
				SetTopicsProperties();
				ConvertIndex();
				ConvertContents();
				ConvertRHProject();
			} 
			finally 
			{
				if(_d2hProject != null)
				{
					((IDisposable)_d2hProject).Dispose();
				}
			}
		}

		#region Parse

		private void Parse(string fileName)
		{
			// The project directory is the base for every relative path resolved later.
			_projectDir = Path.GetDirectoryName(fileName);
			_projectName = Path.GetFileName(fileName);

			// Must run first: ReadContents uses the cnt option and the roots gathered here, and
			// the RoboHelp layout condition is parsed after UpdateCondition has had its chance.
			ReadProject(fileName);
			ReadRHProject();
			ReadContents();
		}

		private void ReadProject(string fileName)
		{
			_feedback.Invoke(1, 0, string.Empty);

			IniReader reader = new IniReader();
			// Each line read raises NewLine; the handler is detached in the finally block even
			// when reading fails.
			reader.NewLine += new EventHandler(ParseLine);
			try 
			{
				reader.Read(fileName);
				UpdateCondition();
			} 
			catch(Exception e) 
			{
				// Any reading or parsing failure is rethrown as a plain Exception whose message
				// carries the file name, the original message and its stack trace.
				throw new Exception(string.Format(CHMConst.ErrorReadingProjectFile, fileName, e.Message, e.StackTrace));
			}
			finally 
			{
				reader.NewLine -= new EventHandler(ParseLine);
			} 
		}

		private void ReadContents()
		{
			// Defaults to the project name with .cnt beside the project file; a cnt option
			// overrides it and is resolved through GetFilePath.
			string fileName = Path.ChangeExtension(_fileName, ".cnt");
			if(_options.ContainsKey("cnt"))
			{
				fileName = GetFilePath(_options["cnt"]);
			}
			if(!File.Exists(fileName))
			{
				// A missing contents file is only a warning, and _contents stays null.
				AddWarning(string.Format(CHMConst.ErrorTOCFileNotFound, fileName));
				return;
			}
			_feedback.Invoke(2, 0, string.Empty);
			try 
			{
				_contents = new Contents(fileName, this);
			} 
			catch(Exception e) 
			{
				// Parse errors are also reduced to a warning, leaving _contents null.
				AddWarning(string.Format(CHMConst.ErrorParsingTOCFile, e.Message)); 
			}
		}

		private void ReadRHProject()
		{
			if(!_isRoboHelp)
			{
				return;
			}
			// The RoboHelp project is expected to share the project file's base name with the .hpr
			// extension.
			string fileName = Path.ChangeExtension(_fileName, ".hpr");
			if(!File.Exists(fileName))
			{
				AddWarning(string.Format(CHMConst.ErrorRHProjectNotFound, fileName));
				return;
			}
			_feedback.Invoke(3, 0, string.Empty);
			try 
			{
				_rhProject = new CHMConverter.RHProject(fileName, CHMConverter.RHLayoutType.WinHelp);
				// When a default layout exists its condition is parsed into the same condition
				// object used for include and exclude lines.
				if(_rhProject.DefaultLayout != null)
				{
					_condition.Parse(_rhProject.DefaultLayout.Condition.ToString());
				}
			} 
			catch(Exception e) 
			{
				AddWarning(string.Format(CHMConst.ErrorParsingRHProject, e.Message)); 
			}
		}

		private void ParseLine(object sender, EventArgs e)
		{
			IniReader reader = (IniReader)sender;
			// Lines before any section header are ignored.
			if(reader.CurrentSection.Equals(string.Empty))
			{
				return;
			}

			// Section names are compared exactly against these lowercase bracketed forms; a line
			// in any other section is dropped.
			if(reader.CurrentSection.Equals("[options]"))
			{
				ParseProperty(reader.CurrentLine.Trim());
				return;
			}
			if(reader.CurrentSection.Equals("[files]"))
			{
				ParseFile(reader.CurrentLine.Trim(), true);
				return;
			}
			if(reader.CurrentSection.Equals("[windows]"))
			{
				ParseWindow(reader.CurrentLine.Trim(), true);
				return;
			}
			if(reader.CurrentSection.Equals("[alias]"))
			{
				ParseAlias(reader.CurrentLine.Trim(), true);
				return;
			}
			if(reader.CurrentSection.Equals("[config]"))
			{
				ParseMacro(reader.CurrentLine.Trim(), reader.CurrentSection, true);
				return;
			}
			// The full section text is passed on so ParseMacro can take the window name from it.
			if(reader.CurrentSection.StartsWith("[config-"))
			{
				ParseMacro(reader.CurrentLine.Trim(), reader.CurrentSection, true);
				return;
			}
			// A null flag declares an attribute, while true and false add include or exclude terms
			// to the build condition.
			if(reader.CurrentSection.Equals("[buildtags]"))
			{
				ParseAttribute(reader.CurrentLine.Trim(), null);
				return;
			}
			if(reader.CurrentSection.Equals("[include]"))
			{
				ParseAttribute(reader.CurrentLine.Trim(), true);
				return;
			}
			if(reader.CurrentSection.Equals("[exclude]"))
			{
				ParseAttribute(reader.CurrentLine.Trim(), false);
				return;
			}
			if(reader.CurrentSection.Equals("[map]"))
			{
				_map.Add(reader.CurrentLine.Trim(), true);
				return;
			}
			
		}

		private void ParseProperty(string line)
		{
			// Everything after the first ';' is removed as a comment before the line is examined.
			line = ExcludeComment(line).Trim();
			if(line == string.Empty)
			{
				return;
			}
			
			// Splits only at the first '=', so "TITLE=A=B" gives the name "title" and the value
			// "A=B".
			string[] args = line.Split("=".ToCharArray(), 2);
			if(args.Length < 2)
			{
				AddWarning(string.Format(RTFConst.Warning.InvalidPropertyFormat, line));
				return;
			}
			// Names are lowercased, so option keys match regardless of case; unknown names fall
			// through and are ignored.
			string name = args[0].Trim().ToLower();

			if(name.Equals("root"))
			{
				ParseDirectory(_roots, args[1].Trim(), name);
				return;
			}
			if(name.Equals("bmroot"))
			{
				ParseDirectory(_bitmapRoots, args[1].Trim(), name);
				return;
			}
			if(name.Equals("index_separators"))
			{
				ParseIndexSeparators(args[1].Trim());
				return;
			}
			if(name.Equals("compress"))
			{
				ParseCompression(args[1].Trim());
				return;
			}
			if(name.Equals("lcid"))
			{
				ParseLanguage(args[1].Trim());
				return;
			}
			if(name.Equals("replace"))
			{
				ParseReplace(args[1].Trim());
				return;
			}
			if(name.Equals("title"))
			{
				ParseOption(name, args[1].Trim());
				return;
			}
			if(name.Equals("citation"))
			{
				ParseOption(name, args[1].Trim());
				return;
			}
			if(name.Equals("copyright"))
			{
				ParseOption(name, args[1].Trim());
				return;
			}
			if(name.Equals("multikey"))
			{
				ParseOption(name, args[1].Trim());
				return;
			}
			if(name.Equals("contents"))
			{
				ParseOption(name, args[1].Trim());
				return;
			}
			if(name.Equals("cnt"))
			{
				ParseOption(name, args[1].Trim());
				return;
			}
			if(name.Equals("hlp"))
			{
				// Only the bare name is kept, so "out\my.hlp" is stored as "my".
				ParseOption(name, Path.GetFileNameWithoutExtension(args[1].Trim()));
				return;
			}
			if(name.Equals("build"))
			{
				ParseOption(name, args[1].Trim());
				return;
			}
		}

		private void ParseDirectory(Hashtable table, string text, string property)
		{
			// Accepts a comma-separated list; each entry is resolved with the replace rule and
			// must name an existing directory not already listed.
			foreach(string root in text.Split(",".ToCharArray()))
			{
				string absRoot = GetAbsolutePath(root.Trim());
				if(absRoot == string.Empty)
				{
					continue;
				}
				if(!Directory.Exists(absRoot))
				{
					AddWarning(string.Format(RTFConst.Warning.MissingDirectory, absRoot, property));
					continue;
				}
				if(table.Contains(absRoot))
				{
					AddWarning(string.Format(RTFConst.Warning.DuplicateDirectory, absRoot, property));
					continue;
				}
				// The key is the resolved absolute path and the value is the text as it appeared
				// in the project file.
				table.Add(absRoot, root);
			}
		}

		private void ParseCompression(string text)
		{
			try
			{
				// Splitting with an empty separator array splits on whitespace, so only the first
				// token is kept.
				text = text.Split(new char[0])[0].ToLower();
				if(text.StartsWith("0x"))
				{
					text = text.Substring("0x".Length);
				}
				// The value is always read as hexadecimal: "0x10" and "10" both give 16. Any parse
				// failure leaves _compress unchanged and becomes a warning.
				_compress = int.Parse(text, System.Globalization.NumberStyles.AllowHexSpecifier);
				ParseOption("compress", text);
			}
			catch(Exception)
			{
				AddWarning(string.Format(RTFConst.Warning.InvalidPropertyValue, "compress", text));
			}
		}

		private void ParseLanguage(string text)
		{
			try
			{
				text = text.Split(new char[0])[0].ToLower();
				// The first two characters are removed as the "0x" prefix, so "0x409" becomes
				// "409" and parses to 1033; a token shorter than two characters throws and becomes
				// a warning.
				text = text.Substring("0x".Length);
				_language = int.Parse(text, System.Globalization.NumberStyles.HexNumber);
				ParseOption("lcid", text);
			}
			catch(Exception)
			{
				AddWarning(string.Format(RTFConst.Warning.InvalidPropertyValue, "lcid", text));
			}
		}

		private void ParseReplace(string text)
		{
			// Expects "old=new"; every path resolved after this line has the old prefix replaced,
			// while paths resolved on earlier lines keep their original form.
			string[] args = text.Split("=".ToCharArray(), 2);
			if(args.Length < 2)
			{
				AddWarning(string.Format(RTFConst.Warning.InvalidPropertyValue, "replace", text));
				return;
			}
			_oldRoot = args[0].Trim();
			_newRoot = args[1].Trim();
			ParseOption("replace", text);
		}

		private void ParseIndexSeparators(string text)
		{
			// Captures the text between the first pair of double quotes, so a value of ":," yields
			// the separators ':' and ','.
			Regex regex = new Regex("\"([^\"]*)\"*");
			Match match = regex.Match(text);
			if(!match.Success)
			{
				AddWarning(string.Format(RTFConst.Warning.InvalidPropertyValue, "index_separators", text));
				return;
			}
			string value = match.Groups[1].Captures[0].Value;
			// Writes a static field of RTFConst, so the separators stay in effect beyond this
			// project instance.
			RTFConst.IndexSeparators = new ArrayList(value.ToCharArray());
			ParseOption("index_separators", text);
		}

		private void ParseOption(string name, string text)
		{
			// Values longer than 255 characters are cut to fit the database and reported.
			if(text.Length > 255)
			{
				text = TruncateForDB(text);
				AddWarning(string.Format(RTFConst.Warning.TrancateProjectProperty, name));
			}
			// A repeated option replaces the earlier value, so the last occurrence wins, and a
			// warning is added.
			if(!_options.ContainsKey(name))
			{
				_options.Add(name, text);
				return;
			}
			_options[name] = text;
			AddWarning(string.Format(RTFConst.Warning.DuplicateProperty, name));
		}

		private void ParseFile(string line, bool checkInclude)
		{
			string text = ExcludeComment(line).Trim();
			if(text == string.Empty)
			{
				return;
			}
			// Entries from an included list are parsed with checkInclude false, so a nested
			// #include is treated as a file name rather than followed.
			if(checkInclude && text.ToLower().StartsWith("#include"))
			{
				ArrayList fileNames = ReadInclude(line, "[files]");
				foreach(string fileName in fileNames)
				{
					ParseFile(fileName.Trim(), false);
				}
				return;
			}

			string fullFileName = GetFilePath(text);
			// A source file is accepted only if it exists, is not listed yet and lies inside the
			// project directory.
			if(!File.Exists(fullFileName))
			{
				AddWarning(string.Format(RTFConst.Warning.MissingSourceFile, fullFileName));
				return;
			}
			if(_files.Contains(fullFileName))
			{
				AddWarning(string.Format(RTFConst.Warning.DuplicateSource, fullFileName));
				return;
			}
			if(!IO.IsInsideDirectory(_projectDir, Path.GetDirectoryName(fullFileName)))
			{
				AddWarning(string.Format(RTFConst.Warning.UnsupportedFileLocation, fullFileName));
				return;
			}
			// The document goes to the same relative place under the D2H project's Documents
			// folder with a .doc extension: C:\p\rtf\a.rtf with a D2H project at C:\d\h.d2h maps
			// to C:\d\Documents\rtf\a.doc.
			string fullHtmFileName = Path.ChangeExtension(ConvertPath(fullFileName), ".doc");
			_files.Add(fullFileName, fullHtmFileName);
		}

		private void ParseWindow(string line, bool checkInclude)
		{
			string text = ExcludeComment(line).Trim();
			if(text == string.Empty)
			{
				return;
			}
			if(checkInclude && line.ToLower().StartsWith("#include"))
			{
				ArrayList tags = ReadInclude(line, "[windows]");
				foreach(string tag in tags)
				{
					ParseWindow(tag.Trim(), false);
				}
				return;
			}
			// The split uses the line with its comment, so a ';' in the name part leads to the
			// invalid-name warning below, and the macros keep everything after the first '='.
			string[] parts = line.Split("=".ToCharArray(), 2);
			string windowName = parts[0].Trim();
			if(windowName == string.Empty)
			{
				AddWarning(string.Format(RTFConst.Warning.InvalidWindowName, windowName));
				return;
			}
			if(windowName.IndexOf(";") != -1)
			{
				AddWarning(string.Format(RTFConst.Warning.InvalidWindowName, windowName));
				return;
			}
			if(_windows.Contains(windowName))
			{
				AddWarning(string.Format(RTFConst.Warning.DuplicateWindow, windowName));
				return;
			}
			string macros = string.Empty;
			if(parts.Length > 1)
			{
				macros = parts[1];
			}
			// The window receives AddWarning as its log, so problems found while reading its
			// macros join the project's warnings.
			_windows.Add(windowName, new HPJWindow(windowName, macros, new WarningLog(AddWarning)));
		}

		private void ParseAlias(string line, bool checkInclude)
		{
			line = ExcludeComment(line).Trim();
			if(line == string.Empty)
			{
				return;
			}
			if(checkInclude && line.ToLower().StartsWith("#include"))
			{
				ArrayList aliases = ReadInclude(line, "[alias]");
				foreach(string aliasLine in aliases)
				{
					ParseAlias(aliasLine.Trim(), false);
				}
				return;
			}

			// An alias line has the form "topic=context"; the topic and context must both be
			// non-empty after trimming.
			string[] parts = line.Split("=".ToCharArray(), 2);
			if(parts.Length < 2)
			{
				AddWarning(string.Format(RTFConst.Warning.InvalidAliasFormat, line));
				return;
			}
			string topicId = parts[0].Trim();
			if(topicId == string.Empty)
			{
				AddWarning(string.Format(RTFConst.Warning.InvalidAliasFormat, line));
				return;
			}
			string context = parts[1].Trim();
			if(context == string.Empty)
			{
				AddWarning(string.Format(RTFConst.Warning.InvalidAliasFormat, line));
				return;
			}
			StringList alias;
			if(!_aliases.Contains(context))
			{
				alias = new StringList();
				alias.Add(topicId);
				_aliases.Add(context, alias);
				return;
			}
			alias = (StringList)_aliases[context];
			// A topic id already listed for the same context is reported and not added again.
			if(alias.Contains(topicId, true))
			{
				AddWarning(string.Format(RTFConst.Warning.DuplicateAlias, line));
				return;
			}
			alias.Add(topicId);
		}

		private void ParseMacro(string line, string section, bool checkInclude)
		{
			line = ExcludeComment(line).Trim();
			if(line == string.Empty)
			{
				return;
			} 
			if(checkInclude && line.ToLower().StartsWith("#include"))
			{
				ArrayList commands = ReadInclude(line, section);
				foreach(string command in commands)
				{
					ParseMacro(command.Trim(), section, false);
				}
				return;
			}
			string windowName = string.Empty;
			// For "[config-main]" the window name becomes "main" after the prefix, any comment and
			// the closing bracket are removed.
			if(!section.Equals("[config]"))
			{
				windowName = section.Substring("[config-".Length);
				windowName = ExcludeComment(windowName).Trim().TrimEnd(']');
			}

			Macros macros = new Macros(line);
			// Macros from several lines of the same section accumulate under one window name.
			if(!_macros.Contains(windowName))
			{
				_macros.Add(windowName, macros);
			}
			else
			{
				((Macros)_macros[windowName]).AddRange(macros);
			}

			// The checks run on the whole accumulated set after every line; AddWarning suppresses
			// repeats of the same text.
			macros = (Macros)_macros[windowName];
			if(macros.ExcludeRH())
			{
				AddWarning(RTFConst.Warning.UnsupportedMacroRH);
			}
			if(macros.TruncateForDB(false))
			{
				AddWarning(string.Format(RTFConst.Warning.TrancateMacrosInSection, section));
			}
		}

		private void ParseAttribute(string line, object enable)
		{
			line = ExcludeComment(line).Trim();
			if(line == string.Empty)
			{
				return;
			}
			// Build tags only declare attributes, with duplicates skipped; include and exclude
			// lines instead AND a term into the condition, and its errors become warnings.
			if(enable == null)
			{
				if(!_attributes.Contains(line))
				{
					_attributes.Add(new Attribute(line, true));
				}
				return;
			}
			try 
			{
				_condition.AddAnd(line, (bool)enable, false);
			} 
			catch(Exception e) 
			{
				AddWarning(e.Message);
			}
		}

		private void UpdateCondition()
		{
			// The build option is used only when no [include]/[exclude] terms were read.
			if(!_condition.IsEmpty)
			{
				return;
			}
			if(!_options.ContainsKey("build"))
			{
				return;
			}
			string expression = _options["build"];
			// Parentheses produce a warning, but the expression is still normalized and parsed.
			if(AdvancedCondition.HasParentheses(expression))
			{
				AddWarning(RTFConst.Warning.BuildExpressionHasParentheses);
			}
			try 
			{
				_condition.Parse(AdvancedCondition.NormalizeWinHelp(expression));
			} 
			catch(Exception e) 
			{
				AddWarning(string.Format(CHMConst.ErrorConvertBuildExpression,  expression, e.Message));
			}
		}

		#endregion

		#region Convert

		private void ConvertProperties()
		{
			_feedback.Invoke(6, 0, string.Empty);
			#region Directories
			// The bitmap list is rebuilt here, and the D2H project is refreshed before its options
			// are set.
			_bitmaps = ConvertDirectories();
			_d2hProject.Refresh();
			#endregion
			
			#region Options
			if(_language != 0)
			{
				_d2hProject.SetLanguage(_language);
			}
			if(_compress != 0)
			{
				_d2hProject.SetCompression(_compress);
			}
			#endregion
			
			#region 
			if(!_condition.IsEmpty)
			{
				_d2hProject.SetAttributeExpression(_condition.ToString(true));
			}
			#endregion

			// The empty-string key holds the global macros from the [config] section.
			if(_macros.Contains(string.Empty))
			{
				_d2hProject.SetWinHelpMacros(((Macros)_macros[string.Empty]).ToString());
			}

			if(_options.ContainsKey("citation"))
			{
				_d2hProject.SetCitation(_options["citation"]);
			}
			if(_options.ContainsKey("copyright"))
			{
				_d2hProject.SetCopyright(_options["copyright"]);
			}
			if(_options.ContainsKey("hlp"))
			{
				_d2hProject.SetBaseName(_options["hlp"]);
			}
			// A title from the contents file takes priority over the title option.
			if(_contents != null && _contents.Title != string.Empty)
			{
				_d2hProject.SetTitle(_contents.Title);
			}
			else if(_options.ContainsKey("title"))
			{
				_d2hProject.SetTitle(_options["title"]);
			}
			_d2hProject.UnassignTargetsTemplate();
		}

		/// <summary>
		/// Builds the list in a fixed layout: converted bmroot directories, converted root
		/// directories, the default bitmap directory when it was created, an empty-string entry,
		/// then the original bmroot and root paths. Order inside each group follows Hashtable
		/// enumeration.
		/// </summary>
		private ArrayList ConvertDirectories()
		{
			ArrayList bitmaps = new ArrayList();
			foreach(string directory in _bitmapRoots.Keys)
			{
				bitmaps.Add(ConvertPath(directory));
			}
			foreach(string directory in _roots.Keys)
			{
				bitmaps.Add(ConvertPath(directory));
			}
			//add default directory as the last
			string defaultDirectory = CreateDefaultBitmapsDirectory();
			if(defaultDirectory != string.Empty)
			{
				bitmaps.Add(defaultDirectory);
			}
			bitmaps.Add(string.Empty);
			
			foreach(string directory in _bitmapRoots.Keys)
			{
				bitmaps.Add(directory);
			}
			foreach(string directory in _roots.Keys)
			{
				bitmaps.Add(directory);
			}
			return bitmaps;
		}

		/// <summary>
		/// Creates default bitmaps directory in the Documents subdirectory and returns its path.
		/// </summary>
		private string CreateDefaultBitmapsDirectory()
		{
			// The default directory is Documents\_defbmp beside the D2H project file.
			string wordDirectory = Path.Combine(Path.GetDirectoryName(_d2hProjectPath), "Documents");
			string bitmapDirectory = Path.Combine(wordDirectory, "_defbmp");
			try 
			{
				if(!Directory.Exists(bitmapDirectory))
				{
					Directory.CreateDirectory(bitmapDirectory);
				}

				ResourceManager resources = RTFConverter.GetResources();
				// Each default bitmap resource is saved under its resource name; any failure
				// abandons the rest and returns the empty string, which ConvertDirectories skips.
				foreach(string name in RTFConst.DefaultBitmaps)
				{
					Image image = (Image)resources.GetObject(name);
					image.Save(Path.Combine(bitmapDirectory, name));
				}

				return bitmapDirectory;
			} 
			catch 
			{
				AddWarning(RTFConst.Warning.ErrorCreateDefBitmapDirectory);
				return string.Empty;
			}
		}

		private void ConvertAttributes()
		{
			// With no build tags the step is skipped; otherwise the project is refreshed before
			// the attributes are written.
			if(_attributes.Count == 0)
			{
				return;
			}
			_feedback.Invoke(7, 0, string.Empty);
			_d2hProject.Refresh();
			_d2hProject.SetAttributes(_attributes);
		}

		private void ConvertWindows()
		{
			if(_windows.Count == 0)
			{
				return;
			}
			_feedback.Invoke(8, 0, string.Empty);
			foreach(HPJWindow window in _windows.Values)
			{
				// Macros from a matching [config-name] section are attached before the window is
				// updated or added.
				if(_macros.Contains(window.Name))
				{
					window.Macros = (Macros)_macros[window.Name];
				}
				if(_d2hProject.Windows.Contains(window.Name))
				{
					_d2hProject.UpdateWindow(window);
				}
				else
				{
					_d2hProject.AddWindow(window);
				}
			}
		}

		private void ConvertDocuments(object word)
		{
			// With no source files the Word-based converter is never created.
			if(_files.Count == 0)
			{
				return;
			}

			RTFConverter converter = new RTFConverter();
			_feedback.Invoke(9, 0, string.Empty);
			converter.Convert(this, word);
		}

		private void SetTopicsProperties()
		{
			if(_d2hProject.Topics.Count == 0)
			{
				return;
			}
			_feedback.Invoke(10, 0, string.Empty);
			try 
			{
				// Any exception from setting the ASCII names is swallowed without a warning.
				_d2hProject.SetTopicsAsciiName();
			} 
			catch 
			{

			}
		}

		private void ConvertIndex()
		{
			if(_d2hProject.Index.Empty)
			{
				return;
			}
			_feedback.Invoke(11, 0, string.Empty);
			_d2hProject.SaveIndex();
		}

		private void ConvertContents()
		{
			_feedback.Invoke(12, 0, string.Empty);
			// Runs unconditionally, passing null when no contents file was read.
			_d2hProject.AddContents(_contents);
		}

		private void ConvertRHProject()
		{
			// Runs only when a RoboHelp project file was loaded successfully.
			if(_rhProject == null)
			{
				return;
			}
			_feedback.Invoke(13, 0, string.Empty);
			RHConverter converter = new RHConverter();
			converter.Convert(this);
		}

		#endregion

		#region File Utility
		/// <summary>
		/// Returns a file path.
		/// </summary>
		/// <param name="fileName">A path can be full, simple or with special replacements.</param>
		internal string GetFilePath(string fileName)
		{
			// Rooted paths only get the replace rule; relative names are tried under the project
			// directory and then under each root, and if none exists the name is returned
			// unchanged.
			if(Path.IsPathRooted(fileName))
			{
				return GetAbsolutePath(fileName);
			}

			FileInfo file = new FileInfo(GetAbsolutePath(fileName));
			if(file.Exists)
			{
				return file.FullName;
			}

			foreach(string root in _roots.Keys)
			{
				file = new FileInfo(Path.Combine(root, fileName));
				if(file.Exists)
				{
					return file.FullName;
				}
			}
			return fileName;
		}
		private string GetAbsolutePath(string path)
		{
			return GetAbsolutePath(path, true);
		}

		/// <summary>
		/// Returns a path with project's directory if it is relative or replaces it by OldRoot and NewRoot.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private string GetAbsolutePath(string path, bool checkReplace)
		{
			// Forward slashes are normalized to the system's separator before rooting, so
			// "img/a.bmp" resolves to "<project dir>\img\a.bmp" on Windows.
			string absolutePath = path.Trim().Replace("/", Path.DirectorySeparatorChar.ToString());
			if(!Path.IsPathRooted(absolutePath))
			{
				absolutePath = Path.Combine(_projectDir, absolutePath).Trim();
			}
			if(!checkReplace)
			{
				return absolutePath;
			}
			if(_oldRoot == null)
			{
				return absolutePath;
			}

			// The old root is matched as a case-insensitive text prefix: with replace
			// "C:\src=D:\work", "C:\SRC\a.rtf" becomes "D:\work\a.rtf".
			if(!absolutePath.ToLower().StartsWith(_oldRoot.ToLower()))
			{
				return absolutePath;
			}
			absolutePath = absolutePath.Remove(0, _oldRoot.Length);
			absolutePath = absolutePath.Insert(0, _newRoot);
			return absolutePath;
		}

		/// <summary>
		/// Returns absolute path and moves it to the Documents directory if it belongs to the project directory.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		private string ConvertPath(string path)
		{
			path = GetAbsolutePath(path);

			// Paths outside the project directory, by case-insensitive prefix, are returned as
			// resolved without being moved.
			if(!path.ToLower().StartsWith(_projectDir.ToLower()))
			{
				return path;
			}
			// The part relative to the project directory is re-rooted under the Documents folder
			// beside the D2H project.
			path = path.Substring(_projectDir.Length).TrimStart(Path.DirectorySeparatorChar);
			path = Path.Combine(Path.Combine(Path.GetDirectoryName(_d2hProjectPath), "Documents"), path);
			return path;
		}

		/// <summary>
		/// Returns contents of a file specified by #include command.
		/// </summary>
		/// <param name="line"></param>
		/// <param name="section"></param>
		/// <returns></returns>
		internal ArrayList ReadInclude(string line, string section)
		{
			// Removes the directive and the bracket characters around the file name, then resolves
			// it like any project file.
			string includeText = line.Substring("#include".Length).Trim();
			includeText = includeText.Trim(RTFConst.HPJProperty.IncludeBrackets).Trim();
			string fileName = GetFilePath(includeText.Trim());
			// A missing include file yields a warning and an empty list, so the section simply
			// gains no entries.
			if(!File.Exists(fileName))
			{
				AddWarning(string.Format(RTFConst.Warning.MissingIncludeFile, fileName, section));
				return new ArrayList();
			}
			// Read errors thrown here are not caught, so they reach ReadProject, which wraps them.
			ArrayList lines = ReadList(fileName);
			if(lines == null)
			{
				AddWarning(string.Format(RTFConst.Warning.ErrorReadIncludeFile, fileName, section));
				lines = new ArrayList();
			}
			return lines;
		}

		internal static ArrayList ReadList(string fileName)
		{
			StreamReader reader = null;
			try 
			{
				// Reads with the system default ANSI encoding; blank lines are skipped, and the
				// other lines are returned untrimmed.
				reader = new StreamReader(fileName, System.Text.Encoding.Default);
				ArrayList list = new ArrayList();
				string command;
				while((command = reader.ReadLine()) != null)
				{
					if(command.Trim() != string.Empty)
					{
						list.Add(command);
					}
				}
				return list;
			}
			finally
			{
				if(reader != null)
				{
					reader.Close();
				}
			}
		}
		#endregion

		internal static string ExcludeComment(string text)
		{
			// Returns the text before the first ';', so "a=b ; c" gives "a=b " and text without
			// ';' is returned whole.
			return text.Split(";".ToCharArray())[0];
		}

		#region Copying files

		private void CopyFiles()
		{
			_feedback.Invoke(5, 0, string.Empty);
			// Copies the whole project directory tree into the Word source location, leaving out
			// the compiled help file.
			CopyFiles(string.Empty, GetTargetPath());
		}

		/// <summary>
		/// The dir argument is relative to the project directory and starts empty; recursion
		/// appends each subdirectory name.
		/// </summary>
		private void CopyFiles(string dir, params string[] excludeFiles)
		{
			string targetDirectory = _d2hProject.GetAbsPathInWordSource(dir, false);
			// An empty target path means there is nowhere to copy, so the directory is skipped.
			if(targetDirectory.Length == 0)
			{
				return;
			}
			try 
			{
				if(!Directory.Exists(targetDirectory))
				{
					Directory.CreateDirectory(targetDirectory);
				}
				string sourceDirectory = Path.Combine(_projectDir, dir);
				string[] fileNames = Directory.GetFiles(sourceDirectory);
				foreach(string fileName in fileNames)
				{
					FileInfo file = new FileInfo(fileName);
					// RoboHelp Word files, listed exclusions and directories named like "!name!"
					// are not copied.
					if(IsRHWordFile(file))
					{
						continue;
					}
					if(IsExcludeFile(file, excludeFiles))
					{
						continue;
					}
					CopyFile(file, targetDirectory);
				}
				string[] directoryNames = Directory.GetDirectories(sourceDirectory);
				foreach(string directoryName in directoryNames)
				{
					DirectoryInfo directory = new DirectoryInfo(directoryName);
					if(IsRHDirectory(directory))
					{
						continue;
					}
					CopyFiles(Path.Combine(dir, directory.Name), excludeFiles);
				}
			} 
			catch(Exception e) 
			{
				AddWarning(e.Message);
			}
		}

		private bool IsRHWordFile(FileInfo fileInfo)
		{
			string[] extensions = RTFConst.RHWordFileExtensions;
			foreach(string extension in extensions)
			{
				if(String.Compare(fileInfo.Extension, "." + extension, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		private bool IsRHDirectory(DirectoryInfo directory)
		{
			if(directory.Name.StartsWith("!") && 
				directory.Name.EndsWith("!"))
			{
				return true;
			}
			return false;
		}

		private bool IsExcludeFile(FileInfo fileInfo, params string[] excludeFiles)
		{
			foreach(string excludeFile in excludeFiles)
			{
				if(String.Compare(fileInfo.FullName, excludeFile, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		private void CopyFile(FileInfo fileInfo, string destinationDirectory)
		{
			try 
			{
				string destinationFile = Path.Combine(destinationDirectory, fileInfo.Name);
				// File.Copy does not overwrite, so an existing destination throws and the file is
				// reported rather than replaced.
				File.Copy(fileInfo.FullName, destinationFile);
				//reset read-only flag if is set
				FileAttributes attributes = File.GetAttributes(destinationFile);
				// The read-only flag is cleared on the copy so later steps can change it.
				attributes = attributes & ~FileAttributes.ReadOnly;
				File.SetAttributes(destinationFile, attributes);
			} 
			catch(Exception e) 
			{
				AddWarning(e.Message);
			}
		}

		/// <summary>
		/// Returns a output file path from [OPTIONS].
		/// </summary>
		/// <returns></returns>
		private string GetTargetPath()
		{
			// Defaults to the project name with .hlp in the project directory; an hlp option,
			// already reduced to its bare name, is resolved against the project directory without
			// the replace rule, so "my" becomes C:\p\my.hlp.
			string targetPath = Path.Combine(_projectDir, 
				Path.ChangeExtension(_projectName, ".hlp"));
			if(_options.ContainsKey("hlp"))
			{
				targetPath = GetAbsolutePath(_options["hlp"], false);
			}
			if(Path.GetExtension(targetPath) == string.Empty)
			{
				targetPath = Path.ChangeExtension(targetPath, ".hlp");
			}
			return targetPath;
		}

		#endregion
	}
}
