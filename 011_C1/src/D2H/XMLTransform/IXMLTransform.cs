using System.Xml;

namespace C1.D2H.XMLTransform
{
    /// <summary>
    /// A transform applied to a topic's XML document.
    /// </summary>
    public interface IXMLTransform
    {
        /// <summary>
        /// Transforms the document; returns true when it was changed.
        /// </summary>
        bool Execute(XmlDocument doc);

        /// <summary>
        /// Reads the transform's parameters from its configuration node.
        /// </summary>
        void ReadParams(XmlNode node);

        /// <summary>
        /// Copies the files the transformed document needs into the target folder.
        /// </summary>
        void CopyRequiredFiles(string targetPath);
    }
}
