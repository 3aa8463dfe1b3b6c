using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections;

using CSSEditor.CSSModel.DOM;

namespace CSSEditor.CSSModel
{

    /// <summary>
    /// Equality and hash code go by file name only, so two instances for the same file compare
    /// equal.
    /// </summary>
    public sealed class StyleSheet : ICssStyleSheet, IDisposable
    {
        private string _filename;
        private ICssStyleSheet _parentStyleSheet;
        private readonly IList<ICssRule> _cssRules;
        private bool _isProtected = false;
        private bool _isHidden = false;
        private StyleSheetTypes _type;
        private string _userCssRules;


        /// <summary>
        /// Registers itself with the manager on creation, so every sheet built here is tracked
        /// there.
        /// </summary>
        internal StyleSheet(string filename)
        {
            _cssRules = new List<ICssRule>();
            FileName = filename;
            StyleSheetManager.AddStyleSheet(this);
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes only rules that are StyleRule instances; the cast in the loop throws for any
        /// other ICssRule type.
        /// </summary>
        public void Dispose()
        {
            foreach (StyleRule styleRule in this._cssRules)
            {
                if (styleRule != null)
                {
                    styleRule.Dispose();
                }
            }

            _cssRules.Clear();
            _parentStyleSheet = null;
        }

        #endregion IDisposable Members

        public IList<ICssRule> CssRules
        {
            get { return _cssRules; }
        }

        #region IStyleSheet Members
        
        public int InsertRule(string rule, int index)
        {
            return InsertRule(rule, index, StyleType.Character);
        }

        /// <summary>
        /// Valid indexes run from 0 to Count inclusive; Count appends at the end. Returns the index
        /// it was given.
        /// </summary>
        public int InsertRule( string rule, int index, StyleType styleType )
        {
            if (rule == null)
            {
                throw new ArgumentNullException("rule");
            }

            if (rule == string.Empty)
            {
                throw new ArgumentOutOfRangeException("rule", rule, "The argument should not be an empty string.");
            }

            if (index < 0 || index > CssRules.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            var styleRule = new StyleRule(rule, this, styleType);
			if (index == CssRules.Count)
			{
				CssRules.Add(styleRule);
			}
			else
			{
				CssRules.Insert(index, styleRule);
			}

            return index;
        }

        #endregion IStyleSheet Members

        /// <summary>
        /// Rewraps the list's range error so the parameter name and the bad index appear in the
        /// exception.
        /// </summary>
        public void DeleteRule(int index)
        {
            try
            {
                _cssRules.RemoveAt(index);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                var argOccuredMessage = ex.Message;
                throw new ArgumentOutOfRangeException("index", index, argOccuredMessage);
            }
        }

        #region ICssStyleSheet Members

        public ICssStyleSheet ParentStyleSheet
        {
            get
            {
                return _parentStyleSheet;
            }
            internal set
            {
                _parentStyleSheet = value;
            }
        }

        public string FileName
        {
            get
            {
                return _filename;
            }

            internal set
            {
                _filename = value;
            }
        }

        public bool IsProtected
        {
            get
            {
                return _isProtected;
            }
            set
            {
                _isProtected = value;
            }
        }

        public bool IsHidden
        {
            get
            {
                return _isHidden;
            }
            set
            {
                _isHidden = value;
            }
        }

        public StyleSheetTypes Type
        {
            get
            {
                return this._type;
            }

            set
            {
                this._type = value;
            }
        }

        public string UserCssRules
        {
            get
            {
                return _userCssRules;
            }
            set
            {
                _userCssRules = value;
            }
        }

        #endregion

        internal void SetParentStyleSheet(ICssStyleSheet parentStyleSheet)
        {
            _parentStyleSheet = parentStyleSheet;
        }

        /// <summary>
        /// Ignores null and any rule whose selector already exists in this sheet (case-insensitive,
        /// parents not searched), so selectors stay unique here.
        /// </summary>
        public void AddStyleRule(ICssStyleRule styleRule)
        {
            if (styleRule != null && GetStyleRule(styleRule.SelectorText) == null)
            {
                ((StyleRule)styleRule).SetParentStyleSheet(this);
                _cssRules.Add(styleRule);
            }
        }

        public void DeleteStyleRule(ICssStyleRule styleRule)
        {
            if (styleRule != null)
            {
                _cssRules.Remove(styleRule);
            }
        }

        public void DeleteStyleRule(string selectorText)
        {
            StyleRule foundStyleRule = GetStyleRule(selectorText) as StyleRule;
            if (foundStyleRule != null)
            {
                _cssRules.Remove(foundStyleRule);
            }
        }

        /// <summary>
        /// Compares selectors ignoring case; a null or empty selector never matches locally but can
        /// still fall through to the parent chain.
        /// </summary>
        public ICssStyleRule GetStyleRule(string selectorText, bool searchInBaseStyleSheets)
        {
            StyleRule returnValue = null;
            if (!string.IsNullOrEmpty(selectorText))
            {
                foreach (ICssStyleRule cssRule in _cssRules)
                {
                    if (cssRule.SelectorText.Equals(selectorText, StringComparison.InvariantCultureIgnoreCase))
                    {
                        returnValue = cssRule as StyleRule;
                        break;
                    }
                }
            }

            if (returnValue == null)
            {
                if (searchInBaseStyleSheets)
                {
                    // Only StyleSheet parents are searched; another ICssStyleSheet parent ends the
                    // search with null.
                    var parentStyleSheet = ParentStyleSheet as StyleSheet;
                    if (parentStyleSheet != null)
                    {
                        returnValue = parentStyleSheet.GetStyleRule(selectorText, searchInBaseStyleSheets) as StyleRule;
                    }
                }
            }

            return returnValue;
        }

        public ICssStyleRule GetStyleRule(string selectorText)
        {
            return GetStyleRule(selectorText, false);
        }

        /// <summary>
        /// A null file name yields an empty string, not an exception.
        /// </summary>
        public override string ToString()
        {
            return Path.GetFileNameWithoutExtension(FileName ?? string.Empty);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ICssStyleSheet;
            var result = false;
            if (other != null)
            {
                result = string.Equals(other.FileName, FileName, StringComparison.InvariantCultureIgnoreCase);
            }

            return result;
        }

        /// <summary>
        /// Case-insensitive hash matching Equals, so "A.css" and "a.css" hash alike; a null file
        /// name hashes to zero.
        /// </summary>
        public override int GetHashCode()
        {
            return FileName == null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(FileName);
        }

        /// <summary>
        /// Returns true when no StyleRule has the given display string, meaning the name is free to
        /// use.
        /// </summary>
        public bool CheckStyleName(string displayString)
        {
            for (var i = 0; i < this.CssRules.Count; ++i)
            {
                var rule = this.CssRules[i] as StyleRule;
                if (rule != null && rule.GetDisplayString() == displayString)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
