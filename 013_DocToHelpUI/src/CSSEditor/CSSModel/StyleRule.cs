using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Constants = CSSEditor.Constants;
using CSSEditor.CSSModel.DOM;
using Res = DocToHelpUI.Properties.Resources;
using static DocToHelpUI.XHTMLEditor;

namespace CSSEditor.CSSModel
{
    /// <summary>
    /// class for css style rule
    /// </summary>
    public sealed class StyleRule : ICssStyleRule, IEquatable<StyleRule>, IDisposable
    {
        #region Fields

        /// <summary>
        /// selector text of a style rule
        /// </summary>
        private String _selectorText;

        /// <summary>
        /// style properties
        /// </summary>
        private ICssStyleDeclaration _style;

        /// <summary>
        /// style type
        /// </summary>
        private StyleType _styleType;

        /// <summary>
        /// reference to parent style sheet
        /// </summary>
        private ICssStyleSheet _parentStyleSheet;

        private ICssStyleRule _parentStyleRule;

        /// <summary>
        /// style group
        /// </summary>
        private string _styleGroup;

        private bool _isRuntime;

        private bool _showInGallery;

        private bool _isVisible = true;

        /// <summary>
        /// For internal sorting.
        /// </summary>
        private int _sortOrder = 1;

        #endregion Fields

        #region Constructors

