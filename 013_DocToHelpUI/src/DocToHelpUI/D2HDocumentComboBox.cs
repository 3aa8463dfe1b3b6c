/*
 * Lets the user pick one of a project's style sheets or Word templates from a drop-down list, or
 * choose an entry that adds a new one. Setting Project, or changing ShowStyleSheets, calls
 * Populate. Populate lists a none entry, an add entry and then the wrappers built by
 * GetDocumentList. When the selection changes, OnSelectedValueChanged either runs AddDocument for
 * the add entry or stores the selected document in Tag. AddDocument puts that Tag value back when
 * the user cancels or is warned. IsSource filters style sheets by their source or target type, and
 * InitialDir keeps the folder of the last added file for the template file dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using CSSEditor;
using CSSEditor.CSSModel;

namespace DocToHelpUI
{
    /// <summary>
    /// ComboBox used to select a template or a style sheet of a project.
    /// Displays a dropdown with the list of templates or style sheets, as well as an option to
    /// add a new template or style sheet.
    /// </summary>
    [ToolboxItem(false)]
    public class D2HDocumentComboBox : ComboBox
    {
        private D2HProject _project;
        /// <summary>
        /// True lists style sheets and false lists templates; it picks the items shown, the branch
        /// taken by AddDocument and the default folder chosen by InitialDir.
        /// </summary>
        private bool _css;
        /// <summary>
        /// When true, only style sheets that are not of target type are listed or accepted; when
        /// false, those of source type are excluded.
        /// </summary>
        private bool _isSource;
        /// <summary>
        /// Empty or null means InitialDir picks a default folder the next time it is read.
        /// </summary>
        private string _initialDir;

        /// <summary>
        /// Initializes a new D2HDocumentComboBox instance.
        /// </summary>
        public D2HDocumentComboBox()
        {
            // DropDownList stops the user typing text, so every value is one of the listed
            // entries, and the add entry can work as a command.
            DropDownStyle = ComboBoxStyle.DropDownList;
            _css = true;
            _isSource = true;
        }

        /// <summary>
        /// Gets or sets whether the style sheets are source or target style sheets.
        /// </summary>
        /// <preliminary/>
        [DefaultValue(true)]
        public bool IsSource
        {
            get
            {
                return _isSource;
            }
            set
            {
                _isSource = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the documents are style sheets or templates.
        /// </summary>
        /// <preliminary/>
        [DefaultValue(true)]
        public bool ShowStyleSheets
        {
            get
            {
                return _css;
            }
            set
            {
                // Repopulating clears Items and with it the current selection, so it is done only
                // when the value really changes.
                if (_css != value)
                {
                    _css = value;
                    Populate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the <b>D2HProject</b> whose <b>Project.Templates</b>
        /// or <b>Project.StyleSheets</b> collection should be used to populate the available selections.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public D2HProject Project
        {
            get
            {
                return _project;
            }
            set
            {
                // Populate runs even when the same project is assigned again, so any current
                // selection is dropped.
                _project = value;
                Populate();
            }
        }

        /// <summary>
        /// Gets  or sets the  selected <b>D2HDocument</b> in the combobox.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public D2HDocument SelectedDocument
        {
            get
            {
                // The none and add entries are plain strings rather than wrappers, so selecting
                // either one gives null.
                D2HDocumentWrapper wrapper = SelectedItem as D2HDocumentWrapper;
                if (wrapper == null)
                    return null;
                return wrapper.Document;
            }
            set
            {
                if (value == null)
                {
                    // Null is mapped to the none entry by matching the same resource string that
                    // Populate added.
                    SelectedItem = Properties.Resources.sNone;
                    return;
                }
                // Matches on the wrapped document; if no wrapper holds it, the selection is left
                // as it was.
                for (int i = 0; i < Items.Count; i++)
                {
                    D2HDocumentWrapper wrapper = Items[i] as D2HDocumentWrapper;
                    if (wrapper != null && wrapper.Document == value)
                    {
                        SelectedItem = Items[i];
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Initial directory used by parent's editor OpenFileDialog.
        /// </summary>
        public string InitialDir
        {
            get
            {
                // The default depends on _css at the time of the first read and is kept
                // afterwards, even if ShowStyleSheets changes later.
                if (string.IsNullOrEmpty(_initialDir))
                {
                    if (_css)
                        _initialDir = Const.Paths.DefaultCSSFilesPath;
                    else
                        _initialDir = Const.Paths.MSWordTemplates;
                }
                // A folder that no longer exists is reset to empty, so callers get an empty string
                // and the next read chooses the default again.
                if (Directory.Exists(_initialDir) == false)
                    _initialDir = string.Empty;
                return _initialDir;
            }
            set
            {
                _initialDir = value;
            }
        }

        /// <summary>
        /// Populates the combobox with the D2HDocument objects currently
        /// in the project's <b>Project.Templates</b> or <b>Project.StyleSheets</b> collection.
        /// </summary>
        public void Populate()
        {
            Items.Clear();
            // Without a project the list stays empty, because GetDocumentList reads _project's
            // collections without checking it.
            if (_project != null)
            {
                // The order is fixed: the none entry first, then the add entry, then the
                // documents; OnSelectedValueChanged finds the add entry by comparing strings.
                Items.Add(Properties.Resources.sNone);
                Items.Add(_css ? Properties.Resources.sAddStyleSheet : Properties.Resources.sAddTemplate);
                foreach (D2HDocumentWrapper item in GetDocumentList())
                    Items.Add(item);
            }
        }

        /// <summary>
        /// Allows users to select a new template or style sheet and adds it to the documents collection.
        /// </summary>
        /// <returns>Returns the selected document.</returns>
        public D2HDocument AddDocument()
        {
            // Stays null when the user cancels, when a warning is shown, or when
            // AddDocument(string) finds that the file already belongs to the project.
            D2HDocument doc = null;
            if (_css)
            {
                StyleSheet styleSheet = AddStyleSheetForm.AddStyleSheet("", IsSource ? StyleSheetTypes.Source : StyleSheetTypes.Target);
                if (styleSheet != null)
                {
                    string msg = "";
                    // A sheet with no type takes the type this box is for; a sheet of the opposite
                    // type is refused through msg.
                    if (styleSheet.Type == StyleSheetTypes.None)
                    {
                        if (_isSource)
                            styleSheet.Type = StyleSheetTypes.Source;
                        else
                            styleSheet.Type = StyleSheetTypes.Target;
                    }
                    else if (_isSource && styleSheet.Type == StyleSheetTypes.Target)
                        msg = Properties.Resources.sCannotUseTargetAsSourceCSS;
                    else if (!_isSource && styleSheet.Type == StyleSheetTypes.Source)
                        msg = Properties.Resources.sCannotUseSourceAsTargetCSS;
                    if (string.IsNullOrEmpty(msg))
                    {
                        // If the file is already in the project and shown in this list, the pick
                        // is a duplicate and the user is warned; if it is not shown, the project's
                        // own document is returned with no warning.
                        if (_project.StyleSheets.Contains(styleSheet.FileName))
                        {
                            for (int i = 0; i < Items.Count; i++)
                            {
                                D2HDocumentWrapper x = Items[i] as D2HDocumentWrapper;
                                // File names are compared without regard to case, so two spellings
                                // of the same path that differ only in case count as one file.
                                if (x != null && string.Compare(x.Document.FileName, styleSheet.FileName, true) == 0)
                                {
                                    doc = x.Document;
                                    break;
                                }
                            }
                            if (doc != null)
                                msg = string.Format(Properties.Resources.sStyleSheetAlreadyInProject, Path.GetFileName(styleSheet.FileName));
                            else
                                doc = _project.StyleSheets.Find(styleSheet.FileName);
                        }
                        else
                            doc = AddDocument(styleSheet.FileName);
                    }
                    // Any warning restores the previous selection and returns before the sheet is
                    // saved.
                    if (!string.IsNullOrEmpty(msg))
                    {
                        MessageBox.Show(msg, Properties.Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Tag holds the document from the last ordinary selection, so this moves
                        // the box off the add entry and back to that document.
                        SelectedDocument = this.Tag as D2HDocument;
                        return null;
                    }

                    // Saving runs only after the sheet is accepted, so a type given to it above is
                    // written to its file.
                    StyleSheetManager.Save(styleSheet);
                }
                else
                    SelectedDocument = this.Tag as D2HDocument;
            }
            else
            {
                // show dialog
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    if (Project.WordVersion < 12)
                        dlg.Filter = Properties.Resources.sFilterTemplateOld;
                    else
                        dlg.Filter = Properties.Resources.sFilterTemplate;
                    string s = InitialDir;
                    if (string.IsNullOrEmpty(s) == false)
                        dlg.InitialDirectory = s;
                    // Only an OK result with a project set adds the file; any other outcome
                    // restores the previous selection.
                    if (dlg.ShowDialog() == DialogResult.OK && Project != null)
                    {
                        doc = AddDocument(dlg.FileName);
                    }
                    else
                        SelectedDocument = this.Tag as D2HDocument;
                }
            }
            return doc;
        }

        /// <summary>
        /// Gets list of documents for particular <see cref="D2HDocument"/> type.
        /// </summary>
        /// <returns>Returns list of documents.</returns>
        public D2HDocumentWrapper[] GetDocumentList()
        {
            List<D2HDocumentWrapper> list = new List<D2HDocumentWrapper>();
            if (_css)
            {
                // keep track of names
                Dictionary<string, int> dic = new Dictionary<string, int>();
                // Style sheets are shown by file name only; when the file exists it is loaded, its
                // type is corrected, and sheets of the other type are skipped; sheets whose file
                // is missing are always listed.
                foreach (D2HDocument item in _project.StyleSheets.GetSortedItems())
                {
                    string name = Path.GetFileName(item.Name);
                    // do not show style sheets of the other type (source/target)
                    if (File.Exists(item.FileName))
                    {
                        StyleSheet css = StyleSheetManager.Load(item.FileName, true);
                        // The correction runs before the filter, so a sheet's role in the project
                        // decides which list it appears in, not only the type stored in its file.
                        CorrectStyleSheetType(css, item);
                        if ((_isSource && css.Type == StyleSheetTypes.Target) || (!_isSource && css.Type == StyleSheetTypes.Source))
                            continue;
                    }
                    // keep track here
                    if (!dic.ContainsKey(name))
                        dic[name] = 1;
                    else
                        dic[name]++;
                    list.Add(new D2HDocumentWrapper(item, name));
                }
                // Names shown more than once are given longer names: for example, two items with
                // Names "a\style.css" and "b\style.css" share the short name "style.css", so each
                // shows its full Name.
                for (int i = 0; i < list.Count; i++)
                {
                    if (dic[list[i].Name] > 1)
                    {
                        string name = list[i].Document.Name;
                        // If Name is already a bare file name, the full path is resolved instead,
                        // and the entry shows its parent folder plus the file name, such as
                        // "themes\style.css" for a path ending in themes\style.css.
                        if (name == list[i].Name)
                        {
                            // path we may not have
                            name = _project.GetStyleSheetPath(name, true, false, false);
                            name = Path.Combine(Path.GetFileName(Path.GetDirectoryName(name)), Path.GetFileName(name));
                        }
                        list[i].Name = name;
                    }
                }
                dic.Clear();
            }
            else
            {
                // Templates are listed by their ToString text, with no type filter and no handling
                // of duplicate names.
                foreach (D2HDocument item in _project.Templates.GetSortedItems())
                {
                    list.Add(new D2HDocumentWrapper(item, item.ToString()));
                }
            }
            return list.ToArray();
        }

        #region Events

        /// <summary>
        /// Gets called when selected value has changed, overridden by D2HDocumentComboBox.
        /// </summary>
        /// <param name="e">Parameters</param>
        protected override void OnSelectedValueChanged(EventArgs e)
        {
            // here we decide what to do about the selection
            if (object.Equals(SelectedItem, Properties.Resources.sAddTemplate) || object.Equals(SelectedItem, Properties.Resources.sAddStyleSheet))
            {
                // show dialog and add if needed
                AddDocument();
            }
            else
                this.Tag = SelectedDocument;
        }

        #endregion

        #region Helper

        /// <summary>
        /// Returns fileName relative to baseDirectory when the file's folder lies inside it; with
        /// an empty base, or a folder outside it, fileName is returned unchanged.
        /// </summary>
        private string GetDocumentName(string fileName, string baseDirectory)
        {
            // strip from parent directory if possible
            if (!string.IsNullOrEmpty(baseDirectory))
            {
                string dir = Path.GetDirectoryName(fileName);
                if (C1.Util.IO.IO.IsInsideDirectory(baseDirectory, dir))
                    fileName = C1.Util.IO.IO.GetRelativePath(fileName, baseDirectory);
            }
            return fileName;
        }

        /// <summary>
        /// Searches all of the project's documents, not just the current kind, and adds the file to
        /// the style sheet or template collection only when it is absent. It returns the new
        /// document, or null if the file was already there, and in both cases it selects the
        /// project's document.
        /// </summary>
        private D2HDocument AddDocument(string filename)
        {
            D2HDocument doc = null;
            D2HDocument existing = _project.Documents.Find(filename);

            // add new template before
            if (existing == null)
            {
                D2HDocumentCollection docs = _css ? _project.StyleSheets : _project.Templates;
                doc = existing = docs.Add(filename);
                // Must run before SelectedDocument is set, because the selection search only finds
                // wrappers that are already in Items.
                Populate();
            }
            // select it
            SelectedDocument = existing;
            // Keeps the folder of this file so the next template dialog opens there.
            InitialDir = Path.GetDirectoryName(filename);
            return doc;
        }

        /// <summary>
        /// The project's default style sheet is forced to source type, and any sheet used by a
        /// target is forced to target type; each change is saved to the file at once, and sheets
        /// with neither role are left alone.
        /// </summary>
        private void CorrectStyleSheetType(StyleSheet styleSheet, D2HDocument doc)
        {
            if (_project.Properties.DefaultStyleSheet == doc && styleSheet.Type != StyleSheetTypes.Source)
            {
                styleSheet.Type = StyleSheetTypes.Source;
                StyleSheetManager.Save(styleSheet);
            }
            else if (_project.Properties.DefaultStyleSheet != doc)
            {
                for (int i = 0; i < _project.Targets.Count; i++)
                {
                    if (_project.Targets[i].StyleSheet == doc && styleSheet.Type != StyleSheetTypes.Target)
                    {
                        styleSheet.Type = StyleSheetTypes.Target;
                        StyleSheetManager.Save(styleSheet);
                        break;
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Wraper class to maintain D2HDocument name.
    /// </summary>
    public class D2HDocumentWrapper
    {
        private string _name;
        private D2HDocument _document;
        public D2HDocumentWrapper()
        {
        }

        /// <summary>
        /// The name is display text kept apart from the document, so GetDocumentList can lengthen
        /// it to tell duplicates apart.
        /// </summary>
        public D2HDocumentWrapper(D2HDocument document, string name)
        {
            _document = document;
            _name = name;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public D2HDocument Document
        {
            get { return _document; }
            set { _document = value; }
        }

        /// <summary>
        /// The ComboBox shows an item's ToString result, so the entry's text is Name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
