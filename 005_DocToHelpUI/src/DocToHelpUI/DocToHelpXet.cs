/*
 * Serializable value objects exchanged with the dialog layer (hotspots, table settings, glossary
 * terms, image hot areas), plus a MarshalByRefObject facade that forwards its dialog calls to one
 * static ID2HMLDialogs implementation. The host assigns D2HMLDialogsStarter._dialogs first. A
 * client then calls a Get* method and can poll IsCompleted, which lets the implementation deliver
 * its result through GetAsyncResults. The client then reads Text, Style and the other result
 * properties, which cast the stored result back to D2HMLHotspot. Table and glossary objects
 * convert to and from a flat list or object array in a fixed field order.
 */
using System;using System.Collections;using System.Text;using System.Runtime.Serialization;using System.Runtime.InteropServices;
namespace DocToHelpUI {
	/// <summary>
	/// Apart from Default = 0 the values are single bits (16 is skipped), so modes combine with |,
	/// e.g. Hidden | AsComment = 10; without a [Flags] attribute such a combination prints as its
	/// number.
	/// </summary>
	public enum DisplayProperties {
		/// <summary>Displays only runned text</summary>
		Default		= 0,		
		/// <summary>Displays only visibale text</summary>
		Visible		= 1,		
		/// <summary>Displays only hidden text</summary>
		Hidden		= 2,		
		/// <summary>Whole link in hidden style</summary>
		WholeHidden	= 4,		
		/// <summary>Display link as comment if the link is in hidden style</summary>
		AsComment	= 8,	
		/// <summary>Display link as comment</summary>
		OnlyAsComment = 32,
		/// <summary>Display hotspot as style</summary>
		AsStyle = 64,
		/// <summary>No display mode chosen: Default becomes None or Comment</summary>
		None = 128,
		/// <summary>Display condition as comment</summary>
		Comment = 256,
		/// <summary>Hidden in HTML output</summary>
		HtmlHide = 512,
		/// <summary>Secondary part shown as tooltip (stored in an attribute)</summary>
		ToolTip = 1024,
		/// <summary>Secondary part shown as title (stored in an attribute)</summary>
		Title = 2048
	}
	
	[Serializable]
	public class D2HMLHotspot : ID2HMLHotspot {		
		/// <summary>
		/// Separator between link parts; SplitLink ignores a '|' that directly follows a backslash.
		/// </summary>
		private const string Separator = "|";
		private const string EscapeSeparator = "/";

		private string _text;
		private string _style;
		private string _properties;
		private string _end;
		private bool _showAsButton;
		private DisplayProperties _displayProperties;
		private string _name;
		private string _code;
		private bool _isTextChanged;

		/// <summary>
		/// All string fields start empty, so FullText of a new hotspot is an empty string;
		/// _showAsButton and _isTextChanged start false.
		/// </summary>
		public D2HMLHotspot() {
			_text = string.Empty;
			_style = string.Empty;
			_properties = string.Empty;
			_end = string.Empty;
			_displayProperties = DisplayProperties.Default;
			_name = string.Empty;
			_code = string.Empty;
		}

		public D2HMLHotspot(string text) {
			// The decoder fills only text, properties and end through ref; _style, _name and _code
			// are not assigned here and stay null, unlike in the parameterless constructor.
			C1.Util.Decoder.ParseHotspot(text, ref _text, ref _properties, ref _end);
		}

		#region ID2HMLHotspot members
		public string Style {
			get { return _style; }
			set { _style = value; }
		}

		public string Text {
			get { return _text; }
			set { _text = value; }
		}

		public bool IsTextChanged {
			get { return _isTextChanged; }
			set { _isTextChanged = value; }
		}
		
		public string Properties {
			get { return _properties; }
			set { _properties = value; }
		}

		public string End {
			get { return _end; }
			set { _end = value; }
		}

		/// <summary>
		/// Joins the three parts as stored with nothing inserted between them, so any delimiters
		/// come from the parts themselves.
		/// </summary>
		public string FullText  {
			get { return Text + Properties + End; }
		}

		public bool ShowAsButton {
			get { return _showAsButton; }
			set { _showAsButton = value; }
		}

		public DisplayProperties DisplayProperties {
			get { return _displayProperties; }
			set { _displayProperties = value; }
		}
		