        private StyleRule()
        {
            // Every rule starts in the root group "/". StyleGroup only replaces it with values
            // that start with '/'.
            _styleGroup = String.Intern("/");
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="selector">selector text</param>
        /// <param name="style">style properties</param>
        /// <param name="parentStyleSheet">reference to parent style sheet</param>
        /// <param name="styleType">style type</param>
        /// <exception cref="System.ArgumentException">thrown if input argument 'selector' or 'style' 
        ///                                            has an improper format.</exception>
        /// <exception cref="System.ArgumentNullException">thrown if input argument 'selector' 
        ///                                                is null</exception>
        internal StyleRule(String selector, ICssStyleDeclaration style,
            ICssStyleSheet parentStyleSheet,
            StyleType styleType) : this()
        {
            if (selector == null)
                throw new ArgumentNullException("selector");

            if (selector.Trim() == string.Empty)
                throw new ArgumentOutOfRangeException("selector", selector, string.Empty);

            if (!CssParseHelper.IsSelectorTextValid(selector))
                throw new ArgumentOutOfRangeException("selector", selector, string.Empty);

            // Only the element part in front of the first '.' is lower-cased, so the class part
            // keeps its case. For example "H1.Intro" becomes "h1.Intro".
            var indexOfPoint = selector.IndexOf('.');

            // Class selectors (a '.' at index 0) and id selectors keep their case exactly as
            // given.
            if (indexOfPoint != 0 && !selector.StartsWith("#"))
            {
                _selectorText = indexOfPoint > 0 ?
                    selector.Substring(0, indexOfPoint).ToLower() + selector.Substring(indexOfPoint, selector.Length - indexOfPoint) :
                    selector.ToLower();
            }
            else
            {
                _selectorText = selector;
            }

            // A null style is replaced by an empty declaration, so _style is never null after
            // construction.
            _style = style ?? new StyleDeclaration(String.Empty);
            _parentStyleSheet = parentStyleSheet;
            _styleType = styleType;
            ((StyleDeclaration)_style).SetParentRule(this);
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="cssStyleRuleText">complete css style rule text</param>
        /// <param name="parentStyleSheet">reference to parent style sheet</param>
        /// <param name="styleType">style type</param>
        /// <exception cref="System.ArgumentException">thrown if input argument 'cssStyleRuleText' has an improper format.</exception>
        /// <exception cref="System.ArgumentNullException">thrown if input argument 'cssStyleRuleText' is null</exception>
        internal StyleRule(String cssStyleRuleText,
            ICssStyleSheet parentStyleSheet,
            StyleType styleType) : this()
        {
            try
            {
                // The setter parses the text and sets both _selectorText and _style. It throws
                // ArgumentOutOfRangeException, a subclass of ArgumentException, so the exception
                // leaves this constructor unchanged.
                this.CssText = cssStyleRuleText;
            }
            catch (ArgumentException)
            {
                throw;
            }

            _parentStyleSheet = parentStyleSheet;
            _styleType = styleType;
            ((StyleDeclaration)_style).SetParentRule(this);
        }

        #endregion Constructors

        #region Methods

        public void Dispose()
        {
            // Only a StyleDeclaration is disposed. Afterwards the references are cleared, so Style
            // returns null and ParentStyleRuleFromBaseFile returns null.
            StyleDeclaration sd = _style as StyleDeclaration;
            if (sd != null)
            {
                sd.Dispose();
            }
            _style = null;
            _parentStyleRule = null;
            _parentStyleSheet = null;
        }
        #endregion Methods

        #region Properties

        /// <summary>
        /// string representation of css style rule
        /// </summary>
        public string SelectorText
        {
            get
            {
                return _selectorText;
            }
            set
            {
                _selectorText = value;
            }
        }

        /// <summary>
        /// style declaration
        /// </summary>
        public ICssStyleDeclaration Style
        {
            get
            {
                return _style;
            }
        }

        /// <summary>
        /// rule type
        /// </summary>
        public CssRuleTypes Type
        {
            get
            {
                return CssRuleTypes.StyleRule;
            }
        }


        /// <summary>
        /// css text for the style
        /// </summary>
        public String CssText
        {
            get
            {
                //if the style type is character, we need specify the selector as .className span so the bugged implementation of ie6 can be fixed.
                string selector = (this.StyleType != StyleType.Character) || IsTag() || IsStyleTag() || SelectorText.StartsWith("#")
                    ? SelectorText
                    : string.Format("{0}, span{0}",SelectorText);

                // Only class selectors give a style name. It is lower-cased so that it matches the
                // CustomXHTMLElements entries.
                string styleName = SelectorText.StartsWith(".") ? SelectorText.Substring(1).ToLower() : null;

                if (!string.IsNullOrEmpty(styleName) && XHTMLElementGroup.CustomXHTMLElements.Contains(styleName))
                {
                    // When the class name matches a custom XHTML element, the bare element is
                    // added to the selector list. For example ".note, span.note" becomes ".note,
                    // span.note, note".
                    selector = string.Format("{0}, {1}", selector, styleName);
                }

                // The output is the selector, " {", a newline, the declaration text, "}", then a
                // newline.
                string rst = string.Format("{1} {{{0}{2}}}{0}", Environment.NewLine, selector,this.Style.CssText);

                return rst;
            }
            set
            {
                string text = value;
                string selector = null;
                string styleText = null;

                // The selector and style fields are only assigned after parsing succeeds, so a
                // failed set leaves the rule as it was.
                bool isParsed = CssParseHelper.ParseStyleRule(text, out selector, out styleText);
                if (!isParsed || !CssParseHelper.IsSelectorTextValid(selector))
                {
                    throw new ArgumentOutOfRangeException();
                }

                _selectorText = selector;
                // This setter replaces the declaration object. The new one is not linked to this
                // rule here; the constructors do that afterwards.
                _style = new StyleDeclaration(styleText);
            }
        }

        /// <summary>
        /// A reference to parent style sheet
        /// It can be null
        /// </summary>
        public ICssStyleSheet ParentStyleSheet
        {
            get
            {
                return _parentStyleSheet;
            }
        }

        /// <summary>
        /// A reference to the parent style rule from base file
        /// </summary>
        public ICssStyleRule ParentStyleRuleFromBaseFile
        {
            get
            {
                ICssStyleRule rst = null;
                StyleSheet currentSheet = this.ParentStyleSheet as StyleSheet;
                StyleSheet parentSheet = currentSheet == null ? null : currentSheet.ParentStyleSheet as StyleSheet;

                // Walks up the chain of base sheets and stops at the nearest one that has a rule
                // with the same selector. It returns null when there is no parent sheet or no
                // sheet matches.
                while (rst == null && parentSheet != null)
                {
                    rst = parentSheet.GetStyleRule(_selectorText);
                    parentSheet = (parentSheet.ParentStyleSheet as StyleSheet);
                }

                return rst;
            }
        }

        /// <summary>
        /// A reference to parent style rule
        /// For class style rules, the parent is null
        /// For tag style rules, the parent is a class style rule
        ///     example.one
        ///     h1 {
        ///     }
        ///     In the example above, h1's parent is example.one
        /// </summary>
        public ICssStyleRule ParentStyleRule
        {
            get
            {
                return _parentStyleRule;
            }
            internal set
            {
                _parentStyleRule = value;
            }
        }

        /// <summary>
        /// Style Type
        /// </summary>
        public StyleType StyleType
        {
            get
            {
                return _styleType;
            }
            internal set
            {
                _styleType = value;
            }
        }
        
        public Image StyleTypeIcon
        {
            get
            {
                Image rst = null;
                if (this.StyleType == StyleType.Paragraph)
                {
                    rst = Res.StyleParagraph;
                }
                else if (this.StyleType == StyleType.Character)
                {
                    rst = Res.StyleCharacter;
                }
                else if (this.StyleType == StyleType.List)
                {
                    rst = Res.stylelist_16x16;
                }
                else if (this.StyleType == StyleType.Table)
                {
                    rst = Res.styletable_16x16;
                }

                return rst;
            }
        }

        /// <summary>
        /// The style group the style belongs to.
        /// Values that are empty or don't start with '/' are ignored.
        /// </summary>
        public string StyleGroup
        {
            get
            {
                return _styleGroup;
            }
            internal set
            {
                // A null, empty or non-'/' value is ignored and the current group is kept. A value
                // that passes is trimmed only after the check, so leading spaces cause it to be
                // ignored.
                if (!string.IsNullOrEmpty(value) && value.StartsWith("/"))
                {
                    _styleGroup = value.Trim();
                }
            }
        }

        public bool IsRuntime
        {
            get
            {
                return _isRuntime;
            }
            set
            {
                _isRuntime = value;
            }
        }

        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                _isVisible = value;
            }
        }
        public bool ShowInGallery
        {
            get
            {
                return _showInGallery;
            }
            set
            {
                _showInGallery = value;
            }
        }

