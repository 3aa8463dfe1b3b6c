namespace CSSEditor.CSSModel
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using C1.Util.Collections;
    using DocToHelpUI;
    using static DocToHelpUI.XHTMLEditor;
    using Native.Html;
    using CSSEditor.CSSModel.DOM;

    /// <summary>
    /// Provides factory methods to create object instances of the classes that represent 
    /// the CSS object model.
    /// </summary>
    public static class CssStyleFactory
    {
        /// <summary>
        /// The max number of tries.
        /// </summary>
        private const int MaxNumberOfTries = 10;

        /// <summary>
        /// An array of style rule property names.
        /// </summary>
        internal static readonly string[] CssStyleRulePropertyNames = new string[]
            {
                "background-attachment",
                "background-color",
                "background-image",
                "background-position",
                "background-repeat",
                "border-bottom-color",
                "border-bottom-style",
                "border-bottom-width",
                "border-left-color",
                "border-left-style",
                "border-left-width",
                "border-right-color",
                "border-right-style",
                "border-right-width",
                "border-top-color",
                "border-top-style",
                "border-top-width",
                "clear",
                "clip",
                "color",
                "cursor",
                "display",
                "font-family",
                "font-size",
                "font-style",
                "font-variant",
                "font-weight",
                "height",
                "left",
                "letter-spacing",
                "line-height",
                "list-style-image",
                "list-style-position",
                "list-style-type",
                "margin-bottom",
                "margin-left",
                "margin-right",
                "margin-top",
                "overflow",
                "padding-bottom",
                "padding-left",
                "padding-right",
                "padding-top",
                "page-break-after",
                "page-break-before",
                "position",
                "float",
                "text-align",
                "text-decoration",
                "text-indent",
                "text-transform",
                "top",
                "vertical-align",
                "visibility",
                "white-space",
                "width",
                "word-spacing",
                "z-index",
                "border-collapse",
                "bottom",
                "direction",
                "right",
                "table-layout",
                "unicode-bidi",
                "min-height",
                "max-height",
                "max-width",
                "min-width"
            };

        /// <summary>
        /// The rule style preview.
        /// </summary>
        private static readonly RuleStylePreview _ruleStylePreview;

        /// <summary>
        /// List of tags that do not have a 'style' attribute.
        /// </summary>
        private static readonly List<string> _tagsWoutStyle;

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="CssStyleFactory"/> class.
        /// </summary>
        static CssStyleFactory()
        {
            // A single shared preview renderer is used for every call to GetPreviewImage, so every
            // preview uses the single-line layout set here.
            _ruleStylePreview = new RuleStylePreview(PreviewType.SingleLine);
            // Tag.class rules whose tag is in this list are dropped while loading, because these
            // elements take no style attribute.
            _tagsWoutStyle = new List<string>(new string[] { "head", "html", "title", "param", "meta", "script", "style", "base" });

            _ruleStylePreview.PreviewTextQuantity = 1;
        }

        #endregion

        /// <summary>
        /// Gets an object instance that represents the cascading style sheet file located at the specified path.
        /// </summary>
        /// <param name="filename">
        /// A string that represents the full path to the CSS file.
        /// </param>
        /// <returns>
        /// An object instance that represents the CSS file.
        /// </returns>
        public static StyleSheet CreateStyleSheetFromFile(string filename)
        {
            StyleSheet styleSheet = null;
            string propertyValue = null;
            ICollection<string> styleSheetCollection = new List<string>();

            try
            {
                propertyValue = Environment.CurrentDirectory;
                // The current directory is switched to the stylesheet's folder while the browser
                // loads it. Relative paths in the sheet are then resolved against that folder.
                Environment.CurrentDirectory = Path.GetDirectoryName(Path.GetFullPath(filename));

                int numberOfTries = 0;
                Native.Html.NativeMethods.IHTMLStyleSheet htmlStyleSheet = null;
                // The browser control does not always return a stylesheet on the first load, so
                // loading is tried up to MaxNumberOfTries (10) times. If every try returns null,
                // CreateStyleSheet throws ArgumentNullException, and the catch below wraps it in
                // an ApplicationException.
                while (htmlStyleSheet == null && numberOfTries++ < MaxNumberOfTries)
                {
                    htmlStyleSheet = LoadCssFromFile(filename);
                }

                styleSheet = CreateStyleSheet(filename, htmlStyleSheet, styleSheetCollection);
            }
            catch (Exception exc)
            {
                // Fatal runtime exceptions are rethrown unchanged. Every other failure is wrapped
                // so that callers see one exception type.
                if ((exc is ExecutionEngineException) || (exc is InvalidProgramException) || (exc is OutOfMemoryException))
                {
                    throw;
                }
                else
                {
                    throw new ApplicationException("An exception was thrown during the execution of 'CssStyleFactory.CreateStyleSheetFromFile(...)'.", exc);
                }
            }
            finally
            {
                // The previous current directory is restored on both success and failure, because
                // the directory is process-wide state.
                Environment.CurrentDirectory = propertyValue;
                styleSheetCollection.Clear();
                styleSheetCollection = null;   
            }

            return styleSheet;
        }

        /// <summary>
        /// Creates the object model of a stylesheet and, recursively, of the stylesheets it imports.
        /// </summary>
        /// <param name="filename">
        /// The full path of the CSS file.
        /// </param>
        /// <param name="htmlStyleSheet">
        /// The stylesheet as loaded by the browser.
        /// </param>
        /// <param name="styleSheetCollection">
        /// The files already visited, used to detect inheritance loops.
        /// </param>
        /// <returns>
        /// An object instance that represents the CSS file.
        /// </returns>
        private static StyleSheet CreateStyleSheet(
            string filename,
            Native.Html.NativeMethods.IHTMLStyleSheet htmlStyleSheet,
            ICollection<string> styleSheetCollection)
        {
            if (htmlStyleSheet == null)
            {
                throw new ArgumentNullException("htmlStyleSheet");
            }

            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }

            if (filename == string.Empty)
            {
                throw new ArgumentOutOfRangeException("filename");
            }

            if (styleSheetCollection == null)
            {
                throw new ArgumentNullException("styleSheetCollection");
            }

            // The same visited-set instance is passed down the whole import chain. A file that
            // shows up twice means the sheets import each other, so the method throws rather than
            // recursing forever.
            if (styleSheetCollection.Contains(filename))
            {
                throw new InheritanceLoopException();
            }

            // If StyleSheetManager already holds a sheet for this file, that instance is reused.
            // Rules read below are then merged into its existing rules rather than into a fresh
            // sheet.
            StyleSheet styleSheet = StyleSheetManager.ContainsStyleSheet(filename) ? 
                StyleSheetManager.GetStyleSheet(filename) : 
                new StyleSheet(filename);
            styleSheetCollection.Add(filename);

            // The base file name comes from the raw file text, but the base sheet's contents come
            // from the browser's import list. Only the first import is used.
            string baseFilename = GetBaseCssFileName(filename);
            if (!string.IsNullOrEmpty(baseFilename))
            {
                Native.Html.NativeMethods.IHTMLStyleSheet importedStyleSheet = null;
                Native.Html.NativeMethods.IHTMLStyleSheetsCollection imports = htmlStyleSheet.GetImports();
                // If a base file is named but the browser reports no imports, importedStyleSheet
                // stays null and the recursive call throws ArgumentNullException.
                int importCount = imports != null ? imports.GetLength() : 0;

                if (imports != null && importCount > 0)
                {
                    object arg = 0;
                    importedStyleSheet = (Native.Html.NativeMethods.IHTMLStyleSheet) imports.Item(ref arg);
                } // if.

                // The base chain is built before this sheet's rules are read. As a result,
                // ParentStyleSheet is already set when the post-processing and XML steps below
                // run.
                styleSheet.ParentStyleSheet = CreateStyleSheet(baseFilename, importedStyleSheet, styleSheetCollection);
            }

            Native.Html.NativeMethods.IHTMLStyleSheetRulesCollection rules = htmlStyleSheet.GetRules();
            if (rules != null)
            {
                int ruleCount = rules.GetLength();
                if (ruleCount > 0)
                {
                    for (int index = 0; index < ruleCount; index++)
                    {
                        Native.Html.NativeMethods.IHTMLStyleSheetRule rule = rules.Item(index);
                        if (rule == null)
                        {
                            continue;
                        }

                        string selectorText = rule.GetSelectorText();
                        Native.Html.NativeMethods.IHTMLRuleStyle ruleStyle = rule.GetStyle();
                        if (ruleStyle == null)
                        {
                            continue;
                        }

                        // When the sheet already has a rule with this selector, properties are
                        // written into that rule's declaration and no new rule is added.
                        ICssStyleRule existingStyleRule = styleSheet.GetStyleRule(selectorText);
                        StyleDeclaration style = existingStyleRule != null ? 
                            existingStyleRule.Style as StyleDeclaration : 
                            new StyleDeclaration(string.Empty);

                        foreach (string cssStyleRulePropertyName in CssStyleRulePropertyNames)
                        {
                            // The browser exposes rule properties under their script names, so
                            // each CSS name is converted first. For example, "border-top-color"
                            // becomes "borderTopColor" and "float" becomes "styleFloat".
                            object attribute = ruleStyle.GetAttribute(ConvertCssPropertyName(cssStyleRulePropertyName), 0);
                            if (attribute == null)
                            {
                                continue;
                            }

                            string value = null;
                            if (attribute is string)
                            {
                                value = (string) attribute;
                            }
                            else if (cssStyleRulePropertyName == "z-index")
                            {
                                // z-index is the only non-string attribute that is read, and it is
                                // read as an int. A value of 0 counts as unset and is skipped. Any
                                // other non-string attribute is also skipped.
                                value = (int) attribute != 0 ? attribute.ToString() : null;
                            }

                            if (string.IsNullOrEmpty(value))
                            {
                                continue;
                            }

                            style.SetProperty(cssStyleRulePropertyName.ToLower(), value, false);

                            // The background position is also kept as separate horizontal and vertical parts.
                            if (cssStyleRulePropertyName == "background-position")
                            {
                                // The split is on a single space. For example, "left top" gives
                                // backgroundPositionX "left" and backgroundPositionY "top". A
                                // value with no space sets only the X part.
                                string[] position = attribute.ToString().Split(' ');
                                if (position.Length > 0)
                                {
                                    style.SetProperty("backgroundPositionX", position[0], false);
                                }

                                if (position.Length > 1)
                                {
                                    style.SetProperty("backgroundPositionY", position[1], false);
                                }
                            }
                        }

                        if (existingStyleRule == null)
                        {
                            // The rule's type is first guessed from the selector alone. Line 317
                            // then guesses again from the rule, whose properties are now filled
                            // in, and that second result drives the selector remapping below.
                            StyleRule newStyleRule = new StyleRule(selectorText, style, styleSheet, GetHeuristicallyDetectedStyleType(selectorText));
                            StyleType styleType = GetHeuristicallyDetectedStyleType(newStyleRule);

                            string tagName;
                            string className;
                            CssParseHelper.ParseStyleRuleSelector(selectorText, out tagName, out className);

                            // Only selectors with both a tag and a class are remapped. The
                            // remapped text is used only for the skip and duplicate checks; the
                            // added rule keeps its original selector.
                            if (!string.IsNullOrEmpty(tagName) && !string.IsNullOrEmpty(className))
                            {
                                tagName = tagName.ToLower();
                                if (_tagsWoutStyle.Contains(tagName))
                                {
                                    // A tag.class rule on a tag without a style attribute is never
                                    // added to the sheet.
                                    continue;
                                }

                                if (styleType == StyleType.Table)
                                {
                                    if (tagName == "thead" || tagName == "tfoot")
                                    {
                                        // Table section tags are mapped to the tag that carries
                                        // the style. For example, "thead.x" and "tfoot.x" are
                                        // checked as "tr.x", "th.x" as "td.x", "colgroup.x" as
                                        // "col.x", and "tbody.x" as "table.x".
                                        selectorText = ReplaceTag(selectorText, "tr");
                                    }
                                    else if (tagName == "th")
                                    {
                                        selectorText = ReplaceTag(selectorText, "td");
                                    }
                                    else if (tagName == "colgroup")
                                    {
                                        selectorText = ReplaceTag(selectorText, "col");
                                    }
                                    else if (tagName == "tbody")
                                    {
                                        selectorText = ReplaceTag(selectorText, "table");
                                    }
                                }
                                else if (styleType == StyleType.List)
                                {
                                    if (tagName == "ol" || tagName == "ul")
                                    {
                                        // For list styles, "ol.x" and "ul.x" are checked as
                                        // "li.x".
                                        selectorText = ReplaceTag(selectorText, "li");
                                    }
                                }
                                else
                                {
                                    // For all other types the tag is dropped, so "p.note" is
                                    // checked as ".note".
                                    selectorText = ReplaceTag(selectorText, "");
                                }

                                // Skip the rule if an equivalent one already exists.
                                if (styleSheet.GetStyleRule(selectorText) != null)
                                {
                                    continue;
                                }
                            }

                            styleSheet.AddStyleRule(newStyleRule);
                        }
                    }

                    // Post-processing runs only when the browser reported at least one rule. It
                    // walks this sheet and every parent sheet.
                    PerformStyleSheetPostprocessOperations(styleSheet);
                }

                // The XML settings section is read whenever the browser returned a rules
                // collection, even an empty one.
                InitializeInheritanceHierarchyAndCustomPropertiesFromXml(ref styleSheet);
            }

            return styleSheet;
        }

        /// <summary>
        /// Replaces the tag part of a selector of the form "tag.class".
        /// </summary>
        /// <param name="selectorText">
        /// The selector text.
        /// </param>
        /// <param name="newTag">
        /// The new tag name.
        /// </param>
        /// <returns>
        /// The selector text with the new tag.
        /// </returns>
        private static string ReplaceTag(string selectorText, string newTag)
        {
            // The selector must contain a '.', since IndexOf returns -1 otherwise and Remove then
            // throws. For example, ReplaceTag("th.note", "td") gives "td.note" and
            // ReplaceTag("p.note", "") gives ".note".
            return newTag + selectorText.Remove(0, selectorText.IndexOf("."));
        }

        /// <summary>
        /// Merges the base stylesheets to create a master stylesheet.
        /// </summary>
        /// <param name="filename">
        /// The name of the file with unresolved inheritance relationships.
        /// </param>
        /// <param name="saveTo">
        /// A destination CSS file path.
        /// </param>
        /// <param name="excludeRules">
        /// A list of style rules that will not be included in the resulting stylesheet.
        /// </param>
        /// <returns>
        /// An object instance that represents the resulting stylesheet.
        /// </returns>
        public static StyleSheet MergeBaseStyleSheets(string filename, string saveTo, string[] excludeRules)
        {
            StyleSheet styleSheet = StyleSheetManager.Load(filename);
            StyleSheet masterStyleSheet = new StyleSheet(saveTo);
            // The master sheet starts with no rules and no user CSS, so it holds only what is
            // merged in below.
            masterStyleSheet.CssRules.Clear();
            masterStyleSheet.UserCssRules = "";

            StringList exclude = new StringList();
            if (excludeRules != null)
                exclude.AddRange(excludeRules);

            // Sheets are visited from the derived sheet toward its outermost base. A rule from a
            // derived sheet is therefore offered to the master before any rule of the same name
            // from a base.
            while (styleSheet != null)
            {
                foreach (StyleRule srule in styleSheet.CssRules)
                {
                    string name = srule.GetDisplayString();
                    // A rule is skipped when the master rejects its display name or when the name
                    // is in the exclude list. The second argument of Contains is passed as true.
                    if (!masterStyleSheet.CheckStyleName(name) || exclude.Contains(name, true))
                        continue;

                    List<StyleRule> bases = GetBaseStyles(srule);
                    StyleRule newsr = new StyleRule(srule.SelectorText, null, masterStyleSheet, srule.StyleType);
                    // The base chain is ordered outermost first, so values from nearer bases are
                    // copied later and overwrite earlier ones.
                    for (int i = 0; i < bases.Count; i++)
                        CssStyleFactory.CopyStyleDeclaration(bases[i].Style, newsr.Style);

                    masterStyleSheet.AddStyleRule(newsr);
                }

                // Each base sheet's user CSS is put in front of what has been collected so far.
                // The outermost base's text therefore ends up first in the master.
                masterStyleSheet.UserCssRules = styleSheet.UserCssRules + "\r\n" + masterStyleSheet.UserCssRules;
                styleSheet = styleSheet.ParentStyleSheet as StyleSheet;
            }

            StyleSheetManager.Save(masterStyleSheet);

            return masterStyleSheet;
        }

        /// <summary>
        /// Changes the selector of the specified style rule to a new selector.
        /// </summary>
        /// <param name="styleRule">
        /// The style rule whose selector to change.
        /// </param>
        /// <param name="newSelectorText">
        /// The new selector text of the selected style rule.
        /// </param>
        public static void ChangeStyleRuleSelector(
            ICssStyleRule styleRule, 
            string newSelectorText)
        {
            StyleSheet styleSheet = styleRule.ParentStyleSheet as StyleSheet;
            // Renaming is refused if any rule in the same sheet already uses the new selector.
            // This includes the rule itself, so renaming a rule to its current selector also
            // throws.
            if (styleSheet != null && styleSheet.GetStyleRule(newSelectorText) != null)
            {
                throw new InvalidOperationException();
            }

            styleRule.SelectorText = newSelectorText;
        }

        /// <summary>
        /// Replaces all properties in a style declaration of the specified style rule 
        /// with properties of another style rule.
        /// </summary>
        /// <param name="targetStyleRule">
        /// The style rule to modify.
        /// </param>
        /// <param name="newStyleDeclaration">
        /// The new style declaration.
        /// </param>
        public static void ReplaceStyleDeclaration(
            ICssStyleRule targetStyleRule, 
            ICssStyleDeclaration newStyleDeclaration)
        {
            StyleDeclaration targetStyle = targetStyleRule.Style as StyleDeclaration;
            // Any property set on the target but empty in the new declaration is cleared first.
            // Without this step, properties missing from the new declaration would survive the
            // copy below.
            foreach (string cssStyleRulePropertyName in CssStyleRulePropertyNames)
            {
                string propertyValue = targetStyle.GetPropertyValue(cssStyleRulePropertyName);

                if (!string.IsNullOrEmpty(propertyValue))
                {
                    string value = newStyleDeclaration.GetPropertyValue(cssStyleRulePropertyName);
                    if (string.IsNullOrEmpty(value))
                    {
                        // A null value passed to SetProperty clears the property.
                        targetStyle.SetProperty(cssStyleRulePropertyName, null, true);
                    }
                }
            }

            CopyStyleDeclaration(newStyleDeclaration, targetStyle);
        }

        /// <summary>
        /// Copies the style declaration from one style rule to the other.
        /// </summary>
        /// <param name="sourceStyleRule">
        /// The style rule to copy from.
        /// </param>
        /// <param name="destinationStyleRule">
        /// The style rule to copy to.
        /// </param>
        private static void CopyStyleDeclaration(
            ICssStyleRule sourceStyleRule, 
            ICssStyleRule destinationStyleRule)
        {
            if (sourceStyleRule == null)
            {
                throw new ArgumentNullException("sourceStyleRule");
            }

            if (destinationStyleRule == null)
            {
                throw new ArgumentNullException("destinationStyleRule");
            }

            // Both rules' Style objects must be StyleDeclaration instances, or these casts throw.
            StyleDeclaration sourceStyle = (StyleDeclaration) sourceStyleRule.Style;
            StyleDeclaration destinationStyle = (StyleDeclaration) destinationStyleRule.Style;

            CopyStyleDeclaration(sourceStyle, destinationStyle);
        }

        /// <summary>
        /// Copies the style declaration from one style declaration object to another.
        /// </summary>
        /// <param name="sourceStyle">
        /// The style to copy from.
        /// </param>
        /// <param name="destinationStyle">
        /// The style to copy to.
        /// </param>
        private static void CopyStyleDeclaration(
            ICssStyleDeclaration sourceStyle, 
            ICssStyleDeclaration destinationStyle)
        {
            if (sourceStyle == null)
            {
                throw new ArgumentNullException("sourceStyle");
            }

            if (destinationStyle == null)
            {
                throw new ArgumentNullException("destinationStyle");
            }

            int length = sourceStyle.Length;

            // The property count is read once, before the loop. Properties are copied by index in
            // the source's order.
            for (int i = 0; i < length; i++)
            {
                string propertyName = sourceStyle[i];
                string value = sourceStyle.GetPropertyValue(propertyName);
                bool isInherited = sourceStyle.IsPropertyInherited(propertyName);
                bool isOverridden = sourceStyle.IsPropertyOverridden(propertyName);

                StyleRule sourceStyleRule = sourceStyle.ParentRule as StyleRule;
                StyleRule destinationStyleRule = destinationStyle.ParentRule as StyleRule;

                // The fourth argument to SetProperty is false in two cases: the source rule is the
                // destination's parent rule, or the property was inherited and not overridden in
                // the source. In every other case it is true.
                bool sameRuleParent = sourceStyleRule == (StyleRule) destinationStyleRule.ParentStyleRule;
                destinationStyle.SetProperty(propertyName, value, null, (sameRuleParent || (isInherited && !isOverridden)) ? false : true);
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="StyleRule"/> class with the specified selector,
        /// style declaration and parent stylesheet.
        /// </summary>
        /// <param name="selector">
        /// The selector of the style rule.
        /// </param>
        /// <param name="style">
        /// The style declaration of the style rule.
        /// </param>
        /// <param name="parentStyleSheet">
        /// The parent stylesheet of the style rule.
        /// </param>
        /// <param name="styleType">
        /// The type of the style rule.
        /// </param>
        /// <returns>
        /// Returns a new instance of the <see cref="StyleRule"/> class.
        /// </returns>
        public static StyleRule CreateStyleRule(
            string selector, 
            ICssStyleDeclaration style, 
            ICssStyleSheet parentStyleSheet,
            StyleType styleType)
        {
            // The rule is created empty and then filled from the given declaration. The caller's
            // declaration is not attached to the new rule.
            StyleRule styleRule = CreateStyleRule(selector, parentStyleSheet, styleType);
            CopyStyleDeclaration(style, styleRule.Style);

            return styleRule;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="StyleRule"/> class with the specified selector,
        /// style declaration and parent stylesheet.
        /// </summary>
        /// <param name="selector">
        /// The selector of the style rule.
        /// </param>
        /// <param name="parentStyleSheet">
        /// The parent stylesheet of the style rule.
        /// </param>
        /// <param name="styleType">
        /// The type of the style rule.
        /// </param>
        /// <returns>
        /// Returns a new instance of the <see cref="StyleRule"/> class.
        /// </returns>
        public static StyleRule CreateStyleRule(
            string selector, 
            ICssStyleSheet parentStyleSheet,
            StyleType styleType)
        {
            return new StyleRule(selector, null, parentStyleSheet, styleType);
        }

        /// <summary>
        /// Creates a new style rule that derived from the specified style rule.
        /// </summary>
        /// <param name="selector">
        /// The selector of the new style rule.
        /// </param>
        /// <param name="baseStyleRule">
        /// The style rule to derive from.
        /// </param>
        /// <returns>
        /// Returns a new instance of the <see cref="StyleRule"/> class that derived from 
        /// the specified style rule.
        /// </returns>
        public static StyleRule CreateDerivedStyleRule(string selector, ICssStyleRule baseStyleRule)
        {
            if (selector == null)
            {
                throw new ArgumentNullException("selector");
            }

            if (selector == string.Empty)
            {
                throw new ArgumentOutOfRangeException("selector", selector, "The argument should not be an empty string.");
            }
            
            if (baseStyleRule == null)
            {
                throw new ArgumentNullException("baseStyleRule");
            }

            if (baseStyleRule.ParentStyleSheet == null)
            {
                throw new ArgumentOutOfRangeException("baseStyleRule", baseStyleRule, "The base style rule does not have a parent stylesheet.");
            }

            StyleRule derivedStyleRule = CreateStyleRule(selector, baseStyleRule.ParentStyleSheet, ((StyleRule) baseStyleRule).StyleType);
            // The parent must be set before the check below, because ParentStyleRuleFromBaseFile
            // is read from the rule after this assignment.
            derivedStyleRule.ParentStyleRule = baseStyleRule;

            // Deriving throws CSSException whenever the new rule reports a parent from a base
            // file.
            if (derivedStyleRule.ParentStyleRuleFromBaseFile != null)
            {
                throw new CSSException();
            }

            // The base rule's values are copied after the parent link is set, so the copy can take
            // the parent relationship into account.
            CopyStyleDeclaration(baseStyleRule, derivedStyleRule);

            return derivedStyleRule;
        }

        /// <summary>
        /// Creates a new style rule that derived from the specified style rule.
        /// </summary>
        /// <param name="selector">
        /// The selector of the new style rule.
        /// </param>
        /// <param name="baseStyleRule">
        /// The style rule to derive from.
        /// </param>
        /// <param name="overridingStyle">
        /// The style that overrides the styles in the base style rule.
        /// </param>
        /// <returns>
        /// Returns a new instance of the <see cref="StyleRule"/> class that derived from 
        /// the specified style rule.
        /// </returns>
        public static StyleRule CreateDerivedStyleRule(string selector, ICssStyleRule baseStyleRule, ICssStyleDeclaration overridingStyle)
        {
            // The base chain is collected before the derived rule exists. Values are then copied
            // outermost base first, and the overriding style is applied last so that it wins.
            List<StyleRule> baseStyles = GetBaseStyles(baseStyleRule);

            StyleRule derivedStyleRule = CreateDerivedStyleRule(selector, baseStyleRule);

            for (int i = 0; i < baseStyles.Count; i++)
                CopyStyleDeclaration(baseStyles[i].Style, derivedStyleRule.Style);
            CopyStyleDeclaration(overridingStyle, derivedStyleRule.Style);

            return derivedStyleRule;
        }

        /// <summary>
        /// Cretes a new style rule based on the style of the style rule that has a specified 
        /// selector.
        /// </summary>
        /// <param name="selector">
        /// The selector of the new style rule.
        /// </param>
        /// <param name="baseStyleRuleSelector">
        /// The selector of the base style rule.
        /// </param>
        /// <param name="styleSheet">
        /// The stylesheet that contains the style rule.
        /// </param>
        /// <returns>
        /// Returns a new instance of the <see cref="StyleRule"/> class that is based on the 
        /// specified style rule.
        /// </returns>
        public static StyleRule CreateDerivedStyleRule(
            string selector, 
            string baseStyleRuleSelector, 
            ICssStyleSheet styleSheet)
        {
            if (selector == null)
            {
                throw new ArgumentNullException("selector");
            }

            if (baseStyleRuleSelector == null)
            {
                throw new ArgumentNullException("baseStyleRuleSelector");
            }

            if (styleSheet == null)
            {
                throw new ArgumentNullException("styleSheet");
            }

            if (selector == string.Empty)
            {
                throw new ArgumentOutOfRangeException("selector", selector, "The argument should not be an empty string.");
            }

            if (baseStyleRuleSelector == string.Empty)
            {
                throw new ArgumentOutOfRangeException("baseStyleRuleSelector", baseStyleRuleSelector, "The argument should not be an empty string.");
            }

            // The stylesheet argument must be a StyleSheet, or this cast throws.
            ICssStyleRule baseStyleRule = ((StyleSheet) styleSheet).GetStyleRule(baseStyleRuleSelector);
            if (baseStyleRule == null)
            {
                throw new ArgumentOutOfRangeException("baseStyleRuleSelector", baseStyleRuleSelector, "Incorrect base style rule selector.");
            }

            return CreateDerivedStyleRule(selector, baseStyleRule);
        }

        /// <summary>
        /// Creates a deep copy of the specified style rule.
        /// </summary>
        /// <param name="styleRule">
        /// The style rule to copy.
        /// </param>
        /// <returns>
        /// A deep copy of the specified style rule.
        /// </returns>
        public static StyleRule CloneStyleRule(StyleRule styleRule)
        {
            if (styleRule == null)
            {
                throw new ArgumentNullException("styleRule");
            }

            StyleRule styleRuleClone = null;

            // A rule with a parent is cloned as a derived rule first, and its own declaration then
            // replaces the copied one. A rule without a parent gets a plain copy of its
            // declaration.
            if (styleRule.ParentStyleRule != null)
            {
                styleRuleClone = CreateDerivedStyleRule(styleRule.SelectorText, styleRule.ParentStyleRule);
                ReplaceStyleDeclaration(styleRuleClone, styleRule.Style);
            }
            else
            {
                styleRuleClone = CreateStyleRule(
                    styleRule.SelectorText, 
                    styleRule.Style, 
                    styleRule.ParentStyleSheet, 
                    styleRule.StyleType);
            }

            // Copy styleRule's properties.
            styleRuleClone.IsRuntime = styleRule.IsRuntime;
            // These settings are copied after the declaration, so the clone ends with the source's
            // values and not the ones set while it was being built.
            styleRuleClone.OverriddenProperties = styleRule.OverriddenProperties;
            styleRuleClone.ShowInGallery = styleRule.ShowInGallery;
            styleRuleClone.SortOrder = styleRule.SortOrder;

            return styleRuleClone;
        }

        /// <summary>
        /// Returns the style grop node associated with a style group identifier. If the node
        /// does not exist, then it is created and added to the style group node dictionary.
        /// </summary>
        /// <param name="styleGroup">
        /// The style group identifier.
        /// </param>
        /// <param name="styleGroupNodeDictionary">
        /// The dictionary of style group nodes.
        /// </param>
        /// <returns>
        /// Returns the style grop node associated with a style group identifier.
        /// </returns>
        private static StyleGroupingTreeNode GetGroupNode(
            string styleGroup,
            IDictionary<string, StyleGroupingTreeNode> styleGroupNodeDictionary)
        {
            StyleGroupingTreeNode groupNode;
            bool found = styleGroupNodeDictionary.TryGetValue(styleGroup, out groupNode);

            if (!found)
            {
                // A group path such as "a/b/c" creates or reuses nodes "a", "a/b" and "a/b/c",
                // each a child of the one before. Every node is stored under its full path, so
                // later lookups find intermediate groups too.
                string[] groupStructure = styleGroup.Split('/');
                string subGroup = string.Empty;
                StyleGroupingTreeNode currentNode = null;

                for (int i = 0; i < groupStructure.Length; i++)
                {
                    subGroup += groupStructure[i];

                    found = styleGroupNodeDictionary.TryGetValue(subGroup, out groupNode);
                    if (!found)
                    {
                        groupNode = new StyleGroupingTreeNode(subGroup, currentNode);
                        if (currentNode != null)
                        {
                            currentNode.AddChildNode(groupNode);
                        }
                        // An empty group string gives the single key "", which is used as the
                        // root.
                        styleGroupNodeDictionary.Add(subGroup, groupNode);
                    }

                    currentNode = groupNode;
                    subGroup += "/";
                }
            }

            return groupNode;
        }

        /// <summary>
        /// Gets a tree representation of the style groups in the specified stylesheet.
        /// </summary>
        /// <param name="styleSheet">
        /// The stylesheet whose style groups to arrange.
        /// </param>
        /// <returns>
        /// The root node of the style groups tree.
        /// </returns>
        public static StyleGroupingTreeNode GetStyleGroupingTree(StyleSheet styleSheet)
        {
            if (styleSheet == null)
            {
                throw new ArgumentNullException("styleSheet");
            }

            if (string.IsNullOrEmpty(styleSheet.FileName))
            {
                throw new ArgumentException("Invalid 'FileName' field.", "styleSheet");
            }

            IDictionary<string, StyleGroupingTreeNode> styleGroupNodeDictionary =
                new Dictionary<string, StyleGroupingTreeNode>();

            foreach (StyleRule styleRule in styleSheet.CssRules)
            {
                // A group of "/" is treated as the root, the same as an empty group.
                string styleGroup = styleRule.StyleGroup != "/" ? styleRule.StyleGroup : string.Empty;
                StyleGroupingTreeNode groupNode = GetGroupNode(styleGroup, styleGroupNodeDictionary);

                StyleGroupingTreeNode styleRuleNode = new StyleGroupingTreeNode(styleRule, groupNode);
                groupNode.AddChildNode(styleRuleNode);
            }

            StyleGroupingTreeNode rootNode = null;

            bool found = styleGroupNodeDictionary.TryGetValue(string.Empty, out rootNode);
            // If no rule reached the root key, for example when the sheet has no rules, an empty
            // root node is created so that the method never returns null.
            rootNode = (found && (rootNode != null)) ? rootNode : new StyleGroupingTreeNode(string.Empty, null);

            styleGroupNodeDictionary.Clear();
            styleGroupNodeDictionary = null;

            rootNode.ArrangeChildNodes();

            return rootNode;
        }

        /// <summary>
        /// Creates a style rule selector dispaly string based on the selector text.
        /// </summary>
        /// <param name="selector">
        /// The style rule selector.
        /// </param>
        /// <returns>
        /// A style rule selector dispaly string.
        /// </returns>
        public static string GetStyleClassName(string selector)
        {
            if (selector == null)
            {
                throw new ArgumentNullException("selector");
            }

            if (selector == string.Empty)
            {
                throw new ArgumentOutOfRangeException("selector");
            }

            // Only one leading dot is removed. For example, ".note" gives "note" and "p.note" is
            // returned unchanged.
            string className = selector.StartsWith(".") ? selector.Remove(0, 1) : selector;

            return className;
        }

        /// <summary>
        /// Gets a preview image of the specified style rule.
        /// </summary>
        /// <param name="styleRule">
        /// The style rule to preview.
        /// </param>
        /// <param name="updateInnerTextByStyleName">
        /// A value indicating whether the preview text shows the style name.
        /// </param>
        /// <returns>
        /// The preview image.
        /// </returns>
        public static Image GetPreviewImage(StyleRule styleRule, bool updateInnerTextByStyleName)
        {
            return _ruleStylePreview.GetPreviewImage(styleRule, updateInnerTextByStyleName);
        }

        /// <summary>
        /// Creates a wrapper object for a property of the specified style rule.
        /// </summary>
        /// <param name="styleRule">
        /// The style rule that owns the property.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property.
        /// </param>
        /// <param name="wrapper">
        /// The kind of wrapper to create.
        /// </param>
        /// <returns>
        /// The property wrapper.
        /// </returns>
        public static IStyleProperty CreateStylePropertyWrapper(StyleRule styleRule, string propertyName, StylePropertyWrapperType wrapper)
        {
            IStyleProperty styleProperty;

            switch (wrapper)
            {
                case StylePropertyWrapperType.None:
                    styleProperty = new StylePropertyWrapper(styleRule, propertyName);
                    break;
                case StylePropertyWrapperType.Url:
                    styleProperty = new CssUrlRuleStylePropertyWrapper(styleRule, propertyName);
                    break;
                default:
                    // Only the None and Url wrapper kinds are supported here. Any other value
                    // throws.
                    throw new ArgumentOutOfRangeException("wrapper");
            }

            return styleProperty;
        }

        /// <summary>
        /// Converts the CSS property name to a CLR property name. This method assumes 
        /// that it is called with valid CSS property names. It does not perform validation 
        /// of the input argument.
        /// </summary>
        /// <remarks>
        /// Rules for converting to a CLR name:
        /// 
        /// 1. The first letter of the CLR name must be lower case.
        /// Therefore, a CLR name that begins with an underscore (_) character is not 
        /// compliant with the current convention for case.
        /// 
        /// 2. If the name is one word, that word must be all lower case.
        /// 
        /// 3. If the name is composed of more than one word, the first letter of each new 
        /// word must be capitalized.
        /// 
        /// 4. Use underscores sparingly, primarily to separate one word from another word. 
        /// In this case, the word following the underscore should not be capitalized. 
        /// Some languages, such as C#, require the use of the verbatim identifier ("@" prefix) 
        /// to escape the leading underscore character.
        /// </remarks>
        /// <param name="cssPropertyName">
        /// The CSS property name to convert to a CLR property name.
        /// </param>
        /// <returns>
        /// Returns a converted CSS property name to a CLR property name.
        /// </returns>
        internal static string ConvertCssPropertyName(string cssPropertyName)
        {
            if (cssPropertyName == null)
            {
                throw new ArgumentNullException("cssPropertyName");
            }

            if (cssPropertyName == string.Empty)
            {
                throw new ArgumentOutOfRangeException("cssPropertyName", cssPropertyName, "The argument should not be an empty string.");
            }

            // The length check ignores hyphens. For example, "a-b" counts as 2 characters and is
            // rejected.
            if (cssPropertyName.Replace("-", string.Empty).Trim().Length < 3)
            {
                throw new ArgumentOutOfRangeException("cssPropertyName", cssPropertyName, "The argument should be at least 3 characters long.");
            }

            // "float" is special-cased because the browser exposes it as "styleFloat" rather than
            // "float".
            if (cssPropertyName.Equals("float", StringComparison.InvariantCultureIgnoreCase))
            {
                return "styleFloat";
            }

            string cssName = cssPropertyName.Trim();

            int length = cssName.Length;
            string clrName = null;

            // Only hyphens ("-") are accepted as legal modifiers in property names.
            if (cssName.Contains("-"))
            {
                int index = 0;
                int newNameLength = 0;
                // The buffer has the input's length. That is always enough, since hyphens are
                // dropped and never added.
                var newName = new char[length];
                bool isStartOfNewWord = false;

                for (; index < length; index++)
                {
                    bool isCharHyphen = (cssName[index] == '-');

                    if (!isCharHyphen)
                    {
                        // If it is not the start of a new word then convert the character to lower case, otherwise 
                        // convert the character to upper case.
                        if (isStartOfNewWord)
                        {
                            newName[newNameLength++] = char.ToUpper(cssName[index]);
                        }
                        else
                        {
                            newName[newNameLength++] = char.ToLower(cssName[index]);
                        }
                    }

                    // A character right after a hyphen is upper-cased and every other character is
                    // lower-cased. For example, "Border-Top-Color" becomes "borderTopColor".
                    isStartOfNewWord = isCharHyphen;
                }

                // The first letter of the CLR name must be lower case.
                newName[0] = char.ToLower(newName[0]);

                clrName = new string(newName, 0, newNameLength);
            }
            else
            {
                // Names without hyphens are returned as they are, with case unchanged.
                clrName = cssName;
            }

            return clrName;
        }

        /// <summary>
        /// Parses and gets the name of the base style sheet of the file, if available.
        /// </summary>
        /// <param name="filename">
        /// The full path of the CSS file.
        /// </param>
        /// <returns>
        /// Returns the name of the base CSS file.
        /// </returns>
        internal static string GetBaseCssFileName(string filename)
        {
            string baseFilename = null;
            string fileContents = null;

            try
            {
                // Returns null when the file cannot be read or contains no import.
                bool loaded = TryGetFileContents(filename, out fileContents);
                if (loaded && !string.IsNullOrEmpty(fileContents))
                {
                    baseFilename = CssParseHelper.GetImportedFileName(fileContents);

                    if (!string.IsNullOrEmpty(baseFilename))
                    {
                        // If the file name in the import directive is a local absolute path
                        // return it as is, otherwise, determine the correct local path.

                        Uri fileLocation = new Uri(filename, UriKind.Absolute);
                        // The import is resolved against the importing file's location. For
                        // example, "base.css" imported from "C:\h\a.css" gives "C:\h\base.css". An
                        // absolute local path in the import is kept as it is.
                        Uri importedFileLocation = new Uri(fileLocation, baseFilename);
                        baseFilename = importedFileLocation.LocalPath;
                    }
                }
            }
            finally
            {
                fileContents = null;
            } // try.

            return baseFilename;
        }

        /// <summary>
        /// Creates a pseudo HTML wrapper document for the specified cascading style sheet.
        /// </summary>
        /// <param name="cssFileName">
        /// The path of the CSS file to wrap.
        /// </param>
        /// <returns>
        /// Returns the pseudo HTML wrapper for the specifed cascading style sheet.
        /// </returns>
        private static string GetHtmlWrapperForCssFile(string cssFileName)
        {
            if (cssFileName == null)
            {
                throw new ArgumentNullException("cssFileName");
            }
            if (cssFileName == string.Empty)
            {
                throw new ArgumentOutOfRangeException("cssFileName", cssFileName, "The argument should not be an empty string.");
            }

            // The link uses the absolute path, so the browser's load does not depend on its own
            // base location.
            string fullFileName = Path.GetFullPath(cssFileName);
            return string.Format("<html><head><link href=\"{0}\" rel=\"stylesheet\" type=\"text/css\" /></head><body></body></html>", fullFileName);
        }

        /// <summary>
        /// Creates a pseudo HTML document object from the specified text string.
        /// </summary>
        /// <param name="htmlDocumentText">
        /// The pseudo HTML text to use in creating a web browser control instance.
        /// </param>
        /// <returns>
        /// Returns a pseudo HTML document object.
        /// </returns>
        private static Native.Html.NativeMethods.IHTMLDocument2 GetHtmlDocument(string htmlDocumentText)
        {
            if (htmlDocumentText == null)
            {
                throw new ArgumentNullException("htmlDocumentText");
            }
            if (htmlDocumentText == string.Empty)
            {
                throw new ArgumentOutOfRangeException("htmlDocumentText", htmlDocumentText, "The argument should not be an empty string.");
            }

            Native.Html.NativeMethods.IHTMLDocument2 htmlDocument = null;

            try
            {
                // The HTML document object reads the wrapper and loads the style sheet it links.
                htmlDocument = new Native.Html.NativeMethods.HTMLDocument();
                htmlDocument.Write(htmlDocumentText);
                htmlDocument.Close();
            }
            catch (InvalidOperationException)
            {
                throw;
            } // try.

            return htmlDocument;
        }

        /// <summary>
        /// Loads a cascading style sheet from a file and returns an object instance of the 
        /// IHTMLStyleSheet type.
        /// </summary>
        /// <param name="filename">
        /// A string that contains the name of the file to open. Note that this method expects 
        /// a string containing the full path as argument.
        /// </param>
        /// <returns>
        /// Returns an object instance of the IHTMLStyleSheet type that 
        /// represents the loaded cascading style sheet.
        /// </returns>
        private static Native.Html.NativeMethods.IHTMLStyleSheet LoadCssFromFile(string filename)
        {
            string wrapper = GetHtmlWrapperForCssFile(Path.GetFullPath(filename));
            Native.Html.NativeMethods.IHTMLDocument2 document = GetHtmlDocument(wrapper);

            Native.Html.NativeMethods.IHTMLStyleSheet styleSheet = null;
            if (document != null)
            {
                int length;
                Native.Html.NativeMethods.IHTMLStyleSheetsCollection styleSheets = document.GetStyleSheets();
                length = styleSheets != null ? styleSheets.GetLength() : 0;

                if (styleSheets != null && (length > 0))
                {
                    object arg = 0;
                    // The wrapper document links exactly one sheet, so index 0 is the CSS file
                    // itself.
                    styleSheet = (Native.Html.NativeMethods.IHTMLStyleSheet) styleSheets.Item(ref arg);
                } // if.
            }

            return styleSheet;
        }

        /// <summary>
        /// Performs post-process operations on a style sheet.
        /// </summary>
        /// <param name="styleSheet">
        /// The style sheet to perform eligible operations on.
        /// </param>
        private static void PerformStyleSheetPostprocessOperations(StyleSheet styleSheet)
        {
            if (styleSheet == null)
            {
                throw new ArgumentNullException("styleSheet");
            }

            if (string.IsNullOrEmpty(styleSheet.FileName))
            {
                throw new ArgumentException("Invalid 'FileName' field.", "styleSheet");
            }

            List<StyleRule> recycleBin = new List<StyleRule>();
            while(styleSheet != null)
            {
                foreach (StyleRule styleRule in styleSheet.CssRules)
                {
                    // Rules whose selector starts with "span." are always removed, in every sheet
                    // of the chain.
                    if (styleRule == null || styleRule.SelectorText.StartsWith("span.", StringComparison.InvariantCultureIgnoreCase))
                    {
                        recycleBin.Add(styleRule);
                        continue;
                    }

                    string selectorText = styleRule.SelectorText.ToLower();
                    bool isCustomXhtmlElement = XHTMLElementGroup.CustomXHTMLElements.Contains(selectorText);

                    if (isCustomXhtmlElement)
                    {
                        // Class selector with same text exists.
                        if (styleSheet.GetStyleRule("." + selectorText) != null)
                        {
                            recycleBin.Add(styleRule);
                        }
                        else
                        {
                            styleRule.IsVisible = false;
                        }
                    }
                }

                // Removal happens after the loop, because removing from CssRules while iterating
                // over it would break the foreach.
                foreach (StyleRule styleRule in recycleBin)
                    styleSheet.CssRules.Remove(styleRule);
                recycleBin.Clear();

                // The cast requires every parent sheet to be a StyleSheet.
                styleSheet = (StyleSheet) styleSheet.ParentStyleSheet; 
            }

            recycleBin = null;
        }

        /// <summary>
        /// Initializes style rules with custom properties and the inheritance hierarchy within the specified stylesheet.
        /// </summary>
        /// <param name="styleSheet">
        /// The style sheet to perform eligible operations on.
        /// </param>
        private static void InitializeInheritanceHierarchyAndCustomPropertiesFromXml(
            ref StyleSheet styleSheet)
        {
            string xmlSection = null;
            string userDefinedSection = null;
            string fileContents = null;

            try
            {
                // The settings section is re-read from the file on disk, not taken from the
                // browser.
                bool loaded = TryGetFileContents(styleSheet.FileName, out fileContents);
                if (loaded && !string.IsNullOrEmpty(fileContents))
                {
                    xmlSection = CssParseHelper.GetXmlSection(fileContents);
                    userDefinedSection = CssParseHelper.GetUserDefinedSection(fileContents);
                }
            }
            finally
            {
                fileContents = null;
            }

            if (!string.IsNullOrEmpty(xmlSection))
            {
                styleSheet.UserCssRules = userDefinedSection;

                using (StringReader xmlContentsStream = new StringReader(xmlSection))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.IgnoreComments = true;
                    settings.IgnoreProcessingInstructions = true;
                    settings.IgnoreWhitespace = true;
                    // DTDs are allowed, but with no resolver no external entity or DTD is fetched
                    // while reading the section.
                    settings.ProhibitDtd = false;
                    settings.XmlResolver = null;

                    // Create the XML reader with the specified settings.
                    using (XmlReader xmlReader = XmlReader.Create(xmlContentsStream, settings))
                    {
                        // Parse the file and process each of the nodes.
                        while (xmlReader.Read())
                        {
                            // Only empty "style" elements with attributes carry per-rule settings.
                            if (xmlReader.IsEmptyElement && xmlReader.HasAttributes && xmlReader.LocalName == "style")
                            {
                                string selectorText = (xmlReader.GetAttribute("selectorText") ?? string.Empty).Trim();
                                string parentStyle = (xmlReader.GetAttribute("derivedFrom") ?? string.Empty).Trim();
                                string styleGroup = (xmlReader.GetAttribute("styleGroup") ?? string.Empty).Trim();
                                string type = (xmlReader.GetAttribute("type") ?? string.Empty).Trim();
                                string overriddenProperties = (xmlReader.GetAttribute("overriddenProperties") ?? string.Empty).Trim();
                                string showInGallery = (xmlReader.GetAttribute("showInGallery") ?? string.Empty).Trim();
                                string sortOrder = (xmlReader.GetAttribute("sortOrder") ?? string.Empty).Trim();

                                if (!string.IsNullOrEmpty(selectorText) && (styleSheet != null))
                                {
                                    StyleRule styleRule = styleSheet.GetStyleRule(selectorText) as StyleRule;
                                    if (styleRule != null)
                                    {
                                        try
                                        {
                                            // A missing type is guessed from the rule. An unknown
                                            // type name makes Enum.Parse throw ArgumentException,
                                            // and the guess is used instead.
                                            styleRule.StyleType = string.IsNullOrEmpty(type) ? 
                                                GetHeuristicallyDetectedStyleType(styleRule) : 
                                                (StyleType) Enum.Parse(typeof(StyleType), type);
                                        }
                                        catch (ArgumentException)
                                        {
                                            styleRule.StyleType = GetHeuristicallyDetectedStyleType(styleRule);
                                        }

                                        StyleRule baseStyleRule;

                                        if (!string.IsNullOrEmpty(parentStyle))
                                        {
                                            baseStyleRule = styleSheet.GetStyleRule(parentStyle) as StyleRule;
                                            if (baseStyleRule != null)
                                            {
                                                styleRule.ParentStyleRule = baseStyleRule;
                                                if (styleRule.ParentStyleRuleFromBaseFile != null)
                                                {
                                                    // A derivedFrom value that names a missing rule, or
                                                    // that makes the rule report a parent from a base
                                                    // file, aborts loading with CSSException.
                                                    throw new CSSException();
                                                }
                                            }
                                            else
                                            {
                                                throw new CSSException();
                                            }
                                        }

                                        if (!string.IsNullOrEmpty(styleGroup))
                                        {
                                            styleRule.StyleGroup = styleGroup;
                                        }

                                        // overriddenProperties is always assigned, and is the
                                        // empty string when the attribute is missing.
                                        styleRule.OverriddenProperties = overriddenProperties;

                                        bool shGallery;
                                        if (bool.TryParse(showInGallery, out shGallery))
                                        {
                                            styleRule.ShowInGallery = shGallery;
                                        }
                                        else
                                        {
                                            // If showInGallery is missing or not a valid bool, a
                                            // rule is shown in the gallery only when IsStyleTag()
                                            // returns true.
                                            styleRule.ShowInGallery = styleRule.IsStyleTag();
                                        }

                                        int order;
                                        if (int.TryParse(sortOrder, out order))
                                        {
                                            styleRule.SortOrder = order;
                                        }
                                        else if (!styleRule.ShowInGallery)
                                        {
                                            // Rules without a sort order that are kept out of the
                                            // gallery get 100. Gallery rules without one keep
                                            // their current SortOrder.
                                            styleRule.SortOrder = 100;
                                        }
                                    }
                                }
                            }
                            else if (xmlReader.LocalName == "stylesheet" && xmlReader.HasAttributes)
                            {
                                bool isProtected;
                                if (bool.TryParse((xmlReader.GetAttribute("protection") ?? string.Empty).Trim(), out isProtected))
                                {
                                    styleSheet.IsProtected = isProtected;
                                }

                                bool isHidden;
                                if (bool.TryParse((xmlReader.GetAttribute("hidden") ?? string.Empty).Trim(), out isHidden))
                                {
                                    styleSheet.IsHidden = isHidden;
                                }

                                string type = xmlReader.GetAttribute("type") ?? string.Empty;
                                // The type comparison ignores case. Any value other than Source or
                                // Target leaves Type unchanged.
                                if (string.Compare(type, "Source", true) == 0)
                                {
                                    styleSheet.Type = StyleSheetTypes.Source;
                                }
                                else if (string.Compare(type, "Target", true) == 0)
                                {
                                    styleSheet.Type = StyleSheetTypes.Target;
                                }
                            }
                        }
                    }
                }
            }

            if (styleSheet != null)
            {
                List<StyleRule> recycleBin = new List<StyleRule>();
                // Non-runtime rules with invalid display names are collected here and removed from
                // the rule list.
                foreach (StyleRule sRule in styleSheet.CssRules)
                    if (!sRule.IsRuntime && StyleRule.IsStyleNameInvalid(sRule.GetDisplayString()))
                        recycleBin.Add(sRule);

                // When the file has no settings section, the invalid rules are kept as raw CSS
                // text in UserCssRules, so their text is not lost when they are deleted.
                if (string.IsNullOrEmpty(xmlSection))
                {
                    styleSheet.UserCssRules = "";
                    for (int i = 0; i < recycleBin.Count; i++)
                        styleSheet.UserCssRules += recycleBin[i].CssText + "\n";
                }

                for (int i = 0; i < recycleBin.Count; i++)
                    styleSheet.DeleteStyleRule(recycleBin[i]);
            }
        }

        /// <summary>
        /// Performs a best-effort attempt to guess the style type based on the selector text with
        /// respect to the characteristic xhtml element for a given style type.
        /// </summary>
        /// <remarks>
        /// Character: a, abbr, acronym, b, big, cite, code, dfn, em, i, kdb, q, samp, strong, sub, sup, tt and var
        /// Table: col, colgroup, table, tbody, td, tfoot, th, thead, and tr
        /// List: li, ol and ul
        /// </remarks>
        /// <param name="styleRule">
        /// The style rule to process.
        /// </param>
        /// <param name="selector">
        /// The selector to check against.
        /// </param>
        /// <returns>
        /// Returns the style type for the specified style rule.
        /// </returns>
        private static StyleType GetHeuristicallyDetectedStyleType(StyleRule styleRule, string selector)
        {
            string tagName;
            string className;

            // Parse the selector.
            CssParseHelper.ParseStyleRuleSelector(selector, out tagName, out className);

            if (!string.IsNullOrEmpty(tagName))
            {
                tagName = tagName.ToLower();
                
                XhtmlTag tagElement = XhtmlTag.Find(tagName);
                if (tagElement != null)
                {
                    // A known tag gives its own type, and any other tag gives Paragraph. Only a
                    // selector without a tag falls through to the project lookup and the property
                    // checks.
                    return tagElement.TagType;
                }

                return StyleType.Paragraph;
            }

            D2HMainForm mainForm = D2HMainForm.FindMainForm();
            D2HProject project = (mainForm != null) ? mainForm.Project : null;
            // The open project's style with this name takes priority, but only if it is a
            // Character or Paragraph style.
            D2HStyle style = (project != null && project.IsLoaded) ? project.Styles.Find(selector, true) : null;
            if (style != null)
            {
                if (style.Type == DocToHelpUI.StyleType.Character)
                {
                    return StyleType.Character;
                }
                else if (style.Type == DocToHelpUI.StyleType.Paragraph)
                {
                    return StyleType.Paragraph;
                }
            }

            return GetHeuristicallyDetectedStyleTypeByProps(styleRule);
        }

        internal static StyleType GetHeuristicallyDetectedStyleTypeByProps(StyleRule styleRule)
        {
            // A null rule, or a rule with none of the listed properties, is treated as Character.
            if (styleRule != null)
            {
                // A list-style-type value wins over every layout property below.
                if (!string.IsNullOrEmpty(styleRule.GetPropertyValue("list-style-type")))
                {
                    return StyleType.List;
                }

                string[] style = new string[]
                    {
                        "text-align", 
                        "word-spacing",
                        "line-height",
                        "text-indent",
                        "position",
                        "z-index",
                        "width",
                        "height",
                        "top",
                        "right",
                        "bottom",
                        "left"
                    };

                for (int index = 0; index < style.Length; index++)
                {
                    if (!string.IsNullOrEmpty(styleRule.GetPropertyValue(style[index])))
                    {
                        return StyleType.Paragraph;
                    }
                }
            }

            return StyleType.Character;
        }

        internal static StyleType GetHeuristicallyDetectedStyleType(StyleRule styleRule)
        {
            return GetHeuristicallyDetectedStyleType(styleRule, styleRule.SelectorText);
        }

        internal static StyleType GetHeuristicallyDetectedStyleType(string selector)
        {
            return GetHeuristicallyDetectedStyleType(null, selector);
        }

        /// <summary>
        /// Normalize the inheritance hierarcy of the style rules in the specified style sheet
        /// by replacing any external style rules with intermediate ones.
        /// </summary>
        /// <param name="styleSheet">
        /// The style sheet to normalize.
        /// </param>
        private static void NormalizeInheritanceHierarchy(ICssStyleSheet styleSheet)
        {
            if (styleSheet != null && styleSheet.CssRules.Count > 0)
            {
                // The history is cleared for every rule, so a loop is reported only when a chain
                // revisits a selector hash seen earlier in that same chain.
                IList<int> history = new List<int>(styleSheet.CssRules.Count);

                StyleRule tempStyleRule;

                foreach (StyleRule currentStyleRule in styleSheet.CssRules)
                {
                    tempStyleRule = (StyleRule) currentStyleRule.ParentStyleRule;

                    // Add the hash code of the selector text of the current style rule to the list.
                    StyleRule oStyleRule = currentStyleRule;
                    history.Add(oStyleRule.SelectorText.GetHashCode());

                    while (tempStyleRule != null)
                    {
                        // Check the list for a copy of the current hash value.
                        int hashValue = tempStyleRule.SelectorText.GetHashCode();
                        if (history.Contains(hashValue))
                        {
                            throw new InvalidDataException("Detected loops in the inheritance hierarchy. The current style sheet is in an inconsistent state.");
                        }
                        else
                        {
                            history.Add(hashValue);
                            // Remove redundant inherited properties.
                            ((StyleDeclaration) oStyleRule.Style).RemoveRedundantInheritedPropertyEntries();
                        }

                        tempStyleRule = tempStyleRule.ParentStyleRule as StyleRule;
                    }  // while.

                    // Empty the list.
                    history.Clear();
                } // foreach.
            }
        }

        /// <summary>
        /// Returns the contents of the entire file.
        /// </summary>
        /// <param name="filename">
        /// A string that represents the file to open.
        /// </param>
        /// <param name="fileContents">
        /// If the operation succeeds, this variable will hold the contents of the entire file.
        /// </param>
        /// <returns>
        /// A value indicating whether the operation succeeded.
        /// </returns>
        private static bool TryGetFileContents(string filename, out string fileContents)
        {
            bool success = false;
            fileContents = null;

            const FileAccess Flags = FileAccess.Read;
            const FileMode Mode = FileMode.Open;
            const FileShare SharingOptions = FileShare.Read;
            const bool DetectEncodingFromByteOrderMarks = true;

            // Code that accesses resources that are network based or otherwise prone to failure 
            // exist below. Hence the try-catch-finally block is necessary.
            try
            {
                // A missing file or one of the caught I/O errors makes this return false with null
                // contents. Exceptions of any other type propagate.
                if (File.Exists(filename))
                {
                    using (FileStream inFile = new FileStream(filename, Mode, Flags, SharingOptions))
                    {
                        using (StreamReader reader = new StreamReader(inFile, DetectEncodingFromByteOrderMarks))
                        {
                            fileContents = reader.ReadToEnd();
                            success = true;
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (NotSupportedException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }

            return success;
        }

        /// <summary>
        /// Returns the style rules of the base stylesheets, outermost base first.
        /// </summary>
        /// <param name="baseStyleRule">
        /// The derived style rule.
        /// </param>
        private static List<StyleRule> GetBaseStyles(ICssStyleRule baseStyleRule)
        {
            StyleRule tempStyleRule = baseStyleRule as StyleRule;
            List<StyleRule> list = new List<StyleRule>();
            while (tempStyleRule != null)
            {
                // Each rule is inserted at the front, so the result runs from the outermost
                // base-file rule to the given rule itself, which comes last. A null or
                // non-StyleRule argument gives an empty list.
                list.Insert(0, tempStyleRule);
                tempStyleRule = tempStyleRule.ParentStyleRuleFromBaseFile as StyleRule;
            }
            return list;

        }
    }
}
