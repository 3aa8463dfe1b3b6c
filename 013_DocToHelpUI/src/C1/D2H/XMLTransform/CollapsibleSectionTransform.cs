using System;
using System.Xml;
using System.IO;

namespace C1.D2H.XMLTransform
{
    /// <summary>
    /// Rewrites section heading paragraphs into clickable headers plus a div that holds the
    /// following content, so the script can toggle them.
    /// </summary>
    public class CollapsibleSectionTransform : IXMLTransform
    {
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
        private bool _pathRelativeTarget;
        private XmlNamespaceManager _nsManager;

        public CollapsibleSectionTransform() : this(true) { }

        internal CollapsibleSectionTransform(bool pathRelativeTarget)
        {
            _pathRelativeTarget = pathRelativeTarget;
            _nsManager = null;
        }

        /// <summary>
        /// Returns true only when at least one header with non-blank text was found; only then are
        /// the top header, script, style and images added.
        /// </summary>
        public bool Execute(XmlDocument doc)
        {
            bool hasSections = false;

            _nsManager = new XmlNamespaceManager(doc.NameTable);
            // The xhtml prefix is bound to whatever namespace the root uses, so XPath patterns
            // work with or without an XHTML namespace.
            _nsManager.AddNamespace("xhtml", doc.DocumentElement.NamespaceURI);

            XmlNodeList elements = doc.SelectNodes(
                string.Format(Const.CollapsibleSection.XPathPatterns.SectionHeaders,
                    _beginSectionExpandedName, _beginSectionCollapsedName), _nsManager);

            for (int i = 0; i < elements.Count; ++i)
            {
                // find section to mark
                XmlNode node = elements[i];
                string innerText = node.InnerText ?? string.Empty;
                // Headers with only whitespace are skipped and get no section, but their indexes
                // still advance.
                if (string.IsNullOrEmpty(innerText.Trim()))
                {
                    continue;
                }

                hasSections = true;
                // Climbs to the outermost ancestor whose text is exactly the header's text, so
                // wrappers around the heading are replaced too; stops below body and html.
                while (true)
                {
                    XmlNode parentNode = node.ParentNode;

                    if (parentNode == null ||
                        parentNode.Name.ToLower().Equals("html") ||
                        parentNode.Name.ToLower().Equals("body") ||
                        parentNode.InnerText != innerText)
                    {
                        break;
                    }

                    node = parentNode;
                }
               

                // Collected before the document changes, so the body stops right at the next
                // header even though nodes move meanwhile.
                var nextBegin = i < elements.Count - 1 ? elements[i + 1] : null;

                // create header
                XmlNode headerNode = CreateSectionHeader(node, i);
                node.ParentNode.InsertBefore(headerNode, node);

                // create body
                XmlNode bodyNode = CreateSectionBody(node, i);
                node.ParentNode.InsertBefore(bodyNode, node);
                // The original header is removed after its children are cloned into the new
                // header.
                node.ParentNode.RemoveChild(node);

                // Each append moves the sibling into the body, so bodyNode.NextSibling keeps
                // advancing through the rest of the parent.
                for (node = bodyNode.NextSibling; node != null ; node = bodyNode.NextSibling)
                {
                    if (node == nextBegin)
                    {
                        break;
                    }
                    bodyNode.AppendChild(node);

                    // workaround for the issue of embedded sections
                    var attr = node.Attributes != null ? node.Attributes["class"] : null;
                    // The end-section node itself is kept inside the body before the loop stops.
                    if (attr != null && !string.IsNullOrEmpty(attr.Value) && attr.Value.Equals(_endSectionName))
                    {
                        break;
                    }   
                }
            }

            if (hasSections)
            {
                AddTopHeader(doc);
                AddRequiredNodes(doc);
            }

            return hasSections;
        }