        public int SortOrder
        {
            get
            {
                return _sortOrder;
            }
            set
            {
                _sortOrder = value;
            }
        }

        //This is the 'impl' way to solve one circular dependency
        internal string OverriddenProperties
        {
            get
            {
                // Casts to StyleDeclaration. This throws InvalidCastException if Style is some
                // other implementation, and NullReferenceException after Dispose.
                return ((StyleDeclaration)this.Style).OverriddenProperties;
            }
            set
            {
                ((StyleDeclaration)this.Style).OverriddenProperties = value;
            }
        }

        #endregion Properties

        #region Methods

        internal void SetParentStyleSheet(ICssStyleSheet styleSheet)
        {
            _parentStyleSheet = styleSheet;
        }

        public String GetPropertyValue(String propertyName)
        {
            string propValue = Style.GetPropertyValue(propertyName);
            if (string.IsNullOrEmpty(propValue))
            {
                // Falls back through base-file rules one level at a time. The first non-empty
                // value wins. If no level defines the property, the result is the empty or null
                // value returned by the last lookup.
                StyleRule styleRuleInBase = this.ParentStyleRuleFromBaseFile as StyleRule;

                while (styleRuleInBase != null && string.IsNullOrEmpty(propValue))
                {
                    propValue = styleRuleInBase.Style.GetPropertyValue(propertyName);
                    styleRuleInBase = styleRuleInBase.ParentStyleRuleFromBaseFile as StyleRule;
                }
            }
            
            return propValue;
        }

        /// <summary>
        /// Check if the property is inherited.
        /// The type of a property is not checked to determine if it is inheritable or not,
        /// i.e. if I have the following style, color is inheritable:
        /// .parent {color:red;}
        /// .parent div {}
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public bool IsPropertyInherited(string propertyName)
        {
            bool rst = false;
            // A rule nested in another rule takes precedence over the same-selector rule from a
            // base file.
            StyleRule parent = (this.ParentStyleRule ?? this.ParentStyleRuleFromBaseFile) as StyleRule;
            if (parent != null)
            {
                rst = !string.IsNullOrEmpty(parent.GetPropertyValue(propertyName));
            }
            return rst;
        }

        public void SetPropertyOverridden(string propertyName, bool isOverridden)
        {
            ((StyleDeclaration)this.Style).SetPropertyOverridden(propertyName, isOverridden);
        }

