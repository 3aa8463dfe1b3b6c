using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Collections.Specialized;
using C1.Util.IO;
using C1.D2H;

namespace C1.DocToHelp.CHMConverter
{
	/// <summary>
	/// Represents a RoboHelp project.
	/// </summary>
	internal class RHProject
	{
		private string _fileName;
		private int _language;
		private int _primaryLayout;
		private RHLayoutType _primaryType;
		private string _title = string.Empty;
		private string _homePage = string.Empty;
		private string _primaryLayoutName = string.Empty;
		private StringDictionary _locale = new StringDictionary();
		private StringCollection _buildTags = new StringCollection();
		private Hashtable _layouts = CollectionsUtil.CreateCaseInsensitiveHashtable();

		/// <summary>
		/// Initializes a new instance of <see cref="RHProject"/>.
		/// </summary>
		/// <param name="fileName">The RoboHelp project file name.</param>
		/// <param name="primaryType">The type of primary layout.</param>
		internal RHProject(string fileName, RHLayoutType primaryType)
		{
			_fileName = fileName;
			_primaryType = primaryType;
			
			// The format is chosen by extension alone: ".hpr" is a Word project, ".mpj" an HTML 4
			// database, and any other extension is read as HTML 5 XML.
			if(Path.GetExtension(fileName).ToLower().Equals(".hpr"))
			{
				this.ParseForWord();
			}
			else if(Path.GetExtension(fileName).ToLower().Equals(".mpj"))
			{
				this.ParseForHtmlX4();
			}
			else
			{
				this.ParseForHtmlX5();
			}

			// Must run after parsing, since it needs the layouts and the primary layout id or name
			// that parsing fills in.
			this.SetDefaultLayout();
		}

		/// <summary>
		/// Gets the locale ID of the RoboHelp project.
		/// </summary>
		internal int Landuage
		{
			get {return _language;}
		}

		/// <summary>
		/// Gets the  title of the RoboHelp project.
		/// </summary>
		internal string Title
		{
			get {return _title;}
		}

		/// <summary>
		/// Gets the home page file path of the RoboHelp project.
		/// </summary>
		internal string HomePage
		{
			get {return _homePage;}
		}

		/// <summary>
		/// Gets the file path of the RoboHelp project.
		/// </summary>
		internal string FileName
		{
			get {return _fileName;}
		}

		/// <summary>
		/// Gets a hash table containing all supported layouts.
		/// </summary>
		internal Hashtable Layouts
		{
			get {return _layouts;}
		}

		/// <summary>
		/// Gets the project source type.
		/// </summary>
		internal int SourceType
		{
			get
			{
				// only winhelp files need source type
				if(_primaryType != RHLayoutType.WinHelp)
					return 3;

				return 0;
			}
		}

		/// <summary>
		/// Gets the default layout of the RoboHelp project.
		/// </summary>
		internal RHLayout DefaultLayout
		{
			get
			{
				// Returns the first layout flagged Default; SetDefaultLayout flags at most one,
				// and the result is null when no layout matches the primary type.
				foreach(RHLayout layout in _layouts.Values)
				{
					if(layout.Default)
						return layout;
				}
				
				return null;
			}
		}

		/// <summary>
		/// Parses the XML project file of a RoboHelp HTML 5 project.
		/// </summary>
		private void ParseForHtmlX5()
		{
			StreamReader reader = null;
			XmlDocument document = new XmlDocument();
			
			try
			{
				reader = new StreamReader(_fileName, System.Text.Encoding.Default);
				// Only the base stream is handed to XmlDocument, so the XML declaration or byte
				// order mark, not Encoding.Default, decides the text encoding.
				document.Load(reader.BaseStream);

				ParseProjectProperties(document);
				ParseBuildTags(document);
				ParseLayouts(document);
				// The HTML 5 format keeps localization settings in a ".pss" file that shares the
				// project's base name.
				ParsePreSingleSource();
			}
			finally
			{
				if(reader != null)
					reader.Close();
			}
		}

