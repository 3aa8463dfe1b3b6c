/*
 * Builds a tree of index keyword entries, each holding display titles, source paths and, once
 * processed, the matching Topic objects. A child links itself into its parent's child list when it
 * is constructed, so the tree is built by constructing nodes top-down. ProcessTopics must run
 * after the Paths are filled and after the project's topics exist, because it resolves each path
 * through the D2HProject topic lookup. Enumerating a node yields only its direct children.
 */
using System.Collections;
using System.Collections.Specialized;

namespace C1.DocToHelp.CHMConverter
{
	//----------------------------------------------------	
	//	IndexItem
	internal class IndexItem : IEnumerable
	{
		//----------------------------------------------------	
		//	fields
		IndexItem _parent;
		D2HProject _d2hProject;
		ArrayList _children;
		/// <summary>
		/// This stays -1 until a caller assigns an ID.
		/// </summary>
		int _keywordId = -1;
		string _keyword = string.Empty;
		StringCollection _displayTitles = new StringCollection();
		StringCollection _paths = new StringCollection();
		ArrayList _topics = new ArrayList();

		//----------------------------------------------------	
		//	ctor
		internal IndexItem(IndexItem parent, D2HProject d2hProject)
		{
			_parent = parent;
			_d2hProject = d2hProject;
			if (_parent != null)
			{
				if (_parent._children == null)
				{
					// The child list is created lazily, so a leaf holds null and ChildCount
					// reports 0 for it.
					_parent._children = new ArrayList();
				}

				_parent._children.Add(this);
			}
		}
		
		//----------------------------------------------------	
		//	~ IEnumerable
		IEnumerator IEnumerable.GetEnumerator()
		{
			return new IndexItemEnumerator(this);
		}

		internal IndexItem GetChild(int i)
		{
			// An out-of-range index returns null rather than throwing. The enumerator relies on
			// this before MoveNext is called.
			if (i < 0 || i >= ChildCount)
				return null;

			return (IndexItem)_children[i];
		}

		//----------------------------------------------------	
		//	process topcis
		internal void ProcessTopics()
		{
			// This is a pre-order walk: the node's own paths are resolved first, then each child
			// subtree in insertion order.
			ProcessTopicsInternal();
			if (_children != null)
			{
				foreach(IndexItem child in _children)
				{
					child.ProcessTopics();
				}
			}
		}

		void ProcessTopicsInternal()
		{
			for (int i=0; i<_paths.Count; i++)
			{
				// Each path is converted to absolute form and then back to relative form, so it
				// matches the key form used by FindByPath. Paths that come back empty, or that
				// match no topic, are skipped silently.
				string path = _d2hProject.GetAbsPathInHTMLSource(_paths[i]);
				path = _d2hProject.GetRelPathInHTMLSource(path);

				if (path.Length > 0)
				{
					Topic topic = _d2hProject.Topics.FindByPath(path);
					if (topic != null)
					{
						_topics.Add(topic);
					}
				}
			}
		}

		//------------------------------------------------------------
		//	attributes
		internal int ChildCount
		{
			get 
			{ 
				if (_children == null)
					return 0;

				return _children.Count;
			}
		}

		internal IndexItem Parent
		{
			get { return _parent; }
		}

		internal string Keyword
		{
			get { return _keyword; }
			set { _keyword = value; }
		}

		internal int KeywordId
		{
			get { return _keywordId; }
			set { _keywordId = value; }
		}

		internal ArrayList Topics
		{
			get { return _topics; }
		}

		internal StringCollection DisplayTitles
		{
			get { return _displayTitles; }
		}

		internal StringCollection Paths
		{
			get { return _paths; }
		}

		internal int Level
		{
			get
			{
				// The level counts ancestors: a root is 0 and a child of the root is 1.
				int level = 0;
				IndexItem ptr = _parent;
				while (ptr != null)
				{
					ptr = ptr._parent;
					level++;
				}

				return level;
			}
		}

		//--------------------------------------------------------------------
		//	IndexItemEnumerator
		internal class IndexItemEnumerator : IEnumerator
		{
			//------------------------------------------------------------
			//	fields
			IndexItem _owner;
			int _index = -1;
		
			//------------------------------------------------------------
			//	ctor
			internal IndexItemEnumerator(
				IndexItem	_owner)
			{
				this._owner = _owner;
			}

			//------------------------------------------------------------
			//	~ IEnumerator
			bool IEnumerator.MoveNext()
			{
				_index ++;
				return (_index < _owner.ChildCount);
			}

			void IEnumerator.Reset()
			{
				 _index = -1;
			}

			object IEnumerator.Current
			{
				get { return _owner.GetChild(_index);}
			}
		}//IndexItemEnumerator
	}//IndexItem
}//namespace
