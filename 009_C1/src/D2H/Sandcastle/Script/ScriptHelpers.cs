/*
 * Declares two contracts: ProcessLink edits a topic buffer for one link, and Reload rebuilds a
 * cache from topics.
 */
using System.Collections.Generic;
using System.Xml.XPath;

using Microsoft.Ddue.Tools;
using C1.D2H.Sandcastle.Xml;

namespace C1.D2H.Sandcastle.Script
{
    internal interface ILinkProcessor
    {
        void ProcessLink(SandcastleFormatedLink link, List<TopicInfo> topicsBuffer);
    }

    internal interface ITopicsCache
    {
        void Reload(ICollection<TopicInfo> topics);
    }
}
