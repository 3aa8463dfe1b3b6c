/*
 * Loads a schema-validated XML export of project settings into a D2HProject. Static
 * SettingsFromXml entry points build an importer, and ImportFromXml loads the XML, optionally
 * clears the project, then calls FromXmlRoot on each project collection in a fixed order. Those
 * collections call back into FromXml, which fills each object property by property through
 * reflection and TypeConverters. D2HConverter subclasses receive the importer so they can turn
 * names into objects of the project being filled. Problems are collected as messages rather than
 * thrown, and an import succeeds only when none were collected. CopyProject moves settings between
 * two projects through an in-memory export.
 */
using C1.Util;
using C1.Win.C1DynamicHelp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

namespace DocToHelpUI {
    public class D2HImporter {
        /// <summary>
        /// Messages gathered during one import. They are cleared at the start of ImportFromXml and
        /// handed to callers of the static entry points.
        /// </summary>
        private List<string> _errors = new List<string>();
        private D2HProject _project;
        private XmlDocument _doc;
        private XmlNode _root;
        private string _sourceProjectFileName;
        private string _xmlFileName;
        private Stream _xmlStream;
        private ExportImportMode _importMode;
        private ExportImportCollections _collectionFlags;
        private XmlNamespaceManager _nsmngr;
        private bool _clearProject;
        /// <summary>
        /// When false, FromXml reports neither missing files nor unresolved names. ImportFromXml
        /// turns it off during the first Targets pass.
        /// </summary>
        private bool _writeObjectNoFoundErrors = true;
        /// <summary>
        /// D2HDocumentConverter maps names through this table before searching. It is cleared at
        /// the start of each import.
        /// </summary>
        private Dictionary<string, string> _templatesDict = new Dictionary<string, string>();
        /// <summary>
        /// Set to each target in turn while target attributes are cleared or imported.
        /// </summary>
        internal D2HTarget CurrentTarget;
        /// <summary>
        /// True only during the first Styles pass in ImportFromXml, which imports the topic-type
        /// CSS styles.
        /// </summary>
        internal bool ImportingTopicType = false;

        #region post import actions support
        /// <summary>
        /// Holds a delegate and its arguments until ImportFromXml runs all such actions. That
        /// happens after the settings and documents are imported. Calling it uses DynamicInvoke, so
        /// an exception thrown inside reaches ImportFromXml's catch, where the import is rolled
        /// back.
        /// </summary>
        class PostImportAction
        {
            private Delegate m_delegate;
            private object[] m_arguments;
            public PostImportAction(Delegate del, params object[] arguments)
            {
                m_delegate = del;
                m_arguments = arguments;
            }
            public void DoIt()
            {
                m_delegate.DynamicInvoke(m_arguments);
            }
        }

        private List<PostImportAction> m_PostActions = new List<PostImportAction>();
        #endregion

        /// <summary>
        /// Set to true when ImportFromXml clears the project before importing.
        /// </summary>
        internal bool IgnoreIOErrors = false;

        public XmlNode Root { get { return _root; } }      
        public string SourceProjectFileName { get { return _sourceProjectFileName; } }
        /// <summary>
        /// The folder that relative file values are resolved against when a property is marked
        /// CopyFile.
        /// </summary>
        public string SourceProjectFolder { get { return Path.GetDirectoryName(_sourceProjectFileName); } }
        public D2HProject Project { get { return _project; } }
        public ExportImportMode ImportMode { get { return _importMode; } }
        public ExportImportCollections CollectionFlags { get { return _collectionFlags; } }
        public bool ClearProject { get { return _clearProject; } }
        public Dictionary<string, string> TemplatesDict { get { return _templatesDict; } }
               
