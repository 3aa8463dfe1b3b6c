/*
 * Finds and narrows the documentation topics a formatted link can refer to, using a List of
 * TopicInfo as a shared buffer. TopicSeacherByName indexes all topics by lowercased short name
 * when Reload runs. Its ProcessLink appends the topics whose long name ends with the link's long
 * name. TopicFilterByArguments and TopicFilterByStyle only remove entries from such a buffer. The
 * first drops overloads whose argument lists differ from the link's, and the second drops topics
 * whose kind does not fit the link's style name. Each filter tests every entry on its own, so
 * neither one's result depends on the other running first.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace C1.D2H.Sandcastle.Script
{
    #region TopicSearcher

    /// <summary>
    /// Reload must be called before any lookup; until then the index is empty and every lookup
    /// finds nothing.
    /// </summary>
    internal class TopicSeacherByName : ITopicsCache, ILinkProcessor
    {
        #region Fields

        private C1.D2H.Sandcastle.Xml.ReflectionApiWrapper _apiWrapper;

        /// <summary>
        /// Keyed by ShortName lowercased with the current culture; after Reload each list holds
        /// every topic with that key, sorted by CompareTopic.
        /// </summary>
        private Dictionary<string, List<TopicInfo>> _topicsByShortName;

        private Comparison<TopicInfo> _compareTopicsMethod;

        #endregion //Fields

        #region Construction

        public TopicSeacherByName()
        {
            _apiWrapper = new C1.D2H.Sandcastle.Xml.ReflectionApiWrapper();
            _topicsByShortName = new Dictionary<string, List<TopicInfo>>();

            _compareTopicsMethod = new Comparison<TopicInfo>(CompareTopic);
        }

        #endregion //Construction

        #region Methods Helpers

        /// <summary>
        /// Orders by TOCLevel, then by Order, through Comparer.DefaultInvariant, which compares via
        /// IComparable and puts null before any value; e.g. a level 1 topic precedes a level 2 one
        /// whatever their Order, and two level 1 topics are ranked by Order.
        /// </summary>
        int CompareTopic(TopicInfo topicA, TopicInfo topicB)
        {
            var levelA = topicA.TOCLevel;
            var levelB = topicB.TOCLevel;
            int level = Comparer.DefaultInvariant.Compare(levelA, levelB);
            if (level != 0)
                return level;

            var orderA = topicA.Order;
            var orderB = topicB.Order;
            return Comparer.DefaultInvariant.Compare(orderA, orderB);
        }

        /// <summary>
        /// Suffix match ignoring case with the current culture: a link long name Bar.Baz matches
        /// topic long names Foo.Bar.Baz and bar.baz.
        /// </summary>
        bool CompareTopicWithLink(SandcastleFormatedLink link, TopicInfo topicInfo)
        {
            var resultLongName = topicInfo.LongName;

            return resultLongName.EndsWith(link.LongName, true, null);
        }

        #endregion //Methods Helpers

        #region Methods

        /// <summary>
        /// Rebuilds the index from scratch: old content is cleared first, so a null collection
        /// leaves it empty; topics with a null ShortName are skipped, and a topic given twice is
        /// stored twice.
        /// </summary>
        public void Reload(ICollection<TopicInfo> topics)
        {
            _topicsByShortName.Clear();

            if (topics == null)
                return;

            // Classify topics.
            foreach (var topicInfo in topics)
            {
                var shotName = topicInfo.ShortName;
                if (shotName == null)
                    continue;
                // Lowercasing here and in both lookups makes the key ignore case, e.g. Foo and FOO
                // both go under foo.
                shotName = shotName.ToLower();

                // Find topics list by keyword.
                List<TopicInfo> topicsByKeyWord = null;
                if (_topicsByShortName.ContainsKey(shotName))
                {
                    topicsByKeyWord = _topicsByShortName[shotName];
                }
                else
                {
                    topicsByKeyWord = new List<TopicInfo>();
                    _topicsByShortName.Add(shotName, topicsByKeyWord);
                }

                // Append topic to the topic list by keyword.
                if (topicsByKeyWord != null)
                {
                    topicsByKeyWord.Add(topicInfo);
                }
            }

            // Sort topics by level, order...
            foreach (var topicsByKeyword in _topicsByShortName)
            {
                // Sorting once here means both lookups visit candidates by lowest TOCLevel first,
                // then lowest Order.
                topicsByKeyword.Value.Sort(_compareTopicsMethod);
            }
        }

        /// <summary>
        /// Appends, without clearing existing entries, every indexed topic sharing the link's short
        /// name whose long name ends with the link's long name, in sorted order; a null short name
        /// or an unknown key adds nothing.
        /// </summary>
        public void ProcessLink(SandcastleFormatedLink link, List<TopicInfo> topicsBuffer)
        {
            List<TopicInfo> seachedTopics = null;

            // Find topics by keyword.
            var shotName = link.ShortName;
            if (shotName != null)
            {
                shotName = shotName.ToLower();
                if (_topicsByShortName.ContainsKey(shotName))
                {
                    seachedTopics = _topicsByShortName[shotName];
                }
            }

            // Append seached topics to the output buffer list.
            if (seachedTopics != null)
            {
                foreach (var topicInfo in seachedTopics)
                {
                    // Compare long names.
                    if (CompareTopicWithLink(link, topicInfo))
                    {
                        topicsBuffer.Add(topicInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup as ProcessLink but returns only the first match, which after Reload's sort
        /// is the one with the lowest TOCLevel, then Order; returns null when nothing matches.
        /// </summary>
        public TopicInfo FindTopic(SandcastleFormatedLink link)
        {
            List<TopicInfo> seachedTopics = null;

            // Find topics by keyword.
            var shotName = link.ShortName;
            if (shotName != null)
            {
                shotName = shotName.ToLower();
                if (_topicsByShortName.ContainsKey(shotName))
                {
                    seachedTopics = _topicsByShortName[shotName];
                }
            }

            // Append seached topics to the output buffer list.
            if (seachedTopics != null)
            {
                foreach (var topicInfo in seachedTopics)
                {
                    // Compare long names.
                    if (CompareTopicWithLink(link, topicInfo))
                    {
                        return topicInfo;
                    }
                }
            }

            return null;
        }

        #endregion //Methods
    }

    #endregion //TopicSearcher

    #region TopicFilterByArguments

    /// <summary>
    /// Removes from the buffer every topic whose method arguments do not match the argument list
    /// carried by the link.
    /// </summary>
    internal class TopicFilterByArguments : ILinkProcessor
    {
        #region Constants

        /// <summary>
        /// Used to turn a C# keyword written in a link into the type name an argument is recorded
        /// under before comparing.
        /// </summary>
        private static readonly Dictionary<string, string> TypeNamesByKeyword = Const.Script.CSharp.TypeNamesByKeyword;

        #endregion //Constants

        #region Fields

        /// <summary>
        /// Optional; while null, argument types are matched only by their name and by the keyword
        /// map.
        /// </summary>
        TopicSeacherByName _argumentsTypeSearcher;

        #endregion //Fields

        #region Methods Helpers

        /// <summary>
        /// A null array counts as length 0, so null and empty argument lists give the same count.
        /// </summary>
        private static int GetArrayLength(Array array)
        {
            if (array == null)
                return 0;
            else
                return array.Length;
        }

        /// <summary>
        /// An argument matches only when its out, ref and params flags all agree with the link's; a
        /// templated argument then matches any type. Otherwise three tests run in turn: the link's
        /// type name equals TypeName ignoring case, the keyword-mapped name equals it, or the topic
        /// the searcher finds for the name has TypeName as its long name.
        /// </summary>
        private bool CompareArguments(MethodArgumentLink methodArgumentLink, MethodArgumentInfo methodArgument)
        {
            if (methodArgumentLink.Out != methodArgument.Out)
                return false;
            if (methodArgumentLink.Ref != methodArgument.Ref)
                return false;
            if (methodArgumentLink.Params != methodArgument.Params)
                return false;

            if (!methodArgument.IsTemplated)
            {
                var typeLinkName = methodArgumentLink.TypeName;

                // Find compared type by short name.
                if (String.Equals(
                    typeLinkName,
                    methodArgument.TypeName,
                    StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }

                // Find compared type by C# keyword-name
                if (TypeNamesByKeyword.ContainsKey(typeLinkName))
                {
                    // The mapped name replaces the link's name for the searcher test below as
                    // well.
                    typeLinkName = TypeNamesByKeyword[typeLinkName];
                    if (String.Equals(
                        typeLinkName,
                        methodArgument.TypeName,
                        StringComparison.CurrentCultureIgnoreCase))
                        return true;
                }

                // Find compared type by long name
                if (_argumentsTypeSearcher != null)
                {
                    // Parses into the one reused _formatedLink, so each call overwrites the
                    // previous parse; FindTopic yields only its first sorted match.
                    _formatedLink.Parse(typeLinkName);
                    var foundTopic = _argumentsTypeSearcher.FindTopic(_formatedLink);

                    if (foundTopic != null)
                    {
                        if (String.Equals(
                            foundTopic.LongName,
                            methodArgument.TypeName,
                            StringComparison.CurrentCultureIgnoreCase))
                            return true;
                    }
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Scratch link for CompareArguments; it holds only the most recently parsed argument type
        /// name.
        /// </summary>
        SandcastleFormatedLink _formatedLink = new SandcastleFormatedLink();

        #endregion //Methods Helpers

        #region Methods

        /// <summary>
        /// Leaves the buffer untouched when it is null or empty, or when the link carries no
        /// argument list at all (MethodArgumentLinks null), so such links keep every topic.
        /// </summary>
        public void ProcessLink(SandcastleFormatedLink link, List<TopicInfo> topicsBuffer)
        {
            // Control input
            if ((topicsBuffer == null) || (topicsBuffer.Count == 0))
                return;

            // Number of link arguments.
            var linkMethodArguments = link.MethodArgumentLinks;
            if (linkMethodArguments == null)
                return;
            var linkArgumentCount = GetArrayLength(linkMethodArguments);

            // Go through the topics
            for (int topic_index = topicsBuffer.Count - 1; topic_index >= 0; topic_index--)
            {
                // The loop runs from the end so RemoveAt drops the current entry without shifting
                // topics not yet visited.
                var topicInfo = topicsBuffer[topic_index];
                var MethodArguments = topicInfo.MethodArgs;
                // Different counts eliminate at once; e.g. a link with 2 arguments drops topics
                // with 1 or 3, and a null MethodArgs counts as 0.
                bool eliminate = linkArgumentCount != GetArrayLength(MethodArguments);

                if (!eliminate)
                {
                    // if no arguments, the topis is founded.
                    if ((linkMethodArguments != null) && (linkArgumentCount == 0))
                    {
                        // With an empty link list and a topic count of 0, the topic is kept only
                        // when MethodArgs is an empty array, and dropped when it is null.
                        eliminate = topicInfo.MethodArgs == null;
                    }
                    else
                    {
                        // Compare all arguments.
                        for (int arg_index = 0; arg_index < linkArgumentCount; arg_index++)
                        {
                            // Compare methods arguments.
                            eliminate = !CompareArguments(linkMethodArguments[arg_index], MethodArguments[arg_index]);
                            // Arguments are compared pairwise by position, stopping at the first
                            // mismatch.
                            if (eliminate)
                            {
                                break;
                            }
                        }
                    }
                }

                if (eliminate)
                {
                    topicsBuffer.RemoveAt(topic_index);
                }
            }
        }

        #endregion //Methods

        #region Properties

        /// <summary>
        /// When set, enables the searcher test in CompareArguments; it is read on each comparison,
        /// so it may be set or replaced between ProcessLink calls.
        /// </summary>
        public TopicSeacherByName ArgumentsTypeSearcher
        {
            get
            {
                return _argumentsTypeSearcher;
            }
            set
            {
                _argumentsTypeSearcher = value;
            }
        }

        #endregion //Properties
    }

    #endregion //TopicFilterByArguments

    #region TopicFilterByStyle

    /// <summary>
    /// Removes from the buffer every topic whose kind does not fit the style named by the link,
    /// using one predicate per ScriptStyles value.
    /// </summary>
    internal class TopicFilterByStyle : ILinkProcessor
    {
        #region Fields

        C1.D2H.Sandcastle.Xml.ReflectionApiWrapper _apiWrapper;

        #endregion //Fields

        #region Construction

        public TopicFilterByStyle()
        {
            _apiWrapper = new C1.D2H.Sandcastle.Xml.ReflectionApiWrapper();
            // Each ScriptStyles value gets exactly one entry, so any style that parses has a
            // filter.
            _filterMethodsTable = new Dictionary<ScriptStyles, TopicFilterHandler>();

            // Initialize the methods table of topic filters.
            _filterMethodsTable.Add(ScriptStyles.Namespace, NamespaceFilter);

            // Types
            _filterMethodsTable.Add(ScriptStyles.Class, ClassFilter);
            _filterMethodsTable.Add(ScriptStyles.Interface, InterfaceFilter);
            _filterMethodsTable.Add(ScriptStyles.Structure, StructureFilter);
            _filterMethodsTable.Add(ScriptStyles.Delegate, DelegateFilter);
            _filterMethodsTable.Add(ScriptStyles.Enumeration, EnumerationFilter);

            // Members
            _filterMethodsTable.Add(ScriptStyles.Method, MethodFilter);
            _filterMethodsTable.Add(ScriptStyles.Constructor, ConstructorFilter);
            _filterMethodsTable.Add(ScriptStyles.Operator, OperatorFilter);
            _filterMethodsTable.Add(ScriptStyles.Field, FieldFilter);
            _filterMethodsTable.Add(ScriptStyles.Property, PropertyFilter);
            _filterMethodsTable.Add(ScriptStyles.Event, EventFilter);
        }

        #endregion //Construction

        #region Methods Helpers

        /// <summary>
        /// Points the shared wrapper at the topic's API element before reading Subgroup; a topic
        /// without an element gives null, which no filter string equals.
        /// </summary>
        private string GetApiSubgroup(TopicInfo topic)
        {
            var apiElement = topic.ApiElement;
            if (apiElement == null)
                return null;

            _apiWrapper.Element = apiElement;
            return _apiWrapper.Subgroup;
        }

        private string GetApiSubSubgroup(TopicInfo topic)
        {
            var apiElement = topic.ApiElement;
            if (apiElement == null)
                return null;

            _apiWrapper.Element = apiElement;
            return _apiWrapper.SubSubgroup;
        }

        /// <summary>
        /// Prefix tests use documentation ID prefixes: N namespace, M method, F field, P property,
        /// E event.
        /// </summary>
        private bool NamespaceFilter(TopicInfo topic)
        {
            return topic.ApiID.StartsWith("N:");
        }

        private bool TypeFilter(TopicInfo topic)
        {
            return topic.ApiID.StartsWith("T:");
        }

        private bool ClassFilter(TopicInfo topic)
        {
            return GetApiSubgroup(topic) == "class";
        }

        private bool InterfaceFilter(TopicInfo topic)
        {
            return GetApiSubgroup(topic) == "interface";
        }

        private bool StructureFilter(TopicInfo topic)
        {
            return GetApiSubgroup(topic) == "structure";
        }

        private bool DelegateFilter(TopicInfo topic)
        {
            return GetApiSubgroup(topic) == "delegate";
        }

        private bool EnumerationFilter(TopicInfo topic)
        {
            return GetApiSubgroup(topic) == "enumeration";
        }

        /// <summary>
        /// Constructor IDs also start with M:, so this style keeps constructors too.
        /// </summary>
        private bool MethodFilter(TopicInfo topic)
        {
            return topic.ApiID.StartsWith("M:");
        }

        private bool ConstructorFilter(TopicInfo topic)
        {
            // Any occurrence of #ctor counts, e.g. M:Ns.Widget.#ctor(System.Int32) is kept.
            var constructorMarkIndex = topic.ApiID.LastIndexOf("#ctor");
            return constructorMarkIndex >= 0;
        }

        private bool OperatorFilter(TopicInfo topic)
        {
            // Operators are recognized by the wrapper's SubSubgroup rather than by the ID.
            return GetApiSubSubgroup(topic) == "operator";
        }

        private bool FieldFilter(TopicInfo topic)
        {
            return topic.ApiID.StartsWith("F:");
        }

        private bool PropertyFilter(TopicInfo topic)
        {
            return topic.ApiID.StartsWith("P:");
        }

        private bool EventFilter(TopicInfo topic)
        {
            return topic.ApiID.StartsWith("E:");
        }

        private delegate bool TopicFilterHandler(TopicInfo topic);

        Dictionary<ScriptStyles, TopicFilterHandler> _filterMethodsTable;

        #endregion //Methods Helpers

        #region Methods

        /// <summary>
        /// Does nothing when the style name does not parse; otherwise removes, from the end back,
        /// each topic the style's predicate rejects, e.g. style Class keeps only topics whose
        /// subgroup is class.
        /// </summary>
        public void ProcessLink(SandcastleFormatedLink link, List<TopicInfo> topicsBuffer)
        {
            ScriptStyles styleKey;
            if (!ScriptStylesTextUtil.ParseStyle(link.StyleName, out styleKey))
                return;

            if (_filterMethodsTable.ContainsKey(styleKey))
            {
                var filterHandler = _filterMethodsTable[styleKey];
                for (int item_index = topicsBuffer.Count - 1; item_index >= 0; item_index--)
                {
                    var topic = topicsBuffer[item_index];
                    if (!filterHandler(topic))
                    {
                        topicsBuffer.RemoveAt(item_index);
                    }
                }
            }
        }

        #endregion //Methods
    }

    #endregion //TopicFilterByStyle
}
