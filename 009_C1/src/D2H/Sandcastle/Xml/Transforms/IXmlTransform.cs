using System.ComponentModel;
using System.Xml;
using System.Xml.XPath;

using Microsoft.Ddue.Tools;

using C1.D2H.Sandcastle.Xml;

namespace C1.D2H.Sandcastle.Xml.Transforms
{
    /// <summary>
    /// The <see cref="IXmlTransform"/> interface.
    /// </summary>
    public interface IXmlTransform
    {
        /// <summary>
        /// Applies the transform to the XML document.
        /// </summary>
        /// <param name="xmlReflection">
        /// The XmlDocument to transform.
        /// </param>
        void Apply(XmlDocument xmlReflection);

        /// <summary>
        /// Indicates the progress made in the current transformation operation.
        /// </summary>
        event ProgressChangedEventHandler ProgressChanged;
    }
}
