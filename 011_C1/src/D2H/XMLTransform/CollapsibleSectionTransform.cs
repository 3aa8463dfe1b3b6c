using System;
using System.IO;
using System.Xml;
using SectionConst = C1.D2H.XMLTransform.Const.CollapsibleSection;
using XPath = C1.D2H.XMLTransform.Const.CollapsibleSection.XPathPatterns;

namespace C1.D2H.XMLTransform
{
    /// <summary>
    /// The class that provides creation of collapsible sections in XML file.
    /// </summary>
    public class CollapsibleSectionTransform : IXMLTransform
    {
        #region Fields

        private string _collapseIcon;
        private string _collapseAllIcon;
        private string _expandIcon;
        private string _expandAllIcon;
        private string _script;
        private string _style;

        private string _beginSectionExpandedName;
        private string _beginSectionCollapsedName;
        private string _endSectionName;

        private string _collapseAllImageAlternate;
        private string _expandAllImageAlternate;
        private string _collapseImageAlternate;
        private string _expandImageAlternate;

        private string _collapseAllLabel;
        private string _expandAllLabel;

        private bool _pathRelativeTarget = true;

        private XmlNamespaceManager _nsManager;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="T:CollapsibleSectionTransform" /> class.
        /// </summary>
        public CollapsibleSectionTransform()
            : this(true)
        {
        }

        internal CollapsibleSectionTransform(bool pathRelativeTarget)
        {
            _pathRelativeTarget = pathRelativeTarget;
            _nsManager = null;
        }

        #endregion

        #region IXMLTransform Members

        #region Implementation

        /// <summary>
        /// Executes the specified XML document.
        /// </summary>
        /// <param name="doc">The XML document.</param>
        /// <returns>True is XML document was changes.</returns>
        public bool Execute(XmlDocument doc)
        {
            bool isChanges = false;
            // The xhtml prefix is mapped to the root element's namespace, so the prefixed XPath
            // patterns match elements in that namespace.
            _nsManager = new XmlNamespaceManager(doc.NameTable);
            _nsManager.AddNamespace("xhtml", doc.DocumentElement.NamespaceURI);

            // The list is taken before any edits. Later entries keep their identity while earlier
            // sections move nodes around them.
            XmlNodeList nodes = doc.SelectNodes(string.Format(
              XPath.SectionHeaders, 
              _beginSectionExpandedName, _beginSectionCollapsedName), _nsManager);
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                string nodeText = node.InnerText ?? string.Empty;

                // Headers with blank text are skipped entirely: no header, body or section is made
                // for them.
                if (string.IsNullOrEmpty(nodeText.Trim()))
                {
                    continue;
                }

                isChanges = true;

                // If there are nested paragraph tags which start with the current begin section paragraph tag
                // then including those paragraph tags in the collapsible section.
                while (true)
                {
                    XmlNode nextParagraph = node.ParentNode;
                    if (nextParagraph == null || nextParagraph.Name.ToLower().Equals("html") || nextParagraph.Name.ToLower().Equals("body") || nextParagraph.InnerText != nodeText)
                    {
                        break;
                    }
                    node = nextParagraph;
                }

                // The next marked header is where gathering for this section must stop, so that
                // header starts its own section.
                XmlNode nextSection = (i < nodes.Count - 1) ? nodes[i + 1] : null;

                XmlNode headerNode = CreateSectionHeader(node, i);
                // Header and body go in before the original node, and then the original is
                // removed. The resulting order is header, body, then the former following
                // siblings.
                node.ParentNode.InsertBefore(headerNode, node);

                XmlNode newNode = CreateSectionBody(node, i);
                node.ParentNode.InsertBefore(newNode, node);

                node.ParentNode.RemoveChild(node);

                // AppendChild moves each sibling into the body, so newNode.NextSibling is read
                // again to get the next one.
                node = newNode.NextSibling;
                while (node != null && node != nextSection)
                {
                    newNode.AppendChild(node);
                    XmlAttribute styleAttr = node.Attributes != null ? node.Attributes["class"] : null;
                    // A paragraph with the end-section class is kept as the last child of the
                    // body, and gathering stops there.
                    if (styleAttr != null && !string.IsNullOrEmpty(styleAttr.Value) && styleAttr.Value.Equals(_endSectionName))
                    {
                        break;
                    }
                    node = newNode.NextSibling;
                }
            }

            // Page-level header, script and stylesheet are added only when at least one section
            // was built.
            if (isChanges)
            {
                AddTopHeader(doc);
                AddRequiredNodes(doc);
            }
            return isChanges;
        }

