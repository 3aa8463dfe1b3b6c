/*
 * Keeps process-wide stylesheet state and turns StyleSheet objects to and from CSS files. A cache
 * keyed by the lowercased file name is filled only through AddStyleSheet. Load parses through
 * CssStyleFactory on every call and never adds to that cache, so the cache-first Load finds only
 * sheets registered beforehand. The static constructor writes the embedded minimal CSS to disk and
 * parses it into MinStyleSheet; AddStylesFromMinStyleSheet copies its rules into other sheets as
 * runtime rules, which SaveAs leaves out. SaveAs writes a sheet as an @import of its parent, an
 * XML metadata block hidden in a CSS comment, the generated CSS rules and, for sheets that are not
 * hidden, the user's own CSS. Change, the two Get…For… helpers and GetFlatStyleList all walk the
 * ParentStyleSheet chain to reparent, pick or flatten sheets.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using static DocToHelpUI.Const;
using CSSEditor.CSSModel.DOM;
using DocToHelpUI;
using System.Windows.Forms;
using System.Xml;

namespace CSSEditor.CSSModel
{
    /// <summary>
    /// Represents a singleton StyleSheetManager class which is used to load, format and save CSS stylesheets.
    /// </summary>
    public sealed class StyleSheetManager
    {
        /// <summary>
        /// Occurs after the style sheet has been saved.
        /// </summary>
        public static event EventHandler<StyleSheetSavedEventArgs> StyleSheetSaved;

        /// <summary>
        /// Created lazily in Instance with double-checked locking; volatile keeps the second null
        /// check from seeing a half-published object. The object carries no state of its own,
        /// because every field of the class is static.
        /// </summary>
        private static volatile StyleSheetManager _instance;
        private static readonly object _syncRoot;

        /// <summary>
        /// Parsed copy of the built-in minimal stylesheet. AddStylesFromMinStyleSheet checks it for
        /// null, and MinStyleSheet or RefreshMinStyleSheet can replace it.
        /// </summary>
        private static StyleSheet _minStyleSheet;

        /// <summary>
        /// Registered sheets keyed by FileName.ToLower(), so lookups ignore case, and registering a
        /// second sheet with the same name replaces the first.
        /// </summary>
        private static Dictionary<string, StyleSheet> _styleSheets;

        /// <summary>
        /// Order matters: the lock object and the dictionary exist before RefreshMinStyleSheet
        /// runs. An exception escaping Load here fails the type initializer, and the runtime does
        /// not retry a failed static constructor.
        /// </summary>
        static StyleSheetManager()
        {
            _syncRoot = new object();
            _styleSheets = new Dictionary<string, StyleSheet>();
            StyleSheetManager.RefreshMinStyleSheet();
        }

        private StyleSheetManager()
        {
        }

        public static StyleSheetManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new StyleSheetManager();
                        }
                    }
                }

                return _instance;
            }
        }
        
        public static void RefreshMinStyleSheet()
        {
            try
            {
                // Rewrites the on-disk copy from the embedded resource on every call. A failed
                // write, for example to a locked or read-only file, is swallowed, so the finally
                // block still parses whatever file is already at that path.
                File.WriteAllText(Paths.SourceMinCSS, DocToHelpUI.Properties.Resources.C1H_Source_min);
            }
            catch 
            { 
                //ignore errors
            }
            finally
            {
                _minStyleSheet = Load(Paths.SourceMinCSS);
            }
        }

        /// <summary>
        /// Registers the sheet under its lowercased file name, replacing any sheet already stored
        /// under that key.
        /// </summary>
        public static void AddStyleSheet(StyleSheet styleSheet)
        {
            _styleSheets[styleSheet.FileName.ToLower()] = styleSheet;
        }

        public static StyleSheet GetStyleSheet(string filename)
        {
            // Returns null instead of throwing for an unregistered name. The match ignores case,
            // so C:\A.css finds a sheet registered as c:\a.css.
            return _styleSheets.ContainsKey(filename.ToLower()) ? _styleSheets[filename.ToLower()] : null;
        }

        public static bool ContainsStyleSheet(string filename)
        {
            return _styleSheets.ContainsKey(filename.ToLower());
        }

        public static bool ContainsStyleSheet(StyleSheet styleSheet)
        {
            return ContainsStyleSheet(styleSheet.FileName);
        }

        public static void ClearStyleSheets()
        {
            _styleSheets.Clear();
        }

        /// <summary>
        /// With findInAlreadyLoaded true, a registered sheet object is returned as is. Otherwise
        /// the file goes through the single-argument Load, and the result is not added to the
        /// cache.
        /// </summary>
        public static StyleSheet Load(string filename, bool findInAlreadyLoaded)
        {
            if (findInAlreadyLoaded && ContainsStyleSheet(filename))
            {
                return GetStyleSheet(filename);
            }

            return Load(filename);
        }

        /// <summary>
        /// Rejects null and empty names before any file access; every other failure comes from
        /// CssStyleFactory, which is called on each invocation.
        /// </summary>
        public static StyleSheet Load(string filename)
        {
            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }

            if (filename == string.Empty)
            {
                throw new ArgumentOutOfRangeException("filename", filename, "The argument should not be an empty string.");
            }

            // Load CSS and build tree of styles from it
            StyleSheet styleSheet = CssStyleFactory.CreateStyleSheetFromFile(filename);
           
            return styleSheet;
        }

        /// <summary>
        /// Empties the rule list in memory only; nothing reaches disk until Save or SaveAs. A null
        /// sheet is ignored.
        /// </summary>
        public static void Clear(StyleSheet styleSheet)
        {
            if (styleSheet != null)
            {
                styleSheet.CssRules.Clear();
            }
        }

        /// <summary>
        /// Writes back to the sheet's own FileName. A null sheet or an empty name throws before any
        /// file access, while write errors are handled inside SaveAs.
        /// </summary>
        public static void Save(StyleSheet styleSheet)
        {
            if (styleSheet == null)
            {
                throw new ArgumentNullException("styleSheet");
            }

            if (string.IsNullOrEmpty(styleSheet.FileName))
            {
                throw new ArgumentException(string.Empty, "styleSheet");
            }
            
            SaveAs(styleSheet, styleSheet.FileName);
        }

        public static void SaveAs(StyleSheet styleSheet, string filename)
        {
            if (styleSheet == null)
            {
                throw new ArgumentNullException("styleSheet");
            }

            if (filename == null)
            {
                throw new ArgumentNullException("filename");
            }

            if (filename == string.Empty)
            {
                throw new ArgumentOutOfRangeException("filename", filename, "The argument should not be an empty string.");
            }

            StringBuilder data = new StringBuilder();

            data.AppendLine("/***************************************/\n/** Doc-To-Help Cascading Style Sheet **/\n/***************************************/\n");

            data.AppendLine("@charset \"utf-8\";");
            data.AppendLine(StyleSheetManager.GetImportRuleFromStyleSheet(styleSheet));
            data.AppendLine().AppendLine();

            data.AppendLine("/**********************************************\n * Doc-To-Help style rules                    *\n * WARNING: Generated content. Do not modify! *\n **********************************************\n");
            data.AppendLine(StyleSheetManager.GetXmlInfoFromStyleSheet(styleSheet));
            data.AppendLine("/**********************************\n * End of Doc-To-Help style rules *\n **********************************/\n");
            data.AppendLine().AppendLine();

            // Unlike the XML header, this banner closes itself, so the rules that follow are live
            // CSS.
            data.AppendLine("/*************************************************\n * CSS representation of Doc-To-Help style rules *\n * WARNING: Generated content. Do not modify!    *\n *************************************************/\n");
            data.AppendLine(StyleSheetManager.GetCssTextFromStyleSheet(styleSheet));
            data.AppendLine("/********************************************************\n * End of CSS representation of Doc-To-Help style rules *\n ********************************************************/\n");

            // Hidden sheets are written without the user section, so any UserCssRules they hold do
            // not reach the file.
            if (!styleSheet.IsHidden)
            {
                data.AppendLine().AppendLine();
                data.AppendLine("/**************************************************\n * User-defined CSS rules section                 *\n * NOTE: Feel free to add your custom styles here *\n **************************************************/\n");

                if (!string.IsNullOrEmpty(styleSheet.UserCssRules))
                {
                    data.AppendLine(styleSheet.UserCssRules);
                }

                data.AppendLine().AppendLine();
                data.AppendLine("/*****************************************\n * End of user-defined CSS rules section *\n *****************************************/\n");
            }

            string reSaveValue = data.ToString();

            // On a write or access failure the user is told that the file cannot be saved, and
            // StyleSheetSaved is raised only after a successful write. The caller therefore cannot
            // tell whether the save worked except through that event.
            try
            {
                // The false argument overwrites instead of appending. Encoding.UTF8 makes
                // StreamWriter write a byte-order mark before the text.
                using (StreamWriter writer = new StreamWriter(filename, false, Encoding.UTF8))
                {
                    writer.Write(reSaveValue);
                    writer.Flush();
                }

                // The sender is null; handlers get the sheet from StyleSheetSavedEventArgs. The
                // event is raised inside the try, so a handler that throws one of the caught
                // exception types triggers the same cannot-save dialog even though the file was
                // written.
                if (StyleSheetManager.StyleSheetSaved != null)
                {
                    StyleSheetManager.StyleSheetSaved(null, new StyleSheetSavedEventArgs(styleSheet));
                }
            }
            catch (IOException)
            {
                // All four handlers show the same error dialog and return normally. Exception
                // types not listed here propagate to the caller.
                MessageBox.Show(string.Format(DocToHelpUI.Properties.Resources.sCannotSaveFile, filename), DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (ArgumentException)
            {
                MessageBox.Show(string.Format(DocToHelpUI.Properties.Resources.sCannotSaveFile, filename), DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show(string.Format(DocToHelpUI.Properties.Resources.sCannotSaveFile, filename), DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Security.SecurityException)
            {
                MessageBox.Show(string.Format(DocToHelpUI.Properties.Resources.sCannotSaveFile, filename), DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            } 
        }

        /// <summary>
        /// Setting this changes which rules AddStylesFromMinStyleSheet copies; the next
        /// RefreshMinStyleSheet call overwrites it again.
        /// </summary>
        public static StyleSheet MinStyleSheet
        {
            get { return StyleSheetManager._minStyleSheet; }

            set { StyleSheetManager._minStyleSheet = value; }
        }

        /// <summary>
        /// Updates all target CSSs in the document if the source CSS was changed.
        /// </summary>
        public static void Change(D2HProject project)
        {
            if (project == null)
            {
                return;
            }

            // Without a default stylesheet, path is empty and defaultStyleSheet stays null, so any
            // target collected below is later given a null parent.
            D2HDocument defaultSourceDocument = project.Properties.DefaultStyleSheet;
            string path = defaultSourceDocument != null ? project.GetStyleSheetPath(defaultSourceDocument.FileName, true, true, false) : "";
            StyleSheet defaultStyleSheet = defaultSourceDocument != null ? Load(path) : null;
            List<StyleSheet> list = new List<StyleSheet>();

            for (int i = 0; i < project.StyleSheets.Count; i++)
            {
                // Sheets whose file does not exist are skipped without notice.
                if (File.Exists(project.StyleSheets[i].FileName))
                {
                    path = project.GetStyleSheetPath(project.StyleSheets[i].FileName, true, true, false);
                    StyleSheet styleSheet = Load(path);

                    // Only Target sheets are considered. The walk climbs past intermediate
                    // non-source parents until the current sheet's parent is a Source sheet or
                    // absent, so the sheet checked and later reparented is the topmost such
                    // ancestor. Example: T1 → T2 → S_old stops at T2, whose parent is S_old.
                    if (styleSheet.Type == StyleSheetTypes.Target)
                    {
                        while (styleSheet.ParentStyleSheet != null && styleSheet.ParentStyleSheet.Type != StyleSheetTypes.Source)
                        {
                            styleSheet = styleSheet.ParentStyleSheet as StyleSheet;
                        }

                        // A sheet is collected when exactly one of its parent and the default is
                        // null, or when both exist and the parent does not Equal the freshly
                        // loaded default; when both are null nothing happens. Because
                        // defaultStyleSheet comes from a separate Load, the result depends on how
                        // StyleSheet.Equals compares two independently loaded objects.
                        if (styleSheet.ParentStyleSheet != null || defaultSourceDocument != null)
                        {
                            if ((styleSheet.ParentStyleSheet != null && defaultSourceDocument == null) || (styleSheet.ParentStyleSheet == null && defaultSourceDocument != null)
                                || !styleSheet.ParentStyleSheet.Equals(defaultStyleSheet))
                            {
                                list.Add(styleSheet);
                            }
                        }
                    }
                }
            }

            if (list.Count > 0)
            {
                // One confirmation covers every collected sheet; answering No leaves all files
                // untouched.
                if (MessageBox.Show(DocToHelpUI.Properties.Resources.sUpdateBaseCSSInAllTargetCSS, DocToHelpUI.Properties.Resources.sApplicationName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Each collected sheet gets the default as its new parent and is saved.
                        // Saving rewrites its @import line to a URL relative to the sheet's own
                        // file.
                        list[i].SetParentStyleSheet(defaultStyleSheet);

                        Save(list[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Searches for StyleSheet in the source StyleSheets member that derived from the given styleRule.
        /// </summary>
        internal static StyleSheet GetStyleSheetForStyleOverriding(IStyleSheetsProvider provider, StyleRule styleRule)
        {
            // Returns the first provider sheet, in enumeration order, that has the rule's own
            // sheet as a proper ancestor. The search starts at each sheet's parent, so a sheet
            // that directly holds the rule does not match itself. The object casts make the
            // comparison by reference. A null rule or no match gives null.
            if (styleRule != null)
            {
                StyleSheet parent;
                foreach (StyleSheet styleSheet in provider.GetStyleSheets())
                {
                    parent = styleSheet.ParentStyleSheet as StyleSheet;
                    while (parent != null && (object)parent != (object)styleRule.ParentStyleSheet)
                    {
                        parent = parent.ParentStyleSheet as StyleSheet;
                    }
                    if (parent != null) //contains StyleRule
                    {
                        return styleSheet;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the style sheet in which a new style should be created.
        /// Searches for the StyleSheet in the source StyleSheets member that have Source type
        /// and is not read-only and is derived from default CSS given by the StyleSheetsManager.DefaultStyleSheet.
        /// </summary>
        internal static StyleSheet GetStyleSheetForCreatingNewStyle(IStyleSheetsProvider provider)
        {
            // A search runs only when the default sheet is protected. Otherwise, or when no sheet
            // qualifies, the default itself is returned, and a null provider gives null.
            if (provider != null && provider.DefaultStyleSheet != null && provider.DefaultStyleSheet.IsProtected)
            {
                StyleSheet parent, nearestWritable;
                foreach (StyleSheet styleSheet in provider.GetStyleSheets())
                {
                    parent = styleSheet.ParentStyleSheet as StyleSheet;
                    // nearestWritable starts as the provider sheet when it is unprotected;
                    // otherwise it becomes the first unprotected ancestor met below the default.
                    // Example: A(protected) → B(unprotected) → Default yields B, while a protected
                    // A directly under Default yields no candidate and the next sheet is tried.
                    nearestWritable = styleSheet.IsProtected ? null : styleSheet;

                    while (parent != null && !parent.Equals(provider.DefaultStyleSheet))
                    {
                        if (nearestWritable == null && !parent.IsProtected)
                        {
                            nearestWritable = parent;
                        }
                        parent = parent.ParentStyleSheet as StyleSheet;
                    }

                    // A non-null parent here means the walk reached the default, so only sheets
                    // derived from it qualify; chains that end without reaching it are skipped.
                    if (parent != null && nearestWritable != null) //contains StyleRule
                    {
                        return nearestWritable;
                    }
                }
            }

            return provider != null ? provider.DefaultStyleSheet : null;
        }

        /// <summary>
        /// Returns true at once when the team layer reports the file as modifiable. Otherwise it
        /// tries a check-out: false with a warning when no enabled check-out operation exists,
        /// false when the user declines, and otherwise the result of executing it. A null project
        /// or sheet gives false without any dialog.
        /// </summary>
        internal static bool CanModifyStyleSheet(D2HProject project, StyleSheet styleSheet)
        {
            if (project == null || styleSheet == null)
            {
                return false;
            }

            string filename = styleSheet.FileName;
            if (project.Team.CanModify(filename))
            {
                return true;
            }

            C1.D2H.Multiuser.VersionControl.ICheckOut checkOutOp = project.Team.GetFileOperation<C1.D2H.Multiuser.VersionControl.ICheckOut>(filename, false);
            if (checkOutOp == null || !checkOutOp.Enabled)
            {
                MessageBox.Show(string.Format(DocToHelpUI.Properties.Resources.sCannotCheckOutAndEditCSS, styleSheet.ToString()),
                    DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (MessageBox.Show(string.Format(DocToHelpUI.Properties.Resources.sCheckOutCSSandContinue, styleSheet.ToString()),
                DocToHelpUI.Properties.Resources.sApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)
                    == DialogResult.No)
            {
                return false;
            }
            if (!project.Team.Execute(null, new C1.D2H.Multiuser.VersionControl.IVersionControlOperation[] { checkOutOp }))
            {
                return false;
            }
            return true;
        }

        internal static void AddStylesFromMinStyleSheet(StyleSheet styleSheet)
        {
            // Copies each rule of the minimal sheet whose selector the target lacks, as judged by
            // GetStyleRule with true as its second argument. Selectors the target already has keep
            // their own definitions.
            if (MinStyleSheet != null && styleSheet != null)
            {
                StyleRule marginRule;
                for (int i = 0; i < MinStyleSheet.CssRules.Count; i++)
                {
                    marginRule = MinStyleSheet.CssRules[i] as StyleRule;
                    if (styleSheet.GetStyleRule(marginRule.SelectorText, true) == null)
                    {
                        StyleRule rule = new StyleRule(marginRule.SelectorText, marginRule.Style, styleSheet, marginRule.StyleType);
                        // IsRuntime keeps these copies out of the XML and the CSS that SaveAs
                        // writes, so they exist only in memory. Gallery visibility follows
                        // IsStyleTag.
                        rule.IsRuntime = true;
                        rule.ShowInGallery = rule.IsStyleTag();
                        styleSheet.AddStyleRule(rule);
                    }
                }
            }
        }

        /// <summary>
        /// Returns flat list of source style rules derived from root CSS by excluding source base CSS rules.
        /// </summary>
        /// <param name="providerStyleSheets">Style sheets of the provider.</param>
        public static List<StyleRule> GetFlatStyleList(StyleSheet[] providerStyleSheets)
        {
            //make flat list of style sheets derived from root-base style sheet scanning them starting from leaf.
            //1-st level child CSS, 2-nd level child CSS, base CSS
            List<StyleSheet> styleSheetList = new List<StyleSheet>();
            // Each provider sheet adds itself and its ancestors until it meets null or a sheet
            // already listed, so shared ancestors appear once. Example: leaves L1 → P → B and L2 →
            // P give [L1, P, B, L2].
            for (int i = 0; i < providerStyleSheets.Length; i++)
            {
                StyleSheet styleSheet = providerStyleSheets[i];
                while (styleSheet != null && !styleSheetList.Contains(styleSheet))
                {
                    styleSheetList.Add(styleSheet);
                    styleSheet = styleSheet.ParentStyleSheet as StyleSheet;
                }
            }

            //make flat list of style rules joining CSS rules(styles) from style sheets
            List<StyleRule> flatStyleList = new List<StyleRule>();
            for (int i = 0; i < styleSheetList.Count; i++)
            {
                StyleSheet styleSheet = styleSheetList[i];
                // Declaring the loop variable as StyleRule casts each entry of CssRules. Rules
                // keep the sheet order above and their order within each sheet.
                foreach (StyleRule styleRule in styleSheet.CssRules)
                {
                    flatStyleList.Add(styleRule);
                }
            }

            styleSheetList.Clear();

            //collect the source rules of the rules from the flat list
            List<StyleRule> usedRules = new List<StyleRule>();
            for (int i = 0; i < flatStyleList.Count; i++)
            {
                // Collects each rule's base-file parent once; the loop body runs at most once per
                // rule, because the added rule then satisfies Contains.
                StyleRule styleRule = flatStyleList[i].ParentStyleRuleFromBaseFile as StyleRule;
                while (styleRule != null && !usedRules.Contains(styleRule))
                {
                    usedRules.Add(styleRule);
                }
            }

            //remove source rule from the flat list
            for (int i = 0; i < usedRules.Count; i++)
            {
                // List.Remove matches with Equals and drops only the first occurrence. Example: a
                // child h1 whose base-file parent is base h1 stays and base h1 is removed, while a
                // base rule that nothing points to stays.
                flatStyleList.Remove(usedRules[i]);
            }
            usedRules.Clear();

            return flatStyleList;
        }

        /// <summary>
        /// Converts all settings that represented in style sheet into XML text representation.
        /// </summary>
        /// <param name="styleSheet">Style sheet object that have to be represented in XML format.</param>
        /// <returns>XML style sheet in text representation.</returns>
        private static string GetXmlInfoFromStyleSheet(ICssStyleSheet styleSheet)
        {
            // Writes four-space-indented XML into a StringBuilder; SaveAs places the result inside
            // a CSS comment.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.ConformanceLevel = ConformanceLevel.Document;
            settings.Encoding = Encoding.UTF8;
            settings.IndentChars = "    ";
            settings.Indent = true;
            StringBuilder xmlData = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xmlData, settings))
            {
                writer.WriteStartDocument();
                writer.WriteComment("Generated by Doc-To-Help");
                // The root is stylesheet with prefix d2h in namespace urn:stylesheet. The
                // protection and hidden attributes appear only when true, written through
                // bool.ToString as "True"; type is omitted for None.
                writer.WriteStartElement("d2h", "stylesheet", "urn:stylesheet");

                if (styleSheet.IsProtected)
                {
                    writer.WriteAttributeString("protection", styleSheet.IsProtected.ToString());
                }
                if (styleSheet.IsHidden)
                {
                    writer.WriteAttributeString("hidden", styleSheet.IsHidden.ToString());
                }

                if (styleSheet.Type != StyleSheetTypes.None)
                {
                    writer.WriteAttributeString("type", styleSheet.Type == StyleSheetTypes.Source ? "Source" : "Target");
                }

                bool isSourceStyleSheet = styleSheet.Type == StyleSheetTypes.Source;

                // Writes one style element per non-runtime rule, in CssRules order. derivedFrom
                // holds the parent rule's selector, overriddenProperties appears only for derived
                // rules with a non-empty value, and showInGallery and sortOrder appear only for
                // Source sheets.
                foreach (StyleRule styleRule in styleSheet.CssRules)
                {
                    if (styleRule.IsRuntime)
                    {
                        continue;
                    }
                    writer.WriteStartElement("style");
                    writer.WriteAttributeString("type", styleRule.StyleType.ToString());
                    writer.WriteAttributeString("selectorText", styleRule.SelectorText);

                    if (styleRule.ParentStyleRule != null)
                    {
                        writer.WriteAttributeString("derivedFrom", styleRule.ParentStyleRule.SelectorText);
                    }
                    writer.WriteAttributeString("styleGroup", styleRule.StyleGroup);

                    if (styleRule.ParentStyleRule != null && !string.IsNullOrEmpty(styleRule.OverriddenProperties))
                    {
                        writer.WriteAttributeString("overriddenProperties", styleRule.OverriddenProperties);
                    }

                    if (isSourceStyleSheet)
                    {
                        writer.WriteAttributeString("showInGallery", styleRule.ShowInGallery.ToString());
                        writer.WriteAttributeString("sortOrder", styleRule.SortOrder.ToString());
                    }

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
            }

            return xmlData.ToString();
        }
       
        /// <summary>
        /// Each non-runtime rule contributes its CssText on its own line; a null sheet gives an
        /// empty string.
        /// </summary>
        private static string GetCssTextFromStyleSheet(StyleSheet styleSheet)
        {
            StringBuilder styleSheetCssText = new StringBuilder();
            
            if (styleSheet != null)
            {
                foreach (StyleRule styleRule in styleSheet.CssRules)
                {
                    if (styleRule.IsRuntime)
                    {
                        continue;
                    }
                    styleSheetCssText.AppendLine(styleRule.CssText);
                }
            }

            return styleSheetCssText.ToString();
        }

        private static string GetImportRuleFromStyleSheet(StyleSheet styleSheet)
        {
            string parentStyleSheetPath = null;            
            // Both FileName values must be absolute paths, or the Uri constructor throws.
            // MakeRelativeUri gives a URL relative to the sheet's file, and UrlDecode turns
            // escapes such as %20 back into characters. Example: sheet C:\docs\target\a.css with
            // parent C:\docs\base.css gives @import url("../base.css").
            if (styleSheet != null && styleSheet.ParentStyleSheet != null)
            {                
                parentStyleSheetPath = styleSheet.ParentStyleSheet.FileName;
                // Make relative URL from absolute path
                Uri styleSheetUri = new Uri(styleSheet.FileName, UriKind.Absolute);
                Uri parentStyleSheetUri = new Uri(parentStyleSheetPath, UriKind.Absolute);
                parentStyleSheetPath = styleSheetUri.MakeRelativeUri(parentStyleSheetUri).ToString();
                parentStyleSheetPath = System.Web.HttpUtility.UrlDecode(parentStyleSheetPath);
            }

            if (!string.IsNullOrEmpty(parentStyleSheetPath))
            {
                return string.Format("@import url(\"{0}\");", parentStyleSheetPath);
            }

            // No parent, or an empty relative path, yields an empty string, which SaveAs still
            // appends as a blank line.
            return string.Empty;
        }
    }
}
