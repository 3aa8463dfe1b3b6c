using System;
using System.Collections.Generic;

namespace CSSEditor
{
    /// <summary>
    /// Represents default implementation of <see cref="IStyleSheetsProvider"/>.
    /// </summary>
    class StyleSheetsProvider : IStyleSheetsProvider
    {
        /// <summary>
        /// Read-only mode blocks only adding and removing; reloading and setting the default sheet
        /// still work.
        /// </summary>
        private readonly bool _readOnly;
        private readonly List<CSSModel.StyleSheet> _styleSheets = new List<CSSModel.StyleSheet>();
        private CSSModel.StyleSheet _defaultStyleSheet;

        /// <summary>
        /// Initializes a new instance of the <see cref="StyleSheetsProvider"/> class.
        /// </summary>
        /// <param name="readOnly">if set to <c>true</c> [read only].</param>
        /// <param name="styleSheets">The style sheets.</param>
        public StyleSheetsProvider(bool readOnly, params CSSModel.StyleSheet[] styleSheets)
        {
            _readOnly = readOnly;
            // A null array leaves the list empty; null entries inside it are kept as they are.
            if (styleSheets != null)
            {
                foreach (CSSModel.StyleSheet styleSheet in styleSheets)
                {
                    _styleSheets.Add(styleSheet);
                }
            }
        }

        /// <summary>
        /// Adds the style sheet.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        public CSSModel.StyleSheet AddStyleSheet(string path)
        {
            if (this._readOnly)
            {
                throw new InvalidOperationException(
                    "Can not add style sheet in readonly mode.");
            }
            // If Load throws, the list is left unchanged.
            CSSModel.StyleSheet styleSheet = CSSModel.StyleSheetManager.Load(path);
            _styleSheets.Add(styleSheet);
            return styleSheet;
        }

        /// <summary>
        /// Adds the style sheet.
        /// </summary>
        /// <param name="styleSheet">The style sheet.</param>
        /// <returns></returns>
        public CSSModel.StyleSheet AddStyleSheet(CSSModel.StyleSheet styleSheet)
        {
            if (this._readOnly)
            {
                throw new InvalidOperationException(
                    "Can not add style sheet in readonly mode.");
            }
            _styleSheets.Add(styleSheet);
            return styleSheet;
        }

        /// <summary>
        /// Removes the style sheet.
        /// </summary>
        /// <param name="styleSheet">The style sheet.</param>
        public void RemoveStyleSheet(CSSModel.StyleSheet styleSheet)
        {
            if (this._readOnly)
            {
                throw new InvalidOperationException(
                    "Can not remove style sheet in readonly mode.");
            }

            // Removing a sheet that is not in the list throws instead of being ignored.
            if (_styleSheets.Contains(styleSheet))
            {
                _styleSheets.Remove(styleSheet);
            }
            else
            {
                throw new ArgumentException(
                    "Style sheet is not exists in the source collection.", "styleSheet");
            }
        }

        /// <summary>
        /// Gets the style sheets.
        /// </summary>
        /// <returns></returns>
        public CSSModel.StyleSheet[] GetStyleSheets()
        {
            // Returns a copy, so changing the array does not change the provider.
            return _styleSheets.ToArray();
        }

        /// <summary>
        /// Determines whether the specified style sheet can remove.
        /// </summary>
        /// <param name="styleSheet">The style sheet.</param>
        /// <returns>
        /// 	<c>true</c> if the specified style sheet can remove; otherwise, <c>false</c>.
        /// </returns>
        public bool CanRemove(CSSModel.StyleSheet styleSheet)
        {
            // The read-only flag is not checked, so this is true for any listed sheet even in
            // read-only mode.
            return _styleSheets.Contains(styleSheet);
        }

        /// <summary>
        /// Reloads the style sheets.
        /// </summary>
        public void ReloadStyleSheets()
        {
            // Every sheet is loaded into a separate list first, so if any Load throws, the current
            // sheets stay as they were. The order of the sheets is kept.
            IList<CSSModel.StyleSheet> newStyleSheetList = new List<CSSModel.StyleSheet>();
            foreach (CSSModel.StyleSheet oldStyleSheet in this._styleSheets)
            {
                CSSModel.StyleSheet newStyleSheet =
                    CSSModel.StyleSheetManager.Load(oldStyleSheet.FileName);
                newStyleSheetList.Add(newStyleSheet);
            }
            this._styleSheets.Clear();
            this._styleSheets.AddRange(newStyleSheetList);
            newStyleSheetList.Clear();
            newStyleSheetList = null;
        }

