using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using C1.D2H.RunTime;
using System.Data.Odbc;
using System.Globalization;
using System.Text;
using System.IO;
using System.Drawing.Drawing2D;

namespace C1.D2H.Gui.Themes
{
    #region Theme customizer
	/// <summary>
	/// Finds each begin/end marker pair for one object name in the theme text and replaces the pair
	/// with the object's source, wrapped in header, side and footer tables when custom documents
	/// exist for that object.
	/// </summary>
	internal class ThemeCustomizer
	{
		/// <summary>
		/// The row filter for getting included custom documents
		/// </summary>
		internal const string IncludeFileFilterTemplate = @"Node LIKE '{0}\*' AND File <> ''";

		/// <summary>
		/// Object's begin marker template
		/// </summary>
		private const string BeginObjectMarkerTemplate = @"<!--%<{0}>%-->";

		/// <summary>
		/// Object's end marker template
		/// </summary>
		private const string EndObjectMarkerTemplate = @"<!--%</{0}>%-->";

		/// <summary>
		/// Table that separates Object Catchword & Footer with Object Body
		/// </summary>
		private const string ObjectTableTemplate = "<table id=\"{0}\" class=\"d2h_cust\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=\"100%\">\r\n <tr class=\"d2h_cust\">\r\n  {1}\r\n </tr>\r\n</table>";

		/// <summary>
		/// TD tag template that is used in ObjectTableTemplate
		/// </summary>
		private const string ObjectTableCellTemplate = @"<td {0}  class=""d2h_cust"">{1}</td>";

		/// <summary>
		/// Align param template
		/// </summary>
		private const string AlignTemplate = @"align=""{0}""";

		/// <summary>
		/// Image tag template
		/// </summary>
		internal const string ImageTagTemplate = "<img src=\"{0}\" border=\"0\" class=\"d2h_cust\" hspace=\"0\" vspace=\"0\" >";

		/// <summary>
		/// Custom Object Body Cell
		/// </summary>
		private const int ObjectBodyColumn = 1;

		/// <summary>
		/// The global theme content
		/// </summary>
		protected StringBuilder _themeText;

		/// <summary>
		/// The object name
		/// </summary>
		protected string _strObjectName;

		/// <summary>
		/// The theme object
		/// </summary>
		protected Theme _theme;

		/// <summary>
		/// The object position
		/// </summary>
		private int _szObjectPos;
		
		/// <summary>
		/// The object source
		/// </summary>
		private string _strObjectSource;

		/// <summary>
		/// Constructor
		/// </summary>
		public ThemeCustomizer(Theme theme, StringBuilder text, string window)
		{
			_themeText = text;
			_strObjectName = window;
			_theme = theme;
		}

		/// <summary>
		/// The building method
		/// </summary>
		public virtual void Build()
		{
			// The filter keeps rows whose Node starts with the object name followed by a backslash
			// and whose File is not empty. The name goes into the LIKE pattern unescaped.
			string strRowFilter = string.Format(ThemeCustomizer.IncludeFileFilterTemplate, _strObjectName);
			// The rows are selected once and reused for every occurrence of the object, so all
			// copies of one object get the same custom documents.
			DataRow[] arrRows = _theme.Data.IncludeFile.Select(strRowFilter);
			// Each pass removes the marker pair it found, so the next search finds the next
			// occurrence. If the inserted source itself held a begin marker for this name, that
			// marker would be processed again.
			while(this.GetObject())
			{
				// 1. Customize object if needed
				if(arrRows.Length > 0)
					this.CustomizeObject(arrRows);

				// 2. Insert object to the global text
				this.InsertObjectToText();
			}
		}

