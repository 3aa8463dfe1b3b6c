using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using C1.D2H.XMLTransform;

namespace C1.D2H.XMLTransform
{
    internal class XSLTTransform : IXMLTransform
    {
        private string _xslFile;
        private StringCollection _copyFiles = new StringCollection();

        public bool Execute(XmlDocument doc)
        {
            if (string.IsNullOrEmpty(_xslFile))
            {
                throw new Exception(Const.XSLTTransform.ErrorMessages.XslFileNotSpecified);
            }

            string xslFile = Const.TransformsDirectory + _xslFile;
            if (!File.Exists(xslFile))
            {
                throw new Exception(string.Format(Const.XSLTTransform.ErrorMessages.XslFileNotFound, xslFile));
            }

            // The declaration is cloned before the document is cleared, so it can be put back in
            // front of the transformed content.
            XmlDeclaration decl = (doc.FirstChild is XmlDeclaration) ? (doc.FirstChild.CloneNode(true) as XmlDeclaration) : null;
            // This is a snapshot of the root markup. Execute reports a change only when the new
            // root markup differs from it.
            string oldContent = doc.DocumentElement.OuterXml;
            try
            {
                XslCompiledTransform transform = new XslCompiledTransform();
                transform.Load(xslFile);

                using (MemoryStream resultStream = new MemoryStream())
                {
                    using (XhtmlTextWriter resultTextWriter = new XhtmlTextWriter(resultStream, null))
                    {
                        resultTextWriter.Indentation = 2;
                        resultTextWriter.Formatting = Formatting.Indented;

                        // The transform reads from the serialized text of the whole document,
                        // declaration included, rather than from the live DOM.
                        StringReader s = new StringReader(doc.OuterXml);
                        XmlReaderSettings settings = new XmlReaderSettings();
                        XmlReader reader = XmlReader.Create(s, settings);
                        transform.Transform(reader, null, resultTextWriter);

                        // Rewind the stream before loading, or Load would start reading at the end
                        // of what was written.
                        resultStream.Seek(0, SeekOrigin.Begin);
                        doc.RemoveAll();
                        doc.Load(resultStream);
                        if (decl != null)
                        {
                            doc.PrependChild(decl);
                        }
                    }
                }
                return doc.DocumentElement.OuterXml != oldContent;
            }
            catch (Exception exc)
            {
                // Only the message of the failure is carried into the wrapping exception.
                throw new Exception(string.Format(Const.XSLTTransform.ErrorMessages.XslTransformationError, exc.Message));
            }
        }

        public void ReadParams(XmlNode node)
        {
            if (node == null)
            {
                return;
            }

          // The path is relative to Const.TransformsDirectory. A missing xsl-file element falls
          // back to the bundled sample.
          _xslFile = ReadParam(node["xsl-file"], "Samples\\Xslt\\d2htBoldCollapsibleSectionCaption.xsl");
          
          // The leading // searches the whole owner document of node, not only its descendants.
          XmlNodeList copyFiles = node.SelectNodes("//copy-files/copy-file");
          for (int i = 0; i < copyFiles.Count; i++)
          {
              string copyFileName = ReadParam(copyFiles[i], string.Empty);
              // Empty copy-file entries are skipped, so they never produce a copy of a directory
              // path.
              if (!string.IsNullOrEmpty(copyFileName))
              {
                  _copyFiles.Add(copyFileName);
              }
          }
        }

        public void CopyRequiredFiles(string targetPath)
        {
            // TargetSubdirectory has a backslash on both sides. For example, "C:\Out" becomes
            // "C:\Out\TransformFiles\".
            string transformDir = targetPath + Const.TargetSubdirectory;

            for (int i = 0; i < _copyFiles.Count; i++)
            {
                CopyFile(Const.TransformsDirectory + _copyFiles[i], transformDir + _copyFiles[i]);
            }
        }

        #region Private processing

        private string ReadParam(XmlNode node, string defValue)
        {
            if (node == null)
            {
                return defValue;
            }
            return node.InnerText;
        }

        private void CopyFile(string sourceFile, string targetFile)
        {
            // An existing target is left as it is, so files already in the output are never
            // overwritten.
            if (File.Exists(targetFile))
            {
                return;
            }

            // Names may contain subfolders, so the parent folders are created first.
            DirectoryInfo dir = Directory.GetParent(targetFile);
            if (!dir.Exists)
            {
                dir.Create();
            }

            File.Copy(sourceFile, targetFile, true);
        }

        private string GetFullFileName(string fileName)
        {
                return ".." + Const.TargetSubdirectory + fileName;
        }

        #endregion
    }
}
