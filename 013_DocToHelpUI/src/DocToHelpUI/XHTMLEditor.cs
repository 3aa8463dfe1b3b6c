/*
 * Hosts a C1Editor as the topic editor: it opens an XHTML file with the project's custom-element
 * description and its default, target and linked CSS, tracks dirty and read-only state, and
 * exposes formatting, list, table, style-rule and spell-check operations. Open, or OpenInQuickMode
 * later followed by SwitchToFullMode, fills _fileName, the style-sheet lists and the event
 * subscriptions that the other members and Dispose rely on. Many edits run inside an editor
 * transaction that commits on success or rolls back on an exception. Nested behaviour classes plug
 * into the editor's apply and check callbacks, and the nested spell checker mirrors the body as
 * plain text so a spelling dialog can address it by character offsets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;
using System.Drawing.Imaging;
using C1.D2H;

using C1.Win.C1Editor;
using C1.Win.C1Editor.Internal;
using C1.Win.C1Editor.Internal.HTML;
using C1.Win.C1Ribbon;

using CSSEditor.CSSModel;
using System.Windows.Forms;
using CSSEditor;
using System.Globalization;
using System.Text.RegularExpressions;
using DocToHelpUI.Properties;
using C1.Win.C1SpellChecker;
using System.Runtime.InteropServices;

namespace DocToHelpUI
{
    /// <summary>
    /// One control owns one C1Editor (_editor, created in InitializeComponent) plus its helpers:
    /// XHTMLSupport for D2HML markup, a TagNavigationBar, the D2HContextMenuStrip,
    /// D2HMLMarkerSupport and two spell checkers. The ISpellCheckableEditor members forward to the
    /// nested C1XHTMLEditorSpellChecker, whose text is a flattened copy of the body rather than the
    /// editor's own text.
    /// </summary>
    public class XHTMLEditor : BorderedUserControl, ISpellCheckableEditor
    {
        /// <summary>
        /// Raised with null arguments by RaiseDocumentDirtyChanged, which runs after each load and
        /// save and from SetDocumentDirty and CheckDirty.
        /// </summary>
        public event EventHandler DocumentDirtyChanged;
        /// <summary>
        /// Raised with null arguments near the end of Open and by SwitchToFullMode; OpenInQuickMode
        /// by itself does not raise it.
        /// </summary>
        public event EventHandler DocumentLoaded;
        /// <summary>
        /// Raised by OnSelectionChanged after the tag bar and the active-style display have been
        /// updated for the new selection.
        /// </summary>
        public event EventHandler SelectionChanged;
        /// <summary>
        /// Raised from the IsReadOnly setter whenever the flag actually changes.
        /// </summary>
        public event EventHandler DocumentReadOnlyChanged;
        /// <summary>
        /// Forwards the inner editor's LostFocus through OnFocusOut, with this control as the
        /// sender.
        /// </summary>
        public event EventHandler FocusOut;
        /// <summary>
        /// Raised only through OnTablePropertiesChanged.
        /// </summary>
        public event EventHandler TablePropertiesChanged;
        /// <summary>
        /// Raised by RaiseStyleEditorStateChanged, which the context menu's Formatting item calls.
        /// </summary>
        public event EventHandler StyleEditorStateChanged;

        /// <summary>
        /// False while Open or OpenInQuickMode is loading; set true only when one of them finishes,
        /// so it stays false after a failed LoadXml or a missing-file exception.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// Names handed to the editor's tag calls. The formatting entries are element names, so
        /// Bold is the strong element that ApplyTag, RemoveTag and IsTagApplied look for, and
        /// OrderedList and UnorderedList are the ol and ul names that CallListCommand compares by
        /// value.
        /// </summary>
        public static class Commands
        {
            internal static string Undo = "Undo";
            internal static string Redo = "Redo";
            internal static string Cut = "Cut";
            internal static string Copy = "Copy";
            internal static string Paste = "Paste";
            internal static string Bold = "strong";
            internal static string Italic = "em";
            internal static string Subscript = "sub";
            internal static string Superscript = "sup";
            internal static string OrderedList = "ol";
            internal static string UnorderedList = "ul";
            internal static string BigFont = "big";
            internal static string SmallFont = "small";
            internal static string RemoveFormat = "RemoveFormat";
            internal static string InsertHorizontalRule = "InsertHorizontalRule";
            internal static string PasteAsText = "PasteAsText";
        }
        /// <summary>
        /// Lowercase element-name lists. List.Contains is case-sensitive, so any name looked up
        /// here has to be lowercased first.
        /// </summary>
        internal static class XHTMLElementGroup
        {
            private const string _customXHTMLElements = "C1HConditional,C1HDropDownText,C1HExpandText,C1HGroup,C1HGroupInvisible,C1HGroupLink,C1HIndex,C1HIndexInvisible,C1HInlineDropDown,C1HInlineExpand,C1HInlinePopup,C1HJump,C1HKeywordLink,C1HLinkTag,C1HLinkTagInvisible,C1HPopup,C1HPopupText,C1HPopupTopicText,C1HTopicProperties,C1HVariable,GlossaryHeading,GlossaryHeadingNoAutoLinks,MidTopic,RelatedHead,WhatsThis";

            /// <summary>
            /// Built once from the comma list above after lowercasing, so an entry such as C1HJump
            /// is stored as c1hjump.
            /// </summary>
            public static readonly List<string> CustomXHTMLElements = new List<string>(_customXHTMLElements.ToLower().Split(new char[] { ',' }));

            /// <summary>
            /// Used with the list-item and table-content lists to decide where a paragraph style
            /// may go; del, ins and script appear both in this list and in the inline list.
            /// </summary>
            public static readonly List<string> BlockXHTMLElements = new List<string>(new string[] { "address", "blockquote", "del", "div", "dl", "fieldset", "form", "h1", "h2", "h3", "h4", "h5", "h6", "hr", "ins", "noscript", "ol", "p", "pre", "script", "table", "ul" });
            
            public static readonly List<string> InlineXHTMLElements = new List<string>(new string[] { "a", "abbr", "acronym", "b", "bdo", "big", "br", "button", "cite", "code", "del", "dfn", "em", "i", "img", "ins", "input", "label", "map", "kbd", "object", "q", "ruby", "samp", "script", "select", "small", "span", "strong", "sub", "sup", "textarea", "tt", "var" });
            
            public static readonly List<string> RemovingInlineTags = new List<string>(new string[] { "strong", "em", "b", "i", "big", "small", "sub", "sup", "span", "u", "s", "strike", "basefont", "font" });
            /// <summary>
            /// Together with BlockXHTMLElements and TableContentXHTMLElements these form the
            /// element set a paragraph style can target in CanStyleBeAppliedToTheXHTMLElement.
            /// </summary>
            public static readonly List<string> ListItemXHTMLElements = new List<string>(new string[] { "dd", "dt", "li" });
            public static readonly List<string> TableContentXHTMLElements = new List<string>(new string[] { "caption", "col", "colgroup", "tbody", "td", "tfoot", "th", "thead", "tr" });
        }
        /// <summary>
        /// Apply behaviour used by FontBold and FontItalic in Transitional documents. Besides
        /// letting the editor insert its style, it writes the same CSS declaration into the style
        /// attribute of classed inline elements inside the formatted node, because an inline style
        /// attribute outranks the rules that the class brings in.
        /// </summary>
        private class ApplyStyleToInlineTagsWithClass : IApplyStyleBehaviour
        {
            private C1Editor _editor;
            private XmlNamespaceManager _nsManager;
            private string _style;

            public ApplyStyleToInlineTagsWithClass(C1Editor editor, string style)
            {
                _editor = editor;
                _nsManager = new XmlNamespaceManager(_editor.Document.NameTable);
                // The prefix is bound to the root's namespace; the class query in StyleApplying
                // uses an unprefixed * test, which matches elements in any namespace.
                _nsManager.AddNamespace("xhtml", _editor.Document.DocumentElement.NamespaceURI);
                _style = style;
            }

            #region IApplyStyleBehaviour Members

            public void AfterApplying() { }

            public void BeforeApplying() { }

            public void OnValidate(ref bool validate) { }

            public void StyleApplied(XmlNode node, ApplyStyleAction action) { }

            /// <summary>
            /// Sets the action to Insert on every call, then for a non-text node visits the node
            /// and each descendant that carries a class attribute and, for the inline ones, puts
            /// _style in front of any existing style value. Example: with _style font-weight:bold;
            /// an inline span of class note and style color:red ends with style
            /// font-weight:bold;color:red.
            /// </summary>
            public void StyleApplying(XmlNode node, ref ApplyStyleAction action)
            {
                action = ApplyStyleAction.Insert;
                if (node != null && !XmlNodeHelper.IsTextNode(node))
                {
                    XmlNodeList nodes = node.SelectNodes("descendant-or-self::*[attribute::class]", _nsManager);
                    foreach (XmlNode n in nodes)
                    {
                        // IsInlineElement gets the raw node name; block elements with a class keep
                        // their style attribute unchanged.
                        if (_editor.IsInlineElement(n.Name) && n.Attributes != null)
                        {
                            XmlAttribute a = n.Attributes.GetNamedItem("style") as XmlAttribute;
                            if (a == null)
                            {
                                a = n.OwnerDocument.CreateAttribute("style");
                                a.Value = _style;
                                n.Attributes.Append(a);
                            }
                            else
                            {
                                a.Value = _style + (a.Value == null ? string.Empty : a.Value);
                            }
                        }
                    }
                }
            }

            #endregion
        }
        /// <summary>
        /// Behaviour for the span pass when bold is turned off in a Transitional document.
        /// StyleApplying decides whether the editor's proposed action is kept or replaced by
        /// Insert, and StyleApplied writes font-weight:normal onto each node it is called for.
        /// </summary>
        private class ApplyNoBoldStyle : IApplyStyleBehaviour
        {
            private C1Editor _editor;
            public ApplyNoBoldStyle(C1Editor editor) { _editor = editor; }

            #region IApplyStyleBehaviour Members

            public void AfterApplying() { }

            public void BeforeApplying() { }

            public void OnValidate(ref bool validate) { }

            /// <summary>
            /// Runs for each node the behaviour applied to. XmlAttributeCollection.Append replaces
            /// an attribute of the same name, so the node ends up with exactly font-weight:normal;
            /// as its style, and earlier declarations in that attribute are dropped.
            /// </summary>
            public void StyleApplied(XmlNode node, ApplyStyleAction action)
            {
                XmlAttribute style = node.OwnerDocument.CreateAttribute("style");
                style.Value = "font-weight:normal;";
                node.Attributes.Append(style);
            }

            /// <summary>
            /// The editor's proposed action is copied to act and then overwritten with Insert. Only
            /// a proposed Remove or Replace is examined, and it is restored when the element it
            /// concerns (the parent for Remove, the node itself for Replace) still computes to
            /// weight 700.
            /// </summary>
            public void StyleApplying(XmlNode node, ref ApplyStyleAction action)
            {
                XmlNode n = null;
                ApplyStyleAction act = action;
                action = ApplyStyleAction.Insert;
                switch (act)
                {
                    case ApplyStyleAction.Remove: n = node.ParentNode; break;
                    case ApplyStyleAction.Replace: n = node; break;
                    default: return;
                }
                while (n != null && !(n is XmlElement)) n = n.ParentNode;
                if (n != null)
                {
                    HTMLCurrentStyle style = new HTMLCurrentStyle(_editor, n);
                    // 700 is the numeric weight this file treats as bold; the FontBold getter uses
                    // the same test.
                    if (style != null && string.Equals(style.FontWeight, "700")) action = act;
                }
            }

            #endregion
        }

        /// <summary>
        /// Counterpart of ApplyNoBoldStyle for italics: the same action rule, tested against a
        /// computed font-style of italic compared case-insensitively, and StyleApplied writes
        /// font-style:normal;.
        /// </summary>
        private class ApplyNoItalicStyle : IApplyStyleBehaviour
        {
            private C1Editor _editor;
            public ApplyNoItalicStyle(C1Editor editor) { _editor = editor; }

            #region IApplyStyleBehaviour Members

            public void AfterApplying() { }

            public void BeforeApplying() { }

            public void OnValidate(ref bool validate) { }

            public void StyleApplied(XmlNode node, ApplyStyleAction action)
            {
                XmlAttribute style = node.OwnerDocument.CreateAttribute("style");
                style.Value = "font-style:normal;";
                node.Attributes.Append(style);
            }

            public void StyleApplying(XmlNode node, ref ApplyStyleAction action)
            {
                XmlNode n = null;
                ApplyStyleAction act = action;
                action = ApplyStyleAction.Insert;
                switch (act)
                {
                    case ApplyStyleAction.Remove: n = node.ParentNode; break;
                    case ApplyStyleAction.Replace: n = node; break;
                    default: return;
                }
                while (n != null && !(n is XmlElement)) n = n.ParentNode;
                if (n != null)
                {
                    HTMLCurrentStyle style = new HTMLCurrentStyle(_editor, n);
                    if (style != null && string.Equals(style.FontStyle, "italic", StringComparison.OrdinalIgnoreCase))
                        action = act;
                }
            }

            #endregion
        }

        /// <summary>
        /// The order matters: InitializeComponent creates _editor, which every later line
        /// configures, and InitD2HMLStyles fills _dialogTypes before any caller can reach
        /// DialogTypes. The context menu is built before D2HMLMarkerSupport because that helper
        /// receives it.
        /// </summary>
        public XHTMLEditor()
        {
            InitializeComponent();
            InitD2HMLStyles();

            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Dock = DockStyle.Fill;

            _viewMode = XHTMLEditorViewModes.Design;
            _support = new XHTMLSupport(_editor);
            // Changes reported by the D2HML support layer mark the document dirty in the same way
            // as direct edits.
            _support.DocumentChanged += (sender, e) => SetDocumentDirty();

            _editorCSS = string.Empty;

            _tagNavBar = new TagNavigationBar(this);

            // One-shot warning timer: stopped here, started by RaiseDocumentDirtyChanged when a
            // read-only document becomes dirty, and dropped by OnReadOnlyTimerTick after its first
            // tick 100 ms later.
            _readOnlyTimer = new System.Windows.Forms.Timer();
            _readOnlyTimer.Interval = 100;
            _readOnlyTimer.Stop();
            _readOnlyTimer.Tick += new EventHandler(OnReadOnlyTimerTick);

            _contextMenuStrip = new D2HContextMenuStrip(this);

            _editor.ApplicationName = Properties.Resources.sApplicationName;
            _editor.WordWrap = false;
            _editor.Mode = EditorMode.Design;

            // The application's own editor forms replace the editor's default dialogs for links,
            // bookmarks, images, Flash movies and table parts.
            _editor.CustomDialogs.BookmarkDialog = new BookmarkEditorForm();
            _editor.CustomDialogs.HyperlinkDialog = new HyperlinkEditorForm();
            _editor.CustomDialogs.ImageDialog = new ImageEditorForm();
            _editor.CustomDialogs.FlashMovieDialog = new FlashMovieEditorForm();
            _editor.CustomDialogs.TableCellDialog = new CellEditorForm();
            _editor.CustomDialogs.TableColumnDialog = new ColumnEditorForm();
            _editor.CustomDialogs.TableDialog = new TableEditorForm();
            _editor.CustomDialogs.TableRowDialog = new RowEditorForm();

            // An empty extension set until a file is opened; Open, OpenInQuickMode and
            // OnProjectStylesChanged replace it with the project's description built by
            // LoadStyles.
            _editor.XmlExtensions = "<custom-elements></custom-elements>";
            _editor.XhtmlType = XhtmlType.Transitional;

            // Edits in the editor mark the document dirty and refresh the selection display; a
            // head change also reloads the style sheets.
            _editor.DocumentChangedInt += new DocumentChangedEventHandler(_altEditor_OnBrowserChanged);
            _editor.SelectionChanged += this.OnSelectionChanged;
            ((Control)_editor).ContextMenuStrip = _contextMenuStrip;
            _editor.BeforeModeChange += new BeforeModeChangeEventHandler(OnBeforeEditorModeChanged);
            _editor.ModeChanged += this.OnEditorModeChanged;
            ((Control)_editor).LostFocus += this.OnFocusOut;
            // BeforeSave can cancel saving an unnamed or read-only document, and AfterSave clears
            // the dirty flag; SaveAs detaches both while it writes a copy.
            _editor.BeforeSave += this.OnBeforeSave;
            _editor.AfterSave += this.OnSave;
            _editor.TransactionCommitted += this.OnTransactionCommitted;

            _markerSupport = new D2HMLMarkerSupport(this, _editor, _contextMenuStrip);
            // Offset-based checker used by the ISpellCheckableEditor members; the active checker
            // used by the context menu is created separately by InitializeActiveSpellChecker.
            _spellChecker = new C1XHTMLEditorSpellChecker(_editor);
        }
        
        /// <summary>
        /// Owned helpers and the project and StyleSheetManager subscriptions are released whatever
        /// the value of disposing, because those events hold delegates to this control's handlers;
        /// only the style-sheet lists and the components container wait for disposing to be true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_activeSpellChecker != null)
            {
                _activeSpellChecker.Dispose();
            }

            if (_readOnlyTimer != null)
            {
                _readOnlyTimer.Dispose();
            }

            if (_tagNavBar != null)
            {
                _tagNavBar.Dispose();
            }
            
            if (_contextMenuStrip != null)
            {
                _contextMenuStrip.Dispose();
            }

            if (_markerSupport != null)
            {
                _markerSupport.Dispose();
            }

            // Without a main form or project nothing is unsubscribed, which matches the open
            // paths: they subscribe only when both exist.
            D2HMainForm mainForm = D2HMainForm.FindMainForm();
            if (mainForm != null && mainForm.Project != null)
            {
                mainForm.Project.OnDefaultCSSChanged -= OnDefaultCSSChanged;
                mainForm.Project.OnTargetCSSChanged -= OnTargetCSSChanged;
                mainForm.Project.ActiveTargetChanged -= OnActiveTargetChanged;
                mainForm.Project.StylesChanged -= OnProjectStylesChanged;
                mainForm.Project.TargetPropertiesChanged -= OnTargetPropertiesChanged;
            }
            
            if (disposing)
            {
                _allStyleSheets.Clear();
                _directLinkedStyleSheets.Clear();
            }

            StyleSheetManager.StyleSheetSaved -= OnStyleSheetSaved;

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// True from OpenInQuickMode until SwitchToFullMode.
        /// </summary>
        public bool                     IsQuickMode
        {
            get { return _isQuickMode; }
        }
        /// <summary>
        /// Lighter variant of Open: it loads the file, the default sheet and the project
        /// subscriptions but skips the target CSS, the validation dialog, the view-mode restore,
        /// marker styles, the DocumentLoaded event and the StyleSheetSaved subscription;
        /// SwitchToFullMode supplies several of these later. Returns false when LoadXml fails and
        /// throws ApplicationException for a missing file.
        /// </summary>
        public bool                     OpenInQuickMode(string fileName)
        {
            _isQuickMode = true;
            // Cleared first so Initialized reports false while loading and after any early return
            // or throw.
            this._initialized = false;

            if (File.Exists(fileName))
            {
                _isDirty = false;
                _fileName = fileName;
                
                D2HMainForm mainForm = D2HMainForm.FindMainForm();
                
                if (mainForm != null && mainForm.Project != null)
                {
                    // The description must be in place before SetXhtmlType, which passes it to its
                    // own parse of the file, and before LoadXml reads the file.
                    _editor.XmlExtensions = LoadStyles(mainForm.Project.Styles);

                    SetXhtmlType();
                    
                    // Unlike Open, the second argument is true and no validation-error dialog is
                    // supplied; on failure the method returns false with _initialized still false.
                    if (!_editor.LoadXml(_fileName, true, null))
                    {
                        return false;
                    }

                    // ProjectPath and MediaPath
                    _editor.ProjectPath = Path.GetDirectoryName(mainForm.Project.FileName);
                    // Only the first media source folder is used; with none configured, MediaPath
                    // keeps its previous value.
                    string[] folders = mainForm.Project.Properties.GetSourceFolders(DocumentType.Media);
                    if (folders.Length > 0) _editor.MediaPath = folders[0];

                    // Fill style sheet collection
                    _allStyleSheets.Clear();

                    // default CSS
                    string defaultPath = GetDefaultStyleSheetPath();
                    // A default sheet that fails with ApplicationException is left out, leaving
                    // _allStyleSheets empty; RefreshDefaultCSS still sets the design CSS from the
                    // project path.
                    if (!string.IsNullOrEmpty(defaultPath))
                    {
                        try
                        {
                            StyleSheet styleSheet = CSSEditor.CSSModel.StyleSheetManager.Load(defaultPath);
                            _allStyleSheets.Add(styleSheet);
                        }
                        catch (ApplicationException)
                        {
                        }
                    }
                    RefreshDefaultCSS();

                    // Each project handler is detached before it is attached, so opening another
                    // file in the same editor leaves one subscription per event.
                    mainForm.Project.OnDefaultCSSChanged -= OnDefaultCSSChanged;
                    mainForm.Project.OnDefaultCSSChanged += OnDefaultCSSChanged;

                    mainForm.Project.OnTargetCSSChanged -= OnTargetCSSChanged;
                    mainForm.Project.OnTargetCSSChanged += OnTargetCSSChanged;

                    mainForm.Project.ActiveTargetChanged -= OnActiveTargetChanged;
                    mainForm.Project.ActiveTargetChanged += OnActiveTargetChanged;

                    mainForm.Project.StylesChanged -= OnProjectStylesChanged;
                    mainForm.Project.StylesChanged += OnProjectStylesChanged;

                    mainForm.Project.TargetPropertiesChanged -= OnTargetPropertiesChanged;
                    mainForm.Project.TargetPropertiesChanged += OnTargetPropertiesChanged;

                }

                _support.FileName = fileName;
                RaiseDocumentDirtyChanged();

                // Baseline hash of the design body's outerHTML; CheckDirty compares against it to
                // detect edits made in Source view.
                _previousHashCode = _editor.Design.Document.body.outerHTML.GetHashCode();

                FileInfo fileInfo = new FileInfo(fileName);
                // A file marked read-only on disk puts the editor in read-only mode; because
                // _isDirty was just cleared, the IsReadOnly setter does not refuse the change.
                if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    IsReadOnly = true;
                }
            }
            else
            {
                // The exception leaves _initialized false and the previous _fileName in place,
                // since both are assigned only inside the existing-file branch.
                throw new ApplicationException(string.Format(Properties.Resources.sFileNotExists, fileName));
            }

            this._initialized = true;
            return true;
        }
        /// <summary>
        /// Completes a quick-mode load: rebuilds both style-sheet lists, loads marker styles,
        /// raises DocumentLoaded and subscribes to StyleSheetSaved. Calling it when not in quick
        /// mode does nothing, so this work runs at most once per quick open.
        /// </summary>
        public void                     SwitchToFullMode()
        {
            if (_isQuickMode)
            {
                _isQuickMode = false;

                D2HMainForm mainForm = D2HMainForm.FindMainForm();
                if (mainForm != null && mainForm.Project != null)
                {
                    // Fill style sheet collection
                    this.UpdateDocumentStyleSheetCollection();

                    // Styles
                    _markerSupport.LoadStyles(mainForm.Project.Styles);
                }

                // Raise Document Loaded event
                if (DocumentLoaded != null)
                {
                    DocumentLoaded(this, null);
                }

                StyleSheetManager.StyleSheetSaved -= OnStyleSheetSaved;
                StyleSheetManager.StyleSheetSaved += OnStyleSheetSaved;
            }
        }
        /// <summary>
        /// Does nothing until InitializeActiveSpellChecker has created the active checker.
        /// </summary>
        internal void                   MisspelledWordIgnoreHandler()
        {
            if (_activeSpellChecker != null)
            {
                _activeSpellChecker.MisspelledWordIgnoreHandler();
            }
        }
        /// <summary>
        /// Creates the active checker once; later calls keep the first instance even when given a
        /// different spellChecker.
        /// </summary>
        internal void                   InitializeActiveSpellChecker(C1SpellChecker spellChecker)
        {
            if (_activeSpellChecker == null)
            {
                _activeSpellChecker = new XHTMLEditorActiveSpellChecker(_editor, spellChecker);
            }
        }
        /// <summary>
        /// Runs the editor's validator over the whole document in one transaction, then clears the
        /// undo history, so neither this change nor earlier edits remain undoable. Any exception
        /// rolls back and yields false, leaving the history intact.
        /// </summary>
        internal bool                   RemoveLocalFormatting()
        {
            bool result = true;
            _editor.BeginTransaction(Properties.Resources.sTransactionRemoveLocalFormatting);
            try
            {
                _editor.XMLValidator.CheckNode(_editor.Document.DocumentElement);
                _editor.CommitTransaction();
                _editor.ClearHistory();
            }
            catch
            {
                _editor.RollbackTransaction();
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Parses the file separately from the editor. Any element with a style attribute pins the
        /// type to Transitional with auto-detection off; otherwise auto-detection is on with Strict
        /// as the starting type. The result decides how FontBold and FontItalic work: tags in
        /// Strict documents, inline styles in Transitional ones.
        /// </summary>
        private void                    SetXhtmlType()
        {
            XmlDocument xmlDocument = C1.Win.C1Editor.C1Editor.LoadHtmlFileToXmlDocument(
                _fileName, _editor.XmlExtensions, false);

            if (xmlDocument != null)
            {
                // The unprefixed * test matches elements in any namespace, so XHTML-namespaced
                // elements are found too; a null document from the loader goes straight to Strict.
                XmlNodeList nodes = xmlDocument.SelectNodes("//*[@style]");
                if (nodes.Count > 0)
                {
                    _editor.AutoDetectXhtmlType = false;
                    _editor.XhtmlType = XhtmlType.Transitional;
                    return;
                }
            }

            _editor.AutoDetectXhtmlType = true;
            _editor.XhtmlType = XhtmlType.Strict;
        }
        [Browsable(false)]
        public bool                     Initialized
        {
            get { return _initialized; }
        }
        /// <summary>
        /// Full load: target CSS, custom-element description, XHTML type, LoadXml with the
        /// validation dialog, project paths, style sheets and marker styles, then the saved view
        /// mode, DocumentLoaded, the dirty event and the hash baseline. Returns false when LoadXml
        /// fails and throws ApplicationException for a missing file.
        /// </summary>
        public bool                     Open(string fileName)
        {
            this._initialized = false;

            if (File.Exists(fileName))
            {
                _isDirty = false;
                _fileName = fileName;

                D2HMainForm mainForm = D2HMainForm.FindMainForm();
                if (mainForm != null && mainForm.Project != null)
                {
                    if (mainForm.Project.ActiveTarget != null &&
                        mainForm.Project.ActiveTarget.StyleSheet != null)
                    {
                        // The target sheet becomes the editor's preview CSS before the document
                        // itself is loaded.
                        LoadTargetCSS(mainForm.Project.ActiveTarget.StyleSheet);
                    }

                    _editor.XmlExtensions = LoadStyles(mainForm.Project.Styles);

                    SetXhtmlType();

                    // DocumentValidateErrorDialog is called back on validation errors; its Yes or
                    // No answer is returned to LoadXml, and it marks the document dirty either
                    // way.
                    if (!_editor.LoadXml(_fileName, false, new CustomValidateErrorDialog(this.DocumentValidateErrorDialog)))
                    {
                        return false;
                    }

                    // ProjectPath and MediaPath
                    _editor.ProjectPath = Path.GetDirectoryName(mainForm.Project.FileName);
                    string[] folders = mainForm.Project.Properties.GetSourceFolders(DocumentType.Media);
                    if (folders.Length > 0) _editor.MediaPath = folders[0];

                    // styles
                    this.UpdateDocumentStyleSheetCollection();
                    // Runs after UpdateDocumentStyleSheetCollection because RefreshDefaultCSS
                    // reads _allStyleSheets[0] as the default sheet.
                    this.RefreshDefaultCSS();

                    mainForm.Project.OnDefaultCSSChanged -= OnDefaultCSSChanged;
                    mainForm.Project.OnDefaultCSSChanged += OnDefaultCSSChanged;

                    mainForm.Project.OnTargetCSSChanged -= OnTargetCSSChanged;
                    mainForm.Project.OnTargetCSSChanged += OnTargetCSSChanged;

                    mainForm.Project.ActiveTargetChanged -= OnActiveTargetChanged;
                    mainForm.Project.ActiveTargetChanged += OnActiveTargetChanged;

                    mainForm.Project.StylesChanged -= OnProjectStylesChanged;
                    mainForm.Project.StylesChanged += OnProjectStylesChanged;

                    mainForm.Project.TargetPropertiesChanged -= OnTargetPropertiesChanged;
                    mainForm.Project.TargetPropertiesChanged += OnTargetPropertiesChanged;

                    // Styles
                    _markerSupport.LoadStyles(mainForm.Project.Styles);
                }

                _support.FileName = fileName;
                // Restores the last view mode saved in settings; the setter acts only if it
                // differs from the current mode, and stays in the current mode when the editor
                // refuses the switch.
                ViewMode = Properties.Settings.Default.InitialEditorMode;
                
                // Raise Document Loaded event
                if (DocumentLoaded != null)
                {
                    DocumentLoaded(this, null);
                }

                // Raised after DocumentLoaded so listeners see a loaded document; the flag may
                // already be true if the validation dialog ran.
                RaiseDocumentDirtyChanged();

                // Taken after the view mode is restored, so the baseline reflects the body as
                // first shown.
                _previousHashCode = _editor.Design.Document.body.outerHTML.GetHashCode();

                FileInfo fileInfo = new FileInfo(fileName);
                if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    IsReadOnly = true;
                }

                this.Focus();

                // 216681 Editor window: cursor is missing in all views after program is launched
                this.OnSelectionChanged(_editor, EventArgs.Empty);
            }
            else
            {
                throw new ApplicationException(string.Format(Properties.Resources.sFileNotExists, fileName));
            }

            // Removing the handler before adding it keeps a single subscription when the same
            // editor opens a file again. Dispose removes it.
            StyleSheetManager.StyleSheetSaved -= OnStyleSheetSaved;
            StyleSheetManager.StyleSheetSaved += OnStyleSheetSaved;

            _initialized = true;
            return true;
        }
        /// <summary>
        /// Places the caret at the start of the first element whose visible text equals
        /// topic.Title. Candidates are elements named by the topic style's tag plus elements whose
        /// class matches the style's class; text inside project styles marked Hidden is left out of
        /// the comparison. Returns false for a style with neither tag nor class, no candidates, no
        /// match, or any exception.
        /// </summary>
        public bool                     MoveToTopic(D2HTopic topic)
        {
            try
            {
                D2HStyle style = topic.DocumentStyle;
                string tag = style != null ? style.TagName : string.Empty;
                string className = style != null ? style.ClassName : string.Empty;

                if (string.IsNullOrEmpty(tag) && string.IsNullOrEmpty(className))
                {
                    return false;
                }

                List<XmlNode> list = new List<XmlNode>();
                XmlDocument document = _editor.Document;
                XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
                ns.AddNamespace("xhtml", document.DocumentElement.NamespaceURI);

                string pattern;
                XmlNodeList nodes;

                if (!string.IsNullOrEmpty(tag))
                {
                    pattern = "//xhtml:{0}";
                    // Example: a style tag H1 gives //xhtml:h1, resolved through the prefix bound
                    // to the root's namespace.
                    nodes = document.SelectNodes(string.Format(pattern, tag.ToLower()), ns);
                    foreach (XmlNode node in nodes)
                    {
                        list.Add(node);
                    }
                }

                if (!string.IsNullOrEmpty(className))
                {
                    // XPath 1.0 has no lower-case function, so translate maps A to Z onto a to z
                    // before comparing; class Heading then matches a class value of heading or
                    // HEADING. Only ASCII letters are folded on the document side.
                    pattern = "//xhtml:*[translate(attribute::class, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz')='{0}']";
                    nodes = document.SelectNodes(string.Format(pattern, className.ToLower()), ns);
                    foreach (XmlNode node in nodes)
                    {
                        list.Add(node);
                    }
                }

                if (list.Count == 0)
                {
                    return false;
                }

                // Lowercased names of hidden project styles, both classes and tags; GetTopicTitle
                // skips elements that use any of them.
                List<string> hiddenStyles = new List<string>();

                D2HMainForm mainForm = D2HMainForm.FindMainForm();
                if (mainForm != null && mainForm.Project != null)
                {
                    foreach (D2HStyle s in mainForm.Project.Styles)
                    {
                        if (s.Hidden)
                        {
                            if (!string.IsNullOrEmpty(s.ClassName))
                            {
                                hiddenStyles.Add(s.ClassName.ToLower());
                            }
                            if (!string.IsNullOrEmpty(s.TagName))
                            {
                                hiddenStyles.Add(s.TagName.ToLower());
                            }
                        }
                    }
                }

                foreach (XmlNode node in list)
                {
                    StringBuilder sb = new StringBuilder();
                    this.GetTopicTitle(node, sb, hiddenStyles);

                    // Non-breaking spaces become spaces, then each whitespace run shrinks to its
                    // last character, scanning from the end. Example: Getting, a no-break space, a
                    // space, started becomes Getting with two spaces before started, then Getting
                    // started.
                    sb.Replace('\u00A0', ' ');
                    for (int index = sb.Length - 1; index > 0; index--)
                    {
                        if (char.IsWhiteSpace(sb[index]) && char.IsWhiteSpace(sb[index - 1]))
                        {
                            sb.Remove(index - 1, 1);
                        }
                    }

                    // Trimmed and compared ordinally, so the title must match case and punctuation
                    // exactly; an element found both by tag and by class is simply tested twice.
                    if (string.Equals(sb.ToString().Trim(), topic.Title, StringComparison.Ordinal))
                    {
                        // The range is moved onto the node and then collapsed to its start,
                        // leaving a caret rather than a selection.
                        C1.Win.C1Editor.C1TextRange range = _editor.CreateRange();
                        range.MoveTo(node);
                        range.End.MoveTo(range.Start);
                        range.Select();

                        if (!((Control)_editor).Focused)
                        {
                            _editor.Focus();
                        }

                        return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Rebuilds both lists from disk: _allStyleSheets starts with the default sheet when it
        /// loads, followed by each directly linked sheet that loads; sheets throwing
        /// ApplicationException are left out. Ends by refreshing the main form's style gallery.
        /// </summary>
        internal void                   UpdateDocumentStyleSheetCollection()
        {
            // all Style sheets
            _allStyleSheets.Clear();

            // default CSS
            string defaultPath = GetDefaultStyleSheetPath();
            if (!string.IsNullOrEmpty(defaultPath))
            {
                try
                {
                    StyleSheet styleSheet = CSSEditor.CSSModel.StyleSheetManager.Load(defaultPath);
                    _allStyleSheets.Add(styleSheet);
                }
                catch (ApplicationException)
                {
                }
            }

            // Directly linked style sheets
            _directLinkedStyleSheets.Clear();
            // Only links whose resolved files exist are returned, so missing sheets are not passed
            // to the loader.
            string[] documentStyleSheetFileNames = this.DirectLinkedDocumentStyleSheetFileNames;
            if (documentStyleSheetFileNames != null)
            {
                foreach (string filenameCSS in documentStyleSheetFileNames)
                {
                    try
                    {
                        StyleSheet styleSheet = CSSEditor.CSSModel.StyleSheetManager.Load(filenameCSS);
                        _directLinkedStyleSheets.Add(styleSheet);
                    }
                    catch (ApplicationException)
                    {
                    }
                }
            }
            // Appending after the default keeps the default at index 0, which RefreshDefaultCSS
            // and the style provider read as the default sheet.
            _allStyleSheets.AddRange(_directLinkedStyleSheets);

            MainForm.RefreshStyleGallery();
        }
        /// <summary>
        /// Links an external sheet into the document head and returns the loaded StyleSheet, or
        /// null when the link is written but no loaded sheet matches the path. Throws
        /// UnknownPathFormatException for a path that is not absolute and
        /// StyleSheetAlreadyExistsException when the same path string is already linked. The change
        /// is committed only when a head element is found; otherwise the transaction rolls back and
        /// null is returned.
        /// </summary>
        public StyleSheet               AddStyleSheet(string styleSheetPath)
        {
            StyleSheet result = null;
            System.Xml.XmlDocument document = this.Document;

            Uri uri = null;
            try
            {
                // A relative path such as css\main.css fails here and leaves uri null.
                uri = new Uri(styleSheetPath, UriKind.Absolute);
            }
            catch (ArgumentException)
            {
            }
            catch (UriFormatException)
            {
            }

            if (uri == null)
            {
                throw new UnknownPathFormatException(string.Format("Style sheet '{0}' has unknown path format.", styleSheetPath));
            }

            string[] urlStyleSheets = DirectLinkedDocumentStyleSheetFileNames;

            // Matched exactly against the full paths that FillDocumentStyleSheetFileNames produces
            // for the current links.
            if (((ICollection<string>)urlStyleSheets).Contains(styleSheetPath)) 
            {
                throw new StyleSheetAlreadyExistsException(string.Format("Style sheet '{0}' already exists in the document.", styleSheetPath));
            }

            bool completeTransactionSuccessfully = false;

            try
            {
                _editor.BeginTransaction(string.Empty);

                // fix-up
                this.Fixup(document);

                XmlElement htmlElement = document.DocumentElement;
                XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
                ns.AddNamespace("xhtml", htmlElement.NamespaceURI);

                XmlElement headElement = htmlElement.SelectSingleNode("//xhtml:head", ns) as XmlElement;
                if (headElement != null)
                {
                    // Compose the new link element
                    XmlElement linkElement = document.CreateElement("link", htmlElement.NamespaceURI);
                    Uri documentUri = new Uri(_fileName, UriKind.Absolute);
                    Uri relativeUri = documentUri.MakeRelativeUri(uri);
                    string strRelativePath = HttpUtility.UrlDecode(relativeUri.ToString());
                    linkElement.SetAttribute("href", strRelativePath);
                    linkElement.SetAttribute("rel", "stylesheet");
                    linkElement.SetAttribute("type", "text/css");

                    // Append new link element at the end of head element
                    headElement.AppendChild(linkElement);
                    // The lists are rebuilt from the document's links, which now include the new
                    // one, and the loaded sheet is then found by its full path.
                    UpdateDocumentStyleSheetCollection();
                    foreach (StyleSheet styleSheet in this.DirectDocumentStyleSheets)
                    {
                        // win compare
                        if (string.Equals(styleSheet.FileName, Path.GetFullPath(uri.LocalPath), StringComparison.InvariantCultureIgnoreCase))
                        {
                            result = styleSheet;
                            break;
                        }
                    }


                    // Design CSS is refreshed only when the new sheet actually loaded.
                    if (result != null)
                    {
                        RefreshDefaultCSS();
                        _editor.RefreshAllDesignCSS();
                    }

                    // Mark document as dirty
                    completeTransactionSuccessfully = true;
                    // The document is marked dirty even when the sheet failed to load, since the
                    // link element was still added.
                    SetDocumentDirty();
                }
            }
            finally
            {
                // Commit or rollback sits in its own try: a COMException from either is ignored,
                // so an exception from the body, if any, still propagates.
                try
                {
                    if (completeTransactionSuccessfully)
                        _editor.CommitTransaction();
                    else
                        _editor.RollbackTransaction();
                }
                catch (COMException)
                {
                    // Transaction could not be started for some reason.
                    // Just going on.
                }
            }
            return result;
        }

        /// <summary>
        /// Sheets loaded from the document's own link elements, in link order; rebuilt by
        /// UpdateDocumentStyleSheetCollection.
        /// </summary>
        private readonly List<StyleSheet> _directLinkedStyleSheets = new List<StyleSheet>();
        /// <summary>
        /// The default sheet, at index 0 when it loaded, followed by the entries of
        /// _directLinkedStyleSheets.
        /// </summary>
        private readonly List<StyleSheet> _allStyleSheets = new List<StyleSheet>();
        /// <summary>
        /// Folder of the last SaveAs target, reused as the dialog's initial directory; the first
        /// SaveAs starts in the document's folder.
        /// </summary>
        private string _saveAsPath = string.Empty;
        /// <summary>
        /// Hides Control.Focus so that focusing this control focuses the inner editor.
        /// </summary>
        public bool                     Focus()
        {
            return _editor.Focus();
        }
        public override bool            Focused
        {
            get { return ((Control)_editor).Focused; }
        }

        /// <summary>
        /// Map from lowercased D2HML element names to the dialog that edits them, filled by
        /// InitD2HMLStyles.
        /// </summary>
        [Browsable(false)]
        public Dictionary<string, D2HMLDialogType> DialogTypes
        {
            get { return _dialogTypes; }
        }

        public bool IsStyleSheetEditorOpened
        {
            get { return _isStyleSheetEditorOpened; }
            set { _isStyleSheetEditorOpened = value; }
        }

        /// <summary>
        /// True when the URI equals one of the document's sheet paths, direct links plus the
        /// default. Paths that do not form an absolute URI are skipped, and the lookup relies on
        /// Uri equality.
        /// </summary>
        private bool IsStyleSheetExistedInDocument(Uri cssAbsoluteUri)
        {
            string[] styleSheetFilesNames = DocumentStyleSheetFileNames;
            List<Uri> uris = new List<Uri>(styleSheetFilesNames.Length);
            foreach (string styleSheetName in styleSheetFilesNames)
            {
                try
                {
                    uris.Add(new Uri(styleSheetName, UriKind.Absolute));
                }
                catch (ArgumentException)
                {
                }
                catch (UriFormatException)
                {
                }
            }
            return uris.Contains(cssAbsoluteUri);
        }

        /// <summary>
        /// Removes the head link whose href resolves to styleSheet.FileName inside a transaction,
        /// then refreshes the design CSS and marks the document dirty. Throws ArgumentNullException
        /// for null and ArgumentException when no matching link exists.
        /// </summary>
        public void RemoveStyleSheet(StyleSheet styleSheet)
        {
            if (styleSheet == null)
            {
                throw new ArgumentNullException("styleSheet");
            }

            System.Xml.XmlDocument document = this.Document;
            // FileName has to be absolute; a relative value makes this constructor throw
            // UriFormatException.
            Uri uriLookFor = new Uri(styleSheet.FileName, UriKind.Absolute);
            XmlNode linkToRemove = null;

            // A link qualifies only with rel stylesheet and type text/css, both compared
            // case-insensitively with the current culture; links lacking either attribute are
            // ignored.
            XmlNodeList linkNodes = document.GetElementsByTagName("link");
            foreach (XmlNode node in linkNodes)
            {
                XmlAttribute attrRel = node.Attributes["rel"];
                XmlAttribute attrType = node.Attributes["type"];
                if (attrRel != null && attrType != null)
                {
                    if (CultureInfo.CurrentCulture.CompareInfo.Compare("text/css", attrType.Value, CompareOptions.IgnoreCase) == 0 &&
                        CultureInfo.CurrentCulture.CompareInfo.Compare("stylesheet", attrRel.Value, CompareOptions.IgnoreCase) == 0)
                    {
                        XmlAttribute attrHref = node.Attributes["href"];
                        if (attrHref != null)
                        {
                            Uri uriCurrent;
                            // Relative hrefs are resolved the same way as in
                            // FillDocumentStyleSheetFileNames.
                            string oldDir = Environment.CurrentDirectory;
                            try
                            {
                                // With the document's folder as current directory, GetFullPath
                                // resolves a relative href such as ../css/a.css against the
                                // document, and UrlDecode turns %20 back into a space.
                                Environment.CurrentDirectory = Path.GetDirectoryName(_fileName);
                                string css = HttpUtility.UrlDecode(Path.GetFullPath(attrHref.Value));
                                uriCurrent = new Uri(css, UriKind.Absolute);
                            }
                            catch (ArgumentException)
                            {
                                // An href that is not a valid path can't be the sheet removed
                                continue;
                            }
                            catch (NotSupportedException)
                            {
                                continue;
                            }
                            finally
                            {
                                // Runs on the continue paths as well, so the process-wide current
                                // directory is restored whatever happens to this link.
                                Environment.CurrentDirectory = oldDir;
                            }

                            // Compared as absolute URIs ignoring case; the first matching link is
                            // removed and any later link to the same file stays.
                            if (Uri.Compare(uriLookFor, uriCurrent, UriComponents.AbsoluteUri, UriFormat.SafeUnescaped, StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                linkToRemove = node;
                                break;
                            }
                        }
                    }
                }
            }

            if (linkToRemove != null)
            {
                bool completeTransactionSuccessfully = false;
                try
                {
                    _editor.BeginTransaction(string.Empty);

                    XmlElement htmlElement = document.DocumentElement;
                    XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
                    ns.AddNamespace("xhtml", htmlElement.NamespaceURI);

                    XmlElement headElement = htmlElement.SelectSingleNode("//xhtml:head", ns) as XmlElement;
                    if (headElement != null)
                    {
                        // remove 'link' element with specified url
                        headElement.RemoveChild(linkToRemove);

                        RefreshDefaultCSS();
                        _editor.RefreshAllDesignCSS();

                        // Mark document as dirty
                        completeTransactionSuccessfully = true;
                        SetDocumentDirty();
                    }
                }
                finally
                {
                    try
                    {
                        if (completeTransactionSuccessfully)
                            _editor.CommitTransaction();
                        else
                            _editor.RollbackTransaction();
                    }
                    catch (COMException)
                    {
                        // Transaction could not be started for some reason.
                        // Just going on.
                    }
                }
            }
            else
            {
                throw new ArgumentException("The style sheet does not exist in the document.", "styleSheet");
            }
        }

        /// <summary>
        /// Writes to the current file. On failure an error box is shown and the dirty flag is left
        /// as it was; on success the flag is cleared and DocumentDirtyChanged is raised, as OnSave
        /// on AfterSave also does.
        /// </summary>
        public void Save()
        {
            if (!_editor.SaveAs(_fileName))
            {
                MessageBox.Show(
                    string.Format(Properties.Resources.sCannotSaveFile, _fileName),
                    Properties.Resources.sApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            _isDirty = false;
            RaiseDocumentDirtyChanged();
        }
        /// <summary>
        /// Writes a copy under a new name while the editor keeps working on _fileName, which is not
        /// changed. It returns without saving when no file is open, the dialog is cancelled, the
        /// folder fails the access check, or the chosen path is one of the project's documents.
        /// </summary>
        public void SaveAs()
        {
            if (string.IsNullOrEmpty(_fileName))
                return;

            // The first call starts in the document's folder; later calls reuse the folder of the
            // previous target.
            if (string.IsNullOrEmpty(_saveAsPath))
                _saveAsPath = Path.GetDirectoryName(_fileName);

            // Get file name
            string fileName = string.Empty;

            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = Properties.Resources.sSaveDocumentAs;
                dlg.Filter = Properties.Resources.sFileFilterXHTML + "|" + Properties.Resources.sFilterAllFiles;
                dlg.FilterIndex = 1;
                dlg.InitialDirectory = _saveAsPath;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    fileName = dlg.FileName;
                }
                else
                {
                    return;
                }
            }

            // Check permissions to directory
            string path = Path.GetDirectoryName(fileName);
            if (!FilePermissions.CheckFileAccess(path))
                return;

            // Check if the document with such path already exists            
            FileInfo fileInfo = new FileInfo(fileName);

            D2HMainForm mainForm = D2HMainForm.FindMainForm();
            if (mainForm != null && mainForm.Project != null)
            {
                foreach (D2HDocument d2hDoc in mainForm.Project.Documents)
                {
                    // "d2hDoc.Document.Editor.FileName" - can make troubles in this.SaveAs()
                    // because after editor.SaveAs(fileName) method filenames is different
                    // and undo/redo happens after that
                    FileInfo fileInfo2 = new FileInfo(d2hDoc.FileName);
                    // Full paths are compared case-insensitively, so C:\Docs\A.htm and
                    // c:\docs\a.htm count as the same document.
                    if (string.Equals(fileInfo2.FullName, fileInfo.FullName, StringComparison.OrdinalIgnoreCase))
                    {
                        MessageBox.Show(
                            string.Format(Properties.Resources.sCannotReplaceDocumentFile, fileName),
                            Properties.Resources.sApplicationName,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }

            // Store new path
            _saveAsPath = path;

            // Save
            _editor.BeforeSave -= this.OnBeforeSave;
            // BeforeSave and AfterSave are detached for the copy: OnBeforeSave would cancel it for
            // a read-only document, and OnSave would clear the dirty flag although the working
            // file is still unsaved. The finally block reattaches both even if SaveAs throws.
            _editor.AfterSave -= this.OnSave;
            try
            {
                if (!_editor.SaveAs(fileName))
                {
                    MessageBox.Show(
                        string.Format(Properties.Resources.sCannotSaveFile, fileName),
                        Properties.Resources.sApplicationName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                _editor.BeforeSave += this.OnBeforeSave;
                _editor.AfterSave += this.OnSave;
            }
        }

        public C1Editor                 Editor
        {
            get { return _editor; }
        }
        /// <summary>
        /// A missing selection counts as empty.
        /// </summary>
        public bool                     IsSelectionEmpty
        {
            get
            {
                C1.Win.C1Editor.C1TextRange range = _editor.GetSelectionRanges();
                if (range == null) return true;
                return (range.IsEmpty);
            }
        }

        /// <summary>
        /// Undo and Redo act on the editor's History, which RemoveLocalFormatting clears after it
        /// commits.
        /// </summary>
        public void                     Undo()
        {
            _editor.History.Undo();
        }
        public void                     Redo()
        {
            _editor.History.Redo();
        }
        public void                     Cut()
        {
            _editor.Cut();
        }
        public void                     Copy()
        {
            _editor.Copy();
        }
        public void                     Paste()
        {
            _editor.Paste();
        }
        public void PasteAsUnformattedText()
        {
            _editor.PasteAsText();
        }

        /// <summary>
        /// The Can properties pass the editor's state through; the context menu uses them to enable
        /// its clipboard items.
        /// </summary>
        public bool CanUndo
        {
            get { return _editor.History.CanUndo; }
        }
        public bool CanRedo
        {
            get { return _editor.History.CanRedo; }
        }
        public bool CanCut
        {
            get { return _editor.CanCut; }
        }
        public bool CanCopy
        {
            get { return _editor.CanCopy; }
        }
        public bool CanPaste
        {
            get { return _editor.CanPaste; }
        }
        public bool CanPasteText
        {
            get { return _editor.CanPasteAsText;}
        }

        /// <summary>
        /// Reports false and ignores assignments.
        /// </summary>
        public bool                     ControlChars
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// Reading this can change state: in Source view CheckDirty may set the flag and raise
        /// DocumentDirtyChanged before the value is returned.
        /// </summary>
        public bool                     DocumentDirty
        {
            get
            {
                CheckDirty();
                return _isDirty;
            }
        }
        public string                   DocumentFileName
        {
            get { return _fileName; }
        }

        /// <summary>
        /// Return file names of external style sheets in the document
        /// that are direct linked from the document.
        /// </summary>
        public string[] DirectLinkedDocumentStyleSheetFileNames
        {
            // Full paths of linked sheets whose files exist, in document order, resolved relative
            // to the document's folder.
            get
            {
                string documentFileName = this.DocumentFileName;

                List<string> styleSheetFileNames = new List<string>();
                FillDocumentStyleSheetFileNames(styleSheetFileNames, documentFileName);

                string[] styleSheetFileNamesArray = styleSheetFileNames.ToArray();

                styleSheetFileNames.Clear();
                styleSheetFileNames = null;

                return styleSheetFileNamesArray;
            }
        }

        /// <summary>
        /// DirectLinkedDocumentStyleSheetFileNames plus the project's default path at the end; the
        /// default path is added without checking that its file exists.
        /// </summary>
        public string[] DocumentStyleSheetFileNames
        {
            get
            {
                List<string> styleSheetFileNames = new List<string>(this.DirectLinkedDocumentStyleSheetFileNames);

                string defaultCSSPath = this.GetDefaultStyleSheetPath();
                if (!string.IsNullOrEmpty(defaultCSSPath))
                {
                    styleSheetFileNames.Add(defaultCSSPath);
                }

                string[] styleSheetFileNamesArray = styleSheetFileNames.ToArray();

                styleSheetFileNames.Clear();
                styleSheetFileNames = null;

                return styleSheetFileNamesArray;
            }
        }

        /// <summary>
        /// The internal list itself is returned, not a copy, so callers see each rebuild.
        /// </summary>
        public IList<StyleSheet> DirectDocumentStyleSheets
        {
            get { return _directLinkedStyleSheets; }
        }

        public IList<StyleSheet> AllStyleSheets
        {
            get { return _allStyleSheets; }
        }

        /// <summary>
        /// Appends the resolved path of each text/css stylesheet link to the list. Relative hrefs
        /// are resolved by temporarily making the folder of filename the current directory; a link
        /// that throws ArgumentException, PathTooLongException, NotSupportedException or
        /// SecurityException is skipped.
        /// </summary>
        private void FillDocumentStyleSheetFileNames(List<string> styleSheetFileNames, string filename)
        {
            XmlNodeList linkNodes = Document.GetElementsByTagName("link");
            foreach (XmlNode node in linkNodes)
            {
                XmlAttribute attrRel = node.Attributes["rel"];
                XmlAttribute attrType = node.Attributes["type"];
                if (attrRel != null && attrType != null)
                {
                    if (string.Compare("text/css", attrType.Value, true) == 0
                        && string.Compare("stylesheet", attrRel.Value, true) == 0)
                    {
                        XmlAttribute attrHref = node.Attributes["href"];
                        if (attrHref != null)
                        {
                            string cssUrl = attrHref.Value;

                            string oldDir = Environment.CurrentDirectory;
                            try
                            {
                                Environment.CurrentDirectory = Path.GetDirectoryName(filename);
                                string css = Path.GetFullPath(cssUrl);
                                css = HttpUtility.UrlDecode(css, Encoding.Default);

                                // Links to files that do not exist are dropped.
                                if (File.Exists(css))
                                {
                                    styleSheetFileNames.Add(css);
                                }
                            }
                            catch (ArgumentException)
                            {
                                // An invalid URL string
                            }
                            catch (PathTooLongException)
                            {
                            }
                            catch (NotSupportedException)
                            {
                            }
                            catch (System.Security.SecurityException)
                            {
                            }
                            finally
                            {
                                // Restores the process-wide current directory after each link.
                                Environment.CurrentDirectory = oldDir;
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Switches the editor mode. Design and DesignWithMarkers share EditorMode.Design and
        /// differ only in whether marker support is active. If the editor does not take the new
        /// mode, the setter returns early with _viewMode, markers and settings unchanged. The style
        /// list is hidden when Design is left and shown again on return.
        /// </summary>
        [Browsable(false)]
        public XHTMLEditorViewModes     ViewMode
        {
            get { return _viewMode; }
            set
            {
                if (_viewMode != value)
                {
                    // Leaving Source: compare the design body with the baseline first, so edits
                    // made in Source register as dirty.
                    if (_viewMode == XHTMLEditorViewModes.Source)
                    {
                        CheckDirty();
                    }

                    C1.Win.C1Editor.EditorMode mode = EditorMode.Design;
                    switch (value)
                    {
                        case XHTMLEditorViewModes.Source:
                            _editor.Mode = mode = EditorMode.Source;
                            // The style editor's visibility is recorded only when coming from a
                            // Design mode; going from Source to Preview keeps the earlier record.
                            if (_viewMode == XHTMLEditorViewModes.Design || _viewMode == XHTMLEditorViewModes.DesignWithMarkers)
                            {
                                _showStyleList = StyleSheetEditorProvider.RunningInstance != null
                                    && StyleSheetEditorProvider.RunningInstance.IsEditorVisible;
                            }
                            if (_showStyleList) ShowOrHideStyleList(false);
                            break;
                        case XHTMLEditorViewModes.Design: 
                        case XHTMLEditorViewModes.DesignWithMarkers:
                            _editor.Mode = mode = EditorMode.Design;
                            // Coming back to Design reopens the style list hidden on the way out,
                            // then clears the record.
                            if (_showStyleList)
                            {
                                ShowOrHideStyleList(true);
                                Focus();
                            }
                            _showStyleList = false;
                            break;
                        case XHTMLEditorViewModes.Preview:
                            _editor.Mode = mode = EditorMode.Preview;
                            if (_viewMode == XHTMLEditorViewModes.Design || _viewMode == XHTMLEditorViewModes.DesignWithMarkers)
                            {
                                _showStyleList = StyleSheetEditorProvider.RunningInstance != null
                                    && StyleSheetEditorProvider.RunningInstance.IsEditorVisible;
                            }
                            if (_showStyleList) ShowOrHideStyleList(false);
                            break;
                    }

                    // When the editor's Mode reads back differently from the request, the switch
                    // did not happen; if the editor is still in Source, the tag bar's
                    // ShowFixButton is called, and nothing else changes.
                    if (_editor.Mode != mode)
                    {
                        if (_editor.Mode == C1.Win.C1Editor.EditorMode.Source) _tagNavBar.ShowFixButton();
                        return;
                    }

                    // Marker display follows the view: on only in DesignWithMarkers.
                    _markerSupport.Active = (value == XHTMLEditorViewModes.DesignWithMarkers);

                    _viewMode = value;

                    // Save view mode value
                    Properties.Settings.Default.InitialEditorMode = _viewMode;

                    // saving editor value
                    if (_viewMode == XHTMLEditorViewModes.Source)
                    {
                        // Entering Source: record the baseline hash so CheckDirty can later tell
                        // whether Source edits changed the body.
                        this.SaveEditorValue();
                    }

                    TagNavBar.SetMode(value);
                }
            }
        }

        /// <summary>
        /// Looks the main form up on first use and caches it for the control's lifetime.
        /// </summary>
        public D2HMainForm              MainForm
        {
            get
            {
                if (_mainForm == null)
                    _mainForm = D2HMainForm.FindMainForm();
                return _mainForm;
            }
        }

        /// <summary>
        /// False when there is no selection; otherwise asks the selection whether the named tag
        /// applies, for example strong for Commands.Bold.
        /// </summary>
        public bool                     IsCommandApplied(string command)
        {
            C1.Win.C1Editor.C1TextRange range = _editor.GetSelectionRanges();
            if (range == null) return false;
            return range.IsTagApplied(command);
        }

        /// <summary>
        /// Looks up the dialog kind by the lowercased style name; a name missing from DialogTypes
        /// throws KeyNotFoundException.
        /// </summary>
        public void                     EditD2HML(string styleName)
        {
            D2HMLDialogType type = _dialogTypes[styleName.ToLower(CultureInfo.CurrentCulture)];
            this.EditD2HML(type, styleName, D2HMLEditModes.Direct);
        }
        public void                     EditD2HML(D2HMLDialogType type)
        {
            EditD2HML(type, null, D2HMLEditModes.Editor);
        }
        /// <summary>
        /// Selection notifications are suspended while the D2HML edit runs and restored with one
        /// refresh afterwards. Errors are reported in a message box rather than thrown, and the
        /// document is marked dirty only when the edit reports a change.
        /// </summary>
        public void                     EditD2HML(D2HMLDialogType type, string styleName, D2HMLEditModes mode)
        {
            Lock();
            try
            {
                if (_support.EditD2HML(type, styleName, mode))
                {
                    this.SetDocumentDirty();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                    Properties.Resources.sApplicationName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            // Reached after the catch too, since every Exception is caught there, so the
            // SelectionChanged handler is reattached on both paths.
            Unlock(true);
        }
        /// <summary>
        /// Same locking and error reporting as EditD2HML; conditionalOnly is handed to the support
        /// layer's ClearSelection.
        /// </summary>
        public void                     ClearFormatting(bool conditionalOnly)
        {
            Lock();
            try
            {
                if (_support.ClearSelection(conditionalOnly))
                {
                    this.SetDocumentDirty();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,
                    Properties.Resources.sApplicationName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            Unlock(true);
        }

        /// <summary>
        /// Opens the editor's property dialog for the node when its name maps to a known tag index;
        /// other nodes are ignored.
        /// </summary>
        public void                     TagEdit(XmlNode node)
        {
            XHTMLTagIndexes? index = XHTMLSupport.Tags.GetIndex(node.Name);
            if (index.HasValue)
            {
                this.Editor.EditItem(index.Value, node);
            }
        }
        /// <summary>
        /// D2HML elements, whose names are keys of DialogTypes, are removed by clearing formatting
        /// on the current selection rather than on the given node. Other nodes are removed in a
        /// transaction, with the second argument of RemoveNode true for object elements; failures
        /// roll back silently.
        /// </summary>
        public void                     TagRemove(XmlNode node)
        {
            if (this.DialogTypes.ContainsKey(node.Name))
            {
                ClearFormatting(false);
                return;
            }

            _editor.BeginTransaction(Properties.Resources.sTransactionRemoveItem);
            try
            {
                XmlUtils.RemoveNode(node, node.Name == "object");
                _editor.CommitTransaction();
            }
            catch
            {
                _editor.RollbackTransaction();
            }
        }
        /// <summary>
        /// Table cells are selected as cells, a tr selects its child nodes as cells, and anything
        /// else goes through the support layer. A null node does nothing.
        /// </summary>
        public void                     TagSelect(XmlNode node)
        {
            if (node == null)
            {
                return;
            }

            if (XmlUtils.IsTableCellTag(node))
            {
                List<XmlNode> nodes = new List<XmlNode>();
                nodes.Add(node);
                this._editor.Selection.SelectTableCells(nodes);
                return;
            }

            if (string.Equals(node.Name, 
                "tr",
                StringComparison.OrdinalIgnoreCase))
            {
                List<XmlNode> nodes = new List<XmlNode>();
                foreach (XmlNode child in node.ChildNodes)
                {
                    nodes.Add(child);
                }

                this._editor.Selection.SelectTableCells(nodes);
                return;
            }

            _support.EditorSelectNode(node);
        }
        /// <summary>
        /// Kind of D2HML element at the selection; the context menu uses it to label and icon its
        /// hot-spot item.
        /// </summary>
        public D2HMLDialogType GetHotSpotType()
        {
            return _support.GetHotSpotType();
        }

        /// <summary>
        /// Matches a fully indexed absolute path such as /html[1]/body[1]/p[3]; each step needs a
        /// word name and an index, so /html/body or //p[1] do not match.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Text.RegularExpressions.Regex.#ctor(System.String,System.Text.RegularExpressions.RegexOptions)", Justification = "OK: Should match with EnvDTE.")]
        private static readonly Regex rxQualifiedXPathExpression = new Regex(
            @"^(?:/(?<tag>\w+)\[(?<num>\d+)\])+$", RegexOptions.Compiled);

        #region OnEvents
        /// <summary>
        /// Project style changes rebuild the custom-element description and marker styles; the
        /// preview refresh is requested only in Preview view.
        /// </summary>
        private void OnProjectStylesChanged(object sender, EventArgs e)
        {
            D2HMainForm mainForm = D2HMainForm.FindMainForm();
            if (mainForm != null && mainForm.Project != null)
            {

                _editor.XmlExtensions = LoadStyles(mainForm.Project.Styles);

                _markerSupport.LoadStyles(mainForm.Project.Styles);

                if (_viewMode == XHTMLEditorViewModes.Preview)
                {
                    RefreshPreview();
                }
            }
        }
        /// <summary>
        /// Loads the new active target's CSS into the preview; nothing happens while no target is
        /// active.
        /// </summary>
        private void OnActiveTargetChanged(object sender, EventArgs e)
        {
            D2HMainForm mainForm = D2HMainForm.FindMainForm();
            if (mainForm != null && mainForm.Project != null && 
                mainForm.Project.ActiveTarget != null)
            {
                RefreshTargetCSS(mainForm.Project.ActiveTarget.StyleSheet, false);
                if (_viewMode == XHTMLEditorViewModes.Preview)
                {
                    RefreshPreview();
                }
            }
        }
        private void OnTargetPropertiesChanged(object sender, EventArgs e)
        {
            if (_viewMode == XHTMLEditorViewModes.Preview)
            {
                RefreshPreview();
            }
        }
        /// <summary>
        /// Raises TablePropertiesChanged; derived classes can override it.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]
        protected virtual void OnTablePropertiesChanged(EventArgs e)
        {
            if (TablePropertiesChanged != null)
            {
                TablePropertiesChanged(this, e);
            }
        }

        /// <summary>
        /// Bold means a computed weight of 700. In Strict documents the setter toggles the strong
        /// element. In Transitional documents it works with inline styles in one transaction:
        /// turning bold on writes font-weight:bold on the selection and its classed inline
        /// elements, then adds strong; turning it off writes font-weight:normal, removes strong and
        /// b, and runs a span pass with ApplyNoBoldStyle.
        /// </summary>
        internal bool                   FontBold
        {
            get
            {
                return (string.Equals(_editor.Selection.CurrentStyle.FontWeight, "700"));
            }
            set
            {
                if (_editor.XhtmlType == XhtmlType.Strict)
                {
                    if (value) _editor.Selection.ApplyTag(Commands.Bold);
                    else _editor.Selection.RemoveTag(Commands.Bold);
                }
                else
                {
                    _editor.BeginTransaction(Properties.Resources.sTransactionApplyFormatting);
                    try
                    {
                        if (value)
                        {
                            // The old font-weight is removed first so the selection carries only
                            // the declaration applied next.
                            _editor.Selection.RemoveStyle("font-weight");

                            Dictionary<string, string> style = new Dictionary<string, string>();
                            style.Add("style", "font-weight:bold;");

                            _editor.Selection.ApplyFormatting(null, style,
                                new ApplyStyleToInlineTagsWithClass(_editor, "font-weight:bold;"));
                            _editor.Selection.ApplyTag(Commands.Bold);
                        }
                        else
                        {
                            _editor.Selection.RemoveStyle("font-weight");

                            Dictionary<string, string> style = new Dictionary<string, string>();
                            style.Add("style", "font-weight:normal;");

                            _editor.Selection.ApplyFormatting(null, style,
                                new ApplyStyleToInlineTagsWithClass(_editor, "font-weight:normal;"));
                            _editor.Selection.RemoveTag(Commands.Bold);
                            _editor.Selection.RemoveTag("b");
                            // The span pass is aimed at text whose computed weight is still 700
                            // after the tags are gone; see ApplyNoBoldStyle.
                            _editor.Selection.ApplyFormatting("span", null, new ApplyNoBoldStyle(_editor));
                        }
                        _editor.CommitTransaction();
                    }
                    catch
                    {
                        // Any failure undoes the whole sequence; the exception is not rethrown.
                        _editor.RollbackTransaction();
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors FontBold with font-style, the em element and the i tag, matching italic
        /// case-insensitively.
        /// </summary>
        internal bool                   FontItalic
        {
            get
            {
                return string.Equals(_editor.Selection.CurrentStyle.FontStyle, "italic", StringComparison.OrdinalIgnoreCase);
            }
            set
            {
                if (_editor.XhtmlType == XhtmlType.Strict)
                {
                    if (value) _editor.Selection.ApplyTag(Commands.Italic);
                    else _editor.Selection.RemoveTag(Commands.Italic);
                }
                else
                {
                    _editor.BeginTransaction(Properties.Resources.sTransactionApplyFormatting);
                    try
                    {
                        if (value)
                        {
                            _editor.Selection.RemoveStyle("font-style");

                            Dictionary<string, string> style = new Dictionary<string, string>();
                            style.Add("style", "font-style:italic;");

                            _editor.Selection.ApplyFormatting(null, style,
                                new ApplyStyleToInlineTagsWithClass(_editor, "font-style:italic;"));
                            _editor.Selection.ApplyTag(Commands.Italic);
                        }
                        else
                        {
                            _editor.Selection.RemoveStyle("font-style");

                            Dictionary<string, string> style = new Dictionary<string, string>();
                            style.Add("style", "font-style:normal;");

                            _editor.Selection.ApplyFormatting(null, style,
                                new ApplyStyleToInlineTagsWithClass(_editor, "font-style:normal;"));
                            _editor.Selection.RemoveTag(Commands.Italic);
                            _editor.Selection.RemoveTag("i");
                            _editor.Selection.ApplyFormatting("span", null, new ApplyNoItalicStyle(_editor));
                        }
                        _editor.CommitTransaction();
                    }
                    catch
                    {
                        _editor.RollbackTransaction();
                    }
                }
            }
        }
        /// <summary>
        /// Reports false outside Design. Setting true removes superscript and applies subscript in
        /// one transaction, so this path does not leave both; setting false removes only the
        /// subscript tag, outside a transaction.
        /// </summary>
        internal bool                   Subscript
        {
            get
            {
                if (_editor.Mode != EditorMode.Design) return false;
                return _editor.Selection.IsTagApplied(Commands.Subscript);
            }
            set
            {
                if (value)
                {
                    _editor.BeginTransaction("Apply style");
                    try
                    {
                        _editor.Selection.RemoveTag(Commands.Superscript);
                        _editor.Selection.ApplyTag(Commands.Subscript);
                        _editor.CommitTransaction();
                    }
                    catch
                    {
                        _editor.RollbackTransaction();
                    }
                }
                else _editor.Selection.RemoveTag(Commands.Subscript);
            }
        }
        /// <summary>
        /// Mirror of Subscript with the two roles swapped.
        /// </summary>
        internal bool                   Superscript
        {
            get
            {
                if (_editor.Mode != EditorMode.Design) return false;
                return _editor.Selection.IsTagApplied(Commands.Superscript);
            }
            set
            {
                if (value)
                {
                    _editor.BeginTransaction("Apply style");
                    try
                    {
                        _editor.Selection.RemoveTag(Commands.Subscript);
                        _editor.Selection.ApplyTag(Commands.Superscript);
                        _editor.CommitTransaction();
                    }
                    catch
                    {
                        _editor.RollbackTransaction();
                    }
                }
                else _editor.Selection.RemoveTag(Commands.Superscript);
            }
        }
        /// <summary>
        /// Big and small are kept apart in the same way as subscript and superscript.
        /// </summary>
        internal bool                   FontBig
        {
            get
            {
                if (_editor.Mode != EditorMode.Design) return false;
                return _editor.Selection.IsTagApplied(Commands.BigFont);
            }
            set
            {
                if (value)
                {
                    _editor.BeginTransaction("Apply style");
                    try
                    {
                        _editor.Selection.RemoveTag(Commands.SmallFont);
                        _editor.Selection.ApplyTag(Commands.BigFont);
                        _editor.CommitTransaction();
                    }
                    catch
                    {
                        _editor.RollbackTransaction();
                    }
                }
                else _editor.Selection.RemoveTag(Commands.BigFont);
            }
        }
        internal bool                   FontSmall
        {
            get
            {
                if (_editor.Mode != EditorMode.Design) return false;
                return _editor.Selection.IsTagApplied(Commands.SmallFont);
            }
            set
            {
                if (value)
                {
                    _editor.BeginTransaction("Apply style");
                    try
                    {
                        _editor.Selection.RemoveTag(Commands.BigFont);
                        _editor.Selection.ApplyTag(Commands.SmallFont);
                        _editor.CommitTransaction();
                    }
                    catch
                    {
                        _editor.RollbackTransaction();
                    }
                }
                else _editor.Selection.RemoveTag(Commands.SmallFont);
            }
        }

        /// <summary>
        /// Changes letter case in the selection's text nodes in one transaction. With a single
        /// range, Upper, Lower and Invert expand an empty caret to the surrounding word, while
        /// Title and Normal expand to whole words in every case. Characters outside the range
        /// offsets in the first and last node are left as they are.
        /// </summary>
        internal void                   ChangeCase(CharCasing casing)
        {
            C1TextRange ranges = _editor.GetSelectionRanges();
            if (ranges == null) return;

            if (ranges.Count == 1)
            {
                if (casing == CharCasing.Upper || 
                    casing == CharCasing.Lower || 
                    casing == CharCasing.Invert)
                {
                    if (ranges.IsEmpty)
                    {
                        XHTMLSupport.ExpandToWord(ranges, false);
                    }
                }
                else if (casing == CharCasing.Title)
                {
                    XHTMLSupport.ExpandToWord(ranges, false);
                }
                else if (casing == CharCasing.Normal)
                {
                    XHTMLSupport.ExpandToWord(ranges, false);
                }
            }

            // Nothing to change when the range is still empty, such as a caret that expansion
            // could not grow.
            if (ranges.IsEmpty) return;

            _editor.BeginTransaction(Properties.Resources.sTransactionChangeItem);
            try
            {
                for (int i = 0; i < ranges.Count; ++i)
                {
                    Range r = ranges[i];
                    // s is the first changed offset in the start node and end the last one in the
                    // end node; int.MaxValue means up to the end of an intermediate node. Example:
                    // a range from offset 2 to 5 in the text hello world changes offsets 2 to 4,
                    // giving heLLO world for Upper.
                    XmlNode n = r.StartPosition.Node;
                    XmlNode e = r.EndPosition.Node;
                    int s = r.StartPosition.Offset;
                    int end = int.MaxValue;

                    while (n != null)
                    {
                        // Title and Normal capitalisation state restarts with each text node.
                        bool upper = true;
                        if (n == e) end = r.EndPosition.Offset - 1;

                        if (!string.IsNullOrEmpty(n.Value))
                        {
                            string text = n.Value;
                            StringBuilder sb = new StringBuilder();

                            for (int ti = 0; ti < text.Length; ti++)
                            {
                                sb.Append(ti < s || ti > end ? text[ti] : ChangeCase(text[ti], casing, ref upper));
                            }
                            n.Value = sb.ToString();
                        }
                        if (n == e) break;

                        n = XmlNodeHelper.GetNextXmlNode(n, e, true);
                        // After the first node every character is eligible from offset 0, up to
                        // end in the last node.
                        s = -1;
                    }
                }
                _editor.CommitTransaction();
            }
            catch
            {
                _editor.RollbackTransaction();
            }
        }
        /// <summary>
        /// Inside a list the selected items go one level deeper; elsewhere the selection is wrapped
        /// in a blockquote.
        /// </summary>
        internal void                   IndentIncrease()
        {
            if (this.ListHelper.IsSelectionInsideList)
            {
                this.ListHelper.IncreaseSelectedItemsLevel();
                return;
            }

            _editor.Selection.ApplyFormatting("blockquote", null, new Range.ApplyBlockquoteTag());
        }
        /// <summary>
        /// Inverse of IndentIncrease: list items move up a level, otherwise a surrounding
        /// blockquote is removed.
        /// </summary>
        internal void                   IndentDecrease()
        {
            if (this.ListHelper.IsSelectionInsideList)
            {
                this.ListHelper.DecreaseSelectedItemsLevel();
                return;
            }

            _editor.Selection.RemoveFormatting("blockquote", new Range.RemoveBlockquoteTag());
        }

        /// <summary>
        /// Splits the list at the caret's item: that item and all later siblings move to a new list
        /// of the same element name inserted right after the original, so numbering starts again.
        /// Example: an ol with items 1 to 5 and the caret in item 3 leaves items 1 and 2 in place
        /// and puts 3 to 5 in a new ol. If the caret is not in an li, the resulting exception rolls
        /// the transaction back.
        /// </summary>
        internal void                   RestartNumbering()
        {
            _editor.BeginTransaction(Properties.Resources.sTransactionApplyFormatting);
            try
            {
                C1.Win.C1Editor.C1TextRange range = _editor.Selection;
                XmlNode n = XmlNodeHelper.GetParentWithName(range.Start.Node, new List<string>(new string[] { "li" }));
                XmlNode list = n.ParentNode;

                XmlDocument xmlDoc = list.OwnerDocument;
                XmlNode newList = xmlDoc.CreateElement(list.Name, xmlDoc.DocumentElement.NamespaceURI);

                // Moving the current last child to the front of the new list each time keeps the
                // items in their original order.
                while (list.LastChild != n)
                {
                    newList.PrependChild(list.LastChild);
                }
                newList.PrependChild(n);
                list.ParentNode.InsertAfter(newList, list);
                _editor.CommitTransaction();
            }
            catch
            {
                _editor.RollbackTransaction();
            }
        }
        /// <summary>
        /// Joins the list at the caret onto the nearest earlier ordered list. Nodes between the two
        /// are moved into that list's last item; then an ol at the caret has its items appended and
        /// is removed, while any other node is wrapped in a new li. Example: ol A with two items, a
        /// paragraph, ol B: the paragraph goes into A's second item and B's items continue as 3, 4
        /// and so on.
        /// </summary>
        internal void                   ContinueNumbering()
        {
            C1.Win.C1Editor.C1TextRange range = _editor.Selection;

            XmlNode list1 = GetNumberingListBeforeSelection(range);
            if (list1 == null) return;

            _editor.BeginTransaction(Properties.Resources.sTransactionApplyFormatting);
            try
            {
                XmlNode n = range.Start.Node;
                XmlNode list2 = list1.NextSibling;
                XmlNode last1 = list1.LastChild;

                // Walks forward from list1 until the sibling that contains the caret, moving each
                // node passed into list1's last item.
                while (!XmlNodeHelper.AreNodesInParentChildRelationship(list2, n))
                {
                    XmlNode tmp = list2;
                    list2 = list2.NextSibling;
                    last1.AppendChild(tmp);
                }

                if (string.Compare(list2.Name, "ol", true) == 0)
                {
                    while (list2.FirstChild != null)
                    {
                        list1.AppendChild(list2.FirstChild);
                    }
                    list2.ParentNode.RemoveChild(list2);
                }
                else
                {
                    XmlNode item2 = _editor.Document.CreateElement("li", _editor.Document.DocumentElement.NamespaceURI);
                    item2.AppendChild(list2);
                    list1.AppendChild(item2);
                }
                _editor.CommitTransaction();
            }
            catch
            {
                _editor.RollbackTransaction();
            }
        }
        /// <summary>
        /// Returns the ol whose numbering the caret's list or block could continue, or null. For a
        /// caret in an ol item it is the nearest preceding sibling ol of that list. For a caret
        /// outside any li it is the last ol that precedes the caret's block and shares the block's
        /// parent. A caret in a ul item or a multi-range selection gives null.
        /// </summary>
        internal XmlNode                GetNumberingListBeforeSelection(C1TextRange selection)
        {
            XmlNode result1 = null;

            if (selection.Count == 1)
            {
                XmlNode start = selection.Start.Node;

                XmlNode block = start;
                while (block != null && !_editor.IsParagraphElement(block.Name))
                {
                    block = block.ParentNode;
                }

                XmlNode item = start;
                while (item != null && string.Compare(item.Name, "li", true) != 0)
                {
                    item = item.ParentNode;
                }

                XmlNode startList = item != null ? item.ParentNode : null;
                if (startList != null && string.Compare(startList.Name, "ol", true) == 0)
                {
                    for (XmlNode list = startList.PreviousSibling; list != null && result1 == null; list = list.PreviousSibling)
                    {
                        if (string.Compare(list.Name, "ol", true) == 0)
                        {
                            result1 = list;
                        }
                    }
                }
                else if (startList == null && block != null)
                {
                    XmlDocument document = _editor.Document;
                    XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
                    ns.AddNamespace("xhtml", document.DocumentElement.NamespaceURI);

                    XmlNodeList lists = document.DocumentElement.SelectNodes("//xhtml:ol", ns);
                    for (int i = 0; i < lists.Count; ++i)
                    {
                        XmlNode list = lists[i];
                        // The XPath result is in document order, so the scan stops at the first ol
                        // that no longer comes before the block.
                        if (!XmlNodeHelper.AreNodesInRightOrder(list, block)) break;
                        if (list.ParentNode == block.ParentNode) result1 = list;
                    }
                }
            }

            return result1;
        }
        /// <summary>
        /// True for an item in an ol that has a previous sibling; restarting at the first item
        /// would change nothing.
        /// </summary>
        internal bool                   IsRestartNumberingEnabled(C1TextRange selection)
        {
            bool result = false;
            if (selection.Count == 1)
            {
                XmlNode start = selection.Start.Node;
                XmlNode end = selection.End.Node;

                XmlNode item = XmlNodeHelper.GetParentWithName(start, new List<string>(new string[] { "li" }));
                result = (item != null && item.PreviousSibling != null && 
                    string.Compare(item.ParentNode.Name, "ol", true) == 0);
            }

            return result;
        }

        /// <summary>
        /// Reads the selection's computed text-align; any value other than the four named ones
        /// gives Default.
        /// </summary>
        internal TextAlignment          Alignment
        {
            get
            {
                string alignment = _editor.Selection.CurrentStyle.TextAlign;

                if (string.Compare(alignment, "center", true) == 0) return TextAlignment.Center;
                if (string.Compare(alignment, "right", true) == 0) return TextAlignment.Right;
                if (string.Compare(alignment, "left", true) == 0) return TextAlignment.Left;
                if (string.Compare(alignment, "justify", true) == 0) return TextAlignment.Justify;
                return TextAlignment.Default;
            }
            set
            {
                string alignment = null;

                // Default removes text-align outright, without a transaction; the four named
                // alignments are applied as block style after list-item text is wrapped in
                // paragraphs.
                if (value == TextAlignment.Left) alignment = "left";
                else if (value == TextAlignment.Center) alignment = "center";
                else if (value == TextAlignment.Right) alignment = "right";
                else if (value == TextAlignment.Justify) alignment = "justify";
                else _editor.Selection.RemoveStyle("text-align");

                if (!string.IsNullOrEmpty(alignment))
                {
                    _editor.BeginTransaction(Properties.Resources.sTransactionApplyFormatting);
                    try
                    {
                        C1TextRange t = _editor.Selection;
                        // Items holding only inline content get a p to carry the block alignment.
                        ConvertTextToParagraphInListItems(t);
                        t.ApplyStyle("text-align", alignment, C1StyleType.Block);
                        _editor.CommitTransaction();
                    }
                    catch
                    {
                        _editor.RollbackTransaction();
                    }
                }
            }
        }

        /// <summary>
        /// True only when the computed text-decoration is exactly underline; a combined value such
        /// as underline line-through does not count.
        /// </summary>
        internal bool                   Underline
        {
            get
            {
                return string.Equals(_editor.Selection.CurrentStyle.TextDecoration, 
                    "underline",
                    StringComparison.OrdinalIgnoreCase);
            }
            // Turning it off removes both the underline declaration and any u elements in one
            // transaction.
            set
            {
                if (value) _editor.Selection.ApplyStyle("text-decoration", "underline", C1StyleType.Inline);
                else
                {
                    _editor.BeginTransaction(Properties.Resources.sTransactionApplyFormatting);
                    try
                    {
                        _editor.Selection.RemoveStyle("text-decoration", "underline");
                        _editor.Selection.RemoveTag("u");
                        _editor.CommitTransaction();
                    }
                    catch
                    {
                        _editor.RollbackTransaction();
                    }
                }
            }
        }
        /// <summary>
        /// Same scheme as Underline for line-through; removal also strips strike and s elements.
        /// </summary>
        internal bool                   Strikethrough
        {
            get
            {
                return string.Equals(_editor.Selection.CurrentStyle.TextDecoration, 
                    "line-through", 
                    StringComparison.OrdinalIgnoreCase);
            }
            set
            {
                if (value) _editor.Selection.ApplyStyle("text-decoration", "line-through", C1StyleType.Inline);
                else
                {
                    _editor.BeginTransaction(Properties.Resources.sTransactionApplyFormatting);
                    try
                    {
                        _editor.Selection.RemoveStyle("text-decoration", "line-through");
                        _editor.Selection.RemoveTag("strike");
                        _editor.Selection.RemoveTag("s");
                        _editor.CommitTransaction();
                    }
                    catch
                    {
                        _editor.RollbackTransaction();
                    }
                }
            }
        }

        /// <summary>
        /// ColorTranslator.FromHtml turns the inline color value into a Color, and an empty value
        /// gives Color.Empty. The setter clears the old color first and applies a new one only for
        /// a non-empty color; for example FromArgb(18, 52, 86) is written as #123456.
        /// </summary>
        internal Color                  FontColor
        {
            get
            {
                string color = _editor.Selection.GetStyleValue("color", C1StyleType.Inline);
                return System.Drawing.ColorTranslator.FromHtml(color);
            }
            set
            {
                _editor.BeginTransaction("Apply formatting");
                try
                {
                    _editor.Selection.RemoveStyle("color");
                    if (!value.IsEmpty)
                    {
                        string v = System.Drawing.ColorTranslator.ToHtml(value);
                        _editor.Selection.ApplyStyle("color", v, C1StyleType.Inline);
                    }
                    _editor.CommitTransaction();
                }
                catch
                {
                    _editor.RollbackTransaction();
                }
            }
        }
        /// <summary>
        /// Same as FontColor but on background-color; assigning Color.Empty just clears the
        /// highlight.
        /// </summary>
        internal Color                  HighlightColor
        {
            get
            {
                string color = _editor.Selection.GetStyleValue("background-color", C1StyleType.Inline);
                return System.Drawing.ColorTranslator.FromHtml(color);
            }
            set
            {
                _editor.BeginTransaction("Apply formatting");
                try
                {
                    _editor.Selection.RemoveStyle("background-color");
                    if (!value.IsEmpty)
                    {
                        string v = System.Drawing.ColorTranslator.ToHtml(value);
                        _editor.Selection.ApplyStyle("background-color", v, C1StyleType.Inline);
                    }
                    _editor.CommitTransaction();
                }
                catch
                {
                    _editor.RollbackTransaction();
                }
            }
        }
        /// <summary>
        /// An empty name removes the font-family declaration without a transaction; otherwise the
        /// old family is removed and the new one applied together.
        /// </summary>
        internal string                 FontName
        {
            get
            {
                return _editor.Selection.CurrentStyle.FontFamily;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _editor.Selection.RemoveStyle("font-family");
                    return;
                }

                _editor.BeginTransaction(Properties.Resources.sTransactionApplyFormatting);
                try
                {
                    _editor.Selection.RemoveStyle("font-family");
                    _editor.Selection.ApplyStyle("font-family", value, C1StyleType.Inline);
                    _editor.CommitTransaction();
                }
                catch
                {
                    _editor.RollbackTransaction();
                }
            }
        }
        /// <summary>
        /// Sizes are handled in points: the getter strips a pt suffix, so 12pt reads as 12, and the
        /// setter adds one, so 12 is written as 12pt while 12pt is kept. The getter passes other
        /// units through as they are, and an empty value removes font-size.
        /// </summary>
        internal string                 FontSize
        {
            get
            {
                string value = _editor.Selection.CurrentStyle.FontSize ?? string.Empty;
                return (value.EndsWith("pt")) ? value.Substring(0, value.Length - 2) : value;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _editor.Selection.RemoveStyle("font-size");
                    return;
                }

                _editor.BeginTransaction(Properties.Resources.sTransactionApplyFormatting);
                try
                {
                    _editor.Selection.RemoveStyle("font-size");
                    _editor.Selection.ApplyStyle("font-size", value + (value.EndsWith("pt") ? "" : "pt"), 
                        C1StyleType.Inline);
                    _editor.CommitTransaction();
                }
                catch
                {
                    _editor.RollbackTransaction();
                }
            }
        }

        /// <summary>
        /// Collects the li and dd elements from each range's start, or the nearest li or dd above
        /// it, to its end node, then moves the children of those holding only text and inline
        /// elements into a new p. Example: an li holding Hello and a b element ends up holding one
        /// p that holds both.
        /// </summary>
        private void ConvertTextToParagraphInListItems(C1TextRange ranges)
        {
            List<string> list = new List<string>(new string[] { "li", "dd" });
            List<XmlNode> nodes = new List<XmlNode>();

            for (int j = 0; j < ranges.Count; ++j)
            {
                XmlNode node = ranges[j].StartPosition.Node;
                XmlNode end = ranges[j].EndPosition.Node;

                // Ranges without a start or end node are skipped.
                if (node == null || end == null) continue;

                node = XmlNodeHelper.GetParentWithName(node, list) ?? node;
                if (list.Contains(node.Name.ToLower())) nodes.Add(node);
                while (node != null && node != end)
                {
                    node = XmlNodeHelper.GetNextXmlNode(node, end, true);
                    if (list.Contains(node.Name.ToLower())) nodes.Add(node);
                }
            }

            for (int i = 0; i < nodes.Count; ++i)
            {
                XmlNode node = nodes[i];
                // Items that already hold a block child keep their structure.
                if (IsNodeContainOnlyInlineTags(node))
                {
                    XmlNode p = node.OwnerDocument.CreateNode(
                        XmlNodeType.Element, "p", node.OwnerDocument.DocumentElement.NamespaceURI);
                    while (node.ChildNodes.Count > 0)
                    {
                        p.AppendChild(node.ChildNodes[0]);
                    }
                    node.AppendChild(p);
                }
            }
        }
        /// <summary>
        /// An element with no children counts as inline-only; only null gives false. Child names
        /// are lowercased before the inline check.
        /// </summary>
        private bool IsNodeContainOnlyInlineTags(XmlNode node)
        {
            if (node == null) return false;

            for (int i = 0; i < node.ChildNodes.Count; ++i)
            {
                if (!XmlNodeHelper.IsTextNode(node.ChildNodes[i]) &&
                    !_editor.IsInlineElement(node.ChildNodes[i].Name.ToLower()))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Inserts an hr at the caret, then moves the caret to the next node after the rule when
        /// there is one, or collapses it to the range end otherwise. Nothing happens when the
        /// selection is not positioned.
        /// </summary>
        public void                     InsertHorizontalLine()
        {
            C1TextRange caret = _editor.GetSelectionRanges();
            if (caret != null && caret.IsPositioned)
            {
                XmlElement hr = _editor.Document.CreateElement("hr", _editor.Document.DocumentElement.NamespaceURI);
                caret.SetXmlElement(hr);
                XmlNode n = XmlUtils.GetNextXmlNode(hr, null, false, true);
                if (n != null)
                {
                    caret.MoveTo(n);
                    caret.Normalize();
                    caret.End.MoveTo(caret.Start);
                }
                else
                {
                    caret.Start.MoveTo(caret.End);
                }
                caret.Select();
            }
        }
        /// <summary>
        /// Replaces the range with a one-term definition list whose parts each hold a non-breaking
        /// space so they are not empty, and collapses the caret to the start of the inserted
        /// content.
        /// </summary>
        public void                     InsertDefinitionList()
        {
            C1TextRange caret = _editor.GetSelectionRanges();
            if (caret != null && caret.IsPositioned)
            {
                caret.XmlText = "<dl><dt>" + Common.NBSP + "</dt><dd>" + Common.NBSP + "</dd></dl>";
                caret.Normalize();
                caret.End.MoveTo(caret.Start);
                caret.Select();
            }
        }
        /// <summary>
        /// List-related properties go through ListHelper, which is rebuilt for each new selection.
        /// </summary>
        public bool                     ListEnabled
        {
            get { return this.ListHelper.ListEnabled; }
        }
        public bool                     IncreaseIndentEnabled
        {
            get { return this.ListHelper.IncreaseIndentEnabled; }
        }
        public bool                     DecreaseIndentEnabled
        {
            get { return this.ListHelper.DecreaseIndentEnabled; }
        }
        public bool                     OrderedList
        {
            get { return this.ListHelper.OrderedList; }
            set { this.ListHelper.OrderedList = value; }
        }
        public bool                     UnorderedList
        {
            get { return this.ListHelper.UnorderedList; }
            set { this.ListHelper.UnorderedList = value; }
        }
        /// <summary>
        /// Sets the editor's read-only flag and mirrors it to the file's ReadOnly attribute. The
        /// change is refused when the value is unchanged or when a dirty document would be made
        /// read-only. File attribute errors are ignored; the flag still changes and the event is
        /// raised.
        /// </summary>
        public bool                     IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                if (value == _isReadOnly || (value && this.DocumentDirty))
                {
                    return;
                }

                _isReadOnly = value;

                try
                {
                    FileAttributes fileAttributes = File.GetAttributes(_fileName);
                    bool fileIsReadOnly = (fileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
                    // Only a mismatch is written: turning read-only on ORs the bit in, and turning
                    // it off XORs it, which clears it because the file has it set at that point.
                    if (fileIsReadOnly != _isReadOnly)
                    {
                        if (_isReadOnly)
                        {
                            fileAttributes = fileAttributes | FileAttributes.ReadOnly;
                        }
                        else
                        {
                            fileAttributes = fileAttributes ^ FileAttributes.ReadOnly;
                        }
                        File.SetAttributes(_fileName, fileAttributes);
                    }
                }
                catch
                {
                }
                RaiseDocumenReadOnlyChanged();
            }
        }

        public TagNavigationBar         TagNavBar
        {
            get { return _tagNavBar; }
        }

        /// <summary>
        /// Whether a style rule could go on the current selection: never in Source or Preview;
        /// table rules ask the table selection, list rules need lists to be enabled, and other
        /// rules ask the ranges, falling back for a tag.class rule to checking the tag and the
        /// class separately.
        /// </summary>
        public bool CanApply(StyleRule styleRule)
        {
            if (this.ViewMode == XHTMLEditorViewModes.Source ||
                this.ViewMode == XHTMLEditorViewModes.Preview)
            {
                return false;
            }

            string tagName;
            string className;
            bool parsed = CssParseHelper.ParseStyleRuleSelector(styleRule.SelectorText, out tagName, out className);
            if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.List)
            {
                // List rules ignore their tag part; only the class is used.
                tagName = null;
            }
            if (parsed)
            {
                if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.Table)
                {
                    return _editor.Selection.CanApplyTableStyle(tagName, className);
                }
                else if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.List)
                {
                    return this.ListHelper.ListEnabled;
                }
                else
                {
                    C1TextRange ranges = _editor.GetSelectionRanges();
                    if (ranges.CanApply(tagName, className))
                    {
                        return true;
                    }
                    else if (styleRule.IsStyleTag() && !string.IsNullOrEmpty(className))
                    {
                        if (ranges.CanApply(tagName, "") && ranges.CanApply("", className))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Removes list styling inside a transaction; failures roll back silently.
        /// </summary>
        public void RemoveListStyle()
        {
            _editor.BeginTransaction(Properties.Resources.sTransactionRemoveFormatting);
            try
            {
                this.ListHelper.RemoveListStyle();
                _editor.CommitTransaction();
            }
            catch
            {
                _editor.RollbackTransaction();
            }
        }

        /// <summary>
        /// The table selection is stored before and restored in a finally block, so a cell
        /// selection survives the style application even when it throws.
        /// </summary>
        public void ApplyStyle(StyleRule styleRule)
        {
            _editor.Selection.StoreTableSelection();
            try
            {
                if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.List)
                {
                    this.ListHelper.ApplyListStyle(styleRule);
                }
                else
                {
                    this.ApplyStyleImp(styleRule);
                }
            }
            finally
            {
                _editor.Selection.RestoreTableSelection();
            }
        }

        // The editor's kind of a rule's style: characters are inline, paragraphs blocks, tables and lists containers.
        private static C1StyleType ToC1StyleType(CSSEditor.CSSModel.StyleType type)
        {
            if (type == CSSEditor.CSSModel.StyleType.Character)
                return C1StyleType.Inline;
            return type == CSSEditor.CSSModel.StyleType.Paragraph ? C1StyleType.Block : C1StyleType.BlockContainer;
        }

        /// <summary>
        /// Applies a style rule to the selection in one transaction. A rule defined in more than
        /// one sheet triggers a warning but is still applied. Table rules go to the table
        /// selection, list rules first make sure the right list type is present, and tag.class
        /// rules apply the bare tag before the tag with its class. Any exception rolls back and is
        /// rethrown. A caret at offset 0 is then placed at the start of the text in its new scope.
        /// </summary>
        internal void ApplyStyleImp(StyleRule styleRule)
        {
            if (this.ViewMode == XHTMLEditorViewModes.Source ||
                this.ViewMode == XHTMLEditorViewModes.Preview)
            {
                return;
            }

            XHTMLEditorStyleSheetsProvider styleSheetsProvider = new XHTMLEditorStyleSheetsProvider(this);
            if (styleSheetsProvider.IsStyleRuleDuplicated(styleRule))
            {
                MessageBox.Show(
                    string.Format(Properties.Resources.sApplyConflictingStyle, styleRule.GetDisplayString()),
                    Properties.Resources.sApplicationName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            string tagName;
            string className;
            bool parsed = CssParseHelper.ParseStyleRuleSelector(styleRule.SelectorText, out tagName, out className);
            if (!parsed)
            {
                return;
            }

            // Measured before the transaction changes the selection.
            bool isWholeTableSelected = this.IsWholeTableSelected();

            _editor.BeginTransaction(Properties.Resources.sTransactionApplyFormatting);
            try
            {
                bool collapsed = false;

                if (styleRule.StyleType == CSSEditor.CSSModel.StyleType.Table)
                {
                    _editor.Selection.ApplyTableStyle(tagName, className);
                }
                else
                {
                    C1TextRange ranges = _editor.GetSelectionRanges();
                    // A single empty range at offset 0 counts as collapsed; only then is the caret
                    // moved after the commit.
                    collapsed = ranges != null && ranges.Count == 1 && ranges[0].StartPosition == ranges[0].EndPosition && ranges[0].StartPosition.Offset == 0;
                    if (ranges != null && styleRule.StyleType == CSSEditor.CSSModel.StyleType.List)
                    {
                        string listType = styleRule.Style != null ? styleRule.Style.GetPropertyValue("list-style-type") : null;
                        // Bullet-style values and an absent value mean an unordered list; anything
                        // else, such as decimal or upper-roman, means an ordered one.
                        bool isUnorderedList = string.IsNullOrEmpty(listType) || 
                        listType.Equals("disc", StringComparison.OrdinalIgnoreCase) || 
                        listType.Equals("circle", StringComparison.OrdinalIgnoreCase) || 
                        listType.Equals("square", StringComparison.OrdinalIgnoreCase) || 
                        listType.Equals("none", StringComparison.OrdinalIgnoreCase);

                        // Both list types are removed and the wanted one applied only when the
                        // selection is not already in that type, so an existing list of the right
                        // type is left alone.
                        if (isUnorderedList && !ranges.IsTagApplied("ul") || !isUnorderedList && !ranges.IsTagApplied("ol"))
                        {
                            ranges.RemoveFormatting("ol", new CallCommandRemoveBehaviour(true));
                            ranges.RemoveFormatting("ul", new CallCommandRemoveBehaviour(true));
                            ranges.ApplyFormatting(isUnorderedList ? "ul" : "ol", null, new CallCommandApplyBehaviour());
                        }
                    }
                    // For tag.class rules the bare tag is applied first, so the later pass can
                    // attach the class to an element of that tag.
                    if (styleRule.IsStyleTag() && !string.IsNullOrEmpty(className))
                    {
                        ranges.ApplyFormatting(tagName, null, ToC1StyleType(styleRule.StyleType));
                    }

                    // In the case of a whole selected table we should get 
                    // only corresponded tags but not all of their children
                    if (isWholeTableSelected && styleRule.StyleType == CSSEditor.CSSModel.StyleType.List)
                    {
                        // With a whole table selected, the class goes only on the nearest li above
                        // the range node rather than on every element inside.
                        XmlNode n = ranges.Node;
                        for (; n != null && string.Compare(n.Name, "li", true) != 0; n = n.ParentNode)
                        {
                            // empty
                        }

                        if (n != null && string.Compare(n.Name, "li", true) == 0)
                        {
                            XmlNodeHelper.SetAttribute(n, "class", className);
                        }
                    }
                    // Usual style applying
                    else
                    {
                        // The class attribute is added only when the selector has a class; a bare
                        // tag rule just applies the element.
                        Dictionary<string, string> attributes = new Dictionary<string, string>();
                        if (!string.IsNullOrEmpty(className))
                            attributes.Add("class", className);
                        ranges.ApplyFormatting(tagName, attributes, ToC1StyleType(styleRule.StyleType));
                    }
                }

                _editor.CommitTransaction();

                if (collapsed)
                {
                    // After the commit the caret is read again. An li caret moves on to the next
                    // sibling, a list container to the li on its right, and anything else to the
                    // normalised current scope.
                    C1TextRange t = _editor.GetSelectionRanges();
                    C1TextPointer ptr = t.Count == 1 && t[0].IsEmpty ? t[0].StartPosition : null;
                    XmlNode currentScope = null;
                    if (ptr != null)
                    {
                        StringComparison cmp = StringComparison.OrdinalIgnoreCase;
                        string nodeName = ptr.Node != null ? ptr.Node.Name : string.Empty;
                        if (string.Equals(nodeName, "li", cmp))
                        {
                            currentScope = ptr.Node.NextSibling;
                        }
                        else if (string.Equals(nodeName, "ol", cmp) || string.Equals(nodeName, "ul", cmp))
                        {
                            if (ptr.RightNode != null && string.Equals(ptr.RightNode.Name, "li", cmp))
                            {
                                currentScope = ptr.RightNode;
                            }
                        }
                        else
                        {
                            t.Normalize();
                            currentScope = t[0].CurrentScope;
                        }
                    }
                    if (currentScope != null)
                    {
                        XmlNode n = currentScope;
                        // Descends while each node has exactly one child; the caret pointer is
                        // then built on that node's first child at offset 0 when it is text, or on
                        // the node itself otherwise.
                        for (; n.ChildNodes.Count == 1; n = n.FirstChild)
                        {
                            // go on
                        }

                        XmlNode fc = n.FirstChild;
                        bool useChild = fc != null && XmlNodeHelper.IsTextNode(fc);
                        C1TextPointer s = new C1TextPointer(_editor,
                            useChild ? fc : n, 0, useChild ? null : n, useChild ? null : fc ?? n);
                        C1TextRange nrg = _editor.CreateRange();

                        nrg.Start.MoveTo(s);
                        nrg.End.MoveTo(s);
                        nrg.Select();
                    }
                }
            }
            catch
            {
                // Unlike most methods here, the exception is rethrown after the rollback.
                _editor.RollbackTransaction();
                throw;
            }
        }

        /// <summary>
        /// A single-range selection inside a table counts as whole when the design view reports a
        /// whole selected table, or, failing that, when the table helper sees the whole table
        /// selected and the table has no caption.
        /// </summary>
        private bool IsWholeTableSelected()
        {
            bool result = false;

            C1.Win.C1Editor.Selection currentSelection = _editor.Selection;

            if (currentSelection.IsInsideTable)
            {
                if (currentSelection.Count == 1)
                {
                    IHTMLElement table = Common.GetWholeSelectedTable(_editor.Design.Document);
                    result = !(table == null);
                    if (table != null)
                    {
                        // The COM reference is released right after the null test; only the
                        // boolean is kept.
                        Common.ReleaseComObject(table);
                        table = null;
                    }

                    // Only if no caption is selected
                    if (!result)
                    {
                        XHTMLTableHelper tableHelper = new XHTMLTableHelper(currentSelection);
                        result = tableHelper.WholeTableSelected && !tableHelper.HasCaption;
                    }
                }
            }

            return result;
        }

        public void AddStyleRule(StyleRule styleRule)
        {
            if (styleRule == null)
            {
                throw new ArgumentNullException("styleRule");
            }

            string tagName;
            string className;
            bool parsed = CssParseHelper.ParseStyleRuleSelector(styleRule.SelectorText, out tagName, out className);
            if (parsed)
            {
                if (className == null)
                {
                    string.Format("\\s+{0}\\s*\\{{.*?\\}}\\s*", tagName);
                }
                else if (tagName == null)
                {
                    string.Format("\\s+\\.{0}\\s*\\{{.*?\\}}\\s*", className);
                }
                else
                {
                    string.Format("\\s+{0}\\.{1}\\s*\\{{.*?\\}}\\s*", tagName, className);
                }
            }
        }

        /// <summary>
        /// Lock and Unlock have to be paired: Lock detaches the selection handler and Unlock
        /// attaches it again, so an extra Unlock would add a second subscription.
        /// </summary>
        public void Lock()
        {
            _editor.SelectionChanged -= this.OnSelectionChanged;
        }
        public void Unlock(bool changeTagList)
        {
            _editor.SelectionChanged += this.OnSelectionChanged;

            if (changeTagList)
            {
                // Runs one refresh for the whole locked operation, with this control as sender and
                // null arguments.
                this.OnSelectionChanged(this, null);
            }
        }

        internal void RaiseStyleEditorStateChanged()
        {
            if (this.StyleEditorStateChanged != null)
            {
                this.StyleEditorStateChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns focus to the editor, scrolls the selection into view and refreshes the selection
        /// display after the style sheet editor opens.
        /// </summary>
        internal void AfterStyleSheetEditorOpened()
        {
            _editor.Focus();
            _editor.ScrollIntoView();
            OnSelectionChanged(this, null);
        }

        /// <summary>
        /// Acts only in Design view with a selection, passing its scope to the private overload.
        /// </summary>
        public void ShowActualStyle()
        {
            C1TextRange range = _editor.GetSelectionRanges();
            if (_editor.Mode == EditorMode.Design && range != null)
            {
                this.ShowActualStyle(this.GetCurrentScope(range));
            }
        }

        /// <summary>
        /// True when the support layer finds section bounds around the selection; the bounds
        /// themselves are discarded.
        /// </summary>
        public bool CollapsibleSectionEnabled
        {
            get
            {
                XmlNode beginNode = null;
                XmlNode endNode = null;
                return _support.GetSectionBounds(_editor.Selection, out beginNode, out endNode);
            }            
        }

        /// <summary>
        /// Builds visible text recursively: text nodes as they are, whitespace nodes as one space,
        /// other nodes through their children. An element is skipped with all its content when its
        /// name or class names a hidden style, its class is C1HSecondaryPart, or the part of its
        /// d2hml value before the first pipe names a hidden style; for example a value of
        /// C1HIndex|term is checked as c1hindex.
        /// </summary>
        private void GetTopicTitle(XmlNode node, StringBuilder title, List<string> hiddenStyles)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Text)
                {
                    title.Append(child.InnerText);
                }
                else if (child.NodeType == XmlNodeType.Whitespace)
                {
                    title.Append(' ');
                }
                else
                {
                    if (!string.IsNullOrEmpty(child.Name) && hiddenStyles.Contains(child.Name.ToLower()))
                    {
                        continue;
                    }

                    XmlAttribute attr = child.Attributes["class"];
                    if (attr != null && !string.IsNullOrEmpty(attr.Value) &&
                        (hiddenStyles.Contains(attr.Value.ToLower()) || 
                        string.Equals(attr.Value, "C1HSecondaryPart", StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }

                    attr = child.Attributes["d2hml"];
                    if (attr != null && !string.IsNullOrEmpty(attr.Value))
                    {
                        string code = attr.Value;
                        // A d2hml value without a pipe is not checked against the hidden styles.
                        int index = code.IndexOf('|');
                        if (index >= 0)
                        {
                            code = code.Remove(index).Trim();
                            if (hiddenStyles.Contains(code.ToLower()))
                            {
                                continue;
                            }
                        }
                    }

                    this.GetTopicTitle(child, title, hiddenStyles);
                }
            }
        }

        /// <summary>
        /// Validation callback for Open: marks the document dirty before asking, and returns true
        /// only for Yes.
        /// </summary>
        private bool                    DocumentValidateErrorDialog()
        {
            _isDirty = true;

            DialogResult dr = MessageBox.Show(
                DocToHelpUI.Properties.Resources.sMessageDocumentValidateError,
                DocToHelpUI.Properties.Resources.sApplicationName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);

            return (dr == DialogResult.Yes);
        }
        /// <summary>
        /// Starts the one-shot read-only warning when a read-only document becomes dirty; once
        /// OnReadOnlyTimerTick has nulled the timer, no further warning is shown by this editor.
        /// Then raises DocumentDirtyChanged with null arguments.
        /// </summary>
        private void                    RaiseDocumentDirtyChanged()
        {
            if (_isDirty == true && _isReadOnly == true && _readOnlyTimer != null)
            {
                _readOnlyTimer.Start();
            }

            if (DocumentDirtyChanged != null)
            {
                DocumentDirtyChanged(this, null);
            }
        }        
        private void                    RaiseDocumenReadOnlyChanged()
        {
            if (DocumentReadOnlyChanged != null)
            {
                DocumentReadOnlyChanged(this, null);
            }
        }

        /// <summary>
        /// Produces the XmlExtensions description. Character styles with an HtmlName become element
        /// entries, grouped as inline or container by DisplayLevel; the three collapsible-section
        /// elements are listed as blocks and d2hml as the one attribute in every result. Paragraph
        /// styles are parsed but add nothing. Example with one inline style: a customization
        /// element holding elements with an inline group of one element and the block group,
        /// followed by attributes naming d2hml.
        /// </summary>
        internal static string          LoadStyles(D2HStyleCollection styles)
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder inline = new StringBuilder();
            StringBuilder container = new StringBuilder();

            string htmlName = null;

            string t1 = null;
            string t2 = null;
            string t3 = null;
            string t4 = null;

            foreach (D2HStyle style in styles)
            {
                if (style.Type == StyleType.Character || style.Type == StyleType.Paragraph)
                {
                    htmlName = style.HtmlName;
                    if (string.IsNullOrEmpty(htmlName)) continue;
                    // Only the third part parsed from HtmlName is used as the element name.
                    XmlUtils.ParseHTMLName(htmlName, ref t1, ref t2, ref t3, ref t4);

                    if (style.Type == StyleType.Character)
                    {
                        string item = string.Format("<element name='{0}' />", t3);
                        if (style.DisplayLevel == DisplayLevelType.Inline)
                        {
                            inline.Append(item);
                        }
                        else
                        {
                            container.Append(item);
                        }
                    }
                }
            }

            sb.Append("<customization><elements>");
            // Empty inline or container groups are left out rather than written empty.
            if(inline.Length > 0)
            {
                sb.Append("<inline>" + inline.ToString() + "</inline>");
            }
            if (container.Length > 0)
            {
                sb.Append("<container>" + container.ToString() + "</container>");
            }
            sb.Append("<block>");
            sb.Append(string.Format("<element name='{0}' />", "C1SectionExpanded".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1SectionCollapsed".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1SectionEnd".ToLower()));
            sb.Append("</block>");
            sb.Append(string.Format("</elements><attributes><attribute name='{0}' /></attributes></customization>",
                "d2hml"));


            return sb.ToString();
        }

        /// <summary>
        /// Loads the project's default CSS into the design view, falling back to the global minimum
        /// sheet when DesignCSS is still null and creating that sheet first if it is missing. When
        /// a different design CSS loaded and a default sheet is in the list, the minimum sheet's
        /// styles are merged into it. Then updates the style provider's default and reloads the
        /// active target's CSS.
        /// </summary>
        private void                    RefreshDefaultCSS()
        {
            D2HMainForm mainForm = D2HMainForm.FindMainForm();
            if (mainForm != null && mainForm.Project != null)
            {
                mainForm.CheckLocalDefaultCSS();
                _editor.LoadDesignCSS(mainForm.Project.GetDefaultStyleSheetPath(true, true, false));
                if (_editor.DesignCSS == null)
                {
                    // The global T1StyleMin.css file exists but there is no cache file association with the current document
                    // Note: this is the case where we cannot create a cache file, for instance because the project is in a read-only folder
                    
                    // global minimum style file
                    if (!File.Exists(Const.Paths.SourceMinCSS)) StyleSheetManager.RefreshMinStyleSheet();
                   _editor.LoadDesignCSS(Const.Paths.SourceMinCSS);
                }
                else if (_editor.DesignCSS != Const.Paths.SourceMinCSS && _allStyleSheets.Count > 0)
                {
                    // merge minimum style sheet and default file
                    StyleSheetManager.AddStylesFromMinStyleSheet(_allStyleSheets[0]);
                }

                // The provider's default is the first entry of _allStyleSheets, or null when the
                // list is empty.
                if (mainForm.StyleRulesCollectionDockControl.StyleSheetsProvider != null)
                {
                    mainForm.StyleRulesCollectionDockControl.StyleSheetsProvider.DefaultStyleSheet =
                        _allStyleSheets.Count > 0 ? _allStyleSheets[0] : null;
                }

                if (mainForm.Project.ActiveTarget != null &&
                    mainForm.Project.ActiveTarget.StyleSheet != null)
                {
                    RefreshTargetCSS(mainForm.Project.ActiveTarget.StyleSheet, false);
                }
            }
        }

        /// <summary>
        /// Default CSS changes rebuild the sheet lists before RefreshDefaultCSS so it reads the new
        /// default, then reload the style list.
        /// </summary>
        private void                    OnDefaultCSSChanged(object sender, DocumentEventArgs e)
        {
            D2HMainForm mainForm = D2HMainForm.FindMainForm();
            if (mainForm != null && mainForm.Project != null)
            {
                mainForm.CheckLocalDefaultCSS();
                UpdateDocumentStyleSheetCollection();
                this.RefreshDefaultCSS();
                mainForm.StyleRulesCollectionDockControl.LoadStyles();
            }
        }
        /// <summary>
        /// Any saved sheet with a file name triggers a refresh, whether or not this document uses
        /// it; the design CSS is reloaded only once a document is present.
        /// </summary>
        private void                    OnStyleSheetSaved(object sender, StyleSheetSavedEventArgs e)
        {
            StyleSheet styleSheet = e != null ? e.StyleSheet : null;
            if (styleSheet != null && !String.IsNullOrEmpty(styleSheet.FileName))
            {
                RefreshDefaultCSS();
                if (_editor.Document != null && _editor.Document.DocumentElement != null)
                _editor.RefreshAllDesignCSS();
            }
        }

        /// <summary>
        /// Concatenates the CSS text of a sheet and its ParentStyleSheet chain, one rule per line.
        /// The chain is pushed child first and a Stack enumerates last in first out, so the
        /// outermost ancestor's rules come first; a sheet C whose parent is P yields P's rules,
        /// then C's. The walk stops at a parent that is not a StyleSheet.
        /// </summary>
        private static string GetCssTextFromStyleSheet(StyleSheet styleSheet)
        {
            StringBuilder result = new StringBuilder();
            Stack<StyleSheet> stack = new Stack<StyleSheet>();
            for (; styleSheet != null; styleSheet = styleSheet.ParentStyleSheet as StyleSheet)
            {
                stack.Push(styleSheet);
            }

            foreach (StyleSheet ss in stack)
            {
                foreach (StyleRule sr in ss.CssRules)
                {
                    result.AppendLine(sr.CssText);
                }
            }

            stack.Clear();
            stack = null;

            return result.ToString();
        }

        /// <summary>
        /// Reloads the target CSS when the project reports a change to it.
        /// </summary>
        private void                    OnTargetCSSChanged(object sender, DocumentEventArgs e)
        {
            RefreshTargetCSS(e.Document, true);
        }

        /// <summary>
        /// Loads the active target's style sheet path into the preview after the main form checks
        /// its local copy.
        /// </summary>
        private void                    LoadTargetCSS(D2HDocument doc)
        {
            D2HMainForm mainForm = D2HMainForm.FindMainForm();
            if (mainForm != null && mainForm.Project != null)
            {
                // if the target CSS file is not found: set empty CSS
                mainForm.CheckLocalActiveTargetCSS();
                _editor.LoadPreviewCSS(mainForm.Project.GetActiveTargetStyleSheetPath(true, true, false));
            }
        }

        private void                    RefreshPreview()
        {
        }

        private void                    RefreshTargetCSS(D2HDocument doc, bool setValue)
        {
            LoadTargetCSS(doc);
        }
        /// <summary>
        /// Docked: toggles the dock control. Floating: shows or activates the editor form, or hides
        /// it.
        /// </summary>
        private void                    ShowOrHideStyleList(bool show)
        {
            D2HMainForm mainForm = D2HMainForm.FindMainForm();
            if (mainForm != null && mainForm.StyleRulesCollectionDockControl != null)
            {
                if (StyleSheetEditorProvider.Docked)
                {
                    mainForm.StyleRulesCollectionDockControl.Visible = show;
                }
                else
                {
                    StyleRulesCollectionEditorForm form = StyleSheetEditorProvider.GetEditor() as
                    StyleRulesCollectionEditorForm;
                    if (form != null)
                    {
                        if (show)
                        {
                            form.ShowOrActivate();
                        }
                        else
                        {
                            form.Visible = false;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Drops the cached list helper because it is bound to the previous selection. In Design
        /// view with a selection, updates the current scope, the tag bar and the highlighted style
        /// before raising SelectionChanged.
        /// </summary>
        private void                    OnSelectionChanged(object sender, EventArgs e)
        {
            C1.Win.C1Editor.C1TextRange range = _editor.GetSelectionRanges();
            this._listHelper = null;

            if (_editor.Mode == C1.Win.C1Editor.EditorMode.Design && range != null)
            {
                _currentScope = GetCurrentScope(range);
                _tagNavBar.Reload(_currentScope);
                this.ShowActualStyle(_currentScope);
            }

            if (SelectionChanged != null)
            {
                SelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Acts only in Source view and only while the document is clean: the flag becomes true
        /// when the design body's hash differs from the baseline. It does not turn a dirty document
        /// clean; saving does that.
        /// </summary>
        private void                    CheckDirty()
        {
            if (_viewMode == XHTMLEditorViewModes.Source && !_isDirty)
            {
                bool prevValue = _isDirty;
                _isDirty = !(_previousHashCode == _editor.Design.Document.body.outerHTML.GetHashCode());
                if (_isDirty != prevValue)
                {
                    RaiseDocumentDirtyChanged();
                }
            }
        }
        /// <summary>
        /// Moves the baseline to the current body, but only in Source view while the document is
        /// clean.
        /// </summary>
        private void                    SaveEditorValue()
        {
            if (_viewMode == XHTMLEditorViewModes.Source && !_isDirty)
            {
                _previousHashCode = _editor.Design.Document.body.outerHTML.GetHashCode();
            }
        }
        /// <summary>
        /// Also tells the tag bar about the change while in Source view.
        /// </summary>
        private void                    SetDocumentDirty()
        {
            _isDirty = true;
            if (_editor.Mode == C1.Win.C1Editor.EditorMode.Source) _tagNavBar.SourceChanged();
            RaiseDocumentDirtyChanged();
        }
        /// <summary>
        /// The document's own doctype, or a new XHTML 1.1 doctype built from XmlDoctTypeItems.
        /// </summary>
        private XmlDocumentType         GetXmlDocumentType()
        {
            if (this.Document.DocumentType != null) {
                return this.Document.DocumentType;
            }
            return this.Document.CreateDocumentType(XmlDoctTypeItems.Name, XmlDoctTypeItems.PublicId, XmlDoctTypeItems.SystemId, null);
        }
        /// <summary>
        /// Puts the document into html, head and body shape and returns whether anything changed. A
        /// root other than html is wrapped in a new html element, xmlns is set to the XHTML
        /// namespace, missing head and body are created, a wrapped root other than head or body
        /// moves into body, and CorrectHead checks the title and content-type meta.
        /// </summary>
        private bool                    Fixup(XmlDocument xmlDoc)
        {
            XmlElement html = xmlDoc.DocumentElement;

            if (html == null) return false;

            bool changed = false;

            XmlElement tmp = null;
            if (html.Name != "html")
            {
                tmp = html;
                xmlDoc.RemoveChild(html);
                // The new root keeps the old root's namespace URI.
                html = xmlDoc.CreateElement("html", html.NamespaceURI);
                xmlDoc.AppendChild(html);
                html.AppendChild(tmp);
                changed = true;
            }
            // Compared lowercased; a missing attribute reads as empty and is therefore added.
            if (html.GetAttribute("xmlns").ToLower() != "http://www.w3.org/1999/xhtml")
            {
                html.SetAttribute("xmlns", "http://www.w3.org/1999/xhtml");
                changed = true;
            }

            XmlNamespaceManager ns = new XmlNamespaceManager(xmlDoc.NameTable);
            ns.AddNamespace("xhtml", html.NamespaceURI);

            XmlElement head = html.SelectSingleNode("//xhtml:head", ns) as XmlElement;
            XmlElement body = html.SelectSingleNode("//xhtml:body", ns) as XmlElement;

            if (head == null)
            {
                head = xmlDoc.CreateElement("head", html.NamespaceURI);
                // InsertAfter with a null reference inserts at the start, so head becomes html's
                // first child.
                html.InsertAfter(head, null);
                changed = true;
            }

            if (body == null)
            {
                body = xmlDoc.CreateElement("body", html.NamespaceURI);
                // body goes directly after head.
                html.InsertAfter(body, head);
                changed = true;
            }

            if (tmp != null && tmp.Name != "body" && tmp.Name != "head")
            {
                body.AppendChild(tmp);
                tmp = null;
            }

            changed |= CorrectHead(xmlDoc, head, ns);
            return changed;
        }
        /// <summary>
        /// Adds a title when none exists, taken from the project's entry for this file or ???
        /// without a project, and makes each http-equiv Content-Type meta say text/html;
        /// charset=utf-8, adding one when the head has no http-equiv meta. Returns whether anything
        /// changed.
        /// </summary>
        private bool                    CorrectHead(XmlDocument xmlDoc, XmlElement head, XmlNamespaceManager nsmgr)
        {
            bool changed = false;

            // Title
            XmlElement title = head.SelectSingleNode("//xhtml:title", nsmgr) as XmlElement;
            // The //xhtml:title path searches the whole document, not only this head.
            if (title == null)
            {
                D2HMainForm mainForm = D2HMainForm.FindMainForm();
                string titleName = "???";
                if (mainForm != null && mainForm.Project != null)
                {
                    titleName = mainForm.Project.Documents.Find(_fileName).Title;
                }

                title = xmlDoc.CreateElement("title", head.NamespaceURI);
                head.InsertAfter(title, null);
                title.InnerText = titleName;
                
                changed = true;
            }

            // Meta tag, content
            XmlNodeList meta = head.SelectNodes("//xhtml:meta[@http-equiv]", nsmgr);
            if (meta.Count == 0)
            {
                XmlElement me = xmlDoc.CreateElement("meta", head.NamespaceURI);
                me.SetAttribute("http-equiv", "Content-Type");
                me.SetAttribute("content", "text/html; charset=utf-8");
                head.AppendChild(me);

                changed = true;
            }
            else
            {
                foreach (XmlElement el in meta)
                {
                    string att = el.GetAttribute("http-equiv").ToLower();
                    if (att == "content-type")
                    {
                        string val = el.GetAttribute("content").ToLower();
                        // The comparison is lowercased, so Text/HTML; Charset=UTF-8 is left as it
                        // is while a charset of iso-8859-1 is rewritten.
                        if (val != "text/html; charset=utf-8")
                        {
                            el.SetAttribute("content", "text/html; charset=utf-8");
                            changed = true;
                        }
                    }
                }
            }

            return changed;
        }                

        /// <summary>
        /// Keys are lowercased element names; Dictionary.Add throws on a duplicate, so each name
        /// may appear once. EditD2HML(string) and TagRemove look names up here.
        /// </summary>
        private void                    InitD2HMLStyles()
        {
            _dialogTypes = new Dictionary<string, D2HMLDialogType>();

            _dialogTypes.Add("C1HJump".ToLower(), D2HMLDialogType.Link);
            _dialogTypes.Add("C1HPopup".ToLower(), D2HMLDialogType.Link);
            _dialogTypes.Add("C1HKeywordLink".ToLower(), D2HMLDialogType.Link);
            _dialogTypes.Add("C1HGroupLink".ToLower(), D2HMLDialogType.Link);
            
            _dialogTypes.Add("C1HIndex".ToLower(), D2HMLDialogType.Keyword);
            _dialogTypes.Add("C1HIndexInvisible".ToLower(), D2HMLDialogType.Keyword);
            
            _dialogTypes.Add("C1HGroup".ToLower(), D2HMLDialogType.Group);
            _dialogTypes.Add("C1HGroupInvisible".ToLower(), D2HMLDialogType.Group);
            
            _dialogTypes.Add("C1HLinkTag".ToLower(), D2HMLDialogType.LinkTag);
            _dialogTypes.Add("C1HLinkTagInvisible".ToLower(), D2HMLDialogType.LinkTag);
            _dialogTypes.Add("C1HTopicProperties".ToLower(), D2HMLDialogType.TopicProperties);
            
            _dialogTypes.Add("C1HOnline".ToLower(), D2HMLDialogType.ConditionalText);
            _dialogTypes.Add("C1HManual".ToLower(), D2HMLDialogType.ConditionalText);
            _dialogTypes.Add("C1HConditional".ToLower(), D2HMLDialogType.ConditionalText);
            _dialogTypes.Add("C1HConditionalBlock".ToLower(), D2HMLDialogType.ConditionalText);
            
            _dialogTypes.Add("C1HInlineDropdown".ToLower(), D2HMLDialogType.InlineLink);
            _dialogTypes.Add("C1HInlineExpand".ToLower(), D2HMLDialogType.InlineLink);
            _dialogTypes.Add("C1HInlinePopup".ToLower(), D2HMLDialogType.InlineLink);

            _dialogTypes.Add("C1HDropdownText".ToLower(), D2HMLDialogType.InlineText);
            _dialogTypes.Add("C1HExpandText".ToLower(), D2HMLDialogType.InlineText);
            _dialogTypes.Add("C1HPopupText".ToLower(), D2HMLDialogType.InlineText);
            
            _dialogTypes.Add("C1HVariable".ToLower(), D2HMLDialogType.Variable);

            _dialogTypes.Add("C1SectionExpanded".ToLower(), D2HMLDialogType.CollapsibleSection);
            _dialogTypes.Add("C1SectionCollapsed".ToLower(), D2HMLDialogType.CollapsibleSection);
            _dialogTypes.Add("C1SectionEnd".ToLower(), D2HMLDialogType.CollapsibleSection);
        }
        /// <summary>
        /// Paragraph styles may target block, list-item and table-content elements; every other
        /// style type is checked against the inline elements. Names must be lowercase to match the
        /// lists.
        /// </summary>
        private static bool             CanStyleBeAppliedToTheXHTMLElement(string xhtmlElementName, CSSEditor.CSSModel.StyleType styleType)
        {
            if (styleType == CSSEditor.CSSModel.StyleType.Paragraph)
            {
                return (XHTMLElementGroup.BlockXHTMLElements.Contains(xhtmlElementName) ||
                    XHTMLElementGroup.ListItemXHTMLElements.Contains(xhtmlElementName) ||
                    XHTMLElementGroup.TableContentXHTMLElements.Contains(xhtmlElementName));
            }

            return XHTMLElementGroup.InlineXHTMLElements.Contains(xhtmlElementName);
        }

        
        private XmlDocument             Document
        {
            get { return _editor.Document; }
        }
        /// <summary>
        /// When the range spans exactly one node, that is the node right of the start is the node
        /// left of the end, that node is the scope; otherwise the range's own current scope is
        /// used. The range is normalised first.
        /// </summary>
        private XmlNode                 GetCurrentScope(C1.Win.C1Editor.Range range)
        {
            XmlNode currentScope = null;
            if (range != null)
            {
                range.Normalize();
                if (range.StartPosition.RightNode != null 
                    && range.EndPosition.LeftNode != null 
                    && range.StartPosition.RightNode == range.EndPosition.LeftNode)
                {
                    currentScope = range.StartPosition.RightNode;
                }
                else
                {
                    currentScope = range.CurrentScope;
                }
            }
            return currentScope;
        }
        /// <summary>
        /// The multi-range overload just uses the ranges' Node.
        /// </summary>
        private XmlNode                 GetCurrentScope(C1.Win.C1Editor.C1TextRange ranges)
        {
            return ranges.Node;
        }
        /// <summary>
        /// Runs a check over the selection that records each node whose name is among the tag's
        /// pipe-separated names, and returns the first one recorded.
        /// </summary>
        private XmlNode                 FindTagForEditing(C1.Win.C1Editor.C1TextRange selectionRange, XHTMLTagIndexes tag)
        {
            FindTagCheckBehaviour fnd = new FindTagCheckBehaviour(tag);
            selectionRange.IsFormattingApplied(fnd);
            return fnd.FoundNode;
        }

        /// <summary>
        /// True when the drop list holds at least one .txt, .htm, .html or .xml file, or, unless
        /// textOnly is set, an image by extension. Example: with textOnly true, a.png alone gives
        /// false and a.txt gives true.
        /// </summary>
        private bool                    DataObjectHasFiles(System.Windows.Forms.DataObject dataObject, bool textOnly)
        {
            if (!dataObject.ContainsFileDropList()) return false;

            System.Collections.Specialized.StringCollection files = dataObject.GetFileDropList();
            foreach (string fileName in files)
            {
                string ex = Path.GetExtension(fileName).ToLower();
                bool isImage = ex == ".jpeg" || ex == ".jpg" || ex == ".png" ||
                    ex == ".bmp" || ex == ".tif" || ex == ".tiff" || ex == ".exf" ||
                    ex == ".exif" || ex == ".ico" || ex == ".wmf" ||
                    ex == ".emf" || ex == ".gif";
                bool isText = ex == ".txt";
                bool isHtml = ex == ".htm" || ex == ".html" || ex == ".xml";
                if (isText || isHtml || (!textOnly && isImage != false))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Null without a main form or project.
        /// </summary>
        private string                  GetDefaultStyleSheetPath()
        {
            D2HMainForm mainForm = D2HMainForm.FindMainForm();
            if (mainForm != null && mainForm.Project != null)
            {
                return mainForm.Project.GetDefaultStyleSheetPath(true, true, false);
            }
            return null;
        }
        /// <summary>
        /// Returns the children of the shared ancestor lying between the branches toward node1 and
        /// node2, inclusive; the same node twice gives just that node. Scanning parents1 from its
        /// last entry backwards, the first entry also in parents2 is the shared parent, and the
        /// next entry in each list names the child where copying starts and where it stops. When
        /// parents2 has nothing after the shared parent, copying runs to the last child.
        /// </summary>
        private static List<XmlNode>    GetChildrenFromCommonParentNode(XmlNode node1, XmlNode node2)
        {
            List<XmlNode> nodes = new List<XmlNode>();
            if (node1 == node2)
            {
                nodes.Add(node1);
                return nodes;
            }

            List<XmlNode> parents1 = new List<XmlNode>(XmlNodeHelper.GetParents(node1));
            List<XmlNode> parents2 = new List<XmlNode>(XmlNodeHelper.GetParents(node2));

            XmlNode parent = null;
            for (int i = parents1.Count - 1; i >= 0; --i)
            {
                if (parents2.Contains(parents1[i]))
                {
                    parent = parents1[i];
                    XmlNode first = parents1[i + 1];

                    int j = parents2.IndexOf(parents1[i]) + 1;
                    XmlNode last = (j < parents2.Count) ? parents2[j] : null;

                    bool copy = false;
                    for (j = 0; j < parent.ChildNodes.Count; ++j)
                    {
                        if (parent.ChildNodes[j] == first) copy = true;
                        if (copy) nodes.Add(parent.ChildNodes[j]);

                        if (parent.ChildNodes[j] == last) break;
                    }
                    break;
                }
            }

            return nodes;
        }
        /// <summary>
        /// Climbs from node to the first ancestor-or-self whose tag belongs to styleType; for
        /// paragraph styles a list or table tag also stops the climb. A whitespace node gives null,
        /// as does reaching the node whose parent is null.
        /// </summary>
        private static XmlNode          GetParentNodeByType(XmlNode node, CSSEditor.CSSModel.StyleType styleType)
        {
            if (node.NodeType == XmlNodeType.Whitespace)
            {
                return null;
            }

            while (node.ParentNode != null)
            {
                if (XhtmlTag.Contains(node.Name, styleType))
                {
                    return node;
                }

                if (styleType == CSSEditor.CSSModel.StyleType.Paragraph)
                {
                    if (XhtmlTag.Contains(node.Name, CSSEditor.CSSModel.StyleType.List)  || 
                        XhtmlTag.Contains(node.Name, CSSEditor.CSSModel.StyleType.Table))
                    {
                        return node;
                    }
                }

                node = node.ParentNode;
            }

            return null;
        }

        /// <summary>
        /// Applies the attributes to node's content unless they already apply; a null node does
        /// nothing. The range passed in is moved onto the node.
        /// </summary>
        private static void             Apply(C1TextRange range, IDictionary<string, string> attributes, IApplyStyleBehaviour behavior, XmlNode node)
        {
            if (node != null)
            {
                range.MoveTo(node);
                if (!range.IsFormattingApplied(attributes))
                {
                    range.ApplyFormatting(null, attributes, behavior);
                }
            }
        }

        /// <summary>
        /// Publishes the selection's style names to the running style sheet editor, if any, and to
        /// the main form's gallery; a null scope leaves both as they are.
        /// </summary>
        private void                    ShowActualStyle(XmlNode currentScope)
        {
            IStyleSheetEditor editor = StyleSheetEditorProvider.RunningInstance;

            if (currentScope != null)
            {
                string[] names = _editor.Selection.CurrentStyle.StyleNames.ToArray();

                if (editor != null)
                    editor.SetActiveStyle(names);

                MainForm.SetActiveStyleInGallery(names);

                Array.Clear(names, 0, names.Length);
                names = null;
            }
        }

        /// <summary>
        /// Set by edits and validation, cleared by loads and saves; in Source view CheckDirty
        /// derives it from the body hash.
        /// </summary>
        private bool                    _isDirty = false;
        private bool                    _isStyleSheetEditorOpened = false;
        /// <summary>
        /// Last mode the editor accepted; the ViewMode setter changes it only after _editor.Mode
        /// reads back as requested.
        /// </summary>
        private XHTMLEditorViewModes    _viewMode;
        private XHTMLSupport            _support;
        /// <summary>
        /// Filled once in the constructor by InitD2HMLStyles.
        /// </summary>
        private Dictionary<string, D2HMLDialogType>
                                        _dialogTypes;
        private string                  _editorCSS;
        /// <summary>
        /// Editor read-only state; OnBeforeSave cancels saves while it is set, and the IsReadOnly
        /// setter keeps the file attribute in step when it can.
        /// </summary>
        private bool                    _isReadOnly = false;

        /// <summary>
        /// Path of the open document; null until Open or OpenInQuickMode finds the file.
        /// </summary>
        private string                  _fileName = null;
        /// <summary>
        /// Records that the style list was visible when Design view was left, so returning to
        /// Design can reopen it.
        /// </summary>
        private bool                    _showStyleList = false;
        private TagNavigationBar        _tagNavBar = null;
        /// <summary>
        /// Hash of the design body's outerHTML taken at load, on saves in Source view and on
        /// entering Source; CheckDirty compares against it.
        /// </summary>
        private int                     _previousHashCode = 0;
        private D2HContextMenuStrip     _contextMenuStrip;
        /// <summary>
        /// Scope of the last Design-view selection, reused by OnVisibleChanged.
        /// </summary>
        private XmlNode                 _currentScope;
        private D2HMLMarkerSupport      _markerSupport;
        private C1XHTMLEditorSpellChecker _spellChecker;
        private D2HMainForm             _mainForm;
        /// <summary>
        /// Created by InitializeActiveSpellChecker; the context menu uses it whenever it opens in
        /// Design view.
        /// </summary>
        private XHTMLEditorActiveSpellChecker _activeSpellChecker;
        /// <summary>
        /// Created on demand by ListHelper and reset on each selection change.
        /// </summary>
        private XhtmlList               _listHelper;
        private bool                    _isQuickMode;
        private IContainer              components;
        private C1Editor                _editor;


        #region Context Menu
        /// <summary>
        /// Context menu for the editor. Each opening decides which items show from the owner's view
        /// mode and selection: Preview cancels the menu, Source shows only cut, copy and paste, and
        /// Design shows spelling suggestions, list numbering, formatting, object properties and
        /// table commands as they apply. Clicks are routed back to the owner or its editor.
        /// </summary>
        private class                   D2HContextMenuStrip : C1ContextMenuStrip
        {
            /// <summary>
            /// Number of suggestion items created up front; GetSuggestions is asked for at most
            /// this many.
            /// </summary>
            private const int                       _suggestionMaxCount = 7;
            
            private XHTMLEditor                     _owner;
            
            private ToolStripMenuItem               _btnCut;
            private ToolStripMenuItem               _btnCopy;
            private ToolStripMenuItem               _btnPaste;
            private ToolStripMenuItem               _btnHyperlink;
            private ToolStripMenuItem               _btnBookmarkProperties;
            private ToolStripMenuItem               _btnImageProperties;
            private ToolStripMenuItem               _btnFlashMovieProperties;
            private ToolStripMenuItem               _btnHotSpotProperties;
            private ToolStripMenuItem               _btnTableProperties;
            private ToolStripMenuItem               _btnColumnProperties;
            private ToolStripMenuItem               _btnRowProperties;
            private ToolStripMenuItem               _btnCellProperties;
            private ToolStripMenuItem               _btnDelete;
            private ToolStripMenuItem               _btnDeleteTable;
            private ToolStripMenuItem               _btnDeleteColumn;
            private ToolStripMenuItem               _btnDeleteRow;
            private ToolStripMenuItem               _btnInsert;
            private ToolStripMenuItem               _btnInsertRowBefore;
            private ToolStripMenuItem               _btnInsertRowAfter;
            private ToolStripMenuItem               _btnInsertColumnBefore;
            private ToolStripMenuItem               _btnInsertColumnAfter;
            private ToolStripMenuItem               _btnMergeCells;
            private ToolStripMenuItem               _btnSplitCells;
            private ToolStripMenuItem               _btnFormatting;
            private ToolStripSeparator              _sepInsert;
            private ToolStripSeparator              _sepMerge;
            private ToolStripSeparator              _sepObjects;
            private ToolStripSeparator              _sepProperties;
            private ToolStripSeparator              _sepFormatting;
            private ToolStripMenuItem[]             _suggestionButtons;
            private ToolStripMenuItem               _btnSpellingIgnoreAll;
            private ToolStripMenuItem               _btnSpellingIgnore;
            private ToolStripMenuItem               _btnSpellingAddToDictionary;
            private ToolStripMenuItem               _btnRestartNumbering;
            private ToolStripMenuItem               _btnContinueNumbering;
            private ToolStripSeparator              _sepSuggestions1;
            private ToolStripSeparator              _sepSuggestions2;
            private ToolStripSeparator              _sepSpelling1;
            private ToolStripSeparator              _sepSpelling2;
            private ToolStripSeparator              _sepLists;
            private ToolStripLabel                  _lblSuggestions;
            private ToolStripLabel                  _lblSpelling;
            private ToolStripLabel                  _lblNoSuggestions;

            public D2HContextMenuStrip(XHTMLEditor editor)
            {
                _owner = editor;

                // Spelling items are added first so they sit at the top of the menu.
                InitializeSpellingButtons();
                
                _btnCut = (ToolStripMenuItem)Items.Add(Properties.Resources.sCut, Properties.Resources.Cut);
                _btnCut.ShortcutKeys = Keys.X | Keys.Control;

                _btnCopy = (ToolStripMenuItem)Items.Add(Properties.Resources.sCopy, Properties.Resources.Copy);
                _btnCopy.ShortcutKeys = Keys.C | Keys.Control;

                _btnPaste = (ToolStripMenuItem)Items.Add(Properties.Resources.sPaste, Properties.Resources.paste_16x16);
                _btnPaste.ShortcutKeys = Keys.V | Keys.Control;

                _sepLists = new ToolStripSeparator();
                Items.Add(_sepLists);

                _btnRestartNumbering = (ToolStripMenuItem)Items.Add(
                   Properties.Resources.sRestartNumbering, Properties.Resources.restart_numbering_16x16);

                _btnContinueNumbering = (ToolStripMenuItem)Items.Add(
                   Properties.Resources.sContinueNumbering, Properties.Resources.continue_numbering_16x16);

                _sepFormatting = new ToolStripSeparator();
                Items.Add(_sepFormatting);

                _btnFormatting = (ToolStripMenuItem)Items.Add(
                    Properties.Resources.sFormatting, Properties.Resources.formatting_16x16);

                _sepObjects = new ToolStripSeparator();
                Items.Add(_sepObjects);

                _btnHyperlink = (ToolStripMenuItem)Items.Add(
                    Properties.Resources.sHyperlink, Properties.Resources.hyperlink_16x16);

                _btnBookmarkProperties = (ToolStripMenuItem)Items.Add(
                    Properties.Resources.sBookmarkProperties, Properties.Resources.bookmark_16x16);

                _btnImageProperties = (ToolStripMenuItem)Items.Add(
                    Properties.Resources.sPictureProperties, Properties.Resources.Picture16);

                _btnFlashMovieProperties = (ToolStripMenuItem)Items.Add(
                    Properties.Resources.sFlashMovieProperties, Properties.Resources.flashmove_16x16);

                // Text, image and tag are filled in on each opening from the hot-spot kind.
                _btnHotSpotProperties = (ToolStripMenuItem)Items.Add("");

                _sepInsert = new ToolStripSeparator();
                Items.Add(_sepInsert);

                _btnInsert = (ToolStripMenuItem)Items.Add(Properties.Resources.sInsert);
                _btnInsertColumnAfter = (ToolStripMenuItem)_btnInsert.DropDownItems.Add(
                    Properties.Resources.sInsertColumnAfter, Properties.Resources.InsertColumnAfter);
                _btnInsertColumnBefore = (ToolStripMenuItem)_btnInsert.DropDownItems.Add(
                    Properties.Resources.sInsertColumnBefore, Properties.Resources.InsertColumnBefore);
                _btnInsertRowAfter = (ToolStripMenuItem)_btnInsert.DropDownItems.Add(
                    Properties.Resources.sInsertRowAfter, Properties.Resources.InsertRowAfter);
                _btnInsertRowBefore = (ToolStripMenuItem)_btnInsert.DropDownItems.Add(
                    Properties.Resources.sInsertRowBefore, Properties.Resources.InsertRowBefore);

                _btnInsertColumnAfter.Click += this._btnInsertItem_Click;
                _btnInsertColumnBefore.Click += this._btnInsertItem_Click;
                _btnInsertRowAfter.Click += this._btnInsertItem_Click;
                _btnInsertRowBefore.Click += this._btnInsertItem_Click;

                _btnDelete = (ToolStripMenuItem)Items.Add(Properties.Resources.sDelete);
                _btnDeleteRow = (ToolStripMenuItem)_btnDelete.DropDownItems.Add(
                    Properties.Resources.sDeleteRows, Properties.Resources.deleterow_16x16);
                _btnDeleteColumn = (ToolStripMenuItem)_btnDelete.DropDownItems.Add(
                    Properties.Resources.sDeleteColumns, Properties.Resources.deletecolumn_16x16);
                _btnDeleteTable = (ToolStripMenuItem)_btnDelete.DropDownItems.Add(
                    Properties.Resources.sDeleteTable, Properties.Resources.deletetable_16x16);

                _btnDeleteRow.Click += this._btnDeleteItem_Click;
                _btnDeleteColumn.Click += this._btnDeleteItem_Click;
                _btnDeleteTable.Click += this._btnDeleteItem_Click;

                _sepMerge = new ToolStripSeparator();
                Items.Add(_sepMerge);

                _btnMergeCells = (ToolStripMenuItem)Items.Add(
                    Properties.Resources.sMergeCells, Properties.Resources.mergecells_16x16);
                _btnSplitCells = (ToolStripMenuItem)Items.Add(
                    Properties.Resources.sSplitCells, Properties.Resources.splitcells_16x16);

                _sepProperties = new ToolStripSeparator();
                Items.Add(_sepProperties);

                _btnCellProperties = (ToolStripMenuItem)Items.Add(
                    Properties.Resources.sCellProperties, Properties.Resources.cellproperties_16x16);
                _btnColumnProperties = (ToolStripMenuItem)Items.Add(
                    Properties.Resources.sColumnProperties, Properties.Resources.columnproperties_16x16);
                _btnRowProperties = (ToolStripMenuItem)Items.Add(
                    Properties.Resources.sRowProperties, Properties.Resources.rowproperties_16x16);
                _btnTableProperties = (ToolStripMenuItem)Items.Add(
                    Properties.Resources.sTableProperties, Properties.Resources.tableproperties_16x16);
            }

            protected override void OnOpening(CancelEventArgs e)
            {
                if (_owner.ViewMode == XHTMLEditorViewModes.Preview)
                {
                    e.Cancel = true;
                }
                else if (_owner.ViewMode == XHTMLEditorViewModes.Source)
                {
                    foreach (ToolStripItem item in Items)
                    {
                        // Source view hides everything but the three clipboard items; the Design
                        // branch sets the visibility of the other items again on its next opening.
                        item.Visible = item == _btnCopy || item == _btnPaste || item == _btnCut;
                    }
                    _btnCopy.Enabled = _owner.CanCopy;
                    _btnCut.Enabled = _owner.CanCut;
                    // Paste stays enabled when either formatted or plain-text paste is possible.
                    _btnPaste.Enabled = _owner.CanPaste || _owner.CanPasteText;
                    base.OnOpening(e);
                }
                else if (_owner.ViewMode == XHTMLEditorViewModes.Design || _owner.ViewMode == XHTMLEditorViewModes.DesignWithMarkers)
                {
                    // Uses the owner's active spell checker, which must have been created by
                    // InitializeActiveSpellChecker before the menu opens here.
                    SetSpellingButtonsState();

                    Selection s = _owner.Editor.Selection;

                    bool isTableSelected = s.IsInsideTable;
                    bool isCellsSelected = s.AreOnlyCellsSelected;
                    bool isSingleRowSelected = s.IsSingleRowSelected;
                    bool isSingleColumnSelected = s.IsSingleColumnSelected;
                    bool isSingleCellSelected = s.IsSingleCellSelected;
                    bool isSpanedCellSelected = s.IsSingleSpanedCellSelected;
                    bool anchor = s.IsAnchorEnabled;
                    bool isBookmark = s.IsBookmark;
                    bool isFlashMovie = s.IsFlashMovie;
                    bool isImage = s.IsImage;
                    // Formatting is offered only while no rule style editor is running.
                    bool isPropertiesEnabled = RuleStyleEditor.RunningInstance == null;

                    bool restartNumberingEnabled = _owner.IsRestartNumberingEnabled(s);
                    bool continueNumberingEnabled = _owner.GetNumberingListBeforeSelection(s) != null;

                    // A selected Flash movie enables cut and copy even when the editor reports
                    // them unavailable.
                    _btnCopy.Enabled = (isFlashMovie || _owner.CanCopy);
                    _btnCut.Enabled = (isFlashMovie || _owner.CanCut);
                    _btnPaste.Enabled = _owner.CanPaste || _owner.CanPasteText;

                    _sepLists.Visible = restartNumberingEnabled || continueNumberingEnabled;
                    _btnRestartNumbering.Visible = restartNumberingEnabled;
                    _btnContinueNumbering.Visible = continueNumberingEnabled;

                    _sepFormatting.Visible = isPropertiesEnabled;
                    _btnFormatting.Visible = isPropertiesEnabled;

                    // Row and column commands and the Insert submenu need a cell-only selection;
                    // table deletion and the Delete submenu only need the selection inside a
                    // table.
                    _btnInsertColumnBefore.Visible = isCellsSelected;
                    _btnInsertColumnAfter.Visible = isCellsSelected;
                    _btnInsertRowBefore.Visible = isCellsSelected;
                    _btnInsertRowAfter.Visible = isCellsSelected;
                    _btnInsert.Visible = isCellsSelected;
                    _btnDeleteColumn.Visible = isCellsSelected;
                    _btnDeleteRow.Visible = isCellsSelected;
                    _btnDeleteTable.Visible = isTableSelected;
                    _btnDelete.Visible = isTableSelected;
                    _sepInsert.Visible = isTableSelected;
                    _btnSplitCells.Visible = isSpanedCellSelected;
                    // Merging needs more than one selected cell and splitting needs a single
                    // spanned cell; the separator shows when either applies.
                    _btnMergeCells.Visible = isCellsSelected && !isSingleCellSelected;
                    _sepMerge.Visible = isSpanedCellSelected || (isCellsSelected && !isSingleCellSelected);
                    _btnTableProperties.Visible = isTableSelected;
                    _btnCellProperties.Visible = isSingleCellSelected;
                    _btnColumnProperties.Visible = isSingleColumnSelected;
                    _btnRowProperties.Visible = isSingleRowSelected;
                    _sepProperties.Visible = isTableSelected || isSingleCellSelected || isSingleRowSelected || isSingleColumnSelected;

                    // isHotSpot
                    D2HMLDialogType hotspotType = _owner.GetHotSpotType();
                    
                    _btnHyperlink.Visible = anchor;
                    _btnBookmarkProperties.Visible = isBookmark;
                    _btnFlashMovieProperties.Visible = isFlashMovie;
                    _btnImageProperties.Visible = isImage;
                    
                    _btnHotSpotProperties.Visible = false;
                    // The item shows only for hot-spot kinds that GetHotSpotName names, and its
                    // Tag keeps the kind for the click handler.
                    _btnHotSpotProperties.Text = GetHotSpotName(hotspotType);
                    bool isHotSpot = !String.IsNullOrEmpty(_btnHotSpotProperties.Text);
                    _btnHotSpotProperties.Visible = isHotSpot;
                    _btnHotSpotProperties.Tag = hotspotType;
                    _btnHotSpotProperties.Image = GetHotSpotIcon(hotspotType);
                    
                    // Sep Objects
                    _sepObjects.Visible = anchor || isBookmark || isFlashMovie || isImage || isHotSpot;

                    base.OnOpening(e);
                }
            }

            /// <summary>
            /// Items for which CanBeIgnored is true return without closing the menu; otherwise the
            /// menu closes before the action runs. Spelling items and the table submenu items are
            /// handled by their own Click handlers rather than this chain.
            /// </summary>
            protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
            {
                if (this.CanBeIgnored(e.ClickedItem))
                    return;

                this.Close();

                if (e.ClickedItem == _btnCopy) _owner.Copy();
                else if (e.ClickedItem == _btnCut) _owner.Cut();
                else if (e.ClickedItem == _btnPaste) _owner.Paste();

                else if (e.ClickedItem == _btnHyperlink) _owner.Editor.ProcessItem(XHTMLTagIndexes.Anchor);
                else if (e.ClickedItem == _btnBookmarkProperties) _owner.Editor.ProcessItem(XHTMLTagIndexes.Bookmark);
                else if (e.ClickedItem == _btnImageProperties) _owner.Editor.ProcessItem(XHTMLTagIndexes.Image);
                else if (e.ClickedItem == _btnFlashMovieProperties) _owner.Editor.ProcessItem(XHTMLTagIndexes.FlashMovie);

                else if (e.ClickedItem == _btnTableProperties) _owner.Editor.EditItem(XHTMLTagIndexes.Table);
                else if (e.ClickedItem == _btnColumnProperties) _owner.Editor.EditItem(XHTMLTagIndexes.Column);
                else if (e.ClickedItem == _btnRowProperties) _owner.Editor.EditItem(XHTMLTagIndexes.Row);
                else if (e.ClickedItem == _btnCellProperties) _owner.Editor.EditItem(XHTMLTagIndexes.Cell);

                else if (e.ClickedItem == _btnMergeCells) _owner.Editor.ProcessTable(TableAction.Merge);
                else if (e.ClickedItem == _btnSplitCells) _owner.Editor.ProcessTable(TableAction.Split);

                else if (e.ClickedItem == _btnHotSpotProperties) _owner.EditD2HML((D2HMLDialogType)_btnHotSpotProperties.Tag);

                else if (e.ClickedItem == _btnFormatting) _owner.RaiseStyleEditorStateChanged();

                else if (e.ClickedItem == _btnRestartNumbering) _owner.RestartNumbering();
                else if (e.ClickedItem == _btnContinueNumbering) _owner.ContinueNumbering();

                base.OnItemClicked(e);
            }

            /// <summary>
            /// Localised label for the kind, or empty for kinds not listed, such as
            /// CollapsibleSection, which hides the item. InlineLink and InlineText share one label.
            /// Example: Link yields sPropertiesCommand formatted with sLink.
            /// </summary>
            private string GetHotSpotName(D2HMLDialogType hotspotType)
            {
                string result = "";
                switch (hotspotType)
                {
                    case D2HMLDialogType.Link: result = Properties.Resources.sLink; break;
                    case D2HMLDialogType.Keyword: result = Properties.Resources.sKeyword; break;
                    case D2HMLDialogType.Group: result = Properties.Resources.sGroup; break;
                    case D2HMLDialogType.InlineLink: result = Properties.Resources.sInlineText; break;
                    case D2HMLDialogType.LinkTag: result = Properties.Resources.sLinkTag; break;
                    case D2HMLDialogType.TopicProperties: result = Properties.Resources.sTopic; break;
                    case D2HMLDialogType.ConditionalText: result = Properties.Resources.sConditionalText; break;
                    case D2HMLDialogType.Variable: result = Properties.Resources.sVariables; break;
                    case D2HMLDialogType.InlineText: result = Properties.Resources.sInlineText; break;
                }

                if (!string.IsNullOrEmpty(result))
                {
                    result = string.Format(Properties.Resources.sPropertiesCommand, result);
                }

                return result;
            }

            /// <summary>
            /// Icon for the same kinds GetHotSpotName names; null otherwise.
            /// </summary>
            private Bitmap GetHotSpotIcon(D2HMLDialogType hotspotType)
            {
                switch (hotspotType)
                {
                    case D2HMLDialogType.Link: return Properties.Resources.link_16x16;
                    case D2HMLDialogType.Keyword: return Properties.Resources.keyword_16x16;
                    case D2HMLDialogType.Group: return Properties.Resources.group_16x16;
                    case D2HMLDialogType.InlineLink: return Properties.Resources.inlinetext_16x16;
                    case D2HMLDialogType.LinkTag: return Properties.Resources.linktag_16x16;
                    case D2HMLDialogType.TopicProperties: return Properties.Resources.topicproperties_16x16;
                    case D2HMLDialogType.ConditionalText: return Properties.Resources.conditionaltext_16x16;
                    case D2HMLDialogType.Variable: return Properties.Resources.variable_16x16;
                    case D2HMLDialogType.InlineText: return Properties.Resources.inlinetext_16x16;
                    default: return null;
                    
                }
            }


            /// <summary>
            /// One handler serves the four insert items, told apart by sender.
            /// </summary>
            private void _btnInsertItem_Click(object sender, EventArgs e)
            {
                if (sender == _btnInsertRowBefore)
                {
                    _owner.Editor.ProcessTable(TableAction.InsertRowBefore);
                }
                else if (sender == _btnInsertRowAfter)
                {
                    _owner.Editor.ProcessTable(TableAction.InsertRowAfter);
                }
                else if (sender == _btnInsertColumnBefore)
                {
                    _owner.Editor.ProcessTable(TableAction.InsertColumnBefore);
                }
                else if (sender == _btnInsertColumnAfter)
                {
                    _owner.Editor.ProcessTable(TableAction.InsertColumnAfter);
                }
            }

            private void _btnDeleteItem_Click(object sender, EventArgs e)
            {
                if (sender == _btnDeleteTable)
                {
                    _owner.Editor.ProcessTable(TableAction.DeleteTable);
                }
                else if (sender == _btnDeleteRow)
                {
                    _owner.Editor.ProcessTable(TableAction.DeleteRow);
                }
                else if (sender == _btnDeleteColumn)
                {
                    _owner.Editor.ProcessTable(TableAction.DeleteColumn);
                }
            }

            /// <summary>
            /// Builds the spelling block: caption labels in a font two units smaller, a
            /// no-suggestions label, bold suggestion items with empty text, then Ignore, Ignore All
            /// and Add to Dictionary, with separators between. SetSpellingButtonsState decides
            /// their visibility later.
            /// </summary>
            private void InitializeSpellingButtons()
            {
                Font font = new Font(this.Font.FontFamily,
                    this.Font.Size - 2, FontStyle.Regular);

                _lblSuggestions = new ToolStripLabel(Properties.Resources.sSpellingSuggestionsCaption);
                _lblSuggestions.Font = font;
                _lblSuggestions.ForeColor = SystemColors.ControlDarkDark;
                Items.Add(_lblSuggestions);

                _lblNoSuggestions = new ToolStripLabel(Properties.Resources.sSpellingNoSuggestions);
                _lblNoSuggestions.ForeColor = SystemColors.ControlDarkDark;
                Items.Add(_lblNoSuggestions);

                _sepSuggestions1 = new ToolStripSeparator();
                Items.Add(_sepSuggestions1);

                _suggestionButtons = new ToolStripMenuItem[_suggestionMaxCount];
                Font bold = new Font(this.Font, FontStyle.Bold);
                for (int i = 0; i < _suggestionButtons.Length; i++)
                {
                    _suggestionButtons[i] = (ToolStripMenuItem)Items.Add(string.Empty, null);
                    _suggestionButtons[i].Font = bold;
                    _suggestionButtons[i].Click += SpellingButtonClick;
                }

                _sepSuggestions2 = new ToolStripSeparator();
                Items.Add(_sepSuggestions2);

                _lblSpelling = new ToolStripLabel(Properties.Resources.sSpellingCaption);
                _lblSpelling.Font = font;
                _lblSpelling.ForeColor = SystemColors.ControlDarkDark;
                Items.Add(_lblSpelling);

                _sepSpelling1 = new ToolStripSeparator();
                Items.Add(_sepSpelling1);

                _btnSpellingIgnore =
                    (ToolStripMenuItem)Items.Add(Properties.Resources.sSpellingIgnore, null);
                _btnSpellingIgnore.Click += SpellingButtonClick;

                _btnSpellingIgnoreAll =
                    (ToolStripMenuItem)Items.Add(Properties.Resources.sSpellingIgnoreAll, null);
                _btnSpellingIgnoreAll.Click += SpellingButtonClick;

                _btnSpellingAddToDictionary =
                    (ToolStripMenuItem)Items.Add(Properties.Resources.sSpellingAddToDictionary, null);
                _btnSpellingAddToDictionary.Click += SpellingButtonClick;

                _sepSpelling2 = new ToolStripSeparator();
                Items.Add(_sepSpelling2);
            }

            /// <summary>
            /// Asks the active checker whether the caret is on a misspelled word and for up to
            /// _suggestionMaxCount suggestions, hides every suggestion item, then shows what fits:
            /// no misspelled word hides the whole block, and a word without suggestions shows the
            /// no-suggestions label and the three commands with their separators.
            /// </summary>
            private void SetSpellingButtonsState()
            {
                XHTMLEditorActiveSpellChecker spellChecker = _owner._activeSpellChecker;

                bool hasCurrentMisspelledWord = spellChecker.SetCurrentMisspelledWord();
                string[] suggestions = hasCurrentMisspelledWord ?
                    spellChecker.GetSuggestions(_suggestionMaxCount) : null;
                bool hasSuggestions = suggestions != null && suggestions.Length > 0;

                for (int i = 0; i < _suggestionButtons.Length; i++)
                {
                    _suggestionButtons[i].Visible = false;
                }

                _lblSuggestions.Visible = hasCurrentMisspelledWord && hasSuggestions;
                _lblNoSuggestions.Visible = hasCurrentMisspelledWord && !hasSuggestions;
                _sepSuggestions1.Visible = hasCurrentMisspelledWord;
                _sepSuggestions2.Visible = hasCurrentMisspelledWord && hasSuggestions;

                _lblSpelling.Visible = hasCurrentMisspelledWord && hasSuggestions;
                _btnSpellingIgnore.Visible = hasCurrentMisspelledWord;
                _btnSpellingIgnoreAll.Visible = hasCurrentMisspelledWord;
                _btnSpellingAddToDictionary.Visible = hasCurrentMisspelledWord;
                _sepSpelling1.Visible = hasCurrentMisspelledWord && hasSuggestions;
                _sepSpelling2.Visible = hasCurrentMisspelledWord;

                if (hasSuggestions)
                {
                    // The first suggestions.Length items receive the suggestion texts and are
                    // shown.
                    for (int i = 0; i < suggestions.Length; i++)
                    {
                        _suggestionButtons[i].Text = suggestions[i];
                        _suggestionButtons[i].Visible = true;
                    }
                }
            }

            /// <summary>
            /// Add, Ignore and Ignore All call the checker directly; any other sender is a
            /// suggestion item, and its text replaces the misspelled word.
            /// </summary>
            private void SpellingButtonClick(object sender, EventArgs e)
            {
                XHTMLEditorActiveSpellChecker spellChecker = _owner._activeSpellChecker;

                if (sender == _btnSpellingAddToDictionary)
                {
                    spellChecker.AddToDictionary();
                }
                else if (sender == _btnSpellingIgnore)
                {
                    spellChecker.Ignore();
                }
                else if (sender == _btnSpellingIgnoreAll)
                {
                    spellChecker.IgnoreAll();
                }
                else
                {
                    for (int i = 0; i < _suggestionButtons.Length; i++)
                    {
                        if (sender == _suggestionButtons[i])
                        {
                            spellChecker.ChangeToSuggestion(_suggestionButtons[i].Text);
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// True for a collapsed range whose node is also both its left and right neighbour and is a
        /// paragraph element.
        /// </summary>
        bool CheckRangeWithinEmptyParagraphTag(C1TextRange range)
        {
            return
                range.Start == range.End &&
                range.Start.Node == range.Start.LeftNode &&
                range.Start.Node == range.Start.RightNode &&
                _editor.IsParagraphElement(range.Start.Node.Name);
        }

        #region ChangeCase
        /// <summary>
        /// Changes one character for the given casing. Title and Normal keep state in upper between
        /// calls: Title upper-cases the character after whitespace, so hello world becomes Hello
        /// World; Normal upper-cases the first letter or digit after a full stop, ! or ?, so hi. yo
        /// becomes Hi. Yo when upper starts true. Other casings return the character unchanged.
        /// </summary>
        private char                    ChangeCase(char ch, CharCasing casing, ref bool upper)
        {
            char result;
            switch (casing)
            {
                case CharCasing.Upper: return char.ToUpper(ch);
                case CharCasing.Lower: return char.ToLower(ch);
                case CharCasing.Title:
                    result = upper ? char.ToUpper(ch) : char.ToLower(ch);
                    upper = char.IsWhiteSpace(result);
                    return result;
                case CharCasing.Invert: return char.IsLower(ch) ? char.ToUpper(ch) : char.ToLower(ch);
                case CharCasing.Normal:
                    result = upper ? char.ToUpper(ch) : char.ToLower(ch);
                    if (result == '.' || result == '!' || result == '?') upper = true;
                    else if (char.IsLetterOrDigit(result)) upper = false;
                    return result;
                default:
                    return ch;
            }
        }
        #endregion


        /// <summary>
        /// Publishes the last selection's style names again when the editor becomes visible.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.Visible)
            {
                this.ShowActualStyle(_currentScope);
            }
            base.OnVisibleChanged(e);
        }

        #region idle stuff
        /// <summary>
        /// Rebuilds the style-sheet lists and reloads the main form's style list; called when the
        /// document head changes.
        /// </summary>
        private void                    LoadStyles()
        {
            D2HMainForm mainForm = D2HMainForm.FindMainForm();
            if (mainForm != null && mainForm.Project != null)
            {
                // Fill style sheet collection
                this.UpdateDocumentStyleSheetCollection();

                // Styles
                mainForm.StyleRulesCollectionDockControl.LoadStyles();
            }

        }

        /// <summary>
        /// Climbs from node past text nodes and inline elements to the nearest non-inline ancestor.
        /// Because &amp;&amp; binds tighter than ||, a text node is climbed regardless of the
        /// parent test, while an inline element stops the climb when it has no parent.
        /// </summary>
        private XmlNode                 GetBlockParent(XmlNode node)
        {
            XmlNode result = node;
            while (XmlNodeHelper.IsTextNode(result) || _editor.IsInlineElement(result.Name) && result.ParentNode != null)
            {
                result = result.ParentNode;
            }
            return result;
        }

        /// <summary>
        /// Toggles a list command in one transaction. The same list type is removed first; when
        /// applying, the other list type is removed too and then the command applied. If the
        /// selection was a caret at offset 0, the caret is placed at the start of the new list's
        /// innermost single-child node, or after removal, at the content following the former list.
        /// </summary>
        internal void                   CallListCommand(string command, bool apply)
        {
            C1TextRange ranges = _editor.GetSelectionRanges();
            if (ranges.Count == 0) return;

            // Collapsed means a single caret at offset 0; only then is the caret moved after the
            // transaction.
            bool collapsed = ranges.Count == 1 && ranges.Start == ranges.End && ranges.Start.Offset == 0;
            CallCommandApplyBehaviour applyBehaviour = new CallCommandApplyBehaviour();

            _editor.BeginTransaction(apply ? Properties.Resources.sTransactionApplyFormatting : Properties.Resources.sTransactionRemoveFormatting);
            try
            {
                // With apply true this removal skips validation, since an apply follows in the
                // same transaction.
                ranges.RemoveFormatting(command, new CallCommandRemoveBehaviour(apply));
                if (apply)
                {
                    if (command == Commands.OrderedList)
                    {
                        ranges.RemoveFormatting(Commands.UnorderedList, new CallCommandRemoveBehaviour(apply));
                    }
                    else if (command == Commands.UnorderedList)
                    {
                        ranges.RemoveFormatting(Commands.OrderedList, new CallCommandRemoveBehaviour(apply));
                    }
                    ranges.ApplyFormatting(command, null, applyBehaviour);
                }
                _editor.CommitTransaction();
            }
            catch
            {
                _editor.RollbackTransaction();
            }

            if (collapsed)
            {
                XmlNode currentScope = null;
                if (apply)
                {
                    // CallCommandApplyBehaviour exposes the deepest single child of the formatted
                    // node when exactly one node was formatted.
                    currentScope = applyBehaviour.Node;
                }
                else
                {
                    ranges = _editor.GetSelectionRanges();
                    XmlNode node = ranges.Count == 1 ? ranges.Node : null;
                    if (node != null)
                    {
                        string nodeName = node.Name;
                        StringComparison cmp = StringComparison.OrdinalIgnoreCase;
                        // After removal the caret node decides the target: a list element moves on
                        // to its next sibling, an li to the sibling after its list, and anything
                        // else to the normalised current scope.
                        if (string.Equals(nodeName, "ol", cmp) || string.Equals(nodeName, "ul", cmp))
                        {
                            currentScope = node.NextSibling;
                        }
                        else if (string.Equals(nodeName, "li", cmp))
                        {
                            currentScope = node.ParentNode.NextSibling;
                        }
                        else
                        {
                            ranges.Normalize();
                            currentScope = ranges[0].CurrentScope;
                        }
                    }
                }

                if (currentScope != null)
                {
                    XmlNode n = currentScope;
                    for (; n.ChildNodes.Count == 1; n = n.FirstChild)
                    {
                        // go on
                    }

                    XmlNode fc = n.FirstChild;
                    bool useChild = fc != null && XmlNodeHelper.IsTextNode(fc);
                    C1TextPointer s = new C1TextPointer(_editor,
                        useChild ? fc : n, 0, useChild ? null : n, useChild ? null : fc ?? n);
                    Range range = new Range(_editor, s, s);
                    range.Select();
                }
            }
        }

        /// <summary>
        /// Built on demand for the current selection and cached until OnSelectionChanged clears it.
        /// </summary>
        private XhtmlList               ListHelper
        {
            get
            {
                if (_listHelper == null)
                {
                    _listHelper = new XhtmlList(this, _editor.Selection);
                }
                return _listHelper;
            }
        }

        /// <summary>
        /// Null after its one tick; Dispose and RaiseDocumentDirtyChanged both test for that.
        /// </summary>
        private System.Windows.Forms.Timer _readOnlyTimer;
        /// <summary>
        /// Stops and forgets the timer before showing the box, so the warning appears at most once.
        /// </summary>
        private void OnReadOnlyTimerTick(object sender, EventArgs e)
        {
            _readOnlyTimer.Stop();
            _readOnlyTimer = null;

            MessageBox.Show(
            Properties.Resources.sChangingReadOnlyFileWarning,
            Properties.Resources.sApplicationName,
            MessageBoxButtons.OK,
            MessageBoxIcon.Warning);
        }

        #endregion

        /// <summary>
        /// Each document change marks the document dirty; a head change, where the link elements
        /// live, also reloads the style sheets before the selection display is refreshed.
        /// </summary>
        private void _altEditor_OnBrowserChanged(object sender, DocumentChangedEventArgs e)
        {
            this.SetDocumentDirty();

            if (e.HeadIsChanged)
            {
                this.LoadStyles();
            }

            this.OnSelectionChanged(sender, e);
        }
        /// <summary>
        /// On the way into Preview, the HTML handed to the preview is replaced by XHTMLPreview's
        /// version, and an existing preview document has its collapsible-section state cookie set
        /// to an empty value for path /.
        /// </summary>
        private void                    OnBeforeEditorModeChanged(object sender, BeforeModeChangeEventArgs e)
        {
            if (e.NewMode == EditorMode.Preview)
            {
                e.HtmlString = XHTMLPreview.GetPreviewXHTML(e.HtmlString);

                // Clear expanded/collapsed states
                if (_editor.Preview != null && _editor.Preview.Document != null)
                {
                    _editor.Preview.Document.cookie = "d2ht_CollapsibleSectionStates=; path=/";
                }
            }
        }
        /// <summary>
        /// Mode changes refresh the selection display like a selection change.
        /// </summary>
        private void                    OnEditorModeChanged(object sender, EventArgs e)
        {
            this.OnSelectionChanged(sender, e);
        }
        private void                    OnFocusOut(object sender, EventArgs e)
        {
            if (this.FocusOut != null)
            {
                this.FocusOut(this, e);
            }
        }
        /// <summary>
        /// Cancels the editor's save when there is no file name or the editor is read-only.
        /// </summary>
        private void                    OnBeforeSave(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(_fileName) || _isReadOnly)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// After a save the dirty flag is cleared, the hash baseline is moved when in Source view,
        /// and listeners are told.
        /// </summary>
        private void                    OnSave(object sender, EventArgs e)
        {
            _isDirty = false;

            this.SaveEditorValue();
            RaiseDocumentDirtyChanged();
        }
        /// <summary>
        /// Focus goes back to the editor after each committed transaction, for example after a
        /// context-menu command.
        /// </summary>
        private void OnTransactionCommitted(object sender, EventArgs e)
        {
            _editor.Focus();
        }
        #endregion

        #region ISpellCheckableEditor Members
        /// <summary>
        /// Starts a dialog spell check and puts the active checker, if any, into dialog mode until
        /// EndSpell.
        /// </summary>
        void ISpellCheckableEditor.BeginSpell()
        {
            _spellChecker.BeginSpell();

            if (_activeSpellChecker != null)
            {
                _activeSpellChecker.ActiveDialogMode = true;
            }
        }

        Control ISpellCheckableEditor.Control
        {
            get { return _editor; }
        }

        void ISpellCheckableEditor.EndSpell()
        {
            _spellChecker.EndSpell();

            if (_activeSpellChecker != null)
            {
                _activeSpellChecker.ActiveDialogMode = false;
            }
        }

        bool ISpellCheckableEditor.HasMoreText()
        {
            return _spellChecker.HasMoreText();
        }

        /// <summary>
        /// Reports false and ignores assignments.
        /// </summary>
        bool ISpellCheckableEditor.HideSelection
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        void ISpellCheckableEditor.Select(int start, int length)
        {
            _spellChecker.Select(start, length);
        }

        string ISpellCheckableEditor.SelectedText
        {
            get
            {
                return _spellChecker.SelectedText;
            }
            set
            {
                _spellChecker.SelectedText = value;
            }
        }

        int ISpellCheckableEditor.SelectionLength
        {
            get
            {
                return _spellChecker.SelectionLength;
            }
            set
            {
                _spellChecker.SelectionLength = value;
            }
        }

        /// <summary>
        /// Reading rebuilds the text mirror and returns the caret's offset in it; the setter does
        /// nothing.
        /// </summary>
        int ISpellCheckableEditor.SelectionStart
        {
            get
            {
                return _spellChecker.SelectionStart;
            }
            set
            {
                _spellChecker.SelectionStart = value;
            }
        }

        /// <summary>
        /// Returns the flattened body text; assignments are ignored.
        /// </summary>
        string ISpellCheckableEditor.Text
        {
            get
            {
                return _spellChecker.GetText();
            }
            set
            {
                
            }
        }
        #endregion

        /// <summary>
        /// Creates and docks _editor; it has to run before anything else in the constructor touches
        /// _editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._editor = new C1.Win.C1Editor.C1Editor();
            ((System.ComponentModel.ISupportInitialize)(this._editor)).BeginInit();
            this.SuspendLayout();
            // 
            // _editor
            // 
            this._editor.AcceptsTab = true;
            ((Control)this._editor).BackColor = System.Drawing.SystemColors.Window;
            this._editor.ConvertToUTF8 = false;
            this._editor.XmlExtensions = null;
            ((Control)this._editor).Dock = System.Windows.Forms.DockStyle.Fill;
            ((Control)this._editor).Location = new System.Drawing.Point(0, 1);
            ((Control)this._editor).Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this._editor.Mode = C1.Win.C1Editor.EditorMode.Design;
            ((Control)this._editor).Name = "_editor";
            this._editor.WordWrap = false;
            ((Control)this._editor).Size = new System.Drawing.Size(202, 190);
            ((Control)this._editor).TabIndex = 1;
            ((System.ComponentModel.ISupportInitialize)(this._editor)).EndInit();
            // 
            // XHTMLEditor
            // 
            this.Controls.Add(this._editor);
            this.Name = "XHTMLEditor";
            ((Control)this).Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.Size = new System.Drawing.Size(202, 192);
            this.ResumeLayout(false);
        }

        #region C1XHTMLEditorSpellChecker
        /// <summary>
        /// Apply behaviour that records each node the editor formats. After applying, it exposes
        /// the deepest single child of the node when exactly one was formatted, which the caller
        /// uses for caret placement, and hands the list to
        /// XmlUtils.MergeNeighbourNodesWithSameName.
        /// </summary>
        private class CallCommandApplyBehaviour : IApplyStyleBehaviour
        {
            private List<XmlNode> _nodes;
            private XmlNode _node;

            public XmlNode Node
            {
                get { return _node; }
            }

            #region IApplyStyleBehaviour Members

            /// <summary>
            /// Resets state so one instance can serve several apply passes.
            /// </summary>
            public void BeforeApplying()
            {
                _nodes = new List<XmlNode>();
                _node = null;
            }

            public void StyleApplying(XmlNode node, ref ApplyStyleAction action) { }

            public void StyleApplied(XmlNode node, ApplyStyleAction action) { _nodes.Add(node); }

            public void OnValidate(ref bool validate) { }

            public void AfterApplying()
            {
                if (_nodes.Count == 1)
                {
                    _node = XmlUtils.FindDeepestSingleChild(_nodes[0]);
                }
                XmlUtils.MergeNeighbourNodesWithSameName(_nodes, false);
            }

            #endregion
        }
        /// <summary>
        /// Removal behaviour whose only effect is on validation: validation is turned off when an
        /// apply will follow in the same transaction.
        /// </summary>
        private class CallCommandRemoveBehaviour : IApplyStyleBehaviour
        {
            private bool _willApplyLater;

            public CallCommandRemoveBehaviour(bool willApplyLater) { _willApplyLater = willApplyLater; }

            #region IApplyStyleBehaviour Members

            public void BeforeApplying() { }

            public void StyleApplying(XmlNode node, ref ApplyStyleAction action) { }

            public void StyleApplied(XmlNode node, ApplyStyleAction action) { }

            public void OnValidate(ref bool validate) { validate = !_willApplyLater; }

            public void AfterApplying() { }

            #endregion
        }
        /// <summary>
        /// Check behaviour that collects nodes whose exact name is one of the tag's pipe-separated
        /// names; CheckForStyle returns false for every node.
        /// </summary>
        private class FindTagCheckBehaviour : ICheckForStyleBehaviour
        {
            private List<XmlNode> _nodes;
            private List<string> _tags;
            public FindTagCheckBehaviour(XHTMLTagIndexes tag)
            {
                _tags = new List<string>(XHTMLSupport.Tags.GetTag(tag).Split(new char[] { '|' }));
                _nodes = new List<XmlNode>();
            }

            public XmlNode FoundNode
            {
                get
                {
                    return _nodes.Count > 0 ? _nodes[0] : null;
                }
            }

            #region ICheckForStyleBehaviour Members
            public void BeforeCheck() { }
            public bool CheckForStyle(XmlNode node)
            {
                if (_tags.Contains(node.Name))
                {
                    _nodes.Add(node);
                }
                return false;
            }
            public void AfterCheck(bool isApplied) { }
            #endregion
        }

        /// <summary>
        /// Check behaviour that remembers the last node named _name, then descends through single
        /// element children; Node is null when nothing matched.
        /// </summary>
        private class CallCommandSetEmptyTagSelection : ICheckForStyleBehaviour
        {
            private XmlNode _node;
            private string _name;

            public CallCommandSetEmptyTagSelection(string name) { _name = name; }

            public XmlNode Node
            {
                get { return _node; }
            }

            #region ICheckForStyleBehaviour Members
            public void BeforeCheck() { _node = null; }
            public bool CheckForStyle(XmlNode node)
            {
                if (node.Name == _name) _node = node;
                return false;
            }
            public void AfterCheck(bool isApplied)
            {
                if (_node != null)
                {
                    while (_node.ChildNodes.Count == 1 && _node.FirstChild.NodeType == XmlNodeType.Element)
                        _node = _node.FirstChild;
                }
            }
            #endregion

        }

        /// <summary>
        /// Offset-based spell checking for the dialog. The body is flattened into _documentText:
        /// text nodes verbatim, whitespace as one space, CRLF after block, table, list-item, img,
        /// object and br elements, with option and optgroup skipped along with their content.
        /// _initialPosition holds the caret's offset in that text, _range is a design-view text
        /// range that follows the words the dialog selects, and SelectedText writes replacements to
        /// both the document and the mirror so later offsets stay aligned.
        /// </summary>
        private class C1XHTMLEditorSpellChecker
        {
            /// <summary>
            /// Flag values passed to findText for whole-word and match-case searches, combined with
            /// |.
            /// </summary>
            private const int FindWholeWord = 2;
            private const int FindMatchCase = 4;

            private C1Editor _editor;
            private IHTMLTxtRange _range;
            private StringBuilder _documentText;
            /// <summary>
            /// Caret offset in _documentText; -1 while SetDocumentText has not yet reached the
            /// caret node.
            /// </summary>
            private int _initialPosition;
            /// <summary>
            /// Offset and length of the word last passed to Select; _start is -1 until the first
            /// Select after BeginSpell.
            /// </summary>
            private int _start;
            private int _length;
            private C1TextPointer _startPointer;
            /// <summary>
            /// Rebuilds the mirror from the body and locates the caret in it. With no selection the
            /// caret offset is 0, and if the caret node is never reached it also falls back to 0.
            /// </summary>
            private void SetDocumentText()
            {
                _documentText.Length = 0;
                _initialPosition = -1;

                C1TextRange range = _editor.GetSelectionRanges();
                _startPointer = range != null ? range.Start : null;
                if (_startPointer == null) _initialPosition = 0;

                XmlDocument document = _editor.Document;
                XmlNamespaceManager ns = new XmlNamespaceManager(document.NameTable);
                ns.AddNamespace("xhtml", document.DocumentElement.NamespaceURI);

                XmlNode body = document.SelectSingleNode("//xhtml:body", ns);
                if (body != null)
                {
                    BuildNodeText(body);
                }

                if (_initialPosition == -1) _initialPosition = 0;
            }
            /// <summary>
            /// SetStartPosition runs before the node's own text is appended, so the current length
            /// is the node's starting offset.
            /// </summary>
            private void BuildNodeText(XmlNode node)
            {
                SetStartPosition(node);

                if (node.NodeType == XmlNodeType.Text)
                {
                    _documentText.Append(node.Value);
                    return;
                }
                else if (node.NodeType == XmlNodeType.Whitespace || node.NodeType == XmlNodeType.SignificantWhitespace)
                {
                    _documentText.Append(" ");
                    return;
                }

                if (SkipNode(node)) return;

                for (int i = 0; i < node.ChildNodes.Count; ++i)
                {
                    BuildNodeText(node.ChildNodes[i]);
                }

                if (AddWhitespaceAfterNode(node))
                {
                    _documentText.Append("\r\n");
                }
            }
            private bool SkipNode(XmlNode node)
            {
                string tagName = node.Name.ToLower();
                return (tagName == "optgroup" || tagName == "option");
            }
            private bool AddWhitespaceAfterNode(XmlNode node)
            {
                string tagName = node.Name.ToLower();
                return (Common.StandardBlockXHTMLElements.Contains(tagName) ||
                    Common.TableContentXHTMLElements.Contains(tagName) ||
                    Common.ListItemXHTMLElements.Contains(tagName) ||
                    tagName == "img" || tagName == "object" || tagName == "br");
            }

            /// <summary>
            /// A pointer with no left or right neighbour is treated as lying inside its node, so
            /// its offset is added; otherwise the position is the start of its right node. Example:
            /// with 7 characters already mirrored and the caret at offset 3 of the next node, the
            /// position is 10.
            /// </summary>
            private void SetStartPosition(XmlNode node)
            {
                // Returns at once once the position is known, and also when there was no
                // selection, since _initialPosition is then already 0 and _startPointer is null.
                if (_initialPosition >= 0) return;

                if (_startPointer.LeftNode == null && _startPointer.RightNode == null)
                {
                    if (node == _startPointer.Node)
                        _initialPosition = _documentText.Length + _startPointer.Offset;
                }
                else if (node == _startPointer.RightNode)
                {
                    _initialPosition = _documentText.Length;
                }
            }
            /// <summary>
            /// One-shot: detaches itself, then refocuses the editor and reselects the current word
            /// if the range has text.
            /// </summary>
            private void OnEditorFocusOut(object sender, EventArgs e)
            {
                ((Control)_editor).LostFocus -= this.OnEditorFocusOut;

                if (_range != null && !string.IsNullOrEmpty(_range.text))
                {
                    _editor.Focus();
                    _range.select();
                }
            }

            public C1XHTMLEditorSpellChecker(C1Editor editor) 
            {
                _editor = editor;
                _documentText = new StringBuilder();
            }

            /// <summary>
            /// Prepares the dialog pass: creates a body text range, moves it to the start of the
            /// first selected segment when the selection is a segment list, pulls its start back to
            /// the beginning of the word in the mirror, then collapses it. Reads _initialPosition
            /// and _documentText as last built through SelectionStart, and finally starts listening
            /// for focus loss.
            /// </summary>
            public void BeginSpell()
            {
                IHTMLDocument2 document = _editor.Design.Document;
                _range = ((IHTMLBodyElement)document.body).createTextRange();
                IHTMLSelectionObject selection = document.selection as IHTMLSelectionObject;
                if (selection != null)
                {
                    object tmp = selection.CreateRange();
                    if (tmp is ISegmentList)
                    {
                        IMarkupServices ms = (IMarkupServices)document;

                        IMarkupPointer start;
                        ms.CreateMarkupPointer(out start);
                        IMarkupPointer end;
                        ms.CreateMarkupPointer(out end);

                        ISegmentList list = tmp as ISegmentList;
                        ISegmentListIterator iterator;
                        list.CreateIterator(out iterator);
                        iterator.First();
                        ISegment segment;
                        iterator.Current(out segment);
                        segment.GetPointers(start, end);

                        ms.MoveRangeToPointers(start, start, _range);

                        // expand range if necessary
                        int position = _initialPosition;
                        // Walks back to the start of the word. Example: with the mirror the quick
                        // and _initialPosition 6, the walk stops at 4 because offset 3 is a space,
                        // so the range start moves back 2 characters and _initialPosition becomes
                        // 4.
                        while (position > 0 && !char.IsWhiteSpace(_documentText[position - 1]))
                        {
                            position--;
                        }
                        if (position != _initialPosition)
                        {
                            _range.moveStart("character", -(_initialPosition - position));
                            _initialPosition = position;
                        }

                        // COM pointers obtained here are released explicitly.
                        Common.ReleaseComObject(iterator);
                        Common.ReleaseComObject(segment);
                        Common.ReleaseComObject(start);
                        Common.ReleaseComObject(end);

                        list = null;
                        ms = null;
                    }
                    if (tmp != null)
                    {
                        Common.ReleaseComObject(tmp);
                    }
                }
                // Collapsing to the start makes the first findText search forward from there;
                // _start = -1 marks that no word has been selected yet.
                _range.collapse(true);
                _start = -1;

                selection = null;
                document = null;

                ((Control)_editor).LostFocus += this.OnEditorFocusOut;
            }
            /// <summary>
            /// Leaves the last word selected in the editor, releases the range and clears the
            /// mirror.
            /// </summary>
            public void EndSpell()
            {
                if (_range != null)
                {
                    _range.select();
                    Common.ReleaseComObject(_range);
                    _range = null;
                }
                _documentText.Length = 0;

                ((Control)_editor).LostFocus -= this.OnEditorFocusOut;
            }
            /// <summary>
            /// Offers one wrap-around pass: when checking began after offset 0, the mirror is cut
            /// at that offset, the selection and range go to the body start, and true is returned;
            /// the next call sees _initialPosition 0 and returns false. Example: a 100-character
            /// mirror with the caret at 40 is checked from 40 to 100, then from 0 to 40.
            /// </summary>
            public bool HasMoreText()
            {
                if (_initialPosition > 0)
                {
                    Common.SetSelection(_editor.Design.Document, 0, 0);

                    if (_range != null)
                    {
                        IHTMLElement body = _editor.Design.Document.body;
                        _range.moveToElementText(body);
                        Common.ReleaseComObject(body);
                        _range.collapse(true);
                    }

                    _documentText.Remove(_initialPosition, _documentText.Length - _initialPosition);
                    _initialPosition = 0;
                    _start = -1;
                    return true;
                }
                
                return false;
            }
            /// <summary>
            /// Moves _range onto the dialog's selection. When the new text begins or ends with
            /// whitespace, the range grows over whitespace only: forward when the start is
            /// unchanged, backward when the start moved left. Otherwise the range collapses to the
            /// previous word's start when the start is the same, or to its end, and findText
            /// searches for the text, first as a whole case-sensitive word, then case-sensitive
            /// anywhere.
            /// </summary>
            public void Select(int start, int length)
            {
                string s = _documentText.ToString(start, length);
                bool space = !string.IsNullOrEmpty(s) && (char.IsWhiteSpace(s[0]) || char.IsWhiteSpace(s[s.Length - 1]));

                if (space)
                {
                    if (start == _start)
                    {
                        // Example: a previous Select(10, 5) followed by Select(10, 6) with a
                        // trailing space gives n = 1, so the end moves over one whitespace
                        // character.
                        int n = length - _length;
                        while (n > 0)
                        {
                            int m = _range.moveEnd("character", 1);
                            if (m == 0) break;
                            string t = _range.text;
                            if (string.IsNullOrEmpty(t) || !char.IsWhiteSpace(t[t.Length - 1]))
                            {
                                _range.moveEnd("character", -1);
                                break;
                            }
                            // A step whose text ends in CRLF covers two mirror characters.
                            n -= t.EndsWith("\r\n") ? 2 : 1;
                        }
                    }
                    else if (start < _start)
                    {
                        int n = _start - start;
                        while (n > 0)
                        {
                            int m = _range.moveStart("character", -1);
                            if (m == 0) break;
                            string t = _range.text;
                            if (string.IsNullOrEmpty(t) || !char.IsWhiteSpace(t[0]))
                            {
                                _range.moveStart("character", 1);
                                break;
                            }
                            n -= t.StartsWith("\r\n") ? 2 : 1;
                        }
                    }
                }
                else
                {
                    // The same start means searching again from the current word's start, such as
                    // after a replacement; otherwise the search begins after the previous word.
                    _range.collapse(start == _start ? true : false);
                    if (_range.findText(s, int.MaxValue, FindWholeWord | FindMatchCase))
                    {
                        _range.select();
                    }
                    else if (_range.findText(s, int.MaxValue, FindMatchCase))
                    {
                        _range.select();
                    }
                }
                _start = start;
                _length = length;
            }
            /// <summary>
            /// The getter returns the range text, or empty when there is none. The setter replaces
            /// the range text in the document, moves the range start back so it covers the new
            /// text, replaces the same span in the mirror at _start, and lets pending window
            /// messages run. Example: with _start 4 and _length 5, the value quack replaces quick
            /// in both.
            /// </summary>
            public string SelectedText
            {
                get
                {
                    return string.IsNullOrEmpty(_range.text) ? string.Empty : _range.text;
                }
                set
                {
                    _range.text = value;
                    _range.moveStart("character", -value.Length);
                    _documentText.Remove(_start, _length);
                    _documentText.Insert(_start, value);
                    Application.DoEvents();
                }
            }
            public int SelectionLength
            {
                get
                {
                    return this.SelectedText.Length;
                }
                set
                {
                    // The value moves the range end by that many characters; it is not an absolute
                    // length.
                    _range.moveEnd("character", value);
                }
            }
            public string GetText()
            {
                return _documentText.ToString();
            }
            /// <summary>
            /// Reading rebuilds the mirror and returns the caret offset, so each read refreshes the
            /// text that GetText returns and that BeginSpell uses.
            /// </summary>
            public int SelectionStart
            {
                get
                {
                    this.SetDocumentText();
                    return _initialPosition;
                }
                set
                {

                }
            }
        }
        #endregion

        /// <summary>
        /// Doctype values that GetXmlDocumentType uses when the document has none: the XHTML 1.1
        /// name, public identifier and system identifier.
        /// </summary>
        private static class XmlDoctTypeItems
        {
            internal const string Name = "html";
            internal const string PublicId = "-//W3C//DTD XHTML 1.1//EN";
            internal const string SystemId = "http://www.w3.org/TR/xhtml11/DTD/xhtml11.dtd";
            internal const string InternalSubset = null;
        }
    }
}
