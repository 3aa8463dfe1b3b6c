/*
 * Holds one help output layout read from a project and writes its settings into a D2HDatabase
 * target. The constructors build a layout from explicit values, a data record, an XML node or a
 * "layout" text line, and they fill only its name, id, type and source type. Parse then reads the
 * layout's own section. It keeps a fixed set of known keys in Properties and derives the folder,
 * base name, default topic and build condition from them. Convert runs later, after the caller has
 * set D2HId and possibly Default, and pushes each present property to that target id.
 */
using System;
using System.Xml;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Specialized;
using C1.Util.IO;
using C1.Util;

namespace C1.DocToHelp.CHMConverter {
	internal class RHLayout {
		// node names
		private const string XmlNodeName			= "name";
		private const string XmlNodeType			= "type";
		private const string XmlNodeId				= "id";

		private int					_id;
		/// <summary>
		/// Target id in the database. Zero means none has been assigned, and Convert then writes
		/// nothing.
		/// </summary>
		private	int					_d2hId;
		private	string				_name;
		/// <summary>
		/// Passed to MakeRalativePath, and tested against 0 in ConvertStructFlags and against 3 in
		/// ConvertBuildExpression.
		/// </summary>
		private	int					_sourceType;
		private	RHLayoutType		_type;
		/// <summary>
		/// Set only by Parse, after all lines and the derived values have been processed.
		/// </summary>
		private bool				_loaded;
		private	bool				_default;
		private	string				_folder = string.Empty;
		private	string				_baseName = string.Empty;
		private	string				_defaultTopic = string.Empty;
		/// <summary>
		/// Known keys from the layout section, stored in lowercase. Numeric keys are stored as the
		/// text of the parsed integer.
		/// </summary>
		private StringDictionary	_properties = new StringDictionary();
		/// <summary>
		/// Filled from the buildexpression property by ParseBuildExpression. ConvertBuildExpression
		/// may call AddAnd on it before writing it out.
		/// </summary>
		private	AdvancedCondition	_condition = new AdvancedCondition();

		//---------------------------------------------
		internal RHLayout( int id, string name, RHLayoutType type, int sourceType ) {
			_id = id;
			_name = ReplaceTrademark( name );
			_type = type;
			_sourceType = sourceType;
		}

		//---------------------------------------------
		internal RHLayout( IDataRecord record, int sourceType ) {
			// first column is Type
			_id = record.GetInt32( 2 );
			// second is LayoutName
			_name = ReplaceTrademark( record.GetString( 1 ) );
			_type = (RHLayoutType)record.GetInt32( 0 );
			_sourceType = sourceType;
		}

		//---------------------------------------------
		internal RHLayout( XmlNode node, int sourceType ) {
			// Child elements are matched by exact, case-sensitive name. Unknown children are
			// ignored, and missing ones leave the field at its default: a null name, and id and
			// type 0.
			foreach (XmlNode n in node.ChildNodes) {
				if (n.Name.Equals( XmlNodeName )) {
					_name = ReplaceTrademark( n.InnerText );
				}
				else if (n.Name.Equals( XmlNodeId )) {
					// Id and type text is trimmed before parsing, while the name is used as it
					// stands.
					_id = RHProject.ParseIntValue( n.InnerText.Trim() );
				}
				else if (n.Name.Equals( XmlNodeType )) {
					_type = (RHLayoutType)RHProject.ParseIntValue( n.InnerText.Trim() );
				}
			}

			_sourceType = sourceType;
		}

		//---------------------------------------------
		internal RHLayout( string text, int sourceType ) {
			// Expects a property whose name is "layout" plus a nonzero number and whose value has
			// the form name*id*type. On any early return below, every field, the source type
			// included, keeps its default.
			string[]	pair = RHProject.GetProperty( text );
			if (pair == null)
				return;

			// Layout section
			string	name = pair[0].Trim().ToLower();
			if (!name.StartsWith( "layout" ))
				return;

			// The number after "layout" only decides whether the line is accepted; the stored id
			// comes from the value's second field.
			int		id = RHProject.ParseIntValue( name.Substring( "layout".Length ) );
			if (id == 0)
				return;

			// parse the section
			Regex	regex = new Regex(@"([^\*]*)\*+([^\s\*]*)\*+([^\s\*]*)\s*", RegexOptions.Compiled);
			Match	match = regex.Match( pair[1] );
			if (!match.Success)
				return;

			_name = ReplaceTrademark( match.Groups[1].Captures[0].Value );
			_id = RHProject.ParseIntValue( match.Groups[2].Captures[0].Value );
			_type = (RHLayoutType)RHProject.ParseIntValue( match.Groups[3].Captures[0].Value );
			_sourceType = sourceType;
		}