        /// <summary>
        /// Gets a value indicating whether [read only].
        /// </summary>
        /// <value><c>true</c> if [read only]; otherwise, <c>false</c>.</value>
        public bool ReadOnly
        {
            get { return this._readOnly; }
        }

        /// <summary>
        /// Gets or sets the default style sheet.
        /// </summary>
        public CSSModel.StyleSheet DefaultStyleSheet
        {
            get
            {
                // With two or more sheets the second is picked, for example B from [A, B, C]; with
                // one sheet, that sheet; with none, null stays and the next read tries again. A
                // chosen sheet is cached until it is set, even if it is later removed.
                if (_defaultStyleSheet == null)
                {
                    CSSModel.StyleSheet[] styleSheets = GetStyleSheets();
                    if (styleSheets.Length > 1)
                    {
                        _defaultStyleSheet = styleSheets[1];
                    }
                    else if (styleSheets.Length > 0)
                    {
                        _defaultStyleSheet = styleSheets[0];
                    }
                }
                return _defaultStyleSheet;
            }
            set
            {
                // Setting null makes the next read pick a sheet again.
                _defaultStyleSheet = value;
            }
        }

        /// <summary>
        /// Checks wheter specified string can be display name of some rule.
        /// </summary>
        /// <param name="displayString">String for check.</param>
        /// <returns>True if specified string can not be display name of some rule; otherwise, false.</returns>
        public bool CheckStyleName(string displayString)
        {
            // A name is usable only if every listed sheet and all of its ancestors accept it. A
            // shared ancestor is checked once per descendant. An empty list accepts any name.
            for(int i=0;i<this._styleSheets.Count;i++)
            {
                if (!this._styleSheets[i].CheckStyleName(displayString))
                {
                    return false;
                }
                CSSModel.StyleSheet styleSheet = _styleSheets[i].ParentStyleSheet
                    as CSSModel.StyleSheet;
                while (styleSheet != null)
                {
                    if (!styleSheet.CheckStyleName(displayString))
                    {
                        return false;
                    }
                    styleSheet = styleSheet.ParentStyleSheet as CSSModel.StyleSheet;
                }
            }
            return true;
        }

        private bool IsDerivedStyleSheet(CSSModel.StyleSheet derivedStyleSheet,
            CSSModel.StyleSheet baseStyleSheet)
        {
            // True when the base is the sheet itself or one of its ancestors; a null derived sheet
            // gives false.
            while (derivedStyleSheet != null && !derivedStyleSheet.Equals(baseStyleSheet))
            {
                derivedStyleSheet = derivedStyleSheet.ParentStyleSheet as CSSModel.StyleSheet;
            }

            return derivedStyleSheet != null && derivedStyleSheet.Equals(baseStyleSheet);
        }

        private bool IsEqualOrInherited(CSSModel.StyleSheet styleSheet1,
            CSSModel.StyleSheet styleSheet2)
        {
            // True only for sheets on one inheritance line. Siblings are not related: if A is the
            // parent of B and C, then (B, A) is true and (B, C) is false.
            return IsDerivedStyleSheet(styleSheet1, styleSheet2) ||
                IsDerivedStyleSheet(styleSheet2, styleSheet1);
        }

        /// <summary>
        /// Determines whether the specified style rule is duplicated.
        /// </summary>
        /// <param name="styleRule">The style rule.</param>
        /// <returns>
        /// 	<c>true</c> if the specified style rule is duplicated; otherwise, <c>false</c>.
        /// </returns>
        public bool IsStyleRuleDuplicated(CSSModel.StyleRule styleRule)
        {
            CSSModel.StyleSheet parentStyleSheet = styleRule.ParentStyleSheet as
                CSSModel.StyleSheet;
            string displayString = styleRule.GetDisplayString();
            for (int i = 0; i < _styleSheets.Count; i++)
            {
                CSSModel.StyleSheet styleSheet = _styleSheets[i];
                // Sheets on the rule's own line are skipped, so a rule never counts as a duplicate
                // of itself or of the names it inherits.
                if (IsEqualOrInherited(parentStyleSheet, styleSheet))
                {
                    continue;
                }
                while (styleSheet != null)
                {
                    // Ancestors on the rule's line are also skipped. If B holds the rule and B and
                    // C both derive from A, then C is checked and A is not.
                    if (!IsEqualOrInherited(parentStyleSheet, styleSheet) &&
                        !styleSheet.CheckStyleName(displayString))
                    {
                        return true;
                    }
                    styleSheet = styleSheet.ParentStyleSheet as CSSModel.StyleSheet;
                }
            }
            return false;
        }
    }
}