        /// <summary>
        /// Reads and parses transformation parameters
        /// </summary>
        /// <param name="node">The XML node containing transformation parameters</param>
        public void ReadParams(XmlNode node)
        {
            if (node == null) return;

            _collapseIcon = ReadParam(node["collapse-icon"], "BuiltIn\\Icons\\collapse_all.gif");
            _collapseAllIcon = ReadParam(node["collapse-all-icon"], "BuiltIn\\Icons\\collall.gif");
            _expandIcon = ReadParam(node["expand-icon"], "BuiltIn\\Icons\\expand_all.gif");
            _expandAllIcon = ReadParam(node["expand-all-icon"], "BuiltIn\\Icons\\expall.gif");

            _style = ReadParam(node["style-sheet"], "BuiltIn\\StyleSheets\\d2hXmlInt.css");
            _script = ReadParam(node["script"], "BuiltIn\\Scripts\\d2hXmlInt.js");

            // Spaces are removed so style names match class names. For example, "C1 Section
            // Expanded" becomes "C1SectionExpanded".
            _beginSectionExpandedName = ReadParam(node["begin-section-expanded-style"], "C1 Section Expanded").Replace(" ", "");
            _beginSectionCollapsedName = ReadParam(node["begin-section-collapsed-style"], "C1 Section Collapsed").Replace(" ", "");
            _endSectionName = ReadParam(node["end-section-style"], "C1 Section End").Replace(" ", "");

            _collapseAllImageAlternate = ReadParam(node["collapse-all-image-alt"], "CollapseAll image");
            _expandAllImageAlternate = ReadParam(node["expand-all-image-alt"], "ExpandAll image");
            _collapseImageAlternate = ReadParam(node["collapse-image-alt"], "Collapse image");
            _expandImageAlternate = ReadParam(node["expand-image-alt"], "Expand image");

            _collapseAllLabel = ReadParam(node["collapse-all-label"], "Collapse All");
            _expandAllLabel = ReadParam(node["expand-all-label"], "Expand All");
        }

        /// <summary>
        /// Copies required files to help project
        /// </summary>
        /// <param name="targetPath">Path to target directory</param>
        public void CopyRequiredFiles(string targetPath)
        {
            string transformDir = targetPath + Const.TargetSubdirectory;

            CopyFile(Const.TransformsDirectory + _collapseIcon, transformDir + _collapseIcon);
            CopyFile(Const.TransformsDirectory + _collapseAllIcon, transformDir + _collapseAllIcon);
            CopyFile(Const.TransformsDirectory + _expandIcon, transformDir + _expandIcon);
            CopyFile(Const.TransformsDirectory + _expandAllIcon, transformDir + _expandAllIcon);

            CopyFile(Const.TransformsDirectory + _style, transformDir + _style);
            CopyFile(Const.TransformsDirectory + _script, transformDir + _script);
        }

        #endregion

        #region Private processing

        /// <summary>
        /// Existing targets are kept, and missing subfolders such as BuiltIn\Icons are created.
        /// </summary>
        private void CopyFile(string sourceFile, string targetFile)
        {
            if (File.Exists(targetFile))
            {
                return;
            }

            DirectoryInfo dir = Directory.GetParent(targetFile);
            if (!dir.Exists)
            {
                dir.Create();
            }

            File.Copy(sourceFile, targetFile, true);
        }

        /// <summary>
        /// Relative form: "..\TransformFiles\" + name, resolved from a page one folder below the
        /// output root. Otherwise the installed copy's path is used.
        /// </summary>
        private string GetFullFileName(string fileName)
        {
            if (_pathRelativeTarget)
            {
                return ".." + Const.TargetSubdirectory + fileName;
            }
            return Const.TransformsDirectory + fileName;
        }

        private string ReadParam(XmlNode node, string defValue)
        {
            if (node == null)
            {
                return defValue;
            }
            return node.InnerText;
        }

        private void AddAttribute(XmlNode node, string name, string value)
        {
            XmlAttribute newAttr = node.OwnerDocument.CreateAttribute(name);
            newAttr.Value = value;
            node.Attributes.Append(newAttr);
        }

        /// <summary>
        /// The images are hidden at zero size. They carry the icon sources and alt text for the
        /// script to read by id.
        /// </summary>
        private XmlNode GetImageNode(XmlDocument doc, string id, string src, string alt)
        {
            XmlNode result = doc.CreateElement("img", doc.DocumentElement.NamespaceURI);
            AddAttribute(result, "id", id);
            AddAttribute(result, "style", "display:none; height:0; width:0;");
            AddAttribute(result, "src", src);
            AddAttribute(result, "alt", alt);
            AddAttribute(result, "title", alt);
            return result;
        }

