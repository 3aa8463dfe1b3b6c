/*
 * Parses an INI-style text file into an ordered list of sections, each holding its trimmed
 * non-blank lines. Read goes line by line: a line whose first non-blank character is an opening
 * bracket starts a section, and any other non-blank line belongs to the current section.
 * NewSection and NewLine fire for each such line, with CurrentSection and CurrentLine already
 * updated. IniSections looks sections up by exact name with a linear scan.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Specialized;

namespace C1.Util.IO
{
	internal class IniReader
	{
		private const string EmptyPattern = @"^\s*$";
		/// <summary>
		/// Only the leading bracket is needed for a match, because everything after it is optional.
		/// </summary>
		private const string SectionPattern = @"^\s*\[\s*[a-z]*\s*\]*";

		internal IniReader()
		{
			_currentLine = string.Empty;
			_currentSection = string.Empty;
		}
		internal event System.EventHandler NewLine;
		internal event System.EventHandler NewSection;
		internal string CurrentLine
		{
			get
			{
				return _currentLine;
			}
		}
		internal string CurrentSection
		{
			get
			{
				return _currentSection;
			}
		}
		internal IniSections Read(string fileName)
		{
			StreamReader reader = null;
			IniSections sections = new IniSections();
			try
			{
				string strLine;
				bool containSection = false;
				// Decodes the file with the system's default encoding.
				reader = new StreamReader(fileName, System.Text.Encoding.Default);
				
				Regex empty = new Regex( EmptyPattern, RegexOptions.Compiled );
				Regex section = new Regex( SectionPattern, RegexOptions.Compiled | RegexOptions.IgnoreCase );

				while ((strLine = reader.ReadLine()) != null) 
				{
					if ( !empty.Match( strLine ).Success )
					{
						if ( section.Match(strLine).Success )
						{
							_currentLine = string.Empty;
							// The section name keeps its brackets and is lower-cased, so [Files]
							// is stored as [files].
							_currentSection = strLine.Trim().ToLower();
							// Event fire
							if ( NewSection != null )
								NewSection(this, new System.EventArgs());
							// When a section header repeats one seen earlier, containSection stays
							// true and the lines under the repeat are skipped; only the first
							// occurrence collects lines.
							containSection = sections.Contains(_currentSection);
							if ( !containSection )
								sections.Add(_currentSection);
						}
						else
						{
							_currentLine = strLine.Trim();
							// Event fire
							if ( NewLine != null )
								NewLine( this, new System.EventArgs() );
							// Lines before the first header have an empty section name that
							// matches no section, so they are dropped.
							if ( !containSection && sections.Contains(_currentSection) )
								sections[_currentSection].Lines.Add(_currentLine);					
						}
					}

				}
			}
			finally
			{
				// Closes the file even when reading throws; the exception still propagates to the
				// caller.
				if ( reader != null )
					reader.Close();
			}
			return sections;
		}

		private string _currentLine;
		private string _currentSection;
	}
	internal class IniSections : IEnumerable
	{
		private ArrayList _sections = new ArrayList();

		internal IniSections()
		{
		}
		#region Interface IEnumerable
		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return _sections.GetEnumerator();
		}
		#endregion
		internal void Add(string name)
		{
			_sections.Add( new IniSection(name) );
		}
		internal bool Contains(string name)
		{
			foreach( IniSection section in _sections )
				if ( section.Name.Equals(name) )
					return true;
			return false;
		}
		/// <summary>
		/// Returns null for an unknown name.
		/// </summary>
		internal IniSection this[string name]
		{
			get
			{
				foreach( IniSection section in _sections )
					if ( section.Name.Equals(name) )
						return section;
				return null;
			}
		}

	}

	internal class IniSection
	{
		private string _name;
		private StringCollection _lines = new StringCollection();
		internal IniSection(string name)
		{
			_name = name;
		}
		internal string Name
		{
			get
			{
				return _name;
			}
		}
		internal StringCollection Lines
		{
			get
			{
				return _lines;
			}
		}

	}
}
