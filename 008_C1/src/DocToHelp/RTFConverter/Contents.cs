/*
 * Builds a table-of-contents tree from a contents file read line by line through
 * HPJProject.ReadList. Lines starting with ':' set the title or pull in an include file, and every
 * other line becomes a TOCItem. Book lines open a level and are remembered in _parents, so later
 * topic lines attach to the most recent book. Items with no parent collect in Items. Included
 * files share _level and _parents with the main file, so their entries continue the current
 * hierarchy. TOCItem can also build a tree from XML chapter and page elements and compare two
 * trees by structure.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Xml;
using C1.DocToHelp.CHMConverter;
namespace C1.DocToHelp.RTFConverter
{
	/// <summary>
	/// Summary description for Contents.
	/// </summary>
	internal class Contents
	{
		private const int MaxTocLevel = 9;

		/// <summary>
		/// Level of the most recent book line. It stays 0 until the first book, so topics before
		/// any book land at the top.
		/// </summary>
		private int _level;
		private string _title = string.Empty;
		private string _fileName;
		private ArrayList _items = new ArrayList();
		/// <summary>
		/// Indexed by level: slot n holds the latest book opened at level n. Slot 0 is never
		/// written, so a parent index of 0 gives a null parent and a top-level item.
		/// </summary>
		private TOCItem[] _parents = new TOCItem[MaxTocLevel + 1];
		private IFeedback _feedback;

		internal Contents (string fileName, IFeedback feedback)
		{
			_fileName = fileName;
			_feedback = feedback;
			// Parsing runs in the constructor, so Title and Items are complete once construction
			// returns.
			Parse(_fileName, false);
		}
		internal string Title
		{
			get { return _title; }
		}
		internal ArrayList Items
		{
			get { return _items; }
		}
		private void AddWarning(string text)
		{
			if (_feedback != null)
			{
				_feedback.AddWarning(text);
			}
		}
		private void Parse(string fileName, bool tocOnly)
		{
			ArrayList lines = HPJProject.ReadList(fileName);

			if (tocOnly && (lines == null))
			{
				AddWarning(
					string.Format(RTFConst.Warning.ErrorReadIncludeTOCFile, fileName));
				return;
			}

			foreach (string line in lines)
			{
				// In included files (tocOnly) property lines are dropped, so :title and :include
				// take effect only from the main file.
				if (!IsPropertyLine(line))
				{
					ParseTocItem(line);
				}
				else if (!tocOnly)
				{
					ParseProperty(line.Trim());
				}
			}
		}
		private void ParseProperty(string line)
		{
			// Splits at the first whitespace run. For ':Title My Help' the name is ':title' after
			// lowercasing and the value is 'My Help'. A property with no value, or with any other
			// name, is ignored.
			Regex reg = new Regex(@"([^\s]*)\s+(.*)", RegexOptions.Compiled);
			Match match = reg.Match(line);

			if (!match.Success)
			{
				return;
			}

			string name = match.Groups[1].Captures[0].Value.ToLower();
			string val = match.Groups[2].Captures[0].Value.Trim();

			if (name.Equals(":title"))
			{
				_title = val;
				return;
			}
			if (name.Equals(":include"))
			{
				ParseInclude(val);
				return;
			}
		}
		private void ParseInclude(string text)
		{
			// Relative include paths are resolved against the directory of the main contents file.
			string fileName = HPJProject.ExcludeComment(text).Trim();
			if (!System.IO.Path.IsPathRooted(fileName))
			{
				string path = System.IO.Path.GetDirectoryName(_fileName);
				fileName = System.IO.Path.Combine(path, fileName);
			}

			if (System.IO.File.Exists(fileName))
			{
				Parse(fileName, true);	
			}
			else
			{
				AddWarning(
					string.Format(RTFConst.Warning.MissingIncludeTOCFile, fileName));
			}
		}
		private void ParseTocItem(string line)
		{
			string text = line;

			int level = GetLevel(ref text);
			string title = GetTitle(ref text);

			if (title == string.Empty)
			{
				AddWarning(
					string.Format(RTFConst.Warning.InvalidTOCItemTitle, line));
				return;
			}

			string tag = GetTag(text);

			if (IsMacroTag(tag))
			{
				AddWarning(RTFConst.Warning.UnsupportedMacroTOCItem);
				return;
			}

			// A line with no tag after the title is a book. A line with a tag is a topic.
			bool isStartTag = (tag == string.Empty);
			int parentLevel = GetParentLevel(level, isStartTag);
			if (parentLevel == -1)
			{
				AddWarning(
					string.Format(RTFConst.Warning.InvalidTOCItemLevel, line));
				return;
			}
			TOCItem item = new TOCItem(_parents[parentLevel], title, tag);

			if (parentLevel == 0)
			{
				_items.Add(item);
			}

			if (isStartTag)
			{
				// GetParentLevel has just set _level to this book's level. Example: '1 Getting
				// Started' with _level 0 gets parent index 0, becomes a top-level book and is
				// stored in _parents[1].
				_parents[_level] = item;
			}
		}
		private int GetLevel(ref string text)
		{
			// The pattern is not anchored. It takes the first digit run followed by whitespace and
			// returns the remainder. '2 Intro=intro' gives level 2 and text 'Intro=intro'. With no
			// match the text is unchanged and the level is 0.
			Regex reg = new Regex(@"(\d{1,})\s+(.*)", RegexOptions.Compiled);
			Match match = reg.Match(text);

			if (!match.Success)
			{
				return 0;
			}

			text = match.Groups[2].Captures[0].Value;

			try
			{
				return int.Parse(match.Groups[1].Captures[0].Value);
			}
			catch
			{
				return 0;
			}
		}
		private string GetTitle(ref string text)
		{
			int find = 0;
			string title = string.Empty;

			while (true)
			{
				find = text.IndexOf('=');
				if (find == -1)
				{
					title += text;
					text = string.Empty;
					break;
				}
				// A backslash before '=' escapes it, so 'A\=B=tag' gives title 'A=B' and leaves
				// 'tag'. With no unescaped '=' the whole text is the title.
				if ((find > 0) && (text.Substring(find - 1, 1) == @"\"))
				{
					title += text.Substring(0, find - 1) + '=';
					text = text.Substring(++find);
					continue;
				}

				title += text.Substring(0, find);
				text = text.Substring(++find);
				break;
			}

			title = title.Trim();
			// Titles over 255 characters are shortened by the feedback object and a warning is
			// added. Without feedback they are kept whole.
			if (_feedback != null && title.Length > 255)
			{
				title = _feedback.TruncateForDB(title);
				AddWarning(RTFConst.Warning.TrancateTOCItemTitle);
			}

			return title;
		}

		private string GetTag(string text)
		{
			// The tag is the text before any '@' or '>'. For example, 'intro@file>main' gives
			// 'intro'.
			Regex reg = new Regex(@"([^@\>]*)@?([^\>]*)\>?(.*)", RegexOptions.Compiled);
			Match match = reg.Match(text);

			if (!match.Success)
			{
				return string.Empty;
			}

			return match.Groups[1].Captures[0].Value.Trim();
		}
		private bool IsMacroTag(string tag)
		{
			return tag.StartsWith('!'.ToString());
		}
		private bool IsPropertyLine(string line)
		{
			return line.Trim().StartsWith(":");
		}
		private int GetParentLevel(int level, bool isBook)
		{
			if (!isBook)
			{
				// Topics attach to the current book whatever their own level number.
				return _level;
			}

			if (level == 0)
			{
				// A book line with no usable number has level 0 and is rejected.
				return -1;
			}

			if (level > _level + 1)
			{
				// A book may sit at most one level below the current one. With _level 1, '3 X' is
				// treated as level 2 and gets parent index 1.
				level = _level + 1;
			}
			if (level > MaxTocLevel)
			{
				return -1;
			}

			_level = level;
			return _level - 1; // _parents
		}	
	}

	internal class TOCItem
	{
		private int _id;
		private int _topic;

		private string _tag;
		private string _title;

		private TOCItem _parent;
		private ArrayList _children;

		/// <summary>
		/// The child list is created on first use. A null parent leaves the item unattached.
		/// </summary>
		internal TOCItem(TOCItem parent, string title, string tag)
		{
			_tag = tag;
			_title = title;
			_parent = parent;

			if (_parent == null)
			{
				return;
			}
			if (_parent._children == null)
			{
				_parent._children = new ArrayList();
			}

			_parent._children.Add(this);
		}
		/// <summary>
		/// Chapters need a non-empty 'name' attribute and recurse as books. Pages also need a
		/// 'topic' attribute naming a topic found in d2hProject.Topics, and that topic's Id goes
		/// into Topic. An element failing any check is skipped together with its subtree.
		/// </summary>
		internal void ImportFromXml(XmlNode xmlNode, D2HProject d2hProject)
		{
			XmlNodeList children = xmlNode.ChildNodes;

			foreach (XmlNode child in children)
			{
				if (child.NodeType != XmlNodeType.Element)
				{
					continue;
				}
				string nodeName = child.Name;

				bool isChapter = (string.Compare(nodeName, "chapter", true) == 0);
				bool isPage = (string.Compare(nodeName, "page", true) == 0);

				if (!isChapter && !isPage)
				{
					continue;
				}

				XmlAttributeCollection attrs = child.Attributes;
				if (attrs == null)
				{
					continue;
				}

				XmlAttribute attribute = attrs["name"];
				if (attribute == null)
				{
					continue;
				}

				string title = attribute.Value;
				if ((title == null) || (title.Length == 0))
				{
					continue;
				}
				if (isChapter)
				{
					TOCItem book = new TOCItem(this, title, string.Empty);
					book.ImportFromXml(child, d2hProject);
					continue;
				}

				attribute = attrs["topic"];
				if (attribute == null)
				{
					continue;
				}

				string tag = attribute.Value;
				if ((tag == null) || (tag.Length == 0))
				{
					continue;
				}

				RTFTopic item = d2hProject.Topics[tag];
				if (item == null)
				{
					continue;
				}

				TOCItem topic = new TOCItem(this, title, tag);
				topic.Topic = item.Id;
			}
		}

		internal bool ChildrenSameAs(ArrayList otherChildren)
		{
			int childrenCount = (_children == null) ? 0 : _children.Count;
			int otherChildrenCount = (otherChildren == null) ? 0 : otherChildren.Count;

			if (childrenCount != otherChildrenCount)
			{
				return false;
			}

			for (int i = 0; i < childrenCount; i++)
			{
				TOCItem child = (TOCItem)_children[i];
				TOCItem childOther = (TOCItem)otherChildren[i];
				if (!child.SameAs(childOther))
				{
					return false;
				}
			}

			return true;
		}
		/// <summary>
		/// Compares Topic and the book flag, compares titles only for books, then compares children
		/// recursively in order. A null child list counts as empty.
		/// </summary>
		internal bool SameAs(TOCItem other)
		{
			if (Topic != other.Topic)
			{
				return false;
			}

			if (IsBook != other.IsBook)
			{
				return false;
			}

			if (IsBook && (Title != other.Title))
			{
				return false;
			}

			return ChildrenSameAs(other.Children);
		}
		internal string Tag
		{
			get { return _tag; }
		}
		internal TOCItem Parent
		{
			get { return _parent; }
		}
		internal ArrayList Children
		{
			get { return _children; }
		}
		internal int Id
		{
			get { return _id; }
			set { _id = value; }
		}
		internal int Topic
		{
			get { return _topic; }
			set { _topic = value; }
		}
		internal string Title
		{
			get { return _title; }
			set { _title = value; }
		}
		internal bool IsBook
		{
			get { return _tag == string.Empty; }
		}
	}
}
