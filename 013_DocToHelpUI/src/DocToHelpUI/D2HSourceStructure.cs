using System;
using System.Collections.Generic;

namespace DocToHelpUI
{
	/// <summary>
	/// Project source structure
	/// </summary>
	public class D2HSourceStructure
	{
		public const int MaxLevel = 9;

		/// <summary>
		/// Constructor
		/// </summary>
		public D2HSourceStructure()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="project">project used as the source</param>
		public D2HSourceStructure( D2HProject project )
		{
			Fill( project );
		}

		/// <summary>
		/// Gets the document hierarchy
		/// </summary>
		public List<D2HDocumentStructureEntry> Hierarchy
		{
			get
			{
				return _hierarchy;
			}
		}

		/// <summary>
		/// Gets the topics as a list
		/// </summary>
		public List<D2HTopicStructureEntry> List
		{
			get
			{
				// Built once and sorted by the topics' string form; Fill resets it to null so it
				// is rebuilt.
				if ( _list == null && _hierarchy != null )
				{
					_list = new List<D2HTopicStructureEntry>( _topics.Values );
					_list.Sort();
				}
				return _list;
			}
		}

		/// <summary>
		/// Gets the document structure entry by document ID
		/// </summary>
		/// <param name="id">document ID</param>
		/// <returns></returns>
		public D2HDocumentStructureEntry GetDocumentEntry( int id )
		{
			// Both lookups return null before Fill and for unknown IDs.
			if ( _docs == null )
			{
				return null;
			}
			if ( !_docs.ContainsKey( id ) )
			{
				return null;
			}
			return _docs[id];
		}

		/// <summary>
		/// Gets the topic strutureentry by topic ID
		/// </summary>
		/// <param name="id">topic ID</param>
		/// <returns></returns>
		public D2HTopicStructureEntry GetTopicEntry( int id )
		{
			if ( _topics == null )
			{
				return null;
			}
			if ( !_topics.ContainsKey( id ) )
			{
				return null;
			}
			return _topics[id];
		}

		/// <summary>
		/// Gets the root topics from structure
		/// </summary>
		/// <returns></returns>
		public List<D2HTopicStructureEntry> GetRootTopics()
		{
			if ( _hierarchy == null )
			{
				return null;
			}

			List<D2HTopicStructureEntry> topics = new List<D2HTopicStructureEntry>();
			foreach ( D2HDocumentStructureEntry document in _hierarchy )
			{
				D2HDocumentStructureEntry doc = document;
				List<D2HTopicStructureEntry> rootTopics = doc.Topics;

				// Walks down first child documents while the current one has no topics; topics are
				// returned only if the first one is still a root after FixStructureParents, so a
				// document nested under topics contributes none.
				while ( rootTopics != null )
				{
					if ( rootTopics.Count == 0 )
					{
						if ( doc.Children == null || doc.Children.Count == 0 )
						{
							rootTopics = null;
						}
						else
						{
							doc = doc.Children[0];
							rootTopics = doc.Topics;
						}
					}
					else
					{
						if ( rootTopics[0].Parent == null )
						{
							break;
						}
						else
						{
							rootTopics = null;
						}
					}
				}

				if ( rootTopics != null )
				{
					topics.AddRange( rootTopics );
				}
			}
			return topics;
		}

		/// <summary>
		/// Gets the parent entry from the specified parents
		/// </summary>
		/// <typeparam name="T">cloud be D2HDocumentStructureEntry or D2HTopicStructureEntry</typeparam>
		/// <param name="entry">an entry of current interation</param>
		/// <param name="parents">the parent cache</param>
		/// <param name="tryLevel">the level assumption of current entry, -1 means unknown</param>
		/// <param name="lastTryLevel">the last level assumption of previous entry</param>
		/// <param name="lastLevel">the possible true parent level of a previous entry, which also serves as 
		/// the baseline of the next entry to figure out the possible true parent level of next entry</param>
		/// <returns>the parent entry, null if a root entry</returns>
		public static T GetParent<T>( T entry, T[] parents, int tryLevel, ref int lastTryLevel, ref int lastLevel )
		{
			// A level of -1 (not an outline heading) reuses the previous entry's level. When the
			// level equals the previous one, the search starts from the slot the previous entry
			// actually took, so siblings stay siblings.
			tryLevel = tryLevel != -1 ? tryLevel : lastTryLevel;
			int tryParentLevel = tryLevel == lastTryLevel ? lastLevel : tryLevel;
			lastTryLevel = tryLevel;
			T parentEntry = default( T );
			// Searches upward for the nearest filled slot; the entry takes the slot below it.
			// Example: only parents[1] set and tryLevel 3 gives parent parents[1] and lastLevel 2,
			// so the entry is stored in slot 2.
			for ( int i = tryParentLevel - 1; i >= 0; i-- )
			{
				// If nothing is found the loop ends at i = 0, so lastLevel becomes 1 and the
				// result is parents[0]. If tryParentLevel is 0 or less the loop does not run and
				// lastLevel keeps its old value.
				lastLevel = i + 1;
				parentEntry = parents[i];
				if ( parentEntry != null )
				{
					break;
				}
			}
			parents[lastLevel] = entry;
			// Deeper slots are cleared so later entries cannot attach to a branch that this entry
			// has closed.
			for ( int i = lastLevel + 1; i < parents.Length; i++ )
			{
				parents[i] = default(T);
			}
			return parentEntry;
		}

