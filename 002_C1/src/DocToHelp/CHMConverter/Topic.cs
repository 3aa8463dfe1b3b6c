/*
 * Holds help topics and indexes them several ways for lookup and link resolution. Topic stores a
 * title, a path and the names and IDs assigned later, and it derives a link tag from its title.
 * TopicCollection keys topics by title in the base Hashtable and keeps separate upper-cased tables
 * by path, link tag, base name and ASCII name. Add makes the title unique before indexing, and
 * GetBaseName proposes base names that do not collide with the ones already indexed. A topic's
 * BaseName should be set before Add, since Add indexes it.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace C1.DocToHelp.CHMConverter
{
	//------------------------------------------------------------------
	//Topic
	[ComVisible(false)]
	public class Topic
	{
		//------------------------------------------------------------------
		//fileds
		string _title = string.Empty;
		string _displayTitle = string.Empty;
		string _path = string.Empty; 
		string _baseName = string.Empty;
		string _asciiName = string.Empty;
		/// <summary>
		/// The file, topic and topic-type IDs stay -1 until they are assigned.
		/// </summary>
		int _fileId = -1;
		int _topicId = -1;
		int _topicTypeId = -1;

		//------------------------------------------------------------------
		//ctors
		internal Topic(string title, string path, D2HProject d2hProject)
		{
			_title = title;
			// The stored path is whatever CHMProject.TruncateForDB returns for the given path.
			_path = d2hProject.CHMProject.TruncateForDB(path);
		}

		//------------------------------------------------------------------
		//static interface
		internal static string GetLinkTag(string title)
		{
			// Space, '-', '.' and '_' become '_', letters and digits are kept, and everything else
			// is dropped. For example, "My-Topic 2.0" gives "My_Topic_2_0", and "C# (x)" gives
			// "C_x".
			string sn = string.Empty;
			for (int i=0; i<title.Length; i++)
			{
				char c = title[i];
				switch(c)
				{
					case ' ':
					case '-':
					case '.':
					case '_':
						sn += '_';
						break;
					default:
						if (char.IsLetterOrDigit(c))
							sn += c;
						break;
				}
			}
			return sn;
		}

		//------------------------------------------------------------------
		//	Attributes
		internal string Title
		{
			get { return _title; }
			set { _title = value;}
		}

		internal string DisplayTitle
		{
			get { return _displayTitle; }
			set { _displayTitle = value;}
		}

		internal string Path
		{
			get { return _path; }
			set { _path = value;}
		}
		internal string BaseName
		{
			get { return _baseName; }
			set { _baseName = value;}
		}

		internal string AsciiName
		{
			get { return _asciiName; }
			set { _asciiName = value;}
		}

		internal int FileId
		{
			get { return _fileId; }
			set { _fileId = value; }
		}

		internal int TopicId
		{
			get { return _topicId; }
			set { _topicId = value; }
		}

		internal int TopicTypeId
		{
			get { return _topicTypeId; }
			set { _topicTypeId = value; }
		}

		internal string LinkTag
		{
			get { return Topic.GetLinkTag(_title);}
 
		}
	}

	//--------------------------------------------------------------------
	//	TopicCollection
	internal class TopicCollection : Hashtable
	{
		//--------------------------------------------------------------------
		//	fields
		Hashtable _topicsByPath = new Hashtable();
		Hashtable _topicsByBaseName = new Hashtable();
		Hashtable _topicsByAsciiName = new Hashtable();
		Hashtable _topicsByLinkTag = new Hashtable();
		

		//--------------------------------------------------------------------
		//	interface
		internal void Add(Topic topic, CHMProject chmProject)
		{
			// first check path 
			if (_topicsByPath.Contains(topic.Path.ToUpper()))
			{
				// error
				throw new Exception(Const.ErrorFileAlreadyAdded);
			}

			string n = topic.Title;

			bool firstRound = true;
			int i = 1;
			// Title keys are compared case-sensitively, but link tags are compared upper-cased. A
			// clash on either one forces a suffix.
			while (Contains(n) || _topicsByLinkTag.Contains(
				Topic.GetLinkTag(n.ToUpper())))
			{
				// Only the first clash is logged. Later rounds only try the next suffix.
				if (firstRound)
				{
					// log error
					if (Contains(n))
					{
						chmProject.Log(Const.LogDuplicateTopicTitles);
						chmProject.Log(" " + n);
					}
					else
					{
						chmProject.Log(Const.LogDuplicateTopicLinkTag);
						chmProject.Log(" " + n);
					}
					firstRound = false;
				}
				// Each round restarts from the original title: "Intro" becomes "Intro_1", and if
				// that clashes too, "Intro_2". The title is cut to 255 minus the suffix length,
				// for example 253 characters plus "_1".
				string s = "_" + i.ToString();
				int leftovers = 255 - s.Length;
				n = topic.Title;
				if (n.Length > leftovers)
				{
					n = n.Substring(0, leftovers);
					chmProject.Log(Const.LogTruncatedString);
					chmProject.Log(" " +n);
				}
				n += s;
				i++;
			}

			topic.Title = n;

			// The topic is indexed under its final title and also under its path, link tag and
			// base name. The ASCII-name table is filled only through SetAsciiName.
			base.Add(n, topic);
			_topicsByPath.Add(topic.Path.ToUpper(), topic);
			_topicsByLinkTag.Add(topic.LinkTag.ToUpper(), topic);
			_topicsByBaseName.Add(topic.BaseName.ToUpper(), topic);
		}

		internal void AddLinkTag(Topic topic, string linkTag)
		{
			_topicsByLinkTag.Add(linkTag.ToUpper(), topic);
		}

		internal Topic FindByPath(string path)
		{
			return _topicsByPath[path.ToUpper()] as Topic;
		}

		internal Topic FindByAsciiName(string asciiName)
		{
			return _topicsByAsciiName[asciiName.ToUpper()] as Topic;
		}

		internal Topic FindByLinkTag(string linkTag)
		{
			return _topicsByLinkTag[linkTag.ToUpper()] as Topic;
		}

		internal string GetBaseName(string path)
		{
			string n;
			try
			{
				n = System.IO.Path.GetFileName(path);
				n = System.IO.Path.ChangeExtension(n, null);
			}
			catch
			{
				n = "_";
			}

			// For example, "docs/intro.htm" gives "intro". An empty name, or a path that Path
			// rejects, becomes "_".
			if (n.Length == 0)
				n = "_";

			string baseName = n;
			int i = 1;
			// Collisions append a bare counter with no separator: "intro", then "intro1", then
			// "intro2".
			while (_topicsByBaseName.Contains(baseName.ToUpper()))
			{
				baseName = n + i.ToString();
				i++;
			}
			return baseName;
		}

		internal void SetAsciiName(Topic topic, string asciiName)
		{
			string lastAsciiName = topic.AsciiName;
			// The topic's previous ASCII name is unmapped first, so renaming does not leave a
			// stale entry. Hashtable.Add still throws if another topic already holds the new name.
			if (lastAsciiName.Length > 0 && _topicsByAsciiName.Contains(lastAsciiName.ToUpper()))
			{
				_topicsByAsciiName.Remove(lastAsciiName.ToUpper());
			}

			_topicsByAsciiName.Add(asciiName.ToUpper(), topic);
			topic.AsciiName = asciiName;
		}

		//------------------------------------------------------------------------
		//	attributes
		internal new Topic this[string title]
		{
			// The indexer reads and writes only the title table, so setting through it does not
			// update the other lookups.
			get { return (Topic)base[title]; }
			set	{ base[title] = value; }
		}

	}//TopicCollection

}//namespace