		public string Name {
			get { return _name; }
			set { _name = value; }
		}

		public string Code {
			get { return _code; }
			set { _code = value; }
		}

		/// <summary>
		/// Splits at the last '|' not preceded by a backslash, scanning leftward. For a|b\|c the
		/// '|' at index 4 follows a backslash and is skipped; the one at index 1 gives "a" and
		/// "b\|c", with the escape kept. A '|' at index 0 gives an empty first part. With no usable
		/// separator, including for empty text, the whole text returns as one element.
		/// </summary>
		private string[] SplitLink(string text) {
			int iter = text.Length;
			while (iter != 0) {
				// Starting at iter - 1 moves past the separator just rejected, so each candidate
				// is checked once and the loop ends when index 0 or no match is reached.
				iter = text.LastIndexOf(Separator, iter - 1);
				if (iter == -1) break;
				if (iter == 0) return new string[] { string.Empty, text.Substring(1) };
				if (text.Substring(iter - 1, 1) != '\\'.ToString()) return new string[] { text.Substring(0, iter), text.Substring(iter + 1) };
			}
			return new string[] { text };
		}
		#endregion
	}

	[Serializable]
	public class D2HMLTable : ID2HMLTable {
		/// <summary>
		/// A new table defaults to 2 columns by 2 rows with all four options off.
		/// </summary>
		private int _cols = 2;
		private int _rows = 2;
		private bool _allowBorders;
		private bool _allowIndent;
		private bool _fillHeading;
		private bool _editMode;

		public D2HMLTable() {}

		public D2HMLTable(string text) {
            // Expects at least six items: columns, rows, then borders, indent, heading and edit
            // mode. Fewer items throw IndexOutOfRangeException; non-numeric or non-boolean text
            // throws FormatException.
            string[] p = C1.Util.Decoder.SplitList(text);
			_cols = Convert.ToInt32(p[0]);
			_rows = Convert.ToInt32(p[1]);
			_allowBorders = Convert.ToBoolean(p[2]);
			_allowIndent  = Convert.ToBoolean(p[3]);
			_fillHeading  = Convert.ToBoolean(p[4]);
			_editMode  = Convert.ToBoolean(p[5]);
		}
		public override string ToString() {
            // Written in the same order the string constructor reads; bool.ToString gives True or
            // False, which Convert.ToBoolean accepts.
            string[] list = new string[] { _cols.ToString(), _rows.ToString(), _allowBorders.ToString(), _allowIndent.ToString(), _fillHeading.ToString(), _editMode.ToString()};
            return C1.Util.Decoder.JoinList(list);
		}

        public int Cols { get { return _cols; } set { _cols = value; } }
        public int Rows { get { return _rows; } set { _rows = value; } }
        public bool AllowBorders { get { return _allowBorders; } set { _allowBorders = value; } }
        public bool AllowIndent { get { return _allowIndent; } set { _allowIndent = value; } }
        public bool FillHeading { get { return _fillHeading; } set { _fillHeading = value; } }
        public bool EditMode { get { return _editMode; } set { _editMode = value; } }
	}

	[Serializable]
	public class D2HMLGlossaryTerm : ID2HMLGlossaryTerm {		
		private string _name = string.Empty;
		private string _text = string.Empty;
		/// <summary>
		/// A default-constructed term has AutoLink set.
		/// </summary>
		private bool _autoLink = true;

		public D2HMLGlossaryTerm() {}
		
		public D2HMLGlossaryTerm(string name, string text, bool autoLink) {
			_name = name;
			_text = text; 
			_autoLink = autoLink;
		}
		/// <summary>
		/// Reads the layout produced by ToArray: name, text and auto-link flag at indexes 0 to 2; a
		/// shorter array or other element types throw.
		/// </summary>
		public D2HMLGlossaryTerm(object[] array) {
			_name = (string)array[0];
			_text = (string)array[1];
			_autoLink = (bool)array[2];
		}
		#region ID2HMLGlossaryTerm members
		public string Name {
			get { return _name; }
			set { _name = value; }
		}
		public string Text {
			get { return _text; }
			set { _text = value; }
		}
		public bool AutoLink {
			get { return _autoLink; }
			set { _autoLink = value; }
		}

