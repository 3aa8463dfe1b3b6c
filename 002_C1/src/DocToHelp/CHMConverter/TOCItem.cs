/*
 * Builds a tree of table-of-contents items from an XML layout and compares such trees. Each item
 * adds itself to its parent's child list when it is constructed, so a tree is built top-down by
 * passing in the parent. ImportFromXml walks chapter and page elements recursively: chapters
 * become titled books, and pages become items bound to a Topic found by path. SameAs then compares
 * two trees item by item.
 */
using System.Collections;
using System.Xml;

namespace C1.DocToHelp.CHMConverter
{
	//----------------------------------------------------	
	//	TOCItem
	internal class TOCItem : IEnumerable
	{
		//----------------------------------------------------	
		//	fields
		TOCItem _parent;
		/// <summary>
		/// Null until the first child is created; ChildCount and the enumerator treat null as an
		/// empty list.
		/// </summary>
		ArrayList _children;
		int _tocId = -1;
		string _title = string.Empty;
		string _path = string.Empty;
		string _windowName = string.Empty;
		Topic _topic;

		//----------------------------------------------------	
		//	ctor
		internal TOCItem(TOCItem parent)
		{
			_parent = parent;
			if (_parent != null)
			{
				if (_parent._children == null)
				{
					_parent._children = new ArrayList();
				}

				_parent._children.Add(this);
			}
		}

		//----------------------------------------------------	
		//	~ IEnumerable
		IEnumerator IEnumerable.GetEnumerator()
		{
			return _children == null ? new ArrayList().GetEnumerator() : _children.GetEnumerator();
		}

		//----------------------------------------------------	
		//	RoboHelp layout TOC: chapters become books, pages become topics found by their path
		internal void ImportFromXml(XmlNode xmlNode, D2HProject d2hProject)
		{
			foreach (XmlNode child in xmlNode.ChildNodes)
			{
				if (child.NodeType != XmlNodeType.Element || child.Attributes == null)
				{
					continue;
				}

				// Element names match regardless of case, so "Chapter" and "PAGE" count too.
				bool isChapter = (string.Compare(child.Name, "chapter", true) == 0);
				bool isPage = (string.Compare(child.Name, "page", true) == 0);
				XmlAttribute name = child.Attributes["name"];
				if ((!isChapter && !isPage) || name == null || name.Value.Length == 0)
				{
					continue;
				}

				if (isChapter)
				{
					TOCItem book = new TOCItem(this);
					book.Title = name.Value;
					book.ImportFromXml(child, d2hProject);
					continue;
				}

				XmlAttribute path = child.Attributes["topic"];
				if (path == null || path.Value.Length == 0)
				{
					continue;
				}

				// The topic path is made absolute and then relative to the HTML source before
				// FindByPath; a page whose topic is not found is skipped and creates no item.
				Topic topic = d2hProject.Topics.FindByPath(d2hProject.GetRelPathInHTMLSource(d2hProject.GetAbsPathInHTMLSource(path.Value)));
				if (topic == null)
				{
					continue;
				}

				TOCItem page = new TOCItem(this);
				page.Title = name.Value;
				page.Path = path.Value;
				page.Topic = topic;
			}
		}

		internal bool SameAs(TOCItem other)
		{
			if (other == null || Topic != other.Topic || ChildCount != other.ChildCount)
			{
				return false;
			}

			// Titles are compared only for items without a topic, so two items with the same Topic
			// match even when their titles differ.
			if (Topic == null && Title != other.Title)
			{
				return false;
			}

			// Children are compared pairwise in order, so the same children in a different order
			// do not match.
			for (int i = 0; i < ChildCount; i++)
			{
				if (!((TOCItem)_children[i]).SameAs((TOCItem)other._children[i]))
				{
					return false;
				}
			}

			return true;
		}

		//------------------------------------------------------------
		//	attributes
		internal int ChildCount
		{
			get { return _children == null ? 0 : _children.Count; }
		}

		internal TOCItem Parent
		{
			get { return _parent; }
		}

		internal string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		internal string Path
		{
			get { return _path; }
			set { _path = value; }
		}

		internal string WindowName
		{
			get { return _windowName; }
			set { _windowName = value; }
		}

		internal Topic Topic
		{
			get { return _topic; }
			set { _topic = value; }
		}

		internal int TOCId
		{
			get { return _tocId; }
			set { _tocId = value; }
		}

		internal int Level
		{
			get
			{
				// A root item is level 0 and its direct children are level 1.
				int level = 0;
				for (TOCItem ptr = _parent; ptr != null; ptr = ptr._parent)
				{
					level++;
				}

				return level;
			}
		}
	}//TOCItem
}//namespace
