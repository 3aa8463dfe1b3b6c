/*
 * Converts a Word or RTF document, an HTML page or an XML file into an XHTML file for a help
 * project. Word sources are first saved by Word as HTML at the target path and turned into XHTML
 * there; every source is then loaded into an XmlDocument, rewritten by Fixup and the editor's
 * check, and saved. Fixup cleans the head, turns styled elements into hotspot elements, prunes and
 * relocates images, maps Word styles, corrects file links and rebuilds Word lists from bookmarks.
 * These steps share instance state set during Convert, such as paths, merge tables and a stack of
 * open lists, so they only work inside it.
 */
namespace DocToHelpUI
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using System.Text.RegularExpressions;

    using C1.Win.C1Editor;
    using C1.Win.C1Editor.Internal;
    using C1.Win.C1FlexGrid;

    using C1.Util;
    using C1.Util.Collections;
    using C1.Util.Xml;
    using C1.D2HGlobals;
    using C1.D2H;
    using DocToHelpUI.Properties;

    internal class XHTMLConverterSupport
    {
        // data
        private string _fromFileName;
        /// <summary>
        /// Suffix added to the target's base name to form the folder of files saved beside the
        /// document. It stays empty until CorrectHead reads it from a head meta, so
        /// SupportingFolder and RemoveUnusedFiles depend on CorrectHead having run first.
        /// </summary>
        private string _folderSuffix;
        private DocumentType _type;
        private string _toFileName;
        private string _mapFileName;
        /// <summary>
        /// Folder of the project file with a trailing backslash, or the target's folder when there
        /// is no project. It is set at the start of each Convert and is the root for every "inside
        /// the project" test.
        /// </summary>
        private string _projectPath;
        /// <summary>
        /// Folder against which "document" paths in hotspot properties are resolved. When it is
        /// null, CorrectD2HMLDocumentPath leaves hotspots untouched.
        /// </summary>
        private string _fromProjectPath;
        /// <summary>
        /// Folder that receives images copied out of the document folder: the first source folder
        /// of the project, or the target's folder when there is none.
        /// </summary>
        private string _mediaPath;
        private ConvertingOriginalFileActionMode _originalFileAction;
        /// <summary>
        /// When set, link targets become absolute file paths instead of URIs relative to the
        /// target, href attributes are not rewritten and images are not copied to the media folder.
        /// </summary>
        private bool _forVariables;
        private bool _convertExternalSource;
        /// <summary>
        /// True for Doc, DocM, DocX and RTF. Only these run Word, keep a style map, prune the
        /// supporting folder and rebuild lists.
        /// </summary>
        private bool _isWordSource;
        private bool _isXmlSource;
        /// <summary>
        /// Set only when the original was renamed to ".backup"; it is reported through
        /// BackupCreated.
        /// </summary>
        private bool _backupCreated;
        private D2HProject _project;

        /// <summary>
        /// Maps a temporary title (prefix "c1-d2hml-id-") to the first hotspot element converted
        /// with it, so later pieces with the same title can be merged into that one.
        /// </summary>
        private Hashtable _nodesToMerge;
        /// <summary>
        /// Maps a temporary title to the dropdown pieces that could not be merged where they stood;
        /// MergeSpecial joins them at the end of CorrectBody.
        /// </summary>
        private Hashtable _nodesToMergeSpecial;
        /// <summary>
        /// Caches IsInnerLinkedFile's answer per URL, so each URL is resolved and compared against
        /// disk once per instance.
        /// </summary>
        private Hashtable _checkedLinkedFiles;

        /// <summary>
        /// Keys are full source paths in lower case, because every lookup lowercases the path
        /// first; values are the paths those documents are converted to, and links to them are
        /// redirected there.
        /// </summary>
        private Dictionary<string, string> _convertingDocuments = new Dictionary<string, string>();

        // Public static methods
        public static string GetXHTMLDefaultFileName(D2HProject project, DocumentType type, string fileName)
        {
            // Example: an Html source "C:\Docs\page.htm" becomes "C:\Docs\page" plus the XHTML
            // extension next to the source, while "report.docx" becomes "report" plus that
            // extension in the project's document source folder, so Word types need a project.
            // XHTML sources keep their own name, and any other type gives null.
            if (type == DocumentType.XHtml)
                return fileName;

            if (type == DocumentType.Html)
                return Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + Const.Extensions.XHTML);

            if (type == DocumentType.Doc || type == DocumentType.DocM || type == DocumentType.DocX || type == DocumentType.Rtf)
                return Path.Combine(project.GetDocumentSourceFolder(), Path.GetFileNameWithoutExtension(fileName) + Const.Extensions.XHTML);

            return null;
        }

        /// <summary>
        /// Path of the default Word-to-HTML style map within the installed default CSS folder;
        /// MapStyles reads a file of this kind to rename classes.
        /// </summary>
        public static string GetXHTMLDefaultMap()
        {
            return Path.Combine(Installation.DefaultCSSFilesPath, Const.MapFiles.WordToHTML);
        }

        /// <summary>
        /// Shows errors in a message box, discards the backup flag and the error, and passes no
        /// project path, so hotspot links to documents are not remapped.
        /// </summary>
        public static bool Convert(D2HProject project,
                      string fromFileName,
                        string toFileName,
                  DocumentType type,
       ConvertingOriginalFileActionMode originalFileAction,
                       string mapFileName,
                    ref string supportingFolder,
                            bool forVariables)
        {
            bool backupCreated;
            Exception error;
            return XHTMLConverterSupport.Convert(project, fromFileName, toFileName, type, originalFileAction,
                mapFileName, ref supportingFolder, forVariables, null, out backupCreated, false, out error);
        }

        /// <summary>
        /// Same as the shorter overload, except that hotspot links to documents are resolved
        /// against fromProjectPath and can be redirected.
        /// </summary>
        public static bool Convert(D2HProject project,
                      string fromFileName,
                        string toFileName,
                  DocumentType type,
       ConvertingOriginalFileActionMode originalFileAction,
                       string mapFileName,
                    ref string supportingFolder,
                            bool forVariables,
                          string fromProjectPath)
        {
            bool backupCreated;
            Exception error;
            return XHTMLConverterSupport.Convert(project, fromFileName, toFileName, type, originalFileAction,
                mapFileName, ref supportingFolder, forVariables, fromProjectPath, out backupCreated, false, out error);
        }

        /// <summary>
        /// Runs one conversion on a new instance with keepLocalFormatting false and copies the
        /// supporting folder and backup flag out afterward. The supporting folder is read only
        /// after Convert because the folder suffix is known once the head has been processed. On
        /// failure it returns false with the exception in error; with silentMode no message box
        /// appears.
        /// </summary>
        public static bool Convert(D2HProject project,
                      string fromFileName,
                        string toFileName,
                  DocumentType type,
       ConvertingOriginalFileActionMode originalFileAction,
                       string mapFileName,
                    ref string supportingFolder,
                            bool forVariables,
                          string fromProjectPath,
                     out  bool backupCreated,
                            bool silentMode,
                     out Exception error)
        {
            error = null;
            backupCreated = false;
            XHTMLConverterSupport converter = new XHTMLConverterSupport(project, fromFileName, toFileName, type, originalFileAction,
                mapFileName, forVariables, false, fromProjectPath);

            bool res = converter.Convert(silentMode, false, out error);
            supportingFolder = converter.SupportingFolder;
            backupCreated = converter.BackupCreated;
            return res;
        }

        // constructor
        public XHTMLConverterSupport(D2HProject project,
                            string fromFileName,
                              string toFileName,
                        DocumentType type,
             ConvertingOriginalFileActionMode originalFileAction,
                             string mapFileName,
                                  bool forVariables,
                                bool convertFromCHM,
                               string fromProjectPath)
        {
            // The map file is dropped here for non-Word sources. Convert doesn't clear the merge
            // tables, link cache or processed-paragraph table created below, so a second Convert
            // on the same instance starts with the first run's entries.
            _type = type;
            _isWordSource = _type == DocumentType.Doc || _type == DocumentType.DocM || _type == DocumentType.DocX || _type == DocumentType.Rtf;
            _isXmlSource = _type == DocumentType.Xml;
            _project = project;
            _fromFileName = fromFileName;
            _toFileName = toFileName;
            _originalFileAction = originalFileAction;
            _mapFileName = _isWordSource ? mapFileName : null;
            _forVariables = forVariables;
            _convertExternalSource = convertFromCHM;

            _folderSuffix = "";

            _nodesToMerge = new Hashtable();
            _nodesToMergeSpecial = new Hashtable();
            _checkedLinkedFiles = new Hashtable();
            _processedParagraphLists = new Hashtable();
            _listsByLevels = new List<XmlNode>();

            _backupCreated = false;
            _fromProjectPath = fromProjectPath;
        }

        // ... Convert implementation
        public bool Convert()
        {
            // Errors are shown in a message box, and local formatting is stripped unless the XML
            // detection in the full overload turns it on.
            Exception error;
            return Convert(false, false, out error);
        }

        /// <summary>
        /// Steps run in a fixed order: delete old output, let Word write HTML to the target (Word
        /// sources only), load styles, load the document, set _projectPath and _mediaPath, run
        /// Fixup and the editor's check, save, then deal with the original. Fixup needs the paths
        /// set just before it. Any exception lands in the catch below, which stores it in error,
        /// shows it unless silentMode, and returns false; an exception before the save leaves the
        /// original where it was.
        /// </summary>
        public bool Convert(bool silentMode, bool keepLocalFormatting, out Exception error)
        {
            error = null;
            try
            {
                // Removes the output of any earlier run first, unless the target is the source
                // itself. A failed conversion then leaves no stale output behind.
                if (string.Compare(_toFileName, _fromFileName, true) != 0)
                    File.Delete(_toFileName);
                string sourceFileName = null;

                // 1. Prepare: convert to XHTML with Word
                if (_isWordSource)
                {
                    // Word writes its output straight to the target path, so from here on the
                    // target file is both the input read below and the output overwritten at the
                    // end.
                    if (!PrepareWordDoc(_project))
                        throw new Exception(Resources.sXHTMLCannotConvertFromWord);
                    sourceFileName = _toFileName;
                }
                else
                    sourceFileName = _fromFileName;

                // 2. Go XHTML!
                if (!_isWordSource)
                    _mapFileName = null;

                // The style configuration tells the loader which custom elements and attributes
                // exist: the project's styles when there is a project, otherwise the fixed set
                // from GetDefaultStyles.
                string styles = _project != null
                    ? XHTMLEditor.LoadStyles(_project.Styles)
                    : GetDefaultStyles();

                // For XML sources the caller's keepLocalFormatting is replaced: it becomes false
                // only when the content is detected as D2H-type XHTML, and true for anything else.
                // If the file can't be read, the caller's value stays.
                if (_isXmlSource)
                {
                    try
                    {
                        string xmlContent = string.Empty;
                        using (StreamReader reader = new StreamReader(sourceFileName, XHTMLUtils.GetEncoding(sourceFileName)))
                        {
                            xmlContent = reader.ReadToEnd();
                        }

                        if (!string.IsNullOrEmpty(xmlContent))
                        {
                            keepLocalFormatting = Common.DetectXhtmlType(xmlContent, XhtmlType.WordExported) != XhtmlType.D2H;
                        }
                    }
                    catch { }
                }

                // Local formatting is stripped on load when keepLocalFormatting is false; the same
                // flag later chooses between the strict and the loose doctype.
                XmlDocument xmlDoc = C1Editor.LoadHtmlFileToXmlDocument(sourceFileName, styles, !keepLocalFormatting);

                // Both folder paths end in a backslash because later code concatenates file names
                // onto them and compares folders as plain strings.
                string toFolder = Path.GetDirectoryName(_toFileName) + "\\";
                _projectPath = _project != null ? Path.GetDirectoryName(_project.FileName) + "\\" : toFolder;
                // DocumentType.Unknown asks for the project's source folders; only the first one
                // is used as the media folder.
                string[] mediaFolders = _project != null ? _project.Properties.GetSourceFolders(DocumentType.Unknown) : null;
                _mediaPath = mediaFolders != null && mediaFolders.Length > 0 ? mediaFolders[0] : toFolder;

                // Fixup edits the tree in place and relies on _projectPath and _mediaPath set
                // above; the editor's check runs after it, so the new hotspot elements are checked
                // too.
                Fixup(xmlDoc, keepLocalFormatting);
                C1Editor.CheckAndFixXmlDocument(xmlDoc, styles, !keepLocalFormatting);
                // Output is UTF-8 with an XML declaration and an XHTML doctype, strict unless
                // local formatting is kept.
                XmlTextWriterExt writer = new XmlTextWriterExt(_toFileName, Encoding.UTF8);
                writer.SetXHTMLDocType = true;
                writer.IsStrictXHTMLDocType = !keepLocalFormatting;
                writer.OmitXmlDeclaration = false;
                writer.XmlnsForHtmlOnly = true;
                // result turns true only after both Save and Flush succeed; the finally block
                // closes the file either way, and an exception still reaches the outer catch.
                bool result = false;
                try
                {
                    xmlDoc.Save(writer);
                    writer.Flush();
                    result = true;
                }
                finally
                {
                    writer.Close();
                }

                // ... remove old file if needed
                if (result && string.Compare(_toFileName, _fromFileName, true) != 0)
                {
                    // The original is touched only after a separate output was saved. A failed
                    // backup is ignored and is reported only through BackupCreated.
                    switch (_originalFileAction)
                    {
                        case ConvertingOriginalFileActionMode.Leave:
                            break;

                        case ConvertingOriginalFileActionMode.Backup:
                            // An older backup of the same name is deleted first, since File.Move
                            // fails when the destination exists. Example: "guide.doc" becomes
                            // "guide.doc.backup".
                            string backFileName = _fromFileName + ".backup";
                            try
                            {
                                File.Delete(backFileName);
                                File.Move(_fromFileName, backFileName);
                                _backupCreated = true;
                            }
                            catch
                            {
                                // nothing to do now
                            }
                            break;

                        case ConvertingOriginalFileActionMode.Remove:
                            // An exception from this delete reaches the outer catch, so Convert
                            // returns false even though the output file was already saved.
                            File.Delete(_fromFileName);
                            break;
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                error = ex;
                // With silentMode the error reaches the caller only through the out parameter.
                if(!silentMode)
                    MessageBox.Show(string.Format("{0}\n{1}", Resources.sMessageErrorsConvertedXHTML, ex.Message), Resources.sApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }


        // ... additional props
        public string SupportingFolder
        {
            // Returns null for non-Word sources. Example: target "C:\Proj\guide.xhtml" with folder
            // suffix "_files" gives "C:\Proj\guide_files"; before the head has been processed the
            // suffix is empty and the result is "C:\Proj\guide".
            get
            {
                if (!_isWordSource)
                    return null;
                string path = Path.GetDirectoryName(_toFileName);
                return path + "\\" + Path.GetFileNameWithoutExtension(_toFileName) + _folderSuffix;
            }
        }

        /// <summary>
        /// True only after Backup mode succeeded in renaming the original.
        /// </summary>
        public bool BackupCreated
        {
            get
            {
                return _backupCreated;
            }
        }

        /// <summary>
        /// Setting null turns off document link remapping in both CorrectD2HMLDocumentPath and
        /// CorrectPathByAttribute.
        /// </summary>
        public Dictionary<string, string> ConvertingDocuments
        {
            get
            {
                return _convertingDocuments;
            }
            set
            {
                _convertingDocuments = value;
            }
        }

       

        // ... private methods
        private string GetDefaultStyles()
        {
            // Builds the editor customization used when there is no project: inline hotspot
            // elements, two container elements, three block-level section elements and the
            // attribute that carries secondary parts. Names are lowercased to match the names
            // ConvertD2HMLStyle creates.
            StringBuilder sb = new StringBuilder();
            sb.Append("<customization><elements><inline>");

            // names don't matter, but they must be unique
            sb.Append(string.Format("<element name='{0}' />", "C1HJump".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HPopup".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HIndex".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HIndexInvisible".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HGroup".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HGroupInvisible".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HLinkTagInvisible".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HKeywordLink".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HGroupLink".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HConditional".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HTopicProperties".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HInlineExpand".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HInlinePopup".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HInlineDropdown".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HExpandText".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HPopupText".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HVariable".ToLower()));

            sb.Append("</inline><container>");
            sb.Append(string.Format("<element name='{0}' />", "C1HDropdownText".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1HConditionalBlock".ToLower()));

            sb.Append("</container><block>");
            // special collapsible section elements
            sb.Append(string.Format("<element name='{0}' />", "C1SectionExpanded".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1SectionCollapsed".ToLower()));
            sb.Append(string.Format("<element name='{0}' />", "C1SectionEnd".ToLower()));

            sb.Append(string.Format("</block></elements><attributes><attribute name='{0}' /></attributes></customization>", Const.Attributes.AdditionalData));
            return sb.ToString();
        }

        // ... operations
        private void Fixup(XmlDocument xmlDoc, bool keepLocalFormatting)
        {
            // A document without a root element is left as loaded. Head and body are corrected
            // first, Word image pruning and style mapping run before link correction, and Word
            // lists are rebuilt last; finally the head is moved in front of the body.
            XmlElement top = xmlDoc.DocumentElement;
            if (top == null) return;

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
            // The prefix "xhtml" is bound to whatever namespace the root uses, so the head and
            // body queries work with or without the XHTML namespace.
            nsmgr.AddNamespace("xhtml", top.NamespaceURI);

            XmlElement head = top.SelectSingleNode("//xhtml:head", nsmgr) as XmlElement;
            XmlElement body = top.SelectSingleNode("//xhtml:body", nsmgr) as XmlElement;

            // correct HTML if not Xml
            if (!_isXmlSource)
            {
                // For XML sources head and body stay as loaded; head cleanup and hotspot
                // conversion run only for HTML and Word input.
                CorrectHead(xmlDoc, head, nsmgr);
                CorrectBody(xmlDoc, body);
            }

            if (_isWordSource)
            {
                // Runs before link correction, so any src value it rewrites to the media folder is
                // what CorrectPathsIfNeeded then sees.
                RemoveUnusedFiles(body);
                MapStyles(body);
            }
            CorrectPathsIfNeeded(body);
            if (_isWordSource)
            {
                // Only Word output carries the list bookmarks and marker elements that this step
                // reads.
                ConvertWordLists(body, keepLocalFormatting);
            }

            // swap head and body if needed
            top.InsertBefore(head, body);
        }

        /// <summary>
        /// Removes generator metas, the two D2H metas after keeping their content, default
        /// stylesheet links and empty base elements. The folder suffix is read here, so this must
        /// run before RemoveUnusedFiles and before SupportingFolder is read.
        /// </summary>
        private void CorrectHead(XmlDocument xmlDoc, XmlElement head, XmlNamespaceManager nsmgr)
        {
            // ... remove comments and Word generated metas
            XmlNodeList metas = head.SelectNodes("//xhtml:meta", nsmgr);
            string defCSS = null;
            foreach (XmlElement meta in metas)
            {
                // Meta names are compared in lower case, so "Generator" or "_D2HDefaultCSS" match
                // as well.
                string name = meta.GetAttribute("name").ToLower();
                if (name == "generator")
                {
                    // remove
                    head.RemoveChild(meta);
                    continue;
                }
                else if (name == "_d2hdefaultcss")
                {
                    defCSS = meta.GetAttribute("content");
                    head.RemoveChild(meta);
                    continue;
                }
                else if (name == "_d2hfoldersuffix")
                {
                    _folderSuffix = meta.GetAttribute("content");
                    head.RemoveChild(meta);
                    continue;
                }
            }

            // ... remove css file title="_d2hDefaultCSS"
            XmlNodeList links = head.SelectNodes("//xhtml:link", nsmgr);
            foreach (XmlElement link in links)
            {
                // A stylesheet link is dropped when its href equals the default CSS meta's
                // content, ignoring case, or its title is exactly "_d2hDefaultCSS"; the metas are
                // read first so the href test has a value.
                if (link.GetAttribute("rel").ToLower() == "stylesheet" &&
                    (defCSS != null && string.Compare(link.GetAttribute("href").ToLower(), defCSS, true) == 0 ||
                    link.GetAttribute("title") == "_d2hDefaultCSS"))
                {
                    head.RemoveChild(link);
                }
            }

            // ... remove <base href="" />
            XmlNodeList bases = head.SelectNodes("//xhtml:base", nsmgr);
            foreach (XmlElement el in bases)
            {
                // Only a base with an empty href is removed; a base without href or with a real
                // URL stays.
                if (el.HasAttribute("href") && string.IsNullOrEmpty(el.GetAttribute("href")))
                {
                    head.RemoveChild(el);
                }
            }
        }

        /// <summary>
        /// Turns styled elements into hotspot elements. Without a project a fixed list of built-in
        /// styles is converted; with one, each character style whose HTML name starts with a dot.
        /// The four special names are converted afterwards in both cases, then split dropdown
        /// pieces are merged and temporary titles removed; these last two steps must follow all
        /// conversions, since the conversions fill the merge table.
        /// </summary>
        private void CorrectBody(XmlDocument xmlDoc, XmlElement body)
        {
            if (_project == null)
            {
                // All built-in styles
                ConvertD2HMLStyle(xmlDoc, body, "C1HJump");
                ConvertD2HMLStyle(xmlDoc, body, "C1HPopup");
                ConvertD2HMLStyle(xmlDoc, body, "C1HIndex");
                ConvertD2HMLStyle(xmlDoc, body, "C1HIndexInvisible");
                ConvertD2HMLStyle(xmlDoc, body, "C1HGroup");
                ConvertD2HMLStyle(xmlDoc, body, "C1HGroupInvisible");
                ConvertD2HMLStyle(xmlDoc, body, "C1HLinkTag");
                ConvertD2HMLStyle(xmlDoc, body, "C1HLinkTagInvisible");
                ConvertD2HMLStyle(xmlDoc, body, "C1HKeywordLink");
                ConvertD2HMLStyle(xmlDoc, body, "C1HGroupLink");
                ConvertD2HMLStyle(xmlDoc, body, "C1HConditional", true);
                ConvertD2HMLStyle(xmlDoc, body, "C1HTopicProperties");
                ConvertD2HMLStyle(xmlDoc, body, "C1HInlineExpand");
                ConvertD2HMLStyle(xmlDoc, body, "C1HInlinePopup");
                ConvertD2HMLStyle(xmlDoc, body, "C1HInlineDropdown");
                ConvertD2HMLStyle(xmlDoc, body, "C1HExpandText");
                ConvertD2HMLStyle(xmlDoc, body, "C1HPopupText");
                ConvertD2HMLStyle(xmlDoc, body, "C1HDropdownText");
                ConvertD2HMLStyle(xmlDoc, body, "C1HVariable");
            }
            else
            {
                string nm = null;
                string stName = null;
                string attr = null;
                ArrayList converted = new ArrayList();
                foreach (D2HStyle style in _project.Styles)
                {
                    // styles
                    if (style.Type == StyleType.Character)
                    {
                        // Example: HtmlName ".C1HJump" gives stName "" and attr "c1hjump" and is
                        // converted; "span.note" has a tag part and "note" has no dot, so neither
                        // is converted. A class name shared by several styles is converted once.
                        nm = style.HtmlName.ToLower();
                        if (!string.IsNullOrEmpty(nm))
                        {
                            // Note. We are trying to locate styles. 
                            // Special styles (like someProp="someValue"), can't contain dots, so just neglect this styles
                            int ind = nm.IndexOf(".");
                            stName = ind >= 0 ? nm.Substring(0, ind) : "";
                            attr = ind >= 0 ? nm.Substring(ind + 1) : "";
                            // The four special names are left out here because the calls after
                            // this loop convert them with their own target element and property.
                            if (!string.IsNullOrEmpty(attr) && string.IsNullOrEmpty(stName) &&
                                converted.IndexOf(attr) < 0 &&
                                string.Compare(attr, "C1HContextID", true) != 0 &&
                                string.Compare(attr, "C1HOnline", true) != 0 &&
                                string.Compare(attr, "C1HManual", true) != 0 &&
                                string.Compare(attr, "C1HContentsTitle", true) != 0)
                            {
                                // Conditional-text styles keep their secondary part in the
                                // attribute only.
                                ConvertD2HMLStyle(xmlDoc, body, attr, style.Behavior == CharacterStyleBehavior.ConditionalText);
                                converted.Add(attr);
                            }
                        }
                    }
                }
            }

            // ... special attributes
            ConvertD2HMLStyle(xmlDoc, body, "C1HContextID",
                "C1HTopicProperties", "contextid=" + AttributeValues.ContextID, false);
            ConvertD2HMLStyle(xmlDoc, body, "C1HOnline",
                "C1HConditional", "platform=online", true);
            ConvertD2HMLStyle(xmlDoc, body, "C1HManual",
                "C1HConditional", "platform=manual", true);
            ConvertD2HMLStyle(xmlDoc, body, "C1HContentsTitle",
                "C1HTopicProperties", "contentstitle=" + AttributeValues.ContentsTitle, true);

            MergeSpecial();
            RemoveTempAttributes(body);
        }

        /// <summary>
        /// Converts a style into an element of the same name, keeping the secondary part as text
        /// where possible.
        /// </summary>
        private void ConvertD2HMLStyle(XmlDocument xmlDoc, XmlElement body, string styleName)
        {
            ConvertD2HMLStyle(xmlDoc, body, styleName, null, null, false);
        }

        /// <summary>
        /// Same as the short overload, but the caller can force the secondary part into the
        /// attribute.
        /// </summary>
        private void ConvertD2HMLStyle(XmlDocument xmlDoc, XmlElement body, string styleName, bool storeSecondaryPartInAttributeOnly)
        {
            ConvertD2HMLStyle(xmlDoc, body, styleName, null, null, storeSecondaryPartInAttributeOnly);
        }

        /// <summary>
        /// Replaces every element whose class equals styleName, or the block enclosing it, with a
        /// new element named after convertToStyleName or the style itself. The secondary part moves
        /// onto the new element, additionalAttributes is merged into it, and pieces sharing a
        /// temporary title are merged. Parts of tables, forms, lists and image maps are skipped.
        /// </summary>
        private void ConvertD2HMLStyle(XmlDocument xmlDoc, XmlElement body,
              string styleName, string convertToStyleName, string additionalAttributes,
                                              bool storeSecondaryPartInAttributeOnly)
        {
            // translate() lowercases the class value, so class "C1HJump" and "c1hjump" both match
            // styleName "c1hjump". The leading "/descendant::" searches the whole document, not
            // only body.
            List<XmlNode> nodes = ListWorks.SelectNodes(body, string.Format("/descendant::*[translate(attribute::class, \"ABCDEFGHIJKLMNOPQRSTUVWXYZ\", \"abcdefghijklmnopqrstuvwxyz\")=\"{0}\"]", styleName.ToLower()));

            bool elementIsDropDown = string.Compare(styleName, "C1HDropdownText", true) == 0;

            foreach (XmlElement element in nodes)
            {
                // skip empty hotspots of dropdown type
                if (_isWordSource && elementIsDropDown && IsEmptyNode(element))
                {
                    XmlUtils.RemoveNode(element, true);
                    continue;
                }

                // Correct path to another topic of this project
                CorrectD2HMLDocumentPath(element);

                // fix attributes and create new element
                if (HotspotCannotBeConverted(element))
                    continue;

                // works optimally only for Word and if hotspot can be block element
                XmlElement blockNode = _isWordSource && HotspotCanBeBlockElement(styleName) ? GetParentBlockElementForSingleChildHostpot(element, elementIsDropDown) : null;

                // When blockNode is found, that ancestor is what gets replaced; for example a
                // paragraph holding only a conditional span becomes a conditional block.
                // convertElementOnly covers block hotspots of styles that can't be blocks: a <p
                // class="C1HJump"> is enclosed inside the new jump element instead of having its
                // content moved into it.
                bool elementIsBlock = blockNode != null || XmlUtils.IsBlockTag(element);
                bool convertElementOnly = elementIsBlock && !HotspotCanBeBlockElement(styleName);


                element.RemoveAttribute("class");

                string convertToName = convertToStyleName == null ? styleName.ToLower() : convertToStyleName.ToLower();
                // A conditional that ends up block-level is named "c1hconditionalblock"; its class
                // is set back to C1HConditional further down.
                if (elementIsBlock && string.Compare(convertToName, "C1HConditional", true) == 0)
                    convertToName = "C1HConditionalBlock".ToLower();
                XmlElement newElement = xmlDoc.CreateElement(convertToName, body.NamespaceURI);


                // We must merge current element and elements with same title - case of 2K/XP
                // where title is unique for every element (for "real" hotspots)
                // whitespace does not matter for dropdown
                string title = element.GetAttribute("title");
                // The first piece with a temporary title registers its new element under that
                // title; each later piece with the same title gets that element as mergeTo. The
                // title attribute is removed either way.
                bool hasSpecTitle = title.StartsWith(AttributeValues.TempD2HMLIDPrefix);
                XmlNode mergeTo = null;
                if (hasSpecTitle)
                {
                    element.RemoveAttribute("title");
                    mergeTo = _nodesToMerge[title] as XmlNode;
                    if (mergeTo == null)
                        _nodesToMerge[title] = newElement;
                }
                else if (_isWordSource && blockNode != null)
                {
                    // For Word dropdown blocks, a previous sibling whose name equals the style
                    // name, ignoring case, becomes the merge target, so consecutive dropdown
                    // paragraphs end up in one element.
                    if (elementIsDropDown)
                    {
                        XmlNode prev = blockNode.PreviousSibling;
                        if (prev != null && string.Compare(prev.Name, styleName, true) == 0 && !_nodesToMerge.ContainsValue(newElement))
                            mergeTo = prev;
                    }
                }

                // move secondary part
                MoveSecondaryPart(element, newElement, elementIsBlock && !convertElementOnly || storeSecondaryPartInAttributeOnly ? true : hasSpecTitle);

                // newElement was created empty, so FirstChild is either null or the span
                // MoveSecondaryPart just added; appending it again below puts it after the moved
                // content.
                XmlNode child = newElement.FirstChild;

                // With a block ancestor, the hotspot element itself is removed here and the
                // ancestor is the node converted.
                XmlElement nodeToConvert = blockNode != null ? blockNode : element;
                if (blockNode != null)
                    XmlUtils.RemoveNode(element, false);

                if (convertElementOnly)
                {
                    XmlUtils.EncloseNodeToNode(nodeToConvert, newElement);
                }
                else
                {
                    // The last argument is false for a span or div without attributes and for a
                    // button, and true otherwise.
                    XmlUtils.SetNodeContent(nodeToConvert, newElement,
                        (nodeToConvert.Name != Const.Tags.Span && nodeToConvert.Name != Const.Tags.Div || ElementHasAttributes(nodeToConvert)) &&
                            nodeToConvert.Name != Const.Tags.Button);
                }

                // we need this to avoid potential loose of empty tags like <img></img>
                if (child != null)
                    newElement.AppendChild(child);

                // Button hotspots get a "displayasbutton=true" property, stored the same way as
                // the other added properties.
                if (element.Name == Const.Tags.Button)
                    AddAttribute(newElement, "displayasbutton=true", elementIsBlock && !convertElementOnly ? true : storeSecondaryPartInAttributeOnly);
                if (convertToStyleName != null)
                    AddAttribute(newElement, additionalAttributes, elementIsBlock && !convertElementOnly ? true : storeSecondaryPartInAttributeOnly);
                if (convertToName == "C1HConditionalBlock".ToLower())
                    newElement.SetAttribute("class", "C1HConditional");

                // An element already detached from the tree has no parent to be replaced in; it is
                // skipped, including any merge.
                if (!convertElementOnly)
                {
                    XmlNode newNode = nodeToConvert.ParentNode;
                    if (newNode == null) continue;
                    newNode.ReplaceChild(newElement, nodeToConvert);
                }

                // now merge if needed
                if (mergeTo != null)
                {
                    // 1) merge hotspots objects by adjusting first specific conditions
                    // 2) merge dropdown objects by simple appending to existing object
                    if (mergeTo.NextSibling == newElement)
                    {
                        XmlUtils.MergeNodes(mergeTo, newElement, true);
                    }
                    else
                    {
                        if (hasSpecTitle)
                        {
                            if (elementIsDropDown)
                                AddToMergeSpecial(title, mergeTo, newElement);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Redirects a hotspot's "document" property when that document is itself being converted.
        /// Example: with _fromProjectPath "C:\Old\" and property "docs\intro.doc", the key
        /// "c:\old\docs\intro.doc" is looked up; if it maps to "C:\New\docs\intro.xhtml", the
        /// property becomes that path relative to _projectPath and the secondary part is rebuilt.
        /// Any exception leaves the hotspot unchanged.
        /// </summary>
        private void CorrectD2HMLDocumentPath(XmlElement hotspot)
        {

            try
            {
                if (_fromProjectPath == null || _convertingDocuments == null || _convertingDocuments.Count == 0)
                    return;

                string secondaryPart = XHTMLSupport.GetSecondaryPart(hotspot);

                // A leading "|" is stripped so the properties parser sees only the key=value part.
                if ((secondaryPart.StartsWith("|")))
                    secondaryPart = secondaryPart.Remove(0, 1);

                C1.Util.Properties properties = new C1.Util.Properties();
                properties.Parse(secondaryPart, DocToHelp.BehaviorConstants.d2hBehaviorTopicLink);

                if (properties.All.ContainsKey("document"))
                {
                    string oldDocPath = properties.All["document"] as string;
                    if (!string.IsNullOrEmpty(oldDocPath))
                    {
                        string oldDocFullPath = Path.Combine(_fromProjectPath, oldDocPath);

                        if (_convertingDocuments.ContainsKey(oldDocFullPath.ToLower()))
                        {
                            string newFullPath = _convertingDocuments[oldDocFullPath.ToLower()].ToString();
                            string newShortPath = C1.Util.FileWorks.GetRelativePath(newFullPath, this._projectPath);
                            // Paths are compared ignoring case, so a change of case alone doesn't
                            // rewrite the hotspot.
                            if (String.Compare(oldDocPath, newShortPath, true) != 0)
                            {
                                properties.All["document"] = newShortPath;
                                string s = properties.ToString();
                                XHTMLSupport.ReplaceSecondaryPart(hotspot, s);
                            }
                        }
                    }
                }
            }
            catch { }

        }

        /// <summary>
        /// The first call for a title stores both nodes; later calls add only the second, since the
        /// first is the same registered merge target each time. Example: (A,B) then (A,C) for one
        /// title gives [A, B, C].
        /// </summary>
        private void AddToMergeSpecial(string title, XmlNode firstNode, XmlNode secondENode)
        {
            if (!_nodesToMergeSpecial.ContainsKey(title))
            {
                _nodesToMergeSpecial[title] = new List<XmlNode>();
                (_nodesToMergeSpecial[title] as List<XmlNode>).Add(firstNode);
            }
            (_nodesToMergeSpecial[title] as List<XmlNode>).Add(secondENode);
        }

        /// <summary>
        /// For each title group, a piece inside a table is replaced by a wrapper around the whole
        /// table, named like the piece and carrying its secondary part, with one wrapper per table;
        /// the piece itself is removed. Pieces outside tables stay as they are. Then items directly
        /// following the group's first item are merged into it.
        /// </summary>
        private void MergeSpecial()
        {
            foreach (List<XmlNode> xinfo in _nodesToMergeSpecial.Values)
            {
                // stores elements with merged content
                List<XmlNode> info = new List<XmlNode>();
                foreach (XmlNode node in xinfo)
                {
                    XmlElement element = node as XmlElement;
                    if (element != null)
                    {
                        XmlElement elementTable = XmlUtils.GetCurrentTable(element);
                        if (elementTable != null)
                        {
                            // After wrapping, the table's parent is the wrapper, so a second piece
                            // in the same table finds it in info and doesn't wrap again.
                            if (!info.Contains(elementTable.ParentNode))
                            {
                                string secondaryPart = element.GetAttribute(Const.Attributes.AdditionalData);
                                XmlElement tableParentElement = XmlNodeHelper.EncloseNodeInElement(elementTable, element.Name);
                                if (!string.IsNullOrEmpty(secondaryPart))
                                    tableParentElement.SetAttribute(Const.Attributes.AdditionalData, secondaryPart);
                                info.Add(tableParentElement);
                            }
                            XmlUtils.RemoveNode(element, false);
                        }
                        else
                        {
                            info.Add(element);
                        }
                    }
                }

                // previous is set once, to the group's first item, and is not advanced; an item is
                // merged only when it is that item's next sibling at the moment it is visited.
                XmlElement previous = null;
                foreach (XmlNode element in info)
                {
                    if (previous != null && previous.NextSibling == element)
                    {
                        XmlUtils.MergeNodes(previous, element, true);
                    }
                    if (previous == null)
                        previous = element as XmlElement;
                }
            }
        }

        /// <summary>
        /// Walks every list bookmark in document order, turns the paragraph holding it into a list
        /// item, and removes the bookmark whether or not it could be parsed. _currentListID starts
        /// at -1, meaning no list ID has been seen yet.
        /// </summary>
        private void ConvertWordLists(XmlNode node, bool keepLocalFormatting)
        {
            _currentListID = -1;

            XmlNodeList allListBookmarks = node.SelectNodes(XPathListBookmarks);
            foreach (XmlNode bookmark in allListBookmarks)
            {
                ListData listData = ParseListAnchor(bookmark);

                if (listData != null)
                {
                    listData.KeepLocalFormatting = keepLocalFormatting;

                    // A bookmark outside any paragraph-type element is still removed below, but no
                    // list item is created for it.
                    XmlNode paragraph = XmlNodeHelper.GetParentWithName(bookmark, Paragraphs);
                    if (paragraph != null)
                    {
                        ConvertParagraphToList(paragraph, listData);
                    }
                }

                XmlUtils.RemoveNode(bookmark,true);
            }
        }

        /// <summary>
        /// Reads list settings from a bookmark name split on '_'. It needs at least eight fields;
        /// fields 3 to 7 (zero-based) must be integers and give ID, list type, level, continue mode
        /// and number style, and a ninth field equal to "ListContinue" marks a paragraph that
        /// continues the previous item. Example: "_D2HList_x_7_2_1_0_4" splits into "", "D2HList",
        /// "x", then 7, 2, 1, 0, 4. A missing or non-numeric field returns null.
        /// </summary>
        private ListData ParseListAnchor(XmlNode node)
        {
        	string name = node is XmlElement ? (node as XmlElement).GetAttribute("name") : null;
            if (name != null && name.StartsWith(WordListBookmarkPrefix))
            {
                int id = 0;
                int listType = 0;
                int listLevel = 0;
                int listContinue = 0;
                int listNumberStyle = 0;
                bool paragraphBelongsToList = false;

                string[] parts = name.Split(ListAnchorSeparator);
                if (parts.Length < 8)
                    return null;
                if (!int.TryParse(parts[3], out id))
                    return null;
                if (!int.TryParse(parts[4], out listType))
                    return null;
                if (!int.TryParse(parts[5], out listLevel))
                    return null;
                if (!int.TryParse(parts[6], out listContinue))
                    return null;
                if (!int.TryParse(parts[7], out listNumberStyle))
                    return null;
                if (parts.Length >= 9)
                {
                    if (parts[8] == WordListContinue)
                        paragraphBelongsToList = true;
                }

                ListData listData = new ListData()
                {
                    ID = id,
                    Type = listType,
                    Level = listLevel,
                    Continue = listContinue,
                    NumberStyle = listNumberStyle,
                    ParagraphBelongsToList = paragraphBelongsToList,
                };
                return listData;
            }
            return null;
            
        }

        /// <summary>
        /// Turns one Word paragraph into a list item and places it, using _listsByLevels as a stack
        /// of open lists. Continuation paragraphs join the last item; others continue an open list
        /// of the same kind, start a list nested under a shallower open list, or start a fresh
        /// list. The stack is then reset from the list just placed.
        /// </summary>
        private void ConvertParagraphToList(XmlNode node, ListData listData)
        {
            // Specifications of list tags:
            // http://www.w3.org/TR/1999/REC-html401-19991224/struct/lists.html#h-10.1.2
            
            XmlElement element = node as XmlElement;
            if (element == null)
            {
                return;
            }
            
            // A paragraph can hold several bookmarks; only the first one processed converts it.
            if (_processedParagraphLists.ContainsKey(node))
                return;
            _processedParagraphLists[node] = null;

            // List types outside these six are left as plain paragraphs.
            if (listData.Type != (int)LPTypes.wdListBullet &&
                listData.Type != (int)LPTypes.wdListListNumOnly &&
                listData.Type != (int)LPTypes.wdListMixedNumbering &&
                listData.Type != (int)LPTypes.wdListOutlineNumbering &&
                listData.Type != (int)LPTypes.wdListSimpleNumbering &&
                listData.Type != (int)LPTypes.wdListPictureBullet)
            {
                return;
            }

            bool isBulletList = listData.Type == (int)LPTypes.wdListBullet || listData.Type == (int)LPTypes.wdListPictureBullet;

            // Drops stack entries deeper than the current level. Example: a level-2 paragraph with
            // three open lists keeps levels 1 and 2.
            ResetLevels(listData.Level + 1);
            // A top-level paragraph reuses the open level-1 list only when no list ID was seen yet
            // or the ID matches; deeper levels always reuse the open list at their level.
            XmlNode list =
                listData.Level > 1 || _currentListID < 0 || _currentListID == listData.ID ?
                GetListByLevel(listData.Level) : null;

            // Scenario 1: this is not a first paragraph in the list
            if (listData.ParagraphBelongsToList)
            {
                if (list != null)
                {
                    AddNodeToList(list, node);
                }
                // A continuation paragraph never starts a list; with no open list at its level it
                // stays where it is.
                return;
            }

            // Scenario 2/3: this is a first paragraph in the list
            _currentListID = listData.ID;
            // The list continues when it is the same kind (ul for bullets, ol otherwise) and
            // either it is a bullet list with nothing in between, or the continue mode is not
            // reset. Example: a numbered paragraph with continue mode 2 joins an open ol even with
            // other paragraphs in between; TryEncloseContentToList then pulls those paragraphs
            // into the last item.
            bool needToContinueList =
                list != null &&
                isBulletList == (list.Name == Const.Tags.UnorderedList) &&
                (isBulletList && !HasContentBetweenListAndNode(list, node) ||
                 !(listData.Continue == (int)WdContinue.wdResetList));

            // The paragraph is wrapped in <li> first; its marker and indent are removed by
            // SetListItemAppearance.
            XmlNode listItemToAdd = XmlNodeHelper.EncloseNodeInElement(node, Const.Tags.ListItem);
            SetListItemAppearance(listItemToAdd, node, listData);

            #region New algorithm (preferred)

            // Scenario 2: we are continuing the list, so we just append list item to the last list
            bool listConvertedSuccessfully = false;
            XmlNode newList = null;
            if (needToContinueList)
            {
                // When the list can't take the item (out of order, or its last child isn't <li>),
                // control falls through to creating a new list.
                bool appended = TryEncloseContentToList(list, listItemToAdd);
                if (appended)
                {
                    list.AppendChild(listItemToAdd);
                    listConvertedSuccessfully = true;
                }
                else
                    needToContinueList = false;
            }

            // Scenario 3: we create new list to store our list item
            if (!needToContinueList)
            {
                newList = EncloseNodeToList(listItemToAdd, isBulletList, listData.KeepLocalFormatting);

                if (list != null)
                {
                    // At an existing level above 1, the nodes between the open list and the new
                    // one are pulled into the open list's last item, and the new list is placed
                    // right after the open list as its sibling.
                    if (listData.Level > 1)
                    {
                        bool added = TryEncloseContentToList(list, newList);
                        if (added)
                        {
                            // Nested lists should be within list item that precedes the nested list,
                            // so we add list item wrapping our <ol>/<ul>, unless it is a root level list
                            XmlNode parent = list.ParentNode;
                            if (parent != null)
                            {
                                parent.InsertAfter(newList, list);
                            }

                            listConvertedSuccessfully = true;
                        }
                    }
                    else
                    {
                        listConvertedSuccessfully = true;
                    }
                }
                else
                {
                    // With no open list at this level but a shallower one open, the new list is
                    // wrapped until it sits one level below that list, then appended to its last
                    // <li>. Example: one open list and a level-3 paragraph: one extra wrapper is
                    // added, Level drops to 2, and the pair goes into the level-1 list's last
                    // item.
                    int lastListLevel = 0;
                    XmlNode lastList = GetLastList(out lastListLevel);
                    if (lastList != null && lastListLevel < listData.Level)
                    {
                        // ** Wrap more if needed
                        while (listData.Level > lastListLevel+1)
                        {
                            newList = EncloseNodeToList(newList, isBulletList, listData.KeepLocalFormatting);
                            listData.Level--;
                        }

                        bool added = TryEncloseContentToList(lastList, newList);
                        if (added)
                        {
                            // Nested lists should be within list item that precedes the nested list,
                            // so we add list item wrapping our <ol>/<ul>, unless it is a root level list
                            XmlNode lastListItem = lastList.LastChild;
                            if (lastListItem != null && lastListItem.Name == Const.Tags.ListItem)
                            {
                                lastListItem.AppendChild(newList);
                                listConvertedSuccessfully = true;
                            }
                        }
                    }
                    else
                    {
                        listConvertedSuccessfully = true;
                    }
                }
            }

            // ...okay, we can't figure out starting position of nested list so we nest it too high. We must correct that with new wrappers.
            if (!listConvertedSuccessfully)
            {
                // Level ends at 1 here, so SetListLevels records the outermost wrapper as the
                // level-1 list.
                while (listData.Level > 1)
                {
                    newList = EncloseNodeToList(newList, isBulletList, listData.KeepLocalFormatting);
                    listData.Level--;
                }
            }

            // Level may have been lowered by the wrapping loops, so the new list is recorded at
            // the level of its outermost wrapper.
            if (newList != null)
                SetListLevels(newList, listData.Level);

            #endregion
        }

        /// <summary>
        /// keepLocalFormatting is not read; the tag depends only on the list kind.
        /// </summary>
        private XmlNode EncloseNodeToList(XmlNode node, bool isBulletList, bool keepLocalFormatting)
        {
            return XmlNodeHelper.EncloseNodeInElement(node, isBulletList ? Const.Tags.UnorderedList : Const.Tags.OrderedList);
        }
        
        /// <summary>
        /// Removes entries from index level-1 onward when the stack holds at least level entries.
        /// Example: level 3 with four entries leaves two.
        /// </summary>
        private void ResetLevels(int level)
        {
            if (_listsByLevels.Count >= level)
                _listsByLevels.RemoveRange(level - 1, _listsByLevels.Count - level + 1);
        }

        /// <summary>
        /// Level 1 is index 0; a level deeper than the stack returns null.
        /// </summary>
        private XmlNode GetListByLevel(int level)
        {
            if (_listsByLevels.Count < level)
                return null;
            return _listsByLevels[level - 1];
        }

        /// <summary>
        /// The level returned is the stack depth, which is the level of the last list.
        /// </summary>
        private XmlNode GetLastList(out int level)
        {
            level = _listsByLevels.Count;
            return _listsByLevels.Count > 0 ? _listsByLevels[_listsByLevels.Count - 1] : null;
        }

        /// <summary>
        /// Replaces the stack entries from this level onward with listElement, then follows the
        /// chain of last &lt;li&gt; to last nested &lt;ul&gt;/&lt;ol&gt; and pushes each, so the
        /// next paragraph can find lists nested inside the one just placed. Example: at level 1, an
        /// ol whose last li ends with a ul gives a stack of [ol, ul].
        /// </summary>
        private void SetListLevels(XmlNode listElement, int level)
        {
            _listsByLevels.RemoveRange(level - 1, _listsByLevels.Count - level + 1);
            _listsByLevels.Add(listElement);
            
            XmlNode lastLi = listElement;
            // Tries to add all nested lists to the stack
            while (true)
            {
                if (lastLi == null)
                    break;
                lastLi = lastLi.LastChild;
                if (lastLi == null || lastLi.Name != Const.Tags.ListItem)
                    break;
                lastLi = lastLi.LastChild;
                if (lastLi == null || (lastLi.Name != Const.Tags.UnorderedList && lastLi.Name != Const.Tags.OrderedList))
                    break;
                _listsByLevels.Add(lastLi);
            }
        }
        
        /// <summary>
        /// Compares against the node that follows the outermost enclosing list, so nesting inside
        /// &lt;li&gt; elements doesn't count as content in between; true when anything else comes
        /// first.
        /// </summary>
        private bool HasContentBetweenListAndNode(XmlNode list, XmlNode boundNode)
        {
            XmlNode root = FindListRoot(list);
            XmlNode nextNode = XmlUtils.GetNextXmlNode(root, null, false, true);
            return !(nextNode == boundNode);
        }
        
        /// <summary>
        /// Appends a continuation paragraph to the list's last item only if it lies after the
        /// outermost list, follows it directly, and the last child is an &lt;li&gt;; otherwise the
        /// paragraph is left in place.
        /// </summary>
        private void AddNodeToList(XmlNode list, XmlNode node)
        {
            XmlNode root = FindListRoot(list);
            if (!XmlNodeHelper.AreNodesInRightOrder(root, node))  
                return;
            if (HasContentBetweenListAndNode(list, node))
                return;

            XmlNode lastListItem = list.LastChild;
            if (lastListItem == null || lastListItem.Name != Const.Tags.ListItem)
                return;

            lastListItem.AppendChild(node);
        }
        
        /// <summary>
        /// Moves every node lying after the list and before boundNode into the list's last item,
        /// clearing its indent. Returns false, moving nothing, when boundNode isn't after the
        /// outermost list or the last child isn't &lt;li&gt;; returns true even when nothing had to
        /// move. boundNode itself isn't moved; the caller places it.
        /// </summary>
        private bool TryEncloseContentToList(XmlNode list, XmlNode boundNode)
        {
            XmlNode root = FindListRoot(list);
            if (!XmlNodeHelper.AreNodesInRightOrder(root, boundNode))
                return false;

            XmlNode lastListItem = list.LastChild;
            if (lastListItem == null || lastListItem.Name != Const.Tags.ListItem)
                return false;

            List<XmlNode> nodesToAdd = new List<XmlNode>();

            // Increase level of every node between the end of parent list and bound node (paragraph with list data), and append these nodes to the end of parent list
            XmlNode node = list;
            while (true)
            {
                // The walk stops at boundNode, when no next node is returned, or at the first node
                // not before boundNode.
                node = XmlUtils.GetNextXmlNode(node, boundNode, false, true);
                
                if (node == null || node == boundNode || !XmlNodeHelper.AreNodesInRightOrder(node, boundNode))
                    break;
                nodesToAdd.Add(node);
            }

            foreach (XmlNode n in nodesToAdd)
            {
                lastListItem.AppendChild(n);
                NullifyIndent(n);
            }

            return true;
        }

        /// <summary>
        /// Climbs from a nested list through &lt;li&gt; parents to the outermost list. Example: for
        /// ul &gt; li &gt; ol, passing the ol returns the ul; a list whose parent isn't an
        /// &lt;li&gt; is its own root.
        /// </summary>
        private XmlNode FindListRoot(XmlNode list)
        {
            XmlNode root = list;
            XmlNode parent = list.ParentNode;
            while (parent != null && parent.Name == Const.Tags.ListItem)
            {
                XmlNode parentList = parent.ParentNode;
                if (parentList == null || (parentList.Name != Const.Tags.UnorderedList && parentList.Name != Const.Tags.OrderedList))
                    break;
                root = parentList;
                parent = parentList.ParentNode;
            }
            return root;
        }

        /// <summary>
        /// A paragraph without a marker is left unchanged. Otherwise the Word marker is removed and
        /// the paragraph's indent cleared; only when local formatting is kept does the &lt;li&gt;
        /// also get a list-style: an image URL for picture markers, a bullet style from the marker
        /// character, or a number style from the bookmark.
        /// </summary>
        private void SetListItemAppearance(XmlNode listItem, XmlNode paragraph, ListData listData)
        {
            XmlNode listMarker = paragraph.SelectSingleNode(XPathListMarkers);
            if (listMarker == null)
                return;

            if (listData.KeepLocalFormatting)
            {
                // Can use list-style-type and list-style-image properties
    
                string style = null;

                const string listTypeNoneValue = "none";
                const string listTypeDiskValue = "disc";
                const string listTypeCircleValue = "circle";
                const string listTypeSquareValue = "square";
                const string listTypeLowerAlphaValue = "lower-alpha";
                const string listTypeLowerRomanValue = "lower-roman";
                const string listTypeUpperAlphaValue = "upper-alpha";
                const string listTypeUpperRomanValue = "upper-roman";

                if (listData.Type == (int)LPTypes.wdListBullet ||
                    listData.Type == (int)LPTypes.wdListPictureBullet)
                {
                    // The first img or non-empty text found depth-first in the item decides
                    // between an image bullet and a text bullet.
                    XmlNode imageDataNode = FindDeepestMarkerChildWithContent(listItem);                    
                    if (imageDataNode.Name == "img")
                    {
                        XmlElement imgElement = imageDataNode as XmlElement;
    					string src = imgElement != null ? imgElement.GetAttribute("src") ?? "" : "";
    					if (src.Length > 0)
                        {
                            style = string.Format("list-style-image:url(\"{0}\")", src);
                        }
                    }
                    // First character of Symbol-2 font is the disc, for Wingdings is the square
                    else
                    {
                        string content = listMarker.InnerText ?? "";
                        content = content.Trim();
                        if (content.Length > 0)
                        {
                            // Only the first character of the trimmed marker text is tested: '·'
                            // gives disc at levels other than 1, 'o' gives circle at levels other
                            // than 2, '§' gives square at levels other than 3; any other
                            // combination writes no style.
                            char marker = content[0];
                            string listStyleType = null;
                            if (listData.Level != 1 && marker == '·')  // 183
                                listStyleType = listTypeDiskValue;
                            else if (listData.Level != 2 && marker == 'o') // 111
                                listStyleType = listTypeCircleValue;
                            else if (listData.Level != 3 && marker == '§') // 167
                                listStyleType = listTypeSquareValue;
                            
                            if (listStyleType != null)
                            {
                                style = "list-style-type:" + listStyleType;
                            }
                        }
                    }
                }
                else
                {
                    string listStyleType = null;

                    // Number styles other than these five write no style.
                    if (listData.NumberStyle == (int)wdListAttr.wdListNumberStyleLowercaseLetter)
                        listStyleType = listTypeLowerAlphaValue;
                    else if (listData.NumberStyle == (int)wdListAttr.wdListNumberStyleLowercaseRoman)
                        listStyleType = listTypeLowerRomanValue;
                    else if (listData.NumberStyle == (int)wdListAttr.WdListNumberStyleNone)
                        listStyleType = listTypeNoneValue;
                    else if (listData.NumberStyle == (int)wdListAttr.wdListNumberStyleUppercaseLetter)
                        listStyleType = listTypeUpperAlphaValue;
                    else if (listData.NumberStyle == (int)wdListAttr.wdListNumberStyleUppercaseRoman)
                        listStyleType = listTypeUpperRomanValue;

                    if (listStyleType != null)
                    {
                        style = "list-style-type:" + listStyleType;
                    }
                }

                if (style != null)
                {
                    XmlElement element = listItem as XmlElement;
                    if (element != null)
                    {
                        // Can do SetAttribute() because <li> can't be converted to C1HStyle
                        element.SetAttribute("style", style);
                    }
                }
            }
            XmlUtils.RemoveNode(listMarker, true);
            NullifyIndent(paragraph);
        }

        /// <summary>
        /// Depth-first search returning the first node that is an img or a text node with non-empty
        /// text, or null when none exists.
        /// </summary>
        private XmlNode FindDeepestMarkerChildWithContent(XmlNode node)
        {
            XmlNode valueNode = null;
            // Dig 1st level deep until the first node appears with either nonempty content or image
            if (node.Name == "img" || (node.NodeType == XmlNodeType.Text && !string.IsNullOrEmpty(node.InnerText)))
            {
                valueNode = node;
            }
            else
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    valueNode = FindDeepestMarkerChildWithContent(child);
                    if (valueNode != null)
                        break;
                }
            }
            return valueNode;
        }
        
        /// <summary>
        /// Removes margin-left and text-indent from an inline style and drops the style attribute
        /// when nothing else is left. Example: "margin-left:36pt;color:red" keeps only the color
        /// declaration, while "margin-left:36pt" alone removes the attribute.
        /// </summary>
        private void NullifyIndent(XmlNode node)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
                return;

            string indentStyle = element.GetAttribute("style");
            if (string.IsNullOrEmpty(indentStyle))
                return;

            InlineStyleSupport css = new InlineStyleSupport(indentStyle);
            css.RemoveAttribute("margin-left");
            css.RemoveAttribute("text-indent");

            string s = css.ToString();
            if (string.IsNullOrEmpty(s))
            {
                element.RemoveAttribute("style");
            }
            else
            {
                element.SetAttribute("style", s);
            }
        }
        
        /// <summary>
        /// Runs after all style conversions, so the temporary titles used for merging don't reach
        /// the output; the absolute "/descendant::" path covers the whole document.
        /// </summary>
        private void RemoveTempAttributes(XmlNode node)
        {
            XmlNodeList nodes = node.SelectNodes(string.Format("/descendant::*[starts-with(attribute::title, \"{0}\")]", AttributeValues.TempD2HMLIDPrefix));
            foreach (XmlNode n in nodes)
            {
                XmlElement el = n as XmlElement;
                if (el != null)
                {
                    el.RemoveAttribute(Const.Attributes.Title);
                }
            }
        }

        /// <summary>
        /// An existing data attribute is moved as is. Otherwise the secondary part is parsed from
        /// the element's text, its "|"-prefixed text is removed from the element, and it is stored
        /// either in toElement's data attribute or as a trailing text span. Nothing happens when
        /// there is no secondary part.
        /// </summary>
        private void MoveSecondaryPart(XmlElement fromElement, XmlElement toElement, bool toAttributeOnly)
        {
            if (fromElement.HasAttribute(Const.Attributes.AdditionalData))
            {
                toElement.SetAttribute(Const.Attributes.AdditionalData, fromElement.GetAttribute(Const.Attributes.AdditionalData));
                fromElement.RemoveAttribute(Const.Attributes.AdditionalData);
                return;
            }

            D2HMLHotspot dhs = new D2HMLHotspot(fromElement.InnerText);
            if (string.IsNullOrEmpty(dhs.Properties))
                return;

            XHTMLSupport.RemoveD2HMLSecondaryPart(fromElement, "|" + dhs.Properties, 0);

            if (toAttributeOnly)
            {
                toElement.SetAttribute(Const.Attributes.AdditionalData, dhs.Properties);
                return;
            }

            // set new secondary part for element
            AddTextSecondaryPart(toElement, dhs.Properties);
        }

        /// <summary>
        /// Adds one key=value property to the element's secondary part unless the key is already
        /// there; placeholders are first filled from the hotspot's text. Example:
        /// "contextid=[ContextID]" on a hotspot reading "Intro" with secondary part "toc=1" gives
        /// "toc=1;contextid=Intro"; a part starting with "contextid=" or containing ";contextid="
        /// is left unchanged.
        /// </summary>
        private void AddAttribute(XmlElement element, string attribute, bool toAttributeOnly)
        {
            string elText = element.InnerText;
            string text, sp;

            bool storeSel = element.HasAttribute(Const.Attributes.AdditionalData);
            D2HMLHotspot dhs = new D2HMLHotspot(elText);
            if (storeSel)
            {
                text = elText;
                sp = element.GetAttribute(Const.Attributes.AdditionalData);
            }
            else
            {
                text = dhs.Text;
                sp = dhs.Properties;
                if (!string.IsNullOrEmpty(sp))
                    // if hotspot contains secondary part (TOC or keyword settings)
                    XHTMLSupport.RemoveD2HMLSecondaryPart(element, "|" + sp, 0);
            }

            attribute = attribute.Replace(AttributeValues.ContentsTitle, text);
            attribute = attribute.Replace(AttributeValues.ContextID, text);

            // attrName keeps the "=", so the key "contextid" doesn't match a key such as
            // "contextidx".
            string attrName = attribute.Substring(0, attribute.IndexOf("=") + 1);

            if (!sp.StartsWith(attrName) && sp.IndexOf(";" + attrName) < 0)
            {
                if (string.IsNullOrEmpty(sp))
                    sp = attribute;
                else
                    sp = sp + ";" + attribute;
            }

            // An element that already had the data attribute keeps its part there.
            if (storeSel || toAttributeOnly)
            {
                element.SetAttribute(Const.Attributes.AdditionalData, sp);
                return;
            }

            // create a separate innerText node to store a secondary part
            AddTextSecondaryPart(element, sp);
        }

        /// <summary>
        /// The part is appended as the last child: a span of class C1HSecondaryPart whose text
        /// starts with "|", the same "|"-prefixed form MoveSecondaryPart removes from hotspot text.
        /// </summary>
        private void AddTextSecondaryPart(XmlElement element, string secondaryPart)
        {
            XmlElement span = element.OwnerDocument.CreateElement(Const.Tags.Span, element.NamespaceURI);
            element.AppendChild(span);
            span.SetAttribute("class", "C1HSecondaryPart");
            span.InnerText = "|" + secondaryPart;
        }


        /// <summary>
        /// Counts only attributes written in the markup, ignoring defaulted ones and xmlns;
        /// ConvertD2HMLStyle uses it to choose how content leaves a span or div.
        /// </summary>
        private bool ElementHasAttributes(XmlElement element)
        {
            foreach (XmlAttribute attr in element.Attributes)
            {
                if (attr.Specified && attr.Name != "xmlns")
                    return true;
            }
            return false;
        }
        
        /// <summary>
        /// Climbs while the element is the only meaningful child of its parent and returns the
        /// first block parent reached, or null once a parent holds other content. For dropdown text
        /// only siblings that IsEmptyNode accepts are ignored; otherwise whitespace and blank text
        /// are ignored. Example: &lt;p&gt; &lt;span&gt;x&lt;/span&gt; &lt;/p&gt; returns the p;
        /// &lt;p&gt;See &lt;span&gt;x&lt;/span&gt;&lt;/p&gt; returns null.
        /// </summary>
        private XmlElement GetParentBlockElementForSingleChildHostpot(XmlElement element, bool isDropdownText)
        {
            if (element == null)
                return null;

            XmlNode node = element.ParentNode;
            foreach (XmlNode child in node)
            {
                if (isDropdownText)
                {
                    // Skip current element and other dropdown text items
                    if (child == element || IsEmptyNode(child))
                    {
                        continue;
                    }
                    return null;
                }
                else
                {
                    if (child == element)
                        continue;
                    // Any sibling that is an element, or text with non-blank content, stops the
                    // climb.
                    if (child.NodeType != XmlNodeType.SignificantWhitespace &&
                        child.NodeType != XmlNodeType.Whitespace &&
                        child.NodeType != XmlNodeType.Text || 
                        !string.IsNullOrEmpty(child.Value.Trim()))
                    {
                        return null;
                    }
                }
            }

            if (XmlUtils.IsBlockTag(node as XmlElement))
                return node as XmlElement;

            return GetParentBlockElementForSingleChildHostpot(node as XmlElement, isDropdownText);
        }

        /// <summary>
        /// Only these four styles may replace a block; the others enclose a block element instead.
        /// </summary>
        private bool HotspotCanBeBlockElement(string styleName)
        {
            return 
                string.Compare(styleName, "C1HConditional",  true) == 0 ||
                string.Compare(styleName, "C1HOnline", true) == 0 ||
                string.Compare(styleName, "C1HManual", true) == 0 ||
                string.Compare(styleName, "C1HDropdownText", true) == 0;
        }

        private bool IsEmptyNode(XmlNode node)
        {
            // reason: Word 97 can transfer HTML of MS helper into self-contained pages, 
            //  what leads to queer constructions like:
            //  [text ...][div class="mso-spt98 hhdocclosedfolder"][span class="mso-spt98 hhdocclosedfolder"] 
            //  <![if !vml]><span class="mso-spt95 hhdocclosedfolder"></span>
            //  <![endif]></span></div>

            string nodeText = node.InnerText ?? "";
            // A node counts as empty only when its text is blank, its name is in the editor's
            // group of removable inline tags, and every child is empty in turn; anything else
            // counts as not empty.
            if (nodeText.Trim().Length > 0)
                return false;

            if (XHTMLEditor.XHTMLElementGroup.RemovingInlineTags.Contains(node.Name))
            {
                foreach (XmlNode child in node)
                {
                    if (!IsEmptyNode(child))
                        return false;
                }

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Prunes the folder Word wrote beside the document: files no src refers to are deleted,
        /// and when the target is inside the project and this isn't for variables, referenced files
        /// are copied into the media folder and their src rewritten. An empty folder is then
        /// removed. Example: target "C:\Proj\guide.xhtml" with suffix "_files" prunes
        /// "C:\Proj\guide_files".
        /// </summary>
        private void RemoveUnusedFiles(XmlElement body)
        {
            string toPath = Path.GetDirectoryName(_toFileName) + "\\";
            string folder = toPath + Path.GetFileNameWithoutExtension(_toFileName)+ _folderSuffix;

            bool copyToMedia = !_forVariables && FileWorks.IsPathWithinPath(_toFileName, _projectPath);

            Hashtable elementsToChageAttr = new Hashtable();
            if (!Directory.Exists(folder))
                return;

            // src values are resolved against the target's folder, lowercased and unescaped so
            // they compare with the lowercased file list below; one file may be referenced by
            // several elements.
            XmlNodeList nodes = body.SelectNodes("//*[attribute::src]");
            foreach (XmlElement element in nodes)
            {
                string src = element.GetAttribute("src");
                if (!string.IsNullOrEmpty(src))
                {
                    string path = FileWorks.GetPathFromUri(toPath, src);
                    if (path != null) 
                    {
                        path = Uri.UnescapeDataString(path.ToLower());
                        if (!elementsToChageAttr.ContainsKey(path))
                            elementsToChageAttr[path] = new List<XmlElement>();
                        (elementsToChageAttr[path] as List<XmlElement>).Add(element);
                    }
                }
            }

            // scan doc folder and remove all unreferred pics
            string[] files = Directory.GetFiles(folder);
            foreach (string file in files)
            {
                string lfile = file.ToLower();
                // Example: "image001.png" in the folder with no matching src in this body is
                // deleted.
                if (!elementsToChageAttr.ContainsKey(lfile))
                {
                    // remove unused file - image or binary data
                    FileWorks.RemoveFile(file);
                }
                else
                {
                    if (copyToMedia)
                    {
                        // The picture is copied into the media folder, reusing an identical copy
                        // when one exists, and the file here is deleted; every element that used
                        // it gets the new URI.
                        string uri = NormalizePath(file, true, true);
                        foreach (XmlElement element in elementsToChageAttr[lfile] as List<XmlElement>)
                        {
                            element.SetAttribute("src", uri);
                        }
                    }
                }
            }

            // remove if empty "_project" folder
            if (!FileWorks.DirectoryHasContent(folder))
                FileWorks.RemoveDirectoryContent(folder, true, true);
        }

        /// <summary>
        /// Renames classes from the style map file: each "mapping" element maps its word-style
        /// value to its html-style value, and an empty html-style removes the class. Matching is
        /// exact and case-sensitive, and for duplicate word-style entries the last one wins. No map
        /// file, or a missing one, skips this.
        /// </summary>
        private void MapStyles(XmlElement body)
        {
            if (string.IsNullOrEmpty(_mapFileName) || !File.Exists(_mapFileName))
                return;

            XmlDocument map = new XmlDocument();
            map.Load(_mapFileName);

            XmlNodeList list = map.SelectNodes("//" + MapValues.StyleNode);
            Hashtable mapping = new Hashtable();
            foreach (XmlElement element in list)
                mapping[element.GetAttribute(MapValues.FromStyle)] = element.GetAttribute(MapValues.ToStyle);

            XmlNodeList nodes = body.SelectNodes("//*[attribute::class]");
            foreach (XmlElement element in nodes)
            {
                string style = element.GetAttribute(Const.Attributes.ClassName);
                if (mapping.ContainsKey(style))
                {
                    string newStyle = (string)mapping[style];
                    if (string.IsNullOrEmpty(newStyle))
                    {
                        if (element.HasAttribute(Const.Attributes.ClassName))
                            element.RemoveAttribute(Const.Attributes.ClassName);
                    }
                    else
                    {
                        element.SetAttribute(Const.Attributes.ClassName, newStyle);
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites src, href (not for variables) and movie param values. Files are copied into the
        /// media folder only for a real conversion: not for variables, source outside the project,
        /// target inside it, and source and target folders different.
        /// </summary>
        private void CorrectPathsIfNeeded(XmlElement body)
        {
            bool realConversion = !_forVariables && (!FileWorks.IsPathWithinPath(_fromFileName, _projectPath) && FileWorks.IsPathWithinPath(_toFileName, _projectPath));

            // For variables with a Word source, links are resolved against the target's folder,
            // where Word wrote its HTML.
            string fromPath = Path.GetDirectoryName(_forVariables && _isWordSource ? _toFileName : _fromFileName) + "\\";
            string toPath = _forVariables ? null : Path.GetDirectoryName(_toFileName) + "\\";

            // The folder test ignores case and slash direction. Example: "C:\Docs\" and "c:/docs/"
            // count as the same folder.
            if (!_forVariables && fromPath.ToLower().Replace("/", "\\") == toPath.ToLower().Replace("/", "\\"))
                realConversion = false;

            CorrectPathByAttribute(body, fromPath, toPath, Const.Attributes.Source, realConversion);

            if (!_forVariables)
            {
                CorrectPathByAttribute(body, fromPath, toPath, Const.Attributes.Href, realConversion);
            }
            CorrectPathByAttribute(body, fromPath, toPath, Const.Attributes.Value, realConversion);
        }

        /// <summary>
        /// Only param elements named movie are checked for the value attribute. A URL naming an
        /// existing file is rewritten: to the new name when its document is being converted, to an
        /// absolute path for variables, otherwise to a URI relative to the target, copying into
        /// media when copyToMedia is set. URLs to missing files, and files already stored
        /// identically in the project, are left alone.
        /// </summary>
        private void CorrectPathByAttribute(XmlElement body,
                           string fromPath, string toPath, string attributeName, bool copyToMedia)
        {
            XmlNodeList nodes = body.SelectNodes(
                string.Format("//*[attribute::{0}]", attributeName));
            foreach (XmlElement element in nodes)
            {
                // param tag is an issue here, it has value attribute which is not file reference attribute. Skip it.
                if (attributeName == Const.Attributes.Value &&
                        (element.Name != Const.Tags.ObjectParam || element.GetAttribute(Const.Attributes.Name).ToLower() != Const.AttributeOptions.Movie))
                    continue;

                string url = element.GetAttribute(attributeName);
                if (string.IsNullOrEmpty(url))
                    continue;

                // Separate file path from query and fragment
                string path = FileWorks.GetPathFromUri(fromPath, url);

                // The query or fragment is split off so the file can be found on disk, then added
                // back; '?' is searched before '#'. Example: "img/a.png?v=2#top" gives a path
                // ending in "img/a.png" and postfix "?v=2#top".
                int indexOfBookmark = path != null ? path.IndexOf('?') : -1;
                if (indexOfBookmark == -1)
                    indexOfBookmark = path != null ? path.IndexOf('#') : -1;

                string pathPostfix = "";
                if (indexOfBookmark > -1)
                {
                    pathPostfix = path.Substring(indexOfBookmark);
                    path = path.Substring(0, indexOfBookmark);
                }

                if (path != null)
                {
                    path = Uri.UnescapeDataString(path);
                }

                if (path != null && File.Exists(path))
                {
                    // we can get an image, that is pointing to another hlp file - we should't change that file path
                    // Also, we must not change paths in media (and other registered) folders for variables project. Fix for bug 29003.
                    if (_forVariables || !IsInnerLinkedFile(url, path))
                    {
                        string newUrl;
                        // Example: a relative link "../docs/intro.doc" whose document maps to
                        // "C:\New\docs\intro.xhtml" becomes "../docs/intro.xhtml", keeping the
                        // folder part and swapping the file name; an absolute link is replaced by
                        // the new path relative to the target folder with forward slashes.
                        if (_convertingDocuments != null && _convertingDocuments.ContainsKey(path.ToLower()))
                        {
                            string new_doc_path = _convertingDocuments[path.ToLower()];
                            Uri newUri = new Uri(url, UriKind.RelativeOrAbsolute);

                            if (newUri.IsAbsoluteUri)
                            {
                                newUrl = FileWorks.GetRelativePath(new_doc_path, toPath).Replace('\\', '/');
                            }
                            else
                            {
                                string oldName = System.IO.Path.GetFileName(url);
                                string oldUri = url.Length > oldName.Length ? url.Remove(url.Length - oldName.Length) : "";
                                newUrl = oldUri + Path.GetFileName(new_doc_path);
                            }
                        }
                        else
                        {
                            newUrl = _forVariables ? path : NormalizePath(path, copyToMedia, false);
                        }
                        newUrl += pathPostfix;

                        // The attribute is written only when the URL really changed.
                        if (url != newUrl)
                        {
                            element.SetAttribute(attributeName, newUrl);
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Returns false without Word. Word saves the source as HTML at the target path and is
        /// closed, then that file is converted to XHTML in place with a style map from the
        /// project's styles; the second step is skipped when Word's save failed.
        /// </summary>
        private bool PrepareWordDoc(D2HProject project)
        {
            if (!MSWordUtils.Installed)
                return false;
            
            MSWordUtils word = MSWordUtils.Create(_fromFileName, true, false);

            // 1. Word native HTML
            bool okWord = word.SaveForXHTMLConverting(_fromFileName, _toFileName);
            word.Close();

            // 2. Convert to XHTML
            return okWord && Tools.ConvertToXHTML(_toFileName, GetStylesString(project));
        }

        /// <summary>
        /// Builds the tab-separated style map for the XHTML conversion: two header lines, then one
        /// row per style. Without a project only five built-in character styles are listed; with
        /// one, each character and paragraph style.
        /// </summary>
        private string GetStylesString(D2HProject project)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DocToHelp style map\nVersion 1.0\n");
            // Row fields are name, name, HTML name, name, ID, built-in value and behavior, each
            // followed by a tab. Example: the first default row is "C1H Jump", "C1H Jump",
            // ".C1HJump", "C1H Jump", 1, 35, 3, then a tab and a newline.
            string def = "{0}\t{0}\t{1}\t{0}\t{2}\t{3}\t{4}\t\n";
            if (project == null)
            {
                // we need only character styles (so far)
                // <label or class>\t<htmlname or class >\t<tag or class>\t<source or class>\t<style id>\t<predefined>\t<defined>\t<xhtml node>
                sb.Append(string.Format(def, "C1H Jump",            ".C1HJump", 1,           35, 3));
                sb.Append(string.Format(def, "C1H Popup",           ".C1HPopup", 2,          36, 3));
                sb.Append(string.Format(def, "C1H Keyword Link",    ".C1HKeywordLink", 1,    39, 5));
                sb.Append(string.Format(def, "C1H Group Link",      ".C1HGroupLink", 1,      38, 4));
                sb.Append(string.Format(def, "C1H Index Invisible", ".C1HIndexInvisible", 1, 46, 11));
            }
            else
            {
                // get from project
                foreach (D2HStyle style in project.Styles)
                {
                    if (style.Type == StyleType.Character || style.Type == StyleType.Paragraph)
                        sb.Append(string.Format(def, style.Name, style.HtmlName, style.ID, style.BuiltIn, (int)style.Behavior));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Covers parts of tables, image maps, lists, objects and forms. This test runs before the
        /// class is removed, so such elements keep their class.
        /// </summary>
        private bool HotspotCannotBeConverted(XmlElement hotspot)
        {
            string hname = hotspot.Name.ToLower();

            return
                hname == "tbody" ||
                hname == "td" ||
                hname == "tfoot" ||
                hname == "th" ||
                hname == "thead" ||
                hname == "tr" ||
                hname == "col" ||
                hname == "colgroup" ||
                hname == "caption" ||
                // client-side imagemaps:
                hname == "map" ||
                hname == "area" ||
                // lists
                hname == "li" ||
                hname == "dd" ||
                hname == "dt" ||
                // objects
                hname == "param" ||
                // forms
                hname == "label" ||
                hname == "input" ||
                hname == "select" ||
                hname == "optgroup" ||
                hname == "option" ||
                hname == "textarea" ||
                hname == "fieldset" ||
                hname == "legend";

        }

        // Helpers
        private string NormalizePath(string fileName, bool copyToMedia, bool isWordEmbeddedPicture)
        {
            // Copies a file into the media folder when copyToMedia is set and it is a Word picture
            // or lies outside the project, then returns a URI relative to the target. If the
            // chosen media path equals the file itself, nothing is deleted and the original path
            // is used.
            if (copyToMedia)
            {
                if (isWordEmbeddedPicture ||
                    !FileWorks.IsPathWithinPath(fileName, _projectPath))
                {
                    string newPath = GetPathRelativeFileName(fileName);
                    if (newPath != fileName)
                    {
                        if (isWordEmbeddedPicture)
                            FileWorks.RemoveFile(fileName);
                        return FileWorks.GetUriFromPath(_toFileName, newPath);
                    }
                }
            }
            return FileWorks.GetUriFromPath(_toFileName, fileName);
        }        

        /// <summary>
        /// Caches per URL: true when the URL, resolved against the target file, names an existing
        /// file inside the project with the same content as the source file; CorrectPathByAttribute
        /// then leaves the link alone.
        /// </summary>
        private bool IsInnerLinkedFile(string uri, string sourceFileName)
        {
            // determine that current file idesnot project linked file - if it's our file, leave attributes in peace
            if (_checkedLinkedFiles.ContainsKey(uri))
                return (bool)_checkedLinkedFiles[uri];

            string destFile = FileWorks.GetPathFromUri(_toFileName, uri);
            bool fileStored = File.Exists(destFile) && FileWorks.IsPathWithinPath(destFile, _projectPath) && FileWorks.CompareFiles(destFile, sourceFileName);
            _checkedLinkedFiles[uri] = fileStored;
            return fileStored;
        }

        // path
        public string GetPathRelativeFileName(string fileName)
        {
            // Copies only when no identical file is already in the media folder, creating the
            // folder first if needed; returns the chosen media path either way.
            bool isNewFile;
            string result = TryFindPathRelativeFileName(fileName, out isNewFile);
            if (isNewFile)
            {
                if (!Directory.Exists(_mediaPath))
                    Directory.CreateDirectory(_mediaPath);
                File.Copy(fileName, result);
            }
            return result;
        }

        /// <summary>
        /// Returns a media file with the same content whose name starts with the base name and has
        /// the same extension, setting isNewFile false. Otherwise returns a free name: the plain
        /// name when nothing similar exists, or a numbered name after the highest sorted match.
        /// Example: with "pic_004.png" highest, "pic.png" gives "pic_005.png".
        /// </summary>
        private string TryFindPathRelativeFileName(string fileName, out bool isNewFile)
        {
            isNewFile = true;
            string name = Path.GetFileNameWithoutExtension(fileName);
            string ext = Path.GetExtension(fileName);
            string newName = null;

            int currentNumber = 0;
            // Word clipboard pictures all search under the bare prefix, so pictures from different
            // documents are compared with each other; the default new name is then
            // "clip_image_001" plus the extension.
            if (name.StartsWith(WordClipboardImagePrefix) && name.Length > WordClipboardImagePrefix.Length && int.TryParse(name.Substring(WordClipboardImagePrefix.Length + 1), out currentNumber))
            {
                // the first image in the Word clipboard is not numbered, so we should consider unnumbered "clip_image" names too
                name = WordClipboardImagePrefix;
                newName = Path.Combine(_mediaPath, name + "_001" + ext);
            }
            else
            {
                newName = Path.Combine(_mediaPath, name + ext);
            }

            // Without a media folder the first candidate is free; GetPathRelativeFileName creates
            // the folder.
            if (!Directory.Exists(_mediaPath))
                return newName;

            // Currently _mediaPath and folder always differ because folder is always located in subfolder of _mediaPath

            List<string> names = new List<string>(Directory.GetFiles(_mediaPath, name + "*" + ext, SearchOption.TopDirectoryOnly));
            if (names.Count == 0)
                return newName;
            // Names are sorted as strings; the three-digit padding keeps numbered names in numeric
            // order up to 999.
            names.Sort();
            foreach (string anyName in names)
            {
                if (FileWorks.CompareFiles(fileName, anyName))
                {
                    isNewFile = false;
                    return anyName;
                }
            }

            string lastName = names[names.Count - 1];
            string nameOnly = Path.GetFileNameWithoutExtension(lastName);
            int index = nameOnly.LastIndexOf('_');
            newName = Path.Combine(_mediaPath, nameOnly + "_001" + ext);
            // A name with no '_', or ending in '_', gets "_001" appended. Example: last name "pic"
            // gives "pic_001".
            if (index < 0 || index == nameOnly.Length - 1)
                return newName;

            string mainName = nameOnly.Substring(0, index + 1);
            string lastNum = nameOnly.Substring(index + 1);
            int newIndex;
            if (int.TryParse(lastNum, out newIndex))
            {
                // another image
                newIndex++;
                string newLastName = Path.Combine(_mediaPath, mainName + newIndex.ToString("D3") + ext);
                // If the next number is taken, "_001" is appended to the last name instead.
                // Example: "pic_004" with "pic_005" present gives "pic_004_001".
                if (File.Exists(newLastName))
                    return newName;
                return newLastName;
            }

            return newName;
        }

        // Constants
        private static readonly List<string> Paragraphs = new List<string>(Common.ParagraphXHTMLElements);
        /// <summary>
        /// Bookmark names are split at every underscore, so the prefix itself yields two fields
        /// before the data.
        /// </summary>
        private static readonly char[] ListAnchorSeparator = new char[] {'_'};

        /// <summary>
        /// Matches any element whose name attribute starts with the list bookmark prefix; the
        /// leading "//" searches the whole document from any context node.
        /// </summary>
        private static readonly string XPathListBookmarks =
            string.Format("//*[starts-with(attribute::name, \"{0}\")]", WordListBookmarkPrefix);
        /// <summary>
        /// Matches elements whose class is exactly the list marker value.
        /// </summary>
        private static readonly string XPathListMarkers =
            string.Format("//*[attribute::class = \"{0}\"]", WordListMarkerAttribute);

        /// <summary>
        /// Settings read from one list bookmark; Level is lowered in place while
        /// ConvertParagraphToList adds wrapper lists.
        /// </summary>
        class ListData
        {
            internal int ID;
            internal int Type;
            internal int Level;
            internal int Continue;
            internal int NumberStyle;
            internal bool KeepLocalFormatting;
            internal bool ParagraphBelongsToList;
        }
        
        // Word
        private const string WordClipboardImagePrefix = "clip_image";

        // Word list bookmarks
        private const string WordListMarkerAttribute = "_D2HListMarker_";
        private const string WordListLevelAttribute = "_d2hlistlevel";
        private const string WordListProcessedAttribute = "_d2hlistprocessed";
        private const string WordListBookmarkPrefix = "_D2HList";
        
        /// <summary>
        /// Value of the ninth bookmark field that marks a continuation paragraph.
        /// </summary>
        private const string WordListContinue = "ListContinue";

        private const int wdListPictureBullet = 6;

        /// <summary>
        /// ID of the list whose first paragraph was handled last, or -1 before any; a level-1
        /// paragraph with a different ID starts a new list.
        /// </summary>
        private int _currentListID;
        /// <summary>
        /// Stack of open lists, index i holding the list for level i+1; trimmed by ResetLevels and
        /// rebuilt by SetListLevels.
        /// </summary>
        private List<XmlNode> _listsByLevels;
        /// <summary>
        /// Paragraphs already turned into list items, used as a set (values are null).
        /// </summary>
        private Hashtable _processedParagraphLists;

        /// <summary>
        /// The two bracketed placeholders are replaced with hotspot text in AddAttribute; titles
        /// starting with the prefix mark pieces of one hotspot that are merged and later stripped.
        /// </summary>
        private static class AttributeValues
        {
            internal static string ContextID = "[ContextID]";
            internal static string ContentsTitle = "[ContentsTitle]";
            internal static string TempD2HMLIDPrefix = "c1-d2hml-id-";
        }

        /// <summary>
        /// Element and attribute names read from the style map file in MapStyles.
        /// </summary>
        private static class MapValues
        {
            internal static string StyleNode = "mapping";
            internal static string FromStyle = "word-style";
            internal static string ToStyle = "html-style";
        }

		//
		// Word
		//
		private enum wdListAttr
		{
			/// <summary>
			/// Values compared with the bookmark's number-style field in SetListItemAppearance.
			/// </summary>
			wdListNumberStyleUppercaseRoman = 1,
			wdListNumberStyleLowercaseRoman = 2,
			wdListNumberStyleUppercaseLetter = 3,
			wdListNumberStyleLowercaseLetter = 4,
			WdListNumberStyleNone = 255
		}
		/// <summary>
		/// Values compared with the bookmark's list-type field; 2 and 6 make bullet lists, the
		/// other four ordered lists.
		/// </summary>
		private enum LPTypes
		{
			wdListListNumOnly = 1,
			wdListBullet = 2,
			wdListSimpleNumbering = 3,
			wdListOutlineNumbering = 4,
			wdListMixedNumbering = 5,
			wdListPictureBullet = 6
		}
		/// <summary>
		/// Only wdResetList is tested: with it, a numbered paragraph starts a new list and a bullet
		/// paragraph continues only when nothing lies in between.
		/// </summary>
		private enum WdContinue
		{
			wdContinueDisabled = 0,
			wdResetList = 1,
			wdContinueList = 2
		}
    }


}
