/*
 * Parses one window definition from a help project into a caption, position rectangle, button
 * flags, two colors and a state, starting from defaults that depend on whether the window is named
 * main. The constructor passes the text to Parse, which runs the field parsers in a fixed order.
 * Each parser consumes its own field from the front of the shared text string and leaves the rest
 * for the next one. Any field may be empty. A broken caption, rectangle or color delimiter stops
 * parsing at that point, while a bad number only logs a warning and keeps the default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.DocToHelp.RTFConverter
{
	internal class HPJWindow
	{
		private const int MaxCaptionLength = 255;
		
		private string _name = null;
		private string _text = null;
		private string _caption = null;
		private int _state = 0;
		private int _buttons = 0;
		private int _scrollingColor = 0x00FFFFFF; // r(255),g(255),b(255) 
		private int _nonscrollingColor = 0x00FFFFFF; // r(255),g(255),b(255);
		private Rectangle _rectangle;
		private Macros _macros = new Macros();
		private WarningLog _warningLog;
		
		internal HPJWindow(string name, string text, WarningLog warningLog)
		{
			_name = name;
			_text = text;
			_warningLog = warningLog;
			// The name check ignores case here. Parse runs after these assignments because any
			// field that is absent or unparsable keeps these defaults.
			if (name.ToLower().Equals("main"))
			{
				_buttons = 0x00006C00;
				_rectangle = new Rectangle(128, 5, 768, 990);
			}
			else
			{
				_buttons = 0x00000004; 
				_rectangle = new Rectangle(660, 10, 360, 580);
			}
			Parse(text);
		}
		internal string Name
		{
			get
			{
				return _name;
			}
		}
		internal string Caption
		{
			get
			{
				return _caption;
			}
		}
		internal Rectangle Rectangle 
		{
			get
			{
				return _rectangle;
			}
		}
		internal int Buttons
		{
			get
			{
				return _buttons;
			}
		}
		internal int ScrollingColor
		{
			get
			{
				return _scrollingColor;
			}
		}
		internal int NonscrollingColor
		{
			get
			{
				return _nonscrollingColor;
			}
		}
		internal int State
		{
			get
			{
				return _state;
			}
		}
		internal Macros Macros
		{
			get
			{
				return _macros;
			}
			set
			{
				_macros = value;
			}
		}
		
		#region private
		
		private void Parse(string text)
		{
			// Each parser returns false only for a broken delimiter, which abandons the remaining
			// fields.
			if (!ParseCaption(ref text))
				return;
			text = HPJProject.ExcludeComment(text);
			if (!ParseRectangle(ref text))
				return;
			if (!ParseButtons(ref text))
				return;
			if (!ParseColor(ref text, ref _scrollingColor))
				return;
			if (!ParseColor(ref text, ref _nonscrollingColor))
				return;
			ParseState(text);
		}
		
		private bool ParseCaption(ref string text)
		{
			if (ParseEmpty(ref text))
				return true;
			if (!text.StartsWith("\""))
			{
				AddWarning(RTFConst.Warning.InvalidWindowCaptionFormat);
				return false;
			}
			text = text.Substring(1);
			int index = text.IndexOf("\"");
			if (index == -1)
			{
				AddWarning(RTFConst.Warning.InvalidWindowCaptionFormat);
				return false;
			}
			_caption = text.Substring(0, index).Trim();
			if (_caption.Length > MaxCaptionLength)
			{
				AddWarning(RTFConst.Warning.TrancateWindowCaption);
				_caption = _caption.Substring(0, MaxCaptionLength);
			}
			text = text.Substring(index + 1);
			ParseEmpty(ref text);
			return true;
		}

		private bool ParseRectangle(ref string text)
		{
			if (ParseEmpty(ref text))
				return true;
			if (!text.StartsWith("("))
			{
				AddWarning(RTFConst.Warning.InvalidWindowPositionFormat);
				return false;
			}
			text = text.Substring(1);
			int index = text.IndexOf(")");
			if (index == -1)
			{
				AddWarning(RTFConst.Warning.InvalidWindowPositionFormat);
				return false;
			}
			string[] position = text.Substring(0, index).Trim().Split(",".ToCharArray());
			// If there are fewer than four numbers, or any of them is not numeric, the catch
			// replaces the whole rectangle with the constructor's defaults, including coordinates
			// already assigned.
			try
			{
				_rectangle.X = int.Parse(position[0].Trim());
				_rectangle.Y = int.Parse(position[1].Trim());
				_rectangle.Width = int.Parse(position[2].Trim());
				_rectangle.Height = int.Parse(position[3].Trim());
			}
			catch
			{
				if (_name.ToLower().Equals("main"))
				{
					_rectangle = new Rectangle(128, 5, 768, 990);
				}
				else
				{
					_rectangle = new Rectangle(660, 10, 360, 580);
				}
				AddWarning(RTFConst.Warning.InvalidWindowPosition);
			}
			text = text.Substring(index + 1);
			ParseEmpty(ref text);
			return true;
		}

		private bool ParseButtons(ref string text)
		{
			if (ParseEmpty(ref text))
				return true;
			// Only the first comma-separated piece is parsed. The text then advances by that
			// piece's untrimmed length, which leaves the following comma for ParseEmpty.
			string[] buttons = text.Split(",".ToCharArray());
			try
			{
				_buttons = int.Parse(buttons[0].Trim());
				// The break makes this run at most once, and the name match is case-sensitive
				// here. For main with bit 4 clear, the flags add 0x6C00, so 0 becomes 0x6C00; an
				// input of 4 ends as 0 after the next line.
				while (_name.Equals("main") && ((_buttons & 4) == 0))
				{
					_buttons |= 0x00000800; // Close button
					_buttons |= 0x00000400; // Minimize button
					_buttons |= 0x00002000; // Maximize button
					_buttons |= 0x00004000; // Small caption
					break;
				}
				_buttons &= ~0x00000004; // merged windows not supported
			}
			catch
			{
				AddWarning(RTFConst.Warning.InvalidWindowButtons);
			}
			text = text.Substring(buttons[0].Length);
			ParseEmpty(ref text);
			return true;
		}

		private bool ParseColor(ref string text, ref int color)
		{
			if (ParseEmpty(ref text))
				return true;
			if (!text.StartsWith("("))
			{
				AddWarning(RTFConst.Warning.InvalidWindowColorFormat);
				return false;
			}
			text = text.Substring(1);
			int index = text.IndexOf(")");
			if (index == -1)
			{
				AddWarning(RTFConst.Warning.InvalidWindowColorFormat);
				return false;
			}
			string value = text.Substring(0, index);
			string[] rgb = value.Split(",".ToCharArray());
			try
			{
				// 16#Color is a 24 bit value with the high order byte indicating 
				// the value of the blue component, the middle byte indicating 
				// the value of of the green component, and the low order byte 
				// indicating the value of the red component.  
				if (rgb[0].Trim().StartsWith("r"))
				{
					color = int.Parse(rgb[0].Trim().TrimStart("r".ToCharArray()).Trim());
				}
				else
				{
					// The three decimal bytes are packed with red in the low byte: (0,128,255)
					// gives 0xFF8000. A component above 255, or a missing one, throws and the
					// color stays unchanged.
					color = (byte.Parse(rgb[0].Trim())) | (byte.Parse(rgb[1].Trim()) << 8) | (byte.Parse(rgb[2].Trim()) << 16);
				}
			}
			catch
			{
				AddWarning(RTFConst.Warning.InvalidWindowColor);
			}
			text = text.Substring(index + 1);
			ParseEmpty(ref text);
			return true;
		}

		private void ParseState(string text)
		{
			if (ParseEmpty(ref text))
				return;
			// Leading f characters are stripped, so f3 and 3 both give state 3.
			text = text.Trim().TrimStart("f".ToCharArray());
			try
			{
				_state = int.Parse(text);
			}
			catch
			{
				AddWarning(RTFConst.Warning.InvalidWindowState);
			}
		}

		private bool ParseEmpty(ref string text)
		{
			// An empty char array makes TrimStart remove white space. The method returns true for
			// empty text or for a leading comma, which it consumes, and the caller then treats its
			// field as absent.
			text = text.TrimStart(new Char[] {});
			if (text == String.Empty)
				return true;
			if (!text.StartsWith(","))
				return false;
			text = text.Substring(1).Trim();
			return true;
		}
		
		private void AddWarning(string format)
		{
			// Each format receives the window name as {0} and the raw definition as {1}.
			if (_warningLog != null)
				_warningLog(string.Format(format, _name, _text));
		}
		
		#endregion
	}
}