		/// <summary>
		/// Get object source from text
		/// </summary>
		/// <returns>the next object was found or not</returns>
		private bool GetObject()
		{
			// Find object links
			string strBeginObjectMarker = string.Format(ThemeCustomizer.BeginObjectMarkerTemplate, _strObjectName);

			// Find object begin marker
			string strThemeText = _themeText.ToString();
			// The search always starts at the beginning of the text, because the previous object
			// has already been replaced in place.
			_szObjectPos = strThemeText.IndexOf(strBeginObjectMarker);
			if(-1 == _szObjectPos)
				return false;

			// Find object end marker
			int szObjectMarkerLength = strBeginObjectMarker.Length;
			string strEndObjectMarker = string.Format(ThemeCustomizer.EndObjectMarkerTemplate, _strObjectName);
			// The end marker is searched only after the begin marker. A nested begin marker for
			// the same name would pair with the first end marker that follows.
			int szEndObjectPos = strThemeText.IndexOf(strEndObjectMarker, _szObjectPos + szObjectMarkerLength);
			if(-1 == szEndObjectPos)
			{
				// A begin marker without an end marker is dropped so it is not found again, and
				// the loop stops. Any later objects in the text stay unprocessed.
				_themeText = _themeText.Remove(_szObjectPos, szObjectMarkerLength);
				return false;
			}
		
			// Read the found object, clear its markers
			_strObjectSource = strThemeText.Substring(_szObjectPos + szObjectMarkerLength, szEndObjectPos - _szObjectPos - szObjectMarkerLength);
			// Removes everything from the start of the begin marker to the end of the end marker.
			// For example, with a 15-char begin marker at 100 and a 16-char end marker at 140,
			// characters 100 to 155 are removed. _szObjectPos stays the insertion point.
			_themeText = _themeText.Remove(_szObjectPos, szEndObjectPos + strEndObjectMarker.Length - _szObjectPos);
			return true;
		}

		/// <summary>
		/// Get source from HTML-document editor
		/// </summary>
		/// <param name="editor">the editor control to include</param>
		/// <returns>included source</returns>
		protected virtual string GetHtmlSource(DocumentEditor editor)
		{
			return editor.GetHtmlSource();
		}

		/// <summary>
		/// Get image tag for the image document
		/// </summary>
		/// <param name="editor">the editor control to include</param>
		/// <returns>image tag</returns>
        protected virtual string GetImageTag(DocumentEditor editor)
        {
            // The image path is built relative to the customize folder under a placeholder token,
            // which is resolved when the output is written.
            return string.Format(ImageTagTemplate, "%REL_DELTADIR%" + "Customize" + "/" + editor.GetRelativePath(_theme.RootCustomizeFolder));
        }

		/// <summary>
		/// Gets the html source of a custom document
		/// </summary>
		/// <param name="strFileName">the file name</param>
		/// <returns>the html source of custom document</returns>
		protected virtual string GetInsertedHTML(string strFileName)
		{
			string strHTML = string.Empty;
			// Files of unknown type give an empty string, and FormObjectCatchword and
			// FormObjectBody then drop that cell even when its position is marked visible.
			IncludeFileType type = CustomDocumentVerifier.GetFileType(strFileName);

			if(type != IncludeFileType.Unknown)
			{
				strFileName = Path.Combine(_theme.RootCustomizeFolder, strFileName);
				CustomDocumentEditor editor = new CustomDocumentEditor(_theme);

				editor.Open(strFileName);

				if(type == IncludeFileType.HTML)
					strHTML = this.GetHtmlSource(editor);
				else if(type == IncludeFileType.Image)
					strHTML = this.GetImageTag(editor);

				// Close is not reached if Open or reading the source throws.
				editor.Close();
			}

			return strHTML;
		}

		/// <summary>
		/// Form HTML of object catchword & footer
		/// </summary>
		/// <param name="tableID">id of the table</param>
		/// <param name="arrCellsVisible">Is table row visible</param>
		/// <param name="arrCellsValue">Content for table row - HTML source</param>
		/// <param name="arrCellsAlign">Align of the content of table row</param>
		protected virtual StringBuilder FormObjectCatchword(string tableID, bool[] arrCellsVisible, string[] arrCellsValue, string[] arrCellsAlign)
		{
			StringBuilder sbObjectCathWord = new StringBuilder();
			StringBuilder sbObjectCathWordCells = new StringBuilder();
			
			for (int i=0; i < arrCellsVisible.Length; i++)
			{
				// Visible cells with empty content are skipped, so a header row whose every cell
				// resolves to empty produces no table at all.
				if (arrCellsVisible[i] && !arrCellsValue[i].Equals(string.Empty))
				{
					string strAlign = string.Format(ThemeCustomizer.AlignTemplate, arrCellsAlign[i]);
                    sbObjectCathWordCells.AppendFormat(ThemeCustomizer.ObjectTableCellTemplate, strAlign, arrCellsValue[i]);
				}
			}
			// An empty result lets the caller leave out the header or footer and its line break.
			if ( sbObjectCathWordCells.Length > 0 )
				sbObjectCathWord.AppendFormat(
					ThemeCustomizer.ObjectTableTemplate,
					tableID,
					sbObjectCathWordCells);

			return sbObjectCathWord;
		}

