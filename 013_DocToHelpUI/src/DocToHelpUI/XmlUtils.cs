using System;
using System.Collections.Generic;
using System.Xml;
using System.Collections;
using System.Windows.Forms;

namespace DocToHelpUI
{
	/// <summary>
	/// Static helpers that read and reshape the XHTML DOM of a help topic. Most methods change the
	/// tree in place and do not check their arguments for null.
	/// </summary>
	static class XmlUtils
	{
        /// <summary>
        /// Reads an attribute from the attribute collection checking whether attribute exists.
        /// </summary>
        public static string ReadStringAttribute(XmlAttributeCollection attrs, string attrName, string defaultValue)
        {
            XmlAttribute attr = attrs[attrName];
            return (attr == null) ? defaultValue : attr.Value;
        }

        /// <summary>
        /// Reads an attribute from the attribute collection checking whether attribute exists.
        /// </summary>
        public static int ReadIntAttribute(XmlAttributeCollection attrs, string attrName, int defaultValue)
        {
            XmlAttribute attr = attrs[attrName];
            int value = defaultValue;
			if (attr != null && !string.IsNullOrEmpty(attr.Value))
            {
                try
                {
                    // A value that Convert cannot parse, such as "abc" or one outside the Int32
                    // range, is swallowed, and the default is returned.
                    value = Convert.ToInt32(attr.Value);
                }
                catch
                {
                }
            }
            return value;
        }

        /// <summary>
        /// Sets an attribute to the node;
        /// removes the attribute when attrValue equals null or empty string.
        /// </summary>
        public static void SetAttribute(XmlNode node, string attrName, string attrValue)
        {
            // Passing null or "" works as a delete, so an attribute is never left on the node with
            // an empty value.
            if (string.IsNullOrEmpty(attrValue))
            {
                XmlAttribute attrToRemove = node.Attributes[attrName];
                if (attrToRemove != null)
                {
                    node.Attributes.Remove(attrToRemove);
                }
            }
            else
            {
                XmlAttribute attr = node.OwnerDocument.CreateAttribute(attrName);
                attr.Value = attrValue;
                // SetNamedItem replaces an attribute of the same name, so calling this twice
                // leaves one attribute holding the second value.
                node.Attributes.SetNamedItem(attr);
            }
        }

        /// <summary>
        /// Searches for the specified block tag from the qualified path.
        /// </summary>
        public static XmlNode GetNodeByPath(XmlDocument document, string path, string item)
        {
            // item may list several tag names separated by '|'. The first name found in path wins,
            // not the one that occurs last in the path.
            string[] items = item.Split('|');
            int index = -1;
            for (int k = 0; k < items.Length; k++)
            {
                // The trailing "[" makes "/p[" match only the tag p, never a longer name such as
                // "/pre[".
                index = path.LastIndexOf("/" + items[k] + "[");
                if (index >= 0)
                {
                    break;
                }
            }
            if (index >= 0)
            {
                // This cuts the path just after the matched step. For example,
                // "html[1]/body[1]/p[2]/b[1]" with item "p" gives "/html[1]/body[1]/p[2]".
                int indexCharEnd = path.IndexOf('/', index + 1);
                return document.SelectSingleNode("/" + ((indexCharEnd > 0) ? path.Substring(0, indexCharEnd) : path));
            }
            else
            {
                // When no step in path names the item, the search walks down from the node at path
                // through single-child chains. Any text or other non-element child on the way ends
                // the search with null.
                XmlNode rootNode = document.SelectSingleNode("/" + path);
                while (rootNode != null && rootNode.ChildNodes.Count == 1)
                {
                    XmlNode node = rootNode.FirstChild;
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        if (node.Name == item)
                        {
                            return node;
                        }
                    }
                    else
                    {
                        return null;
                    }
                    rootNode = node;
                }
            }
            return null;
        }