		/// <summary>
		/// Gets the children entries of the topic
		/// </summary>
		/// <param name="topic"></param>
		/// <returns></returns>
		public List<D2HTopicStructureEntry> GetChildren( D2HTopic topic )
		{
			// Returns null for an unknown topic but an empty list for a known topic with no
			// children, so callers can tell the two apart.
			D2HTopicStructureEntry entry = GetTopicEntry( topic.ID );
			if ( entry == null )
			{
				return null;
			}
			List<D2HTopicStructureEntry> children = entry.Children;
			if ( children == null )
			{
				children = new List<D2HTopicStructureEntry>();
			}
			return children;
		}

		/// <summary>
		/// Gets the children entries of the document
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		public List<D2HDocumentStructureEntry> GetChildren( D2HDocument document )
		{
			D2HDocumentStructureEntry entry = GetDocumentEntry( document.ID );
			if ( entry == null )
			{
				return null;
			}
			List<D2HDocumentStructureEntry> children = entry.Children;
			if ( children == null )
			{
				children = new List<D2HDocumentStructureEntry>();
			}
			return children;
		}

		/// <summary>
		/// Updates the parent topics, when project topics order change, this mothod must be called before 
		/// the topic order is saved back
		/// </summary>
		public void UpdateTopicsParent()
		{
			if ( _hierarchy == null )
			{
				return;
			}

			// Each document's root topics are walked recursively, so every topic's Parent is
			// rewritten from this structure; root topics get null.
			foreach ( D2HDocumentStructureEntry doc in _docs.Values )
			{
				foreach ( D2HTopicStructureEntry topic in doc.Topics )
				{
					if ( topic.Parent == null )
					{
						UpdateParent( topic, null );
					}
				}
			}
		}


		/// <summary>
		/// Fills the structure from the project
		/// </summary>
		/// <param name="project"></param>
		public void Fill( D2HProject project )
		{
			// Order matters: topics need the document map, and parent fixing needs both documents
			// and topics.
			Reset();
			FillDocuments( project );
			FillTopics( project );
			FixStructureParents();
		}

		/// <summary>
		/// Reset, i.e. empty the structure
		/// </summary>
		private void Reset()
		{
			_docs = new Dictionary<int, D2HDocumentStructureEntry>();
			_topics = new Dictionary<int, D2HTopicStructureEntry>();
			_hierarchy = new List<D2HDocumentStructureEntry>();
			_list = null;
		}

		/// <summary>
		/// Fill the document part, it calls FillDocuments(D2HDocument[] documents)
		/// </summary>
		/// <param name="project"></param>
		private void FillDocuments( D2HProject project )
		{
			// A document whose level skips a step makes documentCache[level - 1] throw; the
			// partial result is then discarded and the documents are loaded again in the order
			// from GetOrderedItems(true).
			if ( !FillDocuments( project.Documents.GetOrderedItems() ) )
			{
				// It's possible that one of the doc's level is bad, just ignore level order and try again
				_docs.Clear();
				_hierarchy.Clear();
				FillDocuments( project.Documents.GetOrderedItems( true ) );
			}
		}