		/// <summary>
		/// Parses the *.mpj database of a RoboHelp HTML 4 project.
		/// </summary>
		private void ParseForHtmlX4()
		{
			OleDbConnection connection = null;
			
			try
			{
				// Opens the ".mpj" file as a Jet database through OLE DB.
				connection = new OleDbConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0};", _fileName));
				connection.Open();

				ParseProjectProperties(connection);
				ParseBuildTags(connection);
				ParseLayouts(connection);

				// get presinglesource via hpr file
				string hpr = Path.ChangeExtension(_fileName, ".hpr");
				IniReader reader = new IniReader();
				IniSections sections = reader.Read(hpr);
				this.ParsePreSingleSource(sections);
				this.ParseTargets(sections);
			}
			finally
			{
				if(connection != null)
				{
					connection.Close();
					connection.Dispose();
				}
			}
		}

		/// <summary>
		/// Parses the *.hpr file of a RoboHelp for Word project.
		/// </summary>
		private void ParseForWord()
		{
			IniReader reader = new IniReader();
			IniSections sections = reader.Read(_fileName);

			if(sections.Contains("[project settings]"))
				this.ParseProjectProperties(sections["[project settings]"].Lines);

			if(sections.Contains("[presinglesource]"))
				this.ParsePreSingleSourceProperties(sections["[presinglesource]"].Lines);

			if(sections.Contains("[project layouts]"))
				this.ParseLayouts(sections["[project layouts]"].Lines);

			this.ParseTargets(sections);
		}

		/// <summary>
		/// Parses the project properties contained in a OleDb connection.
		/// </summary>
		private void ParseProjectProperties(OleDbConnection connection)
		{
			OleDbCommand command = null;
			OleDbDataReader reader = null;

			try
			{
				command = connection.CreateCommand();
				command.CommandText = "SELECT [ProjectTitle], [HomePage], [PrimaryTarget], [Language] FROM [Project Properties]";
				reader = command.ExecuteReader();

				// When the properties table has no row, title, home page, primary layout and
				// language keep their defaults.
				if(!reader.Read())
					return;
				
				_title = reader.GetString(0);
				_homePage = reader.GetString(1);
				_primaryLayout = reader.GetInt32(2);
				_language = reader.GetInt32(3);		
			}
			finally
			{
				if(reader != null)
					reader.Close();

				if(command != null)
					command.Dispose();
			}
		}

		/// <summary>
		/// Parses the project properties contained in a XML document.
		/// </summary>
		private void ParseProjectProperties(XmlDocument document)
		{
			XmlNode node = document.SelectSingleNode("/*/projectproperties");

			if(node == null) 
				return;

			foreach(XmlNode child in node.ChildNodes)
				ParseProjectProperty(child);
		}

		/// <summary>
		/// Parses the project properties contained in a string collection.
		/// </summary>
		private void ParseProjectProperties(StringCollection lines)
		{
			foreach(string line in lines)
				ParseProjectProperty(line);
		}

		/// <summary>
		/// Parses a project property contained in a XML node.
		/// </summary>
		private void ParseProjectProperty(XmlNode node)
		{
			if(node.NodeType != XmlNodeType.Element)
				return;

			if(node.Name.Equals("projecttitle"))
			{
				_title = node.InnerText;
			}
			else if(node.Name.Equals("homepage"))
			{
				_homePage = node.InnerText.Trim();
			}
			else if(node.Name.Equals("language"))
			{
				_language = ParseIntValue(node.InnerText.Trim());
			}
			else if(node.Name.Equals("primarylayout"))
			{
				// HTML 5 names its primary layout instead of giving an id, so _primaryLayout stays
				// 0 and SetDefaultLayout matches by name.
				_primaryLayoutName = RHLayout.ReplaceTrademark(node.InnerText);
			}

		}

		/// <summary>
		/// Parses a RoboHelp project property contained in a string.
		/// </summary>
		private void ParseProjectProperty(string line)
		{
			string[] pair = GetProperty(line);

			if(pair == null)
				return;

			// Keys are trimmed and lowercased, so "Primary Layout = 2" matches "primary layout".
			string name = pair[0].Trim().ToLower();

			if(name.Equals("language"))
			{
				_language = ParseIntValue(pair[1].Trim());
				return;
			}

			if(name.Equals("primary layout"))
			{
				_primaryLayout = ParseIntValue(pair[1].Trim());
			}
		}