        private void AddTopHeader(XmlDocument doc)
        {
            // The toggle-all handlers receive the toggle-all image element, found by its id.
            string resourceCall = String.Format("document.getElementById('{0}')", SectionConst.ElementIds.ToggleAllImage);
            XmlNode commonNode = doc.CreateElement("span", doc.DocumentElement.NamespaceURI);
            AddAttribute(commonNode, "onclick", String.Format("{0}({1})", SectionConst.JSMethods.ExpandCollapseAll, resourceCall));
            AddAttribute(commonNode, "style", "cursor:default;");
            AddAttribute(commonNode, "onkeypress", String.Format("{0}({1}, event)", SectionConst.JSMethods.ExpandCollapseAllCheckKey, resourceCall));
            AddAttribute(commonNode, "tabindex", "0");

            XmlNode node1 = doc.CreateElement("img", doc.DocumentElement.NamespaceURI);
            AddAttribute(node1, "id", SectionConst.ElementIds.ToggleAllImage);
            AddAttribute(node1, "class", SectionConst.ElementClasses.ToggleAll);
            AddAttribute(node1, "src", GetFullFileName(_expandAllIcon));
            AddAttribute(node1, "alt", _collapseAllImageAlternate);
            AddAttribute(node1, "title", _collapseAllImageAlternate);
            commonNode.AppendChild(node1);

            XmlNode node2 = doc.CreateElement("label", doc.DocumentElement.NamespaceURI);
            AddAttribute(node2, "id", SectionConst.ElementIds.CollapseAllLabel);
            AddAttribute(node2, "for", resourceCall);
            AddAttribute(node2, "style", "display: none;");
            node2.InnerText = _collapseAllLabel;
            commonNode.AppendChild(node2);

            XmlNode node3 = doc.CreateElement("label", doc.DocumentElement.NamespaceURI);
            AddAttribute(node3, "id", SectionConst.ElementIds.ExpandAllLabel);
            AddAttribute(node3, "for", resourceCall);
            AddAttribute(node3, "style", "display: none;");
            node3.InnerText = _expandAllLabel;
            commonNode.AppendChild(node3);

            // An existing header box is reused. Otherwise one is built and placed after the
            // breadcrumbs, at the start of the main text, or at the start of the root.
            XmlNode headerNode = doc.SelectSingleNode(string.Format(XPath.MainHeaderBox, SectionConst.ElementClasses.Header), _nsManager);
            XmlNode headerTable = null;
            if (headerNode == null)
            {
                headerNode = doc.CreateElement("div", doc.DocumentElement.NamespaceURI);
                AddAttribute(headerNode, "class", SectionConst.ElementClasses.Header);

                XmlNode tableNode = doc.CreateElement("table", doc.DocumentElement.NamespaceURI);
                headerNode.AppendChild(tableNode);
                AddAttribute(tableNode, "class", SectionConst.ElementClasses.HeaderTable);

                XmlNode trNode = doc.CreateElement("tr", doc.DocumentElement.NamespaceURI);
                tableNode.AppendChild(trNode);

                XmlNode tdNode = doc.CreateElement("td", doc.DocumentElement.NamespaceURI);
                trNode.AppendChild(tdNode);

                XmlNode breadcrumbs = doc.SelectSingleNode(XPath.MainHeaderPlacement, _nsManager);
                if (breadcrumbs != null)
                {
                    XmlNode doc_header = breadcrumbs.SelectSingleNode(XPath.MainHeaderPlacement1, _nsManager);
                    if (doc_header != null)
                        doc_header.ParentNode.InsertAfter(headerNode, doc_header);
                    else
                        breadcrumbs.PrependChild(headerNode);
                }
                else
                {
                    doc.DocumentElement.PrependChild(headerNode);
                }

                headerTable = tdNode;
            }

            // For a reused header, the toggle-all control goes in the first cell of its header
            // table.
            if (headerTable == null)
                headerTable = headerNode.SelectSingleNode(string.Format(XPath.MainHeaderTable, SectionConst.ElementClasses.HeaderTable), _nsManager);

            // If no such cell exists, the toggle-all control is not added.
            if (headerTable != null)
            {
                headerTable.AppendChild(commonNode);
            }
        }

