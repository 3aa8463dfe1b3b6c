/*
 * Collects index entries as a keyword tree. Add splits an entry on commas into a path and creates
 * or reuses one Keyword per level in case-insensitive tables; only the last part receives the
 * topic. Enumeration yields only the top-level keywords, whose Children hold the rest.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace C1.DocToHelp.RTFConverter {
	//------------------------------------------
	class Index : IEnumerable {
		Hashtable			_keywords = CollectionsUtil.CreateCaseInsensitiveHashtable();

		//------------------------------------------
		internal Index() {
		}

		//------------------------------------------
		IEnumerator IEnumerable.GetEnumerator() {
			return _keywords.Values.GetEnumerator();
		}

		//------------------------------------------
		internal bool	Empty {
			get {
				return _keywords.Count == 0;
			}
		}

		//------------------------------------------
		internal void	Add( string text, int topic ) {
			Keyword		parent = null;
			// For example, "Files,Open" with topic 5 gives a top-level "Files" with no topic and a
			// child "Open" with topic 5. Parts are not trimmed, so "Files, Open" makes a child "
			// Open".
			string[]	parts = text.Split( ",".ToCharArray() );
			int			count = parts.Length - 1;

			for (int i = 0; i < count; i++) {
				// Ancestors are added with topic 0, which never records a topic.
				parent = Add( parts[i], parent, 0 );
			}

			Add( parts[count], parent, topic );
		}

		//------------------------------------------
		private Keyword Add( string name, Keyword parent, int topic ) {
			Hashtable	container;

			if (parent == null) {
				container = _keywords;
			}
			else {
				container = parent.Children;
			}

			Keyword		keyword;

			// Lookup is case-insensitive, so "files" reuses an existing "Files" keyword and keeps
			// its first spelling.
			if (!container.Contains( name )) {
				keyword = new Keyword( name, parent, topic );
				container.Add( name, keyword );
			}
			else {
				keyword = (Keyword)container[name];
				// A topic already on the keyword is not added twice.
				if ((topic != 0) && !keyword.Topics.Contains( topic ))
					keyword.Topics.Add( topic );
			}

			return keyword;
		}
	}
}
