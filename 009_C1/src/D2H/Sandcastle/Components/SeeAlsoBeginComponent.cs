using System;
using System.Xml;
using System.Xml.XPath;

using Microsoft.Ddue.Tools;

namespace C1.D2H.Sandcastle.Components
{
    /// <summary>
    /// This component is based on the original SeeAlsoComponent but without
    /// any cache facility that we actually don't need. The component has been
    /// split to two pieces, so that the user could run another process or
    /// event another component before it. SeeAlsoBeginComponent is put
    /// on the place that SeeAlsoComponent should be, it expands the element
    /// and put a buffer we could see later containing all seealso elements we
    /// found. SeeAlsoEndComponent checks the buffer afterwards, append
    /// seealso information at the ends of topic files, and remove the
    /// fictitious_member elements.
    /// </summary>
    /// 
    public class SeeAlsoBeginComponent : BuildComponent
    {
        /// <summary>
        /// Create a new component from its configuration node.
        /// </summary>
        /// <param name="assembler">The build assembler that will host this component.</param>
        /// <param name="configuration">The configuration data that controls this component's behavior.</param>
        public SeeAlsoBeginComponent(BuildAssembler assembler, XPathNavigator configuration)
            : base(assembler, configuration)
        {
        }

        /// <summary>
        /// Copies an xml node across documents by reading it into the destination document.
        /// </summary>
        /// <param name="src">source node</param>
        /// <param name="destDoc">destination document</param>
        /// <returns>copied node</returns>
        private static XmlNode CopyNode(XmlNode src, XmlDocument destDoc)
        {          
            // XmlNodeReader lets ReadNode rebuild the node as a new copy owned by destDoc, so the
            // copy is detached and can be stored outside the tree.
            XmlNodeReader xnr = new XmlNodeReader(src);      
            XmlNode newNode = destDoc.ReadNode(xnr);          
            xnr.Close();          
            return newNode;   
        }

        /// <summary>
        /// Inserts see also content into target topics.
        /// </summary>
        /// <param name="document">The document to be transformed.</param>
        /// <param name="key">The key of the document to be transformed.</param>
        public override void Apply(XmlDocument document, string key)
        {
            // The buffer is static and shared with SeeAlsoEndComponent, so it is emptied per
            // topic; entries left from the previous document would otherwise be appended here as
            // well.
            SeeAlsoEndComponent.ElementsBuffer.Clear();
            // The descendant search makes this match seealso elements under any comments element,
            // at any depth.
            XmlNodeList refNodes = document.DocumentElement.SelectNodes("//comments/seealso");
            if (refNodes.Count == 0)
            {
                // Nothing is buffered for this topic, and the buffer has already been cleared, so
                // the end component finds it empty.
                return;
            }
            foreach (XmlElement refNode in refNodes)
            {
                // GetAttribute returns an empty string when cref is absent, so missing and empty
                // cref are both treated as entries without a target.
                string refKey = refNode.GetAttribute("cref");
                if (string.IsNullOrEmpty(refKey))
                {
                    // Create a copy of the element node
                    XmlElement copyOfMessedElement = CopyNode(refNode, document) as XmlElement;
                    // Save the copy in the buffer
                    string guid = Guid.NewGuid().ToString();
                    // The copy is made before the original is altered, so it keeps the full text
                    // and attributes; the same guid is the text of the placeholder, which ties the
                    // two together.
                    copyOfMessedElement.SetAttribute("key", guid);
                    SeeAlsoEndComponent.ElementsBuffer.Add(copyOfMessedElement);
                    // Remove the cref attribute and messed text node
                    // Because [...] will be lost in populateerrorcomponent, I use guid-like string to replace it.
                    refNode.InnerXml = guid;
                    // RemoveAll drops every attribute, not only cref, so anything else on the
                    // original survives only in the buffered copy.
                    refNode.Attributes.RemoveAll();
                    // make the cref non-empty to pass the check after PopulateErrorComponent
                    refNode.SetAttribute("cref", "fictitious_member");
                }
            }
        }
    }
}
