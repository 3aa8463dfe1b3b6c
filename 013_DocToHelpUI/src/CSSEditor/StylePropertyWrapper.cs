using System;
using CSSEditor.CSSModel;

namespace CSSEditor
{
    /// <summary>
    /// One property of a style rule (CssStyleFactory.CreateStylePropertyWrapper): its own value in
    /// the rule, and the value the rule's base style gives it.
    /// </summary>
    internal class StylePropertyWrapper : IStyleProperty
    {
        private readonly StyleRule _styleRule;
        private readonly string _name;

        public StylePropertyWrapper(StyleRule styleRule, string propertyName)
        {
            if (styleRule == null)
            {
                throw new ArgumentNullException("styleRule");
            }
            _styleRule = styleRule;
            _name = propertyName;
        }

        public string Name
        {
            get { return _name; }
        }

        public virtual string Value
        {
            get { return _styleRule.Style.GetPropertyValue(_name); }
            set
            {
                string oldValue = Value;
                // A user change: it overrides the base style's value.
                _styleRule.Style.SetProperty(_name, value, null, true);
                if (ValueChanged != null && oldValue != Value)
                {
                    ValueChanged(this, new StylePropertyValueChangedEventArgs(oldValue, Value));
                }
            }
        }

        public virtual string BaseValue
        {
            get
            {
                StyleRule baseRule = (_styleRule.ParentStyleRule ?? _styleRule.ParentStyleRuleFromBaseFile) as StyleRule;
                return baseRule != null ? baseRule.GetPropertyValue(_name) : null;
            }
        }

        public bool IsOverridden
        {
            get { return _styleRule.IsPropertyOverridden(_name); }
            set { _styleRule.SetPropertyOverridden(_name, value); }
        }

        public bool IsInherited
        {
            get { return _styleRule.IsPropertyInherited(_name); }
        }

        public bool IsSpecified
        {
            get { return !string.IsNullOrEmpty(_styleRule.Style.GetPropertyValue(_name)); }
        }

        public event EventHandler<StylePropertyValueChangedEventArgs> ValueChanged;
    }

    /// <summary>
    /// A property holding a url (background-image, list-style-image): read and set as the plain
    /// address, kept in the rule as url('...').
    /// </summary>
    internal class CssUrlRuleStylePropertyWrapper : StylePropertyWrapper
    {
        public CssUrlRuleStylePropertyWrapper(StyleRule styleRule, string propertyName)
            : base(styleRule, propertyName)
        {
        }

        public override string Value
        {
            get { return CSSValuesConverter.UrlFromCssUrl(base.Value); }
            set { base.Value = CSSValuesConverter.UrlToCssUrl(value); }
        }

        public override string BaseValue
        {
            get { return CSSValuesConverter.UrlFromCssUrl(base.BaseValue); }
        }
    }
}