		/// <summary>
		/// Fills the document part
		/// </summary>
		/// <param name="documents"></param>
		/// <returns></returns>
		private bool FillDocuments( D2HDocument[] documents )
		{
			bool bOk = false;
			try
			{
				// the outline-based document structure is guaranteed by UI logic and Doc2HelpGenerator,
				// so these 2 varables can safely assume the project is valid 
				var documentCache = new Dictionary<int, D2HDocumentStructureEntry>();
				D2HDocumentStructureEntry entry;
				int level;
				foreach ( D2HDocument document in documents )
				{
					if ( document.Variable )
					{
						continue;
					}
					entry = new D2HDocumentStructureEntry( document );
					level = document.Level;
					// Only the latest document at each level is kept, so a new document attaches
					// to the most recent one a level above.
					if ( documentCache.ContainsKey( level ) )
					{
						documentCache[level] = entry;
					}
					else
					{
						documentCache.Add( level, entry );
					}
					if ( level == 1 )
					{
						_hierarchy.Add( entry );
					}
					else
					{
						documentCache[level - 1].AddChild( entry );
					}
					// A repeated document ID throws here and counts as a failed fill.
					_docs.Add( document.ID, entry );
				}
				bOk = true;
			}
			catch
			{
				// it's possible the project is invalid
			}
			return bOk;
		}

		/// <summary>
		/// Fills the topic part
		/// </summary>
		/// <param name="project"></param>
		private void FillTopics( D2HProject project )
		{
			int tryLevel = 1, lastLevel = 1;
			D2HDocumentStructureEntry doc = null;
			D2HTopicStructureEntry[] parents = new D2HTopicStructureEntry[MaxLevel + 1];
			// To save time, we sorted the topics first
			foreach ( D2HTopic topic in project.Topics.GetOrderedItems() )
			{
				// all modifications done in the doc2h editor are not applied until next build, so the cached
				// style may not cover the last added topic; topics that are not up-to-date (topic.Order == -1)
				// are skipped.
				if ( topic.Order == -1 )
				{
					continue;
				}
				if ( !_docs.ContainsKey( topic.DocumentId ) )
				{
					continue;
				}

				D2HDocumentStructureEntry _doc = _docs[topic.DocumentId];
				// Topic nesting restarts for each document; slot 0 is never cleared here.
				if ( _doc != doc )
				{
					tryLevel = 1;
					lastLevel = 1;
					doc = _doc;
					for ( int i = 1; i < parents.Length; i++ )
					{
						parents[i] = null;
					}
				}
				D2HStyle style = topic.DocumentStyle;
				int level = ( style != null && style.IsOutline ) ? style.Level : -1;
				D2HTopicStructureEntry entry = new D2HTopicStructureEntry( topic, _doc );
				D2HTopicStructureEntry parentEntry = GetParent( entry, parents, level, ref lastLevel, ref tryLevel );
				if ( parentEntry == null )
				{
					_doc.Topics.Add( entry );
				}
				else
				{
					parentEntry.AddChild( entry );
				}
				_topics.Add( topic.ID, entry );
			}
		}

		/// <summary>
		/// Fix the structure parents
		/// </summary>
		private void FixStructureParents()
		{
			D2HTopicStructureEntry[] parents = new D2HTopicStructureEntry[MaxLevel + 1];
			foreach ( D2HDocumentStructureEntry doc in _hierarchy )
			{
				FixStructureParents( doc, parents, 1 );
			}
		}

		/// <summary>
		/// Fix the parents of children docs constrained by D2H rule that document with smaller number can't be submerged  
		/// by document with bigger number, so we need to fix all children document's parent topics underneath the lower
		/// level parent document.
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="parents"></param>
		/// <param name="level"></param>
		private void FixStructureParents( D2HDocumentStructureEntry doc, D2HTopicStructureEntry[] parents, int level )
		{
			int parentLevel = level;
			if ( doc.Topics.Count > 0 )
			{
				D2HTopicStructureEntry parent = null;
				// Slot 0 is never examined, so a document's topics attach only to a topic found in
				// slots 1 and above.
				for ( int i = parentLevel - 1; i > 0; i-- )
				{
					parent = parents[i];
					if ( parent != null )
					{
						parentLevel = i + 1;
						break;
					}
				}
				// With no earlier topic the document's topics stay roots and fill slot 1.
				if ( parent == null )
				{
					parentLevel = 1;
				}
				else
				{
					foreach ( D2HTopicStructureEntry entry in doc.Topics )
					{
						parent.AddChild( entry );
					}
				}
				// The document's last topic becomes the parent for topics of its child documents,
				// one level deeper, capped at MaxLevel.
				parents[parentLevel] = doc.Topics[doc.Topics.Count - 1];
				for ( int i = parentLevel + 1; i < parents.Length; i++ )
				{
					parents[i] = null;
				}
			}

			if ( doc.Children != null )
			{
				foreach ( D2HDocumentStructureEntry child in doc.Children )
				{
					// Each nested document goes one level deeper than its parent's topics, never
					// past MaxLevel.
					FixStructureParents( child, parents, parentLevel < MaxLevel ? parentLevel + 1 : parentLevel );
				}
			}
		}


