/*
 * Collects topics in document order and links each one to the next. It gives each topic a parent
 * from its outline level, held in a stack of the latest topic per level. Link tags are indexed
 * without regard to case. The first topic to claim a tag keeps it, and later claimants lose it
 * with a warning.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using C1.Util.Collections;
using Word = Microsoft.Office.Interop.Word;

namespace C1.DocToHelp.RTFConverter
{
    /// <summary>
    /// A list of <see cref="RTFTopic"/>.
    /// </summary>
    internal class RTFTopics : IEnumerable
    {
        private static readonly int MaxLevel = 9;
        private const int NonScrolling = 11;

        private int _level   = 0;
        private int _previousLevel = 0;

        private ArrayList _topics;
        private Hashtable  _linkTags;
        /// <summary>
        /// Holds the latest topic at each level 0–9. Slot 0 stays null, so top-level topics get a
        /// null parent.
        /// </summary>
        private RTFTopic[] _parents = new RTFTopic[MaxLevel + 1];
        private RTFTopic _previous = null;

        internal RTFTopics() 
        {
            _topics   = new ArrayList();
            _linkTags = CollectionsUtil.CreateCaseInsensitiveHashtable();
        }

		#region Public Members

        internal int Count 
        {
            get 
            {
                return _topics.Count;
            }
        }
        internal RTFTopic this[int index] 
        {
			get 
            {
                return (RTFTopic)_topics[index];
			}
		}

        /// <summary>
        /// Returns null for a tag that is not registered.
        /// </summary>
        internal RTFTopic this[string linkTag] 
        {
            get 
            {
                return (RTFTopic)_linkTags[linkTag];
			}
		}

		#endregion

		#region IEnumerable

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _topics.GetEnumerator();
        }

		#endregion
		
		#region Internal Members

        internal bool Contains(string linkTag) 
        {
            return _linkTags.Contains(linkTag);
		}

        /// <summary>
        /// Parent is assigned here before tags are registered. LinkTags is indexed before UserTags,
        /// so a topic's own normalised tags claim their names first.
        /// </summary>
        internal void Add(RTFTopic rtfTopic) 
        {
            _topics.Add(rtfTopic);
            rtfTopic.Parent = GetParent(rtfTopic);
            if (_previous != null) 
                _previous.Next = rtfTopic;
            _previous = rtfTopic;
            AddLinkTags(rtfTopic, rtfTopic.LinkTags);
            AddLinkTags(rtfTopic, rtfTopic.UserTags);
        }

        /// <summary>
        /// Traced example: levels 1, 3, 2. Level 1 sets _level to 1, with parent slot 0 (null).
        /// Level 3 skips a level, so _level becomes 2 and the parent is the level-1 topic. Level 2
        /// sets _level to 2, and the parent is again the level-1 topic.
        /// </summary>
        private RTFTopic GetParent(RTFTopic rtfTopic)
        {
            int level = rtfTopic.Style.Type;
            // Non-scrolling topics become children of the current topic and do not change the
            // stack.
            if (level == NonScrolling) 
            {
                return _parents[_level];
            }
            if (level == _previousLevel) 
            {
                _level = _level;
            }
            else if (level > _level + 1) 
            {
                _level++;
            }
            else 
            {
                _level = level;
            }
            _previousLevel = level;
            _parents[_level] = rtfTopic;
            return _parents[_level - 1];
        }

        private void AddLinkTags(RTFTopic rtfTopic, StringList linkTags) 
        {
            // The loop runs backwards because duplicate tags are removed from the list while it is
            // being walked.
            for (int i = linkTags.Count - 1; i >= 0; i--) 
            {
                string linkTag = linkTags[i];
                if (!_linkTags.Contains(linkTag)) 
                {
                    _linkTags.Add(linkTag, rtfTopic);
                }
                else 
                {
                    rtfTopic.Feedback.AddWarning(string.Format(RTFConst.Warning.DuplicateLinkTag, linkTag));
                    linkTags.Remove(linkTag);
                }
            }
        }
		#endregion
	}
}