		//---------------------------------------------
		internal static string ReplaceTrademark( string text ) {
			// "WebHelp Pro" and "WebHelpPro" are replaced before plain "WebHelp". In the other
			// order "WebHelp Pro" would become "NetHelp Pro".
			text = text.Replace( "WebHelp Pro", "NetHelp" );
			text = text.Replace( "WebHelpPro", "NetHelp" );
			return text.Replace( "WebHelp", "NetHelp" );
		}

		//---------------------------------------------
		internal	int			ID {
			get {
				return _id;
			}
		}
		//---------------------------------------------
		internal	string		Name {
			get {
				return _name;
			}
		}
		//---------------------------------------------
		internal	bool		Loaded {
			get {
				return _loaded;
			}
		}
		//---------------------------------------------
		internal	string		Folder {
			get {
				return _folder;
			}
		}
		//---------------------------------------------
		internal	string		BaseName {
			get {
				return _baseName;
			}
		}
		//---------------------------------------------
		internal	string		DefaultTopic {
			get {
				return _defaultTopic;
			}
		}
		//---------------------------------------------
		internal	RHLayoutType	Type {
			get {
				return _type;
			}
		}

		//---------------------------------------------
		internal	StringDictionary	Properties {
			get {
				return _properties;
			}
		}

		//---------------------------------------------
		internal	int		D2HId {
			get {
				return _d2hId;
			}
			set {
				_d2hId = value;
			}
		}
		//---------------------------------------------
		internal	bool		Default {
			get {
				return _default;
			}
			set {
				_default = value;
			}
		}
		//---------------------------------------------
		internal	AdvancedCondition	Condition {
			get {
				return _condition;
			}
		}
		//---------------------------------------------
		internal	bool		IsSupportD2H {
			// Returns true only for the five types that D2HType maps to a value; every other type
			// gives false here and -1 there.
			get {
				switch (_type) {
					// these types are fully supported.
				case RHLayoutType.WinHelp:
				case RHLayoutType.HTMLHelp:
				case RHLayoutType.WebHelp:
				case RHLayoutType.JavaHelp:
				case RHLayoutType.Manual:
					return true;
				}
				
				return false;
			}
		}
		//---------------------------------------------
		internal	int		D2HType {
			get {
				switch (_type) {
				case RHLayoutType.WinHelp:
					return 0;
				case RHLayoutType.HTMLHelp:
					return 2;
				case RHLayoutType.WebHelp:
					return 1;
				case RHLayoutType.JavaHelp:
					return 5;
				case RHLayoutType.Manual:
					return 3;
				}

				return -1;
			}
		}
		//---------------------------------------------
		internal	void	Parse( IniSection section ) {
			// create a list of properties
			foreach (string s in section.Lines) {
				// The first line for a given key wins, so a later duplicate line has no effect.
				ParseLine( s );
			}

			// Derived values are computed only after all lines are read, so the preference between
			// alternative keys does not depend on line order.
			ParseProperties();
			_loaded = true;
		}
		//---------------------------------------------
		private		void	ParseLine( string line ) {
			string[]	pair = RHProject.GetProperty( line );
			if (pair == null)
				return;

			string	name = pair[0].Trim().ToLower();
			// Duplicate keys are skipped, which keeps the first occurrence in the section.
			if (_properties.ContainsKey( name ))
				return;


			// Exit if there is a property we do not support
			if (name.Equals( "m_strtoctitle" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "defaulttopic" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "ssdefaulttopic" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "m_strcitationnotice" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "m_strcopyrightnotice" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "resultfilename" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "strlayoutxmlfilename" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "destinationprojectname" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "buildexpression" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "backgroundimage" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "m_strmanualname" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "ssdefaultwindow" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "toctablabel" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "indextablabel" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "searchtablabel" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "favoritetablabel" )) {
				_properties.Add( name, pair[1].Trim() );
				return;
			}
			else if (name.Equals( "m_ecompressiontype" )) {
				// Numeric settings are normalized through ParseIntValue and stored as that
				// integer's text, which GetIntValue later parses again.
				_properties.Add( name, RHProject.ParseIntValue( pair[1].Trim() ).ToString() );
				return;
			}
			else if (name.Equals( "imageconversion" )) {
				_properties.Add( name, RHProject.ParseIntValue( pair[1].Trim() ).ToString() );
				return;
			}
			else if (name.Equals( "m_btocpane" )) {
				_properties.Add( name, RHProject.ParseIntValue( pair[1].Trim() ).ToString() );
				return;
			}
			else if (name.Equals( "m_bndxpane" )) {
				_properties.Add( name, RHProject.ParseIntValue( pair[1].Trim() ).ToString() );
				return;
			}
			else if (name.Equals( "m_bftspane" )) {
				_properties.Add( name, RHProject.ParseIntValue( pair[1].Trim() ).ToString() );
				return;
			}
			else if (name.Equals( "m_bfavpane" )) {
				_properties.Add( name, RHProject.ParseIntValue( pair[1].Trim() ).ToString() );
				return;
			}
			else if (name.Equals( "m_nstructflags" )) {
				_properties.Add( name, RHProject.ParseIntValue( pair[1].Trim() ).ToString() );
				return;
			}
			else if (name.Equals( "m_bbinarytoc" )) {
				_properties.Add( name, RHProject.ParseIntValue( pair[1].Trim() ).ToString() );
				return;
			}
		}
		//---------------------------------------------
		private	void	ParseProperties() {
			ParseFileName();
			ParseDefaultTopic();
			ParseBuildExpression();
		}
		//---------------------------------------------
		private	void	ParseFileName() {
			// calculate folder and file name
			string	fileName = string.Empty;

			// destinationprojectname wins over resultfilename when both are present. With neither,
			// or with an all-blank value, the folder and base name stay empty.
			if (_properties.ContainsKey( "destinationprojectname" ))
				fileName = _properties["destinationprojectname"].Trim();
			else if (_properties.ContainsKey( "resultfilename" ))
				fileName = _properties["resultfilename"].Trim();

			if (fileName == string.Empty)
				return;

			_baseName = Path.GetFileNameWithoutExtension( fileName );
			// Folder is only the name of the containing directory: "C:\Out\Help\MyHelp.htm" gives
			// BaseName "MyHelp" and Folder "Help". A bare file name resolves against the current
			// directory, and that directory's name is used.
			_folder = new FileInfo( fileName ).Directory.Name;
		}

