/*
 * Holds a set of name/value properties parsed from a semicolon-separated string, checks them
 * against the names each behavior accepts, and writes them back as text. Parse clears the table,
 * splits the text on ';' and feeds each non-blank element to AddProperty, which lowercases the
 * name, uses the behavior's default name when the name is blank, and rejects malformed, empty or
 * duplicate entries. CheckUnsupported then reports any stored name the behavior does not accept.
 * Parsing problems are not thrown: they go out through the Error event, tagged with whether the
 * text came from a style, and the bad element is skipped. ToString(behavior) and Sort read the
 * table back, keeping only names the behavior accepts.
 */
using System;
using System.Collections;

namespace C1.Util
{
    /// <summary>
    /// Keys are property names and values their text, both strings; names that come through Parse
    /// are lowercased, while Add and the indexer store keys exactly as given.
    /// </summary>
    internal class Properties
    {
        /// <summary>
        /// Hashtable keeps no ordering, so ToString() emits entries in an unspecified order; Sort
        /// and ToString(behavior) are the ways to get a defined order.
        /// </summary>
        private Hashtable _properties;
        /// <summary>
        /// Set by each Parse call and sent with every error, so listeners can tell whether the
        /// failing text came through Parse(text, style) or through one of the other overloads.
        /// </summary>
        private bool _isStyleProperties;

        /// <summary>
        /// Raised once per problem found while parsing; with no subscriber the problem is dropped
        /// and parsing carries on regardless.
        /// </summary>
        internal event ErrorEventHandler Error;

        public Properties()
        {
            _properties = new Hashtable();
        }

        /// <summary>
        /// Returns the table itself, not a copy, so entries changed through it skip every check
        /// AddProperty makes.
        /// </summary>
        public Hashtable All
        {
            get
            {
                return _properties;
            }
        }

        public int Count
        {
            get
            {
                return _properties.Count;
            }
        }

        /// <summary>
        /// Key lookup is case-sensitive, so Contains("Group") is false for a name that Parse stored
        /// as "group".
        /// </summary>
        public bool Contains(string property)
        {
            return _properties.Contains(property);
        }

        /// <summary>
        /// AddProperty stores values as written and only unescapes names, so this is the way to
        /// read a value with Decoder.ClearEscape applied.
        /// </summary>
        public string Unescaped(string property)
        {
            return Decoder.ClearEscape(this[property]);
        }

        /// <summary>
        /// The getter returns null for a name that is not present; the setter adds or overwrites
        /// without validation, unlike Add, which throws ArgumentException when the name already
        /// exists.
        /// </summary>
        public string this[string property]
        {
            get
            {
                return (string)_properties[property];
            }
            set
            {
                _properties[property] = value;
            }
        }

        public void Add(string property, string value)
        {
            _properties.Add(property, value);
        }

        public void Remove(string property)
        {
            _properties.Remove(property);
        }

        /// <summary>
        /// Each kept entry is built with a leading ';' and the one at the very front is trimmed at
        /// the end, e.g. {a=1, b=2} gives ";a=1;b=2", then "a=1;b=2", in Hashtable order. Entries
        /// whose trimmed value is empty are left out, and values are written as stored, with no
        /// escaping added.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;
            string text = null;
            string name;

            foreach (DictionaryEntry item in _properties)
            {
                text = item.Value.ToString().Trim();
                if (text != string.Empty)
                {
                    name = item.Key.ToString().Trim();
                    text = ';' + name + '=' + text;
                    result += text;
                }
            }

            return result.TrimStart(';');
        }

        /// <summary>
        /// Keeps only names IsSupportedProperty accepts for behavior and moves the default name to
        /// the front. For DefaultILink (default "group") with window=W and group=A: after window
        /// the result is ";window=W", inserting ";group=A" at 0 gives ";group=A;window=W", trimmed
        /// to "group=A;window=W" whatever order the Hashtable yields.
        /// </summary>
        public string ToString(DocToHelp.BehaviorConstants behavior)
        {
            string result = string.Empty;
            string text = null;
            string name, defName;

            defName = GetDefaultProperty(behavior);
            foreach (DictionaryEntry item in _properties)
            {
                text = item.Value.ToString().Trim();
                if (text != string.Empty)
                {
                    name = item.Key.ToString().Trim();
                    // Matching is case-sensitive against lowercase names, so keys added through
                    // Add or the indexer in another case are dropped here.
                    if (IsSupportedProperty(name, behavior))
                    {
                        text = ';' + name + '=' + text;
                        if (name == defName)
                            result = result.Insert(0, text);
                        else
                            result += text;
                    }
                }
            }

            return result.TrimStart(';');
        }