		/// <summary>
		/// Parses the build tags data contained in a OleDb connection.
		/// </summary>
		private void ParseBuildTags(OleDbConnection connection)
		{
			OleDbCommand command = null;
			OleDbDataReader reader = null;
			
			try
			{
				command = connection.CreateCommand();
				command.CommandText = "SELECT [BuildTag] FROM [BuildTagList]";
				reader = command.ExecuteReader();

				string buildTag;
				
				while(reader.Read())
				{
					buildTag = reader.GetString(0).Trim();
					
					// Tags are trimmed before the duplicate check, so " A" and "A" count as one
					// tag; the check is case sensitive.
					if(!_buildTags.Contains(buildTag))
						_buildTags.Add(buildTag);
				}
			}
			finally
			{
				if(reader != null)
					reader.Close();

				if(command != null)
					command.Dispose();
			}
		}

		/// <summary>
		/// Parses the build tags data contained in a XML document.
		/// </summary>
		private void ParseBuildTags(XmlDocument document)
		{
			XmlNode node = document.SelectSingleNode("/*/Collections/BuildTagCollectionFilename");

			if(node == null)
				return;
			
			// The collection file path is relative to the project folder unless it is rooted.
			string path = GetAbsolutePath(node.InnerText);

			if(!File.Exists(path))
				return;

			StreamReader reader = null;
			XmlDocument xml = new XmlDocument();
			
			try
			{
				reader = new StreamReader(path, System.Text.Encoding.Default);
				xml.Load(reader.BaseStream);

				XmlNodeList nodes = xml.SelectNodes("/*/buildtags/buildtag/name");
				string buildTag;

				foreach(XmlNode buildTagNode in nodes)
				{
					buildTag = buildTagNode.InnerText.Trim();

					if(!_buildTags.Contains(buildTag))
						_buildTags.Add(buildTag);
				}
			}
			finally
			{
				if(reader != null)
					reader.Close();
			}
		}

		/// <summary>
		/// Parses the layouts contained in a OleDb connection.
		/// </summary>
		private void ParseLayouts(OleDbConnection connection)
		{
			OleDbCommand command = null;
			OleDbDataReader reader = null;
			
			try
			{
				command = connection.CreateCommand();
				command.CommandText = "SELECT * FROM [LayoutList]";
				reader = command.ExecuteReader();

				while(reader.Read())
					ParseLayout(new RHLayout(reader, SourceType));
			}
			finally
			{
				if(reader != null)
					reader.Close();

				if(command != null)
					command.Dispose();
			}
		}

		/// <summary>
		/// Parses the layouts contained in a XML document.
		/// </summary>
		private void ParseLayouts(XmlDocument document)
		{
			XmlNode node = document.SelectSingleNode("/*/Collections/LayoutCollectionFilename");
			if(node == null) return;
			string path = GetAbsolutePath(node.InnerText);

			if(!File.Exists(path))
				return;

			StreamReader reader = null;
			XmlDocument xml = new XmlDocument();
			
			try
			{
				reader = new StreamReader(path, System.Text.Encoding.Default);
				xml.Load(reader.BaseStream);

				XmlNode root = xml.SelectSingleNode("/*/layouts");
					
				if(root == null)
					return;

				foreach(XmlNode child in root.ChildNodes)
				{
					if(child.NodeType == XmlNodeType.Element)
						ParseLayout(new RHLayout(child, SourceType));
				}

				// Targets are read here from every "*.ssl" file in the project folder, after the
				// layouts exist, because ParseTarget skips names that are not yet in _layouts.
				ParseTargets();
			}
			finally
			{
				if(reader != null)
					reader.Close();
			}
		}

		/// <summary>
		/// Parses the layouts contained in a string collection.
		/// </summary>
		private void ParseLayouts(StringCollection lines)
		{
			foreach(string line in lines)
				this.ParseLayout(new RHLayout(line, this.SourceType));
		}

		/// <summary>
		/// Parses a RoboHelp Layout.
		/// </summary>
		private void ParseLayout(RHLayout layout)
		{
			// A layout is dropped if its name is null or blank, already present (compared case
			// insensitively), has ID 0, or is not supported; the first of two same-named layouts
			// wins.
			if(layout.Name == null)
				return;

			string name = layout.Name.Trim();

			if(name==string.Empty)
				return;

			if(_layouts.Contains(name))
				return;

			if(layout.ID == 0)
				return;

			if(!layout.IsSupportD2H)
				return;

			_layouts.Add(name, layout);
		}

