/*
 * Parses and rebuilds colon- or semicolon-separated macro strings of the form Name(param,param).
 * Macros turns text into Macro objects, and each Macro holds MacroParam values that remember
 * whether they were wrapped in a backquote/single-quote pair, double quotes or nothing. A
 * parameter value can itself be reparsed as a macro list, which lets Contains and Exclude find a
 * macro nested inside another macro's arguments. Serialization walks the same chain back, joining
 * macros with ':' and parameters with ','. It can also strip backslash escapes and drop macros to
 * fit a 255-character limit.
 */
using System;
using System.Collections;

namespace C1.DocToHelp.RTFConverter
{
	/// <summary>
	/// Ordered list of parsed macros; the order matters because TruncateForDB removes from the end.
	/// </summary>
	internal class Macros : IEnumerable
	{
		internal const char OpenParams      = '(';
		internal const char CloseParams     = ')';
		/// <summary>
		/// A parameter quoted this way opens with a backquote and closes with a single quote, as in
		/// `topic'.
		/// </summary>
		internal const char OpenParam       = '`';
		internal const char CloseParam      = '\'';
		internal const char Quote           = '"';
		internal const char ParamSeparator  = ',';
		internal const char MacroSeparator  = ':';
		/// <summary>
		/// Both ':' and ';' separate macros while parsing, but serialization always writes ':'.
		/// </summary>
		internal const char MacroDelimeter  = ';';
		/// <summary>
		/// Marks a parameter with no enclosing delimiter; it is also the initial previous-character
		/// value in Parse.
		/// </summary>
		internal const char NullOpen        = '\0';
		internal const char Escape          = '\\';
		internal const char Space			= ' ';
		internal const int MaxLength		= 255;

		/// <summary>
		/// Zero-based index of the argument holding the registered name in a RegisterRoutine call,
		/// that is its second argument.
		/// </summary>
		internal const int RegisterMacroIndex			= 1;
		internal const string RegisterRoutineMacro		= "RegisterRoutine";

		private ArrayList _items = new ArrayList();

		internal Macros()
		{}

		internal Macros(string text)
		{
			Parse(text);
		}

		#region IEnumerable
		IEnumerator IEnumerable.GetEnumerator()
		{
			return _items.GetEnumerator();
		}
		#endregion

		internal int Count
		{
			get
			{
				return _items.Count;
			}
		}

		internal Macro this[int index]
		{
			get
			{
				return (Macro)_items[index];
			}
		}

		/// <summary>
		/// Names are matched exactly and case-sensitively; with searchParams each macro's arguments
		/// are also searched through ContainsMacro, which recurses into nested macros.
		/// </summary>
		internal bool Contains(string name, bool searchParams)
		{
			foreach (Macro macro in _items)
			{
				if (macro.Name.Equals(name))
					return true;
				if (searchParams && macro.ContainsMacro(name))
					return true;
			}

			return false;
		}

		internal void Add(Macro macro)
		{
			_items.Add(macro);
		}

		internal void AddRange(Macros macros)
		{
			foreach (Macro macro in macros)
				_items.Add(macro);
		}

		internal void Remove(Macro macro)
		{
			_items.Remove(macro);
		}

		internal bool ExcludeRH()
		{
			return Exclude(RHMacors);
		}

		internal bool Exclude(params string[] names)
		{
			bool found = false;
			// Walks backwards so that removing an item does not shift items not yet visited.
			// Returns true if at least one macro was removed because its name matched or one of
			// its arguments contained the name.
			for (int i = _items.Count - 1; i >= 0; i--)
			{
				Macro macro = (Macro)_items[i];
				foreach (string name in names)
				{
					if (macro.Name.Equals(name))
					{
						_items.Remove(macro);
						found = true;
					}
					else if (macro.ContainsMacro(name))
					{
						_items.Remove(macro);
						found = true;
					}
				}
			}

			return found;
		}

		/// <summary>
		/// Removes macros from the end until the serialized text is at most MaxLength characters,
		/// so earlier macros are kept over later ones; returns true if anything was removed.
		/// </summary>
		internal bool TruncateForDB(bool clearEscape)
		{
			bool result = false;
			string macro = ToString();
			while (macro.Length > MaxLength)
			{
				_items.Remove(_items[_items.Count - 1]);
				macro = ToString(clearEscape);
				result = true;
			}
			return result;
		}

		public override string ToString()
		{
			return ToString(false);
		}