        /// <summary>
        /// Takes the behavior from the style and marks any errors as coming from style properties.
        /// </summary>
        public void Parse(string text, DocToHelp.Style style)
        {
            Parse(text, style.Behavior, true);
        }

        public void Parse(string text, DocToHelp.BehaviorConstants behavior)
        {
            Parse(text, behavior, false);
        }

        /// <summary>
        /// The int is cast straight to BehaviorConstants; a value with no matching case has no
        /// default name and no accepted names, so every parsed property is then reported as
        /// unsupported.
        /// </summary>
        public void Parse(string text, int behavior)
        {
            Parse(text, (DocToHelp.BehaviorConstants)behavior, false);
        }

        /// <summary>
        /// The table is replaced, not merged: it is cleared first even when text is empty or every
        /// element fails. Errors do not stop the loop, so valid elements before and after a bad one
        /// are still stored.
        /// </summary>
        private void Parse(string text, DocToHelp.BehaviorConstants behavior, bool isStyleProperties)
        {
            _properties.Clear();

            _isStyleProperties = isStyleProperties;
            string element;
            foreach (string item in Decoder.Split(text, ';'))
            {
                // Elements that are blank after trimming are skipped without raising an error.
                element = item.Trim();
                if (element != string.Empty)
                {
                    AddProperty(_properties, element, behavior);
                }
            }

            // Unsupported names are only reported, not removed, so they stay in the table and in
            // All; ToString(behavior) is what filters them out.
            if (_properties.Count != 0)
            {
                CheckUnsupported(_properties, behavior);
            }
        }

        /// <summary>
        /// Splits on the first separator only (count 2), so a value may itself contain separator
        /// characters. Checks run in order: no separator, empty name, empty value, duplicate; the
        /// first failure raises its error and the element is not stored. For DefaultKLink, an
        /// element with nothing before the separator is stored under "group", and an element with
        /// no separator at all is an invalid format.
        /// </summary>
        private void AddProperty(Hashtable properties, string text, DocToHelp.BehaviorConstants behavior)
        {
            string[] nameValue = text.Split(Const.ValueSeparators, 2);
            if (nameValue.Length != 2)
            {
                RaiseError(string.Format(C1.D2H.D2HConst.InvalidPropertyFormat, text));
                return;
            }

            string value = nameValue[1].Trim();
            string name = GetPropertyName(nameValue[0], behavior);

            if (name == string.Empty)
            {
                RaiseError(string.Format(C1.D2H.D2HConst.EmptyPropertyName, text));
                return;
            }
            if (value == string.Empty)
            {
                RaiseError(string.Format(C1.D2H.D2HConst.EmptyPropertyValue, text));
                return;
            }

            // Runs after lowercasing and default substitution, so "Group" and "group", or an
            // explicit default name plus a nameless value, collide; the first one stored wins.
            if (properties.Contains(name))
            {
                RaiseError(string.Format(C1.D2H.D2HConst.DuplicateProperty, name));
                return;
            }

            properties.Add(name, value);
        }

        /// <summary>
        /// Trims, lowercases and unescapes the name; only when that leaves nothing does the
        /// behavior's default apply. If the behavior has no default, as with
        /// CompiledShortcutCommand, the result stays empty and AddProperty reports
        /// EmptyPropertyName.
        /// </summary>
        private string GetPropertyName(string text, DocToHelp.BehaviorConstants behavior)
        {
            string property = Decoder.ClearEscape(text.Trim().ToLower());

            if (property != string.Empty)
                return property;

            return GetDefaultProperty(behavior);
        }

        public static string GetDefaultProperty(int behavior)
        {
            return GetDefaultProperty((DocToHelp.BehaviorConstants)behavior);
        }