		/// <summary>
		/// Parses the *.ssl targets.
		/// </summary>
		private void ParseTargets()
		{
			// get the *.ssl files
			DirectoryInfo directory = new DirectoryInfo(Path.GetDirectoryName(_fileName));
			FileInfo[] files = directory.GetFiles("*.ssl");

			foreach(FileInfo file in files)
			{
				// get the specified section
				IniReader reader = new IniReader();
				IniSections sections = reader.Read(file.FullName);

				foreach(IniSection section in sections)
				{
					if(section.Name.StartsWith("[target:"))
						ParseTarget(section);
				}
			}
		}

		/// <summary>
		/// Parses the targets contained in a set of ini sections.
		/// </summary>
		private void ParseTargets(IniSections sections)
		{
			foreach(IniSection section in sections)
			{
				if(section.Name.StartsWith("[target:"))
					ParseTarget(section);
			}
		}

		/// <summary>
		/// Parses the target properties in a target section.
		/// </summary>
		private void ParseTarget(IniSection section)
		{
			// Turns a section name such as "[target: Web ]" into "Web".
			string name = section.Name.Substring("[target:".Length);

			// remove "]"
			int pos = name.IndexOf("]");
			// Throws when the section name has no closing "]", because IndexOf then returns -1.
			name = name.Substring(0, pos).Trim();

			// the targets need not be added in to the project
			if( !_layouts.Contains(name) )
				return;

			RHLayout layout = (RHLayout) _layouts[name];

			// A layout already loaded keeps its first settings, so a later section with the same
			// target name is ignored.
			if(!layout.Loaded)
				layout.Parse(section);
		}

		/// <summary>
		/// Parses the presinglesource file.
		/// </summary>
		private void ParsePreSingleSource()
		{
			string pss = Path.ChangeExtension(_fileName, ".pss");
			IniReader reader = new IniReader();
			IniSections sections = reader.Read(pss);
			ParsePreSingleSource(sections);
		}

		/// <summary>
		/// Parses localizations properties contained in a IniSections.
		/// </summary>
		private void ParsePreSingleSource(IniSections sections)
		{
			if(sections.Contains("[presinglesource]"))
				this.ParsePreSingleSourceProperties(sections["[presinglesource]"].Lines);
		}

		/// <summary>
		/// Parses the localization properties in a string collection.
		/// </summary>
		private void ParsePreSingleSourceProperties(StringCollection lines)
		{
			foreach(string line in lines)
				ParsePreSingleSourceProperty(line);
		}

		/// <summary>
		/// Parses a localization property.
		/// </summary>
		/// <param name="line"></param>
		private void ParsePreSingleSourceProperty(string line)
		{
			string[] pair = GetProperty(line);

			if(pair == null)
				return;

			string name = pair[0].Trim().ToLower();

			if(name.Equals("language"))
			{
				this.ParseLanguageFile(pair[1].Trim());
			}
		}

		/// <summary>
		/// Parses the language file.
		/// </summary>
		private void ParseLanguageFile(string fileName)
		{
			string path = GetAbsolutePath(fileName);

			if(!File.Exists(path))
				return;

			IniReader reader = new IniReader();
			IniSections sections = reader.Read(path);
			
			// Sections are read in this order and ParseLocaleProperty keeps the first value of
			// each key, so "[common]" wins over the sections after it.
			if(sections.Contains("[common]"))
				this.ParseLocaleProperties(sections["[common]"].Lines);
			
			if(sections.Contains("[webhelp]"))
				this.ParseLocaleProperties(sections["[webhelp]"].Lines);
			
			if(sections.Contains("[printeddoc]"))
				this.ParseLocaleProperties(sections["[printeddoc]"].Lines);

			if(sections.Contains("[browsesequence]"))
				this.ParseLocaleProperties(sections["[browsesequence]"].Lines);
			
			if(sections.Contains("[hh:browsesequence]"))
				this.ParseLocaleProperties(sections["[hh:browsesequence]"].Lines);
		}

		/// <summary>
		/// Parses the localization properties in a string collection.
		/// </summary>
		private void ParseLocaleProperties(StringCollection lines)
		{
			foreach(string line in lines)
				this.ParseLocaleProperty(line);
		}