        public bool IsPropertyOverridden(string propertyName)
        {
            bool rst = false;
            // Nested rules keep an explicit overridden flag in their declaration. Rules from a
            // base file count as overriding when they define the property themselves.
            if (this.ParentStyleRule != null)
            {
                rst = ((StyleDeclaration)this.Style).IsPropertyOverridden(propertyName);
            }
            else
            {
                StyleRule rule = this.ParentStyleRuleFromBaseFile as StyleRule;
                if (rule != null)
                {
                    string propValue = Style.GetPropertyValue(propertyName);
                    rst = !string.IsNullOrEmpty(propValue);
                }
            }

            return rst;
        }

        /// <summary>
        /// Check if the style is descendant of some style rule
        /// 
        /// Compare by selector text
        /// </summary>
        /// <param name="parentStyleRule"></param>
        /// <returns></returns>
        public bool IsDescendantOf(ICssStyleRule parentStyleRule)
        {
            bool rst = false;
            if (this.ParentStyleRule != null)
            {
                if (!object.ReferenceEquals(parentStyleRule, (this).ParentStyleRule))
                {
                    // An example of the case here:
                    // Assume ParentStyleRule is:
                    // .bb .cc{}
                    // Style is:
                    // .grandparent .bb .cc{}
                    // parentRule in input argument is:
                    // .grandparent{}
                    rst = ((StyleRule)this.ParentStyleRule).IsDescendantOf(parentStyleRule);
                }
                else
                {
                    // An example of the case here:
                    // Assume ParentStyleRule is:
                    // .bb .cc{}
                    // Style is:
                    // .grandparent .bb .cc{}
                    // parentRule in input argument is:
                    // .bb .cc{}
                    rst = true;
                }
            }
            else
            {
                // Without a nested parent, descent follows same-selector rules in the base sheets.
                // It ends at the first sheet that has no match.
                StyleRule ruleInBase = this.ParentStyleRuleFromBaseFile as StyleRule;

                if (ruleInBase != null)
                {
                    // parentStyleRule is dereferenced here, so a null argument throws when a base
                    // rule exists.
                    rst = (parentStyleRule.Equals(ruleInBase) == true) ? true : ruleInBase.IsDescendantOf(parentStyleRule);
                }
            }
            return rst;
        }

        /// <summary>
        /// the string representation of css style rule
        /// </summary>
        /// <returns>string representation</returns>
        public override string ToString()
        {
            return this.GetDisplayString();
        }

        #endregion Methods

        #region Override FW Type Methods

        /// <summary>
        /// Both operators use Object.Equals, so two nulls compare equal and a null on one side
        /// never calls Equals with a null receiver.
        /// </summary>
        public static bool operator !=(StyleRule styleRule1, StyleRule styleRule2)
        {
            return !Object.Equals(styleRule1, styleRule2);
        }

        public static bool operator ==(StyleRule styleRule1, StyleRule styleRule2)
        {
            return Object.Equals(styleRule1, styleRule2);
        }

