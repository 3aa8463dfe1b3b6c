/*
 * Stores CSS property names and values for one rule, parsed from declaration block text, and
 * serializes them back as text. Property lookups fall back through the chain of parent style rules
 * reached through ParentRule. Setting a property also pushes the change to rules in the same style
 * sheet whose parent style rule is this declaration's rule. A separate list records which
 * properties are overridden against a parent, and that list round-trips through a semicolon-joined
 * string. Most parent-related members cast ParentRule to StyleRule, so SetParentRule must be
 * called with a StyleRule before they are used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CSSEditor.CSSModel.DOM;

namespace CSSEditor.CSSModel
{
    public sealed class StyleDeclaration : ICssStyleDeclaration, IEquatable<StyleDeclaration>, IDisposable
    {
        // fields
        private ICssRule _parentRule;
        /// <summary>
        /// Keys are trimmed property names and values are stored as strings despite the object
        /// type. The dictionary compares keys case-sensitively, but the overridden list is compared
        /// case-insensitively.
        /// </summary>
        private readonly IDictionary<string, object> _properties;
        /// <summary>
        /// Names of properties overridden against a parent rule. Neither Dispose nor the CssText
        /// setter clears this list, so it survives a full reparse of the text.
        /// </summary>
        private List<string> _overriddenProperties;
        #region Constructors

        private StyleDeclaration()
        {
            _properties = new Dictionary<string, object>();
            _overriddenProperties = new List<string>();
        }

        /// <summary>
        /// Parsing goes through the CssText setter, and no parent rule is attached yet at this
        /// point.
        /// </summary>
        internal StyleDeclaration(string cssStyleDeclarationBlockText)
            : this()
        {
            CssText = cssStyleDeclarationBlockText;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Only the properties and the parent link are dropped; the overridden list keeps its
        /// entries.
        /// </summary>
        public void Dispose()
        {
            _properties.Clear();
            _parentRule = null;
        }

        #endregion

        #region ICssStyleDeclaration Members

        public string CssText
        {
            set
            {
                // Assigning replaces every property. For example, "color: red; ;margin:0" splits
                // into "color: red", " " and "margin:0". The blank piece is skipped, which leaves
                // color→red and margin→0. A null value just leaves the declaration empty.
                _properties.Clear();

                if (value != null)
                {
                    char[] delimiter = new char[] { ';' };
                    string[] splittedStyleDeclarationBlockText = value.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string s in splittedStyleDeclarationBlockText)
                    {
                        string currentStyleDeclarationBlockText = s.Trim( );

                        if (currentStyleDeclarationBlockText != String.Empty)
                        {
                            int length = currentStyleDeclarationBlockText.Length;
                            // Only the first colon separates name from value, so in "background:
                            // url(a:b)" the value stays "url(a:b)". A piece with no colon gets an
                            // empty value and is dropped by the check below.
                            int index = currentStyleDeclarationBlockText.IndexOf(':');

                            string propertyName;
                            string propertyValue;

                            // propertyName
                            if (index == -1)
                                propertyName = currentStyleDeclarationBlockText;
                            else
                                propertyName = currentStyleDeclarationBlockText.Substring(0, index).TrimEnd();

                            // propertyValue
                            if (index == -1)
                                propertyValue = String.Empty;
                            else
                                propertyValue = currentStyleDeclarationBlockText.Substring(index + 1, length - index - 1).TrimStart();

                            if (!string.IsNullOrEmpty(propertyName) && !string.IsNullOrEmpty(propertyValue))
                            {
                                // A name repeated in the text, as in "color:red;color:blue", makes
                                // Dictionary.Add throw ArgumentException, and the entries parsed
                                // before it remain in place.
                                _properties.Add(propertyName, propertyValue);                                
                            }
                        }
                    }
                }
            }

            get
            {
                // Each entry is written as a tab, the name, ": ", the value, ";" and a newline, in
                // the dictionary's enumeration order. For example, color→red becomes "\tcolor:
                // red;" followed by a newline. Empty values and the two names rejected by
                // IsPropertySerializable are left out.
                StringBuilder builder = new StringBuilder();
                foreach (KeyValuePair<string, object> entry in _properties)
                {
                    if (!string.IsNullOrEmpty((string)entry.Value) && this.IsPropertySerializable(entry.Key))
                        builder.AppendFormat("\t{1}: {2};{0}", Environment.NewLine, entry.Key, entry.Value);
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// A local value wins. Otherwise the lookup recurses into the parent style rule's
        /// declaration, which climbs the whole chain until some ancestor has the property. If none
        /// has it, the result is an empty string. A non-null ParentRule must be a StyleRule, or the
        /// cast throws.
        /// </summary>
        public string GetPropertyValue(string propertyName)
        {
            object propertyValue;

            bool success = _properties.TryGetValue(propertyName, out propertyValue);

            if (!success && this.ParentRule != null)
            {
                StyleRule parentStyleRule = ((StyleRule)this.ParentRule).ParentStyleRule as StyleRule;
                if (parentStyleRule != null && parentStyleRule.Style != null)
                {
                    propertyValue = parentStyleRule.Style.GetPropertyValue(propertyName);
                    success = ((string)propertyValue != String.Empty);
                }
            }
            if (!success) { return string.Empty; }
            return propertyValue.ToString();
        }

        /// <summary>
        /// This follows the same upward walk as GetPropertyValue. It stops at the first ancestor
        /// returning a non-null value, and it returns null when nothing in the chain has the
        /// property.
        /// </summary>
        public ICssValue GetPropertyCSSValue(string propertyName)
        {
            object propertyValue;

            bool success = _properties.TryGetValue(propertyName, out propertyValue);

            if (!success && this.ParentRule != null)
            {
                StyleRule parentStyleRule = ((StyleRule)this.ParentRule).ParentStyleRule as StyleRule;
                if (parentStyleRule != null && parentStyleRule.Style != null)
                {
                    propertyValue = parentStyleRule.Style.GetPropertyCSSValue(propertyName);
                    success = (propertyValue != null);
                }
            }
            if (!success) { return null; }
            return ((ICssValue)propertyValue);
        }

        /// <summary>
        /// The Obsolete attribute has its error flag set, so any call to this method fails to
        /// compile.
        /// </summary>
        [Obsolete("Use SetProperty(...) method with the 'null' value instead.", true)]
        public string RemoveProperty(string propertyName)
        {
            string result = GetPropertyValue(propertyName);

            // Prevent irrelevant calls of "_properties.Remove".
            if (!string.IsNullOrEmpty(result)) { _properties.Remove(propertyName); }

            return result;
        }

        /// <summary>
        /// This is treated as a change with no priority.
        /// </summary>
        public void SetProperty ( string propertyName, string value, bool userChanges )
        {
          SetProperty ( propertyName, value, null /*priority*/, userChanges );
        }

        /// <summary>
        /// This overload always counts as a non-user change, so a property marked overridden here
        /// is left untouched.
        /// </summary>
        public void SetProperty(string propertyName, string value, string priority)
        {
          SetProperty ( propertyName, value, priority /*priority*/, false /*userChanges*/ );
        }

        /// <summary>
        /// A call with an empty value removes an existing property, and a call with a non-empty
        /// value updates or adds one. Changes are pushed to child rules before the local entry
        /// changes. A null or empty value for a property that is not present does nothing. Only
        /// user changes add to or remove from the overridden list.
        /// </summary>
        public void SetProperty(string propertyName, string value, string priority, bool userChanges)
        {
            // Remove whitespace from the property name:
            string pName = propertyName.Trim();

            // Determine if the current rule (me) has a parent style rule:
            StyleRule pStyleRule = (this.ParentRule != null) ? ((StyleRule)this.ParentRule).ParentStyleRule as StyleRule : null;
            
            // If the parent rule exists and this property is overridden, then return...
            if (pStyleRule != null && this.IsPropertyOverridden(pName) && !userChanges)
            {
                // This early return stops values pushed down from a parent, which always arrive as
                // non-user changes, from overwriting a property the child has overridden.
                return;
            }

            // If the property dictionary has this property name... 
            if (_properties.ContainsKey(pName))
            {
                // The old value must be read before the entry is replaced, because child rules are
                // matched against it.
                string oldValue = _properties[pName].ToString();
                // Push the change first. For example, if the parent changes color from red to
                // blue, a child with no local color and a child holding red both get blue, while a
                // child holding green keeps it. Each child then pushes the change on to its own
                // children in turn.
                PropagatePropertyValueToDescendants(propertyName, oldValue, value);
            
                if (string.IsNullOrEmpty(value))
                {
                    // Removing the local entry exposes the inherited value again through
                    // GetPropertyValue.
                    _properties.Remove(pName);

                    // If the property is overridden, then...
                    if (this.IsPropertyOverridden(pName))
                    {
                        // ... if the change is being made by the user, then remove the property from the
                        // override list...
                        if (userChanges) 
                        { 
                            // A user clearing the value also drops the override mark, so later
                            // values pushed from the parent are accepted again.
                            _overriddenProperties.Remove(pName); 
                        }
                        // ... otherwise, leave it because whoever called this method probably knows
                        // what they are doing.
                    }
                }
                else
                {
                    // The stored value is trimmed; the name used as the key is the already-trimmed
                    // pName.
                    _properties[pName] = value.Trim();

                    // If a property is added to a CSS rule that has a parent, then mark it as being
                    // overridden.
                    if (pStyleRule != null && !this.IsPropertyOverridden(pName))
                    {
                        // Since this is a user change, then mark it as being overridden...
                        if (userChanges) 
                        { 
                            // Only a user edit marks the property as overridden under a parent,
                            // which protects it from later pushes.
                            _overriddenProperties.Add(pName); 
                        }
                    }
                }
            }
            else if (!string.IsNullOrEmpty(value))
            {
                // Add the property to the property dictionary:
                bool success = this.AddProperty(propertyName, value);
                
                // Force an exception:
                if (!success) { throw new InvalidOperationException(); }


                // The old value passed is empty because a child's effective value is never an
                // empty string when it has the property locally. So only children lacking it
                // locally pick up the new value.
                PropagatePropertyValueToDescendants(propertyName, string.Empty, value);

                // If a property is added to a CSS rule that has a parent, then mark it as being
                // overridden.
                if (pStyleRule != null && !this.IsPropertyOverridden(pName))
                {
                    // Since this is a user change, then mark it as being overridden...
                    if (userChanges) 
                    { 
                        _overriddenProperties.Add(pName); 
                    }
                }
            }
        }

        /// <summary>
        /// This scans every rule in the owning style sheet and treats each one as a StyleRule. It
        /// changes only rules whose parent style rule is this declaration's own rule.
        /// </summary>
        private void PropagatePropertyValueToDescendants(string propertyName, string oldValue, string newValue)
        {
            StyleSheet parentStyleSheet = null;
            
            if (ParentRule != null && ParentRule.ParentStyleSheet != null)
            {
                parentStyleSheet = ParentRule.ParentStyleSheet as StyleSheet;
            }
            
            if (parentStyleSheet != null)
            {
                StyleRule parentStyleRule = (StyleRule)ParentRule;
                foreach (StyleRule styleRule in parentStyleSheet.CssRules)
                {
                    var styleDeclaration = styleRule.Style as StyleDeclaration;
                    var pStyleRule = styleRule.ParentStyleRule as StyleRule;

                    if (pStyleRule == parentStyleRule)
                    {
                        // A child is updated when it has no local entry, or when its effective
                        // value still equals the old one. An effective value can come through
                        // GetPropertyValue's fallback to this declaration, which still holds the
                        // old value at this point.
                        if (!styleDeclaration.HasProperty(propertyName) || styleDeclaration.GetPropertyValue(propertyName) == oldValue)
                        {
                            styleRule.Style.SetProperty(propertyName, newValue, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This counts local entries only; inherited properties are not included.
        /// </summary>
        public int Length
        {
            get { return _properties.Count; }
        }

        /// <summary>
        /// The enumerator is advanced index + 1 times, so each access is linear. For example, index
        /// 2 runs MoveNext three times and returns the third key. The order matches the one the
        /// CssText getter writes.
        /// </summary>
        public string this[int index]
        {
            get
            {
                if (index < 0 || index >= _properties.Count)
                {
                    throw new IndexOutOfRangeException();
                }

                int count = 0;
                
                // There is no "hasNext()" method in .NET, so this is the hack to check if there is another
                // element in the collection:
                IEnumerator<string> myEnum = _properties.Keys.GetEnumerator();
                while (count++ <= index)
                {
                    myEnum.MoveNext();
                }
                return myEnum.Current;
            }
        }

        /// <summary>
        /// This is set only through SetParentRule.
        /// </summary>
        public ICssRule ParentRule
        {
            get { return _parentRule; }
        }

        public override string ToString()
        {
            return (CssText ?? string.Empty);
        }

        /// <summary>
        /// A null declaration makes this conversion throw NullReferenceException.
        /// </summary>
        public static explicit operator string (StyleDeclaration styleDeclaration)
        {
            return styleDeclaration.ToString ();
        }

        /// <summary>
        /// object.Equals returns early when either side is null, so it reaches the Equals override
        /// only with two non-null operands.
        /// </summary>
        public static bool operator != (StyleDeclaration styleDeclaration1, StyleDeclaration styleDeclaration2)
        {
            return ! object.Equals (styleDeclaration1, styleDeclaration2);
        }

        public static bool operator == (StyleDeclaration styleDeclaration1, StyleDeclaration styleDeclaration2)
        {
            return object.Equals (styleDeclaration1, styleDeclaration2);
        }

        #endregion

        #region IEquatable<StyleDeclaration> Members

        /// <summary>
        /// Equality is decided by serialized text only, including entry order. The parent rule and
        /// the overridden list are ignored, as are the excluded properties and any empty values.
        /// </summary>
        public bool Equals ( StyleDeclaration styleDeclaration )
        {
            // The == operator here goes through object.Equals, which returns false for a null
            // argument without calling back into this method.
            if ( styleDeclaration == null )
                return false;
            
            return string.Equals ( this.CssText, styleDeclaration.CssText );
        }

        #endregion

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || Equals(obj as StyleDeclaration);
        }

        /// <summary>
        /// The hash is taken from the same serialized text Equals uses, which keeps the two
        /// consistent. The text is rebuilt on every call, and any property change alters the hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.CssText == null ? 0 : this.CssText.GetHashCode();
        }

        /// <summary>
        /// This must be called before any member that walks parent rules or propagates changes.
        /// </summary>
        internal void SetParentRule(ICssRule parentRule)
        {
            _parentRule = parentRule;
        }

        /// <summary>
        /// This is a local, case-sensitive lookup, and it never consults parent rules.
        /// </summary>
        private bool HasProperty(string propertyName)
        {
            bool result = false;
            if (!string.IsNullOrEmpty(propertyName))
            {
                object value;
                result = _properties.TryGetValue(propertyName, out value);
            }
            return result;
        }

        /// <summary>
        /// The result is true only when the property is set locally and some ancestor also sets it.
        /// The recursion checks the parent locally and then the parent's own ancestors. A local hit
        /// requires a non-null ParentRule, because it is cast and dereferenced.
        /// </summary>
        public bool IsPropertyInherited(string propertyName)
        {
            bool hasPropertyValue = false;
            if (!string.IsNullOrEmpty(propertyName) && HasProperty(propertyName))
            {
                StyleRule pStyleRule = ((StyleRule)ParentRule).ParentStyleRule as StyleRule;
                if (pStyleRule != null)
                {
                    var pSD = (StyleDeclaration)pStyleRule.Style;
                    hasPropertyValue = pSD.HasProperty(propertyName) || pSD.IsPropertyInherited(propertyName);
                }
            }
            return hasPropertyValue;
        }

        /// <summary>
        /// Marking copies the parent's current value into this declaration as a user change. The
        /// parent is the direct parent style rule, or else the rule from the base file. Unmarking
        /// drops the mark and restores the value from the parent.
        /// </summary>
        public void SetPropertyOverridden(string propertyName, bool isOverridden)
        {
            if (isOverridden && !IsPropertyOverridden(propertyName))
            {
                StyleRule pRule = ParentRule as StyleRule;
                if (pRule != null)
                {
                    pRule = (pRule.ParentStyleRule != null ? pRule.ParentStyleRule : pRule.ParentStyleRuleFromBaseFile) as StyleRule;
                    if (pRule != null)
                    {
                        string propertyValue = pRule.GetPropertyValue(propertyName);
                        //Provide the propertyValue to the SetProperty function with last parameter as true
                        this.SetProperty(propertyName, propertyValue, true);

                        // SetProperty already adds the name when a direct parent style rule
                        // exists, so this check prevents a duplicate. With only a base-file
                        // parent, SetProperty adds nothing, and this line is what records the
                        // mark.
                        if (!_overriddenProperties.Contains(propertyName))
                        {
                            _overriddenProperties.Add(propertyName);
                        }
                    }
                }
            }
            //If StyleDeclaration is not overridden and is defined as an overriden property
            // Then remove from overriden property list and reset the value to the immediate parent
            else if (!isOverridden && IsPropertyOverridden(propertyName))
            {
                // The mark is removed before the value is reset, so the non-user SetProperty below
                // is no longer blocked by the override check.
                _overriddenProperties.Remove(propertyName);

                // Check if immediate parent is an override. If so, fetch the value of the property from the immediate parent...
                string propertyValue = string.Empty;
                StyleRule pRule = null;
                if (ParentRule != null)
                {
                    StyleRule rule = (StyleRule)ParentRule;
                    if (rule.ParentStyleRule != null)
                    {
                        pRule = rule.ParentStyleRule as StyleRule;
                        
                        propertyValue = pRule != null ? pRule.GetPropertyValue(propertyName) : string.Empty;
                        // If the parent has no value, SetProperty receives an empty string and
                        // removes the local entry.
                        this.SetProperty(propertyName, propertyValue, false);
                    }
                    else if (rule.ParentStyleRuleFromBaseFile != null)
                    {
                        // Clearing the local entry also ends the override state in this case,
                        // because IsPropertyOverridden then reduces to HasProperty.
                        this.SetProperty(propertyName, null, true);
                    }
                }
            }
        } 

        /// <summary>
        /// Names are joined with ';' and no trailing separator; for example, color and margin give
        /// "color;margin". The setter splits on ';' and skips empty pieces, so the output of this
        /// getter reads back into the same list.
        /// </summary>
        internal string OverriddenProperties
        {
            get
            {
                if (_overriddenProperties == null) return "";
                string propString = "";
                for (int i = 0; i < _overriddenProperties.Count; i++)
                {
                    propString = propString + _overriddenProperties[i] + ";";
                }
                return (propString.Length > 0) ? propString.Remove(propString.Length - 1) : "";
            }
            set
            {
                value = value.Trim();
                if (string.IsNullOrEmpty(value))
                {
                    _overriddenProperties = new List<string>();
                    return;
                }

                string[] pProps = value.Split(';');
                _overriddenProperties = new List<string>();
                for (int i = 0; i < pProps.Length; i++)
                {
                    if (!string.IsNullOrEmpty(pProps[i]))
                        _overriddenProperties.Add(pProps[i]);
                }
            }
        }

        /// <summary>
        /// With a direct parent style rule, this checks the overridden list case-insensitively.
        /// With only a base-file parent, any local entry counts as overridden. With no parent at
        /// all, the answer is false.
        /// </summary>
        public bool IsPropertyOverridden(string propertyName)
        {
            var pStyleRule = this.ParentRule != null ? ((StyleRule)this.ParentRule).ParentStyleRule as StyleRule : null;
            if (pStyleRule != null)
            {
                for (int i = 0; i < _overriddenProperties.Count; i++)
                {
                    if (string.Compare(propertyName, _overriddenProperties[i], true) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                var pRule = (StyleRule)this.ParentRule;
                var pStyleRuleFromBaseFile = pRule != null ? pRule.ParentStyleRuleFromBaseFile as StyleRule : null;
                if (pStyleRuleFromBaseFile != null)
                {
                    return this.HasProperty(propertyName);
                }
            }
            return false;
        }



        /// <summary>
        /// This removes local entries whose value the parent already supplies, starting with this
        /// declaration and moving up to each ancestor. For example, with red color in child, parent
        /// and grandparent, the child's entry and the parent's entry are removed, and the
        /// grandparent keeps red. Every declaration in the chain needs a StyleRule parent, because
        /// each one is cast.
        /// </summary>
        internal void RemoveRedundantInheritedPropertyEntries()
        {
            for (StyleDeclaration sd = this; sd != null; sd = ((StyleRule)sd.ParentRule).ParentStyleRule != null ? ((StyleRule)sd.ParentRule).ParentStyleRule.Style as StyleDeclaration : null)
            {
                // The entries are copied first because removing from the dictionary while
                // enumerating it would throw.
                foreach (KeyValuePair<string, object> kvp in new List<KeyValuePair<string, object>>(sd._properties))
                {
                    StyleDeclaration current = sd;
                    while (current != null)
                    {
                        StyleRule pStyleRule = ((StyleRule)current.ParentRule).ParentStyleRule as StyleRule;
                        if (pStyleRule != null && pStyleRule.Style.GetPropertyValue(kvp.Key) == (string)kvp.Value)
                        {
                            // Removing the key-value pair deletes the entry only when both key and
                            // value match. An ancestor with a different local value therefore
                            // keeps its entry.
                            current._properties.Remove(kvp);
                            current = pStyleRule.Style as StyleDeclaration;
                        }
                        else
                            current = null;
                    }
                }
            }
        }

        /// <summary>
        /// Names and values are validated before trimming. A whitespace-only value passes these
        /// checks and is stored as an empty string, which the CssText getter skips. A duplicate key
        /// returns false rather than throwing.
        /// </summary>
        private bool AddProperty ( string propertyName, string propertyValue )
        {
            if ( propertyName == null )
                throw new ArgumentNullException ( "propertyName" );

            if ( propertyValue == null )
                throw new ArgumentNullException ( "propertyValue" );

            if ( propertyName == string.Empty )
                throw new ArgumentOutOfRangeException ( "propertyName", propertyName, "The argument should not be an empty string." );

            if ( propertyValue == string.Empty )
                throw new ArgumentOutOfRangeException ( "propertyValue", propertyValue, "The argument should not be an empty string." );

            bool success = false;

            try
            {
                _properties.Add ( propertyName.Trim (), propertyValue.Trim () );
                success = true;
            }
            catch ( ArgumentException )
            {
            }

            return success;
        }

        /// <summary>
        /// The names are compared case-insensitively, so any casing of these two names is left out
        /// of the serialized text.
        /// </summary>
        private bool IsPropertySerializable(string propertyName)
        {
            propertyName = propertyName.ToLower();

            return  propertyName != "backgroundPositionX".ToLower()    &&
                    propertyName != "backgroundPositionY".ToLower();
        }

	}
}
