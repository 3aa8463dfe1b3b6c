using System;
using System.Collections.Generic;
using System.IO;
using CSSEditor.CSSModel;
using DocToHelpUI;

namespace CSSEditor
{
	/// <summary>
	/// Maintains collection of style sheets which are used by the <see cref="XHTMLEditor"/> and exposes it through <see cref="IStyleSheetsProvider"/> interface.
	/// </summary>
	internal class XHTMLEditorStyleSheetsProvider : IStyleSheetsProvider
	{
		private readonly bool _readOnly;
		private readonly XHTMLEditor _xhtmlEditor;
		private StyleSheet _defaultStyleSheet;

		/// <summary>
		/// Creates new instance of the <see cref="XHTMLEditorStyleSheetsProvider"/> class.
		/// </summary>
		/// <param name="xhtmlEditor"><see cref="XHTMLEditor"/> instance whose <see cref="XHTMLEditor.AllStyleSheets">style sheets</see> are to be maintained by this instance.</param>
		/// <exception cref="ArgumentNullException"><paramref name="xhtmlEditor"/> is null.</exception>
		public XHTMLEditorStyleSheetsProvider(XHTMLEditor xhtmlEditor)
			: this(xhtmlEditor, false)
		{}

        /// <summary>
        /// Creates new instance of the <see cref="XHTMLEditorStyleSheetsProvider"/> class.
        /// </summary>
        /// <param name="xhtmlEditor"><see cref="XHTMLEditor"/> instance whose <see cref="XHTMLEditor.AllStyleSheets">style sheets</see> are to be maintained by this instance.</param>
        /// <param name="readOnly">Flag which indicates that the style sheet collection is read-only,</param>
        /// <exception cref="ArgumentNullException"><paramref name="xhtmlEditor"/> is null.</exception>
        public XHTMLEditorStyleSheetsProvider(XHTMLEditor xhtmlEditor, bool readOnly)
        {
            if (xhtmlEditor == null)
            {
                throw new ArgumentNullException("xhtmlEditor");
            }

            _xhtmlEditor = xhtmlEditor;
            _readOnly = readOnly;
        }

        #region IStyleSheetsProvider Members

        /// <summary>
        /// Adds new style sheet to editor.
        /// </summary>
        /// <param name="path">File path.</param>
        /// <returns><see cref="StyleSheet"/> added.</returns>
        public StyleSheet AddStyleSheet(string path)
        {
            // Read-only blocks only adding and removing sheets. Reloading, applying and clearing
            // styles still run.
            if (_readOnly)
            {
                throw new InvalidOperationException("Can not add style sheet in readonly mode.");
            }
            
            return _xhtmlEditor.AddStyleSheet(path);
        }

        /// <summary>
        /// Adds new style sheet to editor.
        /// </summary>
        /// <param name="styleSheet"><see cref="StyleSheet"/> whose file is to be added.</param>
        /// <returns><see cref="StyleSheet"/> added.</returns>
        public StyleSheet AddStyleSheet(StyleSheet styleSheet)
        {
            if (_readOnly)
            {
                throw new InvalidOperationException("Can not add style sheet in readonly mode.");
            }
            // GetFullPath resolves a relative FileName against the process's current directory.
            return AddStyleSheet(Path.GetFullPath(styleSheet.FileName));
        }
        /// <summary>
        /// Removes style sheet from the editor.
        /// </summary>
        /// <param name="styleSheet"><see cref="StyleSheet"/> for the style sheet which is to be removed.</param>
        public void RemoveStyleSheet(StyleSheet styleSheet)
        {
            if (_readOnly)
            {
                throw new InvalidOperationException("Can not add style sheet in readonly mode.");
            }
            _xhtmlEditor.RemoveStyleSheet(styleSheet);
        }

        /// <summary>
        /// Gets the all style sheets in the editor.
        /// </summary>
        /// <returns>Requested style sheet collection.</returns>
        public StyleSheet[] GetStyleSheets()
        {
            IList<StyleSheet> sts = _xhtmlEditor.AllStyleSheets;
            StyleSheet[] ret = new StyleSheet[sts.Count];
            // The array is sized from the earlier count, so the collection must not change between
            // the two reads.
            _xhtmlEditor.AllStyleSheets.CopyTo(ret, 0);

            return ret;
        }

        /// <summary>
        /// Checks if style sheet is removable.
        /// </summary>
        /// <param name="styleSheet"><see cref="StyleSheet"/> for the style sheet to check.</param>
        /// <returns>True if style sheet is removable.</returns>
        public bool CanRemove(StyleSheet styleSheet)
        {
            if (styleSheet == null)
            {
                return false;
            }

            // Only sheets attached directly to the document can be removed. Matching uses ordinal,
            // case-sensitive FileName equality.
            foreach (StyleSheet ss in _xhtmlEditor.DirectDocumentStyleSheets)
            {
                if (ss.FileName == styleSheet.FileName)
                {
                    return true;
                }
            }
            return false;
            
        }

