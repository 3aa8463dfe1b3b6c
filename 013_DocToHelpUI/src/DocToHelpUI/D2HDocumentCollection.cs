/*
 * Keeps the project's documents as rows of the shared "files" table, in one of two forms: the
 * source form holds every file that is neither a Word template (Dot) nor a stylesheet (Css), while
 * the other form holds only one of those two types. Documents are added, found and deleted through
 * filter strings on that table. Deleting from the source form also removes child entries found
 * through a lazily built, cached source structure, then renumbers the remaining documents. Order
 * values drive every ordered listing, and CheckAndFixOrders rebuilds them when the level sequence
 * is inconsistent. Static and instance methods write documents, variable documents, templates and
 * stylesheets to XML and read them back, copying template and stylesheet files into the project
 * folder when importing from another project.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Util;

namespace DocToHelpUI
{
    /// <summary>
    /// Collection of D2HDocument objects.
    /// </summary>
    [D2HExportClass("templates")]
    public class D2HDocumentCollection : D2HCollection<D2HDocument>
    {
        /// <summary>
        /// True for the source-document collection and false for a template or stylesheet
        /// collection; it decides whether Structure, GetVariables and GetSingleTopics return
        /// anything, whether Delete renumbers, and which types HasDocumentsByType checks.
        /// </summary>
        private bool _source;
        /// <summary>
        /// Cached result of Structure; Add clears it through ResetStructure, so the next read
        /// rebuilds it.
        /// </summary>
        private D2HSourceStructure _structure;

        /// <summary>
        /// Initializes a new instance of the D2HDocumentCollection class.
        /// </summary>
        public D2HDocumentCollection(D2HProject project)
            : base(project)
        {
            _source = true;
            _dt = (SmartDataTable)project.Tables["files"];
            // Loads every row whose type is neither Dot nor Css, so templates and stylesheets
            // appear only in collections made by the other constructor.
            Fill("[type]<>{0} and [type]<>{1}", new object[] { (int)DocumentType.Dot, (int)DocumentType.Css }, false);
        }

        /// <summary>
        /// Initializes a new instance of the D2HDocumentCollection class.
        /// </summary>
        public D2HDocumentCollection(D2HProject project, DocumentType type)
            : base(project)
        {
            // Only Dot or Css is accepted; any other type throws, so a typed collection always
            // holds templates or stylesheets.
            if (type != DocumentType.Css && type != DocumentType.Dot)
            {
                throw new ArithmeticException("type");
            }
            _source = false;
            _dt = (SmartDataTable)project.Tables["files"];
            // Loads only the rows of the requested type.
            Fill("[type]={0}", new object[] { (short)type }, true);
        }

        /// <summary>
        /// Builds the structure on first read and reuses it until ResetStructure is called; a
        /// template or stylesheet collection always gets null, which makes Delete remove the item
        /// alone.
        /// </summary>
        public D2HSourceStructure Structure
        {
            get
            {
                if (!_source)
                {
                    return null;
                }
                if (_structure == null)
                {
                    _structure = new D2HSourceStructure(this.Project);
                }
                return _structure;
            }
        }

        public void ResetStructure()
        {
            _structure = null;
        }

        /// <summary>
        /// Shorthand for a multi-topic document at level 1 whose title comes from the file name.
        /// </summary>
        public D2HDocument Add(string fileName)
        {
            return Add(fileName, false, 1, null, null);
        }

        public D2HDocument Add(string fileName, bool singleTopic, int level, string title, D2HStyle style)
        {
            // A file name already in the collection is not added again; the caller gets null, not
            // the existing document.
            if (this.Contains(fileName))
            {
                return null;
            }
            SmartDataRow row = NewRow();
            D2HDocument doc = new D2HDocument(row);
            // The level is written straight to the data row before the other properties are set.
            doc.DataRow["level"] = level;
            doc.FileName = fileName;
            // With no title, the file name without folder or extension is used, e.g.
            // Docs\Guide.docx gives Guide.
            doc.Title = (String.IsNullOrEmpty(title) ? Path.GetFileNameWithoutExtension(fileName) : title);
            doc.SingleTopic = singleTopic;
            // The document joins the collection before its topic is created, so Project.Topics.Add
            // receives a document already in this collection.
            base.Add(doc);
            // Only single-topic documents take a style and get their own topic here.
            if (singleTopic)
            {
                doc.Style = style;
                doc.Topic = Project.Topics.Add(doc);
            }
            // The new document can change the parent and child layout, so the cached structure is
            // dropped.
            ResetStructure();
            return doc;
        }

        /// <summary>
        /// Removes the document with its descendants; in the source collection the remaining
        /// documents are then renumbered so Order values run consecutively from 1.
        /// </summary>
        public override bool Delete(D2HDocument item)
        {
            bool result = this.Delete(item, this.Structure);
            if (_source)
            {
                UpdateOrder();
            }
            return result;
        }

        /// <summary>
        /// Depth-first: each child the structure reports is deleted, along with its own children,
        /// before the item itself; with a null structure only the item is deleted.
        /// </summary>
        private bool Delete(D2HDocument item, D2HSourceStructure structure)
        {
            if (structure != null)
            {
                List<D2HDocumentStructureEntry> children = structure.GetChildren(item);
                if (children != null)
                {
                    foreach (D2HDocumentStructureEntry doc in children)
                    {
                        Delete(doc.Document, structure);
                    }
                }
            }
            // The result reflects only the deletion of this item, not of its children.
            return Delete(item, true);
        }

        /// <summary>
        /// Goes through Find, so the file name is first converted to the project's document name.
        /// </summary>
        public bool Contains(string fileName)
        {
            return (Find(fileName) != null);
        }

        public bool ContainsBaseName(string baseName)
        {
            return (FindByBaseName(baseName) != null);
        }

        public override D2HDocument FindByName(string name)
        {
            return Find("[name]='{0}'", new object[] { name });
        }

        public D2HDocument FindByBaseName(string baseName)
        {
            return Find("[basename]='{0}'", new object[] { baseName });
        }

        /// <summary>
        /// Looks up the document whose name column equals Project.GetDocumentName for this file.
        /// </summary>
        public D2HDocument Find(string fileName)
        {
            return FindByName(Project.GetDocumentName(fileName));
        }

        /// <summary>
        /// Matches the topic column against the topic's ID.
        /// </summary>
        public D2HDocument Find(D2HTopic topic)
        {
            return Find("[topic]={0}", new object[] { topic.ID });
        }

        /// <summary>
        /// Gets all the variables documents.
        /// </summary>
        public D2HDocument[] GetVariables(bool sort)
        {
            // Variable documents exist only in the source collection; other collections return an
            // empty array rather than null.
            if (!_source)
            {
                return new D2HDocument[0];
            }
            D2HDocument[] docs = this.FindAll("[variable]={0}", new object[] { true });
            if (sort)
            {
                // Uses the documents' default comparison; unsorted, the order is whatever FindAll
                // returns.
                Array.Sort(docs);
            }
            return docs;
        }

        /// <summary>
        /// Gets singletopic documents (single topic sections).
        /// </summary>
        public D2HDocument[] GetSingleTopics()
        {
            // Empty array, not null, for template and stylesheet collections.
            if (!_source)
            {
                return new D2HDocument[0];
            }
            return FindAll("[singletopic]={0}", new object[] { true });
        }

        public D2HDocument[] GetPluggables()
        {
            return FindAll("[type]={0}", new object[] { (int)DocumentType.Pluggable });
        }

        /// <summary>
        /// Returns a new array sorted by ascending Order; the collection itself is not reordered,
        /// and Array.Sort leaves equal Order values in no fixed order.
        /// </summary>
        public D2HDocument[] GetOrderedItems()
        {
            D2HDocument[] items = new D2HDocument[this.Count];
            CopyTo(items, 0);
            Array.Sort(items, CompareByOrder);
            return items;
        }

        /// <summary>
        /// Same ordered array, but first checked by CheckAndFixOrders, which may write new Order
        /// values to the documents themselves.
        /// </summary>
        public D2HDocument[] GetOrderedItems(bool restoreDocumentOrder)
        {
            D2HDocument[] items = GetOrderedItems();
            CheckAndFixOrders(items);
            return items;
        }

        /// <summary>
        /// Checks that the ordered documents form a valid outline and rebuilds every Order value
        /// when they do not.
        /// </summary>
        private void CheckAndFixOrders(D2HDocument[] array)
        {
            if (array == null || array.Length == 0)
            {
                return;
            }
            bool needRecalculation = false;
            int prevIndex = -1;
            // The scan stops at the first inconsistency.
            for (int i = 0; i < array.Length && !needRecalculation; i++)
            {
                // Variables, templates and documents whose Order is Int32.MaxValue take no part in
                // the outline check.
                if (!array[i].Variable && !array[i].IsTemplate && array[i].Order != Int32.MaxValue)
                {
                    if (prevIndex == -1)
                    {
                        // The first counted document must be at level 1.
                        needRecalculation = (array[i].Level > 1);
                    }
                    else if (array[prevIndex].Level + 1 < array[i].Level)
                    {
                        // A level may rise by at most one over the previous counted document:
                        // levels 1, 2, 2, 1 pass, but 1, 3 triggers renumbering.
                        needRecalculation = true;
                    }
                    prevIndex = i;
                }
            }
            if (needRecalculation)
            {
                // order is broken
                Array.Sort(array, CompareByLevelAlphabetically);
                // Topic documents and variable documents are numbered by separate counters, each
                // starting at 1.
                int topicOrderIndex = 1;
                int varOrderIndex = 1;
                // The glossary is held back so it can be numbered last.
                D2HDocument glossary = _project.Properties.Glossary;
                for (int i = 0; i < array.Length; i++)
                {
                    // Example after sorting by level and then name: topic A, variable V, pluggable
                    // P and glossary G get A=1 and V=1 here, then P=2 and G=3 below.
                    if (glossary != array[i] && !array[i].IsTemplate && array[i].Order != Int32.MaxValue && array[i].Type != DocumentType.Pluggable)
                    {
                        array[i].Order = (!array[i].Variable ? topicOrderIndex++ : varOrderIndex++);
                    }
                }
                // Every pluggable then follows the ordinary topic documents, in sorted order.
                for (int i = 0; i < array.Length; i++)
                {
                    if (array[i].Type == DocumentType.Pluggable)
                    {
                        array[i].Order = topicOrderIndex++;
                    }
                }
                // The glossary takes the next number after the pluggables, which puts it last.
                if (glossary != null)
                {
                    glossary.Order = topicOrderIndex;
                }
                // Re-sorts the caller's array so it matches the new numbering.
                Array.Sort(array, CompareByOrder);
            }
        }

        /// <summary>
        /// The answer depends on the collection kind. In the source collection, Html means HTML or
        /// CHM files and Word means DOC or DOCX files. In a typed collection, Html means Css
        /// stylesheets and Word means Dot templates. Both is true when either check is, and any
        /// other value gives false.
        /// </summary>
        public bool HasDocumentsByType(ProjectDocumentType type)
        {
            String filter = "[type]={0}";
            switch (type)
            {
                case ProjectDocumentType.Html:
                    if (_source)
                    {
                        return ((Find(filter, new object[] { (int)DocumentType.Html }) != null) || (Find(filter, new object[] { (int)DocumentType.Chm }) != null));
                    }
                    else
                    {
                        return (Find(filter, new object[] { (int)DocumentType.Css }) != null);
                    }
                case ProjectDocumentType.Word:
                    if (_source)
                    {
                        return ((Find(filter, new object[] { (int)DocumentType.Doc }) != null) || (Find(filter, new object[] { (int)DocumentType.DocX }) != null));
                    }
                    else
                    {
                        return (Find(filter, new object[] { (int)DocumentType.Dot }) != null);
                    }
                case ProjectDocumentType.Both:
                    return (HasDocumentsByType(ProjectDocumentType.Html) || HasDocumentsByType(ProjectDocumentType.Word));
            }
            return false;
        }

        #region - export/import

        /// <summary>
        /// Exports to the XML file.
        /// </summary>
        public static void ToXml(D2HProject project, XmlWriter writer, ExportImportCollections collectionFlags)
        {
            // Writes one wrapping element with templates first and stylesheets second; each group
            // is included only when its flag bit is set and is written in GetSortedItems order.
            writer.WriteStartElement(D2HExporter.CreateElementName(typeof(D2HDocumentCollection)));
            if ((collectionFlags & ExportImportCollections.Templates) == ExportImportCollections.Templates)
            {
                foreach (D2HDocument doc in project.Templates.GetSortedItems())
                {
                    doc.ToXml(writer);
                }
            }
            if ((collectionFlags & ExportImportCollections.StyleSheets) == ExportImportCollections.StyleSheets)
            {
                foreach (D2HDocument doc in project.StyleSheets.GetSortedItems())
                {
                    doc.ToXml(writer);
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Exports to the XML file.
        /// </summary>
        public void ToHierarchyXml(XmlWriter writer)
        {
            // The property set comes from the generic base type rather than from this class.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(D2HCollection<D2HDocument>));
            writer.WriteStartElement("documents");
            D2HExporter.ToXml(this, writer, properties);

            D2HDocument[] items = GetOrderedItems();
            foreach (D2HDocument item in items)
            {
                // Only top-level, non-variable documents are written here, in Order; variable
                // documents go through ToXmlVariables.
                if (item.Level == 1 && !item.Variable)
                {
                    item.ToHierarchyXml(writer);
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Exports variable documents to XML.
        /// </summary>
        public void ToXmlVariables(XmlWriter writer)
        {
            // Writes a flat list in Order, with one element holding all exported properties for
            // each variable document.
            writer.WriteStartElement("variableDocuments");
            D2HDocument[] items = GetOrderedItems();
            foreach (D2HDocument item in items)
            {
                if (item.Variable)
                {
                    writer.WriteStartElement(D2HExporter.CreateElementName(typeof(D2HDocument)));
                    D2HExporter.ToXml(item, writer, null);
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Imports documents or variables documents. Existing are not added.
        /// </summary>
        public static void FromXmlRootDocuments(D2HImporter importer, bool forVariables)
        {
            // Reads the element written by ToHierarchyXml or ToXmlVariables; if it is missing,
            // nothing is imported.
            XmlNode node = importer.NodeByName(importer.Root, (forVariables ? "variableDocuments" : "documents"));
            // A running Order counter shared by all imported entries. It is raised before each
            // top-level child, so the first child gets 2, and it is passed by reference so the
            // child's import can advance it further.
            int order = 1;
            if (node != null)
            {
                string name;
                D2HDocument doc;
                foreach (XmlNode child in node.ChildNodes)
                {
                    name = child.Attributes[D2HExporter.CreatePropertyName(typeof(D2HDocument), ExportSpecialName.Key1)].Value;
                    // Existing documents are reused and updated; unknown names are added with
                    // default settings before their XML is applied.
                    doc = importer.Project.Documents.FindByName(name) ?? importer.Project.Documents.Add(name);
                    order++;
                    doc.FromXml(importer, child, 1, ref order);
                    // Set after FromXml, so it overrides any Variable value that FromXml set.
                    doc.Variable = forVariables;
                }
            }
        }

        /// <summary>
        /// Imports templates and stylesheets, handling each child by its Type attribute. A type is
        /// processed only when its bit is set in importer.CollectionFlags, and other types are
        /// skipped.
        /// </summary>
        public static void FromXmlRoot(D2HImporter importer, ExportImportCollections collectionFlags)
        {
            XmlNode node = importer.NodeByName(importer.Root, D2HExporter.CreateElementName(typeof(D2HDocumentCollection)));
            if (node == null)
            {
                return;
            }
            foreach (XmlNode child in node.ChildNodes)
            {
                string name = child.Attributes[D2HExporter.CreatePropertyName(typeof(D2HDocument), ExportSpecialName.Key1)].Value;
                string type = child.Attributes[D2HExporter.CreatePropertyName(typeof(D2HDocument), ExportSpecialName.Type)].Value;
                string fileNameProject = String.Empty;
                string fileNameAbsolute = String.Empty;
                string destinationFileName = String.Empty;
                string sourceDir = importer.SourceProjectFolder;
                // Stays true unless a copy fails, so skipped entries and XML-mode entries never
                // report a copy error.
                bool isSuccessful = true;
                if ((type == DocumentType.Dot.ToString()) && ((importer.CollectionFlags & ExportImportCollections.Templates) == ExportImportCollections.Templates))
                {
                    switch (importer.ImportMode)
                    {
                        case ExportImportMode.D2H:
                            // When importing from another project, the template path is resolved
                            // against the source project and the file is copied into this
                            // project's folder.
                            string fileNameAbsoluteSource = D2HProject.GetProjectDocumentFileName(importer.SourceProjectFileName, name, DocumentType.Dot);
                            fileNameProject = fileNameAbsoluteSource;
                            fileNameAbsolute = FileWorks.CopyFileToProjectDir(importer.Project.Folder, sourceDir, fileNameAbsoluteSource, out isSuccessful);
                            // A template that lies inside the Word templates folder is referenced
                            // in place instead of by its copy.
                            destinationFileName = (C1.Util.IO.IO.IsInsideDirectory(Const.Paths.MSWordTemplates, Path.GetDirectoryName(fileNameAbsoluteSource)) ? fileNameAbsoluteSource : fileNameAbsolute);
                            importer.Project.Templates.Add(destinationFileName);
                            // Maps the exported name to the path the template now has, for later
                            // use during the import.
                            importer.TemplatesDict.Add(name, destinationFileName);
                            break;
                        case ExportImportMode.XML:
                            // check for template by absolute name
                            string fileNameAbsoluteToCheck = D2HProject.GetProjectDocumentFileName(importer.Project.FileName, name, DocumentType.Dot);
                            // XML mode copies nothing. It only checks that the file exists
                            // relative to this project and, unless IO errors are ignored, logs an
                            // error; the template is added by name either way.
                            if (!importer.IgnoreIOErrors && !File.Exists(fileNameAbsoluteToCheck))
                            {
                                importer.AddError(String.Format(Properties.Resources.sImportTemplateNotFound, Path.GetFileName(name), name));
                            }
                            importer.Project.Templates.Add(name);
                            break;
                    }
                }
                else if ((type == DocumentType.Css.ToString()) && ((importer.CollectionFlags & ExportImportCollections.StyleSheets) == ExportImportCollections.StyleSheets))
                {
                    switch (importer.ImportMode)
                    {
                        case ExportImportMode.D2H:
                            string fileNameAbsoluteSource = D2HProject.GetProjectDocumentFileName(importer.SourceProjectFileName, name, DocumentType.Css);
                            // The source stylesheet path is converted by GetProjectStyleSheetPath
                            // against the source folder, and that converted path is what gets
                            // copied.
                            fileNameProject = D2HProject.GetProjectStyleSheetPath(sourceDir, fileNameAbsoluteSource, true, false, false);
                            fileNameAbsolute = FileWorks.CopyFileToProjectDir(importer.Project.Folder, sourceDir, fileNameProject, out isSuccessful);

                            // copy base css templates
                            foreach (string additionalFile in D2HExporter.GetBaseCSSs(fileNameProject))
                            {
                                // Base stylesheets of this one are copied as well, and each
                                // reports its own copy error.
                                string additionalDestination = FileWorks.CopyFileToProjectDir(importer.Project.Folder, sourceDir, additionalFile, out isSuccessful);
                                if (!importer.IgnoreIOErrors && !isSuccessful)
                                {
                                    importer.AddError(String.Format(Properties.Resources.sImportErrorCopyTemplateFile, additionalFile, Path.Combine(importer.Project.Folder, additionalDestination)), true);
                                }
                            }

                            // A stylesheet inside the installed default CSS folder is referenced
                            // in place instead of by its copy.
                            destinationFileName = (C1.Util.IO.IO.IsInsideDirectory(C1.D2HGlobals.Installation.DefaultCSSFilesPath, Path.GetDirectoryName(fileNameAbsoluteSource)) ? fileNameAbsoluteSource : fileNameAbsolute);
                            importer.Project.StyleSheets.Add(destinationFileName);
                            importer.TemplatesDict.Add(name, destinationFileName);

                            break;
                        case ExportImportMode.XML:
                            // check for template by absolute name
                            string fileNameAbsoluteToCheck = D2HProject.GetProjectDocumentFileName(importer.Project.FileName, name, DocumentType.Css);
                            if (!importer.IgnoreIOErrors && !File.Exists(fileNameAbsoluteToCheck))
                            {
                                importer.AddError(String.Format(Properties.Resources.sImportCSSNotFound, Path.GetFileName(name), name));
                            }
                            importer.Project.StyleSheets.Add(name);
                            break;
                    }

                }
                // Reports a failed copy of the main file, naming the source path and the
                // destination inside the project folder.
                if (!importer.IgnoreIOErrors && !isSuccessful)
                {
                    importer.AddError(String.Format(Properties.Resources.sImportErrorCopyTemplateFile, fileNameProject, Path.Combine(importer.Project.Folder, fileNameAbsolute)), true);
                }
            }
        }

        /// <summary>
        /// Gets flag collection, based on information, retrieved from xml node
        /// </summary>
        /// <param name="importer"></param>
        /// <returns></returns>
        public static ExportImportCollections GetCollectionFlag(D2HImporter importer)
        {
            XmlNode node = importer.NodeByName(importer.Root, D2HExporter.CreateElementName(typeof(D2HDocumentCollection)));
            // A missing or empty element means there is nothing to import.
            if (node == null || !node.HasChildNodes)
            {
                return ExportImportCollections.None;
            }
            // Sets one bit per child type, so a file with both Dot and Css children yields
            // Templates and StyleSheets together; other types add nothing.
            ExportImportCollections result = ExportImportCollections.None;
            foreach (XmlNode child in node.ChildNodes)
            {
                string type = child.Attributes[D2HExporter.CreatePropertyName(typeof(D2HDocument), ExportSpecialName.Type)].Value;
                if (type == DocumentType.Dot.ToString())
                {
                    result |= ExportImportCollections.Templates;
                }
                else if (type == DocumentType.Css.ToString())
                {
                    result |= ExportImportCollections.StyleSheets;
                }
            }
            return result;
        }

        /// <summary>
        /// Gets flag collection, based on project
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        public static ExportImportCollections GetCollectionFlag(D2HProject project)
        {
            // Each bit is set only when the matching project collection is non-empty.
            return (project.Templates.Count > 0 ? ExportImportCollections.Templates : ExportImportCollections.None) |
                   (project.StyleSheets.Count > 0 ? ExportImportCollections.StyleSheets : ExportImportCollections.None);
        }

        #endregion

        /// <summary>
        /// Renumbers non-template documents 1, 2, 3 in their current Order, closing gaps: Orders 2,
        /// 5 and 9 become 1, 2 and 3. Templates keep their values.
        /// </summary>
        private void UpdateOrder()
        {
            int order = 0;
            D2HDocument[] items = GetOrderedItems();
            foreach (D2HDocument item in items)
            {
                if (!item.IsTemplate)
                {
                    item.Order = ++order;
                }
            }
        }

        #region - comparers

        /// <summary>
        /// Sorts by ascending Order.
        /// </summary>
        private static int CompareByOrder(D2HDocument x, D2HDocument y)
        {
            return x.Order.CompareTo(y.Order);
        }

        private static int CompareByLevelAlphabetically(D2HDocument x, D2HDocument y)
        {
            // Lower levels come first; within a level, documents are ordered by culture-sensitive
            // comparison of their ToString text.
            return (x.Level == y.Level) ? x.ToString().CompareTo(y.ToString()) : x.Level.CompareTo(y.Level);
        }

        #endregion
    }
}