		/// <summary>
		/// Parses a localization property.
		/// </summary>
		/// <param name="line"></param>
		private void ParseLocaleProperty(string line)
		{
			string[] pair = GetProperty(line);

			if(pair == null)
				return;

			string name = pair[0].Trim().ToLower();

			// The first value of a key is kept; later duplicates are ignored.
			if(_locale.ContainsKey(name))
				return;

			// [Common]
			if(name.Equals("contents"))
			{
				// Unlike the other keys this branch does not return, but no check below matches
				// "contents", so the result is the same.
				_locale.Add(name, pair[1]);
			}

			if(name.Equals("index"))
			{
				_locale.Add(name, pair[1]);
				return;
			}

			if(name.Equals("search"))
			{
				_locale.Add(name, pair[1]);
				return;
			}

			if(name.Equals("synctoc"))
			{
				_locale.Add(name, pair[1]);
				return;
			}

			if(name.Equals("indexinputprompt"))
			{
				_locale.Add(name, pair[1]);
				return;
			}

			if(name.Equals("ftsinputprompt"))
			{
				_locale.Add(name, pair[1]);
				return;
			}

			if(name.Equals("topicsfound"))
			{
				_locale.Add(name, pair[1]);
				return;
			}

			if(name.Equals("topicsnotfound"))
			{
				_locale.Add(name, pair[1]);
				return;
			}

			// [WebHelp]
			if(name.Equals("ftsbtntext"))
			{
				_locale.Add(name, pair[1]);
				return;
			}

			if(name.Equals("precaption"))
			{
				_locale.Add(name, pair[1]);
				return;
			}

			if(name.Equals("nextcaption"))
			{
				_locale.Add(name, pair[1]);
				return;
			}

			// [PrintedDoc]
			if(name.Equals("tableofcontents"))
			{
				_locale.Add(name, pair[1]);
			}
		}

		/// <summary>
		/// Sets up the default layout of the project.
		/// </summary>
		private void SetDefaultLayout()
		{
			// An id from the Word or HTML 4 formats is matched first; with no id, the HTML 5 name
			// is matched. Either way the layout's type must equal the primary type.
			if(_primaryLayout != 0)
			{
				// check by id
				foreach(RHLayout layout in _layouts.Values)
				{
					if(layout.ID == _primaryLayout && 
						layout.Type == _primaryType)
					{
						layout.Default = true;
						return;
					}
				}
			}
			else
			{
				// check by name
				foreach(RHLayout layout in _layouts.Values)
				{
					if(layout.Name.Equals(_primaryLayoutName) && 
						layout.Type == _primaryType)
					{
						layout.Default = true;
						return;
					}
				}
			}

			// change the first layout with specified type to be default
			foreach(RHLayout layout in _layouts.Values)
			{
				if(layout.Type == _primaryType)
				{
					layout.Default = true;
					return;
				}
			}
		}

		/// <summary>
		/// Converts the project into the database.
		/// </summary>
		/// <param name="database">The database.</param>
		internal void Convert(D2HDatabase database)
		{
			// RoboHelp project language overwrite D2H database default language.
			if(_language != 0)
				database.SetLanguage(_language);

			// update the target infomation into the database.
			if(_title.Trim() != string.Empty)
				database.SetTargetsTitle(_title);

			// change the tag collection not to add repeated build tags.
			database.AddBuildAttributes(_buildTags);

			// Locale strings and target updates must come before layout.Convert, which uses the
			// D2HId that UpdateTargets assigns.
			this.ConvertLocaleProperties(database);
			this.UpdateTargets(database);

			// add the targets into the database
			foreach(RHLayout layout in _layouts.Values)
				layout.Convert(database);
		}

		private void ConvertLocaleProperties(D2HDatabase database)
		{
			Hashtable targets = database.ReadTargetTypes();

			if(_locale.ContainsKey("contents"))
				database.SetStringContents(_locale["contents"], targets);

			if(_locale.ContainsKey("tableofcontents"))
				database.SetStringTableOfContents(_locale["tableofcontents"], targets);
			
			if(_locale.ContainsKey("index"))
				database.SetStringIndex(_locale["index"], targets);
			
			if(_locale.ContainsKey("search"))
				database.SetStringSearch(_locale["search"], targets);
			
			if(_locale.ContainsKey("synctoc"))
				database.SetStringSyncToc(_locale["synctoc"], targets);
			
			if(_locale.ContainsKey("indexinputprompt"))
				database.SetStringIndexCaption(_locale["indexinputprompt"], targets);

			if(_locale.ContainsKey("ftsinputprompt"))
				database.SetStringSearchCaption(_locale["ftsinputprompt"], targets);

			if(_locale.ContainsKey("topicsnotfound"))
				database.SetStringFoundZero(_locale["topicsnotfound"], targets);

			if(_locale.ContainsKey("ftsbtntext"))
				database.SetStringSearchGo(_locale["ftsbtntext"], targets);

			if(_locale.ContainsKey("precaption"))
				database.SetStringPrevious(_locale["precaption"], targets);

			if(_locale.ContainsKey("nextcaption"))
				database.SetStringNext(_locale["nextcaption"], targets);

			if(_locale.ContainsKey("topicsfound"))
				this.ConvertFoundString(database, _locale["topicsfound"], targets);
		}