		//---------------------------------------------
		private	void	ParseDefaultTopic() {
			// defaulttopic is preferred over ssdefaulttopic; with neither, DefaultTopic stays
			// empty.
			if (_properties.ContainsKey( "defaulttopic" ))
				_defaultTopic = _properties["defaulttopic"].Trim();
			else if( _properties.ContainsKey( "ssdefaulttopic" ))
				_defaultTopic = _properties["ssdefaulttopic"].Trim();
		}
		//---------------------------------------------
		private		void	ParseBuildExpression() {
			if (!_properties.ContainsKey( "buildexpression" ))
				return;

			// Any exception from the condition parser is discarded, so a malformed expression does
			// not stop Parse from setting Loaded.
			try {
				_condition.Parse( _properties["buildexpression"] );
			}
			catch {
			}
		}
		//---------------------------------------------
		internal	void	Convert( D2HDatabase database ) {
			// The caller must set D2HId first. With the default of zero, the call returns without
			// touching the database.
			if (_d2hId == 0)
				return;

			if (_default)
				database.SetDefaultTarget( _d2hId );

			// The base name is written only when ParseFileName found a file name.
			if (_baseName != string.Empty)
				database.SetTargetBaseName( _d2hId, _baseName );

			if (_properties.ContainsKey( "m_strcitationnotice" ))
				database.SetTargetCitation( _d2hId, _properties["m_strcitationnotice"] );

			if (_properties.ContainsKey( "m_strcopyrightnotice" ))
				database.SetTargetCopyright( _d2hId, _properties["m_strcopyrightnotice"] );

			// m_strtoctitle is written after m_strmanualname for the same target, and both are
			// tagged with D2HType.
			if (_properties.ContainsKey( "m_strmanualname" ))
				database.SetTargetTitle( _d2hId, _properties["m_strmanualname"], D2HType );

			if (_properties.ContainsKey( "m_strtoctitle" ))
				database.SetTargetTitle( _d2hId, _properties["m_strtoctitle"], D2HType );

			if (_properties.ContainsKey( "toctablabel" ))
				database.SetStringContents( _d2hId, _properties["toctablabel"] );

			if (_properties.ContainsKey( "indextablabel" ))
				database.SetStringIndex( _d2hId, _properties["indextablabel"] );

			if (_properties.ContainsKey( "searchtablabel" ))
				database.SetStringSearch( _d2hId, _properties["searchtablabel"] );

			if (_properties.ContainsKey( "favoritetablabel" ))
				database.SetStringFavorites( _d2hId, _properties["favoritetablabel"] );

			if (_properties.ContainsKey( "ssdefaultwindow" ))
				database.SetDefaultWindow( _d2hId, _properties["ssdefaultwindow"] );

			// Pane and binary-TOC flags go through GetBoolValue, so 0 stays 0 and any other number
			// becomes -1.
			if (_properties.ContainsKey( "m_bndxpane" ))
				database.SetTargetIndexTab( _d2hId, GetBoolValue( "m_bndxpane" ) );

			if (_properties.ContainsKey( "m_bftspane" ))
				database.SetTargetSearchTab( _d2hId, GetBoolValue( "m_bftspane" ) );

			if (_properties.ContainsKey( "m_btocpane" ))
				database.SetTargetContentsTab( _d2hId, GetBoolValue( "m_btocpane" ) );

			if (_properties.ContainsKey( "m_bfavpane" ))
				database.SetTargetFavoritesTab( _d2hId, GetBoolValue( "m_bfavpane" ) );

			if (_properties.ContainsKey( "m_bbinarytoc" ))
				database.SetTargetBinaryToc( _d2hId, GetBoolValue( "m_bbinarytoc" ) );

			if (_properties.ContainsKey( "m_ecompressiontype" ))
				database.SetTargetCompression( _d2hId, GetIntValue( "m_ecompressiontype" ) );

			if (_properties.ContainsKey( "backgroundimage" ))
				ConvertBackgroundImage( database, _properties["backgroundimage"] );

			if (_properties.ContainsKey( "imageconversion" ))
				ConvertImageFormat( database, GetIntValue( "imageconversion" ) );

			if (_properties.ContainsKey( "m_nstructflags" ))
				ConvertStructFlags( database, GetIntValue( "m_nstructflags" ) );

			// Runs even without a buildexpression property, so every converted target receives an
			// attribute expression.
			ConvertBuildExpression( database );
		}
		//---------------------------------------------
		private	void	ConvertImageFormat( D2HDatabase database, int format ) {
			// Only this one value leads to a call; any other value leaves the target's image
			// format untouched.
			if (format == 3041)
				database.SetTargetImageFormat( _d2hId, 1 );
		}
		//---------------------------------------------
		internal	void	ConvertBackgroundImage( D2HDatabase database, string path ) {
			database.SetTargetBackgroundImage( _d2hId, database.MakeRalativePath( path, _sourceType ) );
			// The image path is first made relative according to the layout's source type, and
			// then repeat is set to 1.
			database.SetTargetBackgroundRepeat( _d2hId, 1 );
		}
		//---------------------------------------------
		internal	void		ConvertStructFlags( D2HDatabase database, int flags ) {
			// bit 3.  1 if frame set, 0 if no frame set
			if (((flags & 1) != 0) && ((flags & 8) == 0))
				database.SetTargetConcatenate( _d2hId, 0 );

			// With flags 1, bit 0 is set and bit 3 is clear, so concatenation is set to 0; flags 9
			// sets bit 3 and skips that call. Source type 0 stops here, before the drop-down and
			// expand bits are examined.
			if (_sourceType == 0)
				return;

			// bit 8.  1 if expansion/drop-down text displayed, 0 if not
			if ((flags & (1<<7)) == 0)
				database.SetTargetShowDropdownText( _d2hId, 0 );

			// For example, with flags 32, bit 7 is clear so drop-down text is set to 0, and bit 5
			// is set so expand text is set to -1.
			if ((flags & (1<<5)) != 0)
				database.SetTargetShowExpandText( _d2hId, -1 );
		}
		//---------------------------------------------
		internal	void		ConvertBuildExpression( D2HDatabase database ) {
			// RoboHelp applies build expression even to the word help output types.
			// D2H applies an expression only to normalized (non 'normal word helps') outputs.
			// for example, for WinHelp, HtmlHelp and JavaHelp a user can see the item/menu
			// but double clicking it produces 'Topic not found' since they are filtered.
			// in case we have word help we should always normalize its expression.
			if (( _type == RHLayoutType.Manual) && (_sourceType == 3))
				_condition.AddAnd( "HeadersAndFooters", false, true );
			
			// The condition is written with ToString(true), whether or not the HeadersAndFooters
			// term was added above.
			database.SetTargetAttributeExpression( _d2hId, _condition.ToString( true ) );
		}
		//---------------------------------------------
		internal	int		GetBoolValue( string property ) {
			// Missing properties read as 0 through GetIntValue and therefore map to 0.
			if (GetIntValue( property ) == 0)
				return 0;

			return -1;
		}

		//---------------------------------------------
		internal	int		GetIntValue( string property ) {
			// A missing key gives 0, the same result as a stored zero.
			if (!_properties.ContainsKey( property ))
				return 0;

			return RHProject.ParseIntValue( _properties[property] );
		}
	}
}