		public object[] ToArray() {
			return new object[] {_name, _text, _autoLink};
		}
		#endregion
	}

	[Serializable, ComVisible(false)]
	public class HotAreas {
		private ArrayList _items;

		public HotAreas() {
			_items = new ArrayList();
		}

		public ArrayList Items { get { return _items; } }

		public void Add(object area) {
			// Each area must be an object[] of at least three strings ordered href, class name,
			// properties; anything else throws InvalidCastException or IndexOutOfRangeException.
			object[] areaItems = (object[])area;
			HotArea item = new HotArea();
			item.Href = (string)areaItems[0];
			item.ClassName = (string)areaItems[1];
			item.Properties = (string)areaItems[2];
			_items.Add(item);
		}
	}

	[Serializable, ComVisible(false)]
	public class HotArea {
		public string Href;
		public string ClassName;
		public string Properties;
	}

	#region public class D2HMLDialogsStarter - non-interface base for sync/async remote call
	[ComVisible(false)]
	public class D2HMLDialogsStarter : MarshalByRefObject {
		#region member variables and compulsory members for library and build in dialog processing
		/// <summary>
		/// Static, so every starter instance in the AppDomain shares one implementation; it must be
		/// assigned before any forwarding member is used, or the call throws
		/// NullReferenceException.
		/// </summary>
		public static ID2HMLDialogs _dialogs;

		#region ID2HMLDialogs members
		public EditorType SourceEditor { get { return _dialogs.SourceEditor; } set { _dialogs.SourceEditor = value; } }
		public double EditorVersion { get { return _dialogs.EditorVersion; } set { _dialogs.EditorVersion = value; } }
		public void SetParentWindow(IntPtr Owner) {
			_dialogs.SetParentWindow(Owner);
		}