		private void UpdateParent( D2HTopicStructureEntry entry, D2HTopic parent )
		{
			entry.Topic.Parent = parent;
			if ( entry.Children == null )
			{
				return;
			}
			foreach ( D2HTopicStructureEntry child in entry.Children )
			{
				UpdateParent( child, entry.Topic );
			}
		}

		private Dictionary<int, D2HDocumentStructureEntry> _docs;
		private Dictionary<int, D2HTopicStructureEntry> _topics;
		private List<D2HDocumentStructureEntry> _hierarchy;
		private List<D2HTopicStructureEntry> _list;
	}

	/// <summary>
	/// project document structure entry
	/// </summary>
	public class D2HDocumentStructureEntry
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="document">document used as source</param>
		public D2HDocumentStructureEntry( D2HDocument document )
		{
			_document = document;
			_topics = new List<D2HTopicStructureEntry>();
		}

		/// <summary>
		/// Gets/sets the document source
		/// </summary>
		public D2HDocument Document
		{
			get
			{
				return _document;
			}
			set
			{
				_document = value;
			}
		}

		/// <summary>
		/// Gets/sets parent entry
		/// </summary>
		public D2HDocumentStructureEntry Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}

		/// <summary>
		/// Gets/sets children entries
		/// </summary>
		public List<D2HDocumentStructureEntry> Children
		{
			get
			{
				return _children;
			}
			set
			{
				_children = value;
			}
		}

		/// <summary>
		/// Gets the topics as children
		/// </summary>
		public List<D2HTopicStructureEntry> Topics
		{
			get
			{
				return _topics;
			}
		}

		/// <summary>
		/// Add a child document structure entry
		/// </summary>
		/// <param name="child"></param>
		public void AddChild( D2HDocumentStructureEntry child )
		{
			// Children stays null until the first child is added, so callers must test for null.
			if ( _children == null )
			{
				_children = new List<D2HDocumentStructureEntry>();
			}
			_children.Add( child );
			child.Parent = this;
		}

		private D2HDocument _document;
		private D2HDocumentStructureEntry _parent;
		private List<D2HDocumentStructureEntry> _children;
		private List<D2HTopicStructureEntry> _topics;
	}

	/// <summary>
	/// project topic structure entry
	/// </summary>
	public class D2HTopicStructureEntry : IComparable<D2HTopicStructureEntry>
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="topic">topic used as source</param>
		/// <param name="document">document containing the topic</param>
		public D2HTopicStructureEntry( D2HTopic topic, D2HDocumentStructureEntry document )
		{
			_topic = topic;
			_document = document;
		}

		/// <summary>
		/// Gets/sets the topic source
		/// </summary>
		public D2HTopic Topic
		{
			get
			{
				return _topic;
			}
			set
			{
				_topic = value;
			}
		}

		/// <summary>
		/// Gets/sets the parent of the topic
		/// </summary>
		public D2HTopicStructureEntry Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}

		/// <summary>
		/// Gets/sets the document containing the topic
		/// </summary>
		public D2HDocumentStructureEntry Document
		{
			get
			{
				return _document;
			}
			set
			{
				_document = value;
			}
		}

		/// <summary>
		/// Gets/sets the children of the topic
		/// </summary>
		public List<D2HTopicStructureEntry> Children
		{
			get
			{
				return _children;
			}
			set
			{
				_children = value;
			}
		}

		/// <summary>
		/// Adds child
		/// </summary>
		/// <param name="child"></param>
		public void AddChild( D2HTopicStructureEntry child )
		{
			if ( _children == null )
			{
				_children = new List<D2HTopicStructureEntry>();
			}
			_children.Add( child );
			child.Parent = this;
		}

		public int CompareTo( D2HTopicStructureEntry entry )
		{
			// Ordering uses the topic's string form only; equal strings compare as equal.
			return _topic.ToString().CompareTo( entry.Topic.ToString() );
		}

		private D2HTopic _topic;
		private D2HTopicStructureEntry _parent;
		private D2HDocumentStructureEntry _document;
		private List<D2HTopicStructureEntry> _children;
	}
}