		/// <summary>
		/// Form object body
		/// </summary>
		/// <param name="strObjectBody">The object body</param>
		/// <param name="arrCellsVisible">Is table row visible</param>
		/// <param name="arrCellsValue">Content for table row - HTML source</param>
		/// <param name="arrCellsAlign">Align of the content of table row</param>
		protected virtual StringBuilder FormObjectBody(string strObjectBody, bool[] arrCellsVisible, string[] arrCellsValue, string[] arrCellsAlign)
		{
			// The table is counted by visible flags, not by content. A visible side cell with
			// empty content still wraps the body in a one-cell table.
			int szColumnCount = 0;
			for (int i = 0; i < arrCellsVisible.Length; i++)
			{
				szColumnCount += arrCellsVisible[i] ? 1 : 0;
			}
			StringBuilder sbObject = new StringBuilder();
			
			if (szColumnCount > 0)
			{
				StringBuilder sbObjectRow = new StringBuilder();
				for (int i=0; i < arrCellsVisible.Length; i++)
				{	
					// The body cell goes in before the cell at index 1, which puts it between the
					// left (0) and right (1) side cells. This only works because the array has
					// exactly two entries.
					if (ThemeCustomizer.ObjectBodyColumn == i)
					{
						sbObjectRow.AppendFormat(ThemeCustomizer.ObjectTableCellTemplate, "", strObjectBody);
					}

					if (arrCellsVisible[i] && !arrCellsValue[i].Equals(string.Empty))
					{
						string strAlign = string.Format(ThemeCustomizer.AlignTemplate, arrCellsAlign[i]);
						sbObjectRow.AppendFormat(ThemeCustomizer.ObjectTableCellTemplate, strAlign, arrCellsValue[i]);
					}
				}
				sbObject.AppendFormat(
					ThemeCustomizer.ObjectTableTemplate,
					"tblMiddle",
					sbObjectRow);
			}
			else 
			{
				sbObject.Append(strObjectBody);
			}
			return sbObject;
		}

		/// <summary>
		/// Customize object
		/// </summary>
		/// <param name="rows">Information about custom documents for the object</param>
		protected virtual void CustomizeObject(DataRow[] rows)
		{
			//=========================================================================
			//	the object's customizing table
			//		row1: - object stamp (begin marker is here)
			//		row2: #0			#1			#2
			//			| TopLeft		| TopCenter	| TopRight |
			//			| Left			| Body		| Right    |
			//			| BottomLeft	| BottomCenter  | BottomRight |
			//		row3: - object footer (end marker is here)
			//=========================================================================
			
			bool[] arrTopCellsVisible = new bool[3] { false, false, false };
			string[] arrTopCellsSource = new string[3] { string.Empty, string.Empty, string.Empty };
			bool[] arrMiddleCellsVisible = new bool[2] { false, false };
			string[] arrMiddleCellsSource = new string[2] { string.Empty, string.Empty };
			bool[] arrBottomCellsVisible = new bool[3] { false, false, false };
			string[] arrBottomCellsSource = new string[3] { string.Empty, string.Empty, string.Empty };

			for (int i=0; i < rows.Length; i++)
			{
				// Position is cast straight to the enum. The switch casts rely on the top
				// positions being 0 to 2 and the bottom positions being 5 to 7.
				IncludeFilePositions value = (IncludeFilePositions)(int)rows[i]["Position"];

				switch(value)
				{
					case IncludeFilePositions.TopLeft:
					case IncludeFilePositions.TopCenter:
					case IncludeFilePositions.TopRight:
						// The enum value is used as the array index, which assumes TopLeft,
						// TopCenter and TopRight are 0, 1 and 2.
						arrTopCellsVisible[(int)value] = true;
						arrTopCellsSource[(int)value] = this.GetInsertedHTML((string)rows[i]["File"]);
						break;
					
					case IncludeFilePositions.Left:
						arrMiddleCellsVisible[0] = true;
						arrMiddleCellsSource[0] = this.GetInsertedHTML((string)rows[i]["File"]);
						break;

					case IncludeFilePositions.Right:
						arrMiddleCellsVisible[1] = true;
						arrMiddleCellsSource[1] = this.GetInsertedHTML((string)rows[i]["File"]);
						break;

					case IncludeFilePositions.BottomLeft:
					case IncludeFilePositions.BottomCenter:
					case IncludeFilePositions.BottomRight:
						// Subtracting 5 maps the bottom positions to indexes 0 to 2, for example
						// BottomRight 7 becomes 2. If two rows share a position, the later row
						// wins.
						arrBottomCellsVisible[(int)value - 5] = true;
						arrBottomCellsSource[(int)value - 5] = this.GetInsertedHTML((string)rows[i]["File"]);
						break;

				}
			
			}

			// The footer reuses this left/center/right alignment set.
			string[] arrTopAlign = new string[] { "left", "center", "right" };
			StringBuilder sbObjectCathWord = this.FormObjectCatchword(
				"tblCustHeader",
				arrTopCellsVisible, 
				arrTopCellsSource,
				arrTopAlign);

			string[] arrMiddleAlign = new string[] { "left", "right" };
			if (sbObjectCathWord.Length > 0)
				sbObjectCathWord.Append("\r\n");
			sbObjectCathWord.Append(this.FormObjectBody(
				_strObjectSource,
				arrMiddleCellsVisible,
				arrMiddleCellsSource,
				arrMiddleAlign));
			// The body always ends with a line break. The header gets one only when it is present.
			sbObjectCathWord.Append("\r\n");

			StringBuilder sbObjectCathWordTail = this.FormObjectCatchword(
				"tblCustFooter",
				arrBottomCellsVisible, 
				arrBottomCellsSource,
				arrTopAlign);

			if (sbObjectCathWordTail.Length > 0)
			{
				sbObjectCathWord.Append(sbObjectCathWordTail);
				sbObjectCathWord.Append("\r\n");
			};
						
			// The wrapped result replaces the raw source and is inserted at the marker position.
			_strObjectSource = sbObjectCathWord.ToString();
		}

