/*
 * One node of the keyword tree built by Index. It holds a name, its parent (null at top level),
 * the topic numbers it points to, and its children keyed case-insensitively by name. The
 * constructor stores no topic when given 0.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace C1.DocToHelp.RTFConverter {
	//------------------------------------------
	class Keyword {
		string				_name;
		Keyword				_parent;
		ArrayList			_topics = new ArrayList();
		Hashtable			_children = CollectionsUtil.CreateCaseInsensitiveHashtable();

		//------------------------------------------
		internal Keyword( string name, Keyword parent, int topic ) {
			_name = name;
			_parent = parent;

			if ((topic != 0) && !_topics.Contains( topic ))
				_topics.Add( topic );
		}

		//------------------------------------------
		internal	string		Name {
			get {
				return _name;
			}
		}

		//------------------------------------------
		internal	Keyword		Parent {
			get {
				return _parent;
			}
		}

		//------------------------------------------
		internal	Hashtable	Children {
			get {
				return _children;
			}
		}

		//------------------------------------------
		internal	ArrayList	Topics {
			get {
				return _topics;
			}
		}
	}
}