		private void ConvertFoundString(D2HDatabase database, string text, Hashtable targets)
		{
			// Many-topics text gets a "%d" placeholder and one-topic text a literal 1, e.g.
			// "topics found" becomes "%d topics found" and "1 topics found".
			database.SetStringFoundMany("%d " + text, targets);
			database.SetStringFoundOne("1 " + text, targets);
		}

		private void UpdateTargets(D2HDatabase database)
		{
			ArrayList updated = new ArrayList();
			int target;
			
			foreach(RHLayout layout in _layouts.Values)
			{
				try
				{
					// A failing layout only adds a warning, and the remaining layouts are still
					// processed.
					target = this.UpdateTarget(database, layout, updated);
				
					// 0 means the database has no target of this type, so the layout keeps its
					// D2HId.
					if(target == 0)
						continue;

					layout.D2HId = target;
					updated.Add(target);
				}
				catch(Exception ex)
				{
					database.Feedback.AddWarning(
						string.Format(
							D2HConst.ErrorConvertLayout,
							layout.Name,ex.Message));
				}
			}
		}

		private int UpdateTarget(D2HDatabase database, RHLayout layout, ArrayList updated)
		{
			ArrayList targets = database.ReadTargets((short) layout.D2HType);

			if(targets.Count == 0)
				return 0;
			
			// No profile is to be a basic format or an output type of frameset.
			// Update the other properties into the database
			foreach(int id in targets)
			{
				// Each existing target id is claimed by at most one layout; once all are taken, a
				// new target is added based on the first one.
				if(!updated.Contains(id))
				{
					database.SetTargetName(id, layout.Name, layout.Folder);
					return id;
				}
			}
			
			// Add a new target
			return database.AddTarget(layout.Name, layout.Folder, (int) targets[0]);
		}
		
		/// <summary>
		/// Gets an absolute file path from a relative path or an absolute path.
		/// </summary>
		/// <param name="path">The file path.</param>
		/// <returns>The absolute file path.</returns>
		internal string GetAbsolutePath(string path)
		{
			// Forward slashes become backslashes, so "sub/lang.lng" resolves to "<project
			// folder>\sub\lang.lng".
			string trim = path.Trim().Replace("/", "\\");
		
			if(Path.IsPathRooted(trim))
				return trim;
	
			return Path.Combine(Path.GetDirectoryName(_fileName), trim).Trim();
		}
    
		/// <summary>
		/// Gets the name and value of a ini key &amp; value pair.
		/// </summary>
		/// <param name="line">A line in the ini file.</param>
		/// <returns>The key &amp; value pair.</returns>
		internal static string[] GetProperty(string line)
		{
			line = line.Trim();
			if(line == string.Empty) return null;

			// Splits at the first "=" only, so "a=b=c" gives "a" and "b=c". Returns null for blank
			// lines, lines without "=", and empty values.
			string[] pair = line.Split("=".ToCharArray(), 2);

			if(pair.Length < 2)
				return null;

			if(pair[1].Trim() == string.Empty)
				return null;

			return pair;
		}

		/// <summary>
		/// Parses an int value from a string.
		/// </summary>
		/// <param name="value">The string to parse.</param>
		/// <returns>The value of the int.</returns>
		internal static int ParseIntValue(string value)
		{
			try
			{
				// Any text that does not parse, including null or out-of-range numbers, gives 0,
				// which callers read as "not set".
				return int.Parse(value);
			}
			catch	// can't use (int.TryParse(value, NumberStyles.Any, null, out result)) to inspect whether value is valid int on .net 1.1
			{
				return 0;
			}
		}
	}
}