		/// <summary>
		/// Inserts object to the global text
		/// </summary>
		private void InsertObjectToText()
		{
			// Add the found object
			_themeText = _themeText.Insert(_szObjectPos, _strObjectSource);
		}

		/// <summary>
		/// Returns the global text in StringBuilder format
		/// </summary>
		public StringBuilder ToStringBuilder()
		{
			return _themeText;
		}
		/// <summary>
		/// Returns the global text in string format
		/// </summary>
		public override string ToString()
		{
			return _themeText.ToString();
		}
	}
	#endregion

	#region Theme editor support
	/// <summary>
	/// Stores font family names as their English (LCID 1033) names, so a saved font string reads
	/// the same on every locale.
	/// </summary>
	public class CultureIndependentFontConverter : FontConverter
	{
		/// <summary>
		/// Converts from string.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that specifies the context for this conversion.</param>
		/// <param name="culture">A CultureInfo that specifies the culture to represent the font.</param>
		/// <param name="value">The Object to convert.</param>
		/// <returns>The converted font, or a null reference (Nothing in Visual Basic) if the property could not be converted.</returns>

		public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is string)
			{
				string s = ((string)value).Trim();
				if (culture == null)
				{
					culture = CultureInfo.CurrentCulture;
				}
				// Only the first character of the list separator is used, so a font name
				// containing that character would be split apart.
				char listSeparator = culture.TextInfo.ListSeparator[0];
				string[] values = s.Split(new char[] { listSeparator });
				if (values.Length > 0)
				{
					try
					{
						// If the name is unknown, the FontFamily constructor throws and the name
						// passes through unchanged.
						using (FontFamily fontFamily = new FontFamily(values[0]))
						{
							// 1033 is the US English language identifier, so the family name is
							// normalized to its English form.
							values[0] = fontFamily.GetName(1033);
						}
					}
					catch 
					{
						// invalid name
					}
					value = string.Join(listSeparator.ToString(), values);
				}
			}
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Converts Font to a string.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that specifies the context for this conversion.</param>
		/// <param name="culture">A CultureInfo that specifies the culture to represent the font.</param>
		/// <param name="value">The Object to convert.</param>
		/// <param name="destinationType">The Type to convert the value parameter to</param>
		/// <returns>The converted value, or a null reference (Nothing in Visual Basic) if the value is not a valid Font.</returns>

		public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType != null && destinationType == typeof(string) && value is Font)
			{
				Font font = (Font)value;
				// A plain text Replace swaps the localized name for the English one. Other parts
				// of the string matching that name would be replaced too.
				string name = font.FontFamily.GetName(1033);
				string oldName = font.Name;
				string s = (string)base.ConvertTo(context, culture, value, destinationType);
				return s.Replace(oldName, name);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	#endregion
}
