/*
 * Parses an INI-style text file into an ordered list of named sections, each holding its trimmed
 * non-blank lines, and raises NewSection or NewLine as each header or line is met. IniReader.Read
 * builds an IniSections, which stores IniSection objects in file order and finds them by linear
 * search on the exact name.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.Collections;
using System.Collections.Specialized;

namespace C1.Util.IO
{
	internal class IniReader
	{
		#region ** fields
		private string				_currentLine;
		private string				_currentSection;
		private const string		EmptyPattern = @"^\s*$";
		/// <summary>
		/// Both the letters and the closing bracket may match zero times, so any line whose first
		/// non-blank character is "[" counts as a header.
		/// </summary>
		private const string		SectionPattern = @"^\s*\[\s*[a-z]*\s*\]*";
		#endregion

		#region ** constructor
		internal IniReader()
		{
			_currentLine = string.Empty;
			_currentSection = string.Empty;
		}
		#endregion

		#region ** events
		internal event EventHandler NewLine;

		internal event EventHandler NewSection;
		#endregion

		#region ** properties
		internal string CurrentLine
		{
			get { return _currentLine; }
		}

		internal string CurrentSection
		{
			get { return _currentSection; }
		}
		#endregion

		#region ** public
		internal IniSections Read( string fileName )
		{
			StreamReader streamReader = null;
			IniSections iniSections = new IniSections();
			try
			{
				string sLine;
				bool bNeedToRead = false;
				streamReader = new StreamReader(fileName, Encoding.Default);
				Regex emptyRegEx = new Regex( EmptyPattern, RegexOptions.Compiled );
				Regex sectionRegEx = new Regex( SectionPattern, RegexOptions.Compiled | RegexOptions.IgnoreCase );
				// Read and display lines from the file until the end of 
				// the file is reached.
				while ( ( sLine = streamReader.ReadLine() ) != null )
				{
					if ( ( !emptyRegEx.Match( sLine ).Success ) )
					{
						if ( ( sectionRegEx.Match(sLine).Success ) )
						{
							_currentLine = string.Empty;
							// The stored name keeps its brackets and is lower-cased, so "[Files]"
							// becomes "[files]" and lookups must use that form.
							_currentSection = sLine.Trim().ToLower();
							// Events fire before anything is stored, and handlers read
							// CurrentSection or CurrentLine from the reader.
							if ( NewSection != null )
								NewSection(this, new EventArgs());

							// A header that repeats an earlier section sets the flag, so lines up
							// to the next header are not stored and the first occurrence wins.
							bNeedToRead = iniSections.Contains( _currentSection );
							
							if ( !bNeedToRead )
								iniSections.Add ( _currentSection );
						}
						else
						{
							_currentLine = sLine.Trim();
							if ( NewLine != null )
								NewLine(this, new EventArgs());
							// Lines before any header fall under the empty section name, which
							// never gets added, so they only raise NewLine.
							if ( !bNeedToRead && iniSections.Contains( _currentSection ) )
							{
								iniSections[_currentSection].Lines.Add( _currentLine );
							}
						}
					}
				}
			}
			finally
			{
				// The reader is closed even when reading throws; the exception itself still
				// reaches the caller.
				if ( streamReader != null )
					streamReader.Close();				
			}
			return iniSections;
		}
				
		#endregion
	}

	internal class IniSections : System.Collections.IEnumerable
	{
		#region ** fields
		private ArrayList _sections = new ArrayList();
		#endregion
		
		#region ** constructor
		internal IniSections()
		{
		}
		#endregion

		#region ** Iennummerable
		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _sections.GetEnumerator();
		}
		#endregion

		#region ** internal
		internal void Add(string name)
		{
			_sections.Add(new IniSection(name));
		}

		internal bool Contains(string name)
		{
			foreach ( IniSection section in _sections )
			{
				if ( section.Name.Equals( name ) )
					return true;
			}
			return false;
		}

		/// <summary>
		/// Matching is exact and case-sensitive, and an unknown name returns null.
		/// </summary>
		internal IniSection this[string name]
		{
			get
			{
				foreach( IniSection section in _sections )
				{
					if ( section.Name.Equals( name ) )
						return section;
				}
				return null;
			}
		}
		#endregion
	}

	internal class IniSection
	{
		#region ** fields
		private string				_name;
		private StringCollection	_lines = new StringCollection();
		#endregion

		#region ** constructor
		internal IniSection(string name)
		{
			_name = name;
		}
		#endregion

		#region ** properties
		internal string Name
		{
			get { return _name; }
		}

		internal StringCollection Lines
		{
			get { return _lines; }
		}
		#endregion
	}
}