        /// <summary>
        /// Works in two stages. First, an array-marked property is filled: CustomImport stops here
        /// entirely. Otherwise the item element name defaults to the property name with a
        /// lower-case first letter, and a D2HCollection property gets its own FromXml called with
        /// this importer and the array node. Second, a writable property receives a scalar value
        /// read from a child element or an attribute. The value is converted by the property type's
        /// TypeConverter. Failures become messages in _errors.
        /// </summary>
        public void FromXml(object component, PropertyDescriptor property, XmlNode node) {
            //impoprt collection
            string value = null;
            D2HExportAsArrayAttribute arrayAttr = (D2HExportAsArrayAttribute)property.Attributes[typeof(D2HExportAsArrayAttribute)];
            if (arrayAttr != null) {
                if (arrayAttr.CustomImport)
                    return ;
                XmlNode arrayNode = NodeByName(node, arrayAttr.ElementName);
                if (arrayNode != null) {
                    string itemElementName = arrayAttr.ItemElementName;
                    if (string.IsNullOrEmpty(itemElementName))
                        itemElementName = D2HExporter.ToLowerFirstChar(property.Name);
                    Type itemType = null;
                    MethodInfo mInfo = null;
                    object collection = null;
                    if (!arrayAttr.IsFake) {
                        // Takes the item type from the first IEnumerable<T> interface the property
                        // type implements.
                        foreach (Type type in property.PropertyType.GetInterfaces()) {
                            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)) {
                                itemType = type.GetGenericArguments()[0];
                                break;
                            }
                        }
                        collection = property.GetValue(component);
                        if (typeof(D2HCollection<>).MakeGenericType(itemType).IsAssignableFrom(property.PropertyType)) {
                            mInfo = property.PropertyType.GetMethod("FromXml");
                        } else {
                            foreach (MethodInfo m in property.PropertyType.GetMethods()) {
                                if (m.Name == "Add" && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsAssignableFrom(itemType)) {
                                    break;
                                }
                            }

                        }
                    }
                    // Empty array elements are skipped, so an existing collection is left
                    // untouched when the export holds no items; a fake array is read as a scalar below.
                    if (arrayNode.ChildNodes.Count > 0 && mInfo != null)
                        mInfo.Invoke(collection, new object[] { this, arrayNode });
                }
            }
            // Read-only properties, such as the collections filled above, get no scalar value.
            if (property.IsReadOnly)
                return ;
            string propName = D2HExporter.CreatePropertyName(property);
            // A missing element or attribute leaves value null, so the property keeps its current
            // value.
            if (D2HExporter.IsElement(property)) {
                XmlNode element = NodeByName(node, propName);
                if (element != null)
                    value = element.InnerText;
            } else {
                XmlAttribute attr = node.Attributes[propName];
                if (attr != null)
                    value = attr.Value;
            }
            //scalar value
            if (value != null) {
                Type propType = property.PropertyType;
                D2HExportAttribute exportAttr = property.Attributes[typeof(D2HExportAttribute)] as D2HExportAttribute;
                try {
                    TypeConverter converter = TypeDescriptor.GetConverter(propType);
                    if (converter is D2HConverter)
                        (converter as D2HConverter).Importer = this;

                    if (converter.CanConvertFrom(typeof(string))) {
                        //handle copying of file
                        if (exportAttr != null && exportAttr.CopyFile && !string.IsNullOrEmpty(value)) {
                            string fileName = Path.Combine(SourceProjectFolder, value);
                            if (!File.Exists(fileName) && _writeObjectNoFoundErrors) {
                                AddError(string.Format(DocToHelpUI.Properties.Resources.ResourceManager.GetString(exportAttr.ErrorMessage), value, component.ToString()));
                            } else {
                                bool wasCopied = false;
                                value = FileWorks.CopyFileToProjectDir(_project.Folder, SourceProjectFolder, value, out wasCopied);
                                if (!wasCopied && _writeObjectNoFoundErrors) {
                                    AddError(string.Format(DocToHelpUI.Properties.Resources.sImportErrorCopyFile, SourceProjectFolder, value, _project.Folder, GetPropertyInfo(component, property)));
                                }
                            }
                        }
                        object obj = converter.ConvertFromString(value);
                        // A D2HConverter that returns null for non-empty text means the name was
                        // not found. The message comes from the attribute's resource key if one is
                        // given, otherwise a generic one, and the property is left unchanged. When
                        // reporting is off, the null is assigned instead.
                        if (_writeObjectNoFoundErrors && converter is D2HConverter && !string.IsNullOrEmpty(value) && obj == null) {
                            if (exportAttr != null && !string.IsNullOrEmpty(exportAttr.ErrorMessage)) {
                                AddError(string.Format(DocToHelpUI.Properties.Resources.ResourceManager.GetString(exportAttr.ErrorMessage), value, component.ToString()));
                            } else
                                AddError(string.Format(DocToHelpUI.Properties.Resources.sImportErrorObjectNotFound, value, GetPropertyInfo(component, property)));
                        } else
                            property.SetValue(component, obj);
                    } else {
                        AddError(string.Format(DocToHelpUI.Properties.Resources.sImportErrorCannotConvert, GetPropertyInfo(component, property)));
                    }
                } catch (PropertyReadOnlyException) {
                   
                } catch (Exception ex) {
                    // The message includes the type.property path, the raw text and the exception
                    // message. Import carries on with the next property.
                    AddError(string.Format(DocToHelpUI.Properties.Resources.sImportErrorException, GetPropertyInfo(component, property), value, ex.Message));
                }

            }
        }

        /// <summary>
        /// Imports properties in ascending D2HExportAttribute.PropertyOrder. Properties without the
        /// attribute get Int32.MaxValue and come last. For example, orders 2, none and 1 become 1,
        /// 2, none. Array.Sort is not stable, so properties with equal keys have no guaranteed
        /// order. Only properties that D2HExporter.CanExport accepts are read.
        /// </summary>
        public void FromXml(object component, XmlNode node) {
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(component);
            PropertyDescriptor[] arr = new PropertyDescriptor[properties.Count];
            properties.CopyTo(arr, 0);

            int[] keys = new int[properties.Count];
            for (int i = 0; i < properties.Count; i++) {
                D2HExportAttribute attr = properties[i].Attributes[typeof(D2HExportAttribute)] as D2HExportAttribute;
                if (attr != null) {
                    keys[i] = attr.PropertyOrder;
                } else
                    keys[i] = Int32.MaxValue;
            }

            Array.Sort(keys, arr);

            foreach (PropertyDescriptor property in arr) {
                if (D2HExporter.CanExport(property, null))
                    FromXml(component, property, node);
            }
        }
        
        public void AddError(string error) {
            _errors.Add(error);
        }

        /// <summary>
        /// With checkForDuplicate, a message equal to one already collected is not added again.
        /// </summary>
        public void AddError(string error, bool checkForDuplicate) {
            if (!checkForDuplicate || !_errors.Contains(error))
                AddError(error);
        }
                
        /// <summary>
        /// Empties the project before a clearing import, with some exceptions. Private scripts,
        /// private attributes and the main window are kept. A style is removed only when BuiltIn is
        /// 0 and it is non-private or of TopicType. The index loops advance only past kept items,
        /// because RemoveAt shifts later items down. Target attributes are cleared before Targets
        /// itself is cleared. Documents are deleted one by one through Delete, and change events
        /// are raised at the end.
        /// </summary>
        public void ClearCollections() {
            //clear attributes
            foreach (D2HTarget t in _project.Targets) {
                CurrentTarget = t;
                t.Attributes.Clear();
            }

            int ind = 0;
            //clear scripts
            while (ind < _project.Scripts.Count) {
                if (_project.Scripts[ind].Private)
                    ind++;
                else
                    _project.Scripts.RemoveAt(ind);
            }
            
            _project.Templates.Clear();
            _project.StyleSheets.Clear();
            //clear attributes
            ind = 0;
            while (ind < _project.Attributes.Count) {
                if (_project.Attributes[ind].IsPrivate)
                    ind++;
                else
                    _project.Attributes.RemoveAt(ind);
            }

            _project.Targets.Clear();
            
            //clear styles
            ind = 0;
            while (ind < _project.Styles.Count) {
                if (!_project.Styles[ind].Private || _project.Styles[ind].Type == StyleType.TopicType) {
                    if (_project.Styles[ind].BuiltIn == 0) {
                        _project.Styles.RemoveAt(ind);
                        continue;
                    }
                }
                ind++;
            }

            _project.Keywords.Clear();
            _project.Groups.Clear();
            
            //clear other windows
            ind = 0;
            while (ind < _project.Windows.Count) {
                if (_project.Windows[ind].IsMain)
                    ind++;
                else
                    _project.Windows.RemoveAt(ind);
            }
            _project.Variables.Clear();
            while (_project.Documents.Count>0)
            {
                _project.Documents.Delete(_project.Documents[0]);
            }
            _project.RaiseVariableDocsChanged();
            _project.RaiseDocumentsChanged();
        }

        public static bool SettingsFromXml(D2HProject project, string fileName, ExportImportCollections collectionFlags, string sourceProjectFileName, ref string[] errors) {
            return SettingsFromXml(project, fileName, collectionFlags, sourceProjectFileName, ref errors, false);
        }

        public static bool SettingsFromXml(D2HProject project, string fileName, ExportImportCollections collectionFlags, string sourceProjectFileName, ref string[] errors, bool clearCollections) {
            D2HImporter importer = new D2HImporter();
            importer._project = project;
            importer._xmlFileName = fileName;
            // Without a source project name, the XML file itself is the source (XML mode), so
            // copied files are resolved against its folder. With one, the mode is D2H.
            importer._sourceProjectFileName = String.IsNullOrEmpty(sourceProjectFileName) ? fileName : sourceProjectFileName;
            importer._importMode = String.IsNullOrEmpty(sourceProjectFileName) ? ExportImportMode.XML : ExportImportMode.D2H;
            importer._collectionFlags = collectionFlags;
            importer._clearProject = clearCollections;
            bool res = importer.ImportFromXml();
            errors = importer._errors.ToArray();
            return res;
        }

        public static bool SettingsFromXml(D2HProject project, Stream stream, ExportImportCollections collectionFlags, string sourceProjectFileName, ref string[] errors) {
            return SettingsFromXml(project, stream, collectionFlags, sourceProjectFileName, ref errors, false);
        }

        public static bool SettingsFromXml(D2HProject project, Stream stream, ExportImportCollections collectionFlags, string sourceProjectFileName, ref string[] errors, bool clearCollections) {
            D2HImporter importer = new D2HImporter();
            importer._project = project;
            importer._xmlStream = stream;
            // Unlike the file overload, the source name is not replaced by anything when it is
            // empty.
            importer._sourceProjectFileName = sourceProjectFileName;
            importer._importMode = String.IsNullOrEmpty(sourceProjectFileName) ? ExportImportMode.XML : ExportImportMode.D2H;
            importer._collectionFlags = collectionFlags;
            importer._clearProject = clearCollections;
            bool res = importer.ImportFromXml();
            errors = importer._errors.ToArray();
            return res;
        }

        /// <summary>
        /// Loads and validates the file, then ORs together the flags each collection reports for
        /// it. If loading fails, it returns None and fills errors.
        /// </summary>
        public static ExportImportCollections CheckForCollections(D2HProject project, string fileName, ref string[] errors) {
            D2HImporter importer = new D2HImporter();
            importer._project = project;
            importer._xmlFileName = fileName;
            if (!importer.LoadAndCheckXml()) {
                errors = importer._errors.ToArray();
                return ExportImportCollections.None;
            }
            return project.Attributes.GetCollectionFlag(importer)
                | project.Groups.GetCollectionFlag(importer)
                | project.Keywords.GetCollectionFlag(importer)
                | project.Properties.GetCollectionFlag(importer)
                | project.Scripts.GetCollectionFlag(importer)
                | project.Targets.GetCollectionFlag(importer)
                | project.Variables.GetCollectionFlag(importer)
                | project.Windows.GetCollectionFlag(importer)
                | project.Styles.GetCollectionFlag(importer)
                | D2HDocumentCollection.GetCollectionFlag(importer);
        }

        /// <summary>
        /// Builds the same combined flag from the project's own collections, without reading any
        /// XML.
        /// </summary>
        public static ExportImportCollections CheckForCollections(D2HProject project) {
            return project.Attributes.GetCollectionFlag()
                   | project.Groups.GetCollectionFlag()
                   | project.Keywords.GetCollectionFlag()
                   | project.Properties.GetCollectionFlag()
                   | project.Scripts.GetCollectionFlag()
                   | project.Targets.GetCollectionFlag()
                   | project.Variables.GetCollectionFlag()
                   | project.Windows.GetCollectionFlag()
                   | project.Styles.GetCollectionFlag()
                   | D2HDocumentCollection.GetCollectionFlag(project);
        }

        /// <summary>
        /// Returns the given flag only when the root has an element named after the type that has
        /// child nodes; otherwise it returns None.
        /// </summary>
        private ExportImportCollections GetCollectionFlag(Type type, ExportImportCollections collectionFlag) {
            XmlNode node = NodeByName(_root, D2HExporter.CreateElementName(type));
            if (node == null || !node.HasChildNodes) {
                return ExportImportCollections.None;
            }
            return collectionFlag;
        }

        private bool LoadAndCheckXml()
        {
            return LoadAndCheckXml(false);
        }

        /// <summary>
        /// In internal mode, errors from earlier calls are dropped before loading, so validation
        /// messages are all that decide the result.
        /// </summary>
        private bool LoadAndCheckXml(bool internalMode) {
            try {
                XmlReaderSettings settings = new XmlReaderSettings();
                // Every schema error, and every warning (because ReportValidationWarnings is set),
                // becomes an entry in _errors. After Load, any entry makes the method return
                // false.
                settings.ValidationEventHandler += (sender, ex) => AddError(ex.Message);
                settings.ValidationType = ValidationType.Schema;
                settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessInlineSchema | XmlSchemaValidationFlags.ReportValidationWarnings;
                settings.Schemas.Add(Const.D2HExportImportStrings.D2HNamespace, Const.D2HExportImportStrings.SchemaFileName);
                XmlReader reader;
                // Reads from the stream when one was given, otherwise from the file name.
                if (_xmlStream == null)
                    reader = XmlReader.Create(_xmlFileName, settings);
                else
                    reader = XmlReader.Create(_xmlStream, settings);
                _doc = new XmlDocument();
                if (internalMode)
                    _errors.Clear();
                _doc.Load(reader);
                if (_errors.Count > 0)
                    return false;
                _nsmngr = new XmlNamespaceManager(_doc.NameTable);
                // NodeByName relies on this d2h prefix, so nodes can only be looked up after a
                // successful load.
                _nsmngr.AddNamespace("d2h", Const.D2HExportImportStrings.D2HNamespace);
                _root = _doc.DocumentElement;
                return true;
            } catch (Exception ex) {
                AddError(ex.Message);
                return false;
            }
        }
        
        /// <summary>
        /// The order matters. Scripts, documents and attributes are imported first. Targets are
        /// then read with not-found reporting off, and read again near the end with it on.
        /// Topic-type styles come before the other styles. Documents are read in two passes, before
        /// the post-import actions. Any exception adds a message and rejects project changes.
        /// RaiseFileNameChanged runs in both cases, and success means no messages were collected.
        /// </summary>
        private bool ImportFromXml() {
            _errors.Clear();
            _templatesDict.Clear();
            try {
                _errors.Clear();
                bool loaded = LoadAndCheckXml(true);
                if (!loaded)
                    return false;
                // The active target's name is saved before clearing, so the same target can be
                // selected again afterwards.
                string targetName = _project.ActiveTarget != null ? _project.ActiveTarget.Name : string.Empty;
                if (_clearProject) {
                    ClearCollections();
                    IgnoreIOErrors = true;
                }
                _writeObjectNoFoundErrors = true;
                _project.Scripts.FromXmlRoot(this);                
                D2HDocumentCollection.FromXmlRoot(this, _collectionFlags);
                _project.Attributes.FromXmlRoot(this);
                _writeObjectNoFoundErrors = false;
                _project.Targets.FromXmlRoot(this);
                _writeObjectNoFoundErrors = true;
                //import target dependent data
                foreach (D2HTarget t in _project.Targets) {
                    CurrentTarget = t;
                    t.Attributes.FromXmlRoot(this, ExportImportCollections.Attributes | ExportImportCollections.Targets);
                }
                _project.Windows.FromXmlRoot(this);
                _project.Keywords.FromXmlRoot(this);
                _project.Groups.FromXmlRoot(this);
                //import style CSS types for topics
                ImportingTopicType = true;
                _project.Styles.FromXmlRoot(this);
                ImportingTopicType = false;
                //import all other style types
                _project.Styles.FromXmlRoot(this);
                _project.Variables.FromXmlRoot(this);
                // Decided before Properties is imported: the folders are derived only if the
                // project has no documentSourceFolder property yet or the Overwrite flag is set.
                bool copyPropFolders = _project.Properties.FindByName("documentSourceFolder") == null || (CollectionFlags & ExportImportCollections.Overwrite) == ExportImportCollections.Overwrite;
                _project.Properties.FromXmlRoot(this);

                if (copyPropFolders && (CollectionFlags & ExportImportCollections.ProjectProperties) == ExportImportCollections.ProjectProperties) {
                    XmlElement pp = _doc.DocumentElement["properties"];
                    if (pp != null) {
                        XmlAttribute attrdocsource = pp.Attributes["documentSourceFolder"];
                        XmlAttribute attrwordsource = pp.Attributes["wordSourceFolder"];
                        XmlAttribute attrhtmlsource = pp.Attributes["htmlSourceFolder"];
                        // Older exports have htmlSourceFolder and wordSourceFolder instead of
                        // documentSourceFolder, and they are joined as "html;word" with leading
                        // and trailing ';' removed. Only html "H" gives "H;", which becomes "H".
                        // Both give "H;W".
                        if (attrdocsource == null && (attrwordsource != null || attrhtmlsource != null)) {
                            //we must create DocumentSourceFolder property from convertered source
                            string str = string.Format("{0};{1}", attrhtmlsource == null ? "" : attrhtmlsource.Value, attrwordsource == null ? "" : attrwordsource.Value);
                            _project.Properties.DocumentSourceFolder = str.Trim(new char[] { ';' });
                        }
                    }
                }
                _project.Targets.FromXmlRoot(this);
                D2HDocumentCollection.FromXmlRootDocuments(this, false);
                D2HDocumentCollection.FromXmlRootDocuments(this, true);
                foreach (PostImportAction a in m_PostActions)
                    a.DoIt();

                // Falls back to the first target when the saved name is no longer present.
                _project.ActiveTarget = _project.Targets.FindByName(targetName) ?? _project.Targets[0];
                _project.SaveChanges(false);
                _project.Documents.Structure.Fill(_project);
                _project.RaiseDefaultCSSChanged(_project.Properties.DefaultStyleSheet);
            } catch (Exception ex) {
                AddError(ex.Message);
                _project.RejectChanges();
            }

            _project.RaiseFileNameChanged();
            return _errors.Count == 0;
        }
        
        /// <summary>
        /// Opens the project in fileName. For Export, the current project's settings are written
        /// into the opened project; for Import, the reverse. The settings are exported to a
        /// MemoryStream, which is rewound and imported using the exporting project's FileName as
        /// the source, which selects D2H mode. The opened project is closed and disposed whether
        /// the copy succeeds or fails.
        /// </summary>
        public static bool CopyProject(D2HProject project, string fileName, ExportImportCollections collectionFlags, ExportOrImport exportImport, ref string[] errors) {
            using (MemoryStream ms = new MemoryStream()) {
                D2HProject bakedProject = new D2HProject();
                try {
                    bakedProject.Open(fileName);
                } catch (Exception ex) {
                    errors = new string[] { ex.Message };
                    return false;
                }
                D2HProject expProject, impProject;
                if (exportImport == ExportOrImport.Export) {
                    expProject = project;
                    impProject = bakedProject;
                } else {
                    expProject = bakedProject;
                    impProject = project;
                }
                try {
                    if (!D2HExporter.SettingsToXml(expProject, ms, collectionFlags, ref errors))
                        return false;
                    ms.Seek(0, SeekOrigin.Begin);
                    return SettingsFromXml(impProject, ms, collectionFlags, expProject.FileName, ref errors);
                } finally {
                    bakedProject.Close();
                    bakedProject.Dispose();
                }                
            }
        }

        private static string GetPropertyInfo(object component, PropertyDescriptor property) {
            // Builds messages such as "elementName.propertyName" from the component type's element
            // name and the property's export name.
            return D2HExporter.CreateElementName(component.GetType()) + '.' + D2HExporter.CreatePropertyName(property);
        }

        /// <summary>
        /// Returns the first child element with that name in the d2h namespace, or null if there is
        /// none. It needs _nsmngr from LoadAndCheckXml.
        /// </summary>
        internal XmlNode NodeByName(XmlNode node, string name) {
            return node.SelectSingleNode(Const.D2HExportImportStrings.D2HNamespacePrefixColon + name, _nsmngr);
        }

        #region for postImportActions use
        /// <summary>
        /// Actions run in the order they were added, once per import, after documents are imported.
        /// </summary>
        public void AddPostImportAction(Delegate del, params object[] arguments)
        {
            m_PostActions.Add(new PostImportAction(del, arguments));
        }      
        #endregion
    }

    /// <summary>
    /// Base for converters that turn a name from the XML into an object of the project being
    /// imported.
    /// </summary>
    public class D2HConverter : TypeConverter {
        private D2HImporter _importer;

        /// <summary>
        /// Strings are accepted only while an importer with a project is attached; otherwise the
        /// base TypeConverter rules apply.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (sourceType == typeof(string) && Importer != null)
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public D2HImporter Importer {
            // An importer without a project is reported as null, so the derived converters fall
            // back to base conversion.
            get {
                if (_importer == null || _importer.Project == null)
                    return null;
                return _importer;
            }
            set { _importer = value; }
        }
    }

    public class D2HDocumentConverter : D2HConverter {
        /// <summary>
        /// Empty text gives null. Otherwise the name is first mapped through TemplatesDict, and a
        /// missing key leaves it unchanged because the exception is caught. The result is searched
        /// for in StyleSheets first, then in Templates.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value is string && Importer != null) {
                if (string.IsNullOrEmpty(value as string))
                    return null;
                string sFin = null;
                try
                {
                    sFin= Importer.TemplatesDict[value as string];
                }
                catch
                {
                    sFin = value as string;
                }
                D2HDocument d = Importer.Project.StyleSheets.Find(sFin);
                if (d == null) {
                    return Importer.Project.Templates.Find(sFin);
                } else
                    return d;
            }
            return base.ConvertFrom(context, culture, value);
        }

       
    }

    public class D2HWindowConverter : D2HConverter {
        /// <summary>
        /// Resolves the text as a window name, in the same way as the target, script and style
        /// converters below. FromXml treats a null result for non-empty text as "not found".
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value is string && Importer != null)
                return Importer.Project.Windows.FindByName(value as string);
            return base.ConvertFrom(context, culture, value);
        }
    }

    public class D2HTargetConverter : D2HConverter {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value is string && Importer != null)
                return Importer.Project.Targets.FindByName(value as string);
            return base.ConvertFrom(context, culture, value);
        }
    }

    public class D2HScriptConverter : D2HConverter {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value is string && Importer != null)
                return Importer.Project.Scripts.FindByName(value as string);
            return base.ConvertFrom(context, culture, value);
        }
    }

    public class D2HStyleConverter : D2HConverter {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value is string && Importer != null)
                return Importer.Project.Styles.FindByName(value as string);
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Looks the text up in the project's topics, passing null as the second argument.
    /// </summary>
    public class D2HTopicConverter : D2HConverter {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value is string && Importer != null)
                return Importer.Project.Topics.Find(value as string, null);
            return base.ConvertFrom(context, culture, value);
        }
    }
}
