/*
 * For every topic passed to Apply, adds an entry with the topic key and its HTML title to one
 * in-memory XML table under a doc root, which the first call creates. The table is written to the
 * file named by the configuration's path element only when the finalizer calls SaveTable.
 */
namespace C1.D2H.Sandcastle.Components
{
    using System;
    using System.Xml.XPath;
    using System.Xml;
    using Microsoft.Ddue.Tools;

    public class TopicsTableComponent : BuildComponent
    {
        private const string TopicTitleXPath = "html/head/title";

        public static class TableTags
        {
            public const string TopicTag = "topic";

            public const string ApiAttribut = "api";
            public const string TitleAttribut = "title";
        }
        public static class Arguments
        {
            public const string PathArg = "path";
        }


        private string _path;

        private XmlDocument _tableDoc = null;

        public TopicsTableComponent(BuildAssembler assembler, XPathNavigator configuration)
            : base(assembler, configuration)
        {
            // The file name comes from a path child of this component's configuration; without
            // one, _path stays null.
            XPathNavigator dictionaryFileNavigator = configuration.SelectSingleNode(Arguments.PathArg);
            if (dictionaryFileNavigator != null)
            {
                _path = dictionaryFileNavigator.InnerXml;
            }
        }

        ~TopicsTableComponent()
        {
            // Nothing else calls SaveTable, so the table is written only when the garbage
            // collector finalizes this component.
            SaveTable();
        }

        private void SaveTable()
        {
            if (_tableDoc == null)
                return;
            // Any exception from Save is swallowed, so a failed write leaves no file and reports
            // nothing; _tableDoc is cleared only after a save succeeds.
            try
            {
                _tableDoc.Save(_path);
                _tableDoc = null;
            }
            catch (Exception)
            {
            }
        }

        

        public static string GetTopicTitle(XmlDocument document)
        {
            // For example, a page whose html/head/title holds Widget Class gives Widget Class, and
            // a page without that path gives an empty string.
            XmlElement titleElement = document.SelectSingleNode(TopicTitleXPath) as XmlElement;
            if (titleElement != null)
            {
                return titleElement.InnerXml;
            }
            return string.Empty;
        }

        public override void Apply(XmlDocument document, string key)
        {
            if (_tableDoc == null)
            {
                _tableDoc = new XmlDocument();
                _tableDoc.AppendChild(_tableDoc.CreateElement("doc"));
            }

            XmlElement itemElement = _tableDoc.CreateElement(TableTags.TopicTag);
            //Set attributes
            itemElement.SetAttribute(TableTags.ApiAttribut, key);
            itemElement.SetAttribute(TableTags.TitleAttribut, TopicsTableComponent.GetTopicTitle(document));

            // Entries keep call order and keys are not checked, so a repeated key adds a second
            // topic element.
            _tableDoc.DocumentElement.AppendChild(itemElement);
        }
    }
}
