/*
 * Rewrites file paths inside the XML configuration of the colorizer, code block and post-transform
 * build components, switching them between absolute and relative forms. Colorizer file attributes
 * are anchored at RootPath, the folder of the executing assembly. The code block basePath and the
 * logo filename are anchored at the folder the caller passes. DefaultConfig loads a configuration
 * embedded in the assembly and makes its colorizer paths absolute, and the two Default...
 * properties cut single component elements out of it. Each conversion method parses its own copy
 * of the string and returns the rewritten XML.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using C1.Util.IO;

namespace SandcastleBuilder.Configuration
{
    internal static class ConfigurationHelper
    {
        private static string RootPath
        {
            get
            {
                // Using the assembly location lets colorizer files resolve next to the running
                // assembly whatever the current directory is.
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        /// <summary>
        /// The default configuration for Colorizer component.
        /// By default relative paths are relative to the
        /// current executing assembly.
        /// </summary>
        public static XmlDocument DefaultConfig
        {
            get
            {
                // Each get builds a fresh document from the embedded resource, so callers may
                // modify the result without affecting later reads.
                XmlDocument doc = new XmlDocument();
                string resourceName =
                  "C1.D2H.Sandcastle.ExternalComponents" +
                  ".SandcastleBuilder.Configuration.Default.config";
                // The name must match the manifest name of the embedded default config. If no
                // resource has that name the stream is null and Load fails.
                Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
                doc.Load(s);
                s.Close();
                // This attribute list is repeated in both conversion methods; a new file attribute
                // has to be added to all three.
                string[] fileAttrs = {"syntaxFile", "styleFile", "stylesheet", "scriptFile", "copyImage"};
                // make all file paths absolute
                foreach (XmlElement colorizer in doc.SelectNodes("//colorizer"))
                {
                    foreach (string attr in fileAttrs)
                    {
                        XmlAttribute attrNode = colorizer.GetAttributeNode(attr);
                        if (attrNode != null)
                        {
                            // Path.Combine keeps a rooted value unchanged. With RootPath C:\Tools,
                            // "Colorizer\s.xml" becomes C:\Tools\Colorizer\s.xml, but "D:\s.xml"
                            // stays D:\s.xml.
                            attrNode.Value = Path.Combine(RootPath, attrNode.Value);
                        }
                    }
                }

                return doc;
            }
        }

        public static string DefaultCodeBlockConfiguration
        {
            get
            {
                // Reparses the whole default config on every access and returns the outer XML of
                // the first CodeBlockComponent element. The embedded config must contain one, or
                // SelectSingleNode yields null.
                return DefaultConfig.SelectSingleNode("//component[@type='CodeBlockComponent']").OuterXml;
            }
        }

        public static string DefaultPostTransformConfiguration
        {
            get
            {
                // Same approach for the PostTransformComponent element.
                return DefaultConfig.SelectSingleNode("//component[@type='PostTransformComponent']").OuterXml;
            }
        }

        /// <summary>
        /// Changes all paths to file names to absolute paths
        /// </summary>
        public static string SetPathsToFullPaths(string configString, string xmlDocumentFolder)
        {
            XmlDocument doc = new XmlDocument();
            // Parsing into a new document leaves the caller's string unchanged, and malformed XML
            // makes LoadXml throw.
            doc.LoadXml(configString);

            string[] fileAttrs = {"syntaxFile", "styleFile", "stylesheet", "scriptFile", "copyImage"};
            // make all file paths absolute
            foreach (XmlElement colorizer in doc.SelectNodes("//colorizer"))
            {
                foreach (string attr in fileAttrs)
                {
                    XmlAttribute attrNode = colorizer.GetAttributeNode(attr);
                    // Absent or empty attributes are skipped so that they do not turn into the
                    // bare RootPath.
                    if (attrNode != null && !String.IsNullOrEmpty(attrNode.Value))
                    {
                        // Colorizer files resolve against the assembly folder, not against
                        // xmlDocumentFolder.
                        attrNode.Value = Path.Combine(RootPath, attrNode.Value);
                    }
                }
            }

            //search and set code block component
            XmlElement baseElement = doc.SelectSingleNode("//component[@type='CodeBlockComponent']/basePath") as
                                     XmlElement;
            if (baseElement != null && !String.IsNullOrEmpty(baseElement.InnerText))
            {
                // Combine and then GetFullPath normalize dot segments. Folder C:\Docs with
                // basePath ..\Samples becomes C:\Docs\..\Samples and then C:\Samples. A relative
                // xmlDocumentFolder is resolved against the current directory.
                baseElement.InnerText = Path.Combine(xmlDocumentFolder, baseElement.InnerText);
                baseElement.InnerText = Path.GetFullPath(baseElement.InnerText);
            }

            //search and set post transformation
            XmlElement postElement = doc.SelectSingleNode("//component[@type='PostTransformComponent']/logoFile") as
                                     XmlElement;
            if (postElement != null)
            {
                // Only the filename attribute of logoFile is rewritten, using the same
                // combine-and-normalize steps as basePath.
                XmlAttribute attrNode = postElement.GetAttributeNode("filename");
                if (attrNode != null && !String.IsNullOrEmpty(attrNode.Value))
                {
                    attrNode.Value = Path.Combine(xmlDocumentFolder, attrNode.Value);
                    attrNode.Value = Path.GetFullPath(attrNode.Value);
                }
            }
            return doc.OuterXml;
        }

        /// <summary>
        /// Changes all paths to file names to relative paths
        /// </summary>
        public static string SetPathsToRelativePaths(string configString, string xmlDocumentFolder)
        {
            XmlDocument doc = new XmlDocument();
            // Uses the same base for each kind of path as SetPathsToFullPaths: RootPath for
            // colorizer attributes, and xmlDocumentFolder for basePath and the logo filename.
            doc.LoadXml(configString);

            string[] fileAttrs = {"syntaxFile", "styleFile", "stylesheet", "scriptFile", "copyImage"};
            // make all file paths relative
            foreach (XmlElement colorizer in doc.SelectNodes("//colorizer"))
            {
                foreach (string attr in fileAttrs)
                {
                    XmlAttribute attrNode = colorizer.GetAttributeNode(attr);
                    if (attrNode != null && !String.IsNullOrEmpty(attrNode.Value))
                    {
                        // Each non-empty colorizer value is passed with RootPath to
                        // IO.GetRelativePath, and the result replaces it.
                        attrNode.Value = IO.GetRelativePath(attrNode.Value, RootPath);
                    }
                }
            }

            //search and set code block component
            XmlElement baseElement = doc.SelectSingleNode("//component[@type='CodeBlockComponent']/basePath") as
                                     XmlElement;
            if (baseElement != null && !String.IsNullOrEmpty(baseElement.InnerText))
            {
                // basePath is made relative to the XML document folder, the same base it was
                // combined with when made absolute.
                baseElement.InnerText = IO.GetRelativePath(baseElement.InnerText, xmlDocumentFolder);
            }

            //search and set post transformation
            XmlElement postElement = doc.SelectSingleNode("//component[@type='PostTransformComponent']/logoFile") as
                                     XmlElement;
            if (postElement != null)
            {
                XmlAttribute attrNode = postElement.GetAttributeNode("filename");
                if (attrNode != null && !String.IsNullOrEmpty(attrNode.Value))
                {
                    // The logo filename also uses xmlDocumentFolder as its base, and empty values
                    // are left as they are.
                    attrNode.Value = IO.GetRelativePath(attrNode.Value, xmlDocumentFolder);
                }
            }
            return doc.OuterXml;
        }
    }
}