        /// <summary>
        /// A missing element falls back to the built-in default. Style names have spaces removed to
        /// match the class values in the document, e.g. "C1 Section End" becomes "C1SectionEnd".
        /// </summary>
        public void ReadParams(XmlNode node)
        {
            if (node == null)
            {
                return;
            }

            _collapseIcon = ReadParam(node["collapse-icon"], "BuiltIn\\Icons\\collapse_all.gif");
            _collapseAllIcon = ReadParam(node["collapse-all-icon"], "BuiltIn\\Icons\\collall.gif");
            _expandIcon = ReadParam(node["expand-icon"], "BuiltIn\\Icons\\expand_all.gif");
            _expandAllIcon = ReadParam(node["expand-all-icon"], "BuiltIn\\Icons\\expall.gif");
            _style = ReadParam(node["style-sheet"], @"BuiltIn\StyleSheets\d2hXmlInt.css");
            _script = ReadParam(node["script"], @"BuiltIn\Scripts\d2hXmlInt.js");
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
        /// Paths are relative, so a default icon "BuiltIn\Icons\collall.gif" lands under target +
        /// "\TransformFiles\BuiltIn\Icons\collall.gif".
        /// </summary>
        public void CopyRequiredFiles(string targetPath)
        {
            string targetDir = targetPath + Const.TargetSubdirectory;

            CopyFile(Const.TransformsDirectory + _collapseIcon, targetDir + _collapseIcon);
            CopyFile(Const.TransformsDirectory + _collapseAllIcon, targetDir + _collapseAllIcon);
            CopyFile(Const.TransformsDirectory + _expandIcon, targetDir + _expandIcon);
            CopyFile(Const.TransformsDirectory + _expandAllIcon, targetDir + _expandAllIcon);
            CopyFile(Const.TransformsDirectory + _style, targetDir + _style);
            CopyFile(Const.TransformsDirectory + _script, targetDir + _script);
        }

        private void CopyFile(string sourceFile, string targetFile)
        {
            // An existing target is never overwritten, so edited copies in the output survive
            // rebuilds.
            if (File.Exists(targetFile))
            {
                return;
            }

            DirectoryInfo parent = Directory.GetParent(targetFile);
            if (!parent.Exists)
            {
                parent.Create();
            }
            File.Copy(sourceFile, targetFile, true);
        }

        /// <summary>
        /// Relative links go one level up from the page into the TransformFiles folder; otherwise
        /// they point into the install folder.
        /// </summary>
        private string GetFullFileName(string fileName)
        {
            if (_pathRelativeTarget)
            {
                return ".." + Const.TargetSubdirectory + fileName;
            }
            else
            {
                return Const.TransformsDirectory + fileName;
            }
        }

        private string ReadParam(XmlNode node, string defValue)
        {
            if (node == null)
            {
                return defValue;
            }

            // A present but empty element yields an empty string rather than the default.
            return node.InnerText;
        }

        private void AddAttribute(XmlNode node, string name, string value)
        {
            XmlAttribute attr = node.OwnerDocument.CreateAttribute(name);
            attr.Value = value;
            node.Attributes.Append(attr);
        }

        private XmlNode GetImageNode(XmlDocument doc, string id, string src, string alt)
        {
            XmlNode imgNode = doc.CreateElement("img", doc.DocumentElement.NamespaceURI);
            AddAttribute(imgNode, "id", id);
            AddAttribute(imgNode, "style", "display:none; height:0; width:0;");
            AddAttribute(imgNode, "src", src);
            AddAttribute(imgNode, "alt", alt);
            AddAttribute(imgNode, "title", alt);

            return imgNode;
        }

        /// <summary>
        /// Puts the expand/collapse-all control into the first cell of the header table, building
        /// the header div if the page has none.
        /// </summary>
        private void AddTopHeader(XmlDocument doc)
        {
            string checkVariable = string.Format("document.getElementById('{0}')", Const.CollapsibleSection.ElementIds.ToggleAllImage);
            XmlNode spanNode = doc.CreateElement("span", doc.DocumentElement.NamespaceURI);
            AddAttribute(spanNode, "onclick", 
                string.Format("{0}({1})", Const.CollapsibleSection.JSMethods.ExpandCollapseAll, checkVariable));
            AddAttribute(spanNode, "style", "cursor:default;");
            AddAttribute(spanNode, "onkeypress", 
                string.Format("{0}({1}, event)", Const.CollapsibleSection.JSMethods.ExpandCollapseAllCheckKey, checkVariable));
            AddAttribute(spanNode, "tabindex", "0");

            XmlNode imgNode = doc.CreateElement("img", doc.DocumentElement.NamespaceURI);
            AddAttribute(imgNode, "id", Const.CollapsibleSection.ElementIds.ToggleAllImage);
            AddAttribute(imgNode, "class", Const.CollapsibleSection.ElementClasses.ToggleAll);
            // Starts with the expand-all icon while its alt text reads collapse-all; the script is
            // expected to switch these at runtime.
            AddAttribute(imgNode, "src", GetFullFileName(_expandAllIcon));
            AddAttribute(imgNode, "alt", _collapseAllImageAlternate);
            AddAttribute(imgNode, "title", _collapseAllImageAlternate);
            spanNode.AppendChild(imgNode);

            XmlNode collapseLabelNode = doc.CreateElement("label", doc.DocumentElement.NamespaceURI);
            AddAttribute(collapseLabelNode, "id", Const.CollapsibleSection.ElementIds.CollapseAllLabel);
            AddAttribute(collapseLabelNode, "for", checkVariable);
            AddAttribute(collapseLabelNode, "style", "display: none;");
            collapseLabelNode.InnerText = _collapseAllLabel;
            spanNode.AppendChild(collapseLabelNode);

            XmlNode expandLabelNode = doc.CreateElement("label", doc.DocumentElement.NamespaceURI);
            AddAttribute(expandLabelNode, "id", Const.CollapsibleSection.ElementIds.ExpandAllLabel);
            AddAttribute(expandLabelNode, "for", checkVariable);
            AddAttribute(expandLabelNode, "style", "display: none;");
            expandLabelNode.InnerText = _expandAllLabel;
            spanNode.AppendChild(expandLabelNode);

            XmlNode headerNode = doc.SelectSingleNode(
                string.Format(Const.CollapsibleSection.XPathPatterns.MainHeaderBox, Const.CollapsibleSection.ElementClasses.Header), _nsManager);
            XmlNode td = null;
            if (headerNode == null)
            {
                headerNode = doc.CreateElement("div", doc.DocumentElement.NamespaceURI);
                AddAttribute(headerNode, "class", Const.CollapsibleSection.ElementClasses.Header);

                XmlNode tableNode = doc.CreateElement("table", doc.DocumentElement.NamespaceURI);
                headerNode.AppendChild(tableNode);
                AddAttribute(tableNode, "class", Const.CollapsibleSection.ElementClasses.HeaderTable);

                XmlNode trNode = doc.CreateElement("tr", doc.DocumentElement.NamespaceURI);
                tableNode.AppendChild(trNode);

                XmlNode tdNode = doc.CreateElement("td", doc.DocumentElement.NamespaceURI);
                trNode.AppendChild(tdNode);

                // A new header goes after the breadcrumbs inside the main text div, else first in
                // that div, else first in the root.
                XmlNode div = doc.SelectSingleNode(Const.CollapsibleSection.XPathPatterns.MainHeaderPlacement, _nsManager);
                if (div != null)
                {
                    var breadCrumbsNode = div.SelectSingleNode(Const.CollapsibleSection.XPathPatterns.MainHeaderPlacement1, _nsManager);
                    if (breadCrumbsNode != null)
                    {
                        breadCrumbsNode.ParentNode.InsertAfter(headerNode, breadCrumbsNode);
                    }
                    else
                    {
                        div.PrependChild(headerNode);
                    }
                }
                else
                {
                    doc.DocumentElement.PrependChild(headerNode);
                }

                td = tdNode;
            }

            if (td == null)
            {
                td = headerNode.SelectSingleNode(
                    string.Format(Const.CollapsibleSection.XPathPatterns.MainHeaderTable, Const.CollapsibleSection.ElementClasses.HeaderTable), _nsManager);
            }
            if (td != null)
            {
                td.AppendChild(spanNode);
            }
        }

        private void AddRequiredNodes(XmlDocument doc)
        {
            XmlNode head = doc.SelectSingleNode("//xhtml:head", _nsManager) ?? doc.DocumentElement;
            XmlNode body = doc.SelectSingleNode("//xhtml:body", _nsManager) ?? doc.DocumentElement;

            XmlNode linkNode = doc.CreateElement("link", doc.DocumentElement.NamespaceURI);
            AddAttribute(linkNode, "href", GetFullFileName(_style));
            AddAttribute(linkNode, "type", "text/css");
            AddAttribute(linkNode, "rel", "stylesheet");
            // Each PrependChild goes to the front, so the script inserted last ends up before this
            // link in head.
            head.PrependChild(linkNode);

            XmlNode collapseNode = GetImageNode(doc, Const.CollapsibleSection.ElementIds.CollapseImage, GetFullFileName(_collapseIcon), _collapseImageAlternate);
            body.PrependChild(collapseNode);

            XmlNode expandNode = GetImageNode(doc, Const.CollapsibleSection.ElementIds.ExpandImage, GetFullFileName(_expandIcon), _expandImageAlternate);
            body.PrependChild(expandNode);

            XmlNode collapseAllNode = GetImageNode(doc, 
                Const.CollapsibleSection.ElementIds.CollapseAllImage, GetFullFileName(_collapseAllIcon), _collapseAllImageAlternate);
            body.PrependChild(collapseAllNode);

            XmlNode expandAllNode = GetImageNode(doc, Const.CollapsibleSection.ElementIds.ExpandAllImage, 
                GetFullFileName(_expandAllIcon), _expandAllImageAlternate);
            body.PrependChild(expandAllNode);

            XmlNode scriptNode = doc.CreateNode(XmlNodeType.Element, "script", doc.DocumentElement.NamespaceURI);
            // A single space keeps the element from serialising as self-closing, which some
            // browsers do not accept for script.
            scriptNode.InnerText = " ";
            AddAttribute(scriptNode, "language", "JavaScript");
            AddAttribute(scriptNode, "type", "text/JavaScript");
            AddAttribute(scriptNode, "src", GetFullFileName(_script));
            head.PrependChild(scriptNode);
        }

        private XmlNode CreateSectionHeader(XmlNode node, int index)
        {
            // The index makes ids unique per page, e.g. the third header gets "d2ht_toggleTitle2"
            // and its body "d2ht_toggleSection2".
            string state = "d2ht_toggleTitle" + index.ToString();

            XmlDocument doc = node.OwnerDocument;
            XmlNode header = doc.CreateElement(node.Name, doc.DocumentElement.NamespaceURI);
            string sourceClass = GetAttributeValue(node, "class");
            if (sourceClass.Length > 0)
            {
                AddAttribute(header, "class", sourceClass);
            }

            XmlNode span = doc.CreateElement("span", doc.DocumentElement.NamespaceURI);
            header.AppendChild(span);
            AddAttribute(span, "onclick", 
                string.Format("{0}({1})", Const.CollapsibleSection.JSMethods.ExpandCollapse, state));
            AddAttribute(span, "style", "cursor:default;");
            AddAttribute(span, "onkeypress", string.Format("{0}({1}, event)", 
                Const.CollapsibleSection.JSMethods.ExpandCollapseCheckKey, state));
            AddAttribute(span, "tabindex", "0");

            XmlNode imgNode = doc.CreateElement("img", doc.DocumentElement.NamespaceURI);
            span.AppendChild(imgNode);
            AddAttribute(imgNode, "id", state);
            AddAttribute(imgNode, "onload",
                string.Format("{0}(event)", Const.CollapsibleSection.JSMethods.OnLoadImage));
            AddAttribute(imgNode, "class", Const.CollapsibleSection.ElementClasses.Toggle);
            AddAttribute(imgNode, "name", Const.CollapsibleSection.ElementNames.ToggleSwitch);
            AddAttribute(imgNode, "src", GetFullFileName(_collapseIcon));
            sourceClass = GetAttributeValue(node, "class");
            // The initial state is "c" only for the collapsed class; any other class, including
            // the expanded one, gives "e".
            AddAttribute(imgNode, Const.CollapsibleSection.InitialSectionStateAttribute, sourceClass.Equals(_beginSectionCollapsedName) ? "c" : "e");


            // Children are cloned, not moved, because the source node is deleted afterwards.
            for (int i = 0; i < node.ChildNodes.Count; ++i)
            {
                span.AppendChild(node.ChildNodes[i].CloneNode(true));
            }

            return header;
        }

        private XmlNode CreateSectionBody(XmlNode node, int index)
        {
            string divID = "d2ht_toggleSection" + index.ToString();
            XmlNode div = node.OwnerDocument.CreateElement("div", node.OwnerDocument.DocumentElement.NamespaceURI);
            AddAttribute(div, "id", divID);
            AddAttribute(div, "class", Const.CollapsibleSection.ElementClasses.Section);
            AddAttribute(div, "style", "");

            return div;
        }

        private string GetAttributeValue(XmlNode node, string attrName)
        {

            // Matches the attribute name case-sensitively; returns empty when absent, so callers
            // can test Length.
            for (int i = 0; i < node.Attributes.Count; ++i)
            {
                if (node.Attributes[i].Name.Equals(attrName))
                {
                    return node.Attributes[i].Value; 
                }
            }

            return string.Empty;
        }
    }
}
