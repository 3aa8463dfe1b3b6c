/*
 * Parses lines of a help project's map section into a table from numeric map values to topic IDs.
 * Add strips comments, expands #include lines through the owning project and passes the rest to
 * GetEntry. Bad lines become warnings on the project. Block-comment state carries between calls,
 * so lines must be added in file order.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Globalization;

namespace C1.DocToHelp.RTFConverter
{
    internal class HPJMap : IEnumerable
    {

        #region constructor

        internal HPJMap(HPJProject hpjProject)
        {
            _hpjProject = hpjProject;
        }
        #endregion

        #region enumerable

        /// <summary>
        /// Yields DictionaryEntry items with the number as Key and the topic ID as Value, in
        /// Hashtable order.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _map.GetEnumerator();
        }
        #endregion

        internal void Add(string text, bool checkInclude)
        {
            text = ExcludeComment(text);
            if (text == null)
            {
                return;
            }

            if (checkInclude && text.ToLower().StartsWith("#include"))
            {
                foreach (string strInclude in _hpjProject.ReadInclude(text, "[map]"))
                {
                    // Passing false means an #include inside an included file is not expanded.
                    Add(strInclude.Trim(), false);
                }
                return;
            }

            object entry = GetEntry(text);
            if (entry == null)
            {
                return;
            }

            DictionaryEntry de = (DictionaryEntry)entry;
            // Duplicates are judged by number: a second ID with a used number is dropped with a
            // warning.
            if (!_map.Contains(de.Key))
            {
                _map.Add(de.Key, de.Value);
            }
            else
            {
                _hpjProject.AddWarning(string.Format(RTFConst.Warning.DuplicateTopicMap, de.Key));
            }
        }

        #region internal members
        private string ExcludeComment(string text)
        {
            text = HPJProject.ExcludeComment(text);

            int iStartIndex = -1;
            if (_commentOpen)
            {
                iStartIndex = text.IndexOf(_elm_CommentClose);
                if (iStartIndex == -1)
                {
                    return null;
                }
                text = _begin + text.Substring(iStartIndex + _elm_CommentClose.Length).Trim();
                _begin = string.Empty;
                _commentOpen = false;
            }

            iStartIndex = text.IndexOf(_elm_CommentOpen);
            if (iStartIndex != -1)
            {
                _commentOpen = true;
                // The prefix survives even if the comment stays open for several lines.
                _begin = text.Substring(0, iStartIndex);
                text = ExcludeComment(text.Substring(iStartIndex + _elm_CommentOpen.Length));
                return text;
            }

            iStartIndex = text.IndexOf("//");
            if (iStartIndex != -1)
            {
                text = text.Substring(0, iStartIndex);
            }

            return text.Trim();
        }

        private object GetEntry(string text)
        {
            string strEntry = text;
            if (strEntry.ToLower().StartsWith("#define"))
            {
                strEntry = text.Substring("#define".Length).Trim();
            }

            if (strEntry == string.Empty)
            {
                return null;
            }

            // "IDH_A=100" and "IDH_A 100" both give key IDH_A and value 100; a single token with
            // no space or '=' does not match, and "=100" gives an empty key.
            string pattern = "([^\\s]*)[\\s=]{1,}([^\\s]*)\\s*";
            Regex reg = new Regex(pattern, RegexOptions.Compiled);
            Match match = reg.Match(strEntry);
            if (!match.Success)
            {
                _hpjProject.AddWarning(string.Format(RTFConst.Warning.InvalidMapFormat, text));
                return null;
            }

            string key = match.Groups[1].Captures[0].Value;
            if (key == string.Empty)
            {
                _hpjProject.AddWarning(string.Format(RTFConst.Warning.InvalidMapFormat, text));
                return null;
            }

            string value = match.Groups[2].Captures[0].Value;
            if (value == string.Empty)
            {
                _hpjProject.AddWarning(string.Format(RTFConst.Warning.InvalidMapFormat, text));
                return null;
            }

            NumberStyles style = NumberStyles.Integer;
            if (value.ToLower().StartsWith("0x"))
            {
                style = NumberStyles.HexNumber;
                value = value.Substring("0x".Length);
            }

            try
            {
                // Trailing L suffixes are dropped: "0x1AL" becomes "1a" and parses as hex 26.
                // Values out of int range fail and give a warning.
                value = value.ToLower().TrimEnd("l".ToCharArray());
                int ret = int.Parse(value, style);
                return new DictionaryEntry(ret, key);
            }
            catch
            {
                _hpjProject.AddWarning(string.Format(RTFConst.Warning.InvalidMapValue, text));
                return null;
            }
        }

        #endregion

        #region	fields
        const string _elm_CommentOpen = "/*";
        const string _elm_CommentClose = "*/";
        HPJProject _hpjProject;
        string _begin = string.Empty;
        bool _commentOpen;
        Hashtable _map = new Hashtable();
        #endregion
    }
}