		public string Document { get { return _dialogs.Document; } set { _dialogs.Document = value; } }
		/// <summary>
		/// The hotspot returned by the implementation is discarded here; a result reaches the
		/// caller only through IsCompleted and the result properties below.
		/// </summary>
		public void GetLink(D2HMLHotspot hotspot) {
			_dialogs.GetLink(hotspot);
		}
		public void GetKeyword(D2HMLHotspot hotspot) {
			_dialogs.GetKeyword(hotspot);
		}
		public void GetGroup(D2HMLHotspot hotspot) {
			_dialogs.GetGroup(hotspot);
		}
		public void GetLinkTag(D2HMLHotspot hotspot) {
			_dialogs.GetLinkTag(hotspot);
		}
		public void GetTopicProperties(D2HMLHotspot hotspot) {
			_dialogs.GetTopicProperties(hotspot);
		}
		public void GetConditionalText(D2HMLHotspot hotspot) {
			_dialogs.GetConditionalText(hotspot);
		}
		public void GetVariable(D2HMLHotspot hotspot) {
			_dialogs.GetVariable(hotspot);
		}
		public void GetInline(D2HMLHotspot hotspot) {
			_dialogs.GetInline(hotspot);
		}
		public void GetText(D2HMLHotspot hotspot) {
			// Unlike the other dialog forwarders, this stores the returned hotspot, so HasResults
			// is true right after it unless the implementation returned null.
			_resHotspot = _dialogs.GetText(hotspot);
		}
		/// <summary>
		/// The string produced by the implementation is not passed back from this method.
		/// </summary>
		public void GetItemsVisibility(string items, bool isAutoUpdated) {
			_dialogs.GetItemsVisibility(items, isAutoUpdated);
		}
		public void GetImageHotSpots(HotAreas areas) {
			_dialogs.GetImageHotSpots(areas);
		}
		public void MakeItemsVisible() {
			_dialogs.MakeItemsVisible();
		}
		public void AboutBox() {_dialogs.AboutBox();}
		/// <summary>
		/// Passes the stored result by reference so the implementation can replace it with the
		/// outcome of the pending dialog; its boolean answer is returned unchanged.
		/// </summary>
		public bool IsCompleted() {
			return _dialogs.GetAsyncResults(ref _resHotspot);
		}
		public bool HasResults() {
			// _resHotspot is never cleared here, so this can also report a result left by an
			// earlier operation.
			return _resHotspot != null;
		}
		/// <summary>
		/// These accessors assume HasResults is true and the stored result is a D2HMLHotspot: null
		/// throws NullReferenceException and another type throws InvalidCastException;
		/// GetRawResults returns the result untyped.
		/// </summary>
		public string Text { get { return ((D2HMLHotspot)_resHotspot).Text; } }
		public bool IsTextChanged { get { return ((D2HMLHotspot)_resHotspot).IsTextChanged; } }
		public string Style { get { return ((D2HMLHotspot)_resHotspot).Style; } }
		public string Properties { get { return ((D2HMLHotspot)_resHotspot).Properties; } }
		public bool ShowAsButton { get { return ((D2HMLHotspot)_resHotspot).ShowAsButton; } }
		/// <summary>
		/// Returned as int, e.g. Hidden | AsComment comes back as 10.
		/// </summary>
		public int DisplayProperties { get { return (int)((D2HMLHotspot)_resHotspot).DisplayProperties; } }
		public string Name { get { return ((D2HMLHotspot)_resHotspot).Name; } }
		public string Code { get { return ((D2HMLHotspot)_resHotspot).Code; } }
		public object GetRawResults() { return _resHotspot; }
		public string ProjectPath { get { return _dialogs.ProjectPath; } }
		public void GetImageRegionLink(D2HMLHotspot hotspot) {
			_dialogs.GetImageRegionLink(hotspot);
		}
		public string GetDocumentName(string path) {
			return _dialogs.GetDocumentName(path);
		}
		public bool IsTargetFile(string path) {
			return _dialogs.IsTargetFile(path);
		}
		public void NewTopic(D2HMLHotspot hotspot) {
			_dialogs.NewTopic(hotspot);
		}
		public void EditTopic(D2HMLHotspot hotspot) {
			_dialogs.EditTopic(hotspot);
		}
		public void RemoveTopics(D2HMLHotspot hotspot) {
			_dialogs.RemoveTopics(hotspot);
		}
		public int InsertTopic(string title, string altTitle, int documentId, int styleId, int order) {
			return _dialogs.InsertTopic(title, altTitle, documentId, styleId, order);
		}
		public bool UpdateTopic(int id, string title, string altTitle, int styleId, bool asciiName, bool url, bool linkTag, bool keyword) {
			return _dialogs.UpdateTopic(id, title, altTitle, styleId, asciiName, url, linkTag, keyword);
		}
		public string HiddenStylesState { set { _dialogs.HiddenStylesState = value; } get { return _dialogs.HiddenStylesState; } }
		public void GetFlashMovie(D2HMLHotspot hotspot) {
			_dialogs.GetFlashMovie(hotspot);
		}
		public bool IsSharedProject { get { return _dialogs.IsSharedProject; } }
		public void GetHtmlHelpControl(D2HMLHotspot hotspot) {
			_dialogs.GetHtmlHelpControl(hotspot);
		}
		public void GetTable(D2HMLHotspot hotspot) {
			_dialogs.GetTable(hotspot);
		}
		public void GetGlossaryTerms(string text) {
			_dialogs.GetGlossaryTerms(text);
		}
		public void GetCollapsibleSection(D2HMLHotspot hotspot) {
			_dialogs.GetCollapsibleSection(hotspot);
		}
		#endregion

		/// <summary>
		/// Latest result, written only by GetText and IsCompleted and read by all the result
		/// accessors.
		/// </summary>
		private object _resHotspot;

		#region InitializeLifetimeService override to create an infinitie lifetime lease
		/// <summary>
		/// With a null lease the remoting runtime never expires the object, so it is not
		/// disconnected after idle time while clients still hold proxies.
		/// </summary>
		public override object InitializeLifetimeService() {
			//We Must inilialize Lifetime property with null 
			//in order to live forever...
			return null;
		}
		#endregion

		#endregion

		#region Aplication adaption part
		public bool CreateProject(string fileName) {
			return _dialogs.CreateProject(fileName);
		}
		public bool UpgradeProject(string fileName) {
			return _dialogs.UpgradeProject(fileName);
		}
		public bool ConvertDocuments(string[] sourceDocuments, string[] targetDocuments, int type, bool keepLocalFormatting) {
			return _dialogs.ConvertDocuments(sourceDocuments, targetDocuments, type, keepLocalFormatting);
		}
		#endregion
	}
	#endregion
}
