using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace C1.Util.IO
{
	/// <summary>
	/// Read string data.
	/// </summary>
	internal class IniReader
	{
		private const string EmptyPattern	= @"^\s*$";								// line is empty or contains only whitespaces
		/// <summary>
		/// Matches any line that starts with "[" after optional whitespace; the closing bracket is
		/// not required, and IgnoreCase lets letters of either case match.
		/// </summary>
		private const string SectionPattern = @"^\s*\[\s*[a-z]*\s*\]*";				// [section] pattern...

		private string				_currentLine;
		private string				_currentSection;

		internal IniReader()
		{
			_currentLine	= string.Empty;
			_currentSection = string.Empty;
		}

		/// <summary>
		/// A new line was retrieved from file.
		/// </summary>
		internal event EventHandler NewLine;
		/// <summary>
		/// A new section was retrieved from file.
		/// </summary>
		internal event EventHandler NewSection;

		/// <summary>
		/// Current line of file (original file's line without changes).
		/// </summary>
		internal string CurrentLine
		{
			get { return _currentLine; }
		}

		/// <summary>
		/// Current section of data.
		/// </summary>
		internal string CurrentSection
		{
			get { return _currentSection; }
		}

		/// <summary>
		/// Reads the file with the system default ANSI encoding. Section names are trimmed and
		/// lower-cased, and lines before the first section are dropped.
		/// </summary>
		internal IniSections Read(string fileName)
		{
			StreamReader stream = null;
			IniSections sections = new IniSections();

			try
			{
				string line;
				bool shouldSkipSection = false;
				stream = new StreamReader(fileName, Encoding.Default);
				Regex emptyRegex		= new Regex( // RegexOptions are used instead of RegExp object creation because it works faster (2-3 times)
					IniReader.EmptyPattern,
					RegexOptions.Compiled
					);
				Regex sectionRegex		= new Regex(
					IniReader.SectionPattern,
					RegexOptions.Compiled | RegexOptions.IgnoreCase
					);
				while ((line = stream.ReadLine()) != null)
				{
					// Blank lines are dropped and do not raise NewLine.
					if(!emptyRegex.Match(line).Success) // skip line if it consists only of whitespaces
					{
						if(sectionRegex.Match(line).Success)
						{
							// NewSection is raised with an empty CurrentLine even when the section
							// is a repeat.
							_currentLine		= string.Empty;
							_currentSection		= line.Trim().ToLower();
							if(NewSection != null) NewSection(this, new EventArgs());
							// A repeated section name is ignored as a whole: its lines are raised
							// as events but only the first occurrence keeps lines.
							shouldSkipSection	= sections.Contains(_currentSection);
							if(!shouldSkipSection)
							{
								sections.Add(_currentSection);
							}
						}
						else
						{
							_currentLine		= line.Trim();
							if(NewLine != null)
							{
								NewLine(this, new EventArgs());
							}
							if(!shouldSkipSection && sections.Contains(_currentSection))
							{//section processing is not disabled and section indexed
								sections[_currentSection].Lines.Add(_currentLine);
							}
						}
					}
				}
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
			return sections;
		}
	}

	/// <summary>
	/// Collection of <see cref="IniSection"/> objects.
	/// </summary>
	internal class IniSections : System.Collections.IEnumerable
	{
		private System.Collections.ArrayList _sections = new System.Collections.ArrayList();

		internal IniSections()
		{
		}

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _sections.GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Does not check for duplicates; callers test Contains first.
		/// </summary>
		internal void Add(string name)
		{
			_sections.Add(new IniSection(name));
		}

		internal bool Contains(string name)
		{
			foreach(IniSection sect in _sections)
			{
				// Names are compared case-sensitively; the reader already lower-cases them.
				if(sect.Name.Equals(name)) return true;
			}
			return false;
		}

		internal IniSection this[string name]
		{
			get
			{
				foreach(IniSection sect in _sections)
				{
					if(sect.Name.Equals(name)) return sect;
				}
				return null;
			}
		}
	}

	/// <summary>
	/// Section that consists of lines.
	/// </summary>
	internal class IniSection
	{
		private string _name;
		private System.Collections.Specialized.StringCollection _lines = new System.Collections.Specialized.StringCollection();

		internal IniSection(string name)
		{
			_name = name;
		}

		internal string Name
		{
			get { return _name; }
		}

		internal System.Collections.Specialized.StringCollection Lines
		{
			get { return _lines; }
		}
	}
}