		internal string ToString(bool clearEscape)
		{
			string result = string.Empty;
			foreach (Macro macro in _items)
			{
				// Each macro is prefixed with ':' and the leading separator is cut afterwards, so
				// two macros give A(x):B(y) and an empty list gives an empty string.
				if (macro.ToString() != string.Empty)
					result += MacroSeparator + macro.ToString(clearEscape);
			}
			if (result != string.Empty)
				result = result.Substring(1);
			return result;
		}

		/// <summary>
		/// Single-pass state machine. Outside parentheses, every character except spaces and
		/// separators is added to the macro name, and '(' switches to parameter mode, where ','
		/// ends a parameter and ')' ends the macro. Spaces outside quotes are dropped, even inside
		/// unquoted parameters. A macro is added only when its ')' is reached.
		/// </summary>
		private void Parse(string text)
		{
			_items = new ArrayList();

			char lastChar = NullOpen;
			char openChar = NullOpen;
			bool isQuote = false;
			bool macroParams = false;
			string macro = string.Empty;
			string param = string.Empty;
			ArrayList paramList = new ArrayList();
			foreach (char c in text.ToCharArray())
			{
				if (c == Space && !isQuote)
				{
					lastChar = c;
					continue;
				}

				if ((c == MacroSeparator || c == MacroDelimeter) && !macroParams)
				{
					lastChar = c;
					continue;
				}

				if (c == OpenParams && !macroParams)
				{
					macroParams = true;
					lastChar = c;
					continue;
				}

				if (!macroParams)
				{
					macro += c;
					lastChar = c;
					continue;
				}

				// An unescaped backquote or double quote opens a quoted value. The delimiter is
				// not stored in param; it is remembered in openChar so that ToString can restore
				// it, and a closing delimiter ends the quote only if it matches the opening kind.
				if (((c == OpenParam || c == Quote) && lastChar != Escape) && !isQuote)
				{
					openChar = c;
					isQuote = true;
					lastChar = c;
					continue;
				}

				else if (c == Quote && openChar == Quote && lastChar != Escape && isQuote != false)
					isQuote = false;

				else if (c == CloseParam && openChar == OpenParam && lastChar != Escape && isQuote != false)
					isQuote = false;

				else if (c == ParamSeparator && !isQuote)
				{
					// Backslashes stay in the stored value; only GetValue(true) removes them.
					paramList.Add(new MacroParam(param, openChar));
					param = string.Empty;
					openChar = NullOpen;
				}

				else if (c == CloseParams && !isQuote && macroParams != false)
				{
					// Even Foo() adds one parameter with an empty value, which serializes back as
					// Foo(). Example: JI(`a.hlp', "t1") yields macro JI with a.hlp (backquote) and
					// t1 (double quote).
					paramList.Add(new MacroParam(param, openChar));
					MacroParam[] args = new MacroParam[paramList.Count];
					paramList.CopyTo(args);
					_items.Add(new Macro((macro.Trim()), args));
					macro = string.Empty;
					param = string.Empty;
					macroParams = false;
					paramList.Clear();
					openChar = NullOpen;
				}
				else
					param += c;

				lastChar = c;
			}
		}

		/// <summary>
		/// Names removed by ExcludeRH, both as top-level macros and inside other macros' arguments.
		/// </summary>
		internal static string[] RHMacors =
			{
				"AboutWinHelp2000",
				"InitWinHelp2000",
				"JumpHtml",
				"JumpUrlIEBack",
				"JumpUrlIEBrowseNext",
				"JumpUrlIEBrowsePrev",
				"JumpUrlIEForward",
				"JumpUrlIEPrint",
				"JumpUrlIERefresh",
				"JumpUrlIEStop",
				"RoboHelpExAbout",
				"RoboHelpExEHelp",
				"RoboHelpExInitialize",
				"RoboHelpExSeeAlso",
				"RoboHelpExShowNavPane",
				"RoboHelpExShowSeeAlso",
				"RoboHelpExWatermark",
				"RoboHelpExWatermarkNonScroll",
				"Wh98About",
				"Wh98Initialize",
				"Wh98SeeAlso",
				"Wh98ShowNavPane",
				"Wh98ShowSeeAlso",
				"Wh98Watermark",
				"Wh98WatermarkNSR",
				"BrowserNameFromSystem",
				"BrowserNameFromUser",
				"FindActiveBrowser",
				"INETWH_Initialize",
				"Inet",
				"Internet",
				"LaunchBrowser",
				"StoreBrowserName",
				"Sound",
				"SoundOnly",
				"SoundRepeat",
				"Video",
				"VideoCaption",
				"VideoMenu",
				"VideoPath",
				"VideoRepeat"
			};
	}

	/// <summary>
	/// One parsed macro, with its name and argument list. The Is... properties compare the name
	/// case-insensitively against a short and a long spelling, so JI and JumpId both count as a
	/// jump link.
	/// </summary>
	internal class Macro
	{
		private string _name;
		private MacroParam[] _parameters;

