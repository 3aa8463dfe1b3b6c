/*
 * String helpers for the backslash escaping used in list, link and property text. SetEscape puts a
 * backslash in front of separator characters and ClearEscape removes it. Split, SplitLink and
 * SplitProperty cut on a separator but treat one that follows a backslash as literal text.
 * GetListArray and GetTreeArray chain these steps: split on '+' (and on ',' for trees), trim, drop
 * empty items, then unescape. The class also checks file names against the character and device
 * tables in Const, tests for ASCII, wraps bool and int parsing, and builds link tags.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using C1.D2HGlobals;

namespace C1.Util
{
	internal class Decoder
	{
		/// <summary>
		/// Turns each backslash-plus-char pair into the bare char. With ',' this makes "a\,b" into
		/// "a,b". Backslashes before any other character stay in place.
		/// </summary>
		public static string ClearEscape(string text, char escaped)
		{
			string target = escaped.ToString();
			string source = "\\" + target;
			return text.Replace(source, target);
		}

		/// <summary>
		/// Every occurrence gets a backslash, including one that is already escaped. With ',' this
		/// makes "a\,b" into "a\\,b".
		/// </summary>
		public static string SetEscape(string text, char escaped)
		{
			string target = escaped.ToString();
			string source = "\\" + target;
			return text.Replace(target, source);
		}

		public static string ClearEscape(string text, params char[] escaped)
		{
			foreach (char ch in escaped) text = ClearEscape(text, ch);
			return text;
		}

		public static string ClearEscape(string text, bool isList)
		{
			return ClearEscape(text, isList ? Const.ListEscapedChars : Const.EscapedChars);
		}

		public static string ClearEscape(string text)
		{
			return ClearEscape(text, Const.EscapedChars);
		}

		public static string SetEscape(string text)
		{
			return SetEscape(text, false);
		}

		/// <summary>
		/// With isList true, '+' and ',' are left unescaped. '|', ';' and ':' are escaped in both
		/// modes.
		/// </summary>
		public static string SetEscape(string text, bool isList)
		{
			text = SetEscape(text, '|');
			if (!isList)
			{
				text = SetEscape(text, '+');
				text = SetEscape(text, ',');
			}
			text = SetEscape(text, ';');
			text = SetEscape(text, ':');
			return text;
		}



		/// <summary>
		/// Test if every character of the text belongs to ASCII code page
		/// </summary>
		public static bool IsAscii(string text)
		{
			// Encoding.ASCII turns each non-ASCII char into '?', so the round trip differs only
			// when such a char is present. "café" comes back as "caf?".
			return text.Equals(GetAscii(text));
		}

		/// <summary>
		/// Get the text composed from ASCII code page characters only
		/// </summary>
		public static string GetAscii(string text)
		{
			byte[] buffer = System.Text.Encoding.ASCII.GetBytes(text);
			return System.Text.Encoding.ASCII.GetString(buffer);
		}

		public static bool IsBadFileName(string name)
		{
			return IsBadFileName(name, false);
		}

		/// <summary>
		/// With checkPath false, an empty name is bad. With checkPath true, an empty name passes
		/// every check and returns false. A name made only of whitespace is bad in both modes. A
		/// leading '.' (after trimming) is rejected only when checkPath is false.
		/// </summary>
		public static bool IsBadFileName(string name, bool checkPath)
		{
			int len = name.Length;
			if (!checkPath && len == 0) return true;

			if (len > 0)
			{
				// The trimmed, lower-cased copy is used only for the checks below. The caller's
				// string is not changed.
				name = name.Trim().ToLower();
				if (name.Length == 0) return true;
			}

			char ch;
			for (int i = 0; i < name.Length; i++)
			{
				ch = name[i];
				if (!checkPath && i == 0 && ch == '.') return true;
				if (ch < ' ') return true; //All control characters are bad
			}

			int index = -1;
			if (checkPath)
			{
				//Check all cards: " < > : \" | ? \ /"
				index = name.IndexOfAny(Const.WildCardsChars);
			}
			else
			{
				//Check /?<>\:*|"
				index = name.IndexOfAny(Const.BadFileNameChars);
			}
			if (index > -1) return true;
			return false;
		}

		/// <summary>
		/// The name is lower-cased and trimmed, and the directory and extension are removed, so
		/// "Dir\Name.txt" is compared as "name". The comparison against each Const.SystemDevices
		/// entry is exact and case-sensitive.
		/// </summary>
		public static bool IsReservedFileName(string path)
		{
			string filename = path.Trim().ToLower();
			filename = Path.GetFileNameWithoutExtension(filename);
			foreach (string name in Const.SystemDevices)
			{
				if (name.Equals(filename))
				{
					return true;
				}
			}
			return false;
		}

		public static string JoinList(string[] list)
		{
			return JoinList(list, '+');
		}

		/// <summary>
		/// Null and empty items are skipped. Each kept item is prefixed with the separator, and the
		/// first char is cut at the end. {"a","","b"} gives "a+b". A list with no kept items gives
		/// "".
		/// </summary>
		public static string JoinList(string[] list, char separator)
		{
			if (list == null || list.Length == 0) return string.Empty;

			string result = string.Empty;
			foreach (string item in list)
			{
				if (!string.IsNullOrEmpty(item))
				{
					result += separator.ToString() + item;
				}
			}
			if (result != string.Empty) result = result.Substring(1);
			return result;
		}

		public static string[] SplitList(string text)
		{
			return SplitList(text, true);
		}

		public static string[] SplitList(string text, bool checkEscape)
		{
			return Split(text, '+', checkEscape);
		}

		public static string[] Split(string text, char separator)
		{
			return Split(text, separator, true);
		}

		public static string[] Split(string text, char separator, bool checkEscape)
		{
			// Without checkEscape this returns the plain string.Split result, and backslashes are
			// kept.
			string[] result = text.Split(separator);
			if (!checkEscape)
			{
				return result;
			}

			int last = result.Length - 1;
			string currentWithoutBackSlash;
			// A piece ending in a backslash is joined with the next ones while it still ends in
			// one: "a\+b+c" gives {"a+b","","c"}. Emptied slots stay in the array, and the
			// result keeps the input's length.
			for (int i = 0; i < last; i++)
			{
				int next = i + 1;
				while (next <= last && result[i].EndsWith(@"\"))
				{
					currentWithoutBackSlash = result[i].Substring(0, result[i].Length - 1);
					result[i] = currentWithoutBackSlash + separator + result[next];
					result[next] = string.Empty;
					next++;
				}
			}
			return result;
		}

		public static string[] SplitLink(string text, char separator)
		{
			// Scans backwards for the last separator that is not preceded by a backslash, and
			// splits there into two parts. "a|b\|c" gives {"a","b\|c"}. A separator at index 0
			// gives an empty first part. No unescaped separator, or empty text, gives the whole
			// text as a single element.
			int pos = text.Length;
			while (pos != 0)
			{
				pos = text.LastIndexOf(separator, pos - 1);
				if (pos == -1) break;

				//check if escaped separator
				if (pos == 0)
					return new string[] { string.Empty, text.Substring(1) };
				else if (text.Substring(pos - 1, 1) != @"\")
					return new string[] { text.Substring(0, pos), text.Substring(pos + 1) };
			}
			return new string[] { text };
		}

		public static string[] SplitProperty(string text, char separator)
		{
			return SplitProperty(text, separator, true);
		}

		/// <summary>
		/// Get array of strings separated 
		/// </summary>
		/// <param name="text">Text to split</param>
		/// <param name="separator">separator character</param>
		/// <param name="checkEscape">flag showing whether escape symbols should be checked</param>
		/// <returns>array will contain at least 1 element which is text if there is no separator symbol</returns>
		public static string[] SplitProperty(string text, char separator, bool checkEscape)
		{
			// Only the first separator splits. If the left part ends in a backslash, the right
			// part is split again and its head is joined back, keeping the backslash. With '=',
			// "a\=b=c" gives {"a\=b","c"} and "a\=b" gives {"a\=b",""}. The recursive call always
			// checks escapes.
			string[] result = text.Split(new char[] { separator }, 2);
			if (result.Length != 2)
			{
				return result; // separator not found
			}

			// validate escape symbols
			if (result[0] == string.Empty)
			{
				return result;
			}

			if (checkEscape)
			{
				string currentWithoutBackSlash = result[0].TrimEnd('\\');
				if (result[0] == currentWithoutBackSlash)
				{
					return result;
				}
			}
			else
			{
				return result;
			}

			string[] tail = SplitProperty(result[1], separator);
			result[0] = result[0] + separator + tail[0];
			result[1] = tail.Length == 2 ? tail[1] : string.Empty;
			return result;
		}

		public static void ParseHotspot(string fulltext, ref string text, ref string secondaryPart, ref string end)
		{
			//We have target info (HTM), text followed by link info
			//or only link info
			string[] parts = SplitLink(fulltext, '|');
			text = parts[0];
			secondaryPart = parts.Length == 2 ? parts[1] : string.Empty;

			if (secondaryPart != string.Empty)
			{
				//removing trailing white spaces and Shift/Enter
				string without = secondaryPart.TrimEnd().TrimEnd('\u000E');
				if (without.Length == secondaryPart.Length)
				{
					end = string.Empty;
				}
				else
				{
					end = secondaryPart.Substring(without.Length);
					secondaryPart = without;
				}
			}
		}

		/// <summary>
		/// Any exception from Convert.ToBoolean returns false, with value left as false.
		/// </summary>
		public static bool GetBoolValue(string text, out bool value)
		{
			value = false;
			try
			{
				value = Convert.ToBoolean(text);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// A format error, an overflow such as "2147483648", or null input returns false, with
		/// value left as 0.
		/// </summary>
		public static bool GetIntValue(string text, out int value)
		{
			value = 0;
			try
			{
				value = int.Parse(text);
				return true;
			}
			catch
			{
				return false;
			}
		}

		public static Array GetListArray(string text, bool clearEscape)
		{
			ArrayList arr = new ArrayList();
			// clearEscape also controls whether escaped '+' separators are joined. "a\+b + c"
			// becomes {"a+b","c"}. The empty slot that Split leaves behind is dropped by the trim
			// check.
			foreach (string s in SplitList(text, clearEscape))
			{
				string current = s.Trim();
				if (current != string.Empty)
				{
					if (clearEscape) current = ClearEscape(current);
					arr.Add(current);
				}
			}
			return arr.ToArray(typeof(string));
		}

		/// <summary>
		/// '+' separates groups and ',' separates the items of a group. "a,b+c" gives
		/// {{"a","b"},{"c"}}. A group whose items are all empty is dropped, so the result holds
		/// string arrays only.
		/// </summary>
		public static Array GetTreeArray(string text, bool clearEscape)
		{
			ArrayList arr = new ArrayList();
			foreach (string s in SplitList(text, clearEscape))
			{
				ArrayList tmp = new ArrayList();
				foreach (string t in Split(s, ',', clearEscape))
				{
					string current = t.Trim();
					if (current != string.Empty)
					{
						if (clearEscape) current = ClearEscape(current);
						tmp.Add(current);
					}
				}
				if (tmp.Count > 0) arr.Add(tmp.ToArray(typeof(string)));
			}
			return arr.ToArray(typeof(Array));
		}

		public static string GetChrsFromAscs(string text)
		{
			//Convert the text into its character codes separated by ';'
			string retString = "";
			// "AB" gives "65;66". Empty text gives "".
			char[] chars = text.ToCharArray();
			int count1 = chars.Length;
			int count2 = 1;
			foreach (char c in chars)
			{
				retString += (int)c;
				if (count2++ < count1) retString += ";";
			}
			return retString;
		}
		#region Link text decoder

		/// <summary>
		/// Replace ' ', '-', '.' and '_' with '_' and drop all other symbols that are not letters or digits
		/// </summary>
		public static string MakeLinkTag(string text)
		{
            if (text == null)
            {
                return String.Empty;
            }

			// " My-Topic 2.0 " becomes "My_Topic_2_0". char.IsLetterOrDigit is Unicode-aware, so
			// non-ASCII letters are kept.
			text = text.Trim();
			string result = string.Empty;
			char ch;
			foreach (char c in text)
			{
				switch (ch = c)
				{
					case ' ':
					case '-':
					case '.':
					case '_':
						result += "_";
						continue;
				}
				if (char.IsLetterOrDigit(ch)) result += ch.ToString();
			}
			return result;
		}
		#endregion


	}
}
