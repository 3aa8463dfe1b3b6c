using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

using Microsoft.Ddue.Tools;

namespace C1.D2H.Sandcastle.Components
{
    /// <summary>
    /// The second half of SeeAlsoBeginComponent: each placeholder it left (an element whose text is the key of a
    /// buffered seealso element) is replaced by the buffered element's content, as a link when it has an href,
    /// and whatever still points at the fictitious member is removed.
    /// </summary>
    public class SeeAlsoEndComponent : BuildComponent
    {
        /// <summary>
        /// The seealso elements without cref of the current topic, each keyed by its placeholder text.
        /// </summary>
        public static readonly List<XmlElement> ElementsBuffer = new List<XmlElement>();

        public SeeAlsoEndComponent(BuildAssembler assembler, XPathNavigator configuration)
            : base(assembler, configuration)
        {
        }

        public override void Apply(XmlDocument document, string key)
        {
            foreach (XmlElement buffered in ElementsBuffer)
            {
                string guid = buffered.GetAttribute(SeeAlsoConsts.KeyAttribute);
                XmlElement placeholder = document.SelectSingleNode(string.Format("//*[text()='{0}']", guid)) as XmlElement;
                if (placeholder == null)
                    continue;
                XmlElement replacement = document.CreateElement("span");
                string href = buffered.GetAttribute("href");
                if (href.Length > 0)
                {
                    replacement = document.CreateElement("a");
                    replacement.SetAttribute("href", href);
                }
                replacement.InnerXml = buffered.InnerXml.Length > 0 ? buffered.InnerXml : href;
                placeholder.ParentNode.ReplaceChild(replacement, placeholder);
            }
            ElementsBuffer.Clear();

            foreach (XmlNode node in document.SelectNodes(string.Format("//*[@cref='{0}' or @target='{0}']", SeeAlsoConsts.FictitiousMemberId)))
                node.ParentNode.RemoveChild(node);
        }
    }
}
