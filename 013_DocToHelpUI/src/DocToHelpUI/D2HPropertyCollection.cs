using System;
using System.Data;
using System.Windows.Forms;
using C1.Util.IO;
using System.Collections.Generic;
using System.Xml;

namespace DocToHelpUI
{
    ///<summary>
    /// Stores key-value pair. Can get/set property using typed accessors.
	///</summary>
    public class D2HProperty : DataRowWrapper
    {
        ///<summary>
        /// Creates new instance of the <see cref="D2HProperty"/> class.
		///</summary>
        public D2HProperty()
        {
        }

        ///<summary>
        /// Creates new instance of the <see cref="D2HProperty"/> class based on identified data row.
		///</summary>
        ///<param name="dr">The data row containing this property.</param>
        public D2HProperty(SmartDataRow dr): base(dr)
        {
        }
        /// <summary>
        /// Specifies a property name.
        /// </summary>
        public string Name
        {
            get { return (string)GetValue("name"); }
        }
        /// <summary>
        /// This property contains a string value.
        /// </summary>
        public string StringValue
        {
            get { return (string)GetValue("value"); }
            set { SetValue("value", value); }
        }
        /// <summary>
        /// This property contains a int value.
        /// </summary>
        public int IntValue
        {
            // Integer values share the "id" column and read as 0 when the field is empty.
            get { return (int)GetValue("id", 0); }
            set { SetValue("id", value); }
        }
        /// <summary>
        /// Sets value of the field.
        /// </summary>
        /// <param name="value">New value to store.</param>
        /// <param name="setDirty">If true this item is to be considered as modified.</param>
        public void SetValue(int value, bool setDirty)
        {
            SetValue("id", value, setDirty);
        }
        /// <summary>
        /// Sets value of the field.
        /// </summary>
        /// <param name="value">New value to store.</param>
        /// <param name="setDirty">If true this item is to be considered as modified.</param>
        public void SetValue(string value, bool setDirty)
        {
            SetValue("value", value, setDirty);
        }
        public override string ToString()
        {
            return Name;
        }
    }
    ///<summary>
    /// <para>Collection of D2HProperty items.</para>
    /// <para>This collection is often referred to as <c>Properties</c> or <c>Project.D.Properties</c></para>
	///</summary>
	[D2HExportClassAttribute("properties", CollectionFlag= ExportImportCollections.ProjectProperties)]
    public class D2HPropertyCollection : D2HCollection<D2HProperty>
    {
        public D2HPropertyCollection(D2HProject project) : base(project, "properties", false)
        {
        }
        /// <summary>
        /// Specifies a Target that was last time processed by user(active target).
        /// </summary>
        [D2HExportAttribute(ExportMode.Internal)]
        public D2HTarget ActiveTarget
        {
            get
            {
                // The ID lives in the integer "id" column of the "lasttarget" row. When the row is
                // absent, 0 is looked up.
                int id = GetPropertyValue("lasttarget", 0);
                return _project.Targets.Find(id);
            }
            set
            {
                // Assigning the current target again is a no-op. Any other value must be non-null,
                // because its ID is read. The write passes setDirty false, so changing the active
                // target alone does not mark the item as modified.
                if (value != ActiveTarget)
                {
                    SetPropertyValue("lasttarget", value.ID, false);
                }
            }
        }
        /// <summary>
        /// Specifies unique ID of the project.
        /// </summary>
        public string ProjectID
        {
            get
            {
                return GetPropertyValue("id", "");
            }
        }
        /// <summary>
        /// This value indicates whether it is necessary to generate Table of Content file for Target.
        /// </summary>
        public bool GetCustomToc(D2HTarget target)
        {
            // A null target is looked up under ID 0. The result is true for any non-zero stored
            // value.
            int value = _project.Extenders.GetValue("targets", "TOCEdited", target != null ? target.ID : 0, 0, 0);
            return value != 0;
        }
        /// <summary>
        /// If this value is set it forces to create custom Table of Content file for Target.
        /// </summary>
        public void SetCustomToc(D2HTarget target, bool value)
        {
            // True is written as 1 here, unlike the -1 used for project-wide booleans. The getter
            // accepts either because it only tests for non-zero.
            _project.Extenders.SetValue("targets", "TOCEdited", target != null ? target.ID : 0, 0, value ? 1 : 0, 0);
        }
        /// <summary>
        /// Specifies a type of documents that are imported into project Content.
        /// </summary>
        [D2HExportAttribute(ExportMode.Internal)]
        public ProjectDocumentType DocumentsType
        {
            get { return (ProjectDocumentType)GetExtenderValue("documenttype", DefaultValues.ProjectDocumentTypes); }
            set { SetExtenderValue("documenttype", (int)value, DefaultValues.ProjectDocumentTypes); }
        }
        /// <summary>
        /// Specifies a location of source DOC files.
        /// </summary>
        public string DocumentSourceFolder
        {
            get { return GetExtenderValue("documentsourcefolder", DefaultValues.DocumentSourceFolder); }
            set { SetExtenderValue("documentsourcefolder", value, DefaultValues.DocumentSourceFolder); }
        }
        /// <summary>
        /// Specifies a location of custom handmade TOC xml files.
        /// </summary>
        public string XmlSourceFolder
        {
            get { return GetExtenderValue("xmlsourcefolder", DefaultValues.XmlSourceFolder); }
            set { SetExtenderValue("xmlsourcefolder", value, DefaultValues.XmlSourceFolder); }
        }
        /// <summary>
        /// Specifies a location of media (graphics, movies, etc) files.
        /// </summary>
        public string MediaSourceFolder
        {
            get { return GetExtenderValue("mediasourcefolder", DefaultValues.MediaSourceFolder); }
            set { SetExtenderValue("mediasourcefolder", value, DefaultValues.MediaSourceFolder); }
        }
        /// <summary>
        /// Specifies a Style Sheet that is to be used for shaping new help content.
        /// </summary>
        [D2HExportAttribute(ErrorMessage= "sImportErrorDefaultStyleSheet")]
        public D2HDocument DefaultStyleSheet
        {
            get
            {
                int id = GetExtenderValue("htmldefaultcss", 0);
                return _project.StyleSheets.Find(id);
            }
            // Clearing the style sheet stores 0, and the getter then looks up ID 0.
            set { SetExtenderValue("htmldefaultcss", value != null ? value.ID : 0, 0); }
        }
        /// <summary>
        /// Specifies a document that is to be used as a Template.
        /// </summary>
        [D2HExportAttribute(ErrorMessage= "sImportErrorDefaultTemplate")]
        public D2HDocument DefaultTemplate
        {
            get
            {
                int id = GetExtenderValue("defaulttemplate", 0);
                return _project.Templates.Find(id);
            }
            set { SetExtenderValue("defaulttemplate", value != null ? value.ID : 0, 0); }
        }
        /// <summary>
        /// Specifies a document that is to be used as a Glossary source.
        /// </summary>
        [D2HExportAttribute(ExportMode.None)]
        public D2HDocument Glossary
        {
            get
            {
                int id = GetExtenderValue("glossary", 0);
                return _project.Documents.Find(id);
            }
            set { SetExtenderValue("glossary", value != null ? value.ID : 0, 0); }
        }
        /// <summary>
        /// Specifies that the current content of a glossary is controlled by a project author.
        /// </summary>
        public bool IsAuthorGlossary
        {
            get
            {
                // The -1 item ID refers to the project-level glossary entry.
                return _project.Extenders.IsAuthorItem("project", "glossary", -1, 0);
            }
        }
        /// <summary>
        /// Specifies the behavour of URL fields embedded in content.
        /// </summary>
        public UrlMode UrlMode
        {
            get { return (UrlMode)GetExtenderValue("urlmode", 1); }
            set { SetExtenderValue("urlmode", (int)value, 1); }
        }
        /// <summary>
        /// Specifies opening page of help.
        /// </summary>
        public string OnPage
        {
            get { return GetExtenderValue("onpage", DefaultValues.OnPage); }
            set { SetExtenderValue("onpage", value, DefaultValues.OnPage); }
        }
        /// <summary>
        /// Specifies whether main and sub ToCs are to be saved in the independant Topic files.
        /// </summary>
        public bool ModularHub
        {
            get { return GetExtenderValue("modularhub", DefaultValues.ModularHub); }
            set { SetExtenderValue("modularhub", value, DefaultValues.ModularHub); }
        }
        /// <summary>
        /// Specifies whether text copied from original document(such as numbered list) is to be included in Help topic.
        /// </summary>
        public bool KeepOutlineNumbers
        {
            get { return GetExtenderValue("keepoutlinenumbers", DefaultValues.KeepOutlineNumbers); }
            set { SetExtenderValue("keepoutlinenumbers", value, DefaultValues.KeepOutlineNumbers); }
        }
        /// <summary>
        /// Specifies whether a page-break style that is set in original document is recognized as page-break in new help content.
        /// </summary>
        public bool KeepPageBreaks
        {
            get { return GetExtenderValue("keeppagebreaks", DefaultValues.KeepPageBreaks); }
            set { SetExtenderValue("keeppagebreaks", value, DefaultValues.KeepPageBreaks); }
        }
        /// <summary>
        /// Specifies that Left indent is to be recalculated to align with required Start indent of the paragraph.
        /// </summary>
        public bool AdjustLeftIndent
        {
            get { return GetExtenderValue("adjustleftindent", DefaultValues.AdjustLeftIndent); }
            set { SetExtenderValue("adjustleftindent", value, DefaultValues.AdjustLeftIndent); }
        }
        /// <summary>
        /// Specifies whether text popups are enabled or not.
        /// </summary>
        public bool TextPopups
        {
            get { return GetExtenderValue("textpopups", DefaultValues.TextPopups); }
            set { SetExtenderValue("textpopups", value, DefaultValues.TextPopups); }
        }
        /// <summary>
        /// Specifies a starting number for topic number with context identifier.
        /// </summary>
        public int MapNumberOffset
        {
            get { return GetExtenderValue("mapnumberoffset", DefaultValues.MapNumberOffset); }
            // Negative offsets are clamped, so setting -5 stores 0.
            set { SetExtenderValue("mapnumberoffset", Math.Max(value, 0), DefaultValues.MapNumberOffset); }
        }
        /// <summary>
        /// Specifies whether context IDs are generated automatically for topic type and outline paragraph styles.
        /// </summary>
        [D2HExportAttribute(ExportMode.None)]
        public CheckState AutoContextIds
        {
            get
            {
                int checkCount = 0;
                int uncheckCount = 0;
                foreach (D2HStyle style in Project.Styles)
                {
                    // Only topic-type styles, and outline or mid-topic paragraph styles without
                    // their own topic type, are counted. The setter below must select exactly the
                    // same styles, or a Checked/Unchecked set could read back as Indeterminate.
                    if (style.Type == StyleType.TopicType || (style.Type == StyleType.Paragraph && style.TopicType == null && (style.IsOutline || style.MidTopic)))
                    {
                        if (style.AutoContextId)
                        {
                            ++checkCount;
                        }
                        else
                        {
                            ++uncheckCount;
                        }
                    }
                }
                // If no style qualifies, both counts stay 0 and the result is Indeterminate, not
                // Unchecked.
                if (checkCount > 0 && uncheckCount == 0)
                {
                    return CheckState.Checked;
                }
                if (uncheckCount > 0 && checkCount == 0)
                {
                    return CheckState.Unchecked;
                }
                return CheckState.Indeterminate;
            }
            set
            {
                // Indeterminate cannot be applied to individual styles, so setting it leaves every
                // style as it is.
                if (value == CheckState.Indeterminate)
                {
                    return;
                }
                foreach (D2HStyle style in Project.Styles)
                {
                    switch (style.Type)
                    {
                        case StyleType.Paragraph:
                            // This filter mirrors the getter's paragraph condition. Paragraph
                            // styles that already have a topic type are left alone.
                            if (style.TopicType == null && (style.IsOutline || style.MidTopic))
                            {
                                style.AutoContextId = (value == CheckState.Checked);
                            }
                        break;
                        case StyleType.TopicType: 
                            style.AutoContextId = (value == CheckState.Checked);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// If True indicates that the project was imported from multiauthored project.
        /// </summary>
        [D2HExportAttribute(ExportMode.Internal)]
        public bool IsMultiAuthor
        {
            get 
            {
                // Only the existence of the "MultiAuthor" row matters here; its stored value is
                // never read.
                D2HProperty prop = GetProperty("MultiAuthor", false);
                return prop != null;
            }
            set 
            {
                if (value)
                {
                    // Creating the row is enough to set the flag. Calling this again finds the
                    // existing row, so no duplicate is added.
                    GetProperty("MultiAuthor", true);
                }
                else
                {
                    D2HProperty prop = GetProperty("MultiAuthor", false);
                    if (prop != null)
                    {
                        // Deleting the row is the only way to clear the flag.
                        prop.Delete();
                    }
                }
            }
        }
        /// <summary>
        /// Creates special property named "Timestamp" that describes the current version of the project. 
        /// This property is to be used to control synchronization of multiauthored projects.
        /// </summary>
        public int IncrementTimestamp()
        {
            // The row is created on first use, so the first call reads the default 0 and returns
            // 1. Each later call returns one more than the stored value, e.g. 4 becomes 5.
            D2HProperty prop = GetProperty("Timestamp", true);
            int value = prop.IntValue;
            // The pre-increment makes the returned value equal to the newly stored value, not the
            // old one.
            prop.IntValue = ++value;
            return value;
        }
        /// <summary>
        /// Returns array of folders containg source files and the returned information is related to files
        /// of the specified coument type. Any folder that doesn't exists is eliminated from returned results.
        /// </summary>
        /// <returns>Array of valid absolute folders</returns>
        public string[] GetSourceFolders()
        {
            return GetSourceFolders((DocumentType)(-1));
        }
        /// <summary>
        /// Returns array of folders containg source files and the returned information is related to files
        /// of the specified coument type. Any folder that doesn't exists is eliminated from returned results.
        /// </summary>
        /// <returns>Array of valid absolute folders</returns>
        public string[] GetSourceFolders(DocumentType type)
        {
            return GetSourceFolders(type, true);
        }
        /// <summary>
        /// Returns array of folders containing source files and the returned information is related to files
        /// of the specified document type. Any folder that doesn't exist can be eliminated from returned results.
        /// </summary>
        /// <param name="type">Document type</param>
        /// <param name="ExistentFoldersOnly">If specified as true it eliminates the folders that don't exist</param>
        /// <returns>Array of valid absolute folders</returns>
        public string[] GetSourceFolders(DocumentType type, bool ExistentFoldersOnly)
        {
            // The validator is prepared before any delimited value is split.
            List<string> folders = new List<string>();
            FolderValidator validator = new FolderValidator(_project);
            validator.Prepare();

            switch (type)
            {
                case DocumentType.Doc:
                case DocumentType.Rtf:
                case DocumentType.Html:
                case DocumentType.DocX:
                case DocumentType.DocM:
                case DocumentType.XHtml:
                    // Each setting may hold several delimited folders, and the validator splits
                    // them into separate entries.
                    folders.AddRange(validator.FillArrayByDelimitedValue(DocumentSourceFolder));
                    break;
                case DocumentType.Pluggable:
                    folders.AddRange(validator.FillArrayByDelimitedValue(XmlSourceFolder));
                    break;
                case DocumentType.Media:
                    folders.AddRange(validator.FillArrayByDelimitedValue(MediaSourceFolder));
                    break;
                // Unknown collects every source folder. The order is document, XML, media, then
                // the two style sheet folders; with nesting removal, earlier folders win.
                case DocumentType.Unknown:
                    folders.AddRange(validator.FillArrayByDelimitedValue(DocumentSourceFolder));
                    folders.AddRange(validator.FillArrayByDelimitedValue(XmlSourceFolder));
                    folders.AddRange(validator.FillArrayByDelimitedValue(MediaSourceFolder));
                    // The style sheet folders are added as single paths, not split as delimited
                    // values. They are included only for Unknown.
                    folders.Add(C1.D2HGlobals.Folders.CSSFiles);
                    folders.Add(C1.D2HGlobals.Folders.DefaultCSSFiles);
                    break;
            }

            List<string> result = new List<string>();
            foreach (string folder in folders)
            {
                // Empty entries, for example from consecutive delimiters, are skipped before path
                // handling.
                if (!String.IsNullOrEmpty(folder))
                {
                    string abs = null;
                    if (System.IO.Path.IsPathRooted(folder))
                    {
                        abs = folder;
                    }
                    else
                    {
                        // Relative entries are resolved against the project folder, so "Media"
                        // becomes the project folder plus "\Media".
                        abs = System.IO.Path.Combine(_project.Folder, folder);
                    }
                    // The existence test uses the resolved absolute path, not the raw setting.
                    if (!ExistentFoldersOnly || System.IO.Directory.Exists(abs))
                    {
                        try
                        {
                            // Converting through Uri normalizes the path form before the nesting
                            // check.
                            abs = new Uri(abs).LocalPath;
                        }
                        catch
                        {
                            // When Uri cannot parse the path, the folder is dropped only in
                            // existent-only mode. Otherwise the unconverted absolute path is kept.
                            if (ExistentFoldersOnly)
                            {
                                continue;
                            }
                        }
                        // In existent-only mode, a folder that contains or lies inside one already
                        // kept is skipped. With "C:\A" kept, both "C:\A\B" and "C:\" are dropped.
                        // Without that mode, duplicates and nested folders are all returned.
                        if (!ExistentFoldersOnly || !IsInsidePath(abs, result))
                        {
                            result.Add(abs);
                        }
                    }
                }
            }

            // The result is always a new array, and it is empty when nothing qualifies.
            string[] folderArray = new string[result.Count];
            result.CopyTo(folderArray);
            return folderArray;
        }

        protected override bool TeamSupport
        {
            // Project properties opt out of team support.
            get { return false; }
        }

        public override ExportImportCollections GetCollectionFlag(D2HImporter importer)
        {
            XmlNode node = importer.NodeByName(importer.Root, D2HExporter.CreateElementName(GetType()));
            // If the import file has no element for this collection, the import reports None so
            // properties are not imported. Otherwise it reports the flag declared on the class
            // attribute.
            if (node == null) return ExportImportCollections.None;
            return D2HExporter.GetCollectionFlag(GetType());
        }

        public override ExportImportCollections GetCollectionFlag()
        {
            return D2HExporter.GetCollectionFlag(GetType());
        }

        public D2HProperty Find(string name)
        {
            return FindByName(name);
        }

        public override D2HProperty FindByName(string name)
        {
            return Find("[name]='{0}'", name);
        }

        private D2HProperty GetProperty(string propertyName, bool create)
        {
            // A row created here has only its name set. It is wrapped before it is added to the
            // table, so the caller receives a wrapper over the row that was just added.
            D2HProperty result = Find(propertyName);
            if (result == null && create)
            {
                SmartDataRow dr = NewRow();
                dr["name"] = propertyName;
                result = new D2HProperty(dr);
                _dt.Rows.Add(dr);
            }
            return result;
        }

        private int GetPropertyValue(string propertyName, int defaultValue)
        {
            D2HProperty result = Find(propertyName);
            // When the property row is missing, the caller's default is returned without creating
            // a row.
            return result != null ? result.IntValue : defaultValue;
        }

        private string GetPropertyValue(string propertyName, string defaultValue)
        {
            D2HProperty result = Find(propertyName);
            return result != null ? result.StringValue : defaultValue;
        }

        private void SetPropertyValue(string propertyName, int value, bool setDirty)
        {
            // Setting a value creates the property row when it does not yet exist.
            D2HProperty prop = GetProperty(propertyName, true);
            prop.SetValue(value, setDirty);
        }

        private int GetExtenderValue(string propertyName, int defaultValue)
        {
            // The "project" scope with item ID -1 addresses project-wide extender values.
            // Per-target values, such as TOCEdited, use the "targets" scope with a real ID
            // instead.
            return _project.Extenders.GetValue("project", propertyName, -1, defaultValue);
        }

        private bool GetExtenderValue(string propertyName, bool defaultValue)
        {
            // Booleans are stored as integers: true is written as -1 and false as 0. On read, any
            // non-zero value counts as true, so a stored 1 also reads back as true.
            int intdef = defaultValue ? -1 : 0;
            int exten = _project.Extenders.GetValue("project", propertyName, -1, intdef);
            return exten != 0;
        }

        private string GetExtenderValue(string propertyName, string defaultValue)
        {
            return _project.Extenders.GetValue("project", propertyName, -1, defaultValue);
        }

        private bool SetExtenderValue(string propertyName, int value, int defaultValue)
        {
            return _project.Extenders.SetValue("project", propertyName, -1, value, defaultValue);
        }

        private bool SetExtenderValue(string propertyName, bool value, bool defaultValue)
        {
            // This must use the same -1/0 encoding as the bool getter. The default is encoded the
            // same way, so both sides of the comparison in SetValue use one scheme.
            return _project.Extenders.SetValue("project", propertyName, -1, value ? -1 : 0, defaultValue ? -1 : 0);
        }
                
        private bool SetExtenderValue(string propertyName, string value, string defaultValue)
        {
            return _project.Extenders.SetValue("project", propertyName, -1, value, defaultValue);
        }


        private bool IsInsidePath(string path, List<string> folders)
        {
            foreach (string folder in folders)
            {
                // Containment is tested in both directions, so either a parent or a child of an
                // already kept folder counts as overlapping.
                if (C1.Util.IO.IO.IsInsideDirectory(folder, path))
                {
                    return true;
                }
                if (C1.Util.IO.IO.IsInsideDirectory(path, folder))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
