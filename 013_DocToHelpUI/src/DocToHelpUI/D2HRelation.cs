/*
 * Wraps one row of the related table, which links a topic (topic column) to a related topic (jump
 * column) by ID. Both ends are looked up in Project.Topics on every read. The related end is
 * exported and imported by its ascii name, and importing is queued on the importer rather than
 * applied at once.
 */
using System;
using System.Xml;

namespace DocToHelpUI
{
    /// <summary>
    /// Manages RELATED data source.
    /// </summary>
    public class D2HRelation : DataRowWrapper
    {
        // used when importing projects
        private delegate void FromXmlDelegate(D2HImporter importer, XmlNode node);

        public D2HRelation()
        {
        }

        public D2HRelation(SmartDataRow dr) :
            base(dr)
        {
        }

        [D2HExport(ExportMode.None)]
        public D2HTopic Topic
        {
            get
            {
                // An unset topic column is read as ID 0 before the lookup.
                int topicID = (int)GetValue("topic", 0);
                return Project.Topics.Find(topicID);
            }
            set
            {
                SetValue("topic", value.ID);
            }
        }

        [D2HExport(ExportMode.None)]
        public D2HTopic Related
        {
            get
            {
                // Topic 0 is used when the jump value is unset, as in RelatedAsciiName.
                int id = (int)GetValue("jump", 0);
                return Project.Topics.Find(id);
            }
            set
            {
                SetValue("jump", value.ID);
            }
        }

        [D2HExport(AttributeName = "asciiname", SpecialName = ExportSpecialName.Key1)]
        public string RelatedAsciiName
        {
            get
            {
                // Null when the jump ID matches no topic.
                int id = (int)GetValue("jump", 0);
                D2HTopic topic = Project.Topics.Find(id);
                if (topic == null)
                {
                    return null;
                }
                return topic.AsciiName;
            }
            set
            {
                // A null or empty name clears the link.
                if (String.IsNullOrEmpty(value))
                {
                    SetValue("jump", null);
                    return;
                }
                // A name that matches no topic throws ArgumentException, and the jump column is
                // left unchanged.
                D2HTopic topic = Project.Topics.FindByAsciiName(value);
                if (topic == null)
                {
                    throw new ArgumentException();
                }
                SetValue("jump", topic.ID);
            }
        }

        public override string ToString()
        {
            D2HTopic related = Related;
            return related == null ? String.Empty : related.ToString();
        }

        /// <summary>
        /// A count of 0 gives the no-related text and 1 the singular text; any other count, e.g. 3,
        /// is formatted into the plural text.
        /// </summary>
        public static string FormatCountText(int count)
        {
            if (count == 0)
            {
                return Properties.Resources.sNoTopicsRelated;
            }
            if (count == 1)
            {
                return Properties.Resources.sTopicRelated;
            }
            return String.Format(Properties.Resources.sTopicsRelated, count);
        }

        public override void FromXml(D2HImporter importer, XmlNode node)
        {
            // Queues base.FromXml with the same importer and node as a post-import action, so the
            // relation is read after the current pass instead of now.
            importer.AddPostImportAction(new D2HRelation.FromXmlDelegate(base.FromXml), new object[] { importer, node });
        }
    }
}