        /// <summary>
        /// Gives the name assumed for a value written without a name; both link behaviors share
        /// "group", and DefaultKeyword and Alias share "keyword". Behaviors without a case,
        /// CompiledShortcutCommand among them, get an empty string.
        /// </summary>
        public static string GetDefaultProperty(DocToHelp.BehaviorConstants behavior)
        {
            switch (behavior)
            {
                case DocToHelp.BehaviorConstants.DefaultKLink:
                case DocToHelp.BehaviorConstants.DefaultILink:
                    return "group";

                case DocToHelp.BehaviorConstants.DefaultKeyword:
                case DocToHelp.BehaviorConstants.Alias:
                    return "keyword";

                case DocToHelp.BehaviorConstants.DefaultContextid:
                    return "contextid";

                case DocToHelp.BehaviorConstants.DefaultTag:
                    return "tag";

                case DocToHelp.BehaviorConstants.DefaultContents:
                    return "contentstitle";

                case DocToHelp.BehaviorConstants.DefaultConditional:
                    return "platform";

                case DocToHelp.BehaviorConstants.DefaultLinktag:
                    return "linktag";

                case DocToHelp.BehaviorConstants.MacroVariable:
                    return "variable";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Raises one UnsupportedProperty error per offending name; it only reads the table and
        /// removes nothing.
        /// </summary>
        private void CheckUnsupported(Hashtable properties, DocToHelp.BehaviorConstants behavior)
        {
            foreach (string name in properties.Keys)
            {
                if (!IsSupportedProperty(name, behavior))
                    RaiseError(string.Format(C1.D2H.D2HConst.UnsupportedProperty, name));
            }
        }

        /// <summary>
        /// Accepted-name list per behavior, compared case-sensitively; a behavior with no case
        /// accepts nothing. Each behavior's default from GetDefaultProperty is in its own list, so
        /// a value stored under the default name never raises UnsupportedProperty. Sort draws on
        /// these same sets.
        /// </summary>
        private bool IsSupportedProperty(string name, DocToHelp.BehaviorConstants behavior)
        {
            switch (behavior)
            {
                case DocToHelp.BehaviorConstants.DefaultKLink:
                    if (name.Equals("group"))
                        return true;
                    break;
                case DocToHelp.BehaviorConstants.Alias:
                    if (name.Equals("keyword"))
                        return true;
                    break;
                case DocToHelp.BehaviorConstants.DefaultContextid:
                    if (name.Equals("contextid"))
                        return true;
                    break;
                case DocToHelp.BehaviorConstants.DefaultContents:
                    if (name.Equals("contentstitle"))
                        return true;
                    break;
                case DocToHelp.BehaviorConstants.DefaultLinktag:
                    if (name.Equals("linktag"))
                        return true;
                    break;
                case DocToHelp.BehaviorConstants.DefaultTag:
                    if (name.Equals("topic"))
                        return true;
                    if (name.Equals("tag"))
                        return true;
                    if (name.Equals("window"))
                        return true;
                    if (name.Equals("bookmark"))
                        return true;
                    if (name.Equals("document"))
                        return true;
                    if (name.Equals("displayasbutton"))
                        return true;
                    break;
                case DocToHelp.BehaviorConstants.DefaultILink:
                    if (name.Equals("group"))
                        return true;
                    if (name.Equals("window"))
                        return true;
                    if (name.Equals("displayin"))
                        return true;
                    if (name.Equals("displayasbutton"))
                        return true;
                    break;
                case DocToHelp.BehaviorConstants.DefaultKeyword:
                    if (name.Equals("keyword"))
                        return true;
                    if (name.Equals("window"))
                        return true;
                    if (name.Equals("displayin"))
                        return true;
                    if (name.Equals("displayasbutton"))
                        return true;
                    break;
                case DocToHelp.BehaviorConstants.DefaultConditional:
                    if (name.Equals("platform"))
                        return true;
                    if (name.Equals("target"))
                        return true;
                    if (name.Equals("attribute"))
                        return true;
                    if (name.Equals("passthrough"))
                        return true;
                    break;
                case DocToHelp.BehaviorConstants.CompiledShortcutCommand:
                    if (name.Equals("url"))
                        return true;
                    if (name.Equals("default"))
                        return true;
                    if (name.Equals("comments"))
                        return true;
                    if (name.Equals("asciiname"))
                        return true;
                    if (name.Equals("buttonlabel"))
                        return true;
                    if (name.Equals("displaytitle"))
                        return true;
                    if (name.Equals("contentstitle"))
                        return true;
                    if (name.Equals("searchenabled"))
                        return true;
                    if (name.Equals("platform"))
                        return true;
                    if (name.Equals("target"))
                        return true;
                    if (name.Equals("attribute"))
                        return true;
                    if (name.Equals("winhelpmacro"))
                        return true;
                    if (name.Equals("contextid"))
                        return true;
                    break;
                case DocToHelp.BehaviorConstants.MacroVariable:
                    if (name.Equals("variable"))
                        return true;
                    break;
            }

            return false;
        }

        public string[] Sort(int behavior)
        {
            return Sort((DocToHelp.BehaviorConstants)behavior);
        }

        /// <summary>
        /// Returns names, not values, that are present in the table, in a fixed order per behavior;
        /// absent or unaccepted names are left out and a behavior with no case yields an empty
        /// array. The order differs from IsSupportedProperty's, e.g. DefaultTag gives tag, topic,
        /// document, bookmark, window, displayasbutton, and lookups are case-sensitive through
        /// Contains.
        /// </summary>
        public string[] Sort(DocToHelp.BehaviorConstants behavior)
        {
            ArrayList properties = new ArrayList();
            string[] result;
            switch (behavior)
            {
                case DocToHelp.BehaviorConstants.DefaultKLink:
                    if (Contains("group"))
                        properties.Add("group");
                    break;
                case DocToHelp.BehaviorConstants.Alias:
                    if (Contains("keyword"))
                        properties.Add("keyword");
                    break;
                case DocToHelp.BehaviorConstants.DefaultContextid:
                    if (Contains("contextid"))
                        properties.Add("contextid");
                    break;
                case DocToHelp.BehaviorConstants.DefaultContents:
                    if (Contains("contentstitle"))
                        properties.Add("contentstitle");
                    break;
                case DocToHelp.BehaviorConstants.DefaultLinktag:
                    if (Contains("linktag"))
                        properties.Add("linktag");
                    break;
                case DocToHelp.BehaviorConstants.DefaultTag:
                    if (Contains("tag"))
                        properties.Add("tag");
                    if (Contains("topic"))
                        properties.Add("topic");
                    if (Contains("document"))
                        properties.Add("document");
                    if (Contains("bookmark"))
                        properties.Add("bookmark");
                    if (Contains("window"))
                        properties.Add("window");
                    if (Contains("displayasbutton"))
                        properties.Add("displayasbutton");
                    break;
                case DocToHelp.BehaviorConstants.DefaultILink:
                    if (Contains("group"))
                        properties.Add("group");
                    if (Contains("displayin"))
                        properties.Add("displayin");
                    if (Contains("window"))
                        properties.Add("window");
                    if (Contains("displayasbutton"))
                        properties.Add("displayasbutton");
                    break;
                case DocToHelp.BehaviorConstants.DefaultKeyword:
                    if (Contains("keyword"))
                        properties.Add("keyword");
                    if (Contains("displayin"))
                        properties.Add("displayin");
                    if (Contains("window"))
                        properties.Add("window");
                    if (Contains("displayasbutton"))
                        properties.Add("displayasbutton");
                    break;
                case DocToHelp.BehaviorConstants.DefaultConditional:
                    if (Contains("platform"))
                        properties.Add("platform");
                    if (Contains("target"))
                        properties.Add("target");
                    if (Contains("attribute"))
                        properties.Add("attribute");
                    if (Contains("passthrough"))
                        properties.Add("passthrough");
                    break;
                case DocToHelp.BehaviorConstants.CompiledShortcutCommand:
                    if (Contains("asciiname"))
                        properties.Add("asciiname");
                    if (Contains("url"))
                        properties.Add("url");
                    if (Contains("contextid"))
                        properties.Add("contextid");
                    if (Contains("comments"))
                        properties.Add("comments");
                    if (Contains("default"))
                        properties.Add("default");
                    if (Contains("contentstitle"))
                        properties.Add("contentstitle");
                    if (Contains("displaytitle"))
                        properties.Add("displaytitle");
                    if (Contains("buttonlabel"))
                        properties.Add("buttonlabel");
                    if (Contains("searchenabled"))
                        properties.Add("searchenabled");
                    if (Contains("platform"))
                        properties.Add("platform");
                    if (Contains("target"))
                        properties.Add("target");
                    if (Contains("attribute"))
                        properties.Add("attribute");
                    if (Contains("winhelpmacro"))
                        properties.Add("winhelpmacro");
                    break;
                case DocToHelp.BehaviorConstants.MacroVariable:
                    if (Contains("variable"))
                        properties.Add("variable");
                    break;
            }
            // The array is sized to the number of matches, so no matches give a zero-length array
            // rather than null.
            result = new string[properties.Count];
            properties.CopyTo(result);

            return result;
        }

        /// <summary>
        /// Sends the message together with the _isStyleProperties value set by the most recent
        /// Parse call.
        /// </summary>
        private void RaiseError(string message)
        {
            if (Error != null)
                Error(this, new ErrorEventArgs(message, _isStyleProperties));
        }
    }
}