        /// <summary>
        /// Value equality covers selector, declaration, type, parent sheet, parent rule and group.
        /// Runtime, visibility, gallery and sort-order flags are ignored. No GetHashCode override
        /// appears here.
        /// </summary>
        public bool Equals(StyleRule styleRule)
        {
            if (styleRule == null)
            {
                return false;
            }

            // The selector comparison is ordinal and case-sensitive, unlike CompareBySelector.
            if (!Object.Equals(_selectorText, styleRule._selectorText))
            {
                return false;
            }

            if (!Object.Equals(_style, styleRule._style))
            {
                return false;
            }

            if (!Object.Equals(_styleType, styleRule._styleType))
            {
                return false;
            }

            if (!Object.Equals(_parentStyleSheet, styleRule._parentStyleSheet))
            {
                return false;
            }

            if (!Object.Equals(_parentStyleRule, styleRule._parentStyleRule))
            {
                return false;
            }

            if (!Object.Equals(_styleGroup, styleRule._styleGroup))
            {
                return false;
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            return Equals(obj as StyleRule);
        }

        #endregion Override Methods

        #region Static Methods

        /// <summary>
        /// Maps lower-case tag names to their friendly titles. These are the keys that make
        /// IsStyleTag true and IsTag false. Their titles are the names that IsStyleNameIsReserved
        /// rejects.
        /// </summary>
        static Dictionary<string, string> styleTags;

        static StyleRule()
        {
            styleTags = new Dictionary<string, string>();
            styleTags.Add("h1", Constants.TagsTitle.h1);
            styleTags.Add("h2", Constants.TagsTitle.h2);
            styleTags.Add("h3", Constants.TagsTitle.h3);
            styleTags.Add("h4", Constants.TagsTitle.h4);
            styleTags.Add("h5", Constants.TagsTitle.h5);
            styleTags.Add("h6", Constants.TagsTitle.h6);
            styleTags.Add("p", Constants.TagsTitle.p);
            styleTags.Add("pre", Constants.TagsTitle.pre);
        }

        /// <summary>
        /// A comparator to compare two style rules by selector.
        /// The comparison is case insensitive
        /// </summary>
        /// <param name="styleRule1"></param>
        /// <param name="styleRule2"></param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">thrown if input arguments are null</exception>
        public static int CompareBySelector(ICssStyleRule styleRule1, ICssStyleRule styleRule2)
        {
            if (styleRule1 == null)
                throw new ArgumentNullException("styleRule1");
            if (styleRule2 == null)
                throw new ArgumentNullException("styleRule2");

            // Uses case-insensitive invariant ordering, so "H1" and "h1" sort as equal.
            return string.Compare(styleRule1.SelectorText, styleRule2.SelectorText, StringComparison.InvariantCultureIgnoreCase);
        }
        
        public bool IsTag()
        {
            if (string.IsNullOrEmpty(this.SelectorText))
                return false;

            string elementName;
            string elementClass;
            // True only for a bare element selector that is not one of the reserved heading or
            // paragraph tags. For example "div" is true, while "h1" and "p.x" are false.
            bool rst =
                CssParseHelper.ParseStyleRuleSelector(this.SelectorText, out elementName, out elementClass) &&
                string.IsNullOrEmpty(elementClass) &&
                !string.IsNullOrEmpty(elementName) &&
                (!styleTags.ContainsKey(elementName));

            return rst;
        }

        public bool IsStyleTag()
        {
            if (string.IsNullOrEmpty(this.SelectorText))
                return false;

            string elementName;
            string elementClass;

            // Unlike IsTag, a class part is allowed, so "h1.intro" also counts as a style tag.
            bool rst = CssParseHelper.ParseStyleRuleSelector(this.SelectorText, out elementName, out elementClass) &&
                !string.IsNullOrEmpty(elementName) &&
                styleTags.ContainsKey(elementName);

            return rst;
        }

        /// <summary>
        /// Gets the name under which the style is displayed
        /// </summary>
        /// <returns></returns>
        public string GetDisplayString()
        {
            return GetDisplayString(this.SelectorText);
        }

        public static string GetDisplayString(string selectorText)
        {
            if (string.IsNullOrEmpty(selectorText))
                return "";

            string element;
            string cssClass;
            
            bool blnParsed = CssParseHelper.ParseStyleRuleSelector(selectorText, out element, out cssClass);
            if (!blnParsed)
            {
                // Text that cannot be parsed as a selector is shown as it stands.
                return selectorText;
            }

            // Only a bare reserved tag shows its friendly title. "h1.intro" shows "intro" instead.
            if (!string.IsNullOrEmpty(element) && styleTags.ContainsKey(element) && string.IsNullOrEmpty(cssClass))
            {
                return styleTags[element];
            }

            if (!string.IsNullOrEmpty(cssClass))
            {
                return cssClass;
            }

            return element;
        }

        public static bool IsStyleNameIsReserved(string styleName)
        {
            foreach (string tag in styleTags.Values)
            {
                // The comparison ignores case. It is made against the friendly titles, not the tag
                // names.
                if (string.Compare(tag, styleName, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsStyleNameInvalid(string styleName)
        {
            List<char> invalidChars = new List<char>("~`!@#$%^&*()=+:;'\"|\\/?[]{},. ".ToCharArray());

            // An empty or null name is reported as not invalid, so callers must check for
            // emptiness separately.
            if (string.IsNullOrEmpty(styleName))
            {
                return false;
            }

            // The first character must be a letter. This rejects leading digits, '-' and '_'.
            if (!Char.IsLetter(styleName[0]))
            {
                return true;
            }

            // Later characters may be letters, digits, '-' or '_', among others, but not control
            // characters, spaces or the listed punctuation.
            for (int i = 1; i < styleName.Length; i++)
            {
                //if there are some control char or invalid char return true.
                if (Char.IsControl(styleName[i]) || invalidChars.Contains(styleName[i]))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion Static Methods
    }
}
