/*
 * Builds a D2HProject from a TOC XML file. Titles come from a separate topics table, and one
 * D2HTopic is made per topic element. Parents are linked from the XML nesting, and topics that
 * share a title are grouped under one keyword. ProgressChanged reports whole percents, and Abort
 * stops the work between iterations, leaving a partly built project.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.IO;

using System.Collections;

using C1.D2H.XmlSource.Import.DOM;
using System.ComponentModel;

namespace C1.D2H.Sandcastle.Xml
{
	public class ReflectionToD2hDomConvertor
	{
		public const int MaxImportStringLength = 255;

		private double _precentPerIteration;
		private double _dPercent;
		private int _prevProgressPercentage;

		private bool _aborted;

		private string _htmlSubfolder;

		public ReflectionToD2hDomConvertor()
		{
		}


		#region Helpers

		#region Progress processing helpers

		/// <summary>
		/// Each OnRunIteration call adds 100/countIterations, so 200 iterations add 0.5 each.
		/// Starting the previous value at -1 makes the first iteration always raise the event.
		/// </summary>
		private void InitProgressVariables(int countIterations)
		{
			_prevProgressPercentage = -1;
			_dPercent = 0;
			_precentPerIteration = 100d / countIterations;
		}

		private void OnRunIteration()
		{
			_dPercent += _precentPerIteration;
			int progressPercentage = (int) _dPercent;
			if (progressPercentage == _prevProgressPercentage)
			{
				return;
			}
			if (ProgressChanged != null)
			{
				ProgressChanged(this, new ProgressChangedEventArgs(progressPercentage, null));
			}
			_prevProgressPercentage = progressPercentage;
		}

		#endregion

		/// <summary>
		/// Maps the api attribute of every topic element under the root to its title, keeping the
		/// first of any duplicates. Any load failure is swallowed and the entries found so far are
		/// returned, so topics may get empty titles.
		/// </summary>
		private static Dictionary<string, string> GetTitlesById(string topicsTablePath)
		{
			Dictionary<string, string> titlesById = new Dictionary<string, string>();

			try
			{
				XmlDocument titlesDoc = new XmlDocument();
				titlesDoc.XmlResolver = null;
				titlesDoc.Load(topicsTablePath);

				XmlNodeList topics = titlesDoc.DocumentElement.SelectNodes(".//topic");
				foreach (XmlElement item in topics)
				{
					string id		= item.GetAttribute("api");
					string title	= item.GetAttribute("title");
					if (id != null && !titlesById.ContainsKey(id))
					{
						titlesById.Add(id, title);
					}
				}
			}
			catch (Exception)
			{

			}

			return titlesById;
		}

		// creates all topics for project
		private void CreateTopicsByTocFile(D2HProject project, string tocFilePath, IDictionary tocIdByXmlId, Dictionary<string, string> titlesById)
		{
			XmlDocument tocDoc = new XmlDocument();
			tocDoc.XmlResolver = null;
			tocDoc.Load(tocFilePath);

			// This list and the loop below both use the //topic query in document order, so
			// xmlIdList[i] matches the i-th element.
			List<string> xmlIdList = GenerateXmlIdList(tocDoc);

			Hashtable xmlElementsByTopics = new Hashtable();
			
			XmlNodeList topics = tocDoc.DocumentElement.SelectNodes("//topic");

			// The budget is three passes of topics.Count steps each: creation, parent linking and
			// keyword grouping. Keyword grouping skips untitled topics, so the reported total can
			// stay below 100.
			InitProgressVariables(3 * topics.Count + 0);

			int i = 0;
			foreach (XmlElement xmlTopic in topics)
			{
				string docId	= xmlTopic.GetAttribute("id");
				string fileId	= xmlTopic.GetAttribute("file") + ".htm";

				string title	= titlesById.ContainsKey(docId) ? titlesById[docId] : string.Empty;

				D2HTopic topic = new D2HTopic(title);
				// Path.Combine rejects a null folder, so HtmlSubfolder must be set first. For
				// example, folder html and file T_Foo give html\T_Foo.htm.
				topic.Contentfile	= Path.Combine(_htmlSubfolder, fileId);
				
				topic.Project		= project;

				topic.XmlId = xmlIdList[i];
				xmlElementsByTopics.Add(xmlTopic, topic);

				// Records XmlId to TOC id only for the first topic with a given XmlId. A null map
				// skips recording.
				if (tocIdByXmlId != null && !tocIdByXmlId.Contains(topic.XmlId))
				{
					tocIdByXmlId.Add(topic.XmlId, docId);
				}

				// execute events if progress has changed...
				OnRunIteration();
				// if aborted...
				if (_aborted)
				{
					return;
				}

				++i;
			}
			
			foreach (DictionaryEntry o in xmlElementsByTopics)
			{
				XmlElement xmlElem	= o.Key as XmlElement;
				D2HTopic topic		= o.Value as D2HTopic;
				// For a top-level topic the parent element is not a key in the table, so Parent
				// becomes null.
				if (xmlElem.ParentNode != null)
				{
					topic.Parent = xmlElementsByTopics[xmlElem.ParentNode] as D2HTopic;
				}

				// execute events if progress has changed...
				OnRunIteration();
				// if aborted...
				if (_aborted)
				{
					return;
				}
			}
		}

		private void CreateKeywords(D2HProject project)
		{
			Hashtable keywordsByTitle = new Hashtable();
			foreach (D2HTopic topic in project.AllTopics)
			{
				if (_aborted)
				{
					return;
				}

				string groupName = topic.Title;
				if (String.IsNullOrEmpty(groupName))
				{
					continue;
				}

				D2HKeyword keyword = keywordsByTitle[groupName] as D2HKeyword;
				if (keyword == null)
				{
					keyword = new D2HKeyword(topic.Title);
					keyword.Project = project;
					keywordsByTitle.Add(groupName, keyword);
				}

				keyword.Index.Add(topic);

				// execute events if progress has changed...
				OnRunIteration();
			}
		}

		#endregion

		public string HtmlSubfolder 
		{
			get { return this._htmlSubfolder; }
			set { this._htmlSubfolder = value; }
		}
		
		public D2HProject GenerateD2hProjectByToc(string tocFilePath, IDictionary tocIdByXmlId, string topicsTablePath)
		{
			// The flag is cleared here, so an Abort issued before this call has no effect on it.
			_aborted = false;

			D2HProject project = new D2HProject();

			Dictionary<string, string> titlesById = GetTitlesById(topicsTablePath);

			CreateTopicsByTocFile(project, tocFilePath, tocIdByXmlId, titlesById);

			CreateKeywords(project);

			return project;
		}

		public void Abort()
		{
			_aborted = true;
		}

		
		public static List<string> GenerateXmlIdList(XmlDocument xmlToc)
		{
			XmlNodeList topics = xmlToc.DocumentElement.SelectNodes("//topic");

			Hashtable nameRulesByTopics = new Hashtable();
			List<string> result = new List<string>();

			foreach (XmlElement item in topics)
			{
				string id = item.GetAttribute("id");
				// Empty ids are kept without a uniqueness check, so positions still line up with
				// the topic list.
				if (String.IsNullOrEmpty(id))
				{
					result.Add(id);
					continue;
				}

				TopicsXmlIdGenerator generator = nameRulesByTopics[id] as TopicsXmlIdGenerator;
				if (generator == null)
				{
					generator = new TopicsXmlIdGenerator();
					nameRulesByTopics.Add(id, generator);
				}

				string newName;
				// Asks the generator for this id for variants until one is unused. For example,
				// ids A, A, A_0 yield A, A_0, then A_0_0 because A_0 is already taken.
				do
				{
					newName = generator.GenerateNextNameVariant(id);
				} while (result.Contains(newName));

				result.Add(newName);
			}

			return result;
		}

		public event ProgressChangedEventHandler ProgressChanged;

		private class TopicsXmlIdGenerator
		{
			private static String GenerateShortestName(String name, int maxLength)
			{
				return (name.Length > maxLength) ? name.Substring(0, maxLength) : name;
			}

			private int		_methodGeneration, _postfixNumber;
			
			private int			_maxNameLength = ReflectionToD2hDomConvertor.MaxImportStringLength;
			public int			MaxNameLength
			{
				get { return _maxNameLength; }
				set
				{
					if (value <= 1)
					{
						throw new ArgumentOutOfRangeException();
					}
					_maxNameLength	= value;
				}
			}

			public void Reset()
			{
				_methodGeneration	= 0;
				_postfixNumber		= 0;
			}

			/// <summary>
			/// The first call returns the name cut to the maximum length. Later calls append _0, _1
			/// and so on, shortening the name so the total still fits: a 260-char name gives 255
			/// chars, then 253 chars plus _0.
			/// </summary>
			public String GenerateNextNameVariant(String name)
			{
				String result	= null;
				
				switch (_methodGeneration)
				{
					case 0:
						result = GenerateShortestName(name, _maxNameLength);
						++_methodGeneration;
						break;
					case 1:
						String postfixStr = "_" + _postfixNumber;
						result = GenerateShortestName(name, _maxNameLength - postfixStr.Length)
							+ postfixStr;
						++_postfixNumber;
						break;
				}

				return result;
			}
		}
	}
}