		private const string AL = "al";
		private const string ALink = "alink";
		private const string KL = "kl";
		private const string KLink = "klink";
		private const string JI = "ji";
		private const string JumpID = "jumpid";
		private const string PI = "pi";
		private const string PopupID = "popupid";
		private const string JK = "jk";
		private const string JumpKeyword = "jumpkeyword";

		internal Macro(string name, params MacroParam[] parameters)
		{
			_name = name;
			_parameters = parameters;
		}

		internal string Name
		{
			get
			{
				return _name;
			}
		}

		internal MacroParam[] Parameters
		{
			get
			{
				return _parameters;
			}
		}

		internal bool IsJumpLink
		{
			get
			{
				return _name.ToLower().Equals(JI) || _name.ToLower().Equals(JumpID);
			}
		}

		internal bool IsPopupLink
		{
			get
			{
				return _name.ToLower().Equals(PI) || _name.ToLower().Equals(PopupID);
			}
		}

		internal bool IsGroupLink
		{
			get
			{
				return _name.ToLower().Equals(AL) || _name.ToLower().Equals(ALink);
			}
		}

		internal bool IsKeywordLink
		{
			get
			{
				return _name.ToLower().Equals(KL) || _name.ToLower().Equals(KLink);
			}
		}

		internal bool IsKeywordJump
		{
			get
			{
				return _name.ToLower().Equals(JK) || _name.ToLower().Equals(JumpKeyword);
			}
		}

		/// <summary>
		/// For RegisterRoutine, the second argument's value is compared directly. For any other
		/// macro, each argument is reparsed as a macro list and searched recursively, so
		/// Foo("Bar(x)") contains Bar.
		/// </summary>
		internal bool ContainsMacro(string name)
		{
			if (_name.Equals(Macros.RegisterRoutineMacro))
			{
				if (_parameters.Length > Macros.RegisterMacroIndex && _parameters[Macros.RegisterMacroIndex].Value.Equals(name))
					return true;
			}
			else
			{
				foreach (MacroParam param in _parameters)
				{
					if (param.ToMacros().Contains(name, true))
						return true;
				}
			}

			return false;
		}

		public override string ToString()
		{
			return ToString(false);
		}

		/// <summary>
		/// Each parameter is wrapped in its own delimiter and the parameters are joined with ',';
		/// with no parameters the result is Name().
		/// </summary>
		internal string ToString(bool clearEscape)
		{
			string result = string.Empty;
			foreach (MacroParam param in _parameters)
				result += Macros.ParamSeparator + param.ToString(clearEscape);
			if (result != string.Empty)
				result = result.Substring(1);
			return _name + Macros.OpenParams + result + Macros.CloseParams;
		}
	}

	/// <summary>
	/// One macro argument: the text between its delimiters, plus the delimiter that enclosed it
	/// (NullOpen when there was none).
	/// </summary>
	internal class MacroParam
	{
		private string _value;
		private char _openChar;

		internal MacroParam(string value, char openChar)
		{
			_value = value;
			_openChar = openChar;
		}

		internal string Value
		{
			get
			{
				return _value;
			}
		}

		internal Macros ToMacros()
		{
			return new Macros(_value);
		}

		public override string ToString()
		{
			return ToString(false);
		}

		internal string ToString(bool clearEscape)
		{
			if (_openChar == Macros.OpenParam)
				return Macros.OpenParam + GetValue(clearEscape) + Macros.CloseParam;

			if (_openChar == Macros.Quote)
				return Macros.Quote + GetValue(clearEscape) + Macros.Quote;

			return GetValue(clearEscape);
		}

		/// <summary>
		/// With clearEscape, each backslash is removed and the character after it is kept. A
		/// backslash that slides into the removed one's place is skipped by the foundAt ==
		/// lastFoundAt check. Example: a\\b becomes a\b, and a\'b becomes a'b.
		/// </summary>
		internal string GetValue(bool clearEscape)
		{
			if (!clearEscape)
				return _value;

			int foundAt = 0;
			int lastFoundAt = -1;

			string result = _value;
			foundAt = result.IndexOf(Macros.Escape);
			while (foundAt != -1)
			{
				if (foundAt == lastFoundAt)
				{
					lastFoundAt = foundAt;
					foundAt = result.IndexOf(Macros.Escape, foundAt + 1);
				}
				else
				{
					lastFoundAt = foundAt;
					result = result.Remove(foundAt, 1);
					foundAt = result.IndexOf(Macros.Escape, foundAt);
				}
			}

			return result;
		}
	}

}