        /// <summary>
        /// Copies attributes from one element to other element.
        /// </summary>
        /// <param name="fromElement">Element to copy attributes from.</param>
        /// <param name="toElement">Element to copy attributes to.</param>
        /// <param name="exceptD2HMLAttribute">If this flag equals true copies all attributes to the target element
        /// excepting the "d2hml" attribute.</param>
        public static void CopyAttributes(XmlElement fromElement, XmlElement toElement, bool exceptD2HMLAttribute)
        {
            XmlAttribute[] atts = new XmlAttribute[fromElement.Attributes.Count];
            fromElement.Attributes.CopyTo(atts, 0);
            for (int k = 0; k < atts.Length; k++)
            {
                // Specified is false for default values supplied by a schema or DTD, so only
                // attributes written in the source are copied.
                if (atts[k].Specified)
                {
                    if (!exceptD2HMLAttribute || atts[k].Name != "d2hml")
                    {
                        toElement.SetAttribute(atts[k].Name, atts[k].Value);
                    }
                }
            }
        }

        /// <summary>
        /// Copies attributes from one element to other element.
        /// </summary>
        /// <param name="fromElement">Element to copy attributes from.</param>
        /// <param name="toElement">Element to copy attributes to.</param>
        /// <param name="exceptAttributes">If the value of this flag isn't null then 
        /// the attributes with the specified names will not be copied to the target element.</param>
        public static void CopyAttributes(XmlElement fromElement, XmlElement toElement, List<string> exceptAttributes)
        {
            XmlAttribute[] atts = new XmlAttribute[fromElement.Attributes.Count];
            fromElement.Attributes.CopyTo(atts, 0);
            for (int k = 0; k < atts.Length; k++)
            {
                XmlAttribute att = atts[k];
                if (att.Specified)
                {
                    string attrName = att.Name;
                    if (exceptAttributes == null || !exceptAttributes.Contains(attrName))
                    {
                        toElement.SetAttribute(attrName, att.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether two elements can be concatenated.
        /// </summary>
		public static bool CanBeConcatenated(XmlElement element1, XmlElement element2)
        {
            if (element1.Name != element2.Name)
            {
                return false;
            }

            // Block elements are never merged, even when their names and attributes are equal.
            if (IsBlockTagName(element1.Name) )
            {
                return false;
            }

            // Both directions are checked so that an attribute present on only one element blocks
            // the merge. Values are compared case-sensitively, unlike ElementsHasSameAttributes.
            foreach (XmlAttribute att1 in element1.Attributes)
            {
                if (!element2.HasAttribute(att1.Name) || (element2.GetAttribute(att1.Name) != att1.Value))
                {
                    return false;
                }
            }
            foreach (XmlAttribute att2 in element2.Attributes)
            {
                if (!element1.HasAttribute(att2.Name) || (element1.GetAttribute(att2.Name) != att2.Value))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Determines whether the specified element is a block tag.
        /// </summary>
        public static bool IsBlockTag(XmlElement element)
        {
            return IsBlockTag(element, false);
        }

        /// <summary>
        /// Determines whether the specified element is a block tag.
        /// </summary>
        public static bool IsBlockTag(XmlElement element, bool forEditing)
        {
            if (element == null)
            {
                // A null element counts as a block, so callers that walk up past the root stop as
                // if they had hit a block boundary.
                return true;
            }
            return IsBlockTagName(element.Name, forEditing);
        }

        /// <summary>
        /// Determines whether the specified element is a block tag.
        /// </summary>
        public static bool IsBlockTagName(string name)
        {
            return IsBlockTagName(name, false);
        }

        /// <summary>
        /// Determines whether the specified element is a block tag.
        /// </summary>
        public static bool IsBlockTagName(string name, bool forEditing)
        {
            name = name.ToLower();
            return name == "p" || name == "h1" || name == "h2" || name == "h3" || name == "h4"
                || name == "h5" || name == "div" || name == "address"  || name == "blockquote"
                || name == "center" || name == "dir" || name == "dl" || name == "fieldset"
                || name == "form" || name == "hr" || name == "isindex" || name == "menu"
                || name == "noframe" || name == "noscript" || name == "ol" || name == "pre"
                || name == "table" || name == "ul" || name == "dd" || name == "dt"
                || name == "frameset" || (!forEditing && name == "li") || name == "tbody" || name == "td"
				|| name == "tfoot" || name == "th" || name == "thead" || name == "tr";
        }

        /// <summary>
        /// Determines whether the specified element is the table tag.
        /// </summary>
        public static bool IsTableTag(XmlElement element)
        {
            if (element == null)
            {
                // A null element counts as a table tag, which matches how IsBlockTag treats null.
                return true;
            }
            return IsTableTagName(element.Name);
        }

        /// <summary>
        /// Determines whether the specified element is the table tag.
        /// </summary>
        public static bool IsTableTagName(string name)
        {
            name = name.ToLower();
            return name == "table" || name == "tbody" || name == "td"
		        || name == "tfoot" || name == "th" || name == "thead" || name == "tr";
        }

        /// <summary>
        /// Determines whether the specified name is the table cell tag.
        /// </summary>
        public static bool IsTableCellTagName(string name)
        {
            name = name.ToLower();
            return name == "td" || name == "th";
        }

        /// <summary>
        /// Determines whether the specified name is the list item tag.
        /// </summary>
        public static bool IsListItemTagName(string name)
        {
            name = name.ToLower();
            return name == "li" || name == "dd" || name == "dt";
        }

        /// <summary>
        /// Determines whether the specified node is the table cell tag.
        /// </summary>
        public static bool IsTableCellTag(XmlNode node)
        {
            return ((node != null) && IsTableCellTagName(node.Name));
        }

        /// <summary>
        /// Removes empty element.
        /// </summary>
        public static void RemoveEmptyContent(XmlNode element)
        {
            // Once the element is removed, the check runs again on its parent, so a chain of
            // wrappers that were emptied one by one is removed in a single call.
            if (element.ChildNodes.Count == 0)
            {
                XmlNode parentNode = element.ParentNode;
                if (parentNode != null)
                {
                    parentNode.RemoveChild(element);
                    RemoveEmptyContent(parentNode);
                }
            }
        }

        /// <summary>
        /// Breaks a name in to the tag name and optional style name.
        /// </summary>
        /// <param name="htmlName">Name to parse.</param>
        /// <param name="tagName">Tag name.</param>
        /// <param name="styleName">Style name.</param>
        /// <param name="inlineTagName">Form inline tag name (i.e. span).</param>
        /// <param name="cssSelector">Form full CSS selector.</param>
        public static void ParseHTMLName(string htmlName, ref string tagName, ref string styleName, ref string inlineTagName, ref string cssSelector)
        {
            // Only the first "." splits the name. For example, "P.Note.X" gives tagName "p",
            // styleName "Note.X", inlineTagName "note.x" and cssSelector "p.Note.X".
            int index = htmlName.IndexOf(".");
            tagName = (index >= 0) ? htmlName.Substring(0, index) : htmlName;
            tagName = tagName.ToLower();
            styleName = (index >= 0) ? htmlName.Substring(index + 1) : "";
            // A name with no style, such as "B", gives inlineTagName "b". A styled name uses the
            // style as the inline tag name.
            inlineTagName = (string.IsNullOrEmpty(styleName)) ? tagName : styleName;
            inlineTagName = inlineTagName.ToLower();
            cssSelector = tagName.ToLower();
            if (!string.IsNullOrEmpty(styleName))
            {
                cssSelector += "." + styleName;
            }
        }

        /// <summary>
        /// Removes the node from the parent's children.
        /// </summary>
        /// <param name="node">Node to remove</param>
        /// <param name="deep">If the value true then removes the whole branch under the specified node.</param>
        public static void RemoveNode(XmlNode node, bool deep)
        {
            XmlNode parentNode = node.ParentNode;
            if (parentNode != null)
            {
                XmlNode prevNode = null;
                XmlNode nextNode = null;
                // When deep is false, the node is unwrapped: its children move up to take its
                // place. Inserting them after the node from last to first keeps their order.
                if (!deep)
                {
                    prevNode = node.FirstChild;
                    nextNode = node.LastChild;
                    XmlNodeList nodes = node.ChildNodes;
                    for (int k = nodes.Count - 1; k >= 0; k--)
                    {
                        // InsertAfter moves the child out of node.ChildNodes. The live list
                        // shrinks, so indexing from the end stays valid.
                        parentNode.InsertAfter(nodes[k], node);
                    }
                }
                else
                {
                    prevNode = node.PreviousSibling;
                    nextNode = node.NextSibling;
                }
                parentNode.RemoveChild(node);
                // After the removal, text at both new seams is joined. When unwrapping, these are
                // the first and last of the moved children; when deleting, they are the former
                // neighbours.
                MergeWithTextNeighbour(prevNode, true);
                MergeWithTextNeighbour(nextNode, false);
            }
        }

		/// <summary>
		/// Joins a text or whitespace node with the adjacent text or whitespace sibling on the
		/// given side. The given node keeps the combined value and the sibling is removed. Null is
		/// accepted and does nothing.
		/// </summary>
		public static void MergeWithTextNeighbour(XmlNode node, bool backward)
		{
			if(backward)
			{
				if(node != null && node.PreviousSibling != null && node.PreviousSibling.ParentNode != null)
				{
					if((node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.Whitespace || node.NodeType == XmlNodeType.SignificantWhitespace) &&
						(node.PreviousSibling.NodeType == XmlNodeType.Text || node.PreviousSibling.NodeType == XmlNodeType.Whitespace || node.PreviousSibling.NodeType == XmlNodeType.SignificantWhitespace))
					{
						node.Value = node.Value.Insert(0, node.PreviousSibling.Value);
						node.PreviousSibling.ParentNode.RemoveChild(node.PreviousSibling);
					}
				}
				return;
			}

			if(node != null && node.NextSibling != null && node.NextSibling.ParentNode != null)
			{
				if(node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.Whitespace || node.NodeType == XmlNodeType.SignificantWhitespace)
				{
					if(node.NextSibling.NodeType == XmlNodeType.Text || node.NextSibling.NodeType == XmlNodeType.Whitespace || node.NextSibling.NodeType == XmlNodeType.SignificantWhitespace)
					{
						node.Value += node.NextSibling.Value;
						node.NextSibling.ParentNode.RemoveChild(node.NextSibling);
					}
				}
			}
		}

        /// <summary>
        /// Merges neighbor nodes which were splitted.
        /// </summary>
        public static void MergeNeighbourNodesWithSameName(List<XmlNode> nodes, bool mergeNodesWithSameAttributes)
        {
			// For each listed node, a same-named sibling that is not in the list is merged in.
			// When both sides qualify, the next sibling is merged only if it matches prev too, so
			// everything collapses into prev.
			bool mergePrev, mergeNext;			
            foreach (XmlNode node in nodes)
            {
				mergePrev = false;
				mergeNext = false;

				XmlNode prev = node.PreviousSibling;
				// Siblings that are in the list themselves are skipped here, because they get
				// their own turn in the loop.
				if(prev != null && !nodes.Contains(prev) && prev.NodeType == node.NodeType && prev.Name == node.Name)
				{
					if(!mergeNodesWithSameAttributes || ElementsHasSameAttributes(prev as XmlElement, node as XmlElement))
					{
						mergePrev = true;
					}
				}
				
				XmlNode next = node.NextSibling;
                if (next != null && !nodes.Contains(next) && next.NodeType == node.NodeType && next.Name == node.Name)
                {
					if(!mergeNodesWithSameAttributes || ElementsHasSameAttributes(next as XmlElement, node as XmlElement))
					{
						// With mergeNodesWithSameAttributes set to false and both sides matching
						// by name, prev is null-checked through ElementsHasSameAttributes. A text
						// node passed in makes that return false, so only prev is merged.
						mergeNext = !mergePrev || ElementsHasSameAttributes(prev as XmlElement, next as XmlElement);
					}
                }
				if(mergePrev)
				{
				    MergeNodes(prev, node, true);
				}
				if(mergeNext)
				{
					// After node has been merged into prev, node is detached, so next must be
					// appended to prev.
					MergeNodes(mergePrev ? prev : node, next, false);
                }
				if(mergePrev && !mergeNext )
				{
					// Normalize joins the adjacent text nodes left at the seam of the merged
					// content.
					prev.Normalize();
				}
				if(mergeNext)
				{
					next.Normalize();
				}
            }
        }
        /// <summary>
        /// Merges two nodes.
        /// </summary>
        public static void MergeNodes(XmlNode node1, XmlNode node2, bool useFirstNodeAsMain)
        {
            XmlNode mainNode = ((useFirstNodeAsMain) ? node1 : node2);
            // For lists, an item with a class next to the seam has that class copied to the moved
            // items of the same tag. This keeps the styling of the merged list the same
            // throughout.
            if (mainNode.Name == "ol" || mainNode.Name == "ul" || mainNode.Name == "dl")
            {
                //if the list contains class attribute of its item then keep class attribute of its item.
                XmlNode itemNode = ((useFirstNodeAsMain) ? node1.LastChild : node2.FirstChild);
                string className = ((itemNode != null && itemNode is XmlElement) ? (itemNode as XmlElement).GetAttribute("class") : null);
                string itemName = string.IsNullOrEmpty(className)? null : itemNode.Name;
                XmlNode node = ((useFirstNodeAsMain) ? node2.FirstChild : node1.LastChild);
                while (node != null)
                {
                    if (node is XmlElement && !string.IsNullOrEmpty(className) && node.Name == itemName)
                    {
                        (node as XmlElement).SetAttribute("class", className);
                    }
                    if (useFirstNodeAsMain)
                    {
                        // AppendChild and PrependChild move the node out of its old parent, so the
                        // loop runs until the source is empty.
                        node1.AppendChild(node);
                    }
                    else
                    {
                        node2.PrependChild(node);
                    }
                    node = (useFirstNodeAsMain) ? node2.FirstChild : node1.LastChild;
                }
            }
            else
            {
                XmlNode node = ((useFirstNodeAsMain) ? node2.FirstChild : node1.LastChild);
                while (node != null)
                {
                    if (useFirstNodeAsMain)
                    {
                        node1.AppendChild(node);
                    }
                    else
                    {
                        node2.PrependChild(node);
                    }
                    node = (useFirstNodeAsMain) ? node2.FirstChild : node1.LastChild;
                }
            }
            if (useFirstNodeAsMain)
            {
                // By now the secondary node is empty, so a deep removal only detaches it and joins
                // the text on either side.
                RemoveNode(node2, true);
            }
            else
            {
                RemoveNode(node1, true);
            }
        }

		/// <summary>
		/// Searches the deepest child.
		/// </summary>
		public static XmlNode FindDeepestSingleChild(XmlNode node)
		{
			// Descends while a node has exactly one child. The result may be a text node, or the
			// input node itself when it has none or several children.
			while(node.ChildNodes.Count == 1)
			{
				node = node.FirstChild;
			}
			return node;
		}

        /// <summary>
        /// Renames existing XML element.
        /// </summary>
        public static void RenameElement(XmlElement element, string newName)
        {
            // A new element is built because an XmlElement cannot be renamed in place. The
            // namespace is kept so the element stays in the XHTML namespace.
            XmlElement newElement = element.OwnerDocument.CreateElement(newName, element.NamespaceURI);
            XmlUtils.CopyAttributes(element, newElement, false);
            // Children are deep clones, so references held to the old child nodes do not point
            // into the new element.
            XmlUtils.SetNodeContent(element, newElement, false);
            element.ParentNode.ReplaceChild(newElement, element);
        }

		/// <summary>
		/// Finds table cell.
		/// </summary>
		public static XmlNode GetTableCell(XmlNode cell)
		{
			if(cell == null)
			{
				return null;
			}
			if(XmlUtils.IsTableCellTagName(cell.Name))
			{
				return cell;
			}
			return GetTableCell(cell.ParentNode);
		}

        /// <summary>
        /// Searches for last tag name in XPath.
        /// </summary>
        public static string GetLastTagFromQPath(string qPath)
        {
            int startInd = qPath.LastIndexOf('[');
            int endInd = qPath.LastIndexOf('/');
            if ((startInd >= 0) && (endInd >= 0) && (endInd < startInd))
            {
                // For example, "/body[1]/p[3]" gives "p". A path whose last step has no "[" index
                // is returned whole.
                return qPath.Substring(endInd + 1, startInd - endInd - 1);
            }
            return qPath;
        }

        /// <summary>
        /// Determines whether the specified qualified path is a block tag.
        /// </summary>
        public static bool IsBlockQPath(string qPath)
        {
            return IsBlockTagName(GetLastTagFromQPath(qPath));
        }

        /// <summary>
        /// Builds XPath name for the specified node.
        /// </summary>
        public static string BuildQPath(XmlNode node)
        {
            ArrayList nameList = new ArrayList();

            // Find Index
            do
            {
                int index = 1;
                // The XPath position counts same-named preceding siblings, starting at 1.
                for (XmlNode prev = node.PreviousSibling; prev != null; prev = prev.PreviousSibling)
                {
                    if (prev.Name == node.Name)
                    {
                        index++;
                    }
                }

                nameList.Add(string.Format("{0:s}[{1:d}]", node.Name, index));
                node = node.ParentNode;
            }
            while ((node != null) && (node.NodeType != XmlNodeType.Document) && !node.Name.Equals("body"));
            nameList.Add("body[1]");
            // The empty last entry becomes the leading "/" after Reverse and Join. For example, a
            // node gives "/body[1]/p[2]/b[1]".
            nameList.Add("");

            nameList.Reverse();
            string[] tmp = new string[nameList.Count];
            nameList.CopyTo(tmp);
            return string.Join("/", tmp);
        }

        /// <summary>
        /// Builds the scope for the specified node: tracks back ahwhile it find a node is named "html".
        /// </summary>
        public static void BuildScope(XmlNode node, List<XmlNode> scope)
        {
            scope.Clear();
            while (node != null)
            {
                // The html element and everything above it are left out. Only elements are kept,
                // ordered outermost first.
                if (node.Name.ToLower() == "html")
                {
                    break;
                }
                if (node.NodeType == XmlNodeType.Element)
                {
                    scope.Insert(0, node);
                }
                node = node.ParentNode;
            }
        }

        /// <summary>
        /// Gets the node which follows the specified node.
        /// </summary>
		public static XmlNode GetNextXmlNode(XmlNode currentNode, XmlNode lastNode, bool iterateThroughChildNodes, bool elementsOnly)
		{
		    XmlNode nextNode = null;
		    bool acceptedNode = false;
			while (!acceptedNode)
			{
				nextNode = null;
				if (currentNode != lastNode && currentNode != null)
				{
					// With iterateThroughChildNodes the walk goes in document order, descending
					// first. Without it, only siblings and the ancestors' following siblings are
					// visited.
					nextNode =  iterateThroughChildNodes && currentNode.HasChildNodes ? currentNode.FirstChild : currentNode.NextSibling;
					if (nextNode == null)
					{
						XmlNode parent = currentNode.ParentNode;
						while (parent != null && parent.NextSibling == null && parent != lastNode)
						{
							parent = parent.ParentNode;
						}
						if (parent != null)
						{
							// Climbing stops at lastNode. lastNode is returned as the final node
							// instead of its sibling, which keeps the walk inside its range.
							nextNode = (parent != lastNode) ? parent.NextSibling : lastNode;
						}
					}
				}
				// With elementsOnly, non-element nodes are skipped by going on from them. A null
				// result means the range or the document has ended.
				acceptedNode = (nextNode == null || (!elementsOnly || nextNode.NodeType == XmlNodeType.Element));
				if (!acceptedNode)
				{
					currentNode = nextNode;
				}
			}
			return nextNode;
		}

        /// <summary>
        /// Gets the node which precedes the specified node.
        /// </summary>
        public static XmlNode GetPreviousXmlNode(XmlNode currentNode, XmlNode lastNode, bool iterateThroughChildNodes, bool elementsOnly)
        {
            XmlNode prevNode = null;
            bool acceptedNode = false;
            while (!acceptedNode)
            {
                prevNode = null;
                if (currentNode != lastNode && currentNode != null)
                {
                    // This mirrors GetNextXmlNode. Descending goes into the last child, so this is
                    // not a strict reverse document order.
                    prevNode = iterateThroughChildNodes && currentNode.HasChildNodes ? currentNode.LastChild : currentNode.PreviousSibling;
                    if (prevNode == null)
                    {
                        XmlNode parent = currentNode.ParentNode;
                        while (parent != null && parent.PreviousSibling == null && parent != lastNode)
                        {
                            parent = parent.ParentNode;
                        }

                        if (parent != null)
                        {
                            prevNode = (parent != lastNode) ? parent.PreviousSibling : lastNode;
                        }
                    }
                }
                acceptedNode = (prevNode == null || (!elementsOnly || prevNode.NodeType == XmlNodeType.Element));
                if (!acceptedNode)
                {
                    currentNode = prevNode;
                }
            }
            return prevNode;
        }

        /// <summary>
        /// Determines whether the specified nodes are in parent or child relationship.
        /// </summary>
        public static bool AreNodesInParentChildRelationship(XmlNode parentNode, XmlNode childNode)
        {
            bool result = false;
            if (parentNode != null && childNode != null && parentNode.OwnerDocument == childNode.OwnerDocument)
            {
                // The check starts from the child's parent, so a node is not reported as its own
                // parent.
                XmlNode child = childNode.ParentNode;
                while (child != null)
                {
                    if (child == parentNode)
                    {
                        result = true;
                        break;
                    }
                    child = child.ParentNode;
                }
            }
            return result;
        }

        /// <summary>
        /// Determines whether the specified node has attributes.
        /// </summary>
        public static bool ElementHasAttributes(XmlElement element)
        {
			foreach (XmlAttribute att in element.Attributes)
			{
				// An id attribute alone does not count as having attributes.
				if (att.Name != "id")
				{
					return true;
				}
			}
			return false;
        }

        /// <summary>
        /// Determines whether the specified elements have the same attributes.
        /// </summary>
        public static bool ElementsHasSameAttributes(XmlElement element1, XmlElement element2)
        {
            if (element1 == null)
            {
                return false;
            }
            if (element2 == null)
            {
                return false;
            }
            
            foreach (XmlAttribute att1 in element1.Attributes)
            {
                // id is ignored and values are compared case-insensitively. GetAttribute returns
                // "" for a missing attribute, so a missing attribute equals an empty value.
                if (att1.Name != "id" && string.Compare(element2.GetAttribute(att1.Name), att1.Value, true) != 0)
                {
                    return false;
                }
            }
			foreach (XmlAttribute att2 in element2.Attributes)
			{
                if (att2.Name != "id" && string.Compare(element1.GetAttribute(att2.Name), att2.Value, true) != 0)
				{
					return false;
				}
			}
			return true;
        }

        /// <summary>
        /// Sets the content of the "nodeTo" node.
        /// </summary>
        public static void SetNodeContent(XmlNode nodeFrom, XmlNode nodeTo, bool useOuterXml)
        {
            // Existing content of nodeTo is discarded first. The content put in is cloned, so
            // nodeFrom is left unchanged.
            while (nodeTo.FirstChild != null)
            {
                nodeTo.RemoveChild(nodeTo.FirstChild);
            }
            if (useOuterXml)
            {
                nodeTo.AppendChild(nodeFrom.CloneNode(true));
            }
            else
            {
                foreach (XmlNode child in nodeFrom.ChildNodes)
                {
                    nodeTo.AppendChild(child.CloneNode(true));
                }
            }
        }

        /// <summary>
        /// Makes the inner node a child of outer one.
        /// </summary>
        public static void EncloseNodeToNode(XmlNode outerNode, XmlNode innerNode)
        {
            outerNode.AppendChild(innerNode);
            // The inner node ends up as the only child, wrapping all of outerNode's earlier
            // children in their original order.
            while (outerNode.FirstChild != null && outerNode.FirstChild != innerNode)
            {
                innerNode.AppendChild(outerNode.FirstChild);
            }
        }

        /// <summary>
        /// Determines whether the specified node has parent.
        /// </summary>
        public static bool IsNodeInDocument(XmlNode node)
        {
            if (node == null)
            {
                return false;
            }

            XmlNode parentNode = node.ParentNode;
            if (parentNode == null)
            {
                return false;
            }

            // True only when the chain of parents reaches the document element. A detached
            // subtree, or the document element itself, gives false.
            if (node.ParentNode == node.OwnerDocument.DocumentElement)
            {
                return true;
            }
            return IsNodeInDocument(parentNode);
        }

        /// <summary>
        /// Determines whether the specified node has content.
        /// </summary>
        /// <param name="node">Node to check.</param>
        /// <returns>Returns true if the element has content.</returns>
        public static bool NodeHasContent(XmlNode node)
        {
            if (node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.Whitespace || node.NodeType == XmlNodeType.SignificantWhitespace)
            {
                return node.Value.Length > 0;
            }

            string name = node.Name;
            // These elements count as content even when empty, so cleanup never removes them as
            // blank.
            if (name == "br" || name == "hr" || name == "img" || name == "object" || name == "input") //object and input may have no content but must not be removed
            {
                return true;
            }
            if (node.ChildNodes.Count == 0)
            {
                return false;
            }
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (NodeHasContent(childNode))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the XmlElement for the table node where accepted node is placed.
        /// </summary>
        public static XmlElement GetCurrentTable(XmlNode node)
        {
            if (node == null)
            {
                return null;
            }
            string name = node.Name;
            if (name == "table")
            {
                return node as XmlElement;
            }
            // The search stops at body, so elements outside any table give null.
            if (name == "body")
            {
                return null;
            }
            return GetCurrentTable(node.ParentNode);
        }

		/// <summary>
		/// Determines whether the specified CSS file name has the link in the document.
		/// </summary>
		public static XmlNode FindCSSByFileName(XmlDocument xmlDocument, string fileName)
		{
			// Backslashes are turned into slashes and the comparison ignores case, so "css\A.css"
			// matches an href of "CSS/a.css".
			fileName = fileName.Replace( "\\", "/" );
			XmlNamespaceManager xmlns = new XmlNamespaceManager(xmlDocument.NameTable);
			// The prefix is mapped to the root element's namespace so that the XPath finds XHTML
			// elements. A document in no namespace maps it to "".
			xmlns.AddNamespace("xhtml", xmlDocument.DocumentElement.NamespaceURI);

			XmlNodeList nodes = xmlDocument.SelectNodes( "//xhtml:link", xmlns );
			foreach ( XmlNode node in nodes )
			{
				XmlElement element = node as XmlElement;
				if ( element != null )
				{
					string href = element.GetAttribute( "href" );
					if ( string.Compare( href.Replace( "\\", "/" ), fileName, true ) == 0 )
					{
						return node;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Adds a reference to a CSS file if it does not exist in the document.
		/// </summary>
		public static void AddCSSLink(XmlDocument xmlDocument, string fileName)
		{
			XmlNamespaceManager xmlns = new XmlNamespaceManager(xmlDocument.NameTable);
			xmlns.AddNamespace("xhtml", xmlDocument.DocumentElement.NamespaceURI);

			XmlNode head = xmlDocument.SelectSingleNode( "//xhtml:head", xmlns );
			if ( head == null )
			{
				return;
			}
			XmlNode link = FindCSSByFileName( xmlDocument, fileName );
			if ( link == null )
			{
				// The href is always stored with forward slashes, so the same file is found by
				// FindCSSByFileName later.
				XmlElement element = xmlDocument.CreateElement( "link", head.NamespaceURI );
				head.AppendChild( element );
				element.SetAttribute( "rel", "stylesheet" );
				element.SetAttribute( "type", "text/css" );
				element.SetAttribute( "href", fileName.Replace( "\\", "/" ) );
			}
		}

		/// <summary>
		/// Removes a reference to the CSS file if the document does not use element specified in it.
		/// </summary>
		public static void RemoveUnusedCSSLink(XmlDocument xmlDocument, string fileName, string[] selectors)
		{
			XmlNamespaceManager xmlns = new XmlNamespaceManager(xmlDocument.NameTable);
			xmlns.AddNamespace("xhtml", xmlDocument.DocumentElement.NamespaceURI);

			foreach ( string name in selectors )
			{
				string tag = null;
				string style = null;
				string inline = null;
				string css = null;
				ParseHTMLName( name, ref tag, ref style, ref inline, ref css );
				// This query matches elements in the root element's namespace, with the
				// lowercased tag and an exact class value.
				XmlNodeList nodes = xmlDocument.SelectNodes( string.Format( "//xhtml:{0}{1}", string.IsNullOrEmpty( tag ) ? "*" : tag, 
					string.IsNullOrEmpty( style ) ? "" : "[@class=\"" + style + "\"]" ), xmlns );
				if ( nodes.Count > 0 )
				{
					// As soon as one selector is used in the document, the link is kept.
					return;
				}
			}
			XmlNode linkNode = FindCSSByFileName( xmlDocument, fileName );
			if ( linkNode != null )
			{
				RemoveNode( linkNode, true );
			}
		}
	}
}