        /// <summary>
        /// Reloads the style sheets collection of the editor document.
        /// </summary>
        public void ReloadStyleSheets()
        {
            _xhtmlEditor.UpdateDocumentStyleSheetCollection();
        }
        #endregion

        #region IStyleSheetsProvider Members

        public bool ReadOnly
        {
            get
            {
                return _readOnly;
            }
        }

        /// <summary>
        /// Gets a default <see cref="StyleSheet">style sheet</see>.
        /// </summary>
        public StyleSheet DefaultStyleSheet
        {
            get
            {
                // The default is chosen on first read and cached. With no sheets it stays null and
                // is looked up again on the next read. Setting null forces a new lookup.
                if (_defaultStyleSheet == null)
                {
                    StyleSheet[] sts = GetStyleSheets();

                    if (sts.Length > 1)
                    {
                        _defaultStyleSheet = sts[1];
                    }

                    if (sts.Length > 0)
                    {
                        _defaultStyleSheet = sts[0];
                    }
                }

                return _defaultStyleSheet;
            }
            set
            {
                _defaultStyleSheet = value;
            }
        }

        #endregion

        #region IStyleSheetsProvider Members

        public bool IsSelectionEmpty
        {
            get
            {
                return _xhtmlEditor.IsSelectionEmpty;
            }
        }

        public bool CanApply(StyleRule styleRule)
        {
            return _xhtmlEditor.CanApply(styleRule);
        }

        public void Apply(StyleRule styleRule)
        {
            _xhtmlEditor.ApplyStyle(styleRule);
            // Focus goes back to the editor after the style is applied.
            _xhtmlEditor.Focus();
        }

        public void ClearFormatting()
        {
            C1.Win.C1Editor.C1TextRange textRange = _xhtmlEditor.Editor.GetSelectionRanges();
            // With no selection range nothing is cleared and focus is left unchanged.
            if (textRange != null)
            {
                textRange.ClearFormatting();

                _xhtmlEditor.Focus();
            }
        }

        public bool CheckStyleName(string displayString)
        {
            // Stops at the first sheet that rejects the name. Only each listed sheet and its
            // direct parent are checked here, not grandparents.
            for (int i = 0; i < _xhtmlEditor.AllStyleSheets.Count; i++)
            {
                if (!_xhtmlEditor.AllStyleSheets[i].CheckStyleName(displayString))
                {
                    return false;
                }
                StyleSheet parentStyleSheet = _xhtmlEditor.AllStyleSheets[i].ParentStyleSheet as StyleSheet;
                if (parentStyleSheet != null && !parentStyleSheet.CheckStyleName(displayString))
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsDerivedStyleSheet(StyleSheet derivedStyleSheet, StyleSheet baseStyleSheet)
        {
            // Follows parent links until the base sheet or the root is reached. This ends only if
            // the parent chain has no cycle.
            while (derivedStyleSheet != null && !derivedStyleSheet.Equals(baseStyleSheet))
            {
                derivedStyleSheet = derivedStyleSheet.ParentStyleSheet as StyleSheet;
            }

            return derivedStyleSheet != null && derivedStyleSheet.Equals(baseStyleSheet);
        }

        private bool IsEqualOrInherited(StyleSheet styleSheet1, StyleSheet styleSheet2)
        {
            // True for the same sheet, an ancestor or a descendant. Siblings that share a parent
            // are not related.
            return IsDerivedStyleSheet(styleSheet1, styleSheet2) || IsDerivedStyleSheet(styleSheet2, styleSheet1);
        }

        public bool IsStyleRuleDuplicated(StyleRule styleRule)
        {
            // When the rule's parent is not a StyleSheet, this is null, it relates to no sheet,
            // and every chain is searched.
            StyleSheet testingStyleSheet = styleRule.ParentStyleSheet as StyleSheet;
            string ds = styleRule.GetDisplayString();
            
            for (int i = 0; i < _xhtmlEditor.AllStyleSheets.Count; ++i)
            {
                StyleSheet nextStyleSheet = _xhtmlEditor.AllStyleSheets[i];
                // Sheets in the same inheritance chain as the rule's own sheet (same, ancestor or
                // descendant) are skipped, so a rule never counts as a duplicate of names in its
                // own chain.
                if (IsEqualOrInherited(testingStyleSheet, nextStyleSheet))
                {
                    continue;
                }

                // Walks an unrelated sheet up to its root. Each parent is checked again because it
                // may be an ancestor of the rule's sheet. Example: if sheets A and B share parent
                // C, B is searched but C is not.
                while (nextStyleSheet != null)
                {
                    if (!IsEqualOrInherited(testingStyleSheet, nextStyleSheet) && !nextStyleSheet.CheckStyleName(ds))
                    {
                        return true;
                    }

                    nextStyleSheet = nextStyleSheet.ParentStyleSheet as StyleSheet;
                }
            }
            return false;
        }

		public XHTMLEditor XhtmlEditor
		{
			get{return _xhtmlEditor;}
		}
		#endregion
	}
}
