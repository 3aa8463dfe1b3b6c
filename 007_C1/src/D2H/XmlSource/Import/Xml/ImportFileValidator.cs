/*
 * Checks an XML document of plugin-generated topics, keywords and groups before import. It first
 * validates against an XSD embedded in the assembly, then checks attribute lengths, empty names
 * and duplicate topic ids. Each problem is raised as an ErrorFinded event carrying a
 * ValidationErrorArgs. With RepairIfErrors off, the first attribute problem ends validation with
 * false. With it on, the document is edited in place (truncated, set to a single space, or
 * renumbered) and checking continues. A schema error fails validation either way.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

namespace C1.D2H.XmlSource.Import.Xml
{
    public class ValidationErrorArgs : EventArgs
    {
        private ValidationErrorLevel _level;
        private string _message;

        public ValidationErrorArgs(ValidationErrorLevel level, string message)
        {
            _level = level;
            _message = message;
        }

        public ValidationErrorLevel Level
        {
            get
            {
                return _level;
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
        }
    }

    public class ImportFileValidator
    {
        /// <summary>
        /// Every attribute check uses this limit, and TooLongProblem spells out the same number, so
        /// the two must change together.
        /// </summary>
        private const int MaxAttributeLength = 255;
        private const string TooLongProblem = "exceeds 255 characters";
        private const string EmptyProblem = "is empty";

        private bool _repairIfErrors;

        public event EventHandler ErrorFinded;

        public bool RepairIfErrors
        {
            get
            {
                return _repairIfErrors;
            }
            set
            {
                _repairIfErrors = value;
            }
        }

        private void RaiseErrorFinded(ValidationErrorLevel level, string message)
        {
            EventHandler handler = ErrorFinded;
            if (handler != null)
                handler(this, new ValidationErrorArgs(level, message));
        }

        // Reports a problem with an attribute; returns true when validation may go on with a repair
        private bool ReportAttributeProblem(ValidationErrorLevel level, string elementName, string attributeName,
            string keyName, string keyValue, string problem)
        {
            // Example: keyName "xmlid" and keyValue "t1" give "xmlid='t1'", so the event text
            // reads "Attribute topic.title in xmlid='t1' is empty".
            string location = string.Format("{0}='{1}'", keyName, keyValue);
            RaiseErrorFinded(level, string.Format("Attribute {0}.{1} in {2} {3}", elementName, attributeName, location, problem));
            return _repairIfErrors;
        }

        /// <summary>
        /// Streams the document through a validating reader and stops at the first message the
        /// handler receives. The handler does not look at severity, so a schema warning counts too.
        /// Returns null only when the whole document reads without any message.
        /// </summary>
        private static string ValidateShemaAndGetError(XmlSchema xmlSchema, XmlDocument xmlDocument)
        {
            string error = null;
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.Schemas.Add(xmlSchema);
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationEventHandler += delegate(object sender, ValidationEventArgs e)
            {
                error = e.Message;
            };

            XmlReader reader = XmlReader.Create(new XmlNodeReader(xmlDocument), settings);
            // The loop body is empty because reading each node is what drives the schema
            // validation.
            while (error == null && reader.Read())
            {
            }
            return error;
        }

        /// <summary>
        /// Visits every element with this name anywhere in the document. An empty name becomes a
        /// single space and a name over 255 characters is cut to 255. Returns false only when a
        /// problem is found and repair is off.
        /// </summary>
        private bool ValidateNameAttributes(XmlDocument xmlDocument, string elementName)
        {
            foreach (XmlElement element in xmlDocument.SelectNodes("//" + elementName))
            {
                string name = element.GetAttribute("name");
                if (string.IsNullOrEmpty(name))
                {
                    if (!ReportAttributeProblem(ValidationErrorLevel.Error, elementName, "name", "name", name, EmptyProblem))
                        return false;
                    element.SetAttribute("name", " ");
                }
                else if (name.Length > MaxAttributeLength)
                {
                    if (!ReportAttributeProblem(ValidationErrorLevel.Error, elementName, "name", "name", name, TooLongProblem))
                        return false;
                    element.SetAttribute("name", name.Remove(MaxAttributeLength));
                }
            }
            return true;
        }

        public bool Validate(XmlDocument xmlDocument)
        {
            using (Stream schemaStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("C1.D2H.XmlSource.XmlImport.Xml.ImportSchema.xsd"))
            {
                XmlSchema schema = XmlSchema.Read(schemaStream, null);
                string error = ValidateShemaAndGetError(schema, xmlDocument);
                if (error != null)
                {
                    RaiseErrorFinded(ValidationErrorLevel.Error, error);
                    return false;
                }
            }

            // Ids seen so far, in document order: the first topic keeps its id and each later
            // duplicate is renamed.
            ArrayList xmlIds = new ArrayList();
            foreach (XmlElement topic in xmlDocument.SelectNodes("//topic"))
            {
                // GetAttribute returns an empty string when xmlid is missing, so a second topic
                // without one counts as a duplicate of "" and is renamed "0".
                string xmlId = topic.GetAttribute("xmlid");
                if (xmlId != null && xmlId.Length > MaxAttributeLength)
                {
                    if (!ReportAttributeProblem(ValidationErrorLevel.Error, "topic", "xmlid", "xmlid", xmlId, TooLongProblem))
                        return false;
                    xmlId = xmlId.Remove(MaxAttributeLength);
                    topic.SetAttribute("xmlid", xmlId);
                }

                // The duplicate check runs after truncation, so two ids that differ only beyond
                // character 255 collide here.
                if (xmlIds.Contains(xmlId))
                {
                    RaiseErrorFinded(ValidationErrorLevel.Error,
                        string.Format("Duplicate XmlID, assigned to more than one topic: '{0}'", xmlId));
                    if (!_repairIfErrors)
                        return false;
                    // Renumbers until the id is free. Example: if "page2" is taken it becomes
                    // "page3", and then "page4" if "page3" is also taken. An id without trailing
                    // digits, such as "intro", becomes "intro0".
                    while (xmlIds.Contains(xmlId))
                    {
                        xmlId = Utils.Text.GenerateUninameByAddNumber(xmlId, MaxAttributeLength);
                        if (xmlId == null)
                            return false;
                    }
                    topic.SetAttribute("xmlid", xmlId);
                }
                xmlIds.Add(xmlId);

                // Title problems are only warnings, but they still end validation when repair is
                // off.
                string title = topic.GetAttribute("title");
                if (string.IsNullOrEmpty(title))
                {
                    if (!ReportAttributeProblem(ValidationErrorLevel.Warning, "topic", "title", "xmlid", xmlId, EmptyProblem))
                        return false;
                    topic.SetAttribute("title", " ");
                }
                else if (title.Length > MaxAttributeLength)
                {
                    if (!ReportAttributeProblem(ValidationErrorLevel.Warning, "topic", "title", "xmlid", xmlId, TooLongProblem))
                        return false;
                    // 252 characters plus "..." gives exactly the 255-character limit.
                    topic.SetAttribute("title", title.Remove(252) + "...");
                }

                string contentFile = topic.GetAttribute("contentfile");
                if (contentFile != null && contentFile.Length > MaxAttributeLength)
                {
                    if (!ReportAttributeProblem(ValidationErrorLevel.Error, "topic", "contentfile", "xmlid", xmlId, TooLongProblem))
                        return false;
                    // A content file path that is too long is cleared, not truncated.
                    topic.SetAttribute("contentfile", string.Empty);
                }
            }

            // Keywords are checked before groups, and && skips the groups whenever the keyword
            // check returns false.
            return ValidateNameAttributes(xmlDocument, "keyword") && ValidateNameAttributes(xmlDocument, "group");
        }

        /// <summary>
        /// Builds a minimal document: a version-1.0 declaration with no encoding or standalone
        /// value, followed by an empty doc root.
        /// </summary>
        public static XmlDocument CreateEmptyImportedDocument()
        {
            XmlDocument document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", null, null));
            XmlElement root = document.CreateElement("doc");
            document.AppendChild(root);
            return document;
        }
    }
}
