namespace C1.D2H.XmlSource.Import.Xml
{
    /// <summary>
    /// Defines constants for D2H source format elements.
    /// </summary>
    public static class NodeNames
    {
        /// <summary>
        /// Element : source names collection.
        /// </summary>
        public static class Elements
        {
            /// <summary>
            /// Element topic.
            /// </summary>
            public const string Topic = "topic";

            /// <summary>
            /// Elements : topics collection.
            /// </summary>
            public const string TopicCollection = "topics";

            /// <summary>
            /// Element group.
            /// </summary>
            public const string Group = "group";

            /// <summary>
            /// Elements : group collection.
            /// </summary>
            public const string GroupCollection = "groups";

            /// <summary>
            /// Element keyword.
            /// </summary>
            public const string Keyword = "keyword";

            /// <summary>
            /// Element keywords collection.
            /// </summary>
            public const string KeywordCollection = "keywords";
        }

        /// <summary>
        /// Element topics attribute names.
        /// </summary>
        public static class TopicAttributes
        {
            /// <summary>
            /// Name of the attribute xmlid.
            /// </summary>
            public const string XmlId = "xmlid";

            /// <summary>
            /// Name of the attribute title.
            /// </summary>
            public const string Title = "title";

            /// <summary>
            /// Optional attribute naming a file that holds the topic body instead of inline
            /// content.
            /// </summary>
            public const string Contentfile = "contentfile";
        }

        /// <summary>
        /// Element group attributes.
        /// </summary>
        public static class GroupAttributes
        {
            /// <summary>
            /// Name of the attribute name
            /// </summary>
            public const string Name = "name";

            /// <summary>
            /// Name of the attribute assoc.
            /// </summary>
            public const string Assoc = "assoc";
        }

        /// <summary>
        /// Element keyword attributes.
        /// </summary>
        public static class KeywordAttributes
        {
            /// <summary>
            /// Name of the attribute name.
            /// </summary>
            public const string Name = "name";

            /// <summary>
            /// Name of the attribute assoc.
            /// </summary>
            public const string Assoc = "assoc";
        }
    }
}