        /// <summary>
        /// Each PrependChild puts the new node first. The body ends up starting with expand-all,
        /// collapse-all, expand, collapse, and the head starts with the script, then the
        /// stylesheet.
        /// </summary>
        private void AddRequiredNodes(XmlDocument doc)
        {
            XmlNode headNode = doc.SelectSingleNode("//xhtml:head", _nsManager);
            XmlNode bodyNode = doc.SelectSingleNode("//xhtml:body", _nsManager);
            if (headNode == null)
                headNode = doc.DocumentElement;
            if (bodyNode == null)
                bodyNode = doc.DocumentElement;
            XmlNode styleSheet = doc.CreateElement("link", doc.DocumentElement.NamespaceURI);
            AddAttribute(styleSheet, "href", GetFullFileName(_style));
            AddAttribute(styleSheet, "type", "text/css");
            AddAttribute(styleSheet, "rel", "stylesheet");
            headNode.PrependChild(styleSheet);

            XmlNode collapseImage = GetImageNode(doc, SectionConst.ElementIds.CollapseImage, GetFullFileName(_collapseIcon), _collapseImageAlternate);
            bodyNode.PrependChild(collapseImage);

            XmlNode expandImage = GetImageNode(doc, SectionConst.ElementIds.ExpandImage, GetFullFileName(_expandIcon), _expandImageAlternate);
            bodyNode.PrependChild(expandImage);

            XmlNode collapseAllImage = GetImageNode(doc, SectionConst.ElementIds.CollapseAllImage, GetFullFileName(_collapseAllIcon), _collapseAllImageAlternate);
            bodyNode.PrependChild(collapseAllImage);

            XmlNode expandAllImage = GetImageNode(doc, SectionConst.ElementIds.ExpandAllImage, GetFullFileName(_expandAllIcon), _expandAllImageAlternate);
            bodyNode.PrependChild(expandAllImage);

            //add script
            XmlNode scriptNode = doc.CreateNode(XmlNodeType.Element, "script", doc.DocumentElement.NamespaceURI);
            // Non-empty text keeps the writer from emitting a self-closed script tag.
            scriptNode.InnerText = " ";
            AddAttribute(scriptNode, "language", "JavaScript");
            AddAttribute(scriptNode, "type", "text/JavaScript");
            AddAttribute(scriptNode, "src", GetFullFileName(_script));
            headNode.PrependChild(scriptNode);
        }

        /// <summary>
        /// Creates a section header.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        private XmlNode CreateSectionHeader(XmlNode node, int index)
        {
            // Ids use the index in the header list, so they are unique per page. Skipped blank
            // headers leave gaps in the numbering.
            string toggleTitleId = "d2ht_toggleTitle" + index.ToString();
            XmlDocument doc = node.OwnerDocument;
            // The header keeps the original element name and class, so its styling still applies.
            XmlNode header = doc.CreateElement(node.Name, doc.DocumentElement.NamespaceURI);
            string className = GetAttributeValue(node, "class");
            if (className.Length != 0)
                AddAttribute(header, "class", className);

            XmlNode commonNode = doc.CreateElement("span", doc.DocumentElement.NamespaceURI);
            header.AppendChild(commonNode);
            AddAttribute(commonNode, "onclick", string.Format("{0}({1})", SectionConst.JSMethods.ExpandCollapse, toggleTitleId));
            AddAttribute(commonNode, "style", "cursor:default;");
            AddAttribute(commonNode, "onkeypress", String.Format("{0}({1}, event)", SectionConst.JSMethods.ExpandCollapseCheckKey, toggleTitleId));
            AddAttribute(commonNode, "tabindex", "0");

            XmlNode toggle = doc.CreateElement("img", doc.DocumentElement.NamespaceURI);
            commonNode.AppendChild(toggle);

            AddAttribute(toggle, "id", toggleTitleId);
            AddAttribute(toggle, "onload", string.Format("{0}(event)", SectionConst.JSMethods.OnLoadImage));
            AddAttribute(toggle, "class", SectionConst.ElementClasses.Toggle);
            AddAttribute(toggle, "name", SectionConst.ElementNames.ToggleSwitch);
            AddAttribute(toggle, "src", GetFullFileName(_collapseIcon));


            className = GetAttributeValue(node, "class");
            // Only the collapsed-start class gives "c". Every other class gives "e".
            AddAttribute(toggle, SectionConst.InitialSectionStateAttribute, className.Equals(_beginSectionCollapsedName) ? "c" : "e");

            // copy body of node
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                commonNode.AppendChild(node.ChildNodes[i].CloneNode(true));
            }

            return header;
        }

        /// <summary>
        /// Creates a section body.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        private XmlNode CreateSectionBody(XmlNode node, int index)
        {
            // The id pairs with d2ht_toggleTitle of the same index.
            string toggleSectionId = "d2ht_toggleSection" + index.ToString();
            XmlNode body = node.OwnerDocument.CreateElement("div", node.OwnerDocument.DocumentElement.NamespaceURI);

            AddAttribute(body, "id", toggleSectionId);
            AddAttribute(body, "class", "d2ht_section");
            AddAttribute(body, "style", "");
            return body;
        }

        /// <summary>
        /// Gets the value of the specified attribute in the specified node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="attrName">Name of the attr.</param>
        /// <returns></returns>
        private string GetAttributeValue(XmlNode node, string attrName)
        {
            // The name is compared exactly and is case-sensitive, including any prefix. A missing
            // attribute gives an empty string.
            for (int i = 0; i < node.Attributes.Count; i++)
            {
                if (node.Attributes[i].Name.Equals(attrName))
                {
                    return node.Attributes[i].Value;
                }
            }

            return string.Empty;
        }
        #endregion

        #endregion
    }
}
